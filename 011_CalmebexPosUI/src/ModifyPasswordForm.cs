/*
 * A dialog that lets the signed-in user change their password. The typed old password must equal
 * the value cached in UserInfo.PassWord, and the two new entries must match. Only then is
 * CommonUtils.ModifyPassWord called with the user code, the database and the new password.
 * Pressing Return moves focus from old, to new, to confirm, to the OK button, and Escape triggers
 * Cancel through CancelButton.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalneVio.Controls;
using Calmebex.PosBLL;
using Calmebex.MessageBoxForm;

namespace Calmebex.PosUI
{
    public class ModifyPasswordForm : Calmebex.PosSkin.SkinForm
    {
        private PanelPos panelPos1;
        private LabelPos labelPos3;
        private LabelPos labelPos2;
        private TextBoxPos OldPassWord;
        private LabelPos labelPos1;
        private ButtonPos btnOK;
        private ButtonPos BtnCancel;
        private TextBoxPos NewPassWord2;
        private TextBoxPos NewPassWord;
        private System.ComponentModel.IContainer components = null;

        public ModifyPasswordForm()
        {
            InitializeComponent();
        }

        #region 事件
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void OldPassWord_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                NewPassWord.Focus();
            }
        }

        private void NewPassWord_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                NewPassWord2.Focus();
            }
        }

        private void NewPassWord2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnOK.Focus();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The comparison is an exact, case-sensitive string match. On a mismatch the form
            // stays open and focus returns to the old-password box.
            if (OldPassWord.Text != Calmebex.PosBLL.UserInfo.PassWord)
            {
                ExtMessageBox.Show("旧密码错误！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                OldPassWord.Focus();
            }
            else if (NewPassWord.Text != NewPassWord2.Text)
            {
                ExtMessageBox.Show("两次输入的新密码不一致，请重新输入！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                NewPassWord.Focus();
            }
            else
            {
                string oldP=OldPassWord.Text;
                string newP=NewPassWord.Text;
                //更新密码
                string err = CommonUtils.ModifyPassWord(Calmebex.PosBLL.UserInfo.UserCode, Calmebex.PosBLL.UserInfo.DataBase, newP);
                // An empty string from ModifyPassWord counts as success. Any other value, null
                // included, shows the failure message and leaves the cached password unchanged.
                if (err == "")
                {
                    ExtMessageBox.Show("密码修改成功！");
                    // The cache is updated only after a successful change, so a later visit to
                    // this dialog checks against the new password.
                    Calmebex.PosBLL.UserInfo.PassWord = newP;      //修改全局信息
                    this.Close();
                       
                }
                else
                    ExtMessageBox.Show("密码修改失败,请重试！");
            }

        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each password box is masked with '*' and limited to 10 characters. With ControlBox off,
        /// the form has no title-bar close button.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModifyPasswordForm));
            this.panelPos1 = new PanelPos();
            this.NewPassWord2 = new TextBoxPos();
            this.NewPassWord = new TextBoxPos();
            this.labelPos3 = new LabelPos();
            this.labelPos2 = new LabelPos();
            this.OldPassWord = new TextBoxPos();
            this.labelPos1 = new LabelPos();
            this.btnOK = new ButtonPos();
            this.BtnCancel = new ButtonPos();
            this.panelPos1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelPos1
            // 
            this.panelPos1.BorderStyle = BorderStyle.FixedSingle;
            this.panelPos1.Controls.Add(this.NewPassWord2);
            this.panelPos1.Controls.Add(this.NewPassWord);
            this.panelPos1.Controls.Add(this.labelPos3);
            this.panelPos1.Controls.Add(this.labelPos2);
            this.panelPos1.Controls.Add(this.OldPassWord);
            this.panelPos1.Controls.Add(this.labelPos1);
            this.panelPos1.Location = new Point(12, 10);
            this.panelPos1.Name = "panelPos1";
            this.panelPos1.Size = new Size(333, 140);
            this.panelPos1.TabIndex = 0;
            // 
            // NewPassWord2
            // 
            this.NewPassWord2.BorderStyle = BorderStyle.FixedSingle;
            this.NewPassWord2.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.NewPassWord2.Location = new Point(137, 102);
            this.NewPassWord2.MaxLength = 10;
            this.NewPassWord2.Name = "NewPassWord2";
            this.NewPassWord2.PasswordChar = '*';
            this.NewPassWord2.Size = new Size(156, 26);
            this.NewPassWord2.TabIndex = 12;
            this.NewPassWord2.WaterMarkText = null;
            this.NewPassWord2.WaterMarkTextColor = Color.DarkGray;
            this.NewPassWord2.KeyDown += new KeyEventHandler(this.NewPassWord2_KeyDown);
            // 
            // NewPassWord
            // 
            this.NewPassWord.BorderStyle = BorderStyle.FixedSingle;
            this.NewPassWord.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.NewPassWord.Location = new Point(137, 59);
            this.NewPassWord.MaxLength = 10;
            this.NewPassWord.Name = "NewPassWord";
            this.NewPassWord.PasswordChar = '*';
            this.NewPassWord.Size = new Size(156, 26);
            this.NewPassWord.TabIndex = 11;
            this.NewPassWord.WaterMarkText = null;
            this.NewPassWord.WaterMarkTextColor = Color.DarkGray;
            this.NewPassWord.KeyDown += new KeyEventHandler(this.NewPassWord_KeyDown);
            // 
            // labelPos3
            // 
            this.labelPos3.AutoSize = true;
            this.labelPos3.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.labelPos3.Location = new Point(34, 104);
            this.labelPos3.Name = "labelPos3";
            this.labelPos3.Size = new Size(104, 16);
            this.labelPos3.TabIndex = 10;
            this.labelPos3.Text = "确认新密码：";
            // 
            // labelPos2
            // 
            this.labelPos2.AutoSize = true;
            this.labelPos2.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.labelPos2.Location = new Point(34, 61);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Size = new Size(104, 16);
            this.labelPos2.TabIndex = 8;
            this.labelPos2.Text = "输入新密码：";
            // 
            // OldPassWord
            // 
            this.OldPassWord.BorderStyle = BorderStyle.FixedSingle;
            this.OldPassWord.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.OldPassWord.Location = new Point(137, 17);
            this.OldPassWord.MaxLength = 10;
            this.OldPassWord.Name = "OldPassWord";
            this.OldPassWord.PasswordChar = '*';
            this.OldPassWord.Size = new Size(156, 26);
            this.OldPassWord.TabIndex = 7;
            this.OldPassWord.WaterMarkText = null;
            this.OldPassWord.WaterMarkTextColor = Color.DarkGray;
            this.OldPassWord.KeyDown += new KeyEventHandler(this.OldPassWord_KeyDown);
            // 
            // labelPos1
            // 
            this.labelPos1.AutoSize = true;
            this.labelPos1.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.labelPos1.Location = new Point(34, 19);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new Size(104, 16);
            this.labelPos1.TabIndex = 6;
            this.labelPos1.Text = "输入旧密码：";
            // 
            // btnOK
            // 
            this.btnOK.AutoBackGroungIamge = true;
            this.btnOK.BackgroundImage = ((Image)(resources.GetObject("btnOK.BackgroundImage")));
            this.btnOK.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnOK.FlatStyle = FlatStyle.Flat;
            this.btnOK.Font = new Font("宋体", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.ForeColor = Color.FromArgb(25, 102, 125);
            this.btnOK.Location = new Point(75, 165);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(70, 30);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确 定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // BtnCancel
            // 
            this.BtnCancel.AutoBackGroungIamge = true;
            this.BtnCancel.BackgroundImage = ((Image)(resources.GetObject("BtnCancel.BackgroundImage")));
            this.BtnCancel.BackgroundImageLayout = ImageLayout.Stretch;
            this.BtnCancel.DialogResult = DialogResult.Cancel;
            this.BtnCancel.FlatStyle = FlatStyle.Flat;
            this.BtnCancel.Font = new Font("宋体", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.BtnCancel.ForeColor = Color.FromArgb(25, 102, 125);
            this.BtnCancel.Location = new Point(211, 165);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new Size(70, 30);
            this.BtnCancel.TabIndex = 2;
            this.BtnCancel.Text = "取 消";
            this.BtnCancel.UseVisualStyleBackColor = true;
            this.BtnCancel.Click += new EventHandler(this.BtnCancel_Click);
            // 
            // ModifyPasswordForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new Size(357, 208);
            this.ControlBox = false;
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.panelPos1);
            this.MaximizeBox = false;
            this.Name = "ModifyPasswordForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "密码修改";
            this.panelPos1.ResumeLayout(false);
            this.panelPos1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
