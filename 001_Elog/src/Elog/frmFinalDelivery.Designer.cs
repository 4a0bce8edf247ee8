using ElogSupport;

namespace Elog
{
    partial class frmFinalDelivery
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFinalDelivery));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ucDateTime2 = new ucDateTime();
            this.label3 = new System.Windows.Forms.Label();
            this.pbEditMaster = new System.Windows.Forms.PictureBox();
            this.cbMaster = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSaveTransmit = new System.Windows.Forms.Button();
            this.gbComment2 = new System.Windows.Forms.GroupBox();
            this.txNotes = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbEditMaster)).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.gbComment2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ucDateTime2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.pbEditMaster);
            this.groupBox1.Controls.Add(this.cbMaster);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(10, 13);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(539, 95);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Endelig aflevering";
            // 
            // ucDateTime2
            // 
            this.ucDateTime2.BackColor = System.Drawing.SystemColors.Control;
            this.ucDateTime2.Day = "";
            this.ucDateTime2.Hour = "";
            this.ucDateTime2.Location = new System.Drawing.Point(121, 15);
            this.ucDateTime2.Margin = new System.Windows.Forms.Padding(4);
            this.ucDateTime2.Minute = "";
            this.ucDateTime2.Month = "";
            this.ucDateTime2.Name = "ucDateTime2";
            this.ucDateTime2.Size = new System.Drawing.Size(283, 36);
            this.ucDateTime2.TabIndex = 1;
            this.ucDateTime2.Year = "";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 30);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 15);
            this.label3.TabIndex = 0;
            this.label3.Text = "Dato && tid";
            // 
            // pbEditMaster
            // 
            this.pbEditMaster.Image = global::Elog.Properties.Resources.index_replace24;
            this.pbEditMaster.Location = new System.Drawing.Point(489, 58);
            this.pbEditMaster.Margin = new System.Windows.Forms.Padding(4);
            this.pbEditMaster.Name = "pbEditMaster";
            this.pbEditMaster.Size = new System.Drawing.Size(24, 24);
            this.pbEditMaster.TabIndex = 5;
            this.pbEditMaster.TabStop = false;
            this.pbEditMaster.Click += new System.EventHandler(this.pbEditMaster_Click);
            // 
            // cbMaster
            // 
            this.cbMaster.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbMaster.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMaster.FormattingEnabled = true;
            this.cbMaster.Location = new System.Drawing.Point(121, 59);
            this.cbMaster.Margin = new System.Windows.Forms.Padding(4);
            this.cbMaster.Name = "cbMaster";
            this.cbMaster.Size = new System.Drawing.Size(350, 24);
            this.cbMaster.TabIndex = 3;
            this.cbMaster.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ComboBoxDrawItem);
            this.cbMaster.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmFinalDelivery_KeyUp);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 63);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "Fartøjsfører";
            // 
            // pnlButtons
            // 
            this.pnlButtons.BackColor = System.Drawing.Color.Ivory;
            this.pnlButtons.Controls.Add(this.gbComment2);
            this.pnlButtons.Controls.Add(this.btnSave);
            this.pnlButtons.Controls.Add(this.btnClose);
            this.pnlButtons.Controls.Add(this.btnSaveTransmit);
            this.pnlButtons.Location = new System.Drawing.Point(560, 0);
            this.pnlButtons.Margin = new System.Windows.Forms.Padding(4);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(199, 285);
            this.pnlButtons.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.Image = global::Elog.Properties.Resources.floppy_disk_green;
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSave.Location = new System.Drawing.Point(11, 11);
            this.btnSave.Margin = new System.Windows.Forms.Padding(4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(175, 37);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Gem";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Image = global::Elog.Properties.Resources.exit;
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClose.Location = new System.Drawing.Point(11, 225);
            this.btnClose.Margin = new System.Windows.Forms.Padding(4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(175, 37);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "&Luk";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSaveTransmit
            // 
            this.btnSaveTransmit.Image = global::Elog.Properties.Resources.Save_Send;
            this.btnSaveTransmit.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSaveTransmit.Location = new System.Drawing.Point(11, 56);
            this.btnSaveTransmit.Margin = new System.Windows.Forms.Padding(4);
            this.btnSaveTransmit.Name = "btnSaveTransmit";
            this.btnSaveTransmit.Size = new System.Drawing.Size(175, 37);
            this.btnSaveTransmit.TabIndex = 1;
            this.btnSaveTransmit.Text = "Gem og &send";
            this.btnSaveTransmit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSaveTransmit.UseVisualStyleBackColor = true;
            this.btnSaveTransmit.Visible = false;
            // 
            // gbComment2
            // 
            this.gbComment2.Controls.Add(this.txNotes);
            this.gbComment2.Location = new System.Drawing.Point(11, 101);
            this.gbComment2.Margin = new System.Windows.Forms.Padding(4);
            this.gbComment2.Name = "gbComment2";
            this.gbComment2.Padding = new System.Windows.Forms.Padding(4);
            this.gbComment2.Size = new System.Drawing.Size(184, 116);
            this.gbComment2.TabIndex = 2;
            this.gbComment2.TabStop = false;
            this.gbComment2.Text = "Kommentar (evt.)";
            // 
            // txNotes
            // 
            this.txNotes.Location = new System.Drawing.Point(8, 24);
            this.txNotes.Margin = new System.Windows.Forms.Padding(4);
            this.txNotes.MaxLength = 300;
            this.txNotes.Multiline = true;
            this.txNotes.Name = "txNotes";
            this.txNotes.Size = new System.Drawing.Size(165, 72);
            this.txNotes.TabIndex = 0;
            // 
            // frmFinalDelivery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(757, 272);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFinalDelivery";
            this.Text = "Endelig aflevering";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmFinalDelivery_FormClosing);
            this.Load += new System.EventHandler(this.frmFinalDelivery_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbEditMaster)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.gbComment2.ResumeLayout(false);
            this.gbComment2.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private ucDateTime ucDateTime2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pbEditMaster;
        private System.Windows.Forms.ComboBox cbMaster;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSaveTransmit;
        private System.Windows.Forms.GroupBox gbComment2;
        private System.Windows.Forms.TextBox txNotes;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnSave;
    }
}
