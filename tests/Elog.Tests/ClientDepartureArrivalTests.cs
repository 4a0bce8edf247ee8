// Departure and arrival, the two logbook entries that open and close a trip, each through its own form and save, under
// Xvfb: the departure starts currentlogbook.xml (record 0) with the catch still on board from the last trip, the
// arrival closes it and keeps what is not landed in OmbordVærendeFangst for the next departure (or stored, as the stored-catch
// window lists it and moves it to the logbook's landing declaration); both are read back as
// the declaration list (its LogbookXmlHelper calls, PopupDeclaration) and LogbookPrintHelper read them, and reopen for
// editing. The forms' model is a new data file; the print reads the client's own data file and logbook folder under
// the test HOME, so this class runs in the "ClientForms" collection, each test from a clean logbook folder.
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
    [Collection("ClientForms")]
    public class ClientDepartureArrivalTests : IDisposable
    {
        static readonly XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
        /// <summary>
        /// xUnit makes a new instance per test, so each test gets its own data file.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "elog-forms-" + Guid.NewGuid().ToString("N"));
        readonly Model model;

        public ClientDepartureArrivalTests()
        {
            Directory.CreateDirectory(folder);
            Directory.CreateDirectory(FolderInfo.DataFolder);
            // Only the files are removed, so each test starts without currentlogbook.xml. The
            // first test expects Connect to return null before any save.
            foreach (string f in Directory.GetFiles(FolderInfo.CurrentLogBook)) File.Delete(f);
            model = new Model { connectionString = "Provider = Microsoft.Jet.OLEDB.4.0; Data Source=" + folder + "\\elog.mdb;Persist Security Info=False;" };
            // The vessel and master give the departure form and the print the values asserted
            // below.
            model.UpdateVessel(new Vessel { FtjID = "HG 264", Nation = "DNK", Navn = "Havoernen", IRCS = "OXAB", EUIdent = "DNK000012345", Telefon = "", Email = "" });
            model.AddMembersToVesselMaster(new List<VesselFoerer> { new VesselFoerer { Navn = "Ole Hansen", Gade = "Havnevej", HusNr = "1", Postnr = "9850", ByNavn = "Hirtshals", LandeKode = "DNK" } });
            model.CreateMyHabourTable();
            // Two ports, Hirtshals as DKHIR and Skagen as DKSKA; their codes appear in the saved
            // records and the print.
            model.AddMyPorts(new List<Havn> { new Havn { No = 1, LoCode = "DKHIR", Navn = "Hirtshals", ISO3Code = "DNK" }, new Havn { No = 2, LoCode = "DKSKA", Navn = "Skagen", ISO3Code = "DNK" } });
            foreach (var m in new[] { model, new Model() })   // the forms' data file, and the client's own that the print reads
                ClientHome.FishingActivity(m);
            model.CreateGearsTable();
            model.CreateGearParameterTable();
            // The only gear, so it is index 0 in clbRedskaber and the row the print shows with
            // mesh 90.
            model.AddItemToMyGears(new MineRedskaber { FAOKode = "OTB", Beskrivelse = "Bundtrawl, enkelt", Parameter1 = "Maskestørrelse (mm)", Value1 = "90", Parameter2 = "", Value2 = "", Parameter3 = "", Value3 = "" });
        }

        public void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
            // Any logbook, draft or finished file a test wrote is removed, so the next class in
            // the collection starts clean.
            foreach (string f in Directory.GetFiles(FolderInfo.CurrentLogBook)) File.Delete(f);
            if (Directory.Exists(FolderInfo.ApiDataFolder)) Directory.Delete(FolderInfo.ApiDataFolder, true);
            Directory.Delete(folder, true);
        }

        static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        static T Open<T>(T form) where T : Form
        {
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// The error popup owned by this form is found; Single fails if none or more than one is
        /// open.
        /// </summary>
        static string[] Errors(Form owner) => Find<ListBox>(Application.OpenForms.OfType<PopupError>().Single(p => p.Owner == owner), "lstErrors").Items.Cast<string>().ToArray();

        static void Select(Form form, string combo, string startsWith)
        {
            var cb = Find<ComboBox>(form, combo);
            // The first item starting with the text is selected. FindIndex gives -1 when none
            // matches, and SelectedIndex -1 leaves nothing selected.
            cb.SelectedIndex = cb.Items.Cast<string>().ToList().FindIndex(i => i.StartsWith(startsWith));
        }

        /// <summary>
        /// The print is rendered as an HTML string, which the tests search for fragments.
        /// </summary>
        static string Print() => new LogbookPrintHelper().CreateLogbook("DNK", "currentlogbook.xml");

        // the landing declaration's lines as Landing shows them
        static IEnumerable<string> Landed(Form landing) => Find<DataGridView>(landing, "dgvLanding").Rows.Cast<DataGridViewRow>()
            .Select(r => $"{r.Cells["FvdEez"].Value} {r.Cells["Art"].Value} {r.Cells["Kg"].Value}");

        // catch left on board at the last arrival (logbook 4711), as frmArrival keeps it
        void OnBoard(string species, decimal kg) =>
            model.AddOrUpdateOnBoardCatch(new OnBoardCatch { SequenceNo = 5, LogbldNr = "4711", FAOKode = species, Farvand = "3AN", EEZ = "DNK", Kg = kg, Antal = 0, BMS = false, ActionType = "ONB", OpbevaringsEnhed = "" }, "i");

        frmDeparture RegisterDeparture()
        {
            // The required fields are filled at a fixed local time, without saving; callers save
            // or check first.
            var form = Open(new frmDeparture(model, null, false) { version = "14.0.1" });
            Find<ucDateTime>(form, "ucDateTime1").SetDateTime(new DateTime(2024, 5, 1, 6, 30, 0));
            Select(form, "cbHavn", "Hirtshals");
            Select(form, "cbMaster", "Ole Hansen");
            Select(form, "cbAktivitet", "FIS");
            Find<CheckedListBox>(form, "clbRedskaber").SetItemChecked(0, true);
            return form;
        }

        [Fact]
        public void DepartureStartsTheLogbook_WithTheCatchOnBoard_AsTheListAndPrintReadIt_AndAnEditReopensIt()
        {
            OnBoard("COD", 120.5m);
            var form = Open(new frmDeparture(model, null, false));
            Find<Button>(form, "btnSave").PerformClick();
            // The four required-field errors come in this order, and no logbook file is created.
            Assert.Equal(new[] { "Dato/tid mangler udfyldelse!", "Afrejsehavn mangler udfyldelse!", "Fartøjsfører mangler udfyldelse!", "Forventet aktivitet mangler udfyldelse!" }, Errors(form));
            Assert.Null(LogbookXmlHelper.Connect());
            form.Close();

            form = RegisterDeparture();
            // Cells in column order: species, area, zone, kg as text in the current culture, empty
            // count, BMS false and the logbook page.
            Assert.Equal(new object[] { "COD", "3AN", "DNK", 120.5m.ToString(), "", false, "4711" }, Find<DataGridView>(form, "dgvFangst").Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
            Find<TextBox>(form, "txNotes").Text = "Ud med nyt net";
            Find<Button>(form, "btnSave").PerformClick();
            Assert.True(form.IsDisposed);

            // the declaration list: record 0, not sent, date and port (DisplayLogbook's displayDeparturePart), catch on board
            XElement record = LogbookXmlHelper.GetRecordWithSequenceNo("0");
            Assert.Equal("Inserted", LogbookXmlHelper.LoadXmlTag("Status"));
            // The departure time is stored as UTC; ToLocalTime gives back the entered 06:30.
            Assert.Equal(("DKHIR", new DateTime(2024, 5, 1, 6, 30, 0)), (LogbookXmlHelper.LoadXmlTag("HarbourCode", record), LogbookXmlHelper.GetDepartureDateTime(record).ToLocalTime()));
            Assert.Equal(new[] { ("COD", "4711", "ONB", 120.5m) }, LogbookXmlHelper.OnBoardCatches(LogbookXmlHelper.Connect(), ns).Select(o => (o.FAOKode, o.LogbldNr, o.ActionType, o.Kg)));
            Assert.Equal("FIS", LogbookXmlHelper.LoadXmlTag("AnticipatedActivity"));
            // The declaration popup reads record 0 and needs the model to show the gear text.
            string shown = Find<TextBox>(Open(new PopupDeclaration(0, 0, 0, RecordTypes.Departure, null) { SQL = model }), "txBody").Text;
            Assert.Contains("Fartøjsfører: \t\tOle Hansen", shown);
            Assert.Contains("Forventet aktivitet:\tFiskeri (FIS)", shown);
            Assert.Contains("OTB, Maskestørrelse (mm) 90", shown);
            // the print: trip, departure line, master, activity, gear row and the catch on board under the departure
            string page = Print();
            // The trip number is built from the nation and record 0.
            Assert.Contains("<h1>Fangstrejse DNK-TRP-0 </h1>", page);
            // Adding a DateTime to a string formats it in the current culture, as the print does.
            Assert.Contains(new DateTime(2024, 5, 1, 6, 30, 0) + " fra Hirtshals (DKHIR)", page);
            Assert.Contains(">Ole Hansen<br>Havnevej 1<br>9850 Hirtshals</td>", page);
            Assert.Contains(">FIS Fiskeri</td>", page);
            Assert.Contains("<td class='td10Data'> OTB</td>" + Environment.NewLine + "    <td class='td10Data'> 90</td>", page);
            Assert.Contains("Afrejse fra: Hirtshals (DKHIR)", page);
            Assert.Contains("Ud med nyt net", page);
            Assert.Contains("> COD</td>", page);

            // received by land, then edited: the saved values come back, and a new record replaces the sent one
            XElement lb = LogbookXmlHelper.Connect();
            // Setting the first Status to OK marks the departure as received by land before the
            // edit.
            lb.Descendants(ns + "Status").First().Value = "OK";
            LogbookXmlHelper.SaveLogBookXml(lb);
            form = Open(new frmDeparture(model, null, true) { loadSaved = true });
            // The port text has two spaces before the code in brackets.
            Assert.Equal(("06", "30", "Hirtshals  (DKHIR)", "Ole Hansen", "FIS - Fiskeri", "Ud med nyt net"),
                (Find<ucDateTime>(form, "ucDateTime1").Hour, Find<ucDateTime>(form, "ucDateTime1").Minute, Find<ComboBox>(form, "cbHavn").Text, Find<ComboBox>(form, "cbMaster").Text, Find<ComboBox>(form, "cbAktivitet").Text, Find<TextBox>(form, "txNotes").Text));
            Assert.Equal(new[] { 0 }, Find<CheckedListBox>(form, "clbRedskaber").CheckedIndices.Cast<int>());
            Assert.Single(Find<DataGridView>(form, "dgvFangst").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow));
            // Changing only the port and saving keeps record 0 and adds record 1 to replace it.
            Select(form, "cbHavn", "Skagen");
            Find<Button>(form, "btnSave").PerformClick();

            // Record 0 keeps DKHIR and points to record 1 through ReplacedBySequenceNo.
            Assert.Equal(("DKHIR", "1"), (LogbookXmlHelper.LoadXmlTag("HarbourCode", LogbookXmlHelper.GetRecordWithSequenceNo("0")), LogbookXmlHelper.LoadXmlTag("ReplacedBySequenceNo")));
            XElement valid = LogbookXmlHelper.GetValidRecord(LogbookXmlHelper.GetRecordWithSequenceNo("0"));
            // GetValidRecord follows that link to the new record: number 1, not yet sent, port
            // DKSKA.
            Assert.Equal(("1", "Inserted", "DKSKA"), (valid.Element(ns + "SequenceNo").Value, valid.Element(ns + "Status").Value, LogbookXmlHelper.LoadXmlTag("HarbourCode", valid)));
        }

        [Fact]
        public void ArrivalClosesTheTrip_KeepsWhatIsNotLandedOnBoard_AsTheListAndPrintReadIt_AndAnEditReopensIt()
        {
            OnBoard("COD", 120.5m);
            OnBoard("PLE", 40m);
            // The arrival needs a saved departure to compare its time with.
            Find<Button>(RegisterDeparture(), "btnSave").PerformClick();

            var form = Open(new frmArrival(model, null));
            Find<Button>(form, "btnSave").PerformClick();
            // Only date and port are required for an arrival.
            Assert.Equal(new[] { "Dato/tid mangler udfyldelse!", "Ankomsthavn mangler udfyldelse!" }, Errors(form));
            Find<ucDateTime>(form, "ucDateTime1").SetDateTime(new DateTime(2024, 4, 30, 18, 0, 0));
            Select(form, "cbHavn", "Skagen");
            Find<Button>(form, "btnSave").PerformClick();
            // An arrival before the departure is refused, and no record is added.
            Assert.Equal(new[] { "Ankomst må ikke ligge før afrejse!" }, Errors(form));
            Assert.Single(LogbookXmlHelper.Connect().Elements(ns + "Record"));

            Find<ucDateTime>(form, "ucDateTime1").SetDateTime(new DateTime(2024, 5, 3, 18, 0, 0));
            var grid = Find<DataGridView>(form, "dgvFangst");
            // Every on-board row starts as landed.
            Assert.Equal(new[] { "Landes", "Landes" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Handling"].Value));
            Find<RadioButton>(form, "rbLandingDelvis").Checked = true;
            // A partial landing lets PLE be kept on board while COD is landed.
            grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Art"].Value == "PLE").Cells["Handling"].Value = "Beholdes ombord";
            Find<Button>(form, "btnSave").PerformClick();
            Assert.True(form.IsDisposed);

            // the declaration list (displayArrivalPart) and the print
            XElement record = LogbookXmlHelper.GetRecordWithSequenceNo("1");
            DateTimeRecord date = LogbookXmlHelper.GetArrivalDateTimeRecord(record);
            // The arrival record is 1; its UTC time converted to local is the entered 18:00.
            Assert.Equal(("DKSKA", new DateTime(2024, 5, 3, 18, 0, 0)), (LogbookXmlHelper.GetArrivalHarbourCode(record), LogbookXmlHelper.ConvertDateTimeRecordToDateTime(LogbookXmlHelper.ConvertFromUtcToLocal(date))));
            Assert.Equal("Inserted", record.Element(ns + "Status").Value);
            string page = Print();
            Assert.Contains(new DateTime(2024, 5, 3, 18, 0, 0) + " til Skagen (DKSKA)", page);
            Assert.Contains("Ankomst til: Skagen (DKSKA)", page);
            Assert.Contains("Forbliver ombord", page);
            Assert.DoesNotMatch("@[A-Za-z]", page);   // each of the template's fields is filled
            // HarLandetFangst is true because COD was landed.
            Assert.True(LogbookXmlHelper.HarLandetFangst(LogbookXmlHelper.Connect()));
            Assert.Contains("Landing - Delvis", Find<TextBox>(Open(new PopupDeclaration(0, 0, 1, RecordTypes.Arrival, null) { SQL = model }), "txBody").Text);
            // what stays on board is kept for the next departure, under the arrival's number; the last arrival port too
            Assert.Equal(new[] { ("PLE", "4711", 40m) }, model.GetOnBoardCatch().Where(o => o.SequenceNo == 1).Select(o => (o.FAOKode, o.LogbldNr, o.Kg)));
            Assert.Equal("DKSKA", model.GetLastArrival());

            // edited from the declaration list (frmStart opens it without loadSaved): the saved arrival comes back
            form = Open(new frmArrival(model, null));
            grid = Find<DataGridView>(form, "dgvFangst");
            Assert.Equal(("18", "Skagen  (DKSKA)", true), (Find<ucDateTime>(form, "ucDateTime1").Hour, Find<ComboBox>(form, "cbHavn").Text, Find<RadioButton>(form, "rbLandingDelvis").Checked));
            Assert.Equal(new[] { "Landes", "Beholdes ombord" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Handling"].Value));
            Find<RadioButton>(form, "rbLandingAlt").Checked = true;
            Find<Button>(form, "btnSave").PerformClick();
            // Saving a full landing replaces the arrival instead of adding a record, so there are
            // still two.
            Assert.Equal(2, LogbookXmlHelper.Connect().Elements(ns + "Record").Count());
            Assert.All(LogbookXmlHelper.GetRecordWithSequenceNo("1").Descendants(ns + "ActionType"), a => Assert.Equal("LAN", a.Value));
            // With everything landed, nothing stays on board under record 1.
            Assert.Empty(model.GetOnBoardCatch().Where(o => o.SequenceNo == 1));
        }

        [Fact]
        public void CatchTheArrivalStoresIsListedInTheStoredCatchWindow_AndKgTransferredGoToTheLogbooksLandingDeclaration_ANewOneOnceItIsReceipted()
        {
            OnBoard("COD", 120.5m);
            OnBoard("PLE", 40m);
            OnBoard("HAD", 50m);   // landed
            Find<Button>(RegisterDeparture(), "btnSave").PerformClick();
            var form = Open(new frmArrival(model, null));
            Find<ucDateTime>(form, "ucDateTime1").SetDateTime(new DateTime(2024, 5, 3, 18, 0, 0));
            Select(form, "cbHavn", "Skagen");
            Find<RadioButton>(form, "rbLandingDelvis").Checked = true;
            // HAD is left as landed; COD and PLE are stored.
            foreach (DataGridViewRow row in Find<DataGridView>(form, "dgvFangst").Rows.Cast<DataGridViewRow>().Where(r => (string)r.Cells["Art"].Value != "HAD"))
            {
                row.Cells["Handling"].Value = "Opbevares (fad/dam)";
                // The units follow grid order: COD at index 0 gets Dam 1, PLE at index 1 gets Dam
                // 2, and HAD keeps null.
                row.Cells["OpEnhed"].Value = "Dam " + (row.Index + 1);
            }
            Find<Button>(form, "btnSave").PerformClick();
            form = Open(new frmArrival(model, null));   // "Ret": the storage units are back
            // Reopening shows the saved units, with null for the landed HAD.
            Assert.Equal(new object[] { "Dam 1", "Dam 2", null }, Find<DataGridView>(form, "dgvFangst").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["OpEnhed"].Value));
            form.Close();
            // land gives the logbook page 4711, and at final delivery frmStart keeps it as finishedlogbook--<date>--<page>.xml
            XElement lb = LogbookXmlHelper.Connect();
            lb.Descendants(ns + "PageNo").First().Value = "4711";
            // The stored catch window looks for the logbook by page 4711 among finished logbooks.
            LogbookXmlHelper.SaveLogBookXmlAs("finishedlogbook--2024-05-04-10-00--4711.xml", lb);

            var stored = Open(new frmStoredCatch(model, null));
            // RunningSum adds up the kg: 120,5, then 120,5 + 40 = 160,5.
            Assert.Equal(new[] { "COD 120,5 4711 120,5 Dam 1", "PLE 40 4711 160,5 Dam 2" }, Find<DataGridView>(stored, "dgvCatch").Rows.Cast<DataGridViewRow>()
                .Select(r => $"{r.Cells["Art"].Value} {r.Cells["Kg"].Value} {r.Cells["Logbog"].Value} {r.Cells["RunningSum"].Value} {r.Cells["StorageUnit"].Value}"));
            Find<TextBox>(stored, "txKg").Text = "130";
            // 130 kg are moved oldest first: all 120,5 of COD, then 9,5 of PLE, so 30,5 of PLE
            // stays stored in Dam 2.
            Find<Button>(stored, "btnSave").PerformClick();
            Assert.Equal(new[] { ("PLE", 30.5m, "Dam 2") }, model.GetOnBoardCatch("STO").Select(o => (o.FAOKode, o.Kg, o.OpbevaringsEnhed)));

            // Landing: the logbook's landing declaration has the kg transferred, oldest first, to be completed there
            var landing = Open(new frmLandingDeclaration(model, null));
            // The landed HAD 50 comes first, then the moved COD 120,5 and PLE 9,5.
            Assert.Equal(new[] { "3AN/DNK HAD 50", "3AN/DNK COD 120,5", "3AN/DNK PLE 9,5" }, Landed(landing));
            landing.Close();

            // land receipts it (frmStart keeps the draft as logbookandlandingacknowledged--... and deletes it); later the rest is
            // landed: a new landing declaration with only that, and only the rows moved leave the stored catch
            XElement draft = LogbookXmlHelper.Connect("logbookandlandingdraft--2024-05-04-10-00--4711.xml");
            // Setting the last Status to OK marks the landing declaration as receipted.
            draft.Descendants(ns + "Status").Last().Value = "OK";
            LogbookXmlHelper.SaveLogBookXmlAs("logbookandlandingacknowledged--2024-05-04-10-00--4711.xml", draft);
            // Without the draft file, the next transfer starts a new landing declaration.
            File.Delete(Path.Combine(FolderInfo.CurrentLogBook, "logbookandlandingdraft--2024-05-04-10-00--4711.xml"));
            OnBoardCatch ple = model.GetOnBoardCatch("STO").Single();
            // A second stored PLE of 5 kg under logbook page 4712 is newer than the 4711 rest.
            model.AddOrUpdateOnBoardCatch(new OnBoardCatch { SequenceNo = ple.SequenceNo, LogbldNr = "4712", FAOKode = "PLE", Farvand = "3AN", EEZ = "DNK", Kg = 5m, ActionType = "STO", OpbevaringsEnhed = "Dam 3" }, "i");
            stored = Open(new frmStoredCatch(model, null));
            Find<TextBox>(stored, "txKg").Text = "20";
            // 20 kg are taken from the oldest first: 30,5 under 4711 leaves 10,5, and the 4712 row
            // stays at 5.
            Find<Button>(stored, "btnSave").PerformClick();
            Assert.Equal(new[] { ("4711", 10.5m), ("4712", 5m) }, model.GetOnBoardCatch("STO").Select(o => (o.LogbldNr, o.Kg)).OrderBy(o => o.LogbldNr));
            landing = Open(new frmLandingDeclaration(model, null));
            // The new declaration holds only this transfer.
            Assert.Equal(new[] { "3AN/DNK PLE 20" }, Landed(landing));
        }

        [Fact]
        public void DepartureAndArrivalTakeTheFilesTheApiReaderHandsThem_AndDeleteThemWhenSaved()
        {
            var departure = RegisterDeparture();
            Directory.CreateDirectory(FolderInfo.ApiDataFolder);
            string file = Path.Combine(FolderInfo.ApiDataFolder, "departure_trip_10-00-00.txt");
            // The API time is UTC; the form shows it in local time.
            File.WriteAllText(file, "<Departure><DateTime><Date>2024-05-02Z</Date><Hour>4</Hour><Minute>15</Minute></DateTime>" +
                "<DepartureHarbour><HarbourCode>DKSKA</HarbourCode></DepartureHarbour><AnticipatedActivity>FIS</AnticipatedActivity>" +
                "<DetailCollection><PageNo>4711</PageNo><CatchArea><CatchAreaName>4AN</CatchAreaName><NationCode>NOR</NationCode></CatchArea>" +
                "<Detail><SpeciesCode>HAD</SpeciesCode><Weight>12.5</Weight><Count>3</Count><CatchProperty>BMS</CatchProperty></Detail></DetailCollection></Departure>");
            ReadThroughApiReader(new frmApiDataReader("departure") { depForm = departure });
            Assert.True(departure.frmHasImportedData);
            Assert.Equal(("Skagen  (DKSKA)", new DateTime(2024, 5, 2, 4, 15, 0, DateTimeKind.Utc).ToLocalTime()),
                (Find<ComboBox>(departure, "cbHavn").Text, Find<ucDateTime>(departure, "ucDateTime1").CombinedDateTime()));
            // The count "3" and the BMS property come through from the file, and BMS shows as
            // true.
            Assert.Equal(new object[] { "HAD", "4AN", "NOR", 12.5m.ToString(), "3", true, "4711" }, Find<DataGridView>(departure, "dgvFangst").Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
            Find<Button>(departure, "btnSave").PerformClick();
            // Saving deletes the file that was read, so it is not offered again.
            Assert.False(File.Exists(file));
            Assert.Equal("BMS", LogbookXmlHelper.LoadXmlTag("CatchProperty"));

            var arrival = Open(new frmArrival(model, null));
            file = Path.Combine(FolderInfo.ApiDataFolder, "arrival_trip_11-00-00.txt");
            File.WriteAllText(file, "<Arrival><DateTime><Date>2024-05-04Z</Date><Hour>12</Hour><Minute>0</Minute></DateTime>" +
                "<ArrivalHarbour><HarbourCode>DKHIR</HarbourCode></ArrivalHarbour><NoLanding>J</NoLanding></Arrival>");
            ReadThroughApiReader(new frmApiDataReader("arrival") { arrivalForm = arrival });
            // With no landing, the catch row's action is keep on board.
            Assert.Equal(("Hirtshals  (DKHIR)", true, "Beholdes ombord"), (Find<ComboBox>(arrival, "cbHavn").Text, Find<RadioButton>(arrival, "rbLandingIngen").Checked, Find<DataGridView>(arrival, "dgvFangst").Rows[0].Cells["Handling"].Value));
            Find<Button>(arrival, "btnSave").PerformClick();
            Assert.False(File.Exists(file));
            Assert.Equal("J", LogbookXmlHelper.LoadXmlTag("NoLanding"));
        }

        // as the skipper does it: the file is chosen in the list (context menu "Vælg fil til indlæsning") and read
        internal static void ReadThroughApiReader(frmApiDataReader reader)
        {
            Open(reader);
            var files = Find<DataGridView>(reader, "dgvApiFiles");
            // The menu handler reads the current row, so the first file is made current first.
            files.CurrentCell = files.Rows[0].Cells[0];
            // The context-menu handler is private and is called by reflection with a null sender.
            reader.GetType().GetMethod("vælgFilTilIndlæsningToolStripMenuItem_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(reader, new object[] { null, EventArgs.Empty });
            // Reading the chosen file fills the form set on the reader.
            Find<Button>(reader, "btnReadFile").PerformClick();
        }
    }
}
