namespace Calmebex.PosUI
{
    partial class VipCentToMoney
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VipCentToMoney));
            this.txb_ChangeCent = new ZalneVio.Controls.TextBoxPos();
            this.labelPos15 = new ZalneVio.Controls.LabelPos();
            this.txb_billCode = new ZalneVio.Controls.TextBoxPos();
            this.labelPos18 = new ZalneVio.Controls.LabelPos();
            this.labelPos14 = new ZalneVio.Controls.LabelPos();
            this.txb_Bname = new ZalneVio.Controls.TextBoxPos();
            this.labelPos17 = new ZalneVio.Controls.LabelPos();
            this.lb_massge = new ZalneVio.Controls.LabelPos();
            this.btnCancel = new ZalneVio.Controls.ButtonPos();
            this.btnOk = new ZalneVio.Controls.ButtonPos();
            this.txb_BeforeYeCent = new ZalneVio.Controls.TextBoxPos();
            this.txb_ChangeMoney = new ZalneVio.Controls.TextBoxPos();
            this.txb_VipCardCode = new ZalneVio.Controls.TextBoxPos();
            this.txb_AfterCzMoney = new ZalneVio.Controls.TextBoxPos();
            this.txb_AfterYeCent = new ZalneVio.Controls.TextBoxPos();
            this.txb_BeforeCzMoney = new ZalneVio.Controls.TextBoxPos();
            this.labelPos1 = new ZalneVio.Controls.LabelPos();
            this.labelPos2 = new ZalneVio.Controls.LabelPos();
            this.labelPos3 = new ZalneVio.Controls.LabelPos();
            this.labelPos4 = new ZalneVio.Controls.LabelPos();
            this.labelPos5 = new ZalneVio.Controls.LabelPos();
            this.labelPos6 = new ZalneVio.Controls.LabelPos();
            this.labelPos7 = new ZalneVio.Controls.LabelPos();
            this.labelPos8 = new ZalneVio.Controls.LabelPos();
            this.txb_comment = new ZalneVio.Controls.TextBoxPos();
            this.lb_vipCardId = new ZalneVio.Controls.LabelPos();
            this.dtp_billDate = new ZalneVio.Controls.DateTimePickerPos();
            this.SuspendLayout();
            // 
            // txb_ChangeCent
            // 
            this.txb_ChangeCent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_ChangeCent.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_ChangeCent.Location = new System.Drawing.Point(135, 166);
            this.txb_ChangeCent.MaxLength = 9;
            this.txb_ChangeCent.Name = "txb_ChangeCent";
            this.txb_ChangeCent.Size = new System.Drawing.Size(201, 23);
            this.txb_ChangeCent.TabIndex = 3;
            this.txb_ChangeCent.WaterMarkText = null;
            this.txb_ChangeCent.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txb_ChangeCent.Leave += new System.EventHandler(this.txb_ChangeCent_Leave);
            // 
            // labelPos15
            // 
            this.labelPos15.AutoSize = true;
            this.labelPos15.BackColor = System.Drawing.Color.Transparent;
            this.labelPos15.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos15.Location = new System.Drawing.Point(34, 168);
            this.labelPos15.Name = "labelPos15";
            this.labelPos15.Size = new System.Drawing.Size(105, 14);
            this.labelPos15.TabIndex = 82;
            this.labelPos15.Text = "本次兑换积分：";
            // 
            // txb_billCode
            // 
            this.txb_billCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_billCode.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_billCode.Location = new System.Drawing.Point(467, 54);
            this.txb_billCode.Name = "txb_billCode";
            this.txb_billCode.ReadOnly = true;
            this.txb_billCode.Size = new System.Drawing.Size(201, 23);
            this.txb_billCode.TabIndex = 111;
            this.txb_billCode.TabStop = false;
            this.txb_billCode.WaterMarkText = null;
            this.txb_billCode.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos18
            // 
            this.labelPos18.AutoSize = true;
            this.labelPos18.BackColor = System.Drawing.Color.Transparent;
            this.labelPos18.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos18.Location = new System.Drawing.Point(408, 92);
            this.labelPos18.Name = "labelPos18";
            this.labelPos18.Size = new System.Drawing.Size(63, 14);
            this.labelPos18.TabIndex = 79;
            this.labelPos18.Text = "持卡人：";
            // 
            // labelPos14
            // 
            this.labelPos14.AutoSize = true;
            this.labelPos14.BackColor = System.Drawing.Color.Transparent;
            this.labelPos14.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos14.Location = new System.Drawing.Point(286, 13);
            this.labelPos14.Name = "labelPos14";
            this.labelPos14.Size = new System.Drawing.Size(117, 28);
            this.labelPos14.TabIndex = 96;
            this.labelPos14.Text = "积分转储值";
            // 
            // txb_Bname
            // 
            this.txb_Bname.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_Bname.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_Bname.Location = new System.Drawing.Point(467, 90);
            this.txb_Bname.Name = "txb_Bname";
            this.txb_Bname.ReadOnly = true;
            this.txb_Bname.Size = new System.Drawing.Size(201, 23);
            this.txb_Bname.TabIndex = 211;
            this.txb_Bname.TabStop = false;
            this.txb_Bname.WaterMarkText = null;
            this.txb_Bname.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos17
            // 
            this.labelPos17.AutoSize = true;
            this.labelPos17.BackColor = System.Drawing.Color.Transparent;
            this.labelPos17.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos17.Location = new System.Drawing.Point(422, 59);
            this.labelPos17.Name = "labelPos17";
            this.labelPos17.Size = new System.Drawing.Size(49, 14);
            this.labelPos17.TabIndex = 98;
            this.labelPos17.Text = "单号：";
            // 
            // lb_massge
            // 
            this.lb_massge.AutoSize = true;
            this.lb_massge.BackColor = System.Drawing.Color.Transparent;
            this.lb_massge.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_massge.ForeColor = System.Drawing.Color.Red;
            this.lb_massge.Location = new System.Drawing.Point(206, 305);
            this.lb_massge.Name = "lb_massge";
            this.lb_massge.Size = new System.Drawing.Size(98, 14);
            this.lb_massge.TabIndex = 99;
            this.lb_massge.Text = "兑换中.......";
            this.lb_massge.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.AutoBackGroungIamge = true;
            this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnCancel.Location = new System.Drawing.Point(370, 330);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(132, 30);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "取消(ESC)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.AutoBackGroungIamge = true;
            this.btnOk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOk.BackgroundImage")));
            this.btnOk.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnOk.FlatAppearance.BorderSize = 0;
            this.btnOk.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnOk.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOk.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnOk.Location = new System.Drawing.Point(204, 330);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(132, 30);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "确定(Enter)";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // txb_BeforeYeCent
            // 
            this.txb_BeforeYeCent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_BeforeYeCent.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_BeforeYeCent.Location = new System.Drawing.Point(135, 129);
            this.txb_BeforeYeCent.Name = "txb_BeforeYeCent";
            this.txb_BeforeYeCent.ReadOnly = true;
            this.txb_BeforeYeCent.Size = new System.Drawing.Size(201, 23);
            this.txb_BeforeYeCent.TabIndex = 101;
            this.txb_BeforeYeCent.TabStop = false;
            this.txb_BeforeYeCent.WaterMarkText = null;
            this.txb_BeforeYeCent.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // txb_ChangeMoney
            // 
            this.txb_ChangeMoney.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_ChangeMoney.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_ChangeMoney.Location = new System.Drawing.Point(467, 166);
            this.txb_ChangeMoney.Name = "txb_ChangeMoney";
            this.txb_ChangeMoney.ReadOnly = true;
            this.txb_ChangeMoney.Size = new System.Drawing.Size(201, 23);
            this.txb_ChangeMoney.TabIndex = 102;
            this.txb_ChangeMoney.TabStop = false;
            this.txb_ChangeMoney.WaterMarkText = null;
            this.txb_ChangeMoney.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // txb_VipCardCode
            // 
            this.txb_VipCardCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_VipCardCode.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_VipCardCode.Location = new System.Drawing.Point(135, 90);
            this.txb_VipCardCode.Name = "txb_VipCardCode";
            this.txb_VipCardCode.Size = new System.Drawing.Size(201, 23);
            this.txb_VipCardCode.TabIndex = 2;
            this.txb_VipCardCode.WaterMarkText = null;
            this.txb_VipCardCode.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txb_VipCardCode.Leave += new System.EventHandler(this.txb_VipCardCode_Leave);
            // 
            // txb_AfterCzMoney
            // 
            this.txb_AfterCzMoney.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_AfterCzMoney.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_AfterCzMoney.Location = new System.Drawing.Point(467, 207);
            this.txb_AfterCzMoney.Name = "txb_AfterCzMoney";
            this.txb_AfterCzMoney.ReadOnly = true;
            this.txb_AfterCzMoney.Size = new System.Drawing.Size(201, 23);
            this.txb_AfterCzMoney.TabIndex = 104;
            this.txb_AfterCzMoney.TabStop = false;
            this.txb_AfterCzMoney.WaterMarkText = null;
            this.txb_AfterCzMoney.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // txb_AfterYeCent
            // 
            this.txb_AfterYeCent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_AfterYeCent.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_AfterYeCent.Location = new System.Drawing.Point(135, 207);
            this.txb_AfterYeCent.Name = "txb_AfterYeCent";
            this.txb_AfterYeCent.ReadOnly = true;
            this.txb_AfterYeCent.Size = new System.Drawing.Size(201, 23);
            this.txb_AfterYeCent.TabIndex = 105;
            this.txb_AfterYeCent.TabStop = false;
            this.txb_AfterYeCent.WaterMarkText = null;
            this.txb_AfterYeCent.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // txb_BeforeCzMoney
            // 
            this.txb_BeforeCzMoney.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_BeforeCzMoney.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_BeforeCzMoney.Location = new System.Drawing.Point(467, 129);
            this.txb_BeforeCzMoney.Name = "txb_BeforeCzMoney";
            this.txb_BeforeCzMoney.ReadOnly = true;
            this.txb_BeforeCzMoney.Size = new System.Drawing.Size(201, 23);
            this.txb_BeforeCzMoney.TabIndex = 103;
            this.txb_BeforeCzMoney.TabStop = false;
            this.txb_BeforeCzMoney.WaterMarkText = null;
            this.txb_BeforeCzMoney.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.BackColor = System.Drawing.Color.Transparent;
            this.labelPos1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos1.Location = new System.Drawing.Point(90, 92);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(49, 14);
            this.labelPos1.TabIndex = 108;
            this.labelPos1.Text = "卡号：";
            // 
            // labelPos2
            // 
            this.labelPos2.AutoSize = true;
            this.labelPos2.BackColor = System.Drawing.Color.Transparent;
            this.labelPos2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos2.Location = new System.Drawing.Point(366, 168);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Size = new System.Drawing.Size(105, 14);
            this.labelPos2.TabIndex = 107;
            this.labelPos2.Text = "本次兑换储值：";
            // 
            // labelPos3
            // 
            this.labelPos3.AutoSize = true;
            this.labelPos3.BackColor = System.Drawing.Color.Transparent;
            this.labelPos3.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos3.Location = new System.Drawing.Point(62, 131);
            this.labelPos3.Name = "labelPos3";
            this.labelPos3.Size = new System.Drawing.Size(77, 14);
            this.labelPos3.TabIndex = 106;
            this.labelPos3.Text = "积分余额：";
            // 
            // labelPos4
            // 
            this.labelPos4.AutoSize = true;
            this.labelPos4.BackColor = System.Drawing.Color.Transparent;
            this.labelPos4.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos4.Location = new System.Drawing.Point(366, 131);
            this.labelPos4.Name = "labelPos4";
            this.labelPos4.Size = new System.Drawing.Size(105, 14);
            this.labelPos4.TabIndex = 111;
            this.labelPos4.Text = "此前储值余额：";
            // 
            // labelPos5
            // 
            this.labelPos5.AutoSize = true;
            this.labelPos5.BackColor = System.Drawing.Color.Transparent;
            this.labelPos5.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos5.Location = new System.Drawing.Point(20, 209);
            this.labelPos5.Name = "labelPos5";
            this.labelPos5.Size = new System.Drawing.Size(119, 14);
            this.labelPos5.TabIndex = 110;
            this.labelPos5.Text = "兑换后积分余额：";
            // 
            // labelPos6
            // 
            this.labelPos6.AutoSize = true;
            this.labelPos6.BackColor = System.Drawing.Color.Transparent;
            this.labelPos6.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos6.Location = new System.Drawing.Point(352, 209);
            this.labelPos6.Name = "labelPos6";
            this.labelPos6.Size = new System.Drawing.Size(119, 14);
            this.labelPos6.TabIndex = 109;
            this.labelPos6.Text = "兑换后储值余额：";
            // 
            // labelPos7
            // 
            this.labelPos7.AutoSize = true;
            this.labelPos7.BackColor = System.Drawing.Color.Transparent;
            this.labelPos7.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos7.Location = new System.Drawing.Point(65, 59);
            this.labelPos7.Name = "labelPos7";
            this.labelPos7.Size = new System.Drawing.Size(77, 14);
            this.labelPos7.TabIndex = 112;
            this.labelPos7.Text = "单据日期：";
            // 
            // labelPos8
            // 
            this.labelPos8.AutoSize = true;
            this.labelPos8.BackColor = System.Drawing.Color.Transparent;
            this.labelPos8.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos8.Location = new System.Drawing.Point(89, 249);
            this.labelPos8.Name = "labelPos8";
            this.labelPos8.Size = new System.Drawing.Size(49, 14);
            this.labelPos8.TabIndex = 115;
            this.labelPos8.Text = "摘要：";
            // 
            // txb_comment
            // 
            this.txb_comment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_comment.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_comment.Location = new System.Drawing.Point(135, 247);
            this.txb_comment.Multiline = true;
            this.txb_comment.Name = "txb_comment";
            this.txb_comment.Size = new System.Drawing.Size(533, 45);
            this.txb_comment.TabIndex = 4;
            this.txb_comment.WaterMarkText = null;
            this.txb_comment.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // lb_vipCardId
            // 
            this.lb_vipCardId.AutoSize = true;
            this.lb_vipCardId.BackColor = System.Drawing.Color.Transparent;
            this.lb_vipCardId.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_vipCardId.Location = new System.Drawing.Point(6, 108);
            this.lb_vipCardId.Name = "lb_vipCardId";
            this.lb_vipCardId.Size = new System.Drawing.Size(77, 14);
            this.lb_vipCardId.TabIndex = 117;
            this.lb_vipCardId.Text = "会员卡id值";
            this.lb_vipCardId.Visible = false;
            // 
            // dtp_billDate
            // 
            this.dtp_billDate.CustomFormat = "yyyy-MM-dd";
            this.dtp_billDate.Enabled = false;
            this.dtp_billDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp_billDate.Location = new System.Drawing.Point(136, 54);
            this.dtp_billDate.Name = "dtp_billDate";
            this.dtp_billDate.Size = new System.Drawing.Size(200, 21);
            this.dtp_billDate.TabIndex = 118;
            this.dtp_billDate.TabStop = false;
            // 
            // VipCentToMoney
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(696, 386);
            this.ControlBox = false;
            this.Controls.Add(this.dtp_billDate);
            this.Controls.Add(this.lb_vipCardId);
            this.Controls.Add(this.txb_comment);
            this.Controls.Add(this.labelPos8);
            this.Controls.Add(this.txb_AfterCzMoney);
            this.Controls.Add(this.txb_AfterYeCent);
            this.Controls.Add(this.txb_BeforeCzMoney);
            this.Controls.Add(this.txb_BeforeYeCent);
            this.Controls.Add(this.txb_ChangeMoney);
            this.Controls.Add(this.txb_VipCardCode);
            this.Controls.Add(this.lb_massge);
            this.Controls.Add(this.txb_Bname);
            this.Controls.Add(this.labelPos14);
            this.Controls.Add(this.txb_ChangeCent);
            this.Controls.Add(this.txb_billCode);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.labelPos7);
            this.Controls.Add(this.labelPos5);
            this.Controls.Add(this.labelPos1);
            this.Controls.Add(this.labelPos3);
            this.Controls.Add(this.labelPos15);
            this.Controls.Add(this.labelPos4);
            this.Controls.Add(this.labelPos6);
            this.Controls.Add(this.labelPos2);
            this.Controls.Add(this.labelPos17);
            this.Controls.Add(this.labelPos18);
            this.KeyPreview = true;
            this.Name = "VipCentToMoney";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.VipCentToMoney_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.VipCentToMoney_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZalneVio.Controls.ButtonPos btnCancel;
        private ZalneVio.Controls.ButtonPos btnOk;
        internal ZalneVio.Controls.TextBoxPos txb_ChangeCent;
        private ZalneVio.Controls.LabelPos labelPos15;
        internal ZalneVio.Controls.TextBoxPos txb_billCode;
        private ZalneVio.Controls.LabelPos labelPos18;
        private ZalneVio.Controls.LabelPos labelPos14;
        internal ZalneVio.Controls.TextBoxPos txb_Bname;
        private ZalneVio.Controls.LabelPos labelPos17;
        private ZalneVio.Controls.LabelPos lb_massge;
        internal ZalneVio.Controls.TextBoxPos txb_BeforeYeCent;
        internal ZalneVio.Controls.TextBoxPos txb_ChangeMoney;
        internal ZalneVio.Controls.TextBoxPos txb_VipCardCode;
        internal ZalneVio.Controls.TextBoxPos txb_AfterCzMoney;
        internal ZalneVio.Controls.TextBoxPos txb_AfterYeCent;
        internal ZalneVio.Controls.TextBoxPos txb_BeforeCzMoney;
        private ZalneVio.Controls.LabelPos labelPos1;
        private ZalneVio.Controls.LabelPos labelPos2;
        private ZalneVio.Controls.LabelPos labelPos3;
        private ZalneVio.Controls.LabelPos labelPos4;
        private ZalneVio.Controls.LabelPos labelPos5;
        private ZalneVio.Controls.LabelPos labelPos6;
        private ZalneVio.Controls.LabelPos labelPos7;
        private ZalneVio.Controls.LabelPos labelPos8;
        internal ZalneVio.Controls.TextBoxPos txb_comment;
        private ZalneVio.Controls.LabelPos lb_vipCardId;
        private ZalneVio.Controls.DateTimePickerPos dtp_billDate;
    }
}
