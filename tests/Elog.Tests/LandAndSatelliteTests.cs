/*
 * Drives CommEngine's jobs toward land and satellite through the shared CommEngineFixture. xUnit
 * builds the class anew for each test, so the constructor sends CED every time, leaving kend_id
 * F123 for the land server to file against. Logbook builds namespaced pages numbered 4711, and
 * Receipt waits for an RCP holding a given SequenceNo. Posts to port 8090 stand in for what the
 * driver sends to CommEngine. Client messages and land-side state build up across tests, so each
 * test uses its own sequence numbers and IDs, restores any static setting it changes, and clears
 * stored receipts when it needs a fresh one.
 */
using System.Net.Http;
using System.Text;
using System.Xml.Linq;
using CommEngine.Controller;
using CommEngine.Services;
using ElogSupport.Services;
using ElogSupport.Services.Utility;
using ElogSupport.Services.Utility.JsonModels;
using Xunit;

namespace Elog.Tests;

// CommEngine's jobs toward land and satellite, each from a wrapper on pipe "CommEngine" as the client sends it,
// against the land server and satellite driver stand-ins that the fixture starts.
[Collection("CommEngine")]
public class LandAndSatelliteTests
{
    readonly CommEngineFixture ce;
    /// <summary>
    /// Logbook, receipt and vessel elements are searched in this namespace; wrapper and position
    /// elements have none.
    /// </summary>
    static readonly XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

    public LandAndSatelliteTests(CommEngineFixture ce)
    {
        this.ce = ce;
        CommEngineFixture.SendAsClient(Wrapper("CED", "<Vessel>F123</Vessel><ENV>TEST</ENV>"));
        CommEngineFixture.WaitFor(() => CEController.kend_id == "F123");
        // Only fills gpsData when nothing has set it yet.
        CEController.gpsData ??= new GpsData(); // what the driver's positions give while the client runs
    }

    static string Wrapper(string type, string data, string channel = "INT", string id = "", string extra = "") =>
        $"<CEWrapper><Type>{type}</Type><CE></CE><ID>{id}</ID><Data>{data}</Data><Channel>{channel}</Channel><Extra1>{extra}</Extra1></CEWrapper>";

    /// <summary>
    /// Minute is n % 60, so 101 gives 41 and 202 gives 22, which keeps every record a valid time.
    /// </summary>
    static string Logbook(params int[] seqNos) =>
        $"<ElectronicLogbook xmlns=\"{ns}\"><PageNo>4711</PageNo>" + string.Concat(seqNos.Select(n =>
            $"<Record><SequenceNo>{n}</SequenceNo><DateTime><Date>2026-12-10Z</Date><Hour>10</Hour><Minute>{n % 60}</Minute></DateTime><Departure><Port>DKHIR</Port></Departure></Record>")) + "</ElectronicLogbook>";

    /// <summary>
    /// Matches any stored RCP listing seqNo, so an earlier receipt satisfies it unless removed.
    /// </summary>
    XDocument Receipt(int seqNo) =>
        ce.WaitForClientMessage("RCP", d => d.Descendants(ns + "SequenceNo").Any(s => s.Value == seqNo.ToString()));

    /// <summary>
    /// Blocks on Result and throws on a non-success status, failing the test.
    /// </summary>
    static void Post(string route, string body) =>
        new HttpClient().PostAsync("http://127.0.0.1:8090/comm_engine/" + route, new StringContent(body, Encoding.UTF8)).Result.EnsureSuccessStatusCode();

    [Fact]
    public void Fragment_over_internet_gets_its_receipt_back()
    {
        CommEngineFixture.SendAsClient(Wrapper("MFQ", Logbook(101), "INT", "101"));

        XDocument receipt = Receipt(101);
        Assert.Equal("OK", receipt.Descendants(ns + "GeneralStatus").Single().Value);
        Assert.NotEmpty(receipt.Descendants(ns + "AcknowledgeCode").Single().Value);
    }

    [Fact]
    public void Fragment_over_satellite_goes_through_the_outbox_and_comes_back_acknowledged()
    {
        CommEngineFixture.SendAsClient(Wrapper("MFQ", Logbook(102), "PS1", "102"));

        // The satellite path yields an MFU with the same ID first, then a receipt carrying the
        // page number, and leaves an .ack file in the outbox.
        Assert.NotNull(ce.WaitForClientMessage("MFU", d => d.Root.Element("ID").Value == "102"));
        Assert.Equal("4711", Receipt(102).Descendants(ns + "PageNo").Single().Value);
        Assert.NotEmpty(Directory.GetFiles("C:/CEeLog/msgfolder/outbox", "*.ack"));
    }

    [Fact]
    public void Failed_internet_send_falls_back_to_satellite()
    {
        // Static and shared, so the finally block restores the working address for later tests.
        CEController.baseurl_setting = "http://127.0.0.1:8071/"; // no land server there
        try
        {
            CommEngineFixture.SendAsClient(Wrapper("MFQ", Logbook(103), "INT", "103"));
            // Here the MFU is found by the SequenceNo in its data rather than by ID.
            Assert.NotNull(ce.WaitForClientMessage("MFU", d => d.Descendants(ns + "SequenceNo").Any(s => s.Value == "103")));
            Assert.NotNull(Receipt(103));
        }
        finally
        {
            CEController.baseurl_setting = "http://127.0.0.1:8070/";
        }
    }

    [Fact]
    public void Activity_log_is_reset_and_logs_are_sent_to_land()
    {
        CommEngineFixture.SendAsClient(Wrapper("RAL", ""));
        CommEngineFixture.WaitFor(() => Directory.Exists("C:/CEeLog/src/ActivityLogBackup") && Directory.GetFiles("C:/CEeLog/src/ActivityLogBackup").Any());

        File.AppendAllText("C:/CEeLog/src/error_log.csv", "Error,test,,fejl til land,,\n");
        CommEngineFixture.SendAsClient(Wrapper("ASQ", ""));
        // The land server files logs by kend_id, which the constructor set to F123.
        string sent = Path.Combine(CommEngineFixture.LandServerData, "logs", "F123.csv");
        CommEngineFixture.WaitFor(() => File.Exists(sent) && File.ReadAllText(sent).Contains("fejl til land"));
    }

    [Fact]
    public void Receipts_are_requested_again_and_the_complete_logbook_comes_back()
    {
        // ID lists both sequence numbers separated by a semicolon.
        CommEngineFixture.SendAsClient(Wrapper("MFQ", Logbook(104, 105), "INT", "104;105"));
        Receipt(104);

        // Dropping stored receipts ensures the 105 receipt below comes from the MPQ request and
        // not from the original send.
        lock (ce.ToClient) ce.ToClient.RemoveAll(m => m.Contains("<Type>RCP</Type>"));
        CommEngineFixture.SendAsClient(Wrapper("MPQ", "4711", "INT", "105"));
        Assert.NotNull(Receipt(105));
        CommEngineFixture.SendAsClient(Wrapper("MPQ", "4711", "INT", "999"));
        // An ID with no receipt on land comes back as RECEIPT_NOT_YET_KNOWN carrying that ID.
        Assert.NotNull(ce.WaitForClientMessage("RECEIPT_NOT_YET_KNOWN", d => d.Root.Element("ID").Value == "999"));

        CommEngineFixture.SendAsClient(Wrapper("CTA", ""));
        XDocument logbook = ce.WaitForClientMessage("CTA", d => d.Descendants(ns + "SequenceNo").Any(s => s.Value == "105"));
        Assert.Contains("104", logbook.Descendants(ns + "SequenceNo").Select(s => s.Value));
    }

    [Fact]
    public async Task Start_up_check_sends_again_only_records_without_receipt_and_land_keeps_the_page()
    {
        CommEngineFixture.SendAsClient(Wrapper("MFQ", Logbook(107), "INT", "107"));
        Receipt(107);
        string unreceipted = XDocument.Parse(Logbook(108)).Root.Element(ns + "Record").ToString(); // sent, its receipt never came
        await JsonService.WriteToJsonFile(new LogbookFragment(108, true, false, unreceipted), "receipts");
        lock (ce.ToClient) ce.ToClient.RemoveAll(m => m.Contains("<Type>RCP</Type>"));

        CEController.CheckReceiptsJson(); // as CommEngine starts again
        XDocument receipt = Receipt(108);
        Assert.Equal("4711", receipt.Descendants(ns + "PageNo").Single().Value);
        // 107 already has a receipt, so only 108 is sent again, and its flag then reads true.
        Assert.DoesNotContain("107", receipt.Descendants(ns + "SequenceNo").Select(s => s.Value));
        Assert.True((await JsonService.RetrieveRecord(108)).receiptReceived);
    }

    [Fact]
    public async Task Text_message_goes_to_land_and_GAL_fragments_are_reassembled()
    {
        CommEngineFixture.SendAsClient(Wrapper("MSG", "<Besked><Tekst>Hej FMC</Tekst></Besked>", "INT"));
        CommEngineFixture.WaitFor(() => { lock (ce.Land.Transmissions) return ce.Land.Transmissions.Any(t => t.Contains("Hej FMC")); });

        // Fragments are fed out of order, each compressed with the live dictionary at version 0 as
        // if returned from land. Extra1 carries FRAG, FRAG_FIN or FIN.
        foreach (var (seqNo, part) in new[] { (202, "FRAG"), (201, "FRAG_FIN"), (203, "FIN") })
        {
            var fragment = XDocument.Parse(Wrapper("GAL", Logbook(seqNo), "INT", seqNo.ToString(), part));
            await TrafficController.ReceiptReceived(await Compressor.Compress(CEController.compr_dict, fragment, 0));
        }

        XDocument whole = ce.WaitForClientMessage("CTA", d => d.Root.Element("ID").Value.Contains("203"));
        // The reassembled page lists 201, 202, 203, ordered by sequence number rather than by
        // arrival.
        Assert.Equal(new[] { "201", "202", "203" }, whole.Descendants(ns + "Record").Select(r => r.Element(ns + "SequenceNo").Value));
    }

    [Fact]
    public void Update_checks_fetch_data_programs_misc_and_the_dictionary()
    {
        CommEngineFixture.SendAsClient(Wrapper("FCQ", ""));
        // DATA_UPDATE_AVAILABLE carries the table names comma-separated in ID.
        Assert.Contains("Art", ce.WaitForClientMessage("DATA_UPDATE_AVAILABLE").Root.Element("ID").Value.Split(','));

        CommEngineFixture.SendAsClient(Wrapper("CVQ", ""));
        XDocument tables = ce.WaitForClientMessage("DATA_UPDATES_DOWNLOADED");
        string manifest = Path.Combine(CommEngineFixture.LandServerData, "data", "manifest.xml");
        // The downloaded table names come semicolon-separated in the manifest's order, and their
        // contents are in Data.
        Assert.Equal(XDocument.Load(manifest).Descendants("Name").Select(n => n.Value), tables.Root.Element("ID").Value.Split(';'));
        Assert.Contains(tables.Root.Element("Data").Elements(), t => t.Descendants().Any(e => e.Name.LocalName == "FAOKode" && e.Value == "COD"));

        CommEngineFixture.SendAsClient(Wrapper("CNQ", ""));
        Assert.Equal("Updater", ce.WaitForClientMessage("UPDATE").Root.Element("ID").Value);
        CommEngineFixture.WaitFor(() => File.Exists("C:/CEeLog/src/client_updates/program_updates/UpdaterInstaller.msi"));

        CommEngineFixture.SendAsClient(Wrapper("FUQ", ""));
        // FUQ fetches the misc file and the dictionary, which brings dict_version to 1.
        CommEngineFixture.WaitFor(() => File.Exists("C:/CEeLog/src/client_updates/misc_updates/vejledning.txt") && CEController.c.dict_version == 1);
    }

    [Fact]
    public void Vessel_information_is_validated_by_land()
    {
        string vessel = "<ElectronicLogbook xmlns=\"" + ns + "\"><Vessel><VisibleIdentification>FX123</VisibleIdentification><FlagState>DNK</FlagState>" +
                        "<Name>{0}</Name><RadioCallSign>ABC99</RadioCallSign><EuIdent>DNK123456789</EuIdent></Vessel></ElectronicLogbook>";
        // The land server accepts one name and gives AFVIST for the other. Both replies are FVQ,
        // so each is matched by the name it echoes.
        CommEngineFixture.SendAsClient(Wrapper("FVQ", string.Format(vessel, "SeagullOfTheSevenSeas")));
        Assert.Equal("OK", ce.WaitForClientMessage("FVQ", d => d.Descendants(ns + "Name").Any(n => n.Value == "SeagullOfTheSevenSeas")).Descendants(ns + "ValidationStatus").Single().Value);

        CommEngineFixture.SendAsClient(Wrapper("FVQ", string.Format(vessel, "Havørnen")));
        Assert.Equal("AFVIST", ce.WaitForClientMessage("FVQ", d => d.Descendants(ns + "Name").Any(n => n.Value == "Havørnen")).Descendants(ns + "ValidationStatus").Single().Value);
    }

    [Fact]
    public void Positions_for_an_interval_come_from_land_while_sending_is_on()
    {
        CommEngineFixture.SendAsClient(Wrapper("MFQ", Logbook(106), "INT", "106"));
        Receipt(106);
        // The u format gives sortable UTC times, bracketing now by an hour each way.
        string from = DateTime.UtcNow.AddHours(-1).ToString("u"), to = DateTime.UtcNow.AddHours(1).ToString("u");

        CommEngineFixture.SendAsClient(Wrapper("SGQ", $"<Start>{from}</Start><End>{to}</End>"));
        Assert.NotEmpty(ce.WaitForClientMessage("PositionData", d => d.Descendants("Position").Any()).Descendants("Lat"));

        CommEngineFixture.SendAsClient(Wrapper("SSA", "0"));
        CommEngineFixture.WaitFor(() => CEController.c.sending_pos_data == 0);
        // Posted while sending is off, this must never reach the client; the same post with
        // sending back on is forwarded with the body as Data.
        Post("interval/pos_data", "while off");
        CommEngineFixture.SendAsClient(Wrapper("SSA", "1"));
        CommEngineFixture.WaitFor(() => CEController.c.sending_pos_data == 1);
        Post("interval/pos_data", "while on");
        ce.WaitForClientMessage("PositionData", d => d.Root.Element("Data").Value == "while on");
        lock (ce.ToClient) Assert.DoesNotContain(ce.ToClient, m => m.Contains("while off"));
    }

    [Fact]
    public void Driver_routes_on_8090_reach_the_client()
    {
        // Minute status JSON is turned into status.txt, checked here by its latitude 57.6.
        Post("minute_status/pos_data", "{\"ts\":\"2026-12-10T10:00:00Z\",\"sig\":\"5\",\"gps\":{\"lat\":57.6,\"lon\":9.9},\"speed\":\"8\",\"course\":\"315\"}");
        CommEngineFixture.WaitFor(() => File.Exists("C:/CEeLog/status/status.txt") && File.ReadAllText("C:/CEeLog/status/status.txt").Contains("57.6"));

        // file_comm passes the posted wrapper on to the client with its ID and Data intact.
        Post("file_comm", Wrapper("FUA", "Besked fra FMC", "PS1", "77"));
        Assert.Equal("Besked fra FMC", ce.WaitForClientMessage("FUA", d => d.Root.Element("ID").Value == "77").Root.Element("Data").Value);

        Post("re_send_receipt", Wrapper("TransferNotification", "overført", "PS1", "78"));
        Assert.NotNull(ce.WaitForClientMessage("TransferNotification", d => d.Root.Element("ID").Value == "78"));
        // A Data value wrapped in braces is forwarded as well.
        Post("re_send_receipt", Wrapper("TransferNotification", "{overført}", "PS1", "79"));
        Assert.NotNull(ce.WaitForClientMessage("TransferNotification", d => d.Root.Element("ID").Value == "79"));
    }
}
