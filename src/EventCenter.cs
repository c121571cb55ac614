/*
 * Decouples the configuration code from the form through three static events, each raised by a
 * Raise overload chosen by argument types. Raising with no subscriber does nothing, and handlers
 * run on the caller's thread before Raise returns. Subscriptions stay until they are removed,
 * which is why the tests unsubscribe in finally.
 */
using System;
namespace LANNOTRA
{
    /// <summary>
    /// Events raised by the configuration and shown by the form
    /// </summary>
    public class EventCenter
    {
        public delegate void AutoConfigEventHandler(short slot, AutoConfigStruct configStruct);
        /// <summary>
        /// OffLineIO passes grade 0 with a module's reply and grade 3 when it gets no response.
        /// </summary>
        public delegate void ConfigEventHandler(int grade, string title, string message);
        public delegate void ExceptionHandler(String message, String title);

        public static event AutoConfigEventHandler AutoConfigEvent;
        public static event ConfigEventHandler doConfigEvent;
        public static event ExceptionHandler ExceptionEvent;

        public static void Raise(short slot, AutoConfigStruct configStruct)
        {
            if (AutoConfigEvent != null)
                AutoConfigEvent(slot, configStruct);
        }

        public static void Raise(int grade, string title, string message)
        {
            if (doConfigEvent != null)
                doConfigEvent(grade, title, message);
        }

        public static void Raise(String message, String title)
        {
            if (ExceptionEvent != null)
                ExceptionEvent(message, title);
        }
    }
}
