/*
 * Runs a client that receives XML messages and dispatches them by message type. The constructor
 * sets Piping.flag, records the running satellite driver and starts two background threads, one on
 * Listener.StartListening and one on Piping.StartListening. ProcessCommunication parses each
 * message string, asks XOperations for its type and, for most handled types, passes the parsed
 * document on by assigning it to frmStart.doc_change_helper.doc. Land messages become Besked
 * objects for messageReceivedHelper, and update notices set status text on ucStatus helpers.
 * Downloaded reference data is written as one XML file per table into the data folder, with
 * IsInsideFolder guarding each target path.
 */
using ElogSupport.Services.Utility.Src;
using ElogSupport.Services;
using Elog.Integrations;
using System.Xml.Linq;
using System.Diagnostics;
using eLog_Dummy_Client.PipingCommunication;
using Elog.Classes;
using System.Text.Json;
using Newtonsoft.Json.Schema;
using Newtonsoft.Json;
using Elog;
using ElogSupport.Services.Utility;

namespace eLog_Dummy_Client.Controller
{

    public class ClientController{

        public static int no = 999;

        public ClientController(){
            Piping.flag = true;
            Globals.SatComDriverName = Elog.Utils.SatDriverUtilities.GetLatestRunningSatDriver(); // satellit driveren der kører (C:/usc/usc*.exe)

            Thread Listening = new(async() => { await Listener.StartListening(); });
            Listening.Start();

            Thread pipeRead = new(() => { Piping.StartListening(); });
            pipeRead.Start();

        }

        /// <summary>
        /// Because this is async void, callers cannot await it or observe failures; the outer try
        /// logs any exception from parsing, lookups or handling to Debug output.
        /// </summary>
        public static async void ProcessCommunication(string s)
        {
            try{
            // Malformed XML throws here and ends handling of this message in the catch below.
            XDocument doc = await Task.Run(() => XDocument.Parse(s) );
            // The type may be null; a null matches no case and falls through to default.
            CommMsgType? type = await XOperations.RetrieveMsgType(doc);

            switch (type)
            {
                case CommMsgType.NOC:
                    break;
                case CommMsgType.INI:
                    Piping.SendStartupData(10000);
                    break;
                case CommMsgType.HashCode:
                    break;
                case CommMsgType.DATA_UPDATE:
                    // The ID element is looked up without a namespace; if it is missing, First
                    // throws and the message is only logged as an error.
                    string[] ReferenceListIndex = doc.Descendants("ID").First().Value.Split(";");
                    Elog.frmStart.doc_change_helper.doc = doc;
                    break;
                case CommMsgType.ReferenceListChunk:
                    string[] ReferenceListChunkId = doc.Descendants("ID").First().Value.Split(";");

                    Elog.frmStart.doc_change_helper.doc = doc;

                    break;
                case CommMsgType.ReferenceListUpdate:
                    Debug.WriteLine("bleh blah bluh");
                    Debug.WriteLine(doc);
                    string[] referenceListIds = doc.Descendants("ID").First().Value.Split(";");
                    Elog.frmStart.doc_change_helper.doc = doc;

                    break;
                case CommMsgType.procedureReceive:
                    break;
                case CommMsgType.LookupData:
                case CommMsgType.PositionData:
                    Elog.frmStart.doc_change_helper.doc = doc;
                    break;
                case CommMsgType.ProtocolObjectRequest:

                    break;
                case CommMsgType.MessageSend:
                    break;
                case CommMsgType.FUA:
                    Console.Write("[11. - XI - MSS][BESKED MODTAGET FRA LAND]: ");
                    Elog.Classes.Besked b = new();

                    // Each field is read from its own element and parsed; a missing element or
                    // unparsable value throws before messageReceivedHelper is assigned, so no
                    // partial message is delivered.
                    b.Id = int.Parse(doc.Descendants("BeskedID").First().Value);
                    b.DatoTid = DateTime.Parse(doc.Descendants("DatoTid").First().Value);
                    b.Afsender = doc.Descendants("Afsender").First().Value;
                    b.Modtager = doc.Descendants("Modtager").First().Value;
                    b.BeskedTekst = doc.Descendants("BeskedTekst").First().Value;
                    b.Læst = bool.Parse(doc.Descendants("Læst").First().Value);
                    b.MessageId = long.Parse(doc.Descendants("MessageID").First().Value);

                    Elog.frmStart.messageReceivedHelper.besked = b;
                    break;
                case CommMsgType.LOG:
                    Console.Write("[XI - LOG][BESKED MODTAGET FRA LAND]: ");
                    break;
                case CommMsgType.DataTag:
                    break;
                case CommMsgType.DATA_UPDATES_DOWNLOADED: 
                    // An empty ID means there is nothing to apply, and only a notice is written.
                    if (!doc.Descendants("ID").First().Value.Equals("")){
                        Debug.WriteLine("[11. - XI][REFERENCE DATA OPDATERING MODTAGET FRA LAND]: ");

                        // The Data element is read from the document returned by
                        // EnsureDataTagFormatted, not from the original.
                        XDocument orderDocument = await ElogSupport.Services.XOperations.EnsureDataTagFormatted(doc);

                        List<XElement> test = orderDocument.Descendants("Data").First().Elements().ToList();

                        // Each item is awaited before the next starts, so the table files are
                        // written one at a time.
                        foreach (XElement item in test){
                            await Task.Run(async () => {
                                XDocument temp = new XDocument(item);
                                // TableID is looked up with the element's own namespace, so
                                // namespaced payloads still match.
                                var ns = temp.Root.Name.Namespace;

                                // The file is named after the TableID; for example "Ports" gives
                                // Ports.xml in the data folder, while a value containing ".." that
                                // resolves above the folder is rejected below.
                                string targetPath = Path.Combine(Elog.Classes.FolderInfo.DataFolder, item.Descendants(ns + "TableID").First().Value + ".xml");
                                if (!IsInsideFolder(Elog.Classes.FolderInfo.DataFolder, targetPath)){
                                    Debug.WriteLine("[11. - XI][UGYLDIGT TABLEID]: " + item.Descendants(ns + "TableID").First().Value);
                                    // This return leaves only the lambda for this item; the loop
                                    // continues with the next element.
                                    return;
                                }

                                // FileMode.Create truncates an existing file of the same name, so
                                // each download replaces that table completely.
                                using (FileStream fs = new FileStream(targetPath, FileMode.Create, FileAccess.ReadWrite)){
                                    await temp.SaveAsync(fs, SaveOptions.None, CancellationToken.None);
                                }
                            });
                        }

                        // The document is handed on only after every table file has been written.
                        Elog.frmStart.doc_change_helper.doc = doc;

                    }else{
                        Console.Write("[11. - XI][INGEN REFERENCE OPDATERINGER TILGÆNGELIGE]");
                    }

                    break;
                case CommMsgType.CNQ: // programmet er opdateret
                case CommMsgType.CVQ: // reference data er opdateret
                    break;
                case CommMsgType.DATA_UPDATE_AVAILABLE:

                    if (!doc.Descendants("ID").First().Value.Equals("")){
                        Console.Write("[11. - XI][DIVERSE HJÆLPE DATA OPDATERING MODTAGET FRA LAND]: ");
                        string[] DataFlowNameList = doc.Descendants("ID").First().Value.Split(",");
                        // If the status helper is null, the update list is only logged and no
                        // status text is shown.
                        if (Elog.ucStatus.refListDataStatusChangeHelper != null){
                            Elog.ucStatus.refListDataStatusChangeHelper.status = doc.Descendants("ID").First().Value;
                        }else{
                            Debug.WriteLine("ucStatus.refListDataStatusChangeHelper er stadig null for some reason");
                        }

                    }else{
                        Console.Write("[11. - XI][INGEN HJÆLPE OPDATERINGER TILGÆNGELIGE]");
                    }

                    break;
                case CommMsgType.PUP:
                    // starts updater.
                    try{
                        // The updater starts only when ID is non-empty and the executable exists.
                        // UseShellExecute must be true for the "runas" verb, which asks Windows to
                        // start the program elevated. Errors from the start, such as a declined
                        // elevation prompt, are caught and ignored.
                        if (!doc.Descendants("ID").First().Value.Equals("")){
                            if (File.Exists(@"C:\Program Files (x86)\FST\eLog Updater\Updater.exe")){
                                ProcessStartInfo startInfo = new();
                                startInfo.UseShellExecute = true;
                                startInfo.Verb = "runas";
                                startInfo.FileName = @"C:\Program Files (x86)\FST\eLog Updater\Updater";
                                Process.Start(startInfo);
                            }
                        }
                    }catch(Exception e){

                    }


                    break;
                case CommMsgType.RCP:
                    Console.Write("[11. - XI][BESKED MODTAGET FRA LAND]: ");
                    Elog.frmStart.doc_change_helper.doc = doc;
                    break;

                case CommMsgType.Command:
                    break;
                case CommMsgType.MailMModtagerCommand:
                    break;
                case CommMsgType.MinuteStatus:
                    Debug.WriteLine(doc.Descendants("Data").First().Value.ToString());
                    // The Data element holds JSON that is deserialized into GpsData; a missing or
                    // invalid payload throws and is logged by the outer catch.
                    GpsData gpsdata = JsonConvert.DeserializeObject<GpsData>(doc.Descendants("Data").First().Value.ToString());
                    Debug.WriteLine("Timestamp: " + gpsdata.ts.ToString());
                    Elog.frmStart.doc_change_helper.doc = doc;
                    break;
                case CommMsgType.WeatherData:
                    break;

                case CommMsgType.MFA:
                    break;
                case CommMsgType.Time:

                    // The namespace is fetched first because the HashCode element is namespaced
                    // here.
                    XNamespace timeNs = await XOperations.RetrieveNamespace(doc);
                    string timeValue = doc.Descendants(timeNs + "HashCode").First().Value;

                    if (!timeValue.Equals("")){
                        // Only the text after the first 11 characters is parsed; a shorter value
                        // throws and is caught below.
                        DateTime landTime = DateTime.Parse(timeValue.Substring(11));
                    }

                    break;
                case CommMsgType.PIN:
                    Debug.WriteLine("PingTimeout: " + doc.Descendants("ID").First().Value);
                    Elog.frmStart.doc_change_helper.doc = doc;
                    break;

                case CommMsgType.PROGRAM_UPDATE_AVAILABLE:
                    // The status text is set only when the helper exists and ID is non-empty; the
                    // goto then runs the UPDATE handling for this message as well.
                    if (Elog.ucStatus.programStatusChangeHelper != null && !doc.Descendants("ID").First().Value.Equals("")){
                        Elog.ucStatus.programStatusChangeHelper.status = doc.Descendants("ID").First().Value;
                    }
                    goto case CommMsgType.UPDATE;
                case CommMsgType.UPDATE:
                    Debug.WriteLine("Opdateringer: " + doc.Descendants("ID").First().Value);
                    // The count is the number of ';'-separated parts, so "a;b" gives 2 and an
                    // empty ID still gives 1.
                    string[] updateType = doc.Descendants("ID").First().Value.Split(";");
                    Debug.WriteLine("Antal opdateringer tilgængelige: " + updateType.Length);

                    Elog.frmStart.doc_change_helper.doc = doc;
                    break;
                default:
                    break;
            }
            }catch(Exception ex){
                Debug.WriteLine("[ProcessCommunication][FEJL]: " + ex);
            }
        }

        /// <summary>
        /// Tests whether path resolves to a location within folder; an empty folder stands for the
        /// current directory.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            string baseDir = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            // A trailing separator is added so that a sibling such as "Data2" does not pass as
            // inside "Data".
            baseDir = Path.TrimEndingDirectorySeparator(baseDir) + Path.DirectorySeparatorChar;
            // Both paths are fully resolved, so ".." segments are removed before the prefix test.
            // The comparison ignores case, matching Windows file names.
            return Path.GetFullPath(path).StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
        }


    }
}
