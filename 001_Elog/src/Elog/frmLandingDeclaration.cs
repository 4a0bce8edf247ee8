/*
 * Lets the user pick a finished logbook that still needs a landing declaration, fills a grid from
 * the last saved declaration or from the arrival's landed catch, validates it, and writes it as a
 * Record into the logbook's draft file. Load fills the lookup lists first, then selecting the
 * first logbook fires the selection handler, which sets _xml and _draftFile. SaveDraft and
 * FormReady later rely on both. Grid cells hold display strings (code-description text,
 * culture-formatted kg), and SaveDraft converts them back to codes and invariant numbers. "Save
 * and transmit" hands the saved draft to SendDraft.
 */
using Elog.Classes;
using Elog.Interfaces;
using System.Globalization;
using System.Xml.Linq;

namespace Elog
{
    // Landingserklæring (LERK) for en afsluttet logbog hvis aktivitet kræver det: den landede fangst fra ankomsten
    // (farvand/zone, art, kg, stk, BMS) med tilstand og konservering, landingsplads, dato/tid og opkøbere.
    // Den gemmes som en Record i kladden logbookandlandingdraft--<dato>--<logbog>.xml (den afsluttede logbog med
    // landingserklæringen), som sendes som logbogen sendes; kvitteringen (frmStart.HandleLerkIfReceiptMatchesOne)
    // gemmer den som logbookandlandingacknowledged--....
    public partial class frmLandingDeclaration : Form
    {
        private IModel SQL;
        private string connectionString;
        private Form _frm;
        private PopupError poperror;
        private Color _RememberBackColor;

        private List<string> finishedLogbooks = new List<string>();   // filnavne i FolderInfo.CurrentLogBook
        private List<Havn> havne;
        private List<Opkoeber> opkoebere;
        private XElement _xml;            // den valgte logbog: kladden hvis der er en, ellers den kvitterede eller den afsluttede logbog
        private string _draftFile = "";

        XNamespace ns = Globals.ns;
        readonly CultureInfo en = new CultureInfo("en-US");

        public frmLandingDeclaration(IModel model, Form frm)
        {
            InitializeComponent();
            _frm = frm;
            SQL = model;
            // A null connection string on the model is replaced with "" on the model itself, not
            // just in this field.
            connectionString = SQL.connectionString ??= "";
            // Lets the form's KeyUp see Escape and F10 before the focused control does.
            KeyPreview = true;
        }

        private void frmLandingDeclaration_Load(object sender, EventArgs e)
        {
            _RememberBackColor = txNotes.BackColor;
            txNotes.MaxLength = 60;
            ucDateTime1.FocusColor = FormSupport.txFocusColor;
            ucDateTime1.ErrorColor = FormSupport.txErrorColor;
            // Tabbing out of the date/time control moves to the harbour list, and Escape inside it
            // closes the whole form.
            ucDateTime1.NextControl = cbHavn;
            ucDateTime1.OnEscClicked += (s, a) => Close();
            FormSupport.SetupGridDesign(dgvLanding, Globals.DgvLerkFvdEez);

            havne = SQL.GetMyPorts();
            // Harbour texts use the *2 formatter, so SelectItem and SaveDraft must read them back
            // with GetCodeFromCodeDescription2. Buyers and the grid combos use the plain pair.
            cbHavn.Items.AddRange(havne.Select(h => FormSupport.CodeDescriptionFormatter2(h.LoCode, h.Navn)).ToArray());
            opkoebere = SQL.GetMyBuyers();
            // clbBuyers keeps the same order as opkoebere, because SaveDraft maps checked indices
            // straight to opkoebere[i]. Sorting or filtering the list alone would attach the wrong
            // buyers.
            clbBuyers.Items.AddRange(opkoebere.Select(o => FormSupport.CodeDescriptionFormatter(o.No, o.Navn)).ToArray());
            List<LandingsTilstand> tilstande = SQL.GetMyPresentation();
            // With no vessel-specific presentations, every presentation is offered.
            if (tilstande.Count == 0) tilstande = SQL.GetAllPresentation();
            Tilstand.Items.AddRange(tilstande.Select(t => FormSupport.CodeDescriptionFormatter(t.Kode, t.Tekst)).ToArray());
            Konservering.Items.AddRange(SQL.GetAllPreservations().Select(k => FormSupport.CodeDescriptionFormatter(k.Kode, k.Tekst)).ToArray());

            LoadFinishedLogbooks();
            // Setting the index raises SelectedIndexChanged, which loads the grid. With no
            // logbooks nothing is selected, and FormReady reports it.
            if (cbLogbook.Items.Count > 0)
                cbLogbook.SelectedIndex = 0;
        }

        // De afsluttede logbøger hvis aktivitet kræver landingserklæring, og hvis (seneste) landingserklæring hverken er kvitteret eller sendt, nyeste først
        private void LoadFinishedLogbooks()
        {
            // Ordering is a plain descending string sort of the paths.
            foreach (string path in Directory.GetFiles(FolderInfo.CurrentLogBook, "finishedlogbook--*.xml").OrderByDescending(p => p))
            {
                string file = Path.GetFileName(path);
                XElement xml = LogbookWithLanding(file);
                if (xml == null || !LogbookXmlHelper.AktivitetLerkTilladt(xml)) continue;
                XElement lerk = LandingRecord(xml);
                // A logbook with no declaration yet, or one whose last declaration is still
                // Inserted, is listed. Any other status (InOutbox, or acknowledged) drops it.
                if (lerk != null && lerk.Element(ns + "Status").Value != "Inserted") continue;

                // finishedLogbooks and cbLogbook.Items are filled in step, so a combo index is
                // also an index into the list.
                finishedLogbooks.Add(file);
                cbLogbook.Items.Add(LogbookXmlHelper.FormatLogbookNo(LogbookXmlHelper.GetPageNo(xml)) + "  " + xml.Descendants(ns + "UncefactTripId").First().Value);
            }
        }

        internal static XElement LandingRecord(XElement xml)
        {
            XNamespace ns = Globals.ns;
            // Takes the last Record that holds a LandingDeclaration, so after SaveDraft replaces
            // one the new record is found. It returns null for a null logbook or one without a
            // declaration.
            return xml?.Descendants(ns + "Record").LastOrDefault(r => r.Elements(ns + "LandingDeclaration").Any());
        }

        // Den afsluttede logbog med dens landingserklæringer: kladden hvis der er en, ellers den kvitterede, ellers den afsluttede logbog
        internal static XElement LogbookWithLanding(string file)
        {
            string draft = FormSupport.GetLogbookAndLandingDraftFilename(file);
            // Each null result falls through to the next candidate. The acknowledged name is
            // derived from the draft name, not from the finished file name.
            return LogbookXmlHelper.Connect(draft) ?? LogbookXmlHelper.Connect(FormSupport.GetLogbookAndLandingAcknolowkedFilename(draft)) ?? LogbookXmlHelper.Connect(file);
        }

        private void cbLogbook_SelectedIndexChanged(object sender, EventArgs e)
        {
            string file = finishedLogbooks[cbLogbook.SelectedIndex];
            // The draft path is set even if no draft exists yet, because SaveDraft always writes
            // there.
            _draftFile = FormSupport.GetLogbookAndLandingDraftFilename(file);
            _xml = LogbookWithLanding(file);

            // The grid, buyers, harbour and notes keep their values between selections, so they
            // are cleared before loading.
            dgvLanding.Rows.Clear();
            for (int i = 0; i < clbBuyers.Items.Count; i++) clbBuyers.SetItemChecked(i, false);
            cbHavn.SelectedIndex = -1;
            txNotes.Text = "";

            // A declaration found here is still Inserted (the list excludes others), so it is
            // reloaded for editing.
            XElement lerk = LandingRecord(_xml);
            if (lerk != null)
                LoadSaved(lerk);
            else
            {
                // Den landede fangst fra ankomsten
                XElement arrival = _xml.Descendants(ns + "Arrival").FirstOrDefault();
                if (arrival != null)
                {
                    // Only arrival catch whose action type is LAN is offered. Presentation and
                    // preservation start empty, and FormReady forces the user to fill them.
                    foreach (XElement dc in arrival.Descendants(ns + "DetailCollection").Where(d => d.Descendants(ns + "ActionType").Any(a => a.Value == "LAN")))
                        AddLine(dc, "", "");
                    // Arrival time is shown in local time, and SaveDraft converts it back to UTC.
                    ucDateTime1.SetDateTime(LogbookXmlHelper.GetArrivalDateTime(_xml).ToLocalTime());
                    SelectItem(cbHavn, arrival.Descendants(ns + "ArrivalHarbour").Descendants(ns + "HarbourCode").FirstOrDefault()?.Value, FormSupport.GetCodeFromCodeDescription2);
                }
                else { ucDateTime1.SetNowDateOnly(false); ucDateTime1.SetNowToZero(); }
            }
        }

        private void LoadSaved(XElement lerk)
        {
            XElement ld = lerk.Element(ns + "LandingDeclaration");
            LogbookXmlHelper.HandleDateTimeFromXml(ucDateTime1, ld);
            SelectItem(cbHavn, ld.Descendants(ns + "HarbourCode").FirstOrDefault()?.Value, FormSupport.GetCodeFromCodeDescription2);
            foreach (XElement dc in ld.Elements(ns + "DetailCollection"))
                AddLine(dc, dc.Descendants(ns + "Presentation").First().Value, dc.Descendants(ns + "Preservation").First().Value);
            foreach (string no in ld.Descendants(ns + "BuyerCollection").Descendants(ns + "BuyerNumber").Select(b => b.Value))
            {
                // Buyer numbers no longer returned by GetMyBuyers give -1 and are silently left
                // unchecked.
                int i = clbBuyers.Items.Cast<string>().ToList().FindIndex(b => FormSupport.GetCodeFromCodeDescription(b) == no);
                if (i > -1) clbBuyers.SetItemChecked(i, true);
            }
            // SaveDraft drops an empty Comment, so its absence means no notes.
            if (lerk.Elements(ns + "Comment").Any())
                txNotes.Text = FormSupport.CommentFromXML(lerk.Element(ns + "Comment").Value);
        }

        private void AddLine(XElement dc, string presentation, string preservation)
        {
            string count = dc.Descendants(ns + "Count").FirstOrDefault()?.Value ?? "";
            object[] row = new object[dgvLanding.Columns.Count];
            row[Globals.DgvLerkFvdEez] = dc.Descendants(ns + "CatchAreaName").First().Value + "/" + dc.Descendants(ns + "NationCode").First().Value;
            row[Globals.DgvLerkArt] = dc.Descendants(ns + "SpeciesCode").First().Value;
            // XML weights use '.' and are parsed with en-US, then shown in the current culture.
            // For example, "12.5" appears as "12,5" under a comma-decimal culture, and FormReady
            // and SaveDraft parse it back with the current culture.
            row[Globals.DgvLerkKg] = Convert.ToDecimal(dc.Descendants(ns + "Weight").First().Value, en).ToString();
            // A count of "0" is shown blank, and SaveDraft omits Count for blank or "0".
            row[Globals.DgvLerkStk] = count == "0" ? "" : count;
            // Any CatchProperty other than BMS shows blank, and SaveDraft writes blank back as
            // LSC.
            row[Globals.DgvLerkBms] = dc.Descendants(ns + "CatchProperty").First().Value == "BMS" ? "BMS" : "";
            // Gives null when the code is empty or not in the list, leaving the cell for FormReady
            // to flag.
            row[Globals.DgvLerkPresentation] = Tilstand.Items.Cast<string>().FirstOrDefault(t => FormSupport.GetCodeFromCodeDescription(t) == presentation);
            row[Globals.DgvLerkPreservation] = Konservering.Items.Cast<string>().FirstOrDefault(k => FormSupport.GetCodeFromCodeDescription(k) == preservation);
            dgvLanding.Rows.Add(row);
        }

        private static void SelectItem(ComboBox cb, string code, Func<string, string> codeOf)
        {
            // An unmatched or null code gives -1, which clears the selection.
            cb.SelectedIndex = cb.Items.Cast<string>().ToList().FindIndex(i => codeOf(i) == code);
        }

        private bool FormReady()
        {
            // One popup is created lazily and reused, and ClearClose discards the previous round's
            // messages.
            poperror ??= new PopupError(this);
            poperror.ClearClose();
            foreach (Control c in new Control[] { cbLogbook, ucDateTime1, cbHavn, clbBuyers })
                FormSupport.ClearError(this, c, toolTip1);
            FormSupport.ClearGridRowError(dgvLanding);

            bool ok = true;
            // Without a selected logbook nothing else can be checked meaningfully, so only this
            // error is reported.
            if (cbLogbook.SelectedIndex < 0) { ok = false; FormSupport.SetError(this, cbLogbook, toolTip1, ""); poperror.AddError("Ingen afsluttet logbog mangler landingserklæring!"); return ok; }
            if (!ucDateTime1.HasValidDateTime()) { ok = false; FormSupport.SetError(this, ucDateTime1, toolTip1, ""); poperror.AddError("Landingsdato/tid mangler udfyldelse!"); }
            if (cbHavn.SelectedIndex < 0) { ok = false; FormSupport.SetError(this, cbHavn, toolTip1, ""); poperror.AddError("Landingsplads mangler udfyldelse!"); }
            if (clbBuyers.CheckedItems.Count == 0) { ok = false; FormSupport.SetError(this, clbBuyers, toolTip1, ""); poperror.AddError("Opkøber mangler udfyldelse!"); }
            if (dgvLanding.Rows.Count == 0) { ok = false; poperror.AddError("Der er ingen landet fangst at erklære!"); }
            foreach (DataGridViewRow row in dgvLanding.Rows)
            {
                string line = row.Cells[Globals.DgvLerkArt].Value + " " + row.Cells[Globals.DgvLerkFvdEez].Value;
                // Kg must parse in the current culture and be above zero.
                if (!decimal.TryParse(row.Cells[Globals.DgvLerkKg].Value?.ToString(), out decimal kg) || kg <= 0) { ok = false; FormSupport.SetCellError(dgvLanding, row.Index, Globals.DgvLerkKg); poperror.AddError("Kg mangler udfyldelse!", line); }
                // Stk is optional: blank passes, anything else must be a whole number.
                if (row.Cells[Globals.DgvLerkStk].Value?.ToString() is string stk && stk.Trim() != "" && !int.TryParse(stk, out _)) { ok = false; FormSupport.SetCellError(dgvLanding, row.Index, Globals.DgvLerkStk); poperror.AddError("Stk skal være et helt tal!", line); }
                if (string.IsNullOrEmpty(row.Cells[Globals.DgvLerkPresentation].Value?.ToString())) { ok = false; FormSupport.SetCellError(dgvLanding, row.Index, Globals.DgvLerkPresentation); poperror.AddError("Tilstand mangler udfyldelse!", line); }
                if (string.IsNullOrEmpty(row.Cells[Globals.DgvLerkPreservation].Value?.ToString())) { ok = false; FormSupport.SetCellError(dgvLanding, row.Index, Globals.DgvLerkPreservation); poperror.AddError("Konservering mangler udfyldelse!", line); }
            }
            return ok;
        }

        // Gemmer landingserklæringen i kladden; en tidligere, ikke sendt landingserklæring erstattes. Giver kladden tilbage.
        private XElement SaveDraft()
        {
            // Stored as UTC with a "Z"-suffixed date. For example, 01:30 local at UTC+2 becomes
            // 23:30 on the previous day.
            DateTime dt = ucDateTime1.CombinedDateTime().ToUniversalTime();
            string havnekode = FormSupport.GetCodeFromCodeDescription2(cbHavn.Text);
            XElement ld = new XElement(ns + "LandingDeclaration",
                            new XElement(ns + "DateTime",
                                new XElement(ns + "Date", dt.ToString("yyyy-MM-dd") + "Z"),
                                new XElement(ns + "Hour", dt.Hour.ToString("00")),
                                new XElement(ns + "Minute", dt.Minute.ToString("00"))),
                            new XElement(ns + "LandingHarbour",
                                new XElement(ns + "HarbourCode", havnekode),
                                new XElement(ns + "HarbourName", havne.First(h => h.LoCode == havnekode).Navn)));
            foreach (DataGridViewRow row in dgvLanding.Rows)
            {
                // Reverses AddLine's "area/nation" join to recover CatchAreaName and NationCode.
                string[] fvdEez = row.Cells[Globals.DgvLerkFvdEez].Value.ToString().Split('/');
                string stk = row.Cells[Globals.DgvLerkStk].Value?.ToString().Trim() ?? "";
                ld.Add(new XElement(ns + "DetailCollection",
                        new XElement(ns + "CatchArea",
                            new XElement(ns + "CatchAreaName", fvdEez[0]),
                            new XElement(ns + "NationCode", fvdEez[1])),
                        new XElement(ns + "Detail",
                            new XElement(ns + "SpeciesCode", row.Cells[Globals.DgvLerkArt].Value),
                            new XElement(ns + "Weight", decimal.Parse(row.Cells[Globals.DgvLerkKg].Value.ToString()).ToString(en)),
                            stk == "" || stk == "0" ? null : new XElement(ns + "Count", int.Parse(stk)),
                            new XElement(ns + "CatchProperty", row.Cells[Globals.DgvLerkBms].Value?.ToString() == "BMS" ? "BMS" : "LSC"),
                            new XElement(ns + "Presentation", FormSupport.GetCodeFromCodeDescription(row.Cells[Globals.DgvLerkPresentation].Value.ToString())),
                            new XElement(ns + "Preservation", FormSupport.GetCodeFromCodeDescription(row.Cells[Globals.DgvLerkPreservation].Value.ToString())))));
            }
            ld.Add(new XElement(ns + "BuyerCollection",
                    clbBuyers.CheckedIndices.Cast<int>().Select(i => opkoebere[i]).Select(o =>
                        new XElement(ns + "Detail",
                            new XElement(ns + "NationCode", o.ISO3Code),
                            new XElement(ns + "BuyerNumber", o.No),
                            new XElement(ns + "Name", o.Navn)))));

            XElement old = LandingRecord(_xml);
            // A replaced declaration keeps its SequenceNo, and a first one takes the logbook's
            // next number.
            string seqNo = old != null ? old.Element(ns + "SequenceNo").Value : LogbookXmlHelper.GetNextSequenceNoFromElement(_xml).ToString();
            // The old record is removed before the new one is added, leaving exactly one
            // declaration record.
            old?.Remove();
            _xml.Add(new XElement(ns + "Record",
                        new XElement(ns + "SequenceNo", seqNo),
                        new XElement(ns + "Status", "Inserted"),
                        new XElement(ns + "Comment", FormSupport.CommentToXML(txNotes.Text)),
                        ld));
            // An empty notes field yields an empty Comment, which is removed here.
            LogbookXmlHelper.RemoveEmptyElements(_xml, "Comment");
            // Always written to the draft path, so the finished or acknowledged file is never
            // overwritten, and LogbookWithLanding prefers this draft afterwards.
            LogbookXmlHelper.SaveLogBookXmlAs(_draftFile, _xml);
            // Returns the same _xml instance, which SendDraft then stamps and saves again.
            return _xml;
        }

        // Sendes som logbogen sendes (frmStart.SendDeclaration) gennem Piping: frmLandingDeclaration.Send.cs
        partial void SendDraft(XElement draft, string draftFile);

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!FormReady()) return;
            SaveDraft();
            Close();
        }

        private void btnSaveTransmit_Click(object sender, EventArgs e)
        {
            if (!FormReady()) return;
            // Disabled before sending so a second click cannot send the draft twice.
            btnSaveTransmit.Enabled = false;
            // SendDraft is async void, so Close runs without waiting for the send. If the
            // CommEngine service is not running, SendDraft returns early and the saved record
            // stays Inserted.
            SendDraft(SaveDraft(), _draftFile);
            Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmLandingDeclaration_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    e.Handled = true;
                    Close();
                    break;
                case Keys.F10:
                    e.Handled = true;
                    // F10 goes through the same validation and save as the Save button.
                    btnSave_Click(this, e);
                    break;
            }
        }

        private void dgvLanding_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Grid data errors are swallowed, with no dialog or exception.
            e.ThrowException = false;
        }

        private void frmLandingDeclaration_FormClosing(object sender, FormClosingEventArgs e)
        {
            poperror?.Close();
            // Hands focus back to the form that opened this one.
            _frm?.Focus();
        }
    }
}
