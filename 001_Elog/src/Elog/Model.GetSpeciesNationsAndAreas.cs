/*
 * Reads reference tables from an OLE DB database into lists of small model objects: target species
 * groups, gear problems, vessel masters, species, nations, EEZ zones, water areas and gear, plus
 * lookups that filter areas, zones and N2000 names by a code. Each method opens its own connection
 * from the shared connectionString field, runs one SELECT, copies each row's columns into a new
 * object and returns the result. Nothing is cached, so the methods can be called in any order.
 * Errors raised inside the query are caught, written with Logger.Log and not rethrown, so a caller
 * gets whatever rows were read before the failure, often an empty list.
 */
using Elog.Classes;
using Elog.Interfaces;
using System;
using System.Collections.Generic;
using System.Data.OleDb;

namespace Elog
{
    //Model-klassen med metoder til brug af elog
    public partial class Model : IModel
    {
        /// <summary>
        /// Returns every row of Ref_MålartsGrupper in whatever order the database yields, since the
        /// query has no ORDER BY. Id goes through Convert.ToInt32, so any numeric column type is
        /// accepted, but a NULL Id throws and ends the loop at that row.
        /// </summary>
        public List<TargetSpeciesGroup> GetAllTargetSpeciesGroups() {
            // The list is created before the try block, so the method returns a list and not null
            // even when the connection cannot be opened.
            List<TargetSpeciesGroup> ListMålartsGrupper = new List<TargetSpeciesGroup>();
            using (OleDbConnection cn = new OleDbConnection(connectionString)) {
                try {
                    cn.Open();
                    OleDbCommand cmd = new OleDbCommand("SELECT Id, Kode,Tekst FROM Ref_MålartsGrupper", cn);
                    using (OleDbDataReader reader = cmd.ExecuteReader()) {
                        while (reader.Read()) {
                            TargetSpeciesGroup MålartsGruppe = new TargetSpeciesGroup();
                            MålartsGruppe.Id = Convert.ToInt32(reader["Id"]);
                            // ToString on a NULL column gives an empty string and Trim strips
                            // padding, so Kode and Tekst are never null.
                            MålartsGruppe.Kode = reader["Kode"].ToString().Trim();
                            MålartsGruppe.Tekst = reader["Tekst"].ToString().Trim();
                            ListMålartsGrupper.Add(MålartsGruppe);
                        }
                    }
                }
                catch (Exception ex) { Logger.Log("FEJL i GetAllTargetSpeciesGroups:\r\n" + ex.Message + " "); }

                // The return sits inside the using block, but the connection is still disposed on
                // the way out. After a logged failure, the rows added so far are returned.
                return ListMålartsGrupper;
            }
        }
        /// <summary>
        /// Same pattern as GetAllTargetSpeciesGroups, run against Ref_RedskabProblemer. The rows
        /// are unordered and the text fields are trimmed.
        /// </summary>
        public List<RedskabProblemer> GetAllGearProblems() {
            List<RedskabProblemer> ListRedskabProblemer = new List<RedskabProblemer>();
            using (OleDbConnection cn = new OleDbConnection(connectionString)) {
                try {
                    cn.Open();
                    OleDbCommand cmd = new OleDbCommand("SELECT Id, Kode,Tekst FROM Ref_RedskabProblemer", cn);
                    using (OleDbDataReader reader = cmd.ExecuteReader()) {
                        while (reader.Read()) {
                            RedskabProblemer RedskabProblemer = new RedskabProblemer();
                            RedskabProblemer.Id = Convert.ToInt32(reader["Id"]);
                            RedskabProblemer.Kode = reader["Kode"].ToString().Trim();
                            RedskabProblemer.Tekst = reader["Tekst"].ToString().Trim();
                            ListRedskabProblemer.Add(RedskabProblemer);
                        }
                    }
                }
                catch (Exception ex) { Logger.Log("FEJL i GetAllGearProblems:\r\n" + ex.Message + " "); }

                return ListRedskabProblemer;
            }
        }

        /// <summary>
        /// Returns vessel masters sorted by Navn, with their address fields copied as trimmed
        /// strings. Apart from Id, every column is read with ToString, so NULL address parts become
        /// empty strings rather than causing a failure.
        /// </summary>
        public List<VesselFoerer> GetVesselMasterList() {
            List<VesselFoerer> ret = new List<VesselFoerer>();
            using (OleDbConnection cn = new OleDbConnection(connectionString)) {
                try {
                    cn.Open();
                    OleDbCommand cmd = new OleDbCommand(@"SELECT Id,Navn, Gade, HusNr ,Postnr, Bynavn,LandeKode
                                                    FROM FartøjsFører 
                                                    ORDER BY Navn", cn);
                    OleDbDataReader reader = cmd.ExecuteReader();

                    while (reader.Read()) {
                        VesselFoerer VesselFoerer = new VesselFoerer();
                        VesselFoerer.Id = Convert.ToInt32(reader["Id"]);
                        VesselFoerer.Navn = reader["Navn"].ToString().Trim();
                        VesselFoerer.Gade = reader["Gade"].ToString().Trim();
                        VesselFoerer.HusNr = reader["HusNr"].ToString().Trim();
                        VesselFoerer.Postnr = reader["Postnr"].ToString().Trim();
                        // The column is read as Bynavn and stored in the ByNavn property.
                        VesselFoerer.ByNavn = reader["Bynavn"].ToString().Trim();
                        VesselFoerer.LandeKode = reader["LandeKode"].ToString().Trim();
                        ret.Add(VesselFoerer);
                    }
                }
                catch (Exception ex) { Logger.Log("Fejl i : GetVesselMasterList() " + ex.Message); }
            }
            // This return is outside the using block, so the connection has already been disposed
            // when the list is returned.
            return ret;
        }
        /// <summary>
        /// Returns the full species list from Ref_Art, unordered. Id is unboxed with (int), which
        /// only succeeds when the column holds a non-null 32-bit integer. A NULL or another numeric
        /// type throws InvalidCastException, which stops reading at that row.
        /// </summary>
        public List<Art> GetAllSpecies() {
            List<Art> ret = new List<Art>();
            using (OleDbConnection cn = new OleDbConnection(connectionString)) {
                try {
                    cn.Open();
                    OleDbCommand cmd = new OleDbCommand(@"SELECT Id, ArtsNavn, FAOKode,DNKKode, SkalTælles, ToskalledeBløddyr
                                                FROM Ref_Art", cn);

                    using (OleDbDataReader reader = cmd.ExecuteReader()) {
                        while (reader.Read()) {
                            Art art = new Art();
                            art.Id = (int)reader["Id"];
                            art.ArtsNavn = reader["ArtsNavn"].ToString().Trim();
                            art.FAOKode = reader["FAOKode"].ToString().Trim();
                            art.DNKKode = reader["DNKKode"].ToString().Trim();
                            // SkalTælles and ToskalledeBløddyr are unboxed straight to bool, so
                            // both must be non-null yes/no values. A single NULL in either column
                            // ends the read at that row, and only the earlier rows are returned.
                            art.SkalTaelles = (bool)reader["SkalTælles"];
                            art.ToSkalledeBloeddyr = (bool)reader["ToskalledeBløddyr"];
                            ret.Add(art);
                        }
                    }
                }
                catch (Exception ex) { Logger.Log("FEJL i GetAllSpecies:\r\n" + ex.Message + " "); }
            }
            return ret;
        }

        /// <summary>
        /// Reads the same columns as GetAllSpecies plus Valgt, taken from Ref_MineArt. The unboxing
        /// rules are the same, so a NULL in any flag or in Id stops the loop.
        /// </summary>
        public List<MineArt> GetMySpecies() {
            List<MineArt> ret = new List<MineArt>();
            using (OleDbConnection cn = new OleDbConnection(connectionString)) {
                try {
                    cn.Open();
                    OleDbCommand cmd = new OleDbCommand(@"SELECT Id, Valgt, ArtsNavn, 
                                                           FAOKode, DNKKode, SkalTælles,ToskalledeBløddyr 
                                                           FROM Ref_MineArt", cn);
                    using (OleDbDataReader reader = cmd.ExecuteReader()) {
                        while (reader.Read()) {
                            MineArt art = new MineArt();
                            art.Id = (int)reader["Id"];
                            // Valgt follows the same non-null bool rule as the other flags.
                            art.Valgt = (bool)reader["Valgt"];
                            art.ArtsNavn = reader["ArtsNavn"].ToString().Trim();
                            art.FAOKode = reader["FAOKode"].ToString().Trim();
                            art.DNKKode = reader["DNKKode"].ToString().Trim();
                            art.SkalTaelles = (bool)reader["SkalTælles"];
                            art.ToSkalledeBloeddyr = (bool)reader["ToskalledeBløddyr"];
                            ret.Add(art);
                        }
                    }
                }
                catch (Exception ex) { Logger.Log("FEJL i GetMySpecies:\r\n" + ex.Message + " "); }
            }
            return ret;
        }
        /// <summary>
        /// Returns every row of Ref_Nation, unordered.
        /// </summary>
        public List<Nation> GetAllNations() {
            List<Nation> ret = new List<Nation>();
            using (OleDbConnection cn = new OleDbConnection(connectionString)) {
                try {
                    cn.Open();
                    OleDbCommand cmd = new OleDbCommand("SELECT Id, Navn, ISO3Code,ISO2Code FROM Ref_Nation", cn);
                    using (OleDbDataReader reader = cmd.ExecuteReader()) {
                        while (reader.Read()) {
                            Nation nat = new Nation();
                            nat.Id = (int)reader["Id"];
                            // Navn is cast to string rather than converted, so a NULL name throws
                            // instead of becoming empty. It is also kept untrimmed, unlike the two
                            // ISO codes.
                            nat.Navn = (string)reader["Navn"];
                            nat.ISO3Code = reader["ISO3Code"].ToString().Trim();
                            nat.ISO2Code = reader["ISO2Code"].ToString().Trim();

                            ret.Add(nat);
                        }
                    }
                }
                catch (Exception ex) { Logger.Log("FEJL i GetAllNations:\r\n" + ex.Message + " "); }
            }
            return ret;
        }

        /// <summary>
        /// Returns only nations that have at least one row in Ref_Havn, matched on ISO3Code and
        /// sorted by Navn. The join yields one row per port, and DISTINCT collapses them: a nation
        /// with three ports gives three joined rows but one Nation. A failure is logged with the
        /// GetAllNations text.
        /// </summary>
        public List<Nation> GetAllNationsWithPorts() {
            List<Nation> ret = new List<Nation>();
            using (OleDbConnection cn = new OleDbConnection(connectionString)) {
                try {
                    cn.Open();
                    OleDbCommand cmd = new OleDbCommand(@"SELECT DISTINCT nat.Id, nat.Navn, nat.ISO3Code,nat.ISO2Code FROM Ref_Nation nat
                                                  INNER JOIN Ref_Havn havn ON nat.ISO3Code = havn.ISO3Code
                                                  ORDER BY nat.Navn 
                                                ", cn);
                    using (OleDbDataReader reader = cmd.ExecuteReader()) {
                        while (reader.Read()) {
                            Nation nat = new Nation();
                            // The unqualified names resolve because the select list holds exactly
                            // one column of each name, all taken from nat.
                            nat.Id = (int)reader["Id"];
                            nat.Navn = (string)reader["Navn"];
                            nat.ISO3Code = reader["ISO3Code"].ToString().Trim();
                            nat.ISO2Code = reader["ISO2Code"].ToString().Trim();

                            ret.Add(nat);
                        }
                    }
                }
                catch (Exception ex) { Logger.Log("FEJL i GetAllNations:\r\n" + ex.Message + " "); }
            }
            return ret;
        }

        /// <summary>
        /// Returns all EEZ rows sorted by Beskrivelse. ReqDybde is unboxed to int, so it must be a
        /// non-null 32-bit integer in every row.
        /// </summary>
        public List<EEZ> GetAllEEZ() {
            List<EEZ> ret = new List<EEZ>();
            using (OleDbConnection cn = new OleDbConnection(connectionString)) {
                try {
                    cn.Open();
                    OleDbCommand cmd = new OleDbCommand(@"SELECT Id, Kode,Beskrivelse,ReqDybde 
                                                    FROM Ref_EEZ ORDER BY Beskrivelse", cn);
                    using (OleDbDataReader reader = cmd.ExecuteReader()) {
                        while (reader.Read()) {
                            EEZ eez = new EEZ();
                            eez.Id = (int)reader["Id"];
                            eez.Kode = reader["Kode"].ToString().Trim();
                            eez.Beskrivelse = reader["Beskrivelse"].ToString().Trim();
                            eez.ReqDybde = (int)reader["ReqDybde"];
                            ret.Add(eez);
                        }
                    }
                }
                catch (Exception e) { Logger.Log("FEJL: GetAllEEZ : " + e.Message); }
            }
            return ret;
        }
        /// <summary>
        /// Same query and mapping as GetAllEEZ, run against Ref_MineEEZ and also sorted by
        /// Beskrivelse.
        /// </summary>
        public List<EEZ> GetMyEEZ() {
            List<EEZ> ret = new List<EEZ>();
            using (OleDbConnection cn = new OleDbConnection(connectionString)) {
                try {
                    cn.Open();
                    OleDbCommand cmd = new OleDbCommand(@"SELECT Id, Kode,Beskrivelse,ReqDybde 
                                                    FROM Ref_MineEEZ ORDER BY Beskrivelse", cn);
                    using (OleDbDataReader reader = cmd.ExecuteReader()) {
                        while (reader.Read()) {
                            EEZ eez = new EEZ();
                            eez.Id = (int)reader["Id"];
                            // Unlike GetAllEEZ, Kode and Beskrivelse are not trimmed here, so a
                            // value stored with padding comes back with its spaces.
                            eez.Kode = reader["Kode"].ToString();
                            eez.Beskrivelse = reader["Beskrivelse"].ToString();
                            eez.ReqDybde = (int)reader["ReqDybde"];
                            ret.Add(eez);
                        }
                    }
                }
                catch (Exception e) { Logger.Log("FEJL: GetMyEEZ : " + e.Message); }
            }
            return ret;
        }
        /// <summary>
        /// Returns the rows of Ref_MineNation sorted by Id. Convert.ToInt32 accepts any numeric Id
        /// type, and the name and ISO codes are trimmed strings.
        /// </summary>
        public List<Nation> GetMyNations() {
            List<Nation> ret = new List<Nation>();
            using (OleDbConnection cn = new OleDbConnection(connectionString)) {
                try {
                    cn.Open();
                    OleDbCommand cmd = new OleDbCommand(@"SELECT Id,Navn, ISO3Code,ISO2Code 
                                                    FROM Ref_MineNation 
                                                    ORDER BY Id", cn);
                    using (OleDbDataReader reader = cmd.ExecuteReader()) {
                        while (reader.Read()) {
                            Nation Nation = new Nation();
                            Nation.Id = Convert.ToInt32(reader["Id"]);
                            Nation.Navn = reader["Navn"].ToString().Trim();
                            Nation.ISO3Code = reader["ISO3Code"].ToString().Trim();
                            Nation.ISO2Code = reader["ISO2Code"].ToString().Trim();
                            ret.Add(Nation);
                        }
                    }
                }
                catch (Exception ex) { Logger.Log("FEJL i GetMyNations:\r\n" + ex.Message + " "); }

                // The return is inside the using block, so the connection is disposed as the
                // method exits, including after a logged failure.
                return ret;
            }
        }
        /// <summary>
        /// Returns every water area sorted by Kode. GetWaterFromCategory also calls this method
        /// when asked for all categories.
        /// </summary>
        public List<Farvande> GetAllAreas() {
            List<Farvande> ret = new List<Farvande>();
            using (OleDbConnection cn = new OleDbConnection(connectionString)) {
                try {
                    cn.Open();
                    OleDbCommand cmd = new OleDbCommand(@"SELECT Id, Navn, Kode, [Type], Sortering 
                                                   FROM Ref_Farvande ORDER BY Kode", cn);
                    using (OleDbDataReader reader = cmd.ExecuteReader()) {
                        while (reader.Read()) {
                            Farvande farvand = new Farvande();
                            farvand.Id = (int)reader["Id"];
                            farvand.Navn = reader["Navn"].ToString().Trim();
                            farvand.Kode = reader["Kode"].ToString().Trim();
                            farvand.Type = reader["Type"].ToString().Trim();
                            // Sortering is unboxed with (int), so a NULL or non-Int32 value throws
                            // and ends the loop at that row.
                            farvand.Sortering = (int)reader["Sortering"];
                            ret.Add(farvand);
                        }
                    }
                }
                catch (Exception ex) { Logger.Log("FEJL i GetAllAreas:\r\n" + ex.Message + " "); }
            }
            return ret;
        }

        /// <summary>
        /// Looks an area up by its Kode, not by Id. When no row matches, or the query fails, the
        /// method returns the freshly constructed Farvande untouched, so callers need to check its
        /// fields to tell a miss from a hit.
        /// </summary>
        public Farvande GetAreaByID(string kode) {
            Farvande ret = new Farvande();
            using (OleDbConnection cn = new OleDbConnection(connectionString)) {
                try {
                    cn.Open();
                    OleDbCommand cmd = new OleDbCommand(@"SELECT Id, Navn, Kode, [Type], Sortering 
                                                   FROM Ref_Farvande WHERE Kode=@Kode ORDER BY Navn", cn);
                    // The value is sent as a parameter rather than spliced into the SQL text, so
                    // quotes in kode cannot change the query.
                    cmd.Parameters.AddWithValue("@Kode", kode);
                    using (OleDbDataReader reader = cmd.ExecuteReader()) {
                        // Each row overwrites the same object, so when several rows share a Kode
                        // the last one in Navn order wins. For example, rows named A and B leave
                        // ret holding B.
                        while (reader.Read()) {
                            ret.Id = (int)reader["Id"];
                            ret.Navn = reader["Navn"].ToString().Trim();
                            ret.Kode = reader["Kode"].ToString().Trim();
                            ret.Type = reader["Type"].ToString().Trim();
                            ret.Sortering = (int)reader["Sortering"];
                        }
                    }
                }
                catch (Exception ex) { Logger.Log("FEJL i GetAreaByID:\r\n" + ex.Message + " "); }
            }
            return ret;
        }

        /// <summary>
        /// Returns every row of Ref_MineFarvande, unordered. Id and Sortering go through
        /// Convert.ToInt32, which accepts any numeric column type.
        /// </summary>
        public List<Farvande> GetMyAreas() {
            List<Farvande> ret = new List<Farvande>();
            using (OleDbConnection cn = new OleDbConnection(connectionString)) {
                try {
                    cn.Open();
                    OleDbCommand cmd = new OleDbCommand(@"SELECT Id,Navn, Kode,Type, Sortering FROM Ref_MineFarvande", cn);
                    using (OleDbDataReader reader = cmd.ExecuteReader()) {
                        while (reader.Read()) {
                            Farvande farvand = new Farvande();
                            farvand.Id = Convert.ToInt32(reader["Id"]);
                            farvand.Navn = reader["Navn"].ToString().Trim();
                            farvand.Kode = reader["Kode"].ToString().Trim();
                            farvand.Type = reader["Type"].ToString().Trim();
                            farvand.Sortering = Convert.ToInt32(reader["Sortering"]);
                            ret.Add(farvand);
                        }
                    }
                }
                catch (Exception ex) { Logger.Log("FEJL i GetMyAreas:\r\n" + ex.Message + " "); }
            }
            return ret;
        }

        /// <summary>
        /// Overload that keeps only the rows of Ref_MineFarvande whose Type equals AreaType. The
        /// mapping is the same as the parameterless GetMyAreas.
        /// </summary>
        public List<Farvande> GetMyAreas(string AreaType) {
            List<Farvande> ret = new List<Farvande>();
            using (OleDbConnection cn = new OleDbConnection(connectionString)) {
                try {
                    cn.Open();
                    OleDbCommand cmd = new OleDbCommand(@"SELECT Id,Navn, Kode,Type, Sortering FROM Ref_MineFarvande WHERE TYPE=@Type", cn);
                    // A null AreaType is sent as an empty string, so it matches only rows whose
                    // Type is '' and does not throw here.
                    cmd.Parameters.AddWithValue("@Type", AreaType ?? "");
                    using (OleDbDataReader reader = cmd.ExecuteReader()) {
                        while (reader.Read()) {
                            Farvande farvand = new Farvande();
                            farvand.Id = Convert.ToInt32(reader["Id"]);
                            farvand.Navn = reader["Navn"].ToString().Trim();
                            farvand.Kode = reader["Kode"].ToString().Trim();
                            farvand.Type = reader["Type"].ToString().Trim();
                            farvand.Sortering = Convert.ToInt32(reader["Sortering"]);
                            ret.Add(farvand);
                        }
                    }
                }
                catch (Exception ex) { Logger.Log("FEJL i GetMyAreas:\r\n" + ex.Message + " "); }
            }
            return ret;
        }

        /// <summary>
        /// Maps an ICES square code to the areas linked to it in Ref_FarvandICES, joining on the
        /// area Kode and sorting by Sortering. One square can yield several areas, and an unknown
        /// square yields an empty list.
        /// </summary>
        public List<Farvande> GetIcesAreaFromSquare(string Square) {
            List<Farvande> ret = new List<Farvande>();
            using (OleDbConnection cn = new OleDbConnection(connectionString)) {
                try {
                    cn.Open();
                    // The Farvande fields read below come from the F.* part of the select list.
                    OleDbCommand cmd = new OleDbCommand(@"SELECT FI.Farvand, FI.IcesKode, F.* FROM Ref_FarvandICES FI  
                                                INNER JOIN Ref_Farvande F on FI.Farvand=F.Kode
                                                WHERE FI.IcesKode=@Square
                                                ORDER BY F.Sortering", cn);
                    cmd.Parameters.AddWithValue("@Square", Square);
                    using (OleDbDataReader reader = cmd.ExecuteReader()) {
                        while (reader.Read()) {
                            Farvande farvand = new Farvande();
                            farvand.Id = Convert.ToInt32(reader["Id"]);
                            farvand.Navn = reader["Navn"].ToString().Trim();
                            farvand.Kode = reader["Kode"].ToString().Trim();
                            farvand.Type = reader["Type"].ToString().Trim();
                            farvand.Sortering = Convert.ToInt32(reader["Sortering"]);
                            ret.Add(farvand);
                        }
                    }
                }
                catch (Exception ex) { Logger.Log("FEJL i GetIcesAreaFromSquare:\r\n" + ex.Message + " "); }
            }
            return ret;
        }
        /// <summary>
        /// Returns the EEZ zones linked to an area through Ref_FarvandNation, where the link's
        /// Nation column holds the EEZ Kode. The results are sorted by Nation. Failures are logged
        /// with the GetIcesAreaFromSquare text.
        /// </summary>
        public List<EEZ> GetEezFromArea(string Area) {
            List<EEZ> ret = new List<EEZ>();
            using (OleDbConnection cn = new OleDbConnection(connectionString)) {
                try {
                    cn.Open();
                    OleDbCommand cmd = new OleDbCommand(@"SELECT * FROM  Ref_FarvandNation FN
                                                INNER JOIN Ref_EEZ E ON FN.Nation=E.KODE
                                                WHERE FN.Farvand=@Area
                                                ORDER BY Nation", cn);
                    // OleDb binds parameters by position rather than by name, so this value fills
                    // @Area, the only placeholder, even though its name has no @.
                    cmd.Parameters.AddWithValue("Area", Area);
                    using (OleDbDataReader reader = cmd.ExecuteReader()) {
                        while (reader.Read()) {
                            EEZ eez = new EEZ();
                            // SELECT * over the join can return an Id from both tables, so the EEZ
                            // row's Id is read by the qualified name E.Id.
                            eez.Id = (int)reader["E.Id"];
                            eez.Kode = reader["Kode"].ToString().Trim();
                            eez.Beskrivelse = reader["Beskrivelse"].ToString().Trim();
                            eez.ReqDybde = (int)reader["ReqDybde"];
                            ret.Add(eez);
                        }
                    }
                }
                catch (Exception ex) { Logger.Log("FEJL i GetIcesAreaFromSquare:\r\n" + ex.Message + " "); }
            }
            return ret;
        }
        /// <summary>
        /// Returns the N2000 names linked to an area in Ref_FarvandMuslingN2000, matched on
        /// MFarvand and sorted by N2000. Each row adds one trimmed string, and duplicates are kept.
        /// Failures are logged with the GetIcesAreaFromSquare text.
        /// </summary>
        public List<String> GetN2000FromArea(string Area) {
            List<string> ret = new List<string>();
            using (OleDbConnection cn = new OleDbConnection(connectionString)) {
                try {
                    cn.Open();
                    OleDbCommand cmd = new OleDbCommand(@"SELECT * FROM  Ref_FarvandMuslingN2000
                                                WHERE MFarvand=@Area
                                                ORDER BY N2000", cn);
                    cmd.Parameters.AddWithValue("@Area", Area);
                    using (OleDbDataReader reader = cmd.ExecuteReader()) {
                        while (reader.Read()) {
                            ret.Add(reader["N2000"].ToString().Trim());
                        }
                    }
                }
                catch (Exception ex) { Logger.Log("FEJL i GetIcesAreaFromSquare:\r\n" + ex.Message + " "); }
            }
            return ret;
        }

        /// <summary>
        /// Returns the areas whose Type equals the argument, sorted by Navn. The word alle in any
        /// letter case returns GetAllAreas instead, which sorts by Kode. Failures are logged with
        /// the GetAllAreas text.
        /// </summary>
        public List<Farvande> GetWaterFromCategory(string Type) {
            // ToLower runs before the try block, so a null Type throws NullReferenceException to
            // the caller instead of being logged.
            if (Type.ToLower() == "alle") return GetAllAreas();
            List<Farvande> ret = new List<Farvande>();
            using (OleDbConnection cn = new OleDbConnection(connectionString)) {
                try {
                    cn.Open();
                    OleDbCommand cmd = new OleDbCommand(@"SELECT Id, Navn, Kode, [Type], Sortering FROM Ref_Farvande 
                                                WHERE [Type]= @Type
                                                 ORDER BY Navn", cn);
                    // The comparison happens in the database, so its case rules apply to Type
                    // here, while the alle check above ignores case.
                    cmd.Parameters.AddWithValue("@Type", Type);
                    using (OleDbDataReader reader = cmd.ExecuteReader()) {
                        while (reader.Read()) {
                            Farvande farvand = new Farvande();
                            farvand.Id = (int)reader["Id"];
                            farvand.Navn = reader["Navn"].ToString().Trim();
                            farvand.Kode = reader["Kode"].ToString().Trim();
                            farvand.Type = reader["Type"].ToString().Trim();
                            farvand.Sortering = (int)reader["Sortering"];
                            ret.Add(farvand);
                        }
                    }
                }
                catch (Exception ex) { Logger.Log("FEJL i GetAllAreas:\r\n" + ex.Message + " "); }
            }
            return ret;
        }

        /// <summary>
        /// Returns the full gear list from Ref_Redskab, unordered. Every column except Id is copied
        /// as a trimmed string, so NULL values become empty strings.
        /// </summary>
        public List<Redskab> GetAllGears() {
            List<Redskab> ret = new List<Redskab>();
            using (OleDbConnection cn = new OleDbConnection(connectionString)) {
                try {
                    cn.Open();
                    OleDbCommand cmd = new OleDbCommand(@"SELECT Id, FAOKode,DNKTekst, 
                                                          FAOTekst, RedskabsAktivitet, RedskabsStatus FROM Ref_Redskab", cn);
                    using (OleDbDataReader reader = cmd.ExecuteReader()) {
                        while (reader.Read()) {
                            Redskab redskab = new Redskab();
                            redskab.Id = Convert.ToInt32(reader["Id"]);
                            redskab.FAOKode = reader["FAOKode"].ToString().Trim();
                            redskab.DNKTekst = reader["DNKTekst"].ToString().Trim();
                            redskab.FAOTekst = reader["FAOTekst"].ToString().Trim();
                            redskab.RedskabsAktivitet = reader["RedskabsAktivitet"].ToString().Trim();
                            redskab.RedskabsStatus = reader["RedskabsStatus"].ToString().Trim();
                            ret.Add(redskab);
                        }
                    }
                }
                catch (Exception ex) { Logger.Log("FEJL i GetAllGears:\r\n" + ex.Message + " "); }

                // The return is inside the using block, so the connection is disposed on exit.
                // After a logged failure, the gear read so far is returned.
                return ret;
            }
        }
    }    
}
