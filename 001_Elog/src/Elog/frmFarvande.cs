/*
 * Lets the user pick Farvande records from a full list into a personal, ordered list and save it
 * through the model. Load fetches every area plus the user's own, fills the category list with
 * "ALLE" followed by each distinct Type, and fills both grids. Picking a category refills the left
 * grid through FilterAvailable. The select and deselect buttons and double clicks move rows
 * between the grids, matched by Kode; after each change FormSupport.MakeGreenOrNot re-marks rows
 * and NotifySave flags the save button. Save rebuilds the list from the right grid, in its row
 * order, and passes it to AddMyAreas.
 */
using System.ComponentModel;

namespace Elog;

public partial class frmFarvande : Form {
    /// <summary>
    /// Sentinel category placed first in the category list; FilterAvailable shows every row,
    /// unfiltered, when it receives this value.
    /// </summary>
    private const string alleConstStr = "ALLE";
    /// <summary>
    /// Model used for loading and saving; either created by the parameterless constructor or
    /// supplied by the caller.
    /// </summary>
    Interfaces.IModel? SQL;
    /// <summary>
    /// The ??= in the constructors also writes "" back into the model's connectionString when it
    /// was null.
    /// </summary>
    private string connectionString;
    /// <summary>
    /// Full area list, loaded once in Load and filtered in memory by FilterAvailable; null until
    /// Load runs.
    /// </summary>
    List<Classes.Farvande>? farvande = null;
    /// <summary>
    /// Loaded only to fill the right grid; after that the grid itself is the state that Save reads.
    /// </summary>
    List<Classes.Farvande>? mineFarvande = null;
    private PopupError? poperror;
    /// <summary>
    /// Calling form, refocused when this form closes; null when the parameterless constructor is
    /// used.
    /// </summary>
    private Form? _frm;

    /// <summary>
    /// Width captured at Load and handed to CheckMinimumFormSize after every resize.
    /// </summary>
    private int OriginalWidth = 0;


    /// <summary>
    /// KeyPreview lets frmFarvande_KeyUp see Esc, F10 and F1 before the focused control does.
    /// </summary>
    public frmFarvande() {
        InitializeComponent();
        ResizeEnd += frmFarvande_Resize;
        SQL = new Model();
        connectionString = SQL.connectionString ??= "";
        KeyPreview = true;
    }

    public frmFarvande(Interfaces.IModel model, Form frm) {
        InitializeComponent();
        _frm = frm;
        ResizeEnd += frmFarvande_Resize;
        SQL = model;
        connectionString = SQL.connectionString ??= "";
        KeyPreview = true;
    }

    private void frmFarvande_Load(object sender, EventArgs e) {
        poperror = new PopupError(this);

        OriginalWidth = Width; //bliver brugt til resize form

        FormSupport.SetupGridDesign(dgvAvailable, 1); //tilgængelige farvande
        FormSupport.SetupGridDesign(dgvSelected, 2); // valgte farvande

        Show();
        dgvAvailable.SuspendLayout();
        dgvSelected.SuspendLayout();

        //sortering ÷
        dgvAvailable.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;

        // Available farvande
        farvande = SQL.GetAllAreas();

        // DistinctBy keeps one element per Type and OrderBy sorts by Type; since the Types are
        // then unique, the ThenBy calls do not change the order. Example: Types B, A, B give A, B,
        // and the insert below makes it ALLE, A, B.
        var listKategoriValg = farvande.DistinctBy(x => x.Type)
                                          .OrderBy(i => i.Type)
                                          .ThenBy(j => j.Kode)
                                          .ThenBy(y => y.Type).Select(f => f.Type).ToList();

        
        listKategoriValg.Insert(0, alleConstStr);

        lstKategorivalg.Items.Clear();
        foreach (string kategori in listKategoriValg) {
            lstKategorivalg.Items.Add(kategori);
        }

        // Setting the index raises SelectedIndexChanged, which calls FilterAvailable, so farvande
        // must already be assigned here; the rows it adds are cleared and refilled by the loop
        // below.
        lstKategorivalg.SelectedIndex = 0;

        dgvAvailable.Rows.Clear();
        foreach (var item in farvande) {
            dgvAvailable.Rows.Add(item.Id, item.Kode, item.Navn, item.Type, item.Sortering.ToString());
        }
        

        // Selected farvande        
        mineFarvande = SQL.GetMyAreas();        
        // Rows keep the order the model returns, and that order is what Save sends back.
        foreach (var item in mineFarvande) {            
           dgvSelected.Rows.Add(item.Id, item.Kode, item.Navn, item.Type, item.Sortering.ToString());            
        }
        
        dgvAvailable.ResumeLayout();
        dgvSelected.ResumeLayout();

        // Vis grønne rækker som alerede er valgte
        FormSupport.MakeGreenOrNot(dgvAvailable, dgvSelected, "Kode", "Kode1");
    }

    /// <summary>
    /// Rebuilds the left grid from farvande: every row for "ALLE", otherwise only rows whose Type
    /// equals the argument, ordered by Navn; the row marking is refreshed afterwards because the
    /// rows were replaced.
    /// </summary>
    private void FilterAvailable(string kategoryItem) {
        dgvAvailable.SuspendLayout();
        dgvSelected.SuspendLayout();
        dgvAvailable.Rows.Clear();

        var data = farvande;

        // vis alle kategorier
        if (kategoryItem == alleConstStr) {
            dgvAvailable.Rows.Clear();
            foreach (var item in farvande) {
                dgvAvailable.Rows.Add(item.Id, item.Kode, item.Navn, item.Type, item.Sortering.ToString());
            }
        }
        else {
            // filter data efter kategoritype
            data = farvande.Where(i => i.Type == kategoryItem)
                      .OrderBy(j => j.Navn)
                      .ToList();

            // vis filterede værdier
            dgvAvailable.Rows.Clear();
            foreach (var item in data) {
                dgvAvailable.Rows.Add(item.Id, item.Kode, item.Navn, item.Type, item.Sortering.ToString());
            }
        }
        dgvAvailable.ResumeLayout();
        dgvSelected.ResumeLayout();

        // Update grønne farvande
        FormSupport.MakeGreenOrNot(dgvAvailable, dgvSelected, "Kode", "Kode1");

    }

    /// <summary>
    /// Runs on ResizeEnd, wired in both constructors, not on every intermediate size change.
    /// </summary>
    private void frmFarvande_Resize(object? sender, EventArgs e) {
        // Form goes maximized then starts to automatically to change form width, when it exceeds the minimum form size
        FormSupport.CheckMinimumFormSize(this, OriginalWidth);
    }

    private void btnClose_Click(object Sender, EventArgs e) {
        Close();
    }

    /// <summary>
    /// After filtering, the grid is sorted by Navn ascending, so the "ALLE" view ends up sorted
    /// too.
    /// </summary>
    private void lstKategorivalg_SelectedIndexChanged(object sender, EventArgs e) {
         string track = lstKategorivalg.Items[lstKategorivalg.SelectedIndex].ToString();
        
        FilterAvailable(track);     
       
        // sorter elementer
        dgvAvailable.Sort(dgvAvailable.Columns["Navn"], ListSortDirection.Ascending); 
    }
    
    /// <summary>
    /// Copies each selected left row into a Farvande, converting Id and Sortering back from their
    /// cell values, and adds it to the right grid unless that Kode is already there.
    /// </summary>
    private void btnSelectOne_Click(object sender, EventArgs e) {
        var selectedRows = dgvAvailable.SelectedRows;
        foreach (DataGridViewRow row in selectedRows) {
            var newRow = new Classes.Farvande();
            newRow.Id = Convert.ToInt32(row.Cells["Id"].Value);
            newRow.Navn = (string)row.Cells["Navn"].Value;
            newRow.Kode = (string)row.Cells["Kode"].Value;
            newRow.Type = (string)row.Cells["Type"].Value;
            newRow.Sortering = Convert.ToInt32(row.Cells["Sortering"].Value);

            // check if row isn't duplicates
            bool isthere = IsThereAlready(newRow.Kode);

            if (isthere == false) {
                DataGridViewCheckBoxCell checkBox = new DataGridViewCheckBoxCell();
                dgvSelected.Rows.Add(newRow.Id.ToString(), newRow.Kode, newRow.Navn, newRow.Type, newRow.Sortering.ToString());
            }
        }
        // Change available and selected rows color
        FormSupport.MakeGreenOrNot(dgvAvailable, dgvSelected, "Kode", "Kode1");

        FormSupport.NotifySave(btnSave, toolTip1);
    }
    
    /// <summary>
    /// Linear scan of the right grid comparing Kode1 with ordinal string equality, so each call
    /// costs one pass over the selected rows.
    /// </summary>
    private bool IsThereAlready(string kode) {
        // Check if area kode is already added to selected table
        bool isthere = false;
        foreach (DataGridViewRow row in dgvSelected.Rows) {
            if (row.Cells["Kode1"].Value.ToString() == kode) {
                isthere = true;
                break;
            }
        }
        return isthere;
    }

    /// <summary>
    /// Removes each selected right row by its index; rows only leave the right grid, while the left
    /// grid stays intact.
    /// </summary>
    private void btnDeselectOne_Click(object sender, EventArgs e) {
        var selectedRows = dgvSelected.SelectedRows;
        for (int i = 0; i < selectedRows.Count; i++) {
            var rightIndex = selectedRows[i].Index;
            dgvSelected.Rows.RemoveAt(rightIndex);
        }

        // Change available and selected rows color
        FormSupport.MakeGreenOrNot(dgvAvailable, dgvSelected, "Kode", "Kode1");

        FormSupport.NotifySave(btnSave, toolTip1);
    }
    
    /// <summary>
    /// Clears the right grid and copies only the rows currently shown in the left grid, so the
    /// result depends on the active category. IsThereAlready still skips repeated Kode values. The
    /// button is hidden in the designer.
    /// </summary>
    private void btnSelectAll_Click(object sender, EventArgs e) {
        // Select all rows
        dgvAvailable.SelectAll();
        // clean right datagrid from value
        dgvSelected.Rows.Clear();

        dgvAvailable.SuspendLayout();
        dgvSelected.SuspendLayout();

        foreach (DataGridViewRow row in dgvAvailable.Rows) {            
            Classes.Art newRow = new Classes.Art();

            var newRow2 = new Classes.Farvande();
            newRow2.Id = Convert.ToInt32(row.Cells["Id"].Value);
            newRow2.Navn = (string)row.Cells["Navn"].Value;
            newRow2.Kode = (string)row.Cells["Kode"].Value;
            newRow2.Type = (string)row.Cells["Type"].Value;
            newRow2.Sortering = Convert.ToInt32(row.Cells["Sortering"].Value);

            // check if row isn't duplicates
            bool isthere = IsThereAlready(newRow2.Kode);

            if (isthere == false) {
                DataGridViewCheckBoxCell checkBox = new DataGridViewCheckBoxCell();
                dgvSelected.Rows.Add(newRow2.Id.ToString(), newRow2.Kode, newRow2.Navn, newRow2.Type, newRow2.Sortering.ToString());
            }
        }

        dgvAvailable.ResumeLayout();
        dgvSelected.ResumeLayout();

        // Change available and selected rows color
        FormSupport.MakeGreenOrNot(dgvAvailable, dgvSelected, "Kode", "Kode1");

        FormSupport.NotifySave(btnSave, toolTip1);
    }

    /// <summary>
    /// Rows are cleared only on Yes, but the re-marking and the save flag run on either answer.
    /// </summary>
    private void btnDeselectAll_Click(object sender, EventArgs e) {
        // Give warning to deselect all table 
        DialogResult result = MessageBox.Show("Er du sikker på du vil slette alle emner ?", "Advarsel", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
        if (result == DialogResult.Yes) {
            dgvSelected.SuspendLayout();
            dgvSelected.Rows.Clear();
            dgvSelected.ResumeLayout();
        }

        // Change available and selected rows color
        FormSupport.MakeGreenOrNot(dgvAvailable, dgvSelected, "Kode", "Kode1");

        FormSupport.NotifySave(btnSave, toolTip1);
    }

    /// <summary>
    /// A negative RowIndex means the header row. Setting Selected adds to the existing selection,
    /// so any other selected rows are copied as well.
    /// </summary>
    private void dgvAvailable_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
        if (e.RowIndex < 0) return;
        // If double clicked, copy rows to other datagrid
        dgvAvailable.Rows[e.RowIndex].Selected = true;
        btnSelectOne_Click(this, new System.EventArgs());
    }

    /// <summary>
    /// Column 0 is the hidden Id1 column, and a negative RowIndex means the header row, so only
    /// clicks on visible data cells deselect.
    /// </summary>
    private void dgvSelected_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
        // If double clicked, remove rows to other datagrid
        if (e.ColumnIndex >= 1 && e.RowIndex >= 0) {
            dgvSelected.Rows[e.RowIndex].Selected = true;
            btnDeselectOne_Click(this, new System.EventArgs());
        }
    }

    /// <summary>
    /// The save button is flagged only when MoveUp reports that a row actually moved; MoveDown
    /// below follows the same rule.
    /// </summary>
    private void btnSortUp_Click(object sender, EventArgs e) {
        if (FormSupport.MoveUp(dgvSelected)) FormSupport.NotifySave(btnSave, toolTip1);
    }

    private void btnSortDown_Click(object sender, EventArgs e) {
        if (FormSupport.MoveDown(dgvSelected)) FormSupport.NotifySave(btnSave, toolTip1);
    }

    /// <summary>
    /// Builds the list from the right grid in display order, so the row order set by the sort
    /// buttons is what gets stored. On success the save flag is cleared and a message is shown; on
    /// failure the error is only logged, with no dialog.
    /// </summary>
    private void btnSave_Click(object? sender, EventArgs e) {
        Cursor = Cursors.WaitCursor;
        poperror.ClearClose();
        
        // Create list<Area> and retrieve Selected data to send back to back-end
        List<Classes.Farvande> areas = new List<Classes.Farvande>();
        Model sql = new Model();

        foreach (DataGridViewRow row in dgvSelected.Rows) {
            Classes.Farvande newRow = new Classes.Farvande();
            newRow.Id = Convert.ToInt32(row.Cells["Id1"].Value);
            newRow.Navn = (string)row.Cells["Navn1"].Value;
            newRow.Kode = (string)row.Cells["Kode1"].Value;
            newRow.Type = (string)row.Cells["Type1"].Value;
            newRow.Sortering = Convert.ToInt32(row.Cells["Sortering1"].Value);
            areas.Add(newRow);
        }

        if (SQL.AddMyAreas(areas)) {
            FormSupport.NotifyClear(btnSave, toolTip1);

            MessageBox.Show("Farvandslisten er gemt", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        else {
            Classes.Logger.Log("FEJL i frmFarvande: Gem data mislykket");
        }

        Cursor = Cursors.Default;
    }
    
    /// <summary>
    /// Escape closes the form, F10 saves the same way the save button does, and F1 opens the help
    /// topic for this screen.
    /// </summary>
    private void frmFarvande_KeyUp(object sender, KeyEventArgs e) {
        switch (e.KeyCode) {
            case Keys.Escape: // 27
                e.Handled = true;
                Close();
                break;

            case Keys.F10: //121
                e.Handled = true;
                btnSave_Click(this, e);
                break;

            case Keys.F1: //112
                e.Handled = true;
                HelpSupport.LoadHelp("10. Opsætning - Farvande");
                break;

        }
    }

    // Private functions
    private void dgv_CellPainting(object sender, DataGridViewCellPaintingEventArgs e) {
        // Cells without a value keep the grid's default painting and never reach
        // Grid_CellPainting.
        if (e.Value == null) return;

        DataGridView dgv = (DataGridView)sender;
        FormSupport.Grid_CellPainting(dgv, e);
    }

    /// <summary>
    /// Returns focus to the calling form, when one was given, as this form closes.
    /// </summary>
    private void frmFarvande_FormClosing(object sender, FormClosingEventArgs e) {
        // Change form focus
        if (_frm != null) _frm.Focus();
    }

    /// <summary>
    /// Enter moves focus to the first row's Navn cell. The RowCount check keeps Rows[0] from being
    /// indexed on an empty grid. The queued Down then Up keys move the current row away and back to
    /// the first row.
    /// </summary>
    private void lstKategorivalg_KeyUp(object sender, KeyEventArgs e) {
        // if key enter
        if (e.KeyCode == Keys.Enter) {
            // Check if data grid has no rows
            if (dgvAvailable.RowCount > 0) {
                e.Handled = true;
                e.SuppressKeyPress = true;
                dgvAvailable.Focus();
                // Set current cell to datagrindview navn column and first row
                dgvAvailable.CurrentCell = dgvAvailable.Rows[0].Cells["Navn"];
                // Select first row for update form body
                SendKeys.Send("{DOWN}");
                SendKeys.Send("{UP}");
            }
        }
    }
}
