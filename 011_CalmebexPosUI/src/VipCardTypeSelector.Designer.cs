namespace Calmebex.PosUI
{
    partial class VipCardTypeSelector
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
            this.dataGridViewPos1 = new ZalneVio.Controls.DataGridViewPos();
            this.vipcardtypeid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.typename = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.discount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ifjf = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.givecent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.validate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOk = new ZalneVio.Controls.ButtonPos();
            this.btnCancel = new ZalneVio.Controls.ButtonPos();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPos1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewPos1
            // 
            this.dataGridViewPos1.AllowUserToAddRows = false;
            this.dataGridViewPos1.AllowUserToDeleteRows = false;
            this.dataGridViewPos1.AllowUserToResizeRows = false;
            this.dataGridViewPos1.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewPos1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPos1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.vipcardtypeid,
            this.typename,
            this.discount,
            this.ifjf,
            this.givecent,
            this.validate});
            this.dataGridViewPos1.IsSumColumns = false;
            this.dataGridViewPos1.MouseOverHighColor = System.Drawing.Color.LightSkyBlue;
            this.dataGridViewPos1.ReadOnly = true;
            this.dataGridViewPos1.RowHeadersVisible = false;
            this.dataGridViewPos1.RowTemplate.Height = 23;
            this.dataGridViewPos1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewPos1.MultiSelect = false;
            this.dataGridViewPos1.Location = new System.Drawing.Point(8, 32);
            this.dataGridViewPos1.Name = "dataGridViewPos1";
            this.dataGridViewPos1.Size = new System.Drawing.Size(504, 280);
            this.dataGridViewPos1.TabIndex = 0;
            this.dataGridViewPos1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewPos1_CellDoubleClick);
            // 
            // btnOk
            // 
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Location = new System.Drawing.Point(320, 320);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(90, 28);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "确定<Enter>";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Location = new System.Drawing.Point(422, 320);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消<Esc>";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // vipcardtypeid
            // 
            this.vipcardtypeid.DataPropertyName = "vipcardtypeid";
            this.vipcardtypeid.HeaderText = "类型ID";
            this.vipcardtypeid.Name = "vipcardtypeid";
            this.vipcardtypeid.ReadOnly = true;
            this.vipcardtypeid.Visible = false;
            // 
            // typename
            // 
            this.typename.DataPropertyName = "typename";
            this.typename.HeaderText = "卡类型";
            this.typename.Name = "typename";
            this.typename.ReadOnly = true;
            this.typename.Width = 150;
            // 
            // discount
            // 
            this.discount.DataPropertyName = "discount";
            this.discount.HeaderText = "折扣";
            this.discount.Name = "discount";
            this.discount.ReadOnly = true;
            this.discount.Width = 70;
            // 
            // ifjf
            // 
            this.ifjf.DataPropertyName = "ifjf";
            this.ifjf.HeaderText = "积分";
            this.ifjf.Name = "ifjf";
            this.ifjf.ReadOnly = true;
            this.ifjf.Width = 50;
            // 
            // givecent
            // 
            this.givecent.DataPropertyName = "givecent";
            this.givecent.HeaderText = "赠送积分";
            this.givecent.Name = "givecent";
            this.givecent.ReadOnly = true;
            this.givecent.Width = 80;
            // 
            // validate
            // 
            this.validate.DataPropertyName = "validate";
            this.validate.HeaderText = "有效期至";
            this.validate.Name = "validate";
            this.validate.ReadOnly = true;
            this.validate.Width = 110;
            // 
            // VipCardTypeSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(520, 360);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.dataGridViewPos1);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VipCardTypeSelector";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "会员卡类型选择";
            this.Load += new System.EventHandler(this.VipCardTypeSelector_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPos1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZalneVio.Controls.DataGridViewPos dataGridViewPos1;
        private ZalneVio.Controls.ButtonPos btnOk;
        private ZalneVio.Controls.ButtonPos btnCancel;
        private System.Windows.Forms.DataGridViewTextBoxColumn vipcardtypeid;
        private System.Windows.Forms.DataGridViewTextBoxColumn typename;
        private System.Windows.Forms.DataGridViewTextBoxColumn discount;
        private System.Windows.Forms.DataGridViewTextBoxColumn ifjf;
        private System.Windows.Forms.DataGridViewTextBoxColumn givecent;
        private System.Windows.Forms.DataGridViewTextBoxColumn validate;
    }
}
