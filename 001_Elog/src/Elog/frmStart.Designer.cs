namespace Elog
{
    partial class frmStart
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.filerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logbogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.opsætningToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vedligeholdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hjælpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.emailLogbogsXmlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.afslutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aktuellogbogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.afsluttetLogbogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.opbevaretFangstToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BeskederToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.arterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nationerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.farvandeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tilstandeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.økonomiskeZonerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redskaberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.landingspladserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.opkøbereToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fartøjsførerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fasteFartøjsoplysningerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.makkerFartøjerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.indstillingerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tvingNyLogbogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tvingDatabaseTjekVedNæsteOpstartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.genstartKommunikationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.omJALTANIXElogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnDeparture = new System.Windows.Forms.Button();
            this.btnCatch = new System.Windows.Forms.Button();
            this.btnHail = new System.Windows.Forms.Button();
            this.btnArrival = new System.Windows.Forms.Button();
            this.btnFinalDelivery = new System.Windows.Forms.Button();
            this.btnStdMessage = new System.Windows.Forms.Button();
            this.btnInspection = new System.Windows.Forms.Button();
            this.btnShowLogbook = new System.Windows.Forms.Button();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnLogbook = new System.Windows.Forms.Button();
            this.btnLanding = new System.Windows.Forms.Button();
            this.pnlLogbook = new System.Windows.Forms.Panel();
            this.pnlLanding = new System.Windows.Forms.Panel();
            this.btnLanding2 = new System.Windows.Forms.Button();
            this.lbDeclHeader = new System.Windows.Forms.Label();
            this.dgvDeclarations = new System.Windows.Forms.DataGridView();
            this.Img = new System.Windows.Forms.DataGridViewImageColumn();
            this.Declaration = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SequenceNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Status2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RecordType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmsDeclarations = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.RETcmsDeclarations = new System.Windows.Forms.ToolStripMenuItem();
            this.SLETcmsDeclarations = new System.Windows.Forms.ToolStripMenuItem();
            this.lbCatchHeader = new System.Windows.Forms.Label();
            this.dgvCatch = new System.Windows.Forms.DataGridView();
            this.Species = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SeqNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IcesArea = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EEZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Blank = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Weight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Count = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BMS = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.lbTotalKgStk = new System.Windows.Forms.Label();
            this.lbTotalKg = new System.Windows.Forms.Label();
            this.lbTotalStk = new System.Windows.Forms.Label();
            this.lbDiscardHeader = new System.Windows.Forms.Label();
            this.dgvDiscard = new System.Windows.Forms.DataGridView();
            this.DisSpecies = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SeqNo1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DisIcesArea = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DisEEZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DisWeight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DisCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DisType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ToastLabel = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.ucAreaChange1 = new Elog.ucAreaChange();
            this.ucStatus1 = new Elog.ucStatus();
            this.StatusTimer = new System.Windows.Forms.Timer(this.components);
            this.ToastWaitTimer = new System.Windows.Forms.Timer(this.components);
            this.AreaChangeTimer = new System.Windows.Forms.Timer(this.components);
            this.DailyUpdateCheckTimer = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.menuStrip1.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeclarations)).BeginInit();
            this.cmsDeclarations.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCatch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDiscard)).BeginInit();
            this.SuspendLayout();
            // menuStrip1
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.filerToolStripMenuItem,
            this.logbogToolStripMenuItem,
            this.opsætningToolStripMenuItem,
            this.vedligeholdToolStripMenuItem,
            this.hjælpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1184, 24);
            this.menuStrip1.Text = "menuStrip1";
            // filerToolStripMenuItem
            this.filerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.emailLogbogsXmlToolStripMenuItem,
            this.afslutToolStripMenuItem});
            this.filerToolStripMenuItem.Name = "filerToolStripMenuItem";
            this.filerToolStripMenuItem.Text = "Filer";
            this.emailLogbogsXmlToolStripMenuItem.Name = "emailLogbogsXmlToolStripMenuItem";
            this.emailLogbogsXmlToolStripMenuItem.Text = "E-mail logbog";
            this.emailLogbogsXmlToolStripMenuItem.Click += new System.EventHandler(this.emailLogbogsXmlToolStripMenuItem_Click);
            this.afslutToolStripMenuItem.Name = "afslutToolStripMenuItem";
            this.afslutToolStripMenuItem.Text = "Afslut";
            this.afslutToolStripMenuItem.Click += new System.EventHandler(this.afslutToolStripMenuItem_Click);
            // logbogToolStripMenuItem
            this.logbogToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aktuellogbogToolStripMenuItem,
            this.afsluttetLogbogToolStripMenuItem,
            this.opbevaretFangstToolStripMenuItem,
            this.BeskederToolStripMenuItem});
            this.logbogToolStripMenuItem.Name = "logbogToolStripMenuItem";
            this.logbogToolStripMenuItem.Text = "Logbog";
            this.aktuellogbogToolStripMenuItem.Name = "aktuellogbogToolStripMenuItem";
            this.aktuellogbogToolStripMenuItem.Text = "Aktuel logbog";
            this.aktuellogbogToolStripMenuItem.Click += new System.EventHandler(this.aktuellogbogToolStripMenuItem_Click);
            this.afsluttetLogbogToolStripMenuItem.Name = "afsluttetLogbogToolStripMenuItem";
            this.afsluttetLogbogToolStripMenuItem.Text = "Afsluttede logbøger";
            this.afsluttetLogbogToolStripMenuItem.Click += new System.EventHandler(this.afsluttetLogbogToolStripMenuItem_Click);
            this.opbevaretFangstToolStripMenuItem.Name = "opbevaretFangstToolStripMenuItem";
            this.opbevaretFangstToolStripMenuItem.Text = "Opbevaret fangst";
            this.opbevaretFangstToolStripMenuItem.Click += new System.EventHandler(this.opbevaretFangstToolStripMenuItem_Click);
            this.BeskederToolStripMenuItem.Name = "BeskederToolStripMenuItem";
            this.BeskederToolStripMenuItem.Text = "Beskeder";
            this.BeskederToolStripMenuItem.Click += new System.EventHandler(this.BeskederToolStripMenuItem_Click);
            // opsætningToolStripMenuItem
            this.opsætningToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.arterToolStripMenuItem,
            this.nationerToolStripMenuItem,
            this.farvandeToolStripMenuItem,
            this.tilstandeToolStripMenuItem,
            this.økonomiskeZonerToolStripMenuItem,
            this.redskaberToolStripMenuItem,
            this.landingspladserToolStripMenuItem,
            this.opkøbereToolStripMenuItem,
            this.fartøjsførerToolStripMenuItem,
            this.fasteFartøjsoplysningerToolStripMenuItem,
            this.makkerFartøjerToolStripMenuItem,
            this.indstillingerToolStripMenuItem});
            this.opsætningToolStripMenuItem.Name = "opsætningToolStripMenuItem";
            this.opsætningToolStripMenuItem.Text = "Opsætning";
            this.arterToolStripMenuItem.Name = "arterToolStripMenuItem";
            this.arterToolStripMenuItem.Text = "Arter";
            this.arterToolStripMenuItem.Click += new System.EventHandler(this.arterToolStripMenuItem_Click);
            this.nationerToolStripMenuItem.Name = "nationerToolStripMenuItem";
            this.nationerToolStripMenuItem.Text = "Nationer";
            this.nationerToolStripMenuItem.Click += new System.EventHandler(this.nationerToolStripMenuItem_Click);
            this.farvandeToolStripMenuItem.Name = "farvandeToolStripMenuItem";
            this.farvandeToolStripMenuItem.Text = "Farvande";
            this.farvandeToolStripMenuItem.Click += new System.EventHandler(this.farvandeToolStripMenuItem_Click);
            this.tilstandeToolStripMenuItem.Name = "tilstandeToolStripMenuItem";
            this.tilstandeToolStripMenuItem.Text = "Tilstande";
            this.tilstandeToolStripMenuItem.Click += new System.EventHandler(this.tilstandeToolStripMenuItem_Click);
            this.økonomiskeZonerToolStripMenuItem.Name = "økonomiskeZonerToolStripMenuItem";
            this.økonomiskeZonerToolStripMenuItem.Text = "Økonomiske zoner";
            this.økonomiskeZonerToolStripMenuItem.Click += new System.EventHandler(this.økonomiskeZonerToolStripMenuItem_Click);
            this.redskaberToolStripMenuItem.Name = "redskaberToolStripMenuItem";
            this.redskaberToolStripMenuItem.Text = "Redskaber";
            this.redskaberToolStripMenuItem.Click += new System.EventHandler(this.redskaberToolStripMenuItem_Click);
            this.landingspladserToolStripMenuItem.Name = "landingspladserToolStripMenuItem";
            this.landingspladserToolStripMenuItem.Text = "Landingspladser";
            this.landingspladserToolStripMenuItem.Click += new System.EventHandler(this.landingspladserToolStripMenuItem_Click);
            this.opkøbereToolStripMenuItem.Name = "opkøbereToolStripMenuItem";
            this.opkøbereToolStripMenuItem.Text = "Opkøbere";
            this.opkøbereToolStripMenuItem.Click += new System.EventHandler(this.opkøbereToolStripMenuItem_Click);
            this.fartøjsførerToolStripMenuItem.Name = "fartøjsførerToolStripMenuItem";
            this.fartøjsførerToolStripMenuItem.Text = "Fartøjsfører";
            this.fartøjsførerToolStripMenuItem.Click += new System.EventHandler(this.fartøjsførerToolStripMenuItem_Click);
            this.fasteFartøjsoplysningerToolStripMenuItem.Name = "fasteFartøjsoplysningerToolStripMenuItem";
            this.fasteFartøjsoplysningerToolStripMenuItem.Text = "Faste fartøjsoplysninger";
            this.fasteFartøjsoplysningerToolStripMenuItem.Click += new System.EventHandler(this.fasteFartøjsoplysningerToolStripMenuItem_Click);
            this.makkerFartøjerToolStripMenuItem.Name = "makkerFartøjerToolStripMenuItem";
            this.makkerFartøjerToolStripMenuItem.Text = "Makkerfartøjer";
            this.makkerFartøjerToolStripMenuItem.Click += new System.EventHandler(this.makkerFartøjerToolStripMenuItem_Click);
            this.indstillingerToolStripMenuItem.Name = "indstillingerToolStripMenuItem";
            this.indstillingerToolStripMenuItem.Text = "Indstillinger";
            this.indstillingerToolStripMenuItem.Click += new System.EventHandler(this.indstillingerToolStripMenuItem_Click);
            // vedligeholdToolStripMenuItem
            this.vedligeholdToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tvingNyLogbogToolStripMenuItem,
            this.tvingDatabaseTjekVedNæsteOpstartToolStripMenuItem,
            this.genstartKommunikationToolStripMenuItem,
            this.testToolStripMenuItem});
            this.vedligeholdToolStripMenuItem.Name = "vedligeholdToolStripMenuItem";
            this.vedligeholdToolStripMenuItem.Text = "Vedligehold";
            this.tvingNyLogbogToolStripMenuItem.Name = "tvingNyLogbogToolStripMenuItem";
            this.tvingNyLogbogToolStripMenuItem.Text = "Tving ny logbog";
            this.tvingNyLogbogToolStripMenuItem.Click += new System.EventHandler(this.tvingNyLogbogToolStripMenuItem_Click);
            this.tvingDatabaseTjekVedNæsteOpstartToolStripMenuItem.Name = "tvingDatabaseTjekVedNæsteOpstartToolStripMenuItem";
            this.tvingDatabaseTjekVedNæsteOpstartToolStripMenuItem.Text = "Tving databasetjek ved næste opstart";
            this.tvingDatabaseTjekVedNæsteOpstartToolStripMenuItem.Click += new System.EventHandler(this.tvingDatabaseTjekVedNæsteOpstartToolStripMenuItem_Click);
            this.genstartKommunikationToolStripMenuItem.Name = "genstartKommunikationToolStripMenuItem";
            this.genstartKommunikationToolStripMenuItem.Text = "Genstart kommunikation";
            this.genstartKommunikationToolStripMenuItem.Click += new System.EventHandler(this.genstartKommunikationToolStripMenuItem_Click);
            this.testToolStripMenuItem.Name = "testToolStripMenuItem";
            this.testToolStripMenuItem.Text = "Vis afsluttet logbog";
            this.testToolStripMenuItem.Click += new System.EventHandler(this.testToolStripMenuItem_Click);
            // hjælpToolStripMenuItem
            this.hjælpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.manualToolStripMenuItem,
            this.omJALTANIXElogToolStripMenuItem});
            this.hjælpToolStripMenuItem.Name = "hjælpToolStripMenuItem";
            this.hjælpToolStripMenuItem.Text = "Hjælp";
            this.manualToolStripMenuItem.Name = "manualToolStripMenuItem";
            this.manualToolStripMenuItem.Text = "Manual";
            this.manualToolStripMenuItem.Click += new System.EventHandler(this.manualToolStripMenuItem_Click);
            this.omJALTANIXElogToolStripMenuItem.Name = "omJALTANIXElogToolStripMenuItem";
            this.omJALTANIXElogToolStripMenuItem.Text = "Om JALTANIX eLog";
            this.omJALTANIXElogToolStripMenuItem.Click += new System.EventHandler(this.omJALTANIXElogToolStripMenuItem_Click);
            // pnlButtons
            this.pnlButtons.Controls.Add(this.pnlLanding);
            this.pnlButtons.Controls.Add(this.pnlLogbook);
            this.pnlButtons.Controls.Add(this.btnLanding);
            this.pnlButtons.Controls.Add(this.btnLogbook);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlButtons.Location = new System.Drawing.Point(0, 24);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(190, 660);
            this.pnlButtons.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlButtons_MouseClick);
            this.btnLogbook.Location = new System.Drawing.Point(8, 8);
            this.btnLogbook.Name = "btnLogbook";
            this.btnLogbook.Size = new System.Drawing.Size(84, 28);
            this.btnLogbook.Text = "Logbog";
            this.btnLogbook.Click += new System.EventHandler(this.btnLogbook_Click);
            this.btnLanding.Location = new System.Drawing.Point(96, 8);
            this.btnLanding.Name = "btnLanding";
            this.btnLanding.Size = new System.Drawing.Size(84, 28);
            this.btnLanding.Text = "Landing";
            this.btnLanding.Click += new System.EventHandler(this.btnLanding_Click);
            // pnlLogbook
            this.pnlLogbook.Controls.Add(this.btnShowLogbook);
            this.pnlLogbook.Controls.Add(this.btnInspection);
            this.pnlLogbook.Controls.Add(this.btnStdMessage);
            this.pnlLogbook.Controls.Add(this.btnFinalDelivery);
            this.pnlLogbook.Controls.Add(this.btnArrival);
            this.pnlLogbook.Controls.Add(this.btnHail);
            this.pnlLogbook.Controls.Add(this.btnCatch);
            this.pnlLogbook.Controls.Add(this.btnDeparture);
            this.pnlLogbook.Controls.Add(this.btnSend);
            this.pnlLogbook.Location = new System.Drawing.Point(0, 44);
            this.pnlLogbook.Name = "pnlLogbook";
            this.pnlLogbook.Size = new System.Drawing.Size(190, 560);
            this.btnDeparture.Location = new System.Drawing.Point(8, 8);
            this.btnDeparture.Name = "btnDeparture";
            this.btnDeparture.Size = new System.Drawing.Size(172, 46);
            this.btnDeparture.Text = "Afrejse";
            this.btnDeparture.Click += new System.EventHandler(this.btnDeparture_Click);
            this.btnCatch.Location = new System.Drawing.Point(8, 62);
            this.btnCatch.Name = "btnCatch";
            this.btnCatch.Size = new System.Drawing.Size(172, 46);
            this.btnCatch.Text = "Fangst";
            this.btnCatch.Click += new System.EventHandler(this.btnCatch_Click);
            this.btnHail.Location = new System.Drawing.Point(8, 116);
            this.btnHail.Name = "btnHail";
            this.btnHail.Size = new System.Drawing.Size(172, 46);
            this.btnHail.Text = "Melding";
            this.btnHail.Click += new System.EventHandler(this.btnHail_Click);
            this.btnArrival.Location = new System.Drawing.Point(8, 170);
            this.btnArrival.Name = "btnArrival";
            this.btnArrival.Size = new System.Drawing.Size(172, 46);
            this.btnArrival.Text = "Ankomst";
            this.btnArrival.Click += new System.EventHandler(this.btnArrival_Click);
            this.btnFinalDelivery.Location = new System.Drawing.Point(8, 224);
            this.btnFinalDelivery.Name = "btnFinalDelivery";
            this.btnFinalDelivery.Size = new System.Drawing.Size(172, 46);
            this.btnFinalDelivery.Text = "Endelig aflevering";
            this.btnFinalDelivery.Click += new System.EventHandler(this.btnFinalDelivery_Click);
            this.btnStdMessage.Location = new System.Drawing.Point(8, 278);
            this.btnStdMessage.Name = "btnStdMessage";
            this.btnStdMessage.Size = new System.Drawing.Size(172, 46);
            this.btnStdMessage.Text = "Standard besked";
            this.btnStdMessage.Click += new System.EventHandler(this.btnStdMessage_Click);
            this.btnInspection.Location = new System.Drawing.Point(8, 332);
            this.btnInspection.Name = "btnInspection";
            this.btnInspection.Size = new System.Drawing.Size(172, 46);
            this.btnInspection.Text = "Inspektion";
            this.btnInspection.Click += new System.EventHandler(this.btnInspection_Click);
            this.btnShowLogbook.Location = new System.Drawing.Point(8, 386);
            this.btnShowLogbook.Name = "btnShowLogbook";
            this.btnShowLogbook.Size = new System.Drawing.Size(172, 46);
            this.btnShowLogbook.Text = "Vis logbog";
            this.btnShowLogbook.Click += new System.EventHandler(this.btnShowLogbook_Click);
            this.btnSend.Location = new System.Drawing.Point(8, 440);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(172, 46);
            this.btnSend.Text = "Send";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            this.btnShowLogbook.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnShowLogbook_MouseDown);
            this.btnShowLogbook.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnShowLogbook_MouseUp);
            // pnlLanding
            this.pnlLanding.Controls.Add(this.btnLanding2);
            this.pnlLanding.Location = new System.Drawing.Point(0, 44);
            this.pnlLanding.Name = "pnlLanding";
            this.pnlLanding.Size = new System.Drawing.Size(190, 560);
            this.pnlLanding.Visible = false;
            this.btnLanding2.Location = new System.Drawing.Point(8, 8);
            this.btnLanding2.Name = "btnLanding2";
            this.btnLanding2.Size = new System.Drawing.Size(172, 46);
            this.btnLanding2.Text = "Landingserklæring";
            this.btnLanding2.Click += new System.EventHandler(this.btnLanding2_Click);
            // lbDeclHeader
            this.lbDeclHeader.Location = new System.Drawing.Point(200, 30);
            this.lbDeclHeader.Name = "lbDeclHeader";
            this.lbDeclHeader.Size = new System.Drawing.Size(560, 20);
            this.lbDeclHeader.Text = "";
            // dgvDeclarations
            this.dgvDeclarations.AllowUserToAddRows = false;
            this.dgvDeclarations.AllowUserToDeleteRows = false;
            this.dgvDeclarations.ReadOnly = true;
            this.dgvDeclarations.RowHeadersVisible = false;
            this.dgvDeclarations.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDeclarations.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Img,
            this.Declaration,
            this.SequenceNo,
            this.Status2,
            this.RecordType});
            this.dgvDeclarations.Location = new System.Drawing.Point(200, 52);
            this.dgvDeclarations.Name = "dgvDeclarations";
            this.dgvDeclarations.Size = new System.Drawing.Size(560, 610);
            this.Img.HeaderText = "";
            this.Img.Name = "Img";
            this.Declaration.HeaderText = "Erklæring";
            this.Declaration.Name = "Declaration";
            this.SequenceNo.HeaderText = "Løbenr";
            this.SequenceNo.Name = "SequenceNo";
            this.Status2.HeaderText = "Status";
            this.Status2.Name = "Status2";
            this.RecordType.HeaderText = "Type";
            this.RecordType.Name = "RecordType";
            this.Img.Width = 30;
            this.Declaration.Width = 420;
            this.SequenceNo.Visible = false;
            this.Status2.Visible = false;
            this.RecordType.Visible = false;
            this.dgvDeclarations.ContextMenuStrip = this.cmsDeclarations;
            this.dgvDeclarations.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvDeclarations_MouseClick);
            this.dgvDeclarations.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvDeclarations_CellMouseClick);
            // cmsDeclarations
            this.cmsDeclarations.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.RETcmsDeclarations,
            this.SLETcmsDeclarations});
            this.cmsDeclarations.Name = "cmsDeclarations";
            this.cmsDeclarations.Opening += new System.ComponentModel.CancelEventHandler(this.cmsDeclarations_Opening);
            this.RETcmsDeclarations.Name = "RETcmsDeclarations";
            this.RETcmsDeclarations.Text = "Ret";
            this.RETcmsDeclarations.Click += new System.EventHandler(this.RETcmsDeclarations_Click);
            this.SLETcmsDeclarations.Name = "SLETcmsDeclarations";
            this.SLETcmsDeclarations.Text = "Slet";
            this.SLETcmsDeclarations.Click += new System.EventHandler(this.SLETcmsDeclarations_Click);
            // lbCatchHeader
            this.lbCatchHeader.Location = new System.Drawing.Point(770, 30);
            this.lbCatchHeader.Name = "lbCatchHeader";
            this.lbCatchHeader.Size = new System.Drawing.Size(560, 20);
            this.lbCatchHeader.Text = "Fangst om bord";
            // dgvCatch
            this.dgvCatch.AllowUserToAddRows = false;
            this.dgvCatch.AllowUserToDeleteRows = false;
            this.dgvCatch.ReadOnly = true;
            this.dgvCatch.RowHeadersVisible = false;
            this.dgvCatch.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCatch.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Species,
            this.SeqNo,
            this.IcesArea,
            this.EEZ,
            this.Blank,
            this.Weight,
            this.Count,
            this.BMS});
            this.dgvCatch.Location = new System.Drawing.Point(770, 52);
            this.dgvCatch.Name = "dgvCatch";
            this.dgvCatch.Size = new System.Drawing.Size(470, 280);
            this.Species.HeaderText = "Art";
            this.Species.Name = "Species";
            this.SeqNo.HeaderText = "Løbenr";
            this.SeqNo.Name = "SeqNo";
            this.IcesArea.HeaderText = "Farvand";
            this.IcesArea.Name = "IcesArea";
            this.EEZ.HeaderText = "Zone";
            this.EEZ.Name = "EEZ";
            this.Blank.HeaderText = "";
            this.Blank.Name = "Blank";
            this.Weight.HeaderText = "Kg";
            this.Weight.Name = "Weight";
            this.Count.HeaderText = "Stk";
            this.Count.Name = "Count";
            this.BMS.HeaderText = "BMS";
            this.BMS.Name = "BMS";
            // lbDiscardHeader
            this.lbDiscardHeader.Location = new System.Drawing.Point(770, 360);
            this.lbDiscardHeader.Name = "lbDiscardHeader";
            this.lbDiscardHeader.Size = new System.Drawing.Size(560, 20);
            this.lbDiscardHeader.Text = "Discard";
            // dgvDiscard
            this.dgvDiscard.AllowUserToAddRows = false;
            this.dgvDiscard.AllowUserToDeleteRows = false;
            this.dgvDiscard.ReadOnly = true;
            this.dgvDiscard.RowHeadersVisible = false;
            this.dgvDiscard.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDiscard.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DisSpecies,
            this.SeqNo1,
            this.DisIcesArea,
            this.DisEEZ,
            this.DisWeight,
            this.DisCount,
            this.DisType});
            this.dgvDiscard.Location = new System.Drawing.Point(770, 382);
            this.dgvDiscard.Name = "dgvDiscard";
            this.dgvDiscard.Size = new System.Drawing.Size(470, 230);
            this.DisSpecies.HeaderText = "Art";
            this.DisSpecies.Name = "DisSpecies";
            this.SeqNo1.HeaderText = "Løbenr";
            this.SeqNo1.Name = "SeqNo1";
            this.DisIcesArea.HeaderText = "Farvand";
            this.DisIcesArea.Name = "DisIcesArea";
            this.DisEEZ.HeaderText = "Zone";
            this.DisEEZ.Name = "DisEEZ";
            this.DisWeight.HeaderText = "Kg";
            this.DisWeight.Name = "DisWeight";
            this.DisCount.HeaderText = "Stk";
            this.DisCount.Name = "DisCount";
            this.DisType.HeaderText = "Type";
            this.DisType.Name = "DisType";
            this.SeqNo.Visible = false;
            this.SeqNo1.Visible = false;
            this.Blank.Width = 10;
            this.dgvCatch.Paint += new System.Windows.Forms.PaintEventHandler(this.dgvCatch_Paint);
            this.lbTotalKgStk.Location = new System.Drawing.Point(770, 334);
            this.lbTotalKgStk.Name = "lbTotalKgStk";
            this.lbTotalKgStk.Size = new System.Drawing.Size(100, 20);
            this.lbTotalKgStk.Text = "Total kg";
            this.lbTotalKg.Location = new System.Drawing.Point(1000, 334);
            this.lbTotalKg.Name = "lbTotalKg";
            this.lbTotalKg.Size = new System.Drawing.Size(100, 20);
            this.lbTotalKg.Text = "";
            this.lbTotalStk.Location = new System.Drawing.Point(1100, 334);
            this.lbTotalStk.Name = "lbTotalStk";
            this.lbTotalStk.Size = new System.Drawing.Size(100, 20);
            this.lbTotalStk.Text = "";
            // ToastLabel
            this.ToastLabel.BackColor = System.Drawing.Color.LightYellow;
            this.ToastLabel.Location = new System.Drawing.Point(770, 600);
            this.ToastLabel.Name = "ToastLabel";
            this.ToastLabel.Size = new System.Drawing.Size(470, 26);
            this.ToastLabel.Visible = false;
            this.ToastLabel.Click += new System.EventHandler(this.lbToast_Click);
            this.ToastLabel.MouseEnter += new System.EventHandler(this.lbToast_MouseEnter);
            // checkBox1
            this.checkBox1.Location = new System.Drawing.Point(770, 632);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(200, 24);
            this.checkBox1.Text = "Lille statuslinje";
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // ucAreaChange1
            this.ucAreaChange1.Location = new System.Drawing.Point(980, 628);
            this.ucAreaChange1.Name = "ucAreaChange1";
            // ucStatus1
            this.ucStatus1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ucStatus1.Name = "ucStatus1";
            this.ucStatus1.OnUGotMail += new System.EventHandler(this.YouHaveUnreadMessages);
            // timers
            this.StatusTimer.Interval = 5000;
            this.StatusTimer.Tick += new System.EventHandler(this.StatusTimer_Tick);
            this.ToastWaitTimer.Interval = 5000;
            this.ToastWaitTimer.Tick += new System.EventHandler(this.ToastWaitTimer_Tick);
            this.AreaChangeTimer.Interval = 60000;
            this.AreaChangeTimer.Tick += new System.EventHandler(this.AreaChangeTimer_Tick);
            this.DailyUpdateCheckTimer.Interval = 3600000;
            this.DailyUpdateCheckTimer.Tick += new System.EventHandler(this.DailyUpdateCheckTimer_Tick);
            // frmStart
            this.ClientSize = new System.Drawing.Size(1260, 740);
            this.Controls.Add(this.ucAreaChange1);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.ToastLabel);
            this.Controls.Add(this.lbTotalStk);
            this.Controls.Add(this.lbTotalKg);
            this.Controls.Add(this.lbTotalKgStk);
            this.Controls.Add(this.dgvDiscard);
            this.Controls.Add(this.lbDiscardHeader);
            this.Controls.Add(this.dgvCatch);
            this.Controls.Add(this.lbCatchHeader);
            this.Controls.Add(this.dgvDeclarations);
            this.Controls.Add(this.lbDeclHeader);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.ucStatus1);
            this.Controls.Add(this.menuStrip1);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmStart";
            this.Text = "JALTANIX eLog";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmStart_KeyDown);
            this.Load += new System.EventHandler(this.frmStart_Load);
            this.menuStrip1.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeclarations)).EndInit();
            this.cmsDeclarations.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDiscard)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem filerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logbogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem opsætningToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vedligeholdToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hjælpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem emailLogbogsXmlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem afslutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aktuellogbogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem afsluttetLogbogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem opbevaretFangstToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem BeskederToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem arterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nationerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem farvandeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tilstandeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem økonomiskeZonerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem redskaberToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem landingspladserToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem opkøbereToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fartøjsførerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fasteFartøjsoplysningerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem makkerFartøjerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem indstillingerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tvingNyLogbogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tvingDatabaseTjekVedNæsteOpstartToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem genstartKommunikationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem testToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manualToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem omJALTANIXElogToolStripMenuItem;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Panel pnlLogbook;
        private System.Windows.Forms.Panel pnlLanding;
        private System.Windows.Forms.Button btnDeparture;
        private System.Windows.Forms.Button btnCatch;
        private System.Windows.Forms.Button btnHail;
        private System.Windows.Forms.Button btnArrival;
        private System.Windows.Forms.Button btnFinalDelivery;
        private System.Windows.Forms.Button btnStdMessage;
        private System.Windows.Forms.Button btnInspection;
        private System.Windows.Forms.Button btnShowLogbook;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Button btnLogbook;
        private System.Windows.Forms.Button btnLanding;
        private System.Windows.Forms.Button btnLanding2;
        public System.Windows.Forms.Label lbDeclHeader;
        private System.Windows.Forms.DataGridView dgvDeclarations;
        private System.Windows.Forms.DataGridViewImageColumn Img;
        private System.Windows.Forms.DataGridViewTextBoxColumn Declaration;
        private System.Windows.Forms.DataGridViewTextBoxColumn SequenceNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Status2;
        private System.Windows.Forms.DataGridViewTextBoxColumn RecordType;
        private System.Windows.Forms.ContextMenuStrip cmsDeclarations;
        private System.Windows.Forms.ToolStripMenuItem RETcmsDeclarations;
        private System.Windows.Forms.ToolStripMenuItem SLETcmsDeclarations;
        private System.Windows.Forms.Label lbCatchHeader;
        public System.Windows.Forms.DataGridView dgvCatch;
        private System.Windows.Forms.DataGridViewTextBoxColumn Species;
        private System.Windows.Forms.DataGridViewTextBoxColumn SeqNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn IcesArea;
        private System.Windows.Forms.DataGridViewTextBoxColumn EEZ;
        private System.Windows.Forms.DataGridViewTextBoxColumn Blank;
        private System.Windows.Forms.DataGridViewTextBoxColumn Weight;
        private System.Windows.Forms.DataGridViewTextBoxColumn Count;
        private System.Windows.Forms.DataGridViewCheckBoxColumn BMS;
        private System.Windows.Forms.Label lbTotalKgStk;
        private System.Windows.Forms.Label lbTotalKg;
        private System.Windows.Forms.Label lbTotalStk;
        private System.Windows.Forms.Label lbDiscardHeader;
        private System.Windows.Forms.Label ToastLabel;
        private System.Windows.Forms.DataGridView dgvDiscard;
        private System.Windows.Forms.DataGridViewTextBoxColumn DisSpecies;
        private System.Windows.Forms.DataGridViewTextBoxColumn SeqNo1;
        private System.Windows.Forms.DataGridViewTextBoxColumn DisIcesArea;
        private System.Windows.Forms.DataGridViewTextBoxColumn DisEEZ;
        private System.Windows.Forms.DataGridViewTextBoxColumn DisWeight;
        private System.Windows.Forms.DataGridViewTextBoxColumn DisCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn DisType;
        private System.Windows.Forms.CheckBox checkBox1;
        private Elog.ucAreaChange ucAreaChange1;
        private Elog.ucStatus ucStatus1;
        private System.Windows.Forms.Timer StatusTimer;
        private System.Windows.Forms.Timer ToastWaitTimer;
        private System.Windows.Forms.Timer AreaChangeTimer;
        private System.Windows.Forms.Timer DailyUpdateCheckTimer;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
