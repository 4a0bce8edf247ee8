// The catch window (001 frmCatch) through its own save, under Xvfb: a catch with active gear is written to
// currentlogbook.xml as the declaration grid, the print and frmStart read it, reopens for editing with its values, and
// an empty required field is refused in the error list; the area lists follow the typed position; a catch posted to the
// REST API is read in. A new data file per test; the logbook folder is the client's
// own under the test HOME, so the class is in the "ClientForms" collection.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Elog;
using Elog.Classes;
using Xunit;

namespace Elog.Tests
{
    /// <summary>
    /// xUnit never runs two test classes of one collection at the same time, so no other class in
    /// "ClientForms" sees the logbook folder deleted under it while a test here runs.
    /// </summary>
    [Collection("ClientForms")]
    public class ClientCatchTests : IDisposable
    {
        /// <summary>
        /// Every logbook element is built and looked up with this namespace; in LINQ to XML a name
        /// without it matches nothing in the saved file.
        /// </summary>
        static readonly XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own temporary folder;
        /// the "N" format gives 32 hex digits with no hyphens.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "elog-catch-" + Guid.NewGuid().ToString("N"));
        readonly Model model;
        /// <summary>
        /// Field initializers run before the constructor body, so this path is fixed before the
        /// folder is deleted and recreated.
        /// </summary>
        readonly string logbook = Path.Combine(FolderInfo.CurrentLogBook, "currentlogbook.xml");

        public ClientCatchTests()
        {
            Directory.CreateDirectory(folder);
            // The recursive delete removes every file left by an earlier test, so each test starts
            // from an empty logbook folder.
            if (Directory.Exists(FolderInfo.CurrentLogBook)) Directory.Delete(FolderInfo.CurrentLogBook, true);
            Directory.CreateDirectory(FolderInfo.CurrentLogBook);
            Directory.CreateDirectory(FolderInfo.DataFolder);
            // Jet OLE DB connection string for elog.mdb inside this test's own folder, so gear and
            // reference tables never leak between tests.
            model = new Model { connectionString = "Provider = Microsoft.Jet.OLEDB.4.0; Data Source=" + folder + "\\elog.mdb;Persist Security Info=False;" };

            // The gear and the waters (ICES squares, nations, zones) as land sends them, the gear's parameter, one of my gears,
            // and the discard reasons.
            foreach (string file in new[] { "redskab", "fvd", "fvdices", "fvdnation", "EEZ" })
                File.Copy(Path.Combine(CommEngineFixture.LandServerData, "data", file + ".xml"),
                          Path.Combine(FolderInfo.DataFolder, file + ".xml"), true);
            // Each table is created first and then filled by name from the copied XML files.
            model.CreateAreasTable();
            model.CreateAreasICESTable();
            model.CreateAreasNationTable();
            model.CreateEEZTable();
            foreach (string table in new[] { "Ref_Farvande", "Ref_FarvandICES", "Ref_FarvandNation", "Ref_EEZ" }) model.GetReferenceData(table);
            model.CreateGearsTable();
            model.GetReferenceData("Ref_Redskab");
            model.CreateGearParameterTable();
            // The parameter range is 10 to 200 mm, and the mesh size 90 set on the next line lies
            // inside it; the first test expects MeshSize 90 in the saved catch record.
            model.SynchronizeGearsParm(new List<RedskabParameter> { new RedskabParameter { FAOKode = "OTB", Parameter = "Maskestørrelse (mm)", Enhed = "MM", MinValue = 10, MaxValue = 200 } });
            // Unused parameter slots are given empty strings rather than null.
            model.AddItemToMyGears(new MineRedskaber { FAOKode = "OTB", Beskrivelse = "Bundtrawl, enkelt", Parameter1 = "Maskestørrelse (mm)", Value1 = "90", Parameter2 = "", Value2 = "", Parameter3 = "", Value3 = "" });
            File.Copy(Path.Combine(CommEngineFixture.LandServerData, "data", "Discard.xml"),
                      Path.Combine(FolderInfo.DataFolder, "Discard.xml"), true);
            model.CreateDiscardTypesTable();
            model.GetReferenceData("Ref_DiscardTyper");

            // The seeded logbook has page 4711 and one sent departure as record 1. New records are
            // numbered on from it, and a set gear takes 4711 as its logbook page.
            new XElement(ns + "ElectronicLogbook", new XElement(ns + "PageNo", "4711"),
                new XElement(ns + "Record", new XElement(ns + "SequenceNo", 1), new XElement(ns + "Status", "Sent"),
                    new XElement(ns + "Departure", new XElement(ns + "DateTime", new XElement(ns + "Date", "2024-05-01Z"), new XElement(ns + "Hour", "06"), new XElement(ns + "Minute", "30")),
                        new XElement(ns + "AnticipatedActivity", "FIS")))).Save(logbook);
        }

        public void Dispose()
        {
            // The list is copied first, because disposing a form removes it from
            // Application.OpenForms while that collection is being walked.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
            // Only the API tests create this folder, hence the check.
            if (Directory.Exists(FolderInfo.ApiDataFolder)) Directory.Delete(FolderInfo.ApiDataFolder, true);
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Controls.Find searches every nested child. Single throws unless exactly one control has
        /// the name, so a renamed or duplicated control fails the test at once.
        /// </summary>
        static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        static frmCatch Open(frmCatch frm)
        {
            frm.Show();
            // DoEvents handles the window messages queued by Show before the test reads or sets
            // controls.
            Application.DoEvents();
            return frm;
        }

        // Double-click on the gear row with the given action, as the skipper chooses the gear.
        static void ChooseGear(frmCatch frm, string action)
        {
            DataGridView gear = Find<DataGridView>(frm, "dgvGear");
            // Single fails the test unless exactly one gear row has this action.
            int row = gear.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Action"].Value == action).Index;
            // The handler is private, so it is found by reflection. The event args give the row
            // found above, column 0 and two clicks. If the handler is renamed, GetMethod returns
            // null and Invoke throws.
            typeof(frmCatch).GetMethod("dgvGear_CellMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)!
                .Invoke(frm, new object[] { gear, new DataGridViewCellMouseEventArgs(0, row, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)) });
            Application.DoEvents();
        }

        // A position typed and left, as the skipper does: the area control beside it offers the waters of its ICES square.
        static void TypePosition(frmCatch frm, string name, decimal latitude, decimal longitude)
        {
            var position = Find<ucPosition>(frm, name);
            // Setting the position alone does not fill the area lists; running the Leave handler
            // afterwards does.
            position.DecimalPosition(latitude, longitude);
            typeof(ucPosition).GetMethod("ucPosition_Leave", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(position, new object[] { position, EventArgs.Empty });
            Application.DoEvents();
        }

        static void Save(frmCatch frm)
        {
            // PerformClick runs the Click handler at once; DoEvents then lets the close and any
            // popup finish.
            Find<Button>(frm, "btnSave").PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Seconds and ticks are dropped and Kind is Unspecified. Values that go through a save and
        /// reopen can then be compared for equality.
        /// </summary>
        static DateTime Local(DateTime t) => new DateTime(t.Year, t.Month, t.Day, t.Hour, t.Minute, 0);

        [Fact]
        public void ACatchWithActiveGear_IsWrittenToTheLogbookWithItsLines_AndReopensForEditing()
        {
            // If the time is now 12:40:17, then set is 07:40, caught is 09:40 and haul is 10:40,
            // so the catch lies between setting and hauling.
            DateTime set = Local(DateTime.Now.AddHours(-5)), haul = set.AddHours(3), caught = set.AddHours(2);
            var frm = Open(new frmCatch(model, new Form()));
            ChooseGear(frm, "BOTH");
            Find<ucDateTime>(frm, "ucDateTimeSet").SetDateTime(set);
            Find<ucPosition>(frm, "ucPositionSet").DecimalPosition(57.5m, 9.5m);
            Find<ucDateTime>(frm, "ucDateTimeGet").SetDateTime(haul);
            Find<ucPosition>(frm, "ucPositionGet").DecimalPosition(57.6m, 9.7m);
            Find<ucDateTime>(frm, "ucDateTimeCatch").SetDateTime(caught);
            TypePosition(frm, "ucPositionCatch", 57.55m, 9.6m);   // ICES 44F9: Skagerrak, and Denmark first of its zones
            // The weight is typed with a decimal comma; the saved Detail holds "120.5".
            Find<DataGridView>(frm, "dgvCatch").Rows.Add("COD", "120,5", "", "", "");
            Find<DataGridView>(frm, "dgvDiscard").Rows.Add("HAD", "10", "", "DIS - Under mindstemål");
            Save(frm);
            // A disposed form means the save passed validation and closed the window.
            Assert.True(frm.IsDisposed);

            // Gear record, then the catch record as DeclarationGridHandler, LogbookPrintHelper and frmStart read it.
            XElement xml = LogbookXmlHelper.Connect();
            XElement rec = xml.Descendants(ns + "Record").Single(r => r.Descendants(ns + "Catch").Any());
            // The save adds three records after the seeded one, numbered on from it; the catch
            // itself is record 3.
            Assert.Equal(new[] { "1", "2", "3", "4" }, xml.Descendants(ns + "SequenceNo").Select(s => s.Value));
            Assert.Equal("FAN", xml.Descendants(ns + "HailMessageType").Single().Value);   // caught in Skagerrak: Norway's catch report
            Assert.Equal(("3", "BOTH", "OTB", "90"), (rec.Element(ns + "SequenceNo").Value, rec.Descendants(ns + "CatchOperation").Single().Value,
                rec.Descendants(ns + "Catch").Descendants(ns + "GearCode").Single().Value, rec.Descendants(ns + "Catch").Descendants(ns + "MeshSize").Single().Value));
            var catchArea = rec.Descendants(ns + "CatchArea").Single();
            Assert.Equal(("3AN", "DNK", "44F9"), (catchArea.Element(ns + "CatchAreaName").Value, catchArea.Element(ns + "NationCode").Value, catchArea.Element(ns + "IcesSquare").Value));
            // Only the code before " - " is kept as the discard reason. The catch line has no
            // reason, so FirstOrDefault gives null, which interpolates as empty and leaves the
            // trailing space. Sorting makes the check independent of element order.
            Assert.Equal(new[] { "COD 120.5 N ", "HAD 10 J DIS" }, rec.Descendants(ns + "Detail").Select(d =>
                $"{d.Element(ns + "SpeciesCode").Value} {d.Element(ns + "Weight").Value} {d.Element(ns + "DiscardRecord").Value} {d.Elements(ns + "DiscardReason").Select(x => x.Value).FirstOrDefault()}").OrderBy(d => d));
            DateTimeRecord shown = LogbookXmlHelper.ConvertFromUtcToLocal(LogbookXmlHelper.GetCatchDateTimeRecord(rec));
            // The record's catch date and time are stored as UTC; converted back to local, they
            // equal the haul time, not the catch time.
            Assert.Equal(haul, LogbookXmlHelper.ConvertDateTimeRecordToDateTime(shown));

            // Reopened from the declaration list: the values are back; a changed weight replaces the record.
            frm = Open(new frmCatch(model, new Form()) { loadSaved = true, currentSeqNo = "3" });
            Assert.Equal((set, haul, caught), (Find<ucDateTime>(frm, "ucDateTimeSet").CombinedDateTime(), Find<ucDateTime>(frm, "ucDateTimeGet").CombinedDateTime(),
                Find<ucDateTime>(frm, "ucDateTimeCatch").CombinedDateTime()));
            // The latitude is rounded to four places, so only that precision is compared.
            Assert.Equal(57.6m, Math.Round(Find<ucPosition>(frm, "ucPositionGet").LatitudeDecimalDegree, 4));
            var area = Find<ucArea3>(frm, "ucAreaSetGet");
            // GetCodeFromCodeDescription turns the zone's code-and-description text into "DNK".
            Assert.Equal(("3AN - Skagerrak", "DNK"), (area.IcesArea, FormSupport.GetCodeFromCodeDescription(area.Eez)));
            Assert.Equal(("COD", "120,5"), ((string)Find<DataGridView>(frm, "dgvCatch").Rows[0].Cells["CatchSpecies"].Value, (string)Find<DataGridView>(frm, "dgvCatch").Rows[0].Cells["CatchKg"].Value));
            Assert.Equal(("HAD", "10"), ((string)Find<DataGridView>(frm, "dgvDiscard").Rows[0].Cells["DiscardSpecies"].Value, (string)Find<DataGridView>(frm, "dgvDiscard").Rows[0].Cells["DiscardKg"].Value));
            Find<DataGridView>(frm, "dgvDiscard").Rows[0].Cells["DiscardReason"].Value = "DIS - Under mindstemål";   // the reason list stays empty here (see README)
            // The weight is changed only in the grid; after the save there is still a single catch
            // record, now with "130".
            Find<DataGridView>(frm, "dgvCatch").Rows[0].Cells["CatchKg"].Value = "130";
            Save(frm);
            Assert.True(frm.IsDisposed);
            rec = LogbookXmlHelper.Connect().Descendants(ns + "Record").Single(r => r.Descendants(ns + "Catch").Any());
            Assert.Equal("130", rec.Descendants(ns + "Detail").Single(d => d.Element(ns + "SpeciesCode").Value == "COD").Element(ns + "Weight").Value);
        }

        [Fact]
        public void SettingPassiveGear_WithoutTheNumberOfGears_IsRefused_ThenSavedAndOfferedForHauling()
        {
            // GNS is a passive gear with no parameters, added just for this test.
            model.AddItemToMyGears(new MineRedskaber { FAOKode = "GNS", Beskrivelse = "Garn, stående", Parameter1 = "", Value1 = "", Parameter2 = "", Value2 = "", Parameter3 = "", Value3 = "" });
            // Set 30 hours ago, so the gear is still in the water when the next window opens.
            DateTime set = Local(DateTime.Now.AddHours(-30));
            var frm = Open(new frmCatch(model, new Form()));
            ChooseGear(frm, "SET");
            Find<ucDateTime>(frm, "ucDateTimeSet2").SetDateTime(set);
            TypePosition(frm, "ucPositionSet2", 57.5m, 9.5m);
            Save(frm);
            // The indexer finds the open form by its Name.
            var errors = (PopupError)Application.OpenForms["PopupError"];
            Assert.True(errors.Visible);
            Assert.Contains("Forkert redskabsantal", Find<ListBox>(errors, "lstErrors").Items.Cast<string>());
            // Nothing is written while the error list is shown; the logbook still holds only the
            // seeded record.
            Assert.Single(LogbookXmlHelper.Connect().Descendants(ns + "Record"));

            Find<TextBox>(frm, "txGearCount").Text = "20";
            Save(frm);
            Assert.True(frm.IsDisposed);
            XElement rec = LogbookXmlHelper.Connect().Descendants(ns + "Record").Single(r => r.Descendants(ns + "Catch").Any());
            Assert.Equal(("SET", "GNS", "20"), (rec.Descendants(ns + "CatchOperation").Single().Value, rec.Descendants(ns + "GearCode").First().Value,
                rec.Descendants(ns + "NumberOfPassiveFishingGear").Single().Value));
            // The one unused set gear carries record number 3, count 20, the seeded page 4711 and
            // the set time without seconds.
            SatteRedskaber satte = model.GetAllSetGears("IKKEBRUGTE").Single();
            Assert.Equal((3, "GNS", 20, "4711", set), (satte.SequenceNo, satte.FAOKode, satte.Antal, satte.LogbldNr, satte.DatoTid));

            // The set gear is offered for hauling in the next catch.
            frm = Open(new frmCatch(model, new Form()));
            // Only a set gear of this GNS type makes a GET row for GNS appear.
            Assert.Contains(Find<DataGridView>(frm, "dgvGear").Rows.Cast<DataGridViewRow>(), r => (string)r.Cells["Action"].Value == "GET" && (string)r.Cells["GearCode"].Value == "GNS");
            frm.Close();
        }

        [Fact]
        public void ACatchPostedToTheRestApi_WithTheRootCatch_IsReadIntoTheWindow()
        {
            model.AddItemToMyGears(new MineRedskaber { FAOKode = "GNS", Beskrivelse = "Garn, stående", Parameter1 = "", Value1 = "", Parameter2 = "", Value2 = "", Parameter3 = "", Value3 = "" });
            var frm = Open(new frmCatch(model, new Form()));
            ChooseGear(frm, "SET");
            // The reader lists the files in this folder; the name gives the type and action, here
            // catch and SET.
            Directory.CreateDirectory(FolderInfo.ApiDataFolder);
            File.WriteAllText(Path.Combine(FolderInfo.ApiDataFolder, "catch_set_10-00-00.txt"), "<Catch><CatchOperation>SET</CatchOperation><NumberOfPassiveFishingGear>12</NumberOfPassiveFishingGear>" +
                "<StartPosition><Latitude>57.5</Latitude><Longitude>9.5</Longitude></StartPosition></Catch>");
            // The shared helper picks the first listed file and reads it into this form.
            ClientDepartureArrivalTests.ReadThroughApiReader(new frmApiDataReader("catch", "SET") { catchForm = frm });
            Assert.True(frm.frmHasImportedData);
            var area = Find<ucArea3>(frm, "ucAreaSet2");   // filled from the position's ICES square, as leaving the field does
            // Split(' ')[0] keeps the code before the first space, as in "3AN - Skagerrak".
            Assert.Equal(("12", 57.5m, "3AN", "DNK"), (Find<TextBox>(frm, "txGearCount").Text, Find<ucPosition>(frm, "ucPositionSet2").LatitudeDecimalDegree,
                area.IcesArea.Split(' ')[0], area.Eez.Split(' ')[0]));
        }

        [Fact]
        public void ACatchFileOfAnActiveGear_IsListedWhenTheCatchWindowOpensTheReader()
        {
            Directory.CreateDirectory(FolderInfo.ApiDataFolder);
            // A BOTH catch file is waiting before the window opens.
            File.WriteAllText(Path.Combine(FolderInfo.ApiDataFolder, "catch_both_10-00-00.txt"), "<Catch><CatchOperation>BOTH</CatchOperation></Catch>");
            var frm = Open(new frmCatch(model, new Form()));
            // Choosing the BOTH gear opens the reader window. The result holds one entry: the row
            // count 1 from that window's file list.
            var (_, readers) = Dialogs.Answering(() => ChooseGear(frm, "BOTH"), f => Find<DataGridView>(f, "dgvApiFiles").Rows.Count, "frmApiDataReader");
            Assert.Equal(new object[] { 1 }, readers);
        }
    }
}
