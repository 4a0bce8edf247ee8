/*
 * Tests MSSqlDBLib's data access classes against an SQLite database file, ElogAdmin.db, kept in a
 * temp folder named by ELOG_SQLITE_FOLDER. The static constructor sets the folder once. Each
 * test's constructor deletes the file and calls DBConfig.IsRunning, which builds a new one, so
 * every test starts from an empty database. The helpers add roles, windows and users through the
 * library, and seed or read the remaining tables with raw SQL. Many tests check the _BACKUP tables
 * and DBActivityLog rows that the library's updates and removals leave behind, together with the
 * acting B-number they pass in.
 */
using System.Data;
using System.Xml.Linq;
using Mono.Data.Sqlite;
using MSSqlDBLib.DB.SqlServer;
using MSSqlDBLib.DB.SqlServer.DBAccess;
using MSSqlDBLib.DB.SqlServer.DBAccess.Backup;
using MSSqlDBLib.DB.SqlServer.DBModel;
using Xunit;

namespace Elog.Tests;

// ElogAdmin is the SQLite stand-in's ElogAdmin.db in $ELOG_SQLITE_FOLDER: set once, and every test
// starts on a new database. Tests that use the variable share this collection, so they never race.
[CollectionDefinition("ELOG_SQLITE_FOLDER", DisableParallelization = true)]
public class SqliteFolderCollection { }

[Collection("ELOG_SQLITE_FOLDER")]
public class MSSqlDBLibTests
{
    /// <summary>
    /// A GUID in the folder name keeps each test run apart from others.
    /// </summary>
    static readonly string folder = Path.Combine(Path.GetTempPath(), "elog-tests-" + Guid.NewGuid().ToString("N"));
    static string Db => Path.Combine(folder, "ElogAdmin.db");

    /// <summary>
    /// Runs once, before the first instance constructor's IsRunning call, so the library already
    /// sees the variable.
    /// </summary>
    static MSSqlDBLibTests()
    {
        Directory.CreateDirectory(folder);
        Environment.SetEnvironmentVariable("ELOG_SQLITE_FOLDER", folder);
    }

    public MSSqlDBLibTests()
    {
        // File.Delete does nothing when the file is missing, so the first test run needs no
        // special case.
        File.Delete(Db);
        DBConfig.IsRunning();
    }

    // Rows the library has no call to read (logs, backups) or to write (vessels, waters).
    static List<object[]> Sql(string sql)
    {
        // Each call opens its own connection and returns each row as an object array in column
        // order; it is also used for INSERTs, whose reader simply yields no rows.
        var rows = new List<object[]>();
        using var conn = new SqliteConnection("Data Source=" + Db);
        conn.Open();
        using var cmd = new SqliteCommand(sql, conn);
        using var r = cmd.ExecuteReader();
        while (r.Read())
        {
            var row = new object[r.FieldCount];
            r.GetValues(row);
            rows.Add(row);
        }
        return rows;
    }

    // An adapter's Fill, passed as a method group (the stand-in's SqlDataAdapter shares its name with System.Data's).
    static DataTable Fill(Func<DataTable, int> fill)
    {
        // The row count that Fill returns is ignored; only the filled table is used.
        var table = new DataTable();
        fill(table);
        return table;
    }

    /// <summary>
    /// GetRoleID returns -1 for an unknown name, as the role test shows after a rename.
    /// </summary>
    static int Role(string role) { WindowAccessRoles.AddWindowsAccessRole(role); return WindowAccessRoles.GetRoleID(role); }

    /// <summary>
    /// The role ID is passed as a string, and the description is the name followed by "
    /// beskrivelse".
    /// </summary>
    static int Window(string name, int role) { Windows.AddWindow(name, name + " beskrivelse", role.ToString()); return Windows.GetSingleWindow(name).ID; }

    static int User(string bno) { Users.AddUser(bno); return Users.GetSingleUser(bno).ID; }

    /// <summary>
    /// On a fresh database the waters get IDs 1 and 2 and the vessels get 1 to 3: Havørnen and
    /// Mågen in water 1, Ternen in water 2. The vessel tests rely on these IDs.
    /// </summary>
    static void Vessels() => Sql("INSERT INTO Farvand (Name) VALUES ('Nordsøen'), ('Østersøen');"
        + "INSERT INTO Fartoj (Name, FK_FarvandID) VALUES ('Havørnen', 1), ('Mågen', 1), ('Ternen', 2)");

    [Fact]
    public void IsRunning_opens_ElogAdmin_made_new_from_its_schema()
    {
        // Deleting again, after the constructor's call, proves that IsRunning itself recreates the
        // file.
        File.Delete(Db);
        Assert.True(DBConfig.IsRunning());
        Assert.True(File.Exists(Db));
    }

    [Fact]
    public void Users_add_read_update_and_remove_with_backup_and_log()
    {
        int window = Window("frmDeparture", Role("Skipper"));
        int id = User("B1001");
        // Adding "b1001" after "B1001" throws, so the duplicate check ignores case.
        Assert.Throws<Exception>(() => Users.AddUser("b1001"));
        Assert.True(Users.BNumberExists("B1001"));
        Assert.Equal("B1001", Users.GetSingleUser(id).BNo);
        // With one window defined, adding a user leaves exactly one window position for it.
        Assert.Single(WindowPos.GetAllWindowPositions(id));
        Assert.Equal("B1001", Fill(Users.GetUsersAdapter().Fill).Rows[0]["B-nummer"]);

        Users.UpdateUsersEntry(id, "B1002", "B9999");
        Assert.Equal("B1002", Users.GetAllUsers("B1002").Single().BNo);
        Assert.Equal(new object[] { "B1001" }, Sql("SELECT BNo FROM BNo_BACKUP")[0]);
        // The update backs up the old B-number and logs the acting B9999 against table BNo, RefID
        // 1 (the user's row) and UPDATE.
        Assert.Equal(new object[] { "B9999", "BNo", 1, "UPDATE" }, Sql("SELECT BNo, TableName, RefID, Operation FROM DBActivityLog")[0]);

        UserAccesses.CreateOrUpdateUserAccess(new List<UserAccess> { new UserAccess(0, id, window, true, false, false) });
        // Removal fails while a UserAccess row still points at the user; clearing the accesses
        // first lets it go through, and the user's window positions go with it.
        Assert.Throws<Exception>(() => Users.RemoveEntry(id, "B9999"));
        UserAccesses.RemoveAllEntries("B9999", id);
        Users.RemoveAllEntries("B9999");
        Assert.Null(Users.GetSingleUser(id));
        Assert.Empty(WindowPos.GetAllWindowPositions(id));
    }

    [Fact]
    public void UserAccesses_create_read_by_user_and_window_update_and_remove()
    {
        int role = Role("Skipper");
        int dep = Window("frmDeparture", role), cat = Window("frmCatch", role);
        int id = User("B1001");
        // The UserAccess arguments are ID, user, window, then open, write and delete, as the
        // read-back below shows.
        UserAccesses.CreateOrUpdateUserAccess(new List<UserAccess> { new UserAccess(0, id, dep, true, true, false), new UserAccess(0, id, cat, true, false, false) });

        var first = UserAccesses.GetAccessesByBNoFK(id)[0];
        Assert.Equal((dep, true, true, false), (first.FK_WindowID, first.MayOpen, first.MayWrite, first.MayDelete));
        // All three name lists keep insertion order, departure before catch.
        Assert.Equal(new[] { "frmDeparture", "frmCatch" }, UserAccesses.GetAccessesByBNoFKWithWindowName(id).Select(a => a.Item1));
        Assert.Equal(new[] { "frmDeparture", "frmCatch" }, UserAccesses.GetAllowedWindowsByFKBNoID(id));
        Assert.Equal(new[] { "frmDeparture", "frmCatch" }, UserAccesses.GetWindowsByBNo("B1001"));
        Assert.Single(UserAccesses.GetAccessesByWindowFK(cat));
        Assert.Equal("frmCatch", Fill(UserAccesses.GetUserDataByFK_WindowIDAdapter(cat).Fill).Rows[0]["Vindue Navn"]);
        Assert.Equal(2, Fill(UserAccesses.GetUserDataByFK_BNoIDAdapter(id).Fill).Rows.Count);

        // Takes the B-number and window name as strings and resolves them to IDs, so the access
        // moves to frmCatch.
        UserAccesses.UpdateUserAccessEntry(first.ID, "B1001", "frmCatch", false, false, true, "B9999");
        var updated = UserAccesses.GetSingleUserAccess(first.ID);
        Assert.Equal((cat, false, false, true), (updated.FK_WindowID, updated.MayOpen, updated.MayWrite, updated.MayDelete));
        // The backup row holds the values from before the update.
        Assert.Equal(new object[] { id, dep, true, true, false }, Sql("SELECT FK_BNoID, FK_WindowID, MayOpen, MayWrite, MayDelete FROM UserAccess_BACKUP")[0]);

        UserAccesses.RemoveEntry(first.ID, "B9999");
        Assert.Null(UserAccesses.GetSingleUserAccess(first.ID));
        UserAccesses.RemoveAllEntries("B9999");
        Assert.Equal(0, Fill(UserAccesses.GetUserDataAdapter().Fill).Rows.Count);
    }

    [Fact]
    public void Windows_add_read_by_role_and_user_update_and_remove()
    {
        int skipper = Role("Skipper"), admin = Role("Admin");
        int dep = Window("frmDeparture", skipper);
        Window("frmUsers", admin);
        // A second window with the same name throws.
        Assert.Throws<Exception>(() => Windows.AddWindow("frmDeparture", "igen", skipper.ToString()));
        Assert.True(Windows.WindowExists("frmUsers"));
        Assert.Equal(2, Windows.GetAllWindows().Count);
        Assert.Equal("frmUsers", Windows.GetWindowsByAccessRole(admin).Single().WindowName);
        Assert.Equal("Admin", Fill(Windows.GetAllWindowsByRoleAdapter(admin).Fill).Rows[0]["Adgangs Rolle"]);

        int me = User("B1001"), other = User("B1002");
        UserAccesses.CreateOrUpdateUserAccess(new List<UserAccess> { new UserAccess(0, me, dep, true, true, false), new UserAccess(0, other, dep, true, false, true) });
        // Select("", "ID") orders the rows by ID. Only the given user's rights appear, so
        // frmDeparture shows this user's rights, not the other user's delete right. frmUsers, with
        // no access row, shows DBNull. There is one row per window, even though two users have
        // access to frmDeparture.
        var rights = Fill(Windows.GetWindowsAdapterWithPermissions(me).Fill).Select("", "ID");
        Assert.Equal(new object[] { "frmDeparture", true, true, false }, new[] { "Vindue Navn", "Må Åbne", "Må Skrive", "Må Slette" }.Select(c => rights[0][c]));
        Assert.Equal(new object[] { "frmUsers", DBNull.Value }, new[] { "Vindue Navn", "Må Åbne" }.Select(c => rights[1][c]));
        Assert.Equal(2, rights.Length);

        Windows.UpdateWindowsEntry(dep, "frmDepart", "Afgang", admin, "B9999");
        Assert.Equal(("frmDepart", "Afgang", admin), (Windows.GetSingleWindow(dep).WindowName, Windows.GetSingleWindow(dep).WindowDescription, Windows.GetSingleWindow(dep).FK_WindowAccessRoleID));
        Assert.Equal(new object[] { "frmDeparture", skipper }, Sql("SELECT WindowName, FK_WindowAccessRoleID FROM Windows_BACKUP")[0]);
        // Removing a window fails while accesses refer to it.
        Assert.Throws<Exception>(() => Windows.RemoveEntry(dep, "B9999"));
        UserAccesses.RemoveAllEntries("B9999");
        Windows.RemoveAllEntries("B9999");
        Assert.Equal(0, Fill(Windows.GetWindowsNamesAdapter().Fill).Rows.Count);
    }

    [Fact]
    public void WindowAccessRoles_add_read_update_and_remove()
    {
        int id = Role("Skipper");
        Assert.Throws<Exception>(() => WindowAccessRoles.AddWindowsAccessRole("Skipper"));
        Assert.Equal(id, WindowAccessRoles.GetSingleAccessRole("Skipper").ID);
        Assert.Equal("Skipper", Fill(WindowAccessRoles.GetWindowsAdapter().Fill).Rows[0]["Rolle"]);

        WindowAccessRoles.UpdateWindowsAccessRoleEntry(id, "Kaptajn", "B9999");
        // After the rename, the old name no longer resolves, so -1 comes back.
        Assert.Equal(-1, WindowAccessRoles.GetRoleID("Skipper"));
        Assert.Equal(new object[] { "Skipper" }, Sql("SELECT Role FROM WindowAccessRole_BACKUP")[0]);
        Assert.Equal(new object[] { "WindowAccessRole", "UPDATE" }, Sql("SELECT TableName, Operation FROM DBActivityLog")[0]);

        Window("frmCatch", id);
        // Removing a role fails while a window still uses it.
        Assert.Throws<Exception>(() => WindowAccessRoles.RemoveEntry(id, "B9999"));
        Windows.RemoveAllEntries("B9999");
        WindowAccessRoles.RemoveAllEntries("B9999");
        Assert.Equal(0, Fill(WindowAccessRoles.GetRolesNamesAdapter().Fill).Rows.Count);
    }

    [Fact]
    public void WindowPos_saves_reads_and_closes_a_users_window_positions()
    {
        int role = Role("Skipper");
        int dep = Window("frmDeparture", role), cat = Window("frmCatch", role);
        int id = User("B1001");
        // An unsaved position comes back as an object with OpenClosed false, not as null.
        Assert.False(WindowPos.GetSingleWindowPosition(dep, id).OpenClosed);

        WindowPos.SaveSingleWindowPosition(new WindowPosition(0, dep, id, 10, 20, 300, 400, false));
        WindowPos.SaveOpenWindowsPositions(new List<WindowPosition> { new WindowPosition(0, cat, id, 5, 6, 7, 8, false) });
        var p = WindowPos.GetSingleWindowPosition(dep, id);
        // The position was saved with false but reads back true, so saving marks the window open;
        // both saving calls count toward the open list.
        Assert.Equal((10, 20, 300, 400, true), (p.WindowPosX, p.WindowPosY, p.WindowSizeX, p.WindowSizeY, p.OpenClosed));
        Assert.Equal(2, WindowPos.GetAllOpenWindowPositions(id).Count);

        WindowPos.SetAllWindowsClosed(id);
        Assert.Empty(WindowPos.GetAllOpenWindowPositions(id));
        WindowPos.RemoveAllForUser(id);
        Assert.Empty(WindowPos.GetAllWindowPositions(id));
    }

    [Fact]
    public void ToShipMessages_send_to_a_vessel_and_to_waters_and_read_back()
    {
        Vessels();
        // Returns the new message ID. Recipient reads back as the string "1" and Sender as the
        // number 1, and the first argument lands in in_ID.
        int id = ToShipMessages.SendMessage(7, "1", "Husk landingsdeklarationen");
        var m = ToShipMessages.GetSingleMessage(id);
        Assert.Equal(("1", 1, "Husk landingsdeklarationen"), (m.Recipient, m.Sender, m.Message));
        Assert.Equal(new object[] { 7 }, Sql("SELECT in_ID FROM ToShipMessages")[0]);

        ToShipMessages.SendMessage(null, new List<int> { 1, 2 }, "Storm");
        // Four rows: the single vessel message, plus one per vessel in waters 1 and 2 (two plus
        // one), so a message to waters becomes one row per vessel.
        Assert.Equal(4, Fill(ToShipMessages.GetAllAdapter().Fill).Rows.Count);
        var toFirst = Fill(ToShipMessages.GetAllByShipIDAdapter(1).Fill).Rows[0];
        Assert.Equal(("Havørnen", "FMC", "Husk landingsdeklarationen"), (toFirst["Fartøj"], toFirst["Afsender"], toFirst["Message"]));
        Assert.Equal("Storm", Fill(ToShipMessages.GetAllByShipIDAdapter(3).Fill).Rows[0]["Message"]);   // a message to waters reaches each vessel there
    }

    [Fact]
    public void FromShipMessages_save_read_by_ship_and_mark_read_and_answered()
    {
        Vessels();
        FromShipMessages.SaveMessage(new Besked(0, new DateTime(2026, 12, 10, 8, 15, 0), "2", "FMC", "Fangst landet", false, 0));
        var m = FromShipMessages.GetSingleMessage(1);
        // The vessel ID given as a string becomes Sender 2, and the recipient reads back as 1.
        Assert.Equal((1, 2, "Fangst landet", new DateTime(2026, 12, 10, 8, 15, 0)), (m.Recipient, m.Sender, m.Message, m.TimeStamp));
        Assert.Single(Fill(FromShipMessages.GetAllAdapter().Fill).Rows);
        var fromShip = Fill(FromShipMessages.GetAllByShipIDAdapter(2).Fill).Rows[0];
        Assert.Equal(("Mågen", "Fangst landet"), (fromShip["Fartøj"], fromShip["Message"]));

        FromShipMessages.UpdateMessage_Read(new Besked(1, DateTime.Now, "2", "FMC", "", true, 0), "B1001", new DateTime(2026, 12, 10, 9, 0, 0));
        FromShipMessages.UpdateMessage_Answered(1, 5);
        // The read time, the read flag, the handling B-number and the answer ID all end up on the
        // same row.
        Assert.Equal(new object[] { new DateTime(2026, 12, 10, 9, 0, 0), true, "B1001", 5 }, Sql("SELECT LæstPåTidspunkt, LæstJaNej, Behandler, out_ID FROM FromShipMessages")[0]);

        FromShipMessages.SendMessage(new List<string> { "3" }, "Svar");   // goes out to the vessel, not in as a message from it
        // SendMessage added no second incoming message.
        Assert.Null(FromShipMessages.GetSingleMessage(2));
        var toShip = Fill(ToShipMessages.GetAllByShipIDAdapter(3).Fill).Rows[0];
        Assert.Equal(("FMC", "Svar"), (toShip["Afsender"], toShip["Message"]));
    }

    [Fact]
    public void ELOG_IN_Data_inserts_a_fragment_once_and_finds_it_by_sequence_number()
    {
        // An empty table reports 7000000 as its highest logbook number; after one insert with
        // 7000001 it reports 7000001.
        Assert.Equal(7000000, ELOG_IN_Data.GetMaxLogbookNo());
        var fragment = new ELOG_IN(0, DateTime.UtcNow, DateTime.UtcNow, "XP1234", "<Record/>", "3;4", 7000001);
        int id = ELOG_IN_Data.InsertFragment(fragment);
        // Inserting the same fragment again returns the first ID and adds no row, as the
        // single-row check below confirms.
        Assert.Equal(id, ELOG_IN_Data.InsertFragment(fragment));
        // The fragment's list "3;4" is searched item by item: "4" finds the row, while "5" is not
        // in the list and gives -1.
        Assert.Equal(id, ELOG_IN_Data.GetSingle("4", 7000001, "XP1234"));
        Assert.Equal(-1, ELOG_IN_Data.GetSingle("5", 7000001, "XP1234"));
        Assert.Equal(7000001, ELOG_IN_Data.GetMaxLogbookNo());
        Assert.Single(Fill(ELOG_IN_Data.GetELOG_INAdapter().Fill).Rows);
    }

    [Fact]
    public void ELOG_OUT_Data_stores_a_receipt_and_finds_it_by_sequence_number()
    {
        ELOG_OUT_Data.InsertReceipt(new ELOG_OUT(0, DateTime.UtcNow, "<Receipt><ID>3</ID></Receipt>", "XP1234", 1, 7000001, "3;4"));
        // The logbook number is passed as a string; sequence 3 is in "3;4" and returns the stored
        // receipt XML, while 5 is not and gives null.
        Assert.Equal("3", ELOG_OUT_Data.GetReceiptForSeqNo("XP1234", "7000001", "3").Root.Element("ID").Value);
        Assert.Null(ELOG_OUT_Data.GetReceiptForSeqNo("XP1234", "7000001", "5"));
        Assert.Single(Fill(ELOG_OUT_Data.GetELOG_OUTAdapter().Fill).Rows);
    }

    [Fact]
    public void Fartoj_and_Farvand_read_vessels_by_water()
    {
        Vessels();
        // Vessels are looked up by a string ID; ID 2 is Mågen in water 1.
        Assert.Equal(("Mågen", 1), (Fartoj.GetSingleVessel("2").Name, Fartoj.GetSingleVessel("2").Farvand));
        Assert.Equal(new[] { "Havørnen", "Mågen" }, Fartoj.GetVesselsByWater(1).Select(v => v.Name));
        // The list overload combines waters: 2 vessels in water 1 plus 1 in water 2 gives 3.
        Assert.Equal(3, Fartoj.GetVesselsByWater(new List<int> { 1, 2 }).Count);
        Assert.Equal(2, Fill(Fartoj.GetVesselsByWaterAdapter(1).Fill).Rows.Count);
        Assert.Equal(3, Fill(Fartoj.GetAllAdapter().Fill).Rows.Count);
        Assert.Equal("Østersøen", Fill(Farvand.GetAllAdapter().Fill).Rows[1]["Name"]);
    }

    [Fact]
    public void PublishedRefDatas_insert_and_step_versions()
    {
        PublishedRefDatas.InsertNew(new PublishedRefData(0, "Ref_Art", 1, "<ArtData/>", new DateTime(2026, 12, 1)));
        PublishedRefDatas.IncrementVersion("Ref_Art", XDocument.Parse("<ArtData><Art>COD</Art></ArtData>"));
        var latest = PublishedRefDatas.GetLatestByTableID("Ref_Art");
        // IncrementVersion adds a version 2 row holding the new data, stored in XElement.ToString
        // form.
        Assert.Equal((2, XElement.Parse("<ArtData><Art>COD</Art></ArtData>").ToString()), (latest.version, latest.data));
        Assert.Equal(1, PublishedRefDatas.GetIDByTableID("Ref_Art"));
        Assert.Equal(-1, PublishedRefDatas.GetIDByTableID("Ref_Havn"));

        PublishedRefDatas.DecrementVersion("Ref_Art");
        // Afterwards both rows read version 1, so DecrementVersion lowered the newer row rather
        // than deleting it.
        Assert.Equal(new[] { 1, 1 }, PublishedRefDatas.GetAll().Select(p => p.version));
        Assert.Null(PublishedRefDatas.GetLatestByTableID("Ref_Havn"));
    }

    [Fact]
    public void RefDataCatalogues_add_read_update_step_versions_keep_old_versions_and_remove()
    {
        RefDataCatalogues.AddNewRefDataEntry("Ref_Art", "Arter", "SELECT * FROM ART");
        Assert.Throws<Exception>(() => RefDataCatalogues.AddNewRefDataEntry("Ref_Art", "igen", ""));
        // Each call returns the new active version: 0 goes to 1, then 2, then back to 1, and reset
        // gives 0. An unknown table gives null.
        Assert.Equal(1, RefDataCatalogues.IncrementVersion("Ref_Art", "B9999"));
        Assert.Equal(2, RefDataCatalogues.IncrementVersion("Ref_Art", "B9999"));
        Assert.Equal(1, RefDataCatalogues.DecrementVersion("Ref_Art", "B9999"));
        Assert.Equal(1, RefDataCatalogues.GetAllEntries("Ref_Art").Single().Activeversion);
        Assert.Equal(0, RefDataCatalogues.ResetVersion("Ref_Art", "B9999"));
        Assert.Null(RefDataCatalogues.ResetVersion("Ref_Havn", "B9999"));

        // The version arrives as the string "4" and is stored as the number 4.
        RefDataCatalogues.UpdateRefDataEntry(1, "Ref_Arter", "Alle arter", "4", "SELECT 1", "B9999");
        var e = RefDataCatalogues.GetSingleRefData(1);
        Assert.Equal(("Ref_Arter", "Alle arter", 4, "SELECT 1"), (e.TableID, e.TableDescription, e.Activeversion, e.OracleSql));
        // Five backups, one for each of the three steps, the reset and the update. Each holds the
        // values from before its change, hence the old name Ref_Art and the starting version 0.
        // SQLite returns the integers as long.
        Assert.Equal(new object[] { 5L, "Ref_Art", 0L }, Sql("SELECT COUNT(*), MIN(TableID), MIN(ActiveVersion) FROM RefDataCatalog_BACKUP")[0]);

        RefDataCatalog_OldVersions.AddNewEntry("B9999", "Ref_Arter", XDocument.Parse("<ArtData/>"));
        // The old-version row takes the catalogue's current active version, 4, and stores the XML
        // as its string form.
        Assert.Equal(new object[] { "B9999", "Ref_Arter", 4, "<ArtData />" }, Sql("SELECT BNo, TableID, Version, Data FROM RefDataCatalog_OldVersions")[0]);

        RefDataCatalogues.RemoveAllEntries("B9999");
        Assert.Null(RefDataCatalogues.GetSingleRefData("Ref_Arter"));
        Assert.Equal(0, Fill(RefDataCatalogues.GetRefDataAdapter().Fill).Rows.Count);
    }

    [Fact]
    public void Backups_and_DBActivityLog_keep_rows_and_number_them()
    {
        // BackUp returns the new backup row's ID, counted from 1 in each table separately.
        Assert.Equal(1, UsersBackup.BackUp(new User(1, "B1001")));
        Assert.Equal(2, UsersBackup.BackUp(new User(2, "B1002")));
        Assert.Equal(1, UserAccessesBackup.BackUp(new UserAccess(1, 2, 3, true, false, true)));
        Assert.Equal(1, WindowsBackup.BackUp(new Window(1, "frmCatch", "Fangst", 2)));
        Assert.Equal(1, WindowAccessRolesBackup.BackUp(new WindowsAccessRole(1, "Skipper")));
        Assert.Equal(1, RefDataCatalogBackup.BackUp(new RefDataCatalog(1, "Ref_Art", "Arter", 3, "SELECT 1")));
        // The arguments are RefID, table name, operation and acting B-number, matching the columns
        // read back below.
        DBActivityLog.CreateLogEntry(2, "BNo", "DELETE", "B9999");

        Assert.Equal(new object[] { 2, 3, true, false, true }, Sql("SELECT FK_BNoID, FK_WindowID, MayOpen, MayWrite, MayDelete FROM UserAccess_BACKUP")[0]);
        Assert.Equal(new object[] { "frmCatch", "Fangst", 2 }, Sql("SELECT WindowName, WindowDescription, FK_WindowAccessRoleID FROM Windows_BACKUP")[0]);
        Assert.Equal(new object[] { "Ref_Art", "Arter", 3, "SELECT 1" }, Sql("SELECT TableID, TableDescription, ActiveVersion, OracleSql FROM RefDataCatalog_BACKUP")[0]);
        Assert.Equal(new object[] { "B9999", "BNo", 2, "DELETE" }, Sql("SELECT BNo, TableName, RefID, Operation FROM DBActivityLog")[0]);
    }

    [Fact]
    public void TilHavs_insert_once_per_vessel_read_update_and_remove()
    {
        var v = new TilHavsVessel(0, 42, "XP1234", 7000001, new DateTime(2026, 12, 10, 8, 0, 0), 1, "Nordsøen", 55.5f, 7.25f, 3);
        TilHavs.InsertNew(v);
        // A second row for the same vessel throws.
        Assert.Throws<Exception>(() => TilHavs.InsertNew(v));
        TilHavs.InsertNew(new TilHavsVessel(0, 43, "XP5678", 7000002, DateTime.UtcNow, 2, "Østersøen", 1, 2, 4));
        // Looks up rows by a list of water IDs; only vessel 42 is in water 1.
        var e = TilHavs.GetAllByFvdId(new List<int> { 1 }).Single();
        Assert.Equal((42, "XP1234", 7000001, new DateTime(2026, 12, 10, 8, 0, 0), "Nordsøen", 55.5f, 7.25f, 3),
            (e.FK_FtjID, e.FtjKendIdent, e.LogbogsNr, e.SidsteDeclarationDatoTid, e.SidsteFarvandNavn, e.SidstePosX, e.SidstePosY, e.FK_ElogIn_ID));

        e.SidstePosX = 56.25f;
        Assert.Equal(0, TilHavs.UpdateSingleByVesselID(e));
        Assert.Equal(56.25f, TilHavs.GetSingleEntry(e.ID).SidstePosX);
        // Removes by the vessel ID (FK_FtjID 42), not by the row ID, leaving only XP5678.
        TilHavs.RemoveEntry(42);
        Assert.Equal("XP5678", TilHavs.GetAll().Single().FtjKendIdent);
        Assert.Single(Fill(TilHavs.GetAllAdapter().Fill).Rows);
    }
}
