/*
 * Borderless pop-up calendar that lets the user pick one date and closes itself on selection, on
 * Escape or on losing focus; the caller reads IsSelected and SelecotrrDate afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Calmebex.PosUI
{
    public partial class DateTimePickerForm : Form
    {
        /// <summary>
        /// Counts Close calls so that ThisClose closes the form only once, even when several
        /// events, such as a date selection followed by Deactivate, fire in turn.
        /// </summary>
        private int closeCount = 0;
        public DateTimePickerForm()
        {
            InitializeComponent();

            // KeyPreview lets the form see Escape as well as the calendar, so one key press can
            // reach both handlers; closeCount absorbs the second call.
            this.KeyPreview = true;
            this.KeyDown += new KeyEventHandler(DateTimePickerForm_KeyDown);
            this.ActiveControl = monthSelecotr;
            monthSelecotr.KeyDown += new KeyEventHandler(monthSelecotr_KeyDown);
        }
        void monthSelecotr_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.ThisClose();
            }
        }
        void DateTimePickerForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.ThisClose();
            }
        }
        public int X { get; set; }

        public int Y { get; set; }

        public void ReLocation()
        {
            // Aligns the pop-up's right edge with X: with X=500 and a 220-wide calendar, the left
            // edge lands at 280.
            Point point = new Point(this.X - monthSelecotr.Width, this.Y);
            // A manual start position makes the form keep this Location when it is first shown.
            this.StartPosition = FormStartPosition.Manual;
            this.Location = point;
        }
        private void DateTimePickerForm_Deactivate(object sender, EventArgs e)
        {
            this.ThisClose();
        }

        private void monthSelecotr_DateChanged(object sender, DateRangeEventArgs e)
        {

        }

        private void monthSelecotr_DateSelected(object sender, DateRangeEventArgs e)
        {
            this.SelecotrrDate = e.Start;
            this.IsSelected = true;
            this.ThisClose();

        }
        private void ThisClose()
        {
            if (closeCount < 1)
            {
                closeCount++;
                this.Close();
            }
        }
        public System.DateTime SelecotrrDate { get; internal set; }

        /// <summary>
        /// Stays false when the form closes through Escape or deactivation.
        /// </summary>
        public bool IsSelected { get; set; }
    }
}
