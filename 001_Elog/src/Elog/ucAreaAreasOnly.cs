/*
 * Two owner-drawn drop-down lists for picking a water (cbIcesArea) and a zone (cbEez), where each
 * list is narrowed by the one before it. The caller first supplies the lookup lists through the
 * LoadData… properties, then calls SetIcesSquare or SetData. These build SelectedAreas and the
 * water list from the ICES square. When the water list loses focus, or when SetData runs,
 * LoadEezFromIcesAreas refills the zone list from the water-to-nation links. Focus changes
 * recolour the lists and raise events to the host, F1 and Esc are passed up as events, and Enter
 * moves focus from water to zone to NextControl.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Elog.Classes;

namespace Elog
{
    public partial class ucAreaAreasOnly : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Background used while a list has focus; FocusColor can replace it. Highlighted drop-down
        /// rows and the TestIcesArea/TestEex reset use FormSupport.txFocusColor instead.
        /// </summary>
        private System.Drawing.Color _txFocusColor = System.Drawing.Color.PowderBlue;
        /// <summary>
        /// Filled in the constructor from cbEez after InitializeComponent. It restores the
        /// background on lost focus and paints unselected drop-down rows.
        /// </summary>
        private System.Drawing.Color _RemembertxBackColor;
        /// <summary>
        /// Has no initial value, so it is Color.Empty until ErrorColor is set.
        /// </summary>
        private System.Drawing.Color _ErrorColor;
        /// <summary>
        /// Gets focus when Enter is released in cbEez; if it was never set, Enter there does
        /// nothing.
        /// </summary>
        private System.Windows.Forms.Control _NextControl;

        // Message for Esc, F1, got focus and lost focus
        public event System.EventHandler OnF1Clicked;
        /// <summary>
        /// Raised from tx_KeyUp with this control as sender and null EventArgs, like every event
        /// below.
        /// </summary>
        public event System.EventHandler OnEscClicked;
        /// <summary>
        /// Raised from cb_GotFocus / cb_LostFocus after the background colour has been changed.
        /// </summary>
        public event System.EventHandler OnFarvandGotFocus;
        public event System.EventHandler OnFarvandLostFocus;
        /// <summary>
        /// Raised after cbEez text has been cleared, so handlers already see an empty zone.
        /// </summary>
        public event System.EventHandler OnFarvandSelectedIndexChanged;
        public event System.EventHandler OnEezGotFocus;
        public event System.EventHandler OnEezLostFocus;
        public event System.EventHandler OnEezSelectedIndexChanged;

        // Vand & zoner
        private string _IcesSquare;
        /// <summary>
        /// Rows linking an ICES square (IcesKode) to a water code (Farvand); SetIcesSquare reads it
        /// and throws if it is null.
        /// </summary>
        private List<FarvandICES> AllWaterIces;
        /// <summary>
        /// Full list of waters, used to resolve codes to Id, name and sort order.
        /// </summary>
        private List<Farvande> AllAreas;
        /// <summary>
        /// Short list offered only for the square "99A9".
        /// </summary>
        private List<Farvande> MyAreas;
        private List<EEZ> AllEez;
        private List<EEZ> MyEez;
        /// <summary>
        /// Links from water code to nation code; LoadEezFromIcesAreas and cbEez_HandleChanges query
        /// it, so it must be set before either runs.
        /// </summary>
        private List<FarvandNation> AllWaterNations;
        /// <summary>
        /// The waters currently offered in cbIcesArea. A water typed or passed in must be found
        /// here before its zones are loaded.
        /// </summary>
        private List<Farvande> SelectedAreas = new List<Farvande>();
        /// <summary>
        /// Zones currently offered in cbEez, rebuilt on each LoadEezFromIcesAreas.
        /// </summary>
        private List<EEZ> SelectedEez = new List<EEZ>();

        // Load data
        public List<FarvandICES> LoadDataWaterIces { get { return AllWaterIces; } set { AllWaterIces = value; } }
        public List<Farvande> LoadDataAllAreas { get { return AllAreas; } set { AllAreas = value; } }
        public List<Farvande> LoadDataMyAreas { get { return MyAreas; } set { MyAreas = value; } }
        public string SetIcesSquare
        {
            set
            {
                // Upper-cased because the IcesKode comparison below is case-sensitive. A null
                // value throws here.
                _IcesSquare = value.ToString().ToUpper();
                Boolean DoItByMyAreas = false;
                // Any square other than "99A9" uses the ICES lookup. "99A9" uses MyAreas, but
                // falls back to the lookup when MyAreas is null or empty. Example: "99a9" becomes
                // "99A9", and with three entries in MyAreas the list shows exactly those three.
                if (_IcesSquare != "99A9") DoItByMyAreas = true;
                if (DoItByMyAreas == false) if (MyAreas == null || MyAreas.Count == 0) DoItByMyAreas = true;
                if (DoItByMyAreas)
                {
                    List<FarvandICES> FvdIces = new List<FarvandICES>();
                    FormSupport.Dp("SetIcesSquare " + _IcesSquare);
                   
                    // Keeps only the rows for this square; if there are none, the list ends up
                    // empty.
                    FvdIces = AllWaterIces.Where(x => x.IcesKode == _IcesSquare).ToList();

                    // Joins each matching row to AllAreas by water code and sorts by Sortering.
                    // Codes missing from AllAreas drop out, and a code found twice in either list
                    // gives repeated entries.
                    var SelectedAreasDesc = (from ices in FvdIces
                                             join fvd in AllAreas on ices.Farvand equals fvd.Kode
                                             orderby fvd.Sortering
                                             select
                                             new
                                             {
                                                 fvd
                                             })
                  .Select(a => new
                  {
                      a.fvd.Id,
                      a.fvd.Kode,
                      a.fvd.Navn,
                      a.fvd.Type,
                      a.fvd.Sortering
                  });

                    if (SelectedAreasDesc != null)
                    {
                        List<string> Ices = new List<string>();
                        // The query is deferred and runs in this loop. SelectedAreas is refilled
                        // with new Farvande copies in the same order as the list text.
                        SelectedAreas.Clear();
                        foreach (var fvd in SelectedAreasDesc)
                        {
                            Ices.Add(FormSupport.CodeDescriptionFormatter(fvd.Kode, fvd.Navn));

                            Farvande region = new Farvande();
                            region.Id = fvd.Id;
                            region.Kode = fvd.Kode;
                            region.Navn = fvd.Navn;
                            region.Type = fvd.Type;
                            region.Sortering = fvd.Sortering;
                            SelectedAreas.Add(region);
                        }
                        // Replaces the list items; a single match is selected at once.
                        LoadIcesAres = Ices;
                    }
                }
                else // kun mine farvande
                {
                    List<string> Ices = new List<string>();
                    foreach (var fvd in MyAreas)
                    {
                        Ices.Add(FormSupport.CodeDescriptionFormatter(fvd.Kode, fvd.Navn));
                    }
                    LoadIcesAres = Ices;
                    // A copy rather than MyAreas itself, because the other branch calls
                    // SelectedAreas.Clear(), which would otherwise empty MyAreas.
                    SelectedAreas = new List<Farvande>(MyAreas);
                }
            }
        }
        public List<EEZ> LoadDataAllEez { get { return AllEez; } set { AllEez = value; } }
        public List<EEZ> LoadDataMyEez { get { return MyEez; } set { MyEez = value; } }
        public List<FarvandNation> LoadDataAllWaterNations { set { AllWaterNations = value; } }

        // Visualisation data
        public string IcesArea
        {
            set { cbIcesArea.Text = value; }
            get { return cbIcesArea.Text; }
        }

        /// <summary>
        /// Returns true only when the text is non-empty, contains no " - ", and its upper-cased
        /// form is a prefix of some item (FindString ignores case). Example: "ab" becomes "AB",
        /// which matches "AB - …" and gives true. A full "code - name" entry, or blank text,
        /// returns false without the error colour.
        /// </summary>
        public bool TestIcesArea() // Bedsømning af inputfelt
        {
             bool DataOk = false;
             string TestString = "";
            cbIcesArea.BackColor = FormSupport.txFocusColor;
            if (cbIcesArea.Text.Trim() != "")
            {
                if (cbIcesArea.Text.IndexOf(" - ") == -1)
                {
                    TestString = cbIcesArea.Text.Trim().ToUpper();
                    cbIcesArea.Text = TestString;
                    int fundet = cbIcesArea.FindString(TestString);
                    if (fundet > -1) DataOk = true;
                    else cbIcesArea.BackColor = FormSupport.txErrorColor;
                }
            }
             return DataOk;
        }
        /// <summary>
        /// Same check as TestIcesArea, applied to cbEez.
        /// </summary>
        public bool TestEex() // Bedsømning af inputfelt
        {
             bool DataOk = false;
             string TestString = "";
             cbEez.BackColor = FormSupport.txFocusColor;
            if (cbEez.Text.Trim() != "")
            {
                if (cbEez.Text.IndexOf(" - ") == -1)
                {
                    TestString = cbEez.Text.Trim().ToUpper();
                    cbEez.Text = TestString;
                    int fundet = cbEez.FindString(TestString);
                    if (fundet > -1) DataOk = true;
                    else cbEez.BackColor = FormSupport.txErrorColor;
                }
            }
             return DataOk;
        }


        public string Eez
        {
            set { cbEez.Text = value; }
            get { return cbEez.Text; }
        }

        public List<string> LoadIcesAres
        {
            // The getter copies the string items. The setter clears and re-adds them, and one item
            // is auto-selected, which raises SelectedIndexChanged and so clears cbEez.
            get { return cbIcesArea.Items.OfType<string>().ToList(); } set
                {
                    cbIcesArea.SuspendLayout();
                    cbIcesArea.Items.Clear();
                    foreach (string Area in value)
                    {
                        cbIcesArea.Items.Add(Area.ToString());
                    }
                    if (cbIcesArea.Items.Count == 1) cbIcesArea.SelectedIndex = 0;
                    cbIcesArea.ResumeLayout();
                }
        }
        public List<string> LoadEez
        {
            // Unlike LoadIcesAres, a single zone is not auto-selected here.
            get { return cbEez.Items.OfType<string>().ToList(); } set
                {
                    cbEez.Items.Clear();
                    foreach (string Eez in value)
                    {
                        cbEez.Items.Add(Eez.ToString());
                    }
                }
        }

        // Navigation
        public System.Windows.Forms.Control NextControl { set { _NextControl = value; } }

        // Colors
        public System.Drawing.Color FocusColor { set { _txFocusColor = value; } }
        public System.Drawing.Color ErrorColor { set { _ErrorColor = value; } }

        /// <summary>
        /// The focus handlers are attached here rather than in the designer file. The background is
        /// read after InitializeComponent, so it is the designer colour.
        /// </summary>
        public ucAreaAreasOnly()
        {
            InitializeComponent();
            // Remember the old backcolor
            _RemembertxBackColor = cbEez.BackColor;

            //  Event for got focus and lost focus
            cbIcesArea.GotFocus += cb_GotFocus;
            cbEez.GotFocus += cb_GotFocus;
            cbIcesArea.LostFocus += cb_LostFocus;
            cbEez.LostFocus += cb_LostFocus;
        }

        private void ucAreaAreasOnly_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Order matters. The square must fill the water list before the code can be matched, and
        /// the zone list is built only after the water is known. Matching is by prefix: with
        /// FvdKode "EXL", "EXL - TestNavn" is chosen. Substring throws if an item is shorter than
        /// the code.
        /// </summary>
        public void SetData(string IcesKvadrat, string FvdKode, string NationKode)
        {
            _IcesSquare = IcesKvadrat;
            SetIcesSquare = _IcesSquare;
           
            foreach (string i in cbIcesArea.Items)
            {
                if (i.ToString().Substring(0, FvdKode.Length) == FvdKode)
                {
                    cbIcesArea.Text = i.ToString();
                    break;
                }
            }
            // No matching item, so the raw code is written into the list text.
            if (cbIcesArea.Text == "") IcesArea = FvdKode;

            // If FvdKode is not among SelectedAreas, this clears the water text and moves focus to
            // it.
            LoadEezFromIcesAreas(FvdKode);
            foreach (string i in cbEez.Items)
            {
                if (i.ToString().Substring(0, NationKode.Length) == NationKode)
                {
                    cbEez.Text = i.ToString();
                    break;
                }
            }
            // Same fallback as for the water: the bare nation code becomes the text.
            if (cbEez.Text == "") cbEez.Text = NationKode;

        }
        public void SetFocusToFirst()
        {
            FormSupport.Dp("SetFocusToFirst()");
            cbIcesArea.Focus();
        }

        /// <summary>
        /// Paints each row of both lists. Index is -1 when there is nothing to draw. The selected
        /// row uses FormSupport.txFocusColor, other rows the remembered background, and the text is
        /// drawn at the top-left of the row bounds.
        /// </summary>
        private void ComboBoxDrawItem(object sender, DrawItemEventArgs e)
        {
            // Note this event is raised even if the combo doesn't have any items.
            if (e.Index > -1)
            {
                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                ComboBox cbx = (ComboBox)sender;
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    e.Graphics.FillRectangle(new SolidBrush(FormSupport.txFocusColor), e.Bounds);
                }
                else
                {
                    e.Graphics.FillRectangle(new SolidBrush(_RemembertxBackColor), e.Bounds);
                }
                e.Graphics.DrawString(cbx.Items[e.Index].ToString(),
                    e.Font, new SolidBrush(SystemColors.WindowText),
                    new Point(e.Bounds.X, e.Bounds.Y));
            }
        }

        private void cb_GotFocus(object sender, EventArgs e)
        {
            // Color change
            var ctl = sender as Control;
            ctl!.BackColor = _txFocusColor;
            FormSupport.Dp("cb_GotFocus " + ctl!.Name);

            // Dispatches on the designer Name, so renaming a list in the designer silently stops
            // its events.
            switch (ctl.Name)
            {
                case "cbIcesArea":
                    if (OnFarvandGotFocus != null) OnFarvandGotFocus(this, null);
                    break;
                case "cbEez":
                    if (OnEezGotFocus != null) OnEezGotFocus(this, null);
                    break;
            }
        }

        /// <summary>
        /// Leaving the water list reloads the zones from its code, or marks an empty list with the
        /// error colour. OnFarvandLostFocus is raised in both cases. Leaving the zone list only
        /// flags a blank value.
        /// </summary>
        private void cb_LostFocus(object sender, EventArgs e)
        {
            // Color change
            var ctl = sender as Control;
            ctl!.BackColor = _RemembertxBackColor;
            FormSupport.Dp("cb_LostFocus " + ctl!.Name);

            switch (ctl.Name)
            {
                case "cbIcesArea":
                    FormSupport.Dp("cbIcesArea");
                    cbIcesArea.BackColor = _RemembertxBackColor;
                    if (cbIcesArea.Text != "")
                    {
                        FormSupport.Dp("!=''");
                        // Vi henter Eez for farvandet 
                        string Water = GetWaterCodeFromCombo();
                        LoadEezFromIcesAreas(Water);
                    }
                    else
                    { 
                        cbIcesArea.BackColor = _ErrorColor;
                        FormSupport.Dp("Den er tom");
                    }
                    if (OnFarvandLostFocus != null) OnFarvandLostFocus(this, null);
                    break;
                case "cbEez":
                    if (cbEez.Text.Trim() == "")
                    {
                        cbEez.BackColor = _ErrorColor;
                       
                    }
                    break;
            }

        }
        /// <summary>
        /// Two lookups. First the code must be among SelectedAreas, the waters offered for the
        /// current square; if it is not, the water text is cleared and focus returned. Then it is
        /// resolved in AllAreas, and each nation linked to it in AllWaterNations is mapped to the
        /// first EEZ with that Kode. Nations with no EEZ are skipped. Example: a water linked to
        /// two nations yields two "code - description" zone entries, and just one is selected
        /// automatically.
        /// </summary>
        private void LoadEezFromIcesAreas(string Water)
        {   
            var SelectedWater = new Farvande();
            SelectedWater = SelectedAreas.Where(x => x.Kode == Water).FirstOrDefault(); // Finder kode og beskrivelse
            if (SelectedWater == null)
            {
                FormSupport.Dp("IKKE FUNDET");
                cbIcesArea.Text = "";
                cbIcesArea.Focus();
            }
            else
            {
                FormSupport.Dp("!!! FUNDET !!!");
                SelectedWater = AllAreas.Where(x => x.Kode == Water).FirstOrDefault();
                if (SelectedWater != null)
                {
                    List<FarvandNation> SelectedNations = new List<FarvandNation>();
                    var SelectedNation = new EEZ();
                    SelectedEez.Clear();
                    cbEez.Items.Clear();
                    // Distinct uses the default equality of FarvandNation. A null AllWaterNations
                    // throws here.
                    SelectedNations = AllWaterNations.Where(x => x.Farvand == SelectedWater.Kode).Distinct().ToList();
                    if (SelectedNations != null)
                    {
                        foreach (var n in SelectedNations)
                        {
                            SelectedNation = AllEez.Where(x => x.Kode == n.Nation).FirstOrDefault();
                            if (SelectedNation != null)
                                SelectedEez.Add(SelectedNation);
                        }
                        if (SelectedEez != null)
                        {
                            foreach (var z in SelectedEez)
                            {
                                string kdb = FormSupport.CodeDescriptionFormatter(z.Kode, z.Beskrivelse); // Format kode - beskrivelse
                                cbEez.Items.Add(kdb);
                            }
                            if (cbEez.Items.Count == 1) cbEez.SelectedIndex = 0;
                        }
                    }
                }
                else
                {
                    cbIcesArea.BackColor = _ErrorColor;
                }
            }
        }

        /// <summary>
        /// Upper-cases each typed character before the list handles it.
        /// </summary>
        private void cb_KeyPress(object sender, KeyPressEventArgs e)
        {
            string a = e.KeyChar.ToString().ToUpper();
            e.KeyChar = Convert.ToChar(a);
        }
        /// <summary>
        /// Puts the caret at the end with nothing selected, after colouring the box.
        /// </summary>
        private void tx_GotFocus(object sender, EventArgs e)
        {
            var ctl = sender as TextBox;
            ctl!.BackColor = _txFocusColor;
            ctl!.SelectionStart = ctl!.TextLength;
            ctl!.SelectionLength = 0;

        }
        private void tx_LostFocus(object sender, EventArgs e)
        {
            var ctl = sender as TextBox; ctl!.BackColor = _RemembertxBackColor;
        }

        /// <summary>
        /// F1 is explicitly left unhandled, so the key goes on to be processed.
        /// </summary>
        private void tx_KeyDown(object sender, KeyEventArgs e)
        {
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
        /// <summary>
        /// Only digits and control keys (Backspace, etc.) get through; any other character is
        /// replaced by char 0 and marked handled.
        /// </summary>
        private void tx_KeyPress(object sender, KeyPressEventArgs e)
        {
            // If you type a character not in the code, then it will kill that
            if (!(char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar)))
            {
                e.KeyChar = (char)0;
                e.Handled = true;
            }

        }
        /// <summary>
        /// Wired to KeyUp of both lists, so these actions happen when the key is released. F1 and
        /// Esc are passed to the host, Enter moves focus, and Tab is only marked handled.
        /// </summary>
        private void tx_KeyUp(object sender, KeyEventArgs e)
        {
            var ctl = sender as TextBox;
            string AllowedChar = Keys.Left.ToString() + "|" + Keys.Right.ToString() + "|" +
                                 Keys.Home.ToString() + "|" + Keys.End.ToString() + "|" + Keys.ShiftKey.ToString() + "|" + Keys.Control.ToString() + "|" + Keys.Alt.ToString() + "|" + Keys.Tab.ToString();
            FormSupport.Dp("ucAreaAreasOnly tx_KeyUp: " + e.KeyCode.ToString());
            switch (e.KeyCode)
            {
                case Keys.F1:
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    if (OnF1Clicked != null) OnF1Clicked(this, null);
                    break;
                case Keys.Escape:
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    if (OnEscClicked != null) OnEscClicked(this, null);
                    break;
                case Keys.Enter:
                    FormSupport.Dp("ucAreaAreasOnly tx_KeyUp: Keys.Enter");
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    SetFocusToNext((Control)sender);
                    break;
                case Keys.Tab:
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// From the water list, focus moves forward in tab order within this control, wrapping,
        /// which reaches cbEez (TabIndex 1). From cbEez, focus leaves this control for NextControl.
        /// </summary>
        private void SetFocusToNext(Control ctl)
        {
            switch (ctl.Name)
            {
                case "cbIcesArea":
                    SelectNextControl(ctl, true, true, true, true);
                    break;
                case "cbEez":
                    if (_NextControl != null) _NextControl.Focus();
                    break;
            }
        }

        private void cbIcesArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clears any zone chosen for the previous water before the host is told about the
            // change.
            cbEez.Text = "";
            if (OnFarvandSelectedIndexChanged != null) OnFarvandSelectedIndexChanged(this, null);
        }

        private void cbEez_SelectedIndexChanged(object sender, EventArgs e)
        {
            FormSupport.Dp("cbEez_SelectedIndexChanged");
            cbEez_HandleChanges();
            if (OnEezSelectedIndexChanged != null) OnEezSelectedIndexChanged(this, null);
        }
        /// <summary>
        /// A zone is accepted only when the pair (water code, zone code) exists in AllWaterNations;
        /// otherwise, or when the zone is blank, cbEez gets the error colour.
        /// </summary>
        private void cbEez_HandleChanges()
        {
            FormSupport.Dp("cbEez_HandleChanges()");
            if (cbEez.Text.Trim() != "")
            {
                string Eez = GetEezCodeFromCombo();
                string Water = GetWaterCodeFromCombo();

                var SelectedWaterNation = new FarvandNation(); // Finder kode og beskrivelse

                SelectedWaterNation = AllWaterNations.Where(x => x.Farvand == Water && x.Nation == Eez).FirstOrDefault();

                if (SelectedWaterNation != null)
                {

                    var SelectedEezx = new EEZ(); // Finder kode og beskrivelse
                    SelectedEezx = AllEez.Where(x => x.Kode == Eez).FirstOrDefault();
                }
                else
                {
                    cbEez.BackColor = _ErrorColor; 
                }
               
            }
            else
            { 
                cbEez.BackColor = _ErrorColor;
            }
        }

        private void cbEez_TextChanged(object sender, EventArgs e)
        {
            // Only runs the check when exactly three characters are present, such as a typed
            // "ABC". Full "code - description" items are longer and are checked through
            // SelectedIndexChanged instead.
            if (cbEez.Text.Length == 3)
            {
                FormSupport.Dp("cbEez_TextChanged");
                cbEez_HandleChanges();
            }
        }

        /// <summary>
        /// Returns the trimmed text before the first " - ", e.g. "EXL". Text without the separator,
        /// such as a typed code, is returned whole and trimmed.
        /// </summary>
        public string GetWaterCodeFromCombo()
        {
            string c1 = cbIcesArea.Text.Trim(); // EXL - TestNavn
            if (c1.IndexOf(" - ") > 0)
            {
                c1 = c1.Substring(0, c1.IndexOf(" - ")).Trim(); // Alt før første " - "
            }
            return c1;
        }
        /// <summary>
        /// Same split as GetWaterCodeFromCombo, applied to cbEez.
        /// </summary>
        public string GetEezCodeFromCombo()
        {
            string c1 = cbEez.Text.Trim(); // EXL - TestNavn
            if (c1.IndexOf(" - ") > 0)
            {
                c1 = c1.Substring(0, c1.IndexOf(" - ")).Trim(); // Alt før første " - "
            }
            return c1;
        }
    }
}
