namespace Elog
{
    partial class frmLandingDeclaration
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
            this.gbLogbook = new System.Windows.Forms.GroupBox();
            this.cbLogbook = new System.Windows.Forms.ComboBox();
            this.gbLanding = new System.Windows.Forms.GroupBox();
            this.lbDateTime = new System.Windows.Forms.Label();
            this.ucDateTime1 = new Elog.ucDateTime();
            this.lbHavn = new System.Windows.Forms.Label();
            this.cbHavn = new System.Windows.Forms.ComboBox();
            this.gbCatch = new System.Windows.Forms.GroupBox();
            this.dgvLanding = new System.Windows.Forms.DataGridView();
            this.FvdEez = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Art = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Kg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Stk = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BMS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Tilstand = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Konservering = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.gbBuyers = new System.Windows.Forms.GroupBox();
            this.clbBuyers = new System.Windows.Forms.CheckedListBox();
            this.gbNoter = new System.Windows.Forms.GroupBox();
            this.txNotes = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnSaveTransmit = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.gbLogbook.SuspendLayout();
            this.gbLanding.SuspendLayout();
            this.gbCatch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLanding)).BeginInit();
            this.gbBuyers.SuspendLayout();
            this.gbNoter.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbLogbook
            // 
            this.gbLogbook.Controls.Add(this.cbLogbook);
            this.gbLogbook.Location = new System.Drawing.Point(12, 12);
            this.gbLogbook.Name = "gbLogbook";
            this.gbLogbook.Size = new System.Drawing.Size(360, 55);
            this.gbLogbook.TabIndex = 0;
            this.gbLogbook.TabStop = false;
            this.gbLogbook.Text = "Afsluttet logbog";
            // 
            // cbLogbook
            // 
            this.cbLogbook.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLogbook.Location = new System.Drawing.Point(10, 22);
            this.cbLogbook.Name = "cbLogbook";
            this.cbLogbook.Size = new System.Drawing.Size(340, 24);
            this.cbLogbook.TabIndex = 0;
            this.cbLogbook.SelectedIndexChanged += new System.EventHandler(this.cbLogbook_SelectedIndexChanged);
            // 
            // gbLanding
            // 
            this.gbLanding.Controls.Add(this.lbDateTime);
            this.gbLanding.Controls.Add(this.ucDateTime1);
            this.gbLanding.Controls.Add(this.lbHavn);
            this.gbLanding.Controls.Add(this.cbHavn);
            this.gbLanding.Location = new System.Drawing.Point(380, 12);
            this.gbLanding.Name = "gbLanding";
            this.gbLanding.Size = new System.Drawing.Size(420, 95);
            this.gbLanding.TabIndex = 1;
            this.gbLanding.TabStop = false;
            this.gbLanding.Text = "Landing";
            // 
            // lbDateTime
            // 
            this.lbDateTime.Location = new System.Drawing.Point(10, 26);
            this.lbDateTime.Name = "lbDateTime";
            this.lbDateTime.Size = new System.Drawing.Size(95, 20);
            this.lbDateTime.TabIndex = 0;
            this.lbDateTime.Text = "Dato && tid";
            // 
            // ucDateTime1
            // 
            this.ucDateTime1.Location = new System.Drawing.Point(105, 18);
            this.ucDateTime1.Name = "ucDateTime1";
            this.ucDateTime1.Size = new System.Drawing.Size(283, 36);
            this.ucDateTime1.TabIndex = 1;
            // 
            // lbHavn
            // 
            this.lbHavn.Location = new System.Drawing.Point(10, 62);
            this.lbHavn.Name = "lbHavn";
            this.lbHavn.Size = new System.Drawing.Size(95, 20);
            this.lbHavn.TabIndex = 2;
            this.lbHavn.Text = "Landingsplads";
            // 
            // cbHavn
            // 
            this.cbHavn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbHavn.Location = new System.Drawing.Point(105, 59);
            this.cbHavn.Name = "cbHavn";
            this.cbHavn.Size = new System.Drawing.Size(303, 24);
            this.cbHavn.TabIndex = 3;
            // 
            // gbCatch
            // 
            this.gbCatch.Controls.Add(this.dgvLanding);
            this.gbCatch.Location = new System.Drawing.Point(12, 113);
            this.gbCatch.Name = "gbCatch";
            this.gbCatch.Size = new System.Drawing.Size(788, 230);
            this.gbCatch.TabIndex = 2;
            this.gbCatch.TabStop = false;
            this.gbCatch.Text = "Landet fangst";
            // 
            // dgvLanding
            // 
            this.dgvLanding.AllowUserToAddRows = false;
            this.dgvLanding.AllowUserToDeleteRows = false;
            this.dgvLanding.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLanding.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FvdEez,
            this.Art,
            this.Kg,
            this.Stk,
            this.BMS,
            this.Tilstand,
            this.Konservering});
            this.dgvLanding.Location = new System.Drawing.Point(10, 22);
            this.dgvLanding.Name = "dgvLanding";
            this.dgvLanding.RowHeadersVisible = false;
            this.dgvLanding.Size = new System.Drawing.Size(768, 198);
            this.dgvLanding.TabIndex = 0;
            this.dgvLanding.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvLanding_DataError);
            // 
            // FvdEez
            // 
            this.FvdEez.HeaderText = "Farvand/Zone";
            this.FvdEez.Name = "FvdEez";
            this.FvdEez.ReadOnly = true;
            this.FvdEez.Width = 110;
            // 
            // Art
            // 
            this.Art.HeaderText = "Art";
            this.Art.Name = "Art";
            this.Art.ReadOnly = true;
            this.Art.Width = 60;
            // 
            // Kg
            // 
            this.Kg.HeaderText = "Kg";
            this.Kg.Name = "Kg";
            this.Kg.Width = 80;
            // 
            // Stk
            // 
            this.Stk.HeaderText = "Stk";
            this.Stk.Name = "Stk";
            this.Stk.Width = 60;
            // 
            // BMS
            // 
            this.BMS.HeaderText = "BMS";
            this.BMS.Name = "BMS";
            this.BMS.ReadOnly = true;
            this.BMS.Width = 50;
            // 
            // Tilstand
            // 
            this.Tilstand.HeaderText = "Tilstand";
            this.Tilstand.Name = "Tilstand";
            this.Tilstand.Width = 170;
            // 
            // Konservering
            // 
            this.Konservering.HeaderText = "Konservering";
            this.Konservering.Name = "Konservering";
            this.Konservering.Width = 170;
            // 
            // gbBuyers
            // 
            this.gbBuyers.Controls.Add(this.clbBuyers);
            this.gbBuyers.Location = new System.Drawing.Point(12, 349);
            this.gbBuyers.Name = "gbBuyers";
            this.gbBuyers.Size = new System.Drawing.Size(390, 130);
            this.gbBuyers.TabIndex = 3;
            this.gbBuyers.TabStop = false;
            this.gbBuyers.Text = "Opkøbere";
            // 
            // clbBuyers
            // 
            this.clbBuyers.CheckOnClick = true;
            this.clbBuyers.Location = new System.Drawing.Point(10, 22);
            this.clbBuyers.Name = "clbBuyers";
            this.clbBuyers.Size = new System.Drawing.Size(370, 100);
            this.clbBuyers.TabIndex = 0;
            // 
            // gbNoter
            // 
            this.gbNoter.Controls.Add(this.txNotes);
            this.gbNoter.Location = new System.Drawing.Point(410, 349);
            this.gbNoter.Name = "gbNoter";
            this.gbNoter.Size = new System.Drawing.Size(390, 55);
            this.gbNoter.TabIndex = 4;
            this.gbNoter.TabStop = false;
            this.gbNoter.Text = "Kommentar (Evt.)";
            // 
            // txNotes
            // 
            this.txNotes.Location = new System.Drawing.Point(10, 22);
            this.txNotes.Name = "txNotes";
            this.txNotes.Size = new System.Drawing.Size(370, 22);
            this.txNotes.TabIndex = 0;
            // 
            // btnSave
            // 
            this.btnSave.Image = global::Elog.Properties.Resources.floppy_disk_green;
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(12, 489);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(110, 42);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "&Gem";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnSaveTransmit
            // 
            this.btnSaveTransmit.Image = global::Elog.Properties.Resources.Save_Send;
            this.btnSaveTransmit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSaveTransmit.Location = new System.Drawing.Point(130, 489);
            this.btnSaveTransmit.Name = "btnSaveTransmit";
            this.btnSaveTransmit.Size = new System.Drawing.Size(130, 42);
            this.btnSaveTransmit.TabIndex = 6;
            this.btnSaveTransmit.Text = "Gem && &Send";
            this.btnSaveTransmit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSaveTransmit.UseVisualStyleBackColor = true;
            this.btnSaveTransmit.Click += new System.EventHandler(this.btnSaveTransmit_Click);
            // 
            // btnClose
            // 
            this.btnClose.Image = global::Elog.Properties.Resources.exit;
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.Location = new System.Drawing.Point(690, 489);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(110, 42);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "&Luk";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmLandingDeclaration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(812, 543);
            this.Controls.Add(this.gbLogbook);
            this.Controls.Add(this.gbLanding);
            this.Controls.Add(this.gbCatch);
            this.Controls.Add(this.gbBuyers);
            this.Controls.Add(this.gbNoter);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnSaveTransmit);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLandingDeclaration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Landingserklæring";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmLandingDeclaration_FormClosing);
            this.Load += new System.EventHandler(this.frmLandingDeclaration_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmLandingDeclaration_KeyUp);
            this.gbLogbook.ResumeLayout(false);
            this.gbLanding.ResumeLayout(false);
            this.gbCatch.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLanding)).EndInit();
            this.gbBuyers.ResumeLayout(false);
            this.gbNoter.ResumeLayout(false);
            this.gbNoter.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbLogbook;
        private System.Windows.Forms.ComboBox cbLogbook;
        private System.Windows.Forms.GroupBox gbLanding;
        private System.Windows.Forms.Label lbDateTime;
        private Elog.ucDateTime ucDateTime1;
        private System.Windows.Forms.Label lbHavn;
        private System.Windows.Forms.ComboBox cbHavn;
        private System.Windows.Forms.GroupBox gbCatch;
        private System.Windows.Forms.DataGridView dgvLanding;
        private System.Windows.Forms.DataGridViewTextBoxColumn FvdEez;
        private System.Windows.Forms.DataGridViewTextBoxColumn Art;
        private System.Windows.Forms.DataGridViewTextBoxColumn Kg;
        private System.Windows.Forms.DataGridViewTextBoxColumn Stk;
        private System.Windows.Forms.DataGridViewTextBoxColumn BMS;
        private System.Windows.Forms.DataGridViewComboBoxColumn Tilstand;
        private System.Windows.Forms.DataGridViewComboBoxColumn Konservering;
        private System.Windows.Forms.GroupBox gbBuyers;
        private System.Windows.Forms.CheckedListBox clbBuyers;
        private System.Windows.Forms.GroupBox gbNoter;
        private System.Windows.Forms.TextBox txNotes;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnSaveTransmit;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
