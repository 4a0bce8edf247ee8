/*
 * Builds a printable HTML logbook page for one trip. It loads an HTML template and replaces its
 * @-prefixed placeholders with text from the trip's XML file and from lookup lists fetched through
 * Model. CreateLogbook drives the whole run: it fills the trip, vessel and gear sections, then
 * walks the declaration history and turns each record into a table row whose content depends on
 * the type GetDeclarationType detects. Helper methods return HTML fragments with their own
 * placeholders, which are filled on a local string before being spliced into WorkingLogBook. Label
 * placeholders inside spliced fragments are translated only by the LeadTextReplacer calls at the
 * end, so those calls must stay after the rows are inserted.
 */
namespace Elog.Classes
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Xml.Linq;

    /// <summary>
    /// Holds the page being built and the lookup lists as instance state, so one instance should
    /// render one logbook at a time; CreateLogbook reloads the template and the lookup lists on
    /// each call before any helper reads them.
    /// </summary>
    public class LogbookPrintHelper
    {
        /// <summary>
        /// HTML text of the page under construction; every DataReplacer and LeadTextReplacer call
        /// rewrites it with string.Replace, so each placeholder is replaced in all its occurrences
        /// at once and is gone for any later call using the same tag.
        /// </summary>
        private string WorkingLogBook = "";
        /// <summary>
        /// Line break inserted between the parts of a cell's info text, between comment lines and
        /// between start and end values stacked in one cell.
        /// </summary>
        private string htmlbr = "<br>";
        /// <summary>
        /// Two non-breaking spaces used to indent sub-lines such as gear problem details, mussel
        /// areas and the lines of an indented comment.
        /// </summary>
        private string html2space = "&nbsp;&nbsp;";
        /// <summary>
        /// Opening wrapper placed around a declaration comment by CommentFormatter so the comment
        /// renders in normal weight and italics beneath the info text; commentend closes it.
        /// </summary>
        private string commentstart = " <div style='font-weight: normal; font-style: italic;'> ";
        private string commentend = " </div> ";
        /// <summary>
        /// Lookup lists are replaced with fresh lists from Model at the start of CreateLogbook; the
        /// code-to-text lookups below use First, so a code that is missing from its list throws
        /// InvalidOperationException.
        /// </summary>
        private List<StandardBesked> standardbesked = new List<StandardBesked>();
        private List<DiscardTyper> discardtype = new List<DiscardTyper>();
        private List<RedskabProblemer> redskabsproblemer = new List<RedskabProblemer>();
        private List<RedskabRecovery> redskabsrecoveries = new List<RedskabRecovery>();
        private List<FiskeriAktivitet> fiskeriaktivitet = new List<FiskeriAktivitet>();
        private List<Art> art = new List<Art>();
        /// <summary>
        /// Reason-for-entry codes and descriptions, searched when a hail message contains a
        /// ReasonEntry box.
        /// </summary>
        private List<ReasonEntry> reasons = new List<ReasonEntry>();
        /// <summary>
        /// Receives one record per catch, departure or onboard detail line rendered by
        /// ShowCatchLines and ShowDepartureLines through AddDetail; nothing in this class clears
        /// it, so it grows across calls on the same instance.
        /// </summary>
        private List<DetailRecEx> detailRecEx = new List<DetailRecEx>();
        /// <summary>
        /// Language code used by the helper formatters; "DNK" selects the Danish text in TR and
        /// LeadTextReplacer, any other value the English text.
        /// </summary>
        private string Language = "";

        /// <summary>
        /// Returns the finished HTML page for the trip file named by xmlfile in
        /// FolderInfo.CurrentLogBook, or an empty string when LogbookXmlHelper.Connect returns
        /// null. Most fields are read with First, which throws InvalidOperationException when an
        /// element is absent, so those elements are required in the XML. Placeholders are filled in
        /// a fixed order: header data, trip lines, vessel, activity, gear rows, declaration rows,
        /// then the labels used inside inserted fragments, and finally blanks for the optional
        /// landing declaration and dates.
        /// </summary>
        public string CreateLogbook(string language, string xmlfile)
        {
            string aktivitetkode;

            // Reloading the template on each call discards any page text left from a previous
            // call, so repeated calls on one instance start from a clean page.
            WorkingLogBook = File.ReadAllText(Path.Combine(FolderInfo.DataFolder,"SkabelonLogbog.htm"));
            Language = language;

            // Zebra flag for the declaration table: it flips after each printed row, so rows
            // alternate between the empty style and the Gainsboro background, starting with the
            // empty one.
            var Uge = false;
            // Empty attribute text, so unshaded rows and landing lines get no style at all.
            var lightred = "";
            var uggred = "style='background-color: Gainsboro'";

            Model model;
            model = new Model();

            // All lookup lists are fetched before any record is read, because the formatters and
            // the declaration loop search them by code.
            standardbesked = model.GetAllStandardMessages();
            discardtype = model.GetAllDiscardTypes();
            redskabsproblemer = model.GetAllGearProblems();
            redskabsrecoveries = model.GetAllGearsRecoveries();
            fiskeriaktivitet = model.GetAllFishingActivities();
            reasons = model.GetAllReasonEntry();
            art = model.GetAllSpecies();

            // Every element in the logbook XML lives in this namespace; each lookup combines it
            // with the local name, and a name without it would match nothing.
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            // Connect returning null ends the run with an empty string; nothing from the template
            // is returned in that case.
            var xml = LogbookXmlHelper.Connect(Path.Combine(FolderInfo.CurrentLogBook,xmlfile));
            if (xml == null)
            {
                return "";
            }
            else
            {
                // The Departure record with the highest sequence number supplies the vessel,
                // master, gear and anticipated activity, so a later departure record replaces the
                // data from an earlier one.
                var departure = LogbookXmlHelper.GetRecordWithHighestSeqNo("Departure", xml);
                // Vessel elements under the Departure element; each vessel field below takes the
                // first match and throws if that field is absent.
                var vessel = departure.Descendants(ns + "Departure").Descendants(ns + "Vessel");
                // Trip id is taken from the first UncefactTripId anywhere in the file, not from
                // the selected departure record.
                DataReplacer("@TripID", HtmlText(xml.Descendants(ns + "UncefactTripId").First().Value.ToString()));
                DataReplacer("@VesselID", HtmlText(vessel.Descendants(ns + "VisibleIdentification").First().Value.ToString()));

                // The print date uses DateTime.Now in the current culture's default format and is
                // appended after the label with ": ", giving for example "Print date: " followed
                // by the timestamp.
                LeadTextReplacer("@Udskriftsdato", Language, "Udskriftsdato", "Print date", DateTime.Now.ToString());
                LeadTextReplacer("@eLogKlientVersion", Language, "eLog klient version", "eLog client version", FormSupport.GetAssemblyVersion());
                // The flag image placeholder is always emptied, so no flag is shown.
                DataReplacer("@FlagImage", "");
                LeadTextReplacer("@Fangstrejse", Language, "Fangstrejse", "Trip", "");

                // Trip infomation
                LeadTextReplacer("@Afsejlingsdato", Language, "Afsejlingsdato", "Departure date", "");
                LeadTextReplacer("@Ankomstdato", Language, "Ankomstdato", "Arrival date", "");
                LeadTextReplacer("@Landingsdato", Language, "Landingsdato", "Landing date", "");
                LeadTextReplacer("@Endeligaflevering", Language, "Endelig afleveret dato", "Final delivery date", "");

                string str;
                // Data linie
                str = "";
                // ValidDate returns an empty string for DateTime.MinValue, which is how a missing
                // departure date is detected; only a real date leads to the full "date fra harbour
                // (code)" text.
                str = ValidDate(LogbookXmlHelper.GetDepartureDateTime(departure));
                // The date is read a second time and converted with ToLocalTime before formatting;
                // harbour name and code are HTML-encoded, while the joining word stays the Danish
                // "fra" in both languages.
                if (str != "")
                    str = ValidDate(LogbookXmlHelper.GetDepartureDateTime(departure).ToLocalTime()) + " fra " + HtmlText(LogbookXmlHelper.GetDepartureHarbour(departure)) + " (" + HtmlText(LogbookXmlHelper.GetDepartureHarbourCode(departure)) + ")";
                DataReplacer("@Data001", str);

                str = "";
                // Arrival works like departure: empty when no arrival date exists, otherwise "date
                // til harbour (code)".
                str = ValidDate(LogbookXmlHelper.GetArrivalDateTime(xml));
                if (str != "")
                    str = ValidDate(LogbookXmlHelper.GetArrivalDateTime(xml).ToLocalTime()) + " til " + HtmlText(LogbookXmlHelper.GetArrivalHarbour(xml)) + " (" + HtmlText(LogbookXmlHelper.GetArrivalHarbourCode(xml)) + ")";
                DataReplacer("@Data002", str);

                LeadTextReplacer("@VesselText", Language, "Fartøj", "Vessel", "");
                LeadTextReplacer("@Navn", Language, "Fartøjsnavn", "Vessel name", "");
                LeadTextReplacer("@VesselNation", Language, "Nation", "Nation", "");
                LeadTextReplacer("@Radiokaldenavn", Language, "Radiokaldesignal", "Internationel radio call sign", "");
                LeadTextReplacer("@EUident", Language, "EU identifikation", "Fleet register id", "");
                LeadTextReplacer("@Kontakt", Language, "Telefon og email til fartøj", "Vessel phone and email", "");
                LeadTextReplacer("@VesselMaster", Language, "Fartøjsfører", "Vessel master", "");
                DataReplacer("@Data010", HtmlText(vessel.Descendants(ns + "Name").First().Value.ToString()));
                DataReplacer("@Data011", HtmlText(vessel.Descendants(ns + "FlagState").First().Value.ToString()));
                DataReplacer("@Data012", HtmlText(vessel.Descendants(ns + "RadioCallSign").First().Value.ToString()));
                DataReplacer("@Data013", HtmlText(vessel.Descendants(ns + "EuIdent").First().Value.ToString()));
                DataReplacer("@Data014", HtmlText(vessel.Descendants(ns + "VesselTelephoneNo").First().Value.ToString()));
                DataReplacer("@Data015", HtmlText(vessel.Descendants(ns + "VesselEmail").First().Value.ToString()));
                DataReplacer("@Data016", HtmlText(departure.Descendants(ns + "Master").First().Value.ToString()));
                DataReplacer("@Data017", HtmlText(departure.Descendants(ns + "MastersAddressStreet").First().Value.ToString() + " " + departure.Descendants(ns + "MastersAddressHouseNumber").First().Value.ToString()));
                DataReplacer("@Data018", HtmlText(departure.Descendants(ns + "MastersAddressZipCode").First().Value.ToString() + " " + departure.Descendants(ns + "MastersAddressCity").First().Value.ToString()));

                LeadTextReplacer("@Aktivitet", Language, "Aktivitet", "Activity", "");

                // Only direct Departure/AnticipatedActivity children are used here, unlike the
                // Descendants lookups elsewhere.
                aktivitetkode = departure.Elements(ns + "Departure").Elements(ns + "AnticipatedActivity").First().Value.ToString();
                // The activity code must exist in the fishing activity list, otherwise First
                // throws; the looked-up text is written without HTML encoding.
                str = fiskeriaktivitet.Where(message => message.Kode == aktivitetkode).Select(message => message.Tekst).First();
                DataReplacer("@Data020", HtmlText(aktivitetkode));
                DataReplacer("@Data021", str);

                // Redskabslinjer 
                LeadTextReplacer("@Redskaber", Language, "Redskaber", "Gear", "");
                LeadTextReplacer("@GearCode", Language, "Redskab", "Gear", "");
                LeadTextReplacer("@MeshSize", Language, "Maskestørrelse", "Mesh size", "");
                LeadTextReplacer("@Length", Language, "Længde", "Length", "");
                LeadTextReplacer("@Height", Language, "Højde", "Height", "");
                LeadTextReplacer("@Count", Language, "Antal", "Number", "");
                LeadTextReplacer("@Panel", Language, "Panel", "Panel", "");

                str = "";
                // Every FishingGear element anywhere in the departure record becomes one row in
                // the gear table, in document order.
                var gears = departure.Descendants(ns+"FishingGear").ToList();
                foreach (XElement gear in gears)
                {
                    // Each gear gets a fresh copy of the row fragment, because DataReplacer2
                    // consumes its tags and a reused string would have none left.
                    string gline = GearRow();
                    DataReplacer2(ref gline, "@Data030", HtmlText(gear.Descendants(ns + "GearCode").First().Value.ToString()));
                    // Mesh size is tested on direct children only, while the other optional fields
                    // are tested with Descendants; a missing optional field gives an empty cell
                    // rather than an error.
                    if (gear.Elements(ns + "MeshSize").Any())
                        DataReplacer2(ref gline, "@Data031", HtmlText(gear.Descendants(ns + "MeshSize").First().Value.ToString()));
                    else
                        DataReplacer2(ref gline, "@Data031","");
                    if (gear.Descendants(ns + "Length").Any())
                        DataReplacer2(ref gline, "@Data032", HtmlText(gear.Descendants(ns + "Length").First().Value.ToString()));
                    else
                        DataReplacer2(ref gline, "@Data032", "");
                    if (gear.Descendants(ns + "Height").Any())
                        DataReplacer2(ref gline, "@Data033", HtmlText(gear.Descendants(ns + "Height").First().Value.ToString()));
                    else
                        DataReplacer2(ref gline, "@Data033", "");
                    if (gear.Descendants(ns + "Count").Any())
                        DataReplacer2(ref gline, "@Data034", HtmlText(gear.Descendants(ns + "Count").First().Value.ToString()));
                    else
                        DataReplacer2(ref gline, "@Data034", "");
                    if (gear.Descendants(ns + "Panel").Any())
                        DataReplacer2(ref gline, "@Data035", HtmlText(gear.Descendants(ns + "Panel").First().Value.ToString()));
                    else
                        DataReplacer2(ref gline, "@Data035", "");

                    // Rows are concatenated in document order and inserted in one replacement
                    // below; with no gear the section gets an empty string.
                    str += gline;
                }
                // When there is no FishingGear element this replacement leaves the gear table with
                // its header row only.
                DataReplacer("@RedskabsLinjer", str);

                // Dekalrationslinje
                LeadTextReplacer("@OverskriftSekvenser", Language, "Fangstrejse oplysninger", "Trip Information", "");
                LeadTextReplacer("@Seq", Language, "S.", "S#", "");
                LeadTextReplacer("@Afsendt", Language, "Afsendt", "Send", "");
                LeadTextReplacer("@Modtaget", Language, "Modtaget", "Received", "");
                LeadTextReplacer("@Dato", Language, "Dato", "Date", ""); 
                LeadTextReplacer("@Kl", Language, "Tid", "Time", ""); 

                // Accumulates the HTML of all printed declaration rows, in the order returned by
                // GetLogBookHistorically.
                string declrows = "";

                // Returns every declaration record of the trip, including ones marked as replaced;
                // each becomes one row unless its type sets doit to false.
                var kaj = LogbookXmlHelper.GetLogBookHistorically(xml);

                // The @DeclLinje placeholder is replaced only inside this branch, so when there
                // are no records it stays in the page as it is.
                if (kaj.Count > 0)
                {
                    foreach (XElement declaration in kaj)
                    {
                    // Is the declaration replaced or active
                    bool isreplaced = false;
                    // A record carrying a ReplacedBySequenceNo element has been superseded; it is
                    // still printed, but its cells get the td10DataReplaced class instead of
                    // td10Data.
                    if (declaration.Descendants(ns + "ReplacedBySequenceNo").FirstOrDefault() != null)
                        isreplaced = true;

                    // DeclarationRow has already filled the cell class, so the row fragment still
                    // contains @Data040 to @Data047 for the steps below.
                    string decl = DeclarationRow(isreplaced);

                    // @Data047 sits inside the opening tr tag, so it receives either a style
                    // attribute or nothing, giving the alternating row shading.
                    if (Uge)
                        DataReplacer2(ref decl, "@Data047", uggred);
                    else
                        DataReplacer2(ref decl, "@Data047", lightred);

                    bool doit = true;
                    string info = "";
                    string com = "";

                    // The comment is read once for every type and appended only by the branches
                    // that check com.Length; LANDINGDECLARATION and unknown types ignore it.
                    com = CommentHandler(declaration);

                    // The sequence number is required for every record and later fills the first
                    // column of the row.
                    var sequenceNo = declaration.Descendants(ns + "SequenceNo").First().Value.ToString();

                    FormSupport.Dp(GetDeclarationType(declaration) + " - " + sequenceNo);
                    // Sent and received times are MinValue when their element is missing, and the
                    // row then shows empty cells for them.
                    var sentdatetime = DateTimeHandler(declaration, "SentDateTime");
                    var receiveddatetime = DateTimeHandler(declaration, "ReceivedDateTime");
                    var declarationdatetime = DateTimeHandler(declaration, "DateTime");
                    // The type decides which info text, date, time and detail table the row gets;
                    // each branch is responsible for filling @Data043, @Data044 and @Data046
                    // itself.
                    switch (GetDeclarationType(declaration))
                    {
                            // Departure rows show the harbour name and code, the record's
                            // DateTime, and a table of catch already on board when Detail elements
                            // exist.
                            case "DEPARTURE":
                                info = TR(Language, "Afrejse fra: ", "Departure from: ") + HtmlText(declaration.Descendants(ns + "DepartureHarbour").Descendants(ns + "HarbourName").First().Value.ToString());
                                info = info + " (" + HtmlText(declaration.Descendants(ns + "DepartureHarbour").Descendants(ns + "HarbourCode").First().Value.ToString()) + ")";
                                if (com.Length > 0)
                                    info += CommentFormatter(com);
                                // The record's DateTime element gives both cells; when it is
                                // missing DateTimeHandler returns MinValue, which still formats as
                                // a date and is shown.
                                ShowDateTime(ref decl, declarationdatetime.ToString("yyyy-MM-dd"), declarationdatetime.ToString("HH:mm"));

                            // Both the DetailCollection list and the flat Detail list are built,
                            // but the rows are produced by walking each collection and its own
                            // Detail elements.
                            var depdetailcols = declaration.Descendants(ns + "DetailCollection").ToList();
                            var depdetails = declaration.Descendants(ns + "Detail").ToList();
                            // Without any Detail element the detail cell is emptied, so a
                            // departure with nothing on board shows no inner table.
                            if (depdetails.Count > 0)
                            {
                                string detailtable2 = DepartureHeader();
                                string dline = ShowDepartureLines(depdetails, depdetailcols);
                                DataReplacer2(ref detailtable2, "@FangstLinje", dline);
                                DataReplacer2(ref decl, "@Data046", detailtable2);
                            }
                            else
                            {
                                DataReplacer2(ref decl, "@Data046", "");
                            }
                            break;
                            // Catch records need a FishingGear, a DetailCollection/CatchArea, a
                            // Catch and a CatchOperation element; First throws if any is absent,
                            // whatever the operation type.
                            case "CATCH":
                            // The first FishingGear under Catch is the one printed by
                            // GearFormatter in every catch branch.
                            var gear = declaration.Descendants(ns + "Catch").Descendants(ns + "FishingGear").First();
                            var catcharea = declaration.Descendants(ns + "DetailCollection").Descendants(ns + "CatchArea").First();
                            var catchs = declaration.Descendants(ns + "Catch").First();
                            // The operation value selects the layout: SET is setting passive gear,
                            // GET is hauling it, BOTH is an active haul with start and end; any
                            // other value leaves info empty and only the comment is appended.
                            var catchtype = declaration.Descendants(ns + "CatchOperation").First().Value.ToString();

                            switch (catchtype)
                            {
                                // A set row shows gear, gear count, start position with the ICES
                                // square and the area, and uses the start time; it never has a
                                // catch table.
                                case "SET":
                                    var setpos = declaration.Descendants(ns + "Catch").Descendants(ns + "StartPosition").First();
                                    var settime = declaration.Descendants(ns + "Catch").Descendants(ns + "StartDateTime").First();
                                    info = TR(Language, "Udsætning af passive redskaber", "Set passive gear");
                                    info = info + htmlbr + TR(Language, "Redskab: ", "Gear: ") + GearFormatter(gear);
                                    info = info + htmlbr + TR(Language, "Antal redskaber: ", "Number of gears: ") + HtmlText(declaration.Descendants(ns + "NumberOfPassiveFishingGear").First().Value.ToString());
                                    info = info + htmlbr + TR(Language, "Position: ", "Position: ") + PositionFormatter(setpos);
                                    info = info + " (" + HtmlText(catcharea.Descendants(ns + "IcesSquare").First().Value.ToString()) + ")";
                                    info = info + htmlbr + TR(Language, "Farvand: ", "Waters: ") + CatchAreaFormatter(catcharea);
                                    // The Parent is passed because DateTimeHandler searches
                                    // Descendants, which excludes the element itself; passing the
                                    // StartDateTime element directly would find nothing and return
                                    // MinValue.
                                    declarationdatetime = DateTimeHandler(settime.Parent, "StartDateTime");
                                    ShowDateTime(ref decl, declarationdatetime.ToString("yyyy-MM-dd"), declarationdatetime.ToString("HH:mm"));
                                    DataReplacer2(ref decl, "@Data046", "");
                                    break;
                                // A haul of passive gear adds the soak Duration in hours, uses the
                                // end position and end time, and may add a gear problem block and
                                // a catch table.
                                case "GET":
                                    var getpos = declaration.Descendants(ns + "Catch").Descendants(ns + "EndPosition").First();
                                    var gettime = declaration.Descendants(ns + "Catch").Descendants(ns + "EndDateTime").First();
                                    info = TR(Language, "Fangst med passive redskaber", "Catch with passive gear");
                                    info = info + htmlbr + TR(Language, "Redskab: ", "Gear: ") + GearFormatter(gear);
                                    info = info + htmlbr + TR(Language, "Antal redskaber: ", "Number of gears: ") + HtmlText(declaration.Descendants(ns + "NumberOfPassiveFishingGear").First().Value.ToString());
                                    // Duration is printed as given in the XML followed by " timer"
                                    // or " hours"; no unit conversion takes place.
                                    info = info + htmlbr + TR(Language, "Varighed: ", "Soak time: ") + HtmlText(declaration.Descendants(ns + "Duration").First().Value.ToString()) + TR(Language, " timer", " hours");
                                    info = info + htmlbr + TR(Language, "Position: ", "Position: ") + PositionFormatter(getpos);
                                    info = info + htmlbr + TR(Language, "Farvand: ", "Waters: ") + CatchAreaFormatter(catcharea);
                                    // End time of the haul becomes the row's date and time,
                                    // overriding the record DateTime read earlier.
                                    declarationdatetime = DateTimeHandler(gettime.Parent, "EndDateTime");
                                    ShowDateTime(ref decl, declarationdatetime.ToString("yyyy-MM-dd"), declarationdatetime.ToString("HH:mm"));
                                    // Only this single statement depends on the GearProblems test;
                                    // the Detail lookup below runs whether or not a gear problem
                                    // exists.
                                    if (declaration.Descendants(ns + "Catch").Descendants(ns + "GearProblems").Any())
                                        info = info + htmlbr + GearProblemHandler(declaration);
                                        // Every Detail element of the declaration goes to
                                        // ShowCatchLines, which merges a landed line with a
                                        // following BMS line of the same species into one row.
                                        var detailcols = declaration.Descendants(ns + "Detail").ToList();
                                        if (detailcols.Count > 0)
                                        {
                                            string detailtable2 = FangstHeader();
                                            string dline = ShowCatchLines(detailcols);
                                            DataReplacer2(ref detailtable2, "@FangstLinje", dline);
                                            DataReplacer2(ref decl, "@Data046", detailtable2);
                                        }
                                        break;
                                // Active gear rows print both positions and stack the start and
                                // end times in the date and time cells instead of calling
                                // ShowDateTime.
                                case "BOTH": // Active gear
                                    var spos = declaration.Descendants(ns + "Catch").Descendants(ns + "StartPosition").First();
                                    var stime = declaration.Descendants(ns + "Catch").Descendants(ns + "StartDateTime").First();
                                    var epos = declaration.Descendants(ns + "Catch").Descendants(ns + "EndPosition").First();
                                    var etime = declaration.Descendants(ns + "Catch").Descendants(ns + "EndDateTime").First();
                                    info = TR(Language, "Fangst med aktive redskaber", "Catch with active gear");
                                    info = info + htmlbr + TR(Language, "Redskab: ", "Gear: ") + GearFormatter(gear);
                                    // A Partner element, when present, adds one line naming the
                                    // second vessel in pair fishing, formatted by
                                    // PartnerFormatter.
                                    if (declaration.Descendants(ns + "Partner").Any())
                                    {
                                        var partner = declaration.Descendants(ns + "Partner").First();
                                        info = info + htmlbr + TR(Language, "Makker: ", "Partner: ") + PartnerFormatter(partner);
                                    }
                                    info = info + htmlbr + TR(Language, "Udsat: ", "Set: ") + PositionFormatter(spos);
                                    info = info + htmlbr + TR(Language, "Indhalet: ", "Hauled: ") + PositionFormatter(epos);
                                    info = info + htmlbr + TR(Language, "Farvand: ", "Waters: ") + CatchAreaFormatter(catcharea);

                                    // Start and end are read from the parents of the matched
                                    // elements so that DateTimeHandler finds the tags among their
                                    // descendants.
                                    var sdate = DateTimeHandler(stime.Parent, "StartDateTime");
                                    var edate = DateTimeHandler(etime.Parent, "EndDateTime");
                                    // Date and time cells hold two values each, start above end;
                                    // for example a haul from 22:10 to 03:40 shows "22:10" over
                                    // "03:40" in the time cell, with the two dates stacked the
                                    // same way.
                                    DataReplacer2(ref decl, "@Data043", sdate.ToString("yyyy-MM-dd") + htmlbr + edate.ToString("yyyy-MM-dd"));
                                    DataReplacer2(ref decl, "@Data044", sdate.ToString("HH:mm") + htmlbr + edate.ToString("HH:mm"));

                                    // Gear problem text is appended after the area, in the same
                                    // way as for passive gear.
                                    if (declaration.Descendants(ns + "Catch").Descendants(ns + "GearProblems").Any())
                                        info = info + htmlbr + GearProblemHandler(declaration);

                                    // Catch table for the active haul; it is inserted only when at
                                    // least one Detail element exists.
                                    var detailco2ls = declaration.Descendants(ns + "Detail").ToList();
                                    if (detailco2ls.Count > 0)
                                    {
                                        string detailtable2 = FangstHeader();
                                        string dline = ShowCatchLines(detailco2ls);
                                        DataReplacer2(ref detailtable2, "@FangstLinje", dline);
                                        DataReplacer2(ref decl, "@Data046", detailtable2);
                                    }
                                    break;
                                default:
                                    break;
                            }
                            // Common for CATCH
                            if (com.Length > 0)
                                info += CommentFormatter(com);
                            break;
                            // Arrival rows show the harbour, the record DateTime, and either a
                            // table of what is landed, kept on board or stored, or the text "No
                            // catch" in the detail cell.
                            case "ARRIVAL":
                                info = TR(Language, "Ankomst til: ", "Arrival at: ") + HtmlText(declaration.Descendants(ns + "ArrivalHarbour").Descendants(ns + "HarbourName").First().Value.ToString());
                                info = info + " (" + HtmlText(declaration.Descendants(ns + "ArrivalHarbour").Descendants(ns + "HarbourCode").First().Value.ToString()) + ")";
                                if (com.Length > 0)
                                    info += CommentFormatter(com);
                                // Uses the record DateTime read before the switch; arrival has no
                                // event-specific time.
                                ShowDateTime(ref decl, declarationdatetime.ToString("yyyy-MM-dd"), declarationdatetime.ToString("HH:mm"));
                                // Each Detail element becomes one arrival line; page number and
                                // action type come from its parent element.
                                var details = declaration.Descendants(ns + "Detail").ToList();
                                if (details.Count > 0)
                                {
                                    string detailtable3 = ArrivalHeader();
                                    string dline = ShowArrivalLines(details);
                                    DataReplacer2(ref detailtable3, "@FangstLinje", dline);
                                    DataReplacer2(ref decl, "@Data046", detailtable3);
                                }
                                else
                                {
                                    // Unlike departure, an arrival without details states
                                    // explicitly that there was no catch.
                                    DataReplacer2(ref decl, "@Data046", TR(Language, "Ingen fangst", "No catch"));
                                }
                                break;
                            // Final delivery rows show the delivery name and also fill the
                            // page-level final delivery date placeholder @Data005.
                            case "FINALDELIVERY":
                                info = TR(Language, "Endelig aflevering", "Final delivery");
                                info = info + htmlbr + HtmlText(declaration.Descendants(ns + "FinalDelivery").Descendants(ns + "Name").First().Value.ToString());
                                ShowDateTime(ref decl, declarationdatetime.ToString("yyyy-MM-dd"), declarationdatetime.ToString("HH:mm"));
                                // This writes directly into WorkingLogBook; the date comes from
                                // LogbookXmlHelper.GetFinalDeliveryDateTime for the whole file,
                                // and after the first replacement the tag is gone, so later final
                                // delivery records do not change it.
                                DataReplacer("@Data005", ValidDate(LogbookXmlHelper.GetFinalDeliveryDateTime(xml)));
                                DataReplacer2(ref decl, "@Data046", "");
                                if (com.Length > 0)
                                    info += CommentFormatter(com);
                            break;
                        // Hail messages are sorted by ForwardNation; each nation branch sets the
                        // heading text, the time source and the list of display boxes, and the
                        // shared loop below renders the boxes.
                        case "HAILMESSAGE":
                            // ForwardNation is required; a missing element makes First throw for
                            // every hail message.
                            string nationcode = declaration.Descendants(ns + "HailMessage").Descendants(ns + "ForwardNation").First().Value.ToString();
                            string mtype = "";
                            // HailMessageType is optional and stays empty when absent; it is a
                            // search key for the Danish and RFMO hail lookups.
                            if (declaration.Descendants(ns + "HailMessage").Descendants(ns + "HailMessageType").Any())
                                mtype = declaration.Descendants(ns + "HailMessage").Descendants(ns + "HailMessageType").First().Value.ToString();

                            // dn holds the box definitions actually rendered; rfne is filled by
                            // the non-Danish branches and then copied into dn so one loop handles
                            // both kinds.
                            List<DanskMelding> dn = new List<DanskMelding>();
                            List<NatRfmoMelding> rfne = new List<NatRfmoMelding>();

                            // Nation codes other than the five listed leave info empty and dn
                            // empty, so the row shows only the comment and the record's own date.
                            switch (nationcode)
                            {
                                // A Danish hail carrying a ControlNo is shown as just the control
                                // number with its creation time; otherwise the hail definitions
                                // are fetched and the first one names the message and fishery
                                // type.
                                case "DNK":
                                    if (declaration.Descendants(ns + "HailMessage").Descendants(ns + "ControlNo").Any())
                                    {
                                        info = TR(Language, "Kontrolnummer: ", "Controlnumber: ") + HtmlText(declaration.Descendants(ns + "HailMessage").Descendants(ns + "ControlNo").First().Value.ToString());
                                        // CreationDateTime replaces the record DateTime as the
                                        // row's date and time for control number messages.
                                        declarationdatetime = DateTimeHandler(declaration, "CreationDateTime");
                                    }
                                    else
                                    {
                                        // For ordinary Danish hails the first event date is the
                                        // row's date and time, and FisheryType is required
                                        // together with the message type to find the definitions.
                                        info = TR(Language, "Dansk melding: ", "Danish hail: ");
                                        declarationdatetime = DateTimeHandler(declaration, "Event1DateTime");
                                        string fisericode = declaration.Descendants(ns + "HailMessage").Descendants(ns + "FisheryType").First().Value.ToString();
                                        // GetSelectedDanishHails may return several definitions;
                                        // the first supplies the heading text and every one of
                                        // them supplies a box rendered in the loop below.
                                        dn = model.GetSelectedDanishHails(mtype, fisericode);
                                        if (dn.Count>0)
                                        {
                                            info = info + dn[0].MeldingsType + ", " + dn[0].FiskeriType;
                                        }
                                    }
                                    break;
                                // A Norwegian hail needs an Activity element; without it info
                                // stays empty and no boxes are rendered.
                                case "NOR":
                                    if (declaration.Descendants(ns + "HailMessage").Descendants(ns + "Activity").Any())
                                    {
                                        info = TR(Language, "Norsk melding: ", "Norwegian hail: ");
                                        // Activity value FIS adds the catch area name to the
                                        // heading and skips the RFMO lookup, so rfne stays empty
                                        // and no boxes follow for such messages.
                                        if (declaration.Descendants(ns + "HailMessage").Descendants(ns + "Activity").First().Value.ToString() == "FIS")
                                        {
                                            string fangstområde = declaration.Descendants(ns + "HailMessage").Descendants(ns + "CatchAreaName").First().Value.ToString();
                                            info += TR(Language, "Fangst " + HtmlText(fangstområde), "Catch " + HtmlText(fangstområde));
                                        }
                                        else
                                        {
                                            // Other Norwegian activities look up definitions by
                                            // nation and message type; their first entry's message
                                            // type is added to the heading.
                                            rfne = model.GetSelectedNatRfmoHails(nationcode, mtype);
                                        }
                                        // The first event time is used for all Norwegian hails
                                        // that have an Activity element.
                                        declarationdatetime = DateTimeHandler(declaration, "Event1DateTime");
                                        if (rfne.Count > 0)
                                        {
                                            info += rfne[0].MeldingsType;
                                        }
                                        // An Operation value of "Delete" appends a bold marker to
                                        // the heading; the marker text is the same in both
                                        // languages.
                                        if (declaration.Descendants(ns + "Operation").Any() && declaration.Descendants(ns + "Operation").First().Value == "Delete")
                                            info += " (<b>Aflyst</b>)";
                                    }
                                    break;
                                // The NAFO branch uses a fixed Danish heading in both languages
                                // and the creation time as the row time.
                                case "NAF":
                                    info = "NAFO melding: ";
                                    rfne = model.GetSelectedNatRfmoHails(nationcode, mtype);
                                    declarationdatetime = DateTimeHandler(declaration, "CreationDateTime");
                                    if (rfne.Count > 0)
                                    {
                                        info += rfne[0].MeldingsType;
                                    }
                                    break;
                                // For NEAFC hails the message type XCN switches to the creation
                                // time and the fixed text "Aflysning"; any other type uses the
                                // first event time and the looked-up message type.
                                case "XNE":
                                    info = "NEAFC melding: ";
                                    rfne = model.GetSelectedNatRfmoHails(nationcode, mtype);
                                    // The definitions are fetched before this test, so an XCN
                                    // message still renders its boxes in the loop below.
                                    if (mtype != "XCN")
                                    {
                                        declarationdatetime = DateTimeHandler(declaration, "Event1DateTime");
                                        if (rfne.Count > 0)
                                        {
                                            info += rfne[0].MeldingsType;
                                        }
                                    }
                                    else
                                    {
                                        declarationdatetime = DateTimeHandler(declaration, "CreationDateTime");
                                        info += "Aflysning";
                                    }
                                    break;
                                // The EU effort area branch works like NAFO but takes its time
                                // from the first event date.
                                case "XEU":
                                    info = "EU indsatsområde melding: ";
                                    rfne = model.GetSelectedNatRfmoHails(nationcode, mtype);
                                    declarationdatetime = DateTimeHandler(declaration, "Event1DateTime");
                                    if (rfne.Count > 0)
                                    {
                                        info += rfne[0].MeldingsType;
                                    }
                                    break;
                                default:
                                    break; // Do nothing
                            }

                            // RFMO definitions are mapped field by field onto DanskMelding, with
                            // NatRfmo placed in FiskeriType and ForwardNation in KodeFiskeri, so
                            // the box loop can treat both sources alike; any Danish list is
                            // cleared first.
                            if (rfne.Count > 0)
                            {
                                dn.Clear();
                                foreach (NatRfmoMelding n in rfne)
                                {
                                    DanskMelding nat = new DanskMelding();
                                    nat.MeldingsType = n.MeldingsType;
                                    nat.FiskeriType = n.NatRfmo;
                                    nat.KodeFiskeri = n.ForwardNation;
                                    nat.Box = n.Box;
                                    nat.Sortering = n.Sortering;
                                    nat.Krav = n.Krav;
                                    nat.Info = n.Info;
                                    nat.TidsKrav = n.TidsKrav;
                                    nat.TidsKravsBox = n.TidsKravsBox;
                                    nat.SorteringMT = n.SorteringMT;
                                    nat.KodeMelding = n.KodeMelding;
                                    nat.XmlTagName = n.XmlTagName;
                                    nat.BoxOverskrift = n.BoxOverskrift;

                                    dn.Add(nat);
                                }
                            }
                            // Each definition contributes at most one section, in list order; Box
                            // values not matched by a case add nothing.
                            if (dn.Count > 0)
                            {
                                foreach (var n in dn)
                                {
                                    // Most boxes check that their element exists before reading
                                    // it; HAVN and FANGSTOMRÅDE read their elements directly and
                                    // throw if they are missing.
                                    switch(n.Box)
                                    {
                                        // The main date and time are already chosen by the nation
                                        // branch, so this box adds no text.
                                        case "DATOTID":
                                            break;
                                        // The port line is built by
                                        // FormSupport.CodeDescriptionFormatter2 from the
                                        // HTML-encoded harbour code and name.
                                        case "HAVN":
                                            info = info + htmlbr + TR(Language, "Havn: ", "Port: ") + FormSupport.CodeDescriptionFormatter2(HtmlText(declaration.Descendants(ns + "HailMessage").Descendants(ns + "HarbourCode").First().Value.ToString()), HtmlText(declaration.Descendants(ns + "HailMessage").Descendants(ns + "HarbourName").First().Value.ToString()));
                                            break;
                                        // A second event time replaces the row's date and time
                                        // and, unless it equals DateTime.MinValue.ToLocalTime(),
                                        // is also printed as the new unloading time.
                                        case "LOSSEDATOTID":
                                            if (declaration.Descendants(ns + "HailMessage").Descendants(ns + "Event2DateTime").Any())
                                            {
                                                var HailEventDateTime = DateTimeHandler(declaration, "Event2DateTime");
                                                declarationdatetime = HailEventDateTime;
                                                // DateTimeHandler returns DateTime.MinValue itself
                                                // when the tag is missing, and the enclosing Any
                                                // check already rules that case out, so this
                                                // comparison only matches a parsed value equal to
                                                // MinValue.ToLocalTime().
                                                if (HailEventDateTime != DateTime.MinValue.ToLocalTime())
                                                {
                                                    info = info + htmlbr + TR(Language, "Nyt lossetidspunkt: ", "New unloading time: ") + HailEventDateTime.ToString("yyyy-MM-dd  HH:mm");
                                                }
                                            }
                                        break;
                                        // Unloading "J" prints yes; any other value, including an
                                        // empty one, prints no.
                                        case "LOSNING":
                                            if (declaration.Descendants(ns + "HailMessage").Descendants(ns + "Unloading").Any())
                                            {
                                                string eleUnloading = declaration.Descendants(ns + "HailMessage").Descendants(ns + "Unloading").First().Value.ToString();
                                                if (eleUnloading == "J")
                                                    info = info + htmlbr + TR(Language, "Losning: Ja", "Unloading: Yes");
                                                else
                                                    info = info + htmlbr + TR(Language, "Losning: Nej", "Unloading: No");

                                            }
                                            break;
                                        // Notification type PRELIMINARY prints the preliminary
                                        // text; every other value prints the final one.
                                        case "MELDINGSTYPE":
                                            if (declaration.Descendants(ns + "HailMessage").Descendants(ns + "NotificationType").Any())
                                            {
                                                string eleNotificationtype = declaration.Descendants(ns + "HailMessage").Descendants(ns + "NotificationType").First().Value.ToString();
                                                if (eleNotificationtype=="PRELIMINARY")
                                                    info = info + htmlbr + TR(Language, "Foreløbig melding", "Preliminary PNO");
                                                else
                                                    info = info + htmlbr + TR(Language, "Endelig melding", "Final PNO");

                                            }
                                            break;

                                        // The mussel farm value is an id passed to
                                        // Model.GetProductionAreaByID; number, name and
                                        // installation number of the result are shown together.
                                        case "OPDRÆTSANLÆG":
                                            if (declaration.Descendants(ns + "HailMessage").Descendants(ns + "MusselFarm").Any())
                                            {
                                                string eleMusselFarm = declaration.Descendants(ns + "HailMessage").Descendants(ns + "MusselFarm").First().Value.ToString();
                                                ProductionAreas pa = model.GetProductionAreaByID(eleMusselFarm);
                                                info = info + htmlbr + TR(Language, "Opdrætsanlæg: ", "Production area: ") + FormSupport.CodeDescriptionFormatter(pa.Nr,pa.Navn + " (" + pa.AnlægsNr + ")");

                                            }
                                            break;
                                        // A single mussel area id is resolved to its code and name
                                        // through Model.GetAreaByID.
                                        case "MUSLINGOMRÅDE":
                                            if (declaration.Descendants(ns + "HailMessage").Descendants(ns + "MusselAreas").Any())
                                            {
                                                string eleMusselAreas = declaration.Descendants(ns + "HailMessage").Descendants(ns + "MusselAreas").First().Value.ToString();
                                                Farvande fv = model.GetAreaByID(eleMusselAreas);
                                                info = info + htmlbr + TR(language, "Muslingområde: ", "Mussel area: ") + FormSupport.CodeDescriptionFormatter(fv.Kode, fv.Navn);

                                            }
                                            break;
                                        // MusselAreas is split on commas and each id becomes an
                                        // indented line; for example "A,B" gives a heading and two
                                        // lines, one per area, each with the name returned for its
                                        // id.
                                        case "MUSLINGOMRÅDER":
                                            if (declaration.Descendants(ns + "HailMessage").Descendants(ns + "MusselAreas").Any())
                                            {
                                                info = info + htmlbr + TR(language,"Muslingområder:","Mussel areas:");
                                                string eleMusselAreas = declaration.Descendants(ns + "HailMessage").Descendants(ns + "MusselAreas").First().Value.ToString();
                                                // Items are not trimmed, so a value such as "A, B"
                                                // passes " B" with its leading space to the lookup.
                                                var list = eleMusselAreas.Split(',').ToList();
                                                foreach (string item in list)
                                                {
                                                    Farvande farvand = model.GetAreaByID(item);
                                                    info = info + htmlbr + html2space + FormSupport.CodeDescriptionFormatter(HtmlText(item),farvand.Navn);
                                                }

                                            }
                                            break;
                                        // Fishing area text is printed as given after HTML
                                        // encoding; a missing FishingArea element makes First
                                        // throw.
                                        case "FANGSTOMRÅDE":
                                            info = info + htmlbr + TR(Language, "Fangstområde: ", "Waters: ") + HtmlText(declaration.Descendants(ns + "HailMessage").Descendants(ns + "FishingArea").First().Value.ToString());
                                            break;
                                        // BuyerCollection only gates this section; the buyers
                                        // printed are all Detail elements anywhere under the
                                        // HailMessage, each needing BuyerNumber, NationCode and
                                        // Name.
                                        case "OPKØBER":
                                            if (declaration.Descendants(ns + "HailMessage").Descendants(ns + "BuyerCollection").Any())
                                            {
                                                // The heading is added only when at least one Detail
                                                // exists, so an empty BuyerCollection adds nothing.
                                                var elebc = declaration.Descendants(ns + "HailMessage").Descendants(ns + "Detail").ToList();
                                                if (elebc.Count>0)
                                                {
                                                    info = info + htmlbr + TR(Language, "Opkøber(e):", "Buyer(s):");

                                                    foreach (var item in elebc)
                                                    {
                                                       string opkobernr = item.Descendants(ns + "BuyerNumber").First().Value.ToString();
                                                       string opkobernation = item.Descendants(ns + "NationCode").First().Value.ToString();
                                                       string opkobernavn = item.Descendants(ns + "Name").First().Value.ToString();

                                                        info = info + htmlbr + "&nbsp;&nbsp;" + FormSupport.CodeDescriptionFormatter(HtmlText(opkobernr), HtmlText(opkobernavn) + " (" + HtmlText(opkobernation) + ")");
                                                    }
                                                }
                                            }
                                        break;
                                        // Usage IND is shown as industry; every other value is
                                        // shown as consumption.
                                        case "ANVENDELSE":
                                            if (declaration.Descendants(ns + "HailMessage").Descendants(ns + "Usage").Any())
                                            {
                                                string anvendelse = declaration.Descendants(ns + "HailMessage").Descendants(ns + "Usage").First().Value.ToString();
                                                if (anvendelse == "IND")
                                                    anvendelse = TR(language, "Industri", "Industry");
                                                else
                                                    anvendelse = TR(language, "Konsum", "Consumption");

                                                info = info + htmlbr + TR(language, "Anvendelse: ", "Usage: ") + anvendelse;
                                            }
                                            break;
                                        // The control number is appended as a separate line here,
                                        // unlike the Danish control number branch, which puts it
                                        // in the heading.
                                        case "KONTROLNUMMER":
                                            if (declaration.Descendants(ns + "HailMessage").Descendants(ns + "ControlNo").Any())
                                            {
                                                string kontrolnr = declaration.Descendants(ns + "HailMessage").Descendants(ns + "ControlNo").First().Value.ToString();
                                                info = info + htmlbr + TR(Language, "Kontrol nr.: ", "Control no.: ") + HtmlText(kontrolnr);
                                            }
                                            break;
                                        // The gear category is resolved through
                                        // Model.GetHailGearCategoryByCategory and its Tekst
                                        // printed without HTML encoding.
                                        case "REDSKAB":
                                            if (declaration.Descendants(ns + "HailMessage").Descendants(ns + "GearCategory").Any())
                                            {
                                                string gearkategori = declaration.Descendants(ns + "HailMessage").Descendants(ns + "GearCategory").First().Value.ToString();
                                                HailGearCategory gc = model.GetHailGearCategoryByCategory(gearkategori);

                                                info = info + htmlbr + TR(Language, "Redskab: ", "Gear: ") + gc.Tekst;
                                            }
                                            break;

                                        // The first Position under the hail message is formatted
                                        // as latitude and longitude, plus the ICES square when
                                        // present.
                                        case "POSITION":
                                            if (declaration.Descendants(ns + "HailMessage").Descendants(ns + "Position").Any())
                                            {
                                                XElement HailLatLon = declaration.Descendants(ns + "HailMessage").Descendants(ns + "Position").First();
                                                info = info + htmlbr + TR(Language, "Position: ", "Position: ") + PositionFormatter(HailLatLon);
                                            }
                                            break;
                                        // All three target species boxes print the same
                                        // TargetSpecies element, so a definition list containing
                                        // more than one of them repeats the line.
                                        case "MÅLART":
                                        case "MÅLART2":
                                        case "MÅLARTSGRUPPE":
                                            if (declaration.Descendants(ns + "HailMessage").Descendants(ns + "TargetSpecies").Any())
                                            {
                                                var intelesat = declaration.Descendants(ns + "HailMessage").Descendants(ns + "TargetSpecies").First().Value.ToString();
                                                info = info + htmlbr + TR(Language, "Mål art: ", "Target species: ") + HtmlText(intelesat);
                                            }
                                            break;
                                        // Replaces the catcharea variable with the hail message's
                                        // CatchArea, then prints it with CatchAreaFormatter.
                                        case "FARVANDEEZ":
                                            if (declaration.Descendants(ns + "HailMessage").Descendants(ns + "CatchArea").Any())
                                            {
                                                catcharea = declaration.Descendants(ns + "HailMessage").Descendants(ns + "CatchArea").First();
                                                info = info + htmlbr + TR(Language, "Farvand: ", "Waters: ") + CatchAreaFormatter(catcharea);
                                            }
                                            break;
                                        // Every Detail under the first Landing element becomes a
                                        // line "species - weight kg", with the count in
                                        // parentheses when present; without a Landing element the
                                        // text "No landing" is added instead.
                                        case "LANDEDEARTER":
                                            if (declaration.Descendants(ns + "HailMessage").Descendants(ns + "Landing").Any())
                                            {
                                                info = info + htmlbr + TR(Language, "Landede arter", "Landed species");
                                                var landing = declaration.Descendants(ns + "HailMessage").Descendants(ns + "Landing").First();
                                                // Weight and count are printed as given in the XML,
                                                // only HTML-encoded, so no number formatting is
                                                // applied here.
                                                foreach (var landdet in landing.Descendants(ns + "Detail"))
                                                { 
                                                string spc = landdet.Descendants(ns + "SpeciesCode").First().Value.ToString();
                                                string wgt = landdet.Descendants(ns + "Weight").First().Value.ToString();
                                                info = info + htmlbr + HtmlText(spc) + " - " + HtmlText(wgt) + " kg";
                                                    if (landdet.Descendants(ns + "Count").Any())
                                                    {
                                                        info = info + ", (" + HtmlText(landdet.Descendants(ns + "Count").First().Value.ToString())+ TR(Language," stk"," pcs") +")";
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                info = info + htmlbr + TR(Language, "Ingen landing", "No landing");
                                            }
                                            break;
                                        // Landing site and control point boxes print their element
                                        // text after a label, and add nothing when the element is
                                        // absent.
                                        case "LANDINGSPLADS":
                                            if (declaration.Descendants(ns + "HailMessage").Descendants(ns + "LandingSite").Any())
                                            {
                                                info = info + htmlbr + TR(Language, "Landingsplads: ", "Landing site: ");
                                                info += HtmlText(declaration.Descendants(ns + "HailMessage").Descendants(ns + "LandingSite").First().Value.ToString());
                                            }
                                            break;
                                        case "KONTROLPUNKT":
                                            if (declaration.Descendants(ns + "HailMessage").Descendants(ns + "ControlPointName").Any())
                                            {
                                                info = info + htmlbr + TR(Language, "Kontrolpunkt: ", "Control point: ");
                                                info += HtmlText(declaration.Descendants(ns + "HailMessage").Descendants(ns + "ControlPointName").First().Value.ToString());
                                            }
                                            break;

                                        // Same time handling as LOSSEDATOTID, but the label comes
                                        // from the definition's BoxOverskrift in Danish and is a
                                        // fixed text in English.
                                        case "DATOTID2":
                                            if (declaration.Descendants(ns + "HailMessage").Descendants(ns + "Event2DateTime").Any())
                                            {
                                                var HailEventDateTime = DateTimeHandler(declaration, "Event2DateTime");
                                                declarationdatetime = HailEventDateTime;
                                                if (HailEventDateTime != DateTime.MinValue.ToLocalTime())
                                                {
                                                    info = info + htmlbr + TR(Language, n.BoxOverskrift + ": ", "Anticipated activity start datetime: ") + HailEventDateTime.ToString("yyyy-MM-dd  HH:mm");
                                                }
                                            }
                                            break;
                                        // Second position and second catch area use the Position2
                                        // and CatchArea2 elements with the same formatting as the
                                        // first.
                                        case "POSITION2":
                                            if (declaration.Descendants(ns + "HailMessage").Descendants(ns + "Position2").Any())
                                            {
                                                XElement HailLatLon = declaration.Descendants(ns + "HailMessage").Descendants(ns + "Position2").First();
                                                info = info + htmlbr + TR(Language, "Position: ", "Position: ") + PositionFormatter(HailLatLon);
                                            }
                                            break;
                                        case "FARVANDEEZ2":
                                            if (declaration.Descendants(ns + "HailMessage").Descendants(ns + "CatchArea2").Any())
                                            {
                                                catcharea = declaration.Descendants(ns + "HailMessage").Descendants(ns + "CatchArea2").First();
                                                info = info + htmlbr + TR(Language, "Farvand: ", "Waters: ") + CatchAreaFormatter(catcharea);
                                            }
                                            break;
                                        // The reason code must exist in the reasons list; the
                                        // label again uses BoxOverskrift for Danish and fixed text
                                        // for English.
                                        case "INDSEJLINGSÅRSAG":
                                            if (declaration.Descendants(ns + "HailMessage").Descendants(ns + "ReasonEntry").Any())
                                            {
                                                var era = declaration.Descendants(ns + "HailMessage").Descendants(ns + "ReasonEntry").First();
                                                string rekode = era.Value.ToString();
                                                // First throws InvalidOperationException when the
                                                // code is not in the list loaded from
                                                // Model.GetAllReasonEntry.
                                                string indsejlingsaarsag = reasons.Where(re => re.Kode == rekode).Select(re => re.Beskrivelse).First();

                                                info = info + htmlbr + TR(Language, n.BoxOverskrift + ": ", "Reason for entry: ") + indsejlingsaarsag;
                                            }
                                            break;

                                    }                          
                                }
                            }

                            // Common for dansk melding, NAF og NEAFC
                            if (com.Length > 0)
                                info += CommentFormatter(com);
                            // A hail whose chosen time tag is missing keeps DateTime.MinValue, and
                            // then neither the date nor the time cell is filled here.
                            if (declarationdatetime != DateTime.MinValue)
                                ShowDateTime(ref decl, declarationdatetime.ToString("yyyy-MM-dd"), declarationdatetime.ToString("HH:mm"));
                            // Hail messages never have a detail table.
                            DataReplacer2(ref decl, "@Data046", "");
                            break;
                    // Standard message rows show the description of the StandardMessageType code
                    // and the record DateTime; the code must exist in the standard message list.
                    case "STANDARDMESSAGE":
                            string stamcode = declaration.Descendants(ns + "StandardMessage").Descendants(ns + "StandardMessageType").First().Value.ToString();
                            string stamtekst = standardbesked.Where(message => message.Kode == stamcode).Select(message => message.Beskrivelse).First();
                            info = stamtekst;
                            if (com.Length > 0)
                               info += CommentFormatter(com);
                            ShowDateTime(ref decl, declarationdatetime.ToString("yyyy-MM-dd"), declarationdatetime.ToString("HH:mm"));
                            DataReplacer2(ref decl, "@Data046", "");
                    break;
                        // Inspection rows take their time from Inspection/EventDateTime, which
                        // must exist; the parent is passed so DateTimeHandler can find the tag
                        // among its descendants.
                        case "INSPECTION":
                            var eventdatetime = declaration.Descendants(ns+"Inspection").Descendants(ns+"EventDateTime").First();
                            DateTime dateTime = DateTimeHandler(eventdatetime.Parent, "EventDateTime");
                            ShowDateTime(ref decl, dateTime.ToString("yyyy-MM-dd"), dateTime.ToString("HH:mm"));

                            // A Position under Inspection marks an inspection at sea; without it
                            // the inspection is treated as in port and a Harbour element with name
                            // and code is required.
                            if (declaration.Descendants(ns+"Inspection").Descendants(ns+"Position").Any())
                            {
                                info = TR(Language, "Inspektion til søs", "Inspection at sea");
                                XElement HailLatLon = declaration.Descendants(ns + "Inspection").Descendants(ns + "Position").First();
                                info = info + htmlbr + TR(Language, "Position: ", "Position: ") + PositionFormatter(HailLatLon);
                            }
                            else
                            {
                                info = TR(Language, "Inspektion i havn", "Inspection in port");
                                info = info + htmlbr + HtmlText(declaration.Descendants(ns + "Harbour").Descendants(ns + "HarbourName").First().Value.ToString()) + " (" + HtmlText(declaration.Descendants(ns + "Harbour").Descendants(ns + "HarbourCode").First().Value.ToString()) + ")";
                            }
                            info = info + htmlbr + TR(Language, "Inspektør: ", "Inspector: ") + HtmlText(declaration.Descendants(ns + "Inspection").Descendants(ns + "InspectorID").First().Value.ToString());
                            info = info + " (" + HtmlText(declaration.Descendants(ns + "Inspection").Descendants(ns + "NationCode").First().Value.ToString()) + ")";
                            info = info + htmlbr + TR(Language, "Rapport id: ", "Report id: ") + HtmlText(declaration.Descendants(ns + "Inspection").Descendants(ns + "ReportID").First().Value.ToString());

                            if (com.Length > 0)
                                 info += CommentFormatter(com);
                            DataReplacer2(ref decl, "@Data046", "");
                        break;
                        // A landing declaration is not printed as a row; it fills the separate
                        // @LandingDeclaration block and the page-level landing date @Data003.
                        case "LANDINGDECLARATION":
                            // Load the values from the database
                            List<LandingsTilstand> lt = new List<LandingsTilstand>();
                            List<Konservering> konserveringsliste = new List<Konservering>();
                            // Presentation and preservation lists are fetched for each landing
                            // declaration record because only this branch uses them.
                            lt = model.GetAllPresentation();
                            konserveringsliste = model.GetAllPreservations();

                            // Setting doit to false skips the row insertion and the shading toggle
                            // below.
                            doit = false; // Don't show the line in the normal sequence
                            // The landing date is formatted with the current culture's default
                            // format and is empty if the record has no DateTime.
                            var landsdate = ValidDate(DateTimeHandler(declaration,"DateTime"));
                            // After this replacement @Data003 is gone from the page, so a second
                            // landing declaration cannot change the date and the blanking call
                            // near the end has no effect.
                            DataReplacer("@Data003", landsdate);

                            /* Landingserklæring */
                                string lers = LERK();
                                // detrow collects one table row per DetailCollection of the
                                // declaration, buyer one row per buyer Detail.
                                string detrow = "";
                                string buyer = "";
                                // Landing lines have their own shading flag, separate from the
                                // declaration table's Uge, starting unshaded.
                                bool zebra = false;
                                // Each DetailCollection is one landing line and must contain a
                                // catch area name, nation code, species, presentation,
                                // preservation, weight and catch property.
                                var ralain = declaration.Descendants(ns + "DetailCollection").ToList();
                                if (ralain.Count > 0)
                                {
                                    foreach (var ralainele in ralain)
                                    {
                                        string toChange = LandingRow();
                                        // Area column is "area name/nation code", for example an
                                        // area name followed by "/" and the nation code.
                                        string Area = ralainele.Descendants(ns+"CatchAreaName").First().Value.ToString() + "/" + ralainele.Descendants(ns + "NationCode").First().Value.ToString();
                                        string bmsLsc = ralainele.Descendants(ns+"SpeciesCode").First().Value.ToString(); 
                                        string tilstand = ralainele.Descendants(ns + "Presentation").First().Value.ToString();
                                        string konservering = ralainele.Descendants(ns + "Preservation").First().Value.ToString();
                                        string weight = ralainele.Descendants(ns + "Weight").First().Value.ToString();
                                        string count = "";
                                        if (ralainele.Descendants(ns + "Count").Any())
                                            count = ralainele.Descendants(ns + "Count").First().Value.ToString();
                                        // CatchProperty value LSC is blanked below, so only other
                                        // properties such as BMS appear in their column.
                                        string mytype = ralainele.Descendants(ns + "CatchProperty").First().Value.ToString();

                                        // A non-empty presentation code is shown as code plus
                                        // description; the code is expected in the presentation
                                        // list, since the description is read from the match
                                        // without a null check.
                                        if (tilstand!="")
                                        {
                                             LandingsTilstand lands = lt.FirstOrDefault(x => x.Kode == tilstand);
                                             tilstand = FormSupport.CodeDescriptionFormatter(HtmlText(tilstand),lands.Tekst);
                                        }

                                        // Preservation codes are resolved the same way as
                                        // presentation codes, against the preservation list.
                                        if (konservering != "")
                                        {
                                            Konservering konserv = konserveringsliste.FirstOrDefault(x => x.Kode == konservering);
                                            konservering = FormSupport.CodeDescriptionFormatter(HtmlText(konservering), konserv.Tekst);
                                        }

                                        // The weight is parsed with en-US rules so a decimal point
                                        // is read correctly on any machine, then printed in the
                                        // current culture; for example "1250.5" becomes "1250,5"
                                        // under a Danish culture.
                                        if (weight!="")
                                        {
                                            NumberFormatInfo format = new System.Globalization.CultureInfo("en-US").NumberFormat;
                                            weight = Convert.ToDecimal(weight, format).ToString();
                                        }

                                        // LSC is the property every line carries by default, so
                                        // blanking it leaves the column showing only the
                                        // exceptions.
                                        if (mytype == "LSC")
                                        {
                                           mytype = "";
                                        }

                                        DataReplacer2(ref toChange, "@Data060", landsdate);
                                        DataReplacer2(ref toChange, "@Data061", HtmlText(Area));
                                        DataReplacer2(ref toChange, "@Data062", HtmlText(bmsLsc));
                                        DataReplacer2(ref toChange, "@Data068", HtmlText(mytype) );
                                        DataReplacer2(ref toChange, "@Data063", tilstand);
                                        DataReplacer2(ref toChange, "@Data064", konservering);
                                        DataReplacer2(ref toChange, "@Data065", weight);
                                        DataReplacer2(ref toChange, "@Data066", HtmlText(count));
                                        // The row attribute alternates between nothing and the
                                        // Gainsboro style, so the first landing line is unshaded
                                        // and the second shaded.
                                        if (zebra)
                                            DataReplacer2(ref toChange, "@Data069", uggred);
                                        else
                                            DataReplacer2(ref toChange, "@Data069", lightred);
                                        zebra = !zebra;

                                        detrow += toChange;
                                    }
                                }
                                // The landing lines go into the LERK fragment; with no
                                // DetailCollection the table keeps only its header rows.
                                DataReplacer2(ref lers, "@LandingLine", detrow);

                                /*Buyer*/
                                var buyercol = declaration.Descendants(ns + "BuyerCollection").Descendants(ns + "Detail").ToList();
                                // Buyers come from BuyerCollection/Detail elements and each needs
                                // NationCode, BuyerNumber and Name.
                                if (buyercol.Count >0)
                                {
                                    foreach (var buyercall in buyercol)
                                    {
                                        string buyerrow = BuyerRow();

                                        string cntcode = buyercall.Descendants(ns + "NationCode").First().Value.ToString();
                                        string buyerno = buyercall.Descendants(ns+"BuyerNumber").First().Value.ToString();
                                        string buyername = buyercall.Descendants(ns + "Name").First().Value.ToString();

                                        DataReplacer2(ref buyerrow, "@Data080", HtmlText(cntcode));
                                        DataReplacer2(ref buyerrow, "@Data081", HtmlText(buyerno));
                                        DataReplacer2(ref buyerrow, "@Data082", HtmlText(buyername));

                                        buyer += buyerrow;
                                    }
                                }
                                // With no buyer details the buyer table keeps only its header
                                // rows.
                                DataReplacer2(ref lers, "@BuyerLine", buyer);

                                // The fragment still contains label placeholders such as @Dato and
                                // @Farvand, which the LeadTextReplacer calls after the loop
                                // translate; only the first landing declaration reaches the page,
                                // because this tag is gone after the first replacement.
                                DataReplacer("@LandingDeclaration", lers);

                            break;
                        // Records whose type GetDeclarationType cannot detect return an empty
                        // string and are skipped without a row.
                        default:
                            doit = false;
                            break;
                    }
                    // Insert the stuff
                        if (doit)
                        {
                            // Every printed row gets its sequence number, sent and received times,
                            // and info text here, after the type branch has filled date, time and
                            // detail cells.
                            DataReplacer2(ref decl, "@Data040", HtmlText(sequenceNo));

                            // Show datetime
                            if (sentdatetime != DateTime.MinValue)
                                DataReplacer2(ref decl, "@Data041", sentdatetime.ToString("yyyy-MM-dd  HH:mm"));
                            else
                                DataReplacer2(ref decl, "@Data041", "");

                            // Sent and received cells use a double-space between date and time,
                            // unlike the separate date and time cells.
                            if (receiveddatetime!= DateTime.MinValue)
                                DataReplacer2(ref decl, "@Data042", receiveddatetime.ToString("yyyy-MM-dd  HH:mm"));
                            else
                                DataReplacer2(ref decl, "@Data042", "");

                            // info is already HTML-safe where it contains XML text, because each
                            // value was encoded with HtmlText as it was added; the labels and line
                            // breaks in it are meant as markup.
                            DataReplacer2(ref decl, "@Data045", info);

                            // Rows are appended in the order of the historical record list.
                            declrows += decl;
                            // Only printed rows flip the shading, so skipped landing declarations
                            // do not break the alternation.
                            Uge = !Uge;
                        }
                    }
                    // Inserting the rows puts the detail-table label placeholders such as @Art,
                    // @LSC and @BMS into the page, which is why they are translated only after
                    // this point.
                    DataReplacer("@DeclLinje", declrows);
                }

                // These labels live in fragments inserted during the loop; duplicate calls for
                // @Art and @BMS find nothing left to replace and are harmless.
                LeadTextReplacer("@Art", Language, "Art", "Species", "");
                LeadTextReplacer("@LSC", Language, "LSC", "LSC", "");
                LeadTextReplacer("@BMS", Language, "BMS", "BMS", "");
                LeadTextReplacer("@Kg", Language, "Kg", "Kg", "");
                LeadTextReplacer("@DisGrund", Language, "Discard grund", "Discard reason", "");
                LeadTextReplacer("@SourceLogbook", Language, "Logbog", "Logbook", "");
                LeadTextReplacer("@ActionType", Language, "Landingstype", "Landing type", "");
                LeadTextReplacer("@LandingDeclarationHeader", Language, "Landingserklæring", "Landing declaration", "");
                // @Dato was already replaced in the page template earlier with the short date
                // label; this later call reaches the @Dato inside the landing declaration block,
                // which was inserted afterwards, and gives it the combined date and time label.
                LeadTextReplacer("@Dato", Language, "Dato Tid", "Date Time", "");
                LeadTextReplacer("@Farvand", Language, "Farvand", "Ices Area", "");
                LeadTextReplacer("@Art", Language, "Art", "Species", "");
                LeadTextReplacer("@BMS", Language, "BMS", "BMS", "");
                LeadTextReplacer("@Tilstand", Language, "Tilstand", "Presentation", "");
                LeadTextReplacer("@Konservering", Language, "Konservering", "Preservation", "");
                LeadTextReplacer("@Weight", Language, "Kg", "Kg", "");
                LeadTextReplacer("@Antal", Language, "Stk", "Pcs", "");

                // Blanks the landing date when no landing declaration was found; otherwise the tag
                // is already gone and nothing changes.
                DataReplacer("@Data003", ""); 

                LeadTextReplacer("@BuyerNation", Language, "Nation", "Nation", "");
                LeadTextReplacer("@BuyerNo", Language, "Nummer", "Number", "");
                LeadTextReplacer("@BuyerName", Language, "Navn", "Name", "");
                LeadTextReplacer("@Buyer", Language, "Opkøber", "Buyer", "");

                // Removes the landing declaration and final delivery placeholders when no such
                // record filled them.
                DataReplacer("@LandingDeclaration", "");
                DataReplacer("@Data005", "");
            }
            return WorkingLogBook;
        }

        /// <summary>
        /// Detects the record type by which element appears among its descendants. The tests run in
        /// a fixed order and each match overwrites the previous one, so the last matching element
        /// in the list wins; for example a record containing both Catch and HailMessage is classed
        /// as HAILMESSAGE. A record with none of them yields an empty string.
        /// </summary>
        private string GetDeclarationType(XElement record)
        {
            string decltype = "";
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            if (record.Descendants(ns + "Departure").Any())
                decltype = "DEPARTURE";
            if (record.Descendants(ns + "Catch").Any())
                decltype = "CATCH";
            if (record.Descendants(ns + "Arrival").Any())
                decltype = "ARRIVAL";
            if (record.Descendants(ns + "FinalDelivery").Any())
                decltype = "FINALDELIVERY";
            if (record.Descendants(ns + "HailMessage").Any())
                decltype = "HAILMESSAGE";
            if (record.Descendants(ns + "StandardMessage").Any())
                decltype = "STANDARDMESSAGE";
            if (record.Descendants(ns + "Inspection").Any())
                decltype = "INSPECTION";
            if (record.Descendants(ns + "LandingDeclaration").Any())
                decltype = "LANDINGDECLARATION";
            return decltype;
        }
        /// <summary>
        /// Formats a date with the current culture's default ToString, or returns an empty string
        /// for DateTime.MinValue, which DateTimeHandler uses to mean missing.
        /// </summary>
        private string ValidDate(DateTime dt)
        {
            if (dt != DateTime.MinValue)
                return dt.ToString(); 
            else
                return "";
        }

        /// <summary>
        /// Picks the Danish or the other text by Language, appends ": " and ExtraData when
        /// ExtraData is not empty, and replaces every occurrence of the tag in the page; for
        /// example Language "DNK" with "Udskriftsdato" and a timestamp gives "Udskriftsdato: "
        /// followed by the timestamp.
        /// </summary>
        private void LeadTextReplacer(string tag, string Language, string DNK, string Other, string ExtraData = "")
        {
            string str = "";
            // The Language parameter shadows the field of the same name; callers pass the field,
            // so both hold the same value.
            if (Language == "DNK")
                str = DNK;
            else
                str = Other;

            if (ExtraData != "")
                str = str + ": " + ExtraData;

            // string.Replace is an ordinal match on the whole page, so a tag that is a prefix of
            // another tag would also change the longer one.
            WorkingLogBook = WorkingLogBook.Replace(tag, str);
        }

        /// <summary>
        /// Returns the Danish text only for "DNK"; an empty or unknown language falls back to the
        /// other text.
        /// </summary>
        private string TR(string Language, string DNK, string Other)
        {
            if (Language == "DNK")
                return DNK;
            else
                return Other;
        }

        /// <summary>
        /// Encodes characters such as &lt;, &gt; and &amp; with WebUtility.HtmlEncode so XML values
        /// cannot inject markup into the page.
        /// </summary>
        private static string HtmlText(string value)
        {
            return WebUtility.HtmlEncode(value);
        }

        /// <summary>
        /// Replaces all occurrences of a tag in the page text itself, so it affects fragments
        /// already inserted as well as the template.
        /// </summary>
        private void DataReplacer(string tag, string Data)
        {
            WorkingLogBook = WorkingLogBook.Replace(tag, Data);
        }

        /// <summary>
        /// Works on a local fragment passed by reference; the caller's string is updated in place
        /// and the page is not touched until the fragment is inserted.
        /// </summary>
        private void DataReplacer2(ref string html, string tag, string Data)
        {
            html = html.Replace(tag, Data);
        }

        private string GearRow()
        {
            string str = "";
            str = str + "<tr>" + Environment.NewLine;
            str = str + "    <td class='td10Data'> @Data030</td>" + Environment.NewLine;
            str = str + "    <td class='td10Data'> @Data031</td>" + Environment.NewLine;
            str = str + "    <td class='td10Data'> @Data032</td>" + Environment.NewLine;
            str = str + "    <td class='td10Data'> @Data033</td>" + Environment.NewLine;
            str = str + "    <td class='td10Data'> @Data034</td>" + Environment.NewLine;
            str = str + "    <td class='td10Data'> @Data035</td>" + Environment.NewLine;
            str = str + "</tr>" + Environment.NewLine;
            return str;
        }

        private string DeclarationRow(bool IsReplaced)
        {
            string str = "";
            var color = "td10Data";
            var color2 = "td10DataReplaced";

            // @Data047 sits inside the tr tag, so the value put there must be an attribute or an
            // empty string.
            str = str + "        <tr @Data047> " + Environment.NewLine;
            str = str + "            <td class='@Data048' style='vertical-align: top;'> @Data040</td>" + Environment.NewLine;
            str = str + "            <td class='@Data048' style='vertical-align: top;'> @Data041</td>" + Environment.NewLine;
            str = str + "            <td class='@Data048' style='vertical-align: top;'> @Data042</td>" + Environment.NewLine;
            str = str + "            <td class='@Data048' style='vertical-align: top;'> @Data043</td>" + Environment.NewLine;
            str = str + "            <td class='@Data048' style='vertical-align: top;'> @Data044</td>" + Environment.NewLine;
            str = str + "            <td class='@Data048' style='vertical-align: top;'> @Data045</td>" + Environment.NewLine;
            // The last cell stays open over two lines so an inner table can be inserted in place
            // of @Data046.
            str = str + "            <td class='@Data048' style='vertical-align: top;'> @Data046" + Environment.NewLine;
            str = str + "            </td>" + Environment.NewLine;
            str = str + "        </tr>" + Environment.NewLine;

            // The same class is applied to all seven cells of the row in one replacement.
            if (IsReplaced)
                DataReplacer2(ref str, "@Data048", color2);
            else
                DataReplacer2(ref str, "@Data048", color);

            return str;
        }

        private string DepartureHeader()
        {
            string str = "";
            str = str + "            <table border = '1' width = '100%' style = 'border-collapse: collapse;'>  " + Environment.NewLine;
            str = str + "                <tbody> " + Environment.NewLine;
            str = str + "                    <tr background-color: aliceblue;'> " + Environment.NewLine;
            str = str + "                        <td class='td10' width='7%'> @Art</td>" + Environment.NewLine;
            str = str + "                        <td class='td10' width='20%' style='text-align: right;'> @LSC</td>" + Environment.NewLine;
            str = str + "                        <td class='td10' width='20%' style='text-align: right;'> @BMS</td>" + Environment.NewLine;
            str = str + "                        <td class='td10' width='20%'> @SourceLogbook</td>" + Environment.NewLine;
            str = str + "                        <td class='td10' width='33%'> &nbsp;</td>" + Environment.NewLine;
            str = str + "                    </tr>" + Environment.NewLine;
            // Placeholder for the concatenated detail rows; callers replace it on the fragment
            // before inserting the fragment into the declaration row.
            str = str + "                    @FangstLinje" + Environment.NewLine;
            str = str + "                </tbody>" + Environment.NewLine;
            str = str + "            </table>" + Environment.NewLine;
            return str;
        }

        /// <summary>
        /// One departure detail row: species, landed quantity, BMS quantity, page number and an
        /// onboard note.
        /// </summary>
        private string DepartureRow()
        {
            string str = "";
            str = str + "                    <tr> " + Environment.NewLine;
            str = str + "                        <td class='td10Data'> @Data050</td>" + Environment.NewLine;
            str = str + "                        <td class='td10Data' style='text-align: right;'> @Data051</td>" + Environment.NewLine;
            str = str + "                        <td class='td10Data' style='text-align: right;'> @Data052</td>" + Environment.NewLine;
            str = str + "                        <td class='td10Data'> @Data053</td>" + Environment.NewLine;
            str = str + "                        <td class='td10Data'> @Data054</td>" + Environment.NewLine;
            str = str + "                    </tr>" + Environment.NewLine;
            return str;
        }

        /// <summary>
        /// Header of the catch table, with columns for species, landed quantity, BMS quantity,
        /// discarded kilograms and discard reason.
        /// </summary>
        private string FangstHeader()
        {
            string str = "";
            str = str + "            <table border = '1' width = '100%' style = 'border-collapse: collapse;'>  " + Environment.NewLine;
            str = str + "                <tbody> " + Environment.NewLine;
            str = str + "                    <tr background-color: aliceblue;'> " + Environment.NewLine;
            str = str + "                        <td class='td10' width='7%'> @Art</td>" + Environment.NewLine;
            str = str + "                        <td class='td10' width='20%' style='text-align: right;'> @LSC</td>" + Environment.NewLine;
            str = str + "                        <td class='td10' width='20%' style='text-align: right;'> @BMS</td>" + Environment.NewLine;
            str = str + "                        <td class='td10' width='20%' style='text-align: right;'> @Kg</td>" + Environment.NewLine;
            str = str + "                        <td class='td10' width='33%'> @DisGrund</td>" + Environment.NewLine;
            str = str + "                    </tr>" + Environment.NewLine;
            str = str + "                    @FangstLinje" + Environment.NewLine;
            str = str + "                </tbody>" + Environment.NewLine;
            str = str + "            </table>" + Environment.NewLine;
            return str;
        }

        private string FangstRow()
        {
            string str = "";
            str = str + "                    <tr> " + Environment.NewLine;
            str = str + "                        <td class='td10Data'> @Data050</td>" + Environment.NewLine;
            str = str + "                        <td class='td10Data' style='text-align: right;'> @Data051</td>" + Environment.NewLine;
            str = str + "                        <td class='td10Data' style='text-align: right;'> @Data052</td>" + Environment.NewLine;
            str = str + "                        <td class='td10Data' style='text-align: right;'> @Data053</td>" + Environment.NewLine;
            str = str + "                        <td class='td10Data'> @Data054</td>" + Environment.NewLine;
            str = str + "                    </tr>" + Environment.NewLine;
            return str;
        }

        /// <summary>
        /// Header of the arrival table, with columns for species, landed quantity, BMS quantity,
        /// page number and action.
        /// </summary>
        private string ArrivalHeader()
        {
            string str = "";
            str = str + "            <table border = '1' width = '100%' style = 'border-collapse: collapse;'>  " + Environment.NewLine;
            str = str + "                <tbody> " + Environment.NewLine;
            str = str + "                    <tr background-color: aliceblue;'> " + Environment.NewLine;
            str = str + "                        <td class='td10' width='7%'> @Art</td>" + Environment.NewLine;
            str = str + "                        <td class='td10' width='20%' style='text-align: right;'> @LSC</td>" + Environment.NewLine;
            str = str + "                        <td class='td10' width='20%' style='text-align: right;'> @BMS</td>" + Environment.NewLine;
            str = str + "                        <td class='td10' width='20%'> @SourceLogbook</td>" + Environment.NewLine;
            str = str + "                        <td class='td10' width='33%'> @ActionType</td>" + Environment.NewLine;
            str = str + "                    </tr>" + Environment.NewLine;
            str = str + "                    @FangstLinje" + Environment.NewLine;
            str = str + "                </tbody>" + Environment.NewLine;
            str = str + "            </table>" + Environment.NewLine;
            return str;
        }

        private string ArrivalRow()
        {
            string str = "";
            str = str + "                    <tr> " + Environment.NewLine;
            str = str + "                        <td class='td10Data'> @Data050</td>" + Environment.NewLine;
            str = str + "                        <td class='td10Data' style='text-align: right;'> @Data051</td>" + Environment.NewLine;
            str = str + "                        <td class='td10Data' style='text-align: right;'> @Data052</td>" + Environment.NewLine;
            str = str + "                        <td class='td10Data'> @Data053</td>" + Environment.NewLine;
            str = str + "                        <td class='td10Data'> @Data054</td>" + Environment.NewLine;
            str = str + "                    </tr>" + Environment.NewLine;
            return str;
        }

        private string LERK()
        {
            string str = "";
            str = str + "    <table border = '0' width = '100%'> " + Environment.NewLine;
            str = str + "        <tbody> " + Environment.NewLine;
            str = str + "            <tr> " + Environment.NewLine;
            str = str + "                <td colspan = '8' class='td2' style='background-color: aliceblue;'>" + Environment.NewLine;
            str = str + "                    @LandingDeclarationHeader" + Environment.NewLine;
            str = str + "                </td>" + Environment.NewLine;
            str = str + "            </tr>" + Environment.NewLine;
            str = str + "            <tr>" + Environment.NewLine;
            str = str + "                <td class='td10'> @Dato</td>" + Environment.NewLine;
            str = str + "                <td class='td10'> @Farvand</td>" + Environment.NewLine;
            str = str + "                <td class='td10'> @Art</td>" + Environment.NewLine;
            str = str + "                <td class='td10'> @BMS</td>" + Environment.NewLine;
            str = str + "                <td class='td10'> @Tilstand</td>" + Environment.NewLine;
            str = str + "                <td class='td10'> @Konservering</td>" + Environment.NewLine;
            str = str + "                <td class='td10'> @Weight</td>" + Environment.NewLine;
            str = str + "                <td class='td10'> @Antal</td>" + Environment.NewLine;
            str = str + "            </tr>" + Environment.NewLine;
            // Replaced on the fragment with the concatenated LandingRow output before the block is
            // inserted.
            str = str + "            @LandingLine" + Environment.NewLine;
            str = str + "        </tbody>" + Environment.NewLine;
            str = str + "    </table>" + Environment.NewLine;
            str = str + "    <hr />" + Environment.NewLine;
            str = str + "    <p> &nbsp;</p>" + Environment.NewLine;
            str = str + "    <table border = '0' width='100%'>" + Environment.NewLine;
            str = str + "        <tbody>" + Environment.NewLine;
            str = str + "            <tr>" + Environment.NewLine;
            str = str + "                <td colspan = '3' class='td2' style='background-color: aliceblue;'>" + Environment.NewLine;
            str = str + "                    @Buyer" + Environment.NewLine;
            str = str + "                </td>" + Environment.NewLine;
            str = str + "            </tr>" + Environment.NewLine;
            str = str + "            <tr>" + Environment.NewLine;
            str = str + "                <td class='td10' width='10%'> @BuyerNation</td>" + Environment.NewLine;
            str = str + "                <td class='td10' width='15%'> @BuyerNo</td>" + Environment.NewLine;
            str = str + "                <td class='td10' width='75%'> @BuyerName</td>" + Environment.NewLine;
            str = str + "            </tr>" + Environment.NewLine;
            str = str + "            @BuyerLine" + Environment.NewLine;
            str = str + "        </tbody>" + Environment.NewLine;
            str = str + "    </table>" + Environment.NewLine;
            str = str + "    <hr />" + Environment.NewLine;
            return str;
        }

        private string LandingRow()
        {
            string str = "";
            str = str + "            <tr @Data069> " + Environment.NewLine;
            str = str + "                <td class='td10Data'> @Data060</td>" + Environment.NewLine;
            str = str + "                <td class='td10Data'> @Data061</td>" + Environment.NewLine;
            str = str + "                <td class='td10Data'> @Data062</td>" + Environment.NewLine;
            str = str + "                <td class='td10Data'> @Data068</td>" + Environment.NewLine;
            str = str + "                <td class='td10Data'> @Data063</td>" + Environment.NewLine;
            str = str + "                <td class='td10Data'> @Data064</td>" + Environment.NewLine;
            str = str + "                <td class='td10Data'> @Data065</td>" + Environment.NewLine;
            str = str + "                <td class='td10Data'> @Data066</td>" + Environment.NewLine;
            str = str + "            </tr>" + Environment.NewLine;

            return str;
        }

        /// <summary>
        /// One buyer row with nation code, buyer number and name.
        /// </summary>
        private string BuyerRow()
        {
            string str = "";
            str = str + "            <tr> " + Environment.NewLine;
            str = str + "                <td class='td10Data'> @Data080</td>" + Environment.NewLine;
            str = str + "                <td class='td10Data'> @Data081</td>" + Environment.NewLine;
            str = str + "                <td class='td10Data'> @Data082</td>" + Environment.NewLine;
            str = str + "            </tr>" + Environment.NewLine;

            return str;
        }

        /// <summary>
        /// Finds the first descendant with the given tag and builds a DateTime from its Date, Hour
        /// and Minute children, or returns DateTime.MinValue when the tag is absent. Because
        /// Descendants excludes the element itself, callers pass the parent of the timestamp
        /// element. The parts are passed through LogbookXmlHelper.ConvertFromUtcToLocal before
        /// parsing, and seconds are always zero.
        /// </summary>
        public DateTime DateTimeHandler(XElement record, string DateTimeTag)
        {
            var str = DateTime.MinValue;
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

            // Only the first match is used, so a record with several elements of this name gives
            // the earliest in document order.
            var result = record.Descendants(ns + DateTimeTag).FirstOrDefault();
            if (result != null)
            {
                // Single throws when Date, Hour or Minute is missing or appears more than once
                // under the timestamp element.
                DateTimeRecord dtr = new DateTimeRecord(result.Elements(ns + "Date").Single().Value,
                    result.Elements(ns + "Hour").Single().Value, result.Elements(ns + "Minute").Single().Value);
                dtr = LogbookXmlHelper.ConvertFromUtcToLocal(dtr);
                // The date must be in year-month-day form separated by hyphens; for example a date
                // of form yyyy-MM-dd with Hour "7" and Minute "5" gives 07:05:00 on that day, and
                // a value without two hyphens makes the index access fail.
                var digits = dtr.Date.Split("-");
                str = new DateTime(Int32.Parse(digits[0]), Int32.Parse(digits[1]), Int32.Parse(digits[2]), Int32.Parse(dtr.Hour), Int32.Parse(dtr.Minute), 0);
            }
            return str;
        }

        /// <summary>
        /// Returns the first Comment under the record as HTML, with each '¤' turned into a line
        /// break and every piece encoded separately; for example "a¤b" becomes "a&lt;br&gt;b".
        /// Returns an empty string when there is no Comment.
        /// </summary>
        private string CommentHandler(XElement record)
        {
            var str = "";
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

            // Only the first Comment is used, so a comment nested deeper, such as one inside a
            // gear problem, is picked up here if it comes first in document order.
            if (record.Descendants(ns + "Comment").Any())
            {
                var ele = record.Descendants(ns + "Comment").First().Value.ToString();
                if (ele != null)
                    str = string.Join(htmlbr, ele.Split('¤').Select(HtmlText));
            }

            return str;
        }

        /// <summary>
        /// Same '¤' splitting for a raw string; with indryk set, every line, including the first,
        /// starts with two non-breaking spaces, so "a¤b" becomes the two spaces, "a", a break, the
        /// two spaces and "b". A null input gives an empty string.
        /// </summary>
        private string CommentHandler(string rawcomment, bool indryk = false)
        {
            var str = "";
            if (rawcomment != null)
            {
                if (indryk)
                {
                    str = html2space + string.Join(htmlbr + html2space, rawcomment.Split('¤').Select(HtmlText));
                }
                else
                {
                    str = string.Join(htmlbr, rawcomment.Split('¤').Select(HtmlText));
                }
            }
            return str;
        }

        /// <summary>
        /// Wraps already formatted comment HTML in the italic div; callers apply it only when the
        /// comment text is not empty.
        /// </summary>
        private string CommentFormatter(string Comment)
        {
            return commentstart + Comment + commentend;
        }

        /// <summary>
        /// Formats a gear as the encoded gear code, two spaces and a parenthesised list of the
        /// optional values present, separated by ", ". For example a code with mesh size 100 and
        /// length 50 gives the code followed by "  (mesh size: 100, length: 50)" in English; with
        /// no optional values the result ends in "  ()".
        /// </summary>
        private string GearFormatter(XElement Gear)
        {
            var Text = "";
            var TempText = "";

            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            // GearCode is required; First throws when it is missing.
            Text = Text + HtmlText(Gear.Descendants(ns + "GearCode").First().Value.ToString()) + "  (";
            // Maskestr.
            if (Gear.Elements(ns + "MeshSize").Any())
                TempText = TempText + TR(Language, "maskestr.: ", "mesh size: ") + HtmlText(Gear.Descendants(ns + "MeshSize").First().Value.ToString());

            // Længde
            if (Gear.Descendants(ns + "Length").Any())
            {
                // A separator is added only once something is already in the list, so the first
                // value present never gets a leading comma.
                if (TempText.Length > 0)
                    TempText += ", ";

                TempText = TempText + TR(Language, "længde: ", "length: ") + HtmlText(Gear.Descendants(ns + "Length").First().Value.ToString());
            }
            // Højde
            if (Gear.Descendants(ns + "Height").Any())
            {
                if (TempText.Length > 0)
                    TempText += ", ";

                TempText = TempText + TR(Language, "højde: ", "height: ") + HtmlText(Gear.Descendants(ns + "Height").First().Value.ToString());
            }
            // Antal
            if (Gear.Descendants(ns + "Count").Any())
            {
                if (TempText.Length > 0)
                    TempText += ", ";

                TempText = TempText + TR(Language, "antal: ", "count: ") + HtmlText(Gear.Descendants(ns + "Count").First().Value.ToString());
            }
            // Panel
            if (Gear.Descendants(ns + "Panel").Any())
            {
                if (TempText.Length > 0)
                    TempText += ", ";

                TempText = TempText + TR(Language, "panel: ", "panel: ") + HtmlText(Gear.Descendants(ns + "Panel").First().Value.ToString());
            }

            // The brackets are added even when the list is empty.
            Text = Text + TempText + ")";

            return Text;
        }

        /// <summary>
        /// Formats a position as latitude and longitude through GpsSupport.GdmFormat, separated by
        /// ", ", plus the ICES square in parentheses when present. Both coordinates are parsed as
        /// decimals with en-US rules, so the XML must use a decimal point, and both elements are
        /// required.
        /// </summary>
        private string PositionFormatter(XElement Position)
        {
            string Text = "";
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            Text = GpsSupport.GdmFormat(Convert.ToDecimal(Position.Descendants(ns + "Latitude").First().Value, new System.Globalization.CultureInfo("en-US")), "LAT");
            Text = Text + ", ";
            Text = Text + GpsSupport.GdmFormat(Convert.ToDecimal(Position.Descendants(ns + "Longitude").First().Value, new System.Globalization.CultureInfo("en-US")), "LONG");

            // The ICES square is optional here; the catch SET branch adds the square from the
            // catch area separately.
            if (Position.Descendants(ns + "IcesSquare").Any())
            {
                Text = Text + " (" + HtmlText(Position.Descendants(ns + "IcesSquare").First().Value.ToString()) + ")"; 
            }

            return Text;
        }

        /// <summary>
        /// Formats a catch area as "area name / nation code" and adds fishing depth, bottom depth
        /// and Natura 2000 area on separate lines when present; name and nation code are required.
        /// </summary>
        private string CatchAreaFormatter(XElement CatchArea)
        {
            var Text = "";

            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            // All values are HTML-encoded because they are placed directly into the info cell.
            Text = HtmlText(CatchArea.Descendants(ns + "CatchAreaName").First().Value.ToString());
            Text = Text + " / " + HtmlText(CatchArea.Descendants(ns + "NationCode").First().Value.ToString());
            // Each optional line is preceded by a break, so the first line never ends with a stray
            // break.
            if (CatchArea.Descendants(ns + "FishingDepth").Any())
            {
                Text += htmlbr;
                Text = Text + TR(Language, "Fiskedybde: ", "Fishing depth: ") + HtmlText(CatchArea.Descendants(ns + "FishingDepth").First().Value.ToString());
            }
            if (CatchArea.Descendants(ns + "BottomDepth").Any())
            {
                Text += htmlbr;
                Text = Text + TR(Language, "Bunddybde: ", "Bottom depth: ") + HtmlText(CatchArea.Descendants(ns + "BottomDepth").First().Value.ToString());
            }
            if (CatchArea.Descendants(ns + "Natura2000").Any())
            {
                Text += htmlbr;
                Text = Text + TR(Language, "Natura2000 område: ", "Nature2000 area: ") + HtmlText(CatchArea.Descendants(ns + "Natura2000").First().Value.ToString());
            }

            return Text;
        }

        /// <summary>
        /// Formats a partner vessel as "visible id (flag): name, call sign, EU id"; every one of
        /// the five elements is required.
        /// </summary>
        private string PartnerFormatter(XElement Partner)
        {
            var Text = "";
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            Text = HtmlText(Partner.Descendants(ns + "VisibleIdentification").First().Value.ToString());
            Text = Text + " (" + HtmlText(Partner.Descendants(ns + "FlagState").First().Value.ToString()) + "): ";
            Text = Text + HtmlText(Partner.Descendants(ns + "Name").First().Value.ToString()) + ", ";
            Text = Text + HtmlText(Partner.Descendants(ns + "RadioCallSign").First().Value.ToString()) + ", ";
            Text = Text + HtmlText(Partner.Descendants(ns + "EuIdent").First().Value.ToString());

            return Text;
        }

        /// <summary>
        /// Fills the date and time cells of a declaration row only when both strings are non-empty
        /// and blanks both otherwise. The callers pass values from ToString with a fixed format,
        /// which are never empty, so in practice the cells always receive them.
        /// </summary>
        private void ShowDateTime(ref string decl, string DateString, string TimeString)
        {
            if (DateString != "" && TimeString != "")
            {
                DataReplacer2(ref decl, "@Data043", DateString);
                DataReplacer2(ref decl, "@Data044", TimeString);
            }
            else
            {
                DataReplacer2(ref decl, "@Data043", "");
                DataReplacer2(ref decl, "@Data044", ""); 

            }
        }

        /// <summary>
        /// Builds the onboard table rows for a departure from each DetailCollection and the Detail
        /// elements inside it. The page number comes from the first PageNo under the collection's
        /// parent, and the area and nation from the collection. Every detail line is also recorded
        /// through AddDetail.
        /// </summary>
        private string ShowDepartureLines(List<XElement> details, List<XElement> detailcols)
    {
            var str = "";
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

            // Details are grouped by collection, so a Detail placed directly in the record and
            // outside any collection does not appear in the table.
            foreach (var det in detailcols)
            {
                foreach (var deto in det.Descendants(ns + "Detail"))
                {
                string stk = "";
                // PageNo is required under the collection's parent; First throws when it is
                // missing.
                string pg = det.Parent .Descendants(ns+"PageNo").First().Value;
                var spcode = deto.Descendants(ns + "SpeciesCode").First().Value;
                // Weight is parsed with en-US rules and printed later with the current culture, so
                // "12.5" may print as "12,5".
                decimal kg = decimal.Parse(deto.Descendants(ns + "Weight").First().Value, new System.Globalization.CultureInfo("en-US"));
                if (deto.Descendants(ns + "Count").Any())
                    stk = deto.Descendants(ns + "Count").First().Value;
                var mytype = deto.Descendants(ns + "CatchProperty").First().Value;
                // The quantity cell shows the weight, plus " / count" when a count other than
                // empty or "0" exists; for example 40 kg and 3 pieces give "40 / 3".
                var showth = kg.ToString();
                // A count of "0" is treated like a missing one so no " / 0" appears.
                if (stk != "" && stk != "0")
                    showth = showth + " / " + stk;

                var farvand = det.Descendants(ns + "CatchAreaName").First().Value;
                var eez = det.Descendants(ns + "NationCode").First().Value;

                // The catch property is stored in the record field named CatchProperty, whatever
                // value it has.
                AddDetail(spcode,kg,stk,mytype, farvand, eez);

                // Add the wanted line here, L
                var tLine = DepartureRow();
                DataReplacer2(ref tLine, "@Data050", HtmlText(spcode));
                // A BMS line puts its quantity in the BMS column and leaves the landed column
                // empty; every other property goes to the landed column.
                if (mytype == "BMS")
                {
                    DataReplacer2(ref tLine, "@Data051", "");
                    DataReplacer2(ref tLine, "@Data052", HtmlText(showth));
                }
                else
                {
                    DataReplacer2(ref tLine, "@Data051", HtmlText(showth));
                    DataReplacer2(ref tLine, "@Data052", "");
                }
                DataReplacer2(ref tLine, "@Data053", HtmlText(pg));
                DataReplacer2(ref tLine, "@Data054", TR(Language, "Ombordværende", "Onboard"));
                str += tLine;
                }
            }
            return str;
        }

    /// <summary>
    /// Appends one detail record with species, weight, count, catch property, area and nation to
    /// the detailRecEx list.
    /// </summary>
    private void AddDetail(string species, decimal kg, string stk, string discard, string farvand, string eez)
    {
        DetailRecEx newrecord = new DetailRecEx();
        newrecord.SpeciesCode = species;
        newrecord.Weight = kg;
        newrecord.Count = stk;
        newrecord.CatchProperty = discard;
        newrecord.Farvand = farvand;
        newrecord.Eez = eez;
            
        detailRecEx.Add(newrecord);
    }

    /// <summary>
    /// Builds catch table rows from a flat list of Detail elements. A non-discard line followed by
    /// a BMS line of the same species is merged into one row, with the landed quantity in one
    /// column and the BMS quantity in the next, and the index skips the BMS line. Discard lines
    /// show their kilograms and the description of their discard reason.
    /// </summary>
    private string ShowCatchLines(List<XElement> details)
    {
        var str = "";
        XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

        // A for loop instead of foreach lets the loop consume the following BMS line by
        // incrementing i.
        for (int i = 0; i < details.Count; i++)
        {
            var det = details[i];
            string stk = "";
            // DiscardRecord defaults to "N" when absent, so a detail without it is treated as
            // landed catch.
            string discardrecord = "N";
            string discardreason = "";

            // Area and nation come from the first such elements under the Detail's parent and are
            // only stored through AddDetail, not shown.
            var farvand = det.Parent.Descendants(ns + "CatchAreaName").FirstOrDefault().Value;
            var eez = det.Parent.Descendants(ns + "NationCode").FirstOrDefault().Value;
            var spcode = det.Descendants(ns + "SpeciesCode").First().Value;
            decimal kg = decimal.Parse(det.Descendants(ns + "Weight").First().Value, new System.Globalization.CultureInfo("en-US"));
            if (det.Descendants(ns + "Count").Any())
                stk = det.Descendants(ns + "Count").First().Value;
            if (det.Descendants(ns + "CatchProperty").Any())
                discardreason = det.Descendants(ns + "CatchProperty").First().Value;

            // Any DiscardRecord value other than "N" sends the line to the discard branch, which
            // then requires a DiscardReason child.
            if (det.Descendants(ns + "DiscardRecord").Any())
                discardrecord = det.Descendants(ns + "DiscardRecord").First().Value;

            var showth = kg.ToString();

            // Count "0" or empty shows only the weight; for example 80 kg with 4 pieces gives "80
            // / 4", and the count is HTML-encoded here.
            if (stk != "" && stk != "0")
                showth = showth + " / " + HtmlText(stk);

            // Only the current line is recorded; a BMS line merged into it and skipped by the
            // index is not passed to AddDetail.
            AddDetail(spcode, kg, stk, discardreason, farvand, eez);
            // Add the wanted line here, L
            var tLine = FangstRow();
            DataReplacer2(ref tLine, "@Data050", HtmlText(spcode));

            // Check for efterfølgende BMS linje
            if (discardrecord == "N")
            {
                // Merging is only attempted when a next line exists; the last line always gets a
                // row of its own.
                if (i + 1 < details.Count)
                {
                    // Her skal det vurderes om det er BMS til de efterfølgende, gemme dgtype og optælle 1 (I += 1)
                    if (spcode == details[i + 1].Descendants(ns + "SpeciesCode").First().Value) // They are the same species
                    {
                        // The next line's CatchProperty decides the layout; without one, none of
                        // the cells is filled here and the block after this if statement supplies
                        // them.
                        if (details[i + 1].Descendants(ns + "CatchProperty").Any())
                        {
                            var isbms = details[i + 1].Descendants(ns + "CatchProperty").First().Value;
                            // For example COD 100 kg followed by COD BMS 5 kg gives one row with
                            // 100 and 5 and advances past the BMS line; a following line of the
                            // same species with another property leaves the current row with only
                            // its landed quantity.
                            if (isbms == "BMS")
                            {
                                // An appropriate line is the next one
                                var nbms = details[i + 1];
                                string Stk = "";
                                decimal Kgbms = decimal.Parse(nbms.Descendants(ns + "Weight").First().Value, new System.Globalization.CultureInfo("en-US"));
                                if (nbms.Descendants(ns + "Count").Any())
                                    Stk = nbms.Descendants(ns + "Count").First().Value;

                                var showbms = Kgbms.ToString();
                                if (Stk != "" && Stk != "0")
                                    showbms = showbms + " / " + HtmlText(Stk);

                                DataReplacer2(ref tLine, "@Data051", showth);
                                DataReplacer2(ref tLine, "@Data052", showbms);
                                DataReplacer2(ref tLine, "@Data053", "");
                                DataReplacer2(ref tLine, "@Data054", "");
                                // Skips the merged BMS line so it does not produce a second row.
                                i++;
                            }
                            else
                            {
                                DataReplacer2(ref tLine, "@Data051", showth);
                                DataReplacer2(ref tLine, "@Data052", "");
                                DataReplacer2(ref tLine, "@Data053", "");
                                DataReplacer2(ref tLine, "@Data054", "");
                            }
                        }
                        else
                        {
                            // This doesn't happen, but who knows... The BMS is an optional value
                        }
                    }
                    else
                    {
                        // With a different species next, the current line's own property decides
                        // the column: BMS goes to the BMS column, anything else to the landed
                        // column.
                        if (discardreason != "BMS")
                        {
                            DataReplacer2(ref tLine, "@Data051", showth);
                            DataReplacer2(ref tLine, "@Data052", "");
                            DataReplacer2(ref tLine, "@Data053", "");
                            DataReplacer2(ref tLine, "@Data054", "");
                        }
                        else
                        {
                            DataReplacer2(ref tLine, "@Data051", "");
                            DataReplacer2(ref tLine, "@Data052", showth);
                            DataReplacer2(ref tLine, "@Data053", "");
                            DataReplacer2(ref tLine, "@Data054", "");
                        }
                    }
                }
                else
                {
                    // The last line in the list has no successor to merge, so only its own
                    // property decides the column.
                    if (discardreason != "BMS")
                    {
                        DataReplacer2(ref tLine, "@Data051", showth);
                        DataReplacer2(ref tLine, "@Data052", "");
                        DataReplacer2(ref tLine, "@Data053", "");
                        DataReplacer2(ref tLine, "@Data054", "");
                    }
                    else
                    {
                        DataReplacer2(ref tLine, "@Data051", "");
                        DataReplacer2(ref tLine, "@Data052", showth);
                        DataReplacer2(ref tLine, "@Data053", "");
                        DataReplacer2(ref tLine, "@Data054", "");
                    }
                }
                // Runs after the branches above; a tag they already replaced is gone, so these
                // replacements only take effect when no branch filled the cells, as in the case of
                // a same-species next line without CatchProperty.
                if (discardreason != "BMS")
                {
                    DataReplacer2(ref tLine, "@Data051", showth);
                    DataReplacer2(ref tLine, "@Data052", "");
                    DataReplacer2(ref tLine, "@Data053", "");
                    DataReplacer2(ref tLine, "@Data054", "");
                }
                else
                {
                    DataReplacer2(ref tLine, "@Data051", "");
                    DataReplacer2(ref tLine, "@Data052", showth);
                    DataReplacer2(ref tLine, "@Data053", "");
                    DataReplacer2(ref tLine, "@Data054", "");
                }
            }
            else 
            {
                // Discard lines must have a direct DiscardReason child; Element returns only a
                // direct child, unlike the Descendants lookups elsewhere.
                var discardreas = det.Element(ns + "DiscardReason").Value.ToString();
                // The discard reason code must exist in the discard type list, otherwise First
                // throws; its description fills the last column without HTML encoding.
                string Discardreason = discardtype.Where(re => re.Kode == discardreas).Select(re => re.Beskrivelse).First();
                DataReplacer2(ref tLine, "@Data051", "");
                DataReplacer2(ref tLine, "@Data052", "");
                DataReplacer2(ref tLine, "@Data053", showth);
                DataReplacer2(ref tLine, "@Data054", Discardreason);
            }
            str += tLine;
        }
        return str;
    }

    /// <summary>
    /// Builds arrival table rows, one per Detail element, showing the quantity in the landed or BMS
    /// column, the page number and the action text. Page number and action type are optional and
    /// read from the Detail's parent, and the catch property is required.
    /// </summary>
    private string ShowArrivalLines(List<XElement> details)
    {
        var str = "";
        XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

        foreach (var det in details)
        {
            string stk = "";
            var pgno = "";
            var action = "";
            // All details under one parent share the first PageNo and ActionType found there.
            XElement part = det.Parent;
            if (part.Descendants(ns + "PageNo").Any())
                pgno = part.Descendants(ns + "PageNo").First().Value.ToString();

            if (part.Descendants(ns + "ActionType").Any())
                action = part.Descendants(ns + "ActionType").First().Value.ToString();

            var spcode = det.Descendants(ns + "SpeciesCode").First().Value;
            decimal kg = decimal.Parse(det.Descendants(ns + "Weight").First().Value, new System.Globalization.CultureInfo("en-US"));
            if (det.Descendants(ns + "Count").Any())
                stk = det.Descendants(ns + "Count").First().Value;
            var mytype = det.Descendants(ns + "CatchProperty").First().Value;

            var showth = kg.ToString();
            if (stk != "" && stk != "0")
                showth = showth + " / " + HtmlText(stk);

            // Action codes ONB, LAN and STO are translated into remains onboard, landed and
            // stored; any other code is shown as given and an empty code leaves the cell empty.
            switch (action)
            {
                case "ONB":
                    action = TR(Language, "Forbliver ombord", "Remains onboard");
                    break;
                case "LAN":
                    action = TR(Language, "Landes", "Landed");
                    break;
                case "STO":
                    action = TR(Language, "Opbevares", "Stored");
                    break;
            }

            // Add the wanted line here, L
            var tLine = ArrivalRow();
            DataReplacer2(ref tLine, "@Data050", HtmlText(spcode));
            // BMS quantities go to the BMS column and every other property to the landed column;
            // page number and action are shown in both cases.
            if (mytype == "BMS")
            {
                DataReplacer2(ref tLine, "@Data051", "");
                DataReplacer2(ref tLine, "@Data052", showth);
                DataReplacer2(ref tLine, "@Data053", HtmlText(pgno));
                DataReplacer2(ref tLine, "@Data054", HtmlText(action));
            }
            else
            {
                DataReplacer2(ref tLine, "@Data051", showth);
                DataReplacer2(ref tLine, "@Data052", "");
                DataReplacer2(ref tLine, "@Data053", HtmlText(pgno));
                DataReplacer2(ref tLine, "@Data054", HtmlText(action));
            }
            str += tLine;
        }
        return str;
    }

        /// <summary>
        /// Formats the gear problem block of a catch record: the problem description from the gear
        /// problem list, the number of affected units, date, time and position on indented lines,
        /// the recovery measure when one is coded, and an indented comment. Problem code,
        /// UnitsAffected, Position and DateTime are required and read from the first matches.
        /// </summary>
        private string GearProblemHandler(XElement record)
        {
            var str = "";
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            var result = record.Descendants(ns + "Catch").Descendants(ns + "GearProblems");

            // The problem code must exist in the gear problem list loaded at the start of
            // CreateLogbook, otherwise First throws.
            var problkode = result.Descendants(ns + "GearProblem").First().Value.ToString();

            str = str + TR(Language, "Redskabsproblem: ", "Gear problem: ") + redskabsproblemer.Where(message => message.Kode == problkode).Select(message => message.Tekst).First();
            str = str + htmlbr + html2space + TR(Language, "Antal berørte enheder: ", "Number of affected units: ") + HtmlText(result.Descendants(ns + "UnitsAffected").First().Value.ToString());

            var position = result.Descendants(ns + "Position").First();
            // The DateTime element's parent is passed so DateTimeHandler can find the tag among
            // its descendants and read its Date, Hour and Minute children.
            var datetime = result.Descendants(ns + "DateTime").First();
            var dt = DateTimeHandler(datetime.Parent, "DateTime");
            str = str + htmlbr + html2space + TR(Language, "Dato tid: ", "Date time: ") + dt.ToString("yyyy-MM-dd  HH:mm");
            str = str + htmlbr + html2space + TR(Language, "Position: ", "Position: ") + PositionFormatter(position);

            // An empty RecoveryMeasure value adds no line; a non-empty code must exist in the
            // recovery list.
            if (result.Descendants(ns+"RecoveryMeasure").Any())
            {
                var recoverykode = result.Descendants(ns+"RecoveryMeasure").First().Value.ToString();
                if (recoverykode!="")
                   str = str + htmlbr + html2space + TR(Language, "Afhjælpning: ", "Recovery measures: ") + redskabsrecoveries.Where(message => message.Kode == recoverykode).Select(message => message.Tekst).First();
            }

            if (result.Descendants(ns + "Comment").Any())
            {
                // Indryk, hvis der er kommentar
                var gearkomment = result.Descendants(ns + "Comment").First().Value.ToString();
                // The gear comment is indented with the two-space prefix on every line and wrapped
                // in the italic div, separate from the declaration comment appended by the caller.
                if (gearkomment.Length > 0)
                    str = str + CommentFormatter(CommentHandler(gearkomment, true));
            }
            return str;
        }
    }
}
