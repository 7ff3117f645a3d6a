using System.Windows.Forms;

namespace ZalneVio.Controls
{
    /// <summary>
    /// 复选框，沿用 CheckBox 的工具箱图标。
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(CheckBox))]
    public class CheckBoxPos : CheckBox
    {
        public CheckBoxPos()
        { }
    }
}
