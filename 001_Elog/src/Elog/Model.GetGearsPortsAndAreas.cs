/*
 * Reads reference tables and the user's own lookup tables from an OLE DB database and returns them
 * as lists of model objects: gear parameters and recovery codes, the user's gears, species
 * presentation codes, panels, ports, buyers, and several area tables. Each method works on its
 * own. It opens a fresh connection from connectionString, runs one SELECT, maps each row onto a
 * new object with string columns trimmed, and returns the list, so the methods share no state and
 * can be called in any order. Every exception is caught and logged, and the caller gets the rows
 * read before the failure, so an empty or short list can mean either missing data or a failed
 * read.
 */
using System;
using System.Data.OleDb;
using System.Collections.Generic;
using Elog.Classes;
using Panel = Elog.Classes.Panel;
using System.Data;
using Elog.Interfaces;

namespace Elog
{
    public partial class Model : IModel
    {
        #region Gears

        /// <summary>
        /// Loads every row of Ref_RedskabParameter, unfiltered, as RedskabParameter objects holding
        /// the FAO code, parameter name, unit and allowed minimum and maximum.
        /// GetGearsParametersFrom2 reads the same table for one FAO code and folds the unit into
        /// the name instead.
        /// </summary>
        public List<RedskabParameter> GetAllGearsParameters() 
        {
            // Created before the connection opens, so the method returns an empty list, never
            // null, when opening or reading fails.
            List<RedskabParameter> parameters = new List<RedskabParameter>();

            // The using block disposes, and so closes, the connection when control leaves it,
            // including after a logged exception.
            using (OleDbConnection conn1 = new OleDbConnection(connectionString))
            {
                try
                {
                    conn1.Open();

                    // No WHERE and no ORDER BY, so parameters for all FAO codes come back in
                    // whatever order the database yields.
                    string selectCommand1 = "SELECT FAOKode, Parameter, Enhed, " +
                                                   "MinValue, MaxValue " +
                                            "FROM Ref_RedskabParameter ";

                    OleDbCommand oleDb1 = new OleDbCommand(selectCommand1, conn1);
                    using (OleDbDataReader dataReader1 = oleDb1.ExecuteReader())
                    {
                        while (dataReader1.Read())
                        {
                            RedskabParameter rp = new RedskabParameter();
                            rp.FAOKode   = dataReader1["FAOKode"].ToString().Trim();
                            rp.Parameter = dataReader1["Parameter"].ToString().Trim();
                            // The unit is lowercased, so "MM" and "mm" in the table both become
                            // "mm"; a DBNull unit becomes an empty string because
                            // DBNull.ToString() returns "".
                            rp.Enhed     = dataReader1["Enhed"].ToString().ToLower().Trim();
                            // This is an unboxing cast, which only succeeds when the column holds
                            // a 32-bit integer. A DBNull or another numeric type throws
                            // InvalidCastException, which the catch turns into a log entry, and
                            // the list then holds only the rows read before that one.
                            rp.MinValue  = (int)dataReader1["MinValue"];
                            rp.MaxValue  = (int)dataReader1["MaxValue"];
                            parameters.Add(rp);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are logged with their message only and not rethrown, so callers
                    // cannot tell a failed read from an empty table.
                    Logger.Log("FEJL i GetAllGearsParameters:\r\n" + ex.Message + " ");
                }
            }
            return parameters;

        }

        /// <summary>
        /// Returns every gear recovery code with its text, both trimmed, in database order since
        /// the query has no ORDER BY.
        /// </summary>
        public List<RedskabRecovery> GetAllGearsRecoveries()
        {
            List<RedskabRecovery> recovery = new List<RedskabRecovery>();

            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();

                    // The two literals concatenate to "Ref_RedskabRecovery ", so the table name is
                    // whole once joined.
                    string selectCmd = "SELECT Kode,Tekst FROM Ref_RedskabRecover" +
                                        "y ";

                    OleDbCommand olDb = new OleDbCommand(selectCmd, conn);
                    using (OleDbDataReader dataReader = olDb.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            RedskabRecovery rp = new RedskabRecovery();
                            rp.Kode  = dataReader["Kode"].ToString().Trim();
                            rp.Tekst = dataReader["Tekst"].ToString().Trim();
                            recovery.Add(rp);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL i GetAllGears:\r\n" + ex.Message + " ");
                }
            }
            return recovery;

        }

        /// <summary>
        /// Builds display strings for the parameters of one gear. Each row becomes its name,
        /// followed by the lowercased unit in parentheses when the unit is present and not blank.
        /// For example, Parameter "Length " with Enhed " MM" gives "Length (mm)", while a null or
        /// all-space Enhed gives just "Length".
        /// </summary>
        public List<string> GetGearsParametersFrom(string FAO)
        {
            List<string> parameters = new List<string>();

            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();

                    // The single @FAO placeholder is filled by the one parameter added below;
                    // OleDb binds parameters by position, so what matters is the order of the Add
                    // calls.
                    string selectCommand = "SELECT Parameter,Enhed " +
                                           "FROM Ref_RedskabParameter WHERE FAOKode = @FAO";

                    OleDbCommand oleDb = new OleDbCommand(selectCommand, conn);
                    oleDb.Parameters.AddWithValue("@FAO", FAO);
                    using (OleDbDataReader dataReader = oleDb.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // The unit is checked before anything is appended, so a blank unit
                            // never yields an empty "()" suffix. In the else arm Enhed is known
                            // not to be DBNull, so the inner test always picks the unit text.
                            if (dataReader.IsDBNull("Enhed") || dataReader["Enhed"].ToString().Trim() == "")
                                parameters.Add(dataReader["Parameter"].ToString().Trim());
                            else
                                parameters.Add(dataReader["Parameter"].ToString().Trim() +
                                    " (" + (dataReader.IsDBNull("Enhed") ? "" : dataReader["Enhed"].ToString().Trim().ToLower()) + ")");

                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL i GetAllGears:\r\n" + ex.Message + " ");
                }
            }
            return parameters;
        }

        /// <summary>
        /// Uses the same FAO filter as GetGearsParametersFrom but returns RedskabParameter objects
        /// that carry MinValue and MaxValue. The unit is appended to the name in square brackets,
        /// e.g. "Length [mm]"; FAOKode and Enhed are left unset on each object.
        /// </summary>
        public List<RedskabParameter> GetGearsParametersFrom2(string FAO)
        {
            List<RedskabParameter> rp = new List<RedskabParameter>();
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();

                    string selectCommand = "SELECT Parameter, Enhed, MinValue, MaxValue " +
                                           "FROM Ref_RedskabParameter WHERE FAOKode = @FAO";

                    OleDbCommand oleDb = new OleDbCommand(selectCommand, conn);
                    oleDb.Parameters.AddWithValue("@FAO", FAO);
                    using (OleDbDataReader dataReader = oleDb.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            RedskabParameter r = new RedskabParameter();
                            // The explicit string cast throws InvalidCastException if Enhed holds
                            // a non-string value, which ends the loop through the catch. When the
                            // unit is missing or blank the name is taken without Trim, so padding
                            // in the Parameter column is kept, unlike in the bracketed branch.
                            if (dataReader.IsDBNull("Enhed") || ((string)dataReader["Enhed"]).Trim() == "")
                                r.Parameter = dataReader["Parameter"].ToString();
                            else
                                r.Parameter = dataReader["Parameter"].ToString().Trim() +
                                    " [" + (dataReader.IsDBNull("Enhed") ? "" : dataReader["Enhed"].ToString().Trim().ToLower()) + "]";
                            // These unboxing casts work as in GetAllGearsParameters: a DBNull
                            // bound stops the read, and the returned list holds only earlier rows.
                            r.MinValue = (int)dataReader["MinValue"];
                            r.MaxValue = (int)dataReader["MaxValue"];
                            rp.Add(r);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL i GetGearsParametersFrom2:\r\n" + ex.Message + " ");
                }
            }
            return rp;
        }

        /// <summary>
        /// Loads the user's configured gears from MineRedskaber, each with up to three parameter
        /// names and values kept as text. Rows are sorted by FAO code, so gears with the same code
        /// come out next to each other.
        /// </summary>
        public List<MineRedskaber> GetMyGears()
        {
            List<MineRedskaber> gear = new List<MineRedskaber>();

            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    string selectCmd = "SELECT Id, Beskrivelse, FAOKode, " +
                                                   "Parameter1, Parameter2, Parameter3 ," +
                                                   "Value1, Value2, Value3" +
                                            "   FROM   MineRedskaber" +
                                            "   ORDER BY FAOKode";

                    OleDbCommand olDb = new OleDbCommand(selectCmd, conn);
                    using (OleDbDataReader dataReader = olDb.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            MineRedskaber rp = new MineRedskaber();
                            // Id must be a 32-bit integer column for this cast. Every other field
                            // goes through ToString, so a DBNull in any of them becomes an empty
                            // string rather than an error.
                            rp.Id           = (int)dataReader["Id"];
                            rp.FAOKode      = dataReader["FAOKode"].ToString().Trim();
                            rp.Beskrivelse  = dataReader["Beskrivelse"].ToString().Trim();
                            rp.Parameter1   = dataReader["Parameter1"].ToString().Trim();
                            rp.Parameter2   = dataReader["Parameter2"].ToString().Trim();
                            rp.Parameter3   = dataReader["Parameter3"].ToString().Trim();
                            rp.Value1       = dataReader["Value1"].ToString().Trim();
                            rp.Value2       = dataReader["Value2"].ToString().Trim();
                            rp.Value3       = dataReader["Value3"].ToString().Trim();
                            gear.Add(rp);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL i GetAllGears:\r\n" + ex.Message + " ");
                }
            }
            return gear;

        }

        #endregion Gears

        #region Species Presentations

        /// <summary>
        /// Reads every Ref_ArtTilst row: an Id, an FAO code and a TilstandsKode, with the strings
        /// trimmed and no ordering.
        /// </summary>
        public List<ArtTilst> getAllSpeciesPresentation()
        {
            List<ArtTilst> x = new List<ArtTilst>();

            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    string selectCmd = "SELECT Id, FAOKode, TilstandsKode FROM Ref_ArtTilst";
                    OleDbCommand olDb = new OleDbCommand(selectCmd, conn);
                    using (OleDbDataReader dataReader = olDb.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            ArtTilst a = new ArtTilst();
                            // Id is unboxed directly, so a non-int or DBNull Id ends the read
                            // through the catch.
                            a.Id             = (int)dataReader["Id"];
                            a.FAOKode        = dataReader["FAOKode"].ToString().Trim();
                            a.TilstandsKode  = dataReader["TilstandsKode"].ToString().Trim();
                            x.Add(a);
                        }

                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL i GetAllGears:\r\n" + ex.Message + " ");
                }
                // The return sits inside the using block; the connection is still disposed on the
                // way out. After a logged exception, execution reaches this line with the rows
                // read so far.
                return x;
            }
        }

        #endregion Species Presentations

        #region Panels

        /// <summary>
        /// Returns all Ref_Panel rows ordered by Id, each with its number, short and long text, and
        /// LovligFarvand as trimmed text.
        /// </summary>
        public List<Panel> GetAllPanels()
        {
            List<Panel> panels = new List<Panel>();

            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    string selectCmd = "SELECT Id,Nr,Tekst,TekstLang,LovligFarvand FROM Ref_Panel " +
                        " ORDER BY ID";

                    OleDbCommand olDb = new OleDbCommand(selectCmd, conn);
                    using (OleDbDataReader dataReader = olDb.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            Panel p = new Panel();
                            // Convert.ToInt32 accepts any numeric column type and turns, for
                            // example, a stored 3.0 into 3. A DBNull still throws
                            // InvalidCastException and ends the read via the catch.
                            p.Id = Convert.ToInt32(dataReader["Id"]);
                            p.Nr = Convert.ToInt32(dataReader["Nr"]);
                            p.Tekst = dataReader["Tekst"].ToString().Trim();
                            p.TekstLang = dataReader["TekstLang"].ToString().Trim();
                            p.LovligFarvand = dataReader["LovligFarvand"].ToString().Trim();
                            panels.Add(p);
                        }

                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL i GetAllPanels:\r\n" + ex.Message + " ");
                }
            }
            return panels;
        }

        #endregion Panels


        #region Ports

        /// <summary>
        /// Loads every port from the full Ref_Havn table ordered by Id; GetMyPorts reads the same
        /// columns from Ref_MineHavn.
        /// </summary>
        public List<Havn> GetAllPorts()
        {
            List<Havn> ports = new List<Havn>();

            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    // No is bracketed so the SQL engine reads it as a column name and not as a
                    // keyword.
                    string selectCmd = "SELECT Id,[No],LoCode,Navn," +
                                                    "ISO3Code, Latitude,Longitude FROM Ref_Havn " +
                                                    "ORDER BY Id";

                    OleDbCommand olDb = new OleDbCommand(selectCmd, conn);
                    using (OleDbDataReader dataReader = olDb.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            Havn h = new Havn();
                            h.Id = Convert.ToInt32(dataReader["Id"]);
                            // Unlike the coordinates, No has no null check, so a DBNull here stops
                            // the load of the remaining ports.
                            h.No = Convert.ToInt32(dataReader["No"]);
                            h.LoCode = dataReader["LoCode"].ToString().Trim();
                            h.Navn = dataReader["Navn"].ToString().Trim();
                            h.ISO3Code = dataReader["ISO3Code"].ToString().Trim();
                            // Coordinates are optional: a DBNull gives a null Latitude or
                            // Longitude instead of an exception, so ports without a position still
                            // load.
                            h.Latitude = !dataReader.IsDBNull("Latitude") ? Convert.ToDecimal(dataReader["Latitude"]) : null;
                            h.Longitude = !dataReader.IsDBNull("Longitude") ? Convert.ToDecimal(dataReader["Longitude"]) : null;
                            ports.Add(h);
                        }

                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL i GetAllPorts():\r\n" + ex.Message + " ");
                }
            }
            return ports;
        }

        /// <summary>
        /// Reads the rows of Ref_MineHavn with the same column mapping and null handling as
        /// GetAllPorts.
        /// </summary>
        public List<Havn> GetMyPorts()
        {
            List<Havn> ports = new List<Havn>();

            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    string selectCmd = "SELECT Id,[No],LoCode,Navn,ISO3Code,Latitude,Longitude" +
                                                "   FROM Ref_MineHavn " +
                                                "  ORDER BY Id";

                    OleDbCommand olDb = new OleDbCommand(selectCmd, conn);
                    using (OleDbDataReader dataReader = olDb.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            Havn h = new Havn();
                            h.Id = Convert.ToInt32(dataReader["Id"]);
                            h.No = Convert.ToInt32(dataReader["No"]);
                            h.LoCode = dataReader["LoCode"].ToString().Trim();
                            h.Navn = dataReader["Navn"].ToString().Trim();
                            h.ISO3Code = dataReader["ISO3Code"].ToString().Trim();
                            h.Latitude = !dataReader.IsDBNull("Latitude") ? Convert.ToDecimal(dataReader["Latitude"]) : null;
                            h.Longitude = !dataReader.IsDBNull("Longitude") ? Convert.ToDecimal(dataReader["Longitude"]) : null;
                            ports.Add(h);
                        }

                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL i GetMyPorts():\r\n" + ex.Message + " ");
                }
            }
            return ports;
        }

        /// <summary>
        /// This overload keeps only the Ref_MineHavn rows whose ISO3Code equals Nation as passed;
        /// the argument is not trimmed or case-adjusted before the comparison.
        /// </summary>
        public List<Havn> GetMyPorts(string Nation)
        {
            List<Havn> ports = new List<Havn>();

            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    string selectCmd = "SELECT Id,[No],LoCode,Navn,ISO3Code,Latitude,Longitude" +
                                                "   FROM Ref_MineHavn " +
                                                "   WHERE ISO3Code=@Nation " +
                                                "  ORDER BY Id";

                    OleDbCommand olDb = new OleDbCommand(selectCmd, conn);
                    // The parameter is added under the name @LoCode while the query text uses
                    // @Nation. OleDb matches parameters by order, not by name, so Nation fills the
                    // query's only placeholder.
                    olDb.Parameters.AddWithValue("@LoCode", Nation);
                    using (OleDbDataReader dataReader = olDb.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            Havn h = new Havn();
                            h.Id = Convert.ToInt32(dataReader["Id"]);
                            h.No = Convert.ToInt32(dataReader["No"]);
                            h.LoCode = dataReader["LoCode"].ToString().Trim();
                            h.Navn = dataReader["Navn"].ToString().Trim();
                            h.ISO3Code = dataReader["ISO3Code"].ToString().Trim();
                            h.Latitude = !dataReader.IsDBNull("Latitude") ? Convert.ToDecimal(dataReader["Latitude"]) : null;
                            h.Longitude = !dataReader.IsDBNull("Longitude") ? Convert.ToDecimal(dataReader["Longitude"]) : null;
                            ports.Add(h);
                        }

                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL i GetMyPorts():\r\n" + ex.Message + " ");
                }
            }
            return ports;
        }

        /// <summary>
        /// Loads the user's buyers from Ref_MineOpkøber ordered by Id. Unlike for ports, No is kept
        /// as trimmed text instead of being converted to int, so a DBNull there becomes an empty
        /// string.
        /// </summary>
        public List<Opkoeber> GetMyBuyers()
        {
            List<Opkoeber> ports = new List<Opkoeber>();

            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    string selectCmd = "SELECT Id,ISO3Code,Navn,CvrNo,[No] " +
                                                     "FROM Ref_MineOpkøber" +
                                                    "   ORDER BY Id";

                    OleDbCommand olDb = new OleDbCommand(selectCmd, conn);
                    using (OleDbDataReader dataReader = olDb.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            Opkoeber o = new Opkoeber();
                            // Id goes through Convert.ToInt32, so any numeric column type is
                            // accepted, but a DBNull Id aborts the remaining rows.
                            o.Id = Convert.ToInt32(dataReader["Id"]);
                            o.No = dataReader["No"].ToString().Trim();
                            o.CvrNo = dataReader["CvrNo"].ToString().Trim();
                            o.Navn = dataReader["Navn"].ToString().Trim();
                            o.ISO3Code = dataReader["ISO3Code"].ToString().Trim();
                            ports.Add(o);
                        }

                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL i GetMyBuyers():\r\n" + ex.Message + " ");
                }
            }
            return ports;
        }
       
      

        /// <summary>
        /// Looks up a port's name in Ref_Havn by its LoCode and returns it trimmed. It returns an
        /// empty string when no row matches or when the query fails.
        /// </summary>
        public string GetRealPortNameFromLocode(string loCode)
        {
            string harbourName = "";
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    string selectCmd = "SELECT Navn FROM Ref_Havn" +
                                       "   WHERE LoCode=@LoCode";

                    OleDbCommand olDb = new OleDbCommand(selectCmd, conn);
                    olDb.Parameters.AddWithValue("@LoCode", loCode);
                    using (OleDbDataReader dataReader = olDb.ExecuteReader())
                    {
                        // Only the first matching row is read. If several ports share the LoCode,
                        // the one returned depends on the database's row order, since there is no
                        // ORDER BY.
                        if (dataReader.Read())
                        {
                            harbourName = dataReader["Navn"].ToString().Trim();
                        }

                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL i GetRealPortNameFromLocode():\r\n" + ex.Message + " ");
                }
            }
            return harbourName;
        }

        /// <summary>
        /// Returns a Havn built from the first Ref_Havn row whose LoCode matches. When nothing
        /// matches, a new, empty Havn is returned rather than null, so callers must inspect its
        /// fields to detect a miss.
        /// </summary>
        public Havn GetPortFromLoCode(string loCode)
        {
            Havn h = new Havn();
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    // SELECT * fetches every column, but only Navn, ISO3Code, Latitude and
                    // Longitude are read below; Id and No stay at their defaults.
                    string selectCmd = "SELECT * FROM Ref_Havn" +
                                       "   WHERE LoCode=@LoCode";

                    OleDbCommand olDb = new OleDbCommand(selectCmd, conn);
                    olDb.Parameters.AddWithValue("@LoCode", loCode);
                    using (OleDbDataReader dataReader = olDb.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            // LoCode is copied from the argument, not the row, so the result
                            // carries the caller's exact spelling. Navn is not trimmed here,
                            // unlike in the other port readers.
                            h.LoCode = loCode;
                            h.Navn = dataReader["Navn"].ToString();
                            h.ISO3Code = dataReader["ISO3Code"].ToString().Trim();
                            // There is no DBNull check here. A port without a latitude makes
                            // Convert.ToDecimal throw, the catch logs it, and the returned Havn
                            // keeps LoCode, Navn and ISO3Code but leaves Latitude and Longitude
                            // unset.
                            h.Latitude = Convert.ToDecimal(dataReader["Latitude"]);
                            h.Longitude = Convert.ToDecimal(dataReader["Longitude"]);

                        }

                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL i GetRealPortNameFromLocode():\r\n" + ex.Message + " ");
                }
            }
            return h;
        }
        #endregion

        #region Areas

        /// <summary>
        /// Loads the Ref_FarvandICES rows, each an IcesKode with its Farvand text, ordered by Id.
        /// </summary>
        public List<FarvandICES> GetAllAreasICES()
        {
            List<FarvandICES> ices = new List<FarvandICES>();

            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    string selectCmd = "SELECT Id,IcesKode, Farvand" +
                                                    "   FROM Ref_FarvandICES " +
                                                    "   ORDER BY Id";

                    OleDbCommand olDb = new OleDbCommand(selectCmd, conn);
                    using (OleDbDataReader dataReader = olDb.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            FarvandICES f = new FarvandICES();
                            f.Id = Convert.ToInt32(dataReader["Id"]);
                            f.IcesKode = dataReader["IcesKode"].ToString().Trim();
                            f.Farvand = dataReader["Farvand"].ToString().Trim();
                            ices.Add(f);
                        }

                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL i GetAlleFarvandICEES():\r\n" + ex.Message + " ");
                }
            }
            return ices;
        }

        /// <summary>
        /// Loads the rows of Ref_FarvandSkifteLinier, each a line between two points P1 and P2
        /// given by a Laengde and a Bredde value, plus an Afstand and a Beskrivelse, ordered by Id.
        /// </summary>
        public List<FarvandSkifteLinier> GetAreasShiftLines()
        {
            List<FarvandSkifteLinier> shiftLines = new List<FarvandSkifteLinier>();

            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    string selectCmd = "SELECT Id,P1Laengde,P1Bredde,"
                                                      + "P2Laengde,P2Bredde,Afstand,Beskrivelse" +
                                                    "   FROM Ref_FarvandSkifteLinier " +
                                                    "   ORDER BY Id";

                    OleDbCommand olDb = new OleDbCommand(selectCmd, conn);
                    using (OleDbDataReader dataReader = olDb.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            FarvandSkifteLinier f = new FarvandSkifteLinier();
                            f.Id = Convert.ToInt32(dataReader["Id"]);
                            // All four coordinate values must be non-null and numeric. A single
                            // DBNull stops the load and leaves only the earlier lines in the list.
                            f.P1Laengde = Convert.ToDecimal(dataReader["P1Laengde"]);
                            f.P1Bredde = Convert.ToDecimal(dataReader["P1Bredde"]);
                            f.P2Laengde = Convert.ToDecimal(dataReader["P2Laengde"]);
                            f.P2Bredde = Convert.ToDecimal(dataReader["P2Bredde"]);
                            // Convert.ToInt32 rounds a fractional Afstand to the nearest integer,
                            // with ties going to the even value, so 12.5 becomes 12 and 13.5
                            // becomes 14.
                            f.Afstand = Convert.ToInt32(dataReader["Afstand"]);
                            f.Beskrivelse = dataReader["Beskrivelse"].ToString().Trim();
                            shiftLines.Add(f);
                        }

                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL i GetAreasShiftLines():\r\n" + ex.Message + " ");
                }
            }
            return shiftLines;
        }

        /// <summary>
        /// Loads the Ref_FarvandMuslingN2000 pairs of MFarvand and N2000 values as trimmed text,
        /// ordered by Id.
        /// </summary>
        public List<FarvandMuslingN2000> GetAllAreasClamsN2000()
        {
            List<FarvandMuslingN2000> clams = new List<FarvandMuslingN2000>();

            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    string selectCmd = "SELECT Id, MFarvand, N2000 " +
                                                    "   FROM Ref_FarvandMuslingN2000" +
                                                    "   ORDER BY Id";

                    OleDbCommand olDb = new OleDbCommand(selectCmd, conn);
                    using (OleDbDataReader dataReader = olDb.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            FarvandMuslingN2000 f = new FarvandMuslingN2000();
                            f.Id = Convert.ToInt32(dataReader["Id"]);
                            f.MFarvand = dataReader["MFarvand"].ToString().Trim();
                            f.N2000 = dataReader["N2000"].ToString().Trim();
                            clams.Add(f);
                        }

                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL i GetAllAreasClamsN2000():\r\n" + ex.Message + " ");
                }
            }
            return clams;
        }

        /// <summary>
        /// Loads the Ref_FarvandNation rows, each linking a Farvand value to a Nation value,
        /// ordered by Id.
        /// </summary>
        public List<FarvandNation> GetAllAreasNations()
        {
            List<FarvandNation> nations = new List<FarvandNation>();

            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    string selectCmd = "SELECT Id, Farvand, Nation" +
                                                    "   FROM Ref_FarvandNation" +
                                                    "   ORDER BY Id";

                    OleDbCommand olDb = new OleDbCommand(selectCmd, conn);
                    using (OleDbDataReader dataReader = olDb.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            FarvandNation f = new FarvandNation();
                            f.Id = Convert.ToInt32(dataReader["Id"]);
                            f.Farvand = dataReader["Farvand"].ToString().Trim();
                            f.Nation = dataReader["Nation"].ToString().Trim();
                            nations.Add(f);
                        }

                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL i GetAllAreasNations():\r\n" + ex.Message + " ");
                }
            }
            // Rows read before any failure are still returned, so a short list here does not show
            // whether the table was read in full.
            return nations;
        }

        #endregion Areas
    }
}
