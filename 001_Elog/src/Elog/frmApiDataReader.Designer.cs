namespace Elog
{
    partial class frmApiDataReader
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dgvApiFiles = new System.Windows.Forms.DataGridView();
            this.Filnavn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DatoTid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmsApiFile = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.vælgFilTilIndlæsningToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sletToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Filename = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.pnl1 = new System.Windows.Forms.Panel();
            this.pnl2 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnReadFile = new System.Windows.Forms.Button();
            this.txBody = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvApiFiles)).BeginInit();
            this.cmsApiFile.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.pnl1.SuspendLayout();
            this.pnl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvApiFiles
            // 
            this.dgvApiFiles.AllowUserToAddRows = false;
            this.dgvApiFiles.AllowUserToDeleteRows = false;
            this.dgvApiFiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvApiFiles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Filnavn,
            this.DatoTid});
            this.dgvApiFiles.Location = new System.Drawing.Point(0, 33);
            this.dgvApiFiles.Name = "dgvApiFiles";
            this.dgvApiFiles.ReadOnly = true;
            this.dgvApiFiles.RowHeadersVisible = false;
            this.dgvApiFiles.RowTemplate.Height = 25;
            this.dgvApiFiles.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvApiFiles.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvApiFiles.ShowCellErrors = false;
            this.dgvApiFiles.ShowCellToolTips = false;
            this.dgvApiFiles.ShowEditingIcon = false;
            this.dgvApiFiles.ShowRowErrors = false;
            this.dgvApiFiles.Size = new System.Drawing.Size(590, 294);
            this.dgvApiFiles.TabIndex = 0;
            this.dgvApiFiles.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvApiFiles_CellMouseClick);
            this.dgvApiFiles.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.vælgFilTilIndlæsningToolStripMenuItem_Click);
            this.dgvApiFiles.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvApiFiles_MouseClick);
            // 
            // Filnavn
            // 
            this.Filnavn.HeaderText = "Filnavn";
            this.Filnavn.Name = "Filnavn";
            this.Filnavn.ReadOnly = true;
            this.Filnavn.Width = 400;
            // 
            // DatoTid
            // 
            this.DatoTid.HeaderText = "Dato og Tid";
            this.DatoTid.Name = "DatoTid";
            this.DatoTid.ReadOnly = true;
            this.DatoTid.Width = 160;
            // 
            // cmsApiFile
            // 
            this.cmsApiFile.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vælgFilTilIndlæsningToolStripMenuItem,
            this.sletToolStripMenuItem});
            this.cmsApiFile.Name = "cmsApiFile";
            this.cmsApiFile.Size = new System.Drawing.Size(201, 48);
            // 
            // vælgFilTilIndlæsningToolStripMenuItem
            // 
            this.vælgFilTilIndlæsningToolStripMenuItem.Image = Properties.Resources.document_into16;
            this.vælgFilTilIndlæsningToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.vælgFilTilIndlæsningToolStripMenuItem.Name = "vælgFilTilIndlæsningToolStripMenuItem";
            this.vælgFilTilIndlæsningToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.vælgFilTilIndlæsningToolStripMenuItem.Text = "&Vælg fil til indlæsning ...";
            this.vælgFilTilIndlæsningToolStripMenuItem.Click += new System.EventHandler(this.vælgFilTilIndlæsningToolStripMenuItem_Click);
            // 
            // sletToolStripMenuItem
            // 
            this.sletToolStripMenuItem.Image = Properties.Resources.delete216;
            this.sletToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sletToolStripMenuItem.Name = "sletToolStripMenuItem";
            this.sletToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.sletToolStripMenuItem.Text = "&Slet ...";
            this.sletToolStripMenuItem.Click += new System.EventHandler(this.sletToolStripMenuItem_Click);
            // 
            // Filename
            // 
            this.Filename.HeaderText = "Filnavn";
            this.Filename.Name = "Filename";
            this.Filename.Width = 250;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(272, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "Følgende filer er fundet. Sorteret efter ældste først.";
            // 
            // pnlButtons
            // 
            this.pnlButtons.BackColor = System.Drawing.Color.Ivory;
            this.pnlButtons.Controls.Add(this.btnClose);
            this.pnlButtons.Location = new System.Drawing.Point(612, 0);
            this.pnlButtons.Margin = new System.Windows.Forms.Padding(4);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(199, 367);
            this.pnlButtons.TabIndex = 2;
            // 
            // btnClose
            // 
            this.btnClose.Image = Properties.Resources.exit;
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClose.Location = new System.Drawing.Point(10, 302);
            this.btnClose.Margin = new System.Windows.Forms.Padding(4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(175, 37);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "&Luk";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(0, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(299, 15);
            this.label2.TabIndex = 4;
            this.label2.Text = "Dobbelt-klik på fil for at indlæse. Højre-klik for at slette.";
            // 
            // pnl1
            // 
            this.pnl1.Controls.Add(this.label1);
            this.pnl1.Controls.Add(this.label2);
            this.pnl1.Controls.Add(this.dgvApiFiles);
            this.pnl1.Location = new System.Drawing.Point(12, 12);
            this.pnl1.Name = "pnl1";
            this.pnl1.Size = new System.Drawing.Size(593, 330);
            this.pnl1.TabIndex = 5;
            // 
            // pnl2
            // 
            this.pnl2.Controls.Add(this.label4);
            this.pnl2.Controls.Add(this.btnBack);
            this.pnl2.Controls.Add(this.btnReadFile);
            this.pnl2.Controls.Add(this.txBody);
            this.pnl2.Controls.Add(this.label3);
            this.pnl2.Location = new System.Drawing.Point(12, 393);
            this.pnl2.Name = "pnl2";
            this.pnl2.Size = new System.Drawing.Size(593, 330);
            this.pnl2.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(476, 58);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(114, 100);
            this.label4.TabIndex = 6;
            this.label4.Text = "Bemærk: Filen slettes efter der trykkes \"Gem\" eller \"Gem og send\" i fangstvinduet";
            // 
            // btnBack
            // 
            this.btnBack.Image = Properties.Resources.undo;
            this.btnBack.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBack.Location = new System.Drawing.Point(476, 290);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(114, 37);
            this.btnBack.TabIndex = 5;
            this.btnBack.Text = "&Tilbage";
            this.btnBack.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnReadFile
            // 
            this.btnReadFile.Image = Properties.Resources.document_into;
            this.btnReadFile.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnReadFile.Location = new System.Drawing.Point(476, 18);
            this.btnReadFile.Name = "btnReadFile";
            this.btnReadFile.Size = new System.Drawing.Size(114, 37);
            this.btnReadFile.TabIndex = 4;
            this.btnReadFile.Text = "&Indlæs filen";
            this.btnReadFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReadFile.UseVisualStyleBackColor = true;
            this.btnReadFile.Click += new System.EventHandler(this.btnReadFile_Click);
            // 
            // txBody
            // 
            this.txBody.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.txBody.Location = new System.Drawing.Point(3, 18);
            this.txBody.Multiline = true;
            this.txBody.Name = "txBody";
            this.txBody.ReadOnly = true;
            this.txBody.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txBody.Size = new System.Drawing.Size(467, 309);
            this.txBody.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 15);
            this.label3.TabIndex = 2;
            this.label3.Text = "Indhold i filen:";
            // 
            // frmApiDataReader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(806, 349);
            this.Controls.Add(this.pnl2);
            this.Controls.Add(this.pnl1);
            this.Controls.Add(this.pnlButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmApiDataReader";
            this.Text = "Indlæsning af ekstern data";
            this.Load += new System.EventHandler(this.frmApiDataReader_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvApiFiles)).EndInit();
            this.cmsApiFile.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.pnl1.ResumeLayout(false);
            this.pnl1.PerformLayout();
            this.pnl2.ResumeLayout(false);
            this.pnl2.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvApiFiles;
        private System.Windows.Forms.DataGridViewTextBoxColumn Filename;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ContextMenuStrip cmsApiFile;
        private System.Windows.Forms.ToolStripMenuItem vælgFilTilIndlæsningToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sletToolStripMenuItem;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pnl1;
        private System.Windows.Forms.Panel pnl2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnReadFile;
        private System.Windows.Forms.TextBox txBody;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Filnavn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DatoTid;
    }
}
