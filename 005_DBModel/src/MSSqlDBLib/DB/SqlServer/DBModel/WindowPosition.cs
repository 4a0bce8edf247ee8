/*
 * Holds eight values keyed by FK_WindowID and FK_BNo_ID: integer position and size pairs plus the
 * OpenClosed flag. The constructor copies each argument in parameter order without checking
 * ranges, so negative or zero sizes pass through unchanged.
 */
namespace MSSqlDBLib.DB.SqlServer.DBModel
{
    public class WindowPosition
    {
        public int ID { get; set; }
        public int FK_WindowID { get; set; }
        public int FK_BNo_ID { get; set; }
        public int WindowPosX { get; set; }
        public int WindowPosY { get; set; }
        public int WindowSizeX { get; set; }
        public int WindowSizeY { get; set; }
        public bool OpenClosed { get; set; }

        public WindowPosition(int iD, int fK_WindowID, int fK_BNo_ID, int windowPosX, int windowPosY, int windowSizeX, int windowSizeY, bool openClosed)
        {
            ID = iD;
            FK_WindowID = fK_WindowID;
            FK_BNo_ID = fK_BNo_ID;
            WindowPosX = windowPosX;
            WindowPosY = windowPosY;
            WindowSizeX = windowSizeX;
            WindowSizeY = windowSizeY;
            OpenClosed = openClosed;
        }
    }
}
