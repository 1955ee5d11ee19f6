/*
 * Modal PIN entry dialog used by ECardOperations: it shows a caller-given title and returns the
 * typed text, masked while typing.
 */
using System.Windows.Forms;

namespace FENRATRA.common
{
    public partial class eCardPassword : Form
    {
        public eCardPassword(string title)
        {
            InitializeComponent();
            this.Text = title;
            moduleTitle.Text = title;
        }

        /// <summary>
        /// Blocks until closed; OK or Enter (which clicks OK) returns the text, even if empty, and
        /// any other close returns null.
        /// </summary>
        public string GetPin()
        {
            var a = this.ShowDialog();
            if (a == DialogResult.OK)
            {
                return PinCode.Text;
            }
            else return null;
        }

        private void PinCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                saveButton.PerformClick();
            }
        }
    }
}
