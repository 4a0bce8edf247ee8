using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Forms;
using System.Net.Http;
using Newtonsoft.Json;

namespace Elog
{
    using System.Drawing;
    using Elog.Classes;
    using Elog.Integrations;
    using Elog.Interfaces;
    using NLog;
    using eLog_Dummy_Client.PipingCommunication;

    public partial class frmStart : Form
    {
        /// <summary>
        /// Spørger om du vil slette
        /// </summary>

        private DialogResult ConfirmDelete()
        {
            // Få besked

            string msg = "Vil du slette " + Environment.NewLine + dgvDeclarations.SelectedRows[0].Cells["Declaration"].Value.ToString();
            DialogResult svar = MessageBox.Show(msg, "SPØRGSMÅL", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            return svar;
        }
        /// <summary>
        /// Handles deletion of Norwegian FANDeclaration and NAFalsDagbok records
        /// </summary>
        /// <param name="hailMessageRecord">a Record from the Norwegian logbook. For clarity: a Record element</param>
        private void HandleDeletionOfNorwegianHailMessage(XElement hailMessageRecord, XNamespace ns)
        {
            // First() throws InvalidOperationException when the record has no Status or
            // HailMessageType element.
            string status = hailMessageRecord.Descendants(ns + "Status").First().Value;
            string hailMessageType = hailMessageRecord.Descendants(ns + "HailMessageType").First().Value;
            switch (hailMessageType)
            {
                case "FAN":
                    bool hasCatchAreaName = hailMessageRecord.Descendants(ns + "CatchAreaName").Any();
                    // Without a CatchAreaName only this record goes; no linked records are removed
                    // and sequence numbers are left as they are.
                    if (!hasCatchAreaName)
                    {
                        RemoveRecordFromLogbookXml(_currentlogbook, hailMessageRecord);
                        break;
                    }
                    // When the declared CatchAreaName is "3AN", or the NationCode is one of the Norwegian EcoZones,
                    // the record and its linked records are deleted.

                    string area = hailMessageRecord.Descendants(ns + "CatchAreaName").First().Value;
                    string nation = hailMessageRecord.Descendants(ns + "NationCode").First().Value;
                    // In any other FAN case the record stays in the logbook unchanged.
                    if (area == "3AN" || Globals.NorwegianEcoZones.Contains(nation))
                    {
                        RemoveRecordsInLinkedList(_currentlogbook, hailMessageRecord);
                    }
                    break;
                case "AFS":
                case "ANK":
                case "KPO":
                    // An accepted record is kept and a Delete copy is appended, linked both ways:
                    // the original gets ReplacedBySequenceNo and the copy gets ReplacesSequenceNo.
                    if (status == "OK") // Record has been received by the recpient country
                    {
                        // Insert a record which is the same as the original record, but with "Delete"
                        string newSequenceNo = LogbookXmlHelper.GetNextSequenceNo().ToString();
                        string oldSequenceNo = hailMessageRecord.Descendants(ns + "SequenceNo").First().Value;
                        XElement newRecord = GetNewNorwegianDeleteRecord(hailMessageRecord, oldSequenceNo, newSequenceNo, ns);
                        hailMessageRecord.Add(new XElement(ns + "ReplacedBySequenceNo", newSequenceNo));
                        _currentlogbook.Add(newRecord);
                        break;
                    }
                    if (status == "Inserted") { // Hasn't been received by MyEL connector yet
                        // Can simply remove it from the logbook, and re-adjust sequencenos
                        RemoveRecordFromLogbookXml(_currentlogbook, hailMessageRecord);
                        LogbookXmlHelper.AdjustAllSequenceNos(_currentlogbook);
                        break;
                    }
                    // Any status other than OK or Inserted leaves the record as it is.
                    break;
                default:
                    // Other types are removed without adjusting sequence numbers.
                    RemoveRecordFromLogbookXml(_currentlogbook, hailMessageRecord);
                    break;
            }
        }
        /// <summary>
        /// Returns a copy of the record, but with Operation changed to "Delete"
        /// </summary>
        private XElement GetNewNorwegianDeleteRecord(XElement oldRecord, string oldSequenceNo, string newSequenceNo, XNamespace ns)
        {
            XElement oldHailMessage = oldRecord.Descendants(ns + "HailMessage").First();
            XElement hailMessage = GetCopyOfHailMessage(oldHailMessage, ns); // Because oldHailMessage.ToString() may not always return a copy.
            // Only the first Operation element is changed; First() throws if the message has none.
            hailMessage.Descendants(ns + "Operation").First().Value = "Delete";
            var newRecord = new XElement(ns + "Record");
            newRecord.Add(new XElement(ns + "SequenceNo", newSequenceNo));
            // Status Inserted lets a later delete of this copy, before it is sent, remove it
            // outright rather than append yet another record.
            newRecord.Add(new XElement(ns + "Status", "Inserted"));
            // RemoveRecordFromLogbookXml reads this to clear the original's ReplacedBySequenceNo
            // when the copy is removed.
            newRecord.Add(new XElement(ns + "ReplacesSequenceNo", oldSequenceNo));
            newRecord.Add(hailMessage);
            return newRecord;
        }
        /// <summary>
        /// Returns a copy of the element.
        /// </summary>
        /// <returns>an XElement named ns+"HailMessage"</returns>
        private XElement GetCopyOfHailMessage(XElement hailMessage, XNamespace ns)
        {
            // Parsing the serialized text yields a detached deep copy, so editing it cannot touch
            // the logbook.
            XElement copy = XElement.Parse(hailMessage.ToString());
            // Only child elements are carried into the new HailMessage; attributes and text
            // directly on the original are dropped.
            var newMessage = new XElement(ns + "HailMessage", copy.Elements());
            return newMessage;
        }
        /// <summary>
        /// Handles deletion of NEAFC XCT, XCE, XCX and XPT records
        /// </summary>
        /// <param name="hailMessageRecord">a Record from the NAfalsdagbok. For clarity: a Record element</param>
        private void HandleDeletionOfNEAFCHailMessage(XElement hailMessageRecord, XNamespace ns)
        {
            // First() throws InvalidOperationException when the record has no Status or
            // HailMessageType element.
            string status = hailMessageRecord.Descendants(ns + "Status").First().Value;
            string hailMessageType = hailMessageRecord.Descendants(ns + "HailMessageType").First().Value;
            switch (hailMessageType)
            {
                case "XCT":
                    // XCT removes the record and its neighbours whatever its status.
                    RemoveRecordsInLinkedList(_currentlogbook, hailMessageRecord);
                    break;
                case "XCE":
                case "XCX":
                case "XPT":
                    if (status == "OK")
                    {
                        DateTime CreationDateTime = DateTime.Now;
                        XElement CreationDateTimeElement = LogbookXmlHelper.createDateTimeByName(CreationDateTime, "CreationDateTime");
                        // The cancel record carries only type XCN, ForwardNation XNE and a
                        // creation time, not the cancelled message; new
                        // XElement(CreationDateTimeElement) adds a copy of the helper's element.
                        XElement newRecord = new XElement(ns + "Record",
                                new XElement(ns + "SequenceNo",  LogbookXmlHelper.GetNextSequenceNo()),
                                new XElement(ns + "Status", "Inserted"),
                                new XElement(ns + "ReplacesSequenceNo", hailMessageRecord.Descendants(ns + "SequenceNo").First().Value),
                                new XElement(ns + "HailMessage",
                                    new XElement(ns + "HailMessageType", "XCN"),
                                    new XElement(ns + "ForwardNation", "XNE"),
                                    new XElement(CreationDateTimeElement))
                                );
                        // Clearing any earlier ReplacedBySequenceNo keeps exactly one link,
                        // pointing at the newest cancel record.
                        hailMessageRecord.Descendants(ns + "ReplacedBySequenceNo").Remove();
                        // The number is read back from newRecord because GetNextSequenceNo was
                        // called only once, inside the constructor.
                        hailMessageRecord.Add(new XElement(ns + "ReplacedBySequenceNo", newRecord.Descendants(ns + "SequenceNo").First().Value));
                        _currentlogbook.Add(newRecord);
                        break;
                    }
                    if (status == "Inserted") { // Hasn't been received by MyEL connector yet
                        // Can simply remove it from the logbook, and re-adjust sequencenos
                        RemoveRecordFromLogbookXml(_currentlogbook, hailMessageRecord);
                        LogbookXmlHelper.AdjustAllSequenceNos(_currentlogbook);
                    }
                    break;
                // Removing an XCN also clears ReplacedBySequenceNo on the record it cancelled,
                // through its ReplacesSequenceNo.
                case "XCN": 
                    // Can simply remove it from the logbook, and re-adjust sequencenos
                    RemoveRecordFromLogbookXml(_currentlogbook, hailMessageRecord);
                    LogbookXmlHelper.AdjustAllSequenceNos(_currentlogbook);
                    break;
                default:
                    // Other types are ignored and nothing is deleted.
                    break;
            }
        }
        /// <summary>
        /// Remove all records in a linked list starting from the record that is being deleted
        /// backwards and forwards. Used for FAN and XCT records to remove the FishingBehaviour Start/End.
        /// OBS: must use Value rather than XElement for seqNo.
        /// </summary>
        /// <param name="main">The entire logbook</param>
        /// <param name="rec">The message to delete</param>
        private void RemoveRecordsInLinkedList(XElement main, XElement rec)
        {
            // rec must use this namespace, otherwise First() below throws.
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            // Convert.ToInt32 throws FormatException for a non-numeric SequenceNo.
            int seqNo = Convert.ToInt32(rec.Descendants(ns + "SequenceNo").First().Value);
            Boolean found = false;
            // Neighbours are found by number, so this relies on the linked records having
            // consecutive sequence numbers. Example: deleting 10 checks 11 for ShiftOfPartner, 9
            // for Catch, 8 for FishingGear and 7 for ShiftOfPartner.
            XElement tmp = LogbookXmlHelper.FindRecordPlain(main, (seqNo+1).ToString());
            if (tmp != null)
            {
                if (LogbookXmlHelper.ContainsElement(tmp, "ShiftOfPartner")) RemoveRecordFromLogbookXml(main, tmp);
            }
            tmp = LogbookXmlHelper.FindRecordPlain(main, (seqNo - 1).ToString());
            if (tmp != null)
            {
                if (LogbookXmlHelper.ContainsElement(tmp, "Catch")) RemoveRecordFromLogbookXml(main, tmp);
            }
            tmp = LogbookXmlHelper.FindRecordPlain(main, (seqNo - 2).ToString());
            if (tmp != null)
            {
                // A FishingGear record with a Departure ancestor is kept.
                if (LogbookXmlHelper.ContainsElement(tmp, "FishingGear") && !LogbookXmlHelper.HasAncestorByName(tmp, "Departure"))
                {
                    RemoveRecordFromLogbookXml(main, tmp);
                    found = true;
                }
            }
            tmp = LogbookXmlHelper.FindRecordPlain(main, (seqNo - 3).ToString());
            if (tmp != null)
            {
                // The record three back is removed only when the FishingGear record two back was
                // removed.
                if (LogbookXmlHelper.ContainsElement(tmp, "ShiftOfPartner") & found) RemoveRecordFromLogbookXml(main, tmp);
            }
            // Nothing is renumbered here, so gaps remain where records were removed.
            RemoveRecordFromLogbookXml(main, rec);
        }

        /// <summary>
        /// Remove a record from the logbook xml file, if the record replaced another,
        /// unset the link to the replaced record.
        /// </summary>
        /// <param name="main"></param>
        /// <param name="rec"></param>
        private static void RemoveRecordFromLogbookXml(XElement main, XElement rec)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            // Unset the link in the edited record (the one that replaced the deleted record, if it exists)
            // For example: JogtDagbok may have edited an existing record. when downloaded to the CommEngine
            // logbook, there will be two records: the original record and the edited record (with a link, or pointer, to the original record)
            // when deleting the edited record, first make sure to remove this link from the original record (that's what this code does)
            // But also note that no checks are done to confirm that the sequence being deleted is at the end of the linked list.
            if (rec != null)
                if (rec.Descendants(ns + "ReplacesSequenceNo").Any())
                {
                    // The search below calls First() on every Record, so each Record in main needs
                    // a SequenceNo.
                    string originalNo = rec.Descendants(ns + "ReplacesSequenceNo").First().Value;
                    // originalRec/originalNo is the record that the one being deleted replaced:
                    var originalRec = main.Descendants(ns + "Record").
                                    Where(r => r.Descendants(ns + "SequenceNo").First().Value == originalNo).
                                    FirstOrDefault();
                    // If the replaced record is no longer in the logbook, the record is just
                    // removed.
                    if (originalRec != null)
                    {
                        // Then remove the link to the deleted record:
                        originalRec.Descendants(ns + "ReplacedBySequenceNo").Remove();
                    }
                }

            // Now delete the record
            rec.Remove();
        }

        /// <summary>
        /// Opdaterer statusbjælken.
        /// </summary>

        private void StatusTimer_Tick(object sender, EventArgs e)
        {
            FormSupport.Dp("Opdaterer status");
            UpdateStatusbar();
        }

        /// <summary>
        /// Læser status på API, Internet, satcom og CommEngine og opdaterer statusbaren.
        /// </summary>
        private void UpdateStatusbar()
        {
            // ---- API kørt ---
            ucStatus1.SetStatusApi(Listener.IsRunning()); // Er API kørt

            // ---- Internet kørt  
            ucStatus1.SetStatusInternet(IsInternetRunning());

            // ---- Satcom status
            ucStatus1.SetStatusSatCom(SatComStatus());

            // ---- CE (processerer netbeskeder)
            bool ceRunning = Piping.IsCEServiceRunning();
            ucStatus1.SetStatusCE(ceRunning);
            // This runs after SatComStatus, so the CommEngine result overwrites the btnSend.Tag
            // that SatComStatus set.
            if (ceRunning)
            {
                btnSend.Tag = "OK";
                // btnSendHuskBackColor restores the button's normal colour after an error.
                btnSend.BackColor = btnSendHuskBackColor;
                toolTip1.SetToolTip(btnSend, "");
            }
            else
            {
                btnSend.Tag = "FEJL";
                btnSend.BackColor = Color.LightCoral;
                toolTip1.SetToolTip(btnSend, "CommEngine er nede");
            }
        }
        /// <summary>
        /// Kontrollerer områdeskift ud fra seneste position.
        /// </summary>

        private void AreaChangeTimer_Tick(object sender, EventArgs e)
        {
            FormSupport.Dp("Opdaterer areachange");
            // LastLatitude and LastLongitude change only while the satcom driver runs, so this
            // uses the last position SatComStatus stored.
            ucAreaChange1.CheckAreaChange(LastLatitude, LastLongitude);
        }

        /// <summary>
        /// Er der tilsluttet Internet?
        /// </summary>
        /// <returns></returns>
        public static bool IsInternetRunning()
        {
            try
            {
                // Pinging by host name means a failed name lookup also throws and counts as
                // offline.
                string url = "google.com";

                byte[] buffer = new byte[32];
                // Send is synchronous, so the caller waits up to this many milliseconds per check.
                int timeout = 1000;
                System.Net.NetworkInformation.PingOptions pingOptions = new System.Net.NetworkInformation.PingOptions();
                System.Net.NetworkInformation.Ping pingSender = new System.Net.NetworkInformation.Ping();
                System.Net.NetworkInformation.PingReply reply = pingSender.Send(url, timeout, buffer, pingOptions);
                return (reply.Status == System.Net.NetworkInformation.IPStatus.Success);
            }
            catch (Exception)
            {
                // Any exception is treated as no connection.
                return false;
            }
        }

        /// <summary>
        /// Sat-communication status.
        /// Checks if the satcom driver is running,
        /// then reads the status and position from the status file.
        /// </summary>
        /// <returns></returns>
        private int SatComStatus()
        {
            DateTime SignalDateTime = DateTime.MinValue;
            TimeSpan TimeDifference;
            int res = 0;
            // 999 lies outside any valid latitude or longitude.
            decimal SignalLatitude = 999;
            decimal SignalLongitude = 999;
            bool SatComRunning = false;
            // Get a list of all running processes
            Process[] AllProcesses = Process.GetProcesses();

            // Look for the satcom driver among the running processes
            foreach (Process NextProcess in AllProcesses)
            {
                // ProcessName has no .exe extension and is lowercased here, so
                // Globals.SatComDriverName must be lower case without the extension to match.
                try { SatComRunning = NextProcess.ProcessName.ToLower() == Globals.SatComDriverName; }
                catch (InvalidOperationException) { } // the process ended meanwhile
                if (SatComRunning)
                {
                    break;
                }
            }

            if (SatComRunning)
            {
                GpsListSupport GPS = new GpsListSupport();
                GPS.GetSatComStatus(ref SignalDateTime, ref res, ref SignalLatitude, ref SignalLongitude, "status.txt");

                LastLatitude = SignalLatitude;
                LastLongitude = SignalLongitude;
                LastDateTime = SignalDateTime;

                btnSend.Tag = "OK";
                // The signal counts as stale once it is more than 30 minutes old. Example: signal
                // at 12:00, now 12:31 gives +1 minute and res becomes 6; now 12:20 gives -10 and
                // res is kept. A SignalDateTime left at DateTime.MinValue always gives 6.
                TimeDifference = DateTime.Now - LastDateTime.AddMinutes(30);
                if (TimeDifference.TotalMinutes > 0) res = 6;
            }
            else
            {
                // When the driver is not found the status file is not read and the last stored
                // position is kept.
                res = 7;
                btnSend.Tag = "FEJL";
            }

            return res;
        }
        /// <summary>
        /// This is pseudo callback that updates the message status on the UI thread.
        /// </summary>
        private void UpdateMailStatus()
        {
            var delegateUpdateBeskedStatus = new delegateUpdateBeskedStatus(DelegateUpdateBeskedStatus);
            // BeginInvoke queues the update and returns at once, so the status may not yet be
            // updated when this method returns.
            if (ucStatus1.InvokeRequired) BeginInvoke(delegateUpdateBeskedStatus);
            else DelegateUpdateBeskedStatus();
        }

        /// <summary>
        /// Vis beskedvinduet
        /// </summary>

        private void YouHaveUnreadMessages(object sender, EventArgs e)
        {
            ShowMessageWindow();
            // The mail indicator is cleared even when the message window was already open.
            ucStatus1.SetStatusMail(false);
        }

        /// <summary>
        /// Vis beskedvinduet
        /// </summary>

        private void ShowMessageWindow()
        {
            var results = FormSupport.WindowIsOpen("frmMessage");
            bool IsOpen = results.Item2;
            // Only one frmMessage is shown at a time; Item2 of the result tells whether one is
            // open.
            if (IsOpen) return;
            // Show is modeless, so this returns while the window stays open.
            Form frmMessage = new frmMessage(SQL, this);
            frmMessage.Show();
        }
    }
}
