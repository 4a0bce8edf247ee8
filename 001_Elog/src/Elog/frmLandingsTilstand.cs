/*
 * Lets the user build their own list of landing states from the full list. Load fills dgvAvailable
 * from GetAllPresentation and dgvSelected from GetMyPresentation. The select and deselect buttons,
 * and the double-clicks that reuse them, change only dgvSelected; nothing reaches the model until
 * Save hands the whole selected grid to AddMyPresentation in one call. Both grids have the same
 * columns, with the selected grid's names ending in "1", so MakeGreenOrNot is given "Kode" and
 * "Kode1" after every change.
 */
using Elog.Classes;
using Elog.Interfaces;

namespace Elog;

public partial class frmLandingsTilstand : Form
{
    private IModel SQL;
    private string connectionString;
    private PopupError poperror;
    private Form _frm;

    #region first time

    public frmLandingsTilstand(IModel model, Form frm)
    {
        InitializeComponent();
        this._frm = frm;
        this.ResizeEnd += new EventHandler(frmLandingsTilstand_Resize);
        SQL = model;
        // The ??= writes "" back into the model's connectionString when it was null, so both the
        // model and this field end up holding a non-null string.
        this.connectionString = SQL.connectionString ??= "";
        // KeyPreview lets frmLandingsTilstand_KeyUp see Escape, F10 and F1 even when a grid or
        // button has focus.
        this.KeyPreview = true;
    }

    private void frmLandingsTilstand_Load(object sender, EventArgs e)
    {
        poperror = new(this);
        // The width at first load is kept for the ResizeEnd handler, which passes it to
        // CheckMinimumFormSize.
        OriginalWidth = this.Width;

        FormSupport.SetupGridDesign(dgvAvailable, 3);
        FormSupport.SetupGridDesign(dgvSelected, 3);
        // The form is shown before the grids are filled, so it appears while the two model queries
        // run.
        this.Show();

        dgvAvailable.SuspendLayout();
        dgvSelected.SuspendLayout();

        foreach (LandingsTilstand row in SQL.GetAllPresentation())
            dgvAvailable.Rows.Add(row.Id.ToString(), row.Kode, row.Tekst, row.Beskrivelse, row.Sortering.ToString());

        foreach (LandingsTilstand row in SQL.GetMyPresentation())
            dgvSelected.Rows.Add(row.Id.ToString(), row.Kode, row.Tekst, row.Beskrivelse, row.Sortering.ToString());

        dgvAvailable.ResumeLayout();
        dgvSelected.ResumeLayout();

        FormSupport.MakeGreenOrNot(dgvAvailable, dgvSelected, "Kode", "Kode1");
    }

    #endregion

    #region Events

    int OriginalWidth = 0;
    private void frmLandingsTilstand_Resize(object sender, EventArgs e)
    {
        FormSupport.CheckMinimumFormSize(this, OriginalWidth);
    }

    private void btnSelectOne_Click(object sender, EventArgs e)
    {
        foreach (DataGridViewRow row in dgvAvailable.SelectedRows)
        {
            // A row is skipped when its Kode is already in dgvSelected, so choosing the same state
            // twice adds it only once.
            if (!IsThereAlready((string)row.Cells["Kode"].Value))
                dgvSelected.Rows.Add(row.Cells["Id"].Value, row.Cells["Kode"].Value, row.Cells["Tekst"].Value, row.Cells["Beskrivelse"].Value, row.Cells["Sortering"].Value);
        }

        FormSupport.MakeGreenOrNot(dgvAvailable, dgvSelected, "Kode", "Kode1");
        FormSupport.NotifySave(btnSave, toolTip1);
    }

    private void btnDeselectOne_Click(object sender, EventArgs e)
    {
        foreach (DataGridViewRow row in dgvSelected.SelectedRows)
            dgvSelected.Rows.Remove(row);

        FormSupport.MakeGreenOrNot(dgvAvailable, dgvSelected, "Kode", "Kode1");
        FormSupport.NotifySave(btnSave, toolTip1);
    }

    private void btnSave_Click(object sender, EventArgs e)
    {
        this.Cursor = Cursors.WaitCursor;
        poperror.ClearClose();

        // Every row of dgvSelected is sent in grid order, so the list stands for the whole wanted
        // selection.
        List<LandingsTilstand> myStates = new();
        foreach (DataGridViewRow row in dgvSelected.Rows)
        {
            LandingsTilstand data = new();
            // Load and the select button put Id and Sortering into the grid as strings, so
            // Convert.ToInt32 turns them back into numbers.
            data.Id = Convert.ToInt32(row.Cells["Id1"].Value);
            data.Kode = (string)row.Cells["Kode1"].Value;
            data.Tekst = (string)row.Cells["Tekst1"].Value;
            data.Beskrivelse = (string)row.Cells["Beskrivelse1"].Value;
            data.Sortering = Convert.ToInt32(row.Cells["Sortering1"].Value);
            myStates.Add(data);
        }

        if (SQL.AddMyPresentation(myStates))
        {
            FormSupport.NotifyClear(btnSave, toolTip1);
            MessageBox.Show("Tilstandslisten er gemt", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        else
        {
            // On failure only the log is written, and the save notice on btnSave is left as it is.
            Logger.Log("FEJL i frmLandingsTilstand:\r\nGem data Mislykket");
        }
        this.Cursor = Cursors.Default;
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
        this.Close();
    }
    #endregion

    #region grid events
    private void dgvAvailable_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
    {
        // A row index below zero is the column header, which has no data row.
        if (e.RowIndex < 0)
            return;
        // The clicked row is marked selected and the select button's handler does the copying, so
        // both paths share the duplicate check.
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
    #endregion

    #region funktions
    // true if the state is already chosen
    private bool IsThereAlready(string kode)
    {
        foreach (DataGridViewRow row in dgvSelected.Rows)
        {
            // Compares against the selected grid's Kode1 column, and the first match ends the
            // search.
            if (row.Cells["Kode1"].Value.ToString() == kode)
                return true;
        }
        return false;
    }
    #endregion

    #region keybordshortcut
    private void frmLandingsTilstand_KeyUp(object sender, KeyEventArgs e)
    {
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
                HelpSupport.LoadHelp("Opsætning - Tilstande");
                break;
            default:
                break;
        }
    }
    #endregion

    private void frmLandingsTilstand_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Returns focus to the form that opened this one.
        if (_frm != null)
            _frm.Focus();
    }
}
