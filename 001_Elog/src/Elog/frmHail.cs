/*
 * Sets up the hail message form and holds the helpers that its other parts call. On Load it lays
 * out the panels and hides every group box, fills the combo and list boxes from the model's
 * reference lists, and wires the events of the date and position user controls. It then opens the
 * logbook XML. When it is editing a saved message, it finds that message's Record by SequenceNo
 * and dispatches on ForwardNation to one of the GoFor…Hail methods. The helpers map box codes to
 * group boxes and to validators. Each workOn…/SetEvent helper replaces one element under the
 * HailMessage of Rec. NewHailRecord appends a new Record with the next sequence number. On
 * closing, frmStart is told to reload the current logbook.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Elog.Classes;
using Elog.Interfaces;

namespace Elog
{
    // frmHail: konstruktør, tilstand, Load og de hjælpere som formens øvrige dele kalder
    // (designer: WELVANIX.Domain/ElogIni/frmHail.cs).
    public partial class frmHail : Form
    {
        private IModel SQL;
        private Form _frm;
        private PopupError poperror;
        private GpsSupport gps = new GpsSupport();

        public bool loadSaved { get; set; }      // sat af frmStart: en gemt melding rettes
        public string currentSeqNo { get; set; } // sat af frmStart: den gemte meldings SequenceNo

        /// <summary>
        /// Both fields stay null until Load. _xml is null if LogbookXmlHelper.Connect returns null.
        /// Rec is set in Load only for a saved message, and the workOn… helpers write into it, so
        /// they need it to be set before they are called.
        /// </summary>
        private XElement _xml;  // currentlogbook.xml
        private XElement Rec;   // meldingens Record

        private List<gbHail> gbHailList = new List<gbHail>();
        private string AktivMeldingsType = "";
        private string danskMelding = "";
        /// <summary>
        /// Used as the forward nation by the NOR, NAFO, NEAFC and EU record creators, so it must
        /// hold the right code before they run. The Danish creators pass "DNK" instead.
        /// </summary>
        private string ForwardNation = "";

        private List<DanskMelding> DanskMeldingList = new List<DanskMelding>();
        private List<NatRfmoMelding> NatRfmoMeldingList = new List<NatRfmoMelding>();
        private List<Farvande> farvande = new List<Farvande>();
        private List<Farvande> AllAreas = new List<Farvande>();
        private List<FarvandICES> AllWaterIces = new List<FarvandICES>();
        private List<FarvandNation> fvdeez = new List<FarvandNation>();
        private List<EEZ> eez = new List<EEZ>();
        private List<Havn> havn = new List<Havn>();
        private List<HailGearCategory> redskab = new List<HailGearCategory>();
        private List<ReasonEntry> reasonEntries = new List<ReasonEntry>();
        private List<Opkoeber> opkøber = new List<Opkoeber>();
        private List<TargetSpeciesGroup> målArtsGrupper = new List<TargetSpeciesGroup>();
        private List<MineArt> mineArtList = new List<MineArt>();
        private List<HailAreas> hailAreas = new List<HailAreas>();

        /// <summary>
        /// 999 is outside any valid degree range for latitude (±90) or longitude (±180), so it
        /// cannot be mistaken for a real position.
        /// </summary>
        private decimal _Latitude = 999;
        private decimal _Longitude = 999;
        private DateTime _SelectedDateTime = DateTime.Now;

        // Grupperne lægges i to kolonner til højre for meldingsvalget (pnlDansk/pnlRfmo, 300 bred)
        private int gbSpacer = 6;
        /// <summary>
        /// In Load, pnlInfo is placed at gbLeftCol2 + gbDatoTid.Width + 2 × gbSpacer. For example,
        /// with a 316-wide gbDatoTid that is 658 + 316 + 12 = 986.
        /// </summary>
        private int gbLeftStart = 330;
        private int gbLeftCol2 = 658;
        private Color RemembertxBackColor;
        private Size SizeNormal;

        public frmHail()
        {
            InitializeComponent();
        }

        public frmHail(IModel model, Form frm)
        {
            InitializeComponent();
            SQL = model;
            _frm = frm;
        }

        private void frmHail_Load(object sender, EventArgs e)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            poperror = new PopupError(this);
            RemembertxBackColor = cbHavn.BackColor;

            // Meldingsvalget til venstre, vejledningen til højre for grupperne
            pnlDansk.Location = pnlRfmo.Location = new Point(12, 12);
            // SizeNormal is kept as the wider layout that includes the info panel, with its height
            // fixed at 600. The ClientSize set next fits only the buttons panel plus panel1.
            pnlInfo.Location = new Point(gbLeftCol2 + gbDatoTid.Width + gbSpacer * 2, 12);
            SizeNormal = new Size(pnlInfo.Right + panel1.Width + 24, 600);
            ClientSize = new Size(pnlButtons.Right + panel1.Width + 12, pnlButtons.Bottom + 12);
            // Everything is hidden and only pnlButtons is shown again, so the first screen offers
            // only the family buttons.
            HidePanels();
            HideBlocks();
            pnlButtons.Visible = true;

            // Referencelister
            DanskMeldingList = SQL.GetAllDanishHails();
            NatRfmoMeldingList = SQL.GetAllNatRfmoHails();
            farvande = SQL.GetAllAreas();
            // Both fields refer to the same List object rather than a copy. Reassigning farvande
            // later leaves AllAreas on the full list, but changing the list's contents changes
            // both.
            AllAreas = farvande;
            AllWaterIces = SQL.GetAllAreasICES();
            fvdeez = SQL.GetAllAreasNations();
            eez = SQL.GetAllEEZ();
            redskab = SQL.GetAllHailGearCategories();
            reasonEntries = SQL.GetAllReasonEntry();
            opkøber = SQL.GetMyBuyers();
            målArtsGrupper = SQL.GetAllTargetSpeciesGroups();
            mineArtList = SQL.GetMySpecies();
            hailAreas = SQL.GetAllHailAreas();
            var produktionsområder = SQL.GetAllProductionAreas();

            foreach (var f in farvande)
            {
                // Both area combos get identical code/description entries from the same list.
                cbFarvand.Items.Add(FormSupport.CodeDescriptionFormatter(f.Kode, f.Navn));
                cbFarvand2.Items.Add(FormSupport.CodeDescriptionFormatter(f.Kode, f.Navn));
            }
            foreach (var h in hailAreas) cbFangstOmråde.Items.Add(FormSupport.CodeDescriptionFormatter(h.Kode, h.Beskrivelse));
            foreach (var r in redskab) cbRedskab.Items.Add(r.Tekst);
            foreach (var r in reasonEntries) cbReasonEntry.Items.Add(r.Beskrivelse);
            foreach (var o in opkøber) clbOpkøber.Items.Add(FormSupport.CodeDescriptionFormatter(o.No, o.Navn));
            foreach (var m in målArtsGrupper) cbMålartsGruppe.Items.Add(m.Tekst);
            foreach (var a in mineArtList) cbMålart2.Items.Add(FormSupport.CodeDescriptionFormatter(a.FAOKode, a.ArtsNavn));
            foreach (var p in produktionsområder)
            {
                cbMuslingeOmråde.Items.Add(FormSupport.CodeDescriptionFormatter(p.Nr, p.Navn));
                clbMuslingeOmråder.Items.Add(FormSupport.CodeDescriptionFormatter(p.Nr, p.Navn));
                // Only production areas with an AnlægsNr appear in cbOpdrætsanlæg.
                if (!string.IsNullOrEmpty(p.AnlægsNr))
                    cbOpdrætsanlæg.Items.Add(FormSupport.CodeDescriptionFormatter(p.AnlægsNr, p.Navn));
            }
            // Distinct lists each NatRfmo value once, however many message types share it.
            foreach (var n in NatRfmoMeldingList.Select(x => x.NatRfmo).Distinct()) lbNatRfmo.Items.Add(n);

            // Brugerkontrollernes hændelser
            foreach (var d in new[] { ucDateTimeDatoTid, ucDateTimeDatoTid2, ucDateTimeLosse })
            {
                d.FocusColor = FormSupport.txFocusColor;
                d.ErrorColor = FormSupport.txErrorColor;
                d.OnF1Clicked += UserControlF1Clicked;
                d.OnEscClicked += EscapeFromUserControl;
            }
            foreach (var p in new[] { ucPosition1, ucPosition3 })
            {
                p.ErrorColor = FormSupport.txErrorColor;
                p.OnF1Clicked += UserControlF1Clicked;
                p.OnEscClicked += EscapeFromUserControl;
            }
            // Each position control has its own GPS, lost-focus and auto-position handlers; the
            // "2" variants belong to ucPosition3.
            ucPosition1.OnGPSPosClicked += ShowGPSListPopup;
            ucPosition1.ControlLostFocus += ucPositionLostFocus;
            ucPosition1.OnAutomaticPosRequest += ucPositionSet2AutoPos;
            ucPosition3.OnGPSPosClicked += ShowGPSListPopup2;
            ucPosition3.ControlLostFocus += ucPositionLostFocus2;
            ucPosition3.OnAutomaticPosRequest += ucPositionSet2AutoPos2;

            _xml = LogbookXmlHelper.Connect();
            // For a new message, or when no logbook could be opened, Load stops here and only the
            // family buttons are shown.
            if (!loadSaved || _xml == null)
                return;

            // En gemt melding: find dens Record og vis den under sin familie
            Rec = _xml.Descendants(ns + "Record").Where(r => r.Descendants(ns + "SequenceNo").First().Value == currentSeqNo).First();
            string forwardNation = Rec.Descendants(ns + "ForwardNation").First().Value;
            switch (forwardNation)
            {
                case "DNK":
                    // A DNK record that has a ControlNo reopens through the control-number path
                    // and gets its number and comments back. Other DNK records go through
                    // GoForDanishHail.
                    if (Rec.Descendants(ns + "ControlNo").Any())
                    {
                        btnKontrolNummer_Click(this, EventArgs.Empty);
                        txKontrolNummer.Text = Rec.Descendants(ns + "ControlNo").First().Value;
                        PopulateComments(Rec);
                    }
                    else
                        GoForDanishHail();
                    break;
                case "NOR": GoForNorwegianHail(); break;
                case "NAF": GoForNAFOHail(); break;
                case "XNE": GoForNeafcHail(); break;
                case "XEU": GoForEuHail(); break;
                // Any nation code not listed above is handed to GoForOtherHail as it stands.
                default: GoForOtherHail(forwardNation); break;
            }
        }

        private void frmHail_FormClosing(object sender, FormClosingEventArgs e)
        {
            poperror?.Close();
            // Only an opener of type frmStart is told to reload the current logbook.
            if (_frm is frmStart) (_frm as frmStart).SetupCurrentLogbook();
            _frm?.Focus();
        }

        private void btnDansk_Click(object sender, EventArgs e)
        {
            GoForDanishHail();
        }

        private void HidePanels()
        {
            pnlButtons.Visible = false;
            pnlDansk.Visible = false;
            pnlRfmo.Visible = false;
            pnlInfo.Visible = false;
        }

        private void HideBlocks()
        {
            foreach (var gb in Controls.OfType<GroupBox>())
                gb.Visible = false;
        }

        private void LoadPort(string nation)
        {
            // An empty nation loads all of the user's ports; any other value loads only that
            // nation's ports. The combo is rebuilt from scratch each time.
            havn = nation == "" ? SQL.GetMyPorts() : SQL.GetMyPorts(nation);
            cbHavn.Items.Clear();
            foreach (var h in havn)
                cbHavn.Items.Add(FormSupport.CodeDescriptionFormatter2(h.LoCode, h.Navn));
        }

        // Meldingsopsætningens boks-koder og de grupper der viser dem
        private string GetGroupboxName(string box)
        {
            // An unknown box code gives an empty name, which matches no group box.
            switch (box)
            {
                case "DATOTID": return gbDatoTid.Name;
                case "DATOTID2": return gbDatoTid2.Name;
                case "HAVN": return gbHavn.Name;
                case "LOSSEDATOTID": return gbLosseDatoTid.Name;
                case "LOSNING": return gbLosning.Name;
                case "MELDINGSTYPE": return gbMeldingsType.Name;
                case "OPDRÆTSANLÆG": return gbOpdrætsAnlæg.Name;
                case "MUSLINGOMRÅDE": return gbMuslingProduktionsOmråde.Name;
                case "MUSLINGOMRÅDER": return gbMuslingProduktionsOmråder.Name;
                case "FANGSTOMRÅDE": return gbFangstOmråde.Name;
                case "OPKØBER": return gbOpkøber.Name;
                case "ANVENDELSE": return gbAnvendelse.Name;
                case "KONTROLNUMMER": return gbKontrolNummer.Name;
                case "REDSKAB": return gbRedskab.Name;
                case "POSITION": return gbPosition.Name;
                case "POSITION2": return gbPosition2.Name;
                case "FARVANDEEZ": return gbFarvand.Name;
                case "FARVANDEEZ2": return gbFarvand2.Name;
                case "LANDEDEARTER": return gbLandedeArter.Name;
                case "LANDINGSPLADS": return gbLandingsplads.Name;
                case "KONTROLPUNKT": return gbKontrolPunkt.Name;
                case "MÅLARTSGRUPPE": return gbMålartsGruppe.Name;
                case "MÅLART2": return gbMålart2.Name;
                case "INDSEJLINGSÅRSAG": return gbReasonEntry.Name;
                default: return "";
            }
        }

        // Gruppens indtastningsfelt: dato/tid- eller positionskontrollen, ellers det første i tab-rækkefølge
        private Control GetFirstControl(Control gb)
        {
            // A date or position user control wins if there is one; otherwise the control with the
            // lowest TabIndex is used. The result is null if the group is empty.
            return gb.Controls.OfType<UserControl>().FirstOrDefault()
                ?? gb.Controls.Cast<Control>().OrderBy(x => x.TabIndex).FirstOrDefault();
        }

        private bool OkTjek(string box)
        {
            // An unknown box code counts as valid, so only listed boxes can block the message.
            switch (box)
            {
                case "DATOTID": return ErDatoTidOK(gbDatoTid.Name, gbDatoTid, ucDateTimeDatoTid, gbDatoTid.Text);
                case "DATOTID2": return ErDatoTidOK(gbDatoTid2.Name, gbDatoTid2, ucDateTimeDatoTid2, gbDatoTid2.Text);
                case "LOSSEDATOTID": return ErDatoTidOK(gbLosseDatoTid.Name, gbLosseDatoTid, ucDateTimeLosse, gbLosseDatoTid.Text);
                case "HAVN": return ErHavnOK();
                case "LOSNING": return ErLosningOK();
                case "MELDINGSTYPE": return ErMeldingsTypeOK();
                case "OPDRÆTSANLÆG": return ErOpdrætsanlægOK();
                case "MUSLINGOMRÅDE": return ErMuslingOmrådeOK();
                case "MUSLINGOMRÅDER": return ErMuslingOmråderOK();
                case "FANGSTOMRÅDE": return ErFangstOmrådeOK();
                case "OPKØBER": return ErOpkøberOK();
                case "ANVENDELSE": return ErAnvendelseOK();
                case "KONTROLNUMMER": return ErKontrolNummerOK();
                case "REDSKAB": return ErRedskabOK();
                case "POSITION": return ErPositionOK();
                case "POSITION2": return ErPositionOK2();
                case "FARVANDEEZ": return ErFarvandOK();
                case "FARVANDEEZ2": return ErFarvandOK2();
                case "LANDEDEARTER": return ErLandedeArterOK();
                case "LANDINGSPLADS": return ErLandingsPladsOK();
                case "KONTROLPUNKT": return ErKontrolPunktOK();
                case "MÅLARTSGRUPPE": return ErMålartsGruppeOK();
                case "MÅLART2": return ErMålart2OK();
                case "INDSEJLINGSÅRSAG": return ErIndsejlingsÅrsagOK();
                default: return true;
            }
        }

        private void SetBackColor(Control ctl, Color color)
        {
            ctl.BackColor = color;
        }

        private void ReSetBackColor(Control ctl)
        {
            // Resets to the form's own BackColor, not to RemembertxBackColor, which was taken from
            // cbHavn.
            ctl.BackColor = BackColor;
        }

        private void WriteHeader(string header)
        {
            // SelectionFont is set before AppendText so that the appended text takes this style.
            txInfo.SelectionFont = new Font(txInfo.Font, FontStyle.Bold);
            txInfo.AppendText(header + Environment.NewLine);
        }

        private void WriteText(string text)
        {
            txInfo.SelectionFont = new Font(txInfo.Font, FontStyle.Regular);
            txInfo.AppendText(text + Environment.NewLine + Environment.NewLine);
        }

        // Skriver dato og tid i meldingens tidselement (tag), nyt eller rettet
        private void SetEvent1DateTime(XElement rec, string date, string hour, string minute, string tag)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            // Any old tag anywhere under HailMessage is removed first, then the new one goes into
            // the first HailMessage, so repeated calls replace the value instead of adding to it.
            rec.Descendants(ns + "HailMessage").Descendants(ns + tag).Remove();
            rec.Descendants(ns + "HailMessage").First().Add(new XElement(ns + tag,
                new XElement(ns + "Date", date),
                new XElement(ns + "Hour", hour),
                new XElement(ns + "Minute", minute)));
        }

        private void SetEvent2DateTime(XElement rec, string date, string hour, string minute)
        {
            // The same replace logic is used, writing the tag "Event2DateTime".
            SetEvent1DateTime(rec, date, hour, minute, "Event2DateTime");
        }

        private void workOnFARVANDEEZ2(string XmlTagname)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            // The combo text is turned back into its code with
            // FormSupport.GetCodeFromCodeDescription before it is written.
            string Farvand = FormSupport.GetCodeFromCodeDescription(cbFarvand2.Text);
            string Eez = FormSupport.GetCodeFromCodeDescription(cbEez2.Text);

            Rec.Descendants(ns + "HailMessage").Descendants(ns + XmlTagname).Remove();
            Rec.Descendants(ns + "HailMessage").First().Add(
                new XElement(ns + XmlTagname,
                    new XElement(ns + "CatchAreaName", Farvand),
                    new XElement(ns + "NationCode", Eez)));
        }

        private void workOnLandedeArter(string XmlTagname)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            var landing = new XElement(ns + XmlTagname);
            // When "no landing" is ticked, an empty element is still written, replacing any
            // earlier details.
            if (!cbxNoLanding.Checked)
            {
                foreach (DataGridViewRow row in dgvLandedeArter.Rows)
                {
                    // Only ticked rows become Detail elements. The weight uses en-US formatting,
                    // so 12,5 kg is written as "12.5" whatever the PC's culture. Count is added
                    // only when LanStk is filled in, and CatchProperty is added only for BMS rows.
                    if (!Convert.ToBoolean(row.Cells["LanSelected"].Value))
                        continue;
                    var detail = new XElement(ns + "Detail",
                        new XElement(ns + "SpeciesCode", row.Cells["LanSpecies"].Value),
                        new XElement(ns + "Weight", Convert.ToDecimal(row.Cells["LanKg"].Value).ToString(new CultureInfo("en-US"))));
                    if (!string.IsNullOrEmpty(Convert.ToString(row.Cells["LanStk"].Value)))
                        detail.Add(new XElement(ns + "Count", row.Cells["LanStk"].Value));
                    if (Convert.ToBoolean(row.Cells["LanBMS"].Value))
                        detail.Add(new XElement(ns + "CatchProperty", "BMS"));
                    landing.Add(detail);
                }
            }
            // The element is built completely before the old one is removed and the new one is
            // added.
            Rec.Descendants(ns + "HailMessage").Descendants(ns + XmlTagname).Remove();
            Rec.Descendants(ns + "HailMessage").First().Add(landing);
        }

        private void workOnMÅLARTSGRUPPE(string XmlTagname)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            // If no group's Tekst matches the combo text, kode is null and the element is written
            // empty.
            string kode = målArtsGrupper.Where(x => x.Tekst == cbMålartsGruppe.Text).Select(x => x.Kode).FirstOrDefault();

            Rec.Descendants(ns + "HailMessage").Descendants(ns + XmlTagname).Remove();
            Rec.Descendants(ns + "HailMessage").First().Add(new XElement(ns + XmlTagname, kode));
        }

        // Ny melding som Record sidst i logbogen; giver dens SequenceNo
        private string NewHailRecord(XElement xml, string forwardNation, string kodeMelding, string kodeFiskeri)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            // The sequence number is taken from the logbook element itself, and the new Record is
            // appended as its last child.
            string seqNo = LogbookXmlHelper.GetNextSequenceNoFromElement(xml).ToString();
            var hail = new XElement(ns + "HailMessage");
            // HailMessageType and FisheryType are written only when they are non-empty.
            // Control-number messages pass null, so they carry neither.
            if (!string.IsNullOrEmpty(kodeMelding))
                hail.Add(new XElement(ns + "HailMessageType", kodeMelding));
            if (!string.IsNullOrEmpty(kodeFiskeri))
                hail.Add(new XElement(ns + "FisheryType", kodeFiskeri));
            hail.Add(new XElement(ns + "ForwardNation", forwardNation),
                new XElement(ns + "Operation", "Create"),
                LogbookXmlHelper.createDateTimeByName(DateTime.Now, "CreationDateTime"));
            xml.Add(new XElement(ns + "Record",
                new XElement(ns + "SequenceNo", seqNo),
                new XElement(ns + "Status", "Inserted"),
                hail));
            return seqNo;
        }

        private string newHailMessageRecord(XElement xml, string kodeMelding, string kodeFiskeri)
        {
            return NewHailRecord(xml, "DNK", kodeMelding, kodeFiskeri);
        }

        private string newCtrlHailMessageRecord(XElement xml)
        {
            return NewHailRecord(xml, "DNK", null, null);
        }

        private string newNORHailMessageRecord(XElement xml, string kodeMelding, string kodeFiskeri)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            // The Record found by Last() below is the one that NewHailRecord has just appended.
            string seqNo = NewHailRecord(xml, ForwardNation, kodeMelding, kodeFiskeri);
            // Norske meldinger bærer en aktivitet (logbogens læsere viser kun norske meldinger med Activity; FIS er fangst)
            xml.Elements(ns + "Record").Last().Descendants(ns + "HailMessage").First().Add(new XElement(ns + "Activity", ""));
            return seqNo;
        }

        private string newNAFOHailMessageRecord(XElement xml, string kodeMelding, string kodeFiskeri)
        {
            return NewHailRecord(xml, ForwardNation, kodeMelding, kodeFiskeri);
        }

        private string newNEAFCHailMessageRecord(XElement xml, string kodeMelding, string kodeFiskeri)
        {
            return NewHailRecord(xml, ForwardNation, kodeMelding, kodeFiskeri);
        }

        private string newEUHailMessageRecord(XElement xml, string kodeMelding, string kodeFiskeri)
        {
            return NewHailRecord(xml, ForwardNation, kodeMelding, kodeFiskeri);
        }

        private void cbxLosning_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking cbxLosning disables the unloading date group and clears any date already
            // entered.
            gbLosseDatoTid.Enabled = !cbxLosning.Checked;
            if (!gbLosseDatoTid.Enabled)
                ucDateTimeLosse.Clear();
        }

        private void rbPreliminary_CheckedChanged(object sender, EventArgs e)
        {
            setCbxLosning();
        }

        private void pbReload_Click(object sender, EventArgs e)
        {
            preFillLandedeArter();
        }

        private void cbxNoLanding_CheckedChanged(object sender, EventArgs e)
        {
            dgvLandedeArter.Enabled = !cbxNoLanding.Checked;
        }

        private void dgvLandedeArter_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid reuses its editing controls, so the handler is removed before it is added
            // again. This keeps it from stacking up, and only the LanStk column gets the numeric
            // key filter.
            e.Control.KeyPress -= tx_NumeriskKeyPress;
            if (dgvLandedeArter.CurrentCell.OwningColumn.Name == "LanStk")
                e.Control.KeyPress += tx_NumeriskKeyPress;
        }
    }
}
