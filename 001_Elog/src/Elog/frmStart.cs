/*
 * Main window of the logbook client. The constructor hooks the two static message helpers so that
 * their callbacks are queued onto the window's thread. Load then prepares toasts, the declarations
 * grid and the timers. Clicking a grid row opens either a popup or a context menu. When that menu
 * opens, its edit and delete items are enabled according to the row's send status, its record type
 * and the hail-message fields of the matching record, which is read fresh from the current logbook
 * XML through LogbookXmlHelper.Connect. Edit reopens the declaration's own form in modal mode.
 * Delete removes the record, and for catches its neighbouring records, then saves the XML and
 * rebuilds the grid through SetupCurrentLogbook.
 */
using Elog.Classes;
using System.Xml.Linq;
using System.Runtime;
using Elog.Interfaces;
using Microsoft.Web.WebView2.WinForms;
using System.ServiceProcess;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Elog;

public partial class frmStart : Form
{
    #region fields
    /// <summary>
    /// The model passed to the constructor; it supplies the options and the database deletions, and
    /// it is handed on to every child form opened here.
    /// </summary>
    IModel SQL;
    RegBaseSupport regbase = new RegBaseSupport();
    Options options;
    /// <summary>
    /// Filled by LogbookXmlHelper.Connect in the delete handler; every removal acts on this element
    /// before the single save at the end.
    /// </summary>
    XElement _currentlogbook;
    string tripId = "";
    string LerkPageNo = "";
    string btnSendTag = "";
    string[] discardTyper = new string[0];
    /// <summary>
    /// The last mouse position inside the grid, in grid coordinates, as stored by
    /// dgvDeclarations_MouseClick; the cell click handler moves it 10 pixels right and uses it to
    /// place both the context menu and the popup.
    /// </summary>
    Point mouseclickpos;
    List<ToastMsg> toastmsg = new List<ToastMsg>();
    decimal LastLatitude;
    decimal LastLongitude;
    DateTime LastDateTime;
    DateTime actualSentDateTime;
    Color btnSendHuskBackColor;
    /// <summary>
    /// Static, so the helper is shared by every frmStart; each constructor overwrites the
    /// callbacks, and the form built last is the one that receives them.
    /// </summary>
    public static Integrations.Services.DocChangeHelper doc_change_helper = new Integrations.Services.DocChangeHelper();
    public static Integrations.Services.MessageReceivedHelper messageReceivedHelper = new Integrations.Services.MessageReceivedHelper();
    eLog_Dummy_Client.Controller.ClientController clientController;
    #endregion

    #region constructors
    public frmStart( IModel model )
    {
        InitializeComponent();
        // The model must be stored before GetOptions is called on it, and InitializeComponent must
        // run first because btnSend is read at the end of the constructor.
        SQL = model;
        options = SQL.GetOptions();
        // CommEngine's messages arrive on the pipe thread; they are handled on the window's thread
        doc_change_helper.OnDocChanged = doc => { if (IsHandleCreated) BeginInvoke(new Action<XDocument>(ProcessElogReceiptMessage), doc); };
        // BeginInvoke needs a window handle, so any document or message that arrives before the
        // handle exists, or after it is destroyed, is dropped rather than queued.
        messageReceivedHelper.OnBeskedModtaget = besked => { if (IsHandleCreated) BeginInvoke(new Action<Besked>(ProcessMessage), besked); };
        // The designer colour of the send button is kept here before anything else can change it.
        btnSendHuskBackColor = btnSend.BackColor;
    }
    #endregion

    private void frmStart_Load( object sender, EventArgs e )
    {
        // Toasts are set up before the logbook is loaded, and the three timers are switched on
        // only at the end, after the logbook and the client controller exist.
        ToastInit();
        SetupCurrentLogbook();
        UpdateMailStatus();
        clientController = new eLog_Dummy_Client.Controller.ClientController();
        StatusTimer.Enabled = true;
        AreaChangeTimer.Enabled = true;
        DailyUpdateCheckTimer.Enabled = true;
    }

    // The current logbook as the printing helper makes it, in the logbook viewer.
    private void ShowLogbook()
    {
        ShowInLogbookViewer(new LogbookPrintHelper().CreateLogbook("DNK", "currentlogbook.xml"));
    }

    // The viewer already open is given the page; else a new one shows it.
    private void ShowInLogbookViewer(string htmlstring)
    {
        // WindowIsOpen returns the open form and a found flag. htmlstring has to be set before
        // LoadLogbook, because LoadLogbook is what reloads the reused viewer.
        var (viewer, opened) = FormSupport.WindowIsOpen(nameof(frmLogbookWebViewer));
        if (opened)
        {
            ((frmLogbookWebViewer)viewer).htmlstring = htmlstring;
            ((frmLogbookWebViewer)viewer).LoadLogbook();
            return;
        }
        var frm = new frmLogbookWebViewer();
        frm.htmlstring = htmlstring;
        frm.Show();
    }

    // Every declaration in the grid is sent and acknowledged.
    private bool AllSent()
    {
        // Status2 holds a SendStatus value. Because All is true for an empty sequence, an empty
        // grid counts as all sent.
        return dgvDeclarations.Rows.Cast<DataGridViewRow>().All(r => (SendStatus)r.Cells["Status2"].Value == SendStatus.ReceivedAndAck);
    }

    // Loads the reference data that has come to the data folder into the database.
    private void OpdaterReferenceData()
    {
        // ShowDialog blocks until the load form is closed, so the caller continues only after the
        // load has finished.
        var frm = new frmRefDataLoad(SQL, this);
        frm.ShowDialog();
    }

    private void makkerFartøjerToolStripMenuItem_Click(object sender, EventArgs e)
    {
        (Form number, bool WasFound)WindowInformation = FormSupport.WindowIsOpen("frmPartnerVessels");
        if (WindowInformation.WasFound)
            return;

        var f = new frmPartnerVessels(SQL, this);
        f.Show();
    }

    private void indstillingerToolStripMenuItem_Click(object sender, EventArgs e)
    {
        (Form number, bool WasFound) WindowInformation = FormSupport.WindowIsOpen("frmOptions");
        if (WindowInformation.WasFound)
            return;

        // Show is non-modal, so the options window stays open alongside this form.
        var f = new frmOptions(SQL, this);
        f.Show();
    }

    private void manualToolStripMenuItem_Click(object sender, EventArgs e)
    {
        HelpSupport.LoadHelp("00. Velkommen til eLog");
    }

    private void tvingNyLogbogToolStripMenuItem_Click(object sender, EventArgs e)
    {
        (Form number, bool WasFound) WindowInformation = FormSupport.WindowIsOpen("frmTvingNyLogbog");
        if (WindowInformation.WasFound)
            return;

        var f = new frmTvingNyLogbog(SQL, this);
        // This one is modal, unlike the partner-vessel and options windows.
        f.ShowDialog();
    }

    private void tvingDatabaseTjekVedNæsteOpstartToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // Only a flag is set here; the message box states that the check runs when elog is next
        // started.
        regbase.SetDatabaseTjek();

        MessageBox.Show("Afslut og start elog op igen for at udføre databasetjek", "BEMÆRK", MessageBoxButtons.OK);
    }

    private void omJALTANIXElogToolStripMenuItem_Click(object sender, EventArgs e)
    {
        (Form number, bool WasFound) WindowInformation = FormSupport.WindowIsOpen("frmAbout");
        if (WindowInformation.WasFound)
            return;

        var f = new frmAbout(SQL, this);
        f.ShowDialog();
    }

    /// <summary>
    /// Indlæs fra currentlogbook.xml
    /// </summary>
    private void aktuellogbogToolStripMenuItem_Click(object sender, EventArgs e)
    {
        ShowLogbook();
    }

    /// <summary>
    /// Indlæs tidligere sendte logboger - readonly
    /// </summary>
    private void afsluttetLogbogToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // Non-modal and without a single-instance check, so repeated clicks open several viewers.
        var f = new frmViewOldLogbooks(SQL,this);
        f.Show();
    }

    private void testToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // Opens the same viewer as the finished-logbook menu item.
        var f = new frmViewOldLogbooks(SQL, this);
        f.Show();
    }

    private void dgvDeclarations_MouseClick(object sender, MouseEventArgs e)
    {
        FormSupport.Dp("MouseClick");

        // Only stores the position; dgvDeclarations_CellMouseClick reads it to place the menu and
        // the popup.
        mouseclickpos = e.Location;
    }

    /// <summary>
    ///  https://www.codeproject.com/Questions/852885/DataGridView-Right-Click-Context-Menu-Help
    /// </summary>
    private void dgvDeclarations_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
        FormSupport.Dp("CellMouseCLick " + e.Location.ToString());

        //Med nedenstående sker visning af højreklik
        //uafhængigt af om der er valgt en rækkle eller ej !
        dgvDeclarations.Tag = e.RowIndex;

        mouseclickpos.X = mouseclickpos.X + 10;

        // A header row or a row-header cell gives -1 for an index, and nothing further happens in
        // that case.
        if (e.RowIndex < 0 || e.ColumnIndex < 0)
            return;

        // Making the clicked cell current is needed because cmsDeclarations_Opening and
        // LoadDeclFromGrid both read CurrentRow and not the clicked index.
        dgvDeclarations.CurrentCell = dgvDeclarations.Rows[e.RowIndex].Cells[e.ColumnIndex];

        //Højreklik giver menu for slet og retlinje
        if (e.Button == MouseButtons.Right)    //Context menu
        {
            cmsDeclarations.Show(dgvDeclarations, mouseclickpos);
        }

        //Venstreklik giver hjælp for linje
        if (e.Button == MouseButtons.Left)
        {
            // A left click builds a popup for the row from its record type and its sequence
            // number.
            RecordTypes recordType = (RecordTypes)dgvDeclarations.Rows[e.RowIndex].Cells["RecordType"].Value;

            int sequenceno = Convert.ToInt32(dgvDeclarations.Rows[e.RowIndex].Cells["SequenceNo"].Value);

            //korregering af popupdeclaration pos x og y skyldes drawing af from1 size
            Rectangle clientRectangle = RectangleToScreen(this.ClientRectangle);
            // The distance between the top of the window and the top of its client area, in screen
            // coordinates, which is the title bar plus the border. Example: form Top 100 and
            // client top on screen 131 give 31.
            int borderHeight = clientRectangle.Top - this.Top;

            // Screen X of the popup. Example: a click at X 40 becomes 50 after the earlier shift;
            // with form Left 200 and grid Left 12 the result is 50 + 200 + 15 + 12 = 277.
            int x = mouseclickpos.X + this.Left + 15 + dgvDeclarations.Left;
            int y = mouseclickpos.Y + this.Top + dgvDeclarations.Top + borderHeight;


            PopupDeclaration pp = new PopupDeclaration(x,y, sequenceno, recordType, this);
            pp.SQL = SQL;

            pp._frm = this;
            // CurrentRow was set to the clicked row just above, so the headline matches the
            // clicked declaration.
            pp.headLine = dgvDeclarations.CurrentRow.Cells["Declaration"].Value.ToString();
            pp.Show(this);
        }
    }
    /// <summary>
    /// Linear scan that compares SequenceNo as strings. The first match wins, and an empty string
    /// is returned when no row matches.
    /// </summary>
    public string GetDeclarationHeaderFromGridBySequenceNo(int sequenceno)
    {
        string str = "";
        for (int i = 0; i < dgvDeclarations.Rows.Count; i++)
        {
            if (dgvDeclarations.Rows[i].Cells["SequenceNo"].Value.ToString() == sequenceno.ToString())
            {
                str = dgvDeclarations.Rows[i].Cells["Declaration"].Value.ToString();
                break;
            }
        }
        return str;
    }

    private bool isExternalCatch(string SequenceNo)
    {
        // Reads the logbook afresh on every call. The round trip through int means "07" is
        // compared as "7".
        XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
        XElement currentlogbook = LogbookXmlHelper.Connect();
        int seqNo = Convert.ToInt32(SequenceNo);
        var descriptions = currentlogbook.Descendants(ns + "Record")
                    .Where(i => i.Descendants(ns + "SequenceNo").First().Value == seqNo.ToString());

        //Dersom det er et eksternt Fangst record - return resultat
        if (descriptions != null)
        {
            if (descriptions.Descendants(ns + "HailMessageType").Any())
            {
                // Only the first HailMessageType and the first Activity among all matched records
                // are tested. XCT or ACT gives true, FAN gives true only together with Activity
                // FIS, and any other type gives false.
                if ((descriptions.Descendants(ns + "HailMessageType").First().Value == "FAN" && descriptions.Descendants(ns + "Activity").First().Value == "FIS") ||
                   (descriptions.Descendants(ns + "HailMessageType").First().Value == "XCT") ||
                   (descriptions.Descendants(ns + "HailMessageType").First().Value == "ACT"))
                {
                    return true;
                }
                else
                {
                    return false;
                }
                
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Applies the same test as isExternalCatch to the current row. On a match it opens the catch
    /// form and returns true, which stops LoadDeclFromGrid from opening frmHail.
    /// </summary>
    private bool openIfExternalCatch()
    {
        XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
        XElement currentlogbook = LogbookXmlHelper.Connect();
        int seqNo = Convert.ToInt32(dgvDeclarations.CurrentRow.Cells["SequenceNo"].Value);
        var descriptions = currentlogbook.Descendants(ns + "Record")
                    .Where(i => i.Descendants(ns + "SequenceNo").First().Value == seqNo.ToString());

        //Dersom det er et eksternt Fangst record - åbn catch
        if (descriptions != null)
        {
            if (descriptions.Descendants(ns + "HailMessageType").Any())
            {
                if (
                      (descriptions.Descendants(ns + "HailMessageType").First().Value == "FAN" && descriptions.Descendants(ns + "Activity").First().Value == "FIS")
                  || (descriptions.Descendants(ns + "HailMessageType").First().Value == "XCT")
                  || (descriptions.Descendants(ns + "HailMessageType").First().Value == "ACT")
                    )
                {
                    // If a catch form is already open this returns false, and LoadDeclFromGrid
                    // then goes on to the frmHail path.
                    if (FormSupport.WindowIsOpen("frmCatch").opened)
                        return false;
                    var f = new frmCatch(SQL, this);
                    f.loadSaved = true;
                    // The catch form is given the sequence number just before the notification: a
                    // notification with sequence 12 loads catch "11".
                    f.currentSeqNo = Convert.ToString(seqNo - 1);
                    f.ShowDialog();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Columns 3 and 4 hold the status and the record type. Each case refuses to open a second copy
    /// of its form and otherwise opens the form modally, so the caller's grid refresh runs only
    /// after the form closes.
    /// </summary>
    private void LoadDeclFromGrid(int RowIndex)
    {
        SendStatus ss = (SendStatus)dgvDeclarations.Rows[RowIndex].Cells[3].Value;
        RecordTypes recordType = (RecordTypes)dgvDeclarations.Rows[RowIndex].Cells[4].Value;

        switch (recordType)
        {
            case RecordTypes.Departure:
                {
                    (Form number, bool WasFound) WindowInformation = FormSupport.WindowIsOpen("frmDeparture");
                    if (WindowInformation.WasFound)
                        return;

                    var f = new frmDeparture(SQL, this, true);
                    // The departure form gets the grid itself as well as the load flag.
                    f.dgvDec = dgvDeclarations; 
                    f.loadSaved = true; //marker for loadzindelse ff

                    //record findes på basis af seqNo - det kan derfor ikke lade sig gøre fremfor ændring af
                    //et feltværdi i en allerede eksisterende record i logbog
                    f.ShowDialog();
                }
                break;
            case RecordTypes.Arrival:
                {
                    (Form number, bool WasFound) WindowInformation = FormSupport.WindowIsOpen("frmArrival");
                    if (WindowInformation.WasFound)
                        return;

                    var f = new frmArrival(SQL,this);
                    f.ShowDialog();
                }
                break;
            case RecordTypes.FinalDelivery:
                {
                    (Form number, bool WasFound) WindowInformation = FormSupport.WindowIsOpen("frmFinalDelivery");
                    if (WindowInformation.WasFound)
                        return;

                    var f = new frmFinalDelivery(SQL, this);
                    f.loadSaved = true; 
                    f.ShowDialog();
                }
                break;
            case RecordTypes.StandardMessage:
                {
                    (Form number, bool WasFound) WindowInformation = FormSupport.WindowIsOpen("frmStandardMessage");
                    if (WindowInformation.WasFound)
                        return;

                    var f = new frmStandardMessage(SQL, this);
                    f.loadSaved = true;
                    // The SequenceNo cell value is cast straight to string, so this path relies on
                    // that column holding strings.
                    f.SequenceNoFromOutside = (string)dgvDeclarations.CurrentRow.Cells["SequenceNo"].Value;
                    f.ShowDialog();
                }
                break;
            case RecordTypes.Catch:
                {
                    (Form number, bool WasFound) WindowInformation = FormSupport.WindowIsOpen("frmCatch");
                    if (WindowInformation.WasFound)
                        return;

                    var f = new frmCatch(SQL, this);
                    f.loadSaved = true; //marker at dette kommer fra load- pga opdateret logik i hasActiveRecords property
                    f.currentSeqNo = (string)dgvDeclarations.CurrentRow.Cells["SequenceNo"].Value;
                    f.ShowDialog();
                }
                break;
            case RecordTypes.Inspection:
                {
                    (Form number, bool WasFound) WindowInformation = FormSupport.WindowIsOpen("frmInspection");
                    if (WindowInformation.WasFound)
                        return;

                    var f = new frmInspection(SQL, this);
                    f.loadSaved = true; //marker at dette kommer fra load
                    f.currentSeqNo = (string)dgvDeclarations.CurrentRow.Cells["SequenceNo"].Value;
                    f.ShowDialog();
                }
                break;
            case RecordTypes.Notification:
                // A notification that is an external catch opens the catch form instead of the
                // hail form.
                if (openIfExternalCatch())
                    return;
                {
                    (Form number, bool WasFound) WindowInformation = FormSupport.WindowIsOpen("frmHail");
                    if (WindowInformation.WasFound)
                        return;

                    var f = new frmHail(SQL, this);
                    f.loadSaved = true; //marker at dette kommer fra load
                    f.currentSeqNo = (string)dgvDeclarations.CurrentRow.Cells["SequenceNo"].Value;
                    f.ShowDialog();
                }
                break;
            default:
                break;
        }
    }

    private void cmsDeclarations_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
        // With an empty grid the menu items keep whatever state they had last.
        if (dgvDeclarations.Rows.Count > 0)
        {
            VersionHandler.RuntimeVersions RuntimeVersion = VersionHandler.RuntimeVersion;
            switch (RuntimeVersion)
            {
                // At runtime version Simple or above, the handler returns before touching the
                // items, so they keep their previous state.
                case >= VersionHandler.RuntimeVersions.Simple:
                    return;
                default:
                case <= VersionHandler.RuntimeVersions.Normal:
                    break;
            }

            // Both items start disabled, and the rules below only enable them or disable them
            // again; later rules override earlier ones.
            SLETcmsDeclarations.Enabled = false;
            RETcmsDeclarations.Enabled = false;
            SendStatus ss;
            RecordTypes recordType;
            object seqNo;
            ss = (SendStatus)dgvDeclarations.Rows[dgvDeclarations.CurrentRow.Index].Cells["Status2"].Value;

            recordType = (RecordTypes)dgvDeclarations.Rows[dgvDeclarations.CurrentRow.Index].Cells["RecordType"].Value;
            seqNo = dgvDeclarations.Rows[dgvDeclarations.CurrentRow.Index].Cells["SequenceNo"].Value;


            // An unsent row can be edited and deleted. Editing is still blocked when its hail
            // message is a NOR Delete operation. The handler returns here, so the rules below
            // never see NotSent rows.
            if (ss == SendStatus.NotSent)
            {
                SLETcmsDeclarations.Enabled = true;
                RETcmsDeclarations.Enabled = true;
                if (IsANorwegianDeleteOperation(seqNo.ToString()))
                {
                    RETcmsDeclarations.Enabled = false;
                }
                return;
            }


            // For an acknowledged notification the record is looked up by its exact sequence
            // string, and the decision is handed to the per-nation rules. A nation other than XNE
            // or NOR leaves both items disabled.
            if (ss == SendStatus.ReceivedAndAck && recordType == RecordTypes.Notification)
            {
                XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
                XElement currentLogbook = LogbookXmlHelper.Connect();
                XElement record = currentLogbook.Descendants(ns + "Record")
                    .Where(x => x.Descendants(ns + "SequenceNo").First().Value == seqNo.ToString()).FirstOrDefault();

                string forwardnation = record.Descendants(ns + "ForwardNation").First().Value.ToString();
                string hailtype = record.Descendants(ns + "HailMessageType").First().Value.ToString();

                determineEnableOrDisableByForwardNation(forwardnation, seqNo, ns, currentLogbook, record, hailtype);
                return;
            }

            //Skal ikke ske for (ss = SendStatus.ReceivedAndAck && recordType != RecordTypes.Notification)
            if (ss == SendStatus.ReceivedAndAck || ss == SendStatus.NotSent)
            {
                if (dgvDeclarations.CurrentRow.Index + 1 == dgvDeclarations.Rows.Count && ss == SendStatus.NotSent)
                    SLETcmsDeclarations.Enabled = true;

                // Both lookups scan the whole grid, not just the rows around the current one.
                bool arrivalFound = DeclGridRecordTypeFound(RecordTypes.Arrival);
                bool finalDeliveryFound = DeclGridRecordTypeFound(RecordTypes.FinalDelivery);

                if (arrivalFound && ! finalDeliveryFound && recordType == RecordTypes.Arrival && ss == SendStatus.NotSent)
                    RETcmsDeclarations.Enabled = true;

                // Editing is enabled when no arrival has been declared yet.
                if (!arrivalFound)
                    RETcmsDeclarations.Enabled = true;

                if (arrivalFound && ss == SendStatus.NotSent)
                    RETcmsDeclarations.Enabled = true;

                //Deklarer FinalDelivery kun ved sidste linje sendt
                if (finalDeliveryFound && recordType == RecordTypes.FinalDelivery && ss == SendStatus.NotSent)
                    RETcmsDeclarations.Enabled = true;
                
                if (finalDeliveryFound && recordType == RecordTypes.FinalDelivery && ss == SendStatus.Sent)
                    RETcmsDeclarations.Enabled = false;



                //Hvis forrige record er en katch fra eksternt - vis retlinje
                if (recordType == RecordTypes.Notification && ss != SendStatus.NotSent)
                {
                    int seqnohaulback = dgvDeclarations.CurrentRow.Index - 1;
                    var dv = seqnohaulback < 0 ? null : dgvDeclarations.Rows[seqnohaulback].Cells["RecordType"].Value;
                    if (dv?.ToString() == "Catch")
                    {
                        bool resultEC = isExternalCatch(seqNo.ToString());
                        if (resultEC)
                            RETcmsDeclarations.Enabled = true;
                        else
                            RETcmsDeclarations.Enabled = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// True only when the record has a HailMessage whose first ForwardNation is NOR and whose first
    /// Operation is "Delete". A missing element makes the helper return null, and the comparison is
    /// then false.
    /// </summary>
    private bool IsANorwegianDeleteOperation(string seqNo)
    {
        XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
        XElement record = GetRecordOfSequenceNo(seqNo, ns);
        XElement hailMessage = GetHailMessageFromRecordIfExists(record, ns);

        if (hailMessage == null)
        {
            return false;
        }

        string forwardNation = GetForwardNationFromHailMessageIfExists(hailMessage, ns);
        string operation = GetOperationFromHailMessageIfExists(hailMessage, ns);

        return forwardNation == "NOR" && operation == "Delete";
    }

    /// <summary>
    /// Matches on the exact SequenceNo text, with no numeric normalisation, and returns null when
    /// no record matches.
    /// </summary>
    private XElement GetRecordOfSequenceNo(string sequenceNo, XNamespace ns)
    {
        XElement currentLogbook = LogbookXmlHelper.Connect();
        return currentLogbook.Descendants(ns + "Record")
            .Where(record => record.Descendants(ns + "SequenceNo").First().Value == sequenceNo)
            .FirstOrDefault();
    }

    /// <summary>
    /// Returns null instead of throwing when the element is absent; the two helpers below do the
    /// same.
    /// </summary>
    private XElement GetHailMessageFromRecordIfExists(XElement record, XNamespace ns)
    {
        return record.Descendants(ns + "HailMessage").Any()
            ? record.Descendants(ns + "HailMessage").First()
            : null;
    }

    private string GetForwardNationFromHailMessageIfExists(XElement hailMessage, XNamespace ns)
    {
        return hailMessage.Descendants(ns + "ForwardNation").Any()
            ? hailMessage.Descendants(ns + "ForwardNation").First().Value
            : null;
    }

    private string GetOperationFromHailMessageIfExists(XElement hailMessage, XNamespace ns)
    {
        return hailMessage.Descendants(ns + "Operation").Any()
            ? hailMessage.Descendants(ns + "Operation").First().Value
            : null;
    }


    /// <summary>
    /// Only XNE and NOR have rules. Any other value leaves both items as cmsDeclarations_Opening
    /// set them, which is disabled.
    /// </summary>
    private void determineEnableOrDisableByForwardNation(string forwardnation, object seqNo, XNamespace ns, XElement currentLogbook, XElement record, string hailtype)
    {
        switch (forwardnation)
        {
            case "XNE":
                {
                    determineEnableOrDisableXNE(seqNo, ns, currentLogbook, record, hailtype);
                }
                break;
            case "NOR":
                {
                    determineEnableOrDisableNOR(hailtype, record, currentLogbook, ns);
                }
                break;
        }
    }

    /// <summary>
    /// Editing is never enabled for XNE. Deleting is enabled only for XCE, XCX or XPT records that
    /// carry no ReplacedBySequenceNo, and for XCE only when no later XNE XCX message exists.
    /// </summary>
    private void determineEnableOrDisableXNE(object seqNo, XNamespace ns, XElement currentLogbook, XElement record, string hailtype)
    {
        if (hailtype == "XCE")
        {
            if (!record.Descendants(ns + "ReplacedBySequenceNo").Any())
            {
                List<XElement> descriptionCollection = currentLogbook.Descendants(ns + "Record").ToList();
                bool haveReplacementAnnouncementMessage = false;
                // The scan starts at list position seqNo. If records are numbered from 1 in
                // document order, that position is the record right after this one.
                int startAtIndex = Convert.ToInt32(seqNo);

                for (int i = startAtIndex; i < descriptionCollection.Count; i++)
                {
                    XElement nextMessage = descriptionCollection[i];
                    string nextForwardnation = "";
                    string nextHailType = "";

                    if (nextMessage.Descendants(ns + "ForwardNation").Any())
                        nextForwardnation = nextMessage.Descendants(ns + "ForwardNation").First().Value.ToString();
                    if (nextMessage.Descendants(ns + "HailMessageType").Any())
                        nextHailType = nextMessage.Descendants(ns + "HailMessageType").First().Value.ToString();
                    string StringSeqNo = nextMessage.Descendants(ns + "SequenceNo").First().Value.ToString();

                    // Convert.ToUInt16 limits sequence numbers to 0–65535 and throws
                    // OverflowException above that. Example: for an XCE with sequence 5, finding a
                    // record with sequence 8 that is XNE and XCX stops the scan, and deleting
                    // stays disabled.
                    if (nextForwardnation == "XNE" && nextHailType == "XCX" && Convert.ToUInt16(StringSeqNo) > Convert.ToUInt16(seqNo))
                    {
                        haveReplacementAnnouncementMessage = true;
                        break;
                    }
                }

                if (!haveReplacementAnnouncementMessage)
                {
                    SLETcmsDeclarations.Enabled = true;
                }
                return;
            }
        }

        if (hailtype == "XCX")
        {
            if (!record.Descendants(ns + "ReplacedBySequenceNo").Any())
            {
                SLETcmsDeclarations.Enabled = true;
                return;
            }
        }
        if (hailtype == "XPT")
        {
            if (!record.Descendants(ns + "ReplacedBySequenceNo").Any())
            {
                SLETcmsDeclarations.Enabled = true;
            }
        }
    }

    private void determineEnableOrDisableNOR(string hailtype, XElement record, XElement currentLogbook, XNamespace ns)
    {
        // FVI, FVU, FAN and any unlisted type disable both items. AFS and KPO allow deleting but
        // not editing.
        switch (hailtype)
        {
            case "FVI":
            case "FVU":
            case "FAN":
                RETcmsDeclarations.Enabled = false;
                SLETcmsDeclarations.Enabled = false;
                break;
            case "AFS":
            case "KPO":
                RETcmsDeclarations.Enabled = false;
                SLETcmsDeclarations.Enabled = true;
                break;
            case "ANK":
                // ANK allows both edit and delete only while the logbook has no arrival record.
                bool flagResult = LogbookXmlHelper.HasArrivalRecord(currentLogbook, ns);
                    RETcmsDeclarations.Enabled = !flagResult;
                    SLETcmsDeclarations.Enabled = !flagResult;
                break;
            default:
                RETcmsDeclarations.Enabled = false;
                SLETcmsDeclarations.Enabled = false;
                break;
        }

        // Runs after the switch, so a Delete operation disables both items whatever the hail type
        // allowed.
        string operationValue = record.Descendants(ns + "Operation").First().Value;
        if (operationValue == "Delete")
        {
            RETcmsDeclarations.Enabled = false;
            SLETcmsDeclarations.Enabled = false;
        }
    }
    /// <summary>
    /// Returns at the first row of the given type, and returns false for an empty grid.
    /// </summary>
    private bool DeclGridRecordTypeFound(RecordTypes rectype)
    {
        bool result = false;
        if (dgvDeclarations.Rows.Count > 0)
        {
            for (int i = 0; i < dgvDeclarations.Rows.Count; i++)
            {
                if ((RecordTypes)dgvDeclarations.Rows[i].Cells["RecordType"].Value == rectype)
                {
                    result = true;
                    break;
                }
            }
        }
        return result;
    }
    private void RETcmsDeclarations_Click(object sender, EventArgs e)
    {
        //currentlogbook.Tag  indeholder sequenceno
        if (dgvDeclarations.Tag != null)
        {
            // Tag holds the row index stored by dgvDeclarations_CellMouseClick. Because the
            // declaration form is modal, the grid is redrawn only after it closes.
            LoadDeclFromGrid((int)dgvDeclarations.Tag);

            DeclarationGridHandler.DisplayLogbook(dgvDeclarations, SQL);
        }
    }
    private void SLETcmsDeclarations_Click(object sender, EventArgs e)
    {
        // Needs a selected row and a confirmation before anything is removed.
        if (dgvDeclarations.SelectedRows.Count <= 0)
            return;
        DialogResult dr = ConfirmDelete();
        if (dr == DialogResult.No)
        {
            return;
        }

        // With one row left, the whole logbook file is deleted. Any exception from the delete or
        // the clear is swallowed, and SetupCurrentLogbook still runs to rebuild the grid.
        if (dgvDeclarations.Rows.Count == 1)    //Ref: https://www.tek-tips.com/viewthread.cfm?qid=1514006
        {
            try
            {
                File.Delete(Path.Combine(FolderInfo.CurrentLogBook, "currentlogbook.xml"));
                dgvDeclarations.Rows.Clear();
            }
            catch (Exception)
            {
            }
            SetupCurrentLogbook();
        }
        else
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            // The logbook is reloaded from disk into the field before the selected record is
            // looked up by its exact sequence string. If no record matches, nothing is saved but
            // the grid is still rebuilt.
            _currentlogbook = LogbookXmlHelper.Connect();



            string seqno = dgvDeclarations.SelectedRows[0].Cells["SequenceNo"].Value.ToString();
            XElement record = _currentlogbook.Descendants(ns + "Record")

                .Where(x => x.Descendants(ns + "SequenceNo").First().Value == seqno).FirstOrDefault();

            if (record != null)
            {
                string type = dgvDeclarations.SelectedRows[0].Cells["RecordType"].Value.ToString();
                if (type == "Arrival")
                {
                    // For an arrival, the on-board catch rows keyed by this sequence number are
                    // deleted from the database before the record leaves the XML.
                    SQL.DeleteOnBoardCatch(Convert.ToInt32(seqno));
                    RemoveRecordFromLogbookXml(_currentlogbook, record);
                }
                else if (type == "Catch")
                {
                    // For a catch, the set-gear rows go first. Then up to three neighbours are
                    // removed: seq-2 if it has ShiftOfPartner, seq-1 if it has FishingGear, and
                    // seq+1 if it has ShiftOfPartner. Example: catch 10 checks records 8, 9 and
                    // 11, and the catch itself goes last.
                    SQL.DeleteSetGears(Convert.ToInt32(seqno));

                    int seqNoAsInt = int.Parse(seqno) - 2;
                    if(_currentlogbook.Descendants(ns + "Record").Where(i => i.Descendants(ns + "SequenceNo").First().Value == seqNoAsInt.ToString() && i.Descendants(ns + "ShiftOfPartner").Any()).Any())
                    {
                        XElement record2 = LogbookXmlHelper.FindRecordPlain(_currentlogbook, seqNoAsInt.ToString());
                        RemoveRecordFromLogbookXml(_currentlogbook, record2);
                        
                    };


                    seqNoAsInt = int.Parse(seqno) - 1;
                    if (_currentlogbook.Descendants(ns + "Record").Where(i => i.Descendants(ns + "SequenceNo").First().Value == seqNoAsInt.ToString() && i.Descendants(ns + "FishingGear").Any()).Any())
                    {
                        XElement record2 = LogbookXmlHelper.FindRecordPlain(_currentlogbook, seqNoAsInt.ToString());
                        RemoveRecordFromLogbookXml(_currentlogbook, record2);

                    };

                    

                    seqNoAsInt = int.Parse(seqno) + 1;
                    if (_currentlogbook.Descendants(ns + "Record").Where(i => i.Descendants(ns + "SequenceNo").First().Value == seqNoAsInt.ToString() && i.Descendants(ns + "ShiftOfPartner").Any()).Any())
                    {
                        XElement record2 = LogbookXmlHelper.FindRecordPlain(_currentlogbook, seqNoAsInt.ToString());
                        RemoveRecordFromLogbookXml(_currentlogbook, record2);

                    }


                    RemoveRecordFromLogbookXml(_currentlogbook, record);

                }
                else if (type == "StandardMessage" || type == "Inspection")
                {
                    RemoveRecordFromLogbookXml(_currentlogbook, record);
                }
                else if (type == "Notification")
                {
                    // A notification without a hail type is removed on its own. Otherwise the
                    // forward nation chooses the handler, and NOR and XNE are checked before the
                    // ACT rule.
                    if (!record.Descendants(ns + "HailMessageType").Any())
                    {
                        RemoveRecordFromLogbookXml(_currentlogbook, record);
                    }
                    else
                    {
                        string HailMessageType = record.Descendants(ns + "HailMessageType").First().Value;
                        string ForwardNation = record.Descendants(ns + "ForwardNation").First().Value;

                        if(ForwardNation == "NOR")
                        {
                            HandleDeletionOfNorwegianHailMessage(record, ns);
                        }
                        else if (ForwardNation == "XNE")
                        {
                            HandleDeletionOfNEAFCHailMessage(record, ns);
                        }
                        else if (HailMessageType == "ACT" && ForwardNation == "NAF")
                        {
                            // An ACT forwarded to NAF with NationCode INT is removed through
                            // RemoveRecordsInLinkedList; any other NAF ACT is removed as a single
                            // record.
                            if(record.Descendants(ns + "NationCode").First().Value == "INT")
                            {
                                int catchSequenceNo = Convert.ToInt32(record.Descendants(ns + "SequenceNo").First().Value) - 1;

                                RemoveRecordsInLinkedList(_currentlogbook, record);


                            }
                            else
                            {
                                RemoveRecordFromLogbookXml(_currentlogbook, record);
                            }


                        }
                        else
                        {
                            RemoveRecordFromLogbookXml(_currentlogbook, record);
                        }
                    }

                }

                // All removals are saved together in one write, after which the grid is rebuilt
                // from the saved file.
                LogbookXmlHelper.SaveLogBookXml(_currentlogbook);
            }
            SetupCurrentLogbook();
        }
    }
}
