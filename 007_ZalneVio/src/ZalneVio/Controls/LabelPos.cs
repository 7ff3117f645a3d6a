using System.Windows.Forms;

namespace ZalneVio.Controls
{
    /// <summary>
    /// 标签，沿用 Label 的工具箱图标。
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(Label))]
    public class LabelPos : Label
    {
        public LabelPos()
        { }
    }
}
