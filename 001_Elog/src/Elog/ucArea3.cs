/*
 * Lets the user pick a sea area for an ICES square, then an economic zone for that area, and enter
 * fishing and bottom depths and a Natura2000 area where these apply. The caller first loads the
 * reference lists through the LoadData setters and then sets the square, either with SetIcesSquare
 * or SetData. The area list is filtered to the square, the zone list to the chosen area, and the
 * depth boxes and the Natura2000 list are enabled only when the chosen area and zone call for
 * them. Focus moves through the fields in that order on Enter. The parent form is told when focus
 * enters or leaves the control as a whole.
 */
using Elog;
using Elog.Classes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Elog
{
    public partial class ucArea3 : UserControl
    {
        /// <summary>
        /// Every event is raised with this control as sender and null event args, and only when a
        /// handler is attached.
        /// </summary>
        public event EventHandler OnF1Clicked;
        public event EventHandler OnEscClicked;
        public event EventHandler OnFarvandGotFocus;
        public event EventHandler OnFarvandLostFocus;
        public event EventHandler OnFarvandSelectedIndexChanged;
        public event EventHandler OnEezGotFocus;
        public event EventHandler OnEezLostFocus;
        public event EventHandler OnEezSelectedIndexChanged;
        public event EventHandler ControlGotFocus;
        public event EventHandler ControlLostFocus;
        /// <summary>
        /// Captured from the fishing-depth box in the constructor and used as the normal background
        /// to restore on lost focus and to paint unselected list items.
        /// </summary>
        Color _RemembertxBackColor = new Color();
        Color _txFocusColor = Color.PowderBlue;
        /// <summary>
        /// Holds the default Color value until the ErrorColor setter is used.
        /// </summary>
        Color _ErrorColor = new Color(); 
        /// <summary>
        /// Receives focus when Enter leaves the last enabled field; when it is null, focus stays in
        /// this control.
        /// </summary>
        Control _NextControl;
        String _IcesSquare;
        private List<FarvandICES> AllWaterIces;
        private List<Farvande> AllAreas;
        private List<Farvande> MyAreas;
        private List<EEZ> AllEez;
        private List<EEZ> MyEez;
        private List<FarvandNation> AllWaterNations;
        /// <summary>
        /// Areas valid for the current ICES square. The zone box and LoadEezFromIcesAreas accept an
        /// area code only if it is found here.
        /// </summary>
        private List<Farvande> SelectedAreas = new List<Farvande>();
        private List<EEZ> SelectedEez = new List<EEZ>();
        private List<FarvandMuslingN2000> AllMuslingN2000s;
        /// <summary>
        /// True while focus is outside this control, so ControlGotFocus fires once on entry.
        /// SetFocusToNext sets it back when focus is handed to _NextControl.
        /// </summary>
        private bool JustOneGotFocus = true;


        /// <summary>
        /// The LoadData setters only store references. AllWaterIces and AllAreas must be set before
        /// SetIcesSquare or SetData, and the nation, zone and Natura2000 lists before an area is
        /// chosen, because those methods query them directly.
        /// </summary>
        public List<FarvandICES> LoadDataWaterIces  { set { AllWaterIces = value; } }
        public List<Farvande> LoadDataAllAreas      { set { AllAreas = value; } }
        public List<Farvande> LoadDataMyAreas       { set { MyAreas = value; } }

        /// <summary>
        /// Setting the square rebuilds the area list. Null is ignored, and the value is upper-cased
        /// so that "39f5" matches the code "39F5".
        /// </summary>
        public string SetIcesSquare {
            get { return _IcesSquare; }
            set {
                if (value == null) return;
                if (value == null) return;
                _IcesSquare = value.ToString().ToUpper();
                bool AddAll = false;

                AddAll = true;
                if (!AddAll) {
                    if ( MyAreas == null || MyAreas.Count() == 0 ) AddAll = true;
                }

                if (AddAll) {
                    var IcesWaters = new List<FarvandICES>();
                        // ICES-to-area links for this square are joined to AllAreas on area code,
                        // sorted by Sortering, and DistinctBy keeps the first, lowest-sorted, row
                        // for each code.
                        IcesWaters = AllWaterIces.Where(x => x.IcesKode ==  _IcesSquare).ToList();

                    var Selected = IcesWaters.Join(AllAreas,
                                                 fvi => fvi.Farvand,
                                                 fv => fv.Kode,
                                                 (fvi, fv) => new { fvi.Id, fv.Kode, fv.Navn, fv.Type, fv.Sortering })
                                           .OrderBy(x => x.Sortering)
                                           .DistinctBy(x => x.Kode)
                                           .ToList();

                    if (Selected != null) {
                        var src = new List<string>();
                        // SelectedAreas is filled before LoadIcesAres is set, because that setter
                        // selects the first item and calls LoadEezFromIcesAreas, which looks the
                        // code up in SelectedAreas.
                        SelectedAreas.Clear();
                        foreach (var itm in Selected) {
                            // Each display string is built by FormSupport.CodeDescriptionFormatter
                            // from the code and name. The matching Farvande goes into
                            // SelectedAreas at the same index.
                            src.Add(FormSupport.CodeDescriptionFormatter(itm.Kode, itm.Navn));
                            Farvande f = new Farvande();
                            f.Id = itm.Id;
                            f.Kode = itm.Kode;
                            f.Navn = itm.Navn;
                            f.Type = itm.Type;
                            f.Sortering = itm.Sortering;
                            SelectedAreas.Add(f);
                        }
                        LoadIcesAres = src;
                    }
                }
                else {
                    var src = new List<string>();
                    foreach (var itm in MyAreas)
                        src.Add(FormSupport.CodeDescriptionFormatter(itm.Kode, itm.Navn));
                    LoadIcesAres = src;
                    SelectedAreas = MyAreas;
                }
            }
        }
        public List<EEZ> LoadDataAllEez             { set { AllEez = value; } }
        public List<EEZ> LoadDataMyEez              { set { MyEez = value; } }
        public List<FarvandNation> LoadDataAllWaterNations { set { AllWaterNations = value; } }        
        public List<FarvandMuslingN2000> LoadDataAllMuslingN2000  { set { AllMuslingN2000s = value; } }
        public string IcesArea  {
            set { cbIcesArea.Text = value;  }
            get { return cbIcesArea.Text; }
        }
        /// <summary>
        /// Returns true only for non-blank text without " - " whose upper-cased form prefixes a
        /// list item. FindString matches the start of an item, so a bare code typed by the user is
        /// accepted. A miss paints the error color, while blank text or text containing " - "
        /// returns false and keeps the focus color.
        /// </summary>
        public bool TestIcesArea() {
            bool retVal = false;
            string csTekst = "";
            cbIcesArea.BackColor = FormSupport.txFocusColor;
            if ( cbIcesArea.Text.Trim() != "")  {
                if (cbIcesArea.Text.IndexOf(" - ") == -1 ) {
                csTekst = cbIcesArea.Text.Trim().ToUpper();
                cbIcesArea.Text = csTekst;
                    int index = cbIcesArea.FindString(csTekst);                               // Find i Farvande
                    if (index > -1) retVal = true;
                    else {
                        cbIcesArea.BackColor = FormSupport.txErrorColor;
                    }
                }
            }
            return retVal;
        }
        /// <summary>
        /// Same check as TestIcesArea, applied to the zone box.
        /// </summary>
        public bool TestEec() {
            bool retVal = false;
            string csTekst = "";
            cbEez.BackColor = FormSupport.txFocusColor;
            if (cbEez.Text.Trim() != "") {
                if (cbEez.Text.IndexOf(" - ") == -1) {
                    csTekst = cbEez.Text.Trim().ToUpper();
                    cbEez.Text = csTekst;
                    int index = cbEez.FindString(csTekst);
                    if (index > -1) retVal = true;
                    else {
                        cbEez.BackColor = FormSupport.txErrorColor;
                    }
                }
            }
            return retVal; 
        }
        public string Eez                           {
            get { return cbEez.Text;  }
            set { cbEez.Text = value; }
        }
        public string FishingDepth {
            // A null value throws here, because ToString is called on it.
            set {   txFishingDepth.Text = value.ToString(); }
            get { return txFishingDepth.Text; }
        }
        public string BottomDepth {
            set { txBottomDepth.Text = value.ToString(); }
            get { return txBottomDepth.Text; }
        }
        public string N2000 {
            set { cbN2000Area.Text =value; }
            get { return cbN2000Area.Text; }           
        }

        /// <summary>
        /// Replaces the area items and selects the first one, which raises
        /// cbIcesArea_SelectedIndexChanged and clears the dependent fields. The zone list is then
        /// reloaded for that area. On an empty list nothing is selected and the zone list is left
        /// as it was.
        /// </summary>
        public List<string> LoadIcesAres {
            set {
                this.cbIcesArea.SuspendLayout();
                cbIcesArea.Items.Clear();                
                foreach (string s in value ) {
                    cbIcesArea.Items.Add(s.ToString());
                }
                if (cbIcesArea.Items.Count >= 1) {
                    cbIcesArea.SelectedIndex = 0;
                    string csTekst = FormSupport.GetCodeFromCodeDescription(cbIcesArea.Text);
                    LoadEezFromIcesAreas(csTekst);
                }
                this.cbIcesArea.ResumeLayout();
            }
        }
        /// <summary>
        /// Only replaces the zone items. Nothing is selected and no dependent field is updated.
        /// </summary>
        public List<string> LoadEez {
            set {
                cbEez.Items.Clear();
                foreach (var s in value) {
                    cbEez.Items.Add(s.ToString());
                }
            }
        }
        public List<string> LoadN2000 {
            set {
                cbN2000Area.Items.Clear();
                foreach (var s in value) {
                    cbN2000Area.Items.Add(s.ToString());
                }
            }
        }

        /// <summary>
        /// Disabling also clears the text, so a hidden depth is never read back through
        /// FishingDepth.
        /// </summary>
        public bool FishingDepthEnabled {
            get { return txFishingDepth.Enabled; }
            set {   
                txFishingDepth.Enabled = value;
                if (txFishingDepth.Enabled) return;
                txFishingDepth.Text = "";
            }
        }
        public bool BottomDepthEnabled {
            get { return txBottomDepth.Enabled; }
            set {
                txBottomDepth.Enabled = value;
                if (txBottomDepth.Enabled) return;
                txBottomDepth.Text = "";
            }
        }
        public bool N2000Enable {
            get { return cbN2000Area.Enabled; }
            set {
                cbN2000Area.Enabled = value;
            }
        }

        public Control NextControl  { set { _NextControl = value; } }
        public Color FocusColor     { set { _txFocusColor = value; } }
        public Color ErrorColor     { set { _ErrorColor = value; } }
        

        /// <summary>
        /// Focus handlers are wired here rather than in the designer. The remembered background is
        /// read after InitializeComponent, so it is the text box's designed color.
        /// </summary>
        public ucArea3() {
            InitializeComponent();
            this._RemembertxBackColor = this.txFishingDepth.BackColor;
            this.cbIcesArea.GotFocus += new System.EventHandler(cb_GotFocus);            
            this.cbEez.GotFocus += new System.EventHandler(cb_GotFocus);                       
            this.cbN2000Area.GotFocus += new System.EventHandler(cb_GotFocus);
            this.txFishingDepth.GotFocus += new System.EventHandler(tx_GotFocus);
            this.txBottomDepth.GotFocus += new System.EventHandler(tx_GotFocus);

            this.cbIcesArea.LostFocus += new System.EventHandler(cb_LostFocus);            
            this.cbEez.LostFocus += new System.EventHandler(cb_LostFocus);            
            this.cbN2000Area.LostFocus += new System.EventHandler(cb_LostFocus);
            this.txFishingDepth.LostFocus += new System.EventHandler(tx_LostFocus);
            this.txBottomDepth.LostFocus += new System.EventHandler(tx_LostFocus);            
        }
             
        private void ucArea3_Load(object sender, EventArgs e) {
        }

        /// <summary>
        /// Writes a trace line through FormSupport.Dp before focusing the area box.
        /// </summary>
        public void SetFocusToFirst() {
            FormSupport.Dp("SetFocusToFirst()");
            cbIcesArea.Focus();
        }

        /// <summary>
        /// Order matters here: the square rebuilds the area list first, and setting the area text
        /// can raise SelectedIndexChanged, which clears the zone and depths. So the zone is filled
        /// only after the area, and the depths last. The first area item whose text starts with
        /// FvdKode is chosen; if the box is still empty, the bare code is written.
        /// </summary>
        public void SetData(string IcesKvadrat, string FvdKode, string NationKode, string FiskeDybde, string BundDybde, string N2000Kode) {
            this._IcesSquare = IcesKvadrat;
            this.SetIcesSquare = this._IcesSquare;
            foreach (var itm in cbIcesArea.Items) {
                if (itm.ToString().Substring(0, FvdKode.Length) == FvdKode) {
                    cbIcesArea.Text = itm.ToString();
                    break;
                }
            }
            if (cbIcesArea.Text == "") IcesArea = FvdKode;

            // Reloads zones for the given code even when it was not found among the items, so an
            // unknown code clears the area box and moves focus back to it.
            this.LoadEezFromIcesAreas(FvdKode);
            foreach (var itm in cbEez.Items) {
                if (itm.ToString().Substring(0, NationKode.Length) == NationKode) {
                    cbEez.Text = itm.ToString();
                    break;
                }
            }
            if (cbEez.Text == "") Eez = NationKode;

            // An empty or "0" depth leaves the box untouched, so a stored zero shows as blank.
            if (FiskeDybde != "" && FiskeDybde != "0") txFishingDepth.Text = FiskeDybde;
            if (BundDybde != "" && BundDybde != "0") txBottomDepth.Text = BundDybde;
            if (N2000Kode != "") cbN2000Area.Text = N2000Kode;
        }

        #region FrameStuf
        /// <summary>
        /// Owner-draw painter for all three combo boxes. Index -1, the edit part with no item, is
        /// skipped. The highlight uses FormSupport.txFocusColor and not the FocusColor property,
        /// and the text is drawn at the item's top-left corner.
        /// </summary>
        private void ComboBoxDrawItem(object sender, DrawItemEventArgs e) {
            if (e.Index > -1) {
                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                ComboBox combo = (ComboBox)sender;
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected) {
                    e.Graphics.FillRectangle(new SolidBrush(FormSupport.txFocusColor), e.Bounds);
                }
                else {
                    e.Graphics.FillRectangle(new SolidBrush(_RemembertxBackColor), e.Bounds);
                }
                e.Graphics.DrawString(combo.Items[e.Index].ToString(), e.Font, new SolidBrush(SystemColors.WindowText), new Point(e.Bounds.X, e.Bounds.Y));
            }
        }

        #endregion FrameStuf

        #region ComboBox
        /// <summary>
        /// Paints the focus color and raises ControlGotFocus once per visit to the control.
        /// Entering the zone box first checks that the area code is in SelectedAreas. If it is not,
        /// the area text is cleared and focus is sent back, so a zone can't be picked without a
        /// valid area.
        /// </summary>
        private void cb_GotFocus(object sender, EventArgs e) {
            Control ctl = sender as Control;
            ctl.BackColor = _txFocusColor;
            FormSupport.Dp("cb_GotFocus " + ctl.Name);

            if (JustOneGotFocus) {
                if (ControlGotFocus != null) {
                    this.ControlGotFocus(this, null);
                }
                JustOneGotFocus = false;
            }
            switch (ctl.Name) {
                case "cbIcesArea":
                    if (OnFarvandGotFocus != null) OnFarvandGotFocus(this, null);
                    break;
                case "cbEez":
                    string Water = FormSupport.GetCodeFromCodeDescription(cbIcesArea.Text);
                    Farvande Area = new Farvande();
                    Area = SelectedAreas.Where(x => x.Kode == Water).FirstOrDefault();
                    if (Area == null) {
                        FormSupport.Dp("cb_GotFocus - IKKE FUNDET");
                        cbEez.BackColor = _RemembertxBackColor;
                        cbIcesArea.Text = "";
                        cbIcesArea.Focus();
                    }
                    else {
                        if (OnEezGotFocus != null) OnEezGotFocus(this, null);
                    }
                    break;
            }
        }
        /// <summary>
        /// Runs the area box's got-focus and lost-focus handlers without moving focus. The Farvand
        /// focus events fire, and the zone and Natura2000 lists are reloaded from the current area
        /// text.
        /// </summary>
        public void activateIcesArea() {
            cb_GotFocus(cbIcesArea, new EventArgs());
            cb_LostFocus(cbIcesArea, new EventArgs());
        }
        /// <summary>
        /// On leaving the area box the Natura2000 box is disabled first. LoadEezFromIcesAreas
        /// enables it again only for a mussel area with entries. An empty area or zone box is
        /// marked with the error color after the normal color is restored.
        /// </summary>
        private void cb_LostFocus(object sender, EventArgs e) {
            Control ctl = sender as Control;
            ctl.BackColor = _RemembertxBackColor;
            FormSupport.Dp("cb_LostFocus " + ctl.Name);            
            switch (ctl.Name) {
                case "cbIcesArea": {
                        FormSupport.Dp("cbIcesArea");
                        cbIcesArea.BackColor = _RemembertxBackColor;
                        cbN2000Area.Enabled = false;

                        if (cbIcesArea.Text != "") {
                            FormSupport.Dp("!=''");
                            string cs = FormSupport.GetCodeFromCodeDescription(cbIcesArea.Text);
                            this.LoadEezFromIcesAreas(cs);                    //Hent Nation for farvand
                        }
                        else {
                            cbIcesArea.BackColor = _ErrorColor;
                            FormSupport.Dp("Den er tom");
                        }
                        if (OnFarvandLostFocus != null) OnFarvandLostFocus(this, null);
                    }
                break;
                case "cbEez":
                    if (cbEez.Text.Trim() == "") {
                        cbEez.BackColor = _ErrorColor;
                    }
                break;                
            }

        }
        #endregion ComboBox

        /// <summary>
        /// Two lookups are made. The code must be in SelectedAreas (valid for this square), or the
        /// area box is cleared and focused. The full record is then taken from AllAreas. Its Type
        /// decides the Natura2000 list, and AllWaterNations supplies the zones, each kept only if
        /// its code is in AllEez.
        /// </summary>
        public void LoadEezFromIcesAreas(string Water) {
            Farvande SelectedWater = new Farvande();
            SelectedWater = SelectedAreas.Where(x => x.Kode == Water).FirstOrDefault();
            if (SelectedWater == null) {
                FormSupport.Dp("IKKE FUNDET");
                cbIcesArea.Text = "";
                cbIcesArea.Focus();
            }
            else {
                FormSupport.Dp("!!! FUNDET !!!");

                SelectedWater = AllAreas.Where(x => x.Kode == Water).FirstOrDefault();
                if (SelectedWater != null) {
                    cbN2000Area.Items.Clear();
                    // Mussel areas get a blank first Natura2000 entry and then their codes. The
                    // box is enabled only when at least one code exists, so an area without codes
                    // offers only the blank entry and stays disabled.
                    if (SelectedWater.Type == "MUSLING") {                                      // Muslingefarvand har N2000 priotet
                        cbN2000Area.Items.Add("");                                              // Tomme msuligefarvand kan forkomme
                        var tmpN2000s = new List<FarvandMuslingN2000>();   // Find alle N2000
                        tmpN2000s = AllMuslingN2000s.Where(x => x.MFarvand == SelectedWater.Kode).ToList();
                        if (tmpN2000s.Count > 0) {
                            foreach (FarvandMuslingN2000 n2000 in tmpN2000s) {
                                cbN2000Area.Items.Add(n2000.N2000);
                            }
                            cbN2000Area.Enabled = true;
                        }
                    }
                    List<FarvandNation> ListFarvandNation = new List<FarvandNation>();          // Indholder nationer og hvilke farvande der hører til
                    EEZ Nation = new EEZ();
                    SelectedEez.Clear();
                    cbEez.Items.Clear();
                    // Distinct uses the default equality of FarvandNation, and the zones keep the
                    // order in which the links appear.
                    ListFarvandNation = AllWaterNations.Where(x => x.Farvand == SelectedWater.Kode).Distinct().ToList();        
                    if (ListFarvandNation != null) {
                        foreach (var SelectedNation in ListFarvandNation) {                     // Gå alle farvande der hører til nationen i igennem
                            Nation = AllEez.Where(x => x.Kode == SelectedNation.Nation).FirstOrDefault();     // Find beskrivelse på nationen
                            if (Nation != null) SelectedEez.Add(Nation);
                        }
                        if (SelectedEez != null) {                                          // Sidste Farvande
                            foreach (EEZ eez in SelectedEez) {
                                string cs = FormSupport.CodeDescriptionFormatter(eez.Kode, eez.Beskrivelse);
                                cbEez.Items.Add(cs);
                            }
                            // Selecting the first zone raises cbEez_SelectedIndexChanged, which
                            // re-evaluates whether depths are required.
                            if (cbEez.Items.Count >= 1) {
                                cbEez.SelectedIndex = 0;
                            }
                        }
                    }
                }
                else {
                    cbIcesArea.BackColor = _ErrorColor;     
                }                
            }
        }

        /// <summary>
        /// Upper-cases each typed character in the area and zone boxes so that typed codes match
        /// the list items.
        /// </summary>
        private void cb_KeyPress(object sender, KeyPressEventArgs e) {
            string cs = e.KeyChar.ToString().ToUpper();
            e.KeyChar = Convert.ToChar(cs);
        }

        #region TextBox

        private void tx_GotFocus(object sender, EventArgs e) {
            TextBox txt = sender as TextBox;
            txt.BackColor = _txFocusColor;
            txt.SelectionStart = txt.TextLength;
            txt.SelectionLength = 0;
            if (JustOneGotFocus) {
                if (ControlGotFocus != null) this.ControlGotFocus(this, null);
                JustOneGotFocus = false;
            }
        }
        private void tx_LostFocus(object sender, EventArgs e) {
            TextBox txt = sender as TextBox;
            txt.BackColor = _RemembertxBackColor;
        }
        /// <summary>
        /// F1 is left unhandled and not suppressed, so it still reaches tx_KeyUp, which raises
        /// OnF1Clicked.
        /// </summary>
        private void tx_KeyDown(object sender, KeyEventArgs e) {                   // F1 på Datafelt
            switch (e.KeyCode) {
                case Keys.F1:
                    e.Handled = false;
                    e.SuppressKeyPress = false;
                    break;
            }
            return;
        }
        /// <summary>
        /// Only digits and control keys such as Backspace get through. With MaxLength 4, a depth
        /// runs from 0 to 9999 when typed.
        /// </summary>
        private void tx_KeyPress(object sender, KeyPressEventArgs e) {
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar)) {
                e.KeyChar = (char)0;
                e.Handled = true;
            }
        }
        /// <summary>
        /// Keys are acted on at key-up. Enter moves to the next field, F1 and Escape are passed to
        /// the parent through events, and Tab is marked handled. This handler is also attached to
        /// the combo boxes in the designer.
        /// </summary>
        private void tx_KeyUp(object sender, KeyEventArgs e) {
            TextBox txt = sender as TextBox;
            string csDisable = Keys.Left.ToString() + "|" + Keys.Right.ToString() + "|" + Keys.Home.ToString() + "|" + Keys.End.ToString() + "|"
                             + Keys.ShiftKey.ToString() + "|" + Keys.Control.ToString() + "|" + Keys.Alt.ToString() + "|" + Keys.Tab.ToString();
            FormSupport.Dp(e.KeyCode.ToString());

            switch (e.KeyCode) {
                case Keys.Tab:
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Enter:
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    SetFocusToNext(sender as Control);
                    break;
                case Keys.F1:
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    if (OnF1Clicked != null) this.OnF1Clicked(this, null);
                    break;
                case Keys.Escape:
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    if (OnEscClicked != null) OnEscClicked(this, null);
                    break;
            }
        }
        #endregion TextBox


        /// <summary>
        /// Field order is area, zone, fishing depth, bottom depth, Natura2000. SelectNextControl
        /// skips disabled boxes, so a zone with no depths but with Natura2000 goes straight there.
        /// When no later field is enabled, ControlLostFocus is raised, _NextControl is focused and
        /// JustOneGotFocus is reset, so the next entry fires ControlGotFocus again.
        /// </summary>
        private void SetFocusToNext(Control ctl) {
            switch (ctl.Name) {
                case "cbIcesArea":
                    this.SelectNextControl(ctl, true, true, true, true);
                    break;
                case "cbEez":
                    // In this branch ControlLostFocus and the reset run even when _NextControl is
                    // null.
                    if (!txFishingDepth.Enabled && !cbN2000Area.Enabled) {
                        if (ControlLostFocus != null) this.ControlLostFocus(this, null);
                        if (_NextControl != null) _NextControl.Focus();
                        JustOneGotFocus = true;
                    }
                    else this.SelectNextControl(ctl, true, true, true, true);
                    break;
                case "txFishingDepth":
                    if (!txBottomDepth.Enabled) { if (cbN2000Area.Enabled) cbN2000Area.Focus();
                        else { if (_NextControl != null) {
                                if (ControlLostFocus != null) this.ControlLostFocus(this, null);
                                    _NextControl.Focus();
                                    JustOneGotFocus = true;
                                }
                        }
                    }
                    else this.SelectNextControl(ctl, true, true, true, true);
                    break;
                case "txBottomDepth":
                    if (!cbN2000Area.Enabled) { if (_NextControl != null) {
                            if (ControlLostFocus != null) this.ControlLostFocus(this, null);
                            _NextControl.Focus();
                            JustOneGotFocus = true;
                        }
                    }
                    else this.SelectNextControl(ctl, true, true, true, true);
                    break;
                case "cbN2000Area":
                    if (_NextControl != null) {
                        if (ControlLostFocus != null) this.ControlLostFocus(this, null);
                        _NextControl.Focus();
                        JustOneGotFocus = true;
                    }
                    break;
            }
        }


        #region ComboBox
        /// <summary>
        /// A new area makes the old zone, depths and Natura2000 value meaningless, so they are
        /// cleared before the parent is told. Clearing the zone text raises cbEez_TextChanged,
        /// which ignores text not three characters long.
        /// </summary>
        public void cbIcesArea_SelectedIndexChanged(object sender, EventArgs e) {
            txBottomDepth.Text = "";
            txFishingDepth.Text = "";
            cbN2000Area.Text = "";
            cbEez.Text = "";
            if (OnFarvandSelectedIndexChanged != null) {
                OnFarvandSelectedIndexChanged(this, null);
            }
        }
        private void cbEez_SelectedIndexChanged(object sender, EventArgs e) {
            FormSupport.Dp("cbEez_SelectedIndexChanged");
            txFishingDepth.Enabled = false;
            cbEez_HandleChanges();
            if (OnEezSelectedIndexChanged != null) {
                OnEezSelectedIndexChanged(this, null);
            }
        }
        /// <summary>
        /// Starts from both depth boxes disabled and empty. They are enabled only when the zone
        /// code and area code pair exists in AllWaterNations and that zone's ReqDybde is 1. A blank
        /// zone, or a pair that is not linked, gets the error color.
        /// </summary>
        private void cbEez_HandleChanges() {
            txFishingDepth.Enabled = false;
            txFishingDepth.Text = "";
            txBottomDepth.Enabled = false;
            txBottomDepth.Text = "";
            FormSupport.Dp("cbEez_HandleChanges()");
            if (cbEez.Text.Trim() != "") {
                // Both codes come from FormSupport.GetCodeFromCodeDescription applied to the
                // display texts, so a bare typed code and a formatted list item are handled the
                // same way.
                string Eez = FormSupport.GetCodeFromCodeDescription(cbEez.Text);
                string Water = FormSupport.GetCodeFromCodeDescription(cbIcesArea.Text);
                FarvandNation FarvandEez = new FarvandNation();
                FarvandEez = AllWaterNations.Where(x => x.Farvand == Water && x.Nation == Eez).FirstOrDefault();
                if (FarvandEez != null) {
                    EEZ EezData = new EEZ();
                    EezData = AllEez.Where(x => x.Kode == Eez).FirstOrDefault();
                    if (EezData != null) {
                        if (EezData.ReqDybde == 1) {
                            txFishingDepth.Enabled = true;
                            txBottomDepth.Enabled = true;
                        }
                    }
                }
                else {
                    cbEez.BackColor = _ErrorColor;
                }
            } else {
                cbEez.BackColor = _ErrorColor;
            }
        }
        /// <summary>
        /// Typing exactly three characters re-evaluates the zone at once, without waiting for a
        /// list selection. With MaxLength 3 this is the longest text the user can type.
        /// </summary>
        private void cbEez_TextChanged(object sender, EventArgs e) {
            if (cbEez.Text.Length == 3) {
               
                FormSupport.Dp("cbEez_TextChanged");
                txFishingDepth.Enabled = false;
                cbEez_HandleChanges();
            }
        }

        #endregion ComboBox

        /// <summary>
        /// Sends a Home keystroke after a list pick, so the caret moves to the start of the chosen
        /// text.
        /// </summary>
        private void cb_SelectionChangeCommitted(object sender, EventArgs e) {
            Control ctl = sender as Control;
            FormSupport.Dp("cb_SelectionChangeCommitted " + ctl.Name);
            SendKeys.Send("{HOME}"); 
        }
    }
}
