/*
 * Lets the user pick species from a read-only grid of every species into an editable personal
 * list, reorder it, mark which ones to show, and save that list through IModel. Load fills both
 * grids from GetAllSpecies and GetMySpecies. Adds and removes are matched by FAO code, and
 * afterwards MakeGreenOrNot is rerun over the FAOKode and FAOKode1 columns. Each edit calls
 * FormSupport.NotifySave, and a successful save calls NotifyClear. The Escape, F10 and F1 keys
 * close the form, save, and open help.
 */
using Elog.Classes;
using Elog.Interfaces;

namespace Elog;

public partial class frmArt : Form
{
    /// <summary>
    /// Model used for every load and save; either passed in by the caller or created by the
    /// parameterless constructor.
    /// </summary>
    private IModel SQL;
    private string connectionString;
    /// <summary>
    /// Created in frmArt_Load, so btnSave_Click relies on Load having run before the first save.
    /// </summary>
    private PopupError poperror;
    /// <summary>
    /// Form that gets focus back when this one closes; stays null when the parameterless
    /// constructor is used.
    /// </summary>
    private Form _frm;

    #region first time

    public frmArt()
    {
        InitializeComponent();
        this.ResizeEnd += new EventHandler(frmArt_Resize);
        SQL = new Model();
        // If the model's connection string is null, ??= writes "" into the model itself and also
        // stores "" here.
        this.connectionString = SQL.connectionString ??= "";
        // KeyPreview lets frmArt_KeyUp receive the shortcut keys even while a grid or button has
        // focus.
        this.KeyPreview = true;
    }

    public frmArt(IModel model, Form frm)
    {
        InitializeComponent();
        this._frm = frm;
        this.ResizeEnd += new EventHandler(frmArt_Resize);
        SQL = model;
        this.connectionString = SQL.connectionString ??= "";
        this.KeyPreview = true;
    }

    private void frmArt_Load(object sender, EventArgs e)
    {
        poperror = new(this);
        // The width at load time becomes the minimum width that frmArt_Resize enforces through
        // CheckMinimumFormSize.
        OriginalWidth = this.Width;

        FormSupport.SetupGridDesign(dgvAvailable, 1);
        FormSupport.SetupGridDesign(dgvSelected, 2);
        this.Show();

        dgvAvailable.SuspendLayout();
        dgvSelected.SuspendLayout();

        List<Art> arter = SQL.GetAllSpecies();
        foreach (Art row in arter)
        {
            // Values are positional and must match the column order set in the designer: Id,
            // ArtsNavn, FAOKode, DNKKode, SkalTaelles, ToSkalledeBloeddyr. The flags are stored as
            // the text "True" or "False".
            dgvAvailable.Rows.Add(
                 row.Id.ToString(),
                 row.ArtsNavn,
                 row.FAOKode,
                 row.DNKKode,
                 row.SkalTaelles.ToString(),
                 row.ToSkalledeBloeddyr.ToString());
        }

        List<MineArt> mine = SQL.GetMySpecies();
        foreach (MineArt row in mine)
        {
            // The second value fills the Vis checkbox column, whose TrueValue is "1";
            // btnSave_Click reads it back with Convert.ToInt32.
            dgvSelected.Rows.Add(
                 row.Id.ToString(),
                 row.Valgt,
                 row.ArtsNavn,
                 row.FAOKode,
                 row.DNKKode,
                 row.SkalTaelles.ToString(),
                 row.ToSkalledeBloeddyr.ToString());
        }

        dgvAvailable.ResumeLayout();
        dgvSelected.ResumeLayout();

        FormSupport.MakeGreenOrNot(dgvAvailable, dgvSelected, "FAOKode", "FAOKode1");
    }

    #endregion

    #region Events

    /// <summary>
    /// Set once in frmArt_Load and read on every ResizeEnd.
    /// </summary>
    int OriginalWidth = 0;
    private void frmArt_Resize(object sender, EventArgs e)
    {
        FormSupport.CheckMinimumFormSize(this, OriginalWidth);
    }

    /// <summary>
    /// Copies each highlighted row of the available grid into the selected grid, skipping FAO codes
    /// already present. New rows start with Vis unchecked.
    /// </summary>
    private void btnSelectOne_Click(object sender, EventArgs e)
    {
        DataGridViewSelectedRowCollection rows = dgvAvailable.SelectedRows;
        foreach (DataGridViewRow row in rows)
        {
            Art data = new Art();
            data.Id = Convert.ToInt32(row.Cells["Id"].Value);
            data.ArtsNavn = (string)row.Cells["ArtsNavn"].Value;
            data.FAOKode = (string)row.Cells["FAOKode"].Value;
            data.DNKKode = (string)row.Cells["DNKKode"].Value;
            // Any text other than "False" counts as true, so "True" becomes true.
            data.SkalTaelles = Convert.ToBoolean(row.Cells["SkalTaelles"].Value.ToString() != "False");
            data.ToSkalledeBloeddyr = Convert.ToBoolean(row.Cells["ToSkalledeBloeddyr"].Value.ToString() != "False");
            bool exists = IsThereAlready(data.FAOKode);
            if (!exists)
            {
                DataGridViewCheckBoxCell chkCell = new DataGridViewCheckBoxCell();
                dgvSelected.Rows.Add(
                     data.Id.ToString(),
                     false,
                     data.ArtsNavn,
                     data.FAOKode,
                     data.DNKKode,
                     data.SkalTaelles.ToString(),
                     data.ToSkalledeBloeddyr.ToString());
            }
        }

        FormSupport.MakeGreenOrNot(dgvAvailable, dgvSelected, "FAOKode", "FAOKode1");
        FormSupport.NotifySave(btnSave, toolTip1);
    }

    private void btnDeselectOne_Click(object sender, EventArgs e)
    {
        DataGridViewSelectedRowCollection rows = dgvSelected.SelectedRows;
        for (int i = 0; i < rows.Count; i++)
        {
            int index = rows[i].Index;
            dgvSelected.Rows.RemoveAt(index);
        }

        FormSupport.MakeGreenOrNot(dgvAvailable, dgvSelected, "FAOKode", "FAOKode1");
        FormSupport.NotifySave(btnSave, toolTip1);
    }

    private void btnSelectAll_Click(object sender, EventArgs e)
    {
        // The selected grid is cleared first, so the user's order and Vis marks are lost. The
        // duplicate check then only stops an FAO code repeated within the available grid. The
        // designer hides this button.
        dgvAvailable.SelectAll();
        dgvSelected.Rows.Clear();

        dgvAvailable.SuspendLayout();
        dgvSelected.SuspendLayout();

        foreach (DataGridViewRow row in dgvAvailable.Rows)
        {
            Art data = new Art();
            data.Id = Convert.ToInt32(row.Cells["Id"].Value);
            data.ArtsNavn = (string)row.Cells["ArtsNavn"].Value;
            data.FAOKode = (string)row.Cells["FAOKode"].Value;
            data.DNKKode = (string)row.Cells["DNKKode"].Value;
            data.SkalTaelles = Convert.ToBoolean(row.Cells["SkalTaelles"].Value.ToString() != "False");
            data.ToSkalledeBloeddyr = Convert.ToBoolean(row.Cells["ToSkalledeBloeddyr"].Value.ToString() != "False");
            bool exists = IsThereAlready(data.FAOKode);
            if (!exists)
            {
                DataGridViewCheckBoxCell chkCell = new DataGridViewCheckBoxCell();
                dgvSelected.Rows.Add(
                     data.Id.ToString(),
                     false,
                     data.ArtsNavn,
                     data.FAOKode,
                     data.DNKKode,
                     data.SkalTaelles.ToString(),
                     data.ToSkalledeBloeddyr.ToString());
            }
        }

        dgvAvailable.ResumeLayout();
        dgvSelected.ResumeLayout();

        FormSupport.MakeGreenOrNot(dgvAvailable, dgvSelected, "FAOKode", "FAOKode1");
        FormSupport.NotifySave(btnSave, toolTip1);
    }

    private void btnDeselectAll_Click(object sender, EventArgs e)
    {
        DialogResult result;

        // If the answer is No nothing is removed, yet the colouring is redone and the unsaved
        // marker is set anyway.
        result = MessageBox.Show("Er du sikker på du vil slette alle emner ?", "Advarsel", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
        if (result == DialogResult.Yes)
        {
            dgvSelected.SuspendLayout();
            dgvSelected.Rows.Clear();
            dgvSelected.ResumeLayout();
        }
        FormSupport.MakeGreenOrNot(dgvAvailable, dgvSelected, "FAOKode", "FAOKode1");
        FormSupport.NotifySave(btnSave, toolTip1);
    }

    /// <summary>
    /// Rebuilds the whole personal list in the current grid order, so the row order the user
    /// arranged is what gets passed to AddMySpecies.
    /// </summary>
    private void btnSave_Click(object sender, EventArgs e)
    {
        this.Cursor = Cursors.WaitCursor;
        poperror.ClearClose();

        List<MineArt> mySpecies = new();
        Model model = new();

        foreach (DataGridViewRow row in dgvSelected.Rows)
        {
            MineArt data = new();
            data.Id = Convert.ToInt32(row.Cells["Id1"].Value);
            // A row added by this form holds false, which converts to 0 and gives Valgt false. A
            // box ticked by the user holds "1", which converts to 1 and gives true.
            int value = Convert.ToInt32(row.Cells["Selected"].Value);
            data.Valgt = (value == 1);
            data.ArtsNavn = (string)row.Cells["ArtsNavn1"].Value;
            data.FAOKode = (string)row.Cells["FAOKode1"].Value;
            data.DNKKode = (string)row.Cells["DNKKode1"].Value;
            data.SkalTaelles = Convert.ToBoolean(row.Cells["SkalTaelles1"].Value);
            data.ToSkalledeBloeddyr = Convert.ToBoolean(row.Cells["ToSkalledeBloeddyr1"].Value);
            mySpecies.Add(data);
        }

        // On failure the error is only logged. The save marker stays, so the list still shows as
        // unsaved.
        if (SQL.AddMySpecies(mySpecies))
        {
            FormSupport.NotifyClear(btnSave, toolTip1);
            MessageBox.Show("Artslisten er gemt", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        else
        {
            Logger.Log("FEJL i frmArt:\r\nGem data Mislykket");
        }
        this.Cursor = Cursors.Default;
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    private void btnSortUp_Click(object sender, EventArgs e)
    {
        // The unsaved marker is set only when MoveUp reports that a row actually moved; at the top
        // row nothing changes.
        if (FormSupport.MoveUp(dgvSelected))
            FormSupport.NotifySave(btnSave, toolTip1);
    }

    private void btnSortDown_Click(object sender, EventArgs e)
    {
        if (FormSupport.MoveDown(dgvSelected))
            FormSupport.NotifySave(btnSave, toolTip1);
    }
    #endregion

    #region grid events
    private void dgvSelected_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
        // currentRow holds the column index of the clicked cell, not a row.
        int currentRow = e.ColumnIndex;
        if (sender == dgvSelected)
        {
            // Only a click in the Vis checkbox column counts as an unsaved change.
            if (dgvSelected.Columns[currentRow].Name == "Selected")
                FormSupport.NotifySave(btnSave, toolTip1);
        }
    }

    private void dgvAvailable_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
    {
        // A negative row index means the column header was double-clicked, which must not add
        // anything.
        if (e.RowIndex < 0)
            return;
        dgvAvailable.Rows[e.RowIndex].Selected = true;
        btnSelectOne_Click(this, new EventArgs());
    }

    private void dgvSelected_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
    {
        // Skipping columns 0 and 1 (the hidden Id1 and the Vis checkbox) keeps a double-click on
        // the checkbox from removing the row. A negative row index is a header click.
        if (e.ColumnIndex > 1 && e.RowIndex >= 0)
        {
            dgvSelected.Rows[e.RowIndex].Selected = true;
            btnDeselectOne_Click(this, new EventArgs());
        }
    }
    #endregion

    #region funktions
    // true if article is already present, false if not present
    private bool IsThereAlready(string fao)
    {
        // Linear scan comparing the text of FAOKode1 with the given code; the first match ends the
        // search.
        bool iexist = false;
        foreach (DataGridViewRow row in dgvSelected.Rows)
        {
            if (row.Cells["FAOKode1"].Value.ToString() == fao)
            {
                iexist = true;
                break;
            }
        }

        return iexist;
    }

    #endregion

    #region keybordshortcut
    private void frmArt_KeyUp(object sender, KeyEventArgs e)
    {
        // Escape closes the form, F10 saves as if Gem were clicked, and F1 opens the help topic
        // for this form. Every other key is left unhandled.
        switch (e.KeyCode)
        {
            case Keys.Escape:
                e.Handled = true;
                this.Close();
                break;

            case Keys.F10:
                e.Handled = true;
                btnSave_Click(this, e);
                break;
            case Keys.F1:
                e.Handled = true;
                HelpSupport.LoadHelp("04. Opsætning - Arter");
                break;
            default:
                break;
        }
    }
    #endregion

    private void frmArt_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Hands focus back to the form that opened this one, when one was given.
        if (_frm != null)
            _frm.Focus();
    }
}
