/*
 * Event data that pairs a CommMsgType message type with an XML payload string, both held as public
 * fields.
 */
using System;
using eLog_Dummy_Client.PipingCommunication;
using ElogSupport.Services.Utility.Src;
using System.IO.Pipes;
using Elog.Classes;


namespace eLog_Dummy_Client.Controller
{
    public class CommunicationArgs : EventArgs
    {
        public CommMsgType msgType;
        public string XmlImage;
    }
}
