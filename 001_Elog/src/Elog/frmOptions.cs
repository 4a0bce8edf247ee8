/*
 * A settings dialog that loads an Options record from an IModel, shows its values, and writes them
 * back on save. The checkbox handlers copy each change into the in-memory options object straight
 * away. The REM address and port are copied only when the user saves; AddOrUpdateOptions then
 * persists the record and the dialog closes. The zoom factor is handled separately: it is read
 * from and written to RegBaseSupport as soon as the selection changes, with no save step. Keyboard
 * shortcuts match the buttons: Escape closes, F10 saves and Enter moves focus.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Elog.Classes;
using Elog.Interfaces;
using Panel = System.Windows.Forms.Panel;

namespace Elog
{
    public class frmOptions : Form
    {
        private IModel SQL;
        private string connectionString;
        Classes.Options options;
        private Form _frm;
        Color RemembertxBackColor;
        private ZoomSupport z = new ZoomSupport();
        private RegBaseSupport regbase = new RegBaseSupport();

        private CheckBox cbxSelectPositionFromDateTime;
        private CheckBox cbxAdjustDateTimeFromPosition;
        private Label label2;
        private Label label1;
        private Panel pnlButtons;
        private Button btnSave;
        private Button btnClose;
        private CheckBox cbTextSelected;
        private TabControl tabControl1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private TabPage tabPage1;
        private CheckBox cbxSendLogbookNo;
        private TextBox txRemPort;
        private Label label4;
        private TextBox txRemIP;
        private Label label3;
        private TabPage tabPage4;
        private Label label5;
        private ComboBox cbZoomFactor;
        private Label label6;
        private Label label7;
        private PictureBox pbRemoveRem;
        private System.ComponentModel.IContainer components = null;

        public frmOptions()
        {
            InitializeComponent();
        }

        public frmOptions(IModel model, Form frm)
        {
            InitializeComponent();
            _frm = frm;
            SQL = model;
            // The ??= operator also writes "" back to the model's connectionString when it was
            // null.
            connectionString = SQL.connectionString ??= "";
        }

        private void frmOptions_Load(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabPage1; // Mono viser kun den valgte side; fjernes den valgte, vises den næste ikke
            // Indices shift after each removal. The first two calls drop tabPage2 and tabPage3,
            // which leaves tabPage1 and tabPage4, so RemoveAt(1) drops tabPage4 and only the REM
            // tab remains.
            tabControl1.TabPages.RemoveAt(0);
            tabControl1.TabPages.RemoveAt(0);
            tabControl1.TabPages.RemoveAt(1);
            options = SQL.GetOptions();
            tblUpdate();
        }

        /// <summary>
        /// Reloads options from the model and pushes the values into the controls. Setting the
        /// checkboxes fires their CheckedChanged handlers, which write the same values back into
        /// the freshly loaded options object.
        /// </summary>
        void tblUpdate()
        {
            options=SQL.GetOptions();
            cbTextSelected.Checked = options.TextSelection;
            cbxSelectPositionFromDateTime.Checked = options.SelectPositionFromDateTime;
            cbxAdjustDateTimeFromPosition.Checked = options.AdjustDateTimeFromPosition;
            txRemIP.Text = options.RemUrl;
            txRemPort.Text = options.RemPort;
            cbxSendLogbookNo.Checked = options.RemSendLogbookNo;
            // Setting Text on a DropDownList selects the matching item and fires
            // SelectedIndexChanged. The "START" tag makes that handler skip its registry write, so
            // only a user's choice is stored.
            cbZoomFactor.Tag = "START";
            int currentZoomFactor = regbase.GetZoomFactor();
            cbZoomFactor.Text = currentZoomFactor.ToString();
            cbZoomFactor.Tag = "";
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The checkbox values are already in options through their handlers, so only the two
            // text fields need copying before the write.
            options.RemPort = txRemPort.Text.Trim();
            options.RemUrl = txRemIP.Text.Trim();
            SQL.AddOrUpdateOptions(options);
            tblUpdate();
            this.Close();
        }

        /// <summary>
        /// Returns focus to the form passed to the constructor, if there is one.
        /// </summary>
        private void frmOptions_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_frm != null)
            {
                ((Form)_frm).Focus();
            }
        }

        private void cbTextNotSelected_CheckedChanged(object sender, EventArgs e)
        {
            options.TextSelection = cbTextSelected.Checked;
        }

        private void cbSelectPositionFromDateTime_CheckedChanged(object sender, EventArgs e)
        {
            options.SelectPositionFromDateTime = cbxSelectPositionFromDateTime.Checked;
        }

        private void cbAdjustDateTimeFromPosition_CheckedChanged(object sender, EventArgs e)
        {
            options.AdjustDateTimeFromPosition = cbxAdjustDateTimeFromPosition.Checked;
        }

        private void frmOptions_KeyUp(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyCode;
            Control c = (Control)sender as Control;
            switch (key)
            {
                case Keys.Escape:
                    e.Handled = true;
                    this.Close();
                    break;

                case Keys.F10: // Gem/fortsæt
                    e.Handled = true;
                    btnSave_Click(this, e);
                    break;

                case Keys.F1: // Hjælp
                    e.Handled = true;

                    break;
                // On the save button Enter is turned into a Tab keystroke. Elsewhere focus moves
                // to the next tab stop, wrapping around at the end.
                case Keys.Enter:
                    e.Handled = true;
                    if (btnSave.Focused)
                        SendKeys.Send("{TAB}");
                    else
                        SelectNextControl((Control)sender, true, true, true, true);
                    break;
            }
        }

        /// <summary>
        /// Runs only when the tag is empty, that is, when the user made the choice. The item text,
        /// for example "110", is parsed to 110 and stored at once; label6 says a restart is needed
        /// for it to apply.
        /// </summary>
        private void cbZoomFactor_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbZoomFactor.Tag.ToString() == "")
            {
                Int16 zoomFactor = Convert.ToInt16(cbZoomFactor.Text);
                regbase.SetZoomFactor(zoomFactor);
            }
        }

        /// <summary>
        /// Only clears the fields; nothing is stored until Save copies the empty strings into
        /// options.
        /// </summary>
        private void pbRemoveRem_Click(object sender, EventArgs e)
        {
            txRemIP.Text = "";
            txRemPort.Text = "";
            txRemIP.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds the tab pages in the order tabPage2, tabPage3, tabPage1, tabPage4, which the
        /// index-based removals in frmOptions_Load depend on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOptions));
            this.cbxSelectPositionFromDateTime = new CheckBox();
            this.cbxAdjustDateTimeFromPosition = new CheckBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.pnlButtons = new Panel();
            this.btnSave = new Button();
            this.btnClose = new Button();
            this.cbTextSelected = new CheckBox();
            this.tabControl1 = new TabControl();
            this.tabPage2 = new TabPage();
            this.tabPage3 = new TabPage();
            this.tabPage1 = new TabPage();
            this.cbxSendLogbookNo = new CheckBox();
            this.txRemPort = new TextBox();
            this.label4 = new Label();
            this.txRemIP = new TextBox();
            this.label3 = new Label();
            this.tabPage4 = new TabPage();
            this.label7 = new Label();
            this.label6 = new Label();
            this.cbZoomFactor = new ComboBox();
            this.label5 = new Label();
            this.pbRemoveRem = new PictureBox();
            this.pnlButtons.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbRemoveRem)).BeginInit();
            this.SuspendLayout();
            // 
            // cbxSelectPositionFromDateTime
            // 
            this.cbxSelectPositionFromDateTime.AutoSize = true;
            this.cbxSelectPositionFromDateTime.Location = new Point(23, 17);
            this.cbxSelectPositionFromDateTime.Name = "cbxSelectPositionFromDateTime";
            this.cbxSelectPositionFromDateTime.Size = new Size(224, 19);
            this.cbxSelectPositionFromDateTime.TabIndex = 0;
            this.cbxSelectPositionFromDateTime.Text = "Vis automatisk position ud fra datotid";
            this.cbxSelectPositionFromDateTime.UseVisualStyleBackColor = true;
            this.cbxSelectPositionFromDateTime.CheckedChanged += new EventHandler(this.cbSelectPositionFromDateTime_CheckedChanged);
            this.cbxSelectPositionFromDateTime.KeyUp += new KeyEventHandler(this.frmOptions_KeyUp);
            // 
            // cbxAdjustDateTimeFromPosition
            // 
            this.cbxAdjustDateTimeFromPosition.AutoSize = true;
            this.cbxAdjustDateTimeFromPosition.Location = new Point(23, 73);
            this.cbxAdjustDateTimeFromPosition.Name = "cbxAdjustDateTimeFromPosition";
            this.cbxAdjustDateTimeFromPosition.Size = new Size(352, 19);
            this.cbxAdjustDateTimeFromPosition.TabIndex = 1;
            this.cbxAdjustDateTimeFromPosition.Text = "Juster automatisk datotid når position vælges (hvis forskelligt)";
            this.cbxAdjustDateTimeFromPosition.UseVisualStyleBackColor = true;
            this.cbxAdjustDateTimeFromPosition.CheckedChanged += new EventHandler(this.cbAdjustDateTimeFromPosition_CheckedChanged);
            this.cbxAdjustDateTimeFromPosition.KeyUp += new KeyEventHandler(this.frmOptions_KeyUp);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(47, 90);
            this.label2.Name = "label2";
            this.label2.Size = new Size(181, 15);
            this.label2.TabIndex = 3;
            this.label2.Text = "(Ellers er det manuel indtastning)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(47, 34);
            this.label1.Name = "label1";
            this.label1.Size = new Size(272, 15);
            this.label1.TabIndex = 2;
            this.label1.Text = "(Ellers er det manuel indtastning eller valg fra liste)";
            // 
            // pnlButtons
            // 
            this.pnlButtons.BackColor = Color.Ivory;
            this.pnlButtons.Controls.Add(this.btnSave);
            this.pnlButtons.Controls.Add(this.btnClose);
            this.pnlButtons.Location = new Point(616, 0);
            this.pnlButtons.Margin = new Padding(4);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new Size(199, 467);
            this.pnlButtons.TabIndex = 3;
            // 
            // btnSave
            // 
            this.btnSave.Image = Elog.Properties.Resources.floppy_disk_green;
            this.btnSave.ImageAlign = ContentAlignment.MiddleRight;
            this.btnSave.Location = new Point(11, 11);
            this.btnSave.Margin = new Padding(4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(175, 37);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "&Gem";
            this.btnSave.TextAlign = ContentAlignment.MiddleLeft;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Image = Elog.Properties.Resources.exit;
            this.btnClose.ImageAlign = ContentAlignment.MiddleRight;
            this.btnClose.Location = new Point(11, 411);
            this.btnClose.Margin = new Padding(4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(175, 37);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "&Luk";
            this.btnClose.TextAlign = ContentAlignment.MiddleLeft;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // cbTextSelected
            // 
            this.cbTextSelected.AutoSize = true;
            this.cbTextSelected.Location = new Point(23, 17);
            this.cbTextSelected.Name = "cbTextSelected";
            this.cbTextSelected.Size = new Size(363, 19);
            this.cbTextSelected.TabIndex = 0;
            this.cbTextSelected.Text = "Indhold i indtastningsfelt bliver markeret når man går ind i feltet";
            this.cbTextSelected.UseVisualStyleBackColor = true;
            this.cbTextSelected.CheckedChanged += new EventHandler(this.cbTextNotSelected_CheckedChanged);
            this.cbTextSelected.KeyUp += new KeyEventHandler(this.frmOptions_KeyUp);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Location = new Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(597, 440);
            this.tabControl1.TabIndex = 5;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.cbTextSelected);
            this.tabPage2.Location = new Point(4, 24);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(589, 412);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Generelt";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.label2);
            this.tabPage3.Controls.Add(this.cbxSelectPositionFromDateTime);
            this.tabPage3.Controls.Add(this.cbxAdjustDateTimeFromPosition);
            this.tabPage3.Controls.Add(this.label1);
            this.tabPage3.Location = new Point(4, 24);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new Size(589, 412);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Fangstvindue";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.pbRemoveRem);
            this.tabPage1.Controls.Add(this.cbxSendLogbookNo);
            this.tabPage1.Controls.Add(this.txRemPort);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.txRemIP);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Location = new Point(4, 24);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(589, 412);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "REM opsætning";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // cbxSendLogbookNo
            // 
            this.cbxSendLogbookNo.CheckAlign = ContentAlignment.MiddleRight;
            this.cbxSendLogbookNo.Checked = true;
            this.cbxSendLogbookNo.CheckState = CheckState.Checked;
            this.cbxSendLogbookNo.Location = new Point(17, 78);
            this.cbxSendLogbookNo.Name = "cbxSendLogbookNo";
            this.cbxSendLogbookNo.Size = new Size(213, 23);
            this.cbxSendLogbookNo.TabIndex = 4;
            this.cbxSendLogbookNo.Text = "Send logbogsnummer til REM";
            this.cbxSendLogbookNo.UseVisualStyleBackColor = true;
            this.cbxSendLogbookNo.Visible = false;
            // 
            // txRemPort
            // 
            this.txRemPort.Location = new Point(216, 49);
            this.txRemPort.Name = "txRemPort";
            this.txRemPort.Size = new Size(44, 23);
            this.txRemPort.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(17, 52);
            this.label4.Name = "label4";
            this.label4.Size = new Size(96, 15);
            this.label4.TabIndex = 2;
            this.label4.Text = "REM system port";
            // 
            // txRemIP
            // 
            this.txRemIP.Location = new Point(216, 20);
            this.txRemIP.Name = "txRemIP";
            this.txRemIP.Size = new Size(178, 23);
            this.txRemIP.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(17, 23);
            this.label3.Name = "label3";
            this.label3.Size = new Size(126, 15);
            this.label3.TabIndex = 0;
            this.label3.Text = "REM system IP adresse";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.label7);
            this.tabPage4.Controls.Add(this.label6);
            this.tabPage4.Controls.Add(this.cbZoomFactor);
            this.tabPage4.Controls.Add(this.label5);
            this.tabPage4.Location = new Point(4, 24);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new Padding(3);
            this.tabPage4.Size = new Size(589, 412);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Eksperimentel feature";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            this.label7.ForeColor = Color.Red;
            this.label7.Location = new Point(17, 96);
            this.label7.Name = "label7";
            this.label7.Size = new Size(468, 45);
            this.label7.TabIndex = 5;
            this.label7.Text = "Bemærk et dette er en eksperimentel feature.\r\n100% funktionalitet kan ikke garanteres.\r\nVi ønsker en tilbagemelding incl skræmprint hvis der er noget som ikke står rigtigt.";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            this.label6.ForeColor = Color.Red;
            this.label6.Location = new Point(241, 25);
            this.label6.Name = "label6";
            this.label6.Size = new Size(238, 15);
            this.label6.TabIndex = 4;
            this.label6.Text = "Ændring af værdi kræver genstart af elog";
            // 
            // cbZoomFactor
            // 
            this.cbZoomFactor.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbZoomFactor.FormattingEnabled = true;
            this.cbZoomFactor.Items.AddRange(new object[] {
            "100",
            "110",
            "120"});
            this.cbZoomFactor.Location = new Point(116, 21);
            this.cbZoomFactor.Name = "cbZoomFactor";
            this.cbZoomFactor.Size = new Size(78, 23);
            this.cbZoomFactor.TabIndex = 3;
            this.cbZoomFactor.SelectedIndexChanged += new EventHandler(this.cbZoomFactor_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(17, 25);
            this.label5.Name = "label5";
            this.label5.Size = new Size(83, 15);
            this.label5.TabIndex = 0;
            this.label5.Text = "Zoomfaktor %";
            // 
            // pbRemoveRem
            // 
            this.pbRemoveRem.Image = Elog.Properties.Resources.delete216;
            this.pbRemoveRem.Location = new Point(431, 20);
            this.pbRemoveRem.Name = "pbRemoveRem";
            this.pbRemoveRem.Size = new Size(16, 16);
            this.pbRemoveRem.TabIndex = 5;
            this.pbRemoveRem.TabStop = false;
            this.pbRemoveRem.Click += new EventHandler(this.pbRemoveRem_Click);
            // 
            // frmOptions
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(812, 460);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.pnlButtons);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOptions";
            this.Text = "Indstillinger";
            this.FormClosing += new FormClosingEventHandler(this.frmOptions_FormClosing);
            this.Load += new EventHandler(this.frmOptions_Load);
            this.KeyUp += new KeyEventHandler(this.frmOptions_KeyUp);
            this.pnlButtons.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbRemoveRem)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
