/*
 * Holds ten values that the constructor copies in parameter order. FK_FtjID, FK_SidsteFarvandID
 * and FK_ElogIn_ID are plain ints, and nothing here checks them against any table.
 */
using System;

namespace MSSqlDBLib.DB.SqlServer.DBModel
{
    public class TilHavsVessel
    {
        public int ID { get; set; }
        public int FK_FtjID { get; set; }
        public string FtjKendIdent { get; set; }
        public int LogbogsNr { get; set; }
        public DateTime SidsteDeclarationDatoTid { get; set; }
        public int FK_SidsteFarvandID { get; set; }
        public string SidsteFarvandNavn { get; set; }
        /// <summary>
        /// SidstePosX and SidstePosY are single-precision floats with about seven significant
        /// decimal digits, so a coordinate given with more digits is rounded.
        /// </summary>
        public float SidstePosX { get; set; }
        public float SidstePosY { get; set; }
        public int FK_ElogIn_ID { get; set; }

        public TilHavsVessel(int iD, int fK_FtjID, string ftjKendIdent, int logbogsNr, DateTime sidsteDeclarationDatoTid, int fK_SidsteFarvandID, string sidsteFarvandNavn, float sidstePosX, float sidstePosY, int fK_ElogIn_ID)
        {
            ID = iD;
            FK_FtjID = fK_FtjID;
            FtjKendIdent = ftjKendIdent;
            LogbogsNr = logbogsNr;
            SidsteDeclarationDatoTid = sidsteDeclarationDatoTid;
            FK_SidsteFarvandID = fK_SidsteFarvandID;
            SidsteFarvandNavn = sidsteFarvandNavn;
            SidstePosX = sidstePosX;
            SidstePosY = sidstePosY;
            FK_ElogIn_ID = fK_ElogIn_ID;
        }
    }

}
