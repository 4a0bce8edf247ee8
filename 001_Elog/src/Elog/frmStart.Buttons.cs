/*
 * Builds the catch and discard summaries for the current logbook, sets which trip-reporting
 * buttons are usable, and opens the child forms from the start window's buttons and menus.
 * SetupCurrentLogbook clears both grids, loads the discard type codes into discardTyper, refills
 * dgvDeclarations and enables buttons from the runtime version and tags in the logbook XML.
 * TransferToCatchOrDiscard walks the declaration rows and looks up each matching XML Record by
 * sequence number. It fills dgvCatch and dgvDiscard, then calls CalculateCatch for per-species
 * percentage tooltips and writes the kg and piece totals. It relies on discardTyper, which
 * SetupCurrentLogbook fills. Most click handlers open a single instance of a child form, passing
 * SQL and this form.
 */
using System;
using System.Reflection.Emit;
using System.Windows.Forms;
using System.Linq;
using Elog.Classes;
using System.IO;
using System.Net.Mail;
using System.Net.Http;
using System.Text.Json;
using NLog;
using NLog.Fluent;
using System.Xml.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.Diagnostics.Tracing;
using System.Security.Cryptography;
namespace Elog
{
    public partial class frmStart : Form
    {

        /// <summary>
        /// Fills the catch and discard grids from the Departure and Catch declarations in
        /// dgvDeclarations, using the XML Record with the same SequenceNo for each row. Rows
        /// already in the two grids are kept and added to; this method does not clear them. It ends
        /// by sorting both grids, computing the species share tooltips and setting the total
        /// labels.
        /// </summary>
        public void TransferToCatchOrDiscard()
        {
            XElement logbookXml =  null;
            // The whole logbook XML is loaded once and searched for every declaration row.
            logbookXml = LogbookXmlHelper.Connect();
            XNamespace ns = Globals.ns;

            List<XElement> xmlRecords = logbookXml.Descendants(ns + "Record").ToList();
            decimal total = 0;
            // With no declarations it returns before the sums, sorting or labels are touched, so
            // the labels keep whatever they showed before.
            if (dgvDeclarations.RowCount == 0) return;
            
           
            // Running piece count ("stk") across all catch rows, shown beside the kg total at the
            // end.
            int tstk = 0;
            for (int r = 0; r < dgvDeclarations.RowCount; r++)
            {
                DataGridViewRow row = dgvDeclarations.Rows[r];
                // SequenceNo is the key that links a grid row to its Record element in the XML.
                string seqNo = row.Cells["SequenceNo"].Value.ToString();
                // Column 4 holds the activity name; only "Departure" and "Catch" rows produce grid
                // entries, and the default case ignores every other activity.
                string activity = row.Cells[4].Value.ToString();
                XElement? record;
                switch (activity)
                {
                    case "Departure":
                        // Picks the first Record whose first SequenceNo descendant equals this
                        // row's number. First() requires every Record searched to contain a
                        // SequenceNo element.
                        record = logbookXml.Descendants(ns + "Record").Where(e => e.Descendants(ns + "SequenceNo").First().Value == seqNo).FirstOrDefault();
                        if (record == null) break;
                        // Each Detail element is one species line of the record.
                        List<XElement> landedCatches = record.Descendants(ns + "Detail").ToList();
                        foreach (XElement landedCatch in landedCatches)
                        {
                            // Area and nation are read from the Detail's parent, so all details
                            // under the same parent share them.
                            string catchAreaName = landedCatch.Parent.Descendants(ns + "CatchAreaName").FirstOrDefault().Value;
                            string nationCode = landedCatch.Parent.Descendants(ns + "NationCode").FirstOrDefault().Value;
                            string speciesCode = landedCatch.Descendants(ns + "SpeciesCode").First().Value;
                            // Parsing with en-US means the XML weight must use a dot as decimal
                            // separator, e.g. "12.5" gives 12.5 whatever the machine's culture is.
                            decimal weight = decimal.Parse(landedCatch.Descendants(ns + "Weight").First().Value, new System.Globalization.CultureInfo("en-US"));
                            // A missing Count element is treated as "0", which later suppresses
                            // the piece tooltip.
                            string count = landedCatch.Descendants(ns + "Count").Any() ? landedCatch.Descendants(ns + "Count").First().Value : "0";
                            string cp = landedCatch.Descendants(ns + "CatchProperty").First().Value;
                           
                            // In the Departure branch every detail counts toward the kg total,
                            // whether it lands in the catch grid or the discard grid.
                            total = total + weight;
                            // A CatchProperty that equals one of the discard type codes routes the
                            // line to the discard grid; any other value makes it kept catch.
                            if (discardTyper.Contains(cp))
                            {               
                                // Discard columns are species, sequence number, area, nation,
                                // weight, an empty count and the raw catch property code.
                                dgvDiscard.Rows.Add(new object[] { speciesCode, seqNo, catchAreaName, nationCode, weight, "", cp });
                            }
                            else
                            {                               
                                // Only kept catch adds to the piece total; Count must be an
                                // integer string here.
                                tstk = tstk + int.Parse(count);
                                // Departure lines are added one row per Detail without merging,
                                // and the BMS checkbox is true only when the property is exactly
                                // "BMS".
                                dgvCatch.Rows.Add(new object[] { speciesCode, seqNo, catchAreaName, nationCode, "", weight, count, cp == "BMS" });
                                // The new row's tooltip is cleared first so that only the piece
                                // text below can appear on it.
                                FormSupport.ClearGridTooltip(dgvCatch, dgvCatch.Rows.Count - 1);
                                if (count!="0")
                                {
                                    // Shows the piece count on the weight cell, e.g. Count "5"
                                    // gives the tooltip "5 stk.".
                                    dgvCatch.Rows[dgvCatch.Rows.Count - 1].Cells["Weight"].ToolTipText = count + " stk.";
                                }
                            }
                        }
                            break;
                        case "Catch":
                        // Same Record lookup as for departures, matched on the row's SequenceNo.
                        record = logbookXml.Descendants(ns + "Record").Where(e => e.Descendants(ns + "SequenceNo").First().Value == seqNo).FirstOrDefault();
                        if (record == null) break;
                            List<XElement> catches = record.Descendants(ns + "Detail").ToList();
                            foreach (XElement catched in catches)
                            {
                                string catchAreaName = catched.Parent.Descendants(ns + "CatchAreaName").FirstOrDefault().Value;
                                string nationCode = catched.Parent.Descendants(ns + "NationCode").FirstOrDefault().Value;
                                string speciesCode = catched.Descendants(ns + "SpeciesCode").First().Value;
                                decimal weight = decimal.Parse(catched.Descendants(ns + "Weight").First().Value, new System.Globalization.CultureInfo("en-US"));
                                string count = catched.Descendants(ns + "Count").Any()?catched.Descendants(ns + "Count").First().Value:"0";
                                // Unlike departures, CatchProperty is optional in catch records;
                                // without it the line counts as non-BMS.
                                string cp = "";
                                bool bms = false;
                                if (catched.Descendants(ns + "CatchProperty").Any())
                                {
                                    cp = catched.Descendants(ns + "CatchProperty").First().Value;
                                    bms = cp == "BMS";
                                }                                
                                // DiscardRecord defaults to "N" (kept catch). Any other value
                                // sends the line to the discard branch.
                                string dr = "N";
                                if (catched.Descendants(ns + "DiscardRecord").Any()) dr = catched.Descendants(ns + "DiscardRecord").First().Value;

                            if (dr == "N")
                                {
                                    // Here only kept catch is added to the kg total; discarded
                                    // weight in catch records is not counted.
                                    total = total + weight;
                                    // Looks for an existing catch row with the same species, area,
                                    // nation and BMS flag. The sequence number is not part of the
                                    // key, so lines from several catch records merge into one row
                                    // that keeps the first sequence number.
                                    DataGridViewRow? dr1 = dgvCatch.Rows.OfType<DataGridViewRow>().Where<DataGridViewRow>(i => i.Cells["Species"].Value.ToString() == speciesCode &&
                                                                                                                               i.Cells["IcesArea"].Value.ToString() == catchAreaName &&
                                                                                                                               i.Cells["EEZ"].Value.ToString() == nationCode &&
                                                                                                                               (bool)i.Cells["BMS"].Value == bms).FirstOrDefault();
                                    if (dr1 != null)
                                    {
                                        // Merging adds the weights, e.g. an existing COD row of
                                        // 100 plus a new line of 50 becomes 150.
                                        dr1.Cells["Weight"].Value = Convert.ToDecimal(dr1.Cells["Weight"].Value, new System.Globalization.CultureInfo("en-US")) + Convert.ToDecimal(weight, new System.Globalization.CultureInfo("en-US"));
                                        // An empty Count string counts as zero pieces instead of
                                        // failing the parse.
                                        tstk = tstk + (count == "" ? 0 : int.Parse(count));
                                    }
                                    else
                                    {
                                        tstk = tstk + (count == "" ? 0 : int.Parse(count));
                                    // No matching row yet, so a new catch row is added with this
                                    // record's values.
                                    dgvCatch.Rows.Add(new object[] { speciesCode, seqNo, catchAreaName, nationCode, "", weight, count, cp == "BMS" });
                                    FormSupport.ClearGridTooltip(dgvCatch, dgvCatch.Rows.Count -1);                            
                                    if (count!="0")
                                        {
                                            dgvCatch.Rows[dgvCatch.Rows.Count - 1].Cells["Weight"].ToolTipText = count + " stk.";
                                        }
                                    }
                                }
                                else
                                {
                                    // Discard rows merge on species, area and nation only; the BMS
                                    // flag plays no part on the discard side.
                                    DataGridViewRow? dr1 = dgvDiscard.Rows.OfType<DataGridViewRow>().Where<DataGridViewRow>(i => i.Cells["DisSpecies"].Value.ToString() == speciesCode &&
                                                                                                                               i.Cells["DisIcesArea"].Value.ToString() == catchAreaName &&
                                                                                                                               i.Cells["DisEEZ"].Value.ToString() == nationCode).FirstOrDefault();
                                    if (dr1 != null)
                                    {
                                        // A merged discard row only gets its weight increased; the
                                        // count and description of the first row stay.
                                        dr1.Cells["DisWeight"].Value = Convert.ToDecimal(dr1.Cells["DisWeight"].Value) + Convert.ToDecimal(weight);
                                    }
                                    else
                                    {
                                        // A new discard row needs a DiscardReason element. Its
                                        // code is turned into a description through SQL, and that
                                        // description fills the last column.
                                        string typeDesc = SQL.GetBeskrivelseFormKodeInDiscardType(catched.Descendants(ns + "DiscardReason").First().Value.ToString());
                                    dgvDiscard.Rows.Add(new object[] { speciesCode, seqNo, catchAreaName, nationCode, weight, count, typeDesc });
                                    }
                                }
                            }
                            break;
                        default:
                            break;
                    }
            }
            // Percentages are computed only after every row has been added and merged.
            CalculateCatch();
            // Sorted first by area and then by species. The species sort runs last and decides the
            // visible order.
            dgvCatch.Sort(dgvCatch.Columns["IcesArea"], ListSortDirection.Ascending);
            dgvCatch.Sort(dgvCatch.Columns["Species"], ListSortDirection.Ascending);
            dgvDiscard.Sort(dgvDiscard.Columns["DisIcesArea"], ListSortDirection.Ascending);
            dgvDiscard.Sort(dgvDiscard.Columns["DisSpecies"], ListSortDirection.Ascending);
            // The total is shown unformatted, with the decimal's own digits.
            lbTotalKg.Text = total.ToString();
            // With no pieces counted, the piece label stays blank and the heading reads just
            // "Total kg".
            lbTotalStk.Text = tstk == 0 ?"": tstk.ToString();
            lbTotalKgStk.Text = tstk == 0 ? "Total kg" : "Total kg / stk";
        }

        /// <summary>
        /// Sets each catch row's species tooltip to that species' share of the total catch weight.
        /// A first pass sums all weights and keeps per-species sums in two parallel lists, sp and
        /// wg, matched by index. A second pass writes the percentages; e.g. COD 150 kg and HER 50
        /// kg of 200 kg give "75.0 %" and "25.0 %" on every row of each species.
        /// </summary>
        private void CalculateCatch()
        {
            decimal total = 0;
            decimal procent = 0;
            List<string> sp = new List<string>();
            List<decimal> wg = new List<decimal>();
            int index = 0;
            if (dgvCatch.Rows.Count > 0)
            {
                // First pass: the grand total and one running sum per distinct species code.
                foreach (DataGridViewRow r in dgvCatch.Rows)
                {
                    total = total + Convert.ToDecimal(r.Cells["Weight"].Value.ToString());
                    if (!sp.Contains(r.Cells["Species"].Value.ToString()))
                    {
                        sp.Add(r.Cells["Species"].Value.ToString());
                        wg.Add(Convert.ToDecimal(r.Cells["Weight"].Value));
                    }
                    else
                    {
                        index = sp.IndexOf(r.Cells["Species"].Value.ToString());
                        decimal w = wg.ElementAt(index);
                        w = w + Convert.ToDecimal(r.Cells["Weight"].Value);
                        // The updated sum is put back at the same index so wg stays aligned with
                        // sp.
                        wg.RemoveAt(index);
                        wg.Insert(index, w);
                    }
                }

                // Second pass: every row of a species gets the same tooltip, even when its weight
                // is split over several rows.
                foreach (DataGridViewRow r in dgvCatch.Rows)
                {
                    index = sp.IndexOf(r.Cells["Species"].Value.ToString());
                    procent = (wg[index] / total) * 100;
                    r.Cells["Species"].ToolTipText = procent.ToString("N1") + " %";
                }
            }
        }

        /// <summary>
        /// Reports whether the catch grid (or, with isDiscard, the discard grid) already holds a
        /// row identical on species, sequence number, area, nation and weight. Catch rows must also
        /// match the BMS flag. Weight is compared as text, so "12.5" and "12.50" do not match. Any
        /// record type other than Departure always gives false.
        /// </summary>
        private bool IsThereAMatch(RecordTypes recType, bool isDiscard, string speciesCode, string seqNo, string catchAreaName, string nationCode, string weight,bool catchProperty)
        {
            if (recType == RecordTypes.Departure)
            {
                if (!isDiscard)
                if (dgvCatch.Rows.OfType<DataGridViewRow>().Where<DataGridViewRow>(i => i.Cells["Species"].Value.ToString() == speciesCode &&
                                                                               i.Cells["SeqNo"].Value.ToString() == seqNo &&
                                                                               i.Cells["IcesArea"].Value.ToString() == catchAreaName &&
                                                                               i.Cells["EEZ"].Value.ToString() == nationCode &&
                                                                               i.Cells["Weight"].Value.ToString() == weight &&
                                                                               Convert.ToBoolean(i.Cells["BMS"].Value) == catchProperty).Any())
                    return true;
                    else
                    return false;
                else
                if (dgvDiscard.Rows.OfType<DataGridViewRow>().Where<DataGridViewRow>(i => i.Cells["DisSpecies"].Value.ToString() == speciesCode &&
                                                                               i.Cells["SeqNo1"].Value.ToString() == seqNo &&
                                                                               i.Cells["DisIcesArea"].Value.ToString() == catchAreaName &&
                                                                               i.Cells["DisEEZ"].Value.ToString() == nationCode &&
                                                                               i.Cells["DisWeight"].Value.ToString() == weight).Any())
                    return true;
                else
                    return false;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Resets the start window for the current logbook and sets which report buttons are
        /// enabled. It empties both summary grids, loads the discard codes and disables every
        /// button. Then, depending on the runtime version, it refills dgvDeclarations and enables
        /// buttons again from the grid contents and the Status, Arrival and FinalDelivery tags of
        /// the logbook XML.
        /// </summary>
        public void SetupCurrentLogbook()
        {
            dgvCatch.Rows.Clear();
            dgvDiscard.Rows.Clear();
            // Keeps only the code (Kode) of each discard type; TransferToCatchOrDiscard checks
            // catch properties against this array.
            discardTyper = SQL.GetAllDiscardTypes().Select<DiscardTyper, string>(dt => dt.Kode).ToArray();
            lbTotalKg.Text = "";
            lbTotalStk.Text = "";
            // Every button starts disabled so each branch below only has to enable what applies.
            btnArrival.Enabled = false;
            btnCatch.Enabled = false;
            btnDeparture.Enabled = false;
            btnFinalDelivery.Enabled = false;
            btnInspection.Enabled = false;
            btnHail.Enabled = false;
            btnStdMessage.Enabled = false;
            btnShowLogbook.Enabled = false;
            btnSend.Enabled = false;
            switch (VersionHandler.RuntimeVersion)
            {
                case VersionHandler.RuntimeVersions.Drift:
                    // Refills the declarations grid; the enabling decisions below depend on how
                    // many rows it ends up with.
                    DeclarationGridHandler.DisplayLogbook(dgvDeclarations, SQL, this);
                    if (dgvDeclarations.Rows.Count > 0)
                    {                       
                        btnArrival.Enabled = true;
                        // Catch reporting is enabled only when the helper allows it for the
                        // anticipated activity held in Globals.
                        btnCatch.Enabled = LogbookXmlHelper.AktivitetFiskeriTilladt(Globals.LogbookAnticipatedActivity);
                        btnDeparture.Enabled = true;
                        btnInspection.Enabled = true;
                        btnHail.Enabled= true;
                        btnStdMessage.Enabled= true;
                        btnShowLogbook.Enabled= true;
                        // Calls the Logbook button handler directly to show the logbook panel and
                        // hide the landing panel.
                        btnLogbook_Click(new object(), new EventArgs());
                        btnSend.Enabled = true;
                        if (LogbookXmlHelper.LoadXmlTag("Status") == "Inserted") btnDeparture.Enabled = true;
                        // Once an Arrival tag exists the trip is closed for new trip reports.
                        // Arrival, catch, departure, hail and standard messages are switched off,
                        // while final delivery, sending, inspection and viewing stay available.
                        if (LogbookXmlHelper.LoadXmlTag("Arrival") != null)
                        {
                            btnArrival.Enabled = false ;
                            btnCatch.Enabled = false;
                            btnDeparture.Enabled = false;
                            btnHail.Enabled = false;
                            btnStdMessage.Enabled = false;
                            btnShowLogbook.Enabled = true;
                            btnFinalDelivery.Enabled = true;
                            btnSend.Enabled = true;
                            btnInspection.Enabled = true;
                        }
                        else
                        { 
                            // Without an arrival, final delivery is still offered if a
                            // FinalDelivery tag is already present.
                            if(LogbookXmlHelper.LoadXmlTag("FinalDelivery") != null) btnFinalDelivery.Enabled = true;
                        }
                    }
                    else
                    {
                        // An empty logbook can only start with a departure.
                        btnDeparture.Enabled = true;
                       
                    }

                    // Checked after both branches, so it overrides them. Once a FinalDelivery
                    // exists, inspection stays enabled only while Status reads "Inserted".
                    if (LogbookXmlHelper.LoadXmlTag("FinalDelivery") != null)
                    {
                        if (LogbookXmlHelper.LoadXmlTag("Status") != "Inserted") btnInspection.Enabled = false;
                    }
                    break;
                case VersionHandler.RuntimeVersions.Test:
                    // Test runtime enables a smaller set: sending when there are declarations,
                    // otherwise departure, plus final delivery depending on the Arrival and
                    // FinalDelivery tags.
                    DeclarationGridHandler.DisplayLogbook(dgvDeclarations, SQL, this);
                    if (dgvDeclarations.Rows.Count > 0)
                    {
                        btnSend.Enabled = true;
                    }
                    else btnDeparture.Enabled = true;
                    if (LogbookXmlHelper.LoadXmlTag("Arrival") != null)  btnFinalDelivery.Enabled = false ;
                    else
                    {
                        if (LogbookXmlHelper.LoadXmlTag("FinalDelivery") != null) btnFinalDelivery.Enabled = true;
                    }
                    break;
            }
        }   

        /// <summary>
        /// Keeps the total labels lined up under the catch grid columns on every repaint. For
        /// example, column widths 60, 40, 80, 70, 0, 50 put the kg label at the grid's Left + 210
        /// with width 70, and the piece label 50 further right with width 50.
        /// </summary>
        private void dgvCatch_Paint(object sender, PaintEventArgs e)
        {
            int w1 = dgvCatch.Columns[0].Width;
            int w2 = dgvCatch.Columns[1].Width;
            int w3 = dgvCatch.Columns[2].Width;
            int w4 = dgvCatch.Columns[3].Width;
            int w5 = dgvCatch.Columns[4].Width;
            int w6 = dgvCatch.Columns[5].Width;
            // The kg label's left edge is the grid's left plus the widths of columns 0, 2 and 3,
            // and it takes the width of column 3.
            lbTotalKg.Left = dgvCatch.Left + w1 + w3 + w4;
            lbTotalKg.Width = w4;
            lbTotalStk.Left = lbTotalKg.Left + w6;
            lbTotalStk.Width = w6;
        }
        /// <summary>
        /// Shows the logbook panel in place of the landing panel; SetupCurrentLogbook also calls
        /// this directly.
        /// </summary>
        private void btnLogbook_Click(object sender, EventArgs e)
        {
            pnlLogbook.Visible = true;
            pnlLanding.Visible = false;
        }
        private void btnLanding_Click(object sender, EventArgs e)
        {         
            // WindowIsOpen guards against a second instance; if one is open, nothing happens.
            if (FormSupport.WindowIsOpen(nameof(frmLandingDeclaration)).opened) return;
            frmLandingDeclaration frm = new frmLandingDeclaration(SQL, this);
            frm.Show();
        }
        /// <summary>
        /// Opens the departure form and tells it whether to load an already saved record.
        /// </summary>
        private void btnDeparture_Click(object sender, EventArgs e)
        {
          
            if (FormSupport.WindowIsOpen(nameof(frmDeparture)).opened) return;
            frmDeparture frm = new frmDeparture(SQL, this, false);
            frm.version = FormSupport.GetAssemblyVersion();
            // The departure form gets this form's declarations grid and the assembly version.
            frm.dgvDec = dgvDeclarations;
            string currentLogbook = System.IO.Path.Combine(FolderInfo.CurrentLogBook, "currentlogbook.xml");
            if (File.Exists(currentLogbook))
            {
                string xRec = LogbookXmlHelper.LoadXmlTag("Record");
                // loadSaved is set only when the current logbook file exists; if the file is
                // missing it keeps the form's own default.
                if (xRec != null) frm.loadSaved = true;
                else frm.loadSaved = false;
            }
            frm.Show();
        }
        /// <summary>
        /// Chooses between the arrival form and the hail form. In Drift runtime, when a preliminary
        /// arrival hail exists but no final one, the user is asked. Yes opens the hail form for the
        /// final arrival message, No opens the arrival form and Cancel does nothing. In every other
        /// case the arrival form opens directly.
        /// </summary>
        private void btnArrival_Click(object sender, EventArgs e)
        {
            if (VersionHandler.RuntimeVersion == VersionHandler.RuntimeVersions.Drift)
            {
                if (LogbookXmlHelper.HasPreliminaryArrivalHail() && !LogbookXmlHelper.HasFinalArrivalHail())
                {
                    string msg = "Skal der laves endelig ankomstmelding?" + Environment.NewLine +
                    Environment.NewLine +
                    "Tryk JA for at lave melding" + Environment.NewLine +
                    "Tryk NEJ for at lave ankomst" + Environment.NewLine +
                    "Eller tryk Annuller";
                    DialogResult result = MessageBox.Show(msg, "SPØRGSMÅL", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                    switch (result)
                    {
                        case DialogResult.Yes:
                            if (FormSupport.WindowIsOpen(nameof(frmHail)).opened) return;
                            frmHail frmH = new frmHail(SQL, this);
                            frmH.Show();
                            break;
                        case DialogResult.No:
                            if (FormSupport.WindowIsOpen(nameof(frmArrival)).opened) return;
                            frmArrival frm = new frmArrival(SQL, this);
                            frm.Show();
                            break;
                        case DialogResult.Cancel:
                            break;

                    }
                }
                else
                {
                    if (FormSupport.WindowIsOpen(nameof(frmArrival)).opened) return;
                    frmArrival frm = new frmArrival(SQL, this);
                    frm.Show();
                }
            }
            else
            {
                if (FormSupport.WindowIsOpen(nameof(frmArrival)).opened) return;
                frmArrival frm = new frmArrival(SQL, this);
                frm.Show();
            }

        }

        /// <summary>
        /// Final delivery is allowed only when AllSent reports that everything has been sent. The
        /// form is shown only if the current logbook file exists, and it is told to load saved data
        /// when the XML already has a FinalDelivery element.
        /// </summary>
        private void btnFinalDelivery_Click(object sender, EventArgs e)
        {
            if (AllSent())
            {
                if (FormSupport.WindowIsOpen(nameof(frmFinalDelivery)).opened) return;  
                frmFinalDelivery frm = new frmFinalDelivery(SQL, this);
                string currentLogbook = System.IO.Path.Combine(FolderInfo.CurrentLogBook, "currentlogbook.xml");
                if (File.Exists(currentLogbook))
                { 
                    XNamespace ns = Globals.ns;
                    XElement xml = LogbookXmlHelper.Connect();
                    if (xml.Descendants(ns + "FinalDelivery").Any()) frm.loadSaved=true;
                    frm.Show();
                }
            }
            else
            {
                // Tells the user that everything must be sent and acknowledged before a final
                // delivery can be made.
                string msg = "Alt skal være afsendt og kvitteret, før der kan laves endelig aflevering." + Environment.NewLine;
                _ = MessageBox.Show(msg, "BEMÆRK",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }
        private void btnCatch_Click(object sender, EventArgs e)
        {
            if (FormSupport.WindowIsOpen(nameof(frmCatch)).opened) return;
            Form frm = new frmCatch(SQL, this);
            frm.Show();                       
        }
        /// <summary>
        /// The send runs only when the button's Tag reads "OK"; any other Tag, or none, makes the
        /// click do nothing.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            if (btnSend.Tag?.ToString() != "OK") return;
            btnSendClick();
        }
        private void btnSendClick()
        {
            // The button is disabled and pending messages are pumped so the disabled state is
            // drawn before the send starts. It is enabled again afterwards.
            btnSend.Enabled = false;
            Application.DoEvents();
            SendDeclaration();
            btnSend.Enabled = true;
            Application.DoEvents();
            // Refills the declarations grid after sending, using the overload without the form
            // argument.
            DeclarationGridHandler.DisplayLogbook(dgvDeclarations, SQL);
        }

        private void pbReset()
        {
        }
        private void pbCount()
        {
        }
        /// <summary>
        /// Opens one instance of the standard message form. The logbook XML is loaded before the
        /// form is shown.
        /// </summary>
        private void btnStdMessage_Click(object sender, EventArgs e)
        {
            if (FormSupport.WindowIsOpen(nameof(frmStandardMessage)).opened) return;
            frmStandardMessage frmSM = new frmStandardMessage(SQL, this);
            XNamespace ns = Globals.ns;
            XElement xml = LogbookXmlHelper.Connect();
            frmSM.Show();
        }
        /// <summary>
        /// Opens one instance of the hail form, loading the logbook XML beforehand as the standard
        /// message handler does.
        /// </summary>
        private void btnHail_Click(object sender, EventArgs e)
        {
            if (FormSupport.WindowIsOpen(nameof(frmHail)).opened) return;
        
                frmHail frmM = new frmHail(SQL, this);
                XNamespace ns = Globals.ns;
                XElement xml = LogbookXmlHelper.Connect();
                frmM.Show();
        }
        /// <summary>
        /// Opens one instance of the inspection form in the same way.
        /// </summary>
        private void btnInspection_Click(object sender, EventArgs e)
        {

            if (FormSupport.WindowIsOpen(nameof(frmInspection)).opened) return;
           
                frmInspection frmI = new frmInspection(SQL, this);
                XNamespace ns = Globals.ns;
                XElement xml = LogbookXmlHelper.Connect();
                frmI.Show();
        }
        private void btnShowLogbook_Click(object sender, EventArgs e)
        {                     
            ShowLogbook();
        }
        /// <summary>
        /// Every press clears the skip flag, so the following MouseUp is handled unless something
        /// sets the flag again in between.
        /// </summary>
        private void btnShowLogbook_MouseDown(object sender,MouseEventArgs e)
        {
            SkipMouseUpEvent = false;
        }
        /// <summary>
        /// When true, the next MouseUp on the show-logbook button is consumed, and the flag is
        /// cleared at that moment.
        /// </summary>
        private bool SkipMouseUpEvent = false;
        /// <summary>
        /// Renders the current logbook file as HTML and shows it in the logbook viewer. The left
        /// mouse button builds it with "DNK", the right button with "GBR". Any other button leaves
        /// the HTML empty and still opens the viewer.
        /// </summary>
        private void btnShowLogbook_MouseUp(object sender, MouseEventArgs e)
        {
            if(SkipMouseUpEvent)
            { 
                SkipMouseUpEvent = false;
                return;
            }
            // A wait cursor is shown while the HTML is built and set back to the default
            // afterwards.
            Cursor = Cursors.WaitCursor;
            string htmlstring = "";
            LogbookPrintHelper lph = new LogbookPrintHelper();
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                htmlstring = lph.CreateLogbook("DNK", "currentlogbook.xml");
            }
            else if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                htmlstring = lph.CreateLogbook("GBR", "currentlogbook.xml");
            }
            ShowInLogbookViewer(htmlstring);
            Cursor = Cursors.Default;            
        }
               
    

        private void btnLanding2_Click(object sender, EventArgs e)
        {
            if (FormSupport.WindowIsOpen(nameof(frmLandingDeclaration)).opened) return;
            frmLandingDeclaration frm = new frmLandingDeclaration(SQL, this);
            frm.Show();
        }

        /// <summary>
        /// Closing the start form through the menu.
        /// </summary>
        private void afslutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void emailLogbogsXmlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Emails the logbook XML through FormSupport.
            FormSupport.SendEmail();
        }

        private void BeskederToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowMessageWindow();
        }

        /// <summary>
        /// Each of the reference data menu handlers below follows one pattern: return if a form of
        /// that name is already open, otherwise create it with SQL and this form and show it
        /// without blocking.
        /// </summary>
        private void opbevaretFangstToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (FormSupport.WindowIsOpen(nameof(frmStoredCatch)).opened) return;
            Form frm = new frmStoredCatch(SQL, this);
            frm.Show();
        }

        private void arterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (FormSupport.WindowIsOpen(nameof(frmArt)).opened) return;
            Form frm = new frmArt(SQL, this);
            frm.Show();
        }

        private void nationerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (FormSupport.WindowIsOpen(nameof(frmNation)).opened) return;
            frmNation frm = new frmNation(SQL, this);
            frm.Show();
        }

        private void farvandeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (FormSupport.WindowIsOpen(nameof(frmFarvande)).opened) return;
            frmFarvande frm = new frmFarvande(SQL, this);
            frm.Show();
        }

        private void tilstandeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (FormSupport.WindowIsOpen(nameof(frmLandingsTilstand)).opened) return;
            frmLandingsTilstand frm = new frmLandingsTilstand(SQL, this);
            frm.Show();
        }

        private void økonomiskeZonerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (FormSupport.WindowIsOpen(nameof(frmEEZ)).opened) return;
            frmEEZ frm = new frmEEZ(SQL, this);
            frm.Show();
        }

        private void redskaberToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This guard checks the literal name "frmRefData_Gear2" instead of the class name.
            if (FormSupport.WindowIsOpen("frmRefData_Gear2").opened) return;
            frmRefData_Gear frm = new frmRefData_Gear(SQL, this);
            frm.Show();
        }

        private void landingspladserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (FormSupport.WindowIsOpen(nameof(frmHavne)).opened) return;
            frmHavne frm = new frmHavne(SQL, this);
            frm.Show();
        }

        private void opkøbereToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (FormSupport.WindowIsOpen(nameof(frmOpkoeber)).opened) return;
            frmOpkoeber frm = new frmOpkoeber(SQL, this);
            frm.Show();
        }

        private void fartøjsførerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (FormSupport.WindowIsOpen(nameof(frmVesselMaster)).opened) return;
            frmVesselMaster frm = new frmVesselMaster(SQL, this);
            frm.Show();
        }

        private void fasteFartøjsoplysningerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (FormSupport.WindowIsOpen(nameof(frmVesselInfo)).opened) return;
            frmVesselInfo frm = new frmVesselInfo(SQL, this);
            frm.Show();
        }
    }
}
