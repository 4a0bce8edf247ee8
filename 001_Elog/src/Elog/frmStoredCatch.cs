/*
 * Lists stored catch from the model in a read-only grid, then moves it either into landing
 * declaration drafts or out of storage as lost. Loading fills opbevaret and the grid in the same
 * order, and selection, transfer and deletion all map grid rows back to that list by RecordID. A
 * transfer first picks lines, by an entered kg amount or by checked rows. It then checks that
 * every page involved has a finished-logbook file, writes one draft per page, and only after that
 * deletes or shrinks the database rows. Each successful transfer or loss report reloads the grid
 * from the model.
 */
using Elog;
using Elog.Classes;
using Elog.Interfaces;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml.Linq;


namespace Elog
{
    // Opbevaret fangst: det ankomsten har opbevaret (fad/dam; ActionType STO i OmbordværendeFangst), ældste logbog først.
    // Det overføres (de valgte linjer, eller et antal kg fra ældste logbog og frem) som landet fangst til landingserklæringen
    // i kladden for den afsluttede logbog det blev opbevaret fra, som frmLandingDeclaration læser den, og forlader
    // opbevaringen; tabt fangst forlader blot opbevaringen.
    public partial class frmStoredCatch : Form
    {
        /// <summary>
        /// Model that reads and changes the stored-catch rows; it is passed in by the opening form.
        /// </summary>
        private IModel SQL;
        /// <summary>
        /// Form given at construction; it gets focus back when this form closes.
        /// </summary>
        private Form _frm;
        /// <summary>
        /// Created on the first error by Fejl and reused, so the messages from one action collect
        /// in one popup.
        /// </summary>
        private PopupError poperror;
        /// <summary>
        /// Rows currently shown, in grid order; Valgte looks lines up here by Id, so it must be
        /// reloaded whenever the grid is.
        /// </summary>
        private List<OnBoardCatch> opbevaret;

        XNamespace ns = Globals.ns;
        /// <summary>
        /// Fixed culture so weights are written with a point as decimal separator, e.g. 12.5,
        /// whatever the machine culture.
        /// </summary>
        readonly CultureInfo en = new CultureInfo("en-US");

        public frmStoredCatch(IModel model, Form frm)
        {
            InitializeComponent();
            _frm = frm;
            SQL = model;
        }


        #region PUBLIC METHODS

        #endregion


        #region PRIVATE METHODS

        private void frmStoredCatch_Load(object sender, EventArgs e)
        {
            FormSupport.SetupGridDesign(dgvCatch, -1);
            LoadStoredCatch();
        }

        private void LoadStoredCatch()
        {
            dgvCatch.Rows.Clear();
            // Page numbers are left-padded with zeros so they sort numerically: "9" becomes
            // "0000000009" and comes before "10"; Id breaks ties within a page.
            opbevaret = SQL.GetOnBoardCatch(Globals.STO).OrderBy(o => o.LogbldNr.PadLeft(10, '0')).ThenBy(o => o.Id).ToList();
            // Each row shows the total kg up to and including itself, e.g. lines of 100, 80 and 60
            // show 100, 180 and 240; an Antal of 0 is shown blank.
            decimal sum = 0;
            foreach (OnBoardCatch o in opbevaret)
                dgvCatch.Rows.Add(o.FAOKode, o.Kg.ToString(), o.Antal == 0 ? "" : o.Antal.ToString(), o.Farvand, o.EEZ, o.BMS, o.LogbldNr,
                                  (sum += o.Kg).ToString(), o.OpbevaringsEnhed, false, o.Id);
        }

        private List<OnBoardCatch> Valgte()
        {
            // A row counts as checked only when its Selected cell is exactly true; each checked
            // row is matched to its list entry by the hidden RecordID.
            return dgvCatch.Rows.Cast<DataGridViewRow>().Where(r => true.Equals(r.Cells["Selected"].Value))
                           .Select(r => opbevaret.First(o => o.Id == (int)r.Cells["RecordID"].Value)).ToList();
        }

        private void Fejl(string msg)
        {
            poperror ??= new PopupError(this);
            poperror.AddError(msg);
        }

        // Den afsluttede logbog (endelig aflevering) med sidenummeret
        private static string AfsluttetLogbog(string pageNo)
        {
            // Searches the current logbook folder for a finished-logbook file ending in this page
            // number; if several match, the name that sorts last wins, and null means the page is
            // not finished.
            return Directory.GetFiles(FolderInfo.CurrentLogBook, "finishedlogbook--*--" + pageNo + ".xml").Select(Path.GetFileName).OrderByDescending(f => f).FirstOrDefault();
        }

        // Fangsten bliver landet fangst i landingserklæringen i logbogens kladde; er der ingen (ikke sendt), begynder den
        // som frmLandingDeclaration begynder den: ankomstens tid, havn og landede fangst. Er logbogens landingserklæring
        // kvitteret, får den en ny landingserklæring med kun den overførte fangst
        private void TilLandingserklæring(string file, IEnumerable<(OnBoardCatch o, decimal kg)> linjer)
        {
            string draft = FormSupport.GetLogbookAndLandingDraftFilename(file);
            XElement xml = frmLandingDeclaration.LogbookWithLanding(file);
            XElement lerk = frmLandingDeclaration.LandingRecord(xml);
            if (lerk == null || lerk.Element(ns + "Status").Value != "Inserted")
            {
                XElement arrival = xml.Descendants(ns + "Arrival").First();
                XElement ld = new XElement(ns + "LandingDeclaration", arrival.Element(ns + "DateTime"),
                                new XElement(ns + "LandingHarbour", arrival.Element(ns + "ArrivalHarbour").Elements()));
                // The landed lines are taken from the arrival's DetailCollection elements whose
                // ActionType is LAN, with area and nation read from their first matching
                // descendants.
                if (lerk == null)
                    foreach (XElement dc in arrival.Elements(ns + "DetailCollection").Where(d => d.Element(ns + "ActionType")?.Value == Globals.LAN))
                        ld.Add(Linje(dc.Descendants(ns + "CatchAreaName").First().Value, dc.Descendants(ns + "NationCode").First().Value, dc.Element(ns + "Detail").Elements()));
                // The new record takes the next sequence number from the logbook XML and is
                // appended to it, so the loop below finds its LandingDeclaration.
                lerk = new XElement(ns + "Record",
                            new XElement(ns + "SequenceNo", LogbookXmlHelper.GetNextSequenceNoFromElement(xml)),
                            new XElement(ns + "Status", "Inserted"),
                            ld);
                xml.Add(lerk);
            }
            // Count is written only when the whole line moves; a split line, e.g. 50 of 80 kg,
            // carries weight only, and LINQ to XML skips the null element.
            foreach ((OnBoardCatch o, decimal kg) in linjer)
                lerk.Element(ns + "LandingDeclaration").Add(Linje(o.Farvand, o.EEZ, new[] {
                    new XElement(ns + "SpeciesCode", o.FAOKode),
                    new XElement(ns + "Weight", kg.ToString(en)),
                    kg == o.Kg && o.Antal > 0 ? new XElement(ns + "Count", o.Antal) : null,
                    new XElement(ns + "CatchProperty", o.BMS ? Globals.BMS : Globals.LSC) }));
            // Saved to the draft file derived from the finished logbook name, not to the finished
            // file itself.
            LogbookXmlHelper.SaveLogBookXmlAs(draft, xml);
        }

        // En linje som frmLandingDeclaration læser den (AddLine); tilstand og konservering udfyldes dér
        private XElement Linje(string farvand, string eez, IEnumerable<XElement> detail)
        {
            return new XElement(ns + "DetailCollection",
                        new XElement(ns + "CatchArea",
                            new XElement(ns + "CatchAreaName", farvand),
                            new XElement(ns + "NationCode", eez)),
                        new XElement(ns + "Detail", detail, new XElement(ns + "Presentation", ""), new XElement(ns + "Preservation", "")));
        }

        #endregion

        #region CONTROL EVENTS
        private void btnClose_Click(object sender, EventArgs e)
        {
           Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            poperror?.ClearClose();
            FormSupport.ClearError(this, txKg, toolTip1);

            // Efter mængde fra ældste logbog først (den sidste linje deles), ellers de valgte linjer
            bool efterKg = decimal.TryParse(txKg.Text, out decimal kg) && kg > 0;
            List<(OnBoardCatch o, decimal kg)> flyt = new List<(OnBoardCatch o, decimal kg)>();
            // Trace in amount mode: 150 kg over lines of 100, 80 and 60 takes 100, then 50,
            // leaving kg at 0, so the loop stops before the third line; an amount above the total
            // moves every line.
            foreach (OnBoardCatch o in efterKg ? opbevaret : Valgte())
            {
                if (efterKg && kg <= 0) break;
                decimal k = efterKg ? Math.Min(kg, o.Kg) : o.Kg;
                kg -= k;
                flyt.Add((o, k));
            }
            // Empty when nothing is checked and no amount was entered, or when there are no stored
            // lines.
            if (flyt.Count == 0) { FormSupport.SetError(this, txKg, toolTip1, ""); Fejl("Antal kg mangler udfyldelse, eller ingen linjer er valgt!"); return; }
            // Each distinct page is resolved once, and a page without a finished logbook stops the
            // whole transfer before anything is written.
            Dictionary<string, string> afsluttet = flyt.Select(f => f.o.LogbldNr).Distinct().ToDictionary(p => p, AfsluttetLogbog);
            string ikkeAfsluttet = afsluttet.FirstOrDefault(a => a.Value == null).Key;
            if (ikkeAfsluttet != null) { Fejl("Logbog " + ikkeAfsluttet + " er ikke afsluttet (endelig aflevering)!"); return; }

            // One draft write per page, with its lines in list order.
            foreach (var logbog in flyt.GroupBy(f => f.o.LogbldNr))
                TilLandingserklæring(afsluttet[logbog.Key], logbog);
            // Database changes come after all drafts are saved: a moved line is deleted, and a
            // split one is inserted again with the remaining kg, e.g. 80 - 50 = 30.
            foreach ((OnBoardCatch o, decimal k) in flyt)
            {
                SQL.DeleteOnBoardCatchById(o.Id);
                if (k < o.Kg) { o.Kg -= k; SQL.AddOrUpdateOnBoardCatch(o, "i"); }
            }
            // Clearing the amount means the next transfer uses the checked rows unless a new
            // amount is typed.
            txKg.Text = "";
            LoadStoredCatch();
        }
        #endregion

        private void btnLostCatch_Click(object sender, EventArgs e)
        {
            poperror?.ClearClose();
            List<OnBoardCatch> valgte = Valgte();
            if (valgte.Count == 0) { Fejl("Ingen linjer er valgt!"); return; }
            // Lost catch is only deleted from storage; nothing is written to any landing
            // declaration.
            if (MessageBox.Show("Er den valgte fangst tabt? Den fjernes fra opbevaret fangst.", "SPØRGSMÅL", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            foreach (OnBoardCatch o in valgte)
                SQL.DeleteOnBoardCatchById(o.Id);
            LoadStoredCatch();
        }

        private void pbAll_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvCatch.Rows) row.Cells["Selected"].Value = true;
        }

        private void pbNone_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvCatch.Rows) row.Cells["Selected"].Value = false;
        }

        // Gitteret er skrivebeskyttet; et klik i Valgt vælger/fravælger linjen
        private void dgvCatch_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks (row -1) and clicks in other columns are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex != Selected.Index) return;
            DataGridViewCell cell = dgvCatch.Rows[e.RowIndex].Cells[e.ColumnIndex];
            // A null cell counts as unchecked, so the first click sets it to true.
            cell.Value = !true.Equals(cell.Value);
        }

        private void frmStoredCatch_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes any error popup opened by Fejl and hands focus back to the opening form.
            poperror?.Close();
            _frm?.Focus();
        }

        #region INITIALIZE/DISPOSE COMPONENT
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The Selected and RecordID column names are looked up as strings by Valgte and the
        /// cell-click handler, so renaming them here breaks selection.
        /// </summary>
        private void InitializeComponent()
{
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStoredCatch));
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnLostCatch = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.gbKg = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txKg = new System.Windows.Forms.TextBox();
            this.lbKg = new System.Windows.Forms.Label();
            this.gbLogbook = new System.Windows.Forms.GroupBox();
            this.pbNone = new System.Windows.Forms.PictureBox();
            this.pbAll = new System.Windows.Forms.PictureBox();
            this.dgvCatch = new System.Windows.Forms.DataGridView();
            this.Art = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Kg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AntalStk = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Farvand = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Eez = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BMS = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Logbog = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RunningSum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StorageUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Selected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.RecordID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlButtons.SuspendLayout();
            this.gbKg.SuspendLayout();
            this.gbLogbook.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbNone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCatch)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            this.pnlButtons.BackColor = System.Drawing.Color.Ivory;
            this.pnlButtons.Controls.Add(this.btnLostCatch);
            this.pnlButtons.Controls.Add(this.btnClose);
            this.pnlButtons.Controls.Add(this.btnSave);
            this.pnlButtons.Location = new System.Drawing.Point(809, 0);
            this.pnlButtons.Margin = new System.Windows.Forms.Padding(4);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(199, 643);
            this.pnlButtons.TabIndex = 11;
            // 
            // btnLostCatch
            // 
            this.btnLostCatch.Image = global::Elog.Properties.Resources.satellite_dish;
            this.btnLostCatch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLostCatch.Location = new System.Drawing.Point(11, 134);
            this.btnLostCatch.Margin = new System.Windows.Forms.Padding(4);
            this.btnLostCatch.Name = "btnLostCatch";
            this.btnLostCatch.Size = new System.Drawing.Size(175, 37);
            this.btnLostCatch.TabIndex = 2;
            this.btnLostCatch.Text = "Rapportér tabt fangst";
            this.btnLostCatch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnLostCatch.UseVisualStyleBackColor = true;
            this.btnLostCatch.Click += new System.EventHandler(this.btnLostCatch_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnClose.Image = global::Elog.Properties.Resources.exit;
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.Location = new System.Drawing.Point(11, 593);
            this.btnClose.Margin = new System.Windows.Forms.Padding(4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(175, 37);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "&Luk";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.Image = global::Elog.Properties.Resources.redo;
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(11, 11);
            this.btnSave.Margin = new System.Windows.Forms.Padding(4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(175, 50);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Overfør til \r\nlandingserklæring";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // gbKg
            // 
            this.gbKg.Controls.Add(this.label1);
            this.gbKg.Controls.Add(this.txKg);
            this.gbKg.Controls.Add(this.lbKg);
            this.gbKg.Location = new System.Drawing.Point(12, 12);
            this.gbKg.Name = "gbKg";
            this.gbKg.Size = new System.Drawing.Size(790, 81);
            this.gbKg.TabIndex = 13;
            this.gbKg.TabStop = false;
            this.gbKg.Text = "Overfør på basis af mængde";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(449, 15);
            this.label1.TabIndex = 2;
            this.label1.Text = "Der overføres fra ældste logbog(bøger) først indtil det passer med antal indtastet kg.";
            // 
            // txKg
            // 
            this.txKg.Location = new System.Drawing.Point(216, 22);
            this.txKg.Name = "txKg";
            this.txKg.Size = new System.Drawing.Size(69, 23);
            this.txKg.TabIndex = 1;
            // 
            // lbKg
            // 
            this.lbKg.AutoSize = true;
            this.lbKg.Location = new System.Drawing.Point(7, 25);
            this.lbKg.Name = "lbKg";
            this.lbKg.Size = new System.Drawing.Size(183, 15);
            this.lbKg.TabIndex = 0;
            this.lbKg.Text = "Indtast antal kg der skal overføres";
            // 
            // gbLogbook
            // 
            this.gbLogbook.Controls.Add(this.pbNone);
            this.gbLogbook.Controls.Add(this.pbAll);
            this.gbLogbook.Controls.Add(this.dgvCatch);
            this.gbLogbook.Location = new System.Drawing.Point(12, 99);
            this.gbLogbook.Name = "gbLogbook";
            this.gbLogbook.Size = new System.Drawing.Size(790, 531);
            this.gbLogbook.TabIndex = 14;
            this.gbLogbook.TabStop = false;
            this.gbLogbook.Text = "Overfør på basis af logbog";
            // 
            // pbNone
            // 
            this.pbNone.Image = global::Elog.Properties.Resources.Minus16;
            this.pbNone.Location = new System.Drawing.Point(730, 12);
            this.pbNone.Name = "pbNone";
            this.pbNone.Size = new System.Drawing.Size(16, 16);
            this.pbNone.TabIndex = 15;
            this.pbNone.TabStop = false;
            this.toolTip1.SetToolTip(this.pbNone, "Vælg ingen");
            this.pbNone.Click += new System.EventHandler(this.pbNone_Click);
            // 
            // pbAll
            // 
            this.pbAll.Image = global::Elog.Properties.Resources.Add16;
            this.pbAll.Location = new System.Drawing.Point(708, 12);
            this.pbAll.Name = "pbAll";
            this.pbAll.Size = new System.Drawing.Size(16, 16);
            this.pbAll.TabIndex = 14;
            this.pbAll.TabStop = false;
            this.toolTip1.SetToolTip(this.pbAll, "Vælg alle");
            this.pbAll.Click += new System.EventHandler(this.pbAll_Click);
            // 
            // dgvCatch
            // 
            this.dgvCatch.AllowUserToAddRows = false;
            this.dgvCatch.AllowUserToDeleteRows = false;
            this.dgvCatch.AllowUserToResizeColumns = false;
            this.dgvCatch.AllowUserToResizeRows = false;
            this.dgvCatch.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCatch.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Art,
            this.Kg,
            this.AntalStk,
            this.Farvand,
            this.Eez,
            this.BMS,
            this.Logbog,
            this.RunningSum,
            this.StorageUnit,
            this.Selected,
            this.RecordID});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvCatch.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvCatch.Location = new System.Drawing.Point(7, 30);
            this.dgvCatch.Margin = new System.Windows.Forms.Padding(4);
            this.dgvCatch.Name = "dgvCatch";
            this.dgvCatch.ReadOnly = true;
            this.dgvCatch.RowHeadersVisible = false;
            this.dgvCatch.RowHeadersWidth = 51;
            this.dgvCatch.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvCatch.ShowCellErrors = false;
            this.dgvCatch.ShowCellToolTips = false;
            this.dgvCatch.ShowEditingIcon = false;
            this.dgvCatch.ShowRowErrors = false;
            this.dgvCatch.Size = new System.Drawing.Size(776, 494);
            this.dgvCatch.TabIndex = 13;
            this.dgvCatch.TabStop = false;
            this.dgvCatch.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCatch_CellClick);
            // 
            // Art
            // 
            this.Art.HeaderText = "Art";
            this.Art.MinimumWidth = 6;
            this.Art.Name = "Art";
            this.Art.ReadOnly = true;
            this.Art.Width = 50;
            // 
            // Kg
            // 
            this.Kg.HeaderText = "Kg";
            this.Kg.MinimumWidth = 6;
            this.Kg.Name = "Kg";
            this.Kg.ReadOnly = true;
            this.Kg.Width = 75;
            // 
            // AntalStk
            // 
            this.AntalStk.HeaderText = "Styk";
            this.AntalStk.MinimumWidth = 6;
            this.AntalStk.Name = "AntalStk";
            this.AntalStk.ReadOnly = true;
            this.AntalStk.Width = 50;
            // 
            // Farvand
            // 
            this.Farvand.HeaderText = "Farvand";
            this.Farvand.MinimumWidth = 6;
            this.Farvand.Name = "Farvand";
            this.Farvand.ReadOnly = true;
            this.Farvand.Width = 75;
            // 
            // Eez
            // 
            this.Eez.HeaderText = "Økonomisk zone";
            this.Eez.MinimumWidth = 6;
            this.Eez.Name = "Eez";
            this.Eez.ReadOnly = true;
            this.Eez.Width = 120;
            // 
            // BMS
            // 
            this.BMS.HeaderText = "BMS";
            this.BMS.MinimumWidth = 6;
            this.BMS.Name = "BMS";
            this.BMS.ReadOnly = true;
            this.BMS.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.BMS.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.BMS.Width = 50;
            // 
            // Logbog
            // 
            this.Logbog.HeaderText = "Logblad nr.";
            this.Logbog.MinimumWidth = 6;
            this.Logbog.Name = "Logbog";
            this.Logbog.ReadOnly = true;
            // 
            // RunningSum
            // 
            this.RunningSum.HeaderText = "Løbende Sum";
            this.RunningSum.Name = "RunningSum";
            this.RunningSum.ReadOnly = true;
            this.RunningSum.Width = 75;
            // 
            // StorageUnit
            // 
            this.StorageUnit.HeaderText = "Op. enhed";
            this.StorageUnit.Name = "StorageUnit";
            this.StorageUnit.ReadOnly = true;
            // 
            // Selected
            // 
            this.Selected.HeaderText = "Valgt";
            this.Selected.Name = "Selected";
            this.Selected.ReadOnly = true;
            this.Selected.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Selected.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Selected.Width = 50;
            // 
            // RecordID
            // 
            this.RecordID.HeaderText = "RecordID";
            this.RecordID.Name = "RecordID";
            this.RecordID.ReadOnly = true;
            this.RecordID.Visible = false;
            // 
            // frmStoredCatch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 637);
            this.Controls.Add(this.gbLogbook);
            this.Controls.Add(this.gbKg);
            this.Controls.Add(this.pnlButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmStoredCatch";
            this.Text = "Opbevaret fangst";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmStoredCatch_FormClosing);
            this.Load += new System.EventHandler(this.frmStoredCatch_Load);
            this.pnlButtons.ResumeLayout(false);
            this.gbKg.ResumeLayout(false);
            this.gbKg.PerformLayout();
            this.gbLogbook.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbNone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCatch)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        #region FIELDS
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox gbKg;
        private System.Windows.Forms.TextBox txKg;
        private System.Windows.Forms.Label lbKg;
        private System.Windows.Forms.GroupBox gbLogbook;
        internal System.Windows.Forms.DataGridView dgvCatch;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnLostCatch;
        private System.Windows.Forms.PictureBox pbNone;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.PictureBox pbAll;
        private System.Windows.Forms.DataGridViewTextBoxColumn Art;
        private System.Windows.Forms.DataGridViewTextBoxColumn Kg;
        private System.Windows.Forms.DataGridViewTextBoxColumn AntalStk;
        private System.Windows.Forms.DataGridViewTextBoxColumn Farvand;
        private System.Windows.Forms.DataGridViewTextBoxColumn Eez;
        private System.Windows.Forms.DataGridViewCheckBoxColumn BMS;
        private System.Windows.Forms.DataGridViewTextBoxColumn Logbog;
        private System.Windows.Forms.DataGridViewTextBoxColumn RunningSum;
        private System.Windows.Forms.DataGridViewTextBoxColumn StorageUnit;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Selected;
        /// <summary>
        /// Hidden column holding each row's Id, used to map grid rows back to opbevaret.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn RecordID;
        #endregion



    }
}
