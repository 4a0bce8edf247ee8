using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Elog
{
    partial class ucAreaAreasOnly
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbIcesArea = new System.Windows.Forms.ComboBox();
            this.cbEez = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 15);
            this.label1.TabIndex = 4;
            this.label1.Text = "Farvand";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(0, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 15);
            this.label2.TabIndex = 5;
            this.label2.Text = "Øko. zone";
            // 
            // cbIcesArea
            // 
            this.cbIcesArea.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbIcesArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbIcesArea.DropDownWidth = 400;
            this.cbIcesArea.Font = new System.Drawing.Font("Lucida Sans Typewriter", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.cbIcesArea.FormattingEnabled = true;
            this.cbIcesArea.Location = new System.Drawing.Point(74, 2);
            this.cbIcesArea.Name = "cbIcesArea";
            this.cbIcesArea.Size = new System.Drawing.Size(222, 23);
            this.cbIcesArea.TabIndex = 0;
            this.cbIcesArea.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ComboBoxDrawItem);
            this.cbIcesArea.SelectedIndexChanged += new System.EventHandler(this.cbIcesArea_SelectedIndexChanged);
            this.cbIcesArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cb_KeyPress);
            this.cbIcesArea.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tx_KeyUp);
            // 
            // cbEez
            // 
            this.cbEez.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbEez.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEez.Font = new System.Drawing.Font("Lucida Sans Typewriter", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.cbEez.FormattingEnabled = true;
            this.cbEez.Location = new System.Drawing.Point(74, 28);
            this.cbEez.Name = "cbEez";
            this.cbEez.Size = new System.Drawing.Size(222, 23);
            this.cbEez.TabIndex = 1;
            this.cbEez.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ComboBoxDrawItem);
            this.cbEez.SelectedIndexChanged += new System.EventHandler(this.cbEez_SelectedIndexChanged);
            this.cbEez.TextChanged += new System.EventHandler(this.cbEez_TextChanged);
            this.cbEez.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cb_KeyPress);
            this.cbEez.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tx_KeyUp);
            // 
            // ucAreaAreasOnly
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbEez);
            this.Controls.Add(this.cbIcesArea);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "ucAreaAreasOnly";
            this.Size = new System.Drawing.Size(579, 55);
            this.Load += new System.EventHandler(this.ucAreaAreasOnly_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label label1;
        private Label label2;
        private ComboBox cbIcesArea;
        private ComboBox cbEez;

    }
}
