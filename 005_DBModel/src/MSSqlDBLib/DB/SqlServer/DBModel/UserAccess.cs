/*
 * Holds one access record for an FK_BNoID and FK_WindowID pair. MayOpen, MayWrite and MayDelete
 * are independent flags, and the constructor sets each without checking how they combine.
 */
namespace MSSqlDBLib.DB.SqlServer.DBModel
{
    public class UserAccess
    {
        public int ID { get; set; }
        public int FK_BNoID { get; set; }
        public int FK_WindowID { get; set; }
        public bool MayOpen { get; set; }
        public bool MayWrite { get; set; }
        public bool MayDelete { get; set; }

        public UserAccess(int iD, int fK_BNoID, int fK_WindowID, bool mayOpen, bool mayWrite, bool mayDelete)
        {
            ID = iD;
            FK_BNoID = fK_BNoID;
            FK_WindowID = fK_WindowID;
            MayOpen = mayOpen;
            MayWrite = mayWrite;
            MayDelete = mayDelete;
        }
    }

}
