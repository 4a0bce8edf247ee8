/*
 * Builds the program's folder paths. Every static property recomputes the root through getRootPath
 * on each access, so a folder created later under Documents changes the result from then on. Paths
 * under the root are only combined, not created, except CurrentLogBook, which creates its folder
 * when it is missing. The ComEngine and status paths are fixed absolute strings that ignore the
 * root.
 */
namespace Elog.Classes;
public class FolderInfo
{
    private const string developerPath = @"X:\IT & Datakontoret\Digitaliserings- og investeringsstrategi\Implementering 2021\Projekter\eLog 2023\Udvikling";
    private const string ELog = "JALTANIX Elog";

    /// <summary>
    /// Prefers the ELog folder under the user's Documents folder when it exists. Otherwise it falls
    /// back to the same name under developerPath, whose existence is not checked.
    /// </summary>
    private static string getRootPath()
    {
        string myDocumentsFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

        if (Directory.Exists(Path.Combine(myDocumentsFolder, ELog)))
            return Path.Combine(myDocumentsFolder, ELog);
        else
            return Path.Combine(developerPath, ELog);
    }

    /// <summary>
    /// This is an instance field, so it is read only when a FolderInfo is constructed.
    /// GetEnvironmentVariable returns null when ELOG_DIRECTORY is unset, and the ToString call then
    /// throws.
    /// </summary>
    private string SatComDriverRootFolder = Environment.GetEnvironmentVariable("ELOG_DIRECTORY").ToString();

    public static string RootFolder { get { return getRootPath(); } }
    public static string ApiDataFolder
    {
        get
        {
            string root = getRootPath();
            return Path.Combine(root, "apidata");
        }
    }
    public static string DataFolder
    {
        get
        {
            string root = getRootPath();
            return Path.Combine(root, "data");
        }
    }

    public static string DataTempFolder
    {
        get
        {
            string root = getRootPath();
            return Path.Combine(Path.Combine(root, "data"), "temp");
        }
    }

    public static string CurrentLogBook
    {
        get
        {
            string root = getRootPath();
            if (Directory.Exists(Path.Combine(root, "logbooks")))
            {
                return Path.Combine(root, "logbooks");
            }
            else
            {
                // Reading CurrentLogBook creates the logbooks folder, so callers can write into
                // the returned path at once.
                Directory.CreateDirectory(Path.Combine(root, "logbooks"));
                return Path.Combine(root, "logbooks");
            }
        }
    }
    public static string HelpFolder
    {
        get
        {
            string root = getRootPath();
            return Path.Combine(root, "help");
        }
    }
    public static string MyListsFolder
    {
        get
        {
            string root = getRootPath();
            return Path.Combine(root, "mylists");
        }
    }

    public static string StatusFolder
    {
        get
        {
            string returnValue = "";
            string iniWorkingFile = "";
            try
            {
                iniWorkingFile = @"c:\usc";
                returnValue = iniWorkingFile;
            }
            catch (Exception ex)
            {
                returnValue = "";
            }
            return returnValue;
        }
    }

    public static string ComEngineInbox
    {
        get
        {
            string returnValue = "";
            returnValue = @"c:\CEeLog\Inbox";
            return returnValue;
        }
    }
    public static string ComEngineStatus
    {
        get
        {
            string returnValue = "";
            returnValue = "C:/CEeLog/status";  // as CommEngine writes it (its REST_API/Listener.cs)
            return returnValue;
        }
    }

    public static string ComEngineDataFolder
    {
        get
        {
            return @"c:\elog\ce";
        }
    }
}
