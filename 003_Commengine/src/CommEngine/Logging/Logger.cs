/*
 * Appends CSV rows to two log files under C:/CEeLog/src. The error log has a six-column header
 * and, once it would reach about 100 KB, is moved to a single .bak file and started again. The
 * activity log holds timestamp,text rows, and ResetActivityLogFile archives it into a backup
 * folder that keeps the ten newest copies. LogLine_Exception chooses between creating, rotating or
 * just appending, using ByteToKb for rough sizes, and then hands the row to WriteLine_Exception.
 * Write failures are caught and either printed to the console or dropped. StacktraceSmartFilter
 * shortens a stack trace to file and line pairs.
 */
using CommEngine.Controller;
using ElogSupport.Services;
using ElogSupport.Services.Utility;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using static ElogSupport.Services.Utility.GpsData;
using ElogSupport.Services.Utility.Src;

namespace CommEngine.Logging
{

    public class Logger
    {
        /// <summary>
        /// There are three paths. With no file yet, it creates one with the header and appends. If
        /// the file plus the new row stays under 100 KB, it just appends. Otherwise it moves the
        /// file to error_log.bak, starts a fresh file with the header, and appends.
        /// </summary>
        public async static Task LogLine_Exception(string? err_code, string? err_msg, string? err_info, string? record, LogType type = LogType.Error)
        {
            try
            {
                if (File.Exists(@"C:/CEeLog/src/error_log.csv"))
                {
                    var info = new FileInfo(@"C:/CEeLog/src/error_log.csv");

                    // The size counts only the raw field text, not the commas, timestamp and
                    // newline that WriteLine_Exception adds.
                    int input_size = Encoding.Default.GetBytes((type.ToString() + err_code + err_msg + err_info + record)).Length;

                    int size = await ByteToKb(info.Length);
                    int input_size_kb = await ByteToKb(input_size);

                    // For example, a 98,600-byte file counts as 99 KB and a 300-byte row as 1 KB;
                    // their sum of 100 is not below 100, so the file is rotated.
                    if ((size + input_size_kb) < 100)
                    {
                        await WriteLine_Exception(type, err_code, err_msg, err_info, record);
                        return;
                    }
                    else
                    {
                        await Task.Run(() =>
                        {
                            // Overwrite is true, so only one backup is kept; AppendText below then
                            // creates the fresh file.
                            File.Move(@"C:/CEeLog/src/error_log.csv", @"C:/CEeLog/src/error_log.bak", true);
                        });

                        await Task.Run(() =>
                        {
                            using var writer = File.AppendText(@"C:/CEeLog/src/error_log.csv");

                            // Six columns, one for each comma-joined field that
                            // WriteLine_Exception writes per row.
                            string headerLine = string.Format("{0},{1},{2},{3},{4},{5}", "LogType", "DateTime", "FejlKode", "FejlBesked", "FejlInfo", "Fragment");
                            writer.WriteLine(headerLine);
                        });

                       await  WriteLine_Exception(type, err_code, err_msg, err_info, record);
                        return;
                    }
                }
                else
                {
                    await Task.Run(() =>
                    {
                        using var writer = File.AppendText(@"C:/CEeLog/src/error_log.csv");

                        string headerLine = string.Format("{0},{1},{2},{3},{4},{5}", "LogType", "DateTime", "FejlKode", "FejlBesked", "FejlInfo", "Fragment");
                        writer.WriteLine(headerLine);
                    });

                    await WriteLine_Exception(type, err_code, err_msg, err_info, record);
                    return;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("So this is awkward.... ");
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
            }
        }

        /// <summary>
        /// Appends one UTF-8 row: type, then time in the sortable "u" pattern with invariant
        /// culture, then the four fields, joined by commas and ended by a newline.
        /// FileShare.ReadWrite lets other handles keep the file open meanwhile.
        /// </summary>
        private async static Task WriteLine_Exception(LogType type, string? err_code, string? err_msg, string? err_info, string? record)
        {
            try
            {

                await Task.Run(() =>
                {

                    using var stream = new FileStream(@"C:/CEeLog/src/error_log.csv", FileMode.Append,
                    FileAccess.Write, FileShare.ReadWrite);

                    DateTime meow = DateTime.Now;

                    byte[] data = UTF8Encoding.UTF8.GetBytes((type.ToString() + "," + meow.ToString("u", DateTimeFormatInfo.InvariantInfo)) + "," + err_code + "," + err_msg + "," + err_info + "," + record + "\n");

                    stream.Write(data);
                });

            }
            catch (Exception ex)
            {
                // why am i not logging this error? because most likely this error has to do with file not found, 
                // when a file has been sent to the client / eLog klient. i assume that since its caught in some file sent to the client
                // that the elog client will not see the error file and therefore send it correctly through the initial attempt.
            }
        }

        /// <summary>
        /// Uses 1000 bytes per KB with rounding, so 1500 bytes becomes 2. Anything below 1025
        /// bytes, including 0, counts as 1. The result is 0 only if the conversion throws.
        /// </summary>
        private async static Task<int> ByteToKb(long bytes)
        {
            try
            {
                int size = await Task.Run(() =>
                {
                    return bytes >= 1025 ? Convert.ToInt32(Math.Round((bytes / (decimal)1000), 0)) : 1;
                });

                return size;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Keeps a "file line" entry only for frames that have a source file name and whose method
        /// text lacks "System", which drops frames without debug info. If walking the frames
        /// throws, the full unfiltered trace text is returned instead.
        /// </summary>
        public async static Task<string> StacktraceSmartFilter(StackTrace stacktrace)
        {
            try
            {
                string filtered = await Task.Run(() =>
                {
                     string sb = "";

                     foreach (var frame in stacktrace.GetFrames())
                     {

                         if (!frame.GetMethod().ToString().Contains("System") && frame.GetFileName() != "" && frame.GetFileName() != null)
                         {
                                 sb += frame.GetFileName() + " " + frame.GetFileLineNumber().ToString() + "\n";
                         }
                     }

                     return sb;
                 });

                return filtered;
            }
            catch(Exception)
            {
                return stacktrace.ToString();
            }
        }

        public async static Task ResetActivityLogFile()
        {
            // Spaces become underscores and colons become dashes because colons are not allowed in
            // Windows file names.
            string newDir = Path.Combine(@"C:/CEeLog/src/ActivityLogBackup/", "ce_activity_log_" + DateTime.Now.ToString("u").Replace(" ", "_").Replace(":", "-") + ".csv");

            try
            {
                DirectoryInfo dirInfo = new DirectoryInfo(@"C:/CEeLog/src/ActivityLogBackup");
                if (!dirInfo.Exists)
                {
                    Directory.CreateDirectory(@"C:/CEeLog/src/ActivityLogBackup");
                }

                // If the live log is missing, this throws; the header below is then not written
                // and the failure goes to the error log.
                File.Move(@"C:/CEeLog/src/ce_activity_log.csv", newDir, true);

                DirectoryInfo dir = new DirectoryInfo(@"C:/CEeLog/src/ActivityLogBackup");

                // order the backup files by last write time, newest first
                FileInfo[] files = dir.GetFiles()
                                      .OrderByDescending(x => x.LastWriteTimeUtc)
                                      .ToArray();

                // remove all the files till the top 10 files
                foreach (FileInfo file in files.Skip(10))
                {
                    file.Delete();
                }


                // Recreates the live log with the two columns that LogLine_Activity writes.
                File.WriteAllText("C:/CEeLog/src/ce_activity_log.csv", "DatoTid,Aktivitet\n");
            }
            catch (Exception ex)
            {
                string fejltext = "Nulstilling af ce_activity_log.csv fejlede: " + newDir;

                await Logger.LogLine_Exception("ErrCodeNotAvailable", fejltext, ex.Message, ex.ToString(), LogType.Error);
            }
        }

        /// <summary>
        /// Runs synchronously despite being async, and any failure is silently dropped.
        /// </summary>
        public async static Task LogLine_Activity(string line)
        {
            try
            {
                using
                       var stream = new FileStream("C:/CEeLog/src/ce_activity_log.csv", FileMode.Append,
                           FileAccess.Write, FileShare.ReadWrite);

                byte[] data = UTF8Encoding.UTF8.GetBytes(DateTime.Now.ToString("u") + "," + line + "\n");

                stream.Write(data);
            }
            catch (Exception)
            {

            }
        }


    }
}
