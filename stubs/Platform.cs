// Stand-in for the controller's Platform.dll: the backplane's slots of the simulated controller.
using System;
namespace LANNOTRA
{
    public class Platform
    {
        public static int GetSlotCount()
        {
            return PAC.GetInt("Slots");
        }

        /// <summary>
        /// Selects the slot that the backplane's port talks to
        /// </summary>
        public static void ChangeToSlot(byte slot)
        {
            PAC.selectedSlot = slot;
        }

        public static Version GetVersion()
        {
            return typeof(Platform).Assembly.GetName().Version;
        }
    }
}
