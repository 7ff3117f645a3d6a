namespace Calmebex.PosUI
{
    partial class VipManageForm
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VipManageForm));
            this.cmb_discounttype = new ZalneVio.Controls.ComboBoxPos();
            this.dtp_bbirthday = new ZalneVio.Controls.DateTimePickerPos();
            this.txb_vipcardtypeid = new System.Windows.Forms.TextBox();
            this.dtp_createdate = new ZalneVio.Controls.DateTimePickerPos();
            this.dtp_enddate = new ZalneVio.Controls.DateTimePickerPos();
            this.txb_comment = new ZalneVio.Controls.TextBoxPos();
            this.labelPos17 = new ZalneVio.Controls.LabelPos();
            this.labelPos15 = new ZalneVio.Controls.LabelPos();
            this.labelPos8 = new ZalneVio.Controls.LabelPos();
            this.txb_bname = new ZalneVio.Controls.TextBoxPos();
            this.labelPos12 = new ZalneVio.Controls.LabelPos();
            this.labelPos13 = new ZalneVio.Controls.LabelPos();
            this.labelPos2 = new ZalneVio.Controls.LabelPos();
            this.labelPos3 = new ZalneVio.Controls.LabelPos();
            this.txb_btel = new ZalneVio.Controls.TextBoxPos();
            this.labelPos5 = new ZalneVio.Controls.LabelPos();
            this.txb_btypeid = new ZalneVio.Controls.TextBoxPos();
            this.labelPos6 = new ZalneVio.Controls.LabelPos();
            this.labelPos7 = new ZalneVio.Controls.LabelPos();
            this.lblBankCardNo = new ZalneVio.Controls.LabelPos();
            this.txb_vipcardcode = new ZalneVio.Controls.TextBoxPos();
            this.lblCash = new ZalneVio.Controls.LabelPos();
            this.labelPos14 = new ZalneVio.Controls.LabelPos();
            this.lableLine1 = new ZalneVio.Controls.LableLine();
            this.lableLine2 = new ZalneVio.Controls.LableLine();
            this.labelPos19 = new ZalneVio.Controls.LabelPos();
            this.panel_jf = new ZalneVio.Controls.PanelPos();
            this.rdo_jfno = new ZalneVio.Controls.RadioButtonPos();
            this.rdo_jfyes = new ZalneVio.Controls.RadioButtonPos();
            this.labelPos16 = new ZalneVio.Controls.LabelPos();
            this.panel_cz = new ZalneVio.Controls.PanelPos();
            this.labelPos18 = new ZalneVio.Controls.LabelPos();
            this.rdo_czno = new ZalneVio.Controls.RadioButtonPos();
            this.rdo_czyes = new ZalneVio.Controls.RadioButtonPos();
            this.txb_inputvipcardcode = new ZalneVio.Controls.TextBoxPos();
            this.lbl_delete = new ZalneVio.Controls.LabelPos();
            this.lbl_endcent = new ZalneVio.Controls.LabelPos();
            this.lbl_czmoney = new ZalneVio.Controls.LabelPos();
            this.panel_sex = new ZalneVio.Controls.PanelPos();
            this.rdo_female = new ZalneVio.Controls.RadioButtonPos();
            this.rdo_male = new ZalneVio.Controls.RadioButtonPos();
            this.labelPos1 = new ZalneVio.Controls.LabelPos();
            this.buttonPos6 = new ZalneVio.Controls.ButtonPos();
            this.buttonPos4 = new ZalneVio.Controls.ButtonPos();
            this.buttonPos3 = new ZalneVio.Controls.ButtonPos();
            this.buttonPos2 = new ZalneVio.Controls.ButtonPos();
            this.buttonPos1 = new ZalneVio.Controls.ButtonPos();
            this.btnCancel = new ZalneVio.Controls.ButtonPos();
            this.btnOk = new ZalneVio.Controls.ButtonPos();
            this.lbl_begincent = new ZalneVio.Controls.LabelPos();
            this.panelStore = new ZalneVio.Controls.PanelPos();
            this.txtApplicableStoreId = new System.Windows.Forms.TextBox();
            this.rdoApplicableStore_Part = new ZalneVio.Controls.RadioButtonPos();
            this.rdoApplicableStore_All = new ZalneVio.Controls.RadioButtonPos();
            this.labelPos9 = new ZalneVio.Controls.LabelPos();
            this.pwd = new ZalneVio.Controls.TextBoxPos();
            this.labelPos4 = new ZalneVio.Controls.LabelPos();
            this.pwdconfirm = new ZalneVio.Controls.TextBoxPos();
            this.labelPos10 = new ZalneVio.Controls.LabelPos();
            this.panelPos1 = new ZalneVio.Controls.PanelPos();
            this.labelPos20 = new ZalneVio.Controls.LabelPos();
            this.txbBeginMoney = new System.Windows.Forms.TextBox();
            this.txbBeginCent = new System.Windows.Forms.TextBox();
            this.labelPos11 = new ZalneVio.Controls.LabelPos();
            this.buttonPos5 = new ZalneVio.Controls.ButtonPos();
            this.panel_jf.SuspendLayout();
            this.panel_cz.SuspendLayout();
            this.panel_sex.SuspendLayout();
            this.panelStore.SuspendLayout();
            this.panelPos1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmb_discounttype
            // 
            this.cmb_discounttype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_discounttype.Enabled = false;
            this.cmb_discounttype.FormattingEnabled = true;
            this.cmb_discounttype.Location = new System.Drawing.Point(414, 147);
            this.cmb_discounttype.Name = "cmb_discounttype";
            this.cmb_discounttype.Size = new System.Drawing.Size(234, 20);
            this.cmb_discounttype.TabIndex = 90;
            // 
            // dtp_bbirthday
            // 
            this.dtp_bbirthday.CustomFormat = "yyyy-MM-dd";
            this.dtp_bbirthday.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp_bbirthday.Location = new System.Drawing.Point(414, 219);
            this.dtp_bbirthday.Name = "dtp_bbirthday";
            this.dtp_bbirthday.Size = new System.Drawing.Size(234, 21);
            this.dtp_bbirthday.TabIndex = 55;
            // 
            // txb_vipcardtypeid
            // 
            this.txb_vipcardtypeid.BackColor = System.Drawing.Color.White;
            this.txb_vipcardtypeid.Location = new System.Drawing.Point(414, 111);
            this.txb_vipcardtypeid.Name = "txb_vipcardtypeid";
            this.txb_vipcardtypeid.ReadOnly = true;
            this.txb_vipcardtypeid.Size = new System.Drawing.Size(234, 21);
            this.txb_vipcardtypeid.TabIndex = 49;
            this.txb_vipcardtypeid.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.txb_vipcardtypeid_MouseDoubleClick);
            // 
            // dtp_createdate
            // 
            this.dtp_createdate.CustomFormat = "yyyy-MM-dd";
            this.dtp_createdate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp_createdate.Location = new System.Drawing.Point(104, 250);
            this.dtp_createdate.Name = "dtp_createdate";
            this.dtp_createdate.Size = new System.Drawing.Size(220, 21);
            this.dtp_createdate.TabIndex = 71;
            this.dtp_createdate.Value = new System.DateTime(2015, 12, 4, 0, 0, 0, 0);
            // 
            // dtp_enddate
            // 
            this.dtp_enddate.CustomFormat = "yyyy-MM-dd";
            this.dtp_enddate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp_enddate.Location = new System.Drawing.Point(414, 249);
            this.dtp_enddate.Name = "dtp_enddate";
            this.dtp_enddate.Size = new System.Drawing.Size(234, 21);
            this.dtp_enddate.TabIndex = 72;
            this.dtp_enddate.Value = new System.DateTime(2015, 12, 4, 0, 0, 0, 0);
            // 
            // txb_comment
            // 
            this.txb_comment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_comment.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_comment.Location = new System.Drawing.Point(99, 426);
            this.txb_comment.MaxLength = 256;
            this.txb_comment.Name = "txb_comment";
            this.txb_comment.Size = new System.Drawing.Size(548, 23);
            this.txb_comment.TabIndex = 80;
            this.txb_comment.WaterMarkText = null;
            this.txb_comment.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos17
            // 
            this.labelPos17.AutoSize = true;
            this.labelPos17.BackColor = System.Drawing.Color.Transparent;
            this.labelPos17.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos17.Location = new System.Drawing.Point(20, 430);
            this.labelPos17.Name = "labelPos17";
            this.labelPos17.Size = new System.Drawing.Size(77, 14);
            this.labelPos17.TabIndex = 89;
            this.labelPos17.Text = "备    注：";
            // 
            // labelPos15
            // 
            this.labelPos15.AutoSize = true;
            this.labelPos15.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos15.Location = new System.Drawing.Point(285, 464);
            this.labelPos15.Name = "labelPos15";
            this.labelPos15.Size = new System.Drawing.Size(77, 14);
            this.labelPos15.TabIndex = 88;
            this.labelPos15.Text = "积分余额：";
            // 
            // labelPos8
            // 
            this.labelPos8.AutoSize = true;
            this.labelPos8.BackColor = System.Drawing.Color.Transparent;
            this.labelPos8.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos8.Location = new System.Drawing.Point(334, 253);
            this.labelPos8.Name = "labelPos8";
            this.labelPos8.Size = new System.Drawing.Size(77, 14);
            this.labelPos8.TabIndex = 86;
            this.labelPos8.Text = "有效日期：";
            // 
            // txb_bname
            // 
            this.txb_bname.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_bname.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_bname.Location = new System.Drawing.Point(104, 182);
            this.txb_bname.MaxLength = 66;
            this.txb_bname.Name = "txb_bname";
            this.txb_bname.Size = new System.Drawing.Size(220, 23);
            this.txb_bname.TabIndex = 54;
            this.txb_bname.WaterMarkText = null;
            this.txb_bname.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos12
            // 
            this.labelPos12.AutoSize = true;
            this.labelPos12.BackColor = System.Drawing.Color.Transparent;
            this.labelPos12.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos12.Location = new System.Drawing.Point(335, 150);
            this.labelPos12.Name = "labelPos12";
            this.labelPos12.Size = new System.Drawing.Size(77, 14);
            this.labelPos12.TabIndex = 81;
            this.labelPos12.Text = "商品折扣：";
            // 
            // labelPos13
            // 
            this.labelPos13.AutoSize = true;
            this.labelPos13.BackColor = System.Drawing.Color.Transparent;
            this.labelPos13.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos13.Location = new System.Drawing.Point(25, 186);
            this.labelPos13.Name = "labelPos13";
            this.labelPos13.Size = new System.Drawing.Size(77, 14);
            this.labelPos13.TabIndex = 82;
            this.labelPos13.Text = "持 卡 人：";
            // 
            // labelPos2
            // 
            this.labelPos2.AutoSize = true;
            this.labelPos2.BackColor = System.Drawing.Color.Transparent;
            this.labelPos2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos2.Location = new System.Drawing.Point(25, 253);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Size = new System.Drawing.Size(77, 14);
            this.labelPos2.TabIndex = 80;
            this.labelPos2.Text = "发卡日期：";
            // 
            // labelPos3
            // 
            this.labelPos3.AutoSize = true;
            this.labelPos3.BackColor = System.Drawing.Color.Transparent;
            this.labelPos3.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos3.Location = new System.Drawing.Point(524, 463);
            this.labelPos3.Name = "labelPos3";
            this.labelPos3.Size = new System.Drawing.Size(77, 14);
            this.labelPos3.TabIndex = 79;
            this.labelPos3.Text = "状    态：";
            // 
            // txb_btel
            // 
            this.txb_btel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_btel.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_btel.Location = new System.Drawing.Point(104, 217);
            this.txb_btel.MaxLength = 50;
            this.txb_btel.Name = "txb_btel";
            this.txb_btel.Size = new System.Drawing.Size(220, 23);
            this.txb_btel.TabIndex = 57;
            this.txb_btel.WaterMarkText = null;
            this.txb_btel.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos5
            // 
            this.labelPos5.AutoSize = true;
            this.labelPos5.BackColor = System.Drawing.Color.Transparent;
            this.labelPos5.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos5.Location = new System.Drawing.Point(25, 221);
            this.labelPos5.Name = "labelPos5";
            this.labelPos5.Size = new System.Drawing.Size(77, 14);
            this.labelPos5.TabIndex = 74;
            this.labelPos5.Text = "手    机：";
            // 
            // txb_btypeid
            // 
            this.txb_btypeid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_btypeid.Enabled = false;
            this.txb_btypeid.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_btypeid.Location = new System.Drawing.Point(104, 148);
            this.txb_btypeid.Name = "txb_btypeid";
            this.txb_btypeid.ReadOnly = true;
            this.txb_btypeid.Size = new System.Drawing.Size(220, 23);
            this.txb_btypeid.TabIndex = 52;
            this.txb_btypeid.WaterMarkText = null;
            this.txb_btypeid.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos6
            // 
            this.labelPos6.AutoSize = true;
            this.labelPos6.BackColor = System.Drawing.Color.Transparent;
            this.labelPos6.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos6.Location = new System.Drawing.Point(334, 114);
            this.labelPos6.Name = "labelPos6";
            this.labelPos6.Size = new System.Drawing.Size(77, 14);
            this.labelPos6.TabIndex = 69;
            this.labelPos6.Text = "卡 类 型：";
            // 
            // labelPos7
            // 
            this.labelPos7.AutoSize = true;
            this.labelPos7.BackColor = System.Drawing.Color.Transparent;
            this.labelPos7.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos7.Location = new System.Drawing.Point(25, 152);
            this.labelPos7.Name = "labelPos7";
            this.labelPos7.Size = new System.Drawing.Size(77, 14);
            this.labelPos7.TabIndex = 70;
            this.labelPos7.Text = "结算单位：";
            // 
            // lblBankCardNo
            // 
            this.lblBankCardNo.AutoSize = true;
            this.lblBankCardNo.BackColor = System.Drawing.Color.Transparent;
            this.lblBankCardNo.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBankCardNo.Location = new System.Drawing.Point(335, 223);
            this.lblBankCardNo.Name = "lblBankCardNo";
            this.lblBankCardNo.Size = new System.Drawing.Size(77, 14);
            this.lblBankCardNo.TabIndex = 56;
            this.lblBankCardNo.Text = "生    日：";
            // 
            // txb_vipcardcode
            // 
            this.txb_vipcardcode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_vipcardcode.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_vipcardcode.Location = new System.Drawing.Point(104, 111);
            this.txb_vipcardcode.MaxLength = 50;
            this.txb_vipcardcode.Name = "txb_vipcardcode";
            this.txb_vipcardcode.Size = new System.Drawing.Size(220, 23);
            this.txb_vipcardcode.TabIndex = 48;
            this.txb_vipcardcode.WaterMarkText = null;
            this.txb_vipcardcode.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // lblCash
            // 
            this.lblCash.AutoSize = true;
            this.lblCash.BackColor = System.Drawing.Color.Transparent;
            this.lblCash.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCash.Location = new System.Drawing.Point(24, 114);
            this.lblCash.Name = "lblCash";
            this.lblCash.Size = new System.Drawing.Size(77, 14);
            this.lblCash.TabIndex = 51;
            this.lblCash.Text = "会员卡号：";
            // 
            // labelPos14
            // 
            this.labelPos14.AutoSize = true;
            this.labelPos14.BackColor = System.Drawing.Color.Transparent;
            this.labelPos14.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos14.Location = new System.Drawing.Point(271, 26);
            this.labelPos14.Name = "labelPos14";
            this.labelPos14.Size = new System.Drawing.Size(96, 28);
            this.labelPos14.TabIndex = 95;
            this.labelPos14.Text = "会员管理";
            // 
            // lableLine1
            // 
            this.lableLine1.AutoSize = true;
            this.lableLine1.BackColor = System.Drawing.Color.Transparent;
            this.lableLine1.Location = new System.Drawing.Point(13, 449);
            this.lableLine1.Name = "lableLine1";
            this.lableLine1.Size = new System.Drawing.Size(629, 12);
            this.lableLine1.TabIndex = 101;
            this.lableLine1.Text = "                                                                                                        ";
            // 
            // lableLine2
            // 
            this.lableLine2.AutoSize = true;
            this.lableLine2.BackColor = System.Drawing.Color.Transparent;
            this.lableLine2.Location = new System.Drawing.Point(11, 493);
            this.lableLine2.Name = "lableLine2";
            this.lableLine2.Size = new System.Drawing.Size(629, 12);
            this.lableLine2.TabIndex = 102;
            this.lableLine2.Text = "                                                                                                        ";
            // 
            // labelPos19
            // 
            this.labelPos19.AutoSize = true;
            this.labelPos19.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos19.Location = new System.Drawing.Point(20, 463);
            this.labelPos19.Name = "labelPos19";
            this.labelPos19.Size = new System.Drawing.Size(77, 14);
            this.labelPos19.TabIndex = 104;
            this.labelPos19.Text = "储值金额：";
            // 
            // panel_jf
            // 
            this.panel_jf.BackColor = System.Drawing.Color.Transparent;
            this.panel_jf.Controls.Add(this.rdo_jfno);
            this.panel_jf.Controls.Add(this.rdo_jfyes);
            this.panel_jf.Controls.Add(this.labelPos16);
            this.panel_jf.Location = new System.Drawing.Point(324, 273);
            this.panel_jf.Name = "panel_jf";
            this.panel_jf.Size = new System.Drawing.Size(323, 37);
            this.panel_jf.TabIndex = 108;
            // 
            // rdo_jfno
            // 
            this.rdo_jfno.AutoSize = true;
            this.rdo_jfno.Location = new System.Drawing.Point(173, 12);
            this.rdo_jfno.Name = "rdo_jfno";
            this.rdo_jfno.Size = new System.Drawing.Size(35, 16);
            this.rdo_jfno.TabIndex = 76;
            this.rdo_jfno.TabStop = true;
            this.rdo_jfno.Text = "否";
            this.rdo_jfno.UseVisualStyleBackColor = true;
            // 
            // rdo_jfyes
            // 
            this.rdo_jfyes.AutoSize = true;
            this.rdo_jfyes.Location = new System.Drawing.Point(93, 12);
            this.rdo_jfyes.Name = "rdo_jfyes";
            this.rdo_jfyes.Size = new System.Drawing.Size(35, 16);
            this.rdo_jfyes.TabIndex = 75;
            this.rdo_jfyes.TabStop = true;
            this.rdo_jfyes.Text = "是";
            this.rdo_jfyes.UseVisualStyleBackColor = true;
            // 
            // labelPos16
            // 
            this.labelPos16.AutoSize = true;
            this.labelPos16.BackColor = System.Drawing.Color.Transparent;
            this.labelPos16.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos16.Location = new System.Drawing.Point(10, 12);
            this.labelPos16.Name = "labelPos16";
            this.labelPos16.Size = new System.Drawing.Size(77, 14);
            this.labelPos16.TabIndex = 108;
            this.labelPos16.Text = "参与积分：";
            // 
            // panel_cz
            // 
            this.panel_cz.BackColor = System.Drawing.Color.Transparent;
            this.panel_cz.Controls.Add(this.labelPos18);
            this.panel_cz.Controls.Add(this.rdo_czno);
            this.panel_cz.Controls.Add(this.rdo_czyes);
            this.panel_cz.Location = new System.Drawing.Point(17, 273);
            this.panel_cz.Name = "panel_cz";
            this.panel_cz.Size = new System.Drawing.Size(307, 37);
            this.panel_cz.TabIndex = 109;
            // 
            // labelPos18
            // 
            this.labelPos18.AutoSize = true;
            this.labelPos18.BackColor = System.Drawing.Color.Transparent;
            this.labelPos18.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos18.Location = new System.Drawing.Point(7, 11);
            this.labelPos18.Name = "labelPos18";
            this.labelPos18.Size = new System.Drawing.Size(77, 14);
            this.labelPos18.TabIndex = 112;
            this.labelPos18.Text = "会员储值：";
            // 
            // rdo_czno
            // 
            this.rdo_czno.AutoSize = true;
            this.rdo_czno.Location = new System.Drawing.Point(170, 10);
            this.rdo_czno.Name = "rdo_czno";
            this.rdo_czno.Size = new System.Drawing.Size(35, 16);
            this.rdo_czno.TabIndex = 74;
            this.rdo_czno.TabStop = true;
            this.rdo_czno.Text = "否";
            this.rdo_czno.UseVisualStyleBackColor = true;
            // 
            // rdo_czyes
            // 
            this.rdo_czyes.AutoSize = true;
            this.rdo_czyes.Location = new System.Drawing.Point(91, 10);
            this.rdo_czyes.Name = "rdo_czyes";
            this.rdo_czyes.Size = new System.Drawing.Size(35, 16);
            this.rdo_czyes.TabIndex = 73;
            this.rdo_czyes.TabStop = true;
            this.rdo_czyes.Text = "是";
            this.rdo_czyes.UseVisualStyleBackColor = true;
            // 
            // txb_inputvipcardcode
            // 
            this.txb_inputvipcardcode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_inputvipcardcode.Font = new System.Drawing.Font("宋体", 15F);
            this.txb_inputvipcardcode.Location = new System.Drawing.Point(369, 66);
            this.txb_inputvipcardcode.MaxLength = 50;
            this.txb_inputvipcardcode.Name = "txb_inputvipcardcode";
            this.txb_inputvipcardcode.Size = new System.Drawing.Size(221, 30);
            this.txb_inputvipcardcode.TabIndex = 110;
            this.txb_inputvipcardcode.WaterMarkText = null;
            this.txb_inputvipcardcode.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // lbl_delete
            // 
            this.lbl_delete.AutoSize = true;
            this.lbl_delete.BackColor = System.Drawing.Color.Transparent;
            this.lbl_delete.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_delete.Location = new System.Drawing.Point(603, 464);
            this.lbl_delete.Name = "lbl_delete";
            this.lbl_delete.Size = new System.Drawing.Size(35, 14);
            this.lbl_delete.TabIndex = 111;
            this.lbl_delete.Text = "启用";
            // 
            // lbl_endcent
            // 
            this.lbl_endcent.AutoSize = true;
            this.lbl_endcent.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_endcent.Location = new System.Drawing.Point(368, 464);
            this.lbl_endcent.Name = "lbl_endcent";
            this.lbl_endcent.Size = new System.Drawing.Size(14, 14);
            this.lbl_endcent.TabIndex = 112;
            this.lbl_endcent.Text = "0";
            // 
            // lbl_czmoney
            // 
            this.lbl_czmoney.AutoSize = true;
            this.lbl_czmoney.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_czmoney.Location = new System.Drawing.Point(102, 463);
            this.lbl_czmoney.Name = "lbl_czmoney";
            this.lbl_czmoney.Size = new System.Drawing.Size(14, 14);
            this.lbl_czmoney.TabIndex = 113;
            this.lbl_czmoney.Text = "0";
            // 
            // panel_sex
            // 
            this.panel_sex.Controls.Add(this.rdo_female);
            this.panel_sex.Controls.Add(this.rdo_male);
            this.panel_sex.Controls.Add(this.labelPos1);
            this.panel_sex.Location = new System.Drawing.Point(324, 178);
            this.panel_sex.Name = "panel_sex";
            this.panel_sex.Size = new System.Drawing.Size(324, 30);
            this.panel_sex.TabIndex = 114;
            // 
            // rdo_female
            // 
            this.rdo_female.AutoSize = true;
            this.rdo_female.Location = new System.Drawing.Point(173, 7);
            this.rdo_female.Name = "rdo_female";
            this.rdo_female.Size = new System.Drawing.Size(35, 16);
            this.rdo_female.TabIndex = 113;
            this.rdo_female.TabStop = true;
            this.rdo_female.Text = "女";
            this.rdo_female.UseVisualStyleBackColor = true;
            // 
            // rdo_male
            // 
            this.rdo_male.AutoSize = true;
            this.rdo_male.Location = new System.Drawing.Point(93, 7);
            this.rdo_male.Name = "rdo_male";
            this.rdo_male.Size = new System.Drawing.Size(35, 16);
            this.rdo_male.TabIndex = 112;
            this.rdo_male.TabStop = true;
            this.rdo_male.Text = "男";
            this.rdo_male.UseVisualStyleBackColor = true;
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.BackColor = System.Drawing.Color.Transparent;
            this.labelPos1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos1.Location = new System.Drawing.Point(10, 7);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(77, 14);
            this.labelPos1.TabIndex = 111;
            this.labelPos1.Text = "性    别：";
            // 
            // buttonPos6
            // 
            this.buttonPos6.AutoBackGroungIamge = true;
            this.buttonPos6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonPos6.BackgroundImage")));
            this.buttonPos6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonPos6.FlatAppearance.BorderSize = 0;
            this.buttonPos6.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.buttonPos6.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.buttonPos6.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.buttonPos6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPos6.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Bold);
            this.buttonPos6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.buttonPos6.Location = new System.Drawing.Point(590, 66);
            this.buttonPos6.Name = "buttonPos6";
            this.buttonPos6.Size = new System.Drawing.Size(58, 30);
            this.buttonPos6.TabIndex = 98;
            this.buttonPos6.Text = "查找(Enter)";
            this.buttonPos6.UseVisualStyleBackColor = true;
            this.buttonPos6.Click += new System.EventHandler(this.buttonPos6_Click);
            // 
            // buttonPos4
            // 
            this.buttonPos4.AutoBackGroungIamge = true;
            this.buttonPos4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonPos4.BackgroundImage")));
            this.buttonPos4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonPos4.FlatAppearance.BorderSize = 0;
            this.buttonPos4.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.buttonPos4.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.buttonPos4.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.buttonPos4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPos4.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonPos4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.buttonPos4.Location = new System.Drawing.Point(227, 66);
            this.buttonPos4.Name = "buttonPos4";
            this.buttonPos4.Size = new System.Drawing.Size(67, 30);
            this.buttonPos4.TabIndex = 94;
            this.buttonPos4.Text = "改密码(CTRL+P)";
            this.buttonPos4.UseVisualStyleBackColor = true;
            this.buttonPos4.Click += new System.EventHandler(this.buttonPos4_Click);
            // 
            // buttonPos3
            // 
            this.buttonPos3.AutoBackGroungIamge = true;
            this.buttonPos3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonPos3.BackgroundImage")));
            this.buttonPos3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonPos3.FlatAppearance.BorderSize = 0;
            this.buttonPos3.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.buttonPos3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.buttonPos3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.buttonPos3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPos3.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonPos3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.buttonPos3.Location = new System.Drawing.Point(160, 66);
            this.buttonPos3.Name = "buttonPos3";
            this.buttonPos3.Size = new System.Drawing.Size(67, 30);
            this.buttonPos3.TabIndex = 93;
            this.buttonPos3.Text = "充值(CTRL+I)";
            this.buttonPos3.UseVisualStyleBackColor = true;
            this.buttonPos3.Click += new System.EventHandler(this.buttonPos3_Click);
            // 
            // buttonPos2
            // 
            this.buttonPos2.AutoBackGroungIamge = true;
            this.buttonPos2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonPos2.BackgroundImage")));
            this.buttonPos2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonPos2.FlatAppearance.BorderSize = 0;
            this.buttonPos2.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.buttonPos2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.buttonPos2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.buttonPos2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPos2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonPos2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.buttonPos2.Location = new System.Drawing.Point(93, 66);
            this.buttonPos2.Name = "buttonPos2";
            this.buttonPos2.Size = new System.Drawing.Size(67, 30);
            this.buttonPos2.TabIndex = 92;
            this.buttonPos2.Text = "新增(CTRL+N)";
            this.buttonPos2.UseVisualStyleBackColor = true;
            this.buttonPos2.Click += new System.EventHandler(this.buttonPos2_Click);
            // 
            // buttonPos1
            // 
            this.buttonPos1.AutoBackGroungIamge = true;
            this.buttonPos1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonPos1.BackgroundImage")));
            this.buttonPos1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonPos1.FlatAppearance.BorderSize = 0;
            this.buttonPos1.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.buttonPos1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.buttonPos1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.buttonPos1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPos1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonPos1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.buttonPos1.Location = new System.Drawing.Point(26, 66);
            this.buttonPos1.Name = "buttonPos1";
            this.buttonPos1.Size = new System.Drawing.Size(67, 30);
            this.buttonPos1.TabIndex = 91;
            this.buttonPos1.Text = "修改(CTRL+R)";
            this.buttonPos1.UseVisualStyleBackColor = true;
            this.buttonPos1.Click += new System.EventHandler(this.buttonPos1_Click);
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
            this.btnCancel.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnCancel.Location = new System.Drawing.Point(517, 517);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(123, 42);
            this.btnCancel.TabIndex = 24;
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
            this.btnOk.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnOk.Location = new System.Drawing.Point(12, 517);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(122, 42);
            this.btnOk.TabIndex = 23;
            this.btnOk.Text = "确定(Enter)";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lbl_begincent
            // 
            this.lbl_begincent.AutoSize = true;
            this.lbl_begincent.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_begincent.Location = new System.Drawing.Point(433, 464);
            this.lbl_begincent.Name = "lbl_begincent";
            this.lbl_begincent.Size = new System.Drawing.Size(14, 14);
            this.lbl_begincent.TabIndex = 115;
            this.lbl_begincent.Text = "0";
            this.lbl_begincent.Visible = false;
            // 
            // panelStore
            // 
            this.panelStore.BackColor = System.Drawing.Color.Transparent;
            this.panelStore.Controls.Add(this.txtApplicableStoreId);
            this.panelStore.Controls.Add(this.rdoApplicableStore_Part);
            this.panelStore.Controls.Add(this.rdoApplicableStore_All);
            this.panelStore.Controls.Add(this.labelPos9);
            this.panelStore.Location = new System.Drawing.Point(17, 345);
            this.panelStore.Name = "panelStore";
            this.panelStore.Size = new System.Drawing.Size(631, 35);
            this.panelStore.TabIndex = 116;
            // 
            // txtApplicableStoreId
            // 
            this.txtApplicableStoreId.BackColor = System.Drawing.Color.White;
            this.txtApplicableStoreId.Location = new System.Drawing.Point(320, 9);
            this.txtApplicableStoreId.Name = "txtApplicableStoreId";
            this.txtApplicableStoreId.ReadOnly = true;
            this.txtApplicableStoreId.Size = new System.Drawing.Size(301, 21);
            this.txtApplicableStoreId.TabIndex = 79;
            this.txtApplicableStoreId.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.txtApplicableStoreId_MouseDoubleClick);
            // 
            // rdoApplicableStore_Part
            // 
            this.rdoApplicableStore_Part.AutoSize = true;
            this.rdoApplicableStore_Part.Location = new System.Drawing.Point(170, 11);
            this.rdoApplicableStore_Part.Name = "rdoApplicableStore_Part";
            this.rdoApplicableStore_Part.Size = new System.Drawing.Size(47, 16);
            this.rdoApplicableStore_Part.TabIndex = 78;
            this.rdoApplicableStore_Part.TabStop = true;
            this.rdoApplicableStore_Part.Text = "部分";
            this.rdoApplicableStore_Part.UseVisualStyleBackColor = true;
            this.rdoApplicableStore_Part.Click += new System.EventHandler(this.rdoApplicableStore_Part_Click);
            // 
            // rdoApplicableStore_All
            // 
            this.rdoApplicableStore_All.AutoSize = true;
            this.rdoApplicableStore_All.Checked = true;
            this.rdoApplicableStore_All.Location = new System.Drawing.Point(89, 10);
            this.rdoApplicableStore_All.Name = "rdoApplicableStore_All";
            this.rdoApplicableStore_All.Size = new System.Drawing.Size(47, 16);
            this.rdoApplicableStore_All.TabIndex = 77;
            this.rdoApplicableStore_All.TabStop = true;
            this.rdoApplicableStore_All.Text = "全部";
            this.rdoApplicableStore_All.UseVisualStyleBackColor = true;
            this.rdoApplicableStore_All.Click += new System.EventHandler(this.rdoApplicableStore_All_Click);
            // 
            // labelPos9
            // 
            this.labelPos9.AutoSize = true;
            this.labelPos9.BackColor = System.Drawing.Color.Transparent;
            this.labelPos9.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos9.Location = new System.Drawing.Point(6, 10);
            this.labelPos9.Name = "labelPos9";
            this.labelPos9.Size = new System.Drawing.Size(77, 14);
            this.labelPos9.TabIndex = 113;
            this.labelPos9.Text = "适用门店：";
            // 
            // pwd
            // 
            this.pwd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pwd.Enabled = false;
            this.pwd.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pwd.Location = new System.Drawing.Point(97, 386);
            this.pwd.MaxLength = 256;
            this.pwd.Name = "pwd";
            this.pwd.PasswordChar = '*';
            this.pwd.Size = new System.Drawing.Size(227, 23);
            this.pwd.TabIndex = 117;
            this.pwd.WaterMarkText = null;
            this.pwd.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.pwd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pwd_KeyPress);
            // 
            // labelPos4
            // 
            this.labelPos4.AutoSize = true;
            this.labelPos4.BackColor = System.Drawing.Color.Transparent;
            this.labelPos4.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos4.Location = new System.Drawing.Point(20, 390);
            this.labelPos4.Name = "labelPos4";
            this.labelPos4.Size = new System.Drawing.Size(77, 14);
            this.labelPos4.TabIndex = 118;
            this.labelPos4.Text = "密    码：";
            // 
            // pwdconfirm
            // 
            this.pwdconfirm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pwdconfirm.Enabled = false;
            this.pwdconfirm.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pwdconfirm.Location = new System.Drawing.Point(411, 386);
            this.pwdconfirm.MaxLength = 256;
            this.pwdconfirm.Name = "pwdconfirm";
            this.pwdconfirm.PasswordChar = '*';
            this.pwdconfirm.Size = new System.Drawing.Size(236, 23);
            this.pwdconfirm.TabIndex = 119;
            this.pwdconfirm.WaterMarkText = null;
            this.pwdconfirm.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.pwdconfirm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxPos1_KeyPress);
            // 
            // labelPos10
            // 
            this.labelPos10.AutoSize = true;
            this.labelPos10.BackColor = System.Drawing.Color.Transparent;
            this.labelPos10.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos10.Location = new System.Drawing.Point(332, 390);
            this.labelPos10.Name = "labelPos10";
            this.labelPos10.Size = new System.Drawing.Size(77, 14);
            this.labelPos10.TabIndex = 120;
            this.labelPos10.Text = "确认密码：";
            // 
            // panelPos1
            // 
            this.panelPos1.BackColor = System.Drawing.Color.Transparent;
            this.panelPos1.Controls.Add(this.labelPos20);
            this.panelPos1.Controls.Add(this.txbBeginMoney);
            this.panelPos1.Controls.Add(this.txbBeginCent);
            this.panelPos1.Controls.Add(this.labelPos11);
            this.panelPos1.Location = new System.Drawing.Point(17, 310);
            this.panelPos1.Name = "panelPos1";
            this.panelPos1.Size = new System.Drawing.Size(631, 35);
            this.panelPos1.TabIndex = 117;
            // 
            // labelPos20
            // 
            this.labelPos20.AutoSize = true;
            this.labelPos20.BackColor = System.Drawing.Color.Transparent;
            this.labelPos20.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos20.Location = new System.Drawing.Point(290, 11);
            this.labelPos20.Name = "labelPos20";
            this.labelPos20.Size = new System.Drawing.Size(98, 14);
            this.labelPos20.TabIndex = 115;
            this.labelPos20.Text = "初始消费金额:";
            // 
            // txbBeginMoney
            // 
            this.txbBeginMoney.BackColor = System.Drawing.Color.White;
            this.txbBeginMoney.Location = new System.Drawing.Point(397, 8);
            this.txbBeginMoney.Name = "txbBeginMoney";
            this.txbBeginMoney.ReadOnly = true;
            this.txbBeginMoney.Size = new System.Drawing.Size(224, 21);
            this.txbBeginMoney.TabIndex = 114;
            this.txbBeginMoney.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txbBeginMoney_KeyPress);
            // 
            // txbBeginCent
            // 
            this.txbBeginCent.BackColor = System.Drawing.Color.White;
            this.txbBeginCent.Location = new System.Drawing.Point(87, 6);
            this.txbBeginCent.Name = "txbBeginCent";
            this.txbBeginCent.ReadOnly = true;
            this.txbBeginCent.Size = new System.Drawing.Size(185, 21);
            this.txbBeginCent.TabIndex = 79;
            this.txbBeginCent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pwd_KeyPress);
            // 
            // labelPos11
            // 
            this.labelPos11.AutoSize = true;
            this.labelPos11.BackColor = System.Drawing.Color.Transparent;
            this.labelPos11.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos11.Location = new System.Drawing.Point(7, 11);
            this.labelPos11.Name = "labelPos11";
            this.labelPos11.Size = new System.Drawing.Size(70, 14);
            this.labelPos11.TabIndex = 113;
            this.labelPos11.Text = "初始积分:";
            // 
            // buttonPos5
            // 
            this.buttonPos5.AutoBackGroungIamge = true;
            this.buttonPos5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonPos5.BackgroundImage")));
            this.buttonPos5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonPos5.FlatAppearance.BorderSize = 0;
            this.buttonPos5.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.buttonPos5.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.buttonPos5.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.buttonPos5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPos5.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonPos5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.buttonPos5.Location = new System.Drawing.Point(294, 66);
            this.buttonPos5.Name = "buttonPos5";
            this.buttonPos5.Size = new System.Drawing.Size(72, 30);
            this.buttonPos5.TabIndex = 121;
            this.buttonPos5.Text = "积分调整";
            this.buttonPos5.UseVisualStyleBackColor = true;
            this.buttonPos5.Click += new System.EventHandler(this.buttonPos5_Click_1);
            // 
            // VipManageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.ClientSize = new System.Drawing.Size(676, 582);
            this.ControlBox = false;
            this.Controls.Add(this.buttonPos5);
            this.Controls.Add(this.panelPos1);
            this.Controls.Add(this.pwdconfirm);
            this.Controls.Add(this.labelPos10);
            this.Controls.Add(this.pwd);
            this.Controls.Add(this.labelPos4);
            this.Controls.Add(this.panelStore);
            this.Controls.Add(this.lbl_begincent);
            this.Controls.Add(this.panel_sex);
            this.Controls.Add(this.lbl_czmoney);
            this.Controls.Add(this.lbl_endcent);
            this.Controls.Add(this.lbl_delete);
            this.Controls.Add(this.txb_inputvipcardcode);
            this.Controls.Add(this.panel_cz);
            this.Controls.Add(this.panel_jf);
            this.Controls.Add(this.labelPos19);
            this.Controls.Add(this.lableLine2);
            this.Controls.Add(this.lableLine1);
            this.Controls.Add(this.buttonPos6);
            this.Controls.Add(this.labelPos14);
            this.Controls.Add(this.buttonPos4);
            this.Controls.Add(this.buttonPos3);
            this.Controls.Add(this.buttonPos2);
            this.Controls.Add(this.buttonPos1);
            this.Controls.Add(this.cmb_discounttype);
            this.Controls.Add(this.dtp_bbirthday);
            this.Controls.Add(this.txb_vipcardtypeid);
            this.Controls.Add(this.dtp_createdate);
            this.Controls.Add(this.dtp_enddate);
            this.Controls.Add(this.txb_comment);
            this.Controls.Add(this.labelPos17);
            this.Controls.Add(this.labelPos15);
            this.Controls.Add(this.labelPos8);
            this.Controls.Add(this.txb_bname);
            this.Controls.Add(this.labelPos12);
            this.Controls.Add(this.labelPos13);
            this.Controls.Add(this.labelPos2);
            this.Controls.Add(this.labelPos3);
            this.Controls.Add(this.txb_btel);
            this.Controls.Add(this.labelPos5);
            this.Controls.Add(this.txb_btypeid);
            this.Controls.Add(this.labelPos6);
            this.Controls.Add(this.labelPos7);
            this.Controls.Add(this.lblBankCardNo);
            this.Controls.Add(this.txb_vipcardcode);
            this.Controls.Add(this.lblCash);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.KeyPreview = true;
            this.Name = "VipManageForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.VipMakeForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.VipMakeForm_KeyDown);
            this.panel_jf.ResumeLayout(false);
            this.panel_jf.PerformLayout();
            this.panel_cz.ResumeLayout(false);
            this.panel_cz.PerformLayout();
            this.panel_sex.ResumeLayout(false);
            this.panel_sex.PerformLayout();
            this.panelStore.ResumeLayout(false);
            this.panelStore.PerformLayout();
            this.panelPos1.ResumeLayout(false);
            this.panelPos1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private ZalneVio.Controls.ButtonPos btnCancel;
        private ZalneVio.Controls.ButtonPos btnOk;
        private ZalneVio.Controls.ComboBoxPos cmb_discounttype;
        private ZalneVio.Controls.DateTimePickerPos dtp_bbirthday;
        private System.Windows.Forms.TextBox txb_vipcardtypeid;
        private ZalneVio.Controls.DateTimePickerPos dtp_createdate;
        private ZalneVio.Controls.DateTimePickerPos dtp_enddate;
        internal ZalneVio.Controls.TextBoxPos txb_comment;
        private ZalneVio.Controls.LabelPos labelPos17;
        private ZalneVio.Controls.LabelPos labelPos15;
        private ZalneVio.Controls.LabelPos labelPos8;
        internal ZalneVio.Controls.TextBoxPos txb_bname;
        private ZalneVio.Controls.LabelPos labelPos12;
        private ZalneVio.Controls.LabelPos labelPos13;
        private ZalneVio.Controls.LabelPos labelPos2;
        private ZalneVio.Controls.LabelPos labelPos3;
        internal ZalneVio.Controls.TextBoxPos txb_btel;
        private ZalneVio.Controls.LabelPos labelPos5;
        internal ZalneVio.Controls.TextBoxPos txb_btypeid;
        private ZalneVio.Controls.LabelPos labelPos6;
        private ZalneVio.Controls.LabelPos labelPos7;
        private ZalneVio.Controls.LabelPos lblBankCardNo;
        internal ZalneVio.Controls.TextBoxPos txb_vipcardcode;
        private ZalneVio.Controls.LabelPos lblCash;
        private ZalneVio.Controls.ButtonPos buttonPos1;
        private ZalneVio.Controls.ButtonPos buttonPos2;
        private ZalneVio.Controls.ButtonPos buttonPos3;
        private ZalneVio.Controls.ButtonPos buttonPos4;
        private ZalneVio.Controls.LabelPos labelPos14;
        private ZalneVio.Controls.ButtonPos buttonPos6;
        private ZalneVio.Controls.LableLine lableLine1;
        private ZalneVio.Controls.LableLine lableLine2;
        private ZalneVio.Controls.LabelPos labelPos19;
        private ZalneVio.Controls.PanelPos panel_jf;
        private ZalneVio.Controls.RadioButtonPos rdo_jfno;
        private ZalneVio.Controls.RadioButtonPos rdo_jfyes;
        private ZalneVio.Controls.LabelPos labelPos16;
        private ZalneVio.Controls.PanelPos panel_cz;
        private ZalneVio.Controls.LabelPos labelPos18;
        private ZalneVio.Controls.RadioButtonPos rdo_czno;
        private ZalneVio.Controls.RadioButtonPos rdo_czyes;
        internal ZalneVio.Controls.TextBoxPos txb_inputvipcardcode;
        private ZalneVio.Controls.LabelPos lbl_delete;
        private ZalneVio.Controls.LabelPos lbl_endcent;
        private ZalneVio.Controls.LabelPos lbl_czmoney;
        private ZalneVio.Controls.PanelPos panel_sex;
        private ZalneVio.Controls.RadioButtonPos rdo_female;
        private ZalneVio.Controls.RadioButtonPos rdo_male;
        private ZalneVio.Controls.LabelPos labelPos1;
        private ZalneVio.Controls.LabelPos lbl_begincent;
        private ZalneVio.Controls.PanelPos panelStore;
        private ZalneVio.Controls.RadioButtonPos rdoApplicableStore_Part;
        private ZalneVio.Controls.RadioButtonPos rdoApplicableStore_All;
        private ZalneVio.Controls.LabelPos labelPos9;
        private System.Windows.Forms.TextBox txtApplicableStoreId;
        internal ZalneVio.Controls.TextBoxPos pwd;
        private ZalneVio.Controls.LabelPos labelPos4;
        internal ZalneVio.Controls.TextBoxPos pwdconfirm;
        private ZalneVio.Controls.LabelPos labelPos10;
        private ZalneVio.Controls.PanelPos panelPos1;
        private ZalneVio.Controls.LabelPos labelPos20;
        private System.Windows.Forms.TextBox txbBeginMoney;
        private System.Windows.Forms.TextBox txbBeginCent;
        private ZalneVio.Controls.LabelPos labelPos11;
        private ZalneVio.Controls.ButtonPos buttonPos5;
    }
}
