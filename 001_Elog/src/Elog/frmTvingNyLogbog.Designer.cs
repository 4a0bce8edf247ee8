namespace Elog;

partial class frmTvingNyLogbog
{
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose( bool disposing )
    {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    private void InitializeComponent( )
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTvingNyLogbog));
        label1 = new Label();
        txCode = new TextBox();
        pnlButtons = new Panel();
        btnClose = new Button();
        btnSave = new Button();
        pnlButtons.SuspendLayout();
        SuspendLayout();
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Location = new Point(12, 15);
        label1.Name = "label1";
        label1.Size = new Size(72, 15);
        label1.TabIndex = 0;
        label1.Text = "Indtast kode";
        // 
        // txCode
        // 
        txCode.BackColor = Color.FromArgb(255, 192, 192);
        txCode.Location = new Point(114, 12);
        txCode.Name = "txCode";
        txCode.Size = new Size(223, 23);
        txCode.TabIndex = 1;
        // 
        // pnlButtons
        // 
        pnlButtons.BackColor = Color.Ivory;
        pnlButtons.Controls.Add(btnClose);
        pnlButtons.Controls.Add(btnSave);
        pnlButtons.Location = new Point(344, 0);
        pnlButtons.Margin = new Padding(4);
        pnlButtons.Name = "pnlButtons";
        pnlButtons.Size = new Size(199, 325);
        pnlButtons.TabIndex = 11;
        // 
        // btnClose
        // 
        btnClose.DialogResult = DialogResult.Abort;
        btnClose.Image = Properties.Resources.exit;
        btnClose.ImageAlign = ContentAlignment.MiddleRight;
        btnClose.Location = new Point(11, 92);
        btnClose.Margin = new Padding(4);
        btnClose.Name = "btnClose";
        btnClose.Size = new Size(175, 37);
        btnClose.TabIndex = 2;
        btnClose.Text = "&Luk";
        btnClose.TextAlign = ContentAlignment.MiddleLeft;
        btnClose.UseVisualStyleBackColor = true;
        btnClose.Click += btnClose_Click;
        // 
        // btnSave
        // 
        btnSave.DialogResult = DialogResult.OK;
        btnSave.Image = Properties.Resources.key_ok;
        btnSave.ImageAlign = ContentAlignment.MiddleRight;
        btnSave.Location = new Point(11, 11);
        btnSave.Margin = new Padding(4);
        btnSave.Name = "btnSave";
        btnSave.Size = new Size(175, 37);
        btnSave.TabIndex = 0;
        btnSave.Text = "&Valider";
        btnSave.TextAlign = ContentAlignment.MiddleLeft;
        btnSave.UseVisualStyleBackColor = true;
        btnSave.Click += btnSave_Click;
        // 
        // frmTvingNyLogbog
        // 
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(541, 142);
        Controls.Add(pnlButtons);
        Controls.Add(txCode);
        Controls.Add(label1);
        Icon = (Icon)resources.GetObject("$this.Icon");
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "frmTvingNyLogbog";
        Text = "Tving ny logbog";
        Load += frmTvingNyLogbog_Load;
        KeyUp += frmTvingNyLogbog_KeyUp;
        pnlButtons.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }
    #endregion

    private Label label1;
    private TextBox txCode;
    private Panel pnlButtons;
    private Button btnClose;
    private Button btnSave;
}
