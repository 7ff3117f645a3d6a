namespace Calmebex.PosUI
{
    partial class ElectronicScaleSend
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
            this.labelPos1 = new ZalneVio.Controls.LabelPos();
            this.cmbInterface = new ZalneVio.Controls.ComboBoxPos();
            this.lblMsg = new ZalneVio.Controls.LabelPos();
            this.labelPos2 = new ZalneVio.Controls.LabelPos();
            this.txtIp = new ZalneVio.Controls.TextBoxPos();
            this.btnAddIp = new ZalneVio.Controls.ButtonPos();
            this.dgvIp = new ZalneVio.Controls.DataGridViewPos();
            this.labelPos3 = new ZalneVio.Controls.LabelPos();
            this.txtPtype = new ZalneVio.Controls.TextBoxPos();
            this.btnAddPtype = new ZalneVio.Controls.ButtonPos();
            this.dgvPtype = new ZalneVio.Controls.DataGridViewPos();
            this.btnDelete = new ZalneVio.Controls.ButtonPos();
            this.btnSend = new ZalneVio.Controls.ButtonPos();
            this.btnClose = new ZalneVio.Controls.ButtonPos();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPtype)).BeginInit();
            this.SuspendLayout();
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.Location = new System.Drawing.Point(12, 46);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(80, 12);
            this.labelPos1.TabIndex = 0;
            this.labelPos1.Text = "电子秤接口：";
            // 
            // cmbInterface
            // 
            this.cmbInterface.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInterface.Location = new System.Drawing.Point(92, 42);
            this.cmbInterface.Name = "cmbInterface";
            this.cmbInterface.Size = new System.Drawing.Size(220, 20);
            this.cmbInterface.TabIndex = 1;
            this.cmbInterface.SelectedIndexChanged += new System.EventHandler(this.cmbInterface_SelectedIndexChanged);
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.Location = new System.Drawing.Point(320, 46);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(360, 12);
            this.lblMsg.TabIndex = 2;
            this.lblMsg.Text = "";
            // 
            // labelPos2
            // 
            this.labelPos2.AutoSize = true;
            this.labelPos2.Location = new System.Drawing.Point(12, 76);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Size = new System.Drawing.Size(80, 12);
            this.labelPos2.TabIndex = 3;
            this.labelPos2.Text = "秤IP地址：";
            // 
            // txtIp
            // 
            this.txtIp.Location = new System.Drawing.Point(92, 72);
            this.txtIp.Name = "txtIp";
            this.txtIp.Size = new System.Drawing.Size(140, 21);
            this.txtIp.TabIndex = 4;
            // 
            // btnAddIp
            // 
            this.btnAddIp.Location = new System.Drawing.Point(238, 70);
            this.btnAddIp.Name = "btnAddIp";
            this.btnAddIp.Size = new System.Drawing.Size(74, 26);
            this.btnAddIp.TabIndex = 5;
            this.btnAddIp.Text = "添加IP";
            this.btnAddIp.Click += new System.EventHandler(this.btnAddIp_Click);
            // 
            // dgvIp
            // 
            this.dgvIp.AllowUserToAddRows = false;
            this.dgvIp.AllowUserToDeleteRows = false;
            this.dgvIp.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvIp.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvIp.RowHeadersVisible = false;
            this.dgvIp.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvIp.Location = new System.Drawing.Point(12, 102);
            this.dgvIp.Name = "dgvIp";
            this.dgvIp.Size = new System.Drawing.Size(300, 300);
            this.dgvIp.TabIndex = 6;
            // 
            // labelPos3
            // 
            this.labelPos3.AutoSize = true;
            this.labelPos3.Location = new System.Drawing.Point(320, 76);
            this.labelPos3.Name = "labelPos3";
            this.labelPos3.Size = new System.Drawing.Size(80, 12);
            this.labelPos3.TabIndex = 7;
            this.labelPos3.Text = "称重商品：";
            // 
            // txtPtype
            // 
            this.txtPtype.Location = new System.Drawing.Point(400, 72);
            this.txtPtype.Name = "txtPtype";
            this.txtPtype.Size = new System.Drawing.Size(200, 21);
            this.txtPtype.TabIndex = 8;
            // 
            // btnAddPtype
            // 
            this.btnAddPtype.Location = new System.Drawing.Point(606, 70);
            this.btnAddPtype.Name = "btnAddPtype";
            this.btnAddPtype.Size = new System.Drawing.Size(74, 26);
            this.btnAddPtype.TabIndex = 9;
            this.btnAddPtype.Text = "添加商品";
            this.btnAddPtype.Click += new System.EventHandler(this.btnAddPtype_Click);
            // 
            // dgvPtype
            // 
            this.dgvPtype.AllowUserToAddRows = false;
            this.dgvPtype.AllowUserToDeleteRows = false;
            this.dgvPtype.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvPtype.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPtype.RowHeadersVisible = false;
            this.dgvPtype.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPtype.Location = new System.Drawing.Point(320, 102);
            this.dgvPtype.Name = "dgvPtype";
            this.dgvPtype.Size = new System.Drawing.Size(360, 300);
            this.dgvPtype.TabIndex = 10;
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(408, 412);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(84, 32);
            this.btnDelete.TabIndex = 11;
            this.btnDelete.Text = "删除行";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(500, 412);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(84, 32);
            this.btnSend.TabIndex = 12;
            this.btnSend.Text = "传输";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(596, 412);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(84, 32);
            this.btnClose.TabIndex = 13;
            this.btnClose.Text = "关闭<Esc>";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // ElectronicScaleSend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(692, 456);
            this.Controls.Add(this.labelPos1);
            this.Controls.Add(this.cmbInterface);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.labelPos2);
            this.Controls.Add(this.txtIp);
            this.Controls.Add(this.btnAddIp);
            this.Controls.Add(this.dgvIp);
            this.Controls.Add(this.labelPos3);
            this.Controls.Add(this.txtPtype);
            this.Controls.Add(this.btnAddPtype);
            this.Controls.Add(this.dgvPtype);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.btnClose);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ElectronicScaleSend";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "电子秤传输";
            this.Load += new System.EventHandler(this.ElectronicScaleSend_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvIp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPtype)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ZalneVio.Controls.LabelPos labelPos1;
        private ZalneVio.Controls.ComboBoxPos cmbInterface;
        private ZalneVio.Controls.LabelPos lblMsg;
        private ZalneVio.Controls.LabelPos labelPos2;
        private ZalneVio.Controls.TextBoxPos txtIp;
        private ZalneVio.Controls.ButtonPos btnAddIp;
        private ZalneVio.Controls.DataGridViewPos dgvIp;
        private ZalneVio.Controls.LabelPos labelPos3;
        private ZalneVio.Controls.TextBoxPos txtPtype;
        private ZalneVio.Controls.ButtonPos btnAddPtype;
        private ZalneVio.Controls.DataGridViewPos dgvPtype;
        private ZalneVio.Controls.ButtonPos btnDelete;
        private ZalneVio.Controls.ButtonPos btnSend;
        private ZalneVio.Controls.ButtonPos btnClose;
    }
}
