/*
 * About box that shows Program.PublishVersion in its version label.
 */
using System.Windows.Forms;

namespace RowConfigurator
{
    public partial class HelpWnd : Form
    {
        public HelpWnd()
        {
            InitializeComponent();
            lblVersion.Text = Program.PublishVersion;
        }
    }
}
