/*
 * Holds a compact date-and-time entry made of five digit-only text boxes for year, month, day,
 * hour and minute, plus a calendar picture that fills them with the current time. Callers fill it
 * with SetNow, SetNowDateOnly or SetDateTime and read it back through CombinedDateTime or
 * GetDateTime, which returns the default DateTime when the fields are incomplete or invalid. Key,
 * focus and lost-focus handlers are shared by all five boxes and branch on the sender's Name. Each
 * box is padded and range-checked when it loses focus, and a full box moves focus on
 * automatically. Leaving the minute box through Enter or auto-advance raises ControlLostFocus and
 * hands focus to NextControl.
 */
using Elog.Classes;
using Elog.Utils;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Elog
{
    public partial class ucDateTime : UserControl
    {
        /// <summary>
        /// Raised from tx_KeyUp with null event args when F1 or Escape is released in any of the
        /// five boxes.
        /// </summary>
        public event EventHandler OnF1Clicked;
        public event EventHandler OnEscClicked;

        /// <summary>
        /// Raised with null args on the first focus into a box or the picture, guarded by
        /// JustOneGotFocus, so it fires once per visit rather than once per box.
        /// </summary>
        public event EventHandler ControlGotFocus;

        /// <summary>
        /// Raised only from SetFocusToNext, when the user leaves the minute box and a NextControl
        /// has been set.
        /// </summary>
        public event EventHandler ControlLostFocus;

        private Color _txFocusColor = Color.PowderBlue;
        /// <summary>
        /// When true, a focused box selects its whole text; otherwise the caret goes to the end
        /// with nothing selected.
        /// </summary>
        private bool _TextSelection = false;

        /// <summary>
        /// Normal box color, taken from txDay after InitializeComponent; every color reset in this
        /// class goes back to it.
        /// </summary>
        private Color _RemembertxBackColor;

        /// <summary>
        /// Stays at the default Color value until ErrorColor is assigned; used both for
        /// whole-control errors and for marking empty boxes.
        /// </summary>
        private Color _ErrorColor;

        private Control _NextControl;

        /// <summary>
        /// Counts blink ticks of DatoJusteretTimer; the blink stops once it passes 9.
        /// </summary>
        private int _DatoJusteretCounter = 0;

        /// <summary>
        /// Control background captured at construction; the blink toggles against it and always
        /// ends on it.
        /// </summary>
        private Color _RemenberControlBackColor;

        /// <summary>
        /// Minutes added to the clock by ShowDateTime; at 10:01 the default -2 shows 09:59, and
        /// near midnight the offset can also move the date back one day.
        /// </summary>
        int NowType = -2;    // -2 is two minuttes before now 

        /// <summary>
        /// True until the first box or the picture gets focus; set back to true only when focus
        /// leaves through the minute box to NextControl.
        /// </summary>
        private bool JustOneGotFocus = true;

        /// <summary>
        /// Wires the same handlers to all five boxes, so every box behaves alike and the handlers
        /// tell them apart by Name.
        /// </summary>
        public ucDateTime()
        {
            FormSupport.Dp("Initialize");
            InitializeComponent();

            // Must follow InitializeComponent, since before that txDay does not exist and its
            // color is not yet set.
            _RemembertxBackColor = txDay.BackColor;

            _RemenberControlBackColor = this.BackColor;
            txDay.GotFocus += new EventHandler(tx_GotFocus);
            txMonth.GotFocus += new EventHandler(tx_GotFocus);
            txYear.GotFocus += new EventHandler(tx_GotFocus);
            txHour.GotFocus += new EventHandler(tx_GotFocus);
            txMinute.GotFocus += new EventHandler(tx_GotFocus);

            txDay.LostFocus += new EventHandler(tx_LostFocus);
            txMonth.LostFocus += new EventHandler(tx_LostFocus);
            txYear.LostFocus += new EventHandler(tx_LostFocus);
            txHour.LostFocus += new EventHandler(tx_LostFocus);
            txMinute.LostFocus += new EventHandler(tx_LostFocus);

            txYear.KeyPress += new KeyPressEventHandler(tx_KeyPress);
            txMonth.KeyPress += new KeyPressEventHandler(tx_KeyPress);
            txDay.KeyPress += new KeyPressEventHandler(tx_KeyPress);
            txHour.KeyPress += new KeyPressEventHandler(tx_KeyPress);
            txMinute.KeyPress += new KeyPressEventHandler(tx_KeyPress);

            txYear.KeyUp += new KeyEventHandler(tx_KeyUp);
            txMonth.KeyUp += new KeyEventHandler(tx_KeyUp);
            txDay.KeyUp += new KeyEventHandler(tx_KeyUp);
            txHour.KeyUp += new KeyEventHandler(tx_KeyUp);
            txMinute.KeyUp += new KeyEventHandler(tx_KeyUp);

            txYear.KeyDown += new KeyEventHandler(tx_KeyDown);
            txMonth.KeyDown += new KeyEventHandler(tx_KeyDown);
            txDay.KeyDown += new KeyEventHandler(tx_KeyDown);
            txHour.KeyDown += new KeyEventHandler(tx_KeyDown);
            txMinute.KeyDown += new KeyEventHandler(tx_KeyDown);
        }

        /// <summary>
        /// Reads return the raw box text, which may be empty or not yet padded; writes accept only
        /// integer strings and pad them, so "5" becomes "0005" and non-numeric input leaves the box
        /// unchanged. The other four parts below work the same way with two digits.
        /// </summary>
        public string Year
        {
            get
            {
                return txYear.Text;
            }
            set
            {
                if (int.TryParse(value, out int ivalue))
                    txYear.Text = ivalue.ToString("D4");
            }
        }
        public string Month
        {
            get
            {
                return txMonth.Text;
            }
            set
            {
                if (int.TryParse(value, out int ivalue))
                    txMonth.Text = ivalue.ToString("D2");
            }
        }
        public string Day
        {
            get
            {
                return txDay.Text;
            }
            set
            {
                if (int.TryParse(value, out int ivalue))
                    txDay.Text = ivalue.ToString("D2");
            }
        }
        public string Hour
        {
            get
            {
                return txHour.Text;
            }
            set
            {
                if (int.TryParse(value, out int ivalue))
                    txHour.Text = ivalue.ToString("D2");
            }
        }
        public string Minute
        {
            get
            {
                return txMinute.Text;
            }
            set
            {
                if (int.TryParse(value, out int ivalue))
                    txMinute.Text = ivalue.ToString("D2");
            }
        }

        /// <summary>
        /// Focus target used when the user leaves the minute box; with no value set, focus stays in
        /// the minute box.
        /// </summary>
        public Control NextControl
        {
            set
            {
                _NextControl = value;
            }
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

        /// <summary>
        /// Returns new DateTime(), the year-1 minimum, when any field is empty or the parts do not
        /// form a real date, such as day 31 in month 04. Seconds are always 0.
        /// </summary>
        public DateTime CombinedDateTime()
        {
            if (Year != "" && Month != "" && Day != "" && Hour != "" && Minute != "")
            {
                try
                {
                    return new DateTime(int.Parse(Year), int.Parse(Month), int.Parse(Day), int.Parse(Hour), int.Parse(Minute), 0);
                }
                catch (Exception e)
                {
                    string fejl = e.Message;
                    DateTime xdt = new DateTime();
                    return xdt;
                }
            }

            DateTime dt = new DateTime();
            return dt;
        }

        /// <summary>
        /// Tests only that all five boxes have text, so a result of true does not mean
        /// CombinedDateTime will get a real date.
        /// </summary>
        public bool HasValidDateTime()
        {
            if (Year != "" && Month != "" && Day != "" && Hour != "" && Minute != "")
                return true;
            else
                return false;
        }

        // used on order: it's okay to fill in nothing in date and time 
        public bool DateTimeIsEmpty()
        {
            // True only when all five boxes are empty; a partly filled control counts as neither
            // empty nor complete.
            return (Year == "" && Month == "" && Day == "" && Hour == "" && Minute == "");
        }
        public bool TextSelection
        {
            set
            {
                _TextSelection = value;
            }
        }

        /// <summary>
        /// Fills all boxes from the offset clock and marks the minute box with a "SETNOW" tag;
        /// tx_GotFocus reads that tag if the year box later takes focus.
        /// </summary>
        public void SetNow()
        {
            FormSupport.Dp("SetNow");
            ShowDateTime();
            txMinute.Tag = "SETNOW";
            txMinute.Focus();
        }

        /// <summary>
        /// Same as SetNow, but focus goes to the box named by the SetFocus codes instead of always
        /// the minute box.
        /// </summary>
        public void SetNow(string FocusWhere)
        {
            ShowDateTime();
            txMinute.Tag = "SETNOW";
            SetFocus(FocusWhere);
        }


        /// <summary>
        /// "YYYY", "MM", "DD" and "HH" pick a box; "M", the empty string and any other value, null
        /// included, fall to the minute box.
        /// </summary>
        public void SetFocus(string FocusWhere)
        {
            switch (FocusWhere)
            {
                case "YYYY":
                    txYear.Focus();
                    break;
                case "MM":
                    txMonth.Focus();
                    break;
                case "DD":
                    txDay.Focus();
                    break;
                case "HH":
                    txHour.Focus();
                    break;
                case "M":
                case "":
                    txMinute.Focus();
                    break;
                default:
                    txMinute.Focus();
                    break;
            }
        }


        /// <summary>
        /// Fills only year, month and day from the clock, with no NowType offset, and leaves hour
        /// and minute as they were.
        /// </summary>
        public void SetNowDateOnly(bool setfocus = true)
        {
            // The tag is set before focusing, so when setfocus is false and focus really arrives
            // in the year box, tx_GotFocus sees the tag and forwards focus to the hour box.
            txHour.Tag = "SETNOW";
            ShowDate();
            if (setfocus)
                SetFocus("HH");
            else
                SetFocus("YYYY");
        }

        /// <summary>
        /// Each part goes through its property setter, so single digits are padded.
        /// </summary>
        public void SetDateTime(DateTime SelectedDateTime, bool DatoJusteret = false)
        {
            Year = SelectedDateTime.Year.ToString();
            Month = SelectedDateTime.Month.ToString();
            Day = SelectedDateTime.Day.ToString();
            Hour = SelectedDateTime.Hour.ToString();
            Minute = SelectedDateTime.Minute.ToString();
            // A true DatoJusteret restarts the background blink from zero, about ten 500 ms ticks
            // in all.
            if (DatoJusteret)
            {
                _DatoJusteretCounter = 0;
                DatoJusteretTimer.Enabled = true;
            }
        }

        public DateTime GetDateTime()
        {
            return CombinedDateTime();
        }

        /// <summary>
        /// Colors the whole control, not one box, and puts the message in the control's tooltip.
        /// </summary>
        public void SetError(string ErrorText)
        {
            this.BackColor = _ErrorColor;
            toolTip1.SetToolTip(this, ErrorText);
        }
        public void ClearError()
        {
            // Takes the parent's current background, not the color remembered at construction.
            this.BackColor = this.Parent.BackColor;
            toolTip1.SetToolTip(this, "");
        }

        /// <summary>
        /// Empties every box and resets its color; the "SETNOW" tags and the blink timer are left
        /// as they are.
        /// </summary>
        public void Clear()
        {
            txYear.Text = "";
            txMonth.Text = "";
            txDay.Text = "";
            txHour.Text = "";
            txMinute.Text = "";
            txYear.BackColor = _RemembertxBackColor;
            txMonth.BackColor = _RemembertxBackColor;
            txDay.BackColor = _RemembertxBackColor;
            txHour.BackColor = _RemembertxBackColor;
            txMinute.BackColor = _RemembertxBackColor;
        }

        /// <summary>
        /// Changes only the caption labels; the box contents and their order stay the same.
        /// </summary>
        public void SetEnglish()
        {
            lbYear.Text = "Year";
            lbMnd.Text = "Month";
            lbDay.Text = "Day";
            lbTimer.Text = "Hour";
            lbMinutter.Text = "Minutes";
        }
        public void SetDanish()
        {
            lbYear.Text = "År";
            lbMnd.Text = "Måned";
            lbDay.Text = "Dag";
            lbTimer.Text = "Time";
            lbMinutter.Text = "Minutter";
        }
        /// <summary>
        /// These three setters take effect only on the next ShowDateTime call, from SetNow, F2 or
        /// the calendar picture.
        /// </summary>
        public void SetNowToZero()
        {
            NowType = 0;
        }
        public void SetNowPlusFive()
        {
            NowType = 5;
        }

        public void SetNowMinusTwo()
        {
            NowType = -2;
        }

        private void ucDateTime_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Acts like F2, but also raises ControlGotFocus if this is the first touch of the visit,
        /// since clicking the picture may not focus a box first.
        /// </summary>
        private void pbCalender_Click(object sender, EventArgs e)
        {
            if (JustOneGotFocus)
            {
                ControlGotFocus?.Invoke(this, null);
                JustOneGotFocus = false;
            }
            ShowDateTime();
            txMinute.Focus();
        }

        /// <summary>
        /// Uses the plain clock, unlike ShowDateTime, and also resets the colors of hour and minute
        /// even though it does not fill them.
        /// </summary>
        private void ShowDate()
        {
            txDay.Text = DateTime.Now.Day.ToString("D2");
            txMonth.Text = DateTime.Now.Month.ToString("D2");
            txYear.Text = DateTime.Now.Year.ToString("D4");
            txYear.BackColor = _RemembertxBackColor;
            txMonth.BackColor = _RemembertxBackColor;
            txDay.BackColor = _RemembertxBackColor;
            txHour.BackColor = _RemembertxBackColor;
            txMinute.BackColor = _RemembertxBackColor;
        }

        private void ShowDateTime()
        {
            DateTime dtnow = DateTime.Now;
            // AddMinutes handles rollover, so a negative offset just after midnight also changes
            // day, month or year.
            dtnow = dtnow.AddMinutes(NowType);
            txDay.Text = dtnow.Day.ToString("D2");
            txMonth.Text = dtnow.Month.ToString("D2");
            txYear.Text = dtnow.Year.ToString("D4");
            txHour.Text = dtnow.Hour.ToString("D2");
            txMinute.Text = dtnow.Minute.ToString("D2");
            txYear.BackColor = _RemembertxBackColor;
            txMonth.BackColor = _RemembertxBackColor;
            txDay.BackColor = _RemembertxBackColor;
            txHour.BackColor = _RemembertxBackColor;
            txMinute.BackColor = _RemembertxBackColor;
        }

        /// <summary>
        /// Paints the box with the focus color, raises ControlGotFocus once per visit, sets the
        /// selection, then may redirect focus.
        /// </summary>
        private void tx_GotFocus(object sender, EventArgs e)
        {

            TextBox tx = sender as TextBox;
            tx.BackColor = _txFocusColor;
            if (JustOneGotFocus)
            {
                ControlGotFocus?.Invoke(this, null);
                JustOneGotFocus = false;
            }

            // Without this, Windows would keep whatever selection the box had before, and typed
            // digits could insert into the middle of the text.
            if (_TextSelection)
            {
                tx.SelectionStart = 0;
                tx.SelectionLength = tx.TextLength;
            }
            else
            {
                tx.SelectionStart = tx.TextLength;
                tx.SelectionLength = 0;
            }
            FormSupport.Dp("GotFocus " + tx.Name);
            // After SetNow, focus that arrives in the year box, such as the first tab stop when
            // the form activates, is forwarded once to the minute box. The tag is cleared first so
            // later visits to year are not redirected.
            if (tx.Name == "txYear" && (string)txMinute.Tag == "SETNOW")
            {
                txMinute.Tag = "";
                txMinute.Focus();
            }
            // Same one-time redirect for SetNowDateOnly, which tags the hour box instead.
            if (tx.Name == "txYear" && (string)txHour.Tag == "SETNOW")
            {
                txHour.Tag = "";
                txHour.Focus();
            }
        }

        /// <summary>
        /// Pads and range-checks the box that lost focus; an invalid value is cleared and focus is
        /// pulled back to that box. Empty boxes are skipped here and left for ucDateTime_Leave.
        /// </summary>
        private void tx_LostFocus(object sender, EventArgs e)
        {
            // Holds true when the value passed its check, so false is what makes the code below
            // clear the box.
            bool OkToClearTextBox = true;
            TextBox tx = sender as TextBox;
            tx.BackColor = _RemembertxBackColor;
            FormSupport.Dp("LostFocus " + tx.Name);
            if (tx.Text.Trim() != "")
            {
                switch (tx.Name)
                {
                    //--------------------------------------------------------------
                    case "txYear":
                        // Two digits get the first two digits of the current year in front; other
                        // lengths are checked as typed.
                        if (txYear.TextLength == 2) // only two 2 digints, asume century
                        {
                            string tmp = DateTime.Now.Year.ToString("D4");
                            tmp = tmp.Substring(0, 2);
                            tx.Text = tmp + tx.Text;
                        }
                        // Accepts only last year, this year or next year.
                        OkToClearTextBox = Globals.ValidRangeCheck(tx, DateTime.Now.Year - 1, DateTime.Now.Year + 1);
                        break;
                    //--------------------------------------------------------------
                    case "txMonth":
                        // "7" becomes "07" before the check, so the stored text is always two
                        // digits.
                        if (tx.TextLength == 1)
                            tx.Text = "0" + tx.Text;
                        OkToClearTextBox = Globals.ValidRangeCheck(tx, 1, 12);
                        break;
                    //--------------------------------------------------------------
                    case "txDay":
                        if (tx.TextLength == 1)
                            tx.Text = "0" + tx.Text;
                        // With year and month known, the upper bound is the real length of the
                        // month, so month 02 of a leap year allows 29; otherwise any day up to 31
                        // passes.
                        if (txYear.Text != "" && txMonth.Text != "")
                        {
                            OkToClearTextBox = CheckValidityOfDayBasedOnYearAndMonth(txYear.Text, txMonth.Text);
                        }
                        else
                        {
                            OkToClearTextBox = Globals.ValidRangeCheck(tx, 1, 31);
                        }
                        break;
                    //--------------------------------------------------------------
                    case "txHour":
                        if (tx.TextLength == 1)
                            tx.Text = "0" + tx.Text;
                        OkToClearTextBox = Globals.ValidRangeCheck(tx, 0, 23);
                        break;
                    //--------------------------------------------------------------
                    case "txMinute":
                        if (tx.TextLength == 1)
                            tx.Text = "0" + tx.Text;
                        OkToClearTextBox = Globals.ValidRangeCheck(tx, 0, 59);
                        break;
                }

                // lost focus on the day textbox, check if it's a legal date, clear and set focus
                if (txYear.Text != "" && txMonth.Text != "" && txDay.Text != "")  // do we have a complete date, then see if it's a date that exists
                {
                    // Runs after any box's check, so a day that fit the old month is cleared when
                    // the year or month changes, for example to day 31 after month 04 is entered.
                    try
                    {
                        DateTime gf = new DateTime(int.Parse(txYear.Text), int.Parse(txMonth.Text), int.Parse(txDay.Text));
                    }
                    catch
                    {
                        txDay.Text = "";
                        txDay.Focus();
                    }
                }
                // not a valid entry
                if (!OkToClearTextBox)
                {
                    // Focusing back from inside LostFocus keeps the user in the bad box until it
                    // holds a valid value or is left empty.
                    tx.Text = "";
                    tx.Focus();
                }
            }
        }

        /// <summary>
        /// The parameters are only tested for convertibility; the date is then built from txYear
        /// and txMonth themselves, and the range check is applied to txDay.
        /// </summary>
        private bool CheckValidityOfDayBasedOnYearAndMonth(string year, string month)
        {
            bool YearOK = DataConversionUtilities.StringCanBeConvertedToInt(year);
            bool MonthOK = DataConversionUtilities.StringCanBeConvertedToInt(month);
            if (YearOK && MonthOK)
            {
                // Get the last day of the month
                DateTime calendarDate = new DateTime(int.Parse(txYear.Text), int.Parse(txMonth.Text), 1); // Always the first day of the month
                // From the first of the month, one month forward and one day back gives the
                // month's last day, for example month 04 gives 30.
                calendarDate = calendarDate.AddMonths(1); //next month
                calendarDate = calendarDate.AddDays(-1);  // back on day, then we have the last day in the month
                int LastDayInMonth = calendarDate.Day;
                return Globals.ValidRangeCheck(txDay, 1, LastDayInMonth);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Releasing nothing is needed: pressing the C key in any box wipes all five fields and
        /// restarts at the year box, and the key is suppressed so no character is typed.
        /// </summary>
        private void tx_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.C)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                Clear();
                txYear.Focus();
            }
        }

        /// <summary>
        /// Blocks every character that is neither a digit nor a control character; Backspace still
        /// works because it is a control character.
        /// </summary>
        private void tx_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar))
            {
                e.KeyChar = '\0';
                e.Handled = true;
            }
        }

        /// <summary>
        /// Runs on key release, so the digit that filled the box is already in its text when the
        /// length check below runs.
        /// </summary>
        private void tx_KeyUp(object sender, KeyEventArgs e)
        {
            TextBox tx = sender as TextBox;
            // Key names joined by "|"; a key whose name is found in it, such as Left or End, does
            // not trigger auto-advance.
            string restkeys = Keys.Left + "|" + Keys.Right + "|" + Keys.Home + "|" + Keys.End + "|" + Keys.ShiftKey + "|" + Keys.Control + "|" + Keys.Alt + "|" + Keys.Tab;
            FormSupport.Dp("KeyUp");
            switch (e.KeyCode)
            {
                case Keys.F1:
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    OnF1Clicked?.Invoke(this, null);
                    break;
                case Keys.F2:
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    ShowDateTime();
                    txMinute.Focus();
                    break;
                case Keys.Enter:
                    SetFocusToNext(tx);
                    break;
                case Keys.Escape:
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    OnEscClicked?.Invoke(this, null);
                    break;
                case Keys.Tab:
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    break;
                default:
                    // When the box is full, any other key, such as the second digit of a month,
                    // moves focus on, so typing "2024" and then "05" fills year and month without
                    // Tab.
                    if (tx.Text.Length == tx.MaxLength)
                    {
                        if (restkeys.IndexOf(e.KeyCode.ToString()) == -1)  // force a move on,if not "special" key is pressed
                        {
                            SetFocusToNext(tx);
                        }
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Moves to the next box in tab order inside this control; leaving the minute box hands
        /// focus outside instead.
        /// </summary>
        private void SetFocusToNext(TextBox tbx)
        {
            if (tbx.Name != "txMinute")
            {
                // Arguments are forward, tab stops only, nested controls and wrap, so without wrap
                // the minute box would never be reached from the end.
                SelectNextControl(tbx, true, true, true, true);
            }
            else
            {
                // Ends the visit: ControlLostFocus fires and the flag resets, so the next entry
                // raises ControlGotFocus again.
                if (_NextControl != null)
                {
                    ControlLostFocus?.Invoke(this, null);
                    JustOneGotFocus = true;
                    _NextControl.Focus();
                }
                // Checked whether or not focus moved, so an empty minute shows the error color at
                // once.
                if (txMinute.Text == "") txMinute.BackColor = _ErrorColor;
            }
        }

        /// <summary>
        /// Clears any control-level error, then marks each empty box with the error color; boxes
        /// that have text keep their color.
        /// </summary>
        private void ucDateTime_Leave(object sender, EventArgs e)
        {
            ClearError();
            if (txYear.Text == "") txYear.BackColor = _ErrorColor;
            if (txMonth.Text == "") txMonth.BackColor = _ErrorColor;
            if (txDay.Text == "") txDay.BackColor = _ErrorColor;
            if (txHour.Text == "") txHour.BackColor = _ErrorColor;
            if (txMinute.Text == "") txMinute.BackColor = _ErrorColor;
        }

        /// <summary>
        /// Toggles the background between the remembered color and a fixed orange tint on every
        /// tick (500 ms, set in the designer).
        /// </summary>
        private void DatoJusteretTimer_Tick(object sender, EventArgs e)
        {
            if (this.BackColor == _RemenberControlBackColor)
                this.BackColor = Color.FromArgb(255, 224, 192);
            else
                this.BackColor = _RemenberControlBackColor;
            _DatoJusteretCounter++;
            // The tenth tick stops the timer and restores the remembered color, whichever color
            // the last toggle left, and zeroes the counter for the next run.
            if (_DatoJusteretCounter > 9)
            {
                DatoJusteretTimer.Enabled = false;
                this.BackColor = _RemenberControlBackColor;
                _DatoJusteretCounter = 0;
            }
        }

    }
}
