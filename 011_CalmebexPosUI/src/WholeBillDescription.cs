/*
 * Dialog for editing the whole-bill description held in RetailVar.BillDescription. On load, the
 * rich text box is filled from that value and focused. Enter, from the button or the key, writes
 * the text back after a byte-length check, while Cancel or Esc closes without saving. The
 * RetailForm passed in is used only to show a tip when the register is locked.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Calmebex.PosSkin;
using Calmebex.MessageBoxForm;


namespace Calmebex.PosUI
{
    /// <summary>
    /// 整单说明
    /// </summary>
    public class WholeBillDescription : SkinForm
    {
        #region 控件

        private ZalneVio.Controls.ButtonPos btnCancel;
        private ZalneVio.Controls.ButtonPos btnEnter;
        private ZalneVio.Controls.RichTextBoxPos rtbBillDescription;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WholeBillDescription));
            this.rtbBillDescription = new ZalneVio.Controls.RichTextBoxPos();
            this.btnCancel = new ZalneVio.Controls.ButtonPos();
            this.btnEnter = new ZalneVio.Controls.ButtonPos();
            this.SuspendLayout();
            // 
            // rtbBillDescription
            // 
            this.rtbBillDescription.Location = new System.Drawing.Point(16, 27);
            this.rtbBillDescription.Name = "rtbBillDescription";
            this.rtbBillDescription.Size = new System.Drawing.Size(305, 131);
            this.rtbBillDescription.TabIndex = 11;
            this.rtbBillDescription.Text = "";
            // 
            // btnCancel
            // 
            this.btnCancel.AutoBackGroungIamge = true;
            this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.btnCancel.Location = new System.Drawing.Point(219, 164);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(102, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "取消<Esc>";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnEnter
            // 
            this.btnEnter.AutoBackGroungIamge = true;
            this.btnEnter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnEnter.BackgroundImage")));
            this.btnEnter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnEnter.FlatAppearance.BorderSize = 0;
            this.btnEnter.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnEnter.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnEnter.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnEnter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEnter.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            this.btnEnter.Location = new System.Drawing.Point(16, 165);
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Size = new System.Drawing.Size(97, 23);
            this.btnEnter.TabIndex = 8;
            this.btnEnter.Text = "确定<Enter>";
            this.btnEnter.UseVisualStyleBackColor = true;
            this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
            // 
            // WholeBillDescription
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(337, 196);
            this.ControlBox = false;
            this.Controls.Add(this.rtbBillDescription);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnEnter);
            this.KeyPreview = true;
            this.Name = "WholeBillDescription";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "整单说明";
            this.Load += new System.EventHandler(this.WholeBillDescription_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WholeBillDescription_KeyDown);
            this.ResumeLayout(false);
        }

        #endregion

        #region 变量
        RetailForm Retail;
        public Dictionary<string, string> queryParameter;
        #endregion

        #region 构造函数

        public WholeBillDescription(RetailForm Retail1)
        {
            InitializeComponent();

            Retail = Retail1;
        }

        #endregion

        #region 界面事件

        private void btnEnter_Click(object sender, EventArgs e)
        {
            // When the register is Locked, the text is not stored, a tip is shown instead, and the
            // dialog still closes with OK.
            if (RetailVar.RetailCurrState != Calmebex.Enums.RetailState.Locked)
            {
                // Length is measured in bytes of Encoding.Default. Where Chinese takes two bytes,
                // 128 Chinese characters give 256 and are rejected.
                if (GetLength(rtbBillDescription.Text) > 255)
                {
                    ExtMessageBox.Show("输入字符超过最大字符！");
                    return;
                }
                RetailVar.BillDescription = rtbBillDescription.Text;
            }
            else
            {
                Retail.lblTip.Text = "当前状态不能修改备注！";
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 汉字字符占两个字节数组
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private int GetLength(string str)
        {
            // Null or empty text counts as zero, so it always passes the limit.
            if (str == null || str.Length == 0)
            {
                return 0;
            }
            byte[] b = Encoding.Default.GetBytes(str);
            return b.Length;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void WholeBillDescription_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see Enter first, so the text is confirmed even while the
            // text box has focus.
            if (e.KeyCode == Keys.Enter)
                this.btnEnter_Click(sender, e);
        }

        private void WholeBillDescription_Load(object sender, EventArgs e)
        {
            rtbBillDescription.Text = RetailVar.BillDescription;
            rtbBillDescription.Focus();
            // Setting ActiveControl keeps the text box focused when the form is shown.
            this.ActiveControl = rtbBillDescription;
        }

        #endregion
    }
}
