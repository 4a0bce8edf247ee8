namespace Elog
{
    partial class frmAbout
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
            this.lbProgram = new System.Windows.Forms.Label();
            this.gbVessel = new System.Windows.Forms.GroupBox();
            this.lbVessel = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.gbVessel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbProgram
            // 
            this.lbProgram.Location = new System.Drawing.Point(12, 12);
            this.lbProgram.Name = "lbProgram";
            this.lbProgram.Size = new System.Drawing.Size(436, 110);
            this.lbProgram.TabIndex = 0;
            // 
            // gbVessel
            // 
            this.gbVessel.Controls.Add(this.lbVessel);
            this.gbVessel.Location = new System.Drawing.Point(12, 128);
            this.gbVessel.Name = "gbVessel";
            this.gbVessel.Size = new System.Drawing.Size(436, 116);
            this.gbVessel.TabIndex = 1;
            this.gbVessel.TabStop = false;
            this.gbVessel.Text = "Fartøj";
            // 
            // lbVessel
            // 
            this.lbVessel.Location = new System.Drawing.Point(10, 20);
            this.lbVessel.Name = "lbVessel";
            this.lbVessel.Size = new System.Drawing.Size(416, 90);
            this.lbVessel.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(358, 254);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 28);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "OK";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmAbout
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(460, 292);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.gbVessel);
            this.Controls.Add(this.lbProgram);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Om JALTANIX eLog";
            this.Load += new System.EventHandler(this.frmAbout_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAbout_FormClosing);
            this.gbVessel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lbProgram;
        private System.Windows.Forms.GroupBox gbVessel;
        private System.Windows.Forms.Label lbVessel;
        private System.Windows.Forms.Button btnClose;
    }
}
