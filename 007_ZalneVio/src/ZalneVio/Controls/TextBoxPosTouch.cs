/*
 * A borderless single-line TextBox for touch input, sized 315×42 by default, with a light grey
 * background and a 24 px font, and clipped to a region that GraphicsPathHelper builds from the
 * client rectangle.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace ZalneVio.Controls
{
    /// <summary>
    /// 系统中使用的文本输入框
    /// </summary>
    public class TextBoxPosTouch : TextBox
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 初始化文本框输入类
        /// </summary>
        public TextBoxPosTouch()
        {
            InitializeComponent();
            // AutoSize has to be off, or the TextBox would size its height to the font and ignore
            // the 42 px height.
            this.AutoSize = false;
            this.Size = new System.Drawing.Size(315, 42);
            this.BackColor = getARGB("#EBEBEB");
            this.BorderStyle = BorderStyle.None;
            this.TextAlign = HorizontalAlignment.Left;
            this.Font = new Font("微软雅黑", 24.0f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.Region = new Region(GraphicsPathHelper.CreatePath(this.ClientRectangle, 7, RoundStyle.All, false));
        }

        private Color getARGB(string strColor)
        {
            // Parses an HTML colour string such as "#EBEBEB" into a Color.
            return ColorTranslator.FromHtml(strColor);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.AutoSize = false;
            // The region is fixed to the size it was built from, so it is rebuilt on every resize,
            // and AutoSize is turned off again here.
            this.Region = new Region(GraphicsPathHelper.CreatePath(this.ClientRectangle, 7, RoundStyle.All, false));

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
