/*
 * Shows stored GPS positions in a grid and lets the user pick one, which the caller reads from the
 * Selected properties once the form has closed. The constructor sets the count and time window,
 * Load draws the grid, and each range button or Alt shortcut changes the shared fields `_HowMany`,
 * `_FraDatoTid` and `_TilDatoTid` before reloading. A double-click, Enter or F10 records the
 * chosen row and closes the form. FormClosing then fills in placeholder values unless a row was
 * picked.
 */
using Elog.Classes;
using ElogSupport.Services.Utility;
using Panel = System.Windows.Forms.Panel;
using System.ComponentModel;
using static Elog.GpsSupport;

namespace Elog {
    public class PopupPosition : Form {
        #region DeclareForFormDetails
        DataGridView dgvPos;
        Panel pnlButtons;
        Button btnClose;
        DataGridViewTextBoxColumn DateAndTime;
        DataGridViewTextBoxColumn Latitude;
        DataGridViewTextBoxColumn Longitude;
        DataGridViewTextBoxColumn Speed;
        DataGridViewTextBoxColumn Course;
        DataGridViewTextBoxColumn DecLat;
        DataGridViewTextBoxColumn DecLong;
        Button btnShowAll;
        Button btnShow30Min;
        Button btnShow2H;
        Button btnShow1H;
        Panel pnlFejl;
        Label label4;
        Label label3;
        Label label2;
        Label label1;
        #endregion DeclareForFormDetails
        /// <summary>
        /// A positive value makes LoadAndShowData fetch this many entries from `_FraDatoTid`; zero
        /// makes it query the range from `_FraDatoTid` to `_TilDatoTid`.
        /// </summary>
        private int _HowMany = 8; // Hvor mange skal vises
        private Classes.GpsListSupport gps = new();
        private string _Titel = "";

        private DateTime _FraDatoTid = DateTime.MinValue; // Hvorfra start positions tabellen
        private DateTime _TilDatoTid = DateTime.MinValue; // Hvortil slut positions tabellen
        /// <summary>
        /// Only SelectAndContinue sets this to "HasData"; FormClosing tests it to decide whether
        /// the Selected values stand.
        /// </summary>
        private string ExitMethod = "";
        private IContainer? components = null;

        /// <summary>
        /// InitializeComponent runs first so the controls exist. Both times are cut to whole
        /// minutes, so 14:23:47 becomes 14:23:00. A MinValue argument leaves its field at MinValue.
        /// </summary>
        public PopupPosition(DateTime FraDatoTid, DateTime TilDatoTid, int HvorMange) {
            InitializeComponent();
            _HowMany = HvorMange;
            if (FraDatoTid != DateTime.MinValue)
                _FraDatoTid = new DateTime(FraDatoTid.Year, FraDatoTid.Month, FraDatoTid.Day, FraDatoTid.Hour, FraDatoTid.Minute,0);
            if (TilDatoTid != DateTime.MinValue)
                _TilDatoTid = new DateTime(TilDatoTid.Year, TilDatoTid.Month, TilDatoTid.Day, TilDatoTid.Hour, TilDatoTid.Minute, 0);
        }

        private void PopupPosition_Load(object sender, EventArgs e) {
            // The title is saved once here, so each range button appends its suffix to the
            // original text instead of stacking suffixes.
            _Titel = Text;
            FormSupport.SetupGridDesign(dgvPos, 0);
            // Replaces the row height of 25 set in InitializeComponent.
            dgvPos.RowTemplate.Height = 21;
            LoadAndShowData();
        }

        #region Kode til Grid
        private void ClearGrid() {
            dgvPos.Rows.Clear();
        }

        private void LoadAndShowData() {
            List<GpsData> CurrGpsSatcom = new();
            int RowPosition = 0;
            // Holds the start time; a row whose timestamp, cut to the minute, equals it is
            // highlighted and made current.
            DateTime Temp_TilDatoTid = _FraDatoTid; // Bruges så der kan serches efter...
            if (_HowMany > 0) {
                CurrGpsSatcom = gps.GetGpsData(_HowMany, _FraDatoTid);
            } else {
                CurrGpsSatcom = gps.GetGpsDataDateRange(_FraDatoTid, _TilDatoTid);
            }
            dgvPos.SuspendLayout();
            ClearGrid();
            // A null list shows the red error panel and hides the range buttons. An empty list
            // leaves the grid cleared with no current cell set.
            if (CurrGpsSatcom != null) {
                if (CurrGpsSatcom.Count > 0) {
                    for (int rowPos = 0; rowPos < CurrGpsSatcom.Count; rowPos++) {
                        // Column order matters: cell 0 holds the "g" formatted time and cells 5
                        // and 6 hold the raw latitude and longitude in hidden columns;
                        // SelectAndContinue reads these back by index.
                        dgvPos.Rows.Add(new object[]
                            {CurrGpsSatcom[rowPos].ts.ToString("g"),
                            GdmFormat(CurrGpsSatcom[rowPos].gps.lat, "LAT" ),
                            GdmFormat(CurrGpsSatcom[rowPos].gps.lon, "LONG" ),
                            0,
                            0,
                            CurrGpsSatcom[rowPos].gps.lat,
                            CurrGpsSatcom[rowPos].gps.lon
                            });

                        DataGridViewRow row = dgvPos.Rows[dgvPos.Rows.Count - 1];
                        // Subtracting the seconds turns 10:15:42 into 10:15:00, which matches a
                        // start of 10:15:00. Any fraction of a second in ts is kept, so the match
                        // also needs ts to have none.
                        if (CurrGpsSatcom[rowPos].ts.AddSeconds(-1 * CurrGpsSatcom[rowPos].ts.Second) == Temp_TilDatoTid) {
                            row.DefaultCellStyle.BackColor = Color.PaleGreen;
                            RowPosition = dgvPos.RowCount - 1;
                        } else
                            row.DefaultCellStyle.BackColor = Color.White;

                        // Rows on the full hour turn grey even if they matched above, but
                        // RowPosition still points at the matched row.
                        if (CurrGpsSatcom[rowPos].ts.Minute == 0)
                            row.DefaultCellStyle.BackColor = Color.LightGray;

                    }
                    // RowPosition starts at 0, so when no row matches, the first row becomes
                    // current.
                    dgvPos.CurrentCell = dgvPos.Rows[RowPosition].Cells[0];
                }
            } else {
                dgvPos.VirtualMode = false;
                btnShow1H.Visible = false;
                btnShow2H.Visible = false;
                btnShow30Min.Visible = false;
                btnShowAll.Visible = false;
                pnlFejl.Visible = true;
            }
            dgvPos.ResumeLayout();
        }
        #endregion Kode til Grid

        /// <summary>
        /// Sets the count to the number of minutes and the start to now minus those minutes. Unlike
        /// the constructor, this start time keeps its seconds.
        /// </summary>
        private void btnShow30Min_Click(object sender, EventArgs e) {
            Text = _Titel + " - de seneste 30 minutter";
            _HowMany = 30;
            _FraDatoTid = DateTime.Now;
            _FraDatoTid = _FraDatoTid.AddMinutes(-30);
            LoadAndShowData();
        }

        private void btnShow1H_Click(object sender, EventArgs e) {
            Text = _Titel + " - den seneste time";
            _HowMany = 60;
            _FraDatoTid = DateTime.Now;
            _FraDatoTid = _FraDatoTid.AddMinutes(-60);
            LoadAndShowData();
        }

        private void btnShow2H_Click(object sender, EventArgs e) {
            Text = _Titel + " - de seneste 2 timer";
            _HowMany = 120;
            _FraDatoTid = DateTime.Now;
            _FraDatoTid = _FraDatoTid.AddMinutes(-120);
            LoadAndShowData();
        }

        private void btnShowAll_Click(object sender, EventArgs e) {
            Text = _Titel + " - for i dag";
            // Zero switches to the range query, which runs from midnight today to now.
            _HowMany = 0;
            _FraDatoTid = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
            _TilDatoTid = DateTime.Now;
            LoadAndShowData();
        }

        private void btnClose_Click(object sender, EventArgs e) {
            ExitMethod = "btnClose";
            Close();
        }

        private void dgvPos_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
            // A header row has index -1 and is ignored.
            if (e.RowIndex >= 0) {
                SelectAndContinue(e.RowIndex);
            }
        }

        private void SelectAndContinue(int CurrentRow) {
            ExitMethod = "HasData";
            // The date is parsed back from the "g" text using the current culture, so the seconds
            // shown nowhere are lost. The coordinates come from the hidden raw columns instead.
            SelectedDateTime = Convert.ToDateTime(dgvPos.Rows[CurrentRow].Cells[0].Value);
            SelectedLatitude = Convert.ToDecimal(dgvPos.Rows[CurrentRow].Cells[5].Value);
            SelectedLongitude = Convert.ToDecimal(dgvPos.Rows[CurrentRow].Cells[6].Value);
            Close();
        }

        #region KeyUps
        /// <summary>
        /// Handles keys at form level: Esc closes the form without a selection and F1 opens help.
        /// </summary>
        private void PopupPosition_KeyUp(object sender, KeyEventArgs e) {
            FormSupport.Dp("PopupPosition_KeyUp: " + e.KeyCode.ToString());
            switch (e.KeyCode) {
                case Keys.Escape: // ESC luk program
                    e.Handled = true;
                    btnClose_Click(sender, e);
                    break;
                case Keys.F1:   // HELP
                    e.Handled = true;
                    HelpSupport.LoadHelp("PositionsListe");
                    break;
            }
        }

        /// <summary>
        /// Enter or F10 picks the current row. Alt+1 to Alt+4 run the half-hour, one-hour, two-hour
        /// and today buttons in that order.
        /// </summary>
        private void dgvPos_KeyUp(object sender, KeyEventArgs e) {
            FormSupport.Dp("dgvPos_KeyUp: " + e.KeyCode.ToString());
            switch (e.KeyCode) {
                case Keys.Escape: // ESC luk program
                    e.Handled = true;
                    btnClose_Click(sender, e);
                    break;
                case Keys.Enter:
                case Keys.F10:
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    if (dgvPos.CurrentCell != null)
                        SelectAndContinue(dgvPos.CurrentCell.RowIndex);
                    break;
                case Keys.F1:   // HELP
                    e.Handled = true;
                    HelpSupport.LoadHelp("PositionsListe");
                    break;
                case Keys.D1:
                    if (e.Alt)
                        btnShow30Min_Click(sender, e);
                    break;
                case Keys.D2:
                    if (e.Alt)
                        btnShow1H_Click(sender, e);
                    break;
                case Keys.D3:
                    if (e.Alt)
                        btnShow2H_Click(sender, e);
                    break;
                case Keys.D4:
                    if (e.Alt)
                        btnShowAll_Click(sender, e);
                    break;
            }
        }

        private void dgvPos_KeyDown(object sender, KeyEventArgs e) {
            switch (e.KeyCode) {
                // Handling Enter on KeyDown stops the grid's own Enter handling, so the KeyUp
                // handler selects the row the user is on.
                case Keys.Enter: // Suppress BEEP
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    break;
            }
        }
        #endregion KeyUps

        #region SupportCode
        /// <summary>
        /// These values are meaningful only after the form closes; callers read them at that point.
        /// </summary>
        public DateTime SelectedDateTime { get; set; }
        public decimal SelectedLatitude { get; set; }
        public decimal SelectedLongitude { get; set; }

        #endregion SupportCode

        private void PopupPosition_FormClosing(object sender, FormClosingEventArgs e) {
            // Without a selection, MinValue and 999 are returned. 999 lies outside every valid
            // latitude and longitude, so callers can detect that nothing was chosen.
            if (ExitMethod != "HasData") {
                SelectedDateTime = DateTime.MinValue;
                SelectedLatitude = 999;
                SelectedLongitude = 999;
            }
        }

        /// <summary>
        /// Frees the designer component container, if one exists, before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the seven grid columns in the order whose indices the code above relies on, with
        /// columns 5 and 6 hidden. It also wires the click, key, Load and FormClosing handlers. The
        /// error panel starts hidden.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PopupPosition));
            dgvPos = new DataGridView();
            DateAndTime = new DataGridViewTextBoxColumn();
            Latitude = new DataGridViewTextBoxColumn();
            Longitude = new DataGridViewTextBoxColumn();
            Speed = new DataGridViewTextBoxColumn();
            Course = new DataGridViewTextBoxColumn();
            DecLat = new DataGridViewTextBoxColumn();
            DecLong = new DataGridViewTextBoxColumn();
            pnlButtons = new Panel();
            btnShow2H = new Button();
            btnShow1H = new Button();
            btnShowAll = new Button();
            btnShow30Min = new Button();
            btnClose = new Button();
            pnlFejl = new Panel();
            label4 = new Label();
            label3 = new Label();
            label2 = new Label();
            label1 = new Label();
            ((ISupportInitialize)dgvPos).BeginInit();
            pnlButtons.SuspendLayout();
            pnlFejl.SuspendLayout();
            SuspendLayout();
            // 
            // dgvPos
            // 
            dgvPos.AllowUserToAddRows = false;
            dgvPos.AllowUserToDeleteRows = false;
            dgvPos.AllowUserToResizeRows = false;
            dgvPos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvPos.Columns.AddRange(new DataGridViewColumn[] { DateAndTime, Latitude, Longitude, Speed, Course, DecLat, DecLong });
            dgvPos.Location = new Point(0, 0);
            dgvPos.Name = "dgvPos";
            dgvPos.RowHeadersVisible = false;
            dgvPos.RowTemplate.Height = 25;
            dgvPos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvPos.ShowCellToolTips = false;
            dgvPos.Size = new Size(496, 570);
            dgvPos.TabIndex = 0;
            dgvPos.CellMouseDoubleClick += dgvPos_CellMouseDoubleClick;
            dgvPos.KeyDown += dgvPos_KeyDown;
            dgvPos.KeyUp += dgvPos_KeyUp;
            // 
            // DateAndTime
            // 
            DateAndTime.HeaderText = "Dato tid";
            DateAndTime.Name = "DateAndTime";
            DateAndTime.ReadOnly = true;
            DateAndTime.SortMode = DataGridViewColumnSortMode.NotSortable;
            DateAndTime.Width = 120;
            // 
            // Latitude
            // 
            Latitude.HeaderText = "Bredde";
            Latitude.Name = "Latitude";
            Latitude.ReadOnly = true;
            Latitude.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Longitude
            // 
            Longitude.HeaderText = "Længde";
            Longitude.Name = "Longitude";
            Longitude.ReadOnly = true;
            Longitude.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Speed
            // 
            Speed.HeaderText = "Hastighed";
            Speed.Name = "Speed";
            Speed.ReadOnly = true;
            Speed.SortMode = DataGridViewColumnSortMode.NotSortable;
            Speed.Width = 90;
            // 
            // Course
            // 
            Course.HeaderText = "Kurs";
            Course.Name = "Course";
            Course.ReadOnly = true;
            Course.SortMode = DataGridViewColumnSortMode.NotSortable;
            Course.Width = 60;
            // 
            // DecLat
            // 
            DecLat.HeaderText = "DecLat";
            DecLat.Name = "DecLat";
            DecLat.Visible = false;
            // 
            // DecLong
            // 
            DecLong.HeaderText = "DecLong";
            DecLong.Name = "DecLong";
            DecLong.Visible = false;
            // 
            // pnlButtons
            // 
            pnlButtons.BackColor = Color.Ivory;
            pnlButtons.Controls.Add(btnShow2H);
            pnlButtons.Controls.Add(btnShow1H);
            pnlButtons.Controls.Add(btnShowAll);
            pnlButtons.Controls.Add(btnShow30Min);
            pnlButtons.Controls.Add(btnClose);
            pnlButtons.Location = new Point(0, 570);
            pnlButtons.Margin = new Padding(4);
            pnlButtons.Name = "pnlButtons";
            pnlButtons.Size = new Size(513, 57);
            pnlButtons.TabIndex = 3;
            // 
            // btnShow2H
            // 
            btnShow2H.Location = new Point(104, 14);
            btnShow2H.Name = "btnShow2H";
            btnShow2H.Size = new Size(40, 29);
            btnShow2H.TabIndex = 6;
            btnShow2H.Text = "2 t";
            btnShow2H.UseVisualStyleBackColor = true;
            btnShow2H.Click += btnShow2H_Click;
            // 
            // btnShow1H
            // 
            btnShow1H.Location = new Point(58, 14);
            btnShow1H.Name = "btnShow1H";
            btnShow1H.Size = new Size(40, 29);
            btnShow1H.TabIndex = 5;
            btnShow1H.Text = "1 t";
            btnShow1H.UseVisualStyleBackColor = true;
            btnShow1H.Click += btnShow1H_Click;
            // 
            // btnShowAll
            // 
            btnShowAll.Location = new Point(150, 14);
            btnShowAll.Name = "btnShowAll";
            btnShowAll.Size = new Size(74, 29);
            btnShowAll.TabIndex = 4;
            btnShowAll.Text = "Alle (i dag)";
            btnShowAll.UseVisualStyleBackColor = true;
            btnShowAll.Click += btnShowAll_Click;
            // 
            // btnShow30Min
            // 
            btnShow30Min.Location = new Point(12, 14);
            btnShow30Min.Name = "btnShow30Min";
            btnShow30Min.Size = new Size(40, 29);
            btnShow30Min.TabIndex = 3;
            btnShow30Min.Text = "½ t";
            btnShow30Min.UseVisualStyleBackColor = true;
            btnShow30Min.Click += btnShow30Min_Click;
            // 
            // btnClose
            // 
            btnClose.Image = Elog.Properties.Resources.exit;
            btnClose.ImageAlign = ContentAlignment.MiddleRight;
            btnClose.Location = new Point(311, 10);
            btnClose.Margin = new Padding(4);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(175, 37);
            btnClose.TabIndex = 2;
            btnClose.Text = "&Luk";
            btnClose.TextAlign = ContentAlignment.MiddleLeft;
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += btnClose_Click;
            // 
            // pnlFejl
            // 
            pnlFejl.BackColor = Color.Red;
            pnlFejl.Controls.Add(label4);
            pnlFejl.Controls.Add(label3);
            pnlFejl.Controls.Add(label2);
            pnlFejl.Controls.Add(label1);
            pnlFejl.Location = new Point(104, 101);
            pnlFejl.Name = "pnlFejl";
            pnlFejl.Size = new Size(274, 98);
            pnlFejl.TabIndex = 4;
            pnlFejl.Visible = false;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.ForeColor = Color.White;
            label4.Location = new Point(29, 62);
            label4.Name = "label4";
            label4.Size = new Size(213, 15);
            label4.TabIndex = 3;
            label4.Text = "Tjek driver installation til satcom enhed";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.ForeColor = Color.White;
            label3.Location = new Point(29, 47);
            label3.Name = "label3";
            label3.Size = new Size(181, 15);
            label3.TabIndex = 2;
            label3.Text = "Tjek forbindelse til satcom enhed";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.ForeColor = Color.White;
            label2.Location = new Point(29, 32);
            label2.Name = "label2";
            label2.Size = new Size(155, 15);
            label2.TabIndex = 1;
            label2.Text = "Kan ikke finde positionsfiler.";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.BackColor = Color.Red;
            label1.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            label1.ForeColor = Color.White;
            label1.Location = new Point(29, 17);
            label1.Name = "label1";
            label1.Size = new Size(30, 15);
            label1.TabIndex = 0;
            label1.Text = "FEJL";
            // 
            // PopupPosition
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(496, 628);
            Controls.Add(pnlFejl);
            Controls.Add(pnlButtons);
            Controls.Add(dgvPos);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PopupPosition";
            Text = "Positionsliste";
            FormClosing += PopupPosition_FormClosing;
            Load += PopupPosition_Load;
            KeyUp += PopupPosition_KeyUp;
            ((ISupportInitialize)dgvPos).EndInit();
            pnlButtons.ResumeLayout(false);
            pnlFejl.ResumeLayout(false);
            pnlFejl.PerformLayout();
            ResumeLayout(false);
        }
    }
}
