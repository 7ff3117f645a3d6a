/*
 * Builds the message dialog at run time. It sets the caption and text, shows the system icon that
 * matches the MessageBoxIcon or hides the icon box, and creates one button for each DialogResult
 * of the chosen MessageBoxButtons. Those buttons set the Cancel and Accept buttons and whether the
 * close box appears. LayoutForm then sizes the window to fit the wrapped text and the row of
 * buttons. When the form is shown, the first button gets focus.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Calmebex.PosSkin;

namespace Calmebex.MessageBoxForm
{
    /// <summary>
    /// ExtMessageBox 的消息窗体：图标、消息文字和一排按钮，点按钮返回对应的 DialogResult。
    /// </summary>
    public partial class ExtMessageForm : SkinForm
    {
        /// <summary>
        /// Text wider than 420 pixels wraps onto further lines instead of widening the window.
        /// </summary>
        private const int MaxTextWidth = 420;
        private readonly List<Button> buttons = new List<Button>();

        public ExtMessageForm(string text, string caption, MessageBoxButtons messageButtons, MessageBoxIcon icon, string[] buttonTexts)
        {
            InitializeComponent();

            this.Text = caption ?? string.Empty;
            this.lblText.Text = text ?? string.Empty;

            // MessageBoxIcon.None has no icon here. Icon values that share a numeric value with
            // Error, Question, Warning or Information get that icon.
            Icon image = GetIcon(icon);
            if (image != null)
            {
                this.picIcon.Image = image.ToBitmap();
            }
            else
            {
                this.picIcon.Visible = false;
                // With no icon, the text moves left into the icon's place at x = 20, so no blank
                // gap is left.
                this.lblText.Left = this.picIcon.Left;
            }

            DialogResult[] results = GetResults(messageButtons);
            for (int i = 0; i < results.Length; i++)
            {
                // A custom text applies only when it exists at that index and is not empty. For
                // example, {"保存"} with YesNo gives "保存" and then "否".
                string buttonText = buttonTexts != null && i < buttonTexts.Length && !string.IsNullOrEmpty(buttonTexts[i])
                    ? buttonTexts[i] : GetDefaultText(results[i]);
                Button button = new Button();
                button.Text = buttonText;
                button.DialogResult = results[i];
                button.AutoSize = true;
                button.MinimumSize = new Size(80, 28);
                button.UseVisualStyleBackColor = true;
                button.TabIndex = i;
                buttons.Add(button);

                // A Cancel result makes that button close the dialog on Esc.
                if (results[i] == DialogResult.Cancel)
                    this.CancelButton = button;
            }
            // 只有“确定”时 Esc 也关闭
            if (this.CancelButton == null && messageButtons == MessageBoxButtons.OK)
                this.CancelButton = buttons[0];
            // 没有“取消”的选择题（是/否、中止/重试/忽略）不能直接关闭
            this.ControlBox = this.CancelButton != null;
            // Enter always triggers the first result, for example Yes for YesNo.
            this.AcceptButton = buttons[0];

            // 从右往左排列，先加最后一个
            for (int i = buttons.Count - 1; i >= 0; i--)
                this.pnlButtons.Controls.Add(buttons[i]);

            // Layout has to come after the buttons are in the panel, because their preferred width
            // is measured there.
            LayoutForm();
        }

        /// <summary>
        /// 按钮（依次）
        /// </summary>
        public IList<Button> Buttons
        {
            // Callers cannot add or remove buttons through this list, but they can still change
            // each button.
            get { return buttons.AsReadOnly(); }
        }

        /// <summary>
        /// 按文字大小调整窗体大小
        /// </summary>
        private void LayoutForm()
        {
            this.lblText.MaximumSize = new Size(MaxTextWidth, 0);
            Size textSize = this.lblText.GetPreferredSize(new Size(MaxTextWidth, 0));
            // The content row is as tall as the wrapped text, or as the 32-pixel icon if that is
            // taller and visible.
            int contentHeight = Math.Max(textSize.Height, this.picIcon.Visible ? this.picIcon.Height : 0);
            int buttonsWidth = this.pnlButtons.GetPreferredSize(Size.Empty).Width;
            // As an example, an icon is shown (text Left = 64), the text is 200 wide and the
            // buttons are 190 wide. The width is then max(64 + 200 + 24, 190 + 24) = 288, and it
            // never drops below 260.
            int width = Math.Max(this.lblText.Left + textSize.Width + 24, buttonsWidth + 24);
            width = Math.Max(width, 260);
            // The height is 20 + content + 20 + the 44-pixel button panel. One line of text next
            // to an icon gives 20 + 32 + 20 + 44 = 116.
            this.ClientSize = new Size(width, 20 + contentHeight + 20 + this.pnlButtons.Height);
            if (this.picIcon.Visible && textSize.Height < this.picIcon.Height)
                this.lblText.Top = this.picIcon.Top + (this.picIcon.Height - textSize.Height) / 2;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Focus is set after the form is shown, so a key press right after opening goes to the
            // first button.
            buttons[0].Focus();
        }

        private static Icon GetIcon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error:
                    return SystemIcons.Error;
                case MessageBoxIcon.Question:
                    return SystemIcons.Question;
                case MessageBoxIcon.Warning:
                    return SystemIcons.Warning;
                case MessageBoxIcon.Information:
                    return SystemIcons.Information;
                default:
                    return null;
            }
        }

        /// <summary>
        /// 各按钮组合依次对应的结果
        /// </summary>
        internal static DialogResult[] GetResults(MessageBoxButtons messageButtons)
        {
            // OK, and any value not listed, gives a single OK result.
            switch (messageButtons)
            {
                case MessageBoxButtons.OKCancel:
                    return new[] { DialogResult.OK, DialogResult.Cancel };
                case MessageBoxButtons.AbortRetryIgnore:
                    return new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                case MessageBoxButtons.YesNoCancel:
                    return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case MessageBoxButtons.YesNo:
                    return new[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.RetryCancel:
                    return new[] { DialogResult.Retry, DialogResult.Cancel };
                default:
                    return new[] { DialogResult.OK };
            }
        }

        /// <summary>
        /// OK, and any result not listed, gets "确定".
        /// </summary>
        private static string GetDefaultText(DialogResult result)
        {
            switch (result)
            {
                case DialogResult.Cancel: return "取消";
                case DialogResult.Abort: return "中止";
                case DialogResult.Retry: return "重试";
                case DialogResult.Ignore: return "忽略";
                case DialogResult.Yes: return "是";
                case DialogResult.No: return "否";
                default: return "确定";
            }
        }
    }
}
