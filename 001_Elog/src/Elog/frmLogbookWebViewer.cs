namespace Elog
{
    /// <summary>Viser en logbog (HTML fra LogbookPrintHelper) - den aktuelle eller en afsluttet.</summary>
    public partial class frmLogbookWebViewer : Form
    {
        public string htmlstring = "";

        public frmLogbookWebViewer()
        {
            InitializeComponent();
        }

        private async void frmLogbookWebViewer_Load(object sender, EventArgs e)
        {
            await webView21.EnsureCoreWebView2Async();
            LoadLogbook();
        }

        /// <summary>Viser htmlstring; kaldes igen når vinduet allerede er åbent og skal vise en anden logbog.</summary>
        public void LoadLogbook()
        {
            webView21.NavigateToString(htmlstring);
            BringToFront();
        }

        private void frmLogbookWebViewer_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                Close();
            }
        }
    }
}
