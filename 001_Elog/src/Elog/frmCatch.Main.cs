/*
 * Records one fishing operation in the logbook. The user picks a gear in dgvGear, and SelectGear
 * switches to the SET, GET or BOTH panel. On save, SaveXml validates that panel, builds a
 * CatchRecordDto from the controls and grids, and passes it to CatchViewModel to store.
 * UpdateSetGears then writes or marks the set-gear row through IModel, which links a later haul to
 * the gear's setting. An imported XML chunk can instead fill the controls through PreLoadCatch.
 * The operation in force is read back from which panel is visible, so a Show*Panel method must run
 * before any save.
 */
using Elog.Classes;
using Elog.Utils;
using Elog.Interfaces;
using Elog.ViewModels;
using static Elog.ViewModels.CatchRecordDto;
using Elog.ViewModels.CatchViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Elog.Integrations.CRUD;

namespace Elog
{
    public partial class frmCatch : Form
    {
        // Definitioner
        private readonly IModel SQL;
        /// <summary>
        /// Owner form. btnSaveTransmit_Click casts it to frmStart without checking, while
        /// frmCatch_FormClosing tests the type first.
        /// </summary>
        private readonly Form _frm;
        /// <summary>
        /// Fills a position control from GPS data for a date-time control; the AutoPos handlers at
        /// the end of the class use it.
        /// </summary>
        private readonly GpsSupport gps = new GpsSupport();
        /// <summary>
        /// Turns the GearProblemsDto from the gear-problem dialog into the GearProblems XElement
        /// kept in gearProblems.
        /// </summary>
        private readonly RecordCreator RecordCreator = new RecordCreator();
        /// <summary>
        /// Popup that collects validation messages. It is created in PreLoadCatch, and the save,
        /// back and validation paths call it, so it has to exist before they run.
        /// </summary>
        private PopupError poperror;
        private XElement _xml;
        /// <summary>
        /// Record element whose GearProblems child is removed when the user deletes a gear problem
        /// in btnGearProblem_Click.
        /// </summary>
        private XElement _rec;
        /// <summary>
        /// The imported chunk as PreLoadCatch received it.
        /// </summary>
        private XElement rXml;
        /// <summary>
        /// Gear problems as XML. Null means no problem is registered. It prefills frmGearProblem
        /// and is the fallback source in LoadedGearProblems.
        /// </summary>
        private XElement gearProblems;
        /// <summary>
        /// Set only when the gear-problem dialog returns OK. CreateCatchRecordDto prefers it over
        /// gearProblems through ??, so an edit made in this session wins over loaded data.
        /// </summary>
        private GearProblemsDto GearProblemsDto;
        /// <summary>
        /// The gear being set or hauled, as returned by ChosenGear. Its DatoTid is the lower bound
        /// for the haul time and the start of Duration in a GET.
        /// </summary>
        private SatteRedskaber mySatteRedskaber = new SatteRedskaber();
        /// <summary>
        /// The row picked in dgvGear. RecordID holds a MineRedskaber Id for SET and BOTH rows, and
        /// a SatteRedskaber Id for GET rows.
        /// </summary>
        private readonly FangstValgtRedskab ValgtRedskab = new FangstValgtRedskab();
        /// <summary>
        /// Back colour restored when a text box loses focus. setupBackColors captures it from
        /// txGearCount.
        /// </summary>
        private Color RememberTxBackColor;

        // Lister
        private List<PartnerVessel> Partners = new List<PartnerVessel>();
        private List<MineArt> MineArter = new List<MineArt>();
        /// <summary>
        /// Filled on demand in LoadDiscards when empty. It supplies the reason combo items and maps
        /// reason codes to their formatted text.
        /// </summary>
        private List<DiscardTyper> DiscardTyper = new List<DiscardTyper>();
        private List<EEZ> eez;
        private List<Farvande> farvande;
        private List<Farvande> minefarvande;
        private List<FarvandICES> fvdices;
        private List<NAFOFVD> NafoFvdList;
        private List<NEAFCFVDICES> neAFCFVDICESList;
        private List<FarvandNation> fvdnation;
        /// <summary>
        /// Area names that IsNORCatchRecordForHail matches against a record's CatchAreaName.
        /// </summary>
        private List<string> fvdNOR;
        private List<FarvandMuslingN2000> fvdmuslingn2000;
        private List<RedskabRecovery> redskabRecoveries;
        private List<RedskabProblemer> redskabProblemer;
        /// <summary>
        /// Cache of all species, filled on first use by _alleArter.
        /// </summary>
        private List<Art> alleArter;

        // Sat af kaldende form (frmStart: ret fangst; frmApiDataReader: indlæst fil)
        public bool loadSaved = false;
        /// <summary>
        /// Passed unchanged to UpdateAndSaveCurrentlogbook together with the new record.
        /// </summary>
        public string currentSeqNo = null;
        /// <summary>
        /// After a successful save, DeleteImportedFile receives this flag and importedDataFilePath
        /// by ref, so it can reset both.
        /// </summary>
        public bool frmHasImportedData = false;
        public string importedDataFilePath = "";

        /// <summary>
        /// Only stores the model and the owner. Lists, panels and the error popup are set up
        /// elsewhere.
        /// </summary>
        public frmCatch(IModel model, Form frm)
        {
            InitializeComponent();
            SQL = model;
            _frm = frm;
        }

        private void btnSaveTransmit_Click(object sender, EventArgs e)
        {
            // Closes any popup left from an earlier attempt, so this attempt shows only the errors
            // it finds itself.
            if (poperror.Visible == true)
            {
                poperror.ClearClose();
            }
            // Commits cells still in edit mode, so validation and Details read what the user
            // typed, not the last committed value.
            ResetActiveGrid();
            if (SaveXml())
            {
                // The imported file is deleted only after SaveXml succeeded, so a failed
                // validation keeps it for another try.
                if (frmHasImportedData)
                {
                    Utils.FileModificationUtilities.DeleteImportedFile(ref frmHasImportedData, ref importedDataFilePath);
                }

                // Disabled before the owner is asked to send, so a second click cannot send the
                // record twice.
                btnSaveTransmit.Enabled = false;
                (_frm as frmStart).DelegateClickbtnSend();
                FormClose();
            }
        }
        /// <summary>
        /// Returns false without writing anything when validation fails. Otherwise it saves the
        /// record through CatchViewModel and then updates the set-gear table with the sequence
        /// number the save produced.
        /// </summary>
        private bool SaveXml()
        {
            CatchOperation catchOperation = GetCatchOperation();
            // Errors are cleared before validating, so a field that is now correct loses its old
            // mark. The SET case has nothing to clear here.
            ClearErrors(catchOperation);

            if (!ValidateUserInputs(catchOperation))
            {
                return false;
            }
            CatchRecordDto catchRecordDto = CreateCatchRecordDto(catchOperation);
            // The result maps each record type written to its sequence number.
            Dictionary<CatchViewModel.CatchInformationRecordTypes, int> dictionary = new CatchViewModel(SQL).UpdateAndSaveCurrentlogbook(catchRecordDto, currentSeqNo);

            // The indexer throws KeyNotFoundException if the save returned no Catch entry.
            int sequenceNoOfNewCatchRecord = dictionary[CatchViewModel.CatchInformationRecordTypes.Catch];
            UpdateSetGears(catchOperation, sequenceNoOfNewCatchRecord);
            // A wait cursor plus DoEvents repaints the form before the caller goes on to send or
            // close.
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            return true;
        }

        private void ClearErrors(CatchOperation catchOperation)
        {
            switch (catchOperation)
            {
                case CatchOperation.SET:
                    break;

                case CatchOperation.GET:
                    FormSupport.ClearError(this, ucAreaGet2, toolTip1);
                    FormSupport.ClearError(this, ucPositionGet2, toolTip1);
                    FormSupport.ClearError(this, ucDateTimeGet2, toolTip1);
                    FormSupport.ClearError(this, txGearCountGet, toolTip1);
                    break;

                case CatchOperation.BOTH:
                    FormSupport.ClearError(this, ucDateTimeSet, toolTip1);
                    FormSupport.ClearError(this, ucPositionSet, toolTip1);
                    FormSupport.ClearError(this, ucDateTimeGet, toolTip1);
                    FormSupport.ClearError(this, ucPositionCatch, toolTip1);
                    FormSupport.ClearError(this, ucAreaSetGet, toolTip1);
                    FormSupport.ClearError(this, cbPartner, toolTip1);
                    break;
            }
        }

        /// <summary>
        /// Dispatches to the check that matches the visible panel. The default branch is reached
        /// only by a value outside the three enum members.
        /// </summary>
        private bool ValidateUserInputs(CatchOperation catchOperation)
        {
            switch (catchOperation)
            {
                case CatchOperation.SET:
                    return ValidateUserInputsForSet();

                case CatchOperation.GET:
                    return ValidateUserInputsForGet();

                case CatchOperation.BOTH:
                    return ValidateUserInputsForSetGet();

                default:
                    throw new ArgumentException("SET, GET and BOTH are the only possible values.", nameof(catchOperation));
            }
        }

        /// <summary>
        /// Keeps the set-gear table in step with the saved record. A new SET inserts a row parsed
        /// from the gear label. A new GET marks the chosen row as used ("J") and links it to the
        /// haul's sequence number. In edit mode, the stored row is rewritten with its Id kept. BOTH
        /// writes nothing, because setting and hauling are one record.
        /// </summary>
        private void UpdateSetGears(CatchOperation catchOperation, int sequenceNoOfNewCatchRecord)
        {
            switch (catchOperation)
            {
                case CatchOperation.SET:
                    // Not editing: SaveToSatteRedskaber builds a new row from the displayed gear
                    // text and the SET controls.
                    if (!loadSaved)
                        SaveToSatteRedskaber(sequenceNoOfNewCatchRecord, lbGearSet.Text);
                    else
                    {
                        // Editing a saved SET: the stored row keeps its Id, description and
                        // parameters, and takes its time, count and position from the SET panel.
                        // Null second and third parameters become empty strings before
                        // AddOrUpdateSetGears.
                        SatteRedskaber info = new SatteRedskaber();
                        info.Id = mySatteRedskaber.Id;
                        info.SequenceNo = sequenceNoOfNewCatchRecord;
                        info.Beskrivelse = mySatteRedskaber.Beskrivelse;
                        info.FAOKode = mySatteRedskaber.FAOKode;
                        info.Parameter1 = mySatteRedskaber.Parameter1;
                        info.Parameter2 = mySatteRedskaber.Parameter2 ?? string.Empty;
                        info.Parameter3 = mySatteRedskaber.Parameter3 ?? string.Empty;
                        info.Value1 = mySatteRedskaber.Value1;
                        info.Value2 = mySatteRedskaber.Value2 ?? string.Empty;
                        info.Value3 = mySatteRedskaber.Value3 ?? string.Empty;
                        info.DatoTid = ucDateTimeSet2.CombinedDateTime();
                        // Convert.ToInt32 throws FormatException when the count box holds anything
                        // but an integer.
                        info.Antal = Convert.ToInt32(txGearCount.Text.Trim());
                        info.Breddegrad = ucPositionSet2.LatitudeDecimalDegree;
                        info.Laengdegrad = ucPositionSet2.LongitudeDecimalDegree;
                        info.LogbldNr = mySatteRedskaber.LogbldNr;
                        info.Brugt = mySatteRedskaber.Brugt;
                        SQL.AddOrUpdateSetGears(info);
                    }

                    break;

                case CatchOperation.GET:
                    if (!loadSaved)
                        SQL.AdjustBrugtRefOnSetGears(Convert.ToInt32(ValgtRedskab.RecordID), "J", sequenceNoOfNewCatchRecord);
                    else
                    {
                        // Editing a saved GET: the setting's time and position come from the
                        // stored row, and only the count is taken from the haul panel. The row is
                        // saved and then re-marked as used by this haul.
                        SatteRedskaber info = new SatteRedskaber();
                        info.Id = mySatteRedskaber.Id;
                        info.SequenceNo = sequenceNoOfNewCatchRecord;
                        info.Beskrivelse = mySatteRedskaber.Beskrivelse;
                        info.FAOKode = mySatteRedskaber.FAOKode;
                        info.Parameter1 = mySatteRedskaber.Parameter1;
                        info.Parameter2 = mySatteRedskaber.Parameter2 ?? string.Empty;
                        info.Parameter3 = mySatteRedskaber.Parameter3 ?? string.Empty;
                        info.Value1 = mySatteRedskaber.Value1;
                        info.Value2 = mySatteRedskaber.Value2 ?? string.Empty;
                        info.Value3 = mySatteRedskaber.Value3 ?? string.Empty;
                        info.SequenceNo = mySatteRedskaber.SequenceNo;       // the row is the gear's setting; the haul is linked by GetSequenceNo
                        info.DatoTid = mySatteRedskaber.DatoTid;
                        info.Antal = Convert.ToInt32(txGearCountGet.Text.Trim());
                        info.Breddegrad = mySatteRedskaber.Breddegrad;
                        info.Laengdegrad = mySatteRedskaber.Laengdegrad;
                        info.LogbldNr = mySatteRedskaber.LogbldNr;
                        info.Brugt = mySatteRedskaber.Brugt;
                        SQL.AddOrUpdateSetGears(info);
                        SQL.AdjustBrugtRefOnSetGears(info.Id, "J", sequenceNoOfNewCatchRecord);
                    }
                    break;

                case CatchOperation.BOTH:
                    break;
            }
        }
        /// <summary>
        /// True only when the record holds a namespaced Catch element, its first CatchAreaName is
        /// in fvdNOR, and its first NationCode is in Globals.NorwegianEcoZones. If a Catch exists
        /// without either element, First() throws InvalidOperationException.
        /// </summary>
        public bool IsNORCatchRecordForHail(XElement rec)
        {
            XNamespace aw = "http://xml.elogbog.internal.jaltanix.dk";
            if (rec.Descendants(aw + "Catch").Any())
            {
                if (fvdNOR.Contains(rec.Descendants(aw + "CatchAreaName").First().Value) && Globals.NorwegianEcoZones.Contains(rec.Descendants(aw + "NationCode").First().Value))
                    return true;
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Checks the non-blank catch rows. Each row needs a species and a weight (normal or BMS).
        /// For species that must be counted, each weight needs its count and each count its weight.
        /// For example, a counted species with CatchKg "120" and an empty CatchCount fails. Failing
        /// row indexes are collected once each and marked after the loop.
        /// </summary>
        private bool validateobjectifiedDgvCatchRowList(List<objectifiedDgvCatchRow> myList)
        {
            List<int> errorIndexList = new List<int>();

            // Old row marks are removed first, so rows fixed since the last attempt are no longer
            // flagged.
            FormSupport.ClearGridRowError(dgvCatch);

            foreach (objectifiedDgvCatchRow _catcharow in myList)
            {
                if (_catcharow.CatchSpecies.Trim() == "")
                {
                    if (!errorIndexList.Contains(_catcharow.RowIndex)) errorIndexList.Add(_catcharow.RowIndex);
                }

                // For species that need not be counted, the only rule is that at least one of the
                // two weights is filled in.
                if (!_catcharow.skalTaelles) //Ubestemte arter
                {
                    if (_catcharow.CatchKg.Trim() == "" && _catcharow.CatchBMSKg.Trim() == "")
                    {
                        if (!errorIndexList.Contains(_catcharow.RowIndex)) errorIndexList.Add(_catcharow.RowIndex);
                    }

                }
                if (_catcharow.skalTaelles) //Bestemte arter
                {
                    if (_catcharow.CatchKg.Trim() == "" && _catcharow.CatchBMSKg.Trim() == "")
                    {
                        if (!errorIndexList.Contains(_catcharow.RowIndex)) errorIndexList.Add(_catcharow.RowIndex);
                    }
                    if (_catcharow.CatchKg.Trim() == "" && _catcharow.CatchCount.Trim() != "")
                    {
                        if (!errorIndexList.Contains(_catcharow.RowIndex)) errorIndexList.Add(_catcharow.RowIndex);
                    }
                    if (_catcharow.CatchKg.Trim() != "" && _catcharow.CatchCount.Trim() == "")
                    {
                        if (!errorIndexList.Contains(_catcharow.RowIndex)) errorIndexList.Add(_catcharow.RowIndex);
                    }
                    if (_catcharow.CatchBMSKg.Trim() == "" && _catcharow.CatchBMSCount.Trim() != "")
                    {
                        if (!errorIndexList.Contains(_catcharow.RowIndex)) errorIndexList.Add(_catcharow.RowIndex);
                    }
                    if (_catcharow.CatchBMSKg.Trim() != "" && _catcharow.CatchBMSCount.Trim() == "")
                    {
                        if (!errorIndexList.Contains(_catcharow.RowIndex)) errorIndexList.Add(_catcharow.RowIndex);
                    }
                }
            }
            if (errorIndexList.Count > 0)
            {
                foreach (int i in errorIndexList)
                {
                    FormSupport.SetGridRowError(dgvCatch, i);
                }
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Reads every discard row except the last one into plain objects. Take(rb - 1) drops the
        /// trailing new-row placeholder that AllowUserToAddRows adds, so three filled rows plus the
        /// placeholder give rb = 4 and rows 0 to 2. Rows with every cell blank are ignored.
        /// </summary>
        private bool checkDiscardSetup()
        {
            List<int> errorIndexList = new List<int>();
            int rb = dgvDiscard.Rows.Count;
            List<DataGridViewRow> rows =
           (from _r in dgvDiscard.Rows.OfType<DataGridViewRow>() select _r).Take(rb - 1).ToList();

            List<objectifiedDgvDicardRow> myList = new List<objectifiedDgvDicardRow>();

            foreach (DataGridViewRow r in rows)
            {
                objectifiedDgvDicardRow _myrow = new objectifiedDgvDicardRow();
                _myrow.RowIndex = r.Index;
                _myrow.DiscardSpecies = r.Cells["DiscardSpecies"].Value != null ? r.Cells["DiscardSpecies"].Value.ToString().Trim() : "";
                _myrow.DiscardKg = r.Cells["DiscardKg"].Value != null ? r.Cells["DiscardKg"].Value.ToString().Trim() : "";
                _myrow.DiscardCount = r.Cells["DiscardCount"].Value != null ? r.Cells["DiscardCount"].Value.ToString().Trim() : "";
                _myrow.DiscardReason = r.Cells["DiscardReason"].Value != null ? r.Cells["DiscardReason"].Value.ToString().Trim() : "";
                // FirstOrDefault over bools gives false for an unknown or empty species code, so
                // such a row is checked as not counted.
                _myrow.skalTaelles =
    (from x in _alleArter()
     where x.FAOKode == _myrow.DiscardSpecies
     select x.SkalTaelles)
     .FirstOrDefault();

                if ((_myrow.DiscardSpecies != "") || (_myrow.DiscardKg != "") || (_myrow.DiscardCount != "") || _myrow.DiscardReason != "")
                    myList.Add(_myrow);
            }
            if (validateobjectifiedDgvDiscardRowList(myList))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Each non-blank discard row needs a species, a weight and a reason. For counted species
        /// the count must also be filled in. Since weight is already required, an empty count is
        /// the only extra failure this adds.
        /// </summary>
        private bool validateobjectifiedDgvDiscardRowList(List<objectifiedDgvDicardRow> myList)
        {
            List<int> errorIndexList = new List<int>();
            FormSupport.ClearGridRowError(dgvDiscard);

            foreach (objectifiedDgvDicardRow _discardrow in myList)
            {
                if (_discardrow.DiscardSpecies.Trim() == "")
                {
                    if (!errorIndexList.Contains(_discardrow.RowIndex)) errorIndexList.Add(_discardrow.RowIndex);
                }
                if (_discardrow.DiscardKg.Trim() == "")
                {
                    if (!errorIndexList.Contains(_discardrow.RowIndex)) errorIndexList.Add(_discardrow.RowIndex);
                }
                if (_discardrow.skalTaelles) //Bestemte arter
                {
                    if (_discardrow.DiscardKg.Trim() == "" && _discardrow.DiscardCount.Trim() == "")
                    {
                        if (!errorIndexList.Contains(_discardrow.RowIndex)) errorIndexList.Add(_discardrow.RowIndex);
                    }
                    if (_discardrow.DiscardKg.Trim() != "" && _discardrow.DiscardCount.Trim() == "")
                    {
                        if (!errorIndexList.Contains(_discardrow.RowIndex)) errorIndexList.Add(_discardrow.RowIndex);
                    }
                    if (_discardrow.DiscardKg.Trim() == "" && _discardrow.DiscardCount.Trim() != "")
                    {
                        if (!errorIndexList.Contains(_discardrow.RowIndex)) errorIndexList.Add(_discardrow.RowIndex);
                    }
                }
                if (_discardrow.DiscardReason.Trim() == "")
                {
                    if (!errorIndexList.Contains(_discardrow.RowIndex)) errorIndexList.Add(_discardrow.RowIndex);
                }
            }
            if (errorIndexList.Count > 0)
            {
                foreach (int i in errorIndexList)
                {
                    FormSupport.SetGridRowError(dgvDiscard, i);
                }
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Builds a new set-gear row from the count, position and time of the visible panel, plus a
        /// description of the form "CODE - Text (Name: value, Name: value)". For "GNS - Garn
        /// (Maske: 120, Antal: 5)" the steps give FAOKode "GNS", Beskrivelse "Garn", Parameter1
        /// "Maske" with Value1 " 120", and Parameter2 " Antal" with Value2 " 5"; the leading spaces
        /// are kept. Text without " - " makes Substring throw.
        /// </summary>
        private bool SaveToSatteRedskaber(int seqNo, string GearDescription)
        {
            SatteRedskaber info = new SatteRedskaber();
            info.SequenceNo = seqNo;
            // Every parameter and value starts empty, so unused slots are stored as empty strings
            // rather than null.
            info.Value2 = info.Value3 = info.Value1 = info.Parameter3 = info.Parameter2 = info.Parameter1 = string.Empty;
            if (pnlSet.Visible == true) info.Antal = Convert.ToInt32(txGearCount.Text.Trim());
            if (pnlGet.Visible == true) info.Antal = Convert.ToInt32(txGearCountGet.Text.Trim());
            if (pnlSet.Visible == true)
            {
                info.Breddegrad = ucPositionSet2.LatitudeDecimalDegree;
                info.Laengdegrad = ucPositionSet2.LongitudeDecimalDegree;
            }
            else if (pnlGet.Visible == true)
            {
                info.Breddegrad = ucPositionGet2.LatitudeDecimalDegree;
                info.Laengdegrad = ucPositionGet2.LongitudeDecimalDegree;
            }

            //flere satte redskaber bør have samme logbldsnr.
            XNamespace aw = "http://xml.elogbog.internal.jaltanix.dk";
            // The current trip supplies the page number, which the new row stores. First() throws
            // if the trip has no PageNo element.
            XElement tur = Classes.LogbookXmlHelper.Connect(null);
            info.LogbldNr = tur.Descendants(aw + "PageNo").First().Value;
            // An empty Brugt marks the row as not yet hauled. The GET path later sets it to "J".
            info.Brugt = string.Empty;

            if (pnlSet.Visible == true)
                info.DatoTid = ucDateTimeSet2.CombinedDateTime();
            else if (pnlGet.Visible == true)
                info.DatoTid = ucDateTimeGet2.CombinedDateTime();

            string GD = GearDescription;
            info.FAOKode = GD.Substring(0, GD.IndexOf(" - "));
            GD = GD.Remove(0, info.FAOKode.Length + " - ".Length);
            info.Beskrivelse = (GD.IndexOf("(") == -1 ? GD : GD.Substring(0, GD.IndexOf("("))).Trim();
            GD = GD.Remove(0, info.Beskrivelse.Length); GD = GD.Trim();
            GD = GD.Replace("(", ""); GD = GD.Replace(")", "");
            // Empty pieces are dropped, so "A: 1,, B: 2" gives two pairs. A pair without ":" makes
            // the [1] index throw. More than three pairs fall through the switch and leave all
            // parameters empty.
            string[] element = GD.Split(",", StringSplitOptions.RemoveEmptyEntries);

            switch (element.Length)
            {
                case 1:
                    string[] p1 = element[0].Split(":");
                    info.Parameter1 = p1[0]; info.Value1 = p1[1];
                    break;
                case 2:
                    string[] p2 = element[0].Split(":");
                    info.Parameter1 = p2[0]; info.Value1 = p2[1];
                    string[] p21 = element[1].Split(":");
                    info.Parameter2 = p21[0]; info.Value2 = p21[1];
                    break;
                case 3:
                    string[] p3 = element[0].Split(":");
                    info.Parameter1 = p3[0]; info.Value1 = p3[1];
                    string[] p31 = element[1].Split(":");
                    info.Parameter2 = p31[0]; info.Value2 = p31[1];
                    string[] p32 = element[2].Split(":");
                    info.Parameter3 = p32[0]; info.Value3 = p32[1];
                    break;
            }
            bool ret = SQL.AddOrUpdateSetGears(info);
            return ret;
        }

        /// <summary>
        /// Commits pending grid edits before the text box takes the highlight colour.
        /// </summary>
        private void tx_GotFocus(object sender, EventArgs e)
        {
            ResetActiveGrid();
            Control c = sender as Control;
            c.BackColor = FormSupport.txFocusColor;
        }
        private void tx_LostFocus(object sender, EventArgs e)
        {
            Control c = sender as Control;
            c.BackColor = RememberTxBackColor;
        }

        /// <summary>
        /// Lets through only digits and control keys such as Backspace. Any other key is replaced
        /// by char 0 and marked handled, so it never reaches the box.
        /// </summary>
        private void tx_NumeriskKeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.KeyChar = (char)0;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Opens frmGearProblem, prefilled from gearProblems when one is registered. OK turns the
        /// dialog values into GearProblemsDto and gearProblems. Cancel with an emptied problem
        /// deletes the registration. Cancel with the problem left in place changes nothing.
        /// </summary>
        private void btnGearProblem_Click(object sender, EventArgs e)
        {
            XNamespace aw = "http://xml.elogbog.internal.jaltanix.dk";
            using (frmGearProblem frm = new frmGearProblem(SQL, this))
            {
                if (gearProblems != null)
                {
                    frm.Problem = gearProblems.Descendants(aw + "GearProblem").First().Value;
                    frm.AntalEnheder = gearProblems.Descendants(aw + "UnitsAffected").First().Value;
                    // The date, hour and minute are stored as separate elements, so the time is
                    // rebuilt by parsing the date and then adding hours and minutes.
                    frm.DatoTid = DateTime.Parse(gearProblems.Descendants(aw + "DateTime").Descendants(aw + "Date").First().Value);
                    frm.DatoTid = frm.DatoTid.AddHours(Convert.ToDouble(gearProblems.Descendants(aw + "DateTime").Descendants(aw + "Hour").First().Value));
                    frm.DatoTid = frm.DatoTid.AddMinutes(Convert.ToDouble(gearProblems.Descendants(aw + "DateTime").Descendants(aw + "Minute").First().Value));
                    // Coordinates are stored with a dot as the decimal separator, hence the en-US
                    // culture regardless of the user's settings.
                    frm.Latitude = Convert.ToDecimal(gearProblems.Descendants(aw + "Latitude").First().Value, new CultureInfo("en-US"));
                    frm.Longitude = Convert.ToDecimal(gearProblems.Descendants(aw + "Longitude").First().Value, new CultureInfo("en-US"));
                    frm.Recovery = gearProblems.Descendants(aw + "RecoveryMeasure").First().Value;
                    if (gearProblems.Descendants(aw + "Comment").Any())
                        frm.Noter = FormSupport.CommentFromXML(gearProblems.Descendants(aw + "Comment").First().Value);
                }

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // The dialog returns display texts, so codes are found by matching Tekst. An
                    // unmatched text gives null, which leaves GearProblem null.
                    var probKode = redskabProblemer.Where(x => x.Tekst == frm.Problem).Select(x => x.Kode).FirstOrDefault();
                    GearProblemsDto = new GearProblemsDto()
                    {
                        GearProblem = probKode == null ? null : int.Parse(probKode),
                        UnitsAffected = frm.AntalEnheder == string.Empty ? null : int.Parse(frm.AntalEnheder),
                        DateTime = DateUtilities.ConvertDateTimeToUtcDateTimeDto(frm.DatoTid),
                        Position = new PositionDto()
                        {
                            Longitude = frm.Longitude,
                            Latitude = frm.Latitude
                        },
                        RecoveryMeasure = redskabRecoveries.Where(i => i.Tekst == frm.Recovery).Select(i => i.Kode).FirstOrDefault(),
                        Comment = FormSupport.CommentToXML(frm.Noter)
                    };

                    gearProblems = RecordCreator.CreateGearProblemsTag(GearProblemsDto, aw);
                    // The salmon colour signals that a problem is registered. Deleting restores
                    // the colour of btnClose.
                    btnGearProblem.BackColor = Color.LightSalmon;
                }
                else if (frm.DialogResult == DialogResult.Cancel && string.IsNullOrEmpty(frm.Problem))   // "Slet" empties the problem; "Luk" keeps it
                {
                    GearProblemsDto = null;
                    gearProblems = null;
                    if (_rec != null)
                    {
                        if (_rec.Descendants(aw + "GearProblems").Any())
                            _rec.Descendants(aw + "GearProblems").Remove();

                        btnGearProblem.BackColor = btnClose.BackColor;
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the owner's current-logbook view when it is frmStart, then returns focus to
        /// it, whichever button or key closed this form.
        /// </summary>
        private void frmCatch_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_frm != null)
            {
                if (_frm is frmStart) (_frm as frmStart).SetupCurrentLogbook();
                _frm.Focus();
            }
        }

        private void frmCatch_KeyUp(object sender, KeyEventArgs e)
        {
            // F10 saves by clicking btnSave, so it goes through the same validation as the button.
            if (e.KeyCode == Keys.F10)
            {
                e.Handled = true;
                btnSave.PerformClick();
            }
        }

        private void AreaControl_LostFocus(object sender, EventArgs e)
        {
            FormSupport.ClearError(this, sender as Control, toolTip1);
        }

        private void dgvGear_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A double click on the header row has index -1 and is ignored.
            if (e.RowIndex > -1)
            {
                SelectGear(e.RowIndex);
            }
        }

        /// <summary>
        /// Suppressing Enter on KeyDown stops the grid's usual move to the next row. KeyUp then
        /// selects the row that was current when Enter was pressed.
        /// </summary>
        private void dgvGear_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }
        private void dgvGear_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                SelectGear(dgvGear.CurrentRow.Index);
            }
            if (e.KeyCode == Keys.F1)
            {
                // F1 opens the same help page as the other controls.
                UserControlF1Clicked(dgvGear, new EventArgs());
            }

        }
        private void dgvGear_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {

        }

        /// <summary>
        /// Copies the chosen row into ValgtRedskab and opens the panel named in its Action cell.
        /// Value.ToString() throws on a null cell, so every row must fill all columns;
        /// ShowGearSelectPanel adds empty strings for the unused ones.
        /// </summary>
        private void SelectGear(int row)
        {
            ValgtRedskab.Clear();
            ValgtRedskab.GearCode = dgvGear.Rows[row].Cells["GearCode"].Value.ToString();
            ValgtRedskab.GearName = dgvGear.Rows[row].Cells["GearDescription"].Value.ToString();
            ValgtRedskab.GearActivity = dgvGear.Rows[row].Cells["GearActivity"].Value.ToString();
            ValgtRedskab.RecordID = dgvGear.Rows[row].Cells["RecordID"].Value.ToString();
            ValgtRedskab.InfoDescription = dgvGear.Rows[row].Cells["GearName"].Value.ToString() + " (" + dgvGear.Rows[row].Cells["GearData"].Value.ToString() + ")";
            btnSave.Visible = true;
            btnSaveTransmit.Visible = true;
            // For a fresh entry with import files waiting for this action, the import reader is
            // shown modally before the panel. If that reader is already open, the method returns
            // and the panel is not switched.
            if (!loadSaved)
            {
                if (Integrations.CRUD.frmApiDataReader.HasFiles("catch", dgvGear.Rows[row].Cells["Action"].Value.ToString()))
                {
                    (Form, bool) openState = FormSupport.WindowIsOpen("frmApiDataReader");
                    if (openState.Item2) return;

                    frmApiDataReader frm = new frmApiDataReader("catch", dgvGear.Rows[row].Cells["Action"].Value.ToString());
                    frm.catchForm = this;
                    frm.ShowDialog();
                }
            }


            string s = dgvGear.Rows[row].Cells["GearName"].Value.ToString() + " (" + dgvGear.Rows[row].Cells["GearData"].Value.ToString() + ")";
            switch (dgvGear.Rows[row].Cells["Action"].Value.ToString())
            {
                case "SET":
                    ShowSetPanel();
                    txGearCount.Focus();
                    break;
                case "GET":
                    // The set time round-trips through the string written by DatoTid.ToString(),
                    // so both conversions use the current culture.
                    ValgtRedskab.SetDateTime = Convert.ToDateTime(dgvGear.Rows[row].Cells["SetDateTime"].Value);
                    ValgtRedskab.GearCount = dgvGear.Rows[row].Cells["GearCount"].Value.ToString();
                    ShowGetPanel();
                    txGearCountGet.Focus();
                    break;
                case "BOTH":
                // "SETGET" is handled exactly like "BOTH".
                case "SETGET":
                    ShowSetGetPanel();
                    // Index 0 is the empty item ShowPartners adds first, meaning no partner.
                    cbPartner.SelectedIndex = 0;
                    // Focus goes to the partner box when the trip has a Partner element. Otherwise
                    // it goes to the setting date, which is set to today if still empty.
                    if (LogbookXmlHelper.TagExists("Partner", null))
                        cbPartner.Focus();
                    else
                    {
                        if (ucDateTimeSet.Year == "") ucDateTimeSet.SetNowDateOnly(true);
                        ucDateTimeSet.Focus();
                    }
                    break;
            }
        }

        /// <summary>
        /// Accepts either a bare Catch element or any element containing one; the names are matched
        /// without a namespace. XElement.Parse throws XmlException on malformed input rather than
        /// returning null. False is returned only when no Catch element is found.
        /// </summary>
        public bool TryLoadCatchFromXml(string xmlChunk)
        {
            XElement _xml = XElement.Parse(xmlChunk);
            if (_xml != null)
            {
                if (_xml.Name.LocalName == "Catch")
                {
                    PreLoadCatch(_xml);
                    return true;
                }
                else if (_xml.Descendants("Catch").Any())
                {
                    var test = _xml.Descendants("Catch").First();
                    PreLoadCatch(_xml);
                    return true;
                }
                else
                    return false;
            }
            else
                return false;
        }
        /// <summary>
        /// Keeps the chunk, creates the error popup, and fills the panel controls that match the
        /// first Catch's CatchOperation. Any other operation value fills nothing. First() throws if
        /// there is no Catch or CatchOperation element.
        /// </summary>
        private void PreLoadCatch(XElement _rXml)
        {
            rXml = _rXml;
            poperror = new PopupError(this);

            var rec = rXml.DescendantsAndSelf("Catch").First();
            List<XElement> rScalar = rec.Elements().ToList();
            string sTur = rec.Descendants("CatchOperation").First().Value;
            switch (sTur)
            {
                case "SET":
                    handleSETRemote(rScalar);
                    break;
                case "GET":
                    handleGETRemote(rScalar);
                    break;
                case "BOTH":
                    handleBOTHRemote(rScalar);
                    break;
            }
        }

        #region Paneler

        /// <summary>
        /// Hides every panel and both save buttons. btnBack is left as it is, so callers set it.
        /// </summary>
        private void hideAllPanels()
        {
            pnlGear.Visible = false;
            pnlSet.Visible = false;
            pnlGet.Visible = false;
            pnlSetGet.Visible = false;
            pnlCatch.Visible = false;
            btnSave.Visible = false;
            btnSaveTransmit.Visible = false;
        }

        /// <summary>
        /// All four panels share one origin and only one is shown at a time. pnlCatch starts below
        /// pnlSetGet, and ShowGetPanel moves it below pnlGet.
        /// </summary>
        private void setPanelPositions()
        {
            foreach (Control p in new Control[] { pnlGear, pnlSet, pnlGet, pnlSetGet })
                p.Location = new Point(8, 8);
            pnlCatch.Location = new Point(8, pnlSetGet.Bottom + 4);
        }

        private void setupGridDesigns()
        {
            FormSupport.SetupGridDesign(dgvGear, 1);
            // Both grids keep a trailing new-row placeholder. The readers skip it with IsNewRow
            // or, in checkDiscardSetup, with Take(rb - 1).
            dgvCatch.AllowUserToAddRows = true;
            dgvDiscard.AllowUserToAddRows = true;
        }

        private void setupBackColors()
        {
            // Must run before any text box loses focus, or tx_LostFocus would restore the default
            // Color.Empty.
            RememberTxBackColor = txGearCount.BackColor;
        }

        /// <summary>
        /// Wires the SET panel. It supplies the area lists, chains focus from date to latitude to
        /// area, and routes F1 to help and Esc to close. Leaving the date fills the position from
        /// GPS, and leaving the position checks it against GPS.
        /// </summary>
        private void setupSetPassiveGear()
        {
            // Passive SET
            ucAreaSet2.LoadDataAllEez = eez;
            ucAreaSet2.LoadDataAllAreas = farvande;
            ucAreaSet2.LoadDataMyAreas = minefarvande;
            ucAreaSet2.LoadDataWaterIces = fvdices;
            ucAreaSet2.LoadDataAllWaterNations = fvdnation;
            ucAreaSet2.LoadDataAllMuslingN2000 = fvdmuslingn2000;
            ucAreaSet2.ErrorColor = FormSupport.txErrorColor;
            ucAreaSet2.FocusColor = FormSupport.txFocusColor;
            ucAreaSet2.OnF1Clicked += UserControlF1Clicked;
            ucAreaSet2.OnEscClicked += EscapeFromUserControl;
            ucAreaSet2.ControlGotFocus += UserControls_GotFocus!;
            ucAreaSet2.ControlLostFocus += AreaControl_LostFocus!;
            ucDateTimeSet2.NextControl = ucPositionSet2.txLatDeg;
            ucPositionSet2.NextControl = ucAreaSet2;
            ucDateTimeSet2.TextSelection = true;
            ucDateTimeSet2.OnF1Clicked += UserControlF1Clicked;
            ucDateTimeSet2.OnEscClicked += EscapeFromUserControl;
            ucDateTimeSet2.ControlLostFocus += ucDateTimeSet2_LostFocus!;
            ucDateTimeSet2.ControlGotFocus += UserControls_GotFocus!;
            ucPositionSet2.OnGPSPosClicked += ShowGPSListPopup;
            ucPositionSet2.ControlLostFocus += ucPositionSet2LostFocus;
            ucPositionSet2.OnEscClicked += EscapeFromUserControl;
            ucPositionSet2.OnF1Clicked += UserControlF1Clicked;
            ucPositionSet2.OnAutomaticPosRequest += ucPositionSet2AutoPos;
            ucPositionSet2.ControlGotFocus += UserControls_GotFocus!;
            ucPositionSet2.ErrorColor = FormSupport.txErrorColor;
            txGearCount.GotFocus += tx_GotFocus;
            txGearCount.LostFocus += tx_LostFocus;
        }

        // Afslutter redigering i fangst- og genudsætningsgitrene, så de indtastede værdier er gemt i cellerne
        private void ResetActiveGrid()
        {
            dgvCatch.EndEdit();
            dgvDiscard.EndEdit();
        }

        // Mine redskaber (SET eller BOTH efter redskabets aktivitet) og de satte redskaber der ikke er hentet (GET)
        private void ShowGearSelectPanel()
        {
            hideAllPanels();
            btnBack.Visible = false;
            dgvGear.Rows.Clear();
            List<Redskab> alle = SQL.GetAllGears();
            foreach (MineRedskaber r in SQL.GetMyGears())
            {
                // A gear whose FAO code is missing from GetAllGears gets activity "" and so is
                // offered as BOTH.
                string aktivitet = alle.Where(a => a.FAOKode == r.FAOKode).Select(a => a.RedskabsAktivitet).FirstOrDefault() ?? "";
                string data = GearParameters(r.Parameter1, r.Value1, r.Parameter2, r.Value2, r.Parameter3, r.Value3);
                dgvGear.Rows.Add(r.FAOKode, r.FAOKode + " - " + r.Beskrivelse, aktivitet, r.Id.ToString(), r.Beskrivelse, data,
                                 aktivitet == "P" ? "SET" : "BOTH", "", "");
            }
            foreach (SatteRedskaber r in SQL.GetAllSetGears("IKKEBRUGTE"))
            {
                string data = GearParameters(r.Parameter1, r.Value1, r.Parameter2, r.Value2, r.Parameter3, r.Value3);
                dgvGear.Rows.Add(r.FAOKode, r.FAOKode + " - " + r.Beskrivelse + " (Udsat: " + r.DatoTid.ToString() + ")", "P", r.Id.ToString(),
                                 r.Beskrivelse, data, "GET", r.DatoTid.ToString(), r.Antal.ToString());
            }
            pnlGear.Visible = true;
            dgvGear.Focus();
        }

        /// <summary>
        /// Joins name/value pairs as "Name: value", skipping pairs with an empty name. ("Maske
        /// (mm)", "120", "", "") gives "Maske [mm]: 120". The brackets keep parentheses out of the
        /// text that SelectGear wraps in "( )". With an odd argument count, the last value is
        /// ignored.
        /// </summary>
        private static string GearParameters(params string[] pv)
        {
            List<string> parts = new List<string>();
            for (int i = 0; i + 1 < pv.Length; i += 2)
                if (!string.IsNullOrEmpty(pv[i]))
                    parts.Add(pv[i].Replace("(", "[").Replace(")", "]") + ": " + pv[i + 1]);
            return string.Join(", ", parts);
        }

        // Det valgte redskab som SatteRedskaber (parametre og værdier), fra mine redskaber eller de satte redskaber
        private SatteRedskaber ChosenGear(bool satte)
        {
            int id = Convert.ToInt32(ValgtRedskab.RecordID);
            if (satte)
                return SQL.GetAllSetGears().Where(r => r.Id == id).FirstOrDefault() ?? new SatteRedskaber();
            MineRedskaber m = SQL.GetMyGears().Where(r => r.Id == id).FirstOrDefault() ?? new MineRedskaber();
            return new SatteRedskaber { FAOKode = m.FAOKode, Beskrivelse = m.Beskrivelse, Parameter1 = m.Parameter1, Parameter2 = m.Parameter2, Parameter3 = m.Parameter3,
                                        Value1 = m.Value1, Value2 = m.Value2, Value3 = m.Value3 };
        }

        /// <summary>
        /// For a fresh entry, loads the chosen own gear and labels it, shows Back, and defaults the
        /// date to today if empty. In edit mode, the fields loaded from the record are left as they
        /// are.
        /// </summary>
        private void ShowSetPanel()
        {
            hideAllPanels();
            if (!loadSaved)
            {
                mySatteRedskaber = ChosenGear(false);
                lbGearSet.Text = getGearSet(mySatteRedskaber);
                btnBack.Visible = true;
                if (ucDateTimeSet2.Year == "") ucDateTimeSet2.SetNowDateOnly(false);
            }
            pnlSet.Visible = true;
            btnSave.Visible = true;
            btnSaveTransmit.Visible = true;
        }

        private void ShowGetPanel()
        {
            hideAllPanels();
            // A fresh haul starts from the set gear's row. Its set time is shown for reference and
            // its count is offered as the default haul count.
            if (!loadSaved)
            {
                mySatteRedskaber = ChosenGear(true);
                lbGearGet.Text = getGearSet(mySatteRedskaber);
                lbSidstUdsatGet.Text = "(Udsat: " + ValgtRedskab.SetDateTime.ToString() + ")";
                txGearCountGet.Text = ValgtRedskab.GearCount;
                btnBack.Visible = true;
                if (ucDateTimeGet2.Year == "") ucDateTimeGet2.SetNowDateOnly(false);
            }
            pnlCatch.Location = new Point(8, pnlGet.Bottom + 4);
            pnlGet.Visible = true;
            pnlCatch.Visible = true;
            btnSave.Visible = true;
            btnSaveTransmit.Visible = true;
        }

        private void ShowSetGetPanel()
        {
            hideAllPanels();
            if (!loadSaved)
            {
                mySatteRedskaber = ChosenGear(false);
                lbGearSetGet.Text = getGearSet(mySatteRedskaber);
                btnBack.Visible = true;
            }
            pnlCatch.Location = new Point(8, pnlSetGet.Bottom + 4);
            pnlSetGet.Visible = true;
            pnlCatch.Visible = true;
            btnSave.Visible = true;
            btnSaveTransmit.Visible = true;
        }

        /// <summary>
        /// Empties both grids and unticks the no-catch box, so a new entry starts blank.
        /// </summary>
        private void PrepareCatchDiscardGrids()
        {
            dgvCatch.Rows.Clear();
            dgvDiscard.Rows.Clear();
            cbxNoCatch.Checked = false;
        }

        /// <summary>
        /// Items must equal the cell texts exactly, so LoadDiscards and RemoteDetails format
        /// reasons through the same CodeDescriptionFormatter.
        /// </summary>
        private void LoadDiscardReasons()
        {
            DataGridViewComboBoxColumn col = (DataGridViewComboBoxColumn)dgvDiscard.Columns["DiscardReason"];
            col.Items.Clear();
            foreach (DiscardTyper d in DiscardTyper)
                col.Items.Add(FormSupport.CodeDescriptionFormatter(d.Kode, d.Beskrivelse));
        }

        /// <summary>
        /// The item text format is also used by CreateCatchRecordDto to find the chosen vessel, so
        /// both places must change together. The leading empty item means no partner.
        /// </summary>
        private void ShowPartners()
        {
            cbPartner.Items.Clear();
            cbPartner.Items.Add("");
            foreach (PartnerVessel p in Partners)
                cbPartner.Items.Add($"{p.FtjID} ({p.Nation}): {p.Navn}, {p.IRCS}, {p.EUIdent}");
        }

        /// <summary>
        /// Owner-drawn items use the focus colour for the selected one. Index -1 happens when there
        /// is no item to draw.
        /// </summary>
        private void cbPartner_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0) return;
            bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
            e.Graphics.FillRectangle(new SolidBrush(selected ? FormSupport.txFocusColor : cbPartner.BackColor), e.Bounds);
            e.Graphics.DrawString(cbPartner.Items[e.Index].ToString(), e.Font, new SolidBrush(SystemColors.WindowText), new Point(e.Bounds.X, e.Bounds.Y));
        }

        #endregion

        #region Fangst og genudsætning

        /// <summary>
        /// Converts a stored invariant weight to the grid's Danish format, for example "12.5" to
        /// "12,5". Details parses it back with da-DK.
        /// </summary>
        private static string Kg(string invariant)
        {
            return decimal.Parse(invariant, CultureInfo.InvariantCulture).ToString(new CultureInfo("da-DK"));
        }

        // Fangstlinjerne (DiscardRecord N) i gitteret: én række pr. art, BMS i egne kolonner
        private void LoadCatches(XElement rec, DataGridView dgv)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            dgv.Rows.Clear();
            foreach (XElement d in rec.Descendants(ns + "Detail").Where(d => d.Elements(ns + "DiscardRecord").Select(x => x.Value).FirstOrDefault() == "N"))
            {
                string art = d.Element(ns + "SpeciesCode").Value;
                bool bms = d.Elements(ns + "CatchProperty").Select(x => x.Value).FirstOrDefault() == "BMS";
                DataGridViewRow row = dgv.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow && (string)r.Cells["CatchSpecies"].Value == art).FirstOrDefault();
                if (row == null) row = dgv.Rows[dgv.Rows.Add()];
                row.Cells["CatchSpecies"].Value = art;
                row.Cells[bms ? "CatchBMSKg" : "CatchKg"].Value = Kg(d.Element(ns + "Weight").Value);
                row.Cells[bms ? "CatchBMSCount" : "CatchCount"].Value = d.Elements(ns + "Count").Select(x => x.Value).FirstOrDefault() ?? "";
            }
        }

        // Genudsætningslinjerne (DiscardRecord J) i gitteret med årsagen som i listen
        private void LoadDiscards(XElement rec, DataGridView dgv)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            if (DiscardTyper.Count == 0) DiscardTyper = SQL.GetAllDiscardTypes();
            LoadDiscardReasons();
            dgv.Rows.Clear();
            foreach (XElement d in rec.Descendants(ns + "Detail").Where(d => d.Elements(ns + "DiscardRecord").Select(x => x.Value).FirstOrDefault() == "J"))
            {
                string kode = d.Elements(ns + "DiscardReason").Select(x => x.Value).FirstOrDefault() ?? "";
                string aarsag = DiscardTyper.Where(t => t.Kode == kode).Select(t => FormSupport.CodeDescriptionFormatter(t.Kode, t.Beskrivelse)).FirstOrDefault();
                dgv.Rows.Add(d.Element(ns + "SpeciesCode").Value, Kg(d.Element(ns + "Weight").Value),
                             d.Elements(ns + "Count").Select(x => x.Value).FirstOrDefault() ?? "", aarsag);
            }
        }

        private static string CellText(DataGridViewRow r, string column)
        {
            return r.Cells[column].Value != null ? r.Cells[column].Value.ToString().Trim() : "";
        }

        /// <summary>
        /// True only for a parseable Danish number of 0 or less. "0,0" gives true, while "" or
        /// "abc" give false and are left to other checks.
        /// </summary>
        private static bool NonPositive(string kg)
        {
            return kg != "" && decimal.TryParse(kg, NumberStyles.Any, new CultureInfo("da-DK"), out decimal v) && v <= 0;
        }

        private bool HasCatchSpeciesAndNonPositiveWeight(DataGridViewRow row)
        {
            return CellText(row, "CatchSpecies") != "" && (NonPositive(CellText(row, "CatchKg")) || NonPositive(CellText(row, "CatchBMSKg")));
        }

        private bool HasDiscardSpeciesAndNonPositiveWeight(DataGridViewRow row)
        {
            return CellText(row, "DiscardSpecies") != "" && NonPositive(CellText(row, "DiscardKg"));
        }

        /// <summary>
        /// Loads the species list on first call and returns the cached list afterwards.
        /// </summary>
        private List<Art> _alleArter()
        {
            return alleArter ??= SQL.GetAllSpecies();
        }

        // Fangstrækkerne som objekter, kontrolleret som genudsætningen; falsk når der ingen fangst er
        private bool checkCatchSetup()
        {
            List<objectifiedDgvCatchRow> myList = new List<objectifiedDgvCatchRow>();
            foreach (DataGridViewRow r in dgvCatch.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow))
            {
                objectifiedDgvCatchRow _myrow = new objectifiedDgvCatchRow
                {
                    RowIndex = r.Index,
                    CatchSpecies = CellText(r, "CatchSpecies"),
                    CatchKg = CellText(r, "CatchKg"),
                    CatchCount = CellText(r, "CatchCount"),
                    CatchBMSKg = CellText(r, "CatchBMSKg"),
                    CatchBMSCount = CellText(r, "CatchBMSCount")
                };
                _myrow.skalTaelles = _alleArter().Where(x => x.FAOKode == _myrow.CatchSpecies).Select(x => x.SkalTaelles).FirstOrDefault();
                if (_myrow.CatchSpecies != "" || _myrow.CatchKg != "" || _myrow.CatchCount != "" || _myrow.CatchBMSKg != "" || _myrow.CatchBMSCount != "")
                    myList.Add(_myrow);
            }
            return myList.Count > 0 && validateobjectifiedDgvCatchRowList(myList);
        }

        /// <summary>
        /// Collects every error instead of stopping at the first, so the popup lists them all at
        /// once. Year 1 means an empty date (DateTime.MinValue). The haul must be strictly later
        /// than the setting, and latitude and longitude both 0 count as no position.
        /// </summary>
        private bool ValidateUserInputsForGet()
        {
            bool ok = true;
            if (txGearCountGet.Text.Trim().Length == 0)
            {
                ok = false;
                poperror.AddError("Forkert redskabsantal", "");
            }
            if (ucDateTimeGet2.CombinedDateTime().Year == 1)
            {
                ok = false;
                poperror.AddError("Forkert datotid i indhaling", "");
            }
            else if (ucDateTimeGet2.CombinedDateTime() <= mySatteRedskaber.DatoTid)
            {
                ok = false;
                poperror.AddError("Datotid for indhaling må ikke være før datotid for udsætning", "");
            }
            if (ucPositionGet2.LatitudeDecimalDegree == 0 && ucPositionGet2.LongitudeDecimalDegree == 0)
            {
                ok = false;
                poperror.AddError("Forkert position i indhaling", "");
            }
            if (ucAreaGet2.Eez == string.Empty || ucAreaGet2.IcesArea == string.Empty)
            {
                ok = false;
                poperror.AddError("Farvand og økonomisk zone skal udfyldes", "");
            }
            if (ucAreaGet2.FishingDepthEnabled && ucAreaGet2.FishingDepth.Trim() == "")
            {
                ok = false;
                poperror.AddError("Fiskedybde skal udfyldes", "");
            }
            if (ucAreaGet2.BottomDepthEnabled && ucAreaGet2.BottomDepth.Trim() == "")
            {
                ok = false;
                poperror.AddError("Bunddybde skal udfyldes", "");
            }
            // One message is added per offending row, so two zero-weight rows give two identical
            // lines.
            foreach (DataGridViewRow row in dgvCatch.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Where(HasCatchSpeciesAndNonPositiveWeight))
            {
                ok = false;
                poperror.AddError("Vægt-værdi skal være større end 0. (Fangst)", "");
            }
            foreach (DataGridViewRow row in dgvDiscard.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Where(HasDiscardSpeciesAndNonPositiveWeight))
            {
                ok = false;
                poperror.AddError("Vægt-værdi skal være større end 0. (Genudsætning)", "");
            }
            if (!checkCatchSetup() && !cbxNoCatch.Checked)
            {
                poperror.AddError("Der er ingen fangst!", "");
                ok = false;
            }
            // Discard errors are reported even when the catch is empty.
            if (!checkDiscardSetup())
            {
                poperror.AddError("Der er fejl i genudsætningsdata!", "");
                ok = false;
            }
            return ok;
        }

        #endregion

        #region Gem

        /// <summary>
        /// Read from panel visibility. BOTH is also the answer when neither the SET nor the GET
        /// panel is shown, including on the gear list.
        /// </summary>
        private CatchOperation GetCatchOperation()
        {
            if (pnlSet.Visible) return CatchOperation.SET;
            if (pnlGet.Visible) return CatchOperation.GET;
            return CatchOperation.BOTH;
        }

        private static PositionDto Position(ucPosition p)
        {
            return new PositionDto { IcesSquare = p.GetIces, Latitude = p.LatitudeDecimalDegree, Longitude = p.LongitudeDecimalDegree };
        }

        /// <summary>
        /// Trims and parses an integer. Null, empty or non-integer text such as "12,5" gives null.
        /// " 12 " gives 12.
        /// </summary>
        private static int? Tal(string s)
        {
            return int.TryParse(s?.Trim(), out int i) ? i : (int?)null;
        }

        // Redskabets parametre (navn: værdi) som FishingGear
        private FishingGearDto GearDto(SatteRedskaber r)
        {
            FishingGearDto dto = new FishingGearDto { GearCode = r.FAOKode };
            foreach (var (p, v) in new[] { (r.Parameter1, r.Value1), (r.Parameter2, r.Value2), (r.Parameter3, r.Value3) })
            {
                string navn = (p ?? "").Trim();
                if (navn.StartsWith("Maskestørrelse")) dto.MeshSize = Tal(v);
                else if (navn.StartsWith("Længde") || navn.StartsWith("Bomlængde")) dto.Length = Tal(v);
                else if (navn.StartsWith("Højde")) dto.Height = Tal(v);
                else if (navn.StartsWith("Antal")) dto.Count = Tal(v);
                else if (navn.StartsWith("Panel")) dto.Panel = Tal(v);
            }
            return dto;
        }

        /// <summary>
        /// The area combos hold "code description" text, so only the code part is stored.
        /// </summary>
        private CatchAreaDto Area(ucArea3 area, ucPosition pos)
        {
            return new CatchAreaDto
            {
                CatchPosition = Position(pos),
                IcesSquare = pos.GetIces,
                CatchAreaName = FormSupport.GetCodeFromCodeDescription(area.IcesArea),
                NationCode = FormSupport.GetCodeFromCodeDescription(area.Eez),
                Natura2000 = FormSupport.GetCodeFromCodeDescription(area.N2000),
                FishingDepth = area.FishingDepth.Trim(),
                BottomDepth = area.BottomDepth.Trim()
            };
        }

        /// <summary>
        /// Builds detail lines. A catch row gives up to two lines, one for its normal weight and
        /// one marked BMS. Each discard row gives one line with "J" and its reason code. Ticking
        /// no-catch drops the catch lines but keeps the discards. Species codes are upper-cased.
        /// decimal.Parse throws if a filled weight is not a Danish number.
        /// </summary>
        private List<DetailDto> Details()
        {
            CultureInfo da = new CultureInfo("da-DK");
            List<DetailDto> details = new List<DetailDto>();
            if (!cbxNoCatch.Checked)
                foreach (DataGridViewRow r in dgvCatch.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow && CellText(r, "CatchSpecies") != ""))
                {
                    if (CellText(r, "CatchKg") != "")
                        details.Add(new DetailDto { SpeciesCode = CellText(r, "CatchSpecies").ToUpper(), Weight = decimal.Parse(CellText(r, "CatchKg"), da), Count = Tal(CellText(r, "CatchCount")), DiscardRecord = "N" });
                    if (CellText(r, "CatchBMSKg") != "")
                        details.Add(new DetailDto { SpeciesCode = CellText(r, "CatchSpecies").ToUpper(), Weight = decimal.Parse(CellText(r, "CatchBMSKg"), da), Count = Tal(CellText(r, "CatchBMSCount")), CatchProperty = "BMS", DiscardRecord = "N" });
                }
            foreach (DataGridViewRow r in dgvDiscard.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow && CellText(r, "DiscardSpecies") != ""))
                details.Add(new DetailDto { SpeciesCode = CellText(r, "DiscardSpecies").ToUpper(), Weight = decimal.Parse(CellText(r, "DiscardKg"), da), Count = Tal(CellText(r, "DiscardCount")),
                                            DiscardRecord = "J", DiscardReason = FormSupport.GetCodeFromCodeDescription(CellText(r, "DiscardReason")) });
            return details;
        }

        // Gearproblemer indlæst fra en gemt fangst, når de ikke er rettet i frmGearProblem
        private GearProblemsDto LoadedGearProblems()
        {
            if (gearProblems == null) return null;
            XNamespace aw = "http://xml.elogbog.internal.jaltanix.dk";
            string V(string tag) => gearProblems.Descendants(aw + tag).Select(x => x.Value).FirstOrDefault();
            return new GearProblemsDto
            {
                GearProblem = Tal(V("GearProblem")),
                GearProblemCode = V("GearProblemCode"),
                UnitsAffected = Tal(V("UnitsAffected")),
                DateTime = new DateTimeDto { Date = V("Date"), Hour = Tal(V("Hour")), Minute = Tal(V("Minute")) },
                Position = new PositionDto { Latitude = decimal.Parse(V("Latitude"), CultureInfo.InvariantCulture), Longitude = decimal.Parse(V("Longitude"), CultureInfo.InvariantCulture) },
                RecoveryMeasure = V("RecoveryMeasure"),
                Comment = V("Comment")
            };
        }

        /// <summary>
        /// Fills the fields that belong to the operation. SET has position, time, count and area
        /// but no catch lines. GET takes its start from the set gear and its end from the haul
        /// panel. BOTH takes all three time and position pairs plus a partner. A blank note becomes
        /// null, and TrialCatch is set only outside SET.
        /// </summary>
        private CatchRecordDto CreateCatchRecordDto(CatchOperation catchOperation)
        {
            CatchDto c = new CatchDto { CatchOperation = catchOperation.ToString(), FishingGear = GearDto(mySatteRedskaber) };
            switch (catchOperation)
            {
                case CatchOperation.SET:
                    c.NumberOfPassiveFishingGear = Tal(txGearCount.Text);
                    c.StartPosition = Position(ucPositionSet2);
                    c.StartDateTime = DateUtilities.ConvertDateTimeToUtcDateTimeDto(ucDateTimeSet2.CombinedDateTime());
                    c.DetailCollection = new DetailCollectionDto { CatchArea = Area(ucAreaSet2, ucPositionSet2) };
                    break;
                case CatchOperation.GET:
                    c.NumberOfPassiveFishingGear = Tal(txGearCountGet.Text);
                    c.GearProblems = GearProblemsDto ?? LoadedGearProblems();
                    // Rounded hours from setting to haul. Setting at 06:00 and hauling at 18:40
                    // give 12.67, which rounds to 13. Math.Round rounds halves to even, so 12.5
                    // gives 12.
                    c.Duration = (int)Math.Round((ucDateTimeGet2.CombinedDateTime() - mySatteRedskaber.DatoTid).TotalHours);
                    c.StartPosition = new PositionDto { Latitude = mySatteRedskaber.Breddegrad, Longitude = mySatteRedskaber.Laengdegrad };
                    c.EndPosition = Position(ucPositionGet2);
                    c.StartDateTime = DateUtilities.ConvertDateTimeToUtcDateTimeDto(mySatteRedskaber.DatoTid);
                    c.EndDateTime = DateUtilities.ConvertDateTimeToUtcDateTimeDto(ucDateTimeGet2.CombinedDateTime());
                    c.DetailCollection = new DetailCollectionDto { CatchArea = Area(ucAreaGet2, ucPositionGet2), Details = Details() };
                    break;
                case CatchOperation.BOTH:
                    // Finds the vessel whose built text equals the combo text. The empty item
                    // matches no vessel, so Partner stays unset.
                    PartnerVessel p = Partners.Where(v => $"{v.FtjID} ({v.Nation}): {v.Navn}, {v.IRCS}, {v.EUIdent}" == cbPartner.Text).FirstOrDefault();
                    if (p != null)
                        c.Partner = new PartnerDto { VisibleIdentification = p.FtjID, Name = p.Navn, FlagState = p.Nation, RadioCallSign = p.IRCS, EuIdent = p.EUIdent };
                    c.GearProblems = GearProblemsDto ?? LoadedGearProblems();
                    c.StartPosition = Position(ucPositionSet);
                    c.EndPosition = Position(ucPositionGet);
                    c.StartDateTime = DateUtilities.ConvertDateTimeToUtcDateTimeDto(ucDateTimeSet.CombinedDateTime());
                    c.EndDateTime = DateUtilities.ConvertDateTimeToUtcDateTimeDto(ucDateTimeGet.CombinedDateTime());
                    c.Event1DateTime = DateUtilities.ConvertDateTimeToUtcDateTimeDto(ucDateTimeCatch.CombinedDateTime());
                    c.DetailCollection = new DetailCollectionDto { CatchArea = Area(ucAreaSetGet, ucPositionCatch), Details = Details() };
                    break;
            }
            if (catchOperation != CatchOperation.SET && cbxTrialCatch.Checked) c.TrialCatch = "J";
            return new CatchRecordDto { Comment = txNotes.Text.Trim() == "" ? null : txNotes.Text, Catch = c };
        }

        private void FormClose()
        {
            Close();
        }

        /// <summary>
        /// Same path as btnSaveTransmit_Click, except the owner is not asked to send.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (poperror.Visible == true)
            {
                poperror.ClearClose();
            }
            ResetActiveGrid();
            if (SaveXml())
            {
                if (frmHasImportedData)
                {
                    Utils.FileModificationUtilities.DeleteImportedFile(ref frmHasImportedData, ref importedDataFilePath);
                }
                FormClose();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            FormClose();
        }

        /// <summary>
        /// Clears the error popup and returns to the gear list, which is rebuilt from the database.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            poperror.ClearClose();
            ShowGearSelectPanel();
        }

        #endregion

        #region Hændelser fra kontrollerne

        private void UserControlF1Clicked(object sender, EventArgs e)
        {
            HelpSupport.LoadHelp("Fangst");
        }

        /// <summary>
        /// Esc in a user control closes the form without saving.
        /// </summary>
        private void EscapeFromUserControl(object sender, EventArgs e)
        {
            FormClose();
        }

        private void UserControls_GotFocus(object sender, EventArgs e)
        {
            ResetActiveGrid();
        }

        private void cb_LostFocus(object sender, EventArgs e)
        {
            (sender as Control).BackColor = RememberTxBackColor;
        }

        private void txGet_GotFocus(object sender, EventArgs e) { tx_GotFocus(sender, e); }
        private void txGet_LostFocus(object sender, EventArgs e) { tx_LostFocus(sender, e); }
        private void txNotes_GotFocus(object sender, EventArgs e) { tx_GotFocus(sender, e); }

        /// <summary>
        /// Puts the current cell on the first cell when none is set, so typing lands in the grid
        /// straight away.
        /// </summary>
        private void CatchGotFocusHandler(object sender, EventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            if (dgv.CurrentCell == null && dgv.Rows.Count > 0) dgv.CurrentCell = dgv.Rows[0].Cells[0];
        }

        private void cbxCatch_GotFocus(object sender, EventArgs e) { (sender as Control).BackColor = FormSupport.txFocusColor; }
        private void cbxCatch_LostFocus(object sender, EventArgs e) { (sender as Control).BackColor = SystemColors.Control; }

        // Tidspunkt og position hører sammen parvis
        private ucDateTime DateTimeFor(object position)
        {
            if (position == ucPositionSet) return ucDateTimeSet;
            if (position == ucPositionGet) return ucDateTimeGet;
            if (position == ucPositionCatch) return ucDateTimeCatch;
            if (position == ucPositionGet2) return ucDateTimeGet2;
            return ucDateTimeSet2;
        }

        /// <summary>
        /// Opens a single position list around the paired control's time. Date-time and position
        /// are copied back only when SelectedLatitude is not 999.
        /// </summary>
        private void ShowGPSListPopup(object sender, EventArgs e)
        {
            if (FormSupport.WindowIsOpen("PopupPosition").Item2) return; //Form allerede åbnet
            ucPosition pos = (ucPosition)sender;
            ucDateTime dt = DateTimeFor(sender);
            using (PopupPosition childForm = new PopupPosition(dt.CombinedDateTime(), DateTime.MinValue, 10))
            {
                childForm.ShowDialog();
                if (childForm.SelectedLatitude != 999)
                {
                    dt.SetDateTime(childForm.SelectedDateTime, false);
                    pos.DecimalPosition(childForm.SelectedLatitude, childForm.SelectedLongitude);
                }
            }
        }

        // Positionen skal passe med GPS-positionen på tidspunktet
        private void CheckPosition(ucPosition pos)
        {
            GpsSupport.IndenForAfstandSvar svar = GpsSupport.ErIndenforAfstand(DateTimeFor(pos).CombinedDateTime(), 10, 1, pos.LatitudeDecimalDegree, pos.LongitudeDecimalDegree);
            if (svar == GpsSupport.IndenForAfstandSvar.Fejl)
                pos.SetError("Position svarer ikke til tidspunkt.\r\nBrug evt F2 til at åbne positionsliste.");
        }

        /// <summary>
        /// Each position control is checked against its own date-time partner.
        /// </summary>
        private void ucPositionSetLostFocus(object sender, EventArgs e) { CheckPosition(ucPositionSet); }
        private void ucPositionGetLostFocus(object sender, EventArgs e) { CheckPosition(ucPositionGet); }
        private void ucPositionCatchLostFocus(object sender, EventArgs e) { CheckPosition(ucPositionCatch); }
        private void ucPositionGet2LostFocus(object sender, EventArgs e) { CheckPosition(ucPositionGet2); }
        private void ucPositionSet2LostFocus(object sender, EventArgs e) { CheckPosition(ucPositionSet2); }

        /// <summary>
        /// A request for an automatic position fills each position from GPS at the time of its
        /// partner control.
        /// </summary>
        private void ucPositionSetAutoPos(object sender, EventArgs e) { gps.AutoPos(ucDateTimeSet, ucPositionSet); }
        private void ucPositionGetAutoPos(object sender, EventArgs e) { gps.AutoPos(ucDateTimeGet, ucPositionGet); }
        private void ucPositionCatchAutoPos(object sender, EventArgs e) { gps.AutoPos(ucDateTimeCatch, ucPositionCatch); }
        private void ucPositionGet2AutoPos(object sender, EventArgs e) { gps.AutoPos(ucDateTimeGet2, ucPositionGet2); }
        private void ucPositionSet2AutoPos(object sender, EventArgs e) { gps.AutoPos(ucDateTimeSet2, ucPositionSet2); }

        /// <summary>
        /// Leaving a date-time control refreshes its paired position from GPS.
        /// </summary>
        private void ucDateTimeSet_LostFocus(object sender, EventArgs e) { gps.AutoPos(ucDateTimeSet, ucPositionSet); }
        private void ucDateTimeGet_LostFocus(object sender, EventArgs e) { gps.AutoPos(ucDateTimeGet, ucPositionGet); }
        private void ucDateTimeCatch_LostFocus(object sender, EventArgs e) { gps.AutoPos(ucDateTimeCatch, ucPositionCatch); }
        private void ucDateTimeGet2_LostFocus(object sender, EventArgs e) { gps.AutoPos(ucDateTimeGet2, ucPositionGet2); }
        private void ucDateTimeSet2_LostFocus(object sender, EventArgs e) { gps.AutoPos(ucDateTimeSet2, ucPositionSet2); }

        #endregion

        #region Indlæsning fra API-fil (elementerne uden navnerum, navngivet som i logbogen)

        /// <summary>
        /// First value of the tag among the elements and their descendants, or "" when absent. The
        /// tag is matched without a namespace.
        /// </summary>
        private static string Remote(List<XElement> r, string tag)
        {
            return r.DescendantsAndSelf(tag).Select(x => x.Value).FirstOrDefault() ?? "";
        }

        /// <summary>
        /// The stored time is UTC and is converted to local time before display. A missing Hour or
        /// Minute counts as "0". Without a Date, the control is left unchanged.
        /// </summary>
        private static void RemoteDateTime(List<XElement> r, string tag, ucDateTime dt)
        {
            XElement d = r.DescendantsAndSelf(tag).FirstOrDefault();
            if (d == null || d.Element("Date") == null) return;
            DateTimeRecord dtr = LogbookXmlHelper.ConvertFromUtcToLocal(new DateTimeRecord(d.Element("Date").Value, d.Element("Hour")?.Value ?? "0", d.Element("Minute")?.Value ?? "0"));
            dt.SetDateTime(LogbookXmlHelper.ConvertDateTimeRecordToDateTime(dtr), false);
        }

        /// <summary>
        /// Coordinates are parsed with invariant culture, then the ICES square is derived as it
        /// would be when the user leaves the control. Missing coordinates leave the control
        /// unchanged.
        /// </summary>
        private static void RemotePosition(List<XElement> r, string tag, ucPosition pos)
        {
            XElement p = r.DescendantsAndSelf(tag).FirstOrDefault();
            if (p == null || p.Element("Latitude") == null || p.Element("Longitude") == null) return;
            pos.DecimalPosition(Convert.ToDecimal(p.Element("Latitude").Value, CultureInfo.InvariantCulture), Convert.ToDecimal(p.Element("Longitude").Value, CultureInfo.InvariantCulture));
            pos.SetAreaIcesSquare();   // som når positionen forlades
        }

        /// <summary>
        /// Appends rows without clearing the grids. Catch rows use the columns species, kg, count,
        /// BMS kg and BMS count, and a BMS line gets its own row rather than being merged as in
        /// LoadCatches. A missing weight becomes 0. If DiscardTyper is still empty, every reason
        /// cell stays null.
        /// </summary>
        private void RemoteDetails(List<XElement> r)
        {
            CultureInfo da = new CultureInfo("da-DK");
            foreach (XElement d in r.Descendants("Detail"))
            {
                string w = Convert.ToDecimal(d.Element("Weight")?.Value ?? "0", CultureInfo.InvariantCulture).ToString(da);
                if (d.Element("DiscardRecord")?.Value == "J")
                    dgvDiscard.Rows.Add(d.Element("SpeciesCode")?.Value, w, d.Element("Count")?.Value ?? "",
                        DiscardTyper.Where(t => t.Kode == d.Element("DiscardReason")?.Value).Select(t => FormSupport.CodeDescriptionFormatter(t.Kode, t.Beskrivelse)).FirstOrDefault());
                else if (d.Element("CatchProperty")?.Value == "BMS")
                    dgvCatch.Rows.Add(d.Element("SpeciesCode")?.Value, "", "", w, d.Element("Count")?.Value ?? "");
                else
                    dgvCatch.Rows.Add(d.Element("SpeciesCode")?.Value, w, d.Element("Count")?.Value ?? "", "", "");
            }
        }

        /// <summary>
        /// Fills only the SET panel fields the import provides. Area and depths are left to the
        /// user.
        /// </summary>
        private void handleSETRemote(List<XElement> rScalar)
        {
            txGearCount.Text = Remote(rScalar, "NumberOfPassiveFishingGear");
            RemoteDateTime(rScalar, "StartDateTime", ucDateTimeSet2);
            RemotePosition(rScalar, "StartPosition", ucPositionSet2);
            txNotes.Text = Remote(rScalar, "Comment");
        }

        /// <summary>
        /// Fills the haul panel and both grids from the import. The setting data comes from the
        /// gear the user picked.
        /// </summary>
        private void handleGETRemote(List<XElement> rScalar)
        {
            txGearCountGet.Text = Remote(rScalar, "NumberOfPassiveFishingGear");
            RemoteDateTime(rScalar, "EndDateTime", ucDateTimeGet2);
            RemotePosition(rScalar, "EndPosition", ucPositionGet2);
            RemoteDetails(rScalar);
            txNotes.Text = Remote(rScalar, "Comment");
        }

        /// <summary>
        /// Fills all three time and position pairs of the BOTH panel, then the grids and the note.
        /// </summary>
        private void handleBOTHRemote(List<XElement> rScalar)
        {
            RemoteDateTime(rScalar, "StartDateTime", ucDateTimeSet);
            RemotePosition(rScalar, "StartPosition", ucPositionSet);
            RemoteDateTime(rScalar, "EndDateTime", ucDateTimeGet);
            RemotePosition(rScalar, "EndPosition", ucPositionGet);
            RemoteDateTime(rScalar, "Event1DateTime", ucDateTimeCatch);
            RemotePosition(rScalar, "CatchPosition", ucPositionCatch);
            RemoteDetails(rScalar);
            txNotes.Text = Remote(rScalar, "Comment");
        }

        #endregion
    }
}
