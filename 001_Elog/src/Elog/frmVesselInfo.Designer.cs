namespace Elog;

partial class frmVesselInfo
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
        lblFtjID = new Label();
        txFtjID = new TextBox();
        lblNation = new Label();
        cbNation = new ComboBox();
        lblNavn = new Label();
        txNavn = new TextBox();
        lblIRCS = new Label();
        txIRCS = new TextBox();
        lblEUIdent = new Label();
        txEUIdent = new TextBox();
        lblTelefon = new Label();
        txTelefon = new TextBox();
        lblEmail = new Label();
        txEmail = new TextBox();
        lblMaster = new Label();
        cbMaster = new ComboBox();
        pnlButtons = new Panel();
        btnSave = new Button();
        btnClose = new Button();
        toolTip1 = new ToolTip(components);
        pnlButtons.SuspendLayout();
        SuspendLayout();
        // 
        // lblFtjID
        // 
        lblFtjID.AutoSize = true;
        lblFtjID.Location = new Point(14, 23);
        lblFtjID.Name = "lblFtjID";
        lblFtjID.TabIndex = 0;
        lblFtjID.Text = "&Havnekendingsnr.";
        // 
        // txFtjID
        // 
        txFtjID.Location = new Point(190, 20);
        txFtjID.Name = "txFtjID";
        txFtjID.Size = new Size(280, 23);
        txFtjID.TabIndex = 1;
        txFtjID.MaxLength = 20;
        // 
        // lblNation
        // 
        lblNation.AutoSize = true;
        lblNation.Location = new Point(14, 57);
        lblNation.Name = "lblNation";
        lblNation.TabIndex = 2;
        lblNation.Text = "&Nation";
        // 
        // cbNation
        // 
        cbNation.Location = new Point(190, 54);
        cbNation.Name = "cbNation";
        cbNation.Size = new Size(280, 23);
        cbNation.TabIndex = 3;
        cbNation.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
        cbNation.AutoCompleteSource = AutoCompleteSource.ListItems;
        // 
        // lblNavn
        // 
        lblNavn.AutoSize = true;
        lblNavn.Location = new Point(14, 91);
        lblNavn.Name = "lblNavn";
        lblNavn.TabIndex = 4;
        lblNavn.Text = "&Fartøjsnavn";
        // 
        // txNavn
        // 
        txNavn.Location = new Point(190, 88);
        txNavn.Name = "txNavn";
        txNavn.Size = new Size(280, 23);
        txNavn.TabIndex = 5;
        txNavn.MaxLength = 60;
        // 
        // lblIRCS
        // 
        lblIRCS.AutoSize = true;
        lblIRCS.Location = new Point(14, 125);
        lblIRCS.Name = "lblIRCS";
        lblIRCS.TabIndex = 6;
        lblIRCS.Text = "&Radiokaldesignal";
        // 
        // txIRCS
        // 
        txIRCS.Location = new Point(190, 122);
        txIRCS.Name = "txIRCS";
        txIRCS.Size = new Size(280, 23);
        txIRCS.TabIndex = 7;
        txIRCS.MaxLength = 7;
        // 
        // lblEUIdent
        // 
        lblEUIdent.AutoSize = true;
        lblEUIdent.Location = new Point(14, 159);
        lblEUIdent.Name = "lblEUIdent";
        lblEUIdent.TabIndex = 8;
        lblEUIdent.Text = "&EU identifikation (CFR)";
        // 
        // txEUIdent
        // 
        txEUIdent.Location = new Point(190, 156);
        txEUIdent.Name = "txEUIdent";
        txEUIdent.Size = new Size(280, 23);
        txEUIdent.TabIndex = 9;
        txEUIdent.MaxLength = 12;
        // 
        // lblTelefon
        // 
        lblTelefon.AutoSize = true;
        lblTelefon.Location = new Point(14, 193);
        lblTelefon.Name = "lblTelefon";
        lblTelefon.TabIndex = 10;
        lblTelefon.Text = "&Telefon";
        // 
        // txTelefon
        // 
        txTelefon.Location = new Point(190, 190);
        txTelefon.Name = "txTelefon";
        txTelefon.Size = new Size(280, 23);
        txTelefon.TabIndex = 11;
        txTelefon.MaxLength = 30;
        // 
        // lblEmail
        // 
        lblEmail.AutoSize = true;
        lblEmail.Location = new Point(14, 227);
        lblEmail.Name = "lblEmail";
        lblEmail.TabIndex = 12;
        lblEmail.Text = "&E-mail";
        // 
        // txEmail
        // 
        txEmail.Location = new Point(190, 224);
        txEmail.Name = "txEmail";
        txEmail.Size = new Size(280, 23);
        txEmail.TabIndex = 13;
        txEmail.MaxLength = 100;
        // 
        // lblMaster
        // 
        lblMaster.AutoSize = true;
        lblMaster.Location = new Point(14, 261);
        lblMaster.Name = "lblMaster";
        lblMaster.TabIndex = 14;
        lblMaster.Text = "Fartøjs&fører";
        // 
        // cbMaster
        // 
        cbMaster.Location = new Point(190, 258);
        cbMaster.Name = "cbMaster";
        cbMaster.Size = new Size(280, 23);
        cbMaster.TabIndex = 15;
        cbMaster.DropDownStyle = ComboBoxStyle.DropDownList;
        // 
        // pnlButtons
        // 
        pnlButtons.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
        pnlButtons.BackColor = Color.Ivory;
        pnlButtons.Controls.Add(btnSave);
        pnlButtons.Controls.Add(btnClose);
        pnlButtons.Location = new Point(490, 0);
        pnlButtons.Name = "pnlButtons";
        pnlButtons.Size = new Size(199, 300);
        pnlButtons.TabIndex = 16;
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
        // btnClose
        // 
        btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        btnClose.Image = Properties.Resources.exit;
        btnClose.ImageAlign = ContentAlignment.MiddleRight;
        btnClose.Location = new Point(11, 250);
        btnClose.Name = "btnClose";
        btnClose.Size = new Size(175, 37);
        btnClose.TabIndex = 1;
        btnClose.Text = "&Luk";
        btnClose.TextAlign = ContentAlignment.MiddleLeft;
        btnClose.UseVisualStyleBackColor = true;
        btnClose.Click += new EventHandler(btnClose_Click);
        // 
        // frmVesselInfo
        // 
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(688, 298);
        Controls.Add(lblFtjID);
        Controls.Add(txFtjID);
        Controls.Add(lblNation);
        Controls.Add(cbNation);
        Controls.Add(lblNavn);
        Controls.Add(txNavn);
        Controls.Add(lblIRCS);
        Controls.Add(txIRCS);
        Controls.Add(lblEUIdent);
        Controls.Add(txEUIdent);
        Controls.Add(lblTelefon);
        Controls.Add(txTelefon);
        Controls.Add(lblEmail);
        Controls.Add(txEmail);
        Controls.Add(lblMaster);
        Controls.Add(cbMaster);
        Controls.Add(pnlButtons);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "frmVesselInfo";
        StartPosition = FormStartPosition.CenterParent;
        Text = "Faste fartøjsoplysninger";
        FormClosing += new FormClosingEventHandler(frmVesselInfo_FormClosing);
        Load += new EventHandler(frmVesselInfo_Load);
        KeyUp += new KeyEventHandler(frmVesselInfo_KeyUp);
        pnlButtons.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    private Label lblFtjID;
    private TextBox txFtjID;
    private Label lblNation;
    private ComboBox cbNation;
    private Label lblNavn;
    private TextBox txNavn;
    private Label lblIRCS;
    private TextBox txIRCS;
    private Label lblEUIdent;
    private TextBox txEUIdent;
    private Label lblTelefon;
    private TextBox txTelefon;
    private Label lblEmail;
    private TextBox txEmail;
    private Label lblMaster;
    private ComboBox cbMaster;
    private Panel pnlButtons;
    private Button btnSave;
    private Button btnClose;
    private ToolTip toolTip1;
}
