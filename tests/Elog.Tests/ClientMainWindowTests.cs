// The main window (001 frmStart) as Program makes it, on a new data file, under Xvfb: entries saved through the entry
// forms show in the declaration grid and the catch and discard overview, the grid's context menu edits and deletes,
// the buttons follow the logbook, final delivery waits until all is acknowledged, the logbook viewer, the menus' forms
// and the database check at start. The window is not shown, so its Load (ClientController's pipe and REST listener)
// does not run; its handlers are called as the clicks call them. The logbook folder is the client's own under the
// test HOME, so the class is in the "ClientForms" collection, each test from a clean logbook folder.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Elog;
using Elog.Classes;
using Xunit;
using static Elog.Tests.Dialogs;

namespace Elog.Tests
{
    /// <summary>
    /// Each instance empties FolderInfo.CurrentLogBook in its constructor and deletes it in
    /// Dispose, so two such classes running at once would remove each other's logbook.
    /// </summary>
    [Collection("ClientForms")]
    public class ClientMainWindowTests : IDisposable
    {
        /// <summary>
        /// The namespace of the logbook XML elements. Without it, Descendants finds no SequenceNo
        /// or Status elements.
        /// </summary>
        static readonly XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
        readonly string folder = Path.Combine(Path.GetTempPath(), "elog-main-" + Guid.NewGuid().ToString("N"));
        readonly Model model;
        readonly frmStart start;

        public ClientMainWindowTests()
        {
            Directory.CreateDirectory(folder);
            // A logbook left by an earlier test is removed, so every test starts with no logbook
            // and only departure allowed.
            if (Directory.Exists(FolderInfo.CurrentLogBook)) Directory.Delete(FolderInfo.CurrentLogBook, true);
            Directory.CreateDirectory(FolderInfo.CurrentLogBook);
            Directory.CreateDirectory(FolderInfo.DataFolder);
            model = new Model { connectionString = "Provider = Microsoft.Jet.OLEDB.4.0; Data Source=" + folder + "\\elog.mdb;Persist Security Info=False;" };
            // One vessel, one master and two ports, Hirtshals and Skagen. Departure picks
            // Hirtshals and arrival picks Skagen, each by the start of the combo item's text.
            model.UpdateVessel(new Vessel { FtjID = "HG 264", Nation = "DNK", Navn = "Havoernen", IRCS = "OXAB", EUIdent = "DNK000012345", Telefon = "", Email = "" });
            model.AddMembersToVesselMaster(new List<VesselFoerer> { new VesselFoerer { Navn = "Ole Hansen", Gade = "Havnevej", HusNr = "1", Postnr = "9850", ByNavn = "Hirtshals", LandeKode = "DNK" } });
            model.CreateMyHabourTable();
            model.AddMyPorts(new List<Havn> { new Havn { No = 1, LoCode = "DKHIR", Navn = "Hirtshals", ISO3Code = "DNK" }, new Havn { No = 2, LoCode = "DKSKA", Navn = "Skagen", ISO3Code = "DNK" } });
            foreach (var m in new[] { model, new Model() })   // the forms' data file, and the client's own that the logbook helpers read
                ClientHome.FishingActivity(m);
            // The sample gear file is copied under the name Redskab.xml, overwriting any earlier
            // copy, before the gear table is filled from it.
            File.Copy(Path.Combine(CommEngineFixture.LandServerData, "data", "redskab.xml"),
                      Path.Combine(FolderInfo.DataFolder, "Redskab.xml"), true);
            model.CreateGearsTable();
            model.GetReferenceData("Ref_Redskab");
            model.CreateGearParameterTable();
            // The mesh-size parameter allows 10 to 200. The own gear's value of 90 lies inside
            // that range.
            model.SynchronizeGearsParm(new List<RedskabParameter> { new RedskabParameter { FAOKode = "OTB", Parameter = "Maskestørrelse (mm)", Enhed = "MM", MinValue = 10, MaxValue = 200 } });
            // This is the only own gear, so it is item 0 that Departure ticks in clbRedskaber.
            model.AddItemToMyGears(new MineRedskaber { FAOKode = "OTB", Beskrivelse = "Bundtrawl, enkelt", Parameter1 = "Maskestørrelse (mm)", Value1 = "90", Parameter2 = "", Value2 = "", Parameter3 = "", Value3 = "" });
            // The discard types supply the "DIS - Under mindstemål" value that Catch puts in its
            // discard row.
            File.Copy(Path.Combine(CommEngineFixture.LandServerData, "data", "Discard.xml"),
                      Path.Combine(FolderInfo.DataFolder, "Discard.xml"), true);
            model.CreateDiscardTypesTable();
            model.GetReferenceData("Ref_DiscardTyper");
            // The window is constructed but never shown; its handlers are called directly by name.
            start = new frmStart(model);
        }

        public void Dispose()
        {
            // ToList copies the open forms first, because disposing a form removes it from
            // Application.OpenForms while the loop runs.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
            start.Dispose();
            Directory.Delete(FolderInfo.CurrentLogBook, true);
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Controls.Find searches child controls too. Single requires exactly one control with that
        /// name.
        /// </summary>
        static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();
        T Ctl<T>(string name) where T : Control => Find<T>(start, name);
        /// <summary>
        /// Invokes a frmStart handler by name with start as sender and e, or EventArgs.Empty when
        /// none is given. A wrong name gives null, and the invoke throws.
        /// </summary>
        void Call(string handler, object e = null) =>
            typeof(frmStart).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)!.Invoke(start, new[] { start, e ?? EventArgs.Empty });
        /// <summary>
        /// Menu items are fields of the window, and PerformClick raises their Click as a user's
        /// click would.
        /// </summary>
        void Menu(string item) => ((ToolStripMenuItem)typeof(frmStart).GetField(item, BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(start)).PerformClick();
        static T Open<T>(T form) where T : Form { form.Show(); Application.DoEvents(); return form; }

        static void Select(Form form, string combo, string startsWith)
        {
            var cb = Find<ComboBox>(form, combo);
            // FindIndex returns -1 when no item starts with the text, and SelectedIndex -1 leaves
            // the combo empty.
            cb.SelectedIndex = cb.Items.Cast<string>().ToList().FindIndex(i => i.StartsWith(startsWith));
        }

        // The departure through its form, opened as btnDeparture opens it.
        void Departure()
        {
            Call("btnDeparture_Click");
            // The form is found among the open forms after the handler has returned.
            var form = Application.OpenForms.OfType<frmDeparture>().Single();
            Application.DoEvents();
            // Two days back, so departure comes before the haul of yesterday and before an arrival
            // one hour ago.
            Find<ucDateTime>(form, "ucDateTime1").SetDateTime(DateTime.Now.AddDays(-2));
            Select(form, "cbHavn", "Hirtshals");
            Select(form, "cbMaster", "Ole Hansen");
            Select(form, "cbAktivitet", "FIS");
            Find<CheckedListBox>(form, "clbRedskaber").SetItemChecked(0, true);
            Find<Button>(form, "btnSave").PerformClick();
            // The form is disposed only when the save is accepted and the form closes itself.
            Assert.True(form.IsDisposed);
        }

        // A haul with active gear, its catch and a discard, through the catch form opened by btnCatch.
        void Catch()
        {
            Call("btnCatch_Click");
            var frm = Application.OpenForms.OfType<frmCatch>().Single();
            Application.DoEvents();
            DataGridView gear = Find<DataGridView>(frm, "dgvGear");
            // The gear row whose Action is "BOTH" is found. A left double click on it, column 0,
            // is passed to the grid's handler as a mouse would pass it.
            int row = gear.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Action"].Value == "BOTH").Index;
            typeof(frmCatch).GetMethod("dgvGear_CellMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)!
                .Invoke(frm, new object[] { gear, new DataGridViewCellMouseEventArgs(0, row, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)) });
            // The gear is set yesterday at 06:00 and hauled at 09:00. The catch time of 08:00
            // falls between the two.
            DateTime set = DateTime.Today.AddDays(-1).AddHours(6);
            Find<ucDateTime>(frm, "ucDateTimeSet").SetDateTime(set);
            Find<ucPosition>(frm, "ucPositionSet").DecimalPosition(57.5m, 9.5m);
            Find<ucDateTime>(frm, "ucDateTimeGet").SetDateTime(set.AddHours(3));
            Find<ucPosition>(frm, "ucPositionGet").DecimalPosition(57.6m, 9.7m);
            Find<ucDateTime>(frm, "ucDateTimeCatch").SetDateTime(set.AddHours(2));
            Find<ucPosition>(frm, "ucPositionCatch").DecimalPosition(57.55m, 9.6m);
            Find<ucArea3>(frm, "ucAreaSetGet").IcesArea = "IIIAN - Skagerrak";
            Find<ucArea3>(frm, "ucAreaSetGet").Eez = "DNK - Danmark";
            // The weight is typed with a comma decimal; the overview later shows it as 120.5m.
            Find<DataGridView>(frm, "dgvCatch").Rows.Add("COD", "120,5", "", "", "");
            Find<DataGridView>(frm, "dgvDiscard").Rows.Add("HAD", "10", "", "DIS - Under mindstemål");
            Find<Button>(frm, "btnSave").PerformClick();
            Application.DoEvents();
            Assert.True(frm.IsDisposed);
        }

        /// <summary>
        /// The RecordType value of each grid row, in grid order.
        /// </summary>
        object[] Declarations() => Ctl<DataGridView>("dgvDeclarations").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["RecordType"].Value).ToArray();
        /// <summary>
        /// The names of the enabled buttons, in this fixed order, so the assertions check the order
        /// as well as the set.
        /// </summary>
        string[] Enabled() => new[] { "btnDeparture", "btnCatch", "btnHail", "btnArrival", "btnFinalDelivery", "btnStdMessage", "btnInspection", "btnShowLogbook", "btnSend" }
            .Where(b => Ctl<Button>(b).Enabled).ToArray();

        // The grid row of the entry of a type, chosen as a click on it chooses it.
        void Choose(RecordTypes type)
        {
            var grid = Ctl<DataGridView>("dgvDeclarations");
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => (RecordTypes)r.Cells["RecordType"].Value == type);
            // The current cell, the row's selection and the grid's Tag set to the row index
            // together make the state a click on the row leaves.
            grid.CurrentCell = row.Cells[1];
            row.Selected = true;
            grid.Tag = row.Index;
        }

        [Fact]
        public void DepartureAndCatchFromTheirForms_ShowInTheGridAndTheCatchAndDiscardOverview()
        {
            // SetupCurrentLogbook rebuilds the grid, the overviews and the button states from the
            // logbook folder. With no logbook, only departure is enabled.
            start.SetupCurrentLogbook();
            Assert.Equal(new[] { "btnDeparture" }, Enabled());

            Departure();
            Catch();
            // The window is refreshed after the forms have saved, as it is after each entry.
            start.SetupCurrentLogbook();

            Assert.Equal(new object[] { RecordTypes.Departure, RecordTypes.Catch }, Declarations());
            // Final delivery stays disabled until there is an arrival.
            Assert.Equal(new[] { "btnDeparture", "btnCatch", "btnHail", "btnArrival", "btnStdMessage", "btnInspection", "btnShowLogbook", "btnSend" }, Enabled());
            var caught = Ctl<DataGridView>("dgvCatch").Rows.Cast<DataGridViewRow>().Single();
            Assert.Equal(("COD", "IIIAN", "DNK", 120.5m), ((string)caught.Cells["Species"].Value, (string)caught.Cells["IcesArea"].Value, (string)caught.Cells["EEZ"].Value, (decimal)caught.Cells["Weight"].Value));
            var discard = Ctl<DataGridView>("dgvDiscard").Rows.Cast<DataGridViewRow>().Single();
            Assert.Equal(("HAD", 10m), ((string)discard.Cells["DisSpecies"].Value, (decimal)discard.Cells["DisWeight"].Value));
            // The label's text depends on the culture's decimal mark, so a comma is turned into a
            // point before comparing.
            Assert.Equal("120.5", Ctl<Label>("lbTotalKg").Text.Replace(",", "."));
        }

        [Fact]
        public void AnEntryIsEditedAndDeletedFromTheGridsContextMenu()
        {
            Departure();
            Catch();
            start.SetupCurrentLogbook();

            Choose(RecordTypes.Catch);
            // The test uses the grid's own ContextMenuStrip, or the window's cmsDeclarations field
            // when the grid has none.
            var cms = Ctl<DataGridView>("dgvDeclarations").ContextMenuStrip ?? (ContextMenuStrip)typeof(frmStart).GetField("cmsDeclarations", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(start);
            // The Opening handler enables the items for the chosen row. A CancelEventArgs is
            // needed because Opening can be cancelled.
            Call("cmsDeclarations_Opening", new System.ComponentModel.CancelEventArgs());
            Assert.True(cms.Items["RETcmsDeclarations"].Enabled && cms.Items["SLETcmsDeclarations"].Enabled);

            // edit: the departure form opens with the saved departure
            Choose(RecordTypes.Departure);
            // The callback reads the frmDeparture dialog while it is shown. The saved departure is
            // loaded, and its port appears as name and code in parentheses.
            Assert.Equal((true, "Hirtshals  (DKHIR)"), Answering(() => Call("RETcmsDeclarations_Click"), f => (((frmDeparture)f).loadSaved, Find<ComboBox>(f, "cbHavn").Text), "frmDeparture").dialogs.Single());

            // delete: after the question, the catch goes with its gear record; the departure stays
            Choose(RecordTypes.Catch);
            Assert.Contains("Vil du slette", Answering(() => Call("SLETcmsDeclarations_Click")).boxes.Single());
            Assert.Equal(new object[] { RecordTypes.Departure }, Declarations());
            // Only sequence number 0, the departure, remains in the logbook XML after the catch is
            // deleted.
            Assert.Equal(new[] { "0" }, LogbookXmlHelper.Connect().Descendants(ns + "SequenceNo").Select(s => s.Value));
            // The catch overview is emptied along with the deleted catch.
            Assert.Empty(Ctl<DataGridView>("dgvCatch").Rows);

            // deleting the last entry deletes the logbook
            Choose(RecordTypes.Departure);
            Answering(() => Call("SLETcmsDeclarations_Click"));
            // Connect gives null once the logbook itself is gone.
            Assert.Null(LogbookXmlHelper.Connect());
            Assert.Equal(new[] { "btnDeparture" }, Enabled());
        }

        [Fact]
        public void AfterArrival_OnlyFinalDeliveryIsOffered_AndItWaitsUntilAllIsAcknowledged_AndTheLogbookOpensInTheViewer()
        {
            Departure();
            Call("btnArrival_Click");
            var arrival = Application.OpenForms.OfType<frmArrival>().Single();
            Application.DoEvents();
            Find<ucDateTime>(arrival, "ucDateTime1").SetDateTime(DateTime.Now.AddHours(-1));
            Select(arrival, "cbHavn", "Skagen");
            Find<Button>(arrival, "btnSave").PerformClick();
            start.SetupCurrentLogbook();
            Assert.Equal(new object[] { RecordTypes.Departure, RecordTypes.Arrival }, Declarations());
            // After arrival, departure, catch, hail and standard message are disabled.
            Assert.Equal(new[] { "btnFinalDelivery", "btnInspection", "btnShowLogbook", "btnSend" }, Enabled());
            Call("btnShowLogbook_Click");
            Assert.Contains("<h1>", Application.OpenForms.OfType<frmLogbookWebViewer>().Single().htmlstring);

            // The refusal's message box is answered, and no final delivery form opens.
            Assert.Contains("Alt skal være afsendt og kvitteret", Answering(() => Call("btnFinalDelivery_Click")).boxes.Single());
            Assert.Empty(Application.OpenForms.OfType<frmFinalDelivery>());

            XElement lb = LogbookXmlHelper.Connect();
            // Every Status element is set to OK and the logbook saved. After a refresh, all
            // entries count as acknowledged.
            foreach (XElement status in lb.Descendants(ns + "Status")) status.Value = "OK";
            LogbookXmlHelper.SaveLogBookXml(lb);
            start.SetupCurrentLogbook();
            Answering(() => Call("btnFinalDelivery_Click"));
            Assert.Single(Application.OpenForms.OfType<frmFinalDelivery>());
        }

        [Fact]
        public void EachMenuItemOpensItsFormOnce()
        {
            var items = new Dictionary<string, string>
            {
                ["arterToolStripMenuItem"] = "frmArt", ["nationerToolStripMenuItem"] = "frmNation", ["farvandeToolStripMenuItem"] = "frmFarvande",
                ["tilstandeToolStripMenuItem"] = "frmLandingsTilstand", ["økonomiskeZonerToolStripMenuItem"] = "frmEEZ", ["redskaberToolStripMenuItem"] = "frmRefData_Gear",
                ["landingspladserToolStripMenuItem"] = "frmHavne", ["opkøbereToolStripMenuItem"] = "frmOpkoeber", ["fartøjsførerToolStripMenuItem"] = "frmVesselMaster",
                ["fasteFartøjsoplysningerToolStripMenuItem"] = "frmVesselInfo", ["makkerFartøjerToolStripMenuItem"] = "frmPartnerVessels", ["indstillingerToolStripMenuItem"] = "frmOptions",
                ["BeskederToolStripMenuItem"] = "frmMessage", ["opbevaretFangstToolStripMenuItem"] = "frmStoredCatch", ["aktuellogbogToolStripMenuItem"] = "frmLogbookWebViewer",
            };
            foreach (var item in items)
            {
                // Each item is clicked twice. A count of one open form proves the second click
                // does not open a second instance.
                Answering(() => { Menu(item.Key); Menu(item.Key); Application.DoEvents(); });
                // The key is placed in the tuple so that a failure message names the menu item.
                Assert.Equal((item.Key, 1), (item.Key, Application.OpenForms.Cast<Form>().Count(f => f.GetType().Name == item.Value)));
            }
            // the dialogs: about, force a new logbook
            Assert.Single(Answering(() => Menu("omJALTANIXElogToolStripMenuItem"), null, "frmAbout").dialogs);
            Assert.Single(Answering(() => Menu("tvingNyLogbogToolStripMenuItem"), null, "frmTvingNyLogbog").dialogs);
        }

        [Fact]
        public void TheDatabaseCheckAtStart_MakesTheMissingTablesAndLoadsTheReferenceData_WhenAskedForFromTheMenu()
        {
            var regbase = new RegBaseSupport();
            // The flag is cleared first, so setting it through the menu is what the following
            // assertion sees.
            regbase.ClearDatabaseTjek();
            Assert.Contains("Afslut og start elog op igen", Answering(() => Menu("tvingDatabaseTjekVedNæsteOpstartToolStripMenuItem")).boxes.Single());
            Assert.Equal("1", regbase.GetDatabaseTjek());
            // The flag is cleared again so the next start of the client does not run the check.
            regbase.ClearDatabaseTjek();

            // Before the check, at least Ref_Art is missing from this data file.
            Assert.True(model.TableNotFound("Ref_Art"));
            // every table as land sends it (the land server stand-in's samples, as the README's client start copies them)
            string[] samples = Directory.GetFiles(Path.Combine(CommEngineFixture.LandServerData, "data"), "*.xml");
            foreach (string f in samples) File.Copy(f, Path.Combine(FolderInfo.DataFolder, Path.GetFileName(f)), true);
            // Program.DatabaseTjek is private and static, so it is found by reflection and invoked
            // with this model.
            var check = typeof(frmStart).Assembly.GetType("Elog.Program")!.GetMethod("DatabaseTjek", BindingFlags.Static | BindingFlags.NonPublic)!;
            Assert.Single(Answering(() => check.Invoke(null, new object[] { model }), null, "frmRefDataLoad").dialogs);
            // Afterwards, every table named in TableViewList exists in the data file.
            Assert.Empty(TableViewList.GetTableList.Select(t => t.TableName).Where(model.TableNotFound));
            Assert.Equal(samples.Length - 1, model.GetRefDataVersion().Count);   // all but the manifest
            // the rows agree: a position's ICES square gives its area, the area its zones; an activity allows catch
            string area = model.GetAllAreasICES().Single(i => i.IcesKode == "44F9").Farvand;
            Assert.Contains(model.GetAllAreas(), a => a.Kode == area);
            Assert.Equal(new[] { "DNK", "NOR", "SWE" }, model.GetAllAreasNations().Where(n => n.Farvand == area).Select(n => n.Nation).Intersect(model.GetAllEEZ().Select(z => z.Kode)).OrderBy(n => n));
            Assert.Contains(model.GetAllFishingActivities(), a => a.Fiskeri == "J");
        }
    }
}
