namespace Elog
{
    partial class frmArrival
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
            this.gbDateTime = new System.Windows.Forms.GroupBox();
            this.ucDateTime1 = new Elog.ucDateTime();
            this.gbHavn = new System.Windows.Forms.GroupBox();
            this.cbHavn = new System.Windows.Forms.ComboBox();
            this.gbLanding = new System.Windows.Forms.GroupBox();
            this.rbLandingAlt = new System.Windows.Forms.RadioButton();
            this.rbLandingDelvis = new System.Windows.Forms.RadioButton();
            this.rbLandingIngen = new System.Windows.Forms.RadioButton();
            this.Handling = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.gbFangst = new System.Windows.Forms.GroupBox();
            this.dgvFangst = new System.Windows.Forms.DataGridView();
            this.Art = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Farvand = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Eez = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Kg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AntalStk = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BMS = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Logbog = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OpEnhed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbNoter = new System.Windows.Forms.GroupBox();
            this.txNotes = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.gbDateTime.SuspendLayout();
            this.gbHavn.SuspendLayout();
            this.gbLanding.SuspendLayout();
            this.gbFangst.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFangst)).BeginInit();
            this.gbNoter.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbDateTime
            // 
            this.gbDateTime.Controls.Add(this.ucDateTime1);
            this.gbDateTime.Location = new System.Drawing.Point(12, 12);
            this.gbDateTime.Name = "gbDateTime";
            this.gbDateTime.Size = new System.Drawing.Size(300, 60);
            this.gbDateTime.TabIndex = 0;
            this.gbDateTime.TabStop = false;
            this.gbDateTime.Text = "Ankomst dato og tid";
            // 
            // ucDateTime1
            // 
            this.ucDateTime1.Location = new System.Drawing.Point(10, 18);
            this.ucDateTime1.Name = "ucDateTime1";
            this.ucDateTime1.Size = new System.Drawing.Size(283, 36);
            this.ucDateTime1.TabIndex = 0;
            // 
            // gbHavn
            // 
            this.gbHavn.Controls.Add(this.cbHavn);
            this.gbHavn.Location = new System.Drawing.Point(318, 12);
            this.gbHavn.Name = "gbHavn";
            this.gbHavn.Size = new System.Drawing.Size(430, 60);
            this.gbHavn.TabIndex = 1;
            this.gbHavn.TabStop = false;
            this.gbHavn.Text = "Ankomsthavn";
            // 
            // cbHavn
            // 
            this.cbHavn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbHavn.Location = new System.Drawing.Point(10, 24);
            this.cbHavn.Name = "cbHavn";
            this.cbHavn.Size = new System.Drawing.Size(410, 24);
            this.cbHavn.TabIndex = 0;
            // 
            // gbLanding
            // 
            this.gbLanding.Controls.Add(this.rbLandingAlt);
            this.gbLanding.Controls.Add(this.rbLandingDelvis);
            this.gbLanding.Controls.Add(this.rbLandingIngen);
            this.gbLanding.Location = new System.Drawing.Point(12, 78);
            this.gbLanding.Name = "gbLanding";
            this.gbLanding.Size = new System.Drawing.Size(736, 55);
            this.gbLanding.TabIndex = 2;
            this.gbLanding.TabStop = false;
            this.gbLanding.Text = "Landing";
            // 
            // rbLandingAlt
            // 
            this.rbLandingAlt.Location = new System.Drawing.Point(10, 22);
            this.rbLandingAlt.Name = "rbLandingAlt";
            this.rbLandingAlt.Size = new System.Drawing.Size(180, 24);
            this.rbLandingAlt.TabIndex = 0;
            this.rbLandingAlt.Text = "Landing - Alt";
            this.rbLandingAlt.CheckedChanged += new System.EventHandler(this.rbLanding_CheckedChanged);
            // 
            // rbLandingDelvis
            // 
            this.rbLandingDelvis.Location = new System.Drawing.Point(210, 22);
            this.rbLandingDelvis.Name = "rbLandingDelvis";
            this.rbLandingDelvis.Size = new System.Drawing.Size(180, 24);
            this.rbLandingDelvis.TabIndex = 1;
            this.rbLandingDelvis.Text = "Landing - Delvis";
            this.rbLandingDelvis.CheckedChanged += new System.EventHandler(this.rbLanding_CheckedChanged);
            // 
            // rbLandingIngen
            // 
            this.rbLandingIngen.Location = new System.Drawing.Point(410, 22);
            this.rbLandingIngen.Name = "rbLandingIngen";
            this.rbLandingIngen.Size = new System.Drawing.Size(180, 24);
            this.rbLandingIngen.TabIndex = 2;
            this.rbLandingIngen.Text = "Ingen landing";
            this.rbLandingIngen.CheckedChanged += new System.EventHandler(this.rbLanding_CheckedChanged);
            // 
            // gbFangst
            // 
            this.gbFangst.Controls.Add(this.dgvFangst);
            this.gbFangst.Location = new System.Drawing.Point(12, 139);
            this.gbFangst.Name = "gbFangst";
            this.gbFangst.Size = new System.Drawing.Size(736, 220);
            this.gbFangst.TabIndex = 3;
            this.gbFangst.TabStop = false;
            this.gbFangst.Text = "Fangst ombord";
            // 
            // dgvFangst
            // 
            this.dgvFangst.AllowUserToResizeRows = false;
            this.dgvFangst.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFangst.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Art,
            this.Farvand,
            this.Eez,
            this.Kg,
            this.AntalStk,
            this.BMS,
            this.Logbog,
            this.Handling,
            this.OpEnhed});
            this.dgvFangst.AllowUserToAddRows = false;
            this.dgvFangst.AllowUserToDeleteRows = false;
            this.dgvFangst.Location = new System.Drawing.Point(10, 20);
            this.dgvFangst.Name = "dgvFangst";
            this.dgvFangst.RowHeadersWidth = 24;
            this.dgvFangst.Size = new System.Drawing.Size(716, 190);
            this.dgvFangst.TabIndex = 0;
            // 
            // Art
            // 
            this.Art.HeaderText = "Art";
            this.Art.Name = "Art";
            this.Art.ReadOnly = true;
            this.Art.Width = 55;
            // 
            // Farvand
            // 
            this.Farvand.HeaderText = "Farvand";
            this.Farvand.Name = "Farvand";
            this.Farvand.ReadOnly = true;
            this.Farvand.Width = 60;
            // 
            // Eez
            // 
            this.Eez.HeaderText = "Zone";
            this.Eez.Name = "Eez";
            this.Eez.ReadOnly = true;
            this.Eez.Width = 45;
            // 
            // Kg
            // 
            this.Kg.HeaderText = "Kg";
            this.Kg.Name = "Kg";
            this.Kg.ReadOnly = true;
            this.Kg.Width = 65;
            // 
            // AntalStk
            // 
            this.AntalStk.HeaderText = "Antal stk.";
            this.AntalStk.Name = "AntalStk";
            this.AntalStk.ReadOnly = true;
            this.AntalStk.Width = 50;
            // 
            // BMS
            // 
            this.BMS.HeaderText = "BMS";
            this.BMS.Name = "BMS";
            this.BMS.ReadOnly = true;
            this.BMS.Width = 40;
            // 
            // Logbog
            // 
            this.Logbog.HeaderText = "Logbog";
            this.Logbog.Name = "Logbog";
            this.Logbog.ReadOnly = true;
            this.Logbog.Width = 60;
            // 
            // Handling
            // 
            this.Handling.HeaderText = "Handling";
            this.Handling.Items.AddRange(new object[] {
            "Landes",
            "Beholdes ombord",
            "Opbevares (fad/dam)"});
            this.Handling.Name = "Handling";
            this.Handling.Width = 140;
            // 
            // OpEnhed
            // 
            this.OpEnhed.HeaderText = "Op. enhed";
            this.OpEnhed.Name = "OpEnhed";
            this.OpEnhed.Width = 75;
            // 
            // gbNoter
            // 
            this.gbNoter.Controls.Add(this.txNotes);
            this.gbNoter.Location = new System.Drawing.Point(12, 365);
            this.gbNoter.Name = "gbNoter";
            this.gbNoter.Size = new System.Drawing.Size(736, 55);
            this.gbNoter.TabIndex = 4;
            this.gbNoter.TabStop = false;
            this.gbNoter.Text = "Kommentar (Evt.)";
            // 
            // txNotes
            // 
            this.txNotes.Location = new System.Drawing.Point(10, 22);
            this.txNotes.Name = "txNotes";
            this.txNotes.Size = new System.Drawing.Size(716, 22);
            this.txNotes.TabIndex = 0;
            // 
            // btnSave
            // 
            this.btnSave.Image = global::Elog.Properties.Resources.floppy_disk_green;
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(12, 430);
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
            this.btnClose.Location = new System.Drawing.Point(638, 430);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(110, 42);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "&Luk";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmArrival
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(760, 484);
            this.Controls.Add(this.gbDateTime);
            this.Controls.Add(this.gbHavn);
            this.Controls.Add(this.gbLanding);
            this.Controls.Add(this.gbFangst);
            this.Controls.Add(this.gbNoter);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = global::Elog.Properties.Resources.frmarrival;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmArrival";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ankomst";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmArrival_FormClosing);
            this.Load += new System.EventHandler(this.frmArrival_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmArrival_KeyUp);
            this.gbDateTime.ResumeLayout(false);
            this.gbHavn.ResumeLayout(false);
            this.gbLanding.ResumeLayout(false);
            this.gbFangst.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFangst)).EndInit();
            this.gbNoter.ResumeLayout(false);
            this.gbNoter.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbDateTime;
        private Elog.ucDateTime ucDateTime1;
        private System.Windows.Forms.GroupBox gbHavn;
        private System.Windows.Forms.ComboBox cbHavn;
        private System.Windows.Forms.GroupBox gbLanding;
        private System.Windows.Forms.RadioButton rbLandingAlt;
        private System.Windows.Forms.RadioButton rbLandingDelvis;
        private System.Windows.Forms.RadioButton rbLandingIngen;
        private System.Windows.Forms.GroupBox gbFangst;
        private System.Windows.Forms.DataGridView dgvFangst;
        private System.Windows.Forms.DataGridViewTextBoxColumn Art;
        private System.Windows.Forms.DataGridViewTextBoxColumn Farvand;
        private System.Windows.Forms.DataGridViewTextBoxColumn Eez;
        private System.Windows.Forms.DataGridViewTextBoxColumn Kg;
        private System.Windows.Forms.DataGridViewTextBoxColumn AntalStk;
        private System.Windows.Forms.DataGridViewCheckBoxColumn BMS;
        private System.Windows.Forms.DataGridViewTextBoxColumn Logbog;
        private System.Windows.Forms.DataGridViewTextBoxColumn OpEnhed;
        private System.Windows.Forms.DataGridViewComboBoxColumn Handling;
        private System.Windows.Forms.GroupBox gbNoter;
        private System.Windows.Forms.TextBox txNotes;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
