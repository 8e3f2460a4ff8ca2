/*
 * Settings shared by the whole program: the trace log that every error path writes to, the
 * registry root under which the options, the site list and the hidden-message answers are kept,
 * and the web addresses opened by the Help menu and the program's links.
 */
using Microsoft.Win32;
using TracerX;

namespace Melretro.PointCheckCore
{
    public static class CoreGlobals
    {
        public static readonly Logger traceLog = new Logger();

        /// <summary>
        /// The options live per user, under Software\Melretro\PointCheck of this root.
        /// </summary>
        public static readonly RegistryKey optionsRootKey = Registry.CurrentUser;

        // Addresses opened in the browser. They are placeholders on a documentation host.
        public const string urlHelpMenuFree = "https://www.example.com/pointcheck/free-tools";
        public const string urlHelpMenuSPDM = "https://www.example.com/pointcheck/diagnostic-manager";
        public const string urlMainGreenButton = "https://www.example.com/pointcheck/free-tools";
        public const string urlMainSPDM = "https://www.example.com/pointcheck/diagnostic-manager";
        public const string urlOptions = "https://www.example.com/pointcheck/diagnostic-manager";
        public const string urlKnowledgeBase = "https://www.example.com/pointcheck/knowledge-base";
        public const string urlProducts = "https://www.example.com/pointcheck/products";
        public const string urlSupport = "https://www.example.com/pointcheck/support";
        public const string urlCheckForUpdates = "https://www.example.com/pointcheck/updates";
    }
}
