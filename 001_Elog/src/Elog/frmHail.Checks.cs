/*
 * Fills the hail form's controls from a saved record, prefills the landed-species grid from the
 * logbook XML, and checks the form's inputs before sending. handleHail walks the configured boxes
 * in gbHailList and hands each box code to SetupForudfyldtInformation, which either sets defaults
 * for a new message or copies values from the saved record Rec, depending on loadSaved. The
 * landed-species grid is built by preFillLandedeArter first and then overlaid with saved values by
 * PopulateLandingsControl, so those two must run in that order. The Er...OK checks treat a group
 * box whose Tag is "N" as not required, report problems through poperror and return whether the
 * input passed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Elog.Classes;
using Elog.Utils;

namespace Elog
{
    public partial class frmHail : Form
    {
        #region Load form information

        /// <summary>
        /// If the saved hail message has no landing details, the no-landing box is ticked. The
        /// handler is called directly because setting Checked raises CheckedChanged only when the
        /// value changes, and the dependent controls must be updated either way.
        /// </summary>
        private void PopulateNoLandingControl(XElement Rec)
        {
            // Every element lookup must use this namespace. Descendants with a bare local name
            // finds nothing in a namespaced document.
            XNamespace ns = @"http://xml.elogbog.internal.jaltanix.dk";
            var LandingDetails = Rec.Descendants(ns + "HailMessage").Descendants(ns + "Landing").Descendants(ns + "Detail").ToList();

            if (LandingDetails.Count == 0)
            {
                cbxNoLanding.Checked = true;
                cbxNoLanding_CheckedChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Ticks the grid rows for each species landed in the saved message and, when a saved
        /// record is being loaded, copies back the saved weight and count. It relies on
        /// preFillLandedeArter having already filled dgvLandedeArter.
        /// </summary>
        private void PopulateLandingsControl(XElement Rec)
        {
            XNamespace ns = @"http://xml.elogbog.internal.jaltanix.dk";
            var LandingDetails = Rec.Descendants(ns + "HailMessage").Descendants(ns + "Landing").Descendants(ns + "Detail").ToList();

            foreach (var item in LandingDetails)
            {
                // First() throws if a landing detail lacks SpeciesCode or Weight, so both are
                // required in the saved XML.
                string art1 = item.Descendants(ns + "SpeciesCode").First().Value;
                string kg = item.Descendants(ns + "Weight").First().Value;
                // Count is optional, and an empty string stands in when it is absent.
                string count = item.Descendants(ns + "Count").Any() ? item.Descendants(ns + "Count").First().Value : "";

                // Rows are matched on species alone. When the prefill made separate BMS and
                // non-BMS rows for one species, only the earlier of the two is updated.
                var dgvRow = dgvLandedeArter.Rows.OfType<DataGridViewRow>().Where(x => x.Cells["LanSpecies"].Value.ToString() == art1).FirstOrDefault();
                if (dgvRow != null)
                {
                    dgvRow.Cells["LanSelected"].Value = true;
                    if (loadSaved == true)
                    {
                        // This search is wider than the one above because it is not limited to
                        // HailMessage. Any Landing/Detail in the record can supply the saved
                        // weight.
                        var landDetailJournal = Rec.Descendants(ns + "Landing").Descendants(ns + "Detail").ToList();
                        if (landDetailJournal.Count > 0)
                        {
                            if (landDetailJournal.Where(i => i.Descendants(ns + "SpeciesCode").First().Value == art1).Any() == true)
                            {
                                // The weight is parsed with en-US rules, so "12.5" becomes 12.5
                                // whatever the UI culture is.
                                decimal r = Convert.ToDecimal(landDetailJournal.Where(i => i.Descendants(ns + "SpeciesCode").First().Value == art1).Select(j => j.Descendants(ns + "Weight").First().Value).First(), new CultureInfo("en-US"));
                                dgvRow.Cells["LanKg"].Value = r;
                                // The count is replaced only when the row already shows one. The
                                // prefill leaves the count cell as "" for species with no counted
                                // pieces, and those rows keep their empty count.
                                if (dgvRow.Cells["LanStk"].Value.ToString() != "")
                                {
                                    var art1s = landDetailJournal.Where(x => x.Descendants(ns + "SpeciesCode").First().Value == dgvRow.Cells["LanSpecies"].Value.ToString());
                                    // The first Count element among the matching details is taken.
                                    // First() throws if none of them has a Count.
                                    dgvRow.Cells["LanStk"].Value = art1s.Descendants(ns + "Count").First().Value;
                                }                                
                            }
                        }
                    }
                }
            }

            // This is the same fallback as PopulateNoLandingControl: no landed details means the
            // no-landing box is ticked and its handler is run.
            if (LandingDetails.Count == 0)
            {
                cbxNoLanding.Checked = true;
                cbxNoLanding_CheckedChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// The landing site text is copied only when the element exists. Otherwise the text box
        /// keeps whatever it already holds.
        /// </summary>
        private void PopulateLandingSiteControl(XElement Rec)
        {
            XNamespace ns = @"http://xml.elogbog.internal.jaltanix.dk";
            if (Rec.Descendants(ns + "LandingSite").Any())
                txLandingsPlads.Text = Rec.Descendants(ns + "LandingSite").First().Value;
        }

        /// <summary>
        /// The saved control point name is written to the combo's Text rather than selected by
        /// index, so it shows even if it is not among the items.
        /// </summary>
        private void PopulateControlPoint(XElement Rec)
        {
            XNamespace ns = @"http://xml.elogbog.internal.jaltanix.dk";
            if (Rec.Descendants(ns + "ControlPointName").Any())
                cbKontrolPunkt.Text = Rec.Descendants(ns + "ControlPointName").First().Value;
        }

        /// <summary>
        /// The saved target species code is turned into its display text through målArtsGrupper by
        /// matching Kode. If no entry has that code, FirstOrDefault gives null and that is what the
        /// combo receives.
        /// </summary>
        private void PopulateTargetSpeciesGroup(XElement Rec)
        {
            XNamespace ns = @"http://xml.elogbog.internal.jaltanix.dk";
            if (Rec.Descendants(ns + "HailMessage").Descendants(ns + "TargetSpecies").Any())
            {
                string targetSpeciesCode = Rec.Descendants(ns + "HailMessage").Descendants(ns + "TargetSpecies").First().Value;
                string targetSpeciesText = målArtsGrupper.Where(x => x.Kode == targetSpeciesCode).Select(i => i.Tekst).FirstOrDefault();
                cbMålartsGruppe.Text = targetSpeciesText;
            }
        }

        /// <summary>
        /// The comment is restored only for saved records. FormSupport.CommentFromXML converts the
        /// stored value before it is shown.
        /// </summary>
        private void PopulateComments(XElement Rec)
        {
            if (loadSaved == true)
            {
                XNamespace ns = @"http://xml.elogbog.internal.jaltanix.dk";
                if (Rec.Descendants(ns + "Comment").Any())
                    txComment.Text = FormSupport.CommentFromXML(Rec.Descendants(ns + "Comment").First().Value);
            }
        }


        #endregion

        /// <summary>
        /// Sets up every configured box in list order, then refreshes the position handling and
        /// restores the saved catch area into cbFarvand.
        /// </summary>
        private void handleHail()
        {
            foreach (Elog.Classes.gbHail item in gbHailList)
            {
                SetupForudfyldtInformation(item);
            }

            XNamespace ns = @"http://xml.elogbog.internal.jaltanix.dk";
            // This runs after all boxes are set up, so the position values it reads are already in
            // place before the catch-area combo is used.
            ucPositionLostFocus(new object(), new EventArgs());
            if (cbFarvand.Items.Count > 0)
            {
                if (Rec != null)
                {
                    if (Rec.Descendants(ns + "CatchAreaName").Any())
                    {
                        // The saved catch area name is matched as a prefix of the combo items. For
                        // example, a saved "AB" selects the first item starting with "AB", such as
                        // "AB Something". If nothing matches, the current text is left alone.
                        string strCatchArea = cbFarvand.Items.OfType<string>().Where(f => f.StartsWith(Rec.Descendants(ns + "CatchAreaName").First().Value)).FirstOrDefault();
                        if (strCatchArea != null)
                            cbFarvand.Text = strCatchArea;
                    }
                }
            }
            // The comment is restored last. PopulateComments itself does nothing unless loadSaved
            // is set.
            PopulateComments(Rec);
        }

        /// <summary>
        /// Dispatches one configured box by its code. A new message gets defaults only where the
        /// box's Krav is "J" or where the case sets one, and a saved message calls the matching
        /// Populate method. KONTROLNUMMER and unknown codes do nothing.
        /// </summary>
        private void SetupForudfyldtInformation(Elog.Classes.gbHail box)
        {
            switch (box.Box)
            {
                case "INDSEJLINGSÅRSAG":
                    // The reason entry is restored only when the box is required and a saved
                    // record is loaded. A new message leaves it empty.
                    if (box.Krav == "J")
                    {
                        if (loadSaved)
                            PopulateReasonEntry(Rec);
                    }
                    break;

                case "DATOTID":
                    if (box.Krav == "J")
                    {
                        // For a new message the date part is set to today. For a saved one it is
                        // read from Rec.
                        if (!loadSaved)
                            ucDateTimeDatoTid.SetNowDateOnly(true);
                        else
                            PopulateDateControl(Rec);
                    }
                    break;

                case "DATOTID2":
                    if (box.Krav == "J")
                    {
                        if (loadSaved)
                            PopulateDateControl2(Rec);
                    }
                    break;

                case "HAVN":
                    if (loadSaved)
                        PopulatePortControl(Rec);
                    break;

                // For a new message with a required unload date, the date is set to today and
                // pictureBox2 and label11 are hidden. For a saved one, the unload date is restored
                // only when the record has an Event2DateTime element.
                case "LOSSEDATOTID":
                    if (!loadSaved)
                    {
                        if (box.Krav == "J")
                        {
                            ucDateTimeLosse.SetNowDateOnly(true);
                            pictureBox2.Visible = false;
                            label11.Visible = false;
                        }
                    }
                    else
                    {
                        XNamespace ns = @"http://xml.elogbog.internal.jaltanix.dk";
                        if (Rec.Descendants(ns + "Event2DateTime").Any())
                        {
                            PopulateLosseDate(Rec);
                        }
                    }
                    break;

                case "LOSNING":
                    if (loadSaved)
                        PopulateLoadCheckBox(Rec);
                    break;

                case "MELDINGSTYPE":
                    // A new message defaults to the final message type.
                    if (!loadSaved)
                    {
                        rbMeldingEndelig.Checked = true;  // Vælger endelig hvis det ikke er udfyldt i xml-filen
                    }
                    else
                        PopulateHailMessageType(Rec);
                    break;

                case "OPDRÆTSANLÆG":
                    if (loadSaved)
                        PopulateMusselFarm(Rec);
                    break;

                case "MUSLINGOMRÅDE":
                    if (loadSaved)
                        PopulateMusselsControl(Rec);
                    break;

                case "MUSLINGOMRÅDER":
                    if (loadSaved)
                        PopulateMusselsMulti(Rec);
                    break;

                case "FANGSTOMRÅDE":
                    if (loadSaved)
                        PopulateCatchControl(Rec);
                    break;

                case "OPKØBER":
                    if (loadSaved)
                        PopulateBuyersControl(Rec);
                    break;

                case "ANVENDELSE":
                    if (loadSaved)
                        PopulateUsageControl(Rec);
                    break;

                case "KONTROLNUMMER":
                    break;

                case "REDSKAB":
                    if (loadSaved)
                        PopulateGearControl(Rec);
                    break;

                case "POSITION":
                    if (loadSaved)
                        PopulatePositionControl(Rec);
                    break;

                case "POSITION2":
                    if (loadSaved)
                        PopulatePositionControl2(Rec);
                    break;

                case "FARVANDEEZ":
                    if (loadSaved)
                        PopulateWaterAndEezControl(Rec);
                    break;

                case "FARVANDEEZ2":
                    if (loadSaved)
                        PopulateWaterAndEezControl2(Rec);
                    break;

                // The grid is always rebuilt from the logbook first. A saved record then only
                // ticks and overwrites rows that this prefill created.
                case "LANDEDEARTER":
                    preFillLandedeArter();
                    if (loadSaved)
                        PopulateLandingsControl(Rec);
                    break;

                case "LANDINGSPLADS":
                    if (loadSaved)
                        PopulateLandingSiteControl(Rec);
                    break;

                case "KONTROLPUNKT":
                    if (loadSaved)
                        PopulateControlPoint(Rec);
                    break;

                case "MÅLARTSGRUPPE":
                    if (loadSaved)
                        PopulateTargetSpeciesGroup(Rec);
                    break;

                case "MÅLART2":
                    if (loadSaved)
                        PopulateTargetSpeciesControl(Rec);
                    break;

                default:
                    break;
            }
        }

        #region Set controls and elements		
        /// <summary>
        /// Builds the landed-species grid by summing catch per species and BMS flag. The sources
        /// are the on-board details of the last departure record and every catch record not
        /// replaced by a later one.
        /// </summary>
        private void preFillLandedeArter()
        {
            XNamespace ns = @"http://xml.elogbog.internal.jaltanix.dk";
            //Get fishing trip number
            string depSeqNo = LogbookXmlHelper.GetDepartureSequenceNo();
            //Get last departure record
            XElement depXML = _xml.Descendants(ns + "Record").Where(r => r.Descendants(ns + "SequenceNo").First().Value == depSeqNo).First();
            //Get detailcollection
            List<XElement> details = depXML.Descendants(ns + "DetailCollection").ToList();
            //Get catches
            var species = "";
            string areaName = "";
            string nation = "";
            decimal kg = 0;
            int stk = 0;
            bool bms = false;
            // The grid is cleared first, so calling this again replaces the rows instead of adding
            // duplicates.
            dgvLandedeArter.Rows.Clear();
            var detailList = new List<_catch>();
            foreach (XElement d in details)
            {
                // Only collections whose first ActionType is ONB count. Each such collection
                // contributes the species, weight, count and property of its first matching
                // elements.
                if (d.Descendants(ns + "ActionType").First().Value == "ONB")
                {
                    species = d.Descendants(ns + "Detail").Descendants(ns + "SpeciesCode").First().Value;
                    // A missing or empty Count is taken as 0 pieces. Weights and counts are parsed
                    // with en-US rules.
                    kg = Convert.ToDecimal(d.Descendants(ns + "Weight").First().Value, new CultureInfo("en-US"));
                    if (d.Descendants(ns + "Count").Any() && !string.IsNullOrEmpty(d.Descendants(ns + "Count").First().Value))
                        stk = Convert.ToInt32(d.Descendants(ns + "Count").First().Value, new CultureInfo("en-US"));
                    else stk = 0;
                    // A catch is BMS when its first CatchProperty is exactly "BMS".
                    bms = d.Descendants(ns + "Detail").Descendants(ns + "CatchProperty").First().Value.ToString() == "BMS" ? true : false;
                    // Entries are merged on the pair (species, BMS). For example, two non-BMS
                    // entries of one species with 100 kg/3 pcs and 50 kg/0 pcs become one entry of
                    // 150 kg/3 pcs, while a BMS entry of the same species stays separate.
                    if (detailList.Where(art => art.species == species).Where(prop => prop.bms == bms).Any())
                    {
                        _catch item = detailList.Where(art => art.species == species && art.bms == bms).First();
                        item.kg += kg;
                        item.cnt += stk;
                    }
                    else
                    {
                        _catch item = new _catch();
                        item.species = species;
                        item.kg = kg;
                        item.cnt = stk;
                        item.bms = bms;
                        detailList.Add(item);
                    }
                }
            }
            //Register catch records
            List<XElement> recs = _xml.Descendants(ns + "Record").Descendants(ns + "Catch").ToList();
            foreach (XElement r in recs)
            {
                // r.Parent is the Record. Records with a ReplacedBySequenceNo are skipped so that
                // corrected catches are not counted twice.
                if (!r.Parent.Descendants(ns + "ReplacedBySequenceNo").Any())
                {
                    // Area name and nation are read for each record, and First() throws if a
                    // record lacks either.
                    areaName = r.Descendants(ns + "DetailCollection").Descendants(ns + "CatchAreaName").First().Value;
                    nation = r.Descendants(ns + "DetailCollection").Descendants(ns + "NationCode").First().Value;
                    // Details with DiscardRecord "J" are left out. Every detail must have a
                    // DiscardRecord element, or First() throws.
                    List<XElement> elements = r.Descendants(ns + "DetailCollection").Descendants(ns + "Detail").Where(dr => dr.Descendants(ns + "DiscardRecord").First().Value != "J").ToList();
                    foreach (XElement e in elements)
                    {
                        species = e.Descendants(ns + "SpeciesCode").First().Value;
                        kg = Convert.ToDecimal(e.Descendants(ns + "Weight").First().Value, new CultureInfo("en-US"));
                        if (e.Descendants(ns + "Count").Any() && !string.IsNullOrEmpty(e.Descendants(ns + "Count").First().Value))
                            stk = Convert.ToInt32(e.Descendants(ns + "Count").First().Value, new CultureInfo("en-US"));
                        else stk = 0;
                        bms = e.Descendants(ns + "CatchProperty").First().Value.ToString() == "BMS" ? true : false;
                        if (detailList.Where(art => art.species == species).Where(prop => prop.bms == bms).Any())
                        {
                            _catch item = detailList.Where(art => art.species == species && art.bms == bms).First();
                            item.kg += kg;
                            item.cnt += stk;
                        }
                        else
                        {
                            _catch item = new _catch();
                            item.species = species;
                            item.kg = kg;
                            item.cnt = stk;
                            item.bms = bms;
                            detailList.Add(item);
                        }
                    }
                }
            }
            // Each row is written as selected, species, kg, count, kg, count, BMS, so weight and
            // count are written into two pairs of columns.
            foreach (_catch c in detailList)
            {
                // The count cells are filled and made editable only when the summed count is above
                // 0. Otherwise they are "" and only the weight can be edited.
                if (c.cnt > 0)
                {
                    dgvLandedeArter.Rows.Add(new object[] {
                    true,
                    c.species,
                    c.kg,
                    c.cnt,
                    c.kg,
                    c.cnt,
                    c.bms
                    });

                    dgvLandedeArter.Rows[dgvLandedeArter.RowCount - 1].Cells["LanKg"].ReadOnly = false;
                    dgvLandedeArter.Rows[dgvLandedeArter.RowCount - 1].Cells["LanStk"].ReadOnly = false;
                }
                else
                {
                    dgvLandedeArter.Rows.Add(new object[] {
                    true,
                    c.species,
                    c.kg,
                    "",
                    c.kg,
                    "",
                    c.bms
                    });

                    dgvLandedeArter.Rows[dgvLandedeArter.RowCount - 1].Cells["LanKg"].ReadOnly = false;
                }
            }
        }
        #endregion

        #region Validity check CC#243406
        /// <summary>
        /// Finds the box configuration by group box name and runs the general date/time check.
        /// Without a configuration the result is false. For the unload date, a filled-in value is
        /// also rejected when ucDateTimeDatoTid is later than it.
        /// </summary>
        private bool ErDatoTidOK(string gbName, GroupBox gbDatoTid, ucDateTime ucTime, string dateTimeDomain)
        {
            bool svar = false;

            Elog.Classes.gbHail gbHail = this.gbHailList.Where(x => x.gbName == gbName).FirstOrDefault();
            if (gbHail != null)
            {
                svar = CheckGroupBoxDateTimeValidity(gbDatoTid, ucTime, gbHail, dateTimeDomain);

                // The name is compared case-insensitively. The ordering check is skipped when the
                // unload date is empty.
                if (gbName.ToLower() == "gbLosseDatoTid".ToLower() && !ucTime.DateTimeIsEmpty())
                {
                    if (DateUtilities.IsDateTimeALaterThanDateTimeB(this.ucDateTimeDatoTid, ucTime))
                    {
                        svar = false;
                        poperror.AddError("Tidspunkt må ikke ligge før 'Dato og Tid'", dateTimeDomain);
                    }
                }
            }
            return svar;
        }

        /// <summary>
        /// Checks one date/time box. A box whose Tag is not "J" always passes. Otherwise the value
        /// must be valid and not in the past, and then, if the box has a time requirement, the
        /// deadline rules below apply. Each failure adds an error under dateTimeDomain and returns
        /// false.
        /// </summary>
        private bool CheckGroupBoxDateTimeValidity(GroupBox gb, ucDateTime ucDateTime, Elog.Classes.gbHail gbHail, string dateTimeDomain)
        {
            bool FS = (gb.Tag.ToString() == "J");

            //Skip special cases that the system just can't handle.
            if (!FS) return true;

            if (ucDateTime.HasValidDateTime())
            {
                if (DateUtilities.DateTimeIsInThePast(ucDateTime.CombinedDateTime()))
                {
                    poperror.AddError("Dato og tid må ikke ligge tilbage i tiden", dateTimeDomain);
                    return false;
                }

                if (gbHail != null)
                    if (gbHail.TidsKrav.ToString() != "" && gbHail.TidsKravsBox != "")
                    {
                        // The reference time is taken from the first control inside the group box
                        // named by TidsKravsBox, and that control is expected to be a ucDateTime.
                        ucDateTime refControl = GetFirstControl(this.Controls[GetGroupboxName(gbHail.TidsKravsBox)]) as ucDateTime;

                        bool hasARecentPreliminaryHail = hasAPreviousOfPreliminary();
                        // The limit in minutes depends on the selected message type and on whether
                        // a recent preliminary message exists. See GetHailMessageTimeLimit.
                        int TimeLimit = GetHailMessageTimeLimit(gbHail.TidsKrav, rbMeldingForeløbig.Checked, rbMeldingEndelig.Checked, hasARecentPreliminaryHail);

                        // When a recent preliminary message exists, only a DNK arrival is checked
                        // further. Every other message type passes at once.
                        if (hasARecentPreliminaryHail)
                        {
                            if (AktivMeldingsType == "DNK" && gbHail.KodeMelding == "ARR")
                            {
                                DateTime MostRecentPreliminarytTime = LogbookXmlHelper.ConvertDateTimeRecordToDateTime(GetMostRecentPreliminarytHailmessageTime());
                                DateTime PreliminaryCheckTime = MostRecentPreliminarytTime.AddMinutes(-TimeLimit);

                                // The reference time, converted to UTC, must fall between
                                // TimeLimit minutes before and 2 hours after the latest
                                // preliminary time. For example, a preliminary time of 12:00 with
                                // TimeLimit 15 accepts 11:45 through 14:00.
                                if ((refControl.CombinedDateTime().ToUniversalTime() >= PreliminaryCheckTime) && (refControl.CombinedDateTime().ToUniversalTime() <= MostRecentPreliminarytTime.AddHours(2)))
                                {
                                    return true;
                                }
                                else
                                {

                                    poperror.AddError("Tidsfrist for endelig melding må tidligst være 15 minutter før, og maksimalt to timer efter, seneste foreløbige melding", dateTimeDomain);
                                    return false;
                                }
                            }
                            else
                            {
                                return true;
                            }
                        }

                        string portNation = GetPortNation(FormSupport.GetCodeFromCodeDescription2(this.cbHavn.Text));
                        bool hasHailMessageTypeControl = (this.gbHailList.Where(x => x.gbName == "gbMeldingsType").Any() ? this.gbHailList.Where(x => x.gbName == "gbMeldingsType").FirstOrDefault().KodeMelding == "ARR" : false);

                        // A port outside DNK passes when the message is an arrival, whether that
                        // is known through danskMelding or through the configured message-type
                        // box.
                        if ((portNation != "DNK") && ((danskMelding == "ARR") || hasHailMessageTypeControl))
                        {
                            return true;
                        }

                        // Otherwise the box's own time must be at least TimeLimit minutes from now
                        // in local time. For example, at 10:00 with a limit of 240 it must be
                        // 14:00 or later.
                        DateTime TimeLimitBasedOnNow = DateTime.Now.AddMinutes(TimeLimit);

                        if (ucDateTime.CombinedDateTime() >= TimeLimitBasedOnNow)
                            return true;
                        else
                        {
                            poperror.AddError("Tidsfrist for melding er ikke overholdt", dateTimeDomain);
                            return false;
                        }

                    }
                return true;

            }
            else
            {
                // An invalid date/time adds its error and then falls through to the final return
                // false.
                poperror.AddError("Invalid dato og tid for melding", dateTimeDomain);
            }

            return false;
        }

        /// <summary>
        /// Reads a limit in minutes, either as a single number or as "preliminary/final". For
        /// example, "240/60" gives 240 for a preliminary, 60 for a final after an earlier
        /// preliminary, and 240 for a final with none. "120" gives 120 in every case.
        /// </summary>
        private static int GetHailMessageTimeLimit(string timeBox, bool preliminaryHail, bool finalHail, bool alreadyHasPreliminary)
        {
            int RetValue;
            if (timeBox.Contains("/"))
            {
                // Convert.ToInt16 throws on text that is not a number or is above 32767, so both
                // parts must be plain minute counts.
                int first = Convert.ToInt16(timeBox.Split('/')[0]);  // Foreløbig
                int second = Convert.ToInt16(timeBox.Split('/')[1]);  // Endelig

                // With neither radio button checked, the second value is used.
                RetValue = preliminaryHail ? first : second;

                // Hvis ansøgeren ønsker at sende en endelig melding når der ikke er sendt foreløbig
                if (!alreadyHasPreliminary & finalHail)
                {
                    RetValue = first;
                }
            }
            else
            {
                RetValue = Convert.ToInt16(timeBox);
            }
            return RetValue;
        }

        /// <summary>
        /// The port is required unless the group box Tag is "N", and any non-empty combo text
        /// counts as filled.
        /// </summary>
        private bool ErHavnOK()
        {
            bool svar = false;
            if (gbHavn.Tag.ToString() == "N")
                svar = true;
            else
            {
                if (cbHavn.Text != "")
                    svar = true;
                else
                {
                    poperror.AddError("Havn skal udfyldes", "");
                    svar = false;
                }
            }
            return svar;
        }

        /// <summary>
        /// Always passes. Ticking or not ticking no landing are both valid answers.
        /// </summary>
        private bool ErLosningOK()
        {
            bool svar = false;
            if (gbLosning.Tag.ToString() == "N")
                svar = true;
            else
            {
                svar = true; // "Ingen landing" til eller fra er begge et svar
            }
            return svar;
        }

        /// <summary>
        /// When required, a message type must be chosen. For a DNK message with a split "a/b" time
        /// requirement tied to DATOTID or LOSSEDATOTID, the reference time is also checked against
        /// the port's deadline rules.
        /// </summary>
        private bool ErMeldingsTypeOK()
        {
            bool svar = false;
            if (gbMeldingsType.Tag.ToString() == "N")
                svar = true;
            else
            {
                svar = (rbMeldingForeløbig.Checked || rbMeldingEndelig.Checked) ? true : false;

                // Hvis xml er sat op til at have en meldings type så advar elogger hvis de benytter en anden melding end en ANKOMST melding til danmark
                var gbMeldingsType = this.gbHailList.Where(x => x.gbName == "gbMeldingsType").FirstOrDefault();
                if (gbMeldingsType != null)
                {
                    // The box code is tested as a substring of the combined text, so both DATOTID
                    // and LOSSEDATOTID match.
                    if (GetGroupboxName(gbMeldingsType.TidsKravsBox) != "" && "DATOTID|LOSSEDATOTID".IndexOf(gbMeldingsType.TidsKravsBox) > -1)
                        if (gbMeldingsType.TidsKrav.Contains("/"))
                        {
                            if (gbMeldingsType.TidsKrav.ToString() != "" && gbMeldingsType.TidsKravsBox != "")
                            {
                                int TidsKrav = 0;

                                ucDateTime refControl = GetFirstControl(this.Controls[GetGroupboxName(gbMeldingsType.TidsKravsBox)]) as ucDateTime;
                                string portNation = GetPortNation(FormSupport.GetCodeFromCodeDescription2(this.cbHavn.Text));

                                if (AktivMeldingsType == "DNK")
                                {
                                    // A port outside DNK is held to a fixed 240-minute notice. A
                                    // future time with less notice than that asks the user whether
                                    // to continue: Yes returns true at once, and No records an
                                    // error and returns false.
                                    if (portNation != "DNK")
                                    {
                                        TidsKrav = 240;
                                        if (!IsDateTimeDifferenceValid(refControl.CombinedDateTime(), TidsKrav))
                                        {
                                            if (!DateUtilities.DateTimeIsInThePast(refControl.CombinedDateTime()))
                                            {
                                                DialogResult dialogResult = MessageBox.Show("Du overholder ikke EU's standard tidsfrist på ankomst meldinger. Vil du fortsætte på eget ansvar?", "Advarsel", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                                if (dialogResult == DialogResult.Yes)
                                                {
                                                    return svar = true;
                                                }
                                                else if (dialogResult == DialogResult.No)
                                                {
                                                    poperror.AddError("Du ønskede ikke at fortsætte", "EU's standard tidsfrist på ankomst meldinger");
                                                    return svar = false;
                                                }
                                            }
                                        }

                                        bool hasARecentPreliminaryHail = hasAPreviousOfPreliminary();
                                        TidsKrav = GetHailMessageTimeLimit(gbMeldingsType.TidsKrav, rbMeldingForeløbig.Checked, rbMeldingEndelig.Checked, hasARecentPreliminaryHail);
                                    }
                                    // For a DNK port TidsKrav is still 0 at this point. The check
                                    // therefore only requires the reference time to be now or
                                    // later.
                                    if (portNation == "DNK")
                                    {
                                        svar = IsDateTimeDifferenceValid(refControl.CombinedDateTime(), TidsKrav);
                                        if (!svar)
                                        {
                                            poperror.AddError("Tidsfrist ikke overholdt", "Dato og Tid");
                                        }
                                    }
                                }
                            }
                        }
                }
            }
            return svar;
        }

        /// <summary>
        /// Returns true when the given time is at least Minutter minutes after the current local
        /// time. For example, at 10:00 with 240 minutes, 14:00 passes and 13:59 fails.
        /// </summary>
        private bool IsDateTimeDifferenceValid(DateTime ucDateTime, int Minutter)
        {
            DateTime KALDT_NOW = DateTime.Now.AddMinutes(Minutter);
            return (ucDateTime >= KALDT_NOW);
        }

        /// <summary>
        /// The rearing site is required unless the Tag is "N", and any non-empty text passes. No
        /// error message is added here.
        /// </summary>
        private bool ErOpdrætsanlægOK()
        {
            bool svar = false;
            if (gbOpdrætsAnlæg.Tag.ToString() == "N")
                svar = true;
            else
            {
                svar = cbOpdrætsanlæg.Text != "";
            }
            return svar;
        }
        /// <summary>
        /// The single mussel area is required unless the Tag is "N", and any non-empty combo text
        /// passes.
        /// </summary>
        private bool ErMuslingOmrådeOK()
        {
            bool svar = false;
            if (gbMuslingProduktionsOmråde.Tag.ToString() == "N")
                svar = true;
            else
            {
                svar = cbMuslingeOmråde.Text != "";
            }
            return svar;
        }

        /// <summary>
        /// The multi-select mussel areas need at least one checked item unless the Tag is "N".
        /// </summary>
        private bool ErMuslingOmråderOK()
        {
            bool svar = false;
            if (gbMuslingProduktionsOmråder.Tag.ToString() == "N")
                svar = true;
            else
            {
                svar = clbMuslingeOmråder.CheckedItems.Count > 0;
            }
            return svar;
        }

        /// <summary>
        /// The catch area is required unless the Tag is "N", and any non-empty combo text passes.
        /// </summary>
        private bool ErFangstOmrådeOK()
        {
            bool svar = false;
            if (gbFangstOmråde.Tag.ToString() == "N")
                svar = true;
            else
            {
                svar = cbFangstOmråde.Text != "";
            }
            return svar;
        }

        /// <summary>
        /// At least one buyer must be checked unless the Tag is "N".
        /// </summary>
        private bool ErOpkøberOK()
        {
            bool svar = false;
            if (gbOpkøber.Tag.ToString() == "N")
                svar = true;
            else
            {
                svar = clbOpkøber.CheckedItems.Count > 0;
            }
            return svar;
        }

        /// <summary>
        /// Unless the Tag is "N", one of the two usage radio buttons must be checked.
        /// </summary>
        private bool ErAnvendelseOK()
        {
            bool svar = false;
            if (gbAnvendelse.Tag.ToString() == "N")
                svar = true;
            else
            {
                svar = (rbAnvIndustri.Checked || rbAnvKonsum.Checked) ? true : false;
            }
            return svar;
        }
        #endregion
    }
}
