using System.Windows.Forms;

namespace ZalneVio.Controls
{
    /// <summary>
    /// 分组框，沿用 GroupBox 的工具箱图标。
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(GroupBox))]
    public class GroupBoxPos : GroupBox
    {
        public GroupBoxPos()
        { }
    }
}
