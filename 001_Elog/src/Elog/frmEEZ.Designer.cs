namespace Elog;

partial class frmEEZ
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
        lblAvailable = new Label();
        lblSelected = new Label();
        btnSelectOne = new Button();
        btnDeselectOne = new Button();
        pnlButtons = new Panel();
        btnClose = new Button();
        btnSave = new Button();
        dgvAvailable = new DataGridView();
        dgvSelected = new DataGridView();
        toolTip1 = new ToolTip(components);
        Id = new DataGridViewTextBoxColumn();
        Kode = new DataGridViewTextBoxColumn();
        Beskrivelse = new DataGridViewTextBoxColumn();
        ReqDybde = new DataGridViewTextBoxColumn();
        Id1 = new DataGridViewTextBoxColumn();
        Kode1 = new DataGridViewTextBoxColumn();
        Beskrivelse1 = new DataGridViewTextBoxColumn();
        ReqDybde1 = new DataGridViewTextBoxColumn();
        pnlButtons.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)dgvAvailable).BeginInit();
        ((System.ComponentModel.ISupportInitialize)dgvSelected).BeginInit();
        SuspendLayout();
        // 
        // lblAvailable
        // 
        lblAvailable.AutoSize = true;
        lblAvailable.Location = new Point(14, 10);
        lblAvailable.Name = "lblAvailable";
        lblAvailable.TabIndex = 0;
        lblAvailable.Text = "&Tilgængelige økonomiske zoner";
        // 
        // lblSelected
        // 
        lblSelected.AutoSize = true;
        lblSelected.Location = new Point(477, 10);
        lblSelected.Name = "lblSelected";
        lblSelected.TabIndex = 4;
        lblSelected.Text = "&Valgte økonomiske zoner";
        // 
        // btnSelectOne
        // 
        btnSelectOne.Image = Properties.Resources.navigate_right;
        btnSelectOne.Location = new Point(426, 231);
        btnSelectOne.Name = "btnSelectOne";
        btnSelectOne.Size = new Size(42, 36);
        btnSelectOne.TabIndex = 2;
        btnSelectOne.UseVisualStyleBackColor = true;
        btnSelectOne.Click += new EventHandler(btnSelectOne_Click);
        // 
        // btnDeselectOne
        // 
        btnDeselectOne.Image = Properties.Resources.navigate_left;
        btnDeselectOne.Location = new Point(426, 274);
        btnDeselectOne.Name = "btnDeselectOne";
        btnDeselectOne.Size = new Size(42, 36);
        btnDeselectOne.TabIndex = 3;
        btnDeselectOne.UseVisualStyleBackColor = true;
        btnDeselectOne.Click += new EventHandler(btnDeselectOne_Click);
        // 
        // pnlButtons
        // 
        pnlButtons.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
        pnlButtons.BackColor = Color.Ivory;
        pnlButtons.Controls.Add(btnClose);
        pnlButtons.Controls.Add(btnSave);
        pnlButtons.Location = new Point(936, 0);
        pnlButtons.Name = "pnlButtons";
        pnlButtons.Size = new Size(199, 621);
        pnlButtons.TabIndex = 6;
        // 
        // btnClose
        // 
        btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        btnClose.Image = Properties.Resources.exit;
        btnClose.ImageAlign = ContentAlignment.MiddleRight;
        btnClose.Location = new Point(11, 566);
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
        dgvAvailable.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        dgvAvailable.Columns.AddRange(new DataGridViewColumn[] { Id, Kode, Beskrivelse, ReqDybde });
        dgvAvailable.Location = new Point(18, 28);
        dgvAvailable.Name = "dgvAvailable";
        dgvAvailable.ReadOnly = true;
        dgvAvailable.RowHeadersVisible = false;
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
        dgvSelected.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        dgvSelected.Columns.AddRange(new DataGridViewColumn[] { Id1, Kode1, Beskrivelse1, ReqDybde1 });
        dgvSelected.Location = new Point(477, 28);
        dgvSelected.Name = "dgvSelected";
        dgvSelected.ReadOnly = true;
        dgvSelected.RowHeadersVisible = false;
        dgvSelected.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        dgvSelected.ShowCellToolTips = false;
        dgvSelected.Size = new Size(400, 574);
        dgvSelected.TabIndex = 5;
        dgvSelected.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(dgvSelected_CellMouseDoubleClick);
        // 
        // toolTip1
        // 
        toolTip1.Active = false;
        // 
        // Id
        // 
        Id.HeaderText = "Id";
        Id.Name = "Id";
        Id.Visible = false;
        // 
        // Kode
        // 
        Kode.HeaderText = "Kode";
        Kode.Name = "Kode";
        Kode.Width = 60;
        // 
        // Beskrivelse
        // 
        Beskrivelse.HeaderText = "Økonomisk zone";
        Beskrivelse.Name = "Beskrivelse";
        Beskrivelse.Width = 250;
        // 
        // ReqDybde
        // 
        ReqDybde.HeaderText = "ReqDybde";
        ReqDybde.Name = "ReqDybde";
        ReqDybde.Visible = false;
        // 
        // Id1
        // 
        Id1.HeaderText = "Id";
        Id1.Name = "Id1";
        Id1.Visible = false;
        // 
        // Kode1
        // 
        Kode1.HeaderText = "Kode";
        Kode1.Name = "Kode1";
        Kode1.Width = 60;
        // 
        // Beskrivelse1
        // 
        Beskrivelse1.HeaderText = "Økonomisk zone";
        Beskrivelse1.Name = "Beskrivelse1";
        Beskrivelse1.Width = 250;
        // 
        // ReqDybde1
        // 
        ReqDybde1.HeaderText = "ReqDybde";
        ReqDybde1.Name = "ReqDybde1";
        ReqDybde1.Visible = false;
        // 
        // frmEEZ
        // 
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(1133, 619);
        Controls.Add(dgvSelected);
        Controls.Add(dgvAvailable);
        Controls.Add(pnlButtons);
        Controls.Add(btnDeselectOne);
        Controls.Add(btnSelectOne);
        Controls.Add(lblSelected);
        Controls.Add(lblAvailable);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "frmEEZ";
        SizeGripStyle = SizeGripStyle.Show;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Økonomiske zoner";
        FormClosing += new FormClosingEventHandler(frmEEZ_FormClosing);
        Load += new EventHandler(frmEEZ_Load);
        KeyUp += new KeyEventHandler(frmEEZ_KeyUp);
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
    private Button btnDeselectOne;
    private Panel pnlButtons;
    private Button btnClose;
    private Button btnSave;
    private DataGridView dgvAvailable;
    private DataGridView dgvSelected;
    private ToolTip toolTip1;
    private DataGridViewTextBoxColumn Id;
    private DataGridViewTextBoxColumn Kode;
    private DataGridViewTextBoxColumn Beskrivelse;
    private DataGridViewTextBoxColumn ReqDybde;
    private DataGridViewTextBoxColumn Id1;
    private DataGridViewTextBoxColumn Kode1;
    private DataGridViewTextBoxColumn Beskrivelse1;
    private DataGridViewTextBoxColumn ReqDybde1;
}
