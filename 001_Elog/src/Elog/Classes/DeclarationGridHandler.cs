/*
 * Builds the rows of a declaration grid from the logbook XML and sets the trip header on the start
 * form. DisplayLogbook loads the logbook root, updates the header label and the
 * anticipated-activity global, then passes all Record elements through getEssentialElements and
 * then getCorrectElementOrder. getEssentialElements follows replacement links to one end record
 * per chain, and getCorrectElementOrder moves records that name an insert-before number in front
 * of their target. Each surviving record gets a Danish text line from the display helper for its
 * type, Add2Declaration turns its Status text into a send status, and AddToDeclGrid picks an icon
 * and appends the row. Every element lookup uses the same namespace string, so the copies in each
 * method must stay identical.
 */
using Elog.Classes;
using Elog.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Elog.Classes;

/// <summary>
/// Every member is static and the class has no fields, so nothing is kept between calls; all state
/// lives in the XML, the grid and the helper classes it calls.
/// </summary>
public class DeclarationGridHandler
{
    /// <summary>
    /// Each input record is replaced by the record at the end of its ReplacedBySequenceNo chain,
    /// and duplicates are dropped by the end record's sequence number. Order follows the first
    /// input record that reaches each end. Example: input records 1 (replaced by 3), 2 and 3 give 1
    /// → 3 with key "3", so the result starts with record 3; record 2 has key "2" and is appended;
    /// record 3 has key "3", which was already seen, so it is skipped. The result is [3, 2].
    /// </summary>
    public static List<XElement> getEssentialElements(List<XElement> recordList)
    {
        XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
        List<XElement> essentialRecordList = new List<XElement>();
        // Holds the sequence number of the record the walk has reached, and ends as the
        // deduplication key for this input record.
        string OriginalSeqNo = "";
        // Keys already emitted; a later record whose chain ends at the same number is left out.
        List<string> searchedSeqNos = new List<string>();
        for (int i = 0; i < recordList.Count; i++)
        {
            XElement record = recordList[i];

            // The walk starts from the record's own number, so a record that is never replaced
            // becomes its own key.
            OriginalSeqNo = record.Descendants(ns + "SequenceNo").First().Value;

            if (record != null)
            {
                Debug.WriteLine("Sequence: " + record.Descendants(ns + "SequenceNo").First().Value);
                string seqno = record.Descendants(ns + "SequenceNo").First().Value;
                // The null test ends the walk if a lookup by the replacement number yields no
                // record.
                while (record != null && record.Descendants(ns + "ReplacedBySequenceNo").Any())
                {
                    if (record.Descendants(ns + "ForwardNation").Any())
                    {
                        // An XNE record ends the chain even though it names a replacement, so that
                        // version is the one kept.
                        if (record.Descendants(ns + "ForwardNation").First().Value.ToString() == "XNE")
                        {
                            break;
                        }
                        else
                        {
                            // Follows the link: the key becomes the replacement's number and the
                            // record becomes the element found under that number.
                            OriginalSeqNo = record.Descendants(ns + "ReplacedBySequenceNo").First().Value;
                            record = LogbookXmlHelper.GetRecordWithSequenceNo(OriginalSeqNo);
                            Debug.WriteLine(OriginalSeqNo);
                        }
                    }
                    else
                    {
                        // The same step as the non-XNE branch, for records that carry no
                        // ForwardNation at all.
                        OriginalSeqNo = record.Descendants(ns + "ReplacedBySequenceNo").First().Value;
                        record = LogbookXmlHelper.GetRecordWithSequenceNo(OriginalSeqNo);
                        Debug.WriteLine(OriginalSeqNo);
                    }
                }
                // The element added is the end of the chain, not the input record, so replaced
                // versions never reach the grid.
                if (!searchedSeqNos.Contains(OriginalSeqNo))
                {
                    essentialRecordList.Add(record);
                    searchedSeqNos.Add(OriginalSeqNo);
                }
            }
        }

        return essentialRecordList;
    }
    /// <summary>
    /// Appends records in input order. A record with InsertBeforeSequenceNo is instead inserted
    /// directly in front of the first already-placed record whose value from GetOriginalSequenceNo
    /// equals that number. Only records placed earlier can be targets, and if none matches, the
    /// loop ends without inserting, so that record is not in the result. Example: for input [A(5),
    /// B(7), C(insert before 5)], A's number matches 5, so the result is [C, A, B].
    /// </summary>
    public static List<XElement> getCorrectElementOrder(List<XElement> recordList)
    {
        XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
        List<XElement> correctorderRecordList = new List<XElement>();
        for (int i = 0; i < recordList.Count; i++)
        {
            XElement record = recordList[i];
            Debug.WriteLine("Sequence: " + record.Descendants(ns + "SequenceNo").First().Value);

            // Insert versus append is decided only by whether the element exists, not by its
            // value.
            if (record.Descendants(ns + "InsertBeforeSequenceNo").Any())
            {
                //Hvis der er noget i dette element skal vi finde hvilket element der har samme sequenceno her i vores resulterende array og indsætte dette element foran dette element.
                string insertBeforeElementSeqNo = record.Descendants(ns + "InsertBeforeSequenceNo").First().Value;

                for (int j = 0; j < correctorderRecordList.Count; j++)
                {
                    XElement candidateRecord = correctorderRecordList[j];
                    // Candidates are compared through GetOriginalSequenceNo and not by their own
                    // SequenceNo. Connect(null) is called once for each candidate checked.
                    string candidateRecordOriginalSeqNo = LogbookXmlHelper.GetOriginalSequenceNo(candidateRecord.Descendants(ns + "SequenceNo").First().Value, LogbookXmlHelper.Connect(null), ns);

                    if (candidateRecordOriginalSeqNo.Equals(insertBeforeElementSeqNo))
                    {
                        // Insert at j shifts the target and everything after it one place right.
                        // The break limits the move to the first match.
                        correctorderRecordList.Insert(j, record);
                        break;
                    }
                }
            }
            else
            {
                correctorderRecordList.Add(record);
            }
        }

        return correctorderRecordList;
    }
    /// <summary>
    /// Metoden afgør hvilke informationer der skal vises inde i deklarationsboksen, sådan at hver enkelt pakke er ét element/linje i deklarationsboksen
    /// </summary>
    /// <param name="declGrid"></param>
    /// <param name="SQL"></param>
    /// <param name="_frm"></param>
    public static void DisplayLogbook(DataGridView declGrid, Elog.Interfaces.IModel SQL, Form _frm = null)
    {
        XElement xml = null;

        // The grid is cleared before the logbook is loaded, so a missing logbook leaves it empty
        // rather than showing stale rows.
        if (declGrid != null)
            declGrid.Rows.Clear();
        // A null root ends the method before the header, the global or the form callback are
        // touched.
        xml = LogbookXmlHelper.Connect(null);
        XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

        if (xml == null) return;
        // The header shows the first UncefactTripId, and only when a form is passed.
        if (xml.Descendants(ns + "UncefactTripId").Any())
        {
            if (_frm != null)
            {
                (_frm as frmStart).lbDeclHeader.Text = "EU Trip ID for " + xml.Descendants(ns + "UncefactTripId").First().Value;
            }
        }
        // Set even when declGrid is null, so a call without a grid still refreshes the header and
        // this global.
        if (xml.Descendants(ns + "AnticipatedActivity").Any())
            Globals.LogbookAnticipatedActivity = xml.Descendants(ns + "AnticipatedActivity").First().Value.ToString();

        if (declGrid == null) return;

        // All Record descendants, in document order, are the input to both filtering steps.
        var recordList = xml.Descendants(ns + "Record").ToList();

        // Replacement chains are collapsed before reordering, so insert-before targets are matched
        // against end records only.
        var essentialRecordList = getEssentialElements(recordList);
        var correctRecordList = getCorrectElementOrder(essentialRecordList);
        // Reset before any row is built. The Departure, Arrival, Catch, FinalDelivery and
        // StandardMessage branches skip a record whose sequence number is in OccupiedSequenceNo.
        LogbookXmlHelper.ClearOccupiedSeqNoList();
        // Lets a notification branch suppress its row; it is reset at the top of every iteration
        // so one suppression does not carry over.
        bool doContinue = false;
        foreach (var record in correctRecordList)
        {
            doContinue = false;
            // A null entry ends the whole loop, so records after it get no rows.
            if (record == null)
            {
                break;
            }

            string OriginalSeqNo = record.Descendants(ns + "SequenceNo").First().Value;
                                                                                   
            // Only the Departure test below uses this resolved record; the other branches test the
            // record itself.
            XElement resultingRecord = LogbookXmlHelper.GetResultingRecordFromSequenceNo(OriginalSeqNo);

            if (resultingRecord.Descendants(ns + RecordTypes.Departure.ToString()).Any())
            {
                // A null occupied list counts as empty, so the record is shown.
                if (LogbookXmlHelper.OccupiedSequenceNo() == null || !LogbookXmlHelper.OccupiedSequenceNo().Contains(OriginalSeqNo))
                {
                    // A null valid part means no row for this record.
                    XElement departurePart = LogbookXmlHelper.GetValidRecord(resultingRecord);
                    if (departurePart != null)
                    {
                        // The row carries the number GetSequenceNoByRecord returns for the valid
                        // part, not OriginalSeqNo.
                        var resultingSeqNo = LogbookXmlHelper.GetSequenceNoByRecord(departurePart);
                        string departureMessage = displayDeparturePart(SQL, departurePart);
                        Add2Declaration(ns, record, declGrid, resultingSeqNo, departureMessage, RecordTypes.Departure, "");
                    }
                }
            }
            else if (record.Descendants(ns + RecordTypes.Arrival.ToString()).Any())
            {
                if (LogbookXmlHelper.OccupiedSequenceNo() == null || !LogbookXmlHelper.OccupiedSequenceNo().Contains(OriginalSeqNo))
                {
                    XElement arrivalPart = LogbookXmlHelper.GetValidRecord(record);
                    if (arrivalPart != null)
                    {
                        var resultingSeqNo = LogbookXmlHelper.GetSequenceNoByRecord(arrivalPart);
                        string arrivalMessage = displayArrivalPart(SQL, arrivalPart);
                        Add2Declaration(ns, record, declGrid, resultingSeqNo, arrivalMessage, RecordTypes.Arrival, "");
                    }
                }
            }
            else if (record.Descendants(ns + RecordTypes.Catch.ToString()).Any())
            {
                if (LogbookXmlHelper.OccupiedSequenceNo() == null || !LogbookXmlHelper.OccupiedSequenceNo().Contains(OriginalSeqNo))
                {
                    XElement catchPart = LogbookXmlHelper.GetValidRecord(record);
                    if (catchPart != null)
                    {
                        var resultingSeqNo = LogbookXmlHelper.GetSequenceNoByRecord(catchPart);
                        string catchMessage = displayCatchPart(SQL, catchPart);
                        Add2Declaration(ns, record, declGrid, resultingSeqNo, catchMessage, RecordTypes.Catch, "");
                    }
                }
            }
            else if (record.Descendants(ns + RecordTypes.FinalDelivery.ToString()).Any())
            {
                if (LogbookXmlHelper.OccupiedSequenceNo() == null || !LogbookXmlHelper.OccupiedSequenceNo().Contains(OriginalSeqNo))
                {
                    XElement finalDeliveryPart = LogbookXmlHelper.GetValidRecord(record);
                    if (finalDeliveryPart != null)
                    {
                        var resultingSeqNo = LogbookXmlHelper.GetSequenceNoByRecord(finalDeliveryPart);
                        string message = displayFinalDeliveryPart(SQL, finalDeliveryPart);
                        Add2Declaration(ns, record, declGrid, resultingSeqNo, message, RecordTypes.FinalDelivery, "");
                    }
                }
            }
            //Inspektion
            else if (record.Descendants(ns + RecordTypes.Inspection.ToString()).Any())
            {
                // Unlike the branches above, inspections and hail messages do not check the
                // occupied list.
                XElement InspectionPart = LogbookXmlHelper.GetValidRecord(record);
                if (InspectionPart != null)
                {
                    var resultingSeqNo = LogbookXmlHelper.GetSequenceNoByRecord(InspectionPart);
                    string message = "Inspektion ";
                    // A Position under Inspection marks an inspection at sea ("til søs"); without
                    // one it is shown as in port ("i havn").
                    if (record.Descendants(ns + "Inspection").Descendants(ns + "Position").Any())
                        message += "til søs: ";
                    else
                        message += "i havn: ";
                    message += displayInspectionPart(SQL, InspectionPart);
                    Add2Declaration(ns, record, declGrid, resultingSeqNo, message, RecordTypes.Inspection, "");
                }
            }
            //Forhåndsanmeldelser
            else if (record.Descendants(ns + "HailMessage").Any())
            {
                XElement notificationPart = LogbookXmlHelper.GetValidRecord(record);
                if (notificationPart != null)
                {
                    var resultingSeqNo = LogbookXmlHelper.GetSequenceNoByRecord(notificationPart);
                    string message = "";
                    string LastHailStatus = "";
                    // ForwardNation selects the case below. A value matching no case leaves
                    // message empty, and a row with blank text is still added.
                    string ForwardNation = record.Descendants(ns + "ForwardNation").First().Value.ToString();
                    string HailMessageType = "";
                    // An empty HailMessageType is passed on to the lookups below when the element
                    // is absent.
                    if (record.Descendants(ns + "HailMessageType").Any())
                        HailMessageType = record.Descendants(ns + "HailMessageType").First().Value.ToString();
                    List<NatRfmoMelding> NatRfmoList = new List<NatRfmoMelding>();
                    switch (ForwardNation)
                    {
                        case "DNK":
                            message = "Dansk melding: ";
                            // A control number, when present, is the whole Danish text; otherwise
                            // the text is built from type, fishery and time.
                            if (record.Descendants(ns + "HailMessage").Descendants(ns + "ControlNo").Any())
                            {
                                message += "Kontrolnummer: " + record.Descendants(ns + "HailMessage").Descendants(ns + "ControlNo").First().Value.ToString();
                            }
                            else
                            {
                                string activityCode = record.Descendants(ns + "HailMessageType").First().Value.ToString();
                                string fisheryCode = record.Descendants(ns + "FisheryType").First().Value.ToString();
                                string notificationType = "";
                                if (record.Descendants(ns + "NotificationType").Any())
                                    notificationType = record.Descendants(ns + "NotificationType").First().Value.ToString();

                                // Only these two NotificationType values add a label; any other
                                // value adds nothing.
                                if (notificationType == "PRELIMINARY")
                                    message += "(foreløbig): ";
                                if (notificationType == "FINAL")
                                    message += "(ENDELIG): ";

                                List<DanskMelding> danishHailsList = new List<DanskMelding>();
                                // Only the first entry of the lookup is used, so the lookup must
                                // return at least one match for this type and fishery.
                                danishHailsList = SQL.GetSelectedDanishHails(HailMessageType, fisheryCode);

                                // UNL messages show Event2DateTime, and every other type shows
                                // Event1DateTime.
                                if (HailMessageType != "UNL")
                                    message += displayEventDateTime(record, "Event1DateTime");
                                else
                                    message += displayEventDateTime(record, "Event2DateTime");

                                message += " " + danishHailsList[0].MeldingsType + ", " + danishHailsList[0].FiskeriType;
                            }
                            break;
                        case "NOR":
                            // Without an Activity element the Norwegian case adds no text, and the
                            // row still appears with an empty message.
                            if (record.Descendants(ns + "HailMessage").Descendants(ns + "Activity").Any())
                            {
                                // Activity is inherant to norway, therefore this is considered the correct removal method from the normal record flow.
                                message = "Norsk melding: ";
                                XElement hailMessage = record.Descendants(ns + "HailMessage").First();
                                string operation = hailMessage.Descendants(ns + "Operation").First().Value;
                                // FIS catch messages compare their own sequence number with the
                                // entry just before them in correctRecordList, and the row is
                                // suppressed if that entry's number is larger or the operation is
                                // Delete. Example: current 12 and previous 15 suppresses the row;
                                // current 12, previous 10 and an operation other than Delete shows
                                // it.
                                if (hailMessage.Descendants(ns + "Activity").First().Value == "FIS")
                                {
                                    string fishery = hailMessage.Descendants(ns + "CatchArea").Descendants(ns + "CatchAreaName").First().Value;
                                    message += "Fangst " + fishery;
                                    int currentSeqNo = Convert.ToInt32(record.Descendants(ns + "SequenceNo").First().Value);
                                    // FindIndex compares by reference, so it finds this exact
                                    // element in the ordered list.
                                    int myIndex = correctRecordList.FindIndex(i => i == record);
                                    int nextSeqNo = Convert.ToInt32(correctRecordList[myIndex - 1].Descendants(ns + "SequenceNo").First().Value);
                                    bool shouldBreak = false;
                                    if (nextSeqNo > currentSeqNo)
                                    {
                                        shouldBreak = true;
                                    }
                                    else
                                    {
                                        shouldBreak = (operation == "Delete");
                                    }

                                    if (shouldBreak)
                                    {
                                        doContinue = true;
                                    }
                                }
                                else
                                {
                                    string HailMessageTypeInfo = record.Descendants(ns + "HailMessageType").First().Value.ToString();
                                    // For non-FIS activities the text is Event1DateTime plus the
                                    // first matching message type; Delete adds "(Aflyst)".
                                    NatRfmoList = SQL.GetSelectedNatRfmoHails(ForwardNation, HailMessageType);
                                    message += displayEventDateTime(record, "Event1DateTime") + " " + NatRfmoList[0].MeldingsType;
                                    if (operation == "Delete")
                                    {
                                        message += " (Aflyst)";
                                    }
                                }
                                // The status used is the last ExternalAcknowledgeStatus in
                                // document order, trimmed. AddToDeclGrid uses it to choose the
                                // icon for acknowledged notifications.
                                if (record.Descendants(ns + "ExternalAcknowledgeCollection").Any())
                                {
                                    var informationCollection = record.Descendants(ns + "ExternalAcknowledgeStatus").ToList();
                                    if (informationCollection != null)
                                    {
                                        XElement information = informationCollection.Last();
                                        LastHailStatus = information.Value.ToString().Trim();
                                    }
                                }
                            }
                            break;
                        case "NAF":
                            message = "NAFO melding: ";
                            string hailType = record.Descendants(ns + "HailMessageType").First().Value.ToString();
                            // With a lookup match, the text shows Event1DateTime, or
                            // CreationDateTime when that is absent, plus the first type. With no
                            // match, an ACN message is suppressed, and any other type keeps only
                            // the prefix.
                            NatRfmoList = SQL.GetSelectedNatRfmoHails(ForwardNation, HailMessageType);
                            if (NatRfmoList.Count > 0)
                            {
                                if (record.Descendants(ns + "Event1DateTime").Any())
                                {
                                    message += displayEventDateTime(record, "Event1DateTime");
                                }
                                else
                                {
                                    message += displayEventDateTime(record, "CreationDateTime");
                                }
                                message += " " + NatRfmoList[0].MeldingsType;
                            }
                            else
                            {
                                if(record.Descendants(ns + "HailMessageType").First().Value == "ACN")
                                {
                                    doContinue = true;
                                }
                            }
                            break;
                        case "XNE":
                            message = "NEAFC melding: ";
                            string hailTypeNEAFC = record.Descendants(ns + "HailMessageType").First().Value.ToString();
                            // With a lookup match the NEAFC text is built as for NAFO; with no
                            // match it shows CreationDateTime followed by "Aflysning".
                            NatRfmoList = SQL.GetSelectedNatRfmoHails(ForwardNation, HailMessageType);
                            if (NatRfmoList.Count > 0)
                            {
                                if (record.Descendants(ns + "Event1DateTime").Any())
                                {
                                    message += displayEventDateTime(record, "Event1DateTime");
                                }
                                else
                                {
                                    message += displayEventDateTime(record, "CreationDateTime");
                                }
                                message += " " + NatRfmoList[0].MeldingsType;
                            }
                            else
                            {
                                if (record.Descendants(ns + "CreationDateTime").Any())
                                    message += displayEventDateTime(record, "CreationDateTime");
                                else
                                    message += displayEventDateTime(record, "CreationDateTime");
                                message += " Aflysning";
                            }

                            // XCT replaces the whole message with the fixed catch label, so the
                            // time and type built above are not shown.
                            if (record.Descendants(ns + "HailMessageType").First().Value == "XCT")
                            {
                                message = "NEAFC melding fangst: ";
                                int currentSeqNo = Convert.ToInt32(record.Descendants(ns + "SequenceNo").First().Value);
                                int myIndex = correctRecordList.FindIndex(i => i == record);
                                int nextSeqNo = Convert.ToInt32(correctRecordList[myIndex - 1].Descendants(ns + "SequenceNo").First().Value);
                            }
                            break;
                        case "XEU":
                            message = "EU indsatsområde melding: ";
                            string hailTypeArea = record.Descendants(ns + "HailMessageType").First().Value.ToString();
                            // XEU always reads the first lookup entry, so a match must exist for
                            // this type.
                            NatRfmoList = SQL.GetSelectedNatRfmoHails(ForwardNation, HailMessageType);
                            if (record.Descendants(ns + "Event1DateTime").Any())
                            {
                                message += displayEventDateTime(record, "Event1DateTime");
                            }
                            else
                            {
                                message += displayEventDateTime(record, "CreationDateTime");
                            }
                            message += " " + NatRfmoList[0].MeldingsType;
                            break;
                    }
                    // Notification rows pass LastHailStatus, which stays empty for every
                    // forwarding nation except NOR.
                    if(doContinue == false)
                        Add2Declaration(ns, record, declGrid, resultingSeqNo, message, RecordTypes.Notification, LastHailStatus);
                }
            }
            else if (record.Descendants(ns + RecordTypes.StandardMessage.ToString()).Any())
            {
                if (LogbookXmlHelper.OccupiedSequenceNo() == null || !LogbookXmlHelper.OccupiedSequenceNo().Contains(OriginalSeqNo))
                {
                    XElement StandardMessagePart = LogbookXmlHelper.GetValidRecord(record);
                    if (StandardMessagePart != null)
                    {
                        var resultingSeqNo = LogbookXmlHelper.GetSequenceNoByRecord(StandardMessagePart);
                        string message = displayStandardMessagePart(SQL, StandardMessagePart);
                        Add2Declaration(ns, record, declGrid, resultingSeqNo, message, RecordTypes.StandardMessage, "");
                    }
                }
            }

        }
        // After all rows are added, TransferToCatchOrDiscard runs on a frmStart caller; other form
        // types are left alone.
        if (_frm != null)
        {
            if(_frm is frmStart)
                (_frm as frmStart).TransferToCatchOrDiscard();
        }
    }
    /// <summary>
    /// Uses the same prefix as DisplayLogbook, so text set here matches the header shown after a
    /// reload.
    /// </summary>
    public static void UpdatelbDeclHeaderText(string txt, Form _frm = null)
    {
        if (_frm != null)
        {
            (_frm as frmStart).lbDeclHeader.Text = "EU Trip ID for " + txt;
        }
    }
    /// <summary>
    /// Resets the header to the bare prefix with no trip id.
    /// </summary>
    public static void ClearlbDeclHeaderText(Form _frm = null)
    {
        if (_frm != null)
        {
            (_frm as frmStart).lbDeclHeader.Text = "EU Trip ID";
        }
    }
    /// <summary>
    /// Maps the record's Status text to a SendStatus and adds the row. For an element without a
    /// parent, Status is read from a Record nested inside it: Inserted gives NotSent, InOutbox
    /// gives Sending, and any other value gives Sent. For an element inside a document, OK gives
    /// ReceivedAndAck, and a value other than Inserted, InOutbox or OK adds no row at all.
    /// </summary>
    private static void Add2Declaration(XNamespace ns, XElement _xml, DataGridView declGrid, string seqNo, string message, RecordTypes recordTypes, string LastHailStatus)
    {
        if (_xml.Parent == null)
        {
            // Descendants excludes the element itself, so a parentless element must wrap a Record
            // that holds the Status.
            if (_xml.Descendants(ns + "Record").Descendants(ns + "Status").First().Value == "Inserted")
            {
                AddToDeclGrid(declGrid, message, seqNo, SendStatus.NotSent, recordTypes, LastHailStatus);
            }
            else if (_xml.Descendants(ns + "Record").Descendants(ns + "Status").First().Value == "InOutbox")
            {
                AddToDeclGrid(declGrid, message, seqNo, SendStatus.Sending, recordTypes, LastHailStatus);
            }
            else
            {
                AddToDeclGrid(declGrid, message, seqNo, SendStatus.Sent, recordTypes, LastHailStatus);
            }
        }
        else
        {
            if (_xml.Descendants(ns + "Status").First().Value == "Inserted")
            {
                AddToDeclGrid(declGrid, message, seqNo, SendStatus.NotSent, recordTypes, LastHailStatus);
            }
            else if (_xml.Descendants(ns + "Status").First().Value == "InOutbox")
            {
                AddToDeclGrid(declGrid, message, seqNo, SendStatus.Sending, recordTypes ,LastHailStatus);
            }
            else if (_xml.Descendants(ns + "Status").First().Value == "OK")
            {
                AddToDeclGrid(declGrid, message, seqNo, SendStatus.ReceivedAndAck, recordTypes, LastHailStatus);
            }
        }
    }
    /// <summary>
    /// Parses date, hour and minute as one string, treats the result as UTC, and formats it in
    /// local time as dd-MM-yyyy HH:mm.
    /// </summary>
    private static string ShowLocalDateTime(string date, string hour, string minute)
    {
        DateTime UTCDateTime;
        UTCDateTime = new DateTime();

        // The TryParse result is ignored. On failure UTCDateTime holds the default DateTime, which
        // is still converted and formatted. Whether the day-month-year string parses depends on
        // the current culture.
        DateTime.TryParse(date + " " + hour + ":" + minute, out UTCDateTime);
        // An unspecified DateTime kind is treated as UTC by ToLocalTime, so the stored time is
        // shifted by the local offset.
        UTCDateTime = UTCDateTime.ToLocalTime();

        return UTCDateTime.ToString("dd-MM-yyyy HH:mm");
    }
    /// <summary>
    /// Builds "Afrejse: &lt;local time&gt; fra &lt;port name&gt; (&lt;port code&gt;)". The port
    /// name comes from the model lookup by locode.
    /// </summary>
    private static string displayDeparturePart(Elog.Interfaces.IModel SQL, XElement record)
    {
        string dateTimeString = LogbookXmlHelper.LoadXmlTag("Date", record);
        // Every character except digits, commas and hyphens is removed. The split below then needs
        // at least three hyphen-separated parts, read as year, month and day.
        Regex regex = new Regex("[^0-9,-]");
        dateTimeString = regex.Replace(dateTimeString, "");
        string[] dateFraction = dateTimeString.Split("-");
        // Reverses the parts to day-month-year. Example: parts Y, M, D become "D-M-Y" before
        // parsing.
        dateTimeString = dateFraction[2] + "-" + dateFraction[1] + "-" + dateFraction[0];
        string hour, minute = "";
        hour = LogbookXmlHelper.LoadXmlTag("Hour", record);
        minute = LogbookXmlHelper.LoadXmlTag("Minute", record);
        StringBuilder outputText = new StringBuilder();
        string portCode = LogbookXmlHelper.LoadXmlTag("HarbourCode", record);
        string portName = SQL.GetRealPortNameFromLocode(portCode);
        string localTime = ShowLocalDateTime(dateTimeString, hour, minute);
        outputText.Append($"Afrejse: {localTime} fra {portName} ({portCode})");
        return outputText.ToString();
    }
    /// <summary>
    /// Looks up the description of the first StandardBesked whose Kode matches StandardMessageType.
    /// First throws if no type matches, so the table must contain every code used.
    /// </summary>
    private static string displayStandardMessagePart(Elog.Interfaces.IModel SQL, XElement record)
    {
        List<StandardBesked> StandardBeskedTypes = SQL.GetAllStandardMessages();
        XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
        string dateTimeString = LogbookXmlHelper.LoadXmlTag("Date", record);
        Regex regex = new Regex("[^0-9,-]");
        dateTimeString = regex.Replace(dateTimeString, "");
        string[] dateFraction = dateTimeString.Split("-");
        dateTimeString = dateFraction[2] + "-" + dateFraction[1] + "-" + dateFraction[0];
        string hour, minute = "";
        hour = LogbookXmlHelper.LoadXmlTag("Hour", record);
        minute = LogbookXmlHelper.LoadXmlTag("Minute", record);
        StringBuilder outputText = new StringBuilder();
        string messType = record.Descendants(ns + "StandardMessageType").First().Value;
        string standardMessageName = StandardBeskedTypes.Where(message => message.Kode == messType).Select(message => message.Beskrivelse).First();
        string localTime = ShowLocalDateTime(dateTimeString, hour, minute);
        outputText.Append($"Besked: {localTime} {standardMessageName}");
        return outputText.ToString();
    }
    /// <summary>
    /// Date, time and harbour come from the arrival-specific helpers rather than from direct tag
    /// reads.
    /// </summary>
    private static string displayArrivalPart(Elog.Interfaces.IModel SQL, XElement record)
    {
        DateTimeRecord Date = LogbookXmlHelper.GetArrivalDateTimeRecord(record);
        string dateTimeString = Date.Date;
        Regex regex = new Regex("[^0-9,-]");
        dateTimeString = regex.Replace(dateTimeString, "");
        string[] dateFraction = dateTimeString.Split("-");
        dateTimeString = dateFraction[2] + "-" + dateFraction[1] + "-" + dateFraction[0];
        string portCode = LogbookXmlHelper.GetArrivalHarbourCode(record);
        string portName = SQL.GetRealPortNameFromLocode(portCode);

        StringBuilder outputText = new StringBuilder();
        string localTime = ShowLocalDateTime(dateTimeString, Date.Hour, Date.Minute);
        outputText.Append($"Ankomst: {localTime} til {portName} ({portCode})");
        return outputText.ToString();
    }
    /// <summary>
    /// SET, GET and BOTH choose the text for setting passive gear, catching with passive gear and
    /// catching with active gear. Any other CatchOperation returns an empty string.
    /// </summary>
    private static string displayCatchPart(Elog.Interfaces.IModel SQL, XElement record)
    {
        XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
        DateTimeRecord Date = LogbookXmlHelper.GetCatchDateTimeRecord(record);
        string dateTimeString = Date.Date;
        Regex regex = new Regex("[^0-9,-]");
        dateTimeString = regex.Replace(dateTimeString, "");
        string[] dateFraction = dateTimeString.Split("-");
        dateTimeString = dateFraction[2] + "-" + dateFraction[1] + "-" + dateFraction[0];
        StringBuilder outputText = new StringBuilder();
        string localTime = ShowLocalDateTime(dateTimeString, Date.Hour, Date.Minute);
        if (record.Descendants(ns + "CatchOperation").First().Value == "SET")
            outputText.Append($"Udsætning af passive redskaber: {localTime} ");
        else if (record.Descendants(ns + "CatchOperation").First().Value == "GET")
            outputText.Append($"Fangst med passive redskaber: {localTime} ");
        else if (record.Descendants(ns + "CatchOperation").First().Value == "BOTH")
            outputText.Append($"Fangst med aktive redskaber: {localTime} ");
        return outputText.ToString();
    }
    /// <summary>
    /// Shows only the label and local time of the final delivery, with a trailing space.
    /// </summary>
    private static string displayFinalDeliveryPart(Elog.Interfaces.IModel SQL, XElement record)
    {
        DateTimeRecord Date = LogbookXmlHelper.GetFinalDeliveryDateTimeRecord(record);
        string dateTimeString = Date.Date;
        Regex regex = new Regex("[^0-9,-]");
        dateTimeString = regex.Replace(dateTimeString, "");
        string[] dateFraction = dateTimeString.Split("-");
        dateTimeString = dateFraction[2] + "-" + dateFraction[1] + "-" + dateFraction[0];
        StringBuilder outputText = new StringBuilder();
        string localTime = ShowLocalDateTime(dateTimeString, Date.Hour, Date.Minute);
        outputText.Append($"Endelig aflevering: {localTime} ");
        return outputText.ToString();
    }
    /// <summary>
    /// Returns only the local time of EventDateTime; DisplayLogbook adds the at-sea or in-port
    /// prefix.
    /// </summary>
    private static string displayInspectionPart(Elog.Interfaces.IModel SQL, XElement record)
    {
        DateTimeRecord Date = LogbookXmlHelper.GetEventDateTimeRecord(record, "EventDateTime");
        string dateTimeString = Date.Date;
        Regex regex = new Regex("[^0-9,-]");
        dateTimeString = regex.Replace(dateTimeString, "");
        string[] dateFraction = dateTimeString.Split("-");
        dateTimeString = dateFraction[2] + "-" + dateFraction[1] + "-" + dateFraction[0];
        string localTime = ShowLocalDateTime(dateTimeString, Date.Hour, Date.Minute);
        return localTime;
    }
    /// <summary>
    /// A general form of the date step, used by the hail branches with the name of whichever
    /// date-time element they choose.
    /// </summary>
    private static string displayEventDateTime(XElement record, string DateTimeRecord)
    {
        var Date = LogbookXmlHelper.GetEventDateTimeRecord(record, DateTimeRecord);
        string dateTimeString = Date.Date;
        Regex regex = new Regex("[^0-9,-]");
        dateTimeString = regex.Replace(dateTimeString, "");
        string[] dateFraction = dateTimeString.Split("-");
        dateTimeString = dateFraction[2] + "-" + dateFraction[1] + "-" + dateFraction[0];
        string localTime = ShowLocalDateTime(dateTimeString, Date.Hour, Date.Minute);
        return localTime;
    }
    /// <summary>
    /// Adds one row with columns image, text, sequence number, send status and record type, so the
    /// grid must define five columns in that order.
    /// </summary>
    public static void AddToDeclGrid(DataGridView declGrid, string content, string SeqNo, SendStatus sendStatus, RecordTypes recordType, string LastHailStatus)
    {
        Bitmap img = null;

        switch (sendStatus)
        {
            // Sent has no case here, so such rows get a null image.
            case SendStatus.NotSent:
                img = Resources.declNotSend;
                break;
            case SendStatus.Sending:
                img = Resources.declInTransmitter;
                break;
            case SendStatus.ReceivedAndAck:
                img = Resources.declOK;
                // For acknowledged notifications the external status overrides the icon. WAIT and
                // NO_RESPONSE show awaiting, ACCEPTED shows OK, REJECTED shows rejected, and an
                // empty or other value keeps OK.
                if(recordType == RecordTypes.Notification)
                {
                    switch (LastHailStatus)
                    {
                        case "WAIT":
                            img = Resources.declAwaitingExternal;
                            break;
                        case "NO_RESPONSE":
                            img = Resources.declAwaitingExternal;
                            break;
                        case "ACCEPTED":
                            img = Resources.declOK;
                            break;
                        case "REJECTED":
                            img = Resources.declRejected;
                            break;
                    }
                    
                }
                break;
        }

        declGrid.Rows.Add(new object[] { img, content, SeqNo, sendStatus, recordType });
        
    }
    /// <summary>
    /// Returns the Danish label for a record type, and an empty string for any type not listed.
    /// </summary>
    public static string GetRecordTypeDescription(RecordTypes RecType)
    {
        string desc = "";
        switch (RecType)
        {
            case RecordTypes.Departure:
                desc = "Afrejse";
                break;
            case RecordTypes.Catch:
                desc = "Fangst";
                break;
            case RecordTypes.PriorNotificationOfReturn1:
                desc = "Melding foreløbig ankomst";
                break;
            case RecordTypes.PriorNotificationOfReturn2:
                desc = "Melding endelig ankomst";
                break;
            case RecordTypes.Arrival:
                desc = "Ankomst";
                break;
            case RecordTypes.FinalDelivery:
                desc = "Endelig aflevering";
                break;
            case RecordTypes.Inspection:
                desc = "Inspektion";
                break;
            case RecordTypes.Notification:
                desc = "Melding";
                break;
            case RecordTypes.StandardMessage:
                desc = "Standard besked";
                break;
        }
        return desc;
    }
}
