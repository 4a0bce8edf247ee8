/*
 * Creates the local reference tables by sending one fixed CREATE TABLE statement per method over
 * OLE DB, and fills other reference tables by inserting rows from lists passed in. Each method
 * opens its own OleDbConnection from the class's connectionString, so the methods share no open
 * connection and can be called in any order. The create methods return nothing: any failure,
 * whether opening the connection or running the statement, is caught and written to Logger with a
 * "FEJL i" prefix, so callers cannot tell success from failure. The synchronize methods insert one
 * row per list item through a single reused command, and they report failure only through a false
 * return and the same kind of log entry.
 */
using Elog.Classes;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Text;

namespace Elog
{
	public partial class Model : Interfaces.IModel
	{
		/// <summary>
		/// Builds the Ref_MineHavn definition piece by piece. Each column fragment ends with its
		/// own comma except the last one, which is followed by the closing parenthesis, so a column
		/// added at the end must also add a comma to the fragment before it.
		/// </summary>
		public void CreateMyHabourTable()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("CREATE TABLE Ref_MineHavn");
			sb.Append("(");
			// IDENTITY (1, 1) makes the database number rows itself, starting at 1 and stepping by
			// 1, so inserts leave Id out: the first row gets 1 and the second gets 2.
			sb.Append("Id int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
			// The defaults let an insert that omits No, LoCode, Navn or ISO3Code store the stated
			// default instead of breaking the NOT NULL rule.
			sb.Append("[No] int NOT NULL Default 0 ,");
			sb.Append("[LoCode] nvarchar(5) NOT NULL Default '', ");
			sb.Append("[Navn] nvarchar(25) NOT NULL Default '', ");
			sb.Append("[ISO3Code] nvarchar(3) NOT NULL Default '', ");
			// decimal(18,4) keeps up to 18 digits with 4 of them after the point, so a coordinate
			// such as 55.6761 is held exactly. Both coordinates allow NULL, so a row can exist
			// without a position.
			sb.Append("[Latitude] decimal(18,4) NULL , ");
			sb.Append("[Longitude] decimal(18,4) NULL ");
			
			sb.Append(");");
			string str = sb.ToString();
			// The using block closes the connection even when the statement throws. The catch sits
			// inside it, so the failure is logged and the method returns normally.
			using(OleDbConnection con = new OleDbConnection(connectionString))
			{
				try
				{
					con.Open();
					OleDbCommand cmd = new OleDbCommand(str, con);
					cmd.ExecuteNonQuery();

				}
				catch (Exception ex)
				{
					// Only the exception message is logged; the exception type and stack trace are
					// dropped.
					Logger.Log("FEJL i CreateMyHabourTable:\r\n" + ex.Message);
				}
			}
		}
		/// <summary>
		/// Creates Ref_Redskab with the same open, execute and log pattern. FAOKode and both text
		/// columns are required, while the two one-character activity and status columns allow
		/// NULL.
		/// </summary>
		public void CreateGearsTable()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("CREATE TABLE Ref_Redskab ");
			sb.Append("(");
			sb.Append("Id int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
			sb.Append("FAOKode nvarchar(10) NOT NULL, ");
			sb.Append("DNKTekst nvarchar(64) NOT NULL, ");
			sb.Append("FAOTekst nvarchar(64) NOT NULL, ");
			sb.Append("RedskabsAktivitet nchar(1) NULL, ");
			sb.Append("RedskabsStatus nchar(1) NULL ");
			sb.Append(");");
			// The finished string contains no outside data, so it is sent as plain command text
			// with no parameters.
			string res = sb.ToString();
			using (OleDbConnection con = new OleDbConnection(connectionString))
			{
				try
				{
					con.Open();
					OleDbCommand cmd = new OleDbCommand(res, con);
					cmd.ExecuteNonQuery();

				}
				catch (Exception ex)
				{
					Logger.Log("FEJL i CreateGearsTable:\r\n" + ex.Message);
				}
			}

		}
			/// <summary>
			/// Creates Ref_RedskabParameter, which stores an FAOKode of up to 10 characters like
			/// Ref_Redskab. Enhed is optional, and MinValue and MaxValue become 0 when an insert
			/// leaves them out.
			/// </summary>
			public void CreateGearParameterTable()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("CREATE TABLE Ref_RedskabParameter ");
			sb.Append("(");
			sb.Append("[Id] int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
			sb.Append("[FAOKode] nvarchar(10) NOT NULL, ");
			sb.Append("[Parameter] nvarchar(64) NOT NULL, ");
			sb.Append("[Enhed] nvarchar(64) NULL, ");
			sb.Append("[MinValue] Integer NOT NULL DEFAULT 0, ");
			sb.Append("[MaxValue] Integer NOT NULL DEFAULT 0 ");
			sb.Append(");");
			string str = sb.ToString();
			using (OleDbConnection con = new OleDbConnection(connectionString))
			{
				try
				{
					con.Open();
					OleDbCommand cmd = new OleDbCommand(str, con);
					cmd.ExecuteNonQuery();

				}
				catch (Exception ex)
				{
					Logger.Log("FEJL i CreateRedskabParameter:\r\n" + ex.Message);
				}
			}
		}
		/// <summary>
		/// Creates the Vms table of timestamped positions. PosDateTime, Latitude and Longitude may
		/// be NULL, while Signal, Speed and Course are required text columns that default to ''.
		/// </summary>
		public void CreatePositionTable()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("CREATE TABLE Vms ");
			sb.Append("(");
			sb.Append("[Id] int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
			sb.Append("[PosDateTime] Datetime  NULL , ");
			sb.Append("[Latitude] decimal(18,4) NULL , ");
			sb.Append("[Longitude] decimal(18,4) NULL , ");
			sb.Append("[Signal] nvarchar(1) NOT NULL Default '', ");
			// Speed and Course are stored as text of up to 8 characters rather than as numbers, so
			// code reading them back has to parse them, and each value must fit in 8 characters.
			sb.Append("[Speed] nvarchar(8) NOT NULL Default '', ");
			sb.Append("[Course] nvarchar(8) NOT NULL Default '' ");
			sb.Append(");");
			string str = sb.ToString();
			using (OleDbConnection con = new OleDbConnection(connectionString))
			{
				try
				{
					con.Open();
					OleDbCommand cmd = new OleDbCommand(str, con);
					cmd.ExecuteNonQuery();

				}
				catch (Exception ex)
				{
					Logger.Log("FEJL i CreatePositionTable:\r\n" + ex.Message);
				}
			}
		}
		/// <summary>
		/// Creates Ref_Panel. Nr, Tekst and TekstLang are required; LovligFarvand states neither
		/// NULL nor NOT NULL, so its nullability follows the database's default.
		/// </summary>
		public void CreatePanelTable()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("CREATE TABLE Ref_Panel ");
			sb.Append("(");
			sb.Append("Id int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
			sb.Append("Nr int NOT NULL, ");
			sb.Append("Tekst nvarchar(100) NOT NULL, ");
			sb.Append("TekstLang nvarchar(200) NOT NULL, ");
			sb.Append("LovligFarvand nvarchar(10) ");
			sb.Append(");");
			string res = sb.ToString();
			using (OleDbConnection con = new OleDbConnection(connectionString))
			{
				try
				{
					con.Open();
					OleDbCommand cmd = new OleDbCommand(res, con);
					cmd.ExecuteNonQuery();

				}
				catch (Exception ex)
				{
					Logger.Log("FEJL i CreatePanelTable:\r\n" + ex.Message);
				}
			}
		}
		/// <summary>
		/// Creates Ref_XmlTags, which pairs an integer Kode with a required text of up to 100
		/// characters.
		/// </summary>
		public void CreateXmlTagsTable()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("CREATE TABLE Ref_XmlTags ");
			sb.Append("(");
			sb.Append("Id int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
			sb.Append("[Kode] int NOT NULL, ");
			sb.Append("[Tekst] nvarchar(100) NOT NULL ");
			sb.Append(");");
			string res = sb.ToString();
			using (OleDbConnection con = new OleDbConnection(connectionString))
			{
				try
				{
					con.Open();
					OleDbCommand cmd = new OleDbCommand(res, con);
					cmd.ExecuteNonQuery();

				}
				catch (Exception ex)
				{
					Logger.Log("FEJL i CreatePanelTable:\r\n" + ex.Message);
				}
			}

		}
		/// <summary>
		/// Creates Ref_IndsatsOmråder with a one-character Kode. The table name contains a
		/// non-ASCII letter, so the database and provider must accept that name as written.
		/// </summary>
		public void CreateEffortAreasTable()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("CREATE TABLE Ref_IndsatsOmråder  ");
			sb.Append("(");
			sb.Append("Id int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
			sb.Append("[Kode] nchar(1) NOT NULL, ");
			sb.Append("[Beskrivelse] nvarchar(200) NOT NULL ");
			sb.Append(");");
			string res = sb.ToString();
			using (OleDbConnection con = new OleDbConnection(connectionString))
			{
				try
				{
					con.Open();
					OleDbCommand cmd = new OleDbCommand(res, con);
					cmd.ExecuteNonQuery();

				}
				catch (Exception ex)
				{
					Logger.Log("FEJL i  CreateEffortAreasTable:\r\n" + ex.Message);
				}
			}
		}
		/// <summary>
		/// Creates Ref_Opkøber, where No is text of up to 4 characters; Ref_MineOpkøber below
		/// stores No as an integer instead. CvrNo is the only nullable column here.
		/// </summary>
		public void CreateBuyerTable()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("CREATE TABLE Ref_Opkøber ");
			sb.Append("(");
			sb.Append("Id int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
			sb.Append("[ISO3Code] nvarchar(20) NOT NULL, ");
			sb.Append("[Navn] nvarchar(100) NOT NULL, ");
			sb.Append("[CvrNo] nvarchar(20) NULL, ");
			sb.Append("[No] nvarchar(4) NOT NULL ");
			sb.Append(");");
			string res = sb.ToString();
			using (OleDbConnection con = new OleDbConnection(connectionString))
			{
				try
				{
					con.Open();
					OleDbCommand cmd = new OleDbCommand(res, con);
					cmd.ExecuteNonQuery();

				}
				catch (Exception ex)
				{
					Logger.Log("FEJL i  CreateBuyerTable:\r\n" + ex.Message);
				}
			}
		}
		/// <summary>
		/// Creates Ref_MineOpkøber with the same columns as Ref_Opkøber except that No is INT.
		/// Moving a row between the two tables therefore needs a conversion between text and
		/// number, for example turning the text "12" into the number 12.
		/// </summary>
		public void CreateMyBuyerTable()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("CREATE TABLE Ref_MineOpkøber ");
			sb.Append("(");
			sb.Append("Id int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
			sb.Append("[ISO3Code] nvarchar(20) NOT NULL, ");
			sb.Append("[Navn] nvarchar(100) NOT NULL, ");
			sb.Append("[CvrNo] nvarchar(20) NULL, ");
			sb.Append("[No] INT NOT NULL ");
			sb.Append(");");
			string res = sb.ToString();
			using (OleDbConnection con = new OleDbConnection(connectionString))
			{
				try
				{
					con.Open();
					OleDbCommand cmd = new OleDbCommand(res, con);
					cmd.ExecuteNonQuery();

				}
				catch (Exception ex)
				{
					Logger.Log("FEJL i  CreateMineOpkoeberTable:\r\n" + ex.Message);
				}
			}
		}

		/// <summary>
		/// Creates Ref_Konservering, a code list with a Kode of at most three characters and a
		/// required text.
		/// </summary>
		public void CreatePreservationTable()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("CREATE TABLE Ref_Konservering ");
			sb.Append("(");
			sb.Append("Id int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
			sb.Append("[Kode] nvarchar(3) NOT NULL, ");
			sb.Append("[Tekst] nvarchar(60) NOT NULL ");
			sb.Append(");");
			string res = sb.ToString();
			using (OleDbConnection con = new OleDbConnection(connectionString))
			{
				try
				{
					con.Open();
					OleDbCommand cmd = new OleDbCommand(res, con);
					cmd.ExecuteNonQuery();

				}
				catch (Exception ex)
				{
					Logger.Log("FEJL i  CreatePreservationTable:\r\n" + ex.Message);
				}
			}

		}
		/// <summary>
		/// Creates Ref_RedskabRecovery with a Kode of up to 20 characters and a required text of up
		/// to 100.
		/// </summary>
		public void CreateGearsRecoveryTable()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("CREATE TABLE Ref_RedskabRecovery ");
			sb.Append("(");
			sb.Append("Id int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
			sb.Append("[Kode] nvarchar(20) NOT NULL, ");
			sb.Append("[Tekst] nvarchar(100) NOT NULL ");
			sb.Append(");");
			string res = sb.ToString();
			using (OleDbConnection con = new OleDbConnection(connectionString))
			{
				try
				{
					con.Open();
					OleDbCommand cmd = new OleDbCommand(res, con);
					cmd.ExecuteNonQuery();

				}
				catch (Exception ex)
				{
					Logger.Log("FEJL i  CreateGearsRecoveryTable:\r\n" + ex.Message);
				}
			}

		}
		/// <summary>
		/// Creates Ref_DanskMelding. Only MeldingsType, FiskeriType, Box and Sortering are declared
		/// NOT NULL; the remaining columns state no nullability.
		/// </summary>
		public void CreateDanishMessageTable()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("CREATE TABLE Ref_DanskMelding ");
			sb.Append("(");
			sb.Append("Id int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
			sb.Append("[MeldingsType] nvarchar(50) NOT NULL, ");
			sb.Append("[FiskeriType] nvarchar(50) NOT NULL, ");
			sb.Append("[Box] nvarchar(50) NOT NULL, ");
			// Sortering is an integer, so ordering by it sorts numerically and puts 2 before 10; a
			// text column would sort "10" before "2".
			sb.Append("[Sortering] int NOT NULL, ");
			sb.Append("[Krav] nvarchar(1) , ");
			sb.Append("[Info] nvarchar(255), ");
			sb.Append("[TidsKrav] nvarchar(50) , ");
			sb.Append("[TidsKravsBox] nvarchar(50) , ");
			sb.Append("[SorteringMT] int, ");
			sb.Append("[KodeMelding] nvarchar(5) , ");
			sb.Append("[KodeFiskeri] nvarchar(5) ,  ");
			sb.Append("[XmlTagName] nvarchar(50) ,  ");
			sb.Append("[BoxOverskrift] nvarchar(100) ");
			sb.Append(");");
			string res = sb.ToString();
			using (OleDbConnection con = new OleDbConnection(connectionString))
			{
				try
				{
					con.Open();
					OleDbCommand cmd = new OleDbCommand(res, con);
					cmd.ExecuteNonQuery();

				}
				catch (Exception ex)
				{
					Logger.Log("FEJL i  CreateDanishMessageTable:\r\n" + ex.Message);
				}
			}
		}
		/// <summary>
		/// Creates Ref_NatRfmoMelding with the same layout as Ref_DanskMelding, except that NatRfmo
		/// replaces FiskeriType and ForwardNation replaces KodeFiskeri. No column besides Id is
		/// declared NOT NULL here.
		/// </summary>
		public void CreateNatRfmoMessageTable()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("CREATE TABLE Ref_NatRfmoMelding ");
			sb.Append("(");
			sb.Append("Id int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
			sb.Append("[NatRfmo] nvarchar(10) , ");
			sb.Append("[MeldingsType] nvarchar(50) , ");
			sb.Append("[Box] nvarchar(50), ");
			sb.Append("[Sortering] int , ");
			sb.Append("[Krav] nvarchar(1) , ");
			sb.Append("[Info] nvarchar(255) , ");
			sb.Append("[TidsKrav] nvarchar(50) , ");
			sb.Append("[TidsKravsBox] nvarchar(50) , ");
			sb.Append("[SorteringMT] int , ");
			sb.Append("[KodeMelding] nvarchar(5), ");
			sb.Append("[ForwardNation] nvarchar(5),  ");
			sb.Append("[XmlTagName] nvarchar(50),  ");
			sb.Append("[BoxOverskrift] nvarchar(100) ");
			sb.Append(");");
			string res = sb.ToString();
			using (OleDbConnection con = new OleDbConnection(connectionString))
			{
				try
				{
					con.Open();
					OleDbCommand cmd = new OleDbCommand(res, con);
					cmd.ExecuteNonQuery();

				}
				catch (Exception ex)
				{
					Logger.Log("FEJL i  CreateNatRfmoMessageTable:\r\n" + ex.Message);
				}
			}
		}
		/// <summary>
		/// Creates Ref_DiscardTyper, a code list keyed by a Kode of at most three characters with a
		/// required description.
		/// </summary>
		public void CreateDiscardTypesTable()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("CREATE TABLE Ref_DiscardTyper ");
			sb.Append("(");
			sb.Append("Id int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
			sb.Append("[Kode] nvarchar(3) NOT NULL, ");
			sb.Append("[Beskrivelse] nvarchar(100) NOT NULL ");
			sb.Append(");");
			string res = sb.ToString();
			using (OleDbConnection con = new OleDbConnection(connectionString))
			{
				try
				{
					con.Open();
					OleDbCommand cmd = new OleDbCommand(res, con);
					cmd.ExecuteNonQuery();

				}
				catch (Exception ex)
				{
					Logger.Log("FEJL i  CreateDiscardTypesTable:\r\n" + ex.Message);
				}
			}
		}
		/// <summary>
		/// Creates Ref_FiskeriAktivitet. Besides Kode and Tekst it has two required one-character
		/// columns, Fiskeri and Lerk.
		/// </summary>
		public void CreateFishingActivityTable()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("CREATE TABLE Ref_FiskeriAktivitet ");
			sb.Append("(");
			sb.Append("Id int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
			sb.Append("[Kode] nvarchar(3) NOT NULL, ");
			sb.Append("[Tekst] nvarchar(100) NOT NULL, ");
			sb.Append("[Fiskeri] nvarchar(1) NOT NULL, ");
			sb.Append("[Lerk] nvarchar(1) NOT NULL ");
			sb.Append(");");
			string res = sb.ToString();
			using (OleDbConnection con = new OleDbConnection(connectionString))
			{
				try
				{
					con.Open();
					OleDbCommand cmd = new OleDbCommand(res, con);
					cmd.ExecuteNonQuery();

				}
				catch (Exception ex)
				{
					Logger.Log("FEJL i  CreateFishingActivityTable:\r\n" + ex.Message);
				}
			}
		}
		/// <summary>
		/// Creates Ref_HailAreas with a Kode of up to 5 characters and a required description of up
		/// to 100.
		/// </summary>
		public void CreateHailAreasTable()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("CREATE TABLE Ref_HailAreas ");
			sb.Append("(");
			sb.Append("Id int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
			sb.Append("[Kode] nvarchar(5) NOT NULL, ");
			sb.Append("[Beskrivelse] nvarchar(100) NOT NULL");
			sb.Append(");");
			string res = sb.ToString();
			using (OleDbConnection con = new OleDbConnection(connectionString))
			{
				try
				{
					con.Open();
					OleDbCommand cmd = new OleDbCommand(res, con);
					cmd.ExecuteNonQuery();

				}
				catch (Exception ex)
				{
					Logger.Log("FEJL i  CreateHailAreasTable:\r\n" + ex.Message);
				}
			}
		}
		/// <summary>
		/// Creates Ref_MeldingsRedskabsKategorier, where Kategori is an integer rather than a text
		/// code.
		/// </summary>
		public void CreateMessageGearsCategoriesTable()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("CREATE TABLE Ref_MeldingsRedskabsKategorier ");
			sb.Append("(");
			sb.Append("Id int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
			sb.Append("[Kategori] int NOT NULL, ");
			sb.Append("[Tekst] nvarchar(100) NOT NULL");
			sb.Append(");");
			string res = sb.ToString();
			using (OleDbConnection con = new OleDbConnection(connectionString))
			{
				try
				{
					con.Open();
					OleDbCommand cmd = new OleDbCommand(res, con);
					cmd.ExecuteNonQuery();

				}
				catch (Exception ex)
				{
					Logger.Log("FEJL i  CreateMessageGearsCategoriesTable:\r\n" + ex.Message);
				}
			}

		}
		/// <summary>
		/// Creates Ref_StandardBesked, a code list whose Kode holds at most two characters.
		/// </summary>
		public void CreateStandardMessageTable()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("CREATE TABLE Ref_StandardBesked ");
			sb.Append("(");
			sb.Append("Id int NOT NULL IDENTITY (1, 1) PRIMARY KEY, ");
			sb.Append("[Kode] nvarchar(2) NOT NULL, ");
			sb.Append("[Beskrivelse] nvarchar(100) NOT NULL");
			sb.Append(");");
			string res = sb.ToString();
			using (OleDbConnection con = new OleDbConnection(connectionString))
			{
				try
				{
					con.Open();
					OleDbCommand cmd = new OleDbCommand(res, con);
					cmd.ExecuteNonQuery();

				}
				catch (Exception ex)
				{
					Logger.Log("FEJL i CreateStandardMessageTable:\r\n" + ex.Message);
				}
			}
		}
		/// <summary>
		/// Inserts one Ref_ReasonEntry row per list item over a single connection and command. It
		/// returns true when every insert ran, and false after logging the first exception.
		/// </summary>
		public bool SyncronizeReasonEntry(List<ReasonEntry> reasonEntryList)
		{
			using (OleDbConnection con = new OleDbConnection(connectionString))
			{
				try
				{
					System.Text.StringBuilder sqlBuilder = new System.Text.StringBuilder();

					con.Open();
					OleDbCommand cmd = new OleDbCommand();
					cmd.Connection = con; 

					// An empty list inserts nothing and still returns true. A null list makes the
					// foreach throw inside the try, so the error is logged and the method returns
					// false.
					foreach (ReasonEntry item in reasonEntryList)
					{
						sqlBuilder.Append("INSERT INTO Ref_ReasonEntry ");
						sqlBuilder.Append("(Kode, Beskrivelse)");
						sqlBuilder.Append("VALUES (@Kode,@Beskrivelse)");
						// The command text is rebuilt for every item and comes out identical each
						// time; only the parameter values change.
						cmd.CommandText = sqlBuilder.ToString();
						// The command is reused across items, so the previous item's parameters
						// must be removed first; otherwise the new values would be appended after
						// the old ones.
						cmd.Parameters.Clear();
						// The OLE DB provider binds parameters by position rather than by name, so
						// the AddWithValue calls must follow the order of the VALUES list.
						cmd.Parameters.AddWithValue("@Kode", item.Kode);
						cmd.Parameters.AddWithValue("@Beskrivelse", item.Beskrivelse);
						
						// Each row is written on its own, with no transaction around the loop.
						// With three items where the second insert throws, the first row stays,
						// the third is never tried, and the method returns false.
						cmd.ExecuteNonQuery();
						// Clearing the builder keeps the next item's statement from being appended
						// to this one, which would otherwise send two INSERTs run together as one
						// command text.
						sqlBuilder.Clear();
					}


				}
				catch (Exception ex)
				{
					Logger.Log("FEJL i SyncronizeReasonEntry:\r\n" + ex.Message + " ");
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Inserts Ref_ReasonEntry rows the same way SyncronizeReasonEntry does, with the same
		/// results for empty, null and failing input.
		/// </summary>
		public bool SynchronizeReasonEntry(List<ReasonEntry> ReList)
		{
			using (OleDbConnection con = new OleDbConnection(connectionString))
			{
				try
				{
					System.Text.StringBuilder sqlBuilder = new System.Text.StringBuilder();

					con.Open();
					OleDbCommand cmd = new OleDbCommand();
					cmd.Connection = con;

					foreach (ReasonEntry item in ReList)
					{
						sqlBuilder.Append("INSERT INTO Ref_ReasonEntry ");
						sqlBuilder.Append("(Kode, Beskrivelse)");
						sqlBuilder.Append("VALUES (@Kode,@Beskrivelse)");
						cmd.CommandText = sqlBuilder.ToString();
						cmd.Parameters.Clear();
						cmd.Parameters.AddWithValue("@Kode", item.Kode);
						cmd.Parameters.AddWithValue("@Beskrivelse", item.Beskrivelse);

						cmd.ExecuteNonQuery();
						sqlBuilder.Clear();
					}


				}
				catch (Exception ex)
				{
					Logger.Log("FEJL i SynchronizeReasonEntry:\r\n" + ex.Message + " ");
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Inserts one Ref_NEAFCFVDICES row per item with its IcesKode, Farvand and EEZ, and stops
		/// and returns false at the first failure.
		/// </summary>
		public bool SynchronizeNEAFCFVDICES(List<NEAFCFVDICES> neafcFvdList)
		{
			using (OleDbConnection con = new OleDbConnection(connectionString))
			{
				try
				{
					System.Text.StringBuilder sqlBuilder = new System.Text.StringBuilder();

					con.Open();
					OleDbCommand cmd = new OleDbCommand();
					cmd.Connection = con;

					foreach (NEAFCFVDICES item in neafcFvdList)
					{
						sqlBuilder.Append("INSERT INTO Ref_NEAFCFVDICES ");
						sqlBuilder.Append("(IcesKode, Farvand,EEZ)");
						sqlBuilder.Append("VALUES (@IcesKode,@Farvand,@EEZ)");
						cmd.CommandText = sqlBuilder.ToString();
						cmd.Parameters.Clear();
						// The three values are added in the order of the VALUES list, which the
						// provider's positional binding relies on.
						cmd.Parameters.AddWithValue("@IcesKode", item.IcesKode);
						cmd.Parameters.AddWithValue("@Farvand", item.Farvand);
						cmd.Parameters.AddWithValue("@EEZ", item.EEZ);
						cmd.ExecuteNonQuery();
						sqlBuilder.Clear();
					}


				}
				catch (Exception ex)
				{
					Logger.Log("FEJL i SynchronizeNEAFCFVDICES:\r\n" + ex.Message + " ");
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Inserts one Ref_NAFOFVD row per item, binding Farvand, EEZ and Beskrivelse in that
		/// order. Rows written before a failure remain in the table.
		/// </summary>
		public bool SynchronizeNAFOFVD(List<NAFOFVD> nafoFvdList)
		{
			using (OleDbConnection con = new OleDbConnection(connectionString))
			{
				try
				{
					System.Text.StringBuilder sqlBuilder = new System.Text.StringBuilder();

					con.Open();
					OleDbCommand cmd = new OleDbCommand();
					cmd.Connection = con;

					foreach (NAFOFVD item in nafoFvdList)
					{
						sqlBuilder.Append("INSERT INTO Ref_NAFOFVD ");
						sqlBuilder.Append("(Farvand,EEZ,Beskrivelse)");
						sqlBuilder.Append("VALUES (@Farvand,@EEZ,@Beskrivelse)");
						cmd.CommandText = sqlBuilder.ToString();
						cmd.Parameters.Clear();
						cmd.Parameters.AddWithValue("@Farvand", item.Farvand);
						cmd.Parameters.AddWithValue("@EEZ", item.EEZ);
						cmd.Parameters.AddWithValue("@Beskrivelse", item.Beskrivelse);
						cmd.ExecuteNonQuery();
						sqlBuilder.Clear();
					}


				}
				catch (Exception ex)
				{
					Logger.Log("FEJL i SynchronizeNAFOFVD:\r\n" + ex.Message + " ");
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Inserts one Ref_Kvalitet row per item from its MDRKODE and TEKST values. Id is not in
		/// the column list, so the table assigns it.
		/// </summary>
		public bool SynchronizeKvalitet(List<Kvalitet> kvalList)
		{
			using (OleDbConnection con = new OleDbConnection(connectionString))
			{
				try
				{
					System.Text.StringBuilder sqlBuilder = new System.Text.StringBuilder();

					con.Open();
					OleDbCommand cmd = new OleDbCommand();
					cmd.Connection = con;

					foreach (Kvalitet item in kvalList)
					{
						sqlBuilder.Append("INSERT INTO Ref_Kvalitet ");
						sqlBuilder.Append("(MDRKODE,TEKST)");
						sqlBuilder.Append("VALUES (@MDRKODE,@TEKST)");
						cmd.CommandText = sqlBuilder.ToString();
						cmd.Parameters.Clear();
						cmd.Parameters.AddWithValue("@MDRKODE", item.MDRKODE);
						cmd.Parameters.AddWithValue("@TEKST", item.TEKST);
						cmd.ExecuteNonQuery();
						sqlBuilder.Clear();
					}


				}
				catch (Exception ex)
				{
					Logger.Log("FEJL i SynchronizeKvalitet:\r\n" + ex.Message + " ");
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Inserts one Ref_HailNationPNO row per item, holding its nation code, PNO code and Frist
		/// value, and returns false after logging the first exception.
		/// </summary>
		public bool SynchronizeHailNationsPNO(List<HailNationPNO> hailNationsPNOs)
		{
			using (OleDbConnection con = new OleDbConnection(connectionString))
			{
				try
				{
					System.Text.StringBuilder sqlBuilder = new System.Text.StringBuilder();

					con.Open();
					OleDbCommand cmd = new OleDbCommand();
					cmd.Connection = con;
					foreach(HailNationPNO item in hailNationsPNOs)
					{
						sqlBuilder.Append("INSERT INTO Ref_HailNationPNO ");
						sqlBuilder.Append("(NationKode, PNOKode, Frist) ");
						sqlBuilder.Append("VALUES (@NationsKode, @PNOKode, @Frist) ");
						cmd.CommandText = sqlBuilder.ToString();
						cmd.Parameters.Clear();
						// The three values are added in the same order as the placeholders in
						// VALUES, because the OLE DB provider matches them by position.
						cmd.Parameters.AddWithValue("@NationKode", item.NationKode);
						cmd.Parameters.AddWithValue("@PNOKode", item.PNOKode);
						cmd.Parameters.AddWithValue("@Frist", item.Frist);

						cmd.ExecuteNonQuery();
						sqlBuilder.Clear();
					}	

				}
				catch (Exception ex)
				{
					Logger.Log("FEJL i SynchronizeHailNationsPNO:\r\n" + ex.Message + " ");
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Has no access modifier, so it is private to Model and callable only from inside the
		/// class. It inserts one Ref_MålartsGrupper row per item and returns false after logging
		/// the first failure.
		/// </summary>
		bool SynchronizeTargetSpeciesGroup(List<TargetSpeciesGroup> targetSpeciesGroupList)
		{
			using (OleDbConnection con = new OleDbConnection(connectionString))
			{
				try
				{
					System.Text.StringBuilder sqlBuilder = new System.Text.StringBuilder();

					con.Open();
					OleDbCommand cmd = new OleDbCommand();
					cmd.Connection = con;
					// As in the other synchronize methods, all iterations share the connection and
					// command, so one failing row ends the loop for the rest of the list.
					foreach (TargetSpeciesGroup item in targetSpeciesGroupList)
					{
						sqlBuilder.Append("INSERT INTO Ref_MålartsGrupper ");
						sqlBuilder.Append("(Kode,Tekst) ");
						sqlBuilder.Append("VALUES (@Kode,@Tekst) ");
						cmd.CommandText = sqlBuilder.ToString();
						cmd.Parameters.Clear();
						cmd.Parameters.AddWithValue("@Kode", item.Kode);
						cmd.Parameters.AddWithValue("@Tekst", item.Tekst);
			
						cmd.ExecuteNonQuery();
						sqlBuilder.Clear();
					}

				}
				catch (Exception ex)
				{
					Logger.Log("FEJL i SynchronizeSpeciesState:\r\n" + ex.Message + " ");
					return false;
				}
			}
			return true;
		}
	}
}
