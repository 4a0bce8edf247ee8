/*
 * Builds or edits the Arrival record of the current logbook XML and files the catch that is not
 * landed in the on-board catch store. On load it looks for the last arrival record that no other
 * record replaces. If there is one, its values fill the form. Otherwise the grid starts from the
 * catch on board after the departure, all marked for landing, and a pending API arrival file may
 * be read in through frmApiDataReader. Saving validates, writes the Arrival element, files the
 * non-landed rows under the record's number, records the harbour as the last arrival and saves the
 * XML.
 */
using Elog.Classes;
using Elog.Interfaces;
using System.Globalization;
using System.Xml.Linq;

namespace Elog
{
    // Ankomst: skipperen registrerer tidspunkt og ankomsthavn, og for fangsten ombord (ombordværende fra afrejsen plus
    // turens fangst) om den landes, beholdes ombord eller opbevares. Det der ikke landes, gemmes i OmbordVærendeFangst
    // under ankomstens SequenceNo (næste afrejse henter det; sletning af ankomsten sletter det). Findes ankomsten
    // allerede, rettes den (en sendt erstattes af en ny record).
    public partial class frmArrival : Form
    {
        private IModel SQL;
        private string connectionString;
        private Form _frm;
        private PopupError poperror;
        private Color _RememberBackColor;
        /// <summary>
        /// The ports offered in cbHavn, in the same order. Saving looks up a harbour's name here by
        /// the code taken from the combo text.
        /// </summary>
        private List<Havn> havne;
        /// <summary>
        /// The arrival record found at load, or null. When it is set, saving edits the record with
        /// its SequenceNo instead of adding a new one.
        /// </summary>
        private XElement savedRec;

        // Sat af frmApiDataReader: indlæst fil
        public bool frmHasImportedData = false;
        public string importedDataFilePath = "";

        XNamespace ns = Globals.ns;
        readonly CultureInfo en = new CultureInfo("en-US");
        /// <summary>
        /// Maps the ActionType codes written to the XML to the texts shown in the Handling column.
        /// ActionType reverses this map, so a row can only be saved when its Handling text is one
        /// of these values.
        /// </summary>
        static readonly Dictionary<string, string> handlinger = new Dictionary<string, string>
        {
            { Globals.LAN, Globals.Landes }, { Globals.ONB, Globals.Beholdes_Ombord }, { Globals.STO, Globals.Opbevares }
        };

        public frmArrival(IModel model, Form frm)
        {
            InitializeComponent();
            _frm = frm;
            SQL = model;
            // The ??= writes an empty string back into the model when its connectionString is
            // null, and the form keeps the same value.
            connectionString = SQL.connectionString ??= "";
            // KeyPreview lets frmArrival_KeyUp see Escape, F10 and F1 even while a grid cell or
            // the combo has the focus.
            KeyPreview = true;
        }

        private void frmArrival_Load(object sender, EventArgs e)
        {
            // The notes box's colour at load is what tx_LostFocus restores on every hooked
            // control, so cbHavn gets this colour back as well.
            _RememberBackColor = txNotes.BackColor;
            txNotes.MaxLength = 60;
            ucDateTime1.FocusColor = FormSupport.txFocusColor;
            ucDateTime1.ErrorColor = FormSupport.txErrorColor;
            ucDateTime1.NextControl = cbHavn;
            ucDateTime1.OnF1Clicked += UserControlF1Clicked;
            ucDateTime1.OnEscClicked += EscapeFromUserControl;
            foreach (Control c in new Control[] { cbHavn, txNotes })
            {
                c.GotFocus += tx_GotFocus;
                c.LostFocus += tx_LostFocus;
            }
            FormSupport.SetupGridDesign(dgvFangst, -1);

            havne = SQL.GetMyPorts();
            cbHavn.Items.AddRange(havne.Select(h => FormSupport.CodeDescriptionFormatter2(h.LoCode, h.Navn)).ToArray());
            ucDateTime1.SetNowDateOnly(true);
            ucDateTime1.SetNowToZero();

            XElement xml = LogbookXmlHelper.Connect();
            // Only a record that still stands counts. A record marked with ReplacedBySequenceNo
            // has been superseded by a later one, and LastOrDefault picks the newest of the rest.
            savedRec = xml?.Descendants(ns + "Record").LastOrDefault(r => r.Elements(ns + "Arrival").Any() && !r.Elements(ns + "ReplacedBySequenceNo").Any());
            if (savedRec != null)
                LoadSaved(savedRec);
            else
            {
                // With no saved arrival, the grid starts from what OnBoardCatches reports for the
                // logbook, with each line marked for landing. A line with no page number of its
                // own takes the logbook's page.
                if (xml != null && xml.Descendants(ns + "Departure").Any())
                {
                    string pageNo = LogbookXmlHelper.GetPageNo(xml);
                    foreach (OnBoardCatch o in LogbookXmlHelper.OnBoardCatches(xml, ns))
                        dgvFangst.Rows.Add(o.FAOKode, o.Farvand, o.EEZ, o.Kg.ToString(), o.Antal == 0 ? "" : o.Antal.ToString(), o.BMS,
                                           string.IsNullOrEmpty(o.LogbldNr) ? pageNo : o.LogbldNr, Globals.Landes);
                }
                // Checking Landing-all runs rbLanding_CheckedChanged when the state changes. That
                // handler makes Handling read-only and sets every row to Landes.
                rbLandingAlt.Checked = true;
                // An API arrival file is offered only for a new arrival. The reader gets this form
                // through arrivalForm and runs modally. If a reader window is already open, Load
                // simply stops here.
                if (Integrations.CRUD.frmApiDataReader.HasFiles(Globals.ApiDataFile_Arrival))
                {
                    if (FormSupport.WindowIsOpen(Globals.frmApiDataReader).opened) return;
                    frmApiDataReader frm = new frmApiDataReader(Globals.ApiDataFile_Arrival);
                    frm.arrivalForm = this;
                    frm.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Fills the form from a stored record: the time, then the harbour, the landing choice and
        /// the lines through LoadArrival, then the storage units and the note.
        /// </summary>
        private void LoadSaved(XElement rec)
        {
            XElement arr = rec.Element(ns + "Arrival");
            LogbookXmlHelper.HandleDateTimeFromXml(ucDateTime1, arr);
            LoadArrival(arr, ns);
            // Opbevaringsenheden står ikke i logbogen, kun ved den opbevarede fangst under ankomstens SequenceNo
            foreach (OnBoardCatch o in SQL.GetOnBoardCatch(Globals.STO).Where(o => o.SequenceNo.ToString() == rec.Element(ns + "SequenceNo").Value))
                if (Row(o.FAOKode, o.Farvand, o.EEZ, o.BMS) is DataGridViewRow row)
                    row.Cells["OpEnhed"].Value = o.OpbevaringsEnhed;
            // Comment is optional in a record, so the note is only set when that element exists.
            if (rec.Elements(ns + "Comment").Any())
                txNotes.Text = FormSupport.CommentFromXML(rec.Element(ns + "Comment").Value);
        }

        // Indlæsning fra API-fil (frmApiDataReader): elementerne uden navnerum, navngivet som i logbogen
        public bool TryLoadArrivalFromXml(string xmlChunk)
        {
            // Text that can't be parsed returns false and leaves the form unchanged. The Arrival
            // element may be the root or nested anywhere, and its own namespace is used for every
            // lookup, so input with or without the logbook namespace reads the same.
            XElement xml;
            try { xml = XElement.Parse(xmlChunk); }
            catch (System.Xml.XmlException) { return false; }
            XElement arr = xml.DescendantsAndSelf().FirstOrDefault(x => x.Name.LocalName == "Arrival");
            if (arr == null) return false;

            XNamespace ins = arr.Name.Namespace;
            XElement d = arr.Element(ins + "DateTime");
            if (d?.Element(ins + "Date") != null)
            {
                // Save writes UTC, and here the time goes through ConvertFromUtcToLocal before it
                // reaches the date control. A missing Hour or Minute counts as 0.
                DateTimeRecord dtr = LogbookXmlHelper.ConvertFromUtcToLocal(new DateTimeRecord(d.Element(ins + "Date").Value, d.Element(ins + "Hour")?.Value ?? "0", d.Element(ins + "Minute")?.Value ?? "0"));
                ucDateTime1.SetDateTime(LogbookXmlHelper.ConvertDateTimeRecordToDateTime(dtr), false);
            }
            LoadArrival(arr, ins);
            // The first Comment anywhere in the chunk becomes the note; without one, the note
            // keeps its text.
            string comment = xml.DescendantsAndSelf().FirstOrDefault(x => x.Name.LocalName == "Comment")?.Value;
            if (comment != null) txNotes.Text = FormSupport.CommentFromXML(comment);
            // Returns true once an Arrival element was found, even if none of its codes matched
            // the form's lists.
            return true;
        }

        // Havn, landingstype og linjerne: en linje der allerede står i gitteret får sin handling, andre tilføjes
        private void LoadArrival(XElement arr, XNamespace ans)
        {
            // The harbour is matched by code. A code not in cbHavn makes FindIndex return -1,
            // which clears the selection.
            string havn = arr.Descendants(ans + "HarbourCode").FirstOrDefault()?.Value;
            if (!string.IsNullOrEmpty(havn))
                cbHavn.SelectedIndex = cbHavn.Items.Cast<string>().ToList().FindIndex(i => FormSupport.GetCodeFromCodeDescription2(i) == havn);
            // The landing choice is set before the lines, because its CheckedChanged handler
            // rewrites Handling on the rows already in the grid; the loop below then gives the
            // rows named in the XML their own action.
            List<XElement> dcs = arr.Elements(ans + "DetailCollection").ToList();
            // NoLanding J selects Ingen. Otherwise, any collection with an ActionType other than
            // LAN selects Delvis, and if there is none, Alt is selected.
            if (arr.Element(ans + "NoLanding")?.Value == "J") rbLandingIngen.Checked = true;
            else if (dcs.Any(dc => dc.Element(ans + "ActionType")?.Value != Globals.LAN)) rbLandingDelvis.Checked = true;
            else rbLandingAlt.Checked = true;

            foreach (XElement dc in dcs)
                foreach (XElement det in dc.Elements(ans + "Detail"))
                {
                    // Area and zone belong to the collection and species to the detail, so a
                    // collection with several details gives one line per detail, all sharing its
                    // area and zone.
                    string art = det.Element(ans + "SpeciesCode")?.Value, farvand = dc.Descendants(ans + "CatchAreaName").FirstOrDefault()?.Value,
                           eez = dc.Descendants(ans + "NationCode").FirstOrDefault()?.Value;
                    bool bms = det.Element(ans + "CatchProperty")?.Value == Globals.BMS;
                    // A missing ActionType counts as LAN. An unknown code leaves handling null,
                    // which falls back to Landes below.
                    handlinger.TryGetValue(dc.Element(ans + "ActionType")?.Value ?? Globals.LAN, out string handling);
                    // A line already in the grid with the same species, area, zone and BMS keeps
                    // its weight and count and only takes the action. Any other line is added as a
                    // new row.
                    DataGridViewRow row = Row(art, farvand, eez, bms);
                    if (row != null)
                        row.Cells["Handling"].Value = handling ?? Globals.Landes;
                    else
                        dgvFangst.Rows.Add(art, farvand, eez, Convert.ToDecimal(det.Element(ans + "Weight")?.Value ?? "0", en).ToString(),
                                           det.Element(ans + "Count")?.Value ?? "", bms, dc.Element(ans + "PageNo")?.Value ?? "", handling ?? Globals.Landes);
                }
        }

        /// <summary>
        /// Both radio buttons in a change raise this event, and only the one being checked acts.
        /// Delvis lets the user set each row's Handling. Alt and Ingen overwrite every row with
        /// Landes or Beholdes_Ombord.
        /// </summary>
        private void rbLanding_CheckedChanged(object sender, EventArgs e)
        {
            if (!(sender as RadioButton).Checked) return;
            Handling.ReadOnly = !rbLandingDelvis.Checked;
            if (rbLandingDelvis.Checked) return;
            foreach (DataGridViewRow row in dgvFangst.Rows)
                row.Cells["Handling"].Value = rbLandingAlt.Checked ? Globals.Landes : Globals.Beholdes_Ombord;
        }

        // Linjen i gitteret for art, farvand, zone og BMS
        private DataGridViewRow Row(string art, string farvand, string eez, bool bms)
        {
            // Values are compared trimmed. A BMS cell holding anything but boolean true counts as
            // false. Only the first matching row is returned, or null if none matches.
            return dgvFangst.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Cell(r, "Art") == art && Cell(r, "Farvand") == farvand && Cell(r, "Eez") == eez && true.Equals(r.Cells["BMS"].Value) == bms);
        }

        private static string Cell(DataGridViewRow row, string col)
        {
            // A null cell reads as an empty string, so a missing value compares equal to an empty
            // one.
            return row.Cells[col].Value?.ToString().Trim() ?? "";
        }

        private string ActionType(DataGridViewRow row)
        {
            // Reverse lookup from the displayed text to the code. When nothing matches, the
            // default pair comes back with a null Key, which FormReady reports as a missing
            // action.
            return handlinger.FirstOrDefault(h => h.Value == Cell(row, "Handling")).Key;
        }

        /// <summary>
        /// Collects every problem in one pass. It first clears earlier marks and the popup, then
        /// adds one popup line per fault and marks the control. It returns false if any check
        /// fails.
        /// </summary>
        private bool FormReady(XElement xml)
        {
            poperror ??= new PopupError(this);
            poperror.ClearClose();
            foreach (Control c in new Control[] { ucDateTime1, cbHavn, dgvFangst })
                FormSupport.ClearError(this, c, toolTip1);

            bool ok = true;
            // This check doesn't stop the others, so the departure comparison below tests xml and
            // Departure again before calling DepartureOf.
            if (xml == null || !xml.Descendants(ns + "Departure").Any()) { ok = false; poperror.AddError("Der er ingen afrejse i logbogen!"); }
            // A year of 1 is taken as an unset date/time. The arrival is compared with the
            // departure after conversion to UTC.
            if (ucDateTime1.CombinedDateTime().Year == 1) { ok = false; FormSupport.SetError(this, ucDateTime1, toolTip1, ""); poperror.AddError("Dato/tid mangler udfyldelse!"); }
            else if (xml != null && xml.Descendants(ns + "Departure").Any() && ucDateTime1.CombinedDateTime().ToUniversalTime() < LogbookXmlHelper.GetDepartureDateTime(DepartureOf(xml)))
            { ok = false; FormSupport.SetError(this, ucDateTime1, toolTip1, ""); poperror.AddError("Ankomst må ikke ligge før afrejse!"); }
            if (cbHavn.SelectedIndex < 0) { ok = false; FormSupport.SetError(this, cbHavn, toolTip1, ""); poperror.AddError("Ankomsthavn mangler udfyldelse!"); }
            // Each row needs a Handling text that ActionType can map back to a code. The row
            // number in the message is one-based.
            foreach (DataGridViewRow row in dgvFangst.Rows)
                if (ActionType(row) == null)
                { ok = false; FormSupport.SetError(this, dgvFangst, toolTip1, ""); poperror.AddError("Handling mangler udfyldelse!", "Fangst ombord, linje " + (row.Index + 1)); }
            return ok;
        }

        private XElement DepartureOf(XElement xml)
        {
            // Last needs a qualifying record to exist, so its callers first check that a Departure
            // is in the logbook.
            return xml.Descendants(ns + "Record").Last(r => r.Elements(ns + "Departure").Any() && !r.Elements(ns + "ReplacedBySequenceNo").Any());
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // EndEdit commits a cell that is still being edited, so the checks and the XML see the
            // typed value.
            dgvFangst.EndEdit();
            XElement rootLogbook = LogbookXmlHelper.Connect();
            if (!FormReady(rootLogbook)) return;

            // Times are stored in UTC: the date gets a Z suffix, and hour and minute are written
            // as two digits. For example, 7:05 UTC becomes Hour 07 and Minute 05.
            DateTime dt = ucDateTime1.CombinedDateTime().ToUniversalTime();
            string havnekode = FormSupport.GetCodeFromCodeDescription2(cbHavn.Text);
            XElement arrival = new XElement(ns + "Arrival",
                                    new XElement(ns + "DateTime",
                                        new XElement(ns + "Date", dt.ToString("yyyy-MM-dd") + "Z"),
                                        new XElement(ns + "Hour", dt.Hour.ToString("00")),
                                        new XElement(ns + "Minute", dt.Minute.ToString("00"))),
                                    new XElement(ns + "ArrivalHarbour",
                                        new XElement(ns + "HarbourName", havne.First(h => h.LoCode == havnekode).Navn),
                                        new XElement(ns + "HarbourCode", havnekode)),
                                    new XElement(ns + "NoLanding", rbLandingIngen.Checked ? "J" : "N"));
            // One DetailCollection is written per grid row, Landes rows included. Count is left
            // out when the cell is empty or 0, because a null child adds nothing to an XElement.
            // CatchProperty is BMS or LSC, from the checkbox.
            foreach (DataGridViewRow row in dgvFangst.Rows)
                arrival.Add(new XElement(ns + "DetailCollection",
                                new XElement(ns + "PageNo", Cell(row, "Logbog")),
                                new XElement(ns + "ActionType", ActionType(row)),
                                new XElement(ns + "CatchArea",
                                    new XElement(ns + "CatchAreaName", Cell(row, "Farvand")),
                                    new XElement(ns + "NationCode", Cell(row, "Eez"))),
                                new XElement(ns + "Detail",
                                    new XElement(ns + "SpeciesCode", Cell(row, "Art")),
                                    new XElement(ns + "Weight", decimal.Parse(Cell(row, "Kg")).ToString(en)),
                                    Cell(row, "AntalStk") == "" || Cell(row, "AntalStk") == "0" ? null : new XElement(ns + "Count", int.Parse(Cell(row, "AntalStk"))),
                                    new XElement(ns + "CatchProperty", true.Equals(row.Cells["BMS"].Value) ? Globals.BMS : Globals.LSC))));
            string comment = FormSupport.CommentToXML(txNotes.Text);

            int seqNo;
            // The record is found again by SequenceNo in the freshly loaded logbook, because
            // savedRec belongs to the copy read at load. If the record is gone, a new one is
            // added.
            XElement rec = savedRec == null ? null : LogbookXmlHelper.GetRecordWithSequenceNo(savedRec.Element(ns + "SequenceNo").Value, rootLogbook, ns);
            if (rec == null)
            {
                // A new record goes at the end with the next number and Status Inserted, in the
                // order SequenceNo, Status, Comment, Arrival, which the edit branch keeps too.
                seqNo = LogbookXmlHelper.GetNextSequenceNoFromElement(rootLogbook);
                rootLogbook.Add(new XElement(ns + "Record",
                                    new XElement(ns + "SequenceNo", seqNo),
                                    new XElement(ns + "Status", "Inserted"),
                                    new XElement(ns + "Comment", comment),
                                    arrival));
            }
            else
            {
                // Vi retter her; en sendt ankomst erstattes af en ny record (Globals.PrepareForSentRec)
                seqNo = int.Parse(rec.Element(ns + "SequenceNo").Value);
                // Catch already filed under this arrival is removed first, so saving again
                // replaces it instead of adding duplicates.
                SQL.DeleteOnBoardCatch(seqNo);
                // A deep copy taken before any change keeps the record as it was, for
                // PrepareForSentRec.
                XElement recOriginal = XElement.Parse(rec.ToString());
                rec.Elements(ns + "Comment").Remove();
                rec.Elements(ns + "Arrival").Remove();
                // The new Comment and Arrival go right after Status, the same place they have in a
                // new record.
                rec.Element(ns + "Status").AddAfterSelf(new XElement(ns + "Comment", comment), arrival);
                Globals.PrepareForSentRec(recOriginal, rootLogbook, rec);
                // If PrepareForSentRec marked the record as replaced, the catch is filed under the
                // replacing record's number, and that is the record LoadSaved picks next time.
                if (rec.Element(ns + "ReplacedBySequenceNo") != null)
                    seqNo = int.Parse(rec.Element(ns + "ReplacedBySequenceNo").Value);
            }

            // Det der ikke landes, er ombord til næste tur (eller opbevaret)
            foreach (DataGridViewRow row in dgvFangst.Rows.Cast<DataGridViewRow>().Where(r => ActionType(r) != Globals.LAN))
                SQL.AddOrUpdateOnBoardCatch(new OnBoardCatch
                {
                    SequenceNo = seqNo,
                    LogbldNr = Cell(row, "Logbog"),
                    FAOKode = Cell(row, "Art"),
                    Farvand = Cell(row, "Farvand"),
                    EEZ = Cell(row, "Eez"),
                    Kg = decimal.Parse(Cell(row, "Kg")),
                    Antal = Cell(row, "AntalStk") == "" ? 0 : int.Parse(Cell(row, "AntalStk")),
                    BMS = true.Equals(row.Cells["BMS"].Value),
                    ActionType = ActionType(row),
                    OpbevaringsEnhed = ActionType(row) == Globals.STO ? Cell(row, "OpEnhed") : ""
                }, "i");
            // frmDeparture preselects this harbour through GetLastArrival for the next trip.
            SQL.AddOrUpdateLastArrival(havnekode);

            LogbookXmlHelper.RemoveEmptyElements(rootLogbook, "Comment");
            LogbookXmlHelper.SaveLogBookXml(rootLogbook);
            // The imported API file is deleted only after a successful save, so closing without
            // saving leaves it for the next time.
            if (frmHasImportedData)
                Utils.FileModificationUtilities.DeleteImportedFile(ref frmHasImportedData, ref importedDataFilePath);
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
            HelpSupport.LoadHelp(Globals.F1Ankomst);
        }

        private void frmArrival_KeyUp(object sender, KeyEventArgs e)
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

        /// <summary>
        /// Runs on every close, including after a save: the popup goes away, and frmStart reloads
        /// the current logbook before it takes the focus back.
        /// </summary>
        private void frmArrival_FormClosing(object sender, FormClosingEventArgs e)
        {
            poperror?.Close();
            if (_frm != null)
            {
                if (_frm is frmStart) (_frm as frmStart).SetupCurrentLogbook();
                _frm.Focus();
            }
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
