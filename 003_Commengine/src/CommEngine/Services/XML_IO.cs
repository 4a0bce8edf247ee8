using System;
using System.Xml.Linq;
using System.IO;
using System.Threading.Tasks;

using ElogSupport.Services;

using CommEngine.Controller;
using CommEngine.Transmissions;

namespace CommEngine.Services
{
    public class XML_IO
    {
        /// <summary>
        /// returns a bool of whether the file in question is locked (if it is this means someone is writing it, i.e.)
        /// the file to be checked for
        /// </summary>
        /// <param name="file">the file to check</param>
        /// <returns>true if the file is locked (open), false if the file is unlocked</returns>
        public static bool IsFileLocked(FileInfo file)
        {
            try
            {
                // Opening with FileShare.None fails while any other handle is open. A missing file
                // also throws an IOException and so reports true. Other exceptions, such as
                // UnauthorizedAccessException, are not caught.
                using (FileStream stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    stream.Close();
                }
            }
            catch (IOException)
            {
                // the file is unavailable because it is still being written to or being processed by another thread
                // or does not exist (has already been processed)
                return true;
            }
            // file is not locked
            return false;
        }

        public static async Task RenameFileTmp2Msg(string filename)
        {
            await Task.Run(() =>
            {
                // The .msg name appears only after the .tmp write has finished, in a single move
                // within the same folder. Overwrite is true, so an existing .msg with that name is
                // replaced.
                File.Move($@"C:/CEeLog/msgfolder/outbox/" + filename + ".tmp",
                        $@"C:/CEeLog/msgfolder/outbox/" + filename + ".msg",
                        true);
            });
            Console.WriteLine("========================================================================================================================");
            Console.WriteLine("[1.][.MSG FIL PLACERET I OUTBOX] CommEngine skrev .TMP fil færdigt, og pmdøber nu denne til .MSG");
            Console.WriteLine("========================================================================================================================");
        }

        public static async Task<string> WriteXMLtoOutbox(XDocument doc, string filename, string ext)
        {
            // Awaiting Task.Run on an async lambda waits for the inner save too. The method
            // returns only after the stream is closed.
            await Task.Run(async () =>
            {
                // FileMode.Create truncates an existing file of the same name.
                using (var fs = new System.IO.FileStream("C:/CEeLog/msgfolder/outbox/" + filename + ext, System.IO.FileMode.Create, FileAccess.ReadWrite))
                {
                    await doc.SaveAsync(fs, System.Xml.Linq.SaveOptions.None, System.Threading.CancellationToken.None);
                }
            });
            // Returns the name as given, without the extension.
            return filename;
        }

        /// <summary>
        /// Method responsible for actually writing the .TMP file to the disk
        /// </summary>
        /// <param name="doc">The configured XDocument object to write to disk</param>
        /// <returns></returns>
        public static async Task WriteXMLtoFileAsync(XDocument doc)
        {
            // Uses the outbox path and .tmp extension that RenameFileTmp2Msg and
            // CheckIfTmpExistsAndRemove expect.
            string filename = await XOperations.ParseFilename(doc, CEController.no);
            await Task.Run(async () =>
            {
                using (FileStream stream = new System.IO.FileStream("C:/CEeLog/msgfolder/outbox/" + filename + ".tmp", FileMode.Create, FileAccess.Write))
                {
                    await doc.SaveAsync(stream, SaveOptions.None, new System.Threading.CancellationToken());
                }

            });
        }

        public static async Task CheckIfTmpExistsAndRemove(string filename)
        {
            // Nothing happens when no .tmp file with this name exists.
            await Task.Run(() =>
            {
                // tjek om filen findes - i givet fald slet den! den måtte være rester fra en tidligere kørsel, som er tolkningsferdig, og da denne kan (og vil) indeholde de samme filnavne 
                // som på den igen kørende hændelse. bliver de nøddt skal overskrives
                if (File.Exists("C:/CEeLog/msgfolder/outbox/" + filename + ".tmp")) File.Delete("C:/CEeLog/msgfolder/outbox/" + filename + ".tmp");
            });
        }

        public static async Task<XDocument> ReadXML(string path)
        {
            var doc = await Task.Run<XDocument>(async () =>
            {
                // FileMode.Open throws FileNotFoundException when the path does not exist.
                using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    XDocument doc = await XDocument.LoadAsync(stream, LoadOptions.None, new System.Threading.CancellationToken());
                    return doc;
                }
            });
            return doc;
        }

        public static async Task DeleteFile(string path)
        {
            await Task.Run(() =>
            {
                // File.Delete does not throw for a missing file, only for a missing directory.
                File.Delete(path);
            });
        }
    }
}
