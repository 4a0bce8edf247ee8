using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Authentication;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using CommEngine.Controller;
using CommEngine.Logging;
using CommEngine.Services;
using ElogSupport.Services;
using ElogSupport.Services.Utility.Src;
using ElogSupport.Services.Utility.JsonModels;
using Newtonsoft.Json;
using FileMode = System.IO.FileMode;

namespace CommEngine.REST_API
{
    /// <summary>
    /// Every member is static and the class keeps no per-call state apart from program_count;
    /// kend_id, gpsData, baseurl and the other CEController values are read fresh on each call, so
    /// a change to them takes effect on the next request.
    /// </summary>
    public class CE_WebComm
    {
        #region Counter

        /// <summary>
        /// Counts the program installers whose download stream was fully copied to disk during the
        /// current CheckForProgramUpdates run. That method sets it to zero before it starts and
        /// compares it with the number of pending updates afterwards to decide whether the program
        /// manifest may be promoted.
        /// </summary>
        static int program_count;

        #endregion

        #region Vessel/Driver communication

        /// <summary>
        /// Posts one encrypted fragment to the postFragment endpoint. A success reply is parsed as
        /// an XML wrapper and routed by its message type: ERROR_NO_INTERNET goes to
        /// UpdateErrorNoInternet, and any other type is taken as a receipt, which is acknowledged,
        /// decrypted and passed to ReceiptReceived. A non-success status or any exception logs the
        /// failure and hands an unchanged copy of the input to TrafficController.SendingFailed with
        /// a filename parsed from the decompressed payload.
        /// </summary>
        public static async Task SendFragment(XDocument doc)
        {
            // Two copies are needed because the failure paths edit _doc in place (they strip the
            // Data prefix so it can be decompressed and logged), while _doc2 must stay exactly as
            // received so SendingFailed gets the original message to resend.
            XDocument _doc = new(doc);
            XDocument _doc2 = new(doc);
            try
            {
                await Logger.LogLine_Activity("========================================================================================================================");
                await Logger.LogLine_Activity("[3.][AFSENDER FRA INTERNET] CommEngine sender en fil via internet. ");
                await Logger.LogLine_Activity("========================================================================================================================");
                // Only the encrypted form goes over the wire; the copies above keep the
                // unencrypted input for the fallback paths.
                XDocument encrypted = await Security.CustomEncrypt(doc);
                await Logger.LogLine_Activity("doc = " + encrypted.ToString());
                using (HttpClient _httpClient = new())
                {
                    //set necessary headers
                    string kend_id = CEController.kend_id.ToString();
                    // If the IMEI lookup fails it returns an empty string, and the request still
                    // goes out with an empty IMEI header.
                    string imei = await GetImeiNoFromPolarisDriver();
                    // The en-US culture fixes the decimal separator as a dot whatever the machine
                    // culture is, so a latitude of 55.6761 is sent as "55.6761"; a culture that
                    // uses a comma would give "55,6761".
                    string lat = CEController.gpsData.gps.lat.ToString(new CultureInfo("en-US"));
                    string lon = CEController.gpsData.gps.lon.ToString(new CultureInfo("en-US"));
                    // The parameterless ToString uses the current culture's date format, so the
                    // text of this header depends on the machine's regional settings.
                    string ts = DateTime.UtcNow.ToString();

                    // A request that runs longer than five minutes is cancelled by HttpClient and
                    // raises an exception, which the catch block handles with the satellite
                    // fallback.
                    _httpClient.Timeout = TimeSpan.FromMinutes(5);
                    // A TimeSpan of five minutes prints as 00:05:00 (hours:minutes:seconds) in
                    // this log line.
                    await Logger.LogLine_Activity($"kend_id: {kend_id}, imei: {imei}, latest_pos_lat: {lat}, latest_pos_lon: {lon}, latest_datetime: {ts}, web-call timeout = {_httpClient.Timeout} seconds (i assume it's in seconds, or even milliseconds or something)");

                    // These headers are set on this client's DefaultRequestHeaders, so they go
                    // with every request it sends, and they are discarded when the client is
                    // disposed at the end of the using block.
                    _httpClient.DefaultRequestHeaders.Add("KENDID", kend_id);
                    _httpClient.DefaultRequestHeaders.Add("IMEI", imei);
                    _httpClient.DefaultRequestHeaders.Add("LAT", lat);
                    _httpClient.DefaultRequestHeaders.Add("LON", lon);
                    _httpClient.DefaultRequestHeaders.Add("DATETIME", ts);



                    HttpResponseMessage response = await _httpClient.PostAsync($"{CEController.baseurl}eLog/postFragment", new StringContent(encrypted.ToString(), Encoding.UTF8, "application/xml"));

                    if (response.IsSuccessStatusCode) //if we get a positive response back
                    {
                        // The reply body is read once here and read again below; each read returns
                        // the same buffered content.
                        if (response.Content.ReadAsStringAsync().Result != null) //and it's not null
                        {

                            // The reply must be well-formed XML. Otherwise Parse throws and the
                            // catch block logs the failure and passes the original copy to
                            // SendingFailed.
                            XDocument temp = XDocument.Parse(response.Content.ReadAsStringAsync().Result);
                            // The message type is read from the reply before decryption, so
                            // ERROR_NO_INTERNET can be recognised without calling CustomDecrypt.
                            switch (await XOperations.RetrieveMsgType(temp))
                            {
                                case CommMsgType.ERROR_NO_INTERNET:

                                    await TrafficController.UpdateErrorNoInternet(temp);
                                    break;

                                default:
                                    await Logger.LogLine_Activity("========================================================================================================================");
                                    await Logger.LogLine_Activity("[9.][KVITTERING MODTAGET] CommEngine har modtaget en fil tilbage fra JALTANIX Back!. ");
                                    await Logger.LogLine_Activity("Initierer kommunikation til eLog klient for at denne opdaterer GUI. ");
                                    await Logger.LogLine_Activity("========================================================================================================================");

                                    // AcknowledgeReceivedReceipt trims and then blanks the Data
                                    // element of the document it is given, so it gets its own copy
                                    // and temp stays intact for the decryption that follows.
                                    XDocument receiptCopy = new XDocument(temp); //send a receipt to the server that the vessel side has received this receipt and saved it locally
                                    // A failed acknowledgement is logged inside
                                    // AcknowledgeReceivedReceipt and does not stop the receipt
                                    // from being decrypted and forwarded here.
                                    await AcknowledgeReceivedReceipt(receiptCopy);
                                    XDocument decrypted;
                                    decrypted = await Security.CustomDecrypt(temp);
                                    Console.WriteLine("decrypted", decrypted); //send it to our eLog client

                                    await TrafficController.ReceiptReceived(decrypted);
                                    break;
                            }
                        }

                    }
                    else
                    {

                        // A reply with a non-success status is treated like an unreachable server:
                        // the status is logged, and the message goes to the satellite path through
                        // SendingFailed.
                        await Logger.LogLine_Activity(((int)response.StatusCode) + " (" + response.ReasonPhrase + ")");
                        await Logger.LogLine_Activity("========================================================================================================================");
                        await Logger.LogLine_Activity("[X][AFSENDELSE FEJLEDE] CommEngine forsøgte at afsende via internet, men server virker til at være nede. ");
                        await Logger.LogLine_Activity("Gen-afsender via satellit i stedet. ");
                        await Logger.LogLine_Activity("========================================================================================================================");
                        // Drops the first four characters of the Data text before decompression;
                        // for example "ABCDxyz" becomes "xyz". If Data is shorter than four
                        // characters, Substring throws and the exception leaves the method.
                        _doc.Descendants("Data").First().Value = _doc.Descendants("Data").First().Value.Substring(4);  //remove IMEI from data before decompressing
                        // The payload is decompressed only so that ParseFilename can derive the
                        // filename that SendingFailed needs; the decompressed document is not sent
                        // anywhere.
                        XDocument __doc = await Compressor.DeCompress(CEController.compr_dict, _doc);
                        string filename = await XOperations.ParseFilename(__doc, CEController.no);
                        string reasonPhrase = response.ReasonPhrase != null ? response.ReasonPhrase : "response.ReasonPhrase was null";
                        // The logged document is _doc after its Data was trimmed, while the
                        // message handed on below is the untouched _doc2.
                        await Logger.LogLine_Exception((await XOperations.RetrieveSeqNo(_doc)).ToString(), response.StatusCode.ToString(), reasonPhrase, _doc.ToString(), LogType.Send_Via_Satellite_Receipt_Try_Again);
                        // SendingFailed receives the original, unedited message together with the
                        // filename parsed above.
                        await TrafficController.SendingFailed(_doc2, filename);
                    }
                }

            }
            catch (Exception ex)
            {
                await Logger.LogLine_Activity("========================================================================================================================");
                await Logger.LogLine_Activity("[X][AFSENDELSE FEJLEDE] CommEngine forsøgte at afsende via internet, men server virker til at være nede. ");
                await Logger.LogLine_Activity("Gen-afsender via satellit i stedet. ");
                await Logger.LogLine_Activity("========================================================================================================================");
                // This mirrors the non-success branch, but it runs for any exception raised in the
                // try block, including a timeout, a DNS failure or an XML parse error on the
                // reply.
                _doc.Descendants("Data").First().Value = _doc.Descendants("Data").First().Value.Substring(4); //remove IMEI from data
                XDocument doc_to_log = await Compressor.DeCompress(CEController.compr_dict, _doc);
                string filename = await XOperations.ParseFilename(doc_to_log, CEController.no);

                string seqNo = await XOperations.RetrieveSeqNo(_doc);
                // This log entry records the untrimmed Data of _doc2, so it holds the payload
                // exactly as it arrived, whereas the status-code branch above logs the trimmed
                // _doc.
                await Logger.LogLine_Exception(seqNo.ToString(), ex.Message, ex.StackTrace.ToString(), _doc2.Descendants("Data").First().Value, LogType.Send_Via_Satellite_Exception_Try_Again);


                await TrafficController.SendingFailed(_doc2, filename);

            }



        }

        /// <summary>
        /// Tells the server that a receipt has arrived on the vessel side. The PageNo is read from
        /// the decompressed receipt and sent as a header, and a copy of the receipt wrapper is
        /// posted with its Data emptied. The whole method runs inside try/catch, so a failure is
        /// logged and never reaches the caller.
        /// </summary>
        private static async Task AcknowledgeReceivedReceipt(XDocument receiptCopy)
        {

            try
            {
                XDocument decrypted;
                // CustomDecrypt runs on the copy before its Data is trimmed; the trimming and
                // decompression below then work on receiptCopy itself.
                decrypted = await Security.CustomDecrypt(receiptCopy);
                // The same four-character prefix removal as in SendFragment, done here so that the
                // following DeCompress gets only the compressed payload.
                receiptCopy.Descendants("Data").First().Value = receiptCopy.Descendants("Data").First().Value.Substring(4); //remove imei from data to decrypt

                // Decompression uses the shared CEController.compr_dict; the result is used only
                // to look up PageNo.
                XDocument doc_to_parse = await Compressor.DeCompress(CEController.compr_dict, receiptCopy);
                await Logger.LogLine_Activity("========================================================================================================================");
                await Logger.LogLine_Activity("[AFSENDER VIA INTERNET] CommEngine sender bekræftelse til eLog server om at kvittering er succesfuldt modtaget. ");
                await Logger.LogLine_Activity("========================================================================================================================");
                using (HttpClient _httpClient = new())
                {
                    //set necessary headers
                    XNamespace ns = await XOperations.RetrieveNamespace(doc_to_parse);
                    // PageNo is searched under the decompressed document's own namespace inside
                    // its first Data element. If there is no Data or no PageNo element, First
                    // throws and the catch block logs the failure.
                    string pageno = doc_to_parse.Descendants("Data").First().Descendants(ns + "PageNo").First().Value;
                    string kend_id = CEController.kend_id.ToString();
                    string imei = await GetImeiNoFromPolarisDriver();
                    string lat = CEController.gpsData.gps.lat.ToString(new CultureInfo("en-US"));
                    string lon = CEController.gpsData.gps.lon.ToString(new CultureInfo("en-US"));
                    string ts = DateTime.UtcNow.ToString();

                    _httpClient.Timeout = TimeSpan.FromMinutes(5);
                    await Logger.LogLine_Activity($"kend_id: {kend_id}, imei: {imei}, pageno: {pageno}, latest_pos_lat: {lat}, latest_pos_lon: {lon}, latest_datetime: {ts}, web-call timeout = {_httpClient.Timeout} seconds (i assume it's in seconds, or even milliseconds or something)");

                    _httpClient.DefaultRequestHeaders.Add("KENDID", kend_id);
                    _httpClient.DefaultRequestHeaders.Add("IMEI", imei);
                    _httpClient.DefaultRequestHeaders.Add("PAGENO", pageno);
                    _httpClient.DefaultRequestHeaders.Add("LAT", lat);
                    _httpClient.DefaultRequestHeaders.Add("LON", lon);
                    _httpClient.DefaultRequestHeaders.Add("DATETIME", ts);
                    // EUIDENT is sent empty and ID is sent as the fixed text "-1" on this request;
                    // SendTransmission also sends ID "-1".
                    _httpClient.DefaultRequestHeaders.Add("EUIDENT", "");
                    _httpClient.DefaultRequestHeaders.Add("ID", "-1");
                    // Data is cleared just before the post, so the server gets the wrapper
                    // elements without the payload and identifies the receipt through the PAGENO
                    // and other headers.
                    receiptCopy.Descendants("Data").First().Value = "";
                    HttpResponseMessage response = await _httpClient.PostAsync($"{CEController.baseurl}eLog/AcknowledgeReceiptReceived", new StringContent(receiptCopy.ToString(), Encoding.UTF8, "application/xml"));

                    // Both outcomes are only logged; there is no retry and nothing is sent by
                    // satellite for an acknowledgement.
                    if (response.IsSuccessStatusCode)
                    {
                        await Logger.LogLine_Activity("========================================================================================================================");
                        await Logger.LogLine_Activity("[FORSENDELSE LYKKEDES] CommEngine fik succes statuskode tilbage fra eLog server, bekræftelse lykkedes!. ");
                        await Logger.LogLine_Activity("========================================================================================================================");
                    }
                    else
                    {
                        await Logger.LogLine_Activity("========================================================================================================================");
                        await Logger.LogLine_Activity("[FORSENDELSE FEJLEDE] CommEngine forsøgte at sende bekræftelse til eLog server via internet, men noget gik galt. ");
                        await Logger.LogLine_Activity("========================================================================================================================");

                    }
                }
            }
            catch (Exception ex)
            {
                await Logger.LogLine_Activity("========================================================================================================================");
                await Logger.LogLine_Activity("[FORSENDELSE FEJLEDE] CommEngine forsøgte at sende bekræftelse til eLog server via internet, men noget gik galt. ");
                await Logger.LogLine_Activity("========================================================================================================================");
                // The log key is the receipt's ID element. If that element is missing, First
                // throws from inside the catch block.
                await Logger.LogLine_Exception(receiptCopy.Descendants("ID").First().Value, ex.Message, new StackTrace(true).ToString(), "fejl i bekræftelse til elog server", LogType.Send_Via_Satellite_Exception_Try_Again);
            }


        }

        /// <summary>
        /// Posts a message document to the ProcessTransmission endpoint with the same identity and
        /// position headers as SendFragment plus ID "-1". Success and failure are only logged: the
        /// caller gets no result, and nothing goes to the satellite path.
        /// </summary>
        public static async Task SendTransmission(XDocument doc)
        {
            try
            {
                await Logger.LogLine_Activity("========================================================================================================================");
                await Logger.LogLine_Activity("[AFSENDER VIA INTERNET] CommEngine sender besked/forsendelse til eLog server via. internet!. ");
                // The whole document is written to the activity log before it is sent.
                await Logger.LogLine_Activity(doc.ToString());
                await Logger.LogLine_Activity("========================================================================================================================");
                using (HttpClient _httpClient = new())
                {
                    //set necessary headers
                    string kend_id = CEController.kend_id.ToString();
                    string imei = await GetImeiNoFromPolarisDriver();
                    string lat = CEController.gpsData.gps.lat.ToString(new CultureInfo("en-US"));
                    string lon = CEController.gpsData.gps.lon.ToString(new CultureInfo("en-US"));
                    string ts = DateTime.UtcNow.ToString();

                    _httpClient.Timeout = TimeSpan.FromMinutes(5);
                    await Logger.LogLine_Activity($"kend_id: {kend_id}, imei: {imei}, latest_pos_lat: {lat}, latest_pos_lon: {lon}, latest_datetime: {ts}, web-call timeout = {_httpClient.Timeout} seconds (i assume it's in seconds, or even milliseconds or something)");

                    _httpClient.DefaultRequestHeaders.Add("KENDID", kend_id);
                    _httpClient.DefaultRequestHeaders.Add("IMEI", imei);
                    _httpClient.DefaultRequestHeaders.Add("LAT", lat);
                    _httpClient.DefaultRequestHeaders.Add("LON", lon);
                    _httpClient.DefaultRequestHeaders.Add("DATETIME", ts);
                    _httpClient.DefaultRequestHeaders.Add("ID", "-1");

                    // The document is sent without encryption, and Root.ToString() serialises only
                    // the root element, so any XML declaration on doc is left out of the body.
                    HttpResponseMessage response = await _httpClient.PostAsync($"{CEController.baseurl}eLog/ProcessTransmission", new StringContent(doc.Root.ToString(), Encoding.UTF8, "application/xml"));
                    if (response.IsSuccessStatusCode)
                    {
                        await Logger.LogLine_Activity("========================================================================================================================");
                        await Logger.LogLine_Activity("[FORSENDELSE LYKKEDES] CommEngine fik succes statuskode tilbage fra eLog server, forsendelse lykkedes!. ");
                        await Logger.LogLine_Activity("========================================================================================================================");
                    }
                    else
                    {
                        await Logger.LogLine_Activity("========================================================================================================================");
                        await Logger.LogLine_Activity("[FORSENDELSE FEJLEDE] CommEngine forsøgte at sende besked/forsendelse til eLog server via internet, men noget gik galt. ");
                        await Logger.LogLine_Activity("========================================================================================================================");

                    }
                }
            }
            catch (Exception ex)
            {
                await Logger.LogLine_Activity("========================================================================================================================");
                await Logger.LogLine_Activity("[FORSENDELSE FEJLEDE] CommEngine forsøgte at sende besked/forsendelse til eLog server via internet, men noget gik galt. ");
                await Logger.LogLine_Activity("========================================================================================================================");
                // The log entry is keyed on the document's first ID element and uses
                // LogType.Internet_Communication rather than one of the satellite retry types.
                await Logger.LogLine_Exception(doc.Descendants("ID").First().Value, ex.Message, new StackTrace(true).ToString(), "fejl i forsendelse til Polaris Driver", LogType.Internet_Communication);
            }


        }

        #endregion

        #region Shore/Back communication

        /// <summary>
        /// Asks the server to send a complete logbook. The request is a JSON object that wraps the
        /// document and kend_id; the reply is a JSON FragmentWrapper whose fragment is decrypted
        /// and passed to NewCompleteLogbookReceived. Failures log the error and resend the
        /// untouched copy through SendViaSatelliteNoCompress.
        /// </summary>
        public static async Task RequestCompleteCurrentLogbook(XDocument doc)
        {
            // As in SendFragment, _doc is trimmed for logging on the failure paths and _doc2 stays
            // intact for the satellite resend.
            XDocument _doc = new(doc);
            XDocument _doc2 = new(doc);
            try
            {
                await Logger.LogLine_Activity("========================================================================================================================");
                await Logger.LogLine_Activity("[1.][AFSENDER FRA INTERNET] CommEngine beder om fremsendelse af komplet logbog via. internet. ");
                await Logger.LogLine_Activity("========================================================================================================================");

                string guid = CEController.kend_id;
                // The anonymous object's property names become the JSON keys, giving for example
                // {"fragment":"<CEWrapper>…</CEWrapper>","guid":"…"}. Unlike SendFragment, the
                // document is not encrypted before it is wrapped.
                string myJson = System.Text.Json.JsonSerializer.Serialize(new { fragment = doc.ToString(), guid });
                using (HttpClient _httpClient = new())
                {
                    // This client sets no custom headers and no timeout, so the HttpClient default
                    // timeout of 100 seconds applies.
                    HttpResponseMessage response = await _httpClient.PostAsync($"{CEController.baseurl}eLog/RequestNewCompleteLogbook", new StringContent(myJson, Encoding.UTF8, "application/json"));
                    if (response.IsSuccessStatusCode) //if we get a positive response back
                    {

                        // The body is parsed as JSON with Newtonsoft once for this check and once
                        // more on the next line; a body that is not valid JSON throws, and the
                        // catch block falls back to satellite.
                        if (response.Content.ReadAsStringAsync().Result != null && JsonConvert.DeserializeObject<FragmentWrapper>(response.Content.ReadAsStringAsync().Result) is not null) //and it's not null
                        {

                            FragmentWrapper wrapper = JsonConvert.DeserializeObject<FragmentWrapper>(response.Content.ReadAsStringAsync().Result);
                            if (wrapper is not null)
                            {

                                await Logger.LogLine_Activity("========================================================================================================================");
                                await Logger.LogLine_Activity("[2.][LOGBOG MODTAGET] CommEngine har modtaget en ny komplet logbog!. ");
                                await Logger.LogLine_Activity("Initierer videresendelse til eLog klient. ");
                                await Logger.LogLine_Activity("========================================================================================================================");

                                XDocument decrypted;
                                // The fragment string must itself be well-formed XML; it is parsed
                                // and then decrypted before being forwarded to the client.
                                decrypted = await Security.CustomDecrypt(XDocument.Parse(wrapper.fragment));
                                Console.WriteLine("decrypted" + decrypted);
                                await TrafficController.NewCompleteLogbookReceived(decrypted);
                            }
                            else
                            {
                                await Logger.LogLine_Activity(((int)response.StatusCode) + " (" + response.ReasonPhrase + ")");
                                await Logger.LogLine_Activity("========================================================================================================================");
                                await Logger.LogLine_Activity("[X][AFSENDELSE FEJLEDE] CommEngine fik et svar tilbage, men ingen logbog. ");
                                await Logger.LogLine_Activity("Gen-afsender via satellit i stedet.");
                                await Logger.LogLine_Activity("========================================================================================================================");
                                // The trimmed _doc is used only for logging and for RetrieveSeqNo;
                                // the satellite resend below uses _doc2.
                                _doc.Descendants("Data").First().Value = _doc.Descendants("Data").First().Value.Substring(4); //remove IMEI from data so we can decompress it
                                // Here the filename is built from CEController.no alone, not from
                                // the message content as in SendFragment, so no decompression is
                                // needed.
                                string filename = await XOperations.ParseFileNameCustomSimple(CEController.no);
                                string seqNo = await XOperations.RetrieveSeqNo(_doc);
                                await Logger.LogLine_Exception(seqNo.ToString(), "konvertering på vej tilbage fejlede", "der gik noget galt ved at konvertere resultatet tilbage til et FragmentWrapper objekt", _doc.ToString(), LogType.Send_Via_Satellite_Receipt_Try_Again);
                                // SendViaSatelliteNoCompress is called here, whereas the fragment
                                // and validation paths call SendingFailed.
                                await TrafficController.SendViaSatelliteNoCompress(_doc2, filename);
                            }


                        }
                    }
                    else
                    {
                        await Logger.LogLine_Activity(((int)response.StatusCode) + " (" + response.ReasonPhrase + ")");
                        await Logger.LogLine_Activity("========================================================================================================================");
                        await Logger.LogLine_Activity("[X][AFSENDELSE FEJLEDE] CommEngine forsøgte at afsende via internet, men server virker til at være nede. ");
                        await Logger.LogLine_Activity("Gen-afsender via satellit i stedet.");
                        await Logger.LogLine_Activity("========================================================================================================================");
                        _doc.Descendants("Data").First().Value = _doc.Descendants("Data").First().Value.Substring(4); //remove IMEI from data so we can decompress it
                        string filename = await XOperations.ParseFileNameCustomSimple(CEController.no);
                        string reasonPhrase = response.ReasonPhrase != null ? response.ReasonPhrase : "response.ReasonPhrase was null";
                        // The sequence number logged with the HTTP status comes from the trimmed
                        // copy, as in the other branches.
                        await Logger.LogLine_Exception((await XOperations.RetrieveSeqNo(_doc)).ToString(), response.StatusCode.ToString(), reasonPhrase, _doc.ToString(), LogType.Send_Via_Satellite_Receipt_Try_Again);
                        await TrafficController.SendViaSatelliteNoCompress(_doc2, filename);
                    }
                }


            }
            catch (Exception ex)
            {
                await Logger.LogLine_Activity("========================================================================================================================");
                await Logger.LogLine_Activity("[X][AFSENDELSE FEJLEDE] CommEngine forsøgte at afsende via internet, men server virker til at være nede. ");
                await Logger.LogLine_Activity("Gen-afsender via satellit i stedet. ");
                await Logger.LogLine_Activity("========================================================================================================================");
                _doc.Descendants("Data").First().Value = _doc.Descendants("Data").First().Value.Substring(4); //remove IMEI from data so we can decompress it
                string filename = await XOperations.ParseFileNameCustomSimple(CEController.no);
                // When ex.StackTrace is present, the text logged is StacktraceSmartFilter applied
                // to a new StackTrace(true) captured at this point in the catch block, not the
                // exception's own trace; ex.StackTrace only decides which of the two texts is
                // used.
                string stackTrace = ex.StackTrace != null ? await Logger.StacktraceSmartFilter(new(true)) : "stacktrace was null";
                string seqNo = await XOperations.RetrieveSeqNo(_doc);
                await Logger.LogLine_Exception(seqNo.ToString(), ex.Message, stackTrace, _doc2.Descendants("Data").First().Value, LogType.Send_Via_Satellite_Exception_Try_Again);


                // Any exception in the request or the reply handling ends in the same satellite
                // resend of the unedited copy.
                await TrafficController.SendViaSatelliteNoCompress(_doc2, filename);

            }



        }

        /// <summary>
        /// Downloads each named data file in turn and gathers the results into one
        /// DATA_UPDATES_DOWNLOADED wrapper. Each decrypted payload is appended as a child of Data,
        /// and the names that succeeded are joined into ID. When every name succeeded, the data
        /// global manifest is copied to local_manifest.xml and then deleted. An exception anywhere
        /// returns null instead of a wrapper.
        /// </summary>
        private static async Task<XDocument> DownloadDataUpdates(List<string> data_files)
        {
            try
            {
                using HttpClient client = new();

                // Records which names succeeded, in download order; both the promotion check and
                // the ID element depend on this list.
                List<string> succes_docs = new List<string>();
                // Reply template sent to the client: Channel is set to INT, and ID and Data are
                // filled in after the loop.
                XDocument response_doc = new(
                                                new XElement("CEWrapper",
                                                    new XElement("Type", CommMsgType.DATA_UPDATES_DOWNLOADED),
                                                    new XElement("CE", ""),
                                                    new XElement("ID", ""),
                                                    new XElement("Data", ""),
                                                    new XElement("Channel", "INT"),
                                                    new XElement("Extra1", "")
                                            )//CEWrapper

                                        );

                // The loop runs inside Task.Run but is awaited as a whole, so the files are still
                // fetched one after another in list order.
                await Task.Run(async () =>
                {
                    foreach (string update in data_files)
                    {

                        await Logger.LogLine_Activity("========================================================================================================================");
                        await Logger.LogLine_Activity($"[3.][AFSENDER FRA INTERNET] CommEngine tjekker for reference data opdatering for {update}. ");
                        await Logger.LogLine_Activity("========================================================================================================================");

                        Console.WriteLine(update);

                        // The name is appended directly to the URL path; for example "ports.xml"
                        // requests baseurl + "eLog/DownloadDataUpdate/ports.xml".
                        HttpResponseMessage response = await client.GetAsync($"{CEController.baseurl}eLog/DownloadDataUpdate/{update}");


                        if (response.IsSuccessStatusCode)
                        {
                            if (response.Content.ReadAsStringAsync().Result != null)
                            {
                                if (JsonConvert.DeserializeObject<FragmentWrapper>(response.Content.ReadAsStringAsync().Result) is not null)
                                {
                                    // The null check above uses Newtonsoft, while this line
                                    // deserialises the same body with System.Text.Json.
                                    FragmentWrapper wrapper = System.Text.Json.JsonSerializer.Deserialize<FragmentWrapper>(response.Content.ReadAsStringAsync().Result);
                                    if (wrapper is not null)
                                    {
                                        await Logger.LogLine_Activity("========================================================================================================================");
                                        await Logger.LogLine_Activity("[2.][OPDATERING DOWNLOADET] CommEngine har modtaget en reference data opdatering og sender filerne videre til eLog klienten, så denne kan gemme dem i C:/~/Documents/JALTANIX Elog/data!. ");
                                        await Logger.LogLine_Activity("Fil: " + update);
                                        await Logger.LogLine_Activity("========================================================================================================================");

                                        XDocument responseDoc;
                                        // The wrapper's fragment is parsed as XML and decrypted;
                                        // the result is another wrapper whose Data element holds
                                        // the file.
                                        responseDoc = await Security.CustomDecrypt(XDocument.Parse(wrapper.fragment));
                                        Console.WriteLine(responseDoc);

                                        succes_docs.Add(update);
                                        // The first four characters of the decrypted Data are
                                        // removed and the rest must parse as a single XML element.
                                        // A Data that does not parse throws, and the catch block
                                        // makes the whole method return null, even for files that
                                        // had already succeeded.
                                        response_doc.Descendants("Data").First().Add(XElement.Parse(responseDoc.Descendants("Data").First().Value.Substring(4)));
                                    }
                                    else
                                    {
                                        await Logger.LogLine_Activity(((int)response.StatusCode) + " (" + response.ReasonPhrase + ")");
                                        await Logger.LogLine_Activity("========================================================================================================================");
                                        await Logger.LogLine_Activity("[X][AFSENDELSE FEJLEDE] CommEngine fik et svar tilbage, men ingen opdatering. ");
                                        await Logger.LogLine_Activity("========================================================================================================================");

                                        // Failed conversions are logged with the full list of
                                        // requested names, not only the current one, and the loop
                                        // goes on to the next file.
                                        await Logger.LogLine_Exception("666", "konvertering på vej tilbage fejlede", "der gik noget galt ved at konvertere opdateringen tilbage til et FragmentWrapper objekt", string.Join(",", data_files), LogType.Send_Via_Satellite_Receipt_Try_Again);
                                    }

                                }
                                else
                                {
                                    await Logger.LogLine_Activity(((int)response.StatusCode) + " (" + response.ReasonPhrase + ")");
                                    await Logger.LogLine_Activity("========================================================================================================================");
                                    await Logger.LogLine_Activity("[X][AFSENDELSE FEJLEDE] CommEngine fik et svar tilbage, men ingen opdatering. ");
                                    await Logger.LogLine_Activity("========================================================================================================================");
                                    
                                    await Logger.LogLine_Exception("666", "konvertering på vej tilbage fejlede", "der gik noget galt ved at konvertere opdateringen tilbage til et FragmentWrapper objekt", string.Join(",", data_files), LogType.Send_Via_Satellite_Receipt_Try_Again);
                                }


                            }
                            else
                            {
                                await Logger.LogLine_Activity(((int)response.StatusCode) + " (" + response.ReasonPhrase + ")");
                                await Logger.LogLine_Activity("========================================================================================================================");
                                await Logger.LogLine_Activity("[X][AFSENDELSE FEJLEDE] CommEngine fik et svar tilbage, men ingen opdatering. ");
                                await Logger.LogLine_Activity("========================================================================================================================");
                                
                                await Logger.LogLine_Exception("666", "konvertering på vej tilbage fejlede", "der gik noget galt ved at konvertere opdateringen tilbage til et FragmentWrapper objekt", string.Join(",", data_files), LogType.Send_Via_Satellite_Receipt_Try_Again);
                            }
                        }
                        else
                        {

                            await Logger.LogLine_Activity(((int)response.StatusCode) + " (" + response.ReasonPhrase + ")");
                            await Logger.LogLine_Activity("========================================================================================================================");
                            await Logger.LogLine_Activity("[X][AFSENDELSE FEJLEDE] CommEngine forsøgte at afsende via internet, men server virker til at være nede. ");
                            await Logger.LogLine_Activity("========================================================================================================================");
                            string reasonPhrase = response.ReasonPhrase != null ? response.ReasonPhrase : "response.ReasonPhrase was null";
                            // A non-success status only logs the error and skips this name, so the
                            // name stays out of succes_docs and the loop continues with the next
                            // file.
                            await Logger.LogLine_Exception("666", response.StatusCode.ToString(), reasonPhrase, string.Join(",", data_files), LogType.Send_Via_Satellite_Receipt_Try_Again);

                        }
                    }
                });
                // Promotion needs every requested name to have succeeded. For example, with three
                // names and one failure, 2 ≠ 3, so global_manifest.xml is kept and
                // local_manifest.xml is not changed. An empty list also passes, because 0 equals
                // 0.
                if (succes_docs.Count == data_files.Count)
                {
                    await Logger.LogLine_Activity("===========================================================");
                    await Logger.LogLine_Activity($"[OPDATERINGER DOWNLOADET] Der er med succes downloadet {data_files.Count} data opdateringer - opdaterer lokalt manifest og sletter globalt");
                    await Logger.LogLine_Activity("===========================================================");
                    // The global manifest is read back from the file saved earlier by
                    // CheckForDataUpdates; if that file is missing, this throws and the method
                    // returns null.
                    XDocument manifest_copy = XDocument.Parse(File.ReadAllText("C:/CEeLog/src/client_updates/data_updates/global_manifest.xml"));
                    manifest_copy.Save("C:/CEeLog/src/client_updates/data_updates/local_manifest.xml");
                    File.Delete("C:/CEeLog/src/client_updates/data_updates/global_manifest.xml");

                }
                // For example, successes for "a.xml" and "b.xml" give ID "a.xml;b.xml"; if nothing
                // succeeded, ID is empty.
                response_doc.Descendants("ID").First().Value = string.Join(';', succes_docs);
                return response_doc;

            }
            catch (Exception ex)
            {
                await Logger.LogLine_Activity("========================================================================================================================");
                await Logger.LogLine_Activity("[X][AFSENDELSE FEJLEDE] CommEngine forsøgte at afsende via internet, men server virker til at være nede. ");
                await Logger.LogLine_Activity("========================================================================================================================");
                string stackTrace = ex.StackTrace != null ? await Logger.StacktraceSmartFilter(new(true)) : "stacktrace was null";
                await Logger.LogLine_Exception("666", ex.Message, stackTrace, string.Join(",", data_files), LogType.Send_Via_Satellite_Exception_Try_Again);                
                // On an exception the caller gets null, and CheckForDataUpdates passes that value
                // straight to NotifyClient.
                return null;
            }
          
         
        }
        
        /// <summary>
        /// Downloads each listed file into the misc_updates folder. Each file has its own
        /// try/catch, so one failure is logged and the loop goes on with the remaining files. There
        /// is no success count and nothing is done with any manifest.
        /// </summary>
        private static async Task DownloadMiscUpdates(List<string> files)
        {
            foreach (string file in files)
            {

                try
                {
                    await Task.Run(async () =>
                    {
                        Console.WriteLine("========================================================================================================================");
                        Console.WriteLine("[X][DOWNLOADER DIVERSE DATA OPDATERING: " + file + " ] Gemmer opdatering i C:/CEeLog/src/client_updates/misc_updates");
                        Console.WriteLine("========================================================================================================================");

                        using (HttpClient _httpClient = new())
                        {
                            // GetStreamAsync throws on a non-success status, so a rejected file
                            // ends up in the catch block before the target file is opened, and
                            // nothing is written for it.
                            using (Stream stream = await _httpClient.GetStreamAsync($"{CEController.baseurl}eLog/DownloadMiscUpdate/{file}"))
                            {
                                // FileMode.Create overwrites an existing file of the same name.
                                // The file name comes straight from the manifest's Filename value,
                                // and the folder must already exist or the constructor throws.
                                using (FileStream fs = new($"C:/CEeLog/src/client_updates/misc_updates/{file}", FileMode.Create, FileAccess.Write))
                                {
                                    await stream.CopyToAsync(fs);
                                }
                            }
                        }
                    });
                }
                catch (Exception ex)
                {
                    Console.WriteLine("========================================================================================================================");
                    Console.WriteLine("[X][DOWNLOAD FEJLEDE] CommEngine forsøgte at at donwnloade en fil, men noget fejlede. ");
                    Console.WriteLine("========================================================================================================================");
                    // The failure is logged with the file name attached to the description; these
                    // progress lines go to the console rather than the activity log.
                    await Logger.LogLine_Exception("666", ex.Message, new StackTrace(true).ToString(), "fejl i program data update" + file, LogType.Send_Via_Satellite_Exception_Try_Again);
                }
            }


        }

        /// <summary>
        /// Maps a program name from the manifest to its installer file name, streams that file into
        /// the program_updates folder and increments program_count once the copy completes. Any
        /// failure is logged and not rethrown, so CheckForProgramUpdates goes on with the next name
        /// and ends with a lower count.
        /// </summary>
        private static async Task DownloadProgramUpdate(string name)
        {
            try
            {
                string _filename = "";
                // Four known names map to fixed installer files, for example "Updater" becomes
                // "UpdaterInstaller.msi"; any other name is used unchanged as the file name, so
                // "tools.zip" stays "tools.zip".
                switch (name)
                {
                    case "CommEngine":
                        _filename = "CommEngineInstaller.msi";
                        break;
                    case "Updater":
                        _filename = "UpdaterInstaller.msi";
                        break;
                    case "UpdaterUpdater":
                        _filename = "UpdaterUpdaterInstaller.msi";
                        break;
                    case "eLogKlient":
                        _filename = "ElogInstaller.msi";
                        break;
                    default:
                        _filename = name;
                        break;
                }

                await Task.Run(async () =>
                {
                    await Logger.LogLine_Activity("========================================================================================================================");
                    await Logger.LogLine_Activity("[X][DOWNLOADER PROGRAM OPDATERING: " + _filename + " ] Gemmer opdatering i C:/CEeLog/src/client_updates");
                    await Logger.LogLine_Activity("========================================================================================================================");

                    using (HttpClient _httpClient = new())
                    {
                        // The mapped file name is used both in the request path and in the local
                        // target path.
                        using (Stream stream = await _httpClient.GetStreamAsync($"{CEController.baseurl}eLog/DownloadProgramUpdate/{_filename}"))
                        {
                            using (FileStream fs = new($"C:/CEeLog/src/client_updates/program_updates/{_filename}", FileMode.Create, FileAccess.Write))
                            {
                                await stream.CopyToAsync(fs);
                                // The count goes up only after CopyToAsync has finished without an
                                // exception, so a failed or interrupted download is not counted.
                                program_count++;
                            }
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                await Logger.LogLine_Activity("========================================================================================================================");
                await Logger.LogLine_Activity("[X][DOWNLOAD FEJLEDE] CommEngine forsøgte at at donwnloade en fil, men noget fejlede. ");
                await Logger.LogLine_Activity("[X][DOWNLOAD FEJLEDE] : " + name);
                await Logger.LogLine_Activity("========================================================================================================================");
                // The log entry uses an empty id and includes the full exception text from
                // ex.ToString().
                await Logger.LogLine_Exception("", ex.Message, ex.ToString(), "fejl i program data update" + name, LogType.Send_Via_Satellite_Exception_Try_Again);
            }


        }

        /// <summary>
        /// Asks the server again for receipts, using the same headers as SendFragment. A
        /// RECEIPT_NOT_YET_KNOWN reply is passed to the client, and any other reply is treated as a
        /// receipt: it is acknowledged, decrypted and forwarded. A non-success status or an
        /// exception only notifies the client with the request copy; nothing is sent by satellite.
        /// </summary>
        public static async Task ReRequestReceipt(XDocument doc)
        {
            // The copy is the document passed to the client on the failure paths, and it is also
            // the source of the logged sequence number.
            XDocument _doc = new(doc);
            try
            {
                using (HttpClient _httpClient = new())
                {
                    string kend_id = CEController.kend_id.ToString();
                    string imei = await GetImeiNoFromPolarisDriver();
                    string lat = CEController.gpsData.gps.lat.ToString(new CultureInfo("en-US"));
                    string lon = CEController.gpsData.gps.lon.ToString(new CultureInfo("en-US"));
                    string ts = DateTime.UtcNow.ToString();

                    _httpClient.Timeout = TimeSpan.FromMinutes(5);
                    await Logger.LogLine_Activity($"kend_id: {kend_id}, imei: {imei}, latest_pos_lat: {lat}, latest_pos_lon: {lon}, latest_datetime: {ts}, web-call timeout = {_httpClient.Timeout} seconds (i assume it's in seconds, or even milliseconds or something)");

                    _httpClient.DefaultRequestHeaders.Add("KENDID", kend_id);
                    _httpClient.DefaultRequestHeaders.Add("IMEI", imei);
                    _httpClient.DefaultRequestHeaders.Add("LAT", lat);
                    _httpClient.DefaultRequestHeaders.Add("LON", lon);
                    _httpClient.DefaultRequestHeaders.Add("DATETIME", ts);
                    // The request body is the document as given, without encryption.
                    HttpResponseMessage response = await _httpClient.PostAsync($"{CEController.baseurl}eLog/ReRequestReceipts", new StringContent(doc.ToString(), Encoding.UTF8, "application/xml"));
                    if (response.IsSuccessStatusCode) //if we get a positive response back
                    {

                        if (response.Content.ReadAsStringAsync().Result != null) //and it's not null
                        {

                            XDocument temp = XDocument.Parse(response.Content.ReadAsStringAsync().Result);
                            switch (await XOperations.RetrieveMsgType(temp))
                            {

                                // This reply has no receipt, so it goes to the client as received,
                                // without acknowledgement or decryption.
                                case CommMsgType.RECEIPT_NOT_YET_KNOWN:
                                    await TrafficController.NotifyClient(temp);
                                    await Logger.LogLine_Activity("========================================================================================================================");
                                    await Logger.LogLine_Activity("Der kom svar tilbage fra server, men ingen kvittering. ");
                                    await Logger.LogLine_Activity("Med stor sandsynlighed er forsendelse gået tabt et sted undervejs, eller ligger (stadig) hos satellit udbyder. ");
                                    await Logger.LogLine_Activity("========================================================================================================================");
                                    break;

                                default:
                                    await Logger.LogLine_Activity("========================================================================================================================");
                                    await Logger.LogLine_Activity("[9.][KVITTERING MODTAGET] CommEngine har modtaget en fil tilbage fra JALTANIX Back!. ");
                                    await Logger.LogLine_Activity("Initierer kommunikation til eLog klient for at denne opdaterer GUI. ");
                                    await Logger.LogLine_Activity("========================================================================================================================");

                                    // The acknowledgement gets its own copy because it empties the
                                    // Data element; temp is decrypted afterwards.
                                    XDocument receiptCopy = new(temp); //send a receipt to the server that the vessel side has received this receipt and saved it locally
                                    await AcknowledgeReceivedReceipt(receiptCopy);
                                    XDocument decrypted;
                                    decrypted = await Security.CustomDecrypt(temp);
                                    await TrafficController.ReceiptReceived(decrypted); //send it to our eLog client
                                    break;
                            }
                        }

                    }
                    else
                    {

                        await Logger.LogLine_Activity(((int)response.StatusCode) + " (" + response.ReasonPhrase + ")");
                        await Logger.LogLine_Activity("========================================================================================================================");
                        await Logger.LogLine_Activity("[X][AFSENDELSE FEJLEDE] CommEngine forsøgte at afsende via internet, men server virker til at være nede. ");
                        await Logger.LogLine_Activity("Gen-afsender via satellit i stedet. ");
                        await Logger.LogLine_Activity("========================================================================================================================");
                        string reasonPhrase = response.ReasonPhrase != null ? response.ReasonPhrase : "response.ReasonPhrase was null";
                        await Logger.LogLine_Exception((await XOperations.RetrieveSeqNo(_doc)).ToString(), response.StatusCode.ToString(), reasonPhrase, _doc.ToString(), LogType.Send_Via_Satellite_Receipt_Try_Again);

                        // The client gets back the unchanged request document, which it can tell
                        // apart from a server reply by its content.
                        await TrafficController.NotifyClient(_doc);
                    }
                }


            }
            catch (Exception ex)
            {
                await TrafficController.NotifyClient(_doc);
                // The client is notified before the error is logged, so it is informed even if
                // logging fails.
                await Logger.LogLine_Exception("404", ex.Message, ex.StackTrace, doc.ToString(), LogType.Send_Via_Satellite_Exception_Try_Again);

            }



        }

        #endregion

        #region Client/Back communication

        /// <summary>
        /// Uploads the contents of the local error log and its .bak file to the server as one JSON
        /// object together with kend_id. A missing file is sent as an empty string, and only a
        /// failed upload is recorded.
        /// </summary>
        public static async Task SendLogFiles()
        {
            try
            {
                string kend_guid = CEController.kend_id;
                string file_contents = "";
                string bak = "";

                // The existence checks mean a missing file gives an empty string rather than an
                // exception; a file that exists but cannot be read throws and is logged by the
                // catch block.
                if (File.Exists("C:/CEeLog/src/error_log.csv"))
                {
                    string file_contents_temp = await Task.Run(async () => { return await File.ReadAllTextAsync("C:/CEeLog/src/error_log.csv"); });
                    file_contents = file_contents_temp;
                }

                if (File.Exists("C:/CEeLog/src/error_log.bak"))
                {
                    string file_contents_temp = await Task.Run(async () => { return await File.ReadAllTextAsync("C:/CEeLog/src/error_log.bak"); });
                    bak = file_contents_temp;
                }
                // Produces {"file_contents": …, "bak": …, "guid": …}; the key names come from the
                // local variable names, so renaming those variables changes the JSON the server
                // receives.
                string uploadClientLogs = System.Text.Json.JsonSerializer.Serialize(new { file_contents, bak, guid = CEController.kend_id });
                using (HttpClient _httpClient = new())
                {
                    // Encoding.Unicode sends the body as UTF-16, and the content type carries a
                    // utf-16 charset, unlike the UTF-8 used by the other posts in this class.
                    HttpResponseMessage response = await _httpClient.PostAsync($"{CEController.baseurl}eLog/postLogFiles", new StringContent(uploadClientLogs, Encoding.Unicode, "application/json"));
                    if (!response.IsSuccessStatusCode)
                    {
                        string reasonPhrase = response.ReasonPhrase != null ? response.ReasonPhrase : "response.ReasonPhrase was null";
                        // The logged document field is fixed text, so the log contents are never
                        // written into the log itself.
                        await Logger.LogLine_Exception("404", response.StatusCode.ToString(), reasonPhrase, "i aint putting a logfile within a logfile", LogType.Send_Via_Satellite_Exception_Try_Again);
                    }

                }
            }
            catch (Exception ex)
            {
                string stackTrace = ex.StackTrace != null ? await Logger.StacktraceSmartFilter(new(true)) : "stacktrace was null";

                await Logger.LogLine_Exception("404", ex.Message, stackTrace, "i aint putting a logfile within a logfile", LogType.Send_Via_Satellite_Exception_Try_Again);

            }



        }

        /// <summary>
        /// Sends vessel information for server-side validation as an encrypted fragment in a JSON
        /// wrapper. An ERROR_NO_INTERNET fragment in the reply goes to UpdateErrorNoInternet and
        /// the method returns. Any other fragment is decrypted, has its Data prefix removed and is
        /// passed to VesselInformationValidationReturned. Failures hand the untouched copy to
        /// SendingFailed.
        /// </summary>
        public static async Task ValidateVesselInformation(XDocument doc)
        {

            XDocument _doc = new(doc);
            XDocument _doc2 = new(doc);
            try
            {
                Console.WriteLine("========================================================================================================================");
                Console.WriteLine("[1.][AFSENDER FRA INTERNET] CommEngine sender fartøjs oplysninger til server for validering. ");
                Console.WriteLine("========================================================================================================================");
                // Unlike RequestCompleteCurrentLogbook, the document is encrypted before it is
                // wrapped in JSON.
                XDocument encrypted = await Security.CustomEncrypt(doc);
                string guid = CEController.kend_id;
                string myJson = System.Text.Json.JsonSerializer.Serialize(new { fragment = encrypted.ToString(), guid });
                using (HttpClient _httpClient = new())
                {
                    HttpResponseMessage response = await _httpClient.PostAsync($"{CEController.baseurl}eLog/ValidateVesselInformation", new StringContent(myJson, Encoding.UTF8, "application/json"));
                    if (response.IsSuccessStatusCode)
                    {

                        if (response.Content.ReadAsStringAsync().Result != null && JsonConvert.DeserializeObject<FragmentWrapper>(response.Content.ReadAsStringAsync().Result) is not null)
                        {

                            // The null check uses Newtonsoft, while the wrapper is read here with
                            // System.Text.Json, as in DownloadDataUpdates.
                            FragmentWrapper wrapper = System.Text.Json.JsonSerializer.Deserialize<FragmentWrapper>(response.Content.ReadAsStringAsync().Result);
                            if (wrapper is not null)
                            {
                                XDocument _temp = XDocument.Parse(wrapper.fragment);
                                // The message type is checked on the fragment before decryption,
                                // and the early return skips decryption and the validation
                                // callback.
                                if (await XOperations.RetrieveMsgType(_temp) == CommMsgType.ERROR_NO_INTERNET)
                                {
                                    await TrafficController.UpdateErrorNoInternet(_temp);
                                    return;
                                }

                                // The fragment is parsed a second time, so the decrypted result
                                // does not share state with _temp.
                                XDocument temp = XDocument.Parse(wrapper.fragment);
                                XDocument responseDoc;
                                responseDoc = await Security.CustomDecrypt(temp);
                                // The first four characters of Data are removed before the
                                // document is handed on, so the receiver gets only the payload
                                // part.
                                responseDoc.Descendants("Data").First().Value = responseDoc.Descendants("Data").First().Value.Substring(4);
                                await TrafficController.VesselInformationValidationReturned(responseDoc);
                            }
                            else
                            {
                                Console.WriteLine("{0} ({1})", (int)response.StatusCode, response.ReasonPhrase);

                                Console.WriteLine("========================================================================================================================");
                                Console.WriteLine("[X][AFSENDELSE FEJLEDE] CommEngine fik et svar tilbage, men ingen opdatering. ");
                                Console.WriteLine("========================================================================================================================");
                                // The trim affects only _doc, which is used for logging; _doc2
                                // below is sent unchanged.
                                _doc.Descendants("Data").First().Value = _doc.Descendants("Data").First().Value.Substring(4); //remove IMEI from data so we can decompress it
                                string filename = await XOperations.ParseFileNameCustomSimple(CEController.no);
                                await Logger.LogLine_Exception("666", "konvertering på vej tilbage fejlede", "der gik noget galt ved at konvertere opdateringen tilbage til et FragmentWrapper objekt", _doc.ToString(), LogType.Send_Via_Satellite_Receipt_Try_Again);

                                // The validation request itself is passed to SendingFailed for the
                                // satellite path, with a filename built from CEController.no.
                                await TrafficController.SendingFailed(_doc2, filename);

                            }
                        }

                    }
                    else
                    {
                        Console.WriteLine("{0} ({1})", (int)response.StatusCode, response.ReasonPhrase);
                        Console.WriteLine("========================================================================================================================");
                        Console.WriteLine("[X][AFSENDELSE FEJLEDE] CommEngine forsøgte at afsende via internet, men server virker til at være nede. [IF-ELSE] ");
                        Console.WriteLine("========================================================================================================================");
                        _doc.Descendants("Data").First().Value = _doc.Descendants("Data").First().Value.Substring(4); //remove IMEI from data so we can decompress it
                        string filename = await XOperations.ParseFileNameCustomSimple(CEController.no);
                        string reasonPhrase = response.ReasonPhrase != null ? response.ReasonPhrase : "response.ReasonPhrase was null";
                        await Logger.LogLine_Exception("666", response.StatusCode.ToString(), reasonPhrase, _doc.ToString(), LogType.Send_Via_Satellite_Receipt_Try_Again);

                        await TrafficController.SendingFailed(_doc2, filename);

                    }

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("========================================================================================================================");
                Console.WriteLine("[X][AFSENDELSE FEJLEDE] CommEngine forsøgte at afsende via internet, men server virker til at være nede. [EXCEPTION] ");
                Console.WriteLine("========================================================================================================================");
                // Unlike the branches above, this path does not trim _doc; it logs the untrimmed
                // Data of _doc2 and then resends _doc2.
                string filename = await XOperations.ParseFileNameCustomSimple(CEController.no);
                string stackTrace = ex.StackTrace != null ? await Logger.StacktraceSmartFilter(new(true)) : "stacktrace was null";
                await Logger.LogLine_Exception("666", ex.Message, stackTrace, _doc2.Descendants("Data").First().Value, LogType.Send_Via_Satellite_Exception_Try_Again);
                Console.WriteLine(_doc2);
                await TrafficController.SendingFailed(_doc2, filename);

            }

        }

        /// <summary>
        /// Fetches the encrypted data manifest and saves it as the data global manifest. It then
        /// asks XOperations.GetUpdatedData for the pending entries. If there are any, the client is
        /// told their names, the files are downloaded through DownloadDataUpdates, and the
        /// resulting wrapper is sent to the client. If there are none, the client is told that the
        /// data is up to date.
        /// </summary>
        public static async Task CheckForDataUpdates()
        {
            try
            {
                await Logger.LogLine_Activity("========================================================================================================================");
                await Logger.LogLine_Activity($"[3.][AFSENDER FRA INTERNET] CommEngine tjekker for reference data opdatering. ");
                await Logger.LogLine_Activity("========================================================================================================================");

                using (HttpClient client = new())
                {


                    // The manifest request has no custom headers and uses the default HttpClient
                    // timeout.
                    HttpResponseMessage response = await client.GetAsync($"{CEController.baseurl}eLog/GetDataManifest");
                    if (response.IsSuccessStatusCode && response.Content.ReadAsStringAsync().Result is not null)
                    {
                        XDocument temp = XDocument.Parse(response.Content.ReadAsStringAsync().Result);

                        // The reply is an encrypted wrapper; once it is decrypted, the manifest
                        // XML is carried as text in its Data element behind a four-character
                        // prefix.
                        XDocument decrypted = await Security.CustomDecrypt(temp);
                        decrypted.Descendants("Data").First().Value = decrypted.Descendants("Data").First().Value.Substring(4); //remove IMEI from data
                        // After the prefix is removed, the Data text must be a complete XML
                        // document, or Parse throws and the catch block logs the error.
                        XDocument manifest = XDocument.Parse(decrypted.Descendants("Data").First().Value);

                        await Logger.LogLine_Activity("===========================================================");
                        await Logger.LogLine_Activity($"[REFERENCE DATA MANIFEST] {manifest}");
                        await Logger.LogLine_Activity("===========================================================");
                        await Task.Run(async () =>
                        {
                            // FileMode.Create replaces any manifest left from an earlier check.
                            // The file is written and closed before GetUpdatedData runs and before
                            // the namespace is read back from the same path.
                            using (FileStream stream = new("C:/CEeLog/src/client_updates/data_updates/global_manifest.xml", FileMode.Create, FileAccess.Write))
                            {
                                await manifest.SaveAsync(stream, SaveOptions.None, CancellationToken.None);
                            }
                        });

                        // GetUpdatedData takes no arguments; the elements it returns are the ones
                        // downloaded below.
                        List<XElement> updates = await XOperations.GetUpdatedData();
                        // The namespace is taken from the saved manifest's root, so the Name
                        // lookups below match elements whether or not the manifest declares a
                        // default namespace.
                        XNamespace ns = XDocument.Parse(File.ReadAllText("C:/CEeLog/src/client_updates/data_updates/global_manifest.xml")).Root.Name.Namespace;
                        if (updates.Count > 0)
                        {
                            await Logger.LogLine_Activity("===========================================================");
                            await Logger.LogLine_Activity($"[OPDATERINGER FUNDET] Der er fundet {updates.Count} opdateringer");
                            await Logger.LogLine_Activity("===========================================================");
                            //send besked til klient om updates
                            XDocument clientNotificationWrapper =
                            new XDocument(
                                new XElement("CEWrapper",
                                    new XElement("Type", CommMsgType.DATA_UPDATE),
                                    new XElement("CE", ""),
                                    new XElement("ID", string.Join(';', updates.Select((XElement e) => e.Descendants(ns + "Name").First().Value).ToList())),
                                    new XElement("Data", ""),
                                    new XElement("Channel", ""),
                                    new XElement("Extra1", "")
                                )//CEWrapper

                            );
                            await Logger.LogLine_Activity(clientNotificationWrapper.ToString());
                            // The client is notified before the downloads start, so it hears about
                            // the updates even if every download fails.
                            await TrafficController.NotifyClient(clientNotificationWrapper);

                            List<string> files = new();
                            foreach (XElement update in updates)
                            {

                                await Logger.LogLine_Activity(update.Descendants(ns + "Name").First().Value);
                                await Logger.LogLine_Activity("[OPDATERING] " + update.Descendants(ns + "Name").First().Value);
                                files.Add(update.Descendants(ns + "Name").First().Value);

                            }
                            // DownloadDataUpdates also promotes the data manifest once every file
                            // has succeeded; it returns null if it hit an exception.
                            XDocument temp2 = await DownloadDataUpdates(files);
                            // The second notification carries the DATA_UPDATES_DOWNLOADED wrapper,
                            // whose ID lists only the names that succeeded.
                            await TrafficController.NotifyClient(temp2);


                        }
                        else
                        {
                            // The decrypted manifest wrapper is reused as the up-to-date message,
                            // with its ID cleared; its Data still holds the manifest text without
                            // the prefix.
                            decrypted.Descendants("ID").First().Value = "";
                            await TrafficController.NotifyClientDataUpToDate(decrypted);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("========================================================================================================================");
                Console.WriteLine("[X][TJEK FOR REFERENCE DATA OPDATERINGER FEJLEDE] CommEngine forsøgte tjekke for reference data opdateringer, men server virker til at være nede. ");
                Console.WriteLine("========================================================================================================================");
                await Logger.LogLine_Exception("", ex.Message, ex.ToString(), "", LogType.Send_Via_Satellite_Exception_Try_Again);

            }

        }

        /// <summary>
        /// Fetches the program manifest and saves it as the program global manifest. It then lists
        /// the pending programs to the client in an UPDATE wrapper and downloads each installer
        /// through DownloadProgramUpdate. Once program_count shows that every download succeeded,
        /// the global manifest is copied to local_manifest.xml and then deleted. When nothing is
        /// pending, the client is told it is up to date.
        /// </summary>
        public static async Task CheckForProgramUpdates()
        {
            try
            {
                // The reset has to come first, because the comparison after the downloads relies
                // on a count that covers only this run.
                program_count = 0;
                await Logger.LogLine_Activity("========================================================================================================================");
                await Logger.LogLine_Activity($"[3.][AFSENDER FRA INTERNET] CommEngine tjekker for program opdatering. ");
                await Logger.LogLine_Activity("========================================================================================================================");
                using (HttpClient client = new())
                {
                    HttpResponseMessage response = await client.GetAsync($"{CEController.baseurl}eLog/GetProgramManifest");
                    if (response.IsSuccessStatusCode && response.Content.ReadAsStringAsync().Result is not null)
                    {
                        XDocument temp = XDocument.Parse(response.Content.ReadAsStringAsync().Result);

                        XDocument decrypted = await Security.CustomDecrypt(temp);
                        decrypted.Descendants("Data").First().Value = decrypted.Descendants("Data").First().Value.Substring(4); //remove IMEI from data
                        XDocument manifest = XDocument.Parse(decrypted.Descendants("Data").First().Value);

                        await Logger.LogLine_Activity("===========================================================");
                        await Logger.LogLine_Activity($"[PROGRAM MANIFEST] {manifest}");
                        await Logger.LogLine_Activity("===========================================================");
                        await Task.Run(async () =>
                        {
                            // This path sits in the program_updates folder, separate from the data
                            // and misc manifests, so the three kinds of check do not overwrite
                            // each other's files.
                            using (FileStream stream = new("C:/CEeLog/src/client_updates/program_updates/global_manifest.xml", FileMode.Create, FileAccess.Write))
                            {
                                await manifest.SaveAsync(stream, SaveOptions.None, CancellationToken.None);
                            }
                        });

                        // Program manifest entries are identified by their Navn element, whereas
                        // data entries use Name and misc entries use Filename.
                        List<XElement> updates = await XOperations.GetUpdatedPrograms();
                        XNamespace ns = XDocument.Parse(File.ReadAllText("C:/CEeLog/src/client_updates/program_updates/global_manifest.xml")).Root.Name.Namespace;
                        if (updates.Count > 0)
                        {
                            await Logger.LogLine_Activity("===========================================================");
                            await Logger.LogLine_Activity($"[OPDATERINGER FUNDET] Der er fundet {updates.Count} opdateringer");
                            await Logger.LogLine_Activity("===========================================================");

                            List<string> lst = new List<string>();
                            foreach (XElement update in updates)
                            {
                                await Logger.LogLine_Activity("[OPDATERING] " + update.Descendants(ns + "Navn").First().Value);
                                lst.Add(update.Descendants(ns + "Navn").First().Value);

                            }

                            // Names are joined with ',', for example "CommEngine,Updater".
                            string myid = string.Join(',', lst);
                            // The wrapper is only created inside Task.Run; apart from that it
                            // matches the other notification wrappers, with type UPDATE and ID
                            // listing the pending names.
                            XDocument doc = await Task<XDocument>.Run(() =>
                            {
                                return new XDocument(
                                        new XElement("CEWrapper",
                                            new XElement("Type", CommMsgType.UPDATE),
                                            new XElement("CE", ""),
                                            new XElement("ID", myid),
                                            new XElement("Data", ""),
                                            new XElement("Channel", ""),
                                            new XElement("Extra1", "")
                                        )//CEWrapper

                                    );
                            });

                            XDocument temp2 = doc;
                            // The client is told about the updates before any installer is
                            // downloaded.
                            await TrafficController.UpdateReceived(temp2);
                        }

                        if (updates.Count > 0)
                        {
                            // DownloadProgramUpdate catches its own errors, so every pending name
                            // is attempted in turn, even after a failure.
                            await Task.Run(async () =>
                            {
                                foreach (XElement x in updates)
                                {
                                    await DownloadProgramUpdate(x.Descendants(ns + "Navn").First().Value);
                                }
                            });
                            // For example, with three pending programs and one failed download,
                            // program_count is 2 and the manifests are left as they are.
                            if (program_count == updates.Count)
                            {
                                await Logger.LogLine_Activity("===========================================================");
                                await Logger.LogLine_Activity($"[OPDATERINGER DOWNLOADET] Der er med succes downloadet {updates.Count} program opdateringer - opdaterer lokalt manifest og sletter globalt");
                                await Logger.LogLine_Activity("===========================================================");

                                // The local manifest is replaced by the content of the global one,
                                // and the global file is deleted only after the local one has been
                                // saved.
                                XDocument manifest_copy = XDocument.Parse(File.ReadAllText("C:/CEeLog/src/client_updates/program_updates/global_manifest.xml"));
                                manifest_copy.Save("C:/CEeLog/src/client_updates/program_updates/local_manifest.xml");
                                File.Delete("C:/CEeLog/src/client_updates/program_updates/global_manifest.xml");
                            }

                        }
                        else
                        {
                            // This runs only when no updates were found; it sends the decrypted
                            // wrapper with its ID cleared, as the data check does.
                            decrypted.Descendants("ID").First().Value = "";
                            await TrafficController.NotifyClientDataUpToDate(decrypted);
                        }

                    }

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("========================================================================================================================");
                Console.WriteLine("[X][TJEK FOR PROGRAM OPDATERINGER FEJLEDE] CommEngine forsøgte tjekke for program opdateringer, men server virker til at være nede. ");
                Console.WriteLine("========================================================================================================================");
                await Logger.LogLine_Exception("", ex.Message, ex.ToString(), "", LogType.Send_Via_Satellite_Exception_Try_Again);

            }

        }

        /// <summary>
        /// Runs the same data manifest check as CheckForDataUpdates but only reports: when updates
        /// are pending, it sends a DATA_UPDATE_AVAILABLE wrapper listing them and deletes the saved
        /// global manifest. It downloads nothing and sends no up-to-date message.
        /// </summary>
        public static async Task CheckForDataUpdatesNoDownload()
        {
            try
            {

               
                using (HttpClient client = new())
                {
                    // With an empty baseurl the method does nothing and makes no request.
                    if (CEController.baseurl != "")
                    {
                        HttpResponseMessage response = await client.GetAsync($"{CEController.baseurl}eLog/GetDataManifest");
                        if (response.IsSuccessStatusCode && response.Content.ReadAsStringAsync().Result is not null)
                        {
                            XDocument temp = XDocument.Parse(response.Content.ReadAsStringAsync().Result);

                            XDocument decrypted = await Security.CustomDecrypt(temp);
                            decrypted.Descendants("Data").First().Value = decrypted.Descendants("Data").First().Value.Substring(4); //remove IMEI from data
                            XDocument manifest = XDocument.Parse(decrypted.Descendants("Data").First().Value);


                            await Task.Run(async () =>
                            {
                                using (FileStream stream = new("C:/CEeLog/src/client_updates/data_updates/global_manifest.xml", FileMode.Create, FileAccess.Write))
                                {
                                    await manifest.SaveAsync(stream, SaveOptions.None, CancellationToken.None);
                                }
                            });

                            List<XElement> updates = await XOperations.GetUpdatedData();
                            XNamespace ns = XDocument.Parse(File.ReadAllText("C:/CEeLog/src/client_updates/data_updates/global_manifest.xml")).Root.Name.Namespace;
                            // When nothing is pending, nothing is sent and the global manifest
                            // just saved stays on disk.
                            if (updates.Count > 0)
                            {
                                await Logger.LogLine_Activity("===========================================================");
                                await Logger.LogLine_Activity($"[OPDATERINGER FUNDET] Der er fundet {updates.Count} opdateringer");
                                await Logger.LogLine_Activity("===========================================================");
                                //send besked til klient om updates
                                XDocument clientNotificationWrapper =
                                new XDocument(
                                    new XElement("CEWrapper",
                                        new XElement("Type", CommMsgType.DATA_UPDATE_AVAILABLE),
                                        new XElement("CE", ""),
                                        new XElement("ID", string.Join(',', updates.Select((XElement e) => e.Descendants(ns + "Name").First().Value).ToList())),
                                        new XElement("Data", ""),
                                        new XElement("Channel", ""),
                                        new XElement("Extra1", "")
                                    )//CEWrapper

                                );
                                await TrafficController.NotifyClient(clientNotificationWrapper);

                                // The global manifest is deleted right after the notification, so
                                // a later CheckForDataUpdates fetches and saves it again before
                                // comparing.
                                File.Delete("C:/CEeLog/src/client_updates/data_updates/global_manifest.xml");
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("========================================================================================================================");
                Console.WriteLine("[X][TJEK FOR REFERENCE DATA OPDATERINGER FEJLEDE] CommEngine forsøgte tjekke for reference data opdateringer, men server virker til at være nede. ");
                Console.WriteLine("========================================================================================================================");
                await Logger.LogLine_Exception("", ex.Message, ex.ToString(), "", LogType.Send_Via_Satellite_Exception_Try_Again);

            }

        }

        /// <summary>
        /// Program counterpart of CheckForDataUpdatesNoDownload. It fetches and saves the program
        /// manifest and, when programs are pending, sends a PROGRAM_UPDATE_AVAILABLE wrapper
        /// listing their Navn values, then deletes the saved global manifest. It downloads nothing.
        /// </summary>
        public static async Task CheckForProgramUpdatesNoDownload()
        {
            try
            {

              

                using (HttpClient client = new())
                {
                    // As in the data variant, an empty baseurl skips the whole check.
                    if (CEController.baseurl != "")
                    {
                        HttpResponseMessage response = await client.GetAsync($"{CEController.baseurl}eLog/GetProgramManifest");
                        if (response.IsSuccessStatusCode && response.Content.ReadAsStringAsync().Result is not null)
                        {
                            XDocument temp = XDocument.Parse(response.Content.ReadAsStringAsync().Result);

                            XDocument decrypted = await Security.CustomDecrypt(temp);
                            decrypted.Descendants("Data").First().Value = decrypted.Descendants("Data").First().Value.Substring(4); //remove IMEI from data
                            XDocument manifest = XDocument.Parse(decrypted.Descendants("Data").First().Value);


                            await Task.Run(async () =>
                            {
                                using (FileStream stream = new("C:/CEeLog/src/client_updates/program_updates/global_manifest.xml", FileMode.Create, FileAccess.Write))
                                {
                                    await manifest.SaveAsync(stream, SaveOptions.None, CancellationToken.None);
                                }
                            });

                            List<XElement> updates = await XOperations.GetUpdatedPrograms();
                            XNamespace ns = XDocument.Parse(File.ReadAllText("C:/CEeLog/src/client_updates/program_updates/global_manifest.xml")).Root.Name.Namespace;
                            if (updates.Count > 0)
                            {
                                await Logger.LogLine_Activity("===========================================================");
                                await Logger.LogLine_Activity($"[OPDATERINGER FUNDET] Der er fundet {updates.Count} opdateringer");
                                await Logger.LogLine_Activity("===========================================================");

                                List<string> lst = new List<string>();
                                foreach (XElement update in updates)
                                {
                                    await Logger.LogLine_Activity("[OPDATERING] " + update.Descendants(ns + "Navn").First().Value);
                                    lst.Add(update.Descendants(ns + "Navn").First().Value);

                                }

                                // Names are joined with ',', matching CheckForProgramUpdates.
                                string myid = string.Join(',', lst);
                                XDocument doc = await Task<XDocument>.Run(() =>
                                {
                                    return new XDocument(
                                            new XElement("CEWrapper",
                                                new XElement("Type", CommMsgType.PROGRAM_UPDATE_AVAILABLE),
                                                new XElement("CE", ""),
                                                new XElement("ID", myid),
                                                new XElement("Data", ""),
                                                new XElement("Channel", ""),
                                                new XElement("Extra1", "")
                                            )//CEWrapper

                                        );
                                });

                                XDocument temp2 = doc;
                                // UpdateReceived gets the same kind of wrapper as in
                                // CheckForProgramUpdates, except that the type is
                                // PROGRAM_UPDATE_AVAILABLE instead of UPDATE.
                                await TrafficController.UpdateReceived(temp2);
                                // The global manifest is deleted only when updates were listed;
                                // with none pending, the saved file stays.
                                File.Delete("C:/CEeLog/src/client_updates/program_updates/global_manifest.xml");
                            }

                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("========================================================================================================================");
                Console.WriteLine("[X][TJEK FOR PROGRAM OPDATERINGER FEJLEDE] CommEngine forsøgte tjekke for program opdateringer, men server virker til at være nede. ");
                Console.WriteLine("========================================================================================================================");
                await Logger.LogLine_Exception("", ex.Message, ex.ToString(), "", LogType.Send_Via_Satellite_Exception_Try_Again);

            }

        }

        /// <summary>
        /// Fetches the misc manifest, saves it and downloads each pending file by its Filename
        /// through DownloadMiscUpdates. When nothing is pending, the client gets the up-to-date
        /// message. No manifest is promoted here, so the misc global manifest stays on disk after
        /// the downloads.
        /// </summary>
        public static async Task CheckForMiscUpdates()
        {
            try
            {
                await Logger.LogLine_Activity("========================================================================================================================");
                await Logger.LogLine_Activity($"[3.][AFSENDER FRA INTERNET] CommEngine tjekker for miscellaneous fil opdatering. ");
                await Logger.LogLine_Activity("========================================================================================================================");
                using (HttpClient client = new())
                {
                    HttpResponseMessage response = await client.GetAsync($"{CEController.baseurl}eLog/GetMiscManifest");
                    if (response.IsSuccessStatusCode && response.Content.ReadAsStringAsync().Result is not null)
                    {
                        XDocument temp = XDocument.Parse(response.Content.ReadAsStringAsync().Result);

                        XDocument decrypted = await Security.CustomDecrypt(temp);
                        decrypted.Descendants("Data").First().Value = decrypted.Descendants("Data").First().Value.Substring(4); //remove IMEI from data
                        XDocument manifest = XDocument.Parse(decrypted.Descendants("Data").First().Value);

                        await Logger.LogLine_Activity("===========================================================");
                        await Logger.LogLine_Activity($"[MISC MANIFEST] {manifest}");
                        await Logger.LogLine_Activity("===========================================================");
                        await Task.Run(async () =>
                        {
                            // The misc manifest has its own folder and file, separate from the
                            // data and program manifests.
                            using (FileStream stream = new("C:/CEeLog/src/client_updates/misc_updates/global_manifest.xml", FileMode.Create, FileAccess.Write))
                            {
                                await manifest.SaveAsync(stream, SaveOptions.None, CancellationToken.None);
                            }
                        });

                        // GetUpdatedMisc takes no arguments; its results are read by their
                        // Filename element.
                        List<XElement> updates = await XOperations.GetUpdatedMisc();
                        XNamespace ns = XDocument.Parse(File.ReadAllText("C:/CEeLog/src/client_updates/misc_updates/global_manifest.xml")).Root.Name.Namespace;
                        if (updates.Count > 0)
                        {
                            await Logger.LogLine_Activity("===========================================================");
                            await Logger.LogLine_Activity($"[OPDATERINGER FUNDET] Der er fundet {updates.Count} opdateringer");
                            await Logger.LogLine_Activity("===========================================================");
                            List<string> files = new();
                            foreach (XElement update in updates)
                            {

                                await Logger.LogLine_Activity("[OPDATERING] " + update.Descendants(ns + "Filename").First().Value);
                                files.Add(update.Descendants(ns + "Filename").First().Value);
                            }

                            // Failures in individual files are logged inside DownloadMiscUpdates
                            // and do not reach this method.
                            await DownloadMiscUpdates(files);
                        }
                        else
                        {
                            // As in the other checks, the up-to-date message is the decrypted
                            // wrapper with its ID cleared.
                            decrypted.Descendants("ID").First().Value = "";
                            await TrafficController.NotifyClientDataUpToDate(decrypted);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("========================================================================================================================");
                Console.WriteLine("[X][TJEK FOR MISCELLANEOUS OPDATERINGER FEJLEDE] CommEngine forsøgte tjekke for miscellaneous opdateringer, men server virker til at være nede. ");
                Console.WriteLine("========================================================================================================================");
                await Logger.LogLine_Exception("", ex.Message, ex.ToString(), "", LogType.Send_Via_Satellite_Exception_Try_Again);

            }

        }

        /// <summary>
        /// Requests position data for an interval whose start and end are the first two child
        /// elements of the first Data element, sent as Start and End headers. The returned fragment
        /// is passed to SendPosDataToClient. A non-success reply is ignored without logging; an
        /// exception is logged.
        /// </summary>
        public static async Task RetrievePosDataInterval(XDocument doc)
        {

            XDocument _doc = new(doc);
            XDocument _doc2 = new(doc);
            try
            {
                using (HttpClient _httpClient = new())
                {
                    // The elements are taken by position, not by name, so their order matters:
                    // element 0 is the start and element 1 is the end. With fewer than two
                    // children, indexing throws and the catch block logs the error.
                    _httpClient.DefaultRequestHeaders.Add("Start", doc.Descendants("Data").First().Elements().ToList()[0].Value);
                    _httpClient.DefaultRequestHeaders.Add("End", doc.Descendants("Data").First().Elements().ToList()[1].Value);
                    // This request uses baseurl_setting, not baseurl, and falls back to a fixed
                    // local address when that setting is null.
                    HttpResponseMessage response = await _httpClient.GetAsync((CEController.baseurl_setting ?? "https://localhost:8081/") + "eLog/RetrievePosDataInterval");
                    if (response.IsSuccessStatusCode)
                    {
                        if (response.Content.ReadAsStringAsync().Result != null && JsonConvert.DeserializeObject<FragmentWrapper>(response.Content.ReadAsStringAsync().Result) is not null)
                        {
                            FragmentWrapper wrapper = JsonConvert.DeserializeObject<FragmentWrapper>(response.Content.ReadAsStringAsync().Result);
                            if (wrapper is not null)
                            {
                                Console.WriteLine(wrapper.fragment);
                                // The fragment is parsed and forwarded without decryption, unlike
                                // the other wrapper replies in this class.
                                await TrafficController.SendPosDataToClient(XDocument.Parse(wrapper.fragment));
                            }
                        }
                    }
                    

                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("========================================================================================================================");
                Console.WriteLine("Der gik noget galt ved udtræk af positions data for et givet interval fra polaris driver. ");
                Console.WriteLine("========================================================================================================================");
                // The prefix is removed from _doc only for the log entry; the document is not
                // resent.
                _doc.Descendants("Data").First().Value = _doc.Descendants("Data").First().Value.Substring(4); //remove IMEI from data so we can decompress it
                string stackTrace = ex.StackTrace != null ? await Logger.StacktraceSmartFilter(new(true)) : "stacktrace was null";
                await Logger.LogLine_Exception("NaN", ex.Message, stackTrace, _doc.ToString(), LogType.General_Error);
            }
        }

        /// <summary>
        /// Reads the server's dictionary version as a plain integer and downloads the new
        /// dictionary only when that version is strictly greater than the one in
        /// CEController.c.dict_version.
        /// </summary>
        public static async Task CheckForDictVersion()
        {
            try
            {
                using (HttpClient _httpClient = new())
                {
                    HttpResponseMessage response = await _httpClient.GetAsync($"{CEController.baseurl}eLog/GetDictVesion");
                    if (response.IsSuccessStatusCode)
                    {
                        if (response.Content.ReadAsStringAsync().Result != null)
                        {
                            // The body must be a plain integer such as "7"; anything else makes
                            // int.Parse throw, and the catch block logs the error.
                            int responsever = int.Parse(response.Content.ReadAsStringAsync().Result);
                            // For example, a local version of 5 and a server version of 6 triggers
                            // the download, while a server version of 5 or 4 does nothing.
                            if (responsever > CEController.c.dict_version)
                            {
                                await DownloadNewDictVer(responsever);
                            }

                        }
                    }


                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("========================================================================================================================");
                Console.WriteLine("Der gik noget galt ved udtræk af nyeste dictionary version. ");
                Console.WriteLine("========================================================================================================================");
                string stackTrace = ex.StackTrace != null ? await Logger.StacktraceSmartFilter(new(true)) : "stacktrace was null";
                await Logger.LogLine_Exception("NaN", ex.Message, stackTrace, "ikke tilgængeligt", LogType.Send_Via_Satellite_Exception_Try_Again);
            }
        }

        /// <summary>
        /// Downloads the dictionary XML, saves it to the local dictionary file and then records the
        /// given version through JsonService. Any failure is logged, and the stored version is left
        /// unchanged.
        /// </summary>
        private static async Task DownloadNewDictVer(int ver)
        {
            try
            {
                using (HttpClient _httpClient = new())
                {
                    // The request does not ask for a particular version; the version recorded
                    // below is the one CheckForDictVersion passed in.
                    HttpResponseMessage response = await _httpClient.GetAsync($"{CEController.baseurl}eLog/GetDictionary");
                    Console.WriteLine("3333333");
                    Console.WriteLine(response.StatusCode);
                    if (response.IsSuccessStatusCode)
                    {
                        Console.WriteLine("444444444");
                        if (response.Content.ReadAsStringAsync().Result != null)
                        {
                            Console.WriteLine("55555555");
                            XDocument responseDoc = XDocument.Parse(response.Content.ReadAsStringAsync().Result);
                            // Save overwrites the existing file. It runs before UpdateDictVersion,
                            // so the version is recorded only once the new file is on disk.
                            responseDoc.Save("C:/CEeLog/src/dictionary.xml");
                            await JsonService.UpdateDictVersion(ver);
                        }
                    }


                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("========================================================================================================================");
                Console.WriteLine("Der gik noget galt ved udtræk af nyeste dictionary version. ");
                Console.WriteLine("========================================================================================================================");
                string stackTrace = ex.StackTrace != null ? await Logger.StacktraceSmartFilter(new(true)) : "stacktrace was null";
                await Logger.LogLine_Exception("NaN", ex.Message, stackTrace, "ikke tilgængeligt", LogType.Send_Via_Satellite_Exception_Try_Again);
            }
        }

        /// <summary>
        /// Fetches the IMEI as plain text from a local HTTP endpoint. It returns the body on
        /// success and an empty string on a non-success status or any exception, so callers never
        /// get null and the request goes on with an empty header.
        /// </summary>
        private static async Task<string> GetImeiNoFromPolarisDriver()
        {

            try
            {
                using (HttpClient _httpClient = new())
                {
                    // This request sets no timeout, so it can wait up to the HttpClient default of
                    // 100 seconds before an outgoing send continues.
                    HttpResponseMessage response = await _httpClient.GetAsync("http://localhost:8080/comm_engine/imei");
                    if (response.IsSuccessStatusCode)
                    {
                        if (response.Content.ReadAsStringAsync().Result != null)
                        {
                            return response.Content.ReadAsStringAsync().Result;

                        }
                        return "";
                    }
                    return "";

                }
            }
            catch (Exception)
            {
                return "";
            }

        }

        /// <summary>
        /// When Connectivity reports internet within the configured ping timeout, asks the server
        /// for receipts that were not returned earlier. Each receipt is decrypted and forwarded to
        /// the client in turn, with a fixed pause between them; these receipts are not acknowledged
        /// through AcknowledgeReceivedReceipt. The catch block is empty, so any failure ends the
        /// method without a log entry.
        /// </summary>
        public static async Task CheckForUnreturnedReceipts()
        {
            try
            {
                // The connectivity check comes first, so without internet the method makes no
                // request at all, not even the IMEI lookup.
                if (Connectivity.IsInternetAvailable(CEController.c.ping_timeout))
                {
                    using (HttpClient _httpClient = new())
                    {
                        string kend_id = CEController.kend_id.ToString();
                        string imei = await GetImeiNoFromPolarisDriver();
                        string lat = CEController.gpsData.gps.lat.ToString(new CultureInfo("en-US"));
                        string lon = CEController.gpsData.gps.lon.ToString(new CultureInfo("en-US"));
                        string ts = DateTime.UtcNow.ToString();

                        // A 15-second timeout is used here instead of the five minutes used by the
                        // sending methods.
                        _httpClient.Timeout = TimeSpan.FromSeconds(15);

                        _httpClient.DefaultRequestHeaders.Add("KENDID", kend_id);
                        _httpClient.DefaultRequestHeaders.Add("IMEI", imei);
                        _httpClient.DefaultRequestHeaders.Add("LAT", lat);
                        _httpClient.DefaultRequestHeaders.Add("LON", lon);
                        _httpClient.DefaultRequestHeaders.Add("DATETIME", ts);
                        // DICTVER is sent only on this request and carries the local dictionary
                        // version number as decimal text.
                        _httpClient.DefaultRequestHeaders.Add("DICTVER", CEController.c.dict_version.ToString());

                        HttpResponseMessage response = await _httpClient.GetAsync($"{CEController.baseurl}eLog/CheckForUnreturnedReceipts");
                        if (response.IsSuccessStatusCode)
                        {

                            // ReadAsAsync comes from the Web API client formatting extensions; it
                            // expects a body that holds a list of strings, each one a complete XML
                            // receipt document.
                            List<string> allReceipts = await response.Content.ReadAsAsync<List<string>>();

                            foreach (string docString in allReceipts)
                            {
                                XDocument temp = XDocument.Parse(docString);
                                await Logger.LogLine_Activity("========================================================================================================================");
                                await Logger.LogLine_Activity("[9.][KVITTERING MODTAGET] CommEngine har modtaget en kvittering som hidtil ikke kunne returneres fra JALTANIX Back!. ");
                                await Logger.LogLine_Activity("Initierer kommunikation til eLog klient for at denne opdaterer GUI og lokal database. ");
                                await Logger.LogLine_Activity("========================================================================================================================");

                                XDocument decrypted;
                                decrypted = await Security.CustomDecrypt(temp);
                                // Each receipt reaches the client in the order the server listed
                                // it; a parse or decryption failure on one stops the rest of the
                                // list.
                                await TrafficController.ReceiptReceived(decrypted); //send it to our eLog client
                                // Thread.Sleep blocks the current thread for 4000 ms between
                                // receipts, so for example five receipts take at least 20 seconds
                                // in total.
                                Thread.Sleep(4000);
                            }


                        }
                        else
                        {
                            await Logger.LogLine_Activity("========================================================================================================================");
                            await Logger.LogLine_Activity("Der gik noget galt ved check for uafsendte kvitteringer. ");
                            await Logger.LogLine_Activity("========================================================================================================================");
                            // The server's reason phrase is logged as received here, without the
                            // null substitute used in the other methods.
                            await Logger.LogLine_Exception("Der gik noget galt ved check for uafsendte kvitteringer", response.StatusCode.ToString(), response.ReasonPhrase, "ikke tilgængeligt", LogType.Send_Via_Satellite_Exception_Try_Again);

                        }
                    }
                }
            }
            catch (Exception)
            {
            }

        }
        #endregion
    }
}
