/*
 * Builds a closed GraphicsPath over a rectangle with a chosen set of corners rounded, which
 * callers turn into a Region to clip controls. Each rounded corner is a 90° arc inside a
 * radius-by-radius box, so the curve itself has half that radius. Straight edges come from the
 * lines GraphicsPath inserts between consecutive segments of one figure, plus CloseFigure. The
 * correction flag pulls the right and bottom edges in by one pixel.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace ZalneVio.Controls
{
    public static class GraphicsPathHelper
    {
        /// <summary>
        /// 返回指定区域的路径
        /// </summary>
        /// <param name="rect">区域</param>
        /// <param name="correction">如果是左、上、下，则向内缩进一个像素，这样画出来的下边框就在控件内部，不会显示到外面。</param>
        /// <returns></returns>
        public static GraphicsPath CreatePath(Rectangle rect, int radius, RoundStyle style, bool correction)
        {
            GraphicsPath path = new GraphicsPath();
            // dc is subtracted only from right and bottom coordinates; e.g. rect (0,0,100,40) with
            // correction puts the right edge at 99 and the bottom at 39, so a stroke along them
            // stays inside the control.
            int dc = correction ? 1 : 0;
            switch (style)
            {
                case RoundStyle.None:
                    path.AddRectangle(rect);
                    break;
                case RoundStyle.All:
                    // Arcs are added clockwise from the top-left, so the path joins each arc's end
                    // to the next arc's start with the straight top, right and bottom edges.
                    path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
                    path.AddArc(rect.Right - radius - dc, rect.Y, radius, radius, 270, 90);
                    path.AddArc(rect.Right - radius - dc, rect.Bottom - radius - dc, radius, radius, 0, 90);
                    path.AddArc(rect.X, rect.Bottom - radius - dc, radius, radius, 90, 90);
                    break;
                case RoundStyle.Left:
                    path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
                    // One explicit line covers the square right side; the joins from the top arc's
                    // end and to the bottom arc's start supply the square corners.
                    path.AddLine(rect.Right - dc, rect.Y, rect.Right - dc, rect.Bottom - dc);
                    path.AddArc(rect.X, rect.Bottom - radius - dc, radius, radius, 90, 90);
                    break;
                case RoundStyle.Right:
                    path.AddArc(rect.Right - radius - dc, rect.Y, radius, radius, 270, 90);
                    path.AddArc(rect.Right - radius - dc, rect.Bottom - radius - dc, radius, radius, 0, 90);
                    path.AddLine(rect.X, rect.Bottom - dc, rect.X, rect.Y);
                    break;
                case RoundStyle.Top:
                    path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
                    path.AddArc(rect.Right - radius - dc, rect.Y, radius, radius, 270, 90);
                    path.AddLine(rect.Right - dc, rect.Bottom - dc, rect.X, rect.Bottom - dc);
                    break;
                case RoundStyle.Bottom:
                    path.AddArc(rect.Right - radius - dc, rect.Bottom - radius - dc, radius, radius, 0, 90);
                    path.AddArc(rect.X, rect.Bottom - radius - dc, radius, radius, 90, 90);
                    path.AddLine(rect.X, rect.Y, rect.Right - dc, rect.Y);
                    break;
                // An unrecognised style adds no segments, leaving the path empty.
                default:
                    break;
            }
            // Closing draws the last edge back to the first point, e.g. the left side for
            // RoundStyle.All.
            path.CloseFigure();
            return path;
        }
    }
}
