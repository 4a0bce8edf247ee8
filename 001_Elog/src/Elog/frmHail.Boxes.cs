/*
 * Validates and serialises the group boxes of a hail message form. Each group box's Tag holds its
 * requirement flag: "N" makes the Er…OK checks pass outright, and any other value makes them
 * inspect the box's controls. Choosing an entry in lbNatRfmo sets AktivMeldingsType and lists its
 * message types. Choosing a type in lbRfmoMelding builds gbHailList from NatRfmoMeldingList, lays
 * out and flags the matching group boxes, and chains their input focus. handleBoxes then walks
 * gbHailList and writes each box into the XML in Rec, appending elements for a new message or
 * overwriting existing ones when loadSaved is set, and the save buttons hand off to a per-type
 * SaveXml routine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Elog.Classes;
using Elog.Utils;
using ElogSupport;
using Newtonsoft.Json;
using static Elog.FormSupport;
using System.Text;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Elog
{
    public partial class frmHail : Form
    {
        /// <summary>
        /// Passes when the box is optional; otherwise the control number text must be non-empty.
        /// Whitespace alone counts as filled, because the text is not trimmed.
        /// </summary>
        private bool ErKontrolNummerOK()
        {
            var OK = false;
            // Tag is only set to the requirement flag in lbRfmoMelding_SelectedIndexChanged, so
            // these checks rely on that having run for the box first.
            if (gbKontrolNummer.Tag.ToString() == "N") { OK = true; }
            else
            {
                OK = txKontrolNummer.Text != "";
            }
            return OK;
        }

        /// <summary>
        /// Passes when the box is optional; otherwise the gear combo must show some text, whether
        /// picked from the list or typed.
        /// </summary>
        private bool ErRedskabOK()
        {
            var OK = false;
            if (gbRedskab.Tag.ToString() == "N") { OK = true; }
            else
            {
                OK = cbRedskab.Text != "";
            }
            return OK;
        }

        /// <summary>
        /// Passes when the box is optional; otherwise ucPosition1 decides whether its entered
        /// position is valid.
        /// </summary>
        private bool ErPositionOK()
        {
            var OK = false;
            if (gbPosition.Tag.ToString() == "N") { OK = true; }
            else
            {
                OK = ucPosition1.HasValidPosition();
            }
            return OK;
        }

        /// <summary>
        /// Second position box, checked the same way as ErPositionOK but against gbPosition2 and
        /// ucPosition3.
        /// </summary>
        private bool ErPositionOK2()
        {
            var OK = false;
            if (gbPosition2.Tag.ToString() == "N") { OK = true; }
            else
            {
                OK = ucPosition3.HasValidPosition();
            }
            return OK;
        }

        /// <summary>
        /// Passes when the box is optional; otherwise an actual list item must be selected, because
        /// text typed into the combo leaves SelectedIndex at -1.
        /// </summary>
        private bool ErMålartsGruppeOK()
        {
            var OK = false;
            if (gbMålartsGruppe.Tag.ToString() == "N") { OK = true; }
            else
            {
                OK = (cbMålartsGruppe.SelectedIndex > -1);
            }
            return OK;
        }

        /// <summary>
        /// Passes when the box is optional; otherwise either the waters combo or the EEZ combo may
        /// supply the value, so one of the two is enough.
        /// </summary>
        private bool ErFarvandOK()
        {
            bool OK = false;
            if (gbFarvand.Tag.ToString() == "N") { OK = true; }
            else
            {
                OK = cbFarvand.Text != "" || cbEez.Text != "";
            }
            return OK;
        }

        /// <summary>
        /// Same rule as ErFarvandOK, applied to the second waters/EEZ pair.
        /// </summary>
        private bool ErFarvandOK2()
        {
            bool OK = false;
            if (gbFarvand2.Tag.ToString() == "N") { OK = true; }
            else
            {

                OK = cbFarvand2.Text != "" || cbEez2.Text != "";
            }
            return OK;
        }

        /// <summary>
        /// Passes when the box is optional; otherwise cbMålart2 must show non-empty text.
        /// </summary>
        private bool ErMålart2OK()
        {
            bool OK = false;
            if (gbMålart2.Tag.ToString() == "N") { OK = true; }
            else
            {
                OK = cbMålart2.Text != "";
            }
            return OK;
        }

        /// <summary>
        /// Passes when the box is optional; otherwise the landing place must have at least one
        /// non-blank character after trimming.
        /// </summary>
        private bool ErLandingsPladsOK()
        {
            if (gbLandingsplads.Tag.ToString() == "N") return true;
            return txLandingsPlads.Text.Trim().Length > 0;
        }

        /// <summary>
        /// Passes when the box is optional. Otherwise it checks only the grid rows whose first cell
        /// is a checked boolean. In those rows every editable cell in columns 1 to 3 must be
        /// non-zero, and landed kg and pieces may not exceed the original kg and pieces. The first
        /// failing row or cell ends the method with false.
        /// </summary>
        private bool ErLandedeArterOK()
        {
            if (gbLandedeArter.Tag.ToString() == "N") return true;
            foreach (DataGridViewRow row in dgvLandedeArter.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    // The selection test is repeated for each cell, so an unticked row or a row
                    // with a non-boolean first cell is skipped entirely.
                    if (row.Cells[0].Value is bool && (bool)row.Cells[0].Value)
                    {
                        if (cell.ColumnIndex > 0 && !(cell.ColumnIndex > 3))
                        {
                            // A null value or a non-empty string goes on to the zero test, while
                            // an empty string is let through. A blank editable cell therefore
                            // fails only when its value is null.
                            if (cell.Value == null || !string.IsNullOrEmpty(cell.Value.ToString()))
                            {
                                // Read-only cells are exempt. For example, an editable cell
                                // holding 0 or "0.0" makes the whole check fail.
                                if (!cell.ReadOnly && (cell.Value == null || Convert.ToDecimal(cell.Value) == 0)) return false;
                            }
                        }

                        // LanKg is compared without the read-only test, and Convert.ToDecimal
                        // turns a null value into 0. With OrgKg 100, a LanKg of 120 fails and a
                        // LanKg of 100 passes.
                        if (cell.OwningColumn.Name == "LanKg")
                        {
                            var lan = Convert.ToDecimal(cell.Value);
                            var org = Convert.ToDecimal(row.Cells["OrgKg"].Value);
                            if (lan > org) return false;
                        }

                        // The piece count is checked only when it is editable and non-empty, and
                        // the comparison uses integers. For example, OrgStk 50 and LanStk 51 fail.
                        if (!cell.ReadOnly && cell.OwningColumn.Name == "LanStk")
                        {
                            if (!string.IsNullOrEmpty(cell.Value.ToString()))
                            {
                                var lan = Convert.ToInt32(cell.Value);
                                var org = Convert.ToInt32(row.Cells["OrgStk"].Value);
                                if (lan > org) return false;
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Runs after a grid cell edit ends. For columns 2 and 3, a value that
        /// InputValidationUtilities rejects as a number is set back to null, so ErLandedeArterOK
        /// later sees a null cell rather than bad text.
        /// </summary>
        private void dgvLandedeArter_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            var columnIndex = e.ColumnIndex;
            var rowIndex = e.RowIndex;
            switch (columnIndex)
            {
                // The tick-box column needs no cleanup, and columns not listed here are left as
                // entered.
                case 0:
                    break;
                case 2:
                case 3:
                    if (InputValidationUtilities.CellHasInvalidNumberData(dgvLandedeArter.Rows[rowIndex].Cells[columnIndex].Value))
                    {
                        dgvLandedeArter.Rows[rowIndex].Cells[columnIndex].Value = null;
                    }
                    break;
            }
        }

        /// <summary>
        /// Passes when the box is optional; otherwise the control point combo must have non-blank
        /// text after trimming.
        /// </summary>
        private bool ErKontrolPunktOK()
        {
            if (gbKontrolPunkt.Tag.ToString() == "N") return true;
            return cbKontrolPunkt.Text.Trim().Length > 0;
        }

        /// <summary>
        /// Passes when the box is optional; otherwise the entry reason combo must have non-blank
        /// text after trimming.
        /// </summary>
        private bool ErIndsejlingsÅrsagOK()
        {
            if (gbReasonEntry.Tag.ToString() == "N") return true;
            return cbReasonEntry.Text.Trim().Length > 0;
        }

        private void cbHavn_SelectedIndexChanged(object sender, EventArgs e)
        {
            PreliminaryFinalUpdate();
        }

        /// <summary>
        /// Finds the selected port by the code taken from its combo text. A port whose ISO3Code is
        /// not "DNK" disables the preliminary option and forces a final message. A port with "DNK"
        /// only re-enables the option and leaves the current choice alone. An empty combo or an
        /// unknown code changes nothing.
        /// </summary>
        private void PreliminaryFinalUpdate()
        {
            if (cbHavn.Text.Trim() != "")
            {
                var PortCode = GetCodeFromCodeDescription2(cbHavn.Text);
                var h = havn.Where(x => x.LoCode == PortCode).FirstOrDefault();
                if (h != null)
                {
                    if (h.ISO3Code != "DNK")
                    {
                        rbMeldingForeløbig.Enabled = false;
                        rbMeldingEndelig.Checked = true;
                    }
                    else
                        rbMeldingForeløbig.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Stores the selected entry's text in AktivMeldingsType, which later drives the filter in
        /// lbRfmoMelding_SelectedIndexChanged and the dispatch in SaveXml. It then hides all boxes
        /// and clears the info text.
        /// </summary>
        private void lbNatRfmo_SelectedIndexChanged(object sender, EventArgs e)
        {
            AktivMeldingsType = lbNatRfmo.Text;

            HideBlocks();

            //Find aktuelle menuer i listen over samlet menu
            var tl = NatRfmoMeldingList
                .Where(x => x.NatRfmo == lbNatRfmo.Text)
                .GroupBy(y => y.MeldingsType).ToList();

            // The grouping by MeldingsType means each message type is listed once, however many
            // box entries it has.
            txInfo.Clear();
            lbRfmoMelding.Items.Clear();
            foreach (var o in tl)
            {
                lbRfmoMelding.Items.Add(o.Key);
            }
        }

        /// <summary>
        /// Rebuilds the form for the chosen message type. It collects that type's box entries in
        /// Sortering order, records them in gbHailList, and positions, flags and titles each group
        /// box. It then places the comment box after the last one, links the focus chain of the
        /// date and position controls, and finally calls handleHail.
        /// </summary>
        private void lbRfmoMelding_SelectedIndexChanged(object sender, EventArgs e)
        {
            HideBlocks();

            var tl = NatRfmoMeldingList.Where(x => x.NatRfmo == AktivMeldingsType).Where(y => y.MeldingsType == lbRfmoMelding.Text)
                .OrderBy(z => z.Sortering).ToList();

            txInfo.Clear();
            pnlInfo.Visible = false;

            // gbHailList is the shared list that handleBoxes walks later, so it must hold only the
            // boxes of the current message type.
            gbHailList.Clear();

            // Layout starts at row 12 in the first column. Boxes stack downwards, separated by
            // gbSpacer, and tab order starts at 3.
            var left = gbLeftStart;
            var top = 12;
            var k = 3;
            var clr = Color.FromArgb(255, 224, 192);

            // A saved message being reloaded cannot switch to another message type once its boxes
            // are shown.
            if (loadSaved && tl.Count > 0)
            {
                lbRfmoMelding.Enabled = false;
            }

            if (tl != null)
            {
                foreach (var nm in tl)
                {
                    Dp(nm.Box);
                    var _gbHail = new gbHail();
                    _gbHail.Box = nm.Box;
                    _gbHail.gbName = GetGroupboxName(nm.Box);
                    _gbHail.Location = new Point(left, top);
                    _gbHail.Krav = nm.Krav;
                    _gbHail.Sortering = nm.Sortering;
                    _gbHail.Info = nm.Info;
                    _gbHail.TidsKrav = nm.TidsKrav.ToString();
                    _gbHail.TidsKravsBox = nm.TidsKravsBox.ToString();
                    _gbHail.KodeMelding = nm.KodeMelding;
                    _gbHail.ForwardNation = nm.ForwardNation;
                    _gbHail.XmlTagName = nm.XmlTagName;
                    _gbHail.BoxOverskrift = nm.BoxOverskrift;

                    gbHailList.Add(_gbHail);
                    // Overwritten on every entry, so the form keeps the ForwardNation of the last
                    // entry in Sortering order.
                    ForwardNation = nm.ForwardNation;

                    // top becomes the start of the next box. With top at 12, a box 80 high and
                    // gbSpacer 6, the next box starts at 98.
                    top += Controls[_gbHail.gbName].Height + gbSpacer;
                    // Storing the requirement flag in Tag is what the Er…OK validators read, where
                    // "N" means optional.
                    Controls[_gbHail.gbName].Tag = _gbHail.Krav;
                    Controls[_gbHail.gbName].TabIndex = k;
                    k = k + 1;
                    ReSetBackColor(Controls[_gbHail.gbName]);
                    // Boxes whose flag is "J" get the orange background colour; every box is first
                    // reset so that colours from a previous type do not carry over.
                    if (_gbHail.Krav == "J") SetBackColor(Controls[_gbHail.gbName], clr);
                    if (_gbHail.Info != "")
                    {
                        WriteHeader(Controls[_gbHail.gbName].Text);
                        WriteText(_gbHail.Info);
                    }

                    // The column break is tested after the box is placed, so the box that crosses
                    // 490 stays in the current column and the next one starts at row 12 in the
                    // second column.
                    if (top > 490)
                    {
                        left = gbLeftCol2;
                        top = 12;
                    }
                }
            }

            // Locations are applied in a second pass over the finished list. Only the first
            // control of the first box receives focus.
            var placefocus = true;
            foreach (var _g in gbHailList)
            {
                Controls[_g.gbName].Location = _g.Location;
                Controls[_g.gbName].Visible = true;
                Controls[_g.gbName].Text = _g.BoxOverskrift;
                if (placefocus)
                {
                    placefocus = false;
                    Controls[_g.gbName].Controls[0].Focus();
                }
            }

            // The comment box takes the next free slot, which may be at the top of the second
            // column if the last box caused a column break.
            gbKommentar.Location = new Point(left, top);
            gbKommentar.Visible = true;
            if (txInfo.Text != "") pnlInfo.Visible = true;
            else pnlInfo.Visible = false;

            // sikrer ét Nextcontrol for felter med datotid eller position.
            int bgirad = 0;
            // bgirad is raised before the test, so inside the loop it is the index of the
            // following box. For three boxes, box one points to gbHailList[1], box two to
            // gbHailList[2], and the last box points to the save-and-send button.
            foreach (var _g in gbHailList)
            {
                bgirad++;
                if (_g.Box == "DATOTID" || _g.Box == "DATOTID2" || _g.Box == "LOSSEDATOTID" || _g.Box == "POSITION" || _g.Box == "POSITION2")
                {
                    if (bgirad < gbHailList.Count)
                    {
                        if (_g.Box == "DATOTID" || _g.Box == "DATOTID2" || _g.Box == "LOSSEDATOTID")
                        {
                            // Date boxes also have their value cleared when their next control is
                            // set.
                            var c20 = GetFirstControl(Controls[_g.gbName]) as ucDateTime;
                            c20.NextControl = Controls[gbHailList[bgirad].gbName].Controls[0];
                            c20.Clear();
                        }
                        else
                        {
                            var c20 = GetFirstControl(Controls[_g.gbName]) as ucPosition;
                            c20.NextControl = Controls[gbHailList[bgirad].gbName].Controls[0];
                        }
                    }
                    else
                    {
                        if (_g.Box == "DATOTID" || _g.Box == "DATOTID2" || _g.Box == "LOSSEDATOTID")
                        {
                            var c20 = GetFirstControl(Controls[_g.gbName]) as ucDateTime;
                            c20.NextControl = btnSaveTransmit;
                            c20.Clear();
                        }
                        else
                        {
                            var c20 = GetFirstControl(Controls[_g.gbName]) as ucPosition;
                            c20.NextControl = btnSaveTransmit;
                        }
                    }
                }
            }

            handleHail();
        }

        /// <summary>
        /// Writes every box of gbHailList into Rec, within the namespace ln. Most cases append a
        /// new element under the first HailMessage when loadSaved is false, and overwrite the first
        /// existing element of that name when it is true. A reloaded message must therefore already
        /// contain those elements.
        /// </summary>
        private void handleBoxes()
        {
            XNamespace ln = "http://xml.elogbog.internal.jaltanix.dk";
            foreach (var _i in gbHailList)
            {
                switch (_i.Box)
                {
                    case "DATOTID":
                        workOnDATOTID(_i.XmlTagName);
                        break;
                    case "DATOTID2":
                        workOnDATOTID2(_i.XmlTagName);
                        break;
                    case "HAVN":
                        workOnHavn(_i.XmlTagName);
                        break;
                    case "LOSSEDATOTID":
                        // The unloading date is usable only while cbxLosning is unticked. While it
                        // is ticked, any element already written for this box is removed.
                        gbLosseDatoTid.Enabled = !cbxLosning.Checked;
                        if (!gbLosseDatoTid.Enabled)
                        {
                            Rec.Descendants(ln + _i.XmlTagName).Remove();
                        }
                        else
                        {
                            var dt = ucDateTimeLosse.CombinedDateTime().ToUniversalTime();
                            // A date left at DateTime.MinValue counts as not entered, so no
                            // element is written.
                            if (dt != DateTime.MinValue)
                            {
                                // The date is converted to UTC and written as year-month-day with
                                // a trailing "Z". Hour and minute are written without padding, so
                                // 07:05 becomes "7" and "5".
                                var dato_dt = dt.Date.ToString("yyyy-MM-dd") + "Z";
                                var tid_timer = dt.Hour.ToString();
                                var tid_min = dt.Minute.ToString();

                                if (!loadSaved)
                                {
                                    Rec.Descendants(ln + "HailMessage").First().Add(
                                        new XElement(ln + _i.XmlTagName,
                                            new XElement(ln + "Date", dato_dt),
                                            new XElement(ln + "Hour", tid_timer),
                                            new XElement(ln + "Minute", tid_min)
                                        )
                                    );
                                }
                                else
                                {

                                    // For a reloaded message, the date is read again and written
                                    // through SetEvent2DateTime instead of being appended. Here
                                    // the month and day are padded to two digits by hand.
                                    DateTime dtt = ucDateTimeLosse.CombinedDateTime().ToUniversalTime();
                                    if (dtt == DateTime.MinValue)
                                    {
                                        break;
                                    }

                                    string dato_dt2 = dtt.Year + "-" + dtt.Month.ToString("00") + "-" + dtt.Day.ToString("00") + "Z";
                                    string tid_timer2 = dtt.Hour.ToString();
                                    string tid_min2 = dtt.Minute.ToString();
                                    SetEvent2DateTime(Rec, dato_dt2, tid_timer2, tid_min2);
                                }
                            }
                        }
                        break;
                    // The flag is inverted relative to the tick box: ticked writes "N" and
                    // unticked writes "J". When ticked, the unloading date control is also
                    // cleared.
                    case "LOSNING":
                        gbLosseDatoTid.Enabled = !cbxLosning.Checked;
                        if (!gbLosseDatoTid.Enabled)
                        {
                            ucDateTimeLosse.Clear();
                        }//Sikre at data ikke sendes hvis checkbox er valgt. Ikke er så flot
                        if (cbxLosning.Checked)
                        {
                            if (!loadSaved)
                            {
                                Rec.Descendants(ln + "HailMessage").First().Add(new XElement(ln + _i.XmlTagName, "N"));

                            }
                            else Rec.Descendants(ln + _i.XmlTagName).First().Value = "N";
                        }
                        else
                        {
                            if (!loadSaved)
                            {
                                Rec.Descendants(ln + "HailMessage").First().Add(new XElement(ln + _i.XmlTagName, "J"));
                            }
                            else
                            {
                                Rec.Descendants(ln + _i.XmlTagName).First().Value = "J";
                            }
                        }
                        break;
                    // For a new message an empty string is written when neither option is ticked.
                    // For a reloaded one the existing value is then left unchanged.
                    case "MELDINGSTYPE":
                        var melding = "";
                        if (!loadSaved)
                        {
                            if (rbMeldingForeløbig.Checked) melding = "PRELIMINARY";
                            else if (rbMeldingEndelig.Checked) melding = "FINAL";
                            Rec.Descendants(ln + "HailMessage").First().Add(new XElement(ln + _i.XmlTagName, melding));
                        }
                        else
                        {
                            if (rbMeldingForeløbig.Checked)
                                Rec.Descendants(ln + "HailMessage").First().Descendants(ln + _i.XmlTagName).First().Value = "PRELIMINARY";
                            else if (rbMeldingEndelig.Checked)
                                Rec.Descendants(ln + "HailMessage").First().Descendants(ln + _i.XmlTagName).First().Value = "FINAL";
                        }
                        break;
                    // Only the code part of the selected combo text is stored.
                    case "OPDRÆTSANLÆG":
                        var opdrætsanlæg = GetCodeFromCodeDescription(cbOpdrætsanlæg.Text);
                        if (!loadSaved)
                        {
                            Rec.Descendants(ln + "HailMessage").First().Add(new XElement(ln + _i.XmlTagName, opdrætsanlæg));
                        }
                        else
                        {
                            Rec.Descendants(ln + "HailMessage").Descendants(ln + _i.XmlTagName).First().Value = opdrætsanlæg;
                        }
                        break;
                    case "MUSLINGOMRÅDE":
                        var musli = GetCodeFromCodeDescription(cbMuslingeOmråde.Text);
                        if (!loadSaved)
                        {
                            Rec.Descendants(ln + "HailMessage").First().Add(new XElement(ln + _i.XmlTagName, musli));
                        }
                        else
                        {
                            Rec.Descendants(ln + "HailMessage").Descendants(ln + _i.XmlTagName).First().Value = musli;
                        }
                        break;
                    // The codes of all ticked areas are joined with commas and the trailing comma
                    // is cut off. For example, codes c1 and c2 give "c1,c2", and no ticked areas
                    // give an empty string.
                    case "MUSLINGOMRÅDER":
                        var mzo = clbMuslingeOmråder.CheckedItems;
                        var value = new StringBuilder();
                        foreach (var mom in mzo)
                        {
                            if (_i.Box == "MUSLINGOMRÅDER")
                            {
                                var s = GetCodeFromCodeDescription(mom.ToString());
                                value.Append(s + ",");
                            }
                        }
                        var value1 = value.Length > 0 ? value.ToString().Substring(0, value.ToString().LastIndexOf(",")) : "";
                        if (!loadSaved)
                        {
                            Rec.Descendants(ln + "HailMessage")
                               .First().Add(new XElement(ln + _i.XmlTagName, value1));
                        }
                        else
                        {
                            Rec.Descendants(ln + _i.XmlTagName).First().Value = value1;
                        }
                        break;
                    case "FANGSTOMRÅDE":
                        if (!loadSaved)
                        {
                            var ss = GetCodeFromCodeDescription(cbFangstOmråde.Text);
                            Rec.Descendants(ln + "HailMessage").First().Add(new XElement(ln + _i.XmlTagName, ss));
                        }
                        else
                        {
                            Rec.Descendants(ln + "HailMessage")
                               .Descendants(ln + _i.XmlTagName)
                               .First()
                               .Value = GetCodeFromCodeDescription(cbFangstOmråde.Text);
                        }
                        break;

                    // Each ticked buyer becomes a Detail element with its code, the text after the
                    // first " - " as name, and the ISO3Code looked up in opkøber. If no buyer
                    // matches the code, the nation code is empty.
                    case "OPKØBER":
                        var valgteOpkøbere = clbOpkøber.CheckedItems;
                        if (!loadSaved)
                        {
                            Rec.Descendants(ln + "HailMessage").First().Add(new XElement(ln + _i.XmlTagName));
                            // For a new message the Details go under the first BuyerCollection
                            // element in Rec, not under the empty element appended just before.
                            var el = Rec.Descendants(ln + "BuyerCollection").First();
                            foreach (string o in valgteOpkøbere)
                            {
                                var code = GetCodeFromCodeDescription(o);
                                var name = o.Substring(o.IndexOf(" - ") + 3);
                                var nat = opkøber.Where(x => x.No == code).Select(x => x.ISO3Code).FirstOrDefault();
                                el.Add(new XElement(ln + "Detail",
                                new XElement(ln + "BuyerNumber", code),
                                new XElement(ln + "NationCode", nat),
                                new XElement(ln + "Name", name)));
                            }
                        }
                        else
                        {//Ekstra opløft af buyer til rettelsesmeldingerne
                            // For a reloaded message all existing Details under the box's element
                            // are removed first, so the ticked list replaces the old buyers
                            // instead of adding to them.
                            Rec.Descendants(ln + _i.XmlTagName).Descendants(ln + "Detail").Remove();
                            XElement el = null;
                            el = Rec.Descendants(ln + _i.XmlTagName).First();
                            foreach (string o in valgteOpkøbere)
                            {
                                var code = GetCodeFromCodeDescription(o);
                                var name = o.Substring(o.IndexOf(" - ") + 3);
                                var nat = opkøber.Where(x => x.No == code).Select(x => x.ISO3Code).FirstOrDefault();
                                el.Add(new XElement(ln + "Detail",
                                new XElement(ln + "BuyerNumber", code),
                                new XElement(ln + "NationCode", nat),
                                new XElement(ln + "Name", name))
                                );
                            }
                        }
                        break;
                    // Both modes remove any existing element and append a fresh one. The value is
                    // "HCN" or "IND", or empty when neither option is ticked.
                    case "ANVENDELSE":
                        var anv = "";
                        if (rbAnvKonsum.Checked) anv = "HCN";
                        else if (rbAnvIndustri.Checked) anv = "IND";

                        if (Rec.Descendants(ln + "HailMessage").Descendants(ln + _i.XmlTagName).Any()) Rec.Descendants(ln + "HailMessage").Descendants(ln + _i.XmlTagName).First().Remove();
                        Rec.Descendants(ln + "HailMessage").First().Add(new XElement(ln + _i.XmlTagName, anv));
                        break;
                    // Nothing is written to the XML for the control number box here.
                    case "KONTROLNUMMER":
                        break;
                    case "REDSKAB":
                        // First() requires the combo text to match a gear entry's Tekst exactly.
                        // The gear's Kategori is what gets written, not the text shown.
                        var kategori = redskab.Where(x => x.Tekst == cbRedskab.Text).
                            Select(y => y.Kategori).First();

                        if (!loadSaved)
                        {
                            Rec.Descendants(ln + "HailMessage").First().Add(new XElement(ln + _i.XmlTagName, kategori));
                        }
                        else
                        {//Ekstra opløft af redskab til rettelsesmeldingerne
                            Rec.Descendants(ln + _i.XmlTagName).First().Value = kategori.ToString();
                        }
                        break;
                    case "POSITION":
                        workOnPOSITION(_i.XmlTagName);
                        break;
                    case "POSITION2":
                        workOnPOSITION2(_i.XmlTagName);
                        break;

                    case "FARVANDEEZ":
                        workOnFARVANDEEZ(_i.XmlTagName);
                        break;
                    case "FARVANDEEZ2":
                        workOnFARVANDEEZ2(_i.XmlTagName);
                        break;
                    case "LANDEDEARTER":
                        workOnLandedeArter(_i.XmlTagName);
                        break;
                    case "LANDINGSPLADS":
                        if (!loadSaved) Rec.Descendants(ln + "HailMessage").First().Add(new XElement(ln + _i.XmlTagName, txLandingsPlads.Text.Trim()));
                        else Rec.Descendants(ln + "HailMessage").Descendants(ln + _i.XmlTagName).First().Value = txLandingsPlads.Text.Trim();
                        break;

                    case "KONTROLPUNKT":
                        if (!loadSaved) Rec.Descendants(ln + "HailMessage").First().Add(new XElement(ln + _i.XmlTagName, cbKontrolPunkt.Text));
                        else Rec.Descendants(ln + "HailMessage").Descendants(ln + _i.XmlTagName).First().Value = cbKontrolPunkt.Text;
                        break;

                    case "MÅLARTSGRUPPE":
                        workOnMÅLARTSGRUPPE(_i.XmlTagName);
                        break;
                    case "MÅLART2":
                        workOnMålart2(_i.XmlTagName);
                        break;

                    case "INDSEJLINGSÅRSAG":
                        // The reason's Kode is looked up from the combo text, and FirstOrDefault
                        // yields null when no description matches.
                        var r = reasonEntries.Where(x => x.Beskrivelse == cbReasonEntry.Text).Select(s => s.Kode).FirstOrDefault();
                        if (!loadSaved)
                        {
                            Rec.Descendants(ln + "HailMessage").First().Add(new XElement(ln + _i.XmlTagName, r));
                        }
                        else
                        {
                            Rec.Descendants(ln + _i.XmlTagName).First().Value = r;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Sends only after a successful save. The button is disabled before the start form's send
        /// is triggered, and the form is then closed.
        /// </summary>
        private void btnSaveTransmit_Click(object sender, EventArgs e)
        {
            if (SaveXml())
            {
                btnSaveTransmit.Enabled = false;
                (_frm as frmStart).DelegateClickbtnSend();
                FormClose();
            }
        }

        /// <summary>
        /// Saves without sending, and closes the form only when the save succeeds, so a failed
        /// check keeps the entered data on screen.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (SaveXml())
                Close();
        }

        /// <summary>
        /// Closes any visible error popup first, then saves with the routine that matches
        /// AktivMeldingsType. A type not listed here leaves ok false, so neither save button closes
        /// the form.
        /// </summary>
        private bool SaveXml()
        {
            var ok = false;
            if (poperror.Visible)
            {
                //avoid popup hint on switches and comboboxes
                poperror.ClearClose();
            }
            switch (AktivMeldingsType)
            {
                case "DNK":
                    ok = SaveXmlDNK();
                    break;
                case "NOR":
                    ok = SaveXmlNOR();
                    break;
                case "NEAFC":
                    ok = SaveXmlNEAFC();
                    break;
                case "NAFO":
                    ok = SaveXmlNAFO();
                    break;
                case "EU":
                    ok = SaveXMLEU();
                    break;
                case "DNKKTR":
                    ok = SaveXMLControlNo();
                    break;
            }
            return ok;
        }
    }
}
