/*
 * A user control for choosing a code from cbIcesArea, then an EEZ tied to it, then an optional
 * depth and Natura2000 entry. The host first fills the reference lists through the write-only
 * LoadData properties. It then sets SetIcesSquare, or calls SetData, which fills cbIcesArea and
 * SelectedAreas. Leaving cbIcesArea calls LoadEezFromIcesAreas, which rebuilds the EEZ and N2000
 * lists, and picking an EEZ enables txDepth when that EEZ has ReqDybde 1. Enter moves focus
 * through the enabled fields and then to NextControl, while F1 and Escape are passed to the host
 * as events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Elog.Classes;

namespace Elog;

public partial class ucArea2 : UserControl
{
/// <summary>
/// Background for a combo or txDepth while it has focus; FocusColor replaces it. Selected drop-down
/// items are painted with FormSupport.txFocusColor instead.
/// </summary>
private Color _txFocusColor = Color.PowderBlue;

/// <summary>
/// Captured from txDepth in the constructor. It restores backgrounds on lost focus and paints
/// unselected drop-down items.
/// </summary>
private Color _RemembertxBackColor;
/// <summary>
/// Holds the default Color value until the host sets ErrorColor.
/// </summary>
private Color _ErrorColor;
/// <summary>
/// Outside control that takes focus when Enter leaves the last enabled field. If it is null, focus
/// stays where it is.
/// </summary>
private Control _NextControl;
private string _IcesSquare;

/// <summary>
/// Rows pairing an IcesKode with a Farvand code; SetIcesSquare filters these by the square.
/// </summary>
private List<FarvandICES> AllWaterIces;
private List<Farvande> AllAreas;
/// <summary>
/// Fallback list, used instead of the square lookup only for square "99A9".
/// </summary>
private List<Farvande> MyAreas;
/// <summary>
/// Areas currently offered in cbIcesArea, in the same order as its items. A typed or selected code
/// counts as valid only if its Kode is found here.
/// </summary>
private List<Farvande> SelectedAreas = new();
private List<EEZ> AllEez;
private List<EEZ> MyEez;

/// <summary>
/// EEZs allowed for the chosen area; LoadEezFromIcesAreas rebuilds it and the cbEez items together.
/// </summary>
private List<EEZ> SelectedEez = new();
/// <summary>
/// Area/nation pairs. They both list the EEZs for an area and validate an area/EEZ pair in
/// cbEez_HandleChanges.
/// </summary>
private List<FarvandNation> AllWaterNations;
private List<FarvandMuslingN2000> AllMuslingN2000s;


#region Events
    /// <summary>
    /// Every event below is raised with this control as sender and null EventArgs.
    /// </summary>
    public event EventHandler OnF1Clicked;
    public event EventHandler OnEscClicked;
    public event EventHandler OnFarvandGotFocus;
    public event EventHandler OnFarvandLostFocus;
    public event EventHandler OnFarvandSelectedIndexChanged;
    public event EventHandler OnEezGotFocus;
    public event EventHandler OnEezLostFocus;
    public event EventHandler OnEezSelectedIndexChanged;

#endregion
#region Properties
/// <summary>
/// The LoadData setters only store references. They must be set before SetIcesSquare, SetData or a
/// focus change reads the lists.
/// </summary>
public List<FarvandICES> LoadDataWaterIces
{
    set { AllWaterIces = value; }
}
public List<Farvande> LoadDataAllAreas
{
    set { AllAreas = value; }
}
public List<Farvande> LoadDataMyAreas
{
    set { MyAreas = value; }
}
/// <summary>
/// Setting this refills cbIcesArea and SelectedAreas. Only square "99A9" with a non-empty MyAreas
/// uses MyAreas; every other case looks the square up in AllWaterIces.
/// </summary>
public string SetIcesSquare
{
    set
    {
        _IcesSquare = value.ToString().ToUpper();
        var _SelectAll = false;

        // Example: "37g5" becomes "37G5", which is not "99A9", so _SelectAll is true. For "99A9"
        // it stays false unless MyAreas is null or empty.
        if (_IcesSquare != "99A9")
            _SelectAll = true;
        if (!_SelectAll)
            if (MyAreas == null || MyAreas.Count == 0)
                _SelectAll = true;
        if (_SelectAll)
        {
            var fvdices = new List<FarvandICES>();
            fvdices = AllWaterIces.Where(x => x.IcesKode == _IcesSquare).ToList();

            // An inner join on Farvand = Kode, ordered by Sortering. Rows whose Farvand has no
            // AllAreas entry are dropped, and an area appears twice if two rows for the square
            // name it.
            var fvdcs = fvdices
                .Join(AllAreas, fvdices => fvdices.Farvand, fvd => fvd.Kode, (fvdices, fvd) => new { fvdices, fvd })
                .OrderBy(a => a.fvd.Sortering)
                .Select(a => new { a.fvd.Id, a.fvd.Kode, a.fvd.Navn, a.fvd.Type, a.fvd.Sortering })
                ;

            if (fvdcs != null)
            {
                List<string> ListDisplay = new();
                // SelectedAreas is rebuilt in the same order as ListDisplay, so item positions and
                // list entries match.
                SelectedAreas.Clear();
                foreach (var fvdc in fvdcs)
                {
                    ListDisplay.Add(FormSupport.CodeDescriptionFormatter(fvdc.Kode, fvdc.Navn));
                    var F = new Farvande();
                    F.Id = fvdc.Id;
                    F.Kode = fvdc.Kode;
                    F.Navn = fvdc.Navn;
                    F.Type = fvdc.Type;
                    F.Sortering = fvdc.Sortering;
                    
                    SelectedAreas.Add(F);
                }

                // Loading selects item 0 when the list is not empty. This fires
                // cbIcesArea_SelectedIndexChanged, which clears cbEez.Text.
                LoadIcesAres = ListDisplay;
            }
        }
        else
        {
            List<string> ListDisplay = new();
            foreach (var fvdc in MyAreas)
            {
                ListDisplay.Add(FormSupport.CodeDescriptionFormatter(fvdc.Kode, fvdc.Navn));
            }

            LoadIcesAres = ListDisplay;
            // A copy, not MyAreas itself, so the later SelectedAreas.Clear() in the other branch
            // cannot empty MyAreas.
            SelectedAreas = new List<Farvande>(MyAreas);
        }
    }
}
public List<EEZ> LoadDataAllEez
{
    set { AllEez = value; }
}
public List<EEZ> LoadDataMyEez
{
    set { MyEez = value; }
}
public List<FarvandNation> LoadDataAllWaterNations
{
    set { AllWaterNations = value; }
}
public List<FarvandMuslingN2000> LoadDataAllMuslingN2000
{
    set { AllMuslingN2000s = value; }
}

/// <summary>
/// Returns the raw combo text, which may be a full item string or a typed code.
/// </summary>
public string IcesArea
    {
        get { return cbIcesArea.Text;}
        set { cbIcesArea.Text = value;}
    }

/// <summary>
/// Returns true only when the text is non-blank, contains no " - ", and, trimmed and upper-cased,
/// is a prefix of some item (FindString is a case-insensitive prefix search). As side effects it
/// rewrites the text and sets the background to FormSupport.txFocusColor. Text containing " - "
/// returns false without the error colour.
/// </summary>
public bool TestIcesArea()
{
    bool rc = false;
    string s = "";

    cbIcesArea.BackColor = FormSupport.txFocusColor;
    if (cbIcesArea.Text.Trim() != "")
    {
        if (cbIcesArea.Text.IndexOf(" - ") == -1)
        {
            s = cbIcesArea.Text.Trim().ToUpper();
            cbIcesArea.Text = s;
            int i = cbIcesArea.FindString(s);
            if (i > -1)
                rc = true;
            else
            {
                cbIcesArea.BackColor = FormSupport.txErrorColor;
            }
        }
    }

    return rc;
}

/// <summary>
/// Same rules and side effects as TestIcesArea, applied to cbEez.
/// </summary>
public bool TestEex()
{
    bool rc = false;
    string s = "";

    cbEez.BackColor = FormSupport.txFocusColor;
    if (cbEez.Text.Trim() != "")
    {
        if (cbEez.Text.IndexOf(" - ") == -1)
        {
            s = cbEez.Text.Trim().ToUpper();
            cbEez.Text = s;
            int i = cbEez.FindString(s);
            if (i > -1)
                rc = true;
            else
            {
                cbEez.BackColor = FormSupport.txErrorColor;
            }
        }
    }

    return rc;
}

public string Eez
{
    get { return cbEez.Text; }
    set { cbEez.Text = value; }
}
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
    /// Replaces all items. A non-empty list selects the first item, raising SelectedIndexChanged;
    /// an empty list leaves nothing selected.
    /// </summary>
    public List<string> LoadIcesAres
    {
        set
        {
            cbIcesArea.SuspendLayout();
            cbIcesArea.Items.Clear();
            foreach (var s in value)
            {
                cbIcesArea.Items.Add(s.ToString());
            }

            if (cbIcesArea.Items.Count < 1)
                { }
            else
                cbIcesArea.SelectedIndex = 0;

            cbIcesArea.ResumeLayout();
        }
    }
    /// <summary>
    /// Unlike LoadIcesAres, this leaves no item selected.
    /// </summary>
    public List<string> LoadEez
    {
        set
        {
            cbEez.Items.Clear();
            foreach (var s in value)
            {
                cbEez.Items.Add(s.ToString());
            }
        }
    }
    public List<string> LoadN2000
    {
        set
        {
            cbN2000Area.Items.Clear();
            foreach (var s in value)
            {
                cbN2000Area.Items.Add(s.ToString());
            }
        }
    }
    /// <summary>
    /// Disabling also clears the text, so Depth cannot return a value from a field that is now off.
    /// </summary>
    public bool txDepthEnable
    {
        get { return txDepth.Enabled; }
        set
        {
            txDepth.Enabled = value;
            if (!txDepth.Enabled)
                txDepth.Text = "";
        }
    }
    public bool N2000Enable
    {
        set { cbN2000Area.Enabled = value; }
    }
    public Control NextControl
    {
        set { _NextControl = value; }
    }
    public Color FocusColor
    {
        set { _txFocusColor = value; }
    }
    public Color ErrorColor
    {
        set { _ErrorColor = value; }
    }
#endregion

#region Public rutiner

/// <summary>
/// The background is read after InitializeComponent, so _RemembertxBackColor is the designer
/// default of txDepth.
/// </summary>
public ucArea2()
    {
        InitializeComponent();

        _RemembertxBackColor = txDepth.BackColor;

        cbIcesArea.GotFocus += cb_GotFocus;
        cbEez.GotFocus += cb_GotFocus;
        cbN2000Area.GotFocus += cb_GotFocus;

        txDepth.GotFocus += tx_GotFocus;

        cbIcesArea.LostFocus += cb_LostFocus;
        cbEez.LostFocus += cb_LostFocus;
        cbN2000Area.LostFocus += cb_LostFocus;

        txDepth.LostFocus += tx_LostFocus;
        }

    private void ucArea2_Load(object sender, EventArgs e)
    {
    }
    public void SetFocusToFirst()
    {
        FormSupport.Dp($"SetFocusToFirst()");
        cbIcesArea.Focus();
    }
    /// <summary>
    /// Owner-draw handler for all three combos. Index -1 (no item) draws nothing; the highlighted
    /// item gets the focus colour, and others get the remembered background.
    /// </summary>
    private void ComboBoxDrawItem(object sender, DrawItemEventArgs e)
    {
        if (e.Index > -1)
        {
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            ComboBox cbox = (ComboBox) sender;
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                e.Graphics.FillRectangle(new SolidBrush(FormSupport.txFocusColor), e.Bounds);
            }
            else
            {
                e.Graphics.FillRectangle(new SolidBrush(_RemembertxBackColor), e.Bounds);
            }

            e.Graphics.DrawString(cbox.Items[e.Index].ToString(), e.Font,
                new SolidBrush(System.Drawing.SystemColors.WindowText), new System.Drawing.Point(e.Bounds.X, e.Bounds.Y));
        }

    }
    /// <summary>
    /// Entering cbEez first checks that the code in cbIcesArea is in SelectedAreas. If it is not,
    /// the code text is cleared and focus goes back, so an EEZ cannot be edited without a valid
    /// code; OnEezGotFocus fires only when the check passes.
    /// </summary>
    private void cb_GotFocus(object sender, EventArgs e)
    {
        Control co = sender as Control;
        co.BackColor = _txFocusColor;
        FormSupport.Dp("cb_GotFocus " + co.Name);
        switch (co.Name)
        {
            case "cbIcesArea":
            if (OnFarvandGotFocus != null)
                    OnFarvandGotFocus(this, null);

                break;

            case "cbEez":
            string fc = FormSupport.GetCodeFromCodeDescription(cbIcesArea.Text);
            Farvande FoundWater = new Farvande();
            FoundWater = SelectedAreas.Where(x => x.Kode == fc).FirstOrDefault();
            if (FoundWater == null)
            {
                FormSupport.Dp($"cb_GotFocus - IKKE FUNDET");
                cbEez.BackColor = _RemembertxBackColor;
                cbIcesArea.Text = "";
                cbIcesArea.Focus();
                break;
            }

            if (OnEezGotFocus != null)
                OnEezGotFocus(this, null);

            break;

            default:
                break;
        }
    }
    /// <summary>
    /// Leaving cbIcesArea disables cbN2000Area and then reloads the EEZ list from the code, which
    /// can enable the N2000 list again. Empty text gets the error colour but still raises
    /// OnFarvandLostFocus.
    /// </summary>
    private void cb_LostFocus(object sender, EventArgs e)
    {

        Control co = sender as Control;
        co.BackColor = _RemembertxBackColor;
        FormSupport.Dp("cb_LostFocus " + co.Name);
        switch (co.Name)
        {
            case "cbIcesArea":
            FormSupport.Dp("cbIcesArea");
            cbIcesArea.BackColor = _RemembertxBackColor;
            cbN2000Area.Enabled = false;
            if (cbIcesArea.Text != "")
            {
                FormSupport.Dp("!=''");
                string s = FormSupport.GetCodeFromCodeDescription(cbIcesArea.Text);

                LoadEezFromIcesAreas(s);
            }
            else
            {
                cbIcesArea.BackColor = _ErrorColor;
                FormSupport.Dp($"Den er tom");
            }
            if (OnFarvandLostFocus != null)
                OnFarvandLostFocus(this, null);

            break;

            case "cbEez":
            if (cbEez.Text.Trim() == "")
            {
                cbEez.BackColor = _ErrorColor;
            }
            break;

            default:
            break;
        }
    }

    /// <summary>
    /// First checks that the code is among the currently offered SelectedAreas; an unknown code
    /// clears cbIcesArea and returns focus to it. It then reads the AllAreas record, whose Type
    /// decides whether N2000 entries apply.
    /// </summary>
    public void LoadEezFromIcesAreas(string Water)
    {
        Farvande SelectedWater = new Farvande();
        SelectedWater = SelectedAreas.Where(x => x.Kode == Water).FirstOrDefault();
        if (SelectedWater == null)
        {
            FormSupport.Dp($"IKKE FUNDET");
            cbIcesArea.Text = "";
            cbIcesArea.Focus();
        }
        else
        {
            FormSupport.Dp($"!!! FUNDET !!!");
            SelectedWater = AllAreas.Where(x => x.Kode == Water).FirstOrDefault();
            if (SelectedWater != null)
            {
                // For "MUSLING" areas the N2000 list starts with a blank entry, so no area can be
                // chosen. It is enabled only when at least one matching entry exists; other types
                // leave the N2000 items unchanged.
                if (SelectedWater.Type == "MUSLING")
                {
                    cbN2000Area.Items.Clear();
                    cbN2000Area.Items.Add("");
                    var xx = new List<FarvandMuslingN2000>();
                    xx = AllMuslingN2000s.Where(x => x.MFarvand == SelectedWater.Kode).ToList();
                    if (xx.Count > 0)
                    {
                        foreach (var item in xx)
                        {
                            cbN2000Area.Items.Add(item.N2000);
                        }

                        cbN2000Area.Enabled = true;
                    }
                }
                
                var WNations = new List<FarvandNation>();
                var SEez = new EEZ();
                SelectedEez.Clear();
                cbEez.Items.Clear();
                // EEZs follow the order of the area's nation rows, and nations with no AllEez
                // entry are skipped.
                WNations = AllWaterNations.Where(x => x.Farvand == SelectedWater.Kode).Distinct().ToList();
                if (WNations != null)
                {
                    foreach (var SelectedNation in WNations)
                    {
                        SEez = AllEez.Where(x => x.Kode == SelectedNation.Nation).FirstOrDefault();
                        if (SEez != null)
                            SelectedEez.Add(SEez);
                    }
                    if (SelectedEez != null)
                    {
                        foreach (var eez in SelectedEez)
                        {
                            var S = FormSupport.CodeDescriptionFormatter(eez.Kode, eez.Beskrivelse);
                            cbEez.Items.Add(S);
                        }

                        // With exactly one EEZ it is selected automatically. This fires
                        // cbEez_SelectedIndexChanged, so the depth rule runs at once.
                        if (cbEez.Items.Count == 1)
                            cbEez.SelectedIndex = 0;
                    }
                }
            }
            else
                cbIcesArea.BackColor = _ErrorColor;
        }
    }

    /// <summary>
    /// Upper-cases each typed character, so typed codes match the upper-case checks.
    /// </summary>
    private void cb_KeyPress(object sender, KeyPressEventArgs e)
    {
        var Regex = e.KeyChar.ToString().ToUpper();
        e.KeyChar = Convert.ToChar(Regex);
    }
    /// <summary>
    /// Puts the caret at the end of the existing text, with nothing selected.
    /// </summary>
    private void tx_GotFocus(object sender, EventArgs e)
    {
        TextBox tx = sender as TextBox;
        tx.BackColor = _txFocusColor;
        tx.SelectionStart = tx.TextLength;
        tx.SelectionLength = 0;

    }
    private void tx_LostFocus(object sender, EventArgs e)
    {
        TextBox tx = sender as TextBox;
        tx.BackColor = _RemembertxBackColor;
    }
    /// <summary>
    /// F1 is left unhandled here; tx_KeyUp raises OnF1Clicked.
    /// </summary>
    private void tx_KeyDown(object sender, KeyEventArgs e)
    {
        switch (e.KeyCode)
        {
            case Keys.F1:
                e.Handled = false;
                e.SuppressKeyPress = false;
                return;
        }
    }
    /// <summary>
    /// Only digits and control keys such as Backspace reach txDepth. With MaxLength 5, typing "12a"
    /// leaves "12".
    /// </summary>
    private void tx_KeyPress(object sender, KeyPressEventArgs e)
    {
        if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
        {
            e.KeyChar = (char)0;
            e.Handled = true;
        }
    }
    /// <summary>
    /// Shared by all four input controls, so tx is null for the combos and sender is used instead.
    /// Enter advances focus, Tab is swallowed, and F1 and Escape become events.
    /// </summary>
    private void tx_KeyUp(object sender, KeyEventArgs e)
    {
        TextBox tx = sender as TextBox;
        string s = Keys.Left.ToString() + "|" + Keys.Right.ToString() + "|" + Keys.Home.ToString() + "|" +
                   Keys.End.ToString() + "|" + Keys.ShiftKey.ToString() + "|" + Keys.Control.ToString() + "|" +
                   Keys.Alt.ToString() + "|" + Keys.Tab.ToString();
        FormSupport.Dp($"{e.KeyCode}");
        switch (e.KeyCode)
        {
            case Keys.Enter:
                e.Handled = true;
                e.SuppressKeyPress = true;
                SetFocusToNext(sender as Control);
                break;

            case Keys.Tab:
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;

            case Keys.F1:
                e.Handled = true;
                e.SuppressKeyPress = true;
                if (OnF1Clicked != null)
                    OnF1Clicked(this, null);
                break;

            case Keys.Escape:
                e.Handled = true;
                e.SuppressKeyPress = true;
                if (OnEscClicked != null)
                    OnEscClicked(this, null);
                break;

            default:
                break;
        }

    }
    /// <summary>
    /// Order follows TabIndex: cbIcesArea, cbEez, txDepth, cbN2000Area. SelectNextControl skips
    /// disabled controls. From cbEez, focus leaves the control only when both later fields are
    /// disabled.
    /// </summary>
    private void SetFocusToNext(Control ctl)
    {
        switch (ctl.Name)
        {
            case "cbIcesArea":
                base.SelectNextControl(ctl, true, true, true, true);
                break;
            case "cbEez":
                if (txDepth.Enabled == false && cbN2000Area.Enabled == false)
                {
                    if (_NextControl != null)
                        _NextControl.Focus();
                }
                else
                    base.SelectNextControl(ctl, true, true, true, true);
                break;

            case "txDepth":
                if (cbN2000Area.Enabled)
                {
                    base.SelectNextControl(ctl, true, true, true, true);
                }
                else
                {
                    if (_NextControl != null)
                        _NextControl.Focus();
                }
                break;

            case "cbN2000Area":
                if (_NextControl != null)
                    _NextControl.Focus();
                break;
        }
    }

    /// <summary>
    /// Any change of area clears the EEZ text, so an EEZ chosen for another area is not kept. The
    /// resulting TextChanged does nothing, because the length is 0, not 3.
    /// </summary>
    public void cbIcesArea_SelectedIndexChanged(object sender, EventArgs e)
    {
        cbEez.Text = "";
        if (OnFarvandSelectedIndexChanged != null)
            OnFarvandSelectedIndexChanged(this, null);
    }
    private void cbEez_SelectedIndexChanged(object sender, EventArgs e)
    {
        FormSupport.Dp("cbEez_SelectedIndexChanged");
        txDepth.Enabled = false;
        cbEez_HandleChanges();

        if (OnEezSelectedIndexChanged != null)
            OnEezSelectedIndexChanged(this, null);
    }

    /// <summary>
    /// txDepth is reset each time and enabled only when the area/EEZ pair exists in AllWaterNations
    /// and that EEZ has ReqDybde 1. A missing pair or blank text gets the error colour.
    /// </summary>
    private void cbEez_HandleChanges()
    {

        txDepth.Enabled = false;
        txDepth.Text = "";
        FormSupport.Dp("cbEez_HandleChanges()");
        if (cbEez.Text.Trim() != "")
        {
            string Eez = FormSupport.GetCodeFromCodeDescription(cbEez.Text);
            string Water = FormSupport.GetCodeFromCodeDescription(cbIcesArea.Text);
            FarvandNation WN = new FarvandNation();
            WN = AllWaterNations.Where(x => x.Farvand == Water && x.Nation == Eez).FirstOrDefault();
            if (WN != null)
            {
                // This local SelectedEez hides the field of the same name; the field is not
                // changed here.
                EEZ SelectedEez = new EEZ();
                SelectedEez = AllEez.Where(x => x.Kode == Eez).FirstOrDefault();
                if (SelectedEez != null)
                {
                    if (SelectedEez.ReqDybde == 1)
                    {
                        txDepth.Enabled = true;
                    }
                }
            }
            else
            {
                cbEez.BackColor = _ErrorColor;
            }
        }
        else
            cbEez.BackColor = _ErrorColor;
    }
    /// <summary>
    /// Runs only at exactly three characters, which MaxLength 3 makes the longest code that can be
    /// typed.
    /// </summary>
    private void cbEez_TextChanged(object sender, EventArgs e)
    {
        if (cbEez.Text.Length == 3)
        {
            FormSupport.Dp("cbEez_TextChanged");
            txDepth.Enabled = false;
            cbEez_HandleChanges();
        }
    }
    /// <summary>
    /// Sends Home to the focused control after a drop-down pick, so the start of a long item is in
    /// view.
    /// </summary>
    private void cb_SelectionChangeCommitted(object sender, EventArgs e)
    {
        Control ctl = sender as Control;
        FormSupport.Dp("cb_SelectionChangeCommitted " + ctl.Name);
        SendKeys.Send("{HOME}");
    }

    /// <summary>
    /// Order matters: SetIcesSquare rebuilds the items, the code is matched against them, and only
    /// then can LoadEezFromIcesAreas validate it and fill cbEez for the EEZ match.
    /// </summary>
    public void SetData(string IcesKvadrat, string FvdKode, string NationKode, string Dybde, string N2000Kode)
    {
        _IcesSquare = IcesKvadrat;
        
        SetIcesSquare = _IcesSquare;

        foreach (var item in cbIcesArea.Items)
        {
            if (item.ToString().Substring(0,FvdKode.Length) == FvdKode)
            {
                cbIcesArea.Text = item.ToString();
                break;    
            }
        }
        // If no item starts with FvdKode, the raw code is used. LoadEezFromIcesAreas then clears
        // it again if it is not in SelectedAreas.
        if (cbIcesArea.Text == "")
            IcesArea = FvdKode;
        
        LoadEezFromIcesAreas(FvdKode);

        foreach (var item in cbEez.Items)
        {
            if (item.ToString().Substring(0, NationKode.Length) == NationKode)
            {
                cbEez.Text = item.ToString();
                break;
            }
        }
            
        if (cbEez.Text == "")
            Eez = NationKode;

        // A depth of "0" or "" leaves txDepth as it is.
        if (Dybde != "" && Dybde != "0")
            txDepth.Text = Dybde;

        if (N2000Kode != "")
        {
            // cbN2000Area is a DropDownList, so setting Text selects a matching item only when one
            // exists.
            cbN2000Area.Text = N2000Kode;
        }
    }
#endregion    
}
