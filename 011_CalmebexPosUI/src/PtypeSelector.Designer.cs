namespace Calmebex.PosUI
{
    partial class PtypeSelector
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblFilter = new ZalneVio.Controls.LabelPos();
            this.txtFilter = new ZalneVio.Controls.TextBoxPos();
            this.dataGridViewPos1 = new ZalneVio.Controls.DataGridViewPos();
            this.pid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.usercode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fullname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.standard = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UnitName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.retailprice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EntryCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UnitsID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UnitRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.customitemid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.customitemfrom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.comment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iscombinationproduct = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ifusegoodsnum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ifserial = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isservice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pycode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOk = new ZalneVio.Controls.ButtonPos();
            this.btnCancel = new ZalneVio.Controls.ButtonPos();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPos1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblFilter
            // 
            this.lblFilter.AutoSize = true;
            this.lblFilter.Location = new System.Drawing.Point(8, 36);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.TabIndex = 0;
            this.lblFilter.Text = "查询条件：";
            // 
            // txtFilter
            // 
            this.txtFilter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFilter.WaterMarkText = "输入编号、名称或拼音后回车查询";
            this.txtFilter.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtFilter.Location = new System.Drawing.Point(80, 32);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(300, 21);
            this.txtFilter.TabIndex = 1;
            this.txtFilter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFilter_KeyDown);
            // 
            // dataGridViewPos1
            // 
            this.dataGridViewPos1.AllowUserToAddRows = false;
            this.dataGridViewPos1.AllowUserToDeleteRows = false;
            this.dataGridViewPos1.AllowUserToResizeRows = false;
            this.dataGridViewPos1.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewPos1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPos1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.pid,
            this.usercode,
            this.fullname,
            this.name,
            this.standard,
            this.type,
            this.UnitName,
            this.retailprice,
            this.EntryCode,
            this.UnitsID,
            this.UnitRate,
            this.customitemid,
            this.customitemfrom,
            this.comment,
            this.iscombinationproduct,
            this.ifusegoodsnum,
            this.ifserial,
            this.isservice,
            this.pycode});
            this.dataGridViewPos1.IsSumColumns = false;
            this.dataGridViewPos1.MouseOverHighColor = System.Drawing.Color.LightSkyBlue;
            this.dataGridViewPos1.ReadOnly = true;
            this.dataGridViewPos1.RowHeadersVisible = false;
            this.dataGridViewPos1.RowTemplate.Height = 23;
            this.dataGridViewPos1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewPos1.MultiSelect = false;
            this.dataGridViewPos1.Location = new System.Drawing.Point(8, 60);
            this.dataGridViewPos1.Name = "dataGridViewPos1";
            this.dataGridViewPos1.Size = new System.Drawing.Size(744, 334);
            this.dataGridViewPos1.TabIndex = 2;
            this.dataGridViewPos1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewPos1_CellDoubleClick);
            this.dataGridViewPos1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewPos1_KeyDown);
            // 
            // btnOk
            // 
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Location = new System.Drawing.Point(560, 402);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(90, 28);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "确定<Enter>";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Location = new System.Drawing.Point(662, 402);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消<Esc>";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pid
            // 
            this.pid.DataPropertyName = "pid";
            this.pid.HeaderText = "商品ID";
            this.pid.Name = "pid";
            this.pid.ReadOnly = true;
            this.pid.Visible = false;
            // 
            // usercode
            // 
            this.usercode.DataPropertyName = "usercode";
            this.usercode.HeaderText = "商品编号";
            this.usercode.Name = "usercode";
            this.usercode.ReadOnly = true;
            this.usercode.Width = 100;
            // 
            // fullname
            // 
            this.fullname.DataPropertyName = "fullname";
            this.fullname.HeaderText = "商品全名";
            this.fullname.Name = "fullname";
            this.fullname.ReadOnly = true;
            this.fullname.Width = 180;
            // 
            // name
            // 
            this.name.DataPropertyName = "name";
            this.name.HeaderText = "简名";
            this.name.Name = "name";
            this.name.ReadOnly = true;
            this.name.Width = 80;
            // 
            // standard
            // 
            this.standard.DataPropertyName = "standard";
            this.standard.HeaderText = "规格";
            this.standard.Name = "standard";
            this.standard.ReadOnly = true;
            this.standard.Width = 70;
            // 
            // type
            // 
            this.type.DataPropertyName = "type";
            this.type.HeaderText = "型号";
            this.type.Name = "type";
            this.type.ReadOnly = true;
            this.type.Width = 70;
            // 
            // UnitName
            // 
            this.UnitName.DataPropertyName = "UnitsName";
            this.UnitName.HeaderText = "单位";
            this.UnitName.Name = "UnitName";
            this.UnitName.ReadOnly = true;
            this.UnitName.Width = 50;
            // 
            // retailprice
            // 
            this.retailprice.DataPropertyName = "retailprice";
            this.retailprice.HeaderText = "零售价";
            this.retailprice.Name = "retailprice";
            this.retailprice.ReadOnly = true;
            this.retailprice.Width = 70;
            // 
            // EntryCode
            // 
            this.EntryCode.DataPropertyName = "EntryCode";
            this.EntryCode.HeaderText = "条码";
            this.EntryCode.Name = "EntryCode";
            this.EntryCode.ReadOnly = true;
            this.EntryCode.Width = 110;
            // 
            // UnitsID
            // 
            this.UnitsID.DataPropertyName = "unitsid";
            this.UnitsID.HeaderText = "单位ID";
            this.UnitsID.Name = "UnitsID";
            this.UnitsID.ReadOnly = true;
            this.UnitsID.Visible = false;
            // 
            // UnitRate
            // 
            this.UnitRate.DataPropertyName = "rate";
            this.UnitRate.HeaderText = "单位换算";
            this.UnitRate.Name = "UnitRate";
            this.UnitRate.ReadOnly = true;
            this.UnitRate.Visible = false;
            // 
            // customitemid
            // 
            this.customitemid.DataPropertyName = "customitemid";
            this.customitemid.HeaderText = "自由项";
            this.customitemid.Name = "customitemid";
            this.customitemid.ReadOnly = true;
            this.customitemid.Visible = false;
            // 
            // customitemfrom
            // 
            this.customitemfrom.DataPropertyName = "customitemfrom";
            this.customitemfrom.HeaderText = "自由项来源";
            this.customitemfrom.Name = "customitemfrom";
            this.customitemfrom.ReadOnly = true;
            this.customitemfrom.Visible = false;
            // 
            // comment
            // 
            this.comment.DataPropertyName = "comment";
            this.comment.HeaderText = "备注";
            this.comment.Name = "comment";
            this.comment.ReadOnly = true;
            this.comment.Visible = false;
            // 
            // iscombinationproduct
            // 
            this.iscombinationproduct.DataPropertyName = "iscombinationproduct";
            this.iscombinationproduct.HeaderText = "组合品";
            this.iscombinationproduct.Name = "iscombinationproduct";
            this.iscombinationproduct.ReadOnly = true;
            this.iscombinationproduct.Visible = false;
            // 
            // ifusegoodsnum
            // 
            this.ifusegoodsnum.DataPropertyName = "ifusegoodsnum";
            this.ifusegoodsnum.HeaderText = "批号管理";
            this.ifusegoodsnum.Name = "ifusegoodsnum";
            this.ifusegoodsnum.ReadOnly = true;
            this.ifusegoodsnum.Visible = false;
            // 
            // ifserial
            // 
            this.ifserial.DataPropertyName = "ifserial";
            this.ifserial.HeaderText = "序列号";
            this.ifserial.Name = "ifserial";
            this.ifserial.ReadOnly = true;
            this.ifserial.Visible = false;
            // 
            // isservice
            // 
            this.isservice.DataPropertyName = "isservice";
            this.isservice.HeaderText = "服务品";
            this.isservice.Name = "isservice";
            this.isservice.ReadOnly = true;
            this.isservice.Visible = false;
            // 
            // pycode
            // 
            this.pycode.DataPropertyName = "pycode";
            this.pycode.HeaderText = "拼音码";
            this.pycode.Name = "pycode";
            this.pycode.ReadOnly = true;
            this.pycode.Visible = false;
            // 
            // PtypeSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(760, 440);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.dataGridViewPos1);
            this.Controls.Add(this.txtFilter);
            this.Controls.Add(this.lblFilter);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PtypeSelector";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "商品选择";
            this.Load += new System.EventHandler(this.PtypeSelector_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPos1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZalneVio.Controls.LabelPos lblFilter;
        private ZalneVio.Controls.TextBoxPos txtFilter;
        public ZalneVio.Controls.DataGridViewPos dataGridViewPos1;
        private ZalneVio.Controls.ButtonPos btnOk;
        private ZalneVio.Controls.ButtonPos btnCancel;
        private System.Windows.Forms.DataGridViewTextBoxColumn pid;
        private System.Windows.Forms.DataGridViewTextBoxColumn usercode;
        private System.Windows.Forms.DataGridViewTextBoxColumn fullname;
        private System.Windows.Forms.DataGridViewTextBoxColumn name;
        private System.Windows.Forms.DataGridViewTextBoxColumn standard;
        private System.Windows.Forms.DataGridViewTextBoxColumn type;
        private System.Windows.Forms.DataGridViewTextBoxColumn UnitName;
        private System.Windows.Forms.DataGridViewTextBoxColumn retailprice;
        private System.Windows.Forms.DataGridViewTextBoxColumn EntryCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn UnitsID;
        private System.Windows.Forms.DataGridViewTextBoxColumn UnitRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn customitemid;
        private System.Windows.Forms.DataGridViewTextBoxColumn customitemfrom;
        private System.Windows.Forms.DataGridViewTextBoxColumn comment;
        private System.Windows.Forms.DataGridViewTextBoxColumn iscombinationproduct;
        private System.Windows.Forms.DataGridViewTextBoxColumn ifusegoodsnum;
        private System.Windows.Forms.DataGridViewTextBoxColumn ifserial;
        private System.Windows.Forms.DataGridViewTextBoxColumn isservice;
        private System.Windows.Forms.DataGridViewTextBoxColumn pycode;
    }
}
