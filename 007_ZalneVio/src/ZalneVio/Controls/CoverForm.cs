/*
 * A borderless black form at 30% opacity that, once shown, takes the bounds of its owner, or of
 * the primary screen when it has no owner, so it dims whatever lies under it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalneVio.Controls
{
    /// <summary>
    /// 半透明遮罩窗体：弹出对话框时盖在主窗体上（见 ShowFormDialogHelper）。
    /// 有所有者时覆盖所有者窗体，否则覆盖整个屏幕。
    /// </summary>
    public class CoverForm : Form
    {
        public CoverForm()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.ShowIcon = false;
            this.ControlBox = false;
            this.BackColor = Color.Black;
            this.Opacity = 0.3;
            // Manual start position lets OnShown set Bounds without the form first placing itself.
            this.StartPosition = FormStartPosition.Manual;
            this.Text = string.Empty;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (Owner != null)
            {
                // Bounds are copied once when shown; later moves or resizes of the owner are not
                // followed.
                this.Bounds = Owner.Bounds;
            }
            else
            {
                this.Bounds = Screen.PrimaryScreen.Bounds;
            }
        }
    }
}
