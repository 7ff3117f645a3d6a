namespace ZalneVio.Controls.TouchScreenControl {
    partial class EditControlBar {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 组件设计器生成的代码
        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.txbVipCardCode = new System.Windows.Forms.TextBox();
            this.labelPos4 = new ZalneVio.Controls.LabelPos();
            this.labelPos3 = new ZalneVio.Controls.LabelPos();
            this.labelPos2 = new ZalneVio.Controls.LabelPos();
            this.labelPos1 = new ZalneVio.Controls.LabelPos();
            this.pictureBoxPos2 = new ZalneVio.Controls.PictureBoxPos();
            this.pictureBoxPos1 = new ZalneVio.Controls.PictureBoxPos();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPos2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPos1)).BeginInit();
            this.SuspendLayout();
            // 
            // txbVipCardCode
            // 
            this.txbVipCardCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.txbVipCardCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txbVipCardCode.Font = new System.Drawing.Font("微软雅黑", 28F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txbVipCardCode.Location = new System.Drawing.Point(400, 4);
            this.txbVipCardCode.Name = "txbVipCardCode";
            this.txbVipCardCode.Size = new System.Drawing.Size(100, 37);
            this.txbVipCardCode.TabIndex = 4;
            // 
            // labelPos4
            // 
            this.labelPos4.BackColor = System.Drawing.Color.White;
            this.labelPos4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labelPos4.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelPos4.ForeColor = System.Drawing.Color.Black;
            this.labelPos4.Location = new System.Drawing.Point(276, 0);
            this.labelPos4.Name = "labelPos4";
            this.labelPos4.Size = new System.Drawing.Size(92, 48);
            this.labelPos4.TabIndex = 3;
            this.labelPos4.Text = "修改密码";
            this.labelPos4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPos4.Click += new System.EventHandler(this.labelPos4_Click);
            // 
            // labelPos3
            // 
            this.labelPos3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(90)))), ((int)(((byte)(150)))));
            this.labelPos3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labelPos3.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelPos3.ForeColor = System.Drawing.Color.White;
            this.labelPos3.Location = new System.Drawing.Point(184, 0);
            this.labelPos3.Name = "labelPos3";
            this.labelPos3.Size = new System.Drawing.Size(92, 48);
            this.labelPos3.TabIndex = 2;
            this.labelPos3.Text = "充值";
            this.labelPos3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPos3.Click += new System.EventHandler(this.labelPos3_Click);
            // 
            // labelPos2
            // 
            this.labelPos2.BackColor = System.Drawing.Color.White;
            this.labelPos2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labelPos2.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.labelPos2.ForeColor = System.Drawing.Color.Black;
            this.labelPos2.Location = new System.Drawing.Point(92, 0);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Size = new System.Drawing.Size(92, 48);
            this.labelPos2.TabIndex = 1;
            this.labelPos2.Text = "新增";
            this.labelPos2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPos2.Click += new System.EventHandler(this.labelPos2_Click);
            // 
            // labelPos1
            // 
            this.labelPos1.BackColor = System.Drawing.Color.White;
            this.labelPos1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labelPos1.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.labelPos1.ForeColor = System.Drawing.Color.Black;
            this.labelPos1.Location = new System.Drawing.Point(0, 0);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(92, 48);
            this.labelPos1.TabIndex = 0;
            this.labelPos1.Text = "编辑";
            this.labelPos1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPos1.Click += new System.EventHandler(this.labelPos1_Click);
            // 
            // pictureBoxPos2
            // 
            this.pictureBoxPos2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.pictureBoxPos2.BackgroundImage = Images.icon_keyboard;
            this.pictureBoxPos2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBoxPos2.Location = new System.Drawing.Point(700, 4);
            this.pictureBoxPos2.Name = "pictureBoxPos2";
            this.pictureBoxPos2.Size = new System.Drawing.Size(50, 40);
            this.pictureBoxPos2.TabIndex = 6;
            this.pictureBoxPos2.TabStop = false;
            // 
            // pictureBoxPos1
            // 
            this.pictureBoxPos1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.pictureBoxPos1.BackgroundImage = Images.case_icon_bankcard;
            this.pictureBoxPos1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBoxPos1.Location = new System.Drawing.Point(650, 4);
            this.pictureBoxPos1.Name = "pictureBoxPos1";
            this.pictureBoxPos1.Size = new System.Drawing.Size(50, 40);
            this.pictureBoxPos1.TabIndex = 5;
            this.pictureBoxPos1.TabStop = false;
            // 
            // EditControlBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.pictureBoxPos2);
            this.Controls.Add(this.pictureBoxPos1);
            this.Controls.Add(this.labelPos4);
            this.Controls.Add(this.labelPos3);
            this.Controls.Add(this.labelPos2);
            this.Controls.Add(this.txbVipCardCode);
            this.Controls.Add(this.labelPos1);
            this.Name = "EditControlBar";
            this.Size = new System.Drawing.Size(760, 48);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPos2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPos1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public LabelPos btnEdit {
            get { return labelPos1; }
            set { labelPos1 = value; }
        }

        public LabelPos btnAdd {
            get { return labelPos2; }
            set { labelPos2 = value; }
        }

        public LabelPos btnCharge{
            get { return labelPos3; }
            set { labelPos3 = value; }
        }

        public LabelPos btnChangePassword{
            get { return labelPos4; }
            set { labelPos4 = value; }
        }

        public PictureBoxPos btnReadCard
        {
            get { return pictureBoxPos1; }
            set { pictureBoxPos1 = value; }
        }

        public PictureBoxPos vKeyboard{
            get { return pictureBoxPos2; }
            set { pictureBoxPos2 = value; }
        }

        public System.Windows.Forms.TextBox txbVipCardCode;
        private LabelPos labelPos1;
        private LabelPos labelPos2;
        private LabelPos labelPos3;
        private LabelPos labelPos4;
        private PictureBoxPos pictureBoxPos1;
        private PictureBoxPos pictureBoxPos2;
    }
}
