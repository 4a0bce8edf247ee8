/*
 * Shows one help page in a small form whose title can include the help text box's Tag, and closes
 * on the close button or Escape.
 */
namespace Elog
{
    /// <summary>Viser en hjælpeside (HelpFolder\side.rtf); HelpSupport.LoadHelp åbner den.</summary>
    public partial class frmHelp : Form
    {
        public frmHelp()
        {
            InitializeComponent();
        }

        private void frmHelp_Load(object sender, EventArgs e)
        {
            // Runs only once, at load, so Tag must be set before the form is shown for the title
            // to include it.
            if (rtfHelp.Tag != null) Text = "Hjælp - " + rtfHelp.Tag;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmHelp_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                Close();
            }
        }
    }
}
