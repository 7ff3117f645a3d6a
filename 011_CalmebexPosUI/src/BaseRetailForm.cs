/*
 * Base form for borderless retail windows. A mouse release within the top 30 pixels opens the
 * title-bar menu on a right click. A left release in the right-most 40 pixels of that strip runs
 * the close callback. UIData builds a RetailUIData over the form when it is first needed.
 */
using System.Drawing;
using System.Windows.Forms;
using Calmebex.PosModel;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 零售窗体基类：无边框窗体顶部的标题栏区域（右上角为关闭区，右键弹出标题栏菜单），
    /// 并提供窗体数据收集接口UIData
    /// </summary>
    public class BaseRetailForm : Form
    {
        /// <summary>
        /// 标题栏区域高度
        /// </summary>
        private const int TitleBarHeight = 30;

        /// <summary>
        /// 右上角关闭区宽度
        /// </summary>
        private const int CloseBoxWidth = 40;

        /// <summary>
        /// 在关闭区松开鼠标时执行的方法
        /// </summary>
        public HotKeyMethod doMouseUpWhenClose;

        /// <summary>
        /// 标题栏右键菜单
        /// </summary>
        protected ContextMenuStrip _contextMenuStrip;

        private IUIData uiData;

        /// <summary>
        /// 窗体数据
        /// </summary>
        internal IUIData UIData
        {
            get
            {
                // The object is created on first access and reused after that.
                if (uiData == null)
                    uiData = new RetailUIData(this);
                return uiData;
            }
        }

        public BaseRetailForm()
        {
            this.MouseUp += new MouseEventHandler(BaseRetailForm_MouseUp);
        }

        private void BaseRetailForm_MouseUp(object sender, MouseEventArgs e)
        {
            // Releases below the title strip are ignored, so clicks in the body never open the
            // menu or run the callback.
            if (e.Y > TitleBarHeight)
                return;
            if (e.Button == MouseButtons.Right && _contextMenuStrip != null)
            {
                _contextMenuStrip.Show(this, new Point(e.X, e.Y));
            }
            else if (e.Button == MouseButtons.Left && e.X >= this.ClientSize.Width - CloseBoxWidth && doMouseUpWhenClose != null)
            {
                doMouseUpWhenClose();
            }
        }
    }
}
