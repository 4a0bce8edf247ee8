/*
 * Groups three combo boxes (cbIcesArea, cbEez, cbN2000Area) and a digits-only depth box into one
 * input strip, and republishes their focus and selection changes as its own events. The host fills
 * the lists through the Load setters, reads and writes values through the string properties, and
 * calls TestIcesArea or TestEex to check typed text against the lists. Two colours are shared by
 * all fields: _RemembertxBackColor is the resting background, and _txFocusColor paints whichever
 * field has focus. Key releases in every field go through tx_KeyUp. Enter walks the tab order
 * through SetFocusToNext and hands off to NextControl when no enabled field is left; F1 raises
 * OnF1Clicked, and Escape jumps to NextControl.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Elog
{
    public class ucArea : UserControl
    {
        /// <summary>
        /// Captured from txDepth in the constructor. It is restored on each field when that field
        /// loses focus, and it fills the unselected drop-down rows.
        /// </summary>
        private Color _RemembertxBackColor;
        /// <summary>
        /// FocusColor replaces this value. TestIcesArea, TestEex and ComboBoxDrawItem read
        /// FormSupport.txFocusColor instead, so the two colours can differ.
        /// </summary>
        private Color _txFocusColor = Color.PowderBlue;
        private Color _ErrorColor;
        /// <summary>
        /// Receives focus on Escape, or when Enter leaves the last enabled field. While it is null,
        /// focus does not move in those cases.
        /// </summary>
        private Control _NextControl;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Raised from tx_KeyUp when F1 is released in any of the four fields. Like every event
        /// here, the sender is this control and the arguments are null.
        /// </summary>
        public event EventHandler OnF1Clicked;
        /// <summary>
        /// The OnFarvand events mirror cbIcesArea. The OnEez events below do the same for cbEez,
        /// and cbN2000Area raises none.
        /// </summary>
        public event EventHandler OnFarvandGotFocus;
        public event EventHandler OnFarvandLostFocus;
        public event EventHandler OnFarvandSelectedValueChanged;
        public event EventHandler OnFarvandSelectedIndexChanged;

        public event EventHandler OnEezGotFocus;
        public event EventHandler OnEezLostFocus;
        /// <summary>
        /// Also raised from cbEez_TextChanged whenever the text reaches exactly three characters,
        /// so handlers can run without a list selection.
        /// </summary>
        public event EventHandler OnEezSelectedValueChanged;
        public event EventHandler OnEezSelectedIndexChanged;

        public string IcesArea
        {
            get { return cbIcesArea.Text; }
            set { cbIcesArea.Text = value; }
        }
        /// <summary>
        /// Returns true only when the trimmed, upper-cased text is a prefix of some list item,
        /// because ComboBox.FindString matches from the start of each item. Empty text, or text
        /// containing " - ", returns false and keeps the focus colour. Only an unmatched code turns
        /// the box to the error colour. The box text is rewritten too, so " 3a " becomes "3A".
        /// </summary>
        public bool TestIcesArea()
        {
            bool ret = false;
            string area = "";
            cbIcesArea.BackColor = FormSupport.txFocusColor;
            if (cbIcesArea.Text.Trim() != "")
            {
                if (cbIcesArea.Text.IndexOf(" - ") == -1)
                {
                    area = cbIcesArea.Text.Trim().ToUpper();
                    cbIcesArea.Text = area;
                    int idx = cbIcesArea.FindString(area); //Prova att hitta rectangeln
                    if (idx > -1) ret = true;
                    else
                    {
                        cbIcesArea.BackColor = FormSupport.txErrorColor;
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// Same check and side effects as TestIcesArea, applied to cbEez.
        /// </summary>
        public bool TestEex()
        {
            bool ret = false;
            string area = "";
            cbEez.BackColor = FormSupport.txFocusColor;
            if (cbEez.Text.Trim() != "")
            {
                if (cbEez.Text.IndexOf(" - ") == -1)
                {
                    area = cbEez.Text.Trim().ToUpper();
                    cbEez.Text = area;
                    int idx = cbEez.FindString(area); //Prova att hitta rectangeln
                    if (idx > -1) ret = true;
                    else
                    {
                        cbEez.BackColor = FormSupport.txErrorColor;
                    }
                }
            }
            return ret;
        }

        public string Eez
        {
            get { return cbEez.Text; }
            set { cbEez.Text = value; }
        }
        /// <summary>
        /// Plain typed text, not a number. It is emptied whenever txDepthEnable disables the box.
        /// </summary>
        public string Depth
        {
            get { return txDepth.Text; }
            set { txDepth.Text = value.ToString(); }
        }
        public string N2000
        {
            get { return cbN2000Area.Text; }
            set { cbN2000Area.Text = value; }
        }
        /// <summary>
        /// Replaces the cbIcesArea list rather than appending to it. LoadEez and LoadN2000 below do
        /// the same for their boxes.
        /// </summary>
        public System.Collections.Generic.List<string> LoadIcesAres
        {
            set
            {
                cbIcesArea.Items.Clear();
                foreach (var item in value)
                {
                    cbIcesArea.Items.Add(item.ToString());
                }
            }
        }
        public System.Collections.Generic.List<string> LoadEez
        {
            set
            {
                cbEez.Items.Clear();
                foreach (var item in value)
                {
                    cbEez.Items.Add(item.ToString());
                }
            }
        }
        public System.Collections.Generic.List<string> LoadN2000
        {
            set
            {
                cbN2000Area.Items.Clear();
                foreach (var item in value)
                {
                    cbN2000Area.Items.Add(item.ToString());
                }
            }
        }
        public bool txDepthEnable
        {
            set
            {
                txDepth.Enabled = value;
                // Disabling also clears the depth, so a stale value is not read back through
                // Depth.
                if (!txDepth.Enabled) txDepth.Text = "";
            }
        }
        public bool N2000Enable
        {
            set
            {
                cbN2000Area.Enabled = value;
            }
        }

        public Control NextControl
        {
            set { _NextControl = value; }
        }
        public Color FocusColor
        {
            set
            {
                _txFocusColor = value;
            }
        }

        public Color ErrorColor
        {
            set
            {
                _ErrorColor = value;
            }
        }

        public ucArea()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates txDepth. The designer default
            // background of txDepth becomes the resting colour for all four fields.
            _RemembertxBackColor = txDepth.BackColor;
            // cb_GotFocus and cb_LostFocus are shared by the three combo boxes and tell them apart
            // by Name.
            cbIcesArea.GotFocus += new EventHandler(cb_GotFocus);
            cbEez.GotFocus+= new EventHandler(cb_GotFocus);
            cbN2000Area.GotFocus+= new EventHandler(cb_GotFocus);
            txDepth.GotFocus+= new EventHandler(tx_GotFocus);

            cbIcesArea.LostFocus += new EventHandler(cb_LostFocus);
            cbEez.LostFocus += new EventHandler(cb_LostFocus);
            cbN2000Area.LostFocus += new EventHandler(cb_LostFocus);
            txDepth.LostFocus += new EventHandler(tx_LostFocus);

        }

        private void ucArea_Load(object sender, EventArgs e)
        {

        }

        public void SetFocusToFirst()
        {
            cbIcesArea.Focus();
        }
        /// <summary>
        /// Draw handler for all three owner-drawn combo boxes. Rows with index -1 are left undrawn.
        /// The highlighted row is filled with FormSupport.txFocusColor and other rows with the
        /// resting colour, and the item text is drawn at the row's top-left corner.
        /// </summary>
        private void ComboBoxDrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index > -1)
            {
                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                ComboBox cb = (ComboBox)sender;
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    e.Graphics.FillRectangle(new SolidBrush(FormSupport.txFocusColor), e.Bounds);
                }
                else
                {
                    e.Graphics.FillRectangle(new SolidBrush(_RemembertxBackColor), e.Bounds);
                }
                e.Graphics.DrawString(cb.Items[e.Index].ToString(), e.Font, new SolidBrush(SystemColors.WindowText), new Point(e.Bounds.X, e.Bounds.Y));
            }
        }
        private void cb_GotFocus(object sender, EventArgs e)
        {
            Control ctl = (Control)sender as Control;
            ctl.BackColor = _txFocusColor;
            // Dispatch depends on the designer Name strings, so renaming a combo box stops its
            // event. cbN2000Area falls to default and raises nothing.
            switch (ctl.Name)
            {
                case "cbIcesArea":
                    if (OnFarvandGotFocus != null) OnFarvandGotFocus(this, null);
                    break;
                case "cbEez":
                    if (OnEezGotFocus != null) OnEezGotFocus(this, null);
                    break;
                default:
                    break;

            }
        }
        private void cb_LostFocus(object sender, EventArgs e)
        {
            Control ctl = (Control)sender as Control;
            ctl.BackColor = _RemembertxBackColor;

            switch (ctl.Name)
            {
                case "cbIcesArea":
                    if (OnFarvandLostFocus != null) OnFarvandLostFocus(this, null);
                    break;
                case "cbEez":
                    if (OnEezLostFocus != null) OnEezLostFocus(this, null);
                    break;
                default:
                    break;

            }
        }
        /// <summary>
        /// Wired only to cbIcesArea and cbEez. Each typed character is upper-cased so typed codes
        /// match the upper-cased form that TestIcesArea and TestEex search for.
        /// </summary>
        private void cb_KeyPress(object sender, KeyPressEventArgs e)
        {
            string s = e.KeyChar.ToString().ToUpper();
            e.KeyChar = Convert.ToChar(s);

        }
        private void tx_GotFocus(object sender, EventArgs e)
        {
            TextBox tx = (TextBox)sender as TextBox;
            tx.BackColor = _txFocusColor;
            // Puts the caret after the last digit with nothing selected, so typing appends to the
            // depth instead of replacing it.
            tx.SelectionStart = tx.TextLength;
            tx.SelectionLength = 0;

        }
        private void tx_LostFocus(object sender, EventArgs e)
        {
            TextBox tx = (TextBox)sender as TextBox;
            tx.BackColor = _RemembertxBackColor;
        }

        private void tx_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 is only left unhandled here; its event is raised on key up in tx_KeyUp.
            switch (e.KeyCode)
            {
                case Keys.F1:
                    e.Handled = false;
                    e.SuppressKeyPress = false;
                    break;
                default:
                    break;
            }

        }
        private void tx_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and control characters such as Backspace reach txDepth. Together with
            // MaxLength 5, this limits the depth to five digits; typing "12a3" leaves "123".
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.KeyChar = '\0';
                e.Handled = true;
            }

        }
        /// <summary>
        /// Shared key-up handler for all four fields, wired in InitializeComponent.
        /// </summary>
        private void tx_KeyUp(object sender, KeyEventArgs e)
        {
            TextBox tx = sender as TextBox;
            string keyexceptions = Keys.Left.ToString() + "|" +
                                   Keys.Right.ToString() + "|" +
                                   Keys.Home.ToString() + "|" +
                                   Keys.End.ToString() + "|" +
                                   Keys.ShiftKey.ToString() + "|" +
                                   Keys.Control.ToString() + "|" +
                                   Keys.Alt.ToString() + "|" +
                                   Keys.Tab.ToString();
            switch (e.KeyCode)
            {
                case Keys.Tab:
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Enter:
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    // The target depends on which field is current and which fields are enabled;
                    // see SetFocusToNext.
                    SetFocusToNext(sender as Control);
                    break;
                case Keys.F1:
                    if (OnF1Clicked != null) OnF1Clicked(this, null);
                    break;
                case Keys.Escape:
                    // When NextControl is set, focus moves out before Escape is re-sent, so the
                    // re-sent key reaches the newly focused control.
                    if (_NextControl != null) _NextControl.Focus();

                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    SendKeys.Send("{ESCAPE}");
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// SelectNextControl moves forward in tab order, over tab stops only, into nested controls,
        /// with wrapping, and it skips disabled fields. Focus goes to NextControl instead whenever
        /// no enabled field follows the current one, so Enter does not wrap back to cbIcesArea.
        /// </summary>
        private void SetFocusToNext(Control ctl)
        {
            bool bPrior;
            switch (ctl.Name)
            {
                case "cbIcesArea":
                    SelectNextControl(ctl, true, true, true, true);
                    break;
                case "cbEez":
                    // With txDepth disabled and cbN2000Area enabled, bPrior is false and
                    // SelectNextControl skips txDepth (tab index 2) to reach cbN2000Area (tab
                    // index 3). With both disabled, bPrior is true and focus leaves.
                    if (!txDepth.Enabled)
                    {
                        bPrior = !cbN2000Area.Enabled;
                    }
                    else
                    {
                        SelectNextControl(ctl, true, true, true, true);
                        break;
                    }
                    if (bPrior)
                    {
                        if (_NextControl != null) _NextControl.Focus();
                    }
                    else SelectNextControl(ctl, true, true, true, true);
                    break;
                case "txDepth":
                    if (!cbN2000Area.Enabled)
                    {
                        if (_NextControl != null) _NextControl.Focus();
                    }
                    else SelectNextControl(ctl, true, true, true, true);
                    break;
                case "cbN2000Area":
                    if (_NextControl != null) _NextControl.Focus();
                    break;
                default:
                    break;
            }



        }

        private void cbIcesArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Drops any text highlight after a selection and puts the caret at the start.
            cbIcesArea.SelectionStart = 0;
            cbIcesArea.SelectionLength = 0;
            if (OnFarvandSelectedIndexChanged != null)
            { 
                OnFarvandSelectedIndexChanged(this, null);
            }
        }

        private void cbIcesArea_SelectedValueChanged(object sender, EventArgs e)
        {
            if (OnFarvandSelectedValueChanged != null)
            {
                OnFarvandSelectedValueChanged(this, null);
            }
        }

        private void cbEez_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (OnEezSelectedIndexChanged != null)
            {
                OnEezSelectedIndexChanged(this, null);
            }

        }

        private void cbEez_SelectedValueChanged(object sender, EventArgs e)
        {
            if (OnEezSelectedValueChanged != null)
            {
                OnEezSelectedValueChanged(this, null);
            }
        }

        private void cbN2000Area_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void cbEez_TextChanged(object sender, EventArgs e)
        {
            // Typing "A", "AB", "ABC" raises the event only on the third key. Setting Eez to a
            // three-character value raises it as well.
            if (cbEez.Text.Length == 3)
            {
                if (OnEezSelectedValueChanged != null)
                {
                    OnEezSelectedValueChanged(this, null);
                }
            }
        }

        /// <summary>
        /// Releases the designer component container, if one exists, before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Tab indices 0 to 3 run cbIcesArea, cbEez, txDepth, cbN2000Area, which SetFocusToNext
        /// relies on. txDepth and cbN2000Area start disabled until the host enables them.
        /// cbN2000Area is a DropDownList, so its text can only be a list item.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.cbIcesArea = new ComboBox();
            this.cbEez = new ComboBox();
            this.txDepth = new TextBox();
            this.label5 = new Label();
            this.cbN2000Area = new ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(0, 5);
            this.label1.Name = "label1";
            this.label1.Size = new Size(49, 15);
            this.label1.TabIndex = 4;
            this.label1.Text = "Farvand";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(0, 31);
            this.label2.Name = "label2";
            this.label2.Size = new Size(60, 15);
            this.label2.TabIndex = 5;
            this.label2.Text = "Øko. zone";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(344, 5);
            this.label3.Name = "label3";
            this.label3.Size = new Size(66, 15);
            this.label3.TabIndex = 6;
            this.label3.Text = "Fiskedybde";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(344, 31);
            this.label4.Name = "label4";
            this.label4.Size = new Size(111, 15);
            this.label4.TabIndex = 7;
            this.label4.Text = "Natura2000 område";
            // 
            // cbIcesArea
            // 
            this.cbIcesArea.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbIcesArea.DropDownWidth = 400;
            this.cbIcesArea.Font = new Font("Lucida Sans Typewriter", 9F, FontStyle.Regular, GraphicsUnit.Point);
            this.cbIcesArea.FormattingEnabled = true;
            this.cbIcesArea.Location = new Point(74, 2);
            this.cbIcesArea.Name = "cbIcesArea";
            this.cbIcesArea.Size = new Size(222, 23);
            this.cbIcesArea.TabIndex = 0;
            this.cbIcesArea.DrawItem += new DrawItemEventHandler(this.ComboBoxDrawItem);
            this.cbIcesArea.SelectedIndexChanged += new EventHandler(this.cbIcesArea_SelectedIndexChanged);
            this.cbIcesArea.SelectedValueChanged += new EventHandler(this.cbIcesArea_SelectedValueChanged);
            this.cbIcesArea.KeyPress += new KeyPressEventHandler(this.cb_KeyPress);
            this.cbIcesArea.KeyUp += new KeyEventHandler(this.tx_KeyUp);
            // 
            // cbEez
            // 
            this.cbEez.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbEez.Font = new Font("Lucida Sans Typewriter", 9F, FontStyle.Regular, GraphicsUnit.Point);
            this.cbEez.FormattingEnabled = true;
            this.cbEez.Location = new Point(74, 28);
            this.cbEez.Name = "cbEez";
            this.cbEez.Size = new Size(222, 23);
            this.cbEez.TabIndex = 1;
            this.cbEez.DrawItem += new DrawItemEventHandler(this.ComboBoxDrawItem);
            this.cbEez.SelectedIndexChanged += new EventHandler(this.cbEez_SelectedIndexChanged);
            this.cbEez.SelectedValueChanged += new EventHandler(this.cbEez_SelectedValueChanged);
            this.cbEez.TextChanged += new EventHandler(this.cbEez_TextChanged);
            this.cbEez.KeyPress += new KeyPressEventHandler(this.cb_KeyPress);
            this.cbEez.KeyUp += new KeyEventHandler(this.tx_KeyUp);
            // 
            // txDepth
            // 
            this.txDepth.Enabled = false;
            this.txDepth.Location = new Point(468, 2);
            this.txDepth.MaxLength = 5;
            this.txDepth.Name = "txDepth";
            this.txDepth.Size = new Size(49, 23);
            this.txDepth.TabIndex = 2;
            this.txDepth.KeyDown += new KeyEventHandler(this.tx_KeyDown);
            this.txDepth.KeyPress += new KeyPressEventHandler(this.tx_KeyPress);
            this.txDepth.KeyUp += new KeyEventHandler(this.tx_KeyUp);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(517, 5);
            this.label5.Name = "label5";
            this.label5.Size = new Size(18, 15);
            this.label5.TabIndex = 8;
            this.label5.Text = "m";
            // 
            // cbN2000Area
            // 
            this.cbN2000Area.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbN2000Area.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbN2000Area.Enabled = false;
            this.cbN2000Area.Font = new Font("Lucida Sans Typewriter", 9F, FontStyle.Regular, GraphicsUnit.Point);
            this.cbN2000Area.FormattingEnabled = true;
            this.cbN2000Area.Location = new Point(468, 28);
            this.cbN2000Area.Name = "cbN2000Area";
            this.cbN2000Area.Size = new Size(106, 23);
            this.cbN2000Area.TabIndex = 3;
            this.cbN2000Area.DrawItem += new DrawItemEventHandler(this.ComboBoxDrawItem);
            this.cbN2000Area.SelectedIndexChanged += new EventHandler(this.cbN2000Area_SelectedIndexChanged);
            this.cbN2000Area.KeyUp += new KeyEventHandler(this.tx_KeyUp);
            // 
            // ucArea
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.cbN2000Area);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txDepth);
            this.Controls.Add(this.cbEez);
            this.Controls.Add(this.cbIcesArea);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "ucArea";
            this.Size = new Size(579, 55);
            this.Load += new EventHandler(this.ucArea_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The labels only show fixed captions; label5 sits right of txDepth as the depth unit.
        /// </summary>
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private ComboBox cbIcesArea;
        private ComboBox cbEez;
        private TextBox txDepth;
        private Label label5;
        private ComboBox cbN2000Area;
    }
}
