/*
 * A TableLayoutPanel that only adds the TableLayoutPanel toolbox icon for the designer.
 */
using System.Windows.Forms;

namespace ZalneVio.Controls
{
    /// <summary>
    /// 表格布局面板，沿用 TableLayoutPanel 的工具箱图标。
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(TableLayoutPanel))]
    public class TableLayoutPanelPos : TableLayoutPanel
    {
        public TableLayoutPanelPos()
        { }
    }
}
