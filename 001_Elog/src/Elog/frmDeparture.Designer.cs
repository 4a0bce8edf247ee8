namespace Elog
{
    partial class frmDeparture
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
            this.gbMaster = new System.Windows.Forms.GroupBox();
            this.cbMaster = new System.Windows.Forms.ComboBox();
            this.gbAktivitet = new System.Windows.Forms.GroupBox();
            this.cbAktivitet = new System.Windows.Forms.ComboBox();
            this.gbRedskaber = new System.Windows.Forms.GroupBox();
            this.clbRedskaber = new System.Windows.Forms.CheckedListBox();
            this.gbFangst = new System.Windows.Forms.GroupBox();
            this.dgvFangst = new System.Windows.Forms.DataGridView();
            this.Art = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Farvand = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Eez = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Kg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AntalStk = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BMS = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Logbog = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbNoter = new System.Windows.Forms.GroupBox();
            this.txNotes = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.gbDateTime.SuspendLayout();
            this.gbHavn.SuspendLayout();
            this.gbMaster.SuspendLayout();
            this.gbAktivitet.SuspendLayout();
            this.gbRedskaber.SuspendLayout();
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
            this.gbDateTime.Text = "Afrejse dato og tid";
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
            this.gbHavn.Size = new System.Drawing.Size(300, 60);
            this.gbHavn.TabIndex = 1;
            this.gbHavn.TabStop = false;
            this.gbHavn.Text = "Afrejsehavn";
            // 
            // cbHavn
            // 
            this.cbHavn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbHavn.Location = new System.Drawing.Point(10, 24);
            this.cbHavn.Name = "cbHavn";
            this.cbHavn.Size = new System.Drawing.Size(280, 24);
            this.cbHavn.TabIndex = 0;
            // 
            // gbMaster
            // 
            this.gbMaster.Controls.Add(this.cbMaster);
            this.gbMaster.Location = new System.Drawing.Point(12, 78);
            this.gbMaster.Name = "gbMaster";
            this.gbMaster.Size = new System.Drawing.Size(300, 60);
            this.gbMaster.TabIndex = 2;
            this.gbMaster.TabStop = false;
            this.gbMaster.Text = "Fartøjsfører";
            // 
            // cbMaster
            // 
            this.cbMaster.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMaster.Location = new System.Drawing.Point(10, 24);
            this.cbMaster.Name = "cbMaster";
            this.cbMaster.Size = new System.Drawing.Size(280, 24);
            this.cbMaster.TabIndex = 0;
            // 
            // gbAktivitet
            // 
            this.gbAktivitet.Controls.Add(this.cbAktivitet);
            this.gbAktivitet.Location = new System.Drawing.Point(318, 78);
            this.gbAktivitet.Name = "gbAktivitet";
            this.gbAktivitet.Size = new System.Drawing.Size(300, 60);
            this.gbAktivitet.TabIndex = 3;
            this.gbAktivitet.TabStop = false;
            this.gbAktivitet.Text = "Forventet aktivitet";
            // 
            // cbAktivitet
            // 
            this.cbAktivitet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAktivitet.Location = new System.Drawing.Point(10, 24);
            this.cbAktivitet.Name = "cbAktivitet";
            this.cbAktivitet.Size = new System.Drawing.Size(280, 24);
            this.cbAktivitet.TabIndex = 0;
            // 
            // gbRedskaber
            // 
            this.gbRedskaber.Controls.Add(this.clbRedskaber);
            this.gbRedskaber.Location = new System.Drawing.Point(12, 144);
            this.gbRedskaber.Name = "gbRedskaber";
            this.gbRedskaber.Size = new System.Drawing.Size(606, 110);
            this.gbRedskaber.TabIndex = 4;
            this.gbRedskaber.TabStop = false;
            this.gbRedskaber.Text = "Redskaber ombord";
            // 
            // clbRedskaber
            // 
            this.clbRedskaber.CheckOnClick = true;
            this.clbRedskaber.Location = new System.Drawing.Point(10, 20);
            this.clbRedskaber.Name = "clbRedskaber";
            this.clbRedskaber.Size = new System.Drawing.Size(586, 80);
            this.clbRedskaber.TabIndex = 0;
            // 
            // gbFangst
            // 
            this.gbFangst.Controls.Add(this.dgvFangst);
            this.gbFangst.Location = new System.Drawing.Point(12, 260);
            this.gbFangst.Name = "gbFangst";
            this.gbFangst.Size = new System.Drawing.Size(606, 160);
            this.gbFangst.TabIndex = 5;
            this.gbFangst.TabStop = false;
            this.gbFangst.Text = "Ombordværende fangst";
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
            this.Logbog});
            this.dgvFangst.Location = new System.Drawing.Point(10, 20);
            this.dgvFangst.Name = "dgvFangst";
            this.dgvFangst.RowHeadersWidth = 24;
            this.dgvFangst.Size = new System.Drawing.Size(586, 130);
            this.dgvFangst.TabIndex = 0;
            // 
            // Art
            // 
            this.Art.HeaderText = "Art";
            this.Art.Name = "Art";
            this.Art.Width = 60;
            // 
            // Farvand
            // 
            this.Farvand.HeaderText = "Farvand";
            this.Farvand.Name = "Farvand";
            this.Farvand.Width = 70;
            // 
            // Eez
            // 
            this.Eez.HeaderText = "Zone";
            this.Eez.Name = "Eez";
            this.Eez.Width = 50;
            // 
            // Kg
            // 
            this.Kg.HeaderText = "Kg";
            this.Kg.Name = "Kg";
            this.Kg.Width = 70;
            // 
            // AntalStk
            // 
            this.AntalStk.HeaderText = "Antal stk.";
            this.AntalStk.Name = "AntalStk";
            this.AntalStk.Width = 60;
            // 
            // BMS
            // 
            this.BMS.HeaderText = "BMS";
            this.BMS.Name = "BMS";
            this.BMS.Width = 40;
            // 
            // Logbog
            // 
            this.Logbog.HeaderText = "Logbog";
            this.Logbog.Name = "Logbog";
            this.Logbog.Width = 70;
            // 
            // gbNoter
            // 
            this.gbNoter.Controls.Add(this.txNotes);
            this.gbNoter.Location = new System.Drawing.Point(12, 426);
            this.gbNoter.Name = "gbNoter";
            this.gbNoter.Size = new System.Drawing.Size(606, 55);
            this.gbNoter.TabIndex = 6;
            this.gbNoter.TabStop = false;
            this.gbNoter.Text = "Kommentar (Evt.)";
            // 
            // txNotes
            // 
            this.txNotes.Location = new System.Drawing.Point(10, 22);
            this.txNotes.Name = "txNotes";
            this.txNotes.Size = new System.Drawing.Size(586, 22);
            this.txNotes.TabIndex = 0;
            // 
            // btnSave
            // 
            this.btnSave.Image = global::Elog.Properties.Resources.floppy_disk_green;
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(12, 491);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(110, 42);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "&Gem";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Image = global::Elog.Properties.Resources.exit;
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.Location = new System.Drawing.Point(508, 491);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(110, 42);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "&Luk";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmDeparture
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(630, 545);
            this.Controls.Add(this.gbDateTime);
            this.Controls.Add(this.gbHavn);
            this.Controls.Add(this.gbMaster);
            this.Controls.Add(this.gbAktivitet);
            this.Controls.Add(this.gbRedskaber);
            this.Controls.Add(this.gbFangst);
            this.Controls.Add(this.gbNoter);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = global::Elog.Properties.Resources.frmdeparture;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDeparture";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Afrejse";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDeparture_FormClosing);
            this.Load += new System.EventHandler(this.frmDeparture_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmDeparture_KeyUp);
            this.gbDateTime.ResumeLayout(false);
            this.gbHavn.ResumeLayout(false);
            this.gbMaster.ResumeLayout(false);
            this.gbAktivitet.ResumeLayout(false);
            this.gbRedskaber.ResumeLayout(false);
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
        private System.Windows.Forms.GroupBox gbMaster;
        private System.Windows.Forms.ComboBox cbMaster;
        private System.Windows.Forms.GroupBox gbAktivitet;
        private System.Windows.Forms.ComboBox cbAktivitet;
        private System.Windows.Forms.GroupBox gbRedskaber;
        private System.Windows.Forms.CheckedListBox clbRedskaber;
        private System.Windows.Forms.GroupBox gbFangst;
        private System.Windows.Forms.DataGridView dgvFangst;
        private System.Windows.Forms.DataGridViewTextBoxColumn Art;
        private System.Windows.Forms.DataGridViewTextBoxColumn Farvand;
        private System.Windows.Forms.DataGridViewTextBoxColumn Eez;
        private System.Windows.Forms.DataGridViewTextBoxColumn Kg;
        private System.Windows.Forms.DataGridViewTextBoxColumn AntalStk;
        private System.Windows.Forms.DataGridViewCheckBoxColumn BMS;
        private System.Windows.Forms.DataGridViewTextBoxColumn Logbog;
        private System.Windows.Forms.GroupBox gbNoter;
        private System.Windows.Forms.TextBox txNotes;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
