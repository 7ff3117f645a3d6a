/*
 * Builds a touch-screen toolbar from four label buttons, a card-code text box and two icon boxes,
 * and re-raises their clicks, key presses, text and focus changes as events of the bar itself.
 * Each label click runs two handlers: first the designer-wired one, which highlights the clicked
 * label and resets the other three, then the forwarding one, which raises the matching public
 * event. Every forwarded event passes the inner control, not the bar, as sender. The public
 * highlight methods recolor the labels without raising any event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalneVio.Controls.TouchScreenControl {
    public partial class EditControlBar : UserControl {
        public EditControlBar() {
            InitializeComponent();
            // With AutoSize on, a single-line TextBox keeps its height tied to its font, so
            // AutoSize is turned off before the 40-pixel height is forced.
            txbVipCardCode.AutoSize = false;
            // A width of 250 starting at x=400 ends at 650, where the card-reading icon starts.
            // The keyboard icon then runs from 700 to 750, so the three pieces form one unbroken
            // strip.
            txbVipCardCode.Size = new System.Drawing.Size(250, 40);
            // The region is built from ClientRectangle, so it must come after the resize above.
            // Rounding only these left corners and only the keyboard icon's right corners, with
            // radius 7, gives the strip rounded ends and square joins.
            txbVipCardCode.Region = new Region(GraphicsPathHelper.CreatePath(txbVipCardCode.ClientRectangle, 7, RoundStyle.Left, false));
            pictureBoxPos2.Region = new Region(GraphicsPathHelper.CreatePath(pictureBoxPos2.ClientRectangle, 7, RoundStyle.Right, false));
            // These forwarders are added after InitializeComponent has wired the highlight
            // handlers, so on a click the label is recolored before the public event is raised.
            this.labelPos1.Click += new EventHandler(this.OnButtonEditClick);
            this.labelPos2.Click += new EventHandler(this.OnButtonAddClick);
            this.labelPos3.Click += new EventHandler(this.OnButtonChargeClick);
            this.labelPos4.Click += new EventHandler(this.OnButtonChangePwdClick);
            this.txbVipCardCode.TextChanged += new EventHandler(this.OnTextBoxTextChanged);
            this.txbVipCardCode.KeyDown += new KeyEventHandler(OnTextKeyDown);
            this.txbVipCardCode.Enter += new EventHandler(OnTextBoxEnter);
            this.txbVipCardCode.Leave += new EventHandler(OnTextBoxLeave);
            this.pictureBoxPos1.Click += new EventHandler(this.OnButtonReadCardClick);
            this.pictureBoxPos2.Click += new EventHandler(this.OnButtonVirtualKeyboardClick);
            // The designer gives the charge label a blue background; this reset makes all four
            // labels white with black text, so none starts out highlighted.
            InitialButtonList();
        }
        /// <summary>
        /// 编辑按钮单击事件
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("编辑按钮单击事件"), System.ComponentModel.Category("操作")]
        public event EventHandler ButtonEditClick;
        protected virtual void OnButtonEditClick(object sender, System.EventArgs e) {
            // Passes labelPos1 as sender, whatever the original sender was. With no subscriber,
            // the click only changes the highlight colors.
            if (this.ButtonEditClick != null) this.ButtonEditClick(this.labelPos1, e);
        }
        /// <summary>
        /// 新增按钮单击事件
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("新增按钮单击事件"), System.ComponentModel.Category("操作")]
        public event EventHandler ButtonAddClick;
        protected virtual void OnButtonAddClick(object sender, System.EventArgs e) {
            if (this.ButtonAddClick != null) this.ButtonAddClick(this.labelPos2, e);
        }
        /// <summary>
        /// 充值按钮单击事件
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("充值按钮单击事件"), System.ComponentModel.Category("操作")]
        public event EventHandler ButtonChargeClick;
        protected virtual void OnButtonChargeClick(object sender, System.EventArgs e) {
            if (this.ButtonChargeClick != null) this.ButtonChargeClick(this.labelPos3, e);
        }
        /// <summary>
        /// 修改密码按钮单击事件
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("修改密码按钮单击事件"), System.ComponentModel.Category("操作")]
        public event EventHandler ButtonChangePwdClick;
        protected virtual void OnButtonChangePwdClick(object sender, System.EventArgs e) {
            if (this.ButtonChangePwdClick != null) this.ButtonChangePwdClick(this.labelPos4, e);
        }

        /// <summary>
        /// 在控件上更改Text属性的值时引发的事件
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("在控件上更改Text属性的值时引发的事件"), System.ComponentModel.Category("属性已更改")]
        public event EventHandler TextBoxTextChanged;
        protected virtual void OnTextBoxTextChanged(object sender, System.EventArgs e) {
            // TextChanged also fires for text set from code, so subscribers see programmatic
            // changes as well as typing.
            if (this.TextBoxTextChanged != null) this.TextBoxTextChanged(this.txbVipCardCode, e);
        }

        /// <summary>
        /// 读卡按钮单击事件
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("读卡按钮单击事件"), System.ComponentModel.Category("操作")]
        public event EventHandler ButtonReadCardClick;
        protected virtual void OnButtonReadCardClick(object sender, System.EventArgs e) {
            if (this.ButtonReadCardClick != null) this.ButtonReadCardClick(this.pictureBoxPos1, e);
        }
        /// <summary>
        /// 虚拟键盘按钮单击事件
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("虚拟键盘按钮单击事件"), System.ComponentModel.Category("操作")]
        public event EventHandler ButtonVirtualKeyboardClick;
        protected virtual void OnButtonVirtualKeyboardClick(object sender, System.EventArgs e) {
            if (this.ButtonVirtualKeyboardClick != null) this.ButtonVirtualKeyboardClick(this.pictureBoxPos2, e);
        }

        /// <summary>
        /// 按下键盘按键触发的事件
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("按下键盘按键触发的事件"), System.ComponentModel.Category("键")]
        public event KeyEventHandler TextBoxKeyDown;

        /// <summary>
        /// Unlike the other forwarders, this one is private and not virtual. The same KeyEventArgs
        /// object reaches subscribers, so setting Handled or SuppressKeyPress there affects the
        /// text box itself.
        /// </summary>
        private void OnTextKeyDown(object sender, KeyEventArgs e) {
            if (this.TextBoxKeyDown != null) this.TextBoxKeyDown(this.txbVipCardCode, e);
        }

        /// <summary>
        /// TextBox取得焦点
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("TextBox取得焦点"), System.ComponentModel.Category("焦点")]
        public event EventHandler TextBoxEnter;
        protected virtual void OnTextBoxEnter(object sender, System.EventArgs e) {
            if (this.TextBoxEnter != null) this.TextBoxEnter(this.txbVipCardCode, e);
        }

        /// <summary>
        /// TextBox失去焦点
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("TextBox失去焦点"), System.ComponentModel.Category("焦点")]
        public event EventHandler TextBoxLeave;
        protected virtual void OnTextBoxLeave(object sender, System.EventArgs e) {
            if (this.TextBoxLeave != null) this.TextBoxLeave(this.txbVipCardCode, e);
        }

        #region  所有按钮事件
        /// <summary>
        /// The highlighted look is background RGB 58,90,150 with white text. Because every handler
        /// resets the other three labels, exactly one label is highlighted after any of them runs.
        /// </summary>
        private void labelPos1_Click(object sender, EventArgs e) {
            this.labelPos1.BackColor = Color.FromArgb(58, 90, 150);
            this.labelPos1.ForeColor = Color.White;
            labelPos2.BackColor = Color.White;
            labelPos2.ForeColor = Color.Black;
            labelPos3.BackColor = Color.White;
            labelPos3.ForeColor = Color.Black;
            labelPos4.BackColor = Color.White;
            labelPos4.ForeColor = Color.Black;
        }
        private void labelPos2_Click(object sender, EventArgs e) {
            this.labelPos1.BackColor = Color.White;
            this.labelPos1.ForeColor = Color.Black;
            labelPos2.BackColor = Color.FromArgb(58, 90, 150);
            labelPos2.ForeColor = Color.White;
            labelPos3.BackColor = Color.White;
            labelPos3.ForeColor = Color.Black;
            labelPos4.BackColor = Color.White;
            labelPos4.ForeColor = Color.Black;
        }
        private void labelPos3_Click(object sender, EventArgs e) {
            this.labelPos1.BackColor = Color.White;
            this.labelPos1.ForeColor = Color.Black;
            labelPos2.BackColor = Color.White;
            labelPos2.ForeColor = Color.Black;
            labelPos3.BackColor = Color.FromArgb(58, 90, 150);
            labelPos3.ForeColor = Color.White;
            labelPos4.BackColor = Color.White;
            labelPos4.ForeColor = Color.Black;
        }
        private void labelPos4_Click(object sender, EventArgs e) {
            this.labelPos1.BackColor = Color.White;
            this.labelPos1.ForeColor = Color.Black;
            labelPos2.BackColor = Color.White;
            labelPos2.ForeColor = Color.Black;
            labelPos3.BackColor = Color.White;
            labelPos3.ForeColor = Color.Black;
            labelPos4.BackColor = Color.FromArgb(58, 90, 150);
            labelPos4.ForeColor = Color.White;
        }
        /// <summary>
        /// 初始按键列表
        /// </summary>
        public void InitialButtonList() {
            // Repeats the unhighlighted colors used by the four click handlers, so a change to
            // that scheme has to be made in all five methods.
            this.labelPos1.BackColor = Color.White;
            this.labelPos1.ForeColor = Color.Black;
            labelPos2.BackColor = Color.White;
            labelPos2.ForeColor = Color.Black;
            labelPos3.BackColor = Color.White;
            labelPos3.ForeColor = Color.Black;
            labelPos4.BackColor = Color.White;
            labelPos4.ForeColor = Color.Black;
        }
        /// <summary>
        /// 编辑按钮使用中
        /// </summary>
        public void EditButtonInUse() {
            // Calls the highlight handler directly instead of performing a click, so only the
            // colors change and ButtonEditClick is not raised. The null arguments are never read.
            labelPos1_Click(null, null);
        }
        /// <summary>
        /// 新增按钮使用中
        /// </summary>
        public void AddButtonInUse() {
            // Highlights the add label only; ButtonAddClick is not raised.
            labelPos2_Click(null, null);
        }
        #endregion
    }
}
