using Elog.Classes;
using Elog.Utils;
using Elog.ViewModels.CatchRecordDto;
using Elog.ViewModels.CatchViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using static Elog.frmStart;
using Elog.Integrations.CRUD;

namespace Elog
{
    public partial class frmCatch : Form
    {
        private void btnSaveTransmit_Click(object sender, EventArgs e)
        {
            if (poperror.Visible == true)
            {
                poperror.ClearClose();
            }
            ResetActiveGrid();
            if (SaveXml())
            {
                if (frmHasImportedData)
                {
                    Utils.FileModificationUtilities.DeleteImportedFile(ref frmHasImportedData, ref importedDataFilePath);
                }

                btnSaveTransmit.Enabled = false;
                (_frm as frmStart).DelegateClickbtnSend();
                FormClose();
            }
        }
        private bool SaveXml()
        {
            CatchOperation catchOperation = GetCatchOperation();
            ClearErrors(catchOperation);

            if (!ValidateUserInputs(catchOperation))
            {
                return false;
            }
            CatchRecordDto catchRecordDto = CreateCatchRecordDto(catchOperation);
            Dictionary<CatchViewModel.CatchInformationRecordTypes, int> dictionary = CatchViewModel.UpdateAndSaveCurrentlogbook(catchRecordDto, currentSeqNo);

            int sequenceNoOfNewCatchRecord = dictionary[CatchViewModel.CatchInformationRecordTypes.Catch];
            UpdateSetGears(catchOperation, sequenceNoOfNewCatchRecord);
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            return true;
        }

        private void ClearErrors(CatchOperation catchOperation)
        {
            switch (catchOperation)
            {
                case CatchOperation.SET:
                    break;

                case CatchOperation.GET:
                    FormSupport.ClearError(this, ucAreaGet2, toolTip1);
                    FormSupport.ClearError(this, ucPositionGet2, toolTip1);
                    FormSupport.ClearError(this, ucDateTimeGet2, toolTip1);
                    FormSupport.ClearError(this, txGearCountGet, toolTip1);
                    break;

                case CatchOperation.BOTH:
                    FormSupport.ClearError(this, ucDateTimeSet, toolTip1);
                    FormSupport.ClearError(this, ucPositionSet, toolTip1);
                    FormSupport.ClearError(this, ucDateTimeGet, toolTip1);
                    FormSupport.ClearError(this, ucPositionCatch, toolTip1);
                    FormSupport.ClearError(this, ucAreaSetGet, toolTip1);
                    FormSupport.ClearError(this, cbPartner, toolTip1);
                    break;
            }
        }

        private bool ValidateUserInputs(CatchOperation catchOperation)
        {
            switch (catchOperation)
            {
                case CatchOperation.SET:
                    return ValidateUserInputsForSet();

                case CatchOperation.GET:
                    return ValidateUserInputsForGet();

                case CatchOperation.BOTH:
                    return ValidateUserInputsForSetGet();

                default:
                    throw new ArgumentException("SET, GET and BOTH are the only possible values.", nameof(catchOperation));
            }
        }

        private void UpdateSetGears(CatchOperation catchOperation, int sequenceNoOfNewCatchRecord)
        {
            switch (catchOperation)
            {
                case CatchOperation.SET:
                    if (!loadSaved)
                        SaveToSatteRedskaber(sequenceNoOfNewCatchRecord, lbGearSet.Text);
                    else
                    {
                        SatteRedskaber info = new SatteRedskaber();
                        info.Id = mySatteRedskaber.Id;
                        info.SequenceNo = sequenceNoOfNewCatchRecord;
                        info.Beskrivelse = mySatteRedskaber.Beskrivelse;
                        info.FAOKode = mySatteRedskaber.FAOKode;
                        info.Parameter1 = mySatteRedskaber.Parameter1;
                        info.Parameter2 = mySatteRedskaber.Parameter2 ?? string.Empty;
                        info.Parameter3 = mySatteRedskaber.Parameter3 ?? string.Empty;
                        info.Value1 = mySatteRedskaber.Value1;
                        info.Value2 = mySatteRedskaber.Value2 ?? string.Empty;
                        info.Value3 = mySatteRedskaber.Value3 ?? string.Empty;
                        info.DatoTid = ucDateTimeSet2.CombinedDateTime();
                        info.Antal = Convert.ToInt32(txGearCount.Text.Trim());
                        info.Breddegrad = ucPositionSet2.LatitudeDecimalDegree;
                        info.Laengdegrad = ucPositionSet2.LongitudeDecimalDegree;
                        info.LogbldNr = mySatteRedskaber.LogbldNr;
                        info.Brugt = mySatteRedskaber.Brugt;
                        SQL.AddOrUpdateSetGears(info);
                    }

                    break;

                case CatchOperation.GET:
                    if (!loadSaved)
                        SQL.AdjustBrugtRefOnSetGears(Convert.ToInt32(ValgtRedskab.RecordID), "J", sequenceNoOfNewCatchRecord);
                    else
                    {
                        SatteRedskaber info = new SatteRedskaber();
                        info.Id = mySatteRedskaber.Id;
                        info.SequenceNo = sequenceNoOfNewCatchRecord;
                        info.Beskrivelse = mySatteRedskaber.Beskrivelse;
                        info.FAOKode = mySatteRedskaber.FAOKode;
                        info.Parameter1 = mySatteRedskaber.Parameter1;
                        info.Parameter2 = mySatteRedskaber.Parameter2 ?? string.Empty;
                        info.Parameter3 = mySatteRedskaber.Parameter3 ?? string.Empty;
                        info.Value1 = mySatteRedskaber.Value1;
                        info.Value2 = mySatteRedskaber.Value2 ?? string.Empty;
                        info.Value3 = mySatteRedskaber.Value3 ?? string.Empty;
                        info.DatoTid = ucDateTimeGet2.CombinedDateTime();
                        info.Antal = Convert.ToInt32(txGearCountGet.Text.Trim());
                        info.Breddegrad = ucPositionGet2.LatitudeDecimalDegree;
                        info.Laengdegrad = ucPositionGet2.LongitudeDecimalDegree;
                        info.LogbldNr = mySatteRedskaber.LogbldNr;
                        info.Brugt = mySatteRedskaber.Brugt;
                    }
                    break;

                case CatchOperation.BOTH:
                    break;
            }
        }
        public bool IsNORCatchRecordForHail(XElement rec)
        {
            XNamespace aw = "http://xml.elogbog.internal.example";
            if (rec.Descendants(aw + "Catch").Any())
            {
                if (fvdNOR.Contains(rec.Descendants(aw + "CatchAreaName").First().Value) && Globals.NorwegianEcoZones.Contains(rec.Descendants(aw + "NationCode").First().Value))
                    return true;
                else
                    return false;
            }
            else
                return false;
        }

        private bool validateobjectifiedDgvCatchRowList(List<objectifiedDgvCatchRow> myList)
        {
            List<int> errorIndexList = new List<int>();

            FormSupport.ClearGridRowError(dgvCatch);

            foreach (objectifiedDgvCatchRow _catcharow in myList)
            {
                if (_catcharow.CatchSpecies.Trim() == "")
                {
                    if (!errorIndexList.Contains(_catcharow.RowIndex)) errorIndexList.Add(_catcharow.RowIndex);
                }

                if (!_catcharow.skalTaelles) //Ubestemte arter
                {
                    if (_catcharow.CatchKg.Trim() == "" && _catcharow.CatchBMSKg.Trim() == "")
                    {
                        if (!errorIndexList.Contains(_catcharow.RowIndex)) errorIndexList.Add(_catcharow.RowIndex);
                    }

                }
                if (_catcharow.skalTaelles) //Bestemte arter
                {
                    if (_catcharow.CatchKg.Trim() == "" && _catcharow.CatchBMSKg.Trim() == "")
                    {
                        if (!errorIndexList.Contains(_catcharow.RowIndex)) errorIndexList.Add(_catcharow.RowIndex);
                    }
                    if (_catcharow.CatchKg.Trim() == "" && _catcharow.CatchCount.Trim() != "")
                    {
                        if (!errorIndexList.Contains(_catcharow.RowIndex)) errorIndexList.Add(_catcharow.RowIndex);
                    }
                    if (_catcharow.CatchKg.Trim() != "" && _catcharow.CatchCount.Trim() == "")
                    {
                        if (!errorIndexList.Contains(_catcharow.RowIndex)) errorIndexList.Add(_catcharow.RowIndex);
                    }
                    if (_catcharow.CatchBMSKg.Trim() == "" && _catcharow.CatchBMSCount.Trim() != "")
                    {
                        if (!errorIndexList.Contains(_catcharow.RowIndex)) errorIndexList.Add(_catcharow.RowIndex);
                    }
                    if (_catcharow.CatchBMSKg.Trim() != "" && _catcharow.CatchBMSCount.Trim() == "")
                    {
                        if (!errorIndexList.Contains(_catcharow.RowIndex)) errorIndexList.Add(_catcharow.RowIndex);
                    }
                }
            }
            if (errorIndexList.Count > 0)
            {
                foreach (int i in errorIndexList)
                {
                    FormSupport.SetGridRowError(dgvCatch, i);
                }
                return false;
            }
            else
                return true;
        }

        private bool checkDiscardSetup()
        {
            List<int> errorIndexList = new List<int>();
            int rb = dgvDiscard.Rows.Count;
            List<DataGridViewRow> rows =
           (from _r in dgvDiscard.Rows.OfType<DataGridViewRow>() select _r).Take(rb - 1).ToList();

            List<objectifiedDgvDicardRow> myList = new List<objectifiedDgvDicardRow>();

            foreach (DataGridViewRow r in rows)
            {
                objectifiedDgvDicardRow _myrow = new objectifiedDgvDicardRow();
                _myrow.RowIndex = r.Index;
                _myrow.DiscardSpecies = r.Cells["DiscardSpecies"].Value != null ? r.Cells["DiscardSpecies"].Value.ToString().Trim() : "";
                _myrow.DiscardKg = r.Cells["DiscardKg"].Value != null ? r.Cells["DiscardKg"].Value.ToString().Trim() : "";
                _myrow.DiscardCount = r.Cells["DiscardCount"].Value != null ? r.Cells["DiscardCount"].Value.ToString().Trim() : "";
                _myrow.DiscardReason = r.Cells["DiscardReason"].Value != null ? r.Cells["DiscardReason"].Value.ToString().Trim() : "";
                _myrow.skalTaelles =
    (from x in _alleArter()
     where x.FAOKode == _myrow.DiscardSpecies
     select x.SkalTaelles)
     .FirstOrDefault();

                if ((_myrow.DiscardSpecies != "") || (_myrow.DiscardKg != "") || (_myrow.DiscardCount != "") || _myrow.DiscardReason != "")
                    myList.Add(_myrow);
            }
            if (validateobjectifiedDgvDiscardRowList(myList))
                return true;
            else
                return false;
        }

        private bool validateobjectifiedDgvDiscardRowList(List<objectifiedDgvDicardRow> myList)
        {
            List<int> errorIndexList = new List<int>();
            FormSupport.ClearGridRowError(dgvDiscard);

            foreach (objectifiedDgvDicardRow _discardrow in myList)
            {
                if (_discardrow.DiscardSpecies.Trim() == "")
                {
                    if (!errorIndexList.Contains(_discardrow.RowIndex)) errorIndexList.Add(_discardrow.RowIndex);
                }
                if (_discardrow.DiscardKg.Trim() == "")
                {
                    if (!errorIndexList.Contains(_discardrow.RowIndex)) errorIndexList.Add(_discardrow.RowIndex);
                }
                if (_discardrow.skalTaelles) //Bestemte arter
                {
                    if (_discardrow.DiscardKg.Trim() == "" && _discardrow.DiscardCount.Trim() == "")
                    {
                        if (!errorIndexList.Contains(_discardrow.RowIndex)) errorIndexList.Add(_discardrow.RowIndex);
                    }
                    if (_discardrow.DiscardKg.Trim() != "" && _discardrow.DiscardCount.Trim() == "")
                    {
                        if (!errorIndexList.Contains(_discardrow.RowIndex)) errorIndexList.Add(_discardrow.RowIndex);
                    }
                    if (_discardrow.DiscardKg.Trim() == "" && _discardrow.DiscardCount.Trim() != "")
                    {
                        if (!errorIndexList.Contains(_discardrow.RowIndex)) errorIndexList.Add(_discardrow.RowIndex);
                    }
                }
                if (_discardrow.DiscardReason.Trim() == "")
                {
                    if (!errorIndexList.Contains(_discardrow.RowIndex)) errorIndexList.Add(_discardrow.RowIndex);
                }
            }
            if (errorIndexList.Count > 0)
            {
                foreach (int i in errorIndexList)
                {
                    FormSupport.SetGridRowError(dgvDiscard, i);
                }
                return false;
            }
            else
                return true;
        }

        private bool SaveToSatteRedskaber(int seqNo, string GearDescription)
        {
            SatteRedskaber info = new SatteRedskaber();
            info.SequenceNo = seqNo;
            info.Value2 = info.Value3 = info.Value1 = info.Parameter3 = info.Parameter2 = info.Parameter1 = string.Empty;
            if (pnlSet.Visible == true) info.Antal = Convert.ToInt32(txGearCount.Text.Trim());
            if (pnlGet.Visible == true) info.Antal = Convert.ToInt32(txGearCountGet.Text.Trim());
            if (pnlSet.Visible == true)
            {
                info.Breddegrad = ucPositionSet2.LatitudeDecimalDegree;
                info.Laengdegrad = ucPositionSet2.LongitudeDecimalDegree;
            }
            else if (pnlGet.Visible == true)
            {
                info.Breddegrad = ucPositionGet2.LatitudeDecimalDegree;
                info.Laengdegrad = ucPositionGet2.LongitudeDecimalDegree;
            }

            //flere satte redskaber bør have samme logbldsnr.
            XNamespace aw = "http://xml.elogbog.internal.example";
            XElement tur = Classes.LogbookXmlHelper.Connect(null);
            info.LogbldNr = tur.Descendants(aw + "PageNo").First().Value;
            info.Brugt = string.Empty;

            if (pnlSet.Visible == true)
                info.DatoTid = ucDateTimeSet2.CombinedDateTime();
            else if (pnlGet.Visible == true)
                info.DatoTid = ucDateTimeGet2.CombinedDateTime();

            string GD = GearDescription;
            info.FAOKode = GD.Substring(0, GD.IndexOf(" - "));
            GD = GD.Remove(0, info.FAOKode.Length + " - ".Length);
            info.Beskrivelse = GD.Substring(0, GD.IndexOf("(")).Trim();
            GD = GD.Remove(0, info.Beskrivelse.Length); GD = GD.Trim();
            GD = GD.Replace("(", ""); GD = GD.Replace(")", "");
            string[] element = GD.Split(",", StringSplitOptions.RemoveEmptyEntries);

            switch (element.Length)
            {
                case 1:
                    string[] p1 = element[0].Split(":");
                    info.Parameter1 = p1[0]; info.Value1 = p1[1];
                    break;
                case 2:
                    string[] p2 = element[0].Split(":");
                    info.Parameter1 = p2[0]; info.Value1 = p2[1];
                    string[] p21 = element[1].Split(":");
                    info.Parameter2 = p21[0]; info.Value2 = p21[1];
                    break;
                case 3:
                    string[] p3 = element[0].Split(":");
                    info.Parameter1 = p3[0]; info.Value1 = p3[1];
                    string[] p31 = element[1].Split(":");
                    info.Parameter2 = p31[0]; info.Value2 = p31[1];
                    string[] p32 = element[2].Split(":");
                    info.Parameter3 = p32[0]; info.Value3 = p32[1];
                    break;
            }
            bool ret = SQL.AddOrUpdateSetGears(info);
            return ret;
        }

        private void tx_GotFocus(object sender, EventArgs e)
        {
            ResetActiveGrid();
            Control c = sender as Control;
            c.BackColor = FormSupport.txFocusColor;
        }
        private void tx_LostFocus(object sender, EventArgs e)
        {
            Control c = sender as Control;
            c.BackColor = RememberTxBackColor;
        }

        private void tx_NumeriskKeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.KeyChar = (char)0;
                e.Handled = true;
            }
        }

        private void btnGearProblem_Click(object sender, EventArgs e)
        {
            XNamespace aw = "http://xml.elogbog.internal.example";
            using (frmGearProblem frm = new frmGearProblem(SQL, this))
            {
                if (gearProblems != null)
                {
                    frm.Problem = gearProblems.Descendants(aw + "GearProblem").First().Value;
                    frm.AntalEnheder = gearProblems.Descendants(aw + "UnitsAffected").First().Value;
                    frm.DatoTid = DateTime.Parse(gearProblems.Descendants(aw + "DateTime").Descendants(aw + "Date").First().Value);
                    frm.DatoTid = frm.DatoTid.AddHours(Convert.ToDouble(gearProblems.Descendants(aw + "DateTime").Descendants(aw + "Hour").First().Value));
                    frm.DatoTid = frm.DatoTid.AddMinutes(Convert.ToDouble(gearProblems.Descendants(aw + "DateTime").Descendants(aw + "Minute").First().Value));
                    frm.Latitude = Convert.ToDecimal(gearProblems.Descendants(aw + "Latitude").First().Value, new CultureInfo("en-US"));
                    frm.Longitude = Convert.ToDecimal(gearProblems.Descendants(aw + "Longitude").First().Value, new CultureInfo("en-US"));
                    frm.Recovery = gearProblems.Descendants(aw + "RecoveryMeasure").First().Value;
                    if (gearProblems.Descendants(aw + "Comment").Any())
                        frm.Noter = FormSupport.CommentFromXML(gearProblems.Descendants(aw + "Comment").First().Value);
                }

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    var probKode = redskabProblemer.Where(x => x.Tekst == frm.Problem).Select(x => x.Kode).FirstOrDefault();
                    GearProblemsDto = new GearProblemsDto()
                    {
                        GearProblem = probKode == null ? null : int.Parse(probKode),
                        UnitsAffected = frm.AntalEnheder == string.Empty ? null : int.Parse(frm.AntalEnheder),
                        DateTime = DateUtilities.ConvertDateTimeToUtcDateTimeDto(frm.DatoTid),
                        Position = new PositionDto()
                        {
                            Longitude = frm.Longitude,
                            Latitude = frm.Latitude
                        },
                        RecoveryMeasure = redskabRecoveries.Where(i => i.Tekst == frm.Recovery).Select(i => i.Kode).FirstOrDefault(),
                        Comment = FormSupport.CommentToXML(frm.Noter)
                    };

                    gearProblems = RecordCreator.CreateGearProblemsTag(GearProblemsDto, aw);
                    btnGearProblem.BackColor = Color.LightSalmon;
                }
                else if (frm.DialogResult == DialogResult.Cancel)
                {
                    gearProblems = null;
                    if (_rec != null)
                    {
                        if (_rec.Descendants(aw + "GearProblems").Any())
                            _rec.Descendants(aw + "GearProblems").Remove();

                        btnGearProblem.BackColor = btnClose.BackColor;
                    }
                }
            }
        }

        private void frmCatch_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_frm != null)
            {
                if (_frm is frmStart) (_frm as frmStart).SetupCurrentLogbook();
                _frm.Focus();
            }
        }

        private void AreaControl_LostFocus(object sender, EventArgs e)
        {
            FormSupport.ClearError(this, sender as Control, toolTip1);
        }

        private void dgvGear_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                SelectGear(e.RowIndex);
            }
        }

        private void dgvGear_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }
        private void dgvGear_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                SelectGear(dgvGear.CurrentRow.Index);
            }
            if (e.KeyCode == Keys.F1)
            {
                UserControlF1Clicked(dgvGear, new EventArgs());
            }

        }
        private void dgvGear_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {

        }

        private void SelectGear(int row)
        {
            ValgtRedskab.Clear();
            ValgtRedskab.GearCode = dgvGear.Rows[row].Cells["GearCode"].Value.ToString();
            ValgtRedskab.GearName = dgvGear.Rows[row].Cells["GearDescription"].Value.ToString();
            ValgtRedskab.GearActivity = dgvGear.Rows[row].Cells["GearActivity"].Value.ToString();
            ValgtRedskab.RecordID = dgvGear.Rows[row].Cells["RecordID"].Value.ToString();
            ValgtRedskab.InfoDescription = dgvGear.Rows[row].Cells["GearName"].Value.ToString() + " (" + dgvGear.Rows[row].Cells["GearData"].Value.ToString() + ")";
            btnSave.Visible = true;
            btnSaveTransmit.Visible = true;
            if (!loadSaved)
            {
                if (Integrations.CRUD.frmApiDataReader.HasFiles("catch", dgvGear.Rows[row].Cells["Action"].Value.ToString()))
                {
                    (bool, bool) openState = FormSupport.WindowIsOpen("frmApiDataReader");
                    if (openState.Item2) return;

                    frmApiDataReader frm = new frmApiDataReader("catch", dgvGear.Rows[row].Cells["Action"].Value.ToString());
                    frm.catchForm = this;
                    frm.ShowDialog();
                }
            }


            string s = dgvGear.Rows[row].Cells["GearName"].Value.ToString() + " (" + dgvGear.Rows[row].Cells["GearData"].Value.ToString() + ")";
            switch (dgvGear.Rows[row].Cells["Action"].Value.ToString())
            {
                case "SET":
                    ShowSetPanel();
                    txGearCount.Focus();
                    break;
                case "GET":
                    ValgtRedskab.SetDateTime = Convert.ToDateTime(dgvGear.Rows[row].Cells["SetDateTime"].Value);
                    ValgtRedskab.GearCount = dgvGear.Rows[row].Cells["GearCount"].Value.ToString();
                    ShowGetPanel();
                    txGearCountGet.Focus();
                    break;
                case "BOTH":
                case "SETGET":
                    ShowSetGetPanel();
                    cbPartner.SelectedIndex = 0;
                    if (LogbookXmlHelper.TagExists("Partner", null))
                        cbPartner.Focus();
                    else
                    {
                        if (ucDateTimeSet.Year == "") ucDateTimeSet.SetNowDateOnly(true);
                        ucDateTimeSet.Focus();
                    }
                    break;
            }
        }

        public bool TryLoadCatchFromXml(string xmlChunk)
        {
            XElement _xml = XElement.Parse(xmlChunk);
            if (_xml != null)
            {
                if (_xml.Name.LocalName == "Catch")
                {
                    PreLoadCatch(_xml);
                    return true;
                }
                else if (_xml.Descendants("Catch").Any())
                {
                    var test = _xml.Descendants("Catch").First();
                    PreLoadCatch(_xml);
                    return true;
                }
                else
                    return false;
            }
            else
                return false;
        }
        private void PreLoadCatch(XElement _rXml)
        {
            rXml = _rXml;
            poperror = new PopupError(this);

            var rec = rXml.Descendants("Catch").First();
            List<XElement> rScalar = rec.Elements().ToList();
            string sTur = rec.Descendants("CatchOperation").First().Value;
            switch (sTur)
            {
                case "SET":
                    handleSETRemote(rScalar);
                    break;
                case "GET":
                    handleGETRemote(rScalar);
                    break;
                case "BOTH":
                    handleBOTHRemote(rScalar);
                    break;
            }
        }
    }
}
