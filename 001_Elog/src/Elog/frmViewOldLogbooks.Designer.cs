namespace Elog
{
    partial class frmViewOldLogbooks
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmViewOldLogbooks));
            this.dgvLogbooks = new System.Windows.Forms.DataGridView();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.LogbookNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DepartureDateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ArrivalDateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FinalDeliveryDateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TripID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SendLerk = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLogbooks)).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvLogbooks
            // 
            this.dgvLogbooks.AllowUserToAddRows = false;
            this.dgvLogbooks.AllowUserToDeleteRows = false;
            this.dgvLogbooks.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLogbooks.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.LogbookNo,
            this.DepartureDateTime,
            this.ArrivalDateTime,
            this.FinalDeliveryDateTime,
            this.Status,
            this.dataGridViewTextBoxColumn3,
            this.TripID,
            this.SendLerk});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvLogbooks.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvLogbooks.Location = new System.Drawing.Point(12, 12);
            this.dgvLogbooks.MultiSelect = false;
            this.dgvLogbooks.Name = "dgvLogbooks";
            this.dgvLogbooks.ReadOnly = true;
            this.dgvLogbooks.RowHeadersVisible = false;
            this.dgvLogbooks.RowTemplate.Height = 25;
            this.dgvLogbooks.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvLogbooks.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvLogbooks.ShowCellToolTips = false;
            this.dgvLogbooks.Size = new System.Drawing.Size(836, 615);
            this.dgvLogbooks.TabIndex = 1;
            this.dgvLogbooks.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvLogbooks_CellMouseDoubleClick);
            this.dgvLogbooks.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvLogbooks_KeyDown);
            this.dgvLogbooks.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvLogbooks_KeyUp);
            // 
            // pnlButtons
            // 
            this.pnlButtons.BackColor = System.Drawing.Color.Ivory;
            this.pnlButtons.Controls.Add(this.label5);
            this.pnlButtons.Controls.Add(this.btnClose);
            this.pnlButtons.Location = new System.Drawing.Point(848, -3);
            this.pnlButtons.Margin = new System.Windows.Forms.Padding(4);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(204, 652);
            this.pnlButtons.TabIndex = 10;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.label5.ForeColor = System.Drawing.Color.LimeGreen;
            this.label5.Location = new System.Drawing.Point(43, 209);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(0, 15);
            this.label5.TabIndex = 3;
            // 
            // btnClose
            // 
            this.btnClose.Image = global::Elog.Properties.Resources.exit;
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClose.Location = new System.Drawing.Point(10, 593);
            this.btnClose.Margin = new System.Windows.Forms.Padding(4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(175, 37);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "&Luk";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // LogbookNo
            // 
            this.LogbookNo.HeaderText = "Logbogs Nr.";
            this.LogbookNo.Name = "LogbookNo";
            this.LogbookNo.ReadOnly = true;
            this.LogbookNo.Width = 130;
            // 
            // DepartureDateTime
            // 
            this.DepartureDateTime.HeaderText = "Afrejse dato og tidspunkt";
            this.DepartureDateTime.Name = "DepartureDateTime";
            this.DepartureDateTime.ReadOnly = true;
            this.DepartureDateTime.Width = 140;
            // 
            // ArrivalDateTime
            // 
            this.ArrivalDateTime.HeaderText = "Ankomst dato og tidspunkt";
            this.ArrivalDateTime.Name = "ArrivalDateTime";
            this.ArrivalDateTime.ReadOnly = true;
            this.ArrivalDateTime.Width = 140;
            // 
            // FinalDeliveryDateTime
            // 
            this.FinalDeliveryDateTime.HeaderText = "Endelig afleveringsdato- og tidspunkt";
            this.FinalDeliveryDateTime.Name = "FinalDeliveryDateTime";
            this.FinalDeliveryDateTime.ReadOnly = true;
            this.FinalDeliveryDateTime.Width = 140;
            // 
            // Status
            // 
            this.Status.HeaderText = "Status";
            this.Status.Name = "Status";
            this.Status.ReadOnly = true;
            this.Status.Visible = false;
            this.Status.Width = 200;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "Filnavn";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Visible = false;
            this.dataGridViewTextBoxColumn3.Width = 200;
            // 
            // TripID
            // 
            this.TripID.HeaderText = "TripID";
            this.TripID.Name = "TripID";
            this.TripID.ReadOnly = true;
            this.TripID.Width = 150;
            // 
            // SendLerk
            // 
            this.SendLerk.HeaderText = "Landingserklæring sendt";
            this.SendLerk.Name = "SendLerk";
            this.SendLerk.ReadOnly = true;
            this.SendLerk.Width = 150;
            // 
            // frmViewOldLogbooks
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1046, 634);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.dgvLogbooks);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmViewOldLogbooks";
            this.Text = "Vis afsluttede logbøger";
            this.Load += new System.EventHandler(this.frmViewOldLogbooks_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLogbooks)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.pnlButtons.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvLogbooks;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.DataGridViewTextBoxColumn LogbookNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn DepartureDateTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ArrivalDateTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn FinalDeliveryDateTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn Status;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn TripID;
        private System.Windows.Forms.DataGridViewTextBoxColumn SendLerk;
    }
}
