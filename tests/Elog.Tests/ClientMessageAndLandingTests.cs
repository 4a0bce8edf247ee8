// The standard message and the landing declaration (LERK), each through its own form and save, under Xvfb: the standard
// message becomes a record of currentlogbook.xml as PopupDeclaration and LogbookPrintHelper read it, and is edited from
// the declaration list; the landing declaration of a finished logbook is written into its draft
// logbookandlandingdraft--....xml as the print and the receipt handler (frmStart) read it. The forms' model is a new
// data file; what LogbookPrintHelper and AktivitetLerkTilladt read comes from the client's own data file under the
// test HOME, so this class runs in the "ClientForms" collection, each test from a clean logbook folder.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Elog;
using Elog.Classes;
using Xunit;

namespace Elog.Tests
{
    [Collection("ClientForms")]
    public class ClientMessageAndLandingTests : IDisposable
    {
        /// <summary>
        /// Namespace of the logbook XML. Every element these tests build or query must carry it, or
        /// Element and Descendants lookups find nothing.
        /// </summary>
        static readonly XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own GUID-named folder
        /// and therefore a fresh data file.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "elog-forms-" + Guid.NewGuid().ToString("N"));
        readonly Model model;

        /// <summary>
        /// The shared logbook folder is emptied before each test. Otherwise a currentlogbook.xml,
        /// finished logbook or draft left by another test in the collection would be read by the
        /// forms and the XML helper.
        /// </summary>
        public ClientMessageAndLandingTests()
        {
            Directory.CreateDirectory(folder);
            Directory.CreateDirectory(FolderInfo.DataFolder);
            foreach (string f in Directory.GetFiles(FolderInfo.CurrentLogBook)) File.Delete(f);
            // Points the forms' Model at elog.mdb inside this test's temp folder. The print and
            // AktivitetLerkTilladt still read the client's own data file, which is filled
            // separately by ClientReferenceData.
            model = new Model { connectionString = "Provider = Microsoft.Jet.OLEDB.4.0; Data Source=" + folder + "\\elog.mdb;Persist Security Info=False;" };
        }

        /// <summary>
        /// Disposes every open form, including the error popups that Errors looks up by owner, then
        /// clears the logbook folder and deletes the temp folder recursively.
        /// </summary>
        public void Dispose()
        {
            // Snapshots OpenForms with ToList, because disposing a form removes it from
            // Application.OpenForms, and changing a collection while enumerating it throws.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
            foreach (string f in Directory.GetFiles(FolderInfo.CurrentLogBook)) File.Delete(f);
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Searches all child controls recursively by name. Single throws when there are none or
        /// several, so a renamed or duplicated control fails the test at once.
        /// </summary>
        static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>
        /// Show runs the form's Load. DoEvents then pumps the messages queued while showing, such
        /// as the Shown event, so the controls are filled before the test reads them.
        /// </summary>
        static T Open<T>(T form) where T : Form
        {
            form.Show();
            Application.DoEvents();
            return form;
        }

        // the error list the form shows beside itself
        static string[] Errors(Form owner) => Find<ListBox>(Application.OpenForms.OfType<PopupError>().Single(p => p.Owner == owner), "lstErrors").Items.Cast<string>().ToArray();

        /// <summary>
        /// The departure has SequenceNo 0 and status OK. The next record a form appends is
        /// therefore numbered 1, which the standard message test reads back as record "1".
        /// </summary>
        static XElement Departure() =>
            new XElement(ns + "Record",
                new XElement(ns + "SequenceNo", 0),
                new XElement(ns + "Status", "OK"),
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
                    new XElement(ns + "AnticipatedActivity", "FIS")));

        /// <summary>
        /// Builds one DetailCollection with a single Detail, on page 4711 to match the finished
        /// logbook. Of the three built below, the two with action "LAN" become grid rows, while the
        /// "ONB" mackerel does not.
        /// </summary>
        static XElement Landed(string area, string eez, string species, string kg, string property, string action) =>
            new XElement(ns + "DetailCollection",
                new XElement(ns + "PageNo", "4711"), new XElement(ns + "ActionType", action),
                new XElement(ns + "CatchArea", new XElement(ns + "CatchAreaName", area), new XElement(ns + "NationCode", eez)),
                new XElement(ns + "Detail", new XElement(ns + "SpeciesCode", species), new XElement(ns + "Weight", kg), new XElement(ns + "CatchProperty", property)));

        // The client's own data file, as the print and AktivitetLerkTilladt open it.
        static void ClientReferenceData()
        {
            // A Model with no connectionString set opens the client's own data file rather than
            // the temp one. That file is the one the print and AktivitetLerkTilladt consult.
            var client = new Model();
            ClientHome.FishingActivity(client);
            Presentations(client);
        }

        /// <summary>
        /// Fills two states and two preservations into whichever data file the given model uses.
        /// The grid cells below are set to their "code - text" forms, such as "GUT - Renset", and
        /// the print shows the same text.
        /// </summary>
        static void Presentations(Model m)
        {
            m.CreatePresentationTable();
            m.SynchronizePresentation(new List<LandingsTilstand> { new LandingsTilstand { Kode = "WHL", Tekst = "Hel", Beskrivelse = "Hel fisk", Sortering = 1 }, new LandingsTilstand { Kode = "GUT", Tekst = "Renset", Beskrivelse = "Renset", Sortering = 2 } });
            m.CreatePreservationTable();
            m.SynchronizePreservation(new List<Konservering> { new Konservering { Kode = "FRE", Tekst = "Fersk" }, new Konservering { Kode = "FRO", Tekst = "Frossen" } });
        }

        /// <summary>
        /// The form's combos are filled from the tables created here. cbBesked lists "01" and "02"
        /// in that order, and the only area and zone are 3AN and DNK.
        /// </summary>
        [Fact]
        public void StandardMessageIsWrittenToTheLogbook_AsTheDeclarationListReadsIt_AndASentOneIsReplacedWhenEdited()
        {
            model.CreateStandardMessageTable();
            model.SynchronizeStandardMessage(new List<StandardBesked> { new StandardBesked { Kode = "01", Beskrivelse = "Ingen fangst" }, new StandardBesked { Kode = "02", Beskrivelse = "Dårligt vejr" } });
            model.CreateMyAreasTable();
            model.AddMyAreas(new List<Farvande> { new Farvande { Kode = "3AN", Navn = "Skagerrak", Type = "ICES", Sortering = 1 } });
            model.CreateMyEEZTable();
            model.AddMyEEZs(new List<EEZ> { new EEZ { Kode = "DNK", Beskrivelse = "Danmark" } });
            model.CreateAreasTable();
            model.SynchronizeAreas(new List<Farvande> { new Farvande { Kode = "3AN", Navn = "Skagerrak", Type = "ICES", Sortering = 1 } });
            model.CreateEEZTable();
            // Page 4712 with only the departure, saved as currentlogbook.xml, which is where
            // frmStandardMessage appends and LogbookXmlHelper.Connect reads by default.
            new XElement(ns + "ElectronicLogbook", new XElement(ns + "PageNo", "4712"), new XElement(ns + "UncefactTripId", "DNK-TRP-4712"), Departure())
                .Save(Path.Combine(FolderInfo.CurrentLogBook, "currentlogbook.xml"));

            // nothing chosen: refused, nothing written
            var form = Open(new frmStandardMessage(model, null));
            // Clicking save with nothing filled in yields five errors, one per required field, in
            // the order the form checks them.
            Find<Button>(form, "btnSave").PerformClick();
            Assert.Equal(new[] { "Standard besked mangler udfyldelse!", "Dato/tid mangler udfyldelse!", "Position mangler udfyldelse!", "Farvand mangler udfyldelse!", "Økonomisk zone mangler udfyldelse!" }, Errors(form));
            // Still only the departure record, so a refused save appends nothing.
            Assert.Single(LogbookXmlHelper.Connect().Elements(ns + "Record"));

            // Index 1 is the second synchronized message, "02", which is why the saved record
            // holds "02".
            Find<ComboBox>(form, "cbBesked").SelectedIndex = 1;
            Find<ucDateTime>(form, "ucDateTime1").SetDateTime(new DateTime(2024, 5, 2, 14, 30, 0));
            Find<ucPosition>(form, "ucPosition1").DecimalPosition(57.5m, 9.25m);
            Find<ComboBox>(form, "cbFarvand").SelectedIndex = 0;
            Find<ComboBox>(form, "cbEez").SelectedIndex = 0;
            Find<TextBox>(form, "txNotes").Text = "Storm fra vest";
            Find<Button>(form, "btnSave").PerformClick();
            // A successful save closes and disposes the form.
            Assert.True(form.IsDisposed);

            // Departure is 0, so the standard message becomes SequenceNo 1.
            XElement record = LogbookXmlHelper.GetRecordWithSequenceNo("1");
            Assert.Equal(("Inserted", "02"), (record.Element(ns + "Status").Value, record.Descendants(ns + "StandardMessageType").Single().Value));
            // The print helper reads the Date/Hour/Minute written by the form back as 2024-05-02
            // 14:30, so writer and reader agree on the format.
            Assert.Equal(new DateTime(2024, 5, 2, 14, 30, 0), new LogbookPrintHelper().DateTimeHandler(record, "DateTime"));
            // SQL gives the popup the forms' data file, from which it resolves area code 3AN to
            // "3AN - Skagerrak" in the body text.
            var popup = Open(new PopupDeclaration(0, 0, 1, RecordTypes.StandardMessage, null) { SQL = model });
            string shown = Find<TextBox>(popup, "txBody").Text;
            Assert.Contains("Farvand:\t\t3AN - Skagerrak", shown);
            Assert.Contains("Kommentar:\t\tStorm fra vest", shown);

            // received by land, then edited from the declaration list: the sent record stays, a new one replaces it
            XElement lb = LogbookXmlHelper.Connect();
            // The status is changed in the loaded tree and then saved back. The form only offers
            // the replace path once the record is no longer "Inserted".
            LogbookXmlHelper.GetRecordWithSequenceNo("1", lb, ns).Element(ns + "Status").Value = "OK";
            LogbookXmlHelper.SaveLogBookXml(lb);
            // loadSaved with SequenceNoFromOutside "1" makes the form load record 1 into its
            // controls instead of starting empty.
            form = Open(new frmStandardMessage(model, null) { loadSaved = true, SequenceNoFromOutside = "1" });
            Assert.Equal(("02 - Dårligt vejr", 57.5m, "Storm fra vest"), (Find<ComboBox>(form, "cbBesked").Text, Find<ucPosition>(form, "ucPosition1").LatitudeDecimalDegree, Find<TextBox>(form, "txNotes").Text));
            // Index 0 switches the message to "01", so the replacement differs from the original.
            Find<ComboBox>(form, "cbBesked").SelectedIndex = 0;
            Find<Button>(form, "btnSave").PerformClick();

            // Record 1 keeps its "02" and gains ReplacedBySequenceNo 2. The replacement is
            // appended as 2, after the highest number 1.
            Assert.Equal(("02", "2"), (LogbookXmlHelper.GetRecordWithSequenceNo("1").Descendants(ns + "StandardMessageType").Single().Value, LogbookXmlHelper.GetRecordWithSequenceNo("1").Element(ns + "ReplacedBySequenceNo").Value));
            XElement replacement = LogbookXmlHelper.GetRecordWithSequenceNo("2");
            // The new record starts as "Inserted" with the chosen "01" and points back through
            // ReplacesSequenceNo 1.
            Assert.Equal(("Inserted", "01", "1"), (replacement.Element(ns + "Status").Value, replacement.Descendants(ns + "StandardMessageType").Single().Value, replacement.Element(ns + "ReplacesSequenceNo").Value));
        }

        [Fact]
        public void LandingDeclarationIsWrittenToTheDraftOfTheFinishedLogbook_AsPrintAndReceiptReadIt_AndNeedsItsFields()
        {
            // The print and the check for whether a landing declaration is allowed read the
            // client's own file, so the reference data goes there. Presentations on the forms'
            // model fills the grid's combos.
            ClientReferenceData();
            Presentations(model);
            model.CreateMyHabourTable();
            model.AddMyPorts(new List<Havn> { new Havn { No = 1, LoCode = "DKHIR", Navn = "Hirtshals", ISO3Code = "DNK" } });
            model.CreateMyBuyerTable();
            model.AddMyBuyers(new List<Opkoeber> { new Opkoeber { No = "1001", Navn = "Hirtshals Fiskeauktion", CvrNo = "12345678", ISO3Code = "DNK" } });
            // Arrival is SequenceNo 1, so the declaration becomes 2. The file name's date and page
            // part, "2024-05-03-10-00--4711", reappears in the draft's name.
            new XElement(ns + "ElectronicLogbook", new XElement(ns + "PageNo", "4711"), new XElement(ns + "UncefactTripId", "DNK-TRP-4711"), Departure(),
                new XElement(ns + "Record", new XElement(ns + "SequenceNo", 1), new XElement(ns + "Status", "OK"),
                    new XElement(ns + "Arrival",
                        new XElement(ns + "DateTime", new XElement(ns + "Date", "2024-05-03Z"), new XElement(ns + "Hour", "08"), new XElement(ns + "Minute", "15")),
                        new XElement(ns + "ArrivalHarbour", new XElement(ns + "HarbourName", "Hirtshals"), new XElement(ns + "HarbourCode", "DKHIR")),
                        Landed("3AN", "DNK", "COD", "1250.5", "LSC", "LAN"), Landed("3AN", "DNK", "HER", "300", "BMS", "LAN"), Landed("4A", "NOR", "MAC", "80", "LSC", "ONB"))))
                .Save(Path.Combine(FolderInfo.CurrentLogBook, "finishedlogbook--2024-05-03-10-00--4711.xml"));

            // the landed catch of the arrival, with its harbour; presentation, preservation and buyer are the skipper's
            var form = Open(new frmLandingDeclaration(model, null));
            var grid = Find<DataGridView>(form, "dgvLanding");
            // The logbook is offered as its page number padded with zeros to ten digits, two
            // spaces, then the trip id.
            Assert.Equal("0000004711  DNK-TRP-4711", Find<ComboBox>(form, "cbLogbook").Text);
            // Only the two "LAN" collections appear, as rows. Kg shows with a comma (1250,5)
            // although the XML holds 1250.5, and the BMS column is filled only for the BMS catch.
            Assert.Equal(new[] { "3AN/DNK COD 1250,5 ", "3AN/DNK HER 300 BMS" }, grid.Rows.Cast<DataGridViewRow>().Select(r => $"{r.Cells["FvdEez"].Value} {r.Cells["Art"].Value} {r.Cells["Kg"].Value} {r.Cells["BMS"].Value}"));
            // The harbour is taken from the arrival's HarbourCode DKHIR and matched against my
            // ports.
            Assert.Equal("Hirtshals  (DKHIR)", Find<ComboBox>(form, "cbHavn").Text);
            grid.Rows[0].Cells["Tilstand"].Value = "GUT - Renset";
            grid.Rows[0].Cells["Konservering"].Value = "FRE - Fersk";
            grid.Rows[1].Cells["Konservering"].Value = "FRO - Frossen";
            // Row 0 is complete, but row 1 has no state and no buyer is ticked. The save is
            // refused with both errors, and the row error is prefixed by species and area/zone.
            Find<Button>(form, "btnSave").PerformClick();
            Assert.Equal(new[] { "Opkøber mangler udfyldelse!", "HER 3AN/DNK: Tilstand mangler udfyldelse!" }, Errors(form));
            // A refused save writes no draft.
            Assert.Empty(Directory.GetFiles(FolderInfo.CurrentLogBook, "logbookandlandingdraft*.xml"));

            grid.Rows[1].Cells["Tilstand"].Value = "WHL - Hel";
            grid.Rows[1].Cells["Stk"].Value = "12";
            Find<CheckedListBox>(form, "clbBuyers").SetItemChecked(0, true);
            Find<Button>(form, "btnSave").PerformClick();
            // With state, piece count and a buyer set, the save succeeds and disposes the form.
            Assert.True(form.IsDisposed);

            // the draft as frmStart's receipt handler finds it: its search, the logbook's page number, the record to acknowledge
            string draft = Directory.GetFiles(FolderInfo.CurrentLogBook, "logbookandlandingdraft*.xml").Single();
            // The draft name is the finished logbook's name with its prefix swapped, and the date
            // and page are kept.
            Assert.Equal("logbookandlandingdraft--2024-05-03-10-00--4711.xml", Path.GetFileName(draft));
            XElement xml = LogbookXmlHelper.Connect(Path.GetFileName(draft));
            Assert.Equal("4711", xml.Descendants(ns + "PageNo").First().Value);
            // The declaration is appended after the arrival, so it is the last record, numbered 2
            // and "Inserted".
            XElement lerk = xml.Elements(ns + "Record").Last();
            Assert.Equal(("2", "Inserted"), (lerk.Element(ns + "SequenceNo").Value, lerk.Element(ns + "Status").Value));
            // Only Details directly under a DetailCollection are compared. Weight is written with
            // a point, and each row's chosen state and preservation codes sit beside the catch
            // property from the arrival.
            Assert.Equal(new[] { "COD 1250.5 LSC GUT FRE", "HER 300 BMS WHL FRO" }, lerk.Descendants(ns + "Detail").Where(d => d.Parent.Name == ns + "DetailCollection")
                .Select(d => string.Join(" ", new[] { "SpeciesCode", "Weight", "CatchProperty", "Presentation", "Preservation" }.Select(n => d.Element(ns + n).Value))));

            // and as the print shows it
            string page = new LogbookPrintHelper().CreateLogbook("DNK", Path.GetFileName(draft));
            Assert.Contains("Landingserklæring", page);
            Assert.Contains("GUT - Renset", page);
            Assert.Contains("HER", page);
            Assert.Contains("Hirtshals Fiskeauktion", page);

            // reopened, the draft is shown as saved; once it is on its way the logbook is no longer offered
            form = Open(new frmLandingDeclaration(model, null));
            // Reopening reads the saved draft back: the piece count 12 on the herring row and the
            // one ticked buyer.
            Assert.Equal(("12", 1), (Find<DataGridView>(form, "dgvLanding").Rows[1].Cells["Stk"].Value, Find<CheckedListBox>(form, "clbBuyers").CheckedItems.Count));
            form.Close();
            // The status is changed on the tree loaded from the draft and saved under the same
            // name, so the declaration counts as being on its way.
            lerk.Element(ns + "Status").Value = "InOutbox";
            LogbookXmlHelper.SaveLogBookXmlAs(Path.GetFileName(draft), xml);
            form = Open(new frmLandingDeclaration(model, null));
            Find<Button>(form, "btnSave").PerformClick();
            // With the only finished logbook's declaration in the outbox, none is offered, and
            // saving reports that.
            Assert.Equal(new[] { "Ingen afsluttet logbog mangler landingserklæring!" }, Errors(form));
        }
    }
}
