namespace Elog;

partial class frmArt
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

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmArt));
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
        dgvSelected = new DataGridView();
        toolTip1 = new ToolTip(components);
        Id = new DataGridViewTextBoxColumn();
        ArtsNavn = new DataGridViewTextBoxColumn();
        FAOKode = new DataGridViewTextBoxColumn();
        DNKKode = new DataGridViewTextBoxColumn();
        SkalTaelles = new DataGridViewTextBoxColumn();
        ToSkalledeBloeddyr = new DataGridViewTextBoxColumn();
        Id1 = new DataGridViewTextBoxColumn();
        Selected = new DataGridViewCheckBoxColumn();
        ArtsNavn1 = new DataGridViewTextBoxColumn();
        FAOKode1 = new DataGridViewTextBoxColumn();
        DNKKode1 = new DataGridViewTextBoxColumn();
        SkalTaelles1 = new DataGridViewTextBoxColumn();
        ToSkalledeBloeddyr1 = new DataGridViewTextBoxColumn();
        pnlButtons.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)dgvAvailable).BeginInit();
        ((System.ComponentModel.ISupportInitialize)dgvSelected).BeginInit();
        SuspendLayout();
        // 
        // lblAvailable
        // 
        lblAvailable.AutoSize = true;
        lblAvailable.Location = new Point(14, 10);
        lblAvailable.Margin = new Padding(4, 0, 4, 0);
        lblAvailable.Name = "lblAvailable";
        lblAvailable.Size = new Size(102, 15);
        lblAvailable.TabIndex = 0;
        lblAvailable.Text = "&Tilgængelige arter";
        // 
        // lblSelected
        // 
        lblSelected.AutoSize = true;
        lblSelected.Location = new Point(477, 10);
        lblSelected.Margin = new Padding(4, 0, 4, 0);
        lblSelected.Name = "lblSelected";
        lblSelected.Size = new Size(66, 15);
        lblSelected.TabIndex = 6;
        lblSelected.Text = "&Valgte arter";
        // 
        // btnSelectOne
        // 
        btnSelectOne.Image = Properties.Resources.navigate_right;
        btnSelectOne.Location = new Point(426, 188);
        btnSelectOne.Margin = new Padding(4);
        btnSelectOne.Name = "btnSelectOne";
        btnSelectOne.Size = new Size(42, 36);
        btnSelectOne.TabIndex = 2;
        btnSelectOne.UseVisualStyleBackColor = true;
        btnSelectOne.Click += new EventHandler(btnSelectOne_Click);
        // 
        // btnSelectAll
        // 
        btnSelectAll.Image = Properties.Resources.navigate_right2;
        btnSelectAll.Location = new Point(426, 231);
        btnSelectAll.Margin = new Padding(4);
        btnSelectAll.Name = "btnSelectAll";
        btnSelectAll.Size = new Size(42, 36);
        btnSelectAll.TabIndex = 3;
        btnSelectAll.UseVisualStyleBackColor = true;
        btnSelectAll.Visible = false;
        btnSelectAll.Click += new EventHandler(btnSelectAll_Click);
        // 
        // btnDeselectAll
        // 
        btnDeselectAll.Image = Properties.Resources.navigate_left2;
        btnDeselectAll.Location = new Point(426, 274);
        btnDeselectAll.Margin = new Padding(4);
        btnDeselectAll.Name = "btnDeselectAll";
        btnDeselectAll.Size = new Size(42, 36);
        btnDeselectAll.TabIndex = 4;
        btnDeselectAll.UseVisualStyleBackColor = true;
        btnDeselectAll.Visible = false;
        btnDeselectAll.Click += new EventHandler(btnDeselectAll_Click);
        // 
        // btnDeselectOne
        // 
        btnDeselectOne.Image = Properties.Resources.navigate_left;
        btnDeselectOne.Location = new Point(426, 318);
        btnDeselectOne.Margin = new Padding(4);
        btnDeselectOne.Name = "btnDeselectOne";
        btnDeselectOne.Size = new Size(42, 36);
        btnDeselectOne.TabIndex = 5;
        btnDeselectOne.UseVisualStyleBackColor = true;
        btnDeselectOne.Click += new EventHandler(btnDeselectOne_Click);
        // 
        // btnSortUp
        // 
        btnSortUp.Image = Properties.Resources.navigate_up;
        btnSortUp.Location = new Point(886, 60);
        btnSortUp.Margin = new Padding(4);
        btnSortUp.Name = "btnSortUp";
        btnSortUp.Size = new Size(42, 36);
        btnSortUp.TabIndex = 8;
        btnSortUp.UseVisualStyleBackColor = true;
        btnSortUp.Click += new EventHandler(btnSortUp_Click);
        // 
        // btnSortDown
        // 
        btnSortDown.Image = Properties.Resources.navigate_down;
        btnSortDown.Location = new Point(886, 104);
        btnSortDown.Margin = new Padding(4);
        btnSortDown.Name = "btnSortDown";
        btnSortDown.Size = new Size(42, 36);
        btnSortDown.TabIndex = 9;
        btnSortDown.UseVisualStyleBackColor = true;
        btnSortDown.Click += new EventHandler(btnSortDown_Click);
        // 
        // pnlButtons
        // 
        pnlButtons.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
        pnlButtons.BackColor = Color.Ivory;
        pnlButtons.Controls.Add(btnClose);
        pnlButtons.Controls.Add(btnSave);
        pnlButtons.Location = new Point(936, 0);
        pnlButtons.Margin = new Padding(4);
        pnlButtons.Name = "pnlButtons";
        pnlButtons.Size = new Size(199, 621);
        pnlButtons.TabIndex = 10;
        // 
        // btnClose
        // 
        btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        btnClose.Image = Properties.Resources.exit;
        btnClose.ImageAlign = ContentAlignment.MiddleRight;
        btnClose.Location = new Point(11, 566);
        btnClose.Margin = new Padding(4);
        btnClose.Name = "btnClose";
        btnClose.Size = new Size(175, 37);
        btnClose.TabIndex = 1;
        btnClose.Text = "&Luk";
        btnClose.TextAlign = ContentAlignment.MiddleLeft;
        btnClose.UseVisualStyleBackColor = true;
        btnClose.Click += new EventHandler(btnClose_Click);
        // 
        // btnSave
        // 
        btnSave.Image = Properties.Resources.floppy_disk_green;
        btnSave.ImageAlign = ContentAlignment.MiddleRight;
        btnSave.Location = new Point(11, 11);
        btnSave.Margin = new Padding(4);
        btnSave.Name = "btnSave";
        btnSave.Size = new Size(175, 37);
        btnSave.TabIndex = 0;
        btnSave.Text = "&Gem";
        btnSave.TextAlign = ContentAlignment.MiddleLeft;
        btnSave.UseVisualStyleBackColor = true;
        btnSave.Click += new EventHandler(btnSave_Click);
        // 
        // dgvAvailable
        // 
        dgvAvailable.AllowUserToAddRows = false;
        dgvAvailable.AllowUserToDeleteRows = false;
        dgvAvailable.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle1.BackColor = SystemColors.Control;
        dataGridViewCellStyle1.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
        dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
        dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
        dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
        dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
        dgvAvailable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
        dgvAvailable.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        dgvAvailable.Columns.AddRange(new DataGridViewColumn[] { Id, ArtsNavn, FAOKode, DNKKode, SkalTaelles, ToSkalledeBloeddyr });
        dgvAvailable.Location = new Point(18, 28);
        dgvAvailable.Margin = new Padding(4);
        dgvAvailable.Name = "dgvAvailable";
        dgvAvailable.ReadOnly = true;
        dgvAvailable.RowHeadersVisible = false;
        dgvAvailable.RowHeadersWidth = 51;
        dgvAvailable.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        dgvAvailable.ShowCellToolTips = false;
        dgvAvailable.Size = new Size(400, 574);
        dgvAvailable.TabIndex = 1;
        dgvAvailable.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(dgvAvailable_CellMouseDoubleClick);
        // 
        // dgvSelected
        // 
        dgvSelected.AllowUserToAddRows = false;
        dgvSelected.AllowUserToDeleteRows = false;
        dgvSelected.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle2.BackColor = SystemColors.Control;
        dataGridViewCellStyle2.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
        dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
        dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
        dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
        dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
        dgvSelected.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
        dgvSelected.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        dgvSelected.Columns.AddRange(new DataGridViewColumn[] { Id1, Selected, ArtsNavn1, FAOKode1, DNKKode1, SkalTaelles1, ToSkalledeBloeddyr1 });
        dgvSelected.Location = new Point(477, 28);
        dgvSelected.Margin = new Padding(4);
        dgvSelected.Name = "dgvSelected";
        dgvSelected.RowHeadersVisible = false;
        dgvSelected.RowHeadersWidth = 51;
        dgvSelected.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        dgvSelected.ShowCellToolTips = false;
        dgvSelected.Size = new Size(400, 574);
        dgvSelected.TabIndex = 7;
        dgvSelected.CellContentClick += new DataGridViewCellEventHandler(dgvSelected_CellContentClick);
        dgvSelected.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(dgvSelected_CellMouseDoubleClick);
        // 
        // toolTip1
        // 
        toolTip1.Active = false;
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
        // ArtsNavn
        // 
        dataGridViewCellStyle3.BackColor = Color.White;
        ArtsNavn.DefaultCellStyle = dataGridViewCellStyle3;
        ArtsNavn.HeaderText = "Artsnavn";
        ArtsNavn.MinimumWidth = 6;
        ArtsNavn.Name = "ArtsNavn";
        ArtsNavn.ReadOnly = true;
        ArtsNavn.Width = 200;
        // 
        // FAOKode
        // 
        FAOKode.HeaderText = "FAO kode";
        FAOKode.MinimumWidth = 6;
        FAOKode.Name = "FAOKode";
        FAOKode.ReadOnly = true;
        FAOKode.Width = 90;
        // 
        // DNKKode
        // 
        DNKKode.HeaderText = "DK kode";
        DNKKode.MinimumWidth = 6;
        DNKKode.Name = "DNKKode";
        DNKKode.ReadOnly = true;
        DNKKode.Visible = false;
        DNKKode.Width = 80;
        // 
        // SkalTaelles
        // 
        SkalTaelles.HeaderText = "SkalTaelles";
        SkalTaelles.MinimumWidth = 6;
        SkalTaelles.Name = "SkalTaelles";
        SkalTaelles.ReadOnly = true;
        SkalTaelles.Visible = false;
        SkalTaelles.Width = 125;
        // 
        // ToSkalledeBloeddyr
        // 
        ToSkalledeBloeddyr.HeaderText = "ToSkalledeBloeddyr";
        ToSkalledeBloeddyr.MinimumWidth = 6;
        ToSkalledeBloeddyr.Name = "ToSkalledeBloeddyr";
        ToSkalledeBloeddyr.ReadOnly = true;
        ToSkalledeBloeddyr.Visible = false;
        ToSkalledeBloeddyr.Width = 125;
        // 
        // Id1
        // 
        Id1.HeaderText = "Id";
        Id1.MinimumWidth = 6;
        Id1.Name = "Id1";
        Id1.ReadOnly = true;
        Id1.Visible = false;
        Id1.Width = 90;
        // 
        // Selected
        // 
        Selected.HeaderText = "Vis";
        Selected.MinimumWidth = 6;
        Selected.Name = "Selected";
        Selected.ToolTipText = "Marker for automatisk at vise art i fangst vindue";
        Selected.TrueValue = "1";
        Selected.Width = 40;
        // 
        // ArtsNavn1
        // 
        ArtsNavn1.HeaderText = "Artsnavn";
        ArtsNavn1.MinimumWidth = 6;
        ArtsNavn1.Name = "ArtsNavn1";
        ArtsNavn1.ReadOnly = true;
        ArtsNavn1.Width = 160;
        // 
        // FAOKode1
        // 
        FAOKode1.HeaderText = "FAO kode";
        FAOKode1.MinimumWidth = 6;
        FAOKode1.Name = "FAOKode1";
        FAOKode1.ReadOnly = true;
        FAOKode1.Width = 90;
        // 
        // DNKKode1
        // 
        DNKKode1.HeaderText = "DK kode";
        DNKKode1.MinimumWidth = 6;
        DNKKode1.Name = "DNKKode1";
        DNKKode1.ReadOnly = true;
        DNKKode1.Visible = false;
        DNKKode1.Width = 80;
        // 
        // SkalTaelles1
        // 
        SkalTaelles1.HeaderText = "SkalTaelles";
        SkalTaelles1.MinimumWidth = 6;
        SkalTaelles1.Name = "SkalTaelles1";
        SkalTaelles1.ReadOnly = true;
        SkalTaelles1.Visible = false;
        SkalTaelles1.Width = 125;
        // 
        // ToSkalledeBloeddyr1
        // 
        ToSkalledeBloeddyr1.HeaderText = "ToSkalledeBloeddyr";
        ToSkalledeBloeddyr1.MinimumWidth = 6;
        ToSkalledeBloeddyr1.Name = "ToSkalledeBloeddyr1";
        ToSkalledeBloeddyr1.ReadOnly = true;
        ToSkalledeBloeddyr1.Visible = false;
        ToSkalledeBloeddyr1.Width = 90;
        // 
        // frmArt
        // 
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(1133, 619);
        Controls.Add(dgvSelected);
        Controls.Add(dgvAvailable);
        Controls.Add(pnlButtons);
        Controls.Add(btnSortDown);
        Controls.Add(btnSortUp);
        Controls.Add(btnDeselectOne);
        Controls.Add(btnDeselectAll);
        Controls.Add(btnSelectAll);
        Controls.Add(btnSelectOne);
        Controls.Add(lblSelected);
        Controls.Add(lblAvailable);
        Icon = (Icon)resources.GetObject("$this.Icon");
        Margin = new Padding(4);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "frmArt";
        SizeGripStyle = SizeGripStyle.Show;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Arter";
        FormClosing += new FormClosingEventHandler(frmArt_FormClosing);
        Load += new EventHandler(frmArt_Load);
        KeyUp += new KeyEventHandler(frmArt_KeyUp);
        pnlButtons.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)dgvAvailable).EndInit();
        ((System.ComponentModel.ISupportInitialize)dgvSelected).EndInit();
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
    private ToolTip toolTip1;
    private DataGridViewTextBoxColumn Id;
    private DataGridViewTextBoxColumn ArtsNavn;
    private DataGridViewTextBoxColumn FAOKode;
    private DataGridViewTextBoxColumn DNKKode;
    private DataGridViewTextBoxColumn SkalTaelles;
    private DataGridViewTextBoxColumn ToSkalledeBloeddyr;
    private DataGridViewTextBoxColumn Id1;
    private DataGridViewCheckBoxColumn Selected;
    private DataGridViewTextBoxColumn ArtsNavn1;
    private DataGridViewTextBoxColumn FAOKode1;
    private DataGridViewTextBoxColumn DNKKode1;
    private DataGridViewTextBoxColumn SkalTaelles1;
    private DataGridViewTextBoxColumn ToSkalledeBloeddyr1;
}
