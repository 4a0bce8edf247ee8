/*
 * Edits the single vessel record from GetTheVessel and saves it with UpdateVessel. The master
 * combo box is filled from the masters list in the same order, so a selected index maps straight
 * to a master's Id and back. Save reads every field, trims the text and uppercases the
 * identifiers, runs all checks, and writes only when no check added an error.
 */
using Elog.Classes;
using Elog.Interfaces;

namespace Elog;

// Faste fartøjsoplysninger: fartøjets egen række i Fartøj (én række) med dets fartøjsfører.
public partial class frmVesselInfo : Form
{
    private IModel SQL;
    private string connectionString;
    private PopupError poperror;
    private Form _frm;
    /// <summary>
    /// Kept in the same order as cbMaster.Items, because the index is the only link between a shown
    /// name and its Id.
    /// </summary>
    private List<VesselFoerer> masters = new();

    public frmVesselInfo(IModel model, Form frm)
    {
        InitializeComponent();
        this._frm = frm;
        SQL = model;
        this.connectionString = SQL.connectionString ??= "";
        this.KeyPreview = true;
    }

    private void frmVesselInfo_Load(object sender, EventArgs e)
    {
        poperror = new(this);

        cbNation.Items.Clear();
        foreach (Nation n in SQL.GetAllNations().OrderBy(n => n.ISO3Code))
            cbNation.Items.Add(FormSupport.CodeDescriptionFormatter(n.ISO3Code, n.Navn));

        masters = SQL.GetVesselMasterList();
        cbMaster.Items.Clear();
        foreach (VesselFoerer m in masters)
            cbMaster.Items.Add(m.Navn);

        Vessel vessel = SQL.GetTheVessel();
        txFtjID.Text = vessel.FtjID;
        txNavn.Text = vessel.Navn;
        txIRCS.Text = vessel.IRCS;
        txEUIdent.Text = vessel.EUIdent;
        txTelefon.Text = vessel.Telefon;
        txEmail.Text = vessel.Email;
        // The nation is shown as its matching "code description" item; when no item has that code,
        // the raw code is put in the text instead.
        cbNation.Text = cbNation.Items.OfType<string>().FirstOrDefault(i => FormSupport.GetCodeFromCodeDescription(i) == vessel.Nation) ?? vessel.Nation;
        // FindIndex gives -1 when the vessel's master is not in the list, which leaves no master
        // selected.
        cbMaster.SelectedIndex = masters.FindIndex(m => m.Id == vessel.FK_VesselForer);
    }

    private void btnSave_Click(object sender, EventArgs e)
    {
        poperror.ClearClose();

        Vessel vessel = new();
        vessel.FtjID = txFtjID.Text.Trim().ToUpper();
        vessel.Nation = FormSupport.GetCodeFromCodeDescription(cbNation.Text).ToUpper();
        vessel.Navn = txNavn.Text.Trim();
        vessel.IRCS = txIRCS.Text.Trim().ToUpper();
        vessel.EUIdent = txEUIdent.Text.Trim().ToUpper();
        vessel.Telefon = txTelefon.Text.Trim();
        vessel.Email = txEmail.Text.Trim();
        // When no master is selected, 0 is saved.
        vessel.FK_VesselForer = cbMaster.SelectedIndex >= 0 ? masters[cbMaster.SelectedIndex].Id : 0;

        // Each error names its field by the label text with "&" removed, so the keyboard mnemonic
        // marker does not show.
        if (vessel.FtjID == "")
            poperror.AddError("skal udfyldes", lblFtjID.Text.Replace("&", ""));
        // Only the code part of the nation is checked, and it must be exactly three characters
        // long.
        if (vessel.Nation.Length != 3)
            poperror.AddError("vælg fartøjets nation", lblNation.Text.Replace("&", ""));
        if (vessel.Navn == "")
            poperror.AddError("skal udfyldes", lblNavn.Text.Replace("&", ""));
        if (vessel.IRCS == "" || vessel.IRCS.Length > 7)
            poperror.AddError("skal udfyldes med højst 7 tegn", lblIRCS.Text.Replace("&", ""));
        // EUIdent must be twelve characters, with the last nine forming an integer. "DNK000012345"
        // leaves "000012345", which parses; eleven characters, or a letter among the last nine,
        // adds an error.
        if (vessel.EUIdent.Length != 12 || !int.TryParse(vessel.EUIdent.Substring(3), out int _))
            poperror.AddError("3 bogstaver og 9 cifre, fx DNK000012345", lblEUIdent.Text.Replace("&", ""));
        if (poperror.Visible)
            return;

        if (SQL.UpdateVessel(vessel))
        {
            MessageBox.Show("Fartøjsoplysningerne er gemt", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        else
        {
            Logger.Log("FEJL i frmVesselInfo:\r\nGem data Mislykket");
        }
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    private void frmVesselInfo_KeyUp(object sender, KeyEventArgs e)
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
                HelpSupport.LoadHelp("Opsætning - Faste fartøjsoplysninger");
                break;
            default:
                break;
        }
    }

    private void frmVesselInfo_FormClosing(object sender, FormClosingEventArgs e)
    {
        if (_frm != null)
            _frm.Focus();
    }
}
