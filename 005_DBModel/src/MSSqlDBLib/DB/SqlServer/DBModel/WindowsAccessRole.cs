/*
 * Pairs an integer ID with a Role string, both set by the constructor.
 */
namespace MSSqlDBLib.DB.SqlServer.DBModel
{
    public class WindowsAccessRole
    {
        public int ID { get; set; }
        public string Role { get; set; }

        public WindowsAccessRole(int iD, string role)
        {
            ID = iD;
            Role = role;
        }
    }

}
