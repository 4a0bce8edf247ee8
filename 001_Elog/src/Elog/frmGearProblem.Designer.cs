namespace Elog
{
    partial class frmGearProblem
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGearProblem));
            label1 = new System.Windows.Forms.Label();
            cbFejl = new System.Windows.Forms.ComboBox();
            ucDateTime1 = new ucDateTime();
            ucPosition1 = new ucPosition();
            label2 = new System.Windows.Forms.Label();
            cbRecovery = new System.Windows.Forms.ComboBox();
            pnlButtons = new System.Windows.Forms.Panel();
            btnDelete = new System.Windows.Forms.Button();
            label9 = new System.Windows.Forms.Label();
            btnClose = new System.Windows.Forms.Button();
            btnSave = new System.Windows.Forms.Button();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            txAntalEnheder = new System.Windows.Forms.TextBox();
            txNotes = new System.Windows.Forms.TextBox();
            pnlButtons.SuspendLayout();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 14);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(72, 15);
            label1.TabIndex = 0;
            label1.Text = "Redskabsfejl";
            // 
            // cbFejl
            // 
            cbFejl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbFejl.FormattingEnabled = true;
            cbFejl.Location = new System.Drawing.Point(146, 11);
            cbFejl.Name = "cbFejl";
            cbFejl.Size = new System.Drawing.Size(302, 23);
            cbFejl.TabIndex = 1;
            cbFejl.DrawItem += new System.Windows.Forms.DrawItemEventHandler(ComboBoxDrawItem);
            cbFejl.KeyUp += GearProblem_KeyUp;
            // 
            // ucDateTime1
            // 
            ucDateTime1.BackColor = System.Drawing.SystemColors.Control;
            ucDateTime1.Day = "";
            ucDateTime1.Hour = "";
            ucDateTime1.Location = new System.Drawing.Point(12, 70);
            ucDateTime1.Margin = new System.Windows.Forms.Padding(4);
            ucDateTime1.Minute = "";
            ucDateTime1.Month = "";
            ucDateTime1.Name = "ucDateTime1";
            ucDateTime1.Size = new System.Drawing.Size(283, 36);
            ucDateTime1.TabIndex = 4;
            ucDateTime1.Year = "";
            // 
            // ucPosition1
            // 
            ucPosition1.BackColor = System.Drawing.SystemColors.Control;
            ucPosition1.LatitudeDecimal = "";
            ucPosition1.LatitudeDecimalDegree = new decimal(new int[] { 0, 0, 0, int.MinValue });
            ucPosition1.LatitudeDegree = "";
            ucPosition1.LatitudeMinutes = "";
            ucPosition1.Location = new System.Drawing.Point(324, 68);
            ucPosition1.LongitudeDecimal = "";
            ucPosition1.LongitudeDecimalDegree = new decimal(new int[] { 0, 0, 0, int.MinValue });
            ucPosition1.LongitudeDegree = "";
            ucPosition1.LongitudeMinutes = "";
            ucPosition1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            ucPosition1.Name = "ucPosition1";
            ucPosition1.Size = new System.Drawing.Size(306, 59);
            ucPosition1.TabIndex = 5;
            // 
            // label2
            // 
            label2.Location = new System.Drawing.Point(12, 136);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(128, 39);
            label2.TabIndex = 6;
            label2.Text = "Afhjælpning v/tabt redskab";
            // 
            // cbRecovery
            // 
            cbRecovery.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbRecovery.FormattingEnabled = true;
            cbRecovery.Location = new System.Drawing.Point(146, 133);
            cbRecovery.Name = "cbRecovery";
            cbRecovery.Size = new System.Drawing.Size(484, 23);
            cbRecovery.TabIndex = 7;
            cbRecovery.DrawItem += new System.Windows.Forms.DrawItemEventHandler(ComboBoxDrawItem);
            cbRecovery.KeyUp += GearProblem_KeyUp;
            // 
            // pnlButtons
            // 
            pnlButtons.BackColor = System.Drawing.Color.Ivory;
            pnlButtons.Controls.Add(txNotes);
            pnlButtons.Controls.Add(btnDelete);
            pnlButtons.Controls.Add(label3);
            pnlButtons.Controls.Add(label9);
            pnlButtons.Controls.Add(btnClose);
            pnlButtons.Controls.Add(btnSave);
            pnlButtons.Location = new System.Drawing.Point(647, 0);
            pnlButtons.Margin = new System.Windows.Forms.Padding(4);
            pnlButtons.Name = "pnlButtons";
            pnlButtons.Size = new System.Drawing.Size(199, 325);
            pnlButtons.TabIndex = 10;
            // 
            // btnDelete
            // 
            btnDelete.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnDelete.Image = Properties.Resources.delete2;
            btnDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnDelete.Location = new System.Drawing.Point(11, 56);
            btnDelete.Margin = new System.Windows.Forms.Padding(4);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new System.Drawing.Size(175, 37);
            btnDelete.TabIndex = 1;
            btnDelete.Text = "&Slet";
            btnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnDelete.UseVisualStyleBackColor = true;
            btnDelete.Click += new System.EventHandler(btnDelete_Click);
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.ForeColor = System.Drawing.Color.Red;
            label9.Location = new System.Drawing.Point(17, 109);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(0, 15);
            label9.TabIndex = 3;
            // 
            // btnClose
            // 
            btnClose.DialogResult = System.Windows.Forms.DialogResult.Abort;
            btnClose.Image = Properties.Resources.exit;
            btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnClose.Location = new System.Drawing.Point(11, 240);
            btnClose.Margin = new System.Windows.Forms.Padding(4);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(175, 37);
            btnClose.TabIndex = 2;
            btnClose.Text = "&Luk";
            btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += new System.EventHandler(btnClose_Click);
            // 
            // btnSave
            // 
            btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnSave.Image = Properties.Resources.floppy_disk_green;
            btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnSave.Location = new System.Drawing.Point(11, 11);
            btnSave.Margin = new System.Windows.Forms.Padding(4);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(175, 37);
            btnSave.TabIndex = 0;
            btnSave.Text = "&Gem";
            btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += new System.EventHandler(btnSave_Click);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(11, 109);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(100, 15);
            label3.TabIndex = 8;
            label3.Text = "Kommentar (evt.)";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(12, 43);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(122, 15);
            label4.TabIndex = 2;
            label4.Text = "Antal berørte enheder";
            // 
            // txAntalEnheder
            // 
            txAntalEnheder.Location = new System.Drawing.Point(146, 40);
            txAntalEnheder.MaxLength = 5;
            txAntalEnheder.Name = "txAntalEnheder";
            txAntalEnheder.Size = new System.Drawing.Size(51, 23);
            txAntalEnheder.TabIndex = 3;
            txAntalEnheder.KeyPress += tx_NumeriskKeyPress;
            txAntalEnheder.KeyUp += GearProblem_KeyUp;
            // 
            // txNotes
            // 
            txNotes.Location = new System.Drawing.Point(11, 128);
            txNotes.Multiline = true;
            txNotes.Name = "txNotes";
            txNotes.Size = new System.Drawing.Size(167, 105);
            txNotes.TabIndex = 10;
            // 
            // frmGearProblem
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(842, 286);
            Controls.Add(txAntalEnheder);
            Controls.Add(label4);
            Controls.Add(pnlButtons);
            Controls.Add(cbRecovery);
            Controls.Add(label2);
            Controls.Add(ucPosition1);
            Controls.Add(ucDateTime1);
            Controls.Add(cbFejl);
            Controls.Add(label1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmGearProblem";
            Text = "Redskabs Problem";
            Load += frmGearProblem_Load;
            pnlButtons.ResumeLayout(false);
            pnlButtons.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbFejl;
        private ucDateTime ucDateTime1;
        private ucPosition ucPosition1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbRecovery;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txAntalEnheder;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.TextBox txNotes;
    }
}
