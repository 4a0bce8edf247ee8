namespace Elog;

partial class frmRefData_Gear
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
        FAOKode = new DataGridViewTextBoxColumn();
        DNKTekst = new DataGridViewTextBoxColumn();
        FAOTekst = new DataGridViewTextBoxColumn();
        Id1 = new DataGridViewTextBoxColumn();
        FAOKode1 = new DataGridViewTextBoxColumn();
        Beskrivelse1 = new DataGridViewTextBoxColumn();
        Parameter1 = new DataGridViewTextBoxColumn();
        Value1 = new DataGridViewTextBoxColumn();
        Parameter2 = new DataGridViewTextBoxColumn();
        Value2 = new DataGridViewTextBoxColumn();
        Parameter3 = new DataGridViewTextBoxColumn();
        Value3 = new DataGridViewTextBoxColumn();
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
        lblAvailable.Text = "&Tilgængelige redskaber";
        // 
        // lblSelected
        // 
        lblSelected.AutoSize = true;
        lblSelected.Location = new Point(407, 10);
        lblSelected.Name = "lblSelected";
        lblSelected.TabIndex = 4;
        lblSelected.Text = "&Mine redskaber (beskrivelse og værdier kan rettes)";
        // 
        // btnSelectOne
        // 
        btnSelectOne.Image = Properties.Resources.navigate_right;
        btnSelectOne.Location = new Point(356, 231);
        btnSelectOne.Name = "btnSelectOne";
        btnSelectOne.Size = new Size(42, 36);
        btnSelectOne.TabIndex = 2;
        btnSelectOne.UseVisualStyleBackColor = true;
        btnSelectOne.Click += new EventHandler(btnSelectOne_Click);
        // 
        // btnDeselectOne
        // 
        btnDeselectOne.Image = Properties.Resources.navigate_left;
        btnDeselectOne.Location = new Point(356, 274);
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
        pnlButtons.Location = new Point(1136, 0);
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
        dgvAvailable.Columns.AddRange(new DataGridViewColumn[] { Id, FAOKode, DNKTekst, FAOTekst });
        dgvAvailable.Location = new Point(18, 28);
        dgvAvailable.Name = "dgvAvailable";
        dgvAvailable.ReadOnly = true;
        dgvAvailable.RowHeadersVisible = false;
        dgvAvailable.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        dgvAvailable.ShowCellToolTips = false;
        dgvAvailable.Size = new Size(330, 574);
        dgvAvailable.TabIndex = 1;
        dgvAvailable.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(dgvAvailable_CellMouseDoubleClick);
        // 
        // dgvSelected
        // 
        dgvSelected.AllowUserToAddRows = false;
        dgvSelected.AllowUserToDeleteRows = false;
        dgvSelected.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        dgvSelected.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        dgvSelected.Columns.AddRange(new DataGridViewColumn[] { Id1, FAOKode1, Beskrivelse1, Parameter1, Value1, Parameter2, Value2, Parameter3, Value3 });
        dgvSelected.Location = new Point(407, 28);
        dgvSelected.Name = "dgvSelected";
        dgvSelected.RowHeadersVisible = false;
        dgvSelected.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        dgvSelected.ShowCellToolTips = false;
        dgvSelected.Size = new Size(720, 574);
        dgvSelected.TabIndex = 5;
        dgvSelected.CellValueChanged += new DataGridViewCellEventHandler(dgvSelected_CellValueChanged);
        // 
        // toolTip1
        // 
        toolTip1.Active = false;
        // 
        // Id
        // 
        Id.HeaderText = "Id";
        Id.Name = "Id";
        Id.ReadOnly = true;
        Id.Visible = false;
        // 
        // FAOKode
        // 
        FAOKode.HeaderText = "FAO kode";
        FAOKode.Name = "FAOKode";
        FAOKode.ReadOnly = true;
        FAOKode.Width = 60;
        // 
        // DNKTekst
        // 
        DNKTekst.HeaderText = "Redskab";
        DNKTekst.Name = "DNKTekst";
        DNKTekst.ReadOnly = true;
        DNKTekst.Width = 200;
        // 
        // FAOTekst
        // 
        FAOTekst.HeaderText = "FAO tekst";
        FAOTekst.Name = "FAOTekst";
        FAOTekst.ReadOnly = true;
        FAOTekst.Visible = false;
        FAOTekst.Width = 200;
        // 
        // Id1
        // 
        Id1.HeaderText = "Id";
        Id1.Name = "Id1";
        Id1.ReadOnly = true;
        Id1.Visible = false;
        // 
        // FAOKode1
        // 
        FAOKode1.HeaderText = "FAO kode";
        FAOKode1.Name = "FAOKode1";
        FAOKode1.ReadOnly = true;
        FAOKode1.Width = 60;
        // 
        // Beskrivelse1
        // 
        Beskrivelse1.HeaderText = "Beskrivelse";
        Beskrivelse1.Name = "Beskrivelse1";
        Beskrivelse1.Width = 160;
        // 
        // Parameter1
        // 
        Parameter1.HeaderText = "Parameter 1";
        Parameter1.Name = "Parameter1";
        Parameter1.ReadOnly = true;
        Parameter1.Width = 110;
        // 
        // Value1
        // 
        Value1.HeaderText = "Værdi 1";
        Value1.Name = "Value1";
        Value1.Width = 60;
        // 
        // Parameter2
        // 
        Parameter2.HeaderText = "Parameter 2";
        Parameter2.Name = "Parameter2";
        Parameter2.ReadOnly = true;
        Parameter2.Width = 110;
        // 
        // Value2
        // 
        Value2.HeaderText = "Værdi 2";
        Value2.Name = "Value2";
        Value2.Width = 60;
        // 
        // Parameter3
        // 
        Parameter3.HeaderText = "Parameter 3";
        Parameter3.Name = "Parameter3";
        Parameter3.ReadOnly = true;
        Parameter3.Width = 110;
        // 
        // Value3
        // 
        Value3.HeaderText = "Værdi 3";
        Value3.Name = "Value3";
        Value3.Width = 60;
        // 
        // frmRefData_Gear
        // 
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(1333, 619);
        Controls.Add(dgvSelected);
        Controls.Add(dgvAvailable);
        Controls.Add(pnlButtons);
        Controls.Add(btnDeselectOne);
        Controls.Add(btnSelectOne);
        Controls.Add(lblSelected);
        Controls.Add(lblAvailable);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "frmRefData_Gear2";
        SizeGripStyle = SizeGripStyle.Show;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Redskaber";
        FormClosing += new FormClosingEventHandler(frmRefData_Gear_FormClosing);
        Load += new EventHandler(frmRefData_Gear_Load);
        KeyUp += new KeyEventHandler(frmRefData_Gear_KeyUp);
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
    private DataGridViewTextBoxColumn FAOKode;
    private DataGridViewTextBoxColumn DNKTekst;
    private DataGridViewTextBoxColumn FAOTekst;
    private DataGridViewTextBoxColumn Id1;
    private DataGridViewTextBoxColumn FAOKode1;
    private DataGridViewTextBoxColumn Beskrivelse1;
    private DataGridViewTextBoxColumn Parameter1;
    private DataGridViewTextBoxColumn Value1;
    private DataGridViewTextBoxColumn Parameter2;
    private DataGridViewTextBoxColumn Value2;
    private DataGridViewTextBoxColumn Parameter3;
    private DataGridViewTextBoxColumn Value3;
}
