/*
 * A DateTimePicker that only adds the DateTimePicker toolbox icon for the designer.
 */
using System.Windows.Forms;

namespace ZalneVio.Controls
{
    /// <summary>
    /// 日期选择，沿用 DateTimePicker 的工具箱图标。
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(DateTimePicker))]
    public class DateTimePickerPos : DateTimePicker
    {
        public DateTimePickerPos()
        { }
    }
}
