/*
 * Lists every message type, grouped by the existing comments. Members have implicit values counted
 * from 0, so inserting or reordering a member shifts the numbers of all later ones. That matters
 * wherever a value is stored or exchanged as an integer rather than a name.
 */
namespace ElogSupport.Services.Utility.Src
{
    public enum CommMsgType
    {
        //communication channel independent
        INI, LOG, ELG, SNT, ACK, RCP, RQR, RQE, MSL, MSS, TST, RUP, PUP, MUP, GAL, VER, UPE, ERR, VVI,
        //internet communication channel specific
        PUD, RAL, PDS, PDM, PDI, PDC, DAI, DAS, PTI, RDA,
        //P1S channel specific
        UCO, UCR,
        //CommEngine
        ASQ, CED, CNQ, CTA, CVQ, FCQ, FUA, FUQ, FVQ, MFA, MFQ, MFU, MPQ, MSG, NFQ, NOC, PIN, SGQ, SSA,
        /// <summary>
        /// The long descriptive names continue the CommEngine group.
        /// </summary>
        DATA_UPDATE, DATA_UPDATES_DOWNLOADED, DATA_UPDATE_AVAILABLE, ENCRYPTED_MSG, ERROR_NO_INTERNET, HAND_SHAKE_CONFIRM_LOCAL_RECEPTION_TO_EXT,
        PLAIN_TEXT, PROGRAM_UPDATE_AVAILABLE, RECEIPT_NOT_YET_KNOWN, SHAPEFILE, SIGNED_MSG, UPDATE, XML_TEXT,
        //Polaris driver
        FileAcknowledgement, FileSent, MinuteStatus, PositionData, ReceiptAcknowledgement, TransferNotification,
        //eLog client, no CommEngine counterpart
        HashCode, ReferenceListChunk, ReferenceListUpdate, procedureReceive, LookupData, ProtocolObjectRequest, MessageSend, DataTag,
        /// <summary>
        /// The MsgType-prefixed names below continue the eLog client group.
        /// </summary>
        Command, MailMModtagerCommand, WeatherData, Time, MsgTypeCheckDataImportComplete, MsgTypeReferenceDataUpdateExtra,
        MsgTypeInitJoarningSpulning, MsgTypeInitOnboardDetails, MsgTypeFinalOnboardDetails, MsgTypeOnboardCatchDetails,
        MsgTypeFinalCatchDeclaration, MsgTypeEmpty, MsgMessageReadReceipt, MsgTypeUnitEdit, MsgTypeGetBgDate, MsgTypeGetVersion,
        MsgTypeGetClassVersion, MsgTypeResendOne, MsgTypeResendAll, MsgTypeWait,
    }
}
