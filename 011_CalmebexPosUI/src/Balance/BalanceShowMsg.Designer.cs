namespace Calmebex.PosUI.Balance
{
    partial class BalanceShowMsg
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelAccounts = new ZalneVio.Controls.LabelPos();
            this.LabelAccountsMoney = new ZalneVio.Controls.LabelPos();
            this.labelDepos = new ZalneVio.Controls.LabelPos();
            this.LabelDeposMoney = new ZalneVio.Controls.LabelPos();
            this.labelChange = new ZalneVio.Controls.LabelPos();
            this.LabelChangeMoney = new ZalneVio.Controls.LabelPos();
            this.BtnConfirm = new System.Windows.Forms.LinkLabel();
            this.panelPos1 = new ZalneVio.Controls.PanelPos();
            this.panelPos1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelPos1
            // 
            this.panelPos1.BackColor = System.Drawing.Color.Transparent;
            this.panelPos1.Controls.Add(this.labelAccounts);
            this.panelPos1.Controls.Add(this.LabelAccountsMoney);
            this.panelPos1.Controls.Add(this.labelDepos);
            this.panelPos1.Controls.Add(this.LabelDeposMoney);
            this.panelPos1.Controls.Add(this.labelChange);
            this.panelPos1.Controls.Add(this.LabelChangeMoney);
            this.panelPos1.Controls.Add(this.BtnConfirm);
            this.panelPos1.Location = new System.Drawing.Point(6, 27);
            this.panelPos1.Name = "panelPos1";
            this.panelPos1.Size = new System.Drawing.Size(400, 260);
            this.panelPos1.TabIndex = 0;
            // 
            // labelAccounts
            // 
            this.labelAccounts.AutoSize = true;
            this.labelAccounts.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelAccounts.Location = new System.Drawing.Point(60, 40);
            this.labelAccounts.Name = "labelAccounts";
            this.labelAccounts.Size = new System.Drawing.Size(125, 23);
            this.labelAccounts.Text = "应收：";
            // 
            // LabelAccountsMoney
            // 
            this.LabelAccountsMoney.AutoSize = true;
            this.LabelAccountsMoney.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LabelAccountsMoney.Location = new System.Drawing.Point(200, 40);
            this.LabelAccountsMoney.Name = "LabelAccountsMoney";
            this.LabelAccountsMoney.Size = new System.Drawing.Size(125, 23);
            this.LabelAccountsMoney.Text = "0.00";
            // 
            // labelDepos
            // 
            this.labelDepos.AutoSize = true;
            this.labelDepos.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelDepos.Location = new System.Drawing.Point(60, 90);
            this.labelDepos.Name = "labelDepos";
            this.labelDepos.Size = new System.Drawing.Size(125, 23);
            this.labelDepos.Text = "实收：";
            // 
            // LabelDeposMoney
            // 
            this.LabelDeposMoney.AutoSize = true;
            this.LabelDeposMoney.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LabelDeposMoney.Location = new System.Drawing.Point(200, 90);
            this.LabelDeposMoney.Name = "LabelDeposMoney";
            this.LabelDeposMoney.Size = new System.Drawing.Size(125, 23);
            this.LabelDeposMoney.Text = "0.00";
            // 
            // labelChange
            // 
            this.labelChange.AutoSize = true;
            this.labelChange.Font = new System.Drawing.Font("宋体", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelChange.Location = new System.Drawing.Point(60, 140);
            this.labelChange.Name = "labelChange";
            this.labelChange.Size = new System.Drawing.Size(125, 23);
            this.labelChange.Text = "找零：";
            // 
            // LabelChangeMoney
            // 
            this.LabelChangeMoney.AutoSize = true;
            this.LabelChangeMoney.Font = new System.Drawing.Font("宋体", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LabelChangeMoney.ForeColor = System.Drawing.Color.Red;
            this.LabelChangeMoney.Location = new System.Drawing.Point(200, 140);
            this.LabelChangeMoney.Name = "LabelChangeMoney";
            this.LabelChangeMoney.Size = new System.Drawing.Size(125, 23);
            this.LabelChangeMoney.Text = "0.00";
            // 
            // BtnConfirm
            // 
            this.BtnConfirm.BackColor = System.Drawing.Color.LightGray;
            this.BtnConfirm.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnConfirm.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.BtnConfirm.LinkColor = System.Drawing.Color.Black;
            this.BtnConfirm.Location = new System.Drawing.Point(112, 200);
            this.BtnConfirm.Name = "BtnConfirm";
            this.BtnConfirm.Size = new System.Drawing.Size(176, 40);
            this.BtnConfirm.TabIndex = 0;
            this.BtnConfirm.TabStop = true;
            this.BtnConfirm.Text = "确定<Enter>";
            this.BtnConfirm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnConfirm.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.BtnConfirm_LinkClicked);
            // 
            // BalanceShowMsg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(412, 293);
            this.ControlBox = false;
            this.Controls.Add(this.panelPos1);
            this.Name = "BalanceShowMsg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "找零";
            this.panelPos1.ResumeLayout(false);
            this.panelPos1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private ZalneVio.Controls.PanelPos panelPos1;
        private ZalneVio.Controls.LabelPos labelAccounts;
        private ZalneVio.Controls.LabelPos LabelAccountsMoney;
        private ZalneVio.Controls.LabelPos labelDepos;
        private ZalneVio.Controls.LabelPos LabelDeposMoney;
        private ZalneVio.Controls.LabelPos labelChange;
        private ZalneVio.Controls.LabelPos LabelChangeMoney;
        private System.Windows.Forms.LinkLabel BtnConfirm;
    }
}
