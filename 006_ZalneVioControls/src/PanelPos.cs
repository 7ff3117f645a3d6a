/*
 * A Panel that shows a one-pixel border through four thin child panels docked to its edges instead
 * of painting one. BorderColor and BorderVisible copy their values onto all four strips, so those
 * strips are the whole visible border state. Double buffering is turned on in the constructor and
 * again on every resize.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ZalneVio.Controls
{
    [ToolboxBitmap(typeof(Panel))]
    public class PanelPos : Panel
    {
        private Panel panelTop = new Panel();
        private Panel panelBottom = new Panel();
        private Panel panelLeft = new Panel();
        private Panel panelRight = new Panel();

        public PanelPos()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();
            // Runs in the constructor so the strips exist before any BorderColor or BorderVisible
            // setter touches them.
            CreateBorderControl();
        }

        /// <summary>
        /// 创建边框
        /// </summary>
        private void CreateBorderControl()
        {
            panelTop = new Panel();
            panelTop.Height = 1;
            panelTop.BorderStyle = BorderStyle.None;
            // borderColor still holds the default Color value here, so the strips keep it until
            // BorderColor is assigned.
            panelTop.BackColor = borderColor;
            panelTop.Dock = DockStyle.Top;
            // The order of these Add calls decides which docked strips take the corners, so
            // reordering them changes how the edges meet.
            this.Controls.Add(this.panelTop);

            panelRight = new Panel();
            panelRight.Width = 1;
            panelRight.BorderStyle = BorderStyle.None;
            panelRight.BackColor = borderColor;
            panelRight.Dock = DockStyle.Right;
            this.Controls.Add(this.panelRight);

            panelBottom = new Panel();
            panelBottom.Height = 1;
            panelBottom.BorderStyle = BorderStyle.None;
            panelBottom.BackColor = borderColor;
            panelBottom.Dock = DockStyle.Bottom;
            this.Controls.Add(this.panelBottom);


            panelLeft = new Panel();
            panelLeft.Width = 1;
            panelLeft.BorderStyle = BorderStyle.None;
            panelLeft.BackColor = borderColor;
            panelLeft.Dock = DockStyle.Left;
            this.Controls.Add(this.panelLeft);
            
        }

        /// <summary>
        /// Backing value for BorderColor; the setter pushes it onto all four strips.
        /// </summary>
        private Color borderColor;
        public Color BorderColor
        {
            get { return borderColor; }
            set 
            { 
                borderColor = value;

                panelTop.BackColor = borderColor;
                panelBottom.BackColor = borderColor;
                panelLeft.BackColor = borderColor;
                panelRight.BackColor = borderColor;
            }
        }

        /// <summary>
        /// Writing this field directly does not show or hide the strips; only the property setter
        /// does.
        /// </summary>
        public bool borderVisible = true;
        public bool BorderVisible
        {
            get { return borderVisible; }
            set 
            {
                borderVisible = value;
                panelTop.Visible = borderVisible;
                panelBottom.Visible = borderVisible;
                panelLeft.Visible = borderVisible;
                panelRight.Visible = borderVisible;
            }
        }

        /// <summary>
        /// 重置大小时执行
        /// </summary>
        /// <param name="eventargs"></param>
        protected override void OnResize(EventArgs eventargs)
        {
            // Re-enables double buffering on each resize, before the base handler lays out the
            // docked strips.
            this.DoubleBuffered = true;
            base.OnResize(eventargs);
        }

    }
}
