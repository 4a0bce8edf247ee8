namespace Elog {
  partial class ucPosition {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.cbEW = new System.Windows.Forms.ComboBox();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.pbGPS = new System.Windows.Forms.PictureBox();
      this.cbNS = new System.Windows.Forms.ComboBox();
      this.txIces = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.txLongDeg = new System.Windows.Forms.TextBox();
      this.txLongMin = new System.Windows.Forms.TextBox();
      this.txLongDecimal = new System.Windows.Forms.TextBox();
      this.lbLongitude = new System.Windows.Forms.Label();
      this.lbLatitude = new System.Windows.Forms.Label();
      this.lbDeg = new System.Windows.Forms.Label();
      this.lbMin = new System.Windows.Forms.Label();
      this.lbDecimal = new System.Windows.Forms.Label();
      this.txLatDeg = new System.Windows.Forms.TextBox();
      this.txLatMin = new System.Windows.Forms.TextBox();
      this.txLatDecimal = new System.Windows.Forms.TextBox();
      ((System.ComponentModel.ISupportInitialize)(this.pbGPS)).BeginInit();
      this.SuspendLayout();
      // 
      // cbEW
      // 
      this.cbEW.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cbEW.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbEW.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.cbEW.FormattingEnabled = true;
      this.cbEW.Items.AddRange(new object[] {
            "Ø",
            "V"});
      this.cbEW.Location = new System.Drawing.Point(211, 36);
      this.cbEW.Name = "cbEW";
      this.cbEW.Size = new System.Drawing.Size(33, 23);
      this.cbEW.TabIndex = 15;
      this.cbEW.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ComboBoxDrawItem);
      this.cbEW.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tx_KeyDown);
      this.cbEW.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cb_KeyUp);
      this.cbEW.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.ucPosition_PreviewKeyDown);
      // 
      // pbGPS
      // 
      this.pbGPS.Image = Elog.Properties.Resources.earth_location24;
      this.pbGPS.Location = new System.Drawing.Point(279, 10);
      this.pbGPS.Name = "pbGPS";
      this.pbGPS.Size = new System.Drawing.Size(24, 24);
      this.pbGPS.TabIndex = 80;
      this.pbGPS.TabStop = false;
      this.toolTip1.SetToolTip(this.pbGPS, "Hent position fra liste");
      this.pbGPS.Click += new System.EventHandler(this.pbGPS_Click);
      // 
      // cbNS
      // 
      this.cbNS.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cbNS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbNS.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.cbNS.FormattingEnabled = true;
      this.cbNS.Items.AddRange(new object[] {
            "N",
            "S"});
      this.cbNS.Location = new System.Drawing.Point(211, 13);
      this.cbNS.Name = "cbNS";
      this.cbNS.Size = new System.Drawing.Size(33, 23);
      this.cbNS.TabIndex = 7;
      this.cbNS.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ComboBoxDrawItem);
      this.cbNS.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tx_KeyDown);
      this.cbNS.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cb_KeyUp);
      // 
      // txIces
      // 
      this.txIces.Enabled = false;
      this.txIces.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.txIces.Location = new System.Drawing.Point(258, 37);
      this.txIces.Margin = new System.Windows.Forms.Padding(4);
      this.txIces.Name = "txIces";
      this.txIces.ReadOnly = true;
      this.txIces.Size = new System.Drawing.Size(45, 20);
      this.txIces.TabIndex = 16;
      this.txIces.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.label1.Location = new System.Drawing.Point(92, 37);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(12, 15);
      this.label1.TabIndex = 10;
      this.label1.Text = "°";
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.label2.Location = new System.Drawing.Point(140, 37);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(10, 15);
      this.label2.TabIndex = 12;
      this.label2.Text = ",";
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.label3.Location = new System.Drawing.Point(188, 37);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(10, 15);
      this.label3.TabIndex = 14;
      this.label3.Text = "'";
      this.label3.Leave += new System.EventHandler(this.label3_Leave);
      // 
      // txLongDeg
      // 
      this.txLongDeg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.txLongDeg.Location = new System.Drawing.Point(64, 37);
      this.txLongDeg.Margin = new System.Windows.Forms.Padding(4);
      this.txLongDeg.MaxLength = 3;
      this.txLongDeg.Name = "txLongDeg";
      this.txLongDeg.Size = new System.Drawing.Size(28, 20);
      this.txLongDeg.TabIndex = 9;
      this.txLongDeg.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tx_KeyDown);
      this.txLongDeg.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tx_KeyPress);
      this.txLongDeg.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tx_KeyUp);
      // 
      // txLongMin
      // 
      this.txLongMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.txLongMin.Location = new System.Drawing.Point(112, 37);
      this.txLongMin.Margin = new System.Windows.Forms.Padding(4);
      this.txLongMin.MaxLength = 2;
      this.txLongMin.Name = "txLongMin";
      this.txLongMin.Size = new System.Drawing.Size(28, 20);
      this.txLongMin.TabIndex = 11;
      this.txLongMin.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tx_KeyDown);
      this.txLongMin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tx_KeyPress);
      this.txLongMin.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tx_KeyUp);
      // 
      // txLongDecimal
      // 
      this.txLongDecimal.BackColor = System.Drawing.SystemColors.Window;
      this.txLongDecimal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.txLongDecimal.Location = new System.Drawing.Point(160, 37);
      this.txLongDecimal.Margin = new System.Windows.Forms.Padding(4);
      this.txLongDecimal.MaxLength = 2;
      this.txLongDecimal.Name = "txLongDecimal";
      this.txLongDecimal.Size = new System.Drawing.Size(28, 20);
      this.txLongDecimal.TabIndex = 13;
      this.txLongDecimal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tx_KeyDown);
      this.txLongDecimal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tx_KeyPress);
      this.txLongDecimal.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tx_KeyUp);
      // 
      // lbLongitude
      // 
      this.lbLongitude.Location = new System.Drawing.Point(0, 39);
      this.lbLongitude.Name = "lbLongitude";
      this.lbLongitude.Size = new System.Drawing.Size(57, 15);
      this.lbLongitude.TabIndex = 8;
      this.lbLongitude.Text = "Længde";
      // 
      // lbLatitude
      // 
      this.lbLatitude.Location = new System.Drawing.Point(0, 16);
      this.lbLatitude.Name = "lbLatitude";
      this.lbLatitude.Size = new System.Drawing.Size(57, 15);
      this.lbLatitude.TabIndex = 0;
      this.lbLatitude.Text = "Bredde";
      // 
      // lbDeg
      // 
      this.lbDeg.AutoSize = true;
      this.lbDeg.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.lbDeg.Location = new System.Drawing.Point(92, 14);
      this.lbDeg.Name = "lbDeg";
      this.lbDeg.Size = new System.Drawing.Size(12, 15);
      this.lbDeg.TabIndex = 2;
      this.lbDeg.Text = "°";
      // 
      // lbMin
      // 
      this.lbMin.AutoSize = true;
      this.lbMin.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.lbMin.Location = new System.Drawing.Point(140, 14);
      this.lbMin.Name = "lbMin";
      this.lbMin.Size = new System.Drawing.Size(10, 15);
      this.lbMin.TabIndex = 4;
      this.lbMin.Text = ",";
      // 
      // lbDecimal
      // 
      this.lbDecimal.AutoSize = true;
      this.lbDecimal.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.lbDecimal.Location = new System.Drawing.Point(188, 14);
      this.lbDecimal.Name = "lbDecimal";
      this.lbDecimal.Size = new System.Drawing.Size(10, 15);
      this.lbDecimal.TabIndex = 6;
      this.lbDecimal.Text = "'";
      // 
      // txLatDeg
      // 
      this.txLatDeg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.txLatDeg.Location = new System.Drawing.Point(64, 14);
      this.txLatDeg.Margin = new System.Windows.Forms.Padding(4);
      this.txLatDeg.MaxLength = 2;
      this.txLatDeg.Name = "txLatDeg";
      this.txLatDeg.Size = new System.Drawing.Size(28, 20);
      this.txLatDeg.TabIndex = 1;
      this.txLatDeg.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tx_KeyDown);
      this.txLatDeg.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tx_KeyPress);
      this.txLatDeg.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tx_KeyUp);
      this.txLatDeg.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.ucPosition_PreviewKeyDown);
      // 
      // txLatMin
      // 
      this.txLatMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.txLatMin.Location = new System.Drawing.Point(112, 14);
      this.txLatMin.Margin = new System.Windows.Forms.Padding(4);
      this.txLatMin.MaxLength = 2;
      this.txLatMin.Name = "txLatMin";
      this.txLatMin.Size = new System.Drawing.Size(28, 20);
      this.txLatMin.TabIndex = 3;
      this.txLatMin.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tx_KeyDown);
      this.txLatMin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tx_KeyPress);
      this.txLatMin.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tx_KeyUp);
      // 
      // txLatDecimal
      // 
      this.txLatDecimal.BackColor = System.Drawing.SystemColors.Window;
      this.txLatDecimal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.txLatDecimal.Location = new System.Drawing.Point(160, 14);
      this.txLatDecimal.Margin = new System.Windows.Forms.Padding(4);
      this.txLatDecimal.MaxLength = 2;
      this.txLatDecimal.Name = "txLatDecimal";
      this.txLatDecimal.Size = new System.Drawing.Size(28, 20);
      this.txLatDecimal.TabIndex = 5;
      this.txLatDecimal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tx_KeyDown);
      this.txLatDecimal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tx_KeyPress);
      this.txLatDecimal.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tx_KeyUp);
      // 
      // ucPosition
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.cbEW);
      this.Controls.Add(this.cbNS);
      this.Controls.Add(this.pbGPS);
      this.Controls.Add(this.txIces);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.txLongDeg);
      this.Controls.Add(this.txLongMin);
      this.Controls.Add(this.txLongDecimal);
      this.Controls.Add(this.lbLongitude);
      this.Controls.Add(this.lbLatitude);
      this.Controls.Add(this.lbDeg);
      this.Controls.Add(this.lbMin);
      this.Controls.Add(this.lbDecimal);
      this.Controls.Add(this.txLatDeg);
      this.Controls.Add(this.txLatMin);
      this.Controls.Add(this.txLatDecimal);
      this.Name = "ucPosition";
      this.Size = new System.Drawing.Size(306, 59);
      this.Load += new System.EventHandler(this.ucPosition_Load);
      this.Enter += new System.EventHandler(this.ucPosition_Enter);
      this.Leave += new System.EventHandler(this.ucPosition_Leave);
      this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.ucPosition_PreviewKeyDown);
      ((System.ComponentModel.ISupportInitialize)(this.pbGPS)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion

    private System.Windows.Forms.ComboBox cbEW;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.PictureBox pbGPS;
    private System.Windows.Forms.ComboBox cbNS;
    internal System.Windows.Forms.TextBox txIces;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    internal System.Windows.Forms.TextBox txLongDeg;
    internal System.Windows.Forms.TextBox txLongMin;
    internal System.Windows.Forms.TextBox txLongDecimal;
    private System.Windows.Forms.Label lbLongitude;
    private System.Windows.Forms.Label lbLatitude;
    private System.Windows.Forms.Label lbDeg;
    private System.Windows.Forms.Label lbMin;
    private System.Windows.Forms.Label lbDecimal;
    internal System.Windows.Forms.TextBox txLatDeg;
    internal System.Windows.Forms.TextBox txLatMin;
    internal System.Windows.Forms.TextBox txLatDecimal;
  }
}
