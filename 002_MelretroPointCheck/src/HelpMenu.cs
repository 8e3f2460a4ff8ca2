/*
 * The Help menu's jobs: the About form, and the web pages (knowledge base, products, support,
 * updates and the links of the main window and the options) opened in the user's browser.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Melretro.PointCheckCore;

namespace Melretro.PointCheck
{
    public static class HelpMenu
    {
        public static void ShowAboutForm()
        {
            using (Form_About about = new Form_About())
            {
                about.ShowDialog();
            }
        }

        public static void ShowURL_SearchMelretroKnowledgeBase(Form owner)
        {
            LaunchUrlInBrowser(owner, CoreGlobals.urlKnowledgeBase);
        }

        public static void ShowURL_AboutMelretroProducts(Form owner)
        {
            LaunchUrlInBrowser(owner, CoreGlobals.urlProducts);
        }

        public static void ShowURL_ContactTechnicalSupport(Form owner)
        {
            LaunchUrlInBrowser(owner, CoreGlobals.urlSupport);
        }

        public static void CheckForUpdates(Form owner)
        {
            LaunchUrlInBrowser(owner, CoreGlobals.urlCheckForUpdates);
        }

        /// <summary>
        /// Opens the address with the system's browser (on Unix through the desktop's xdg-open
        /// command, as Mono does not open an address itself); a failure is reported over the owner.
        /// </summary>
        public static void LaunchUrlInBrowser(Form owner, string url)
        {
            try
            {
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    Process.Start("xdg-open", url);
                }
                else
                {
                    Process.Start(url);
                }
            }
            catch (Exception ex)
            {
                CoreGlobals.traceLog.ErrorFormat("LaunchUrlInBrowser {0}: {1}", url, ex.Message);
                Messaging.ShowError(owner, string.Format("The web page {0} could not be opened.\r\n\r\nError: {1}", url, ex.Message));
            }
        }
    }
}
