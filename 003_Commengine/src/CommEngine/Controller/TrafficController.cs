/*
 * Routes CommEngine's traffic both ways: client requests leave over CE_WebComm or the satellite
 * path, and land messages are decompressed where needed and passed to CEController. A fragment's
 * logbook records are entered in receipts.json and RecordReceipts before it is sent, and a land
 * receipt marks them received in both, so the two stores follow each record from send to receipt.
 * Where a channel choice is made, ViaInternet makes it; DeCompressed and Records serve both
 * directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using CommEngine.Logging;
using CommEngine.REST_API;
using CommEngine.SatCom;
using CommEngine.Services;
using ElogSupport.Services;
using ElogSupport.Services.Utility.JsonModels;
using ElogSupport.Services.Utility.Src;

namespace CommEngine.Controller
{
    /// <summary>
    /// Routes between CEController (the eLog client side) and the land side: CE_WebComm over the internet,
    /// the Polaris driver (PSOTransmitter, or the outbox through XML_IO) over the satellite.
    /// The channel is the wrapper's Channel tag together with the config's internet/satellite switches.
    /// </summary>
    public class TrafficController
    {
        /// <summary>
        /// One driver instance shared by the satellite sends of text messages, receipt re-requests
        /// and vessel validations.
        /// </summary>
        private static readonly PSOTransmitter transmitter = new PSOTransmitter();

        #region eLog client -> land

        /// <summary>
        /// Records are stored and marked before the send is tried, so an entry exists even when the
        /// send fails and SendingFailed can mark it not sent.
        /// </summary>
        public static async Task SendFragment(XDocument doc)
        {
            foreach ((int seqNo, XElement record) in await Records(doc))
            {
                await JsonService.WriteToJsonFile(new LogbookFragment(seqNo, true, false, record.ToString()), "receipts");
                // The condition picks which task to await: an existing sequence number is set to
                // sent, a new one gets an entry.
                await (await RecordReceipts.DetermineExists(seqNo) ? RecordReceipts.UpdateSent(seqNo) : RecordReceipts.AddEntry(seqNo));
            }

            if (await ViaInternet(doc))
                await CE_WebComm.SendFragment(doc);
            else
                await ViaSatellite(doc, await XOperations.ParseFileNameCustomSimple(CEController.no));
        }

        /// <summary>
        /// Same path as a first send, so existing entries are set to sent again rather than
        /// duplicated.
        /// </summary>
        public static async Task ReSend(XDocument doc)
        {
            await SendFragment(doc);
        }

        /// <summary>
        /// Goes to the outbox under the given name whatever the channel switches say.
        /// </summary>
        public static async Task SendingFailed(XDocument doc, string filename)
        {
            foreach (int seqNo in (await Records(doc)).Keys)
                await RecordReceipts.UpdateNotSent(seqNo);
            await ViaSatellite(doc, filename);
        }

        public static async Task SendViaSatelliteNoCompress(XDocument doc, string filename)
        {
            // Changes the caller's document: the first Channel becomes PS1; First throws if there
            // is none.
            doc.Descendants(GeneralConstants.Channel).First().Value = CommChannelType.PS1.ToString();
            await CEController.SendViaSatelliteNoCompress(doc, filename);
        }

        public static async Task SendTextMessage(XDocument doc)
        {
            if (await ViaInternet(doc))
                await CE_WebComm.SendTransmission(doc);
            else
                await transmitter.TransmitFragment(doc);
        }

        public static async Task RequestCompleteCurrentLogbook(XDocument doc, string filename)
        {
            if (await ViaInternet(doc))
                await CE_WebComm.RequestCompleteCurrentLogbook(doc);
            else
                await SendViaSatelliteNoCompress(doc, filename);
        }

        public static async Task ReRequestReceipts(XDocument doc)
        {
            if (await ViaInternet(doc))
                await CE_WebComm.ReRequestReceipt(doc);
            else
                await transmitter.TransmitFragment(doc);
        }

        public static async Task ValidateVesselInformation(XDocument doc)
        {
            if (await ViaInternet(doc))
                await CE_WebComm.ValidateVesselInformation(doc);
            else
                await transmitter.TransmitFragment(doc);
        }

        /// <summary>
        /// Always over the internet, with no channel check.
        /// </summary>
        public static async Task SendLogFiles()
        {
            await CE_WebComm.SendLogFiles();
        }

        public static async Task RetrievePosDataInterval(XDocument doc)
        {
            await CE_WebComm.RetrievePosDataInterval(doc);
        }

        public static async Task CheckForUpdates(XDocument doc)
        {
            // Any message type other than these three does nothing.
            switch (await XOperations.RetrieveMsgType(doc))
            {
                case CommMsgType.CVQ:
                    await CE_WebComm.CheckForDataUpdates();
                    break;
                case CommMsgType.CNQ:
                    await CE_WebComm.CheckForProgramUpdates();
                    break;
                case CommMsgType.FUQ:
                    await CE_WebComm.CheckForMiscUpdates();
                    break;
            }
        }

        /// <summary>
        /// Data updates are checked before program updates, each awaited in turn.
        /// </summary>
        public static async Task CheckForUpdatesNoDownload(XDocument doc)
        {
            await CE_WebComm.CheckForDataUpdatesNoDownload();
            await CE_WebComm.CheckForProgramUpdatesNoDownload();
        }

        #endregion

        #region land -> eLog client

        public static async Task ReceiptReceived(XDocument doc)
        {
            CommMsgType type = await XOperations.RetrieveMsgType(doc);
            // A local handshake confirmation stops here; nothing is marked or forwarded.
            if (type == CommMsgType.HAND_SHAKE_CONFIRM_LOCAL_RECEPTION_TO_EXT)
                return;

            if (type == CommMsgType.GAL)
            {
                XElement data = doc.Descendants(GeneralConstants.Data).First();
                // A GAL fragment only loses its four-digit dictionary version; it is neither
                // decompressed here nor entered in the receipt stores.
                data.Value = data.Value.Substring(4);
                await CEController.ProcessGALFragment(doc);
                return;
            }

            // DeCompressed changes doc's Data in place; Records then reads a copy of the receipt
            // already decompressed here.
            XDocument receipt = await DeCompressed(doc);
            foreach (int seqNo in (await Records(receipt)).Keys)
            {
                await JsonService.MarkReceiptReceived(seqNo);
                await RecordReceipts.UpdateReceived(seqNo);
            }
            await CEController.ProcessReceipt(receipt);
        }

        public static async Task ReceiptReReceived(XDocument doc)
        {
            await ReceiptReceived(doc);
        }

        public static async Task MessageReceivedFromLand(XDocument doc)
        {
            await CEController.MessageReceivedFromLand(doc);
        }

        public static async Task NewCompleteLogbookReceived(XDocument doc)
        {
            await CEController.NewCompleteLogbookReceived(await DeCompressed(doc));
        }

        public static async Task VesselInformationValidationReturned(XDocument doc)
        {
            // The whole wrapper is decompressed as it arrives, without a version prefix stripped
            // first, and reaches the client as text.
            await CEController.TriggerClientCommunication((await Compressor.DeCompress(CEController.compr_dict, doc)).ToString());
        }

        public static async Task UpdateFileSent(XDocument doc)
        {
            XDocument sent = await DeCompressed(doc);
            // Each record is marked sent before CEController hears of the update.
            foreach (int seqNo in (await Records(sent)).Keys)
                await RecordReceipts.UpdateSent(seqNo);
            await CEController.UpdateFileSent(sent);
        }

        public static async Task UpdateFileAcknowledgement(XDocument doc)
        {
            await CEController.UpdateFileAcknowledgement(await DeCompressed(doc));
        }

        public static async Task UpdateErrorNoInternet(XDocument doc)
        {
            await CEController.UpdateErrorNoInternet(doc);
        }

        public static async Task NotifyClient(XDocument doc)
        {
            await CEController.TriggerClientCommunication(doc.ToString());
        }

        public static async Task NotifyClientDataUpToDate(XDocument doc)
        {
            await CEController.TriggerClientCommunication(doc.ToString());
        }

        public static async Task UpdateReceived(XDocument doc)
        {
            await CEController.TriggerClientCommunication(doc.ToString());
        }

        public static async Task SendPosDataToClient(XDocument doc)
        {
            // Position data reaches the client only while sending_pos_data is 1; otherwise it is
            // dropped.
            if (CEController.c.sending_pos_data == 1)
                await CEController.TriggerClientCommunication(doc.ToString());
        }

        #endregion

        /// <summary>
        /// Internet when it is enabled, unless the wrapper asks for the satellite (PS1) and that is enabled.
        /// </summary>
        private static async Task<bool> ViaInternet(XDocument doc)
        {
            // With internet off the result is false (satellite) whatever the channel. With
            // internet on it is true unless the channel is PS1 and satcom is on: PS1 with satcom
            // off still goes by internet.
            CommChannelType channel = await XOperations.DetermineChannelTag(doc);
            if (CEController.c.enable_internet != 1)
                return false;

            return channel != CommChannelType.PS1 || CEController.c.enable_satcom != 1;
        }

        /// <summary>
        /// Hands a fragment to the Polaris driver through the outbox: written as .tmp, then renamed .msg.
        /// </summary>
        private static async Task ViaSatellite(XDocument doc, string filename)
        {
            await Logger.LogLine_Activity($"[AFSENDER VIA SATELLIT] CommEngine lægger {filename}.msg i OUTBOX");
            // A leftover .tmp of that name is removed first, and the file takes its .msg name only
            // once it is fully written.
            await XML_IO.CheckIfTmpExistsAndRemove(filename);
            await XML_IO.WriteXMLtoOutbox(doc, filename, ".tmp");
            await XML_IO.RenameFileTmp2Msg(filename);
        }

        /// <summary>
        /// A compressed Data (the 4-digit dictionary version, then the compressed XML) made readable for the client.
        /// </summary>
        private static async Task<XDocument> DeCompressed(XDocument doc)
        {
            XElement data = doc.Descendants(GeneralConstants.Data).First();
            // The document is returned unchanged when Data holds elements, is shorter than four
            // characters, or its first four characters don't parse as an int. So "0012" followed
            // by compressed text loses "0012" and is decompressed with CEController.compr_dict.
            // The passed document itself is changed.
            if (data.HasElements || data.Value.Length < 4 || !int.TryParse(data.Value.Substring(0, 4), out _))
                return doc;

            data.Value = data.Value.Substring(4);
            return await Compressor.DeCompress(CEController.compr_dict, doc);
        }

        /// <summary>
        /// The logbook records a fragment or a land receipt carries (Data compressed or not), by sequence number.
        /// </summary>
        private static async Task<Dictionary<int, XElement>> Records(XDocument doc)
        {
            Dictionary<int, XElement> records = new Dictionary<int, XElement>();
            // DeCompressed gets a copy, so the caller keeps its compressed Data. Records are
            // matched by local name at any depth under Data. A repeated sequence number keeps the
            // last record, and a document with no records gives an empty dictionary.
            foreach (XElement record in (await DeCompressed(new XDocument(doc))).Descendants(GeneralConstants.Data).Descendants().Where(e => e.Name.LocalName == GeneralConstants.Record))
                records[await XOperations.RetrieveSeqNo(record, record.Name.Namespace)] = record;
            return records;
        }
    }
}
