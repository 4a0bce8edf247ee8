/*
 * Copies lists of reference records into database tables and reads reference rows, partner vessels
 * and option settings back into objects, all through OleDb. Each method builds its own
 * OleDbConnection from the class's connectionString inside a using block, so no connection is
 * shared between calls and each is disposed when the method returns. The Synchronize methods
 * insert one row per list item through a single reused parameterized command and report the
 * outcome as a bool. The Get methods turn each reader row into a new object, trimming the text
 * columns. Exceptions raised while opening, querying or reading are caught and passed to
 * Logger.Log, then turned into false or into whatever was read before the error.
 */
using Elog.Classes;
using Elog.Interfaces;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Text;

namespace Elog
{
    public partial class Model : IModel
    {
        /// <summary>
        /// Inserts every DanskMelding as one row of Ref_DanskMelding over one open connection.
        /// Returns true once the loop ends without an exception; on the first exception it logs and
        /// returns false. An empty list opens the connection, inserts nothing and returns true. A
        /// null list makes the foreach throw, which is logged and gives false. No transaction wraps
        /// the loop, so rows inserted before a failure stay in the table.
        /// </summary>
        public bool SynchronizeDanishMessage(List<DanskMelding> danskMeldingList)
        {
            using (OleDbConnection dbConnection = new OleDbConnection(connectionString))
            {
                try
                {
                    // One builder holds the SQL text for the current item only; it is emptied at
                    // the end of each pass.
                    StringBuilder sb = new StringBuilder();
                    dbConnection.Open();
                    // The command is created once and reused for every row, which is why its
                    // parameters and text are reset on each pass.
                    OleDbCommand command = new OleDbCommand();
                    command.Connection = dbConnection;
                    foreach (DanskMelding dm in danskMeldingList)
                    {
                        // There is no space between the table name and the opening parenthesis of
                        // the column list; SQL accepts that, so the joined text still parses.
                        sb.Append("INSERT INTO Ref_DanskMelding");
                        sb.Append("([MeldingsType],[FiskeriType],[Box],[Sortering],[Krav],[Info],[TidsKrav],[TidsKravsBox],[SorteringMT],[KodeMelding],[KodeFiskeri],[XmlTagName],[BoxOverskrift])");
                        sb.Append("VALUES (@MeldingsType,@FiskeriType,@Box,@Sortering,@Krav,@Info,@TidsKrav,@TidsKravsBox,@SorteringMT, @KodeMelding,@KodeFiskeri, @XmlTagName,@BoxOverskrift)");
                        // Without this Clear the reused command would keep the previous row's 13
                        // parameters, so the second insert would carry 26 values for 13
                        // placeholders.
                        command.Parameters.Clear();
                        // OleDb binds parameters by the order they are added, not by name, so
                        // these 13 calls must stay in the same order as the placeholders in the
                        // VALUES list. Moving one line would shift every later value into the
                        // wrong column.
                        command.Parameters.AddWithValue("@Meldingstype", dm.MeldingsType);
                        command.Parameters.AddWithValue("@FiskeriType", dm.FiskeriType);
                        command.Parameters.AddWithValue("@Box", dm.Box);
                        command.Parameters.AddWithValue("@Sortering", dm.Sortering);
                        command.Parameters.AddWithValue("@Krav", dm.Krav);
                        command.Parameters.AddWithValue("@Info", dm.Info);
                        command.Parameters.AddWithValue("@TidsKrav", dm.TidsKrav);
                        command.Parameters.AddWithValue("@TidsKravsBox", dm.TidsKravsBox);
                        command.Parameters.AddWithValue("@SorteringMT", dm.SorteringMT);
                        command.Parameters.AddWithValue("@KodeMelding", dm.KodeMelding);
                        command.Parameters.AddWithValue("@KodeFiskeri", dm.KodeFiskeri);
                        command.Parameters.AddWithValue("@XmlTagName", dm.XmlTagName);
                        command.Parameters.AddWithValue("@BoxOverskrift", dm.BoxOverskrift);
                        // The text is the same on every pass; it is rebuilt each time because the
                        // builder is emptied below.
                        command.CommandText = sb.ToString();
                        command.ExecuteNonQuery();
                        // Empties the builder so the next item's Append calls do not add a second
                        // INSERT after this one, which would give one command holding two
                        // statements.
                        sb.Clear();
                    }

                }
                catch (Exception ex)
                {
                    // Only the exception message is logged, not which item failed; leaving the
                    // using block disposes the connection before false reaches the caller.
                    Logger.Log("FEJL SynchronizeDanishMessage:\r\n" + ex.Message + " ");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Same insert loop as SynchronizeDanishMessage, writing each NatRfmoMelding to
        /// Ref_NatRfmoMelding: true after all rows, false after logging the first exception, and no
        /// rollback of rows already written. An empty list gives true and a null list gives false.
        /// </summary>
        public bool SynchronizeNatRfmoMessage(List<NatRfmoMelding> natRfmoMeldingList)
        {
            using (OleDbConnection dbConnection = new OleDbConnection(connectionString))
            {
                try
                {
                    StringBuilder sb = new StringBuilder();
                    dbConnection.Open();
                    OleDbCommand command = new OleDbCommand();
                    command.Connection = dbConnection;
                    foreach (NatRfmoMelding nrm in natRfmoMeldingList)
                    {
                        sb.Append("INSERT INTO Ref_NatRfmoMelding ");
                        // This column list starts with NatRfmo and has ForwardNation where the
                        // Danish table has KodeFiskeri; the 13 parameters below follow that same
                        // order.
                        sb.Append("([NatRfmo],[MeldingsType],[Box],[Sortering],[Krav],[Info],[TidsKrav],[TidsKravsBox],[SorteringMT], [KodeMelding], [ForwardNation],[XmlTagName],[BoxOverskrift]) ");
                        sb.Append("VALUES (@NatRfmo,@MeldingsType,@Box,@Sortering,@Krav,@Info,@TidsKrav,@TidsKravsBox,@SorteringMT, @KodeMelding, @ForwardNation, @XmlTagName,@BoxOverskrift)");
                        // The reused command has to drop the previous row's parameters before the
                        // next 13 are added.
                        command.Parameters.Clear();
                        // Added in positional order matching the VALUES list, since OleDb ignores
                        // the names when binding.
                        command.Parameters.AddWithValue("@NatRfmo", nrm.NatRfmo);
                        command.Parameters.AddWithValue("@MeldingsType", nrm.MeldingsType);
                        command.Parameters.AddWithValue("@Box", nrm.Box);
                        command.Parameters.AddWithValue("@Sortering", nrm.Sortering);
                        command.Parameters.AddWithValue("@Krav", nrm.Krav);
                        command.Parameters.AddWithValue("@Info", nrm.Info);
                        command.Parameters.AddWithValue("@TidsKrav", nrm.TidsKrav);
                        command.Parameters.AddWithValue("@TidsKravsBox", nrm.TidsKravsBox);
                        command.Parameters.AddWithValue("@SorteringMT", nrm.SorteringMT);
                        command.Parameters.AddWithValue("@KodeMelding", nrm.KodeMelding);
                        command.Parameters.AddWithValue("@ForwardNation", nrm.ForwardNation);
                        command.Parameters.AddWithValue("@XmlTagName", nrm.XmlTagName);
                        command.Parameters.AddWithValue("@BoxOverskrift", nrm.BoxOverskrift);
                        command.CommandText = sb.ToString();
                        command.ExecuteNonQuery();
                        // Empties the builder so each pass sends exactly one INSERT statement.
                        sb.Clear();
                    }

                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL SynchronizeNatRfmoMessage:\r\n" + ex.Message + " ");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Inserts each DiscardTyper as a Kode/Beskrivelse row of Ref_DiscardTyper; same
        /// connection, loop, return value and failure handling as the other Synchronize methods.
        /// </summary>
        public bool SynchronizeDiscardTypes(List<DiscardTyper> discardTyperList)
        {
            using (OleDbConnection dbConnection = new OleDbConnection(connectionString))
            {
                try
                {
                    StringBuilder sb = new StringBuilder();
                    dbConnection.Open();
                    OleDbCommand command = new OleDbCommand();
                    command.Connection = dbConnection;
                    foreach (DiscardTyper dtr in discardTyperList)
                    {
                        sb.Append("INSERT INTO Ref_DiscardTyper");
                        sb.Append("([Kode],[Beskrivelse])");
                        sb.Append("VALUES (@Kode,@Beskrivelse)");
                        // Two parameters per row, bound by position to @Kode then @Beskrivelse.
                        command.Parameters.Clear();
                        command.Parameters.AddWithValue("@Kode", dtr.Kode);
                        command.Parameters.AddWithValue("@Beskrivelse", dtr.Beskrivelse);
                        command.CommandText = sb.ToString();
                        command.ExecuteNonQuery();
                        // Without this Clear the second pass would append a second INSERT onto the
                        // first text.
                        sb.Clear();
                    }

                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL SynchronizeDiscardTypes:\r\n" + ex.Message + " ");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Inserts each FiskeriAktivitet as a four-column row of Ref_FiskeriAktivitet. It returns
        /// false after logging the first exception, and any earlier rows remain stored.
        /// </summary>
        public bool SynchronizeFishingActivity(List<FiskeriAktivitet> fiskeriAktivitetsList)
        {
            using (OleDbConnection dbConnection = new OleDbConnection(connectionString))
            {
                try
                {
                    StringBuilder sb = new StringBuilder();
                    dbConnection.Open();
                    OleDbCommand command = new OleDbCommand();
                    command.Connection = dbConnection;
                    foreach (FiskeriAktivitet fiAkt in fiskeriAktivitetsList)
                    {
                        sb.Append("INSERT INTO Ref_FiskeriAktivitet");
                        sb.Append("([Kode],[Tekst],[Fiskeri],[Lerk])");
                        sb.Append("VALUES (@Kode,@Tekst,@Fiskeri,@Lerk)");
                        // Kode, Tekst, Fiskeri, Lerk are added in the same order as the four
                        // placeholders, because OleDb matches them by position.
                        command.Parameters.Clear();
                        command.Parameters.AddWithValue("@Kode", fiAkt.Kode);
                        command.Parameters.AddWithValue("@Tekst", fiAkt.Tekst);
                        command.Parameters.AddWithValue("@Fiskeri", fiAkt.Fiskeri);
                        command.Parameters.AddWithValue("@Lerk", fiAkt.Lerk);
                        command.CommandText = sb.ToString();
                        command.ExecuteNonQuery();
                        // Resets the SQL text so the next item starts from an empty builder.
                        sb.Clear();
                    }

                }
                catch (Exception ex)
                {
                    // This catch logs and returns false like the others; the connection is
                    // disposed as the using block exits.
                    Logger.Log("FEJL SynchronizeDiscardTypes:\r\n" + ex.Message + " ");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Inserts each HailAreas item as a Kode/Beskrivelse row of Ref_HailAreas; an empty list
        /// gives true with no inserts, and any exception gives false after logging.
        /// </summary>
        public bool SynchronizeHailAreas(List<HailAreas> hailAreasList)
        {
            using (OleDbConnection dbConnection = new OleDbConnection(connectionString))
            {
                try
                {
                    StringBuilder sb = new StringBuilder();
                    dbConnection.Open();
                    OleDbCommand command = new OleDbCommand();
                    command.Connection = dbConnection;
                    foreach (HailAreas ha in hailAreasList)
                    {
                        sb.Append("INSERT INTO Ref_HailAreas");
                        sb.Append("([Kode],[Beskrivelse])");
                        sb.Append("VALUES (@Kode,@Beskrivelse)");
                        // Clears the two parameters of the previous row before binding this one.
                        command.Parameters.Clear();
                        command.Parameters.AddWithValue("@Kode", ha.Kode);
                        command.Parameters.AddWithValue("@Beskrivelse", ha.Beskrivelse);
                        command.CommandText = sb.ToString();
                        command.ExecuteNonQuery();
                        // Keeps the builder holding a single statement per pass.
                        sb.Clear();
                    }

                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL SynchronizeHailAreas:\r\n" + ex.Message + " ");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Inserts each HailGearCategory into Ref_MeldingsRedskabsKategorier as Kategori and Tekst,
        /// with the same all-or-logged-false result as the other Synchronize methods.
        /// </summary>
        public bool SynchronizeMessageGearCategories(List<HailGearCategory> mRKList)
        {
            using (OleDbConnection dbConnection = new OleDbConnection(connectionString))
            {
                try
                {
                    StringBuilder sb = new StringBuilder();
                    dbConnection.Open();
                    OleDbCommand command = new OleDbCommand();
                    command.Connection = dbConnection;
                    foreach (HailGearCategory hgc in mRKList)
                    {
                        sb.Append("INSERT INTO Ref_MeldingsRedskabsKategorier");
                        sb.Append("([Kategori],[Tekst])");
                        sb.Append("VALUES (@Kategori,@Tekst)");
                        // Kategori then Tekst, bound by position in the order of the VALUES list.
                        command.Parameters.Clear();
                        command.Parameters.AddWithValue("@Kategori", hgc.Kategori);
                        command.Parameters.AddWithValue("@Tekst", hgc.Tekst);
                        command.CommandText = sb.ToString();
                        command.ExecuteNonQuery();
                        // Empties the builder for the next category.
                        sb.Clear();
                    }

                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL SynchronizeMessageGearCategories:\r\n" + ex.Message + " ");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Inserts each StandardBesked as a Kode/Beskrivelse row of Ref_StandardBesked. It returns
        /// true when the loop ends and false after logging the first exception.
        /// </summary>
        public bool SynchronizeStandardMessage(List<StandardBesked> standardBeskedList)
        {
            using (OleDbConnection dbConnection = new OleDbConnection(connectionString))
            {
                try
                {
                    StringBuilder sb = new StringBuilder();
                    dbConnection.Open();
                    OleDbCommand command = new OleDbCommand();
                    command.Connection = dbConnection;
                    foreach (StandardBesked standBes in standardBeskedList)
                    {
                        sb.Append("INSERT INTO Ref_StandardBesked");
                        sb.Append("([Kode],[Beskrivelse])");
                        sb.Append("VALUES (@Kode,@Beskrivelse)");
                        // The reused command needs its old parameters removed before this row's
                        // two are added.
                        command.Parameters.Clear();
                        command.Parameters.AddWithValue("@Kode", standBes.Kode);
                        command.Parameters.AddWithValue("@Beskrivelse", standBes.Beskrivelse);
                        command.CommandText = sb.ToString();
                        command.ExecuteNonQuery();
                        // Emptying the builder here stops the text from growing with each item.
                        sb.Clear();
                    }

                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL SynchronizeStandardMessage:\r\n" + ex.Message + " ");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Inserts each MuslingeOmråder item into Ref_MuslingeOmråder as kode and Tekst. An empty
        /// list gives true with no inserts, and a failure gives false after logging, with earlier
        /// rows kept.
        /// </summary>
        public bool SynchronizeMuslingeOmråder(List<MuslingeOmråder> moList)
        {
            using (OleDbConnection dbConnection = new OleDbConnection(connectionString))
            {
                try
                {
                    StringBuilder sb = new StringBuilder();
                    dbConnection.Open();
                    OleDbCommand command = new OleDbCommand();
                    command.Connection = dbConnection;
                    foreach (MuslingeOmråder mo in moList)
                    {
                        sb.Append("INSERT INTO Ref_MuslingeOmråder");
                        // The column is written in lower case as kode while the parameter is
                        // @Kode; the two are linked by position, not by spelling.
                        sb.Append("([kode],[Tekst])");
                        sb.Append("VALUES (@Kode,@Tekst)");
                        command.Parameters.Clear();
                        command.Parameters.AddWithValue("@Kode", mo.Kode);
                        command.Parameters.AddWithValue("@Tekst", mo.Tekst);
                        command.CommandText = sb.ToString();
                        command.ExecuteNonQuery();
                        // Resets the builder so each pass sends one INSERT.
                        sb.Clear();
                    }

                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL SynchronizeMuslingeOmråder:\r\n" + ex.Message + " ");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Inserts each ProductionAreas item into Ref_MuslingeProdOmråder as Nr, Navn and AnlægsNr,
        /// with the same connection use and true/false result as the other Synchronize methods.
        /// </summary>
        public bool SynchronizeMuslingeProdOmråder(List<ProductionAreas> cpaList)
        {
            using (OleDbConnection dbConnection = new OleDbConnection(connectionString))
            {
                try
                {
                    StringBuilder sb = new StringBuilder();
                    dbConnection.Open();
                    OleDbCommand command = new OleDbCommand();
                    command.Connection = dbConnection;
                    foreach (ProductionAreas cpa in cpaList)
                    {
                        sb.Append("INSERT INTO Ref_MuslingeProdOmråder");
                        sb.Append("([Nr],[Navn],[AnlægsNr])");
                        sb.Append("VALUES (@Nr,@Navn,@AnlægsNr)");
                        // Three parameters per row, bound by position to @Nr, @Navn, @AnlægsNr in
                        // that order.
                        command.Parameters.Clear();
                        command.Parameters.AddWithValue("@Nr", cpa.Nr);
                        command.Parameters.AddWithValue("@Navn", cpa.Navn);
                        command.Parameters.AddWithValue("@AnlægsNr", cpa.AnlægsNr);
                        command.CommandText = sb.ToString();
                        command.ExecuteNonQuery();
                        // Without this Clear the next pass would add a second INSERT to this text.
                        sb.Clear();
                    }

                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL SynchronizeMuslingeProdOmråder:\r\n" + ex.Message + " ");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Inserts each RedskabProblemer item into Ref_RedskabProblemer as Kode and Tekst. It
        /// returns true after the whole list and false after logging the first exception.
        /// </summary>
        public bool SynchronizeRedskabProblem(List<RedskabProblemer> redskProbList)
        {
            using (OleDbConnection dbConnection = new OleDbConnection(connectionString))
            {
                try
                {
                    StringBuilder sb = new StringBuilder();
                    dbConnection.Open();
                    OleDbCommand command = new OleDbCommand();
                    command.Connection = dbConnection;
                    foreach (RedskabProblemer rskp in redskProbList)
                    {
                        sb.Append("INSERT INTO Ref_RedskabProblemer");
                        sb.Append("([Kode],[Tekst])");
                        sb.Append("VALUES (@Kode,@Tekst)");
                        // Drops the previous row's parameters from the shared command.
                        command.Parameters.Clear();
                        command.Parameters.AddWithValue("@Kode", rskp.Kode);
                        command.Parameters.AddWithValue("@Tekst", rskp.Tekst);
                        command.CommandText = sb.ToString();
                        command.ExecuteNonQuery();
                        // Leaves the builder empty for the next item's statement.
                        sb.Clear();
                    }

                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL SynchronizeRedskabProblem:\r\n" + ex.Message + " ");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reads every Ref_ReasonEntry row into a ReasonEntry, with Id converted to int and both
        /// text columns trimmed. The result is never null: on an exception it logs and returns the
        /// rows read so far, which may be none.
        /// </summary>
        public List<ReasonEntry> GetAllReasonEntry()
        {
            List<ReasonEntry> reasonEntryList = new List<ReasonEntry>();
            using (OleDbConnection dbConnection = new OleDbConnection(connectionString))
            {
                try
                {
                    dbConnection.Open();
                    OleDbCommand command = new OleDbCommand("SELECT Id, Kode, Beskrivelse FROM Ref_ReasonEntry ", dbConnection);
                    // The reader is walked once, forward only; each Read call moves to the next
                    // row until it returns false.
                    OleDbDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        ReasonEntry reEntry = new ReasonEntry();
                        // Convert.ToInt32 throws on a NULL Id; that ends the loop and the catch
                        // returns the entries gathered before that row.
                        reEntry.Id = Convert.ToInt32(reader["Id"]);
                        // A NULL column yields DBNull, whose ToString is an empty string, so
                        // missing text becomes "" rather than null.
                        reEntry.Kode = (reader["Kode"].ToString()).Trim();
                        reEntry.Beskrivelse = (reader["Beskrivelse"].ToString()).Trim();
                        reasonEntryList.Add(reEntry);
                    }
                }
                catch (Exception e)
                {
                    Logger.Log("Fejl i : GetAllReasonEntry() " + e.Message);
                }
            }
            return reasonEntryList;
        }

        /// <summary>
        /// Reports whether OmbordværendeFangst has at least one row matching all five values. Any
        /// exception is logged and also gives false, so a caller cannot tell a failed query from a
        /// missing record.
        /// </summary>
        public bool OnboardCatchRecordExists(int SeqNo, string FAOKode, string Farvand, string Eez, bool BMS)
        {
            bool ocRecordExist = false;
            using (OleDbConnection dbConnection = new OleDbConnection(connectionString))
            {
                try
                {
                    dbConnection.Open();
                    OleDbCommand command = null;

                    // All five conditions are joined with AND, so a row must match every value,
                    // including the BMS flag, to be counted.
                    command = new OleDbCommand(@"SELECT COUNT(*) FROM OmbordværendeFangst 
                                            WHERE SequenceNo=@SequenceNo AND
                                                  FAOKode=@FAOKode AND
                                                  Farvand = @Farvand AND
                                                  EEZ = @EEZ AND
                                                  BMS = @BMS
                                            ", dbConnection);

                    // The five values are bound by position, in the same order as the placeholders
                    // in the WHERE clause, since OleDb does not match names.
                    command.Parameters.AddWithValue("@SequenceNo", SeqNo);
                    command.Parameters.AddWithValue("@FAOKode", FAOKode);
                    command.Parameters.AddWithValue("@Farvand", Farvand);
                    command.Parameters.AddWithValue("@EEZ", Eez);
                    command.Parameters.AddWithValue("@BMZ", BMS);
                    // The unboxing cast needs ExecuteScalar to return an Int32; any other type
                    // throws InvalidCastException, which the catch turns into false.
                    int rowCount = (int)command.ExecuteScalar();

                    // For example, two matching rows give rowCount 2 and true; none gives 0 and
                    // false.
                    ocRecordExist = rowCount > 0;
                }
                catch (Exception e)
                {
                    Logger.Log("FEJL i OnboardCatchRecordExists:\r\n" + e.Message);
                    // This return leaves the using block early, so the connection is disposed
                    // before the caller sees false.
                    return false;
                }
            }
            return ocRecordExist;

        }

        /// <summary>
        /// Reads every Ref_HailNationPNO row into a HailNationPNO; the list is never null, and on
        /// an error it holds the rows read before the failure.
        /// </summary>
        public List<HailNationPNO> GetAllHailNationPNO()
        {
            List<HailNationPNO> hailNationPNO = new List<HailNationPNO>();
            using (OleDbConnection dbConnection = new OleDbConnection(connectionString))
            {
                try
                {
                    dbConnection.Open();
                    OleDbCommand command = new OleDbCommand(@"SELECT Id, NationKode, PNOKode, Frist FROM Ref_HailNationPNO", dbConnection);
                    OleDbDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        HailNationPNO hailNationRec = new HailNationPNO();
                        hailNationRec.Id = Convert.ToInt32(reader["Id"]);
                        // NationKode and PNOKode are trimmed, so trailing spaces from fixed-width
                        // columns do not reach the objects.
                        hailNationRec.NationKode = (reader["NationKode"].ToString()).Trim();
                        hailNationRec.PNOKode = (reader["PNOKode"].ToString()).Trim();
                        // Frist must be numeric or convertible text; a NULL value throws and ends
                        // the read, and the rows already added are still returned.
                        hailNationRec.Frist = Convert.ToInt32(reader["Frist"]);
                        hailNationPNO.Add(hailNationRec);
                    }
                }
                catch (Exception e)
                {
                    // The message is logged and the partial list is returned below.
                    Logger.Log("Fejl i : GetVesselMasterList() " + e.Message);
                }
            }
            return hailNationPNO;
        }
        
        /// <summary>
        /// Reads every Ref_NEAFCFVDICES row, keeping Id plus the trimmed Farvand, EEZ and IcesKode
        /// text. It returns whatever was read if an exception occurs.
        /// </summary>
        public List<NEAFCFVDICES> GetAllNEAFCFVDICES()
        {
            List<NEAFCFVDICES> neafcfvdices = new List<NEAFCFVDICES>();
            using (OleDbConnection dbConnection = new OleDbConnection(connectionString))
            {
                StringBuilder sb = new StringBuilder();
                try
                {
                    dbConnection.Open();
                    OleDbCommand command = new OleDbCommand("SELECT Id,Farvand,EEZ,IcesKode FROM Ref_NEAFCFVDICES", dbConnection);
                    OleDbDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        NEAFCFVDICES neafcfvdi = new NEAFCFVDICES();
                        neafcfvdi.Id = Convert.ToInt32(reader["Id"]);
                        // NULL text columns become empty strings through DBNull.ToString, then
                        // Trim leaves them empty.
                        neafcfvdi.Farvand = (reader["Farvand"].ToString()).Trim();
                        neafcfvdi.EEZ = (reader["EEZ"].ToString()).Trim();
                        neafcfvdi.IcesKode = (reader["IcesKode"].ToString()).Trim();
                        neafcfvdices.Add(neafcfvdi);
                    }
                }
                catch (Exception e)
                {
                    Logger.Log("Fejl i : GetAllNEAFCFVDICES() " + e.Message);
                }
            }
            // The list may be empty when the table is empty or the first read fails.
            return neafcfvdices;
        }

        /// <summary>
        /// Reads every Ref_NAFOFVD row into a NAFOFVD with Id and the trimmed Farvand, EEZ and
        /// Beskrivelse. Errors are logged, and the rows gathered before the error are returned.
        /// </summary>
        public List<NAFOFVD> GetAllNAFOFVD()
        {
            List<NAFOFVD> nafofvd = new List<NAFOFVD>();
            using (OleDbConnection dbConnection = new OleDbConnection(connectionString))
            {
                StringBuilder sb = new StringBuilder();
                try
                {
                    dbConnection.Open();
                    OleDbCommand command = new OleDbCommand("SELECT Id,Farvand,EEZ,Beskrivelse FROM Ref_NAFOFVD", dbConnection);
                    OleDbDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        NAFOFVD nafo = new NAFOFVD();
                        // A NULL Id throws here, stopping the loop at that row.
                        nafo.Id = Convert.ToInt32(reader["Id"]);
                        nafo.Farvand = (reader["Farvand"].ToString()).Trim();
                        nafo.EEZ = (reader["EEZ"].ToString()).Trim();
                        nafo.Beskrivelse = (reader["Beskrivelse"].ToString()).Trim();
                        nafofvd.Add(nafo);
                    }
                }
                catch (Exception e)
                {
                    Logger.Log("Fejl i : GetAllNAFOFVD() " + e.Message);
                }
            }
            return nafofvd;
        }

        /// <summary>
        /// Reads every Ref_Kvalitet row into a Kvalitet with Id, MDRKODE and TEKST, trimming the
        /// text. It returns the rows gathered so far when an exception is caught.
        /// </summary>
        public List<Kvalitet> GetAllKvaliteter()
        {
            List<Kvalitet> kvaliteter = new List<Kvalitet>();
            using (OleDbConnection dbConnection = new OleDbConnection(connectionString))
            {
                StringBuilder sb = new StringBuilder();
                try
                {
                    dbConnection.Open();
                    OleDbCommand command = new OleDbCommand("SELECT Id,MDRKODE,TEKST FROM Ref_Kvalitet", dbConnection);
                    OleDbDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        Kvalitet kval = new Kvalitet();
                        kval.Id = Convert.ToInt32(reader["Id"]);
                        kval.MDRKODE = (reader["MDRKODE"].ToString()).Trim();
                        kval.TEKST = (reader["TEKST"].ToString()).Trim();
                        kvaliteter.Add(kval);
                    }
                }
                catch (Exception e)
                {
                    Logger.Log("Fejl i : GetVesselMasterList() " + e.Message);
                }
            }
            return kvaliteter;
        }

        /// <summary>
        /// Fills one Options object from the Options table. It starts from a fresh Options, so with
        /// no rows, or with an error before the first field is set, the caller gets that object's
        /// defaults. Each row overwrites every field, so when the table holds several rows the last
        /// one read wins. An error partway through a row leaves the fields set before it.
        /// </summary>
        public Options GetOptions()
        {
            Options options = new Options();
            using (OleDbConnection dbConnection = new OleDbConnection(connectionString))
            {
                StringBuilder sb = new StringBuilder();
                try
                {
                    dbConnection.Open();
                    // SELECT * is read by column name below, so extra columns are ignored but a
                    // missing named column makes the reader indexer throw, which is logged.
                    OleDbCommand command = new OleDbCommand("SELECT * FROM Options", dbConnection);
                    OleDbDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        options.Id = Convert.ToInt32(reader["Id"]);
                        // Convert.ToBoolean accepts a boolean or a number, with any nonzero number
                        // giving true; a NULL column throws InvalidCastException.
                        options.TextSelection = Convert.ToBoolean(reader["TextSelection"]);
                        options.SelectPositionFromDateTime = Convert.ToBoolean(reader["SelectPositionFromDateTime"]);
                        options.AdjustDateTimeFromPosition = Convert.ToBoolean(reader["AdjustDateTimeFromPosition"]);
                        // RemUrl comes from the RemIPAddress column and, unlike the list readers,
                        // is not trimmed, so surrounding spaces are kept.
                        options.RemUrl = reader["RemIPAddress"].ToString();
                        // The port is kept as text; nothing here checks that it is numeric.
                        options.RemPort = reader["RemPort"].ToString();
                        options.RemSendLogbookNo = Convert.ToBoolean(reader["RemSendLogbookNo"]);
                    }
                }
                catch (Exception e)
                {
                    Logger.Log("Fejl i : GetVesselMasterList() " + e.Message);
                }
            }
            return options;
        }

        /// <summary>
        /// Reads every MakkerFartøj row into a PartnerVessel, with Id as int and the five text
        /// columns trimmed. The list is empty or partial if an exception is logged.
        /// </summary>
        public List<PartnerVessel> GetAllPartnerVessels()
        {
            List<PartnerVessel> partnerVessels = new List<PartnerVessel>();
            using (OleDbConnection dbConnection = new OleDbConnection(connectionString))
            {
                StringBuilder sb = new StringBuilder();
                try
                {
                    dbConnection.Open();
                    OleDbCommand command = new OleDbCommand("SELECT Id, FtjId, Nation, Navn, IRCS, EUIdent FROM MakkerFartøj", dbConnection);
                    OleDbDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        PartnerVessel partnerVessel = new PartnerVessel();
                        partnerVessel.Id = Convert.ToInt32(reader["Id"]);
                        // The FtjId column fills the FtjID property; the column name in the
                        // indexer must match the SELECT list, not the property spelling.
                        partnerVessel.FtjID = (reader["FtjId"].ToString()).Trim();
                        partnerVessel.Nation = (reader["Nation"].ToString()).Trim();
                        partnerVessel.Navn = (reader["Navn"].ToString()).Trim();
                        partnerVessel.IRCS = (reader["IRCS"].ToString()).Trim();
                        partnerVessel.EUIdent = (reader["EUIdent"].ToString()).Trim();
                        partnerVessels.Add(partnerVessel);
                    }
                }
                catch (Exception e)
                {
                    Logger.Log("Fejl i : GetVesselMasterList() " + e.Message);
                }
            }
            return partnerVessels;
        }

        /// <summary>
        /// Looks up one MakkerFartøj row by Id and copies it onto a PartnerVessel. When no row
        /// matches, or the query fails, the caller gets the freshly built PartnerVessel with
        /// whatever its constructor set, not null.
        /// </summary>
        private PartnerVessel GetPartnerVessel(int Id)
        {
            PartnerVessel partnerVessel = new PartnerVessel();
            using (OleDbConnection dbConnection = new OleDbConnection(connectionString))
            {
                StringBuilder sb = new StringBuilder();
                try
                {
                    dbConnection.Open();
                    OleDbCommand command = new OleDbCommand(@"SELECT Id, FtjId, Nation, Navn, IRCS, EUIdent  
                                                   FROM MakkerFartøj WHERE Id=@Id", dbConnection);
                    // The single @Id parameter takes the method's Id argument.
                    command.Parameters.AddWithValue("@Id", Id);
                    OleDbDataReader reader = command.ExecuteReader();
                    // A loop rather than a single Read: if several rows share the Id, each
                    // overwrites the object, and the last one read is returned.
                    while (reader.Read())
                    {
                        partnerVessel.Id = Convert.ToInt32(reader["Id"]);
                        partnerVessel.FtjID = (reader["FtjId"].ToString()).Trim();
                        partnerVessel.Nation = (reader["Nation"].ToString()).Trim();
                        partnerVessel.Navn = (reader["Navn"].ToString()).Trim();
                        partnerVessel.IRCS = (reader["IRCS"].ToString()).Trim();
                        partnerVessel.EUIdent = (reader["EUIdent"].ToString()).Trim();
                    }
                }
                catch (Exception e)
                {
                    Logger.Log("Fejl i : GetVesselMasterList() " + e.Message);
                }
            }
            // The object is returned whether or not a row was found, so callers must inspect its
            // fields to tell a hit from a miss.
            return partnerVessel;
        }
    }

}
