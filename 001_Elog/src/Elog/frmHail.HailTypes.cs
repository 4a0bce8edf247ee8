#region version
// tilføj comboboks elementer til visning af farvande i stedet for farvandskode.
using System.Xml.Linq;

using static Elog.FormSupport;
using static Elog.HelpSupport;

using Elog.Classes;
#endregion
namespace Elog
{
    public partial class frmHail : Form
    {
        /// <summary>
        /// Switches the form into Danish hail mode and fills lbDanskMelding with one entry per
        /// distinct MeldingsType. Rows are sorted by SorteringMT before grouping, and GroupBy keeps
        /// the order in which each key first appears, so the list follows the lowest SorteringMT of
        /// each type. When loadSaved is set, the saved record's codes are read from Rec and turned
        /// back into display texts for preselection. Both First() calls throw if Rec lacks the
        /// element.
        /// </summary>
        private void GoForDanishHail()
        {
            AktivMeldingsType = "DNK";
            HidePanels();
            LoadPort("");
            lbDanskMelding.Items.Clear();
            lbDanskFiskeri.Items.Clear();
            var dm = DanskMeldingList.OrderBy(y => y.SorteringMT).GroupBy(x => x.MeldingsType).ToList();
            foreach (var pair in dm)
            {
                lbDanskMelding.Items.Add(pair.Key.ToString());
            }

            pnlDansk.Visible = true;

            ShowSave();

            // Load old
            if (loadSaved)
            {
                XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
                var _HailMessageType = Rec.Descendants(ns + "HailMessageType").First().Value;
                // The raw saved code is kept in the danskMelding field, while the list box is
                // given the matching display text found below.
                danskMelding = _HailMessageType;
                var selmtmsg = DanskMeldingList.Where(m => m.KodeMelding == danskMelding)
                    .Select(s => s.MeldingsType).FirstOrDefault();
                // When no entry has this KodeMelding, selmtmsg is null and assigning null leaves
                // the list box with no selection.
                lbDanskMelding.SelectedItem = selmtmsg;

                var _FisheryType = Rec.Descendants(ns + "FisheryType").First().Value;
                var fiskeriTypeCode = _FisheryType;
                var selektpFiskeri = DanskMeldingList.Where(f => f.KodeFiskeri == fiskeriTypeCode)
                    .Select(fs => fs.FiskeriType).FirstOrDefault();
                // SelectedItem only takes effect if lbDanskFiskeri already holds that text; this
                // method clears that list and does not fill it.
                lbDanskFiskeri.SelectedItem = selektpFiskeri;
            }
        }

        /// <summary>
        /// Shared tail of the GoFor*Hail methods, which must set AktivMeldingsType, the header text
        /// and the image before calling it. It fills lbRfmoMelding for the current mode, shows the
        /// panel and the save buttons, and, when loading a saved record, restores the message type
        /// from its HailMessageType code.
        /// </summary>
        private void goForNatRfmoHail()
        {
            VisRfmoMeldingstyper(AktivMeldingsType);

            pnlRfmo.Visible = true;

            ShowSave();

            // Load old
            if (loadSaved)
            {
                XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
                var _HailMessageType = Rec.Descendants(ns + "HailMessageType").First().Value;
                var meldingsTypeCode = _HailMessageType;
                var selmtmsg = NatRfmoMeldingList.Where(n => n.KodeMelding == meldingsTypeCode).Select(i => i.MeldingsType).FirstOrDefault();
                // Setting Text on a list box selects the item whose text matches; the null check
                // leaves the selection untouched when the saved code is not in NatRfmoMeldingList.
                if (selmtmsg != null)
                    lbRfmoMelding.Text = selmtmsg.ToString();
            }
        }

        private void GoForNorwegianHail()
        {
            // Only the Norwegian path filters ports with "NOR"; the EU and other paths pass an
            // empty filter, and the NAFO and NEAFC paths do not call LoadPort at all.
            AktivMeldingsType = "NOR";
            HidePanels();
            LoadPort("NOR");
            lbRfmoHeader.Text = btnNorsk.Text;
            pbRfmo.Image = btnNorsk.Image;
            goForNatRfmoHail();
        }

        private void GoForNAFOHail()
        {
            AktivMeldingsType = "NAFO";
            HidePanels();
            lbRfmoHeader.Text = btnNafo.Text;
            pbRfmo.Image = btnNafo.Image;
            goForNatRfmoHail();
        }

        private void GoForNeafcHail()
        {
            AktivMeldingsType = "NEAFC";
            HidePanels();
            lbRfmoHeader.Text = btnNeafc.Text;
            pbRfmo.Image = btnNeafc.Image;
            goForNatRfmoHail();
        }

        private void GoForEuHail()
        {
            AktivMeldingsType = "EU";
            HidePanels();
            LoadPort("");
            lbRfmoHeader.Text = btnEuFarvandsskifte.Text;
            pbRfmo.Image = btnEuFarvandsskifte.Image;
            goForNatRfmoHail();
        }

        /// <summary>
        /// Resolves the mode from the list rather than from a constant: the first entry whose
        /// ForwardNation matches supplies NatRfmo. At least one entry must match, otherwise nat is
        /// null and the next line throws.
        /// </summary>
        private void GoForOtherHail(string forwardNation)
        {
            var nat = NatRfmoMeldingList.Where(n => n.ForwardNation == forwardNation).FirstOrDefault();
            AktivMeldingsType = nat.NatRfmo;
            HidePanels();
            LoadPort("");
            lbRfmoHeader.Text = btnAndre.Text;
            pbRfmo.Image = btnAndre.Image;
            goForNatRfmoHail();
        }

        /// <summary>
        /// Click counterpart of GoForNorwegianHail; it also hides the extra RFMO selector and
        /// empties the message list before refilling it, and never restores a saved record.
        /// </summary>
        private void btnNorsk_Click(object sender, EventArgs e)
        {
            AktivMeldingsType = "NOR";
            HidePanels();
            LoadPort("NOR");

            SkjulRfmoValg();
            lbRfmoMelding.Items.Clear();

            // Title
            lbRfmoHeader.Text = btnNorsk.Text;
            pbRfmo.Image = btnNorsk.Image;
            VisRfmoMeldingstyper(AktivMeldingsType);
            pnlRfmo.Visible = true;

            ShowSave();
        }

        /// <summary>
        /// Fills lbRfmoMelding with the distinct message types for one mode. LINQ's OrderBy is
        /// stable, so the second sort leaves rows ordered by SorteringMT with ties kept in
        /// MeldingsType order. Example: B(1), A(1), C(0) becomes C, A, B. Grouping then yields one
        /// list entry per type in that order.
        /// </summary>
        private void VisRfmoMeldingstyper(string NatRfmo)
        {
            var NN = NatRfmoMeldingList.Where(x => x.NatRfmo == NatRfmo).OrderBy(y => y.MeldingsType).OrderBy(z => z.SorteringMT).ToList();
            var MT = NN.GroupBy(x => x.MeldingsType).ToList();
            lbRfmoMelding.Items.Clear();
            foreach (var m in MT)
            {
                lbRfmoMelding.Items.Add(m.Key.ToString());
            }
        }

        /// <summary>
        /// Makes the save, save-and-transmit and back buttons visible and resets the form to
        /// SizeNormal.
        /// </summary>
        private void ShowSave()
        {
            btnSaveTransmit.Visible = true;
            btnSave.Visible = true;
            btnBack.Visible = true;

            var oldSize = Size;
            this.Size = this.SizeNormal;
            // Recentering only happens when the size really changed, so repeated calls do not move
            // a form that is already at normal size.
            if (oldSize != this.SizeNormal)
                CenterToParent(); ;
        }

        private void btnNeafc_Click(object sender, EventArgs e)
        {
            AktivMeldingsType = "NEAFC";
            HidePanels();
            LoadPort("");

            SkjulRfmoValg();
            lbRfmoMelding.Items.Clear();

            // Title
            lbRfmoHeader.Text = btnNeafc.Text;
            pbRfmo.Image = btnNeafc.Image;
            VisRfmoMeldingstyper(AktivMeldingsType);
            pnlRfmo.Visible = true;

            ShowSave();
        }

        private void btnNafo_Click(object sender, EventArgs e)
        {
            AktivMeldingsType = "NAFO";
            HidePanels();
            LoadPort("");

            SkjulRfmoValg();
            lbRfmoMelding.Items.Clear();

            // Title
            lbRfmoHeader.Text = btnNafo.Text;
            pbRfmo.Image = btnNafo.Image;
            VisRfmoMeldingstyper(AktivMeldingsType);
            pnlRfmo.Visible = true;

            ShowSave();
        }

        private void btnEuFarvandsskifte_Click(object sender, EventArgs e)
        {
            AktivMeldingsType = "EU";
            HidePanels();
            LoadPort("");

            // Unlike the Norwegian, NEAFC and NAFO handlers, this one leaves the RFMO selector
            // visibility as it was.
            lbRfmoMelding.Items.Clear();

            // Title
            lbRfmoHeader.Text = btnEuFarvandsskifte.Text;
            pbRfmo.Image = btnEuFarvandsskifte.Image;
            VisRfmoMeldingstyper(AktivMeldingsType);
            pnlRfmo.Visible = true;

            ShowSave();
        }

        /// <summary>
        /// Control-number mode reuses the RFMO panel but hides the message-type and RFMO selectors,
        /// then places its own group boxes by hand.
        /// </summary>
        private void btnKontrolNummer_Click(object sender, EventArgs e)
        {
            AktivMeldingsType = "DNKKTR";
            HidePanels();
            lbRfmoMelding.Items.Clear();

            // Title
            lbRfmoHeader.Text = btnKontrolNummer.Text;
            pbRfmo.Image = btnKontrolNummer.Image;

            // These labels, pictures and lists are hidden so only the control-number and comment
            // boxes show on the panel.
            lbVælgMeldingsType.Visible = false;
            lbRfmoMelding.Visible = false;
            pictureBox5.Visible = false;
            lbNatRfmo.Visible = false;
            label13.Visible = false;
            pictureBox6.Visible = false;

            pnlRfmo.Visible = true;
            ShowSave();

            // Manual layout starts at x 330, y 12, and each placed box moves t down by its height
            // plus gbSpacer.
            int l = 330, t = 12, Tabby = 3;
            var c2445g = Color.FromArgb(255, 224, 192);

            // Visible
            {
                var withBlock = gbKontrolNummer;
                withBlock.Location = new Point(l, t);
                withBlock.Visible = true;
                withBlock.TabIndex = Tabby;
                Tabby += 1;
                // Example: with a box height of 60 and gbSpacer of 6, gbKommentar lands at (330,
                // 78).
                t += withBlock.Height + gbSpacer;
            }

            gbKommentar.Location = new Point(l, t);
            gbKommentar.Visible = true;

            SetBackColor(gbKontrolNummer, c2445g);
            SetBackColor(gbKommentar, c2445g);

            // Controls[0] must exist, so gbKontrolNummer needs at least one child control.
            gbKontrolNummer.Controls[0].Focus();
        }

        /// <summary>
        /// Shows the RFMO selector and leaves the message list empty. AktivMeldingsType is not
        /// changed here, so message types stay unloaded until a choice is made elsewhere.
        /// </summary>
        private void btnAndre_Click(object sender, EventArgs e)
        {
            VisRfmoValg();

            HidePanels();
            LoadPort("");
            lbRfmoMelding.Items.Clear();

            // Title
            lbRfmoHeader.Text = btnAndre.Text;
            pbRfmo.Image = btnAndre.Image;
            pnlRfmo.Visible = true;
            ShowSave();
        }

        private void VisRfmoValg()
        {
            label13.Visible = true;
            pictureBox6.Visible = true;
            lbNatRfmo.Visible = true;
        }

        private void SkjulRfmoValg()
        {
            label13.Visible = false;
            pictureBox6.Visible = false;
            lbNatRfmo.Visible = false;
        }

        /// <summary>
        /// Returns to the choice buttons by hiding panels, blocks and the two save buttons.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            HidePanels();
            HideBlocks();
            pnlButtons.Visible = true;

            btnSaveTransmit.Visible = false;
            btnSave.Visible = false;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            FormClose();
        }

        private void FormClose()
        {
            Close();
        }

        private void UserControlF1Clicked(object sender, EventArgs e)
        {
            LoadHelp("18. Melding");
        }

        /// <summary>
        /// Escape inside a user control acts like Back, while Escape handled by KeyUp closes the
        /// whole form.
        /// </summary>
        private void EscapeFromUserControl(object sender, EventArgs e)
        {
            btnBack_Click(sender, e);
        }

        /// <summary>
        /// F2 handler for the first position control. It returns early if a PopupPosition window is
        /// already open, per the tuple's Item2. Otherwise it opens the popup modally from the
        /// current time and copies the chosen time and coordinates into the form's fields. The
        /// position is only applied when _Latitude is not 999.
        /// </summary>
        private void ShowGPSListPopup(object sender, EventArgs e)
        {
            {
                var withBlock = sender as ucPosition;

                Dp("Du har trykker på F2");

                if (WindowIsOpen("PopupPosition").Item2)
                {
                    return;
                }

                DateTime fromDateTime = DateTime.Now;

                using (var withBlock1 = new PopupPosition(fromDateTime, DateTime.MinValue, 10))
                {
                    withBlock1.ShowDialog();

                    _SelectedDateTime = withBlock1.SelectedDateTime;
                    _Latitude = withBlock1.SelectedLatitude;
                    _Longitude = withBlock1.SelectedLongitude;
                }

                if (_Latitude != 999)
                {
                    ucPosition1.DecimalPosition(_Latitude, _Longitude);
                    // Calls the lost-focus handler directly so the water list is rebuilt from the
                    // new position's ICES code at once.
                    ucPositionLostFocus(sender, e);
                }
            }
        }

        /// <summary>
        /// Same flow as ShowGPSListPopup, but it writes to ucPosition3 and refreshes the second
        /// water list.
        /// </summary>
        private void ShowGPSListPopup2(object sender, EventArgs e)
        {
            {
                var withBlock = sender as ucPosition;

                Dp("Du har trykker på F2");

                if (WindowIsOpen("PopupPosition").Item2)
                {
                    return;
                }

                DateTime fromDateTime = DateTime.Now;

                using (var withBlock1 = new PopupPosition(fromDateTime, DateTime.MinValue, 10))
                {
                    withBlock1.ShowDialog();

                    _SelectedDateTime = withBlock1.SelectedDateTime;
                    _Latitude = withBlock1.SelectedLatitude;
                    _Longitude = withBlock1.SelectedLongitude;
                }

                if (_Latitude != 999)
                {
                    ucPosition3.DecimalPosition(_Latitude, _Longitude);
                    ucPositionLostFocus2(sender, e);
                }
            }
        }

        /// <summary>
        /// Rebuilds cbFarvand from the ICES code of ucPosition1. It only runs when the code is
        /// non-empty and the water or catch-area box is visible. A specific code is joined from
        /// AllWaterIces to AllAreas (Farvand = Kode) and sorted by Sortering. DistinctBy keeps the
        /// first, lowest-sorted row per Kode. The code "99A9" lists every entry of farvande
        /// instead.
        /// </summary>
        private void ucPositionLostFocus(object sender, System.EventArgs e)
        {
            if (ucPosition1.GetIces != "")
            {
                if (gbFarvand.Visible | gbFangstOmråde.Visible)
                {
                    cbFarvand.Items.Clear();
                    cbFarvand.Text = "";

                    if (ucPosition1.GetIces != "99A9")
                    {
                        List<FarvandICES> FVI = new List<FarvandICES>();
                        FVI = AllWaterIces.Where(x => x.IcesKode == ucPosition1.GetIces).ToList();

                        var FRV = FVI.Join(AllAreas, fvi => fvi.Farvand, fv => fv.Kode, (fvi, fv) => new
                        {
                            fvi.Id,
                            fv.Kode,
                            fv.Navn,
                            fv.Type,
                            fv.Sortering
                        }).OrderBy(x => x.Sortering).DistinctBy(x => x.Kode).ToList();

                        if (FRV != null)
                        {
                            foreach (var t in FRV)
                            {
                                cbFarvand.Items.Add(CodeDescriptionFormatter(t.Kode, t.Navn));
                            }
                        }
                    }
                    else
                    {
                        // Se alle 
                        if (farvande != null)
                        {
                            foreach (var f in farvande)
                            {
                                cbFarvand.Items.Add(CodeDescriptionFormatter(f.Kode, f.Navn));
                            }
                        }
                    }

                    // 20251106
                    if (cbFarvand.Items.Count > 0)
                    {
                        // Selecting index 0 after the clear changes the index from -1, so
                        // cbFarvand_SelectedIndexChanged fires and the nation combo is updated.
                        cbFarvand.SelectedIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Counterpart for ucPosition3 and cbFarvand2, gated only on gbFarvand2 being visible. This
        /// join has no DistinctBy, so an area linked by several ICES rows appears once per row.
        /// </summary>
        private void ucPositionLostFocus2(object sender, System.EventArgs e)
        {
            if (ucPosition3.GetIces != "")
            {
                if (gbFarvand2.Visible)
                {
                    cbFarvand2.Items.Clear();
                    cbFarvand2.Text = "";

                    if (ucPosition3.GetIces != "99A9")
                    {
                        List<FarvandICES> FVI = new List<FarvandICES>();
                        FVI = AllWaterIces.Where(x => x.IcesKode == ucPosition3.GetIces).ToList();

                        var FRV = FVI.Join(AllAreas, fvdices => fvdices.Farvand, fvd => fvd.Kode, (fvdices, fvd) => new
                        {
                            fvd
                        }).OrderBy(a => a.fvd.Sortering).Select(a => new
                        {
                            a.fvd.Id,
                            a.fvd.Kode,
                            a.fvd.Navn,
                            a.fvd.Type,
                            a.fvd.Sortering
                        })
                    .ToList();

                        if (FRV != null)
                        {
                            foreach (var t in FRV)
                            {
                                cbFarvand2.Items.Add(CodeDescriptionFormatter(t.Kode, t.Navn));
                            }


                            // 20251106
                            if (cbFarvand2.Items.Count > 0)
                            {
                                // Here the first item is only preselected in the specific-code
                                // branch; the "99A9" branch fills the list without selecting.
                                cbFarvand2.SelectedIndex = 0;
                            }

                        }
                    }
                    else
                    {
                        // Se alle 
                        if (farvande != null)
                        {
                            foreach (var f in farvande)
                            {
                                cbFarvand2.Items.Add(CodeDescriptionFormatter(f.Kode, f.Navn));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Owner-draw handler for the combo boxes. It fills the item with txFocusColor when
        /// selected, otherwise RemembertxBackColor, then draws the item text in WindowText at the
        /// top-left of its bounds.
        /// </summary>
        private void ComboBoxDrawItem(object sender, DrawItemEventArgs e)
        {
            // Index is -1 when there is no item to draw, so nothing is painted then.
            if (e.Index > -1)
            {
                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

                {
                    var withBlock = (ComboBox)sender;

                    if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                    {
                        e.Graphics.FillRectangle(new SolidBrush(txFocusColor), e.Bounds);
                    }
                    else
                    {
                        e.Graphics.FillRectangle(new SolidBrush(RemembertxBackColor), e.Bounds);
                    }


                    e.Graphics.DrawString(withBlock.Items[e.Index].ToString(), e.Font, new SolidBrush(System.Drawing.SystemColors.WindowText), new Point(e.Bounds.X, e.Bounds.Y));
                }
            }
        }

        /// <summary>
        /// Central key handler: errors are cleared on every key first. Escape closes the form, F10
        /// saves, F1 opens help, and Return moves focus.
        /// </summary>
        private void KeyUp(object sender, KeyEventArgs e)
        {
            var DKey = e.KeyCode;
            var oCtrl = sender as Control;
            var parent = oCtrl.Parent;

            // 20250718 Ryd Errors ved hhv. Tab/Enter
            ClearError(this, rbMeldingEndelig, toolTip1);

            switch (DKey)
            {
                case Keys.Escape:
                    {
                        e.Handled = true;
                        Close();
                        break;
                    }

                case Keys.F10:
                    {
                        e.Handled = true;
                        btnSave_Click(this, e);
                        break;
                    }

                case Keys.F1:
                    {
                        e.Handled = true;
                        UserControlF1Clicked(sender, e);
                        break;
                    }

                case Keys.Return:
                    {
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        // sender must be a Control with a parent; the parent's Name is compared
                        // against the last group box in gbHailList.
                        var curGb = oCtrl.Parent.Name.ToString();

                        if (gbHailList.Count > 0)
                        {
                            if (GetGroupboxName(gbHailList[^1].Box) == curGb)
                            {
                                // "Last" means last in the parent's Controls collection, not last
                                // in tab order. Reaching it in the final group box sends focus to
                                // btnSaveTransmit instead of wrapping.
                                if (oCtrl == parent.Controls[parent.Controls.Count - 1])
                                    btnSaveTransmit.Focus();
                                else
                                    SelectNextControl((Control)sender, true, true, true, true);
                            }
                            else
                                SelectNextControl((Control)sender, true, true, true, true);
                        }
                        else
                        {
                            // With no hail group boxes, which is the case in control-number mode,
                            // Return in gbKontrolNummer jumps straight to the comment field.
                            if (curGb == "gbKontrolNummer")
                                txComment.Focus();
                            else
                                SelectNextControl((Control)sender, true, true, true, true);

                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// GPS button, Auto position
        /// </summary>
        private void ucPositionSet2AutoPos(object sender, EventArgs e)
        {
            // Both auto-position handlers share the date-time control ucDateTimeDatoTid and differ
            // only in the target position control.
            gps.AutoPos(ucDateTimeDatoTid, ucPosition1, false);
        }

        private void ucPositionSet2AutoPos2(object sender, EventArgs e)
        {
            gps.AutoPos(ucDateTimeDatoTid, ucPosition3, false);
        }

        /// <summary>
        /// Accepts digits and control characters such as Backspace. Any other key is swallowed by
        /// blanking KeyChar and marking the event handled.
        /// </summary>
        private void tx_NumeriskKeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.KeyChar = (char)0;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Returns the ISO3Code of the first port with this LoCode, or an empty string when none
        /// matches.
        /// </summary>
        private string GetPortNation(string LoCode)
        {
            var cNation = "";
            var qHavn = havn.Where(x => x.LoCode == LoCode).FirstOrDefault();
            if (qHavn != null)
            {
                cNation = qHavn.ISO3Code;
            }
            return cNation;
        }

        /// <summary>
        /// Fires both on user choice and on the programmatic preselection in ucPositionLostFocus.
        /// </summary>
        private void cbFarvand_SelectedIndexChanged(object sender, EventArgs e)
        {
            OpdaterNationsCombo();
        }

        private void cbFarvand2_SelectedIndexChanged(object sender, EventArgs e)
        {
            OpdaterNationsCombo2();
        }
    }
}
