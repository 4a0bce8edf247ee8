namespace Elog;

partial class frmVesselMaster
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
        dgvMasters = new DataGridView();
        Id = new DataGridViewTextBoxColumn();
        Navn = new DataGridViewTextBoxColumn();
        Gade = new DataGridViewTextBoxColumn();
        HusNr = new DataGridViewTextBoxColumn();
        Postnr = new DataGridViewTextBoxColumn();
        ByNavn = new DataGridViewTextBoxColumn();
        LandeKode = new DataGridViewTextBoxColumn();
        pnlButtons = new Panel();
        btnSave = new Button();
        btnDelete = new Button();
        btnClose = new Button();
        toolTip1 = new ToolTip(components);
        ((System.ComponentModel.ISupportInitialize)dgvMasters).BeginInit();
        pnlButtons.SuspendLayout();
        SuspendLayout();
        // 
        // dgvMasters
        // 
        dgvMasters.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        dgvMasters.AllowUserToDeleteRows = false;
        dgvMasters.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        dgvMasters.Columns.AddRange(new DataGridViewColumn[] { Id, Navn, Gade, HusNr, Postnr, ByNavn, LandeKode });
        dgvMasters.Location = new Point(14, 14);
        dgvMasters.Name = "dgvMasters";
        dgvMasters.RowHeadersWidth = 24;
        dgvMasters.Size = new Size(720, 380);
        dgvMasters.TabIndex = 0;
        dgvMasters.CellValueChanged += new DataGridViewCellEventHandler(dgvMasters_CellValueChanged);
        // 
        // Id
        // 
        Id.HeaderText = "Id";
        Id.Name = "Id";
        Id.Visible = false;
        // 
        // Navn
        // 
        Navn.HeaderText = "Navn";
        Navn.MaxInputLength = 60;
        Navn.Name = "Navn";
        // 
        // Gade
        // 
        Gade.HeaderText = "Gade";
        Gade.MaxInputLength = 60;
        Gade.Name = "Gade";
        Gade.Width = 150;
        // 
        // HusNr
        // 
        HusNr.HeaderText = "Husnr.";
        HusNr.MaxInputLength = 10;
        HusNr.Name = "HusNr";
        HusNr.Width = 60;
        // 
        // Postnr
        // 
        Postnr.HeaderText = "Postnr.";
        Postnr.MaxInputLength = 10;
        Postnr.Name = "Postnr";
        Postnr.Width = 60;
        // 
        // ByNavn
        // 
        ByNavn.HeaderText = "By";
        ByNavn.MaxInputLength = 60;
        ByNavn.Name = "ByNavn";
        ByNavn.Width = 120;
        // 
        // LandeKode
        // 
        LandeKode.HeaderText = "Land";
        LandeKode.MaxInputLength = 3;
        LandeKode.Name = "LandeKode";
        LandeKode.ToolTipText = "Landekode, fx DNK";
        LandeKode.Width = 50;
        // 
        // pnlButtons
        // 
        pnlButtons.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
        pnlButtons.BackColor = Color.Ivory;
        pnlButtons.Controls.Add(btnSave);
        pnlButtons.Controls.Add(btnDelete);
        pnlButtons.Controls.Add(btnClose);
        pnlButtons.Location = new Point(746, 0);
        pnlButtons.Name = "pnlButtons";
        pnlButtons.Size = new Size(199, 410);
        pnlButtons.TabIndex = 1;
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
        // btnDelete
        // 
        btnDelete.Image = Properties.Resources.delete2;
        btnDelete.ImageAlign = ContentAlignment.MiddleRight;
        btnDelete.Location = new Point(11, 55);
        btnDelete.Name = "btnDelete";
        btnDelete.Size = new Size(175, 37);
        btnDelete.TabIndex = 1;
        btnDelete.Text = "&Slet fartøjsfører";
        btnDelete.TextAlign = ContentAlignment.MiddleLeft;
        btnDelete.UseVisualStyleBackColor = true;
        btnDelete.Click += new EventHandler(btnDelete_Click);
        // 
        // btnClose
        // 
        btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        btnClose.Image = Properties.Resources.exit;
        btnClose.ImageAlign = ContentAlignment.MiddleRight;
        btnClose.Location = new Point(11, 359);
        btnClose.Name = "btnClose";
        btnClose.Size = new Size(175, 37);
        btnClose.TabIndex = 2;
        btnClose.Text = "&Luk";
        btnClose.TextAlign = ContentAlignment.MiddleLeft;
        btnClose.UseVisualStyleBackColor = true;
        btnClose.Click += new EventHandler(btnClose_Click);
        // 
        // frmVesselMaster
        // 
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(944, 408);
        Controls.Add(dgvMasters);
        Controls.Add(pnlButtons);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "frmVesselMaster";
        StartPosition = FormStartPosition.CenterParent;
        Text = "Fartøjsførere";
        FormClosing += new FormClosingEventHandler(frmVesselMaster_FormClosing);
        Load += new EventHandler(frmVesselMaster_Load);
        KeyUp += new KeyEventHandler(frmVesselMaster_KeyUp);
        ((System.ComponentModel.ISupportInitialize)dgvMasters).EndInit();
        pnlButtons.ResumeLayout(false);
        ResumeLayout(false);
    }

    #endregion

    private DataGridView dgvMasters;
    private DataGridViewTextBoxColumn Id;
    private DataGridViewTextBoxColumn Navn;
    private DataGridViewTextBoxColumn Gade;
    private DataGridViewTextBoxColumn HusNr;
    private DataGridViewTextBoxColumn Postnr;
    private DataGridViewTextBoxColumn ByNavn;
    private DataGridViewTextBoxColumn LandeKode;
    private Panel pnlButtons;
    private Button btnSave;
    private Button btnDelete;
    private Button btnClose;
    private ToolTip toolTip1;
}
