/*
 * Creates the application's database tables, one method per table. Each method builds a CREATE
 * TABLE statement in a StringBuilder and runs it as a non-query over a fresh OleDbConnection,
 * opened from the connectionString field shared across the partial Model class. Every method
 * returns void and catches any exception, passing its message to Logger.Log, so a failed creation,
 * including one for a name already in use, leaves the caller running with the log as the only
 * sign. None of the statements declare foreign keys, so the tables can be created in any order.
 * Only CreateRefDataCatalogIfPossible checks through TableNotFound before issuing its statement.
 */
using System;
using System.Data.OleDb;
using System.Text;
using Elog.Classes;
using Elog.Interfaces;

namespace Elog
{
    public partial class Model : IModel
    {
        /// <summary>
        /// Builds Ref_ReasonEntry with an engine-numbered key and two required text columns; Kode
        /// holds at most three characters and Beskrivelse at most 50.
        /// </summary>
        public void CreateReasonEntry()
        {
            StringBuilder sql = new StringBuilder();

            // The connection lives only for this call; the using block closes and disposes it even
            // when the catch below runs, so no open handle outlives the method.
            using (OleDbConnection conn = new OleDbConnection(this.connectionString))
            {
                sql.Append("CREATE TABLE Ref_ReasonEntry ");
                sql.Append("(");
                // IDENTITY (1, 1) makes the engine number rows itself, starting at 1 and adding 1
                // per insert, so inserts leave Id out; the first three rows get 1, 2 and 3.
                sql.Append("[Id] INT NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
                sql.Append("[Kode] NVARCHAR(3) NOT NULL, ");
                sql.Append("[Beskrivelse] NVARCHAR(50) NOT NULL ");
                sql.Append(");");
                
                // Open sits inside the try so that a connection that cannot be opened is logged
                // the same way as a failing statement, instead of escaping to the caller.
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(sql.ToString(), conn);
                    // The row count that ExecuteNonQuery returns is discarded; success shows only
                    // as the absence of an exception.
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    // The log line carries a fixed label, a line break and the provider's error
                    // text; the exception type and stack trace are not passed on, and execution
                    // continues after the using block as if creation had succeeded.
                    Logger.Log("FEJL i CreateReasonEntry:\r\n" + e.Message + " ");
                }
            }
        }

        /// <summary>
        /// Builds Ref_NEAFCFVDICES, which pairs a four-character IcesKode with a Farvand of up to
        /// ten characters and a three-character EEZ, all three required.
        /// </summary>
        public void CreateNEAFCFVDICES()
        {
            StringBuilder sql = new StringBuilder();

            using (OleDbConnection conn = new OleDbConnection(this.connectionString))
            {
                sql.Append("CREATE TABLE Ref_NEAFCFVDICES ");
                sql.Append("(");
                sql.Append("[Id] int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
                sql.Append("[IcesKode] NVARCHAR(4) NOT NULL, ");
                // Each Append is concatenated exactly as given, so a fragment that ends a column
                // definition needs its comma or space; here the comma alone separates it from the
                // bracketed name that follows.
                sql.Append("[Farvand] NVARCHAR(10) NOT NULL,");
                sql.Append("[EEZ] NVARCHAR(3) NOT NULL ");
                sql.Append(");");

                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(sql.ToString(), conn);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    Logger.Log("FEJL i CreateNAFOFVD:\r\n" + e.Message + " ");
                }
            }
        }

        /// <summary>
        /// Builds Ref_NAFOFVD with the same Farvand and EEZ widths as Ref_NEAFCFVDICES, no ICES
        /// column, and a required description of up to 100 characters.
        /// </summary>
        public void CreateNAFOFVD()
        {
            StringBuilder sql = new StringBuilder();

            using (OleDbConnection conn = new OleDbConnection(this.connectionString))
            {
                sql.Append("CREATE TABLE Ref_NAFOFVD ");
                sql.Append("(");
                sql.Append("[Id] int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
                sql.Append("[Farvand] NVARCHAR(10) NOT NULL,");
                sql.Append("[EEZ] NVARCHAR(3) NOT NULL, ");
                sql.Append("[Beskrivelse] NVARCHAR(100) NOT NULL ");
                sql.Append(");");

                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(sql.ToString(), conn);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    Logger.Log("FEJL i CreateNAFOFVD:\r\n" + e.Message + " ");
                }
            }
        }


        /// <summary>
        /// Builds Ref_Kvalitet with a three-character MDRKODE and a TEKST of up to 25 characters,
        /// both required and without defaults.
        /// </summary>
        public void CreateKvalitet()
        {
            StringBuilder sql = new StringBuilder();

            using (OleDbConnection conn = new OleDbConnection(this.connectionString))
            {
                sql.Append("CREATE TABLE Ref_Kvalitet ");
                sql.Append("(");
                sql.Append("[Id] int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
                sql.Append("[MDRKODE] NVARCHAR(3) NOT NULL,");
                // No space is needed before the closing parenthesis, since SQL reads ")" as a
                // token of its own.
                sql.Append("[TEKST] NVARCHAR(25) NOT NULL");
                sql.Append(");");

                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(sql.ToString(), conn);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    Logger.Log("FEJL i CreateKvalitet:\r\n" + e.Message + " ");
                }
            }
        }

        /// <summary>
        /// Opret tabellen.
        /// </summary>
        public void CreateMessage()
        {



            // The statement is built before the connection is created, unlike the methods above;
            // the order changes nothing, since the text does not depend on the connection.
            StringBuilder sql = new StringBuilder();
            sql.Append("CREATE TABLE Besked ");
            sql.Append("(");
            sql.Append("[Id] int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
            // DatoTid and Læst are required and have no defaults, so every insert into Besked must
            // supply a date-time and a bit value.
            sql.Append("[DatoTid] DateTime NOT NULL, ");
            sql.Append("[Afsender] NVARCHAR(20) NOT NULL, ");
            sql.Append("[Modtager] NVARCHAR(20) NOT NULL, ");
            // The Besked column is capped at 255 characters, the longest text column in this
            // table.
            sql.Append("[Besked] NVARCHAR(255) NOT NULL, ");
            sql.Append("[Læst] BIT NOT NULL, ");
            // MessageID is a separate required integer beside the engine-generated Id, so the two
            // numbers need not match for the same row.
            sql.Append("[MessageID] INT NOT NULL ");
            sql.Append(");");


            using (OleDbConnection conn = new OleDbConnection(this.connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(sql.ToString(), conn);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    Logger.Log("FEJL i CreateMessage:\r\n" + e.Message + " ");
                }
            }
        }


        /// <summary>
        /// Builds Ref_HailNationPNO, holding two three-character codes and a required integer
        /// Frist; nothing declared here stops the same NationKode and PNOKode pair from appearing
        /// twice.
        /// </summary>
        public void CreateHailNationPNO()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("CREATE TABLE Ref_HailNationPNO ");
            sql.Append("(");
            sql.Append("[Id] int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
            sql.Append("[NationKode] NVARCHAR(3) NOT NULL, ");
            sql.Append("[PNOKode] NVARCHAR(3) NOT NULL, ");
            sql.Append("[Frist] int NOT NULL");
            sql.Append(");");

            using (OleDbConnection conn = new OleDbConnection(this.connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(sql.ToString(), conn);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    Logger.Log("FEJL i CreateHailNationPNO:\r\n" + e.Message + " ");
                }
            }
        }

        /// <summary>
        /// Builds Ref_MålartsGrupper; the table name contains a non-ASCII letter, so code that
        /// queries it must spell the name with that same character.
        /// </summary>
        public void CreateTargetSpeciesGroup()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("CREATE TABLE Ref_MålartsGrupper ");
            sql.Append("(");
            sql.Append("[Id] int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
            // Kode here allows 20 characters, wider than any other Kode column created in this
            // file.
            sql.Append("[Kode] NVARCHAR(20) NOT NULL, ");
            sql.Append("[Tekst] NVARCHAR(50) NOT NULL");
            sql.Append(");");

            using (OleDbConnection conn = new OleDbConnection(this.connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(sql.ToString(), conn);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    Logger.Log("FEJL i CreateTargetSpeciesGroup:\r\n" + e.Message + " ");
                }
            }
        }

        /// <summary>
        /// Builds Ref_MuslingeOmråder with a four-character Kode and a text of up to 50 characters;
        /// the statement text is complete before any connection is opened.
        /// </summary>
        public void CreateMuslingeOmråder()
        {

            StringBuilder sql = new StringBuilder();
            sql.Append("CREATE TABLE Ref_MuslingeOmråder ");
            sql.Append("(");
            sql.Append("[Id] int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
            sql.Append("[Kode] NVARCHAR(4) NOT NULL, ");
            sql.Append("[Tekst] NVARCHAR(50) NOT NULL ");
            sql.Append(");");



            using (OleDbConnection conn = new OleDbConnection(this.connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(sql.ToString(), conn);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    Logger.Log("FEJL i CreateMuslingeOmråder:\r\n" + e.Message + " ");
                }
            }
        }

        /// <summary>
        /// Builds Ref_MuslingeProdOmråder, where Nr and Anlægsnr are text of up to ten characters
        /// rather than integers, so leading zeros are kept and values sort as strings, e.g. "10"
        /// before "9".
        /// </summary>
        public void CreateProductionAreas()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("CREATE TABLE Ref_MuslingeProdOmråder ");
            sql.Append("(");
            sql.Append("[Id] int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
            sql.Append("[Nr] NVARCHAR(10) NOT NULL, ");
            sql.Append("[Navn] NVARCHAR(50) NOT NULL, ");
            sql.Append("[Anlægsnr] NVARCHAR(10) NOT NULL ");
            sql.Append(");");

            using (OleDbConnection conn = new OleDbConnection(this.connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(sql.ToString(), conn);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    Logger.Log("FEJL i CreateProductionAreas:\r\n" + e.Message + " ");
                }
            }
        }

        /// <summary>
        /// Opret tabellen.
        /// </summary>
        public void CreateOnBoardCatch()
        {
            // Builds OmbordVærendeFangst; LogBldNr, FAOKode, Farvand, EEZ and Ices are plain text
            // columns with no declared foreign keys, so the database itself does not check them
            // against any other table.
            StringBuilder sql = new StringBuilder();
            sql.Append("CREATE TABLE OmbordVærendeFangst ");
            sql.Append("(");
            sql.Append("[Id] int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
            sql.Append("[SequenceNo] int NOT NULL, ");
            sql.Append("[LogBldNr] NVARCHAR(10) NOT NULL, ");
            // FAOKode is 13 characters wide, the same as in Ref_Art and Ref_MineArt, so a code
            // that fits there fits here.
            sql.Append("[FAOKode] NVARCHAR(13) NOT NULL, ");
            sql.Append("[Farvand] NVARCHAR(5) NOT NULL, ");
            sql.Append("[EEZ] NVARCHAR(3) NOT NULL, ");
            sql.Append("[Ices] NVARCHAR(4) NOT NULL, ");
            // DECIMAL (18,0) keeps no fractional digits, so Kg holds whole numbers only and a
            // value like 12.5 cannot be stored with its half.
            sql.Append("[Kg] DECIMAL (18,0) NOT NULL, ");
            sql.Append("[Antal] INT NOT NULL, ");
            // BMS defaults to 0, so an insert that leaves it out stores false while still meeting
            // NOT NULL.
            sql.Append("[BMS] BIT DEFAULT 0 NOT NULL, ");
            // ActionType and OpbevaringsEnhed have no defaults, so every insert must give them;
            // ActionType is limited to 12 characters and OpbevaringsEnhed to 20.
            sql.Append("[ActionType] NVARCHAR(12) NOT NULL, ");
            sql.Append("[OpbevaringsEnhed] NVARCHAR(20) NOT NULL ");
            sql.Append(");");

            using (OleDbConnection conn = new OleDbConnection(this.connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(sql.ToString(), conn);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    Logger.Log("FEJL i CreateOnBoardCatch:\r\n" + e.Message + " ");
                }
            }
        }

        /// <summary>
        /// Åbner forbindelsen til databasisen.
        /// Opretter tabellen til at holde redskabsproblemer.
        /// Tabellen vil IKKE blive oprettet hvis den allerede eksister.
        /// </summary>
        public void CreateGearProblems()
        {


            // Column names here are not bracketed; brackets only quote a name, so both styles
            // produce the same columns as long as the names are plain identifiers.
            StringBuilder sql = new StringBuilder();
            sql.Append("CREATE TABLE Ref_RedskabProblemer ");
            sql.Append("(");
            sql.Append("Id int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
            // The DEFAULT clauses let an insert that names neither Kode nor Tekst still satisfy
            // NOT NULL.
            sql.Append("Kode nvarchar(3) NOT NULL DEFAULT '', ");
            sql.Append("Tekst nvarchar(50) NOT NULL DEFAULT '' ");
            sql.Append(");");

            using (OleDbConnection conn = new OleDbConnection(this.connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(sql.ToString(), conn);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    Logger.Log("FEJL i CreateGearTable:\r\n" + e.Message + " ");
                }
            }
        }


        /// <summary>
        /// Opretter Ref_Art tabellen som bruges til at holde alle arter med FAO koder og artsnavne.
        /// </summary>
        public void CreateSpeciesTable()
        {
            
            // The two bit flags default to 0, so a row inserted with only the text columns is
            // stored with both SkalTælles and ToskalledeBløddyr off.
            StringBuilder sql = new StringBuilder();
            sql.Append("CREATE TABLE Ref_Art ");
            sql.Append("(");
            sql.Append("Id int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
            sql.Append("FAOKode nvarchar(13) NOT NULL DEFAULT '', ");
            sql.Append("Artsnavn nvarchar(36) NOT NULL DEFAULT '', ");
            sql.Append("DNKKode nvarchar(3) NOT NULL DEFAULT '', ");
            sql.Append("SkalTælles bit NOT NULL DEFAULT 0, ");
            sql.Append("ToskalledeBløddyr bit NOT NULL DEFAULT 0 ");
            sql.Append(");");

            using (OleDbConnection conn = new OleDbConnection(this.connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(sql.ToString(), conn);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    Logger.Log("FEJL i CreateSpeciesTable:\r\n" + e.Message + " ");
                }
            }
        }

        /// <summary>
        /// Builds Ref_MineArt with every column of Ref_Art in the same types plus a leading Valgt
        /// bit, so a row copied from Ref_Art fits here with Valgt supplied or left at its default
        /// of 0.
        /// </summary>
        public void CreateMySpeciesTable()
        {

            StringBuilder sql = new StringBuilder();
            sql.Append("CREATE TABLE Ref_MineArt ");
            sql.Append("(");
            sql.Append("Id int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
            sql.Append("Valgt bit NOT NULL DEFAULT 0, ");
            sql.Append("FAOKode nvarchar(13) NOT NULL DEFAULT '', ");
            sql.Append("Artsnavn nvarchar(36) NOT NULL DEFAULT '', ");
            sql.Append("DNKKode nvarchar(3) NOT NULL DEFAULT '', ");
            sql.Append("SkalTælles bit NOT NULL DEFAULT 0, ");
            sql.Append("ToskalledeBløddyr bit NOT NULL DEFAULT 0 ");
            sql.Append(");");

            using (OleDbConnection conn = new OleDbConnection(this.connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(sql.ToString(), conn);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    // From this method on, the logged text ends with the message itself, without
                    // the trailing space the earlier methods append.
                    Logger.Log("FEJL i CreateMySpeciesTable:\r\n" + e.Message);
                }
            }
        }

        /// <summary>
        /// Åbner forbindelsen til databasisen.
        /// Opretter tabellen til at holde alle lande koder.
        /// Tabellen vil IKKE blive oprettet hvis den allerede eksister.
        /// </summary>
        public void CreateNationTable()
        {

            // ISO3Code and ISO2Code are fixed-width nchar with no default, so inserts must supply
            // them and shorter values are padded with spaces to three and two characters; only
            // Navn falls back to a default.
            StringBuilder sql = new StringBuilder();
            sql.Append("CREATE TABLE Ref_Nation ");
            sql.Append("(");
            sql.Append("Id int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
            sql.Append("Navn nvarchar(60) NOT NULL DEFAULT '', ");
            sql.Append("ISO3Code nchar(3) NOT NULL, ");
            sql.Append("ISO2Code nchar(2) NOT NULL ");
            sql.Append(");");


            using (OleDbConnection conn = new OleDbConnection(this.connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(sql.ToString(), conn);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    Logger.Log("FEJL i CreateNationTable:\r\n" + e.Message);
                }
            }
        }

        /// <summary>
        /// Builds Ref_MineNation with exactly the same column list as Ref_Nation, so rows can move
        /// between the two tables without conversion.
        /// </summary>
        public void CreateMyNationTable()
        {

            StringBuilder sql = new StringBuilder();
            sql.Append("CREATE TABLE Ref_MineNation ");
            sql.Append("(");
            sql.Append("Id int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
            sql.Append("Navn nvarchar(60) NOT NULL DEFAULT '', ");
            sql.Append("ISO3Code nchar(3) NOT NULL, ");
            sql.Append("ISO2Code nchar(2) NOT NULL ");
            sql.Append(");");


            using (OleDbConnection conn = new OleDbConnection(this.connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(sql.ToString(), conn);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    Logger.Log("FEJL i CreateMyNationTable:\r\n" + e.Message);
                }
            }
        }

        /// <summary>
        /// Åbner forbindelsen til databasisen.
        /// Opretter tabellen til at holde alle farvande.
        /// Tabellen vil IKKE blive oprettet hvis den allerede eksister.
        /// </summary>
        public void CreateAreasTable()
        {

            // With no space before "(", the table name runs straight into the parenthesis; SQL
            // reads "(" as a separate token, so the name is still Ref_Farvande.
            StringBuilder sql = new StringBuilder();
            sql.Append("CREATE TABLE Ref_Farvande");
            sql.Append("(");
            sql.Append("Id int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
            sql.Append("Kode nvarchar(10) NOT NULL, ");
            sql.Append("Navn nvarchar(100) NOT NULL, ");
            sql.Append("Type nvarchar(15) NOT NULL, ");
            // Sortering defaults to 0, so rows inserted without it all share that value and cannot
            // be ordered among themselves by Sortering alone.
            sql.Append("Sortering INT NOT NULL DEFAULT 0 ");
            sql.Append(");");



            using (OleDbConnection conn = new OleDbConnection(this.connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(sql.ToString(), conn);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    Logger.Log("FEJL i CreateAreasTable:\r\n" + e.Message);
                }
            }
        }

        /// <summary>
        /// Builds Ref_MineFarvande with the same columns as Ref_Farvande, except that Sortering has
        /// no default here, so every insert into this table must give a sort value.
        /// </summary>
        public void CreateMyAreasTable()
        {

            StringBuilder sql = new StringBuilder();
            sql.Append("CREATE TABLE Ref_MineFarvande");
            sql.Append("(");
            sql.Append("Id int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
            sql.Append("Kode nvarchar(10) NOT NULL, ");
            sql.Append("Navn nvarchar(100) NOT NULL, ");
            // The brackets only quote the name; this gives a column named Type, just as the
            // unbracketed form in Ref_Farvande does.
            sql.Append("[Type] nvarchar(15) NOT NULL, ");
            sql.Append("Sortering int NOT NULL ");
            sql.Append(");");



            using (OleDbConnection conn = new OleDbConnection(this.connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(sql.ToString(), conn);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    Logger.Log("FEJL i CreateMyAreasTable:\r\n" + e.Message);
                }
            }
        }


        /// <summary>
        /// Builds Ref_FarvandICES, a two-column code pairing in which IcesKode is ten characters
        /// wide, against four for IcesKode in Ref_NEAFCFVDICES and for Ices in OmbordVærendeFangst.
        /// </summary>
        public void CreateAreasICESTable()
        {

            StringBuilder sql = new StringBuilder();
            sql.Append("CREATE TABLE Ref_FarvandICES");
            sql.Append("(");
            sql.Append("Id int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
            sql.Append("IcesKode nvarchar(10) NOT NULL, ");
            sql.Append("Farvand nvarchar(10) NOT NULL ");
            sql.Append(");");

            using (OleDbConnection conn = new OleDbConnection(this.connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(sql.ToString(), conn);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    Logger.Log("FEJL i CreateAreasICESTable:\r\n" + e.Message);
                }
            }
        }

        /// <summary>
        /// Builds Ref_FarvandMuslingN2000, pairing a four-character MFarvand with a four-character
        /// N2000 code; nothing declared prevents the same pair from being inserted more than once.
        /// </summary>
        public void CreateAreasClamsN2000Table()
        {

            StringBuilder sql = new StringBuilder();
            sql.Append("CREATE TABLE Ref_FarvandMuslingN2000");
            sql.Append("(");
            sql.Append("Id int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
            sql.Append("MFarvand nvarchar(4) NOT NULL, ");
            sql.Append("N2000 nvarchar(4) NOT NULL ");
            sql.Append(");");

            using (OleDbConnection conn = new OleDbConnection(this.connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(sql.ToString(), conn);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    Logger.Log("FEJL i CreateAreasClamsN2000Table:\r\n" + e.Message);
                }
            }
        }

        /// <summary>
        /// Builds Ref_FarvandNation, pairing a Farvand with a Nation, both up to five characters;
        /// Nation is wider than the three-character ISO3Code in Ref_Nation.
        /// </summary>
        public void CreateAreasNationTable()
        {

            StringBuilder sql = new StringBuilder();
            sql.Append("CREATE TABLE Ref_FarvandNation");
            sql.Append("(");
            sql.Append("Id int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
            sql.Append("Farvand nvarchar(5) NOT NULL, ");
            sql.Append("Nation nvarchar(5) NOT NULL ");
            sql.Append(");");

            using (OleDbConnection conn = new OleDbConnection(this.connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(sql.ToString(), conn);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    Logger.Log("FEJL i CreateAreasNationTable:\r\n" + e.Message);
                }
            }
        }

        /// <summary>
        /// Åbner forbindelsen til databasisen.
        /// Opretter tabellen til at holde alle EEZ koder.
        /// Tabellen vil IKKE blive oprettet hvis den allerede eksister.
        /// </summary>
        public void CreateEEZTable()
        {

            StringBuilder sql = new StringBuilder();
            sql.Append("CREATE TABLE Ref_EEZ");
            sql.Append("(");
            sql.Append("Id int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
            sql.Append("Kode nvarchar(3) NOT NULL, ");
            sql.Append("Beskrivelse nvarchar(100) NOT NULL, ");
            // ReqDybde is a required integer with no default, so every row inserted here must
            // carry a number for it.
            sql.Append("ReqDybde INT NOT NULL ");
            sql.Append(");");

            using (OleDbConnection conn = new OleDbConnection(this.connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(sql.ToString(), conn);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    Logger.Log("FEJL i CreateEEZTable:\r\n" + e.Message);
                }
            }
        }

        /// <summary>
        /// Builds Ref_MineEEZ with the same three columns and types as Ref_EEZ, so rows can be
        /// copied across as they are.
        /// </summary>
        public void CreateMyEEZTable()
        {

            StringBuilder sql = new StringBuilder();
            sql.Append("CREATE TABLE Ref_MineEEZ ");
            sql.Append("(");
            sql.Append("Id int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
            sql.Append("Kode nvarchar(3) NOT NULL, ");
            sql.Append("Beskrivelse nvarchar(100) NOT NULL, ");
            sql.Append("ReqDybde INT NOT NULL ");
            sql.Append(");");


            using (OleDbConnection conn = new OleDbConnection(this.connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(sql.ToString(), conn);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    Logger.Log("FEJL i CreateMyEEZTable:\r\n" + e.Message);
                }
            }
        }
        /// <summary>
        /// Åbner forbindelsen til databasisen.
        /// Opretter tabellen til at holde alle landingstilstande.
        /// </summary>
        public void CreatePresentationTable()
        {

            StringBuilder sql = new StringBuilder();
            sql.Append("CREATE TABLE Ref_LandingsTilstand ");
            sql.Append("(");
            sql.Append("Id int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
            // Kode is nchar(5), so a shorter code is stored padded with trailing spaces to five
            // characters, e.g. "ABC" is kept as "ABC" plus two spaces.
            sql.Append("Kode nchar(5) NOT NULL, ");
            sql.Append("Tekst nvarchar(50) NOT NULL, ");
            sql.Append("Beskrivelse nvarchar(250) NOT NULL, ");
            sql.Append("Sortering int NOT NULL DEFAULT 0 ");
            sql.Append(");");



            using (OleDbConnection conn = new OleDbConnection(this.connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(sql.ToString(), conn);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    Logger.Log("FEJL i CreatePresentationTable:\r\n" + e.Message);
                }
            }
        }

        /// <summary>
        /// Builds Ref_ArtTilst, linking a FAOKode to a three-character TilstandsKode; FAOKode here
        /// is non-Unicode varchar of up to ten characters, narrower than the 13-character nvarchar
        /// FAOKode of Ref_Art, so longer codes from that table will not fit.
        /// </summary>
        public void CreateSpeciesModeTable()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("CREATE TABLE Ref_ArtTilst ");
            sql.Append("(");
            sql.Append("Id int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
            sql.Append("FAOKode Varchar(10) NOT NULL, ");
            sql.Append("TilstandsKode nchar(3) NOT NULL ");
            sql.Append(");");



            using (OleDbConnection conn = new OleDbConnection(this.connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(sql.ToString(), conn);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    Logger.Log("FEJL i CreateSpeciesModeTable:\r\n" + e.Message);
                }
            }
        }


        /// <summary>
        /// Builds Ref_MineLandingsTilstand with the same columns, types and Sortering default as
        /// Ref_LandingsTilstand, so rows copy across unchanged.
        /// </summary>
        public void CreateMyPresentationTable()
        {

            StringBuilder sql = new StringBuilder();
            sql.Append("CREATE TABLE Ref_MineLandingsTilstand ");
            sql.Append("(");
            sql.Append("Id int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
            sql.Append("Kode nchar(5) NOT NULL, ");
            sql.Append("Tekst nvarchar(50) NOT NULL, ");
            sql.Append("Beskrivelse nvarchar(250) NOT NULL, ");
            sql.Append("Sortering int NOT NULL DEFAULT 0 ");
            sql.Append(");");

            using (OleDbConnection conn = new OleDbConnection(this.connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(sql.ToString(), conn);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    Logger.Log("FEJL i CreateMyPresentationTable:\r\n" + e.Message);
                }
            }
        }
        /// <summary>
        /// Builds Ref_FarvandSkifteLinier, each row holding two points, P1 and P2, as Laengde and
        /// Bredde pairs, plus an integer Afstand and a description of up to 48 characters.
        /// </summary>
        public void CreateAreashiftLinesTable()
        {


            StringBuilder sql = new StringBuilder();
            sql.Append("CREATE TABLE Ref_FarvandSkifteLinier");
            sql.Append("(");
            sql.Append("Id int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
            // decimal(18,4) keeps four places after the point and up to 14 before it, so a
            // coordinate like 12.34567 cannot keep its fifth decimal when stored.
            sql.Append("P1Laengde decimal(18,4) NOT NULL, ");
            sql.Append("P1Bredde decimal(18,4) NOT NULL, ");
            sql.Append("P2Laengde decimal(18,4) NOT NULL, ");
            sql.Append("P2Bredde decimal(18,4) NOT NULL, ");
            // The space before the comma is harmless, since whitespace between tokens is ignored
            // when the statement is parsed.
            sql.Append("Afstand int NOT NULL , ");
            sql.Append("Beskrivelse nvarchar(48) NOT NULL ");
            sql.Append(");");

            using (OleDbConnection conn = new OleDbConnection(this.connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(sql.ToString(), conn);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    Logger.Log("FEJL i CreateAreashiftLinesTable:\r\n" + e.Message);
                }
            }
        }

        /// <summary>
        /// Unlike the other methods in this file, this one calls TableNotFound first and issues
        /// CREATE TABLE only when that call returns true; when it returns false, no statement is
        /// built and no connection is opened.
        /// </summary>
        public void CreateRefDataCatalogIfPossible()
        {
            if (TableNotFound("RefDataCatalog"))
            {
                StringBuilder sql = new StringBuilder();
                sql.Append("CREATE TABLE RefDataCatalog");
                sql.Append("(");
                sql.Append("[Id] int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
                sql.Append("[TableID] nvarchar(20) NOT NULL, ");
                // Version is a required integer while TableID is free text up to 20 characters;
                // nothing declared here keeps TableID unique, so one TableID can have several
                // rows.
                sql.Append("[Version] INT NOT NULL, ");
                // LoadDateTime is the only nullable column in this table, so a row can be inserted
                // with TableID and Version alone.
                sql.Append("[LoadDateTime] Datetime  NULL ");
                sql.Append(");");

                using (OleDbConnection conn = new OleDbConnection(this.connectionString))
                {
                    try
                    {
                        conn.Open();
                        OleDbCommand cmd = new OleDbCommand(sql.ToString(), conn);
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        // Even after the existence check passes, the create can still fail, for
                        // example if the connection does not open, and that failure too is only
                        // logged.
                        Logger.Log("FEJL i CreateRefDataCatalogIfPossible:\r\n" + e.Message);
                    }
                }
            }
        }
        /// <summary>
        /// Builds Ref_Havn; No, LoCode, Navn and ISO3Code all have defaults, so an insert that
        /// supplies none of them still satisfies NOT NULL.
        /// </summary>
        public void CreateHabourTable()
        {

            StringBuilder sql = new StringBuilder();
            sql.Append("CREATE TABLE Ref_Havn");
            sql.Append("(");
            sql.Append("Id int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
            // Brackets quote No and the other names, so each is read as a column name rather than
            // as part of the statement's syntax.
            sql.Append("[No] int NOT NULL Default 0 ,");
            sql.Append("[LoCode] nvarchar(5) NOT NULL Default '', ");
            sql.Append("[Navn] nvarchar(60) NOT NULL Default '', ");
            sql.Append("[ISO3Code] nvarchar(3) NOT NULL Default '', ");
            // Latitude and Longitude may be NULL, unlike every other column of Ref_Havn, so a row
            // can exist without coordinates; when present, they keep four decimal places, e.g.
            // 55.6761.
            sql.Append("[Latitude] numeric(18,4) NULL, ");
            sql.Append("[Longitude] numeric(18,4) NULL ");
            sql.Append(");");

            using (OleDbConnection conn = new OleDbConnection(this.connectionString))
            {
                try
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(sql.ToString(), conn);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    Logger.Log("FEJL i CreateHabourTable:\r\n" + e.Message);
                }
            }
        }



    }
}
