/*
 * Lets the user enter or edit one gear problem as a modal dialog, using the public properties at
 * the end of the class to exchange data with the caller. On Load, LoadData fills both dropdowns
 * from the model, and LoadXml then copies any preset properties into the controls. Save copies the
 * controls back into the properties and closes with OK only when every required field is filled;
 * otherwise it lists the errors in a PopupError. Delete clears the properties and closes with
 * Cancel. The date and position user controls are linked so that leaving one can fill in or check
 * the other against GPS data.
 */
using Elog.Classes;
using Elog.Interfaces;
using static Elog.FormSupport;

namespace Elog
{
    public partial class frmGearProblem : Form
    {
        // Definitioner 
        private readonly IModel SQL;
        private readonly string connectionString;
        private readonly Form _frm;
        private readonly GpsSupport gps = new();
        /// <summary>
        /// Captured from txNotes in Load before any control has focus; it is the colour restored on
        /// focus loss and used to paint combo items that are not selected.
        /// </summary>
        private Color _RememberBackColor;
        /// <summary>
        /// Created on the first save attempt and reused for later attempts.
        /// </summary>
        private PopupError poperror;
        /// <summary>
        /// Filled from the position popup; a latitude of 999 there means nothing was selected.
        /// </summary>
        private DateTime _SelectedDateTime = DateTime.Now;
        private decimal _Latitude = 0;
        private decimal _Longitude = 0;

        // Dropdown lists
        private List<RedskabRecovery> recovery = [];
        /// <summary>
        /// Kept after loading so LoadXml can map a stored code to its display text; item order
        /// matches cbFejl.Items.
        /// </summary>
        private List<RedskabProblemer> problem = [];


        public frmGearProblem(IModel model, Form frm)
        {
            InitializeComponent();
            _frm = frm;
            SQL = model;
            // The ??= also writes "" back to the model's property when it was null.
            connectionString = SQL.connectionString ??= "";
        }

        // Form

        private void frmGearProblem_Load(object sender, EventArgs e)
        {
            CenterToParent();
            _RememberBackColor = txNotes.BackColor;
            // The 60-character limit is set here rather than in the designer.
            txNotes.MaxLength = 60; // Begrænsning
            // Owner drawing must be switched on here, or the DrawItem handlers attached in the
            // designer are never called.
            cbFejl.DrawMode = DrawMode.OwnerDrawFixed;
            cbRecovery.DrawMode = DrawMode.OwnerDrawFixed;

            // Enter moves from the date control to the position control, then from the position
            // control to cbRecovery.
            ucDateTime1.NextControl = ucPosition1;
            ucDateTime1.FocusColor = FormSupport.txFocusColor;
            ucDateTime1.ErrorColor = FormSupport.txErrorColor;
            ucDateTime1.OnF1Clicked += UserControlF1Clicked!;
            ucDateTime1.OnEscClicked += EscapeFromUserControl!;
            ucDateTime1.ControlLostFocus += ucDateTime1_LostFocus!;
            ucDateTime1.TextSelection = true;

            ucPosition1.OnGPSPosClicked += ShowGPSListPopup!;
            ucPosition1.ControlLostFocus += ucPositionSet2LostFocus!;
            ucPosition1.OnEscClicked += EscapeFromUserControl!;
            ucPosition1.OnF1Clicked += UserControlF1Clicked!;
            ucPosition1.OnAutomaticPosRequest += ucPositionAutoPos!;

            ucPosition1.ErrorColor = FormSupport.txErrorColor;
            ucPosition1.NextControl = cbRecovery;


            // Change Colour control
            this.cbFejl.GotFocus += this.tx_GotFocus;
            this.cbFejl.LostFocus += this.tx_LostFocus;
            this.txAntalEnheder.GotFocus += this.tx_GotFocus;
            this.txAntalEnheder.LostFocus += this.tx_LostFocus;
            this.cbRecovery.GotFocus += this.tx_GotFocus;
            this.cbRecovery.LostFocus += this.tx_LostFocus;
            this.txNotes.GotFocus += this.tx_GotFocus;
            this.txNotes.LostFocus += this.tx_LostFocus;

            // Load Data
            LoadData();
            // Must run after LoadData, because it looks up codes in the lists that LoadData fills.
            LoadXml();
        }

        #region Loaddata and popup

        private void LoadData()
        {
            problem = SQL.GetAllGearProblems();
            cbFejl.Items.Clear();
            foreach (RedskabProblemer item in problem)
            {
                cbFejl.Items.Add(item.Tekst);
            }

            recovery = SQL.GetAllGearsRecoveries();
            cbRecovery.Items.Clear();
            // The blank entry sits at index 0, so cbRecovery indices are one higher than the
            // matching positions in recovery; choosing it still fails the save check.
            cbRecovery.Items.Add(""); // Tom plads til at der kan vælges blank
            foreach (RedskabRecovery item in recovery)
            {
                cbRecovery.Items.Add(item.Tekst);
            }
        }

        private void LoadXml()
        {
            // Controls are only filled when a problem is preset, so a new record opens with empty
            // controls.
            if (Problem is not null && Problem != "")
            {
                // First throws InvalidOperationException if no loaded problem has this code.
                cbFejl.Text = problem.Where(x => x.Kode == Problem).Select(y => y.Tekst).First();
                txAntalEnheder.Text = AntalEnheder;
                cbRecovery.Text = Recovery;
                ucDateTime1.SetDateTime(DatoTid, false);
                ucPosition1.LongitudeDecimalDegree = Longitude;
                ucPosition1.LatitudeDecimalDegree = Latitude;
                // Replaces the raw value set above with the display text when Recovery matches a
                // known code.
                if (recovery.Where(x => x.Kode == Recovery).Any())
                    cbRecovery.Text = recovery.Where(x => x.Kode == Recovery).Select(y => y.Tekst).First();
                txNotes.Text = Noter;

            }
        }
        #endregion

        #region Buttons

        /// <summary>
        /// Shared KeyUp handler for both dropdowns and the count box: Escape closes, F10 saves, F1
        /// opens help, and Enter moves focus along a fixed path.
        /// </summary>
        private void GearProblem_KeyUp(object? sender, KeyEventArgs e)
        {
            Keys key = e.KeyCode;
            Control? senderControl = sender as Control;
            Dp(senderControl!.Name);

            switch (key)
            {
                case Keys.Escape:
                    e.Handled = true;
                    FormClose();
                    break;
                case Keys.F10:
                    e.Handled = true;
                    btnSave_Click(this, e);
                    break;
                case Keys.F1:
                    e.Handled = true;
                    UserControlF1Clicked(sender!, e!);
                    break;
                case Keys.Enter:
                    e.Handled = true;
                    e.SuppressKeyPress = true;

                    switch (senderControl.Name) //jump between controles
                    {
                        case "cbFejl":
                            // Moves to the next tab stop after cbFejl, which is txAntalEnheder.
                            SelectNextControl((Control)sender!, true, true, true, true);
                            break;

                        case "txAntalEnheder":
                            // Moves on from the count by putting today's date into the date
                            // control.
                            ucDateTime1.SetNowDateOnly(true);
                            break;

                        case "cbRecovery":
                            btnSave.Focus();
                            break;

                        case "txNotes":
                            break;

                        default:
                            break;
                    }
                    break;

                default:
                    break;
            }
        }


        /// <summary>
        /// Leaving the date control lets gps.AutoPos fill the position for the chosen time.
        /// </summary>
        private void ucDateTime1_LostFocus(object? sender, EventArgs e)
        {
            gps.AutoPos(ucDateTime1, ucPosition1);
        }


        /// <summary>
        /// When reached through the button, the form's DialogResult is already OK because of the
        /// designer setting; AddErrorPopUps resets it to None to keep the form open.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Loader popuperror
            poperror ??= new PopupError(this);
            // Cleared before each validation so that only the current errors are shown.
            poperror.ClearClose();

            // Sender Data retur
            Problem = cbFejl.Text;
            AntalEnheder = txAntalEnheder.Text;
            DatoTid = ucDateTime1.CombinedDateTime();
            Latitude = ucPosition1.LatitudeDecimalDegree;
            Longitude = ucPosition1.LongitudeDecimalDegree;
            Recovery = cbRecovery.Text;
            Noter = txNotes.Text;

            // Lukker medsender Form

            if (cbFejl.Text.Trim() != string.Empty &&
                txAntalEnheder.Text.Trim() != string.Empty &&
                DatoTid > DateTime.MinValue &&
                Latitude != 0 &&
                Longitude != 0 &&
                Recovery != string.Empty)
            {
                // A coordinate of exactly zero counts as missing in the check above.
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                AddErrorPopUps();
            }
        }

        /// <summary>
        /// Each field is checked on its own, so all missing fields are reported together in one
        /// popup.
        /// </summary>
        private void AddErrorPopUps()
        {
            if (cbFejl.Text.Trim() == string.Empty)
            {
                poperror.AddError("Redskabsfejl mangler udfyldelse!");
                DialogResult = DialogResult.None;
            }
            if (txAntalEnheder.Text.Trim() == string.Empty)
            {
                poperror.AddError("Antal berørte enheder mangler udfyldelse!");
                DialogResult = DialogResult.None;
            }
            if (DatoTid <= DateTime.MinValue)
            {
                poperror.AddError("Dato/tid mangler udfyldelse!");
                DialogResult = DialogResult.None;
            }
            if (Latitude == 0)
            {
                poperror.AddError("Bredde mangler udfyldelse!");
                DialogResult = DialogResult.None;
            }
            if (Longitude == 0)
            {
                poperror.AddError("Længde mangler udfyldelse!");
                DialogResult = DialogResult.None;
            }
            if (Recovery == string.Empty)
            {
                poperror.AddError("Afhjælpning v/tabt redskab mangler!");
                DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Sets both coordinates to 999, the same value the position popup uses for no selection;
        /// with the designer's Cancel result, the caller gets Cancel and empty properties.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            Problem = "";
            AntalEnheder = "";
            DatoTid = DateTime.MinValue;
            Latitude = 999;
            Longitude = 999;
            Recovery = "";
            Noter = "";

            cbFejl.SelectedIndex = -1;
            txAntalEnheder.Text = "";
            ucDateTime1.Clear();
            ucPosition1.Clear();
            cbRecovery.SelectedIndex = -1;
            txNotes.Text = "";

            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// The designer gives this button the Abort result, so the caller can tell closing apart
        /// from saving and deleting.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Fills the item with the focus colour when it is selected and with the remembered back
        /// colour otherwise, then draws its text. Index -1 comes when the empty edit area is drawn,
        /// and nothing is painted then.
        /// </summary>
        private void ComboBoxDrawItem(object? sender, DrawItemEventArgs e)
        {
            if (e.Index > -1)
            {
                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                ComboBox? cmb = (ComboBox)sender!;

                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    e.Graphics.FillRectangle(new SolidBrush(FormSupport.txFocusColor), e.Bounds);
                }
                else
                {
                    e.Graphics.FillRectangle(new SolidBrush(_RememberBackColor), e.Bounds);
                }

                e.Graphics.DrawString(cmb.Items[e.Index].ToString(), e.Font,
                                          new SolidBrush(SystemColors.WindowText), new Point(e.Bounds.X, e.Bounds.Y));
            }
        }


        //--------------------------------------------------------------
        // Position Lost Focus

        private void ucPositionSet2LostFocus(object? sender, EventArgs e)
        {
            Dp("Position Lost Focus");
            // Asks GpsSupport whether the entered position fits the entered time; only a Fejl
            // answer marks the control with an error that points the user to F2.
            GpsSupport.IndenForAfstandSvar svar = GpsSupport.ErIndenforAfstand(ucDateTime1.CombinedDateTime(), 10, 1, ucPosition1.LatitudeDecimalDegree, ucPosition1.LongitudeDecimalDegree);
            Dp("Svar: " + svar);
            if (svar == GpsSupport.IndenForAfstandSvar.Fejl)
                ucPosition1.SetError("Position svare ikke til tidspunkt.\r\nBrug evt F2 til at åbne positionsliste.");
        }

        private void EscapeFromUserControl(object sender, EventArgs e)
        {
            FormClose();
        }


        private void UserControlF1Clicked(object sender, EventArgs e)
        {
            HelpSupport.LoadHelp("REDSKABSPROBLEM");
        }

        private void ucPositionAutoPos(object sender, EventArgs e)
        {
            gps.AutoPos(ucDateTime1, ucPosition1);
        }

        private void FormClose()
        {
            Close();
        }

        private void tx_GotFocus(object? sender, EventArgs e)
        {
            Control? tx = sender as Control;
            tx!.BackColor = FormSupport.txFocusColor;
        }

        private void tx_LostFocus(object? sender, EventArgs e)
        {
            Control? tx = sender as Control;
            tx!.BackColor = _RememberBackColor;
        }

        /// <summary>
        /// Lets through only digits and control characters such as Backspace; with MaxLength 5 the
        /// typed count goes up to 99999.
        /// </summary>
        private void tx_NumeriskKeyPress(object? sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.KeyChar = (char)0;
                e.Handled = true;
            }
        }


        /// <summary>
        /// Runs on F2 in the position control and opens a position list that starts at the entered
        /// date and time, with a span of 10 minutes.
        /// </summary>
        private void ShowGPSListPopup(object? sender, EventArgs e)
        {
            Dp("Du har trykker på F2");
            Control? controlSender = sender as ucPosition;

            // Kontroller at Fomen ikke allerede er åbnet
            if (WindowIsOpen("PopupPosition").Item2 == true) return; //Form allerede åbnet

            DateTime StartDateTid = ucDateTime1.CombinedDateTime();
            DateTime SlutDateTid = DateTime.MinValue;
            int Antalminutter = 10;

            using (PopupPosition childForm = new(StartDateTid, SlutDateTid, Antalminutter))
            {
                childForm.ShowDialog();
                _SelectedDateTime = childForm.SelectedDateTime;
                _Latitude = childForm.SelectedLatitude;
                _Longitude = childForm.SelectedLongitude;
            }
            // A latitude of 999 means the popup closed without a selection, so the controls are
            // left as they are.
            if (_Latitude != 999)
            {
                ucDateTime1.SetDateTime(_SelectedDateTime, false);
                ucPosition1.DecimalPosition(_Latitude, _Longitude);
            }
        }
        #endregion

        /// <summary>
        /// Holds the problem text in both directions: LoadXml reads it as a code, and Save writes
        /// the text shown in cbFejl.
        /// </summary>
        public string? Problem { get; set; } = "";

        public string? AntalEnheder { get; set; } = "";

        /// <summary>
        /// DateTime.MinValue means no date; both Save and Delete treat it that way.
        /// </summary>
        public DateTime DatoTid { get; set; } = DateTime.MinValue;

        public decimal Latitude { get; set; } = 0;

        public decimal Longitude { get; set; } = 0;

        public string? Recovery { get; set; } = "";

        public string? Noter { get; set; } = "";
    }
}
