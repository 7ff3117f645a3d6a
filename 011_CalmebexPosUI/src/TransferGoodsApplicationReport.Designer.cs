namespace Calmebex.PosUI
{
    partial class TransferGoodsApplicationReport
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransferGoodsApplicationReport));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelPos1 = new ZalneVio.Controls.PanelPos();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.labelPos8 = new ZalneVio.Controls.LabelPos();
            this.comboBoxPos1 = new ZalneVio.Controls.ComboBoxPos();
            this.btnCancel = new ZalneVio.Controls.ButtonPos();
            this.btnObsolete = new ZalneVio.Controls.ButtonPos();
            this.btnDelete = new ZalneVio.Controls.ButtonPos();
            this.btnModify = new ZalneVio.Controls.ButtonPos();
            this.btnAdd = new ZalneVio.Controls.ButtonPos();
            this.btnRefuse = new ZalneVio.Controls.ButtonPos();
            this.btnAccept = new ZalneVio.Controls.ButtonPos();
            this.labelPos7 = new ZalneVio.Controls.LabelPos();
            this.dataGridViewPos2 = new ZalneVio.Controls.DataGridViewPos();
            this.usercode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fullname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.standard = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pkfullname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pkfullnamein = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.baseunit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.premark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.poutkid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pinkid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.baseunitid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iscombined = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ifserial = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewPos1 = new ZalneVio.Controls.DataGridViewPos();
            this.billstatename = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.billdate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.billcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kfullname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kfullnamein = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.efullname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.comment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.explain = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.billnumberid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.outkid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.inkid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.checke = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.checkename = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.applyetypeid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnQuery = new ZalneVio.Controls.ButtonPos();
            this.txtEtype = new ZalneVio.Controls.TextBoxPos();
            this.txtInktype = new ZalneVio.Controls.TextBoxPos();
            this.txtOutktype = new ZalneVio.Controls.TextBoxPos();
            this.labelPos6 = new ZalneVio.Controls.LabelPos();
            this.labelPos5 = new ZalneVio.Controls.LabelPos();
            this.labelPos4 = new ZalneVio.Controls.LabelPos();
            this.labelPos3 = new ZalneVio.Controls.LabelPos();
            this.labelPos2 = new ZalneVio.Controls.LabelPos();
            this.labelPos1 = new ZalneVio.Controls.LabelPos();
            this.panelPos1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPos2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPos1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelPos1
            // 
            this.panelPos1.Controls.Add(this.dateTimePicker2);
            this.panelPos1.Controls.Add(this.dateTimePicker1);
            this.panelPos1.Controls.Add(this.labelPos8);
            this.panelPos1.Controls.Add(this.comboBoxPos1);
            this.panelPos1.Controls.Add(this.btnCancel);
            this.panelPos1.Controls.Add(this.btnObsolete);
            this.panelPos1.Controls.Add(this.btnDelete);
            this.panelPos1.Controls.Add(this.btnModify);
            this.panelPos1.Controls.Add(this.btnAdd);
            this.panelPos1.Controls.Add(this.btnRefuse);
            this.panelPos1.Controls.Add(this.btnAccept);
            this.panelPos1.Controls.Add(this.labelPos7);
            this.panelPos1.Controls.Add(this.dataGridViewPos2);
            this.panelPos1.Controls.Add(this.dataGridViewPos1);
            this.panelPos1.Controls.Add(this.btnQuery);
            this.panelPos1.Controls.Add(this.txtEtype);
            this.panelPos1.Controls.Add(this.txtInktype);
            this.panelPos1.Controls.Add(this.txtOutktype);
            this.panelPos1.Controls.Add(this.labelPos6);
            this.panelPos1.Controls.Add(this.labelPos5);
            this.panelPos1.Controls.Add(this.labelPos4);
            this.panelPos1.Controls.Add(this.labelPos3);
            this.panelPos1.Controls.Add(this.labelPos2);
            this.panelPos1.Controls.Add(this.labelPos1);
            this.panelPos1.Location = new System.Drawing.Point(6, 27);
            this.panelPos1.Name = "panelPos1";
            this.panelPos1.Size = new System.Drawing.Size(770, 460);
            this.panelPos1.TabIndex = 0;
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Location = new System.Drawing.Point(625, 37);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(124, 21);
            this.dateTimePicker2.TabIndex = 31;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Location = new System.Drawing.Point(474, 38);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(124, 21);
            this.dateTimePicker1.TabIndex = 30;
            // 
            // labelPos8
            // 
            this.labelPos8.AutoSize = true;
            this.labelPos8.Location = new System.Drawing.Point(601, 41);
            this.labelPos8.Name = "labelPos8";
            this.labelPos8.Size = new System.Drawing.Size(29, 12);
            this.labelPos8.TabIndex = 28;
            this.labelPos8.Text = "至：";
            // 
            // comboBoxPos1
            // 
            this.comboBoxPos1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPos1.FormattingEnabled = true;
            this.comboBoxPos1.Items.AddRange(new object[] {
            "全部",
            "原始单据",
            "接受",
            "拒绝",
            "作废",
            "已引用未完成",
            "已完成"});
            this.comboBoxPos1.Location = new System.Drawing.Point(298, 71);
            this.comboBoxPos1.Name = "comboBoxPos1";
            this.comboBoxPos1.Size = new System.Drawing.Size(102, 20);
            this.comboBoxPos1.TabIndex = 26;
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
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnCancel.Location = new System.Drawing.Point(650, 424);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(104, 22);
            this.btnCancel.TabIndex = 23;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnObsolete
            // 
            this.btnObsolete.AutoBackGroungIamge = true;
            this.btnObsolete.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnObsolete.BackgroundImage")));
            this.btnObsolete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnObsolete.FlatAppearance.BorderSize = 0;
            this.btnObsolete.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnObsolete.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnObsolete.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnObsolete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnObsolete.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnObsolete.Location = new System.Drawing.Point(547, 424);
            this.btnObsolete.Name = "btnObsolete";
            this.btnObsolete.Size = new System.Drawing.Size(104, 22);
            this.btnObsolete.TabIndex = 22;
            this.btnObsolete.Text = "作废";
            this.btnObsolete.UseVisualStyleBackColor = true;
            this.btnObsolete.Visible = false;
            this.btnObsolete.Click += new System.EventHandler(this.btnObsolete_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.AutoBackGroungIamge = true;
            this.btnDelete.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDelete.BackgroundImage")));
            this.btnDelete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDelete.FlatAppearance.BorderSize = 0;
            this.btnDelete.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnDelete.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDelete.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnDelete.Location = new System.Drawing.Point(443, 424);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(104, 22);
            this.btnDelete.TabIndex = 21;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Visible = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnModify
            // 
            this.btnModify.AutoBackGroungIamge = true;
            this.btnModify.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnModify.BackgroundImage")));
            this.btnModify.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnModify.FlatAppearance.BorderSize = 0;
            this.btnModify.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnModify.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnModify.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnModify.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModify.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnModify.Location = new System.Drawing.Point(339, 424);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(104, 22);
            this.btnModify.TabIndex = 20;
            this.btnModify.Text = "修改";
            this.btnModify.UseVisualStyleBackColor = true;
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.AutoBackGroungIamge = true;
            this.btnAdd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAdd.BackgroundImage")));
            this.btnAdd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAdd.FlatAppearance.BorderSize = 0;
            this.btnAdd.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnAdd.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAdd.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnAdd.Location = new System.Drawing.Point(235, 424);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(104, 22);
            this.btnAdd.TabIndex = 19;
            this.btnAdd.Text = "新增";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRefuse
            // 
            this.btnRefuse.AutoBackGroungIamge = true;
            this.btnRefuse.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRefuse.BackgroundImage")));
            this.btnRefuse.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnRefuse.FlatAppearance.BorderSize = 0;
            this.btnRefuse.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnRefuse.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnRefuse.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnRefuse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefuse.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnRefuse.Location = new System.Drawing.Point(131, 424);
            this.btnRefuse.Name = "btnRefuse";
            this.btnRefuse.Size = new System.Drawing.Size(104, 22);
            this.btnRefuse.TabIndex = 18;
            this.btnRefuse.Text = "拒绝";
            this.btnRefuse.UseVisualStyleBackColor = true;
            this.btnRefuse.Click += new System.EventHandler(this.btnRefuse_Click);
            // 
            // btnAccept
            // 
            this.btnAccept.AutoBackGroungIamge = true;
            this.btnAccept.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAccept.BackgroundImage")));
            this.btnAccept.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAccept.FlatAppearance.BorderSize = 0;
            this.btnAccept.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnAccept.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAccept.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAccept.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAccept.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnAccept.Location = new System.Drawing.Point(27, 424);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(104, 22);
            this.btnAccept.TabIndex = 17;
            this.btnAccept.Text = "接受";
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // labelPos7
            // 
            this.labelPos7.AutoSize = true;
            this.labelPos7.Location = new System.Drawing.Point(19, 250);
            this.labelPos7.Name = "labelPos7";
            this.labelPos7.Size = new System.Drawing.Size(53, 12);
            this.labelPos7.TabIndex = 16;
            this.labelPos7.Text = "商品明细";
            // 
            // dataGridViewPos2
            // 
            this.dataGridViewPos2.AllowUserToAddRows = false;
            this.dataGridViewPos2.AllowUserToDeleteRows = false;
            this.dataGridViewPos2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPos2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.usercode,
            this.fullname,
            this.itemname,
            this.standard,
            this.type,
            this.pkfullname,
            this.pkfullnamein,
            this.baseunit,
            this.qty,
            this.premark,
            this.pid,
            this.poutkid,
            this.pinkid,
            this.baseunitid,
            this.itemid,
            this.iscombined,
            this.ifserial});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(220)))), ((int)(((byte)(225)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewPos2.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewPos2.IsSumColumns = false;
            this.dataGridViewPos2.Location = new System.Drawing.Point(17, 266);
            this.dataGridViewPos2.MouseOverHighColor = System.Drawing.Color.LightSkyBlue;
            this.dataGridViewPos2.Name = "dataGridViewPos2";
            this.dataGridViewPos2.ReadOnly = true;
            this.dataGridViewPos2.RowTemplate.Height = 23;
            this.dataGridViewPos2.Size = new System.Drawing.Size(737, 142);
            this.dataGridViewPos2.SumColumnName = null;
            this.dataGridViewPos2.SumControlName = null;
            this.dataGridViewPos2.SummaryColumnsList = ((System.Collections.Generic.List<string>)(resources.GetObject("dataGridViewPos2.SummaryColumnsList")));
            this.dataGridViewPos2.TabIndex = 15;
            this.dataGridViewPos2.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewPos2_CellFormatting);
            // 
            // usercode
            // 
            this.usercode.DataPropertyName = "usercode";
            this.usercode.HeaderText = "商品编码";
            this.usercode.Name = "usercode";
            this.usercode.ReadOnly = true;
            // 
            // fullname
            // 
            this.fullname.DataPropertyName = "fullname";
            this.fullname.HeaderText = "商品名称";
            this.fullname.Name = "fullname";
            this.fullname.ReadOnly = true;
            // 
            // itemname
            // 
            this.itemname.DataPropertyName = "itemname";
            this.itemname.HeaderText = "自由项";
            this.itemname.Name = "itemname";
            this.itemname.ReadOnly = true;
            // 
            // standard
            // 
            this.standard.DataPropertyName = "standard";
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
            // pkfullname
            // 
            this.pkfullname.DataPropertyName = "pkfullname";
            this.pkfullname.HeaderText = "出库仓库";
            this.pkfullname.Name = "pkfullname";
            this.pkfullname.ReadOnly = true;
            // 
            // pkfullnamein
            // 
            this.pkfullnamein.DataPropertyName = "pkfullnamein";
            this.pkfullnamein.HeaderText = "入库仓库";
            this.pkfullnamein.Name = "pkfullnamein";
            this.pkfullnamein.ReadOnly = true;
            // 
            // baseunit
            // 
            this.baseunit.DataPropertyName = "baseunit";
            this.baseunit.HeaderText = "单位";
            this.baseunit.Name = "baseunit";
            this.baseunit.ReadOnly = true;
            // 
            // qty
            // 
            this.qty.DataPropertyName = "qty";
            this.qty.HeaderText = "数量";
            this.qty.Name = "qty";
            this.qty.ReadOnly = true;
            // 
            // premark
            // 
            this.premark.DataPropertyName = "premark";
            this.premark.HeaderText = "备注";
            this.premark.Name = "premark";
            this.premark.ReadOnly = true;
            // 
            // pid
            // 
            this.pid.DataPropertyName = "pid";
            this.pid.HeaderText = "pid";
            this.pid.Name = "pid";
            this.pid.ReadOnly = true;
            this.pid.Visible = false;
            // 
            // poutkid
            // 
            this.poutkid.DataPropertyName = "poutkid";
            this.poutkid.HeaderText = "poutkid";
            this.poutkid.Name = "poutkid";
            this.poutkid.ReadOnly = true;
            this.poutkid.Visible = false;
            // 
            // pinkid
            // 
            this.pinkid.DataPropertyName = "pinkid";
            this.pinkid.HeaderText = "pinkid";
            this.pinkid.Name = "pinkid";
            this.pinkid.ReadOnly = true;
            this.pinkid.Visible = false;
            // 
            // baseunitid
            // 
            this.baseunitid.DataPropertyName = "baseunitid";
            this.baseunitid.HeaderText = "baseunitid";
            this.baseunitid.Name = "baseunitid";
            this.baseunitid.ReadOnly = true;
            this.baseunitid.Visible = false;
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
            // ifserial
            // 
            this.ifserial.DataPropertyName = "ifserial";
            this.ifserial.HeaderText = "ifserial";
            this.ifserial.Name = "ifserial";
            this.ifserial.ReadOnly = true;
            this.ifserial.Visible = false;
            // 
            // dataGridViewPos1
            // 
            this.dataGridViewPos1.AllowUserToAddRows = false;
            this.dataGridViewPos1.AllowUserToDeleteRows = false;
            this.dataGridViewPos1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPos1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.billstatename,
            this.billdate,
            this.billcode,
            this.kfullname,
            this.kfullnamein,
            this.efullname,
            this.comment,
            this.explain,
            this.billnumberid,
            this.outkid,
            this.inkid,
            this.checke,
            this.checkename,
            this.applyetypeid});
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(220)))), ((int)(((byte)(225)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewPos1.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewPos1.IsSumColumns = false;
            this.dataGridViewPos1.Location = new System.Drawing.Point(17, 99);
            this.dataGridViewPos1.MouseOverHighColor = System.Drawing.Color.LightSkyBlue;
            this.dataGridViewPos1.Name = "dataGridViewPos1";
            this.dataGridViewPos1.ReadOnly = true;
            this.dataGridViewPos1.RowTemplate.Height = 23;
            this.dataGridViewPos1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewPos1.Size = new System.Drawing.Size(737, 146);
            this.dataGridViewPos1.SumColumnName = null;
            this.dataGridViewPos1.SumControlName = null;
            this.dataGridViewPos1.SummaryColumnsList = ((System.Collections.Generic.List<string>)(resources.GetObject("dataGridViewPos1.SummaryColumnsList")));
            this.dataGridViewPos1.TabIndex = 14;
            this.dataGridViewPos1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewPos1_CellClick);
            // 
            // billstatename
            // 
            this.billstatename.DataPropertyName = "billstatename";
            this.billstatename.HeaderText = "状态";
            this.billstatename.Name = "billstatename";
            this.billstatename.ReadOnly = true;
            // 
            // billdate
            // 
            this.billdate.DataPropertyName = "billdate";
            this.billdate.HeaderText = "日期";
            this.billdate.Name = "billdate";
            this.billdate.ReadOnly = true;
            // 
            // billcode
            // 
            this.billcode.DataPropertyName = "billcode";
            this.billcode.HeaderText = "单据编号";
            this.billcode.Name = "billcode";
            this.billcode.ReadOnly = true;
            // 
            // kfullname
            // 
            this.kfullname.DataPropertyName = "kfullname";
            this.kfullname.HeaderText = "调出仓库";
            this.kfullname.Name = "kfullname";
            this.kfullname.ReadOnly = true;
            // 
            // kfullnamein
            // 
            this.kfullnamein.DataPropertyName = "kfullnamein";
            this.kfullnamein.HeaderText = "调入仓库";
            this.kfullnamein.Name = "kfullnamein";
            this.kfullnamein.ReadOnly = true;
            // 
            // efullname
            // 
            this.efullname.DataPropertyName = "efullname";
            this.efullname.HeaderText = "申请人";
            this.efullname.Name = "efullname";
            this.efullname.ReadOnly = true;
            // 
            // comment
            // 
            this.comment.DataPropertyName = "comment";
            this.comment.HeaderText = "摘要";
            this.comment.Name = "comment";
            this.comment.ReadOnly = true;
            // 
            // explain
            // 
            this.explain.DataPropertyName = "explain";
            this.explain.HeaderText = "说明";
            this.explain.Name = "explain";
            this.explain.ReadOnly = true;
            // 
            // billnumberid
            // 
            this.billnumberid.DataPropertyName = "billnumberid";
            this.billnumberid.HeaderText = "billnumberid";
            this.billnumberid.Name = "billnumberid";
            this.billnumberid.ReadOnly = true;
            this.billnumberid.Visible = false;
            // 
            // outkid
            // 
            this.outkid.DataPropertyName = "outkid";
            this.outkid.HeaderText = "outkid";
            this.outkid.Name = "outkid";
            this.outkid.ReadOnly = true;
            this.outkid.Visible = false;
            // 
            // inkid
            // 
            this.inkid.DataPropertyName = "inkid";
            this.inkid.HeaderText = "inkid";
            this.inkid.Name = "inkid";
            this.inkid.ReadOnly = true;
            this.inkid.Visible = false;
            // 
            // checke
            // 
            this.checke.DataPropertyName = "checke";
            this.checke.HeaderText = "checke";
            this.checke.Name = "checke";
            this.checke.ReadOnly = true;
            this.checke.Visible = false;
            // 
            // checkename
            // 
            this.checkename.DataPropertyName = "checkename";
            this.checkename.HeaderText = "checkename";
            this.checkename.Name = "checkename";
            this.checkename.ReadOnly = true;
            this.checkename.Visible = false;
            // 
            // applyetypeid
            // 
            this.applyetypeid.DataPropertyName = "applyetypeid";
            this.applyetypeid.HeaderText = "applyetypeid";
            this.applyetypeid.Name = "applyetypeid";
            this.applyetypeid.ReadOnly = true;
            this.applyetypeid.Visible = false;
            // 
            // btnQuery
            // 
            this.btnQuery.AutoBackGroungIamge = true;
            this.btnQuery.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnQuery.BackgroundImage")));
            this.btnQuery.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnQuery.FlatAppearance.BorderSize = 0;
            this.btnQuery.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnQuery.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnQuery.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnQuery.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnQuery.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnQuery.Location = new System.Drawing.Point(649, 71);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(101, 20);
            this.btnQuery.TabIndex = 13;
            this.btnQuery.Text = "查询";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // txtEtype
            // 
            this.txtEtype.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEtype.Location = new System.Drawing.Point(125, 71);
            this.txtEtype.Name = "txtEtype";
            this.txtEtype.Size = new System.Drawing.Size(98, 21);
            this.txtEtype.TabIndex = 11;
            this.txtEtype.WaterMarkText = null;
            this.txtEtype.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtEtype.TextChanged += new System.EventHandler(this.txtEtype_TextChanged);
            this.txtEtype.DoubleClick += new System.EventHandler(this.txtEtype_DoubleClick);
            this.txtEtype.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEtype_KeyPress);
            // 
            // txtInktype
            // 
            this.txtInktype.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtInktype.Location = new System.Drawing.Point(300, 38);
            this.txtInktype.Name = "txtInktype";
            this.txtInktype.Size = new System.Drawing.Size(98, 21);
            this.txtInktype.TabIndex = 9;
            this.txtInktype.WaterMarkText = null;
            this.txtInktype.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtInktype.TextChanged += new System.EventHandler(this.txtInktype_TextChanged);
            this.txtInktype.DoubleClick += new System.EventHandler(this.txtInktype_DoubleClick);
            this.txtInktype.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInktype_KeyPress);
            // 
            // txtOutktype
            // 
            this.txtOutktype.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtOutktype.Location = new System.Drawing.Point(125, 38);
            this.txtOutktype.Name = "txtOutktype";
            this.txtOutktype.Size = new System.Drawing.Size(98, 21);
            this.txtOutktype.TabIndex = 8;
            this.txtOutktype.WaterMarkText = null;
            this.txtOutktype.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtOutktype.TextChanged += new System.EventHandler(this.txtOutktype_TextChanged);
            this.txtOutktype.DoubleClick += new System.EventHandler(this.txtOutktype_DoubleClick);
            this.txtOutktype.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtOutktype_KeyPress);
            // 
            // labelPos6
            // 
            this.labelPos6.AutoSize = true;
            this.labelPos6.Location = new System.Drawing.Point(245, 75);
            this.labelPos6.Name = "labelPos6";
            this.labelPos6.Size = new System.Drawing.Size(53, 12);
            this.labelPos6.TabIndex = 7;
            this.labelPos6.Text = "状    态";
            // 
            // labelPos5
            // 
            this.labelPos5.AutoSize = true;
            this.labelPos5.Location = new System.Drawing.Point(70, 75);
            this.labelPos5.Name = "labelPos5";
            this.labelPos5.Size = new System.Drawing.Size(53, 12);
            this.labelPos5.TabIndex = 6;
            this.labelPos5.Text = "申 请 人";
            // 
            // labelPos4
            // 
            this.labelPos4.AutoSize = true;
            this.labelPos4.Location = new System.Drawing.Point(415, 42);
            this.labelPos4.Name = "labelPos4";
            this.labelPos4.Size = new System.Drawing.Size(53, 12);
            this.labelPos4.TabIndex = 5;
            this.labelPos4.Text = "日    期";
            // 
            // labelPos3
            // 
            this.labelPos3.AutoSize = true;
            this.labelPos3.Location = new System.Drawing.Point(245, 42);
            this.labelPos3.Name = "labelPos3";
            this.labelPos3.Size = new System.Drawing.Size(53, 12);
            this.labelPos3.TabIndex = 4;
            this.labelPos3.Text = "调入仓库";
            // 
            // labelPos2
            // 
            this.labelPos2.AutoSize = true;
            this.labelPos2.Location = new System.Drawing.Point(69, 42);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Size = new System.Drawing.Size(53, 12);
            this.labelPos2.TabIndex = 3;
            this.labelPos2.Text = "调出仓库";
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos1.Location = new System.Drawing.Point(23, 9);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(92, 27);
            this.labelPos1.TabIndex = 2;
            this.labelPos1.Text = "调货申请";
            // 
            // TransferGoodsApplicationReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(782, 493);
            this.ControlBox = false;
            this.Controls.Add(this.panelPos1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TransferGoodsApplicationReport";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.TransferGoodsApplicationReport_Load);
            this.panelPos1.ResumeLayout(false);
            this.panelPos1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPos2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPos1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ZalneVio.Controls.PanelPos panelPos1;
        private ZalneVio.Controls.LabelPos labelPos1;
        private ZalneVio.Controls.LabelPos labelPos6;
        private ZalneVio.Controls.LabelPos labelPos5;
        private ZalneVio.Controls.LabelPos labelPos4;
        private ZalneVio.Controls.LabelPos labelPos3;
        private ZalneVio.Controls.LabelPos labelPos2;
        private ZalneVio.Controls.ButtonPos btnQuery;
        private ZalneVio.Controls.TextBoxPos txtEtype;
        private ZalneVio.Controls.TextBoxPos txtInktype;
        private ZalneVio.Controls.TextBoxPos txtOutktype;
        private ZalneVio.Controls.LabelPos labelPos7;
        private ZalneVio.Controls.DataGridViewPos dataGridViewPos2;
        private ZalneVio.Controls.DataGridViewPos dataGridViewPos1;
        private ZalneVio.Controls.ButtonPos btnCancel;
        private ZalneVio.Controls.ButtonPos btnObsolete;
        private ZalneVio.Controls.ButtonPos btnDelete;
        private ZalneVio.Controls.ButtonPos btnModify;
        private ZalneVio.Controls.ButtonPos btnAdd;
        private ZalneVio.Controls.ButtonPos btnRefuse;
        private ZalneVio.Controls.ButtonPos btnAccept;
        private ZalneVio.Controls.ComboBoxPos comboBoxPos1;
        private ZalneVio.Controls.LabelPos labelPos8;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.DataGridViewTextBoxColumn billstatename;
        private System.Windows.Forms.DataGridViewTextBoxColumn billdate;
        private System.Windows.Forms.DataGridViewTextBoxColumn billcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn kfullname;
        private System.Windows.Forms.DataGridViewTextBoxColumn kfullnamein;
        private System.Windows.Forms.DataGridViewTextBoxColumn efullname;
        private System.Windows.Forms.DataGridViewTextBoxColumn comment;
        private System.Windows.Forms.DataGridViewTextBoxColumn explain;
        private System.Windows.Forms.DataGridViewTextBoxColumn billnumberid;
        private System.Windows.Forms.DataGridViewTextBoxColumn outkid;
        private System.Windows.Forms.DataGridViewTextBoxColumn inkid;
        private System.Windows.Forms.DataGridViewTextBoxColumn checke;
        private System.Windows.Forms.DataGridViewTextBoxColumn checkename;
        private System.Windows.Forms.DataGridViewTextBoxColumn applyetypeid;
        private System.Windows.Forms.DataGridViewTextBoxColumn usercode;
        private System.Windows.Forms.DataGridViewTextBoxColumn fullname;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemname;
        private System.Windows.Forms.DataGridViewTextBoxColumn standard;
        private System.Windows.Forms.DataGridViewTextBoxColumn type;
        private System.Windows.Forms.DataGridViewTextBoxColumn pkfullname;
        private System.Windows.Forms.DataGridViewTextBoxColumn pkfullnamein;
        private System.Windows.Forms.DataGridViewTextBoxColumn baseunit;
        private System.Windows.Forms.DataGridViewTextBoxColumn qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn premark;
        private System.Windows.Forms.DataGridViewTextBoxColumn pid;
        private System.Windows.Forms.DataGridViewTextBoxColumn poutkid;
        private System.Windows.Forms.DataGridViewTextBoxColumn pinkid;
        private System.Windows.Forms.DataGridViewTextBoxColumn baseunitid;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemid;
        private System.Windows.Forms.DataGridViewTextBoxColumn iscombined;
        private System.Windows.Forms.DataGridViewTextBoxColumn ifserial;

    }
}
