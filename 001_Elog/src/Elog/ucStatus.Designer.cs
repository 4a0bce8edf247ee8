namespace Elog
{
    partial class ucStatus
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbSatCom = new System.Windows.Forms.Label();
            this.lbInternet = new System.Windows.Forms.Label();
            this.lbRem = new System.Windows.Forms.Label();
            this.pbSatCom = new System.Windows.Forms.PictureBox();
            this.pbInternet = new System.Windows.Forms.PictureBox();
            this.pbApi = new System.Windows.Forms.PictureBox();
            this.pbRem = new System.Windows.Forms.PictureBox();
            this.pbStop = new System.Windows.Forms.PictureBox();
            this.pbRun = new System.Windows.Forms.PictureBox();
            this.EntryTimer = new System.Windows.Forms.Timer(this.components);
            this.ExitTimer = new System.Windows.Forms.Timer(this.components);
            this.pbMaybe = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pbWarning = new System.Windows.Forms.PictureBox();
            this.pbMail = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pbNoMail = new System.Windows.Forms.PictureBox();
            this.lbData = new System.Windows.Forms.Label();
            this.pbUGotMail = new System.Windows.Forms.PictureBox();
            this.pbError = new System.Windows.Forms.PictureBox();
            this.pbComEngine = new System.Windows.Forms.PictureBox();
            this.lbCe = new System.Windows.Forms.Label();
            this.pbProgramUpdate = new System.Windows.Forms.PictureBox();
            this.UpdateWatchTimer = new System.Windows.Forms.Timer(this.components);
            this.pbRefListDataUpdate = new System.Windows.Forms.PictureBox();
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.lbMail = new System.Windows.Forms.Label();
            this.lbProgOpdat = new System.Windows.Forms.Label();
            this.lbApi = new System.Windows.Forms.Label();
            this.lbDataOpdat = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbSatCom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbInternet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbApi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRun)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMaybe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbNoMail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbUGotMail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbComEngine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbProgramUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRefListDataUpdate)).BeginInit();
            this.SuspendLayout();
            // 
            // lbSatCom
            // 
            this.lbSatCom.AutoSize = true;
            this.lbSatCom.Location = new System.Drawing.Point(543, 1);
            this.lbSatCom.Name = "lbSatCom";
            this.lbSatCom.Size = new System.Drawing.Size(49, 15);
            this.lbSatCom.TabIndex = 0;
            this.lbSatCom.Text = "SatCom";
            // 
            // lbInternet
            // 
            this.lbInternet.AutoSize = true;
            this.lbInternet.Location = new System.Drawing.Point(673, 1);
            this.lbInternet.Name = "lbInternet";
            this.lbInternet.Size = new System.Drawing.Size(48, 15);
            this.lbInternet.TabIndex = 1;
            this.lbInternet.Text = "Internet";
            // 
            // lbRem
            // 
            this.lbRem.AutoSize = true;
            this.lbRem.Location = new System.Drawing.Point(800, 2);
            this.lbRem.Name = "lbRem";
            this.lbRem.Size = new System.Drawing.Size(31, 15);
            this.lbRem.TabIndex = 3;
            this.lbRem.Text = "Rem";
            // 
            // pbSatCom
            // 
            this.pbSatCom.Location = new System.Drawing.Point(527, 1);
            this.pbSatCom.Name = "pbSatCom";
            this.pbSatCom.Size = new System.Drawing.Size(16, 16);
            this.pbSatCom.TabIndex = 4;
            this.pbSatCom.TabStop = false;
            // 
            // pbInternet
            // 
            this.pbInternet.Location = new System.Drawing.Point(657, 1);
            this.pbInternet.Name = "pbInternet";
            this.pbInternet.Size = new System.Drawing.Size(16, 16);
            this.pbInternet.TabIndex = 5;
            this.pbInternet.TabStop = false;
            // 
            // pbApi
            // 
            this.pbApi.Location = new System.Drawing.Point(734, 1);
            this.pbApi.Name = "pbApi";
            this.pbApi.Size = new System.Drawing.Size(16, 16);
            this.pbApi.TabIndex = 6;
            this.pbApi.TabStop = false;
            // 
            // pbRem
            // 
            this.pbRem.Location = new System.Drawing.Point(787, 1);
            this.pbRem.Name = "pbRem";
            this.pbRem.Size = new System.Drawing.Size(16, 16);
            this.pbRem.TabIndex = 7;
            this.pbRem.TabStop = false;
            // 
            // pbStop
            // 
            this.pbStop.Image = global::Elog.Properties.Resources.bullet_ball_glass_red;
            this.pbStop.Location = new System.Drawing.Point(228, 47);
            this.pbStop.Name = "pbStop";
            this.pbStop.Size = new System.Drawing.Size(16, 16);
            this.pbStop.TabIndex = 8;
            this.pbStop.TabStop = false;
            // 
            // pbRun
            // 
            this.pbRun.Image = global::Elog.Properties.Resources.bullet_ball_glass_green;
            this.pbRun.Location = new System.Drawing.Point(250, 47);
            this.pbRun.Name = "pbRun";
            this.pbRun.Size = new System.Drawing.Size(16, 16);
            this.pbRun.TabIndex = 9;
            this.pbRun.TabStop = false;
            // 
            // ExitTimer
            // 
            this.ExitTimer.Interval = 17500;
            this.ExitTimer.Tick += new System.EventHandler(this.ExitTimer_Tick);
            // 
            // pbMaybe
            // 
            this.pbMaybe.Location = new System.Drawing.Point(25, 0);
            this.pbMaybe.Name = "pbMaybe";
            this.pbMaybe.Size = new System.Drawing.Size(299, 50);
            this.pbMaybe.TabIndex = 21;
            this.pbMaybe.TabStop = false;
            // 
            // pbWarning
            // 
            this.pbWarning.Image = global::Elog.Properties.Resources.sign_warning16;
            this.pbWarning.Location = new System.Drawing.Point(294, 47);
            this.pbWarning.Name = "pbWarning";
            this.pbWarning.Size = new System.Drawing.Size(16, 16);
            this.pbWarning.TabIndex = 11;
            this.pbWarning.TabStop = false;
            // 
            // pbMail
            // 
            this.pbMail.Image = global::Elog.Properties.Resources.mail2;
            this.pbMail.Location = new System.Drawing.Point(206, 47);
            this.pbMail.Name = "pbMail";
            this.pbMail.Size = new System.Drawing.Size(16, 16);
            this.pbMail.TabIndex = 12;
            this.pbMail.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(37, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 15);
            this.label1.TabIndex = 13;
            this.label1.Text = "Højde skal være 22";
            this.label1.Visible = false;
            // 
            // pbNoMail
            // 
            this.pbNoMail.Location = new System.Drawing.Point(206, 69);
            this.pbNoMail.Name = "pbNoMail";
            this.pbNoMail.Size = new System.Drawing.Size(16, 16);
            this.pbNoMail.TabIndex = 14;
            this.pbNoMail.TabStop = false;
            // 
            // lbData
            // 
            this.lbData.AutoSize = true;
            this.lbData.Location = new System.Drawing.Point(62, 69);
            this.lbData.Name = "lbData";
            this.lbData.Size = new System.Drawing.Size(123, 15);
            this.lbData.TabIndex = 15;
            this.lbData.Text = "Længde skal være 373";
            this.lbData.Visible = false;
            // 
            // pbUGotMail
            // 
            this.pbUGotMail.InitialImage = global::Elog.Properties.Resources.mail;
            this.pbUGotMail.Location = new System.Drawing.Point(405, 0);
            this.pbUGotMail.Name = "pbUGotMail";
            this.pbUGotMail.Size = new System.Drawing.Size(16, 16);
            this.pbUGotMail.TabIndex = 16;
            this.pbUGotMail.TabStop = false;
            this.pbUGotMail.Click += new System.EventHandler(this.pbUGotMail_Click);
            // 
            // pbError
            // 
            this.pbError.Image = global::Elog.Properties.Resources.delete216;
            this.pbError.Location = new System.Drawing.Point(316, 47);
            this.pbError.Name = "pbError";
            this.pbError.Size = new System.Drawing.Size(16, 16);
            this.pbError.TabIndex = 17;
            this.pbError.TabStop = false;
            // 
            // pbComEngine
            // 
            this.pbComEngine.Location = new System.Drawing.Point(604, 1);
            this.pbComEngine.Name = "pbComEngine";
            this.pbComEngine.Size = new System.Drawing.Size(16, 16);
            this.pbComEngine.TabIndex = 19;
            this.pbComEngine.TabStop = false;
            // 
            // lbCe
            // 
            this.lbCe.AutoSize = true;
            this.lbCe.Location = new System.Drawing.Point(621, 1);
            this.lbCe.Name = "lbCe";
            this.lbCe.Size = new System.Drawing.Size(21, 15);
            this.lbCe.TabIndex = 18;
            this.lbCe.Text = "Ce";
            // 
            // pbProgramUpdate
            // 
            this.pbProgramUpdate.Image = global::Elog.Properties.Resources.Server_plan_icon1;
            this.pbProgramUpdate.Location = new System.Drawing.Point(308, 0);
            this.pbProgramUpdate.Name = "pbProgramUpdate";
            this.pbProgramUpdate.Size = new System.Drawing.Size(16, 16);
            this.pbProgramUpdate.TabIndex = 20;
            this.pbProgramUpdate.TabStop = false;
            this.pbProgramUpdate.Click += new System.EventHandler(this.pbUpdateReady_Click);
            // 
            // UpdateWatchTimer
            // 
            this.UpdateWatchTimer.Interval = 30000;
            this.UpdateWatchTimer.Tick += new System.EventHandler(this.UpdateWatchTimer_Tick);
            // 
            // pbRefListDataUpdate
            // 
            this.pbRefListDataUpdate.Image = global::Elog.Properties.Resources.Server_plan_icon;
            this.pbRefListDataUpdate.Location = new System.Drawing.Point(210, 0);
            this.pbRefListDataUpdate.Name = "pbRefListDataUpdate";
            this.pbRefListDataUpdate.Size = new System.Drawing.Size(16, 16);
            this.pbRefListDataUpdate.TabIndex = 22;
            this.pbRefListDataUpdate.TabStop = false;
            // 
            // lbMail
            // 
            this.lbMail.AutoSize = true;
            this.lbMail.Location = new System.Drawing.Point(428, 1);
            this.lbMail.Name = "lbMail";
            this.lbMail.Size = new System.Drawing.Size(41, 15);
            this.lbMail.TabIndex = 23;
            this.lbMail.Text = "E-mail";
            // 
            // lbProgOpdat
            // 
            this.lbProgOpdat.AutoSize = true;
            this.lbProgOpdat.Location = new System.Drawing.Point(330, -1);
            this.lbProgOpdat.Name = "lbProgOpdat";
            this.lbProgOpdat.Size = new System.Drawing.Size(69, 15);
            this.lbProgOpdat.TabIndex = 24;
            this.lbProgOpdat.Text = "prog.opdat.";
            // 
            // lbApi
            // 
            this.lbApi.AutoSize = true;
            this.lbApi.Location = new System.Drawing.Point(756, 2);
            this.lbApi.Name = "lbApi";
            this.lbApi.Size = new System.Drawing.Size(25, 15);
            this.lbApi.TabIndex = 25;
            this.lbApi.Text = "Api";
            // 
            // lbDataOpdat
            // 
            this.lbDataOpdat.AutoSize = true;
            this.lbDataOpdat.Location = new System.Drawing.Point(232, 0);
            this.lbDataOpdat.Name = "lbDataOpdat";
            this.lbDataOpdat.Size = new System.Drawing.Size(70, 15);
            this.lbDataOpdat.TabIndex = 26;
            this.lbDataOpdat.Text = "Data-opdat.";
            // 
            // ucStatus
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lbDataOpdat);
            this.Controls.Add(this.lbApi);
            this.Controls.Add(this.lbProgOpdat);
            this.Controls.Add(this.lbMail);
            this.Controls.Add(this.pbRefListDataUpdate);
            this.Controls.Add(this.pbProgramUpdate);
            this.Controls.Add(this.pbComEngine);
            this.Controls.Add(this.lbCe);
            this.Controls.Add(this.pbError);
            this.Controls.Add(this.pbUGotMail);
            this.Controls.Add(this.lbData);
            this.Controls.Add(this.pbNoMail);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pbMail);
            this.Controls.Add(this.pbWarning);
            this.Controls.Add(this.pbMaybe);
            this.Controls.Add(this.pbRun);
            this.Controls.Add(this.pbStop);
            this.Controls.Add(this.pbRem);
            this.Controls.Add(this.pbApi);
            this.Controls.Add(this.pbInternet);
            this.Controls.Add(this.pbSatCom);
            this.Controls.Add(this.lbRem);
            this.Controls.Add(this.lbInternet);
            this.Controls.Add(this.lbSatCom);
            this.Name = "ucStatus";
            this.Size = new System.Drawing.Size(629, 22);
            this.Load += new System.EventHandler(this.ucStatus_Load);
            this.MouseEnter += new System.EventHandler(this.ucStatus_MouseEnter);
            ((System.ComponentModel.ISupportInitialize)(this.pbSatCom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbInternet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbApi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRun)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMaybe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbNoMail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbUGotMail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbComEngine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbProgramUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRefListDataUpdate)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbSatCom;
        private System.Windows.Forms.Label lbInternet;
        private System.Windows.Forms.Label lbRem;
        private System.Windows.Forms.PictureBox pbSatCom;
        private System.Windows.Forms.PictureBox pbInternet;
        private System.Windows.Forms.PictureBox pbApi;
        private System.Windows.Forms.PictureBox pbRem;
        private System.Windows.Forms.PictureBox pbStop;
        private System.Windows.Forms.PictureBox pbRun;
        private System.Windows.Forms.Timer EntryTimer;
        private System.Windows.Forms.Timer ExitTimer;
        private System.Windows.Forms.PictureBox pbMaybe;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.PictureBox pbWarning;
        private System.Windows.Forms.PictureBox pbMail;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pbNoMail;
        private System.Windows.Forms.Label lbData;
        private System.Windows.Forms.PictureBox pbUGotMail;
        private System.Windows.Forms.PictureBox pbError;
        private System.Windows.Forms.PictureBox pbComEngine;
        private System.Windows.Forms.Label lbCe;
        private System.Windows.Forms.PictureBox pbProgramUpdate;
        private System.Windows.Forms.Timer UpdateWatchTimer;
        private System.Windows.Forms.PictureBox pbRefListDataUpdate;
        private System.Windows.Forms.ToolTip toolTip2;
        private System.Windows.Forms.Label lbMail;
        private System.Windows.Forms.Label lbProgOpdat;
        private System.Windows.Forms.Label lbApi;
        private System.Windows.Forms.Label lbDataOpdat;
    }
}
