/*
 * Keeps CommEngine's state in JSON files under C:/CEeLog/src/. Record files such as receipts.json
 * and gal_fragments.json each hold a list of LogbookFragment, read back as a dictionary keyed by
 * sequence number. config.json holds what CEController.c carries in memory. Every write and
 * delete, and every record read through the public methods, runs under one shared lock, and each
 * write rewrites the whole file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CommEngine.Controller;
using ElogSupport.Services.Utility.JsonModels;
using ElogSupport.Services.Utility.Src;
using Newtonsoft.Json;

namespace CommEngine.Services
{
    /// <summary>
    /// The JSON files of CommEngine in C:/CEeLog/src/: "receipts" and "gal_fragments" (records by sequence number) and the config file.
    /// </summary>
    public class JsonService
    {
        private const string folder = "C:/CEeLog/src/";
        /// <summary>
        /// One semaphore for all files. It is not reentrant, so the locked methods call the private
        /// Read rather than ReadJsonFile, which would wait forever on the lock they already hold.
        /// </summary>
        private static readonly SemaphoreSlim fileLock = new SemaphoreSlim(1, 1);

        public static async Task<Dictionary<int, ILogbookFragment>> ReadJsonFile(string name)
        {
            await fileLock.WaitAsync();
            try
            {
                return Read(name);
            }
            finally
            {
                fileLock.Release();
            }
        }

        /// <summary>
        /// Upsert by sequence number: a fragment whose sequenceNo is already in the file replaces
        /// the old one, so writing record 7 twice leaves a single record 7.
        /// </summary>
        public static async Task WriteToJsonFile(LogbookFragment fragment, string name)
        {
            await fileLock.WaitAsync();
            try
            {
                Dictionary<int, ILogbookFragment> records = Read(name);
                records[fragment.sequenceNo] = fragment;
                File.WriteAllText(folder + name + ".json", JsonConvert.SerializeObject(records.Values, Formatting.Indented));
            }
            finally
            {
                fileLock.Release();
            }
        }

        /// <summary>
        /// Marks a record in receipts.json receipted (its receipt came back from land), so the start-up check leaves it out.
        /// </summary>
        public static async Task MarkReceiptReceived(int seqNo)
        {
            await fileLock.WaitAsync();
            try
            {
                Dictionary<int, ILogbookFragment> records = Read("receipts");
                // An unknown sequence number leaves the file untouched.
                if (records.TryGetValue(seqNo, out ILogbookFragment record))
                {
                    record.receiptReceived = true;
                    File.WriteAllText(folder + "receipts.json", JsonConvert.SerializeObject(records.Values, Formatting.Indented));
                }
            }
            finally
            {
                fileLock.Release();
            }
        }

        public static async Task ResetGALFile()
        {
            await fileLock.WaitAsync();
            try
            {
                // File.Delete does not throw for a missing file; afterwards Read gives an empty
                // dictionary.
                File.Delete(folder + "gal_fragments.json");
            }
            finally
            {
                fileLock.Release();
            }
        }

        public static async Task<ILogbookFragment> RetrieveRecord(int seqNo)
        {
            Dictionary<int, ILogbookFragment> records = await ReadJsonFile("receipts");
            // Null when the number is not in receipts.json.
            return records.TryGetValue(seqNo, out ILogbookFragment record) ? record : null;
        }

        /// <summary>
        /// Loads CEController.c from config.json; where there is none, it is written with the defaults.
        /// </summary>
        public static async Task LoadConfigFile()
        {
            Directory.CreateDirectory(folder);
            // The config is read without the lock. When config.json is missing, the defaults are
            // set and written, so the next start reads them back.
            if (File.Exists(folder + "config.json"))
            {
                CEController.c = JsonConvert.DeserializeObject<Config>(File.ReadAllText(folder + "config.json"));
                return;
            }

            CEController.c = new Config("", 1, 1, 2000, 0, 0, CEType.Iridium, 0, 1);
            await UpdateConfigFile();
        }

        public static async Task UpdateConfigFile()
        {
            await fileLock.WaitAsync();
            try
            {
                File.WriteAllText(folder + "config.json", JsonConvert.SerializeObject(CEController.c, Formatting.Indented));
            }
            finally
            {
                fileLock.Release();
            }
        }

        public static async Task UpdateDictVersion(int version)
        {
            // The in-memory config changes first, then the whole config is saved.
            CEController.c.dict_version = version;
            await UpdateConfigFile();
        }

        private static Dictionary<int, ILogbookFragment> Read(string name)
        {
            // A missing file or a JSON null gives an empty dictionary. ToDictionary throws
            // ArgumentException if the file holds one sequence number twice, which writes through
            // this class don't produce.
            if (!File.Exists(folder + name + ".json"))
                return new Dictionary<int, ILogbookFragment>();

            List<LogbookFragment> records = JsonConvert.DeserializeObject<List<LogbookFragment>>(File.ReadAllText(folder + name + ".json")) ?? new List<LogbookFragment>();
            return records.ToDictionary(r => r.sequenceNo, r => (ILogbookFragment)r);
        }
    }
}
