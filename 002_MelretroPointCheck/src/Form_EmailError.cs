using System.Windows.Forms;

namespace Melretro.PointCheck
{
    /// <summary>
    /// Shows why the last alert e-mail could not be sent and asks whether to turn e-mail alerts
    /// off: Yes turns them off, No keeps them.
    /// </summary>
    public partial class Form_EmailError : Form
    {
        public Form_EmailError(string message)
        {
            this.InitializeComponent();

            this.textError.Text = message;
        }
    }
}
