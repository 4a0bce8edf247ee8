/*
 * Lists finished logbooks found as XML files in the current logbook folder, one grid row per file,
 * sorted by logbook number descending. Opening a row by double-click or Enter renders that file to
 * HTML through LogbookPrintHelper. The HTML is shown in a frmLogbookWebViewer window, which is
 * reused if it is already open. The full file path travels from addLogbookRows to SelectLogbook in
 * hidden grid column 5.
 */
using Elog.Classes;
using Elog.Properties;
using Elog.Utils;

using System.ComponentModel;
using System.Xml.Linq;

namespace Elog
{

    public partial class frmViewOldLogbooks : Form
    {
        private Interfaces.IModel SQL;
        private string connectionString;
        private Form _frm;


        private readonly Color RememberTxBackColor;
        private readonly Color RememberCellBackColor;

        XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
        XNamespace nsb = "http://xml.buyerreceipt.internal.fst.dk";


        private XElement WorkingLogBookXml = null;
        private string WorklingLogbookFile = "";
        private string SelectedLogbookNo = "";


        public frmViewOldLogbooks(Interfaces.IModel model, Form frm)
        {
            InitializeComponent();

            _frm = frm;
            SQL = model;
            // The null-coalescing assignment writes an empty string into the model's
            // connectionString when it is null, then copies it here.
            connectionString = SQL.connectionString ??= "";
        }

        private void frmViewOldLogbooks_Load(object sender, EventArgs e)
        {
            FormSupport.SetupGridDesign(dgvLogbooks, 6);
            LoadFinishedLogbookFiles();
        }

        private void LoadFinishedLogbookFiles()
        {
            // Clearing first lets the list be reloaded without duplicate rows. Files matching
            // either name pattern are combined into one list.
            this.dgvLogbooks.Rows.Clear();

            DateTime FilterDate = DateTime.Now;

            string[] allfiles = Directory.GetFiles(FolderInfo.CurrentLogBook, "logbookandlandingacknowledged*.xml");
            string[] oldbooks = Directory.GetFiles(FolderInfo.CurrentLogBook, "finishedlogbook*.xml");

            List<String> AllFiles = allfiles.Concat(oldbooks).ToList<string>();


            foreach (string file in AllFiles)
            {
                addLogbookRows(file);
            }
            // The cells hold strings, so the sort compares the formatted logbook numbers as text.
            dgvLogbooks.Sort(LogbookNo, ListSortDirection.Descending);
        }

        private void addLogbookRows(string file)
        {
            XElement WorkingLogBookXml = null; ;

            // Files are read as ISO-8859-1. If PageNo or UncefactTripId is missing, First throws;
            // nothing catches it, so the remaining files are not loaded.
            using (StreamReader sReader = new StreamReader(file, System.Text.Encoding.GetEncoding("iso-8859-1")))
            {
                WorkingLogBookXml = XElement.Load(sReader);
            }

            var DepartureDateTime = DateUtilities.ConvertUtcToLocal(LogbookXmlHelper.GetDepartureDateTime(WorkingLogBookXml));
            var ArrivalDateTime = DateUtilities.ConvertUtcToLocal(LogbookXmlHelper.GetArrivalDateTime(WorkingLogBookXml));
            var FinalDeliveryDateTime = DateUtilities.ConvertUtcToLocal(LogbookXmlHelper.GetFinalDeliveryDateTime(WorkingLogBookXml));
            var LogbookNo = WorkingLogBookXml.Descendants(ns + "PageNo").First().Value.ToString();
            var tripid = WorkingLogBookXml.Descendants(ns + "UncefactTripId").First().Value.ToString();

            var lerkAfsendt = DateUtilities.ConvertUtcToLocal(LogbookXmlHelper.GetLandingDeclarationSentDateTime(WorkingLogBookXml));
            string LerkAfsendtTxt = "";
            // A year of 1900 or earlier, such as DateTime.MinValue, leaves the sent column empty.
            if (lerkAfsendt.Year > 1900) { LerkAfsendtTxt = lerkAfsendt.ToString(); }


            // The values must follow the grid's column order. The file path lands in the hidden
            // sixth column, which SelectLogbook reads back as Cells[5].
            this.dgvLogbooks.Rows.Add(
                   LogbookXmlHelper.FormatLogbookNo(LogbookNo),
                   DepartureDateTime.ToString(),
                   ArrivalDateTime.ToString(),
                   FinalDeliveryDateTime.ToString(),
                   "Ingen LERK lavet", //Status,
                   file,//FileName,
                   tripid,
                   LerkAfsendtTxt
               );
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void dgvLogbooks_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // RowIndex -1 is the header row. The row opened is CurrentRow rather than e.RowIndex.
            if (e.RowIndex > -1)
            {
                SelectLogbook(dgvLogbooks.CurrentRow.Index);
            }
        }

        private void dgvLogbooks_KeyDown(object sender, KeyEventArgs e)
        {
            // Swallowing Enter on KeyDown keeps the grid from moving to the next row, so KeyUp
            // opens the row that was selected.
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        private void dgvLogbooks_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && dgvLogbooks.CurrentRow != null)    //activate the detail-form for the current row (equals a doubleclick)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;

                SelectLogbook(dgvLogbooks.CurrentRow.Index);
            }
        }

        private void SelectLogbook(int gridRow)
        {
            Cursor = Cursors.WaitCursor;
            WorklingLogbookFile = dgvLogbooks.Rows[gridRow].Cells[5].Value.ToString();


            string html = "";

            LogbookPrintHelper p = new LogbookPrintHelper();

            string fileToChose = Path.GetFileName(WorklingLogbookFile);

            // Only the file name, not its folder, is passed to CreateLogbook together with "DNK".
            html = p.CreateLogbook("DNK", fileToChose);

            // Show Browsing form if not already open
            (Form frmWebbBrowser, bool open) = FormSupport.WindowIsOpen("frmLogbookWebViewer");
            // An open viewer gets the new HTML and reloads it; a new viewer gets the HTML before
            // Show.
            if (open)
            {
                frmLogbookWebViewer wendow = (frmLogbookWebViewer)frmWebbBrowser;
                wendow.htmlstring = html;
                wendow.LoadLogbook();
            }
            else
            {
                frmLogbookWebViewer wendow = new frmLogbookWebViewer();
                wendow.htmlstring = html;
                wendow.Show();
            }

            Cursor = Cursors.Default;
        }

    }
}
