namespace Calmebex.PosUI
{
    partial class DateTimePickerForm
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
            this.monthSelecotr = new ZalneVio.Controls.MonthCalendarPos();
            this.SuspendLayout();
            // 
            // monthSelecotr
            // 
            this.monthSelecotr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.monthSelecotr.Location = new System.Drawing.Point(0, 0);
            this.monthSelecotr.Margin = new System.Windows.Forms.Padding(0);
            this.monthSelecotr.MaxSelectionCount = 1;
            this.monthSelecotr.Name = "monthSelecotr";
            this.monthSelecotr.ShowTodayCircle = false;
            this.monthSelecotr.TabIndex = 0;
            this.monthSelecotr.DateChanged += new System.Windows.Forms.DateRangeEventHandler(this.monthSelecotr_DateChanged);
            this.monthSelecotr.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.monthSelecotr_DateSelected);
            // 
            // DateTimePickerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(220, 180);
            this.Controls.Add(this.monthSelecotr);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DateTimePickerForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "DataTimePickerForm";
            this.Deactivate += new System.EventHandler(this.DateTimePickerForm_Deactivate);
            this.ResumeLayout(false);
        }

        internal ZalneVio.Controls.MonthCalendarPos monthSelecotr;
    }
}
