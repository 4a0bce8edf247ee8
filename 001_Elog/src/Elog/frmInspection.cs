/*
 * Lets the user record an inspection in the XML logbook, either in port or at sea, depending on
 * whether the logbook already holds an Arrival tag. On load the form sets _InPort, shows the
 * matching group box, wires focus, key and user-control events, picks the Inspection record to
 * show and fills the combos and fields through LoadData. Save first checks the fields in
 * frmInspectionReady, then saveInspection either appends a new Record with the next sequence
 * number or edits the record whose SequenceNo equals currentSeqNo, and writes the whole logbook
 * back. The caller must set loadSaved and currentSeqNo before the form loads, because Load and
 * saveInspection branch on them. Closing the form by any route refreshes the owner form when it is
 * a frmStart.
 */
using Elog.Classes;
using Elog.Interfaces;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Elog
{
    public partial class frmInspection : Form
    {
        /// <summary>
        /// Data model that supplies the nation and port lists; the constructor also reads its
        /// connection string.
        /// </summary>
        private Elog.Interfaces.IModel SQL;
        string connectionString;
        /// <summary>
        /// Owner form; it gets focus on close, and save-and-send calls its send routine.
        /// </summary>
        private Form _frm;
        private Color _RememberBackColor; // Bruges til at gageonto/Ud af Color når focus skifter
        /// <summary>
        /// When true, LoadData fills the controls from the chosen record and saveInspection edits
        /// that record in place instead of appending a new one.
        /// </summary>
        public bool loadSaved { get; set; }
        /// <summary>
        /// Compared as text with each record's SequenceNo; when null, Load takes the first record
        /// that contains an Inspection.
        /// </summary>
        public string currentSeqNo { get; set; }

        /// <summary>
        /// Set once in Load; it decides which group box shows, where focus goes next, what is
        /// validated and which XML shape is written.
        /// </summary>
        private bool _InPort = false;
        GpsSupport gps = new GpsSupport();
        /// <summary>
        /// Filled from the position popup after it closes; ShowGPSListPopup applies them only when
        /// _Latitude is not 999.
        /// </summary>
        private DateTime _SelectedDateTime = DateTime.Now;
        private decimal _Latitude = 0;
        private decimal _Longitude = 0;
        /// <summary>
        /// Port list from LoadPorts, used to find the name that belongs to the arrival harbour
        /// code.
        /// </summary>
        private List<Havn> havne;


        /// <summary>
        /// Inside LoadData the parameter of the same name hides this field, so LoadPorts replacing
        /// the field with the Arrival record does not change the record LoadData reads.
        /// </summary>
        XElement rec;

        /// <summary>
        /// InitializeComponent must run first so that the controls exist before Load wires their
        /// events.
        /// </summary>
        public frmInspection(IModel model, Form frm)
        {
            InitializeComponent();
            _frm = frm;
            SQL = model;
            // The ??= writes "" back into the model when its connection string is null, so the
            // model and this field both end up non-null.
            connectionString = SQL.connectionString ??= "";
        }

        /// <summary>
        /// _InPort and the visible group box are set before LoadData runs, because LoadPorts and
        /// LoadData both branch on _InPort.
        /// </summary>
        private void frmInspection_Load(object? sender, EventArgs e)
        {
            ucDateTime1.SetEnglish();
            ucPosition1.SetEnglish();
            // Overrides the designer's limit of 300, so notes are capped at 60 characters.
            txNotes.MaxLength = 60;

            // Håndter evt location // havn eller til søs
            Point location = new Point(12, 79);
            gbInPort.Visible = false;
            gbAtSea.Visible = false;

            // An Arrival tag anywhere in the logbook puts the form in port mode; otherwise it
            // works in at-sea mode.
            if (LogbookXmlHelper.TagExists("Arrival") == true)
            {
                _InPort = true;
                gbInPort.Location = location;
                gbInPort.Visible = true;
            }
            else
            {
                _InPort = false;
                gbAtSea.Location = location;
                gbAtSea.Visible = true;
            }
            // Saved before any focus handler changes the colour; it is used to restore text boxes
            // and to paint unselected combo items.
            _RememberBackColor = txNotes.BackColor;

            // Lav combobox så den kan tegnes //
            cbPort.DrawMode = DrawMode.OwnerDrawFixed;
            cbNation.DrawMode = DrawMode.OwnerDrawFixed;

            // Datotid fokus der kommer ny datotid
            ucDateTime1.FocusColor = FormSupport.txFocusColor;
            ucDateTime1.ErrorColor = FormSupport.txErrorColor;
            ucDateTime1.OnF1Clicked += UserControlF1Clicked;
            ucDateTime1.OnEscClicked += EscapeFromUserControl;
            ucDateTime1.ControlLostFocus += ucDateTime1_LostFocus;
            ucDateTime1.TextSelection = true;


            // At sea, focus moves on to the position control; in port it moves to the port combo.
            // LoadData runs afterwards and sets the date again.
            if (_InPort == false)
            {
                ucDateTime1.NextControl = ucPosition1;
                ucDateTime1.SetNowMinusTwo();
            }
            else
            {
                ucDateTime1.NextControl = cbPort;
                ucDateTime1.SetNowToZero();
            }

            // Håndter koordinater
            ucPosition1.OnGPSPosClicked += ShowGPSListPopup;
            ucPosition1.ControlLostFocus += ucPositionSet2LostFocus;
            ucPosition1.OnEscClicked += EscapeFromUserControl;
            ucPosition1.OnF1Clicked += UserControlF1Clicked;
            ucPosition1.OnAutomaticPosRequest += ucPositionAutoPos;
            ucPosition1.ErrorColor = FormSupport.txErrorColor;
            ucPosition1.NextControl = txRapportNummer;
            // Håndter lav RapportNummer tekstfelt så det skifter farver når man går ind/ud //
            cbNation.GotFocus += tx_GotFocus;
            cbNation.LostFocus += tx_LostFocus;
            txRapportNummer.GotFocus += tx_GotFocus;
            txRapportNummer.LostFocus += tx_LostFocus;
            txInspektørID.GotFocus += tx_GotFocus;
            txInspektørID.LostFocus += tx_LostFocus;
            txNotes.GotFocus += tx_GotFocus;
            txNotes.LostFocus += tx_LostFocus;


            // Marks English as the current language, to match the SetEnglish calls above.
            pbEngelsk.BorderStyle = BorderStyle.FixedSingle;

            XNamespace ns = $"http://xml.elogbog.internal.jaltanix.dk";
            XElement rootLogbook = LogbookXmlHelper.Connect();
            // With no sequence number, FirstOrDefault gives null when there is no Inspection
            // record; with one, First throws if no Inspection record has that SequenceNo.
            if (currentSeqNo == null)
                rec = rootLogbook.Descendants(ns + "Record").Where(j => j.Descendants(ns + "Inspection").Any()).FirstOrDefault();
            else
                rec = rootLogbook.Descendants(ns + "Record").Where(j => j.Descendants(ns + "Inspection").Any() && j.Descendants(ns + "SequenceNo").First().Value == currentSeqNo).First();

            LoadData(rec);
        }

        /// <summary>
        /// Switches every caption to Danish; "&amp;&amp;" shows a literal ampersand and a single
        /// "&amp;" marks the keyboard mnemonic.
        /// </summary>
        private void pbDansk_Click(object sender, EventArgs e)
        {
            pbEngelsk.BorderStyle = BorderStyle.None;
            pbDansk.BorderStyle = BorderStyle.FixedSingle;

            Text = "Inspektion";
            gbDateTime.Text = "Dato Tid";
            label3.Text = "Dato && tid";
            gbInPort.Text = "I havn";
            label1.Text = "Havn";
            gbAtSea.Text = "Til søs";
            gbInspector.Text = "Inspektør";
            label4.Text = "Rapport nummer";
            label2.Text = "Inspektør identifikation";
            label7.Text = "Nation";
            btnSaveTransmit.Text = "Gem && &Send";
            btnSave.Text = "&Gem";
            btnClose.Text = "&Luk";
            gbNoter.Text = "Kommentar (Evt.)";

            ucDateTime1.SetDanish();
            ucPosition1.SetDanish();
        }

        /// <summary>
        /// Restores the English captions for the same set of controls that pbDansk_Click changes
        /// and moves the flag border back.
        /// </summary>
        private void pbEngelsk_Click(object sender, EventArgs e)
        {
            pbEngelsk.BorderStyle = BorderStyle.FixedSingle;
            pbDansk.BorderStyle = BorderStyle.None;

            Text = "Inspection";
            gbDateTime.Text = "Date Time";
            label3.Text = "Date && time";
            gbInPort.Text = "In Port";
            label1.Text = "Port";
            gbAtSea.Text = "At sea";
            gbInspector.Text = "Inspector";
            label4.Text = "Report number";
            label2.Text = "Inspector Identification";
            label7.Text = "Nation";
            btnSaveTransmit.Text = "Save && S&end";
            btnSave.Text = "&Save";
            btnClose.Text = "&Close";
            gbNoter.Text = "Notes (Optionally)";

            ucDateTime1.SetEnglish();
            ucPosition1.SetEnglish();
        }

        
        /// <summary>
        /// Always refills both lists and resets the date; the stored values are loaded only when
        /// loadSaved is true, and they replace those defaults.
        /// </summary>
        private void LoadData(XElement rec)
        {
            XNamespace ns = $"http://xml.elogbog.internal.jaltanix.dk";
            LoadNationer();
            LoadPorts();
            ucDateTime1.SetNowDateOnly(true);

            if (loadSaved == true)
            {
                LogbookXmlHelper.HandleAnyDateTimeToUserControl(ucDateTime1, "EventDateTime", rec);

                // Hvis der er Arrival så brug IND i havn mode
                if (_InPort == true)
                {
                    // Setting Text on a DropDownList combo selects the item whose text matches
                    // exactly.
                    cbPort.Text = rec.Descendants(ns + "HarbourName").First().Value;
                }
                else
                {
                    // Parsed with en-US, so a stored "55.5" reads as 55.5 whatever the Windows
                    // culture is; saveInspection writes edits with the same culture.
                    var latitude = Convert.ToDecimal(rec.Descendants(ns + "Inspection").Descendants(ns + "Latitude").First().Value, new System.Globalization.CultureInfo("en-US"));
                    var longitude = Convert.ToDecimal(rec.Descendants(ns + "Inspection").Descendants(ns + "Longitude").First().Value, new System.Globalization.CultureInfo("en-US"));

                    ucPosition1.DecimalPosition(latitude, longitude);
                }

                txRapportNummer.Text = rec.Descendants(ns + "ReportID").First().Value;
                txInspektørID.Text = rec.Descendants(ns + "InspectorID").First().Value;


                if (_InPort == true)
                {
                    cbNation.Visible = true;
                    label7.Visible = true;
                    // Builds "ISO3 - name" for the stored NationCode; FirstOrDefault gives null
                    // when the code is not in the nation list.
                    cbNation.Text = SQL.GetMyNations().Where(i => i.ISO3Code == rec.Descendants(ns + "NationCode").First().Value).Select(x => x.ISO3Code + " - " + x.Navn).FirstOrDefault();
                }
                else
                {
                    label7.Visible = false;
                    cbNation.Visible = false;
                }
                // Comment is optional; when present it goes through CommentFromXML before it is
                // shown.
                if (rec.Descendants(ns + "Comment").Any())
                    txNotes.Text = FormSupport.CommentFromXML(rec.Descendants(ns + "Comment").First().Value);
            }

        }

        /// <summary>
        /// Clears and refills the nation combo; it is also called after the nation lookup dialog so
        /// that changes there show up.
        /// </summary>
        private void LoadNationer()
        {
            List <Nation> nationer = SQL.GetMyNations();
            int i = 0;
            int indeksvalgtpost = -1;

            cbNation.Items.Clear();
            foreach (var s in nationer)
            {
                // Den rigtige formatering skal på i evt optag tråde her.
                cbNation.Items.Add(FormSupport.CodeDescriptionFormatter(s.ISO3Code, s.Navn));
                i++;

            }

            // -1 leaves no nation selected, so in port the user must pick one before validation
            // passes.
            cbNation.SelectedIndex = indeksvalgtpost;

        }

        /// <summary>
        /// Refills the port combo; a null list leaves it empty. In port mode it then preselects the
        /// harbour from the Arrival record.
        /// </summary>
        private void LoadPorts()  // Muligvis en forsinkelse her ved optræk
        {
            havne = SQL.GetMyPorts();

            cbPort.Items.Clear();
            if (havne != null)
            {
                foreach (var h in havne)
                {
                    // Den rigtige formatering skal på i evt optag tråde her.
                    cbPort.Items.Add(FormSupport.CodeDescriptionFormatter2(h.LoCode, h.Navn));
                }
            }

            // Hvid der er havninden for en sætter den på
            if (_InPort == true)
            {
                if (LogbookXmlHelper.TagExists("Arrival") == true)
                {
                    XNamespace ns = $"http://xml.elogbog.internal.jaltanix.dk";
                    XElement rootLogbook = LogbookXmlHelper.Connect();
                    // Takes the first Record with an Arrival; the string cast gives null when no
                    // HarbourCode exists, and harbourName is null when the code is not in the port
                    // list.
                    rec = rootLogbook.Descendants(ns + "Record").Where(j => j.Descendants(ns + "Arrival").Any()).FirstOrDefault();
                    var harbours = rec.Descendants(ns + "ArrivalHarbour").ToList();
                    var harbourCode = (string)harbours.Descendants(ns + "HarbourCode").FirstOrDefault();

                    string harbourName = havne.Where(havn => havn.LoCode == harbourCode).Select(havn => havn.Navn).FirstOrDefault();
                    cbPort.Text = FormSupport.CodeDescriptionFormatter2((harbourCode), harbourName);
                }
            }
        }

        /// <summary>
        /// The button is disabled to block a second click; the inspection is saved before the
        /// owner's send runs, so the new record is already in the logbook file.
        /// </summary>
        private void btnSaveTransmit_Click(object sender, EventArgs e)
        {
            if (frmInspectionReady() == true)
            {
                btnSaveTransmit.Enabled = false;
                this.saveInspection();
                (_frm as frmStart).DelegateClickbtnSend();
                FormClose();
            }
        }

        /// <summary>
        /// Validates and saves without sending; a failed check leaves the form open with the error
        /// shown on the failing control.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (frmInspectionReady() == true)
            {
                this.saveInspection();
                FormClose();
            }
        }

        /// <summary>
        /// Gathers the field values, then either appends a new Record or edits the current one, and
        /// finally writes the whole logbook.
        /// </summary>
        private void saveInspection()
        {
            ClearInvolvedErrorsinParts();
            DateTime EventDateTimeLocal = ucDateTime1.CombinedDateTime();
            DateTime EventDateTimeUTC;
            // ToUniversalTime treats a Local or Unspecified value as local time; the stored Date
            // gets a "Z" suffix, and Hour and Minute are also UTC.
            EventDateTimeUTC = EventDateTimeLocal.ToUniversalTime();
            decimal Latitude = ucPosition1.LatitudeDecimalDegree;
            decimal Longitude = ucPosition1.LongitudeDecimalDegree;
            String harbourName = cbPort.Text;
            String harbourCode = "";
            String harbourCountry = "";

            // Harbour code is the text between the brackets: "Port (ABCDE)" gives idx 5 and idx2
            // 11, so Substring(6, 5) is "ABCDE". First throws if that code is not in the port
            // list.
            int idx = cbPort.Text.IndexOf("(");
            int idx2 = cbPort.Text.IndexOf(")");
            if (idx != -1 && idx2 != -1)
            {
                harbourCode = cbPort.Text.Substring(idx + 1, idx2 - 1 - idx);
                harbourCountry = SQL.GetMyPorts().Where(i => i.LoCode == harbourCode).Select(j => j.ISO3Code).First();
            }

            string reportNumber = txRapportNummer.Text.Trim();
            string inspectorIdentification = txInspektørID.Text.Trim();
            // Reduces the "code - name" text in the nation combo to its code part.
            string nationCode = FormSupport.GetCodeFromCodeDescription(cbNation.Text);
            string notes = txNotes.Text.Trim();

            XNamespace ns = $"http://xml.elogbog.internal.jaltanix.dk";
            XElement rootLogbook = LogbookXmlHelper.Connect();

            int sekvensnummer = 0;

            XElement recOriginal = null;

            if (loadSaved == false)
            {
                // A new record gets the next sequence number and the status Inserted.
                sekvensnummer = LogbookXmlHelper.GetNextSequenceNo();

                // Wau skriv den nu ind i logbogen så //

                if (_InPort == true)
                {
                    // In port the Inspection holds a Harbour element with code, nation and the
                    // full combo text as name, and NationCode appears again at Inspection level.
                    rootLogbook.Add(new XElement(ns + "Record", new XElement(ns + "SequenceNo", sekvensnummer),
                                                          new XElement(ns + "Status", "Inserted"),
                                                          new XElement(ns + "Comment", FormSupport.CommentToXML(notes)),
                                                          new XElement(ns + "Inspection",
                                                              new XElement(ns + "EventDateTime",
                                                                  new XElement(ns + "Date", EventDateTimeUTC.ToString("yyyy-MM-dd") + "Z"),
                                                                  new XElement(ns + "Hour", EventDateTimeUTC.Hour),
                                                                  new XElement(ns + "Minute", EventDateTimeUTC.Minute)),
                                                              new XElement(ns + "Harbour",
                                                                      new XElement(ns + "HarbourCode", harbourCode),
                                                                      new XElement(ns + "NationCode", nationCode),
                                                                      new XElement(ns + "HarbourName", harbourName)),
                                                              new XElement(ns + "ReportID", reportNumber),
                                                              new XElement(ns + "InspectorID", inspectorIdentification),
                                                              new XElement(ns + "NationCode", nationCode))));
                }
                else
                {
                    // At sea a Position element holds Longitude and Latitude; XElement writes
                    // decimals in invariant form, so the separator is always a point.
                    rootLogbook.Add(new XElement(ns + "Record", new XElement(ns + "SequenceNo", sekvensnummer),
                                                          new XElement(ns + "Status", "Inserted"),
                                                          new XElement(ns + "Comment", FormSupport.CommentToXML(notes)),
                                                          new XElement(ns + "Inspection",
                                                              new XElement(ns + "EventDateTime",
                                                                  new XElement(ns + "Date", EventDateTimeUTC.ToString("yyyy-MM-dd") + "Z"),
                                                                  new XElement(ns + "Hour", EventDateTimeUTC.Hour),
                                                                  new XElement(ns + "Minute", EventDateTimeUTC.Minute)),
                                                              new XElement(ns + "Position",
                                                                      new XElement(ns + "Longitude", Longitude),
                                                                      new XElement(ns + "Latitude", Latitude)),
                                                              new XElement(ns + "ReportID", reportNumber),
                                                              new XElement(ns + "InspectorID", inspectorIdentification),
                                                              new XElement(ns + "NationCode", nationCode))));
                }
            }
            else
            {
                // Vi retter her //
                DateTime EventDateTimeUTC3 = ucDateTime1.CombinedDateTime().ToUniversalTime();
                // First throws if no record has currentSeqNo, and also if a record before the
                // match lacks a SequenceNo.
                rec = rootLogbook.Descendants(ns + "Record").Where(i => i.Descendants(ns + "SequenceNo").First().Value == currentSeqNo).First();
                // A deep copy made by printing and parsing, taken before any change, so
                // PrepareForSentRec receives the record both as it was and as edited.
                recOriginal = XElement.Parse(rec.ToString());

                // Updates the existing Comment in place, or adds a new Comment element when the
                // record has none yet.
                if (rec.Descendants(ns + "Comment").Any())
                    rec.Descendants(ns + "Comment").First().Value = FormSupport.CommentToXML(txNotes.Text.Trim());
                else
                    rec.Add(new XElement(ns + "Comment", txNotes.Text.Trim()));

                rec.Descendants(ns + "Inspection").Descendants(ns + "Date").First().Value = EventDateTimeUTC3.ToString("yyyy-MM-dd") + "Z";
                rec.Descendants(ns + "Inspection").Descendants(ns + "Hour").First().Value = EventDateTimeUTC3.Hour.ToString();
                rec.Descendants(ns + "Inspection").Descendants(ns + "Minute").First().Value = EventDateTimeUTC3.Minute.ToString();

                if (_InPort == true)
                {
                    // The name gets the whole combo text, code brackets included, which is the
                    // same form used for new records.
                    rec.Descendants(ns + "Inspection").Descendants(ns + "HarbourName").First().Value = cbPort.Text.Trim();
                    if (idx != -1 && idx2 != -1)
                    {
                        harbourCode = cbPort.Text.Substring(idx + 1, idx2 - 1 - idx);
                        harbourCountry = SQL.GetMyPorts().Where(i => i.LoCode == harbourCode).Select(j => j.ISO3Code).First();
                    }
                    rec.Descendants(ns + "Inspection").Descendants(ns + "HarbourCode").First().Value = harbourCode;
                    // Updates every NationCode under the Inspection, which covers both the Harbour
                    // one and the Inspection-level one.
                    foreach (XElement nationElement in rec.Descendants(ns + "Inspection").Descendants(ns + "NationCode")) nationElement.Value = nationCode;
                }
                else
                {
                    // Written with en-US so that LoadData's en-US parse reads the value back
                    // unchanged.
                    rec.Descendants(ns + "Inspection").Descendants(ns + "Longitude").First().Value = Longitude.ToString(new System.Globalization.CultureInfo("en-US"));
                    rec.Descendants(ns + "Inspection").Descendants(ns + "Latitude").First().Value = Latitude.ToString(new System.Globalization.CultureInfo("en-US"));
                }

                rec.Descendants(ns + "Inspection").Descendants(ns + "InspectorID").First().Value = inspectorIdentification;
                rec.Descendants(ns + "Inspection").Descendants(ns + "ReportID").First().Value = reportNumber;

                // Bruges til at håndtere modifcere recs
                Globals.PrepareForSentRec(recOriginal, rootLogbook, rec);
            }

            // Runs after both branches, just before the whole logbook is written back to disk.
            LogbookXmlHelper.RemoveEmptyElements(rootLogbook, "Comment");
            LogbookXmlHelper.SaveLogBookXml(rootLogbook);
        }


        /// <summary>
        /// Called at the start of both validation and save, so an error tooltip left from an
        /// earlier attempt does not stay on a control that is now valid.
        /// </summary>
        private void ClearInvolvedErrorsinParts()
        {
            FormSupport.ClearError(this, cbPort, toolTip1);
            FormSupport.ClearError(this, ucPosition1, toolTip1);
            FormSupport.ClearError(this, ucDateTime1, toolTip1);
            FormSupport.ClearError(this, txRapportNummer, toolTip1);
            FormSupport.ClearError(this, txInspektørID, toolTip1);
            FormSupport.ClearError(this, cbNation, toolTip1);


        }



        /// <summary>
        /// Checks in a fixed order (location, date, report, inspector, then nation only in port);
        /// the first failure marks that control and returns false, so only one error shows at a
        /// time.
        /// </summary>
        private bool frmInspectionReady()
        {
            ClearInvolvedErrorsinParts();

            bool f;

            if (_InPort == true)
                f = !string.IsNullOrEmpty(cbPort.SelectedItem?.ToString());
            else
                f = ucPosition1.HasValidPosition();

            if (f == true)
            {
                // CombinedDateTime giving year 1 is taken to mean a missing or wrong date.
                if (ucDateTime1.CombinedDateTime().Year != 1)
                {
                    if (!string.IsNullOrEmpty(txRapportNummer.Text.Trim()))
                    {
                        if (!string.IsNullOrEmpty(txInspektørID.Text.Trim()))
                        {
                            if (_InPort == false || !string.IsNullOrEmpty(cbNation.SelectedItem?.ToString()))
                            {
                                return true;
                            }
                            else
                                FormSupport.SetError(this, cbNation, toolTip1, "Ingen valgt nation");
                        }
                        else
                            FormSupport.SetError(this, txInspektørID, toolTip1, "Ingen inspektør");
                    }
                    else
                        FormSupport.SetError(this, txRapportNummer, toolTip1, "Ingen rapport");
                }
                else
                    FormSupport.SetError(this, ucDateTime1, toolTip1, "Forkert eller ingen dato");
                return false;

            }
            else
            {
                if (_InPort == true)
                    FormSupport.SetError(this, cbPort, toolTip1, "Forkert eller ingen havn");
                else
                    FormSupport.SetError(this, ucPosition1, toolTip1, "Forkert eller ingen position");
                return false;
            }
        }


        private void btnClose_Click(object sender, EventArgs e)
        {
            FormClose();
        }

        private void FormClose()
        {
            Close();
        }

        /// <summary>
        /// Escape closes, F10 saves after validation, F1 opens help; Enter moves focus according to
        /// the control that raised the event.
        /// </summary>
        private void Inspection_KeyUp(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyCode;
            Control? control = sender as Control;

            FormSupport.Dp(control.Name);
            switch (key)
            {
                case Keys.Escape:
                    e.Handled = true;
                    FormClose();
                    break;

                case Keys.F10:
                    e.Handled = true;
                    btnSave_Click(this, e);
                    break;

                case Keys.F1:
                    e.Handled = true;
                    UserControlF1Clicked(sender, e);
                    break;

                // Enter is marked handled and its key press suppressed so the control does not
                // also act on it.
                case Keys.Enter:

                    e.Handled = true;
                    e.SuppressKeyPress = true;

                    switch (control.Name)
                    {
                        case "cbPort":
                            {
                                SelectNextControl((Control)sender, true, true, true, true);
                                break;
                            }
                        case "txRapportNummer":
                        case "txInspektørID":
                            {
                                {
                                    SelectNextControl((Control)sender, true, true, true, true);
                                    break;
                                }
                            }

                        // Nation is the last field, so Enter jumps straight to the save-and-send
                        // button.
                        case "cbNation":
                            {
                                btnSaveTransmit.Focus();
                                break;
                            }
                        // Notes are multiline, so plain Enter adds a line break and only
                        // Ctrl+Enter moves focus on.
                        case "txNotes":
                            {
                                if (e.Control)
                                    SelectNextControl((Control)sender, true, true, true, true);
                                break;
                            }
                    }

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns at once if a nation window is already open; after the modal dialog the list is
        /// reloaded, which clears the current selection, and focus returns to the combo.
        /// </summary>
        private void pbNationLookup_Click(object sender, EventArgs e)
        {
            if (FormSupport.WindowIsOpen("frmNation").Item2)
                return;

            frmNation frm = new frmNation(SQL, this);
            frm.ShowDialog();
            LoadNationer();
            cbNation.Focus();

        }

        /// <summary>
        /// At sea, leaving the date asks GpsSupport for a position that fits the new time; in port,
        /// focus goes to the port combo.
        /// </summary>
        private void ucDateTime1_LostFocus(object sender, EventArgs e)
        {

            if (_InPort == false)
                gps.AutoPos(ucDateTime1, ucPosition1);
            else
                cbPort.Focus();
        }

        /// <summary>
        /// Index is -1 when there is no item to draw, and nothing is painted then. The selected
        /// item gets the focus colour, the others the remembered background, and the text starts at
        /// the top-left of the item bounds.
        /// </summary>
        private void ComboBoxDrawItem(object sender, DrawItemEventArgs e)
        {

            if (e.Index > -1)
            {
                e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias; // Valgt da denne OwnerDrawFixed letter bogstaverne op

                ComboBox comboBox = (ComboBox)sender;

                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    e.Graphics.FillRectangle(new SolidBrush(FormSupport.txFocusColor), e.Bounds);
                }
                else
                {
                    e.Graphics.FillRectangle(new SolidBrush(_RememberBackColor), e.Bounds);
                }
                e.Graphics.DrawString(comboBox.Items[e.Index].ToString(), e.Font, new SolidBrush(SystemColors.WindowText), new Point(e.Bounds.X, e.Bounds.Y));
            }
        }

        /// <summary>
        /// Checks the entered position against the entered time with arguments 10 and 1; only a
        /// Fejl result sets an error, and any other result leaves the control unchanged.
        /// </summary>
        private void ucPositionSet2LostFocus(object? sender, EventArgs e)
        {
            FormSupport.Dp("Position Lost Focus");
            var result = GpsSupport.ErIndenforAfstand(ucDateTime1.CombinedDateTime(), 10, 1, ucPosition1.LatitudeDecimalDegree, ucPosition1.LongitudeDecimalDegree);
            FormSupport.Dp($"Svar: {result.ToString()}");
            if (result == GpsSupport.IndenForAfstandSvar.Fejl)
                ucPosition1.SetError("Position svare ikke til tidspunkt.\r\nBrug evt F2 til at åbne positionsliste.");
        }

        private void EscapeFromUserControl(object? sender, EventArgs e)
        {
            FormClose();
        }

        /// <summary>
        /// F1 from any field or user control opens the same help topic.
        /// </summary>
        private void UserControlF1Clicked(object? sender, EventArgs e)
        {
            HelpSupport.LoadHelp("21. Inspektion");
        }

        /// <summary>
        /// Same GPS lookup as on leaving the date, but started from the position control.
        /// </summary>
        private void ucPositionAutoPos(object? sender, EventArgs e)
        {
            gps.AutoPos(ucDateTime1, ucPosition1);
        }

        /// <summary>
        /// Paints the control that got focus with the shared focus colour; tx_LostFocus puts the
        /// remembered background back.
        /// </summary>
        private void tx_GotFocus(object? sender, EventArgs e)
        {
            Control? control = sender as Control;
            control.BackColor = FormSupport.txFocusColor;
        }


        private void tx_LostFocus(object? sender, EventArgs e)
        {
            Control? control = sender as Control;
            control.BackColor = _RememberBackColor;
        }

        private void tx_NumeriskKeyPress(object? sender, KeyPressEventArgs e)
        {
            if (!(char.IsDigit(e.KeyChar)) && !(char.IsControl(e.KeyChar)))
            {
                e.KeyChar = (char)0;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Returns if a position popup is already open; otherwise it shows one for the current date
        /// and 10 days back, and reads the choice inside the using block, before the popup is
        /// disposed.
        /// </summary>
        private void ShowGPSListPopup(object? sender, EventArgs e)
        {
            FormSupport.Dp("Du har trykker på F2");
            Control? control = sender as ucPosition;

            if (FormSupport.WindowIsOpen("PopupPosition").Item2)
                return;

            DateTime dt = ucDateTime1.CombinedDateTime();
            DateTime FindLastPosition = DateTime.MinValue;
            int DaysBackFromDate = 10;

            using (PopupPosition form = new PopupPosition(dt, FindLastPosition, DaysBackFromDate))
            {
                form.ShowDialog();
                _SelectedDateTime = form.SelectedDateTime;
                _Latitude = form.SelectedLatitude;
                _Longitude = form.SelectedLongitude;
            }

            // A latitude of 999 from the popup means nothing is applied; otherwise both the date
            // and the position controls take the selected values.
            if (_Latitude != 999)
            {
                ucDateTime1.SetDateTime(_SelectedDateTime, false);
                ucPosition1.DecimalPosition(_Latitude, _Longitude);
            }


        }
        /// <summary>
        /// Runs for every way of closing (button, Escape, after save); a frmStart owner reloads its
        /// current logbook so new or edited records show.
        /// </summary>
        private void frmInspection_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_frm != null)
            {
                if (_frm is frmStart)
                    ((frmStart)_frm).SetupCurrentLogbook();
                _frm.Focus();
            }
        }



    }

}
