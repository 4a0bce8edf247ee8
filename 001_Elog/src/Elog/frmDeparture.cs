/*
 * Builds or edits the Departure record that starts the current logbook XML. On load it fills the
 * lists from the model. If the caller set loadSaved and a standing departure exists, it reads that
 * record back; otherwise it preselects the last arrival harbour, lists the catch still on board
 * and may read a pending API departure file. Saving validates the form, builds one Departure
 * element and either creates a new logbook with it as record 0 or swaps it into the existing
 * record. Each combo and checklist index matches the list it was filled from, and DepartureElement
 * relies on that.
 */
using Elog.Classes;
using Elog.Interfaces;
using System.Globalization;
using System.Xml.Linq;

namespace Elog
{
    // Afrejse: skipperen registrerer tidspunkt, afrejsehavn, fartøjsfører, forventet aktivitet, redskaberne ombord og
    // fangsten der er ombord fra sidste tur (OmbordVærendeFangst). Afrejsen er Record 0 i en ny currentlogbook.xml;
    // er der allerede en logbog (loadSaved), rettes den gemte afrejse (en sendt erstattes af en ny record).
    public partial class frmDeparture : Form
    {
        private IModel SQL;
        private string connectionString;
        private Form _frm;
        private PopupError poperror;
        private Color _RememberBackColor;
        /// <summary>
        /// When true, Load does not offer an API departure file.
        /// </summary>
        private readonly bool _fraDeklarationer;   // åbnet fra deklarationslisten for at rette
        private List<Havn> havne;
        /// <summary>
        /// The masters in cbMaster order. DepartureElement takes førere[cbMaster.SelectedIndex], so
        /// the combo and this list must stay filled in the same order.
        /// </summary>
        private List<VesselFoerer> førere;
        private List<FiskeriAktivitet> aktiviteter;
        /// <summary>
        /// The gears in clbRedskaber order. Checked indices index this list both when saving and in
        /// CheckGears.
        /// </summary>
        private List<MineRedskaber> mineRedskaber;

        // Sat af kaldende form (frmStart: ny eller ret afrejse; frmApiDataReader: indlæst fil)
        public string version = "";
        public DataGridView dgvDec;
        /// <summary>
        /// Set to true by the caller to edit. Load resets it to false when no standing departure
        /// exists, and btnSave then builds a new logbook instead of reading the file.
        /// </summary>
        public bool loadSaved = false;
        public bool frmHasImportedData = false;
        public string importedDataFilePath = "";

        XNamespace ns = Globals.ns;
        readonly CultureInfo en = new CultureInfo("en-US");

        public frmDeparture(IModel model, Form frm, bool fraDeklarationer)
        {
            InitializeComponent();
            _frm = frm;
            SQL = model;
            _fraDeklarationer = fraDeklarationer;
            // The ??= writes an empty string into the model when its connectionString is null.
            connectionString = SQL.connectionString ??= "";
            // KeyPreview lets frmDeparture_KeyUp see Escape, F10 and F1 whichever control has the
            // focus.
            KeyPreview = true;
        }

        private void frmDeparture_Load(object sender, EventArgs e)
        {
            _RememberBackColor = txNotes.BackColor;
            txNotes.MaxLength = 60;
            ucDateTime1.FocusColor = FormSupport.txFocusColor;
            ucDateTime1.ErrorColor = FormSupport.txErrorColor;
            ucDateTime1.NextControl = cbHavn;
            ucDateTime1.OnF1Clicked += UserControlF1Clicked;
            ucDateTime1.OnEscClicked += EscapeFromUserControl;
            foreach (Control c in new Control[] { cbHavn, cbMaster, cbAktivitet, clbRedskaber, txNotes })
            {
                c.GotFocus += tx_GotFocus;
                c.LostFocus += tx_LostFocus;
            }
            FormSupport.SetupGridDesign(dgvFangst, -1);

            havne = SQL.GetMyPorts();
            cbHavn.Items.AddRange(havne.Select(h => FormSupport.CodeDescriptionFormatter2(h.LoCode, h.Navn)).ToArray());
            // A null master or gear list becomes an empty one, leaving the combo or checklist
            // empty. The activity list is used as returned.
            førere = SQL.GetVesselMasterList() ?? new List<VesselFoerer>();
            cbMaster.Items.AddRange(førere.Select(m => m.Navn).ToArray());
            aktiviteter = SQL.GetAllFishingActivities();
            cbAktivitet.Items.AddRange(aktiviteter.Select(a => FormSupport.CodeDescriptionFormatter(a.Kode, a.Tekst)).ToArray());
            mineRedskaber = SQL.GetMyGears() ?? new List<MineRedskaber>();
            // Each gear is shown as its code and description followed by its named parameters; see
            // GearText.
            clbRedskaber.Items.AddRange(mineRedskaber.Select(r => GearText(r)).ToArray());

            ucDateTime1.SetNowDateOnly(true);
            ucDateTime1.SetNowToZero();

            // The logbook is read only when editing was asked for.
            XElement rec = loadSaved ? DepartureRecord(LogbookXmlHelper.Connect()) : null;
            if (rec != null)
                LoadSaved(rec);
            else
            {
                loadSaved = false;
                // A new departure starts from the harbour frmArrival last saved as an arrival. The
                // grid lists all stored on-board catch with its page numbers, and save writes
                // these lines with ActionType ONB.
                SelectItem(cbHavn, SQL.GetLastArrival(), FormSupport.GetCodeFromCodeDescription2);
                foreach (OnBoardCatch o in SQL.GetOnBoardCatch())
                    dgvFangst.Rows.Add(o.FAOKode, o.Farvand, o.EEZ, o.Kg.ToString(), o.Antal == 0 ? "" : o.Antal.ToString(), o.BMS, o.LogbldNr);
                // When opened from the declarations list, the form only edits and skips API
                // import. Otherwise a pending file is offered modally with this form as depForm,
                // and Load stops here if a reader window is already open.
                if (!_fraDeklarationer && Integrations.CRUD.frmApiDataReader.HasFiles(Globals.ApiDataFile_Departure))
                {
                    if (FormSupport.WindowIsOpen(Globals.frmApiDataReader).opened) return;
                    frmApiDataReader frm = new frmApiDataReader(Globals.ApiDataFile_Departure);
                    frm.depForm = this;
                    frm.ShowDialog();
                }
            }
        }

        // Den gældende afrejse: den der ikke er erstattet af en nyere
        private XElement DepartureRecord(XElement xml)
        {
            // The newest Departure record without ReplacedBySequenceNo. It is null for a null
            // logbook or when no departure still stands.
            return xml?.Descendants(ns + "Record").LastOrDefault(r => r.Elements(ns + "Departure").Any() && !r.Elements(ns + "ReplacedBySequenceNo").Any());
        }

        private void LoadSaved(XElement rec)
        {
            XElement dep = rec.Element(ns + "Departure");
            LogbookXmlHelper.HandleDateTimeFromXml(ucDateTime1, dep);
            SelectItem(cbHavn, dep.Element(ns + "DepartureHarbour")?.Element(ns + "HarbourCode")?.Value, FormSupport.GetCodeFromCodeDescription2);
            // The master is matched by exact name. A name not in the list, or no name at all,
            // gives -1 and no selection.
            cbMaster.SelectedIndex = cbMaster.Items.IndexOf(dep.Element(ns + "Master")?.Value ?? "");
            SelectItem(cbAktivitet, dep.Element(ns + "AnticipatedActivity")?.Value, FormSupport.GetCodeFromCodeDescription);
            // Gears and lines are read here with the logbook namespace; the same helpers read API
            // input with that input's own namespace.
            CheckGears(dep.Elements(ns + "FishingGear"), ns);
            AddDetailLines(dep.Elements(ns + "DetailCollection"), ns);
            if (rec.Elements(ns + "Comment").Any())
                txNotes.Text = FormSupport.CommentFromXML(rec.Element(ns + "Comment").Value);
        }

        // Indlæsning fra API-fil (frmApiDataReader): elementerne uden navnerum, navngivet som i logbogen
        public bool TryLoadDepartureFromXml(string xmlChunk)
        {
            // Text that can't be parsed returns false. The Departure element can be the root or
            // nested, and its own namespace is used for every lookup.
            XElement xml;
            try { xml = XElement.Parse(xmlChunk); }
            catch (System.Xml.XmlException) { return false; }
            XElement dep = xml.DescendantsAndSelf().FirstOrDefault(x => x.Name.LocalName == "Departure");
            if (dep == null) return false;

            XNamespace ins = dep.Name.Namespace;
            XElement d = dep.Element(ins + "DateTime");
            if (d?.Element(ins + "Date") != null)
            {
                // Save writes UTC, and here the time goes through ConvertFromUtcToLocal. A missing
                // Hour or Minute counts as 0.
                DateTimeRecord dtr = LogbookXmlHelper.ConvertFromUtcToLocal(new DateTimeRecord(d.Element(ins + "Date").Value, d.Element(ins + "Hour")?.Value ?? "0", d.Element(ins + "Minute")?.Value ?? "0"));
                ucDateTime1.SetDateTime(LogbookXmlHelper.ConvertDateTimeRecordToDateTime(dtr), false);
            }
            // Each field is set only if the file has it, so the others keep what Load put there. A
            // code or name not in the lists clears that selection.
            string havn = dep.Descendants(ins + "HarbourCode").FirstOrDefault()?.Value;
            if (havn != null) SelectItem(cbHavn, havn, FormSupport.GetCodeFromCodeDescription2);
            string master = dep.Element(ins + "Master")?.Value;
            if (master != null) cbMaster.SelectedIndex = cbMaster.Items.IndexOf(master);
            string act = dep.Element(ins + "AnticipatedActivity")?.Value;
            if (act != null) SelectItem(cbAktivitet, act, FormSupport.GetCodeFromCodeDescription);
            // Gears are only ever checked here, never unchecked. Detail lines are appended after
            // the on-board catch already listed, not merged with it.
            CheckGears(dep.Elements(ins + "FishingGear"), ins);
            AddDetailLines(dep.Elements(ins + "DetailCollection"), ins);
            string comment = xml.DescendantsAndSelf().FirstOrDefault(x => x.Name.LocalName == "Comment")?.Value;
            if (comment != null) txNotes.Text = FormSupport.CommentFromXML(comment);
            return true;
        }

        /// <summary>
        /// For each FishingGear it first looks for a gear with the same code whose every defined
        /// parameter equals the element's value, then for any gear with that code. For example,
        /// with OTB mesh 80 and OTB mesh 100, mesh 100 checks the second and mesh 90 falls back to
        /// the first. A gear without parameters matches on code alone, since All over nothing is
        /// true. An unknown code checks nothing.
        /// </summary>
        private void CheckGears(IEnumerable<XElement> gears, XNamespace gns)
        {
            foreach (XElement g in gears)
            {
                string code = g.Element(gns + "GearCode")?.Value;
                int i = mineRedskaber.FindIndex(r => r.FAOKode == code && GearParameters(r).All(p => g.Element(gns + p.Key)?.Value == p.Value));
                if (i < 0) i = mineRedskaber.FindIndex(r => r.FAOKode == code);
                if (i >= 0) clbRedskaber.SetItemChecked(i, true);
            }
        }

        /// <summary>
        /// Adds one grid row per Detail, taking area, zone and page from its collection. Weight is
        /// read in en-US format and shown in the current culture, which btnSave parses back.
        /// </summary>
        private void AddDetailLines(IEnumerable<XElement> collections, XNamespace dns)
        {
            foreach (XElement dc in collections)
                foreach (XElement d in dc.Elements(dns + "Detail"))
                    dgvFangst.Rows.Add(d.Element(dns + "SpeciesCode")?.Value,
                                       dc.Descendants(dns + "CatchAreaName").FirstOrDefault()?.Value,
                                       dc.Descendants(dns + "NationCode").FirstOrDefault()?.Value,
                                       Convert.ToDecimal(d.Element(dns + "Weight")?.Value ?? "0", en).ToString(),
                                       d.Element(dns + "Count")?.Value ?? "",
                                       d.Element(dns + "CatchProperty")?.Value == "BMS",
                                       dc.Element(dns + "PageNo")?.Value ?? "");
        }

        /// <summary>
        /// An empty code leaves the selection as it is. No matching item gives -1, which clears it.
        /// </summary>
        private static void SelectItem(ComboBox cb, string code, Func<string, string> codeOf)
        {
            if (string.IsNullOrEmpty(code)) return;
            cb.SelectedIndex = cb.Items.Cast<string>().ToList().FindIndex(i => codeOf(i) == code);
        }

        // Redskabets parametre (Maskestørrelse, Længde/Bomlængde, Højde, Antal, Panel) som FishingGear-elementer
        private static Dictionary<string, string> GearParameters(MineRedskaber r)
        {
            // Parameter names are matched by prefix against the Globals names and mapped to
            // FishingGear element names; blank values are skipped and values are trimmed. If two
            // parameters map to the same element, the later one wins. For example, a mesh-size
            // parameter with value " 90 " gives MeshSize = "90". DepartureElement writes with this
            // map and CheckGears matches with it, so the two agree.
            Dictionary<string, string> p = new Dictionary<string, string>();
            foreach (var (navn, v) in new[] { (r.Parameter1, r.Value1), (r.Parameter2, r.Value2), (r.Parameter3, r.Value3) })
            {
                string n = (navn ?? "").Trim();
                if (string.IsNullOrEmpty(v?.Trim())) continue;
                if (n.StartsWith(Globals.GearMeshSize)) p[Globals.MeshSize] = v.Trim();
                else if (n.StartsWith(Globals.GearLength) || n.StartsWith(Globals.Bomlængde)) p[Globals.Length] = v.Trim();
                else if (n.StartsWith(Globals.GearHeight)) p[Globals.Height] = v.Trim();
                else if (n.StartsWith(Globals.GearAmount)) p[Globals.Count] = v.Trim();
                else if (n.StartsWith(Globals.Panel)) p[Globals.Panel] = v.Trim();
            }
            return p;
        }

        private static string GearText(MineRedskaber r)
        {
            // Every parameter that has a name is listed, even when its value is empty, in
            // parentheses after the formatted code and description. A gear with no named
            // parameters shows only the code and description.
            List<string> dele = new List<string>();
            foreach (var (navn, v) in new[] { (r.Parameter1, r.Value1), (r.Parameter2, r.Value2), (r.Parameter3, r.Value3) })
                if (!string.IsNullOrEmpty(navn)) dele.Add(navn.Trim() + ": " + v);
            return FormSupport.CodeDescriptionFormatter(r.FAOKode, r.Beskrivelse) + (dele.Count > 0 ? " (" + string.Join(", ", dele) + ")" : "");
        }

        /// <summary>
        /// Collects all faults at once in the popup and marks the controls. The vessel must have an
        /// FtjID, which the Departure element carries.
        /// </summary>
        private bool FormReady(Vessel vessel)
        {
            poperror ??= new PopupError(this);
            poperror.ClearClose();
            foreach (Control c in new Control[] { ucDateTime1, cbHavn, cbMaster, cbAktivitet, dgvFangst })
                FormSupport.ClearError(this, c, toolTip1);

            bool ok = true;
            if (ucDateTime1.CombinedDateTime().Year == 1) { ok = false; FormSupport.SetError(this, ucDateTime1, toolTip1, ""); poperror.AddError("Dato/tid mangler udfyldelse!"); }
            if (cbHavn.SelectedIndex < 0) { ok = false; FormSupport.SetError(this, cbHavn, toolTip1, ""); poperror.AddError("Afrejsehavn mangler udfyldelse!"); }
            if (cbMaster.SelectedIndex < 0) { ok = false; FormSupport.SetError(this, cbMaster, toolTip1, ""); poperror.AddError("Fartøjsfører mangler udfyldelse!"); }
            if (cbAktivitet.SelectedIndex < 0) { ok = false; FormSupport.SetError(this, cbAktivitet, toolTip1, ""); poperror.AddError("Forventet aktivitet mangler udfyldelse!"); }
            if (string.IsNullOrEmpty(vessel?.FtjID)) { ok = false; poperror.AddError("Faste fartøjsoplysninger mangler udfyldelse!"); }
            // The grid's blank new row is skipped. These checks make sure decimal.Parse and
            // int.Parse in DepartureElement succeed. A count of 0 passes here but is left out on
            // save.
            foreach (DataGridViewRow row in dgvFangst.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow))
            {
                if (Cell(row, "Art") == "" || Cell(row, "Farvand") == "" || Cell(row, "Eez") == "")
                { ok = false; FormSupport.SetError(this, dgvFangst, toolTip1, ""); poperror.AddError("Art, farvand og zone skal udfyldes", "Ombordværende fangst, linje " + (row.Index + 1)); }
                // Weight must parse as a decimal in the current culture and be above zero, so 0 or
                // text fails.
                if (!decimal.TryParse(Cell(row, "Kg"), out decimal kg) || kg <= 0)
                { ok = false; FormSupport.SetError(this, dgvFangst, toolTip1, ""); poperror.AddError("Vægt-værdi skal være større end 0", "Ombordværende fangst, linje " + (row.Index + 1)); }
                if (Cell(row, "AntalStk") != "" && !int.TryParse(Cell(row, "AntalStk"), out _))
                { ok = false; FormSupport.SetError(this, dgvFangst, toolTip1, ""); poperror.AddError("Antal skal være et helt tal", "Ombordværende fangst, linje " + (row.Index + 1)); }
            }
            return ok;
        }

        private static string Cell(DataGridViewRow row, string col)
        {
            return row.Cells[col].Value?.ToString().Trim() ?? "";
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // EndEdit commits a cell that is still being edited before validation reads the grid.
            dgvFangst.EndEdit();
            Vessel vessel = SQL.GetTheVessel();
            if (!FormReady(vessel)) return;

            // Without loadSaved, the file isn't read at all, and a fresh logbook is built starting
            // on page 0.
            XElement rootLogbook = loadSaved ? LogbookXmlHelper.Connect() : null;
            string pageNo = rootLogbook != null ? LogbookXmlHelper.GetPageNo(rootLogbook) : "0";
            XElement departure = DepartureElement(vessel, pageNo);
            string comment = FormSupport.CommentToXML(txNotes.Text);

            // The trip id is the vessel's nation, then -TRP-, then the page number; for example,
            // page 0 gives the nation followed by -TRP-0.
            if (rootLogbook == null)
            {
                // Ny logbog: logbogsnummer og tur-id får deres endelige nummer med kvitteringen for afrejsen
                rootLogbook = new XElement(ns + "ElectronicLogbook",
                                    new XElement(ns + "PageNo", pageNo),
                                    new XElement(ns + "UncefactTripId", vessel.Nation + "-TRP-" + pageNo),
                                    new XElement(ns + "Record",
                                        new XElement(ns + "SequenceNo", 0),
                                        new XElement(ns + "Status", "Inserted"),
                                        new XElement(ns + "Comment", comment),
                                        departure));
            }
            else
            {
                // Vi retter her; en sendt afrejse erstattes af en ny record (Globals.PrepareForSentRec)
                XElement rec = DepartureRecord(rootLogbook);
                // A deep copy taken before the edit keeps the record as it was, for
                // PrepareForSentRec. The new Comment and Departure then go right after Status, as
                // in a new record.
                XElement recOriginal = XElement.Parse(rec.ToString());
                rec.Elements(ns + "Comment").Remove();
                rec.Elements(ns + "Departure").Remove();
                rec.Element(ns + "Status").AddAfterSelf(new XElement(ns + "Comment", comment), departure);
                Globals.PrepareForSentRec(recOriginal, rootLogbook, rec);
            }
            LogbookXmlHelper.RemoveEmptyElements(rootLogbook, "Comment");
            LogbookXmlHelper.SaveLogBookXml(rootLogbook);
            // The imported API file is deleted only after a successful save; closing without
            // saving keeps it.
            if (frmHasImportedData)
                Utils.FileModificationUtilities.DeleteImportedFile(ref frmHasImportedData, ref importedDataFilePath);
            Close();
        }

        private XElement DepartureElement(Vessel vessel, string pageNo)
        {
            // Times are stored in UTC: the date gets a Z suffix, and hour and minute are written
            // as two digits.
            DateTime dt = ucDateTime1.CombinedDateTime().ToUniversalTime();
            string havnekode = FormSupport.GetCodeFromCodeDescription2(cbHavn.Text);
            // Indexes førere by the combo position. This is valid because FormReady requires a
            // selection and the combo was filled from this list.
            VesselFoerer fører = førere[cbMaster.SelectedIndex];
            XElement departure = new XElement(ns + "Departure",
                                    new XElement(ns + "DateTime",
                                        new XElement(ns + "Date", dt.ToString("yyyy-MM-dd") + "Z"),
                                        new XElement(ns + "Hour", dt.Hour.ToString("00")),
                                        new XElement(ns + "Minute", dt.Minute.ToString("00"))),
                                    new XElement(ns + "DepartureHarbour",
                                        new XElement(ns + "HarbourName", havne.First(h => h.LoCode == havnekode).Navn),
                                        new XElement(ns + "HarbourCode", havnekode)),
                                    new XElement(ns + "Vessel",
                                        new XElement(ns + "VisibleIdentification", vessel.FtjID),
                                        new XElement(ns + "Name", vessel.Navn ?? ""),
                                        new XElement(ns + "FlagState", vessel.Nation ?? ""),
                                        new XElement(ns + "RadioCallSign", vessel.IRCS ?? ""),
                                        new XElement(ns + "EuIdent", vessel.EUIdent ?? ""),
                                        new XElement(ns + "VesselTelephoneNo", vessel.Telefon ?? ""),
                                        new XElement(ns + "VesselEmail", vessel.Email ?? "")),
                                    new XElement(ns + "Master", fører.Navn),
                                    new XElement(ns + "MastersAddressStreet", fører.Gade ?? ""),
                                    new XElement(ns + "MastersAddressHouseNumber", fører.HusNr ?? ""),
                                    new XElement(ns + "MastersAddressZipCode", fører.Postnr ?? ""),
                                    new XElement(ns + "MastersAddressCity", fører.ByNavn ?? ""),
                                    new XElement(ns + "AnticipatedActivity", FormSupport.GetCodeFromCodeDescription(cbAktivitet.Text)));
            // Checked gears are written in checklist order, each as a GearCode plus one element
            // per parameter from GearParameters.
            foreach (int i in clbRedskaber.CheckedIndices)
                departure.Add(new XElement(ns + "FishingGear",
                                new XElement(ns + "GearCode", mineRedskaber[i].FAOKode),
                                GearParameters(mineRedskaber[i]).Select(p => new XElement(ns + p.Key, p.Value))));
            // Every line is written as on board (ONB). A line without its own page number takes
            // the logbook's page.
            foreach (DataGridViewRow row in dgvFangst.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow))
                departure.Add(new XElement(ns + "DetailCollection",
                                new XElement(ns + "PageNo", Cell(row, "Logbog") == "" ? pageNo : Cell(row, "Logbog")),
                                new XElement(ns + "ActionType", Globals.ONB),
                                new XElement(ns + "CatchArea",
                                    new XElement(ns + "CatchAreaName", Cell(row, "Farvand")),
                                    new XElement(ns + "NationCode", Cell(row, "Eez"))),
                                new XElement(ns + "Detail",
                                    new XElement(ns + "SpeciesCode", Cell(row, "Art")),
                                    new XElement(ns + "Weight", decimal.Parse(Cell(row, "Kg")).ToString(en)),
                                    Cell(row, "AntalStk") == "" || Cell(row, "AntalStk") == "0" ? null : new XElement(ns + "Count", int.Parse(Cell(row, "AntalStk"))),
                                    new XElement(ns + "CatchProperty", true.Equals(row.Cells["BMS"].Value) ? Globals.BMS : Globals.LSC))));
            // ClientVersion carries the version string the caller set, or an empty string.
            departure.Add(new XElement(ns + "ClientVersion", version));
            return departure;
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
            HelpSupport.LoadHelp(Globals.F1Afrejse);
        }

        private void frmDeparture_KeyUp(object sender, KeyEventArgs e)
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
        private void frmDeparture_FormClosing(object sender, FormClosingEventArgs e)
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
