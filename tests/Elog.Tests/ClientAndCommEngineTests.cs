// The client and CommEngine together: the client's own senders (Piping, frmStart.SendDeclaration) write to pipe
// "CommEngine" of the CommEngine the fixture runs in-process with the land server and driver stand-ins; what CommEngine
// answers on pipe "ElogClient" is taken by the fixture's pipe server (the one server that name can have) and handed to
// the client's handler as the client's own server (Piping.StartListening) hands it: ClientController.ProcessCommunication
// → frmStart.ProcessElogReceiptMessage / ProcessMessage. The client's folders are those under the test HOME; the
// "CommEngine" collection, like "ClientForms", runs alone, after the parallel tests and apart from "ClientForms".
using System.Diagnostics;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using CommEngine.Controller;
using Elog.Classes;
using eLog_Dummy_Client.Controller;
using eLog_Dummy_Client.PipingCommunication;
using Elog.Integrations;
using Xunit;
using static Elog.Tests.Dialogs;

namespace Elog.Tests;

[Collection("CommEngine")]
public class ClientAndCommEngineTests : IDisposable
{
    static readonly XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
    readonly CommEngineFixture ce;
    readonly Model model = new();   // the client's own data file, as Wrapper and frmStart open it
    readonly frmStart start;
    static readonly int run = new Random().Next(1000, 99999);   // the client's data file outlives a run: what a run stores is its own

    public ClientAndCommEngineTests(CommEngineFixture ce)
    {
        this.ce = ce;
        // Set only when still null, so a value CommEngine already holds is kept.
        CEController.gpsData ??= new ElogSupport.Services.Utility.GpsData(); // what the driver's positions give while the client runs
        Directory.CreateDirectory(FolderInfo.DataFolder);
        // Each test starts with no logbook files, so a logbook or receipt from an earlier test
        // cannot match.
        foreach (string f in Directory.GetFiles(FolderInfo.CurrentLogBook)) File.Delete(f);
        model.UpdateVessel(new Vessel { FtjID = "HG 264", Nation = "DNK", Navn = "Havoernen", IRCS = "OXAB", EUIdent = "DNK000012345", Telefon = "", Email = "" });
        ClientHome.FishingActivity(model);   // the departure's activity, which a final delivery's receipt looks up
        start = new frmStart(model);
        _ = start.Handle;   // CommEngine's messages are handed to the window's thread
        Piping.SendStartupData(5000);   // the client's answer to CommEngine's INI: its vessel and environment
        // The wait ends only once CommEngine holds the vessel from the client's answer.
        CommEngineFixture.WaitFor(() => CEController.kend_id == "HG 264");
        // CommEngine runs here, in-process: the service stand-in knows it by this process's pid
        Environment.SetEnvironmentVariable("SERVICES_DIR", Path.Combine(ce.Folder, "services"));
        Directory.CreateDirectory(Path.Combine(ce.Folder, "services"));
        File.WriteAllText(Path.Combine(ce.Folder, "services", "services.txt"), "JALTANIX eLog CommEngine|/x/JALTANIX eLog CommEngine.exe|" + ce.Folder + "\n");
        // The lock file holds this process's pid. This registration is rewritten for every test
        // because one test points SERVICES_DIR elsewhere.
        File.WriteAllText(Path.Combine(ce.Folder, "services", "JALTANIX eLog CommEngine.lock"), System.Diagnostics.Process.GetCurrentProcess().Id.ToString());
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("SERVICES_DIR", null);
        foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
        start.Dispose();
        foreach (string f in Directory.GetFiles(FolderInfo.CurrentLogBook)) File.Delete(f);
    }

    // What CommEngine sent the client, handed to the client's handler as its pipe server hands it, the window's thread
    // run until done; message boxes and the reference-data window (once loaded) are closed as they come, their texts given back.
    static List<string> ToClient(XDocument msg, Func<bool> done, List<string> shown = null)
    {
        shown ??= new List<string>();
        // A Windows Forms timer ticks only while this thread handles messages, that is in Pump or
        // in a box's own message loop.
        using var timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                if (f.GetType().Name == "MessageBoxForm")
                {
                    shown.Add(BoxText(f));
                    f.Close();
                }
                else if (f is frmRefDataLoad && RefDataLines(f) is var lines && lines.Any(l => l.StartsWith("Færdig")))
                {
                    shown.AddRange(lines);
                    f.Close();
                }
        };
        // Started before the handler runs, so a box shown during the call is closed as well.
        timer.Start();
        OnThreadPool();
        ClientController.ProcessCommunication(msg.ToString());
        // 300 rounds of at least 50 ms each: about 15 s before the assert below fails.
        for (int i = 0; i < 300 && !done(); i++)
            Pump();
        Assert.True(done());
        return shown;
    }

    // The client's awaits go on on the thread pool, as those of its pipe thread do, not on the test framework's threads
    // (which other tests' windows may hold); what it hands the window is marshalled to the window's thread.
    static void OnThreadPool()
    {
        // Without this, the next control made on this thread would install the window's context
        // again and bring the awaits back here.
        WindowsFormsSynchronizationContext.AutoInstall = false;
        SynchronizationContext.SetSynchronizationContext(null);
    }

    // The window's thread runs a while: the client's sends and CommEngine's messages are handled there.
    static void Pump()
    {
        Application.DoEvents();
        Thread.Sleep(50);
    }

    static XElement Departure(int pageNo, string status, params XElement[] records) =>
        new XElement(ns + "ElectronicLogbook", new XElement(ns + "PageNo", pageNo), new XElement(ns + "UncefactTripId", "DNK-TRP-" + pageNo),
            new XElement(ns + "Record", new XElement(ns + "SequenceNo", 0), new XElement(ns + "Status", status),
                new XElement(ns + "Departure",
                    new XElement(ns + "DateTime", new XElement(ns + "Date", "2024-05-01Z"), new XElement(ns + "Hour", "06"), new XElement(ns + "Minute", "30")),
                    new XElement(ns + "DepartureHarbour", new XElement(ns + "HarbourName", "Hirtshals"), new XElement(ns + "HarbourCode", "DKHIR")),
                    new XElement(ns + "AnticipatedActivity", "FIS"))),
            records);

    // the client writes the logbook on the thread pool while this reads it: the read lets the write through (a read as the
    // client's own would make that write fail), and a logbook not readable yet has no status yet
    static string Status(string seqNo)
    {
        try
        {
            using var file = new FileStream(Path.Combine(FolderInfo.CurrentLogBook, "currentlogbook.xml"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
            return LogbookXmlHelper.GetRecordWithSequenceNo(seqNo, XElement.Load(file), ns)?.Element(ns + "Status")?.Value;
        }
        catch (Exception)
        {
            return null;
        }
    }

    [Fact]
    public void ServiceStandIn_TellsTheSendButtonWhetherCommEngineRuns()
    {
        string services = Path.Combine(ce.Folder, "services-test");
        Directory.CreateDirectory(services);
        Environment.SetEnvironmentVariable("SERVICES_DIR", services);
        try
        {
            Assert.False(Piping.IsCEServiceRunning());   // not registered
            File.WriteAllText(Path.Combine(services, "services.txt"), "JALTANIX eLog CommEngine|/x/JALTANIX eLog CommEngine.exe|" + ce.Folder + "\n");
            Assert.False(Piping.IsCEServiceRunning());   // registered, not started
            File.WriteAllText(Path.Combine(services, "JALTANIX eLog CommEngine.lock"), System.Diagnostics.Process.GetCurrentProcess().Id.ToString()); // it runs here, in-process
            Assert.True(Piping.IsCEServiceRunning());
        }
        finally
        {
            // Back to the constructor's folder, where CommEngine is registered and running.
            Environment.SetEnvironmentVariable("SERVICES_DIR", Path.Combine(ce.Folder, "services"));
        }
    }

    [Fact]
    public void CommEngineAsksForTheVesselAtStart_TheClientAnswersWithItsOwn()
    {
        // Cleared so that only the client's new answer can end the wait.
        CEController.kend_id = null;
        ToClient(ce.WaitForClientMessage("INI"), () => CEController.kend_id == "HG 264");
    }

    [Fact]
    public void SentDeparture_GoesToLand_ItsReceiptGivesTheLogbookItsPageNoAndAcknowledgeCode()
    {
        LogbookXmlHelper.SaveLogBookXml(Departure(0, "Inserted"));
        OnThreadPool();
        start.SendDeclaration();
        // The record is marked as soon as the send is made, before land's receipt comes.
        Assert.Equal("InOutbox", Status("0"));

        // ID is the sequence number of the departure record. Pump keeps the window's thread
        // running while waiting.
        XDocument receipt = ce.WaitForClientMessage("RCP", d => d.Root.Element("ID").Value == "0", Pump);
        ToClient(receipt, () => Status("0") == "OK");
        string page = receipt.Descendants(ns + "PageNo").First().Value;
        XElement logbook = LogbookXmlHelper.Connect();
        Assert.NotEqual("0", page);   // land numbers the new logbook
        // The trip id is built from land's page. For example, page 4720 gives DNK-TRP-4720 where
        // the logbook had DNK-TRP-0.
        Assert.Equal((page, "DNK-TRP-" + page), (logbook.Element(ns + "PageNo").Value, logbook.Element(ns + "UncefactTripId").Value));
        Assert.Equal(receipt.Descendants(ns + "AcknowledgeCode").First().Value, LogbookXmlHelper.GetRecordWithSequenceNo("0").Element(ns + "AcknowledgeCode").Value);
    }

    [Fact]
    public void SentFinalDelivery_ItsReceiptClosesTheLogbookIntoTheFinishedLogbooks()
    {
        XElement logbook = Departure(4712, "OK");
        logbook.Element(ns + "Record").Add(new XElement(ns + "AcknowledgeCode", "806"));
        LogbookXmlHelper.SaveLogBookXml(logbook);
        // The data file outlives a run, so the master list is added only when it is still empty.
        if (model.GetVesselMasterList()?.Any() != true)
            model.AddMembersToVesselMaster(new List<VesselFoerer> { new VesselFoerer { Navn = "Ole Hansen", Gade = "Havnevej", HusNr = "1", Postnr = "9850", ByNavn = "Hirtshals", LandeKode = "DNK" } });
        var final = new frmFinalDelivery(model, start);   // as btnFinalDelivery opens it
        final.Show();
        Application.DoEvents();
        ((ucDateTime)final.Controls.Find("ucDateTime2", true).Single()).SetDateTime(new DateTime(2024, 5, 3, 12, 0, 0));
        ((ComboBox)final.Controls.Find("cbMaster", true).Single()).SelectedIndex = 0;
        ((Button)final.Controls.Find("btnSave", true).Single()).PerformClick();
        // The final delivery follows the departure (0) as record 1, and it is not yet sent.
        Assert.Equal("Inserted", Status("1"));
        // Earlier tests' update messages are dropped, so the wait at the end matches only one that
        // follows this trip.
        lock (ce.ToClient) ce.ToClient.RemoveAll(m => m.Contains("<Type>DATA_UPDATES_DOWNLOADED</Type>"));
        // Without the manifest, every table of land's is new, so an update is always fetched.
        File.Delete("C:/CEeLog/src/client_updates/data_updates/local_manifest.xml");
        OnThreadPool();
        start.SendDeclaration();

        var shown = new List<string>();
        // The page number keeps this receipt apart from other tests' receipts for a record 1.
        ToClient(ce.WaitForClientMessage("RCP", d => d.Root.Element("ID").Value == "1" && d.Descendants(ns + "PageNo").First().Value == "4712", Pump),
            () => shown.Any(t => t.Contains("Logbog er indsendt og afsluttet.")), shown);
        Assert.False(File.Exists(Path.Combine(FolderInfo.CurrentLogBook, "currentlogbook.xml")));
        // The closed logbook is renamed with its page number; its last record must end as OK.
        Assert.Equal("OK", XElement.Load(Directory.GetFiles(FolderInfo.CurrentLogBook, "finishedlogbook--*--4712.xml").Single()).Descendants(ns + "Status").Last().Value);
        ce.WaitForClientMessage("DATA_UPDATES_DOWNLOADED", null, Pump);   // with the trip over, the client fetches the reference-data updates
    }

    [Fact]
    public void SentLandingDeclaration_ItsReceiptAcknowledgesTheDraft_AndOpensTheReceiptWindow()
    {
        XElement draft = Departure(4713, "OK", new XElement(ns + "Record", new XElement(ns + "SequenceNo", 3), new XElement(ns + "Status", "Inserted"),
            new XElement(ns + "LandingDeclaration", new XElement(ns + "LandingHarbour", "DKHIR"))));
        draft.Element(ns + "Record").Add(new XElement(ns + "AcknowledgeCode", "806"));
        string file = "logbookandlandingdraft--2024-05-03-10-00--4713.xml";
        LogbookXmlHelper.SaveLogBookXmlAs(file, draft);
        OnThreadPool();
        // SendDraft is private and reached by name, so renaming it breaks this test only when it
        // runs.
        typeof(frmLandingDeclaration).GetMethod("SendDraft", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(new frmLandingDeclaration(model, start), new object[] { draft, file });

        XDocument receipt = ce.WaitForClientMessage("RCP", d => d.Root.Element("ID").Value == "3" && d.Descendants(ns + "PageNo").First().Value == "4713", Pump);
        ToClient(receipt, () => Application.OpenForms.OfType<frmLandingDeclarationReceipt>().Any());
        Assert.Equal("4713", Application.OpenForms.OfType<frmLandingDeclarationReceipt>().Single().Controls.Find("lbPageNo", true).Single().Text);
        // The draft file is removed once land's receipt has acknowledged it.
        Assert.False(File.Exists(Path.Combine(FolderInfo.CurrentLogBook, file)));
        XElement lerk = LogbookXmlHelper.Connect("logbookandlandingacknowledged--2024-05-03-10-00--4713.xml").Descendants(ns + "Record").Last();   // land's code, not the draft's
        Assert.Equal(("OK", receipt.Descendants(ns + "AcknowledgeCode").First().Value, receipt.Descendants(ns + "UUID").First().Value),
            (lerk.Element(ns + "Status").Value, lerk.Element(ns + "AcknowledgeCode").Value, lerk.Element(ns + "UUID")?.Value));
    }

    [Fact]
    public void MessageFromLand_ThroughTheDriver_IsKeptByTheClient_AndLightsTheMailIcon()
    {
        // run is used as BeskedID and MessageID, so the message is told apart from those stored in
        // earlier runs.
        Post("file_comm", $"<CEWrapper><Type>FUA</Type><CE></CE><ID>{run}</ID><Data><Besked><BeskedID>{run}</BeskedID><DatoTid>2024-05-03 10:00</DatoTid><Afsender>FMC</Afsender>" +
            $"<Modtager>HG 264</Modtager><BeskedTekst>Husk landingserklæringen</BeskedTekst><Læst>false</Læst><MessageID>{run}</MessageID></Besked></Data><Channel>PS1</Channel><Extra1></Extra1></CEWrapper>");

        var shown = ToClient(ce.WaitForClientMessage("FUA", d => d.Root.Element("ID").Value == run.ToString()), () => model.GetBesked().Any(b => b.MessageId == run));
        Assert.Contains(shown, t => t.Contains("Der er kommet en ny besked"));
        // The tag MAIL is what marks the icon as lit.
        Assert.Equal("MAIL", start.Controls.Find("pbUGotMail", true).Single().Tag);
    }

    [Fact]
    public void ReferenceDataUpdate_FetchedByCommEngine_IsLoadedIntoTheClientsTables()
    {
        File.Delete("C:/CEeLog/src/client_updates/data_updates/local_manifest.xml");   // land's tables are all new to this vessel
        foreach (string f in Directory.GetFiles(FolderInfo.DataFolder, "*.xml")) File.Delete(f);   // the other tests' tables
        lock (ce.ToClient) ce.ToClient.RemoveAll(m => m.Contains("<Type>DATA_UPDATES_DOWNLOADED</Type>"));
        OnThreadPool();
        // The answer is not awaited here; it comes as a message to the client.
        _ = Piping.CheckForDataUpdate(5000);

        var shown = new List<string>();
        ToClient(ce.WaitForClientMessage("DATA_UPDATES_DOWNLOADED", d => d.Root.Element("ID").Value != "", Pump), () => shown.Any(t => t.StartsWith("Færdig")), shown);
        Assert.Contains("Behandler landplads.xml", shown);
        Assert.Contains(model.GetAllPorts(), h => h.LoCode == "NOEGE");
    }

    [Fact]
    public void UpdateCheckEvery30Seconds_AsksCommEngine_AndMarksTheUpdatesWaiting()
    {
        var status = (ucStatus)start.Controls.Find("ucStatus1", true).Single();
        status.SetUpStatusMonitor();   // as its Load does
        File.Delete("C:/CEeLog/src/client_updates/data_updates/local_manifest.xml");
        lock (ce.ToClient) ce.ToClient.RemoveAll(m => m.Contains("<Type>DATA_UPDATE_AVAILABLE</Type>"));
        OnThreadPool();
        // The tick is called directly rather than waiting out the 30-second timer.
        typeof(ucStatus).GetMethod("UpdateWatchTimer_Tick", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(status, new object[] { null, EventArgs.Empty });

        ToClient(ce.WaitForClientMessage("DATA_UPDATE_AVAILABLE", d => d.Root.Element("ID").Value != "", Pump), () => ucStatus.refListDataStatusChangeHelper.status != null);
        Assert.Contains("landplads", ucStatus.refListDataStatusChangeHelper.status);
    }

    [Fact]
    public void DriverPosition_WhileTheClientRuns_IsStoredByTheClient()
    {
        string elog = Path.Combine(ce.Folder, "Elog");   // CommEngine hands positions on while a process named Elog runs
        // The process name comes from the file name. A copy of sleep named Elog lives 60 s, or
        // until it is killed below.
        File.Copy("/bin/sleep", elog, true);
        using Process client = Process.Start(elog, "60");
        try
        {
            // run makes the latitude this run's own. For example, run 4321 gives 56.4321.
            Post("minute_status/pos_data", $"{{\"ts\":\"2024-05-03T10:00:00Z\",\"sig\":\"4\",\"gps\":{{\"lat\":56.{run},\"lon\":8.5}},\"speed\":\"7\",\"course\":\"90\"}}");
            // Positions are looked up in local time, one minute either side of the position's
            // time.
            DateTime ts = new DateTime(2024, 5, 3, 10, 0, 0, DateTimeKind.Utc).ToLocalTime();
            ToClient(ce.WaitForClientMessage("MinuteStatus", d => d.Root.Element("Data").Value.Contains($"56.{run}")),
                () => model.GetPositions(ts.AddMinutes(-1), ts.AddMinutes(1)).Any(p => p.gps.lat == decimal.Parse($"56.{run}", System.Globalization.CultureInfo.InvariantCulture) && p.sig == "4"));
        }
        finally
        {
            client.Kill();
        }
    }

    [Fact]
    public void RestApi_AnswersLogbookPositionAndLists_AndKeepsImportsForTheApiReader()
    {
        // Removed so that the single import below can only be this test's file.
        if (Directory.Exists(FolderInfo.ApiDataFolder)) Directory.Delete(FolderInfo.ApiDataFolder, true);
        new Thread(async () => await Listener.StartListening()) { IsBackground = true }.Start();   // as ClientController starts it
        CommEngineFixture.WaitFor(Listener.IsRunning);
        try
        {
            var http = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:8095/elog/v1/") };
            (int, string) Get(string route) { var r = http.GetAsync(route).Result; return ((int)r.StatusCode, r.Content.ReadAsStringAsync().Result); }

            Get("position/2024");   // a malformed request does not stop the API
            // The constructor removed the logbook, so there is none yet to answer with.
            Assert.Equal(400, Get("logbook").Item1);
            LogbookXmlHelper.SaveLogBookXml(Departure(4714, "Inserted"));
            Assert.Contains("DNK-TRP-4714", Get("logbook").Item2);

            model.SynchronizePosition(new ElogSupport.Services.Utility.GpsData { ts = new DateTime(2024, 5, 4, 6, 0, 0, DateTimeKind.Utc), sig = "5", gps = { lat = 57.5m, lon = 9.75m }, speed = "8", course = "315" });
            // The decimal degrees come back as degrees and minutes: 57.5 is 57° 30,0' and 9.75 is
            // 9° 45,00'.
            Assert.EndsWith(" 57 30,0 N 9 45,00 E\n", Get("position/20240504/055900").Item2);

            model.AddMyPorts(new List<Havn> { new Havn { No = 1, LoCode = "DKHIR", Navn = "Hirtshals", ISO3Code = "DNK" } });
            var (mine, all) = (Get("personal_list/HARBORS.txt").Item2, Get("masterdata/HARBORS.txt").Item2);
            Assert.Contains("Hirtshals (DKHIR) ; DNK", mine);
            // The master list holds at least as many lines as the personal list.
            Assert.True(all.Split('\n').Length >= mine.Split('\n').Length);
            Assert.Equal(400, Get("masterdata/NOPE.txt").Item1);

            var posted = http.PostAsync("catch/haul1.txt", new StringContent("<Catch />")).Result;
            Assert.Equal("succes", posted.Content.ReadAsStringAsync().Result);
            // The route's file name haul1.txt is kept as catch_haul1_ followed by a suffix.
            Assert.Equal("<Catch />", File.ReadAllText(Directory.GetFiles(FolderInfo.ApiDataFolder, "catch_haul1_*.txt").Single()));
        }
        finally
        {
            Listener.CloseListener();
        }
    }

    static void Post(string route, string body) =>
        new HttpClient().PostAsync("http://127.0.0.1:8090/comm_engine/" + route, new StringContent(body, Encoding.UTF8)).Result.EnsureSuccessStatusCode();
}
