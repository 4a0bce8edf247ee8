namespace Elog
{
    partial class frmOpkoeber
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOpkoeber));
            this.lblAvailable = new System.Windows.Forms.Label();
            this.lblSelected = new System.Windows.Forms.Label();
            this.btnSelectOne = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnDeselectAll = new System.Windows.Forms.Button();
            this.btnDeselectOne = new System.Windows.Forms.Button();
            this.btnSortUp = new System.Windows.Forms.Button();
            this.btnSortDown = new System.Windows.Forms.Button();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.dgvAvailable = new System.Windows.Forms.DataGridView();
            this.dgvSelected = new System.Windows.Forms.DataGridView();
            this.lblValg = new System.Windows.Forms.Label();
            this.lstNationsvalg = new System.Windows.Forms.ListBox();
            this.btnAllNations = new System.Windows.Forms.Button();
            this.btnSelectedNations = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lblValg2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Navn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CvrNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ISO3Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Id1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ISO3Code1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Navn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CvrNo1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.No1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblAvailable
            // 
            this.lblAvailable.AutoSize = true;
            this.lblAvailable.Location = new System.Drawing.Point(207, 10);
            this.lblAvailable.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAvailable.Name = "lblAvailable";
            this.lblAvailable.Size = new System.Drawing.Size(128, 15);
            this.lblAvailable.TabIndex = 4;
            this.lblAvailable.Text = "&Tilgængelige opkøbere";
            // 
            // lblSelected
            // 
            this.lblSelected.AutoSize = true;
            this.lblSelected.Location = new System.Drawing.Point(628, 10);
            this.lblSelected.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSelected.Name = "lblSelected";
            this.lblSelected.Size = new System.Drawing.Size(92, 15);
            this.lblSelected.TabIndex = 10;
            this.lblSelected.Text = "&Valgte opkøbere";
            // 
            // btnSelectOne
            // 
            this.btnSelectOne.Image = global::Elog.Properties.Resources.navigate_right;
            this.btnSelectOne.Location = new System.Drawing.Point(577, 188);
            this.btnSelectOne.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnSelectOne.Name = "btnSelectOne";
            this.btnSelectOne.Size = new System.Drawing.Size(46, 46);
            this.btnSelectOne.TabIndex = 6;
            this.btnSelectOne.UseVisualStyleBackColor = true;
            this.btnSelectOne.Click += new System.EventHandler(this.btnSelectOne_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Image = global::Elog.Properties.Resources.navigate_right2;
            this.btnSelectAll.Location = new System.Drawing.Point(577, 241);
            this.btnSelectAll.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(46, 46);
            this.btnSelectAll.TabIndex = 7;
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Visible = false;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnDeselectAll
            // 
            this.btnDeselectAll.Image = global::Elog.Properties.Resources.navigate_left2;
            this.btnDeselectAll.Location = new System.Drawing.Point(577, 294);
            this.btnDeselectAll.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnDeselectAll.Name = "btnDeselectAll";
            this.btnDeselectAll.Size = new System.Drawing.Size(46, 46);
            this.btnDeselectAll.TabIndex = 8;
            this.btnDeselectAll.UseVisualStyleBackColor = true;
            this.btnDeselectAll.Visible = false;
            this.btnDeselectAll.Click += new System.EventHandler(this.btnDeselectAll_Click);
            // 
            // btnDeselectOne
            // 
            this.btnDeselectOne.Image = global::Elog.Properties.Resources.navigate_left;
            this.btnDeselectOne.Location = new System.Drawing.Point(577, 347);
            this.btnDeselectOne.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnDeselectOne.Name = "btnDeselectOne";
            this.btnDeselectOne.Size = new System.Drawing.Size(46, 46);
            this.btnDeselectOne.TabIndex = 9;
            this.btnDeselectOne.UseVisualStyleBackColor = true;
            this.btnDeselectOne.Click += new System.EventHandler(this.btnDeselectOne_Click);
            // 
            // btnSortUp
            // 
            this.btnSortUp.Image = global::Elog.Properties.Resources.navigate_up;
            this.btnSortUp.Location = new System.Drawing.Point(1139, 55);
            this.btnSortUp.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnSortUp.Name = "btnSortUp";
            this.btnSortUp.Size = new System.Drawing.Size(46, 46);
            this.btnSortUp.TabIndex = 12;
            this.btnSortUp.UseVisualStyleBackColor = true;
            this.btnSortUp.Click += new System.EventHandler(this.btnSortUp_Click);
            // 
            // btnSortDown
            // 
            this.btnSortDown.Image = global::Elog.Properties.Resources.navigate_down;
            this.btnSortDown.Location = new System.Drawing.Point(1139, 108);
            this.btnSortDown.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnSortDown.Name = "btnSortDown";
            this.btnSortDown.Size = new System.Drawing.Size(46, 46);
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
            this.pnlButtons.Location = new System.Drawing.Point(1193, 0);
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
            this.Navn,
            this.CvrNo,
            this.No,
            this.ISO3Code});
            this.dgvAvailable.Location = new System.Drawing.Point(207, 29);
            this.dgvAvailable.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.dgvAvailable.Name = "dgvAvailable";
            this.dgvAvailable.ReadOnly = true;
            this.dgvAvailable.RowHeadersVisible = false;
            this.dgvAvailable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAvailable.ShowCellToolTips = false;
            this.dgvAvailable.Size = new System.Drawing.Size(362, 575);
            this.dgvAvailable.TabIndex = 5;
            this.dgvAvailable.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvAvailable_CellMouseDoubleClick);
            this.dgvAvailable.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dgvAvailable_KeyPress);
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
            this.CvrNo1,
            this.No1});
            this.dgvSelected.Location = new System.Drawing.Point(631, 29);
            this.dgvSelected.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.dgvSelected.Name = "dgvSelected";
            this.dgvSelected.ReadOnly = true;
            this.dgvSelected.RowHeadersVisible = false;
            this.dgvSelected.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSelected.ShowCellToolTips = false;
            this.dgvSelected.Size = new System.Drawing.Size(500, 575);
            this.dgvSelected.TabIndex = 11;
            this.dgvSelected.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvSelected_CellMouseDoubleClick);
            // 
            // lblValg
            // 
            this.lblValg.AutoSize = true;
            this.lblValg.Location = new System.Drawing.Point(14, 10);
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
            this.btnAllNations.Location = new System.Drawing.Point(168, 28);
            this.btnAllNations.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAllNations.Name = "btnAllNations";
            this.btnAllNations.Size = new System.Drawing.Size(27, 27);
            this.btnAllNations.TabIndex = 2;
            this.toolTip1.SetToolTip(this.btnAllNations, "Vis alle nationer");
            this.btnAllNations.UseVisualStyleBackColor = true;
            this.btnAllNations.Click += new System.EventHandler(this.btnAllNations_Click);
            // 
            // btnSelectedNations
            // 
            this.btnSelectedNations.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectedNations.Image")));
            this.btnSelectedNations.Location = new System.Drawing.Point(168, 55);
            this.btnSelectedNations.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnSelectedNations.Name = "btnSelectedNations";
            this.btnSelectedNations.Size = new System.Drawing.Size(27, 27);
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
            this.lblValg2.Location = new System.Drawing.Point(110, 10);
            this.lblValg2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblValg2.Name = "lblValg2";
            this.lblValg2.Size = new System.Drawing.Size(57, 15);
            this.lblValg2.TabIndex = 17;
            this.lblValg2.Text = "(Mine)";
            this.lblValg2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Elog.Properties.Resources.Arrow_Up_Left;
            this.pictureBox1.Location = new System.Drawing.Point(166, 15);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(20, 10);
            this.pictureBox1.TabIndex = 18;
            this.pictureBox1.TabStop = false;
            // 
            // Id
            // 
            this.Id.HeaderText = "Id";
            this.Id.Name = "Id";
            this.Id.ReadOnly = true;
            this.Id.Visible = false;
            // 
            // Navn
            // 
            this.Navn.HeaderText = "Navn";
            this.Navn.Name = "Navn";
            this.Navn.ReadOnly = true;
            this.Navn.Width = 160;
            // 
            // CvrNo
            // 
            this.CvrNo.HeaderText = "CVR";
            this.CvrNo.Name = "CvrNo";
            this.CvrNo.ReadOnly = true;
            // 
            // No
            // 
            this.No.HeaderText = "Nummer";
            this.No.Name = "No";
            this.No.ReadOnly = true;
            this.No.Width = 70;
            // 
            // ISO3Code
            // 
            this.ISO3Code.HeaderText = "ISO3Code";
            this.ISO3Code.Name = "ISO3Code";
            this.ISO3Code.ReadOnly = true;
            this.ISO3Code.Visible = false;
            // 
            // Id1
            // 
            this.Id1.HeaderText = "Id1";
            this.Id1.Name = "Id1";
            this.Id1.ReadOnly = true;
            this.Id1.Visible = false;
            // 
            // ISO3Code1
            // 
            this.ISO3Code1.HeaderText = "Nation";
            this.ISO3Code1.Name = "ISO3Code1";
            this.ISO3Code1.ReadOnly = true;
            this.ISO3Code1.Width = 70;
            // 
            // Navn1
            // 
            this.Navn1.HeaderText = "Navn";
            this.Navn1.Name = "Navn1";
            this.Navn1.ReadOnly = true;
            this.Navn1.Width = 230;
            // 
            // CvrNo1
            // 
            this.CvrNo1.HeaderText = "CVR";
            this.CvrNo1.Name = "CvrNo1";
            this.CvrNo1.ReadOnly = true;
            // 
            // No1
            // 
            this.No1.HeaderText = "Nummer";
            this.No1.Name = "No1";
            this.No1.ReadOnly = true;
            this.No1.Width = 70;
            // 
            // frmOpkoeber
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1390, 618);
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
            this.Controls.Add(this.btnSelectOne);
            this.Controls.Add(this.lblSelected);
            this.Controls.Add(this.lblAvailable);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOpkoeber";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Opkøber";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmOpkoeber_FormClosing);
            this.Load += new System.EventHandler(this.frmOpkoeber_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmOpkoeber_KeyUp);
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblAvailable;
        private System.Windows.Forms.Label lblSelected;
        private System.Windows.Forms.Button btnSelectOne;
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
        private System.Windows.Forms.DataGridViewTextBoxColumn Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn Navn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CvrNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn No;
        private System.Windows.Forms.DataGridViewTextBoxColumn ISO3Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn Id1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ISO3Code1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Navn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn CvrNo1;
        private System.Windows.Forms.DataGridViewTextBoxColumn No1;
    }
}
