// The client's data layer (001 Model on the OleDb stand-in) and its logbook XML helper. Each test works
// on a new data file in its own temp folder, named as the client names it (folder + "\\elog.mdb"):
// FolderInfo roots at $HOME (test.runsettings gives the test host its own); the data files are set by Model.connectionString.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Elog;
using Elog.Classes;
using ElogSupport.Services.Utility;
using Xunit;

namespace Elog.Tests
{
    /// <summary>
    /// Each test gets a new instance with its own GUID folder, and Dispose deletes it recursively
    /// along with the data file.
    /// </summary>
    public class ClientModelTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "elog-client-" + Guid.NewGuid().ToString("N"));

        public ClientModelTests() => Directory.CreateDirectory(folder);

        public void Dispose() => Directory.Delete(folder, true);

        /// <summary>
        /// Each call gives a Model on the same elog.mdb in this test's folder, so a second model
        /// would see the first one's data.
        /// </summary>
        Model NewModel() => new Model { connectionString = "Provider = Microsoft.Jet.OLEDB.4.0; Data Source=" + folder + "\\elog.mdb;Persist Security Info=False;" };

        [Fact]
        public void DataFileIsMadeFromTheShippedSchemaInTheDataFolder()
        {
            var model = NewModel();
            // An empty data file returns "" rather than null when no arrival has been recorded.
            Assert.Equal("", model.GetLastArrival());
            model.AddOrUpdateLastArrival("DKHIR");
            model.AddOrUpdateLastArrival("DKSKA");   // COUNT(*) comes back as Int32: the second call updates
            Assert.Equal("DKSKA", model.GetLastArrival());
            // The file did not exist before the first call; using the model created it.
            Assert.True(File.Exists(Path.Combine(folder, "elog.mdb")));
            // RefDataCatalog exists in a new file, while an unknown table name is reported as not
            // found.
            Assert.False(model.TableNotFound("RefDataCatalog"));
            Assert.True(model.TableNotFound("Ref_Nothing"));
        }

        [Fact]
        public void ReferenceTablesAreCreatedAndLoaded_AndMyListsAddAndRemove()
        {
            var model = NewModel();
            // Both species tables are created before loading, because GetReferenceData fills a
            // table that must already exist.
            model.CreateSpeciesTable();
            model.CreateMySpeciesTable();
            // the species table as land sends it (the land server stand-in's sample), in the client's data folder
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "JALTANIX Elog", "data"));
            File.Copy(Path.Combine(CommEngineFixture.LandServerData, "data", "Art.xml"),
                      Path.Combine(FolderInfo.DataFolder, "Art.xml"), true);
            model.GetReferenceData("Ref_Art");
            // The table name and version are read from the copied file itself: "Art", version 1.
            model.GetTableIdAndVersion(Path.Combine(FolderInfo.DataFolder, "Art.xml"), out string table, out int version);
            Assert.Equal(("Art", 1), (table, version));

            List<Art> all = model.GetAllSpecies();
            Assert.Equal(new[] { "COD", "HER", "MUS", "PLE" }, all.Select(a => a.FAOKode).OrderBy(k => k));
            // Of the four sample species only MUS, checked here, has ToSkalledeBloeddyr set.
            Assert.True(all.Single(a => a.FAOKode == "MUS").ToSkalledeBloeddyr);

            // Each loaded species is copied into a chosen MineArt. All four are added, and the
            // name comes from the reference data.
            Assert.True(model.AddMySpecies(all.Select(a => new MineArt { Valgt = true, FAOKode = a.FAOKode, ArtsNavn = a.ArtsNavn, DNKKode = a.DNKKode }).ToList()));
            Assert.Equal(4, model.GetMySpecies().Count);
            Assert.Equal("Blåmusling", model.GetMySpecies().Single(a => a.FAOKode == "MUS").ArtsNavn);
            // Removal is by FAO code, leaving three.
            model.DeleteFromMySpecies("COD");
            Assert.Equal(new[] { "HER", "MUS", "PLE" }, model.GetMySpecies().Select(a => a.FAOKode).OrderBy(k => k));

            // ports: my ports are kept per nation
            model.CreateMyHabourTable();
            Assert.True(model.AddMyPorts(new List<Havn> {
                new Havn { No = 1, LoCode = "DKHIR", Navn = "Hirtshals", ISO3Code = "DNK", Latitude = 57.5931m, Longitude = 9.9622m },
                new Havn { No = 2, LoCode = "NOEGE", Navn = "Egersund", ISO3Code = "NOR" } }));
            // Asking by nation returns only the Danish port of the two added. Codes are compared
            // trimmed, so any padding in the stored value doesn't matter.
            Assert.Equal(new[] { "DKHIR" }, model.GetMyPorts("DNK").Select(h => h.LoCode.Trim()));
            model.DeleteFromMyPorts("DKHIR");
            // Without a nation every remaining port is returned, and after the delete that is only
            // NOEGE.
            Assert.Equal(new[] { "NOEGE" }, model.GetMyPorts().Select(h => h.LoCode.Trim()));
        }

        [Fact]
        public void SetGearsAreAddedUpdatedByIdAndDeleted()
        {
            var model = NewModel();
            var gear = new SatteRedskaber { SequenceNo = 7, Beskrivelse = "Garn", FAOKode = "GNS", Parameter1 = "Maskestørrelse", Parameter2 = "", Parameter3 = "",
                Value1 = "120", Value2 = "", Value3 = "", Antal = 3, DatoTid = new DateTime(2024, 3, 12, 6, 30, 0), Breddegrad = 57.1234m, Laengdegrad = 8.5m, LogbldNr = "L1", Brugt = "N" };
            Assert.True(model.AddOrUpdateSetGears(gear));
            // A gear with only the required fields, using empty strings rather than nulls for the
            // parameters, is also accepted.
            Assert.True(model.AddOrUpdateSetGears(new SatteRedskaber { SequenceNo = 8, FAOKode = "OTB", Parameter1 = "", Parameter2 = "", Parameter3 = "", Value1 = "", Value2 = "", Value3 = "", LogbldNr = "L1", Brugt = "N" }));

            SatteRedskaber read = model.GetAllSetGears().Single(g => g.SequenceNo == 7);
            // The date/time and the four-decimal latitude survive the round trip through the data
            // file.
            Assert.Equal(new DateTime(2024, 3, 12, 6, 30, 0), read.DatoTid);
            Assert.Equal(57.1234m, read.Breddegrad);

            read.SequenceNo = 9;   // renumbered: found by its Id, not its new number
            read.Antal = 5;
            Assert.True(model.AddOrUpdateSetGears(read));
            List<SatteRedskaber> after = model.GetAllSetGears();
            // Still two gears, 8 and 9, with no 7 left, so the renumbered gear was updated in
            // place rather than added.
            Assert.Equal(new[] { 8, 9 }, after.Select(g => g.SequenceNo).OrderBy(n => n));
            Assert.Equal(5, after.Single(g => g.SequenceNo == 9).Antal);

            model.DeleteSetGears(9);
            model.DeleteSetGears(8);
            // Deletion is by SequenceNo, and after both deletions the table is empty.
            Assert.Empty(model.GetAllSetGears());
        }

        [Fact]
        public void OnBoardCatchIsAddedFoundAndRemovedByFinalDelivery()
        {
            var model = NewModel();
            var fangst = new OnBoardCatch { SequenceNo = 4, LogbldNr = "L2", FAOKode = "COD", Farvand = "4A", EEZ = "NOR", Kg = 125.5m, Antal = 0, BMS = false, ActionType = "ONB", OpbevaringsEnhed = "KAS" };
            Assert.True(model.AddOrUpdateOnBoardCatch(fangst, "i"));
            // The record is found by sequence number, species, area, zone and BMS flag together.
            Assert.True(model.OnboardCatchRecordExists(4, "COD", "4A", "NOR", false));
            Assert.Equal(125.5m, model.GetOnBoardCatch().Single().Kg);

            // Matching on page, area, zone, species and the exact 125.5 kg removes the only
            // record.
            model.DeleteOnboardCatchbyFinalDelivery("L2", "4A", "NOR", "COD", 125.5m);
            Assert.Empty(model.GetOnBoardCatch());
        }

        [Fact]
        public void OptionsAndPartnerVesselsAreSavedAndReadBack()
        {
            var model = NewModel();
            Assert.True(model.AddOrUpdateOptions(new Options { TextSelection = true, RemUrl = "http://127.0.0.1", RemPort = "8080", AdjustDateTimeFromPosition = true }));
            Options options = model.GetOptions();
            // RemSendLogbookNo is never set here, yet it reads true while RemUrl holds a value,
            // and an Id is assigned on the first save.
            Assert.True(options.Id > 0 && options.TextSelection && options.RemSendLogbookNo && options.AdjustDateTimeFromPosition && !options.SelectPositionFromDateTime);
            options.RemUrl = "";
            Assert.True(model.AddOrUpdateOptions(options));
            // Once RemUrl is emptied and saved, RemSendLogbookNo reads false.
            Assert.False(model.GetOptions().RemSendLogbookNo);

            Assert.True(model.AddOrUpdatePartnerVessel(new PartnerVessel { FtjID = "HG 1", Nation = "DNK", Navn = "Makker", IRCS = "OXAB", EUIdent = "DNK000001" }));
            PartnerVessel makker = model.GetAllPartnerVessels().Single();
            makker.Navn = "Makker II";
            Assert.True(model.AddOrUpdatePartnerVessel(makker));   // parameters in the order of the SQL
            // After the update there is still one vessel, with the new name and with FtjID and
            // EUIdent unchanged.
            Assert.Equal(new[] { "Makker II|HG 1|DNK000001" }, model.GetAllPartnerVessels().Select(v => v.Navn + "|" + v.FtjID + "|" + v.EUIdent));
            model.DeletePartnerVessel(makker.Id);
            Assert.Empty(model.GetAllPartnerVessels());
        }

        [Fact]
        public void PositionsAreStoredAndReadByTimeAndCount()
        {
            var model = NewModel();
            // Starting from an empty position table keeps the counts exact.
            model.ClearPositionTable();
            var start = new DateTime(2024, 5, 1, 12, 0, 0);
            // Four fixes ten minutes apart from 12:00, with latitudes 57.50, 57.51, 57.52 and
            // 57.53.
            for (int i = 0; i < 4; i++)
            {
                var p = new GpsData { ts = start.AddMinutes(10 * i), sig = "1", speed = "8", course = "270" };
                p.gps.lat = 57.5m + i / 100m;
                p.gps.lon = 9.25m;
                Assert.True(model.SynchronizePosition(p));
            }
            List<GpsData> range = model.GetPositions(start.AddMinutes(5), start.AddMinutes(25));
            // The window 12:05–12:25 catches only the fixes at 12:10 and 12:20, in time order.
            Assert.Equal(new[] { 57.51m, 57.52m }, range.Select(p => p.gps.lat));
            Assert.Equal(start.AddMinutes(10), range[0].ts);
            // Asking for one position from 12:20 returns exactly one.
            Assert.Single(model.GetPositions(start.AddMinutes(20), 1));
            model.ClearPositionTable();
            Assert.Empty(model.GetPositions(start, start.AddHours(1)));
        }

        [Fact]
        public void MessagesFromLandAreAddedReadAndMarkedRead()
        {
            var model = NewModel();
            // MessageId 5000000000 lies beyond the Int32 range (2147483647), so this checks the id
            // is stored and read as a 64-bit value.
            Assert.True(model.AddNewBesked(new Besked { DatoTid = new DateTime(2024, 6, 1, 8, 0, 0), Afsender = "FMC", Modtager = "OXAB", BeskedTekst = "Husk afrejse", Læst = false, MessageId = 5000000000 }));
            Assert.True(model.ExistUnreadBesked());
            Besked besked = model.GetBesked().Single(b => b.BeskedTekst == "Husk afrejse");
            Assert.Equal(5000000000, besked.MessageId);
            // Marking the only message read leaves none unread.
            Assert.True(model.BeskedLæst(besked.Id));
            Assert.False(model.ExistUnreadBesked());
        }

        [Fact]
        public void LogbookXmlHelperAddsFindsAndNumbersRecords()
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement Record(int seq, params object[] content) => new XElement(ns + "Record", new XElement(ns + "SequenceNo", seq), content);
            // Record 2 was replaced by 3, while record 1 is plain. With records 1 and 2 the next
            // number is 3.
            var logbook = new XElement(ns + "ElectronicLogbook", new XElement(ns + "PageNo", "L3"),
                Record(1, new XElement(ns + "Departure")),
                Record(2, new XElement(ns + "ReplacedBySequenceNo", 3), new XElement(ns + "ReplacesSequenceNo", 0), new XElement(ns + "Catch")));
            Assert.Equal(3, LogbookXmlHelper.GetNextSequenceNoFromElement(logbook));

            logbook.Add(Record(3, new XElement(ns + "ReplacesSequenceNo", 2), new XElement(ns + "Catch")));
            // After record 3 is added the next number is 4.
            Assert.Equal(4, LogbookXmlHelper.GetNextSequenceNoFromElement(logbook));
            // a corrected record leads to the one that replaced it
            Assert.Equal("3", LogbookXmlHelper.FindRecord(logbook, "2").Element(ns + "SequenceNo").Value);
            Assert.Null(LogbookXmlHelper.FindRecord(logbook, "9"));
        }
    }
}
