// The client's small forms through their own code, under Xvfb: help, messages from land, about, the gear-problem
// dialog, the GPS position list, finished logbooks and the logbook viewer, the logbook by e-mail.
// Forms that take an IModel get a new data file in a temp folder; GpsListSupport and LogbookPrintHelper open the
// client's own data file and logbook folder under the test HOME (test.runsettings), so this class runs alone.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using Elog;
using Elog.Classes;
using ElogSupport.Services.Utility;
using Xunit;

namespace Elog.Tests
{
    /// <summary>
    /// Every test class marked with the "ClientForms" collection runs one test at a time and shares
    /// one ClientHome. xUnit creates that ClientHome before the collection's first test. Both
    /// classes below use this collection, and both write the same currentlogbook.xml.
    /// </summary>
    [CollectionDefinition("ClientForms", DisableParallelization = true)]
    public class ClientFormsCollection : ICollectionFixture<ClientHome> { }

    // Each run starts from a new, empty client folder under the test HOME (FolderInfo roots there when it exists),
    // with the logbook template the client ships in its data folder, as the README's client start puts it there.
    public class ClientHome
    {
        /// <summary>
        /// Runs once for the whole collection, so every test starts from the folder state made here
        /// plus whatever earlier tests in the same run left behind.
        /// </summary>
        public ClientHome()
        {
            // The same client folder that the ClientFormsTests constructor recreates.
            string root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "JALTANIX Elog");
            // The delete is recursive, so logbooks, help pages and data files from an earlier run
            // are gone before any test lists or reads them.
            if (Directory.Exists(root)) Directory.Delete(root, true);
            Directory.CreateDirectory(Path.Combine(root, "data"));
            // CodeBase is a URI, so LocalPath turns it into a file path before its directory is
            // taken. If the template is not beside the client assembly, File.Copy throws and the
            // fixture fails, which fails every test in the collection.
            File.Copy(Path.Combine(Path.GetDirectoryName(new Uri(typeof(LogbookPrintHelper).Assembly.CodeBase).LocalPath), "SkabelonLogbog.htm"),
                      Path.Combine(root, "data", "SkabelonLogbog.htm"));
        }

        // The activity the tests' departures name (FIS: fishing, with a landing declaration), in a data file.
        public static void FishingActivity(Model m)
        {
            // The table has to exist before the synchronize call below fills it.
            m.CreateFishingActivityTable();
            // Puts in the single activity code "FIS", which the Departure of every test logbook
            // names, with both of its flags set to "J".
            m.SynchronizeFishingActivity(new List<FiskeriAktivitet> { new FiskeriAktivitet { Kode = "FIS", Tekst = "Fiskeri", Fiskeri = "J", Lerk = "J" } });
        }
    }

    // Message boxes and dialogs the client's code shows while a test runs it.
    public static class Dialogs
    {
        // Runs a click; closes each message box and each dialog of the named forms it shows, and gives back the boxes' texts
        // and the dialogs as they were when shown.
        public static (List<string> boxes, List<object> dialogs) Answering(Action click, Func<Form, object> look = null, params string[] dialogs)
        {
            // Item1 collects message box texts and Item2 collects dialogs. The timer's handler
            // fills both, and the method returns them once click has returned.
            var shown = (new List<string>(), new List<object>());
            // Holds the dialogs found on an earlier tick, so that each is closed one tick after it
            // was first found.
            var seen = new HashSet<Form>();
            // A Windows Forms timer ticks through the UI message loop, so it fires while click
            // runs a modal loop (a message box or ShowDialog). The using disposes it when the
            // method returns.
            using var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The box is matched by its type's name. ToList copies the matches first, because
                // Close changes Application.OpenForms while the loop runs.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    // The text is read before Close.
                    shown.Item1.Add(BoxText(box));
                    box.Close();
                }
                // Only modal forms whose Name was passed in are closed, and a frmRefDataLoad only
                // once Done says its load has finished.
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => dialogs.Contains(f.Name) && f.Modal && Done(f)).ToList())
                {
                    // HashSet.Add is true the first time a dialog is found, so that tick only
                    // records it. It is closed on a later tick, when Add returns false.
                    if (seen.Add(dialog)) continue;   // closed on a later tick, once its Load is through
                    // Without a look function, the dialog's Name is recorded.
                    shown.Item2.Add(look?.Invoke(dialog) ?? dialog.Name);
                    dialog.Close();
                }
            };
            timer.Start();
            // Returns only after each modal window it opened has been closed by the ticks, or was
            // closed by its own code.
            click();
            return shown;
        }

        // The text of a message box (Mono's MessageBoxForm keeps it in its string fields).
        public static string BoxText(Form box) =>
            string.Join(" ", box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(fi => fi.FieldType == typeof(string)).Select(fi => fi.GetValue(box)));

        // The lines of the reference-data load's list; the load works while its window shows and is done when it ends with "Færdig".
        public static List<string> RefDataLines(Form f) =>
            (f.Controls.Find("dgvStatus", true).FirstOrDefault() as DataGridView)?.Rows.Cast<DataGridViewRow>().Select(r => $"{r.Cells[0].Value}").ToList() ?? new List<string>();

        /// <summary>
        /// Every form other than frmRefDataLoad counts as done at once. The load window counts as
        /// done only when a line of its status grid starts with "Færdig".
        /// </summary>
        static bool Done(Form f) => f is not frmRefDataLoad || RefDataLines(f).Any(l => l.StartsWith("Færdig"));
    }

    /// <summary>
    /// Shares the collection with ClientHailTests, which also writes currentlogbook.xml, so the two
    /// never run at the same time.
    /// </summary>
    [Collection("ClientForms")]
    public class ClientFormsTests : IDisposable
    {
        /// <summary>
        /// The namespace of every element in the logbook XML built by Logbook.
        /// </summary>
        static readonly XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own temp folder and data
        /// file.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "elog-forms-" + Guid.NewGuid().ToString("N"));

        public ClientFormsTests()
        {
            Directory.CreateDirectory(folder);
            // Recreates the data folder in case an earlier test removed it. CreateDirectory does
            // nothing when the folder already exists.
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "JALTANIX Elog", "data"));
        }

        /// <summary>
        /// Disposes every open form, so no form or PopupError carries into the next test, and then
        /// removes this test's temp folder.
        /// </summary>
        public void Dispose()
        {
            // ToList copies the list because disposing a form removes it from
            // Application.OpenForms.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// A Jet OLE DB connection to elog.mdb in this test's temp folder. Forms given this model
        /// use that file, not the client's own data file.
        /// </summary>
        Model NewModel() => new Model { connectionString = "Provider = Microsoft.Jet.OLEDB.4.0; Data Source=" + folder + "\\elog.mdb;Persist Security Info=False;" };

        /// <summary>
        /// Single throws when no control, or more than one, has the name, so a wrong name fails the
        /// test at once.
        /// </summary>
        static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>
        /// DoEvents lets Load and the messages queued by Show run before the test reads the
        /// controls.
        /// </summary>
        static T Open<T>(T form) where T : Form
        {
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Looks the form up by its Name among open forms. It gives null when none is open, and the
        /// next use of that null then throws.
        /// </summary>
        static T OpenForm<T>(string name) where T : Form => (T)Application.OpenForms[name];

        [Fact]
        public void HelpPageIsLoadedFromTheHelpFolder_AndAMissingPageIsSaid()
        {
            // The page file name is the topic plus ".rtf". The test writes a minimal RTF page for
            // the topic it asks for.
            Directory.CreateDirectory(FolderInfo.HelpFolder);
            File.WriteAllText(Path.Combine(FolderInfo.HelpFolder, "21. Inspektion.rtf"), @"{\rtf1\ansi Inspektion: udfyld havn og tidspunkt\par}");

            // LoadHelp opens frmHelp itself, so the test finds that form by name.
            HelpSupport.LoadHelp("21. Inspektion");
            frmHelp help = OpenForm<frmHelp>("frmHelp");
            Assert.Contains("Inspektion: udfyld havn og tidspunkt", help.rtfHelp.Text);
            Assert.True(help.rtfHelp.ReadOnly);
            help.Close();

            // The same help form, asked for a topic without a file, shows a Danish "help not
            // found" text that ends with the topic.
            HelpSupport.LoadHelp("Findes ikke");
            Assert.Equal("Hjælp ikke fundet til emnet Findes ikke", OpenForm<frmHelp>("frmHelp").rtfHelp.Text);
        }

        [Fact]
        public void MessagesFromLandAreListedNewestFirst_AndMarkedReadWhenShown()
        {
            var model = NewModel();
            // Two unread messages. The second has the later time, so it should be listed first.
            model.AddNewBesked(new Besked { DatoTid = new DateTime(2024, 6, 1, 8, 0, 0), Afsender = "FMC", Modtager = "OXAB", BeskedTekst = "Husk landingserklæringen", Læst = false, MessageId = 1 });
            model.AddNewBesked(new Besked { DatoTid = new DateTime(2024, 6, 2, 9, 30, 0), Afsender = "FMC", Modtager = "OXAB", BeskedTekst = "Kvoten er opbrugt", Læst = false, MessageId = 2 });

            var form = Open(new frmMessage(model, null));
            var grid = Find<DataGridView>(form, "dgvBeskeder");
            Assert.Equal(new[] { "Kvoten er opbrugt", "Husk landingserklæringen" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["BeskedTekst"].Value));
            // the newest is shown at once, and so read; the other stays unread until it is shown
            Assert.Contains("Kvoten er opbrugt", Find<TextBox>(form, "txBesked").Text);
            // Only the first message stays unread, because showing the newest marked it as read.
            Assert.Equal(new[] { "Husk landingserklæringen" }, model.GetBesked().Where(b => !b.Læst).Select(b => b.BeskedTekst));

            // Moving the current cell to the second row shows its text, which marks it as read as
            // well.
            grid.CurrentCell = grid.Rows[1].Cells[0];
            Assert.Contains("Husk landingserklæringen", Find<TextBox>(form, "txBesked").Text);
            Assert.False(model.ExistUnreadBesked());
        }

        [Fact]
        public void AboutShowsTheProgramVersionAndTheVessel()
        {
            var model = NewModel();
            var form = Open(new frmAbout(model, null));
            // The label's version comes from the same helper the client uses, so the test does not
            // depend on a fixed number.
            Assert.Contains("Version: " + FormSupport.GetAssemblyVersion(), Find<Label>(form, "lbProgram").Text);
            // A new data file has no vessel, so the form shows its "no vessel set up yet" text.
            Assert.Equal("Intet fartøj er sat op endnu", Find<Label>(form, "lbVessel").Text);
            form.Close();

            model.UpdateVessel(new Vessel { FtjID = "HG 264", Nation = "DNK", Navn = "Havørnen", IRCS = "OXAB", EUIdent = "DNK000012345", Telefon = "", Email = "" });
            // A new form reads the vessel just stored. The first form was closed before the
            // update.
            string vessel = Find<Label>(Open(new frmAbout(model, null)), "lbVessel").Text;
            Assert.Contains("Fartøj: Havørnen", vessel);
            Assert.Contains("Kaldesignal: OXAB", vessel);
        }

        [Fact]
        public void GearProblemNeedsItsFields_AndTakesAPositionWestOfGreenwich_AndItsErrorListClosedByItsXShowsAgain()
        {
            var form = Open(new frmGearProblem(NewModel(), null));
            // The lists are filled by hand here, because this data file has no reference data.
            Find<ComboBox>(form, "cbFejl").Items.Add("Tabt redskab");     // as the reference data fills the lists
            Find<ComboBox>(form, "cbRecovery").Items.Add("Forsøgt bjærget");
            Find<ComboBox>(form, "cbFejl").SelectedIndex = 0;
            Find<TextBox>(form, "txAntalEnheder").Text = "2";
            Find<ucDateTime>(form, "ucDateTime1").SetDateTime(new DateTime(2024, 5, 1, 12, 0, 0), false);
            Find<ComboBox>(form, "cbRecovery").SelectedIndex = 1;

            // Every other field is set, so the only errors left are the missing latitude and
            // longitude.
            Find<Button>(form, "btnSave").PerformClick();     // no position
            // A refused save leaves DialogResult at None, so the form stays open.
            Assert.Equal(DialogResult.None, form.DialogResult);
            var errors = OpenForm<PopupError>("PopupError");
            Assert.Equal(new[] { "Bredde mangler udfyldelse!", "Længde mangler udfyldelse!" }, Find<ListBox>(errors, "lstErrors").Items.Cast<string>());
            errors.Close();     // as its X closes it
            Find<Button>(form, "btnSave").PerformClick();
            // The same PopupError instance is visible again after its Close, with exactly the two
            // errors. Adding errors again does not double them up.
            Assert.Equal((true, 2), (errors.Visible, Find<ListBox>(errors, "lstErrors").Items.Count));
            Assert.Single(Application.OpenForms.Cast<Form>().Where(f => f is PopupError));   // one error list, reused

            // A longitude west of Greenwich is passed as a negative decimal.
            Find<ucPosition>(form, "ucPosition1").DecimalPosition(57.5m, -7.25m);
            Find<Button>(form, "btnSave").PerformClick();
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal((57.5m, -7.25m, "Tabt redskab"), (form.Latitude, form.Longitude, form.Problem));
        }

        [Fact]
        public void PositionListShowsThePositionsAroundATime_AndReturnsTheChosenOne_AndTheDriverStatusIsRead()
        {
            // A Model without a connection string uses the client's own data file. That file is
            // what PopupPosition and GpsListSupport read, so its position table is emptied first.
            var model = new Model();
            model.ClearPositionTable();
            var start = new DateTime(2024, 5, 1, 11, 0, 0);
            // Sixty positions, one a minute from 11:00. Minute i has latitude 57 + i/1000, so for
            // example 11:32 has 57.032.
            for (int i = 0; i < 60; i++)
            {
                // Times are stored in UTC and shown in local time.
                var p = new GpsData { ts = start.AddMinutes(i).ToUniversalTime(), sig = "5", speed = "8", course = "270" };
                p.gps.lat = 57m + i / 1000m;
                p.gps.lon = -7.25m;
                model.SynchronizePosition(p);
            }

            // as frmGearProblem asks: 10 positions from the time, and the 10 just before it
            var popup = Open(new PopupPosition(start.AddMinutes(30), DateTime.MinValue, 10));
            var grid = Find<DataGridView>(popup, "dgvPos");
            Assert.Equal(20, grid.Rows.Count);
            // The grid's first cell is the time as a "g" string (short date and time in the
            // current culture), so the expected text is built the same way.
            Assert.Equal(start.AddMinutes(20).ToString("g"), grid.Rows[0].Cells[0].Value);
            // Row 10 is 11:30, the time asked for, and it starts as the current row.
            Assert.Equal(10, grid.CurrentCell.RowIndex);                  // the asked time, marked
            grid.CurrentCell = grid.Rows[12].Cells[0];
            grid.Focus();
            // The key handler is private, so reflection calls it with Enter. This takes the
            // current row, row 12 (11:32), as the choice.
            popup.GetType().GetMethod("dgvPos_KeyUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(popup, new object[] { grid, new KeyEventArgs(Keys.Enter) });
            Assert.Equal((start.AddMinutes(32), 57.032m, -7.25m), (popup.SelectedDateTime, popup.SelectedLatitude, popup.SelectedLongitude));

            // A range from 11:45 to 11:46 returns both ends, so two positions.
            Assert.Equal(new[] { 57.045m, 57.046m }, new GpsListSupport().GetGpsDataDateRange(start.AddMinutes(45), start.AddMinutes(46)).Select(p => p.gps.lat));

            // the satellite driver's status as CommEngine appends it while the client is not running
            string cwd = Directory.GetCurrentDirectory();
            // The working directory moves to the temp folder for the status-file part and is put
            // back in the finally block, even when an assertion fails.
            try
            {
                Directory.SetCurrentDirectory(folder);
                // 999 and the MinValue time are markers, so the test can see whether the call
                // wrote any of these values.
                DateTime signal = DateTime.MinValue; int strength = 0; decimal lat = 999, lon = 999;
                new GpsListSupport().GetSatComStatus(ref signal, ref strength, ref lat, ref lon, Globals.SatComStatusFile);
                // Without a status file the values stay exactly as they were passed in.
                Assert.Equal((DateTime.MinValue, 0, 999m), (signal, strength, lat));   // no file yet
                Directory.CreateDirectory("C:/CEeLog/status");
                // Two appended JSON lines. The later line's signal 3, position 57.01 / -9.5 and
                // time (converted to local time) are the values the read must give.
                File.AppendAllText("C:/CEeLog/status/status.txt",
                    "{\"ts\":\"2024-05-01T10:00:00Z\",\"sig\":\"5\",\"gps\":{\"lat\":57.00000,\"lon\":9.00000},\"speed\":8,\"course\":315}\r\n" +
                    "{\"ts\":\"2024-05-01T10:01:00Z\",\"sig\":\"3\",\"gps\":{\"lat\":57.01000,\"lon\":-9.50000},\"speed\":8,\"course\":315}\r\n");
                new GpsListSupport().GetSatComStatus(ref signal, ref strength, ref lat, ref lon, Globals.SatComStatusFile);
                Assert.Equal((new DateTime(2024, 5, 1, 10, 1, 0, DateTimeKind.Utc).ToLocalTime(), 3, 57.01m, -9.5m), (signal, strength, lat, lon));
            }
            finally { Directory.SetCurrentDirectory(cwd); }
        }

        /// <summary>
        /// A finished logbook with one sent Record whose Departure holds the vessel, the master and
        /// the activity "FIS". The print looks that activity up in the client's data file.
        /// </summary>
        static XElement Logbook(string tripId, string pageNo) =>
            new XElement(ns + "ElectronicLogbook",
                new XElement(ns + "PageNo", pageNo),
                new XElement(ns + "UncefactTripId", tripId),
                new XElement(ns + "Record",
                    new XElement(ns + "SequenceNo", 1),
                    new XElement(ns + "Status", "Sent"),
                    new XElement(ns + "Departure",
                        new XElement(ns + "DateTime", new XElement(ns + "Date", "2024-05-01Z"), new XElement(ns + "Hour", "06"), new XElement(ns + "Minute", "30")),
                        new XElement(ns + "DepartureHarbour", new XElement(ns + "HarbourName", "Hirtshals"), new XElement(ns + "HarbourCode", "DKHIR")),
                        new XElement(ns + "Vessel",
                            new XElement(ns + "VisibleIdentification", "HG 264"), new XElement(ns + "Name", "Havørnen"), new XElement(ns + "FlagState", "DNK"),
                            new XElement(ns + "RadioCallSign", "OXAB"), new XElement(ns + "EuIdent", "DNK000012345"),
                            new XElement(ns + "VesselTelephoneNo", ""), new XElement(ns + "VesselEmail", "")),
                        new XElement(ns + "Master", "Ole Hansen"),
                        new XElement(ns + "MastersAddressStreet", "Havnevej"), new XElement(ns + "MastersAddressHouseNumber", "1"),
                        new XElement(ns + "MastersAddressZipCode", "9850"), new XElement(ns + "MastersAddressCity", "Hirtshals"),
                        new XElement(ns + "AnticipatedActivity", "FIS"))));

        /// <summary>
        /// Writes the "FIS" activity into the client's own data file (a Model with no connection
        /// string), so that printing a logbook can look it up.
        /// </summary>
        static void PrintActivities()
        {
            ClientHome.FishingActivity(new Model());
        }

        [Fact]
        public void FinishedLogbookIsListed_AndShownInTheLogbookViewer()
        {
            PrintActivities();
            // The viewer lists finished logbooks from this folder. The file name carries a time
            // and the page number after the double dashes.
            string file = Path.Combine(FolderInfo.CurrentLogBook, "finishedlogbook--2024-05-03-10-00--4711.xml");
            Logbook("DNK-TRP-4711", "4711").Save(file);
            try
            {
                var form = Open(new frmViewOldLogbooks(NewModel(), null));
                DataGridViewRow row = Find<DataGridView>(form, "dgvLogbooks").Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["TripID"].Value == "DNK-TRP-4711");
                // The page number is shown zero-padded to ten digits: 4711 becomes 0000004711.
                Assert.Equal("0000004711", row.Cells["LogbookNo"].Value);

                // SelectLogbook is private and takes the row index. It opens frmLogbookWebViewer
                // with the printed logbook.
                form.GetType().GetMethod("SelectLogbook", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { row.Index });
                Application.DoEvents();
                // The test reads the page as the viewer's text.
                string page = Find<Microsoft.Web.WebView2.WinForms.WebView2>(OpenForm<frmLogbookWebViewer>("frmLogbookWebViewer"), "webView21").Text;
                Assert.Contains("Fangstrejse DNK-TRP-4711", page);
                Assert.Contains("Fartøj HG 264\r\nFartøjsnavn\tHavørnen", page);
                Assert.Contains("Ole Hansen", page);
                // The text must hold no raw table markup, only the text of the page.
                Assert.DoesNotContain("<td>", page);
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void CurrentLogbookIsMailedAsAnEmlWithTheLogbookAttached()
        {
            PrintActivities();
            // The same current logbook file that ClientHailTests writes. The collection keeps the
            // two classes from running at once.
            string current = Path.Combine(FolderInfo.CurrentLogBook, "currentlogbook.xml");
            Logbook("DNK-TRP-4712", "4712").Save(current);
            string mail = Path.Combine(folder, "mail");
            // With this variable set, the mail is written as an .eml file into this folder, which
            // the assertions then read.
            Environment.SetEnvironmentVariable("ELOG_MAIL_FOLDER", mail);
            try
            {
                FormSupport.SendEmail();
                string eml = File.ReadAllText(Directory.GetFiles(mail, "*.eml").Single());
                // The expected subject is a UTF-8 base64 encoded word, built here from the plain
                // subject text.
                Assert.Contains("Subject: =?utf-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes("Logbog DNK-TRP-4712 fra HG 264")) + "?=", eml);
                Assert.Contains("filename=\"currentlogbook.html\"", eml);
                // Sending also leaves the printed HTML next to the XML in the current logbook
                // folder, and that HTML is the attachment named above.
                Assert.Contains("Fangstrejse DNK-TRP-4712", File.ReadAllText(Path.Combine(FolderInfo.CurrentLogBook, "currentlogbook.html")));
            }
            finally
            {
                // Clearing the variable and deleting the logbook keeps later tests from mailing to
                // this folder or reading this trip.
                Environment.SetEnvironmentVariable("ELOG_MAIL_FOLDER", null);
                File.Delete(current);
            }
        }
    }
}
