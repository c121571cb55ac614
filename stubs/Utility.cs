// Stand-in for the controller's Utility.dll: answers from the simulated controller's pac.ini.
using System;
namespace LANNOTRA
{
    public class Utility
    {
        public static int OSPlatform
        {
            get { return PAC.GetInt("Platform"); }
        }

        public static bool Debug
        {
            get { return PAC.GetInt("Debug") == 1; }
        }

        public static Version GetVersion()
        {
            return typeof(Utility).Assembly.GetName().Version;
        }
    }
}
