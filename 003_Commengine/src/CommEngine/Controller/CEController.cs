/*
 * Routes XML messages between a local client and land by their message-type tag, passing them on
 * to TrafficController, the JSON receipt and GAL-fragment stores, the compressor, or back to the
 * client. The constructor creates the working folders and starts CE_Piping.StartListening on a
 * background thread. Client messages enter through ClientTransmissionReceived, which reloads
 * compr_dict on every call; the later compress and decompress calls depend on that dictionary. A
 * CED message sets kend_id and environment, which later branches and baseurl read. All methods
 * share the static fields no, kend_id, compr_dict, c and environment, and outgoing messages reach
 * the client only through TriggerClientCommunication.
 */
using System;
using ElogSupport.Services.Utility;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;
using CommEngine.Logging;
using CommEngine.Services;
using ElogSupport.Services;
using System.Threading;
using CommEngine.SatCom.FileWatchers;
using System.IO;
using CommEngine.Piping;
using PolarisSiriusOne_DummyDriver.Services.Utility.src;
using System.Threading.Tasks;
using ElogSupport.Services.Utility.JsonModels;
using ElogSupport.Services.Utility.Src;
using CommEngine.REST_API;

namespace CommEngine.Controller
{
    /// <summary>
    /// Apart from the constructor and EnsureFolderStructure, every member is static. Each new
    /// instance therefore runs folder setup again, resets no and starts one more listener thread,
    /// while sharing the same ids, dictionary and counter with every other instance.
    /// </summary>
    public class CEController
    {
        /// <summary>
        /// Running counter passed to ParseFilename and ParseFileNameCustomSimple. It is incremented
        /// after several send paths: CheckReceiptsJson, the CTA, MSG, MFQ, CVQ, CNQ and FUQ
        /// branches, SendViaSatelliteNoCompress and the GAL FIN assembly. Each constructor call
        /// resets it to 0.
        /// </summary>
        public static int no = 0;
        /// <summary>
        /// Assigned here only from the ENV element of a CED message. Until then it is empty, so
        /// baseurl falls to its default case unless ELOG_BASEURL is set.
        /// </summary>
        static string environment = "";
        private CE_FileWatcher ceFileWatcher = null;
        /// <summary>
        /// Dictionary used by every Compress and DeCompress call in this class. In the shown code
        /// it is assigned only at the start of ClientTransmissionReceived, on each call.
        /// </summary>
        public static Dictionary<string, int> compr_dict;
        /// <summary>
        /// Vessel id read from a CED message. It is written into the ID element of CTA, CVQ, CNQ
        /// and FUQ requests and of SendViaSatelliteNoCompress messages, and into the Vessel element
        /// of rebuilt wrappers, where a null becomes an empty string.
        /// </summary>
        public static string kend_id { set; get; }
        public static Config c { set; get; }
        public static GpsData gpsData { get; set; }

        // a land server on this machine (ELOG_BASEURL), in place of the environment's
        public static string baseurl_setting = Environment.GetEnvironmentVariable("ELOG_BASEURL");

        /// <summary>
        /// Resolution order: a non-empty ELOG_BASEURL value wins. Otherwise the environment string
        /// from the CED message selects one of four fixed land URLs, and any other value, including
        /// the initial empty string, returns an empty string. Matching is exact and case-sensitive,
        /// so "prod" or "Prod" also fall to the default.
        /// </summary>
        public static string baseurl
        {
            get
            {
                if (!string.IsNullOrEmpty(baseurl_setting))
                    return baseurl_setting;

                switch (environment)
                {
                    case "DEV":
                        return "https://internet-dev-elog.example/";

                    case "TEST":
                        return "https://internet-test-elog.example/";

                    case "PREPROD":
                        return "https://internet-preprod-elog.example/";

                    case "PROD":
                        return "https://internet-elog.example/";

                    default:
                        return "";

                }
            }
        }

        /// <summary>
        /// EnsureFolderStructure catches its own exceptions, so Init still runs even when folder
        /// creation failed. Resetting no here means each new instance restarts the filename counter
        /// at 0.
        /// </summary>
        public CEController()
        {
            try
            {
                EnsureFolderStructure();
                no = 0;
                Logger.LogLine_Activity("[Up and operational and Watching] CommEngine FileSystemWatcher");
                Init();
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Write me to Debug Logging Information: " + e.Message);
                Logger.LogLine_Exception("no SeqNo available - Init method", e.Message, e.StackTrace, "no data");
            }
        }

        /// <summary>
        /// Marking the thread as background means it does not keep the process alive once the
        /// foreground threads end. Being async void, the method cannot be awaited, and the caller
        /// sees none of the errors logged in its catch.
        /// </summary>
        private static async void Init()
        {
            try
            {
                new Thread(CE_Piping.StartListening) { IsBackground = true }.Start();
            }
            catch (Exception ex)
            {
                await Logger.LogLine_Exception("no SeqNo available - Init method", ex.Message, ex.StackTrace, "no data");
                System.Console.WriteLine("Write me to Debug Logging Information: " + ex.Message);
            }
        }

        /// <summary>
        /// Collects every receipts-store entry whose receiptReceived flag is false, rebuilds them
        /// into one MPQ wrapper and resends it through ReSend. First each stored record is parsed
        /// and stamped with a shared send time. Then each record's child elements are copied into a
        /// fresh Record element under ElectronicLogbook, and finally the wrapper ID is filled from
        /// the sequence numbers of the included records. When nothing is pending, nothing is sent
        /// and no stays unchanged; errors are only logged.
        /// </summary>
        public static async void CheckReceiptsJson()
        {
            // _doc stays rootless until the wrapper is built. The catch block relies on that to
            // decide whether a sequence number can be read at all.
            XDocument _doc = new XDocument();
            try
            {
                Dictionary<int, ILogbookFragment> x = await JsonService.ReadJsonFile("receipts");
                // Only entries without a received receipt are resent. For example, stored entries
                // 5 (received), 6 and 7 (not received) give a wrapper holding records 6 and 7.
                List<KeyValuePair<int, ILogbookFragment>> lst = x.Where(r => !r.Value.receiptReceived).ToList();

                if (lst.Count > 0)
                {
                    await Logger.LogLine_Activity(StringLib.seperator);
                    await Logger.LogLine_Activity("[1/4][CommEngine fandt afsendelser som mangler kvittering i Json fil ved opstart!]");
                    await Logger.LogLine_Activity("Initierer genafsendelse!");
                    await Logger.LogLine_Activity(StringLib.seperator);

                    //Produce XML string
                    DateTime now = DateTime.Now;
                    XNamespace ns = GeneralConstants.XNamespace;
                    // The ID element starts empty and is filled only after all records are added,
                    // because its value is derived from those records.
                    XDocument wrapper = new(
                     new XElement("CEWrapper",
                     new XElement("Type", CommMsgType.MPQ),
                     new XElement("CE", c.ce_type.ToString()),
                     new XElement("ID", ""),
                     new XElement("Vessel", kend_id ?? ""),
                     new XElement("Data",
                          new XElement(ns + GeneralConstants.ElectronicLogbook, "")),
                     new XElement("Channel", CommChannelType.INT.ToString()),
                     new XElement("Extra1","")
                     )
                    );

                    // A copy is taken here so that the catch block has a rooted document if any
                    // later step fails.
                    _doc = new XDocument(wrapper);

                    List<XElement> records = new List<XElement>();

                    // Every record receives the same now value, so a resent batch carries a single
                    // send time.
                    await Task.Run(async () =>
                    {
                        foreach ((int id, ILogbookFragment record) in lst)
                        {
                            XElement root = XElement.Parse(record.record);
                            await XOperations.AddOrUpdateSentDateTime(root, now, ns);
                            records.Add(root);
                        }
                    });

                    await Task.Run(async () =>
                    {
                        foreach (var record in records)
                        {
                            // The new Record element takes the namespace read for
                            // ElectronicLogbook. Only child elements are moved over, so attributes
                            // and bare text on the stored root are not carried into the wrapper.
                            var elem = new XElement(ns + GeneralConstants.Record);

                            await Task.Run(() =>
                            {
                                // Each child still has the parsed record as its parent, so Add
                                // attaches a copy and leaves the parsed record intact. ToList
                                // fixes the set of children before any add.
                                foreach (var child in record.Elements().ToList())
                                {
                                   elem.Add(child);
                                }
                            });

                            //Tilføj til wrapper
                            wrapper.Descendants(ns + GeneralConstants.ElectronicLogbook).First().Add(elem);
                        }
                    });

                    await Task.Run(async () =>
                    {
                        // Must run after the records are added, because RetrieveSequenceNumbers
                        // reads them from the assembled wrapper. Only the first ID element
                        // receives the combined value.
                        var wrapped_ids = wrapper.Descendants(GeneralConstants.ID).First();
                        string seqNos = await XOperations.RetrieveSequenceNumbers(wrapper, ns);
                        wrapped_ids.Value = seqNos;
                    });

                    await XOperations.EnsureDataTagFormatted(wrapper);

                    // _doc is refreshed so that a failure in filename building or in ReSend is
                    // logged with the complete wrapper.
                    _doc = new XDocument(wrapper);

                    XDocument t = wrapper;
                    // no is read before it is incremented, so the first resend after construction
                    // uses 0.
                    string filename = await XOperations.ParseFilename(wrapper, no);
                    await ReSend(t, filename);

                    no++;
                }
            }
            catch (Exception ex)
            {
                // A rootless _doc means the failure happened before the wrapper existed. There is
                // no sequence number to read, so the error is logged with placeholder texts.
                if (_doc.Root == null)
                {
                    await Logger.LogLine_Exception("no SeqNo available - CheckReceiptsJson", ex.Message, ex.StackTrace ?? "stacktrace was null", "no data");
                    return;
                }
                XDocument unc = new XDocument(_doc);
                // The logged payload is the compressed Data content, the same form that is handed
                // to TrafficController when sending.
                XDocument compressed = await Compressor.Compress(compr_dict, unc, c.dict_version);

                string filename = await XOperations.ParseFilename(_doc, no);
                string seqNo = filename;
                // The filtered trace comes from a new StackTrace of this handler, not from
                // ex.StackTrace. ex.StackTrace only decides whether a trace is recorded at all.
                string stacktrace = ex.StackTrace != null ? await Logger.StacktraceSmartFilter(new System.Diagnostics.StackTrace(true)) : "stacktrace was null";
                string seq = await XOperations.RetrieveSeqNo(_doc);
                await Logger.LogLine_Exception(seq.ToString(), ex.Message, stacktrace, compressed.Descendants("Data").First().Value);
            }
        }

        /// <summary>
        /// Entry point for raw text from the client. The text is parsed as XML, its message type is
        /// read, and the first matching branch runs and returns. The dictionary is reloaded into
        /// compr_dict before anything else, so every branch compresses with the latest dictionary.
        /// Unknown types reach only a console line, and any exception is logged with an empty
        /// sequence number. As async void, the caller gets no completion signal, and overlapping
        /// calls share the static fields.
        /// </summary>
        public static async void ClientTransmissionReceived(string fileData)
        {
            XDocument _doc = new XDocument();
            try
            {
                Dictionary<string, int> dict = await XOperations.ParseDictionaryAsync();
                compr_dict = dict;

                Console.WriteLine("fileData: " + fileData);

                XDocument doc = await XOperations.String2XML(fileData);
                _doc = new XDocument(doc);

                CommMsgType msgType = await XOperations.RetrieveMsgType(doc);

                // RAL only resets the activity log; nothing is sent anywhere.
                if (msgType == CommMsgType.RAL)
                {
                    await Logger.LogLine_Activity("ClientTransmissionReceived: CommMsgType.RAL - Nulstiller aktivitets log");
                    await Logger.ResetActivityLogFile();

                    return;
                }

                // CED sets the session values: kend_id, then environment from the first ENV
                // element. Without an ENV element, First throws after kend_id is already set,
                // leaving environment as it was, and the outer catch logs the error.
                if (msgType == CommMsgType.CED)
                {
                    Console.WriteLine(doc);
                    kend_id = await XOperations.RetrieveVesselID(doc);
                    environment = doc.Descendants("ENV").First().Value;
                    await Logger.LogLine_Activity(StringLib.seperator);
                    await Logger.LogLine_Activity("[CommEngine er startet]");
                    await Logger.LogLine_Activity($"Fartøjs ID er {kend_id}] - fartøjs ID modtaget fra eLog klient");
                    await Logger.LogLine_Activity($"CommEngine kører på miljø: {environment} ");
                    await Logger.LogLine_Activity(StringLib.seperator);

                    return;
                }

                // The client's ID is overwritten with kend_id and Data with the dictionary
                // version, so land receives these values whatever the client sent. Extended
                // logging runs only when c.extended_logging is exactly 1; it logs a compressed
                // copy as FragmentInformation, taken after this rewrite.
                if (msgType == CommMsgType.CTA)
                {
                    doc.Descendants(GeneralConstants.ID).First().Value = kend_id;
                    doc.Descendants(GeneralConstants.Data).First().Value = c.dict_version.ToString();

                    if (c.extended_logging == 1)
                    {
                        var doccy = new XDocument(doc);
                        string seqnopp = await XOperations.RetrieveSeqNo(doccy);
                        string s = seqnopp.ToString();
                        var x = await Compressor.Compress(compr_dict, doccy, c.dict_version);
                        await Logger.LogLine_Exception(s, "extended logging", "client transmission", x.ToString(SaveOptions.DisableFormatting), LogType.FragmentInformation);
                    }

                    // The filename is built from the current no before the increment and is passed
                    // on together with the document.
                    string filename = await XOperations.ParseFileNameCustomSimple(no);
                    _doc = new XDocument(doc);
                    no++;
                    await TrafficController.RequestCompleteCurrentLogbook(doc, filename);

                    return;
                }

                // MSG is sent without rewriting ID or Data and without compression. Only the
                // extended-logging copy is compressed.
                if (msgType == CommMsgType.MSG)
                {
                    if (c.extended_logging == 1)
                    {
                        var doccy = new XDocument(doc);
                        string seqnopp = await XOperations.RetrieveSeqNo(doccy);
                        string s = seqnopp.ToString();
                        var x = await Compressor.Compress(compr_dict, doccy, c.dict_version);
                        await Logger.LogLine_Exception(s, "extended logging", "client transmission", x.ToString(SaveOptions.DisableFormatting), LogType.FragmentInformation);
                    }

                    string filename = await XOperations.ParseFileNameCustomSimple(no);
                    _doc = new XDocument(doc);
                    no++;
                    await TrafficController.SendTextMessage(doc);

                    return;
                }

                // GAL is sent like MSG but does not advance no. Afterwards the client gets an MFA
                // acknowledgement built from the copy in _doc.
                if (msgType == CommMsgType.GAL)
                {
                    if (c.extended_logging == 1)
                    {
                        var doccy = new XDocument(doc);
                        string seqnopp = await XOperations.RetrieveSeqNo(doccy);
                        string s = seqnopp.ToString();
                        var x = await Compressor.Compress(compr_dict, doccy, c.dict_version);
                        await Logger.LogLine_Exception(s, "extended logging", "client transmission", x.ToString(SaveOptions.DisableFormatting), LogType.FragmentInformation);
                    }
                    _doc = new XDocument(doc);
                    await TrafficController.SendTextMessage(doc);
                    await NotifyCientSent(_doc);
                    return;
                }

                // ASQ only triggers sending the log files; the request document itself is not
                // passed on.
                if (msgType == CommMsgType.ASQ)
                {
                    await TrafficController.SendLogFiles();

                    return;
                }

                // A copy is handed to ReRequestReceipts, so changes made there leave doc
                // untouched.
                if (msgType == CommMsgType.MPQ)
                {
                    XDocument request = new XDocument(doc);
                    await TrafficController.ReRequestReceipts(request);

                    return;
                }

                // Main fragment send path. The wrapper is updated to MFQ with the configured
                // engine type and the channel read from the message, compressed with compr_dict
                // and sent. The client then gets an MFA acknowledgement built from the
                // uncompressed wrapper. The activity line shows the no value this send uses, which
                // is incremented only at the end.
                if (msgType == CommMsgType.MFQ)
                {
                    await Logger.LogLine_Activity($"[Løbenummer er {no}: ");
                    XNamespace ns = await XOperations.RetrieveNamespace(doc);

                    DateTime now = DateTime.Now;
                    XDocument unWrapAndTimeStamp = doc;
                    CommMsgType type = msgType;
                    CEType x1x = c.ce_type;
                    CommChannelType chan = await XOperations.DetermineChannelTag(doc);
                    XDocument RR_msg = await XOperations.UpdateWrapper(unWrapAndTimeStamp, type, x1x, chan);
                    string filename = await XOperations.ParseFilename(RR_msg, no);

                    XDocument compressed = await Compressor.Compress(compr_dict, RR_msg, c.dict_version);
                    _doc = new XDocument(doc);
                    await TrafficController.SendFragment(compressed);
                    // RR_msg, not the compressed copy, is acknowledged, so the MFA built for the
                    // client carries the uncompressed content.
                    await NotifyCientSent(RR_msg);
                    no++;

                    return;
                }

                // CVQ and CNQ get the same ID and Data rewrite as CTA and both go to
                // CheckForUpdates. Their extended log entry names the type, for example "client
                // transmission - CVQ".
                if (msgType == CommMsgType.CVQ || msgType == CommMsgType.CNQ)
                {
                    doc.Descendants(GeneralConstants.ID).First().Value = kend_id;
                    doc.Descendants(GeneralConstants.Data).First().Value = c.dict_version.ToString();
                    if (c.extended_logging == 1)
                    {
                        var doccy = new XDocument(doc);
                        string seqnopp = await XOperations.RetrieveSeqNo(doccy);
                        string s = seqnopp.ToString();
                        string extended = "client transmission - " + msgType.ToString();
                        var x = await Compressor.Compress(compr_dict, doccy, c.dict_version);
                        await Logger.LogLine_Exception(s, "extended logging", extended, x.ToString(SaveOptions.DisableFormatting), LogType.FragmentInformation);
                    }

                    _doc = new XDocument(doc);
                    no++;
                    await TrafficController.CheckForUpdates(doc);

                    return;
                }

                // FUQ sets only the ID and keeps the client's Data. After CheckForUpdates it also
                // calls CE_WebComm.CheckForDictVersion.
                if (msgType == CommMsgType.FUQ)
                {
                    doc.Descendants(GeneralConstants.ID).First().Value = kend_id;

                    if (c.extended_logging == 1)
                    {
                        var doccy = new XDocument(doc);
                        string seqnopp = await XOperations.RetrieveSeqNo(doccy);
                        string s = seqnopp.ToString();
                        string extended = "client transmission - " + msgType.ToString();
                        var x = await Compressor.Compress(compr_dict, doccy, c.dict_version);
                        await Logger.LogLine_Exception(s, "extended logging", extended, x.ToString(SaveOptions.DisableFormatting), LogType.FragmentInformation);
                    }
                    _doc = new XDocument(doc);
                    no++;
                    await TrafficController.CheckForUpdates(doc);

                    await CE_WebComm.CheckForDictVersion();
                    return;
                }

                // FCQ passes the original document straight on, without counting or extended
                // logging.
                if (msgType == CommMsgType.FCQ)
                {
                    await TrafficController.CheckForUpdatesNoDownload(doc);

                    return;
                }

                // FVQ is rewrapped with channel NA and compressed before validation. Unlike MFQ,
                // it does not touch no.
                if (msgType == CommMsgType.FVQ)
                {
                    XDocument fvq = await XOperations.UpdateWrapper(doc, CommMsgType.FVQ, c.ce_type, CommChannelType.NA);
                    XDocument compressed = await Compressor.Compress(compr_dict, fvq, c.dict_version);
                    await TrafficController.ValidateVesselInformation(compressed);

                    return;
                }

                if (msgType == CommMsgType.SGQ)
                {
                    await TrafficController.RetrievePosDataInterval(doc);

                    return;
                }

                // Data must parse as an integer, which is stored in c.sending_pos_data and
                // persisted by UpdateConfigFile. A value of 0 selects the stop message and any
                // other value the start message. Non-numeric Data makes int.Parse throw before
                // anything changes, and the outer catch logs it.
                if (msgType == CommMsgType.SSA)
                {
                    int statusCheck = int.Parse(doc.Descendants("Data").First().Value);
                    c.sending_pos_data = statusCheck;

                    await JsonService.UpdateConfigFile();

                    string message = statusCheck == 0 ? "CommEngine stopper med at sende positions data videre til eLog klient - config fil er blevet opdateret" : "CommEngine sender positions data videre til eLog klient - config fil er blevet opdateret";
                    await Logger.LogLine_Activity(StringLib.seperator);
                    await Logger.LogLine_Activity(message);
                    await Logger.LogLine_Activity(StringLib.seperator);

                    return;
                }

                // PIN is answered straight back to the client rather than forwarded. The reply
                // carries the configured ping timeout in its ID element and leaves the other
                // elements empty.
                if (msgType == CommMsgType.PIN)
                {
                    await TriggerClientCommunication(new XDocument(new XElement("CEWrapper",
                    new XElement(GeneralConstants.Type, CommMsgType.PIN),
                    new XElement(GeneralConstants.CE, ""),
                    new XElement(GeneralConstants.ID, c.ping_timeout.ToString()),
                    new XElement(GeneralConstants.Data, ""),
                    new XElement(GeneralConstants.Channel, ""),
                    new XElement(GeneralConstants.Extra1, "")
                    )).ToString());

                    return;
                }

                // Reached only when no branch above matched the message type.
                Console.WriteLine("Well, this is awkward..");
            }
            catch (Exception ex)
            {
                // The full exception text stands in as the stack trace, and no sequence number is
                // looked up.
                await Logger.LogLine_Exception("", ex.Message, ex.ToString(), "");
            }
        }

        /// <summary>
        /// Forwards a complete logbook to the client unchanged. The copy in _doc gives the catch
        /// block something to read the sequence number and Data content from.
        /// </summary>
        public static async Task NewCompleteLogbookReceived(XDocument doc)
        {
            XDocument _doc = new XDocument();
            try
            {
                _doc = new XDocument(doc);
                await TriggerClientCommunication(doc.ToString());
            }
            catch (Exception ex)
            {
                string stacktrace = ex.StackTrace != null ? await Logger.StacktraceSmartFilter(new System.Diagnostics.StackTrace(true)) : "stacktrace was null";
                string seqNo = await XOperations.RetrieveSeqNo(_doc);
                await Logger.LogLine_Exception(seqNo.ToString(), ex.Message, stacktrace, _doc.Descendants("Data").First().Value);
            }
        }

        /// <summary>
        /// Dispatches messages arriving from land. FUA goes to the client as it is. ASQ sends the
        /// log files and informs the client with a fixed text in Data. CTA and FVQ have their Data
        /// decompressed before forwarding. A null type or any other type is logged as a
        /// land-communication error.
        /// </summary>
        public static async Task MessageReceivedFromLand(XDocument doc)
        {
            XDocument _doc = new XDocument();
            try
            {
                _doc = new XDocument(doc);
                CommMsgType? msgType = await XOperations.RetrieveMsgType(doc);

                if (msgType == null)
                {
                    string nullSeqNo = await XOperations.RetrieveSeqNo(_doc);
                    await Logger.LogLine_Exception(nullSeqNo.ToString(), "besked-type var NULL ved modtagelse af besked fra land", "ingen stacktrace tilgængelig", _doc.Descendants("Data").First().Value, LogType.LandCommunication);

                    return;
                }

                if (msgType == CommMsgType.FUA)
                {
                    await TriggerClientCommunication(doc.ToString());

                    return;
                }

                if (msgType == CommMsgType.ASQ)
                {
                    await TrafficController.SendLogFiles();
                    await XOperations.SetDataTagValueStringContent(_doc, "Sender log filer (error logs fra C:/eLog/src/error_log.csv) til land. Automatiseret proces, fisker behøver intet gøre, dette er bare en ren høfligheds-meddelelse. ");
                    await TriggerClientCommunication(_doc.ToString());

                    return;
                }

                if (msgType == CommMsgType.CTA)
                {
                    // The first four characters of Data are dropped before decompression; for
                    // example, "ABCDxyz" reaches DeCompress as "xyz". Data shorter than four
                    // characters makes Substring throw, which the catch logs. Only the copy in
                    // _doc is changed, and decompression uses whatever compr_dict the last client
                    // message loaded.
                    _doc.Descendants("Data").First().Value = _doc.Descendants("Data").First().Value.Substring(4);

                    XDocument s = await Compressor.DeCompress(compr_dict, _doc);
                    await TriggerClientCommunication(s.ToString());

                    return;
                }

                if (msgType == CommMsgType.FVQ)
                {
                    _doc.Descendants("Data").First().Value = _doc.Descendants("Data").First().Value.Substring(4);
                    XDocument s = await Compressor.DeCompress(compr_dict, _doc);
                    await TriggerClientCommunication(s.ToString());

                    return;
                }

                // Reached for any non-null type without its own branch.
                string seqNo = await XOperations.RetrieveSeqNo(_doc);
                await Logger.LogLine_Exception(seqNo.ToString(), "forkert besked-type ved modtagelse af besked fra land", "ingen stacktrace tilgængelig", _doc.Descendants("Data").First().Value, LogType.LandCommunication);
            }
            catch (Exception ex)
            {
                string stacktrace = ex.StackTrace != null ? await Logger.StacktraceSmartFilter(new System.Diagnostics.StackTrace(true)) : "stacktrace was null";
                string seqNo = await XOperations.RetrieveSeqNo(_doc);
                await Logger.LogLine_Exception(seqNo.ToString(), ex.Message, stacktrace, _doc.Descendants("Data").First().Value, LogType.LandCommunication);
            }
        }

        /// <summary>
        /// Stamps kend_id into ID and the dictionary version into Data, then sends the message
        /// uncompressed as a text message and advances no. doc is changed in place, so the caller's
        /// document carries the rewritten values afterwards. Extended logging records the
        /// uncompressed document under the GAL log type.
        /// </summary>
        public static async Task SendViaSatelliteNoCompress(XDocument doc, string filename)
        {
            XDocument _doc = new XDocument();
            try
            {
                    doc.Descendants(GeneralConstants.ID).First().Value = kend_id;
                    doc.Descendants(GeneralConstants.Data).First().Value = c.dict_version.ToString();

                    if (c.extended_logging == 1)
                    {
                        var doccy = new XDocument(doc);
                        await Logger.LogLine_Exception("GAL", "extended logging", "GenAnmodning .GAL", doc.ToString(), LogType.GAL);
                    }

                    _doc = new XDocument(doc);
                    no++;
                    await TrafficController.SendTextMessage(doc);
            }
            catch (Exception ex)
            {
                // A rootless _doc means the failure came from the ID or Data rewrite, before any
                // copy was taken.
                if (_doc.Root == null)
                {
                    await Logger.LogLine_Exception("no SeqNo available - SendViaSatelliteNoCompress", ex.Message, ex.StackTrace ?? "stacktrace was null", "no data");
                    return;
                }
                string stacktrace = ex.StackTrace != null ? await Logger.StacktraceSmartFilter(new System.Diagnostics.StackTrace(true)) : "stacktrace was null";
                string seqNo = await XOperations.RetrieveSeqNo(_doc);
                await Logger.LogLine_Exception(seqNo.ToString(), ex.Message, stacktrace, _doc.Descendants("Data").First().Value);
            }
        }

        /// <summary>
        /// Writes each Record in Data to the receipts store as a LogbookFragment with flags true
        /// and false, keyed by its sequence number. It then rewraps the document on channel INT,
        /// keeping FVQ as FVQ and turning every other type into MPQ. The result is compressed and
        /// handed to TrafficController.ReSend. The store writes finish before anything is sent.
        /// </summary>
        public static async Task ReSend(XDocument doc, string filename)
        {
            XDocument _doc = new XDocument();
            try
            {
                // doc is reassigned to the formatted version inside the lambda. Awaiting the task
                // makes sure that version is in place before the message type is read below.
                await Task.Run(async () =>
                {
                    //Tilføj disse records til Receipts.json
                    doc = await XOperations.EnsureDataTagFormatted(doc);

                    _doc = new XDocument(doc);

                    XNamespace ns = await XOperations.RetrieveNamespace(doc);

                    DateTime now = DateTime.Now;
                    foreach (XElement record in doc.Descendants("Data").First().Descendants(ns + GeneralConstants.Record).ToList())
                    {
                        // Each record becomes its own single-root document, so the stored string
                        // holds just that record.
                        XDocument rec = new XDocument(new List<XElement>() { record });
                        int seqNo = await XOperations.RetrieveSeqNo(record, ns);
                        await JsonService.WriteToJsonFile(new LogbookFragment(seqNo, true, false, rec.ToString()), "receipts");
                    }
                });

                XDocument newMessage;
                CommMsgType msgType = await XOperations.RetrieveMsgType(doc);
                if (msgType == CommMsgType.FVQ)
                {
                    newMessage = await XOperations.UpdateWrapper(doc, CommMsgType.FVQ, c.ce_type, CommChannelType.INT);
                }
                else
                {
                    newMessage = await XOperations.UpdateWrapper(doc, CommMsgType.MPQ, c.ce_type, CommChannelType.INT);
                }

                _doc = new XDocument(newMessage);

                XDocument compressed = await Compressor.Compress(compr_dict, newMessage, c.dict_version);
                await TrafficController.ReSend(compressed);
            }
            catch (Exception ex)
            {
                string stacktrace = ex.StackTrace != null ? await Logger.StacktraceSmartFilter(new System.Diagnostics.StackTrace(true)) : "stacktrace was null";
                // The catch reads the sequence number from doc, which by this point may already be
                // the formatted version.
                string seqNo = await XOperations.RetrieveSeqNo(doc);
                await Logger.LogLine_Exception(seqNo.ToString(), ex.Message, stacktrace, doc.ToString());
            }
        }

        /// <summary>
        /// Looks up the stored record for seqNo. If one exists, it builds an MFQ wrapper with seqNo
        /// as ID and the parsed record as Data, and resends it through ReSend, which retypes it as
        /// MPQ. A missing record is logged instead of thrown.
        /// </summary>
        public static async Task ReRequestReceipt(int seqNo)
        {
            XDocument _doc = new XDocument();
            try
            {
                ILogbookFragment rec = await JsonService.RetrieveRecord(seqNo);
                if (rec != null)
                {
                    // Parsing rec.record throws if the stored string is not well-formed XML; the
                    // catch then logs the still-empty _doc.
                    XDocument doc = new XDocument(new XElement(
                    //Wrapper
                    "CEWrapper",
                    //Type
                    new XElement(GeneralConstants.Type, CommMsgType.MFQ),
                    new XElement(GeneralConstants.CE, c.ce_type.ToString()),
                    new XElement(GeneralConstants.ID, seqNo),
                    new XElement(GeneralConstants.Data, new XElement(XDocument.Parse(rec.record).Root)),
                    new XElement(GeneralConstants.Channel, "INT"),
                    new XElement(GeneralConstants.Extra1, "")));

                    _doc = new XDocument(doc);
                    string filename = await XOperations.ParseFilename(doc, no);
                    await ReSend(doc, filename);
                }
                else
                {
                    await Logger.LogLine_Exception(seqNo.ToString(), "der kunne ikke udtrækkes nogen Record fra Json fil for dette sekvens nummer", "der findes ingen stacktrace", "der findes intet at indsætte her");
                }
            }
            catch (Exception ex)
            {
                string stacktrace = ex.StackTrace != null ? await Logger.StacktraceSmartFilter(new System.Diagnostics.StackTrace(true)) : "stacktrace was null";
                await Logger.LogLine_Exception(seqNo.ToString(), ex.Message, stacktrace, _doc.ToString());
            }
        }

        /// <summary>
        /// MFQ, MPQ and NFQ messages get Data formatted and are rewrapped as MFA; each Record of
        /// the rewrapped form is written to the receipts store, and the MFA goes to the client.
        /// FUA, GAL, CTA and FVQ are only rewrapped as MFA and sent to the client. Any other type
        /// falls through both branches and nothing happens.
        /// </summary>
        public static async Task UpdateFileSent(XDocument record)
        {
            XDocument _doc = new XDocument();
            XDocument _record;
            try
            {
                CommMsgType msgType = await XOperations.RetrieveMsgType(record);
                if (msgType == CommMsgType.MFQ ||
                     msgType == CommMsgType.MPQ ||
                     msgType == CommMsgType.NFQ)
                {
                    record = await XOperations.EnsureDataTagFormatted(record);
                    _doc = new XDocument(record);
                    _record = await XOperations.UpdateWrapper(record, CommMsgType.MFA, c.ce_type, CommChannelType.INT);

                    XNamespace ns = await XOperations.RetrieveNamespace(_record);
                    // Records are taken from the MFA version of the message and stored with the
                    // same flags as in ReSend, keyed by the sequence number read from each one.
                    foreach (XElement rec in _record.Descendants("Data").First().Descendants(ns + GeneralConstants.Record).ToList())
                    {
                        XDocument doc = new XDocument(new List<XElement>() { rec });
                        int seqNo = await XOperations.RetrieveSeqNo(rec, ns);
                        await JsonService.WriteToJsonFile(new LogbookFragment(seqNo, true, false, rec.ToString()), "receipts");
                    }

                    _doc = new XDocument(record);
                    await TriggerClientCommunication(_record.ToString());
                }
                else if (msgType == CommMsgType.FUA ||
                         msgType == CommMsgType.GAL ||
                         msgType == CommMsgType.CTA ||
                         msgType == CommMsgType.FVQ)
                {
                    _doc = new XDocument(record);
                    XDocument TRANS = await XOperations.UpdateWrapper(record, CommMsgType.MFA, c.ce_type, CommChannelType.INT);
                    _doc = new XDocument(record);
                    await TriggerClientCommunication(TRANS.ToString());
                }
            }
            catch (Exception ex)
            {
                // The log entry carries the compressed Data of the last input copy held in _doc.
                _record = new XDocument(_doc);
                _record = await Compressor.Compress(compr_dict, _record, c.dict_version);
                string stacktrace = ex.StackTrace != null ? await Logger.StacktraceSmartFilter(new System.Diagnostics.StackTrace(true)) : "stacktrace was null";
                string seqNo = await XOperations.RetrieveSeqNo(_doc);
                await Logger.LogLine_Exception(seqNo.ToString(), ex.Message, stacktrace, _record.Descendants("Data").First().Value);
            }
        }

        /// <summary>
        /// Acknowledges to the client by rewrapping doc as MFA on channel NA. The caller's own
        /// catch is not reached for send failures, because TriggerClientCommunication catches them.
        /// </summary>
        public static async Task NotifyCientSent(XDocument doc)
        {
            try
            {
                XDocument MFA = await XOperations.UpdateWrapper(doc, CommMsgType.MFA, c.ce_type, CommChannelType.NA);
                await TriggerClientCommunication(MFA.ToString());
            }
            catch (Exception ex)
            {
                string stacktrace = ex.StackTrace != null ? await Logger.StacktraceSmartFilter(new System.Diagnostics.StackTrace(true)) : "stacktrace was null";
                string seqNo = await XOperations.RetrieveSeqNo(doc);
                await Logger.LogLine_Exception(seqNo.ToString(), ex.Message, stacktrace, doc.ToString());
            }
        }


        /// <summary>
        /// Rewraps the record as MFU on channel INT and passes it to the client. Nothing is written
        /// to the receipts store here.
        /// </summary>
        public static async Task UpdateFileAcknowledgement(XDocument record)
        {
            XDocument _doc = new XDocument();
            try
            {
                _doc = new XDocument(record);
                XDocument _record = await XOperations.UpdateWrapper(record, CommMsgType.MFU, c.ce_type, CommChannelType.INT);
                _doc = new XDocument(record);
                await TriggerClientCommunication(_record.ToString());
            }
            catch (Exception ex)
            {
                XDocument compressed = new XDocument(_doc);
                compressed = await Compressor.Compress(compr_dict, compressed, c.dict_version);
                string stacktrace = ex.StackTrace != null ? await Logger.StacktraceSmartFilter(new System.Diagnostics.StackTrace(true)) : "stacktrace was null";
                string seqNo = await XOperations.RetrieveSeqNo(_doc);
                await Logger.LogLine_Exception(seqNo.ToString(), ex.Message, stacktrace, compressed.Descendants("Data").First().Value);
            }
        }

        /// <summary>
        /// Handles the pieces of a GAL transfer. The GAL type is read from the compressed input,
        /// and then Data is decompressed with compr_dict. FRAG and FRAG_FIN only store each Record
        /// in the gal_fragments store. FIN stores its own records, reads everything back sorted by
        /// sequence number, sends one rebuilt CTA wrapper to the client and clears the store. CMPLT
        /// passes the whole decompressed file to ProcessReceipt, and any other type throws.
        /// </summary>
        public static async Task ProcessGALFragment(XDocument receipt)
        {
            XDocument _doc = new XDocument(receipt);
            XDocument recDoc;
            try
            {
                // From here on, receipt refers to the decompressed document, while _doc keeps the
                // input as it arrived for error logging.
                GAL_Type type = await XOperations.RetrieveGALType(receipt);
                receipt = await Compressor.DeCompress(compr_dict, receipt);
                XNamespace ns = await XOperations.RetrieveNamespace(receipt);


                switch (type) 
                {
                    case GAL_Type.FRAG:
                        await Logger.LogLine_Activity(StringLib.seperator);
                        await Logger.LogLine_Activity($"[10.][CommEngine modtog et GAL-fragment med type: {type}!]");
                        await Logger.LogLine_Activity("Skriver Record-tags til Json-fil!");
                        await Logger.LogLine_Activity(StringLib.seperator);

                        foreach (XElement record in receipt.Descendants("Data").First().Descendants(ns + GeneralConstants.Record).ToList())
                        {
                            recDoc = new XDocument(
                                     new List<XElement>() { record });

                            int seqNo = await XOperations.RetrieveSeqNo(record, ns);
                            LogbookFragment rc = new LogbookFragment(seqNo, true, true, recDoc.ToString());

                            await JsonService.WriteToJsonFile(rc, "gal_fragments");
                        }
                        break;

                    case GAL_Type.FRAG_FIN:
                        await Logger.LogLine_Activity(StringLib.seperator);
                        await Logger.LogLine_Activity($"[10.][CommEngine modtog et GAL-fragment med type: {type}!]");
                        await Logger.LogLine_Activity("Skriver Record-tags til Json-fil!");
                        await Logger.LogLine_Activity(StringLib.seperator);

                        foreach (XElement record in receipt.Descendants("Data").First().Descendants(ns + GeneralConstants.Record).ToList())
                        {
                            recDoc = new XDocument(
                                     new List<XElement>() { record });

                            int seqNo = await XOperations.RetrieveSeqNo(record, ns);
                            LogbookFragment rc = new LogbookFragment(seqNo, true, true, recDoc.ToString());

                            await JsonService.WriteToJsonFile(rc, "gal_fragments");
                        }
                        break;

                    case GAL_Type.FIN:

                        await Logger.LogLine_Activity(StringLib.seperator);
                        await Logger.LogLine_Activity($"[10.][CommEngine modtog et GAL-fragment med type: {type}!]");
                        await Logger.LogLine_Activity("Skriver Record-tags til Json-fil, og sender så bagefter hele den gendannede og sorterede fil til eLog klient!");
                        await Logger.LogLine_Activity(StringLib.seperator);

                        await Task.Run(async () =>
                        {
                            foreach (XElement record in receipt.Descendants("Data").First().Descendants(ns + GeneralConstants.Record).ToList())
                            {
                                recDoc = new XDocument(
                                         new List<XElement>() { record });
                                int seqNo = await XOperations.RetrieveSeqNo(record, ns);
                                LogbookFragment rc = new LogbookFragment(seqNo, true, true, recDoc.ToString());
                                await JsonService.WriteToJsonFile(rc, "gal_fragments");
                            }
                        });

                        Dictionary<int, ILogbookFragment> x = await JsonService.ReadJsonFile("gal_fragments");
                        // Sorting by key restores sequence order whatever the arrival order; for
                        // example, fragments stored as 12, 10, 11 are assembled as 10, 11, 12.
                        List<KeyValuePair<int, ILogbookFragment>> lst = x.OrderBy(pair => pair.Key).ToList();

                        // With an empty store nothing is sent and the store is not reset.
                        if (lst.Count > 0)
                        {
                            // Same wrapper shape as in CheckReceiptsJson, but typed CTA.
                            XDocument wrapper = new XDocument(
                                 new XElement("CEWrapper",
                                 new XElement("Type", CommMsgType.CTA), 
                                 new XElement("CE", c.ce_type.ToString()),
                                 new XElement("ID", ""),
                                 new XElement("Vessel", kend_id ?? ""),
                                 new XElement("Data",
                                      new XElement(ns + GeneralConstants.ElectronicLogbook, "")),
                                 new XElement("Channel", CommChannelType.INT.ToString()),
                                 new XElement("Extra1", "")
                                 )
                                );

                            List<XElement> records = new List<XElement>();

                            await Task.Run(() =>
                            {
                                foreach (var (id, record) in lst)
                                {
                                    // Unlike the resend path, no send time is stamped onto these
                                    // records.
                                    XElement parsedRecord = XElement.Parse(record.record);
                                    records.Add(parsedRecord);
                                }
                            });

                            await Task.Run(async () =>
                            {
                                foreach (var record in records)
                                {
                                    var elem = new XElement(ns + GeneralConstants.Record);

                                    await Task.Run(() =>
                                    {
                                        foreach (var child in record.Elements().ToList())
                                        {
                                            elem.Add(child);
                                        }
                                    });

                                    //Tilføj til wrapper
                                    wrapper.Descendants(ns + GeneralConstants.ElectronicLogbook).First().Add(elem);
                                }
                            });

                            // As in CheckReceiptsJson, the ID is filled only after every record is
                            // in the wrapper, from the sequence numbers found there.
                            await Task.Run(async () =>
                            {
                                var wrapped_ids = wrapper.Descendants(GeneralConstants.ID).First();
                                string seqNos = await XOperations.RetrieveSequenceNumbers(wrapper, ns);
                                wrapped_ids.Value = seqNos;
                            });

                            no++;

                            await TriggerClientCommunication(wrapper.ToString());
                            // The store is cleared once the send call returns. Because
                            // TriggerClientCommunication catches its own errors, the fragments are
                            // cleared even when the pipe write failed.
                            await JsonService.ResetGALFile();
                        }

                        break;
                    case GAL_Type.CMPLT:
                        await Logger.LogLine_Activity(StringLib.seperator);
                        await Logger.LogLine_Activity($"[10.][CommEngine modtpg et GAL-fragment med type: {type}!]");
                        await Logger.LogLine_Activity("Sender hele den komplette og sorterede fil til eLog klient!");
                        await Logger.LogLine_Activity(StringLib.seperator);

                        // receipt is already decompressed at this point, so ProcessReceipt gets
                        // readable records.
                        var cmplt = receipt;
                        await ProcessReceipt(cmplt);

                        break;
                    default:
                        throw new Exception("Der er noget helt GALt med GAL typen her");

                }
            }
            catch (Exception ex)
            {
                // The error log is built from _doc, the input before decompression, which is
                // compressed again for the log entry.
                recDoc = new XDocument(_doc);
                recDoc = await Compressor.Compress(compr_dict, recDoc, c.dict_version);
                string stacktrace = ex.StackTrace != null ? await Logger.StacktraceSmartFilter(new System.Diagnostics.StackTrace(true)) : "stacktrace was null";
                string seqNo = await XOperations.RetrieveSeqNo(recDoc);
                await Logger.LogLine_Exception(seqNo.ToString(), ex.Message, stacktrace, recDoc.Descendants("Data").First().Value);
            }
        }

        /// <summary>
        /// Logs the whole receipt, formats its Data, and forwards it to the client when a client
        /// pipe appears to exist. The check covers both the Windows named-pipe path and the socket
        /// file that pipes use on the other runtime. Otherwise the formatted receipt is saved as an
        /// XML file in the engine's inbox folder.
        /// </summary>
        public static async Task ProcessReceipt(XDocument receipt)
        {
            try
            {
                await Logger.LogLine_Activity(receipt.ToString());
                XDocument receiptDoc = await XOperations.EnsureDataTagFormatted(receipt);
                var clientMsg = new XDocument(receiptDoc);

                bool clientPipeExists = File.Exists(@"\\.\pipe\ElogClient") || File.Exists(Path.Combine(Path.GetTempPath(), "CoreFxPipe_ElogClient")); // Mono: a pipe is a socket

                if (clientPipeExists)
                {
                    await TriggerClientCommunication(clientMsg.ToString());

                    return;
                }
                else
                {
                    // The file name is Receipt_ followed by the UTC time as
                    // year-month-day-hour-minute-second, with the hour in 12-hour form and no AM
                    // or PM marker.
                    string timestamp = System.DateTime.UtcNow.ToString("yyyy-MM-dd-hh-mm-ss");
                    File.WriteAllText(@"C:/CEeLog/inbox/" + "Receipt_" + timestamp + ".xml", clientMsg.ToString());
                }
            }
            catch (Exception ex)
            {
                string stacktrace = ex.StackTrace != null ? await Logger.StacktraceSmartFilter(new System.Diagnostics.StackTrace(true)) : "stacktrace was null";
                await Logger.LogLine_Exception("", ex.Message, stacktrace, receipt.ToString());
            }
        }

        /// <summary>
        /// Changes the Type of the caller's document to NOC in place and sends it to the client.
        /// There is no catch here; TriggerClientCommunication handles pipe errors itself.
        /// </summary>
        public static async Task UpdateErrorNoInternet(XDocument doc)
        {
            //go to offline mode
            doc.Descendants(GeneralConstants.Type).First().Value = ElogSupport.Services.Utility.Src.CommMsgType.NOC.ToString();
            await TriggerClientCommunication(doc.ToString());
        }

        /// <summary>
        /// Single path to the client: the string is handed to CE_Piping.SendMessageToClient on a
        /// thread-pool task, which is awaited. Exceptions go only to the console, so no caller ever
        /// sees a failed send, and their own catch blocks do not run for it.
        /// </summary>
        public static async Task TriggerClientCommunication(string msg)
        {
            try
            {
                await Task.Run(() =>
                {
                    CE_Piping.SendMessageToClient(msg);
                });
            }
            catch (Exception e)
            {
                Console.WriteLine("Write me to Debug Logging Information: " + e.Message);
            }
        }

        /// <summary>
        /// Only msgfolder is checked. When it exists, nothing is created. When it is missing, the
        /// whole tree is created, and CreateDirectory leaves any folder that already exists
        /// untouched. Errors are written to the console only.
        /// </summary>
        void EnsureFolderStructure()
        {
            try
            {
                if (!Directory.Exists(@"C:/CEeLog/msgfolder"))
                {
                    Directory.CreateDirectory(@"C:/CEeLog");
                    Directory.CreateDirectory(@"C:/CEeLog/msgfolder");
                    Directory.CreateDirectory(@"C:/CEeLog/src");
                    Directory.CreateDirectory(@"C:/CEeLog/msgfolder/inbox");
                    Directory.CreateDirectory(@"C:/CEeLog/msgfolder/outbox");
                    Directory.CreateDirectory(@"C:/CEeLog/status");
                    Directory.CreateDirectory(@"C:/CEeLog/inbox");
                    Directory.CreateDirectory(@"C:/CEeLog/src/client_updates/data_updates");
                    Directory.CreateDirectory(@"C:/CEeLog/src/client_updates/program_updates");
                    Directory.CreateDirectory(@"C:/CEeLog/src/client_updates/misc_updates");
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Write me to Debug Logging Information: " + e.Message);
            }
        }
    }
}
