/*
 * Static helpers that inspect and empty a folder of downloaded data files. They pick files by a
 * case-insensitive substring of the full path, by a creation-time cutoff, or by a CatchOperation
 * tag inside the file. The HasFiles and GetFiles methods count only names ending in ".txt",
 * checked by HasTxtExt. Every DeleteFiles overload removes matching files of any extension. The
 * parameterless HasFiles looks in FolderInfo.DataFolder, every other method works on
 * FolderInfo.ApiDataFolder, and only the tag-filtering HasFiles checks that its folder exists
 * first. No state is kept between calls.
 */
using Elog.Classes;

namespace Elog.Integrations.CRUD;

public class frmApiDataReader
{
    /// <summary>
    ///     Check if the data folder has data files
    /// </summary>
    public static bool HasFiles()
    {
        var elements = new List<string>();
        var files = Directory.GetFiles(FolderInfo.DataFolder);
        foreach (var file in files)
            if (HasTxtExt(file))
                elements.Add(file);
        // True when at least one .txt file was collected; the list itself is then discarded.
        return elements.Count() > 0;
    }

    /// <summary>
    /// Without distinctType, returns true when any .txt path contains type. With it, at least one
    /// type-matching file, of any extension, must also contain
    /// &lt;CatchOperation&gt;distinctType&lt;/CatchOperation&gt;.
    /// </summary>
    public static bool HasFiles(string type, string? distinctType = null)
    {
        var distinctVal = true;
        if (distinctType != null)
            distinctVal = false;

        var elements = new List<string>();
        if (Directory.Exists(FolderInfo.ApiDataFolder))
        {
            var files = Directory.GetFiles(FolderInfo.ApiDataFolder).ToList();
            // Matching is on the whole lowercased path, so type "Art" also matches a file named
            // "ArtTilst.txt".
            var filtered_list = files.Where(x => x.ToLowerInvariant().Contains(type.ToLowerInvariant()));

            foreach (var file in filtered_list)
            {
                if (distinctType != null)
                {
                    // "SETGET" is searched for as "BOTH". The reassignment persists, so later
                    // files are checked against "BOTH" too, which gives the same result.
                    if (distinctType == "SETGET")
                        distinctType = "BOTH";
                    var sr = File.OpenText(file);
                    var s = sr.ReadToEnd();
                    sr.Close();

                    if (s.Contains("<CatchOperation>" + distinctType + "</CatchOperation>"))
                        distinctVal = true;
                }

                if (HasTxtExt(file))
                    elements.Add(file);
            }
        }
        else
        {
            // A missing folder gives false here instead of letting Directory.GetFiles throw.
            distinctVal = false;
        }

        return distinctVal ? elements.Count() > 0 : false;
    }

    public static bool HasFiles(DateTime dt)
    {
        var allFiles = Directory.GetFiles(FolderInfo.ApiDataFolder).ToList();
        var fileInfos = new List<(string filename, DateTime creationTime)>();
        foreach (var file in allFiles)
        {
            var fi = new FileInfo(file);
            fi.Refresh();
            // Compare(dt, creation) > 0 means the file was created strictly before dt, in local
            // time. With dt 10:00, a file created 09:59 counts and one created at 10:00 does not.
            var compare = DateTime.Compare(dt, fi.CreationTime);
            if (compare > 0)
                if (HasTxtExt(file))
                    fileInfos.Add((fi.Name, fi.CreationTime));
        }

        return fileInfos.Count() > 0;
    }

    public static List<(string filename, DateTime creationTime)> GetFiles(string type)
    {
        var files = Directory.GetFiles(FolderInfo.ApiDataFolder).ToList();
        var filtered_list = files.Where(x => x.ToLowerInvariant().Contains(type.ToLowerInvariant()));
        var file_info = new List<(string filename, DateTime creationtime)>();

        foreach (var file in filtered_list)
        {
            var fi = new FileInfo(file);
            fi.Refresh();
            if (HasTxtExt(file))
                file_info.Add((fi.Name, fi.CreationTimeUtc));
        }

        // Oldest file first.
        var sorted_by_date = file_info.OrderBy(x => x.creationtime).ToList();
        return sorted_by_date;
    }

    public static void DeleteFiles()
    {
        var files = Directory.GetFiles(FolderInfo.ApiDataFolder).ToList();
        foreach (var file in files) File.Delete(file);
    }

    public static void DeleteFiles(DateTime dt)
    {
        var files = Directory.GetFiles(FolderInfo.ApiDataFolder).ToList();
        foreach (var file in files)
        {
            var fi = new FileInfo(file);
            fi.Refresh();
            var compare = DateTime.Compare(dt, fi.CreationTime);
            if (compare > 0) File.Delete(file);
        }
    }

    public static void DeleteFiles(DateTime dt, string type)
    {
        var files = Directory.GetFiles(FolderInfo.ApiDataFolder).ToList();
        var filtered_list = files.Where(x => x.ToLowerInvariant().Contains(type.ToLowerInvariant()));
        foreach (var file in filtered_list)
        {
            var fi = new FileInfo(file);
            fi.Refresh();
            var compare = DateTime.Compare(dt, fi.CreationTime);
            if (compare > 0) File.Delete(file);
        }
    }

    public static void DeleteFiles(string type)
    {
        var files = Directory.GetFiles(FolderInfo.ApiDataFolder).ToList();
        var filtered_list = files.Where(x => x.ToLowerInvariant().Contains(type.ToLowerInvariant()));
        foreach (var file in filtered_list) File.Delete(file);
    }

    private static bool HasTxtExt(string path)
    {
        // Case-sensitive: "a.TXT" fails, and a path of four characters or fewer, such as ".txt"
        // alone, is rejected.
        if (path.Length > 4)
            return path.Substring(path.Length - 4, 4).Equals(".txt");
        return false;
    }
}
