/*
 * Small form whose two properties pass straight through to the suffix text box: LogSuffix reads
 * and writes its text, and InputEnabled reads and writes whether it can be edited.
 */
using System.Windows.Forms;

namespace RowConfigurator
{
    public partial class frmLogMgmt : Form
    {
        public frmLogMgmt()
        {
            InitializeComponent();
        }

        public string LogSuffix
        {
            get { return txtSuffix.Text; }
            set { txtSuffix.Text = value; }
        }

        public bool InputEnabled
        {
            get { return txtSuffix.Enabled; }
            set { txtSuffix.Enabled = value; }
        }
    }
}
