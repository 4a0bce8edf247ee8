/*
 * Keeps a timestamped copy of elog.mdb in the data folder and can restore the database from such a
 * copy. The backup file name is created on first request and cached in a static field, so later
 * calls reuse it until Init clears it. Backing up removes any old file of that name and then
 * copies the database. Restoring first saves the current database as elog-original.mdb and then
 * overwrites it with the backup. File errors are caught and reported as false, or ignored when
 * deleting.
 */
using Elog.Classes;

namespace Elog
{

    public class DatabaseSupport{

        /// <summary>
        /// An empty string means no backup name has been chosen yet; GetBackupDatabaseName fills it
        /// on demand.
        /// </summary>
        static string _BackupDatabaseName = "";

        static public void Init(){
            _BackupDatabaseName = "";
        }

        /// <summary>
        /// Returns the cached name if there is one, otherwise builds and caches a new one, so every
        /// call between two Init calls yields the same file name.
        /// </summary>
        static public string GetBackupDatabaseName(){
            if (_BackupDatabaseName != "")
                return _BackupDatabaseName;
            else
                return GetNewBackupDatabaseName();
        }

        static private string GetNewBackupDatabaseName(){
            // The timestamp has minute resolution, giving names like "elogbackup-" followed by
            // year, month, day, hour and minute, then ".mdb".
            _BackupDatabaseName = "elogbackup-" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm") + ".mdb";
            return _BackupDatabaseName;
        }

        static public bool BackupDataBase(string BackupDBName){
            try{
                // Any old backup with this name is removed before copying; the copy also
                // overwrites because its last argument is true.
                DeleteBackupDatabase(BackupDBName);
                File.Copy(Path.Combine(FolderInfo.DataFolder, "elog.mdb"), Path.Combine(FolderInfo.DataFolder, BackupDBName), true);
                return true;
            }
            catch (Exception){
                return false;
            }

        }

        static public bool RecoverFromBackupDatabase(string BackupDBName){
            try{
                // The live database is set aside as elog-original.mdb first, so it is not lost if
                // the restore copy fails.
                File.Copy(Path.Combine(FolderInfo.DataFolder, "elog.mdb"), Path.Combine(FolderInfo.DataFolder, "elog-original.mdb"), true);
                File.Copy(Path.Combine(FolderInfo.DataFolder, BackupDBName), Path.Combine(FolderInfo.DataFolder, "elog.mdb"), true);
                return true;
            }
            catch (Exception){
                return false;
            }

        }

        /// <summary>
        /// Deletion errors are swallowed, so callers get no signal if the old backup stays in
        /// place.
        /// </summary>
        static public void DeleteBackupDatabase(string BackupDBName){
            try{
                if(File.Exists(Path.Combine(FolderInfo.DataFolder, BackupDBName)))
                File.Delete(Path.Combine(FolderInfo.DataFolder, BackupDBName));
            }
            catch (Exception){

            }
        }
    }

}
