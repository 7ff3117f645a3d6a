namespace Calmebex.PosUI.BuyBack
{
    partial class WxBuyBack
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.LabelState = new ZalneVio.Controls.LabelPos();
            this.LabelStateTip = new ZalneVio.Controls.LabelPos();
            this.refund_fee = new ZalneVio.Controls.TextBoxPos();
            this.out_trade_no = new ZalneVio.Controls.TextBoxPos();
            this.BtnCancel = new System.Windows.Forms.LinkLabel();
            this.BtnConfirm = new System.Windows.Forms.LinkLabel();
            this.labelPos5 = new ZalneVio.Controls.LabelPos();
            this.total_fee = new ZalneVio.Controls.TextBoxPos();
            this.labelPos4 = new ZalneVio.Controls.LabelPos();
            this.labelPos3 = new ZalneVio.Controls.LabelPos();
            this.labelPos2 = new ZalneVio.Controls.LabelPos();
            this.SuspendLayout();
            // 
            // LabelState
            // 
            this.LabelState.AutoSize = true;
            this.LabelState.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LabelState.ForeColor = System.Drawing.Color.Red;
            this.LabelState.Location = new System.Drawing.Point(222, 264);
            this.LabelState.Name = "LabelState";
            this.LabelState.Size = new System.Drawing.Size(56, 23);
            this.LabelState.TabIndex = 17;
            this.LabelState.Text = "未退";
            this.LabelState.Visible = false;
            // 
            // LabelStateTip
            // 
            this.LabelStateTip.AutoSize = true;
            this.LabelStateTip.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LabelStateTip.Location = new System.Drawing.Point(85, 264);
            this.LabelStateTip.Name = "LabelStateTip";
            this.LabelStateTip.Size = new System.Drawing.Size(125, 23);
            this.LabelStateTip.TabIndex = 16;
            this.LabelStateTip.Text = "退款状态：";
            this.LabelStateTip.Visible = false;
            // 
            // refund_fee
            // 
            this.refund_fee.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.refund_fee.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.refund_fee.Location = new System.Drawing.Point(179, 206);
            this.refund_fee.Name = "refund_fee";
            this.refund_fee.Size = new System.Drawing.Size(372, 33);
            this.refund_fee.TabIndex = 4;
            this.refund_fee.WaterMarkText = null;
            this.refund_fee.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // out_trade_no
            // 
            this.out_trade_no.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.out_trade_no.Enabled = false;
            this.out_trade_no.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.out_trade_no.Location = new System.Drawing.Point(179, 81);
            this.out_trade_no.Name = "out_trade_no";
            this.out_trade_no.ReadOnly = true;
            this.out_trade_no.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.out_trade_no.Size = new System.Drawing.Size(372, 33);
            this.out_trade_no.TabIndex = 2;
            this.out_trade_no.WaterMarkText = null;
            this.out_trade_no.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // BtnCancel
            // 
            this.BtnCancel.BackColor = System.Drawing.Color.LightGray;
            this.BtnCancel.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnCancel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.BtnCancel.LinkColor = System.Drawing.Color.Black;
            this.BtnCancel.Location = new System.Drawing.Point(320, 304);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(176, 40);
            this.BtnCancel.TabIndex = 6;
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
            this.BtnConfirm.Location = new System.Drawing.Point(96, 304);
            this.BtnConfirm.Name = "BtnConfirm";
            this.BtnConfirm.Size = new System.Drawing.Size(176, 40);
            this.BtnConfirm.TabIndex = 5;
            this.BtnConfirm.TabStop = true;
            this.BtnConfirm.Text = "确定<Enter>";
            this.BtnConfirm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnConfirm.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.BtnConfirm_LinkClicked);
            // 
            // labelPos5
            // 
            this.labelPos5.AutoSize = true;
            this.labelPos5.BackColor = System.Drawing.Color.Transparent;
            this.labelPos5.Font = new System.Drawing.Font("宋体", 17F);
            this.labelPos5.Location = new System.Drawing.Point(213, 36);
            this.labelPos5.Name = "labelPos5";
            this.labelPos5.Size = new System.Drawing.Size(102, 23);
            this.labelPos5.TabIndex = 11;
            this.labelPos5.Text = "微信退款";
            // 
            // total_fee
            // 
            this.total_fee.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.total_fee.Enabled = false;
            this.total_fee.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.total_fee.Location = new System.Drawing.Point(179, 143);
            this.total_fee.Name = "total_fee";
            this.total_fee.ReadOnly = true;
            this.total_fee.Size = new System.Drawing.Size(372, 33);
            this.total_fee.TabIndex = 3;
            this.total_fee.WaterMarkText = null;
            this.total_fee.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos4
            // 
            this.labelPos4.AutoSize = true;
            this.labelPos4.BackColor = System.Drawing.Color.Transparent;
            this.labelPos4.Font = new System.Drawing.Font("宋体", 17F);
            this.labelPos4.Location = new System.Drawing.Point(59, 208);
            this.labelPos4.Name = "labelPos4";
            this.labelPos4.Size = new System.Drawing.Size(114, 23);
            this.labelPos4.TabIndex = 3;
            this.labelPos4.Text = "退款金额:";
            // 
            // labelPos3
            // 
            this.labelPos3.AutoSize = true;
            this.labelPos3.BackColor = System.Drawing.Color.Transparent;
            this.labelPos3.Font = new System.Drawing.Font("宋体", 17F);
            this.labelPos3.Location = new System.Drawing.Point(59, 145);
            this.labelPos3.Name = "labelPos3";
            this.labelPos3.Size = new System.Drawing.Size(114, 23);
            this.labelPos3.TabIndex = 2;
            this.labelPos3.Text = "订单金额:";
            // 
            // labelPos2
            // 
            this.labelPos2.AutoSize = true;
            this.labelPos2.BackColor = System.Drawing.Color.Transparent;
            this.labelPos2.Font = new System.Drawing.Font("宋体", 17F);
            this.labelPos2.Location = new System.Drawing.Point(36, 83);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Size = new System.Drawing.Size(137, 23);
            this.labelPos2.TabIndex = 1;
            this.labelPos2.Text = "商户订单号:";
            this.labelPos2.Click += new System.EventHandler(this.labelPos2_Click);
            // 
            // WxBuyBack
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(599, 391);
            this.Controls.Add(this.LabelState);
            this.Controls.Add(this.LabelStateTip);
            this.Controls.Add(this.refund_fee);
            this.Controls.Add(this.out_trade_no);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnConfirm);
            this.Controls.Add(this.labelPos5);
            this.Controls.Add(this.total_fee);
            this.Controls.Add(this.labelPos4);
            this.Controls.Add(this.labelPos3);
            this.Controls.Add(this.labelPos2);
            this.Name = "WxBuyBack";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AliBuyBack";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZalneVio.Controls.LabelPos labelPos2;
        private ZalneVio.Controls.LabelPos labelPos3;
        private ZalneVio.Controls.LabelPos labelPos4;
        private ZalneVio.Controls.TextBoxPos total_fee;
        private ZalneVio.Controls.LabelPos labelPos5;
        private System.Windows.Forms.LinkLabel BtnConfirm;
        private System.Windows.Forms.LinkLabel BtnCancel;
        private ZalneVio.Controls.TextBoxPos out_trade_no;
        private ZalneVio.Controls.TextBoxPos refund_fee;
        private ZalneVio.Controls.LabelPos LabelState;
        private ZalneVio.Controls.LabelPos LabelStateTip;
    }
}
