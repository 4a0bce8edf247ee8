/*
 * Edits the list of vessel masters directly in one grid, with new masters typed on the grid's
 * blank last line. Deleted rows that already had an Id are collected in slettede. Save validates
 * every row, deletes those Ids, then passes all remaining rows to AddMembersToVesselMaster in one
 * call. On success it reloads, which clears slettede and the save notice.
 */
using Elog.Classes;
using Elog.Interfaces;

namespace Elog;

// Fartøjsførere (FartøjsFører): rettes i gitteret, nye tilføjes på den tomme linje nederst.
public partial class frmVesselMaster : Form
{
    private IModel SQL;
    private string connectionString;
    private PopupError poperror;
    private Form _frm;
    /// <summary>
    /// Holds the Ids of saved masters removed since the last load; they are deleted from the
    /// database only when Save runs.
    /// </summary>
    private List<int> slettede = new();

    public frmVesselMaster(IModel model, Form frm)
    {
        InitializeComponent();
        this._frm = frm;
        SQL = model;
        this.connectionString = SQL.connectionString ??= "";
        this.KeyPreview = true;
    }

    private void frmVesselMaster_Load(object sender, EventArgs e)
    {
        poperror = new(this);
        FormSupport.SetupGridDesign(dgvMasters, 1);
        LoadMasters();
    }

    private void LoadMasters()
    {
        dgvMasters.Rows.Clear();
        foreach (VesselFoerer m in SQL.GetVesselMasterList())
            dgvMasters.Rows.Add(m.Id.ToString(), m.Navn, m.Gade, m.HusNr, m.Postnr, m.ByNavn, m.LandeKode);
        slettede.Clear();
        FormSupport.NotifyClear(btnSave, toolTip1);
    }

    private void btnDelete_Click(object sender, EventArgs e)
    {
        foreach (DataGridViewRow row in dgvMasters.SelectedRows)
        {
            // The blank line for new entries is not a real row and cannot be removed.
            if (row.IsNewRow)
                continue;
            // A row that was typed in but never saved has no Id, and Convert.ToInt32 of null gives
            // 0, so such a row is just dropped from the grid.
            int id = Convert.ToInt32(row.Cells["Id"].Value);
            if (id != 0)
                slettede.Add(id);
            dgvMasters.Rows.Remove(row);
        }
        FormSupport.NotifySave(btnSave, toolTip1);
    }

    private void btnSave_Click(object sender, EventArgs e)
    {
        // Commits the cell being edited so its value is included below.
        dgvMasters.EndEdit();
        poperror.ClearClose();

        List<VesselFoerer> masters = new();
        foreach (DataGridViewRow row in dgvMasters.Rows)
        {
            if (row.IsNewRow)
                continue;
            VesselFoerer m = new();
            // New rows have no Id, so they go to the model with Id 0.
            m.Id = Convert.ToInt32(row.Cells["Id"].Value ?? 0);
            m.Navn = (row.Cells["Navn"].Value ?? "").ToString().Trim();
            m.Gade = (row.Cells["Gade"].Value ?? "").ToString().Trim();
            m.HusNr = (row.Cells["HusNr"].Value ?? "").ToString().Trim();
            m.Postnr = (row.Cells["Postnr"].Value ?? "").ToString().Trim();
            m.ByNavn = (row.Cells["ByNavn"].Value ?? "").ToString().Trim();
            m.LandeKode = (row.Cells["LandeKode"].Value ?? "").ToString().Trim().ToUpper();
            // Line numbers are one-based, so the first grid row is reported as "Linje 1".
            if (m.Navn == "")
                poperror.AddError($"Linje {row.Index + 1}: navn mangler", "Fartøjsfører");
            // The country code may be empty, but it may not be longer than three characters after
            // trimming and uppercasing.
            if (m.LandeKode.Length > 3)
                poperror.AddError($"Linje {row.Index + 1}: landekode er højst 3 tegn (fx DNK)", "Fartøjsfører");
            masters.Add(m);
        }
        if (poperror.Visible)
            return;

        this.Cursor = Cursors.WaitCursor;
        // Deletions run before the remaining rows are written.
        foreach (int id in slettede)
            SQL.DeleteFromVesselMaster(id);
        if (SQL.AddMembersToVesselMaster(masters))
        {
            LoadMasters();
            MessageBox.Show("Fartøjsførerne er gemt", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        else
        {
            Logger.Log("FEJL i frmVesselMaster:\r\nGem data Mislykket");
        }
        this.Cursor = Cursors.Default;
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    private void dgvMasters_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
        // Changes to the header row (index -1) don't count; any edit in a data row turns on the
        // save notice.
        if (e.RowIndex >= 0)
            FormSupport.NotifySave(btnSave, toolTip1);
    }

    private void frmVesselMaster_KeyUp(object sender, KeyEventArgs e)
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
                HelpSupport.LoadHelp("Opsætning - Fartøjsfører");
                break;
            default:
                break;
        }
    }

    private void frmVesselMaster_FormClosing(object sender, FormClosingEventArgs e)
    {
        if (_frm != null)
            _frm.Focus();
    }
}
