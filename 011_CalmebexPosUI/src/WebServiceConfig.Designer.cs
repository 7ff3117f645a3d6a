namespace Calmebex.PosUI
{
    partial class WebServiceConfig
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WebServiceConfig));
            this.btnCancel = new ZalneVio.Controls.ButtonPos();
            this.btnOk = new ZalneVio.Controls.ButtonPos();
            this.groupBoxPos1 = new ZalneVio.Controls.GroupBoxPos();
            this.ZTcode = new ZalneVio.Controls.ComboBoxPos();
            this.labelPos7 = new ZalneVio.Controls.LabelPos();
            this.labelPos8 = new ZalneVio.Controls.LabelPos();
            this.kusercode = new ZalneVio.Controls.ComboBoxPos();
            this.labelPos6 = new ZalneVio.Controls.LabelPos();
            this.labelPos5 = new ZalneVio.Controls.LabelPos();
            this.labelPos4 = new ZalneVio.Controls.LabelPos();
            this.poscode = new ZalneVio.Controls.ComboBoxPos();
            this.webservice = new ZalneVio.Controls.TextBoxPos();
            this.labelPos3 = new ZalneVio.Controls.LabelPos();
            this.labelPos2 = new ZalneVio.Controls.LabelPos();
            this.labelPos1 = new ZalneVio.Controls.LabelPos();
            this.labelPos9 = new ZalneVio.Controls.LabelPos();
            this.BtnProxy = new ZalneVio.Controls.ButtonPos();
            this.groupBoxPos1.SuspendLayout();
            this.SuspendLayout();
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
            this.btnCancel.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnCancel.Location = new System.Drawing.Point(339, 232);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 29);
            this.btnCancel.TabIndex = 2;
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
            this.btnOk.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnOk.Location = new System.Drawing.Point(22, 232);
            this.btnOk.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(125, 29);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "确定<Enter>";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // groupBoxPos1
            // 
            this.groupBoxPos1.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxPos1.Controls.Add(this.ZTcode);
            this.groupBoxPos1.Controls.Add(this.labelPos7);
            this.groupBoxPos1.Controls.Add(this.labelPos8);
            this.groupBoxPos1.Controls.Add(this.kusercode);
            this.groupBoxPos1.Controls.Add(this.labelPos6);
            this.groupBoxPos1.Controls.Add(this.labelPos5);
            this.groupBoxPos1.Controls.Add(this.labelPos4);
            this.groupBoxPos1.Controls.Add(this.poscode);
            this.groupBoxPos1.Controls.Add(this.webservice);
            this.groupBoxPos1.Controls.Add(this.labelPos3);
            this.groupBoxPos1.Controls.Add(this.labelPos2);
            this.groupBoxPos1.Controls.Add(this.labelPos1);
            this.groupBoxPos1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBoxPos1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            this.groupBoxPos1.Location = new System.Drawing.Point(22, 54);
            this.groupBoxPos1.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.groupBoxPos1.Name = "groupBoxPos1";
            this.groupBoxPos1.Padding = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.groupBoxPos1.Size = new System.Drawing.Size(427, 172);
            this.groupBoxPos1.TabIndex = 0;
            this.groupBoxPos1.TabStop = false;
            this.groupBoxPos1.Text = "POS信息相关配置";
            // 
            // ZTcode
            // 
            this.ZTcode.DisplayMember = "ZTName";
            this.ZTcode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ZTcode.FormattingEnabled = true;
            this.ZTcode.Location = new System.Drawing.Point(112, 68);
            this.ZTcode.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.ZTcode.Name = "ZTcode";
            this.ZTcode.Size = new System.Drawing.Size(268, 22);
            this.ZTcode.TabIndex = 4;
            this.ZTcode.ValueMember = "BaseName";
            this.ZTcode.SelectedIndexChanged += new System.EventHandler(this.ZTcode_SelectedIndexChanged);
            this.ZTcode.DataSourceChanged += new System.EventHandler(this.ZTcode_DataSourceChanged);
            this.ZTcode.Enter += new System.EventHandler(this.ZTcode_Enter);
            // 
            // labelPos7
            // 
            this.labelPos7.AutoSize = true;
            this.labelPos7.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelPos7.Location = new System.Drawing.Point(384, 71);
            this.labelPos7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPos7.Name = "labelPos7";
            this.labelPos7.Size = new System.Drawing.Size(35, 14);
            this.labelPos7.TabIndex = 11;
            this.labelPos7.Text = "[F3]";
            // 
            // labelPos8
            // 
            this.labelPos8.AutoSize = true;
            this.labelPos8.Location = new System.Drawing.Point(16, 71);
            this.labelPos8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPos8.Name = "labelPos8";
            this.labelPos8.Size = new System.Drawing.Size(91, 14);
            this.labelPos8.TabIndex = 10;
            this.labelPos8.Text = "服务器账套：";
            // 
            // kusercode
            // 
            this.kusercode.DisplayMember = "KUserCode";
            this.kusercode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.kusercode.FormattingEnabled = true;
            this.kusercode.Location = new System.Drawing.Point(112, 104);
            this.kusercode.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.kusercode.Name = "kusercode";
            this.kusercode.Size = new System.Drawing.Size(268, 22);
            this.kusercode.TabIndex = 5;
            this.kusercode.ValueMember = "KID";
            this.kusercode.SelectedIndexChanged += new System.EventHandler(this.branchcode_SelectedIndexChanged);
            this.kusercode.DataSourceChanged += new System.EventHandler(this.branchcode_DataSourceChanged);
            this.kusercode.Enter += new System.EventHandler(this.branchcode_Enter);
            // 
            // labelPos6
            // 
            this.labelPos6.AutoSize = true;
            this.labelPos6.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelPos6.Location = new System.Drawing.Point(383, 144);
            this.labelPos6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPos6.Name = "labelPos6";
            this.labelPos6.Size = new System.Drawing.Size(35, 14);
            this.labelPos6.TabIndex = 8;
            this.labelPos6.Text = "[F6]";
            // 
            // labelPos5
            // 
            this.labelPos5.AutoSize = true;
            this.labelPos5.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelPos5.Location = new System.Drawing.Point(383, 107);
            this.labelPos5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPos5.Name = "labelPos5";
            this.labelPos5.Size = new System.Drawing.Size(35, 14);
            this.labelPos5.TabIndex = 7;
            this.labelPos5.Text = "[F5]";
            // 
            // labelPos4
            // 
            this.labelPos4.AutoSize = true;
            this.labelPos4.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelPos4.Location = new System.Drawing.Point(383, 32);
            this.labelPos4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPos4.Name = "labelPos4";
            this.labelPos4.Size = new System.Drawing.Size(35, 14);
            this.labelPos4.TabIndex = 6;
            this.labelPos4.Text = "[F2]";
            // 
            // poscode
            // 
            this.poscode.DisplayMember = "posusercode";
            this.poscode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.poscode.FormattingEnabled = true;
            this.poscode.Location = new System.Drawing.Point(112, 141);
            this.poscode.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.poscode.Name = "poscode";
            this.poscode.Size = new System.Drawing.Size(268, 22);
            this.poscode.TabIndex = 6;
            this.poscode.ValueMember = "posid";
            this.poscode.Enter += new System.EventHandler(this.poscode_Enter);
            // 
            // webservice
            // 
            this.webservice.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.webservice.BorderColor = System.Drawing.Color.Empty;
            this.webservice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.webservice.Location = new System.Drawing.Point(112, 30);
            this.webservice.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.webservice.Name = "webservice";
            this.webservice.Size = new System.Drawing.Size(269, 23);
            this.webservice.TabIndex = 3;
            this.webservice.Text = "http://";
            this.webservice.WaterMarkText = null;
            this.webservice.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos3
            // 
            this.labelPos3.AutoSize = true;
            this.labelPos3.Location = new System.Drawing.Point(23, 144);
            this.labelPos3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPos3.Name = "labelPos3";
            this.labelPos3.Size = new System.Drawing.Size(84, 14);
            this.labelPos3.TabIndex = 2;
            this.labelPos3.Text = "POS机编号：";
            // 
            // labelPos2
            // 
            this.labelPos2.AutoSize = true;
            this.labelPos2.Location = new System.Drawing.Point(27, 107);
            this.labelPos2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Size = new System.Drawing.Size(77, 14);
            this.labelPos2.TabIndex = 1;
            this.labelPos2.Text = "仓库编号：";
            // 
            // labelPos1
            // 
            this.labelPos1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPos1.AutoSize = true;
            this.labelPos1.Location = new System.Drawing.Point(13, 32);
            this.labelPos1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(91, 14);
            this.labelPos1.TabIndex = 0;
            this.labelPos1.Text = "服务器地址：";
            // 
            // labelPos9
            // 
            this.labelPos9.AutoSize = true;
            this.labelPos9.BackColor = System.Drawing.Color.Transparent;
            this.labelPos9.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPos9.Location = new System.Drawing.Point(26, 30);
            this.labelPos9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPos9.Name = "labelPos9";
            this.labelPos9.Size = new System.Drawing.Size(259, 14);
            this.labelPos9.TabIndex = 3;
            this.labelPos9.Text = "系统没有相关的配置信息，请进行配置！";
            // 
            // BtnProxy
            // 
            this.BtnProxy.AutoBackGroungIamge = true;
            this.BtnProxy.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnProxy.BackgroundImage")));
            this.BtnProxy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BtnProxy.FlatAppearance.BorderSize = 0;
            this.BtnProxy.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.BtnProxy.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.BtnProxy.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.BtnProxy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnProxy.Font = new System.Drawing.Font("宋体", 14.25F);
            this.BtnProxy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.BtnProxy.Location = new System.Drawing.Point(183, 232);
            this.BtnProxy.Name = "BtnProxy";
            this.BtnProxy.Size = new System.Drawing.Size(125, 29);
            this.BtnProxy.TabIndex = 4;
            this.BtnProxy.Text = "代理设置<D>";
            this.BtnProxy.UseVisualStyleBackColor = true;
            this.BtnProxy.Click += new System.EventHandler(this.OnBtnProxyClick);
            // 
            // WebServiceConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(475, 270);
            this.Controls.Add(this.BtnProxy);
            this.Controls.Add(this.labelPos9);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBoxPos1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.MaximizeBox = false;
            this.Name = "WebServiceConfig";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "POS信息配置";
            this.Load += new System.EventHandler(this.WebServiceConfig_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WebServiceConfig_KeyDown);
            this.groupBoxPos1.ResumeLayout(false);
            this.groupBoxPos1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private ZalneVio.Controls.GroupBoxPos groupBoxPos1;
        private ZalneVio.Controls.TextBoxPos webservice;
        private ZalneVio.Controls.LabelPos labelPos3;
        private ZalneVio.Controls.LabelPos labelPos2;
        private ZalneVio.Controls.LabelPos labelPos1;
        private ZalneVio.Controls.ComboBoxPos poscode;
        private ZalneVio.Controls.ButtonPos btnOk;
        private ZalneVio.Controls.ButtonPos btnCancel;
        private ZalneVio.Controls.LabelPos labelPos6;
        private ZalneVio.Controls.LabelPos labelPos5;
        private ZalneVio.Controls.LabelPos labelPos4;
        private ZalneVio.Controls.ComboBoxPos kusercode;
        private ZalneVio.Controls.ComboBoxPos ZTcode;
        private ZalneVio.Controls.LabelPos labelPos7;
        private ZalneVio.Controls.LabelPos labelPos8;
        private ZalneVio.Controls.LabelPos labelPos9;
        private ZalneVio.Controls.ButtonPos BtnProxy;
    }
}
