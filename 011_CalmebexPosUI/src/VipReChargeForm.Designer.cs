namespace Calmebex.PosUI
{
    partial class VipReChargeForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VipReChargeForm));
            this.panelBalance = new ZalneVio.Controls.PanelPos();
            this.txb_comment = new ZalneVio.Controls.TextBoxPos();
            this.labelPos14 = new ZalneVio.Controls.LabelPos();
            this.txb_explain = new ZalneVio.Controls.TextBoxPos();
            this.labelPos20 = new ZalneVio.Controls.LabelPos();
            this.txb_nid = new ZalneVio.Controls.TextBoxPos();
            this.labelPos21 = new ZalneVio.Controls.LabelPos();
            this.txb_npreference = new ZalneVio.Controls.TextBoxPos();
            this.labelPos15 = new ZalneVio.Controls.LabelPos();
            this.txb_vipczhmoney = new ZalneVio.Controls.TextBoxPos();
            this.labelPos16 = new ZalneVio.Controls.LabelPos();
            this.txb_ntotalinmoney = new ZalneVio.Controls.TextBoxPos();
            this.labelPos17 = new ZalneVio.Controls.LabelPos();
            this.txb_ntotalmoney = new ZalneVio.Controls.TextBoxPos();
            this.labelPos18 = new ZalneVio.Controls.LabelPos();
            this.txb_vipczmoney = new ZalneVio.Controls.TextBoxPos();
            this.labelPos19 = new ZalneVio.Controls.LabelPos();
            this.txb_atypeid1name = new ZalneVio.Controls.TextBoxPos();
            this.labelPos12 = new ZalneVio.Controls.LabelPos();
            this.txb_rate = new ZalneVio.Controls.TextBoxPos();
            this.labelPos9 = new ZalneVio.Controls.LabelPos();
            this.txb_dtypeid = new ZalneVio.Controls.TextBoxPos();
            this.labelPos10 = new ZalneVio.Controls.LabelPos();
            this.txb_etypeid = new ZalneVio.Controls.TextBoxPos();
            this.labelPos11 = new ZalneVio.Controls.LabelPos();
            this.txb_cid = new ZalneVio.Controls.TextBoxPos();
            this.labelPos4 = new ZalneVio.Controls.LabelPos();
            this.txb_stypeid = new ZalneVio.Controls.TextBoxPos();
            this.labelPos5 = new ZalneVio.Controls.LabelPos();
            this.txb_state = new ZalneVio.Controls.TextBoxPos();
            this.labelPos6 = new ZalneVio.Controls.LabelPos();
            this.txb_btypeid = new ZalneVio.Controls.TextBoxPos();
            this.labelPos1 = new ZalneVio.Controls.LabelPos();
            this.txb_bname = new ZalneVio.Controls.TextBoxPos();
            this.labelPos13 = new ZalneVio.Controls.LabelPos();
            this.txb_vipcardcode = new ZalneVio.Controls.TextBoxPos();
            this.lblCash = new ZalneVio.Controls.LabelPos();
            this.txb_billcode = new ZalneVio.Controls.TextBoxPos();
            this.labelPos7 = new ZalneVio.Controls.LabelPos();
            this.dtp_billdate = new ZalneVio.Controls.DateTimePickerPos();
            this.dtp_enddate = new ZalneVio.Controls.DateTimePickerPos();
            this.labelPos8 = new ZalneVio.Controls.LabelPos();
            this.labelPos2 = new ZalneVio.Controls.LabelPos();
            this.lbl_inputname = new ZalneVio.Controls.LabelPos();
            this.btnCancel = new ZalneVio.Controls.ButtonPos();
            this.btnOk = new ZalneVio.Controls.ButtonPos();
            this.panelBalance.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBalance
            // 
            this.panelBalance.BackColor = System.Drawing.Color.Transparent;
            this.panelBalance.Controls.Add(this.txb_comment);
            this.panelBalance.Controls.Add(this.labelPos14);
            this.panelBalance.Controls.Add(this.txb_explain);
            this.panelBalance.Controls.Add(this.labelPos20);
            this.panelBalance.Controls.Add(this.txb_nid);
            this.panelBalance.Controls.Add(this.labelPos21);
            this.panelBalance.Controls.Add(this.txb_npreference);
            this.panelBalance.Controls.Add(this.labelPos15);
            this.panelBalance.Controls.Add(this.txb_vipczhmoney);
            this.panelBalance.Controls.Add(this.labelPos16);
            this.panelBalance.Controls.Add(this.txb_ntotalinmoney);
            this.panelBalance.Controls.Add(this.labelPos17);
            this.panelBalance.Controls.Add(this.txb_ntotalmoney);
            this.panelBalance.Controls.Add(this.labelPos18);
            this.panelBalance.Controls.Add(this.txb_vipczmoney);
            this.panelBalance.Controls.Add(this.labelPos19);
            this.panelBalance.Controls.Add(this.txb_atypeid1name);
            this.panelBalance.Controls.Add(this.labelPos12);
            this.panelBalance.Controls.Add(this.txb_rate);
            this.panelBalance.Controls.Add(this.labelPos9);
            this.panelBalance.Controls.Add(this.txb_dtypeid);
            this.panelBalance.Controls.Add(this.labelPos10);
            this.panelBalance.Controls.Add(this.txb_etypeid);
            this.panelBalance.Controls.Add(this.labelPos11);
            this.panelBalance.Controls.Add(this.txb_cid);
            this.panelBalance.Controls.Add(this.labelPos4);
            this.panelBalance.Controls.Add(this.txb_stypeid);
            this.panelBalance.Controls.Add(this.labelPos5);
            this.panelBalance.Controls.Add(this.txb_state);
            this.panelBalance.Controls.Add(this.labelPos6);
            this.panelBalance.Controls.Add(this.txb_btypeid);
            this.panelBalance.Controls.Add(this.labelPos1);
            this.panelBalance.Controls.Add(this.txb_bname);
            this.panelBalance.Controls.Add(this.labelPos13);
            this.panelBalance.Controls.Add(this.txb_vipcardcode);
            this.panelBalance.Controls.Add(this.lblCash);
            this.panelBalance.Controls.Add(this.txb_billcode);
            this.panelBalance.Controls.Add(this.labelPos7);
            this.panelBalance.Controls.Add(this.dtp_billdate);
            this.panelBalance.Controls.Add(this.dtp_enddate);
            this.panelBalance.Controls.Add(this.labelPos8);
            this.panelBalance.Controls.Add(this.labelPos2);
            this.panelBalance.Location = new System.Drawing.Point(6, 53);
            this.panelBalance.Name = "panelBalance";
            this.panelBalance.Size = new System.Drawing.Size(628, 442);
            this.panelBalance.TabIndex = 6;
            // 
            // txb_comment
            // 
            this.txb_comment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_comment.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_comment.Location = new System.Drawing.Point(103, 412);
            this.txb_comment.Name = "txb_comment";
            this.txb_comment.Size = new System.Drawing.Size(509, 23);
            this.txb_comment.TabIndex = 8;
            this.txb_comment.WaterMarkText = null;
            this.txb_comment.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos14
            // 
            this.labelPos14.AutoSize = true;
            this.labelPos14.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos14.Location = new System.Drawing.Point(24, 415);
            this.labelPos14.Name = "labelPos14";
            this.labelPos14.Size = new System.Drawing.Size(77, 14);
            this.labelPos14.TabIndex = 84;
            this.labelPos14.Text = "摘    要：";
            // 
            // txb_explain
            // 
            this.txb_explain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_explain.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_explain.Location = new System.Drawing.Point(103, 379);
            this.txb_explain.Name = "txb_explain";
            this.txb_explain.Size = new System.Drawing.Size(509, 23);
            this.txb_explain.TabIndex = 7;
            this.txb_explain.WaterMarkText = null;
            this.txb_explain.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos20
            // 
            this.labelPos20.AutoSize = true;
            this.labelPos20.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos20.Location = new System.Drawing.Point(24, 382);
            this.labelPos20.Name = "labelPos20";
            this.labelPos20.Size = new System.Drawing.Size(77, 14);
            this.labelPos20.TabIndex = 82;
            this.labelPos20.Text = "说    明：";
            // 
            // txb_nid
            // 
            this.txb_nid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_nid.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_nid.Location = new System.Drawing.Point(103, 346);
            this.txb_nid.Name = "txb_nid";
            this.txb_nid.ReadOnly = true;
            this.txb_nid.Size = new System.Drawing.Size(196, 23);
            this.txb_nid.TabIndex = 6;
            this.txb_nid.WaterMarkText = null;
            this.txb_nid.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txb_nid.TextChanged += new System.EventHandler(this.txb_nid_TextChanged);
            this.txb_nid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txb_nid_KeyDown);
            // 
            // labelPos21
            // 
            this.labelPos21.AutoSize = true;
            this.labelPos21.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos21.Location = new System.Drawing.Point(24, 349);
            this.labelPos21.Name = "labelPos21";
            this.labelPos21.Size = new System.Drawing.Size(77, 14);
            this.labelPos21.TabIndex = 80;
            this.labelPos21.Text = "收款账户：";
            // 
            // txb_npreference
            // 
            this.txb_npreference.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_npreference.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_npreference.Location = new System.Drawing.Point(416, 280);
            this.txb_npreference.Name = "txb_npreference";
            this.txb_npreference.Size = new System.Drawing.Size(196, 23);
            this.txb_npreference.TabIndex = 4;
            this.txb_npreference.WaterMarkText = null;
            this.txb_npreference.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txb_npreference.Leave += new System.EventHandler(this.txb_npreference_Leave);
            // 
            // labelPos15
            // 
            this.labelPos15.AutoSize = true;
            this.labelPos15.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos15.Location = new System.Drawing.Point(336, 283);
            this.labelPos15.Name = "labelPos15";
            this.labelPos15.Size = new System.Drawing.Size(77, 14);
            this.labelPos15.TabIndex = 76;
            this.labelPos15.Text = "抹零金额：";
            // 
            // txb_vipczhmoney
            // 
            this.txb_vipczhmoney.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_vipczhmoney.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_vipczhmoney.Location = new System.Drawing.Point(416, 247);
            this.txb_vipczhmoney.Name = "txb_vipczhmoney";
            this.txb_vipczhmoney.ReadOnly = true;
            this.txb_vipczhmoney.Size = new System.Drawing.Size(196, 23);
            this.txb_vipczhmoney.TabIndex = 73;
            this.txb_vipczhmoney.WaterMarkText = null;
            this.txb_vipczhmoney.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos16
            // 
            this.labelPos16.AutoSize = true;
            this.labelPos16.BackColor = System.Drawing.Color.Transparent;
            this.labelPos16.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos16.Location = new System.Drawing.Point(323, 250);
            this.labelPos16.Name = "labelPos16";
            this.labelPos16.Size = new System.Drawing.Size(91, 14);
            this.labelPos16.TabIndex = 74;
            this.labelPos16.Text = "充值后金额：";
            // 
            // txb_ntotalinmoney
            // 
            this.txb_ntotalinmoney.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_ntotalinmoney.Enabled = false;
            this.txb_ntotalinmoney.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_ntotalinmoney.Location = new System.Drawing.Point(102, 313);
            this.txb_ntotalinmoney.Name = "txb_ntotalinmoney";
            this.txb_ntotalinmoney.Size = new System.Drawing.Size(196, 23);
            this.txb_ntotalinmoney.TabIndex = 71;
            this.txb_ntotalinmoney.WaterMarkText = null;
            this.txb_ntotalinmoney.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txb_ntotalinmoney.Leave += new System.EventHandler(this.txb_ntotalinmoney_Leave);
            // 
            // labelPos17
            // 
            this.labelPos17.AutoSize = true;
            this.labelPos17.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos17.Location = new System.Drawing.Point(23, 316);
            this.labelPos17.Name = "labelPos17";
            this.labelPos17.Size = new System.Drawing.Size(77, 14);
            this.labelPos17.TabIndex = 72;
            this.labelPos17.Text = "实收金额：";
            // 
            // txb_ntotalmoney
            // 
            this.txb_ntotalmoney.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_ntotalmoney.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_ntotalmoney.Location = new System.Drawing.Point(102, 280);
            this.txb_ntotalmoney.Name = "txb_ntotalmoney";
            this.txb_ntotalmoney.Size = new System.Drawing.Size(196, 23);
            this.txb_ntotalmoney.TabIndex = 3;
            this.txb_ntotalmoney.WaterMarkText = null;
            this.txb_ntotalmoney.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txb_ntotalmoney.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txb_ntotalmoney_KeyPress);
            this.txb_ntotalmoney.Leave += new System.EventHandler(this.txb_ntotalmoney_Leave);
            // 
            // labelPos18
            // 
            this.labelPos18.AutoSize = true;
            this.labelPos18.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos18.Location = new System.Drawing.Point(23, 283);
            this.labelPos18.Name = "labelPos18";
            this.labelPos18.Size = new System.Drawing.Size(77, 14);
            this.labelPos18.TabIndex = 70;
            this.labelPos18.Text = "充值金额：";
            // 
            // txb_vipczmoney
            // 
            this.txb_vipczmoney.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_vipczmoney.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_vipczmoney.Location = new System.Drawing.Point(102, 247);
            this.txb_vipczmoney.Name = "txb_vipczmoney";
            this.txb_vipczmoney.ReadOnly = true;
            this.txb_vipczmoney.Size = new System.Drawing.Size(196, 23);
            this.txb_vipczmoney.TabIndex = 67;
            this.txb_vipczmoney.WaterMarkText = null;
            this.txb_vipczmoney.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos19
            // 
            this.labelPos19.AutoSize = true;
            this.labelPos19.BackColor = System.Drawing.Color.Transparent;
            this.labelPos19.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos19.Location = new System.Drawing.Point(9, 250);
            this.labelPos19.Name = "labelPos19";
            this.labelPos19.Size = new System.Drawing.Size(91, 14);
            this.labelPos19.TabIndex = 68;
            this.labelPos19.Text = "充值前金额：";
            // 
            // txb_atypeid1name
            // 
            this.txb_atypeid1name.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_atypeid1name.Enabled = false;
            this.txb_atypeid1name.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_atypeid1name.Location = new System.Drawing.Point(103, 214);
            this.txb_atypeid1name.Name = "txb_atypeid1name";
            this.txb_atypeid1name.ReadOnly = true;
            this.txb_atypeid1name.Size = new System.Drawing.Size(196, 23);
            this.txb_atypeid1name.TabIndex = 65;
            this.txb_atypeid1name.WaterMarkText = null;
            this.txb_atypeid1name.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos12
            // 
            this.labelPos12.AutoSize = true;
            this.labelPos12.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos12.Location = new System.Drawing.Point(24, 217);
            this.labelPos12.Name = "labelPos12";
            this.labelPos12.Size = new System.Drawing.Size(77, 14);
            this.labelPos12.TabIndex = 66;
            this.labelPos12.Text = "往来科目：";
            // 
            // txb_rate
            // 
            this.txb_rate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_rate.Enabled = false;
            this.txb_rate.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_rate.Location = new System.Drawing.Point(417, 181);
            this.txb_rate.Name = "txb_rate";
            this.txb_rate.ReadOnly = true;
            this.txb_rate.Size = new System.Drawing.Size(196, 23);
            this.txb_rate.TabIndex = 63;
            this.txb_rate.WaterMarkText = null;
            this.txb_rate.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos9
            // 
            this.labelPos9.AutoSize = true;
            this.labelPos9.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos9.Location = new System.Drawing.Point(338, 184);
            this.labelPos9.Name = "labelPos9";
            this.labelPos9.Size = new System.Drawing.Size(77, 14);
            this.labelPos9.TabIndex = 64;
            this.labelPos9.Text = "汇    率：";
            // 
            // txb_dtypeid
            // 
            this.txb_dtypeid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_dtypeid.Enabled = false;
            this.txb_dtypeid.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_dtypeid.Location = new System.Drawing.Point(417, 148);
            this.txb_dtypeid.Name = "txb_dtypeid";
            this.txb_dtypeid.ReadOnly = true;
            this.txb_dtypeid.Size = new System.Drawing.Size(196, 23);
            this.txb_dtypeid.TabIndex = 61;
            this.txb_dtypeid.WaterMarkText = null;
            this.txb_dtypeid.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos10
            // 
            this.labelPos10.AutoSize = true;
            this.labelPos10.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos10.Location = new System.Drawing.Point(338, 151);
            this.labelPos10.Name = "labelPos10";
            this.labelPos10.Size = new System.Drawing.Size(77, 14);
            this.labelPos10.TabIndex = 62;
            this.labelPos10.Text = "部    门：";
            // 
            // txb_etypeid
            // 
            this.txb_etypeid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_etypeid.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_etypeid.Location = new System.Drawing.Point(417, 115);
            this.txb_etypeid.Name = "txb_etypeid";
            this.txb_etypeid.ReadOnly = true;
            this.txb_etypeid.Size = new System.Drawing.Size(196, 23);
            this.txb_etypeid.TabIndex = 59;
            this.txb_etypeid.WaterMarkText = null;
            this.txb_etypeid.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos11
            // 
            this.labelPos11.AutoSize = true;
            this.labelPos11.BackColor = System.Drawing.Color.Transparent;
            this.labelPos11.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos11.Location = new System.Drawing.Point(338, 118);
            this.labelPos11.Name = "labelPos11";
            this.labelPos11.Size = new System.Drawing.Size(77, 14);
            this.labelPos11.TabIndex = 60;
            this.labelPos11.Text = "经 手 人：";
            // 
            // txb_cid
            // 
            this.txb_cid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_cid.Enabled = false;
            this.txb_cid.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_cid.Location = new System.Drawing.Point(103, 181);
            this.txb_cid.Name = "txb_cid";
            this.txb_cid.ReadOnly = true;
            this.txb_cid.Size = new System.Drawing.Size(196, 23);
            this.txb_cid.TabIndex = 57;
            this.txb_cid.WaterMarkText = null;
            this.txb_cid.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos4
            // 
            this.labelPos4.AutoSize = true;
            this.labelPos4.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos4.Location = new System.Drawing.Point(24, 184);
            this.labelPos4.Name = "labelPos4";
            this.labelPos4.Size = new System.Drawing.Size(77, 14);
            this.labelPos4.TabIndex = 58;
            this.labelPos4.Text = "币    种：";
            // 
            // txb_stypeid
            // 
            this.txb_stypeid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_stypeid.Enabled = false;
            this.txb_stypeid.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_stypeid.Location = new System.Drawing.Point(103, 148);
            this.txb_stypeid.Name = "txb_stypeid";
            this.txb_stypeid.ReadOnly = true;
            this.txb_stypeid.Size = new System.Drawing.Size(196, 23);
            this.txb_stypeid.TabIndex = 55;
            this.txb_stypeid.WaterMarkText = null;
            this.txb_stypeid.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos5
            // 
            this.labelPos5.AutoSize = true;
            this.labelPos5.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos5.Location = new System.Drawing.Point(23, 151);
            this.labelPos5.Name = "labelPos5";
            this.labelPos5.Size = new System.Drawing.Size(77, 14);
            this.labelPos5.TabIndex = 56;
            this.labelPos5.Text = "分支机构：";
            // 
            // txb_state
            // 
            this.txb_state.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_state.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_state.Location = new System.Drawing.Point(103, 115);
            this.txb_state.Name = "txb_state";
            this.txb_state.ReadOnly = true;
            this.txb_state.Size = new System.Drawing.Size(196, 23);
            this.txb_state.TabIndex = 53;
            this.txb_state.WaterMarkText = null;
            this.txb_state.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos6
            // 
            this.labelPos6.AutoSize = true;
            this.labelPos6.BackColor = System.Drawing.Color.Transparent;
            this.labelPos6.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos6.Location = new System.Drawing.Point(24, 118);
            this.labelPos6.Name = "labelPos6";
            this.labelPos6.Size = new System.Drawing.Size(77, 14);
            this.labelPos6.TabIndex = 54;
            this.labelPos6.Text = "卡 状 态：";
            // 
            // txb_btypeid
            // 
            this.txb_btypeid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_btypeid.Enabled = false;
            this.txb_btypeid.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_btypeid.Location = new System.Drawing.Point(103, 82);
            this.txb_btypeid.Name = "txb_btypeid";
            this.txb_btypeid.ReadOnly = true;
            this.txb_btypeid.Size = new System.Drawing.Size(196, 23);
            this.txb_btypeid.TabIndex = 49;
            this.txb_btypeid.WaterMarkText = null;
            this.txb_btypeid.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos1.Location = new System.Drawing.Point(23, 85);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(77, 14);
            this.labelPos1.TabIndex = 50;
            this.labelPos1.Text = "结算单位：";
            // 
            // txb_bname
            // 
            this.txb_bname.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_bname.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_bname.Location = new System.Drawing.Point(419, 50);
            this.txb_bname.Name = "txb_bname";
            this.txb_bname.ReadOnly = true;
            this.txb_bname.Size = new System.Drawing.Size(196, 23);
            this.txb_bname.TabIndex = 47;
            this.txb_bname.WaterMarkText = null;
            this.txb_bname.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos13
            // 
            this.labelPos13.AutoSize = true;
            this.labelPos13.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos13.Location = new System.Drawing.Point(333, 53);
            this.labelPos13.Name = "labelPos13";
            this.labelPos13.Size = new System.Drawing.Size(84, 14);
            this.labelPos13.TabIndex = 48;
            this.labelPos13.Text = "持 卡 人*：";
            // 
            // txb_vipcardcode
            // 
            this.txb_vipcardcode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_vipcardcode.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_vipcardcode.Location = new System.Drawing.Point(103, 49);
            this.txb_vipcardcode.Name = "txb_vipcardcode";
            this.txb_vipcardcode.Size = new System.Drawing.Size(196, 23);
            this.txb_vipcardcode.TabIndex = 2;
            this.txb_vipcardcode.WaterMarkText = null;
            this.txb_vipcardcode.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txb_vipcardcode.TextChanged += new System.EventHandler(this.txb_vipcardcode_TextChanged);
            this.txb_vipcardcode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txb_vipcardcode_KeyDown);
            // 
            // lblCash
            // 
            this.lblCash.AutoSize = true;
            this.lblCash.BackColor = System.Drawing.Color.Transparent;
            this.lblCash.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCash.Location = new System.Drawing.Point(17, 52);
            this.lblCash.Name = "lblCash";
            this.lblCash.Size = new System.Drawing.Size(84, 14);
            this.lblCash.TabIndex = 46;
            this.lblCash.Text = "会员卡号*：";
            // 
            // txb_billcode
            // 
            this.txb_billcode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txb_billcode.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txb_billcode.Location = new System.Drawing.Point(419, 19);
            this.txb_billcode.Name = "txb_billcode";
            this.txb_billcode.ReadOnly = true;
            this.txb_billcode.Size = new System.Drawing.Size(196, 23);
            this.txb_billcode.TabIndex = 43;
            this.txb_billcode.WaterMarkText = null;
            this.txb_billcode.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos7
            // 
            this.labelPos7.AutoSize = true;
            this.labelPos7.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos7.Location = new System.Drawing.Point(333, 22);
            this.labelPos7.Name = "labelPos7";
            this.labelPos7.Size = new System.Drawing.Size(84, 14);
            this.labelPos7.TabIndex = 44;
            this.labelPos7.Text = "单据编号*：";
            // 
            // dtp_billdate
            // 
            this.dtp_billdate.CustomFormat = "yyyy-MM-dd";
            this.dtp_billdate.Enabled = false;
            this.dtp_billdate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp_billdate.Location = new System.Drawing.Point(103, 18);
            this.dtp_billdate.Name = "dtp_billdate";
            this.dtp_billdate.Size = new System.Drawing.Size(196, 21);
            this.dtp_billdate.TabIndex = 1;
            this.dtp_billdate.Value = new System.DateTime(2015, 12, 2, 0, 0, 0, 0);
            // 
            // dtp_enddate
            // 
            this.dtp_enddate.CustomFormat = "yyyy-MM-dd";
            this.dtp_enddate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp_enddate.Location = new System.Drawing.Point(416, 312);
            this.dtp_enddate.Name = "dtp_enddate";
            this.dtp_enddate.Size = new System.Drawing.Size(197, 21);
            this.dtp_enddate.TabIndex = 5;
            this.dtp_enddate.Value = new System.DateTime(2015, 12, 2, 0, 0, 0, 0);
            // 
            // labelPos8
            // 
            this.labelPos8.AutoSize = true;
            this.labelPos8.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos8.Location = new System.Drawing.Point(329, 315);
            this.labelPos8.Name = "labelPos8";
            this.labelPos8.Size = new System.Drawing.Size(84, 14);
            this.labelPos8.TabIndex = 42;
            this.labelPos8.Text = "有效日期*：";
            // 
            // labelPos2
            // 
            this.labelPos2.AutoSize = true;
            this.labelPos2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos2.Location = new System.Drawing.Point(17, 21);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Size = new System.Drawing.Size(84, 14);
            this.labelPos2.TabIndex = 41;
            this.labelPos2.Text = "录单日期*：";
            // 
            // lbl_inputname
            // 
            this.lbl_inputname.AutoSize = true;
            this.lbl_inputname.BackColor = System.Drawing.Color.Transparent;
            this.lbl_inputname.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_inputname.Location = new System.Drawing.Point(6, 36);
            this.lbl_inputname.Name = "lbl_inputname";
            this.lbl_inputname.Size = new System.Drawing.Size(63, 14);
            this.lbl_inputname.TabIndex = 47;
            this.lbl_inputname.Text = "制单人：";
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
            this.btnCancel.Location = new System.Drawing.Point(516, 501);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(103, 30);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "取消<ESC>";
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
            this.btnOk.Location = new System.Drawing.Point(349, 501);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(106, 30);
            this.btnOk.TabIndex = 9;
            this.btnOk.Text = "确定<Enter>";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // VipReChargeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(641, 537);
            this.ControlBox = false;
            this.Controls.Add(this.lbl_inputname);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.panelBalance);
            this.KeyPreview = true;
            this.Name = "VipReChargeForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "会员卡充值单";
            this.Load += new System.EventHandler(this.VipReChargeForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.VipReChargeForm_KeyDown);
            this.panelBalance.ResumeLayout(false);
            this.panelBalance.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZalneVio.Controls.PanelPos panelBalance;
        private ZalneVio.Controls.ButtonPos btnCancel;
        private ZalneVio.Controls.ButtonPos btnOk;
        private ZalneVio.Controls.DateTimePickerPos dtp_billdate;
        private ZalneVio.Controls.DateTimePickerPos dtp_enddate;
        private ZalneVio.Controls.LabelPos labelPos8;
        private ZalneVio.Controls.LabelPos labelPos2;
        internal ZalneVio.Controls.TextBoxPos txb_billcode;
        private ZalneVio.Controls.LabelPos labelPos7;
        internal ZalneVio.Controls.TextBoxPos txb_vipcardcode;
        private ZalneVio.Controls.LabelPos lblCash;
        internal ZalneVio.Controls.TextBoxPos txb_bname;
        private ZalneVio.Controls.LabelPos labelPos13;
        internal ZalneVio.Controls.TextBoxPos txb_btypeid;
        private ZalneVio.Controls.LabelPos labelPos1;
        internal ZalneVio.Controls.TextBoxPos txb_rate;
        private ZalneVio.Controls.LabelPos labelPos9;
        internal ZalneVio.Controls.TextBoxPos txb_dtypeid;
        private ZalneVio.Controls.LabelPos labelPos10;
        internal ZalneVio.Controls.TextBoxPos txb_etypeid;
        private ZalneVio.Controls.LabelPos labelPos11;
        internal ZalneVio.Controls.TextBoxPos txb_cid;
        private ZalneVio.Controls.LabelPos labelPos4;
        internal ZalneVio.Controls.TextBoxPos txb_stypeid;
        private ZalneVio.Controls.LabelPos labelPos5;
        private ZalneVio.Controls.LabelPos labelPos6;
        internal ZalneVio.Controls.TextBoxPos txb_atypeid1name;
        private ZalneVio.Controls.LabelPos labelPos12;
        internal ZalneVio.Controls.TextBoxPos txb_npreference;
        private ZalneVio.Controls.LabelPos labelPos15;
        internal ZalneVio.Controls.TextBoxPos txb_vipczhmoney;
        private ZalneVio.Controls.LabelPos labelPos16;
        internal ZalneVio.Controls.TextBoxPos txb_ntotalinmoney;
        private ZalneVio.Controls.LabelPos labelPos17;
        internal ZalneVio.Controls.TextBoxPos txb_ntotalmoney;
        private ZalneVio.Controls.LabelPos labelPos18;
        internal ZalneVio.Controls.TextBoxPos txb_vipczmoney;
        private ZalneVio.Controls.LabelPos labelPos19;
        internal ZalneVio.Controls.TextBoxPos txb_explain;
        private ZalneVio.Controls.LabelPos labelPos20;
        internal ZalneVio.Controls.TextBoxPos txb_nid;
        private ZalneVio.Controls.LabelPos labelPos21;
        internal ZalneVio.Controls.TextBoxPos txb_comment;
        private ZalneVio.Controls.LabelPos labelPos14;
        private ZalneVio.Controls.LabelPos lbl_inputname;
        internal ZalneVio.Controls.TextBoxPos txb_state;
    }
}
