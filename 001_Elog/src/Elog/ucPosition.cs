/*
 * A Windows Forms user control for entering a latitude and longitude as degrees, whole minutes and
 * hundredths of a minute, with one hemisphere combo box per axis and a read-only box that shows a
 * square code derived from the position. Keystrokes are filtered as typed, and each box is padded
 * and range-checked when it loses focus, after which CalculateIcesSquare recomputes the code.
 * Enter, Tab or a full box moves focus through SetFocusToNext, and leaving the last combo box
 * hands focus to the host's NextControl. The host is reached through events for F1, Esc, the GPS
 * picture or F2, and automatic position requests, while the decimal-degree properties convert
 * through GpsSupport.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Elog.Classes;

namespace Elog {
  public partial class ucPosition:UserControl {
    /// <summary>
    /// Normal text box background, captured in the constructor from txLongDecimal, whose designer
    /// colour is SystemColors.Window; focus, leave and owner-draw code all restore or paint with
    /// it.
    /// </summary>
    private Color _RemembertxBackColor;
    private Color _ErrorColor;
    private Control _NextControl;
    private Color _txFocusColor = Color.PowderBlue;
    /// <summary>
    /// When false, the next Leave skips marking empty boxes with _ErrorColor; pbGPS_Click clears it
    /// and ucPosition_Leave sets it back to true.
    /// </summary>
    private bool _MustWarn = true;
    /// <summary>
    /// Makes ControlGotFocus fire once per visit rather than once per inner control; it is set back
    /// to true only in SetFocusToNext's early-exit branch before focus moves to _NextControl.
    /// </summary>
    private bool JustOneGotFocus = true;
    #region events
    public event EventHandler OnGPSPosClicked;
    public event EventHandler OnF1Clicked;
    public event EventHandler ControlGotFocus;
    public event EventHandler ControlLostFocus;
    public event EventHandler OnEscClicked;
    public event EventHandler OnAutomaticPosRequest;
    #endregion

    #region properties
    public string GetIces {
      get {
        return txIces.Text;
      }
    }

    public string LatitudeDegree {
      get {
        return txLatDeg.Text;
      }
      set {
        int i;
        // Non-numeric input is ignored; a negative value selects "S" and is stored without its
        // sign, so "-5" gives cbNS = "S" and "05".
        if (Int32.TryParse(value,out i)) {          
          if (i < 0) {
            cbNS.SelectedItem = "S";
            i *= -1;
          }
          txLatDeg.Text = i.ToString("D2");
        }
      }
    }
    public string LatitudeMinutes {
      get {
        return txLatMin.Text;
      }
      set {
        int i;
        if (Int32.TryParse(value, out i)) txLatMin.Text = i.ToString("D2");
      }
    }
    public string LatitudeDecimal {
      get {
        return txLatDecimal.Text;
      }
      set {
        int i;
        if (Int32.TryParse(value, out i)) txLatDecimal.Text = i.ToString("D2");
      }
    }
    public string sLatitudeNS {
      get {
        // Needs an item to be selected; after Clear the selected index is -1.
        return cbNS.SelectedItem.ToString();
      }
      set {
        cbNS.SelectedItem = value.ToString();
      }
    }
    public int LatitudeNS {
      get {
        // Any selection other than "N" counts as south and yields -1.
        if (cbNS.SelectedItem.ToString() == "N")
          return 1;
        else
          return -1;
      }
      set {
        if (value == -1)
          cbNS.SelectedItem = "S";
        else
          cbNS.SelectedItem = "N";
      }
    }
    public decimal LatitudeDecimalDegree {
      get {
        // Empty boxes count as 0, and hundredths are added to minutes, so "55", "30", "25", "N"
        // passes D = 55, Min = 30.25, sign 1 to GpsSupport.
        int D = txLatDeg.Text == "" ? 0 : Int32.Parse(txLatDeg.Text);
        int M = txLatMin.Text == "" ? 0 : Int32.Parse(txLatMin.Text);
        int Dec = txLatDecimal.Text == "" ? 0 : Int32.Parse(txLatDecimal.Text);
        int NS = cbNS.Text == "N" ? 1 : -1;
        decimal Min = M + (decimal)Dec / 100;
        return GpsSupport.FromDegreeDecimalMinuteToDecimalDegrees(D, Min, NS);
      }
      set {
        int deg = 0, N = 1;
        decimal Minutes = 0;
        GpsSupport.FromDecimalDegreesToDegreeDecimalMinute(value, ref deg, ref Minutes, ref N);
        txLatDeg.Text = deg.ToString("D2");
        // The fractional minutes are split by truncation: Minutes 30.257 gives "30" and
        // (int)3025.7 % 100 = 25, so "25".
        if (!Minutes.Equals(0)) {
          txLatMin.Text = ((int)Minutes).ToString("D2");
          txLatDecimal.Text = ((int)(Minutes * 100) % 100).ToString("D2");
        }
        else {
          txLatMin.Text = "00";
          txLatDecimal.Text = "00";
        }
        // Index 0 is "N" and index 1 is "S", in the designer's item order.
        cbNS.SelectedIndex = N == 1 ? 0 : 1;
        // Boxes that now hold text lose any error colour left by ucPosition_Leave before the
        // square code is recomputed.
        SetBackColorToDefault();
        CalculateIcesSquare();
      }
    }

    public string LongitudeDegree {
      get {
        return txLongDeg.Text;
      }
      set {
        // The text is padded but not parsed, so "7" becomes "007", and an empty value leaves the
        // box unchanged.
        if (value != "") txLongDeg.Text = value.PadLeft(3, '0');
      }
    }
    public string LongitudeMinutes {
      get {
        return txLongMin.Text;
      }
      set {
        if (value != "") txLongMin.Text = value.PadLeft(2, '0');
      }
    }
    public string LongitudeDecimal {
      get {
        return txLongDecimal.Text;
      }
      set {
        if (value != "") txLongDecimal.Text = value.PadLeft(2, '0');
      }
    }
    public string sLongitudeEW {
      get {
        return cbEW.SelectedItem.ToString();
      }
      set {
        cbEW.SelectedItem = value.ToString();
      }
    }
    public int LongitudeEW {
      get {
        // "Ø" is item 0 and yields 1; any other selection yields -1.
        if (cbEW.SelectedItem.ToString() == "Ø")
          return 1;
        else
          return -1;
      }
      set {
        if (value == -1)
          cbEW.SelectedItem = "V";
        else
          cbEW.SelectedItem = "Ø";
      }
    }
    public decimal LongitudeDecimalDegree {
      get {
        int D = txLongDeg.Text == "" ? 0 : Int32.Parse(txLongDeg.Text);
        int M = txLongMin.Text == "" ? 0 : Int32.Parse(txLongMin.Text);
        int Dec = txLongDecimal.Text == "" ? 0 : Int32.Parse(txLongDecimal.Text);
        int EW = cbEW.Text == "Ø" ? 1 : -1;
        decimal Min = M + (decimal)Dec / 100;
        return GpsSupport.FromDegreeDecimalMinuteToDecimalDegrees(D, Min, EW);
      }
      set {
        int deg = 0, EW = 1;
        decimal Minutes = 0;
        GpsSupport.FromDecimalDegreesToDegreeDecimalMinute(value, ref deg, ref Minutes, ref EW);
        // Longitude degrees use three digits to match txLongDeg's MaxLength of 3.
        txLongDeg.Text = deg.ToString("D3");
        if (Minutes != 0) {
          txLongMin.Text = ((int)Minutes).ToString("D2");
          txLongDecimal.Text = ((int)(Minutes * 100) % 100).ToString("D2");
        }
        else {
          txLongMin.Text = "00";
          txLongDecimal.Text = "00";
        }
        cbEW.SelectedIndex = EW == 1 ? 0 : 1;
        SetBackColorToDefault();
        CalculateIcesSquare();
      }
    }

    /// <summary>
    /// Each setter recomputes the square code, so after the first assignment it briefly reflects
    /// the new latitude with the old longitude.
    /// </summary>
    public void DecimalPosition(decimal Latitude, decimal Longitude) {
      LatitudeDecimalDegree = Latitude;
      LongitudeDecimalDegree = Longitude;
    }

    public Control NextControl { set { _NextControl = value; } }

    public Color FocusColor { set { _txFocusColor = value; } }

    public Color ErrorColor { set { _ErrorColor = value; } }

    public void SetError(string ErrorText) {
      this.BackColor = _ErrorColor;
      toolTip1.SetToolTip(this, ErrorText);
    }

    public void ClearError() {
      // Uses the parent's colour, so the control must already be parented when this runs, as it is
      // from Load through Clear.
      this.BackColor = base.Parent.BackColor;
      toolTip1.SetToolTip(this, "");
    }

    /// <summary>
    /// A position counts as invalid when any of the six boxes is empty, or when all six hold
    /// exactly the text "0".
    /// </summary>
    public bool HasValidPosition() {
      int invalid = 0;
      if (txLatDeg.Text == "" || txLatMin.Text == ""
        || txLatDecimal.Text == "" || txLongDeg.Text == ""
        || txLongMin.Text == "" || txLongDecimal.Text == "") ++invalid;
      if (txLatDeg.Text == "0" && txLatMin.Text == "0"
        && txLatDecimal.Text == "0" && txLongDeg.Text == "0"
        && txLongMin.Text == "0" && txLongDecimal.Text == "0") ++invalid;
      return invalid==0;
    }
    #endregion

    #region public
    public ucPosition() {
      InitializeComponent();
      // Read after InitializeComponent so the designer's BackColor is already applied.
      _RemembertxBackColor = txLongDecimal.BackColor;
      // GotFocus and LostFocus are wired here, outside the designer, for all eight inputs; text
      // boxes and combo boxes use separate handlers.
      txLatDeg.GotFocus += new EventHandler(tx_GotFocus);
      txLatMin.GotFocus += new EventHandler(tx_GotFocus);
      txLatDecimal.GotFocus += new EventHandler(tx_GotFocus);
      cbNS.GotFocus += new EventHandler(cb_GotFocus);

      txLongDeg.GotFocus += new EventHandler(tx_GotFocus);
      txLongMin.GotFocus += new EventHandler(tx_GotFocus);
      txLongDecimal.GotFocus += new EventHandler(tx_GotFocus);
      cbEW.GotFocus += new EventHandler(cb_GotFocus);

      txLatDeg.LostFocus += new EventHandler(tx_LostFocus);
      txLatMin.LostFocus += new EventHandler(tx_LostFocus);
      txLatDecimal.LostFocus += new EventHandler(tx_LostFocus);
      cbNS.LostFocus += new EventHandler(cb_LostFocus);

      txLongDeg.LostFocus += new EventHandler(tx_LostFocus);
      txLongMin.LostFocus += new EventHandler(tx_LostFocus);
      txLongDecimal.LostFocus += new EventHandler(tx_LostFocus);
      cbEW.LostFocus += new EventHandler(cb_LostFocus);
    }

    /// <summary>
    /// Only the two axis labels and the picture tooltip are switched; SetDanish restores the
    /// designer's texts.
    /// </summary>
    public void SetEnglish() {
      lbLatitude.Text = "Latitude";
      lbLongitude.Text = "Longitude";
      toolTip1.SetToolTip(pbGPS, "Select from position list");
    }

    public void SetDanish() {
      lbLatitude.Text = "Bredde";
      lbLongitude.Text = "Længde";
      toolTip1.SetToolTip(pbGPS, "Hent position fra liste");
    }

    public void Clear() {
      txLatDeg.Text = "";
      txLatMin.Text = "";
      txLatDecimal.Text = "";
      // -1 leaves both hemisphere boxes empty, so LatitudeNS and sLatitudeNS need a new selection
      // before they are read again.
      cbNS.SelectedIndex = -1;

      txLongDeg.Text = "";
      txLongMin.Text = "";
      txLongDecimal.Text = "";
      cbEW.SelectedIndex = -1;

      txIces.Text = "";
      ClearError();
    }
    #endregion

    #region private
    private void ucPosition_Load(object sender, EventArgs e) {
      Clear();
    }

    private void SetFocusToFirst() {
      txLatDeg.Focus();
    }

    private void tx_GotFocus(object sender,EventArgs e) {
      TextBox tx = sender as TextBox;
      tx.BackColor = _txFocusColor;
      // The caret goes to the end of the existing text with nothing selected, so typing appends
      // rather than replaces.
      tx.SelectionStart = tx.TextLength;
      tx.SelectionLength = 0;
      if (JustOneGotFocus) {
        if (ControlGotFocus != null) ControlGotFocus(this, null);
        JustOneGotFocus = false;
      }
      // Entering a degree box resets its hemisphere box's Tag to "", which tx_KeyPress reads; this
      // also makes the Tag non-null before any digit is typed there.
      switch (tx.Name) {
        case "txLatDeg":
          cbNS.Tag = "";
          break;
        case "txLongDeg":
          cbEW.Tag = "";
          break;
      }
    }

    private void cb_GotFocus(object sender, EventArgs e) {
      Control cb = sender as Control;
      cb.BackColor = _txFocusColor;
      if (JustOneGotFocus) {
        if (ControlGotFocus != null) {
          ControlGotFocus(this, null);
        }
        JustOneGotFocus = false;
      }
    }

    private void tx_LostFocus(object sender,EventArgs e) {
      bool validValue = true;
      TextBox tx = sender as TextBox;
      tx.BackColor = _RemembertxBackColor;
      FormSupport.Dp("ucPosition tx_LostFocus: " + tx.Name);
      ClearError();
      // Blank boxes skip padding, the range check and the square update.
      if (tx.Text.Trim() != "") {
        switch (tx.Name) {
          case "txLatDeg":
            if (tx.TextLength == 0) tx.Text = "00" + tx.Text;
            // Pads one digit to two, e.g. "7" becomes "07", before the range check.
            if (tx.TextLength == 1) tx.Text = "0" + tx.Text;
            validValue = Globals.ValidRangeCheck(tx,0,89);
            break;
          case "txLatMin":
            if (tx.TextLength == 0) tx.Text = "00" + tx.Text;
            if (tx.TextLength == 1) tx.Text = "0" + tx.Text;
            validValue = Globals.ValidRangeCheck(tx,0,59);
            break;
          case "txLatDecimal":
            if (tx.TextLength == 0) tx.Text = "00" + tx.Text;
            if (tx.TextLength == 1) tx.Text = "0" + tx.Text;
            validValue = Globals.ValidRangeCheck(tx,0,99);
            break;
          case "txLongDeg":
            if (tx.TextLength == 0) tx.Text = "000" + tx.Text;
            if (tx.TextLength == 1) tx.Text = "00" + tx.Text;
            if (tx.TextLength == 2) tx.Text = "0" + tx.Text;
            // Longitude degrees are padded to three digits, so "7" becomes "007", and checked
            // against 0 to 179.
            validValue = Globals.ValidRangeCheck(tx,0,179);
            break;
          case "txLongMin":
            if (tx.TextLength == 0) tx.Text = "00" + tx.Text;
            if (tx.TextLength == 1) tx.Text = "0" + tx.Text;
            validValue = Globals.ValidRangeCheck(tx,0,59);
            break;
          case "txLongDecimal":
            if (tx.TextLength == 0) tx.Text = "00" + tx.Text;
            if (tx.TextLength == 1) tx.Text = "0" + tx.Text;
            validValue = Globals.ValidRangeCheck(tx,0,99);
            break;
        }
        // An out-of-range value is wiped and focus is pulled back to the same box.
        if (!validValue) {
          tx.Text = "";
          tx.Focus();
        }
        CalculateIcesSquare();
      }
    }

    private void cb_LostFocus(object sender, EventArgs e) {
      Control cb = sender as Control;
      cb.BackColor = _RemembertxBackColor;
      CalculateIcesSquare();
    }

    private void ComboBoxDrawItem(object sender, DrawItemEventArgs e) {
      if (e.Index > -1) {
        e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
        ComboBox cb = (ComboBox)sender;

        if ((e.State & DrawItemState.Selected) == DrawItemState.Selected) {
          // The highlight uses FormSupport.txFocusColor, not this control's FocusColor property.
          e.Graphics.FillRectangle(new SolidBrush(FormSupport.txFocusColor), e.Bounds);
        } else {
          e.Graphics.FillRectangle(new SolidBrush(_RemembertxBackColor), e.Bounds);
        }        
        e.Graphics.DrawString(cb.Items[e.Index].ToString(), e.Font, new SolidBrush(SystemColors.WindowText), new Point(e.Bounds.X, e.Bounds.Y));
      }
    }

    private void tx_KeyDown(object sender, KeyEventArgs e) {
      switch (e.KeyCode) {
        // Letter C clears the whole control; suppressing the key press keeps the letter out of the
        // box.
        case Keys.C:
          e.Handled = true;
          e.SuppressKeyPress = true;
          Clear();
          break;
        case Keys.A:
          e.Handled = true;
          e.SuppressKeyPress = true;
          if (OnAutomaticPosRequest != null) {
              OnAutomaticPosRequest(this, null);
            // When the host has filled a latitude, focus is moved as if leaving cbEW, which raises
            // ControlLostFocus and jumps to _NextControl.
            if(txLatDeg.Text!="") SetFocusToNext(cbEW);
          }
          break;
        case Keys.F1:
          // F1 and Escape are left unhandled here so they reach KeyUp, where the host events are
          // raised.
          e.Handled = false;
          e.SuppressKeyPress = false;
          break;
        case Keys.F2:
          e.Handled = true;
          e.SuppressKeyPress = true;
          break;
        case Keys.Escape:
          e.Handled = false;
          e.SuppressKeyPress = false;
          break;
      }
    }

    private void tx_KeyPress(object sender,KeyPressEventArgs e) {
      // Only digits, control characters such as Backspace, and the minus sign get through;
      // anything else is replaced and swallowed.
      if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar.ToString() != "-") {
        e.KeyChar = (char)0;
        e.Handled = true;
      }
      else {
        TextBox tx = sender as TextBox;
        // Minus is never inserted; typed into an empty degree box it selects the southern or
        // western hemisphere and marks the combo box's Tag with "-".
        if (e.KeyChar.ToString() == "-") {
          if (tx.TextLength == 0) {
            switch (tx.Name) {
              case "txLatDeg":
                cbNS.SelectedItem="S";
                cbNS.Tag = "-";
                break;
              case "txLongDeg":
                cbEW.SelectedItem = "V";
                cbEW.Tag = "-";
                break;
            }
          }
          e.Handled = true;
        } else {
          switch (tx.Name) {
            case "txLatDeg":
              // A digit in the degree box selects "N" unless a leading minus already marked the
              // Tag, so "-" then "5" keeps "S".
              if (cbNS.Tag.ToString() == "") cbNS.SelectedItem = "N";
              break;
            case "txLongDeg":
              if (cbEW.Tag.ToString() == "") cbEW.SelectedItem = "Ø";
              break;
          }
        }
      }
    }

    private void tx_KeyUp(object sender,KeyEventArgs e) {
      TextBox tx = sender as TextBox;
      // Names of navigation and modifier keys; releasing one of these in a full box does not
      // advance focus.
      string KeysToIgnore = Keys.Left.ToString() + "|" + Keys.Right.ToString() + "|" + Keys.Home.ToString() + "|"
        + Keys.End.ToString() + "|" + Keys.ShiftKey.ToString() + "|" + Keys.Control.ToString() + "|"
        + Keys.Alt.ToString() + "|" + Keys.Tab.ToString();

      switch (e.KeyCode) {
        case Keys.F1:
          e.Handled = true;
          e.SuppressKeyPress = true;
          if (OnF1Clicked != null) OnF1Clicked(this, null);
          break;
        case Keys.F2:
          e.Handled = true;
          e.SuppressKeyPress = true;
          GPSPositionClick();
          break;
        case Keys.Enter:
          e.Handled = true;
          e.SuppressKeyPress = true;
          SetFocusToNext(sender as Control);
          break;
        case Keys.Escape:
          e.Handled = true;
          e.SuppressKeyPress = true;
          if (OnEscClicked != null) OnEscClicked(this, null);
          break;
        case Keys.Tab:
          e.Handled = true;
          e.SuppressKeyPress = true;
          SetFocusToNext(sender as Control);
          break;
        default:
          // Auto-advance: once the text reaches MaxLength, e.g. two digits in txLatMin, any other
          // key release moves to the next control.
          if (tx.Text.Length == tx.MaxLength) {
            if (KeysToIgnore.IndexOf(e.KeyCode.ToString()) == -1) {
              SetFocusToNext(sender as Control);
            }
            e.Handled = true;
            e.SuppressKeyPress = true;
          }
          break;
      }
    }

    /// <summary>
    /// Same key routing as tx_KeyUp, without the full-box advance.
    /// </summary>
    private void cb_KeyUp(object sender, KeyEventArgs e) {
      Control cb = sender as Control;
      string KeysToIgnore = Keys.Left.ToString() + "|" + Keys.Right.ToString() + "|" + Keys.Home.ToString() + "|"
        + Keys.End.ToString() + "|" + Keys.ShiftKey.ToString() + "|" + Keys.Control.ToString() + "|"
        + Keys.Alt.ToString() + "|" + Keys.Tab.ToString();
      switch (e.KeyCode) {
        case Keys.F1:
          e.Handled = true;
          e.SuppressKeyPress = true;
          if (OnF1Clicked != null) OnF1Clicked(this, null);
          break;
        case Keys.F2:
          e.Handled = true;
          e.SuppressKeyPress = true;
          GPSPositionClick();
          break;
        case Keys.Enter:
          e.Handled = true;
          e.SuppressKeyPress = true;
          SetFocusToNext(sender as Control);
          break;
        case Keys.Tab:
          e.Handled = true;
          e.SuppressKeyPress = true;
          SetFocusToNext(sender as Control);
          break;
        case Keys.Escape:
          e.Handled = true;
          e.SuppressKeyPress = true;
          if (OnEscClicked != null) OnEscClicked(this, null);
          break;
      }
    }

    private void SetFocusToNext(Control ctl) {
      // Shortcut out of the control: when a valid position and square code already exist, leaving
      // the first box skips the remaining fields.
      if (ctl.Name == "txLatDeg" && HasValidPosition() && txIces.Text != "") {
        if (ControlLostFocus != null) {
          CalculateIcesSquare();
          ControlLostFocus(this, null);
        }
        if (_NextControl != null) {
          JustOneGotFocus=true;
          _NextControl.Focus();
        }
        return;
      }

      // Within the control, focus follows the designer's tab order, txLatDeg through cbEW, and
      // wraps; cbEW has the highest TabIndex, so leaving it hands focus outside.
      if (ctl.Name != "cbEW")
        this.SelectNextControl(ctl, true, true, true, true);    
      else {
        // CalculateIcesSquare runs here only when a handler is attached, so the host reads a fresh
        // code in ControlLostFocus.
        if (ControlLostFocus != null) {
          CalculateIcesSquare();
          ControlLostFocus(this, null);
        }
        if (_NextControl != null) _NextControl.Focus();
      }
    }

    private void CalculateIcesSquare() {
      // Both degree boxes must hold text; otherwise the code box is cleared.
      if (txLatDeg.Text != "" && txLongDeg.Text != "") {
        decimal Latitude = 0.0M;
        decimal Longitude = 0.0M;
        int LD=0; int LM=0; int LDec=0; int LNS=1;
        int LoD=0; int LoM=0; int LoDec=0; int LEW=1;
        int Lat1=0,Lat2=0,Long2=0;
        string Letter="", LD99="";

        LD = txLatDeg.Text == "" ? 0 : Int32.Parse(txLatDeg.Text);
        LM = txLatMin.Text == "" ? 0 : Int32.Parse(txLatMin.Text);
        LDec = txLatDecimal.Text == "" ? 0 : Int32.Parse(txLatDecimal.Text);
        LNS = cbNS.Text == "N" ? 1 : -1;

        LoD = txLongDeg.Text == "" ? 0 : Int32.Parse(txLongDeg.Text);
        LoM = txLongMin.Text == "" ? 0 : Int32.Parse(txLongMin.Text);
        LoDec = txLongDecimal.Text == "" ? 0 : Int32.Parse(txLongDecimal.Text);
        LEW = cbEW.Text == "Ø" ? 1 : -1;

        decimal Min = (decimal)LM + (decimal)LDec / 100;
        decimal LonMin = (decimal) LoM + (decimal) LoDec/100;

        Latitude = GpsSupport.FromDegreeDecimalMinuteToDecimalDegrees(LD, Min, LNS);
        Longitude = GpsSupport.FromDegreeDecimalMinuteToDecimalDegrees(LoD, LonMin, LEW);

        LD = 0;
        Min = 0;
        LNS = 0;
        LoD = 0;
        LonMin = 0;
        LEW = 0;

        // Converts back into the local variables, whose values are not read afterwards.
        GpsSupport.FromDecimalDegreesToDegreeDecimalMinute(Latitude, ref LD, ref Min, ref LNS);
        GpsSupport.FromDecimalDegreesToDegreeDecimalMinute(Longitude, ref LoD, ref LonMin, ref LEW);

        // Only latitudes from 36 up to below 85.5 and longitudes from -44 up to below 68.5 get a
        // code; anything else gets "99A9".
        if (Latitude >= 36 && Latitude < 85.5M) {
          decimal tt = Longitude;

          if (tt >= -44.0M && tt < -40.0M) {
            Lat1 = (int)Longitude + 43;
            Lat2 = Lat1 / 10;
            Letter = "A";
          }
          else if (tt >= -40.0M && tt < 0.0M) {
            Lat1 = (int)Longitude + 39;
            Lat2 = Lat1 / 10;
            // Each 10 degree band of longitude gets the next letter; e.g. -5.5 truncates to -5,
            // plus 39 gives Lat1 = 34 and Lat2 = 3, so letter 66 + 3 = "E".
            Letter = ((Char)(66 + Lat2)).ToString();
          }
          else if (tt >= 0.0M && tt < 30.0M) {
            // Example: longitude 12.25 gives Lat1 = 12 and Lat2 = 1, so letter 70 + 1 = "G".
            Lat1 = (int)Longitude;
            Lat2 = Lat1 / 10;
            Letter = ((Char)(70 + Lat2)).ToString();
          }
          else if (tt >= 30.0M && tt < 68.5M) {
            Lat1 = (int)Longitude - 30;
            Lat2 = Lat1 / 10;
            Letter = ((Char)(74 + Lat2)).ToString();
          }
          else
            LD99 = "99A9";

          if (LD99 != "99A9") {
            // Two numbers per degree of latitude from 36, plus one for the upper half; 55.5 gives
            // (55 - 36) * 2 + 1 = 39, then 40, so with 12.25 east the code is "40" + "G" + last
            // digit of "12", i.e. "40G2".
            Long2 = ((int)(Latitude - 36)) * 2 + 1;
            if ((Latitude - (int)Latitude) >= 0.5M) Long2 += 1;
            LD99 = Long2.ToString("D2") + Letter + Lat1.ToString("D2").Substring(1, 1);
          }
        }
        else
          LD99 = "99A9";
        txIces.Text = LD99;
      } else
        txIces.Text = "";
    }

    private void pbGPS_Click(object sender, EventArgs e) {
      // Picking from the list leaves the control, so the next Leave skips marking empty boxes.
      _MustWarn = false;
      GPSPositionClick();
    }

    private void GPSPositionClick() {
      // Clicking the picture can be the first interaction with the control, so the once-per-visit
      // ControlGotFocus is raised here too.
      if (JustOneGotFocus) {
        if (ControlGotFocus != null) ControlGotFocus(this, null);
        JustOneGotFocus = false;
      }
      if (OnGPSPosClicked != null) {
        OnGPSPosClicked(this, null);
      }
    }

    /// <summary>
    /// Unless _MustWarn was cleared, every empty box is coloured with _ErrorColor; then the flag is
    /// reset and the code is pushed to the linked control.
    /// </summary>
    private void ucPosition_Leave(object sender, EventArgs e) {
      ClearError();
      if (_MustWarn) {
        if (txLatDeg.Text == "") txLatDeg.BackColor = _ErrorColor;
        if (txLatMin.Text == "") txLatMin.BackColor = _ErrorColor;
        if (txLatDecimal.Text == "") txLatDecimal.BackColor = _ErrorColor;
        if (txLongDeg.Text == "") txLongDeg.BackColor = _ErrorColor;
        if (txLongMin.Text == "") txLongMin.BackColor = _ErrorColor;
        if (txLongDecimal.Text == "") txLongDecimal.BackColor = _ErrorColor;
      }
      _MustWarn = true;
      SetAreaIcesSquare();
    }

    public void SetAreaIcesSquare() {
      // This control's Tag names a sibling in the parent's Controls, which is cast to ucArea3 and
      // given the current code; an empty or null Tag skips this.
      if (Tag != null && !string.IsNullOrEmpty(Tag.ToString())) ((base.Parent.Controls[Tag.ToString()] as ucArea3)).SetIcesSquare=txIces.Text;
    }

    private void ucPosition_Enter(object sender, EventArgs e) {
      SetBackColorToDefault();
    }

    private void SetBackColorToDefault() {
      // Only filled boxes are reset, so an empty box keeps its error colour.
      if (txLatDeg.Text != "") txLatDeg.BackColor = _RemembertxBackColor;
      if (txLatMin.Text != "") txLatMin.BackColor = _RemembertxBackColor;
      if (txLatDecimal.Text != "") txLatDecimal.BackColor = _RemembertxBackColor;
      if (txLongDeg.Text != "") txLongDeg.BackColor = _RemembertxBackColor;
      if (txLongMin.Text != "") txLongMin.BackColor = _RemembertxBackColor;
      if (txLongDecimal.Text != "") txLongDecimal.BackColor = _RemembertxBackColor;
    }

    private void ucPosition_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
        // Treating Tab as an input key stops the form's own tab navigation for the controls wired
        // to this handler, so Tab reaches the KeyUp handlers and SetFocusToNext.
        if(e.KeyData==Keys.Tab) {
        e.IsInputKey=true; 
        }
    }

    private void label3_Leave(object sender, EventArgs e) {
    }
    #endregion
  }
}
