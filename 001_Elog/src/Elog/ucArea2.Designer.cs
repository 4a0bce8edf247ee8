namespace Elog;

partial class ucArea2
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

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.label1 = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.label3 = new System.Windows.Forms.Label();
        this.label4 = new System.Windows.Forms.Label();
        this.cbIcesArea = new System.Windows.Forms.ComboBox();
        this.cbEez = new System.Windows.Forms.ComboBox();
        this.txDepth = new System.Windows.Forms.TextBox();
        this.label5 = new System.Windows.Forms.Label();
        this.cbN2000Area = new System.Windows.Forms.ComboBox();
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
        // label3
        // 
        this.label3.AutoSize = true;
        this.label3.Location = new System.Drawing.Point(344, 5);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(66, 15);
        this.label3.TabIndex = 6;
        this.label3.Text = "Fiskedybde";
        // 
        // label4
        // 
        this.label4.AutoSize = true;
        this.label4.Location = new System.Drawing.Point(344, 31);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(111, 15);
        this.label4.TabIndex = 7;
        this.label4.Text = "Natura2000 område";
        // 
        // cbIcesArea
        // 
        this.cbIcesArea.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
        this.cbIcesArea.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.cbIcesArea.DropDownWidth = 400;
        this.cbIcesArea.Font = new System.Drawing.Font("Lucida Sans Typewriter", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.cbIcesArea.FormattingEnabled = true;
        this.cbIcesArea.Location = new System.Drawing.Point(74, 2);
        this.cbIcesArea.Name = "cbIcesArea";
        this.cbIcesArea.Size = new System.Drawing.Size(222, 23);
        this.cbIcesArea.TabIndex = 0;
        this.cbIcesArea.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ComboBoxDrawItem);
        this.cbIcesArea.SelectedIndexChanged += new System.EventHandler(this.cbIcesArea_SelectedIndexChanged);
        this.cbIcesArea.SelectionChangeCommitted += new System.EventHandler(this.cb_SelectionChangeCommitted);
        this.cbIcesArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cb_KeyPress);
        this.cbIcesArea.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tx_KeyUp);
        // 
        // cbEez
        // 
        this.cbEez.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.cbEez.Font = new System.Drawing.Font("Lucida Sans Typewriter", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.cbEez.FormattingEnabled = true;
        this.cbEez.Location = new System.Drawing.Point(74, 28);
        this.cbEez.MaxLength = 3;
        this.cbEez.Name = "cbEez";
        this.cbEez.Size = new System.Drawing.Size(222, 23);
        this.cbEez.TabIndex = 1;
        this.cbEez.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ComboBoxDrawItem);
        this.cbEez.SelectedIndexChanged += new System.EventHandler(this.cbEez_SelectedIndexChanged);
        this.cbEez.SelectionChangeCommitted += new System.EventHandler(this.cb_SelectionChangeCommitted);
        this.cbEez.TextChanged += new System.EventHandler(this.cbEez_TextChanged);
        this.cbEez.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cb_KeyPress);
        this.cbEez.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tx_KeyUp);
        // 
        // txDepth
        // 
        this.txDepth.Enabled = false;
        this.txDepth.Location = new System.Drawing.Point(468, 2);
        this.txDepth.MaxLength = 5;
        this.txDepth.Name = "txDepth";
        this.txDepth.Size = new System.Drawing.Size(49, 23);
        this.txDepth.TabIndex = 2;
        this.txDepth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tx_KeyDown);
        this.txDepth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tx_KeyPress);
        this.txDepth.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tx_KeyUp);
        // 
        // label5
        // 
        this.label5.AutoSize = true;
        this.label5.Location = new System.Drawing.Point(517, 5);
        this.label5.Name = "label5";
        this.label5.Size = new System.Drawing.Size(18, 15);
        this.label5.TabIndex = 8;
        this.label5.Text = "m";
        // 
        // cbN2000Area
        // 
        this.cbN2000Area.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.cbN2000Area.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbN2000Area.Enabled = false;
        this.cbN2000Area.Font = new System.Drawing.Font("Lucida Sans Typewriter", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.cbN2000Area.FormattingEnabled = true;
        this.cbN2000Area.Location = new System.Drawing.Point(468, 28);
        this.cbN2000Area.Name = "cbN2000Area";
        this.cbN2000Area.Size = new System.Drawing.Size(106, 23);
        this.cbN2000Area.TabIndex = 3;
        this.cbN2000Area.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ComboBoxDrawItem);
        this.cbN2000Area.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tx_KeyUp);
        // 
        // ucArea2
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.cbN2000Area);
        this.Controls.Add(this.label5);
        this.Controls.Add(this.txDepth);
        this.Controls.Add(this.cbEez);
        this.Controls.Add(this.cbIcesArea);
        this.Controls.Add(this.label4);
        this.Controls.Add(this.label3);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.label1);
        this.Name = "ucArea2";
        this.Size = new System.Drawing.Size(579, 55);
        this.Load += new System.EventHandler(this.ucArea2_Load);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.ComboBox cbIcesArea;
    private System.Windows.Forms.ComboBox cbEez;
    private System.Windows.Forms.TextBox txDepth;
    private System.Windows.Forms.Label label5;
    public System.Windows.Forms.ComboBox cbN2000Area;
}
