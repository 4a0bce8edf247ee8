/*
 * Lists log categories. The short coded names come first, followed by descriptive ones. Values are
 * implicit, so reordering changes their numbers.
 */
namespace ElogSupport.Services.Utility.Src
{
    public enum LogType
    {
        CE_STD, CL_EXT, INT_ERR, INT_STD, INT_EXT, SAT_STD, SAT_EXT, CE_P_IN, CE_P_OUT,
        Send_Via_Satellite_Exception_Try_Again, Send_Via_Satellite_Receipt_Try_Again, COMMENGINE_TO_CLIENT, FragmentInformation,
        LandCommunication, Error, OutgoingPipeToElogClient, GAL, General_Error, HTTP, IncomingPipeFromELogClient, Internet_Communication, XML
    }
}
