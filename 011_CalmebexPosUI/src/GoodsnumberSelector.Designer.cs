namespace Calmebex.PosUI
{
    partial class GoodsnumberSelector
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
            this.lblPtype = new ZalneVio.Controls.LabelPos();
            this.lblKtype = new ZalneVio.Controls.LabelPos();
            this.dataGridViewPos1 = new ZalneVio.Controls.DataGridViewPos();
            this.goodsnumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProducedate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValiddate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOk = new ZalneVio.Controls.ButtonPos();
            this.btnCancel = new ZalneVio.Controls.ButtonPos();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPos1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPtype
            // 
            this.lblPtype.AutoSize = true;
            this.lblPtype.Location = new System.Drawing.Point(8, 36);
            this.lblPtype.Name = "lblPtype";
            this.lblPtype.TabIndex = 0;
            this.lblPtype.Text = "商品：";
            // 
            // lblKtype
            // 
            this.lblKtype.AutoSize = true;
            this.lblKtype.Location = new System.Drawing.Point(330, 36);
            this.lblKtype.Name = "lblKtype";
            this.lblKtype.TabIndex = 1;
            this.lblKtype.Text = "仓库：";
            // 
            // dataGridViewPos1
            // 
            this.dataGridViewPos1.AllowUserToAddRows = false;
            this.dataGridViewPos1.AllowUserToDeleteRows = false;
            this.dataGridViewPos1.AllowUserToResizeRows = false;
            this.dataGridViewPos1.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewPos1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPos1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.goodsnumber,
            this.qty,
            this.price,
            this.colProducedate,
            this.colValiddate});
            this.dataGridViewPos1.IsSumColumns = false;
            this.dataGridViewPos1.MouseOverHighColor = System.Drawing.Color.LightSkyBlue;
            this.dataGridViewPos1.ReadOnly = true;
            this.dataGridViewPos1.RowHeadersVisible = false;
            this.dataGridViewPos1.RowTemplate.Height = 23;
            this.dataGridViewPos1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewPos1.MultiSelect = false;
            this.dataGridViewPos1.Location = new System.Drawing.Point(8, 60);
            this.dataGridViewPos1.Name = "dataGridViewPos1";
            this.dataGridViewPos1.Size = new System.Drawing.Size(604, 254);
            this.dataGridViewPos1.TabIndex = 2;
            this.dataGridViewPos1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewPos1_CellDoubleClick);
            // 
            // btnOk
            // 
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Location = new System.Drawing.Point(420, 322);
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
            this.btnCancel.Location = new System.Drawing.Point(522, 322);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消<Esc>";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // goodsnumber
            // 
            this.goodsnumber.DataPropertyName = "goodsnumber";
            this.goodsnumber.HeaderText = "批号";
            this.goodsnumber.Name = "goodsnumber";
            this.goodsnumber.ReadOnly = true;
            this.goodsnumber.Width = 140;
            // 
            // qty
            // 
            this.qty.DataPropertyName = "qty";
            this.qty.HeaderText = "库存数量";
            this.qty.Name = "qty";
            this.qty.ReadOnly = true;
            this.qty.Width = 90;
            // 
            // price
            // 
            this.price.DataPropertyName = "price";
            this.price.HeaderText = "单价";
            this.price.Name = "price";
            this.price.ReadOnly = true;
            this.price.Width = 80;
            // 
            // colProducedate
            // 
            this.colProducedate.DataPropertyName = "producedate";
            this.colProducedate.HeaderText = "生产日期";
            this.colProducedate.Name = "colProducedate";
            this.colProducedate.ReadOnly = true;
            this.colProducedate.Width = 130;
            // 
            // colValiddate
            // 
            this.colValiddate.DataPropertyName = "validdate";
            this.colValiddate.HeaderText = "到期日期";
            this.colValiddate.Name = "colValiddate";
            this.colValiddate.ReadOnly = true;
            this.colValiddate.Width = 130;
            // 
            // GoodsnumberSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(620, 360);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.dataGridViewPos1);
            this.Controls.Add(this.lblKtype);
            this.Controls.Add(this.lblPtype);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GoodsnumberSelector";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "批号选择";
            this.Load += new System.EventHandler(this.GoodsnumberSelector_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPos1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZalneVio.Controls.LabelPos lblPtype;
        private ZalneVio.Controls.LabelPos lblKtype;
        private ZalneVio.Controls.DataGridViewPos dataGridViewPos1;
        private ZalneVio.Controls.ButtonPos btnOk;
        private ZalneVio.Controls.ButtonPos btnCancel;
        private System.Windows.Forms.DataGridViewTextBoxColumn goodsnumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn price;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProducedate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValiddate;
    }
}
