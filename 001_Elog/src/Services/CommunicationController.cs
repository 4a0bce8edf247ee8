using System;
using Elog.Services.Wrapper;
using eLog_Dummy_Client.PipingCommunication;
using ElogSupport.Services.Utility.Src;
using Elog.Management;
using System.IO.Pipes;
using Elog.Classes;
using Elog.Services.Emailing;


namespace eLog_Dummy_Client.Controller
{
    public class CommunicationArgs : EventArgs
    {
        public CommMsgType msgType;
        public string XmlImage;
    }
}
