/*
 * Reads reference data and on-board catch rows from an OLE DB database into model objects for the
 * partial Model class, and reads a table ID and version from an XML file. Every database method
 * follows the same path: open a new connection from connectionString, run one SELECT (with
 * parameters where it filters), map each row to a new object, and return the list or single
 * result. The methods share no state besides connectionString, so they can be called in any order.
 * The database methods catch exceptions, write them to Logger and do not rethrow them, so a caller
 * gets an empty list, a partly filled list or a default value instead of an exception.
 */
using Elog.Classes;
using Elog.Interfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Data.OleDb;

namespace Elog
{
    public partial class Model : IModel
    {
        /// <summary>
        /// Returns the Ref_DanskMelding rows whose KodeMelding and KodeFiskeri equal the two
        /// arguments, lowest Sortering first. A pair of codes with no matching rows gives an empty
        /// list.
        /// </summary>
        public List<DanskMelding> GetSelectedDanishHails(string meldingstype, string fiskeritype)
        {
            // The list is created before the try, so a failure still returns it with whatever rows
            // were read before the error.
            List<DanskMelding> danskeMeldinger = new List<DanskMelding>();

            // Each call opens and disposes its own connection, and no connection is kept on the
            // class between calls.
            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                try
                {
                    // Open is inside the try, so a connection failure is logged like a query
                    // failure and the empty list is returned.
                    connection.Open();

                    // The SELECT names its columns one by one, so every reader["..."] lookup below
                    // must use one of these names, or the lookup throws and the catch ends the
                    // read.
                    OleDbCommand oleCommand = new OleDbCommand(@"SELECT [Id], [MeldingsType], [FiskeriType], [Box], [Sortering], [Krav], [Info], 
                                                  [TidsKrav], [TidsKravsBox], [SorteringMT], [KodeMelding], [KodeFiskeri],
                                                  [XmlTagName],[BoxOverskrift]
                                                  FROM Ref_DanskMelding  
                                                  WHERE [KodeMelding]=@Meldingstype AND [KodeFiskeri]=@Fiskeritype  
                                                  ORDER BY [Sortering]", connection);
                    // OleDb binds parameters by position, not by name, so these two Add calls must
                    // stay in the same order as @Meldingstype and @Fiskeritype appear in the WHERE
                    // clause.
                    oleCommand.Parameters.AddWithValue("@Meldingstype", meldingstype);
                    oleCommand.Parameters.AddWithValue("@Fiskeritype", fiskeritype);
                    // The reader is disposed when this block ends, before the connection that owns
                    // it is disposed.
                    using (OleDbDataReader reader = oleCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            DanskMelding danskMelding = new DanskMelding();

                            // Convert.ToInt32 accepts any numeric column type but throws on
                            // DBNull, which sends control to the catch and keeps only the rows
                            // already added.
                            danskMelding.Id = Convert.ToInt32(reader["Id"]);
                            // ToString on a DBNull value gives an empty string, so null text
                            // columns become "" here and not null.
                            danskMelding.MeldingsType = reader["MeldingsType"].ToString().Trim();
                            danskMelding.FiskeriType = reader["FiskeriType"].ToString().Trim();
                            // Box is read without Trim, so any leading or trailing spaces stored
                            // in the column are kept.
                            danskMelding.Box = reader["Box"].ToString();
                            danskMelding.Sortering = Convert.ToInt32(reader["Sortering"]);
                            danskMelding.Krav = reader["Krav"].ToString().Trim();
                            danskMelding.Info = reader["Info"].ToString().Trim();
                            danskMelding.TidsKrav = reader["TidsKrav"].ToString().Trim();
                            danskMelding.TidsKravsBox = reader["TidsKravsBox"].ToString().Trim();
                            // SorteringMT is the only column here with a null check: a null value
                            // becomes 0 and never reaches Convert.ToInt32.
                            danskMelding.SorteringMT = reader.IsDBNull("SorteringMT") ? 0 : Convert.ToInt32(reader["SorteringMT"]);
                            danskMelding.KodeMelding = reader["KodeMelding"].ToString().Trim();
                            danskMelding.KodeFiskeri = reader["KodeFiskeri"].ToString().Trim();
                            danskMelding.XmlTagName = reader["XmlTagName"].ToString().Trim();
                            danskMelding.BoxOverskrift = reader["BoxOverskrift"].ToString().Trim();
                            danskeMeldinger.Add(danskMelding);
                        }
                    }

                }
                catch (Exception ex)
                {
                    // The exception is only logged and the method still returns the list, so an
                    // empty result can mean either that no rows matched or that the query failed.
                    Logger.Log("FEJL i GetAllDanishHails:\r\n" + ex.Message + " ");
                }
            }
            return danskeMeldinger;
        }

        /// <summary>
        /// Reads every row of Ref_NatRfmoMelding with no filter and no ORDER BY, so the row order
        /// is whatever the provider returns.
        /// </summary>
        public List<NatRfmoMelding> GetAllNatRfmoHails()
        {
            List<NatRfmoMelding> rfmoMeldinger = new List<NatRfmoMelding>();

            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                try
                {
                    connection.Open();
                    // The column set is the same as in GetSelectedNatRfmoHails, so both methods
                    // fill NatRfmoMelding the same way and differ only in the filter, the ordering
                    // and which fields are trimmed.
                    OleDbCommand selectCommand = new OleDbCommand(@"SELECT [Id], [NatRfmo], [MeldingsType], [Box], [Sortering], [Krav],
                                                         [Info], [TidsKrav], [TidsKravsBox], [SorteringMT], [KodeMelding],
                                                         [ForwardNation],[XmlTagName],[BoxOverskrift] 
                                                         FROM Ref_NatRfmoMelding", connection);
                    using (OleDbDataReader reader = selectCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            NatRfmoMelding natRFMOMelding = new NatRfmoMelding();
                            natRFMOMelding.Id = Convert.ToInt32(reader["Id"]);
                            natRFMOMelding.NatRfmo = reader["NatRfmo"].ToString().Trim();
                            natRFMOMelding.MeldingsType = reader["MeldingsType"].ToString().Trim();
                            natRFMOMelding.Box = reader["Box"].ToString().Trim();
                            natRFMOMelding.Sortering = Convert.ToInt32(reader["Sortering"]);
                            natRFMOMelding.Krav = reader["Krav"].ToString().Trim();
                            natRFMOMelding.Info = reader["Info"].ToString().Trim();
                            natRFMOMelding.TidsKrav = reader["TidsKrav"].ToString().Trim();
                            natRFMOMelding.TidsKravsBox = reader["TidsKravsBox"].ToString();
                            // Here SorteringMT gets no null check, unlike in
                            // GetSelectedDanishHails, so a null value throws and the read ends
                            // with the rows collected so far.
                            natRFMOMelding.SorteringMT = Convert.ToInt32(reader["SorteringMT"]);
                            // KodeMelding, ForwardNation, XmlTagName and BoxOverskrift are stored
                            // untrimmed in this method, as is TidsKravsBox above.
                            natRFMOMelding.KodeMelding = reader["KodeMelding"].ToString();
                            natRFMOMelding.ForwardNation = reader["ForwardNation"].ToString();
                            natRFMOMelding.XmlTagName = reader["XmlTagName"].ToString();
                            natRFMOMelding.BoxOverskrift = reader["BoxOverskrift"].ToString();
                            rfmoMeldinger.Add(natRFMOMelding);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The error is only logged, and the list is returned in whatever state it had
                    // reached.
                    Logger.Log("FEJL i GetAllNatRfmoHails:\r\n" + ex.Message + " ");
                }
            }
            return rfmoMeldinger;
        }

        /// <summary>
        /// Filters Ref_NatRfmoMelding on ForwardNation and KodeMelding and orders by Sortering. For
        /// example, the arguments ("X", "Y") return only rows where ForwardNation is "X" and
        /// KodeMelding is "Y", lowest Sortering first.
        /// </summary>
        public List<NatRfmoMelding> GetSelectedNatRfmoHails(string forwardnation, string kodemelding)
        {
            List<NatRfmoMelding> rfmoMeldinger = new List<NatRfmoMelding>();

            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                try
                {
                    connection.Open();
                    OleDbCommand selectCommand = new OleDbCommand(@"SELECT [Id], [NatRfmo], [MeldingsType], [Box], [Sortering], [Krav], [Info], [TidsKrav], 
                                                [TidsKravsBox], [SorteringMT], [KodeMelding], [ForwardNation],
                                                [XmlTagName],[BoxOverskrift]
                                                FROM Ref_NatRfmoMelding 
                                                WHERE ForwardNation=@ForwardNation AND KodeMelding=@KodeMelding 
                                                ORDER BY [Sortering]", connection);

                    // The order of these Add calls matches the order of the placeholders in the
                    // WHERE clause, which OleDb needs because it binds parameters by position.
                    selectCommand.Parameters.AddWithValue("@ForwardNation", forwardnation);
                    selectCommand.Parameters.AddWithValue("@KodeMelding", kodemelding);
                    using (OleDbDataReader reader = selectCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            NatRfmoMelding natRFMOMelding = new NatRfmoMelding();
                            natRFMOMelding.Id = Convert.ToInt32(reader["Id"]);
                            natRFMOMelding.NatRfmo = reader["NatRfmo"].ToString().Trim();
                            natRFMOMelding.MeldingsType = reader["MeldingsType"].ToString().Trim();
                            natRFMOMelding.Box = reader["Box"].ToString().Trim();
                            natRFMOMelding.Sortering = Convert.ToInt32(reader["Sortering"]);
                            natRFMOMelding.Krav = reader["Krav"].ToString().Trim();
                            natRFMOMelding.Info = reader["Info"].ToString().Trim();
                            // TidsKrav is the only text field left untrimmed in this method.
                            natRFMOMelding.TidsKrav = reader["TidsKrav"].ToString();
                            natRFMOMelding.TidsKravsBox = reader["TidsKravsBox"].ToString().Trim();
                            // SorteringMT has no null guard here, as in GetAllNatRfmoHails, so a
                            // null value ends the read at that row.
                            natRFMOMelding.SorteringMT = Convert.ToInt32(reader["SorteringMT"]);
                            natRFMOMelding.KodeMelding = reader["KodeMelding"].ToString().Trim();
                            natRFMOMelding.ForwardNation = reader["ForwardNation"].ToString().Trim();
                            natRFMOMelding.XmlTagName = reader["XmlTagName"].ToString().Trim();
                            natRFMOMelding.BoxOverskrift = reader["BoxOverskrift"].ToString().Trim();
                            rfmoMeldinger.Add(natRFMOMelding);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL i GetSelectedNatRfmoHails:\r\n" + ex.Message + " ");
                }
            }
            return rfmoMeldinger;
        }

        /// <summary>
        /// Looks up the Beskrivelse for one Kode in Ref_DiscardTyper and returns "" when no row
        /// matches or the query fails.
        /// </summary>
        public string GetBeskrivelseFormKodeInDiscardType(string Kode)
        {
            // Initialised to "", so both the no-match path and the error path return an empty
            // string and never null.
            string Beskrivelse = "";
            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                try
                {
                    connection.Open();
                    OleDbCommand selectCommand = new OleDbCommand(@"SELECT [Beskrivelse] FROM Ref_DiscardTyper
                                                   WHERE Kode=@Kode
                                                ", connection);
                    selectCommand.Parameters.AddWithValue("@Kode", Kode);
                    using (OleDbDataReader reader = selectCommand.ExecuteReader())
                    {
                        // This uses if, not while, so only the first matching row is read when
                        // several rows share the same Kode.
                        if (reader.Read())
                        {
                            Beskrivelse = reader["Beskrivelse"].ToString().Trim();
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL i GetAllDiscardTypes():\r\n" + ex.Message + " ");
                }
            }
            return Beskrivelse;
        }

        /// <summary>
        /// Loads all discard types, with no filter and no ordering, as objects holding Id, Kode and
        /// Beskrivelse.
        /// </summary>
        public List<DiscardTyper> GetAllDiscardTypes()
        {
            List<DiscardTyper> discardtyper = new List<DiscardTyper>();

            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                try
                {
                    connection.Open();
                    // No WHERE clause, so the list holds every row in the table.
                    OleDbCommand selectCommand = new OleDbCommand("SELECT [Id],[Kode],[Beskrivelse] FROM Ref_DiscardTyper", connection);

                    using (OleDbDataReader reader = selectCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            DiscardTyper discardtype = new DiscardTyper();
                            discardtype.Id = Convert.ToInt32(reader["Id"]);
                            discardtype.Kode = reader["Kode"].ToString().Trim();
                            discardtype.Beskrivelse = reader["Beskrivelse"].ToString().Trim();
                            discardtyper.Add(discardtype);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL i GetAllDiscardTypes():\r\n" + ex.Message + " ");
                }
            }
            return discardtyper;
        }

        /// <summary>
        /// Loads all fishing activities and keeps Lerk as the raw trimmed text, while
        /// getLerkFromFishingActivity turns the same column into a bool for a single Kode.
        /// </summary>
        public List<FiskeriAktivitet> GetAllFishingActivities()
        {
            List<FiskeriAktivitet> fiskeriAktivitet = new List<FiskeriAktivitet>();

            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                try
                {
                    connection.Open();
                    // No ORDER BY, so callers get the rows in provider order.
                    OleDbCommand selectCommand = new OleDbCommand("SELECT [Id],[Kode],[Tekst],[Fiskeri],[Lerk] FROM Ref_FiskeriAktivitet ", connection);

                    using (OleDbDataReader reader = selectCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            FiskeriAktivitet fishingActivity = new FiskeriAktivitet();
                            fishingActivity.Id = Convert.ToInt32(reader["Id"]);
                            fishingActivity.Kode = reader["Kode"].ToString().Trim();
                            fishingActivity.Tekst = reader["Tekst"].ToString().Trim();
                            fishingActivity.Fiskeri = reader["Fiskeri"].ToString().Trim();
                            fishingActivity.Lerk = reader["Lerk"].ToString().Trim();

                            fiskeriAktivitet.Add(fishingActivity);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL i GetAllFishingActivities():\r\n" + ex.Message + " ");
                }
            }
            return fiskeriAktivitet;
        }

        /// <summary>
        /// Reports whether the activity with the given Kode has Lerk set to "J". Any other value, a
        /// missing row or an error gives false.
        /// </summary>
        public bool getLerkFromFishingActivity(string fishingActivity)
        {
            bool result = false;
            // The object serves only to hold the value that was read; it is not returned.
            FiskeriAktivitet fa = new FiskeriAktivitet();
            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                try
                {
                    connection.Open();
                    OleDbCommand selectCommand = new OleDbCommand(@"SELECT [Lerk] FROM Ref_FiskeriAktivitet 
                                                   WHERE [Kode]= @fishingActivity", connection);
                    selectCommand.Parameters.AddWithValue("@fishingActivity", fishingActivity);
                    using (OleDbDataReader reader = selectCommand.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            fa.Lerk = reader["Lerk"].ToString().Trim();
                            // The comparison is exact and case-sensitive after Trim: " J " counts
                            // as true, while "j" or "Ja" count as false.
                            result = fa.Lerk == "J" ? true : false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL i getLerkFromFishingActivity:\r\n" + ex.Message + " ");
                }
            }
            return result;
        }

        /// <summary>
        /// Loads all hail areas from Ref_HailAreas as objects holding Id, Kode and Beskrivelse, in
        /// provider order.
        /// </summary>
        public List<HailAreas> GetAllHailAreas()
        {
            List<HailAreas> hailArea = new List<HailAreas>();

            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                try
                {
                    connection.Open();
                    // The mapping is the same as in GetAllDiscardTypes, only the table differs.
                    OleDbCommand selectCommand = new OleDbCommand("SELECT [Id],[Kode],[Beskrivelse] FROM Ref_HailAreas", connection);

                    using (OleDbDataReader reader = selectCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            HailAreas forfangstomraade = new HailAreas();
                            forfangstomraade.Id = Convert.ToInt32(reader["Id"]);
                            forfangstomraade.Kode = reader["Kode"].ToString().Trim();
                            forfangstomraade.Beskrivelse = reader["Beskrivelse"].ToString().Trim();
                            hailArea.Add(forfangstomraade);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL i GetAllFishingActivities():\r\n" + ex.Message + " ");
                }
            }
            return hailArea;
        }

        /// <summary>
        /// Loads every gear category from Ref_MeldingsRedskabsKategorier, with Kategori turned into
        /// a number on each object.
        /// </summary>
        public List<HailGearCategory> GetAllHailGearCategories()
        {
            List<HailGearCategory> meldingsRedskabsKategorier = new List<HailGearCategory>();

            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                try
                {
                    connection.Open();
                    OleDbCommand selectCommand = new OleDbCommand(@"SELECT [Id],[Kategori],[Tekst] 
                                                   FROM Ref_MeldingsRedskabsKategorier", connection);

                    using (OleDbDataReader reader = selectCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            HailGearCategory meldingsRedskab = new HailGearCategory();
                            meldingsRedskab.Id = Convert.ToInt32(reader["Id"]);
                            // Kategori is an int on the object, so the column must hold a number
                            // or numeric text. Otherwise Convert.ToInt32 throws and the read stops
                            // at that row.
                            meldingsRedskab.Kategori = Convert.ToInt32(reader["Kategori"]);
                            meldingsRedskab.Tekst = reader["Tekst"].ToString().Trim();
                            meldingsRedskabsKategorier.Add(meldingsRedskab);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL i GetAllHailGearCategories():\r\n" + ex.Message + " ");
                }
            }
            return meldingsRedskabsKategorier;
        }

        /// <summary>
        /// Returns the gear category whose Kategori matches the given string. When no row matches
        /// or the query fails, it returns a new HailGearCategory with no fields set from the
        /// database.
        /// </summary>
        public HailGearCategory GetHailGearCategoryByCategory(string category)
        {

            // Created up front, so the method never returns null.
            HailGearCategory meldingsRedskab = new HailGearCategory();

            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                try
                {
                    connection.Open();
                    OleDbCommand selectCommand = new OleDbCommand(@"SELECT [Id],[Kategori],[Tekst] 
                                                   FROM Ref_MeldingsRedskabsKategorier WHERE Kategori=@Category", connection);
                    // The string is passed as the value of the single placeholder, which OleDb
                    // binds by position.
                    selectCommand.Parameters.Add("@Category", category);
                    using (OleDbDataReader reader = selectCommand.ExecuteReader())
                    {
                        // Only the first matching row is read.
                        if (reader.Read())
                        {
                            meldingsRedskab.Id = Convert.ToInt32(reader["Id"]);
                            meldingsRedskab.Kategori = Convert.ToInt32(reader["Kategori"]);
                            meldingsRedskab.Tekst = reader["Tekst"].ToString().Trim();
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL i GetAllHailGearCategories():\r\n" + ex.Message + " ");
                }
            }

            return meldingsRedskab;
        }

        /// <summary>
        /// Reads the TableID and Version elements from an XML file. Unlike the database methods it
        /// has no catch, so file, parse and lookup errors reach the caller.
        /// </summary>
        public void GetTableIdAndVersion(string path, out string tableId, out int version)
        {
            // Passing true lets the reader detect the file's encoding from a byte order mark.
            using (StreamReader sr = new StreamReader(path, true))
            {
                // Both element lookups below are qualified with this namespace, so elements with
                // the same local name in another namespace are not found.
                XNamespace ns = "http://xml.referencedata.internal.jaltanix.dk";
                XElement origin = XElement.Load(sr);
                // Descendants searches the whole tree and First takes the first match in document
                // order. First throws InvalidOperationException when the element is absent.
                string tbl = origin.Descendants(ns + "TableID").First().Value.ToString();
                // The Version text must be a whole number: "7" gives 7, while "7.1" or empty text
                // makes Convert.ToInt32 throw FormatException.
                int ver = Convert.ToInt32(origin.Descendants(ns + "Version").First().Value.ToString());
                // The out parameters are assigned only after both reads succeed, so an exception
                // writes no partial result to the caller's variables.
                tableId = tbl;
                version = ver;
            }
        }

        /// <summary>
        /// Returns the highest Version stored in RefDataCatalog for tableId, or -1 when no row
        /// matches or the query fails. For example, stored versions 1, 2 and 5 give 5, and an
        /// unknown tableId gives -1.
        /// </summary>
        public int GetMaxVersion(string tableId)
        {
            // -1 is the single value returned both for "no versions stored" and for a failure.
            int iMaxVersion = -1;

            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                try
                {
                    connection.Open();
                    OleDbCommand selectCommand = new OleDbCommand("SELECT MAX(Version) FROM RefDataCatalog WHERE TableID = @TableID", connection);

                    selectCommand.Parameters.Clear();
                    selectCommand.Parameters.Add("@TableID", tableId);

                    using (OleDbDataReader reader = selectCommand.ExecuteReader())
                    {
                        // MAX without GROUP BY returns exactly one row, holding NULL when nothing
                        // matches, so the loop runs once and the DBNull branch handles an unknown
                        // table.
                        while (reader.Read())
                        {
                            // GetInt32 needs the stored value to be a 32-bit integer. Any other
                            // column type throws, and the catch leaves -1 as the result.
                            if (reader.IsDBNull(0))
                                iMaxVersion = -1;
                            else
                                iMaxVersion = reader.GetInt32(0);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL i GetMaxVersion:\r\n" + ex.Message);

                }
            }

            return iMaxVersion;
        }

        /// <summary>
        /// Loads the landing states from Ref_LandingsTilstand, ordered by Sortering.
        /// </summary>
        public List<LandingsTilstand> GetAllPresentation()
        {
            List<LandingsTilstand> landingStates = new List<LandingsTilstand>();

            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                try
                {
                    connection.Open();
                    OleDbCommand selectCommand = new OleDbCommand(@"SELECT Id, Kode, Tekst, Beskrivelse, Sortering FROM Ref_LandingsTilstand ORDER BY Sortering", connection);

                    using (OleDbDataReader reader = selectCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            LandingsTilstand landingState = new LandingsTilstand();
                            // A direct (int) cast unboxes only an Int32. A null or another numeric
                            // type throws InvalidCastException, unlike the Convert.ToInt32 calls
                            // used elsewhere in this class.
                            landingState.Id = (int)reader["Id"];
                            landingState.Kode = reader["Kode"].ToString().Trim();
                            landingState.Tekst = reader["Tekst"].ToString().Trim();
                            landingState.Beskrivelse = reader["Beskrivelse"].ToString().Trim();
                            landingState.Sortering = (int)reader["Sortering"];

                            landingStates.Add(landingState);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL: GetAllPresentation : " + ex.Message);
                }
            }

            return landingStates;
        }

        /// <summary>
        /// Uses the same mapping as GetAllPresentation but reads Ref_MineLandingsTilstand, so both
        /// methods return LandingsTilstand objects ordered by Sortering.
        /// </summary>
        public List<LandingsTilstand> GetMyPresentation()
        {
            List<LandingsTilstand> landingStates = new List<LandingsTilstand>();

            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                try
                {
                    connection.Open();
                    OleDbCommand selectCommand = new OleDbCommand(@"SELECT Id, Kode, Tekst, Beskrivelse, Sortering FROM Ref_MineLandingsTilstand ORDER BY Sortering", connection);

                    using (OleDbDataReader reader = selectCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            LandingsTilstand landingState = new LandingsTilstand();
                            // The same strict (int) casts apply as in GetAllPresentation, so Id
                            // and Sortering must be stored as Int32.
                            landingState.Id = (int)reader["Id"];
                            landingState.Kode = reader["Kode"].ToString().Trim();
                            landingState.Tekst = reader["Tekst"].ToString().Trim();
                            landingState.Beskrivelse = reader["Beskrivelse"].ToString().Trim();
                            landingState.Sortering = (int)reader["Sortering"];

                            landingStates.Add(landingState);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL: GetMyPresentatione : " + ex.Message);
                }
            }

            return landingStates;
        }

        /// <summary>
        /// Returns the OmbordværendeFangst rows with the given ActionType, using Globals.ONB when
        /// no argument is passed. The query has no ORDER BY.
        /// </summary>
        public List<OnBoardCatch> GetOnBoardCatch(string actionType = Globals.ONB)
        {
            List<OnBoardCatch> OnBoardCatches = new List<OnBoardCatch>();

            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                try
                {
                    connection.Open();
                    OleDbCommand selectCommand = new OleDbCommand(@"SELECT Id, SequenceNo, LogbldNr, FAOKode,  Farvand, EEZ, 
                                                          Kg, Antal, BMS, ActionType,OpbevaringsEnhed
                                                          FROM OmbordværendeFangst
                                                          WHERE ActionType=@ActionType 
                                                          ", connection);
                    // Passing a different actionType selects another group of rows from the same
                    // table.
                    selectCommand.Parameters.AddWithValue("@ActionType", actionType);

                    using (OleDbDataReader reader = selectCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            OnBoardCatch onboardCatch = new OnBoardCatch();
                            // These casts need exact stored types: Id, SequenceNo and Antal as
                            // Int32, Kg as decimal and BMS as bool. A null in any of them throws
                            // and ends the read with the rows collected so far.
                            onboardCatch.Id = (int)reader["Id"];
                            onboardCatch.SequenceNo = (int)reader["SequenceNo"];
                            // The text fields in this method are not trimmed, so any padding
                            // stored in the columns is kept.
                            onboardCatch.LogbldNr = reader["LogbldNr"].ToString();
                            onboardCatch.FAOKode = reader["FAOKode"].ToString();
                            onboardCatch.Farvand = reader["Farvand"].ToString();
                            onboardCatch.EEZ = reader["EEZ"].ToString();
                            onboardCatch.Kg = (decimal)reader["Kg"];
                            onboardCatch.Antal = (int)reader["Antal"];
                            onboardCatch.BMS = (bool)reader["BMS"];
                            // A null ActionType becomes an empty string instead of throwing.
                            onboardCatch.ActionType = reader.IsDBNull("ActionType") ? "" : reader["ActionType"].ToString();
                            onboardCatch.OpbevaringsEnhed = reader["OpbevaringsEnhed"].ToString();

                            OnBoardCatches.Add(onboardCatch);
                        }
                    }

                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL: GetOnBoardCatch : " + ex.Message);
                }
            }
            return OnBoardCatches;
        }

        /// <summary>
        /// Loads all standard messages from Ref_StandardBesked as objects holding Id, Kode and
        /// Beskrivelse, in provider order.
        /// </summary>
        public List<StandardBesked> GetAllStandardMessages()
        {
            List<StandardBesked> rfmoMeldinger = new List<StandardBesked>();

            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                try
                {
                    connection.Open();
                    // No filter is applied, so every stored message is returned.
                    OleDbCommand selectCommand = new OleDbCommand(@"SELECT Id, Kode, Beskrivelse FROM Ref_StandardBesked", connection);

                    using (OleDbDataReader reader = selectCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            StandardBesked standardMessage = new StandardBesked();
                            standardMessage.Id = Convert.ToInt32(reader["Id"]);
                            standardMessage.Kode = reader["Kode"].ToString().Trim();
                            standardMessage.Beskrivelse = reader["Beskrivelse"].ToString().Trim();

                            rfmoMeldinger.Add(standardMessage);
                        }
                    }

                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL: GetAllStandardMessages : " + ex.Message);
                }
            }
            return rfmoMeldinger;
        }

        /// <summary>
        /// Loads all production areas from Ref_MuslingeProdOmråder, keeping Nr and AnlægsNr as
        /// trimmed text.
        /// </summary>
        public List<ProductionAreas> GetAllProductionAreas()
        {
            List<ProductionAreas> prodAreas = new List<ProductionAreas>();

            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                try
                {
                    connection.Open();
                    // The table and column names contain non-ASCII letters, so the SQL text and
                    // the reader lookups must spell them exactly as they are stored in the
                    // database.
                    OleDbCommand selectCommand = new OleDbCommand("SELECT Id, Nr, Navn, AnlægsNr FROM Ref_MuslingeProdOmråder", connection);

                    using (OleDbDataReader reader = selectCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            ProductionAreas productionArea = new ProductionAreas();
                            productionArea.Id = Convert.ToInt32(reader["Id"]);
                            productionArea.Nr = reader["Nr"].ToString().Trim();
                            productionArea.Navn = reader["Navn"].ToString().Trim();
                            productionArea.AnlægsNr = reader["AnlægsNr"].ToString().Trim();
                            prodAreas.Add(productionArea);
                        }
                    }

                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL: GetAllProductionAreas : " + ex.Message);
                }
            }
            return prodAreas;
        }

        /// <summary>
        /// Despite the parameter name, the lookup matches the Nr column, not Id. It returns the
        /// first matching area, or a new ProductionAreas with no fields set from the database when
        /// nothing matches or the query fails.
        /// </summary>
        public ProductionAreas GetProductionAreaByID(string id)
        {
            ProductionAreas prodArea = new ProductionAreas();

            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                try
                {
                    connection.Open();
                    OleDbCommand selectCommand = new OleDbCommand(@"SELECT Id, Nr, Navn, AnlægsNr FROM Ref_MuslingeProdOmråder WHERE Nr=@Nr", connection);
                    // The id string is bound to the single @Nr placeholder.
                    selectCommand.Parameters.AddWithValue("@Nr", id);

                    using (OleDbDataReader reader = selectCommand.ExecuteReader())
                    {
                        // Only the first row is read when several areas share the same Nr.
                        if (reader.Read())
                        {

                            prodArea.Id = Convert.ToInt32(reader["Id"]);
                            prodArea.Nr = reader["Nr"].ToString().Trim();
                            prodArea.Navn = reader["Navn"].ToString().Trim();
                            prodArea.AnlægsNr = reader["AnlægsNr"].ToString().Trim();

                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL: GetProductionAreaByID : " + ex.Message);
                }
            }
            // Never null, so a caller cannot use null to detect a missing area.
            return prodArea;
        }
    }
}
