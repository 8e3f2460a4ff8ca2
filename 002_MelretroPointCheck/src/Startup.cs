/*
 * The check the main window runs when it loads, before it reads its options: the program keeps
 * its options, its site list and its remembered answers in the registry, so it cannot run
 * without its options key. When the key can't be opened the user is told why and the program
 * closes.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Melretro.PointCheck;
using Melretro.PointCheckCore;

namespace Melretro.SQLhealthCheck.Core
{
    public static class Startup
    {
        /// <summary>
        /// True when the program can start. commandLine and aboutMenuItem are not needed by the
        /// check; the main window passes null and its About item.
        /// </summary>
        public static bool GuiStartup(Form mainForm, string[] commandLine, ToolStripMenuItem aboutMenuItem)
        {
            try
            {
                using (RegistryKey key = CoreGlobals.optionsRootKey.CreateSubKey("Software\\Melretro\\PointCheck"))
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                CoreGlobals.traceLog.ErrorFormat("GuiStartup: options key unavailable: {0}", ex.Message);
                Messaging.ShowError(mainForm, string.Format("{0} cannot open its settings in the registry and will close.\r\n\r\nError: {1}", Globals.productName, ex.Message));
                return false;
            }
        }
    }
}
