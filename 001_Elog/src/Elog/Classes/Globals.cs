/*
 * Gathers shared constants and a few static helpers for the logbook client: XML element names,
 * reference-data table keys, form and control names, short codes, grid column indexes and file
 * names. It also validates a numeric text box, starts an elevated updater when installer files are
 * waiting, loads an XSD file from a fixed folder, and turns an already-sent logbook record into a
 * replacement pair. The const strings are compile-time values, so any assembly that references
 * them carries a copy of the value, and changing one here only takes effect in code compiled
 * against the change. SatComDriverName, SendDateTime, LogbookAnticipatedActivity and the three
 * runtime flags are mutable static fields shared by every caller in the process. PrepareForSentRec
 * works on elements in the namespace held by ns and takes its new sequence number from
 * LogbookXmlHelper.GetNextSequenceNo.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Elog.Classes
{
    /// <summary>
    /// Every member except the instance field xs is static or const, so the class is used through
    /// its type name and no instance is needed for any of its helpers.
    /// </summary>
    public class Globals
    {
        /// <summary>
        /// Static and writable, so it starts as null and holds whatever value was last assigned;
        /// nothing in this class reads or writes it.
        /// </summary>
        public static string SatComDriverName;

        /// <summary>
        /// Folder that LoadXSD joins with a file name. Because it is an absolute path, LoadXSD only
        /// finds schema files on a machine where exactly this folder exists.
        /// </summary>
        public const string pathXSD = @"C:\Users\user01\source\repos\elog-klient\Elog\Elog 13.5 xsd\";
        
        /// <summary>
        /// Display titles that start with a two-digit number, so compared as plain strings they
        /// sort in their numbered order; the number is part of the value and must be kept if a
        /// title is reworded.
        /// </summary>
        public const string F1Indholdsfortegnelse = "01. Indholdsfortegnelse";
        public const string F1Arter = "04. Opsætning - Arter";
        public const string F1Redskaber = "05. Opsætning - Redskaber";
        public const string F1Havne = "06. Opsætning - Havne";
        public const string F1Opkøber = "07. Opsætning - Opkøbere";
        public const string F1Nationer = "08. Opsætning - Nationer";
        public const string F1ØkonomiskeZoner = "09. Opsætning - Økonomiske zoner";
        public const string F1Farvande = "10. Opsætning - Farvande";
        public const string F1Landingstilstande = "11. Opsætning - Tilstande";
        public const string F1Fartøj = "12. Udfyld Faste fartøjsoplysninger";
        public const string F1MakkerFartøj = "13. Udfyld Makkerfartøj";
        public const string F1Afrejse = "15. Afrejse";
        public const string F1Fangst = "16. Fangst";
        public const string F1STANDARDBESKED = "17. Standard besked";
        public const string F1MELDING = "18. Melding";
        public const string F1Ankomst = "19. Ankomst";
        public const string F1Endelig_aflevering = "20. Endelig aflevering";
        public const string F1Inspection = "21. Inspektion";
        public const string F1VisLogbog = "23. Vis logbog";

        /// <summary>
        /// Typed as XNamespace, not as a date, and internal, so only code in this assembly can
        /// assign it; it stays null until that happens.
        /// </summary>
        internal static XNamespace SendDateTime;
        /// <summary>
        /// An int version number kept beside the string XmlVersion; the two are separate values and
        /// changing one does not change the other.
        /// </summary>
        public const int CoorIDLogBookVersion = 15;
        public const string XmlVersion = "14.0.0";
        /// <summary>
        /// Namespace string that PrepareForSentRec turns into an XNamespace to qualify every
        /// element name it looks up; nsb and nsr are two further namespace strings kept beside it.
        /// </summary>
        public const string ns = "http://xml.elogbog.internal.jaltanix.dk";
        public const string nsb = "http://xml.buyerreceipt.internal.example";
        public const string nsr = "http://xml.referencedata.internal.example";
        /// <summary>
        /// Static readonly fixes only the array reference; the three elements can still be
        /// overwritten by any caller. It is built from literals, not from the NOR, XJM and XSV
        /// constants below, so editing those constants does not change this array.
        /// </summary>
        public static readonly string[] NorwegianEcoZones = new string[] { "NOR", "XJM", "XSV" };

        /// <summary>
        /// Starts as an empty string rather than null, so it can be compared or concatenated before
        /// any code assigns it.
        /// </summary>
        public static string LogbookAnticipatedActivity = "";


        /// <summary>
        /// Zero-based column positions in the GPS grid. Only columns 0, 5 and 6 are named here, so
        /// reordering the grid's columns means these values must move with them.
        /// </summary>
        public const int GpsPosColDateTime = 0; // GPS Datagridview columns        
        public const int GpsPosColDecLat = 5;
        public const int GpsPosColDecLong = 6;

        /// <summary>
        /// Nine consecutive indexes, 0 to 8, one per column of the grid they address; any code that
        /// uses all of them needs a grid with at least nine columns in this exact order.
        /// </summary>
        public const int DgvLerkFvdEez = 0; // Datagridviewkolonner i lastpanelet
        public const int DgvLerkArt = 1;
        public const int DgvLerkKg = 2;
        public const int DgvLerkStk = 3;
        public const int DgvLerkBms = 4;
        public const int DgvLerkPresentation = 5;
        public const int DgvLerkPreservation = 6;
        public const int DgvLerkFreshness = 7;
        public const int DgvLerkPackaging = 8;

        /// <summary>
        /// The only int in this block of string constants; its value is 60.
        /// </summary>
        public const int txNoteMaxLength = 60;
        /// <summary>
        /// Short lowercase keys. String comparison in .NET is case-sensitive by default, so these
        /// differ from capitalised constants such as Discard, and fvd is a different value from
        /// farvande further down.
        /// </summary>
        public const string landart = "landart";
        public const string discard = "discard";
        public const string fvd = "fvd";
        public const string fvdices = "fvdices";
        public const string mfvdn2000 = "mfvdn2000";
        public const string fvdnation = "fvdnation";
        public const string farvandskifte = "farvandskifte";
        public const string hailområder = "hailområder";
        public const string landplads = "landplads";
        public const string indsatsomr = "indsatsomr";
        public const string landtilst = "landtilst";
        public const string meldredkat = "meldredkat";
        public const string indsejlingsgrund = "indsejlingsgrund";
        public const string redskabparam = "redskabparam";
        public const string redskabproblem = "redskabproblem";

        /// <summary>
        /// Update and frmCatch5 are plain names kept as constants so that typing them in several
        /// places cannot produce two spellings.
        /// </summary>
        public const string Update = "Update";
        public const string frmCatch5 = "frmCatch5";

        /// <summary>
        /// Reason, reasonentry and ReasonEntry differ only in letter case; with ordinal or default
        /// comparison they are three distinct keys.
        /// </summary>
        public const string Ref_ReasonEntry = "Ref_ReasonEntry";
        public const string CreateReasonEntry = "CreateReasonEntry";
        public const string Reasons = "Reasons";
        public const string Reason = "Reason";
        public const string reasonentry = "reasonentry";
        public const string ReasonEntry = "ReasonEntry";


        /// <summary>
        /// Element names for an acknowledgement collection, its entries and their status, used as
        /// plain strings.
        /// </summary>
        public const string ExternalAcknowledgeCollection = "ExternalAcknowledgeCollection";
        public const string ExternalAcknowledge = "ExternalAcknowledge";
        public const string ExternalAcknowledgeStatus = "ExternalAcknowledgeStatus";
        public const string Message = "Message";
        public const string GearDescription = "GearDescription";
        public const string GearActivity = "GearActivity";
        public const string RecordID = "RecordID";
        public const string GearData = "GearData";
        public const string SetDateTime = "SetDateTime";
        public const string GearCount = "GearCount";
        public const string Action = "Action";
        /// <summary>
        /// SETGET is a separate value from the SET, GET and BOTH constants defined further down;
        /// none of them is derived from the others.
        /// </summary>
        public const string SETGET = "SETGET";
        public const string CreateNAFOFVD = "CreateNAFOFVD";
        public const string CreateKvalitet = "CreateKvalitet";
        public const string DNKKTR = "DNKKTR";
        public const string UnLoading = "Unloading";
        /// <summary>
        /// PRELIMINARY and FINAL are upper-case values, distinct from any mixed-case constant with
        /// similar letters.
        /// </summary>
        public const string PRELIMINARY = "PRELIMINARY";
        public const string FINAL = "FINAL";
        public const string NotificationType = "NotificationType";
        public const string MusselFarm = "MusselFarm";
        public const string BuyerCollection = "BuyerCollection";
        public const string BuyerNumber = "BuyerNumber";
        /// <summary>
        /// Indsejling and Udsejling are mixed case, while the block that follows is upper case;
        /// each value must be used exactly as written.
        /// </summary>
        public const string Indsejling = "Indsejling";
        public const string Udsejling = "Udsejling";
        /// <summary>
        /// Upper-case Danish names; several have mixed-case twins elsewhere in the class, such as
        /// KONTROLPUNKT and Kontrolpunkt, which are different strings.
        /// </summary>
        public const string MUSLING = "MUSLING";
        public const string LOSSEDATOTID = "LOSSEDATOTID";
        public const string LOSNING = "LOSNING";
        public const string MELDINGSTYPE = "MELDINGSTYPE";
        public const string OPDRÆTSANLÆG = "OPDRÆTSANLÆG";
        public const string FANGSTOMRÅDE = "FANGSTOMRÅDE";
        public const string OPKØBER = "OPKØBER";
        public const string ANVENDELSE = "ANVENDELSE";
        public const string KONTROLNUMMER = "KONTROLNUMMER";
        public const string REDSKAB = "REDSKAB";
        public const string MÅLART = "MÅLART";
        /// <summary>
        /// DirectedSpecies and the numbered names Weight2 and Count2 carry their suffix in the
        /// value itself, so Weight2 does not match Weight.
        /// </summary>
        public const string DirectedSpecies = "DirectedSpecies";
        public const string Weight2 = "Weight2";
        public const string Count2 = "Count2";
        /// <summary>
        /// Control names that begin with the cb prefix; as string values they only match controls
        /// whose Name property is set to exactly this text.
        /// </summary>
        public const string cbPresentation = "cbPresentation";
        public const string cbPreservation = "cbPreservation";
        public const string cbQuality = "cbQuality";
        public const string cbPackaging = "cbPackaging";
        public const string cbFarvandEez = "cbFarvandEez";
        public const string LandingDeclaration = "LandingDeclaration";
        public const string LandingType = "LandingType";
        /// <summary>
        /// LandingDeclaration and LANDINGDECLARATION differ only in case and are separate values.
        /// </summary>
        public const string LANDINGDECLARATION = "LANDINGDECLARATION";
        public const string Notification = "Notification";
        /// <summary>
        /// ShiftOfPartner, NewPartner and Delete are ordinary element or action names with no
        /// shared prefix.
        /// </summary>
        public const string ShiftOfPartner = "ShiftOfPartner";
        public const string NewPartner = "NewPartner";
        public const string Delete = "Delete";
        /// <summary>
        /// Onboard and Storage names come in Kg and Antal pairs; each pair member is a separate
        /// key.
        /// </summary>
        public const string OnboardKg = "OnboardKg";
        public const string OnboardAntal = "OnboardAntal";
        public const string StorageKg = "StorageKg";
        public const string StorageAntal = "StorageAntal";
        /// <summary>
        /// PrepareForSentRec compares a record's Status text with this value to decide whether the
        /// record has already been sent; any other status leaves the record untouched.
        /// </summary>
        public const string OK = "OK";

        /// <summary>
        /// GearCategory and ControlNo are single element names kept beside the code list that
        /// follows.
        /// </summary>
        public const string GearCategory = "GearCategory";
        public const string ControlNo = "ControlNo";

        /// <summary>
        /// Three-letter codes stored as plain strings. XJM, XSV and NOR also appear in
        /// NorwegianEcoZones, but as separate literals, so the array and these constants can drift
        /// apart if only one is edited.
        /// </summary>
        public const string XJM = "XJM";
        public const string XSV = "XSV";
        public const string XEU = "XEU";
        public const string COE = "COE";
        public const string COX = "COX";
        public const string DEP = "DEP";
        public const string ARR = "ARR";
        public const string CHG = "CHG";
        public const string UNL = "UNL";
        public const string IND = "IND";
        public const string HCN = "HCN";
        public const string MUS = "MUS";
        public const string BRE = "BRE";
        public const string FVI = "FVI";
        public const string FVU = "FVU";
        public const string ANK = "ANK";
        public const string AFS = "AFS";
        public const string KPO = "KPO";
        public const string TST = "TST";
        /// <summary>
        /// NEAFC is five letters long unlike the three-letter codes around it; length checks on
        /// codes would treat it differently.
        /// </summary>
        public const string NEAFC = "NEAFC";
        public const string XNE = "XNE";
        public const string XPT = "XPT";
        public const string XCX = "XCX";
        public const string XCE = "XCE";
        public const string XCT = "XCT";
        public const string XCN = "XCN";
        public const string NAF = "NAF";
        public const string ACE = "ACE";
        public const string ACX = "ACX";
        public const string ACT = "ACT";
        public const string ACW = "ACW";
        public const string APT = "APT";
        public const string ACN = "ACN";
        public const string INT = "INT";
        /// <summary>
        /// FishingDays, OrgKg and OrgStk are field names, not codes, kept at the end of the code
        /// block.
        /// </summary>
        public const string FishingDays = "FishingDays";
        public const string OrgKg = "OrgKg";
        public const string OrgStk = "OrgStk";


        /// <summary>
        /// CreationDateTime is an element name; the control-point names after it come in both
        /// mixed-case and upper-case forms.
        /// </summary>
        public const string CreationDateTime = "CreationDateTime";
        public const string Kontrolpunkt = "Kontrolpunkt";
        public const string KONTROLPUNKT = "KONTROLPUNKT";
        public const string ControlPointName = "ControlPointName";
        /// <summary>
        /// Test, LanSelected and the Lan names for species, kg and count form a set of column or
        /// field names with a shared prefix.
        /// </summary>
        public const string Test = "Test";
        public const string LanSelected = "LanSelected";
        public const string LanSpecies = "LanSpecies";
        public const string LanKg = "LanKg";
        public const string LanStk = "LanStk";
        public const string Landing = "Landing";
        public const string LandingSite = "LandingSite";
        public const string LANDEDEARTER = "LANDEDEARTER";
        /// <summary>
        /// Upper-case field names; the numbered twins MÅLART2, FARVANDEEZ2, POSITION2 and DATOTID2
        /// are separate values from their unnumbered forms.
        /// </summary>
        public const string LANDINGSPLADS = "LANDINGSPLADS";
        public const string MÅLART2 = "MÅLART2";
        public const string FARVANDEEZ = "FARVANDEEZ";
        public const string FARVANDEEZ2 = "FARVANDEEZ2";
        public const string POSITION = "POSITION";
        public const string POSITION2 = "POSITION2";
        public const string HAVN = "HAVN";
        public const string DATOTID = "DATOTID";
        public const string DATOTID2 = "DATOTID2";
        public const string INDSEJLINGSÅRSAG = "INDSEJLINGSÅRSAG";
        public const string MÅLARTSGRUPPE = "MÅLARTSGRUPPE";
        /// <summary>
        /// Farvandsskift is a single word, while the next value contains a space.
        /// </summary>
        public const string Farvandsskift = "Farvandsskift";
        /// <summary>
        /// The value contains a space, which XML does not allow in element names, so this string
        /// can serve as displayed or compared text but not as an XName.
        /// </summary>
        public const string Nyt_lossetidspunkt = "Nyt lossetidspunkt";
        public const string Usage = "Usage";
        /// <summary>
        /// frmHail and Afsejling are a form name and a display word kept side by side.
        /// </summary>
        public const string frmHail = "frmHail";
        public const string Afsejling = "Afsejling";
        /// <summary>
        /// Industri and Konsum are plain words, and the next value is two words with a space,
        /// unlike its underscored identifier.
        /// </summary>
        public const string Industri = "Industri";
        public const string Konsum = "Konsum";
        public const string Toskallede_Bløddyr = "Toskallede bløddyr";
        public const string Opdræt = "Opdræt";
        /// <summary>
        /// MUSLINGOMRÅDE and MUSLINGOMRÅDER differ by one final letter, so a prefix match on the
        /// shorter one also matches the longer one.
        /// </summary>
        public const string MUSLINGOMRÅDE = "MUSLINGOMRÅDE";
        public const string MUSLINGOMRÅDER = "MUSLINGOMRÅDER";
        public const string MusselAreas = "MusselAreas";
        /// <summary>
        /// DNK is a three-letter code; FisheryType and FishingArea are element names.
        /// </summary>
        public const string DNK = "DNK";
        public const string FisheryType = "FisheryType";
        public const string FishingArea = "FishingArea";

        // RefDataSharingCalls
        public const string ReplacedBySequenceNo = "ReplacedBySequenceNo";
        /// <summary>
        /// PrepareForSentRec writes this on the new copy of a sent record, holding the old sequence
        /// number, and writes ReplacedBySequenceNo on the backup, holding the new one, so the two
        /// records point at each other.
        /// </summary>
        public const string ReplacesSequenceNo = "ReplacesSequenceNo";
        /// <summary>
        /// InsertBeforeSequenceNo is another sequence-link name, not used by the helpers in this
        /// class.
        /// </summary>
        public const string InsertBeforeSequenceNo = "InsertBeforeSequenceNo";
        /// <summary>
        /// Master address and catch names follow; MasterPostalArea, MasterCityName and
        /// MasterCountryCode share the Master prefix with the address constants further down.
        /// </summary>
        public const string MasterPostalArea = "MasterPostalArea";
        public const string MasterCityName = "MasterCityName";
        public const string CatchBMSKg = "CatchBMSKg";
        public const string MasterCountryCode = "MasterCountryCode";
        public const string DiscardSpecies = "DiscardSpecies";
        public const string CatchSpecies = "CatchSpecies";

        /// <summary>
        /// Names used for inspection records: inspector, report, harbour and event time, followed
        /// by the form name frmInspection.
        /// </summary>
        public const string InspectorID = "InspectorID";
        public const string ReportID = "ReportID";
        public const string Harbour = "Harbour";
        public const string EventDateTime = "EventDateTime";
        public const string Inspection = "Inspection";
        public const string frmInspection = "frmInspection";
        /// <summary>
        /// CreateNEAFCFVDICES and NEAFCFvdIces differ in case as well as length and are separate
        /// values.
        /// </summary>
        public const string CreateNEAFCFVDICES = "CreateNEAFCFVDICES";
        public const string NEAFCFvdIces = "NEAFCFvdIces";

        /// <summary>
        /// Upper-case and mixed-case Danish names; Kvalitet and kvalitet differ only by the first
        /// letter's case.
        /// </summary>
        public const string TEKST = "TEKST";
        public const string MDRKODE = "MDRKODE";
        public const string MDR = "MDR";
        public const string Kvaliteter = "Kvaliteter";
        public const string Kvalitet = "Kvalitet";
        public const string kvalitet = "kvalitet";
        /// <summary>
        /// ForwardNation is an element name kept on its own.
        /// </summary>
        public const string ForwardNation = "ForwardNation";

        /// <summary>
        /// NOR also appears as the first literal in NorwegianEcoZones, written there separately.
        /// </summary>
        public const string NOR = "NOR";
        public const string Activity = "Activity";
        public const string FAN = "FAN";
        public const string Operation = "Operation";
        /// <summary>
        /// Event1DateTime and Event2DateTime are numbered element names, not derived from
        /// EventDateTime.
        /// </summary>
        public const string Event1DateTime = "Event1DateTime";
        public const string Event2DateTime = "Event2DateTime";
        public const string Create = "Create";
        /// <summary>
        /// HailMessage and HailMessageType, then element names for gear problems; gearProblems and
        /// GearProblems differ only in the first letter's case.
        /// </summary>
        public const string HailMessage = "HailMessage";
        public const string HailMessageType = "HailMessageType";
        public const string RecoveryMeasure = "RecoveryMeasure";
        public const string Position = "Position";
        public const string UnitsAffected = "UnitsAffected";
        public const string GearProblem = "GearProblem";
        public const string gearProblems = "gearProblems";
        public const string GearProblems = "GearProblems";
        public const string GearProblemCode = "GearProblemCode";
        /// <summary>
        /// The identifier ends in Box but the value ends in box; string comparisons use the value,
        /// InOutbox.
        /// </summary>
        public const string InOutBox = "InOutbox";
        public const string Partner = "Partner";
        /// <summary>
        /// GET, SET and BOTH are short action words; SETGET defined earlier is a fourth, separate
        /// value.
        /// </summary>
        public const string GET = "GET";
        public const string SET = "SET";
        public const string BOTH = "BOTH";
        /// <summary>
        /// Reply element names. AcknowledgeCode, ReceivedDateTime and SentDateTime are the three of
        /// these that PrepareForSentRec strips from the copy of a sent record, so the copy carries
        /// no earlier reply data.
        /// </summary>
        public const string ElectronicLogbookReply = "ElectronicLogbookReply";
        public const string GeneralStatus = "GeneralStatus";
        public const string AcknowledgeCode = "AcknowledgeCode";
        public const string ReceivedDateTime = "ReceivedDateTime";
        public const string SentDateTime = "SentDateTime";
        /// <summary>
        /// CreateMessage and UncefactTripId are element names; the dgv names after them are grid
        /// control names.
        /// </summary>
        public const string CreateMessage = "CreateMessage";
        public const string UncefactTripId = "UncefactTripId";
        /// <summary>
        /// Grid names dgvCatchTotals and dgvCatchTotals2 are separate controls by value; the
        /// trailing digit is part of the name.
        /// </summary>
        public const string dgvCatchTotals = "dgvCatchTotals";
        public const string dgvCatchTotals2 = "dgvCatchTotals2";
        public const string dgvCatch = "dgvCatch";
        public const string dgvDiscard = "dgvDiscard";
        /// <summary>
        /// Catch and discard quantity field names in kg and count form, plus StatKgDay and
        /// StatKgDay1 as separate keys.
        /// </summary>
        public const string CatchKg = "CatchKg";
        public const string StatKgDay = "StatKgDay";
        public const string StatKgDay1 = "StatKgDay1";
        public const string CatchCount = "CatchCount";
        public const string CatchBMSCount = "CatchBMSCount";
        public const string DiscardKg = "DiscardKg";
        public const string DiscardCount = "DiscardCount";
        /// <summary>
        /// Discard and trial-catch names, then Duration, EndDateTime and EndPosition for the end of
        /// an operation.
        /// </summary>
        public const string DiscardReason = "DiscardReason";
        public const string TrialCatch = "TrialCatch";
        public const string DiscardRecord = "DiscardRecord";
        public const string Duration = "Duration";
        public const string EndDateTime = "EndDateTime";
        public const string EndPosition = "EndPosition";
        /// <summary>
        /// NationKode, PNOKode and Frist are Danish field names; hailnationpno is the lowercase key
        /// for the same area of data.
        /// </summary>
        public const string NationKode = "NationKode";
        public const string PNOKode = "PNOKode";
        public const string Frist = "Frist";
        public const string hailnationpno = "hailnationpno";
        /// <summary>
        /// Reference table names with the Ref_ prefix, and the matching Create names for building
        /// those tables.
        /// </summary>
        public const string Ref_Kvalitet = "Ref_Kvalitet";
        public const string Ref_NAFOFVD = "Ref_NAFOFVD";
        public const string NAFOFarvande = "NAFOFarvande";
        public const string Ref_HailNationPNO = "Ref_HailNationPNO";
        public const string CreateHailNationPNO = "CreateHailNationPNO";
        public const string CreateTargetSpeciesGroup = "CreateTargetSpeciesGroup";
        /// <summary>
        /// målartsgrupper is lowercase and Ref_MålartsGrupper mixed case; both contain non-ASCII
        /// letters, so files or keys built from them depend on the encoding used to write them.
        /// </summary>
        public const string målartsgrupper = "målartsgrupper";
        public const string Ref_MålartsGrupper = "Ref_MålartsGrupper";
        /// <summary>
        /// OpbevaringsEnhed and StorageUnit are the Danish and English names for the same kind of
        /// field, stored as different strings.
        /// </summary>
        public const string OpbevaringsEnhed = "OpbevaringsEnhed";
        public const string StorageUnit = "StorageUnit";
        public const string Natura2000 = "Natura2000";
        /// <summary>
        /// MuslingeProdOmråder and muslingeprodområder differ only in the first letter's case.
        /// </summary>
        public const string MuslingeProdOmråder = "MuslingeProdOmråder";
        public const string muslingeprodområder = "muslingeprodområder";
        public const string Anlæg = "Anlæg";
        public const string AnlægsNr = "AnlægsNr";
        public const string MuslingProd = "MuslingProd";
        public const string CreateProductionAreas = "CreateProductionAreas";
        public const string Ref_MuslingeProdOmråder = "Ref_MuslingeProdOmråder";
        /// <summary>
        /// The mixed-case and lowercase names for the message gear category table are separate
        /// keys.
        /// </summary>
        public const string Ref_MeldingsRedskabsKategorier = "Ref_MeldingsRedskabsKategorier";
        public const string meldingsredskabskategorier = "meldingsredskabskategorier";

        /// <summary>
        /// Catch-operation element names: area, depths, start time and position, haul and gear
        /// counts.
        /// </summary>
        public const string Ices = "Ices";
        public const string FishingDepth = "FishingDepth";
        public const string BottomDepth = "BottomDepth";
        public const string StartDateTime = "StartDateTime";
        public const string DraftRecord = "DraftRecord";
        public const string CatchOperation = "CatchOperation";
        public const string NumberOfHauls = "NumberOfHauls";
        public const string NumberOfPassiveFishingGear = "NumberOfPassiveFishingGear";
        public const string StartPosition = "StartPosition";
        /// <summary>
        /// CreateGearProblems and Ref_RedskabProblemer are a create name and a table name kept
        /// together.
        /// </summary>
        public const string CreateGearProblems = "CreateGearProblems";
        public const string Ref_RedskabProblemer = "Ref_RedskabProblemer";
        /// <summary>
        /// Square, Species and the numbered SeqNo pair, followed by discard field names with the
        /// Dis prefix.
        /// </summary>
        public const string Square = "Square";
        public const string Species = "Species";
        public const string SeqNo = "SeqNo";
        public const string SeqNo1 = "SeqNo1";
        public const string DisIcesArea = "DisIcesArea";
        public const string DisEEZ = "DisEEZ";
        public const string DisWeight = "DisWeight";

        // grids
        public const string frmStoredCatch = "frmStoredCatch";
        /// <summary>
        /// IcesArea and the catch form names; frmCatch, frmCatch2 and frmCatch3 are distinct
        /// values, and frmCatch5 is defined near the top.
        /// </summary>
        public const string IcesArea = "IcesArea";
        public const string frmCatch = "frmCatch";
        public const string frmCatch2 = "frmCatch2";
        public const string frmCatch3 = "frmCatch3";
        public const string DisSpecies = "DisSpecies";
        /// <summary>
        /// StandardMessage names and catch position fields, then the Danish words Fangst and
        /// Ankomst.
        /// </summary>
        public const string StandardMessage = "StandardMessage";
        public const string StandardMessageType = "StandardMessageType";
        public const string CatchPosition = "CatchPosition";
        public const string IcesSquare = "IcesSquare";
        public const string Fangst = "Fangst";
        public const string Ankomst = "Ankomst";
        /// <summary>
        /// The identifier datatemp holds the value temp, so code that builds paths from it gets a
        /// folder named temp.
        /// </summary>
        public const string apidata = "apidata";
        public const string data = "data";
        public const string datatemp = "temp";
        /// <summary>
        /// pbAll and pbNone are control names; frmPartnerVessels is a form name.
        /// </summary>
        public const string pbAll = "pbAll";
        public const string pbNone = "pbNone";
        public const string frmPartnerVessels = "frmPartnerVessels";
        /// <summary>
        /// Match the text that bool.ToString() returns in .NET, so comparing a boolean's string
        /// form against these works without lower-casing.
        /// </summary>
        public const string False = "False";
        public const string True = "True";
        /// <summary>
        /// Key-direction words in upper case, followed by Value.
        /// </summary>
        public const string DOWN = "DOWN";
        public const string UP = "UP";
        public const string TAB = "TAB";
        public const string Value = "Value";

        /// <summary>
        /// Country, Postnr and City, then the master's address fields with the MastersAddress
        /// prefix and Danish names for street and house number.
        /// </summary>
        public const string Country = "Country";
        public const string Postnr = "Postnr";
        public const string City = "City";
        public const string frmOptions = "frmOptions";
        public const string MastersAddressStreet = "MastersAddressStreet";
        public const string MastersAddressHouseNumber = "MastersAddressHouseNumber";
        public const string MastersAddressZipCode = "MastersAddressZipCode";
        public const string MastersAddressCity = "MastersAddressCity";
        public const string MastersAddressCountry = "MastersAddressCountry";
        public const string Gade = "Gade";
        public const string HusNr = "HusNr";

        /// <summary>
        /// anvendelse and anvendelser differ by one letter, as do Ref_Anvendelse and
        /// Ref_Anvendelser; a prefix match on the singular also matches the plural.
        /// </summary>
        public const string anvendelse = "anvendelse";
        public const string Ref_Anvendelse = "Ref_Anvendelse";
        public const string anvendelser = "anvendelser";
        public const string Ref_Anvendelser = "Ref_Anvendelser";
        /// <summary>
        /// Områder and MOmråder are separate area names; the lowercase keys that follow are single
        /// words with no prefix.
        /// </summary>
        public const string Områder = "Områder";
        public const string MOmråder = "MOmråder";
        public const string art = "art";
        public const string arttilst = "arttilst";
        public const string eez = "eez";
        public const string farvande = "farvande";
        public const string farvandices = "farvandices";
        public const string farvandmuslingn2000 = "farvandmuslingn2000";
        public const string farvandnation = "farvandnation";
        public const string farvandskiftelinier = "farvandskiftelinier";
        public const string hailareas = "hailareas";
        public const string havn = "havn";
        public const string indsatsområder = "indsatsområder";
        public const string landingsplads = "landingsplads";
        public const string landingstilstand = "landingstilstand";
        /// <summary>
        /// HailGearCategoryer, meldingstype and the Ref_ names are reference table names kept among
        /// the lowercase keys.
        /// </summary>
        public const string HailGearCategoryer = "HailGearCategoryer";
        public const string meldingstype = "meldingstype";
        public const string Ref_Landingsplads = "Ref_Landingsplads";
        public const string Ref_MeldingsType = "Ref_MeldingsType";
        /// <summary>
        /// Lowercase reference keys continue; neafcfvdices is the lowercase counterpart of
        /// NEAFCFvdIces and is a different string.
        /// </summary>
        public const string muslingeområder = "muslingeområder";
        public const string nafofvd = "nafofvd";
        public const string nation = "nation";
        public const string neafcfvdices = "neafcfvdices";
        public const string opkøber = "opkøber";
        public const string panel = "panel";
        public const string redskab = "redskab";
        public const string Ref_MuslingeOmråder = "Ref_MuslingeOmråder";
        public const string Ref_NAFOFarvand = "Ref_NAFOFarvand";
        public const string Ref_NEAFCFVDICES = "Ref_NEAFCFVDICES";
        public const string redskabparameter = "redskabparameter";
        public const string redskabproblemer = "redskabproblemer";
        /// <summary>
        /// xmltags and konservering are lowercase keys; redskabrecovery combines a Danish and an
        /// English word in one value.
        /// </summary>
        public const string xmltags = "xmltags";
        public const string konservering = "konservering";
        public const string redskabrecovery = "redskabrecovery";
        public const string danskmelding = "danskmelding";
        public const string natrfmomelding = "natrfmomelding";
        public const string discardtyper = "discardtyper";
        public const string fiskeriaktivitet = "fiskeriaktivitet";
        /// <summary>
        /// standardbesked and standartbesked differ by one letter and are two separate keys;
        /// STANDARDBESKED is a third, upper-case value.
        /// </summary>
        public const string standardbesked = "standardbesked";
        public const string standartbesked = "standartbesked";
        /// <summary>
        /// Control names for the message box and notes box.
        /// </summary>
        public const string cbMessage = "cbMessage";
        public const string txNotes = "txNotes";
        public const string STANDARDBESKED = "STANDARDBESKED";
        public const string Landingstilstande = "Landingstilstande";
        /// <summary>
        /// Mine, PopupPosition and the position user-control names; ucPositionSet2 and
        /// ucPositionGet2 are separate controls from their unnumbered forms.
        /// </summary>
        public const string Mine = "Mine";
        public const string PopupPosition = "PopupPosition";
        public const string ucPositionSet2 = "ucPositionSet2";
        public const string ucPositionGet2 = "ucPositionGet2";
        public const string ucPositionSet = "ucPositionSet";
        public const string ucPositionGet = "ucPositionGet";
        public const string ucPositionCatch = "ucPositionCatch";
        /// <summary>
        /// ALLE and Alle differ only in case, and alle further down is a third value.
        /// </summary>
        public const string ALLE = "ALLE";
        public const string Alle = "Alle";
        public const string Havne = "Havne";

        /// <summary>
        /// Folder names logbooks and help.
        /// </summary>
        public const string logbooks = "logbooks";
        public const string help = "help";

        /// <summary>
        /// mylists and status are folder or file names; ELOG and ELOG_DIRECTORY are upper-case
        /// names.
        /// </summary>
        public const string mylists = "mylists";
        public const string status = "status";
        public const string ELOG = "ELOG";
        public const string ELOG_DIRECTORY = "ELOG_DIRECTORY";
        /// <summary>
        /// CheckForProgramUpdates joins this file name with FolderInfo.CurrentLogBook and only
        /// starts the updater when that file is absent.
        /// </summary>
        public const string currentlogbook_xml = "currentlogbook.xml";
        /// <summary>
        /// Names for position and date-time selection options, then TABLE and Tables.
        /// </summary>
        public const string TextSelection = "TextSelection";
        public const string SelectPositionFromDateTime = "SelectPositionFromDateTime";
        public const string AdjustDateTimeFromPosition = "AdjustDateTimeFromPosition";
        public const string TABLE = "TABLE";
        public const string Tables = "Tables";
        /// <summary>
        /// Prefix shared by the reference table names; for example Ref_ + "Art" gives the same text
        /// as Ref_Art.
        /// </summary>
        public const string Ref_ = "Ref_";
        /// <summary>
        /// Konservering and the recovery names, followed by Ref_ table names for preservation, gear
        /// recovery and Danish messages.
        /// </summary>
        public const string Konservering = "Konservering";
        public const string Recoveries = "Recoveries";
        public const string Recovery = "Recovery";
        public const string Ref_Konservering = "Ref_Konservering";
        public const string Ref_RedskabRecovery = "Ref_RedskabRecovery";
        public const string Ref_DanskMelding = "Ref_DanskMelding";
        /// <summary>
        /// Meldinger, DanskMelding and MeldingsType, then FiskeriType and Krav as single element
        /// names.
        /// </summary>
        public const string Meldinger = "Meldinger";
        public const string DanskMelding = "DanskMelding";
        public const string MeldingsType = "MeldingsType";
        public const string FiskeriType = "FiskeriType";
        public const string Krav = "Krav";
        /// <summary>
        /// Names for national and RFMO messages and discard types, each with a Ref_ table name.
        /// </summary>
        public const string Ref_NatRfmoMelding = "Ref_NatRfmoMelding";
        public const string NatRfmoMelding = "NatRfmoMelding";
        public const string NatRfmo = "NatRfmo";
        public const string Ref_DiscardTyper = "Ref_DiscardTyper";
        public const string DiscardTyper = "DiscardTyper";
        public const string Discard = "Discard";
        /// <summary>
        /// Ref_ names for fishing activity, hail areas and standard messages.
        /// </summary>
        public const string Ref_FiskeriAktivitet = "Ref_FiskeriAktivitet";
        public const string Ref_HailAreas = "Ref_HailAreas";
        public const string Ref_StandardBesked = "Ref_StandardBesked";
        /// <summary>
        /// Ref_Mine names mark the user's own subsets of the reference tables, one per table kind.
        /// </summary>
        public const string Ref_MineHavn = "Ref_MineHavn";
        public const string Ref_MineOpkøber = "Ref_MineOpkøber";
        public const string Ref_MineArt = "Ref_MineArt";
        /// <summary>
        /// RefDataCatalog is the catalog name among the Ref_Mine entries.
        /// </summary>
        public const string RefDataCatalog = "RefDataCatalog";
        public const string Ref_MineNation = "Ref_MineNation";
        public const string Ref_MineEEZ = "Ref_MineEEZ";
        public const string Ref_MineLandingsTilstand = "Ref_MineLandingsTilstand";
        public const string Ref_MineFarvande = "Ref_MineFarvande";
        /// <summary>
        /// OmbordværendeFangst and Options are plain names; MineRedskaber follows on its own.
        /// </summary>
        public const string OmbordværendeFangst = "OmbordværendeFangst";
        public const string Options = "Options";

        public const string MineRedskaber = "MineRedskaber";

        /// <summary>
        /// Version, TableID and ISO3 are header field names.
        /// </summary>
        public const string Version = "Version";
        public const string TableID = "TableID";
        public const string ISO3 = "ISO3";

        /// <summary>
        /// Vessel and activity names in Danish; FtjID here and FtjId further down differ in the
        /// case of the last letter and are two separate values.
        /// </summary>
        public const string FtjID = "FtjID";
        public const string FartøjsFører = "FartøjsFører";
        public const string Aktiviteter = "Aktiviteter";
        public const string Aktivitet = "Aktivitet";
        public const string LogbldNr = "LogbldNr";
        public const string Fiskeri = "Fiskeri";
        /// <summary>
        /// Lerk, Area and the gear category names, then Beskeder and Besked as plural and singular.
        /// </summary>
        public const string Lerk = "Lerk";
        public const string Area = "Area";
        public const string RedskabKater = "RedskabKater";
        public const string RedskabKat = "RedskabKat";
        public const string Kategori = "Kategori";
        public const string Beskeder = "Beskeder";
        public const string Besked = "Besked";

        /// <summary>
        /// Includes the leading dot so it can be appended to a bare name: "currentlogbook" + dotxml
        /// gives the same text as currentlogbook_xml.
        /// </summary>
        public const string dotxml = ".xml";
        /// <summary>
        /// Valgt and alle, then position and address field names in Danish.
        /// </summary>
        public const string Valgt = "Valgt";
        public const string alle = "alle";
        public const string P1Laengde = "P1Laengde";
        public const string P2Laengde = "P2Laengde";
        public const string Adresse = "Adresse";
        public const string PostnrBy = "PostnrBy";
        /// <summary>
        /// IRCS, Telefon and Email are contact field names; FK_Fartøjsfører carries the FK_ prefix
        /// as part of its value.
        /// </summary>
        public const string IRCS = "IRCS";
        public const string Telefon = "Telefon";
        public const string Email = "Email";
        public const string FK_Fartøjsfører = "FK_Fartøjsfører";
        public const string Fartøj = "Fartøj";
        /// <summary>
        /// Status is the element PrepareForSentRec reads and overwrites; Status2 is a separate
        /// name.
        /// </summary>
        public const string Status = "Status";
        public const string Declaration = "Declaration";
        /// <summary>
        /// SequenceNo is the element whose text PrepareForSentRec parses as an int, so it must hold
        /// a whole number on any record that reaches that method.
        /// </summary>
        public const string SequenceNo = "SequenceNo";
        public const string Status2 = "Status2";
        public const string RecordType = "RecordType";
        /// <summary>
        /// Latitude and Longitude, then numbered twins Latitude1 and Longitude1 as separate names.
        /// </summary>
        public const string Latitude = "Latitude";
        public const string Longitude = "Longitude";
        public const string Latitude1 = "Latitude1";
        public const string Longitude1 = "Longitude1";
        /// <summary>
        /// Record, DateTime, Date, Hour and Minute are element names; DateTime here is a string
        /// constant and, inside this class, hides the System.DateTime type name.
        /// </summary>
        public const string Record = "Record";
        public const string DateTime = "DateTime";
        public const string Date = "Date";
        public const string Hour = "Hour";
        public const string Minute = "Minute";
        /// <summary>
        /// HarbourCode and Comment are element names around Inserted.
        /// </summary>
        public const string HarbourCode = "HarbourCode";
        /// <summary>
        /// PrepareForSentRec sets the new copy's Status to this value, so the copy counts as a new,
        /// unsent record.
        /// </summary>
        public const string Inserted = "Inserted";
        public const string Comment = "Comment";
        /// <summary>
        /// Departure record element names, including master, vessel and gear details.
        /// </summary>
        public const string Departure = "Departure";
        public const string FIS = "FIS";
        public const string AnticipatedActivity = "AnticipatedActivity";
        public const string DepartureHarbour = "DepartureHarbour";
        public const string Master = "Master";
        public const string MasterAdress = "MasterAdress";
        public const string TargetSpecies = "TargetSpecies";
        public const string Vessel = "Vessel";
        public const string VisibleIdentification = "VisibleIdentification";
        public const string Name = "Name";
        public const string EuIdent = "EuIdent";
        public const string RadioCallSign = "RadioCallSign";
        public const string VesselTelephoneNo = "VesselTelephoneNo";
        public const string VesselEmail = "VesselEmail";
        public const string FishingGear = "FishingGear";
        public const string FishingGearsOnBoard = "FishingGearsOnBoard";
        public const string GearCode = "GearCode";
        /// <summary>
        /// UUID is removed from the copy of a sent record, so the copy no longer holds the original
        /// record's identifier.
        /// </summary>
        public const string UUID = "UUID";
        /// <summary>
        /// ClientVersion, FlagState and NationCode are header names; HarbourName, Eez and
        /// LoadDateTime follow.
        /// </summary>
        public const string ClientVersion = "ClientVersion";
        public const string FlagState = "FlagState";
        public const string NationCode = "NationCode";
        public const string HarbourName = "HarbourName";
        public const string Eez = "Eez";
        public const string LoadDateTime = "LoadDateTime";
        /// <summary>
        /// Danish names for set gear, date-time and coordinates.
        /// </summary>
        public const string SatteRedskaber = "SatteRedskaber";
        public const string DatoTid = "DatoTid";
        public const string Breddegrad = "Breddegrad";
        public const string Længdegrad = "Længdegrad";
        /// <summary>
        /// FtjId differs from FtjID defined earlier only in the case of the final letter.
        /// </summary>
        public const string FtjId = "FtjId";
        /// <summary>
        /// Detail collection names and catch-area names, then species and weight fields.
        /// </summary>
        public const string DetailCollection = "DetailCollection";
        public const string PageNo = "PageNo";
        public const string Logbog = "Logbog";
        public const string ActionType = "ActionType";
        public const string CatchArea = "CatchArea";
        public const string CatchAreaName = "CatchAreaName";
        public const string Farvand = "Farvand";
        public const string Farvande = "Farvande";
        public const string Detail = "Detail";
        public const string SpeciesCode = "SpeciesCode";
        public const string Weight = "Weight";
        public const string Art = "Art";
        /// <summary>
        /// CatchProperty, Presentation and Preservation, then quantity names Kg and AntalStk and
        /// the size classes BMS and LSC.
        /// </summary>
        public const string CatchProperty = "CatchProperty";
        public const string Presentation = "Presentation";
        public const string Preservation = "Preservation";
        public const string Kg = "Kg";
        public const string AntalStk = "AntalStk";
        public const string BMS = "BMS";
        public const string LSC = "LSC";
        /// <summary>
        /// BomLængde here and Bomlængde further down differ only in the case of the L.
        /// </summary>
        public const string BomLængde = "BomLængde";
        /// <summary>
        /// The identifier is English but the value is the Danish word; the English MeshSize on the
        /// next line is a different string, and the same split holds for GearAmount/Count,
        /// GearLength/Length and GearHeight/Height.
        /// </summary>
        public const string GearMeshSize = "Maskestørrelse";
        public const string MeshSize = "MeshSize";
        public const string GearAmount = "Antal";
        public const string Count = "Count";
        public const string GearLength = "Længde";
        public const string Length = "Length";
        public const string GearHeight = "Højde";
        public const string Height = "Height";
        /// <summary>
        /// Panel and the departure and final-delivery words; Endelig_aflevering holds a space in
        /// its value.
        /// </summary>
        public const string Panel = "Panel";
        public const string Afrejse = "Afrejse";
        public const string Endelig_aflevering = "Endelig aflevering";
        /// <summary>
        /// lbGear is a control name; Arrival and FinalDelivery are record names.
        /// </summary>
        public const string lbGear = "lbGear";
        public const string Arrival = "Arrival";
        public const string FinalDelivery = "FinalDelivery";
        /// <summary>
        /// Form names with the frm prefix; each value is the form's name text and must match it
        /// exactly.
        /// </summary>
        public const string frmLandingsPlads = "frmLandingsPlads";
        public const string frmHavne = "frmHavne";
        public const string frmVesselMaster = "frmVesselMaster";
        public const string frmRefData_Gear2 = "frmRefData_Gear2";
        public const string frmVesselInfo = "frmVesselInfo";
        public const string frmArt = "frmArt";
        public const string frmNation = "frmNation";
        public const string frmFarvande = "frmFarvande";
        public const string frmLandingsTilstand = "frmLandingsTilstand";
        public const string frmEEZ = "frmEEZ";
        public const string frmOpkoeber = "frmOpkoeber";
        public const string frmFinalDelivery = "frmFinalDelivery";
        public const string frmStandardMessage = "frmStandardMessage";
        public const string frmSend = "frmSend";
        public const string frmDeparture = "frmDeparture";
        public const string frmArrival = "frmArrival";
        /// <summary>
        /// PopupDeclaration and frmApiDataReader close the list of form names.
        /// </summary>
        public const string PopupDeclaration = "PopupDeclaration";
        public const string frmApiDataReader = "frmApiDataReader";
        /// <summary>
        /// Names of the table-building steps, one Create name per reference table and per user
        /// subset, such as CreateSpeciesTable and CreateMineArtTable.
        /// </summary>
        public const string CreateSpeciesTable = "CreateSpeciesTable";
        public const string CreateMineArtTable = "CreateMineArtTable";
        public const string CreateNationTable = "CreateNationTable";
        public const string CreateMyNationTable = "CreateMyNationTable";
        public const string CreateAreasTable = "CreateAreasTable";
        public const string CreateMyAreasTable = "CreateMyAreasTable";
        public const string CreateAreasICESTable = "CreateAreasICESTable";
        public const string CreateAreasClamsN2000Table = "CreateAreasClamsN2000Table";
        public const string CreateAreasNationTable = "CreateAreasNationTable";
        public const string CreateAreashiftLinesTable = "CreateAreashiftLinesTable";
        public const string CreateEEZTable = "CreateEEZTable";
        public const string CreateMyEEZTable = "CreateMyEEZTable";
        public const string CreateLandingModeTable = "CreateLandingModeTable";
        public const string CreateMyLandingModeTable = "CreateMyLandingModeTable";
        public const string CreateGearsTable = "CreateGearsTable";
        public const string CreateGearParameterTable = "CreateGearParameterTable";
        public const string CreatePanelTable = "CreatePanelTable";
        public const string CreateSpeciesModeTable = "CreateSpeciesModeTable";
        public const string CreateXmlTagsTable = "CreateXmlTagsTable";
        public const string CreateEffortAreasTable = "CreateEffortAreasTable";
        public const string CreateHabourTable = "CreateHabourTable";
        public const string CreateMyHabourTable = "CreateMyHabourTable";
        public const string CreateBuyerTable = "CreateBuyerTable";
        public const string CreateMineOpkoeberTable = "CreateMineOpkoeberTable";
        public const string CreatePreservationTable = "CreatePreservationTable";
        public const string CreateGearsRecoveryTable = "CreateGearsRecoveryTable";
        public const string CreateDanishMessageTable = "CreateDanishMessageTable";
        public const string CreateNatRfmoMessageTable = "CreateNatRfmoMessageTable";
        public const string CreateDiscardTypesTable = "CreateDiscardTypesTable";
        public const string CreateFishingActivityTable = "CreateFishingActivityTable";
        public const string CreateHailAreasTable = "CreateHailAreasTable";
        public const string CreateMessageGearsCategoriesTable = "CreateMessageGearsCategoriesTable";
        public const string CreateStandardMessageTable = "CreateStandardMessageTable";
        /// <summary>
        /// MakkerFartøj and the species column names; each name has a twin ending in 1, and the
        /// pair are separate keys.
        /// </summary>
        public const string MakkerFartøj = "MakkerFartøj";
        public const string FAOKode = "FAOKode";
        public const string FAOKode1 = "FAOKode1";
        public const string ID = "ID";
        public const string Id = "Id";
        public const string Id1 = "Id1";
        public const string ArtsNavn = "ArtsNavn";
        public const string ArtsNavn1 = "ArtsNavn1";
        public const string DNKKode = "DNKKode";
        public const string DNKKode1 = "DNKKode1";
        public const string SkalTaelles = "SkalTaelles";
        public const string SkalTaelles1 = "SkalTaelles1";
        public const string ToSkalledeBloeddyr = "ToSkalledeBloeddyr";
        public const string ToSkalledeBloeddyr1 = "ToSkalledeBloeddyr1";

        // Landingstilstande
        public const string rbLandingAlt = "rbLandingAlt";
        /// <summary>
        /// Radio-button names for the three landing states, with the rbLanding prefix.
        /// </summary>
        public const string rbLandingDelvis = "rbLandingDelvis";
        public const string rbLandingIngen = "rbLandingIngen";

        /// <summary>
        /// Column names for reference tables, each with a twin ending in 1.
        /// </summary>
        public const string Selected = "Selected";
        public const string LandType = "LandType";
        public const string Kode = "Kode";
        public const string Kode1 = "Kode1";
        public const string Beskrivelse = "Beskrivelse";
        public const string Beskrivelse1 = "Beskrivelse1";
        public const string Navn = "Navn";
        public const string Navn1 = "Navn1";
        public const string Type = "Type";
        public const string Type1 = "Type1";
        public const string Sortering = "Sortering";
        public const string Sortering1 = "Sortering1";
        public const string LoCode = "LoCode";
        public const string LoCode1 = "LoCode1";
        public const string No = "No";
        public const string No1 = "No1";
        public const string ISO3Code = "ISO3Code";
        public const string ISO3Code1 = "ISO3Code1";
        public const string ISO2Code = "ISO2Code";
        public const string ISO2Code1 = "ISO2Code1";
        public const string Tekst = "Tekst";
        public const string Tekst1 = "Tekst1";
        public const string CvrNo = "CvrNo";
        public const string CvrNo1 = "CvrNo1";
        /// <summary>
        /// LAN, ONB and STO are three-letter codes; Landes is the Danish word shown beside them.
        /// </summary>
        public const string LAN = "LAN";
        public const string ONB = "ONB";
        public const string STO = "STO";
        public const string Landes = "Landes";
        /// <summary>
        /// Medtages and Beholdes_Ombord hold the same text, so a comparison against either
        /// identifier matches the same value.
        /// </summary>
        public const string Medtages = "Beholdes ombord";
        public const string Beholdes_Ombord = "Beholdes ombord";
        /// <summary>
        /// The value contains parentheses and a slash, so like other multi-word values it can be
        /// display text but not an XML element name.
        /// </summary>
        public const string Opbevares = "Opbevares (fad/dam)";
        /// <summary>
        /// Bomlængde and the names used when arriving without landing.
        /// </summary>
        public const string Bomlængde = "Bomlængde";
        public const string ArrivalHarbour = "ArrivalHarbour";
        public const string NoLanding = "NoLanding";
        public const string LogBldNr = "LogBldNr";
        /// <summary>
        /// Species, nation and sea-area reference names; the Ref_ names and their plural and
        /// singular element names go together.
        /// </summary>
        public const string Arter = "Arter";
        public const string Ref_Art = "Ref_Art";
        public const string SkalTælles = "SkalTælles";
        public const string ToskalledeBløddyr = "ToskalledeBløddyr";
        public const string Ref_Nation = "Ref_Nation";
        public const string Nationer = "Nationer";
        public const string Nation2 = "Nation2";
        /// <summary>
        /// Sea-area names in several forms: general, ICES, mussel N2000 and nation, each with its
        /// own Ref_ name.
        /// </summary>
        public const string Ref_Farvande = "Ref_Farvande";
        public const string Ref_FarvandICES = "Ref_FarvandICES";
        public const string FarvandeICES = "FarvandeICES";
        public const string FarvandICES = "FarvandICES";
        public const string IcesKode = "IcesKode";
        public const string Ref_FarvandMuslingN2000 = "Ref_FarvandMuslingN2000";
        public const string MFarvandsN2000 = "MFarvandsN2000";
        public const string MFarvandN2000 = "MFarvandN2000";
        public const string MFarvand = "MFarvand";
        public const string N2000 = "N2000";
        public const string Ref_FarvandNation = "Ref_FarvandNation";
        public const string FarvandsNationer = "FarvandsNationer";
        public const string FarvandNation = "FarvandNation";
        public const string Nation = "Nation";
        /// <summary>
        /// Shift-line names; P1 and P2 mark two points with a length and latitude each, plus the
        /// distance Afstand.
        /// </summary>
        public const string Ref_FarvandSkifteLinier = "Ref_FarvandSkifteLinier";
        public const string SkifteLinier = "SkifteLinier";
        public const string SkifteLinie = "SkifteLinie";
        public const string P1Længde = "P1Længde";
        public const string P1Bredde = "P1Bredde";
        public const string P2Længde = "P2Længde";
        public const string P2Bredde = "P2Bredde";
        public const string Afstand = "Afstand";
        /// <summary>
        /// EEZ, landing-state and gear reference names, each as a Ref_ name with plural and
        /// singular element names.
        /// </summary>
        public const string Ref_EEZ = "Ref_EEZ";
        public const string EEZs = "EEZs";
        public const string EEZ = "EEZ";
        public const string Ref_LandingsTilstand = "Ref_LandingsTilstand";
        public const string Tilstande = "Tilstande";
        public const string Tilstand = "Tilstand";
        public const string Ref_Redskab = "Ref_Redskab";
        public const string Redskaber = "Redskaber";
        public const string Redskab = "Redskab";
        /// <summary>
        /// Gear text and activity names, then gear parameter names with unit and the MinValue and
        /// MaxValue bounds.
        /// </summary>
        public const string DNKTekst = "DNKTekst";
        public const string FAOTekst = "FAOTekst";
        public const string RedskabsAktivitet = "RedskabsAktivitet";
        public const string Ref_RedskabParameter = "Ref_RedskabParameter";
        public const string Parametre = "Parametre";
        public const string Parameter = "Parameter";
        public const string Enhed = "Enhed";
        public const string MinValue = "MinValue";
        public const string MaxValue = "MaxValue";
        /// <summary>
        /// Panel names with number and long text, then legal-area and landed-species names.
        /// </summary>
        public const string Ref_Panel = "Ref_Panel";
        public const string Paneler = "Paneler";
        public const string Nr = "Nr";
        public const string TekstLang = "TekstLang";
        public const string LovligFarvand = "LovligFarvand";
        public const string Ref_ArtTilst = "Ref_ArtTilst";
        public const string LandArter = "LandArter";
        public const string LandArt = "LandArt";
        public const string TilstandsKode = "TilstandsKode";
        /// <summary>
        /// XML tag table names, then effort-area, harbour and buyer reference names.
        /// </summary>
        public const string Tags = "Tags";
        public const string XmlTag = "XmlTag";
        public const string Ref_XmlTags = "Ref_XmlTags";
        public const string Ref_IndsatsOmråder = "Ref_IndsatsOmråder";
        public const string Areas = "Areas";
        public const string IndArea = "IndArea";
        public const string Ref_Havn = "Ref_Havn";
        public const string Landingspladser = "Landingspladser";
        public const string Landingsplads = "Landingsplads";
        public const string Ref_Opkøber = "Ref_Opkøber";
        public const string Opkøbere = "Opkøbere";
        public const string Opkøber = "Opkøber";
        public const string LandStk = "LandStk"; // Antal landet
        public const string LandKg = "LandKg"; // Antal kg landet
        /// <summary>
        /// Static readonly rather than const, so its value is read at run time instead of being
        /// copied into callers; it is never assigned here, so it stays 0.
        /// </summary>
        internal static readonly int OnboardStk = 0; // Antal ombord fra tidligere landing fra samme tur
        /// <summary>
        /// ReqDybde and ReqDybde1 are separate names.
        /// </summary>
        public const string ReqDybde = "ReqDybde";
        public const string ReqDybde1 = "ReqDybde1";

        // Værdier
        public const string iso_8859_1 = "iso-8859-1";

        /// <summary>
        /// FAO and the lowercase file-name stems used for departure, catch and arrival API data.
        /// </summary>
        public const string FAO = "FAO";
        public const string ApiDataFile_Departure = "departure";
        public const string ApiDataFile_Catch = "catch";
        public const string ApiDataFile_Arrival = "arrival";
        /// <summary>
        /// Gear name and numbered parameter and value names, three of each, as separate keys.
        /// </summary>
        public const string GearName = "GearName";
        public const string Parameter1 = "Parameter1";
        public const string Parameter2 = "Parameter2";
        public const string Parameter3 = "Parameter3";
        public const string Value1 = "Value1";
        public const string Value2 = "Value2";
        public const string Value3 = "Value3";
        /// <summary>
        /// PANEL is upper case and differs from Panel defined earlier.
        /// </summary>
        public const string PANEL = "PANEL";
        public const string Catch = "Catch";
        /// <summary>
        /// The identifier is English but the value is the Danish word for file name.
        /// </summary>
        public const string ApiGridFilnavn = "Filnavn";
        /// <summary>
        /// File name of the status file, including its extension.
        /// </summary>
        public const string SatComStatusFile = "status.txt";
        /// <summary>
        /// PlaceOfLanding is an element name.
        /// </summary>
        public const string PlaceOfLanding = "PlaceOfLanding";

        /// <summary>
        /// Returns true only when the box holds text that parses as an int and lies within Min and
        /// Max, both ends inclusive. With Min 1 and Max 10: "5" and "10" give true, "11", "0", "",
        /// "abc" and "3.5" give false, and a number too large for int fails TryParse and gives
        /// false. If Min is greater than Max no value passes. A null box throws when Text is read.
        /// </summary>
        public static bool ValidRangeCheck(TextBox tbx, int Min, int Max)
        {
            // Starts false, so every failed check falls through to the final return with false.
            bool b = false;
            // An empty text would also fail TryParse; this check only skips the parse for that
            // case.
            if (tbx.Text != "")
            {
                // int.TryParse with default styles accepts a leading sign and surrounding white
                // space, so " 7 " and "-2" parse.
                if (int.TryParse(tbx.Text, out int i))
                {
                    // The two nested ifs act together as Min <= i && i <= Max.
                    if (i >= Min)
                        if (i <= Max)
                            b = true;
                }
            }
            // Single exit point carrying the result of all three checks.
            return b;
        }

        /// <summary>
        /// Looks in a fixed update folder for installer files and, if any exist and the updater
        /// program is installed, starts the updater with elevation unless a current logbook file is
        /// present. Returns right after starting the process without waiting for it. If the folder
        /// does not exist, Directory.GetFiles throws and the exception leaves this method.
        /// </summary>
        public static void CheckForProgramUpdates()
        {
            // EndsWith is case-sensitive here, so only lower-case .msi and .exe extensions count;
            // a file named with upper-case extensions is ignored.
            string[] filesInOta = Directory
                .GetFiles("C:/CEeLog/src/client_updates/program_updates")
                .Where(s => s.EndsWith(".msi") || s.EndsWith(".exe"))
                .ToList().ToArray();
            // Any one matching file is enough to go on; the files themselves are not passed to the
            // updater.
            if (filesInOta.ToList().Count > 0)
            {
                // Kør ClientUpdater som administrator
                if (File.Exists(@"C:\Program Files (x86)\FST\eLog Updater\Updater.exe"))
                {
                    // Built from FolderInfo.CurrentLogBook plus the current logbook file name;
                    // when that file exists, nothing is started and a later call has to try again.
                    string fileName = Path.Combine(FolderInfo.CurrentLogBook, currentlogbook_xml);
                    if (!File.Exists(fileName))
                    {
                        // UseShellExecute must be true for Verb to be honoured; the runas verb
                        // makes Windows ask for elevation before the updater starts.
                        System.Diagnostics.ProcessStartInfo proc = new System.Diagnostics.ProcessStartInfo();
                        proc.UseShellExecute = true;
                        proc.Verb = "runas";
                        proc.FileName = @"C:\Program Files (x86)\FST\eLog Updater\Updater";
                        // The returned Process is not kept. If the user declines the elevation
                        // prompt, Process.Start throws a Win32Exception, and nothing in this
                        // method catches it.
                        System.Diagnostics.Process.Start(proc);
                    }
                }
            }
        }


        /// <summary>
        /// Static flags that start false and are only changed by code that assigns them; they are
        /// shared by every caller in the process.
        /// </summary>
        public static bool isRuntimeVersionSet = false;
        public static bool isRuntimeEnvironmentSet = false;
        public static bool ErrorReadingConfigfile = false;

        XNamespace xs = (XNamespace)"http://www.w3.org/2001/XMLSchema";

        /// <summary>
        /// Returns the parsed root element of the named file in pathXSD, or null when the file does
        /// not exist or cannot be read or parsed, so every caller must check for null. Path.Combine
        /// returns fileName alone when it is an absolute path, so an absolute name bypasses
        /// pathXSD.
        /// </summary>
        public static XElement LoadXSD(string fileName)
        {
            // Stays null unless the load succeeds, which makes null the single failure signal.
            XElement el = null;
            string path = "";

            // For a file name such as "a.xsd" the result is the fixed folder followed by "a.xsd";
            // Path.Combine adds no extra separator because the folder already ends with one.
            path = Path.Combine(pathXSD, fileName);
            // A missing file only writes a debug line and returns null.
            if (File.Exists(path))
            {
                try
                {
                    // The text is decoded as ISO-8859-1 unless the file starts with a byte-order
                    // mark, which this StreamReader constructor detects and then follows; the
                    // using block closes the file even when parsing throws.
                    using (StreamReader sr = new StreamReader(path, System.Text.Encoding.GetEncoding(iso_8859_1)))
                    {
                        // Loading from a TextReader works on already decoded characters, so an
                        // encoding named in the file's XML declaration does not change how the
                        // bytes are read.
                        el = XElement.Load(sr);
                    }
                }
                catch (Exception ex)
                {
                    // Any read or parse exception ends here with el still null, so the caller sees
                    // the same null result as for a missing file.
                    string mess = ex.Message;
                }
            }
            else
                System.Diagnostics.Debug.WriteLine("Path doesnt exist " + path);
            // Either the loaded element or null.
            return el;
        }

        /// <summary>
        /// When currentRecord has Status OK, appends to item a copy of it with a new sequence
        /// number, Status Inserted, a ReplacesSequenceNo link to the old number and no reply data
        /// or UUID, then refills currentRecord with the children of recBackup plus a
        /// ReplacedBySequenceNo link to the new number. Example: old number 7 and GetNextSequenceNo
        /// returning 12 gives a copy numbered 13 that replaces 7, and currentRecord ends up
        /// pointing forward to 13. Records with any other status are left unchanged.
        /// </summary>
        public static void PrepareForSentRec(XElement recBackup, XElement item, XElement currentRecord)
        {
            // Every element name below must be qualified with this namespace; an unqualified name
            // would not match elements in the ns namespace.
            XNamespace xs = (XNamespace)ns;
            // First throws InvalidOperationException when the record has no Status element, so a
            // record without one stops the method here.
            if (currentRecord.Descendants(xs + Status).First().Value == OK) // det er en sendt rec
            {
                // Parsing the record's own text builds a separate tree, so the edits below change
                // only the copy and never currentRecord.
                XElement newrec = XElement.Parse(currentRecord.ToString());
                // Removes attributes from the copy's root element only; attributes on its
                // descendants stay.
                newrec.RemoveAttributes();
                // The copy's number is one more than what GetNextSequenceNo returns for item, read
                // before the copy is added to item.
                newrec.Descendants(xs + SequenceNo).First().Value = (LogbookXmlHelper.GetNextSequenceNo(item) + 1).ToString();
                // Both link elements are cleared first so the copy carries exactly one link, the
                // ReplacesSequenceNo added below.
                newrec.Descendants(xs + ReplacedBySequenceNo).Remove();
                newrec.Descendants(xs + ReplacesSequenceNo).Remove();
                int seqNo = int.Parse(currentRecord.Descendants(xs + SequenceNo).First().Value);
                seqNo++;
                // Added as the last child of the copy's root, holding the old record's sequence
                // number text unchanged.
                newrec.Add(new XElement(xs + ReplacesSequenceNo, currentRecord.Descendants(xs + SequenceNo).First().Value));
                // Marks the copy as a new record so it is no longer treated as sent.
                newrec.Descendants(xs + Status).First().Value = Inserted;
                // Removing these reply and identity elements keeps the copy from inheriting the
                // sent record's acknowledgement, times and UUID.
                newrec.Descendants(xs + AcknowledgeCode).Remove();
                newrec.Descendants(xs + ReceivedDateTime).Remove();
                newrec.Descendants(xs + SentDateTime).Remove();
                newrec.Descendants(xs + UUID).Remove();

                // Appends the copy as the last child of item; since it was built by parsing, it
                // has no other parent and is added directly.
                item.Add(newrec);
                // A lazy sequence over recBackup's children; it is only read when passed to Add
                // below, after the link element has been added to recBackup.
                var tempel = recBackup.Elements(); // oprind rec.
                // Clears only child elements of currentRecord; its attributes and any direct text
                // stay.
                currentRecord.Elements().Remove(); // Fjernes
                // Descendants searches at any depth, so a backup that already has a forward link
                // anywhere inside keeps that link and gets no second one.
                if (!recBackup.Descendants(xs + ReplacedBySequenceNo).Any())
                    recBackup.Add(new XElement(xs + ReplacedBySequenceNo, newrec.Descendants(xs + SequenceNo).First().Value));
                // The children still belong to recBackup, so Add inserts copies of them; recBackup
                // keeps its own children, and currentRecord ends up with the backup content
                // including the ReplacedBySequenceNo link.
                currentRecord.Add(tempel);// De er fjernet før, men nu addeset tilbage
            }
        }
    }
}
