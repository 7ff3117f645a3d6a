namespace Calmebex.PosUI
{
    partial class FreeCustomItemSelector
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
            this.dataGridViewPos1.IsSumColumns = false;
            this.dataGridViewPos1.MouseOverHighColor = System.Drawing.Color.LightSkyBlue;
            this.dataGridViewPos1.ReadOnly = true;
            this.dataGridViewPos1.RowHeadersVisible = false;
            this.dataGridViewPos1.RowTemplate.Height = 23;
            this.dataGridViewPos1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewPos1.MultiSelect = false;
            this.dataGridViewPos1.AutoGenerateColumns = true;
            this.dataGridViewPos1.Location = new System.Drawing.Point(8, 32);
            this.dataGridViewPos1.Name = "dataGridViewPos1";
            this.dataGridViewPos1.Size = new System.Drawing.Size(444, 282);
            this.dataGridViewPos1.TabIndex = 0;
            this.dataGridViewPos1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewPos1_CellDoubleClick);
            // 
            // btnOk
            // 
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Location = new System.Drawing.Point(260, 322);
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
            this.btnCancel.Location = new System.Drawing.Point(362, 322);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消<Esc>";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FreeCustomItemSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(460, 360);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.dataGridViewPos1);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FreeCustomItemSelector";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "自由项选择";
            this.Load += new System.EventHandler(this.FreeCustomItemSelector_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPos1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZalneVio.Controls.DataGridViewPos dataGridViewPos1;
        private ZalneVio.Controls.ButtonPos btnOk;
        private ZalneVio.Controls.ButtonPos btnCancel;
    }
}
