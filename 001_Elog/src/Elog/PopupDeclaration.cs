/*
 * Shows one logbook record as read-only text in a borderless popup. ShowData loads the logbook XML
 * through LogbookXmlHelper.Connect and finds the Record whose SequenceNo matches the number given
 * to the constructor. It then builds a tab-aligned text block for that record type, filling in
 * code descriptions from the lookup tables on SQL. Helper methods turn gear, catch, landing and
 * notification elements into lines, and Date/Hour/Minute triples into local date strings. The
 * caller must set SQL and headLine before the form is shown, because Load runs ShowData once with
 * them. The popup closes on a header click, on Escape or when it loses activation, and the copy
 * icon puts the header and body on the clipboard.
 */
using Elog.Classes;
using Elog.Interfaces;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Elog
{
    public partial class PopupDeclaration : Form
    {
        /// <summary>
        /// Record type chosen by the constructor; ShowData switches on it to decide which elements
        /// are read and which labels are written.
        /// </summary>
        private RecordTypes _RecType;
        /// <summary>
        /// Text for the header label. It is read only in Load, so it must be assigned after
        /// construction and before the form is shown.
        /// </summary>
        public string headLine;
        /// <summary>
        /// Source of the code-to-text tables: areas, zones, activities, gears, species and discard
        /// reasons. Departure and standard-message records always query it, and catch and
        /// notification records use it for their gear, area and lookup lines, so it must be set
        /// before Load.
        /// </summary>
        public IModel SQL;
        /// <summary>
        /// Screen position that Load copies to Left and Top, after the designer layout has run.
        /// </summary>
        private int _Left = 0;
        private int _Top = 0;
        /// <summary>
        /// Compared as text with each record's first SequenceNo element. The parameterless
        /// constructor leaves it at 0.
        /// </summary>
        private int _SequenceNo = 0;
        /// <summary>
        /// Assumed tab width in characters. The arrival layout compares the species/area/nation key
        /// against two tabs (16 characters) to choose how many tabs follow it.
        /// </summary>
        private int _tabwidth = 8;
        /// <summary>
        /// Owning form, which gets focus back when the popup loads and again when it closes. It may
        /// be null, and both uses check for that.
        /// </summary>
        public Form _frm;

        /// <summary>
        /// Designer constructor with no position, sequence number or owner. Load therefore places
        /// the form at 0,0 and looks up SequenceNo 0.
        /// </summary>
        public PopupDeclaration()
        {
            InitializeComponent(); KeyPreview = true;           
        }
        /// <summary>
        /// Stores the position, record selection and owner for Load. KeyPreview is not set here,
        /// but Load sets it, so Escape handling works for both constructors.
        /// </summary>
        public PopupDeclaration(int Left, int Top, int SequenceNo, RecordTypes RecType, Form frm)
        {
            InitializeComponent(); _Left = Left; _Top = Top; _SequenceNo = SequenceNo; _RecType = RecType; _frm = frm;
        }
        /// <summary>
        /// Runs when the form is first shown. It refocuses the owner, moves the popup to the stored
        /// position, renders the record and puts focus on the header label instead of the text box.
        /// ShowData reads headLine and SQL at this moment, so both must already be set.
        /// </summary>
        private void PopupDeclaration_Load(object sender, EventArgs e)
        {
            _frm?.Focus(); Left = _Left; Top = _Top; KeyPreview = true; ShowData(headLine, _RecType); ActiveControl = lbHeader;
        }
        /// <summary>
        /// Returns focus to the owner whichever handler triggered the close.
        /// </summary>
        private void PopupDeclaration_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_frm != null) _frm.Focus();
        }
        /// <summary>
        /// Formats a gear entry with one, two or three parameter/value pairs. A later parameter
        /// counts as absent only when it equals the empty string exactly, so a null Parameter2
        /// falls through to the two- or three-pair forms. Example: Parameter1 "A", Value1 1 and an
        /// empty Parameter2 give "GNS - &lt;Beskrivelse&gt; (A: 1)" for code GNS.
        /// </summary>
        private string getGearSet(SatteRedskaber sr)
        {
            if (sr.Parameter2 == string.Empty)
                return $"{sr.FAOKode} - {sr.Beskrivelse} ({sr.Parameter1}: {sr.Value1})";
            else if (sr.Parameter3 == string.Empty)
                return $"{sr.FAOKode} - {sr.Beskrivelse} ({sr.Parameter1}: {sr.Value1}, {sr.Parameter2}: {sr.Value2})";
            else
                return $"{sr.FAOKode} - {sr.Beskrivelse} ({sr.Parameter1}: {sr.Value1}, {sr.Parameter2}: {sr.Value2}, {sr.Parameter3}: {sr.Value3})";
        }

        /// <summary>
        /// Builds the body text for the selected record and writes it into txBody; the notification
        /// branch leaves the writing to ShowNotificationData. Child elements are read with First(),
        /// so a required element that is absent throws InvalidOperationException rather than
        /// leaving a blank line. Optional elements are checked with Any() first. Latitude,
        /// longitude and weight strings are parsed with en-US culture, so the dot is the decimal
        /// separator whatever the machine culture.
        /// </summary>
        private void ShowData(string headLine, RecordTypes _recType)
        {
            StringBuilder masterStr = new StringBuilder();
            lbHeader.Text = headLine;
            // Every element lookup below combines this namespace with the local name, so elements
            // in any other namespace are not matched.
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement doc = LogbookXmlHelper.Connect();
            // Picks the first Record whose first SequenceNo descendant equals _SequenceNo as text.
            // Each Record scanned up to and including the match must contain a SequenceNo, or
            // First throws. If no Record matches, record is null.
            XElement record = doc.Descendants(ns + "Record")
                .Where(item => item.Descendants(ns + "SequenceNo").First().Value == _SequenceNo.ToString()).FirstOrDefault();
            switch (_recType)
            {
                case RecordTypes.Departure:
                    // A record with Status Inserted shows a fixed not-yet-sent text. Otherwise the
                    // first PageNo anywhere in the document is shown, not one taken from the
                    // record.
                    var jpageNo = record.Descendants(ns + "Status").First().Value == "Inserted" ? "Endnu ikke afsendt" : doc.Descendants(ns + "PageNo").First().Value;
                    masterStr.AppendLine($"Logbog:\t\t\t{jpageNo}");
                    masterStr.AppendLine();
                    masterStr.AppendLine("Fartøjsfører: \t\t" + LogbookXmlHelper.LoadXmlTag("Master", record));
                    var act = LogbookXmlHelper.LoadXmlTag("AnticipatedActivity", record);
                    var allFiskeriAktiviteter = SQL.GetAllFishingActivities();
                    // Single requires exactly one activity with the record's code; zero matches or
                    // several matches throw.
                    var anticipatedActivity = allFiskeriAktiviteter.Where(i => i.Kode == act).Select(j => j.Tekst).Single();
                    masterStr.AppendLine($"Forventet aktivitet:" + "\t" + anticipatedActivity + " (" + act + ")");
                    masterStr.AppendLine();
                    // Gear texts are built from the configured gears, and resolveRedskaber matches
                    // the record's FishingGear elements against them. An empty result prints the
                    // no-gear line instead of a list.
                    var redskaber = LoadRedskaber();

                    List<XElement> fishingGearList = record.Descendants(ns + "FishingGear").ToList();
                    var fishingGear = resolveRedskaber(fishingGearList, redskaber);
                    if (fishingGear.Count == 0)
                    {
                        masterStr.AppendLine("Redskaber ombord: \t" + "NO - INTET REDSKAB");
                    }
                    else
                    {
                        masterStr.AppendLine($"Redskaber ombord:");
                        foreach (string strr in fishingGear)
                        {
                            masterStr.AppendLine("\t\t\t" + strr);
                        }
                    }

                    // The catch on board comes from the last Departure in the whole document, not
                    // from record. LoadCatch always returns a list, so the heading below is
                    // written even when no catch lines follow.
                    var catchInVessel = LoadCatch();
                    if (catchInVessel != null)
                    {
                        masterStr.AppendLine();
                        masterStr.AppendLine("Ombordværende fangst:");

                        foreach (string strr in catchInVessel)
                        {
                            var result = strr;
                            masterStr.AppendLine("\t\t\t" + result);
                        }
                    }
                    txBody.Text = masterStr.ToString();
                    break;

                case RecordTypes.Catch:
                    // Catch records branch on CatchOperation. SET reads the start time and one
                    // position. GET reads the end time, duration and catch details. BOTH reads
                    // start, end and catch times with their separate positions. Any other value
                    // skips straight to the gear-problem section.
                    if (record.Descendants(ns + "CatchOperation").First().Value == "SET")
                    {
                        var redskaber1 = LoadRedskaber();
                        var fishingGearList1 = record.Descendants(ns + "FishingGear").ToList();
                        var fishingGear1 = resolveRedskaber(fishingGearList1, redskaber1);
                        // Only the first resolved gear is shown for a catch record.
                        if (fishingGear1.Count > 0)
                            masterStr.AppendLine("Redskab:\t\t" + fishingGear1[0]);

                        // NumberOfPassiveFishingGear is taken from the first Catch element and is
                        // required for SET and GET.
                        masterStr.AppendLine($"Antal redskaber:\t{record.Descendants(ns + "Catch").Descendants(ns + "NumberOfPassiveFishingGear").First().Value}");
                        // Date, Hour and Minute are separate elements. Removing Z makes Parse
                        // return an unspecified-kind value; the hour and minute are added, and
                        // ToLocalTime then treats the sum as UTC. Example: a plain date with Hour
                        // 14 and Minute 30, on a machine at UTC+1, displays 15:30.
                        var ddateStr = record.Descendants(ns + "StartDateTime").Descendants(ns + "Date").First().Value;
                        ddateStr = ddateStr.Replace("Z", "");
                        var dhours = Convert.ToDouble(record.Descendants(ns + "StartDateTime").Descendants(ns + "Hour").First().Value);
                        var dminuttes = Convert.ToDouble(record.Descendants(ns + "StartDateTime").Descendants(ns + "Minute").First().Value);
                        DateTime localTimeDOut = DateTime.Parse(ddateStr);
                        localTimeDOut = localTimeDOut.AddHours(dhours);
                        localTimeDOut = localTimeDOut.AddMinutes(dminuttes);
                        localTimeDOut = localTimeDOut.ToLocalTime();
                        masterStr.AppendLine();
                        masterStr.AppendLine($"Udsat:\t\t\t{localTimeDOut.ToString("dd-MM-yyyy HH:mm")}");
                        // GdmFormat receives the decimal degrees and the axis, LAT or LONG, and
                        // returns the text shown.
                        masterStr.AppendLine($"Bredde:\t\t\t{GpsSupport.GdmFormat(Convert.ToDecimal(record.Descendants(ns + "Latitude").First().Value, new CultureInfo("en-US")), "LAT")}");
                        masterStr.AppendLine($"Længde:\t\t\t{GpsSupport.GdmFormat(Convert.ToDecimal(record.Descendants(ns + "Longitude").First().Value, new CultureInfo("en-US")), "LONG")}");
                        var farvandet = record.Descendants(ns + "CatchAreaName").First().Value;
                        // An unknown area code makes FirstOrDefault return null, which
                        // interpolates as an empty string, so the line is written with no value.
                        // The zone line below behaves the same way.
                        masterStr.AppendLine($"Farvand:\t\t{SQL.GetAllAreas().Where(fv => fv.Kode == farvandet).Select(k => FormSupport.CodeDescriptionFormatter(k.Kode, k.Navn)).FirstOrDefault()}");
                        var eez = record.Descendants(ns + "NationCode").First().Value;
                        masterStr.AppendLine($"Økonomisk zone:\t\t" + $"{SQL.GetAllEEZ().Where(fv => fv.Kode == eez).Select(k => FormSupport.CodeDescriptionFormatter(k.Kode, k.Beskrivelse)).FirstOrDefault()}");
                        // Fishing depth, bottom depth and Natura2000 are optional and are printed
                        // only when present.
                        if (record.Descendants(ns + "FishingDepth").Any())
                            masterStr.AppendLine($"Fiskedybde:\t\t{record.Descendants(ns + "FishingDepth").First().Value} m.");
                        if (record.Descendants(ns + "BottomDepth").Any())
                            masterStr.AppendLine($"Bunddybde:\t\t{record.Descendants(ns + "BottomDepth").First().Value} m.");
                        if (record.Descendants(ns + "Natura2000").Any())
                            masterStr.AppendLine($"Natura2000 område:\t{record.Descendants(ns + "Natura2000").First().Value}");
                    }
                    else if (record.Descendants(ns + "CatchOperation").First().Value == "GET")
                    {
                        var redskaber1 = LoadRedskaber();
                        var fishingGearList1 = record.Descendants(ns + "FishingGear").ToList();
                        var fishingGear1 = resolveRedskaber(fishingGearList1, redskaber1);
                        if (fishingGear1.Count > 0)
                            masterStr.AppendLine("Redskab:\t\t" + fishingGear1[0]);

                        // With no DetailCollection the no-catch line is printed, and the area,
                        // zone, square and catch list further down are skipped.
                        if (!record.Descendants(ns + "DetailCollection").Any())
                        {
                            masterStr.AppendLine("Ingen fangst.");
                        }

                        // Trial sampling is printed only for the value J. Any other value, or no
                        // element, prints nothing.
                        if (record.Descendants(ns + "TrialCatch").Any() &&
                            record.Descendants(ns + "TrialCatch").First().Value == "J")
                        {
                            masterStr.AppendLine($"Prøveudtag:\t\t" +
                                                $"Ja");
                        }

                        masterStr.AppendLine($"Antal redskaber:\t{record.Descendants(ns + "Catch").Descendants(ns + "NumberOfPassiveFishingGear").First().Value}");
                        // Duration is shown as stored, followed by an hours label.
                        masterStr.AppendLine($"Varighed:\t\t{record.Descendants(ns + "Duration").First().Value.ToString()} timer");

                        masterStr.AppendLine();
                        var ddateStr = record.Descendants(ns + "EndDateTime").Descendants(ns + "Date").First().Value;
                        ddateStr = ddateStr.Replace("Z", "");
                        var dhours = Convert.ToDouble(record.Descendants(ns + "EndDateTime").Descendants(ns + "Hour").First().Value);
                        var dminuttes = Convert.ToDouble(record.Descendants(ns + "EndDateTime").Descendants(ns + "Minute").First().Value);
                        DateTime localTimeDOut = DateTime.Parse(ddateStr);

                        localTimeDOut = localTimeDOut.AddHours(dhours);
                        localTimeDOut = localTimeDOut.AddMinutes(dminuttes);
                        localTimeDOut = localTimeDOut.ToLocalTime();
                        masterStr.AppendLine($"Indhalet:\t\t{localTimeDOut.ToString("dd-MM-yyyy HH:mm")}");
                        masterStr.AppendLine($"Bredde:\t\t\t{GpsSupport.GdmFormat(Convert.ToDecimal(record.Descendants(ns + "Latitude").First().Value, new CultureInfo("en-US")), "LAT")}");
                        masterStr.AppendLine($"Længde:\t\t\t{GpsSupport.GdmFormat(Convert.ToDecimal(record.Descendants(ns + "Longitude").First().Value, new CultureInfo("en-US")), "LONG")}");
                        // Area and zone lines come only from the DetailCollection path, so a haul
                        // without catch shows neither.
                        var farvandet = "";
                        if (record.Descendants(ns + "DetailCollection").Any())
                        {
                            farvandet = record.Descendants(ns + "CatchAreaName").First().Value;
                            masterStr.AppendLine($"Farvand:\t\t{SQL.GetAllAreas().Where(fv => fv.Kode == farvandet).Select(k => FormSupport.CodeDescriptionFormatter(k.Kode, k.Navn)).FirstOrDefault()}");
                            var eez = record.Descendants(ns + "NationCode").First().Value;
                            masterStr.AppendLine($"Økonomisk zone:\t\t" + $"{SQL.GetAllEEZ().Where(fv => fv.Kode == eez).Select(k => FormSupport.CodeDescriptionFormatter(k.Kode, k.Beskrivelse)).FirstOrDefault()}");
                            masterStr.AppendLine($"Kvadrat:\t\t{record.Descendants(ns + "IcesSquare").First().Value}");
                            // Details with DiscardRecord N are listed as retained catch, and those
                            // with J under the returned heading. A detail with any other value
                            // appears in neither list, and a detail without DiscardRecord throws.
                            var catches = record.Descendants(ns + "DetailCollection").Descendants(ns + "Detail").ToList();
                            if (catches.Count > 0)
                            {
                                masterStr.AppendLine();
                                masterStr.AppendLine("Fangst:");
                                var discord = catches.Where(i => i.Descendants(ns + "DiscardRecord").First().Value == "N").ToList();
                                foreach (XElement catchItem in discord)
                                {
                                    // A CatchProperty of BMS is flagged at the end of the line.
                                    var forbrug = catchItem.Descendants(ns + "CatchProperty").First().Value == "BMS" ? "(BMS)" : "";
                                    var fangst = decimal.Parse(catchItem.Descendants(ns + "Weight").First().Value, new CultureInfo("en-US"));
                                    // A value of -1 means there is no Count element, so nothing is
                                    // printed. An empty Count prints 0, and any other text must
                                    // parse as an integer. Example: Count "7" gives "Antal:7".
                                    var antal = -1;
                                    var antall = "";
                                    if (catchItem.Descendants(ns + "Count").Any())
                                    {
                                        if (catchItem.Descendants(ns + "Count").First().Value == string.Empty)
                                            antal = 0;
                                        else
                                            antal = int.Parse(catchItem.Descendants(ns + "Count").First().Value);
                                    }
                                    antall = antal > -1 ? "Antal:" + antal.ToString() : "";
                                    masterStr.AppendLine($"\t\t\t{catchItem.Descendants(ns + "SpeciesCode").First().Value}\t{fangst} Kg\t{antall}\t{forbrug}");
                                }
                                var redkaster = catches.Where(i => i.Descendants(ns + "DiscardRecord").First().Value == "J").ToList();
                                if (redkaster.Count > 0)
                                {
                                    masterStr.AppendLine("");
                                    masterStr.AppendLine("Genudsat:");
                                    foreach (XElement discardItem in redkaster)
                                    {
                                        // The discard reason code is turned into text by the
                                        // lookup on SQL.
                                        var discardType = SQL.GetBeskrivelseFormKodeInDiscardType(discardItem.Descendants(ns + "DiscardReason").First().Value);
                                        var discardedAmount = decimal.Parse(discardItem.Descendants(ns + "Weight").First().Value, new CultureInfo("en-US"));
                                        masterStr.AppendLine($"\t\t\t{discardItem.Descendants(ns + "SpeciesCode").First().Value}\t{discardedAmount} Kg. ({discardType})");
                                    }
                                }
                            }
                        }

                        if (record.Descendants(ns + "FishingDepth").Any())
                            masterStr.AppendLine($"Fiskedybde:\t\t{record.Descendants(ns + "FishingDepth").First().Value} m.");
                        if (record.Descendants(ns + "BottomDepth").Any())
                            masterStr.AppendLine($"Bunddybde:\t\t{record.Descendants(ns + "BottomDepth").First().Value} m.");
                        if (record.Descendants(ns + "Natura2000").Any())
                            masterStr.AppendLine($"Natura2000 område:\t{record.Descendants(ns + "Natura2000").First().Value}");
                    }
                    else if (record.Descendants(ns + "CatchOperation").First().Value == "BOTH")
                    {
                        // BOTH reads start and end times from StartDateTime and EndDateTime, their
                        // positions from StartPosition and EndPosition, and the catch time and
                        // position from Event1DateTime and CatchPosition.
                        var redskaber1 = LoadRedskaber();
                        var fishingGearList1 = record.Descendants(ns + "FishingGear").ToList();
                        var fishingGear1 = resolveRedskaber(fishingGearList1, redskaber1);
                        if (fishingGear1.Count > 0)
                            masterStr.AppendLine("Redskab:\t\t" + fishingGear1[0]);

                        // The partner vessel is optional, but when present all five fields are
                        // required. The line has the form ident (flag): name, call sign, EuIdent.
                        if (record.Descendants(ns + "Partner").Any())
                        {
                            var partVisIden = record.Descendants(ns + "Partner").Descendants(ns + "VisibleIdentification").First().Value;
                            var partName = record.Descendants(ns + "Partner").Descendants(ns + "Name").First().Value;
                            var partFlag = record.Descendants(ns + "Partner").Descendants(ns + "FlagState").First().Value;
                            var partCallSign = record.Descendants(ns + "Partner").Descendants(ns + "RadioCallSign").First().Value;
                            var partEuIdent = record.Descendants(ns + "Partner").Descendants(ns + "EuIdent").First().Value;
                            var partner = $"{partVisIden} ({partFlag}): {partName}, {partCallSign}, {partEuIdent}";
                            masterStr.AppendLine("Makker:\t\t\t" + partner);
                        }

                        if (!record.Descendants(ns + "DetailCollection").Any())
                        {
                            masterStr.AppendLine("Ingen fangst.");
                        }

                        if (record.Descendants(ns + "TrialCatch").Any() &&
                            record.Descendants(ns + "TrialCatch").First().Value == "J")
                        {
                            masterStr.AppendLine($"Prøveudtag:\t\t" +
                                                $"Ja");
                        }

                        var ddateStr = record.Descendants(ns + "StartDateTime").Descendants(ns + "Date").First().Value;
                        ddateStr = ddateStr.Replace("Z", "");
                        var dhours = Convert.ToDouble(record.Descendants(ns + "StartDateTime").Descendants(ns + "Hour").First().Value);
                        var dminuttes = Convert.ToDouble(record.Descendants(ns + "StartDateTime").Descendants(ns + "Minute").First().Value);
                        DateTime localTimeDOut = DateTime.Parse(ddateStr);
                        localTimeDOut = localTimeDOut.AddHours(dhours);
                        localTimeDOut = localTimeDOut.AddMinutes(dminuttes);
                        localTimeDOut = localTimeDOut.ToLocalTime();
                        masterStr.AppendLine();
                        masterStr.AppendLine($"Udsat:\t\t\t{localTimeDOut.ToString("dd-MM-yyyy HH:mm")}");
                        masterStr.AppendLine($"Bredde:\t\t\t{GpsSupport.GdmFormat(Convert.ToDecimal(record.Descendants(ns + "StartPosition").Descendants(ns + "Latitude").First().Value, new CultureInfo("en-US")), "LAT")}");
                        masterStr.AppendLine($"Længde:\t\t\t{GpsSupport.GdmFormat(Convert.ToDecimal(record.Descendants(ns + "StartPosition").Descendants(ns + "Longitude").First().Value, new CultureInfo("en-US")), "LONG")}");
                        masterStr.AppendLine();
                        // The hour and minute variables are reused from the start time but re-read
                        // from EndDateTime.
                        var ddateStr2 = record.Descendants(ns + "EndDateTime").Descendants(ns + "Date").First().Value;
                        ddateStr2 = ddateStr2.Replace("Z", "");
                        dhours = Convert.ToDouble(record.Descendants(ns + "EndDateTime").Descendants(ns + "Hour").First().Value);
                        dminuttes = Convert.ToDouble(record.Descendants(ns + "EndDateTime").Descendants(ns + "Minute").First().Value);
                        localTimeDOut = DateTime.Parse(ddateStr2);
                        localTimeDOut = localTimeDOut.AddHours(dhours);
                        localTimeDOut = localTimeDOut.AddMinutes(dminuttes);
                        localTimeDOut = localTimeDOut.ToLocalTime();
                        masterStr.AppendLine($"Indhalet:\t\t{localTimeDOut.ToString("dd-MM-yyyy HH:mm")}");
                        masterStr.AppendLine($"Bredde:\t\t\t{GpsSupport.GdmFormat(Convert.ToDecimal(record.Descendants(ns + "EndPosition").Descendants(ns + "Latitude").First().Value, new CultureInfo("en-US")), "LAT")}");
                        masterStr.AppendLine($"Længde:\t\t\t{GpsSupport.GdmFormat(Convert.ToDecimal(record.Descendants(ns + "EndPosition").Descendants(ns + "Longitude").First().Value, new CultureInfo("en-US")), "LONG")}");
                        masterStr.AppendLine();
                        // For BOTH, depths and Natura2000 are printed inside this block, so they
                        // appear only when there is catch, unlike SET and GET.
                        if (record.Descendants(ns + "DetailCollection").Any())
                        {
                            masterStr.AppendLine($"Fangstoplysninger:");
                            var ddateStr3 = record.Descendants(ns + "Event1DateTime").Descendants(ns + "Date").First().Value;
                            ddateStr3 = ddateStr3.Replace("Z", "");
                            dhours = Convert.ToDouble(record.Descendants(ns + "Event1DateTime").Descendants(ns + "Hour").First().Value);
                            dminuttes = Convert.ToDouble(record.Descendants(ns + "Event1DateTime").Descendants(ns + "Minute").First().Value);
                            localTimeDOut = DateTime.Parse(ddateStr3);
                            localTimeDOut = localTimeDOut.AddHours(dhours);
                            localTimeDOut = localTimeDOut.AddMinutes(dminuttes);
                            localTimeDOut = localTimeDOut.ToLocalTime();
                            masterStr.AppendLine($"Fangst:\t\t\t{localTimeDOut.ToString("dd-MM-yyyy HH:mm")}");
                            masterStr.AppendLine($"Bredde:\t\t\t{GpsSupport.GdmFormat(Convert.ToDecimal(record.Descendants(ns + "CatchPosition").Descendants(ns + "Latitude").First().Value, new CultureInfo("en-US")), "LAT")}");
                            masterStr.AppendLine($"Længde:\t\t\t{GpsSupport.GdmFormat(Convert.ToDecimal(record.Descendants(ns + "CatchPosition").Descendants(ns + "Longitude").First().Value, new CultureInfo("en-US")), "LONG")}");
                            var farvandet = record.Descendants(ns + "CatchAreaName").First().Value;
                            masterStr.AppendLine($"Farvand:\t\t{SQL.GetAllAreas().Where(fv => fv.Kode == farvandet).Select(k => FormSupport.CodeDescriptionFormatter(k.Kode, k.Navn)).FirstOrDefault()}");
                            var eez = record.Descendants(ns + "NationCode").First().Value;
                            masterStr.AppendLine($"Økonomisk zone:\t\t" + $"{SQL.GetAllEEZ().Where(fv => fv.Kode == eez).Select(k => FormSupport.CodeDescriptionFormatter(k.Kode, k.Beskrivelse)).FirstOrDefault()}");
                            if (record.Descendants(ns + "FishingDepth").Any())
                                masterStr.AppendLine($"Fiskedybde:\t\t{record.Descendants(ns + "FishingDepth").First().Value} m.");
                            if (record.Descendants(ns + "BottomDepth").Any())
                                masterStr.AppendLine($"Bunddybde:\t\t{record.Descendants(ns + "BottomDepth").First().Value} m.");
                            if (record.Descendants(ns + "Natura2000").Any())
                                masterStr.AppendLine($"Natura2000 område:\t{record.Descendants(ns + "Natura2000").First().Value}");
                            var catches = record.Descendants(ns + "DetailCollection").Descendants(ns + "Detail").ToList();
                            if (catches.Count > 0)
                            {
                                masterStr.AppendLine();
                                masterStr.AppendLine("Fangst:");
                                var discord = catches.Where(i => i.Descendants(ns + "DiscardRecord").First().Value == "N").ToList();
                                foreach (XElement catchItem in discord)
                                {
                                    var forbrug = catchItem.Descendants(ns + "CatchProperty").First().Value == "BMS" ? "(BMS)" : "";
                                    var fangst = decimal.Parse(catchItem.Descendants(ns + "Weight").First().Value, new CultureInfo("en-US"));
                                    var antal = -1;
                                    var antall = "";
                                    if (catchItem.Descendants(ns + "Count").Any())
                                    {
                                        if (catchItem.Descendants(ns + "Count").First().Value == string.Empty)
                                            antal = 0;
                                        else
                                            antal = int.Parse(catchItem.Descendants(ns + "Count").First().Value);
                                    }
                                    antall = antal > -1 ? "Antal:" + antal.ToString() : "";
                                    masterStr.AppendLine($"\t\t\t{catchItem.Descendants(ns + "SpeciesCode").First().Value}\t{fangst} Kg.\t{antall}\t{forbrug} ");
                                }

                                var redkaster = catches.Where(i => i.Descendants(ns + "DiscardRecord").First().Value == "J").ToList();
                                if (redkaster.Count > 0)
                                {
                                    masterStr.AppendLine("");
                                    masterStr.AppendLine("Genudsat:");
                                    foreach (XElement discardItem in redkaster)
                                    {
                                        var discardType = SQL.GetBeskrivelseFormKodeInDiscardType(discardItem.Descendants(ns + "DiscardReason").First().Value);
                                        var discardedAmount = decimal.Parse(discardItem.Descendants(ns + "Weight").First().Value, new CultureInfo("en-US"));
                                        masterStr.AppendLine($"\t\t\t{discardItem.Descendants(ns + "SpeciesCode").First().Value}\t{discardedAmount} Kg. ({discardType})");
                                    }
                                }
                            }
                        }
                    }
                    
                    // Runs after every catch operation, including unknown ones. Only the first
                    // GearProblem code and the first RecoveryMeasure code are looked up. An
                    // unknown code yields null, so the fault line is blank and the recovery line
                    // is omitted.
                    if (record.Descendants(ns + "GearProblems").Any())
                    {
                        var errors = SQL.GetAllGearProblems().Where(i => i.Kode == record.Descendants(ns + "GearProblems").Descendants(ns + "GearProblem").First().Value).Select(j => j.Tekst).FirstOrDefault();
                        var recoveries = SQL.GetAllGearsRecoveries().Where(i => i.Kode == record.Descendants(ns + "GearProblems").Descendants(ns + "RecoveryMeasure").First().Value).Select(j => j.Tekst).FirstOrDefault();

                        // Unlike the trip times, Parse is followed by ToUniversalTime before the
                        // hour and minute are added, and the result is printed without
                        // ToLocalTime.
                        var rDate = DateTime.Parse(record.Descendants(ns + "GearProblems").Descendants(ns + "Date").First().Value).ToUniversalTime();
                        rDate = rDate.AddHours(Convert.ToInt32(record.Descendants(ns + "GearProblems").Descendants(ns + "Hour").First().Value));
                        rDate = rDate.AddMinutes(Convert.ToInt32(record.Descendants(ns + "GearProblems").Descendants(ns + "Minute").First().Value));
                        string comment = "";
                        if (record.Descendants(ns + "GearProblems").Descendants(ns + "Comment").Any())
                            comment = FormSupport.CommentFromXML(record.Descendants(ns + "GearProblems").Descendants(ns + "Comment").First().Value.Trim());
                        // Continuation lines of a multi-line comment get five tabs so they line up
                        // under the value column. Only \r\n breaks are rewritten; a lone \n is
                        // left as it is.
                        if (comment.Contains("\r"))
                        {
                            comment = comment.Replace("\r\n", "\r\n\t\t\t\t\t");
                        }
                        // Latitude and Longitude are taken from the first such elements inside the
                        // first GearProblems element.
                        var position = record.Descendants(ns + "GearProblems").First();
                        masterStr.AppendLine();
                        masterStr.AppendLine("Redskabsproblem:");
                        masterStr.AppendLine($"\t\t\tFejl:\t\t{errors}");
                        masterStr.AppendLine($"\t\t\tDato:\t\t{rDate.ToString("dd-MM-yyyy HH:mm")}");
                        masterStr.AppendLine($"\t\t\tBredde:\t\t{GpsSupport.GdmFormat(Convert.ToDecimal(position.Descendants(ns + "Latitude").First().Value, new CultureInfo("en-US")), "LAT")}");
                        masterStr.AppendLine($"\t\t\tLængde:\t\t{GpsSupport.GdmFormat(Convert.ToDecimal(position.Descendants(ns + "Longitude").First().Value, new CultureInfo("en-US")), "LONG")}");
                        if (!string.IsNullOrEmpty(recoveries))
                            masterStr.AppendLine($"\t\t\tAfhjælpning:\t{recoveries}");
                        if (!string.IsNullOrEmpty(comment))
                            masterStr.AppendLine($"\t\t\tKommentar:\t{comment}");
                    }
                    
 
                    txBody.Text = masterStr.ToString();
                    break;

                // The two prior-notification types render nothing, so txBody keeps its current
                // text.
                case RecordTypes.PriorNotificationOfReturn1:
                    break;

                case RecordTypes.PriorNotificationOfReturn2:
                    break;

                case RecordTypes.Arrival:

                    // Arrival lists every DetailCollection under the first Arrival element, sorted
                    // by species code, with each landing action shown as text.
                    masterStr.AppendLine("Ankomsthavn:\t" + LogbookXmlHelper.GetArrivalHarbour(record));
                    masterStr.Append("Landingtype:");
                    // The no-landing flag is read through LoadXmlTag with null in place of record;
                    // the value J prints the no-landing text.
                    if (LogbookXmlHelper.LoadXmlTag("NoLanding", null) == "J")
                        masterStr.AppendLine("\tIngen landing");
                    else
                    {
                        // Landing counts as full only when every ActionType in the record is LAN.
                        // All also returns true for a record with no ActionType at all.
                        var partLan = record.Descendants(ns + "ActionType").All(i => i.Value == "LAN");
                        if (!partLan)
                            masterStr.AppendLine("\tLanding - Delvis");
                        else
                            masterStr.AppendLine("\tLanding - Alt");
                    }

                    masterStr.AppendLine("");

                    var arr = record.Descendants(ns + "Arrival").FirstOrDefault();
                    var arrdetail = arr.Descendants(ns + "DetailCollection").ToArray();
                    // Sorting uses the first SpeciesCode in each collection, so a collection
                    // without one throws.
                    arrdetail = arrdetail.OrderBy(i => i.Descendants(ns + "SpeciesCode").FirstOrDefault().Value).ToArray();

                    foreach (XElement arriv in arrdetail)
                    {
                        var ovnF = "";
                        // Weight is parsed with en-US culture and re-formatted with the current
                        // culture, so "12.5" may show as "12,5".
                        if (arriv.Descendants(ns + "Detail").Descendants(ns + "Weight").Any())
                            ovnF = Convert.ToDecimal(arriv.Descendants(ns + "Detail").Descendants(ns + "Weight").FirstOrDefault().Value, new CultureInfo("en-US")).ToString();
                        var artF = arriv.Descendants(ns + "Detail").Descendants(ns + "SpeciesCode").FirstOrDefault().Value;
                        var styF = arriv.Descendants(ns + "CatchArea").Descendants(ns + "CatchAreaName").FirstOrDefault().Value;
                        var landF = arriv.Descendants(ns + "CatchArea").Descendants(ns + "NationCode").FirstOrDefault().Value;
                        var mF1 = ovnF;
                        var mF2 = "";
                        if (arriv.Descendants(ns + "Detail").Descendants(ns + "Count").Any())
                            mF2 = arriv.Descendants(ns + "Detail").Descendants(ns + "Count").FirstOrDefault().Value;
                        // A count becomes "(n stk.)". With no count, mF2 stays empty, which
                        // selects the first layout.
                        if (mF2.Length > 0)
                        {
                            mF2 = "(" + mF2 + " stk.)";
                        }
                        // getlandingsTekst throws for any ActionType other than LAN, ONB or STO,
                        // which ends ShowData with an exception.
                        var mstate = arriv.Descendants(ns + "ActionType").FirstOrDefault().Value;
                        string kstreng = artF + " / " + styF + " / " + landF;
                        // A key shorter than two tab widths with no count gets two tabs before the
                        // weight. A short key with a count text of at most 7 characters gets
                        // three. Anything else gets two tabs before the weight and one before the
                        // action. Example: "COD / 4A / DNK" is 14 characters, so with no count it
                        // takes the first form; with count 5, mF2 is "(5 stk.)", 8 characters, so
                        // it takes the last.
                        if (kstreng.Length < (2 * _tabwidth) && mF2.Length == 0)
                            masterStr.AppendLine("\t" + kstreng + "\t\t" + mF1 + " kg" + mF2 + "\t\t" + getlandingsTekst(mstate));
                        else if (kstreng.Length < (2 * _tabwidth) && mF2.Length <= 7)
                            masterStr.AppendLine("\t" + kstreng + "\t\t\t" + mF1 + " kg " + mF2 + "\t\t" + getlandingsTekst(mstate));
                        else
                            masterStr.AppendLine("\t" + kstreng + "\t\t" + mF1 + " kg " + mF2 + "\t" + getlandingsTekst(mstate));
                        Debug.WriteLine("klump length: " + kstreng.Length.ToString());
                    }

                    txBody.Text = masterStr.ToString();
                    break;

                case RecordTypes.FinalDelivery:
                    // Final delivery shows only the Name value.
                    masterStr.AppendLine("Fartøjsfører:\t" + LogbookXmlHelper.LoadXmlTag("Name", record));
                    txBody.Text = masterStr.ToString();
                    break;

                case RecordTypes.Inspection:
                    // A Position inside Inspection marks an inspection at sea, shown with the
                    // first Latitude and Longitude in the record. Otherwise the first HarbourName
                    // under Harbour is required.
                    if (record.Descendants(ns + "Inspection").Descendants(ns + "Position").Any())
                    {
                        masterStr.AppendLine("Inspektion til søs");
                        masterStr.AppendLine($"Bredde:\t\t\t{GpsSupport.GdmFormat(Convert.ToDecimal(record.Descendants(ns + "Latitude").First().Value, new CultureInfo("en-US")), "LAT")}");
                        masterStr.AppendLine($"Længde:\t\t\t{GpsSupport.GdmFormat(Convert.ToDecimal(record.Descendants(ns + "Longitude").First().Value, new CultureInfo("en-US")), "LONG")}");
                    }
                    else
                    {
                        masterStr.AppendLine("Inspektion i havn: " + record.Descendants(ns + "Harbour").Descendants(ns + "HarbourName").First().Value.ToString());
                    }
                    masterStr.AppendLine("");
                    // Inspector, report number and comment are each optional. The inspector line
                    // also needs a NationCode somewhere in the record.
                    if (record.Descendants(ns + "InspectorID").Any())
                    {
                        masterStr.AppendLine("Inspektør:\t\t" + record.Descendants(ns + "InspectorID").First().Value.ToString() + " (" + record.Descendants(ns + "NationCode").First().Value.ToString() + ")");
                    }
                    if (record.Descendants(ns + "ReportID").Any())
                    {
                        masterStr.AppendLine("Rapport nr:\t\t" + record.Descendants(ns + "ReportID").First().Value.ToString());
                    }
                    if (record.Descendants(ns + "Comment").Any())
                    {
                        // An empty Comment element prints nothing. Otherwise its text goes through
                        // CommentFromXML under its own heading.
                        if (record.Descendants(ns + "Comment").First().Value.ToString() != "")
                        {
                            masterStr.AppendLine("");
                            masterStr.AppendLine("Kommentar:");
                            masterStr.AppendLine(FormSupport.CommentFromXML(record.Descendants(ns + "Comment").First().Value.ToString()));
                        }
                    }
                    txBody.Text = masterStr.ToString();
                    break;

                case RecordTypes.Notification:
                    // ShowNotificationData writes txBody itself and also returns the same text.
                    masterStr.AppendLine(ShowNotificationData(record, ns));
                    break;

                case RecordTypes.StandardMessage:
                    // The position comes from inside StandardMessage, but the area and zone codes
                    // are the first such elements anywhere in the record.
                    masterStr.AppendLine($"Bredde:\t\t\t{GpsSupport.GdmFormat(Convert.ToDecimal(record.Descendants(ns + "StandardMessage").Descendants(ns + "Latitude").First().Value, new CultureInfo("en-US")), "LAT")}");
                    masterStr.AppendLine($"Længde:\t\t\t{GpsSupport.GdmFormat(Convert.ToDecimal(record.Descendants(ns + "StandardMessage").Descendants(ns + "Longitude").First().Value, new CultureInfo("en-US")), "LONG")}");
                    var farvand = record.Descendants(ns + "CatchAreaName").First().Value;
                    masterStr.AppendLine($"Farvand:\t\t{SQL.GetAllAreas().Where(fv => fv.Kode == farvand).Select(k => FormSupport.CodeDescriptionFormatter(k.Kode, k.Navn)).FirstOrDefault()}");
                    var eezCode = record.Descendants(ns + "NationCode").First().Value;
                    masterStr.AppendLine($"Økonomisk zone:\t\t" + $"{SQL.GetAllEEZ().Where(fv => fv.Kode == eezCode).Select(k => FormSupport.CodeDescriptionFormatter(k.Kode, k.Beskrivelse)).FirstOrDefault()}");
                    // A Comment that is not present becomes an empty string before CommentFromXML.
                    // The comment line is printed only if the result is non-empty.
                    string comme = record.Descendants(ns + "Comment").Any() ? record.Descendants(ns + "Comment").First().Value : string.Empty;
                    comme = FormSupport.CommentFromXML(comme);
                    if (!String.IsNullOrEmpty(comme))
                    {
                        masterStr.AppendLine($"Kommentar:\t\t{comme}");
                    }
                    txBody.Text = masterStr.ToString();
                    break;
            }
        }
        /// <summary>
        /// Renders a notification by walking every descendant node of the first HailMessage in
        /// document order and writing a line for each element whose local name matches a case, so
        /// the output order follows the message. Values are read from the whole record with
        /// First(), not from the visited node, so an element name that occurs twice prints its
        /// first occurrence twice; only TargetSpecies guards against that. Acknowledgements follow
        /// at the end. The text is then put into txBody and returned.
        /// </summary>
        private string ShowNotificationData(XElement record, XNamespace ns)
        {
            StringBuilder strB = new StringBuilder();
            var msgbody = record.Descendants(ns + "HailMessage").First();
            if (msgbody != null)
            {
                // DescendantNodes also yields text nodes; only element nodes are handled below.
                var sTemp1 = msgbody.DescendantNodes().ToList();
                foreach (XNode node in sTemp1)
                {
                    if (node.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        // Matching uses the local name only, so the namespace of the visited
                        // element is not checked.
                        var nodeToken = (node as XElement).Name.LocalName;
                        Debug.WriteLine(nodeToken);
                        switch (nodeToken)
                        {
                            case "Event1DateTime":
                                // Unlike ShowData, the Z is not removed here. A date with a UTC
                                // designator is parsed straight to local time with Local kind, the
                                // hour and minute are added, and ToLocalTime then leaves the value
                                // unchanged.
                                var ddateStr3 = record.Descendants(ns + "Event1DateTime").Descendants(ns + "Date").First().Value;
                                var dhours = Convert.ToDouble(record.Descendants(ns + "Event1DateTime").Descendants(ns + "Hour").First().Value);
                                var dminuttes = Convert.ToDouble(record.Descendants(ns + "Event1DateTime").Descendants(ns + "Minute").First().Value);
                                DateTime localTimeDOut = DateTime.Parse(ddateStr3);
                                localTimeDOut = localTimeDOut.AddHours(dhours);
                                localTimeDOut = localTimeDOut.AddMinutes(dminuttes);
                                localTimeDOut = localTimeDOut.ToLocalTime();
                                strB.AppendLine($"Dato og Tid:\t\t\t{localTimeDOut.ToString("dd-MM-yyyy HH:mm")}");
                                break;
                            case "Event2DateTime":
                                var ddateStr = record.Descendants(ns + "Event2DateTime").Descendants(ns + "Date").First().Value;
                                var hours = Convert.ToDouble(record.Descendants(ns + "Event2DateTime").Descendants(ns + "Hour").First().Value);
                                var minuttes = Convert.ToDouble(record.Descendants(ns + "Event2DateTime").Descendants(ns + "Minute").First().Value);
                                DateTime localTime = DateTime.Parse(ddateStr);
                                localTime = localTime.AddHours(hours);
                                localTime = localTime.AddMinutes(minuttes);
                                localTime = localTime.ToLocalTime();
                                // Message type XCE labels the second time as the expected activity
                                // start. Every other type labels it as the unloading time.
                                if (record.Descendants(ns + "HailMessageType").First().Value.ToString() == "XCE")
                                {
                                    strB.AppendLine("");
                                    strB.AppendLine($"Forventet aktivitet start dato og Tid:\t{localTime.ToString("dd-MM-yyyy HH:mm")}");
                                }
                                else
                                {
                                    strB.AppendLine($"Losse dato og Tid:\t\t{localTime.ToString("dd-MM-yyyy HH:mm")}");
                                }
                                break;
                            case "Harbour":
                                var haname = record.Descendants(ns + "HarbourName").First().Value;
                                var hacode = record.Descendants(ns + "HarbourCode").First().Value;
                                strB.AppendLine($"Havn:\t\t\t\t{haname}({hacode})");
                                break;
                            case "Unloading":
                                var xloc = record.Descendants(ns + "Unloading").First().Value;
                                // Any value other than N counts as yes, and only the no case
                                // prints a line.
                                xloc = xloc == "N" ? "Nej" : "Ja";
                                if (xloc == "Nej")
                                    strB.AppendLine($"Losning\t\t\t\t{xloc}");
                                break;

                            case "NotificationType":
                                var notiftype = record.Descendants(ns + "NotificationType").First().Value;
                                // Only PRELIMINARY gives the preliminary label. Any other value,
                                // including an empty one, gives the final label.
                                if (notiftype == "PRELIMINARY")
                                    notiftype = "Meldingstype:\t\t\tForeløbig";
                                else
                                    notiftype = "Meldingstype:\t\t\tEndelig";
                                strB.AppendLine(notiftype);
                                break;

                            case "MusselFarm":
                                var musselFarm = record.Descendants(ns + "MusselFarm").First().Value;
                                // Requires a production area whose Nr equals the farm value,
                                // because area.Navn is read without a check.
                                List<ProductionAreas> areasList = SQL.GetAllProductionAreas().OrderBy(i => i.Nr).ToList<ProductionAreas>();
                                ProductionAreas area = areasList.Where(i => i.Nr == musselFarm).FirstOrDefault();
                                strB.AppendLine($"Opdrætsanlæg:\t\t\t{area.Navn}");
                                break;

                            case "MusselAreas":
                                var farvande = record.Descendants(ns + "MusselAreas").First().Value;
                                List<Farvande> farvande1 = SQL.GetMyAreas();
                                // Several codes are separated by commas. Names are collected in
                                // the order of the configured areas, not the order in the message,
                                // and joined with " - ". The trailing separator is then cut at its
                                // last index. Example: "B,A" with areas configured as A then B
                                // prints A's name - B's name.
                                if (farvande.Contains(","))
                                {
                                    String[] splits = farvande.Split(",");
                                    List<Farvande> c = farvande1.Where(f => splits.Contains(f.Kode)).ToList();
                                    var sp = "";
                                    c.ForEach(x => { sp = sp + x.Navn + " - "; });
                                    sp = sp.Remove(sp.LastIndexOf(" - "));
                                    strB.AppendLine($"Muslinge produktionsområder:\t{sp}");
                                }
                                else
                                {
                                    // A single code must exist among the areas from GetMyAreas,
                                    // because f.Navn is read without a check.
                                    Farvande f = farvande1.Where(i => i.Kode == farvande).FirstOrDefault();
                                    strB.AppendLine($"Muslinge produktionsområde:\t{f.Navn}");
                                }
                                break;

                            case "FishingArea":
                                var fArea = record.Descendants(ns + "FishingArea").First().Value;
                                var harAreas = SQL.GetAllHailAreas();
                                var area2 = harAreas.Where(i => i.Kode == fArea).FirstOrDefault();
                                // Prints the code of the matched hail area.
                                strB.AppendLine($"Fangstområde:\t\t\t{area2.Kode}");
                                break;

                            case "TargetSpecies":
                                // Only the first TargetSpecies element writes a line, and that
                                // line lists every TargetSpecies in the record; later ones find
                                // the label already in the builder. Example: three TargetSpecies
                                // elements give one line with three names joined by ", ". A code
                                // not in the species table adds an empty name followed by ", ".
                                if (!strB.ToString().Contains("Målarter"))
                                {
                                    var specielsAll = SQL.GetAllSpecies();
                                    List<XElement> specs = record.Descendants(ns + "TargetSpecies").ToList();
                                    var artsNavne = "";
                                    specs.ForEach(a => { artsNavne = artsNavne + specielsAll.Where(s => s.FAOKode == a.Value).Select(x => x.ArtsNavn).FirstOrDefault() + ", "; });
                                    artsNavne = artsNavne.Remove(artsNavne.LastIndexOf(", "));
                                    strB.AppendLine($"Målarter:\t\t\t{artsNavne}");
                                }
                                break;

                            case "BuyerCollection":
                                // All Name elements under BuyerCollection are joined with ", ",
                                // and the last separator is removed.
                                var buyers = record.Descendants(ns + "BuyerCollection").Descendants(ns + "Name").ToList();
                                var buyersStr = "";
                                buyers.ForEach(a => { buyersStr = buyersStr + a.Value + ", "; });
                                buyersStr = buyersStr.Remove(buyersStr.LastIndexOf(", "));
                                strB.AppendLine($"Opkøbere:\t\t\t{buyersStr}");
                                break;

                            case "Usage":
                                var usage = record.Descendants(ns + "Usage").First().Value;
                                var u = "";
                                // Only IND maps to the industry label; any other value maps to the
                                // fresh label.
                                if (usage != "IND")
                                    u = "Fersk";
                                else
                                    u = "Industri";
                                strB.AppendLine("Anvendelse:\t\t\t" + u);
                                break;

                            case "Position":
                                strB.AppendLine("Position:");
                                strB.AppendLine($"\t\tBredde:\t\t{GpsSupport.GdmFormat(Convert.ToDecimal(record.Descendants(ns + "Position").Descendants(ns + "Latitude").First().Value, new CultureInfo("en-US")), "LAT")}");
                                strB.AppendLine($"\t\tLængde:\t\t{GpsSupport.GdmFormat(Convert.ToDecimal(record.Descendants(ns + "Position").Descendants(ns + "Longitude").First().Value, new CultureInfo("en-US")), "LONG")}");
                                break;

                            case "Position2":
                                // Position2 and CatchArea2 print a second position or area line
                                // with the same labels as the first one.
                                if (record.Descendants(ns + "Position2").Any())
                                {
                                    strB.AppendLine("Position:");
                                    strB.AppendLine($"\t\tBredde:\t\t{GpsSupport.GdmFormat(Convert.ToDecimal(record.Descendants(ns + "Position2").Descendants(ns + "Latitude").First().Value, new CultureInfo("en-US")), "LAT")}");
                                    strB.AppendLine($"\t\tLængde:\t\t{GpsSupport.GdmFormat(Convert.ToDecimal(record.Descendants(ns + "Position2").Descendants(ns + "Longitude").First().Value, new CultureInfo("en-US")), "LONG")}");
                                }
                                break;

                            case "CatchArea":
                                // CatchArea needs both a CatchAreaName and a NationCode.
                                var caName = record.Descendants(ns + "CatchArea").Descendants(ns + "CatchAreaName").First().Value;
                                var nC = record.Descendants(ns + "CatchArea").Descendants(ns + "NationCode").First().Value;
                                var mFafvande = SQL.GetMyAreas();
                                // Area names come from SQL.GetMyAreas. An unknown code prints an
                                // empty name before the nation code.
                                var cArea = mFafvande.Where(a => a.Kode == caName).Select(a => a.Navn).FirstOrDefault();
                                strB.AppendLine($"Farvand: \t\t\t{cArea} ({nC})");
                                break;

                            case "CatchArea2":
                                if (record.Descendants(ns + "CatchArea2").Any())
                                {
                                    var caName2 = record.Descendants(ns + "CatchArea2").Descendants(ns + "CatchAreaName").First().Value;
                                    var nC2 = record.Descendants(ns + "CatchArea2").Descendants(ns + "NationCode").First().Value;
                                    var mFafvande2 = SQL.GetMyAreas();
                                    var cArea2 = mFafvande2.Where(a => a.Kode == caName2).Select(a => a.Navn).FirstOrDefault();
                                    strB.AppendLine($"Farvand: \t\t\t{cArea2} ({nC2})");
                                }
                                break;

                            case "Landing":
                                strB.AppendLine("Landede arter:");
                                // Each landed Detail prints its species, its weight as stored and,
                                // when a Count element with text exists, the piece count. When
                                // there are no details, the no-landing line is printed.
                                var landinger = record.Descendants(ns + "Landing").Descendants(ns + "Detail").ToList();
                                foreach (XElement landing in landinger)
                                {
                                    var art = landing.Descendants(ns + "SpeciesCode").First().Value;
                                    var vgt = landing.Descendants(ns + "Weight").First().Value;
                                    var num = "";
                                    if (landing.Descendants(ns + "Count").Any())
                                        num = landing.Descendants(ns + "Count").First().Value;
                                    strB.AppendLine(" \t\t\t\t" + art + ", " + vgt + " kg" + (num != "" ? ", " + num + " stk." : ""));
                                }
                                if (landinger.Count == 0)
                                    strB.AppendLine("\t\t\t\tIngen landing");
                                break;

                            case "LandingSite":
                                var ld = record.Descendants(ns + "LandingSite").First().Value;
                                strB.AppendLine($"Landingsplads:\t\t\t{ld}");
                                break;

                            case "ControlPointName":
                                var cpName = record.Descendants(ns + "ControlPointName").First().Value;
                                strB.AppendLine($"Kontrolpunkt:\t\t\t{cpName}");
                                break;

                            case "DirectedSpecies":
                                var dirSpec = record.Descendants(ns + "DirectedSpecies").First().Value;
                                // The species name is looked up in SQL.GetMySpecies; no match
                                // prints an empty name.
                                var mySp = SQL.GetMySpecies().Where(x => x.FAOKode == dirSpec).Select(i => i.ArtsNavn).FirstOrDefault();
                                strB.AppendLine($"Primær målart:\t\t\t{mySp}");
                                break;
                        }
                    }
                }
                // Each ExternalAcknowledge prints its own local date and time, its message and its
                // status in parentheses.
                if (record.Descendants(ns + "ExternalAcknowledgeCollection").Any())
                {
                    var extAkn = record.Descendants(ns + "ExternalAcknowledge").ToList();
                    foreach (XElement eaItem in extAkn)
                    {
                        var arr1 = grabDateTime(eaItem);
                        strB.AppendLine(arr1.ToString("dd-MM-yyyy HH:mm") + "\t" + eaItem.Descendants(ns + "Message").First().Value + "  (" + eaItem.Descendants(ns + "ExternalAcknowledgeStatus").First().Value + ")");
                    }
                }
            }
            txBody.Text = strB.ToString();
            var retStr = strB.ToString();
            return retStr;
        }

        /// <summary>
        /// Converts the DateTime child of an acknowledgement into local time: Date is parsed, Hour
        /// and Minute are added, then ToLocalTime runs. The Z is not stripped, so the same kind
        /// handling as Event1DateTime applies.
        /// </summary>
        private DateTime grabDateTime(XElement record)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            var ddateStr = record.Descendants(ns + "DateTime").Descendants(ns + "Date").First().Value;
            var xdhours = Convert.ToDouble(record.Descendants(ns + "DateTime").Descendants(ns + "Hour").First().Value);
            var xdminuttes = Convert.ToDouble(record.Descendants(ns + "DateTime").Descendants(ns + "Minute").First().Value);
            DateTime localTime = DateTime.Parse(ddateStr);
            localTime = localTime.AddHours(xdhours);
            localTime = localTime.AddMinutes(xdminuttes);
            localTime = localTime.ToLocalTime();
            return localTime;
        }

        /// <summary>
        /// Maps a landing action code to its display text. Any other code, including null, throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private string getlandingsTekst(string landingKode)
        {
            switch (landingKode)
            {
                case "LAN": return "Landes";
                case "ONB": return "Beholdes ombord";
                case "STO": return "Opbevares (fad/dam)";
                default:
                    throw new ArgumentOutOfRangeException(nameof(landingKode));
            }
        }

        /// <summary>
        /// Lists the catch carried at departure. It takes the last Departure element in the whole
        /// document and its parent, then formats every Detail beneath that parent as species / area
        /// / nation, weight and an optional count. Area and nation come from each Detail's own
        /// parent. Example: COD weighing 120.5 in area 4A, nation DNK, Count 3, property BMS gives
        /// "COD / 4A / DNK\t120.5 Kg / 3 stk(BMS)" in a dot-decimal culture. Throws if the document
        /// has no Departure.
        /// </summary>
        private List<string> LoadCatch()
        {
            StringBuilder masterStr = new StringBuilder();
            List<string> Items = new List<string>();
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement doc = LogbookXmlHelper.Connect();

            XElement record = doc.Descendants(ns + "Departure").Last()
                .Parent;

            List<XElement> details = record.Descendants(ns + "Detail").ToList();
            foreach (var item in details)
            {
                XElement catchE = item.Parent;
                var forbrug = item.Descendants(ns + "CatchProperty").First().Value == "BMS" ? "(BMS)" : "";
                var kStreng = item.Element(ns + "SpeciesCode").Value;
                var mAfvand = catchE.Descendants(ns + "CatchAreaName").First().Value;
                var lAfvand = catchE.Descendants(ns + "NationCode").First().Value;
                var mF = $"{kStreng} / {mAfvand} / {lAfvand}";
                var ovnF = decimal.Parse(item.Element(ns + "Weight").Value, new CultureInfo("en-US"));
                var mF2 = "";
                if (mF.Length > 18)
                    masterStr.Append($"{mF}\t{ovnF} Kg");
                else
                    masterStr.Append($"{mF}\t{ovnF} Kg");

                if (item.Descendants(ns + "Count").Any())
                {
                    mF2 = item.Descendants(ns + "Count").First().Value.ToString();
                    masterStr.Append(" / " + mF2 + " stk");
                }
                masterStr.Append(forbrug);
                Items.Add(masterStr.ToString());
                masterStr.Clear();
            }
            return Items;
        }

        /// <summary>
        /// Formats catch Detail elements into tab-aligned lines: species code, the weight passed
        /// through AdjustWith2Decimals, a positive count, then the discard text looked up from
        /// CatchProperty when DiscardRecord is J. discardType is declared outside the loop, so a
        /// value set for one discard item stays for the following items until another discard item
        /// replaces it. Example: COD, weight 12, Count 4 gives "COD\t\t12,00 Kg, 4 stk.", 21
        /// characters, so one tab precedes the discard text.
        /// </summary>
        private List<string> LoadCatchFromCatch(List<XElement> Items)
        {
            StringBuilder masterStr = new StringBuilder();
            List<string> returnItems = new List<string>();
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk"; string discardType = "";
            foreach (var item in Items)
            {
                // Codes of three characters or fewer get two tabs so that the weight column lines
                // up.
                if (item.Element(ns + "SpeciesCode").Value.Length <= 3)
                    masterStr.Append(item.Element(ns + "SpeciesCode").Value + "\t\t");
                else
                    masterStr.Append(item.Element(ns + "SpeciesCode").Value + "\t");

                masterStr.Append(AdjustWith2Decimals(item.Element(ns + "Weight").Value) + " Kg");
                if (item.Descendants(ns + "DiscardRecord").First().Value == "J")
                {
                    discardType = SQL.GetBeskrivelseFormKodeInDiscardType(item.Element(ns + "CatchProperty").Value);
                }
                    // The count is shown only when the element exists, is non-empty and converts
                    // to a number above zero; a non-numeric count throws.
                    if (item.Descendants(ns + "Count").Any() && item.Descendants(ns + "Count").First().Value != "" && Convert.ToInt32(item.Descendants(ns + "Count").First().Value) > 0)
                {
                    masterStr.Append($", {item.Descendants(ns + "Count").First().Value} stk.");
                }
                // A line still under 20 characters gets two tabs before the discard text, and a
                // longer one gets one.
                if (masterStr.Length < 20)
                    masterStr.Append($"\t\t{discardType}");
                else
                    masterStr.Append($"\t{discardType}");
                returnItems.Add(masterStr.ToString());
                masterStr.Clear();
            }
            return returnItems;
        }

        /// <summary>
        /// Appends ",00" when the text contains no comma; text that has a comma is returned
        /// unchanged. Example: "12" becomes "12,00", while "12,5" stays as it is.
        /// </summary>
        private string AdjustWith2Decimals(string number)
        {
            int poss = number.IndexOf(',');
            if (poss == -1) number = number + ",00";
            return number;
        }

        /// <summary>
        /// Builds one text per gear from SQL.GetMyGears as "code, param value, param value, param
        /// value ", then removes each comma followed only by spaces and another comma, which
        /// collapses empty parameter slots. Example: code GNS with parameter A, value 1 and two
        /// empty pairs gives "GNS, A 1" followed by trailing spaces. A null list gives an empty
        /// result.
        /// </summary>
        private List<string> LoadRedskaber()
        {
            StringBuilder masterStr = new StringBuilder();
            List<string> Items = new List<string>();
            List<MineRedskaber> MineListen = SQL.GetMyGears();
            if(MineListen != null)
            {
                foreach (MineRedskaber sr in MineListen)
                {
                    masterStr.Append(sr.FAOKode + ", ");
                    masterStr.Append(sr.Parameter1 + " ");
                    masterStr.Append(sr.Value1 + ", ");
                    masterStr.Append(sr.Parameter2 + " ");
                    masterStr.Append(sr.Value2 + ", ");
                    masterStr.Append(sr.Parameter3 + " ");
                    masterStr.Append(sr.Value3 + " ");

                    Regex re = new Regex(@",[ ]*,");
                    string ret = re.Replace(masterStr.ToString(), "");

                    Items.Add(ret);
                    masterStr.Clear();
                }
            }
            return Items;
        }
        /// <summary>
        /// Delegates to FishingGearHelper.FishingGearResolve with its flag set to false; the texts
        /// it returns are printed as the gear lines.
        /// </summary>
        private List<string> resolveRedskaber(List<XElement> fishingGearList, List<string> redskabsList)
        {
            return FishingGearHelper.FishingGearResolve(fishingGearList, redskabsList, false);
        }
        /// <summary>
        /// Clicking the header closes the popup.
        /// </summary>
        private void lbHeader_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void PopupDeclaration_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) Close();
        }

        /// <summary>
        /// Escape closes the popup from the text box as well as from the form handler above.
        /// </summary>
        private void txBody_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) Close();
        }
        /// <summary>
        /// Closing on Deactivate makes the popup disappear as soon as another window becomes
        /// active.
        /// </summary>
        private void PopupDeclaration_Deactivate(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Copies the header line, a newline and then the body text to the clipboard.
        /// </summary>
        private void pbCopy_Click(object sender, EventArgs e)
        {
            var str = lbHeader.Text + Environment.NewLine;
            str += txBody.Text;
            Clipboard.SetText(str);
        }
    }
}
