/*
 * Shows a fixed one-line message with a caller-supplied page number beside it, in a small,
 * fixed-size, always-on-top dialog. The constructor stores the number, the Load handler displays
 * it and centres the form, and the close button dismisses it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Elog;

public class frmLandingDeclarationReceipt : Form
{
	#region Component Designer generated code

	private PictureBox pictureBox1;
	private Label lbText;
	private Panel pnlButtons;
	private Button btnClose;
	private Label lbPageNo;
	private string PageNo = "";

	/// <summary>
	///     Required designer variable.
	/// </summary>
	private IContainer components = null;

	public frmLandingDeclarationReceipt(string pageno) : base()
	{
		InitializeComponent();
		// Only stored here; the Load handler copies it into lbPageNo.
		PageNo = pageno;
	}

	private void frmLandingDeclarationReceipt_Load(object sender, EventArgs e)
	{
		lbPageNo.Text = PageNo;
		// The designer creates lbPageNo hidden with placeholder text, so it appears only once the
		// real number is set.
		lbPageNo.Visible = true;
		Refresh();
		CenterToParent();
	}

	private void btnClose_Click(object sender, EventArgs e)
	{
		Close();
	}

	/// <summary>
	///     Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}

		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLandingDeclarationReceipt));
		this.pictureBox1 = new PictureBox();
		this.lbText = new Label();
		this.pnlButtons = new Panel();
		this.btnClose = new Button();
		this.lbPageNo = new Label();
		((ISupportInitialize)this.pictureBox1).BeginInit();
		this.pnlButtons.SuspendLayout();
		this.SuspendLayout();
		//
		// pictureBox1
		//
		this.pictureBox1.Image = Properties.Resources.check;
		this.pictureBox1.Location = new Point(12, 12);
		this.pictureBox1.Name = "pictureBox1";
		this.pictureBox1.Size = new Size(32, 32);
		this.pictureBox1.TabIndex = 0;
		this.pictureBox1.TabStop = false;
		//
		// lbText
		//
		this.lbText.AutoSize = true;
		this.lbText.Location = new Point(50, 21);
		this.lbText.Name = "lbText";
		this.lbText.Size = new Size(302, 15);
		this.lbText.TabIndex = 1;
		this.lbText.Text = "Kvittering er modtaget for landingserklæring til logbog: ";
		//
		// pnlButtons
		//
		this.pnlButtons.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		this.pnlButtons.BackColor = Color.Ivory;
		this.pnlButtons.Controls.Add(this.btnClose);
		this.pnlButtons.Location = new Point(526, 0);
		this.pnlButtons.Margin = new Padding(4);
		this.pnlButtons.Name = "pnlButtons";
		this.pnlButtons.Size = new Size(199, 178);
		this.pnlButtons.TabIndex = 8;
		//
		// btnClose
		//
		this.btnClose.Image = Properties.Resources.exit;
		this.btnClose.ImageAlign = ContentAlignment.MiddleRight;
		this.btnClose.Location = new Point(10, 10);
		this.btnClose.Margin = new Padding(4);
		this.btnClose.Name = "btnClose";
		this.btnClose.Size = new Size(175, 37);
		this.btnClose.TabIndex = 2;
		this.btnClose.Text = "&Luk";
		this.btnClose.TextAlign = ContentAlignment.MiddleLeft;
		this.btnClose.UseVisualStyleBackColor = true;
		this.btnClose.Click += this.btnClose_Click;
		//
		// lbPageNo
		//
		this.lbPageNo.AutoSize = true;
		this.lbPageNo.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
		this.lbPageNo.Location = new Point(374, 21);
		this.lbPageNo.Name = "lbPageNo";
		this.lbPageNo.Size = new Size(50, 15);
		this.lbPageNo.TabIndex = 9;
		this.lbPageNo.Text = "PageNo";
		this.lbPageNo.Visible = false;
		//
		// frmLandingDeclarationReceipt
		//
		this.AutoScaleDimensions = new SizeF(7F, 15F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.ClientSize = new Size(721, 56);
		this.Controls.Add(this.lbPageNo);
		this.Controls.Add(this.pnlButtons);
		this.Controls.Add(this.lbText);
		this.Controls.Add(this.pictureBox1);
		this.FormBorderStyle = FormBorderStyle.FixedSingle;
		this.Icon = (Icon)resources.GetObject("$this.Icon");
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "frmLandingDeclarationReceipt";
		this.Text = "Kvittering";
		this.TopMost = true;
		this.Load += this.frmLandingDeclarationReceipt_Load;
		((ISupportInitialize)this.pictureBox1).EndInit();
		this.pnlButtons.ResumeLayout(false);
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	#endregion
}
