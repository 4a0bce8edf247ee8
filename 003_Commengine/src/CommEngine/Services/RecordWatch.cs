using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using CommEngine;
using CommEngine.Controller;
using CommEngine.Logging;
namespace CommEngine.Services
{
    /// <summary>
    /// Keeps an in-memory table from sequence number to (sent, received). All state is static, and
    /// every access takes receiptsLock.
    /// </summary>
    public class RecordReceipts
    {
        // holds seq_no and corresponding receipt status
        // the key is the sequence number and the value is a bool first representing the "sent status" and then the "receipt received status"
        //
        // <seq_no, <sent_status, receipt_received_status>>            sent = true, received = false
        static Dictionary<int, (bool, bool)> receipts = new Dictionary<int, (bool, bool)> { };
        /// <summary>
        /// The lock is a separate object because ResetList replaces the dictionary instance. A lock
        /// taken on the old dictionary would not guard the new one.
        /// </summary>
        static readonly object receiptsLock = new object();

        public RecordReceipts()
        { }

        /// <summary>
        /// Starts a background checker and returns at once. The outer catch only covers creating
        /// and starting the thread. Failures inside a pass are handled by the inner catch.
        /// </summary>
        public static async void CheckReceiptStatus(CancellationToken cancellationToken = default)
        {
            // This text is logged as the sequence number if a pass fails before any re-request.
            // After that the variable keeps the last key tried, across later passes too.
            string seq_no = "dummy_seq_no_check_receipt_status";
            try
            {

                new Thread(async () =>
                {
                    // Blocks the new thread for 600000 ms (10 minutes). With the 10-minute timer
                    // below, passes run at about 10, 20 and 30 minutes after start.
                    Thread.Sleep(600000);
                    using var periodicTimer = new PeriodicTimer(TimeSpan.FromMinutes(10));

                    while (true)
                    {
                        try
                        {
                        await Task.Run(async () =>
                        {
                            List<KeyValuePair<int, (bool, bool)>> snapshot;
                            // Copying under the lock lets ReRequestReceipt be awaited without
                            // holding the lock. It also means entries added or removed meanwhile
                            // cannot break the foreach.
                            lock (receiptsLock) { snapshot = RecordReceipts.receipts.ToList(); }
                            if (snapshot.Count != 0)
                            {
                                foreach (var receipt in snapshot)
                                {
                                    var (sent, received) = receipt.Value;
                                    // Only entries marked not sent get a re-request. Entries that
                                    // are sent and still awaiting a receipt are left alone.
                                    if (!sent)
                                    {
                                        seq_no = receipt.Key.ToString();
                                        await CommEngine.Controller.CEController.ReRequestReceipt(receipt.Key);
                                    }
                                }
                            }
                        });
                        }
                        catch (Exception ex)
                        {
                            // A failure is logged and the loop goes on. Entries after the failing
                            // one wait for the next pass.
                            await Logger.LogLine_Exception(seq_no, //seq_number
                                                              ex.Message, //error_message
                                                              new System.Diagnostics.StackTrace(ex).ToString(),//stacktrace
                                                              "indhold af Data tag ikke tilgængeligt på dette tidspunkt", //activity
                                                              ElogSupport.Services.Utility.Src.LogType.XML); //errortype
                        }
                        // If a pass takes longer than 10 minutes, this wait returns at once for
                        // the missed tick. Passes therefore never overlap.
                        await periodicTimer.WaitForNextTickAsync();
                    }
                }) { IsBackground = true }.Start();
            }
            catch (Exception ex)
            {
                string filtered_stacktrace = ex.StackTrace != null ? await Logger.StacktraceSmartFilter(new System.Diagnostics.StackTrace(true)) : "stacktrace was null";
                await Logger.LogLine_Exception(seq_no, //seq_number
                                                              ex.Message, //error_message
                                                              new System.Diagnostics.StackTrace(ex).ToString(),//stacktrace
                                                              "indhold af Data tag ikke tilgængeligt på dette tidspunkt", //activity
                                                              ElogSupport.Services.Utility.Src.LogType.XML); //errortype
            }
        }

        /// <summary>
        /// reset the list so the dictionary does not continue to fill out with old transmissions not relevant for a new transmission job
        /// </summary>
        public static async Task ResetList()
        {
            await Task.Run(() =>
            {
                // A new instance replaces the old one instead of clearing it.
                lock (receiptsLock) receipts = new Dictionary<int, (bool, bool)> { };
            });
            Console.WriteLine("Metode: ResetList");
            await PrintDict();
        }

        /// <summary>
        /// add a new sequence number to the list
        /// </summary>
        public static async Task AddEntry(int seqNo)
        {
            await Task.Run(() =>
            {
                // Add throws ArgumentException if the sequence number is already present.
                // UpdateSent overwrites instead.
                lock (receiptsLock) receipts.Add(seqNo, (true, false));
            });
            Console.WriteLine("Metode: AddEntry");
            Console.WriteLine("Sekvens-nummer: {0}", seqNo);
            await PrintDict();
        }

        /// <summary>
        /// update the sent status for an already existing seq_no
        /// </summary>
        public static async Task UpdateSent(int seqNo)
        {
            await Task.Run(() =>
            {
                // The indexer adds a missing key. It always resets received to false.
                lock (receiptsLock) receipts[seqNo] = (true, false);
            });
            Console.WriteLine("Metode: UpdateSent");
            Console.WriteLine("Sekvens-nummer: {0}", seqNo);
            await PrintDict();
        }

        public static async Task UpdateNotSent(int seqNo)
        {
            await Task.Run(() =>
            {
                // (false, false) makes the background check re-request this entry on its next
                // pass.
                lock (receiptsLock) receipts[seqNo] = (false, false);
            });
            Console.WriteLine("Metode: UpdateNotSent");
            Console.WriteLine("Sekvens-nummer: {0}", seqNo);
            await PrintDict();
        }

        /// <summary>
        /// update the received receipt status for an already existing seq_no - this means that this particular fragment is no longer awaiting a receipt
        /// </summary>
        public static async Task UpdateReceived(int seqNo)
        {
            await Task.Run(() =>
            {
                // Adds the key if it is missing and sets both flags.
                lock (receiptsLock) receipts[seqNo] = (true, true);
            });
            Console.WriteLine("Metode: UpdateReceived");
            Console.WriteLine("Sekvens-nummer: {0}", seqNo);
            await PrintDict();
        }

        /// <summary>
        /// finally remove a fragment from the dictionary, used when the last fragment (the "ackn" is sent to Polaris - this means the complete Record is finished
        /// and the Record should be removed from the dictionary)
        /// </summary>
        public static async Task RemoveRecordWithReceivedReceipt(int seqNo)
        {
            await Task.Run(() =>
            {
                // Removing an absent key does nothing.
                lock (receiptsLock) receipts.Remove(seqNo);
            });
            Console.WriteLine("Metode: RemoveRecordWithReceivedReceipt");
            Console.WriteLine("Sekvens-nummer: {0}", seqNo);
            await PrintDict();
        }

        /// <summary>
        /// determine if a given sequence number already exists in the dictionary
        /// </summary>
        public static async Task<bool> DetermineExists(int seqNo)
        {
            await PrintDict();
            Console.WriteLine("Metode: DetermineExists");
            Console.WriteLine("Sekvens-nummer: {0}", seqNo);
            bool outcome;
            // The result is only a snapshot, and another thread may change the table right after
            // the lock is released.
            lock (receiptsLock) outcome = receipts.ContainsKey(seqNo);
            return outcome;
        }

        /// <summary>
        /// get the value of a given key (sequence number)
        /// </summary>
        public static async Task<(bool, bool)> GetValue(int seqNo)
        {
            Console.WriteLine("Metode: GetValue");
            Console.WriteLine("Sekvens-nummer: {0}", seqNo);
            await PrintDict();
            // Throws KeyNotFoundException when seqNo is not in the table.
            lock (receiptsLock) return receipts[seqNo];
        }

        /// <summary>
        /// print list - developer purposes/debugging only
        /// </summary>
        public static async Task PrintDict()
        {
            await Task.Run(() =>
            {
                // The lock is held for all the console output, so other updates wait until
                // printing ends.
                lock (receiptsLock)
                if (receipts.Count != 0)
                {
                    foreach (KeyValuePair<int, (bool, bool)> receipt in receipts)
                    {
                        var (x, y) = receipt.Value;
                        Console.WriteLine("========================================================================================================================");
                        // Prints the two flags of each entry. The sequence number itself is not
                        // printed.
                        Console.WriteLine("Key (sent): " + "{0}, Value (received): {1}", x, y);
                        Console.WriteLine("========================================================================================================================");
                    }
                }
                else
                {
                    Console.WriteLine("========================================================================================================================");
                    Console.WriteLine("Liste er tom, no fragments pending, all done. ");
                    Console.WriteLine("========================================================================================================================");
                }
            });
        }
    }
}
