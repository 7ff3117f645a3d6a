/*
 * A bank-card payment dialog: it shows the amount still owed and an editable amount to collect,
 * checks the entry on confirm, and sets a bank-card BalanceResult before closing. The constructor
 * fills both boxes, keeps the starting pay text in OldPayMoneyText, and only then hooks
 * OnPayMoney_TextChanged. Esc and Enter are routed to the same handlers as the two buttons.
 */
using Calmebex.PosBLL;
using Calmebex.PosModel;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Calmebex.PosUI.Balance
{
    /// <summary>
    /// 描述：银联支付
    /// </summary>
    public class BankPayForm : PayForm
    {
        private ZalneVio.Controls.PanelPos panelPos1;
        private System.Windows.Forms.LinkLabel BtnConfirm;
        private System.Windows.Forms.LinkLabel BtnCancel;
        private ZalneVio.Controls.LabelPos LabelTitle;
        private ZalneVio.Controls.LabelPos labelPos1;
        private ZalneVio.Controls.TextBoxPos TxtWaitPayBox;
        private ZalneVio.Controls.TextBoxPos TxtPayMoneyBox;
        private ZalneVio.Controls.LabelPos labelPos2;
        private ZalneVio.Controls.LabelPos LabelStateTip;
        private ZalneVio.Controls.LabelPos LabelState;
        /// <summary>
        /// 必须的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #region 初始化
        /// <summary>
        /// 初始化界面
        /// </summary>
        /// <param name="waitMoney"></param>
        /// <param name="payMoney"></param>
        public BankPayForm(decimal waitMoney, decimal payMoney)
        {
            // Must come first, since the hotkey lambdas and the text assignments below use
            // controls created here.
            InitializeComponent();
            //注册键盘事件，如：ESC，Enter
            HotKeyRegister.RegisterHotKey(Keys.Escape, () => { BtnCancel_LinkClicked(null, null); });
            // Hotkeys pass null sender and args, which both handlers ignore.
            HotKeyRegister.RegisterHotKey(Keys.Enter, () => { BtnConfirm_LinkClicked(null, null); });
            ///初始化控件数据
            TxtWaitPayBox.Text = DigitUtils.ToTotalText(waitMoney);
            TxtPayMoneyBox.Text = DigitUtils.ToTotalText(payMoney);
            OldPayMoneyText = DigitUtils.ToTotalText(payMoney);
            // Hooked after the initial texts are set, so filling the boxes above does not fire the
            // handler.
            TxtPayMoneyBox.TextChanged += new EventHandler(OnPayMoney_TextChanged);
        }
        #endregion

        #region 事件处理
        /// <summary>
        /// 确认按钮
        /// </summary>
        private void BtnConfirm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            decimal moneys = 0;
            // A failed parse leaves moneys at 0, so blank or non-numeric input gets the "enter an
            // amount" error below.
            decimal.TryParse(TxtPayMoneyBox.Text, out moneys);   //收款金额

            decimal waitMoney = 0;
            decimal.TryParse(TxtWaitPayBox.Text, out waitMoney);  //待收金额

            if (moneys == 0)
            {
                ShowErrorMessage("请输入收款金额!"); return;
            }
            // Example: with 100.00 owed, 120 is rejected here, while 80 passes and becomes
            // Result.Money.
            if (moneys > waitMoney)
            {
                ShowErrorMessage("收款金额不能超过待收金额！"); return;
            }
            // Result is only set once both checks pass.
            Result = new BalanceResult()
            {
                ATypeID = PosConfigInfo.BankCardID,
                Money = moneys,
                Style = Enums.PayStyle.BankCard,
                STyleName = Enums.EnumDescription.GetFieldText(Enums.PayStyle.BankCard),
                ReMark = "刷卡/扫码",
            };
            #region 支付成功
            this.LabelState.Text = "支付成功！";
            this.LabelState.ForeColor = Color.LightGreen;
            DelayClose();
            #endregion
        }


        /// <summary>
        /// 取消按钮
        /// </summary>
        private void BtnCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Closes without setting Result.
            this.Close();
        }
        #endregion
        #region 资源释放
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only when called with disposing true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panelPos1 = new ZalneVio.Controls.PanelPos();
            this.LabelState = new ZalneVio.Controls.LabelPos();
            this.LabelStateTip = new ZalneVio.Controls.LabelPos();
            this.TxtPayMoneyBox = new ZalneVio.Controls.TextBoxPos();
            this.labelPos2 = new ZalneVio.Controls.LabelPos();
            this.TxtWaitPayBox = new ZalneVio.Controls.TextBoxPos();
            this.labelPos1 = new ZalneVio.Controls.LabelPos();
            this.LabelTitle = new ZalneVio.Controls.LabelPos();
            this.BtnCancel = new System.Windows.Forms.LinkLabel();
            this.BtnConfirm = new System.Windows.Forms.LinkLabel();
            this.panelPos1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelPos1
            // 
            this.panelPos1.BackColor = System.Drawing.Color.Transparent;
            this.panelPos1.Controls.Add(this.LabelState);
            this.panelPos1.Controls.Add(this.LabelStateTip);
            this.panelPos1.Controls.Add(this.TxtPayMoneyBox);
            this.panelPos1.Controls.Add(this.labelPos2);
            this.panelPos1.Controls.Add(this.TxtWaitPayBox);
            this.panelPos1.Controls.Add(this.labelPos1);
            this.panelPos1.Controls.Add(this.LabelTitle);
            this.panelPos1.Controls.Add(this.BtnCancel);
            this.panelPos1.Controls.Add(this.BtnConfirm);
            this.panelPos1.Location = new System.Drawing.Point(6, 27);
            this.panelPos1.Name = "panelPos1";
            this.panelPos1.Size = new System.Drawing.Size(455, 307);
            this.panelPos1.TabIndex = 0;
            // 
            // LabelState
            // 
            this.LabelState.AutoSize = true;
            this.LabelState.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LabelState.ForeColor = System.Drawing.Color.Red;
            this.LabelState.Location = new System.Drawing.Point(167, 192);
            this.LabelState.Name = "LabelState";
            this.LabelState.Size = new System.Drawing.Size(114, 23);
            this.LabelState.TabIndex = 8;
            this.LabelState.Text = "等待刷卡!";
            // 
            // LabelStateTip
            // 
            this.LabelStateTip.AutoSize = true;
            this.LabelStateTip.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LabelStateTip.Location = new System.Drawing.Point(51, 192);
            this.LabelStateTip.Name = "LabelStateTip";
            this.LabelStateTip.Size = new System.Drawing.Size(125, 23);
            this.LabelStateTip.TabIndex = 7;
            this.LabelStateTip.Text = "支付状态：";
            // 
            // TxtPayMoneyBox
            // 
            this.TxtPayMoneyBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TxtPayMoneyBox.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TxtPayMoneyBox.Location = new System.Drawing.Point(171, 129);
            this.TxtPayMoneyBox.Name = "TxtPayMoneyBox";
            this.TxtPayMoneyBox.Size = new System.Drawing.Size(260, 33);
            this.TxtPayMoneyBox.TabIndex = 6;
            this.TxtPayMoneyBox.WaterMarkText = null;
            this.TxtPayMoneyBox.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos2
            // 
            this.labelPos2.AutoSize = true;
            this.labelPos2.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos2.Location = new System.Drawing.Point(51, 134);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Size = new System.Drawing.Size(125, 23);
            this.labelPos2.TabIndex = 5;
            this.labelPos2.Text = "收款金额：";
            // 
            // TxtWaitPayBox
            // 
            this.TxtWaitPayBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TxtWaitPayBox.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TxtWaitPayBox.Location = new System.Drawing.Point(171, 78);
            this.TxtWaitPayBox.Name = "TxtWaitPayBox";
            this.TxtWaitPayBox.ReadOnly = true;
            this.TxtWaitPayBox.Size = new System.Drawing.Size(260, 33);
            this.TxtWaitPayBox.TabIndex = 4;
            this.TxtWaitPayBox.WaterMarkText = null;
            this.TxtWaitPayBox.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos1.Location = new System.Drawing.Point(51, 80);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(114, 23);
            this.labelPos1.TabIndex = 3;
            this.labelPos1.Text = "待收金额:";
            // 
            // LabelTitle
            // 
            this.LabelTitle.AutoSize = true;
            this.LabelTitle.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LabelTitle.Location = new System.Drawing.Point(167, 38);
            this.LabelTitle.Name = "LabelTitle";
            this.LabelTitle.Size = new System.Drawing.Size(125, 23);
            this.LabelTitle.TabIndex = 2;
            this.LabelTitle.Text = "银联卡结算";
            // 
            // BtnCancel
            // 
            this.BtnCancel.BackColor = System.Drawing.Color.LightGray;
            this.BtnCancel.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnCancel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.BtnCancel.LinkColor = System.Drawing.Color.Black;
            this.BtnCancel.Location = new System.Drawing.Point(254, 246);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(176, 40);
            this.BtnCancel.TabIndex = 1;
            this.BtnCancel.TabStop = true;
            this.BtnCancel.Text = "取消<Esc>";
            this.BtnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnCancel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.BtnCancel_LinkClicked);
            // 
            // BtnConfirm
            // 
            this.BtnConfirm.BackColor = System.Drawing.Color.LightGray;
            this.BtnConfirm.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnConfirm.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.BtnConfirm.LinkColor = System.Drawing.Color.Black;
            this.BtnConfirm.Location = new System.Drawing.Point(56, 246);
            this.BtnConfirm.Name = "BtnConfirm";
            this.BtnConfirm.Size = new System.Drawing.Size(176, 40);
            this.BtnConfirm.TabIndex = 0;
            this.BtnConfirm.TabStop = true;
            this.BtnConfirm.Text = "确定<Enter>";
            this.BtnConfirm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnConfirm.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.BtnConfirm_LinkClicked);
            // 
            // BankPayForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(467, 336);
            this.Controls.Add(this.panelPos1);
            this.Name = "BankPayForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "BankPayForm";
            this.panelPos1.ResumeLayout(false);
            this.panelPos1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
