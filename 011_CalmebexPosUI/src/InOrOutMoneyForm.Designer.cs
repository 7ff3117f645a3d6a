namespace Calmebex.PosUI
{
    partial class InOrOutMoneyForm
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
            this.dgvMoney = new ZalneVio.Controls.DataGridViewPos();
            this.colUserCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFullName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPosCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPosName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOk = new ZalneVio.Controls.ButtonPos();
            this.btnCancel = new ZalneVio.Controls.ButtonPos();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMoney)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvMoney
            // 
            this.dgvMoney.AllowUserToAddRows = false;
            this.dgvMoney.AllowUserToDeleteRows = false;
            this.dgvMoney.AllowUserToResizeRows = false;
            this.dgvMoney.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvMoney.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMoney.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colUserCode,
            this.colFullName,
            this.colType,
            this.colTime,
            this.colPosCode,
            this.colPosName,
            this.colTotal});
            this.dgvMoney.IsSumColumns = false;
            this.dgvMoney.MouseOverHighColor = System.Drawing.Color.LightSkyBlue;
            this.dgvMoney.ReadOnly = true;
            this.dgvMoney.RowHeadersVisible = false;
            this.dgvMoney.RowTemplate.Height = 23;
            this.dgvMoney.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMoney.MultiSelect = false;
            this.dgvMoney.Location = new System.Drawing.Point(8, 32);
            this.dgvMoney.Name = "dgvMoney";
            this.dgvMoney.Size = new System.Drawing.Size(624, 110);
            this.dgvMoney.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Location = new System.Drawing.Point(440, 156);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(90, 28);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "确定并打印<Enter>";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Location = new System.Drawing.Point(542, 156);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消<Esc>";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // colUserCode
            // 
            this.colUserCode.HeaderText = "职员编号";
            this.colUserCode.Name = "colUserCode";
            this.colUserCode.ReadOnly = true;
            this.colUserCode.Width = 80;
            // 
            // colFullName
            // 
            this.colFullName.HeaderText = "职员名称";
            this.colFullName.Name = "colFullName";
            this.colFullName.ReadOnly = true;
            this.colFullName.Width = 90;
            // 
            // colType
            // 
            this.colType.HeaderText = "类型";
            this.colType.Name = "colType";
            this.colType.ReadOnly = true;
            this.colType.Width = 60;
            // 
            // colTime
            // 
            this.colTime.HeaderText = "时间";
            this.colTime.Name = "colTime";
            this.colTime.ReadOnly = true;
            this.colTime.Width = 140;
            // 
            // colPosCode
            // 
            this.colPosCode.HeaderText = "POS机编号";
            this.colPosCode.Name = "colPosCode";
            this.colPosCode.ReadOnly = true;
            this.colPosCode.Width = 80;
            // 
            // colPosName
            // 
            this.colPosName.HeaderText = "POS机名称";
            this.colPosName.Name = "colPosName";
            this.colPosName.ReadOnly = true;
            this.colPosName.Width = 90;
            // 
            // colTotal
            // 
            this.colTotal.HeaderText = "金额";
            this.colTotal.Name = "colTotal";
            this.colTotal.ReadOnly = true;
            this.colTotal.Width = 80;
            // 
            // InOrOutMoneyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(640, 200);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.dgvMoney);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InOrOutMoneyForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "出入款";
            this.Load += new System.EventHandler(this.InOrOutMoneyForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMoney)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZalneVio.Controls.DataGridViewPos dgvMoney;
        private ZalneVio.Controls.ButtonPos btnOk;
        private ZalneVio.Controls.ButtonPos btnCancel;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUserCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFullName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPosCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPosName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTotal;
    }
}
