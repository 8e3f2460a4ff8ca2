using System.Windows.Forms;

namespace Melretro.PointCheck
{
    /// <summary>
    /// Explains what each chart and gauge of the main window measures and what its values mean.
    /// </summary>
    public partial class Form_ExplainMetrics : Form
    {
        public Form_ExplainMetrics()
        {
            this.InitializeComponent();
        }
    }
}
