// Stand-in for the controller's hardware: a simulated PAC described by pac.ini beside the program.
using System;
using System.Collections.Generic;
using System.IO;
namespace LANNOTRA
{
    /// <summary>
    /// The simulated controller: pac.ini is read on every call, the open ports and the selected
    /// slot are kept as the backplane keeps them.
    /// </summary>
    static class PAC
    {
        public static List<short> openPorts = new List<short>();
        public static byte selectedSlot;

        /// <summary>
        /// Value of a key in pac.ini, empty when it is not named
        /// </summary>
        public static String Get(String key)
        {
            foreach (String line in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pac.ini")))
            {
                if (line.StartsWith(key + "="))
                    return line.Substring(key.Length + 1).Trim();
            }
            return String.Empty;
        }

        public static int GetInt(String key)
        {
            int value;
            int.TryParse(Get(key), out value);
            return value;
        }
    }
}
