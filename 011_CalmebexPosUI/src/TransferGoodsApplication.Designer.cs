namespace Calmebex.PosUI
{
    partial class TransferGoodsApplication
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
            this.lblBillCode = new ZalneVio.Controls.LabelPos();
            this.lblBillDate = new ZalneVio.Controls.LabelPos();
            this.lblOutKtype = new ZalneVio.Controls.LabelPos();
            this.txtOutKtype = new ZalneVio.Controls.TextBoxPos();
            this.lblInKtype = new ZalneVio.Controls.LabelPos();
            this.txtInKtype = new ZalneVio.Controls.TextBoxPos();
            this.lblEtype = new ZalneVio.Controls.LabelPos();
            this.txtEtype = new ZalneVio.Controls.TextBoxPos();
            this.lblExplain = new ZalneVio.Controls.LabelPos();
            this.txtExplain = new ZalneVio.Controls.TextBoxPos();
            this.lblComment = new ZalneVio.Controls.LabelPos();
            this.txtComment = new ZalneVio.Controls.TextBoxPos();
            this.dgvDetail = new ZalneVio.Controls.DataGridViewPos();
            this.usercode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fullname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.standard = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.baseunit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.premark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.baseunitid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iscombined = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnAddPtype = new ZalneVio.Controls.ButtonPos();
            this.btnDeleteRow = new ZalneVio.Controls.ButtonPos();
            this.btnSave = new ZalneVio.Controls.ButtonPos();
            this.btnCancel = new ZalneVio.Controls.ButtonPos();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // lblBillCode
            // 
            this.lblBillCode.AutoSize = true;
            this.lblBillCode.Location = new System.Drawing.Point(8, 36);
            this.lblBillCode.Name = "lblBillCode";
            this.lblBillCode.TabIndex = 0;
            this.lblBillCode.Text = "单据编号：";
            // 
            // lblBillDate
            // 
            this.lblBillDate.AutoSize = true;
            this.lblBillDate.Location = new System.Drawing.Point(300, 36);
            this.lblBillDate.Name = "lblBillDate";
            this.lblBillDate.TabIndex = 1;
            this.lblBillDate.Text = "单据日期：";
            // 
            // lblOutKtype
            // 
            this.lblOutKtype.AutoSize = true;
            this.lblOutKtype.Location = new System.Drawing.Point(8, 66);
            this.lblOutKtype.Name = "lblOutKtype";
            this.lblOutKtype.TabIndex = 2;
            this.lblOutKtype.Text = "调出仓库：";
            // 
            // txtOutKtype
            // 
            this.txtOutKtype.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtOutKtype.WaterMarkText = "双击或回车选择";
            this.txtOutKtype.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtOutKtype.ReadOnly = true;
            this.txtOutKtype.Location = new System.Drawing.Point(80, 62);
            this.txtOutKtype.Name = "txtOutKtype";
            this.txtOutKtype.Size = new System.Drawing.Size(180, 21);
            this.txtOutKtype.TabIndex = 3;
            this.txtOutKtype.DoubleClick += new System.EventHandler(this.txtOutKtype_DoubleClick);
            this.txtOutKtype.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtOutKtype_KeyDown);
            // 
            // lblInKtype
            // 
            this.lblInKtype.AutoSize = true;
            this.lblInKtype.Location = new System.Drawing.Point(280, 66);
            this.lblInKtype.Name = "lblInKtype";
            this.lblInKtype.TabIndex = 4;
            this.lblInKtype.Text = "调入仓库：";
            // 
            // txtInKtype
            // 
            this.txtInKtype.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtInKtype.WaterMarkText = "双击或回车选择";
            this.txtInKtype.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtInKtype.ReadOnly = true;
            this.txtInKtype.Location = new System.Drawing.Point(352, 62);
            this.txtInKtype.Name = "txtInKtype";
            this.txtInKtype.Size = new System.Drawing.Size(180, 21);
            this.txtInKtype.TabIndex = 5;
            this.txtInKtype.DoubleClick += new System.EventHandler(this.txtInKtype_DoubleClick);
            this.txtInKtype.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtInKtype_KeyDown);
            // 
            // lblEtype
            // 
            this.lblEtype.AutoSize = true;
            this.lblEtype.Location = new System.Drawing.Point(552, 66);
            this.lblEtype.Name = "lblEtype";
            this.lblEtype.TabIndex = 6;
            this.lblEtype.Text = "经手人：";
            // 
            // txtEtype
            // 
            this.txtEtype.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEtype.WaterMarkText = "双击或回车选择";
            this.txtEtype.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtEtype.ReadOnly = true;
            this.txtEtype.Location = new System.Drawing.Point(610, 62);
            this.txtEtype.Name = "txtEtype";
            this.txtEtype.Size = new System.Drawing.Size(160, 21);
            this.txtEtype.TabIndex = 7;
            this.txtEtype.DoubleClick += new System.EventHandler(this.txtEtype_DoubleClick);
            this.txtEtype.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtEtype_KeyDown);
            // 
            // lblExplain
            // 
            this.lblExplain.AutoSize = true;
            this.lblExplain.Location = new System.Drawing.Point(8, 96);
            this.lblExplain.Name = "lblExplain";
            this.lblExplain.TabIndex = 8;
            this.lblExplain.Text = "说    明：";
            // 
            // txtExplain
            // 
            this.txtExplain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtExplain.WaterMarkText = null;
            this.txtExplain.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtExplain.Location = new System.Drawing.Point(80, 92);
            this.txtExplain.Name = "txtExplain";
            this.txtExplain.Size = new System.Drawing.Size(452, 21);
            this.txtExplain.TabIndex = 9;
            // 
            // lblComment
            // 
            this.lblComment.AutoSize = true;
            this.lblComment.Location = new System.Drawing.Point(552, 96);
            this.lblComment.Name = "lblComment";
            this.lblComment.TabIndex = 10;
            this.lblComment.Text = "摘要：";
            // 
            // txtComment
            // 
            this.txtComment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtComment.WaterMarkText = null;
            this.txtComment.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            this.txtComment.Location = new System.Drawing.Point(610, 92);
            this.txtComment.Name = "txtComment";
            this.txtComment.Size = new System.Drawing.Size(160, 21);
            this.txtComment.TabIndex = 11;
            // 
            // dgvDetail
            // 
            this.dgvDetail.AllowUserToAddRows = false;
            this.dgvDetail.AllowUserToDeleteRows = false;
            this.dgvDetail.AllowUserToResizeRows = false;
            this.dgvDetail.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.usercode,
            this.fullname,
            this.standard,
            this.type,
            this.baseunit,
            this.qty,
            this.premark,
            this.pid,
            this.baseunitid,
            this.itemid,
            this.iscombined});
            this.dgvDetail.IsSumColumns = false;
            this.dgvDetail.MouseOverHighColor = System.Drawing.Color.LightSkyBlue;
            this.dgvDetail.RowHeadersVisible = false;
            this.dgvDetail.RowTemplate.Height = 23;
            this.dgvDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvDetail.MultiSelect = false;
            this.dgvDetail.Location = new System.Drawing.Point(8, 122);
            this.dgvDetail.Name = "dgvDetail";
            this.dgvDetail.Size = new System.Drawing.Size(764, 318);
            this.dgvDetail.TabIndex = 12;
            // 
            // btnAddPtype
            // 
            this.btnAddPtype.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddPtype.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnAddPtype.UseVisualStyleBackColor = true;
            this.btnAddPtype.Location = new System.Drawing.Point(8, 452);
            this.btnAddPtype.Name = "btnAddPtype";
            this.btnAddPtype.Size = new System.Drawing.Size(100, 28);
            this.btnAddPtype.TabIndex = 13;
            this.btnAddPtype.Text = "添加商品<F2>";
            this.btnAddPtype.Click += new System.EventHandler(this.btnAddPtype_Click);
            // 
            // btnDeleteRow
            // 
            this.btnDeleteRow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeleteRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnDeleteRow.UseVisualStyleBackColor = true;
            this.btnDeleteRow.Location = new System.Drawing.Point(118, 452);
            this.btnDeleteRow.Name = "btnDeleteRow";
            this.btnDeleteRow.Size = new System.Drawing.Size(100, 28);
            this.btnDeleteRow.TabIndex = 14;
            this.btnDeleteRow.Text = "删除行<Del>";
            this.btnDeleteRow.Click += new System.EventHandler(this.btnDeleteRow_Click);
            // 
            // btnSave
            // 
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Location = new System.Drawing.Point(580, 452);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(90, 28);
            this.btnSave.TabIndex = 15;
            this.btnSave.Text = "保存<F8>";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Location = new System.Drawing.Point(682, 452);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "取消<Esc>";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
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
            this.fullname.HeaderText = "商品名称";
            this.fullname.Name = "fullname";
            this.fullname.ReadOnly = true;
            this.fullname.Width = 180;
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
            // baseunit
            // 
            this.baseunit.DataPropertyName = "baseunit";
            this.baseunit.HeaderText = "单位";
            this.baseunit.Name = "baseunit";
            this.baseunit.ReadOnly = true;
            this.baseunit.Width = 50;
            // 
            // qty
            // 
            this.qty.DataPropertyName = "qty";
            this.qty.HeaderText = "数量";
            this.qty.Name = "qty";
            this.qty.Width = 80;
            // 
            // premark
            // 
            this.premark.DataPropertyName = "premark";
            this.premark.HeaderText = "备注";
            this.premark.Name = "premark";
            this.premark.Width = 160;
            // 
            // pid
            // 
            this.pid.DataPropertyName = "pid";
            this.pid.HeaderText = "商品ID";
            this.pid.Name = "pid";
            this.pid.ReadOnly = true;
            this.pid.Visible = false;
            // 
            // baseunitid
            // 
            this.baseunitid.DataPropertyName = "baseunitid";
            this.baseunitid.HeaderText = "单位ID";
            this.baseunitid.Name = "baseunitid";
            this.baseunitid.ReadOnly = true;
            this.baseunitid.Visible = false;
            // 
            // itemid
            // 
            this.itemid.DataPropertyName = "itemid";
            this.itemid.HeaderText = "自由项ID";
            this.itemid.Name = "itemid";
            this.itemid.ReadOnly = true;
            this.itemid.Visible = false;
            // 
            // iscombined
            // 
            this.iscombined.DataPropertyName = "iscombined";
            this.iscombined.HeaderText = "组合";
            this.iscombined.Name = "iscombined";
            this.iscombined.ReadOnly = true;
            this.iscombined.Visible = false;
            // 
            // TransferGoodsApplication
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(780, 500);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnDeleteRow);
            this.Controls.Add(this.btnAddPtype);
            this.Controls.Add(this.dgvDetail);
            this.Controls.Add(this.txtComment);
            this.Controls.Add(this.lblComment);
            this.Controls.Add(this.txtExplain);
            this.Controls.Add(this.lblExplain);
            this.Controls.Add(this.txtEtype);
            this.Controls.Add(this.lblEtype);
            this.Controls.Add(this.txtInKtype);
            this.Controls.Add(this.lblInKtype);
            this.Controls.Add(this.txtOutKtype);
            this.Controls.Add(this.lblOutKtype);
            this.Controls.Add(this.lblBillDate);
            this.Controls.Add(this.lblBillCode);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TransferGoodsApplication";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "调货申请";
            this.Load += new System.EventHandler(this.TransferGoodsApplication_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZalneVio.Controls.LabelPos lblBillCode;
        private ZalneVio.Controls.LabelPos lblBillDate;
        private ZalneVio.Controls.LabelPos lblOutKtype;
        protected ZalneVio.Controls.TextBoxPos txtOutKtype;
        private ZalneVio.Controls.LabelPos lblInKtype;
        protected ZalneVio.Controls.TextBoxPos txtInKtype;
        private ZalneVio.Controls.LabelPos lblEtype;
        protected ZalneVio.Controls.TextBoxPos txtEtype;
        private ZalneVio.Controls.LabelPos lblExplain;
        protected ZalneVio.Controls.TextBoxPos txtExplain;
        private ZalneVio.Controls.LabelPos lblComment;
        protected ZalneVio.Controls.TextBoxPos txtComment;
        protected ZalneVio.Controls.DataGridViewPos dgvDetail;
        private ZalneVio.Controls.ButtonPos btnAddPtype;
        private ZalneVio.Controls.ButtonPos btnDeleteRow;
        private ZalneVio.Controls.ButtonPos btnSave;
        private ZalneVio.Controls.ButtonPos btnCancel;
        private System.Windows.Forms.DataGridViewTextBoxColumn usercode;
        private System.Windows.Forms.DataGridViewTextBoxColumn fullname;
        private System.Windows.Forms.DataGridViewTextBoxColumn standard;
        private System.Windows.Forms.DataGridViewTextBoxColumn type;
        private System.Windows.Forms.DataGridViewTextBoxColumn baseunit;
        private System.Windows.Forms.DataGridViewTextBoxColumn qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn premark;
        private System.Windows.Forms.DataGridViewTextBoxColumn pid;
        private System.Windows.Forms.DataGridViewTextBoxColumn baseunitid;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemid;
        private System.Windows.Forms.DataGridViewTextBoxColumn iscombined;
    }
}
