/*
 * Lets the user build an ordered list of their own nations from the full list of nations and store
 * it through the IModel. On load it fetches every nation and the saved ones, puts the saved ones
 * in the right grid in the order they are returned, and picks the first list box entry, which
 * fills the left grid sorted by name. Adding, removing or reordering rows marks the save button
 * with NotifySave, and MakeGreenOrNot is called on the three-letter code columns of both grids.
 * Saving rebuilds Nation objects from the right grid, in row order, and writes them with
 * AddMyNations.
 */
using Elog.Classes;
using Elog.Interfaces;
using Elog.Properties;
using System;
using System.Windows.Forms;

using static Elog.FormSupport;

namespace Elog
{
    public partial class frmNation : Form
    {

        #region 1: Constants, fields
        private const string alleConstStr = "ALLE";
        /// <summary>
        /// Grid ids handed to SetupGridDesign so that it can tell the left grid from the right
        /// grid.
        /// </summary>
        private const int AvailbleGrid = 1;
        private const int SelectedGrid = 2;
        private IModel SQL;
        private string connectionString;

        private Form _frm;
        private PopupError poperror;

        private List<Nation> nations;               //all nations
        /// <summary>
        /// The saved list as last read from the model; FilterAvailable uses it, not the unsaved
        /// rows in the right grid.
        /// </summary>
        private List<Nation> mineNations;           //mine nations

        /// <summary>
        /// Width captured in Load and passed to CheckMinimumFormSize on every ResizeEnd.
        /// </summary>
        private int OriginalWidth = 0;

        #endregion

        #region 2: Constructors, destructor

        //------------
        // Constructor
        //------------

        /// <summary>
        /// Constructor when the form is opened in run Mode
        /// </summary>
        public frmNation()
        {
            InitializeComponent();
            ResizeEnd += frmLandingsPlads_Resize;
            SQL = new Model();
            // ??= writes an empty string back into the model's connectionString when it is null,
            // then copies it here.
            connectionString = SQL.connectionString ??= "";
            KeyPreview = true;

        }

        /// <param name="model">Interface to the database</param>
        /// <param name="frm">Form frmCargoStatus</param>.        
        public frmNation(IModel model, Form frm)
        {
            InitializeComponent();
            // Focused again when this form closes; it stays null when the parameterless
            // constructor is used.
            _frm = frm;
            ResizeEnd += frmLandingsPlads_Resize;
            SQL = model;
            connectionString = SQL.connectionString ??= "";
            // Lets the form's KeyUp handler see Escape, F10 and F1 even while a grid or the list
            // box has focus.
            KeyPreview = true;
        }
        #endregion

        #region 3: EventHandlers


        //-------
        // Load
        //-------
        private void frmLandingsPlads_Load(object sender, EventArgs e)
        {
            poperror = new PopupError(this);
            OriginalWidth = Width;
            SetupGridDesign(dgvAvailable, AvailbleGrid);
            SetupGridDesign(dgvSelected, SelectedGrid);

            // Shown before the database calls so the window is visible while the grids fill.
            this.Show();
            dgvAvailable.SuspendLayout();
            dgvSelected.SuspendLayout();

            dgvAvailable.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;

            nations = SQL.GetAllNations();
            mineNations = SQL.GetMyNations();
            foreach (Nation n in mineNations)
            {
                // Values go in the right grid's designer column order: Id1, ISO3Code1, Navn1,
                // ISO2Code1.
                dgvSelected.Rows.Add(n.Id, n.ISO3Code, n.Navn, n.ISO2Code);
            }
            dgvSelected.ResumeLayout();

            lstNationsvalg.Items.Clear();
            lstNationsvalg.Items.Add("Alle nationer");
            lstNationsvalg.Items.Add("Mine nationer");

            // The list was just cleared, so its index was -1; setting 0 raises
            // SelectedIndexChanged, which runs FilterAvailable and fills the left grid.
            lstNationsvalg.SelectedIndex = 0;

            // Clears the save mark so filling the grids at load does not count as an unsaved
            // change.
            FormSupport.NotifyClear(btnSave, toolTip1);
        }

        //--------------
        // Form resized
        //--------------
        private void frmLandingsPlads_Resize(object? sender, EventArgs e) => CheckMinimumFormSize(this, OriginalWidth);

        //-----------
        // Btn Close
        //-----------
        private void btnClose_Click(object sender, EventArgs e) => Close();




        //------------------------------------
        // Vælg mellem flere nations-grupper
        //------------------------------------      
        private void lstNationsvalg_SelectedIndexChanged(object sender, EventArgs e)
        {
            var str = lstNationsvalg.Items[lstNationsvalg.SelectedIndex].ToString()!;
            FilterAvailable(str);
        }

        private void FilterAvailable(string nationsItem)
        {
            dgvAvailable.SuspendLayout();
            dgvSelected.SuspendLayout();
            dgvAvailable.Rows.Clear();

            // "Mine nationer": kun de gemte nationer
            List<Nation> data = nations;
            // Matching is on the lowercased text, so "Alle nationer" shows everything and "Mine
            // nationer" keeps only nations whose ISO3Code occurs in mineNations.
            if (nationsItem.ToLower() != "alle nationer")
                data = nations.Where(n => mineNations.Any(m => m.ISO3Code == n.ISO3Code)).ToList();

            foreach (Nation n in data.OrderBy(n => n.Navn))
            {
                // The left grid orders its columns Id, Navn, ISO3Code, ISO2Code, unlike the right
                // grid, so cells elsewhere are read by column name.
                dgvAvailable.Rows.Add(n.Id, n.Navn, n.ISO3Code, n.ISO2Code);
            }

            dgvAvailable.ResumeLayout();
            dgvSelected.ResumeLayout();

            MakeGreenOrNot(dgvAvailable, dgvSelected, "ISO3Code", "ISO3Code1");
        }

        /// <summary>
        /// Setting the index raises SelectedIndexChanged and reuses FilterAvailable.
        /// </summary>
        private void btnAllNations_Click(object sender, EventArgs e) => lstNationsvalg.SelectedIndex = 0;

        private void btnSelectedNations_Click(object sender, EventArgs e) => lstNationsvalg.SelectedIndex = 1;

        //------------------------------------
        // Flyt nationer mellem listerne
        //------------------------------------
        private void btnSelectOne_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvAvailable.SelectedRows)
            {
                // Rows whose ISO3Code is already in the right grid are skipped, so adding the same
                // nation twice leaves one row.
                if (!IsThereAlready((string)row.Cells["ISO3Code"].Value))
                    dgvSelected.Rows.Add(row.Cells["Id"].Value, row.Cells["ISO3Code"].Value, row.Cells["Navn"].Value, row.Cells["ISO2Code"].Value);
            }

            MakeGreenOrNot(dgvAvailable, dgvSelected, "ISO3Code", "ISO3Code1");
            NotifySave(btnSave, toolTip1);
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            // Selects only what the left grid shows, so under "Mine nationer" just those rows are
            // offered.
            dgvAvailable.SelectAll();
            btnSelectOne_Click(sender, e);
        }

        private void btnDeselectOne_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvSelected.SelectedRows)
            {
                dgvSelected.Rows.Remove(row);
            }

            MakeGreenOrNot(dgvAvailable, dgvSelected, "ISO3Code", "ISO3Code1");
            NotifySave(btnSave, toolTip1);
        }

        private void btnDeselectAll_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Er du sikker på du vil slette alle emner ?", "Advarsel", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                dgvSelected.Rows.Clear();

            MakeGreenOrNot(dgvAvailable, dgvSelected, "ISO3Code", "ISO3Code1");
            NotifySave(btnSave, toolTip1);
        }

        private void dgvAvailable_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A negative row index means the double click hit a column header.
            if (e.RowIndex < 0)
                return;
            dgvAvailable.Rows[e.RowIndex].Selected = true;
            btnSelectOne_Click(this, new EventArgs());
        }

        private void dgvSelected_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            dgvSelected.Rows[e.RowIndex].Selected = true;
            btnDeselectOne_Click(this, new EventArgs());
        }

        private bool IsThereAlready(string iso3)
        {
            // ?.ToString makes a row with an empty code cell compare as not equal instead of
            // throwing.
            return dgvSelected.Rows.Cast<DataGridViewRow>().Any(r => r.Cells["ISO3Code1"].Value?.ToString() == iso3);
        }

        //------------------------------------
        // Sortering: mine nationer vises i den gemte rækkefølge
        //------------------------------------
        private void btnSortUp_Click(object sender, EventArgs e)
        {
            // The save mark is set only when MoveUp reports that it moved a row.
            if (MoveUp(dgvSelected))
                NotifySave(btnSave, toolTip1);
        }

        private void btnSortDown_Click(object sender, EventArgs e)
        {
            if (MoveDown(dgvSelected))
                NotifySave(btnSave, toolTip1);
        }

        //-----------
        // Btn Save
        //-----------
        private void btnSave_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            poperror.ClearClose();

            List<Nation> list = new List<Nation>();
            foreach (DataGridViewRow row in dgvSelected.Rows)
            {
                Nation n = new Nation();
                // The right grid's row order becomes the list order that is written.
                n.Id = Convert.ToInt32(row.Cells["Id1"].Value);
                n.ISO3Code = (string)row.Cells["ISO3Code1"].Value;
                n.Navn = (string)row.Cells["Navn1"].Value;
                n.ISO2Code = (string)row.Cells["ISO2Code1"].Value;
                list.Add(n);
            }

            // On success mineNations is reloaded, so the next "Mine nationer" filter uses the
            // stored list; on failure the error is only logged and the save mark stays.
            if (SQL.AddMyNations(list))
            {
                mineNations = SQL.GetMyNations();
                NotifyClear(btnSave, toolTip1);
                MessageBox.Show("Nationslisten er gemt", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                Logger.Log("FEJL i frmNation:\r\nGem data Mislykket");
            }
            Cursor = Cursors.Default;
        }

        //-----------
        // Tastatur
        //-----------
        private void frmNation_KeyUp(object sender, KeyEventArgs e)
        {
            // Escape closes, F10 saves like the save button, and F1 opens the help topic for this
            // screen.
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    e.Handled = true;
                    Close();
                    break;
                case Keys.F10:
                    e.Handled = true;
                    btnSave_Click(this, e);
                    break;
                case Keys.F1:
                    e.Handled = true;
                    HelpSupport.LoadHelp("Opsætning - Nationer");
                    break;
            }
        }

        private void frmNation_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Gives focus back to the form passed to the constructor, if any.
            if (_frm != null)
                _frm.Focus();
        }


        #endregion

        #region 7: Dispose
        #endregion



    }
}
