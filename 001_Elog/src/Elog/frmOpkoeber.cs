/*
 * Lets the user build and save an ordered list of chosen buyers ("opkøbere"), picked nation by
 * nation. A nation list on the left shows either the user's own nations or all nations with ports,
 * and choosing one fills dgvAvailable through FilterAvailable and SQL.GetBuyersFromIso3. Rows are
 * copied into dgvSelected by button or double-click, skipping any whose No is already there, and
 * can be reordered or removed before btnSave_Click passes the grid's rows to SQL.AddMyBuyers. The
 * field nationChoice records which nation list is shown, and FilterAvailable uses it to decide
 * where to look up the ISO3 code. After most edits the handlers call FormSupport.MakeGreenOrNot
 * for both grids and NotifySave to flag unsaved changes.
 */
using Elog.Classes;
using Elog.Interfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Elog
{
    public partial class frmOpkoeber : Form
    {
        private const String alleConstStr = "ALLE";
        IModel SQL;
        string connectionString = "";
        private Form _frm;

        /// <summary>
        /// Both nation lists are filled in Load and sorted by Navn; FilterAvailable finds a
        /// nation's ISO3 code by matching the displayed name against one of them.
        /// </summary>
        List<Nation> nations;
        List<Nation> myNations;
        List<Opkoeber> alleOpkoebere;
        List<Opkoeber> mineOpkobere;

        /// <summary>
        /// 1 while the list shows the user's own nations (myNations), 0 while it shows all nations;
        /// it must be set before the list's selection changes, because that change runs
        /// FilterAvailable at once.
        /// </summary>
        int nationChoice;
        private PopupError poperror;
        /// <summary>
        /// Width captured in Load; frmOpkoeber_Resize passes it to CheckMinimumFormSize, and until
        /// Load runs it is 0.
        /// </summary>
        private int OriginalWidth = 0;


        // Virker kun som et standalone-program
        public frmOpkoeber()
        {
            InitializeComponent();
            this.ResizeEnd += new EventHandler(frmOpkoeber_Resize);

            // The ??= writes "" back into the model's connectionString when it is null, so the
            // model itself is changed, not just this field.
            SQL = new Model();
            connectionString = SQL.connectionString ??= "";

            // KeyPreview lets frmOpkoeber_KeyUp see Escape, F10 and F1 even while a grid or the
            // list has focus.
            this.KeyPreview = true;

        }

        // Til brug i main-form
        public frmOpkoeber(IModel model, Form frm)
        {
            InitializeComponent();
            this._frm = frm;
            this.ResizeEnd += new EventHandler(frmOpkoeber_Resize);

            SQL = model;
            // Same setup as the parameterless constructor, but the model is supplied by the caller
            // and _frm is kept so it can be refocused on close.
            connectionString = SQL.connectionString ??= "";

            this.KeyPreview = true;

        }



        private void frmOpkoeber_Load(object sender, EventArgs e)
        {
            // Created here, not in a constructor, so btnSave_Click depends on Load having run.
            poperror = new PopupError(this);

            OriginalWidth = this.Width;

            // nu loades den først da der er fejl på den i win7
            Show();
            this.Cursor = Cursors.WaitCursor;

            FormSupport.SetupGridDesign(dgvAvailable, 1);
            FormSupport.SetupGridDesign(dgvSelected, 2);

            dgvAvailable.SuspendLayout();

            dgvSelected.SuspendLayout();

            // Column 0 of dgvAvailable is the hidden Id column.
            dgvAvailable.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;


            nationChoice = 1;

#pragma warning disable CS8604 // Possible null reference argument.
            // Both lists must be loaded before btnSelectedNations_Click below, because selecting
            // its first item triggers FilterAvailable, which searches myNations.
            myNations = SQL.GetMyNations()
                .OrderBy(x => x.Navn).ToList();
#pragma warning restore CS8604 // Possible null reference argument.

#pragma warning disable CS8604 // Possible null reference argument.
            nations = SQL.GetAllNationsWithPorts()
                .OrderBy(x => x.Navn).ToList();
#pragma warning restore CS8604 // Possible null reference argument.

            // Starts in "(Mine)" mode; with at least one own nation this selects the first one and
            // fills dgvAvailable.
            btnSelectedNations_Click(new object(), new EventArgs());

            // huskede opkøbere loades – det er de opkøbere der skal være i mit udvalg
            mineOpkobere = SQL.GetMyBuyers();
            // Rows are added in the order GetMyBuyers returns them, matching the dgvSelected
            // column order Id1, ISO3Code1, Navn1, CvrNo1, No1.
            foreach (var item in mineOpkobere)
            {
                dgvSelected.Rows.Add(new object[] {
                    item.Id,item.ISO3Code, item.Navn, item.CvrNo, item.No
                });

            }

            dgvAvailable.ResumeLayout();
            dgvSelected.ResumeLayout();

            FormSupport.MakeGreenOrNot(dgvAvailable, dgvSelected, "No", "No1");
            // A freshly loaded form starts with no unsaved-change marker, even though the steps
            // above added rows.
            FormSupport.NotifyClear(btnSave, toolTip1);
        }

        private void frmOpkoeber_Resize(object? sender, EventArgs e)
        {
            FormSupport.CheckMinimumFormSize(this, OriginalWidth);

        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }




        private void lstNationsvalg_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no item selected the index is -1, and the handler does nothing.
            if (lstNationsvalg.SelectedIndex < 0)
                return;
            string listItem = lstNationsvalg.Items[lstNationsvalg.SelectedIndex].ToString();
            FilterAvailable(listItem);

            FormSupport.MakeGreenOrNot(dgvAvailable, dgvSelected, "No", "No1");
            // Switching nation only changes dgvAvailable, so the save marker is cleared here
            // rather than set.
            FormSupport.NotifyClear(btnSave, toolTip1);
        }
        private void FilterAvailable(String nationsItem)
        {
            this.Cursor = Cursors.WaitCursor;
            string aktuelNationIso3 = "";

            // If the name is missing from the chosen list, FirstOrDefault yields null and that
            // null is what GetBuyersFromIso3 receives.
            if (nationChoice == 1)
                aktuelNationIso3 = myNations.Where(i => i.Navn == nationsItem).Select(j => j.ISO3Code).FirstOrDefault();
            else
                aktuelNationIso3 = nations.Where(i => i.Navn == nationsItem).Select(j => j.ISO3Code).FirstOrDefault();

            // Pending window messages, including the cursor change above, are processed before the
            // database call blocks the UI thread.
            Application.DoEvents();
            List<Opkoeber> theResult = SQL.GetBuyersFromIso3(aktuelNationIso3);

            this.Cursor = Cursors.Default;
            dgvAvailable.SuspendLayout();

            dgvAvailable.Rows.Clear();

            foreach (var item in theResult)
            {
                // Values follow dgvAvailable's column order Id, Navn, CvrNo, No, ISO3Code;
                // ISO3Code is hidden but later read back when a row is copied.
                dgvAvailable.Rows.Add(new object[] { item.Id, item.Navn, item.CvrNo, item.No, item.ISO3Code });

            }
            dgvAvailable.ResumeLayout();

            this.Cursor = Cursors.Default;

            this.Cursor = Cursors.Default;

        }



        private void btnAllNations_Click(object sender, EventArgs e)
        {
            // Set before the list is refilled so the FilterAvailable call triggered by
            // SelectedIndex = 0 searches the all-nations list.
            nationChoice = 0;

            // The local list shadows the field; FilterAvailable still reads the field loaded in
            // Load.
            List<Nation> nations = SQL.GetAllNationsWithPorts()
                .OrderBy(x => x.Navn).ToList();

            lstNationsvalg.Items.Clear();
            foreach (var item in nations)
            {
                lstNationsvalg.Items.Add(item.Navn);
            }
            lstNationsvalg.SelectedIndex = 0;
            lblValg2.Text = "(Alle)";

            FormSupport.MakeGreenOrNot(dgvAvailable, dgvSelected, "No", "No1");
            FormSupport.NotifySave(btnSave, toolTip1);
        }

        private void btnSelectedNations_Click(object sender, EventArgs e)
        {
            nationChoice = 1;

            List<Nation> nations = SQL.GetMyNations()
                .OrderBy(x => x.Navn).ToList();

            lstNationsvalg.Items.Clear();
            // With no own nations the list stays empty, no filter runs, and dgvAvailable keeps
            // whatever rows it already had.
            if (nations.Count > 0)
            {
                foreach (var item in nations)
                {
                    lstNationsvalg.Items.Add(item.Navn);
                }
                lstNationsvalg.SelectedIndex = 0;
            }
            lblValg2.Text = "(Mine)";

            FormSupport.MakeGreenOrNot(dgvAvailable, dgvSelected, "No", "No1");
            FormSupport.NotifySave(btnSave, toolTip1);
        }


        private void btnSelectOne_Click(object sender, EventArgs e)
        {
            // Only the highlighted rows are copied; each row's cells are read by column name, so
            // the column order of the two grids can differ.
            DataGridViewSelectedRowCollection rows = dgvAvailable.SelectedRows;
            foreach (DataGridViewRow row in rows)
            {
                Opkoeber opkoeber = new Opkoeber();
                opkoeber.Id = Convert.ToInt32(row.Cells["Id"].Value);
                opkoeber.No = (string)row.Cells["No"].Value;
                opkoeber.Navn = (string)row.Cells["Navn"].Value;
                opkoeber.ISO3Code = (string)row.Cells["ISO3Code"].Value;
                opkoeber.CvrNo = (string)row.Cells["CvrNo"].Value;

                // Duplicates are judged by the No value alone, e.g. a buyer whose No is already in
                // dgvSelected is skipped even if it comes from another nation.
                bool finnes = IsThereAlready(opkoeber.No.ToString());
                if (!finnes)
                {
                    DataGridViewCheckBoxCell DvTableCB = new DataGridViewCheckBoxCell();

                    dgvSelected.Rows.Add(new object[] { opkoeber.Id.ToString(), opkoeber.ISO3Code,
                        opkoeber.Navn,opkoeber.CvrNo, opkoeber.No });
                }

            }

            FormSupport.MakeGreenOrNot(dgvAvailable, dgvSelected, "No", "No1");
            FormSupport.NotifySave(btnSave, toolTip1);
        }

        /// <summary>
        /// Scans dgvSelected top to bottom and stops at the first row whose No1 text equals the
        /// given value; an empty grid returns false.
        /// </summary>
        private bool IsThereAlready(string name)
        {
            bool returnValue = false;
            foreach (DataGridViewRow row in dgvSelected.Rows)
            {
                if (row.Cells["No1"].Value.ToString() == name)
                {
                    returnValue = true;
                    break;
                }
            }
            return returnValue;
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            // Every row of dgvAvailable is then copied, not only the rows that were selected
            // before.
            dgvAvailable.SelectAll();

            dgvAvailable.SuspendLayout();
            dgvSelected.SuspendLayout();
            foreach (DataGridViewRow row in dgvAvailable.Rows)
            {
                Opkoeber opkoeber = new Opkoeber();
                opkoeber.Id = Convert.ToInt32(row.Cells["Id"].Value);
                opkoeber.No = (string)row.Cells["No"].Value;
                opkoeber.Navn = (string)row.Cells["Navn"].Value;
                opkoeber.ISO3Code = (string)row.Cells["ISO3Code"].Value;
                opkoeber.CvrNo = (string)row.Cells["CvrNo"].Value;

                bool finnes = IsThereAlready(opkoeber.No.ToString());
                if (!finnes)
                {
                    DataGridViewCheckBoxCell DvTableCB = new DataGridViewCheckBoxCell();

                    dgvSelected.Rows.Add(new object[] {
                        opkoeber.Id.ToString(), opkoeber.ISO3Code, opkoeber.Navn,opkoeber.CvrNo,
                        opkoeber.No.ToString()
                    });
                }

            }
            dgvAvailable.ResumeLayout();
            dgvSelected.ResumeLayout();

            FormSupport.MakeGreenOrNot(dgvAvailable, dgvSelected, "No", "No1");
            FormSupport.NotifySave(btnSave, toolTip1);
        }

        private void btnDeselectAll_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show(
                "Er du sikker på du vil slette alle emner ?",
                "Advarsel",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning);

            // Only Yes clears the grid, but the colour refresh and save marker below run on No as
            // well.
            if (result == DialogResult.Yes)
            {
                dgvSelected.SuspendLayout();
                dgvSelected.Rows.Clear();
                dgvSelected.ResumeLayout();
            }
            FormSupport.MakeGreenOrNot(dgvAvailable, dgvSelected, "No", "No1");
            FormSupport.NotifySave(btnSave, toolTip1);
        }

        private void btnDeselectOne_Click(object sender, EventArgs e)
        {

            // Each row is removed at its current Index, read again just before each removal.
            var ssr = dgvSelected.SelectedRows;
            for (int i = 0; i < ssr.Count; i++)
            {
                int rowIndex = ssr[i].Index;
                dgvSelected.Rows.RemoveAt(rowIndex);
            }

            FormSupport.MakeGreenOrNot(dgvAvailable, dgvSelected, "No", "No1");
            FormSupport.NotifySave(btnSave, toolTip1);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            poperror.ClearClose();

            // Rows are collected in the on-screen order of dgvSelected, so the order set with the
            // sort buttons is what AddMyBuyers receives.
            List<Opkoeber> opkoebere = new List<Opkoeber>();



            Model SQLopkoebere = new Model();

                foreach (DataGridViewRow row in dgvSelected.Rows)
                {
                    Opkoeber opkoeber = new Opkoeber();
                    opkoeber.Id = Convert.ToInt32(row.Cells["Id1"].Value);
                    opkoeber.Navn = (string)row.Cells["Navn1"].Value;
                    opkoeber.ISO3Code = (string)row.Cells["ISO3Code1"].Value;
                    opkoeber.CvrNo = (string)row.Cells["CvrNo1"].Value;
                    opkoeber.No = (string)row.Cells["No1"].Value;
                    opkoebere.Add(opkoeber);

                }
                // The save marker is cleared only when AddMyBuyers reports success; on failure it
                // stays set and a log entry is written.
                if (SQL.AddMyBuyers(opkoebere))
                {
                    FormSupport.NotifyClear(btnSave, toolTip1);
                    MessageBox.Show(
                        "Opkøberlisten er gemt", 
                        "Information", 
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Information
                        );
                }
                else
                {
                    Logger.Log("FEJL i frmOpkoeber:\r\n" + "Gem data Mislykket");
                    MessageBox.Show(
                        "Opkøberlisten kunne ikke gemmes",
                        "Fejl",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                        );
                }
                this.Cursor = Cursors.Default;
        }


        private void dgvAvailable_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // RowIndex -1 is the column header, so double-clicking a header does nothing.
            if (e.RowIndex > -1)
            {
                // markér rækken
                dgvAvailable.Rows[e.RowIndex].Selected = true;
                // og kør udvælgelsen igennem
                btnSelectOne_Click(this, new EventArgs());
            }

        }

        private void dgvSelected_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
#pragma warning disable CS0252 // Possible unintended reference comparison; left hand side needs cast
            // Column 0 is the hidden Id1 column; other columns of a data row remove that row
            // through the normal deselect path.
            if (e.RowIndex > -1 && e.ColumnIndex >= 1)                          // Id-søjlen skal ikke undersøges
            {
                // markér rækken
                dgvSelected.Rows[e.RowIndex].Selected = true;
                // og kør udvælgelsen igennem
                btnDeselectOne_Click(this, new EventArgs());
            }
#pragma warning restore CS0252 // Possible unintended reference comparison; left hand side needs cast
        }


        private void frmOpkoeber_KeyUp(object sender, KeyEventArgs e)
        {
#pragma warning disable CS8524 // The switch expression does not handle some values of its input type (it is not exhaustive) involving an unnamed enum value.
            switch (e.KeyCode)
#pragma warning restore CS8524 // The switch expression does not handle some values of its input type (it is not exhaustive) involving an unnamed enum value.
            {
                case Keys.Escape:
                    e.Handled = true;
                    this.Close();
                    break;
                // F10 saves exactly as the Gem button does, showing the same message boxes.
                case Keys.F10:               // Gem resultat
                    e.Handled = true;
                    btnSave_Click(this, e);
                    break;
                case Keys.F1:
                    e.Handled = true;
                    HelpSupport.LoadHelp("07. Opsætning - Opkøbere");
                    break;


            }
        }

        private void btnSortUp_Click(object sender, EventArgs e)
        {
            // The save marker is set only when MoveUp reports that a row actually moved.
            if (FormSupport.MoveUp(dgvSelected))
                FormSupport.NotifySave(btnSave, toolTip1);
        }

        private void btnSortDown_Click(object sender, EventArgs e)
        {
            if (FormSupport.MoveDown(dgvSelected))
                FormSupport.NotifySave(btnSave, toolTip1);
        }

        /// <summary>
        /// When opened from the main form, focus is handed back to it as this form closes.
        /// </summary>
        private void frmOpkoeber_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_frm != null)
                _frm.Focus();
        }

        /// <summary>
        /// Typing a letter jumps to the first row whose Navn starts with it in upper case, e.g. 'ø'
        /// jumps to the first name beginning with "Ø"; names starting with a lower-case letter
        /// never match.
        /// </summary>
        private void dgvAvailable_KeyPress(object? sender, KeyPressEventArgs e)
        {
            String charToFind = "ABCDEFGHIJKLMNOPQRSTUVWXYZÆØÅ";
            // Keys outside A–Z and ÆØÅ leave e.Handled false and the grid handles them as usual.
            if (charToFind.Contains(e.KeyChar.ToString().ToUpper()))
            {
                foreach (DataGridViewRow row in dgvAvailable.Rows)
                {
                    if (row.Cells["Navn"].Value.ToString().StartsWith(e.KeyChar.ToString().ToUpper()))
                    {
                        e.Handled = true;
                        // Scrolling makes the matching row the top visible row, and the current
                        // cell is then placed on its Navn cell.
                        dgvAvailable.FirstDisplayedScrollingRowIndex = row.Index;
                        dgvAvailable.CurrentCell = dgvAvailable.Rows[dgvAvailable.FirstDisplayedScrollingRowIndex].Cells["Navn"];
                        break;
                    }
                }
            }
        }

        private void lstNationsvalg_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter moves from the nation list into dgvAvailable, but only when it has rows to
            // land on.
            if (e.KeyCode == Keys.Enter)
            {
                if (dgvAvailable.RowCount > 0)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    dgvAvailable.Focus();
                    dgvAvailable.CurrentCell = dgvAvailable.Rows[0].Cells["Navn"];
                    // The two keystrokes are queued to the now-focused grid; with more than one
                    // row, down then up ends back on row 0.
                    SendKeys.Send("{DOWN}");
                    SendKeys.Send("{UP}");
                }
            }

        }
    }
}
