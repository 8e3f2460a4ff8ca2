using System.Reflection;
using System.Windows.Forms;

namespace Melretro.PointCheck
{
    /// <summary>
    /// Shows the product name and the version of the running program.
    /// </summary>
    public partial class Form_About : Form
    {
        public Form_About()
        {
            this.InitializeComponent();

            this.Text = "About " + Globals.productName;
            this.labelProduct.Text = Globals.productName;
            this.labelVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
    }
}
