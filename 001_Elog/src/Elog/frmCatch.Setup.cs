/*
 * Sets up the catch form when it loads. Lookup lists are read from the database first, because the
 * setup methods hand them to the area controls. Event handlers and the keyboard chains are then
 * wired for the passive and active gear panels and for the catch and discard grids. Next the
 * logbook XML is read and one Record that holds a Catch is chosen. When loadSaved is set, that
 * record restores the form for a SET, GET or BOTH operation; otherwise the form opens blank on the
 * gear selection panel. The remaining helpers total today's catch per species and build the gear
 * description text.
 */
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Elog.Classes;
// ReSharper disable CognitiveComplexity

namespace Elog;

public partial class frmCatch : Form
{
    /// <summary>
    /// Wires the passive GET panel. The area control receives whatever eez, farvande and the other
    /// lookup lists hold at this moment, so frmCatch_Load calls this only after filling them. The
    /// keyboard chain runs from date-time to the latitude-degrees box and then to the area control.
    /// </summary>
    private void setupGetPassiveGear()
    {
        // Passive GET    
        ucAreaGet2.LoadDataAllEez = eez;
        ucAreaGet2.LoadDataAllAreas = farvande;
        ucAreaGet2.LoadDataMyAreas = minefarvande;
        ucAreaGet2.LoadDataWaterIces = fvdices;
        ucAreaGet2.LoadDataAllWaterNations = fvdnation;
        ucAreaGet2.LoadDataAllMuslingN2000 = fvdmuslingn2000;
        ucAreaGet2.ErrorColor = FormSupport.txErrorColor;
        ucAreaGet2.FocusColor = FormSupport.txFocusColor;
        ucAreaGet2.OnF1Clicked += UserControlF1Clicked;
        ucAreaGet2.OnEscClicked += EscapeFromUserControl;
        // The ! only silences a nullable-signature warning for the shared handler; it has no
        // effect at run time.
        ucAreaGet2.ControlGotFocus += UserControls_GotFocus!;
        ucAreaGet2.ControlLostFocus += AreaControl_LostFocus!;
        ucDateTimeGet2.NextControl = ucPositionGet2.txLatDeg;
        ucPositionGet2.NextControl = ucAreaGet2;
        ucDateTimeGet2.TextSelection = true;
        ucDateTimeGet2.OnF1Clicked += UserControlF1Clicked;
        ucDateTimeGet2.OnEscClicked += EscapeFromUserControl;
        ucDateTimeGet2.ControlLostFocus += ucDateTimeGet2_LostFocus!;
        ucDateTimeGet2.ControlGotFocus += UserControls_GotFocus!;
        ucPositionGet2.OnGPSPosClicked += ShowGPSListPopup;
        ucPositionGet2.ControlLostFocus += ucPositionGet2LostFocus;
        ucPositionGet2.OnEscClicked += EscapeFromUserControl;
        ucPositionGet2.OnF1Clicked += UserControlF1Clicked;
        ucPositionGet2.OnAutomaticPosRequest += ucPositionGet2AutoPos;
        ucPositionGet2.ControlGotFocus += UserControls_GotFocus!;
        ucPositionGet2.ErrorColor = FormSupport.txErrorColor;
        txGearCountGet.GotFocus += txGet_GotFocus;
        txGearCountGet.LostFocus += txGet_LostFocus;
        txNotes.GotFocus += txNotes_GotFocus;
    }

    /// <summary>
    /// Wires the active-gear panels into one keyboard chain: SET date, SET position, GET date, GET
    /// position, CATCH date, CATCH position, the area control, and finally the dgvCatch grid. All
    /// date and position controls share the F1, Esc and got-focus handlers, and each has its own
    /// lost-focus and auto-position handler.
    /// </summary>
    private void setupSetGetActiveGear()
    {
        // With OwnerDrawFixed, the combo box paints nothing itself and raises DrawItem for each
        // item, so the item text depends on a DrawItem handler.
        cbPartner.DrawMode = DrawMode.OwnerDrawFixed;
        // Partners is filled here rather than in frmCatch_Load; ShowPartners later relies on it
        // being set.
        Partners = SQL.GetAllPartnerVessels();
        cbPartner.GotFocus += UserControls_GotFocus!;
        cbPartner.LostFocus += cb_LostFocus;
        // Active SET    
        ucDateTimeSet.TextSelection = true;
        ucDateTimeSet.OnF1Clicked += UserControlF1Clicked;
        ucDateTimeSet.OnEscClicked += EscapeFromUserControl;
        ucDateTimeSet.ControlLostFocus += ucDateTimeSet_LostFocus!;
        ucDateTimeSet.ControlGotFocus += UserControls_GotFocus!;
        ucDateTimeSet.NextControl = ucPositionSet;
        ucPositionSet.OnGPSPosClicked += ShowGPSListPopup;
        ucPositionSet.ControlLostFocus += ucPositionSetLostFocus;
        ucPositionSet.OnEscClicked += EscapeFromUserControl;
        ucPositionSet.OnF1Clicked += UserControlF1Clicked;
        ucPositionSet.OnAutomaticPosRequest += ucPositionSetAutoPos;
        ucPositionSet.ErrorColor = FormSupport.txErrorColor;
        ucPositionSet.ControlGotFocus += UserControls_GotFocus!;
        ucPositionSet.NextControl = ucDateTimeGet;
        // Active GET    
        ucDateTimeGet.TextSelection = true;
        ucDateTimeGet.OnF1Clicked += UserControlF1Clicked;
        ucDateTimeGet.OnEscClicked += EscapeFromUserControl;
        ucDateTimeGet.ControlLostFocus += ucDateTimeGet_LostFocus!;
        ucDateTimeGet.ControlGotFocus += UserControls_GotFocus!;
        ucDateTimeGet.NextControl = ucPositionGet;
        ucPositionGet.OnGPSPosClicked += ShowGPSListPopup;
        ucPositionGet.ControlLostFocus += ucPositionGetLostFocus;
        ucPositionGet.OnEscClicked += EscapeFromUserControl;
        ucPositionGet.OnF1Clicked += UserControlF1Clicked;
        ucPositionGet.OnAutomaticPosRequest += ucPositionGetAutoPos;
        ucPositionGet.ErrorColor = FormSupport.txErrorColor;
        ucPositionGet.ControlGotFocus += UserControls_GotFocus!;
        ucPositionGet.NextControl = ucDateTimeCatch;
        // Active CATCH    
        ucDateTimeCatch.TextSelection = true;
        ucDateTimeCatch.OnF1Clicked += UserControlF1Clicked;
        ucDateTimeCatch.OnEscClicked += EscapeFromUserControl;
        ucDateTimeCatch.ControlLostFocus += ucDateTimeCatch_LostFocus!;
        ucDateTimeCatch.ControlGotFocus += UserControls_GotFocus!;
        ucDateTimeCatch.NextControl = ucPositionCatch;
        ucPositionCatch.OnGPSPosClicked += ShowGPSListPopup;
        ucPositionCatch.ControlLostFocus += ucPositionCatchLostFocus;
        ucPositionCatch.OnEscClicked += EscapeFromUserControl;
        ucPositionCatch.OnF1Clicked += UserControlF1Clicked;
        ucPositionCatch.OnAutomaticPosRequest += ucPositionCatchAutoPos;
        ucPositionCatch.ErrorColor = FormSupport.txErrorColor;
        ucPositionCatch.ControlGotFocus += UserControls_GotFocus!;
        ucPositionCatch.NextControl = ucAreaSetGet;
        // Active SET GET
        ucAreaSetGet.LoadDataAllEez = eez;
        ucAreaSetGet.LoadDataAllAreas = farvande;
        ucAreaSetGet.LoadDataMyAreas = minefarvande;
        ucAreaSetGet.LoadDataWaterIces = fvdices;
        ucAreaSetGet.LoadDataAllWaterNations = fvdnation;
        ucAreaSetGet.LoadDataAllMuslingN2000 = fvdmuslingn2000;
        ucAreaSetGet.ErrorColor = FormSupport.txErrorColor;
        ucAreaSetGet.FocusColor = FormSupport.txFocusColor;
        ucAreaSetGet.OnF1Clicked += UserControlF1Clicked;
        ucAreaSetGet.OnEscClicked += EscapeFromUserControl;
        ucAreaSetGet.ControlGotFocus += UserControls_GotFocus!;
        ucAreaSetGet.ControlLostFocus += AreaControl_LostFocus!;
        ucAreaSetGet.NextControl = dgvCatch;
    }

    /// <summary>
    /// Both grids share one got-focus handler, and both check boxes share one pair of focus
    /// handlers, so a change to one handler affects both controls.
    /// </summary>
    private void setupCatchAndDiscard()
    {
        dgvCatch.GotFocus += CatchGotFocusHandler;
        dgvDiscard.GotFocus += CatchGotFocusHandler;
        cbxNoCatch.GotFocus += cbxCatch_GotFocus;
        cbxNoCatch.LostFocus += cbxCatch_LostFocus;
        cbxTrialCatch.GotFocus += cbxCatch_GotFocus;
        cbxTrialCatch.LostFocus += cbxCatch_LostFocus;
    }

    /// <summary>
    /// The order matters. The lookup lists must be loaded before the setup methods, which pass them
    /// to the area controls, and _rec must be chosen before the loadSaved branch reads it.
    /// </summary>
    private void frmCatch_Load(object sender, EventArgs e)
    {
        poperror = new PopupError(this);
        hideNotes();
        hideAllPanels();
        setPanelPositions();
        setupGridDesigns();
        setupBackColors();
        // Load data from Database
        MineArter = SQL.GetMySpecies();
        DiscardTyper = SQL.GetAllDiscardTypes();
        eez = SQL.GetAllEEZ();
        farvande = SQL.GetAllAreas();
        minefarvande = SQL.GetMyAreas();
        fvdices = SQL.GetAllAreasICES();
        NafoFvdList = SQL.GetAllNAFOFVD();
        neAFCFVDICESList = SQL.GetAllNEAFCFVDICES();
        fvdnation = SQL.GetAllAreasNations();
        // Keeps only the Farvand values of the nation entries whose Nation is exactly "NOR".
        fvdNOR = fvdnation.Where(i => i.Nation == "NOR").Select(i => i.Farvand).ToList();
        fvdmuslingn2000 = SQL.GetAllAreasClamsN2000();
        redskabRecoveries = SQL.GetAllGearsRecoveries();
        redskabProblemer = SQL.GetAllGearProblems();
        // User controls is active
        setupSetPassiveGear();
        setupGetPassiveGear();
        setupSetGetActiveGear();
        setupCatchAndDiscard();
        XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
        _xml = LogbookXmlHelper.Connect(null);
        // With no currentSeqNo, the first Record that contains a Catch is taken, and _rec is null
        // when there is none. Otherwise the record whose first SequenceNo text equals currentSeqNo
        // is taken, and First throws InvalidOperationException if no record matches.
        _rec = currentSeqNo == null
            ? _xml.Descendants(ns + "Record").Where(j => j.Descendants(ns + "Catch").Any())
                .FirstOrDefault()
            : _xml.Descendants(ns + "Record")
                .Where(j => j.Descendants(ns + "Catch").Any() &&
                            j.Descendants(ns + "SequenceNo").First().Value == currentSeqNo).First();
        // Each recognised CatchOperation restores its panel, hides the back button and returns, so
        // the fresh-entry steps at the end are skipped. Any other value falls through to a blank
        // form.
        if (loadSaved)
        {
            if (_rec.Descendants(ns + "CatchOperation").First().Value == "SET")
            {
                // Sat redskab
                handleSetOperation(_xml);
                // Disable back button
                btnBack.Visible = false;
                return;
            }
            else if (_rec.Descendants(ns + "CatchOperation").First().Value == "GET")
            {
                // Hentet redskab / Start panel GET
                handleGetOperation(_xml, _rec);
                // Disable back button
                btnBack.Visible = false;
                return;
            }
            else if (_rec.Descendants(ns + "CatchOperation").First().Value == "BOTH")
            {
                // BOTH Sat og hentet redskab
                handleBothOperation(_xml);
                // Disable back button
                btnBack.Visible = false;
                return;
            }
        }
        // Fresh-entry path: resets the grid, shows gear selection and prepares the catch and
        // discard grids, the discard reasons and the partner list.
        ResetActiveGrid();
        ShowGearSelectPanel();
        PrepareCatchDiscardGrids();
        LoadDiscardReasons();
        ShowPartners();
    }

    private void showNotes()
    {
        gbNotes.Visible = true;
        txNotes.Visible = true;
    }

    private void hideNotes()
    {
        gbNotes.Visible = false;
        txNotes.Visible = false;
    }

    /// <summary>
    /// Only acts when the owning form is a frmStart. It adds one row per distinct species from that
    /// form's catch grid, holding the summed grid weight. It then writes today's logbook total for
    /// each species into the StatKgDay or StatKgDay1 column. The write-back indexes dgv.Rows from
    /// 0, so dgv must be empty on entry for the totals to line up with the rows added here.
    /// </summary>
    private void handleCatchTotal(DataGridView dgv)
    {
        if (_frm is frmStart)
        {
            DataGridView dgvCatchStart = (_frm as frmStart)!.dgvCatch;
            var species = dgvCatchStart.Rows.OfType<DataGridViewRow>()
                .DistinctBy(i => i.Cells["Species"].Value).Select(i => i.Cells["Species"].Value.ToString()!).ToArray();
            // vt runs parallel to species: vt[i] collects the logbook total for species[i], and
            // rows are added in the same order.
            decimal[] vt = new decimal[species.Length];
            foreach (var s in species)
            {
                // Grid weights are parsed as da-DK, so "12,5" gives 12.5. Weights in the XML are
                // parsed as en-US, where "12.5" gives 12.5.
                decimal w = dgvCatchStart.Rows.OfType<DataGridViewRow>()
                    .Where(a => a.Cells["Species"].Value.ToString() == s).Sum(s => Convert.ToDecimal(s.Cells["Weight"].Value, new CultureInfo("da-DK")));
                dgv.Rows.Add(s, "", w);
            }

            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            // Check de hidtidige hejser også
            var _xml = LogbookXmlHelper.Connect(null);
            // Today's date is built as yyyy-MM-dd with a trailing Z. It matches only XML Date text
            // written in exactly that form.
            string dt = DateTime.Now.ToString("yyyy-MM-dd") + "Z";
            // Only departure records that have not been replaced count, and only the first of them
            // is examined.
            var xmlRecords = _xml.Descendants(ns + "Record")
                .Where(r => r.Descendants(ns + "Departure").Any() && !r.Descendants(ns + "ReplacedBySequenceNo").Any())
                .ToList();
            if (xmlRecords.Count() > 0)
            {
                var xml = xmlRecords.First();
                // Check if departure date is today, then count catch also!
                if (xml.Descendants(ns + "Departure").Descendants(ns + "DateTime").Descendants(ns + "Date").First()
                        .Value == dt)
                {
                    var t = 0;
                    foreach (var s in species)
                    {
                        // Sums this species' Detail weights in the departure record, skipping
                        // details whose DiscardRecord is "J". A species with no matching detail
                        // adds nothing.
                        decimal[] x = xml.Descendants(ns + "DetailCollection").Descendants(ns + "Detail")
                            .Where(d => d.Descendants(ns + "SpeciesCode").First().Value == s &&
                                        d.Descendants(ns + "DiscardRecord").First().Value != "J")
                            .Select(i => Convert.ToDecimal(i.Descendants(ns + "Weight").First().Value, new CultureInfo("en-US")))
                            .ToArray();
                        for (var j = 0; j < x.Length; j++)
                            vt[t] += x[j];
                        t++;
                    }
                }

            }

            // Second pass: non-replaced GET or BOTH records that carry a Catch, limited to details
            // whose element two levels up has an EndDateTime dated today.
            string[] cop = new[] { "GET", "BOTH" };
            var xmlRecords2 = _xml.Descendants(ns + "Record")
                .Where(d => d.Descendants(ns + "Catch").Any() &&
                            cop.Contains(d.Descendants(ns + "CatchOperation").First().Value) &&
                            !d.Descendants(ns + "ReplacedBySequenceNo").Any())
                .ToList();
            var index = 0;
            foreach (var s in species)
            {
                decimal[] x = xmlRecords2.Descendants(ns + "DetailCollection")
                    .Descendants(ns + "Detail")
                    .Where(x => x.Parent!.Parent!.Descendants(ns + "EndDateTime").Any() &&
                                x.Descendants(ns + "DiscardRecord")
                                    .First().Value != "J" && // NOTE: Check for Discard "J"
                                x.Parent!.Parent!.Descendants(ns + "EndDateTime").Descendants(ns + "Date")
                                    .First().Value ==
                                dt && x.Descendants(ns + "SpeciesCode").First().Value == s)
                    .Select(i => Convert.ToDecimal(i.Descendants(ns + "Weight").First().Value, new CultureInfo("en-US")))
                    .ToArray();
                for (var j = 0; j < x.Length; j++)
                    vt[index] += x[j];
                index++;
            }

            index = 0;
            // Worked case: species A has a non-discard detail of 3 in today's departure record and
            // one of 2 in a GET record ending today, so vt[0] = 5. That value goes into row 0's
            // StatKgDay, while row 0's third cell keeps the grid sum.
            foreach (decimal d in vt)
            {
                if (dgv.Name == "dgvCatchTotals2")
                    dgv.Rows[index].Cells["StatKgDay1"].Value = d;
                else
                    dgv.Rows[index].Cells["StatKgDay"].Value = d;

                index++;
            }
        }
    }

    /// <summary>
    /// Builds "FAOKode - Beskrivelse " and then stops at the first empty parameter. Brackets
    /// replace parentheses only in Parameter1. For example, code "ABC", description "Net",
    /// Parameter1 "P (x)" and Value1 "7" give "ABC - Net (P [x]: 7)".
    /// </summary>
    private string getGearSet(SatteRedskaber sr)
    {
        var s = sr.FAOKode + " - " + sr.Beskrivelse + " ";
        if (string.IsNullOrEmpty(sr.Parameter1))
            return s;
        else if (string.IsNullOrEmpty(sr.Parameter2))
            return s +
                   $"({sr.Parameter1.Replace("(", "[").Replace(")", "]")}: {sr.Value1})";
        else if (string.IsNullOrEmpty(sr.Parameter3))
            return s +
                   $"({sr.Parameter1.Replace("(", "[").Replace(")", "]")}: {sr.Value1}, {sr.Parameter2}: {sr.Value2})";
        else
            return s +
                   $"({sr.Parameter1.Replace("(", "[").Replace(")", "]")}: {sr.Value1}, {sr.Parameter2}: {sr.Value2}, {sr.Parameter3}: {sr.Value3})";
    }

    /// <summary>
    /// Looks up the record by its numeric SequenceNo. Int32.Parse throws on non-numeric text, and
    /// First throws when no record matches. The description is the DNKTekst of the first gear whose
    /// FAOKode matches the record's GearCode.
    /// </summary>
    private SatteRedskaber fetchGearProperties(XElement xml, int seqNo)
    {
        SatteRedskaber sr = new SatteRedskaber();
        XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
        var r = xml.Descendants(ns + "Record")
            .Where(r => Int32.Parse(r.Descendants(ns + "SequenceNo").First().Value) == seqNo).First();
        var gearCode = r.Descendants(ns + "GearCode").First().Value;
        var parameters = SQL.GetGearsParametersFrom2(gearCode);
        var gear = SQL.GetAllGears().Where(g => g.FAOKode == gearCode).Select(n => n.DNKTekst).First();
        // All nodes under the record's FishingGear elements, both elements and text nodes, in
        // document order. The values are taken by position: 3, 5 and 7.
        var fishingGears = r.Descendants(ns + "FishingGear").DescendantNodes().ToArray();
        sr.Beskrivelse = gear;
        // The number of database parameters decides how many values are read, and a position
        // beyond the array leaves that value unset. A count of 0, or more than 3, leaves every
        // parameter empty, so getGearSet prints only the code and the description.
        switch (parameters.Count)
        {
            case 1:
                sr.Parameter1 = parameters[0].Parameter;
                if (fishingGears.Length > 3)
                    sr.Value1 = fishingGears[3].ToString();
                break;
            case 2:
                sr.Parameter1 = parameters[0].Parameter;
                sr.Parameter2 = parameters[1].Parameter;
                if (fishingGears.Length > 3)
                    sr.Value1 = fishingGears[3].ToString();
                if (fishingGears.Length > 5)
                    sr.Value2 = fishingGears[5].ToString();
                break;
            case 3:
                sr.Parameter1 = parameters[0].Parameter;
                sr.Parameter2 = parameters[1].Parameter;
                sr.Parameter3 = parameters[2].Parameter;
                if (fishingGears.Length > 3)
                    sr.Value1 = fishingGears[3].ToString();
                if (fishingGears.Length > 5)
                    sr.Value2 = fishingGears[5].ToString();
                if (fishingGears.Length > 7)
                    sr.Value3 = fishingGears[7].ToString();
                break;
        }

        sr.FAOKode = gearCode;
        return sr;
    }

    /// <summary>
    /// Restores a saved SET record into the passive SET panel. The sequence number, comment, gear
    /// count, start time and start position all come from the _rec field rather than from the _xml
    /// argument.
    /// </summary>
    private void handleSetOperation(XElement _xml)
    {
        XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
        var fishingGears = _xml.Descendants(ns + "FishingGear").ToList();
        ShowSetPanel();
        int seqNo = Convert.ToInt32(_rec.Descendants(ns + "SequenceNo").First().Value);
        txNotes.Text = _rec.Descendants(ns + "Comment").Any()
            ? FormSupport.CommentFromXML(_rec.Descendants(ns + "Comment").First().Value)
            : "";
        // Get the gear
        mySatteRedskaber = fetchGearProperties(_xml, seqNo);
        // Copying Id, LogbldNr and Brugt from the stored gear row makes later saves target that
        // row.
        var satte = SQL.SetGetGearsBySequenceNo(seqNo);      // the row to update, not a new one
        mySatteRedskaber.Id = satte.Id;
        mySatteRedskaber.LogbldNr = satte.LogbldNr;
        mySatteRedskaber.Brugt = satte.Brugt;
        lbGearSet.Text = getGearSet(mySatteRedskaber);
        txGearCount.Text = _rec.Descendants(ns + "NumberOfPassiveFishingGear").First().Value;
        LogbookXmlHelper.HandleStartDateTimeFromXml(ucDateTimeSet2, _rec);
        // Positions are stored with a dot decimal, hence en-US parsing.
        decimal dLat = Convert.ToDecimal(_rec.Descendants(ns + "Catch").Descendants(ns + "StartPosition")
            .Descendants(ns + "Latitude").First().Value, new CultureInfo("en-US"));
        decimal dLon = Convert.ToDecimal(_rec.Descendants(ns + "Catch").Descendants(ns + "StartPosition")
            .Descendants(ns + "Longitude").First().Value, new CultureInfo("en-US"));
        ucPositionSet2.DecimalPosition(dLat, dLon);
        var catchAreaName = _rec.Descendants(ns + "Catch").Descendants(ns + "CatchAreaName").First().Value;
        var nationCode = _rec.Descendants(ns + "Catch").Descendants(ns + "NationCode").First().Value;
        var fb = "";
        var bdb = "";
        var n2k = "";
        // BottomDepth is read only when FishingDepth exists, and is then expected to be present,
        // since First throws otherwise. When FishingDepth is absent, both depths stay empty
        // strings.
        if (_rec.Descendants(ns + "Catch").Descendants(ns + "FishingDepth").FirstOrDefault() != null)
        {
            fb = _rec.Descendants(ns + "Catch").Descendants(ns + "FishingDepth").First().Value;
            bdb = _rec.Descendants(ns + "Catch").Descendants(ns + "BottomDepth").First().Value;
        }

        if (_rec.Descendants(ns + "Catch").Descendants(ns + "Natura2000").FirstOrDefault() != null)
            n2k = _rec.Descendants(ns + "Catch").Descendants(ns + "Natura2000").First().Value;
        n2k = _rec.Descendants(ns + "Catch").Descendants(ns + "Natura2000").Any()
            ? _rec.Descendants(ns + "Catch").Descendants(ns + "Natura2000").First().Value
            : "";
        var naame = SQL.GetAllNations().Where(n => n.ISO3Code == nationCode).Select(n1 => n1.Navn)
            .FirstOrDefault();
        // GetIces is read after DecimalPosition has set the position above. Depth and Natura2000
        // are passed as empty strings when the record lacks them.
        ucAreaSet2.SetData(ucPositionSet2.GetIces, catchAreaName, nationCode, fb, bdb, n2k);
    }
}
