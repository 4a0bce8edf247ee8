/*
 * When its Load event fires, this form updates reference data from XML files and shows progress in
 * a status grid. It scans the data folder for XML files and backs up the database before any table
 * is touched. Each file name maps to a Ref_ table, which is dropped, recreated and refilled;
 * tables with a user "Mine" list also rebuild that list from the new rows. Every failure raises
 * GlobalErrorCounter. At the end a zero count deletes the backup, while any error restores the
 * backup and closes the application if the restore fails.
 */
using Elog.Classes;
using ElogSupport;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Linq;
using static System.Net.Mime.MediaTypeNames;
using Application = System.Windows.Forms.Application;
using Elog.Interfaces;

namespace Elog
{
    public class frmRefDataLoad : Form
    {
        /// <summary>
        /// Public field that the code shown here never reads; all database work goes through SQL.
        /// </summary>
        public string connectionString;
        /// <summary>
        /// Set only by the two-argument constructor; no other shown code reads it.
        /// </summary>
        private Form _frm;
        /// <summary>
        /// Set in Load before any table is dropped, then used at the end either to delete the
        /// backup or to restore from it.
        /// </summary>
        string BackupDatabaseName = "";
        /// <summary>
        /// Cell style for rows flagged with CheckData in GridUpdater; Load sets its BackColor to
        /// the warning colour before any row is written.
        /// </summary>
        DataGridViewCellStyle TjekDataStyle = new DataGridViewCellStyle();
        /// <summary>
        /// Every drop, create, load and "Mine" table call goes through this, so a test or caller
        /// can pass its own IModel to the second constructor.
        /// </summary>
        public IModel SQL;
        /// <summary>
        /// Reset in Load and raised by both catch blocks; its value after the loop decides between
        /// keeping the changes and rolling back.
        /// </summary>
        int GlobalErrorCounter = 0;

        /// <summary>
        /// Parameterless constructor that builds its own Model for data access.
        /// </summary>
        public frmRefDataLoad()
        {
            InitializeComponent();
            SQL = new Model();
        }
        /// <summary>
        /// Constructor that takes the data model and a form reference from the caller instead of
        /// creating a Model.
        /// </summary>
        public frmRefDataLoad(IModel model, Form frm)
        {
            InitializeComponent();
            _frm = frm;
            SQL = model;
        }

        /// <summary>
        /// Does the whole update synchronously inside Load: size the window, back up, process each
        /// XML file in turn, then commit or roll back. Application.DoEvents calls keep the window
        /// painting while this runs.
        /// </summary>
        private void frmRefDataLoad_Load(object sender, EventArgs e)
        {
            FormSupport.SetupGridDesign(dgvStatus, 1);
            this.TjekDataStyle.BackColor = FormSupport.txWarningColor;

            dgvStatus.Rows.Clear();
            GlobalErrorCounter = 0;

            // Shows the form and brings it forward before the long run starts, so the user sees
            // progress instead of a blank or hidden window.
            Show();
            BringToFront();
            Focus();
            BringToFront();

            // Measures the window frame so the form can be sized to its controls. For example, a
            // window 888 wide with a client area 872 wide gives (872 - 888) / 2 = -8, which is
            // flipped to a side border of 8.
            Rectangle ClientArea = RectangleToScreen(this.ClientRectangle);
            int CaptionHeight = ClientArea.Top - this.Top;
            int SidesWidth = (ClientArea.Width - this.Width) / 2;
            if (SidesWidth < 0)
                SidesWidth *= -1;
            // Height is the bottom of the grid plus a 10-pixel margin, the caption height and one
            // border width. The width is computed the same way from the right edge of the button
            // panel.
            this.Height = dgvStatus.Top + dgvStatus.Height + 10 + CaptionHeight + SidesWidth;
            this.Width = pnlButtons.Left + pnlButtons.Width + 10 + SidesWidth;

            string tblName = "";

            // Only *.xml files in FolderInfo.DataFolder are considered. With none, the backup and
            // the loop are skipped and the form goes straight to the completion display.
            var dir = new DirectoryInfo(FolderInfo.DataFolder);
            FileInfo[] Files = dir.GetFiles("*.xml");
            if (Files.Length > 0)
            {
#pragma warning disable CS0612 // Type or member is obsolete
                // The backup is taken once, before the first table is dropped. The error branch at
                // the end depends on this backup to undo everything done in the loop.
                DatabaseSupport.Init();
#pragma warning restore CS0612 // Type or member is obsolete

#pragma warning disable CS0612 // Type or member is obsolete
                BackupDatabaseName = DatabaseSupport.GetBackupDatabaseName();
#pragma warning restore CS0612 // Type or member is obsolete
                FormSupport.Dp("BACKUP database navn: " + BackupDatabaseName);
#pragma warning disable CS0612 // Type or member is obsolete
                DatabaseSupport.BackupDataBase(BackupDatabaseName);
#pragma warning restore CS0612 // Type or member is obsolete

                
                foreach (FileInfo file in Files)
                {
                    // Set on every pass so the progress window stays above other windows while the
                    // loop runs.
                    this.TopMost = true;
                    lblTableName.Text = file.Name;
                    Application.DoEvents();
                    tblName = "";
                    int version = 0;
                    // Lowercases the name first, so the ".xml" removal also works for ".XML". For
                    // example, "Art.XML" becomes "art" and maps to "Ref_Art".
                    string fileName = file.Name.ToLower().Replace(".xml", "");

                    // Maps each known file stem to its reference table name. Unknown stems fall to
                    // the default and leave tblName empty.
                    switch (fileName)
                    {
                        case "art":
                            tblName = "Ref_Art";
                            break;
                        case "landart":
                            tblName = "Ref_ArtTilst";
                            break;
                        case ("danskmelding"):
                            tblName = "Ref_DanskMelding";
                            break;
                        case ("discard"):
                            tblName = "Ref_DiscardTyper";
                            break;
                        case ("eez"):
                            tblName = "Ref_EEZ";
                            break;
                        case ("fvd"):
                            tblName = "Ref_Farvande";
                            break;
                        case ("fvdices"):
                            tblName = "Ref_FarvandICES";
                            break;
                        case ("mfvdn2000"):
                            tblName = "Ref_FarvandMuslingN2000";
                            break;
                        case ("fvdnation"):
                            tblName = "Ref_FarvandNation";
                            break;
                        case ("farvandskifte"):
                            tblName = "Ref_FarvandSkifteLinier";
                            break;
                        case ("fiskeriaktivitet"):
                            tblName = "Ref_FiskeriAktivitet";
                            break;
                        case ("hailområder"):
                            tblName = "Ref_HailAreas";
                            break;
                        case ("landplads"):
                            tblName = "Ref_Havn";
                            break;
                        case ("indsatsomr"):
                            tblName = "Ref_IndsatsOmråder";
                            break;
                        case ("konservering"):
                            tblName = "Ref_Konservering";
                            break;
                        case ("kvalitet"):
                            tblName = "Ref_Kvalitet";
                            break;
                        case ("landtilst"):
                            tblName = "Ref_LandingsTilstand";
                            break;
                        case ("meldredkat"):
                            tblName = "Ref_MeldingsRedskabsKategorier";
                            break;
                        case ("muslingeprodområder"):
                            tblName = "Ref_MuslingeProdOmråder";
                            break;
                        case ("målartsgrupper"):
                            tblName = "Ref_MålartsGrupper";
                            break;
                        case ("nafofvd"):
                            tblName = "Ref_NAFOFVD";
                            break;
                        case ("nation"):
                            tblName = "Ref_Nation";
                            break;
                        case ("natrfmomelding"):
                            tblName = "Ref_NatRfmoMelding";
                            break;
                        case ("neafcfvdices"):
                            tblName = "Ref_NEAFCFVDICES";
                            break;
                        case ("opkøber"):
                            tblName = "Ref_Opkøber";
                            break;
                        case ("panel"):
                            tblName = "Ref_Panel";
                            break;
                        case ("indsejlingsgrund"):
                            tblName = "Ref_ReasonEntry";
                            break;
                        case ("redskab"):
                            tblName = "Ref_Redskab";
                            break;
                        case ("redskabparam"):
                            tblName = "Ref_RedskabParameter";
                            break;
                        case ("redskabproblem"):
                            tblName = "Ref_RedskabProblemer";
                            break;
                        case ("redskabrecovery"):
                            tblName = "Ref_RedskabRecovery";
                            break;
                        case ("standartbesked"):
                            tblName = "Ref_StandardBesked";
                            break;
                        default:
                            tblName = "";
                            break;

                    }

                    // Only mapped files are processed. Unmapped files are skipped here but still
                    // deleted below.
                    if (tblName != "")
                    {
                        // Starts a new status row for this file. The handlers write to Rows.Count
                        // - 1, so this row must be added before any handler runs.
                        dgvStatus.Rows.Add("Behandler " + file.Name);
                        Application.DoEvents();
                        
                        try
                        {
                        // Tables in the first group are simply rebuilt. The tables with their own
                        // handler also have a user "Mine" table that must be reconciled with the
                        // new rows.
                        switch (tblName)
                        {
                            case "Ref_ReasonEntry":
                            case "Ref_NAFOFVD":
                            case "Ref_NEAFCFVDICES":
                            case "Ref_Anvendelse":
                            case "Ref_Kvalitet":
                            case "Ref_HailNationPNO":
                            case "Ref_MålartsGrupper":
                            case "Ref_FarvandICES":
                            case "Ref_FarvandMuslingN2000":
                            case "Ref_FarvandNation":
                            case "Ref_FarvandSkifteLinier":
                            case "Ref_IndsatsOmråder":
                            case "Ref_Redskab":
                            case "Ref_RedskabParameter":
                            case "Ref_RedskabProblemer":
                            case "Ref_XmlTags":
                            case "Ref_Konservering":
                            case "Ref_RedskabRecovery":
                            case "Ref_DanskMelding":
                            case "Ref_NatRfmoMelding":
                            case "Ref_DiscardTyper":
                            case "Ref_FiskeriAktivitet":
                            case "Ref_HailAreas":
                            case "Ref_MeldingsRedskabsKategorier":
                            case "Ref_StandardBesked":
                            case "Ref_MuslingeOmråder":
                            case "Ref_MuslingeProdOmråder":
                            case "Ref_MeldingsType":
                                handleStandardDataUpdate(tblName);
                                break;
                            case "Ref_Havn":
                                handleHavn(tblName);
                                break;
                            case "Ref_Art":
                                handleArt(tblName);
                                break;
                            case "Ref_ArtTilst":
                                handleArtTilst(tblName);
                                break;
                            case "Ref_EEZ":
                                handleEEZ(tblName);
                                break;
                            case "Ref_Farvande":
                                handleFarvande(tblName);
                                break;
                            case "Ref_LandingsTilstand":
                                handleLandingsTilstand(tblName);
                                break;
                            case "Ref_Nation":
                                handleNation(tblName);
                                break;
                            case "Ref_Panel":
                                handlePanel(tblName);
                                break;
                            case "Ref_Opkøber":
                                handleOpkoeber(tblName);
                                break;
                        }
                        }
                        catch (Exception)
                        {
                            GlobalErrorCounter++;
                        }

                        // Reads the table id and version from the XML file and overwrites tblName
                        // with the id found there. The catalog is then updated with that pair.
                        // This sits outside the try, so it runs whether or not the handler
                        // succeeded.
                        SQL.GetTableIdAndVersion(Path.Combine(FolderInfo.DataFolder, file.Name), out tblName, out version);
                        SQL.UpdateRefDataCatalog(tblName, version);
                    }

                    
                    // Deletes each XML file after its pass, whether it was mapped, processed
                    // successfully or failed.
                    File.Delete(Path.Combine(FolderInfo.DataFolder, file.Name));
                }
            }

            // From here the loading widgets are hidden and the Close button is enabled; that
            // button is disabled in the designer until this point.
            btnClose.Enabled = true;
            lblLoadHeader.Visible = false;
            lblTableName.Visible = false;
            pbStatus.Visible = false;

            dgvStatus.ClearSelection();

            // No errors means the reloaded tables are kept and the backup is dropped. Any error
            // restores the whole database from the backup taken before the loop.
            if (GlobalErrorCounter == 0)
            {
                lblMessage.Text = $"Database vedligeholdelse er afslutttet{System.Environment.NewLine}I statusvinduet kan du se hvad er opdateret, og om der er noget du evt. skal tage hånd om/være opmærksom på.";
                dgvStatus.Rows.Add("Færdig " + DateTime.Now.ToString("HH:mm:ss"));

                FormSupport.Dp("BACKUP database navn til SLETNING: " + BackupDatabaseName);

#pragma warning disable CS0612 // Type or member is obsolete
                DatabaseSupport.DeleteBackupDatabase(BackupDatabaseName);
#pragma warning restore CS0612 // Type or member is obsolete
            }
            else
            {
                lblMessage.Text = $"Der er opstået fejl under opdatering af reference data. Kontakt venligst FMC.{System.Environment.NewLine}Opdateringer er rullet tilbage.";
                lblMessage.ForeColor = Color.Red;
                lblMessage.BackColor = Color.Yellow;
                dgvStatus.Rows.Add("AFBRUDT, FEJL " + DateTime.Now.ToString("HH:mm:ss"));

#pragma warning disable CS0612 // Type or member is obsolete
                // If the restore reports false, the user is told and the application exits rather
                // than keep running on a partly updated database.
                if (DatabaseSupport.RecoverFromBackupDatabase(BackupDatabaseName) == false)
#pragma warning restore CS0612 // Type or member is obsolete
                {
                    MessageBox.Show("Der er sket en uoprettelig database fejl, kontakt FMC", "BEKLAGER", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Writes txt into cell [Col, Row]. The indexer takes the column first. With Add true the
        /// text is appended, and a newline is inserted first when the cell already has text; for
        /// example, "A" plus "B" gives "A", a newline, then "B". With Add false the cell is
        /// replaced. CheckData applies the warning style, and the grid scrolls to its last row.
        /// </summary>
        private void GridUpdater(int Row, int Col, string txt, bool Add, bool CheckData = false)
        {
            if (Add)
            {
                if (dgvStatus[Col, Row].Value != null)
                    if (dgvStatus[Col, Row].Value.ToString() != "")
                        dgvStatus[Col, Row].Value = dgvStatus[Col, Row].Value?.ToString() + System.Environment.NewLine;

                dgvStatus[Col, Row].Value = dgvStatus[Col, Row].Value?.ToString() + txt;
            }
            else
                dgvStatus[Col, Row].Value = txt;

            if (CheckData)
            {
                dgvStatus[Col, Row].Style = this.TjekDataStyle;
            }

            dgvStatus.FirstDisplayedScrollingRowIndex = dgvStatus.RowCount - 1;
        }

        /// <summary>
        /// Generic rebuild: drop the table, recreate it through CreateTable, then load rows from
        /// the reference data for refName. Its own catch raises GlobalErrorCounter, so the
        /// exception never reaches the loop's catch.
        /// </summary>
        private void handleStandardDataUpdate(string refName)
        {
            try
            {
                GridUpdater(dgvStatus.Rows.Count - 1, 1, "Sletter eksisterende data", true);
                SQL.DropTable(refName);

                GridUpdater(dgvStatus.Rows.Count - 1, 1, "Indlæser nye data", true);
                CreateTable(refName);
                SQL.GetReferenceData(refName, false);
            }
            catch (Exception)
            {
                GlobalErrorCounter++;
            }
        }

        /// <summary>
        /// Buyers are read before the drop so they can be compared with the reloaded list by No.
        /// Any old buyer without a matching No in the new list counts as missing.
        /// </summary>
        private void handleOpkoeber(string refName)
        {
            GridUpdater(dgvStatus.Rows.Count - 1, 1, "Læser eksisterende data", false);
            List<Opkoeber> orginalItems = SQL.GetAllBuyers();


            GridUpdater(dgvStatus.Rows.Count - 1, 1, "Sletter eksisterende data", true);
            SQL.DropTable(refName);
            CreateTable(refName);

            GridUpdater(dgvStatus.Rows.Count - 1, 1, "Indlæser nye data", true);
            SQL.GetReferenceData(refName, false);


            List<Opkoeber> newItems = SQL.GetAllBuyers();
            List<Opkoeber> missing = new List<Opkoeber>();

            foreach (Opkoeber opk in orginalItems)
            {
                if (!newItems.Any(i => i.No == opk.No))
                {
                    missing.Add(opk);
                }
            }
           
            // Turns "Ref_Opkøber" into "Ref_MineOpkøber" by inserting "Mine" after the 4-character
            // prefix. This is the user's own buyer table.
            refName = refName.Insert(refName.IndexOf("Ref_") + 4,"Mine"); 
            // The user's buyer numbers must be read before that table is dropped on the next line,
            // or the selection would be lost.
            List<string> myOwnOpkoeber = SQL.GetMyBuyers().Select(h => h.No).ToList();
            SQL.DropTable(refName);
            SQL.CreateMyBuyerTable();

            // The user's table is refilled from the new rows, so surviving buyers carry the
            // reloaded data and removed ones are left out.
            var result = newItems.Where(h => myOwnOpkoeber.Contains(h.No)).ToList();
            SQL.AddMyBuyers(result);

            for (int n = 0; n < missing.Count; n++)
            {
                // Converts No to an int for the delete call; a non-numeric No throws and is
                // counted by the loop's catch. Grid messages are capped: indexes 0 to 14 get one
                // line each, index 15 adds a single "more" line, and later ones add nothing.
                SQL.DeleteFromMyBuyers(Convert.ToInt32(missing[n].No));
                if (n < 15) GridUpdater(dgvStatus.Rows.Count - 1, 1, $"Fjerner {missing[n].Navn} fra mine opkøbere, da opkøber er fjernet", true,true);
                else if (n==15) GridUpdater(dgvStatus.Rows.Count - 1, 1, $"Flere er blevet fjernet...", true, true);

                Application.DoEvents();
            }

            Application.DoEvents();
        }

        /// <summary>
        /// Same reconcile pattern as the buyer handler, keyed on LoCode. Here every removed port
        /// gets its own flagged grid line, with no cap.
        /// </summary>
        private void handleHavn(string refName)
        {
            GridUpdater(dgvStatus.Rows.Count - 1, 1, "Læser eksisterende data", false);
            List<Havn> orginalItems = SQL.GetAllPorts();


            GridUpdater(dgvStatus.Rows.Count - 1, 1, "Sletter eksisterende data", true);
            SQL.DropTable(refName);
            CreateTable(refName);

            GridUpdater(dgvStatus.Rows.Count - 1, 1, "Indlæser nye data", true);
            SQL.GetReferenceData(refName, false);


            List<Havn> newItems = SQL.GetAllPorts();
            List<Havn> missing = new List<Havn>();

            foreach (Havn havn in orginalItems)
            {
                if (!newItems.Any(i => i.LoCode == havn.LoCode))
                    missing.Add(havn);
            }

            // "Ref_Havn" becomes "Ref_MineHavn", the user's port table that is dropped and rebuilt
            // below.
            refName = refName.Insert(refName.IndexOf("Ref_") + "Ref_".Length, "Mine");
            List<string> myOwnHavne = SQL.GetMyPorts().Select(h => h.LoCode).ToList();
            SQL.DropTable(refName);
            SQL.CreateMyHabourTable();

            var result = newItems.Where(h => myOwnHavne.Contains(h.LoCode)).ToList();
            SQL.AddMyPorts(result);
            for (int n = 0; n < missing.Count; n++)
            {
                SQL.DeleteFromMyPorts(missing[n].LoCode);
                GridUpdater(dgvStatus.Rows.Count - 1, 1, "Fjerner " + missing[n].Navn + " fra mine havne, da havn er fjernet", true,true);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Species are compared by FAOKode. The user's species list is read in full, not just as
        /// keys, because its Valgt flag has to survive the rebuild.
        /// </summary>
        private void handleArt(string refName)
        {
            GridUpdater(dgvStatus.Rows.Count - 1, 1, "Læser eksisterende data", false);
            List<Art> orginalItems = SQL.GetAllSpecies();

            GridUpdater(dgvStatus.Rows.Count - 1, 1, "Sletter eksisterende data", true);
            SQL.DropTable(refName);
            CreateTable(refName);

            GridUpdater(dgvStatus.Rows.Count - 1, 1, "Indlæser nye data", true);
            SQL.GetReferenceData(refName, false);

            List<Art> newItems = SQL.GetAllSpecies();
            List<Art> missing = new List<Art>();

            foreach (Art art in orginalItems)
            {
                if (!newItems.Any(i => i.FAOKode == art.FAOKode))
                    missing.Add(art);
            }

            refName = refName.Insert(refName.IndexOf("Ref_") + "Ref_".Length, "Mine");
            List<MineArt> myExistingSpecies = SQL.GetMySpecies();
            SQL.DropTable(refName);
            SQL.CreateMySpeciesTable();

            List<MineArt> newMyExistingItems = new List<MineArt>();

            // Each saved species is rebuilt from the new reference row, keeping only Valgt from
            // the old entry and copying name, DNK code and the two flags from the new one. Species
            // that are no longer present produce no row.
            foreach (MineArt minArt in myExistingSpecies)
            {
                Art result = newItems.Where(i => i.FAOKode == minArt.FAOKode).FirstOrDefault();

                if (result != null)
                {
                    MineArt newMinArt = new MineArt();
                    newMinArt.Valgt = minArt.Valgt;
                    newMinArt.FAOKode = minArt.FAOKode;
                    newMinArt.ArtsNavn = result.ArtsNavn;
                    newMinArt.DNKKode = result.DNKKode;
                    newMinArt.SkalTaelles = result.SkalTaelles;
                    newMinArt.ToSkalledeBloeddyr = result.ToSkalledeBloeddyr;
                    newMyExistingItems.Add(newMinArt);
                }
            }

            SQL.AddMySpecies(newMyExistingItems);
            for (int n = 0; n < missing.Count; n++)
            {
                SQL.DeleteFromMySpecies(missing[n].FAOKode);
                GridUpdater(dgvStatus.Rows.Count - 1, 1, $"Fjerner {missing[n].FAOKode} fra mine arter da arten er fjernet...", true, true);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Species presentations are compared by FAOKode only. An old item counts as missing only
        /// when no new item shares its species code, even if its TilstandsKode changed.
        /// </summary>
        private void handleArtTilst(string refName)
        {
            GridUpdater(dgvStatus.Rows.Count - 1, 1, "Læser eksisterende data", false);

            List<ArtTilst> originalItems = SQL.getAllSpeciesPresentation();

            GridUpdater(dgvStatus.Rows.Count - 1, 1, "Sletter eksisterende data", true);
            SQL.DropTable(refName);
            CreateTable(refName);

            GridUpdater(dgvStatus.Rows.Count - 1, 1, "Indlæser nye data", true);
            SQL.GetReferenceData(refName, false);

            List<ArtTilst> newItems = SQL.getAllSpeciesPresentation();
            List<ArtTilst> missing = new List<ArtTilst>();

            foreach (ArtTilst arttilst in originalItems)
            {
                if (!newItems.Any(i => i.FAOKode == arttilst.FAOKode))
                {
                    missing.Add(arttilst);
                }
            }

            refName = refName.Insert(refName.IndexOf("Ref_") + "Ref_".Length, "Mine");
            List<string> myOwnTilst = SQL.GetMyPresentation().Select(h => h.Kode).ToList();
            SQL.DropTable(refName); // This will drop the table associated with refName from your database.
            SQL.CreateMyPresentationTable(); // This will create a new table to store presentations.

            // Picks new presentation rows whose TilstandsKode is among the user's saved Kode
            // values.
            var result = newItems.Where(h => myOwnTilst.Contains(h.TilstandsKode)).ToList();
            for (int n = 0; n < missing.Count; n++)
            {
                // Deletes by FAOKode alone, while the grid line shows the species/presentation
                // pair for the user.
                SQL.DeleteFromMySpeciesPresentation(missing[n].FAOKode);
                GridUpdater(dgvStatus.Rows.Count - 1, 1, $"Fjerner {missing[n].FAOKode}/{missing[n].TilstandsKode} fra mine tilstande, da art/tilstand er fjernet", true, true);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Same reconcile pattern keyed on Kode: the user's zone table is refilled from the
        /// reloaded zones still present, and each removed zone is deleted and flagged.
        /// </summary>
        private void handleEEZ(string refName)
        {
            GridUpdater(dgvStatus.Rows.Count - 1, 1, "Læser eksisterende data", false);
            List<EEZ> orginalItems = SQL.GetAllEEZ();

            GridUpdater(dgvStatus.Rows.Count - 1, 1, "Sletter eksisterende data", true);
            SQL.DropTable(refName);
            CreateTable(refName);

            GridUpdater(dgvStatus.Rows.Count - 1, 1, "Indlæser nye data", true);
            SQL.GetReferenceData(refName, false);

            List<EEZ> newItems = SQL.GetAllEEZ();
            List<EEZ> missing = new List<EEZ>();

            foreach (EEZ eez in orginalItems)
            {
                if (!newItems.Any(i => i.Kode == eez.Kode))
                {
                    missing.Add(eez);
                }
            }

            refName = refName.Insert(refName.IndexOf("Ref_") + "Ref_".Length, "Mine");
            List<string> myOwnEEZ = SQL.GetMyEEZ().Select(h => h.Kode).ToList();
            SQL.DropTable(refName);
            SQL.CreateMyEEZTable();

            var result = newItems.Where(h => myOwnEEZ.Contains(h.Kode)).ToList();
            SQL.AddMyEEZs(result);
            for (int n = 0; n < missing.Count; n++)
            {
                SQL.DeleteFromMyEEZ(missing[n].Kode);
                GridUpdater(dgvStatus.Rows.Count - 1, 1, $"Fjerner {missing[n].Kode}fra mine zoner, da økonomisk zone er fjernet", true, true);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Areas are compared by Kode for the removal list. The user's saved areas are kept as full
        /// Farvande objects, because matching below also needs Sortering.
        /// </summary>
        private void handleFarvande(string refName)
        {
            GridUpdater(dgvStatus.Rows.Count - 1, 1, "Læser eksisterende data", false);
            List<Farvande> orignalItems = SQL.GetAllAreas();

            GridUpdater(dgvStatus.Rows.Count - 1, 1, "Sletter eksisterende data", true);
            SQL.DropTable(refName);
            CreateTable(refName);

            GridUpdater(dgvStatus.Rows.Count - 1, 1, "Indlæser nye data", true);
            SQL.GetReferenceData(refName, false);

            List<Farvande> newItems = SQL.GetAllAreas();
            List<Farvande> missing = new List<Farvande>();

            foreach (Farvande fvd in orignalItems)
            {
                if (!newItems.Any(i => i.Kode == fvd.Kode))
                {
                    missing.Add(fvd);
                }
            }

            refName = refName.Insert(refName.IndexOf("Ref_") + "Ref_".Length, "Mine");
            List<Farvande> myFarvande = SQL.GetMyAreas().Select(s => new Farvande { Kode = s.Kode, Sortering = s.Sortering, Id = s.Id, Navn = s.Navn, Type = s.Type }).ToList();
            SQL.DropTable(refName);
            SQL.CreateMyAreasTable();

            var newMyItems = new List<Farvande>();

            // A saved area survives only when a new row has both the same Kode and the same
            // Sortering. The new row is stored, so the name, type and Id come from the reloaded
            // data.
            foreach (Farvande myFvd in myFarvande)
            {
                Farvande result = newItems.Where(f => f.Kode == myFvd.Kode && f.Sortering == myFvd.Sortering).FirstOrDefault();
                if (result != null) newMyItems.Add(result);
            }

            SQL.AddMyAreas(newMyItems);
            for (int n = 0; n < missing.Count; n++)
            {
                SQL.DeleteFromMyAreas(missing[n].Kode);
                GridUpdater(dgvStatus.Rows.Count - 1, 1, "Fjerner " + missing[n].Kode + " fra mine farvande, da farvand er fjernet", true,true);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Rebuilds the presentation table and then the user's presentation table. No removal list
        /// is built here: saved codes that no longer exist are dropped by the filter below without
        /// a grid message.
        /// </summary>
        private void handleLandingsTilstand(string refName)
        {
            GridUpdater(dgvStatus.Rows.Count - 1, 1, "Læser eksisterende data", false);
            List<LandingsTilstand> orginalItems = SQL.GetAllPresentation();

            GridUpdater(dgvStatus.Rows.Count - 1, 1, "Sletter eksisterende data", true);
            SQL.DropTable(refName);
            CreateTable(refName);

            GridUpdater(dgvStatus.Rows.Count - 1, 1, "Indlæser nye data", true);
            SQL.GetReferenceData(refName, false);

            List<LandingsTilstand> newItems = SQL.GetAllPresentation();

            refName = refName.Insert(refName.IndexOf("Ref_") + "Ref_".Length, "Mine");
            List<string> myOwnLt = SQL.GetMyPresentation().Select(h => h.Kode).ToList();
            SQL.DropTable(refName);
            SQL.CreateMyPresentationTable();


            List<LandingsTilstand> result = newItems.Where(h => myOwnLt.Contains(h.Kode)).ToList();
            SQL.AddMyPresentation(result);
        }

        /// <summary>
        /// Same reconcile pattern keyed on ISO3Code, with an extra status line before the user's
        /// nation table is handled.
        /// </summary>
        private void handleNation(string refName)
        {
            GridUpdater(dgvStatus.Rows.Count - 1, 1, "Læser eksisterende data", false);
            List<Nation> orginalItems = SQL.GetAllNations();

            GridUpdater(dgvStatus.Rows.Count - 1, 1, "Sletter eksisterende data", true);
            SQL.DropTable(refName);
            CreateTable(refName);

            GridUpdater(dgvStatus.Rows.Count - 1, 1, "Indlæser nye data", true);
            SQL.GetReferenceData(refName, false);

            List<Nation> newItems = SQL.GetAllNations();
            List<Nation> missing = new List<Nation>();

            foreach (Nation nat in orginalItems)
            {
                if (!newItems.Any(i => i.ISO3Code == nat.ISO3Code))
                    missing.Add(nat);
            }

            GridUpdater(dgvStatus.Rows.Count - 1, 1, "Håndtere mine nationer", true);

            refName = refName.Insert(refName.IndexOf("Ref_") + "Ref_".Length, "Mine");
            List<string> myOwnNation = SQL.GetMyNations().Select(n => n.ISO3Code).ToList();
            SQL.DropTable(refName);
            SQL.CreateMyNationTable();

            var result = newItems.Where(nat => myOwnNation.Contains(nat.ISO3Code)).ToList();
            SQL.AddMyNations(result);
            for (int n = 0; n < missing.Count; n++)
            {
                SQL.DeleteFromMyNations(missing[n].ISO3Code);
                GridUpdater(dgvStatus.Rows.Count - 1, 1, $"Fjerner {missing[n].ISO3Code} fra mine nationer, da nation er fjernet", true,true);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Panels have no user table to rebuild. Removed panels, matched by Nr, are only reported
        /// so the user can update gear that refers to them.
        /// </summary>
        private void handlePanel(string refName)
        {
            GridUpdater(dgvStatus.Rows.Count - 1, 1, "Læser eksisterende data", false);
            List<Elog.Classes.Panel> orginalItems = SQL.GetAllPanels();

            GridUpdater(dgvStatus.Rows.Count - 1, 1, "Sletter eksisterende data", true);
            SQL.DropTable(refName);
            CreateTable(refName);

            GridUpdater(dgvStatus.Rows.Count - 1, 1, "Indlæser nye data", true);
            SQL.GetReferenceData(refName, false);

            List<Elog.Classes.Panel> newItems = SQL.GetAllPanels();
            List<Elog.Classes.Panel> missing = new List<Elog.Classes.Panel>();

            foreach (Elog.Classes.Panel panel in orginalItems)
            {
                if (!newItems.Any(i => i.Nr == panel.Nr))
                    missing.Add(panel);
            }

            refName = refName.Insert(refName.IndexOf("Ref_") + "Ref_".Length, "Mine");
            for (int n = 0; n < missing.Count; n++)
            {
                GridUpdater(dgvStatus.Rows.Count - 1, 1, $"Opdater redskaber da panel {missing[n].Nr},\"{missing[n].Tekst}\" er fjernet", true, true);
                // Paints the row background OrangeRed. The status cell keeps the warning colour
                // because its own cell style, set through CheckData, takes precedence over the row
                // default.
                dgvStatus.Rows[dgvStatus.Rows.Count - 1].DefaultCellStyle.BackColor = Color.OrangeRed;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Creates the empty table for a reference name by calling the matching model method. A
        /// name with no case creates nothing, so the load that follows works on whatever already
        /// exists.
        /// </summary>
        private void CreateTable(String tblName)
        {
            switch (tblName)
            {
                case "Ref_ReasonEntry":
                    SQL.CreateReasonEntry();
                    break;
                case "Ref_NEAFCFVDICES":
                    SQL.CreateNEAFCFVDICES();
                    break;
                case "Ref_NAFOFVD":
                    SQL.CreateNAFOFVD();
                    break;
                case "Ref_Kvalitet":
                    SQL.CreateKvalitet();
                    break;
                case "Ref_HailNationPNO":
                    SQL.CreateHailNationPNO();
                    break;
                case "Ref_Art":
                    SQL.CreateSpeciesTable();
                    break;
                case "Ref_ArtTilst":
                    SQL.CreateSpeciesModeTable();
                    break;
                case "Ref_EEZ":
                    SQL.CreateEEZTable();
                    break;
                case "Ref_Farvande":
                    SQL.CreateAreasTable();
                    break;
                case "Ref_FarvandICES":
                    SQL.CreateAreasICESTable();
                    break;
                case "Ref_FarvandMuslingN2000":
                    SQL.CreateAreasClamsN2000Table();
                    break;
                case "Ref_FarvandNation":
                    SQL.CreateAreasNationTable();
                    break;
                case "Ref_FarvandSkifteLinier":
                    SQL.CreateAreashiftLinesTable();
                    break;
                case "Ref_Nation":
                    SQL.CreateNationTable();
                    break;
                case "Ref_Panel":
                    SQL.CreatePanelTable();
                    break;
                case "Ref_Havn":
                    SQL.CreateHabourTable();
                    break;
                case "Ref_IndsatsOmråder":
                    SQL.CreateEffortAreasTable();
                    break;
                case "Ref_Redskab":
                    SQL.CreateGearsTable();
                    break;
                case "Ref_RedskabParameter":
                    SQL.CreateGearParameterTable();
                    break;
                case "Ref_RedskabProblemer":
                    SQL.CreateGearProblems();
                    break;
                case "Ref_Opkøber":
                    SQL.CreateBuyerTable();
                    break;
                case "Ref_XmlTags":
                    SQL.CreateXmlTagsTable();
                    break;
                case "Ref_Konservering":
                    SQL.CreatePreservationTable();
                    break;
                case "Ref_RedskabRecovery":
                    SQL.CreateGearsRecoveryTable();
                    break;
                case "Ref_DanskMelding":
                    SQL.CreateDanishMessageTable();
                    break;
                case "Ref_NatRfmoMelding":
                    SQL.CreateNatRfmoMessageTable();
                    break;
                case "Ref_DiscardTyper":
                    SQL.CreateDiscardTypesTable();
                    break;
                case "Ref_FiskeriAktivitet":
                    SQL.CreateFishingActivityTable();
                    break;
                case "Ref_HailAreas":
                    SQL.CreateHailAreasTable();
                    break;
                case "Ref_MeldingsRedskabsKategorier":
                    SQL.CreateMessageGearsCategoriesTable();
                    break;
                case "Ref_StandardBesked":
                    SQL.CreateStandardMessageTable();
                    break;
                case "Ref_LandingsTilstand":
                    SQL.CreatePresentationTable();
                    break;
                case "Ref_MuslingeOmråder":
                    SQL.CreateMuslingeOmråder();
                    break;
                case "Ref_MuslingeProdOmråder":
                    SQL.CreateProductionAreas();
                    break;
                case "Ref_MålartsGrupper":
                    SQL.CreateTargetSpeciesGroup();
                    break;
            }
        }

        /// <summary>
        /// The form has no control box, so this button is the user's way to close it; Load enables
        /// it only once the run is finished.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Wired to FormClosing in InitializeComponent but does nothing, so closing is never
        /// blocked.
        /// </summary>
        private void frmRefDataLoad_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblLoadHeader;
        private System.Windows.Forms.Label lblTableName;
        private System.Windows.Forms.DataGridView dgvStatus;
        private System.Windows.Forms.ProgressBar pbStatus;
        /// <summary>
        /// Column 0 (header "Data") holds the "Behandler" file line added in Load. Column 1 (header
        /// "Status") is the cell GridUpdater writes to from every handler.
        /// </summary>
        private DataGridViewTextBoxColumn Status;
        private DataGridViewTextBoxColumn Column1;

        /// <summary>
        /// Disposes the designer container when disposing, then lets the base Form release the
        /// window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            lblMessage = new Label();
            pnlButtons = new System.Windows.Forms.Panel();
            pbStatus = new ProgressBar();
            btnClose = new Button();
            lblLoadHeader = new Label();
            lblTableName = new Label();
            dgvStatus = new DataGridView();
            Status = new DataGridViewTextBoxColumn();
            Column1 = new DataGridViewTextBoxColumn();
            pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvStatus).BeginInit();
            SuspendLayout();
            // 
            // lblMessage
            // 
            lblMessage.Location = new Point(12, 9);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new Size(555, 51);
            lblMessage.TabIndex = 0;
            lblMessage.Text = "Vent, udfører database vedligeholdelse.\r\nIndlæser nye eller opdaterer eksisterende lister.";
            // 
            // pnlButtons
            // 
            pnlButtons.BackColor = Color.Ivory;
            pnlButtons.Controls.Add(pbStatus);
            pnlButtons.Controls.Add(btnClose);
            pnlButtons.Location = new Point(674, 0);
            pnlButtons.Margin = new Padding(4, 3, 4, 3);
            pnlButtons.Name = "pnlButtons";
            pnlButtons.Size = new Size(198, 579);
            pnlButtons.TabIndex = 12;
            // 
            // pbStatus
            // 
            pbStatus.Location = new Point(11, 11);
            pbStatus.Name = "pbStatus";
            pbStatus.Size = new Size(175, 12);
            pbStatus.Step = 2;
            pbStatus.Style = ProgressBarStyle.Continuous;
            pbStatus.TabIndex = 18;
            pbStatus.Visible = false;
            // 
            // btnClose
            // 
            btnClose.Anchor = AnchorStyles.Bottom;
            btnClose.Enabled = false;
            btnClose.Location = new Point(11, 508);
            btnClose.Margin = new Padding(4, 3, 4, 3);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(175, 37);
            btnClose.TabIndex = 1;
            btnClose.Text = "&Luk";
            btnClose.TextAlign = ContentAlignment.MiddleRight;
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += btnClose_Click;
            // 
            // lblLoadHeader
            // 
            lblLoadHeader.AutoSize = true;
            lblLoadHeader.Location = new Point(12, 68);
            lblLoadHeader.Name = "lblLoadHeader";
            lblLoadHeader.Size = new Size(52, 15);
            lblLoadHeader.TabIndex = 13;
            lblLoadHeader.Text = "Indlæser";
            // 
            // lblTableName
            // 
            lblTableName.AutoSize = true;
            lblTableName.Location = new Point(100, 68);
            lblTableName.Name = "lblTableName";
            lblTableName.Size = new Size(38, 15);
            lblTableName.TabIndex = 14;
            lblTableName.Text = "label2";
            // 
            // dgvStatus
            // 
            dgvStatus.AllowUserToAddRows = false;
            dgvStatus.AllowUserToDeleteRows = false;
            dgvStatus.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            dgvStatus.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvStatus.Columns.AddRange(new DataGridViewColumn[] { Status, Column1 });
            dgvStatus.Location = new Point(12, 132);
            dgvStatus.Margin = new Padding(4, 3, 4, 3);
            dgvStatus.Name = "dgvStatus";
            dgvStatus.ReadOnly = true;
            dgvStatus.RowHeadersVisible = false;
            dgvStatus.RowHeadersWidth = 51;
            dgvStatus.ShowCellToolTips = false;
            dgvStatus.Size = new Size(654, 413);
            dgvStatus.TabIndex = 16;
            // 
            // Status
            // 
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.TopLeft;
            Status.DefaultCellStyle = dataGridViewCellStyle1;
            Status.HeaderText = "Data";
            Status.MinimumWidth = 6;
            Status.Name = "Status";
            Status.ReadOnly = true;
            Status.Width = 200;
            // 
            // Column1
            // 
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            Column1.DefaultCellStyle = dataGridViewCellStyle2;
            Column1.HeaderText = "Status";
            Column1.Name = "Column1";
            Column1.ReadOnly = true;
            Column1.Width = 240;
            // 
            // frmRefDataLoad
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(872, 553);
            ControlBox = false;
            Controls.Add(dgvStatus);
            Controls.Add(lblTableName);
            Controls.Add(lblLoadHeader);
            Controls.Add(pnlButtons);
            Controls.Add(lblMessage);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmRefDataLoad";
            Text = "Database vedligehold";
            FormClosing += frmRefDataLoad_FormClosing;
            Load += frmRefDataLoad_Load;
            pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvStatus).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

    }
}
