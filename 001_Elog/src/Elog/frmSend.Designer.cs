namespace Elog
{
    partial class frmSend
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer? components = null;

        /// <summary>
        ///  Clean up any resources being used.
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pbNumberOfDeclarations = new System.Windows.Forms.ProgressBar();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pbNumberOfDeclarations
            // 
            this.pbNumberOfDeclarations.Location = new System.Drawing.Point(14, 16);
            this.pbNumberOfDeclarations.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pbNumberOfDeclarations.Maximum = 10;
            this.pbNumberOfDeclarations.Name = "pbNumberOfDeclarations";
            this.pbNumberOfDeclarations.Size = new System.Drawing.Size(192, 23);
            this.pbNumberOfDeclarations.Step = 1;
            this.pbNumberOfDeclarations.TabIndex = 0;
            this.pbNumberOfDeclarations.Tag = "OP";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(300, 10);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(94, 29);
            this.button1.TabIndex = 2;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // frmSend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(433, 70);
            this.ControlBox = false;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.pbNumberOfDeclarations);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSend";
            this.Text = "Sender...";
            this.Load += new System.EventHandler(this.frmSend_Load);
            this.ResumeLayout(false);

        }

        #endregion
        private ProgressBar pbNumberOfDeclarations;
        private Button button1;
    }
}
