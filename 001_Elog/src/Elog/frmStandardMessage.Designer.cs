namespace Elog
{
    partial class frmStandardMessage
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
            this.components = new System.ComponentModel.Container();
            this.gbBesked = new System.Windows.Forms.GroupBox();
            this.cbBesked = new System.Windows.Forms.ComboBox();
            this.gbDateTime = new System.Windows.Forms.GroupBox();
            this.ucDateTime1 = new Elog.ucDateTime();
            this.gbPosition = new System.Windows.Forms.GroupBox();
            this.ucPosition1 = new Elog.ucPosition();
            this.gbFarvand = new System.Windows.Forms.GroupBox();
            this.lbFarvand = new System.Windows.Forms.Label();
            this.cbFarvand = new System.Windows.Forms.ComboBox();
            this.lbEez = new System.Windows.Forms.Label();
            this.cbEez = new System.Windows.Forms.ComboBox();
            this.gbNoter = new System.Windows.Forms.GroupBox();
            this.txNotes = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.gbBesked.SuspendLayout();
            this.gbDateTime.SuspendLayout();
            this.gbPosition.SuspendLayout();
            this.gbFarvand.SuspendLayout();
            this.gbNoter.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbBesked
            // 
            this.gbBesked.Controls.Add(this.cbBesked);
            this.gbBesked.Location = new System.Drawing.Point(12, 12);
            this.gbBesked.Name = "gbBesked";
            this.gbBesked.Size = new System.Drawing.Size(420, 55);
            this.gbBesked.TabIndex = 0;
            this.gbBesked.TabStop = false;
            this.gbBesked.Text = "Standard besked";
            // 
            // cbBesked
            // 
            this.cbBesked.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBesked.Location = new System.Drawing.Point(10, 22);
            this.cbBesked.Name = "cbBesked";
            this.cbBesked.Size = new System.Drawing.Size(400, 24);
            this.cbBesked.TabIndex = 0;
            // 
            // gbDateTime
            // 
            this.gbDateTime.Controls.Add(this.ucDateTime1);
            this.gbDateTime.Location = new System.Drawing.Point(12, 73);
            this.gbDateTime.Name = "gbDateTime";
            this.gbDateTime.Size = new System.Drawing.Size(420, 60);
            this.gbDateTime.TabIndex = 1;
            this.gbDateTime.TabStop = false;
            this.gbDateTime.Text = "Dato og tid";
            // 
            // ucDateTime1
            // 
            this.ucDateTime1.Location = new System.Drawing.Point(10, 18);
            this.ucDateTime1.Name = "ucDateTime1";
            this.ucDateTime1.Size = new System.Drawing.Size(283, 36);
            this.ucDateTime1.TabIndex = 0;
            // 
            // gbPosition
            // 
            this.gbPosition.Controls.Add(this.ucPosition1);
            this.gbPosition.Location = new System.Drawing.Point(12, 139);
            this.gbPosition.Name = "gbPosition";
            this.gbPosition.Size = new System.Drawing.Size(420, 83);
            this.gbPosition.TabIndex = 2;
            this.gbPosition.TabStop = false;
            this.gbPosition.Text = "Position";
            // 
            // ucPosition1
            // 
            this.ucPosition1.Location = new System.Drawing.Point(10, 18);
            this.ucPosition1.Name = "ucPosition1";
            this.ucPosition1.Size = new System.Drawing.Size(306, 59);
            this.ucPosition1.TabIndex = 0;
            // 
            // gbFarvand
            // 
            this.gbFarvand.Controls.Add(this.lbFarvand);
            this.gbFarvand.Controls.Add(this.cbFarvand);
            this.gbFarvand.Controls.Add(this.lbEez);
            this.gbFarvand.Controls.Add(this.cbEez);
            this.gbFarvand.Location = new System.Drawing.Point(12, 228);
            this.gbFarvand.Name = "gbFarvand";
            this.gbFarvand.Size = new System.Drawing.Size(420, 85);
            this.gbFarvand.TabIndex = 3;
            this.gbFarvand.TabStop = false;
            this.gbFarvand.Text = "Farvand";
            // 
            // lbFarvand
            // 
            this.lbFarvand.Location = new System.Drawing.Point(10, 24);
            this.lbFarvand.Name = "lbFarvand";
            this.lbFarvand.Size = new System.Drawing.Size(120, 20);
            this.lbFarvand.TabIndex = 0;
            this.lbFarvand.Text = "Farvand";
            // 
            // cbFarvand
            // 
            this.cbFarvand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFarvand.Location = new System.Drawing.Point(135, 21);
            this.cbFarvand.Name = "cbFarvand";
            this.cbFarvand.Size = new System.Drawing.Size(275, 24);
            this.cbFarvand.TabIndex = 1;
            // 
            // lbEez
            // 
            this.lbEez.Location = new System.Drawing.Point(10, 54);
            this.lbEez.Name = "lbEez";
            this.lbEez.Size = new System.Drawing.Size(120, 20);
            this.lbEez.TabIndex = 2;
            this.lbEez.Text = "Økonomisk zone";
            // 
            // cbEez
            // 
            this.cbEez.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEez.Location = new System.Drawing.Point(135, 51);
            this.cbEez.Name = "cbEez";
            this.cbEez.Size = new System.Drawing.Size(275, 24);
            this.cbEez.TabIndex = 3;
            // 
            // gbNoter
            // 
            this.gbNoter.Controls.Add(this.txNotes);
            this.gbNoter.Location = new System.Drawing.Point(12, 319);
            this.gbNoter.Name = "gbNoter";
            this.gbNoter.Size = new System.Drawing.Size(420, 55);
            this.gbNoter.TabIndex = 4;
            this.gbNoter.TabStop = false;
            this.gbNoter.Text = "Kommentar (Evt.)";
            // 
            // txNotes
            // 
            this.txNotes.Location = new System.Drawing.Point(10, 22);
            this.txNotes.Name = "txNotes";
            this.txNotes.Size = new System.Drawing.Size(400, 22);
            this.txNotes.TabIndex = 0;
            // 
            // btnSave
            // 
            this.btnSave.Image = global::Elog.Properties.Resources.floppy_disk_green;
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(12, 384);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(110, 42);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "&Gem";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Image = global::Elog.Properties.Resources.exit;
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.Location = new System.Drawing.Point(322, 384);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(110, 42);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "&Luk";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmStandardMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 438);
            this.Controls.Add(this.gbBesked);
            this.Controls.Add(this.gbDateTime);
            this.Controls.Add(this.gbPosition);
            this.Controls.Add(this.gbFarvand);
            this.Controls.Add(this.gbNoter);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmStandardMessage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Standard besked";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmStandardMessage_FormClosing);
            this.Load += new System.EventHandler(this.frmStandardMessage_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmStandardMessage_KeyUp);
            this.gbBesked.ResumeLayout(false);
            this.gbDateTime.ResumeLayout(false);
            this.gbPosition.ResumeLayout(false);
            this.gbFarvand.ResumeLayout(false);
            this.gbNoter.ResumeLayout(false);
            this.gbNoter.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbBesked;
        private System.Windows.Forms.ComboBox cbBesked;
        private System.Windows.Forms.GroupBox gbDateTime;
        private Elog.ucDateTime ucDateTime1;
        private System.Windows.Forms.GroupBox gbPosition;
        private Elog.ucPosition ucPosition1;
        private System.Windows.Forms.GroupBox gbFarvand;
        private System.Windows.Forms.Label lbFarvand;
        private System.Windows.Forms.ComboBox cbFarvand;
        private System.Windows.Forms.Label lbEez;
        private System.Windows.Forms.ComboBox cbEez;
        private System.Windows.Forms.GroupBox gbNoter;
        private System.Windows.Forms.TextBox txNotes;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
