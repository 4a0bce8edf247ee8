using System.Windows.Forms;
using ElogSupport;

namespace Elog;

public partial class frmHail : Form
{
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHail));
        pnlDansk = new System.Windows.Forms.Panel();
        pictureBox4 = new System.Windows.Forms.PictureBox();
        pictureBox3 = new System.Windows.Forms.PictureBox();
        label8 = new System.Windows.Forms.Label();
        lbDanskFiskeri = new System.Windows.Forms.ListBox();
        label7 = new System.Windows.Forms.Label();
        lbDanskMelding = new System.Windows.Forms.ListBox();
        label6 = new System.Windows.Forms.Label();
        pictureBox1 = new System.Windows.Forms.PictureBox();
        lbInfo = new System.Windows.Forms.Label();
        txInfo = new System.Windows.Forms.RichTextBox();
        pnlButtons = new System.Windows.Forms.Panel();
        label16 = new System.Windows.Forms.Label();
        btnAndre = new System.Windows.Forms.Button();
        label12 = new System.Windows.Forms.Label();
        label10 = new System.Windows.Forms.Label();
        btnKontrolNummer = new System.Windows.Forms.Button();
        label5 = new System.Windows.Forms.Label();
        label4 = new System.Windows.Forms.Label();
        label3 = new System.Windows.Forms.Label();
        label2 = new System.Windows.Forms.Label();
        label1 = new System.Windows.Forms.Label();
        btnEuFarvandsskifte = new System.Windows.Forms.Button();
        btnNafo = new System.Windows.Forms.Button();
        btnNeafc = new System.Windows.Forms.Button();
        btnNorsk = new System.Windows.Forms.Button();
        btnDansk = new System.Windows.Forms.Button();
        gbDatoTid = new System.Windows.Forms.GroupBox();
        ucDateTimeDatoTid = new ucDateTime();
        gbHavn = new System.Windows.Forms.GroupBox();
        cbHavn = new System.Windows.Forms.ComboBox();
        gbLosseDatoTid = new System.Windows.Forms.GroupBox();
        pictureBox2 = new System.Windows.Forms.PictureBox();
        label11 = new System.Windows.Forms.Label();
        ucDateTimeLosse = new ucDateTime();
        gbLosning = new System.Windows.Forms.GroupBox();
        cbxLosning = new System.Windows.Forms.CheckBox();
        gbMeldingsType = new System.Windows.Forms.GroupBox();
        rbMeldingEndelig = new System.Windows.Forms.RadioButton();
        rbMeldingForeløbig = new System.Windows.Forms.RadioButton();
        gbOpdrætsAnlæg = new System.Windows.Forms.GroupBox();
        cbOpdrætsanlæg = new System.Windows.Forms.ComboBox();
        gbMuslingProduktionsOmråder = new System.Windows.Forms.GroupBox();
        clbMuslingeOmråder = new System.Windows.Forms.CheckedListBox();
        gbFangstOmråde = new System.Windows.Forms.GroupBox();
        cbFangstOmråde = new System.Windows.Forms.ComboBox();
        gbOpkøber = new System.Windows.Forms.GroupBox();
        clbOpkøber = new System.Windows.Forms.CheckedListBox();
        gbAnvendelse = new System.Windows.Forms.GroupBox();
        rbAnvIndustri = new System.Windows.Forms.RadioButton();
        rbAnvKonsum = new System.Windows.Forms.RadioButton();
        gbKontrolNummer = new System.Windows.Forms.GroupBox();
        txKontrolNummer = new System.Windows.Forms.TextBox();
        label9 = new System.Windows.Forms.Label();
        gbRedskab = new System.Windows.Forms.GroupBox();
        cbRedskab = new System.Windows.Forms.ComboBox();
        gbPosition = new System.Windows.Forms.GroupBox();
        ucPosition1 = new ucPosition();
        panel1 = new System.Windows.Forms.Panel();
        btnBack = new System.Windows.Forms.Button();
        btnSave = new System.Windows.Forms.Button();
        btnClose = new System.Windows.Forms.Button();
        btnSaveTransmit = new System.Windows.Forms.Button();
        gbKommentar = new System.Windows.Forms.GroupBox();
        txComment = new System.Windows.Forms.TextBox();
        pnlInfo = new System.Windows.Forms.Panel();
        pnlRfmo = new System.Windows.Forms.Panel();
        pictureBox6 = new System.Windows.Forms.PictureBox();
        label13 = new System.Windows.Forms.Label();
        lbNatRfmo = new System.Windows.Forms.ListBox();
        pictureBox5 = new System.Windows.Forms.PictureBox();
        lbVælgMeldingsType = new System.Windows.Forms.Label();
        lbRfmoMelding = new System.Windows.Forms.ListBox();
        lbRfmoHeader = new System.Windows.Forms.Label();
        pbRfmo = new System.Windows.Forms.PictureBox();
        gbFarvand = new System.Windows.Forms.GroupBox();
        cbFarvand = new System.Windows.Forms.ComboBox();
        cbEez = new System.Windows.Forms.ComboBox();
        label14 = new System.Windows.Forms.Label();
        label15 = new System.Windows.Forms.Label();
        gbLandedeArter = new System.Windows.Forms.GroupBox();
        pbReload = new System.Windows.Forms.PictureBox();
        cbxNoLanding = new System.Windows.Forms.CheckBox();
        dgvLandedeArter = new System.Windows.Forms.DataGridView();
        LanSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
        LanSpecies = new System.Windows.Forms.DataGridViewTextBoxColumn();
        LanKg = new System.Windows.Forms.DataGridViewTextBoxColumn();
        LanStk = new System.Windows.Forms.DataGridViewTextBoxColumn();
        OrgKg = new System.Windows.Forms.DataGridViewTextBoxColumn();
        OrgStk = new System.Windows.Forms.DataGridViewTextBoxColumn();
        LanBMS = new System.Windows.Forms.DataGridViewCheckBoxColumn();
        gbLandingsplads = new System.Windows.Forms.GroupBox();
        txLandingsPlads = new System.Windows.Forms.TextBox();
        gbKontrolPunkt = new System.Windows.Forms.GroupBox();
        cbKontrolPunkt = new System.Windows.Forms.ComboBox();
        gbMålartsGruppe = new System.Windows.Forms.GroupBox();
        cbMålartsGruppe = new System.Windows.Forms.ComboBox();
        Selected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
        Species = new System.Windows.Forms.DataGridViewTextBoxColumn();
        Farvand = new System.Windows.Forms.DataGridViewTextBoxColumn();
        dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
        gbMålart2 = new System.Windows.Forms.GroupBox();
        cbMålart2 = new System.Windows.Forms.ComboBox();
        gbMuslingProduktionsOmråde = new System.Windows.Forms.GroupBox();
        cbMuslingeOmråde = new System.Windows.Forms.ComboBox();
        toolTip1 = new System.Windows.Forms.ToolTip(components);
        gbPositionFvdEez = new System.Windows.Forms.GroupBox();
        ucAreaAreasOnly1 = new ucAreaAreasOnly();
        ucPositionCombi = new ucPosition();
        gbReasonEntry = new System.Windows.Forms.GroupBox();
        cbReasonEntry = new System.Windows.Forms.ComboBox();
        gbPosition2 = new System.Windows.Forms.GroupBox();
        ucPosition3 = new ucPosition();
        gbDatoTid2 = new System.Windows.Forms.GroupBox();
        ucDateTimeDatoTid2 = new ucDateTime();
        gbFarvand2 = new System.Windows.Forms.GroupBox();
        cbFarvand2 = new System.Windows.Forms.ComboBox();
        cbEez2 = new System.Windows.Forms.ComboBox();
        label17 = new System.Windows.Forms.Label();
        label18 = new System.Windows.Forms.Label();
        pnlDansk.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)pictureBox4).BeginInit();
        ((System.ComponentModel.ISupportInitialize)pictureBox3).BeginInit();
        ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
        pnlButtons.SuspendLayout();
        gbDatoTid.SuspendLayout();
        gbHavn.SuspendLayout();
        gbLosseDatoTid.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)pictureBox2).BeginInit();
        gbLosning.SuspendLayout();
        gbMeldingsType.SuspendLayout();
        gbOpdrætsAnlæg.SuspendLayout();
        gbMuslingProduktionsOmråder.SuspendLayout();
        gbFangstOmråde.SuspendLayout();
        gbOpkøber.SuspendLayout();
        gbAnvendelse.SuspendLayout();
        gbKontrolNummer.SuspendLayout();
        gbRedskab.SuspendLayout();
        gbPosition.SuspendLayout();
        panel1.SuspendLayout();
        gbKommentar.SuspendLayout();
        pnlInfo.SuspendLayout();
        pnlRfmo.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)pictureBox6).BeginInit();
        ((System.ComponentModel.ISupportInitialize)pictureBox5).BeginInit();
        ((System.ComponentModel.ISupportInitialize)pbRfmo).BeginInit();
        gbFarvand.SuspendLayout();
        gbLandedeArter.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)pbReload).BeginInit();
        ((System.ComponentModel.ISupportInitialize)dgvLandedeArter).BeginInit();
        gbLandingsplads.SuspendLayout();
        gbKontrolPunkt.SuspendLayout();
        gbMålartsGruppe.SuspendLayout();
        gbMålart2.SuspendLayout();
        gbMuslingProduktionsOmråde.SuspendLayout();
        gbPositionFvdEez.SuspendLayout();
        gbReasonEntry.SuspendLayout();
        gbPosition2.SuspendLayout();
        gbDatoTid2.SuspendLayout();
        gbFarvand2.SuspendLayout();
        SuspendLayout();
        // 
        // pnlDansk
        // 
        pnlDansk.Controls.Add(pictureBox4);
        pnlDansk.Controls.Add(pictureBox3);
        pnlDansk.Controls.Add(label8);
        pnlDansk.Controls.Add(lbDanskFiskeri);
        pnlDansk.Controls.Add(label7);
        pnlDansk.Controls.Add(lbDanskMelding);
        pnlDansk.Controls.Add(label6);
        pnlDansk.Controls.Add(pictureBox1);
        pnlDansk.Location = new System.Drawing.Point(12, 733);
        pnlDansk.Name = "pnlDansk";
        pnlDansk.Size = new System.Drawing.Size(300, 234);
        pnlDansk.TabIndex = 10;
        // 
        // pictureBox4
        // 
        pictureBox4.Image = Elog.Properties.Resources.arrow2_right_blue;
        pictureBox4.Location = new System.Drawing.Point(274, 56);
        pictureBox4.Name = "pictureBox4";
        pictureBox4.Size = new System.Drawing.Size(16, 16);
        pictureBox4.TabIndex = 7;
        pictureBox4.TabStop = false;
        // 
        // pictureBox3
        // 
        pictureBox3.Image = Elog.Properties.Resources.arrow2_right_blue;
        pictureBox3.Location = new System.Drawing.Point(128, 56);
        pictureBox3.Name = "pictureBox3";
        pictureBox3.Size = new System.Drawing.Size(16, 16);
        pictureBox3.TabIndex = 6;
        pictureBox3.TabStop = false;
        // 
        // label8
        // 
        label8.AutoSize = true;
        label8.Location = new System.Drawing.Point(150, 56);
        label8.Name = "label8";
        label8.Size = new System.Drawing.Size(90, 15);
        label8.TabIndex = 5;
        label8.Text = "Vælg fiskeritype";
        // 
        // lbDanskFiskeri
        // 
        lbDanskFiskeri.FormattingEnabled = true;
        lbDanskFiskeri.ItemHeight = 15;
        lbDanskFiskeri.Location = new System.Drawing.Point(150, 78);
        lbDanskFiskeri.Name = "lbDanskFiskeri";
        lbDanskFiskeri.Size = new System.Drawing.Size(140, 154);
        lbDanskFiskeri.TabIndex = 4;
        lbDanskFiskeri.SelectedIndexChanged += lbDanskFiskeri_SelectedIndexChanged;
        // 
        // label7
        // 
        label7.AutoSize = true;
        label7.Location = new System.Drawing.Point(4, 56);
        label7.Name = "label7";
        label7.Size = new System.Drawing.Size(80, 15);
        label7.TabIndex = 3;
        label7.Text = "Vælg melding";
        // 
        // lbDanskMelding
        // 
        lbDanskMelding.ForeColor = System.Drawing.SystemColors.WindowText;
        lbDanskMelding.FormattingEnabled = true;
        lbDanskMelding.ItemHeight = 15;
        lbDanskMelding.Location = new System.Drawing.Point(4, 74);
        lbDanskMelding.Name = "lbDanskMelding";
        lbDanskMelding.Size = new System.Drawing.Size(140, 154);
        lbDanskMelding.TabIndex = 2;
        lbDanskMelding.SelectedIndexChanged += lbDanskMelding_SelectedIndexChanged;
        // 
        // label6
        // 
        label6.BackColor = System.Drawing.Color.LightGray;
        label6.Location = new System.Drawing.Point(42, 3);
        label6.Name = "label6";
        label6.Size = new System.Drawing.Size(248, 32);
        label6.TabIndex = 1;
        label6.Text = "Dansk melding - fiskeri i DK, EU, GBR, mf. farvande";
        label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // pictureBox1
        // 
        pictureBox1.Image = Elog.Properties.Resources.flag_denmark32;
        pictureBox1.Location = new System.Drawing.Point(4, 3);
        pictureBox1.Name = "pictureBox1";
        pictureBox1.Size = new System.Drawing.Size(32, 32);
        pictureBox1.TabIndex = 0;
        pictureBox1.TabStop = false;
        // 
        // lbInfo
        // 
        lbInfo.AutoSize = true;
        lbInfo.Location = new System.Drawing.Point(4, 8);
        lbInfo.Name = "lbInfo";
        lbInfo.Size = new System.Drawing.Size(62, 15);
        lbInfo.TabIndex = 7;
        lbInfo.Text = "Vejledning";
        // 
        // txInfo
        // 
        txInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
        txInfo.Enabled = false;
        txInfo.Location = new System.Drawing.Point(4, 30);
        txInfo.Name = "txInfo";
        txInfo.ReadOnly = true;
        txInfo.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
        txInfo.Size = new System.Drawing.Size(286, 396);
        txInfo.TabIndex = 6;
        txInfo.Text = "";
        // 
        // pnlButtons
        // 
        pnlButtons.Controls.Add(label16);
        pnlButtons.Controls.Add(btnAndre);
        pnlButtons.Controls.Add(label12);
        pnlButtons.Controls.Add(label10);
        pnlButtons.Controls.Add(btnKontrolNummer);
        pnlButtons.Controls.Add(label5);
        pnlButtons.Controls.Add(label4);
        pnlButtons.Controls.Add(label3);
        pnlButtons.Controls.Add(label2);
        pnlButtons.Controls.Add(label1);
        pnlButtons.Controls.Add(btnEuFarvandsskifte);
        pnlButtons.Controls.Add(btnNafo);
        pnlButtons.Controls.Add(btnNeafc);
        pnlButtons.Controls.Add(btnNorsk);
        pnlButtons.Controls.Add(btnDansk);
        pnlButtons.Location = new System.Drawing.Point(12, 7);
        pnlButtons.Name = "pnlButtons";
        pnlButtons.Size = new System.Drawing.Size(424, 476);
        pnlButtons.TabIndex = 0;
        // 
        // label16
        // 
        label16.Location = new System.Drawing.Point(210, 282);
        label16.Name = "label16";
        label16.Size = new System.Drawing.Size(206, 36);
        label16.TabIndex = 14;
        label16.Text = "Fiskeri i alle farvande/områder der kræver meldinger";
        // 
        // btnAndre
        // 
        btnAndre.Image = Elog.Properties.Resources.flag_generic32;
        btnAndre.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
        btnAndre.Location = new System.Drawing.Point(3, 276);
        btnAndre.Name = "btnAndre";
        btnAndre.Size = new System.Drawing.Size(175, 40);
        btnAndre.TabIndex = 13;
        btnAndre.Text = "Andr&e NAT / RFMO meldinger";
        btnAndre.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        btnAndre.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
        btnAndre.UseVisualStyleBackColor = true;
        btnAndre.Click += btnAndre_Click;
        // 
        // label12
        // 
        label12.BackColor = System.Drawing.Color.LightGray;
        label12.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
        label12.ForeColor = System.Drawing.SystemColors.WindowText;
        label12.Location = new System.Drawing.Point(3, 6);
        label12.Name = "label12";
        label12.Size = new System.Drawing.Size(413, 20);
        label12.TabIndex = 12;
        label12.Text = "Vælg meldingstype";
        label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // label10
        // 
        label10.AutoSize = true;
        label10.Location = new System.Drawing.Point(210, 386);
        label10.Name = "label10";
        label10.Size = new System.Drawing.Size(130, 15);
        label10.TabIndex = 11;
        label10.Text = "Indtast kontrolnummer";
        // 
        // btnKontrolNummer
        // 
        btnKontrolNummer.Image = Elog.Properties.Resources.keyboard_key_123;
        btnKontrolNummer.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
        btnKontrolNummer.Location = new System.Drawing.Point(3, 373);
        btnKontrolNummer.Name = "btnKontrolNummer";
        btnKontrolNummer.Size = new System.Drawing.Size(175, 40);
        btnKontrolNummer.TabIndex = 10;
        btnKontrolNummer.Text = "&Kontrolnummer";
        btnKontrolNummer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        btnKontrolNummer.UseVisualStyleBackColor = true;
        btnKontrolNummer.Click += btnKontrolNummer_Click;
        // 
        // label5
        // 
        label5.AutoSize = true;
        label5.Location = new System.Drawing.Point(210, 194);
        label5.Name = "label5";
        label5.Size = new System.Drawing.Size(141, 15);
        label5.TabIndex = 8;
        label5.Text = "Aktivitet i NAFO farvande";
        // 
        // label4
        // 
        label4.AutoSize = true;
        label4.Location = new System.Drawing.Point(210, 146);
        label4.Name = "label4";
        label4.Size = new System.Drawing.Size(146, 15);
        label4.TabIndex = 7;
        label4.Text = "Aktivitet i NEAFC farvande";
        // 
        // label3
        // 
        label3.AutoSize = true;
        label3.Location = new System.Drawing.Point(210, 242);
        label3.Name = "label3";
        label3.Size = new System.Drawing.Size(152, 15);
        label3.TabIndex = 9;
        label3.Text = "EU Indsats område melding";
        label3.Visible = false;
        // 
        // label2
        // 
        label2.Location = new System.Drawing.Point(210, 49);
        label2.Name = "label2";
        label2.Size = new System.Drawing.Size(206, 20);
        label2.TabIndex = 5;
        label2.Text = "Aktivitet i DK, andre EU farvande";
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Location = new System.Drawing.Point(210, 98);
        label1.Name = "label1";
        label1.Size = new System.Drawing.Size(144, 15);
        label1.TabIndex = 6;
        label1.Text = "Aktivitet i norske farvande";
        // 
        // btnEuFarvandsskifte
        // 
        btnEuFarvandsskifte.Image = Elog.Properties.Resources.flag_eu;
        btnEuFarvandsskifte.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
        btnEuFarvandsskifte.Location = new System.Drawing.Point(3, 229);
        btnEuFarvandsskifte.Name = "btnEuFarvandsskifte";
        btnEuFarvandsskifte.Size = new System.Drawing.Size(175, 37);
        btnEuFarvandsskifte.TabIndex = 4;
        btnEuFarvandsskifte.Text = "&Indsats område melding";
        btnEuFarvandsskifte.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        btnEuFarvandsskifte.UseVisualStyleBackColor = true;
        btnEuFarvandsskifte.Visible = false;
        btnEuFarvandsskifte.Click += btnEuFarvandsskifte_Click;
        // 
        // btnNafo
        // 
        btnNafo.Image = Elog.Properties.Resources.nafo_logo_2_small;
        btnNafo.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
        btnNafo.Location = new System.Drawing.Point(3, 181);
        btnNafo.Name = "btnNafo";
        btnNafo.Size = new System.Drawing.Size(175, 40);
        btnNafo.TabIndex = 3;
        btnNafo.Text = "N&AFO melding";
        btnNafo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        btnNafo.UseVisualStyleBackColor = true;
        btnNafo.Click += btnNafo_Click;
        // 
        // btnNeafc
        // 
        btnNeafc.Image = Elog.Properties.Resources.Neafc_logo_32;
        btnNeafc.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
        btnNeafc.Location = new System.Drawing.Point(3, 133);
        btnNeafc.Name = "btnNeafc";
        btnNeafc.Size = new System.Drawing.Size(175, 40);
        btnNeafc.TabIndex = 2;
        btnNeafc.Text = "N&EAFC melding";
        btnNeafc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        btnNeafc.UseVisualStyleBackColor = true;
        btnNeafc.Click += btnNeafc_Click;
        // 
        // btnNorsk
        // 
        btnNorsk.Image = Elog.Properties.Resources.flag_norway;
        btnNorsk.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
        btnNorsk.Location = new System.Drawing.Point(3, 85);
        btnNorsk.Name = "btnNorsk";
        btnNorsk.Size = new System.Drawing.Size(175, 40);
        btnNorsk.TabIndex = 1;
        btnNorsk.Text = "&Norsk melding";
        btnNorsk.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        btnNorsk.UseVisualStyleBackColor = true;
        btnNorsk.Click += btnNorsk_Click;
        // 
        // btnDansk
        // 
        btnDansk.Image = Elog.Properties.Resources.flag_denmark32;
        btnDansk.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
        btnDansk.Location = new System.Drawing.Point(3, 37);
        btnDansk.Name = "btnDansk";
        btnDansk.Size = new System.Drawing.Size(175, 40);
        btnDansk.TabIndex = 0;
        btnDansk.Text = "&Dansk melding";
        btnDansk.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        btnDansk.UseVisualStyleBackColor = true;
        btnDansk.Click += btnDansk_Click;
        // 
        // gbDatoTid
        // 
        gbDatoTid.Controls.Add(ucDateTimeDatoTid);
        gbDatoTid.Location = new System.Drawing.Point(462, 11);
        gbDatoTid.Name = "gbDatoTid";
        gbDatoTid.Size = new System.Drawing.Size(322, 65);
        gbDatoTid.TabIndex = 12;
        gbDatoTid.TabStop = false;
        gbDatoTid.Text = "Dato og tid";
        // 
        // ucDateTimeDatoTid
        // 
        ucDateTimeDatoTid.BackColor = System.Drawing.SystemColors.Control;
        ucDateTimeDatoTid.Day = "";
        ucDateTimeDatoTid.Hour = "";
        ucDateTimeDatoTid.Location = new System.Drawing.Point(7, 23);
        ucDateTimeDatoTid.Margin = new System.Windows.Forms.Padding(4);
        ucDateTimeDatoTid.Minute = "";
        ucDateTimeDatoTid.Month = "";
        ucDateTimeDatoTid.Name = "ucDateTimeDatoTid";
        ucDateTimeDatoTid.Size = new System.Drawing.Size(283, 36);
        ucDateTimeDatoTid.TabIndex = 0;
        ucDateTimeDatoTid.Year = "";
        // 
        // gbHavn
        // 
        gbHavn.Controls.Add(cbHavn);
        gbHavn.Location = new System.Drawing.Point(867, 263);
        gbHavn.Name = "gbHavn";
        gbHavn.Size = new System.Drawing.Size(322, 56);
        gbHavn.TabIndex = 13;
        gbHavn.TabStop = false;
        gbHavn.Text = "Havn";
        // 
        // cbHavn
        // 
        cbHavn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cbHavn.FormattingEnabled = true;
        cbHavn.Location = new System.Drawing.Point(7, 23);
        cbHavn.Name = "cbHavn";
        cbHavn.Size = new System.Drawing.Size(306, 23);
        cbHavn.TabIndex = 0;
        cbHavn.DrawItem += ComboBoxDrawItem;
        cbHavn.SelectedIndexChanged += cbHavn_SelectedIndexChanged;
        cbHavn.KeyUp += KeyUp;
        // 
        // gbLosseDatoTid
        // 
        gbLosseDatoTid.Controls.Add(pictureBox2);
        gbLosseDatoTid.Controls.Add(label11);
        gbLosseDatoTid.Controls.Add(ucDateTimeLosse);
        gbLosseDatoTid.Location = new System.Drawing.Point(462, 84);
        gbLosseDatoTid.Name = "gbLosseDatoTid";
        gbLosseDatoTid.Size = new System.Drawing.Size(322, 96);
        gbLosseDatoTid.TabIndex = 14;
        gbLosseDatoTid.TabStop = false;
        gbLosseDatoTid.Text = "Losse dato og tid";
        // 
        // pictureBox2
        // 
        pictureBox2.Image = Elog.Properties.Resources.information2;
        pictureBox2.Location = new System.Drawing.Point(6, 70);
        pictureBox2.Name = "pictureBox2";
        pictureBox2.Size = new System.Drawing.Size(16, 16);
        pictureBox2.TabIndex = 2;
        pictureBox2.TabStop = false;
        // 
        // label11
        // 
        label11.AutoSize = true;
        label11.Location = new System.Drawing.Point(26, 71);
        label11.Name = "label11";
        label11.Size = new System.Drawing.Size(263, 15);
        label11.TabIndex = 1;
        label11.Text = "Angives kun hvis forskellig fra ankomsttidspunkt";
        // 
        // ucDateTimeLosse
        // 
        ucDateTimeLosse.BackColor = System.Drawing.SystemColors.Control;
        ucDateTimeLosse.Day = "";
        ucDateTimeLosse.Hour = "";
        ucDateTimeLosse.Location = new System.Drawing.Point(7, 23);
        ucDateTimeLosse.Margin = new System.Windows.Forms.Padding(4);
        ucDateTimeLosse.Minute = "";
        ucDateTimeLosse.Month = "";
        ucDateTimeLosse.Name = "ucDateTimeLosse";
        ucDateTimeLosse.Size = new System.Drawing.Size(283, 36);
        ucDateTimeLosse.TabIndex = 0;
        ucDateTimeLosse.Year = "";
        // 
        // gbLosning
        // 
        gbLosning.BackColor = System.Drawing.SystemColors.Control;
        gbLosning.Controls.Add(cbxLosning);
        gbLosning.Location = new System.Drawing.Point(462, 278);
        gbLosning.Name = "gbLosning";
        gbLosning.Size = new System.Drawing.Size(322, 48);
        gbLosning.TabIndex = 15;
        gbLosning.TabStop = false;
        gbLosning.Text = "Landing";
        // 
        // cbxLosning
        // 
        cbxLosning.AutoSize = true;
        cbxLosning.BackColor = System.Drawing.SystemColors.Control;
        cbxLosning.Location = new System.Drawing.Point(7, 23);
        cbxLosning.Name = "cbxLosning";
        cbxLosning.Size = new System.Drawing.Size(99, 19);
        cbxLosning.TabIndex = 0;
        cbxLosning.Text = "Ingen landing";
        cbxLosning.UseVisualStyleBackColor = false;
        cbxLosning.CheckedChanged += cbxLosning_CheckedChanged;
        cbxLosning.KeyUp += KeyUp;
        // 
        // gbMeldingsType
        // 
        gbMeldingsType.Controls.Add(rbMeldingEndelig);
        gbMeldingsType.Controls.Add(rbMeldingForeløbig);
        gbMeldingsType.Location = new System.Drawing.Point(462, 332);
        gbMeldingsType.Name = "gbMeldingsType";
        gbMeldingsType.Size = new System.Drawing.Size(322, 74);
        gbMeldingsType.TabIndex = 16;
        gbMeldingsType.TabStop = false;
        gbMeldingsType.Text = "Meldingstype";
        // 
        // rbMeldingEndelig
        // 
        rbMeldingEndelig.AutoSize = true;
        rbMeldingEndelig.Location = new System.Drawing.Point(7, 48);
        rbMeldingEndelig.Name = "rbMeldingEndelig";
        rbMeldingEndelig.Size = new System.Drawing.Size(111, 19);
        rbMeldingEndelig.TabIndex = 1;
        rbMeldingEndelig.TabStop = true;
        rbMeldingEndelig.Text = "Endelig melding";
        rbMeldingEndelig.UseVisualStyleBackColor = true;
        rbMeldingEndelig.KeyUp += KeyUp;
        // 
        // rbMeldingForeløbig
        // 
        rbMeldingForeløbig.AutoSize = true;
        rbMeldingForeløbig.Location = new System.Drawing.Point(7, 23);
        rbMeldingForeløbig.Name = "rbMeldingForeløbig";
        rbMeldingForeløbig.Size = new System.Drawing.Size(122, 19);
        rbMeldingForeløbig.TabIndex = 0;
        rbMeldingForeløbig.TabStop = true;
        rbMeldingForeløbig.Text = "Foreløbig melding";
        rbMeldingForeløbig.UseVisualStyleBackColor = true;
        rbMeldingForeløbig.KeyUp += KeyUp;
        rbMeldingForeløbig.CheckedChanged += rbPreliminary_CheckedChanged;
        // 
        // gbOpdrætsAnlæg
        // 
        gbOpdrætsAnlæg.Controls.Add(cbOpdrætsanlæg);
        gbOpdrætsAnlæg.Location = new System.Drawing.Point(867, 536);
        gbOpdrætsAnlæg.Name = "gbOpdrætsAnlæg";
        gbOpdrætsAnlæg.Size = new System.Drawing.Size(322, 56);
        gbOpdrætsAnlæg.TabIndex = 17;
        gbOpdrætsAnlæg.TabStop = false;
        gbOpdrætsAnlæg.Text = "Opdrætsanlæg";
        // 
        // cbOpdrætsanlæg
        // 
        cbOpdrætsanlæg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cbOpdrætsanlæg.FormattingEnabled = true;
        cbOpdrætsanlæg.Location = new System.Drawing.Point(7, 23);
        cbOpdrætsanlæg.Name = "cbOpdrætsanlæg";
        cbOpdrætsanlæg.Size = new System.Drawing.Size(306, 23);
        cbOpdrætsanlæg.TabIndex = 1;
        cbOpdrætsanlæg.DrawItem += ComboBoxDrawItem;
        cbOpdrætsanlæg.KeyUp += KeyUp;
        // 
        // gbMuslingProduktionsOmråder
        // 
        gbMuslingProduktionsOmråder.BackColor = System.Drawing.SystemColors.Control;
        gbMuslingProduktionsOmråder.Controls.Add(clbMuslingeOmråder);
        gbMuslingProduktionsOmråder.Location = new System.Drawing.Point(462, 846);
        gbMuslingProduktionsOmråder.Name = "gbMuslingProduktionsOmråder";
        gbMuslingProduktionsOmråder.Size = new System.Drawing.Size(322, 180);
        gbMuslingProduktionsOmråder.TabIndex = 18;
        gbMuslingProduktionsOmråder.TabStop = false;
        gbMuslingProduktionsOmråder.Text = "Muslinge produktionsområder";
        // 
        // clbMuslingeOmråder
        // 
        clbMuslingeOmråder.FormattingEnabled = true;
        clbMuslingeOmråder.Location = new System.Drawing.Point(7, 23);
        clbMuslingeOmråder.Name = "clbMuslingeOmråder";
        clbMuslingeOmråder.Size = new System.Drawing.Size(306, 148);
        clbMuslingeOmråder.TabIndex = 1;
        clbMuslingeOmråder.KeyUp += KeyUp;
        // 
        // gbFangstOmråde
        // 
        gbFangstOmråde.Controls.Add(cbFangstOmråde);
        gbFangstOmråde.Location = new System.Drawing.Point(867, 15);
        gbFangstOmråde.Name = "gbFangstOmråde";
        gbFangstOmråde.Size = new System.Drawing.Size(322, 56);
        gbFangstOmråde.TabIndex = 19;
        gbFangstOmråde.TabStop = false;
        gbFangstOmråde.Text = "Fangstområde";
        // 
        // cbFangstOmråde
        // 
        cbFangstOmråde.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cbFangstOmråde.FormattingEnabled = true;
        cbFangstOmråde.Location = new System.Drawing.Point(7, 23);
        cbFangstOmråde.Name = "cbFangstOmråde";
        cbFangstOmråde.Size = new System.Drawing.Size(306, 23);
        cbFangstOmråde.TabIndex = 0;
        cbFangstOmråde.DrawItem += ComboBoxDrawItem;
        cbFangstOmråde.KeyUp += KeyUp;
        // 
        // gbOpkøber
        // 
        gbOpkøber.Controls.Add(clbOpkøber);
        gbOpkøber.Location = new System.Drawing.Point(867, 77);
        gbOpkøber.Name = "gbOpkøber";
        gbOpkøber.Size = new System.Drawing.Size(322, 180);
        gbOpkøber.TabIndex = 20;
        gbOpkøber.TabStop = false;
        gbOpkøber.Text = "Opkøber";
        // 
        // clbOpkøber
        // 
        clbOpkøber.FormattingEnabled = true;
        clbOpkøber.Location = new System.Drawing.Point(7, 23);
        clbOpkøber.Name = "clbOpkøber";
        clbOpkøber.Size = new System.Drawing.Size(306, 148);
        clbOpkøber.TabIndex = 0;
        clbOpkøber.KeyUp += KeyUp;
        // 
        // gbAnvendelse
        // 
        gbAnvendelse.Controls.Add(rbAnvIndustri);
        gbAnvendelse.Controls.Add(rbAnvKonsum);
        gbAnvendelse.Location = new System.Drawing.Point(867, 598);
        gbAnvendelse.Name = "gbAnvendelse";
        gbAnvendelse.Size = new System.Drawing.Size(322, 74);
        gbAnvendelse.TabIndex = 21;
        gbAnvendelse.TabStop = false;
        gbAnvendelse.Text = "Anvendelse";
        // 
        // rbAnvIndustri
        // 
        rbAnvIndustri.AutoSize = true;
        rbAnvIndustri.Location = new System.Drawing.Point(7, 48);
        rbAnvIndustri.Name = "rbAnvIndustri";
        rbAnvIndustri.Size = new System.Drawing.Size(65, 19);
        rbAnvIndustri.TabIndex = 1;
        rbAnvIndustri.TabStop = true;
        rbAnvIndustri.Text = "Industri";
        rbAnvIndustri.UseVisualStyleBackColor = true;
        rbAnvIndustri.KeyUp += KeyUp;
        // 
        // rbAnvKonsum
        // 
        rbAnvKonsum.AutoSize = true;
        rbAnvKonsum.Location = new System.Drawing.Point(7, 23);
        rbAnvKonsum.Name = "rbAnvKonsum";
        rbAnvKonsum.Size = new System.Drawing.Size(98, 19);
        rbAnvKonsum.TabIndex = 0;
        rbAnvKonsum.TabStop = true;
        rbAnvKonsum.Text = "Fersk konsum";
        rbAnvKonsum.UseVisualStyleBackColor = true;
        rbAnvKonsum.KeyUp += KeyUp;
        // 
        // gbKontrolNummer
        // 
        gbKontrolNummer.BackColor = System.Drawing.SystemColors.Control;
        gbKontrolNummer.Controls.Add(txKontrolNummer);
        gbKontrolNummer.Controls.Add(label9);
        gbKontrolNummer.Location = new System.Drawing.Point(867, 325);
        gbKontrolNummer.Name = "gbKontrolNummer";
        gbKontrolNummer.Size = new System.Drawing.Size(322, 54);
        gbKontrolNummer.TabIndex = 22;
        gbKontrolNummer.TabStop = false;
        gbKontrolNummer.Text = "Kontrolnummer";
        // 
        // txKontrolNummer
        // 
        txKontrolNummer.Location = new System.Drawing.Point(158, 23);
        txKontrolNummer.MaxLength = 5;
        txKontrolNummer.Name = "txKontrolNummer";
        txKontrolNummer.Size = new System.Drawing.Size(58, 23);
        txKontrolNummer.TabIndex = 1;
        txKontrolNummer.KeyPress += tx_NumeriskKeyPress;
        txKontrolNummer.KeyUp += KeyUp;
        // 
        // label9
        // 
        label9.AutoSize = true;
        label9.Location = new System.Drawing.Point(7, 26);
        label9.Name = "label9";
        label9.Size = new System.Drawing.Size(130, 15);
        label9.TabIndex = 0;
        label9.Text = "Indtast kontrolnummer";
        // 
        // gbRedskab
        // 
        gbRedskab.Controls.Add(cbRedskab);
        gbRedskab.Location = new System.Drawing.Point(867, 386);
        gbRedskab.Name = "gbRedskab";
        gbRedskab.Size = new System.Drawing.Size(322, 56);
        gbRedskab.TabIndex = 23;
        gbRedskab.TabStop = false;
        gbRedskab.Text = "Redskab";
        // 
        // cbRedskab
        // 
        cbRedskab.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cbRedskab.FormattingEnabled = true;
        cbRedskab.Location = new System.Drawing.Point(7, 18);
        cbRedskab.Name = "cbRedskab";
        cbRedskab.Size = new System.Drawing.Size(306, 23);
        cbRedskab.TabIndex = 1;
        cbRedskab.DrawItem += ComboBoxDrawItem;
        cbRedskab.KeyUp += KeyUp;
        // 
        // gbPosition
        // 
        gbPosition.Controls.Add(ucPosition1);
        gbPosition.Location = new System.Drawing.Point(867, 448);
        gbPosition.Name = "gbPosition";
        gbPosition.Size = new System.Drawing.Size(322, 84);
        gbPosition.TabIndex = 24;
        gbPosition.TabStop = false;
        gbPosition.Text = "Position";
        // 
        // ucPosition1
        // 
        ucPosition1.BackColor = System.Drawing.SystemColors.Control;
        ucPosition1.LatitudeDecimal = "";
        ucPosition1.LatitudeDecimalDegree = new decimal(new int[] { 0, 0, 0, int.MinValue });
        ucPosition1.LatitudeDegree = "";
        ucPosition1.LatitudeMinutes = "";
        ucPosition1.Location = new System.Drawing.Point(7, 16);
        ucPosition1.LongitudeDecimal = "";
        ucPosition1.LongitudeDecimalDegree = new decimal(new int[] { 0, 0, 0, int.MinValue });
        ucPosition1.LongitudeDegree = "";
        ucPosition1.LongitudeMinutes = "";
        ucPosition1.Name = "ucPosition1";
        ucPosition1.Size = new System.Drawing.Size(306, 59);
        ucPosition1.TabIndex = 0;
        ucPosition1.Leave += ucPosition1_Leave;
        // 
        // panel1
        // 
        panel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        panel1.BackColor = System.Drawing.Color.Ivory;
        panel1.Controls.Add(btnBack);
        panel1.Controls.Add(btnSave);
        panel1.Controls.Add(btnClose);
        panel1.Controls.Add(btnSaveTransmit);
        panel1.Location = new System.Drawing.Point(1586, 0);
        panel1.Margin = new System.Windows.Forms.Padding(4);
        panel1.Name = "panel1";
        panel1.Size = new System.Drawing.Size(199, 1031);
        panel1.TabIndex = 26;
        // 
        // btnBack
        // 
        btnBack.Image = (System.Drawing.Image)resources.GetObject("btnBack.Image");
        btnBack.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
        btnBack.Location = new System.Drawing.Point(12, 338);
        btnBack.Margin = new System.Windows.Forms.Padding(4);
        btnBack.Name = "btnBack";
        btnBack.Size = new System.Drawing.Size(175, 37);
        btnBack.TabIndex = 4;
        btnBack.Text = "&Tilbage til meldingsvalg";
        btnBack.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        btnBack.UseVisualStyleBackColor = true;
        btnBack.Visible = false;
        btnBack.Click += btnBack_Click;
        // 
        // btnSave
        // 
        btnSave.Image = Elog.Properties.Resources.floppy_disk_green;
        btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
        btnSave.Location = new System.Drawing.Point(11, 56);
        btnSave.Margin = new System.Windows.Forms.Padding(4);
        btnSave.Name = "btnSave";
        btnSave.Size = new System.Drawing.Size(175, 37);
        btnSave.TabIndex = 2;
        btnSave.Text = "&Gem";
        btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        btnSave.UseVisualStyleBackColor = true;
        btnSave.Visible = false;
        btnSave.Click += btnSave_Click;
        // 
        // btnClose
        // 
        btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        btnClose.Image = Elog.Properties.Resources.exit;
        btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
        btnClose.Location = new System.Drawing.Point(11, 912);
        btnClose.Margin = new System.Windows.Forms.Padding(4);
        btnClose.Name = "btnClose";
        btnClose.Size = new System.Drawing.Size(175, 37);
        btnClose.TabIndex = 2;
        btnClose.Text = "&Luk";
        btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        btnClose.UseVisualStyleBackColor = true;
        btnClose.Click += btnClose_Click;
        // 
        // btnSaveTransmit
        // 
        btnSaveTransmit.Image = Elog.Properties.Resources.Save_Send;
        btnSaveTransmit.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
        btnSaveTransmit.Location = new System.Drawing.Point(11, 11);
        btnSaveTransmit.Margin = new System.Windows.Forms.Padding(4);
        btnSaveTransmit.Name = "btnSaveTransmit";
        btnSaveTransmit.Size = new System.Drawing.Size(175, 37);
        btnSaveTransmit.TabIndex = 1;
        btnSaveTransmit.Text = "Gem og &send";
        btnSaveTransmit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        btnSaveTransmit.UseVisualStyleBackColor = true;
        btnSaveTransmit.Visible = false;
        btnSaveTransmit.Click += btnSaveTransmit_Click;
        // 
        // gbKommentar
        // 
        gbKommentar.Controls.Add(txComment);
        gbKommentar.Location = new System.Drawing.Point(469, 539);
        gbKommentar.Margin = new System.Windows.Forms.Padding(4);
        gbKommentar.Name = "gbKommentar";
        gbKommentar.Padding = new System.Windows.Forms.Padding(4);
        gbKommentar.Size = new System.Drawing.Size(169, 113);
        gbKommentar.TabIndex = 28;
        gbKommentar.TabStop = false;
        gbKommentar.Text = "Kommentar";
        gbKommentar.Visible = false;
        // 
        // txComment
        // 
        txComment.Location = new System.Drawing.Point(7, 23);
        txComment.Margin = new System.Windows.Forms.Padding(4);
        txComment.MaxLength = 300;
        txComment.Multiline = true;
        txComment.Name = "txComment";
        txComment.Size = new System.Drawing.Size(154, 78);
        txComment.TabIndex = 0;
        // 
        // pnlInfo
        // 
        pnlInfo.Controls.Add(txInfo);
        pnlInfo.Controls.Add(lbInfo);
        pnlInfo.Location = new System.Drawing.Point(1236, 811);
        pnlInfo.Name = "pnlInfo";
        pnlInfo.Size = new System.Drawing.Size(300, 429);
        pnlInfo.TabIndex = 27;
        // 
        // pnlRfmo
        // 
        pnlRfmo.Controls.Add(pictureBox6);
        pnlRfmo.Controls.Add(label13);
        pnlRfmo.Controls.Add(lbNatRfmo);
        pnlRfmo.Controls.Add(pictureBox5);
        pnlRfmo.Controls.Add(lbVælgMeldingsType);
        pnlRfmo.Controls.Add(lbRfmoMelding);
        pnlRfmo.Controls.Add(lbRfmoHeader);
        pnlRfmo.Controls.Add(pbRfmo);
        pnlRfmo.Location = new System.Drawing.Point(12, 493);
        pnlRfmo.Name = "pnlRfmo";
        pnlRfmo.Size = new System.Drawing.Size(300, 234);
        pnlRfmo.TabIndex = 29;
        // 
        // pictureBox6
        // 
        pictureBox6.Image = Elog.Properties.Resources.arrow2_right_blue;
        pictureBox6.Location = new System.Drawing.Point(128, 56);
        pictureBox6.Name = "pictureBox6";
        pictureBox6.Size = new System.Drawing.Size(16, 16);
        pictureBox6.TabIndex = 11;
        pictureBox6.TabStop = false;
        pictureBox6.Visible = false;
        // 
        // label13
        // 
        label13.AutoSize = true;
        label13.Location = new System.Drawing.Point(4, 56);
        label13.Name = "label13";
        label13.Size = new System.Drawing.Size(102, 15);
        label13.TabIndex = 10;
        label13.Text = "Vælg NAT / RFMO";
        label13.Visible = false;
        // 
        // lbNatRfmo
        // 
        lbNatRfmo.ForeColor = System.Drawing.SystemColors.WindowText;
        lbNatRfmo.FormattingEnabled = true;
        lbNatRfmo.ItemHeight = 15;
        lbNatRfmo.Location = new System.Drawing.Point(4, 74);
        lbNatRfmo.Name = "lbNatRfmo";
        lbNatRfmo.Size = new System.Drawing.Size(140, 154);
        lbNatRfmo.TabIndex = 9;
        lbNatRfmo.Visible = false;
        lbNatRfmo.SelectedIndexChanged += lbNatRfmo_SelectedIndexChanged;
        // 
        // pictureBox5
        // 
        pictureBox5.Image = Elog.Properties.Resources.arrow2_right_blue;
        pictureBox5.Location = new System.Drawing.Point(274, 56);
        pictureBox5.Name = "pictureBox5";
        pictureBox5.Size = new System.Drawing.Size(16, 16);
        pictureBox5.TabIndex = 8;
        pictureBox5.TabStop = false;
        // 
        // lbVælgMeldingsType
        // 
        lbVælgMeldingsType.AutoSize = true;
        lbVælgMeldingsType.Location = new System.Drawing.Point(150, 56);
        lbVælgMeldingsType.Name = "lbVælgMeldingsType";
        lbVælgMeldingsType.Size = new System.Drawing.Size(108, 15);
        lbVælgMeldingsType.TabIndex = 7;
        lbVælgMeldingsType.Text = "Vælg meldingstype";
        // 
        // lbRfmoMelding
        // 
        lbRfmoMelding.FormattingEnabled = true;
        lbRfmoMelding.ItemHeight = 15;
        lbRfmoMelding.Location = new System.Drawing.Point(150, 74);
        lbRfmoMelding.Name = "lbRfmoMelding";
        lbRfmoMelding.Size = new System.Drawing.Size(140, 154);
        lbRfmoMelding.TabIndex = 6;
        lbRfmoMelding.SelectedIndexChanged += lbRfmoMelding_SelectedIndexChanged;
        // 
        // lbRfmoHeader
        // 
        lbRfmoHeader.BackColor = System.Drawing.Color.LightGray;
        lbRfmoHeader.Location = new System.Drawing.Point(42, 3);
        lbRfmoHeader.Name = "lbRfmoHeader";
        lbRfmoHeader.Size = new System.Drawing.Size(248, 32);
        lbRfmoHeader.TabIndex = 5;
        lbRfmoHeader.Text = "Nat og RFMO header";
        lbRfmoHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // pbRfmo
        // 
        pbRfmo.Location = new System.Drawing.Point(4, 3);
        pbRfmo.Name = "pbRfmo";
        pbRfmo.Size = new System.Drawing.Size(32, 32);
        pbRfmo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        pbRfmo.TabIndex = 4;
        pbRfmo.TabStop = false;
        // 
        // gbFarvand
        // 
        gbFarvand.Controls.Add(cbFarvand);
        gbFarvand.Controls.Add(cbEez);
        gbFarvand.Controls.Add(label14);
        gbFarvand.Controls.Add(label15);
        gbFarvand.Location = new System.Drawing.Point(462, 186);
        gbFarvand.Name = "gbFarvand";
        gbFarvand.Size = new System.Drawing.Size(322, 86);
        gbFarvand.TabIndex = 30;
        gbFarvand.TabStop = false;
        gbFarvand.Text = "Farvand og Økonomisk zone";
        gbFarvand.Visible = false;
        // 
        // cbFarvand
        // 
        cbFarvand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cbFarvand.FormattingEnabled = true;
        cbFarvand.Location = new System.Drawing.Point(84, 23);
        cbFarvand.Name = "cbFarvand";
        cbFarvand.Size = new System.Drawing.Size(229, 23);
        cbFarvand.TabIndex = 0;
        cbFarvand.DrawItem += ComboBoxDrawItem;
        cbFarvand.SelectedIndexChanged += cbFarvand_SelectedIndexChanged;
        cbFarvand.KeyUp += KeyUp;
        // 
        // cbEez
        // 
        cbEez.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cbEez.FormattingEnabled = true;
        cbEez.Location = new System.Drawing.Point(84, 52);
        cbEez.Name = "cbEez";
        cbEez.Size = new System.Drawing.Size(229, 23);
        cbEez.TabIndex = 2;
        cbEez.DrawItem += ComboBoxDrawItem;
        cbEez.KeyUp += KeyUp;
        // 
        // label14
        // 
        label14.AutoSize = true;
        label14.Location = new System.Drawing.Point(6, 26);
        label14.Name = "label14";
        label14.Size = new System.Drawing.Size(49, 15);
        label14.TabIndex = 1;
        label14.Text = "Farvand";
        // 
        // label15
        // 
        label15.AutoSize = true;
        label15.Location = new System.Drawing.Point(6, 55);
        label15.Name = "label15";
        label15.Size = new System.Drawing.Size(60, 15);
        label15.TabIndex = 3;
        label15.Text = "Øko. zone";
        // 
        // gbLandedeArter
        // 
        gbLandedeArter.Controls.Add(pbReload);
        gbLandedeArter.Controls.Add(cbxNoLanding);
        gbLandedeArter.Controls.Add(dgvLandedeArter);
        gbLandedeArter.Location = new System.Drawing.Point(867, 811);
        gbLandedeArter.Name = "gbLandedeArter";
        gbLandedeArter.Size = new System.Drawing.Size(322, 441);
        gbLandedeArter.TabIndex = 31;
        gbLandedeArter.TabStop = false;
        gbLandedeArter.Text = "Ombordværende fangst";
        gbLandedeArter.Visible = false;
        // 
        // pbReload
        // 
        pbReload.Image = Elog.Properties.Resources.replace216;
        pbReload.Location = new System.Drawing.Point(297, 221);
        pbReload.Name = "pbReload";
        pbReload.Size = new System.Drawing.Size(16, 16);
        pbReload.TabIndex = 2;
        pbReload.TabStop = false;
        toolTip1.SetToolTip(pbReload, "Genindlæs oprindelige værdier");
        pbReload.Click += pbReload_Click;
        // 
        // cbxNoLanding
        // 
        cbxNoLanding.AutoSize = true;
        cbxNoLanding.Location = new System.Drawing.Point(6, 221);
        cbxNoLanding.Name = "cbxNoLanding";
        cbxNoLanding.Size = new System.Drawing.Size(99, 19);
        cbxNoLanding.TabIndex = 1;
        cbxNoLanding.Text = "Ingen landing";
        cbxNoLanding.UseVisualStyleBackColor = true;
        cbxNoLanding.CheckedChanged += cbxNoLanding_CheckedChanged;
        // 
        // dgvLandedeArter
        // 
        dgvLandedeArter.AllowUserToAddRows = false;
        dgvLandedeArter.AllowUserToDeleteRows = false;
        dgvLandedeArter.AllowUserToResizeColumns = false;
        dgvLandedeArter.AllowUserToResizeRows = false;
        dgvLandedeArter.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        dgvLandedeArter.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { LanSelected, LanSpecies, LanKg, LanStk, OrgKg, OrgStk, LanBMS });
        dgvLandedeArter.Location = new System.Drawing.Point(6, 22);
        dgvLandedeArter.Name = "dgvLandedeArter";
        dgvLandedeArter.RowHeadersVisible = false;
        dgvLandedeArter.RowTemplate.Height = 25;
        dgvLandedeArter.ShowCellErrors = false;
        dgvLandedeArter.ShowCellToolTips = false;
        dgvLandedeArter.ShowRowErrors = false;
        dgvLandedeArter.Size = new System.Drawing.Size(307, 193);
        dgvLandedeArter.TabIndex = 0;
        dgvLandedeArter.CellEndEdit += dgvLandedeArter_CellEndEdit;
        dgvLandedeArter.EditingControlShowing += dgvLandedeArter_EditingControlShowing;
        // 
        // LanSelected
        // 
        LanSelected.HeaderText = "Landes";
        LanSelected.Name = "LanSelected";
        LanSelected.Width = 60;
        // 
        // LanSpecies
        // 
        LanSpecies.HeaderText = "Art";
        LanSpecies.Name = "LanSpecies";
        LanSpecies.ReadOnly = true;
        LanSpecies.Width = 65;
        // 
        // LanKg
        // 
        LanKg.HeaderText = "Kg";
        LanKg.MaxInputLength = 10;
        LanKg.Name = "LanKg";
        LanKg.ReadOnly = true;
        LanKg.Width = 70;
        // 
        // LanStk
        // 
        LanStk.HeaderText = "Stk";
        LanStk.MaxInputLength = 5;
        LanStk.Name = "LanStk";
        LanStk.ReadOnly = true;
        LanStk.Width = 47;
        // 
        // OrgKg
        // 
        OrgKg.HeaderText = "OriginalKg";
        OrgKg.Name = "OrgKg";
        OrgKg.Visible = false;
        // 
        // OrgStk
        // 
        OrgStk.HeaderText = "OriginalStk";
        OrgStk.Name = "OrgStk";
        OrgStk.Visible = false;
        // 
        // LanBMS
        // 
        LanBMS.HeaderText = "BMS";
        LanBMS.Name = "LanBMS";
        LanBMS.ReadOnly = true;
        LanBMS.Width = 38;
        // 
        // gbLandingsplads
        // 
        gbLandingsplads.Controls.Add(txLandingsPlads);
        gbLandingsplads.Location = new System.Drawing.Point(462, 412);
        gbLandingsplads.Name = "gbLandingsplads";
        gbLandingsplads.Size = new System.Drawing.Size(322, 57);
        gbLandingsplads.TabIndex = 32;
        gbLandingsplads.TabStop = false;
        gbLandingsplads.Text = "Landingsplads";
        gbLandingsplads.Visible = false;
        // 
        // txLandingsPlads
        // 
        txLandingsPlads.Location = new System.Drawing.Point(6, 22);
        txLandingsPlads.Name = "txLandingsPlads";
        txLandingsPlads.Size = new System.Drawing.Size(307, 23);
        txLandingsPlads.TabIndex = 0;
        // 
        // gbKontrolPunkt
        // 
        gbKontrolPunkt.Controls.Add(cbKontrolPunkt);
        gbKontrolPunkt.Location = new System.Drawing.Point(462, 475);
        gbKontrolPunkt.Name = "gbKontrolPunkt";
        gbKontrolPunkt.Size = new System.Drawing.Size(322, 57);
        gbKontrolPunkt.TabIndex = 33;
        gbKontrolPunkt.TabStop = false;
        gbKontrolPunkt.Text = "Kontrolpunkt";
        gbKontrolPunkt.Visible = false;
        // 
        // cbKontrolPunkt
        // 
        cbKontrolPunkt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cbKontrolPunkt.FormattingEnabled = true;
        cbKontrolPunkt.Items.AddRange(new object[] { "A", "B", "C", "D", "E", "F", "G", "H", "1", "2", "3" });
        cbKontrolPunkt.Location = new System.Drawing.Point(6, 22);
        cbKontrolPunkt.Name = "cbKontrolPunkt";
        cbKontrolPunkt.Size = new System.Drawing.Size(87, 23);
        cbKontrolPunkt.TabIndex = 3;
        cbKontrolPunkt.DrawItem += ComboBoxDrawItem;
        // 
        // gbMålartsGruppe
        // 
        gbMålartsGruppe.Controls.Add(cbMålartsGruppe);
        gbMålartsGruppe.Location = new System.Drawing.Point(462, 659);
        gbMålartsGruppe.Name = "gbMålartsGruppe";
        gbMålartsGruppe.Size = new System.Drawing.Size(322, 56);
        gbMålartsGruppe.TabIndex = 34;
        gbMålartsGruppe.TabStop = false;
        gbMålartsGruppe.Text = "Målarts gruppe";
        gbMålartsGruppe.Visible = false;
        // 
        // cbMålartsGruppe
        // 
        cbMålartsGruppe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cbMålartsGruppe.FormattingEnabled = true;
        cbMålartsGruppe.Location = new System.Drawing.Point(7, 23);
        cbMålartsGruppe.Name = "cbMålartsGruppe";
        cbMålartsGruppe.Size = new System.Drawing.Size(306, 23);
        cbMålartsGruppe.TabIndex = 1;
        cbMålartsGruppe.DrawItem += ComboBoxDrawItem;
        // 
        // Selected
        // 
        Selected.Name = "Selected";
        // 
        // Species
        // 
        Species.Name = "Species";
        // 
        // Farvand
        // 
        Farvand.Name = "Farvand";
        // 
        // dataGridViewCheckBoxColumn1
        // 
        dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
        // 
        // gbMålart2
        // 
        gbMålart2.Controls.Add(cbMålart2);
        gbMålart2.Location = new System.Drawing.Point(462, 721);
        gbMålart2.Name = "gbMålart2";
        gbMålart2.Size = new System.Drawing.Size(322, 56);
        gbMålart2.TabIndex = 35;
        gbMålart2.TabStop = false;
        gbMålart2.Text = "Primær målart";
        gbMålart2.Visible = false;
        // 
        // cbMålart2
        // 
        cbMålart2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cbMålart2.FormattingEnabled = true;
        cbMålart2.Location = new System.Drawing.Point(7, 23);
        cbMålart2.Name = "cbMålart2";
        cbMålart2.Size = new System.Drawing.Size(306, 23);
        cbMålart2.TabIndex = 1;
        cbMålart2.DrawItem += ComboBoxDrawItem;
        cbMålart2.KeyUp += KeyUp;
        // 
        // gbMuslingProduktionsOmråde
        // 
        gbMuslingProduktionsOmråde.Controls.Add(cbMuslingeOmråde);
        gbMuslingProduktionsOmråde.Location = new System.Drawing.Point(462, 783);
        gbMuslingProduktionsOmråde.Name = "gbMuslingProduktionsOmråde";
        gbMuslingProduktionsOmråde.Size = new System.Drawing.Size(322, 57);
        gbMuslingProduktionsOmråde.TabIndex = 36;
        gbMuslingProduktionsOmråde.TabStop = false;
        gbMuslingProduktionsOmråde.Text = "Muslinge produktionsområde";
        // 
        // cbMuslingeOmråde
        // 
        cbMuslingeOmråde.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cbMuslingeOmråde.FormattingEnabled = true;
        cbMuslingeOmråde.Location = new System.Drawing.Point(7, 23);
        cbMuslingeOmråde.Name = "cbMuslingeOmråde";
        cbMuslingeOmråde.Size = new System.Drawing.Size(306, 23);
        cbMuslingeOmråde.TabIndex = 1;
        cbMuslingeOmråde.DrawItem += ComboBoxDrawItem;
        // 
        // gbPositionFvdEez
        // 
        gbPositionFvdEez.Controls.Add(ucAreaAreasOnly1);
        gbPositionFvdEez.Controls.Add(ucPositionCombi);
        gbPositionFvdEez.Location = new System.Drawing.Point(1204, 15);
        gbPositionFvdEez.Name = "gbPositionFvdEez";
        gbPositionFvdEez.Size = new System.Drawing.Size(322, 139);
        gbPositionFvdEez.TabIndex = 37;
        gbPositionFvdEez.TabStop = false;
        gbPositionFvdEez.Text = "Position og farvand";
        // 
        // ucAreaAreasOnly1
        // 
        ucAreaAreasOnly1.Eez = "";
        ucAreaAreasOnly1.IcesArea = "";
        ucAreaAreasOnly1.LoadDataAllAreas = null;
        ucAreaAreasOnly1.LoadDataAllEez = null;
        ucAreaAreasOnly1.LoadDataMyAreas = null;
        ucAreaAreasOnly1.LoadDataMyEez = null;
        ucAreaAreasOnly1.LoadDataWaterIces = null;
        ucAreaAreasOnly1.LoadEez = (System.Collections.Generic.List<string>)resources.GetObject("ucAreaAreasOnly1.LoadEez");
        ucAreaAreasOnly1.LoadIcesAres = (System.Collections.Generic.List<string>)resources.GetObject("ucAreaAreasOnly1.LoadIcesAres");
        ucAreaAreasOnly1.Location = new System.Drawing.Point(7, 80);
        ucAreaAreasOnly1.Name = "ucAreaAreasOnly1";
        ucAreaAreasOnly1.Size = new System.Drawing.Size(306, 55);
        ucAreaAreasOnly1.TabIndex = 1;
        // 
        // ucPositionCombi
        // 
        ucPositionCombi.BackColor = System.Drawing.SystemColors.Control;
        ucPositionCombi.LatitudeDecimal = "";
        ucPositionCombi.LatitudeDecimalDegree = new decimal(new int[] { 0, 0, 0, int.MinValue });
        ucPositionCombi.LatitudeDegree = "";
        ucPositionCombi.LatitudeMinutes = "";
        ucPositionCombi.Location = new System.Drawing.Point(7, 16);
        ucPositionCombi.LongitudeDecimal = "";
        ucPositionCombi.LongitudeDecimalDegree = new decimal(new int[] { 0, 0, 0, int.MinValue });
        ucPositionCombi.LongitudeDegree = "";
        ucPositionCombi.LongitudeMinutes = "";
        ucPositionCombi.Name = "ucPositionCombi";
        ucPositionCombi.Size = new System.Drawing.Size(306, 59);
        ucPositionCombi.TabIndex = 0;
        // 
        // gbReasonEntry
        // 
        gbReasonEntry.Controls.Add(cbReasonEntry);
        gbReasonEntry.Location = new System.Drawing.Point(1204, 160);
        gbReasonEntry.Name = "gbReasonEntry";
        gbReasonEntry.Size = new System.Drawing.Size(322, 56);
        gbReasonEntry.TabIndex = 38;
        gbReasonEntry.TabStop = false;
        gbReasonEntry.Text = "Indsejlingsårsag";
        // 
        // cbReasonEntry
        // 
        cbReasonEntry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cbReasonEntry.FormattingEnabled = true;
        cbReasonEntry.Location = new System.Drawing.Point(7, 23);
        cbReasonEntry.Name = "cbReasonEntry";
        cbReasonEntry.Size = new System.Drawing.Size(306, 23);
        cbReasonEntry.TabIndex = 0;
        cbReasonEntry.DrawItem += ComboBoxDrawItem;
        cbReasonEntry.KeyUp += KeyUp;
        // 
        // gbPosition2
        // 
        gbPosition2.Controls.Add(ucPosition3);
        gbPosition2.Location = new System.Drawing.Point(1204, 293);
        gbPosition2.Name = "gbPosition2";
        gbPosition2.Size = new System.Drawing.Size(322, 84);
        gbPosition2.TabIndex = 39;
        gbPosition2.TabStop = false;
        gbPosition2.Text = "Position";
        // 
        // ucPosition3
        // 
        ucPosition3.BackColor = System.Drawing.SystemColors.Control;
        ucPosition3.LatitudeDecimal = "";
        ucPosition3.LatitudeDecimalDegree = new decimal(new int[] { 0, 0, 0, int.MinValue });
        ucPosition3.LatitudeDegree = "";
        ucPosition3.LatitudeMinutes = "";
        ucPosition3.Location = new System.Drawing.Point(7, 16);
        ucPosition3.LongitudeDecimal = "";
        ucPosition3.LongitudeDecimalDegree = new decimal(new int[] { 0, 0, 0, int.MinValue });
        ucPosition3.LongitudeDegree = "";
        ucPosition3.LongitudeMinutes = "";
        ucPosition3.Name = "ucPosition3";
        ucPosition3.Size = new System.Drawing.Size(306, 59);
        ucPosition3.TabIndex = 0;
        // 
        // gbDatoTid2
        // 
        gbDatoTid2.Controls.Add(ucDateTimeDatoTid2);
        gbDatoTid2.Location = new System.Drawing.Point(1204, 222);
        gbDatoTid2.Name = "gbDatoTid2";
        gbDatoTid2.Size = new System.Drawing.Size(322, 65);
        gbDatoTid2.TabIndex = 40;
        gbDatoTid2.TabStop = false;
        gbDatoTid2.Text = "Dato og tid";
        // 
        // ucDateTimeDatoTid2
        // 
        ucDateTimeDatoTid2.BackColor = System.Drawing.SystemColors.Control;
        ucDateTimeDatoTid2.Day = "";
        ucDateTimeDatoTid2.Hour = "";
        ucDateTimeDatoTid2.Location = new System.Drawing.Point(7, 23);
        ucDateTimeDatoTid2.Margin = new System.Windows.Forms.Padding(4);
        ucDateTimeDatoTid2.Minute = "";
        ucDateTimeDatoTid2.Month = "";
        ucDateTimeDatoTid2.Name = "ucDateTimeDatoTid2";
        ucDateTimeDatoTid2.Size = new System.Drawing.Size(283, 36);
        ucDateTimeDatoTid2.TabIndex = 0;
        ucDateTimeDatoTid2.Year = "";
        // 
        // gbFarvand2
        // 
        gbFarvand2.Controls.Add(cbFarvand2);
        gbFarvand2.Controls.Add(cbEez2);
        gbFarvand2.Controls.Add(label17);
        gbFarvand2.Controls.Add(label18);
        gbFarvand2.Location = new System.Drawing.Point(1204, 381);
        gbFarvand2.Name = "gbFarvand2";
        gbFarvand2.Size = new System.Drawing.Size(322, 86);
        gbFarvand2.TabIndex = 41;
        gbFarvand2.TabStop = false;
        gbFarvand2.Text = "Farvand og Økonomisk zone";
        gbFarvand2.Visible = false;
        // 
        // cbFarvand2
        // 
        cbFarvand2.FormattingEnabled = true;
        cbFarvand2.Location = new System.Drawing.Point(84, 23);
        cbFarvand2.Name = "cbFarvand2";
        cbFarvand2.Size = new System.Drawing.Size(229, 23);
        cbFarvand2.TabIndex = 0;
        cbFarvand2.DrawItem += ComboBoxDrawItem;
        cbFarvand2.SelectedIndexChanged += cbFarvand2_SelectedIndexChanged;
        cbFarvand2.KeyUp += KeyUp;
        // 
        // cbEez2
        // 
        cbEez2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cbEez2.FormattingEnabled = true;
        cbEez2.Location = new System.Drawing.Point(84, 52);
        cbEez2.Name = "cbEez2";
        cbEez2.Size = new System.Drawing.Size(229, 23);
        cbEez2.TabIndex = 2;
        cbEez2.DrawItem += ComboBoxDrawItem;
        cbEez2.KeyUp += KeyUp;
        // 
        // label17
        // 
        label17.AutoSize = true;
        label17.Location = new System.Drawing.Point(6, 26);
        label17.Name = "label17";
        label17.Size = new System.Drawing.Size(49, 15);
        label17.TabIndex = 1;
        label17.Text = "Farvand";
        // 
        // label18
        // 
        label18.AutoSize = true;
        label18.Location = new System.Drawing.Point(6, 55);
        label18.Name = "label18";
        label18.Size = new System.Drawing.Size(60, 15);
        label18.TabIndex = 3;
        label18.Text = "Øko. zone";
        // 
        // frmHail
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(1780, 957);
        Controls.Add(gbFarvand2);
        Controls.Add(gbDatoTid2);
        Controls.Add(gbPosition2);
        Controls.Add(gbReasonEntry);
        Controls.Add(gbKommentar);
        Controls.Add(gbPositionFvdEez);
        Controls.Add(gbMuslingProduktionsOmråde);
        Controls.Add(gbMålart2);
        Controls.Add(gbMålartsGruppe);
        Controls.Add(pnlRfmo);
        Controls.Add(pnlInfo);
        Controls.Add(panel1);
        Controls.Add(gbPosition);
        Controls.Add(gbRedskab);
        Controls.Add(gbKontrolNummer);
        Controls.Add(gbAnvendelse);
        Controls.Add(gbOpkøber);
        Controls.Add(gbFangstOmråde);
        Controls.Add(gbMuslingProduktionsOmråder);
        Controls.Add(gbLosseDatoTid);
        Controls.Add(gbHavn);
        Controls.Add(gbOpdrætsAnlæg);
        Controls.Add(gbDatoTid);
        Controls.Add(pnlButtons);
        Controls.Add(gbMeldingsType);
        Controls.Add(pnlDansk);
        Controls.Add(gbLosning);
        Controls.Add(gbKontrolPunkt);
        Controls.Add(gbLandingsplads);
        Controls.Add(gbLandedeArter);
        Controls.Add(gbFarvand);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
        Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "frmHail";
        Text = "Melding ";
        FormClosing += frmHail_FormClosing;
        Load += frmHail_Load;
        pnlDansk.ResumeLayout(false);
        pnlDansk.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)pictureBox4).EndInit();
        ((System.ComponentModel.ISupportInitialize)pictureBox3).EndInit();
        ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
        pnlButtons.ResumeLayout(false);
        pnlButtons.PerformLayout();
        gbDatoTid.ResumeLayout(false);
        gbHavn.ResumeLayout(false);
        gbLosseDatoTid.ResumeLayout(false);
        gbLosseDatoTid.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)pictureBox2).EndInit();
        gbLosning.ResumeLayout(false);
        gbLosning.PerformLayout();
        gbMeldingsType.ResumeLayout(false);
        gbMeldingsType.PerformLayout();
        gbOpdrætsAnlæg.ResumeLayout(false);
        gbMuslingProduktionsOmråder.ResumeLayout(false);
        gbFangstOmråde.ResumeLayout(false);
        gbOpkøber.ResumeLayout(false);
        gbAnvendelse.ResumeLayout(false);
        gbAnvendelse.PerformLayout();
        gbKontrolNummer.ResumeLayout(false);
        gbKontrolNummer.PerformLayout();
        gbRedskab.ResumeLayout(false);
        gbPosition.ResumeLayout(false);
        panel1.ResumeLayout(false);
        gbKommentar.ResumeLayout(false);
        gbKommentar.PerformLayout();
        pnlInfo.ResumeLayout(false);
        pnlInfo.PerformLayout();
        pnlRfmo.ResumeLayout(false);
        pnlRfmo.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)pictureBox6).EndInit();
        ((System.ComponentModel.ISupportInitialize)pictureBox5).EndInit();
        ((System.ComponentModel.ISupportInitialize)pbRfmo).EndInit();
        gbFarvand.ResumeLayout(false);
        gbFarvand.PerformLayout();
        gbLandedeArter.ResumeLayout(false);
        gbLandedeArter.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)pbReload).EndInit();
        ((System.ComponentModel.ISupportInitialize)dgvLandedeArter).EndInit();
        gbLandingsplads.ResumeLayout(false);
        gbLandingsplads.PerformLayout();
        gbKontrolPunkt.ResumeLayout(false);
        gbMålartsGruppe.ResumeLayout(false);
        gbMålart2.ResumeLayout(false);
        gbMuslingProduktionsOmråde.ResumeLayout(false);
        gbPositionFvdEez.ResumeLayout(false);
        gbReasonEntry.ResumeLayout(false);
        gbPosition2.ResumeLayout(false);
        gbDatoTid2.ResumeLayout(false);
        gbFarvand2.ResumeLayout(false);
        gbFarvand2.PerformLayout();
        ResumeLayout(false);
    }

    #region

    private System.Windows.Forms.Panel pnlDansk;

    private System.Windows.Forms.Label label8;

    private System.Windows.Forms.Label label7;

    private System.Windows.Forms.Label label9;

    private System.Windows.Forms.Label label10;

    private System.Windows.Forms.Label label12;

    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.Label lbInfo;

    private System.Windows.Forms.PictureBox pictureBox1;

    private System.Windows.Forms.PictureBox pictureBox4;

    private System.Windows.Forms.PictureBox pictureBox3;

    private System.Windows.Forms.PictureBox pictureBox2;

    private System.Windows.Forms.Panel pnlButtons;

    private System.Windows.Forms.Button btnDansk;

    private System.Windows.Forms.Button btnNorsk;

    private System.Windows.Forms.Button btnNeafc;

    private System.Windows.Forms.Button btnNafo;

    private System.Windows.Forms.Label label3;

    private System.Windows.Forms.Label label11;

    private System.Windows.Forms.Label label5;

    private System.Windows.Forms.Button btnEuFarvandsskifte;

    private System.Windows.Forms.Label label2;

    private System.Windows.Forms.Label label1;

    private System.Windows.Forms.Label label4;

    private System.Windows.Forms.RichTextBox txInfo;

    private System.Windows.Forms.Button btnKontrolNummer;

    private System.Windows.Forms.GroupBox gbDatoTid;

    private System.Windows.Forms.GroupBox gbHavn;

    private System.Windows.Forms.ComboBox cbHavn;

    private System.Windows.Forms.GroupBox gbLosseDatoTid;

    private System.Windows.Forms.GroupBox gbLosning;

    private System.Windows.Forms.GroupBox gbMeldingsType;

    private System.Windows.Forms.GroupBox gbOpdrætsAnlæg;

    private System.Windows.Forms.GroupBox gbMuslingProduktionsOmråder;

    private System.Windows.Forms.GroupBox gbFangstOmråde;

    private System.Windows.Forms.GroupBox gbOpkøber;

    private System.Windows.Forms.GroupBox gbAnvendelse;

    private System.Windows.Forms.GroupBox gbKontrolNummer;

    private System.Windows.Forms.TextBox txKontrolNummer;

    private System.Windows.Forms.GroupBox gbRedskab;

    private System.Windows.Forms.ComboBox cbRedskab;

    private System.Windows.Forms.GroupBox gbPosition;

    private ucDateTime ucDateTimeDatoTid;

    private ucDateTime ucDateTimeLosse;

    private System.Windows.Forms.CheckBox cbxLosning;

    private System.Windows.Forms.RadioButton rbMeldingEndelig;

    private System.Windows.Forms.RadioButton rbMeldingForeløbig;

    private System.Windows.Forms.ComboBox cbOpdrætsanlæg;

    private System.Windows.Forms.CheckedListBox clbMuslingeOmråder;

    private System.Windows.Forms.ComboBox cbFangstOmråde;

    private System.Windows.Forms.CheckedListBox clbOpkøber;

    private System.Windows.Forms.RadioButton rbAnvIndustri;

    private System.Windows.Forms.RadioButton rbAnvKonsum;

    private ucPosition ucPosition1;

    private System.Windows.Forms.Panel panel1;

    private System.Windows.Forms.Button btnSave;

    private System.Windows.Forms.Button btnClose;

    private System.Windows.Forms.Button btnSaveTransmit;

    private System.Windows.Forms.Button btnBack;

    private System.Windows.Forms.GroupBox gbKommentar;

    private System.Windows.Forms.TextBox txComment;

    private System.Windows.Forms.Panel pnlInfo;

    private System.Windows.Forms.Panel pnlRfmo;

    private System.Windows.Forms.Button btnAndre;

    private System.Windows.Forms.ListBox lbDanskMelding;

    private System.Windows.Forms.Label label6;

    private System.Windows.Forms.PictureBox pictureBox6;

    private System.Windows.Forms.Label label13;

    private System.Windows.Forms.ListBox lbNatRfmo;

    private System.Windows.Forms.PictureBox pictureBox5;

    private System.Windows.Forms.Label lbVælgMeldingsType;

    private System.Windows.Forms.ListBox lbRfmoMelding;

    private System.Windows.Forms.Label lbRfmoHeader;

    private System.Windows.Forms.PictureBox pbRfmo;

    private System.Windows.Forms.ListBox lbDanskFiskeri;

    private System.Windows.Forms.GroupBox gbFarvand;

    private System.Windows.Forms.ComboBox cbFarvand;

    private System.Windows.Forms.ComboBox cbEez;

    private System.Windows.Forms.Label label14;

    private System.Windows.Forms.Label label15;

    private System.Windows.Forms.CheckBox cbxNoLanding;

    private System.Windows.Forms.GroupBox gbLandedeArter;

    private System.Windows.Forms.DataGridView dgvLandedeArter;

    private System.Windows.Forms.PictureBox pbReload;

    private System.Windows.Forms.GroupBox gbLandingsplads;

    private System.Windows.Forms.TextBox txLandingsPlads;

    private System.Windows.Forms.GroupBox gbKontrolPunkt;

    private System.Windows.Forms.ComboBox cbKontrolPunkt;

    private System.Windows.Forms.GroupBox gbMålartsGruppe;

    private System.Windows.Forms.ComboBox cbMålartsGruppe;

    private System.Windows.Forms.DataGridViewCheckBoxColumn Selected;

    private System.Windows.Forms.DataGridViewTextBoxColumn Species;

    private System.Windows.Forms.DataGridViewTextBoxColumn Farvand;

    private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;

    private System.Windows.Forms.GroupBox gbMålart2;

    private System.Windows.Forms.ComboBox cbMålart2;

    private System.Windows.Forms.GroupBox gbMuslingProduktionsOmråde;

    private System.Windows.Forms.ComboBox cbMuslingeOmråde;

    private System.Windows.Forms.ToolTip toolTip1;

    private System.Windows.Forms.GroupBox gbPositionFvdEez;

    private ucPosition ucPositionCombi;

    private System.Windows.Forms.GroupBox gbReasonEntry;

    private System.Windows.Forms.ComboBox cbReasonEntry;

    private System.Windows.Forms.GroupBox gbPosition2;

    private ucPosition ucPosition3;

    private System.Windows.Forms.GroupBox gbDatoTid2;

    private ucDateTime ucDateTimeDatoTid2;

    private System.Windows.Forms.GroupBox gbFarvand2;

    private System.Windows.Forms.ComboBox cbFarvand2;

    private System.Windows.Forms.ComboBox cbEez2;

    private System.Windows.Forms.Label label17;

    private System.Windows.Forms.Label label18;

    private System.Windows.Forms.DataGridViewCheckBoxColumn LanSelected;

    private System.Windows.Forms.DataGridViewTextBoxColumn LanSpecies;

    private System.Windows.Forms.DataGridViewTextBoxColumn LanKg;

    private System.Windows.Forms.DataGridViewTextBoxColumn LanStk;

    private System.Windows.Forms.DataGridViewTextBoxColumn OrgKg;

    private System.Windows.Forms.DataGridViewTextBoxColumn OrgStk;

    private System.Windows.Forms.DataGridViewCheckBoxColumn LanBMS;
    private ucAreaAreasOnly ucAreaAreasOnly1;
    private Label label16;

    #endregion

}
