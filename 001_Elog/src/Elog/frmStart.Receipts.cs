/*
 * Applies each message handed to ProcessElogReceiptMessage, branching on the message type read
 * from its XML. Receipts mark matching records as acknowledged, either in a landing-declaration
 * draft or in the current logbook XML, which is then reordered and saved. On a final delivery the
 * logbook is also archived, the database updated, the working file deleted and the grid reset.
 * Error messages can put one record back to "Inserted" and warn the user; other types refresh
 * reference data, store GPS positions, start the status timer or show notices. Work from other
 * threads reaches controls through BeginInvoke and the Delegate* methods, and the fields
 * _currentlogbook, tripId, btnSendTag and LerkPageNo carry state between these methods.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml.Linq;
using Microsoft.VisualBasic;
using Elog.Classes;
using ElogSupport.Services;
using ElogSupport.Services.Utility.Src;
using Elog.Interfaces;

namespace Elog
{
    public partial class frmStart : Form
    {

        #region ProcessXmlReceiptMessage
        /// <summary>
        /// Runs in two phases. The first switch applies the message. The second, skipped when a
        /// final delivery was just completed, redraws the declarations grid and re-enables Send
        /// after RCP and ERR.
        /// </summary>
        private async void ProcessElogReceiptMessage(XDocument receipt_xml)
        {
            // The message type is awaited first because every branch below depends on it.
            CommMsgType msgType = await XOperations.RetrieveMsgType(receipt_xml);

            // Collects the text for the message boxes and toast shown by the branches below.
            string t = "";
            // Set only in the RCP branch, when a matched logbook record carries a FinalDelivery
            // element. Once true it stays true, and it stops the second phase from redrawing the
            // grid, because the final-delivery path resets the UI itself.
            bool finalDelivery = false;
            // Logbook and receipt elements are looked up in this namespace. The envelope fields
            // ID, Extra1 and Data are read without a namespace.
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            switch (msgType)
                {
                    case CommMsgType.RCP:

                        // Send is disabled before the logbook file is reloaded and changed, so the
                        // user cannot start another send while this receipt is being applied.
                        DisableSendButton();

                        SaveReceiptIfNotPROD(receipt_xml);

                        // Reloads the logbook from disk. The result can be null; the
                        // landing-declaration check still runs in that case, and the branch stops
                        // right after it.
                        _currentlogbook = Classes.LogbookXmlHelper.Connect();

                        // return True if receipt was found to be Landingsdeklaration and we received as receipt for this
                        var landingsErklaeringFound = HandleLerkIfReceiptMatchesOne(receipt_xml, ns);

                        // If receipt was found to be Landingsdeklaration and we received as receipt for this, we retrun, no more ajustments needed
                        if (landingsErklaeringFound)
                        {
                            // This return skips the shared grid refresh and Send re-enabling at
                            // the end, so Send has to be enabled here.
                            EnableSendButton();
                            return;
                        }

                        // No final delivery will return here
                        if (_currentlogbook == null) return;

                        // Prevent lock of same file from other threads
                        System.Threading.Thread.Sleep(1000);

                        #region **** final delivery (adjust if page number is expanded) ****
                        // An envelope ID of "0" takes the renumbering path. The receipt's PageNo
                        // replaces the logbook's, the trip id is rebuilt, the record with
                        // SequenceNo 0 gets the receipt's UUID, and that record's catch lines are
                        // deleted from the onboard catch table.
                        if (((XElement)receipt_xml.Descendants("ID").First()).Value == "0")
                        {
                            //    ***************************
                            //    * - - != F I N A L ! != - - *
                            //    ***************************

                            // Get new PageNo (from receipt). 
                            _currentlogbook.Descendants(ns + "PageNo").First().Value = receipt_xml.Descendants(ns + "PageNo").First().Value;

                            // Adjust field with page number. If page number is expanded they shall be adjusted here
                            this.tripId = _currentlogbook.Descendants(ns + "UncefactTripId").First().Value;
                            // Keeps everything before the last hyphen and appends the new page
                            // number. For example, "XYZ-17-5" with receipt PageNo 8 becomes
                            // "XYZ-17-8". The trip id must contain a hyphen, or Substring throws.
                            this.tripId = this.tripId.Substring(0, this.tripId.LastIndexOf("-")) + "-" + receipt_xml.Descendants(ns + "PageNo").First().Value;
                            // Written back so that the saved file and the header label show the
                            // same trip id.
                            _currentlogbook.Descendants(ns + "UncefactTripId").First().Value = this.tripId;

                            // Update UI Header in Declaration overview
                            delegateUpdatelbDeclHeaderText myDeclHeaderDelegate = new delegateUpdatelbDeclHeaderText(DelegateUpdatelbDeclHeaderText);
                            // The posted delegate reads this.tripId when it runs, so tripId must
                            // already be set at this point, as it is above.
                            if (lbDeclHeader.InvokeRequired) BeginInvoke(myDeclHeaderDelegate);
                            else Classes.DeclarationGridHandler.UpdatelbDeclHeaderText(this.tripId, this);

                            //Add UUID to crrent 'Unit'
                            var record = _currentlogbook.Descendants(ns + "Record").Where(r => r.Descendants(ns + "SequenceNo").First().Value == "0").First();
                            // The UUID is optional in the receipt and is added only when present.
                            if (receipt_xml.Descendants(ns + "UUID").Any())
                                record.Add(new XElement(ns + "UUID", receipt_xml.Descendants(ns + "UUID").First().Value));
                            #endregion

                            #region #### Delete only the original LeroCod ####
                            // Delete all Catch records so we are only left with Departure and Status.
                            // This logbook is finished but not yet complete we expect a receipt 
                            // from the server that no problem is at sea. When receipt is received 
                            // this gets updated back 

                            // find the logbooks Detail units so we know what to remove from online Catch
                            var dc = _currentlogbook.Descendants(ns + "Record").Where(r => r.Descendants(ns + "SequenceNo").First().Value == "0").Select(c => c.Descendants(ns + "DetailCollection")).First().ToList();

                            // Each DetailCollection of record 0 names one onboard catch row by
                            // page, catch area, nation code, species and weight, and that row is
                            // deleted. First() throws if any of these elements is missing.
                            foreach (var detail in dc)
                            {
                                string pageNo = "";
                                string farvand = "";
                                string eez = "";
                                string art = "";

                                pageNo = detail.Descendants(ns + "PageNo").First().Value;
                                farvand = detail.Descendants(ns + "CatchAreaName").First().Value;
                                eez = detail.Descendants(ns + "NationCode").First().Value;
                                art = detail.Descendants(ns + "SpeciesCode").First().Value;
                                // Parsed with en-US so "." is always the decimal point. For
                                // example, "12.5" gives 12.5, whereas under a culture that uses
                                // "." for grouping it would give 125.
                                decimal kg = Convert.ToDecimal(detail.Descendants(ns + "Weight").First().Value, new CultureInfo("en-US"));
                                SQL.DeleteOnboardCatchbyFinalDelivery(pageNo, farvand, eez, art, kg);
                            }
                            #endregion
                        }

                        #region #### Update status Fra 'LogBookXmlHelper.LogbookVaerdierToDS' ####
                        // The Status of the record holding Departure chooses the update. If it is
                        // not yet OK, only the departure acknowledgement is recorded; otherwise
                        // every record named in the receipt is updated.
                        XElement rec = _currentlogbook.Descendants(ns + "Departure").First().Parent;
                        /* ############ 
                       * Ændret fra kun at lade status stå OK ifm. Departure, men nu at have OK ifm alle elementer, da vi skal kunne indsende logbog efter landing.
                       * ############ */
                        if (rec.Descendants(ns + "Status").First().Value != "OK")
                        {
                            // AcknowledgeCode and ReceivedDateTime are added only when absent, so
                            // a repeated departure receipt does not add them twice.
                            if (!_currentlogbook.Descendants(ns + "Departure").First().Parent.Descendants(ns + "AcknowledgeCode").Any())
                                _currentlogbook.Descendants(ns + "Departure").First().Parent.Add(new XElement(ns + "AcknowledgeCode", receipt_xml.Descendants(ns + "AcknowledgeCode").First().Value));
                            var dateStuff = receipt_xml.Descendants(ns + "ReceivedDateTime").Nodes().ToArray();
                            if (!_currentlogbook.Descendants(ns + "Departure").First().Parent.Descendants(ns + "ReceivedDateTime").Any())
                                _currentlogbook.Descendants(ns + "Departure").First().Parent.Add(new XElement(ns + "ReceivedDateTime", receipt_xml.Descendants(ns + "ReceivedDateTime").Nodes().ToArray()));
                            // Sets the first Status element in document order to OK.
                            _currentlogbook.Descendants(ns + "Status").First().Value = "OK";
                        }
                        #endregion

                        #region Ændret fra kun at lade status stå OK ifm. Departure, men nu at have OK ifm alle elementer, da vi skal kunne indsende logbog efter landing.
                        else
                        {
                            // Each Record in the receipt is matched to a logbook record by
                            // SequenceNo. Receipt records with no match are not changed here.
                            var listen = receipt_xml.Descendants(ns + "Record").ToList();

                            XNode[] dateStuff = null;
                            foreach (var unit in listen)
                            {
                                Thread.Sleep(20);
                                String seqno = unit.Descendants(ns + "SequenceNo").First().Value;

                                if (_currentlogbook.Descendants(ns + "Record").Where(i => i.Descendants(ns + "SequenceNo").First().Value == seqno).Any())
                                {
                                    var item = _currentlogbook.Descendants(ns + "Record").Where(i => i.Descendants(ns + "SequenceNo").First().Value == seqno).First();
                                    item.Descendants(ns + "Status").First().Value = "OK";
                                    // Any matched record with a FinalDelivery element switches on
                                    // the final-delivery step after saving.
                                    if (item.Descendants(ns + "FinalDelivery").Any()) finalDelivery = true; // Last record will set this to true
                                    // The old AcknowledgeCode and UUID are removed first, so a
                                    // resent receipt replaces these values rather than stacking
                                    // them.
                                    if (item.Descendants(ns + "AcknowledgeCode").Any()) item.Descendants(ns + "AcknowledgeCode").Remove();
                                    if (item.Descendants(ns + "UUID").Any()) item.Descendants(ns + "UUID").Remove();
                                    // The timestamp comes from the whole receipt, not from this
                                    // unit. The child nodes of its ReceivedDateTime elements are
                                    // copied into a new element on the record.
                                    dateStuff = receipt_xml.Descendants(ns + "ReceivedDateTime").Nodes().ToArray();
                                    item.Add(new XElement(ns + "ReceivedDateTime", dateStuff));
                                    item.Add(new XElement(ns + "AcknowledgeCode", unit.Descendants(ns + "AcknowledgeCode").First().Value));
                                    if (unit.Descendants(ns + "UUID").Any())
                                        item.Add(new XElement(ns + "UUID", unit.Descendants(ns + "UUID").First().Value));
                                }

                                // Add Ack's from 'unknown' (<ExternalAcknowledgeCollection>)
                                if (unit.Descendants(ns + "ExternalAcknowledgeCollection").Any())
                                {
                                    // Round-tripping through int normalises the number, so "07" is
                                    // compared as "7". A non-numeric value makes Convert.ToInt32
                                    // throw.
                                    int sno = Convert.ToInt32(unit.Descendants(ns + "SequenceNo").First().Value);
                                    if (_currentlogbook.Descendants(ns + "Record").Where(i => i.Descendants(ns + "SequenceNo").First().Value == sno.ToString()).Any())
                                    {
                                        // LINQ to XML clones an element that already has a parent
                                        // when it is added, so the receipt keeps its own copy.
                                        _currentlogbook.Descendants(ns + "Record").Where(i => i.Descendants(ns + "SequenceNo").First().Value == sno.ToString()).First().Add(unit.Descendants(ns + "ExternalAcknowledgeCollection").First());
                                    }

                                }


                            }
                        }
                        #endregion
                        // All updates above pushes this out of order, so we force order here after all is added and updated..
                        Classes.LogbookXmlHelper.ArrangeInOrder(_currentlogbook, "ElectronicLogbook", new[] { "PageNo", "UncefactTripId" });
                        // Saved before the final-delivery step reads PageNo and copies the file,
                        // so the working file and the archived copy both hold the acknowledged
                        // state.
                        Classes.LogbookXmlHelper.SaveLogBookXml(_currentlogbook);

                        // Final delivery?
                        if (finalDelivery)
                        {
                            // Processes pending window messages, including queued BeginInvoke
                            // calls, before the database update.
                            Application.DoEvents();
                            // This is the page number after any renumbering above. It keys both
                            // the database update and the archive filename.
                            string logBldNo = _currentlogbook.Descendants(ns + "PageNo").First().Value;
                            SQL.UpdateFinishedLogBooks(logBldNo, _currentlogbook);

                            delegateClearlbDeclHeaderText myDeclHeaderDelegateNo2 = new delegateClearlbDeclHeaderText(DelegateClearlbDeclHeaderText);
                            if (lbDeclHeader.InvokeRequired) BeginInvoke(myDeclHeaderDelegateNo2);
                            else Classes.DeclarationGridHandler.ClearlbDeclHeaderText(this);

                            // We need to save this self contained xml so we can work with the 
                            // Catch table in the app
                            string filename = FormSupport.GetFinalDeliveryLogbookFilename(logBldNo);
                            // The archive copy must be written before DeleteLogBookXml removes the
                            // working file. Reversing the two would lose the logbook.
                            Classes.LogbookXmlHelper.SaveLogBookXmlAs(filename, _currentlogbook);

                            // Final...
                            t = "Logbog er indsendt og afsluttet.";
                            #region When we need a landingsdeklaration
                            // The landing-declaration reminder is appended only when the logbook's
                            // activity allows one.
                            if (Classes.LogbookXmlHelper.AktivitetLerkTilladt(_currentlogbook))
                            {
                                t += Environment.NewLine + "HUSK at lave landingserklæring.";
                            }
                            #endregion

                            // Slet elog.xml.
                            Classes.LogbookXmlHelper.DeleteLogBookXml();

                            // Udover delegate til at fremtvinge setup i grid, else statement til normal UI thread
                            if (dgvCatch.InvokeRequired) BeginInvoke(new delegateSetupCurrentLogbook(runSetupCurrentLogbook));
                            else SetupCurrentLogbook();

                            // Shown only after the grid setup has been run or posted.
                            _ = MessageBox.Show(t, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                            eLog_Dummy_Client.PipingCommunication.Piping.CheckForDataUpdate(10000,false);
                        }

                        // Every RCP that gets this far resets the ERR 1010 counter kept in
                        // btnSendTag.
                        btnSendTag = "";
                        break;
                    case CommMsgType.ERR:

                        DisableSendButton();

                        SaveReceiptIfNotPROD(receipt_xml);

                        _currentlogbook = Classes.LogbookXmlHelper.Connect();


                        // For ERR messages, Extra1 carries the error code and ID the SequenceNo of
                        // the affected record.
                        string ErrorCode = receipt_xml.Descendants("Extra1").First().Value.ToString();
                        String SeqNo = receipt_xml.Descendants("ID").First().Value.ToString();

                        switch (ErrorCode)
                        {
                            // Code 1000 and unknown codes change nothing more; the grid refresh in
                            // the second phase still runs.
                            case ("1000"):
                                break;
                            case ("1010"):
                                XElement myrec = null;
                                if (_currentlogbook.Descendants(ns + "Record").Where(r => r.Descendants(ns + "SequenceNo").First().Value == SeqNo).Any())
                                {
                                    myrec = _currentlogbook.Descendants(ns + "Record").Where(r => r.Descendants(ns + "SequenceNo").First().Value == SeqNo).First();
                                    // The matching record's Status goes back to "Inserted". The
                                    // logbook is saved only when such a record exists.
                                    myrec.Descendants(ns + "Status").First().Value = "Inserted";
                                    Classes.LogbookXmlHelper.SaveLogBookXml(_currentlogbook);
                                }

                                // Appends one "x" per 1010 error, and only the first since the
                                // last receipt shows the warning. For example, two errors in a row
                                // give "x" and then "xx", so only the first one warns.
                                btnSendTag += "x";
                                if (btnSendTag == "x")
                                {
                                    t = "Der er opstået en fejl, tryk venligst på Send igen."
                                        + Environment.NewLine + "Hvis fejlen blive ved med at opstå, kontakt FMC.";
                                    _ = MessageBox.Show(t, "Bemærk!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                                break;
                            case ("1050"):
                                // Code 1050 only shows a notice about available updates; no
                                // logbook data changes.
                                t = "Der er en eller flere opdateringer tilgængelige."
                                    + Environment.NewLine + "Du skal tilslutte din pc til internettet og genstarte elog for at hente opdateringer.";
                                _ = MessageBox.Show(t, "Bemærk!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            default:
                                break;
                        }
                        break;
                    case CommMsgType.DATA_UPDATES_DOWNLOADED:
                        OpdaterReferenceData();
                        break;
                    case CommMsgType.MsgTypeCheckDataImportComplete:
                        regbase.SetDatabaseTjek();
                        break;

                case CommMsgType.TST:                   
                    MessageBox.Show("Testbesked modtaget fra FMC", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case CommMsgType.MinuteStatus:
                        // The Data element holds one GpsData as JSON. A position whose ts is
                        // DateTime.MinValue, the default for a DateTime, is not stored.
                        ElogSupport.Services.Utility.GpsData obj = Newtonsoft.Json.JsonConvert.DeserializeObject<ElogSupport.Services.Utility.GpsData>(receipt_xml.Descendants("Data").First().Value);
                        if (obj.ts != DateTime.MinValue)
                            SQL.SynchronizePosition(obj);
                    break;
                case CommMsgType.PositionData:
                        // Data holds a JSON array of GpsData, and each item is filtered by ts in
                        // the same way.
                        List<ElogSupport.Services.Utility.GpsData> multi_obj = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ElogSupport.Services.Utility.GpsData>>(receipt_xml.Descendants("Data").First().Value);
                        foreach (ElogSupport.Services.Utility.GpsData item in multi_obj)
                        {
                            if (item.ts != DateTime.MinValue)
                                SQL.SynchronizePosition(item);
                        }
                    break;
                case CommMsgType.PIN:
                        try
                        {
                            // Any parse failure falls back to 2500. This includes non-numeric text
                            // and values above 32767, so "40000" gives 2500. The status timer is
                            // started in every case.
                            PingTimeout = Convert.ToInt16(receipt_xml.Descendants("ID").First().Value);
                        } catch (Exception)
                        {
                            PingTimeout = 2500;
                        }
                        StatusTimer.Enabled = true;
                    break;
                case CommMsgType.DATA_UPDATE:
                        int datacount = 0;
                        // The number of semicolons in ID chooses the wait text: under 11 gives
                        // "lidt tid", 11 to 24 gives "noget tid", and 25 or more gives "længere
                        // tid". For example, "a;b;c" has 2 semicolons, and an empty ID counts as
                        // 0.
                        string data = receipt_xml.Descendants("ID").First().Value.ToString().Trim();
                        if(data != "")
                            datacount = Regex.Matches(data, ";").Count;
                        
                        t = "VENT, DER HENTES DATA - det kan tage ";
                        if (datacount < 11) t += "lidt tid";
                        else if (datacount < 25) t += "noget tid";
                        else t += " længere tid";
                        Toast(t,MsgBoxStyle.Information, 8 );
                    break;

                    #region Missing or unused enum values
                    // These types, and any type not listed, are ignored here.
                    case CommMsgType.MsgTypeInitJoarningSpulning:
                        break;
                    case CommMsgType.MsgTypeReferenceDataUpdateExtra:
                        break;
                    case CommMsgType.MsgTypeInitOnboardDetails:
                        break;
                    case CommMsgType.MsgTypeFinalOnboardDetails:
                        break;
                    case CommMsgType.MsgTypeOnboardCatchDetails:
                        break;
                    case CommMsgType.MsgTypeFinalCatchDeclaration:
                        break;
                    case CommMsgType.MsgTypeEmpty:
                        break;
                    case CommMsgType.MsgMessageReadReceipt:
                        break;
                    case CommMsgType.MsgTypeUnitEdit:
                        break;
                    case CommMsgType.MsgTypeGetBgDate:
                        break;
                    case CommMsgType.MsgTypeGetVersion:
                        break;
                    case CommMsgType.MsgTypeGetClassVersion:
                        break;
                    case CommMsgType.MsgTypeResendOne:
                        break;
                    case CommMsgType.MsgTypeResendAll:
                        break;
                    case CommMsgType.MsgTypeWait:
                        break;
                    default:
                        break;
                    #endregion
            }

            // Runs only when no final delivery happened, because that path has already reset the
            // header and grid.
            if (!finalDelivery)
                switch (msgType)
                {
                    case CommMsgType.RCP:
                    case CommMsgType.ERR:
                    #region Gridupdates and button enabling

                        Thread.Sleep(1000);
                        if (dgvDeclarations.InvokeRequired)
                            BeginInvoke(new delegateDisplayLogbook(DelegateDisplayLogbook));
                        else Classes.DeclarationGridHandler.DisplayLogbook(dgvDeclarations, SQL);
                        
                        // Allow user to interact again when all updates are done
                        EnableSendButton();
                        #endregion
                        break;
                }

        }

        /// <summary>
        /// On the UI thread the button is disabled directly. From another thread the change is
        /// posted, so it may not have happened yet when this method returns.
        /// </summary>
        private void DisableSendButton()
        {
            delegateDisablebtnSend myCleardelegate = new delegateDisablebtnSend(DelegateDisablebtnSend);
            if (btnSend.InvokeRequired)
            {
                this.BeginInvoke(myCleardelegate);
            }
            else
            {
                btnSend.Enabled = false;
            }
        }
        /// <summary>
        /// Mirrors DisableSendButton, using the enabling delegate.
        /// </summary>
        private void EnableSendButton()
        {
            delegateEnablebtnSend myCleardelegate = new delegateEnablebtnSend(DelegateEnablebtnSend);
            if (btnSend.InvokeRequired)
            {
                this.BeginInvoke(myCleardelegate);
            }
            else
            {
                btnSend.Enabled = true;
            }
        }
        #endregion


        #region ProcessLerkReceiptMessage
        /// <summary>
        /// Returns true when the receipt acknowledges a record in a landing-declaration draft file.
        /// Drafts are searched only when the receipt's PageNo differs from the open logbook's. For
        /// example, with open page "12", a receipt for page "9" searches the drafts, while a
        /// receipt for page "12" returns false at once. The first draft with a matching page and
        /// SequenceNo is updated, saved under a new name, deleted at its old path, written to the
        /// database, and its receipt form is shown.
        /// </summary>
        private bool HandleLerkIfReceiptMatchesOne(XDocument receipt_xml, XNamespace ns)
        {
            bool landingsErklaeringFound = false;

            /* CURRENTLY WE REQUIRE A LOGBOOK TO BE OPEN TO REGISTER A LANDINGSERKLÆRING 
             * SO WE CANNOT BE RECEIVING LANDINGSERKLÆRING BACK WITH OUT HAVING AN OPEN LOGBOOK 
             * */
            var currentPageNo = _currentlogbook != null ? _currentlogbook.Descendants(ns + "PageNo").First().Value.ToString() : "";
            // With no logbook open, currentPageNo is "", which passes this test, so drafts are
            // still searched.
            if (currentPageNo != "0")
            {
                var receiptLogbookPageNo = receipt_xml.Descendants(ns + "PageNo").First().Value.ToString();
                if (receiptLogbookPageNo != currentPageNo)
                {
                    // Get all files
                    string[] filePaths = Directory.GetFiles(FolderInfo.CurrentLogBook, "logbookandlandingdraft*.xml");
                    foreach (var path in filePaths)
                    {
                        XElement draft = null;
                        // Draft files are read as ISO-8859-1.
                        using (var reader = new StreamReader(path, Encoding.GetEncoding("iso-8859-1")))
                        {
                            draft = XElement.Load(reader);
                        }

                        // LerkPageNo is set for each draft examined. After a match it holds that
                        // draft's page, which the posted DelegateShowLerkReceipt reads later.
                        LerkPageNo = draft.Descendants(ns + "PageNo").First().Value.ToString();
                        if (receiptLogbookPageNo == LerkPageNo)
                        {
                            XNode[] dateStuff = null;

                            // Only the first SequenceNo in the receipt is used for matching.
                            var seqno = receipt_xml.Descendants(ns + "SequenceNo").First().Value;

                            #region Update reciept data
                            if (draft.Descendants(ns + "Record").Where(i => i.Descendants(ns + "SequenceNo").First().Value == seqno).Any())
                            {
                                var item = draft.Descendants(ns + "Record").Where(i => i.Descendants(ns + "SequenceNo").First().Value == seqno).First();
                                item.Descendants(ns + "Status").First().Value = "OK";
                                if (item.Descendants(ns + "AcknowledgeCode").Any()) item.Descendants(ns + "AcknowledgeCode").Remove();
                                item.Add(new XElement(ns + "AcknowledgeCode", receipt_xml.Descendants(ns + "AcknowledgeCode").First().Value));
                                if (item.Descendants(ns + "UUID").Any()) item.Descendants(ns + "UUID").Remove();
                                if (receipt_xml.Descendants(ns + "UUID").Any())
                                    item.Add(new XElement(ns + "UUID", receipt_xml.Descendants(ns + "UUID").First().Value));

                                dateStuff = receipt_xml.Descendants(ns + "ReceivedDateTime").Nodes().ToArray();
                                item.Add(new XElement(ns + "ReceivedDateTime", dateStuff));


                                // Move logbook to showing folder - and remove landingsdeklaration from draftfolder
                                string newFileName = FormSupport.GetLogbookAndLandingAcknolowkedFilename(path);
                                // The draft is saved under its new name before the original file
                                // is deleted, so a failed save leaves the draft on disk.
                                Classes.LogbookXmlHelper.SaveLogBookXmlAs(newFileName, draft);
                                Classes.LogbookXmlHelper.DeleteLogBookXmlfromFileName(path);

                                SQL.UpdateFinishedLandingDeclaration(LerkPageNo, draft);

                                // Show we should open receipt view here:
                                delegateShowLerkReceipt myDelegate = new delegateShowLerkReceipt(DelegateShowLerkReceipt);
                                
                                if (dgvCatch.InvokeRequired)
                                    BeginInvoke(myDelegate);
                                else
                                    DelegateShowLerkReceipt();

                                landingsErklaeringFound = true;
                                // Stops scanning after the first matching draft.
                                break;
                            } 
                            #endregion

                        }
                    }

                }
            }

            return landingsErklaeringFound;
        }
        #endregion

        #region ProcessMessage
        //data in message box on click
        private void ProcessMessage(Besked besked)
        {
            // The message is stored before the mail indicator is refreshed, so the indicator sees
            // it. The message box is modal.
            SQL.AddNewBesked(besked);
            UpdateMailStatus();
            MessageBox.Show("Der er kommet en ny besked", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        #endregion

        #region Delegates
        public void DelegateUpdateBeskedStatus()
        {
            // The mail indicator shows whether any unread message exists.
            ucStatus1.SetStatusMail(SQL.ExistUnreadBesked());
        }

        public void DelegateDisplayLogbook()
        {
            Classes.DeclarationGridHandler.DisplayLogbook(dgvDeclarations, SQL);
        }
        public void DelegateUpdatelbDeclHeaderText()
        {
            // Reads tripId when the delegate runs, not when it was posted.
            Classes.DeclarationGridHandler.UpdatelbDeclHeaderText(tripId, this);
        }

        public void DelegateClearlbDeclHeaderText()
        {
            Classes.DeclarationGridHandler.ClearlbDeclHeaderText(this);
        }
        #endregion

        #region Button Click Events mm.

        public void DelegateDisablebtnSend()
        {
            // DoEvents lets the new enabled state be painted at once.
            btnSend.Enabled = false;
            Application.DoEvents();
        }
        public void DelegateEnablebtnSend()
        {
            btnSend.Enabled = true;
            Application.DoEvents();
        }
        public void DelegateClickbtnSend()
        {
            FormSupport.Dp("");
            btnSendClick();
        }

        public void DelegateShowLerkReceipt()
        {
            // Uses the page LerkPageNo holds when the delegate runs.
            var f = new frmLandingDeclarationReceipt(LerkPageNo);
            f.Show();
        }

        #endregion

        public async void DelegateSendToRem(string PageNo)
        {
            if (options.RemSendLogbookNo)
            {
                if (options.RemUrl.Trim() != "" && options.RemPort.Trim() != "")
                {

                    string DataToSend = $"<ElectronicLogbookAPI><PageNo>{PageNo}</PageNo></ElectronicLogbookAPI>";

                    try
                    {
                        var client = new System.Net.Http.HttpClient();
                        var adr = "http://" + options.RemUrl + ":" + options.RemPort + "/";
                        var content = new System.Net.Http.StringContent(DataToSend, System.Text.Encoding.UTF8, "text/plain");
                        var response = await client.PutAsync(adr, content);
                        // PutAsync does not throw on an error status code. The user sees the
                        // response summary, which includes the status code, and only transport
                        // failures reach the catch.
                        MessageBox.Show(response.ToString());
                    }
                    catch (Exception ee)
                    {
                        MessageBox.Show(ee.Message.ToString());
                    }

                }
            }
        }

    }
}
