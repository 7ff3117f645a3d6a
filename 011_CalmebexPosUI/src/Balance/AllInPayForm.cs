/*
 * Runs a card or barcode payment dialog: confirm checks the entered amount against the amount due,
 * builds a pending Result and calls PayBalanceHelper.AllInPay. Result code 1 or 0 settles the
 * payment at once, while 2 starts timer1, which polls AllInPayLoopQuery. After six polls still
 * pending, the next tick cancels the trade. The trade ids returned by AllInPay are shared by every
 * later query, cancel and log call. The flag field blocks a second confirm while a payment is
 * pending or done. After a failure, a hidden button appears that runs one manual status query.
 */
using Calmebex.PosModel;
using System;
using System.Drawing;
using System.Windows.Forms;

using Calmebex.PosBLL;
using Calmebex.MessageBoxForm;
using Calmebex.PosUI.Balance.Helper;
using Calmebex.Enums;

using Calmebex.PosUI.AllInPay;
using Calmebex.AppUtils.Logging;

namespace Calmebex.PosUI.Balance
{
    public class AllInPayForm : PayForm
    {
        #region 控件变量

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
        private ZalneVio.Controls.TextBoxPos TxtPayCode;
        private ZalneVio.Controls.LabelPos labelPos3;
        private ZalneVio.Controls.ButtonPosEx btnCancelPay;
        private System.Windows.Forms.Timer timer1;
        #endregion


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnCancelPay starts hidden and timer1 starts disabled, so polling and rechecks can only
        /// begin from the confirm and failure paths.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelPos1 = new ZalneVio.Controls.PanelPos();
            this.btnCancelPay = new ZalneVio.Controls.ButtonPosEx();
            this.TxtPayCode = new ZalneVio.Controls.TextBoxPos();
            this.labelPos3 = new ZalneVio.Controls.LabelPos();
            this.LabelState = new ZalneVio.Controls.LabelPos();
            this.LabelStateTip = new ZalneVio.Controls.LabelPos();
            this.TxtPayMoneyBox = new ZalneVio.Controls.TextBoxPos();
            this.labelPos2 = new ZalneVio.Controls.LabelPos();
            this.TxtWaitPayBox = new ZalneVio.Controls.TextBoxPos();
            this.labelPos1 = new ZalneVio.Controls.LabelPos();
            this.LabelTitle = new ZalneVio.Controls.LabelPos();
            this.BtnCancel = new System.Windows.Forms.LinkLabel();
            this.BtnConfirm = new System.Windows.Forms.LinkLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panelPos1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelPos1
            // 
            this.panelPos1.BackColor = System.Drawing.Color.Transparent;
            this.panelPos1.Controls.Add(this.btnCancelPay);
            this.panelPos1.Controls.Add(this.TxtPayCode);
            this.panelPos1.Controls.Add(this.labelPos3);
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
            this.panelPos1.Size = new System.Drawing.Size(455, 350);
            this.panelPos1.TabIndex = 0;
            // 
            // btnCancelPay
            // 
            this.btnCancelPay.ForeColor = System.Drawing.Color.Black;
            this.btnCancelPay.Location = new System.Drawing.Point(278, 236);
            this.btnCancelPay.Name = "btnCancelPay";
            this.btnCancelPay.Size = new System.Drawing.Size(126, 37);
            this.btnCancelPay.TabIndex = 12;
            this.btnCancelPay.Text = "重查交易状态";
            this.btnCancelPay.UseVisualStyleBackColor = true;
            this.btnCancelPay.Visible = false;
            this.btnCancelPay.Click += new System.EventHandler(this.buttonPosEx1_Click);
            // 
            // TxtPayCode
            // 
            this.TxtPayCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TxtPayCode.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TxtPayCode.Location = new System.Drawing.Point(171, 174);
            this.TxtPayCode.Name = "TxtPayCode";
            this.TxtPayCode.Size = new System.Drawing.Size(260, 33);
            this.TxtPayCode.TabIndex = 10;
            this.TxtPayCode.WaterMarkText = null;
            this.TxtPayCode.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos3
            // 
            this.labelPos3.AutoSize = true;
            this.labelPos3.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos3.Location = new System.Drawing.Point(51, 179);
            this.labelPos3.Name = "labelPos3";
            this.labelPos3.Size = new System.Drawing.Size(125, 23);
            this.labelPos3.TabIndex = 9;
            this.labelPos3.Text = "支付条码：";
            // 
            // LabelState
            // 
            this.LabelState.AutoSize = true;
            this.LabelState.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LabelState.ForeColor = System.Drawing.Color.Red;
            this.LabelState.Location = new System.Drawing.Point(167, 238);
            this.LabelState.Name = "LabelState";
            this.LabelState.Size = new System.Drawing.Size(114, 23);
            this.LabelState.TabIndex = 8;
            this.LabelState.Text = "等待扫码!";
            // 
            // LabelStateTip
            // 
            this.LabelStateTip.AutoSize = true;
            this.LabelStateTip.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LabelStateTip.Location = new System.Drawing.Point(51, 238);
            this.LabelStateTip.Name = "LabelStateTip";
            this.LabelStateTip.Size = new System.Drawing.Size(125, 23);
            this.LabelStateTip.TabIndex = 7;
            this.LabelStateTip.Text = "支付状态：";
            // 
            // TxtPayMoneyBox
            // 
            this.TxtPayMoneyBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TxtPayMoneyBox.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TxtPayMoneyBox.Location = new System.Drawing.Point(171, 121);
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
            this.labelPos2.Location = new System.Drawing.Point(51, 126);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Size = new System.Drawing.Size(125, 23);
            this.labelPos2.TabIndex = 5;
            this.labelPos2.Text = "收款金额：";
            // 
            // TxtWaitPayBox
            // 
            this.TxtWaitPayBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TxtWaitPayBox.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TxtWaitPayBox.Location = new System.Drawing.Point(171, 70);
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
            this.labelPos1.Location = new System.Drawing.Point(51, 72);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(114, 23);
            this.labelPos1.TabIndex = 3;
            this.labelPos1.Text = "待收金额:";
            // 
            // LabelTitle
            // 
            this.LabelTitle.AutoSize = true;
            this.LabelTitle.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LabelTitle.Location = new System.Drawing.Point(167, 8);
            this.LabelTitle.Name = "LabelTitle";
            this.LabelTitle.Size = new System.Drawing.Size(171, 23);
            this.LabelTitle.TabIndex = 2;
            this.LabelTitle.Text = "易支付结算";
            // 
            // BtnCancel
            // 
            this.BtnCancel.BackColor = System.Drawing.Color.LightGray;
            this.BtnCancel.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnCancel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.BtnCancel.LinkColor = System.Drawing.Color.Black;
            this.BtnCancel.Location = new System.Drawing.Point(253, 297);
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
            this.BtnConfirm.Location = new System.Drawing.Point(59, 297);
            this.BtnConfirm.Name = "BtnConfirm";
            this.BtnConfirm.Size = new System.Drawing.Size(176, 40);
            this.BtnConfirm.TabIndex = 0;
            this.BtnConfirm.TabStop = true;
            this.BtnConfirm.Text = "确定<Enter>";
            this.BtnConfirm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnConfirm.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.BtnConfirm_LinkClicked);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // AllInPayForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(467, 383);
            this.Controls.Add(this.panelPos1);
            this.Name = "AllInPayForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AllInPayForm";
            this.panelPos1.ResumeLayout(false);
            this.panelPos1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// These three ids are filled by the out parameters of AllInPay and stay empty until the
        /// first confirm reaches that call.
        /// </summary>
        private string _out_trade_reqsn = string.Empty;       //订单请求号
        private string _out_trade_trxid = string.Empty;      //订单交易流水
        private string _out_trade_trxamt = string.Empty;       //订单交易金额

        /// <summary>
        /// 支付条码
        /// </summary>
        private string paynm = string.Empty;


        /// <summary>
        /// Reset to 6 whenever polling starts, and decremented once per tick by timer1_Tick.
        /// </summary>
        private int queryTimes = 6; //总计执行6次查询

        /// <param name="waitMoney">待收款金额</param>
        /// <param name="payMoney">实收款金额</param>
        public AllInPayForm(decimal waitMoney, decimal payMoney)
        {
            InitializeComponent();

            //Esc绑定
            HotKeyRegister.RegisterHotKey(Keys.Escape, () => { BtnCancel_LinkClicked(null, null); });
            //Enter绑定
            HotKeyRegister.RegisterHotKey(Keys.Enter, () => { BtnConfirm_LinkClicked(null, null); });



            // CheckForIllegalCrossThreadCalls is static, so this turns the check off for every
            // control in the process, not only this form.
            Control.CheckForIllegalCrossThreadCalls = false;    //设置不检查交叉线程

            // Both boxes are parsed back with decimal.TryParse on confirm, so ToTotalText must
            // produce text that TryParse accepts.
            TxtWaitPayBox.Text = DigitUtils.ToTotalText(waitMoney); //待收金额
            TxtPayMoneyBox.Text = DigitUtils.ToTotalText(payMoney);
            TxtPayMoneyBox.TextChanged += new EventHandler(OnPayMoney_TextChanged);
            OldPayMoneyText = DigitUtils.ToTotalText(payMoney);
            TxtPayCode.Focus();
            this.ActiveControl = TxtPayCode;
            flag = 0;
        }

        #region ui events

        /// <summary>
        /// 0 means idle and confirm is allowed; 1 means a payment is pending or has succeeded.
        /// Validation failures and ReturnPayResult(false) set it back to 0.
        /// </summary>
        private int flag;

        void BtnConfirm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Stops a second submit from the Enter hotkey or a repeated click while a payment is
            // underway.
            if (flag != 0) { return; }
            TxtPayCode.Enabled = false;
            flag = 1;
            decimal payMoney, waitMoney;
            // TryParse yields 0 for blank or non-numeric text, so such input is caught by the
            // payMoney == 0 check.
            decimal.TryParse(TxtPayMoneyBox.Text, out payMoney);
            decimal.TryParse(TxtWaitPayBox.Text, out waitMoney);
            if (payMoney == 0)
            {
                ShowErrorMessage("请输入收款金额！"); flag = 0; TxtPayCode.Enabled = true;
                return;
            }

            // For example, 120.00 against 100.00 due is rejected, while any amount up to 100.00 is
            // accepted, so partial payment is allowed.
            if (payMoney > waitMoney)
            {
                //提示输入正确的金额
                ShowErrorMessage("收款金额不能超过待收金额！");
                flag = 0; TxtPayCode.Enabled = true; return;
            }

            //为支付结果赋值，若支付成功才直接进行销售
            Result = new BalanceResult()
            {
                ATypeID = PosConfigInfo.AllInPayID,
                Money = payMoney,
                Style = PayStyle.AllinPay,
                STyleName = Enums.EnumDescription.GetFieldText(PayStyle.AllinPay),
                ReMark = "刷卡/扫码",
                CanReplace = false,
                VipCardId = -1
            };
            // Kept for the status queries and for the first three characters used in the DJTD
            // remark.
            paynm = TxtPayCode.Text;
            //启动定时查询支付状态，最多查询6次
            int result = PayBalanceHelper.AllInPay(TxtPayMoneyBox.Text, TxtPayCode.Text, out _out_trade_reqsn, out _out_trade_trxid, out _out_trade_trxamt);
            if (result == 2) // 待手动确认状态 
            {
                LabelState.Text = "支付中...";
                timer1.Enabled = true;
                // The first tick comes 5 s after Start; timer1_Tick lengthens later gaps.
                timer1.Interval = 5 * 1000;   //定时5秒
                queryTimes = 6;
                timer1.Start();
            }
            else //直接支付结果 1成功 0失败
            {
                // Any code other than 1 or 2 is treated as a failure here. The order number is
                // read from the helper's static out_trade_no.
                ReturnPayResult(result == 1 ? true : false, PayBalanceHelper.out_trade_no);
            }
        }


        void BtnCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // A pending payment is detected only by the label text, so these strings must match
            // the ones written in BtnConfirm_LinkClicked.
            if (LabelState.Text == "支付中..." || LabelState.Text == "取消中...")
            {
                // Remembered so that declining the prompt resumes polling only if polling was
                // running before.
                bool wasRunning = timer1.Enabled;
                timer1.Stop();
                DialogResult dr
                   = ExtMessageBox.Show("取消支付将导致当前系统中付款记录无效！请确认用户已取消该订单?", "错误提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);

                if (dr == DialogResult.OK)
                {
                    //记录操作日志-用户强制取消交易订单
                    Log.InfoFormat("操作员[{0}]强制取消易支付交易订单trade_trxid({1}),trade_reqsn({2}),trade_trxamt({3})", UserInfo.FullName, _out_trade_trxid, _out_trade_reqsn, _out_trade_trxamt);
                    // The timer is stopped before the confirmation box, so no tick queries while
                    // it is open.
                    PayBalanceHelper.AllInPayCancel(_out_trade_reqsn, _out_trade_trxid, _out_trade_trxamt);
                    // Null tells the caller that no payment was taken.
                    Result = null;      //结果赋为 null
                    timer1.Stop();  //强制停止计时器
                    this.Close();   //关闭窗口
                }
                else if (wasRunning)
                {
                    timer1.Start();
                }
            }
            else
            {
                // Any other state closes at once and leaves Result as the last step set it: null
                // after a failure, filled after a success.
                this.Close();
            }
        }

        #endregion

        /// <summary>
        /// Only reachable after a failure has made the button visible. Any exception from the query
        /// becomes a network or configuration hint.
        /// </summary>
        private void buttonPosEx1_Click(object sender, EventArgs e)
        {
            try
            {
                //查询交易状态
                ReCheckPayState();
            }
            catch (Exception)
            {
                ExtMessageBox.Show("支付失败!请检查:\n 1.网络是否通畅 \n 2.ERP中易支付是否配置正确");
            }
        }



        /// <summary>
        /// 重新查询易支付刷帐状态
        /// </summary>
        private void ReCheckPayState()
        {
            // Runs a single query with no timer and no cancel on failure, unlike timer1_Tick.
            int result = PayBalanceHelper.AllInPayLoopQuery(_out_trade_reqsn, _out_trade_trxid, paynm);
            if (result == 1)
            {
                decimal payMoney, waitMoney;
                decimal.TryParse(TxtPayMoneyBox.Text, out payMoney);
                decimal.TryParse(TxtWaitPayBox.Text, out waitMoney);
                //为支付结果赋值，若支付成功才直接进行销售
                Result = new BalanceResult()
                {
                    ATypeID = PosConfigInfo.AllInPayID,
                    Money = payMoney,
                    Style = PayStyle.AllinPay,
                    STyleName = Enums.EnumDescription.GetFieldText(PayStyle.AllinPay),
                    ReMark = AllInPayConfig.DJTD == "1" ? _out_trade_reqsn + ","+ paynm.Substring(0,3).ToString() : _out_trade_reqsn,//退款按订单号，同 ReturnPayResult
                    CanReplace = false
                };
                // Setting flag to 1 keeps Enter from starting a second payment after this success.
                flag = 1; LabelState.Text = "支付成功！"; LabelState.ForeColor = Color.LightGreen; btnCancelPay.Visible = false;    //设置状态
                //返回支付结果 
                DelayClose();
                return;
            }

            // Every result other than 1, including still pending, ends here. The form stays open
            // for another recheck.
            ExtMessageBox.Show("支付失败，请稍后再试！");
        }

        //内置一个查询计数器
        //每次计时触发查询一次，共计发起6次查询
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Tracing from 6: ticks at 5, 10 and 15 s leave the interval at 5 s. Ticks 3 to 6 each
            // add 5 s, giving queries at 25, 40 and 60 s. The tick after that finds 0 and cancels,
            // about 85 s after Start.
            if (queryTimes-- > 0)
            {
                int result = PayBalanceHelper.AllInPayLoopQuery(_out_trade_reqsn, _out_trade_trxid, paynm);
                //返回 2 "支付中", 表示需要继续等待
                if (result == 2)
                {
                    //每次轮训间隔递增
                    if (queryTimes < 4)
                    {
                        // The increase adds up, because Interval is never reset until the next
                        // confirm sets it to 5000.
                        timer1.Interval += 5000;
                    }
                    return;
                }

                if (result == 1)
                {
                    ReturnPayResult(true, PayBalanceHelper.out_trade_no);
                }
                else
                {
                    // A definite failure cancels the trade before the failure is shown, the same
                    // as running out of queries.
                    PayBalanceHelper.AllInPayCancel(_out_trade_reqsn, _out_trade_trxid, _out_trade_trxamt);
                    ReturnPayResult(false, PayBalanceHelper.out_trade_no);
                }
                // Stopped after a final answer so that no later tick queries again or cancels a
                // settled trade.
                timer1.Stop();
                return;
            }

            PayBalanceHelper.AllInPayCancel(_out_trade_reqsn, _out_trade_trxid, _out_trade_trxamt);
            ReturnPayResult(false, PayBalanceHelper.out_trade_no);
            timer1.Stop();
        }


        /// <summary>
        /// On success it only adds ReMark to the Result built in BtnConfirm_LinkClicked, which is
        /// set before AllInPay runs. On failure it clears Result and re-enables input for a retry.
        /// </summary>
        public void ReturnPayResult(bool result, string _out_trade_no)
        {
            //返回支付结果 
            if (result)
            {
                flag = 1; LabelState.Text = "支付成功！"; LabelState.ForeColor = Color.LightGreen; btnCancelPay.Visible = false;    //设置状态
                BtnCancel.Enabled = true;
                //上传支付结果参数，定制化信息

                if (AllInPayConfig.DJTD == "1")
                {
                    // With DJTD "1", a request number R1 and a barcode starting 134 give the
                    // remark "R1,134".
                    Result.ReMark = _out_trade_reqsn + "," + paynm.Substring(0, 3).ToString();
                }
                else
                {
                    Result.ReMark = _out_trade_no;
                }

                DelayClose();

                //记录操作日志-支付成功
                Log.Info("Pos机【" + PosConfigInfo.FullName + "】 操作【易支付】支付成功");

                return;
            }
            else
            {
                // flag 0 and the re-enabled barcode box let the operator confirm again with a new
                // code.
                flag = 0; LabelState.Text = "支付失败！"; LabelState.ForeColor = Color.Red; btnCancelPay.Visible = false;    //设置状态
                TxtPayCode.Enabled = true;
                BtnCancel.Enabled = true;
                Result = null;
                // Reveals the manual recheck, which calls ReCheckPayState with the same trade ids.
                btnCancelPay.Text = "重查交易状态";
                btnCancelPay.Visible = true;

                return;
            }
        }
    }
}
