/*
 * Maintains the user's own gear list, where each row pairs a gear code from the full list with a
 * description and up to three parameter values. Rows added here get Id "0" and parameter names
 * from GetGearsParametersFrom. Removed rows that already had an Id are remembered in slettede.
 * Save checks every value against GetGearsParametersFrom2, then deletes the remembered Ids and
 * calls AddItemToMyGears for each remaining row; on success it reloads from the model, which
 * empties slettede again.
 */
using System.Globalization;
using Elog.Classes;
using Elog.Interfaces;

namespace Elog;

// Mine redskaber: et redskab fra Ref_Redskab med beskrivelse og værdier for dets parametre (Ref_RedskabParameter).
// Samme redskab kan vælges flere gange (fx to trawl med hver sin maskestørrelse); hver række gemmes for sig i MineRedskaber.
public partial class frmRefData_Gear : Form
{
    private IModel SQL;
    private string connectionString;
    private PopupError poperror;
    private Form _frm;
    /// <summary>
    /// Holds the Ids of saved rows removed since the last load. Unsaved rows (Id 0) are never
    /// added, since there is nothing of theirs to delete.
    /// </summary>
    private List<int> slettede = new();

    #region first time

    public frmRefData_Gear(IModel model, Form frm)
    {
        InitializeComponent();
        this._frm = frm;
        this.ResizeEnd += new EventHandler(frmRefData_Gear_Resize);
        SQL = model;
        this.connectionString = SQL.connectionString ??= "";
        this.KeyPreview = true;
    }

    private void frmRefData_Gear_Load(object sender, EventArgs e)
    {
        poperror = new(this);
        OriginalWidth = this.Width;

        FormSupport.SetupGridDesign(dgvAvailable, 2);
        FormSupport.SetupGridDesign(dgvSelected, 2);
        this.Show();

        dgvAvailable.SuspendLayout();
        // Sorted by FAOKode so the available list reads in code order.
        foreach (Redskab row in SQL.GetAllGears().OrderBy(r => r.FAOKode))
            dgvAvailable.Rows.Add(row.Id.ToString(), row.FAOKode, row.DNKTekst, row.FAOTekst);
        dgvAvailable.ResumeLayout();

        LoadMyGears();
    }

    private void LoadMyGears()
    {
        dgvSelected.SuspendLayout();
        dgvSelected.Rows.Clear();
        foreach (MineRedskaber row in SQL.GetMyGears())
            dgvSelected.Rows.Add(row.Id.ToString(), row.FAOKode, row.Beskrivelse, row.Parameter1, row.Value1, row.Parameter2, row.Value2, row.Parameter3, row.Value3);
        dgvSelected.ResumeLayout();
        // Reloading makes the grid match the model, so pending deletions are dropped and the save
        // notice is cleared.
        slettede.Clear();

        FormSupport.MakeGreenOrNot(dgvAvailable, dgvSelected, "FAOKode", "FAOKode1");
        FormSupport.NotifyClear(btnSave, toolTip1);
    }

    #endregion

    #region Events

    int OriginalWidth = 0;
    private void frmRefData_Gear_Resize(object sender, EventArgs e)
    {
        FormSupport.CheckMinimumFormSize(this, OriginalWidth);
    }

    private void btnSelectOne_Click(object sender, EventArgs e)
    {
        foreach (DataGridViewRow row in dgvAvailable.SelectedRows)
        {
            string fao = (string)row.Cells["FAOKode"].Value;
            List<string> parametre = SQL.GetGearsParametersFrom(fao);
            // The grid has room for three parameters, so a gear with fewer gets empty names; for
            // example, one parameter gives [name, "", ""]. An empty name later tells CheckValues
            // to skip that slot.
            while (parametre.Count < 3)
                parametre.Add("");
            // Every chosen gear becomes a new row with Id "0", its Danish text as the description
            // and empty value cells to fill in.
            dgvSelected.Rows.Add("0", fao, row.Cells["DNKTekst"].Value, parametre[0], "", parametre[1], "", parametre[2], "");
        }

        FormSupport.MakeGreenOrNot(dgvAvailable, dgvSelected, "FAOKode", "FAOKode1");
        FormSupport.NotifySave(btnSave, toolTip1);
    }

    private void btnDeselectOne_Click(object sender, EventArgs e)
    {
        foreach (DataGridViewRow row in dgvSelected.SelectedRows)
        {
            int id = Convert.ToInt32(row.Cells["Id1"].Value);
            // Only rows that exist in the database need deleting; unsaved rows just leave the
            // grid.
            if (id != 0)
                slettede.Add(id);
            dgvSelected.Rows.Remove(row);
        }

        FormSupport.MakeGreenOrNot(dgvAvailable, dgvSelected, "FAOKode", "FAOKode1");
        FormSupport.NotifySave(btnSave, toolTip1);
    }

    private void btnSave_Click(object sender, EventArgs e)
    {
        // Commits a cell still being edited so its text is read below.
        dgvSelected.EndEdit();
        poperror.ClearClose();

        List<MineRedskaber> myGears = new();
        foreach (DataGridViewRow row in dgvSelected.Rows)
        {
            MineRedskaber data = new();
            data.Id = Convert.ToInt32(row.Cells["Id1"].Value);
            data.FAOKode = (string)row.Cells["FAOKode1"].Value;
            data.Beskrivelse = (row.Cells["Beskrivelse1"].Value ?? "").ToString().Trim();
            data.Parameter1 = (row.Cells["Parameter1"].Value ?? "").ToString();
            data.Parameter2 = (row.Cells["Parameter2"].Value ?? "").ToString();
            data.Parameter3 = (row.Cells["Parameter3"].Value ?? "").ToString();
            data.Value1 = (row.Cells["Value1"].Value ?? "").ToString().Trim();
            data.Value2 = (row.Cells["Value2"].Value ?? "").ToString().Trim();
            data.Value3 = (row.Cells["Value3"].Value ?? "").ToString().Trim();
            // All rows are checked before anything is written, so every out-of-range value is
            // reported together.
            CheckValues(data);
            myGears.Add(data);
        }
        // Any error from CheckValues leaves the popup showing and stops the save before any delete
        // or add.
        if (poperror.Visible)
            return;

        this.Cursor = Cursors.WaitCursor;
        foreach (int id in slettede)
            SQL.DeleteFromMyGears(id);

        bool ok = true;
        foreach (MineRedskaber data in myGears)
            ok &= SQL.AddItemToMyGears(data);

        if (ok)
        {
            LoadMyGears();
            MessageBox.Show("Redskabslisten er gemt", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        else
        {
            Logger.Log("FEJL i frmRefData_Gear:\r\nGem data Mislykket");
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
        if (e.RowIndex < 0)
            return;
        dgvAvailable.Rows[e.RowIndex].Selected = true;
        btnSelectOne_Click(this, new EventArgs());
    }

    private void dgvSelected_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex >= 0)
            FormSupport.NotifySave(btnSave, toolTip1);
    }
    #endregion

    #region funktions
    // Each parameter needs a value within the parameter's range (Ref_RedskabParameter, in the same order)
    private void CheckValues(MineRedskaber gear)
    {
        // Ranges are matched to Parameter1..3 by position, so the ith range belongs to the ith
        // parameter name.
        List<RedskabParameter> ranges = SQL.GetGearsParametersFrom2(gear.FAOKode);
        string[] parametre = { gear.Parameter1, gear.Parameter2, gear.Parameter3 };
        string[] values = { gear.Value1, gear.Value2, gear.Value3 };
        // The loop stops at three or at the number of ranges, whichever is smaller, so a gear with
        // no ranges is never checked.
        for (int i = 0; i < 3 && i < ranges.Count; i++)
        {
            if (string.IsNullOrEmpty(parametre[i]))
                continue;
            // Values are parsed in the current culture, so with a comma decimal separator "90,5"
            // is 90.5. With a range of 80 to 120 that value passes, while "130" or an empty or
            // non-numeric value adds an error naming the gear and the parameter.
            if (!decimal.TryParse(values[i], NumberStyles.Number, CultureInfo.CurrentCulture, out decimal value)
                || value < ranges[i].MinValue || value > ranges[i].MaxValue)
                poperror.AddError($"{gear.FAOKode} {gear.Beskrivelse}: {parametre[i]} skal være mellem {ranges[i].MinValue} og {ranges[i].MaxValue}", "");
        }
    }
    #endregion

    #region keybordshortcut
    private void frmRefData_Gear_KeyUp(object sender, KeyEventArgs e)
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
                HelpSupport.LoadHelp("Opsætning - Redskaber");
                break;
            default:
                break;
        }
    }
    #endregion

    private void frmRefData_Gear_FormClosing(object sender, FormClosingEventArgs e)
    {
        if (_frm != null)
            _frm.Focus();
    }
}
