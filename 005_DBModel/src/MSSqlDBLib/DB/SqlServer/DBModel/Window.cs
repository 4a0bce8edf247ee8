/*
 * The constructor copies all four arguments unchanged. FK_WindowAccessRoleID is a plain int, and
 * no link to a WindowsAccessRole is checked here.
 */
namespace MSSqlDBLib.DB.SqlServer.DBModel
{
    public class Window
    {
        public int ID { get; set; }
        public string WindowName { get; set; }
        public string WindowDescription { get; set; }
        public int FK_WindowAccessRoleID { get; set; }

        public Window(int iD, string windowName, string windowDescription, int fK_WindowAccessRoleID)
        {
            ID = iD;
            WindowName = windowName;
            WindowDescription = windowDescription;
            FK_WindowAccessRoleID = fK_WindowAccessRoleID;
        }
    }

}
