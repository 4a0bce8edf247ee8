/*
 * Holds part of frmStart: a static ping timeout value and a set of parameterless, void delegate
 * types whose names refer to form actions such as the send button, the declaration header label
 * and the logbook display.
 */
using System.Drawing.Printing;
using System.IO.Pipes;
using System.Windows.Forms;
using ElogSupport;
using NLog;
using System.Net.Mail;
using System.Net.Http;
using System.Data.OleDb;

namespace Elog
{
    public partial class frmStart : Form
    {

        static int PingTimeout = 2500;

        public delegate void delegateClearlbDeclHeaderText();
        public delegate void delegateClickbtnSend();
        public delegate void delegateUpdatelbDeclHeaderText();
        public delegate void delegateDisablebtnSend();
        public delegate void delegateEnablebtnSend();
        public delegate void delegateDisplayLogbook();
        public delegate void delegateSetupCurrentLogbook();
        public delegate void delegateUpdateBeskedStatus();
        public delegate void delegateShowLerkReceipt();
    }
}
