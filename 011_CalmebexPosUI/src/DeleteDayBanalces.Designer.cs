namespace Calmebex.PosUI
{
    partial class DeleteDayBanalces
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
            this.dgvDays = new ZalneVio.Controls.DataGridViewPos();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OfDay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BranchCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ETypeid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblTip = new ZalneVio.Controls.LabelPos();
            this.btnOk = new ZalneVio.Controls.ButtonPos();
            this.btnCancel = new ZalneVio.Controls.ButtonPos();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDays)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvDays
            // 
            this.dgvDays.AllowUserToAddRows = false;
            this.dgvDays.AllowUserToDeleteRows = false;
            this.dgvDays.AllowUserToResizeRows = false;
            this.dgvDays.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvDays.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDays.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.OfDay,
            this.BranchCode,
            this.ETypeid,
            this.logTime});
            this.dgvDays.IsSumColumns = false;
            this.dgvDays.MouseOverHighColor = System.Drawing.Color.LightSkyBlue;
            this.dgvDays.ReadOnly = true;
            this.dgvDays.RowHeadersVisible = false;
            this.dgvDays.RowTemplate.Height = 23;
            this.dgvDays.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDays.MultiSelect = false;
            this.dgvDays.Location = new System.Drawing.Point(8, 32);
            this.dgvDays.Name = "dgvDays";
            this.dgvDays.Size = new System.Drawing.Size(504, 160);
            this.dgvDays.TabIndex = 0;
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.Location = new System.Drawing.Point(8, 200);
            this.lblTip.Name = "lblTip";
            this.lblTip.TabIndex = 1;
            this.lblTip.Text = "删除最近一次日结后，该日可以继续做单。";
            // 
            // btnOk
            // 
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Location = new System.Drawing.Point(320, 236);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(90, 28);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "删除<Enter>";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Location = new System.Drawing.Point(422, 236);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消<Esc>";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ID
            // 
            this.ID.DataPropertyName = "ID";
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            this.ID.Visible = false;
            // 
            // OfDay
            // 
            this.OfDay.DataPropertyName = "OfDay";
            this.OfDay.HeaderText = "日结日期";
            this.OfDay.Name = "OfDay";
            this.OfDay.ReadOnly = true;
            this.OfDay.Width = 120;
            // 
            // BranchCode
            // 
            this.BranchCode.DataPropertyName = "BranchCode";
            this.BranchCode.HeaderText = "门店编号";
            this.BranchCode.Name = "BranchCode";
            this.BranchCode.ReadOnly = true;
            this.BranchCode.Width = 100;
            // 
            // ETypeid
            // 
            this.ETypeid.DataPropertyName = "ETypeid";
            this.ETypeid.HeaderText = "操作员";
            this.ETypeid.Name = "ETypeid";
            this.ETypeid.ReadOnly = true;
            this.ETypeid.Width = 100;
            // 
            // logTime
            // 
            this.logTime.DataPropertyName = "logTime";
            this.logTime.HeaderText = "日结时间";
            this.logTime.Name = "logTime";
            this.logTime.ReadOnly = true;
            this.logTime.Width = 150;
            // 
            // DeleteDayBanalces
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(520, 280);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.dgvDays);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeleteDayBanalces";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "日结删除";
            this.Load += new System.EventHandler(this.DeleteDayBanalces_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDays)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZalneVio.Controls.DataGridViewPos dgvDays;
        private ZalneVio.Controls.LabelPos lblTip;
        private ZalneVio.Controls.ButtonPos btnOk;
        private ZalneVio.Controls.ButtonPos btnCancel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn OfDay;
        private System.Windows.Forms.DataGridViewTextBoxColumn BranchCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ETypeid;
        private System.Windows.Forms.DataGridViewTextBoxColumn logTime;
    }
}
