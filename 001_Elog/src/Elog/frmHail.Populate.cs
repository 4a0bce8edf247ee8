/*
 * Fills the hail form in two ways: it lays out the input group boxes for the chosen message and
 * fishery type, and it copies values from a saved XML record into those controls. Selecting a
 * message type in lbDanskMelding fills lbDanskFiskeri, and selecting a fishery type there
 * positions the required group boxes in up to two columns, fills txInfo and chains date and
 * position controls to the next box before calling handleHail. The two nation-combo methods
 * rebuild cbEez or cbEez2 from the fvdeez and eez lists for the water area chosen in cbFarvand or
 * cbFarvand2. Every Populate method reads from the record passed in, taking the first matching
 * element, and maps codes to display text through lookup lists the form already holds.
 */
using Elog;
using Elog.Classes;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

#region Main
namespace Elog
{
	public partial class frmHail : Form
	{
        #region OpdaterNationsCombo
        /// <summary>
        /// Rebuilds cbEez with the nations tied to the water area in cbFarvand, then selects the
        /// record's nation if there is one, otherwise the first entry.
        /// </summary>
        private void OpdaterNationsCombo()
		{
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            string? nation = null;
            if (Rec != null)
            {
                // Both HailMessage and NationCode must exist; the first NationCode in document
                // order is used, whichever catch area it sits under.
                if (Rec.Descendants(ns + "HailMessage").Any() && Rec.Descendants(ns + "NationCode").Any())
                {
                    nation = Rec.Descendants(ns + "NationCode").First().Value;
                }
            }

            // The combo shows a formatted code and description, so only the code is taken and
            // upper-cased to compare with FarvandNation.Farvand.
            string farvand = FormSupport.GetCodeFromCodeDescription(cbFarvand.Text);
            farvand = farvand.ToUpper();

            cbEez.Items.Clear();

            List<FarvandNation> fre = fvdeez.Where(x => x.Farvand == farvand).ToList();
            List<FarvandNation> list = new();
            List<EEZ> nationList = new();
            EEZ theEEZ = new();

            nationList.Clear();
            cbEez.Items.Clear();

            // Distinct uses FarvandNation's own equality; list and nationList keep the same order,
            // so an index into list is also an index into cbEez.Items.
            list = fvdeez.Where(x => x.Farvand == farvand).Distinct().ToList();
            if (list != null)
            {
                foreach (FarvandNation SelectedNation in list)
                {
                    theEEZ = eez.Where(x => x.Kode == SelectedNation.Nation).FirstOrDefault()!;

                    nationList.Add(theEEZ);
                }

                if (nationList != null)
                {
                    foreach (EEZ nlist in nationList)
                    {
                        string a = FormSupport.CodeDescriptionFormatter(nlist.Kode, nlist.Beskrivelse);
                        cbEez.Items.Add(a);
                    }
                    // A lone nation is selected at once, though the branches below then set
                    // SelectedIndex again.
                    if (cbEez.Items.Count == 1)
                        cbEez.SelectedIndex = 0;

                    if (!String.IsNullOrEmpty(nation))
                    {
                        // FindIndex on list gives the matching combo position because items were
                        // added in list order.
                        cbEez.SelectedIndex = list.FindIndex(x => x.Nation == nation)!;
                    }
                    else
                    {
                        // Every entry in list already has this Farvand, so this finds index 0 when
                        // the list has entries and -1 when it is empty, which leaves no selection.
                        int i = list.FindIndex(x => x.Farvand == farvand)!;
                        cbEez.SelectedIndex = i;
                    }
                }

            }

        }

        /// <summary>
        /// Same as OpdaterNationsCombo, but for the second catch area: it reads the nation under
        /// CatchArea2 and fills cbEez2 from cbFarvand2.
        /// </summary>
        private void OpdaterNationsCombo2()
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            string? nation = null;
            if (Rec != null)
            {
                if (Rec.Descendants(ns + "HailMessage").Any() && Rec.Descendants(ns + "CatchArea2").Descendants(ns + "NationCode").Any())
                {
                    nation = Rec.Descendants(ns + "CatchArea2").Descendants(ns + "NationCode").First().Value;
                }
            }

            string farvand = FormSupport.GetCodeFromCodeDescription(cbFarvand2.Text);
            farvand = farvand.ToUpper();

            cbEez2.Items.Clear();

            List<FarvandNation> fre = fvdeez.Where(x => x.Farvand == farvand).ToList();
            List<FarvandNation> list = new();
            List<EEZ> nationList = new();
            EEZ theEEZ = new();

            nationList.Clear();
            cbEez2.Items.Clear();

            list = fvdeez.Where(x => x.Farvand == farvand).Distinct().ToList();
            if (list != null)
            {
                foreach (FarvandNation SelectedNation in list)
                {
                    theEEZ = eez.Where(x => x.Kode == SelectedNation.Nation).FirstOrDefault()!;
                    nationList.Add(theEEZ);
                }

                if (nationList != null)
                {
                    foreach (EEZ nlist in nationList)
                    {
                        string a = FormSupport.CodeDescriptionFormatter(nlist.Kode, nlist.Beskrivelse);
                        cbEez2.Items.Add(a);
                    }
                    if (cbEez2.Items.Count == 1)
                        cbEez2.SelectedIndex = 0;

                    if (!String.IsNullOrEmpty(nation))
                    {
                        cbEez2.SelectedIndex = list.FindIndex(x => x.Nation == nation)!;
                    }
                    else
                    {
                        int i = list.FindIndex(x => x.Farvand == farvand)!;
                        cbEez2.SelectedIndex = i;
                    }
                }

            }

        }
        #endregion
        #region lbDanskMelding_SelectedIndexChanged
        /// <summary>
        /// On a new message type, clears the info text and lists each distinct FiskeriType for that
        /// type once, so the user must pick the fishery again.
        /// </summary>
        private void lbDanskMelding_SelectedIndexChanged(object sender, EventArgs e)
        {
            HideBlocks();

            List<IGrouping<string, DanskMelding>> s = DanskMeldingList.Where(x => x.MeldingsType == lbDanskMelding.Text).GroupBy(y => y.FiskeriType).ToList();

            txInfo.Clear();
            lbDanskFiskeri.Items.Clear();

            foreach (IGrouping<string, DanskMelding> item in s)
            {
                lbDanskFiskeri.Items.Add(item.Key.ToString());
            }
        }
        #endregion
        #region lbDanskFiskeri_SelectedIndexChanged
        /// <summary>
        /// Builds the input layout for the chosen message and fishery pair from the DanskMelding
        /// rows, then links navigation between boxes.
        /// </summary>
        private void lbDanskFiskeri_SelectedIndexChanged(object sender, EventArgs e)
        {
            HideBlocks();

            bool firstpass;
            // Sortering sets both the on-screen order and the tab order of the boxes.
            List<DanskMelding> p = DanskMeldingList.Where(x => x.MeldingsType == lbDanskMelding.Text).Where(y => y.FiskeriType == lbDanskFiskeri.Text)
               .OrderBy(z => z.Sortering).ToList();

            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

            // When a saved message is loaded and a layout exists, both selectors are locked so the
            // layout cannot change under the loaded data.
            if (loadSaved && p.Count > 0)
            {
                lbDanskMelding.Enabled = false;
                lbDanskFiskeri.Enabled = false;
            }

            txInfo.Clear();

            pnlInfo.Visible = false;
            gbHailList.Clear();

            // Layout starts in the first column at top 12; tab indices start at 3 and rise by one
            // per box.
            int gbLeft = gbLeftStart;
            int accumulatedTop = 12;

            int tab = 3;

            // Highlight colour for boxes whose Krav is "J".
            Color col = Color.FromArgb(255, 224, 192);

            if (p != null)
            {
                foreach (DanskMelding d in p)
                {
                    FormSupport.Dp(d.Krav.ToString());
                    gbHail g = new();

                    g.Box = d.Box;
                    g.gbName = GetGroupboxName(d.Box);
                    g.Location = new Point(gbLeft, accumulatedTop);
                    g.Krav = d.Krav.ToString();
                    g.Sortering = d.Sortering;
                    g.Info = d.Info.ToString();
                    g.TidsKrav = d.TidsKrav.ToString();
                    g.TidsKravsBox = d.TidsKravsBox.ToString();
                    g.KodeMelding = d.KodeMelding;
                    g.KodeFiskeri = d.KodeFiskeri;
                    g.XmlTagName = d.XmlTagName;
                    g.BoxOverskrift = d.BoxOverskrift;
                    gbHailList.Add(g);
                    Debug.WriteLine(d.Box.ToString());
                    // The group box is found by name among the form's controls; its height plus
                    // gbSpacer moves the next box down.
                    accumulatedTop += this.Controls[g.gbName].Height + gbSpacer;
                    this.Controls[g.gbName].Controls.OfType<Control>().ToList().ForEach(c => { c.Visible = true; });
                    // Krav is stored in the box's Tag, where other code can read it.
                    this.Controls[g.gbName].Tag = g.Krav;
                    this.Controls[g.gbName].TabIndex = tab;
                    this.Controls[g.gbName].Text = g.BoxOverskrift.ToString();

                    tab++;

                    // The colour is reset first so a box reused from an earlier layout does not
                    // keep an old highlight.
                    ReSetBackColor(this.Controls[g.gbName]);
                    if (g.Krav == "J")
                        SetBackColor(this.Controls[g.gbName], col);

                    // Boxes with Info text add a heading and that text to txInfo, which later
                    // decides whether pnlInfo is shown.
                    if (g.Info != "")
                    {
                        WriteHeader(this.Controls[g.gbName].Text);
                        WriteText(g.Info);
                    }

                    // After a box ends below 490, the next box starts at the top of the second
                    // column; the box that crossed the limit stays where it is.
                    if (accumulatedTop > 490)
                    {
                        gbLeft = gbLeftCol2;
                        accumulatedTop = 12;
                    }


                }

            }
            // Locations are applied in a second pass, and only the first box's first child
            // receives focus.
            firstpass = true;

            foreach (var b in gbHailList)
            {
                this.Controls[b.gbName].Location = b.Location;
                this.Controls[b.gbName].Visible = true;

                if (firstpass)
                {
                    firstpass = false;
                    this.Controls[b.gbName].Controls[0].Focus();
                }
            }
            // The comment box takes the next free slot, which may be the top of the second column
            // after a wrap.
            gbKommentar.Location = new Point(gbLeft, accumulatedTop);
            gbKommentar.Visible = true;

            if (txInfo.Text != "")
                pnlInfo.Visible = true;
            else
                pnlInfo.Visible = false;

            // z is the 1-based position of item, so ElementAt(z) is the box after it; for example,
            // with three boxes and DATOTID second, z is 2 and the third box's first control
            // becomes its next control.
            int z = 0;
            foreach (var item in gbHailList)
            {
                z++;
                if (item.Box == "DATOTID" || item.Box == "LOSSEDATOTID" || item.Box == "POSITION") // Only work on controls that might need to be set as 'next control'
                {

                    if (z < gbHailList.Count)
                    {
                        if (item.Box == "DATOTID" || item.Box == "LOSSEDATOTID") // both date/times need to treated
                        {
                            // The first control of a DATOTID or LOSSEDATOTID box is taken to be a
                            // ucDateTime; ClearError resets its error state for the new layout.
                            ucDateTime tp = GetFirstControl(this.Controls[item.gbName]) as ucDateTime;
                            tp.NextControl = this.Controls[gbHailList.ElementAt(z).gbName].Controls[0];
                            tp.ClearError();
                        }
                        else
                        {
                            ucPosition tp = GetFirstControl(this.Controls[item.gbName]) as ucPosition;
                            tp.NextControl = this.Controls[gbHailList.ElementAt(z).gbName].Controls[0];
                        }

                    }
                    else
                    {
                        // When the date/time or position box is last in the list, focus moves on
                        // to btnSaveTransmit.
                        if (item.Box == "DATOTID" || item.Box == "LOSSEDATOTID") // the last date/time control moves on to the save button
                        {
                            ucDateTime ta = GetFirstControl(this.Controls[item.gbName]) as ucDateTime;
                            ta.NextControl = btnSaveTransmit;
                            ta.ClearError();
                        }
                        else
                        {
                            ucPosition tp = GetFirstControl(this.Controls[item.gbName]) as ucPosition;
                            tp.NextControl = btnSaveTransmit;
                        }
                    }

                }
            }

            // Runs only after all boxes are placed and linked.
            handleHail();

        }
        #endregion
        #region PopulateDateControl
        /// <summary>
        /// Date and time for the first event are read into ucDateTimeDatoTid by the helper.
        /// </summary>
        private void PopulateDateControl(XElement Rec)
        {
            LogbookXmlHelper.HandleEvent1DateTimeFromXml(ucDateTimeDatoTid, Rec);
        }
        #endregion
        #region PopulateDateControl2
        /// <summary>
        /// Second event date and time go into ucDateTimeDatoTid2.
        /// </summary>
        private void PopulateDateControl2(XElement Rec)
        {
            LogbookXmlHelper.HandleEvent2DateTimeFromXml(ucDateTimeDatoTid2, Rec);
        }
        #endregion
        #region PopulateCatchControl
        private void PopulateCatchControl(XElement Rec)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            // Takes the first FishingArea code and looks up its description in hailAreas; First
            // throws if the code is not listed there.
            string fishareaShort = Rec.Descendants(ns + "FishingArea").First().Value;
            string fishareaLong = hailAreas.Where(x => x.Kode == fishareaShort).Select(y => y.Beskrivelse).First()!;
            cbFangstOmråde.Text = FormSupport.CodeDescriptionFormatter(fishareaShort, fishareaLong);
        }
        #endregion
        #region PopulateMusselsControl
        private void PopulateMusselsControl(XElement Rec)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            // The first MusselAreas value is shown with its name from farvande.
            string musAreaShort = Rec.Descendants(ns + "MusselAreas").First().Value;
            string musAreaLong = farvande.Where(x => x.Kode == musAreaShort).Select(y => y.Navn).First();
            cbMuslingeOmråde.Text = FormSupport.CodeDescriptionFormatter(musAreaShort, musAreaLong);
        }
        #endregion
        #region PopulatePortControl
        private void PopulatePortControl(XElement Rec)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

            // Code and name both come from the record rather than a lookup list, combined by
            // CodeDescriptionFormatter2.
            cbHavn.Text = FormSupport.CodeDescriptionFormatter2(Rec.Descendants(ns + "HarbourCode").First().Value, Rec.Descendants(ns + "HarbourName").First().Value);
        }
        #endregion
        #region PopulateHailMessageType
        private void PopulateHailMessageType(XElement Rec)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

            // PRELIMINARY checks the preliminary button and FINAL the final one; any other value
            // leaves both buttons as they were.
            if (Rec.Descendants(ns + "NotificationType").First().Value == "PRELIMINARY")
            {
                rbMeldingForeløbig.Checked = true;
            }
            else 
            if (Rec.Descendants(ns + "NotificationType").First().Value == "FINAL")
            {
                rbMeldingEndelig.Checked = true;
            }
        }
        #endregion
        #region PopulateLosseDate
        private void PopulateLosseDate(XElement Rec)
        {
            // The unloading date uses the same event-2 helper as PopulateDateControl2, but targets
            // ucDateTimeLosse.
            LogbookXmlHelper.HandleEvent2DateTimeFromXml(ucDateTimeLosse, Rec);
        }
        #endregion
        #region PopulateLoadCheckBox
        private void PopulateLoadCheckBox(XElement Rec)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            // An Unloading value of "N" checks cbxLosning; any other value clears it.
            if (Rec.Descendants(ns + "Unloading").First().Value == "N")
                cbxLosning.Checked = true;
            else
                cbxLosning.Checked = false;

        }
        #endregion
        #region PopulateMusselFarm
        private void PopulateMusselFarm(XElement Rec)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

            // Selects the first farm item whose text starts with the MusselFarm code; with no
            // match the text is set to null.
            cbOpdrætsanlæg.Text = cbOpdrætsanlæg.Items.OfType<string>().Where(x => x.StartsWith(Rec.Descendants(ns + "MusselFarm").First().Value)).FirstOrDefault()!;

        }
        #endregion
        #region PopulateReasonEntry
        private void PopulateReasonEntry(XElement rec)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            // ReasonEntry is read only under HailMessage, and the combo receives the description
            // instead of the code.
            string code = rec.Descendants(ns + "HailMessage").Descendants(ns + "ReasonEntry").First().Value;
            string beskrivelse = reasonEntries.Where(i => i.Kode == code).First().Beskrivelse;
            cbReasonEntry.Text = beskrivelse;
        }
        #endregion

        private void PopulateBuyersControl(XElement Rec)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

            // Each buyer Detail is formatted as "number - name" so it can be found among the
            // checked list's item texts.
            List<string> thebuyersList = Rec.Descendants(ns + "BuyerCollection").Descendants(ns + "Detail")
                                .Select(x => x.Descendants(ns + "BuyerNumber").First().Value + " - " + x.Descendants(ns + "Name").First().Value).ToList();

            foreach (var item in thebuyersList)
            {
                // FindString does a case-insensitive prefix search and returns the first matching
                // index.
                clbOpkøber.SetItemChecked(clbOpkøber.FindString(item), true);
            }
        }

        private void PopulateMusselsMulti(XElement Rec)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

            string theAreaList = Rec.Descendants(ns + "MusselAreas").First().Value;

            // The areas are stored as one comma-separated value; for example, "A,B" checks the
            // items found for "A" and for "B".
            string[] listOfMusselsAreas = theAreaList.Split(',');

            foreach (string item in listOfMusselsAreas)
            {
                clbMuslingeOmråder.SetItemChecked(clbMuslingeOmråder.FindString(item), true);
            }
        }

        private void PopulateGearControl(XElement Rec)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

            // GearCategory is parsed as an unsigned integer and matched to Kategori, and the first
            // matching gear text is shown.
            uint gearcategory = Convert.ToUInt32(Rec.Descendants(ns + "GearCategory").First().Value);

            cbRedskab.Text = redskab.Where(i => i.Kategori == gearcategory).Select(j => j.Tekst).First();
        }
        #region PopulateUsageControl
        private void PopulateUsageControl(XElement Rec)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            // Both buttons are cleared first, then exactly one is checked: "HCN" gives
            // consumption, and any other value gives industry.
            rbAnvKonsum.Checked = false;
            rbAnvIndustri.Checked = false;

             
            if (Rec.Descendants(ns + "Usage").First().Value == "HCN")
                rbAnvKonsum.Checked = true;
            else
                rbAnvIndustri.Checked = true;

        }
        #endregion
        #region PopulatePositionControl
        private void PopulatePositionControl(XElement Rec)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

            // en-US culture makes "." the decimal separator whatever the machine's culture, so
            // "55.5" reads as 55.5.
            ucPosition1.LongitudeDecimalDegree = Convert.ToDecimal(Rec.Descendants(ns + "HailMessage").Descendants(ns + "Position").Descendants(ns + "Longitude").First().Value, new CultureInfo("en-US"));
            ucPosition1.LatitudeDecimalDegree = Convert.ToDecimal(Rec.Descendants(ns + "HailMessage").Descendants(ns + "Position").Descendants(ns + "Latitude").First().Value, new CultureInfo("en-US"));

        }
        #endregion

        private void PopulatePositionControl2(XElement Rec)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

            // Reads Position2 into ucPosition3 in the same way as the first position.
            ucPosition3.LongitudeDecimalDegree = Convert.ToDecimal(Rec.Descendants(ns + "HailMessage").Descendants(ns + "Position2").Descendants(ns + "Longitude").First().Value, new CultureInfo("en-US"));
            ucPosition3.LatitudeDecimalDegree = Convert.ToDecimal(Rec.Descendants(ns + "HailMessage").Descendants(ns + "Position2").Descendants(ns + "Latitude").First().Value, new CultureInfo("en-US"));
        }

        private void PopulateWaterAndEezControl(XElement Rec)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

            // The first CatchArea's area code is shown with its name from farvande; an unknown
            // code gets a null name.
            string areaCode = Rec.Descendants(ns + "HailMessage").Descendants(ns + "CatchArea").Descendants(ns + "CatchAreaName").First().Value;
            string areaName = farvande.Where(f => f.Kode == areaCode).Select(f1 => f1.Navn).FirstOrDefault()!;
            cbFarvand.Text = FormSupport.CodeDescriptionFormatter(areaCode, areaName);

            string areaNCode = Rec.Descendants(ns + "HailMessage").Descendants(ns + "CatchArea").Descendants(ns + "NationCode").First().Value;
            // The nation under the first CatchArea is looked up in eez and shown as code and
            // description in cbEez.
            EEZ theEEZs = eez.Where(i => i.Kode == areaNCode).FirstOrDefault()!;

            cbEez.Text = FormSupport.CodeDescriptionFormatter(theEEZs.Kode, theEEZs.Beskrivelse);
        }

        private void PopulateWaterAndEezControl2(XElement Rec)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

            // Same as PopulateWaterAndEezControl, but reads CatchArea2 into cbFarvand2 and cbEez2.
            string areaCode = Rec.Descendants(ns + "HailMessage").Descendants(ns + "CatchArea2").Descendants(ns + "CatchAreaName").First().Value;
            string areaName = farvande.Where(f => f.Kode == areaCode).Select(f1 => f1.Navn).FirstOrDefault()!;
            cbFarvand2.Text = FormSupport.CodeDescriptionFormatter(areaCode, areaName);

            string areaNCode = Rec.Descendants(ns + "HailMessage").Descendants(ns + "CatchArea2").Descendants(ns + "NationCode").First().Value;
            EEZ theEEZs = eez.Where(i => i.Kode == areaNCode).FirstOrDefault()!;

            cbEez2.Text = FormSupport.CodeDescriptionFormatter(theEEZs.Kode, theEEZs.Beskrivelse);
        }

        private void PopulateTargetSpeciesControl(XElement Rec)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";

            // Target species is optional, and when it is absent cbMålart2 keeps its current text.
            if (Rec.Descendants(ns + "TargetSpecies").Any())
            {

                string artenFAOkode = Rec.Descendants(ns + "TargetSpecies").First().Value;
                // The FAO code is matched in mineArtList to find the species name shown beside it.
                string artenNavn = mineArtList.Where(i => i.FAOKode == artenFAOkode).Select(j => j.ArtsNavn).FirstOrDefault()!;
                cbMålart2.Text = FormSupport.CodeDescriptionFormatter(artenFAOkode, artenNavn);
            }


        }

    }
}
#endregion
