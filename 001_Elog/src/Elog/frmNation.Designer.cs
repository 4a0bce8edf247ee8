using Elog.Properties;

namespace Elog
{
    partial class frmNation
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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNation));
            lblAvailable = new Label();
            lblSelected = new Label();
            btnSelectOne = new Button();
            btnSelectAll = new Button();
            btnDeselectAll = new Button();
            btnDeselectOne = new Button();
            btnSortUp = new Button();
            btnSortDown = new Button();
            pnlButtons = new Panel();
            btnClose = new Button();
            btnSave = new Button();
            dgvAvailable = new DataGridView();
            Id = new DataGridViewTextBoxColumn();
            ISO3Code = new DataGridViewTextBoxColumn();
            Navn = new DataGridViewTextBoxColumn();
            ISO2Code = new DataGridViewTextBoxColumn();
            dgvSelected = new DataGridView();
            Id1 = new DataGridViewTextBoxColumn();
            ISO3Code1 = new DataGridViewTextBoxColumn();
            Navn1 = new DataGridViewTextBoxColumn();
            ISO2Code1 = new DataGridViewTextBoxColumn();
            lblValg = new Label();
            lstNationsvalg = new ListBox();
            pbPil = new PictureBox();
            btnAllNations = new Button();
            btnSelectedNations = new Button();
            toolTip1 = new ToolTip(components);
            pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvAvailable).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dgvSelected).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pbPil).BeginInit();
            SuspendLayout();
            // 
            // lblAvailable
            // 
            lblAvailable.AutoSize = true;
            lblAvailable.Location = new Point(224, 10);
            lblAvailable.Margin = new Padding(4, 0, 4, 0);
            lblAvailable.Name = "lblAvailable";
            lblAvailable.Size = new Size(75, 15);
            lblAvailable.TabIndex = 4;
            lblAvailable.Text = "&Tilgængelige";
            // 
            // lblSelected
            // 
            lblSelected.AutoSize = true;
            lblSelected.Location = new Point(606, 10);
            lblSelected.Margin = new Padding(4, 0, 4, 0);
            lblSelected.Name = "lblSelected";
            lblSelected.Size = new Size(39, 15);
            lblSelected.TabIndex = 10;
            lblSelected.Text = "&Valgte";
            // 
            // btnSelectOne
            // 
            btnSelectOne.Image = Resources.navigate_right;
            btnSelectOne.Location = new Point(555, 188);
            btnSelectOne.Margin = new Padding(4, 3, 4, 3);
            btnSelectOne.Name = "btnSelectOne";
            btnSelectOne.Size = new Size(46, 46);
            btnSelectOne.TabIndex = 6;
            btnSelectOne.UseVisualStyleBackColor = true;
            btnSelectOne.Click += btnSelectOne_Click;
            // 
            // btnSelectAll
            // 
            btnSelectAll.Image = Resources.navigate_right2;
            btnSelectAll.Location = new Point(555, 241);
            btnSelectAll.Margin = new Padding(4, 3, 4, 3);
            btnSelectAll.Name = "btnSelectAll";
            btnSelectAll.Size = new Size(46, 46);
            btnSelectAll.TabIndex = 7;
            btnSelectAll.UseVisualStyleBackColor = true;
            btnSelectAll.Click += btnSelectAll_Click;
            // 
            // btnDeselectAll
            // 
            btnDeselectAll.Image = Resources.navigate_left2;
            btnDeselectAll.Location = new Point(555, 294);
            btnDeselectAll.Margin = new Padding(4, 3, 4, 3);
            btnDeselectAll.Name = "btnDeselectAll";
            btnDeselectAll.Size = new Size(46, 46);
            btnDeselectAll.TabIndex = 8;
            btnDeselectAll.UseVisualStyleBackColor = true;
            btnDeselectAll.Click += btnDeselectAll_Click;
            // 
            // btnDeselectOne
            // 
            btnDeselectOne.Image = Resources.navigate_left;
            btnDeselectOne.Location = new Point(555, 347);
            btnDeselectOne.Margin = new Padding(4, 3, 4, 3);
            btnDeselectOne.Name = "btnDeselectOne";
            btnDeselectOne.Size = new Size(46, 46);
            btnDeselectOne.TabIndex = 9;
            btnDeselectOne.UseVisualStyleBackColor = true;
            btnDeselectOne.Click += btnDeselectOne_Click;
            // 
            // btnSortUp
            // 
            btnSortUp.Image = Resources.navigate_up;
            btnSortUp.Location = new Point(938, 29);
            btnSortUp.Margin = new Padding(4, 3, 4, 3);
            btnSortUp.Name = "btnSortUp";
            btnSortUp.Size = new Size(46, 46);
            btnSortUp.TabIndex = 13;
            toolTip1.SetToolTip(btnSortUp, "Flyt aktiv linje op.\r\nDet er den orden valgte elementer vil blive vist i ved brug\r\n");
            btnSortUp.UseVisualStyleBackColor = true;
            btnSortUp.Click += btnSortUp_Click;
            // 
            // btnSortDown
            // 
            btnSortDown.Image = Resources.navigate_down;
            btnSortDown.Location = new Point(938, 82);
            btnSortDown.Margin = new Padding(4, 3, 4, 3);
            btnSortDown.Name = "btnSortDown";
            btnSortDown.Size = new Size(46, 46);
            btnSortDown.TabIndex = 14;
            toolTip1.SetToolTip(btnSortDown, "Flyt aktiv linje ned.\r\nDet er den orden valgte elementer vil blive vist i ved brug\r\n");
            btnSortDown.UseVisualStyleBackColor = true;
            btnSortDown.Click += btnSortDown_Click;
            // 
            // pnlButtons
            // 
            pnlButtons.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            pnlButtons.BackColor = Color.Ivory;
            pnlButtons.Controls.Add(btnClose);
            pnlButtons.Controls.Add(btnSave);
            pnlButtons.Location = new Point(993, 0);
            pnlButtons.Margin = new Padding(4, 3, 4, 3);
            pnlButtons.Name = "pnlButtons";
            pnlButtons.Size = new Size(198, 621);
            pnlButtons.TabIndex = 15;
            // 
            // btnClose
            // 
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnClose.Image = Resources.exit;
            btnClose.ImageAlign = ContentAlignment.MiddleRight;
            btnClose.Location = new Point(12, 567);
            btnClose.Margin = new Padding(4, 3, 4, 3);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(175, 37);
            btnClose.TabIndex = 1;
            btnClose.Text = "&Luk";
            btnClose.TextAlign = ContentAlignment.MiddleLeft;
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += btnClose_Click;
            // 
            // btnSave
            // 
            btnSave.Image = Resources.floppy_disk_green;
            btnSave.ImageAlign = ContentAlignment.MiddleRight;
            btnSave.Location = new Point(12, 12);
            btnSave.Margin = new Padding(4, 3, 4, 3);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(175, 37);
            btnSave.TabIndex = 0;
            btnSave.Text = "&Gem";
            btnSave.TextAlign = ContentAlignment.MiddleLeft;
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += btnSave_Click;
            // 
            // dgvAvailable
            // 
            dgvAvailable.AllowUserToAddRows = false;
            dgvAvailable.AllowUserToDeleteRows = false;
            dgvAvailable.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            dgvAvailable.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvAvailable.Columns.AddRange(new DataGridViewColumn[] { Id, Navn, ISO3Code, ISO2Code });
            dgvAvailable.Location = new Point(227, 29);
            dgvAvailable.Margin = new Padding(4, 3, 4, 3);
            dgvAvailable.Name = "dgvAvailable";
            dgvAvailable.ReadOnly = true;
            dgvAvailable.RowHeadersWidth = 51;
            dgvAvailable.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvAvailable.ShowCellToolTips = false;
            dgvAvailable.Size = new Size(321, 575);
            dgvAvailable.TabIndex = 5;
            dgvAvailable.CellMouseDoubleClick += dgvAvailable_CellMouseDoubleClick;
            // 
            // Id
            // 
            Id.HeaderText = "Id";
            Id.MinimumWidth = 6;
            Id.Name = "Id";
            Id.ReadOnly = true;
            Id.Visible = false;
            Id.Width = 125;
            // 
            // ISO3Code
            // 
            ISO3Code.HeaderText = "Kode";
            ISO3Code.MinimumWidth = 6;
            ISO3Code.Name = "ISO3Code";
            ISO3Code.ReadOnly = true;
            ISO3Code.Width = 60;
            // 
            // Navn
            // 
            Navn.HeaderText = "Navn";
            Navn.MinimumWidth = 6;
            Navn.Name = "Navn";
            Navn.ReadOnly = true;
            Navn.Width = 200;
            // 
            // ISO2Code
            // 
            ISO2Code.HeaderText = "ISO2Code";
            ISO2Code.MinimumWidth = 6;
            ISO2Code.Name = "ISO2Code";
            ISO2Code.ReadOnly = true;
            ISO2Code.Visible = false;
            ISO2Code.Width = 125;
            // 
            // dgvSelected
            // 
            dgvSelected.AllowUserToAddRows = false;
            dgvSelected.AllowUserToDeleteRows = false;
            dgvSelected.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            dgvSelected.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvSelected.Columns.AddRange(new DataGridViewColumn[] { Id1, ISO3Code1, Navn1, ISO2Code1 });
            dgvSelected.Location = new Point(609, 29);
            dgvSelected.Margin = new Padding(4, 3, 4, 3);
            dgvSelected.Name = "dgvSelected";
            dgvSelected.ReadOnly = true;
            dgvSelected.RowHeadersWidth = 51;
            dgvSelected.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvSelected.ShowCellToolTips = false;
            dgvSelected.Size = new Size(321, 575);
            dgvSelected.TabIndex = 11;
            dgvSelected.CellMouseDoubleClick += dgvSelected_CellMouseDoubleClick;
            // 
            // Id1
            // 
            Id1.HeaderText = "Id1";
            Id1.MinimumWidth = 6;
            Id1.Name = "Id1";
            Id1.ReadOnly = true;
            Id1.Visible = false;
            Id1.Width = 125;
            // 
            // ISO3Code1
            // 
            ISO3Code1.HeaderText = "Kode";
            ISO3Code1.MinimumWidth = 6;
            ISO3Code1.Name = "ISO3Code1";
            ISO3Code1.ReadOnly = true;
            ISO3Code1.Width = 60;
            // 
            // Navn1
            // 
            Navn1.HeaderText = "Navn";
            Navn1.MinimumWidth = 6;
            Navn1.Name = "Navn1";
            Navn1.ReadOnly = true;
            Navn1.Width = 200;
            // 
            // ISO2Code1
            // 
            ISO2Code1.HeaderText = "ISO2Code";
            ISO2Code1.MinimumWidth = 6;
            ISO2Code1.Name = "ISO2Code1";
            ISO2Code1.ReadOnly = true;
            ISO2Code1.Visible = false;
            ISO2Code1.Width = 125;
            // 
            // lblValg
            // 
            lblValg.AutoSize = true;
            lblValg.Location = new Point(14, 10);
            lblValg.Margin = new Padding(4, 0, 4, 0);
            lblValg.Name = "lblValg";
            lblValg.Size = new Size(70, 15);
            lblValg.TabIndex = 0;
            lblValg.Text = "&Vis";
            // 
            // lstNationsvalg
            // 
            lstNationsvalg.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            lstNationsvalg.FormattingEnabled = true;
            lstNationsvalg.ItemHeight = 15;
            lstNationsvalg.Location = new Point(18, 29);
            lstNationsvalg.Margin = new Padding(4, 3, 4, 3);
            lstNationsvalg.Name = "lstNationsvalg";
            lstNationsvalg.Size = new Size(149, 574);
            lstNationsvalg.TabIndex = 1;
            lstNationsvalg.SelectedIndexChanged += lstNationsvalg_SelectedIndexChanged;
            // 
            // pbPil
            // 
            pbPil.Location = new Point(174, 135);
            pbPil.Margin = new Padding(4, 3, 4, 3);
            pbPil.Name = "pbPil";
            pbPil.Size = new Size(46, 46);
            pbPil.TabIndex = 14;
            pbPil.TabStop = false;
            // 
            // btnAllNations
            // 
            btnAllNations.Image = (Image)resources.GetObject("btnAllNations.Image");
            btnAllNations.Location = new Point(168, 28);
            btnAllNations.Margin = new Padding(4, 3, 4, 3);
            btnAllNations.Name = "btnAllNations";
            btnAllNations.Size = new Size(27, 27);
            btnAllNations.TabIndex = 2;
            toolTip1.SetToolTip(btnAllNations, "Vis alle nationer");
            btnAllNations.UseVisualStyleBackColor = true;
            btnAllNations.Click += btnAllNations_Click;
            // 
            // btnSelectedNations
            // 
            btnSelectedNations.Image = (Image)resources.GetObject("btnSelectedNations.Image");
            btnSelectedNations.Location = new Point(168, 55);
            btnSelectedNations.Margin = new Padding(4, 3, 4, 3);
            btnSelectedNations.Name = "btnSelectedNations";
            btnSelectedNations.Size = new Size(27, 27);
            btnSelectedNations.TabIndex = 3;
            toolTip1.SetToolTip(btnSelectedNations, "Vis valgte nationer");
            btnSelectedNations.UseVisualStyleBackColor = true;
            btnSelectedNations.Click += btnSelectedNations_Click;
            // 
            // toolTip1
            // 
            toolTip1.IsBalloon = true;
            // 
            // frmNation
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1190, 618);
            Controls.Add(dgvAvailable);
            Controls.Add(btnSelectedNations);
            Controls.Add(btnAllNations);
            Controls.Add(pbPil);
            Controls.Add(lstNationsvalg);
            Controls.Add(lblValg);
            Controls.Add(dgvSelected);
            Controls.Add(pnlButtons);
            Controls.Add(btnSortDown);
            Controls.Add(btnSortUp);
            Controls.Add(btnDeselectOne);
            Controls.Add(btnDeselectAll);
            Controls.Add(btnSelectAll);
            Controls.Add(btnSelectOne);
            Controls.Add(lblSelected);
            Controls.Add(lblAvailable);
            Margin = new Padding(4, 3, 4, 3);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmNation";
            SizeGripStyle = SizeGripStyle.Show;
            Text = "Nationer";
            FormClosing += frmNation_FormClosing;
            Load += frmLandingsPlads_Load;
            KeyUp += frmNation_KeyUp;
            pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvAvailable).EndInit();
            ((System.ComponentModel.ISupportInitialize)dgvSelected).EndInit();
            ((System.ComponentModel.ISupportInitialize)pbPil).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label lblAvailable;
        private Label lblSelected;
        private Button btnSelectOne;
        private Button btnSelectAll;
        private Button btnDeselectAll;
        private Button btnDeselectOne;
        private Button btnSortUp;
        private Button btnSortDown;
        private Panel pnlButtons;
        private Button btnClose;
        private Button btnSave;
        private DataGridView dgvAvailable;
        private DataGridView dgvSelected;
        private Label lblValg;
        private ListBox lstNationsvalg;
        private PictureBox pbPil;
        private Button btnAllNations;
        private Button btnSelectedNations;
        private ToolTip toolTip1;
        private DataGridViewTextBoxColumn Id;
        private DataGridViewTextBoxColumn ISO3Code;
        private DataGridViewTextBoxColumn Navn;
        private DataGridViewTextBoxColumn ISO2Code;
        private DataGridViewTextBoxColumn Id1;
        private DataGridViewTextBoxColumn ISO3Code1;
        private DataGridViewTextBoxColumn Navn1;
        private DataGridViewTextBoxColumn ISO2Code1;
    }
}
