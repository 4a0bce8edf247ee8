/*
 * Reads reference and setup data from an OleDb database into model objects for the rest of Model.
 * Each method opens its own connection from connectionString and runs a SELECT; GetMyGears1 runs
 * two SELECTs on one connection. Each row is copied into a new object, with most text columns
 * trimmed, and the using block closes the connection on every exit. The methods share no state, so
 * they can be called in any order. Any exception is caught and passed to Logger.Log, and the
 * method returns what it had built so far, so an empty or short result may mean no rows or a
 * failed read.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;

using Elog.Classes;
using Elog.Interfaces;
using System.Data;

namespace Elog
{
    public partial class Model : IModel
    {

        #region table Ref_IndsatsOmråder

        /// <summary>
        /// hents alle indsatsområder fra modellen
        /// </summary>
        public List<IndsatsOmråder> GetAllEffortsAreas()
        {
            // Created before the connection is opened so the method returns an empty list, never
            // null, when opening or reading fails.
            List<IndsatsOmråder> effortsArea = new List<IndsatsOmråder>();
            // The using block disposes the connection on every path, including after the catch
            // below has logged an error.
            using (OleDbConnection cn = new OleDbConnection(connectionString))
            {
                try
                {
                    // A bad connection string or an unreachable database throws here, goes
                    // straight to the catch, and leaves the list empty.
                    cn.Open();
                    // Rows come back ordered by Id, so the list follows the table's key order.
                    OleDbCommand selectCmd = new OleDbCommand(@"SELECT Id,Kode, Beskrivelse 
                                                   FROM Ref_IndsatsOmråder 
                                                   ORDER BY Id", cn);
                    using (OleDbDataReader reader = selectCmd.ExecuteReader())
                    {
                        // Read() moves one row forward and returns false after the last row, so an
                        // empty table simply leaves the list empty.
                        while (reader.Read())
                        {
                            // Convert.ToInt32 accepts any numeric column type but throws on a NULL
                            // Id. Calling ToString on a NULL text column gives an empty string, so
                            // Kode and Beskrivelse are never null.
                            IndsatsOmråder model = new IndsatsOmråder()
                            {
                                Id = Convert.ToInt32(reader["Id"]),
                                Kode = reader["Kode"].ToString().Trim(),
                                Beskrivelse = reader["Beskrivelse"].ToString().Trim(),

                            };
                            effortsArea.Add(model);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Only the message is logged and the exception is swallowed, so the caller
                    // receives whatever rows were added before the failure.
                    Logger.Log("FEJL i GetAllAreasNations():\r\n" + ex.Message + " ");
                }
            }
            return effortsArea;
        }


        #endregion

        #region table FartøjsFører
        /// <summary>
        /// Hent alle fartøjsførere i modellen
        /// </summary>
        public List<VesselFoerer> GetAllVesselMasters()
        {
            // Filled with one VesselFoerer per FartøjsFører row, so the list is empty if the table
            // is empty or the read fails.
            List<VesselFoerer> effortsArea = new List<VesselFoerer>();
            using (OleDbConnection cn = new OleDbConnection(connectionString))
            {
                try
                {
                    cn.Open();
                    // No ORDER BY, so the masters come back in whatever order the database returns
                    // them.
                    OleDbCommand selectCmd = new OleDbCommand(@"SELECT Id, Navn, Gade, Husnr, Postnr, ByNavn, LandeKode FROM FartøjsFører", cn);
                    using (OleDbDataReader reader = selectCmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Id is unboxed with a direct cast rather than Convert.ToInt32, so it
                            // succeeds only when the provider returns the column as Int32; any
                            // other type, or NULL, throws InvalidCastException. Three indexer
                            // names (HusNr, Bynavn, Landekode) differ in case from the SELECT
                            // list; the reader's name lookup falls back to a case-insensitive
                            // match, so they still resolve.
                            VesselFoerer model = new VesselFoerer()
                            {
                                Id = (int)reader["Id"],
                                Navn = reader["Navn"].ToString().Trim(),
                                Gade = reader["Gade"].ToString().Trim(),
                                HusNr = reader["HusNr"].ToString().Trim(),
                                Postnr = reader["Postnr"].ToString().Trim(),
                                ByNavn = reader["Bynavn"].ToString().Trim(),
                                LandeKode = reader["Landekode"].ToString().Trim(),                                                              

                            };
                            effortsArea.Add(model);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // After a failure the list holds only the masters read before the bad row.
                    Logger.Log("FEJL i GetAlleVessselFoerer():\r\n" + ex.Message + " ");
                }
            }
            return effortsArea;
        }

        #endregion

        

        #region table Ref_Havn
        /// <summary>
        /// Hent alle havne fra et bestemt land
        /// </summary>
        public List<Havn> GetPortsFromIso3(string Iso3)
        {
            // Stays empty when no port has the requested country code or the query fails.
            List<Havn> ports = new List<Havn>();
            using (OleDbConnection cn = new OleDbConnection(connectionString))
            {
                try
                {
                    cn.Open();
                    // Only ports whose ISO3Code equals the argument are returned, sorted by name.
                    // The No column is bracketed so it is read as a column name.
                    OleDbCommand selectCmd = new OleDbCommand(@"SELECT Id,[No],LoCode,Navn,
                                                  ISO3Code,Latitude,Longitude
                                                  FROM Ref_Havn
                                                  WHERE ISO3Code=@ISO3
                                                  ORDER BY Navn ", cn);
                    selectCmd.Parameters.Clear();
                    // OleDb binds parameters by position rather than by name, so this single
                    // parameter fills the one placeholder in the query.
                    selectCmd.Parameters.AddWithValue("@ISO3", Iso3);
                    using (OleDbDataReader reader = selectCmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Latitude and Longitude become a null decimal when the column is
                            // NULL, so a port without coordinates is still kept. Id and No go
                            // through Convert.ToInt32 and throw on NULL, which stops the list at
                            // that row.
                            Havn model = new Havn()
                            {
                                Id = Convert.ToInt32(reader["Id"]),
                                No = Convert.ToInt32(reader["No"]),
                                LoCode = reader["LoCode"].ToString().Trim(),
                                Navn = reader["Navn"].ToString().Trim(),
                                ISO3Code = reader["ISO3Code"].ToString().Trim(),                              
                                Latitude = reader.IsDBNull("Latitude") ? new decimal?() : Convert.ToDecimal(reader["Latitude"]),
                                Longitude = reader.IsDBNull("Longitude") ? new decimal?() : Convert.ToDecimal(reader["Longitude"]),
                            };
                            ports.Add(model);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The ports read before a failing row are still returned.
                    Logger.Log("FEJL i GetPortsFromIso3():\r\n" + ex.Message + " ");
                }
            }
            return ports;
        }
        #endregion

        #region table Ref_Opkøber
        /// <summary>
        /// Hent alle opkøbere fra et bestemt land
        /// </summary>
        public List<Opkoeber> GetBuyersFromIso3(string Iso3)
        {
            // Stays empty when no buyer matches the code or the query fails.
            List<Opkoeber> buyers = new List<Opkoeber>();
            using (OleDbConnection cn = new OleDbConnection(connectionString))
            {
                try
                {
                    cn.Open();
                    // Filters on the exact ISO3 code and sorts by buyer name.
                    OleDbCommand selectCmd = new OleDbCommand(@"SELECT Id,[No],CvrNo,Navn,ISO3Code FROM Ref_Opkøber
                                                   WHERE ISO3Code=@ISO3 ORDER BY Navn ", cn);
                    selectCmd.Parameters.Clear();
                    // Bound by position like the port query; the order of AddWithValue calls must
                    // match the placeholders.
                    selectCmd.Parameters.AddWithValue("@ISO3", Iso3);
                    using (OleDbDataReader reader = selectCmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // No and CvrNo are read as trimmed text, unlike Havn.No, which is
                            // converted to an int, so any value format is accepted here.
                            Opkoeber model = new Opkoeber()
                            {
                                Id = Convert.ToInt32(reader["Id"]),
                                No = reader["No"].ToString().Trim(),
                                CvrNo = reader["CvrNo"].ToString().Trim(),
                                Navn = reader["Navn"].ToString().Trim(),
                                ISO3Code = reader["ISO3Code"].ToString().Trim(),
                            };
                            buyers.Add(model);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL i GetBuyersFromIso3():\r\n" + ex.Message + " ");
                }
            }
            return buyers;
        }
        /// <summary>
        /// Hent alle opkøbre fra modellen
        /// </summary>
        public List<Opkoeber> GetAllBuyers()
        {
            // Same columns and mapping as GetBuyersFromIso3 but without the country filter, so
            // every buyer in Ref_Opkøber is returned, sorted by name.
            List<Opkoeber> buyers = new List<Opkoeber>();
            using (OleDbConnection cn = new OleDbConnection(connectionString))
            {
                try
                {
                    cn.Open();
                    OleDbCommand selectCmd = new OleDbCommand(@"SELECT Id,[No],CvrNo,
                                                    Navn,ISO3Code FROM Ref_Opkøber
                                                 ORDER BY Navn ", cn);
                    using (OleDbDataReader reader = selectCmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            Opkoeber model = new Opkoeber()
                            {
                                Id = Convert.ToInt32(reader["Id"]),
                                No = reader["No"].ToString().Trim(),
                                CvrNo = reader["CvrNo"].ToString().Trim(),
                                Navn = reader["Navn"].ToString().Trim(),
                                ISO3Code = reader["ISO3Code"].ToString().Trim(),
                            };
                            buyers.Add(model);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Buyers read before a failing row are still returned.
                    Logger.Log("FEJL i GetAllBuyers:\r\n" + ex.Message + " ");
                }
            }
            return buyers;
        }
        #endregion

        #region table  MineRedskaber
        /// <summary>
        /// Hent alle redskaber fra modellen
        /// </summary>
        public List<MineRedskaber> GetMyGears1()
        {
            // gears is the result. Gearparamters is a lookup of unit, minimum and maximum per FAO
            // code and parameter name; it is loaded first and consulted while each gear row is
            // read.
            List<MineRedskaber> gears = new List<MineRedskaber>();
            List<RedskabParameter> Gearparamters = new List<RedskabParameter>();
            using (OleDbConnection cn = new OleDbConnection(connectionString))
            {
                try
                {
                    // Both queries share this open connection. The first reader is disposed before
                    // the second command runs, which matters because an OleDb connection allows
                    // only one open data reader at a time.
                    cn.Open();
                    OleDbCommand selectCmd = new OleDbCommand(@"SELECT FAOKode, Parameter, Enhed,
                                                   MinValue, MaxValue FROM Ref_RedskabParameter ", cn);
                    using (OleDbDataReader reader = selectCmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Enhed is lowercased when loaded, so every unit added to the labels
                            // below is lowercase. A NULL MinValue or MaxValue throws here, before
                            // any gear is added, so the method then returns an empty list.
                            RedskabParameter model = new RedskabParameter()
                            {
                                FAOKode = reader["FAOKode"].ToString().Trim(),
                                Parameter = reader["Parameter"].ToString().Trim(),
                                Enhed = reader["Enhed"].ToString().ToLower().Trim(),
                                MinValue = Convert.ToInt32(reader["MinValue"]),
                                MaxValue = Convert.ToInt32(reader["MaxValue"])

                            };
                            Gearparamters.Add(model);
                        }
                    }

                    // Gear rows are read without a filter or sort, and their FAOKode and parameter
                    // names are not trimmed, so they must match the trimmed reference values
                    // exactly for the unit lookups to succeed.
                    selectCmd = new OleDbCommand(@"SELECT Id, Beskrivelse, FAOKode, 
                                                         Parameter1, Parameter2, Parameter3 ,
                                                         Value1, Value2, Value3
                                                  FROM MineRedskaber", cn);


                    using (OleDbDataReader reader = selectCmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Only the first parameter name is set in the initializer; the others
                            // are set one at a time below so each can be given its unit before the
                            // next is read.
                            MineRedskaber model = new MineRedskaber()
                            {
                                Id = Convert.ToInt32(reader["Id"]),
                                FAOKode = reader["FAOKode"].ToString(),
                                Beskrivelse = reader["Beskrivelse"].ToString(),
                                Parameter1 = reader["Parameter1"].ToString(),
                            };
                            // Looks for a reference row with the same FAO code and exactly the
                            // same parameter name. FirstOrDefault returns null when there is none,
                            // and the name is then left unchanged. Example: Parameter1 "Længde"
                            // with a reference Enhed of "m" becomes "Længde (m)".
                            var unit = Gearparamters.Where(p => p.FAOKode == model.FAOKode && p.Parameter == model.Parameter1).Select(i => i.Enhed.ToLower()).FirstOrDefault();
                            model.Parameter1 = model.Parameter1 + (string.IsNullOrEmpty(unit) ? "" : " (" + unit.ToLower() + ")");

                            // Same unit decoration as Parameter1. An empty name stays empty unless
                            // a reference row for the code also has an empty parameter name.
                            model.Parameter2 = reader["Parameter2"].ToString();
                            unit = Gearparamters.Where(p => p.FAOKode == model.FAOKode && p.Parameter == model.Parameter2).Select(i => i.Enhed.ToLower()).FirstOrDefault();
                            model.Parameter2 = model.Parameter2 + (string.IsNullOrEmpty(unit) ? "" : " (" + unit.ToLower() + ")");

                            // Same unit decoration again, for the third parameter slot.
                            model.Parameter3 = reader["Parameter3"].ToString();
                            unit = Gearparamters.Where(p => p.FAOKode == model.FAOKode && p.Parameter == model.Parameter3).Select(i => i.Enhed.ToLower()).FirstOrDefault();
                            model.Parameter3 = model.Parameter3 + (string.IsNullOrEmpty(unit) ? "" : " (" + unit.ToLower() + ")");

                            // Values are kept as raw text, with NULL becoming an empty string.
                            // They are not compared with the range here.
                            model.Value1 = reader["Value1"].ToString();
                            model.Value2 = reader["Value2"].ToString();
                            model.Value3 = reader["Value3"].ToString();

                            // The range lookups run after the unit has been appended, so they
                            // match with Contains instead of equality: "Længde (m)" still contains
                            // "Længde". Because it is a substring test, the first reference row
                            // for the code whose name appears anywhere in the label is used, in
                            // the order the reference rows were read.
                            string min = Gearparamters.Where(p => p.FAOKode == model.FAOKode && model.Parameter1.Contains(p.Parameter)).Select(i => i.MinValue.ToString()).FirstOrDefault();
                            string max = Gearparamters.Where(p => p.FAOKode == model.FAOKode && model.Parameter1.Contains(p.Parameter)).Select(i => i.MaxValue.ToString()).FirstOrDefault();
                            // Stored as "min|max". For example, MinValue 10 and MaxValue 200 give
                            // "10|200". When no parameter matches, both parts are null and the
                            // result is just "|".
                            model.Value1Range = min + "|" + max;

                            // Same range lookup against the decorated second parameter label.
                            min = Gearparamters.Where(p => p.FAOKode == model.FAOKode && model.Parameter2.Contains(p.Parameter)).Select(i => i.MinValue.ToString()).FirstOrDefault();
                            max = Gearparamters.Where(p => p.FAOKode == model.FAOKode && model.Parameter2.Contains(p.Parameter)).Select(i => i.MaxValue.ToString()).FirstOrDefault();
                            model.Value2Range = min + "|" + max;

                            // Same range lookup against the decorated third parameter label.
                            min = Gearparamters.Where(p => p.FAOKode == model.FAOKode && model.Parameter3.Contains(p.Parameter)).Select(i => i.MinValue.ToString()).FirstOrDefault();
                            max = Gearparamters.Where(p => p.FAOKode == model.FAOKode && model.Parameter3.Contains(p.Parameter)).Select(i => i.MaxValue.ToString()).FirstOrDefault();
                            model.Value3Range = min + "|" + max;

                            // Added only after all three labels and ranges are set, so a failing
                            // row is never half-added.
                            gears.Add(model);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure in either query leaves gears holding only the rows that were
                    // complete before it.
                    Logger.Log("FEJL i GetAllGears:\r\n" + ex.Message + " ");
                }
            }
            return gears;
        }
        /// <summary>
        /// Hent antal redskabsparametre pr. FAO-kode
        /// </summary>
        public List<FAORedskab> GetFAOGearsCount()
        {
            // One entry per distinct FAO code in Ref_RedskabParameter; empty on failure.
            List<FAORedskab> faoGears = new List<FAORedskab>();
            using (OleDbConnection cn = new OleDbConnection(connectionString))
            {
                try
                {
                    cn.Open();
                    // The count column has no alias, so it is read by ordinal 1 below. FAO codes
                    // with no parameter rows cannot appear in the result.
                    OleDbCommand selectCmd = new OleDbCommand(@"SELECT FAOKode, COUNT(*) FROM Ref_RedskabParameter GROUP BY FAOKode", cn);
                    using (OleDbDataReader reader = selectCmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            FAORedskab model = new FAORedskab()
                            {
                                FAO = reader["FAOKode"].ToString().Trim(),
                                Count = reader.GetInt32(1),
                            };
                            faoGears.Add(model);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL i GetFAOGearsCount:\r\n" + ex.Message + " ");
                }
            }
            return faoGears;
        }




        #endregion

        #region Table Vessel
        /// <summary>
        /// Hent fartøjsinformation for det Elog der skal ilæses
        /// </summary>
        public Vessel GetTheVessel()
        {
            // A new Vessel is returned even when the table is empty or the read fails, so callers
            // get default property values instead of null.
            Vessel ship = new Vessel();
            using (OleDbConnection cn = new OleDbConnection(connectionString))
            {
                try
                {
                    cn.Open();
                    // TOP 1 limits the result to a single Fartøj row, so the loop body runs at
                    // most once. There is no ORDER BY, so when the table holds several rows the
                    // database decides which one is returned.
                    OleDbCommand selectCmd = new OleDbCommand(@"SELECT TOP 1 Id, FtjID, Nation, Navn,IRCS, EUIdent,
                                                                Telefon, Email, FK_Fartøjsfører
                                                    FROM Fartøj", cn);
                    using (OleDbDataReader reader = selectCmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {

                            ship.Id = Convert.ToInt32(reader["Id"]);
                            ship.FtjID = reader["FtjId"].ToString().Trim();
                            ship.Nation = reader["Nation"].ToString().Trim();
                            ship.Navn = reader["Navn"].ToString().Trim();
                            ship.IRCS = reader["IRCS"].ToString().Trim();
                            ship.EUIdent = reader["EUIdent"].ToString().Trim();
                            // Telefon and Email become empty strings when NULL, and the other text
                            // columns get the same result through ToString. A NULL Id or
                            // FK_Fartøjsfører throws in Convert.ToInt32; ship is then returned
                            // with only the properties set before that line.
                            ship.Telefon = reader.IsDBNull("Telefon") ? "" : reader["Telefon"].ToString().Trim();
                            ship.Email = reader.IsDBNull("Email") ? "" : reader["Email"].ToString().Trim();
                            // Converted to an int, so the column must hold a numeric value; a
                            // non-numeric or NULL value throws.
                            ship.FK_VesselForer = Convert.ToInt32(reader["FK_Fartøjsfører"]);

                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL i GetFAOGearsCount:\r\n" + ex.Message + " ");
                }
            }
            return ship;
        }
        /// <summary>
        /// Hent fartøjets FtjID
        /// </summary>
        public string GetVesselID()
        {
            // Starts as an empty string, which is what callers receive when the table has no row
            // or the read fails.
            string vesselID = "";
            using (OleDbConnection cn = new OleDbConnection(connectionString))
            {
                try
                {
                    cn.Open();
                    // Reads the same single row as GetTheVessel, but only its FtjID value is kept.
                    OleDbCommand selectCmd = new OleDbCommand(@"SELECT TOP 1 Id, FtjID FROM Fartøj", cn);
                    using (OleDbDataReader reader = selectCmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            vesselID = reader["FtjId"].ToString().Trim();
                        }
                    }

                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL i GetVesselID():\r\n" + ex.Message + " ");
                }
            }
            return vesselID;
        }
        /// <summary>
        /// Hent CFR-nummer for det fartøj der skal ilæses i Elog
        /// </summary>
        public string GetVesselCFR()
        {
            // Starts empty and stays empty when there is no vessel row or the read fails.
            string vesselCFR = "";
            using (OleDbConnection cn = new OleDbConnection(connectionString))
            {
                try
                {
                    cn.Open();
                    // The CFR number is taken from the EUIdent column of the single vessel row.
                    OleDbCommand selectCmd = new OleDbCommand(@"SELECT TOP 1 Id, EUIdent FROM Fartøj", cn);
                    using (OleDbDataReader reader = selectCmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            vesselCFR = reader["EUIdent"].ToString().Trim();
                        }
                    }

                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL i GetVesselCFR():\r\n" + ex.Message + " ");
                }
            }
            return vesselCFR;
        }

        #endregion
         
        #region Table Ref_XmlTags
        /// <summary>
        /// Hent alle xml-tags
        /// </summary>
        public List<XmlTags> GetAllXmlTags()
        {
            // Empty when the table is empty or the read fails.
            List<XmlTags> tags = new List<XmlTags>();
            using (OleDbConnection cn = new OleDbConnection(connectionString))
            {
                try
                {
                    cn.Open();
                    // All rows are read with no ORDER BY.
                    OleDbCommand selectCmd = new OleDbCommand(@"SELECT [Id],[Kode],[Tekst] FROM Ref_XmlTags", cn);
                    using (OleDbDataReader reader = selectCmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Kode is converted to an int here, unlike the text codes of
                            // Ref_Konservering and Ref_Box, so a NULL or non-numeric Kode throws
                            // and ends the list at that row.
                            XmlTags model = new XmlTags()
                            {
                                Id = Convert.ToInt32(reader["Id"]),
                                Kode = Convert.ToInt32(reader["Kode"]),
                                Tekst = reader["Tekst"].ToString().Trim()
                            };
                            tags.Add(model);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL i GetAllBuyers:\r\n" + ex.Message + " ");
                }
            }
            return tags;
        }
        #endregion

        #region Table Ref_Konservering

        /// <summary>
        /// Hent alle mulige konserveringsmetoder
        /// </summary>
        public List<Konservering> GetAllPreservations()
        {
            // Empty when the table is empty or the read fails.
            List<Konservering> kons = new List<Konservering>();
            using (OleDbConnection cn = new OleDbConnection(connectionString))
            {
                try
                {
                    cn.Open();
                    // Same Id, Kode and Tekst shape as Ref_XmlTags, read unsorted.
                    OleDbCommand selectCmd = new OleDbCommand(@"SELECT [Id],[Kode],[Tekst] FROM Ref_Konservering", cn);
                    using (OleDbDataReader reader = selectCmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Here Kode stays trimmed text, so any code format is accepted and
                            // NULL becomes an empty string.
                            Konservering model = new Konservering()
                            {
                                Id = Convert.ToInt32(reader["Id"]),
                                Kode = reader["Kode"].ToString().Trim(),
                                Tekst = reader["Tekst"].ToString().Trim()
                            };
                            kons.Add(model);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL i GetAllPreservations:\r\n" + ex.Message + " ");
                }
            }
            return kons;
        }
        #endregion

        #region Table Box
        /// <summary>
        /// Hent alle mulige boxkoder
        /// </summary>
        public List<Box> GetAllBoxes()
        {
            // Empty when the table is empty or the read fails.
            List<Box> boxes = new List<Box>();
            using (OleDbConnection cn = new OleDbConnection(connectionString))
            {
                try
                {
                    cn.Open();
                    // Same three-column shape as the preservation lookup, read unsorted.
                    OleDbCommand selectCmd = new OleDbCommand(@"SELECT [Id],[Kode],[Tekst] FROM Ref_Box", cn);
                    using (OleDbDataReader reader = selectCmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Kode is kept as trimmed text; only a NULL or non-numeric Id can make
                            // a row fail.
                            Box model = new Box()
                            {
                                Id = Convert.ToInt32(reader["Id"]),
                                Kode = reader["Kode"].ToString().Trim(),
                                Tekst = reader["Tekst"].ToString().Trim()
                            };
                            boxes.Add(model);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("FEJL i GetAllBoxes:\r\n" + ex.Message + " ");
                }
            }
            return boxes;
        }
        #endregion

        #region Table Ref_DanskeMeldinger
        /// <summary>
        /// Hent alle danske signaler der findes for meldinger og hvad disse formål har her i systemet
        /// </summary>
        public List<DanskMelding> GetAllDanishHails()
        {
            // Empty when the table is empty or the read fails.
            List<DanskMelding> hails = new List<DanskMelding>();
            using (OleDbConnection cn = new OleDbConnection(connectionString))
            {
                try
                {
                    cn.Open();
                    // All fourteen columns are read for every row, with no filter or ORDER BY.
                    OleDbCommand selectCmd = new OleDbCommand(@"SELECT [Id], [MeldingsType], [FiskeriType], [Box], [Sortering], [Krav], [Info], 
                                                         [TidsKrav], [TidsKravsBox], [SorteringMT], [KodeMelding], [KodeFiskeri],
                                                         [XmlTagName], [BoxOverskrift]
                                                         FROM Ref_DanskMelding", cn);
                    using (OleDbDataReader reader = selectCmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // SorteringMT falls back to 0 when NULL, while a NULL Sortering or Id
                            // throws and ends the list at that row. Every text column maps NULL to
                            // an empty string through ToString.
                            DanskMelding model = new DanskMelding()
                            {
                                Id = Convert.ToInt32(reader["Id"]),
                                MeldingsType = reader["MeldingsType"].ToString().Trim(),
                                FiskeriType = reader["FiskeriType"].ToString().Trim(),
                                Box = reader["Box"].ToString().Trim(),
                                Sortering = Convert.ToInt32(reader["Sortering"]),
                                Krav = reader["Krav"].ToString().Trim(),
                                Info = reader["Info"].ToString().Trim(),
                                TidsKrav = reader["TidsKrav"].ToString().Trim(),
                                TidsKravsBox = reader["TidsKravsBox"].ToString().Trim(),
                                SorteringMT = reader.IsDBNull("SorteringMT") ? 0 : Convert.ToInt32(reader["SorteringMT"]),
                                KodeMelding = reader["KodeMelding"].ToString().Trim(),
                                KodeFiskeri = reader["KodeFiskeri"].ToString().Trim(),
                                XmlTagName = reader["XmlTagName"].ToString().Trim(),
                                BoxOverskrift = reader["BoxOverskrift"].ToString().Trim()
                            };
                            hails.Add(model);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The entries read before a failing row are still returned.
                    Logger.Log("FEJL i GetAllDanishHails:\r\n" + ex.Message + " ");
                }
            }
            return hails;
        }
        #endregion
    }
}
