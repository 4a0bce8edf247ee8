// Stand-in for the eLog land server (not in the tree, can't be had here): the {baseurl}eLog/... calls that
// CommEngine's CE_WebComm makes, on loopback. It decrypts and decompresses with ElogSupport's own Security and
// Compressor, keeps every logbook record it gets, answers receipts built from them (XOperations.AddReceipts),
// sends the complete logbook back, and serves manifests, reference data, program and misc files and the
// dictionary from the folder named on its command line.
//   mono LandServer.exe [prefix, default http://127.0.0.1:8070/] [folder, default the data folder beside it]
using System.Net;
using System.Text;
using System.Xml.Linq;
using ElogSupport.Services;
using ElogSupport.Services.Utility.JsonModels;
using Newtonsoft.Json;

namespace LandServer;

public class Server
{
    readonly string folder;
    readonly HttpListener listener = new();
    readonly object gate = new();
    // vessel -> its current logbook, one Record per sequence number
    readonly Dictionary<string, XElement> logbooks = new();
    readonly List<(string vessel, string pageNo, HashSet<string> seqNos, string receipt, bool acknowledged)> receipts = new();
    readonly List<(DateTime time, string lat, string lon)> positions = new();
    readonly Dictionary<string, string> vessels = new();
    int lastPageNo;
    public readonly List<string> Transmissions = new();

    // the dictionary the vessel's CommEngine compresses with, and its version
    readonly Dictionary<string, int> Dictionary;
    readonly int DictVersion;

    public Server(string prefix, string folder)
    {
        this.folder = folder;
        listener.Prefixes.Add(prefix);
        XElement dictionary = XDocument.Load(Path.Combine(folder, "dictionary.xml")).Root;
        Dictionary = dictionary.Elements().Elements().ToDictionary(e => e.Elements().ElementAt(1).Value, e => int.Parse(e.Elements().ElementAt(0).Value));
        DictVersion = int.Parse(dictionary.Attribute("Version")?.Value ?? "0");
    }

    public static void Main(string[] args)
    {
        var server = new Server(args.Length > 0 ? args[0] : "http://127.0.0.1:8070/",
                                args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"));
        server.Start();
        Console.WriteLine("LandServer listening; Enter stops it");
        Console.ReadLine();
        server.Stop();
    }

    public void Start()
    {
        listener.Start();
        new Thread(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); } catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }) { IsBackground = true }.Start();
    }

    public void Stop() => listener.Close();

    void Answer(HttpListenerContext context)
    {
        var request = context.Request;
        string charset = request.ContentType?.Split(';').Select(p => p.Trim()).FirstOrDefault(p => p.StartsWith("charset="))?.Substring(8);
        string body = new StreamReader(request.InputStream, charset != null ? Encoding.GetEncoding(charset) : Encoding.UTF8).ReadToEnd();
        string route = request.Url.AbsolutePath.Substring(request.Url.AbsolutePath.IndexOf("eLog/") + 5);
        string name = Uri.UnescapeDataString(route.Contains("/") ? route.Substring(route.IndexOf('/') + 1) : "");
        string vessel = request.Headers["KENDID"] ?? "", imei = request.Headers["IMEI"] ?? "";
        lock (gate)
        {
            if (vessel != "" && imei != "")
                vessels[imei] = vessel; // the modem's vessel, for what comes by satellite with the IMEI alone
            else if (vessel == "" && !vessels.TryGetValue(imei, out vessel))
                vessel = imei;
        }
        if (request.Headers["LAT"] != null)
            lock (gate) positions.Add((DateTime.UtcNow, request.Headers["LAT"], request.Headers["LON"]));
        try
        {
            switch (route.Split('/')[0])
            {
                case "postFragment": Reply(context, Receive(vessel, XDocument.Parse(body)).Result); break;
                case "AcknowledgeReceiptReceived": Acknowledge(vessel, request.Headers["PAGENO"]); Reply(context, ""); break;
                case "ProcessTransmission": lock (gate) Transmissions.Add(body); Reply(context, ""); break;
                case "RequestNewCompleteLogbook": Reply(context, CompleteLogbook(JsonConvert.DeserializeObject<FragmentWrapper>(body).kend_id ?? Guid(body)).Result); break;
                case "ReRequestReceipts": Reply(context, ReRequest(XDocument.Parse(body))); break;
                case "postLogFiles": SaveLogs(body); Reply(context, ""); break;
                case "ValidateVesselInformation": Reply(context, Validate(JsonConvert.DeserializeObject<FragmentWrapper>(body).fragment).Result); break;
                case "GetDataManifest": Reply(context, Encrypted("CVQ", "", XDocument.Load(Path.Combine(folder, "data", "manifest.xml")).ToString(), false).Result); break;
                case "GetProgramManifest": Reply(context, Encrypted("CNQ", "", XDocument.Load(Path.Combine(folder, "program", "manifest.xml")).ToString(), false).Result); break;
                case "GetMiscManifest": Reply(context, Encrypted("FUQ", "", XDocument.Load(Path.Combine(folder, "misc", "manifest.xml")).ToString(), false).Result); break;
                case "DownloadDataUpdate": Reply(context, JsonConvert.SerializeObject(new FragmentWrapper { fragment = Encrypted("DATA_UPDATE", name, XDocument.Load(Path.Combine(folder, "data", name + ".xml")).Root.ToString(), false).Result })); break;
                case "DownloadProgramUpdate": ReplyFile(context, Path.Combine(folder, "program", name)); break;
                case "DownloadMiscUpdate": ReplyFile(context, Path.Combine(folder, "misc", name)); break;
                case "RetrievePosDataInterval": Reply(context, JsonConvert.SerializeObject(new FragmentWrapper { fragment = Positions(request.Headers["Start"], request.Headers["End"]) })); break;
                case "GetDictVesion": Reply(context, DictVersion.ToString()); break;
                case "GetDictionary": Reply(context, File.ReadAllText(Path.Combine(folder, "dictionary.xml"))); break;
                case "CheckForUnreturnedReceipts": lock (gate) Reply(context, JsonConvert.SerializeObject(receipts.Where(r => r.vessel == vessel && !r.acknowledged).Select(r => r.receipt).ToList())); break;
                default: context.Response.StatusCode = 404; Reply(context, ""); break;
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine(route + ": " + ex);
            context.Response.StatusCode = 500;
            Reply(context, ex.Message);
        }
    }

    static string Guid(string json) => Newtonsoft.Json.Linq.JObject.Parse(json)["guid"]?.ToString() ?? "";

    static void Reply(HttpListenerContext context, string text) => Reply(context, Encoding.UTF8.GetBytes(text));

    static void Reply(HttpListenerContext context, byte[] bytes)
    {
        context.Response.ContentLength64 = bytes.Length;
        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        context.Response.Close();
    }

    static void ReplyFile(HttpListenerContext context, string path)
    {
        if (!File.Exists(path)) { context.Response.StatusCode = 404; Reply(context, ""); return; }
        Reply(context, File.ReadAllBytes(path));
    }

    // An encrypted CEWrapper as the fragments travel: Data = dictionary version (4 digits) + the data, compressed or as text.
    async Task<string> Encrypted(string type, string id, string data, bool compress)
    {
        var doc = new XDocument(new XElement("CEWrapper", new XElement("Type", type), new XElement("CE", "Iridium"), new XElement("ID", id),
            new XElement("Data", compress ? XElement.Parse(data) : (object)""), new XElement("Channel", "INT"), new XElement("Extra1", "")));
        if (compress)
            doc = await Compressor.Compress(Dictionary, doc, DictVersion);
        else
            doc.Root.Element("Data").Value = DictVersion.ToString("D4") + data;
        return (await Security.CustomEncrypt(doc)).ToString();
    }

    // The plain wrapper inside an encrypted one: decrypted, version stripped, decompressed.
    async Task<XDocument> Opened(XDocument doc)
    {
        doc = await Security.CustomDecrypt(doc);
        XElement data = doc.Root.Element("Data");
        data.Value = data.Value.Substring(4);
        return await Compressor.DeCompress(Dictionary, doc);
    }

    async Task<string> Receive(string vessel, XDocument encrypted)
    {
        XDocument doc = await Opened(encrypted);
        XElement received = doc.Root.Element("Data").Elements().First();
        XNamespace ns = received.Name.Namespace;
        string pageNo = received.Element(ns + "PageNo")?.Value ?? "0";
        var seqNos = new HashSet<string>(received.DescendantsAndSelf(ns + "Record").Select(r => r.Element(ns + "SequenceNo").Value));
        lock (gate)
        {
            if (doc.Root.Element("Type").Value == "MPQ" && logbooks.TryGetValue(vessel, out XElement current)) // records CommEngine sends again: the current logbook's, answered with their earlier receipt where land has one
            {
                pageNo = current.Element(ns + "PageNo").Value;
                var earlier = receipts.LastOrDefault(r => r.vessel == vessel && r.pageNo == pageNo && seqNos.IsSubsetOf(r.seqNos));
                if (earlier.receipt != null)
                    return earlier.receipt;
            }
            if (pageNo == "0") // a new logbook: land gives it its page number, which the receipt carries back
                received.SetElementValue(ns + "PageNo", pageNo = (++lastPageNo).ToString());
            if (!logbooks.TryGetValue(vessel, out XElement logbook) || logbook.Element(ns + "PageNo")?.Value != pageNo)
                logbooks[vessel] = logbook = new XElement(received.Name, received.Elements().Where(e => e.Name != ns + "Record"));
            foreach (XElement record in received.DescendantsAndSelf(ns + "Record"))
            {
                string seq = record.Element(ns + "SequenceNo").Value;
                logbook.Elements(ns + "Record").Where(r => r.Element(ns + "SequenceNo").Value == seq).Remove();
                logbook.Add(new XElement(record));
            }
        }

        XDocument reply = await XOperations.AddReceipts(new XDocument(doc), int.Parse(pageNo));
        foreach (XElement date in reply.Descendants(ns + "Date").Where(d => !d.Value.EndsWith("Z")))
            date.Value += "Z"; // UTC dates travel as yyyy-MM-ddZ, as the compressor expects
        string receipt = await Encrypted("RCP", doc.Root.Element("ID").Value, reply.Root.Element("Data").Elements().First().ToString(), true);
        lock (gate)
            receipts.Add((vessel, pageNo, seqNos, receipt, false));
        return receipt;
    }

    void Acknowledge(string vessel, string pageNo)
    {
        lock (gate)
            for (int i = 0; i < receipts.Count; i++)
                if (receipts[i].vessel == vessel && receipts[i].pageNo == pageNo)
                    receipts[i] = (receipts[i].vessel, receipts[i].pageNo, receipts[i].seqNos, receipts[i].receipt, true);
    }

    string ReRequest(XDocument request)
    {
        string seqNo = request.Root.Element("ID").Value;
        string pageNo = request.Root.Element("Data").Value;
        lock (gate)
        {
            var found = receipts.LastOrDefault(r => r.seqNos.Contains(seqNo) && (pageNo == "" || r.pageNo == pageNo));
            if (found.receipt != null)
                return found.receipt;
        }
        request.Root.Element("Type").Value = "RECEIPT_NOT_YET_KNOWN";
        return request.ToString();
    }

    async Task<string> CompleteLogbook(string vessel)
    {
        XElement logbook;
        lock (gate)
            logbook = logbooks.TryGetValue(vessel, out XElement l) ? new XElement(l) : new XElement(XNamespace.Get("http://xml.elogbog.internal.jaltanix.dk") + "ElectronicLogbook");
        XNamespace ns = logbook.Name.Namespace;
        string seqNos = string.Join(";", logbook.Elements(ns + "Record").Select(r => r.Element(ns + "SequenceNo").Value));
        return JsonConvert.SerializeObject(new FragmentWrapper { fragment = await Encrypted("CTA", seqNos, logbook.ToString(), true), kend_id = vessel });
    }

    void SaveLogs(string json)
    {
        var logs = Newtonsoft.Json.Linq.JObject.Parse(json);
        Directory.CreateDirectory(Path.Combine(folder, "logs"));
        File.WriteAllText(Path.Combine(folder, "logs", logs["guid"] + ".csv"), logs["file_contents"] + "" + logs["bak"]);
    }

    // A vessel is valid when it is registered in vessels.xml with the same particulars.
    async Task<string> Validate(string fragment)
    {
        XDocument doc = await Opened(XDocument.Parse(fragment));
        XElement vessel = doc.Descendants().First(e => e.Name.LocalName == "Vessel");
        var registered = XDocument.Load(Path.Combine(folder, "vessels.xml")).Root.Elements("Vessel")
            .FirstOrDefault(v => v.Element("EuIdent")?.Value == vessel.Elements().FirstOrDefault(e => e.Name.LocalName == "EuIdent")?.Value);
        bool valid = registered != null && registered.Elements().All(r => vessel.Elements().Any(e => e.Name.LocalName == r.Name.LocalName && e.Value == r.Value));
        vessel.Add(new XElement(vessel.Name.Namespace + "ValidationStatus", valid ? "OK" : "AFVIST"));
        return JsonConvert.SerializeObject(new FragmentWrapper { fragment = await Encrypted("FVQ", "", vessel.ToString(), true) });
    }

    string Positions(string start, string end)
    {
        DateTime from = DateTime.Parse(start), to = DateTime.Parse(end);
        lock (gate)
            return new XElement("CEWrapper", new XElement("Type", "PositionData"), new XElement("CE", ""), new XElement("ID", ""),
                new XElement("Data", positions.Where(p => p.time >= from && p.time <= to)
                    .Select(p => new XElement("Position", new XElement("DateTime", p.time.ToString("u")), new XElement("Lat", p.lat), new XElement("Lon", p.lon)))),
                new XElement("Channel", "INT"), new XElement("Extra1", "")).ToString();
    }
}
