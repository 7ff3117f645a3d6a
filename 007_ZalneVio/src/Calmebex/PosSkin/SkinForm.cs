/*
 * Base form whose ShowTitle property hides the title bar by switching to a borderless style, and
 * shows it again by putting back the border style it saved.
 */
using System.Windows.Forms;

namespace Calmebex.PosSkin
{
    /// <summary>
    /// 收银程序窗体的基类。ShowTitle 为 false 时不显示标题栏（无边框窗体）。
    /// </summary>
    public partial class SkinForm : Form
    {
        private bool showTitle = true;
        /// <summary>
        /// Restored when the title comes back. It stays Sizable until the title has been hidden at
        /// least once.
        /// </summary>
        private FormBorderStyle titleBorderStyle = FormBorderStyle.Sizable;

        public SkinForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 是否显示标题栏
        /// </summary>
        public bool ShowTitle
        {
            get { return showTitle; }
            set
            {
                // Setting the same value again does nothing. This keeps a second false from saving
                // None over the border style already remembered.
                if (showTitle == value)
                    return;
                showTitle = value;
                if (!showTitle)
                {
                    // 记住原来的边框样式，重新显示标题栏时恢复
                    titleBorderStyle = FormBorderStyle;
                    FormBorderStyle = FormBorderStyle.None;
                }
                else if (FormBorderStyle == FormBorderStyle.None)
                {
                    // The saved style is restored only if the border is still None, so a style set
                    // while the title was hidden is kept.
                    FormBorderStyle = titleBorderStyle;
                }
            }
        }
    }
}
