/*
 * A dialog for editing a list of partner vessels in a grid, backed by an IModel that loads, saves
 * and deletes them. On Load the nation dropdown is filled from the model's own nations, and every
 * stored vessel becomes a row. Save runs allDataOK over all rows except the grid's trailing
 * new-row placeholder, then sends every row to AddOrUpdatePartnerVessel; Delete removes the
 * selected rows by Id and reloads the grid. Cell access is by column index, so the column order
 * set in InitializeComponent (Id, NationCode, FtjID, FtjName, IRCS, EUIdentification) is shared by
 * all handlers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Elog.Classes;
using Elog.Interfaces;
using Panel = System.Windows.Forms.Panel;
using Console = System.Console;

namespace Elog;

public class frmPartnerVessels : Form {
    IModel               SQL;
    string               connectionString;
    private Form         _frm;
    private Color        RemembertxBackColor;
    private Color        RememberrbBackColor;
    private Classes.Vessel    _ft;
    private int          OriginalWidth = 0;
    private PopupError   poperror;

    private Panel                         pnlButtons;
    private Button                        btnClose;
    private Button                        btnSave;
    private DataGridView                  dataGridView1;
    private Button                        btnDelete;
    private Label                         label1;
    private ToolTip                       toolTip1;
    private Panel                         panel1;
    private DataGridViewTextBoxColumn     Id;
    private DataGridViewComboBoxColumn    NationCode;
    private DataGridViewTextBoxColumn     FtjID;
    private DataGridViewTextBoxColumn     FtjName;
    private DataGridViewTextBoxColumn     IRCS;
    private DataGridViewTextBoxColumn     EUIdentification;
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Builds the controls only; no model is attached and no key or editing handlers are set up.
    /// </summary>
    public frmPartnerVessels() {
        InitializeComponent();
    }

    public frmPartnerVessels(IModel model, Form frm) {
        InitializeComponent();
        _frm = frm;
        SQL  = model;
        // A null connection string becomes an empty string, both on the model and in this field.
        connectionString = SQL.connectionString ??= "";

        
        // Lets the form's KeyDown/KeyUp see keys before the focused control does, which the
        // Escape/F10/F1 shortcuts rely on.
        KeyPreview = true;
        dataGridView1.EditingControlShowing += dataGridView1_EditingControlShowing;
    }

    /// <summary>
    /// Each entry is the text FormSupport.CodeDescriptionFormatter makes from a nation's ISO3Code
    /// and Navn; this text is both the dropdown item and the saved Nation value.
    /// </summary>
    List<string> fetchMineNationer() {
        List<string> nationer =
            SQL.GetMyNations().Select(i => FormSupport.CodeDescriptionFormatter(i.ISO3Code, i.Navn)).ToList();
        return nationer;
    }

    private void frmPartnerVessels_Load(object sender, EventArgs e) {
        // poperror is created here, so Save can report errors only after Load has run.
        poperror = new PopupError(this);
        FormSupport.SetupGridDesign(dataGridView1, 2);

        // Colors are captured after SetupGridDesign, so LostFocus restores the styled color rather
        // than the designer default.
        RememberrbBackColor = dataGridView1.DefaultCellStyle.BackColor;
        RemembertxBackColor = dataGridView1.DefaultCellStyle.BackColor;


        SetupGotFocusHandler();
        SetupLostFocusHandler();

        fillGrid();
        dataGridView1.Focus();
    }

    void fillGrid() {
        // Column 1 is NationCode; its items must be set before rows are added, or the combo cells
        // would reject their values.
        DataGridViewComboBoxColumn colCB = (DataGridViewComboBoxColumn)dataGridView1.Columns[1];
        List<string>        nat = fetchMineNationer();
        colCB.DataSource = nat;
        
        List<PartnerVessel> part = SQL.GetAllPartnerVessels();
        dataGridView1.Rows.Clear();
        foreach (PartnerVessel partnerVessel in part) {
            // The stored Nation is matched to the first dropdown entry that starts with it; if
            // none matches, cellVal is null and the cell stays empty.
            string? cellVal = nat.Where(i => i.StartsWith(partnerVessel.Nation)).FirstOrDefault();
            dataGridView1.Rows.Add(partnerVessel.Id, cellVal, partnerVessel.FtjID, partnerVessel.Navn, partnerVessel.IRCS, partnerVessel.EUIdent);
        }
    }
    
    

    private record _partnerVessel(string nation, string havneKendingsNr, string navn, string radioKaldeTegn, string EUIdent);
    
    /// <summary>
    /// Runs each time a cell enters edit mode: the nation combo gets a white background, and text
    /// cells force upper-case typing.
    /// </summary>
    private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e) {
        //Inspiration: https://stackoverflow.com/a/9194984/6543969
        if (dataGridView1.CurrentCell.ColumnIndex == 1 && e.Control is ComboBox) {
            ComboBox currentComboBox = e.Control as ComboBox;
            currentComboBox.SelectedIndexChanged += LastColumnComboSelectionChanged;
            currentComboBox.BackColor = Color.White;
        }

        
        // set handler for capsLock
        if (e.Control is TextBox) {
            ((TextBox)e.Control).CharacterCasing = CharacterCasing.Upper; //.Normal or .Upper
        }
    }

    void LastColumnComboSelectionChanged(object sender, EventArgs e) {
        DataGridViewComboBoxEditingControl ctl = sender as DataGridViewComboBoxEditingControl;
        object selectedVal      = ctl.SelectedValue;
        if (selectedVal != null) {
            object selectedValue = ctl.SelectedValue;
        }
    }

    /// <summary>
    /// Checks every data row; any missing field, repeated FtjID, over-long IRCS or malformed EU
    /// ident returns false at once. A field counts as present if either its committed Value or its
    /// EditedFormattedValue is non-empty, so a cell still being edited passes. With no data rows
    /// the loop never sets fixDone and the result is false.
    /// </summary>
    bool allDataOK() {
        bool fixDone = false;

        // Count - 1 skips the grid's new-row placeholder at the end.
        for (int i = 0; i < dataGridView1.Rows.Count - 1; i++) {
            Debug.WriteLine($"dealing: {i}");
            string cellVal = (dataGridView1.Rows[i].Cells[1].Value ?? "").ToString().Trim();
            string edited  = (dataGridView1.Rows[i].Cells[1].EditedFormattedValue ?? "").ToString().Trim();
            if (string.IsNullOrEmpty(cellVal) && string.IsNullOrEmpty(edited)) return false;

            cellVal = (dataGridView1.Rows[i].Cells[2].Value ?? "").ToString().Trim();
            edited  = (dataGridView1.Rows[i].Cells[2].EditedFormattedValue ?? "").ToString().Trim();
            if (string.IsNullOrEmpty(cellVal) && string.IsNullOrEmpty(edited)) return false;
            // Trimmed upper-case text is written back into the cell as a side effect of checking.
            dataGridView1.Rows[i].Cells[2].Value = cellVal.ToUpper();
            // Counts non-new rows whose FtjID value equals this row's trimmed text; the row itself
            // is one of them, so more than one means a duplicate.
            int count = dataGridView1.Rows.OfType<DataGridViewRow>().Where(c => !c.IsNewRow)
                .Count(c => c.Cells["FtjID"].Value?.ToString() == cellVal);
            if (count > 1) return false;

            cellVal = (dataGridView1.Rows[i].Cells[3].Value ?? "").ToString().Trim();
            edited  = (dataGridView1.Rows[i].Cells[3].EditedFormattedValue ?? "").ToString().Trim();
            if (string.IsNullOrEmpty(cellVal) && string.IsNullOrEmpty(edited)) return false;

            cellVal = (dataGridView1.Rows[i].Cells[4].Value ?? "").ToString().Trim();
            edited  = (dataGridView1.Rows[i].Cells[4].EditedFormattedValue ?? "").ToString().Trim();
            if (string.IsNullOrEmpty(cellVal) && string.IsNullOrEmpty(edited)) return false;
            // The IRCS may be at most 7 characters.
            if (cellVal.Length > 7) return false;
            if (cellVal.Length > 7) return false;
            dataGridView1.Rows[i].Cells[4].Value = cellVal.ToUpper();

            cellVal = (dataGridView1.Rows[i].Cells[5].Value ?? "").ToString().Trim();
            edited  = (dataGridView1.Rows[i].Cells[5].EditedFormattedValue ?? "").ToString().Trim();
            if (string.IsNullOrEmpty(cellVal) && string.IsNullOrEmpty(edited)) return false;
            // The EU ident must be exactly 12 characters, and characters 3 to 11 must parse as an
            // int. Example: "ABC000012345" gives "000012345", which parses, so the row passes;
            // "ABC00001234X" fails.
            if (cellVal.Length != 12 && edited.Length != 12) return false;
            string breakout = "";
            if (cellVal.Length == 12) breakout = cellVal.Substring(3, 9);
            else if (edited.Length == 12) breakout = edited.Substring(3, 9);
            else return false;
            int cint = 0;
            if (!int.TryParse(breakout, out cint)) return false;
            if (cellVal.Length == 12) dataGridView1.Rows[i].Cells[5].Value = cellVal.ToUpper();
            else dataGridView1.Rows[i].Cells[5].Value = edited.ToUpper();
            fixDone = true;
        }

        return fixDone;
    }

    /// <summary>
    /// All rows are checked before any write, so a single bad row saves nothing.
    /// </summary>
    private void btnSave_Click(object sender, EventArgs e) {
        FormSupport.ClearError(this, dataGridView1, toolTip1);
        poperror.ClearClose();

        if (allDataOK()) {
            List<PartnerVessel> existingPartnerVessels = new();
            for (int i = 0; i < dataGridView1.Rows.Count - 1; i++) {
                // A row with no Id (added by the user) is sent with Id 0.
                int id = Convert.ToInt32(dataGridView1.Rows[i].Cells[0].Value == null
                    ? 0
                    : Convert.ToInt32(dataGridView1.Rows[i].Cells[0].Value.ToString().Trim()));
                
                PartnerVessel pv = new PartnerVessel {
                    Id   = id,
                    Nation = dataGridView1.Rows[i].Cells[1].EditedFormattedValue.ToString().Trim(),
                    FtjID = dataGridView1.Rows[i].Cells[2].EditedFormattedValue.ToString().Trim(),
                    Navn      = dataGridView1.Rows[i].Cells[3].EditedFormattedValue.ToString().Trim(),
                    IRCS      = dataGridView1.Rows[i].Cells[4].EditedFormattedValue.ToString().Trim(),
                    EUIdent   = dataGridView1.Rows[i].Cells[5].EditedFormattedValue.ToString().Trim()
                };
                existingPartnerVessels.Add(pv);
            }

            foreach (PartnerVessel existingPartnerVessel in existingPartnerVessels) {
                SQL.AddOrUpdatePartnerVessel(existingPartnerVessel);
            }
        }
        else {
            poperror.AddError(
                "Gem fejlede!  (Kan være: Manglende felter eller Samme fartøj må kun fremtræde 1 gang?)", "");
            return;
        }
    }

    //https://stackoverflow.com/a/2726456
    void SetupGotFocusHandler() {
        this.dataGridView1.GotFocus += new EventHandler(tx_GotFocus);
    }

    void SetupLostFocusHandler() {
        this.dataGridView1.LostFocus += new EventHandler(tx_LostFocus);
    }

    /// <summary>
    /// Only the grid is hooked up, so the else branch is not reached from this form.
    /// </summary>
    void tx_GotFocus(object sender, EventArgs e) {
        var ctl = sender as Control;
        if (ctl is DataGridView) {
            (ctl as DataGridView).DefaultCellStyle.BackColor = Color.White;
        }
        else
            ctl.BackColor = FormSupport.txFocusColor;
    }

    /// <summary>
    /// For the grid, the remembered color is restored and then myClearError sets the cell
    /// background to white.
    /// </summary>
    void tx_LostFocus(object sender, EventArgs e) {
        var ctl = sender as Control;
        if (ctl is RadioButton) ctl.BackColor = RememberrbBackColor;
        else (ctl as DataGridView).DefaultCellStyle.BackColor = RememberrbBackColor;
        if (ctl is DataGridView) {
            myClearError(this, dataGridView1);
        }
    }

    /// <summary>
    /// Escape closes, F10 saves as if Save was clicked, F1 opens the help topic for this screen.
    /// </summary>
    private void frmPartnerVessels_KeyUp(object sender, KeyEventArgs e) {
        Keys key = e.KeyCode;
        switch (key) {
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
                HelpSupport.LoadHelp("13. Udfyld Makkerfartøj");
                break;
        }
    }

    private void btnClose_Click(object sender, EventArgs e) {
        Close();
    }


    /// <summary>
    /// Delete is enabled only when the first selected row has an Id, meaning it came from the model
    /// and not from a new unsaved row.
    /// </summary>
    private void dataGridView1_SelectionChanged(object sender, EventArgs e) {
        //er der valgt noget der kan slettes?
        if (dataGridView1.SelectedRows.Count > 0 && dataGridView1.SelectedRows[0].Cells[0].Value != null)
            btnDelete.Enabled = true;
        else btnDelete.Enabled = false;
    }

    /// <summary>
    /// A selected row without an Id is sent as 0. The grid is reloaded afterwards, so unsaved edits
    /// in other rows are lost.
    /// </summary>
    private void btnDelete_Click(object sender, EventArgs e) {
        foreach (DataGridViewRow r in dataGridView1.SelectedRows) {
            int nr = 0;
            if (r.Cells["Id"].Value != null) nr = (int)r.Cells["Id"].Value;
            SQL.DeletePartnerVessel(nr);
        }

        fillGrid();
    }

    /// <summary>
    /// Enter pressed while Save has focus is turned into Tab, so it moves focus instead of clicking
    /// Save.
    /// </summary>
    private void frmPartnerVessels_KeyDown(object sender, KeyEventArgs e) {
        if (!btnSave.Focused) return;
        switch (e.KeyCode) {
            case Keys.Enter:
                e.Handled = true;
                SendKeys.Send("{TAB}");
                break;
        }
    }

    /// <summary>
    /// For a grid the cell background turns white; for any other control the parent's back color is
    /// used.
    /// </summary>
    void myClearError(Form frm, Control ctl) {
        if (ctl != null) {
            if (ctl is DataGridView) (ctl as DataGridView).DefaultCellStyle.BackColor = Color.White;
            else
                ctl.BackColor = ctl.Parent.BackColor;
        }
    }

    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Besides layout, this wires the Load, KeyDown, KeyUp, button Click and grid SelectionChanged
    /// handlers. The Id column is hidden but still holds the key that Save and Delete read.
    /// </summary>
    private void InitializeComponent() {
        components = new System.ComponentModel.Container();
        DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPartnerVessels));
        pnlButtons       = new Panel();
        panel1           = new Panel();
        label1           = new Label();
        btnDelete        = new Button();
        btnClose         = new Button();
        btnSave          = new Button();
        dataGridView1    = new DataGridView();
        toolTip1         = new ToolTip(components);
        Id               = new DataGridViewTextBoxColumn();
        NationCode       = new DataGridViewComboBoxColumn();
        FtjID            = new DataGridViewTextBoxColumn();
        FtjName          = new DataGridViewTextBoxColumn();
        IRCS             = new DataGridViewTextBoxColumn();
        EUIdentification = new DataGridViewTextBoxColumn();
        pnlButtons.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
        SuspendLayout();
        // 
        // pnlButtons
        // 
        pnlButtons.BackColor = Color.Ivory;
        pnlButtons.Controls.Add(panel1);
        pnlButtons.Controls.Add(label1);
        pnlButtons.Controls.Add(btnDelete);
        pnlButtons.Controls.Add(btnClose);
        pnlButtons.Controls.Add(btnSave);
        pnlButtons.Location = new Point(848, 0);
        pnlButtons.Margin   = new Padding(4);
        pnlButtons.Name     = "pnlButtons";
        pnlButtons.Size     = new Size(199, 628);
        pnlButtons.TabIndex = 14;
        // 
        // panel1
        // 
        panel1.Location = new Point(101, 165);
        panel1.Name     = "panel1";
        panel1.Size     = new Size(86, 41);
        panel1.TabIndex = 4;
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Location = new Point(11, 71);
        label1.Name     = "label1";
        label1.Size     = new Size(0, 15);
        label1.TabIndex = 3;
        // 
        // btnDelete
        // 
        btnDelete.Enabled                 = false;
        btnDelete.Image                   = Elog.Properties.Resources.delete2;
        btnDelete.ImageAlign              = ContentAlignment.MiddleRight;
        btnDelete.Location                = new Point(12, 103);
        btnDelete.Margin                  = new Padding(4);
        btnDelete.Name                    = "btnDelete";
        btnDelete.Size                    = new Size(175, 37);
        btnDelete.TabIndex                = 2;
        btnDelete.Text                    = "&Slet";
        btnDelete.TextAlign               = ContentAlignment.MiddleLeft;
        btnDelete.UseVisualStyleBackColor = true;
        btnDelete.Click                  += btnDelete_Click;
        // 
        // btnClose
        // 
        btnClose.Anchor                  = AnchorStyles.Bottom | AnchorStyles.Left;
        btnClose.Location                = new Point(11, 244);
        btnClose.Margin                  = new Padding(4);
        btnClose.Name                    = "btnClose";
        btnClose.Size                    = new Size(175, 37);
        btnClose.TabIndex                = 1;
        btnClose.Text                    = "&Luk";
        btnClose.TextAlign               = ContentAlignment.MiddleLeft;
        btnClose.UseVisualStyleBackColor = true;
        btnClose.Click                  += btnClose_Click;
        // 
        // btnSave
        // 
        btnSave.Location                = new Point(11, 11);
        btnSave.Margin                  = new Padding(4);
        btnSave.Name                    = "btnSave";
        btnSave.Size                    = new Size(175, 37);
        btnSave.TabIndex                = 0;
        btnSave.Text                    = "&Gem";
        btnSave.TextAlign               = ContentAlignment.MiddleLeft;
        btnSave.UseVisualStyleBackColor = true;
        btnSave.Click                  += btnSave_Click;
        // 
        // dataGridView1
        // 
        dataGridViewCellStyle1.Alignment          = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle1.BackColor          = SystemColors.ActiveCaption;
        dataGridViewCellStyle1.Font               = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
        dataGridViewCellStyle1.ForeColor          = SystemColors.WindowText;
        dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
        dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
        dataGridViewCellStyle1.WrapMode           = DataGridViewTriState.True;
        dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
        dataGridView1.ColumnHeadersHeightSizeMode   = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        dataGridView1.Columns.AddRange(new DataGridViewColumn[] { Id, NationCode, FtjID, FtjName, IRCS, EUIdentification });
        dataGridViewCellStyle2.Alignment          = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle2.BackColor          = SystemColors.Window;
        dataGridViewCellStyle2.Font               = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
        dataGridViewCellStyle2.ForeColor          = SystemColors.ControlText;
        dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
        dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
        dataGridViewCellStyle2.WrapMode           = DataGridViewTriState.False;
        dataGridView1.DefaultCellStyle  = dataGridViewCellStyle2;
        dataGridView1.Location          = new Point(14, 14);
        dataGridView1.Margin            = new Padding(4);
        dataGridView1.Name              = "dataGridView1";
        dataGridView1.RowHeadersWidth   = 51;
        dataGridView1.Size              = new Size(827, 268);
        dataGridView1.TabIndex          = 15;
        dataGridView1.SelectionChanged += dataGridView1_SelectionChanged;
        // 
        // Id
        // 
        Id.HeaderText   = "Id";
        Id.MinimumWidth = 6;
        Id.Name         = "Id";
        Id.Visible      = false;
        Id.Width        = 125;
        // 
        // NationCode
        // 
        dataGridViewCellStyle3.BackColor          = Color.White;
        dataGridViewCellStyle3.SelectionBackColor = Color.Blue;
        NationCode.DefaultCellStyle               = dataGridViewCellStyle3;
        NationCode.DisplayStyleForCurrentCellOnly = true;
        NationCode.DropDownWidth                  = 10;
        NationCode.HeaderText                     = "Nation";
        NationCode.MinimumWidth                   = 6;
        NationCode.Name                           = "NationCode";
        NationCode.Width                          = 200;
        // 
        // FtjID
        // 
        FtjID.HeaderText   = "Havnekendingsnr";
        FtjID.MinimumWidth = 6;
        FtjID.Name         = "FtjID";
        FtjID.Width        = 140;
        // 
        // FtjName
        // 
        FtjName.HeaderText   = "Fartøjsnavn";
        FtjName.MinimumWidth = 6;
        FtjName.Name         = "FtjName";
        FtjName.Width        = 180;
        // 
        // IRCS
        // 
        IRCS.HeaderText   = "Radiokaldesignal";
        IRCS.MinimumWidth = 6;
        IRCS.Name         = "IRCS";
        IRCS.Width        = 130;
        // 
        // EUIdentification
        // 
        EUIdentification.HeaderText   = "EU Identifikation";
        EUIdentification.MinimumWidth = 6;
        EUIdentification.Name         = "EUIdentification";
        EUIdentification.Width        = 150;
        // 
        // frmPartnerVessels
        // 
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode       = AutoScaleMode.Font;
        ClientSize          = new Size(1044, 293);
        Controls.Add(dataGridView1);
        Controls.Add(pnlButtons);
        FormBorderStyle = FormBorderStyle.Fixed3D;
        Icon            = (Icon)resources.GetObject("$this.Icon");
        Margin          = new Padding(4);
        Name            = "frmPartnerVessels";
        Text            = "Makkerfartøjer";
        Load           += frmPartnerVessels_Load;
        KeyDown        += frmPartnerVessels_KeyDown;
        KeyUp          += frmPartnerVessels_KeyUp;
        pnlButtons.ResumeLayout(false);
        pnlButtons.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
        ResumeLayout(false);
    }

}
