/*
 * Message texts are kept as static fields, not constants, so they can be reassigned at run time.
 */
using System;
namespace LANNOTRA
{
    /// <summary>
    /// Texts of the configuration's message boxes
    /// </summary>
    public class Var
    {
        public static String communicationConfigInfo = "The module's communication settings were changed.";
        public static String communicationConfigError = "The module did not answer.";
        public static String possibleInitConfigInfo = "The response delay time is not set; the module may be in INIT mode.";
    }
}
