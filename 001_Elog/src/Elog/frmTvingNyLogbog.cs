/*
 * Resets the current logbook once a typed release code is accepted. On save, the vessel ID from
 * the model and the first PageNo value from the logbook XML are sent with the code to an async
 * validator; on success the logbook XML is deleted, the owning form's declaration header is
 * cleared, the start form sets up a new current logbook, and the dialog closes. A rejected code
 * also closes the dialog, while a missing logbook leaves it open.
 */
using System.Linq;
using System.Xml.Linq;

namespace Elog;

public partial class frmTvingNyLogbog : Form
{
    #region fields
    Interfaces.IModel SQL;
    string connectionString;
    Form   _frm;
    #endregion

    #region constructors
    public frmTvingNyLogbog( )
    {
        InitializeComponent();
    }
    public frmTvingNyLogbog( Interfaces.IModel model, Form frm )
    {
        InitializeComponent();
        _frm = frm;
        SQL = model;
        // The null-coalescing assignment also writes "" back into the model when its connection
        // string was null.
        connectionString = SQL.connectionString ??= "";
        // Lets the form see Escape and F1 in KeyUp even while the text box has focus.
        KeyPreview = true;
    }
    #endregion

    #region events
    private void frmTvingNyLogbog_Load( object sender, EventArgs e )
    {
        CenterToScreen();
    }
    private void btnClose_Click( object sender, EventArgs e )
    {
        Close();
    }
    private async void btnSave_Click( object sender, EventArgs e )
    {
        // An empty code does nothing.
        if (txCode.Text != "") {
            string VesselID = "";
            string LogbookNo = "";

            // With no vessel, the validator receives an empty vessel ID.
            var vessel = SQL.GetTheVessel();
            if (vessel != null) {
                VesselID = vessel.FtjID;
            }
            
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement? _xml = Classes.LogbookXmlHelper.Connect();
            if (_xml != null) {
                // First throws if the logbook XML holds no PageNo element.
                LogbookNo =  _xml.Descendants(ns + "PageNo").First().Value.ToString();
                if (await ElogSupport.Services.ReleaseCode.ReleaseCodeValidator.Validate(txCode.Text, VesselID, LogbookNo)) {
                    Classes.LogbookXmlHelper.DeleteLogBookXml();
                    Classes.DeclarationGridHandler.ClearlbDeclHeaderText(_frm);
                    Classes.LogbookXmlHelper.DeleteLogBookXml();
                    (_frm as frmStart)!.SetupCurrentLogbook();
                    var meg = "Logbog er blevet nulstillet." + Environment.NewLine + "Du fortsætter iflg. aftale med FMC";
                    MessageBox.Show(meg,"BEMÆRK !",MessageBoxButtons.OK,MessageBoxIcon.Information);
                    Close();
                } else {
                    MessageBox.Show("Forkert kode","BEMÆRK !",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    Close();
                }
            } else {
                MessageBox.Show("Ingen logbog at nulstille", "BEMÆRK !", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
    private void frmTvingNyLogbog_KeyUp( object sender, KeyEventArgs e )
    {
        switch (e.KeyCode) {
            case Keys.Escape:
                e.Handled = true;
                Close();
                break;
            case Keys.F1:
                e.Handled = true;
                HelpSupport.LoadHelp("Tving Ny Logbog");
                break;
            default:
                break;
        }
    }
    #endregion
}
