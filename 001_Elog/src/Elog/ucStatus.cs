/*
 * Drives a status strip of small indicator icons for SatCom, Ce, Internet, Api, Rem, mail, program
 * updates and reference data updates. Each setter copies an image from one of the template picture
 * boxes (pbStop, pbRun, pbMaybe, pbWarning, pbError, pbMail, pbNoMail) into the matching
 * indicator. On load it creates two static helpers whose events reveal the update icons on the UI
 * thread, starts a 30-second poll for data updates, and resets everything to stopped in the
 * compact layout. When the mouse enters, the labelled layout is shown, and ExitTimer collapses it
 * back 17.5 seconds later.
 */
using ElogSupport;
using System;
using System.Windows.Forms;
using eLog_Dummy_Client.PipingCommunication;
using Elog.Properties;
using System.Linq;

namespace Elog
{
    public partial class ucStatus : UserControl
    {
        /// <summary>
        /// Raised only by a click on the mail icon while its Tag is non-empty, with null event
        /// args.
        /// </summary>
        public event EventHandler OnUGotMail;

        /// <summary>
        /// These are static, so every instance shares them; each instance's Load replaces both via
        /// SetUpStatusMonitor, and the layout checks read whichever helper was set last.
        /// </summary>
        public static ProgramStatusChangeHelper programStatusChangeHelper; // to be set at startup
        public static RefListDataStatusChangeHelper refListDataStatusChangeHelper; // to be set at startup

        /// <summary>
        /// Values 1–5 are a signal strength: 1 shows the stop image, 2–3 the maybe image and 4–5
        /// the run image; 6 is a warning and 7 an error. For example, 3 gives the maybe image and
        /// the tooltip "Signal styrke: 3", while 9 or 0 gives the stop image and an empty tooltip.
        /// </summary>
        public void SetStatusSatCom(int status)
        {
            switch (status)
            {
                case 1:
                    pbSatCom.Image = pbStop.Image;
                    break;
                case 2:
                    pbSatCom.Image = pbMaybe.Image;
                    break;
                case 3:
                    pbSatCom.Image = pbMaybe.Image;
                    break;
                case 4:
                    pbSatCom.Image = pbRun.Image;
                    break;
                case 5:
                    pbSatCom.Image = pbRun.Image;
                    break;
                case 6:
                    pbSatCom.Image = pbWarning.Image;
                    break;
                case 7:
                    pbSatCom.Image = pbError.Image;
                    break;
                default:
                    pbSatCom.Image = pbStop.Image;
                    // Resetting to 0 makes the second switch take its default branch, so an
                    // out-of-range value clears the tooltip instead of showing a strength.
                    status = 0;
                    break;
            }

            switch (status)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                    toolTip1.SetToolTip(pbSatCom, "Signal styrke: " + status.ToString());
                    break;
                case 6:
                    toolTip1.SetToolTip(pbSatCom, "Advarsel: Det er over 30 minutter siden sidste position.");
                    break;
                case 7:
                    toolTip1.SetToolTip(pbSatCom, "Satellit driver software ikke installeret eller anden alvorlig fejl.");
                    break;
                default:
                    toolTip1.SetToolTip(pbSatCom, "");
                    break;
            }
        }

        /// <summary>
        /// Each boolean setter maps true to the run image and false to the stop image, without a
        /// tooltip.
        /// </summary>
        public void SetStatusCE(bool status)
        {
            if (status) pbComEngine.Image = pbRun.Image; else pbComEngine.Image = pbStop.Image;
        }

        public void SetStatusInternet(bool status)
        {
            if (status) pbInternet.Image = pbRun.Image; else pbInternet.Image = pbStop.Image;
        }

        public void SetStatusApi(bool status)
        {
            if (status) pbApi.Image = pbRun.Image; else pbApi.Image = pbStop.Image;
        }

        public void SetStatusRem(bool status)
        {
            if (status) pbRem.Image = pbRun.Image; else pbRem.Image = pbStop.Image;
        }

        /// <summary>
        /// The Tag value "MAIL" is the flag that SetSmall and SetLarge read to decide whether to
        /// place the mail icon, and that the click handler reads before raising OnUGotMail.
        /// </summary>
        public void SetStatusMail(bool status)
        {
            if (status)
            {
                pbUGotMail.Image = pbMail.Image;
                pbUGotMail.Tag = "MAIL";
                toolTip1.SetToolTip(pbUGotMail, "Der er ulæste beskeder");
            }
            else
            {
                pbUGotMail.Image = pbNoMail.Image;
                pbUGotMail.Tag = "";
                toolTip1.SetToolTip(pbUGotMail, "");
            }
        }

        public ucStatus()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The helpers are wired first so that update events can arrive. The parent's BackColor is
        /// copied, so the control needs a parent by the time it loads. StopAll runs before SetSmall
        /// so the mail Tag is "" and the compact layout skips the mail slot.
        /// </summary>
        private void ucStatus_Load(object sender, EventArgs e)
        {
            SetUpStatusMonitor();

            this.BackColor = this.Parent.BackColor;
            UpdateWatchTimer.Enabled = true;

            pbProgramUpdate.Visible = false;
            pbRefListDataUpdate.Visible = false;

            StopAll();
            SetSmall();
        }

        /// <summary>
        /// Each call creates fresh helpers and subscribes this instance's handlers, replacing the
        /// static references.
        /// </summary>
        public void SetUpStatusMonitor()
        {
            programStatusChangeHelper = new ProgramStatusChangeHelper();
            programStatusChangeHelper.OnStatusChanged += ProgramProcesStatusChanged;

            refListDataStatusChangeHelper = new RefListDataStatusChangeHelper();
            refListDataStatusChangeHelper.OnStatusChanged += RefListDataProcesStatusChanged;
        }

        /// <summary>
        /// The event may arrive off the UI thread, so the visibility and tooltip changes go through
        /// Invoke; the raw status text is appended to the tooltip.
        /// </summary>
        private void ProgramProcesStatusChanged(string status)
        {
            var tooltipString = "Der er en eller flere program opdateringer klar når den igangværende fangstrejse er afsluttet: " + status;
            var progStatusList = status.Split(',').ToList();

            pbProgramUpdate.Invoke(new MethodInvoker(() =>
            {
                pbProgramUpdate.Visible = true;
                toolTip1.SetToolTip(pbProgramUpdate, tooltipString);
            }));
        }

        private void RefListDataProcesStatusChanged(string status)
        {
            var tooltipString = "Der er en eller flere reference data liste opdateringer klar når den igangværende fangstrejse er afsluttet: " + status;
            var dataStatusList = status.Split(',').ToList();

            pbRefListDataUpdate.Invoke(new MethodInvoker(() =>
            {
                pbRefListDataUpdate.Visible = true;
                toolTip2.SetToolTip(pbRefListDataUpdate, tooltipString);
            }));
        }
     
        /// <summary>
        /// SatCom is always passed 0 here, so it shows the stop image with an empty tooltip even
        /// when everything else is started.
        /// </summary>
        public void StartAll()
        {
            SetStatusSatCom(0);
            SetStatusCE(true);
            SetStatusInternet(true);
            SetStatusApi(true);
            SetStatusRem(true);
            SetStatusMail(true);
        }
        public void StopAll()
        {
            SetStatusSatCom(0);
            SetStatusCE(false);
            SetStatusInternet(false);
            SetStatusApi(false);
            SetStatusRem(false);
            SetStatusMail(false);
        }

        /// <summary>
        /// An update counts as present only when the helper exists and its status is non-null; this
        /// decides whether the layouts reserve a slot for the icon.
        /// </summary>
        private bool isThereAProgramUpdate()
        {
            if (programStatusChangeHelper != null)
            {
                if (programStatusChangeHelper.status != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        private bool isThereARefListDataUpdate()
        {
            if (refListDataStatusChangeHelper != null)
            {
                if (refListDataStatusChangeHelper.status != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Hides all labels and right-aligns the icons with 3-pixel gaps. With Width 629 and
        /// 16-pixel icons: pbRem at 610, pbApi 591, pbInternet 572, pbComEngine 553, pbSatCom 534.
        /// With mail the mail icon goes to 515 and the program update icon to 496; without mail the
        /// program update icon goes to 515.
        /// </summary>
        public void SetSmall()
        {

            lbSatCom.Visible = false;
            lbCe.Visible = false;
            lbInternet.Visible = false;
            lbApi.Visible = false;
            lbRem.Visible = false;
            lbMail.Visible = false;
            lbProgOpdat.Visible = false;
            lbDataOpdat.Visible = false;

            pbRem.Left = this.Width - 3 - pbRem.Width;
            pbApi.Left = pbRem.Left - 3 - pbApi.Width;
            pbInternet.Left = pbApi.Left - 3 - pbApi.Width;
            pbComEngine.Left = pbInternet.Left - 3 - pbComEngine.Width;
            pbSatCom.Left = pbComEngine.Left - 3 - pbSatCom.Width;

            int pos = pbSatCom.Left;
            if (pbUGotMail.Tag != null && pbUGotMail.Tag.ToString() == "MAIL")
            {
                pos = pbSatCom.Left - 3 - pbUGotMail.Width;
                pbUGotMail.Left = pos;
            }

            if (isThereAProgramUpdate())
            {
                pbProgramUpdate.Left = pos - 3 - pbProgramUpdate.Width;
                pos = pbProgramUpdate.Left;
            }

            if (isThereARefListDataUpdate())
            {
                pbRefListDataUpdate.Left = pos - 3 - pbRefListDataUpdate.Width;
                pos = pbRefListDataUpdate.Left;
            }
        }
        /// <summary>
        /// Lays out icon-and-label pairs leftwards from the right edge. Each pair takes the label
        /// width plus the icon width, and the label sits right after its icon. With Width 629 and
        /// the designer sizes, pbRem is at 629-31-16=582 and lbRem at 598, then pbApi is at
        /// 582-(25+16)=541 and lbApi at 557.
        /// </summary>
        public void SetLarge()
        {

            pbInternet.Left = 0;
            pbComEngine.Left = 0;
            pbSatCom.Left = 0;
            pbUGotMail.Left = 0;
            pbProgramUpdate.Left = 0;
            pbRefListDataUpdate.Left = 0;

            lbInternet.Left = 0;
            lbCe.Left = 0;
            lbSatCom.Left = 0;
            lbMail.Left = 0;
            lbProgOpdat.Left = 0;
            lbData.Left = 0;

            // The left positions zeroed above are overwritten below for every pair that gets
            // placed; icons for absent mail or updates stay at 0.
            pbRem.Left = this.Width - (lbRem.Width) - pbRem.Width;
            lbRem.Left = pbRem.Left + pbRem.Width;
            lbRem.Visible = true;

            pbApi.Left = pbRem.Left - (lbApi.Width + pbApi.Width);
            lbApi.Left = pbApi.Left + pbApi.Width;
            lbApi.Visible = true;

            pbInternet.Left = pbApi.Left - (lbInternet.Width + pbInternet.Width);
            lbInternet.Left = pbInternet.Left + pbInternet.Width;
            lbInternet.Visible = true;

            pbComEngine.Left = pbInternet.Left - (lbCe.Width + pbComEngine.Width);
            lbCe.Left = pbComEngine.Left + pbComEngine.Width;
            lbCe.Visible = true;

            pbSatCom.Left = pbComEngine.Left - (lbSatCom.Width + pbSatCom.Width);
            lbSatCom.Left = pbSatCom.Left + pbSatCom.Width;
            lbSatCom.Visible = true;

            pbMaybe.Width = 0;


            int pos = pbSatCom.Left;
            if (pbUGotMail.Tag != null && pbUGotMail.Tag.ToString() == "MAIL")
            {
                pbUGotMail.Left = pbSatCom.Left - (lbMail.Width + pbUGotMail.Width);
                lbMail.Left = pbUGotMail.Left + pbUGotMail.Width;
                lbMail.Visible = true;
                pos = pbUGotMail.Left;
            }

            // Unlike SetSmall, this branch also makes the update icon visible.
            if (isThereAProgramUpdate())
            {
                pbProgramUpdate.Left = pos - (lbProgOpdat.Width + pbProgramUpdate.Width);
                lbProgOpdat.Left = pbProgramUpdate.Left + pbProgramUpdate.Width;
                lbProgOpdat.Visible = true;
                pbProgramUpdate.Visible = true;
                pos = pbProgramUpdate.Left;
            }

            if (isThereARefListDataUpdate())
            {
                pbRefListDataUpdate.Left = pos - (lbDataOpdat.Width + pbRefListDataUpdate.Width);
                lbDataOpdat.Left = pbRefListDataUpdate.Left + pbRefListDataUpdate.Width;
                lbDataOpdat.Visible = true;
                pbRefListDataUpdate.Visible = true;
            }
        }

        /// <summary>
        /// Stopping first makes the timer one-shot, so the collapse happens once per expansion.
        /// </summary>
        private void ExitTimer_Tick(object sender, EventArgs e)
        {
            ExitTimer.Stop();
            SetSmall();
        }

        /// <summary>
        /// While ExitTimer is running, further mouse entries are ignored, so the control collapses
        /// 17.5 seconds after the first entry whether or not the pointer is still over it.
        /// </summary>
        private void ucStatus_MouseEnter(object sender, EventArgs e)
        {
            if (!ExitTimer.Enabled)
            {
                SetLarge();
                ExitTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Tag is set to "MAIL" or "" by SetStatusMail, which Load runs through StopAll, so a
        /// non-empty Tag means unread messages.
        /// </summary>
        private void pbUGotMail_Click(object sender, EventArgs e)
        {
            if (pbUGotMail.Tag.ToString() != "")
            {
                if (OnUGotMail != null)
                {
                    OnUGotMail(this, null);
                }
            }
        }


        /// <summary>
        /// Polls every 30 seconds while at least one of the two update icons is still hidden; the
        /// helpers' events reveal the icons when an update is reported.
        /// </summary>
        private async void UpdateWatchTimer_Tick(object sender, EventArgs e)
        {
            if (!pbRefListDataUpdate.Visible || !pbProgramUpdate.Visible)
            { 
                await eLog_Dummy_Client.PipingCommunication.Piping.CheckForDataUpdateNoDownload(10000, false);
            }
        }

        /// <summary>
        /// A click on the program update icon hands straight over to the global update check;
        /// nothing here is awaited.
        /// </summary>
        private async void pbUpdateReady_Click(object sender, EventArgs e)
        {
            Classes.Globals.CheckForProgramUpdates();
        }
    }
}
