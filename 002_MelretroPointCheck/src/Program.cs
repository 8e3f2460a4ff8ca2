/*
 * Starts the program with the main window.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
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

        private delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern bool EnumWindows(EnumWindowsProc callback, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern int GetWindowThreadProcessId(IntPtr hWnd, out int processId);

        [DllImport("user32.dll")]
        private static extern bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// A second start finds the running monitor by its mutex, posts the message to that
        /// process's windows (the main window may be owned while it is in the tray) and ends.
        /// Under Mono a named mutex is not seen by other processes, so every start runs.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            bool firstStart;
            using (Mutex running = new Mutex(true, "Melretro.PointCheck", out firstStart))
            {
                if (!firstStart)
                {
                    Process current = Process.GetCurrentProcess();
                    foreach (Process other in Process.GetProcessesByName(current.ProcessName))
                    {
                        EnumWindows(delegate(IntPtr hWnd, IntPtr lParam)
                        {
                            int processId;
                            GetWindowThreadProcessId(hWnd, out processId);
                            if (processId == other.Id && other.Id != current.Id)
                            {
                                PostMessage(hWnd, startHealthCheckPrivateMessage, IntPtr.Zero, IntPtr.Zero);
                            }
                            return true;
                        }, IntPtr.Zero);
                    }
                    return;
                }
                Application.EnableVisualStyles();
                Application.Run(new Form_Main());
            }
        }
    }
}
