using System.Windows.Forms;

namespace ZalneVio.Controls
{
    /// <summary>
    /// 按钮，沿用 Button 的工具箱图标。
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(Button))]
    public class ButtonPosEx : Button
    {
        public ButtonPosEx()
        { }
    }
}
