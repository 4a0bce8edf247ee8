/*
 * Resets every input on the form to an empty or default state, then works out whether the
 * gbLosning group box can be edited from the on-board catches in the logbook XML. ClearBlocks sets
 * rbMeldingEndelig before it calls setCbxLosning, because setCbxLosning reads that radio button.
 * The Leave handler of ucPosition1 passes the event on to the shared position handler.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Elog.Classes;
using System.Xml.Linq;
using static Elog.Classes.LogbookXmlHelper;

namespace Elog
{
    public partial class frmHail : Form
    {
        private void ClearBlocks()
        {
            rbAnvIndustri.Checked = false;
            rbAnvKonsum.Checked = false;
            ucDateTimeDatoTid.Clear();

            cbFangstOmråde.SelectedIndex = -1; cbFangstOmråde.Text = "";
            cbHavn.SelectedIndex = -1; cbHavn.Text = "";
            txKontrolNummer.Text = "";
            // This must be set before setCbxLosning runs, because that method reads this radio
            // button.
            rbMeldingEndelig.Checked = true;

            setCbxLosning();

            ucDateTimeLosse.Clear();

            ucPosition1.Clear();

            cbRedskab.Text = "";
            cbOpdrætsanlæg.Text = "";

            clbMuslingeOmråder.ClearSelected();
            // ClearSelected only removes the highlight, so each item is unchecked here by index.
            for (int i = 0; i < clbMuslingeOmråder.Items.Count; i++) clbMuslingeOmråder.SetItemChecked(i, false);
            clbOpkøber.ClearSelected();
            for (int i = 0; i < clbOpkøber.Items.Count; i++) clbOpkøber.SetItemChecked(i, false);
            txComment.Text = "";
            cbFarvand.SelectedIndex = -1; cbFarvand.Text = ""; cbEez.Text = "";

            dgvLandedeArter.Rows.Clear();
            cbxNoLanding.Checked = false;
            txLandingsPlads.Text = "";

            cbKontrolPunkt.SelectedIndex = -1; cbKontrolPunkt.Text = "";
            cbMålart2.SelectedIndex = -1; cbMålart2.Text = "";
            cbMuslingeOmråde.SelectedIndex = -1; cbMuslingeOmråde.Text = "";
            cbReasonEntry.SelectedIndex = -1; cbReasonEntry.Text = "";
            ucDateTimeDatoTid2.Clear();
            ucPosition3.Clear();

            cbFarvand2.Text = "";
            cbEez2.Text = "";
        }

        private void setCbxLosning()
        {
            XNamespace bea = "http://xml.elogbog.internal.jaltanix.dk";
            var xd = LogbookXmlHelper.Connect(null);
            var od = LogbookXmlHelper.OnBoardCatches(xd, bea);

            // Suppose there are no on-board catches and rbMeldingEndelig is checked: the group is
            // locked and cbxLosning is forced on. With one or more catches, or with the other
            // message type, the group is editable and the box is cleared.
            if (od.Count == 0 && rbMeldingEndelig.Checked)
            {
                gbLosning.Enabled = false;
                cbxLosning.Checked = true;
            }
            else
            {
                gbLosning.Enabled = true;
                cbxLosning.Checked = false;
            }

        }

        private void ucPosition1_Leave(object sender, EventArgs e)
        {
            // Passes the same sender and arguments on, so the shared handler knows which position
            // control lost focus.
            ucPositionLostFocus(sender, e);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not when disposing is
            // false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
