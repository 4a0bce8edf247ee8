namespace Elog
{
    partial class frmInspection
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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInspection));
            gbDateTime = new System.Windows.Forms.GroupBox();
            ucDateTime1 = new ucDateTime();
            label3 = new System.Windows.Forms.Label();
            cbPort = new System.Windows.Forms.ComboBox();
            label1 = new System.Windows.Forms.Label();
            gbInPort = new System.Windows.Forms.GroupBox();
            gbAtSea = new System.Windows.Forms.GroupBox();
            ucPosition1 = new ucPosition();
            gbInspector = new System.Windows.Forms.GroupBox();
            txRapportNummer = new System.Windows.Forms.TextBox();
            label4 = new System.Windows.Forms.Label();
            pbNationLookup = new System.Windows.Forms.PictureBox();
            cbNation = new System.Windows.Forms.ComboBox();
            label7 = new System.Windows.Forms.Label();
            txInspektørID = new System.Windows.Forms.TextBox();
            label2 = new System.Windows.Forms.Label();
            pnlButtons = new System.Windows.Forms.Panel();
            pbEngelsk = new System.Windows.Forms.PictureBox();
            pbDansk = new System.Windows.Forms.PictureBox();
            label5 = new System.Windows.Forms.Label();
            btnSave = new System.Windows.Forms.Button();
            btnClose = new System.Windows.Forms.Button();
            btnSaveTransmit = new System.Windows.Forms.Button();
            gbNoter = new System.Windows.Forms.GroupBox();
            txNotes = new System.Windows.Forms.TextBox();
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            gbDateTime.SuspendLayout();
            gbInPort.SuspendLayout();
            gbAtSea.SuspendLayout();
            gbInspector.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pbNationLookup).BeginInit();
            pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pbEngelsk).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pbDansk).BeginInit();
            gbNoter.SuspendLayout();
            SuspendLayout();
            // 
            // gbDateTime
            // 
            gbDateTime.Controls.Add(ucDateTime1);
            gbDateTime.Controls.Add(label3);
            gbDateTime.Location = new System.Drawing.Point(12, 12);
            gbDateTime.Margin = new System.Windows.Forms.Padding(4);
            gbDateTime.Name = "gbDateTime";
            gbDateTime.Padding = new System.Windows.Forms.Padding(4);
            gbDateTime.Size = new System.Drawing.Size(483, 60);
            gbDateTime.TabIndex = 0;
            gbDateTime.TabStop = false;
            gbDateTime.Text = "Date Time";
            // 
            // ucDateTime1
            // 
            ucDateTime1.BackColor = System.Drawing.SystemColors.Control;
            ucDateTime1.Day = "";
            ucDateTime1.Hour = "";
            ucDateTime1.Location = new System.Drawing.Point(121, 15);
            ucDateTime1.Margin = new System.Windows.Forms.Padding(4);
            ucDateTime1.Minute = "";
            ucDateTime1.Month = "";
            ucDateTime1.Name = "ucDateTime1";
            ucDateTime1.Size = new System.Drawing.Size(283, 36);
            ucDateTime1.TabIndex = 1;
            ucDateTime1.Year = "";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(8, 30);
            label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(71, 15);
            label3.TabIndex = 0;
            label3.Text = "Date && time";
            // 
            // cbPort
            // 
            cbPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbPort.FormattingEnabled = true;
            cbPort.Location = new System.Drawing.Point(122, 18);
            cbPort.Margin = new System.Windows.Forms.Padding(4);
            cbPort.Name = "cbPort";
            cbPort.Size = new System.Drawing.Size(350, 23);
            cbPort.TabIndex = 1;
            cbPort.DrawItem += new System.Windows.Forms.DrawItemEventHandler(ComboBoxDrawItem);
            cbPort.KeyUp += new System.Windows.Forms.KeyEventHandler(Inspection_KeyUp);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(8, 23);
            label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(29, 15);
            label1.TabIndex = 0;
            label1.Text = "Port";
            // 
            // gbInPort
            // 
            gbInPort.Controls.Add(label1);
            gbInPort.Controls.Add(cbPort);
            gbInPort.Location = new System.Drawing.Point(20, 79);
            gbInPort.Name = "gbInPort";
            gbInPort.Size = new System.Drawing.Size(483, 52);
            gbInPort.TabIndex = 1;
            gbInPort.TabStop = false;
            gbInPort.Text = "In port";
            // 
            // gbAtSea
            // 
            gbAtSea.Controls.Add(ucPosition1);
            gbAtSea.Location = new System.Drawing.Point(18, 101);
            gbAtSea.Name = "gbAtSea";
            gbAtSea.Size = new System.Drawing.Size(483, 90);
            gbAtSea.TabIndex = 2;
            gbAtSea.TabStop = false;
            gbAtSea.Text = "At sea";
            // 
            // ucPosition1
            // 
            ucPosition1.BackColor = System.Drawing.SystemColors.Control;
            ucPosition1.LatitudeDecimal = "";
            ucPosition1.LatitudeDecimalDegree = new decimal(new int[] { 0, 0, 0, int.MinValue });
            ucPosition1.LatitudeDegree = "";
            ucPosition1.LatitudeMinutes = "";
            ucPosition1.Location = new System.Drawing.Point(6, 19);
            ucPosition1.LongitudeDecimal = "";
            ucPosition1.LongitudeDecimalDegree = new decimal(new int[] { 0, 0, 0, int.MinValue });
            ucPosition1.LongitudeDegree = "";
            ucPosition1.LongitudeMinutes = "";
            ucPosition1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            ucPosition1.Name = "ucPosition1";
            ucPosition1.Size = new System.Drawing.Size(306, 59);
            ucPosition1.TabIndex = 0;
            // 
            // gbInspector
            // 
            gbInspector.Controls.Add(txRapportNummer);
            gbInspector.Controls.Add(label4);
            gbInspector.Controls.Add(pbNationLookup);
            gbInspector.Controls.Add(cbNation);
            gbInspector.Controls.Add(label7);
            gbInspector.Controls.Add(txInspektørID);
            gbInspector.Controls.Add(label2);
            gbInspector.Location = new System.Drawing.Point(12, 175);
            gbInspector.Name = "gbInspector";
            gbInspector.Size = new System.Drawing.Size(483, 114);
            gbInspector.TabIndex = 3;
            gbInspector.TabStop = false;
            gbInspector.Text = "Inspector";
            // 
            // txRapportNummer
            // 
            txRapportNummer.Location = new System.Drawing.Point(175, 22);
            txRapportNummer.MaxLength = 30;
            txRapportNummer.Name = "txRapportNummer";
            txRapportNummer.Size = new System.Drawing.Size(215, 23);
            txRapportNummer.TabIndex = 1;
            txRapportNummer.KeyUp += new System.Windows.Forms.KeyEventHandler(Inspection_KeyUp);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(8, 25);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(87, 15);
            label4.TabIndex = 0;
            label4.Text = "Report number";
            // 
            // pbNationLookup
            // 
            pbNationLookup.Image = Elog.Properties.Resources.index_replace24;
            pbNationLookup.Location = new System.Drawing.Point(408, 80);
            pbNationLookup.Margin = new System.Windows.Forms.Padding(4);
            pbNationLookup.Name = "pbNationLookup";
            pbNationLookup.Size = new System.Drawing.Size(24, 24);
            pbNationLookup.TabIndex = 20;
            pbNationLookup.TabStop = false;
            pbNationLookup.Click += new System.EventHandler(pbNationLookup_Click);
            // 
            // cbNation
            // 
            cbNation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbNation.FormattingEnabled = true;
            cbNation.ItemHeight = 15;
            cbNation.Location = new System.Drawing.Point(175, 81);
            cbNation.Margin = new System.Windows.Forms.Padding(4);
            cbNation.Name = "cbNation";
            cbNation.Size = new System.Drawing.Size(215, 23);
            cbNation.TabIndex = 5;
            cbNation.DrawItem += new System.Windows.Forms.DrawItemEventHandler(ComboBoxDrawItem);
            cbNation.KeyUp += new System.Windows.Forms.KeyEventHandler(Inspection_KeyUp);
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(8, 84);
            label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(43, 15);
            label7.TabIndex = 4;
            label7.Text = "Nation";
            // 
            // txInspektørID
            // 
            txInspektørID.Location = new System.Drawing.Point(175, 51);
            txInspektørID.MaxLength = 20;
            txInspektørID.Name = "txInspektørID";
            txInspektørID.Size = new System.Drawing.Size(215, 23);
            txInspektørID.TabIndex = 3;
            txInspektørID.KeyUp += new System.Windows.Forms.KeyEventHandler(Inspection_KeyUp);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(8, 54);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(129, 15);
            label2.TabIndex = 2;
            label2.Text = "Inspector identification";
            // 
            // pnlButtons
            // 
            pnlButtons.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            pnlButtons.BackColor = System.Drawing.Color.Ivory;
            pnlButtons.Controls.Add(pbEngelsk);
            pnlButtons.Controls.Add(pbDansk);
            pnlButtons.Controls.Add(gbNoter);
            pnlButtons.Controls.Add(label5);
            pnlButtons.Controls.Add(btnSave);
            pnlButtons.Controls.Add(btnClose);
            pnlButtons.Controls.Add(btnSaveTransmit);
            pnlButtons.Location = new System.Drawing.Point(505, 0);
            pnlButtons.Margin = new System.Windows.Forms.Padding(4);
            pnlButtons.Name = "pnlButtons";
            pnlButtons.Size = new System.Drawing.Size(199, 470);
            pnlButtons.TabIndex = 5;
            // 
            // pbEngelsk
            // 
            pbEngelsk.Image = Elog.Properties.Resources.flag_united_kingdom32;
            pbEngelsk.Location = new System.Drawing.Point(53, 147);
            pbEngelsk.Name = "pbEngelsk";
            pbEngelsk.Size = new System.Drawing.Size(36, 36);
            pbEngelsk.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            pbEngelsk.TabIndex = 11;
            pbEngelsk.TabStop = false;
            pbEngelsk.Click += new System.EventHandler(pbEngelsk_Click);
            // 
            // pbDansk
            // 
            pbDansk.Image = Elog.Properties.Resources.flag_denmark32;
            pbDansk.Location = new System.Drawing.Point(11, 147);
            pbDansk.Name = "pbDansk";
            pbDansk.Size = new System.Drawing.Size(36, 36);
            pbDansk.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            pbDansk.TabIndex = 10;
            pbDansk.TabStop = false;
            pbDansk.Click += new System.EventHandler(pbDansk_Click);
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            label5.ForeColor = System.Drawing.Color.LimeGreen;
            label5.Location = new System.Drawing.Point(43, 209);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(0, 15);
            label5.TabIndex = 3;
            // 
            // btnSave
            // 
            btnSave.Image = Elog.Properties.Resources.floppy_disk_green;
            btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnSave.Location = new System.Drawing.Point(11, 56);
            btnSave.Margin = new System.Windows.Forms.Padding(4);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(175, 37);
            btnSave.TabIndex = 1;
            btnSave.Text = "&Gem";
            btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += new System.EventHandler(btnSave_Click);
            // 
            // btnClose
            // 
            btnClose.Image = Elog.Properties.Resources.exit;
            btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnClose.Location = new System.Drawing.Point(11, 405);
            btnClose.Margin = new System.Windows.Forms.Padding(4);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(175, 37);
            btnClose.TabIndex = 2;
            btnClose.Text = "&Luk";
            btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += new System.EventHandler(btnClose_Click);
            // 
            // btnSaveTransmit
            // 
            btnSaveTransmit.Image = Elog.Properties.Resources.Save_Send;
            btnSaveTransmit.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnSaveTransmit.Location = new System.Drawing.Point(11, 11);
            btnSaveTransmit.Margin = new System.Windows.Forms.Padding(4);
            btnSaveTransmit.Name = "btnSaveTransmit";
            btnSaveTransmit.Size = new System.Drawing.Size(175, 37);
            btnSaveTransmit.TabIndex = 0;
            btnSaveTransmit.Text = "Gem og &send";
            btnSaveTransmit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnSaveTransmit.UseVisualStyleBackColor = true;
            btnSaveTransmit.Click += new System.EventHandler(btnSaveTransmit_Click);
            // 
            // gbNoter
            // 
            gbNoter.Controls.Add(txNotes);
            gbNoter.Location = new System.Drawing.Point(11, 200);
            gbNoter.Margin = new System.Windows.Forms.Padding(4);
            gbNoter.Name = "gbNoter";
            gbNoter.Padding = new System.Windows.Forms.Padding(4);
            gbNoter.Size = new System.Drawing.Size(175, 146);
            gbNoter.TabIndex = 4;
            gbNoter.TabStop = false;
            gbNoter.Text = "Notes (Optionally)";
            // 
            // txNotes
            // 
            txNotes.Location = new System.Drawing.Point(8, 23);
            txNotes.Margin = new System.Windows.Forms.Padding(4);
            txNotes.MaxLength = 300;
            txNotes.Multiline = true;
            txNotes.Name = "txNotes";
            txNotes.Size = new System.Drawing.Size(151, 114);
            txNotes.TabIndex = 0;
            txNotes.KeyUp += new System.Windows.Forms.KeyEventHandler(Inspection_KeyUp);
            // 
            // frmInspection
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(700, 447);
            Controls.Add(gbAtSea);
            Controls.Add(gbInPort);
            Controls.Add(pnlButtons);
            Controls.Add(gbInspector);
            Controls.Add(gbDateTime);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmInspection";
            Text = "Inspection";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmInspection_FormClosing);
            Load += new System.EventHandler(frmInspection_Load);
            gbDateTime.ResumeLayout(false);
            gbDateTime.PerformLayout();
            gbInPort.ResumeLayout(false);
            gbInPort.PerformLayout();
            gbAtSea.ResumeLayout(false);
            gbInspector.ResumeLayout(false);
            gbInspector.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pbNationLookup).EndInit();
            pnlButtons.ResumeLayout(false);
            pnlButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pbEngelsk).EndInit();
            ((System.ComponentModel.ISupportInitialize)pbDansk).EndInit();
            gbNoter.ResumeLayout(false);
            gbNoter.PerformLayout();
            ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gbDateTime;
        private ucDateTime ucDateTime1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbPort;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gbInPort;
        private System.Windows.Forms.GroupBox gbAtSea;
        private ucPosition ucPosition1;
        private System.Windows.Forms.GroupBox gbInspector;
        private System.Windows.Forms.TextBox txInspektørID;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txRapportNummer;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.PictureBox pbNationLookup;
        private System.Windows.Forms.ComboBox cbNation;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSaveTransmit;
        private System.Windows.Forms.PictureBox pbEngelsk;
        private System.Windows.Forms.PictureBox pbDansk;
        private System.Windows.Forms.GroupBox gbNoter;
        private System.Windows.Forms.TextBox txNotes;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
