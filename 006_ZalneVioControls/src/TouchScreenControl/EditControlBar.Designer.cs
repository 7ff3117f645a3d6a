using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using PosSkin;
using Enums;

namespace ZalneVio.Controls.TouchScreenControl
{
    public partial class EditControlBar : UserControl
    {

        #region 按钮事件
        public LabelPos btnEdit
        {
            get { return this.labelPos1; }
            set { this.labelPos1 = value; }
        }
        public LabelPos btnAdd
        {
            get { return this.labelPos2; }
            set { this.labelPos2 = value; }
        }
        public LabelPos btnCharge
        {
            get { return this.labelPos3; }
            set { this.labelPos3 = value; }
        }
        public LabelPos btnChangePassword
        {
            get { return this.labelPos4; }
            set { this.labelPos4 = value; }
        }
        public PictureBoxPos btnReadCard
        {
            get { return this.pictureBoxPos1; }
            set { this.pictureBoxPos1 = value; }
        }
        public PictureBoxPos vKeyboard
        {
            get { return this.pictureBoxPos2; }
            set { this.pictureBoxPos2 = value; }
        }
        #endregion

        [Browsable(true)]
        [Category("操作"), Description("编辑按钮单击事件")]
        public event EventHandler ButtonEditClick;
        protected virtual void OnButtonEditClick(object sender, EventArgs e) { if (ButtonEditClick != null) ButtonEditClick(this.labelPos1, e); }

        [Browsable(true)]
        [Category("操作"), Description("新增按钮单击事件")]
        public event EventHandler ButtonAddClick;
        protected virtual void OnButtonAddClick(object sender, EventArgs e) { if (ButtonAddClick != null) ButtonAddClick(this.labelPos2, e); }

        [Browsable(true)]
        [Category("操作"), Description("充值按钮单击事件")]
        public event EventHandler ButtonChargeClick;
        protected virtual void OnButtonChargeClick(object sender, EventArgs e) { if (ButtonChargeClick != null) ButtonChargeClick(this.labelPos3, e); }

        [Browsable(true)]
        [Category("操作"), Description("修改密码按钮单击事件")]
        public event EventHandler ButtonChangePwdClick;
        protected virtual void OnButtonChangePwdClick(object sender, EventArgs e) { if (ButtonChangePwdClick != null) ButtonChangePwdClick(this.labelPos4, e); }

        [Browsable(true)]
        [Category("属性已更改"), Description("在控件上更改Text属性的值时引发的事件")]
        public event EventHandler TextBoxTextChanged;
        protected virtual void OnTextBoxTextChanged(object sender, EventArgs e) { if (TextBoxTextChanged != null) TextBoxTextChanged(this.txbVipCardCode, e); }

        [Browsable(true)]
        [Category("操作"), Description("读卡按钮单击事件")]
        public event EventHandler ButtonReadCardClick;
        protected virtual void OnButtonReadCardClick(object sender, EventArgs e) { if (ButtonReadCardClick != null) ButtonReadCardClick(this.pictureBoxPos1, e); }

        [Browsable(true)]
        [Category("操作"), Description("虚拟键盘按钮单击事件")]
        public event EventHandler ButtonVirtualKeyboardClick;
        protected virtual void OnButtonVirtualKeyboardClick(object sender, EventArgs e) { if (ButtonVirtualKeyboardClick != null) ButtonVirtualKeyboardClick(this.pictureBoxPos2, e); }

        [Browsable(true)]
        [Category("键"), Description("按下键盘按键触发的事件")]
        public event KeyEventHandler TextBoxKeyDown;
        private void OnTextKeyDown(object sender, KeyEventArgs e) { if (TextBoxKeyDown != null) TextBoxKeyDown(this.txbVipCardCode, e); }

        [Browsable(true)]
        [Category("焦点"), Description("TextBox取得焦点")]
        public event EventHandler TextBoxEnter;
        protected virtual void OnTextBoxEnter(object sender, EventArgs e) { if (TextBoxEnter != null) TextBoxEnter(this.txbVipCardCode, e); }

        [Browsable(true)]
        [Category("焦点"), Description("TextBox失去焦点")]
        public event EventHandler TextBoxLeave;
        protected virtual void OnTextBoxLeave(object sender, EventArgs e) { if (TextBoxLeave != null) TextBoxLeave(this.txbVipCardCode, e); }

        private void labelPos1_Click(object sender, EventArgs e)
        {
            this.labelPos1.BackColor = Color.FromArgb(58, 90, 150);
            this.labelPos1.ForeColor = Color.White;
            this.labelPos2.BackColor = Color.White;
            this.labelPos2.ForeColor = Color.Black;
            this.labelPos3.BackColor = Color.White;
            this.labelPos3.ForeColor = Color.Black;
            this.labelPos4.BackColor = Color.White;
            this.labelPos4.ForeColor = Color.Black;
        }

        private void labelPos2_Click(object sender, EventArgs e)
        {
            this.labelPos1.BackColor = Color.White;
            this.labelPos1.ForeColor = Color.Black;
            this.labelPos2.BackColor = Color.FromArgb(58, 90, 150);
            this.labelPos2.ForeColor = Color.White;
            this.labelPos3.BackColor = Color.White;
            this.labelPos3.ForeColor = Color.Black;
            this.labelPos4.BackColor = Color.White;
            this.labelPos4.ForeColor = Color.Black;
        }

        private void labelPos3_Click(object sender, EventArgs e)
        {
            this.labelPos1.BackColor = Color.White;
            this.labelPos1.ForeColor = Color.Black;
            this.labelPos2.BackColor = Color.White;
            this.labelPos2.ForeColor = Color.Black;
            this.labelPos3.BackColor = Color.FromArgb(58, 90, 150);
            this.labelPos3.ForeColor = Color.White;
            this.labelPos4.BackColor = Color.White;
            this.labelPos4.ForeColor = Color.Black;
        }

        private void labelPos4_Click(object sender, EventArgs e)
        {
            this.labelPos1.BackColor = Color.White;
            this.labelPos1.ForeColor = Color.Black;
            this.labelPos2.BackColor = Color.White;
            this.labelPos2.ForeColor = Color.Black;
            this.labelPos3.BackColor = Color.White;
            this.labelPos3.ForeColor = Color.Black;
            this.labelPos4.BackColor = Color.FromArgb(58, 90, 150);
            this.labelPos4.ForeColor = Color.White;
        }

        /// <summary>
        /// 初始化按钮列表
        /// </summary>
        public void InitialButtonList()
        {
            this.labelPos1.BackColor = Color.White;
            this.labelPos1.ForeColor = Color.Black;
            this.labelPos2.BackColor = Color.White;
            this.labelPos2.ForeColor = Color.Black;
            this.labelPos3.BackColor = Color.White;
            this.labelPos3.ForeColor = Color.Black;
            this.labelPos4.BackColor = Color.White;
            this.labelPos4.ForeColor = Color.Black;
        }

        /// <summary>
        /// 使“编辑”按钮处于使用状态
        /// </summary>
        public void EditButtonInUse()
        {
            labelPos1_Click(null, null);
        }

        /// <summary>
        /// 使“新增”按钮处于使用状态
        /// </summary>
        public void AddButtonInUse()
        {
            labelPos2_Click(null, null);
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.txbVipCardCode = new System.Windows.Forms.TextBox();
            this.labelPos4 = new LabelPos();
            this.labelPos3 = new LabelPos();
            this.labelPos2 = new LabelPos();
            this.labelPos1 = new LabelPos();
            this.pictureBoxPos2 = new PictureBoxPos();
            this.pictureBoxPos1 = new PictureBoxPos();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPos2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPos1)).BeginInit();
            this.SuspendLayout();
            // 
            // txbVipCardCode
            // 
            this.txbVipCardCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.txbVipCardCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txbVipCardCode.Font = new System.Drawing.Font("微软雅黑", 28F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txbVipCardCode.Location = new System.Drawing.Point(400, 4);
            this.txbVipCardCode.Name = "txbVipCardCode";
            this.txbVipCardCode.Size = new System.Drawing.Size(100, 37);
            this.txbVipCardCode.TabIndex = 4;
            // 
            // labelPos4
            // 
            this.labelPos4.BackColor = System.Drawing.Color.White;
            this.labelPos4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labelPos4.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelPos4.ForeColor = System.Drawing.Color.Black;
            this.labelPos4.Location = new System.Drawing.Point(276, 0);
            this.labelPos4.Name = "labelPos4";
            this.labelPos4.Size = new System.Drawing.Size(92, 48);
            this.labelPos4.TabIndex = 3;
            this.labelPos4.Text = "修改密码";
            this.labelPos4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPos4.Click += new System.EventHandler(this.labelPos4_Click);
            // 
            // labelPos3
            // 
            this.labelPos3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(90)))), ((int)(((byte)(150)))));
            this.labelPos3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labelPos3.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelPos3.ForeColor = System.Drawing.Color.White;
            this.labelPos3.Location = new System.Drawing.Point(184, 0);
            this.labelPos3.Name = "labelPos3";
            this.labelPos3.Size = new System.Drawing.Size(92, 48);
            this.labelPos3.TabIndex = 2;
            this.labelPos3.Text = "充值";
            this.labelPos3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPos3.Click += new System.EventHandler(this.labelPos3_Click);
            // 
            // labelPos2
            // 
            this.labelPos2.BackColor = System.Drawing.Color.White;
            this.labelPos2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labelPos2.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.labelPos2.ForeColor = System.Drawing.Color.Black;
            this.labelPos2.Location = new System.Drawing.Point(92, 0);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Size = new System.Drawing.Size(92, 48);
            this.labelPos2.TabIndex = 1;
            this.labelPos2.Text = "新增";
            this.labelPos2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPos2.Click += new System.EventHandler(this.labelPos2_Click);
            // 
            // labelPos1
            // 
            this.labelPos1.BackColor = System.Drawing.Color.White;
            this.labelPos1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labelPos1.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.labelPos1.ForeColor = System.Drawing.Color.Black;
            this.labelPos1.Location = new System.Drawing.Point(0, 0);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(92, 48);
            this.labelPos1.TabIndex = 0;
            this.labelPos1.Text = "编辑";
            this.labelPos1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPos1.Click += new System.EventHandler(this.labelPos1_Click);
            // 
            // pictureBoxPos2
            // 
            this.pictureBoxPos2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.pictureBoxPos2.BackgroundImage = Images.icon_keyboard;
            this.pictureBoxPos2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBoxPos2.Location = new System.Drawing.Point(700, 4);
            this.pictureBoxPos2.Name = "pictureBoxPos2";
            this.pictureBoxPos2.Size = new System.Drawing.Size(50, 40);
            this.pictureBoxPos2.TabIndex = 6;
            this.pictureBoxPos2.TabStop = false;
            // 
            // pictureBoxPos1
            // 
            this.pictureBoxPos1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.pictureBoxPos1.BackgroundImage = Images.case_icon_bankcard;
            this.pictureBoxPos1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBoxPos1.Location = new System.Drawing.Point(650, 4);
            this.pictureBoxPos1.Name = "pictureBoxPos1";
            this.pictureBoxPos1.Size = new System.Drawing.Size(50, 40);
            this.pictureBoxPos1.TabIndex = 5;
            this.pictureBoxPos1.TabStop = false;
            // 
            // EditControlBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.pictureBoxPos2);
            this.Controls.Add(this.pictureBoxPos1);
            this.Controls.Add(this.labelPos4);
            this.Controls.Add(this.labelPos3);
            this.Controls.Add(this.labelPos2);
            this.Controls.Add(this.txbVipCardCode);
            this.Controls.Add(this.labelPos1);
            this.Name = "EditControlBar";
            this.Size = new System.Drawing.Size(760, 48);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPos2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPos1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private LabelPos labelPos1;
        private LabelPos labelPos2;
        private LabelPos labelPos3;
        private LabelPos labelPos4;
        public System.Windows.Forms.TextBox txbVipCardCode;
        private PictureBoxPos pictureBoxPos1;
        private PictureBoxPos pictureBoxPos2;

    }

}
