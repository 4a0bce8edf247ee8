// Stand-in for the Polaris Sirius One satellite driver (a device program, not in the tree), as CommEngine sees it:
// GET /comm_engine/imei and POST /comm_engine/file_comm on localhost:8080; the msgfolder protocol (a .msg in the
// outbox is renamed .sent when taken, carried to the land server, renamed .ack when land has it, and land's
// receipt is put in the inbox as .received); and the modem's positions posted to CommEngine's minute_status route.
//   mono SatDriver.exe [land server url, default http://127.0.0.1:8070/] [msgfolder, default C:/CEeLog/msgfolder]
//                      [imei, default 300234010000000] [seconds between positions, default 60; 0: none]
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Xml.Linq;
using ElogSupport.Services;

namespace SatDriver;

public class Driver
{
    readonly string landUrl, msgfolder, imei;
    readonly int positionSeconds;
    readonly HttpListener listener = new();
    readonly HttpClient http = new();
    FileSystemWatcher outbox;
    Timer positionTimer;
    // the modem's position: starts off Hirtshals and steams north-west at 8 knots
    double lat = 57.6, lon = 9.9;
    public readonly List<string> Transmitted = new();

    public Driver(string landUrl, string msgfolder, string imei, int positionSeconds)
    {
        this.landUrl = landUrl;
        this.msgfolder = msgfolder;
        this.imei = imei;
        this.positionSeconds = positionSeconds;
        listener.Prefixes.Add("http://localhost:8080/comm_engine/");
    }

    public static void Main(string[] args)
    {
        var driver = new Driver(args.Length > 0 ? args[0] : "http://127.0.0.1:8070/", args.Length > 1 ? args[1] : "C:/CEeLog/msgfolder",
                                args.Length > 2 ? args[2] : "300234010000000", args.Length > 3 ? int.Parse(args[3]) : 60);
        driver.Start();
        Console.WriteLine("SatDriver running; Enter stops it");
        Console.ReadLine();
        driver.Stop();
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
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                string answer = "";
                if (context.Request.Url.AbsolutePath.EndsWith("/imei"))
                    answer = imei;
                else if (context.Request.Url.AbsolutePath.EndsWith("/file_comm"))
                    lock (Transmitted) Transmitted.Add(body);
                else
                    context.Response.StatusCode = 404;
                byte[] bytes = Encoding.UTF8.GetBytes(answer);
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }) { IsBackground = true }.Start();

        outbox = new FileSystemWatcher(Path.Combine(msgfolder, "outbox"), "*.msg") { EnableRaisingEvents = true };
        outbox.Created += (s, e) => ThreadPool.QueueUserWorkItem(_ => Carry(e.FullPath));
        outbox.Renamed += (s, e) => ThreadPool.QueueUserWorkItem(_ => Carry(e.FullPath));
        if (positionSeconds > 0)
            positionTimer = new Timer(_ => PostPosition(), null, 0, positionSeconds * 1000);
    }

    public void Stop()
    {
        positionTimer?.Dispose();
        outbox.Dispose();
        listener.Close();
    }

    // Takes a fragment from the outbox (CommEngine writes a .tmp and renames it .msg), carries it to land and puts land's receipt in the inbox.
    void Carry(string msgPath)
    {
        try
        {
            string name = Path.GetFileNameWithoutExtension(msgPath);
            string outboxFolder = Path.GetDirectoryName(msgPath);
            for (int i = 0; i < 50 && !CanRead(msgPath); i++) Thread.Sleep(100);
            XDocument fragment = XDocument.Parse(File.ReadAllText(msgPath));

            Replace(msgPath, Path.Combine(outboxFolder, name + ".sent"));

            var request = new HttpRequestMessage(HttpMethod.Post, landUrl + "eLog/postFragment")
            {
                Content = new StringContent(Security.CustomEncrypt(new XDocument(fragment)).Result.ToString(), Encoding.UTF8, "application/xml")
            };
            request.Headers.Add("IMEI", imei);
            HttpResponseMessage response = http.SendAsync(request).Result;
            if (!response.IsSuccessStatusCode)
            {
                Replace(Path.Combine(outboxFolder, name + ".sent"), Path.Combine(outboxFolder, name + ".fail"));
                return;
            }
            Thread.Sleep(500);
            Replace(Path.Combine(outboxFolder, name + ".sent"), Path.Combine(outboxFolder, name + ".ack"));

            XDocument receipt = Security.CustomDecrypt(XDocument.Parse(response.Content.ReadAsStringAsync().Result)).Result;
            File.WriteAllText(Path.Combine(msgfolder, "inbox", name + ".part"), receipt.ToString());
            Replace(Path.Combine(msgfolder, "inbox", name + ".part"), Path.Combine(msgfolder, "inbox", name + ".received"));
        }
        catch (Exception ex)
        {
            Console.WriteLine("SatDriver: " + ex.Message);
        }
    }

    // A modem takes each message it is given: a file of the same name from an earlier message is replaced.
    static void Replace(string from, string to)
    {
        File.Delete(to);
        File.Move(from, to);
    }

    static bool CanRead(string path)
    {
        try { using (File.Open(path, FileMode.Open, FileAccess.Read, FileShare.None)) return true; }
        catch (IOException) { return false; }
    }

    void PostPosition()
    {
        lat += 8 / 60.0 / 60.0 * positionSeconds * Math.Cos(Math.PI / 4);
        lon -= 8 / 60.0 / 60.0 * positionSeconds * Math.Sin(Math.PI / 4) / Math.Cos(lat * Math.PI / 180);
        string json = string.Format(CultureInfo.InvariantCulture,
            "{{\"ts\":\"{0:yyyy-MM-ddTHH:mm:ssZ}\",\"sig\":\"5\",\"gps\":{{\"lat\":{1:0.00000},\"lon\":{2:0.00000}}},\"speed\":8,\"course\":315}}", DateTime.UtcNow, lat, lon);
        try
        {
            http.PostAsync("http://127.0.0.1:8090/comm_engine/minute_status/pos_data", new StringContent(json, Encoding.UTF8, "application/json")).Wait();
        }
        catch (Exception ex)
        {
            Console.WriteLine("SatDriver: " + ex.Message);
        }
    }
}
