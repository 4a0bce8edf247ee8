/*
 * Holds the parts of the Elog data model that add, update and delete rows in an OLE DB database,
 * read from the shared connectionString field. Each method opens its own connection inside a using
 * block and runs one or a few parameterised commands. Most methods catch any exception, send its
 * message to Classes.Logger.Log and either return false or simply return, so callers learn of
 * failure only through the bool result, if there is one. Because OleDb binds parameters by
 * position and not by name, every AddWithValue sequence must follow the order of the placeholders
 * in its SQL text.
 */
using System;
using System.Buffers.Text;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Text;


namespace Elog
{
    /// <summary>
    /// This class defines all interactions with the database
    /// </summary>
    public partial class Model : Interfaces.IModel
    {
        /// <summary>
        /// Writes the given vessel into Fartøj. It inserts a row when GetTheVessel reports Id 0,
        /// and otherwise updates. Returns true on success, or false after logging any exception
        /// from opening, choosing or executing.
        /// </summary>
        public bool UpdateVessel(Classes.Vessel vessel)
        {
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();

                    OleDbCommand cmd = null;
                    // The existing record is read before the SQL is chosen. Its Id is the only
                    // value used from it, and it picks INSERT over UPDATE.
                    Classes.Vessel v = GetTheVessel();
                    if (v.Id == 0)
                    {
                        cmd = new OleDbCommand(@"INSERT INTO Fartøj
                                                    (FtjID,Nation,Navn,IRCS,EUIdent,Telefon,Email,FK_Fartøjsfører)
                                                    VALUES
                                                    (@FtjID,@Nation,@Navn,@IRCS,@EUIdent,@Telefon,@Email,@FK_Fartøjsfører)
                                                    ", conn);
                    }
                    else
                    {
                        // This UPDATE has no WHERE clause, so it writes the given values into
                        // every row of Fartøj.
                        cmd = new OleDbCommand(@"UPDATE Fartøj 
                                              SET FtjID = @FtjID, Nation=@Nation,
                                              Navn =@Navn, IRCS = @IRCS, EUIdent=@EUIdent,
                                              Telefon = @Telefon, Email = @Email,FK_Fartøjsfører = @FK_Fartøjsfører
                                            ", conn);
                    }


                    // These eight values are added in the same order as the columns named in both
                    // statements, which is what positional OleDb binding needs. The placeholder
                    // for FK_Fartøjsfører is filled from vessel.FK_VesselForer.
                    cmd.Parameters.AddWithValue("@FtjID", vessel.FtjID);
                    cmd.Parameters.AddWithValue("@Nation", vessel.Nation);
                    cmd.Parameters.AddWithValue("@Navn", vessel.Navn);
                    cmd.Parameters.AddWithValue("@IRCS", vessel.IRCS);
                    cmd.Parameters.AddWithValue("@EUIdent", vessel.EUIdent);
                    cmd.Parameters.AddWithValue("@Telefon", vessel.Telefon);
                    cmd.Parameters.AddWithValue("@Email", vessel.Email);
                    cmd.Parameters.AddWithValue("@FK_Fartøjsfører", vessel.FK_VesselForer);

                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Classes.Logger.Log("FEJL i UpdateVessel:\r\n" + ex.Message);
                    return false;
                }
            }
            // Reached only when ExecuteNonQuery completed without throwing; the catch above has
            // already returned false otherwise.
            return true;
        }

        /// <summary>
        /// Stores a partner vessel in MakkerFartøj unless an identical row already exists. If one
        /// does, it returns true without writing. Otherwise it inserts or updates, depending on
        /// whether GetPartnerVessel finds vessel.Id, and returns false after logging a failed
        /// write.
        /// </summary>
        public bool AddOrUpdatePartnerVessel(Classes.PartnerVessel vessel)
        {
            // The whole MakkerFartøj table is loaded into this list so that the duplicate test
            // below can run in memory. The reader here is outside any try, so an open or read
            // error propagates to the caller instead of being logged.
            List<Classes.PartnerVessel> list = new List<Classes.PartnerVessel>();
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                conn.Open();
                OleDbCommand cmd = null;

                cmd = new OleDbCommand(@"SELECT FtjID,Nation,Navn,IRCS,EUIdent FROM MakkerFartøj", conn);
                OleDbDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    Classes.PartnerVessel fm = new Classes.PartnerVessel();
                    fm.FtjID = dr["FtjID"].ToString();
                    fm.Nation = dr["Nation"].ToString();
                    fm.Navn = dr["Navn"].ToString();
                    fm.IRCS = dr["IRCS"].ToString();
                    fm.EUIdent = dr["EUIdent"].ToString();
                    list.Add(fm);
                }
            }
            // A stored row counts as a match only if all five fields are equal. Nation is compared
            // using its first three characters. For example, a vessel with Nation "DNKxx" matches
            // a stored Nation of "DNK". A Nation shorter than three characters never matches, so
            // that vessel goes on to the write path.
            bool exists = list.Where(pv => pv.FtjID == vessel.FtjID && vessel.Nation.Length >= 3 && pv.Nation == vessel.Nation.Substring(0, 3) && pv.Navn == vessel.Navn && pv.IRCS == vessel.IRCS && pv.EUIdent == vessel.EUIdent).Any();
            if (exists)
            {
                return true;
            }
            else
            {
                using (OleDbConnection conn = new OleDbConnection(connectionString))
                {
                    try
                    {
                        conn.Open();

                        OleDbCommand cmd = null;
                        // GetPartnerVessel is asked for the incoming vessel's Id, and a returned
                        // Id of 0 is taken to mean no such row exists yet.
                        Classes.PartnerVessel v = GetPartnerVessel(vessel.Id);
                        if (v.Id == 0)
                        {
                            // The INSERT uses anonymous ? placeholders, so the five values below
                            // bind purely by their order: FtjID, Nation, Navn, IRCS, EUIdent.
                            cmd = new OleDbCommand(@"INSERT INTO MakkerFartøj
                                                    (FtjID,Nation,Navn,IRCS,EUIdent)
                                                    VALUES
                                                    (?,?,?,?,?)
                                                    ", conn);
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@FtjID", vessel.FtjID);
                            // Only the first three characters of Nation are stored. Substring
                            // throws for a shorter string, and the catch below turns that into a
                            // logged false.
                            cmd.Parameters.AddWithValue("@Nation", vessel.Nation.Substring(0, 3));
                            cmd.Parameters.AddWithValue("@Navn", vessel.Navn);
                            cmd.Parameters.AddWithValue("@IRCS", vessel.IRCS);
                            cmd.Parameters.AddWithValue("@EUIdent", vessel.EUIdent);
                        }
                        else
                        {
                            // This branch updates the single row whose Id equals vessel.Id. @Id is
                            // added last because it is the last placeholder in the statement.
                            cmd = new OleDbCommand(@"UPDATE MakkerFartøj 
                                              SET FtjID = @FtjID, Nation=@Nation,
                                              Navn =@Navn, IRCS = @IRCS, EUIdent=@EUIdent WHERE Id = @Id", conn);
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@FtjID", vessel.FtjID);
                            cmd.Parameters.AddWithValue("@Nation", vessel.Nation.Substring(0, 3));
                            cmd.Parameters.AddWithValue("@Navn", vessel.Navn);
                            cmd.Parameters.AddWithValue("@IRCS", vessel.IRCS);
                            cmd.Parameters.AddWithValue("@EUIdent", vessel.EUIdent);
                            cmd.Parameters.AddWithValue("@Id", vessel.Id);
                        }

                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        Classes.Logger.Log("FEJL i UpdateVessel:\r\n" + ex.Message);
                        return false;
                    }
                }
                return true;
            }

        }
        /// <summary>
        /// Add a new message to the database
        /// </summary>
        public bool AddNewBesked(Classes.Besked besked)
        {
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();

                    OleDbCommand cmd = null;
                    cmd = new OleDbCommand(@"INSERT INTO Besked
                                                    (DatoTid, Afsender, Modtager, Besked, Læst, MessageId)
                                                    VALUES
                                                    (@DatoTid, @Afsender, @Modtager, @Besked, @Læst, @MessageId)
                                                    ", conn);
                    cmd.Parameters.Clear();
                    // DatoTid is turned into text and parsed back under the current culture, then
                    // sent with the explicit DBTimeStamp type instead of a type inferred by
                    // AddWithValue.
                    cmd.Parameters.Add("@DatoTid", OleDbType.DBTimeStamp).Value = DateTime.Parse(besked.DatoTid.ToString());
                    cmd.Parameters.AddWithValue("@Afsender", besked.Afsender);
                    cmd.Parameters.AddWithValue("@Modtager", besked.Modtager);
                    // The Besked column is filled from BeskedTekst.
                    cmd.Parameters.AddWithValue("@Besked", besked.BeskedTekst);
                    cmd.Parameters.AddWithValue("@Læst", besked.Læst);
                    cmd.Parameters.AddWithValue("@MessageId", besked.MessageId);

                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Classes.Logger.Log("FEJL i AddNewBesked:\r\n" + ex.Message);
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Update the messages table when opened
        /// </summary>
        public bool BeskedLæst(long RecordId)
        {
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();

                    OleDbCommand cmd = null;
                    cmd = new OleDbCommand(@"UPDATE Besked
                                              SET Læst = @Læst WHERE Id = @Id", conn);
                    cmd.Parameters.Clear();
                    // The order here, Læst then Id, must match the SET and WHERE placeholders.
                    cmd.Parameters.AddWithValue("@Læst", true);
                    cmd.Parameters.AddWithValue("@Id", RecordId);


                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Classes.Logger.Log("FEJL i BeskedLæst:\r\n" + ex.Message);
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Deletes a set gear from the set gear-table
        /// </summary>
        public void DeleteSetGears(int SeqNo)
        {
            // The StringBuilder is reused for all three statements and cleared between them.
            StringBuilder s = new StringBuilder();
            string FAOKode = "";
            decimal Breddegrad = default(decimal);
            decimal Længdegrad = default(decimal);
            // The lookup filters on the GetSequenceNo column, while the delete below filters on
            // SequenceNo.
            s.Append(@"SELECT FAOKode,Breddegrad,Længdegrad FROM SatteRedskaber WHERE GetSequenceNo = @SequenceNo");
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(s.ToString(), conn);
                    cmd.Parameters.AddWithValue("@SequenceNo", SeqNo);
                    using (OleDbDataReader dr = cmd.ExecuteReader())
                    {
                        // Only the first matching row is read. If there is none, or the read
                        // fails, FAOKode stays "" and both coordinates stay 0, and those values
                        // are what the later UPDATE matches against.
                        if (dr.Read())
                        {
                            FAOKode = dr["FAOKode"].ToString();
                            Breddegrad = Convert.ToDecimal(dr["Breddegrad"]);
                            Længdegrad = Convert.ToDecimal(dr["Længdegrad"]);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Classes.Logger.Log("FEJL i DeleteSetGears:\r\n" + ex.Message);
                }
            }

            s.Clear();
            // This step runs after the lookup on purpose, since the values needed for the final
            // UPDATE have to be captured before the rows are gone.
            s.Append(@"DELETE FROM SatteRedskaber WHERE SequenceNo = @SequenceNo");
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(s.ToString(), conn);
                    cmd.Parameters.AddWithValue("@SequenceNo", SeqNo);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Classes.Logger.Log("FEJL i DeleteSetGears:\r\n" + ex.Message);
                }
            }

            s.Clear();
            // Brugt is set to an empty string on every remaining row whose FAOKode, latitude,
            // longitude and GetSequenceNo match the values captured above.
            s.Append(@"UPDATE SatteRedskaber 
                                SET Brugt=''
                            WHERE FAOKode = @FAOKode AND 
                                    Breddegrad=@Breddegrad AND 
                                    Længdegrad=@Længdegrad AND
                                    GetSequenceNo = @SequenceNo
                                    ");
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(s.ToString(), conn);
                    cmd.Parameters.AddWithValue("@FAOKode", FAOKode);
                    // The coordinates are sent as strings made with decimal.ToString under the
                    // current culture, and not as decimals.
                    cmd.Parameters.AddWithValue("@Breddegrad", Breddegrad.ToString());
                    cmd.Parameters.AddWithValue("@Længdegrad", Længdegrad.ToString());
                    // @SequenceNo is added last because it is the last placeholder in the WHERE
                    // clause.
                    cmd.Parameters.AddWithValue("@SequenceNo", SeqNo);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Classes.Logger.Log("FEJL i DeleteSetGears:\r\n" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Deletes every OmbordværendeFangst row with the given SequenceNo. Errors are logged and
        /// never reported to the caller.
        /// </summary>
        public void DeleteOnBoardCatch(int seqNo)
        {
            StringBuilder s = new StringBuilder();
            s.Append(@"DELETE FROM OmbordværendeFangst WHERE SequenceNo = @SequenceNo");
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(s.ToString(), conn);
                    cmd.Parameters.AddWithValue("@SequenceNo", seqNo);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Classes.Logger.Log("FEJL i DeleteOnBoardCatch:\r\n" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Deletes the Ref_MineArt rows whose FAOKode matches; no rows matching is not an error.
        /// </summary>
        public void DeleteFromMySpecies(string FAOKode)
        {
            StringBuilder s = new StringBuilder();
            s.Append(@"DELETE FROM Ref_MineArt WHERE FAOKode= @FAOKode");
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(s.ToString(), conn);
                    cmd.Parameters.AddWithValue("@FAOKode", FAOKode);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Classes.Logger.Log("FEJL i DeleteFromMySpecies:\r\n" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Deletes the Ref_MineFarvande rows with the given Kode, logging any failure.
        /// </summary>
        public void DeleteFromMyAreas(string Kode)
        {
            StringBuilder s = new StringBuilder();
            s.Append(@"DELETE FROM Ref_MineFarvande WHERE Kode= @Kode");
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(s.ToString(), conn);
                    cmd.Parameters.AddWithValue("@Kode", Kode);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Classes.Logger.Log("FEJL i DeleteFromMyAreas:\r\n" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Deletes the Ref_MineNation rows with the given ISO3Code, logging any failure.
        /// </summary>
        public void DeleteFromMyNations(string ISO3Code)
        {
            StringBuilder s = new StringBuilder();
            s.Append(@"DELETE FROM Ref_MineNation WHERE ISO3Code= @ISO3Code");
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(s.ToString(), conn);
                    cmd.Parameters.AddWithValue("@ISO3Code", ISO3Code);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Classes.Logger.Log("FEJL i DeleteFromMyNations:\r\n" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Deletes the Ref_MineEEZ rows with the given Kode, logging any failure.
        /// </summary>
        public void DeleteFromMyEEZ(string kode)
        {
            StringBuilder s = new StringBuilder();
            s.Append(@"DELETE FROM Ref_MineEEZ WHERE Kode= @Kode");
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(s.ToString(), conn);
                    cmd.Parameters.AddWithValue("@Kode", kode);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Classes.Logger.Log("FEJL i DeleteFromMyEEZ:\r\n" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Deletes the single OmbordværendeFangst row with this Id, as opposed to
        /// DeleteOnBoardCatch, which removes every row of a sequence number.
        /// </summary>
        public void DeleteOnBoardCatchById(int Id)
        {
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(@"DELETE FROM OmbordværendeFangst WHERE Id= @Id", conn);
                    cmd.Parameters.AddWithValue("@Id", Id);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Classes.Logger.Log("FEJL i DeleteOnBoardCatchById:\r\n" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Deletes the MineRedskaber row with the given Id, logging any failure.
        /// </summary>
        public void DeleteFromMyGears(int Id)
        {
            StringBuilder s = new StringBuilder();
            s.Append(@"DELETE FROM MineRedskaber WHERE Id= @Id");
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(s.ToString(), conn);
                    cmd.Parameters.AddWithValue("@Id", Id);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Classes.Logger.Log("FEJL i DeleteFromMyGears:\r\n" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Deletes the Ref_ArtTilst rows whose FAOKode matches, logging any failure.
        /// </summary>
        public void DeleteFromMySpeciesPresentation(string fAOKode)
        {
            StringBuilder s = new StringBuilder();
            s.Append(@"DELETE FROM Ref_ArtTilst WHERE FAOKode= @FAOKode");
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(s.ToString(), conn);
                    cmd.Parameters.AddWithValue("@FAOKode", fAOKode);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Classes.Logger.Log("FEJL i DeleteFromMySpeciesPresentation:\r\n" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Deletes the Ref_MineHavn rows with the given LoCode, logging any failure.
        /// </summary>
        public void DeleteFromMyPorts(string LoCode)
        {
            StringBuilder s = new StringBuilder();
            s.Append(@"DELETE FROM Ref_MineHavn WHERE LoCode= @LoCode");
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(s.ToString(), conn);
                    cmd.Parameters.AddWithValue("@LoCode", LoCode);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Classes.Logger.Log("FEJL i DeleteFromMyPorts:\r\n" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Deletes the FartøjsFører row with the given Id, logging any failure.
        /// </summary>
        public void DeleteFromVesselMaster(int Id)
        {
            StringBuilder s = new StringBuilder();
            s.Append(@"DELETE FROM FartøjsFører WHERE Id= @Id");
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(s.ToString(), conn);
                    // The parameter name differs from the @Id placeholder, but with OleDb only its
                    // position counts, so it still fills the single placeholder.
                    cmd.Parameters.AddWithValue(".Id", Id);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Classes.Logger.Log("FEJL i DeleteFromVesselMaster:\r\n" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Deletes the Ref_MineOpkøber row whose No column equals the argument, logging any
        /// failure.
        /// </summary>
        public void DeleteFromMyBuyers(int No)
        {
            StringBuilder s = new StringBuilder();
            // The column name No is wrapped in brackets so the database reads it as a column name.
            s.Append(@"DELETE FROM Ref_MineOpkøber WHERE [No]= @No");
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(s.ToString(), conn);
                    cmd.Parameters.AddWithValue("@No", No);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Classes.Logger.Log("FEJL i DeleteFromMyBuyers(int No):\r\n" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Deletes onboard-catch rows only when all five values match: sequence number, species
        /// code, area, EEZ and BMS flag. This leaves other catches within the same sequence number
        /// untouched.
        /// </summary>
        public void DeleteSpecificOnboardCatch(int SeqNo, string FAOKode, string Farvand, string Eez, bool BMS)
        {
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();

                    OleDbCommand cmd = null;
                    cmd = new OleDbCommand(@"DELETE FROM OmbordværendeFangst 
                                            WHERE SequenceNo=@SequenceNo AND
                                                  FAOKode=@FAOKode AND
                                                  Farvand = @Farvand AND
                                                  EEZ = @EEZ AND
                                                  BMS = @BMS
                                            ", conn);
                    // The five values are added in the same order as the five WHERE placeholders.
                    cmd.Parameters.AddWithValue("@SequenceNo", SeqNo);
                    cmd.Parameters.AddWithValue("@FAOKode", FAOKode);
                    cmd.Parameters.AddWithValue("@Farvand", Farvand);
                    cmd.Parameters.AddWithValue("@EEZ", Eez);
                    cmd.Parameters.AddWithValue("@BMS", BMS);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Classes.Logger.Log("FEJL i OnboardCatchRecordExists:\r\n" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Deletes onboard-catch rows that match a logbook page, species, area, EEZ and exact
        /// weight, inside a transaction that is committed on success and rolled back on failure.
        /// </summary>
        public void DeleteOnboardCatchbyFinalDelivery(string pageNo, string catchAreaName, string nationCode, string speciesCode, decimal kg)
        {
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                OleDbTransaction trans = null;
                try
                {
                    conn.Open();
                    // The transaction begins right after the connection opens, and the command is
                    // enlisted in it below. With OleDb, a command on a connection that has an open
                    // transaction must have its Transaction property set before it can execute.
                    trans = conn.BeginTransaction();
                    OleDbCommand cmd = null;
                    cmd = new OleDbCommand(@"DELETE FROM OmbordværendeFangst 
                                            WHERE 
                                                  LogBldNr=@LogBldNr AND
                                                  FAOKode=@FAOKode AND
                                                  Farvand = @Farvand AND
                                                  EEZ = @EEZ AND
                                                  Kg = @Kg
                                            ", conn);
                    cmd.Transaction = trans;
                    cmd.Parameters.AddWithValue("@LogBldNr", pageNo);
                    // The argument names map onto columns as follows: speciesCode goes to FAOKode,
                    // catchAreaName to Farvand, and nationCode to EEZ. These AddWithValue calls
                    // run in placeholder order, not argument order.
                    cmd.Parameters.AddWithValue("@FAOKode", speciesCode);
                    cmd.Parameters.AddWithValue("@Farvand", catchAreaName);
                    cmd.Parameters.AddWithValue("@EEZ", nationCode);
                    // The weight is compared as the text produced by decimal.ToString under the
                    // current culture. For example, 12.5m gives "12.5" under an invariant-style
                    // culture but "12,5" where the comma is the decimal separator.
                    cmd.Parameters.AddWithValue("@Kg", kg.ToString());
                    cmd.ExecuteNonQuery();
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    // trans is still null if Open or BeginTransaction threw, and the
                    // null-conditional call skips the rollback in that case.
                    trans?.Rollback();
                    Classes.Logger.Log("FEJL i OnboardCatchRecordExists:\r\n" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Deletes the MakkerFartøj row with the given Id, logging any failure.
        /// </summary>
        public void DeletePartnerVessel(int Id)
        {
            StringBuilder s = new StringBuilder();
            s.Append(@"DELETE FROM MakkerFartøj WHERE [Id]= @Id");
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(s.ToString(), conn);
                    cmd.Parameters.AddWithValue("@Id", Id);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Classes.Logger.Log("FEJL i DeletePartnerVessel(int Id):\r\n" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Empties the Vms table completely. The DELETE * FROM form is accepted by Access-style
        /// SQL, and there is no WHERE clause.
        /// </summary>
        public void ClearPositionTable()
        {
            StringBuilder s = new StringBuilder();
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                s.Append("DELETE * FROM Vms; ");
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(s.ToString(), conn);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Classes.Logger.Log("FEJL i ClearPositionTable:\r\n" + ex.Message + " ");
                }
            }
        }

        /// <summary>
        /// Returns the first column of the first row of Sidste. It returns an empty string when the
        /// table has no rows or the read fails, so callers cannot tell those two cases apart.
        /// </summary>
        public string GetLastArrival()
        {
            string lastHarbourCode = string.Empty;
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(@"Select SidsteAnkomstHavn  from [Sidste] ", conn);
                    using (OleDbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            lastHarbourCode = dr[0].ToString();
                        }
                    }


                }
                catch (Exception ex)
                {
                    Classes.Logger.Log("FEJL i AddOrUpdateLastArrival:\r\n" + ex.Message);
                }
            }
            return lastHarbourCode;
        }

        /// <summary>
        /// Keeps Sidste as a one-value store. If the table is empty the harbour code is inserted,
        /// and otherwise the existing rows are overwritten.
        /// </summary>
        public void AddOrUpdateLastArrival(string HarbourCode)
        {
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(@"Select Count(*)  from [Sidste] ", conn);
                    // The cast assumes the provider returns Count(*) as a 32-bit integer. Any
                    // other type throws here and is logged by the catch.
                    int count = (int)cmd.ExecuteScalar();

                    if (count == 0)
                    {
                        cmd = new OleDbCommand(@"INSERT INTO Sidste
                                                    (SidsteAnkomstHavn)
                                                    VALUES
                                                    (@SidsteAnkomstHavn)", conn);

                    }
                    else
                    {
                        // This UPDATE has no WHERE clause, so the code is written into every row
                        // of Sidste.
                        cmd = new OleDbCommand(@"UPDATE Sidste 
                                                SET SidsteAnkomstHavn= @SidsteAnkomstHavn", conn);
                    }


                    // The same parameter serves both statements because each has exactly one
                    // placeholder.
                    cmd.Parameters.AddWithValue("@SidsteAnkomstHavn", HarbourCode);

                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Classes.Logger.Log("FEJL i AddOrUpdateLastArrival:\r\n" + ex.Message);
                }
            }
        }
        /// <summary>
        /// Drops the given table
        /// </summary>
        public bool DropTable(string tblName)
        {
            if (string.IsNullOrEmpty(tblName))
                return false;
            StringBuilder s = new StringBuilder();
            // A table name cannot be passed as a parameter, so it is placed in brackets, with each
            // ] doubled so that it stays part of the name. For example, "a]b" becomes DROP TABLE
            // [a]]b];.
            s.Append($@"DROP TABLE [{tblName.Replace("]", "]]")}];");
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();


                    OleDbCommand cmd = new OleDbCommand(s.ToString(), conn);
                    cmd.ExecuteNonQuery();
                    return true;
                }
                catch (Exception ex)
                {
                    Classes.Logger.Log("FEJL i DropTable:\r\n" + ex.Message);
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns a copy of str with every character whose code is 178 removed and surrounding
        /// white space trimmed. For example, " ab" + (char)178 + "c " becomes "abc". A null str
        /// throws on the Length access.
        /// </summary>
        public string FilterString(string str)
        {
            string retStr = "";
            for (int i = 0; i < str.Length; i++)
            {
                int by = str[i];
                // The character is compared by its numeric code, because it is held in an int.
                if (by == 178)
                {
                    continue;
                }

                // Appending with += builds a new string on every kept character.
                retStr += str[i].ToString();
            }
            // Trimming happens after filtering, so white space next to a removed character at
            // either end is also dropped.
            return retStr.Trim();
        }
    }
}
