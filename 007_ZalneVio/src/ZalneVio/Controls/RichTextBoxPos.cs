/*
 * A RichTextBox that only adds the RichTextBox toolbox icon for the designer.
 */
using System.Windows.Forms;

namespace ZalneVio.Controls
{
    /// <summary>
    /// 多行文本框，沿用 RichTextBox 的工具箱图标。
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(RichTextBox))]
    public class RichTextBoxPos : RichTextBox
    {
        public RichTextBoxPos()
        { }
    }
}
