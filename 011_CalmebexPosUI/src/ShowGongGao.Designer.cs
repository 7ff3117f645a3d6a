namespace Calmebex.PosUI
{
    partial class ShowGongGao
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
            this.dgvGongGao = new ZalneVio.Controls.DataGridViewPos();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Title = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FullName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SendTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IsRead = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Content = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtContent = new System.Windows.Forms.RichTextBox();
            this.btnClose = new ZalneVio.Controls.ButtonPos();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGongGao)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvGongGao
            // 
            this.dgvGongGao.AllowUserToAddRows = false;
            this.dgvGongGao.AllowUserToDeleteRows = false;
            this.dgvGongGao.AllowUserToResizeRows = false;
            this.dgvGongGao.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvGongGao.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGongGao.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.Title,
            this.FullName,
            this.SendTime,
            this.IsRead,
            this.Content});
            this.dgvGongGao.IsSumColumns = false;
            this.dgvGongGao.MouseOverHighColor = System.Drawing.Color.LightSkyBlue;
            this.dgvGongGao.ReadOnly = true;
            this.dgvGongGao.RowHeadersVisible = false;
            this.dgvGongGao.RowTemplate.Height = 23;
            this.dgvGongGao.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvGongGao.MultiSelect = false;
            this.dgvGongGao.Location = new System.Drawing.Point(8, 32);
            this.dgvGongGao.Name = "dgvGongGao";
            this.dgvGongGao.Size = new System.Drawing.Size(624, 150);
            this.dgvGongGao.TabIndex = 0;
            this.dgvGongGao.CurrentCellChanged += new System.EventHandler(this.dgvGongGao_CurrentCellChanged);
            // 
            // txtContent
            // 
            this.txtContent.ReadOnly = true;
            this.txtContent.Location = new System.Drawing.Point(8, 188);
            this.txtContent.Name = "txtContent";
            this.txtContent.Size = new System.Drawing.Size(624, 186);
            this.txtContent.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Location = new System.Drawing.Point(542, 382);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 28);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "关闭<Esc>";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // ID
            // 
            this.ID.DataPropertyName = "ID";
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            this.ID.Visible = false;
            // 
            // Title
            // 
            this.Title.DataPropertyName = "Title";
            this.Title.HeaderText = "标题";
            this.Title.Name = "Title";
            this.Title.ReadOnly = true;
            this.Title.Width = 260;
            // 
            // FullName
            // 
            this.FullName.DataPropertyName = "FullName";
            this.FullName.HeaderText = "发布人";
            this.FullName.Name = "FullName";
            this.FullName.ReadOnly = true;
            this.FullName.Width = 100;
            // 
            // SendTime
            // 
            this.SendTime.DataPropertyName = "SendTime";
            this.SendTime.HeaderText = "发布时间";
            this.SendTime.Name = "SendTime";
            this.SendTime.ReadOnly = true;
            this.SendTime.Width = 150;
            // 
            // IsRead
            // 
            this.IsRead.DataPropertyName = "IsRead";
            this.IsRead.HeaderText = "已读";
            this.IsRead.Name = "IsRead";
            this.IsRead.ReadOnly = true;
            this.IsRead.Visible = false;
            // 
            // Content
            // 
            this.Content.DataPropertyName = "Content";
            this.Content.HeaderText = "内容";
            this.Content.Name = "Content";
            this.Content.ReadOnly = true;
            this.Content.Visible = false;
            // 
            // ShowGongGao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(640, 420);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.txtContent);
            this.Controls.Add(this.dgvGongGao);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShowGongGao";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "公告查看";
            this.Load += new System.EventHandler(this.ShowGongGao_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGongGao)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZalneVio.Controls.DataGridViewPos dgvGongGao;
        private System.Windows.Forms.RichTextBox txtContent;
        private ZalneVio.Controls.ButtonPos btnClose;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Title;
        private System.Windows.Forms.DataGridViewTextBoxColumn FullName;
        private System.Windows.Forms.DataGridViewTextBoxColumn SendTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn IsRead;
        private System.Windows.Forms.DataGridViewTextBoxColumn Content;
    }
}
