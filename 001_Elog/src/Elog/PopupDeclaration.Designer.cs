namespace Elog
{
    using Elog.Classes;
    using Elog.Interfaces;
    using System;

    partial class PopupDeclaration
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
            this.components = new System.ComponentModel.Container();
            this.lbHeader = new System.Windows.Forms.Label();
            this.txBody = new System.Windows.Forms.TextBox();
            this.pbCopy = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbCopy)).BeginInit();
            this.SuspendLayout();
            //
            // lbHeader
            //
            this.lbHeader.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.lbHeader.Location = new System.Drawing.Point(2, 3);
            this.lbHeader.Name = "lbHeader";
            this.lbHeader.Size = new System.Drawing.Size(612, 18);
            this.lbHeader.TabIndex = 0;
            this.lbHeader.Text = "Declaration Type";
            this.lbHeader.Click += new System.EventHandler(this.lbHeader_Click);
            //
            // txBody
            //
            this.txBody.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.txBody.Location = new System.Drawing.Point(3, 21);
            this.txBody.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txBody.Multiline = true;
            this.txBody.Name = "txBody";
            this.txBody.ReadOnly = true;
            this.txBody.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txBody.Size = new System.Drawing.Size(646, 295);
            this.txBody.TabIndex = 1;
            this.txBody.WordWrap = false;
            this.txBody.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txBody_KeyDown);
            //
            // pbCopy
            //
            this.pbCopy.Image = global::Elog.Properties.Resources.copy16;
            this.pbCopy.Location = new System.Drawing.Point(633, 3);
            this.pbCopy.Name = "pbCopy";
            this.pbCopy.Size = new System.Drawing.Size(16, 16);
            this.pbCopy.TabIndex = 2;
            this.pbCopy.TabStop = false;
            this.toolTip1.SetToolTip(this.pbCopy, "Kopier til udklipsholder");
            this.pbCopy.Click += new System.EventHandler(this.pbCopy_Click);
            //
            // PopupDeclaration
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Wheat;
            this.ClientSize = new System.Drawing.Size(653, 320);
            this.Controls.Add(this.pbCopy);
            this.Controls.Add(this.txBody);
            this.Controls.Add(this.lbHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PopupDeclaration";
            this.ShowInTaskbar = false;
            this.Text = "PopupDeclaration";
            this.Deactivate += new System.EventHandler(this.PopupDeclaration_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PopupDeclaration_FormClosing);
            this.Load += new System.EventHandler(this.PopupDeclaration_Load);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.PopupDeclaration_PreviewKeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pbCopy)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label lbHeader;
        private System.Windows.Forms.TextBox txBody;
        private System.Windows.Forms.PictureBox pbCopy;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
