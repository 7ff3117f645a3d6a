/*
 * A spinner of eight dots on a circle, driven by a Windows Forms timer: each 100 ms tick advances
 * step and repaints, and OnPaint gives each dot an opacity by how far it lies behind step. Start
 * resets step to 0 and starts the timer; Stop halts it, and since OnPaint draws no dots while the
 * timer is off, only the background remains. Dispose stops and releases the timer.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZalneVio.Controls
{
    /// <summary>
    /// 加载中的旋转圆点：Start 开始转动，Stop 停止
    /// </summary>
    [ToolboxBitmap(typeof(ProgressBar))]
    public class LoadingProgressPos : UserControl
    {
        private const int DotCount = 8;
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread and may call Invalidate directly.
        /// </summary>
        private readonly Timer timer = new Timer();
        private int step;

        public LoadingProgressPos()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
            this.Size = new Size(50, 50);
            timer.Interval = 100;
            timer.Tick += (sender, e) =>
            {
                // Wraps around through 0..7.
                step = (step + 1) % DotCount;
                Invalidate();
            };
        }

        /// <summary>
        /// 开始转动
        /// </summary>
        public void Start()
        {
            step = 0;
            timer.Start();
            Invalidate();
        }

        /// <summary>
        /// 停止转动
        /// </summary>
        public void Stop()
        {
            timer.Stop();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!timer.Enabled)
                return;

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // Dot size and radius come from the shorter side so the circle fits a non-square
            // control; at the default 50x50, dot is about 8.33 and radius about 19.83, leaving a
            // 1-pixel margin around the outer dots.
            int size = Math.Min(Width, Height);
            float dot = size / 6f;
            float radius = size / 2f - dot / 2f - 1;
            PointF center = new PointF(Width / 2f, Height / 2f);
            for (int i = 0; i < DotCount; i++)
            {
                // 越靠近当前位置的点颜色越深
                int age = (step - i + DotCount) % DotCount;
                // 200 / 8 = 25 per step, so alpha runs from 255 for the dot at step down to 80 for
                // age 7.
                int alpha = 255 - age * (200 / DotCount);
                // Angle 0 is at the right, and since screen y grows downward, increasing i goes
                // clockwise.
                double angle = 2 * Math.PI * i / DotCount;
                float x = center.X + (float)(radius * Math.Cos(angle)) - dot / 2f;
                float y = center.Y + (float)(radius * Math.Sin(angle)) - dot / 2f;
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(alpha, 16, 133, 224)))
                {
                    e.Graphics.FillEllipse(brush, x, y, dot, dot);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer.Stop();
                timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
