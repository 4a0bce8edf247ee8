/*
 * Reads and writes the logbook's local OleDb database for the partial Model class: set gear in
 * SatteRedskaber, messages in Besked, reference data versions, VMS positions and finished
 * logbooks. Each method opens its own connection from the class's connectionString and copies
 * reader columns onto plain objects. Database work sits inside a try/catch that logs through
 * Logger.Log and then returns what was built so far, so on a database error callers get an empty
 * or partial list, a default object or false. The finished-logbook methods share one table:
 * UpdateFinishedLogBooks inserts a row keyed by the XML page number, and
 * UpdateFinishedLandingDeclaration later updates the rows with that number.
 */
using Elog.Classes;
using ElogSupport.Services.Utility;
using Elog.Interfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Xml.Linq;
namespace Elog
{
    /// <summary>
    /// model: Logbog model til afsendelse og modtagelse af logbøger mellem ektronisk logbogssystem og DFUPortal DSA. 
    /// </summary>
    public partial class Model : IModel
    {
        /// <summary>
        /// Find alle sat redskaber returner en liste med alle redskaber, hvor der er satrede redskaber (time-mark)
        /// </summary>
        /// <param name="Hvilke">parameter som afgører hvilke sat redskaber der skal hentes. 
        /// ALLE = alle SÆTTE
        /// BRUGTE = alle REJSTEDE
        /// IKKEBRUGTE = List alle REJSTEE eller med en blank </param>
        /// <returns></returns>
        public List<SatteRedskaber> GetAllSetGears(string Hvilke = "ALLE")
        {
            // The list is created before the try, so a failure part-way returns the rows mapped
            // before the exception and never null.
            List<SatteRedskaber> SatteRedskaber = new List<SatteRedskaber>();
            using OleDbConnection conn = new OleDbConnection(connectionString);
            {
                try
                {
                    string whereSql = "";
                    // The match is exact and case-sensitive. Only "BRUGTE" and "IKKEBRUGTE"
                    // filter; "ALLE", any other text and null all fall to the default and return
                    // every row. All three queries put the newest DatoTid first.
                    switch (Hvilke)
                    {
                        case "BRUGTE":
                            whereSql = "SELECT * FROM SatteRedskaber WHERE Brugt='J' ORDER BY DatoTid DESC";
                            break;
                        case "IKKEBRUGTE":
                            // Unused gear covers three states of the column: 'N', an empty string
                            // and NULL. A row whose Brugt was never set therefore still counts as
                            // not used.
                            whereSql = "SELECT * FROM SatteRedskaber WHERE Brugt='N' OR Brugt='' OR Brugt IS NULL  ORDER BY DatoTid DESC";
                            break;
                        default:
                            whereSql = "SELECT * FROM SatteRedskaber ORDER BY DatoTid DESC";
                            break;
                    }
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(whereSql, conn);
                    using (OleDbDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            SatteRedskaber satteredskaber = new SatteRedskaber();

                            // Convert.ToInt32, ToDateTime and ToDecimal accept whatever numeric or
                            // date type the provider returns. A DBNull in Id, SequenceNo, Antal,
                            // DatoTid or a coordinate column throws, the catch logs it, and the
                            // list keeps only the earlier rows.
                            satteredskaber.Id = System.Convert.ToInt32(reader["Id"]);
                            satteredskaber.SequenceNo = System.Convert.ToInt32(reader["SequenceNo"]);
                            // ToString on a DBNull text column gives an empty string, so text
                            // fields are never null. Unlike the single-row lookups, these values
                            // are not trimmed.
                            satteredskaber.Beskrivelse = reader["Beskrivelse"].ToString();
                            satteredskaber.FAOKode = reader["FAOKode"].ToString();
                            satteredskaber.Parameter1 = reader["Parameter1"].ToString();
                            satteredskaber.Parameter2 = reader["Parameter2"].ToString();
                            satteredskaber.Parameter3 = reader["Parameter3"].ToString();
                            satteredskaber.Value1 = reader["Value1"].ToString();
                            satteredskaber.Value2 = reader["Value2"].ToString();
                            satteredskaber.Value3 = reader["Value3"].ToString();
                            satteredskaber.Antal = System.Convert.ToInt32(reader["Antal"]);
                            satteredskaber.DatoTid = System.Convert.ToDateTime(reader["DatoTid"]);
                            satteredskaber.Breddegrad = System.Convert.ToDecimal(reader["Breddegrad"]);
                            // The column is read as "Længdegrad", with the Danish letter, while
                            // the property is Laengdegrad.
                            satteredskaber.Laengdegrad = System.Convert.ToDecimal(reader["Længdegrad"]);
                            satteredskaber.LogbldNr = reader["LogbldNr"].ToString();
                            satteredskaber.Brugt = reader["Brugt"].ToString();
                            SatteRedskaber.Add(satteredskaber);
                        }
                    }
                }
                catch (Exception e)
                {
                    // The exception is only logged, so the caller cannot tell a failed read from a
                    // table with no matching rows.
                    Logger.Log("FEJL: GetAllSetGears : " + e.Message);
                }
            }
            return SatteRedskaber;
        }

        /// <summary>
        /// Returns the first row the reader yields whose SequenceNo equals SeqNo. With no match, or
        /// after any error, the result is a newly constructed SatteRedskaber with default field
        /// values, never null, so callers must inspect a field such as Id to know whether anything
        /// was found.
        /// </summary>
        public SatteRedskaber SetGetGearsBySequenceNo(int SeqNo)
        {
            SatteRedskaber satteredskaber = new SatteRedskaber();
            using OleDbConnection conn = new OleDbConnection(connectionString);
            {
                try
                {
                    conn.Open();
                    // The SELECT names BreddeGrad and LængdeGrad while the reader asks for
                    // Breddegrad and Længdegrad. The OleDb reader's name lookup falls back to a
                    // case-insensitive match, so both spellings resolve.
                    OleDbCommand cmd = new OleDbCommand("SELECT Id,SequenceNo,Beskrivelse,FAOKode,\r\n                                                          Parameter1,Parameter2, Parameter3,\r\n                                                          Value1,Value2,Value3,\r\n                                                          Antal, DatoTid,BreddeGrad,LængdeGrad,LogbldNr,Brugt\r\n                                                          FROM SatteRedskaber\r\n                                                          WHERE SequenceNo = @SeqNo", conn);
                    // OleDb binds parameters by position, not by name; with a single placeholder
                    // the name only labels it.
                    cmd.Parameters.AddWithValue("@SeqNo", SeqNo);
                    using (OleDbDataReader reader = cmd.ExecuteReader())
                    {
                        // Only the first row is used. The query has no ORDER BY, so if several
                        // rows share a SequenceNo, which one comes first is not fixed.
                        if (reader.Read())
                        {
                            // Direct casts such as (int) and (DateTime) need the provider to
                            // return exactly Int32 and DateTime, and a DBNull or any other type
                            // throws InvalidCastException. Fields assigned before the failing one
                            // stay set, so after an error the returned object can be partly
                            // filled.
                            satteredskaber.Id = (int)reader["Id"];
                            satteredskaber.SequenceNo = System.Convert.ToInt32(reader["SequenceNo"]);
                            // Trim strips surrounding spaces, so values such as Brugt come back as
                            // 'J' rather than padded text.
                            satteredskaber.Beskrivelse = (string)reader["Beskrivelse"].ToString().Trim();
                            satteredskaber.FAOKode = (string)reader["FAOKode"].ToString().Trim();
                            satteredskaber.Parameter1 = (string)reader["Parameter1"].ToString().Trim();
                            satteredskaber.Parameter2 = (string)reader["Parameter2"].ToString().Trim();
                            satteredskaber.Parameter3 = (string)reader["Parameter3"].ToString().Trim();
                            satteredskaber.Value1 = (string)reader["Value1"].ToString().Trim();
                            satteredskaber.Value2 = (string)reader["Value2"].ToString().Trim();
                            satteredskaber.Value3 = (string)reader["Value3"].ToString().Trim();
                            satteredskaber.Antal = (int)reader["Antal"];
                            satteredskaber.DatoTid = (DateTime)reader["DatoTid"];
                            satteredskaber.Breddegrad = System.Convert.ToDecimal(reader["Breddegrad"]);
                            satteredskaber.Laengdegrad = System.Convert.ToDecimal(reader["Længdegrad"]);
                            satteredskaber.LogbldNr = (string)reader["LogbldNr"].ToString().Trim();
                            satteredskaber.Brugt = (string)reader["Brugt"].ToString().Trim();
                        }
                    }
                }
                catch (Exception e)
                {
                    // The error is only logged; the default or partly filled object is returned
                    // either way.
                    Logger.Log("FEJL: SetGetGearsBySequenCeNo : " + e.Message);
                }
                // Returning inside the using block still disposes the connection.
                return satteredskaber;
            }
        }
        
        /// <summary>
        /// Uses the same mapping as SetGetGearsBySequenceNo but matches on the GetSequenceNo column
        /// instead of SequenceNo. GetSequenceNo is used to filter but is not read back into the
        /// object.
        /// </summary>
        public SatteRedskaber SetGetGearsByGetSequenceNo(int SeqNo)
        {
            SatteRedskaber satteredskaber = new SatteRedskaber();
            using OleDbConnection conn = new OleDbConnection(connectionString);
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand("SELECT Id,SequenceNo,Beskrivelse,FAOKode,\r\n                                                          Parameter1,Parameter2, Parameter3,\r\n                                                          Value1,Value2,Value3,\r\n                                                          Antal, DatoTid,BreddeGrad,LængdeGrad,LogbldNr,Brugt\r\n                                                          FROM SatteRedskaber\r\n                                                          WHERE GetSequenceNo = @SeqNo", conn);
                    cmd.Parameters.AddWithValue("@SeqNo", SeqNo);
                    using (OleDbDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            satteredskaber.Id = (int)reader["Id"];
                            satteredskaber.SequenceNo = System.Convert.ToInt32(reader["SequenceNo"]);
                            satteredskaber.Beskrivelse = (string)reader["Beskrivelse"].ToString().Trim();
                            satteredskaber.FAOKode = (string)reader["FAOKode"].ToString().Trim();
                            satteredskaber.Parameter1 = (string)reader["Parameter1"].ToString().Trim();
                            satteredskaber.Parameter2 = (string)reader["Parameter2"].ToString().Trim();
                            satteredskaber.Parameter3 = (string)reader["Parameter3"].ToString().Trim();
                            satteredskaber.Value1 = (string)reader["Value1"].ToString().Trim();
                            satteredskaber.Value2 = (string)reader["Value2"].ToString().Trim();
                            satteredskaber.Value3 = (string)reader["Value3"].ToString().Trim();
                            satteredskaber.Antal = (int)reader["Antal"];
                            satteredskaber.DatoTid = (DateTime)reader["DatoTid"];
                            satteredskaber.Breddegrad = System.Convert.ToDecimal(reader["Breddegrad"]);
                            satteredskaber.Laengdegrad = System.Convert.ToDecimal(reader["Længdegrad"]);
                            satteredskaber.LogbldNr = (string)reader["LogbldNr"].ToString().Trim();
                            satteredskaber.Brugt = (string)reader["Brugt"].ToString().Trim();
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.Log("FEJL: GetSetGearsByGetSequenCeNo : " + e.Message);
                }
                return satteredskaber;
            }
        }
        /// <summary>
        /// Runs the same GetSequenceNo match as SetGetGearsByGetSequenceNo. It returns a default
        /// SatteRedskaber when nothing matches or a read fails.
        /// </summary>
        public SatteRedskaber GetGearsByGETSequenceNo(int GetSeqenceNo)
        {
            SatteRedskaber satteredskaber = new SatteRedskaber();
            using OleDbConnection conn = new OleDbConnection(connectionString);
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand("SELECT Id,SequenceNo,Beskrivelse,FAOKode,\r\n                                                          Parameter1,Parameter2, Parameter3,\r\n                                                          Value1,Value2,Value3,\r\n                                                          Antal, DatoTid,BreddeGrad,LængdeGrad,LogbldNr,Brugt\r\n                                                          FROM SatteRedskaber\r\n                                                          WHERE GetSequenceNo = @GetSeqenceNo", conn);
                    cmd.Parameters.AddWithValue("@GetSeqenceNo", GetSeqenceNo);
                    using (OleDbDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            satteredskaber.Id = (int)reader["Id"];
                            satteredskaber.SequenceNo = System.Convert.ToInt32(reader["SequenceNo"]);
                            satteredskaber.Beskrivelse = (string)reader["Beskrivelse"].ToString().Trim();
                            satteredskaber.FAOKode = (string)reader["FAOKode"].ToString().Trim();
                            satteredskaber.Parameter1 = (string)reader["Parameter1"].ToString().Trim();
                            satteredskaber.Parameter2 = (string)reader["Parameter2"].ToString().Trim();
                            satteredskaber.Parameter3 = (string)reader["Parameter3"].ToString().Trim();
                            satteredskaber.Value1 = (string)reader["Value1"].ToString().Trim();
                            satteredskaber.Value2 = (string)reader["Value2"].ToString().Trim();
                            satteredskaber.Value3 = (string)reader["Value3"].ToString().Trim();
                            satteredskaber.Antal = (int)reader["Antal"];
                            satteredskaber.DatoTid = (DateTime)reader["DatoTid"];
                            satteredskaber.Breddegrad = System.Convert.ToDecimal(reader["Breddegrad"]);
                            satteredskaber.Laengdegrad = System.Convert.ToDecimal(reader["Længdegrad"]);
                            satteredskaber.LogbldNr = (string)reader["LogbldNr"].ToString().Trim();
                            // Brugt is not trimmed here, unlike in the other two single-row
                            // lookups, so any padding in the column reaches the caller.
                            satteredskaber.Brugt = (string)reader["Brugt"].ToString();
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.Log("FEJL: GetGearsByGETSequenceNo : " + e.Message);
                }
                return satteredskaber;
            }
        }
        /// <summary>
        /// Finder de specificerede antal beskeder og returneres som en liste
        /// </summary>
        /// <param name="AntalBeskeder">Defaultværdi er 0, som betyder at alle </param>
        /// <returns></returns>
        public List<Besked> GetBesked(int AntalBeskeder = 0)
        {
            List<Besked> AlleBeskeder = new List<Besked>();
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    string tekst = "";
                    // AntalBeskeder 0 leaves out the TOP clause and returns every message. Any
                    // other value is spliced into the SQL as text: 5 gives "SELECT TOP 5  Id,
                    // ...", which with the DESC order returns the five newest messages.
                    if (AntalBeskeder == 0)
                        tekst = "";
                    else
                        tekst = "TOP " + AntalBeskeder.ToString() + " ";

                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand("SELECT " + tekst + " Id, DatoTid, Afsender, Modtager, Besked, Læst, MessageId FROM Besked ORDER BY DatoTid DESC", conn);
                    OleDbDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        Besked besked = new Besked();
                        besked.Id = Convert.ToInt32(reader["Id"]);
                        // DatoTid and Læst are unboxed straight to DateTime and bool, so those
                        // columns must come back as exactly those types. MessageId goes through
                        // Convert.ToInt64 and accepts any integer width.
                        besked.DatoTid = (DateTime)reader["DatoTid"];
                        besked.Afsender = (string)reader["Afsender"].ToString().Trim();
                        besked.Modtager = (string)reader["Modtager"].ToString().Trim();
                        besked.BeskedTekst = (string)reader["Besked"].ToString().Trim();
                        besked.Læst = (bool)reader["Læst"];
                        besked.MessageId = Convert.ToInt64(reader["MessageId"]);
                        AlleBeskeder.Add(besked);
                    }
                }
                catch (Exception e)
                {
                    // On failure the list holds the messages read before the exception.
                    Logger.Log("Fejl i : GetBesked() " + e.Message);
                }
            }
            return AlleBeskeder;
        }

        /// <summary>
        /// Returns one RefData per RefdataCatalog row, sorted by TableID, with each table's version
        /// number and load time. An empty list means either no rows or a logged error.
        /// </summary>
        public List<RefData> GetRefDataVersion()
        {
            List<RefData> AlleRefData = new List<RefData>();
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand("SELECT TableID, Version, LoadDateTime\r\n                                                   FROM RefdataCatalog \r\n                                                   ORDER BY TableID", conn);

                    using (OleDbDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            RefData refData = new RefData();
                            // TableID is trimmed so that padded keys compare equal to plain
                            // identifiers.
                            refData.TableID = reader["TableID"].ToString().Trim();
                            refData.Version = Convert.ToInt32(reader["Version"]);
                            refData.LoadDateTime = Convert.ToDateTime(reader["LoadDateTime"]);
                            AlleRefData.Add(refData);
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.Log("FEJL i GetRefDataVersion():\r\n" + e.Message + " ");
                }
            }
            return AlleRefData;
        }
        /// <summary>
        /// metoden undersøger om der findes beskeder, der ikke er læst
        /// </summary>
        /// <returns></returns>
        public bool ExistUnreadBesked()
        {
            // The flag starts false, so an error makes the method report that no unread messages
            // exist.
            bool unreadBesked = false;
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    // Only the presence of a row matters, and HasRows answers that without reading
                    // any Id values.
                    OleDbCommand cmd = new OleDbCommand("SELECT Id FROM Besked WHERE Læst=false", conn);
                    OleDbDataReader reader = cmd.ExecuteReader();
                    if (!reader.HasRows)
                    {
                        unreadBesked = false;
                    }
                    else
                    {
                        unreadBesked = true;
                    }
                }
                catch (Exception e)
                {
                    Logger.Log("Fejl i : ExistUnreadBesked() " + e.Message);
                }
            }
            return unreadBesked;
        }
        
        /// <summary>
        /// Modelklasse til aflæsning af logbogspositioner
        /// </summary>
        /// <param name="FraDatoTid"></param>
        /// <param name="TilDatoTid"></param>
        /// <returns></returns>
        public List<GpsData> GetPositions(DateTime FraDatoTid, DateTime TilDatoTid)
        {
            List<GpsData> AllePositioner = new List<GpsData>();
            using OleDbConnection conn = new OleDbConnection(connectionString);
            {
                try
                {
                    conn.Open();
                    // Both bounds are inclusive, so a position stamped exactly at FraDatoTid or
                    // TilDatoTid is included, and results come in ascending time order. If
                    // FraDatoTid is later than TilDatoTid, no row can match and the list is empty.
                    OleDbCommand cmd = new OleDbCommand("SELECT PosDateTime, Latitude, Longitude, Signal, Speed, Course FROM Vms WHERE PosDateTime>=@FraDatoTid AND PosDateTime<=@TilDatoTid  ORDER BY PosDateTime", conn);
                    // Parameters are added in the same order as the placeholders because OleDb
                    // binds them by position. Swapping these two lines would swap the bounds.
                    cmd.Parameters.Add("@FraDatoTid", OleDbType.Date).Value = FraDatoTid;
                    cmd.Parameters.Add("@TilDatoTid", OleDbType.Date).Value = TilDatoTid;
                    OleDbDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        GpsData gpsData = new GpsData();
                        gpsData.ts = Convert.ToDateTime(reader["PosDateTime"]);
                        // Latitude and longitude go through Convert.ToDecimal. Signal, Speed and
                        // Course are kept as strings, and a DBNull in them becomes an empty
                        // string.
                        gpsData.gps.lat = Convert.ToDecimal(reader["Latitude"]);
                        gpsData.gps.lon = Convert.ToDecimal(reader["Longitude"]);
                        gpsData.sig = reader["Signal"].ToString();
                        gpsData.speed = reader["Speed"].ToString();
                        gpsData.course = reader["Course"].ToString();
                        AllePositioner.Add(gpsData);
                    }
                }
                catch (Exception e)
                {
                    Logger.Log("Fejl i : GetPositions(DateTime FraDatoTid, DateTime TilDatoTid) " + e.Message);
                }
            }
            return AllePositioner;
        }

        /// <summary>
        /// Returns positions around FraDatoTid in ascending time. With AntalPos above 1 it takes up
        /// to AntalPos positions at or after FraDatoTid and up to AntalPos before it, so at most 2
        /// × AntalPos. Example: AntalPos 3, fixes every ten minutes from 10:00 to 10:50, FraDatoTid
        /// 10:30. The forward query gives 10:30, 10:40, 10:50; the backward one gives 10:20, 10:10,
        /// 10:00, which are reversed and placed first, giving all six in order.
        /// </summary>
        public List<GpsData> GetPositions(DateTime FraDatoTid, int AntalPos)
        {
            List<GpsData> AllePositioner = new List<GpsData>();
            List<GpsData> AllePositionerBag = new List<GpsData>();
            List<GpsData> AllePositionerSamlet = new List<GpsData>();
            string top = "";
            // An AntalPos of 0 or less leaves out TOP, so the forward query returns every position
            // from FraDatoTid on, and the backward query below is skipped.
            if (AntalPos > 0) { top = " TOP " + AntalPos.ToString(); }
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand("SELECT " + top + " PosDateTime, Latitude, Longitude, Signal, Speed, Course FROM Vms WHERE PosDateTime >=@FraDatoTid  ORDER BY PosDateTime", conn);
                    cmd.Parameters.Add("@FraDatoTid", OleDbType.Date).Value = FraDatoTid;
                    OleDbDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        GpsData gpsData = new GpsData();
                        gpsData.ts = Convert.ToDateTime(reader["PosDateTime"]);
                        gpsData.gps.lat = Convert.ToDecimal(reader["Latitude"]);
                        gpsData.gps.lon = Convert.ToDecimal(reader["Longitude"]);
                        gpsData.sig = reader["Signal"].ToString();
                        gpsData.speed = reader["Speed"].ToString();
                        gpsData.course = reader["Course"].ToString();
                        AllePositioner.Add(gpsData);
                    }
                }
                catch (Exception e)
                {
                    Logger.Log("Fejl i : GetPositions(DateTime FraDatoTid, int AntalPos) " + e.Message);
                }
            }
            // With AntalPos of 1 or less only the forward list is returned, so AntalPos 1 gives at
            // most the single position at or after FraDatoTid.
            AllePositionerSamlet = AllePositioner;
            if (AntalPos > 1)
            {
                using (OleDbConnection conn = new OleDbConnection(connectionString))
                {
                    try
                    {
                        conn.Open();
                        // Sorting newest first makes TOP keep the positions nearest to FraDatoTid.
                        // The strict < keeps a position stamped exactly at FraDatoTid out of this
                        // list, since the forward query already includes it.
                        OleDbCommand cmd = new OleDbCommand("SELECT " + top + " PosDateTime, Latitude, Longitude, Signal, Speed, Course FROM Vms WHERE PosDateTime <@FraDatoTid  ORDER BY PosDateTime DESC", conn);
                        cmd.Parameters.Add("@FraDatoTid", OleDbType.Date).Value = FraDatoTid;
                        OleDbDataReader reader = cmd.ExecuteReader();
                        while (reader.Read())
                        {
                            GpsData gpsData = new GpsData();
                            gpsData.ts = Convert.ToDateTime(reader["PosDateTime"]);
                            gpsData.gps.lat = Convert.ToDecimal(reader["Latitude"]);
                            gpsData.gps.lon = Convert.ToDecimal(reader["Longitude"]);
                            gpsData.sig = reader["Signal"].ToString();
                            gpsData.speed = reader["Speed"].ToString();
                            gpsData.course = reader["Course"].ToString();
                            AllePositionerBag.Add(gpsData);
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.Log("Fejl i : GetPositions(DateTime FraDatoTid, int AntalPos) " + e.Message);
                    }
                }
                // With no earlier positions, or if the backward query fails, the forward list is
                // returned unchanged.
                if (AllePositionerBag.Count > 0)
                {
                    AllePositionerBag.Reverse(); // de nærmeste før FraDatoTid, i tidsorden
                    // The backward list becomes the result and the forward positions are appended
                    // after it. The combined list runs from the oldest earlier fix through to the
                    // last later one.
                    AllePositionerSamlet = AllePositionerBag;
                    foreach ( GpsData item in AllePositioner)
                    {
                        AllePositionerSamlet.Add(item);
                    }
                }
            }
            return AllePositionerSamlet;
        }

        /// <summary>
        /// Returns the newest AntalPos positions from Vms, newest first. Unlike
        /// GetPositions(DateTime, int), it does not reverse them. An AntalPos of 0 or less returns
        /// the whole table.
        /// </summary>
        public List<GpsData> GetPositionsLast(int AntalPos)
        {
            List<GpsData> AllePositioner = new List<GpsData>();
            List<GpsData> AllePositionerBag = new List<GpsData>();
            List<GpsData> AllePositionerSamlet = new List<GpsData>();
            string top = "";
            if (AntalPos > 0) {top = " TOP " + AntalPos.ToString(); }
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand("SELECT " + top + " PosDateTime, Latitude, Longitude, Signal, Speed, Course FROM Vms ORDER BY PosDateTime DESC", conn);
                    OleDbDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        GpsData gpsData = new GpsData();
                        gpsData.ts = Convert.ToDateTime(reader["PosDateTime"]);
                        gpsData.gps.lat = Convert.ToDecimal(reader["Latitude"]);
                        gpsData.gps.lon = Convert.ToDecimal(reader["Longitude"]);
                        gpsData.sig = reader["Signal"].ToString();
                        gpsData.speed = reader["Speed"].ToString();
                        gpsData.course = reader["Course"].ToString();
                        AllePositioner.Add(gpsData);
                    }
                }
                catch (Exception e)
                {
                    // Failures here are logged under the text "GetPositions(int AntalPos)", which
                    // is what to search the log for.
                    Logger.Log("Fejl i : GetPositions(int AntalPos) " + e.Message);
                }
            }
            AllePositionerSamlet = AllePositioner;
            return AllePositionerSamlet;
        }
        /// <summary>
        /// metoden opdaterer logbøger som er færdig-registreret, altså som de er afsendt til flådestyrelsen. xml sendes med som XMLdata funktionen henter 
        /// logbogsnummer og alle XML elementerne. Dato, logbogsnummer, XML, LerkSkalLaves og LerkErLavet indsættes i AfsluttedeLogbøger tabellen
        /// </summary>
        /// <param name="LogBldNr"></param>
        /// <param name="xml"></param>
        public void UpdateFinishedLogBooks(string LogBldNr, XElement xml)
        {
            // Local time at the moment of the call becomes the finish date. It is stored as
            // dt.ToString(), which is text in the current culture's format.
            DateTime dt = DateTime.Now;
            // Every element looked up below must be in this namespace; elements in no namespace or
            // in another one are not found.
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            // The stored logbook number is the value of the first PageNo element anywhere in xml.
            // This parsing runs before the try, so a missing PageNo makes First throw and the
            // exception reaches the caller instead of being logged.
            string pageno = xml.Descendants(ns + "PageNo").First().Value;
            // A Record without a SequenceNo, no Record with "0", or no AnticipatedActivity inside
            // it makes this expression throw. It runs outside the try, so the caller sees the
            // exception. If several records have "0", only the first is used.
            string anticipatedactivity = xml.Descendants(ns + "Record") //den første record er parameterme, men med pågældende sekvensnr = 0
                .Where(r => r.Descendants(ns + "SequenceNo").First().Value == "0")
                .Select(r => r.Descendants(ns + "AnticipatedActivity"))
                .ToList()[0].First().Value;
            // The planned activity decides, through getLerkFromFishingActivity, whether a landing
            // declaration is due for this logbook; the result is stored as LerkSkalLaves.
            bool lerk = getLerkFromFishingActivity(anticipatedactivity);
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    // The method does not look for an existing row with the same LogBldNr. A
                    // second call for one logbook inserts again unless the table itself rejects
                    // the row.
                    OleDbCommand cmd = new OleDbCommand("INSERT INTO AfsluttedeLogbøger \r\n                                                            (DatoTid,LogBldNr,XML,LerkSkalLaves,LerkErLavet)\r\n                                                            VALUES\r\n                                                            (@DatoTid,@LogBldNr,@XML,@LerkSkalLaves,@LerkErLavet)\r\n                                                        ", conn);
                    // Parameters are added in the order of the VALUES placeholders, which is the
                    // order OleDb binds by. Reordering them would write values into the wrong
                    // columns.
                    cmd.Parameters.AddWithValue("@DatoTid", dt.ToString());
                    cmd.Parameters.AddWithValue("@LogBldNr", pageno);
                    cmd.Parameters.AddWithValue("@XML", xml.ToString());
                    cmd.Parameters.AddWithValue("@LerkSkalLaves", lerk);
                    // New rows always start with LerkErLavet false;
                    // UpdateFinishedLandingDeclaration is the method that sets it true.
                    cmd.Parameters.AddWithValue("@LerkErLavet", false);
                    cmd.ExecuteNonQuery();

                }
                catch (Exception e)
                {
                    Logger.Log("FEJL i UpdateFinishedLogBooks:\r\n" + e.Message);
                }
            }
        }
        
        /// <summary>
        /// metoden kører en updatesql, som opdaterer AfsluttedeLogbøger med den logbog, som tilhører logbogsnummeret som parameter og 
        /// opdatere den respectiv logbrog i tabellen AfsluttedeLogbøger med LerkErLavet=true, således at den ikke indgår i dagens
        /// afbrudte LERKer
        /// </summary>
        /// <param name="LogBldNr">logbogsnummer i tabellen AfsluttedeLogbøger</param>
        public void UpdateFinishedLandingDeclaration(string LogBldNr, XElement xml )
        {
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    // Every row whose LogBldNr matches gets the new XML and LerkErLavet true. If
                    // no row matches, the update affects zero rows and nothing is logged.
                    OleDbCommand cmd = new OleDbCommand("UPDATE AfsluttedeLogbøger \r\n                                                            SET XML=@XML, LerkErLavet = @LerkErLavet \r\n                                                            WHERE LogBldNr=@LogBldNr\r\n                                                          ", conn);
                    // The three parameters follow the placeholder order XML, LerkErLavet, LogBldNr
                    // because OleDb binds by position. A null xml throws NullReferenceException
                    // here, inside the try, so it is only logged.
                    cmd.Parameters.AddWithValue("@XML", xml.ToString());
                    cmd.Parameters.AddWithValue("@LerkErLavet", true);
                    // A null LogBldNr is sent as DBNull. In SQL "= NULL" matches no row, so in
                    // that case nothing is updated.
                    cmd.Parameters.AddWithValue("@LogBldNr", (object)LogBldNr ?? DBNull.Value);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    Logger.Log("FEJL i UpdateFinishedLandingDeclaration:\r\n" + e.Message);
                }
            }
        }
    }
}
