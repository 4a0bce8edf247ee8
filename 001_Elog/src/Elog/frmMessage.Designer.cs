namespace Elog
{
    partial class frmMessage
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
            this.dgvBeskeder = new System.Windows.Forms.DataGridView();
            this.DatoTid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Afsender = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BeskedTekst = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BeskedId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Laest = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txBesked = new System.Windows.Forms.TextBox();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBeskeder)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvBeskeder
            // 
            this.dgvBeskeder.AllowUserToAddRows = false;
            this.dgvBeskeder.AllowUserToDeleteRows = false;
            this.dgvBeskeder.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvBeskeder.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvBeskeder.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBeskeder.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DatoTid,
            this.Afsender,
            this.BeskedTekst,
            this.BeskedId,
            this.Laest});
            this.dgvBeskeder.Location = new System.Drawing.Point(12, 12);
            this.dgvBeskeder.MultiSelect = false;
            this.dgvBeskeder.Name = "dgvBeskeder";
            this.dgvBeskeder.ReadOnly = true;
            this.dgvBeskeder.RowHeadersVisible = false;
            this.dgvBeskeder.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvBeskeder.Size = new System.Drawing.Size(636, 220);
            this.dgvBeskeder.TabIndex = 0;
            this.dgvBeskeder.SelectionChanged += new System.EventHandler(this.dgvBeskeder_SelectionChanged);
            // 
            // DatoTid
            // 
            this.DatoTid.HeaderText = "Modtaget";
            this.DatoTid.Name = "DatoTid";
            this.DatoTid.ReadOnly = true;
            this.DatoTid.Width = 130;
            // 
            // Afsender
            // 
            this.Afsender.HeaderText = "Fra";
            this.Afsender.Name = "Afsender";
            this.Afsender.ReadOnly = true;
            this.Afsender.Width = 90;
            // 
            // BeskedTekst
            // 
            this.BeskedTekst.HeaderText = "Besked";
            this.BeskedTekst.Name = "BeskedTekst";
            this.BeskedTekst.ReadOnly = true;
            // 
            // BeskedId
            // 
            this.BeskedId.HeaderText = "Id";
            this.BeskedId.Name = "BeskedId";
            this.BeskedId.ReadOnly = true;
            this.BeskedId.Visible = false;
            // 
            // Laest
            // 
            this.Laest.HeaderText = "Læst";
            this.Laest.Name = "Laest";
            this.Laest.ReadOnly = true;
            this.Laest.Visible = false;
            // 
            // txBesked
            // 
            this.txBesked.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txBesked.BackColor = System.Drawing.SystemColors.Window;
            this.txBesked.Location = new System.Drawing.Point(12, 240);
            this.txBesked.Multiline = true;
            this.txBesked.Name = "txBesked";
            this.txBesked.ReadOnly = true;
            this.txBesked.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txBesked.Size = new System.Drawing.Size(636, 130);
            this.txBesked.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(558, 378);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 28);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Luk";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(660, 414);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.txBesked);
            this.Controls.Add(this.dgvBeskeder);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.KeyPreview = true;
            this.Name = "frmMessage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Beskeder fra land";
            this.Load += new System.EventHandler(this.frmMessage_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMessage_FormClosing);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmMessage_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBeskeder)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvBeskeder;
        private System.Windows.Forms.DataGridViewTextBoxColumn DatoTid;
        private System.Windows.Forms.DataGridViewTextBoxColumn Afsender;
        private System.Windows.Forms.DataGridViewTextBoxColumn BeskedTekst;
        private System.Windows.Forms.DataGridViewTextBoxColumn BeskedId;
        private System.Windows.Forms.DataGridViewTextBoxColumn Laest;
        private System.Windows.Forms.TextBox txBesked;
        private System.Windows.Forms.Button btnClose;
    }
}
