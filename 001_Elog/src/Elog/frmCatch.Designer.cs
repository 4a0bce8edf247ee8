namespace Elog
{
    partial class frmCatch
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlGear = new System.Windows.Forms.Panel();
            this.dgvGear = new System.Windows.Forms.DataGridView();
            this.lbVaelgRedskab = new System.Windows.Forms.Label();
            this.pnlSet = new System.Windows.Forms.Panel();
            this.lbGearSet = new System.Windows.Forms.Label();
            this.lbAntalSet = new System.Windows.Forms.Label();
            this.txGearCount = new System.Windows.Forms.TextBox();
            this.lbUdsatSet2 = new System.Windows.Forms.Label();
            this.ucDateTimeSet2 = new Elog.ucDateTime();
            this.ucPositionSet2 = new Elog.ucPosition();
            this.ucAreaSet2 = new Elog.ucArea3();
            this.pnlGet = new System.Windows.Forms.Panel();
            this.lbGearGet = new System.Windows.Forms.Label();
            this.lbSidstUdsatGet = new System.Windows.Forms.Label();
            this.lbAntalGet = new System.Windows.Forms.Label();
            this.txGearCountGet = new System.Windows.Forms.TextBox();
            this.lbSoakTimeTekst = new System.Windows.Forms.Label();
            this.lbSoakTime = new System.Windows.Forms.Label();
            this.lbHentet = new System.Windows.Forms.Label();
            this.ucDateTimeGet2 = new Elog.ucDateTime();
            this.ucPositionGet2 = new Elog.ucPosition();
            this.ucAreaGet2 = new Elog.ucArea3();
            this.pnlSetGet = new System.Windows.Forms.Panel();
            this.lbGearSetGet = new System.Windows.Forms.Label();
            this.lbPartner = new System.Windows.Forms.Label();
            this.cbPartner = new System.Windows.Forms.ComboBox();
            this.lbUdsat = new System.Windows.Forms.Label();
            this.ucDateTimeSet = new Elog.ucDateTime();
            this.ucPositionSet = new Elog.ucPosition();
            this.lbIndhalet = new System.Windows.Forms.Label();
            this.ucDateTimeGet = new Elog.ucDateTime();
            this.ucPositionGet = new Elog.ucPosition();
            this.lbFangst = new System.Windows.Forms.Label();
            this.ucDateTimeCatch = new Elog.ucDateTime();
            this.ucPositionCatch = new Elog.ucPosition();
            this.ucAreaSetGet = new Elog.ucArea3();
            this.pnlCatch = new System.Windows.Forms.Panel();
            this.lbCatch = new System.Windows.Forms.Label();
            this.dgvCatch = new System.Windows.Forms.DataGridView();
            this.lbDiscard = new System.Windows.Forms.Label();
            this.dgvDiscard = new System.Windows.Forms.DataGridView();
            this.cbxNoCatch = new System.Windows.Forms.CheckBox();
            this.cbxTrialCatch = new System.Windows.Forms.CheckBox();
            this.btnGearProblem = new System.Windows.Forms.Button();
            this.gbNotes = new System.Windows.Forms.GroupBox();
            this.txNotes = new System.Windows.Forms.TextBox();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnSaveTransmit = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.GearCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GearDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GearActivity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RecordID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GearName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GearData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Action = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SetDateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GearCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CatchSpecies = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CatchKg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CatchCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CatchBMSKg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CatchBMSCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DiscardSpecies = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DiscardKg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DiscardCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DiscardReason = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCatch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDiscard)).BeginInit();
            this.SuspendLayout();
            this.GearCode.Name = "GearCode";
            this.GearCode.HeaderText = "Kode";
            this.GearCode.Width = 60;
            this.GearCode.Visible = false;
            this.GearDescription.Name = "GearDescription";
            this.GearDescription.HeaderText = "Redskab";
            this.GearDescription.Width = 300;
            this.GearActivity.Name = "GearActivity";
            this.GearActivity.HeaderText = "Aktivitet";
            this.GearActivity.Width = 60;
            this.GearActivity.Visible = false;
            this.RecordID.Name = "RecordID";
            this.RecordID.HeaderText = "Id";
            this.RecordID.Width = 40;
            this.RecordID.Visible = false;
            this.GearName.Name = "GearName";
            this.GearName.HeaderText = "Navn";
            this.GearName.Width = 150;
            this.GearName.Visible = false;
            this.GearData.Name = "GearData";
            this.GearData.HeaderText = "Data";
            this.GearData.Width = 200;
            this.GearData.Visible = false;
            this.Action.Name = "Action";
            this.Action.HeaderText = "Handling";
            this.Action.Width = 70;
            this.SetDateTime.Name = "SetDateTime";
            this.SetDateTime.HeaderText = "Udsat";
            this.SetDateTime.Width = 130;
            this.GearCount.Name = "GearCount";
            this.GearCount.HeaderText = "Antal";
            this.GearCount.Width = 50;
            this.CatchSpecies.Name = "CatchSpecies";
            this.CatchSpecies.HeaderText = "Art";
            this.CatchSpecies.Width = 80;
            this.CatchKg.Name = "CatchKg";
            this.CatchKg.HeaderText = "Kg";
            this.CatchKg.Width = 100;
            this.CatchCount.Name = "CatchCount";
            this.CatchCount.HeaderText = "Antal";
            this.CatchCount.Width = 70;
            this.CatchBMSKg.Name = "CatchBMSKg";
            this.CatchBMSKg.HeaderText = "BMS kg";
            this.CatchBMSKg.Width = 100;
            this.CatchBMSCount.Name = "CatchBMSCount";
            this.CatchBMSCount.HeaderText = "BMS antal";
            this.CatchBMSCount.Width = 80;
            this.DiscardSpecies.Name = "DiscardSpecies";
            this.DiscardSpecies.HeaderText = "Art";
            this.DiscardSpecies.Width = 60;
            this.DiscardKg.Name = "DiscardKg";
            this.DiscardKg.HeaderText = "Kg";
            this.DiscardKg.Width = 70;
            this.DiscardCount.Name = "DiscardCount";
            this.DiscardCount.HeaderText = "Antal";
            this.DiscardCount.Width = 50;
            this.DiscardReason.Name = "DiscardReason";
            this.DiscardReason.HeaderText = "Årsag";
            this.DiscardReason.Width = 150;
            this.DiscardReason.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.DropDownButton;
            // pnlGear
            this.pnlGear.Name = "pnlGear";
            this.pnlGear.Location = new System.Drawing.Point(8, 8);
            this.pnlGear.Size = new System.Drawing.Size(880, 420);
            this.Controls.Add(this.pnlGear);
            // dgvGear
            this.dgvGear.Name = "dgvGear";
            this.dgvGear.Location = new System.Drawing.Point(0, 24);
            this.dgvGear.Size = new System.Drawing.Size(880, 396);
            this.dgvGear.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.GearCode, this.GearDescription, this.GearActivity, this.RecordID, this.GearName, this.GearData, this.Action, this.SetDateTime, this.GearCount });
            this.dgvGear.AllowUserToAddRows = false;
            this.dgvGear.AllowUserToDeleteRows = false;
            this.dgvGear.ReadOnly = true;
            this.dgvGear.RowHeadersVisible = false;
            this.dgvGear.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvGear.MultiSelect = false;
            this.dgvGear.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvGear_CellMouseDoubleClick);
            this.dgvGear.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvGear_KeyDown);
            this.dgvGear.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvGear_KeyUp);
            this.dgvGear.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.dgvGear_PreviewKeyDown);
            this.pnlGear.Controls.Add(this.dgvGear);
            // lbVaelgRedskab
            this.lbVaelgRedskab.Name = "lbVaelgRedskab";
            this.lbVaelgRedskab.Location = new System.Drawing.Point(0, 4);
            this.lbVaelgRedskab.Size = new System.Drawing.Size(600, 18);
            this.lbVaelgRedskab.AutoSize = false;
            this.lbVaelgRedskab.Text = "Vælg redskab (dobbeltklik eller Enter)";
            this.pnlGear.Controls.Add(this.lbVaelgRedskab);
            // pnlSet
            this.pnlSet.Name = "pnlSet";
            this.pnlSet.Location = new System.Drawing.Point(8, 8);
            this.pnlSet.Size = new System.Drawing.Size(880, 200);
            this.Controls.Add(this.pnlSet);
            // lbGearSet
            this.lbGearSet.Name = "lbGearSet";
            this.lbGearSet.Location = new System.Drawing.Point(0, 4);
            this.lbGearSet.Size = new System.Drawing.Size(860, 18);
            this.lbGearSet.AutoSize = false;
            this.pnlSet.Controls.Add(this.lbGearSet);
            // lbAntalSet
            this.lbAntalSet.Name = "lbAntalSet";
            this.lbAntalSet.Location = new System.Drawing.Point(0, 32);
            this.lbAntalSet.Size = new System.Drawing.Size(120, 18);
            this.lbAntalSet.AutoSize = false;
            this.lbAntalSet.Text = "Antal redskaber";
            this.pnlSet.Controls.Add(this.lbAntalSet);
            // txGearCount
            this.txGearCount.Name = "txGearCount";
            this.txGearCount.Location = new System.Drawing.Point(130, 30);
            this.txGearCount.Size = new System.Drawing.Size(80, 23);
            this.txGearCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tx_NumeriskKeyPress);
            this.pnlSet.Controls.Add(this.txGearCount);
            // lbUdsatSet2
            this.lbUdsatSet2.Name = "lbUdsatSet2";
            this.lbUdsatSet2.Location = new System.Drawing.Point(0, 66);
            this.lbUdsatSet2.Size = new System.Drawing.Size(120, 18);
            this.lbUdsatSet2.AutoSize = false;
            this.lbUdsatSet2.Text = "Udsat";
            this.pnlSet.Controls.Add(this.lbUdsatSet2);
            // ucDateTimeSet2
            this.ucDateTimeSet2.Name = "ucDateTimeSet2";
            this.ucDateTimeSet2.Location = new System.Drawing.Point(130, 60);
            this.ucDateTimeSet2.Size = new System.Drawing.Size(283, 36);
            this.pnlSet.Controls.Add(this.ucDateTimeSet2);
            // ucPositionSet2
            this.ucPositionSet2.Name = "ucPositionSet2";
            this.ucPositionSet2.Tag = "ucAreaSet2";
            this.ucPositionSet2.Location = new System.Drawing.Point(430, 52);
            this.ucPositionSet2.Size = new System.Drawing.Size(306, 59);
            this.pnlSet.Controls.Add(this.ucPositionSet2);
            // ucAreaSet2
            this.ucAreaSet2.Name = "ucAreaSet2";
            this.ucAreaSet2.Location = new System.Drawing.Point(130, 120);
            this.ucAreaSet2.Size = new System.Drawing.Size(579, 55);
            this.pnlSet.Controls.Add(this.ucAreaSet2);
            // pnlGet
            this.pnlGet.Name = "pnlGet";
            this.pnlGet.Location = new System.Drawing.Point(8, 8);
            this.pnlGet.Size = new System.Drawing.Size(880, 200);
            this.Controls.Add(this.pnlGet);
            // lbGearGet
            this.lbGearGet.Name = "lbGearGet";
            this.lbGearGet.Location = new System.Drawing.Point(0, 4);
            this.lbGearGet.Size = new System.Drawing.Size(600, 18);
            this.lbGearGet.AutoSize = false;
            this.pnlGet.Controls.Add(this.lbGearGet);
            // lbSidstUdsatGet
            this.lbSidstUdsatGet.Name = "lbSidstUdsatGet";
            this.lbSidstUdsatGet.Location = new System.Drawing.Point(610, 4);
            this.lbSidstUdsatGet.Size = new System.Drawing.Size(260, 18);
            this.lbSidstUdsatGet.AutoSize = false;
            this.pnlGet.Controls.Add(this.lbSidstUdsatGet);
            // lbAntalGet
            this.lbAntalGet.Name = "lbAntalGet";
            this.lbAntalGet.Location = new System.Drawing.Point(0, 32);
            this.lbAntalGet.Size = new System.Drawing.Size(120, 18);
            this.lbAntalGet.AutoSize = false;
            this.lbAntalGet.Text = "Antal redskaber";
            this.pnlGet.Controls.Add(this.lbAntalGet);
            // txGearCountGet
            this.txGearCountGet.Name = "txGearCountGet";
            this.txGearCountGet.Location = new System.Drawing.Point(130, 30);
            this.txGearCountGet.Size = new System.Drawing.Size(80, 23);
            this.txGearCountGet.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tx_NumeriskKeyPress);
            this.pnlGet.Controls.Add(this.txGearCountGet);
            // lbSoakTimeTekst
            this.lbSoakTimeTekst.Name = "lbSoakTimeTekst";
            this.lbSoakTimeTekst.Location = new System.Drawing.Point(230, 32);
            this.lbSoakTimeTekst.Size = new System.Drawing.Size(120, 18);
            this.lbSoakTimeTekst.AutoSize = false;
            this.lbSoakTimeTekst.Text = "Varighed (timer)";
            this.pnlGet.Controls.Add(this.lbSoakTimeTekst);
            // lbSoakTime
            this.lbSoakTime.Name = "lbSoakTime";
            this.lbSoakTime.Location = new System.Drawing.Point(360, 32);
            this.lbSoakTime.Size = new System.Drawing.Size(80, 18);
            this.lbSoakTime.AutoSize = false;
            this.pnlGet.Controls.Add(this.lbSoakTime);
            // lbHentet
            this.lbHentet.Name = "lbHentet";
            this.lbHentet.Location = new System.Drawing.Point(0, 66);
            this.lbHentet.Size = new System.Drawing.Size(120, 18);
            this.lbHentet.AutoSize = false;
            this.lbHentet.Text = "Hentet";
            this.pnlGet.Controls.Add(this.lbHentet);
            // ucDateTimeGet2
            this.ucDateTimeGet2.Name = "ucDateTimeGet2";
            this.ucDateTimeGet2.Location = new System.Drawing.Point(130, 60);
            this.ucDateTimeGet2.Size = new System.Drawing.Size(283, 36);
            this.pnlGet.Controls.Add(this.ucDateTimeGet2);
            // ucPositionGet2
            this.ucPositionGet2.Name = "ucPositionGet2";
            this.ucPositionGet2.Tag = "ucAreaGet2";
            this.ucPositionGet2.Location = new System.Drawing.Point(430, 52);
            this.ucPositionGet2.Size = new System.Drawing.Size(306, 59);
            this.pnlGet.Controls.Add(this.ucPositionGet2);
            // ucAreaGet2
            this.ucAreaGet2.Name = "ucAreaGet2";
            this.ucAreaGet2.Location = new System.Drawing.Point(130, 120);
            this.ucAreaGet2.Size = new System.Drawing.Size(579, 55);
            this.pnlGet.Controls.Add(this.ucAreaGet2);
            // pnlSetGet
            this.pnlSetGet.Name = "pnlSetGet";
            this.pnlSetGet.Location = new System.Drawing.Point(8, 8);
            this.pnlSetGet.Size = new System.Drawing.Size(880, 300);
            this.Controls.Add(this.pnlSetGet);
            // lbGearSetGet
            this.lbGearSetGet.Name = "lbGearSetGet";
            this.lbGearSetGet.Location = new System.Drawing.Point(0, 4);
            this.lbGearSetGet.Size = new System.Drawing.Size(860, 18);
            this.lbGearSetGet.AutoSize = false;
            this.pnlSetGet.Controls.Add(this.lbGearSetGet);
            // lbPartner
            this.lbPartner.Name = "lbPartner";
            this.lbPartner.Location = new System.Drawing.Point(0, 32);
            this.lbPartner.Size = new System.Drawing.Size(120, 18);
            this.lbPartner.AutoSize = false;
            this.lbPartner.Text = "Makkerfartøj";
            this.pnlSetGet.Controls.Add(this.lbPartner);
            // cbPartner
            this.cbPartner.Name = "cbPartner";
            this.cbPartner.Location = new System.Drawing.Point(130, 30);
            this.cbPartner.Size = new System.Drawing.Size(500, 23);
            this.cbPartner.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPartner.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbPartner_DrawItem);
            this.pnlSetGet.Controls.Add(this.cbPartner);
            // lbUdsat
            this.lbUdsat.Name = "lbUdsat";
            this.lbUdsat.Location = new System.Drawing.Point(0, 66);
            this.lbUdsat.Size = new System.Drawing.Size(120, 18);
            this.lbUdsat.AutoSize = false;
            this.lbUdsat.Text = "Udsat";
            this.pnlSetGet.Controls.Add(this.lbUdsat);
            // ucDateTimeSet
            this.ucDateTimeSet.Name = "ucDateTimeSet";
            this.ucDateTimeSet.Location = new System.Drawing.Point(130, 60);
            this.ucDateTimeSet.Size = new System.Drawing.Size(283, 36);
            this.pnlSetGet.Controls.Add(this.ucDateTimeSet);
            // ucPositionSet
            this.ucPositionSet.Name = "ucPositionSet";
            this.ucPositionSet.Location = new System.Drawing.Point(430, 52);
            this.ucPositionSet.Size = new System.Drawing.Size(306, 59);
            this.pnlSetGet.Controls.Add(this.ucPositionSet);
            // lbIndhalet
            this.lbIndhalet.Name = "lbIndhalet";
            this.lbIndhalet.Location = new System.Drawing.Point(0, 126);
            this.lbIndhalet.Size = new System.Drawing.Size(120, 18);
            this.lbIndhalet.AutoSize = false;
            this.lbIndhalet.Text = "Indhalet";
            this.pnlSetGet.Controls.Add(this.lbIndhalet);
            // ucDateTimeGet
            this.ucDateTimeGet.Name = "ucDateTimeGet";
            this.ucDateTimeGet.Location = new System.Drawing.Point(130, 120);
            this.ucDateTimeGet.Size = new System.Drawing.Size(283, 36);
            this.pnlSetGet.Controls.Add(this.ucDateTimeGet);
            // ucPositionGet
            this.ucPositionGet.Name = "ucPositionGet";
            this.ucPositionGet.Location = new System.Drawing.Point(430, 112);
            this.ucPositionGet.Size = new System.Drawing.Size(306, 59);
            this.pnlSetGet.Controls.Add(this.ucPositionGet);
            // lbFangst
            this.lbFangst.Name = "lbFangst";
            this.lbFangst.Location = new System.Drawing.Point(0, 186);
            this.lbFangst.Size = new System.Drawing.Size(120, 18);
            this.lbFangst.AutoSize = false;
            this.lbFangst.Text = "Fangst";
            this.pnlSetGet.Controls.Add(this.lbFangst);
            // ucDateTimeCatch
            this.ucDateTimeCatch.Name = "ucDateTimeCatch";
            this.ucDateTimeCatch.Location = new System.Drawing.Point(130, 180);
            this.ucDateTimeCatch.Size = new System.Drawing.Size(283, 36);
            this.pnlSetGet.Controls.Add(this.ucDateTimeCatch);
            // ucPositionCatch
            this.ucPositionCatch.Name = "ucPositionCatch";
            this.ucPositionCatch.Tag = "ucAreaSetGet";
            this.ucPositionCatch.Location = new System.Drawing.Point(430, 172);
            this.ucPositionCatch.Size = new System.Drawing.Size(306, 59);
            this.pnlSetGet.Controls.Add(this.ucPositionCatch);
            // ucAreaSetGet
            this.ucAreaSetGet.Name = "ucAreaSetGet";
            this.ucAreaSetGet.Location = new System.Drawing.Point(130, 238);
            this.ucAreaSetGet.Size = new System.Drawing.Size(579, 55);
            this.pnlSetGet.Controls.Add(this.ucAreaSetGet);
            // pnlCatch
            this.pnlCatch.Name = "pnlCatch";
            this.pnlCatch.Location = new System.Drawing.Point(8, 312);
            this.pnlCatch.Size = new System.Drawing.Size(880, 290);
            this.Controls.Add(this.pnlCatch);
            // lbCatch
            this.lbCatch.Name = "lbCatch";
            this.lbCatch.Location = new System.Drawing.Point(0, 0);
            this.lbCatch.Size = new System.Drawing.Size(300, 18);
            this.lbCatch.AutoSize = false;
            this.lbCatch.Text = "Fangst";
            this.pnlCatch.Controls.Add(this.lbCatch);
            // dgvCatch
            this.dgvCatch.Name = "dgvCatch";
            this.dgvCatch.Location = new System.Drawing.Point(0, 20);
            this.dgvCatch.Size = new System.Drawing.Size(520, 230);
            this.dgvCatch.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.CatchSpecies, this.CatchKg, this.CatchCount, this.CatchBMSKg, this.CatchBMSCount });
            this.dgvCatch.RowHeadersWidth = 24;
            this.pnlCatch.Controls.Add(this.dgvCatch);
            // lbDiscard
            this.lbDiscard.Name = "lbDiscard";
            this.lbDiscard.Location = new System.Drawing.Point(530, 0);
            this.lbDiscard.Size = new System.Drawing.Size(300, 18);
            this.lbDiscard.AutoSize = false;
            this.lbDiscard.Text = "Genudsætning";
            this.pnlCatch.Controls.Add(this.lbDiscard);
            // dgvDiscard
            this.dgvDiscard.Name = "dgvDiscard";
            this.dgvDiscard.Location = new System.Drawing.Point(530, 20);
            this.dgvDiscard.Size = new System.Drawing.Size(350, 230);
            this.dgvDiscard.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.DiscardSpecies, this.DiscardKg, this.DiscardCount, this.DiscardReason });
            this.dgvDiscard.RowHeadersWidth = 24;
            this.pnlCatch.Controls.Add(this.dgvDiscard);
            // cbxNoCatch
            this.cbxNoCatch.Name = "cbxNoCatch";
            this.cbxNoCatch.Location = new System.Drawing.Point(0, 258);
            this.cbxNoCatch.Size = new System.Drawing.Size(150, 24);
            this.cbxNoCatch.Text = "Ingen fangst";
            this.pnlCatch.Controls.Add(this.cbxNoCatch);
            // cbxTrialCatch
            this.cbxTrialCatch.Name = "cbxTrialCatch";
            this.cbxTrialCatch.Location = new System.Drawing.Point(160, 258);
            this.cbxTrialCatch.Size = new System.Drawing.Size(150, 24);
            this.cbxTrialCatch.Text = "Prøvefangst";
            this.pnlCatch.Controls.Add(this.cbxTrialCatch);
            // btnGearProblem
            this.btnGearProblem.Name = "btnGearProblem";
            this.btnGearProblem.Location = new System.Drawing.Point(330, 254);
            this.btnGearProblem.Size = new System.Drawing.Size(180, 30);
            this.btnGearProblem.Text = "Redskabsproblemer";
            this.btnGearProblem.Click += new System.EventHandler(this.btnGearProblem_Click);
            this.pnlCatch.Controls.Add(this.btnGearProblem);
            // gbNotes
            this.gbNotes.Name = "gbNotes";
            this.gbNotes.Location = new System.Drawing.Point(8, 606);
            this.gbNotes.Size = new System.Drawing.Size(560, 70);
            this.gbNotes.Text = "Bemærkninger";
            this.Controls.Add(this.gbNotes);
            // txNotes
            this.txNotes.Name = "txNotes";
            this.txNotes.Location = new System.Drawing.Point(8, 20);
            this.txNotes.Size = new System.Drawing.Size(540, 42);
            this.txNotes.Multiline = true;
            this.txNotes.MaxLength = 250;
            this.gbNotes.Controls.Add(this.txNotes);
            // btnBack
            this.btnBack.Name = "btnBack";
            this.btnBack.Location = new System.Drawing.Point(8, 684);
            this.btnBack.Size = new System.Drawing.Size(110, 40);
            this.btnBack.Text = "Tilbage";
            this.btnBack.Image = Elog.Properties.Resources.navigate_left;
            this.btnBack.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            this.Controls.Add(this.btnBack);
            // btnSave
            this.btnSave.Name = "btnSave";
            this.btnSave.Location = new System.Drawing.Point(470, 684);
            this.btnSave.Size = new System.Drawing.Size(130, 40);
            this.btnSave.Text = "Gem (F10)";
            this.btnSave.Image = Elog.Properties.Resources.floppy_disk_green;
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.Controls.Add(this.btnSave);
            // btnSaveTransmit
            this.btnSaveTransmit.Name = "btnSaveTransmit";
            this.btnSaveTransmit.Location = new System.Drawing.Point(606, 684);
            this.btnSaveTransmit.Size = new System.Drawing.Size(150, 40);
            this.btnSaveTransmit.Text = "Gem og send";
            this.btnSaveTransmit.Image = Elog.Properties.Resources.Save_Send;
            this.btnSaveTransmit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSaveTransmit.Click += new System.EventHandler(this.btnSaveTransmit_Click);
            this.Controls.Add(this.btnSaveTransmit);
            // btnClose
            this.btnClose.Name = "btnClose";
            this.btnClose.Location = new System.Drawing.Point(762, 684);
            this.btnClose.Size = new System.Drawing.Size(126, 40);
            this.btnClose.Text = "Luk (Esc)";
            this.btnClose.Image = Elog.Properties.Resources.exit;
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.Controls.Add(this.btnClose);
            // frmCatch
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(896, 732);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Icon = Elog.Properties.Resources.frmcatch;
            this.KeyPreview = true;
            this.Name = "frmCatch";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Fangst";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCatch_FormClosing);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmCatch_KeyUp);
            this.Load += new System.EventHandler(this.frmCatch_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDiscard)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlGear;
        private System.Windows.Forms.DataGridView dgvGear;
        private System.Windows.Forms.Label lbVaelgRedskab;
        private System.Windows.Forms.Panel pnlSet;
        private System.Windows.Forms.Label lbGearSet;
        private System.Windows.Forms.Label lbAntalSet;
        private System.Windows.Forms.TextBox txGearCount;
        private System.Windows.Forms.Label lbUdsatSet2;
        private Elog.ucDateTime ucDateTimeSet2;
        private Elog.ucPosition ucPositionSet2;
        private Elog.ucArea3 ucAreaSet2;
        private System.Windows.Forms.Panel pnlGet;
        private System.Windows.Forms.Label lbGearGet;
        private System.Windows.Forms.Label lbSidstUdsatGet;
        private System.Windows.Forms.Label lbAntalGet;
        private System.Windows.Forms.TextBox txGearCountGet;
        private System.Windows.Forms.Label lbSoakTimeTekst;
        private System.Windows.Forms.Label lbSoakTime;
        private System.Windows.Forms.Label lbHentet;
        private Elog.ucDateTime ucDateTimeGet2;
        private Elog.ucPosition ucPositionGet2;
        private Elog.ucArea3 ucAreaGet2;
        private System.Windows.Forms.Panel pnlSetGet;
        private System.Windows.Forms.Label lbGearSetGet;
        private System.Windows.Forms.Label lbPartner;
        private System.Windows.Forms.ComboBox cbPartner;
        private System.Windows.Forms.Label lbUdsat;
        private Elog.ucDateTime ucDateTimeSet;
        private Elog.ucPosition ucPositionSet;
        private System.Windows.Forms.Label lbIndhalet;
        private Elog.ucDateTime ucDateTimeGet;
        private Elog.ucPosition ucPositionGet;
        private System.Windows.Forms.Label lbFangst;
        private Elog.ucDateTime ucDateTimeCatch;
        private Elog.ucPosition ucPositionCatch;
        private Elog.ucArea3 ucAreaSetGet;
        private System.Windows.Forms.Panel pnlCatch;
        private System.Windows.Forms.Label lbCatch;
        private System.Windows.Forms.DataGridView dgvCatch;
        private System.Windows.Forms.Label lbDiscard;
        private System.Windows.Forms.DataGridView dgvDiscard;
        private System.Windows.Forms.CheckBox cbxNoCatch;
        private System.Windows.Forms.CheckBox cbxTrialCatch;
        private System.Windows.Forms.Button btnGearProblem;
        private System.Windows.Forms.GroupBox gbNotes;
        private System.Windows.Forms.TextBox txNotes;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnSaveTransmit;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.DataGridViewTextBoxColumn GearCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn GearDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn GearActivity;
        private System.Windows.Forms.DataGridViewTextBoxColumn RecordID;
        private System.Windows.Forms.DataGridViewTextBoxColumn GearName;
        private System.Windows.Forms.DataGridViewTextBoxColumn GearData;
        private System.Windows.Forms.DataGridViewTextBoxColumn Action;
        private System.Windows.Forms.DataGridViewTextBoxColumn SetDateTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn GearCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn CatchSpecies;
        private System.Windows.Forms.DataGridViewTextBoxColumn CatchKg;
        private System.Windows.Forms.DataGridViewTextBoxColumn CatchCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn CatchBMSKg;
        private System.Windows.Forms.DataGridViewTextBoxColumn CatchBMSCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn DiscardSpecies;
        private System.Windows.Forms.DataGridViewTextBoxColumn DiscardKg;
        private System.Windows.Forms.DataGridViewTextBoxColumn DiscardCount;
        private System.Windows.Forms.DataGridViewComboBoxColumn DiscardReason;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
