namespace Elog
{
    partial class ucDateTime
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
            this.lbMinutter = new System.Windows.Forms.Label();
            this.lbYear = new System.Windows.Forms.Label();
            this.lbMnd = new System.Windows.Forms.Label();
            this.lbTimer = new System.Windows.Forms.Label();
            this.lbDay = new System.Windows.Forms.Label();
            this.pbCalender = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txMinute = new System.Windows.Forms.TextBox();
            this.txHour = new System.Windows.Forms.TextBox();
            this.txYear = new System.Windows.Forms.TextBox();
            this.txMonth = new System.Windows.Forms.TextBox();
            this.txDay = new System.Windows.Forms.TextBox();
            this.DatoJusteretTimer = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbCalender)).BeginInit();
            this.SuspendLayout();
            // 
            // lbMinutter
            // 
            this.lbMinutter.AutoSize = true;
            this.lbMinutter.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lbMinutter.Location = new System.Drawing.Point(204, 0);
            this.lbMinutter.Name = "lbMinutter";
            this.lbMinutter.Size = new System.Drawing.Size(38, 13);
            this.lbMinutter.TabIndex = 40;
            this.lbMinutter.Text = "Minut";
            // 
            // lbYear
            // 
            this.lbYear.AutoSize = true;
            this.lbYear.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lbYear.Location = new System.Drawing.Point(0, 0);
            this.lbYear.Name = "lbYear";
            this.lbYear.Size = new System.Drawing.Size(18, 13);
            this.lbYear.TabIndex = 32;
            this.lbYear.Text = "År";
            // 
            // lbMnd
            // 
            this.lbMnd.AutoSize = true;
            this.lbMnd.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lbMnd.Location = new System.Drawing.Point(52, 0);
            this.lbMnd.Name = "lbMnd";
            this.lbMnd.Size = new System.Drawing.Size(43, 13);
            this.lbMnd.TabIndex = 34;
            this.lbMnd.Text = "Måned";
            // 
            // lbTimer
            // 
            this.lbTimer.AutoSize = true;
            this.lbTimer.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lbTimer.Location = new System.Drawing.Point(161, 0);
            this.lbTimer.Name = "lbTimer";
            this.lbTimer.Size = new System.Drawing.Size(31, 13);
            this.lbTimer.TabIndex = 38;
            this.lbTimer.Text = "Time";
            // 
            // lbDay
            // 
            this.lbDay.AutoSize = true;
            this.lbDay.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lbDay.Location = new System.Drawing.Point(105, 0);
            this.lbDay.Name = "lbDay";
            this.lbDay.Size = new System.Drawing.Size(28, 13);
            this.lbDay.TabIndex = 36;
            this.lbDay.Text = "Dag";
            // 
            // pbCalender
            // 
            this.pbCalender.Image = global::Elog.Properties.Resources.date_time;
            this.pbCalender.Location = new System.Drawing.Point(254, 10);
            this.pbCalender.Margin = new System.Windows.Forms.Padding(4);
            this.pbCalender.Name = "pbCalender";
            this.pbCalender.Size = new System.Drawing.Size(24, 24);
            this.pbCalender.TabIndex = 45;
            this.pbCalender.TabStop = false;
            this.pbCalender.Click += new System.EventHandler(this.pbCalender_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(197, 16);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(10, 15);
            this.label1.TabIndex = 44;
            this.label1.Text = ":";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(44, 16);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(12, 15);
            this.label4.TabIndex = 43;
            this.label4.Text = "-";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(91, 16);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(12, 15);
            this.label3.TabIndex = 42;
            this.label3.Text = "-";
            // 
            // txMinute
            // 
            this.txMinute.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.txMinute.Location = new System.Drawing.Point(210, 14);
            this.txMinute.Margin = new System.Windows.Forms.Padding(4);
            this.txMinute.MaxLength = 2;
            this.txMinute.Name = "txMinute";
            this.txMinute.Size = new System.Drawing.Size(28, 20);
            this.txMinute.TabIndex = 41;
            // 
            // txHour
            // 
            this.txHour.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.txHour.Location = new System.Drawing.Point(166, 14);
            this.txHour.Margin = new System.Windows.Forms.Padding(4);
            this.txHour.MaxLength = 2;
            this.txHour.Name = "txHour";
            this.txHour.Size = new System.Drawing.Size(28, 20);
            this.txHour.TabIndex = 39;
            // 
            // txYear
            // 
            this.txYear.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.txYear.Location = new System.Drawing.Point(0, 14);
            this.txYear.Margin = new System.Windows.Forms.Padding(4);
            this.txYear.MaxLength = 4;
            this.txYear.Name = "txYear";
            this.txYear.Size = new System.Drawing.Size(42, 20);
            this.txYear.TabIndex = 33;
            // 
            // txMonth
            // 
            this.txMonth.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.txMonth.Location = new System.Drawing.Point(59, 14);
            this.txMonth.Margin = new System.Windows.Forms.Padding(4);
            this.txMonth.MaxLength = 2;
            this.txMonth.Name = "txMonth";
            this.txMonth.Size = new System.Drawing.Size(28, 20);
            this.txMonth.TabIndex = 35;
            // 
            // txDay
            // 
            this.txDay.BackColor = System.Drawing.SystemColors.Window;
            this.txDay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.txDay.Location = new System.Drawing.Point(105, 14);
            this.txDay.Margin = new System.Windows.Forms.Padding(4);
            this.txDay.MaxLength = 2;
            this.txDay.Name = "txDay";
            this.txDay.Size = new System.Drawing.Size(28, 20);
            this.txDay.TabIndex = 37;
            // 
            // DatoJusteretTimer
            // 
            this.DatoJusteretTimer.Interval = 500;
            this.DatoJusteretTimer.Tick += new System.EventHandler(this.DatoJusteretTimer_Tick);
            // 
            // ucDateTime
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.lbMinutter);
            this.Controls.Add(this.lbYear);
            this.Controls.Add(this.lbMnd);
            this.Controls.Add(this.lbTimer);
            this.Controls.Add(this.lbDay);
            this.Controls.Add(this.pbCalender);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txMinute);
            this.Controls.Add(this.txHour);
            this.Controls.Add(this.txYear);
            this.Controls.Add(this.txMonth);
            this.Controls.Add(this.txDay);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ucDateTime";
            this.Size = new System.Drawing.Size(283, 36);
            this.Load += new System.EventHandler(this.ucDateTime_Load);
            this.Leave += new System.EventHandler(this.ucDateTime_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.pbCalender)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbMinutter;
        private System.Windows.Forms.Label lbYear;
        private System.Windows.Forms.Label lbMnd;
        private System.Windows.Forms.Label lbTimer;
        private System.Windows.Forms.Label lbDay;
        private System.Windows.Forms.PictureBox pbCalender;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        internal System.Windows.Forms.TextBox txMinute;
        internal System.Windows.Forms.TextBox txHour;
        internal System.Windows.Forms.TextBox txYear;
        internal System.Windows.Forms.TextBox txMonth;
        internal System.Windows.Forms.TextBox txDay;
        private System.Windows.Forms.Timer DatoJusteretTimer;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
