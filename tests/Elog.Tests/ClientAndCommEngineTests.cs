// The client and CommEngine together: the client's own senders (Piping, frmStart.SendDeclaration) write to pipe
// "CommEngine" of the CommEngine the fixture runs in-process with the land server and driver stand-ins; what CommEngine
// answers on pipe "ElogClient" is taken by the fixture's pipe server (the one server that name can have) and handed to
// the client's handler as the client's own server (Piping.StartListening) hands it: ClientController.ProcessCommunication
// → frmStart.ProcessElogReceiptMessage / ProcessMessage. The client's folders are those under the test HOME; the
// "CommEngine" collection, like "ClientForms", runs alone, after the parallel tests and apart from "ClientForms".
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using CommEngine.Controller;
using Elog.Classes;
using eLog_Dummy_Client.Controller;
using eLog_Dummy_Client.PipingCommunication;
using Xunit;

namespace Elog.Tests;

[Collection("CommEngine")]
public class ClientAndCommEngineTests : IDisposable
{
    static readonly XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
    readonly CommEngineFixture ce;
    readonly Model model = new();   // the client's own data file, as Wrapper and frmStart open it
    readonly frmStart start;

    public ClientAndCommEngineTests(CommEngineFixture ce)
    {
        this.ce = ce;
        CEController.gpsData ??= new ElogSupport.Services.Utility.GpsData(); // what the driver's positions give while the client runs
        Directory.CreateDirectory(FolderInfo.DataFolder);
        foreach (string f in Directory.GetFiles(FolderInfo.CurrentLogBook)) File.Delete(f);
        model.UpdateVessel(new Vessel { FtjID = "HG 264", Nation = "DNK", Navn = "Havoernen", IRCS = "OXAB", EUIdent = "DNK000012345", Telefon = "", Email = "" });
        start = new frmStart(model);
        Piping.SendStartupData(5000);   // the client's answer to CommEngine's INI: its vessel and environment
        CommEngineFixture.WaitFor(() => CEController.kend_id == "HG 264");
        // CommEngine runs here, in-process: the service stand-in knows it by this process's pid
        Environment.SetEnvironmentVariable("SERVICES_DIR", Path.Combine(ce.Folder, "services"));
        Directory.CreateDirectory(Path.Combine(ce.Folder, "services"));
        File.WriteAllText(Path.Combine(ce.Folder, "services", "services.txt"), "JALTANIX eLog CommEngine|/x/JALTANIX eLog CommEngine.exe|" + ce.Folder + "\n");
        File.WriteAllText(Path.Combine(ce.Folder, "services", "JALTANIX eLog CommEngine.lock"), System.Diagnostics.Process.GetCurrentProcess().Id.ToString());
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("SERVICES_DIR", null);
        foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
        start.Dispose();
        foreach (string f in Directory.GetFiles(FolderInfo.CurrentLogBook)) File.Delete(f);
    }

    // What CommEngine sent the client, handed on as the client's pipe server does; message boxes and the
    // reference-data window are closed as they come, their texts given back.
    static List<string> ToClient(XDocument msg, Func<bool> done, List<string> shown = null)
    {
        shown ??= new List<string>();
        Task.Run(() => ClientController.ProcessCommunication(msg.ToString()));
        for (int i = 0; i < 200 && !done(); i++)
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name is "MessageBoxForm" or "frmRefDataLoad").ToList())
            {
                shown.Add(box.GetType().Name + ": " + string.Join(" ", box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                    .Where(fi => fi.FieldType == typeof(string)).Select(fi => fi.GetValue(box))));
                box.BeginInvoke(new Action(box.Close));
            }
            Thread.Sleep(100);
        }
        Assert.True(done());
        return shown;
    }

    static XElement Departure(int pageNo, string status, params XElement[] records) =>
        new XElement(ns + "ElectronicLogbook", new XElement(ns + "PageNo", pageNo), new XElement(ns + "UncefactTripId", "DNK-TRP-" + pageNo),
            new XElement(ns + "Record", new XElement(ns + "SequenceNo", 0), new XElement(ns + "Status", status),
                new XElement(ns + "Departure",
                    new XElement(ns + "DateTime", new XElement(ns + "Date", "2024-05-01Z"), new XElement(ns + "Hour", "06"), new XElement(ns + "Minute", "30")),
                    new XElement(ns + "DepartureHarbour", new XElement(ns + "HarbourName", "Hirtshals"), new XElement(ns + "HarbourCode", "DKHIR")),
                    new XElement(ns + "AnticipatedActivity", "FIS"))),
            records);

    static string Status(string seqNo) => LogbookXmlHelper.GetRecordWithSequenceNo(seqNo)?.Element(ns + "Status")?.Value;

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
            Environment.SetEnvironmentVariable("SERVICES_DIR", Path.Combine(ce.Folder, "services"));
        }
    }
}
