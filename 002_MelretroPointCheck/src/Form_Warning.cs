using System.Windows.Forms;

namespace Melretro.PointCheck
{
    /// <summary>
    /// Asks, when the window is closed, whether the program keeps running in the system tray:
    /// Yes keeps it there, No exits and Cancel leaves the window open. DoNotShowAgain tells
    /// whether the user asked not to be asked again.
    /// </summary>
    public partial class Form_Warning : Form
    {
        public Form_Warning()
        {
            this.InitializeComponent();
        }

        public string Title
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        public bool DoNotShowAgain
        {
            get { return this.checkDoNotShowAgain.Checked; }
        }
    }
}
