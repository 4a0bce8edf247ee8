/*
 * Copies lists of reference records, plus single GPS positions, into tables of a local database
 * reached through OLE DB with the shared connectionString. Each method opens its own connection
 * and reuses one command and one StringBuilder. For each element it rebuilds the INSERT text,
 * clears and rebinds the parameters by position, and executes the command. Every method catches
 * any exception, logs it with its own name and returns false, and returns true otherwise. No
 * transaction wraps the loop, so rows inserted before a failing row stay in the table and later
 * elements are not tried. SynchronizePosition writes one GpsData record into Vms instead of
 * looping over a list.
 */
using Elog.Classes;
using ElogSupport.Services.Utility;
using Panel = Elog.Classes.Panel;
using System.Data.OleDb;
using Elog.Interfaces;
using System;
using System.Collections.Generic;
using System.Text;

namespace Elog
{
    public partial class Model : IModel
    {
        //*************************************************************
        // SYNCRONIZE REF_TABELLES FROM VSP
        //*************************************************************

        public bool SynchronizeSpeciesState(List<ArtTilst> artTilstList)
        {
            // Fills Ref_ArtTilst with one row per ArtTilst. The using declaration closes and
            // disposes the connection when the method exits, whether it returns true at the end or
            // false from the catch block.
            using var conn = new OleDbConnection(this.connectionString);
            try
            {
                // One builder serves every row; it is emptied after each execute so each pass
                // builds exactly one statement.
                StringBuilder sbInsStatement = new StringBuilder();

                // Opening inside the try means a connection that cannot be opened is logged and
                // reported as false, the same way a failed insert is.
                conn.Open();

                // Execute insert fpr each class in species species state list - int collection artTilstList
                OleDbCommand command = new OleDbCommand();
                // The same command object is reused for every row; only its text and parameter
                // collection change per element.
                command.Connection = conn;
                // With an empty list the connection is opened, nothing is inserted and the method
                // returns true. Rows are only added: nothing here deletes or looks up existing
                // rows, so whether a repeated code is rejected depends on the table itself.
                foreach (ArtTilst at in artTilstList)
                {
                    sbInsStatement.Append("INSERT INTO Ref_ArtTilst ");
                    sbInsStatement.Append("(FAOKode,TilstandsKode) ");
                    sbInsStatement.Append("VALUES (@FAOKode,@TilstandsKode) ");

                    // For every element the text is "INSERT INTO Ref_ArtTilst
                    // (FAOKode,TilstandsKode) VALUES (@FAOKode,@TilstandsKode) ", which is the
                    // same each time.
                    command.CommandText = sbInsStatement.ToString();
                    // Needed because the command is shared. Without it the previous row's
                    // parameters would stay first in the collection, and since OLE DB binds text
                    // commands by position, the old values would fill the placeholders.
                    command.Parameters.Clear();
                    // Order of the AddWithValue calls must match the order of the placeholders in
                    // VALUES: FAOKode first, TilstandsKode second.
                    command.Parameters.AddWithValue("@FAOKode", at.FAOKode);
                    command.Parameters.AddWithValue("@TilstandsKode", at.TilstandsKode);

                    // Execute statement
                    command.ExecuteNonQuery();
                    // Resets the builder for the next element; without it the second pass would
                    // hold two INSERT statements joined into one command text.
                    sbInsStatement.Clear();
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged. The loop stops at the first failing row,
                // and rows already executed remain in Ref_ArtTilst.
                Logger.Log("FEJL i SynchronizeSpeciesState:\r\n" + ex.Message + " ");
                return false;
            }

            // Reached only after every element has been inserted without an exception.
            return true;
        }


        /// <summary>
        /// Same pattern as SynchronizeSpeciesState, writing each IndsatsOmråder as a Kode and
        /// Beskrivelse pair into Ref_IndsatsOmråder, with one INSERT executed per element on one
        /// open connection.
        /// </summary>
        public bool SynchronizeEffortAreas(List<IndsatsOmråder> iaList)
        {
            using var conn = new OleDbConnection(this.connectionString);
            try
            {
                StringBuilder sbInsStatement = new StringBuilder();

                conn.Open();

                // Execute insert fpr each class in effortArea list
                OleDbCommand command = new OleDbCommand();
                command.Connection = conn;
                foreach (IndsatsOmråder io in iaList)
                {
                    // The double space after the table name is harmless; the column list follows
                    // as a separate token.
                    sbInsStatement.Append("INSERT INTO Ref_IndsatsOmråder  ");
                    sbInsStatement.Append("(Kode,Beskrivelse) ");
                    sbInsStatement.Append("VALUES (@Kode,@Beskrivelse)");

                    // Resulting text: "INSERT INTO Ref_IndsatsOmråder  (Kode,Beskrivelse) VALUES
                    // (@Kode,@Beskrivelse)".
                    command.CommandText = sbInsStatement.ToString();
                    command.Parameters.Clear();
                    // Bound by position: Kode fills the first placeholder and Beskrivelse the
                    // second.
                    command.Parameters.AddWithValue("@Kode", io.Kode);
                    command.Parameters.AddWithValue("@Beskrivelse", io.Beskrivelse);

                    // Execute statement
                    command.ExecuteNonQuery();
                    sbInsStatement.Clear();
                }
            }
            catch (Exception ex)
            {
                // A failure at element n leaves elements before n inserted and skips the rest.
                Logger.Log("FEJL i SynchronizeEffortAreas:\r\n" + ex.Message + " ");
                return false;
            }

            return true;
        }


        /// <summary>
        /// Writes each Havn into Ref_Havn with six columns, turning missing coordinates into
        /// database nulls.
        /// </summary>
        public bool SynchronizeHabour(List<Havn> LpList)
        {
            using var conn = new OleDbConnection(this.connectionString);
            try
            {
                StringBuilder sbInsStatement = new StringBuilder();

                conn.Open();

                // Execute insert fpr each class in harbour list
                OleDbCommand command = new OleDbCommand();
                command.Connection = conn;
                foreach (Havn h in LpList)
                {
                    sbInsStatement.Append("INSERT INTO Ref_Havn ");
                    // Square brackets delimit column names so the database reads them as
                    // identifiers even where a name matches an SQL keyword.
                    sbInsStatement.Append("([No],[LoCode],[Navn],[ISO3Code], Latitude, Longitude) ");
                    sbInsStatement.Append("VALUES (@No,@LoCode,@Navn,@ISO3Code,@Latitude,@Longitude) ");

                    command.CommandText = sbInsStatement.ToString();
                    command.Parameters.Clear();
                    // Six parameters are added in the same order as the VALUES list: No, LoCode,
                    // Navn, ISO3Code, Latitude, Longitude.
                    command.Parameters.AddWithValue("@No", h.No);
                    command.Parameters.AddWithValue("@LoCode", h.LoCode);
                    command.Parameters.AddWithValue("@Navn", h.Navn);
                    command.Parameters.AddWithValue("@ISO3Code", h.ISO3Code);
                    // A null latitude is stored as DBNull. A present one is passed as the text
                    // from its ToString rather than as a number. The (object) cast is needed
                    // because string and DBNull share no type the conditional operator could use,
                    // so without it the expression does not compile.
                    command.Parameters.AddWithValue("@Latitude", h.Latitude != null ? h.Latitude.ToString() : (object)DBNull.Value);
                    // Same null handling as latitude. A harbour with no Longitude gets a null in
                    // that column while the other five columns are still written.
                    command.Parameters.AddWithValue("@Longitude", h.Longitude != null ? h.Longitude.ToString() : (object)DBNull.Value);

                    // Execute statement
                    command.ExecuteNonQuery();
                    sbInsStatement.Clear();
                }
            }
            catch (Exception ex)
            {
                // Any row failure, including a value the column type rejects, ends the loop here
                // with false.
                Logger.Log("FEJL i SynchronizeHabour:\r\n" + ex.Message + " ");
                return false;
            }

            return true;
        }


        /// <summary>
        /// Writes each Art into Ref_Art. The two boolean flags are converted to 0 or 1 before
        /// binding.
        /// </summary>
        public bool SynchronizeSpecies(List<Art> arter)
        {
            using var conn = new OleDbConnection(this.connectionString);
            try
            {
                StringBuilder sbInsStatement = new StringBuilder();

                conn.Open();
                
                // Execute insert fpr each class in species list - int collection artList
                OleDbCommand command = new OleDbCommand();
                command.Connection = conn;
                foreach (Art s in arter)
                {
                    
                    //Lav insert string
                    sbInsStatement.Append("INSERT INTO Ref_Art");
                    // The fragments join as "INSERT INTO Ref_Art(ArtsNavn,...)"; the opening
                    // parenthesis separates the table name, so no space is needed.
                    sbInsStatement.Append("(ArtsNavn,FAOKode,DNKKode,SkalTælles,ToskalledeBløddyr) ");

                    // OleDbType.Boolean is not supported by compactdatabase, so int 0 or 1 is used (boolean support sql server database)
                    int ts = s.SkalTaelles ? 1: 0;                   
                    // Example: SkalTaelles true and ToSkalledeBloeddyr false give ts = 1 and tsk =
                    // 0, which are bound as @st and @tsk.
                    int tsk = s.ToSkalledeBloeddyr ? 1: 0;

                    // The placeholders @st and @tsk do not share the column names. Binding is
                    // positional, so they land in SkalTælles and ToskalledeBløddyr because they
                    // are fourth and fifth in both lists.
                    sbInsStatement.Append("VALUES(@ArtsNavn,@FAOKode,@DNKKode,@st,@tsk ) ");

                    // Cleared before each row because the command is shared across iterations.
                    command.Parameters.Clear();
                    command.Parameters.AddWithValue("@ArtsNavn", s.ArtsNavn);
                    command.Parameters.AddWithValue("@FAOKode", s.FAOKode);
                    command.Parameters.AddWithValue("@DNKKode", s.DNKKode);
                    command.Parameters.AddWithValue("@st", ts);
                    command.Parameters.AddWithValue("@tsk", tsk);
                    // Assigning CommandText after the parameters is fine; both only need to be in
                    // place before ExecuteNonQuery.
                    command.CommandText = sbInsStatement.ToString();

                    // Execute statement
                    command.ExecuteNonQuery();
                    sbInsStatement.Clear();
                }
            }
            catch (Exception ex)
            {
                // Only ex.Message reaches the log, so the failing element is not identified beyond
                // that message.
                Logger.Log("FEJL i SynchronizeSpecies:\r\n" + ex.Message + " ");
                return false;
            }

            return true;
        }


        /// <summary>
        /// Writes each Nation into Ref_Nation as name, ISO3 code and ISO2 code.
        /// </summary>
        public bool SynchronizeNations(List<Nation> nationer)
        {
            using var conn = new OleDbConnection(this.connectionString);
            try
            {
                StringBuilder sbInsStatement = new StringBuilder();

                conn.Open();

                // Execute insert fpr each class in Nation list
                OleDbCommand command = new OleDbCommand();
                command.Connection = conn;
                foreach (Nation n in nationer)
                {
                    //Lav insert string
                    sbInsStatement.Append("INSERT INTO Ref_Nation");
                    sbInsStatement.Append("(Navn,ISO3Code,ISO2Code)");
                    // Built text is "INSERT INTO Ref_Nation(Navn,ISO3Code,ISO2Code)VALUES (...)".
                    // The closing parenthesis separates the column list from VALUES without a
                    // space.
                    sbInsStatement.Append("VALUES (@Navn,@ISO3Code,@ISO2Code)");

                    command.Parameters.Clear(); // Clear collection for each iteration
                    // Positional binding: Navn, ISO3Code, ISO2Code, matching the VALUES order.
                    command.Parameters.AddWithValue("@Navn", n.Navn);
                    command.Parameters.AddWithValue("@ISO3Code", n.ISO3Code);
                    command.Parameters.AddWithValue("@ISO2Code", n.ISO2Code);
                    command.CommandText = sbInsStatement.ToString();

                    // Execute statement
                    command.ExecuteNonQuery();
                    sbInsStatement.Clear();
                }
            }
            catch (Exception ex)
            {
                // Returns false on the first failing nation; nations before it stay inserted.
                Logger.Log("FEJL i SynchronizeNations:\r\n" + ex.Message + " ");
                return false;
            }

            return true;
        }


        /// <summary>
        /// Writes each Farvande into Ref_Farvande with its code, name, type and sort order.
        /// </summary>
        public bool SynchronizeAreas(List<Farvande> farvande)
        {
            using var conn = new OleDbConnection(this.connectionString);
            try
            {
                StringBuilder sbInsStatement = new StringBuilder();

                conn.Open();

                // Execute insert fpr each class in Area list
                OleDbCommand command = new OleDbCommand();
                command.Connection = conn;
                foreach (Farvande f in farvande)
                {
                    //Lav insert string
                    sbInsStatement.Append("INSERT INTO Ref_Farvande");
                    // Type is bracketed so it is read as a column name; the other columns are not
                    // bracketed.
                    sbInsStatement.Append("(Kode,Navn,[Type],Sortering)");
                    sbInsStatement.Append("VALUES (@Kode,@Navn,@Type,@Sortering)");

                    command.Parameters.Clear(); // Clear collection for each iteration
                    // Four parameters, bound in the order Kode, Navn, Type, Sortering.
                    command.Parameters.AddWithValue("@Kode", f.Kode);
                    command.Parameters.AddWithValue("@Navn", f.Navn);
                    command.Parameters.AddWithValue("@Type", f.Type);
                    // Sortering is passed with its own type, not as text.
                    command.Parameters.AddWithValue("@Sortering", f.Sortering);
                    command.CommandText = sbInsStatement.ToString();

                    // Execute statement
                    command.ExecuteNonQuery();
                    sbInsStatement.Clear();
                }
            }
            catch (Exception ex)
            {
                // Same failure handling: log the message and return false.
                Logger.Log("FEJL i SynchronizeAreas:\r\n" + ex.Message + " ");
                return false;
            }

            return true;
        }


        /// <summary>
        /// Writes each FarvandICES into Ref_FarvandICES, pairing an IcesKode with a Farvand value,
        /// one row per element.
        /// </summary>
        public bool SynchronizeAreasICES(List<FarvandICES> farvandeICES)
        {
            using var conn = new OleDbConnection(this.connectionString);
            try
            {
                StringBuilder sbInsStatement = new StringBuilder();

                conn.Open();

                // Execute insert fpr each class in AreaICES list
                OleDbCommand command = new OleDbCommand();
                command.Connection = conn;
                foreach (FarvandICES fICES in farvandeICES)
                {
                    //Lav insert string
                    sbInsStatement.Append("INSERT INTO Ref_FarvandICES");
                    sbInsStatement.Append("(IcesKode,Farvand)");
                    sbInsStatement.Append("VALUES (@IcesKode,@Farvand)");

                    command.Parameters.Clear(); // Clear collection for each iteration
                    // Positional: IcesKode first, Farvand second.
                    command.Parameters.AddWithValue("@IcesKode", fICES.IcesKode);
                    command.Parameters.AddWithValue("@Farvand", fICES.Farvand);
                    command.CommandText = sbInsStatement.ToString();

                    // Execute statement
                    command.ExecuteNonQuery();
                    sbInsStatement.Clear();
                }
            }
            catch (Exception ex)
            {
                // Rows inserted before the failure remain; the caller only sees false.
                Logger.Log("FEJL i SynchronizeAreasICES:\r\n" + ex.Message + " ");
                return false;
            }

            return true;
        }


        /// <summary>
        /// Writes each FarvandMuslingN2000 into Ref_FarvandMuslingN2000 as an MFarvand and N2000
        /// pair.
        /// </summary>
        public bool SynchronizeAreasClamsN2000(List<FarvandMuslingN2000> farvandMuslingN2000)
        {
            using var conn = new OleDbConnection(this.connectionString);
            try
            {
                StringBuilder sbInsStatement = new StringBuilder();

                conn.Open();

                // Execute insert fpr each class in AreaClamsN2000 collection
                OleDbCommand command = new OleDbCommand();
                command.Connection = conn;
                foreach (FarvandMuslingN2000 fmN2000 in farvandMuslingN2000)
                {
                    sbInsStatement.Append("INSERT INTO Ref_FarvandMuslingN2000");
                    sbInsStatement.Append("(MFarvand,N2000)");
                    sbInsStatement.Append("VALUES (@MFarvand,@N2000)");

                    command.Parameters.Clear(); // Clear collection for each iteration
                    // Bound by position to the two placeholders, MFarvand then N2000.
                    command.Parameters.AddWithValue("@MFarvand", fmN2000.MFarvand);
                    command.Parameters.AddWithValue("@N2000", fmN2000.N2000);
                    command.CommandText = sbInsStatement.ToString();

                    // Execute statement
                    command.ExecuteNonQuery();
                    sbInsStatement.Clear();
                }
            }
            catch (Exception ex)
            {
                // Logs the message and reports failure; partial inserts are kept.
                Logger.Log("FEJL i SynchronizeAreasClamsN2000:\r\n" + ex.Message + " ");
                return false;
            }

            return true;
        }


        /// <summary>
        /// Writes each FarvandNation into Ref_FarvandNation as a Farvand and Nation pair.
        /// </summary>
        public bool SynchronizeAreasNations(List<FarvandNation> farvandNation)
        {
            using var conn = new OleDbConnection(this.connectionString);
            try
            {
                StringBuilder sbInsStatement = new StringBuilder();

                conn.Open();

                // Execute insert fpr each class in AreaNations collection
                OleDbCommand command = new OleDbCommand();
                command.Connection = conn;
                foreach (FarvandNation fn in farvandNation)
                {
                    sbInsStatement.Append("INSERT INTO Ref_FarvandNation");
                    sbInsStatement.Append("(Farvand,Nation)");
                    sbInsStatement.Append("VALUES (@Farvand,@Nation)");          
      
                    command.Parameters.Clear(); // Clear collection for each iteration
                    // Positional binding, Farvand first, Nation second.
                    command.Parameters.AddWithValue("@Farvand", fn.Farvand);
                    command.Parameters.AddWithValue("@Nation", fn.Nation);
                    command.CommandText = sbInsStatement.ToString();

                    // Execute statement
                    command.ExecuteNonQuery();
                    sbInsStatement.Clear();
                }
            }
            catch (Exception ex)
            {
                // Same handling: the first failing element ends the loop and the method returns
                // false.
                Logger.Log("FEJL i SynchronizeAreasNations:\r\n" + ex.Message + " ");
                return false;
            }

            return true;
        }


        /// <summary>
        /// Writes each FarvandSkifteLinier into Ref_FarvandSkifteLinier: two points given as
        /// Laengde and Bredde, a distance and a description. The four coordinates and the distance
        /// are passed as text.
        /// </summary>
        public bool SynchronizeAreasShiftLines(List<FarvandSkifteLinier> farvandSkifteLinier)
        {
            using var conn = new OleDbConnection(this.connectionString);
            try
            {
                StringBuilder sbInsStatement = new StringBuilder();

                conn.Open();

                // Execute insert statemente for each class in FarvandSkifteLinier collection
                OleDbCommand command = new OleDbCommand();
                command.Connection = conn;
                foreach (FarvandSkifteLinier fsl in farvandSkifteLinier)
                {
                    sbInsStatement.Append("INSERT INTO Ref_FarvandSkifteLinier");
                    // Six columns: point 1 longitude and latitude, point 2 longitude and latitude,
                    // Afstand and Beskrivelse, in that order.
                    sbInsStatement.Append("(P1Laengde,P1Bredde,P2Laengde,P2Bredde,Afstand,Beskrivelse)");
                    sbInsStatement.Append("VALUES (@P1Laengde,@P1Bredde,@P2Laengde,@P2Bredde,@Afstand,@Beskrivelse)");

                    command.Parameters.Clear(); // Clear collection for each iteration
                    //No need to format - value is already formatet when the object was parsed
                    command.Parameters.AddWithValue("@P1Laengde", fsl.P1Laengde.ToString());
                    // Each numeric field is sent as the string its ToString produces, so the
                    // stored text is whatever form the object already holds.
                    command.Parameters.AddWithValue("@P1Bredde", fsl.P1Bredde.ToString());
                    // Binding goes by position, so the parameters added third and fourth fill
                    // @P2Laengde and @P2Bredde whatever name is given here.
                    command.Parameters.AddWithValue("P2Laengde", fsl.P2Laengde.ToString());
                    command.Parameters.AddWithValue("P2Bredde", fsl.P2Bredde.ToString());
                    // Afstand is also passed as text; Beskrivelse on the next line is passed
                    // unchanged.
                    command.Parameters.AddWithValue("@Afstand", fsl.Afstand.ToString());
                    command.Parameters.AddWithValue("@Beskrivelse", fsl.Beskrivelse);
                    command.CommandText = sbInsStatement.ToString();

                    // Execute statement
                    command.ExecuteNonQuery();
                    sbInsStatement.Clear();
                }
            }
            catch (Exception ex)
            {
                // This log line uses " : " with no line break, unlike the other methods' "FEJL i
                // ...:\r\n" prefix, so a search over the log must allow for both forms.
                Logger.Log("FEJL i SynchronizeAreasShiftLines : " + ex.Message);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Writes each EEZ into Ref_EEZ with code, description and ReqDybde.
        /// </summary>
        public bool SynchronizeEEZ(List<EEZ> eezList)
        {
            using var conn = new OleDbConnection(this.connectionString);
            try
            {
                StringBuilder sbInsStatement = new StringBuilder();

                conn.Open();

                 // Execute insert for each class in EEZ collection
                OleDbCommand command = new OleDbCommand();
                command.Connection = conn;
                foreach (EEZ e in eezList)
                {
                    sbInsStatement.Append("INSERT INTO Ref_EEZ");
                    sbInsStatement.Append("(Kode,Beskrivelse,ReqDybde)");
                    sbInsStatement.Append("VALUES (@Kode,@Beskrivelse,@ReqDybde)");

                    command.Parameters.Clear(); // Clear collection for each iteration
                    // Three parameters in VALUES order: Kode, Beskrivelse, ReqDybde.
                    command.Parameters.AddWithValue("@Kode", e.Kode);
                    command.Parameters.AddWithValue("@Beskrivelse", e.Beskrivelse);
                    // ReqDybde is bound with its own type as held on the EEZ object.
                    command.Parameters.AddWithValue("@ReqDybde", e.ReqDybde);
                    command.CommandText = sbInsStatement.ToString();

                    // Execute statement
                    command.ExecuteNonQuery();
                    sbInsStatement.Clear();
                }
            }
            catch (Exception ex)
            {
                // Logs and returns false; earlier EEZ rows stay inserted.
                Logger.Log("FEJL i SynchronizeEEZ:\r\n" + ex.Message + " ");
                return false;
            }

            return true;
        }


        /// <summary>
        /// Inserts one row into Vms from a single GpsData record, with no loop. It returns true
        /// once that row is written.
        /// </summary>
        public bool SynchronizePosition(GpsData gpsdata)
        {
            using var conn = new OleDbConnection(this.connectionString);
            try
            {
                StringBuilder sbInsStatement = new StringBuilder();

                conn.Open();

                // Execute insert for GPS position
                OleDbCommand command = new OleDbCommand();
                command.Connection = conn;

                // Built text is "INSERT INTO Vms (PosDateTime, Latitude, Longitude, Signal, Speed,
                // Course)VALUES (...)", built once because there is only one row.
                sbInsStatement.Append("INSERT INTO Vms ");
                sbInsStatement.Append("(PosDateTime, Latitude, Longitude, Signal, Speed, Course)");
                sbInsStatement.Append("VALUES (@PosDateTime, @Latitude, @Longitude, @Signal, @Speed, @Course)");

                command.Parameters.Clear();
                // The timestamp is converted with ToLocalTime before it is stored, so PosDateTime
                // holds local time rather than the value as received.
                command.Parameters.AddWithValue("@PosDateTime", gpsdata.ts.ToLocalTime()); ;
                // Latitude and longitude come from the nested gps member and are sent as the text
                // from ToString, not as numbers.
                command.Parameters.AddWithValue("@Latitude", gpsdata.gps.lat.ToString());
                command.Parameters.AddWithValue("@Longitude", gpsdata.gps.lon.ToString());
                // Signal, speed and course are passed with their own types, in the order the
                // VALUES list expects.
                command.Parameters.AddWithValue("@Signal", gpsdata.sig);
                command.Parameters.AddWithValue("@Speed", gpsdata.speed);
                command.Parameters.AddWithValue("@Course", gpsdata.course);
                command.CommandText = sbInsStatement.ToString();

                // Execute statement
                command.ExecuteNonQuery();
                sbInsStatement.Clear();
            }
            catch (Exception ex)
            {
                // Any failure in opening, binding or executing is logged and returns false, and no
                // Vms row is written.
                Logger.Log("FEJL i SynchronizePosition:\r\n" + ex.Message + " ");
                return false;
            }

            return true;
        }


        /// <summary>
        /// Writes each LandingsTilstand into Ref_LandingsTilstand with code, short text,
        /// description and sort order.
        /// </summary>
        public bool SynchronizePresentation(List<LandingsTilstand> landingsTilstandList)
        {
            using var conn = new OleDbConnection(this.connectionString);
            try
            {
                StringBuilder sbInsStatement = new StringBuilder();

                conn.Open();

                // Execute insert for each class in LandingsTilstand collection
                OleDbCommand command = new OleDbCommand();
                command.Connection = conn;
                foreach (LandingsTilstand lt in landingsTilstandList)
                {
                    sbInsStatement.Append("INSERT INTO Ref_LandingsTilstand");
                    sbInsStatement.Append("(Kode, Tekst, Beskrivelse, Sortering)");
                    sbInsStatement.Append("VALUES (@Kode, @Tekst, @Beskrivelse, @Sortering)");

                    command.Parameters.Clear(); // Clear collection for each iteration
                    // Positional order: Kode, Tekst, Beskrivelse, Sortering.
                    command.Parameters.AddWithValue("@Kode", lt.Kode);
                    command.Parameters.AddWithValue("@Tekst", lt.Tekst);
                    command.Parameters.AddWithValue("@Beskrivelse", lt.Beskrivelse);
                    // Sortering goes in fourth place, matching the last placeholder.
                    command.Parameters.AddWithValue("@Sortering", lt.Sortering);
                    command.CommandText = sbInsStatement.ToString();

                    // Execute statement
                    command.ExecuteNonQuery();
                    sbInsStatement.Clear();
                }
            }
            catch (Exception ex)
            {
                // Stops at the first failing element and returns false.
                Logger.Log("FEJL i SynchronizePresentation:\r\n" + ex.Message + " ");
                return false;
            }

            return true;
        }


        /// <summary>
        /// Writes each Redskab into Ref_Redskab: FAO code, Danish and FAO texts, activity and
        /// status.
        /// </summary>
        public bool SynchronizeGears(List<Redskab> redskabList)
        {
            using var conn = new OleDbConnection(this.connectionString);
            try
            {
                StringBuilder sbInsStatement = new StringBuilder();

                conn.Open();

                // Execute insert for each class in Redskab collection
                OleDbCommand command = new OleDbCommand();
                command.Connection = conn;
                foreach (Redskab r in redskabList)
                {
                    sbInsStatement.Append("INSERT INTO Ref_Redskab");
                    sbInsStatement.Append("(FAOKode,DNKTekst,FAOTekst,RedskabsAktivitet,RedskabsStatus)");
                    sbInsStatement.Append("VALUES (@FAOKode,@DNKTekst,@FAOTekst,@RedskabsAktivitet,@RedskabsStatus)");

                    command.Parameters.Clear(); // Clear collection for each iteration
                    // Five parameters bound in VALUES order, from FAOKode through RedskabsStatus.
                    command.Parameters.AddWithValue("@FAOKode", r.FAOKode);
                    command.Parameters.AddWithValue("@DNKTekst", r.DNKTekst);
                    command.Parameters.AddWithValue("@FAOTekst", r.FAOTekst);
                    // RedskabsAktivitet and RedskabsStatus are passed with their own types, fourth
                    // and fifth.
                    command.Parameters.AddWithValue("@RedskabsAktivitet", r.RedskabsAktivitet);
                    command.Parameters.AddWithValue("@RedskabsStatus", r.RedskabsStatus);
                    command.CommandText = sbInsStatement.ToString();

                    // Execute statement
                    command.ExecuteNonQuery();
                    sbInsStatement.Clear();
                }
            }
            catch (Exception ex)
            {
                // Logs the message and reports failure; gears already inserted remain.
                Logger.Log("FEJL i SynchronizeGears:\r\n" + ex.Message + " ");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes each Panel into Ref_Panel. The alias at the top of the file fixes Panel to
        /// Elog.Classes.Panel, so the list element type is that class.
        /// </summary>
        public bool SynchronizePanel(List<Panel> panelList)
        {
            using var conn = new OleDbConnection(this.connectionString);
            try
            {
                StringBuilder sbInsStatement = new StringBuilder();

                conn.Open();

                // Execute insert for each class in Panel collection
                OleDbCommand command = new OleDbCommand();
                command.Connection = conn;
                foreach (Panel p in panelList)
                {
                    sbInsStatement.Append("INSERT INTO Ref_Panel");
                    sbInsStatement.Append("(Nr,Tekst,TekstLang,LovligFarvand)");
                    sbInsStatement.Append("VALUES (@Nr,@Tekst,@TekstLang,@LovligFarvand)");

                    command.Parameters.Clear(); // Clear collection for each iteration
                    // Positional: Nr, Tekst, TekstLang, LovligFarvand.
                    command.Parameters.AddWithValue("@Nr", p.Nr);
                    command.Parameters.AddWithValue("@Tekst", p.Tekst);
                    command.Parameters.AddWithValue("@TekstLang", p.TekstLang);
                    // LovligFarvand is the fourth and last value, matching the final column.
                    command.Parameters.AddWithValue("@LovligFarvand", p.LovligFarvand);
                    command.CommandText = sbInsStatement.ToString();

                    // Execute statement
                    command.ExecuteNonQuery();
                    sbInsStatement.Clear();
                }
            }
            catch (Exception ex)
            {
                // Same failure handling as the other reference tables.
                Logger.Log("FEJL i SynchronizePanel:\r\n" + ex.Message + " ");
                return false;
            }

            return true;
        }


        /// <summary>
        /// Writes each RedskabParameter into Ref_RedskabParameter: the gear's FAO code, the
        /// parameter name, its unit and a minimum and maximum value.
        /// </summary>
        public bool SynchronizeGearsParm(List<RedskabParameter> redskabParmList)
        {
            using var conn = new OleDbConnection(this.connectionString);
            try
            {
                StringBuilder sbInsStatement = new StringBuilder();

                conn.Open();

                // Execute insert for each class in RedskabParameter collection
                OleDbCommand command = new OleDbCommand();
                command.Connection = conn;
                foreach (RedskabParameter r in redskabParmList)
                {
                    sbInsStatement.Append("INSERT INTO Ref_RedskabParameter");
                    sbInsStatement.Append("(FAOKode,Parameter,Enhed,MinValue,MaxValue)");
                    sbInsStatement.Append("VALUES (@FAOKode,@Parameter,@Enhed,@MinValue,@MaxValue)");

                    command.Parameters.Clear(); // Clear collection for each iteration
                    // Five parameters, bound in the order FAOKode, Parameter, Enhed, MinValue,
                    // MaxValue.
                    command.Parameters.AddWithValue("@FAOKode", r.FAOKode);
                    command.Parameters.AddWithValue("@Parameter", r.Parameter);
                    command.Parameters.AddWithValue("@Enhed", r.Enhed);
                    // MinValue and MaxValue are passed with their own types, fourth and fifth.
                    command.Parameters.AddWithValue("@MinValue", r.MinValue);
                    command.Parameters.AddWithValue("@MaxValue", r.MaxValue);
                    command.CommandText = sbInsStatement.ToString();

                    // Execute statement
                    command.ExecuteNonQuery();
                    sbInsStatement.Clear();
                }
            }
            catch (Exception ex)
            {
                // Logs and returns false; rows already executed remain.
                Logger.Log("FEJL i SynchronizeGearsParm:\r\n" + ex.Message + " ");
                return false;
            }

            return true;
        }


        public bool SynchronizeXmlTagsList(List<XmlTags> xmlTagsList)
        {
            using OleDbConnection conn = new OleDbConnection(this.connectionString);
            // Writes each XmlTags into Ref_XmlTags as a Kode and Tekst pair, following the same
            // open, loop and insert pattern.
            try
            {
                StringBuilder sbInsStatement = new StringBuilder();

                conn.Open();

                // Execute insert for each class in XmlTags collection
                OleDbCommand command = new OleDbCommand();
                command.Connection = conn;
                foreach (XmlTags xml in xmlTagsList)
                {
                    sbInsStatement.Append("INSERT INTO Ref_XmlTags");
                    sbInsStatement.Append("(Kode,Tekst)");
                    sbInsStatement.Append("VALUES (@Kode,@Tekst)");

                    command.Parameters.Clear(); // Clear collection for each iteration
                    // Positional: Kode first, Tekst second.
                    command.Parameters.AddWithValue("@Kode", xml.Kode);
                    command.Parameters.AddWithValue("@Tekst", xml.Tekst);
                    command.CommandText = sbInsStatement.ToString();

                    // Execute statement
                    command.ExecuteNonQuery();
                    sbInsStatement.Clear();
                }
            }
            catch (Exception ex)
            {
                // The log prefix names SynchronizeXmlTags rather than the method's full name,
                // which matters when searching the log for this method.
                Logger.Log("FEJL i SynchronizeXmlTags:\r\n" + ex.Message + " ");
                return false;
            }

            return true;
        }


        /// <summary>
        /// Writes each Opkoeber into Ref_Opkøber with country code, name, CVR number and No.
        /// </summary>
        public bool SynchronizeBuyer(List<Opkoeber> opkobList)
        {
            using var conn = new OleDbConnection(this.connectionString);
            try
            {
                StringBuilder sbInsStatement = new StringBuilder();

                conn.Open();

                // Execute insert for each class in Opkøber collection
                OleDbCommand command = new OleDbCommand();
                command.Connection = conn;
                foreach (Opkoeber o in opkobList)
                {
                    sbInsStatement.Append("INSERT INTO Ref_Opkøber");
                    // No is bracketed so it is read as a column name; the table name itself holds
                    // a non-ASCII letter and is sent as written.
                    sbInsStatement.Append("(ISO3Code,Navn,CvrNo,[No])");
                    sbInsStatement.Append("VALUES (@ISO3Code,@Navn,@CvrNo,@No)");

                    command.Parameters.Clear(); // Clear collection for each iteration
                    // Four parameters in VALUES order: ISO3Code, Navn, CvrNo, No.
                    command.Parameters.AddWithValue("@ISO3Code", o.ISO3Code);
                    command.Parameters.AddWithValue("@Navn", o.Navn);
                    command.Parameters.AddWithValue("@CvrNo", o.CvrNo);
                    command.Parameters.AddWithValue("@No",o.No);
                    command.CommandText = sbInsStatement.ToString();

                    // Execute statement
                    command.ExecuteNonQuery();
                    sbInsStatement.Clear();
                }
            }
            catch (Exception ex)
            {
                // Stops at the first failing buyer and returns false.
                Logger.Log("FEJL i SynchronizeBuyer:\r\n" + ex.Message + " ");
                return false;
            }

            return true;
        }


        /// <summary>
        /// Writes each Konservering into Ref_Konservering as a Kode and Tekst pair.
        /// </summary>
        public bool SynchronizePreservation(List<Konservering> konserveringList)
        {
            using var conn = new OleDbConnection(this.connectionString);
            try
            {
                StringBuilder sbInsStatement = new StringBuilder();

                conn.Open();

                // Execute insert for each class in Konserveringer collection
                OleDbCommand command = new OleDbCommand();
                command.Connection = conn;
                foreach (Konservering k in konserveringList)
                {
                    sbInsStatement.Append("INSERT INTO Ref_Konservering");
                    sbInsStatement.Append("([Kode],[Tekst])");
                    sbInsStatement.Append("VALUES ([@Kode],[@Tekst])");

                    command.Parameters.Clear(); // Clear collection for each iteration
                    // Added in the same order as the two VALUES entries: Kode first, Tekst second.
                    command.Parameters.AddWithValue("@Kode", k.Kode);
                    command.Parameters.AddWithValue("@Tekst", k.Tekst);
                    command.CommandText = sbInsStatement.ToString();

                    // Execute statement
                    command.ExecuteNonQuery();
                    sbInsStatement.Clear();
                }
            }
            catch (Exception ex)
            {
                // Logs the message and returns false; earlier rows are kept.
                Logger.Log("FEJL SynchronizePreservation:\r\n" + ex.Message + " ");
                return false;
            }

            return true;
        }


        /// <summary>
        /// Writes each RedskabRecovery into Ref_RedskabRecovery as a Kode and Tekst pair, built the
        /// same way as SynchronizePreservation.
        /// </summary>
        public bool SynchronizeGearsRecovery(List<RedskabRecovery> redskaberRecoveriesList)
        {
            using var conn = new OleDbConnection(this.connectionString);
            try
            {
                StringBuilder sbInsStatement = new StringBuilder();

                conn.Open();

                // Execute insert for each class in RedskabRecovery collection
                OleDbCommand command = new OleDbCommand();
                command.Connection = conn;
                foreach (RedskabRecovery r in redskaberRecoveriesList)
                {
                    sbInsStatement.Append("INSERT INTO Ref_RedskabRecovery");
                    sbInsStatement.Append("([Kode],[Tekst])");
                    sbInsStatement.Append("VALUES ([@Kode],[@Tekst])");

                    command.Parameters.Clear(); // Clear collection for each iteration
                    command.Parameters.AddWithValue("@Kode", r.Kode);
                    // Second parameter, filling the Tekst column after Kode.
                    command.Parameters.AddWithValue("@Tekst", r.Tekst);
                    command.CommandText = sbInsStatement.ToString();

                    // Execute statement
                    command.ExecuteNonQuery();
                    sbInsStatement.Clear();
                }
            }
            catch (Exception ex)
            {
                // Same handling: log the message, return false, and keep any rows already
                // inserted.
                Logger.Log("FEJL SynchronizeGearsRecovery:\r\n" + ex.Message + " ");
                return false;
            }

            return true;
        }


    }
}
