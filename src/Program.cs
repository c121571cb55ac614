/*
 * Runs the message loop with the auto-configuration form as the main window.
 */
using System;
using System.Windows.Forms;
namespace LANNOTRA
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new frm_AutoConfig());
        }
    }
}
