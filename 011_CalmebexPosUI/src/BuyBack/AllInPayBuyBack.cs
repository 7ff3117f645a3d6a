/*
 * Shows a modal refund dialog for an AllInPay payment and returns a BalanceResult describing the
 * refund, or null when the refund fails or is cancelled while polling. On Load the order number
 * and order amount are filled from the PosPayAccount given to the constructor, and the cashier
 * types a refund amount that must equal the order amount. In local buy-back mode the result is
 * built and the form closes without calling PayBalanceHelper. Otherwise a refund request goes
 * through PayBalanceHelper, and if it is still pending a timer polls its status until success,
 * failure or six attempts. Callers open the form with GetPayResult, which blocks until it closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Calmebex.PosModel;
using Calmebex.PosBLL;
using Calmebex.PosUI.Balance.Helper;
using Calmebex.Enums;
using Calmebex.MessageBoxForm;
using Calmebex.PosUI.Balance;

namespace Calmebex.PosUI.BuyBack
{
    public class AllInPayBuyBack : PayForm
    {
        private ZalneVio.Controls.LabelPos labelPos2;
        private ZalneVio.Controls.LabelPos labelPos3;
        private ZalneVio.Controls.LabelPos labelPos4;
        private ZalneVio.Controls.TextBoxPos WIDrefund_amount;
        private ZalneVio.Controls.TextBoxPos total_fee;
        private ZalneVio.Controls.TextBoxPos WIDout_trade_no;
        private ZalneVio.Controls.LabelPos labelPos5;
        private System.Windows.Forms.LinkLabel BtnConfirm;
        private System.Windows.Forms.LinkLabel BtnCancel;
        private ZalneVio.Controls.PanelPos panelPos1;
        private ZalneVio.Controls.LabelPos LabelState;
        private ZalneVio.Controls.LabelPos LabelStateTip;
        /// <summary>
        /// Drives the status polling; it only ticks after Enter starts it for a pending refund.
        /// </summary>
        private Timer timer1;


        public AllInPayBuyBack()
        {
            InitializeComponent();
        }

        public AllInPayBuyBack(PosPayAccount payAccount)
        {
            InitializeComponent();

            _payAccount = payAccount;

            // Keys 27 and 13 are Escape and Enter, matching the button captions; routing through
            // the click handlers means Enter is ignored while BtnConfirm is disabled.
            HotKeyRegister.RegisterHotKey((Keys)27, () => BtnCancel_LinkClicked(null, null));
            HotKeyRegister.RegisterHotKey((Keys)13, () => BtnConfirm_LinkClicked(null, null));
        }

        // 保留的退款参数
        private PosPayAccount _payAccount;
        /// <summary>
        /// Filled by the out parameters of AllInPayRefund and passed to AllInPayLoopQuery so every
        /// poll asks about this refund request.
        /// </summary>
        private string _out_trade_reqsn = string.Empty; // 退款查询时使用，用来判断退款的流水号
        private string _out_trade_trxid = string.Empty; // 退款查询时使用，用来判断退款的流水号

        public decimal MaxMoney = 0; // 最大可退的金额
        private string result = "";

        /// <summary>
        /// Polls left for the current pending refund; Enter resets it to 6 each time polling
        /// starts.
        /// </summary>
        private int queryTimes = 6;

        private void BtnConfirm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Confirm stays disabled while a remote refund is in flight, so neither a repeated
            // click nor the Enter hotkey can send a second request.
            if (!BtnConfirm.Enabled)
                return;
            Enter();
        }

        private void Enter()
        {
            try
            {
                if (WIDout_trade_no.Text.Trim() == "")
                {
                    ExtMessageBox.Show("商户订单号不能为空");
                    return;
                }
                if (WIDrefund_amount.Text.Trim() == "")
                {
                    ExtMessageBox.Show("退款金额不能为空");
                    return;
                }
                // Only a full refund passes: "50" and "50.00" match because decimals are compared,
                // while non-numeric text throws and is shown by the catch below.
                if (Convert.ToDecimal(WIDrefund_amount.Text) != Convert.ToDecimal(total_fee.Text))
                {
                    ExtMessageBox.Show("退款金额必须等于订单金额");
                    return;
                }
            }
            catch (Exception ex)
            {
                ExtMessageBox.Show(ex.Message);
                return;
            }

            if (RetailVar.BuyBackType == BuyBackSteps.Local)
            {
                Result = new BalanceResult();
                Result.ATypeID = PosConfigInfo.AllInPayID;
                Result.Money = Convert.ToDecimal(WIDrefund_amount.Text);
                Result.Style = PayStyle.AllinPay;
                Result.STyleName = EnumDescription.GetFieldText(PayStyle.AllinPay);
                // Local mode records the order number itself as the remark.
                Result.ReMark = WIDout_trade_no.Text.Trim();
                Result.CanReplace = false;
                Result.VipCardId = -1;
                DelayClose();
            }
            else
            {
                Result = new BalanceResult();
                Result.ATypeID = PosConfigInfo.AllInPayID;
                Result.Money = Convert.ToDecimal(WIDrefund_amount.Text);
                Result.Style = PayStyle.AllinPay;
                Result.STyleName = EnumDescription.GetFieldText(PayStyle.AllinPay);
                Result.ReMark = "刷卡/扫码";
                Result.CanReplace = false;
                Result.VipCardId = -1;

                // 得到申请退款的流水号
                BtnConfirm.Enabled = false;
                // This code treats 2 as pending, 1 as success and any other value as failure.
                int ReturnType = PayBalanceHelper.AllInPayRefund(WIDrefund_amount.Text, WIDout_trade_no.Text, out _out_trade_reqsn, out _out_trade_trxid);
                // 需要等待，定时查询退款结果
                if (ReturnType == 2)
                {
                    LabelState.Text = "退款中...";
                    timer1.Enabled = true;
                    timer1.Interval = 5000;   // 5秒钟查询一次
                    queryTimes = 6;
                    timer1.Start();
                }
                else
                {
                    // PayBalanceHelper.out_trade_no becomes Result.ReMark on success.
                    ReturnPayResult(ReturnType == 1 ? true : false, PayBalanceHelper.out_trade_no);
                }
            }
        }


        private void BtnCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (timer1.Enabled)
            {
                timer1.Stop();
                // Cancelling during polling clears the result so the caller gets null; cancelling
                // at any other time leaves Result as it is.
                this.Result = null;
            }
            this.Close();
        }

        /// <summary>
        /// ShowDialog blocks until the form closes, so Result reflects the last success, failure or
        /// cancel.
        /// </summary>
        public BalanceResult GetPayResult()
        {
            this.ShowDialog();

            return Result;
        }

        /// <summary>
        ///  对外的退款结果回调函数
        /// </summary>
        /// <param name="result"></param>
        public void ReturnPayResult(bool result, string _out_trade_no)
        {
            // On failure Confirm is re-enabled for a retry and Result is cleared; on success
            // ReMark is overwritten with the returned trade number.
            if (result)
            {
                LabelState.Text = "退款成功！";
                LabelState.ForeColor = Color.LightGreen;
                BtnCancel.Enabled = true;
                Result.ReMark = _out_trade_no;
                DelayClose();
            }
            else
            {
                LabelState.Text = "退款失败！";
                LabelState.ForeColor = Color.Red;
                BtnCancel.Enabled = true;
                BtnConfirm.Enabled = true;
                this.Result = null;
            }
        }



        private void AliBuyBack_Load(object sender, EventArgs e)
        {
            // 设置退货界面的信息
            total_fee.Text = _payAccount.atotal.ToString();
            WIDout_trade_no.Text = _payAccount.Comment.ToString();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // A pending answer uses one attempt per tick and waits; after the third pending poll
            // each wait grows by 5 seconds (10, 15, 20, 25 s). Any answer other than 1 or 2 spends
            // the next attempt immediately in the same tick. The seventh tick finds queryTimes at
            // 0 and reports failure.
            while (queryTimes-- > 0)
            {
                int ret = PayBalanceHelper.AllInPayLoopQuery(_out_trade_reqsn, _out_trade_trxid, "");
                if (ret == 2)  // 继续查询
                {
                    if (queryTimes < 4)
                        timer1.Interval = timer1.Interval + 5000;
                    return;
                }
                else if (ret == 1)  // 成功
                {
                    ReturnPayResult(true, PayBalanceHelper.out_trade_no);
                    timer1.Stop();
                    return;
                }
            }

            // 失败
            ReturnPayResult(false, PayBalanceHelper.out_trade_no);
            // Reached when all six attempts are used without success.
            timer1.Stop();
        }

        #region 控件生成器生成代码 需加入初始化中调用

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// components owns timer1, so disposing it also releases the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelPos2 = new ZalneVio.Controls.LabelPos();
            this.labelPos3 = new ZalneVio.Controls.LabelPos();
            this.labelPos4 = new ZalneVio.Controls.LabelPos();
            this.WIDrefund_amount = new ZalneVio.Controls.TextBoxPos();
            this.total_fee = new ZalneVio.Controls.TextBoxPos();
            this.WIDout_trade_no = new ZalneVio.Controls.TextBoxPos();
            this.labelPos5 = new ZalneVio.Controls.LabelPos();
            this.BtnConfirm = new System.Windows.Forms.LinkLabel();
            this.BtnCancel = new System.Windows.Forms.LinkLabel();
            this.panelPos1 = new ZalneVio.Controls.PanelPos();
            this.LabelState = new ZalneVio.Controls.LabelPos();
            this.LabelStateTip = new ZalneVio.Controls.LabelPos();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panelPos1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelPos2
            // 
            this.labelPos2.AutoSize = true;
            this.labelPos2.BackColor = System.Drawing.Color.Transparent;
            this.labelPos2.Font = new System.Drawing.Font("宋体", 17F);
            this.labelPos2.Location = new System.Drawing.Point(9, 91);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Size = new System.Drawing.Size(137, 23);
            this.labelPos2.TabIndex = 1;
            this.labelPos2.Text = "商户订单号:";
            // 
            // labelPos3
            // 
            this.labelPos3.AutoSize = true;
            this.labelPos3.BackColor = System.Drawing.Color.Transparent;
            this.labelPos3.Font = new System.Drawing.Font("宋体", 17F);
            this.labelPos3.Location = new System.Drawing.Point(32, 130);
            this.labelPos3.Name = "labelPos3";
            this.labelPos3.Size = new System.Drawing.Size(114, 23);
            this.labelPos3.TabIndex = 2;
            this.labelPos3.Text = "订单金额:";
            // 
            // labelPos4
            // 
            this.labelPos4.AutoSize = true;
            this.labelPos4.BackColor = System.Drawing.Color.Transparent;
            this.labelPos4.Font = new System.Drawing.Font("宋体", 17F);
            this.labelPos4.Location = new System.Drawing.Point(26, 175);
            this.labelPos4.Name = "labelPos4";
            this.labelPos4.Size = new System.Drawing.Size(114, 23);
            this.labelPos4.TabIndex = 3;
            this.labelPos4.Text = "退款金额:";
            // 
            // WIDrefund_amount
            // 
            this.WIDrefund_amount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.WIDrefund_amount.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.WIDrefund_amount.Location = new System.Drawing.Point(152, 173);
            this.WIDrefund_amount.Name = "WIDrefund_amount";
            this.WIDrefund_amount.Size = new System.Drawing.Size(339, 33);
            this.WIDrefund_amount.TabIndex = 8;
            this.WIDrefund_amount.WaterMarkText = null;
            this.WIDrefund_amount.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // total_fee
            // 
            this.total_fee.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.total_fee.Enabled = false;
            this.total_fee.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.total_fee.Location = new System.Drawing.Point(152, 128);
            this.total_fee.Name = "total_fee";
            this.total_fee.ReadOnly = true;
            this.total_fee.Size = new System.Drawing.Size(339, 33);
            this.total_fee.TabIndex = 9;
            this.total_fee.WaterMarkText = null;
            this.total_fee.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // WIDout_trade_no
            // 
            this.WIDout_trade_no.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.WIDout_trade_no.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.WIDout_trade_no.Location = new System.Drawing.Point(152, 89);
            this.WIDout_trade_no.Name = "WIDout_trade_no";
            this.WIDout_trade_no.ReadOnly = true;
            this.WIDout_trade_no.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.WIDout_trade_no.Size = new System.Drawing.Size(339, 33);
            this.WIDout_trade_no.TabIndex = 10;
            this.WIDout_trade_no.WaterMarkText = null;
            this.WIDout_trade_no.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos5
            // 
            this.labelPos5.AutoSize = true;
            this.labelPos5.BackColor = System.Drawing.Color.Transparent;
            this.labelPos5.Font = new System.Drawing.Font("宋体", 17F);
            this.labelPos5.Location = new System.Drawing.Point(201, 40);
            this.labelPos5.Name = "labelPos5";
            this.labelPos5.Size = new System.Drawing.Size(125, 23);
            this.labelPos5.TabIndex = 11;
            this.labelPos5.Text = "易支付退款";
            // 
            // BtnConfirm
            // 
            this.BtnConfirm.BackColor = System.Drawing.Color.LightGray;
            this.BtnConfirm.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnConfirm.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.BtnConfirm.LinkColor = System.Drawing.Color.Black;
            this.BtnConfirm.Location = new System.Drawing.Point(70, 276);
            this.BtnConfirm.Name = "BtnConfirm";
            this.BtnConfirm.Size = new System.Drawing.Size(176, 40);
            this.BtnConfirm.TabIndex = 12;
            this.BtnConfirm.TabStop = true;
            this.BtnConfirm.Text = "确定<Enter>";
            this.BtnConfirm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnConfirm.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.BtnConfirm_LinkClicked);
            // 
            // BtnCancel
            // 
            this.BtnCancel.BackColor = System.Drawing.Color.LightGray;
            this.BtnCancel.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnCancel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.BtnCancel.LinkColor = System.Drawing.Color.Black;
            this.BtnCancel.Location = new System.Drawing.Point(282, 276);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(176, 40);
            this.BtnCancel.TabIndex = 13;
            this.BtnCancel.TabStop = true;
            this.BtnCancel.Text = "取消<Esc>";
            this.BtnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnCancel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.BtnCancel_LinkClicked);
            // 
            // panelPos1
            // 
            this.panelPos1.BackColor = System.Drawing.Color.Transparent;
            this.panelPos1.Controls.Add(this.LabelState);
            this.panelPos1.Controls.Add(this.LabelStateTip);
            this.panelPos1.Controls.Add(this.labelPos2);
            this.panelPos1.Controls.Add(this.labelPos3);
            this.panelPos1.Controls.Add(this.labelPos4);
            this.panelPos1.Controls.Add(this.WIDrefund_amount);
            this.panelPos1.Controls.Add(this.total_fee);
            this.panelPos1.Controls.Add(this.WIDout_trade_no);
            this.panelPos1.Controls.Add(this.labelPos5);
            this.panelPos1.Controls.Add(this.BtnCancel);
            this.panelPos1.Controls.Add(this.BtnConfirm);
            this.panelPos1.Location = new System.Drawing.Point(16, 27);
            this.panelPos1.Name = "panelPos1";
            this.panelPos1.Size = new System.Drawing.Size(521, 351);
            this.panelPos1.TabIndex = 14;
            // 
            // LabelState
            // 
            this.LabelState.AutoSize = true;
            this.LabelState.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LabelState.ForeColor = System.Drawing.Color.Red;
            this.LabelState.Location = new System.Drawing.Point(195, 230);
            this.LabelState.Name = "LabelState";
            this.LabelState.Size = new System.Drawing.Size(56, 23);
            this.LabelState.TabIndex = 15;
            this.LabelState.Text = "未退";
            this.LabelState.Visible = false;
            // 
            // LabelStateTip
            // 
            this.LabelStateTip.AutoSize = true;
            this.LabelStateTip.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LabelStateTip.Location = new System.Drawing.Point(58, 230);
            this.LabelStateTip.Name = "LabelStateTip";
            this.LabelStateTip.Size = new System.Drawing.Size(125, 23);
            this.LabelStateTip.TabIndex = 14;
            this.LabelStateTip.Text = "退款状态：";
            this.LabelStateTip.Visible = false;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // AllInPayBuyBack
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(555, 398);
            this.Controls.Add(this.panelPos1);
            this.Name = "AllInPayBuyBack";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AliBuyBack";
            this.Load += new System.EventHandler(this.AliBuyBack_Load);
            this.panelPos1.ResumeLayout(false);
            this.panelPos1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
