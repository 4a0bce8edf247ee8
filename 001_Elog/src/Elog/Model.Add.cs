/*
 * Persists the fishing log's edits to the OLE DB database through the partial Model class:
 * on-board catch, set gear, options, gear templates, vessel masters and the user's reference
 * lists. Each method opens its own connection in a using block and builds one command or one
 * reused command. Any exception is logged and turned into a false return, so callers test the bool
 * rather than catch. The reference-list methods replace a whole table inside a transaction.
 * Parameters are bound by position, so each AddWithValue order must follow its SQL placeholders.
 */
using Elog.Classes;
using Elog.Interfaces;
using System.Data.OleDb;


namespace Elog;

public partial class Model : IModel
{
    /// <summary>
    /// Writes one on-board catch row. InsOrUpdate "i" inserts; any other value, null included,
    /// updates. The update matches on SequenceNo, FAOKode, Farvand and EEZ taken from the same
    /// object it writes. So those four columns keep their values, and only LogbldNr, Kg, Antal,
    /// BMS, ActionType and OpbevaringsEnhed can change. Returns false after logging if any step
    /// throws, and true otherwise, even when the update matched no row.
    /// </summary>
    public bool AddOrUpdateOnBoardCatch(OnBoardCatch onBoardObject, string InsOrUpdate)
    {
        using (OleDbConnection connection = new OleDbConnection(connectionString))
        {
            try
            {
                connection.Open();

                OleDbCommand command = null;

                // Counts rows with this SequenceNo before the insert/update branch. The query runs
                // in both modes, so a failure here also ends in a false return.
                command = new OleDbCommand($"SELECT COUNT(*) FROM OmbordværendeFangst WHERE SequenceNo={onBoardObject.SequenceNo}", connection);
                int? recordCount = (int?)command.ExecuteScalar();

                if (InsOrUpdate == "i")
                {
                    command = new OleDbCommand(@"INSERT INTO OmbordværendeFangst 
                                                    (SequenceNo, LogbldNr, FAOKode, Farvand, EEZ,  Kg, Antal, BMS, ActionType, OpbevaringsEnhed)
                                                    VALUES
                                                    (@SequenceNo, @LogbldNr, @FAOKode, @Farvand, @EEZ,  @Kg, @Antal, @BMS, @ActionType, @OpbevaringsEnhed)
                               ", connection);
                }
                else // UPDATE
                {
                    command = new OleDbCommand(@"UPDATE OmbordværendeFangst 
                                            SET SequenceNo=@SequenceNo, LogBldNr=@LogbldNr, FAOKode=@FAOKode, Farvand=@Farvand,
                                                EEZ = @EEZ,  Kg=@Kg, Antal=@Antal, BMS =@BMS, ActionType=@ActionType,
                                                OpbevaringsEnhed=@OpbevaringsEnhed 
                                            WHERE SequenceNo=@WhereSequenceNo AND FAOKode=@WhereFAOKode
                                                                                        AND Farvand=@WhereFarvand
                                                                                        AND EEZ=@WhereEEZ
                               ", connection);
                }

                // OLE DB binds these by position, so this order must match the column order in
                // both the INSERT VALUES list and the UPDATE SET list. Both statements list the
                // same ten columns in the same order.
                command.Parameters.AddWithValue("@SequenceNo", onBoardObject.SequenceNo);
                command.Parameters.AddWithValue("@LogbldNr", onBoardObject.LogbldNr);
                command.Parameters.AddWithValue("@FAOKode", onBoardObject.FAOKode);
                command.Parameters.AddWithValue("@Farvand", onBoardObject.Farvand);
                command.Parameters.AddWithValue("@EEZ", onBoardObject.EEZ);
                // Kg is sent as its string form, which ToString formats with the current culture.
                command.Parameters.AddWithValue("@Kg", onBoardObject.Kg.ToString());
                command.Parameters.AddWithValue("@Antal", onBoardObject.Antal);
                command.Parameters.AddWithValue("@BMS", onBoardObject.BMS);
                command.Parameters.AddWithValue("@ActionType", onBoardObject.ActionType);
                command.Parameters.AddWithValue("@OpbevaringsEnhed", onBoardObject.OpbevaringsEnhed);

                // Only the UPDATE has the four WHERE placeholders. They come after the SET
                // placeholders, so these values must be appended last.
                if (InsOrUpdate != "i")
                {
                    command.Parameters.AddWithValue("@WhereSequenceNo", onBoardObject.SequenceNo);
                    command.Parameters.AddWithValue("@WhereFAOKode", onBoardObject.FAOKode);
                    command.Parameters.AddWithValue("@WhereFarvand", onBoardObject.Farvand);
                    command.Parameters.AddWithValue("@WhereEEZ", onBoardObject.EEZ);
                }

                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The logged text names AddOrUpdateOptions, so log lines from this method carry
                // that label.
                Logger.Log("FEJL i AddOrUpdateOptions:\r\n" + ex.Message);
                return false;
            }
            return true;
        }
    }


    /// <summary>
    /// Saves a set-gear row. An Id of 0 or less inserts a new row, and a positive Id updates the
    /// row with that Id. The method returns false after logging on any exception. A null Parameter
    /// or Value string is one such case, because of the Trim calls.
    /// </summary>
    public bool AddOrUpdateSetGears(SatteRedskaber placedGear)
    {


        using (OleDbConnection connection = new OleDbConnection(connectionString))
        {
            try
            {
                connection.Open();

                OleDbCommand command = null;

                // The test is !(Id > 0) rather than Id == 0, so negative Ids also take the insert
                // path.
                if (!(placedGear.Id > 0))
                {
                    command = new OleDbCommand(@"INSERT INTO SatteRedskaber 
                                                    ( SequenceNo,Beskrivelse, FAOKode, Parameter1,Parameter2,Parameter3,Value1,value2,Value3,
                                                        Antal,DatoTid,Breddegrad,Længdegrad,LogbldNr,Brugt)
                                                    VALUES
                                                    (@SequenceNo,@Beskrivelse, @FAOKode, @Parameter1,@Parameter2,@Parameter3,@Value1,@Value2,@Value3,       
                                                        @Antal,@DatoTid,@Breddegrad,@Længdegrad,@LogbldNr,@Brugt)


                               ", connection);
                }

                else
                {
                    // The Id is placed into the SQL text as an int, while all other values go
                    // through parameters.
                    command = new OleDbCommand($@"UPDATE SatteRedskaber
                                                   SET SequenceNo =@sequenceNo, Beskrivelse=@Beskrivelse, FAOKode=@FAOKode,
                                                        Parameter1=@Parameter1,Parameter2=@Parameter2,Parameter3 =@Parameter3,
                                                        Value1=@Value1,Value2=@Value2,Value3=@Value3,
                                                        Antal=@Antal,DatoTid=@DatoTid,Breddegrad=@Breddegrad,Længdegrad=@Længdegrad,
                                                        LogbldNr=@LogbldNr,Brugt=@Brugt
                                                    WHERE Id = {placedGear.Id}", connection);
                }
                // Fifteen values are added in the column order shared by the INSERT and UPDATE
                // statements. Binding is positional, so the names given here do not select the
                // placeholder; only the position does.
                command.Parameters.AddWithValue("@SequenceNo", placedGear.SequenceNo);
                command.Parameters.AddWithValue("@Beskrivelse", placedGear.Beskrivelse);
                command.Parameters.AddWithValue("@¨FAOKode", placedGear.FAOKode);
                // The Parameter and Value strings are trimmed before storage. A null one throws
                // here and the method returns false.
                command.Parameters.AddWithValue("@Parameter1", placedGear.Parameter1.Trim());
                command.Parameters.AddWithValue("@Parameter2", placedGear.Parameter2.Trim());
                command.Parameters.AddWithValue("@Parameter3", placedGear.Parameter3.Trim());
                command.Parameters.AddWithValue("@Value1", placedGear.Value1.Trim());
                command.Parameters.AddWithValue("@Value2", placedGear.Value2.Trim());
                command.Parameters.AddWithValue("@Value3", placedGear.Value3.Trim());
                command.Parameters.AddWithValue("@Antal", placedGear.Antal);
                // DatoTid, Breddegrad and Laengdegrad are stored as strings in the current
                // culture's format. For example, a latitude of 55.5 may become "55,5" under a
                // culture that uses a comma as the decimal separator.
                command.Parameters.AddWithValue("@DatoTid", placedGear.DatoTid.ToString());
                command.Parameters.AddWithValue("@Breddegrad", placedGear.Breddegrad.ToString());
                command.Parameters.AddWithValue("@Længdegrad", placedGear.Laengdegrad.ToString());
                command.Parameters.AddWithValue("LogbldNr", placedGear.LogbldNr);
                command.Parameters.AddWithValue("@Brugt", placedGear.Brugt);

                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Logger.Log("FEJL i AddOrUpdateSetGears:\r\n" + ex.Message);
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Shifts the SequenceNo of set-gear rows by delta, one listed number at a time, on a single
    /// connection without a transaction. If a later update fails, earlier shifts stay written and
    /// the method returns false.
    /// </summary>
    public bool UpdateSequenceNosOfSetGears(List<string> sequenceNosToUpdate, int delta)
    {
        using (OleDbConnection connection = new OleDbConnection(connectionString))
        {
            try
            {
                connection.Open();

                OleDbCommand command = null;

                // Copies the list so the caller's list is not reordered.
                List<string> lst = sequenceNosToUpdate.ToList();
                // Sorting by length first and then ordinally gives numeric order for plain digit
                // strings. For example, "10", "2", "9" becomes "2", "9", "10".
                lst.Sort((a, b) => a.Length != b.Length ? a.Length.CompareTo(b.Length) : string.CompareOrdinal(a, b));

                // For a positive delta the highest numbers move first, so a row is never shifted
                // onto a number that is still waiting its turn. Take {2,3} with delta 1. Ascending
                // order would turn 2 into 3, and then the update for 3 would move both rows to 4.
                // Descending order turns 3 into 4 and then 2 into 3. For a zero or negative delta
                // the list stays ascending; for {3,4} with delta -1, 3 becomes 2 and then 4
                // becomes 3.
                if (delta > 0)
                {
                    lst.Reverse();
                }

                foreach (string seqno in lst)
                {
                    // Each row matching the number is updated, so duplicate SequenceNo rows move
                    // together.
                    command = new OleDbCommand(@"UPDATE SatteRedskaber 
                                SET SequenceNo = SequenceNo + @delta
                                WHERE SequenceNo = @seqno", connection);
                    command.Parameters.AddWithValue("@delta", delta);
                    command.Parameters.AddWithValue("@seqno", seqno);

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                Logger.Log("FEJL i UpdateSequenceNosOfSetGears:\r\n" + ex.Message);
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Sets Brugt and GetSequenceNo on the set-gear row with the given Id. It returns true even if
    /// no row has that Id, and false only when an exception is logged.
    /// </summary>
    public bool AdjustBrugtRefOnSetGears(int Id, string brugt, int sequenceNo)
    {
        using (OleDbConnection connection = new OleDbConnection(connectionString))
        {
            try
            {
                connection.Open();

                OleDbCommand command = null;

                command = new OleDbCommand($@"UPDATE SatteRedskaber
                                                   SET Brugt =@Brugt, GetSequenceNo = @GetSequenceNo
                                                    WHERE Id = {Id}", connection);
                command.Parameters.AddWithValue("@Brugt", brugt);
                command.Parameters.AddWithValue("@GetSequenceNo", sequenceNo);
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Logger.Log("FEJL i AdjustBrugtRefOnSetGears:\r\n" + ex.Message);
                return false;
            }
        }

        return true;
    }




    /// <summary>
    /// Inserts or updates the options row. It first sets options.RemSendLogbookNo on the caller's
    /// object to whether RemUrl holds any non-blank text. A null RemUrl throws at the Trim, and the
    /// method then returns false.
    /// </summary>
    public bool AddOrUpdateOptions(Options options)
    {
        using (OleDbConnection connection = new OleDbConnection(connectionString))
        {
            try
            {
                connection.Open();

                OleDbCommand command = null;

                if (options.RemUrl.Trim() == string.Empty)
                    options.RemSendLogbookNo = false;
                else
                    options.RemSendLogbookNo = true;

                // An Id of 0 inserts. Any other Id runs an UPDATE without a WHERE clause, so the
                // new values are written to every row in Options.
                if (options.Id == 0)
                {
                    command = new OleDbCommand(@"INSERT INTO Options
                                                    (TextSelection, SelectPositionFromDateTime,RemIPAddress,RemPort,
                                                        RemSendLogbookNo, AdjustDateTimeFromPosition)
                                                    VALUES
                                                    (?,?,?,?,?,?)", connection);
                }
                else
                {
                    command = new OleDbCommand(@"UPDATE Options 
                                              SET TextSelection=?, 
                                                  SelectPositionFromDateTime=?,
                                                  RemIPAddress = ?, 
                                                  RemPort= ?,
                                                  RemSendLogbookNo=?,
                                                  AdjustDateTimeFromPosition=?", connection);
                }
                // The SQL uses ? placeholders, so only the order of these six calls matters.
                // RemUrl is stored in the RemIPAddress column.
                command.Parameters.AddWithValue("@TextSelection", options.TextSelection);
                command.Parameters.AddWithValue("@SelectPositionFromDateTime", options.SelectPositionFromDateTime);
                command.Parameters.AddWithValue("@RemIPAddress", options.RemUrl);
                command.Parameters.AddWithValue("@RemPort", options.RemPort);
                command.Parameters.AddWithValue("@RemSendLogbookNo", options.RemSendLogbookNo);
                command.Parameters.AddWithValue("@AdjustDateTimeFromPosition", options.AdjustDateTimeFromPosition);

                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Logger.Log("FEJL i AddOrUpdateOptions:\r\n" + ex.Message);
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Replaces the whole Ref_MineArt table with the given list in one transaction: delete all
    /// rows, then insert each item. An empty list leaves the table empty. If any statement fails,
    /// the rollback keeps the old rows, and the method returns false.
    /// </summary>
    public bool AddMySpecies(List<MineArt> list)
    {
        using (OleDbConnection connection = new OleDbConnection(connectionString))
        {
            OleDbTransaction transaction = null;
            try
            {
                connection.Open();
                // The DELETE and every INSERT share this transaction, so the table is never left
                // half replaced.
                transaction = connection.BeginTransaction();
                OleDbCommand command = new OleDbCommand("DELETE FROM Ref_MineArt", connection, transaction);
                command.ExecuteNonQuery();

                foreach (MineArt ma in list)
                {
                    command.CommandText = @"INSERT INTO Ref_MineArt 
                                            (Valgt,ArtsNavn,FAOKode,DNKKode,SkalTælles,ToskalledeBløddyr)
                                            VALUES
                                            (@Valgt,ArtsNavn,@FAOKode,@DNKKode,@SkalTælles,@ToskalledeBløddyr)
                        ";
                    // The same command object is reused for every row, with its text reset and its
                    // transaction reassigned each time.
                    command.Transaction = transaction;
                    // Clearing drops the previous row's values. Without it, parameters would pile
                    // up and the positional binding would pick up stale values.
                    command.Parameters.Clear();
                    command.Parameters.AddWithValue("@Valgt", ma.Valgt);
                    command.Parameters.AddWithValue("@ArtsNavn", ma.ArtsNavn);
                    command.Parameters.AddWithValue("@FAOKode", ma.FAOKode);
                    command.Parameters.AddWithValue("@DNKKode", ma.DNKKode);
                    command.Parameters.AddWithValue("@SkalTælles", ma.SkalTaelles);
                    command.Parameters.AddWithValue("@ToskalledeBløddyr", ma.ToSkalledeBloeddyr);

                    command.ExecuteNonQuery();
                }
                transaction.Commit();
            }
            catch (Exception ex)
            {
                Logger.Log("FEJL i AddMySpecies:\r\n" + ex.Message + " ");
                // transaction is still null if Open or BeginTransaction threw, hence the
                // null-conditional Rollback.
                transaction?.Rollback();
                return false;
            }
        }
        return true;

    }

    /// <summary>
    /// Replaces Ref_MineNation with the given list in one transaction, following the same
    /// delete-then-insert pattern as AddMySpecies. On any failure the rollback restores the old
    /// rows and the method returns false.
    /// </summary>
    public bool AddMyNations(List<Nation> list)
    {
        using (OleDbConnection connection = new OleDbConnection(connectionString))
        {
            OleDbTransaction transaction = null;
            try
            {
                connection.Open();
                transaction = connection.BeginTransaction();
                OleDbCommand command = new OleDbCommand("DELETE FROM Ref_MineNation", connection, transaction);
                command.ExecuteNonQuery();

                foreach (Nation na in list)
                {
                    command.CommandText = @"INSERT INTO Ref_MineNation (Navn,ISO3Code,ISO2Code)
                                            VALUES
                                            (Navn,@ISO3Code,@ISO2Code)
                        ";
                    command.Transaction = transaction;
                    // Each row starts with an empty parameter collection, since the command object
                    // is shared across iterations.
                    command.Parameters.Clear();
                    command.Parameters.AddWithValue("@Navn", na.Navn);
                    command.Parameters.AddWithValue("@ISO3Code", na.ISO3Code);
                    command.Parameters.AddWithValue("@ISO2Code", na.ISO2Code);

                    command.ExecuteNonQuery();
                }
                transaction.Commit();
            }
            catch (Exception ex)
            {
                // Here the rollback runs before the log call. It is skipped when the failure came
                // before the transaction existed.
                transaction?.Rollback();
                Logger.Log("FEJL i AddMyNations:\r\n" + ex.Message);
                return false;
            }
        }
        return true;

    }

    /// <summary>
    /// Replaces Ref_MineEEZ with the given list in one transaction. Each row sends Kode,
    /// Beskrivelse and ReqDybde. A failure anywhere rolls back to the previous contents and returns
    /// false.
    /// </summary>
    public bool AddMyEEZs(List<EEZ> list)
    {
        using (OleDbConnection connection = new OleDbConnection(connectionString))
        {
            OleDbTransaction transaction = null;
            try
            {
                connection.Open();
                transaction = connection.BeginTransaction();
                OleDbCommand command = new OleDbCommand("DELETE FROM Ref_MineEEZ", connection, transaction);
                command.ExecuteNonQuery();

                foreach (EEZ ep in list)
                {

                    // The same text is assigned on every pass, and the command keeps the
                    // connection and transaction given at construction.
                    command.CommandText = @"INSERT INTO Ref_MineEEZ 
                                            (Kode,Beskrivelse,ReqDybde)
                                            VALUES
                                            (@Kode,@Beskrivelse,@ReqDybde)
                        ";
                    command.Transaction = transaction;
                    command.Parameters.Clear();
                    command.Parameters.AddWithValue("@Kode", ep.Kode);
                    command.Parameters.AddWithValue("@Beskrivelse", ep.Beskrivelse);
                    command.Parameters.AddWithValue("@ReqDybde", ep.ReqDybde);

                    command.ExecuteNonQuery();
                }
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction?.Rollback();
                Logger.Log("FEJL i AddMyEEZs:\r\n" + ex.Message);
                return false;

            }
        }
        return true;

    }

    /// <summary>
    /// Replaces Ref_MineLandingsTilstand with the given list in one transaction. Sortering is
    /// stored as given, so display order depends on the caller's values. A failure rolls back and
    /// returns false.
    /// </summary>
    public bool AddMyPresentation(List<LandingsTilstand> list)
    {
        using (OleDbConnection connection = new OleDbConnection(connectionString))
        {
            OleDbTransaction transaction = null;
            try
            {
                connection.Open();
                transaction = connection.BeginTransaction();
                OleDbCommand command = new OleDbCommand("DELETE FROM Ref_MineLandingsTilstand", connection, transaction);
                command.ExecuteNonQuery();

                // The loop variable lst here is a LandingsTilstand item, not a list.
                foreach (LandingsTilstand lst in list)
                {
                    command.CommandText = @"INSERT INTO Ref_MineLandingsTilstand 
                                            (Kode,Tekst,Beskrivelse,Sortering)
                                            VALUES
                                            (@Kode,@Tekst,@Beskrivelse,@Sortering)
                        ";
                    command.Transaction = transaction;
                    command.Parameters.Clear();
                    command.Parameters.AddWithValue("@Kode", lst.Kode);
                    command.Parameters.AddWithValue("@Tekst", lst.Tekst);
                    command.Parameters.AddWithValue("@Beskrivelse", lst.Beskrivelse);
                    command.Parameters.AddWithValue("@Sortering", lst.Sortering);
                    command.ExecuteNonQuery();

                }
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction?.Rollback();
                Logger.Log("FEJL i AddMyPresentation:\r\n" + ex.Message);
                return false;
            }
        }
        return true;

    }

    /// <summary>
    /// Replaces Ref_MineFarvande with the given list in one transaction, using the same
    /// delete-then-insert and rollback-on-failure pattern as the other reference-list methods.
    /// </summary>
    public bool AddMyAreas(List<Farvande> List)
    {
        using (OleDbConnection connection = new OleDbConnection(connectionString))
        {
            OleDbTransaction transaction = null;
            try
            {
                connection.Open();
                transaction = connection.BeginTransaction();
                OleDbCommand command = new OleDbCommand("DELETE FROM Ref_MineFarvande", connection, transaction);
                command.ExecuteNonQuery();

                foreach (Farvande far in List)
                {
                    command.CommandText = @"INSERT INTO Ref_MineFarvande 
                                            (Navn,Kode,Type,Sortering)
                                            VALUES
                                            (@Navn,@Kode,@Type,@Sortering)
                        ";
                    command.Transaction = transaction;
                    command.Parameters.Clear();
                    command.Parameters.AddWithValue("@Navn", far.Navn);
                    command.Parameters.AddWithValue("@Kode", far.Kode);
                    command.Parameters.AddWithValue("@Type", far.Type);
                    command.Parameters.AddWithValue("@Sortering", far.Sortering);
                    command.ExecuteNonQuery();
                }
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction?.Rollback();
                Logger.Log("FEJL i AddMyAreas:\r\n" + ex.Message);
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Replaces Ref_MineHavn with the given list in one transaction. Missing coordinates are stored
    /// as database NULL.
    /// </summary>
    public bool AddMyPorts(List<Havn> list)
    {
        using (OleDbConnection connection = new OleDbConnection(connectionString))
        {
            OleDbTransaction transaction = null;
            try
            {
                connection.Open();
                transaction = connection.BeginTransaction();
                OleDbCommand command = new OleDbCommand("DELETE FROM Ref_MineHavn", connection, transaction);
                command.ExecuteNonQuery();

                foreach (Havn h in list)
                {
                    // No is bracketed in the column list so the SQL parser reads it as a column
                    // name.
                    command.CommandText = @"INSERT INTO Ref_MineHavn 
                                            ([No],Navn,LoCode,ISO3Code,Latitude,Longitude)
                                            VALUES
                                             (@No,@Navn,@LoCode,@ISO3Code,@Latitude,@Longitude)
                        ";
                    command.Transaction = transaction;
                    command.Parameters.Clear();
                    command.Parameters.AddWithValue("@No", h.No);
                    command.Parameters.AddWithValue("@Navn", h.Navn);
                    command.Parameters.AddWithValue("@LoCode", h.LoCode);
                    command.Parameters.AddWithValue("@ISO3Code", h.ISO3Code);
                    // A null Latitude or Longitude becomes DBNull.Value. Otherwise the value is
                    // sent as a string in the current culture's number format.
                    command.Parameters.AddWithValue("@Latitude", h.Latitude.HasValue ? h.Latitude.ToString() : DBNull.Value);
                    command.Parameters.AddWithValue("@Longitude", h.Longitude.HasValue ? h.Longitude.ToString() : DBNull.Value);

                    command.ExecuteNonQuery();
                }
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction?.Rollback();
                Logger.Log("FEJL i AddMyPorts:\r\n" + ex.Message);
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Replaces Ref_MineOpkøber with the given buyers in one transaction, using the same
    /// delete-then-insert and rollback-on-failure pattern as the other reference-list methods. Its
    /// failures are logged under the AddMyPorts label.
    /// </summary>
    public bool AddMyBuyers(List<Opkoeber> list)
    {
        using (OleDbConnection connection = new OleDbConnection(connectionString))
        {
            OleDbTransaction transaction = null;
            try
            {
                connection.Open();
                transaction = connection.BeginTransaction();
                OleDbCommand command = new OleDbCommand("DELETE FROM Ref_MineOpkøber", connection, transaction);
                command.ExecuteNonQuery();

                foreach (Opkoeber o in list)
                {
                    command.CommandText = @"INSERT INTO Ref_MineOpkøber 
                                            ([No],Navn,CvrNo,ISO3Code)
                                            VALUES
                                             (@No,@Navn,@CvrNo,@ISO3Code)
                        ";
                    command.Transaction = transaction;
                    command.Parameters.Clear();
                    command.Parameters.AddWithValue("@No", o.No);
                    command.Parameters.AddWithValue("@Navn", o.Navn);
                    command.Parameters.AddWithValue("@CvrNo", o.CvrNo);
                    command.Parameters.AddWithValue("@ISO3Code", o.ISO3Code);
                    command.ExecuteNonQuery();
                }
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction?.Rollback();
                Logger.Log("FEJL i AddMyPorts:\r\n" + ex.Message);
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Saves one gear template to MineRedskaber. An Id of 0 inserts and any other Id updates that
    /// row. res starts false and becomes true only after the statement runs without throwing.
    /// </summary>
    public bool AddItemToMyGears(MineRedskaber redskab)
    {
        bool res = false;

        using (OleDbConnection connection = new OleDbConnection(connectionString))
        {
            try
            {
                connection.Open();

                if (redskab.Id == 0)
                {
                    OleDbCommand command = new OleDbCommand(@"INSERT INTO MineRedskaber
                                                (Beskrivelse,FAOKode,Parameter1,Parameter2,Parameter3,Value1,Value2,Value3)
                                                VALUES
                                                (@Beskrivelse,@FAOKode,@Parameter1,@Parameter2,@Parameter3,@Value1,@Value2,@Value3)
                                                ", connection);
                    command.Parameters.Clear();
                    command.Parameters.AddWithValue("@Beskrivelse", redskab.Beskrivelse);
                    command.Parameters.AddWithValue("@FAOKode", redskab.FAOKode);
                    // On insert, the Parameter and Value strings pass through FilterString before
                    // storage. The update branch stores them with a plain ToString instead.
                    command.Parameters.AddWithValue("@Parameter1", FilterString(redskab.Parameter1));
                    command.Parameters.AddWithValue("@Parameter2", FilterString(redskab.Parameter2));
                    command.Parameters.AddWithValue("@Parameter3", FilterString(redskab.Parameter3));
                    command.Parameters.AddWithValue("@Value1", FilterString(redskab.Value1));
                    // Binding is positional, so this parameter still fills the @Value2 slot even
                    // though its name differs.
                    command.Parameters.AddWithValue("Value2", FilterString(redskab.Value2));
                    command.Parameters.AddWithValue("@Value3", FilterString(redskab.Value3));
                    command.ExecuteNonQuery();
                }
                else
                {

                    // The Id is appended to the SQL text, and the bracketed column names match the
                    // order of the eight parameters added below.
                    OleDbCommand command = new OleDbCommand("UPDATE MineRedskaber SET Beskrivelse =@Beskrivelse,  [FAOKode]=@FAOKode,  [Parameter1]=@Parameter1,  [Parameter2]=@Parameter2,  [Parameter3] = @Parameter3,  [Value1]=@Value1,  [Value2]=@Value2,  [Value3]=@Value3  WHERE [ID] =" + redskab.Id.ToString() + " ", connection);

                    command.Parameters.Clear();
                    // Calling ToString on these strings throws if one of them is null. The catch
                    // then logs the error and the method returns false.
                    command.Parameters.AddWithValue("@Beskrivelse", redskab.Beskrivelse.ToString());
                    command.Parameters.AddWithValue("@FAOKode", redskab.FAOKode.ToString());
                    command.Parameters.AddWithValue("@Parameter1", redskab.Parameter1.ToString());
                    command.Parameters.AddWithValue("@Parameter2", redskab.Parameter2.ToString());
                    command.Parameters.AddWithValue("@Parameter3", redskab.Parameter3.ToString());
                    command.Parameters.AddWithValue("@Value1", redskab.Value1.ToString());
                    command.Parameters.AddWithValue("@Value2", redskab.Value2.ToString());
                    command.Parameters.AddWithValue("@Value3", redskab.Value3.ToString());
                    command.ExecuteNonQuery();
                }
                res = true;
            }
            catch (Exception ex)
            {
                Logger.Log("FEJL i AddItemToMyGears:\r\n" + ex.Message);
                res = false;
            }
        }
        return res;
    }

    /// <summary>
    /// Inserts or updates each vessel master in the list, using one command on one connection and
    /// no transaction. Rows written before a failure stay in the table when the method returns
    /// false.
    /// </summary>
    public bool AddMembersToVesselMaster(List<VesselFoerer> foererList)
    {
        using (OleDbConnection connection = new OleDbConnection(connectionString))
        {
            // Open runs outside the try, so a failure to connect is thrown to the caller instead
            // of being logged and returned as false.
            connection.Open();
            OleDbCommand command = new OleDbCommand();
            command.Connection = connection;

            try
            {
                foreach (VesselFoerer foerer in foererList)
                {
                    // The shared command is cleared at the top of each pass, so every row binds
                    // only its own six values.
                    command.Parameters.Clear();

                    // An Id of 0 means the master is new and is inserted; any other Id updates the
                    // row with that Id.
                    if (foerer.Id == 0)
                    {
                        command.CommandText = @"INSERT INTO FartøjsFører
                                                (Navn,Gade,HusNr,Postnr,ByNavn, LandeKode)
                                                VALUES
                                                (@Navn,@Gade,@HusNr,@Postnr,@ByNavn,@LandeKode)
                        ";
                        command.Parameters.AddWithValue("@Navn", foerer.Navn);
                        command.Parameters.AddWithValue("@Gade", foerer.Gade);
                        command.Parameters.AddWithValue("@HusNr", foerer.HusNr);
                        command.Parameters.AddWithValue("@Postnr", foerer.Postnr);
                        command.Parameters.AddWithValue("@ByNavn", foerer.ByNavn);
                        command.Parameters.AddWithValue("@LandeKode", foerer.LandeKode);

                        command.ExecuteNonQuery();
                    }
                    else
                    {
                        // The Id is concatenated into the WHERE clause. The six values are bound
                        // positionally in the order of the SET list.
                        command.CommandText = @"UPDATE FartøjsFører
                                                SET Navn=@Navn,Gade=@Gade, HusNr=@HusNr,Postnr=@Postnr,ByNavn=@ByNavn,LandeKode=@LandeKode
                                                WHERE Id = " + foerer.Id.ToString();
                        command.Parameters.AddWithValue("@Navn", foerer.Navn);
                        command.Parameters.AddWithValue("@Gade", foerer.Gade);
                        command.Parameters.AddWithValue("@HusNr", foerer.HusNr);
                        command.Parameters.AddWithValue("@Postnr", foerer.Postnr);
                        command.Parameters.AddWithValue("@ByNavn", foerer.ByNavn);
                        command.Parameters.AddWithValue("@LandeKode", foerer.LandeKode);
                        command.ExecuteNonQuery();
                    }

                }

            }
            catch (Exception ex)
            {
                Logger.Log("FEJL i AddMembersToVesselMaster:\r\n" + ex.Message);
                return false;
            }
        }
        return true;
    }
}
