using System;

namespace Calmebex.PosUI
    {
        partial class RetailForm
        {
            private void InitializeComponent()
            {
                this.components = new System.ComponentModel.Container();
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RetailForm));
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
                this.cmTitleBarMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
                this.item1 = new System.Windows.Forms.ToolStripMenuItem();
                this.item2 = new System.Windows.Forms.ToolStripMenuItem();
                this.panelPos5 = new ZalneVio.Controls.PanelPos();
                this.labelPosOut0 = new ZalneVio.Controls.LabelPos();
                this.LbTipStatus = new ZalneVio.Controls.LabelPos();
                this.lblInputCodeType = new ZalneVio.Controls.LabelPos();
                this.lblTip = new ZalneVio.Controls.LabelPos();
                this.labelPos3 = new ZalneVio.Controls.LabelPos();
                this.lblUpBillCode = new ZalneVio.Controls.LabelPos();
                this.labelPos7 = new ZalneVio.Controls.LabelPos();
                this.lblStatus = new ZalneVio.Controls.LabelPos();
                this.labelPos16 = new ZalneVio.Controls.LabelPos();
                this.tbPannelTop = new ZalneVio.Controls.TableLayoutPanelPos();
                this.tableLayoutPanelPos1 = new ZalneVio.Controls.TableLayoutPanelPos();
                this.CouponNote = new ZalneVio.Controls.LabelPos();
                this.labelPos6 = new ZalneVio.Controls.LabelPos();
                this.HangCount = new ZalneVio.Controls.LabelPos();
                this.BillCode = new ZalneVio.Controls.LabelPos();
                this.labelPos13 = new ZalneVio.Controls.LabelPos();
                this.lblPOSCode = new ZalneVio.Controls.LabelPos();
                this.labelPos4 = new ZalneVio.Controls.LabelPos();
                this.lblCashier = new ZalneVio.Controls.LabelPos();
                this.labelPos5 = new ZalneVio.Controls.LabelPos();
                this.labelPos14 = new ZalneVio.Controls.LabelPos();
                this.tableLayoutPanelPos2 = new ZalneVio.Controls.TableLayoutPanelPos();
                this.VipCardBname = new ZalneVio.Controls.LabelPos();
                this.lblcZyeMoney = new ZalneVio.Controls.LabelPos();
                this.VipCardCode = new ZalneVio.Controls.LabelPos();
                this.BeforeCent = new ZalneVio.Controls.LabelPos();
                this.lblstypecZyeMoney = new ZalneVio.Controls.LabelPos();
                this.lblVipCardInfo = new ZalneVio.Controls.LabelPos();
                this.logo = new ZalneVio.Controls.PictureBoxPos();
                this.labelPos12 = new ZalneVio.Controls.LabelPos();
                this.dgvMain = new ZalneVio.Controls.DataGridViewPos();
                this.tbPanelMain = new ZalneVio.Controls.TableLayoutPanelPos();
                this.labelPos8 = new ZalneVio.Controls.LabelPos();
                this.TotalMoney = new ZalneVio.Controls.LabelPos();
                this.labelPos18 = new ZalneVio.Controls.LabelPos();
                this.lblTotalQty = new ZalneVio.Controls.LabelPos();
                this.PreferenceMoney = new ZalneVio.Controls.LabelPos();
                this.labelPos15 = new ZalneVio.Controls.LabelPos();
                this.labelPos17 = new ZalneVio.Controls.LabelPos();
                this.TotalInMoney = new ZalneVio.Controls.LabelPos();
                this.CashMoney = new ZalneVio.Controls.LabelPos();
                this.labelPos9 = new ZalneVio.Controls.LabelPos();
                this.lbl_text = new ZalneVio.Controls.LabelPos();
                this.txbInput = new ZalneVio.Controls.TextBoxPos();
                this.timer1 = new System.Windows.Forms.Timer(this.components);
                this.pic_enter = new System.Windows.Forms.PictureBox();
                this.LockFormPanel = new ZalneVio.Controls.PanelPos();
                this.pictureBoxPos2 = new ZalneVio.Controls.PictureBoxPos();
                this.panelPos1 = new ZalneVio.Controls.PanelPos();
                this.labelPos2 = new ZalneVio.Controls.LabelPos();
                this.pictureBoxPos1 = new ZalneVio.Controls.PictureBoxPos();
                this.btnUnLock = new ZalneVio.Controls.ButtonPos();
                this.PassWord = new ZalneVio.Controls.TextBoxPos();
                this.labelPos1 = new ZalneVio.Controls.LabelPos();
                this.buttonPos9 = new ZalneVio.Controls.ButtonPos();
                this.buttonPos4 = new ZalneVio.Controls.ButtonPos();
                this.lbMoling = new ZalneVio.Controls.LabelPos();
                this.lbmolingshow = new ZalneVio.Controls.LabelPos();
                this.LblDateTime = new System.Windows.Forms.Label();
                this.pid = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.rowIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.baseunitid = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.isservice = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.tax = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.oldqty = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.serial = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.oldserial = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.showgift = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.fullname = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.goodsnumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.producedate = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.validdate = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.standard = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.type = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.itemname = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.unitname = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.retailprice = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.discount = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.price = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.retailtotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.total = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.unitid = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.unitrate = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.state = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.itemid = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.iscombined = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.barcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.isgift = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.iscombinationproduct = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.ifusegoodsnum = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.billcomment = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.usercode = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.promotype = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.showpromoname = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.name = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.saleeid = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.saleefullname = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.saleeusercode = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.goodscostprice = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.skippromoid = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.Qty2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.couponcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.pricesource = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.ifserial = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.cmTitleBarMenu.SuspendLayout();
                this.panelPos5.SuspendLayout();
                this.tbPannelTop.SuspendLayout();
                this.tableLayoutPanelPos1.SuspendLayout();
                this.tableLayoutPanelPos2.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.logo)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.dgvMain)).BeginInit();
                this.tbPanelMain.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.pic_enter)).BeginInit();
                this.LockFormPanel.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPos2)).BeginInit();
                this.panelPos1.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPos1)).BeginInit();
                this.SuspendLayout();
                // 
                // cmTitleBarMenu
                // 
                this.cmTitleBarMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.item1,
            this.item2});
                this.cmTitleBarMenu.Name = "cmTitleBarMenu";
                this.cmTitleBarMenu.Size = new System.Drawing.Size(108, 48);
                this.cmTitleBarMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmTitleBarMenu_ItemClicked);
                // 
                // item1
                // 
                this.item1.Name = "item1";
                this.item1.Size = new System.Drawing.Size(107, 22);
                this.item1.Text = "测试1";
                // 
                // item2
                // 
                this.item2.Name = "item2";
                this.item2.Size = new System.Drawing.Size(107, 22);
                this.item2.Text = "测试2";
                // 
                // panelPos5
                // 
                this.panelPos5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.panelPos5.BackColor = System.Drawing.Color.FromArgb(217, 217, 217);
                this.panelPos5.Controls.Add(this.labelPosOut0);
                this.panelPos5.Controls.Add(this.LbTipStatus);
                this.panelPos5.Controls.Add(this.lblInputCodeType);
                this.panelPos5.Controls.Add(this.lblTip);
                this.panelPos5.Controls.Add(this.labelPos3);
                this.panelPos5.Controls.Add(this.lblUpBillCode);
                this.panelPos5.Controls.Add(this.labelPos7);
                this.panelPos5.Controls.Add(this.lblStatus);
                this.panelPos5.Controls.Add(this.labelPos16);
                this.panelPos5.Location = new System.Drawing.Point(3, 572);
                this.panelPos5.Margin = new System.Windows.Forms.Padding(0);
                this.panelPos5.Name = "panelPos5";
                this.panelPos5.Size = new System.Drawing.Size(806, 37);
                this.panelPos5.TabIndex = 12;
                // 
                // labelPosOut0
                // 
                this.labelPosOut0.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
                this.labelPosOut0.AutoSize = true;
                this.labelPosOut0.BackColor = System.Drawing.Color.Transparent;
                this.labelPosOut0.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                this.labelPosOut0.ForeColor = System.Drawing.Color.Black;
                this.labelPosOut0.Location = new System.Drawing.Point(63, -9);
                this.labelPosOut0.Name = "labelPosOut0";
                this.labelPosOut0.Size = new System.Drawing.Size(41, 21);
                this.labelPosOut0.TabIndex = 113;
                this.labelPosOut0.Text = "0.00";
                this.labelPosOut0.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                this.labelPosOut0.Visible = false;
                // 
                // LbTipStatus
                // 
                this.LbTipStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
                this.LbTipStatus.AutoSize = true;
                this.LbTipStatus.Font = new System.Drawing.Font("微软雅黑", 10F);
                this.LbTipStatus.Location = new System.Drawing.Point(732, 8);
                this.LbTipStatus.Name = "LbTipStatus";
                this.LbTipStatus.Size = new System.Drawing.Size(37, 20);
                this.LbTipStatus.TabIndex = 10;
                this.LbTipStatus.Text = "空单";
                // 
                // lblInputCodeType
                // 
                this.lblInputCodeType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
                this.lblInputCodeType.AutoSize = true;
                this.lblInputCodeType.Font = new System.Drawing.Font("微软雅黑", 10F);
                this.lblInputCodeType.Location = new System.Drawing.Point(589, 10);
                this.lblInputCodeType.Name = "lblInputCodeType";
                this.lblInputCodeType.Size = new System.Drawing.Size(0, 20);
                this.lblInputCodeType.TabIndex = 9;
                // 
                // lblTip
                // 
                this.lblTip.AutoSize = true;
                this.lblTip.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                this.lblTip.ForeColor = System.Drawing.Color.Red;
                this.lblTip.Location = new System.Drawing.Point(479, 12);
                this.lblTip.Name = "lblTip";
                this.lblTip.Size = new System.Drawing.Size(101, 12);
                this.lblTip.TabIndex = 7;
                this.lblTip.Text = "开始新的交易....";
                // 
                // labelPos3
                // 
                this.labelPos3.AutoSize = true;
                this.labelPos3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                this.labelPos3.ForeColor = System.Drawing.Color.Red;
                this.labelPos3.Location = new System.Drawing.Point(446, 12);
                this.labelPos3.Name = "labelPos3";
                this.labelPos3.Size = new System.Drawing.Size(41, 12);
                this.labelPos3.TabIndex = 6;
                this.labelPos3.Text = "提示：";
                // 
                // lblUpBillCode
                // 
                this.lblUpBillCode.AutoSize = true;
                this.lblUpBillCode.Font = new System.Drawing.Font("微软雅黑", 9F);
                this.lblUpBillCode.Location = new System.Drawing.Point(278, 10);
                this.lblUpBillCode.Name = "lblUpBillCode";
                this.lblUpBillCode.Size = new System.Drawing.Size(16, 17);
                this.lblUpBillCode.TabIndex = 5;
                this.lblUpBillCode.Text = "  ";
                // 
                // labelPos7
                // 
                this.labelPos7.AutoSize = true;
                this.labelPos7.Font = new System.Drawing.Font("微软雅黑", 9F);
                this.labelPos7.Location = new System.Drawing.Point(214, 10);
                this.labelPos7.Name = "labelPos7";
                this.labelPos7.Size = new System.Drawing.Size(68, 17);
                this.labelPos7.TabIndex = 4;
                this.labelPos7.Text = "上一单号：";
                // 
                // lblStatus
                // 
                this.lblStatus.AutoSize = true;
                this.lblStatus.Font = new System.Drawing.Font("微软雅黑", 9F);
                this.lblStatus.Location = new System.Drawing.Point(75, 11);
                this.lblStatus.Name = "lblStatus";
                this.lblStatus.Size = new System.Drawing.Size(47, 17);
                this.lblStatus.TabIndex = 3;
                this.lblStatus.Text = "联机C0";
                // 
                // labelPos16
                // 
                this.labelPos16.AutoSize = true;
                this.labelPos16.Font = new System.Drawing.Font("微软雅黑", 9F);
                this.labelPos16.Location = new System.Drawing.Point(5, 11);
                this.labelPos16.Margin = new System.Windows.Forms.Padding(0);
                this.labelPos16.Name = "labelPos16";
                this.labelPos16.Size = new System.Drawing.Size(72, 17);
                this.labelPos16.TabIndex = 2;
                this.labelPos16.Text = " 网络状态：";
                // 
                // tbPannelTop
                // 
                this.tbPannelTop.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.tbPannelTop.BackColor = System.Drawing.Color.FromArgb(217, 217, 217);
                this.tbPannelTop.ColumnCount = 3;
                this.tbPannelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 252F));
                this.tbPannelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
                this.tbPannelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
                this.tbPannelTop.Controls.Add(this.tableLayoutPanelPos1, 1, 0);
                this.tbPannelTop.Controls.Add(this.logo, 0, 0);
                this.tbPannelTop.Controls.Add(this.labelPos12, 2, 0);
                this.tbPannelTop.Location = new System.Drawing.Point(0, 0);
                this.tbPannelTop.Margin = new System.Windows.Forms.Padding(0);
                this.tbPannelTop.Name = "tbPannelTop";
                this.tbPannelTop.RowCount = 1;
                this.tbPannelTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
                this.tbPannelTop.Size = new System.Drawing.Size(803, 60);
                this.tbPannelTop.TabIndex = 31;
                // 
                // tableLayoutPanelPos1
                // 
                this.tableLayoutPanelPos1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.tableLayoutPanelPos1.BackColor = System.Drawing.Color.Transparent;
                this.tableLayoutPanelPos1.ColumnCount = 7;
                this.tableLayoutPanelPos1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
                this.tableLayoutPanelPos1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
                this.tableLayoutPanelPos1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
                this.tableLayoutPanelPos1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
                this.tableLayoutPanelPos1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
                this.tableLayoutPanelPos1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
                this.tableLayoutPanelPos1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 76F));
                this.tableLayoutPanelPos1.Controls.Add(this.CouponNote, 1, 2);
                this.tableLayoutPanelPos1.Controls.Add(this.labelPos6, 0, 2);
                this.tableLayoutPanelPos1.Controls.Add(this.HangCount, 6, 0);
                this.tableLayoutPanelPos1.Controls.Add(this.BillCode, 5, 0);
                this.tableLayoutPanelPos1.Controls.Add(this.labelPos13, 0, 0);
                this.tableLayoutPanelPos1.Controls.Add(this.lblPOSCode, 1, 0);
                this.tableLayoutPanelPos1.Controls.Add(this.labelPos4, 2, 0);
                this.tableLayoutPanelPos1.Controls.Add(this.lblCashier, 3, 0);
                this.tableLayoutPanelPos1.Controls.Add(this.labelPos5, 4, 0);
                this.tableLayoutPanelPos1.Controls.Add(this.labelPos14, 0, 1);
                this.tableLayoutPanelPos1.Controls.Add(this.tableLayoutPanelPos2, 6, 1);
                this.tableLayoutPanelPos1.Controls.Add(this.lblVipCardInfo, 1, 1);
                this.tableLayoutPanelPos1.Location = new System.Drawing.Point(255, 3);
                this.tableLayoutPanelPos1.Name = "tableLayoutPanelPos1";
                this.tableLayoutPanelPos1.RowCount = 3;
                this.tableLayoutPanelPos1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
                this.tableLayoutPanelPos1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
                this.tableLayoutPanelPos1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
                this.tableLayoutPanelPos1.Size = new System.Drawing.Size(427, 54);
                this.tableLayoutPanelPos1.TabIndex = 14;
                // 
                // CouponNote
                // 
                this.CouponNote.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.CouponNote.AutoSize = true;
                this.tableLayoutPanelPos1.SetColumnSpan(this.CouponNote, 5);
                this.CouponNote.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                this.CouponNote.Location = new System.Drawing.Point(73, 36);
                this.CouponNote.Name = "CouponNote";
                this.CouponNote.Size = new System.Drawing.Size(275, 18);
                this.CouponNote.TabIndex = 16;
                this.CouponNote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                // 
                // labelPos6
                // 
                this.labelPos6.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.labelPos6.AutoSize = true;
                this.labelPos6.Location = new System.Drawing.Point(3, 36);
                this.labelPos6.Name = "labelPos6";
                this.labelPos6.Size = new System.Drawing.Size(64, 18);
                this.labelPos6.TabIndex = 15;
                this.labelPos6.Text = "优惠券：";
                this.labelPos6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                // 
                // HangCount
                // 
                this.HangCount.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.HangCount.AutoSize = true;
                this.HangCount.Location = new System.Drawing.Point(354, 0);
                this.HangCount.Name = "HangCount";
                this.HangCount.Size = new System.Drawing.Size(70, 18);
                this.HangCount.TabIndex = 3;
                this.HangCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                // 
                // BillCode
                // 
                this.BillCode.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.BillCode.AutoSize = true;
                this.BillCode.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                this.BillCode.Location = new System.Drawing.Point(393, 0);
                this.BillCode.Name = "BillCode";
                this.BillCode.Size = new System.Drawing.Size(1, 18);
                this.BillCode.TabIndex = 2;
                this.BillCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                // 
                // labelPos13
                // 
                this.labelPos13.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.labelPos13.AutoSize = true;
                this.labelPos13.Location = new System.Drawing.Point(3, 0);
                this.labelPos13.Name = "labelPos13";
                this.labelPos13.Size = new System.Drawing.Size(64, 18);
                this.labelPos13.TabIndex = 1;
                this.labelPos13.Text = "POS机号：";
                this.labelPos13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                // 
                // lblPOSCode
                // 
                this.lblPOSCode.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.lblPOSCode.AutoSize = true;
                this.lblPOSCode.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                this.lblPOSCode.Location = new System.Drawing.Point(73, 0);
                this.lblPOSCode.Name = "lblPOSCode";
                this.lblPOSCode.Size = new System.Drawing.Size(94, 18);
                this.lblPOSCode.TabIndex = 2;
                this.lblPOSCode.Text = "posNum";
                this.lblPOSCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                // 
                // labelPos4
                // 
                this.labelPos4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.labelPos4.AutoSize = true;
                this.labelPos4.Location = new System.Drawing.Point(173, 0);
                this.labelPos4.Name = "labelPos4";
                this.labelPos4.Size = new System.Drawing.Size(54, 18);
                this.labelPos4.TabIndex = 3;
                this.labelPos4.Text = "收银员：";
                this.labelPos4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                // 
                // lblCashier
                // 
                this.lblCashier.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.lblCashier.AutoSize = true;
                this.lblCashier.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                this.lblCashier.Location = new System.Drawing.Point(233, 0);
                this.lblCashier.Name = "lblCashier";
                this.lblCashier.Size = new System.Drawing.Size(94, 18);
                this.lblCashier.TabIndex = 4;
                this.lblCashier.Text = "张三";
                this.lblCashier.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                // 
                // labelPos5
                // 
                this.labelPos5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.labelPos5.AutoSize = true;
                this.labelPos5.Location = new System.Drawing.Point(333, 0);
                this.labelPos5.Name = "labelPos5";
                this.labelPos5.Size = new System.Drawing.Size(54, 18);
                this.labelPos5.TabIndex = 1;
                this.labelPos5.Text = "交易号：";
                this.labelPos5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                // 
                // labelPos14
                // 
                this.labelPos14.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.labelPos14.AutoSize = true;
                this.labelPos14.Location = new System.Drawing.Point(3, 18);
                this.labelPos14.Name = "labelPos14";
                this.labelPos14.Size = new System.Drawing.Size(64, 18);
                this.labelPos14.TabIndex = 7;
                this.labelPos14.Text = "会员卡：";
                this.labelPos14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                // 
                // tableLayoutPanelPos2
                // 
                this.tableLayoutPanelPos2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.tableLayoutPanelPos2.ColumnCount = 3;
                this.tableLayoutPanelPos2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
                this.tableLayoutPanelPos2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
                this.tableLayoutPanelPos2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
                this.tableLayoutPanelPos2.Controls.Add(this.VipCardBname, 0, 1);
                this.tableLayoutPanelPos2.Controls.Add(this.lblcZyeMoney, 2, 0);
                this.tableLayoutPanelPos2.Controls.Add(this.VipCardCode, 1, 0);
                this.tableLayoutPanelPos2.Controls.Add(this.BeforeCent, 0, 0);
                this.tableLayoutPanelPos2.Controls.Add(this.lblstypecZyeMoney, 1, 1);
                this.tableLayoutPanelPos2.Location = new System.Drawing.Point(354, 21);
                this.tableLayoutPanelPos2.Name = "tableLayoutPanelPos2";
                this.tableLayoutPanelPos2.RowCount = 2;
                this.tableLayoutPanelPos2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
                this.tableLayoutPanelPos2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
                this.tableLayoutPanelPos2.Size = new System.Drawing.Size(70, 12);
                this.tableLayoutPanelPos2.TabIndex = 13;
                // 
                // VipCardBname
                // 
                this.VipCardBname.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.VipCardBname.AutoSize = true;
                this.VipCardBname.Location = new System.Drawing.Point(3, -8);
                this.VipCardBname.Name = "VipCardBname";
                this.VipCardBname.Size = new System.Drawing.Size(17, 20);
                this.VipCardBname.TabIndex = 14;
                this.VipCardBname.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                this.VipCardBname.Visible = false;
                // 
                // lblcZyeMoney
                // 
                this.lblcZyeMoney.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.lblcZyeMoney.AutoSize = true;
                this.lblcZyeMoney.Location = new System.Drawing.Point(49, 0);
                this.lblcZyeMoney.Name = "lblcZyeMoney";
                this.lblcZyeMoney.Size = new System.Drawing.Size(18, 1);
                this.lblcZyeMoney.TabIndex = 10;
                this.lblcZyeMoney.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                this.lblcZyeMoney.Visible = false;
                // 
                // VipCardCode
                // 
                this.VipCardCode.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.VipCardCode.AutoSize = true;
                this.VipCardCode.Location = new System.Drawing.Point(26, 0);
                this.VipCardCode.Name = "VipCardCode";
                this.VipCardCode.Size = new System.Drawing.Size(17, 1);
                this.VipCardCode.TabIndex = 8;
                this.VipCardCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                this.VipCardCode.Visible = false;
                // 
                // BeforeCent
                // 
                this.BeforeCent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.BeforeCent.AutoSize = true;
                this.BeforeCent.Location = new System.Drawing.Point(3, 0);
                this.BeforeCent.Name = "BeforeCent";
                this.BeforeCent.Size = new System.Drawing.Size(17, 1);
                this.BeforeCent.TabIndex = 12;
                this.BeforeCent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                this.BeforeCent.Visible = false;
                // 
                // lblstypecZyeMoney
                // 
                this.lblstypecZyeMoney.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.lblstypecZyeMoney.AutoSize = true;
                this.lblstypecZyeMoney.Location = new System.Drawing.Point(26, -8);
                this.lblstypecZyeMoney.Name = "lblstypecZyeMoney";
                this.lblstypecZyeMoney.Size = new System.Drawing.Size(17, 20);
                this.lblstypecZyeMoney.TabIndex = 13;
                this.lblstypecZyeMoney.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                this.lblstypecZyeMoney.Visible = false;
                // 
                // lblVipCardInfo
                // 
                this.lblVipCardInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.lblVipCardInfo.AutoSize = true;
                this.tableLayoutPanelPos1.SetColumnSpan(this.lblVipCardInfo, 5);
                this.lblVipCardInfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                this.lblVipCardInfo.Location = new System.Drawing.Point(73, 18);
                this.lblVipCardInfo.Name = "lblVipCardInfo";
                this.lblVipCardInfo.Size = new System.Drawing.Size(275, 18);
                this.lblVipCardInfo.TabIndex = 14;
                this.lblVipCardInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                // 
                // logo
                // 
                this.logo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
                this.logo.BackColor = System.Drawing.Color.Transparent;
                this.logo.Image = ((System.Drawing.Image)(resources.GetObject("logo.Image")));
                this.logo.Location = new System.Drawing.Point(3, 3);
                this.logo.Name = "logo";
                this.logo.Size = new System.Drawing.Size(246, 54);
                this.logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
                this.logo.TabIndex = 12;
                this.logo.TabStop = false;
                // 
                // labelPos12
                // 
                this.labelPos12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.labelPos12.AutoSize = true;
                this.labelPos12.BackColor = System.Drawing.Color.Transparent;
                this.labelPos12.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                this.labelPos12.Location = new System.Drawing.Point(688, 0);
                this.labelPos12.Name = "labelPos12";
                this.labelPos12.Size = new System.Drawing.Size(112, 60);
                this.labelPos12.TabIndex = 15;
                this.labelPos12.Text = "帮助(F1)";
                this.labelPos12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // dgvMain
                // 
                this.dgvMain.AllowUserToAddRows = false;
                this.dgvMain.AllowUserToDeleteRows = false;
                this.dgvMain.AllowUserToResizeRows = false;
                this.dgvMain.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
                this.dgvMain.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
                this.dgvMain.BackgroundColor = System.Drawing.Color.White;
                this.dgvMain.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this.dgvMain.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
                dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                dataGridViewCellStyle5.BackColor = System.Drawing.Color.WhiteSmoke;
                dataGridViewCellStyle5.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
                dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(230, 230, 230);
                dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.FromArgb(1, 1, 1);
                dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
                this.dgvMain.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
                this.dgvMain.ColumnHeadersHeight = 35;
                this.dgvMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                this.dgvMain.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.pid,
            this.rowIndex,
            this.baseunitid,
            this.isservice,
            this.tax,
            this.oldqty,
            this.serial,
            this.oldserial,
            this.showgift,
            this.fullname,
            this.goodsnumber,
            this.producedate,
            this.validdate,
            this.standard,
            this.type,
            this.itemname,
            this.unitname,
            this.retailprice,
            this.discount,
            this.price,
            this.qty,
            this.retailtotal,
            this.total,
            this.unitid,
            this.unitrate,
            this.state,
            this.itemid,
            this.iscombined,
            this.id,
            this.barcode,
            this.isgift,
            this.iscombinationproduct,
            this.ifusegoodsnum,
            this.billcomment,
            this.usercode,
            this.promotype,
            this.showpromoname,
            this.name,
            this.saleeid,
            this.saleefullname,
            this.saleeusercode,
            this.goodscostprice,
            this.skippromoid,
            this.Qty2,
            this.couponcode,
            this.pricesource,
            this.ifserial});
                dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                dataGridViewCellStyle6.BackColor = System.Drawing.Color.WhiteSmoke;
                dataGridViewCellStyle6.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                dataGridViewCellStyle6.ForeColor = System.Drawing.Color.FromArgb(1, 1, 1);
                dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(216, 220, 225);
                dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.FromArgb(1, 1, 1);
                dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
                this.dgvMain.DefaultCellStyle = dataGridViewCellStyle6;
                this.dgvMain.EnableHeadersVisualStyles = false;
                this.dgvMain.IsSumColumns = true;
                this.dgvMain.Location = new System.Drawing.Point(0, 60);
                this.dgvMain.Margin = new System.Windows.Forms.Padding(0);
                this.dgvMain.MouseOverHighColor = System.Drawing.Color.LightSkyBlue;
                this.dgvMain.MultiSelect = false;
                this.dgvMain.Name = "dgvMain";
                this.dgvMain.ReadOnly = true;
                this.dgvMain.RowHeadersVisible = false;
                this.dgvMain.RowTemplate.Height = 23;
                this.dgvMain.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
                this.dgvMain.Size = new System.Drawing.Size(803, 382);
                this.dgvMain.SumColumnName = "total";
                this.dgvMain.SumControlName = null;
                this.dgvMain.SummaryColumnsList = ((System.Collections.Generic.List<string>)(resources.GetObject("dgvMain.SummaryColumnsList")));
                this.dgvMain.TabIndex = 28;
                this.dgvMain.SummaryValueChanged += new ZalneVio.Controls.SummaryValueHander(this.dgvMain_SummaryValueChanged);
                this.dgvMain.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMain_CellDoubleClick);
                this.dgvMain.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.OnNumberFormatting);
                this.dgvMain.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvMain_ColumnHeaderMouseClick);
                this.dgvMain.CurrentCellChanged += new System.EventHandler(this.dgvMain_CurrentCellChanged);
                // 
                // tbPanelMain
                // 
                this.tbPanelMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.tbPanelMain.ColumnCount = 1;
                this.tbPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
                this.tbPanelMain.Controls.Add(this.dgvMain, 0, 1);
                this.tbPanelMain.Controls.Add(this.tbPannelTop, 0, 0);
                this.tbPanelMain.Location = new System.Drawing.Point(3, 24);
                this.tbPanelMain.Margin = new System.Windows.Forms.Padding(0);
                this.tbPanelMain.Name = "tbPanelMain";
                this.tbPanelMain.RowCount = 3;
                this.tbPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
                this.tbPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 61.66328F));
                this.tbPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
                this.tbPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
                this.tbPanelMain.Size = new System.Drawing.Size(803, 462);
                this.tbPanelMain.TabIndex = 11;
                // 
                // labelPos8
                // 
                this.labelPos8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
                this.labelPos8.AutoSize = true;
                this.labelPos8.Font = new System.Drawing.Font("微软雅黑", 12F);
                this.labelPos8.ForeColor = System.Drawing.Color.Black;
                this.labelPos8.Location = new System.Drawing.Point(6, 484);
                this.labelPos8.Name = "labelPos8";
                this.labelPos8.Size = new System.Drawing.Size(58, 21);
                this.labelPos8.TabIndex = 13;
                this.labelPos8.Text = "合计：";
                this.labelPos8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                // 
                // TotalMoney
                // 
                this.TotalMoney.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
                this.TotalMoney.AutoSize = true;
                this.TotalMoney.Font = new System.Drawing.Font("微软雅黑", 12F);
                this.TotalMoney.ForeColor = System.Drawing.Color.Black;
                this.TotalMoney.Location = new System.Drawing.Point(66, 484);
                this.TotalMoney.Name = "TotalMoney";
                this.TotalMoney.Size = new System.Drawing.Size(41, 21);
                this.TotalMoney.TabIndex = 14;
                this.TotalMoney.Text = "0.00";
                this.TotalMoney.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                // 
                // labelPos18
                // 
                this.labelPos18.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
                this.labelPos18.AutoSize = true;
                this.labelPos18.BackColor = System.Drawing.Color.Transparent;
                this.labelPos18.Font = new System.Drawing.Font("微软雅黑", 12F);
                this.labelPos18.ForeColor = System.Drawing.Color.Black;
                this.labelPos18.Location = new System.Drawing.Point(6, 522);
                this.labelPos18.Name = "labelPos18";
                this.labelPos18.Size = new System.Drawing.Size(58, 21);
                this.labelPos18.TabIndex = 24;
                this.labelPos18.Text = "数量：";
                this.labelPos18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // lblTotalQty
                // 
                this.lblTotalQty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
                this.lblTotalQty.AutoSize = true;
                this.lblTotalQty.BackColor = System.Drawing.Color.Transparent;
                this.lblTotalQty.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                this.lblTotalQty.ForeColor = System.Drawing.Color.Black;
                this.lblTotalQty.Location = new System.Drawing.Point(66, 522);
                this.lblTotalQty.Name = "lblTotalQty";
                this.lblTotalQty.Size = new System.Drawing.Size(41, 21);
                this.lblTotalQty.TabIndex = 23;
                this.lblTotalQty.Text = "0.00";
                this.lblTotalQty.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                // 
                // PreferenceMoney
                // 
                this.PreferenceMoney.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
                this.PreferenceMoney.AutoSize = true;
                this.PreferenceMoney.BackColor = System.Drawing.Color.Transparent;
                this.PreferenceMoney.Font = new System.Drawing.Font("微软雅黑", 12F);
                this.PreferenceMoney.ForeColor = System.Drawing.Color.Black;
                this.PreferenceMoney.Location = new System.Drawing.Point(66, 503);
                this.PreferenceMoney.Name = "PreferenceMoney";
                this.PreferenceMoney.Size = new System.Drawing.Size(41, 21);
                this.PreferenceMoney.TabIndex = 25;
                this.PreferenceMoney.Text = "0.00";
                this.PreferenceMoney.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                // 
                // labelPos15
                // 
                this.labelPos15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
                this.labelPos15.AutoSize = true;
                this.labelPos15.BackColor = System.Drawing.Color.Transparent;
                this.labelPos15.Font = new System.Drawing.Font("微软雅黑", 12F);
                this.labelPos15.ForeColor = System.Drawing.Color.Black;
                this.labelPos15.Location = new System.Drawing.Point(6, 503);
                this.labelPos15.Name = "labelPos15";
                this.labelPos15.Size = new System.Drawing.Size(58, 21);
                this.labelPos15.TabIndex = 26;
                this.labelPos15.Text = "优惠：";
                this.labelPos15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                // 
                // labelPos17
                // 
                this.labelPos17.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
                this.labelPos17.AutoSize = true;
                this.labelPos17.BackColor = System.Drawing.Color.Transparent;
                this.labelPos17.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                this.labelPos17.ForeColor = System.Drawing.Color.Black;
                this.labelPos17.Location = new System.Drawing.Point(200, 503);
                this.labelPos17.Name = "labelPos17";
                this.labelPos17.Size = new System.Drawing.Size(69, 26);
                this.labelPos17.TabIndex = 28;
                this.labelPos17.Text = "应收：";
                this.labelPos17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                // 
                // TotalInMoney
                // 
                this.TotalInMoney.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
                this.TotalInMoney.AutoSize = true;
                this.TotalInMoney.BackColor = System.Drawing.Color.Transparent;
                this.TotalInMoney.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold);
                this.TotalInMoney.ForeColor = System.Drawing.Color.Black;
                this.TotalInMoney.Location = new System.Drawing.Point(260, 503);
                this.TotalInMoney.Name = "TotalInMoney";
                this.TotalInMoney.Size = new System.Drawing.Size(53, 26);
                this.TotalInMoney.TabIndex = 27;
                this.TotalInMoney.Text = "0.00";
                this.TotalInMoney.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                // 
                // CashMoney
                // 
                this.CashMoney.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
                this.CashMoney.AutoSize = true;
                this.CashMoney.BackColor = System.Drawing.Color.Transparent;
                this.CashMoney.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold);
                this.CashMoney.ForeColor = System.Drawing.Color.Black;
                this.CashMoney.Location = new System.Drawing.Point(260, 539);
                this.CashMoney.Name = "CashMoney";
                this.CashMoney.Size = new System.Drawing.Size(53, 26);
                this.CashMoney.TabIndex = 30;
                this.CashMoney.Text = "0.00";
                this.CashMoney.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                // 
                // labelPos9
                // 
                this.labelPos9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
                this.labelPos9.AutoSize = true;
                this.labelPos9.BackColor = System.Drawing.Color.Transparent;
                this.labelPos9.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold);
                this.labelPos9.ForeColor = System.Drawing.Color.Black;
                this.labelPos9.Location = new System.Drawing.Point(200, 539);
                this.labelPos9.Name = "labelPos9";
                this.labelPos9.Size = new System.Drawing.Size(69, 26);
                this.labelPos9.TabIndex = 29;
                this.labelPos9.Text = "已收：";
                this.labelPos9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                // 
                // lbl_text
                // 
                this.lbl_text.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
                this.lbl_text.AutoSize = true;
                this.lbl_text.BackColor = System.Drawing.Color.Transparent;
                this.lbl_text.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold);
                this.lbl_text.ForeColor = System.Drawing.Color.Black;
                this.lbl_text.Location = new System.Drawing.Point(448, 517);
                this.lbl_text.Name = "lbl_text";
                this.lbl_text.Size = new System.Drawing.Size(107, 26);
                this.lbl_text.TabIndex = 32;
                this.lbl_text.Text = "商品编码：";
                this.lbl_text.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                // 
                // txbInput
                // 
                this.txbInput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
                this.txbInput.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.txbInput.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                this.txbInput.Location = new System.Drawing.Point(546, 513);
                this.txbInput.MaxLength = 50;
                this.txbInput.Name = "txbInput";
                this.txbInput.Size = new System.Drawing.Size(209, 35);
                this.txbInput.TabIndex = 111;
                this.txbInput.WaterMarkText = null;
                this.txbInput.WaterMarkTextColor = System.Drawing.Color.DarkGray;
                // 
                // timer1
                // 
                this.timer1.Enabled = true;
                this.timer1.Interval = 30000;
                this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
                // 
                // pic_enter
                // 
                this.pic_enter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
                this.pic_enter.Image = global::Calmebex.PosUI.Properties.Resources.main_enter;
                this.pic_enter.Location = new System.Drawing.Point(757, 512);
                this.pic_enter.Name = "pic_enter";
                this.pic_enter.Size = new System.Drawing.Size(52, 38);
                this.pic_enter.TabIndex = 33;
                this.pic_enter.TabStop = false;
                // 
                // LockFormPanel
                // 
                this.LockFormPanel.BackColor = System.Drawing.Color.Transparent;
                this.LockFormPanel.BackgroundImage = global::Calmebex.PosUI.Properties.Resources.background_lock;
                this.LockFormPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                this.LockFormPanel.Controls.Add(this.pictureBoxPos2);
                this.LockFormPanel.Controls.Add(this.panelPos1);
                this.LockFormPanel.Location = new System.Drawing.Point(352, 183);
                this.LockFormPanel.Name = "LockFormPanel";
                this.LockFormPanel.Size = new System.Drawing.Size(342, 203);
                this.LockFormPanel.TabIndex = 9;
                this.LockFormPanel.Visible = false;
                // 
                // pictureBoxPos2
                // 
                this.pictureBoxPos2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
                this.pictureBoxPos2.Image = global::Calmebex.PosUI.Properties.Resources._821_m;
                this.pictureBoxPos2.Location = new System.Drawing.Point(50, 132);
                this.pictureBoxPos2.Name = "pictureBoxPos2";
                this.pictureBoxPos2.Size = new System.Drawing.Size(245, 32);
                this.pictureBoxPos2.TabIndex = 2;
                this.pictureBoxPos2.TabStop = false;
                // 
                // panelPos1
                // 
                this.panelPos1.Anchor = System.Windows.Forms.AnchorStyles.None;
                this.panelPos1.BackColor = System.Drawing.Color.Transparent;
                this.panelPos1.Controls.Add(this.labelPos2);
                this.panelPos1.Controls.Add(this.pictureBoxPos1);
                this.panelPos1.Controls.Add(this.btnUnLock);
                this.panelPos1.Controls.Add(this.PassWord);
                this.panelPos1.Controls.Add(this.labelPos1);
                this.panelPos1.Location = new System.Drawing.Point(3, 5);
                this.panelPos1.Name = "panelPos1";
                this.panelPos1.Size = new System.Drawing.Size(336, 157);
                this.panelPos1.TabIndex = 0;
                // 
                // labelPos2
                // 
                this.labelPos2.AutoSize = true;
                this.labelPos2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                this.labelPos2.ForeColor = System.Drawing.Color.White;
                this.labelPos2.Location = new System.Drawing.Point(44, 90);
                this.labelPos2.Name = "labelPos2";
                this.labelPos2.Size = new System.Drawing.Size(82, 14);
                this.labelPos2.TabIndex = 16;
                this.labelPos2.Text = "输入密码：";
                // 
                // pictureBoxPos1
                // 
                this.pictureBoxPos1.Image = global::Calmebex.PosUI.Properties.Resources.lockico;
                this.pictureBoxPos1.Location = new System.Drawing.Point(107, 45);
                this.pictureBoxPos1.Name = "pictureBoxPos1";
                this.pictureBoxPos1.Size = new System.Drawing.Size(25, 31);
                this.pictureBoxPos1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                this.pictureBoxPos1.TabIndex = 15;
                this.pictureBoxPos1.TabStop = false;
                // 
                // btnUnLock
                // 
                this.btnUnLock.AutoBackGroungIamge = true;
                this.btnUnLock.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnUnLock.BackgroundImage")));
                this.btnUnLock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                this.btnUnLock.FlatAppearance.BorderSize = 0;
                this.btnUnLock.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
                this.btnUnLock.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
                this.btnUnLock.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
                this.btnUnLock.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                this.btnUnLock.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                this.btnUnLock.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
                this.btnUnLock.Location = new System.Drawing.Point(116, 127);
                this.btnUnLock.Name = "btnUnLock";
                this.btnUnLock.Size = new System.Drawing.Size(105, 28);
                this.btnUnLock.TabIndex = 14;
                this.btnUnLock.Text = "解锁<Enter>";
                this.btnUnLock.UseVisualStyleBackColor = true;
                this.btnUnLock.Click += new System.EventHandler(this.btnUnLock_Click);
                // 
                // PassWord
                // 
                this.PassWord.BorderColor = System.Drawing.Color.FromArgb(230, 230, 230);
                this.PassWord.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.PassWord.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                this.PassWord.Location = new System.Drawing.Point(128, 85);
                this.PassWord.MaxLength = 10;
                this.PassWord.Name = "PassWord";
                this.PassWord.PasswordChar = '*';
                this.PassWord.Size = new System.Drawing.Size(165, 23);
                this.PassWord.TabIndex = 13;
                this.PassWord.WaterMarkText = "";
                this.PassWord.WaterMarkTextColor = System.Drawing.Color.DarkGray;
                this.PassWord.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PassWord_KeyDown);
                // 
                // labelPos1
                // 
                this.labelPos1.AutoSize = true;
                this.labelPos1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                this.labelPos1.ForeColor = System.Drawing.Color.White;
                this.labelPos1.Location = new System.Drawing.Point(134, 57);
                this.labelPos1.Name = "labelPos1";
                this.labelPos1.Size = new System.Drawing.Size(96, 12);
                this.labelPos1.TabIndex = 11;
                this.labelPos1.Text = "系统已经被锁定";
                // 
                // buttonPos9
                // 
                this.buttonPos9.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.buttonPos9.AutoBackGroungIamge = false;
                this.buttonPos9.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonPos9.BackgroundImage")));
                this.buttonPos9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                this.buttonPos9.FlatAppearance.BorderSize = 0;
                this.buttonPos9.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
                this.buttonPos9.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
                this.buttonPos9.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
                this.buttonPos9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                this.buttonPos9.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                this.buttonPos9.ForeColor = System.Drawing.Color.FromArgb(80, 80, 80);
                this.buttonPos9.Location = new System.Drawing.Point(211, 49);
                this.buttonPos9.Margin = new System.Windows.Forms.Padding(1);
                this.buttonPos9.Name = "buttonPos9";
                this.buttonPos9.Size = new System.Drawing.Size(69, 46);
                this.buttonPos9.TabIndex = 10;
                this.buttonPos9.TabStop = false;
                this.buttonPos9.UseVisualStyleBackColor = true;
                // 
                // buttonPos4
                // 
                this.buttonPos4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.buttonPos4.AutoBackGroungIamge = false;
                this.buttonPos4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonPos4.BackgroundImage")));
                this.buttonPos4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                this.buttonPos4.FlatAppearance.BorderSize = 0;
                this.buttonPos4.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
                this.buttonPos4.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
                this.buttonPos4.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
                this.buttonPos4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                this.buttonPos4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                this.buttonPos4.ForeColor = System.Drawing.Color.FromArgb(80, 80, 80);
                this.buttonPos4.Location = new System.Drawing.Point(71, 49);
                this.buttonPos4.Margin = new System.Windows.Forms.Padding(1);
                this.buttonPos4.Name = "buttonPos4";
                this.buttonPos4.Size = new System.Drawing.Size(68, 46);
                this.buttonPos4.TabIndex = 20;
                this.buttonPos4.UseVisualStyleBackColor = true;
                // 
                // lbMoling
                // 
                this.lbMoling.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
                this.lbMoling.AutoSize = true;
                this.lbMoling.BackColor = System.Drawing.Color.Transparent;
                this.lbMoling.Font = new System.Drawing.Font("微软雅黑", 12F);
                this.lbMoling.ForeColor = System.Drawing.Color.Black;
                this.lbMoling.Location = new System.Drawing.Point(3, 546);
                this.lbMoling.Name = "lbMoling";
                this.lbMoling.Size = new System.Drawing.Size(122, 21);
                this.lbMoling.TabIndex = 113;
                this.lbMoling.Text = "原单抹零金额：";
                this.lbMoling.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                this.lbMoling.Visible = false;
                // 
                // lbmolingshow
                // 
                this.lbmolingshow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
                this.lbmolingshow.AutoSize = true;
                this.lbmolingshow.BackColor = System.Drawing.Color.Transparent;
                this.lbmolingshow.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                this.lbmolingshow.ForeColor = System.Drawing.Color.Black;
                this.lbmolingshow.Location = new System.Drawing.Point(139, 546);
                this.lbmolingshow.Name = "lbmolingshow";
                this.lbmolingshow.Size = new System.Drawing.Size(41, 21);
                this.lbmolingshow.TabIndex = 114;
                this.lbmolingshow.Text = "0.00";
                this.lbmolingshow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                this.lbmolingshow.Visible = false;
                // 
                // LblDateTime
                // 
                this.LblDateTime.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
                this.LblDateTime.AutoSize = true;
                this.LblDateTime.BackColor = System.Drawing.Color.DarkGray;
                this.LblDateTime.Location = new System.Drawing.Point(651, 6);
                this.LblDateTime.Margin = new System.Windows.Forms.Padding(3, 0, 4, 0);
                this.LblDateTime.Name = "LblDateTime";
                this.LblDateTime.Size = new System.Drawing.Size(65, 12);
                this.LblDateTime.TabIndex = 116;
                this.LblDateTime.Text = "2019-04-11";
                // 
                // pid
                // 
                this.pid.DataPropertyName = "pid";
                this.pid.HeaderText = "pid";
                this.pid.Name = "pid";
                this.pid.ReadOnly = true;
                this.pid.Visible = false;
                // 
                // rowIndex
                // 
                this.rowIndex.HeaderText = "";
                this.rowIndex.Name = "rowIndex";
                this.rowIndex.ReadOnly = true;
                this.rowIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
                // 
                // baseunitid
                // 
                this.baseunitid.DataPropertyName = "baseunitid";
                this.baseunitid.HeaderText = "baseunitid";
                this.baseunitid.Name = "baseunitid";
                this.baseunitid.ReadOnly = true;
                this.baseunitid.Visible = false;
                // 
                // isservice
                // 
                this.isservice.DataPropertyName = "isservice";
                this.isservice.HeaderText = "isservice";
                this.isservice.Name = "isservice";
                this.isservice.ReadOnly = true;
                this.isservice.Visible = false;
                // 
                // tax
                // 
                this.tax.DataPropertyName = "tax";
                this.tax.HeaderText = "tax";
                this.tax.Name = "tax";
                this.tax.ReadOnly = true;
                this.tax.Visible = false;
                // 
                // oldqty
                // 
                this.oldqty.DataPropertyName = "oldqty";
                this.oldqty.HeaderText = "oldqty";
                this.oldqty.Name = "oldqty";
                this.oldqty.ReadOnly = true;
                this.oldqty.Visible = false;
                // 
                // serial
                // 
                this.serial.DataPropertyName = "serial";
                this.serial.FillWeight = 57.72831F;
                this.serial.HeaderText = "序列号";
                this.serial.Name = "serial";
                this.serial.ReadOnly = true;
                // 
                // oldserial
                // 
                this.oldserial.DataPropertyName = "serial";
                this.oldserial.HeaderText = "原单序列号";
                this.oldserial.Name = "oldserial";
                this.oldserial.ReadOnly = true;
                this.oldserial.Visible = false;
                // 
                // showgift
                // 
                this.showgift.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                this.showgift.FillWeight = 187.8173F;
                this.showgift.HeaderText = "赠品";
                this.showgift.Name = "showgift";
                this.showgift.ReadOnly = true;
                this.showgift.Resizable = System.Windows.Forms.DataGridViewTriState.False;
                this.showgift.Width = 70;
                // 
                // fullname
                // 
                this.fullname.DataPropertyName = "fullname";
                this.fullname.FillWeight = 98.13812F;
                this.fullname.HeaderText = "商品名";
                this.fullname.Name = "fullname";
                this.fullname.ReadOnly = true;
                // 
                // goodsnumber
                // 
                this.goodsnumber.DataPropertyName = "goodsnumber";
                this.goodsnumber.FillWeight = 57.72831F;
                this.goodsnumber.HeaderText = "批号";
                this.goodsnumber.Name = "goodsnumber";
                this.goodsnumber.ReadOnly = true;
                // 
                // producedate
                // 
                this.producedate.DataPropertyName = "producedate";
                this.producedate.FillWeight = 57.72831F;
                this.producedate.HeaderText = "生产日期";
                this.producedate.Name = "producedate";
                this.producedate.ReadOnly = true;
                // 
                // validdate
                // 
                this.validdate.DataPropertyName = "validdate";
                this.validdate.FillWeight = 57.72831F;
                this.validdate.HeaderText = "有效期至";
                this.validdate.Name = "validdate";
                this.validdate.ReadOnly = true;
                // 
                // standard
                // 
                this.standard.DataPropertyName = "standard";
                this.standard.FillWeight = 46.18266F;
                this.standard.HeaderText = "规格";
                this.standard.Name = "standard";
                this.standard.ReadOnly = true;
                // 
                // type
                // 
                this.type.DataPropertyName = "type";
                this.type.HeaderText = "型号";
                this.type.Name = "type";
                this.type.ReadOnly = true;
                // 
                // itemname
                // 
                this.itemname.DataPropertyName = "itemname";
                this.itemname.FillWeight = 46.18266F;
                this.itemname.HeaderText = "自由项";
                this.itemname.Name = "itemname";
                this.itemname.ReadOnly = true;
                // 
                // unitname
                // 
                this.unitname.DataPropertyName = "unitname";
                this.unitname.FillWeight = 40.40982F;
                this.unitname.HeaderText = "单位";
                this.unitname.Name = "unitname";
                this.unitname.ReadOnly = true;
                // 
                // retailprice
                // 
                this.retailprice.DataPropertyName = "retailprice";
                this.retailprice.FillWeight = 46.18266F;
                this.retailprice.HeaderText = "原价";
                this.retailprice.Name = "retailprice";
                this.retailprice.ReadOnly = true;
                // 
                // discount
                // 
                this.discount.DataPropertyName = "discount";
                this.discount.FillWeight = 40.40982F;
                this.discount.HeaderText = "折扣";
                this.discount.MinimumWidth = 6;
                this.discount.Name = "discount";
                this.discount.ReadOnly = true;
                // 
                // price
                // 
                this.price.DataPropertyName = "price";
                this.price.FillWeight = 46.18266F;
                this.price.HeaderText = "售价";
                this.price.Name = "price";
                this.price.ReadOnly = true;
                // 
                // qty
                // 
                this.qty.DataPropertyName = "qty";
                this.qty.FillWeight = 40.40982F;
                this.qty.HeaderText = "数量";
                this.qty.Name = "qty";
                this.qty.ReadOnly = true;
                // 
                // retailtotal
                // 
                this.retailtotal.DataPropertyName = "retailtotal";
                this.retailtotal.HeaderText = "retailtotal";
                this.retailtotal.Name = "retailtotal";
                this.retailtotal.ReadOnly = true;
                this.retailtotal.Visible = false;
                // 
                // total
                // 
                this.total.DataPropertyName = "total";
                this.total.FillWeight = 46.18266F;
                this.total.HeaderText = "金额";
                this.total.Name = "total";
                this.total.ReadOnly = true;
                // 
                // unitid
                // 
                this.unitid.DataPropertyName = "unitid";
                this.unitid.HeaderText = "unitid";
                this.unitid.Name = "unitid";
                this.unitid.ReadOnly = true;
                this.unitid.Visible = false;
                // 
                // unitrate
                // 
                this.unitrate.DataPropertyName = "unitrate";
                this.unitrate.HeaderText = "unitrate";
                this.unitrate.Name = "unitrate";
                this.unitrate.ReadOnly = true;
                this.unitrate.Visible = false;
                // 
                // state
                // 
                this.state.DataPropertyName = "state";
                this.state.HeaderText = "状态";
                this.state.Name = "state";
                this.state.ReadOnly = true;
                this.state.Visible = false;
                // 
                // itemid
                // 
                this.itemid.DataPropertyName = "itemid";
                this.itemid.HeaderText = "itemid";
                this.itemid.Name = "itemid";
                this.itemid.ReadOnly = true;
                this.itemid.Visible = false;
                // 
                // iscombined
                // 
                this.iscombined.DataPropertyName = "iscombined";
                this.iscombined.HeaderText = "iscombined";
                this.iscombined.Name = "iscombined";
                this.iscombined.ReadOnly = true;
                this.iscombined.Visible = false;
                // 
                // id
                // 
                this.id.DataPropertyName = "id";
                this.id.HeaderText = "id";
                this.id.Name = "id";
                this.id.ReadOnly = true;
                this.id.Visible = false;
                // 
                // barcode
                // 
                this.barcode.DataPropertyName = "barcode";
                this.barcode.HeaderText = "商品条码";
                this.barcode.Name = "barcode";
                this.barcode.ReadOnly = true;
                // 
                // isgift
                // 
                this.isgift.DataPropertyName = "isgift";
                this.isgift.HeaderText = "isgift";
                this.isgift.Name = "isgift";
                this.isgift.ReadOnly = true;
                this.isgift.Visible = false;
                // 
                // iscombinationproduct
                // 
                this.iscombinationproduct.DataPropertyName = "iscombinationproduct";
                this.iscombinationproduct.HeaderText = "iscombinationproduct";
                this.iscombinationproduct.Name = "iscombinationproduct";
                this.iscombinationproduct.ReadOnly = true;
                this.iscombinationproduct.Visible = false;
                // 
                // ifusegoodsnum
                // 
                this.ifusegoodsnum.DataPropertyName = "ifusegoodsnum";
                this.ifusegoodsnum.HeaderText = "ifusegoodsnum";
                this.ifusegoodsnum.Name = "ifusegoodsnum";
                this.ifusegoodsnum.ReadOnly = true;
                this.ifusegoodsnum.Visible = false;
                // 
                // billcomment
                // 
                this.billcomment.DataPropertyName = "billcomment";
                this.billcomment.HeaderText = "备注";
                this.billcomment.Name = "billcomment";
                this.billcomment.ReadOnly = true;
                this.billcomment.Visible = false;
                // 
                // usercode
                // 
                this.usercode.DataPropertyName = "usercode";
                this.usercode.HeaderText = "商品编号";
                this.usercode.Name = "usercode";
                this.usercode.ReadOnly = true;
                this.usercode.Visible = false;
                // 
                // promotype
                // 
                this.promotype.DataPropertyName = "promotype";
                this.promotype.HeaderText = "促销标志";
                this.promotype.Name = "promotype";
                this.promotype.ReadOnly = true;
                this.promotype.Visible = false;
                // 
                // showpromoname
                // 
                this.showpromoname.HeaderText = "促销名称";
                this.showpromoname.Name = "showpromoname";
                this.showpromoname.ReadOnly = true;
                // 
                // name
                // 
                this.name.DataPropertyName = "name";
                this.name.HeaderText = "商品简名";
                this.name.Name = "name";
                this.name.ReadOnly = true;
                this.name.Visible = false;
                // 
                // saleeid
                // 
                this.saleeid.DataPropertyName = "saleeid";
                this.saleeid.HeaderText = "saleetypeid";
                this.saleeid.Name = "saleeid";
                this.saleeid.ReadOnly = true;
                this.saleeid.Visible = false;
                // 
                // saleefullname
                // 
                this.saleefullname.DataPropertyName = "saleefullname";
                this.saleefullname.FillWeight = 57.72831F;
                this.saleefullname.HeaderText = "业务员名称";
                this.saleefullname.Name = "saleefullname";
                this.saleefullname.ReadOnly = true;
                // 
                // saleeusercode
                // 
                this.saleeusercode.DataPropertyName = "saleeusercode";
                this.saleeusercode.FillWeight = 93.63643F;
                this.saleeusercode.HeaderText = "业务员编号";
                this.saleeusercode.Name = "saleeusercode";
                this.saleeusercode.ReadOnly = true;
                this.saleeusercode.Visible = false;
                // 
                // goodscostprice
                // 
                this.goodscostprice.DataPropertyName = "goodscostprice";
                this.goodscostprice.HeaderText = "手工指定成本价";
                this.goodscostprice.Name = "goodscostprice";
                this.goodscostprice.ReadOnly = true;
                this.goodscostprice.Visible = false;
                // 
                // skippromoid
                // 
                this.skippromoid.HeaderText = "skippromoid";
                this.skippromoid.Name = "skippromoid";
                this.skippromoid.ReadOnly = true;
                this.skippromoid.Visible = false;
                // 
                // Qty2
                // 
                this.Qty2.DataPropertyName = "qty";
                this.Qty2.HeaderText = "默认的数量";
                this.Qty2.Name = "Qty2";
                this.Qty2.ReadOnly = true;
                this.Qty2.Visible = false;
                // 
                // couponcode
                // 
                this.couponcode.HeaderText = "优惠券编码";
                this.couponcode.Name = "couponcode";
                this.couponcode.ReadOnly = true;
                this.couponcode.Visible = false;
                // 
                // pricesource
                // 
                this.pricesource.HeaderText = "优惠券价格来源";
                this.pricesource.Name = "pricesource";
                this.pricesource.ReadOnly = true;
                this.pricesource.Visible = false;
                // 
                // ifserial
                // 
                this.ifserial.HeaderText = "ifserial";
                this.ifserial.Name = "ifserial";
                this.ifserial.ReadOnly = true;
                this.ifserial.Visible = false;
                // 
                // RetailForm
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.BackColor = System.Drawing.Color.WhiteSmoke;
                this.ClientSize = new System.Drawing.Size(812, 612);
                this.Controls.Add(this.LblDateTime);
                this.Controls.Add(this.lbmolingshow);
                this.Controls.Add(this.lbMoling);
                this.Controls.Add(this.TotalInMoney);
                this.Controls.Add(this.lblTotalQty);
                this.Controls.Add(this.txbInput);
                this.Controls.Add(this.pic_enter);
                this.Controls.Add(this.lbl_text);
                this.Controls.Add(this.CashMoney);
                this.Controls.Add(this.labelPos9);
                this.Controls.Add(this.labelPos17);
                this.Controls.Add(this.PreferenceMoney);
                this.Controls.Add(this.labelPos15);
                this.Controls.Add(this.labelPos18);
                this.Controls.Add(this.labelPos8);
                this.Controls.Add(this.TotalMoney);
                this.Controls.Add(this.panelPos5);
                this.Controls.Add(this.tbPanelMain);
                this.Controls.Add(this.LockFormPanel);
                this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
                this.KeyPreview = true;
                this.Name = "RetailForm";
                this.Text = "零售页面";
                this.Activated += new System.EventHandler(this.RetailForm_Activated);
                this.Load += new System.EventHandler(this.RetailForm_Load);
                this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RetailForm_KeyDown);
                this.cmTitleBarMenu.ResumeLayout(false);
                this.panelPos5.ResumeLayout(false);
                this.panelPos5.PerformLayout();
                this.tbPannelTop.ResumeLayout(false);
                this.tbPannelTop.PerformLayout();
                this.tableLayoutPanelPos1.ResumeLayout(false);
                this.tableLayoutPanelPos1.PerformLayout();
                this.tableLayoutPanelPos2.ResumeLayout(false);
                this.tableLayoutPanelPos2.PerformLayout();
                ((System.ComponentModel.ISupportInitialize)(this.logo)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.dgvMain)).EndInit();
                this.tbPanelMain.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(this.pic_enter)).EndInit();
                this.LockFormPanel.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPos2)).EndInit();
                this.panelPos1.ResumeLayout(false);
                this.panelPos1.PerformLayout();
                ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPos1)).EndInit();
                this.ResumeLayout(false);
                this.PerformLayout();

            }
        }
    }
