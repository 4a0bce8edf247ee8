/*
 * Lets the user build and save an ordered list of their own ports. The ListBox lists nations,
 * either the user's own or all nations with ports; selecting one sets off FilterAvailable, which
 * fills dgvAvailable with that nation's ports. Ports are copied into dgvSelected by button or
 * double-click, skipping any LoCode already there, and can be removed or moved up and down. Saving
 * reads dgvSelected top to bottom and hands the list to the model. The two grids hold the same
 * seven values in different column orders, so every Rows.Add must match its own grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Elog.Classes;

namespace Elog
{
    public partial class frmHavne : Form
    {
        private const string alleConstStr = "ALLE";

        /// <summary>
        /// Model used for every query and for the save; the default constructor creates its own,
        /// the other takes one from the caller.
        /// </summary>
        private Interfaces.IModel SQL;
        private string connectionString;

        /// <summary>
        /// Form to give focus back to on closing; stays null with the default constructor.
        /// </summary>
        private Form _frm = null;

        /// <summary>
        /// Loaded once in frmHavne_Load; FilterAvailable maps a display name back to an ISO3 code
        /// through these two lists.
        /// </summary>
        private List<Nation> nations = null;
        private List<Nation> myNations = null;
        private List<Havn> alleHavne = null;
        private List<Havn> mineHavne = null;

        /// <summary>
        /// 1 while the ListBox shows the user's own nations, 0 while it shows all; it picks which
        /// list FilterAvailable searches.
        /// </summary>
        private int nationChoice;

        PopupError poperror = null;

        public frmHavne()
        {
            InitializeComponent();
            ResizeEnd += new EventHandler(frmHavne_Resize);
            SQL = new Model();
            // The ??= also writes "" back into the model's property when it was null, so both hold
            // a non-null string.
            connectionString = SQL.connectionString ??= "";
            // Needed so frmHavne_KeyUp gets Esc, F10 and F1 even while a grid or the ListBox has
            // focus.
            KeyPreview = true;
        }

        public frmHavne(Interfaces.IModel model, Form frm)
        {
            InitializeComponent();
            _frm = frm;
            ResizeEnd += new EventHandler(frmHavne_Resize);
            SQL = model;
            connectionString = SQL.connectionString ??= "";
            KeyPreview = true;

        }

        /// <summary>
        /// Width captured in frmHavne_Load and passed to CheckMinimumFormSize on each ResizeEnd; it
        /// is 0 until Load runs.
        /// </summary>
        int OriginalWidth = 0;

        private void frmHavne_Load(object sender, EventArgs e)
        {
            poperror = new PopupError(this);

            OriginalWidth = Width;

            // Shown before the queries so the window is already visible, with the wait cursor,
            // while data loads.
            Show();
            Cursor = Cursors.WaitCursor;

            FormSupport.SetupGridDesign(dgvAvailable, 1);
            FormSupport.SetupGridDesign(dgvSelected, 2);

            dgvAvailable.SuspendLayout();
            dgvSelected.SuspendLayout();

            nationChoice = 1;

            myNations = SQL.GetMyNations().OrderBy(x => x.Navn).ToList();
            nations = SQL.GetAllNationsWithPorts().OrderBy(x => x.Navn).ToList();

            // Must follow the loading of myNations: it fills the ListBox and selects the first
            // entry, which raises SelectedIndexChanged and so fills dgvAvailable through
            // FilterAvailable.
            btnSelectedNations_Click(new object(), new EventArgs());

            mineHavne = SQL.GetMyPorts();
            foreach (Havn h in mineHavne)
            {
                // Values follow dgvSelected's column order: Id1, ISO3Code1, Navn1, LoCode1, No1,
                // Latitude1, Longitude1.
                dgvSelected.Rows.Add(h.Id, h.ISO3Code, h.Navn, h.LoCode, h.No, h.Latitude, h.Longitude);
            }
            dgvAvailable.ResumeLayout();
            dgvSelected.ResumeLayout();

            // Called after every change to either grid, always with the LoCode columns of both
            // grids.
            FormSupport.MakeGreenOrNot(dgvAvailable, dgvSelected, "LoCode", "LoCode1");

            // NotifyClear follows loading, filtering and a successful save; NotifySave follows
            // each edit of dgvSelected.
            FormSupport.NotifyClear(btnSave, toolTip1);

            Cursor = Cursors.Default;
        }

        private void frmHavne_Resize(object? sender, EventArgs e)
        {
            FormSupport.CheckMinimumFormSize(this, OriginalWidth);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void lstNationsvalg_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index is -1 when the ListBox is cleared or nothing is selected.
            if (lstNationsvalg.SelectedIndex < 0)
                return;

            string altItem = lstNationsvalg.Items[lstNationsvalg.SelectedIndex].ToString();

            FilterAvailable(altItem);

            FormSupport.MakeGreenOrNot(dgvAvailable, dgvSelected, "LoCode", "LoCode1");

            FormSupport.NotifyClear(btnSave, toolTip1);
        }

        private void FilterAvailable(string nationsItem)
        {
            Cursor = Cursors.WaitCursor;

            string ISO3Code = "";

            // Looks up by display name; FirstOrDefault yields null when no nation in the chosen
            // list has that name.
            if (nationChoice == 1)
                ISO3Code = myNations.Where(i => i.Navn == nationsItem).Select(j => j.ISO3Code).FirstOrDefault();
                else
                ISO3Code = nations.Where(i => i.Navn == nationsItem).Select(j => j.ISO3Code).FirstOrDefault();

            // Lets pending window messages run, so the wait cursor can show before the query
            // blocks the UI thread.
            Application.DoEvents();

            List<Havn> Iso3Havne = SQL.GetPortsFromIso3(ISO3Code);

            Cursor = Cursors.Default;

            dgvAvailable.SuspendLayout();

            dgvAvailable.Rows.Clear();
            foreach (Havn n in Iso3Havne)
            {
                // Values follow dgvAvailable's column order: Id, No, Navn, LoCode, ISO3Code,
                // Latitude, Longitude.
                dgvAvailable.Rows.Add(n.Id, n.No, n.Navn, n.LoCode, n.ISO3Code, n.Latitude, n.Longitude);
            }

            dgvAvailable.ResumeLayout();

            Cursor = Cursors.Default;
        }

        private void btnAllNations_Click(object sender, EventArgs e)
        {
            nationChoice = 0;

            // This list only fills the ListBox; FilterAvailable still resolves names against the
            // nations field loaded in frmHavne_Load.
            List<Nation> nations = SQL.GetAllNationsWithPorts().OrderBy(x => x.Navn).ToList();

            lstNationsvalg.Items.Clear();

            foreach (Nation n in nations)
            {
                lstNationsvalg.Items.Add(n.Navn);
            }
            // Setting index 0 raises SelectedIndexChanged, which filters dgvAvailable to the first
            // nation.
            lstNationsvalg.SelectedIndex = 0;

            lblValg2.Text = "(Alle)";

            FormSupport.MakeGreenOrNot(dgvAvailable, dgvSelected, "LoCode", "LoCode1");

            FormSupport.NotifyClear(btnSave, toolTip1);
        }

        private void btnSelectedNations_Click(object sender, EventArgs e)
        {
            nationChoice = 1;

            List<Nation> mineNations = SQL.GetMyNations().OrderBy(x => x.Navn).ToList();

            lstNationsvalg.Items.Clear();

            // With no nations of their own the ListBox stays empty, no selection event fires, and
            // dgvAvailable keeps its current rows.
            if (mineNations.Count > 0)
            {
                foreach (Nation n in mineNations)
                {
                    lstNationsvalg.Items.Add(n.Navn);
                }
                lstNationsvalg.SelectedIndex = 0;
            }
            lblValg2.Text = "(Mine)";

            FormSupport.MakeGreenOrNot(dgvAvailable, dgvSelected, "LoCode", "LoCode1");

            FormSupport.NotifyClear(btnSave, toolTip1);
        }

        private void btnSelectOne_Click(object sender, EventArgs e)
        {
           // With FullRowSelect every highlighted row is in this collection, so several ports can
           // be copied in one click.
           DataGridViewSelectedRowCollection col = dgvAvailable.SelectedRows;

            foreach(DataGridViewRow dgrow in col)
            {
                Havn havn = new Havn();

                havn.Id = Convert.ToInt32(dgrow.Cells["Id"].Value);
                havn.No= Convert.ToInt32(dgrow.Cells["No"].Value);
                havn.Navn = (string)dgrow.Cells["Navn"].Value;
                havn.ISO3Code = (string)dgrow.Cells["ISO3Code"].Value;
                havn.LoCode = (string)dgrow.Cells["LoCode"].Value;
                // The cast needs a boxed decimal, as put in by FilterAvailable; an empty cell
                // gives null.
                havn.Latitude = dgrow.Cells["Latitude"].Value != null ? (decimal)dgrow.Cells["Latitude"].Value : null;
                havn.Longitude = dgrow.Cells["Longitude"].Value != null ? (decimal)dgrow.Cells["Longitude"].Value : null;

                // Duplicates are judged by LoCode only; a port whose LoCode is already in
                // dgvSelected is skipped without notice.
                bool thInv = IsThereAlready(havn.LoCode);

                if (!thInv)            
                {
                    // Id and No go in as strings; btnSave_Click turns them back into int with
                    // Convert.ToInt32.
                    dgvSelected.Rows.Add(havn.Id.ToString(), havn.ISO3Code, havn.Navn, havn.LoCode, havn.No.ToString(), havn.Latitude, havn.Longitude);
                }
            }

            FormSupport.MakeGreenOrNot(dgvAvailable, dgvSelected, "LoCode", "LoCode1");

            FormSupport.NotifySave(btnSave, toolTip1);
        }

        /// <summary>
        /// Scans dgvSelected from the top and stops at the first row whose LoCode1 text equals fao.
        /// </summary>
        private bool IsThereAlready(string fao)
        {
            bool thismemberExists = false;
            foreach (DataGridViewRow rw in dgvSelected.Rows)
            {
                if (rw.Cells["LoCode1"].Value?.ToString() == fao)
                {
                    thismemberExists = true;
                    break;
                }
            }
            return thismemberExists;
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            // The loop below walks all rows anyway; SelectAll only adds the highlight.
            dgvAvailable.SelectAll();

            dgvAvailable.SuspendLayout();
            dgvSelected.SuspendLayout();

            foreach (DataGridViewRow rw in dgvAvailable.Rows)
            {
                Havn havn = new Havn();

                havn.Id = Convert.ToInt32(rw.Cells["Id"].Value);
                havn.No= Convert.ToInt32(rw.Cells["No"].Value);
                havn.Navn = (string)rw.Cells["Navn"].Value;
                havn.ISO3Code = (string)rw.Cells["ISO3Code"].Value;
                havn.LoCode = (string)rw.Cells["LoCode"].Value;
                havn.Latitude = rw.Cells["Latitude"].Value != null ? (decimal)rw.Cells["Latitude"].Value : null;
                havn.Longitude = rw.Cells["Longitude"].Value != null ? (decimal)rw.Cells["Longitude"].Value : null;

                bool thInv = IsThereAlready(havn.LoCode);

                if (!thInv)
                {
                    dgvSelected.Rows.Add(havn.Id.ToString(), havn.ISO3Code, havn.Navn, havn.LoCode, havn.No.ToString(), havn.Latitude, havn.Longitude);
                }
            }

            dgvAvailable.ResumeLayout();
            dgvSelected.ResumeLayout();

            FormSupport.MakeGreenOrNot(dgvAvailable, dgvSelected, "LoCode", "LoCode1");

            FormSupport.NotifySave(btnSave, toolTip1);
        }

        private void btnDeselectAll_Click(object sender, EventArgs e)
        {
            // Only Yes clears the list; the marking and save notice below are refreshed either
            // way.
            DialogResult reply = MessageBox.Show("Er du sikker på du vil slette alle emner ?", "Advarsel",
            MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (reply == DialogResult.Yes)
            {
                dgvSelected.SuspendLayout();

                dgvSelected.Rows.Clear();

                dgvSelected.ResumeLayout();
            }

            FormSupport.MakeGreenOrNot(dgvAvailable, dgvSelected, "LoCode", "LoCode1");

            FormSupport.NotifySave(btnSave, toolTip1);
        }

        private void btnDeselectOne_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection rd = dgvSelected.SelectedRows;
            for (int i = 0; i < rd.Count; i++)
            {
                int index = rd[i].Index;
                dgvSelected.Rows.RemoveAt(index);
            }

            FormSupport.MakeGreenOrNot(dgvAvailable, dgvSelected, "LoCode", "LoCode1");

            FormSupport.NotifySave(btnSave, toolTip1);
        }

        private void dgvAvailable_CellMouseDoubleClick(object? sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            dgvAvailable.Rows[e.RowIndex].Selected = true;
            btnSelectOne_Click(this, new EventArgs());
        }

        private void dgvSelected_CellMouseDoubleClick(object? sender, DataGridViewCellMouseEventArgs e)
        {
            // Column index below 1 covers the first column and the row header (-1); row index -1
            // is the column header row.
            if (e.ColumnIndex < 1 || e.RowIndex < 0)
                return;

            dgvSelected.Rows[e.RowIndex].Selected = true;
            btnDeselectOne_Click(this, new EventArgs());
        }

        private void btnSortUp_Click(object sender, EventArgs e)
        {
            // The save notice is set only when MoveUp returns true.
            if (FormSupport.MoveUp(dgvSelected))
                FormSupport.NotifySave(btnSave, toolTip1);
        }

        private void btnSortDown_Click(object sender, EventArgs e)
        {
            if (FormSupport.MoveDown(dgvSelected))
                FormSupport.NotifySave(btnSave, toolTip1);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            poperror.ClearClose();

            // Rows are read in display order, so the order made with the sort buttons is the order
            // given to AddMyPorts.
            List<Havn> mineHavne = new List<Havn>();

            foreach (DataGridViewRow rw in dgvSelected.Rows)
            {
                Havn havn = new Havn();
                havn.Id = Convert.ToInt32(rw.Cells["Id1"].Value);
                havn.Navn = (string)rw.Cells["Navn1"].Value;
                havn.ISO3Code = (string)rw.Cells["ISO3Code1"].Value;
                havn.LoCode = (string)rw.Cells["LoCode1"].Value;
                havn.No = Convert.ToInt32(rw.Cells["No1"].Value);
                // Convert.ToDecimal takes both the decimals added from dgvAvailable and values
                // loaded from GetMyPorts.
                havn.Latitude = rw.Cells["Latitude1"].Value != null ? Convert.ToDecimal(rw.Cells["Latitude1"].Value) : null;
                havn.Longitude = rw.Cells["Longitude1"].Value != null ? Convert.ToDecimal(rw.Cells["Longitude1"].Value) : null;
                mineHavne.Add(havn);
            }

            // On failure the error is only logged; no message is shown and the save notice stays
            // on.
            if (SQL.AddMyPorts(mineHavne))
            {
                FormSupport.NotifyClear(btnSave, toolTip1);
                MessageBox.Show("Havnelisten er gemt", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                Logger.Log("FEJL i frmHavne:\r\nGem data Mislykket");
            }

            Cursor = Cursors.Default;
        }

        private void frmHavne_KeyUp(object sender, KeyEventArgs e)
        {
            // Key events from child controls arrive here first because KeyPreview is set in the
            // constructors.
            switch (e.KeyCode)
            {
                // Esc
                case (Keys.Escape):
                    e.Handled = true;
                    Close();
                    break;

                // F10
                case (Keys.F10):
                    e.Handled = true;
                    btnSave_Click(this, e);
                    break;

                // F1
                case (Keys.F1):
                    e.Handled = true;
                    HelpSupport.LoadHelp("06. Opsætning - Havne");
                    break;
            }
        }

        private void frmHavne_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_frm != null)
                _frm.Focus();
        }

        private void dgvAvailable_KeyPress(object? sender, KeyPressEventArgs e)
        {
            // Only letters A to Z and Æ, Ø, Å start a jump; e.g. typing "k" becomes "K" and jumps
            // to the first port whose name starts with "K".
            if ("ABCDEFGHIJKLMNOPQRSTUVWXYZÆØÅ".Contains(e.KeyChar.ToString().ToUpper()))
            {
                foreach (DataGridViewRow dgr in dgvAvailable.Rows)
                {
                    // Compares with the uppercase letter, so a name starting with a lowercase
                    // letter never matches.
                    if (dgr.Cells["Navn"].Value.ToString().StartsWith(e.KeyChar.ToString().ToUpper()))
                    {
                        e.Handled = true;
                        // Scrolls the match to the top, then makes its Navn cell current so the
                        // next keys start from there.
                        dgvAvailable.FirstDisplayedScrollingRowIndex = dgr.Index;
                        dgvAvailable.CurrentCell = dgvAvailable.Rows[dgvAvailable.FirstDisplayedScrollingRowIndex].Cells["Navn"];
                        break;
                    }
                }
            }
        }

        private void lstNationsvalg_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (dgvAvailable.RowCount > 0)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    // Moves the user from the nation list into the grid on Enter, with the first
                    // row current.
                    dgvAvailable.Focus();
                    dgvAvailable.CurrentCell = dgvAvailable.Rows[0].Cells["Navn"];
                    // Down then Up ends on the first row again, but through the grid's own key
                    // handling rather than only setting CurrentCell.
                    SendKeys.Send("{DOWN}");
                    SendKeys.Send("{UP}");
                }
            }
        }
    }
}
