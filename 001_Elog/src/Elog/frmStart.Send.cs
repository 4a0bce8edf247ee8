/*
 * Sends the current logbook declaration over the pipe service and manages the form's toast banner,
 * receipt files, help key, daily update window and communication restart. SendDeclaration loads
 * the logbook XML, picks what to send from the status of the record with SequenceNo "0", stamps
 * SentDateTime, saves, sends, then asks again for receipts of records still marked "InOutbox".
 * Toast adds messages to the shared toastmsg list. ToastShow flags expired entries and
 * ToastWaitTimer_Tick removes them, so the timer keeps the banner current until the list is empty.
 */
using Elog.Classes;
using Elog.Interfaces;
using eLog_Dummy_Client.PipingCommunication;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using static eLog_Dummy_Client.PipingCommunication.Piping;
using MsgBoxStyle = Microsoft.VisualBasic.MsgBoxStyle;
using static Elog.Classes.Globals;

namespace Elog

{
    public partial class frmStart : Form
    {
        public async void SendDeclaration()
        {
            // Collects the sequence numbers sent in this call, each wrapped as "!n!", so the
            // receipt check below can skip them.
            string SentDecl = "";
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement currentLogbook = LogbookXmlHelper.Connect(null);
            // Every Record must contain a SequenceNo, because First throws
            // InvalidOperationException when none exists; record is null when no SequenceNo equals
            // "0".
            XElement record = currentLogbook.Descendants(ns + "Record").Where(r => r.Descendants(ns + "SequenceNo").First().Value == "0").FirstOrDefault();

            // When the service is not running, nothing is sent, stamped or refreshed.
            if (Piping.IsCEServiceRunning())
            {
                actualSentDateTime = System.DateTime.Now;
                // One element is built and added to several parents; LINQ to XML adds a copy when
                // the element already has a parent.
                XElement SentDateTimeElement = LogbookXmlHelper.createSentDateTime(actualSentDateTime);
                btnSendTag = "";
                // "Inserted" on record 0: mark it "InOutbox", stamp both the logbook and the
                // record, save, and send the departure record.
                if (record != null && record.Descendants(ns + "Status").First().Value == "Inserted")
                {
                    SentDecl = "!0!";
                    // Record Sent DateTime in LogBook
                    if (currentLogbook.Descendants(ns + "SentDateTime").Any())
                        LogbookXmlHelper.UpdateSentDateTime(currentLogbook, actualSentDateTime);
                    else
                        currentLogbook.Add(SentDateTimeElement);

                    // Record Sent DateTime in record
                    record.Descendants(ns + "Status").First().Value = "InOutbox"; // Status "Inserted" will have been handled so record will be flagged as "InOutbox"
                    if (record.Descendants(ns + "SentDateTime").Any())
                        LogbookXmlHelper.UpdateSentDateTime(record, actualSentDateTime);
                    else
                        record.Add(SentDateTimeElement);

                    // The record is saved as "InOutbox" before sending, so a failed send is found
                    // again by the receipt check below.
                    LogbookXmlHelper.SaveLogBookXml(currentLogbook);

                    string seqNo = record.Descendants(ns + "SequenceNo").First().Value;
                    XElement ElementToSend = LogbookXmlHelper.FindDepartureRecord(currentLogbook);
                    // The 10000 passed to SendFragment and the other Piping calls here is their
                    // timeout argument.
                    await Piping.SendFragment(ElementToSend, 10000, false);
                }
                else if (record != null && record.Descendants(ns + "Status").First().Value == "OK") // Ship things considered correct
                {
                    // Record Sent DateTime in LogBook
                    if (currentLogbook.Descendants(ns + "SentDateTime").Any())
                        LogbookXmlHelper.UpdateSentDateTime(currentLogbook, actualSentDateTime);
                    else
                        currentLogbook.Add(SentDateTimeElement);

                    // Create copy of logbook and remove all records and received date time
                    XElement copy = XElement.Parse(currentLogbook.ToString());
                    // Keeps only the logbook header in the copy; the Inserted records are added
                    // back below.
                    copy.Descendants(ns + "Record").Remove<XElement>();
                    copy.Descendants(ns + "ReceivedDateTime").Remove<XElement>();

                    // Check for records still Inserted
                    List<XElement> unsent = currentLogbook.Descendants(ns + "Record").Where(r => r.Descendants(ns + "Status").First().Value == "Inserted").ToList<XElement>();
                    // With nothing Inserted, nothing is sent on this branch.
                    if (unsent.Count > 0)
                    {
                        foreach (XElement unsentRecord in unsent)
                        {
                            SentDecl += "!" + unsentRecord.Descendants(ns + "SequenceNo").First().Value.ToString() + "!";
                            unsentRecord.Descendants(ns + "Status").First().Value = "InOutbox";
                            if (unsentRecord.Descendants(ns + "SentDateTime").Any())
                                LogbookXmlHelper.UpdateSentDateTime(unsentRecord, actualSentDateTime);
                            else
                                unsentRecord.Add(SentDateTimeElement);
                            // unsentRecord already belongs to currentLogbook, so the copy gets a
                            // clone and the original stays in the saved logbook.
                            copy.Add(unsentRecord);
                        }
                        LogbookXmlHelper.SaveLogBookXml(currentLogbook);
                        await Piping.SendFragment(copy, 10000, false);
                    }
                }

                    // Now check for any discrepancies between sent list and current logbook list;
                    List<XElement> missing = currentLogbook.Descendants(ns + "Record").Where(r => r.Descendants(ns + "Status").First().Value == "InOutbox").ToList();
                // Records still "InOutbox" that were not sent now are treated as sent earlier but
                // without a receipt.
                if (missing.Count > 0)
                {
                    string pageno = currentLogbook.Descendants(ns + "PageNo").First().Value.ToString();
                    btnSend.Tag = "OK";
                    foreach (XElement element in missing)
                    {
                        // The "!" delimiters stop partial matches: with SentDecl "!12!", sequence
                        // 1 looks for "!1!" and is not found, so it is re-requested.
                        if (SentDecl.IndexOf("!" + element.Descendants(ns + "SequenceNo").First().Value.ToString() + "!") == -1)
                        {
                            // Re-request receipts for missing records
                            await Piping.ReRequestReceipts(element.Descendants(ns + "SequenceNo").First().Value, pageno, 10000);
                            // Lets the UI handle queued messages between requests.
                            Application.DoEvents();
                        }
                    }
                }
                // The grid is reloaded whichever branch ran.
                DeclarationGridHandler.DisplayLogbook(this.dgvDeclarations, this.SQL);
            }
        }

        private XElement createSentDateTime(System.DateTime date)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            // UTC values are not zero padded: a UTC time of 9:05 gives Hour "9" and Minute "5";
            // the date gets a "Z" suffix.
            DateTime utc = date.ToUniversalTime();
            String Date = utc.ToString("yyyy-MM-dd");
            string Hour = utc.Hour.ToString();
            string Minute = utc.Minute.ToString();
            XElement SentDateTime = new XElement(ns + "SentDateTime", new XElement(ns + "Date", Date + "Z"),
                                                                      new XElement(ns + "Hour", Hour),
                                                                      new XElement(ns + "Minute", Minute)); ;
            return SentDateTime;
        }

        private void runSetupCurrentLogbook()
        {
            this.SetupCurrentLogbook();
        }

        /// <summary>
        /// ShowTime is in seconds. A style other than the three listed keeps the green background.
        /// </summary>
        private void Toast(string msg, MsgBoxStyle MsgStyle, int ShowTime = 8)
        {
            Color BackColor = Color.LightGreen;
            switch (MsgStyle)
            {
                case MsgBoxStyle.Information: BackColor = Color.LightGreen; break;
                case MsgBoxStyle.Exclamation: BackColor = Color.LightYellow; break;
                case MsgBoxStyle.Critical: BackColor = Color.LightCoral; break;
            }
            ToastMsg toast = new ToastMsg();
            toast.Text = msg;
            toast.Expires = System.DateTime.Now.AddSeconds(ShowTime);
            toast.BgColor = BackColor;
            toast.Expired = false;

            toastmsg.Add(toast);
            // Starts the timer so expired messages are later removed; ToastShow draws the message
            // at once.
            ToastWaitTimer.Enabled = true;
            ToastShow();
        }

        private void ToastInit()
        {
            ToastLabel.Text = "";
            ToastWaitTimer.Enabled = false;
        }

        private void ToastShow()
        {
            string txt = "";

            if (toastmsg.Count > 0)
            {
                for (int i = 0; i < toastmsg.Count; i++)
                {
                    ToastMsg m = toastmsg[i];
                    // Live messages are joined with a bullet separator; expired ones are only
                    // flagged here and removed in ToastWaitTimer_Tick.
                    if (System.DateTime.Now <= m.Expires)
                    {
                        if (txt != "") txt += "  •  ";
                        txt += m.Text;
                    }
                    else
                    {
                        m.Expired = true;
                        // Writes the flagged entry back into slot i so the tick handler sees
                        // Expired.
                        toastmsg[i] = m;
                    }
                }

                ToastLabel.Text = txt;
                // The label hides when every message has expired but the list is not yet empty.
                ToastLabel.Visible = txt != "";
                ToastWaitTimer.Enabled = true;
            }
            else
            {
                // An empty list stops the timer until Toast adds a message.
                ToastWaitTimer.Enabled = false;
                ToastLabel.Text = "";
                ToastLabel.Visible = false;
            }


        }

        private void ToastHide()
        {

        }

        private void ToastWaitTimer_Tick(object sender, EventArgs e)
        {
            if (toastmsg.Count > 0)
            {
                // Walks backwards so RemoveAt does not shift entries that have not yet been
                // checked.
                for (int i = toastmsg.Count - 1; i > -1; i--)
                {
                    ToastMsg tmsg = toastmsg[i];
                    if (tmsg.Expired) toastmsg.RemoveAt(i);
                }
            }
            ToastShow();
        }

        private void lbToast_MouseEnter(object sender, EventArgs e)
        {
        }

        private void lbToast_Click(object sender, EventArgs e)
        {
        }

        private void pnlButtons_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void SaveReceiptIfNotPROD(XDocument xml)
        {
            if (VersionHandler.RuntimeEnvironment != VersionHandler.RuntimeEnvironments.PROD)
            {
                // Hyphens replace colons, which Windows file names do not allow; the six
                // fractional digits keep receipts saved within the same second apart.
                string FileName = "Receipt_" + System.DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss.ffffff") + ".xml";
                xml.Save(Path.Combine(FolderInfo.CurrentLogBook, FileName));
            }
        }

        private void frmStart_KeyDown(object sender, KeyEventArgs e)
        {
            FormSupport.Dp("frmStart KEYDOWN");
            if (e.KeyCode == Keys.F1)
            {
                // Marks the key as handled so F1 is not processed further.
                e.Handled = true;
                HelpSupport.LoadHelp("01. Indholdsfortegnelse");
            }
        }

        private async void DailyUpdateCheckTimer_Tick(object sender, EventArgs e)
        {
            DateTime now = System.DateTime.Now;
            // The window is 18:30 to 19:30 local time, both ends inclusive; the check runs on
            // every timer tick inside it.
            DateTime start = now.Date.AddHours(18.5);
            DateTime end = now.Date.AddHours(19.5);

            if (start <= now && now <= end)
            {
                var fileName = Path.Combine(FolderInfo.CurrentLogBook, "currentlogbook.xml");
                // A currentlogbook.xml already present means the day's check has already been
                // done, so only a missing file triggers it.
                if (File.Exists(fileName))
                {
                    // Since a file with the name currentlogbook.xml is already created
                }
                else
                {
                    // Logbook not downloaded for the day yet
                    await Piping.CheckForDataUpdateNoDownload(10000, false);
                }
            }
        }

        private void genstartKommunikationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Piping.IsCEServiceRunning())
            {
                Piping.StopCEService();
            }

            // Waits 500 ms between stop and start of the service.
            Thread.Sleep(500);

            Piping.StartCEService();

            // A null SatComDriverName becomes "", which looks up processes with an empty name.
            foreach (var process in Process.GetProcessesByName(SatComDriverName ?? ""))
            {
                process.Kill();
            }

            if (File.Exists("C:/usc/" + SatComDriverName + ".exe"))
            {
                ProcessStartInfo myproc = new ProcessStartInfo("C:/usc/" + SatComDriverName + ".exe");
                Process.Start(myproc);
            }
            else if (Directory.Exists("C:/usc/") && Directory.GetFiles("C:/usc/", "*.exe").Any())
            {
                // Picks the name that sorts last as a string, not by number: "drv2.exe" wins over
                // "drv10.exe" because '2' sorts after '1'.
                string lastFile = Directory.GetFiles("C:/usc/", "*.exe").OrderByDescending(f => f).ToList<string>().FirstOrDefault();
                FileInfo info = new FileInfo(lastFile);
                string AbsoluteNameLastfile = "C:/usc/" + Path.GetFileNameWithoutExtension(info.Name);
                // Stores the chosen name in lower case so the next restart can find and kill that
                // process.
                SatComDriverName = Path.GetFileNameWithoutExtension(info.Name).ToLower();
                ProcessStartInfo myproc = new ProcessStartInfo(AbsoluteNameLastfile + ".exe");
                Process.Start(myproc);
            }
        }

        private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
        {
            // Unchecked shows the status control large; checked shows it small.
            if (checkBox1.Checked == false)
            {
                ucStatus1.SetLarge();
            }
            else
            {
                ucStatus1.SetSmall();
            }
        }
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container only on an explicit dispose, not from a finalizer.
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }
    }
}
