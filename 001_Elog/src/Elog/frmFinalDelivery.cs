/*
 * Runs a dialog that creates or edits the logbook XML record for the final delivery: a date and
 * time, a vessel master chosen from names loaded through IModel, and an optional comment. Load
 * finds the first Record that holds a FinalDelivery element, and when the caller has set loadSaved
 * the controls are filled from it. Saving checks the date and master, then either rewrites the
 * matching Record or appends a new one, saves the whole document and closes. Closing refreshes the
 * opening frmStart, if that was the caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Elog.Classes;
using Elog.Interfaces;
using ElogSupport;

namespace Elog
{
    public partial class frmFinalDelivery : Form
    {
        /// <summary>
        /// Builds only the controls; SQL and _frm stay null, and loading the master list goes
        /// through SQL, which the two-argument constructor supplies.
        /// </summary>
        public frmFinalDelivery()
        {
            InitializeComponent();
        }

        private IModel SQL;
        private string connectionString;

        /// <summary>
        /// Set by the caller before the form loads; when true, Load fills the controls from _rec
        /// and saving edits that record instead of adding one.
        /// </summary>
        public bool loadSaved;
        /// <summary>
        /// First Record with a FinalDelivery element, found in Load; saving swaps it for the same
        /// record in a freshly connected document so the edits land in the document that is saved.
        /// </summary>
        private XElement _rec;

        private Form _frm = null;

        List<VesselFoerer> vesselFoererList;
        XElement _xml = null;
        /// <summary>
        /// The notes box's background before any focus colouring; restores controls on lost focus
        /// and paints unselected combo items.
        /// </summary>
        Color RemembertxBackColor;

        public frmFinalDelivery(IModel model, Form frm)
        {
            InitializeComponent();
            _frm = frm;
            SQL = model;
            // The null-coalescing assignment writes an empty string back to the model when its
            // connection string is null, so both hold a non-null value.
            connectionString = SQL.connectionString ??= "";
            KeyPreview = true;
        }

        private void frmFinalDelivery_Load(object sender, EventArgs e)
        {
            RemembertxBackColor = txNotes.BackColor;
            // Replaces the designer's limit of 300 characters with 60.
            txNotes.MaxLength = 60;
            // After the date/time control, input moves on to the master combo box.
            ucDateTime2.NextControl = cbMaster;
            ucDateTime2.FocusColor = FormSupport.txFocusColor;
            ucDateTime2.ErrorColor = FormSupport.txErrorColor;
            ucDateTime2.OnF1Clicked += UserControlF1Clicked;
            ucDateTime2.OnEscClicked += EscapeFromUserControl;
            ucDateTime2.SetNowDateOnly(true);
            ucDateTime2.SetNowToZero();
            SetupGotFocusHandler();
            SetupLostFocusHandler();
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement db = LogbookXmlHelper.Connect();
            // FirstOrDefault gives null when no final delivery exists yet; the loadSaved paths
            // then rely on a record having been found.
            _rec = db.Descendants(ns + "Record").Where(j => j.Descendants(ns + "FinalDelivery").Any()).FirstOrDefault();
            LoadElements();
        }

        private void EscapeFromUserControl(object sender, EventArgs e)
        {
            btnClose_Click(sender, e);
        }

        void LoadElements()
        {
            LoadVesselMasters();
            if (loadSaved)
            {
                XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
                // Fills the date/time control from the record's stored date and time.
                LogbookXmlHelper.HandleDateTimeFromXml(ucDateTime2, _rec);
                XElement comment = _rec.Elements(ns + "Comment").FirstOrDefault();
                if (comment != null)
                {
                    string commentStr = comment.Value;
                    // Converts the stored comment text back to its editable form, the reverse of
                    // CommentToXML used when saving.
                    commentStr = FormSupport.CommentFromXML(commentStr);
                    txNotes.Text = commentStr;
                }
            }
        }

        private void LoadVesselMasters()
        {
            // A null list leaves the combo box empty.
            vesselFoererList = SQL.GetVesselMasterList();
            cbMaster.Items.Clear();
            if (vesselFoererList != null)
            {
                foreach (var m in vesselFoererList)
                {
                    cbMaster.Items.Add(m.Navn);
                }
            }
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            if (loadSaved)
            {
                XElement master = _rec.Elements(ns + "FinalDelivery").Elements(ns + "Name").FirstOrDefault();
                // Picks the first listed name that contains the saved name as a substring, so a
                // saved "Hansen" selects the first entry containing "Hansen".
                string master2 = cbMaster.Items.OfType<string>().Where(i => i.Contains(master.Value)).FirstOrDefault();
                cbMaster.Text = master2;
            }
        }

        private void ComboBoxDrawItem(object sender, DrawItemEventArgs e)
        {
            // Index is -1 when there is no item to draw, so nothing is painted.
            if (e.Index > -1)
            {
                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                ComboBox cb = sender as ComboBox;
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    // The highlighted entry uses the same focus colour as the text fields; the
                    // others use the remembered background.
                    e.Graphics.FillRectangle(new SolidBrush(FormSupport.txFocusColor), e.Bounds);
                }
                else
                {
                    e.Graphics.FillRectangle(new SolidBrush(RemembertxBackColor), e.Bounds);
                }
                e.Graphics.DrawString(cb.Items[e.Index].ToString(), e.Font, new SolidBrush(SystemColors.WindowText), new Point(e.Bounds.X, e.Bounds.Y));
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmFinalDelivery_KeyUp(object sender, KeyEventArgs e)
        {
            Keys keyCode = e.KeyCode;
            Control ctrl = sender as Control;
            switch (keyCode)
            {
                case Keys.Escape:
                    e.Handled = true;
                    Close();
                    break;
                case Keys.F10:
                    e.Handled = true;
                    btnSave_Click(this, e);
                    break;
                case Keys.F1:
                    e.Handled = true;
                    UserControlF1Clicked(sender, e);
                    break;
                // Enter in the master combo jumps to the save button; in any other control it
                // moves to the next control in tab order, wrapping around.
                case Keys.Enter:
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    if (ctrl.Name == "cbMaster")
                        btnSave.Focus();
                    else
                        SelectNextControl(sender as Control, true, true, true, true);
                    break;
                default:
                    break;
            }
        }

        private void pbEditMaster_Click(object sender, EventArgs e)
        {
            // Item2 of the returned tuple is true when a master-editing window is already open,
            // and then nothing happens.
            if (FormSupport.WindowIsOpen("frmVesselMaster").Item2)
                return;

            frmVesselMaster frm = new frmVesselMaster(SQL, this);
            frm.ShowDialog();
            // Reloads after the modal dialog closes so added or renamed masters show up; with
            // loadSaved, the saved name is selected again.
            LoadVesselMasters();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Clears earlier error marks so only this attempt's problems are shown.
            FormSupport.ClearError(this, ucDateTime2, toolTip1);
            FormSupport.ClearError(this, cbMaster, toolTip1);
            ucDateTime2.FocusColor = FormSupport.txFocusColor;
            ucDateTime2.ErrorColor = FormSupport.txErrorColor;
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            XElement db = LogbookXmlHelper.Connect();
            // A year of 1 is DateTime's minimum and is taken as no valid date entered.
            if (ucDateTime2.CombinedDateTime().Year != 1)
            {
                if (!string.IsNullOrEmpty(cbMaster.Text))
                {
                    // Stored in UTC; the date gets a "Z" suffix and hour and minute are written as
                    // two digits, so 9:05 UTC becomes "09" and "05".
                    DateTime dt = ucDateTime2.CombinedDateTime().ToUniversalTime();
                    if (loadSaved)
                    {
                        string seqno = _rec.Descendants(ns + "SequenceNo").First().Value;
                        // Finds the same record, by sequence number, in the document just
                        // connected, because that is the document saved below.
                        _rec = db.Descendants(ns + "Record").Where(i => i.Descendants(ns + "SequenceNo").First().Value == seqno).First();

                        XElement datetimeElm = _rec.Descendants(ns + "FinalDelivery").Descendants(ns + "DateTime").First();
                        datetimeElm.Descendants(ns + "Date").First().Value = dt.Year.ToString() + "-" + dt.Month.ToString("00") + "-" + dt.Day.ToString("00") + "Z";
                        // Both Hour and Minute end up holding two-digit UTC values.
                        string str = datetimeElm.Descendants(ns + "Hour").First().Value = datetimeElm.Descendants(ns + "Hour").First().Value = dt.Hour.ToString("00");
                        XElement element = datetimeElm.Descendants(ns + "Minute").First();
                        datetimeElm.Descendants(ns + "Minute").First().Value = str = dt.Minute.ToString("00");
                        element.Value = str;
                        // The first Name in the record is the master name inside FinalDelivery.
                        _rec.Descendants(ns + "Name").First().Value = cbMaster.Text;
                        string commentStr = txNotes.Text.Trim();
                        commentStr = FormSupport.CommentToXML(commentStr);
                        _rec.Descendants(ns + "Comment").First().Value = commentStr;
                    }
                    else
                    {
                        string commentStr = txNotes.Text.Trim();
                        commentStr = FormSupport.CommentToXML(commentStr);
                        // A new record takes the next sequence number and the status "Inserted".
                        int seqno = LogbookXmlHelper.GetNextSequenceNo();
                        db.Add(new XElement(ns + "Record",
                                        new XElement(ns + "SequenceNo", seqno),
                                        new XElement(ns + "Status", "Inserted"),
                                           new XElement(ns + "FinalDelivery",
                                             new XElement(ns + "DateTime",
                                               new XElement(ns + "Date", dt.Year.ToString() + "-" + dt.Month.ToString("00") + "-" + dt.Day.ToString("00") + "Z"),
                                               new XElement(ns + "Hour", dt.Hour.ToString("00")),
                                               new XElement(ns + "Minute", dt.Minute.ToString("00"))),
                                             new XElement(ns + "Name", cbMaster.Text)),
                                           new XElement(ns + "Comment", commentStr)));
                    }
                    // The whole document is written back, including the new or edited record.
                    LogbookXmlHelper.SaveLogBookXml(db);
                    this.Cursor = Cursors.WaitCursor;
                    // Lets the wait cursor show before the form closes.
                    Application.DoEvents();
                    Close();
                }
                else
                    FormSupport.SetError(this, cbMaster, toolTip1, "Fejl i fartøjsfører");
            }
            else
            {
                // Marks the date control with a tooltip message; the master check only runs once
                // the date passes.
                FormSupport.SetError(this, ucDateTime2, toolTip1, "Fejl i Dato");
            }
        }

        private void UserControlF1Clicked(object sender, EventArgs e)
        {
            HelpSupport.LoadHelp("20. Endelig aflevering");
        }

        private void frmFinalDelivery_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_frm != null)
            {
                // Only a frmStart opener has its current logbook refreshed; any other opener just
                // gets focus back.
                if (_frm is frmStart)
                    (_frm as frmStart).SetupCurrentLogbook();
                _frm.Focus();
            }
        }

        /// <summary>
        /// Colours the combo box and notes on focus; the date/time control colours itself through
        /// its FocusColor set in Load.
        /// </summary>
        private void SetupGotFocusHandler()
        {
            cbMaster.GotFocus += tx_GotFocus;
            txNotes.GotFocus += tx_GotFocus;
        }

        private void SetupLostFocusHandler()
        {
            cbMaster.LostFocus += tx_LostFocus;
            txNotes.LostFocus += tx_LostFocus;
        }

        private void tx_GotFocus(object sender, EventArgs e)
        {
            Control ctrl = sender as Control;
            ctrl.BackColor = FormSupport.txFocusColor;
        }

        private void tx_LostFocus(object sender, EventArgs e)
        {
            Control ctrl = sender as Control;
            ctrl.BackColor = RemembertxBackColor;
        }
    }
}
