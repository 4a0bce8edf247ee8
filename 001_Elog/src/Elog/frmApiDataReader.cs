/*
 * Lists files from the API data folder and passes the text of one chosen file to the departure,
 * catch or arrival form that opened this dialog. Two panels sit at the same spot and are swapped
 * by visibility: the file grid shows first, and choosing a row reads that file into the read-only
 * preview, while Back returns to the grid. Pressing the read button calls the load method of
 * whichever form field matches the file type, so the caller must set that field before then.
 * Deleting from the context menu removes the file on disk and its grid row.
 */
using Elog.Classes;
using Elog.Integrations.CRUD;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using static Elog.Integrations.CRUD.frmApiDataReader;
using System.Linq.Expressions;

namespace Elog
{
    public partial class frmApiDataReader : Form
    {
        /// <summary>
        /// Compared against lowercase literals, so it picks the icon, the catch filter and the
        /// target form only when given as "departure", "catch" or "arrival".
        /// </summary>
        string _FileType;
        string _subtype;
        /// <summary>
        /// Refilled from GetFiles each time ShowFiles runs.
        /// </summary>
        List<(string Filename, DateTime SortValue)> FileList;
        (string Filename, DateTime sortvalue) File;
        /// <summary>
        /// Full path of the previewed file, handed to the target form as importedDataFilePath when
        /// the file is read.
        /// </summary>
        string ImportFilename = "";
        /// <summary>
        /// Grid-relative position of the last mouse click, used as the context menu anchor.
        /// </summary>
        Point mouseclickpos;
        public frmDeparture depForm;
        public frmCatch catchForm;
        public frmArrival arrivalForm;

        /// <summary>
        /// subtype only filters catch files; with the default empty string no catch file matches
        /// any case below, so the catch list stays empty.
        /// </summary>
        public frmApiDataReader(string FileType, string subtype = "")
        {
            InitializeComponent();
            _FileType = FileType;
            _subtype = subtype;
            // The designer places pnl2 below pnl1; moving both to the same point lets showing one
            // and hiding the other swap them in place.
            pnl1.Location = new Point(12, 12);
            pnl2.Location = new Point(12, 12);
            pnl1.Visible = true;
            pnl2.Visible = false;
            _subtype = subtype;
        }

        private void frmApiDataReader_Load(object sender, EventArgs e)
        {
            switch (_FileType)
            {
                case "departure":
                    this.Icon = Properties.Resources.frmdeparture;
                    break;
                case "catch":
                    this.Icon = Properties.Resources.frmcatch;
                    break;
                case "arrival":
                    this.Icon = Properties.Resources.frmarrival;
                    break;
            }
            // Grid styling is applied before rows are cleared and refilled.
            FormSupport.SetupGridDesign(dgvApiFiles, 1);
            dgvApiFiles.Rows.Clear();
            ShowFiles();
        }

        private void ShowFiles()
        {
            FileList = GetFiles(_FileType);
            foreach (var item in FileList)
            {

                // "Catch".ToLower() is "catch", the same value the other switches use.
                if (_FileType == "Catch".ToLower())
                {
                    using (StreamReader sr = new StreamReader(Path.Combine(FolderInfo.ApiDataFolder, item.Filename)))
                    {
                        string FileContent = sr.ReadToEnd();
                        XElement Catch = XElement.Parse(FileContent);
                        // Files without a CatchOperation element are not listed; only the first
                        // such element counts, compared upper-cased. Example: a file holding
                        // "both" shows for subtype "SETGET", but a file holding "SETGET" does not
                        // show for subtype "BOTH".
                        if (Catch.Descendants("CatchOperation").Any())
                            switch (Catch.Descendants("CatchOperation").First().Value.ToUpper())
                            {
                                case "SET":
                                    if (_subtype == "SET")
                                        dgvApiFiles.Rows.Add(item.Filename, item.SortValue);
                                    break;
                                case "GET":
                                    if (_subtype == "GET")
                                        dgvApiFiles.Rows.Add(item.Filename, item.SortValue);
                                    break;
                                case "SETGET":
                                    if (_subtype == "SETGET")
                                        dgvApiFiles.Rows.Add(item.Filename, item.SortValue);
                                    break;
                                case "BOTH":
                                    if (_subtype == "SETGET" || _subtype == "BOTH")   // frmCatch åbner med redskabets handling BOTH
                                        dgvApiFiles.Rows.Add(item.Filename, item.SortValue);
                                    break;
                                default:
                                    break;
                            }
                        // Redundant with the using block, which disposes the reader anyway.
                        sr.Close();
                    }
                }
                else
                    dgvApiFiles.Rows.Add(item.Filename, item.SortValue);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnReadFile_Click(object sender, EventArgs e)
        {
            switch (_FileType)
            {
                case "departure":
                    // The load result becomes frmHasImportedData; the dialog closes whether or not
                    // the load succeeded, and an unknown type just closes.
                    depForm.frmHasImportedData = depForm.TryLoadDepartureFromXml(txBody.Text);
                    depForm.importedDataFilePath = ImportFilename;
                    break;
                case "catch":
                    catchForm.frmHasImportedData = catchForm.TryLoadCatchFromXml(txBody.Text);
                    catchForm.importedDataFilePath = ImportFilename;
                    break;
                case "arrival":
                    arrivalForm.frmHasImportedData = arrivalForm.TryLoadArrivalFromXml(txBody.Text);
                    arrivalForm.importedDataFilePath = ImportFilename;
                    break;
                default:
                    break;
            }
            this.Close();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            // Clearing the preview means a later read cannot pass stale text if no new file is
            // chosen.
            txBody.Text = "";
            pnl2.Visible = false;
            pnl1.Visible = true;
        }

        private void vælgFilTilIndlæsningToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Also wired to cell double-click, which acts on the current row rather than the
            // clicked cell; nothing happens when the grid has no current row.
            if (dgvApiFiles.CurrentRow == null)
                return;
            int rowindex = dgvApiFiles.CurrentRow.Index;
            // The file name is taken from the "Filnavn" column and joined with the data folder.
            ImportFilename = Path.Combine(FolderInfo.ApiDataFolder, dgvApiFiles.Rows[rowindex].Cells["Filnavn"].Value.ToString());
            string FileContent = System.IO.File.ReadAllText(ImportFilename);
            txBody.Text = FileContent;
            pnl2.Visible = true;
            pnl1.Visible = false;
        }

        private void sletToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the first selected row is deleted.
            if (dgvApiFiles.SelectedRows.Cast<DataGridViewRow>().Count() > 0)
            {
                int rowindex = dgvApiFiles.SelectedRows[0].Index;
                if (MessageBox.Show(  "Vil du slette filen?" + Environment.NewLine + 
                                        dgvApiFiles.Rows[rowindex].Cells["Filnavn"].Value.ToString(),
                                        "SPØRGSMÅL",
                                        MessageBoxButtons.YesNo, 
                                        MessageBoxIcon.Question)
                   == DialogResult.Yes)
                {
                    try
                    {
                        // A file already gone is ignored so its row is still removed; any other
                        // exception propagates before the row is removed.
                        System.IO.File.Delete(Path.Combine(
                                                FolderInfo.ApiDataFolder, 
                                                dgvApiFiles.Rows[rowindex].Cells["Filnavn"].Value.ToString()));
                    }
                    catch (FileNotFoundException)
                    { }
                    dgvApiFiles.Rows.RemoveAt(rowindex);
                }
            }
            cmsApiFile.Hide();
        }

        private void dgvApiFiles_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                FormSupport.Dp("CellMouseCLick " + e.Location.ToString());
                if (e.Button == MouseButtons.Right)
                {
                    // The menu opens 10 pixels right of the position stored by the MouseClick
                    // handler.
                    mouseclickpos.X += 10;
                    // Moving the current cell makes the menu actions apply to the clicked row.
                    dgvApiFiles.CurrentCell = dgvApiFiles.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    cmsApiFile.Show(dgvApiFiles, mouseclickpos);
                }
            }
        }

        private void dgvApiFiles_MouseClick(object sender, MouseEventArgs e)
        {
            FormSupport.Dp("MouseClick");
            mouseclickpos = e.Location;
        }
    }
}
