/*
 * Edits a detail-line remark. Load fills the box from RetailVar.DetailComment, and confirming (by
 * button or Enter) writes the text back and closes with OK only if it fits in 255 bytes. Cancel or
 * Esc closes without saving.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calmebex.PosSkin;
using ZalneVio.Controls;
using Calmebex.MessageBoxForm;

namespace Calmebex.PosUI
{
    public class CommentDescription : SkinForm
    {
        public Dictionary<String, String> queryParameter;
        public string text;
        private ButtonPos btnCancel;
        private ButtonPos btnEnter;
        private RichTextBoxPos rtbDetailComment;
        private System.ComponentModel.IContainer components = null;

        public CommentDescription()
        {
            InitializeComponent();
        }

        private void btnEnter_Click(object sender, EventArgs e)
        {
            queryParameter = new Dictionary<string, string>();

            text = rtbDetailComment.Text;
            // The limit counts bytes, not characters. Rejected text keeps the dialog open for
            // editing.
            if (GetLength(text) > 255)
            {
                ExtMessageBox.Show("输入字符超过最大字符");
                return;
            }
            // Stored in the shared RetailVar.DetailComment, which Load reads the next time the
            // dialog opens.
            RetailVar.DetailComment = rtbDetailComment.Text;
            // Setting DialogResult on a modal form closes it.
            this.DialogResult = DialogResult.OK;

        }
        /// <summary>
        /// 求字符串的长度
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private int GetLength(string str)
        {
            if (str == null || str.Length == 0)
            {
                return 0;
            }
            // Encoding.Default decides the count: where it stores a Chinese character in two
            // bytes, 128 such characters make 256 bytes and fail the check.
            byte[] by = System.Text.Encoding.Default.GetBytes(str);
            return by.Length;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// KeyPreview gives the form keys first, so Enter confirms even while the text box has
        /// focus.
        /// </summary>
        private void CommentDescription_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                btnEnter_Click(sender, e);
        }

        private void CommentDescription_Load(object sender, EventArgs e)
        {
            rtbDetailComment.Text = RetailVar.DetailComment;
            rtbDetailComment.Focus();
            this.ActiveControl = rtbDetailComment;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommentDescription));
            btnCancel = new ZalneVio.Controls.ButtonPos();
            btnEnter = new ZalneVio.Controls.ButtonPos();
            rtbDetailComment = new ZalneVio.Controls.RichTextBoxPos();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.AutoBackGroungIamge = true;
            btnCancel.BackgroundImage = (System.Drawing.Image)resources.GetObject("btnCancel.BackgroundImage");
            btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.FlatAppearance.BorderSize = 0;
            btnCancel.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnCancel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            btnCancel.Location = new System.Drawing.Point(219, 164);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(102, 23);
            btnCancel.TabIndex = 10;
            btnCancel.Text = "取消<Esc>";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            // 
            // btnEnter
            // 
            btnEnter.AutoBackGroungIamge = true;
            btnEnter.BackgroundImage = (System.Drawing.Image)resources.GetObject("btnEnter.BackgroundImage");
            btnEnter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            btnEnter.FlatAppearance.BorderSize = 0;
            btnEnter.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            btnEnter.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btnEnter.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            btnEnter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnEnter.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            btnEnter.Location = new System.Drawing.Point(16, 165);
            btnEnter.Name = "btnEnter";
            btnEnter.Size = new System.Drawing.Size(97, 23);
            btnEnter.TabIndex = 8;
            btnEnter.Text = "确定<Enter>";
            btnEnter.UseVisualStyleBackColor = true;
            btnEnter.Click += new System.EventHandler(btnEnter_Click);
            // 
            // rtbDetailComment
            // 
            rtbDetailComment.Location = new System.Drawing.Point(16, 27);
            rtbDetailComment.Name = "rtbDetailComment";
            rtbDetailComment.Size = new System.Drawing.Size(305, 131);
            rtbDetailComment.TabIndex = 11;
            rtbDetailComment.Text = "";
            // 
            // CommentDescription
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(337, 196);
            ControlBox = false;
            Controls.Add(rtbDetailComment);
            Controls.Add(btnCancel);
            Controls.Add(btnEnter);
            KeyPreview = true;
            Name = "CommentDescription";
            ShowIcon = false;
            ShowInTaskbar = false;
            ShowTitle = true;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "明细行备注";
            Load += new System.EventHandler(CommentDescription_Load);
            KeyDown += new System.Windows.Forms.KeyEventHandler(CommentDescription_KeyDown);
            ResumeLayout(false);
        }
    }
}
