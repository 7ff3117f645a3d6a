namespace Calmebex.PosUI.Balance
{
    partial class MultAccountPay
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
            this.panelPos1 = new ZalneVio.Controls.PanelPos();
            this.AccountGrid = new System.Windows.Forms.DataGridView();
            this.nId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FullName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Money = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelPos1 = new ZalneVio.Controls.LabelPos();
            this.LabelWaitMoney = new ZalneVio.Controls.LabelPos();
            this.labelPos2 = new ZalneVio.Controls.LabelPos();
            this.LabelTotalMoney = new ZalneVio.Controls.LabelPos();
            this.BtnConfirm = new System.Windows.Forms.LinkLabel();
            this.BtnCancel = new System.Windows.Forms.LinkLabel();
            this.panelPos1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AccountGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // panelPos1
            // 
            this.panelPos1.BackColor = System.Drawing.Color.Transparent;
            this.panelPos1.Controls.Add(this.AccountGrid);
            this.panelPos1.Controls.Add(this.labelPos1);
            this.panelPos1.Controls.Add(this.LabelWaitMoney);
            this.panelPos1.Controls.Add(this.labelPos2);
            this.panelPos1.Controls.Add(this.LabelTotalMoney);
            this.panelPos1.Controls.Add(this.BtnConfirm);
            this.panelPos1.Controls.Add(this.BtnCancel);
            this.panelPos1.Location = new System.Drawing.Point(6, 27);
            this.panelPos1.Name = "panelPos1";
            this.panelPos1.Size = new System.Drawing.Size(455, 380);
            this.panelPos1.TabIndex = 0;
            // 
            // AccountGrid
            // 
            this.AccountGrid.AllowUserToAddRows = false;
            this.AccountGrid.AllowUserToDeleteRows = false;
            this.AccountGrid.BackgroundColor = System.Drawing.Color.White;
            this.AccountGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.AccountGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nId,
            this.FullName,
            this.Money});
            this.AccountGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.AccountGrid.Location = new System.Drawing.Point(10, 10);
            this.AccountGrid.MultiSelect = false;
            this.AccountGrid.Name = "AccountGrid";
            this.AccountGrid.RowHeadersVisible = false;
            this.AccountGrid.RowTemplate.Height = 28;
            this.AccountGrid.Size = new System.Drawing.Size(435, 240);
            this.AccountGrid.TabIndex = 0;
            this.AccountGrid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.AccountGrid_CellEndEdit);
            // 
            // nId
            // 
            this.nId.HeaderText = "帐户ID";
            this.nId.Name = "nId";
            this.nId.Visible = false;
            // 
            // FullName
            // 
            this.FullName.HeaderText = "帐户";
            this.FullName.Name = "FullName";
            this.FullName.ReadOnly = true;
            this.FullName.Width = 280;
            // 
            // Money
            // 
            this.Money.HeaderText = "金额";
            this.Money.Name = "Money";
            this.Money.Width = 150;
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.Font = new System.Drawing.Font("宋体", 15F);
            this.labelPos1.Location = new System.Drawing.Point(10, 265);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(69, 20);
            this.labelPos1.Text = "待收：";
            // 
            // LabelWaitMoney
            // 
            this.LabelWaitMoney.AutoSize = true;
            this.LabelWaitMoney.Font = new System.Drawing.Font("宋体", 15F);
            this.LabelWaitMoney.Location = new System.Drawing.Point(80, 265);
            this.LabelWaitMoney.Name = "LabelWaitMoney";
            this.LabelWaitMoney.Size = new System.Drawing.Size(49, 20);
            this.LabelWaitMoney.Text = "0.00";
            // 
            // labelPos2
            // 
            this.labelPos2.AutoSize = true;
            this.labelPos2.Font = new System.Drawing.Font("宋体", 15F);
            this.labelPos2.Location = new System.Drawing.Point(230, 265);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Size = new System.Drawing.Size(69, 20);
            this.labelPos2.Text = "合计：";
            // 
            // LabelTotalMoney
            // 
            this.LabelTotalMoney.AutoSize = true;
            this.LabelTotalMoney.Font = new System.Drawing.Font("宋体", 15F);
            this.LabelTotalMoney.ForeColor = System.Drawing.Color.Red;
            this.LabelTotalMoney.Location = new System.Drawing.Point(300, 265);
            this.LabelTotalMoney.Name = "LabelTotalMoney";
            this.LabelTotalMoney.Size = new System.Drawing.Size(49, 20);
            this.LabelTotalMoney.Text = "0.00";
            // 
            // BtnConfirm
            // 
            this.BtnConfirm.BackColor = System.Drawing.Color.LightGray;
            this.BtnConfirm.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnConfirm.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.BtnConfirm.LinkColor = System.Drawing.Color.Black;
            this.BtnConfirm.Location = new System.Drawing.Point(57, 310);
            this.BtnConfirm.Name = "BtnConfirm";
            this.BtnConfirm.Size = new System.Drawing.Size(176, 40);
            this.BtnConfirm.TabIndex = 1;
            this.BtnConfirm.TabStop = true;
            this.BtnConfirm.Text = "确定<F5>";
            this.BtnConfirm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnConfirm.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.BtnConfirm_LinkClicked);
            // 
            // BtnCancel
            // 
            this.BtnCancel.BackColor = System.Drawing.Color.LightGray;
            this.BtnCancel.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnCancel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.BtnCancel.LinkColor = System.Drawing.Color.Black;
            this.BtnCancel.Location = new System.Drawing.Point(252, 310);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(176, 40);
            this.BtnCancel.TabIndex = 2;
            this.BtnCancel.TabStop = true;
            this.BtnCancel.Text = "取消<Esc>";
            this.BtnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnCancel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.BtnCancel_LinkClicked);
            // 
            // MultAccountPay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(467, 413);
            this.ControlBox = false;
            this.Controls.Add(this.panelPos1);
            this.Name = "MultAccountPay";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "多帐户收款";
            this.panelPos1.ResumeLayout(false);
            this.panelPos1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AccountGrid)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private ZalneVio.Controls.PanelPos panelPos1;
        private System.Windows.Forms.DataGridView AccountGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn nId;
        private System.Windows.Forms.DataGridViewTextBoxColumn FullName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Money;
        private ZalneVio.Controls.LabelPos labelPos1;
        private ZalneVio.Controls.LabelPos LabelWaitMoney;
        private ZalneVio.Controls.LabelPos labelPos2;
        private ZalneVio.Controls.LabelPos LabelTotalMoney;
        private System.Windows.Forms.LinkLabel BtnConfirm;
        private System.Windows.Forms.LinkLabel BtnCancel;
    }
}
