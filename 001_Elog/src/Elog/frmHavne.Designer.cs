namespace Elog
{
    partial class frmHavne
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHavne));
            this.lblAvailable = new System.Windows.Forms.Label();
            this.lblSelected = new System.Windows.Forms.Label();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnDeselectAll = new System.Windows.Forms.Button();
            this.btnDeselectOne = new System.Windows.Forms.Button();
            this.btnSortUp = new System.Windows.Forms.Button();
            this.btnSortDown = new System.Windows.Forms.Button();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.dgvAvailable = new System.Windows.Forms.DataGridView();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Navn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LoCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ISO3Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Latitude = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Longitude = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvSelected = new System.Windows.Forms.DataGridView();
            this.Id1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ISO3Code1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Navn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LoCode1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.No1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Latitude1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Longitude1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblValg = new System.Windows.Forms.Label();
            this.lstNationsvalg = new System.Windows.Forms.ListBox();
            this.btnAllNations = new System.Windows.Forms.Button();
            this.btnSelectedNations = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lblValg2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnSelectOne = new System.Windows.Forms.Button();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblAvailable
            // 
            this.lblAvailable.AutoSize = true;
            this.lblAvailable.Location = new System.Drawing.Point(208, 10);
            this.lblAvailable.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAvailable.Name = "lblAvailable";
            this.lblAvailable.Size = new System.Drawing.Size(110, 15);
            this.lblAvailable.TabIndex = 4;
            this.lblAvailable.Text = "&Tilgængelige havne";
            // 
            // lblSelected
            // 
            this.lblSelected.AutoSize = true;
            this.lblSelected.Location = new System.Drawing.Point(590, 10);
            this.lblSelected.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSelected.Name = "lblSelected";
            this.lblSelected.Size = new System.Drawing.Size(74, 15);
            this.lblSelected.TabIndex = 10;
            this.lblSelected.Text = "&Valgte havne";
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Image = global::Elog.Properties.Resources.navigate_right2;
            this.btnSelectAll.Location = new System.Drawing.Point(538, 230);
            this.btnSelectAll.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(42, 36);
            this.btnSelectAll.TabIndex = 7;
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Visible = false;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnDeselectAll
            // 
            this.btnDeselectAll.Image = global::Elog.Properties.Resources.navigate_left2;
            this.btnDeselectAll.Location = new System.Drawing.Point(538, 272);
            this.btnDeselectAll.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnDeselectAll.Name = "btnDeselectAll";
            this.btnDeselectAll.Size = new System.Drawing.Size(42, 36);
            this.btnDeselectAll.TabIndex = 8;
            this.btnDeselectAll.UseVisualStyleBackColor = true;
            this.btnDeselectAll.Visible = false;
            this.btnDeselectAll.Click += new System.EventHandler(this.btnDeselectAll_Click);
            // 
            // btnDeselectOne
            // 
            this.btnDeselectOne.Image = global::Elog.Properties.Resources.navigate_left;
            this.btnDeselectOne.Location = new System.Drawing.Point(538, 314);
            this.btnDeselectOne.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnDeselectOne.Name = "btnDeselectOne";
            this.btnDeselectOne.Size = new System.Drawing.Size(42, 36);
            this.btnDeselectOne.TabIndex = 9;
            this.btnDeselectOne.UseVisualStyleBackColor = true;
            this.btnDeselectOne.Click += new System.EventHandler(this.btnDeselectOne_Click);
            // 
            // btnSortUp
            // 
            this.btnSortUp.Image = global::Elog.Properties.Resources.navigate_up;
            this.btnSortUp.Location = new System.Drawing.Point(941, 50);
            this.btnSortUp.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnSortUp.Name = "btnSortUp";
            this.btnSortUp.Size = new System.Drawing.Size(42, 36);
            this.btnSortUp.TabIndex = 12;
            this.btnSortUp.UseVisualStyleBackColor = true;
            this.btnSortUp.Click += new System.EventHandler(this.btnSortUp_Click);
            // 
            // btnSortDown
            // 
            this.btnSortDown.Image = global::Elog.Properties.Resources.navigate_down;
            this.btnSortDown.Location = new System.Drawing.Point(941, 92);
            this.btnSortDown.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnSortDown.Name = "btnSortDown";
            this.btnSortDown.Size = new System.Drawing.Size(42, 36);
            this.btnSortDown.TabIndex = 13;
            this.btnSortDown.UseVisualStyleBackColor = true;
            this.btnSortDown.Click += new System.EventHandler(this.btnSortDown_Click);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlButtons.BackColor = System.Drawing.Color.Ivory;
            this.pnlButtons.Controls.Add(this.btnClose);
            this.pnlButtons.Controls.Add(this.btnSave);
            this.pnlButtons.Location = new System.Drawing.Point(991, 0);
            this.pnlButtons.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(198, 621);
            this.pnlButtons.TabIndex = 14;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClose.Image = global::Elog.Properties.Resources.exit;
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClose.Location = new System.Drawing.Point(12, 567);
            this.btnClose.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(175, 37);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "&Luk";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.Image = global::Elog.Properties.Resources.floppy_disk_green;
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSave.Location = new System.Drawing.Point(12, 12);
            this.btnSave.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(175, 37);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Gem";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // dgvAvailable
            // 
            this.dgvAvailable.AllowUserToAddRows = false;
            this.dgvAvailable.AllowUserToDeleteRows = false;
            this.dgvAvailable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvAvailable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAvailable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Id,
            this.No,
            this.Navn,
            this.LoCode,
            this.ISO3Code,
            this.Latitude,
            this.Longitude});
            this.dgvAvailable.Location = new System.Drawing.Point(208, 29);
            this.dgvAvailable.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.dgvAvailable.Name = "dgvAvailable";
            this.dgvAvailable.ReadOnly = true;
            this.dgvAvailable.RowHeadersVisible = false;
            this.dgvAvailable.RowHeadersWidth = 51;
            this.dgvAvailable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAvailable.ShowCellToolTips = false;
            this.dgvAvailable.Size = new System.Drawing.Size(321, 572);
            this.dgvAvailable.TabIndex = 5;
            this.dgvAvailable.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvAvailable_CellMouseDoubleClick);
            this.dgvAvailable.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dgvAvailable_KeyPress);
            // 
            // Id
            // 
            this.Id.HeaderText = "Id";
            this.Id.MinimumWidth = 6;
            this.Id.Name = "Id";
            this.Id.ReadOnly = true;
            this.Id.Visible = false;
            this.Id.Width = 125;
            // 
            // No
            // 
            this.No.HeaderText = "No";
            this.No.MinimumWidth = 6;
            this.No.Name = "No";
            this.No.ReadOnly = true;
            this.No.Visible = false;
            this.No.Width = 125;
            // 
            // Navn
            // 
            this.Navn.HeaderText = "Navn";
            this.Navn.MinimumWidth = 6;
            this.Navn.Name = "Navn";
            this.Navn.ReadOnly = true;
            this.Navn.Width = 220;
            // 
            // LoCode
            // 
            this.LoCode.HeaderText = "";
            this.LoCode.MinimumWidth = 6;
            this.LoCode.Name = "LoCode";
            this.LoCode.ReadOnly = true;
            this.LoCode.Width = 90;
            // 
            // ISO3Code
            // 
            this.ISO3Code.HeaderText = "ISO3Code";
            this.ISO3Code.MinimumWidth = 6;
            this.ISO3Code.Name = "ISO3Code";
            this.ISO3Code.ReadOnly = true;
            this.ISO3Code.Visible = false;
            this.ISO3Code.Width = 125;
            // 
            // Latitude
            // 
            this.Latitude.HeaderText = "Latitude";
            this.Latitude.Name = "Latitude";
            this.Latitude.ReadOnly = true;
            this.Latitude.Visible = false;
            // 
            // Longitude
            // 
            this.Longitude.HeaderText = "Longitude";
            this.Longitude.Name = "Longitude";
            this.Longitude.ReadOnly = true;
            this.Longitude.Visible = false;
            // 
            // dgvSelected
            // 
            this.dgvSelected.AllowUserToAddRows = false;
            this.dgvSelected.AllowUserToDeleteRows = false;
            this.dgvSelected.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvSelected.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSelected.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Id1,
            this.ISO3Code1,
            this.Navn1,
            this.LoCode1,
            this.No1,
            this.Latitude1,
            this.Longitude1});
            this.dgvSelected.Location = new System.Drawing.Point(589, 29);
            this.dgvSelected.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.dgvSelected.Name = "dgvSelected";
            this.dgvSelected.ReadOnly = true;
            this.dgvSelected.RowHeadersVisible = false;
            this.dgvSelected.RowHeadersWidth = 51;
            this.dgvSelected.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSelected.ShowCellToolTips = false;
            this.dgvSelected.Size = new System.Drawing.Size(344, 575);
            this.dgvSelected.TabIndex = 11;
            this.dgvSelected.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvSelected_CellMouseDoubleClick);
            // 
            // Id1
            // 
            this.Id1.HeaderText = "Id1";
            this.Id1.MinimumWidth = 6;
            this.Id1.Name = "Id1";
            this.Id1.ReadOnly = true;
            this.Id1.Visible = false;
            this.Id1.Width = 125;
            // 
            // ISO3Code1
            // 
            this.ISO3Code1.HeaderText = "Nation";
            this.ISO3Code1.MinimumWidth = 6;
            this.ISO3Code1.Name = "ISO3Code1";
            this.ISO3Code1.ReadOnly = true;
            this.ISO3Code1.Width = 60;
            // 
            // Navn1
            // 
            this.Navn1.HeaderText = "Navn";
            this.Navn1.MinimumWidth = 6;
            this.Navn1.Name = "Navn1";
            this.Navn1.ReadOnly = true;
            this.Navn1.Width = 195;
            // 
            // LoCode1
            // 
            this.LoCode1.HeaderText = "";
            this.LoCode1.MinimumWidth = 6;
            this.LoCode1.Name = "LoCode1";
            this.LoCode1.ReadOnly = true;
            this.LoCode1.Width = 90;
            // 
            // No1
            // 
            this.No1.HeaderText = "No1";
            this.No1.MinimumWidth = 6;
            this.No1.Name = "No1";
            this.No1.ReadOnly = true;
            this.No1.Visible = false;
            this.No1.Width = 125;
            // 
            // Latitude1
            // 
            this.Latitude1.HeaderText = "Latitude";
            this.Latitude1.Name = "Latitude1";
            this.Latitude1.ReadOnly = true;
            this.Latitude1.Visible = false;
            // 
            // Longitude1
            // 
            this.Longitude1.HeaderText = "Longitude";
            this.Longitude1.Name = "Longitude1";
            this.Longitude1.ReadOnly = true;
            this.Longitude1.Visible = false;
            // 
            // lblValg
            // 
            this.lblValg.AutoSize = true;
            this.lblValg.Location = new System.Drawing.Point(18, 12);
            this.lblValg.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblValg.Name = "lblValg";
            this.lblValg.Size = new System.Drawing.Size(70, 15);
            this.lblValg.TabIndex = 0;
            this.lblValg.Text = "Vælg &nation";
            // 
            // lstNationsvalg
            // 
            this.lstNationsvalg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lstNationsvalg.FormattingEnabled = true;
            this.lstNationsvalg.ItemHeight = 15;
            this.lstNationsvalg.Location = new System.Drawing.Point(18, 29);
            this.lstNationsvalg.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lstNationsvalg.Name = "lstNationsvalg";
            this.lstNationsvalg.Size = new System.Drawing.Size(149, 574);
            this.lstNationsvalg.TabIndex = 1;
            this.lstNationsvalg.SelectedIndexChanged += new System.EventHandler(this.lstNationsvalg_SelectedIndexChanged);
            this.lstNationsvalg.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstNationsvalg_KeyUp);
            // 
            // btnAllNations
            // 
            this.btnAllNations.Image = ((System.Drawing.Image)(resources.GetObject("btnAllNations.Image")));
            this.btnAllNations.Location = new System.Drawing.Point(168, 29);
            this.btnAllNations.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAllNations.Name = "btnAllNations";
            this.btnAllNations.Size = new System.Drawing.Size(28, 24);
            this.btnAllNations.TabIndex = 2;
            this.toolTip1.SetToolTip(this.btnAllNations, "Vis alle nationer");
            this.btnAllNations.UseVisualStyleBackColor = true;
            this.btnAllNations.Click += new System.EventHandler(this.btnAllNations_Click);
            // 
            // btnSelectedNations
            // 
            this.btnSelectedNations.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectedNations.Image")));
            this.btnSelectedNations.Location = new System.Drawing.Point(168, 56);
            this.btnSelectedNations.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnSelectedNations.Name = "btnSelectedNations";
            this.btnSelectedNations.Size = new System.Drawing.Size(28, 24);
            this.btnSelectedNations.TabIndex = 3;
            this.toolTip1.SetToolTip(this.btnSelectedNations, "Vis mine valgte nationer");
            this.btnSelectedNations.UseVisualStyleBackColor = true;
            this.btnSelectedNations.Click += new System.EventHandler(this.btnSelectedNations_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            // 
            // lblValg2
            // 
            this.lblValg2.Location = new System.Drawing.Point(110, 12);
            this.lblValg2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblValg2.Name = "lblValg2";
            this.lblValg2.Size = new System.Drawing.Size(57, 15);
            this.lblValg2.TabIndex = 16;
            this.lblValg2.Text = "(Mine)";
            this.lblValg2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Elog.Properties.Resources.Arrow_Up_Left;
            this.pictureBox1.Location = new System.Drawing.Point(166, 17);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(20, 10);
            this.pictureBox1.TabIndex = 17;
            this.pictureBox1.TabStop = false;
            // 
            // btnSelectOne
            // 
            this.btnSelectOne.Image = global::Elog.Properties.Resources.navigate_right;
            this.btnSelectOne.Location = new System.Drawing.Point(538, 187);
            this.btnSelectOne.Margin = new System.Windows.Forms.Padding(4);
            this.btnSelectOne.Name = "btnSelectOne";
            this.btnSelectOne.Size = new System.Drawing.Size(42, 36);
            this.btnSelectOne.TabIndex = 18;
            this.btnSelectOne.UseVisualStyleBackColor = true;
            this.btnSelectOne.Click += new System.EventHandler(this.btnSelectOne_Click);
            // 
            // frmHavne
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1190, 618);
            this.Controls.Add(this.btnSelectOne);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblValg2);
            this.Controls.Add(this.btnSelectedNations);
            this.Controls.Add(this.btnAllNations);
            this.Controls.Add(this.lstNationsvalg);
            this.Controls.Add(this.lblValg);
            this.Controls.Add(this.dgvSelected);
            this.Controls.Add(this.dgvAvailable);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.btnSortDown);
            this.Controls.Add(this.btnSortUp);
            this.Controls.Add(this.btnDeselectOne);
            this.Controls.Add(this.btnDeselectAll);
            this.Controls.Add(this.btnSelectAll);
            this.Controls.Add(this.lblSelected);
            this.Controls.Add(this.lblAvailable);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmHavne";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Havne";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmHavne_FormClosing);
            this.Load += new System.EventHandler(this.frmHavne_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmHavne_KeyUp);
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblAvailable;
        private System.Windows.Forms.Label lblSelected;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Button btnDeselectAll;
        private System.Windows.Forms.Button btnDeselectOne;
        private System.Windows.Forms.Button btnSortUp;
        private System.Windows.Forms.Button btnSortDown;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.DataGridView dgvAvailable;
        private System.Windows.Forms.DataGridView dgvSelected;
        private System.Windows.Forms.Label lblValg;
        private System.Windows.Forms.ListBox lstNationsvalg;
        private System.Windows.Forms.Button btnAllNations;
        private System.Windows.Forms.Button btnSelectedNations;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lblValg2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btnSelectOne;
        private System.Windows.Forms.DataGridViewTextBoxColumn Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn No;
        private System.Windows.Forms.DataGridViewTextBoxColumn Navn;
        private System.Windows.Forms.DataGridViewTextBoxColumn LoCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ISO3Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn Latitude;
        private System.Windows.Forms.DataGridViewTextBoxColumn Longitude;
        private System.Windows.Forms.DataGridViewTextBoxColumn Id1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ISO3Code1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Navn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn LoCode1;
        private System.Windows.Forms.DataGridViewTextBoxColumn No1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Latitude1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Longitude1;
    }
}
