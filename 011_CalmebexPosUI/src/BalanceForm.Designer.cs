namespace Calmebex.PosUI
{
    partial class BalanceForm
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BalanceForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelBalance = new ZalneVio.Controls.PanelPos();
            this.panelPos1 = new ZalneVio.Controls.PanelPos();
            this.BalanceResultGrid = new ZalneVio.Controls.DataGridViewPos();
            this.STyleName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Style = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ATypeID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Money = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Remark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CentToMoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TipsPanel = new ZalneVio.Controls.PanelPos();
            this.LabelCashMoney = new ZalneVio.Controls.LabelPos();
            this.labelPos4 = new ZalneVio.Controls.LabelPos();
            this.LabelTotalInMoney = new ZalneVio.Controls.LabelPos();
            this.labelPos7 = new ZalneVio.Controls.LabelPos();
            this.LabelPrefrencemMoney = new ZalneVio.Controls.LabelPos();
            this.labelPos6 = new ZalneVio.Controls.LabelPos();
            this.LabelDiscountMoney = new ZalneVio.Controls.LabelPos();
            this.labelPos8 = new ZalneVio.Controls.LabelPos();
            this.LabelChangeMoney = new ZalneVio.Controls.LabelPos();
            this.labelPos3 = new ZalneVio.Controls.LabelPos();
            this.LabelWaitMoney = new ZalneVio.Controls.LabelPos();
            this.labelPos1 = new ZalneVio.Controls.LabelPos();
            this.MoneyPanel = new ZalneVio.Controls.PanelPos();
            this.lblCurrentScore = new ZalneVio.Controls.LabelPos();
            this.lb_VipCardInfo = new ZalneVio.Controls.LabelPos();
            this.saveInCzMoney = new ZalneVio.Controls.TextBoxPos();
            this.labSaveInCzMoney = new ZalneVio.Controls.LabelPos();
            this.label1 = new System.Windows.Forms.Label();
            this.BtnScanCode = new System.Windows.Forms.LinkLabel();
            this.TxtMoneyBox = new ZalneVio.Controls.TextBoxPos();
            this.LabelMoney = new ZalneVio.Controls.LabelPos();
            this.ToolPanel = new ZalneVio.Controls.PanelPos();
            this.BtnCancel = new System.Windows.Forms.LinkLabel();
            this.BtnConfirm = new System.Windows.Forms.LinkLabel();
            this.BtnPrefrence = new System.Windows.Forms.LinkLabel();
            this.BtnDelete = new System.Windows.Forms.LinkLabel();
            this.panelBalance.SuspendLayout();
            this.panelPos1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BalanceResultGrid)).BeginInit();
            this.TipsPanel.SuspendLayout();
            this.MoneyPanel.SuspendLayout();
            this.ToolPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBalance
            // 
            this.panelBalance.BackColor = System.Drawing.Color.Transparent;
            this.panelBalance.Controls.Add(this.panelPos1);
            this.panelBalance.Controls.Add(this.TipsPanel);
            this.panelBalance.Controls.Add(this.MoneyPanel);
            this.panelBalance.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelBalance.Location = new System.Drawing.Point(3, 24);
            this.panelBalance.Name = "panelBalance";
            this.panelBalance.Size = new System.Drawing.Size(650, 662);
            this.panelBalance.TabIndex = 6;
            // 
            // panelPos1
            // 
            this.panelPos1.Controls.Add(this.BalanceResultGrid);
            this.panelPos1.Location = new System.Drawing.Point(3, 311);
            this.panelPos1.Name = "panelPos1";
            this.panelPos1.Size = new System.Drawing.Size(644, 193);
            this.panelPos1.TabIndex = 5;
            // 
            // BalanceResultGrid
            // 
            this.BalanceResultGrid.AllowUserToAddRows = false;
            this.BalanceResultGrid.AllowUserToDeleteRows = false;
            this.BalanceResultGrid.BackgroundColor = System.Drawing.SystemColors.Control;
            this.BalanceResultGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.BalanceResultGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.BalanceResultGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.BalanceResultGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.STyleName,
            this.ID,
            this.Style,
            this.ATypeID,
            this.Money,
            this.Remark,
            this.CentToMoney});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(220)))), ((int)(((byte)(225)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.BalanceResultGrid.DefaultCellStyle = dataGridViewCellStyle2;
            this.BalanceResultGrid.EnableHeadersVisualStyles = false;
            this.BalanceResultGrid.IsSumColumns = false;
            this.BalanceResultGrid.Location = new System.Drawing.Point(68, 4);
            this.BalanceResultGrid.MouseOverHighColor = System.Drawing.Color.LightSkyBlue;
            this.BalanceResultGrid.Name = "BalanceResultGrid";
            this.BalanceResultGrid.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.BalanceResultGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.BalanceResultGrid.RowTemplate.Height = 23;
            this.BalanceResultGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.BalanceResultGrid.Size = new System.Drawing.Size(504, 189);
            this.BalanceResultGrid.SumColumnName = null;
            this.BalanceResultGrid.SumControlName = null;
            this.BalanceResultGrid.SummaryColumnsList = ((System.Collections.Generic.List<string>)(resources.GetObject("BalanceResultGrid.SummaryColumnsList")));
            this.BalanceResultGrid.TabIndex = 0;
            // 
            // STyleName
            // 
            this.STyleName.DataPropertyName = "STyleName";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.STyleName.DefaultCellStyle = dataGridViewCellStyle4;
            this.STyleName.HeaderText = "付款方式";
            this.STyleName.Name = "STyleName";
            this.STyleName.ReadOnly = true;
            this.STyleName.Width = 160;
            // 
            // ID
            // 
            this.ID.DataPropertyName = "ID";
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            this.ID.Visible = false;
            // 
            // Style
            // 
            this.Style.DataPropertyName = "Style";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Style.DefaultCellStyle = dataGridViewCellStyle5;
            this.Style.HeaderText = "付款方式ID";
            this.Style.Name = "Style";
            this.Style.ReadOnly = true;
            this.Style.Visible = false;
            // 
            // ATypeID
            // 
            this.ATypeID.DataPropertyName = "ATypeID";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.ATypeID.DefaultCellStyle = dataGridViewCellStyle6;
            this.ATypeID.HeaderText = "科目ID";
            this.ATypeID.Name = "ATypeID";
            this.ATypeID.ReadOnly = true;
            this.ATypeID.Visible = false;
            // 
            // Money
            // 
            this.Money.DataPropertyName = "Money";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Money.DefaultCellStyle = dataGridViewCellStyle7;
            this.Money.HeaderText = "金额";
            this.Money.Name = "Money";
            this.Money.ReadOnly = true;
            // 
            // Remark
            // 
            this.Remark.DataPropertyName = "Remark";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Remark.DefaultCellStyle = dataGridViewCellStyle8;
            this.Remark.HeaderText = "备注";
            this.Remark.Name = "Remark";
            this.Remark.ReadOnly = true;
            this.Remark.Width = 200;
            // 
            // CentToMoney
            // 
            this.CentToMoney.HeaderText = "CentToMoney";
            this.CentToMoney.Name = "CentToMoney";
            this.CentToMoney.ReadOnly = true;
            this.CentToMoney.Visible = false;
            // 
            // TipsPanel
            // 
            this.TipsPanel.Controls.Add(this.LabelCashMoney);
            this.TipsPanel.Controls.Add(this.labelPos4);
            this.TipsPanel.Controls.Add(this.LabelTotalInMoney);
            this.TipsPanel.Controls.Add(this.labelPos7);
            this.TipsPanel.Controls.Add(this.LabelPrefrencemMoney);
            this.TipsPanel.Controls.Add(this.labelPos6);
            this.TipsPanel.Controls.Add(this.LabelDiscountMoney);
            this.TipsPanel.Controls.Add(this.labelPos8);
            this.TipsPanel.Controls.Add(this.LabelChangeMoney);
            this.TipsPanel.Controls.Add(this.labelPos3);
            this.TipsPanel.Controls.Add(this.LabelWaitMoney);
            this.TipsPanel.Controls.Add(this.labelPos1);
            this.TipsPanel.Location = new System.Drawing.Point(0, 195);
            this.TipsPanel.Name = "TipsPanel";
            this.TipsPanel.Size = new System.Drawing.Size(647, 112);
            this.TipsPanel.TabIndex = 4;
            // 
            // LabelCashMoney
            // 
            this.LabelCashMoney.AutoSize = true;
            this.LabelCashMoney.Font = new System.Drawing.Font("宋体", 15F);
            this.LabelCashMoney.Location = new System.Drawing.Point(472, 83);
            this.LabelCashMoney.Name = "LabelCashMoney";
            this.LabelCashMoney.Size = new System.Drawing.Size(99, 20);
            this.LabelCashMoney.TabIndex = 11;
            this.LabelCashMoney.Text = "CashMoney";
            // 
            // labelPos4
            // 
            this.labelPos4.AutoSize = true;
            this.labelPos4.Font = new System.Drawing.Font("宋体", 15F);
            this.labelPos4.Location = new System.Drawing.Point(391, 82);
            this.labelPos4.Name = "labelPos4";
            this.labelPos4.Size = new System.Drawing.Size(69, 20);
            this.labelPos4.TabIndex = 10;
            this.labelPos4.Text = "已收：";
            // 
            // LabelTotalInMoney
            // 
            this.LabelTotalInMoney.AutoSize = true;
            this.LabelTotalInMoney.Font = new System.Drawing.Font("宋体", 15F);
            this.LabelTotalInMoney.Location = new System.Drawing.Point(152, 82);
            this.LabelTotalInMoney.Name = "LabelTotalInMoney";
            this.LabelTotalInMoney.Size = new System.Drawing.Size(129, 20);
            this.LabelTotalInMoney.TabIndex = 9;
            this.LabelTotalInMoney.Text = "TotalInMoney";
            // 
            // labelPos7
            // 
            this.labelPos7.AutoSize = true;
            this.labelPos7.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos7.Location = new System.Drawing.Point(61, 81);
            this.labelPos7.Name = "labelPos7";
            this.labelPos7.Size = new System.Drawing.Size(69, 20);
            this.labelPos7.TabIndex = 8;
            this.labelPos7.Text = "应收：";
            // 
            // LabelPrefrencemMoney
            // 
            this.LabelPrefrencemMoney.AutoSize = true;
            this.LabelPrefrencemMoney.Font = new System.Drawing.Font("宋体", 15F);
            this.LabelPrefrencemMoney.Location = new System.Drawing.Point(472, 52);
            this.LabelPrefrencemMoney.Name = "LabelPrefrencemMoney";
            this.LabelPrefrencemMoney.Size = new System.Drawing.Size(149, 20);
            this.LabelPrefrencemMoney.TabIndex = 7;
            this.LabelPrefrencemMoney.Text = "PrefrenceMoney";
            // 
            // labelPos6
            // 
            this.labelPos6.AutoSize = true;
            this.labelPos6.Font = new System.Drawing.Font("宋体", 15F);
            this.labelPos6.Location = new System.Drawing.Point(391, 51);
            this.labelPos6.Name = "labelPos6";
            this.labelPos6.Size = new System.Drawing.Size(69, 20);
            this.labelPos6.TabIndex = 6;
            this.labelPos6.Text = "抹零：";
            // 
            // LabelDiscountMoney
            // 
            this.LabelDiscountMoney.AutoSize = true;
            this.LabelDiscountMoney.Font = new System.Drawing.Font("宋体", 15F);
            this.LabelDiscountMoney.Location = new System.Drawing.Point(152, 51);
            this.LabelDiscountMoney.Name = "LabelDiscountMoney";
            this.LabelDiscountMoney.Size = new System.Drawing.Size(139, 20);
            this.LabelDiscountMoney.TabIndex = 5;
            this.LabelDiscountMoney.Text = "DiscountMoney";
            // 
            // labelPos8
            // 
            this.labelPos8.AutoSize = true;
            this.labelPos8.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos8.Location = new System.Drawing.Point(61, 50);
            this.labelPos8.Name = "labelPos8";
            this.labelPos8.Size = new System.Drawing.Size(69, 20);
            this.labelPos8.TabIndex = 4;
            this.labelPos8.Text = "优惠：";
            // 
            // LabelChangeMoney
            // 
            this.LabelChangeMoney.AutoSize = true;
            this.LabelChangeMoney.Font = new System.Drawing.Font("宋体", 21.75F);
            this.LabelChangeMoney.Location = new System.Drawing.Point(471, 9);
            this.LabelChangeMoney.Name = "LabelChangeMoney";
            this.LabelChangeMoney.Size = new System.Drawing.Size(178, 29);
            this.LabelChangeMoney.TabIndex = 3;
            this.LabelChangeMoney.Text = "ChangeMoney";
            // 
            // labelPos3
            // 
            this.labelPos3.AutoSize = true;
            this.labelPos3.Font = new System.Drawing.Font("宋体", 21.75F);
            this.labelPos3.Location = new System.Drawing.Point(390, 8);
            this.labelPos3.Name = "labelPos3";
            this.labelPos3.Size = new System.Drawing.Size(100, 29);
            this.labelPos3.TabIndex = 2;
            this.labelPos3.Text = "找零：";
            // 
            // LabelWaitMoney
            // 
            this.LabelWaitMoney.AutoSize = true;
            this.LabelWaitMoney.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LabelWaitMoney.Location = new System.Drawing.Point(151, 8);
            this.LabelWaitMoney.Name = "LabelWaitMoney";
            this.LabelWaitMoney.Size = new System.Drawing.Size(148, 29);
            this.LabelWaitMoney.TabIndex = 1;
            this.LabelWaitMoney.Text = "WaitMoney";
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos1.Location = new System.Drawing.Point(60, 7);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(100, 29);
            this.labelPos1.TabIndex = 0;
            this.labelPos1.Text = "待收：";
            // 
            // MoneyPanel
            // 
            this.MoneyPanel.Controls.Add(this.lblCurrentScore);
            this.MoneyPanel.Controls.Add(this.lb_VipCardInfo);
            this.MoneyPanel.Controls.Add(this.saveInCzMoney);
            this.MoneyPanel.Controls.Add(this.labSaveInCzMoney);
            this.MoneyPanel.Controls.Add(this.label1);
            this.MoneyPanel.Controls.Add(this.BtnScanCode);
            this.MoneyPanel.Controls.Add(this.TxtMoneyBox);
            this.MoneyPanel.Controls.Add(this.LabelMoney);
            this.MoneyPanel.Location = new System.Drawing.Point(0, 2);
            this.MoneyPanel.Name = "MoneyPanel";
            this.MoneyPanel.Size = new System.Drawing.Size(647, 189);
            this.MoneyPanel.TabIndex = 0;
            // 
            // lblCurrentScore
            // 
            this.lblCurrentScore.AutoSize = true;
            this.lblCurrentScore.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCurrentScore.Location = new System.Drawing.Point(67, 156);
            this.lblCurrentScore.Name = "lblCurrentScore";
            this.lblCurrentScore.Size = new System.Drawing.Size(129, 20);
            this.lblCurrentScore.TabIndex = 13;
            this.lblCurrentScore.Text = "当前使用积分";
            this.lblCurrentScore.Visible = false;
            // 
            // lb_VipCardInfo
            // 
            this.lb_VipCardInfo.AutoSize = true;
            this.lb_VipCardInfo.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_VipCardInfo.Location = new System.Drawing.Point(67, 112);
            this.lb_VipCardInfo.Name = "lb_VipCardInfo";
            this.lb_VipCardInfo.Size = new System.Drawing.Size(109, 20);
            this.lb_VipCardInfo.TabIndex = 12;
            this.lb_VipCardInfo.Text = "会员卡信息";
            this.lb_VipCardInfo.Visible = false;
            // 
            // saveInCzMoney
            // 
            this.saveInCzMoney.BorderColor = System.Drawing.Color.Empty;
            this.saveInCzMoney.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.saveInCzMoney.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.saveInCzMoney.Location = new System.Drawing.Point(235, 61);
            this.saveInCzMoney.Name = "saveInCzMoney";
            this.saveInCzMoney.Size = new System.Drawing.Size(277, 41);
            this.saveInCzMoney.TabIndex = 2;
            this.saveInCzMoney.Text = "0.00";
            this.saveInCzMoney.WaterMarkText = null;
            this.saveInCzMoney.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.saveInCzMoney.TextChanged += new System.EventHandler(this.saveInCzMoney_TextChanged);
            this.saveInCzMoney.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.saveInCzMoney_PreviewKeyDown);
            // 
            // labSaveInCzMoney
            // 
            this.labSaveInCzMoney.AutoSize = true;
            this.labSaveInCzMoney.BackColor = System.Drawing.Color.Transparent;
            this.labSaveInCzMoney.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labSaveInCzMoney.Location = new System.Drawing.Point(63, 68);
            this.labSaveInCzMoney.Name = "labSaveInCzMoney";
            this.labSaveInCzMoney.Size = new System.Drawing.Size(158, 29);
            this.labSaveInCzMoney.TabIndex = 6;
            this.labSaveInCzMoney.Text = "存入储值卡";
            this.labSaveInCzMoney.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(64, 175);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(509, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "____________________________________________________________________________________";
            // 
            // BtnScanCode
            // 
            this.BtnScanCode.ActiveLinkColor = System.Drawing.Color.LightGray;
            this.BtnScanCode.BackColor = System.Drawing.Color.Transparent;
            this.BtnScanCode.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnScanCode.ForeColor = System.Drawing.Color.Black;
            this.BtnScanCode.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.BtnScanCode.LinkColor = System.Drawing.Color.Black;
            this.BtnScanCode.Location = new System.Drawing.Point(513, 14);
            this.BtnScanCode.Name = "BtnScanCode";
            this.BtnScanCode.Size = new System.Drawing.Size(50, 40);
            this.BtnScanCode.TabIndex = 4;
            this.BtnScanCode.TabStop = true;
            this.BtnScanCode.Text = "￥";
            this.BtnScanCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TxtMoneyBox
            // 
            this.TxtMoneyBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TxtMoneyBox.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TxtMoneyBox.Location = new System.Drawing.Point(235, 14);
            this.TxtMoneyBox.Name = "TxtMoneyBox";
            this.TxtMoneyBox.Size = new System.Drawing.Size(277, 41);
            this.TxtMoneyBox.TabIndex = 1;
            this.TxtMoneyBox.WaterMarkText = null;
            this.TxtMoneyBox.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.TxtMoneyBox.TextChanged += new System.EventHandler(this.TxtMoneyBox_TextChanged);
            this.TxtMoneyBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnTxtMoneyBox_KeyDown);
            this.TxtMoneyBox.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.OnBeforeTxtMoney_KeyDown);
            // 
            // LabelMoney
            // 
            this.LabelMoney.BackColor = System.Drawing.Color.Transparent;
            this.LabelMoney.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LabelMoney.Location = new System.Drawing.Point(26, 21);
            this.LabelMoney.Name = "LabelMoney";
            this.LabelMoney.Size = new System.Drawing.Size(195, 29);
            this.LabelMoney.TabIndex = 0;
            this.LabelMoney.Text = "现金";
            this.LabelMoney.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ToolPanel
            // 
            this.ToolPanel.Controls.Add(this.BtnDelete);
            this.ToolPanel.Controls.Add(this.BtnCancel);
            this.ToolPanel.Controls.Add(this.BtnConfirm);
            this.ToolPanel.Controls.Add(this.BtnPrefrence);
            this.ToolPanel.Location = new System.Drawing.Point(3, 530);
            this.ToolPanel.Name = "ToolPanel";
            this.ToolPanel.Size = new System.Drawing.Size(643, 153);
            this.ToolPanel.TabIndex = 6;
            // 
            // BtnCancel
            // 
            this.BtnCancel.ActiveLinkColor = System.Drawing.Color.LightGray;
            this.BtnCancel.BackColor = System.Drawing.Color.LightGray;
            this.BtnCancel.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnCancel.ForeColor = System.Drawing.Color.Black;
            this.BtnCancel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.BtnCancel.LinkColor = System.Drawing.Color.Black;
            this.BtnCancel.Location = new System.Drawing.Point(398, 11);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(150, 40);
            this.BtnCancel.TabIndex = 18;
            this.BtnCancel.TabStop = true;
            this.BtnCancel.Tag = "1";
            this.BtnCancel.Text = "取消<Esc>";
            this.BtnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnCancel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.BtnCancel_LinkClicked);
            // 
            // BtnConfirm
            // 
            this.BtnConfirm.ActiveLinkColor = System.Drawing.Color.LightGray;
            this.BtnConfirm.BackColor = System.Drawing.Color.LightGray;
            this.BtnConfirm.Font = new System.Drawing.Font("宋体", 17F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnConfirm.ForeColor = System.Drawing.Color.Black;
            this.BtnConfirm.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.BtnConfirm.LinkColor = System.Drawing.Color.Black;
            this.BtnConfirm.Location = new System.Drawing.Point(81, 11);
            this.BtnConfirm.Name = "BtnConfirm";
            this.BtnConfirm.Size = new System.Drawing.Size(150, 40);
            this.BtnConfirm.TabIndex = 19;
            this.BtnConfirm.TabStop = true;
            this.BtnConfirm.Tag = "1";
            this.BtnConfirm.Text = "确定<Enter>";
            this.BtnConfirm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnConfirm.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.BtnConfirm_LinkClicked);
            // 
            // BtnPrefrence
            // 
            this.BtnPrefrence.ActiveLinkColor = System.Drawing.Color.LightGray;
            this.BtnPrefrence.BackColor = System.Drawing.Color.LightGray;
            this.BtnPrefrence.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnPrefrence.ForeColor = System.Drawing.Color.Black;
            this.BtnPrefrence.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.BtnPrefrence.LinkColor = System.Drawing.Color.Black;
            this.BtnPrefrence.Location = new System.Drawing.Point(520, 100);
            this.BtnPrefrence.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.BtnPrefrence.Name = "BtnPrefrence";
            this.BtnPrefrence.Size = new System.Drawing.Size(43, 40);
            this.BtnPrefrence.TabIndex = 14;
            this.BtnPrefrence.TabStop = true;
            this.BtnPrefrence.Tag = "8";
            this.BtnPrefrence.Text = "抹零(M)";
            this.BtnPrefrence.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnPrefrence.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.BtnPayStyle_Clicked);
            // 
            // BtnDelete
            // 
            this.BtnDelete.ActiveLinkColor = System.Drawing.Color.LightGray;
            this.BtnDelete.BackColor = System.Drawing.Color.LightGray;
            this.BtnDelete.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnDelete.ForeColor = System.Drawing.Color.Black;
            this.BtnDelete.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.BtnDelete.LinkColor = System.Drawing.Color.Black;
            this.BtnDelete.Location = new System.Drawing.Point(571, 100);
            this.BtnDelete.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.BtnDelete.Name = "BtnDelete";
            this.BtnDelete.Size = new System.Drawing.Size(72, 40);
            this.BtnDelete.TabIndex = 22;
            this.BtnDelete.TabStop = true;
            this.BtnDelete.Tag = "8";
            this.BtnDelete.Text = "删除(Delete)";
            this.BtnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BtnDelete.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.BtnDelete_LinkClicked);
            // 
            // BalanceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(656, 690);
            this.ControlBox = false;
            this.Controls.Add(this.ToolPanel);
            this.Controls.Add(this.panelBalance);
            this.KeyPreview = true;
            this.Name = "BalanceForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "结算页面";
            this.Shown += new System.EventHandler(this.BalanceForm_Shown);
            this.panelBalance.ResumeLayout(false);
            this.panelPos1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BalanceResultGrid)).EndInit();
            this.TipsPanel.ResumeLayout(false);
            this.TipsPanel.PerformLayout();
            this.MoneyPanel.ResumeLayout(false);
            this.MoneyPanel.PerformLayout();
            this.ToolPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ZalneVio.Controls.PanelPos panelBalance;
        private ZalneVio.Controls.PanelPos MoneyPanel;
        private ZalneVio.Controls.LabelPos LabelMoney;
        private ZalneVio.Controls.TextBoxPos TxtMoneyBox;
        private ZalneVio.Controls.PanelPos TipsPanel;
        private System.Windows.Forms.LinkLabel BtnScanCode;
        private ZalneVio.Controls.LabelPos labelPos1;
        private ZalneVio.Controls.LabelPos LabelWaitMoney;
        private ZalneVio.Controls.LabelPos labelPos3;
        private ZalneVio.Controls.LabelPos LabelChangeMoney;
        private ZalneVio.Controls.LabelPos LabelPrefrencemMoney;
        private ZalneVio.Controls.LabelPos labelPos6;
        private ZalneVio.Controls.LabelPos LabelDiscountMoney;
        private ZalneVio.Controls.LabelPos labelPos8;
        private ZalneVio.Controls.LabelPos LabelCashMoney;
        private ZalneVio.Controls.LabelPos labelPos4;
        private ZalneVio.Controls.LabelPos LabelTotalInMoney;
        private ZalneVio.Controls.LabelPos labelPos7;
        private System.Windows.Forms.Label label1;
        private ZalneVio.Controls.PanelPos panelPos1;
        private ZalneVio.Controls.DataGridViewPos BalanceResultGrid;
        private ZalneVio.Controls.PanelPos ToolPanel;
        private System.Windows.Forms.LinkLabel BtnCancel;
        private System.Windows.Forms.LinkLabel BtnConfirm;
        private ZalneVio.Controls.TextBoxPos saveInCzMoney;
        private ZalneVio.Controls.LabelPos labSaveInCzMoney;
        private ZalneVio.Controls.LabelPos lb_VipCardInfo;
        private ZalneVio.Controls.LabelPos lblCurrentScore;
        private System.Windows.Forms.DataGridViewTextBoxColumn STyleName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Style;
        private System.Windows.Forms.DataGridViewTextBoxColumn ATypeID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Money;
        private System.Windows.Forms.DataGridViewTextBoxColumn Remark;
        private System.Windows.Forms.DataGridViewTextBoxColumn CentToMoney;
        private System.Windows.Forms.LinkLabel BtnDelete;
        private System.Windows.Forms.LinkLabel BtnPrefrence;
    }
}
