using System.Diagnostics;

namespace Elog.Utils;

class FileModificationUtilities
{
    public static void DeleteFile(string path)
    {
        try
        {
            // Skips the empty path that a successful DeleteImportedFile leaves behind.
            if(path != "")
            {
                File.Delete(path);
            }
        }
        catch(Exception e)
        {
            // Failures are only logged, so callers must check whether the file still exists.
            Debug.WriteLine(e);
        }
    }

    public static void DeleteImportedFile(ref bool hasImportedData, ref string filePath)
    {
        DeleteFile(filePath);

        // If the file could not be deleted, don't reset the import file path.
        if (!File.Exists(filePath)) 
        {
            filePath = "";
            hasImportedData = false;
        }
    }
}
