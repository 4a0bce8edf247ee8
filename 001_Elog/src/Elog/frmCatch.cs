/*
 * Fills the catch form from a logbook XML record and checks the user's entries before saving.
 * handleGetOperation loads a haul record into the haul panel and handleBothOperation loads a
 * combined set-and-haul record into the set/haul panel. Both read dates, positions, area data and
 * catch/discard details from elements in one XML namespace, and both set the form's shared
 * mySatteRedskaber and gearProblems. Each validator checks one panel's controls, adds every
 * failure to poperror instead of stopping at the first, and returns false if any check failed.
 */
using Elog.Classes;
using Elog.Interfaces;
using System.Drawing.Imaging;
using System.Globalization;
using System.Xml.Linq;
using static Elog.Classes.LogbookXmlHelper;

namespace Elog
{
    public partial class frmCatch : Form
    {
        /// <summary>
        /// Shows the haul panel and fills it from record _rec, with _xml used for the gear lookup.
        /// Elements read with First() are required: a missing SequenceNo,
        /// NumberOfPassiveFishingGear, end position, CatchAreaName, NationCode or Duration throws
        /// InvalidOperationException and leaves the form partly filled.
        /// </summary>
        private void handleGetOperation(XElement _xml, XElement _rec)
        {
            // Every element name below is qualified with this namespace, so elements in any other
            // namespace are not found by Descendants.
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            List<XElement> gear = (from x in _xml.Descendants(ns + "FishingGear") select x).ToList();
            dgvGear.Rows.Clear();
            ShowGetPanel();
            // The haul's sequence number keys both the gear lookup in _xml and the database lookup
            // of the matching set row.
            int getSequenceNo = Convert.ToInt32((from x in _rec.Descendants(ns + "SequenceNo") select x).First().Value);

            // TrialCatch
            if ((from x in _rec.Descendants(ns + "TrialCatch") select x).Any()) cbxTrialCatch.Checked = true; else cbxTrialCatch.Checked = false;
            // Comment
            if ((from x in _rec.Descendants(ns + "Comment") select x).Any()) txNotes.Text = FormSupport.CommentFromXML((from x in _rec.Descendants(ns + "Comment") select x).First().Value);
            // Fetch gearname and -type
            mySatteRedskaber = fetchGearProperties(_xml, getSequenceNo);
            // Fetch setget-data from table SetGetGears
            var setGetGears = SQL.SetGetGearsByGetSequenceNo(getSequenceNo);
            // The label shows the date and time of the set that this haul belongs to, as stored in
            // SetGetGears.
            lbSidstUdsatGet.Text = "(Udsat: " + setGetGears.DatoTid.ToString() + ")";
            // The database row overwrites the gear object field by field, so date, count, id,
            // sequence, position, logbook number and Brugt come from SetGetGears, while the rest
            // stays as fetchGearProperties built it.
            mySatteRedskaber.DatoTid = setGetGears.DatoTid;
            mySatteRedskaber.Antal = setGetGears.Antal;
            mySatteRedskaber.Id = setGetGears.Id;
            mySatteRedskaber.SequenceNo = setGetGears.SequenceNo;
            mySatteRedskaber.Breddegrad = setGetGears.Breddegrad;
            mySatteRedskaber.Laengdegrad = setGetGears.Laengdegrad;
            mySatteRedskaber.LogbldNr = setGetGears.LogbldNr;
            mySatteRedskaber.Brugt = setGetGears.Brugt;
            // getGearSet runs only after all fields have been copied, so it sees the combined
            // object.
            lbGearGet.Text = getGearSet(mySatteRedskaber);
            // NumberOfPassiveFishingGear
            txGearCountGet.Text = (from x in _rec.Descendants(ns + "NumberOfPassiveFishingGear") select x).First().Value;
            // Coordinates are parsed with en-US culture, so a period is the decimal separator:
            // "55.5" gives 55.5 whatever the machine's own culture is.
            var latitude = Convert.ToDecimal((from x in (from x in _rec.Descendants(ns + "Catch").Descendants(ns + "EndPosition").Descendants(ns + "Latitude") select x) select x).First().Value, new CultureInfo("en-US"));
            var longitude = Convert.ToDecimal((from x in (from x in _rec.Descendants(ns + "Catch").Descendants(ns + "EndPosition").Descendants(ns + "Longitude") select x) select x).First().Value, new CultureInfo("en-US"));
            // The position must be set before the area is filled, because SetData below reads
            // GetIces from this control.
            ucPositionGet2.DecimalPosition(latitude, longitude);
            LogbookXmlHelper.HandleEndDateTimeFromXml(ucDateTimeGet2, _rec);
            // Calls the position control's lost-focus handler directly, with a placeholder sender
            // and empty args, so whatever that handler does after a position edit also happens
            // after loading.
            ucPositionGet2LostFocus(new object(), new EventArgs());

            // Hent Area og set i ucAreaGet2
            string icesAreaName = (from x in (from x in _rec.Descendants(ns + "Catch").Descendants(ns + "CatchAreaName") select x) select x).First().Value;
            string nationCode = (from x in (from x in _rec.Descendants(ns + "Catch").Descendants(ns + "NationCode") select x) select x).First().Value;
            // Optional area fields default to empty strings when the record lacks them.
            string fishingDepth1 = "";
            string bottomDepth1 = "";
            string natura20001 = "";
            // BottomDepth is read only when FishingDepth exists, and is then required: First
            // throws if FishingDepth is present without BottomDepth.
            if ((from x in (from x in _rec.Descendants(ns + "Catch").Descendants(ns + "FishingDepth") select x) select x).FirstOrDefault() != null)
            {
                fishingDepth1 = (from x in (from x in _rec.Descendants(ns + "Catch").Descendants(ns + "FishingDepth") select x) select x).First().Value;
                bottomDepth1 = (from x in (from x in _rec.Descendants(ns + "Catch").Descendants(ns + "BottomDepth") select x) select x).First().Value;
            }
            if ((from x in (from x in _rec.Descendants(ns + "Catch").Descendants(ns + "Natura2000") select x) select x).FirstOrDefault() != null) natura20001 = (from x in (from x in _rec.Descendants(ns + "Catch").Descendants(ns + "Natura2000") select x) select x).First().Value;
            // The ICES value comes from the position control, while area name and nation code come
            // from the record.
            ucAreaGet2.SetData(ucPositionGet2.GetIces, icesAreaName, nationCode, fishingDepth1, bottomDepth1, natura20001);

            // Detailcollection
            // Hent fangster hvis der er svar
            if ((from x in _rec.Descendants(ns + "DetailCollection").Descendants(ns + "Detail")
                 where (from d in x.Descendants(ns + "DiscardRecord") select d).Any() &&
                       (from d in x.Descendants(ns + "DiscardRecord") select d).First().Value == "N"
                 select x).Any())
            {
                // Reached when at least one Detail has a first DiscardRecord of "N"; catches and
                // discards both load, and a GearProblems element is kept in gearProblems and
                // flagged by the button colour.
                LoadCatches(_rec, dgvCatch);
                LoadDiscards(_rec, dgvDiscard);
                if ((from x in _rec.Descendants(ns + "GearProblems") select x).Any())
                {
                    gearProblems = (from x in _rec.Descendants(ns + "GearProblems") select x).First();
                    btnGearProblem.BackColor = Color.LightSalmon;
                }
                else gearProblems = null;
            }
            else
            // Der er ikke fanget noget, vælg afkrydsning
            if ((from x in _rec.Descendants(ns + "DetailCollection")
                 where (from d in x.Descendants(ns + "DiscardRecord") select d).Any() && (from d in x.Descendants(ns + "DiscardRecord") select d).First().Value != "N"
                 select x).Any()
                ||
                    !(from x in _rec.Descendants(ns + "Detail") select x).Any())
            {
                // Reached when some DetailCollection's first DiscardRecord is not "N", or the
                // record has no Detail at all; a collection whose only Detail has DiscardRecord
                // "Y" ends here. If Details exist but none has a DiscardRecord, neither branch
                // runs and neither grid is loaded.
                cbxNoCatch.Checked = true;
                LoadDiscards(_rec, dgvDiscard);
            }
            // Soaktime
            lbSoakTime.Text = (from x in _rec.Descendants(ns + "Duration") select x).First().Value;
        }

        /// <summary>
        /// Shows the set/haul panel and fills it from _rec, which here is not a parameter but a
        /// member of the form, so it must hold the record before this call; _xml is used only for
        /// the gear lookup. Start, end and catch each get their own date and position controls.
        /// </summary>
        private void handleBothOperation(XElement _xml)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            List<XElement> gear = (from x in _xml.Descendants(ns + "FishingGear") select x).ToList();
            dgvGear.Rows.Clear();
            ShowSetGetPanel();
            // The sequence number keys fetchGearProperties; no SetGetGears lookup follows here,
            // unlike the haul panel.
            int sequenceNo = Convert.ToInt32((from x in _rec.Descendants(ns + "SequenceNo") select x).First().Value);

            // fetch gearname and -type
            mySatteRedskaber = fetchGearProperties(_xml, sequenceNo);
            lbGearSetGet.Text = getGearSet(mySatteRedskaber);
            // TrialCatch
            if ((from x in _rec.Descendants(ns + "TrialCatch") select x).Any()) cbxTrialCatch.Checked = true; else cbxTrialCatch.Checked = false;
            // Partner
            ShowPartners();
            // Once a Partner exists, all five of its children are required, and only the first
            // match of each is used.
            if ((from x in _rec.Descendants(ns + "Partner") select x).Any())
            {
                string visId = (from x in (from x in _rec.Descendants(ns + "Partner") select x).Descendants(ns + "VisibleIdentification") select x).First().Value;
                string name = (from x in (from x in _rec.Descendants(ns + "Partner") select x).Descendants(ns + "Name") select x).First().Value;
                string fs = (from x in (from x in _rec.Descendants(ns + "Partner") select x).Descendants(ns + "FlagState") select x).First().Value;
                string rc = (from x in (from x in _rec.Descendants(ns + "Partner") select x).Descendants(ns + "RadioCallSign") select x).First().Value;
                string eu = (from x in (from x in _rec.Descendants(ns + "Partner") select x).Descendants(ns + "EuIdent") select x).First().Value;
                // With visId "X1", fs "DNK", name "N", rc "R" and eu "E" this gives "X1 (DNK): N,
                // R, E".
                string p = $"{visId} ({fs}): {name}, {rc}, {eu}";
                cbPartner.Text = p;
            }
            // Comment

            var comment = "";
            // The note is cleared to empty when the record has no Comment, so text from an earlier
            // record is not kept.
            if ((from x in _rec.Descendants(ns + "Comment") select x).Any())
            {
                comment = (from x in _rec.Descendants(ns + "Comment") select x).First().Value;
                comment = FormSupport.CommentFromXML(comment);
            }
            txNotes.Text = comment;
            // Startdatotid Spredning
            LogbookXmlHelper.HandleStartDateTimeFromXml(ucDateTimeSet, _rec);
            // The start position from Catch/StartPosition goes to the set control, and the end
            // position goes to the haul control further down.
            var latitude = Convert.ToDecimal((from x in (from x in _rec.Descendants(ns + "Catch").Descendants(ns + "StartPosition").Descendants(ns + "Latitude") select x) select x).First().Value, new CultureInfo("en-US"));
            var longitude = Convert.ToDecimal((from x in (from x in _rec.Descendants(ns + "Catch").Descendants(ns + "StartPosition").Descendants(ns + "Longitude") select x) select x).First().Value, new CultureInfo("en-US"));
            ucPositionSet.DecimalPosition(latitude, longitude);
            // EndDatoTid Spredning
            LogbookXmlHelper.HandleEndDateTimeFromXml(ucDateTimeGet, _rec);
            latitude = Convert.ToDecimal((from x in (from x in _rec.Descendants(ns + "Catch").Descendants(ns + "EndPosition").Descendants(ns + "Latitude") select x) select x).First().Value, new CultureInfo("en-US"));
            longitude = Convert.ToDecimal((from x in (from x in _rec.Descendants(ns + "Catch").Descendants(ns + "EndPosition").Descendants(ns + "Longitude") select x) select x).First().Value, new CultureInfo("en-US"));
            ucPositionGet.DecimalPosition(latitude, longitude);

            //// DatoTid Spredning
            LogbookXmlHelper.HandleEvent1DateTimeFromXml(ucDateTimeCatch, _rec);

            //// Catch Position Spredning
            latitude = Convert.ToDecimal((from x in (from x in _rec.Descendants(ns + "CatchArea").Descendants(ns + "CatchPosition").Descendants(ns + "Latitude") select x) select x).First().Value, new CultureInfo("en-US"));
            longitude = Convert.ToDecimal((from x in (from x in _rec.Descendants(ns + "CatchArea").Descendants(ns + "CatchPosition").Descendants(ns + "Longitude") select x) select x).First().Value, new CultureInfo("en-US"));
            // The catch position is read from CatchArea rather than Catch, and this control
            // supplies the ICES value passed to the area control below.
            ucPositionCatch.DecimalPosition(latitude, longitude);
            // Hent Area og set i ucAreaSetGet
            string icesAreaName = (from x in (from x in _rec.Descendants(ns + "Catch").Descendants(ns + "CatchAreaName") select x) select x).First().Value;
            string nationCode = (from x in (from x in _rec.Descendants(ns + "Catch").Descendants(ns + "NationCode") select x) select x).First().Value;
            string fishingDepth1 = "";
            string bottomDepth1 = "";
            string natura20001 = "";
            if ((from x in (from x in _rec.Descendants(ns + "Catch").Descendants(ns + "FishingDepth") select x) select x).FirstOrDefault() != null)
            {
                fishingDepth1 = (from x in (from x in _rec.Descendants(ns + "Catch").Descendants(ns + "FishingDepth") select x) select x).First().Value;
                bottomDepth1 = (from x in (from x in _rec.Descendants(ns + "Catch").Descendants(ns + "BottomDepth") select x) select x).First().Value;
            }
            if ((from x in (from x in _rec.Descendants(ns + "Catch").Descendants(ns + "Natura2000") select x) select x).FirstOrDefault() != null) natura20001 = (from x in (from x in _rec.Descendants(ns + "Catch").Descendants(ns + "Natura2000") select x) select x).First().Value;
            ucAreaSetGet.SetData(ucPositionCatch.GetIces, icesAreaName, nationCode, fishingDepth1, bottomDepth1, natura20001);

            // Detailcollection
            // Hent fangster hvis der er svar
            if ((from x in _rec.Descendants(ns + "DetailCollection").Descendants(ns + "Detail")
                 where (from d in x.Descendants(ns + "DiscardRecord") select d).Any() &&
                       (from d in x.Descendants(ns + "DiscardRecord") select d).First().Value == "N"
                 select x).Any())
            {
                // Same selection rule as the haul panel, but the button colour is not set in this
                // branch; the block after the if/else decides it.
                LoadCatches(_rec, dgvCatch);
                LoadDiscards(_rec, dgvDiscard);
                if ((from x in _rec.Descendants(ns + "GearProblems") select x).Any())
                {
                    gearProblems = (from x in _rec.Descendants(ns + "GearProblems") select x).First();
                }
                else gearProblems = null;
            }
            else
            // Der er ikke fanget noget, vælg afkrydsning
            if ((from x in _rec.Descendants(ns + "DetailCollection")
                 where (from d in x.Descendants(ns + "DiscardRecord") select d).Any() && (from d in x.Descendants(ns + "DiscardRecord") select d).First().Value != "N"
                 select x).Any()
                ||
                    !(from x in _rec.Descendants(ns + "Detail") select x).Any())
            {
                cbxNoCatch.Checked = true;
                LoadDiscards(_rec, dgvDiscard);
            }
            // Gearproblemer/bemærkninger
            if ((from x in _rec.Descendants(ns + "GearProblems") select x).Any())
            {
                // This runs whichever branch was taken, so it decides gearProblems and the button
                // colour for every record, replacing any value set above.
                gearProblems = (from x in _rec.Descendants(ns + "GearProblems") select x).First();
                btnGearProblem.BackColor = Color.LightSalmon;
            }
            else gearProblems = null;
        }

        /// <summary>
        /// Checks the set/haul panel: three dates and positions, their order, area and depths, and
        /// the catch and discard grids. Every check runs so all errors are listed together, and
        /// cells in the kg columns that don't hold a number are cleared at the end.
        /// </summary>
        private bool ValidateUserInputsForSetGet()
        {
            bool ok = true;
            //Udsæt datotid
            if (ucDateTimeSet.CombinedDateTime().Year == 1)
            {
                // A combined date in year 1 counts as unset.
                poperror.AddError("Forkert datotid i udsætning", "");
                ok = false;
            }
            //Udsæt position
            if (ucPositionSet.LatitudeDecimalDegree == 0 && ucPositionSet.LongitudeDecimalDegree == 0)
            {
                // Only (0, 0) counts as unset; a position with just one zero coordinate passes.
                poperror.AddError("Forkert position i udsætning", "");
                ok = false;
            }
            //Indhal datotid
            if (ucDateTimeGet.CombinedDateTime().Year == 1)
            {
                poperror.AddError("Forkert datotid i indhaling", "");
                ok = false;
            }
            //Indhal position
            if (ucPositionGet.LatitudeDecimalDegree == 0 && ucPositionGet.LongitudeDecimalDegree == 0)
            {
                poperror.AddError("Forkert position i indhaling", "");
                ok = false;
            }
            //Catch dato/tid
            if (ucDateTimeCatch.CombinedDateTime().Year == 1)
            {
                poperror.AddError("Forkert datotid i fangst", "");
                ok = false;
            }
            // datotiderne må ikke overlappe
            if (ucDateTimeGet.CombinedDateTime() <= ucDateTimeSet.CombinedDateTime())
            {
                // Equal times fail as well: a set at 08:00 with a haul at 08:00 is rejected
                // because the test is <=.
                poperror.AddError("Datotid for indhaling må ikke være før datotid for udsætning", "");
                ok = false;
            }
            // Catch datotiden skal ligge i intervallettet mellem udsæt og indhal, og kan godt ligge på endpunkterne
            if (ucDateTimeCatch.CombinedDateTime() < ucDateTimeSet.CombinedDateTime() || ucDateTimeCatch.CombinedDateTime() > ucDateTimeGet.CombinedDateTime())
            {
                // Endpoints are allowed: with a set at 08:00 and a haul at 14:00, a catch at 14:00
                // passes and one at 14:01 fails.
                poperror.AddError("Fangst datotid skal ligge imellem udsætnings- og indhalingsdatotid", "");
                ok = false;
            }
            //Catch position
            if (ucPositionCatch.LatitudeDecimalDegree == 0 && ucPositionCatch.LongitudeDecimalDegree == 0)
            {
                poperror.AddError("Forkert position i fangst", "");
                ok = false;
            }
            // farvande skal øjensynligt udfyldes
            if (ucAreaSetGet.IcesArea == string.Empty || ucAreaSetGet.IcesArea.IndexOf(" - ") == -1)
            {
                // The text must contain " - ": "A - B" passes and "A" fails. An empty value fails
                // here and again in the check below, adding two messages.
                ok = false;
                poperror.AddError("Tom eller ukorrekt farvandsangivelse", "");
            }
            if (ucAreaSetGet.Eez == string.Empty || ucAreaSetGet.Eez.IndexOf(" - ") == -1)
            {
                ok = false;
                poperror.AddError("Tom eller ukorrekt nationsangivelse", "");
            }
            if (ucAreaSetGet.Eez == string.Empty || ucAreaSetGet.IcesArea == string.Empty)
            {
                // Together with the two format checks above, an empty area or zone produces more
                // than one message.
                poperror.AddError("Farvand og økonomisk zone skal udfyldes", "");
                ok = false;
            }
            if (ucAreaSetGet.FishingDepthEnabled && ucAreaSetGet.FishingDepth.Trim() == "")
            {
                // Depth is required only when the area control has the field enabled; whitespace
                // alone counts as empty.
                ok = false;
                poperror.AddError("Fiskedybde skal udfyldes", "");
            }

            if (ucAreaSetGet.BottomDepthEnabled && ucAreaSetGet.BottomDepth.Trim() == "")
            {
                ok = false;
                poperror.AddError("Bunddybde skal udfyldes", "");
            }
            // check om der er catch species og weight eller vice versa
            foreach (DataGridViewRow row in dgvCatch.Rows)
            {
                // The grid's last row is skipped, here and in the discard loop, so it is never
                // checked for species and weight.
                if (row.Index != dgvCatch.Rows.Count - 1)
                {
                    if (HasCatchSpeciesAndNonPositiveWeight(row))
                    {
                        ok = false;
                        poperror.AddError("Vægt-værdi skal være større end 0. (Fangst)", "");
                    }
                }
            }

            foreach (DataGridViewRow row in dgvDiscard.Rows)
            {
                if (row.Index != dgvDiscard.Rows.Count - 1)
                {
                    if (HasDiscardSpeciesAndNonPositiveWeight(row))
                    {
                        ok = false;
                        poperror.AddError("Vægt-værdi skal være større end 0. (Genudsætning)", "");
                    }
                }
            }

            decimal result = 0.0m;

            var areCatchValidPotentially = (from DataGridViewRow c in dgvCatch.Rows where c.Cells["CatchKg"].Value != null && decimal.TryParse(c.Cells["CatchKg"].Value.ToString(), NumberStyles.Any, new CultureInfo("da-DK"), out result) select c).Any();

            if (!checkCatchSetup() && !cbxNoCatch.Checked)
            {
                // When the catch setup check fails and No catch is unchecked, validation fails;
                // this message is added only if no row has a non-empty CatchKg, otherwise ok
                // becomes false without it.
                if (!((from DataGridViewRow r in dgvCatch.Rows
                      where r.Cells["CatchKg"].Value != null && r.Cells["CatchKg"].Value.ToString() != string.Empty
                      select r).Count() > 0))
                {
                    poperror.AddError("Der er ingen fangst!", "");
                }
                ok = false;
            }

            if (!checkDiscardSetup())
            {
                // The discard setup check applies even when No catch is checked.
                poperror.AddError("Der er fejl i genudsætningsdata!", "");
                ok = false;
            }

            // Problem med kg kolonne i dgv der indeholder ", hvis tal i excel er markeret som tal
            decimal kgres = 0;

            (from DataGridViewRow c in
                 dgvCatch.Rows.Cast<DataGridViewRow>()
             where c.Cells["CatchKg"].Value != null && !c.IsNewRow && !decimal.TryParse(c.Cells["CatchKg"].Value.ToString(), NumberStyles.Any, new CultureInfo("da-DK"), out kgres)
             select c)
            .ToList().ForEach(x => x.Cells["CatchKg"].Value = string.Empty);

            (from DataGridViewRow c in
                 dgvCatch.Rows.Cast<DataGridViewRow>()
             where c.Cells["CatchBMSKg"].Value != null && !c.IsNewRow && !decimal.TryParse(c.Cells["CatchBMSKg"].Value.ToString(), NumberStyles.Any, new CultureInfo("da-DK"), out kgres)
             select c)
            .ToList().ForEach(x => x.Cells["CatchBMSKg"].Value = string.Empty);

            (from DataGridViewRow c in
                 dgvDiscard.Rows.Cast<DataGridViewRow>()
             where c.Cells["DiscardKg"].Value != null && !c.IsNewRow && !decimal.TryParse(c.Cells["DiscardKg"].Value.ToString(), NumberStyles.Any, new CultureInfo("da-DK"), out kgres)
             select c)
            .ToList().ForEach(x => x.Cells["DiscardKg"].Value = string.Empty);
            // The three passes above clear CatchKg, CatchBMSKg and DiscardKg cells that don't
            // parse as da-DK decimals, so "12,5" stays and "abc" becomes empty; they run after all
            // checks, so they don't change the result returned here.
            return ok;
        }

        /// <summary>
        /// Checks the set-only panel: gear count, set date and position, area and depths. Unlike
        /// the set/haul validator, area values aren't checked for " - " and no grid is checked.
        /// </summary>
        private bool ValidateUserInputsForSet()
        {
            bool ok = true;
            //Redskaber
            if (txGearCount.Text.Trim().Length == 0)
            {
                // Only emptiness is tested: "abc" or "0" passes, while blank or whitespace-only
                // text fails.
                ok = false;
                poperror.AddError("Forkert redskabsantal", "");
            }
            //Udsæt datotid
            if (ucDateTimeSet2.CombinedDateTime().Year == 1)
            {
                ok = false;
                poperror.AddError("Forkert datotid i udsætning", "");
            }
            //Udsæt position
            if (ucPositionSet2.LatitudeDecimalDegree == 0 && ucPositionSet2.LongitudeDecimalDegree == 0)
            {
                ok = false;
                poperror.AddError("Forkert position i udsætning", "");
            }
            // Unlike the set/haul check, an empty area here gives only this one message.
            if (ucAreaSet2.Eez == string.Empty || ucAreaSet2.IcesArea == string.Empty)
            {
                ok = false;
                poperror.AddError("Farvand og økonomisk zone skal udfyldes", "");
            }
            if (ucAreaSet2.FishingDepthEnabled && ucAreaSet2.FishingDepth.Trim() == "")
            {
                ok = false;
                poperror.AddError("Fiskedybde skal udfyldes", "");
            }
            if (ucAreaSet2.BottomDepthEnabled && ucAreaSet2.BottomDepth.Trim() == "")
            {
                ok = false;
                poperror.AddError("Bunddybde skal udfyldes", "");
            }
            // Each failed check above has already added its message to poperror, so false can
            // carry several errors at once.
            return ok;
        }
    }
}
