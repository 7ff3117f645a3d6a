/*
 * A Windows Forms control that shows a grid of payment buttons and switches between a primary page
 * and a secondary page. The constructor builds the buttons and hooks up the more/back toggle. It
 * then calls Init, which attaches the same Click, MouseDown and MouseUp handlers to every child.
 * Clicks are forwarded to subscribers through ChildClick. Pressing and releasing a button swaps
 * its background image, chosen by the button's text. isShowMore records which page is currently
 * visible.
 */
namespace PosControls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using ZalneVio.Controls;

    public class ButtonList : UserControl
    {
        private Button btnAccount;
        private Button btnBankCard;
        private Button btnCash;
        private Button btnCzk;
        private Button btngwl;
        private Button btnjf;
        private Button btnMore;
        private Button btnWeChart;
        private Button btnyhq;
        private Button btnZfb;
        private IContainer components = null;
        /// <summary>
        /// Init overwrites the starting value with half the control width, for example 240 / 2 =
        /// 120 with the designer size.
        /// </summary>
        private int childWidth = 120;
        /// <summary>
        /// False while btnCash, btnBankCard, btnWeChart, btnZfb and btnCzk are visible, and true
        /// while btngwl and btnAccount are shown instead; only btnMore_Click flips it after Init.
        /// </summary>
        private bool isShowMore = false;

        /// <summary>
        /// Raised by c_Click for every child button, including btnMore, with the clicked button as
        /// sender.
        /// </summary>
        public event ChildClickHandler ChildClick;

        public ButtonList()
        {
            this.InitializeComponent();
            // btnMore also gets c_Click from Init, so ChildClick subscribers see the page toggle
            // too.
            this.btnMore.Click += new EventHandler(this.btnMore_Click);
            base.SizeChanged += new EventHandler(this.ButtonList_SizeChanged);
            // Must run after InitializeComponent, because Init walks base.Controls and reads
            // Width.
            this.Init();
        }

        private void _childClick(object sender, EventArgs e)
        {
        }

        private void btnMore_Click(object sender, EventArgs e)
        {
            // Detached while visibility and locations change, and reattached at the end, so
            // ButtonList_SizeChanged is not invoked for size changes made during the swap.
            base.SizeChanged -= new EventHandler(this.ButtonList_SizeChanged);
            if (this.isShowMore)
            {
                this.btnjf.Visible = false;
                this.btnyhq.Visible = false;
                this.btngwl.Visible = false;
                this.btnAccount.Visible = false;
                this.btnCash.Visible = true;
                this.btnBankCard.Visible = true;
                this.btnWeChart.Visible = true;
                this.btnZfb.Visible = true;
                this.btnCzk.Visible = true;
                // With the designer layout this is X = 120 and Y = 60 + 60 = 120, returning
                // btnMore to its original cell.
                this.btnMore.Location = new Point(this.btnBankCard.Location.X, this.btnZfb.Location.Y + this.btnZfb.Height);
                this.btnMore.Text = "更多";
                this.btnMore.Image = Images.case_icon_casrd;
                this.isShowMore = false;
            }
            else
            {
                this.btnjf.Visible = false;
                this.btnyhq.Visible = false;
                this.btngwl.Visible = true;
                this.btnAccount.Visible = true;
                this.btnCash.Visible = false;
                this.btnBankCard.Visible = false;
                this.btnWeChart.Visible = false;
                this.btnZfb.Visible = false;
                this.btnCzk.Visible = false;
                // The secondary buttons take over the top row, btngwl at (0,0) and btnAccount at
                // (120,0); btnjf and btnyhq stay hidden on both pages.
                this.btngwl.Location = new Point(this.btnCash.Location.X, this.btnCash.Location.Y);
                this.btnAccount.Location = new Point(this.btnBankCard.Location.X, this.btnBankCard.Location.Y);
                this.btnMore.Image = Images.back;
                this.btnMore.Text = "返回";
                this.isShowMore = true;
            }
            base.SizeChanged += new EventHandler(this.ButtonList_SizeChanged);
        }

        private void c_Click(object sender, EventArgs e)
        {
            if (this.ChildClick != null)
            {
                this.ChildClick(sender, e);
            }
        }

        private void c_MouseDown(object sender, MouseEventArgs e)
        {
            // The text is matched exactly here but trimmed in c_MouseUp. Buttons whose text
            // matches none of the cases, such as btngwl and btnAccount, keep their image.
            string text = (sender as Button).Text;
            if (text != null)
            {
                if (text == "现金")
                {
                    (sender as Button).BackgroundImage = Images.button_f25265;
                    return;
                }
                if (text == "银行卡")
                {
                    (sender as Button).BackgroundImage = Images.button_10b5c2;
                    return;
                }
                if (text == "微信")
                {
                    (sender as Button).BackgroundImage = Images.button_3fa405;
                    return;
                }
                if (text == "支付宝")
                {
                    (sender as Button).BackgroundImage = Images.button_1d85e0;
                    return;
                }
                if (text == "储值卡")
                {
                    (sender as Button).BackgroundImage = Images.button_ca800a;
                    return;
                }
                // btnMore's text alternates between these two labels, so both share one image
                // pair.
                if ((text == "更多") || (text == "返回"))
                {
                    (sender as Button).BackgroundImage = Images.button_808080;
                }
            }
        }

        private void c_MouseUp(object sender, MouseEventArgs e)
        {
            // c_MouseUp restores the image each button was given in InitializeComponent; for
            // example, btnCash starts with button_f2838f and gets it back on release.
            string text = (sender as Button).Text.Trim();
            if (text != null)
            {
                if (text == "现金")
                {
                    (sender as Button).BackgroundImage = Images.button_f2838f;
                    return;
                }
                if (text == "银行卡")
                {
                    (sender as Button).BackgroundImage = Images.button_30c8d1;
                    return;
                }
                if (text == "微信")
                {
                    (sender as Button).BackgroundImage = Images.button_5abc20;
                    return;
                }
                if (text == "支付宝")
                {
                    (sender as Button).BackgroundImage = Images.button_4a9ce0;
                    return;
                }
                if (text == "储值卡")
                {
                    (sender as Button).BackgroundImage = Images.button_df9822;
                    return;
                }
                if ((text == "更多") || (text == "返回"))
                {
                    (sender as Button).BackgroundImage = Images.button_b3b3b3;
                }
            }
        }

        private void ButtonList_SizeChanged(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void Init()
        {
            // Installs a no-op handler so the null check in c_Click passes even when no one else
            // has subscribed.
            if (this.ChildClick == null)
            {
                this.ChildClick = new ChildClickHandler(this._childClick);
            }
            // Only controls present at this point are wired; a child added later gets no handlers.
            foreach (Control control in base.Controls)
            {
                control.Click += new EventHandler(this.c_Click);
                control.MouseDown += new MouseEventHandler(this.c_MouseDown);
                control.MouseUp += new MouseEventHandler(this.c_MouseUp);
            }
            this.childWidth = base.Width / 2;
            // Starts on the primary page; btnyhq is already hidden by the designer code.
            this.btnjf.Visible = false;
            this.btngwl.Visible = false;
            this.btnyhq.Visible = false;
            this.isShowMore = false;
        }

        /// <summary>
        /// Lays out 120x60 cells in a 240x180 control, which holds two columns and three rows.
        /// btnjf, btnyhq, btngwl and btnAccount sit at X 240 or 360, outside that width, until
        /// btnMore_Click moves them.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnAccount = new Button();
            this.btngwl = new Button();
            this.btnyhq = new Button();
            this.btnjf = new Button();
            this.btnMore = new Button();
            this.btnCzk = new Button();
            this.btnZfb = new Button();
            this.btnWeChart = new Button();
            this.btnBankCard = new Button();
            this.btnCash = new Button();
            base.SuspendLayout();
            this.btnAccount.AccessibleName = "1";
            this.btnAccount.BackColor = Color.Transparent;
            this.btnAccount.BackgroundImage = Images.button_b3b3b3;
            this.btnAccount.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnAccount.FlatAppearance.BorderSize = 0;
            this.btnAccount.FlatStyle = FlatStyle.Flat;
            this.btnAccount.Font = new Font("宋体", 18f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.btnAccount.ForeColor = SystemColors.Control;
            this.btnAccount.Location = new Point(360, 0);
            this.btnAccount.Name = "btnAccount";
            this.btnAccount.Size = new Size(120, 60);
            this.btnAccount.TabIndex = 12;
            this.btnAccount.Tag = "2";
            this.btnAccount.Text = "多账户";
            this.btnAccount.UseVisualStyleBackColor = false;
            this.btngwl.AccessibleName = "2";
            this.btngwl.BackColor = Color.Transparent;
            this.btngwl.BackgroundImage = Images.button_b3b3b3;
            this.btngwl.BackgroundImageLayout = ImageLayout.Stretch;
            this.btngwl.FlatAppearance.BorderSize = 0;
            this.btngwl.FlatStyle = FlatStyle.Flat;
            this.btngwl.Font = new Font("宋体", 18f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.btngwl.ForeColor = SystemColors.Control;
            this.btngwl.Location = new Point(240, 120);
            this.btngwl.Name = "btngwl";
            this.btngwl.Size = new Size(120, 60);
            this.btngwl.TabIndex = 11;
            this.btngwl.Tag = "2";
            this.btngwl.Text = "挂往来";
            this.btngwl.UseVisualStyleBackColor = false;
            this.btnyhq.AccessibleName = "1";
            this.btnyhq.BackColor = Color.Transparent;
            this.btnyhq.BackgroundImage = Images.button_b3b3b3;
            this.btnyhq.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnyhq.FlatAppearance.BorderSize = 0;
            this.btnyhq.FlatStyle = FlatStyle.Flat;
            this.btnyhq.Font = new Font("宋体", 18f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.btnyhq.ForeColor = SystemColors.Control;
            this.btnyhq.Location = new Point(240, 60);
            this.btnyhq.Name = "btnyhq";
            this.btnyhq.Size = new Size(120, 60);
            this.btnyhq.TabIndex = 9;
            this.btnyhq.Tag = "2";
            this.btnyhq.Text = "优惠券";
            this.btnyhq.UseVisualStyleBackColor = false;
            this.btnyhq.Visible = false;
            this.btnjf.AccessibleName = "0";
            this.btnjf.BackColor = Color.Transparent;
            this.btnjf.BackgroundImage = Images.button_b3b3b3;
            this.btnjf.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnjf.FlatAppearance.BorderSize = 0;
            this.btnjf.FlatStyle = FlatStyle.Flat;
            this.btnjf.Font = new Font("宋体", 18f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.btnjf.ForeColor = SystemColors.Control;
            this.btnjf.Location = new Point(240, 0);
            this.btnjf.Name = "btnjf";
            this.btnjf.Size = new Size(120, 60);
            this.btnjf.TabIndex = 7;
            this.btnjf.Tag = "2";
            this.btnjf.Text = "积分";
            this.btnjf.UseVisualStyleBackColor = false;
            this.btnMore.AccessibleName = "2";
            this.btnMore.BackColor = Color.Transparent;
            this.btnMore.BackgroundImage = Images.button_b3b3b3;
            this.btnMore.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnMore.FlatAppearance.BorderSize = 0;
            this.btnMore.FlatStyle = FlatStyle.Flat;
            this.btnMore.Font = new Font("宋体", 16f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.btnMore.ForeColor = SystemColors.Control;
            this.btnMore.Image = Images.case_icon_casrd;
            this.btnMore.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnMore.Location = new Point(120, 120);
            this.btnMore.Name = "btnMore";
            this.btnMore.Size = new Size(120, 60);
            this.btnMore.TabIndex = 5;
            this.btnMore.Tag = "1";
            this.btnMore.Text = "更多";
            this.btnMore.TextAlign = ContentAlignment.MiddleRight;
            this.btnMore.UseVisualStyleBackColor = false;
            this.btnCzk.AccessibleName = "2";
            this.btnCzk.BackColor = Color.Transparent;
            this.btnCzk.BackgroundImage = Images.button_df9822;
            this.btnCzk.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnCzk.FlatAppearance.BorderSize = 0;
            this.btnCzk.FlatStyle = FlatStyle.Flat;
            this.btnCzk.Font = new Font("宋体", 16f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.btnCzk.ForeColor = SystemColors.Control;
            this.btnCzk.Image = Images.case_icon_moeny;
            this.btnCzk.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnCzk.Location = new Point(0, 120);
            this.btnCzk.Name = "btnCzk";
            this.btnCzk.Size = new Size(120, 60);
            this.btnCzk.TabIndex = 4;
            this.btnCzk.Tag = "0";
            this.btnCzk.Text = "储值卡";
            this.btnCzk.TextAlign = ContentAlignment.MiddleRight;
            this.btnCzk.UseVisualStyleBackColor = false;
            this.btnZfb.AccessibleName = "1";
            this.btnZfb.BackColor = Color.Transparent;
            this.btnZfb.BackgroundImage = Images.button_4a9ce0;
            this.btnZfb.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnZfb.FlatAppearance.BorderSize = 0;
            this.btnZfb.FlatStyle = FlatStyle.Flat;
            this.btnZfb.Font = new Font("宋体", 16f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.btnZfb.ForeColor = SystemColors.Control;
            this.btnZfb.Image = Images.case_icon_zhifubao;
            this.btnZfb.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnZfb.Location = new Point(120, 60);
            this.btnZfb.Name = "btnZfb";
            this.btnZfb.Size = new Size(120, 60);
            this.btnZfb.TabIndex = 3;
            this.btnZfb.Tag = "1";
            this.btnZfb.Text = "支付宝";
            this.btnZfb.TextAlign = ContentAlignment.MiddleRight;
            this.btnZfb.UseVisualStyleBackColor = false;
            this.btnWeChart.AccessibleName = "1";
            this.btnWeChart.BackColor = Color.Transparent;
            this.btnWeChart.BackgroundImage = Images.button_5abc20;
            this.btnWeChart.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnWeChart.FlatAppearance.BorderSize = 0;
            this.btnWeChart.FlatStyle = FlatStyle.Flat;
            this.btnWeChart.Font = new Font("宋体", 16f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.btnWeChart.ForeColor = SystemColors.Control;
            this.btnWeChart.Image = Images.case_icon_weichat;
            this.btnWeChart.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnWeChart.Location = new Point(0, 60);
            this.btnWeChart.Name = "btnWeChart";
            this.btnWeChart.Size = new Size(120, 60);
            this.btnWeChart.TabIndex = 1;
            this.btnWeChart.Tag = "0";
            this.btnWeChart.Text = "微信";
            this.btnWeChart.TextAlign = ContentAlignment.MiddleRight;
            this.btnWeChart.UseVisualStyleBackColor = false;
            this.btnBankCard.AccessibleName = "0";
            this.btnBankCard.BackColor = Color.Transparent;
            this.btnBankCard.BackgroundImage = Images.button_30c8d1;
            this.btnBankCard.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnBankCard.FlatAppearance.BorderSize = 0;
            this.btnBankCard.FlatStyle = FlatStyle.Flat;
            this.btnBankCard.Font = new Font("宋体", 16f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.btnBankCard.ForeColor = SystemColors.Control;
            this.btnBankCard.Image = Images.case_icon_bankcard;
            this.btnBankCard.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnBankCard.Location = new Point(120, 0);
            this.btnBankCard.Name = "btnBankCard";
            this.btnBankCard.Size = new Size(120, 60);
            this.btnBankCard.TabIndex = 1;
            this.btnBankCard.Tag = "1";
            this.btnBankCard.Text = "银行卡";
            this.btnBankCard.TextAlign = ContentAlignment.MiddleRight;
            this.btnBankCard.UseVisualStyleBackColor = false;
            this.btnCash.AccessibleName = "0";
            this.btnCash.BackColor = Color.Transparent;
            this.btnCash.BackgroundImage = Images.button_f2838f;
            this.btnCash.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnCash.FlatAppearance.BorderSize = 0;
            this.btnCash.FlatStyle = FlatStyle.Flat;
            this.btnCash.Font = new Font("宋体", 16f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.btnCash.ForeColor = SystemColors.Control;
            this.btnCash.Image = Images.case_icon_money;
            this.btnCash.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnCash.Location = new Point(0, 0);
            this.btnCash.Name = "btnCash";
            this.btnCash.Size = new Size(120, 60);
            this.btnCash.TabIndex = 0;
            this.btnCash.Tag = "0";
            this.btnCash.Text = "现金";
            this.btnCash.TextAlign = ContentAlignment.MiddleRight;
            this.btnCash.UseVisualStyleBackColor = false;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            base.Controls.Add(this.btnAccount);
            base.Controls.Add(this.btngwl);
            base.Controls.Add(this.btnyhq);
            base.Controls.Add(this.btnjf);
            base.Controls.Add(this.btnMore);
            base.Controls.Add(this.btnCzk);
            base.Controls.Add(this.btnZfb);
            base.Controls.Add(this.btnWeChart);
            base.Controls.Add(this.btnBankCard);
            base.Controls.Add(this.btnCash);
            base.Name = "ButtonList";
            base.Size = new Size(240, 180);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Same shape as EventHandler, so c_Click passes sender and arguments through unchanged.
        /// </summary>
        public delegate void ChildClickHandler(object sender, EventArgs e);
    }
}
