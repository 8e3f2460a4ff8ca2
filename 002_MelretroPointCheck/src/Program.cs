/*
 * Starts the program with the main window.
 */
using System;
using System.Windows.Forms;

namespace Melretro.PointCheck
{
    internal static class Program
    {
        /// <summary>
        /// The window message that asks the main window to come back from the tray or taskbar and
        /// to the front (WM_APP + 1, a message private to this program).
        /// </summary>
        public static readonly int startHealthCheckPrivateMessage = 0x8000 + 1;

        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new Form_Main());
        }
    }
}
