/*
 * Shows a shift-handover summary from a ClearPosEntity and, in scan mode, saves it after
 * confirmation. The data constructor stores the entity, records the mode and registers the Esc, P
 * and Enter hot keys. On Load, SetClearData fills the labels (or masks amounts), then the print
 * button's visibility and caption are set from the print permission and the mode. The print
 * button, the P key and, in scan mode, the Enter key all run HotKeyPrint. In scan mode it
 * confirms, saves, optionally prints, invalidates caches and sets DialogResult to OK; otherwise it
 * only prints when permitted.
 */
namespace Calmebex.PosUI
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Calmebex.MessageBoxForm;
    using ZalneVio.Controls;
    using Calmebex.PosBLL;
    using Calmebex.PosModel;
    using Calmebex.PosSkin;
    using Calmebex.AppUtils.Logging;
    using Calmebex.AppUtils;

    public class ClearPosForm : SkinForm
    {
        private IContainer components = null;
        /// <summary>
        /// Replaced by the constructor argument. SetClearData changes its TotalInMoney, and that
        /// same object is later saved and printed.
        /// </summary>
        private ClearPosEntity clearData = new ClearPosEntity();
        /// <summary>
        /// When true, the form is a preview before committing: Enter commits, the print button
        /// always shows, and HotKeyPrint saves before printing.
        /// </summary>
        private bool IsScanClearPosBill = false;
        private LabelPos labelPos1;
        private LabelPos labelPos2;
        private LabelPos labelPos4;
        private LabelPos labelPos5;
        private LabelPos labelPos6;
        private LabelPos labelPos7;
        private LabelPos labelPos9;
        private LabelPos labelPos10;
        private LabelPos labelPos11;
        private LabelPos labelPos15;
        private ButtonPos btnPrint;
        private LabelPos EUserCode;
        private LabelPos EFullName;
        private LabelPos StartTime;
        private LabelPos EndTime;
        private LabelPos PosUserCode;
        private LabelPos PosName;
        private LabelPos TotalMoney;
        private LabelPos PreferenceMoney;
        private LabelPos TotalInMoney;
        private LabelPos lblIsClear;
        private LabelPos labelPos12;
        private LabelPos labelPos16;
        private LabelPos labelPos17;
        private LabelPos labelPos18;
        private LabelPos labelPos20;
        private LabelPos labelPos21;
        private LabelPos labelPos22;
        private LabelPos labelPos23;
        private LabelPos labelPos24;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private LabelPos BankMoney;
        private LabelPos VipCardMoney;
        private LabelPos WxMoney;
        private LabelPos AliPayMoney;
        private LabelPos CashInMoney;
        private LabelPos CashTotalMoney;
        private LabelPos ChangeMoney;
        private LabelPos CashOutMoney;
        private LabelPos CashDiffMoney;
        private ButtonPos buttonPos1;
        private LabelPos labelPos34;
        private LabelPos DealBTypeMoney;
        private LabelPos labelPos36;
        private LabelPos CashMoney;
        private LabelPos labelPos38;
        private LabelPos PreMoney;
        private LabelPos labelPos40;
        private LabelPos Vipchargemoney;
        private LabelPos labelPos8;
        private LabelPos labelPos3;
        private LabelPos CouponMoney;
        private LabelPos labelPos13;
        private LabelPos CouponOutMoney;
        private LabelPos JFPayMoney;
        private LabelPos labelPos19;
        private LabelPos labelPos14;
        private LabelPos AllInPayMoney;
        private LabelPos labelOneCard;
        private LabelPos labelCampusCard;
        private LabelPos CustomPay1Money;
        private LabelPos CustomPay2Money;
        protected HotKey hotKey = new HotKey();

        /// <summary>
        /// Registers no hot keys and keeps the default empty entity with scan mode off.
        /// </summary>
        public ClearPosForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// clearData is assigned after InitializeComponent, but the labels are filled only in Load,
        /// so the order is harmless. KeyPreview lets the form see key presses before the focused
        /// control.
        /// </summary>
        public ClearPosForm(ClearPosEntity data, bool isScanClearPosBill = false)
        {
            this.InitializeComponent();
            this.IsScanClearPosBill = isScanClearPosBill;
            base.KeyPreview = true;
            this.hotKey.FormObj = this;
            this.hotKey.InitializeInvoke();
            this.hotKey.RegisterHotKey(Keys.Escape, new HotKeyMethod(this.HotKeyEsc));
            this.hotKey.RegisterHotKey(Keys.P, new HotKeyMethod(this.HotKeyPrint));
            this.hotKey.RegisterHotKey(Keys.Return, new HotKeyMethod(this.HotKeyEnter));
            this.clearData = data;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Name values set here matter at run time: SetClearData masks every label whose Name
        /// contains "Money", so renaming an amount label can expose it.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ClearPosForm));
            this.labelPos1 = new LabelPos();
            this.labelPos2 = new LabelPos();
            this.labelPos4 = new LabelPos();
            this.labelPos5 = new LabelPos();
            this.labelPos6 = new LabelPos();
            this.labelPos7 = new LabelPos();
            this.labelPos9 = new LabelPos();
            this.labelPos10 = new LabelPos();
            this.labelPos11 = new LabelPos();
            this.labelPos15 = new LabelPos();
            this.btnPrint = new ButtonPos();
            this.EUserCode = new LabelPos();
            this.EFullName = new LabelPos();
            this.StartTime = new LabelPos();
            this.EndTime = new LabelPos();
            this.PosUserCode = new LabelPos();
            this.PosName = new LabelPos();
            this.TotalMoney = new LabelPos();
            this.PreferenceMoney = new LabelPos();
            this.TotalInMoney = new LabelPos();
            this.lblIsClear = new LabelPos();
            this.labelPos12 = new LabelPos();
            this.labelPos16 = new LabelPos();
            this.labelPos17 = new LabelPos();
            this.labelPos18 = new LabelPos();
            this.labelPos20 = new LabelPos();
            this.labelPos21 = new LabelPos();
            this.labelPos22 = new LabelPos();
            this.labelPos23 = new LabelPos();
            this.labelPos24 = new LabelPos();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.panel3 = new Panel();
            this.BankMoney = new LabelPos();
            this.VipCardMoney = new LabelPos();
            this.WxMoney = new LabelPos();
            this.AliPayMoney = new LabelPos();
            this.CashInMoney = new LabelPos();
            this.CashTotalMoney = new LabelPos();
            this.ChangeMoney = new LabelPos();
            this.CashOutMoney = new LabelPos();
            this.CashDiffMoney = new LabelPos();
            this.buttonPos1 = new ButtonPos();
            this.labelPos34 = new LabelPos();
            this.DealBTypeMoney = new LabelPos();
            this.labelPos36 = new LabelPos();
            this.CashMoney = new LabelPos();
            this.labelPos38 = new LabelPos();
            this.PreMoney = new LabelPos();
            this.labelPos40 = new LabelPos();
            this.Vipchargemoney = new LabelPos();
            this.labelPos8 = new LabelPos();
            this.labelPos3 = new LabelPos();
            this.CouponMoney = new LabelPos();
            this.labelPos13 = new LabelPos();
            this.CouponOutMoney = new LabelPos();
            this.JFPayMoney = new LabelPos();
            this.labelPos19 = new LabelPos();
            this.labelPos14 = new LabelPos();
            this.AllInPayMoney = new LabelPos();
            this.labelOneCard = new LabelPos();
            this.labelCampusCard = new LabelPos();
            this.CustomPay1Money = new LabelPos();
            this.CustomPay2Money = new LabelPos();
            this.SuspendLayout();
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.BackColor = Color.Transparent;
            this.labelPos1.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.labelPos1.Location = new Point(12, 30);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new Size(90, 14);
            this.labelPos1.TabIndex = 0;
            this.labelPos1.Text = " 职员编号：";
            // 
            // labelPos2
            // 
            this.labelPos2.AutoSize = true;
            this.labelPos2.BackColor = Color.Transparent;
            this.labelPos2.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.labelPos2.Location = new Point(12, 50);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Size = new Size(90, 14);
            this.labelPos2.TabIndex = 1;
            this.labelPos2.Text = " 职员名称：";
            // 
            // labelPos4
            // 
            this.labelPos4.AutoSize = true;
            this.labelPos4.BackColor = Color.Transparent;
            this.labelPos4.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.labelPos4.Location = new Point(12, 70);
            this.labelPos4.Name = "labelPos4";
            this.labelPos4.Size = new Size(90, 14);
            this.labelPos4.TabIndex = 3;
            this.labelPos4.Text = " 起始时间：";
            // 
            // labelPos5
            // 
            this.labelPos5.AutoSize = true;
            this.labelPos5.BackColor = Color.Transparent;
            this.labelPos5.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.labelPos5.Location = new Point(12, 90);
            this.labelPos5.Name = "labelPos5";
            this.labelPos5.Size = new Size(90, 14);
            this.labelPos5.TabIndex = 4;
            this.labelPos5.Text = " 终止时间：";
            // 
            // labelPos6
            // 
            this.labelPos6.AutoSize = true;
            this.labelPos6.BackColor = Color.Transparent;
            this.labelPos6.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.labelPos6.Location = new Point(12, 110);
            this.labelPos6.Name = "labelPos6";
            this.labelPos6.Size = new Size(92, 14);
            this.labelPos6.TabIndex = 5;
            this.labelPos6.Text = " POS 编号：";
            // 
            // labelPos7
            // 
            this.labelPos7.AutoSize = true;
            this.labelPos7.BackColor = Color.Transparent;
            this.labelPos7.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.labelPos7.Location = new Point(12, 130);
            this.labelPos7.Name = "labelPos7";
            this.labelPos7.Size = new Size(92, 14);
            this.labelPos7.TabIndex = 6;
            this.labelPos7.Text = " POS 名称：";
            // 
            // labelPos9
            // 
            this.labelPos9.AutoSize = true;
            this.labelPos9.BackColor = Color.Transparent;
            this.labelPos9.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.labelPos9.Location = new Point(12, 159);
            this.labelPos9.Name = "labelPos9";
            this.labelPos9.Size = new Size(90, 14);
            this.labelPos9.TabIndex = 8;
            this.labelPos9.Text = " 销售总额：";
            // 
            // labelPos10
            // 
            this.labelPos10.AutoSize = true;
            this.labelPos10.BackColor = Color.Transparent;
            this.labelPos10.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.labelPos10.Location = new Point(12, 200);
            this.labelPos10.Name = "labelPos10";
            this.labelPos10.Size = new Size(90, 14);
            this.labelPos10.TabIndex = 9;
            this.labelPos10.Text = " 优惠金额：";
            // 
            // labelPos11
            // 
            this.labelPos11.AutoSize = true;
            this.labelPos11.BackColor = Color.Transparent;
            this.labelPos11.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.labelPos11.Location = new Point(12, 258);
            this.labelPos11.Name = "labelPos11";
            this.labelPos11.Size = new Size(90, 14);
            this.labelPos11.TabIndex = 10;
            this.labelPos11.Text = " 实收金额：";
            // 
            // labelPos15
            // 
            this.labelPos15.AutoSize = true;
            this.labelPos15.BackColor = Color.Transparent;
            this.labelPos15.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.labelPos15.Location = new Point(11, 600);
            this.labelPos15.Name = "labelPos15";
            this.labelPos15.Size = new Size(83, 14);
            this.labelPos15.TabIndex = 14;
            this.labelPos15.Text = " 交班状态:";
            this.labelPos15.Visible = false;
            // 
            // btnPrint
            // 
            this.btnPrint.AutoBackGroungIamge = true;
            this.btnPrint.BackColor = Color.FromArgb(160, 160, 160);
            this.btnPrint.BackgroundImage = (Image)resources.GetObject("btnPrint.BackgroundImage");
            this.btnPrint.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnPrint.FlatAppearance.BorderSize = 0;
            this.btnPrint.FlatAppearance.CheckedBackColor = Color.Transparent;
            this.btnPrint.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnPrint.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnPrint.FlatStyle = FlatStyle.Flat;
            this.btnPrint.Font = new Font("黑体", 15F, FontStyle.Bold);
            this.btnPrint.ForeColor = Color.FromArgb(75, 75, 75);
            this.btnPrint.Location = new Point(0, 623);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(150, 36);
            this.btnPrint.TabIndex = 15;
            this.btnPrint.TabStop = false;
            this.btnPrint.Text = "打印<P>";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            // 
            // EUserCode
            // 
            this.EUserCode.BackColor = Color.Transparent;
            this.EUserCode.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.EUserCode.Location = new Point(100, 30);
            this.EUserCode.Name = "EUserCode";
            this.EUserCode.Size = new Size(187, 14);
            this.EUserCode.TabIndex = 16;
            this.EUserCode.Text = "EUserCode";
            // 
            // EFullName
            // 
            this.EFullName.BackColor = Color.Transparent;
            this.EFullName.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.EFullName.Location = new Point(100, 50);
            this.EFullName.Name = "EFullName";
            this.EFullName.Size = new Size(187, 14);
            this.EFullName.TabIndex = 17;
            this.EFullName.Text = "EFullName";
            // 
            // StartTime
            // 
            this.StartTime.BackColor = Color.Transparent;
            this.StartTime.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.StartTime.Location = new Point(100, 70);
            this.StartTime.Name = "StartTime";
            this.StartTime.Size = new Size(187, 14);
            this.StartTime.TabIndex = 19;
            this.StartTime.Text = "StartTime";
            // 
            // EndTime
            // 
            this.EndTime.BackColor = Color.Transparent;
            this.EndTime.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.EndTime.Location = new Point(100, 90);
            this.EndTime.Name = "EndTime";
            this.EndTime.Size = new Size(187, 14);
            this.EndTime.TabIndex = 20;
            this.EndTime.Text = "EndTime";
            // 
            // PosUserCode
            // 
            this.PosUserCode.BackColor = Color.Transparent;
            this.PosUserCode.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.PosUserCode.Location = new Point(100, 110);
            this.PosUserCode.Name = "PosUserCode";
            this.PosUserCode.Size = new Size(187, 14);
            this.PosUserCode.TabIndex = 21;
            this.PosUserCode.Text = "PosUserCode";
            // 
            // PosName
            // 
            this.PosName.BackColor = Color.Transparent;
            this.PosName.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.PosName.Location = new Point(100, 130);
            this.PosName.Name = "PosName";
            this.PosName.Size = new Size(187, 14);
            this.PosName.TabIndex = 22;
            this.PosName.Text = "PosName";
            // 
            // TotalMoney
            // 
            this.TotalMoney.BackColor = Color.Transparent;
            this.TotalMoney.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.TotalMoney.Location = new Point(100, 159);
            this.TotalMoney.Name = "TotalMoney";
            this.TotalMoney.Size = new Size(187, 14);
            this.TotalMoney.TabIndex = 24;
            this.TotalMoney.Text = "TotalMoney";
            this.TotalMoney.TextAlign = ContentAlignment.TopRight;
            // 
            // PreferenceMoney
            // 
            this.PreferenceMoney.BackColor = Color.Transparent;
            this.PreferenceMoney.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.PreferenceMoney.Location = new Point(100, 200);
            this.PreferenceMoney.Name = "PreferenceMoney";
            this.PreferenceMoney.Size = new Size(187, 14);
            this.PreferenceMoney.TabIndex = 25;
            this.PreferenceMoney.Text = "PreferenceMoney";
            this.PreferenceMoney.TextAlign = ContentAlignment.TopRight;
            // 
            // TotalInMoney
            // 
            this.TotalInMoney.BackColor = Color.Transparent;
            this.TotalInMoney.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.TotalInMoney.Location = new Point(100, 258);
            this.TotalInMoney.Name = "TotalInMoney";
            this.TotalInMoney.Size = new Size(187, 14);
            this.TotalInMoney.TabIndex = 26;
            this.TotalInMoney.Text = "TotalInMoney";
            this.TotalInMoney.TextAlign = ContentAlignment.TopRight;
            // 
            // lblIsClear
            // 
            this.lblIsClear.BackColor = Color.Transparent;
            this.lblIsClear.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.lblIsClear.Location = new Point(99, 600);
            this.lblIsClear.Name = "lblIsClear";
            this.lblIsClear.Size = new Size(187, 14);
            this.lblIsClear.TabIndex = 30;
            this.lblIsClear.Text = "labelPos30";
            this.lblIsClear.Visible = false;
            // 
            // labelPos12
            // 
            this.labelPos12.AutoSize = true;
            this.labelPos12.BackColor = Color.Transparent;
            this.labelPos12.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.labelPos12.Location = new Point(12, 283);
            this.labelPos12.Name = "labelPos12";
            this.labelPos12.Size = new Size(90, 14);
            this.labelPos12.TabIndex = 32;
            this.labelPos12.Text = " 银联金额：";
            // 
            // labelPos16
            // 
            this.labelPos16.AutoSize = true;
            this.labelPos16.BackColor = Color.Transparent;
            this.labelPos16.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.labelPos16.Location = new Point(12, 303);
            this.labelPos16.Name = "labelPos16";
            this.labelPos16.Size = new Size(90, 14);
            this.labelPos16.TabIndex = 33;
            this.labelPos16.Text = " 储值金额：";
            // 
            // labelPos17
            // 
            this.labelPos17.AutoSize = true;
            this.labelPos17.BackColor = Color.Transparent;
            this.labelPos17.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.labelPos17.Location = new Point(12, 322);
            this.labelPos17.Name = "labelPos17";
            this.labelPos17.Size = new Size(90, 14);
            this.labelPos17.TabIndex = 34;
            this.labelPos17.Text = " 微信金额：";
            // 
            // labelPos18
            // 
            this.labelPos18.AutoSize = true;
            this.labelPos18.BackColor = Color.Transparent;
            this.labelPos18.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.labelPos18.Location = new Point(12, 398);
            this.labelPos18.Name = "labelPos18";
            this.labelPos18.Size = new Size(90, 14);
            this.labelPos18.TabIndex = 35;
            this.labelPos18.Text = " 现金金额：";
            // 
            // labelPos20
            // 
            this.labelPos20.AutoSize = true;
            this.labelPos20.BackColor = Color.Transparent;
            this.labelPos20.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.labelPos20.Location = new Point(11, 494);
            this.labelPos20.Name = "labelPos20";
            this.labelPos20.Size = new Size(90, 14);
            this.labelPos20.TabIndex = 37;
            this.labelPos20.Text = " 现金入款：";
            // 
            // labelPos21
            // 
            this.labelPos21.AutoSize = true;
            this.labelPos21.BackColor = Color.Transparent;
            this.labelPos21.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.labelPos21.Location = new Point(11, 514);
            this.labelPos21.Name = "labelPos21";
            this.labelPos21.Size = new Size(90, 14);
            this.labelPos21.TabIndex = 38;
            this.labelPos21.Text = " 现金收款：";
            // 
            // labelPos22
            // 
            this.labelPos22.AutoSize = true;
            this.labelPos22.BackColor = Color.Transparent;
            this.labelPos22.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.labelPos22.Location = new Point(11, 534);
            this.labelPos22.Name = "labelPos22";
            this.labelPos22.Size = new Size(90, 14);
            this.labelPos22.TabIndex = 39;
            this.labelPos22.Text = " 现金找零：";
            // 
            // labelPos23
            // 
            this.labelPos23.AutoSize = true;
            this.labelPos23.BackColor = Color.Transparent;
            this.labelPos23.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.labelPos23.Location = new Point(11, 554);
            this.labelPos23.Name = "labelPos23";
            this.labelPos23.Size = new Size(90, 14);
            this.labelPos23.TabIndex = 40;
            this.labelPos23.Text = " 现金出款：";
            // 
            // labelPos24
            // 
            this.labelPos24.AutoSize = true;
            this.labelPos24.BackColor = Color.Transparent;
            this.labelPos24.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.labelPos24.Location = new Point(11, 574);
            this.labelPos24.Name = "labelPos24";
            this.labelPos24.Size = new Size(90, 14);
            this.labelPos24.TabIndex = 41;
            this.labelPos24.Text = " 现金差异：";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Location = new Point(20, 277);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(270, 1);
            this.panel1.TabIndex = 42;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = BorderStyle.FixedSingle;
            this.panel2.Location = new Point(19, 486);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(270, 1);
            this.panel2.TabIndex = 43;
            this.panel2.Paint += new PaintEventHandler(this.panel2_Paint);
            // 
            // panel3
            // 
            this.panel3.BorderStyle = BorderStyle.FixedSingle;
            this.panel3.Location = new Point(19, 591);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(270, 1);
            this.panel3.TabIndex = 43;
            // 
            // BankMoney
            // 
            this.BankMoney.BackColor = Color.Transparent;
            this.BankMoney.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.BankMoney.Location = new Point(100, 283);
            this.BankMoney.Name = "BankMoney";
            this.BankMoney.Size = new Size(187, 14);
            this.BankMoney.TabIndex = 44;
            this.BankMoney.Text = "BankMoney";
            this.BankMoney.TextAlign = ContentAlignment.TopRight;
            // 
            // VipCardMoney
            // 
            this.VipCardMoney.BackColor = Color.Transparent;
            this.VipCardMoney.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.VipCardMoney.Location = new Point(100, 303);
            this.VipCardMoney.Name = "VipCardMoney";
            this.VipCardMoney.Size = new Size(187, 14);
            this.VipCardMoney.TabIndex = 45;
            this.VipCardMoney.Text = "VipCardMoney";
            this.VipCardMoney.TextAlign = ContentAlignment.TopRight;
            // 
            // WxMoney
            // 
            this.WxMoney.BackColor = Color.Transparent;
            this.WxMoney.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.WxMoney.Location = new Point(100, 322);
            this.WxMoney.Name = "WxMoney";
            this.WxMoney.Size = new Size(187, 14);
            this.WxMoney.TabIndex = 46;
            this.WxMoney.Text = "WxMoney";
            this.WxMoney.TextAlign = ContentAlignment.TopRight;
            // 
            // AliPayMoney
            // 
            this.AliPayMoney.BackColor = Color.Transparent;
            this.AliPayMoney.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.AliPayMoney.Location = new Point(100, 361);
            this.AliPayMoney.Name = "AliPayMoney";
            this.AliPayMoney.Size = new Size(187, 14);
            this.AliPayMoney.TabIndex = 47;
            this.AliPayMoney.Text = "AliPayMoney";
            this.AliPayMoney.TextAlign = ContentAlignment.TopRight;
            // 
            // CashInMoney
            // 
            this.CashInMoney.BackColor = Color.Transparent;
            this.CashInMoney.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.CashInMoney.ForeColor = Color.Black;
            this.CashInMoney.Location = new Point(99, 494);
            this.CashInMoney.Name = "CashInMoney";
            this.CashInMoney.Size = new Size(187, 14);
            this.CashInMoney.TabIndex = 48;
            this.CashInMoney.Text = "CashInMoney";
            this.CashInMoney.TextAlign = ContentAlignment.TopRight;
            // 
            // CashTotalMoney
            // 
            this.CashTotalMoney.BackColor = Color.Transparent;
            this.CashTotalMoney.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.CashTotalMoney.ForeColor = Color.Black;
            this.CashTotalMoney.Location = new Point(99, 514);
            this.CashTotalMoney.Name = "CashTotalMoney";
            this.CashTotalMoney.Size = new Size(187, 14);
            this.CashTotalMoney.TabIndex = 49;
            this.CashTotalMoney.Text = "CashTotalMoney";
            this.CashTotalMoney.TextAlign = ContentAlignment.TopRight;
            // 
            // ChangeMoney
            // 
            this.ChangeMoney.BackColor = Color.Transparent;
            this.ChangeMoney.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.ChangeMoney.ForeColor = Color.Black;
            this.ChangeMoney.Location = new Point(99, 534);
            this.ChangeMoney.Name = "ChangeMoney";
            this.ChangeMoney.Size = new Size(187, 14);
            this.ChangeMoney.TabIndex = 50;
            this.ChangeMoney.Text = "ChangeMoney";
            this.ChangeMoney.TextAlign = ContentAlignment.TopRight;
            // 
            // CashOutMoney
            // 
            this.CashOutMoney.BackColor = Color.Transparent;
            this.CashOutMoney.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.CashOutMoney.ForeColor = Color.Black;
            this.CashOutMoney.Location = new Point(99, 554);
            this.CashOutMoney.Name = "CashOutMoney";
            this.CashOutMoney.Size = new Size(187, 14);
            this.CashOutMoney.TabIndex = 51;
            this.CashOutMoney.Text = "CashOutMoney";
            this.CashOutMoney.TextAlign = ContentAlignment.TopRight;
            // 
            // CashDiffMoney
            // 
            this.CashDiffMoney.BackColor = Color.Transparent;
            this.CashDiffMoney.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.CashDiffMoney.ForeColor = Color.Black;
            this.CashDiffMoney.Location = new Point(99, 574);
            this.CashDiffMoney.Name = "CashDiffMoney";
            this.CashDiffMoney.Size = new Size(187, 14);
            this.CashDiffMoney.TabIndex = 52;
            this.CashDiffMoney.Text = "CashDiffMoney";
            this.CashDiffMoney.TextAlign = ContentAlignment.TopRight;
            // 
            // buttonPos1
            // 
            this.buttonPos1.AutoBackGroungIamge = true;
            this.buttonPos1.BackColor = Color.FromArgb(160, 160, 160);
            this.buttonPos1.BackgroundImage = (Image)resources.GetObject("buttonPos1.BackgroundImage");
            this.buttonPos1.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonPos1.FlatAppearance.BorderSize = 0;
            this.buttonPos1.FlatAppearance.CheckedBackColor = Color.Transparent;
            this.buttonPos1.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.buttonPos1.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.buttonPos1.FlatStyle = FlatStyle.Flat;
            this.buttonPos1.Font = new Font("黑体", 15F, FontStyle.Bold);
            this.buttonPos1.ForeColor = Color.FromArgb(75, 75, 75);
            this.buttonPos1.Location = new Point(156, 623);
            this.buttonPos1.Name = "buttonPos1";
            this.buttonPos1.Size = new Size(150, 36);
            this.buttonPos1.TabIndex = 53;
            this.buttonPos1.TabStop = false;
            this.buttonPos1.Text = "取消<Esc>";
            this.buttonPos1.UseVisualStyleBackColor = false;
            this.buttonPos1.Click += new EventHandler(this.buttonPos1_Click);
            // 
            // labelPos34
            // 
            this.labelPos34.AutoSize = true;
            this.labelPos34.BackColor = Color.Transparent;
            this.labelPos34.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.labelPos34.Location = new Point(118, 7);
            this.labelPos34.Name = "labelPos34";
            this.labelPos34.Size = new Size(52, 14);
            this.labelPos34.TabIndex = 54;
            this.labelPos34.Text = "交班单";
            // 
            // DealBTypeMoney
            // 
            this.DealBTypeMoney.BackColor = Color.Transparent;
            this.DealBTypeMoney.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.DealBTypeMoney.Location = new Point(100, 341);
            this.DealBTypeMoney.Name = "DealBTypeMoney";
            this.DealBTypeMoney.Size = new Size(187, 14);
            this.DealBTypeMoney.TabIndex = 56;
            this.DealBTypeMoney.Text = "DealBTypeMoney";
            this.DealBTypeMoney.TextAlign = ContentAlignment.TopRight;
            // 
            // labelPos36
            // 
            this.labelPos36.AutoSize = true;
            this.labelPos36.BackColor = Color.Transparent;
            this.labelPos36.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.labelPos36.Location = new Point(5, 361);
            this.labelPos36.Name = "labelPos36";
            this.labelPos36.Size = new Size(97, 14);
            this.labelPos36.TabIndex = 55;
            this.labelPos36.Text = "支付宝金额：";
            // 
            // CashMoney
            // 
            this.CashMoney.BackColor = Color.Transparent;
            this.CashMoney.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.CashMoney.Location = new Point(100, 398);
            this.CashMoney.Name = "CashMoney";
            this.CashMoney.Size = new Size(187, 14);
            this.CashMoney.TabIndex = 58;
            this.CashMoney.Text = "CashMoney";
            this.CashMoney.TextAlign = ContentAlignment.TopRight;
            // 
            // labelPos38
            // 
            this.labelPos38.AutoSize = true;
            this.labelPos38.BackColor = Color.Transparent;
            this.labelPos38.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.labelPos38.Location = new Point(5, 341);
            this.labelPos38.Name = "labelPos38";
            this.labelPos38.Size = new Size(97, 14);
            this.labelPos38.TabIndex = 57;
            this.labelPos38.Text = "挂往来金额：";
            // 
            // PreMoney
            // 
            this.PreMoney.BackColor = Color.Transparent;
            this.PreMoney.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.PreMoney.Location = new Point(100, 220);
            this.PreMoney.Name = "PreMoney";
            this.PreMoney.Size = new Size(187, 14);
            this.PreMoney.TabIndex = 60;
            this.PreMoney.Text = "PreMoney";
            this.PreMoney.TextAlign = ContentAlignment.TopRight;
            // 
            // labelPos40
            // 
            this.labelPos40.AutoSize = true;
            this.labelPos40.BackColor = Color.Transparent;
            this.labelPos40.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.labelPos40.Location = new Point(20, 220);
            this.labelPos40.Name = "labelPos40";
            this.labelPos40.Size = new Size(82, 14);
            this.labelPos40.TabIndex = 59;
            this.labelPos40.Text = "抹零金额：";
            // 
            // Vipchargemoney
            // 
            this.Vipchargemoney.BackColor = Color.Transparent;
            this.Vipchargemoney.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.Vipchargemoney.Location = new Point(107, 179);
            this.Vipchargemoney.Name = "Vipchargemoney";
            this.Vipchargemoney.Size = new Size(180, 14);
            this.Vipchargemoney.TabIndex = 62;
            this.Vipchargemoney.Text = "rechargemoney";
            this.Vipchargemoney.TextAlign = ContentAlignment.TopRight;
            // 
            // labelPos8
            // 
            this.labelPos8.AutoSize = true;
            this.labelPos8.BackColor = Color.Transparent;
            this.labelPos8.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.labelPos8.Location = new Point(19, 179);
            this.labelPos8.Name = "labelPos8";
            this.labelPos8.Size = new Size(82, 14);
            this.labelPos8.TabIndex = 61;
            this.labelPos8.Text = "充值金额：";
            // 
            // labelPos3
            // 
            this.labelPos3.AutoSize = true;
            this.labelPos3.BackColor = Color.Transparent;
            this.labelPos3.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.labelPos3.Location = new Point(-3, 434);
            this.labelPos3.Name = "labelPos3";
            this.labelPos3.Size = new Size(105, 14);
            this.labelPos3.TabIndex = 63;
            this.labelPos3.Text = " 优惠券金额：";
            // 
            // CouponMoney
            // 
            this.CouponMoney.BackColor = Color.Transparent;
            this.CouponMoney.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.CouponMoney.Location = new Point(103, 434);
            this.CouponMoney.Name = "CouponMoney";
            this.CouponMoney.Size = new Size(187, 14);
            this.CouponMoney.TabIndex = 64;
            this.CouponMoney.Text = "CouponMoney";
            this.CouponMoney.TextAlign = ContentAlignment.TopRight;
            // 
            // labelPos13
            // 
            this.labelPos13.AutoSize = true;
            this.labelPos13.BackColor = Color.Transparent;
            this.labelPos13.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.labelPos13.Location = new Point(11, 238);
            this.labelPos13.Name = "labelPos13";
            this.labelPos13.Size = new Size(90, 14);
            this.labelPos13.TabIndex = 65;
            this.labelPos13.Text = " 发券金额：";
            // 
            // CouponOutMoney
            // 
            this.CouponOutMoney.BackColor = Color.Transparent;
            this.CouponOutMoney.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.CouponOutMoney.Location = new Point(101, 239);
            this.CouponOutMoney.Name = "CouponOutMoney";
            this.CouponOutMoney.Size = new Size(187, 14);
            this.CouponOutMoney.TabIndex = 66;
            this.CouponOutMoney.Text = "CouponOutMoney";
            this.CouponOutMoney.TextAlign = ContentAlignment.TopRight;
            // 
            // JFPayMoney
            // 
            this.JFPayMoney.BackColor = Color.Transparent;
            this.JFPayMoney.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.JFPayMoney.Location = new Point(99, 416);
            this.JFPayMoney.Name = "JFPayMoney";
            this.JFPayMoney.Size = new Size(187, 14);
            this.JFPayMoney.TabIndex = 68;
            this.JFPayMoney.Text = "JFPayMoney";
            this.JFPayMoney.TextAlign = ContentAlignment.TopRight;
            // 
            // labelPos19
            // 
            this.labelPos19.AutoSize = true;
            this.labelPos19.BackColor = Color.Transparent;
            this.labelPos19.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.labelPos19.Location = new Point(19, 416);
            this.labelPos19.Name = "labelPos19";
            this.labelPos19.Size = new Size(82, 14);
            this.labelPos19.TabIndex = 67;
            this.labelPos19.Text = "积分收款：";
            // 
            // labelPos14
            // 
            this.labelPos14.AutoSize = true;
            this.labelPos14.BackColor = Color.Transparent;
            this.labelPos14.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.labelPos14.Location = new Point(-3, 380);
            this.labelPos14.Name = "labelPos14";
            this.labelPos14.Size = new Size(97, 14);
            this.labelPos14.TabIndex = 72;
            this.labelPos14.Text = "易支付金额：";
            // 
            // AllInPayMoney
            // 
            this.AllInPayMoney.BackColor = Color.Transparent;
            this.AllInPayMoney.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.AllInPayMoney.Location = new Point(101, 380);
            this.AllInPayMoney.Name = "AllInPayMoney";
            this.AllInPayMoney.Size = new Size(187, 14);
            this.AllInPayMoney.TabIndex = 71;
            this.AllInPayMoney.Text = "AllInPayMoney";
            this.AllInPayMoney.TextAlign = ContentAlignment.TopRight;
            // 
            // labelOneCard
            // 
            this.labelOneCard.AutoSize = true;
            this.labelOneCard.BackColor = Color.Transparent;
            this.labelOneCard.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.labelOneCard.Location = new Point(-4, 452);
            this.labelOneCard.Name = "labelOneCard";
            this.labelOneCard.Size = new Size(105, 14);
            this.labelOneCard.TabIndex = 73;
            this.labelOneCard.Text = " 一卡通金额：";
            // 
            // labelCampusCard
            // 
            this.labelCampusCard.AutoSize = true;
            this.labelCampusCard.BackColor = Color.Transparent;
            this.labelCampusCard.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.labelCampusCard.Location = new Point(-3, 469);
            this.labelCampusCard.Name = "labelCampusCard";
            this.labelCampusCard.Size = new Size(105, 14);
            this.labelCampusCard.TabIndex = 74;
            this.labelCampusCard.Text = " 校园卡金额：";
            // 
            // CustomPay1Money
            // 
            this.CustomPay1Money.BackColor = Color.Transparent;
            this.CustomPay1Money.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.CustomPay1Money.Location = new Point(102, 452);
            this.CustomPay1Money.Name = "CustomPay1Money";
            this.CustomPay1Money.Size = new Size(187, 14);
            this.CustomPay1Money.TabIndex = 76;
            this.CustomPay1Money.Text = "CustomPay1Money";
            this.CustomPay1Money.TextAlign = ContentAlignment.TopRight;
            // 
            // CustomPay2Money
            // 
            this.CustomPay2Money.BackColor = Color.Transparent;
            this.CustomPay2Money.Font = new Font("宋体", 10F, FontStyle.Bold);
            this.CustomPay2Money.ImageAlign = ContentAlignment.MiddleRight;
            this.CustomPay2Money.Location = new Point(101, 469);
            this.CustomPay2Money.Name = "CustomPay2Money";
            this.CustomPay2Money.Size = new Size(187, 14);
            this.CustomPay2Money.TabIndex = 77;
            this.CustomPay2Money.Text = "CustomPay2Money";
            this.CustomPay2Money.TextAlign = ContentAlignment.TopRight;
            // 
            // ClearPosForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(316, 665);
            this.ControlBox = false;
            this.Controls.Add(this.CustomPay2Money);
            this.Controls.Add(this.CustomPay1Money);
            this.Controls.Add(this.labelCampusCard);
            this.Controls.Add(this.labelOneCard);
            this.Controls.Add(this.labelPos14);
            this.Controls.Add(this.AllInPayMoney);
            this.Controls.Add(this.JFPayMoney);
            this.Controls.Add(this.labelPos19);
            this.Controls.Add(this.CouponOutMoney);
            this.Controls.Add(this.labelPos13);
            this.Controls.Add(this.CouponMoney);
            this.Controls.Add(this.labelPos3);
            this.Controls.Add(this.Vipchargemoney);
            this.Controls.Add(this.labelPos8);
            this.Controls.Add(this.PreMoney);
            this.Controls.Add(this.labelPos40);
            this.Controls.Add(this.CashMoney);
            this.Controls.Add(this.labelPos38);
            this.Controls.Add(this.DealBTypeMoney);
            this.Controls.Add(this.labelPos36);
            this.Controls.Add(this.labelPos34);
            this.Controls.Add(this.buttonPos1);
            this.Controls.Add(this.CashDiffMoney);
            this.Controls.Add(this.CashOutMoney);
            this.Controls.Add(this.ChangeMoney);
            this.Controls.Add(this.CashTotalMoney);
            this.Controls.Add(this.CashInMoney);
            this.Controls.Add(this.AliPayMoney);
            this.Controls.Add(this.WxMoney);
            this.Controls.Add(this.VipCardMoney);
            this.Controls.Add(this.BankMoney);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelPos24);
            this.Controls.Add(this.labelPos23);
            this.Controls.Add(this.labelPos22);
            this.Controls.Add(this.labelPos21);
            this.Controls.Add(this.labelPos20);
            this.Controls.Add(this.labelPos18);
            this.Controls.Add(this.labelPos17);
            this.Controls.Add(this.labelPos16);
            this.Controls.Add(this.labelPos12);
            this.Controls.Add(this.lblIsClear);
            this.Controls.Add(this.TotalInMoney);
            this.Controls.Add(this.PreferenceMoney);
            this.Controls.Add(this.TotalMoney);
            this.Controls.Add(this.PosName);
            this.Controls.Add(this.PosUserCode);
            this.Controls.Add(this.EndTime);
            this.Controls.Add(this.StartTime);
            this.Controls.Add(this.EFullName);
            this.Controls.Add(this.EUserCode);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.labelPos15);
            this.Controls.Add(this.labelPos11);
            this.Controls.Add(this.labelPos10);
            this.Controls.Add(this.labelPos9);
            this.Controls.Add(this.labelPos7);
            this.Controls.Add(this.labelPos6);
            this.Controls.Add(this.labelPos5);
            this.Controls.Add(this.labelPos4);
            this.Controls.Add(this.labelPos2);
            this.Controls.Add(this.labelPos1);
            this.Name = "ClearPosForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.ClearPosForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 交班快捷键
        /// </summary>
        private void HotKeyEnter()
        {
            // Outside scan mode, Enter does nothing.
            if(IsScanClearPosBill)
            { 
                HotKeyPrint(); 
            }
        }

        /// <summary>
        /// Shared by the P key and the print button.
        /// </summary>
        private void HotKeyPrint()
        {
            if(IsScanClearPosBill)
            {
                // Any answer other than Yes returns without saving or printing.
                DialogResult result = ExtMessageBox.Show("确定要进行交班吗？", "交班提示",MessageBoxButtons.YesNo);
                if (result != DialogResult.Yes) return;
                // A null result counts as a failed save, and the form stays open so the user can
                // retry.
                ClearPosEntity retClearPosData = ClearPosManager.SetClearData(UserInfo.EID, this.clearData);
                if(retClearPosData != null)
                {
                    // Printing still needs the permission in scan mode; the printed entity already
                    // includes the saveinczmoney adjustment.
                    if (UIHelper.Limit.LIMIT_NPOS_CLEANINGMACHINE_PRINT) { PrintBill.PrintClearPosBill(this.clearData); }
                    CacheList.InvalidateAllCache();
                    ExtMessageBox.Show("交班成功", "交班提示");
                    Log.InfoFormat("操作员【{0}】于【{1}】执行了交班操作", UserInfo.FullName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                    // For a modal form, this closes it and reports success to the caller.
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    ExtMessageBox.Show("交班信息保存失败", "交班提示");
                }
               
            }
            else
            {
                // The button is hidden without permission, but the P key still reaches this line,
                // so the check is repeated here.
                if (UIHelper.Limit.LIMIT_NPOS_CLEANINGMACHINE_PRINT) { PrintBill.PrintClearPosBill(this.clearData); }
            }
        }
        /// <summary>
        /// SetClearData runs first. Then the permission-based defaults are applied, and scan mode
        /// overrides them because the button becomes the commit action.
        /// </summary>
        private void ClearPosForm_Load(object sender, EventArgs e)
        {
            this.SetClearData();
            btnPrint.Visible = UIHelper.Limit.LIMIT_NPOS_CLEANINGMACHINE_PRINT;//打印按钮，打印带权限
            btnPrint.Text = "打印<P>";
            labelPos34.Text = "交班单";
            if (IsScanClearPosBill)
            {
                btnPrint.Visible = true;
                btnPrint.Text = "交班<Enter>";
                labelPos34.Text = "交班单预览";
            }
            // Captions for the two custom payment types come from configuration, followed by the
            // same suffix as the fixed captions.
            labelOneCard.Text = PosConfigInfo.CustomPayName1 + "金额：";
            labelCampusCard.Text = PosConfigInfo.CustomPayName2 + "金额：";
        }

        /// <summary>
        /// Close without an explicit DialogResult leaves a modal caller with Cancel.
        /// </summary>
        private void HotKeyEsc()
        {
            this.Close();
        }

        /// <summary>
        /// Called once from Load. A second call would add saveinczmoney to TotalInMoney again.
        /// </summary>
        private void SetClearData()
        {
            // Guards against a null entity passed to the constructor, so the labels still fill
            // with default values.
            if (clearData == null) clearData = new ClearPosEntity(); 
           PosComSysSataMD posComSysSataMD = PosComSysdataManager.GetNormalConfigInfo();
            // When amounts are hidden, every Label whose Name contains "Money" in any case shows
            // "***". This includes TotalInMoney, but clearData still receives the same TotalInMoney
            // adjustment as when amounts are shown. A new amount label stays masked only if its
            // Name contains "Money".
            if (posComSysSataMD .NotShowClearposMoney == 1)
            {
                // Example: TotalInMoney 100.00 and saveinczmoney 20.00 give 120.00, which is then
                // saved and printed even though it is masked here.
                clearData.TotalInMoney = clearData.TotalInMoney + clearData.saveinczmoney;
                // Only direct children of the form are checked; all amount labels are added
                // directly to this.Controls.
                foreach (System.Windows.Forms.Control item in this.Controls)
                {
                    if (item is System.Windows.Forms.Label)
                    {
                        Label obj = item as Label;
                        // The case-insensitive match also catches "Vipchargemoney".
                        if (obj.Name.IndexOf("Money", StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            obj.Text = "***";
                        }
                    }
                }
            }
            else
            {
                // "0.00" always gives two decimals, e.g. 12.5 becomes "12.50"; the decimal
                // separator follows the current culture.
                this.CashInMoney.Text = this.clearData.InMoney.ToString("0.00");
                this.TotalMoney.Text = this.clearData.TotalMoney.ToString("0.00");
                this.PreferenceMoney.Text = this.clearData.PreferenceMoney.ToString("0.00");
                // Must run before the next line so the displayed total includes the added amount.
                clearData.TotalInMoney = clearData.TotalInMoney + clearData.saveinczmoney;
                this.TotalInMoney.Text = this.clearData.TotalInMoney.ToString("0.00");
                this.CashOutMoney.Text = this.clearData.OutMoney.ToString("0.00");//现金出款
                this.CashDiffMoney.Text = this.clearData.DifferenceMoney.ToString("0.00");
                this.PreMoney.Text = this.clearData.PreMoney.ToString("0.00");
                this.WxMoney.Text = this.clearData.WxpayMoney.ToString("0.00");
                this.AliPayMoney.Text = this.clearData.AlipayMoney.ToString("0.00");
                this.AllInPayMoney.Text = this.clearData.AllInpayMoney.ToString("0.00");
                this.JFPayMoney.Text = this.clearData.JFPayMoney.ToString("0.00");
                this.DealBTypeMoney.Text = this.clearData.DealBTypeMoney.ToString("0.00");
                this.BankMoney.Text = this.clearData.BankMoney.ToString("0.00");
                this.CashMoney.Text = this.clearData.CashMoney.ToString("0.00");
                this.VipCardMoney.Text = this.clearData.VipCardMoney.ToString("0.00");
                this.ChangeMoney.Text = this.clearData.ChangeMoney.ToString("0.00");
                // Uses CashMoney, so this label shows the same value as the CashMoney label.
                this.CashTotalMoney.Text = this.clearData.CashMoney.ToString("0.00");
                this.Vipchargemoney.Text = this.clearData.VipCardChargeMoney.ToString("0.00");
                this.CouponMoney.Text = this.clearData.CouponPayMoney.ToString("0.00");
                this.CouponOutMoney.Text = this.clearData.CouponOutMoney.ToString("0.00");
                this.CustomPay1Money.Text = this.clearData.CustomPay1Money.ToString("0.00");
                this.CustomPay2Money.Text = this.clearData.CustomPay2Money.ToString("0.00");
            }
            // Identity and time fields are filled in both branches because their Names do not
            // contain "Money".
            this.EUserCode.Text = this.clearData.Usercode.ToString();
            this.EFullName.Text = this.clearData.Employee;
            this.StartTime.Text =this.clearData.StartTime;
            this.EndTime.Text =this.clearData.EndTime;
            this.PosUserCode.Text =this.clearData.PosNumber;
            this.PosName.Text =this.clearData.PosFullName;
            // Only an IsClear value of exactly 1 shows the check mark; any other value shows the
            // other symbol. The label is hidden by the layout.
            this.lblIsClear.Text = this.clearData.IsClear == 1 ? "√" : "乂";
        }

        /// <summary>
        /// Takes the same path as the P key, so in scan mode this button commits the handover.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            HotKeyPrint();
        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Same as pressing Esc.
        /// </summary>
        private void buttonPos1_Click(object sender, EventArgs e)
        {
            HotKeyEsc();
        }
    }
}
