using ZalneVio.Controls;
namespace Calmebex.PosUI {
    partial class HotKeySet {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.gbNormal = new ZalneVio.Controls.GroupBoxPos();
            this.groupBoxPos1 = new ZalneVio.Controls.GroupBoxPos();
            this.tableLayoutPanelPos2 = new ZalneVio.Controls.TableLayoutPanelPos();
            this.LockForm = new ZalneVio.Controls.ButtonHot();
            this.ModifyPassWord = new ZalneVio.Controls.ButtonHot();
            this.labelPos22 = new ZalneVio.Controls.LabelPos();
            this.miniWindow = new ZalneVio.Controls.ButtonHot();
            this.labelPos1 = new ZalneVio.Controls.LabelPos();
            this.ShowHelp = new ZalneVio.Controls.ButtonHot();
            this.labelPos27 = new ZalneVio.Controls.LabelPos();
            this.StatusSwitch = new ZalneVio.Controls.ButtonHot();
            this.labelPos10 = new ZalneVio.Controls.LabelPos();
            this.labelPos11 = new ZalneVio.Controls.LabelPos();
            this.lblMsg = new ZalneVio.Controls.LabelPos();
            this.labelPos29 = new ZalneVio.Controls.LabelPos();
            this.tlpanemain = new ZalneVio.Controls.TableLayoutPanelPos();
            this.btnModifySerial = new ZalneVio.Controls.ButtonHot();
            this.labelPos58 = new ZalneVio.Controls.LabelPos();
            this.labelPos48 = new ZalneVio.Controls.LabelPos();
            this.btnCouponBackStock = new ZalneVio.Controls.ButtonHot();
            this.btnCouponOutStock = new ZalneVio.Controls.ButtonHot();
            this.labelPos46 = new ZalneVio.Controls.LabelPos();
            this.btnCouponInput = new ZalneVio.Controls.ButtonHot();
            this.labelPos45 = new ZalneVio.Controls.LabelPos();
            this.labelPos44 = new ZalneVio.Controls.LabelPos();
            this.btnGg = new ZalneVio.Controls.ButtonHot();
            this.btnDepositSearch = new ZalneVio.Controls.ButtonHot();
            this.labelPos43 = new ZalneVio.Controls.LabelPos();
            this.btnDepositGet = new ZalneVio.Controls.ButtonHot();
            this.labelPos42 = new ZalneVio.Controls.LabelPos();
            this.btnDeposit = new ZalneVio.Controls.ButtonHot();
            this.labelPos41 = new ZalneVio.Controls.LabelPos();
            this.btnDetailComment = new ZalneVio.Controls.ButtonHot();
            this.labelPos40 = new ZalneVio.Controls.LabelPos();
            this.btnBillDescription = new ZalneVio.Controls.ButtonHot();
            this.labelPos39 = new ZalneVio.Controls.LabelPos();
            this.btnGift = new ZalneVio.Controls.ButtonHot();
            this.labelPos38 = new ZalneVio.Controls.LabelPos();
            this.datadown = new ZalneVio.Controls.ButtonHot();
            this.labelPos36 = new ZalneVio.Controls.LabelPos();
            this.SwitchStock = new ZalneVio.Controls.ButtonHot();
            this.labelPos34 = new ZalneVio.Controls.LabelPos();
            this.SwitchKh = new ZalneVio.Controls.ButtonHot();
            this.labelPos33 = new ZalneVio.Controls.LabelPos();
            this.labelPos37 = new ZalneVio.Controls.LabelPos();
            this.btnGetWeight = new ZalneVio.Controls.ButtonHot();
            this.TransferGoods = new ZalneVio.Controls.ButtonHot();
            this.btnmanagevip = new ZalneVio.Controls.ButtonHot();
            this.labelPos35 = new ZalneVio.Controls.LabelPos();
            this.btnBillDiscount = new ZalneVio.Controls.ButtonHot();
            this.整单折扣 = new ZalneVio.Controls.LabelPos();
            this.btnserialinput = new ZalneVio.Controls.ButtonHot();
            this.lblserialinput = new ZalneVio.Controls.LabelPos();
            this.btnstockquery = new ZalneVio.Controls.ButtonHot();
            this.lblstockquery = new ZalneVio.Controls.LabelPos();
            this.labelPos28 = new ZalneVio.Controls.LabelPos();
            this.InputVipCard = new ZalneVio.Controls.ButtonHot();
            this.labelPos6 = new ZalneVio.Controls.LabelPos();
            this.btnQty = new ZalneVio.Controls.ButtonHot();
            this.labelPos4 = new ZalneVio.Controls.LabelPos();
            this.btnQueryTransaction = new ZalneVio.Controls.ButtonHot();
            this.labelPos2 = new ZalneVio.Controls.LabelPos();
            this.buttonQueryPtype = new ZalneVio.Controls.ButtonHot();
            this.labelPos5 = new ZalneVio.Controls.LabelPos();
            this.btnHangBill = new ZalneVio.Controls.ButtonHot();
            this.labelPos8 = new ZalneVio.Controls.LabelPos();
            this.btnChange = new ZalneVio.Controls.ButtonHot();
            this.labelPos9 = new ZalneVio.Controls.LabelPos();
            this.btnInOutMoneyQuery = new ZalneVio.Controls.ButtonHot();
            this.labelPos3 = new ZalneVio.Controls.LabelPos();
            this.btnDayEnd = new ZalneVio.Controls.ButtonHot();
            this.labelPos12 = new ZalneVio.Controls.LabelPos();
            this.btnDayEndQuery = new ZalneVio.Controls.ButtonHot();
            this.labelPos31 = new ZalneVio.Controls.LabelPos();
            this.btnDayEndDel = new ZalneVio.Controls.ButtonHot();
            this.labelPos25 = new ZalneVio.Controls.LabelPos();
            this.DoClearPos = new ZalneVio.Controls.ButtonHot();
            this.labelPos32 = new ZalneVio.Controls.LabelPos();
            this.DoClearPosQuery = new ZalneVio.Controls.ButtonHot();
            this.labelPos21 = new ZalneVio.Controls.LabelPos();
            this.btnReturnGoods = new ZalneVio.Controls.ButtonHot();
            this.labelPos13 = new ZalneVio.Controls.LabelPos();
            this.btnBillTotal = new ZalneVio.Controls.ButtonHot();
            this.labelPos14 = new ZalneVio.Controls.LabelPos();
            this.btnSingleDiscount = new ZalneVio.Controls.ButtonHot();
            this.labelPos15 = new ZalneVio.Controls.LabelPos();
            this.ManulDiscountCalac = new ZalneVio.Controls.ButtonHot();
            this.labelPos17 = new ZalneVio.Controls.LabelPos();
            this.Balance = new ZalneVio.Controls.ButtonHot();
            this.labelPos18 = new ZalneVio.Controls.LabelPos();
            this.btnInputCodeExchange = new ZalneVio.Controls.ButtonHot();
            this.labelPos7 = new ZalneVio.Controls.LabelPos();
            this.OpenCashBox = new ZalneVio.Controls.ButtonHot();
            this.labelPos23 = new ZalneVio.Controls.LabelPos();
            this.IntoMoney = new ZalneVio.Controls.ButtonHot();
            this.labelPos24 = new ZalneVio.Controls.LabelPos();
            this.OutMoney = new ZalneVio.Controls.ButtonHot();
            this.labelPos26 = new ZalneVio.Controls.LabelPos();
            this.Sum = new ZalneVio.Controls.ButtonHot();
            this.labelPos16 = new ZalneVio.Controls.LabelPos();
            this.btnPromotion = new ZalneVio.Controls.ButtonHot();
            this.lablepos7 = new ZalneVio.Controls.LabelPos();
            this.btnPrintLastBill = new ZalneVio.Controls.ButtonHot();
            this.labelPos19 = new ZalneVio.Controls.LabelPos();
            this.btnSaleManUpdate = new ZalneVio.Controls.ButtonHot();
            this.labelPos20 = new ZalneVio.Controls.LabelPos();
            this.UpdateP = new ZalneVio.Controls.ButtonHot();
            this.labelPos30 = new ZalneVio.Controls.LabelPos();
            this.labelPos47 = new ZalneVio.Controls.LabelPos();
            this.btnCouponReportQuery = new ZalneVio.Controls.ButtonHot();
            this.labelPos49 = new ZalneVio.Controls.LabelPos();
            this.btnVipCentToMoney = new ZalneVio.Controls.ButtonHot();
            this.labelPos50 = new ZalneVio.Controls.LabelPos();
            this.btnVipCentToMoneyQuery = new ZalneVio.Controls.ButtonHot();
            this.btnDeliveryApplyQuery = new ZalneVio.Controls.ButtonHot();
            this.btnDeliveryCheckQuery = new ZalneVio.Controls.ButtonHot();
            this.labelPos51 = new ZalneVio.Controls.LabelPos();
            this.labelPos52 = new ZalneVio.Controls.LabelPos();
            this.btnPtypeDeliveryStat = new ZalneVio.Controls.ButtonHot();
            this.labelPos53 = new ZalneVio.Controls.LabelPos();
            this.labelPos54 = new ZalneVio.Controls.LabelPos();
            this.btnPosPeripheral = new ZalneVio.Controls.ButtonHot();
            this.labelPos55 = new ZalneVio.Controls.LabelPos();
            this.btnVipCardSet = new ZalneVio.Controls.ButtonHot();
            this.labelPos56 = new ZalneVio.Controls.LabelPos();
            this.btnElecScaleConfig = new ZalneVio.Controls.ButtonHot();
            this.btnElectronicScale = new ZalneVio.Controls.ButtonHot();
            this.labelPos57 = new ZalneVio.Controls.LabelPos();
            this.gbNormal.SuspendLayout();
            this.tableLayoutPanelPos2.SuspendLayout();
            this.tlpanemain.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbNormal
            // 
            this.gbNormal.Controls.Add(this.groupBoxPos1);
            this.gbNormal.Controls.Add(this.tableLayoutPanelPos2);
            this.gbNormal.Controls.Add(this.lblMsg);
            this.gbNormal.Controls.Add(this.labelPos29);
            this.gbNormal.Controls.Add(this.tlpanemain);
            this.gbNormal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbNormal.Location = new System.Drawing.Point(2, 4);
            this.gbNormal.Name = "gbNormal";
            this.gbNormal.Size = new System.Drawing.Size(606, 378);
            this.gbNormal.TabIndex = 3;
            this.gbNormal.TabStop = false;
            this.gbNormal.Text = "功能键设置";
            // 
            // groupBoxPos1
            // 
            this.groupBoxPos1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxPos1.Location = new System.Drawing.Point(11, 68);
            this.groupBoxPos1.Name = "groupBoxPos1";
            this.groupBoxPos1.Size = new System.Drawing.Size(615, 10);
            this.groupBoxPos1.TabIndex = 8;
            this.groupBoxPos1.TabStop = false;
            // 
            // tableLayoutPanelPos2
            // 
            this.tableLayoutPanelPos2.ColumnCount = 10;
            this.tableLayoutPanelPos2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanelPos2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 61F));
            this.tableLayoutPanelPos2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanelPos2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanelPos2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 76F));
            this.tableLayoutPanelPos2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanelPos2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 69F));
            this.tableLayoutPanelPos2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanelPos2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanelPos2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanelPos2.Controls.Add(this.LockForm, 8, 1);
            this.tableLayoutPanelPos2.Controls.Add(this.ModifyPassWord, 6, 1);
            this.tableLayoutPanelPos2.Controls.Add(this.labelPos22, 0, 1);
            this.tableLayoutPanelPos2.Controls.Add(this.miniWindow, 2, 1);
            this.tableLayoutPanelPos2.Controls.Add(this.labelPos1, 0, 0);
            this.tableLayoutPanelPos2.Controls.Add(this.ShowHelp, 1, 0);
            this.tableLayoutPanelPos2.Controls.Add(this.labelPos27, 3, 1);
            this.tableLayoutPanelPos2.Controls.Add(this.StatusSwitch, 4, 1);
            this.tableLayoutPanelPos2.Controls.Add(this.labelPos10, 5, 1);
            this.tableLayoutPanelPos2.Controls.Add(this.labelPos11, 7, 1);
            this.tableLayoutPanelPos2.Location = new System.Drawing.Point(6, 22);
            this.tableLayoutPanelPos2.Name = "tableLayoutPanelPos2";
            this.tableLayoutPanelPos2.RowCount = 2;
            this.tableLayoutPanelPos2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelPos2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelPos2.Size = new System.Drawing.Size(619, 53);
            this.tableLayoutPanelPos2.TabIndex = 7;
            // 
            // LockForm
            // 
            this.LockForm.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LockForm.BorderColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelPos2.SetColumnSpan(this.LockForm, 2);
            this.LockForm.Enabled = false;
            this.LockForm.FlatAppearance.BorderSize = 0;
            this.LockForm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LockForm.lblfullname = "锁屏";
            this.LockForm.Location = new System.Drawing.Point(514, 29);
            this.LockForm.Name = "LockForm";
            this.LockForm.Size = new System.Drawing.Size(114, 21);
            this.LockForm.TabIndex = 73;
            this.LockForm.TabStop = false;
            this.LockForm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LockForm.UseVisualStyleBackColor = true;
            // 
            // ModifyPassWord
            // 
            this.ModifyPassWord.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ModifyPassWord.BorderColor = System.Drawing.Color.Transparent;
            this.ModifyPassWord.Enabled = false;
            this.ModifyPassWord.FlatAppearance.BorderSize = 0;
            this.ModifyPassWord.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ModifyPassWord.lblfullname = "修改密码";
            this.ModifyPassWord.Location = new System.Drawing.Point(400, 29);
            this.ModifyPassWord.Name = "ModifyPassWord";
            this.ModifyPassWord.Size = new System.Drawing.Size(63, 21);
            this.ModifyPassWord.TabIndex = 72;
            this.ModifyPassWord.TabStop = false;
            this.ModifyPassWord.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ModifyPassWord.UseVisualStyleBackColor = true;
            // 
            // labelPos22
            // 
            this.labelPos22.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos22.AutoSize = true;
            this.tableLayoutPanelPos2.SetColumnSpan(this.labelPos22, 2);
            this.labelPos22.Location = new System.Drawing.Point(3, 29);
            this.labelPos22.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos22.Name = "labelPos22";
            this.labelPos22.Size = new System.Drawing.Size(125, 21);
            this.labelPos22.TabIndex = 91;
            this.labelPos22.Text = "屏幕最小、最大化";
            this.labelPos22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // miniWindow
            // 
            this.miniWindow.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.miniWindow.BorderColor = System.Drawing.Color.Transparent;
            this.miniWindow.BorderWeight = -1F;
            this.miniWindow.Enabled = false;
            this.miniWindow.FlatAppearance.BorderSize = 0;
            this.miniWindow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.miniWindow.lblfullname = "屏幕最小、最大化";
            this.miniWindow.Location = new System.Drawing.Point(134, 29);
            this.miniWindow.Name = "miniWindow";
            this.miniWindow.Size = new System.Drawing.Size(54, 21);
            this.miniWindow.TabIndex = 92;
            this.miniWindow.TabStop = false;
            this.miniWindow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.miniWindow.UseVisualStyleBackColor = true;
            // 
            // labelPos1
            // 
            this.labelPos1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos1.AutoSize = true;
            this.labelPos1.Location = new System.Drawing.Point(3, 3);
            this.labelPos1.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(64, 20);
            this.labelPos1.TabIndex = 64;
            this.labelPos1.Text = "功能键帮助";
            this.labelPos1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ShowHelp
            // 
            this.ShowHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ShowHelp.BorderColor = System.Drawing.Color.Transparent;
            this.ShowHelp.BorderWeight = -1F;
            this.ShowHelp.Enabled = false;
            this.ShowHelp.FlatAppearance.BorderSize = 0;
            this.ShowHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ShowHelp.lblfullname = "功能键帮助";
            this.ShowHelp.Location = new System.Drawing.Point(73, 3);
            this.ShowHelp.Name = "ShowHelp";
            this.ShowHelp.Size = new System.Drawing.Size(55, 20);
            this.ShowHelp.TabIndex = 63;
            this.ShowHelp.TabStop = false;
            this.ShowHelp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ShowHelp.UseVisualStyleBackColor = true;
            // 
            // labelPos27
            // 
            this.labelPos27.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos27.AutoSize = true;
            this.labelPos27.Location = new System.Drawing.Point(194, 29);
            this.labelPos27.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos27.Name = "labelPos27";
            this.labelPos27.Size = new System.Drawing.Size(64, 21);
            this.labelPos27.TabIndex = 90;
            this.labelPos27.Text = "单机/联机";
            this.labelPos27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // StatusSwitch
            // 
            this.StatusSwitch.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.StatusSwitch.BorderColor = System.Drawing.Color.Transparent;
            this.StatusSwitch.Enabled = false;
            this.StatusSwitch.FlatAppearance.BorderSize = 0;
            this.StatusSwitch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.StatusSwitch.lblfullname = "单机/联机";
            this.StatusSwitch.Location = new System.Drawing.Point(264, 29);
            this.StatusSwitch.Name = "StatusSwitch";
            this.StatusSwitch.Size = new System.Drawing.Size(70, 21);
            this.StatusSwitch.TabIndex = 89;
            this.StatusSwitch.TabStop = false;
            this.StatusSwitch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.StatusSwitch.UseVisualStyleBackColor = true;
            // 
            // labelPos10
            // 
            this.labelPos10.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos10.AutoSize = true;
            this.labelPos10.Location = new System.Drawing.Point(340, 29);
            this.labelPos10.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos10.Name = "labelPos10";
            this.labelPos10.Size = new System.Drawing.Size(54, 21);
            this.labelPos10.TabIndex = 73;
            this.labelPos10.Text = "修改密码";
            this.labelPos10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelPos11
            // 
            this.labelPos11.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos11.AutoSize = true;
            this.labelPos11.Location = new System.Drawing.Point(469, 29);
            this.labelPos11.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos11.Name = "labelPos11";
            this.labelPos11.Size = new System.Drawing.Size(39, 21);
            this.labelPos11.TabIndex = 74;
            this.labelPos11.Text = "锁屏";
            this.labelPos11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMsg
            // 
            this.lblMsg.Location = new System.Drawing.Point(73, 346);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(354, 16);
            this.lblMsg.TabIndex = 5;
            this.lblMsg.Text = "请按【Tab】键切换选中项;";
            // 
            // labelPos29
            // 
            this.labelPos29.Location = new System.Drawing.Point(12, 345);
            this.labelPos29.Name = "labelPos29";
            this.labelPos29.Size = new System.Drawing.Size(74, 16);
            this.labelPos29.TabIndex = 6;
            this.labelPos29.Text = "提示信息：";
            // 
            // tlpanemain
            // 
            this.tlpanemain.AllowDrop = true;
            this.tlpanemain.AutoScroll = true;
            this.tlpanemain.ColumnCount = 8;
            this.tlpanemain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.72649F));
            this.tlpanemain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.76394F));
            this.tlpanemain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.46905F));
            this.tlpanemain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.92185F));
            this.tlpanemain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.13748F));
            this.tlpanemain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.92185F));
            this.tlpanemain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.13986F));
            this.tlpanemain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.91948F));
            this.tlpanemain.Controls.Add(this.btnModifySerial, 7, 13);
            this.tlpanemain.Controls.Add(this.labelPos58, 6, 13);
            this.tlpanemain.Controls.Add(this.labelPos48, 0, 11);
            this.tlpanemain.Controls.Add(this.btnCouponBackStock, 1, 11);
            this.tlpanemain.Controls.Add(this.btnCouponOutStock, 7, 10);
            this.tlpanemain.Controls.Add(this.labelPos46, 6, 10);
            this.tlpanemain.Controls.Add(this.btnCouponInput, 5, 10);
            this.tlpanemain.Controls.Add(this.labelPos45, 4, 10);
            this.tlpanemain.Controls.Add(this.labelPos44, 2, 10);
            this.tlpanemain.Controls.Add(this.btnGg, 3, 10);
            this.tlpanemain.Controls.Add(this.btnDepositSearch, 1, 10);
            this.tlpanemain.Controls.Add(this.labelPos43, 0, 10);
            this.tlpanemain.Controls.Add(this.btnDepositGet, 7, 9);
            this.tlpanemain.Controls.Add(this.labelPos42, 6, 9);
            this.tlpanemain.Controls.Add(this.btnDeposit, 5, 9);
            this.tlpanemain.Controls.Add(this.labelPos41, 4, 9);
            this.tlpanemain.Controls.Add(this.btnDetailComment, 3, 9);
            this.tlpanemain.Controls.Add(this.labelPos40, 2, 9);
            this.tlpanemain.Controls.Add(this.btnBillDescription, 1, 9);
            this.tlpanemain.Controls.Add(this.labelPos39, 0, 9);
            this.tlpanemain.Controls.Add(this.btnGift, 7, 8);
            this.tlpanemain.Controls.Add(this.labelPos38, 6, 8);
            this.tlpanemain.Controls.Add(this.datadown, 5, 8);
            this.tlpanemain.Controls.Add(this.labelPos36, 4, 8);
            this.tlpanemain.Controls.Add(this.SwitchStock, 1, 8);
            this.tlpanemain.Controls.Add(this.labelPos34, 0, 8);
            this.tlpanemain.Controls.Add(this.SwitchKh, 3, 8);
            this.tlpanemain.Controls.Add(this.labelPos33, 2, 8);
            this.tlpanemain.Controls.Add(this.labelPos37, 6, 7);
            this.tlpanemain.Controls.Add(this.btnGetWeight, 7, 7);
            this.tlpanemain.Controls.Add(this.TransferGoods, 5, 5);
            this.tlpanemain.Controls.Add(this.btnmanagevip, 7, 5);
            this.tlpanemain.Controls.Add(this.labelPos35, 6, 5);
            this.tlpanemain.Controls.Add(this.btnBillDiscount, 5, 0);
            this.tlpanemain.Controls.Add(this.整单折扣, 4, 0);
            this.tlpanemain.Controls.Add(this.btnserialinput, 3, 1);
            this.tlpanemain.Controls.Add(this.lblserialinput, 2, 1);
            this.tlpanemain.Controls.Add(this.btnstockquery, 1, 5);
            this.tlpanemain.Controls.Add(this.lblstockquery, 0, 5);
            this.tlpanemain.Controls.Add(this.labelPos28, 0, 1);
            this.tlpanemain.Controls.Add(this.InputVipCard, 1, 1);
            this.tlpanemain.Controls.Add(this.labelPos6, 0, 0);
            this.tlpanemain.Controls.Add(this.btnQty, 1, 0);
            this.tlpanemain.Controls.Add(this.labelPos4, 6, 4);
            this.tlpanemain.Controls.Add(this.btnQueryTransaction, 7, 4);
            this.tlpanemain.Controls.Add(this.labelPos2, 6, 1);
            this.tlpanemain.Controls.Add(this.buttonQueryPtype, 7, 1);
            this.tlpanemain.Controls.Add(this.labelPos5, 0, 2);
            this.tlpanemain.Controls.Add(this.btnHangBill, 1, 2);
            this.tlpanemain.Controls.Add(this.labelPos8, 0, 3);
            this.tlpanemain.Controls.Add(this.btnChange, 1, 3);
            this.tlpanemain.Controls.Add(this.labelPos9, 0, 7);
            this.tlpanemain.Controls.Add(this.btnInOutMoneyQuery, 1, 7);
            this.tlpanemain.Controls.Add(this.labelPos3, 0, 4);
            this.tlpanemain.Controls.Add(this.btnDayEnd, 1, 4);
            this.tlpanemain.Controls.Add(this.labelPos12, 2, 4);
            this.tlpanemain.Controls.Add(this.btnDayEndQuery, 3, 4);
            this.tlpanemain.Controls.Add(this.labelPos31, 4, 4);
            this.tlpanemain.Controls.Add(this.btnDayEndDel, 5, 4);
            this.tlpanemain.Controls.Add(this.labelPos25, 2, 3);
            this.tlpanemain.Controls.Add(this.DoClearPos, 3, 3);
            this.tlpanemain.Controls.Add(this.labelPos32, 4, 7);
            this.tlpanemain.Controls.Add(this.DoClearPosQuery, 5, 7);
            this.tlpanemain.Controls.Add(this.labelPos21, 6, 3);
            this.tlpanemain.Controls.Add(this.btnReturnGoods, 7, 3);
            this.tlpanemain.Controls.Add(this.labelPos13, 6, 0);
            this.tlpanemain.Controls.Add(this.btnBillTotal, 7, 0);
            this.tlpanemain.Controls.Add(this.labelPos14, 2, 0);
            this.tlpanemain.Controls.Add(this.btnSingleDiscount, 3, 0);
            this.tlpanemain.Controls.Add(this.labelPos15, 2, 2);
            this.tlpanemain.Controls.Add(this.ManulDiscountCalac, 3, 2);
            this.tlpanemain.Controls.Add(this.labelPos17, 4, 3);
            this.tlpanemain.Controls.Add(this.Balance, 5, 3);
            this.tlpanemain.Controls.Add(this.labelPos18, 4, 1);
            this.tlpanemain.Controls.Add(this.btnInputCodeExchange, 5, 1);
            this.tlpanemain.Controls.Add(this.labelPos7, 2, 5);
            this.tlpanemain.Controls.Add(this.OpenCashBox, 3, 5);
            this.tlpanemain.Controls.Add(this.labelPos23, 4, 6);
            this.tlpanemain.Controls.Add(this.IntoMoney, 5, 6);
            this.tlpanemain.Controls.Add(this.labelPos24, 6, 6);
            this.tlpanemain.Controls.Add(this.OutMoney, 7, 6);
            this.tlpanemain.Controls.Add(this.labelPos26, 2, 6);
            this.tlpanemain.Controls.Add(this.Sum, 3, 6);
            this.tlpanemain.Controls.Add(this.labelPos16, 0, 6);
            this.tlpanemain.Controls.Add(this.btnPromotion, 1, 6);
            this.tlpanemain.Controls.Add(this.lablepos7, 2, 7);
            this.tlpanemain.Controls.Add(this.btnPrintLastBill, 3, 7);
            this.tlpanemain.Controls.Add(this.labelPos19, 4, 2);
            this.tlpanemain.Controls.Add(this.btnSaleManUpdate, 5, 2);
            this.tlpanemain.Controls.Add(this.labelPos20, 6, 2);
            this.tlpanemain.Controls.Add(this.UpdateP, 7, 2);
            this.tlpanemain.Controls.Add(this.labelPos30, 4, 5);
            this.tlpanemain.Controls.Add(this.labelPos47, 2, 11);
            this.tlpanemain.Controls.Add(this.btnCouponReportQuery, 3, 11);
            this.tlpanemain.Controls.Add(this.labelPos49, 4, 11);
            this.tlpanemain.Controls.Add(this.btnVipCentToMoney, 5, 11);
            this.tlpanemain.Controls.Add(this.labelPos50, 6, 11);
            this.tlpanemain.Controls.Add(this.btnVipCentToMoneyQuery, 7, 11);
            this.tlpanemain.Controls.Add(this.btnDeliveryApplyQuery, 1, 12);
            this.tlpanemain.Controls.Add(this.btnDeliveryCheckQuery, 3, 12);
            this.tlpanemain.Controls.Add(this.labelPos51, 0, 12);
            this.tlpanemain.Controls.Add(this.labelPos52, 2, 12);
            this.tlpanemain.Controls.Add(this.btnPtypeDeliveryStat, 5, 12);
            this.tlpanemain.Controls.Add(this.labelPos53, 4, 12);
            this.tlpanemain.Controls.Add(this.labelPos54, 6, 12);
            this.tlpanemain.Controls.Add(this.btnPosPeripheral, 7, 12);
            this.tlpanemain.Controls.Add(this.labelPos55, 0, 13);
            this.tlpanemain.Controls.Add(this.btnVipCardSet, 1, 13);
            this.tlpanemain.Controls.Add(this.labelPos56, 2, 13);
            this.tlpanemain.Controls.Add(this.btnElecScaleConfig, 3, 13);
            this.tlpanemain.Controls.Add(this.btnElectronicScale, 5, 13);
            this.tlpanemain.Controls.Add(this.labelPos57, 4, 13);
            this.tlpanemain.Location = new System.Drawing.Point(6, 81);
            this.tlpanemain.Name = "tlpanemain";
            this.tlpanemain.RowCount = 14;
            this.tlpanemain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpanemain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpanemain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpanemain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpanemain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpanemain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpanemain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpanemain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpanemain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpanemain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpanemain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpanemain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpanemain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpanemain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpanemain.Size = new System.Drawing.Size(541, 261);
            this.tlpanemain.TabIndex = 4;
            // 
            // btnModifySerial
            // 
            this.btnModifySerial.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModifySerial.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModifySerial.lblfullname = "序列号删除";
            this.btnModifySerial.Location = new System.Drawing.Point(472, 393);
            this.btnModifySerial.Name = "btnModifySerial";
            this.btnModifySerial.Size = new System.Drawing.Size(66, 24);
            this.btnModifySerial.TabIndex = 170;
            this.btnModifySerial.UseVisualStyleBackColor = true;
            // 
            // labelPos58
            // 
            this.labelPos58.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos58.AutoSize = true;
            this.labelPos58.Location = new System.Drawing.Point(407, 393);
            this.labelPos58.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos58.Name = "labelPos58";
            this.labelPos58.Size = new System.Drawing.Size(59, 24);
            this.labelPos58.TabIndex = 169;
            this.labelPos58.Text = "序列号删除";
            this.labelPos58.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelPos48
            // 
            this.labelPos48.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos48.AutoSize = true;
            this.labelPos48.Location = new System.Drawing.Point(3, 333);
            this.labelPos48.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos48.Name = "labelPos48";
            this.labelPos48.Size = new System.Drawing.Size(57, 24);
            this.labelPos48.TabIndex = 158;
            this.labelPos48.Text = "优惠券退库";
            this.labelPos48.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCouponBackStock
            // 
            this.btnCouponBackStock.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCouponBackStock.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCouponBackStock.lblfullname = "优惠券退库";
            this.btnCouponBackStock.Location = new System.Drawing.Point(66, 333);
            this.btnCouponBackStock.Name = "btnCouponBackStock";
            this.btnCouponBackStock.Size = new System.Drawing.Size(63, 24);
            this.btnCouponBackStock.TabIndex = 157;
            this.btnCouponBackStock.UseVisualStyleBackColor = true;
            // 
            // btnCouponOutStock
            // 
            this.btnCouponOutStock.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCouponOutStock.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCouponOutStock.lblfullname = "优惠券出库";
            this.btnCouponOutStock.Location = new System.Drawing.Point(472, 303);
            this.btnCouponOutStock.Name = "btnCouponOutStock";
            this.btnCouponOutStock.Size = new System.Drawing.Size(66, 24);
            this.btnCouponOutStock.TabIndex = 155;
            this.btnCouponOutStock.UseVisualStyleBackColor = true;
            // 
            // labelPos46
            // 
            this.labelPos46.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos46.AutoSize = true;
            this.labelPos46.Location = new System.Drawing.Point(407, 303);
            this.labelPos46.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos46.Name = "labelPos46";
            this.labelPos46.Size = new System.Drawing.Size(59, 24);
            this.labelPos46.TabIndex = 154;
            this.labelPos46.Text = "优惠券出库";
            this.labelPos46.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCouponInput
            // 
            this.btnCouponInput.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCouponInput.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCouponInput.lblfullname = "优惠券";
            this.btnCouponInput.Location = new System.Drawing.Point(332, 303);
            this.btnCouponInput.Name = "btnCouponInput";
            this.btnCouponInput.Size = new System.Drawing.Size(69, 24);
            this.btnCouponInput.TabIndex = 153;
            this.btnCouponInput.UseVisualStyleBackColor = true;
            // 
            // labelPos45
            // 
            this.labelPos45.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos45.AutoSize = true;
            this.labelPos45.Location = new System.Drawing.Point(272, 303);
            this.labelPos45.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos45.Name = "labelPos45";
            this.labelPos45.Size = new System.Drawing.Size(54, 24);
            this.labelPos45.TabIndex = 152;
            this.labelPos45.Text = "优惠券";
            this.labelPos45.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelPos44
            // 
            this.labelPos44.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos44.AutoSize = true;
            this.labelPos44.Location = new System.Drawing.Point(135, 303);
            this.labelPos44.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos44.Name = "labelPos44";
            this.labelPos44.Size = new System.Drawing.Size(56, 24);
            this.labelPos44.TabIndex = 151;
            this.labelPos44.Text = "公告查看";
            this.labelPos44.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnGg
            // 
            this.btnGg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGg.lblfullname = "公告查看";
            this.btnGg.Location = new System.Drawing.Point(197, 303);
            this.btnGg.Name = "btnGg";
            this.btnGg.Size = new System.Drawing.Size(69, 24);
            this.btnGg.TabIndex = 150;
            this.btnGg.UseVisualStyleBackColor = true;
            // 
            // btnDepositSearch
            // 
            this.btnDepositSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDepositSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDepositSearch.lblfullname = "寄存查询";
            this.btnDepositSearch.Location = new System.Drawing.Point(66, 303);
            this.btnDepositSearch.Name = "btnDepositSearch";
            this.btnDepositSearch.Size = new System.Drawing.Size(63, 24);
            this.btnDepositSearch.TabIndex = 149;
            this.btnDepositSearch.UseVisualStyleBackColor = true;
            // 
            // labelPos43
            // 
            this.labelPos43.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos43.AutoSize = true;
            this.labelPos43.Location = new System.Drawing.Point(3, 303);
            this.labelPos43.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos43.Name = "labelPos43";
            this.labelPos43.Size = new System.Drawing.Size(57, 24);
            this.labelPos43.TabIndex = 148;
            this.labelPos43.Text = "寄存查询";
            this.labelPos43.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnDepositGet
            // 
            this.btnDepositGet.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDepositGet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDepositGet.lblfullname = "寄存取货";
            this.btnDepositGet.Location = new System.Drawing.Point(472, 273);
            this.btnDepositGet.Name = "btnDepositGet";
            this.btnDepositGet.Size = new System.Drawing.Size(66, 24);
            this.btnDepositGet.TabIndex = 147;
            this.btnDepositGet.UseVisualStyleBackColor = true;
            // 
            // labelPos42
            // 
            this.labelPos42.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos42.AutoSize = true;
            this.labelPos42.Location = new System.Drawing.Point(407, 273);
            this.labelPos42.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos42.Name = "labelPos42";
            this.labelPos42.Size = new System.Drawing.Size(59, 24);
            this.labelPos42.TabIndex = 146;
            this.labelPos42.Text = "寄存取货";
            this.labelPos42.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnDeposit
            // 
            this.btnDeposit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeposit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeposit.lblfullname = "寄存";
            this.btnDeposit.Location = new System.Drawing.Point(332, 273);
            this.btnDeposit.Name = "btnDeposit";
            this.btnDeposit.Size = new System.Drawing.Size(69, 24);
            this.btnDeposit.TabIndex = 145;
            this.btnDeposit.UseVisualStyleBackColor = true;
            // 
            // labelPos41
            // 
            this.labelPos41.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos41.AutoSize = true;
            this.labelPos41.Location = new System.Drawing.Point(272, 273);
            this.labelPos41.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos41.Name = "labelPos41";
            this.labelPos41.Size = new System.Drawing.Size(54, 24);
            this.labelPos41.TabIndex = 144;
            this.labelPos41.Text = "寄存";
            this.labelPos41.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnDetailComment
            // 
            this.btnDetailComment.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDetailComment.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDetailComment.lblfullname = "明细备注";
            this.btnDetailComment.Location = new System.Drawing.Point(197, 273);
            this.btnDetailComment.Name = "btnDetailComment";
            this.btnDetailComment.Size = new System.Drawing.Size(69, 24);
            this.btnDetailComment.TabIndex = 143;
            this.btnDetailComment.UseVisualStyleBackColor = true;
            // 
            // labelPos40
            // 
            this.labelPos40.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos40.AutoSize = true;
            this.labelPos40.Location = new System.Drawing.Point(135, 273);
            this.labelPos40.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos40.Name = "labelPos40";
            this.labelPos40.Size = new System.Drawing.Size(56, 24);
            this.labelPos40.TabIndex = 142;
            this.labelPos40.Text = "明细备注";
            this.labelPos40.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnBillDescription
            // 
            this.btnBillDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBillDescription.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBillDescription.lblfullname = "整单说明";
            this.btnBillDescription.Location = new System.Drawing.Point(66, 273);
            this.btnBillDescription.Name = "btnBillDescription";
            this.btnBillDescription.Size = new System.Drawing.Size(63, 24);
            this.btnBillDescription.TabIndex = 141;
            this.btnBillDescription.UseVisualStyleBackColor = true;
            // 
            // labelPos39
            // 
            this.labelPos39.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos39.AutoSize = true;
            this.labelPos39.Location = new System.Drawing.Point(3, 273);
            this.labelPos39.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos39.Name = "labelPos39";
            this.labelPos39.Size = new System.Drawing.Size(57, 24);
            this.labelPos39.TabIndex = 140;
            this.labelPos39.Text = "整单说明";
            this.labelPos39.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnGift
            // 
            this.btnGift.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGift.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGift.lblfullname = "赠送商品";
            this.btnGift.Location = new System.Drawing.Point(472, 243);
            this.btnGift.Name = "btnGift";
            this.btnGift.Size = new System.Drawing.Size(66, 24);
            this.btnGift.TabIndex = 139;
            this.btnGift.UseVisualStyleBackColor = true;
            // 
            // labelPos38
            // 
            this.labelPos38.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos38.Location = new System.Drawing.Point(407, 243);
            this.labelPos38.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos38.Name = "labelPos38";
            this.labelPos38.Size = new System.Drawing.Size(59, 24);
            this.labelPos38.TabIndex = 138;
            this.labelPos38.Text = "赠送商品";
            this.labelPos38.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // datadown
            // 
            this.datadown.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.datadown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.datadown.lblfullname = "数据下载";
            this.datadown.Location = new System.Drawing.Point(332, 243);
            this.datadown.Name = "datadown";
            this.datadown.Size = new System.Drawing.Size(69, 24);
            this.datadown.TabIndex = 137;
            this.datadown.UseVisualStyleBackColor = true;
            // 
            // labelPos36
            // 
            this.labelPos36.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos36.Location = new System.Drawing.Point(272, 243);
            this.labelPos36.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos36.Name = "labelPos36";
            this.labelPos36.Size = new System.Drawing.Size(54, 24);
            this.labelPos36.TabIndex = 136;
            this.labelPos36.Text = "数据下载";
            this.labelPos36.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SwitchStock
            // 
            this.SwitchStock.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SwitchStock.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SwitchStock.lblfullname = "切换仓库";
            this.SwitchStock.Location = new System.Drawing.Point(66, 243);
            this.SwitchStock.Name = "SwitchStock";
            this.SwitchStock.Size = new System.Drawing.Size(63, 24);
            this.SwitchStock.TabIndex = 135;
            this.SwitchStock.UseVisualStyleBackColor = true;
            // 
            // labelPos34
            // 
            this.labelPos34.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos34.AutoSize = true;
            this.labelPos34.Location = new System.Drawing.Point(3, 243);
            this.labelPos34.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos34.Name = "labelPos34";
            this.labelPos34.Size = new System.Drawing.Size(57, 24);
            this.labelPos34.TabIndex = 134;
            this.labelPos34.Text = "切换仓库";
            this.labelPos34.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SwitchKh
            // 
            this.SwitchKh.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SwitchKh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SwitchKh.lblfullname = "切换客户";
            this.SwitchKh.Location = new System.Drawing.Point(197, 243);
            this.SwitchKh.Name = "SwitchKh";
            this.SwitchKh.Size = new System.Drawing.Size(69, 24);
            this.SwitchKh.TabIndex = 133;
            this.SwitchKh.UseVisualStyleBackColor = true;
            // 
            // labelPos33
            // 
            this.labelPos33.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos33.AutoSize = true;
            this.labelPos33.Location = new System.Drawing.Point(135, 243);
            this.labelPos33.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos33.Name = "labelPos33";
            this.labelPos33.Size = new System.Drawing.Size(56, 24);
            this.labelPos33.TabIndex = 132;
            this.labelPos33.Text = "切换客户";
            this.labelPos33.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelPos37
            // 
            this.labelPos37.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos37.Location = new System.Drawing.Point(407, 213);
            this.labelPos37.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos37.Name = "labelPos37";
            this.labelPos37.Size = new System.Drawing.Size(59, 24);
            this.labelPos37.TabIndex = 131;
            this.labelPos37.Text = "商品取重";
            this.labelPos37.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnGetWeight
            // 
            this.btnGetWeight.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGetWeight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGetWeight.lblfullname = "商品取重";
            this.btnGetWeight.Location = new System.Drawing.Point(472, 213);
            this.btnGetWeight.Name = "btnGetWeight";
            this.btnGetWeight.Size = new System.Drawing.Size(66, 24);
            this.btnGetWeight.TabIndex = 130;
            this.btnGetWeight.UseVisualStyleBackColor = true;
            // 
            // TransferGoods
            // 
            this.TransferGoods.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TransferGoods.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.TransferGoods.lblfullname = "调货申请";
            this.TransferGoods.Location = new System.Drawing.Point(332, 153);
            this.TransferGoods.Name = "TransferGoods";
            this.TransferGoods.Size = new System.Drawing.Size(69, 24);
            this.TransferGoods.TabIndex = 109;
            this.TransferGoods.UseVisualStyleBackColor = true;
            // 
            // btnmanagevip
            // 
            this.btnmanagevip.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnmanagevip.AutoSize = true;
            this.btnmanagevip.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnmanagevip.lblfullname = "会员卡管理";
            this.btnmanagevip.Location = new System.Drawing.Point(472, 153);
            this.btnmanagevip.Name = "btnmanagevip";
            this.btnmanagevip.Size = new System.Drawing.Size(66, 24);
            this.btnmanagevip.TabIndex = 29;
            this.btnmanagevip.UseVisualStyleBackColor = true;
            // 
            // labelPos35
            // 
            this.labelPos35.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos35.Location = new System.Drawing.Point(407, 153);
            this.labelPos35.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos35.Name = "labelPos35";
            this.labelPos35.Size = new System.Drawing.Size(59, 24);
            this.labelPos35.TabIndex = 91;
            this.labelPos35.Text = "会员卡管理";
            this.labelPos35.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnBillDiscount
            // 
            this.btnBillDiscount.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBillDiscount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBillDiscount.lblfullname = "整单折扣";
            this.btnBillDiscount.Location = new System.Drawing.Point(332, 3);
            this.btnBillDiscount.Name = "btnBillDiscount";
            this.btnBillDiscount.Size = new System.Drawing.Size(69, 24);
            this.btnBillDiscount.TabIndex = 3;
            this.btnBillDiscount.UseVisualStyleBackColor = true;
            // 
            // 整单折扣
            // 
            this.整单折扣.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.整单折扣.AutoSize = true;
            this.整单折扣.Location = new System.Drawing.Point(272, 3);
            this.整单折扣.Margin = new System.Windows.Forms.Padding(3);
            this.整单折扣.Name = "整单折扣";
            this.整单折扣.Size = new System.Drawing.Size(54, 24);
            this.整单折扣.TabIndex = 107;
            this.整单折扣.Text = "整单折扣";
            this.整单折扣.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnserialinput
            // 
            this.btnserialinput.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnserialinput.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnserialinput.lblfullname = "序列号录入";
            this.btnserialinput.Location = new System.Drawing.Point(197, 33);
            this.btnserialinput.Name = "btnserialinput";
            this.btnserialinput.Size = new System.Drawing.Size(69, 24);
            this.btnserialinput.TabIndex = 6;
            this.btnserialinput.UseVisualStyleBackColor = true;
            // 
            // lblserialinput
            // 
            this.lblserialinput.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblserialinput.AutoSize = true;
            this.lblserialinput.Location = new System.Drawing.Point(135, 33);
            this.lblserialinput.Margin = new System.Windows.Forms.Padding(3);
            this.lblserialinput.Name = "lblserialinput";
            this.lblserialinput.Size = new System.Drawing.Size(56, 24);
            this.lblserialinput.TabIndex = 105;
            this.lblserialinput.Text = "序列号录入";
            this.lblserialinput.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnstockquery
            // 
            this.btnstockquery.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnstockquery.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnstockquery.lblfullname = "库存查询";
            this.btnstockquery.Location = new System.Drawing.Point(66, 153);
            this.btnstockquery.Name = "btnstockquery";
            this.btnstockquery.Size = new System.Drawing.Size(63, 24);
            this.btnstockquery.TabIndex = 21;
            this.btnstockquery.UseVisualStyleBackColor = true;
            // 
            // lblstockquery
            // 
            this.lblstockquery.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblstockquery.AutoSize = true;
            this.lblstockquery.Location = new System.Drawing.Point(3, 153);
            this.lblstockquery.Margin = new System.Windows.Forms.Padding(3);
            this.lblstockquery.Name = "lblstockquery";
            this.lblstockquery.Size = new System.Drawing.Size(57, 24);
            this.lblstockquery.TabIndex = 103;
            this.lblstockquery.Text = "库存查询";
            this.lblstockquery.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelPos28
            // 
            this.labelPos28.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos28.AutoSize = true;
            this.labelPos28.Location = new System.Drawing.Point(3, 33);
            this.labelPos28.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos28.Name = "labelPos28";
            this.labelPos28.Size = new System.Drawing.Size(57, 24);
            this.labelPos28.TabIndex = 91;
            this.labelPos28.Text = "录会员卡";
            this.labelPos28.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // InputVipCard
            // 
            this.InputVipCard.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.InputVipCard.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.InputVipCard.lblfullname = "录会员卡";
            this.InputVipCard.Location = new System.Drawing.Point(66, 33);
            this.InputVipCard.Name = "InputVipCard";
            this.InputVipCard.Size = new System.Drawing.Size(63, 24);
            this.InputVipCard.TabIndex = 5;
            this.InputVipCard.UseVisualStyleBackColor = true;
            // 
            // labelPos6
            // 
            this.labelPos6.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos6.AutoSize = true;
            this.labelPos6.Location = new System.Drawing.Point(3, 3);
            this.labelPos6.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos6.Name = "labelPos6";
            this.labelPos6.Size = new System.Drawing.Size(57, 24);
            this.labelPos6.TabIndex = 69;
            this.labelPos6.Text = "数量";
            this.labelPos6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnQty
            // 
            this.btnQty.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnQty.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnQty.lblfullname = "数量";
            this.btnQty.Location = new System.Drawing.Point(66, 3);
            this.btnQty.Name = "btnQty";
            this.btnQty.Size = new System.Drawing.Size(63, 24);
            this.btnQty.TabIndex = 1;
            this.btnQty.UseVisualStyleBackColor = true;
            // 
            // labelPos4
            // 
            this.labelPos4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos4.AutoSize = true;
            this.labelPos4.Location = new System.Drawing.Point(407, 123);
            this.labelPos4.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos4.Name = "labelPos4";
            this.labelPos4.Size = new System.Drawing.Size(59, 24);
            this.labelPos4.TabIndex = 67;
            this.labelPos4.Text = "交易查询";
            this.labelPos4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnQueryTransaction
            // 
            this.btnQueryTransaction.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnQueryTransaction.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnQueryTransaction.lblfullname = "交易查询";
            this.btnQueryTransaction.Location = new System.Drawing.Point(472, 123);
            this.btnQueryTransaction.Name = "btnQueryTransaction";
            this.btnQueryTransaction.Size = new System.Drawing.Size(66, 24);
            this.btnQueryTransaction.TabIndex = 20;
            this.btnQueryTransaction.UseVisualStyleBackColor = true;
            // 
            // labelPos2
            // 
            this.labelPos2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos2.AutoSize = true;
            this.labelPos2.Location = new System.Drawing.Point(407, 33);
            this.labelPos2.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Size = new System.Drawing.Size(59, 24);
            this.labelPos2.TabIndex = 65;
            this.labelPos2.Text = "商品查询";
            this.labelPos2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonQueryPtype
            // 
            this.buttonQueryPtype.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonQueryPtype.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonQueryPtype.lblfullname = "商品查询";
            this.buttonQueryPtype.Location = new System.Drawing.Point(472, 33);
            this.buttonQueryPtype.Name = "buttonQueryPtype";
            this.buttonQueryPtype.Size = new System.Drawing.Size(66, 24);
            this.buttonQueryPtype.TabIndex = 8;
            this.buttonQueryPtype.UseVisualStyleBackColor = true;
            // 
            // labelPos5
            // 
            this.labelPos5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos5.AutoSize = true;
            this.labelPos5.Location = new System.Drawing.Point(3, 63);
            this.labelPos5.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos5.Name = "labelPos5";
            this.labelPos5.Size = new System.Drawing.Size(57, 24);
            this.labelPos5.TabIndex = 68;
            this.labelPos5.Text = "挂单";
            this.labelPos5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnHangBill
            // 
            this.btnHangBill.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHangBill.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHangBill.lblfullname = "挂单";
            this.btnHangBill.Location = new System.Drawing.Point(66, 63);
            this.btnHangBill.Name = "btnHangBill";
            this.btnHangBill.Size = new System.Drawing.Size(63, 24);
            this.btnHangBill.TabIndex = 9;
            this.btnHangBill.UseVisualStyleBackColor = true;
            // 
            // labelPos8
            // 
            this.labelPos8.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos8.AutoSize = true;
            this.labelPos8.Location = new System.Drawing.Point(3, 93);
            this.labelPos8.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos8.Name = "labelPos8";
            this.labelPos8.Size = new System.Drawing.Size(57, 24);
            this.labelPos8.TabIndex = 71;
            this.labelPos8.Text = "删除";
            this.labelPos8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnChange
            // 
            this.btnChange.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnChange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnChange.lblfullname = "删除";
            this.btnChange.Location = new System.Drawing.Point(66, 93);
            this.btnChange.Name = "btnChange";
            this.btnChange.Size = new System.Drawing.Size(63, 24);
            this.btnChange.TabIndex = 13;
            this.btnChange.UseVisualStyleBackColor = true;
            // 
            // labelPos9
            // 
            this.labelPos9.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos9.AutoSize = true;
            this.labelPos9.Location = new System.Drawing.Point(3, 213);
            this.labelPos9.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos9.Name = "labelPos9";
            this.labelPos9.Size = new System.Drawing.Size(57, 24);
            this.labelPos9.TabIndex = 88;
            this.labelPos9.Text = "出入款查询";
            this.labelPos9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnInOutMoneyQuery
            // 
            this.btnInOutMoneyQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInOutMoneyQuery.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInOutMoneyQuery.lblfullname = "出入款查询";
            this.btnInOutMoneyQuery.Location = new System.Drawing.Point(66, 213);
            this.btnInOutMoneyQuery.Name = "btnInOutMoneyQuery";
            this.btnInOutMoneyQuery.Size = new System.Drawing.Size(63, 24);
            this.btnInOutMoneyQuery.TabIndex = 28;
            this.btnInOutMoneyQuery.UseVisualStyleBackColor = true;
            // 
            // labelPos3
            // 
            this.labelPos3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos3.AutoSize = true;
            this.labelPos3.Location = new System.Drawing.Point(3, 123);
            this.labelPos3.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos3.Name = "labelPos3";
            this.labelPos3.Size = new System.Drawing.Size(57, 24);
            this.labelPos3.TabIndex = 93;
            this.labelPos3.Text = "日结";
            this.labelPos3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnDayEnd
            // 
            this.btnDayEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDayEnd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDayEnd.lblfullname = "日结";
            this.btnDayEnd.Location = new System.Drawing.Point(66, 123);
            this.btnDayEnd.Name = "btnDayEnd";
            this.btnDayEnd.Size = new System.Drawing.Size(63, 24);
            this.btnDayEnd.TabIndex = 17;
            this.btnDayEnd.Text = ",";
            this.btnDayEnd.UseVisualStyleBackColor = true;
            // 
            // labelPos12
            // 
            this.labelPos12.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos12.AutoSize = true;
            this.labelPos12.Location = new System.Drawing.Point(135, 123);
            this.labelPos12.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos12.Name = "labelPos12";
            this.labelPos12.Size = new System.Drawing.Size(56, 24);
            this.labelPos12.TabIndex = 75;
            this.labelPos12.Text = "日结明细";
            this.labelPos12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnDayEndQuery
            // 
            this.btnDayEndQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDayEndQuery.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDayEndQuery.lblfullname = "日结明细";
            this.btnDayEndQuery.Location = new System.Drawing.Point(197, 123);
            this.btnDayEndQuery.Name = "btnDayEndQuery";
            this.btnDayEndQuery.Size = new System.Drawing.Size(69, 24);
            this.btnDayEndQuery.TabIndex = 18;
            this.btnDayEndQuery.UseVisualStyleBackColor = true;
            // 
            // labelPos31
            // 
            this.labelPos31.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos31.AutoSize = true;
            this.labelPos31.Location = new System.Drawing.Point(272, 123);
            this.labelPos31.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos31.Name = "labelPos31";
            this.labelPos31.Size = new System.Drawing.Size(54, 24);
            this.labelPos31.TabIndex = 95;
            this.labelPos31.Text = "日结删除";
            this.labelPos31.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnDayEndDel
            // 
            this.btnDayEndDel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDayEndDel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDayEndDel.lblfullname = "日结删除";
            this.btnDayEndDel.Location = new System.Drawing.Point(332, 123);
            this.btnDayEndDel.Name = "btnDayEndDel";
            this.btnDayEndDel.Size = new System.Drawing.Size(69, 24);
            this.btnDayEndDel.TabIndex = 19;
            this.btnDayEndDel.UseVisualStyleBackColor = true;
            // 
            // labelPos25
            // 
            this.labelPos25.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos25.AutoSize = true;
            this.labelPos25.Location = new System.Drawing.Point(135, 93);
            this.labelPos25.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos25.Name = "labelPos25";
            this.labelPos25.Size = new System.Drawing.Size(56, 24);
            this.labelPos25.TabIndex = 92;
            this.labelPos25.Text = "交班";
            this.labelPos25.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DoClearPos
            // 
            this.DoClearPos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DoClearPos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.DoClearPos.lblfullname = "交班";
            this.DoClearPos.Location = new System.Drawing.Point(197, 93);
            this.DoClearPos.Name = "DoClearPos";
            this.DoClearPos.Size = new System.Drawing.Size(69, 24);
            this.DoClearPos.TabIndex = 14;
            this.DoClearPos.UseVisualStyleBackColor = true;
            // 
            // labelPos32
            // 
            this.labelPos32.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos32.Location = new System.Drawing.Point(272, 213);
            this.labelPos32.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos32.Name = "labelPos32";
            this.labelPos32.Size = new System.Drawing.Size(54, 24);
            this.labelPos32.TabIndex = 97;
            this.labelPos32.Text = "交班查询";
            this.labelPos32.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DoClearPosQuery
            // 
            this.DoClearPosQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DoClearPosQuery.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.DoClearPosQuery.lblfullname = "交班查询";
            this.DoClearPosQuery.Location = new System.Drawing.Point(332, 213);
            this.DoClearPosQuery.Name = "DoClearPosQuery";
            this.DoClearPosQuery.Size = new System.Drawing.Size(69, 24);
            this.DoClearPosQuery.TabIndex = 30;
            this.DoClearPosQuery.UseVisualStyleBackColor = true;
            // 
            // labelPos21
            // 
            this.labelPos21.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos21.AutoSize = true;
            this.labelPos21.Location = new System.Drawing.Point(407, 93);
            this.labelPos21.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos21.Name = "labelPos21";
            this.labelPos21.Size = new System.Drawing.Size(59, 24);
            this.labelPos21.TabIndex = 84;
            this.labelPos21.Text = "退货";
            this.labelPos21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnReturnGoods
            // 
            this.btnReturnGoods.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReturnGoods.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReturnGoods.lblfullname = "退货";
            this.btnReturnGoods.Location = new System.Drawing.Point(472, 93);
            this.btnReturnGoods.Name = "btnReturnGoods";
            this.btnReturnGoods.Size = new System.Drawing.Size(66, 24);
            this.btnReturnGoods.TabIndex = 16;
            this.btnReturnGoods.UseVisualStyleBackColor = true;
            // 
            // labelPos13
            // 
            this.labelPos13.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos13.AutoSize = true;
            this.labelPos13.Location = new System.Drawing.Point(407, 3);
            this.labelPos13.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos13.Name = "labelPos13";
            this.labelPos13.Size = new System.Drawing.Size(59, 24);
            this.labelPos13.TabIndex = 76;
            this.labelPos13.Text = "整单折让";
            this.labelPos13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnBillTotal
            // 
            this.btnBillTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBillTotal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBillTotal.lblfullname = "整单折让";
            this.btnBillTotal.Location = new System.Drawing.Point(472, 3);
            this.btnBillTotal.Name = "btnBillTotal";
            this.btnBillTotal.Size = new System.Drawing.Size(66, 24);
            this.btnBillTotal.TabIndex = 4;
            this.btnBillTotal.UseVisualStyleBackColor = true;
            // 
            // labelPos14
            // 
            this.labelPos14.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos14.AutoSize = true;
            this.labelPos14.Location = new System.Drawing.Point(135, 3);
            this.labelPos14.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos14.Name = "labelPos14";
            this.labelPos14.Size = new System.Drawing.Size(56, 24);
            this.labelPos14.TabIndex = 77;
            this.labelPos14.Text = "单项折扣";
            this.labelPos14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnSingleDiscount
            // 
            this.btnSingleDiscount.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSingleDiscount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSingleDiscount.lblfullname = "单项折扣";
            this.btnSingleDiscount.Location = new System.Drawing.Point(197, 3);
            this.btnSingleDiscount.Name = "btnSingleDiscount";
            this.btnSingleDiscount.Size = new System.Drawing.Size(69, 24);
            this.btnSingleDiscount.TabIndex = 2;
            this.btnSingleDiscount.UseVisualStyleBackColor = true;
            // 
            // labelPos15
            // 
            this.labelPos15.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos15.AutoSize = true;
            this.labelPos15.Location = new System.Drawing.Point(135, 63);
            this.labelPos15.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos15.Name = "labelPos15";
            this.labelPos15.Size = new System.Drawing.Size(56, 24);
            this.labelPos15.TabIndex = 78;
            this.labelPos15.Text = "手工改价";
            this.labelPos15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ManulDiscountCalac
            // 
            this.ManulDiscountCalac.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ManulDiscountCalac.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ManulDiscountCalac.lblfullname = "手工改价";
            this.ManulDiscountCalac.Location = new System.Drawing.Point(197, 63);
            this.ManulDiscountCalac.Name = "ManulDiscountCalac";
            this.ManulDiscountCalac.Size = new System.Drawing.Size(69, 24);
            this.ManulDiscountCalac.TabIndex = 10;
            this.ManulDiscountCalac.UseVisualStyleBackColor = true;
            // 
            // labelPos17
            // 
            this.labelPos17.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos17.AutoSize = true;
            this.labelPos17.Location = new System.Drawing.Point(272, 93);
            this.labelPos17.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos17.Name = "labelPos17";
            this.labelPos17.Size = new System.Drawing.Size(54, 24);
            this.labelPos17.TabIndex = 80;
            this.labelPos17.Text = "结算";
            this.labelPos17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Balance
            // 
            this.Balance.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Balance.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Balance.lblfullname = "结算";
            this.Balance.Location = new System.Drawing.Point(332, 93);
            this.Balance.Name = "Balance";
            this.Balance.Size = new System.Drawing.Size(69, 24);
            this.Balance.TabIndex = 15;
            this.Balance.UseVisualStyleBackColor = true;
            // 
            // labelPos18
            // 
            this.labelPos18.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos18.AutoSize = true;
            this.labelPos18.Font = new System.Drawing.Font("宋体", 9F);
            this.labelPos18.Location = new System.Drawing.Point(272, 33);
            this.labelPos18.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos18.Name = "labelPos18";
            this.labelPos18.Size = new System.Drawing.Size(54, 24);
            this.labelPos18.TabIndex = 81;
            this.labelPos18.Text = "商品条码/编码录入";
            this.labelPos18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnInputCodeExchange
            // 
            this.btnInputCodeExchange.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInputCodeExchange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInputCodeExchange.lblfullname = "商品条码/编码录入";
            this.btnInputCodeExchange.Location = new System.Drawing.Point(332, 33);
            this.btnInputCodeExchange.Name = "btnInputCodeExchange";
            this.btnInputCodeExchange.Size = new System.Drawing.Size(69, 24);
            this.btnInputCodeExchange.TabIndex = 7;
            this.btnInputCodeExchange.UseVisualStyleBackColor = true;
            // 
            // labelPos7
            // 
            this.labelPos7.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos7.AutoSize = true;
            this.labelPos7.Location = new System.Drawing.Point(135, 153);
            this.labelPos7.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos7.Name = "labelPos7";
            this.labelPos7.Size = new System.Drawing.Size(56, 24);
            this.labelPos7.TabIndex = 98;
            this.labelPos7.Text = "开钱箱";
            this.labelPos7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // OpenCashBox
            // 
            this.OpenCashBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.OpenCashBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OpenCashBox.lblfullname = "开钱箱";
            this.OpenCashBox.Location = new System.Drawing.Point(197, 153);
            this.OpenCashBox.Name = "OpenCashBox";
            this.OpenCashBox.Size = new System.Drawing.Size(69, 24);
            this.OpenCashBox.TabIndex = 22;
            this.OpenCashBox.UseVisualStyleBackColor = true;
            // 
            // labelPos23
            // 
            this.labelPos23.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos23.AutoSize = true;
            this.labelPos23.Location = new System.Drawing.Point(272, 183);
            this.labelPos23.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos23.Name = "labelPos23";
            this.labelPos23.Size = new System.Drawing.Size(54, 24);
            this.labelPos23.TabIndex = 86;
            this.labelPos23.Text = "入款";
            this.labelPos23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // IntoMoney
            // 
            this.IntoMoney.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.IntoMoney.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.IntoMoney.lblfullname = "入款";
            this.IntoMoney.Location = new System.Drawing.Point(332, 183);
            this.IntoMoney.Name = "IntoMoney";
            this.IntoMoney.Size = new System.Drawing.Size(69, 24);
            this.IntoMoney.TabIndex = 26;
            this.IntoMoney.UseVisualStyleBackColor = true;
            // 
            // labelPos24
            // 
            this.labelPos24.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos24.AutoSize = true;
            this.labelPos24.Location = new System.Drawing.Point(407, 183);
            this.labelPos24.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos24.Name = "labelPos24";
            this.labelPos24.Size = new System.Drawing.Size(59, 24);
            this.labelPos24.TabIndex = 87;
            this.labelPos24.Text = "出款";
            this.labelPos24.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // OutMoney
            // 
            this.OutMoney.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.OutMoney.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OutMoney.lblfullname = "出款";
            this.OutMoney.Location = new System.Drawing.Point(472, 183);
            this.OutMoney.Name = "OutMoney";
            this.OutMoney.Size = new System.Drawing.Size(66, 24);
            this.OutMoney.TabIndex = 27;
            this.OutMoney.UseVisualStyleBackColor = true;
            // 
            // labelPos26
            // 
            this.labelPos26.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos26.AutoSize = true;
            this.labelPos26.Location = new System.Drawing.Point(135, 183);
            this.labelPos26.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos26.Name = "labelPos26";
            this.labelPos26.Size = new System.Drawing.Size(56, 24);
            this.labelPos26.TabIndex = 89;
            this.labelPos26.Text = "合计";
            this.labelPos26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Sum
            // 
            this.Sum.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Sum.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Sum.lblfullname = "合计";
            this.Sum.Location = new System.Drawing.Point(197, 183);
            this.Sum.Name = "Sum";
            this.Sum.Size = new System.Drawing.Size(69, 24);
            this.Sum.TabIndex = 25;
            this.Sum.UseVisualStyleBackColor = true;
            // 
            // labelPos16
            // 
            this.labelPos16.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos16.AutoSize = true;
            this.labelPos16.Location = new System.Drawing.Point(3, 183);
            this.labelPos16.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos16.Name = "labelPos16";
            this.labelPos16.Size = new System.Drawing.Size(57, 24);
            this.labelPos16.TabIndex = 79;
            this.labelPos16.Text = "促销";
            this.labelPos16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnPromotion
            // 
            this.btnPromotion.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPromotion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPromotion.lblfullname = "促销";
            this.btnPromotion.Location = new System.Drawing.Point(66, 183);
            this.btnPromotion.Name = "btnPromotion";
            this.btnPromotion.Size = new System.Drawing.Size(63, 24);
            this.btnPromotion.TabIndex = 23;
            this.btnPromotion.UseVisualStyleBackColor = true;
            // 
            // lablepos7
            // 
            this.lablepos7.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lablepos7.AutoSize = true;
            this.lablepos7.Location = new System.Drawing.Point(135, 213);
            this.lablepos7.Margin = new System.Windows.Forms.Padding(3);
            this.lablepos7.Name = "lablepos7";
            this.lablepos7.Size = new System.Drawing.Size(56, 24);
            this.lablepos7.TabIndex = 89;
            this.lablepos7.Text = "打印上一单";
            this.lablepos7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnPrintLastBill
            // 
            this.btnPrintLastBill.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrintLastBill.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrintLastBill.lblfullname = "打印上一单";
            this.btnPrintLastBill.Location = new System.Drawing.Point(197, 213);
            this.btnPrintLastBill.Name = "btnPrintLastBill";
            this.btnPrintLastBill.Size = new System.Drawing.Size(69, 24);
            this.btnPrintLastBill.TabIndex = 24;
            this.btnPrintLastBill.UseVisualStyleBackColor = true;
            // 
            // labelPos19
            // 
            this.labelPos19.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos19.AutoSize = true;
            this.labelPos19.Location = new System.Drawing.Point(272, 63);
            this.labelPos19.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos19.Name = "labelPos19";
            this.labelPos19.Size = new System.Drawing.Size(54, 24);
            this.labelPos19.TabIndex = 100;
            this.labelPos19.Text = "业务员录入";
            this.labelPos19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnSaleManUpdate
            // 
            this.btnSaleManUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaleManUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaleManUpdate.lblfullname = "业务员录入";
            this.btnSaleManUpdate.Location = new System.Drawing.Point(332, 63);
            this.btnSaleManUpdate.Name = "btnSaleManUpdate";
            this.btnSaleManUpdate.Size = new System.Drawing.Size(69, 24);
            this.btnSaleManUpdate.TabIndex = 11;
            this.btnSaleManUpdate.UseVisualStyleBackColor = true;
            // 
            // labelPos20
            // 
            this.labelPos20.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos20.AutoSize = true;
            this.labelPos20.Location = new System.Drawing.Point(407, 63);
            this.labelPos20.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos20.Name = "labelPos20";
            this.labelPos20.Size = new System.Drawing.Size(59, 24);
            this.labelPos20.TabIndex = 101;
            this.labelPos20.Text = "更正";
            this.labelPos20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // UpdateP
            // 
            this.UpdateP.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.UpdateP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.UpdateP.lblfullname = "更正";
            this.UpdateP.Location = new System.Drawing.Point(472, 63);
            this.UpdateP.Name = "UpdateP";
            this.UpdateP.Size = new System.Drawing.Size(66, 24);
            this.UpdateP.TabIndex = 12;
            this.UpdateP.UseVisualStyleBackColor = true;
            // 
            // labelPos30
            // 
            this.labelPos30.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos30.Location = new System.Drawing.Point(272, 153);
            this.labelPos30.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos30.Name = "labelPos30";
            this.labelPos30.Size = new System.Drawing.Size(54, 24);
            this.labelPos30.TabIndex = 108;
            this.labelPos30.Text = "调货申请";
            this.labelPos30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelPos47
            // 
            this.labelPos47.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos47.AutoSize = true;
            this.labelPos47.Location = new System.Drawing.Point(135, 333);
            this.labelPos47.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos47.Name = "labelPos47";
            this.labelPos47.Size = new System.Drawing.Size(56, 24);
            this.labelPos47.TabIndex = 156;
            this.labelPos47.Text = "优惠券查询";
            this.labelPos47.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCouponReportQuery
            // 
            this.btnCouponReportQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCouponReportQuery.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCouponReportQuery.lblfullname = "优惠券查询";
            this.btnCouponReportQuery.Location = new System.Drawing.Point(197, 333);
            this.btnCouponReportQuery.Name = "btnCouponReportQuery";
            this.btnCouponReportQuery.Size = new System.Drawing.Size(69, 24);
            this.btnCouponReportQuery.TabIndex = 159;
            this.btnCouponReportQuery.UseVisualStyleBackColor = true;
            // 
            // labelPos49
            // 
            this.labelPos49.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos49.AutoSize = true;
            this.labelPos49.Location = new System.Drawing.Point(272, 333);
            this.labelPos49.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos49.Name = "labelPos49";
            this.labelPos49.Size = new System.Drawing.Size(54, 24);
            this.labelPos49.TabIndex = 160;
            this.labelPos49.Text = "积分转储值";
            this.labelPos49.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnVipCentToMoney
            // 
            this.btnVipCentToMoney.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnVipCentToMoney.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVipCentToMoney.lblfullname = "积分转储值";
            this.btnVipCentToMoney.Location = new System.Drawing.Point(332, 333);
            this.btnVipCentToMoney.Name = "btnVipCentToMoney";
            this.btnVipCentToMoney.Size = new System.Drawing.Size(69, 24);
            this.btnVipCentToMoney.TabIndex = 161;
            this.btnVipCentToMoney.UseVisualStyleBackColor = true;
            // 
            // labelPos50
            // 
            this.labelPos50.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos50.AutoSize = true;
            this.labelPos50.Location = new System.Drawing.Point(407, 333);
            this.labelPos50.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos50.Name = "labelPos50";
            this.labelPos50.Size = new System.Drawing.Size(59, 24);
            this.labelPos50.TabIndex = 162;
            this.labelPos50.Text = "积分转储值查询";
            this.labelPos50.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnVipCentToMoneyQuery
            // 
            this.btnVipCentToMoneyQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnVipCentToMoneyQuery.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVipCentToMoneyQuery.lblfullname = "积分转储值查询";
            this.btnVipCentToMoneyQuery.Location = new System.Drawing.Point(472, 333);
            this.btnVipCentToMoneyQuery.Name = "btnVipCentToMoneyQuery";
            this.btnVipCentToMoneyQuery.Size = new System.Drawing.Size(66, 24);
            this.btnVipCentToMoneyQuery.TabIndex = 163;
            this.btnVipCentToMoneyQuery.UseVisualStyleBackColor = true;
            // 
            // btnDeliveryApplyQuery
            // 
            this.btnDeliveryApplyQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeliveryApplyQuery.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeliveryApplyQuery.lblfullname = "要货申请单";
            this.btnDeliveryApplyQuery.Location = new System.Drawing.Point(66, 363);
            this.btnDeliveryApplyQuery.Name = "btnDeliveryApplyQuery";
            this.btnDeliveryApplyQuery.Size = new System.Drawing.Size(63, 24);
            this.btnDeliveryApplyQuery.TabIndex = 165;
            this.btnDeliveryApplyQuery.UseVisualStyleBackColor = true;
            // 
            // btnDeliveryCheckQuery
            // 
            this.btnDeliveryCheckQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeliveryCheckQuery.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeliveryCheckQuery.lblfullname = "门店配送验收";
            this.btnDeliveryCheckQuery.Location = new System.Drawing.Point(197, 363);
            this.btnDeliveryCheckQuery.Name = "btnDeliveryCheckQuery";
            this.btnDeliveryCheckQuery.Size = new System.Drawing.Size(69, 24);
            this.btnDeliveryCheckQuery.TabIndex = 167;
            this.btnDeliveryCheckQuery.UseVisualStyleBackColor = true;
            // 
            // labelPos51
            // 
            this.labelPos51.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos51.AutoSize = true;
            this.labelPos51.Location = new System.Drawing.Point(3, 363);
            this.labelPos51.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos51.Name = "labelPos51";
            this.labelPos51.Size = new System.Drawing.Size(57, 24);
            this.labelPos51.TabIndex = 164;
            this.labelPos51.Text = "要货申请单";
            this.labelPos51.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelPos52
            // 
            this.labelPos52.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos52.AutoSize = true;
            this.labelPos52.Location = new System.Drawing.Point(135, 363);
            this.labelPos52.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos52.Name = "labelPos52";
            this.labelPos52.Size = new System.Drawing.Size(56, 24);
            this.labelPos52.TabIndex = 166;
            this.labelPos52.Text = "门店配送验收";
            this.labelPos52.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelPos52.Click += new System.EventHandler(this.labelPos52_Click);
            // 
            // btnPtypeDeliveryStat
            // 
            this.btnPtypeDeliveryStat.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPtypeDeliveryStat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPtypeDeliveryStat.lblfullname = "商品配送统计";
            this.btnPtypeDeliveryStat.Location = new System.Drawing.Point(332, 363);
            this.btnPtypeDeliveryStat.Name = "btnPtypeDeliveryStat";
            this.btnPtypeDeliveryStat.Size = new System.Drawing.Size(69, 24);
            this.btnPtypeDeliveryStat.TabIndex = 169;
            this.btnPtypeDeliveryStat.UseVisualStyleBackColor = true;
            // 
            // labelPos53
            // 
            this.labelPos53.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos53.AutoSize = true;
            this.labelPos53.Location = new System.Drawing.Point(272, 363);
            this.labelPos53.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos53.Name = "labelPos53";
            this.labelPos53.Size = new System.Drawing.Size(54, 24);
            this.labelPos53.TabIndex = 168;
            this.labelPos53.Text = "商品配送统计";
            this.labelPos53.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelPos54
            // 
            this.labelPos54.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos54.AutoSize = true;
            this.labelPos54.Location = new System.Drawing.Point(407, 363);
            this.labelPos54.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos54.Name = "labelPos54";
            this.labelPos54.Size = new System.Drawing.Size(59, 24);
            this.labelPos54.TabIndex = 162;
            this.labelPos54.Text = "POS外设配置";
            this.labelPos54.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnPosPeripheral
            // 
            this.btnPosPeripheral.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPosPeripheral.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPosPeripheral.lblfullname = "POS外设配置";
            this.btnPosPeripheral.Location = new System.Drawing.Point(472, 363);
            this.btnPosPeripheral.Name = "btnPosPeripheral";
            this.btnPosPeripheral.Size = new System.Drawing.Size(66, 24);
            this.btnPosPeripheral.TabIndex = 163;
            this.btnPosPeripheral.UseVisualStyleBackColor = true;
            // 
            // labelPos55
            // 
            this.labelPos55.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos55.AutoSize = true;
            this.labelPos55.Location = new System.Drawing.Point(3, 393);
            this.labelPos55.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos55.Name = "labelPos55";
            this.labelPos55.Size = new System.Drawing.Size(57, 24);
            this.labelPos55.TabIndex = 164;
            this.labelPos55.Text = "读卡器设置";
            this.labelPos55.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnVipCardSet
            // 
            this.btnVipCardSet.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnVipCardSet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVipCardSet.lblfullname = "读卡器设置";
            this.btnVipCardSet.Location = new System.Drawing.Point(66, 393);
            this.btnVipCardSet.Name = "btnVipCardSet";
            this.btnVipCardSet.Size = new System.Drawing.Size(63, 24);
            this.btnVipCardSet.TabIndex = 165;
            this.btnVipCardSet.UseVisualStyleBackColor = true;
            // 
            // labelPos56
            // 
            this.labelPos56.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos56.AutoSize = true;
            this.labelPos56.Location = new System.Drawing.Point(135, 393);
            this.labelPos56.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos56.Name = "labelPos56";
            this.labelPos56.Size = new System.Drawing.Size(56, 24);
            this.labelPos56.TabIndex = 166;
            this.labelPos56.Text = "通讯秤配置";
            this.labelPos56.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelPos56.Click += new System.EventHandler(this.labelPos52_Click);
            // 
            // btnElecScaleConfig
            // 
            this.btnElecScaleConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnElecScaleConfig.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnElecScaleConfig.lblfullname = "通讯秤配置";
            this.btnElecScaleConfig.Location = new System.Drawing.Point(197, 393);
            this.btnElecScaleConfig.Name = "btnElecScaleConfig";
            this.btnElecScaleConfig.Size = new System.Drawing.Size(69, 24);
            this.btnElecScaleConfig.TabIndex = 167;
            this.btnElecScaleConfig.UseVisualStyleBackColor = true;
            // 
            // btnElectronicScale
            // 
            this.btnElectronicScale.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnElectronicScale.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnElectronicScale.lblfullname = "电子秤传输";
            this.btnElectronicScale.Location = new System.Drawing.Point(332, 393);
            this.btnElectronicScale.Name = "btnElectronicScale";
            this.btnElectronicScale.Size = new System.Drawing.Size(69, 24);
            this.btnElectronicScale.TabIndex = 169;
            this.btnElectronicScale.UseVisualStyleBackColor = true;
            // 
            // labelPos57
            // 
            this.labelPos57.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos57.AutoSize = true;
            this.labelPos57.Location = new System.Drawing.Point(272, 393);
            this.labelPos57.Margin = new System.Windows.Forms.Padding(3);
            this.labelPos57.Name = "labelPos57";
            this.labelPos57.Size = new System.Drawing.Size(54, 24);
            this.labelPos57.TabIndex = 168;
            this.labelPos57.Text = "电子秤传输";
            this.labelPos57.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // HotKeySet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 394);
            this.ControlBox = false;
            this.Controls.Add(this.gbNormal);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "HotKeySet";
            this.Text = "HotKeySet";
            this.Load += new System.EventHandler(this.HotKeySet_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HotKeySet_KeyDown);
            this.gbNormal.ResumeLayout(false);
            this.tableLayoutPanelPos2.ResumeLayout(false);
            this.tableLayoutPanelPos2.PerformLayout();
            this.tlpanemain.ResumeLayout(false);
            this.tlpanemain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private GroupBoxPos gbNormal;
        private TableLayoutPanelPos tlpanemain;
        private ButtonHot InputVipCard;
        private ButtonHot StatusSwitch;
        private ButtonHot Sum;
        private ButtonHot DoClearPos;
        private ButtonHot OutMoney;
        private ButtonHot IntoMoney;
        private ButtonHot btnInputCodeExchange;
        private ButtonHot Balance;
        private ButtonHot btnPromotion;
        private LabelPos labelPos28;
        private LabelPos labelPos26;
        private LabelPos labelPos25;
        private LabelPos labelPos24;
        private LabelPos labelPos23;
        private LabelPos labelPos21;
        private LabelPos labelPos18;
        private LabelPos labelPos17;
        private LabelPos labelPos16;
        private LabelPos labelPos15;
        private LabelPos labelPos14;
        private LabelPos labelPos13;
        private LabelPos labelPos12;
        private LabelPos labelPos11;
        private LabelPos labelPos9;
        private LabelPos labelPos8;
        private LabelPos lablepos7;
        private LabelPos labelPos6;
        private LabelPos labelPos5;
        private LabelPos labelPos4;
        private LabelPos labelPos2;
        private LabelPos labelPos1;
        private ButtonHot btnInOutMoneyQuery;
        private ButtonHot btnDayEndQuery;
        private ButtonHot DoClearPosQuery;
        private ButtonHot ManulDiscountCalac;
        private ButtonHot btnSingleDiscount;
        private ButtonHot btnPrintLastBill;
        private ButtonHot btnDayEnd;
        private ButtonHot btnDayEndDel;
        private ButtonHot btnChange;
        private ButtonHot btnHangBill;
        private ButtonHot btnQueryTransaction;
        private ButtonHot buttonQueryPtype;
        private ButtonHot btnQty;
        private LabelPos lblMsg;
        private LabelPos labelPos29;
        private LabelPos labelPos30;
        private LabelPos labelPos19;
        private LabelPos labelPos20;
        private LabelPos labelPos31;
        private LabelPos labelPos32;
        private ButtonHot btnReturnGoods;
        private ButtonHot btnBillTotal;
        private ButtonHot UpdateP;
        private ButtonHot btnSaleManUpdate;
        private GroupBoxPos groupBoxPos1;
        private TableLayoutPanelPos tableLayoutPanelPos2;
        private ButtonHot ModifyPassWord;
        private LabelPos labelPos10;
        private ButtonHot LockForm;
        private LabelPos labelPos3;
        private LabelPos labelPos22;
        private ButtonHot miniWindow;
        private ButtonHot ShowHelp;
        private LabelPos labelPos27;
        private LabelPos labelPos7;
        private ButtonHot OpenCashBox;
        private LabelPos labelPos33;
        private LabelPos labelPos34;
        private ButtonHot btnmanagevip;
        private LabelPos labelPos35;
        private ButtonHot btnstockquery;
        private LabelPos lblstockquery;
        private LabelPos lblserialinput;
        private ButtonHot btnserialinput;
        private LabelPos 整单折扣;
        private ButtonHot btnBillDiscount;
        private ButtonHot SwitchKh;
        private ButtonHot SwitchStock;
        private ButtonHot btnGift;
        private LabelPos labelPos38;
        private ButtonHot datadown;
        private LabelPos labelPos36;
        private ButtonHot btnDetailComment;
        private LabelPos labelPos40;
        private ButtonHot btnBillDescription;
        private LabelPos labelPos39;
        private ButtonHot btnDepositGet;
        private LabelPos labelPos42;
        private ButtonHot btnDeposit;
        private LabelPos labelPos41;
        private ButtonHot TransferGoods;
        private ButtonHot btnGetWeight;
        private LabelPos labelPos37;
        private ButtonHot btnDepositSearch;
        private LabelPos labelPos43;
        private ButtonHot btnGg;
        private LabelPos labelPos44;
        private ButtonHot btnCouponInput;
        private LabelPos labelPos45;
        private ButtonHot btnCouponOutStock;
        private LabelPos labelPos46;
        private ButtonHot btnCouponBackStock;
        private LabelPos labelPos48;
        private LabelPos labelPos47;
        private ButtonHot btnCouponReportQuery;
        private LabelPos labelPos49;
        private ButtonHot btnVipCentToMoney;
        private LabelPos labelPos50;
        private ButtonHot btnVipCentToMoneyQuery;
        private ButtonHot btnDeliveryApplyQuery;
        private LabelPos labelPos51;
        private ButtonHot btnDeliveryCheckQuery;
        private LabelPos labelPos52;
        private ButtonHot btnPtypeDeliveryStat;
        private LabelPos labelPos53;
        private LabelPos labelPos54;
        private ButtonHot btnPosPeripheral;
        private LabelPos labelPos55;
        private ButtonHot btnVipCardSet;
        private LabelPos labelPos56;
        private ButtonHot btnElecScaleConfig;
        private LabelPos labelPos57;
        private ButtonHot btnElectronicScale;
        private LabelPos labelPos58;
        private ButtonHot btnModifySerial;
    }
}
