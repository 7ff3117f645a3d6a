/*
 * A PictureBox that only adds the PictureBox toolbox icon for the designer.
 */
using System.Windows.Forms;

namespace ZalneVio.Controls
{
    /// <summary>
    /// 图片框，沿用 PictureBox 的工具箱图标。
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(PictureBox))]
    public class PictureBoxPos : PictureBox
    {
        public PictureBoxPos()
        { }
    }
}
