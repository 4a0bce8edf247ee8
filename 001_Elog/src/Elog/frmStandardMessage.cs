/*
 * Records one standard message (type, date and time, position, sea area and economic zone) as a
 * Record in the current logbook XML. Load fills the three combo boxes with "code description"
 * texts. When loadSaved is set, LoadSaved fills the controls from the record whose sequence number
 * is SequenceNoFromOutside. Save runs FormReady and builds a StandardMessage element that holds
 * only the codes. It then either appends a new Record or replaces the Comment and StandardMessage
 * of the existing one before saving the whole logbook. On closing, an opening frmStart is told to
 * refresh its logbook view.
 */
using Elog.Classes;
using Elog.Interfaces;
using System.Globalization;
using System.Xml.Linq;

namespace Elog
{
    // Standard besked: skipperen vælger en standard besked (Ref_StandardBesked) med tid, position, farvand og økonomisk zone.
    // Den skrives som en Record i currentlogbook.xml og sendes med logbogen; fra deklarationslisten åbnes den igen med
    // loadSaved og SequenceNoFromOutside.
    public partial class frmStandardMessage : Form
    {
        private IModel SQL;
        private string connectionString;
        private Form _frm;
        private PopupError poperror;
        private Color _RememberBackColor;
        private List<StandardBesked> standardBeskeder;

        /// <summary>
        /// Read in Load, so the caller must set it, together with SequenceNoFromOutside, before the
        /// form is shown.
        /// </summary>
        public bool loadSaved { get; set; }
        public string SequenceNoFromOutside { get; set; }

        XNamespace ns = Globals.ns;
        /// <summary>
        /// Latitude and longitude are written and read with en-US, so the decimal separator is
        /// always a point whatever the user's culture.
        /// </summary>
        readonly CultureInfo en = new CultureInfo("en-US");

        public frmStandardMessage(IModel model, Form frm)
        {
            InitializeComponent();
            _frm = frm;
            SQL = model;
            connectionString = SQL.connectionString ??= "";
            KeyPreview = true;
        }

        private void frmStandardMessage_Load(object sender, EventArgs e)
        {
            // The text box's own back color is remembered so that tx_LostFocus can restore it on
            // all four focus-tracked controls.
            _RememberBackColor = txNotes.BackColor;
            txNotes.MaxLength = 60;
            ucDateTime1.FocusColor = FormSupport.txFocusColor;
            ucDateTime1.ErrorColor = FormSupport.txErrorColor;
            // NextControl chains the date-time and position controls on toward cbFarvand. Their F1
            // and Escape events go to the same help and close handlers as the form's own keys.
            ucDateTime1.NextControl = ucPosition1;
            ucDateTime1.OnF1Clicked += UserControlF1Clicked;
            ucDateTime1.OnEscClicked += EscapeFromUserControl;
            ucPosition1.ErrorColor = FormSupport.txErrorColor;
            ucPosition1.NextControl = cbFarvand;
            ucPosition1.OnF1Clicked += UserControlF1Clicked;
            ucPosition1.OnEscClicked += EscapeFromUserControl;
            foreach (Control c in new Control[] { cbBesked, cbFarvand, cbEez, txNotes })
            {
                c.GotFocus += tx_GotFocus;
                c.LostFocus += tx_LostFocus;
            }

            standardBeskeder = SQL.GetAllStandardMessages();
            // The items are display strings, and GetCodeFromCodeDescription recovers the code from
            // them when selecting and saving.
            cbBesked.Items.AddRange(standardBeskeder.Select(b => FormSupport.CodeDescriptionFormatter(b.Kode, b.Beskrivelse)).ToArray());
            cbFarvand.Items.AddRange(SQL.GetMyAreas().Select(f => FormSupport.CodeDescriptionFormatter(f.Kode, f.Navn)).ToArray());
            cbEez.Items.AddRange(SQL.GetMyEEZ().Select(z => FormSupport.CodeDescriptionFormatter(z.Kode, z.Beskrivelse)).ToArray());
            ucDateTime1.SetNowDateOnly(true);
            ucDateTime1.SetNowToZero();

            if (loadSaved)
                LoadSaved();
        }

        private void LoadSaved()
        {
            XElement rec = LogbookXmlHelper.GetRecordWithSequenceNo(SequenceNoFromOutside);
            if (rec == null) return;
            // Each value is read from the first matching descendant, and the coordinates are
            // parsed with en to match how btnSave writes them.
            XElement msg = rec.Descendants(ns + "StandardMessage").First();
            LogbookXmlHelper.HandleDateTimeFromXml(ucDateTime1, msg);
            ucPosition1.DecimalPosition(Convert.ToDecimal(msg.Descendants(ns + "Latitude").First().Value, en),
                                        Convert.ToDecimal(msg.Descendants(ns + "Longitude").First().Value, en));
            SelectCode(cbBesked, msg.Descendants(ns + "StandardMessageType").First().Value);
            SelectCode(cbFarvand, msg.Descendants(ns + "CatchAreaName").First().Value);
            SelectCode(cbEez, msg.Descendants(ns + "NationCode").First().Value);
            // Comment is optional in the record, so the notes box is filled only when one exists.
            if (rec.Descendants(ns + "Comment").Any())
                txNotes.Text = FormSupport.CommentFromXML(rec.Descendants(ns + "Comment").First().Value);
        }

        private static void SelectCode(ComboBox cb, string code)
        {
            // If no item's code matches, FindIndex gives -1, which leaves the combo box with no
            // selection; FormReady then reports that field as missing.
            cb.SelectedIndex = cb.Items.Cast<string>().ToList().FindIndex(i => FormSupport.GetCodeFromCodeDescription(i) == code);
        }

        private bool FormReady()
        {
            // The popup is created on first use, because Load does not create it in this form.
            poperror ??= new PopupError(this);
            poperror.ClearClose();
            foreach (Control c in new Control[] { cbBesked, ucDateTime1, ucPosition1, cbFarvand, cbEez })
                FormSupport.ClearError(this, c, toolTip1);

            // Every check runs even after one fails, so all missing fields are marked and listed
            // at once.
            bool ok = true;
            if (cbBesked.SelectedIndex < 0) { ok = false; FormSupport.SetError(this, cbBesked, toolTip1, ""); poperror.AddError("Standard besked mangler udfyldelse!"); }
            if (!ucDateTime1.HasValidDateTime()) { ok = false; FormSupport.SetError(this, ucDateTime1, toolTip1, ""); poperror.AddError("Dato/tid mangler udfyldelse!"); }
            if (!ucPosition1.HasValidPosition()) { ok = false; FormSupport.SetError(this, ucPosition1, toolTip1, ""); poperror.AddError("Position mangler udfyldelse!"); }
            if (cbFarvand.SelectedIndex < 0) { ok = false; FormSupport.SetError(this, cbFarvand, toolTip1, ""); poperror.AddError("Farvand mangler udfyldelse!"); }
            if (cbEez.SelectedIndex < 0) { ok = false; FormSupport.SetError(this, cbEez, toolTip1, ""); poperror.AddError("Økonomisk zone mangler udfyldelse!"); }
            return ok;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!FormReady()) return;

            // The chosen local time is stored in UTC: for example, 14:05 at UTC+2 gives Hour "12"
            // and Minute "05". The Date comes from the converted value too, so near midnight it
            // can differ from the chosen day, and it gets a "Z" suffix.
            DateTime dt = ucDateTime1.CombinedDateTime().ToUniversalTime();
            XElement dateTime = new XElement(ns + "DateTime",
                                    new XElement(ns + "Date", dt.ToString("yyyy-MM-dd") + "Z"),
                                    new XElement(ns + "Hour", dt.Hour.ToString("00")),
                                    new XElement(ns + "Minute", dt.Minute.ToString("00")));
            XElement message = new XElement(ns + "StandardMessage", dateTime,
                                    new XElement(ns + "StandardMessageType", FormSupport.GetCodeFromCodeDescription(cbBesked.Text)),
                                    new XElement(ns + "Position",
                                        new XElement(ns + "Latitude", ucPosition1.LatitudeDecimalDegree.ToString(en)),
                                        new XElement(ns + "Longitude", ucPosition1.LongitudeDecimalDegree.ToString(en))),
                                    new XElement(ns + "CatchArea",
                                        new XElement(ns + "CatchAreaName", FormSupport.GetCodeFromCodeDescription(cbFarvand.Text)),
                                        new XElement(ns + "NationCode", FormSupport.GetCodeFromCodeDescription(cbEez.Text))));
            string comment = FormSupport.CommentToXML(txNotes.Text);

            XElement rootLogbook = LogbookXmlHelper.Connect();
            // A new record takes the next sequence number from the loaded logbook and the status
            // "Inserted".
            if (!loadSaved)
            {
                rootLogbook.Add(new XElement(ns + "Record",
                                    new XElement(ns + "SequenceNo", LogbookXmlHelper.GetNextSequenceNoFromElement(rootLogbook)),
                                    new XElement(ns + "Status", "Inserted"),
                                    new XElement(ns + "Comment", comment),
                                    message));
            }
            else
            {
                // Vi retter her; en sendt besked erstattes af en ny record (Globals.PrepareForSentRec)
                XElement rec = LogbookXmlHelper.GetRecordWithSequenceNo(SequenceNoFromOutside, rootLogbook, ns);
                // A detached copy is taken before rec is changed, so PrepareForSentRec receives
                // the record as it was together with the edited one.
                XElement recOriginal = XElement.Parse(rec.ToString());
                rec.Elements(ns + "Comment").Remove();
                rec.Elements(ns + "StandardMessage").Remove();
                // Comment and StandardMessage are replaced rather than edited; these lines leave
                // the record's other children, such as SequenceNo and Status, untouched.
                rec.Add(new XElement(ns + "Comment", comment), message);
                Globals.PrepareForSentRec(recOriginal, rootLogbook, rec);
            }
            // The whole logbook is written back after the change, and the form then closes.
            LogbookXmlHelper.RemoveEmptyElements(rootLogbook, "Comment");
            LogbookXmlHelper.SaveLogBookXml(rootLogbook);
            Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void EscapeFromUserControl(object sender, EventArgs e)
        {
            Close();
        }

        private void UserControlF1Clicked(object sender, EventArgs e)
        {
            HelpSupport.LoadHelp(Globals.F1STANDARDBESKED);
        }

        private void frmStandardMessage_KeyUp(object sender, KeyEventArgs e)
        {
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
                    UserControlF1Clicked(sender, e);
                    break;
            }
        }

        private void frmStandardMessage_FormClosing(object sender, FormClosingEventArgs e)
        {
            poperror?.Close();
            // An opening frmStart rebuilds its current-logbook view so the new or changed record
            // shows up there.
            if (_frm is frmStart) (_frm as frmStart).SetupCurrentLogbook();
            _frm?.Focus();
        }

        private void tx_GotFocus(object sender, EventArgs e)
        {
            (sender as Control).BackColor = FormSupport.txFocusColor;
        }

        private void tx_LostFocus(object sender, EventArgs e)
        {
            (sender as Control).BackColor = _RememberBackColor;
        }
    }
}
