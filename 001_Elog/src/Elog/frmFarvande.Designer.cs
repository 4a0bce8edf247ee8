namespace Elog {
    partial class frmFarvande {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFarvande));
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
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Kode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Navn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Sortering = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvSelected = new System.Windows.Forms.DataGridView();
            this.Id1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Kode1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Navn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Type1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Sortering1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblValg = new System.Windows.Forms.Label();
            this.lstKategorivalg = new System.Windows.Forms.ListBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSelected)).BeginInit();
            this.SuspendLayout();
            // 
            // lblAvailable
            // 
            this.lblAvailable.AutoSize = true;
            this.lblAvailable.Location = new System.Drawing.Point(167, 10);
            this.lblAvailable.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAvailable.Name = "lblAvailable";
            this.lblAvailable.Size = new System.Drawing.Size(124, 15);
            this.lblAvailable.TabIndex = 2;
            this.lblAvailable.Text = "&Tilgængelige farvande";
            // 
            // lblSelected
            // 
            this.lblSelected.AutoSize = true;
            this.lblSelected.Location = new System.Drawing.Point(561, 12);
            this.lblSelected.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSelected.Name = "lblSelected";
            this.lblSelected.Size = new System.Drawing.Size(88, 15);
            this.lblSelected.TabIndex = 8;
            this.lblSelected.Text = "&Valgte farvande";
            // 
            // btnSelectOne
            // 
            this.btnSelectOne.Image = global::Elog.Properties.Resources.navigate_right;
            this.btnSelectOne.Location = new System.Drawing.Point(507, 188);
            this.btnSelectOne.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnSelectOne.Name = "btnSelectOne";
            this.btnSelectOne.Size = new System.Drawing.Size(42, 36);
            this.btnSelectOne.TabIndex = 4;
            this.btnSelectOne.UseVisualStyleBackColor = true;
            this.btnSelectOne.Click += new System.EventHandler(this.btnSelectOne_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Image = global::Elog.Properties.Resources.navigate_right2;
            this.btnSelectAll.Location = new System.Drawing.Point(507, 230);
            this.btnSelectAll.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(42, 36);
            this.btnSelectAll.TabIndex = 5;
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Visible = false;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnDeselectAll
            // 
            this.btnDeselectAll.Image = global::Elog.Properties.Resources.navigate_left2;
            this.btnDeselectAll.Location = new System.Drawing.Point(507, 272);
            this.btnDeselectAll.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnDeselectAll.Name = "btnDeselectAll";
            this.btnDeselectAll.Size = new System.Drawing.Size(42, 36);
            this.btnDeselectAll.TabIndex = 6;
            this.btnDeselectAll.UseVisualStyleBackColor = true;
            this.btnDeselectAll.Visible = false;
            this.btnDeselectAll.Click += new System.EventHandler(this.btnDeselectAll_Click);
            // 
            // btnDeselectOne
            // 
            this.btnDeselectOne.Image = global::Elog.Properties.Resources.navigate_left;
            this.btnDeselectOne.Location = new System.Drawing.Point(507, 314);
            this.btnDeselectOne.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnDeselectOne.Name = "btnDeselectOne";
            this.btnDeselectOne.Size = new System.Drawing.Size(42, 36);
            this.btnDeselectOne.TabIndex = 7;
            this.btnDeselectOne.UseVisualStyleBackColor = true;
            this.btnDeselectOne.Click += new System.EventHandler(this.btnDeselectOne_Click);
            // 
            // btnSortUp
            // 
            this.btnSortUp.Image = global::Elog.Properties.Resources.navigate_up;
            this.btnSortUp.Location = new System.Drawing.Point(897, 60);
            this.btnSortUp.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnSortUp.Name = "btnSortUp";
            this.btnSortUp.Size = new System.Drawing.Size(42, 36);
            this.btnSortUp.TabIndex = 10;
            this.btnSortUp.UseVisualStyleBackColor = true;
            this.btnSortUp.Click += new System.EventHandler(this.btnSortUp_Click);
            // 
            // btnSortDown
            // 
            this.btnSortDown.Image = global::Elog.Properties.Resources.navigate_down;
            this.btnSortDown.Location = new System.Drawing.Point(897, 102);
            this.btnSortDown.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnSortDown.Name = "btnSortDown";
            this.btnSortDown.Size = new System.Drawing.Size(42, 36);
            this.btnSortDown.TabIndex = 11;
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
            this.pnlButtons.Location = new System.Drawing.Point(948, 0);
            this.pnlButtons.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(198, 621);
            this.pnlButtons.TabIndex = 12;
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
            this.Kode,
            this.Navn,
            this.Type,
            this.Sortering});
            this.dgvAvailable.Location = new System.Drawing.Point(167, 28);
            this.dgvAvailable.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.dgvAvailable.Name = "dgvAvailable";
            this.dgvAvailable.ReadOnly = true;
            this.dgvAvailable.RowHeadersVisible = false;
            this.dgvAvailable.RowHeadersWidth = 51;
            this.dgvAvailable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAvailable.ShowCellToolTips = false;
            this.dgvAvailable.Size = new System.Drawing.Size(331, 575);
            this.dgvAvailable.TabIndex = 3;
            this.dgvAvailable.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvAvailable_CellMouseDoubleClick);
            this.dgvAvailable.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgv_CellPainting);
            // 
            // Id
            // 
            this.Id.HeaderText = "Id";
            this.Id.MinimumWidth = 6;
            this.Id.Name = "Id";
            this.Id.ReadOnly = true;
            this.Id.Visible = false;
            this.Id.Width = 6;
            // 
            // Kode
            // 
            this.Kode.HeaderText = "Kode";
            this.Kode.MinimumWidth = 6;
            this.Kode.Name = "Kode";
            this.Kode.ReadOnly = true;
            this.Kode.Width = 90;
            // 
            // Navn
            // 
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Navn.DefaultCellStyle = dataGridViewCellStyle1;
            this.Navn.HeaderText = "Navn";
            this.Navn.MinimumWidth = 6;
            this.Navn.Name = "Navn";
            this.Navn.ReadOnly = true;
            this.Navn.Width = 250;
            // 
            // Type
            // 
            this.Type.HeaderText = "Type";
            this.Type.MinimumWidth = 6;
            this.Type.Name = "Type";
            this.Type.ReadOnly = true;
            this.Type.Visible = false;
            this.Type.Width = 125;
            // 
            // Sortering
            // 
            this.Sortering.HeaderText = "Sortering";
            this.Sortering.MinimumWidth = 6;
            this.Sortering.Name = "Sortering";
            this.Sortering.ReadOnly = true;
            this.Sortering.Visible = false;
            this.Sortering.Width = 125;
            // 
            // dgvSelected
            // 
            this.dgvSelected.AllowUserToAddRows = false;
            this.dgvSelected.AllowUserToDeleteRows = false;
            this.dgvSelected.AllowUserToResizeColumns = false;
            this.dgvSelected.AllowUserToResizeRows = false;
            this.dgvSelected.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvSelected.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSelected.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Id1,
            this.Kode1,
            this.Navn1,
            this.Type1,
            this.Sortering1});
            this.dgvSelected.Location = new System.Drawing.Point(557, 28);
            this.dgvSelected.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.dgvSelected.Name = "dgvSelected";
            this.dgvSelected.ReadOnly = true;
            this.dgvSelected.RowHeadersVisible = false;
            this.dgvSelected.RowHeadersWidth = 51;
            this.dgvSelected.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSelected.ShowCellToolTips = false;
            this.dgvSelected.Size = new System.Drawing.Size(331, 575);
            this.dgvSelected.TabIndex = 9;
            this.dgvSelected.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvSelected_CellMouseDoubleClick);
            this.dgvSelected.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgv_CellPainting);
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
            // Kode1
            // 
            this.Kode1.HeaderText = "Kode";
            this.Kode1.MinimumWidth = 6;
            this.Kode1.Name = "Kode1";
            this.Kode1.ReadOnly = true;
            this.Kode1.Width = 80;
            // 
            // Navn1
            // 
            this.Navn1.HeaderText = "Navn";
            this.Navn1.MinimumWidth = 6;
            this.Navn1.Name = "Navn1";
            this.Navn1.ReadOnly = true;
            this.Navn1.Width = 260;
            // 
            // Type1
            // 
            this.Type1.HeaderText = "Type";
            this.Type1.MinimumWidth = 6;
            this.Type1.Name = "Type1";
            this.Type1.ReadOnly = true;
            this.Type1.Visible = false;
            this.Type1.Width = 125;
            // 
            // Sortering1
            // 
            this.Sortering1.HeaderText = "Sortering";
            this.Sortering1.MinimumWidth = 6;
            this.Sortering1.Name = "Sortering1";
            this.Sortering1.ReadOnly = true;
            this.Sortering1.Visible = false;
            this.Sortering1.Width = 125;
            // 
            // lblValg
            // 
            this.lblValg.AutoSize = true;
            this.lblValg.Location = new System.Drawing.Point(13, 10);
            this.lblValg.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblValg.Name = "lblValg";
            this.lblValg.Size = new System.Drawing.Size(79, 15);
            this.lblValg.TabIndex = 0;
            this.lblValg.Text = "Vælg &kategori";
            // 
            // lstKategorivalg
            // 
            this.lstKategorivalg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lstKategorivalg.FormattingEnabled = true;
            this.lstKategorivalg.ItemHeight = 15;
            this.lstKategorivalg.Location = new System.Drawing.Point(13, 28);
            this.lstKategorivalg.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lstKategorivalg.Name = "lstKategorivalg";
            this.lstKategorivalg.Size = new System.Drawing.Size(124, 574);
            this.lstKategorivalg.TabIndex = 1;
            this.lstKategorivalg.SelectedIndexChanged += new System.EventHandler(this.lstKategorivalg_SelectedIndexChanged);
            this.lstKategorivalg.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstKategorivalg_KeyUp);
            // 
            // toolTip1
            // 
            this.toolTip1.Active = false;
            this.toolTip1.IsBalloon = true;
            // 
            // frmFarvande
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1145, 618);
            this.Controls.Add(this.lstKategorivalg);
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
            this.Name = "frmFarvande";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Farvande";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmFarvande_FormClosing);
            this.Load += new System.EventHandler(this.frmFarvande_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmFarvande_KeyUp);
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSelected)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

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
        private System.Windows.Forms.ListBox lstKategorivalg;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Id1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Kode1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Navn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Type1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Sortering1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn Kode;
        private System.Windows.Forms.DataGridViewTextBoxColumn Navn;
        private System.Windows.Forms.DataGridViewTextBoxColumn Type;
        private System.Windows.Forms.DataGridViewTextBoxColumn Sortering;
    }
}
