/*
 * Extends Label so that its height follows its text at the current width and, when
 * AutoResizeParent is set, resizes the parent by the same amount. It also shows the full text as a
 * tooltip while the pointer is over the label.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ZalneVio.Controls.TouchScreenControl {
    public class PosLabelEx : Label {
        private ToolTip toolTip;
        public PosLabelEx() {
            toolTip = new ToolTip();
            toolTip.ShowAlways = true;
            this.TextChanged += LabelEx_TextChanged;
            this.MouseLeave += LabelEx_MouseLeave;
            this.MouseEnter += LabelEx_MouseEnter;
            this.SizeChanged += LabelEx_SizeChanged;
        }
        private int _oldw = 0;
        private void LabelEx_SizeChanged(object sender, EventArgs e)
        {
            // Wrapping depends on width, so a change of height alone skips the refit.
            if (this.Width == _oldw) return;
            LabelEx_TextChanged(null, null);
            _oldw = this.Width;
        }
        public bool AutoResizeParent { get; set; }
        private void LabelEx_TextChanged(object sender, EventArgs e)
        {
            int oldh = this.Height;
            var size= this.GetPreferredSize(this.Size);
            this.Size = new Size(this.Width, size.Height);
            if (this.Parent != null && AutoResizeParent)
            {
                // Adds only the change in the label's height: if the label goes from 20 to 40
                // pixels on a 100-pixel parent, the parent becomes 120.
                this.Parent.Size = new Size(this.Parent.Width, size.Height-oldh+ this.Parent.Height);
            }
            
            toolTip.SetToolTip(this, this.Text);
        }
        private void LabelEx_MouseLeave(object sender, EventArgs e) {
            toolTip.RemoveAll();
        }
        private void LabelEx_MouseEnter(object sender, EventArgs e) {
            toolTip.SetToolTip(this, this.Text);
        }
    }
}
