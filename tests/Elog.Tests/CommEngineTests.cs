using System.IO.Pipes;
using System.Xml.Linq;
using CommEngine;
using CommEngine.Controller;
using CommEngine.Services;
using ElogSupport.Services.Utility.JsonModels;
using Xunit;

namespace Elog.Tests;

// CommEngine started as its service starts, in a scratch working directory (its C:/CEeLog/... folders land there),
// with an eLog client pipe server "ElogClient" that collects what CommEngine sends.
public sealed class CommEngineFixture : IDisposable
{
    /// <summary>
    /// Exposes OnStart and OnStop so the fixture can run the service's start and stop directly,
    /// with no service host.
    /// </summary>
    sealed class Service : CommEngineService
    {
        public void Start() => OnStart(new string[0]);
        public void End() => OnStop();
    }

    readonly Service service = new();
    public readonly LandServer.Server Land;
    public readonly SatDriver.Driver Driver;
    /// <summary>
    /// Written by the pipe thread and read by tests; every access locks on the list itself.
    /// </summary>
    public readonly List<string> ToClient = new();
    // the land server stand-in's folder beside the tests (its sample reference data in data/)
    public static readonly string LandServerData = Path.Combine(Path.GetDirectoryName(new Uri(typeof(LandServer.Server).Assembly.CodeBase).LocalPath), "data");
    /// <summary>
    /// A GUID in the name gives each fixture a folder of its own, so files from earlier runs are
    /// never seen.
    /// </summary>
    public readonly string Folder = Path.Combine(Path.GetTempPath(), "commengine-tests-" + Guid.NewGuid().ToString("N"));

    public CommEngineFixture()
    {
        Directory.CreateDirectory(Folder);
        Environment.CurrentDirectory = Folder;
        Land = new LandServer.Server("http://127.0.0.1:8070/", LandServerData);
        Land.Start();
        // Set before service.Start, so the service starts with the local land server's address in
        // the setting.
        CEController.baseurl_setting = "http://127.0.0.1:8070/";
        service.Start();
        // Created after service.Start; the first test asserts that starting the service made the
        // msgfolder/outbox tree under C:/CEeLog.
        Driver = new SatDriver.Driver("http://127.0.0.1:8070/", "C:/CEeLog/msgfolder", "300234010000000", 0);
        Driver.Start();
        new Thread(() =>
        {
            // One instance handles one connection at a time; the loop reuses it for every sender.
            using var server = new NamedPipeServerStream("ElogClient", PipeDirection.InOut, 1);
            while (true)
            {
                server.WaitForConnection();
                // The reader is not disposed, because disposing it would close the server stream.
                // ReadToEnd returns only when the sender closes its end, so each connection yields
                // exactly one message, and an empty connection yields "".
                string msg = new StreamReader(server).ReadToEnd();
                lock (ToClient) ToClient.Add(msg);
                // Disconnect frees the instance so WaitForConnection can accept the next client.
                server.Disconnect();
            }
        }) { IsBackground = true }.Start();
    }

    /// <summary>
    /// Connect throws if CommEngine's pipe is not up within 5 s. The writer is disposed before the
    /// pipe, which flushes the text and then closes the connection, ending the receiver's
    /// ReadToEnd.
    /// </summary>
    public static void SendAsClient(string wrapper)
    {
        using var pipe = new NamedPipeClientStream(".", "CommEngine", PipeDirection.InOut);
        pipe.Connect(5000);
        using var writer = new StreamWriter(pipe);
        writer.Write(wrapper);
    }

    /// <summary>
    /// Polls up to 150 times, sleeping 100 ms each time (about 15 s) unless whileWaiting replaces
    /// the sleep. Every entry is parsed again on each pass and none is removed, so an older message
    /// of the same type still matches; pass match to pick a specific one.
    /// </summary>
    public XDocument WaitForClientMessage(string type, Func<XDocument, bool> match = null, Action whileWaiting = null)
    {
        for (int i = 0; i < 150; i++)
        {
            lock (ToClient)
            {
                var found = ToClient.Select(XDocument.Parse).FirstOrDefault(d => d.Root.Element("Type").Value == type && (match == null || match(d)));
                if (found != null) return found;
            }
            (whileWaiting ?? (() => Thread.Sleep(100)))();
        }
        throw new TimeoutException("no " + type + " reached the client");
    }

    public static void WaitFor(Func<bool> condition)
    {
        // Polls for up to about 10 s, then asserts once more, so a timeout fails the test instead
        // of passing silently.
        for (int i = 0; i < 100 && !condition(); i++) Thread.Sleep(100);
        Assert.True(condition());
    }

    /// <summary>
    /// The ElogClient thread is not stopped here; as a background thread it does not keep the
    /// process alive.
    /// </summary>
    public void Dispose()
    {
        service.End();
        Driver.Stop();
        Land.Stop();
    }
}

/// <summary>
/// Gives every test in the collection the same CommEngineFixture instance and runs the tests one at
/// a time.
/// </summary>
[CollectionDefinition("CommEngine", DisableParallelization = true)]
public class CommEngineCollection : ICollectionFixture<CommEngineFixture> { }

[Collection("CommEngine")]
public class CommEngineTests
{
    readonly CommEngineFixture ce;

    public CommEngineTests(CommEngineFixture ce) => this.ce = ce;

    /// <summary>
    /// Data is inserted unescaped, so it can carry child elements (as the CED test does); the
    /// channel defaults to INT.
    /// </summary>
    static string Wrapper(string type, string data, string channel = "INT") =>
        $"<CEWrapper><Type>{type}</Type><CE></CE><ID></ID><Data>{data}</Data><Channel>{channel}</Channel><Extra1></Extra1></CEWrapper>";

    [Fact]
    public void Start_makes_folders_config_and_answers_ping_on_the_client_pipe()
    {
        Assert.True(Directory.Exists("C:/CEeLog/msgfolder/outbox"));
        Assert.True(File.Exists("C:/CEeLog/src/config.json"));
        Assert.Contains("[CommEngine er startet]", File.ReadAllText("C:/CEeLog/src/ce_activity_log.csv"));

        CommEngineFixture.SendAsClient(Wrapper("PIN", ""));
        Assert.Equal("2000", ce.WaitForClientMessage("PIN").Root.Element("ID").Value);

        Assert.True(CommEngine.Piping.CE_Piping.IsPipeConnected().Result);   // the client's pipe listens, and gets an empty probe
        CommEngineFixture.WaitFor(() => { lock (ce.ToClient) return ce.ToClient.Contains(""); });
        // Removes the empty probe, because WaitForClientMessage parses every entry with
        // XDocument.Parse, which throws on an empty string.
        lock (ce.ToClient) ce.ToClient.Remove("");
    }

    [Fact]
    public void Dispatcher_startup_and_position_toggle()
    {
        CommEngineFixture.SendAsClient(Wrapper("CED", "<Vessel>F123</Vessel><ENV>TEST</ENV>"));
        // Waits until the CED message's Vessel value has reached CEController.kend_id.
        CommEngineFixture.WaitFor(() => CEController.kend_id == "F123");
        string setting = CEController.baseurl_setting;
        // Nulling the setting makes baseurl come from the ENV value TEST sent just above; the
        // setting is restored right after so later tests keep the local server.
        CEController.baseurl_setting = null;
        Assert.Equal("https://internet-test-elog.example/", CEController.baseurl);
        CEController.baseurl_setting = setting;

        CommEngineFixture.SendAsClient(Wrapper("SSA", "0"));
        // SSA 0 is checked in the saved config.json, and SSA 1 in the loaded config object, so
        // both the file and the memory copy are covered.
        CommEngineFixture.WaitFor(() => File.ReadAllText("C:/CEeLog/src/config.json").Contains("\"sending_pos_data\": 0"));
        CommEngineFixture.SendAsClient(Wrapper("SSA", "1"));
        CommEngineFixture.WaitFor(() => CEController.c.sending_pos_data == 1);
    }

    [Fact]
    public async Task Traffic_goes_to_the_driver_unless_internet_is_on_and_not_overruled_by_satellite()
    {
        // Sends straight through TrafficController rather than the pipe, then checks the driver's
        // transmissions. Each case uses distinct text, so earlier sends cannot satisfy a later
        // check.
        async Task<bool> ReachesDriver(string channel, int internet, int satcom, string text)
        {
            CEController.c.enable_internet = internet;
            CEController.c.enable_satcom = satcom;
            await TrafficController.SendTextMessage(XDocument.Parse(Wrapper("MSG", text, channel)));
            lock (ce.Driver.Transmitted) return ce.Driver.Transmitted.Any(r => r.Contains(text));
        }

        try
        {
            // Case by case: PS1 with satcom on reaches the driver even with internet on; INT with
            // internet off reaches the driver; INT with internet on goes to the land server
            // instead; PS1 with satcom off does not reach the driver.
            Assert.True(await ReachesDriver("PS1", 1, 1, "satellite wanted"));
            Assert.True(await ReachesDriver("INT", 0, 1, "no internet"));
            Assert.False(await ReachesDriver("INT", 1, 1, "land server wanted"));
            Assert.False(await ReachesDriver("PS1", 1, 0, "satellite off"));
            lock (ce.Land.Transmissions) Assert.Contains(ce.Land.Transmissions, t => t.Contains("land server wanted"));
        }
        finally
        {
            // Both flags are reset to 1 whatever their earlier values, so later tests see internet
            // and satcom enabled.
            CEController.c.enable_internet = 1;
            CEController.c.enable_satcom = 1;
        }
    }

    [Fact]
    public async Task Json_files_keep_one_record_per_sequence_number_and_the_config_survives_a_reload()
    {
        await JsonService.WriteToJsonFile(new LogbookFragment(7, true, false, "<Record>a</Record>"), "receipts");
        // A second write with sequence number 7 replaces the first record rather than adding one,
        // as the read below checks.
        await JsonService.WriteToJsonFile(new LogbookFragment(7, true, true, "<Record>b</Record>"), "receipts");
        await JsonService.WriteToJsonFile(new LogbookFragment(8, true, false, "<Record>c</Record>"), "gal_fragments");

        Assert.Equal("<Record>b</Record>", (await JsonService.ReadJsonFile("receipts"))[7].record);
        Assert.True((await JsonService.RetrieveRecord(7)).receiptReceived);
        // Sequence 8 was written only to gal_fragments, so RetrieveRecord does not find it.
        Assert.Null(await JsonService.RetrieveRecord(8));

        await JsonService.ResetGALFile();
        Assert.Empty(await JsonService.ReadJsonFile("gal_fragments"));

        int version = CEController.c.dict_version;
        await JsonService.UpdateDictVersion(version + 3);
        // Clearing the in-memory config forces LoadConfigFile to read the saved file back.
        CEController.c = null;
        await JsonService.LoadConfigFile();
        Assert.Equal(version + 3, CEController.c.dict_version);
        await JsonService.UpdateDictVersion(version);   // the dictionary land compresses with
    }
}
