/*
 * Loads, queries and rewrites an electronic logbook kept as XML in the folder
 * FolderInfo.CurrentLogBook, by default the file currentlogbook.xml read as ISO-8859-1. Most
 * queries either take an XElement from the caller or call Connect to parse a fresh copy from disk,
 * so edits to a loaded tree reach the file only through the Save methods. Records are Record
 * elements keyed by a numeric SequenceNo; a correction links the old record to the new one through
 * ReplacedBySequenceNo and the new one back through ReplacesSequenceNo, and many methods walk
 * those chains to reach the first or latest version. Date-times are stored as Date, Hour and
 * Minute children in UTC and turned into local time before being shown in ucDateTime controls,
 * while a static list collects the sequence numbers passed while resolving chains.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

namespace Elog.Classes
{
    /// <summary>
    /// Holds only static members and one static field, so every caller shares the same
    /// occupied-sequence list.
    /// </summary>
    public class LogbookXmlHelper
    {
        /// <summary>
        /// Filled by addToOccupiedSeqNoList while GetValidRecord and FindRecord follow replacement
        /// chains, and emptied only by ClearOccupiedSeqNoList; it stays null until one of those
        /// runs, so OccupiedSequenceNo can hand back null.
        /// </summary>
        private static List<string> occupiedSeqNoList;

        /// <summary>
        /// Picks currentlogbook.xml when no name is given, otherwise the given name in the same
        /// folder, and returns the parsed root; it returns null both when the file is missing and
        /// when reading or parsing throws, so a caller cannot tell the two apart.
        /// </summary>
        public static XElement Connect(string LogbookFile = null)
        {
            XElement xmlFile = null;
            string fileName = "";
            if (LogbookFile == null)
                fileName = Path.Combine(FolderInfo.CurrentLogBook, $"currentlogbook.xml");
            else
                fileName = Path.Combine(FolderInfo.CurrentLogBook, $"{LogbookFile}");

            if (File.Exists(fileName) == true)
            {
                try
                {
                    // Because the text goes through a StreamReader, characters are decoded as
                    // ISO-8859-1 whatever encoding the XML declaration names.
                    using (StreamReader sr = new StreamReader(fileName, Encoding.GetEncoding("iso-8859-1")))
                    {
                        xmlFile = XElement.Load(sr);
                    }
                }
                catch (Exception ex)
                {
                    string s = ex.Message;
                }
            }
            else
                Debug.WriteLine("Path doesnt exist " + fileName);

            return xmlFile;
        }

        /// <summary>
        /// Same path choice and null-on-failure rule as Connect, but the file is read inside
        /// Task.Run; the lambda writes the captured xml variable, which is read only after the
        /// await completes, and exceptions are swallowed.
        /// </summary>
        [SuppressMessage("Mindre brugte...", "HAA001:Method is not used anywhere in source code", Justification = "Often used with EU or NAFO")]
        public static async Task<XElement> ConnectAsync(string LogbookFile = null)
        {
            XElement xml = null;

            string path = "";
            if (LogbookFile == null)
                path = Path.Combine(FolderInfo.CurrentLogBook, $"currentlogbook.xml");
            else
                path = Path.Combine(FolderInfo.CurrentLogBook, $"{LogbookFile}");

            await Task.Run(() =>
            {
                if (File.Exists(path))
                {
                    try
                    {
                        using (StreamReader sr = new StreamReader(path, Encoding.GetEncoding("iso-8859-1")))
                        {
                            xml = XElement.Load(sr);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

            });
            return xml;
        }

        /// <summary>
        /// Overwrites currentlogbook.xml with the whole tree; exceptions are caught and dropped, so
        /// a failed save reports nothing to the caller.
        /// </summary>
        public static void SaveLogBookXml(XElement myXml)
        {
            string path = Path.Combine(FolderInfo.CurrentLogBook, $"currentlogbook.xml");
            try
            {
                myXml.Save(path);
            }
            catch (Exception ex)
            {
                string s = ex.Message;
            }
        }

        /// <summary>
        /// Saves under a caller-chosen name in the logbook folder; Path.Combine returns fileName
        /// unchanged when it is a rooted path, and errors are swallowed as in SaveLogBookXml.
        /// </summary>
        public static void SaveLogBookXmlAs(string fileName, XElement myXml)
        {
            string path = Path.Combine(FolderInfo.CurrentLogBook, fileName);
            try
            {
                myXml.Save(path);
            }
            catch (Exception ex)
            {
                string s = ex.Message;
            }
        }

        /// <summary>
        /// File.Delete does not throw for an absent file, and any other failure, such as a locked
        /// file, is swallowed, so this call never reports an error.
        /// </summary>
        public static void DeleteLogBookXml()
        {
            string path = Path.Combine(FolderInfo.CurrentLogBook, $"currentlogbook.xml");
            try
            {
                File.Delete(path);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Same as DeleteLogBookXml for a named file in the logbook folder.
        /// </summary>
        public static void DeleteLogBookXmlfromFileName(string fileName)
        {
            string path = Path.Combine(FolderInfo.CurrentLogBook, fileName);
            try
            {
                File.Delete(path);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Probes by opening the file for writing and closing it at once: an IOException such as a
        /// sharing violation means locked, while a missing folder or any other exception means not
        /// locked. File.OpenWrite uses OpenOrCreate, so probing a missing file in an existing
        /// folder creates it empty.
        /// </summary>
        private static Boolean IsLocked(string path)
        {
            try
            {
                using (FileStream tmp = File.OpenWrite(path))
                {
                    tmp.Close();
                }
            }
            catch (DirectoryNotFoundException)
            {
                // This handler must stay above the IOException one, because
                // DirectoryNotFoundException derives from IOException and would otherwise be
                // reported as locked.
                return false;
            }
            catch (IOException)
            {
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            return false;
        }
        /// <summary>
        /// Unlike the XElement overload, exceptions from this save reach the caller.
        /// </summary>
        public static void SaveLogBookXml(XmlDocument myXml)
        {
            myXml.Save(Path.Combine(FolderInfo.CurrentLogBook, $"currentlogbook.xml"));
        }

        /// <summary>
        /// Declared async void, so callers cannot await the write or catch its exceptions. It
        /// blocks the calling thread in 2 ms sleeps until IsLocked reports the file free, then
        /// FileMode.Create truncates the file before SaveAsync writes the tree.
        /// </summary>
        public static async void SaveLogBookXmlAsync(XElement myXml)
        {

            string thePath = Path.Combine(FolderInfo.CurrentLogBook, $"currentlogbook.xml");
            while (IsLocked(thePath))
            {
                Thread.Sleep(2);
            }

            using (FileStream fs = new System.IO.FileStream(thePath, FileMode.Create))
            {
                await myXml.SaveAsync(fs, SaveOptions.None, CancellationToken.None);
            }
        }

        /// <summary>
        /// Loads the current logbook and returns true when any Record has "XNE" as its first
        /// ForwardNation and "XCE" as its first HailMessageType; each Any() check guards the
        /// First() after it, so a record lacking either element simply fails the test. Expects the
        /// current logbook to load.
        /// </summary>
        public static bool IndsejlingExists()
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement xmlRecord = LogbookXmlHelper.Connect();
            if (xmlRecord.Descendants(ns + "Record").Any(
                i => i.Descendants(ns + "ForwardNation").Any() && i.Descendants(ns + "ForwardNation").First().Value == "XNE"
                && i.Descendants(ns + "HailMessageType").Any() && i.Descendants(ns + "HailMessageType").First().Value == "XCE"))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Same test as IndsejlingExists with ForwardNation "XEU" and HailMessageType "COE".
        /// </summary>
        internal static bool IndsejlingExistsForEU()
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement xmlRecord = LogbookXmlHelper.Connect();
            if (xmlRecord.Descendants(ns + "Record").Any(
                i => i.Descendants(ns + "ForwardNation").Any() && i.Descendants(ns + "ForwardNation").First().Value == "XEU"
                && i.Descendants(ns + "HailMessageType").Any() && i.Descendants(ns + "HailMessageType").First().Value == "COE"))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Same test as IndsejlingExists with ForwardNation "NOR" and HailMessageType "FVI".
        /// </summary>
        public static bool IndsejlingExistsForNOR()
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement xmlRecord = LogbookXmlHelper.Connect();
            if (xmlRecord.Descendants(ns + "Record").Any(
                i => i.Descendants(ns + "ForwardNation").Any() && i.Descendants(ns + "ForwardNation").First().Value == "NOR"
                && i.Descendants(ns + "HailMessageType").Any() && i.Descendants(ns + "HailMessageType").First().Value == "FVI"))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Same test as IndsejlingExists with ForwardNation "NAF" and HailMessageType "ACE".
        /// </summary>
        public static bool IndsejlingExistsForNAFO()
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement xmlRecord = LogbookXmlHelper.Connect();
            if (xmlRecord.Descendants(ns + "Record").Any(
                i => i.Descendants(ns + "ForwardNation").Any() && i.Descendants(ns + "ForwardNation").First().Value == "NAF"
                && i.Descendants(ns + "HailMessageType").Any() && i.Descendants(ns + "HailMessageType").First().Value == "ACE"))
                return true;
            else
                return false;
        }
        /// <summary>
        /// Adds a third condition to the pattern of IndsejlingExists: the first NationCode must be
        /// "INT", the first ForwardNation "XNE" and the first HailMessageType "XCT".
        /// </summary>
        public static bool IndsejlingExistsForNEAFC()
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement xmlRecord = LogbookXmlHelper.Connect();
            if (xmlRecord.Descendants(ns + "Record").Any(
                i => i.Descendants(ns + "NationCode").Any() && i.Descendants(ns + "NationCode").First().Value == "INT"
                && i.Descendants(ns + "ForwardNation").Any() && i.Descendants(ns + "ForwardNation").First().Value == "XNE"
                && i.Descendants(ns + "HailMessageType").Any() && i.Descendants(ns + "HailMessageType").First().Value == "XCT"))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Gathers records in four passes by content type, Departure, Catch, StandardMessage and
        /// Arrival, handing each group to AddResultList, so the result is grouped by type rather
        /// than in file order, a record holding two of these types can appear twice, and records
        /// with none of them are left out.
        /// </summary>
        [SuppressMessage("Mindre brugte...", "HAA001:Method is not used anywhere in source code", Justification = "Replaced by other method.")]
        public static List<XElement> GetLogBookHistoricallyOLD()
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement xml = LogbookXmlHelper.Connect();
            List<XElement> resultElements = new List<XElement>();

            List<XElement> PQ = xml.Descendants(ns + "Record").Where(x => x.Descendants(ns + "Departure").Any()).ToList();
            AddResultList(resultElements, PQ);

            PQ = xml.Descendants(ns + "Record").Where(x => x.Descendants(ns + "Catch").Any()).ToList();
            AddResultList(resultElements, PQ);

            PQ = xml.Descendants(ns + "Record").Where(x => x.Descendants(ns + "StandardMessage").Any()).ToList();
            AddResultList(resultElements, PQ);

            PQ = xml.Descendants(ns + "Record").Where(x => x.Descendants(ns + "Arrival").Any()).ToList();
            AddResultList(resultElements, PQ);

            return resultElements;
        }

        /// <summary>
        /// Returns every record once, in file order, except that a replaced record is emitted
        /// together with its whole replacement chain at the position of its first member.
        /// accountedFor holds each SequenceNo already emitted, which is how later chain members and
        /// repeats are skipped. Example: records 1 (replaced by 3), 2, and 3 (replaces 1) give 1,
        /// 3, 2: record 1 yields the chain [1, 3], both are added and marked, 2 is added plainly,
        /// and 3 is skipped as already accounted for.
        /// </summary>
        public static List<XElement> GetLogBookHistorically(XElement _logbook = null)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

            XElement xml = null;
            // A caller-supplied tree is used as is; otherwise the current logbook is loaded from
            // disk and must exist.
            if (_logbook != null)
                xml = _logbook;
            else
                xml = LogbookXmlHelper.Connect();

            List<XElement> resultElements = new List<XElement>();
            List<string> accountedFor = new List<string>();

            List<XElement> RecordList = xml.Descendants(ns + "Record").ToList();
            foreach (var record in RecordList)
            {
                if (record.Descendants(ns + "ReplacedBySequenceNo").Any())
                {
                    // Only the local names of these elements matter: they are compared by
                    // LocalName with the record's children, so their lack of a namespace makes no
                    // difference.
                    List<XElement> elementNames = new List<XElement>()
                    {
                        new XElement("Departure"),
                        new XElement("Catch"),
                        new XElement("StandardMessage"),
                        new XElement("Inspection"),
                        new XElement("Arrival"),
                        new XElement("HailMessage"),
                        new XElement("FinalDelivery")
                    };
                    // Only direct children of the record are checked, so a type element nested
                    // deeper does not start a chain.
                    foreach (var element in record.Elements())
                    {
                        var myName = element.Name.LocalName;
                        XElement tmp = elementNames.Find(i => i.Name.LocalName == myName);
                        if (tmp != null)
                        {
                            // der er fundet en matchning
                            var theList = FindLinkedList(myName, record, RecordList);

                            // The chain always starts with the record itself, so it is never
                            // empty; the value goes to the debug output only.
                            Debug.WriteLine(theList.Descendants(ns + "SequenceNo").First().Value);

                            // A chain is taken whole or not at all: if any member was already
                            // emitted, none of it is added again.
                            if (!theList.Any(i => i != null && accountedFor.Contains(i.Descendants(ns + "SequenceNo").First().Value)))
                            {
                                AddResultList(resultElements, theList);

                                foreach (XElement el in theList)
                                {
                                    accountedFor.Add(el.Descendants(ns + "SequenceNo").First().Value);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A record outside any chain is added unless a chain emitted it earlier.
                    if (!accountedFor.Contains(record.Descendants(ns + "SequenceNo").First().Value))
                    {
                        resultElements.Add(record);
                        accountedFor.Add(record.Descendants(ns + "SequenceNo").First().Value);
                    }
                }
            }
            return resultElements;
        }

        /// <summary>
        /// For each element of lst1, a replaced element is added (unless its SequenceNo is already
        /// among the results) followed by its direct replacement, but only when that replacement is
        /// also in lst1; an element that replaces another is never added on its own, and one with
        /// neither link is added directly. Example with the chain [1, 3, 5], where 1 is replaced by
        /// 3 and 3 by 5: element 1 adds 1 and 3, element 3 finds 3 already present and adds only 5,
        /// and element 5 is skipped, giving 1, 3, 5.
        /// </summary>
        private static void AddResultList(List<XElement> resultElements, IEnumerable<XElement> lst1)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            List<XElement> resultElements2 = lst1.ToList();
            for (int i = 0; i < resultElements2.Count; i++)
            {
                XElement element = resultElements2.ToList()[i];
                string seqNo = element.Descendants(ns + "SequenceNo").First().Value;
                if (element.Descendants(ns + "ReplacedBySequenceNo").Any())
                {
                    string newSeqNo = element.Descendants(ns + "ReplacedBySequenceNo").First().Value;
                    // The replacement is looked up only inside lst1, so a replaced element whose
                    // successor is outside the list is dropped altogether.
                    XElement item = resultElements2.Find(x => x != null && x.Descendants(ns + "SequenceNo").First().Value == newSeqNo);
                    if (item != null)
                    {
                        // Descendants on the result list searches inside the records already
                        // added, which is how a record appended earlier as another's replacement
                        // is not added a second time.
                        if (!resultElements.Descendants(ns + "SequenceNo").Any(x => x.Value == seqNo))
                            resultElements.Add(element);
                        resultElements.Add(item);
                    }
                }
                else
                {
                    if (!element.Descendants(ns + "ReplacesSequenceNo").Any())
                        resultElements.Add(element);
                }
            }
        }


        /// <summary>
        /// Yields source first, then follows ReplacedBySequenceNo from record to record through
        /// RecordList until a record has no such link or its successor is not found. Example: 1
        /// replaced by 3 and 3 replaced by 5 yields 1, 3, 5. Being an iterator, the walk runs only
        /// as the caller enumerates.
        /// </summary>
        private static IEnumerable<XElement> FindLinkedList(string Name, XElement source, List<XElement> RecordList)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement elem = source;
            yield return source;

            while (elem != null)
            {
                if (elem.Descendants(ns + "ReplacedBySequenceNo").Any())
                {
                    // source is moved to the record just found at the end of each pass, so the
                    // ReplacedBySequenceNo read here is always that of the latest chain member.
                    elem = RecordList.Find(I => I.Descendants(ns + "SequenceNo").First().Value ==
                    source.Descendants(ns + "ReplacedBySequenceNo").First().Value);

                    if (elem != null)
                        yield return elem;
                }
                else
                    elem = null;

                source = elem;
            }
        }

        /// <summary>
        /// Returns the text of the first element named tagName in the logbook namespace anywhere in
        /// the tree, or null when the tree cannot be loaded or has no such element; for an element
        /// with children, Value joins all descendant text.
        /// </summary>
        public static string LoadXmlTag(string tagName, XElement myXml = null)
        {
            // henter en tag værdi ud fra Xml

            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement xml = null;
            if (myXml == null)
                xml = LogbookXmlHelper.Connect();
            else
                xml = myXml;
            if (xml == null)
                return null;
            else
            if (xml.Descendants(ns + tagName).FirstOrDefault() != null)
                return xml.Descendants(ns + tagName).FirstOrDefault().Value;
            else
                return null;
        }

        /// <summary>
        /// Same lookup as LoadXmlTag, always against the file on disk.
        /// </summary>
        public static string LoadXmlTagOLD(string tagName)
        {
            // henter en tag værdi ud fra Xml

            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement xml = LogbookXmlHelper.Connect();
            if (xml == null)
                return null;
            else
            if (xml.Descendants(ns + tagName).FirstOrDefault() != null)
                return xml.Descendants(ns + tagName).FirstOrDefault().Value;
            else
                return null;
        }

        /// <summary>
        /// Takes the first AnticipatedActivity value, or an empty string when there is none, and
        /// defers to the string overload; a null tree means no fishing.
        /// </summary>
        public static bool AktivitetFiskeriTilladt(XElement _xml)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            if (_xml == null)
            {
                return false;
            }
            else
            {
                string act = "";
                if (_xml.Descendants(ns + "AnticipatedActivity").Any())
                {
                    act = _xml.Descendants(ns + "AnticipatedActivity").First().Value.ToString();
                }
                return AktivitetFiskeriTilladt(act);
            }
        }
        /// <summary>
        /// An empty code returns false without loading reference data; otherwise a new Model loads
        /// all fishing activities on every call and the activity is looked up by Kode, counting as
        /// allowed only when its Fiskeri value is exactly "J".
        /// </summary>
        public static bool AktivitetFiskeriTilladt(string act)
        {
            if (act == "")
            {
                return false;
            }
            else
            {
                Model model = new Model();
                List<FiskeriAktivitet> aktiviteter = model.GetAllFishingActivities();
                FiskeriAktivitet currentActivity = aktiviteter.Find(x => x.Kode == act);
                return currentActivity?.Fiskeri == "J"; // an activity the reference data lacks allows no fishing
            }
        }

        /// <summary>
        /// Connect treats logbookfile as a name inside the logbook folder; if that file is missing
        /// the tree is null and the overload returns false.
        /// </summary>
        public static bool AktivitetLerkTilladt(string logbookfile)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement xml = LogbookXmlHelper.Connect(logbookfile);
            return AktivitetLerkTilladt(xml);
        }

        /// <summary>
        /// Same lookup as AktivitetFiskeriTilladt, but the flag tested is Lerk; an unknown code
        /// gives null through ?. and so false.
        /// </summary>
        public static bool AktivitetLerkTilladt(XElement _xml)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            if (_xml == null)
            {
                return false;
            }
            else
            {
                string act = "";
                if (_xml.Descendants(ns + "AnticipatedActivity").Any())
                {
                    act = _xml.Descendants(ns + "AnticipatedActivity").First().Value.ToString();
                }
                if (act == "")
                {
                    return false;
                }
                else
                {
                    Model model = new Model();
                    List<FiskeriAktivitet> aktiviteter = model.GetAllFishingActivities();
                    FiskeriAktivitet currentActivity = aktiviteter.Find(x => x.Kode == act);
                    return currentActivity?.Lerk == "J";
                }
            }
        }

        /// <summary>
        /// Looks only at the record holding the first Arrival element, which FindArrivalRecord
        /// copies under a new root, and returns true as soon as one of its DetailCollections has
        /// "LAN" as its first ActionType. The tree must contain an Arrival, because
        /// FindArrivalRecord uses First().
        /// </summary>
        public static bool HarLandetFangst(XElement _xml)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

            XElement myrecord = FindArrivalRecord(_xml);

            bool retval = false;
            foreach (var item in myrecord.Descendants(ns + "DetailCollection").ToList())
            {
                if (item.Descendants(ns + "ActionType").First().Value.ToString() == "LAN")
                {
                    retval = true;
                    break;
                }
            }
            return retval;
        }

        /// <summary>
        /// Builds the on-board list from the DetailCollections of the Departure record with the
        /// highest SequenceNo, numbering Id from 0 in document order, then MergeFromCatch adds the
        /// catches. That merge reads Catch records from currentlogbook.xml on disk rather than from
        /// _xml. arrivalAlreadyThere stays false here, so the merge always runs.
        /// </summary>
        public static List<OnBoardCatch> OnBoardCatches(XElement _xml, XNamespace ns)
        {
            /** VIGTIGT
             !!! Begyndelsesbeholdning er den nyeste Pageno fra det seneste departure-message.
             !!! De nye fiskerier kan aldrig have noget du har fisket onboard. Derfor skal disse retter have 0 i begyndelsesbeholdningen.
             */

            bool arrivalAlreadyThere = false;

            List<XElement> detailCollection = GetMostRecentOnboardCatchDetailCollection(_xml, ns);
            List<OnBoardCatch> onboardCatch = new List<OnBoardCatch>();
            int ID = 0;
            foreach (XElement det in detailCollection)
            {
                string antal = "";
                if (det.Descendants(ns + "Count").Any())
                    antal = det.Descendants(ns + "Count").First().Value;

                // Each DetailCollection must carry ActionType, CatchProperty, NationCode,
                // SpeciesCode, CatchAreaName, Weight and PageNo, because each is read with
                // First(); only Count is optional and becomes 0 when absent. Weight is parsed with
                // en-US, so "12.5" means 12.5 kg whatever the machine's culture.
                OnBoardCatch oBC = new OnBoardCatch
                {
                    Id = ID,
                    ActionType = det.Descendants(ns + "ActionType").First().Value,
                    Antal = antal == "" ? 0 : Convert.ToInt32(det.Descendants(ns + "Count").First().Value),
                    BMS = det.Descendants(ns + "CatchProperty").First().Value == "BMS",
                    EEZ = det.Descendants(ns + "NationCode").First().Value,
                    FAOKode = det.Descendants(ns + "SpeciesCode").First().Value,
                    Farvand = det.Descendants(ns + "CatchAreaName").First().Value,
                    Kg = Convert.ToDecimal(det.Descendants(ns + "Weight").First().Value, new CultureInfo("en-US")),
                    LogbldNr = det.Descendants(ns + "PageNo").First().Value
                };
                onboardCatch.Add(oBC);
                ID++;
            }

            return MergeFromCatch(onboardCatch, arrivalAlreadyThere);
        }

        /// <summary>
        /// Takes the Departure record with the highest numeric SequenceNo, so "10" beats "9", and
        /// returns its DetailCollection elements; the tree must hold at least one Departure record.
        /// </summary>
        public static List<XElement> GetMostRecentOnboardCatchDetailCollection(XElement xml, XNamespace ns)
        {
            List<XElement> detcoll = xml.Descendants(ns + "Record").Where(record => record.Descendants(ns + "Departure").Any()).
                OrderByDescending(record => Convert.ToInt32(record.Descendants(ns + "SequenceNo").FirstOrDefault().Value)).FirstOrDefault().Descendants(ns + "DetailCollection").ToList();
            return detcoll;
        }

        /// <summary>
        /// Keeps only Catch elements with Details whose parent has no ReplacedBySequenceNo, so each
        /// corrected catch counts only in its newest version, and ignores Details whose
        /// DiscardRecord is "J". Each remaining Detail is matched on species, area, nation and BMS
        /// flag: a match gets its Kg and Antal increased, otherwise a new ONB entry with SequenceNo
        /// 0 is appended. Example: an entry at 100 kg plus a matching Detail weighing "25.5" ends
        /// at 125.5 kg.
        /// </summary>
        private static List<OnBoardCatch> MergeFromCatch(List<OnBoardCatch> onboardCatch, bool arrivalAlreadyThere)
        {
            //F1: Hvis der er catch-records til stede, skal de gå forud for alt.

            XElement xml = LogbookXmlHelper.Connect();
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            List<XElement> allRespectiveRecds = xml.Descendants(ns + "Catch").Where(r => r.Descendants(ns + "Detail").Any() && r.Parent.Descendants(ns + "ReplacedBySequenceNo").Any() == false).ToList();
            if (allRespectiveRecds.Count > 0)
            {
                // Every Detail must contain DiscardRecord, since it is read with First().
                List<XElement> theElems = allRespectiveRecds.Descendants(ns + "Detail").Where(j => j.Descendants(ns + "DiscardRecord").First().Value != "J").ToList();
                List<OnBoardCatch> NewOnBoardCatch = new List<OnBoardCatch>();
                foreach (XElement elem in theElems)
                {
                    // Area and nation come from the first CatchAreaName and NationCode under the
                    // Detail's parent, so every Detail sharing a parent gets the same values.
                    string catchAreaName = elem.Parent.Descendants(ns + "CatchAreaName").FirstOrDefault().Value;
                    string speciesCode = elem.Descendants(ns + "SpeciesCode").First().Value;
                    string nationCode = elem.Parent.Descendants(ns + "NationCode").FirstOrDefault().Value;
                    bool cp = elem.Descendants(ns + "CatchProperty").First().Value == "BMS";
                    string kg = elem.Descendants(ns + "Weight").First().Value;
                    string antal = elem.Descendants(ns + "Count").Any() ? elem.Descendants(ns + "Count").First().Value : "0";

                    if (arrivalAlreadyThere == false)
                    {
                        OnBoardCatch catchFound = onboardCatch.Find(i => i.FAOKode == speciesCode && i.Farvand == catchAreaName && i.EEZ == nationCode && i.BMS == cp);
                        if (catchFound != null)
                        {
                            // hvis den allerede findes opdateres mængden med mængden i Mit-Fiskeri.
                            catchFound.Kg += Convert.ToDecimal(kg, new CultureInfo("en-US"));
                            // Count is "0" when missing, so the addition then changes nothing.
                            if (antal.Trim().Length > 0)
                                catchFound.Antal += Convert.ToInt32(antal, new CultureInfo("en-US"));
                        }
                        else
                        {
                            if (antal.Trim().Length == 0) antal = "0";
                            var newOnBoardCatch = new OnBoardCatch
                            {
                                FAOKode = speciesCode,
                                Farvand = catchAreaName,
                                EEZ = nationCode,
                                BMS = cp,
                                Kg = Convert.ToDecimal(kg, new CultureInfo("en-US")),
                                Antal = Convert.ToInt32(antal, new CultureInfo("en-US")),
                                ActionType = "ONB",
                                SequenceNo = 0
                            };
                            onboardCatch.Add(newOnBoardCatch);
                            NewOnBoardCatch.Add(newOnBoardCatch);
                        }
                    }
                }
            }

            return onboardCatch;
        }
        /// <summary>
        /// Returns the first HarbourName under an ArrivalHarbour; null when no tree can be loaded,
        /// and an empty string when the tree has no ArrivalHarbour.
        /// </summary>
        public static string GetArrivalHarbour(XElement record = null)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement rec = null;
            if (record == null)
                rec = LogbookXmlHelper.Connect();
            else
                rec = record;
            if (rec == null)
                return null;
            else
              if (rec.Descendants(ns + "ArrivalHarbour").Any())
            {
                return rec.Descendants(ns + "ArrivalHarbour").Descendants(ns + "HarbourName").FirstOrDefault().Value;
            }
            else
                return String.Empty;
        }
        /// <summary>
        /// Returns the SequenceNo of the first Departure record in file order, or null when the
        /// file cannot be loaded or has no Departure record.
        /// </summary>
        public static string GetDepartureSequenceNo()
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement xml = LogbookXmlHelper.Connect();

            if (xml == null)
                return null;
            else
            {
                XElement rec = xml.Descendants(ns + "Record").Where(i => i.Descendants(ns + "Departure").Any()).FirstOrDefault();
                return rec != null ? rec.Descendants(ns + "SequenceNo").First().Value : null;
            }
        }

        /// <summary>
        /// Returns the first SequenceNo anywhere inside myRecord.
        /// </summary>
        public static string GetSequenceNoByRecord(XElement myRecord)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            string seqNo = "";
            seqNo = myRecord.Descendants(ns + "SequenceNo").FirstOrDefault().Value;
            return seqNo;
        }


        /// <summary>
        /// A record with neither link is returned as is, and so is one that only replaces another.
        /// For a replaced record, the successor's number is added to the shared occupied list and
        /// FindRecord resolves it from the record's parent, returning the last version, or null if
        /// the successor does not carry ReplacesSequenceNo.
        /// </summary>
        [SuppressMessage("Mindre brugte...", "HAA001:Method is not used anywhere in source code", Justification = "Often used to check validy of record")]
        public static XElement GetValidRecord(XElement record)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            if (!record.Descendants(ns + "ReplacedBySequenceNo").Any()
                && !record.Descendants(ns + "ReplacesSequenceNo").Any())
            {
                return record;
            }
            else
            {
                if (record.Descendants(ns + "ReplacedBySequenceNo").Any())
                {
                    string SeqNo = record.Descendants(ns + "ReplacedBySequenceNo").FirstOrDefault().Value;
                    addToOccupiedSeqNoList(SeqNo);
                    XElement result = FindRecord(record.Parent, SeqNo);
                    return result;
                }
            }
            return record;
        }
        /// <summary>
        /// Follows ReplacesSequenceNo backwards to the earliest version and returns its number;
        /// when the logbook has no ReplacesSequenceNo at all, the input comes back unchanged.
        /// Example: 5 replaces 3 and 3 replaces 1, so "5" leads to "3", then to "1", which replaces
        /// nothing, and "1" is returned. Every number reached must exist as a record, since the
        /// record found is queried directly.
        /// </summary>
        public static string GetOriginalSequenceNo(string sequenceNo, XElement currentLogbook, XNamespace ns)
        {
            if (!currentLogbook.Descendants(ns + "ReplacesSequenceNo").Any())
            {
                return sequenceNo;
            }
            else
            {
                string returnI = null;
                object i = sequenceNo.ToString();
                while (i != null)
                {
                    returnI = (string)i;
                    XElement record = GetRecordWithSequenceNo(i.ToString(), currentLogbook, ns);

                    XElement r = record.Descendants(ns + "ReplacesSequenceNo").FirstOrDefault();
                    i = r?.Value;
                }
                return returnI;
            }
        }

        /// <summary>
        /// Returns the first element named tagName inside record, or null.
        /// </summary>
        public static XElement GetTagFromRecord(string tagName, XElement record, XNamespace ns)
        {
            return record.Descendants(ns + tagName).FirstOrDefault();
        }

        /// <summary>
        /// The record must contain a Status element, as First() is used.
        /// </summary>
        public static string GetStatusOfRecord(XElement record, XNamespace ns)
        {
            return record.Descendants(ns + "Status").First().Value;
        }
        /// <summary>
        /// Reads the file, parses every SequenceNo anywhere in it with int.Parse and returns the
        /// highest plus one, e.g. 13 when numbers run from 0 to 12. At least one SequenceNo is
        /// needed, because Max over an empty list throws.
        /// </summary>
        public static int GetNextSequenceNo()
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement xml = LogbookXmlHelper.Connect();
            List<XElement> sequences = xml.Descendants(ns + "SequenceNo").ToList();
            int maxSeq = 0;
            maxSeq = sequences.Max(i => int.Parse(i.Value));
            return maxSeq = maxSeq + 1;
        }
        /// <summary>
        /// Same as GetNextSequenceNo for a tree the caller supplies.
        /// </summary>
        public static int GetNextSequenceNoFromElement(XElement xml)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            List<XElement> sequences = xml.Descendants(ns + "SequenceNo").ToList();
            int maxSeq = 0;
            maxSeq = sequences.Max(i => int.Parse(i.Value));
            return maxSeq = maxSeq + 1;
        }

        /// <summary>
        /// Like GetNextSequenceNo, but returns the highest number itself.
        /// </summary>
        public static int GetCurrentSequenceNo()
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement xml = LogbookXmlHelper.Connect();
            List<XElement> sequences = xml.Descendants(ns + "SequenceNo").ToList();
            int maxSeq = 0;
            maxSeq = sequences.Max(i => int.Parse(i.Value));
            return maxSeq;
        }
        /// <summary>
        /// Call before a new resolution pass so numbers gathered by earlier passes don't linger.
        /// </summary>
        public static void ClearOccupiedSeqNoList()
        {
            occupiedSeqNoList = new List<string>();
        }
        /// <summary>
        /// Creates the list on first use; the same number can be added more than once.
        /// </summary>
        public static void addToOccupiedSeqNoList(string SeqNo)
        {
            if (occupiedSeqNoList == null)
                occupiedSeqNoList = new List<string>();
            occupiedSeqNoList.Add(SeqNo);
        }

        /// <summary>
        /// Returns the shared list itself, so changes made by a caller affect later calls, and null
        /// if nothing has created it yet.
        /// </summary>
        public static List<string> OccupiedSequenceNo()
        {
            return occupiedSeqNoList;
        }

        /// <summary>
        /// Finds the record with SeqNo under parent and returns null if there is none or it lacks
        /// ReplacesSequenceNo. If it is also replaced, the next number is recorded in the occupied
        /// list and the search recurses, so the last version is returned. Example: asking for 3,
        /// where 3 replaces 1 and is replaced by 5, and 5 replaces 3 with no further link, records
        /// "5" and returns record 5.
        /// </summary>
        public static XElement FindRecord(XElement parent, string SeqNo)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement[] recs = parent.Descendants(ns + "Record").ToArray();

            XElement record = recs.Where(j => j.Descendants(ns + "SequenceNo").First().Value == SeqNo).FirstOrDefault();
            if (record != null)
            {
                if (record.Descendants(ns + "ReplacesSequenceNo").Any())
                {
                    if (record.Descendants(ns + "ReplacedBySequenceNo").Any())
                    {
                        string s = record.Descendants(ns + "ReplacedBySequenceNo").First().Value;
                        addToOccupiedSeqNoList(s);
                        return FindRecord(parent, s);
                    }
                    else
                        return record;
                }
                else
                    return null;
            }
            else
                return null;
        }
        /// <summary>
        /// Plain lookup by SequenceNo with no chain handling; null when absent. Every Record must
        /// contain a SequenceNo, since First() reads it.
        /// </summary>
        public static XElement FindRecordPlain(XElement parent, string SeqNo)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            if (parent.Descendants(ns + "Record").Any(r => r.Descendants(ns + "SequenceNo").First().Value == SeqNo))
                return parent.Descendants(ns + "Record").Where(r => r.Descendants(ns + "SequenceNo").First().Value == SeqNo).FirstOrDefault();
            else
            return null;
        }

        /// <summary>
        /// True when any Record contains an Arrival element at any depth.
        /// </summary>
        public static bool HasArrivalRecord(XElement logbook, XNamespace ns)
        {
            return logbook.Descendants(ns + "Record").Descendants(ns + "Arrival").Any();
        }

        /// <summary>
        /// Unlike GetDepartureSequenceNo, this returns an empty string when there is no Arrival
        /// record; null still means the file could not be loaded.
        /// </summary>
        public static string GetArrivalSequenceNo()
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement xml = LogbookXmlHelper.Connect();
            if (xml == null)
                return null;
            else
            {
                XElement rec = xml.Descendants(ns + "Record").Where(i => i.Descendants(ns + "Arrival").Any()).FirstOrDefault();
                return rec != null ? rec.Descendants(ns + "SequenceNo").First().Value : "";
            }
        }

        /// <summary>
        /// Being an iterator, nothing is read until enumeration begins, and the file is loaded
        /// again on each enumeration. It yields the Detail elements under the DetailCollections of
        /// the record numbered "0", which must exist.
        /// </summary>
        public static IEnumerable<XElement> LoadAllDetails()
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement _xml = LogbookXmlHelper.Connect();
            XElement rec = _xml.Descendants(ns + "Record").FirstOrDefault(i => i.Descendants(ns + "SequenceNo").First().Value == "0");
            XElement[] DetailCollection = rec.Descendants(ns + "DetailCollection").Descendants(ns + "Detail").ToArray();

            foreach (XElement elem in DetailCollection)
            {
                yield return elem;
            }
        }

        /// <summary>
        /// Returns every element named tagName in the file, an empty array when there are none, or
        /// null when the file cannot be loaded.
        /// </summary>
        public static XElement[] LoadAllXmlElements(string tagName)
        {
            // henter en tag værdi ud fra Xml

            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement xml = LogbookXmlHelper.Connect();
            if (xml == null)
                return null;
            else
            {
                XElement[] retVal = xml.Descendants(ns + tagName).ToArray();
                return retVal;
            }
        }

        /// <summary>
        /// Collects every Catch element in the file, replaced versions included, and converts each
        /// through ExtractCatchDateTimeList; an unloadable file gives an empty list.
        /// </summary>
        public static List<DateTime> GetListOfCatchDateTimes()
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

            XElement xml = LogbookXmlHelper.Connect();
            if (xml == null)
            {
                return new List<DateTime>();
            }
            else
            {
                List<XElement> rec = xml.Descendants(ns + "Catch").ToList();

                return ExtractCatchDateTimeList(rec);
            }
        }

        /// <summary>
        /// Returns each distinct PageNo value found under DetailCollections in order of first
        /// appearance, since GroupBy keeps the order in which keys are first met; e.g. pages "3",
        /// "3", "4" give "3" and "4". Null means no tree could be loaded.
        /// </summary>
        public static List<string> LoadDetailCollectionsByPageNo(XElement myXml = null)
        {
            // indlæser alle forskellige pageforekomster fundet i DetailCollection

            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement xml = null;
            if (myXml == null)
                xml = LogbookXmlHelper.Connect();
            else
                xml = myXml;
            if (xml == null)
                return null;
            else
            {
                List<XElement> valueElements = xml.Descendants(ns + "DetailCollection").Descendants(ns + "PageNo").GroupBy(p => p.Value).Select(g => g.First()).ToList();
                List<string> result = new List<string>();
                foreach (XElement theElem in valueElements)
                {
                    result.Add(theElem.Value);
                }
                return result;
            }
        }


        /// <summary>
        /// Reads the first DateTime element anywhere in the tree in document order, not one chosen
        /// by record type, plus the first Hour and Minute under a DateTime. The regex keeps only
        /// digits, commas and hyphens, so a date written as yyyy-MM-dd followed by Z loses the Z;
        /// the string becomes "yyyy-MM-dd H:m" and DateTime.Parse reads it with the current
        /// culture, with no UTC conversion.
        /// </summary>
        public static DateTime GetDepartureDateTime(XElement myXml = null)
        {
            // Henter dato og tid på en rapports kaldseventen ud fra currentlogbook.xml dvs. departure
            // hvis nulstilles returneres minimum datum
            DateTime dateTime = new DateTime();

            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement xml = null;
            if (myXml == null)
                xml = LogbookXmlHelper.Connect();
            else
                xml = myXml;
            if (xml == null)
                return dateTime;
            else
            {
                IEnumerable<XElement> DateTimeElement = xml.Descendants(ns + "DateTime");
                string DateString = DateTimeElement.Descendants(ns + "Date").First().Value;

                // remove Z
                Regex rgx = new Regex("[^0-9,-]");
                DateString = rgx.Replace(DateString, "");

                string HourString = xml.Descendants(ns + "DateTime").Descendants(ns + "Hour").First().Value;
                string MinString = xml.Descendants(ns + "DateTime").Descendants(ns + "Minute").First().Value;

                DateString = DateString + " " + HourString + ":" + MinString;

                dateTime = DateTime.Parse(DateString);
                return dateTime;

            }
        }

        /// <summary>
        /// Wraps the Record holding the first Departure in a new ElectronicLogbook root; because
        /// that record already has a parent, LINQ to XML adds a copy, so edits to the result don't
        /// reach _xml. The tree must contain a Departure element.
        /// </summary>
        public static XElement FindDepartureRecord(XElement _xml)
        {
            XElement rec = null;
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            rec = _xml.Descendants(ns + "Departure").First().Parent;
            return new XElement(ns + "ElectronicLogbook", rec);
        }

        /// <summary>
        /// Same as GetArrivalHarbour for the first HarbourName under a DepartureHarbour.
        /// </summary>
        public static string GetDepartureHarbour(XElement record = null)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement rec = null;
            if (record == null)
                rec = LogbookXmlHelper.Connect();
            else
                rec = record;
            if (rec == null)
                return null;
            else
              if (rec.Descendants(ns + "DepartureHarbour").Any())
            {
                return rec.Descendants(ns + "DepartureHarbour").Descendants(ns + "HarbourName").FirstOrDefault().Value;
            }
            else
                return String.Empty;
        }

        /// <summary>
        /// Returns the first HarbourCode under any DepartureHarbour; null when no tree can be
        /// loaded.
        /// </summary>
        public static string GetDepartureHarbourCode(XElement myXml = null)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement xml = null;
            if (myXml == null)
                xml = LogbookXmlHelper.Connect();
            else
                xml = myXml;
            if (xml == null)
                return null;
            else
            {
                IEnumerable<XElement> forhavn;
                if (xml.Descendants(ns + "DepartureHarbour") == null)
                    return null;
                else forhavn = xml.Descendants(ns + "DepartureHarbour");

                return forhavn.Descendants(ns + "HarbourCode").FirstOrDefault().Value.ToString();
            }
        }

        /// <summary>
        /// Same copy-under-a-new-root approach as FindDepartureRecord, for the record holding the
        /// first Arrival element.
        /// </summary>
        public static XElement FindArrivalRecord(XElement _xml)
        {
            XElement rec = null;
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

            rec = _xml.Descendants(ns + "Arrival").First().Parent;
            return new XElement(ns + "ElectronicLogbook", rec);
        }

        /// <summary>
        /// Takes the last DateTime element inside any Arrival, in document order, and returns its
        /// Date, Hour and Minute strings as stored, without conversion. That element must have
        /// exactly one of each child, because Single() is used, and at least one such DateTime must
        /// exist.
        /// </summary>
        public static DateTimeRecord GetArrivalDateTimeRecord(XElement record = null)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement rec = null;
            if (record == null)
                rec = LogbookXmlHelper.Connect();
            else
                rec = record;
            if (rec == null)
                return null;
            else
            {
                IEnumerable<XElement> arr = rec.Descendants(ns + "Arrival");
                if (arr == null)
                    return null;
                else
                {
                    XElement[] datetimeRec = arr.Descendants(ns + "DateTime").ToArray();

                    DateTimeRecord dtR = new DateTimeRecord(
                         datetimeRec[datetimeRec.Length - 1].Elements(ns + "Date").Single().Value,
                         datetimeRec[datetimeRec.Length - 1].Elements(ns + "Hour").Single().Value,
                         datetimeRec[datetimeRec.Length - 1].Elements(ns + "Minute").Single().Value);
                    return dtR;
                }
            }
        }

        /// <summary>
        /// Chooses StartDateTime or EndDateTime from the CatchOperation of the first Catch, then
        /// takes the last element of that name across all Catch elements, falling back to the last
        /// EndDateTime when none exist. Example: a first catch with operation SET but no
        /// StartDateTime anywhere returns the last EndDateTime. An unknown operation returns the
        /// placeholder record instead.
        /// </summary>
        public static DateTimeRecord GetCatchDateTimeRecord(XElement record = null)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement rec = null;
            if (record == null)
                rec = LogbookXmlHelper.Connect();
            else
                rec = record;
            if (rec == null)
                return null;
            else
            {
                IEnumerable<XElement> Catch = rec.Descendants(ns + "Catch");
                if (Catch == null)
                    return null;
                else
                {
                    string strCatchTypeDate = GetCatchTypeDate(Catch.First());

                    if (strCatchTypeDate == string.Empty)
                        return new DateTimeRecord("1-1-0001", "0", "0");    //undgå exception

                    XElement[] datetimeRec = Catch.Descendants(ns + strCatchTypeDate).ToArray();
                    if (datetimeRec.Length == 0)
                        datetimeRec = Catch.Descendants(ns + "EndDateTime").ToArray();

                    DateTimeRecord dtR = new DateTimeRecord(
                         datetimeRec[datetimeRec.Length - 1].Elements(ns + "Date").Single().Value,
                         datetimeRec[datetimeRec.Length - 1].Elements(ns + "Hour").Single().Value,
                         datetimeRec[datetimeRec.Length - 1].Elements(ns + "Minute").Single().Value);
                    return dtR;
                }
            }
        }

        /// <summary>
        /// For each catch, the operation picks StartDateTime or EndDateTime and the first such
        /// element is converted without any UTC-to-local step; catches with an unknown operation
        /// are skipped, so the result can be shorter than the input. Every other catch must contain
        /// its chosen element.
        /// </summary>
        public static List<DateTime> ExtractCatchDateTimeList(List<XElement> record)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

            List<DateTime> result = new List<DateTime>();
            foreach (XElement r in record)
            {
                string typeOfDate = GetCatchTypeDate(r);
                if (typeOfDate == string.Empty)
                    continue;
                XElement dtRecord = r.Descendants(ns + typeOfDate).FirstOrDefault();
                DateTimeRecord dtr = new DateTimeRecord(dtRecord.Element(ns + "Date").Value, dtRecord.Element(ns + "Hour").Value, dtRecord.Element(ns + "Minute").Value);
                result.Add(ConvertDateTimeRecordToDateTime(dtr));
            }
            return result;
        }

        /// <summary>
        /// Maps the first CatchOperation: SET reads the start time, GET and BOTH the end time. The
        /// element must exist, as First() is used.
        /// </summary>
        private static string GetCatchTypeDate(XElement catchxml)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

            string CatchOperation = catchxml.Descendants(ns + "CatchOperation").First().Value.ToString();

            switch (CatchOperation)
            {
                case "SET": return "StartDateTime";
                case "GET": return "EndDateTime";
                case "BOTH": return "EndDateTime";
                default: return string.Empty;//incomplete or error
            }
        }


        /// <summary>
        /// Returns the Date, Hour and Minute of the last DateTime inside any FinalDelivery, as
        /// stored; at least one must exist.
        /// </summary>
        public static DateTimeRecord GetFinalDeliveryDateTimeRecord(XElement record = null)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement rec = null;
            if (record == null)
                rec = LogbookXmlHelper.Connect();
            else
                rec = record;
            if (rec == null)
                return null;
            else
            {
                IEnumerable<XElement> fd = rec.Descendants(ns + "FinalDelivery");
                if (fd == null)
                    return null;
                else
                {
                    XElement[] datetimeRec = fd.Descendants(ns + "DateTime").ToArray();

                    DateTimeRecord dtR = new DateTimeRecord(
                         datetimeRec[datetimeRec.Length - 1].Elements(ns + "Date").Single().Value,
                         datetimeRec[datetimeRec.Length - 1].Elements(ns + "Hour").Single().Value,
                         datetimeRec[datetimeRec.Length - 1].Elements(ns + "Minute").Single().Value);
                    return dtR;
                }
            }
        }

        /// <summary>
        /// Returns the stored Date, Hour and Minute of the last element named dateTimeRecordName in
        /// record; at least one must exist and each part must occur exactly once in it.
        /// </summary>
        public static DateTimeRecord GetEventDateTimeRecord(XElement record, string dateTimeRecordName)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement[] datetimeRec = record.Descendants(ns + dateTimeRecordName).ToArray();

            DateTimeRecord dtR = new DateTimeRecord(
                 datetimeRec[datetimeRec.Length - 1].Elements(ns + "Date").Single().Value,
                 datetimeRec[datetimeRec.Length - 1].Elements(ns + "Hour").Single().Value,
                 datetimeRec[datetimeRec.Length - 1].Elements(ns + "Minute").Single().Value);
            return dtR;
        }

        /// <summary>
        /// Same as GetEventDateTimeRecord with the name fixed to Event1DateTime; record must not be
        /// null, since it is queried directly.
        /// </summary>
        public static DateTimeRecord GetEvent1DateTimeRecord(XElement record = null)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement[] datetimeRec = record.Descendants(ns + "Event1DateTime").ToArray();

            DateTimeRecord dtR = new DateTimeRecord(
                 datetimeRec[datetimeRec.Length - 1].Elements(ns + "Date").Single().Value,
                 datetimeRec[datetimeRec.Length - 1].Elements(ns + "Hour").Single().Value,
                 datetimeRec[datetimeRec.Length - 1].Elements(ns + "Minute").Single().Value);
            return dtR;
        }


        /// <summary>
        /// Parses the first DateTime under any FinalDelivery the same way as GetDepartureDateTime;
        /// with no FinalDelivery it returns the default DateTime value, DateTime.MinValue.
        /// </summary>
        public static DateTime GetFinalDeliveryDateTime(XElement myXml = null)
        {
            // Henter seneste mulige dato og tid på en rapports kaldseventen ud fra currentlogbook.xml
            // hvis nulstilles returneres minimum datum
            DateTime dateTime = new DateTime();

            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement xml = null;
            if (myXml == null)
                xml = LogbookXmlHelper.Connect();
            else
                xml = myXml;
            if (xml == null)
                return dateTime;
            else
            {
                IEnumerable<XElement> FD = xml.Descendants(ns + "FinalDelivery");
                if (!FD.Any()) return dateTime;

                IEnumerable<XElement> DateTimeElement = FD.Descendants(ns + "DateTime");
                string DateString = FD.Descendants(ns + "DateTime").Descendants(ns + "Date").First().Value;

                // remove Z
                Regex rgx = new Regex("[^0-9,-]");
                DateString = rgx.Replace(DateString, "");

                string HourString = FD.Descendants(ns + "DateTime").Descendants(ns + "Hour").First().Value;
                string MinString = FD.Descendants(ns + "DateTime").Descendants(ns + "Minute").First().Value;

                DateString = DateString + " " + HourString + ":" + MinString;

                dateTime = DateTime.Parse(DateString);
                return dateTime;

            }
        }


        /// <summary>
        /// Looks in records holding a LandingDeclaration and uses the first SentDateTime among
        /// them, at any depth in those records; it returns DateTime.MinValue when there is no such
        /// record or no SentDateTime, and otherwise parses as GetDepartureDateTime does.
        /// </summary>
        public static DateTime GetLandingDeclarationSentDateTime(XElement myXml = null)
        {
            DateTime dateTime = new DateTime();
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement xml = null;
            if (myXml == null)
                xml = LogbookXmlHelper.Connect();
            else
                xml = myXml;
            if (xml == null)
                return dateTime;
            else
            {
                IEnumerable<XElement> record = xml.Descendants(ns + "Record").Where(r => r.Descendants(ns + "LandingDeclaration").Any());
                if (!record.Any()) return dateTime;

                XElement DateTimeElement = record.Descendants(ns + "SentDateTime").FirstOrDefault();
                if (DateTimeElement == null) return dateTime;
                string DateString = DateTimeElement.Descendants(ns + "Date").First().Value;

                // remove Z
                Regex rgx = new Regex("[^0-9,-]");
                DateString = rgx.Replace(DateString, "");

                string HourString = DateTimeElement.Descendants(ns + "Hour").First().Value;
                string MinString = DateTimeElement.Descendants(ns + "Minute").First().Value;

                DateString = DateString + " " + HourString + ":" + MinString;

                dateTime = DateTime.Parse(DateString);
                return dateTime;

            }
        }

        /// <summary>
        /// Takes the last tagName element in record, converts it to local time with
        /// ConvertFromUtcToLocal, which returns the date as year-month-day, and copies year, month,
        /// day, hour and minute into the control as strings. A null record or empty tag name leaves
        /// the control untouched; a null control means the conversion runs but nothing is set.
        /// </summary>
        public static void HandleAnyDateTimeToUserControl(ucDateTime dateTime, string tagName, XElement record)
        {
            XNamespace _ns = "http://xml.elogbog.internal.jaltanix.dk";
            if (record == null || string.IsNullOrEmpty(tagName))
                return;

            XElement[] rec = record.Descendants(_ns + tagName).ToArray();

            DateTimeRecord dtr = new DateTimeRecord(
                    rec[rec.Length - 1].Elements(_ns + "Date").Single().Value,
                    rec[rec.Length - 1].Elements(_ns + "Hour").Single().Value,
                    rec[rec.Length - 1].Elements(_ns + "Minute").Single().Value);
            dtr = ConvertFromUtcToLocal(dtr);

            if (dateTime != null)
            {
                // The split depends on ConvertFromUtcToLocal's year-first order; the day part is
                // then stripped to digits, commas and hyphens.
                string[] ss = dtr.Date.Split("-");
                dateTime.Year = ss[0];
                dateTime.Month = ss[1];
                string Day = ss[2];
                Regex rgx = new Regex("[^0-9,-]");
                Day = rgx.Replace(Day, "");
                dateTime.Day = Day;
                dateTime.Hour = dtr.Hour;
                dateTime.Minute = dtr.Minute;
            }
        }

        /// <summary>
        /// Same as HandleAnyDateTimeToUserControl with the tag fixed to DateTime, but record must
        /// not be null and must contain a DateTime element.
        /// </summary>
        public static void HandleDateTimeFromXml(ucDateTime dateTime, XElement record)
        {
            XNamespace _ns = "http://xml.elogbog.internal.jaltanix.dk";

            XElement[] rec = record.Descendants(_ns + "DateTime").ToArray();
            DateTimeRecord dtr = new DateTimeRecord(
                    rec[rec.Length - 1].Elements(_ns + "Date").Single().Value,
                    rec[rec.Length - 1].Elements(_ns + "Hour").Single().Value,
                    rec[rec.Length - 1].Elements(_ns + "Minute").Single().Value);
            dtr = ConvertFromUtcToLocal(dtr);

            if (dateTime != null)
            {
                string[] ss = dtr.Date.Split("-");
                dateTime.Year = ss[0];
                dateTime.Month = ss[1];
                string Day = ss[2];
                Regex rgx = new Regex("[^0-9,-]");
                Day = rgx.Replace(Day, "");
                dateTime.Day = Day;
                dateTime.Hour = dtr.Hour;
                dateTime.Minute = dtr.Minute;
            }
        }
        /// <summary>
        /// Same conversion for the last StartDateTime; a null record or one without StartDateTime
        /// leaves the control untouched.
        /// </summary>
        public static void HandleStartDateTimeFromXml(ucDateTime dateTime, XElement record)
        {
            XNamespace _ns = "http://xml.elogbog.internal.jaltanix.dk";

            if (record == null || !record.Descendants(_ns + "StartDateTime").Any())
                return;

            XElement[] rec = record.Descendants(_ns + "StartDateTime").ToArray();
            DateTimeRecord dtr = new DateTimeRecord(
                    rec[rec.Length - 1].Elements(_ns + "Date").Single().Value,
                    rec[rec.Length - 1].Elements(_ns + "Hour").Single().Value,
                    rec[rec.Length - 1].Elements(_ns + "Minute").Single().Value);
            dtr = ConvertFromUtcToLocal(dtr);
            if (dateTime != null)
            {
                string[] ss = dtr.Date.Split("-");
                dateTime.Year = ss[0];
                dateTime.Month = ss[1];
                string Day = ss[2];
                Regex rgx = new Regex("[^0-9,-]");
                Day = rgx.Replace(Day, "");
                dateTime.Day = Day;
                dateTime.Hour = dtr.Hour;
                dateTime.Minute = dtr.Minute;
            }
        }

        /// <summary>
        /// Same conversion for the last EndDateTime; a null record or one without EndDateTime
        /// leaves the control untouched.
        /// </summary>
        public static void HandleEndDateTimeFromXml(ucDateTime dateTime, XElement record)
        {
            XNamespace _ns = "http://xml.elogbog.internal.jaltanix.dk";

            if (record == null || !record.Descendants(_ns + "EndDateTime").Any())
                return;

            XElement[] rec = record.Descendants(_ns + "EndDateTime").ToArray();
            DateTimeRecord dtr = new DateTimeRecord(
                    rec[rec.Length - 1].Elements(_ns + "Date").Single().Value,
                    rec[rec.Length - 1].Elements(_ns + "Hour").Single().Value,
                    rec[rec.Length - 1].Elements(_ns + "Minute").Single().Value);
            dtr = ConvertFromUtcToLocal(dtr);
            if (dateTime != null)
            {
                string[] ss = dtr.Date.Split("-");
                dateTime.Year = ss[0];
                dateTime.Month = ss[1];
                string Day = ss[2];
                Regex rgx = new Regex("[^0-9,-]");
                Day = rgx.Replace(Day, "");
                dateTime.Day = Day;
                dateTime.Hour = dtr.Hour;
                dateTime.Minute = dtr.Minute;
            }
        }
        /// <summary>
        /// Same conversion for the last Event1DateTime; a null record or one without it leaves the
        /// control untouched.
        /// </summary>
        public static void HandleEvent1DateTimeFromXml(ucDateTime dateTime, XElement record)
        {
            XNamespace _ns = "http://xml.elogbog.internal.jaltanix.dk";

            if (record == null || !record.Descendants(_ns + "Event1DateTime").Any())
                return;

            XElement[] rec = record.Descendants(_ns + "Event1DateTime").ToArray();
            DateTimeRecord dtr = new DateTimeRecord(
                    rec[rec.Length - 1].Elements(_ns + "Date").Single().Value,
                    rec[rec.Length - 1].Elements(_ns + "Hour").Single().Value,
                    rec[rec.Length - 1].Elements(_ns + "Minute").Single().Value);
            dtr = ConvertFromUtcToLocal(dtr);
            if (dateTime != null)
            {
                string[] ss = dtr.Date.Split("-");
                dateTime.Year = ss[0];
                dateTime.Month = ss[1];
                string Day = ss[2];
                Regex rgx = new Regex("[^0-9,-]");
                Day = rgx.Replace(Day, "");
                dateTime.Day = Day;
                dateTime.Hour = dtr.Hour;
                dateTime.Minute = dtr.Minute;
            }
        }

        /// <summary>
        /// Same conversion for the last Event2DateTime; a null record or one without it leaves the
        /// control untouched.
        /// </summary>
        public static void HandleEvent2DateTimeFromXml(ucDateTime dateTime, XElement record)
        {
            XNamespace _ns = "http://xml.elogbog.internal.jaltanix.dk";

            if (record == null || !record.Descendants(_ns + "Event2DateTime").Any())
                return;

            XElement[] rec = record.Descendants(_ns + "Event2DateTime").ToArray();
            DateTimeRecord dtr = new DateTimeRecord(
                    rec[rec.Length - 1].Elements(_ns + "Date").Single().Value,
                    rec[rec.Length - 1].Elements(_ns + "Hour").Single().Value,
                    rec[rec.Length - 1].Elements(_ns + "Minute").Single().Value);
            dtr = ConvertFromUtcToLocal(dtr);
            if (dateTime != null)
            {
                string[] ss = dtr.Date.Split("-");
                dateTime.Year = ss[0];
                dateTime.Month = ss[1];
                string Day = ss[2];
                Regex rgx = new Regex("[^0-9,-]");
                Day = rgx.Replace(Day, "");
                dateTime.Day = Day;
                dateTime.Hour = dtr.Hour;
                dateTime.Minute = dtr.Minute;
            }
        }
        /// <summary>
        /// Considers records with HailMessageType "ARR", ForwardNation "DNK" and no
        /// ReplacedBySequenceNo. If any is PRELIMINARY, the highest SequenceNo among the
        /// PRELIMINARY ones wins, otherwise the highest overall; example: 4 marked PRELIMINARY and
        /// 7 marked FINAL give record 4. The chosen Event1DateTime is converted to local time; with
        /// no match the placeholder "0001-01-01", "01", "01" is returned unconverted.
        /// </summary>
        public static DateTimeRecord getMostRecentArrivalHailDate(XElement xml)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement[] result = xml.Descendants(ns + "Record").Where(r => r.Descendants(ns + "HailMessageType").Any() && r.Descendants(ns + "HailMessageType").First().Value == "ARR"
            && r.Descendants(ns + "ForwardNation").Any() && r.Descendants(ns + "ForwardNation").First().Value == "DNK"
            && !r.Descendants(ns + "ReplacedBySequenceNo").Any()).ToArray();

            DateTimeRecord dtr;
            if (result != null && result.Length > 0)
            {
                int maxSeq = 0;
                if (result.Descendants(ns + "NotificationType").Any(x => x.Value == "PRELIMINARY"))
                {
                    // Once a PRELIMINARY exists, every matching record must contain
                    // NotificationType, since First() reads it for each.
                    maxSeq = result.Where(x => x.Descendants(ns + "NotificationType").First().Value == "PRELIMINARY").
                                          Max(x => Convert.ToInt32(x.Descendants(ns + "SequenceNo").First().Value));
                }
                else
                {
                    maxSeq = result.Max(x => Convert.ToInt32(x.Descendants(ns + "SequenceNo").First().Value));
                }

                XElement myEvent1 = result.Where(r => Convert.ToInt32(r.Descendants(ns + "SequenceNo").First().Value) == maxSeq).Descendants(ns + "Event1DateTime").First();
                // The children are read by position, so Event1DateTime must list Date, Hour and
                // Minute in that order.
                XElement[] a = myEvent1.Elements().ToArray();
                dtr = new DateTimeRecord(a[0].Value, a[1].Value, a[2].Value);
                dtr = ConvertFromUtcToLocal(dtr);
            }
            else
            {
                dtr = new DateTimeRecord("0001-01-01", "01", "01");
            }
            return dtr;
        }

        /// <summary>
        /// Strips the date down to digits, commas and hyphens, parses it, then adds the hour and
        /// minute as offsets. Example: Date "yyyy-MM-ddZ" with Hour "7" and Minute "30" gives 07:30
        /// on that day, and an hour of "24" rolls into the next day. The result's Kind comes from
        /// DateTime.Parse, which is Unspecified for a plain date.
        /// </summary>
        public static DateTime ConvertDateTimeRecordToDateTime(DateTimeRecord dateTimeRecord)
        {
            Regex rgx = new Regex("[^0-9,-]");
            string Day = rgx.Replace(dateTimeRecord.Date, "");
            DateTime d = DateTime.Parse(Day);
            d = d.AddHours(Convert.ToDouble(dateTimeRecord.Hour));
            d = d.AddMinutes(Convert.ToDouble(dateTimeRecord.Minute));
            return d;
        }

        /// <summary>
        /// Converts the last CreationDateTime to a DateTime and then to local time; ToLocalTime
        /// treats the Unspecified value as UTC. A null record or one without CreationDateTime gives
        /// DateTime.MinValue.
        /// </summary>
        public static DateTime HandleCreationDateTime(XElement record)
        {
            XNamespace _ns = "http://xml.elogbog.internal.jaltanix.dk";

            if (record == null || !record.Descendants(_ns + "CreationDateTime").Any())
                return DateTime.MinValue;

            XElement[] rec = record.Descendants(_ns + "CreationDateTime").ToArray();
            DateTimeRecord dtr = new DateTimeRecord(
                    rec[rec.Length - 1].Elements(_ns + "Date").Single().Value,
                    rec[rec.Length - 1].Elements(_ns + "Hour").Single().Value,
                    rec[rec.Length - 1].Elements(_ns + "Minute").Single().Value);
            DateTime res = ConvertDateTimeRecordToDateTime(dtr);
            res = res.ToLocalTime();

            return res;
        }

        /// <summary>
        /// Converts to a DateTime, treats it as UTC in ToLocalTime, and rebuilds the record. The
        /// date text is the date's ToString() up to the first space, so this relies on the current
        /// culture writing dates day-month-year with hyphens and the time after a space; reversing
        /// the hyphen-separated parts then gives year-month-day. Hour and minute are written
        /// without zero padding, e.g. "7" and "5".
        /// </summary>
        public static DateTimeRecord ConvertFromUtcToLocal(DateTimeRecord dateTimeRecord)
        {
            DateTime res = ConvertDateTimeRecordToDateTime(dateTimeRecord);
            res = res.ToLocalTime();
            string DateTimeConverted = res.Date.ToString().Substring(0, res.Date.ToString().IndexOf(" "));
            DateTimeRecord dtR = new DateTimeRecord(DateTimeConverted, res.Hour.ToString(), res.Minute.ToString());

            // Vend Datoen om fra d-m-yyyy til yyyy-m-d
            string[] ss = dtR.Date.Split("-");
            Array.Reverse(ss);
            DateTimeRecord dtSw = new DateTimeRecord(ss[0] + "-" + ss[1] + "-" + ss[2], res.Hour.ToString(), res.Minute.ToString());

            return dtSw;
        }


        /// <summary>
        /// Parses the first DateTime under any Arrival as GetDepartureDateTime does;
        /// DateTime.MinValue when there is no Arrival or no tree.
        /// </summary>
        public static DateTime GetArrivalDateTime(XElement myXml = null)
        {
            // Henter dato og tid på en rapports kaldseventen ud fra currentlogbook.xml
            // hvis nulstilles returneres minimum datum
            DateTime dateTime = new DateTime();

            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement xml = null;
            if (myXml == null)
                xml = LogbookXmlHelper.Connect();
            else
                xml = myXml;
            if (xml == null)
                return dateTime;
            else
            {
                IEnumerable<XElement> Arrival = xml.Descendants(ns + "Arrival");
                if (!Arrival.Any()) return dateTime;

                IEnumerable<XElement> DateTimeElement = Arrival.Descendants(ns + "DateTime");
                string DateString = Arrival.Descendants(ns + "DateTime").Descendants(ns + "Date").First().Value;

                // remove Z
                Regex rgx = new Regex("[^0-9,-]");
                DateString = rgx.Replace(DateString, "");

                string HourString = Arrival.Descendants(ns + "DateTime").Descendants(ns + "Hour").First().Value;
                string MinString = Arrival.Descendants(ns + "DateTime").Descendants(ns + "Minute").First().Value;

                DateString = DateString + " " + HourString + ":" + MinString;

                dateTime = DateTime.Parse(DateString);
                return dateTime;

            }
        }

        /// <summary>
        /// Returns the first HarbourCode under any ArrivalHarbour; null when no tree can be loaded.
        /// </summary>
        public static string GetArrivalHarbourCode(XElement myXml = null)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement xml = null;
            if (myXml == null)
                xml = LogbookXmlHelper.Connect();
            else
                xml = myXml;
            if (xml == null)
                return null;
            else
            {
                IEnumerable<XElement> forhavn;
                if (xml.Descendants(ns + "ArrivalHarbour") == null)
                    return null;
                else forhavn = xml.Descendants(ns + "ArrivalHarbour");

                return forhavn.Descendants(ns + "HarbourCode").FirstOrDefault().Value.ToString();
            }
        }
        /// <summary>
        /// Sorts every SequenceNo value numerically and takes the last, the highest, then returns
        /// the parent of the SequenceNo element holding it. Single() requires that value to occur
        /// exactly once in the file. Null when no tree can be loaded or it has no SequenceNo.
        /// </summary>
        public static XElement GetRecordWithLastSequenceNo()
        {
            string SeqNo;
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement node = null;
            XElement xml = LogbookXmlHelper.Connect();
            if (xml == null)
                return null;
            else
            {
                SeqNo = xml.Descendants(ns + "SequenceNo").Select(i => i.Value).OrderBy(s => Convert.ToInt32(s)).LastOrDefault();

                if (SeqNo != null)
                {
                    XNode singleton = xml.Descendants(ns + "SequenceNo").Single(i => i.Value == SeqNo);

                    if (singleton != null) node = (XElement)singleton.Parent;
                }

                return node;
            }
        }

        /// <summary>
        /// Finds the highest SequenceNo as GetRecordWithLastSequenceNo does and removes its parent
        /// from the freshly loaded tree, which is returned; the file itself changes only if the
        /// caller saves the result.
        /// </summary>
        public static XElement RemoveLastSequenceNo()
        {
            string SeqNo;
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement xml = LogbookXmlHelper.Connect();
            if (xml == null)
                return null;
            else
            {
                SeqNo = xml.Descendants(ns + "SequenceNo").Select(i => i.Value).OrderBy(s => Convert.ToInt32(s)).LastOrDefault();

                if (SeqNo != null)
                {
                    XNode singleton = xml.Descendants(ns + "SequenceNo").Single(i => i.Value == SeqNo);
                    singleton = singleton.Parent;
                    singleton.Remove();
                }

                return xml;
            }
        }


        /// <summary>
        /// Answers from the given tree or, when none is given, from the file, which must then load.
        /// </summary>
        public static bool TagExists(string tagName, XElement myXml = null)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement xml;
            if (myXml != null)
                xml = myXml;
            else
                xml = LogbookXmlHelper.Connect();

            return xml.Descendants(ns + tagName).Any();
        }




        /// <summary>
        /// Keeps records containing an element named Name and returns the one with the highest
        /// numeric SequenceNo. When none match, maxSeqNo is null and Find returns null.
        /// </summary>
        public static XElement GetRecordWithHighestSeqNo(string Name)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement xml = LogbookXmlHelper.Connect();
            if (xml == null)
                return null;
            else
            {
                if (xml.Descendants(ns + "Record").Any())
                {
                    List<XElement> HailRecords =
                    xml.Descendants(ns + "Record").Where(i => i.Descendants(ns + Name).Any()).ToList();

                    string maxSeqNo = HailRecords.Select(j => j.Descendants(ns + "SequenceNo").First().Value)
                        .OrderBy(s => Convert.ToInt32(s)).LastOrDefault();

                    XElement result = HailRecords.Find(i => i.Descendants(ns + "SequenceNo").First().Value == maxSeqNo);
                    return result;
                }
                else
                    return null;
            }
        }
        /// <summary>
        /// Same selection on a supplied tree; here at least one record must contain Name, because
        /// Max over an empty list throws.
        /// </summary>
        public static XElement GetRecordWithHighestSeqNo(string Name, XElement Xml)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            if (Xml.Descendants(ns + "Record").Any())
            {
                List<XElement> HailRecords =
                Xml.Descendants(ns + "Record").Where(i => i.Descendants(ns + Name).Any()).ToList();

                int maxSeqNo = HailRecords.Max(j => Convert.ToInt32(j.Descendants(ns + "SequenceNo").First().Value));

                XElement result = HailRecords.Find(i => Convert.ToInt32(i.Descendants(ns + "SequenceNo").First().Value) == maxSeqNo);
                return result;
            }
            else
                return null;
        }

        /// <summary>
        /// Sorterer ARR melding i logbogen
        /// </summary>
        /// <param name="record"></param>
        /// <param name="elems"></param>
        public static void SortHailMessage(XElement record, string[] elems)
        {
            // Detaches every child node of every HailMessage in record, then re-adds them to the
            // first HailMessage in the order of elems, keeping the original order among nodes of
            // the same name. Example: children B, A, B with elems A, B end up as A, B, B. Nodes
            // whose names are missing from elems are not re-added, and all child nodes must be
            // elements for the cast to succeed.
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

            List<XNode> collection = record.Descendants(ns + "HailMessage").Nodes().ToList();
            record.Descendants(ns + "HailMessage").Nodes().Remove();
            foreach (string el in elems)
            {
                while (collection.Any(x => ((XElement)x).Name.LocalName == el))
                {
                    // The node was detached above, so Add attaches that node instead of a copy.
                    record.Descendants(ns + "HailMessage").First().Add(collection.First(x => ((XElement)x).Name.LocalName == el));
                    XNode r = collection.First(x => ((XElement)x).Name.LocalName == el);
                    collection.Remove(r);
                }
            }
        }

        /// <summary>
        /// Left-pads with zeros to ten characters, e.g. "123" becomes "0000000123"; longer strings
        /// are returned unchanged.
        /// </summary>
        public static string FormatLogbookNo(string Logbld_Nr)
        {
            return Logbld_Nr.PadLeft(10, '0');
        }

        /// <summary>
        /// Returns the highest SequenceNo in item itself, without adding one as the parameterless
        /// GetNextSequenceNo does; e.g. numbers 0 to 12 give 12.
        /// </summary>
        internal static int GetNextSequenceNo(XElement item)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

            int maxSeq = Convert.ToInt32(item.Descendants(ns + "SequenceNo").Max(x => Convert.ToInt32(x.Value)));
            return maxSeq;
        }
        /// <summary>
        /// Reads the file and returns the first Record whose SequenceNo text equals SeqNo, or null.
        /// </summary>
        public static XElement GetRecordWithSequenceNo(string SeqNo)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement xml = LogbookXmlHelper.Connect();
            XElement result = xml.Descendants(ns + "Record").
                FirstOrDefault(i => i.Descendants(ns + "SequenceNo").First().Value == SeqNo);
            return result;
        }

        /// <summary>
        /// Rejects null arguments before searching; every Record must contain a SequenceNo, since
        /// First() reads it.
        /// </summary>
        public static XElement GetRecordWithSequenceNo(string sequenceNo, XElement logbookXml, XNamespace ns)
        {
            if (sequenceNo == null) throw new ArgumentNullException(nameof(sequenceNo));
            if (logbookXml == null) throw new ArgumentNullException(nameof(logbookXml));
            if (ns == null) throw new ArgumentNullException(nameof(ns));

            XElement result = logbookXml.Descendants(ns + "Record").
                FirstOrDefault(record => record.Descendants(ns + "SequenceNo").First().Value == sequenceNo);
            return result;
        }

        /// <summary>
        /// Follows ReplacedBySequenceNo recursively from SeqNo to the last version, reloading the
        /// file at every step. Example: 2 replaced by 6 and 6 by 8 returns record 8. Any exception,
        /// including the one raised when no record has SeqNo, makes the result null.
        /// </summary>
        public static XElement GetResultingRecordFromSequenceNo(string SeqNo)
        {
            string tempSeqNo = "";
            XElement result = null, xml = null;

            try
            {
                XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
                xml = LogbookXmlHelper.Connect();
                tempSeqNo = "";

                Debug.WriteLine("SekvensNr: " + SeqNo);

                XElement Rec = null;
                if (xml.Descendants(ns + "Record").Any(i => i.Descendants(ns + "SequenceNo").First().Value == SeqNo))
                {
                    Rec = xml.Descendants(ns + "Record").FirstOrDefault(i => i.Descendants(ns + "SequenceNo").First().Value == SeqNo);
                }

                if (!Rec.Descendants(ns + "ReplacedBySequenceNo").Any())
                {
                    return Rec;
                }
                else
                {
                    tempSeqNo = Rec.Descendants(ns + "ReplacedBySequenceNo").First().Value;
                    result = GetResultingRecordFromSequenceNo(tempSeqNo); //Hvis poster er lavet 2 eller flere steder fra
                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message + " " + SeqNo;
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Acts only when rec has no parent. For each name in orderOfData it takes the first
        /// descendant of that name whose parent's local name is ParentName, removes all such
        /// descendants, and finally puts the kept elements at the front of rec in orderOfData
        /// order. Example: names A and B found under ParentName end up as rec's first two children,
        /// A then B, no longer under ParentName. A name present in rec but never under ParentName
        /// makes First() throw.
        /// </summary>
        public static void ArrangeInOrder(XElement rec, string ParentName, string[] orderOfData)
        {
            //* NB Det er vigtigt at visse ord står i nøje en bestemt rækkefølge!

            XElement[] elements = new XElement[orderOfData.Length];
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

            for (int i = 0; i < orderOfData.Length; i++)
            {
                if (rec.Descendants(ns + orderOfData[i]).Any() && rec.Parent == null)
                {
                    elements[i] = rec.Descendants(ns + orderOfData[i]).First(j => j.Parent.Name.LocalName == ParentName);
                    rec.Descendants(ns + orderOfData[i]).Where(j => j.Parent.Name.LocalName == ParentName).Remove();
                }
            }

            for (int i = 0; i < elements.Length; i++)
            {
                // Inserting from the back with AddFirst leaves the elements at the front in
                // orderOfData order.
                rec.AddFirst(elements[elements.Length - 1 - i]);
            }
        }

        /// <summary>
        /// Returns the first PageNo in xml, or an empty string when xml is null or has none.
        /// </summary>
        public static string GetPageNo(XElement xml)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

            if (xml != null)
            {
                if (xml.Descendants(ns + "PageNo").Any())
                    return xml.Descendants(ns + "PageNo").First().Value;
                else
                    return string.Empty;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Checks all records in logbook and updates the sequence number if there are any gaps in the Sequencenumers....
        /// </summary>
        /// <param name="xml"></param>
        public static void AdjustAllSequenceNos(XElement xml)
        {
            // Renumbers records 0, 1, 2 and so on in document order and repairs links: when a
            // replaced record changes number, the ReplacesSequenceNo holding its old number is
            // updated, and when a replacing record changes, the ReplacedBySequenceNo holding its
            // old number is. Example: records 0, 2 (replaced by 5) and 5 (replaces 2) become 0, 1
            // and 2, with record 1 replaced by 2 and record 2 replacing 1. Each link must have its
            // partner, since First() is used to find it.
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            int newSequenceNo = 0;

            xml.Descendants(ns + "Record").ToList().ForEach(record =>
            {
                string oldSequenceNoAsString = record.Descendants(ns + "SequenceNo").First().Value;
                if (newSequenceNo.ToString() != oldSequenceNoAsString)
                {
                    record.Descendants(ns + "SequenceNo").First().Value = newSequenceNo.ToString();

                    if (record.Descendants(ns + "ReplacedBySequenceNo").Any())
                    {
                        xml.Descendants(ns + "ReplacesSequenceNo").First(i => i.Value == oldSequenceNoAsString).Value = newSequenceNo.ToString();
                    }

                    if (record.Descendants(ns + "ReplacesSequenceNo").Any())
                    {
                        // find corresponding pair

                        xml.Descendants(ns + "ReplacedBySequenceNo").First(i => i.Value == oldSequenceNoAsString).Value = newSequenceNo.ToString();
                    }

                }
                // The counter advances for every record, renamed or not, so numbers follow
                // document order.
                newSequenceNo++;
            });

        }

        /// <summary>
        /// Returns rec when it is not replaced; otherwise walks ReplacedBySequenceNo from number to
        /// number in xml until a record without that link, and returns the record with the final
        /// number, or null if none carries it. Example: 3 replaced by 7 and 7 by 9 returns record
        /// 9.
        /// </summary>
        public static XElement GetLatestCatchRecord(XElement xml, XElement rec)
        {
            // Jævnfører sekvensrække og skal finde den nyeste version af ændret fangstmeddelelse
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            int seqNo = Convert.ToInt32(rec.Descendants(ns + "SequenceNo").First().Value);
            int _recNr;

            XElement result;

            if (!rec.Descendants(ns + "ReplacedBySequenceNo").Any())
                return rec;

            _recNr = seqNo;
            while (xml.Descendants(ns + "Record").Any(i => Convert.ToInt32(i.Descendants(ns + "SequenceNo").First().Value) == _recNr &&
            i.Descendants(ns + "ReplacedBySequenceNo").Any()))
            {
                _recNr = xml.Descendants(ns + "Record").Where(nr => Convert.ToInt32(nr.Descendants(ns + "SequenceNo").First().Value) == _recNr &&
                nr.Descendants(ns + "ReplacedBySequenceNo").Any()).Select(rr => Convert.ToInt32(rr.Descendants(ns + "ReplacedBySequenceNo").First().Value)).FirstOrDefault();
            }

            result = xml.Descendants(ns + "Record").FirstOrDefault(i => Convert.ToInt32(i.Descendants(ns + "SequenceNo").First().Value) == _recNr);
            return result;
        }



        /// <summary>
        /// Follows at most one replacement step: with 3 replaced by 7 and 7 by 9, asking for 3
        /// returns 7. Both the record and its successor must exist, since First() throws otherwise.
        /// </summary>
        public static XElement getRecordByNextSequenceNo(XElement xml, int sequenceNo)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            // lokaliserer seneste sequence til record strukturen

            XElement currentrecord = xml.Descendants(ns + "Record").First(r => r.Descendants(ns + "SequenceNo").First().Value == sequenceNo.ToString());
            if (currentrecord != null)
            {
                if (currentrecord.Descendants(ns + "ReplacedBySequenceNo").Any())
                {
                    int nextSeqNo = Convert.ToInt32(currentrecord.Descendants(ns + "ReplacedBySequenceNo").First().Value);
                    currentrecord = xml.Descendants(ns + "Record").First(r => r.Descendants(ns + "SequenceNo").First().Value == nextSeqNo.ToString());

                }
            }
            return currentrecord;
        }

        /// <summary>
        /// Goes one step back through ReplacesSequenceNo and returns that record, or null when the
        /// record with SeqNo replaces nothing; that record must exist.
        /// </summary>
        public static XElement GetTheOlderCatchRecordIfExists(XElement xml, int SeqNo)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement myRecord = null;
            XElement currentRec = xml.Descendants(ns + "Record").First(i => i.Descendants(ns + "SequenceNo").First().Value == SeqNo.ToString());
            if (currentRec.Descendants(ns + "ReplacesSequenceNo").Any())
            {
                myRecord = xml.Descendants(ns + "Record").First(xr => xr.Descendants(ns + "SequenceNo").First().Value == currentRec.Descendants(ns + "ReplacesSequenceNo").First().Value);
            }
            return myRecord;
        }

        /// <summary>
        /// True when Record has an element named elementName in the logbook namespace at any depth.
        /// </summary>
        public static bool ContainsElement(XElement Record, string elementName)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            return Record.Descendants(ns + elementName).Any();
        }

        /// <summary>
        /// Lists local names from the element itself up to the root, element first.
        /// </summary>
        public static IEnumerable<string> GetAncestors(XElement theElement)
        {
            List<string> result = new List<string>();
            IEnumerable<XElement> Ancestors = theElement.AncestorsAndSelf().ToList();
            foreach (XElement A in Ancestors)
            {
                result.Add(A.Name.LocalName);
            }
            return result;
        }

        /// <summary>
        /// Includes theElement itself, so it is true when the element's own local name matches.
        /// </summary>
        public static bool HasAncestorByName(XElement theElement, string Name)
        {

            List<string> result = new List<string>();
            IEnumerable<XElement> Ancestors = theElement.AncestorsAndSelf().ToList();
            return Ancestors.Any(i => i.Name.LocalName == Name);
        }

        /// <summary>
        /// Converts to UTC, treating Local and Unspecified values as local time, and builds a
        /// SentDateTime with the date as yyyy-MM-dd plus "Z" and hour and minute unpadded, e.g.
        /// 07:05 UTC gives Hour "7" and Minute "5"; this is the layout the date readers strip the Z
        /// from.
        /// </summary>
        public static XElement createSentDateTime(DateTime date)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

            DateTime dUTC = date.ToUniversalTime();
            string d = dUTC.ToString("yyyy-MM-dd");
            string h = dUTC.Hour.ToString();
            string m = dUTC.Minute.ToString();

            XElement sentDateTime = new XElement(ns + "SentDateTime",
                new XElement(ns + "Date", d + "Z"),
                new XElement(ns + "Hour", h),
                new XElement(ns + "Minute", m));

            return sentDateTime;
        }

        /// <summary>
        /// Same as createSentDateTime under any element name; a blank name gives null.
        /// </summary>
        public static XElement createDateTimeByName(DateTime date, string name)
        {
            if (name.Trim() == string.Empty)
                return null;
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

            DateTime dUTC = date.ToUniversalTime();
            string d = dUTC.ToString("yyyy-MM-dd");
            string h = dUTC.Hour.ToString();
            string m = dUTC.Minute.ToString();

            XElement sentDateTime = new XElement(ns + name,
                new XElement(ns + "Date", d + "Z"),
                new XElement(ns + "Hour", h),
                new XElement(ns + "Minute", m));
            return sentDateTime;
        }

        /// <summary>
        /// Updates in place the first SentDateTime whose parent is not a Record, using the same UTC
        /// layout as createSentDateTime; SentDateTime elements directly under a Record are left
        /// alone, and nothing is created when none qualifies.
        /// </summary>
        public static void UpdateSentDateTime(XElement xml, DateTime date)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

            DateTime dUTC = date.ToUniversalTime();
            string d = dUTC.ToString("yyyy-MM-dd");
            string h = dUTC.Hour.ToString();
            string m = dUTC.Minute.ToString();
            XElement sendt = null;

            if (xml.Descendants(ns + "SentDateTime").Any())
            {
                if (xml.Descendants(ns + "SentDateTime").Any(i => i.Parent.Name != ns + "Record"))
                {
                    sendt = xml.Descendants(ns + "SentDateTime").First(i => i.Parent.Name != ns + "Record");

                    sendt.Descendants(ns + "Date").First().Value = d + "Z";
                    sendt.Descendants(ns + "Hour").First().Value = h;
                    sendt.Descendants(ns + "Minute").First().Value = m;
                }
            }
        }

        /// <summary>
        /// Removes every element named name whose Value is empty; Value joins descendant text, so
        /// an element whose children are all empty is removed too.
        /// </summary>
        public static void RemoveEmptyElements(XElement xml, string name)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            var q = xml.Descendants(ns + name).Where(i => i.Value == string.Empty).ToList();
            q.Remove();
        }

        /// <summary>
        /// Needs at least one ARR HailMessage with ForwardNation "DNK" before looking further. It
        /// then gathers ARR HailMessages whose FisheryType is "IND" or "HCN", without checking
        /// ForwardNation again, and returns true when the last NotificationType among them in
        /// document order is "FINAL". A missing child element or an unloadable file raises inside
        /// the try and yields false.
        /// </summary>
        public static bool HasFinalArrivalHail()
        {
            bool retVal = false;


            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement xml = LogbookXmlHelper.Connect();

            try
            {
                if (xml.Descendants(ns + "Record").Descendants(ns + "HailMessage").Any(
                    i => i.Descendants(ns + "HailMessageType").First().Value == "ARR" && (i.Descendants(ns + "ForwardNation").First().Value == "DNK")))
                {
                    IEnumerable<XElement> RecList = xml.Descendants(ns + "Record").Descendants(ns + "HailMessage").Where(
                        i => i.Descendants(ns + "HailMessageType").First().Value == "ARR" && (i.Descendants(ns + "FisheryType").First().Value == "IND" || i.Descendants(ns + "FisheryType").First().Value == "HCN")).ToList();

                    if (RecList.Count() > 0)
                    {
                        if (RecList.Descendants(ns + "NotificationType").Any())
                        {
                            if (RecList.Descendants(ns + "NotificationType").Last().Value.ToString() == "FINAL")
                                retVal = true;
                            else retVal = false;
                        }
                        else retVal = false;
                    }
                }
                else
                {
                    retVal = false;
                }
            }
            catch (Exception)
            {
                retVal = false;
            }
            return retVal;
        }
        /// <summary>
        /// Same selection as HasFinalArrivalHail, but true when the first NotificationType among
        /// the gathered messages is "PRELIMINARY".
        /// </summary>
        public static bool HasPreliminaryArrivalHail()
        {
            bool retVal = false;

            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

            XElement xml = LogbookXmlHelper.Connect();

            try
            {
                if (xml.Descendants(ns + "Record").Descendants(ns + "HailMessage").Any(
                i => i.Descendants(ns + "HailMessageType").First().Value == "ARR" && (i.Descendants(ns + "ForwardNation").First().Value == "DNK")))
                {
                    IEnumerable<XElement> RecList = xml.Descendants(ns + "Record").Descendants(ns + "HailMessage").Where(
                        i => i.Descendants(ns + "HailMessageType").First().Value == "ARR" && (i.Descendants(ns + "FisheryType").First().Value == "IND" || i.Descendants(ns + "FisheryType").First().Value == "HCN")).ToList();

                    if (RecList.Count() > 0)
                    {
                        if (RecList.Descendants(ns + "NotificationType").Any())
                        {
                            if (RecList.Descendants(ns + "NotificationType").First().Value.ToString() == "PRELIMINARY") retVal = true; else retVal = false;
                        }
                        else retVal = false;
                    }
                }
                else
                {
                    retVal = false;
                }
            }
            catch (Exception)
            {
                retVal = false;
            }
            return retVal;
        }
        /// <summary>
        /// Returns the SequenceNo of the first record in document order whose number lies from
        /// SeqNo minus 3 up to but not including SeqNo plus 3 and which contains a Catch, or -1.
        /// Example: SeqNo 10 accepts 7 through 12, and the first match in file order wins, not the
        /// closest number.
        /// </summary>
        public static int FindNearestCatchSequenceNo(XElement item, int SeqNo)
        {
            int Omixed = SeqNo - 4;

            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement xml = item.Descendants(ns + "Record").FirstOrDefault(i => Convert.ToInt32(i.Descendants(ns + "SequenceNo").First().Value) >= SeqNo - 3 &&
                                            Convert.ToInt32(i.Descendants(ns + "SequenceNo").First().Value) < SeqNo + 3 &&
                                            i.Descendants(ns + "Catch").Any());

            if (xml != null)
            {
                return Convert.ToInt32(xml.Descendants(ns + "SequenceNo").First().Value);
            }
            else return -1;
        }
        /// <summary>
        /// Looks at the record numbered one past SeqNo, e.g. "5" checks record "6", and returns
        /// true when that record contains a HailMessage. A null SeqNo converts to 0, so record "1"
        /// is checked.
        /// </summary>
        public static bool HasCurrentSequenceNoAnAttachedHailMessage(XElement item, string SeqNo)
        {

            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

            string workSeqNo = (Convert.ToInt32(SeqNo)+ 1).ToString();

            if (!string.IsNullOrEmpty(workSeqNo))
            {
                return item.Descendants(ns + "Record").Any(r => r.Descendants(ns + "SequenceNo").First().Value == workSeqNo &&
                                                r.Descendants(ns + "HailMessage").Any());

            } else return false;
        }
    }
}
