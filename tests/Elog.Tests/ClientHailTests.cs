// frmHail through its own buttons and save, under Xvfb: a hail of each family (DNK, NOR, NEAFC, NAFO, EU, control
// number) is written as a Record of currentlogbook.xml with what the declaration grid and the print read of it, and
// opens again for editing (loadSaved/currentSeqNo, as frmStart opens it) with its values; an empty required field is
// refused with PopupError. The hail set-up (which boxes a hail has) is reference data, put in a new data file here.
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
    /// <summary>
    /// In the shared collection with ClientFormsTests, because both write currentlogbook.xml in the
    /// client's current logbook folder.
    /// </summary>
    [Collection("ClientForms")]
    public class ClientHailTests : IDisposable
    {
        static readonly XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
        readonly string folder = Path.Combine(Path.GetTempPath(), "elog-hail-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The same path frmHail saves to. Records reads it back from here.
        /// </summary>
        readonly string logbook = Path.Combine(FolderInfo.CurrentLogBook, "currentlogbook.xml");
        readonly Model model;
        /// <summary>
        /// Tomorrow at 14:30 local time, a time in the future, used as the event time of every
        /// hail.
        /// </summary>
        readonly DateTime when = DateTime.Today.AddDays(1).AddHours(14).AddMinutes(30);

        public ClientHailTests()
        {
            // The current logbook folder may not exist yet in a new client folder.
            Directory.CreateDirectory(folder);
            Directory.CreateDirectory(FolderInfo.CurrentLogBook);
            // The starting logbook holds one Record with a fishing departure. Hails are added
            // after it, so a new hail is always the last Record.
            new XElement(ns + "ElectronicLogbook",
                new XElement(ns + "PageNo", "4711"),
                new XElement(ns + "Record", new XElement(ns + "SequenceNo", 1), new XElement(ns + "Status", "OK"),
                    new XElement(ns + "Departure", new XElement(ns + "AnticipatedActivity", "FIS")))).Save(logbook);

            model = new Model { connectionString = "Provider = Microsoft.Jet.OLEDB.4.0; Data Source=" + folder + "\\elog.mdb;Persist Security Info=False;" };
            // One required (Krav "J") box of the Danish arrival hail for the BCD fishery. The
            // box's XML tag name is the element the saved hail gets.
            DanskMelding dk(string box, int sort, string tag, string header) => new DanskMelding { MeldingsType = "Ankomst", FiskeriType = "Torsk i Østersøen", Box = box, Sortering = sort, Krav = "J", Info = "", TidsKrav = "", TidsKravsBox = "", SorteringMT = 1, KodeMelding = "ARR", KodeFiskeri = "BCD", XmlTagName = tag, BoxOverskrift = header };
            // One required box of a NAT/RFMO hail. NatRfmo is the family the form lists, and
            // ForwardNation is the value written to the saved hail.
            NatRfmoMelding nat(string natRfmo, string fwd, string type, string kode, string box, int sort, string tag) => new NatRfmoMelding { NatRfmo = natRfmo, ForwardNation = fwd, MeldingsType = type, KodeMelding = kode, Box = box, Sortering = sort, Krav = "J", Info = "", TidsKrav = "", TidsKravsBox = "", SorteringMT = 1, XmlTagName = tag, BoxOverskrift = box };
            model.CreateDanishMessageTable();
            // The Danish hail has three boxes: time, port and message type.
            model.SynchronizeDanishMessage(new List<DanskMelding> { dk("DATOTID", 1, "Event1DateTime", "Ankomst"), dk("HAVN", 2, "Harbour", "Havn"), dk("MELDINGSTYPE", 3, "NotificationType", "Meldingstype") });
            model.CreateNatRfmoMessageTable();
            // Norway (FVI) has time and waters. NEAFC (XCE) has time, position and gear. NAFO
            // (ACE) has time and fishing area. EU (COE) has time and position.
            model.SynchronizeNatRfmoMessage(new List<NatRfmoMelding> {
                nat("NOR", "NOR", "Innseiling", "FVI", "DATOTID", 1, "Event1DateTime"), nat("NOR", "NOR", "Innseiling", "FVI", "FARVANDEEZ", 2, "CatchArea"),
                nat("NEAFC", "XNE", "Indsejling", "XCE", "DATOTID", 1, "Event1DateTime"), nat("NEAFC", "XNE", "Indsejling", "XCE", "POSITION", 2, "Position"), nat("NEAFC", "XNE", "Indsejling", "XCE", "REDSKAB", 3, "GearCategory"),
                nat("NAFO", "NAF", "Indsejling", "ACE", "DATOTID", 1, "Event1DateTime"), nat("NAFO", "NAF", "Indsejling", "ACE", "FANGSTOMRÅDE", 2, "FishingArea"),
                nat("EU", "XEU", "Indsejling", "COE", "DATOTID", 1, "Event1DateTime"), nat("EU", "XEU", "Indsejling", "COE", "POSITION", 2, "Position") });
            model.CreateMyHabourTable();
            // The port combo shows these as "name  (code)", as the test's selections below show.
            model.AddMyPorts(new List<Havn> { new Havn { No = 1, LoCode = "DKHIR", Navn = "Hirtshals", ISO3Code = "DNK" }, new Havn { No = 2, LoCode = "DKSKA", Navn = "Skagen", ISO3Code = "DNK" } });
            model.CreateAreasTable();
            // Area IVA is tied to nation NOR below, and NOR is the one EEZ. That is why the
            // Norwegian hail's zone box shows "NOR - Norge".
            model.SynchronizeAreas(new List<Farvande> { new Farvande { Kode = "IVA", Navn = "Nordsøen nord", Type = "F", Sortering = 1 } });
            model.CreateAreasNationTable();
            model.SynchronizeAreasNations(new List<FarvandNation> { new FarvandNation { Farvand = "IVA", Nation = "NOR" } });
            model.CreateEEZTable();
            model.SynchronizeEEZ(new List<EEZ> { new EEZ { Kode = "NOR", Beskrivelse = "Norge" } });
            model.CreateMessageGearsCategoriesTable();
            // The gear combo shows "Trawl", and the hail stores its category number, 2.
            model.SynchronizeMessageGearCategories(new List<HailGearCategory> { new HailGearCategory { Kategori = 2, Tekst = "Trawl" } });
            model.CreateHailAreasTable();
            model.SynchronizeHailAreas(new List<HailAreas> { new HailAreas { Kode = "3M", Beskrivelse = "Flemish Cap" } });
        }

        /// <summary>
        /// Disposes the forms, then deletes the logbook, so the next test starts from the
        /// constructor's single Record.
        /// </summary>
        public void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
            File.Delete(logbook);
            Directory.Delete(folder, true);
        }

        static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();
        /// <summary>
        /// DoEvents lets the work queued by the click run before the test goes on.
        /// </summary>
        static void Click(Form form, string button) { Find<Button>(form, button).PerformClick(); Application.DoEvents(); }

        // As frmStart opens it: new, or a saved hail to edit
        frmHail Hail(string seqNo = null)
        {
            // Both properties are set before Show, so the form's Load sees whether it is to open
            // the saved hail with that sequence number.
            var f = new frmHail(model, null) { loadSaved = seqNo != null, currentSeqNo = seqNo };
            f.Show();
            Application.DoEvents();
            return f;
        }

        // A hail of a NAT/RFMO family: its button, its message type, the time
        frmHail Rfmo(string button, string type, string natRfmo = null)
        {
            var f = Hail();
            Click(f, button);
            if (natRfmo != null)
                Find<ListBox>(f, "lbNatRfmo").SelectedItem = natRfmo;
            Find<ListBox>(f, "lbRfmoMelding").SelectedItem = type;
            Find<ucDateTime>(f, "ucDateTimeDatoTid").SetDateTime(when);
            return f;
        }

        /// <summary>
        /// Parses the file each time, so the result shows what the last save wrote.
        /// </summary>
        List<XElement> Records() => XElement.Parse(File.ReadAllText(logbook)).Elements(ns + "Record").ToList();

        // The saved hail as the declaration grid reads it: its family, type, event time (UTC) and state
        XElement Saved(string forwardNation, string type)
        {
            // The newest hail is the last Record, or the edited one when a save replaced it in
            // place.
            XElement rec = Records().Last();
            XElement hail = rec.Element(ns + "HailMessage");
            // Each saved hail has the family, its type code and the status "Inserted".
            Assert.Equal((forwardNation, type, "Inserted"), ((string)hail.Element(ns + "ForwardNation"), (string)hail.Element(ns + "HailMessageType"), (string)rec.Element(ns + "Status")));
            // A control-number hail has no type or event time, so this check is skipped for it.
            if (type != null)
            {
                XElement e1 = hail.Element(ns + "Event1DateTime");
                // The event time is stored in UTC: the date as yyyy-MM-dd plus "Z", and the hour
                // and minute without leading zeros. For example, 14:30 at UTC+2 is stored as Hour
                // "12" and Minute "30".
                DateTime utc = when.ToUniversalTime();
                Assert.Equal((utc.ToString("yyyy-MM-dd") + "Z", utc.Hour.ToString(), utc.Minute.ToString()), ((string)e1.Element(ns + "Date"), (string)e1.Element(ns + "Hour"), (string)e1.Element(ns + "Minute")));
            }
            Assert.NotNull(hail.Element(ns + "CreationDateTime"));
            // For other families, the type code maps back through the reference data to its
            // message type name.
            if (forwardNation != "DNK")
                Assert.Equal(type == "FVI" ? "Innseiling" : "Indsejling", model.GetSelectedNatRfmoHails(forwardNation, type)[0].MeldingsType);
            return hail;
        }

        [Fact]
        public void HailOfEachFamilyIsWrittenToTheLogbook_AndReopensWithItsValues()
        {
            // Danish: message and fishery, time, port, final
            var f = Hail();
            Click(f, "btnDansk");
            Find<ListBox>(f, "lbDanskMelding").SelectedItem = "Ankomst";
            Find<ListBox>(f, "lbDanskFiskeri").SelectedItem = "Torsk i Østersøen";
            Find<ucDateTime>(f, "ucDateTimeDatoTid").SetDateTime(when);
            Find<ComboBox>(f, "cbHavn").SelectedItem = "Hirtshals  (DKHIR)";
            Click(f, "btnSave");
            // A successful save disposes the form.
            Assert.True(f.IsDisposed);
            XElement hail = Saved("DNK", "ARR");
            // The fishery is stored by its code, and the notification is stored as FINAL, which
            // the final radio button gives.
            Assert.Equal(("BCD", "FINAL", "DKHIR", "Hirtshals", "DNK"), ((string)hail.Element(ns + "FisheryType"), (string)hail.Element(ns + "NotificationType"),
                (string)hail.Element(ns + "Harbour").Element(ns + "HarbourCode"), (string)hail.Element(ns + "Harbour").Element(ns + "HarbourName"), (string)hail.Element(ns + "Harbour").Element(ns + "NationCode")));
            Assert.Equal("Torsk i Østersøen", model.GetSelectedDanishHails("ARR", "BCD")[0].FiskeriType);
            string dnk = (string)Records().Last().Element(ns + "SequenceNo");

            // Opening the saved hail by its sequence number fills the form with its values again,
            // and the final radio button is checked.
            f = Hail(dnk);
            Assert.Equal(("Ankomst", "Torsk i Østersøen", "Hirtshals  (DKHIR)", when, true), (Find<ListBox>(f, "lbDanskMelding").Text, Find<ListBox>(f, "lbDanskFiskeri").Text,
                Find<ComboBox>(f, "cbHavn").Text, Find<ucDateTime>(f, "ucDateTimeDatoTid").CombinedDateTime(), Find<RadioButton>(f, "rbMeldingEndelig").Checked));
            Find<ComboBox>(f, "cbHavn").SelectedItem = "Skagen  (DKSKA)";      // edited in place: not sent yet
            Click(f, "btnSave");
            // Still two records: the Danish hail was replaced in place, not added as a new one.
            Assert.Equal(2, Records().Count);
            Assert.Equal("DKSKA", (string)Saved("DNK", "ARR").Element(ns + "Harbour").Element(ns + "HarbourCode"));

            // Norwegian: waters and economic zone
            f = Rfmo("btnNorsk", "Innseiling");
            Find<ComboBox>(Find<GroupBox>(f, "gbFarvand"), "cbFarvand").SelectedItem = "IVA - Nordsøen nord";
            Click(f, "btnSave");
            hail = Saved("NOR", "FVI");
            // The waters are stored as the area code with its nation, and the operation as
            // "Create".
            Assert.Equal(("IVA", "NOR", "Create"), ((string)hail.Element(ns + "CatchArea").Element(ns + "CatchAreaName"), (string)hail.Element(ns + "CatchArea").Element(ns + "NationCode"), (string)hail.Element(ns + "Operation")));
            Assert.NotEqual("FIS", (string)hail.Element(ns + "Activity"));    // the grid shows a Norwegian hail by its Activity; FIS is a catch
            f = Hail((string)Records().Last().Element(ns + "SequenceNo"));
            // The reopened Norwegian hail shows the waters, the zone tied to them and the same
            // event time.
            Assert.Equal(("Innseiling", "IVA - Nordsøen nord", "NOR - Norge", when), (Find<ListBox>(f, "lbRfmoMelding").Text, Find<ComboBox>(Find<GroupBox>(f, "gbFarvand"), "cbFarvand").Text, Find<ComboBox>(Find<GroupBox>(f, "gbFarvand"), "cbEez").Text, Find<ucDateTime>(f, "ucDateTimeDatoTid").CombinedDateTime()));
            f.Close();

            // NEAFC: position and gear
            f = Rfmo("btnNeafc", "Indsejling");
            Find<ucPosition>(f, "ucPosition1").DecimalPosition(62.5m, -5.25m);
            Find<ComboBox>(f, "cbRedskab").SelectedItem = "Trawl";
            Click(f, "btnSave");
            hail = Saved("XNE", "XCE");
            // The position is written as plain decimal strings, and the gear as its category
            // number.
            Assert.Equal(("62.5", "-5.25", "2"), ((string)hail.Element(ns + "Position").Element(ns + "Latitude"), (string)hail.Element(ns + "Position").Element(ns + "Longitude"), (string)hail.Element(ns + "GearCategory")));
            f = Hail((string)Records().Last().Element(ns + "SequenceNo"));
            // The reopened hail gives back the same decimals and the gear text.
            Assert.Equal((62.5m, -5.25m, "Trawl"), (Find<ucPosition>(f, "ucPosition1").LatitudeDecimalDegree, Find<ucPosition>(f, "ucPosition1").LongitudeDecimalDegree, Find<ComboBox>(f, "cbRedskab").Text));
            f.Close();

            // NAFO: fishing area
            f = Rfmo("btnNafo", "Indsejling");
            Find<ComboBox>(f, "cbFangstOmråde").SelectedItem = "3M - Flemish Cap";
            Click(f, "btnSave");
            Assert.Equal("3M", (string)Saved("NAF", "ACE").Element(ns + "FishingArea"));
            f = Hail((string)Records().Last().Element(ns + "SequenceNo"));
            Assert.Equal("3M - Flemish Cap", Find<ComboBox>(f, "cbFangstOmråde").Text);
            f.Close();

            // EU effort area (its own button is hidden: chosen among the other NAT/RFMO hails); reopened, it saves again
            f = Rfmo("btnAndre", "Indsejling", "EU");
            Find<ucPosition>(f, "ucPosition1").DecimalPosition(56m, 7.5m);
            Click(f, "btnSave");
            Assert.Equal("56", (string)Saved("XEU", "COE").Element(ns + "Position").Element(ns + "Latitude"));
            string eu = (string)Records().Last().Element(ns + "SequenceNo");
            f = Hail(eu);
            Assert.Equal(56m, Find<ucPosition>(f, "ucPosition1").LatitudeDecimalDegree);
            Find<ucPosition>(f, "ucPosition1").DecimalPosition(56.25m, 7.5m);
            Click(f, "btnSave");
            Assert.True(f.IsDisposed);
            // Only one record has that sequence number, and it holds the new latitude, so the EU
            // hail was saved over itself.
            Assert.Equal("56.25", (string)Records().Single(r => (string)r.Element(ns + "SequenceNo") == eu).Descendants(ns + "Latitude").Single());

            // Control number, with its comment
            f = Hail();
            Click(f, "btnKontrolNummer");
            Find<TextBox>(f, "txKontrolNummer").Text = "123456";
            Find<TextBox>(f, "txComment").Text = "Kontrol ved kaj";
            Click(f, "btnSave");
            // A control-number hail is stored under "DNK" with no message type.
            hail = Saved("DNK", null);
            Assert.Equal(("123456", "Kontrol ved kaj"), ((string)hail.Element(ns + "ControlNo"), (string)hail.Element(ns + "Comment")));
            f = Hail((string)Records().Last().Element(ns + "SequenceNo"));
            Assert.Equal(("123456", "Kontrol ved kaj"), (Find<TextBox>(f, "txKontrolNummer").Text, Find<TextBox>(f, "txComment").Text));
            // Seven records: the starting one, plus the Danish, Norwegian, NEAFC, NAFO, EU and
            // control-number hails. The two edits replaced records rather than adding new ones.
            Assert.Equal(7, Records().Count);
        }

        [Fact]
        public void EmptyRequiredFieldIsRefusedWithPopupError()
        {
            // Reads the lines of the open PopupError. Each check below expects exactly the lines
            // of one refusal.
            List<string> Errors() => Find<ListBox>((Form)Application.OpenForms["PopupError"], "lstErrors").Items.Cast<string>().ToList();

            var f = Hail();
            Click(f, "btnDansk");
            Find<ListBox>(f, "lbDanskMelding").SelectedItem = "Ankomst";
            Find<ListBox>(f, "lbDanskFiskeri").SelectedItem = "Torsk i Østersøen";
            Find<ucDateTime>(f, "ucDateTimeDatoTid").SetDateTime(when);
            // The port is left empty. It is the one required Danish box not set.
            Click(f, "btnSave");                                            // no port
            // The refused save leaves the form open.
            Assert.False(f.IsDisposed);
            Assert.Equal(new[] { "Havn skal udfyldes", "Der er en eller flere fejl eller mangler !" }, Errors());
            f.Close();

            // The Norwegian waters are left empty.
            f = Rfmo("btnNorsk", "Innseiling");                             // no waters
            Click(f, "btnSave");
            Assert.Equal(new[] { "Ikke alle data er udfyldt" }, Errors());
            f.Close();

            f = Hail();
            Click(f, "btnKontrolNummer");
            // The comment is left empty. The control-number hail needs both fields.
            Find<TextBox>(f, "txKontrolNummer").Text = "123456";           // no comment
            Click(f, "btnSave");
            Assert.Equal(new[] { "Både Kontrolnummer- og Bemærkningsfelt skal være udfyldt !" }, Errors());
            // None of the refused hails was written. Only the starting record remains.
            Assert.Single(Records());
        }
    }
}
