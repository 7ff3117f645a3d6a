/*
 * A 181x136 user control holding three auto-sized transparent labels at fixed positions, the third
 * anchored to the bottom left. Each label's text and Tag are set through write-only properties;
 * the second label can be moved and its size read. A click on any label raises PTypeControlClick
 * with that label as sender, so handlers read the label's Tag; clicks on the control outside the
 * labels raise nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalneVio.Controls.TouchScreenControl
{
    /// <summary>
    /// 触屏商品按钮：三行文字（编号、名称、价格），点击任一行文字触发 PTypeControlClick，
    /// sender 为被点击的文字标签（其 Tag 由 labelTag1..3 设置）。
    /// </summary>
    public class PTypeControl : UserControl
    {
        private readonly Label label1 = new Label();
        private readonly Label label2 = new Label();
        private readonly Label label3 = new Label();

        /// <summary>
        /// 点击文字标签
        /// </summary>
        public event EventHandler PTypeControlClick;

        public PTypeControl()
        {
            // Allows a transparent BackColor.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
            this.Size = new Size(181, 136);

            label1.AutoSize = true;
            label1.Location = new Point(6, 6);

            label2.AutoSize = true;
            label2.Location = new Point(6, 56);

            label3.AutoSize = true;
            // Anchored bottom left, the price label keeps its distance from the bottom edge when
            // the control is resized.
            label3.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            label3.Location = new Point(6, 110);

            foreach (Label label in new[] { label1, label2, label3 })
            {
                label.BackColor = Color.Transparent;
                label.Click += Label_Click;
                this.Controls.Add(label);
            }
        }

        private void Label_Click(object sender, EventArgs e)
        {
            // Forwards the clicked label and the original event args unchanged.
            if (PTypeControlClick != null)
                PTypeControlClick(sender, e);
        }

        /// <summary>
        /// 第一行文字（编号）
        /// </summary>
        public string lable1Text
        {
            set { label1.Text = value; }
        }

        /// <summary>
        /// 第二行文字（名称）
        /// </summary>
        public string lable2Text
        {
            set { label2.Text = value; }
        }

        /// <summary>
        /// 第三行文字（价格）
        /// </summary>
        public string lable3Text
        {
            set { label3.Text = value; }
        }

        public object labelTag1
        {
            set { label1.Tag = value; }
        }

        public object labelTag2
        {
            set { label2.Tag = value; }
        }

        public object labelTag3
        {
            set { label3.Tag = value; }
        }

        /// <summary>
        /// 第二行文字的位置
        /// </summary>
        public Point label2Location
        {
            set { label2.Location = value; }
        }

        /// <summary>
        /// 第二行文字的大小
        /// </summary>
        public Size label2Size
        {
            // The label is auto-sized, so its size follows the text set through lable2Text.
            get { return label2.Size; }
        }
    }
}
