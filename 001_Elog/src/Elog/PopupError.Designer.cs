namespace Elog;

partial class PopupError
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
        lblHeader = new Label();
        lstErrors = new ListBox();
        SuspendLayout();
        // 
        // lblHeader
        // 
        lblHeader.Dock = DockStyle.Top;
        lblHeader.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
        lblHeader.ForeColor = Color.DarkRed;
        lblHeader.Location = new Point(0, 0);
        lblHeader.Name = "lblHeader";
        lblHeader.Size = new Size(360, 24);
        lblHeader.TabIndex = 0;
        lblHeader.Text = "Der er fejl, der skal rettes:";
        // 
        // lstErrors
        // 
        lstErrors.BackColor = Color.MistyRose;
        lstErrors.BorderStyle = BorderStyle.None;
        lstErrors.Dock = DockStyle.Fill;
        lstErrors.Font = new Font("Segoe UI", 9.75F);
        lstErrors.HorizontalScrollbar = true;
        lstErrors.Location = new Point(0, 24);
        lstErrors.Name = "lstErrors";
        lstErrors.Size = new Size(360, 156);
        lstErrors.TabIndex = 1;
        // 
        // PopupError
        // 
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = Color.MistyRose;
        ClientSize = new Size(360, 180);
        Controls.Add(lstErrors);
        Controls.Add(lblHeader);
        FormBorderStyle = FormBorderStyle.FixedToolWindow;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "PopupError";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.Manual;
        Text = "Fejl";
        ResumeLayout(false);
    }

    #endregion

    private Label lblHeader;
    private ListBox lstErrors;
}
