/*
 * A MonthCalendar that only adds the MonthCalendar toolbox icon for the designer.
 */
using System.Windows.Forms;

namespace ZalneVio.Controls
{
    /// <summary>
    /// 月历，沿用 MonthCalendar 的工具箱图标。
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(MonthCalendar))]
    public class MonthCalendarPos : MonthCalendar
    {
        public MonthCalendarPos()
        { }
    }
}
