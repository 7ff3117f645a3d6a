/*
 * Asks for an original sale's bill code, opens BackListForm to pick the bill, and turns the chosen
 * bill into a return. HotKeyEnter does the work: it runs the lookup, checks the bill, negates each
 * detail line and drops lines that were already fully returned. Enter, Escape and the two buttons
 * all route to HotKeyEnter or HotKeyEsc, and Load runs HotKeyEnter at once. After the dialog
 * closes, the caller reads backBillIndex, msg, BillCode and isAlreadyPartBack, and only a usable
 * bill sets DialogResult to OK.
 */
using System;
using System.Windows.Forms;
using Calmebex.PosSkin;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using ZalneVio.Controls;
using Calmebex.Enums;
using Calmebex.AppUtils;
using Calmebex.PosUI.BuyBack;

namespace Calmebex.PosUI
{
    public class BackBillCodeForm : SkinForm
    {
        /// <summary>
        /// Sends Enter and Escape to the handlers. Both constructors set FormObj and call
        /// InitializeInvoke before RegisterHotKey.
        /// </summary>
        HotKey hotKey = new HotKey();
        private LabelPos labelPos1;
        private LabelPos labelPos2;
        private ZalneVio.Controls.TextBoxPos txtBillCode;
        private ZalneVio.Controls.ButtonPos btnOK;
        private ZalneVio.Controls.ButtonPos btnCancel;
        /// <summary>
        /// Set only on success, to the bill with its quantities and totals negated and its fully
        /// returned lines removed.
        /// </summary>
        public BillIndex backBillIndex = null;
        /// <summary>
        /// Reason text for the caller when the dialog closes without OK. It stays empty when no
        /// bill was selected.
        /// </summary>
        public string msg = string.Empty;
        /// <summary>
        /// 是否已经部分退货过
        /// </summary>
        public bool isAlreadyPartBack = false;
        /// <summary>
        /// 单号
        /// </summary>
        public string BillCode = null;
        private System.ComponentModel.IContainer components = null;

        public BackBillCodeForm()
        {
            InitializeComponent();
            this.KeyPreview = true;
            hotKey.FormObj = this;
            hotKey.InitializeInvoke();
            hotKey.RegisterHotKey(Keys.Return, new HotKeyMethod(HotKeyEnter));
            hotKey.RegisterHotKey(Keys.Escape, new HotKeyMethod(HotKeyEsc));
        }


        public BackBillCodeForm(BuyBackSteps buyBackSate,string billcode=null)
        {
            InitializeComponent();
            this.KeyPreview = true;
            hotKey.FormObj = this;
            hotKey.InitializeInvoke();
            hotKey.RegisterHotKey(Keys.Return, new HotKeyMethod(HotKeyEnter));
            hotKey.RegisterHotKey(Keys.Escape, new HotKeyMethod(HotKeyEsc));
            // The mode changes only the heading and the title; any other BuyBackSteps value keeps
            // the designer text.
            if (buyBackSate == BuyBackSteps.ByOriginalBill)
            {
                labelPos1.Text = this.Text = "整单退货";

            }
            else if (buyBackSate == BuyBackSteps.ByOriginalBillPart)
            {
                labelPos1.Text = this.Text = "部分退货";
            }

            // A supplied code fills the box, so the lookup that Load starts uses it.
            if (!string.IsNullOrEmpty(billcode))
            {
                this.txtBillCode.Text = billcode;
            }
        }


        /// <summary>
        /// 确定操作
        /// </summary>
        private void HotKeyEnter()
        {
           
            string billCode = txtBillCode.Text.Trim();
            this.BillCode = billCode;

            // An empty code is still passed on, and the code of the picked bill is read back from
            // BackListForm below.
            BackListForm backListForm = new BackListForm(billCode);

            backListForm.ShowDialog();

            BillIndex bindex = backListForm.BillIndex;

            //没有选择小票
            if (bindex == null)
            {
                // With no selection the form closes without a message and without touching
                // RetailVar.
                this.Close();
                return;
            }


            if (string.IsNullOrEmpty(billCode))
                this.BillCode = backListForm.billcode;



            // A zero id means no sale was found. Like the other failure branches, this one still
            // records the id in RetailVar.backBillNumberID.
            if (string.IsNullOrEmpty(bindex.PosBillNumberID.ToString()) || bindex.PosBillNumberID == 0)
            {
                RetailVar.backBillNumberID = bindex.PosBillNumberID;
                msg = "销售单【" + billCode + "】不存在！";
                this.Close();
            }
            else if (bindex.BillType != 305)
            {
                RetailVar.backBillNumberID = bindex.PosBillNumberID;
                msg = "操作失败！当前单据【" + billCode + "】为退货单";
                this.Close();
            }
            else
            {

                // Runs backwards so that Remove does not shift the lines still to visit. Each
                // quantity becomes its negation plus BackQty: Qty 5 with BackQty 2 gives -3, and
                // Qty 3 with BackQty 3 gives 0.
                for (int i = bindex.details.Count - 1; i >= 0; i--)
                {
                    BillDetail billDetail = bindex.details[i];
                    //数量负负得正
                    billDetail.Qty = -billDetail.Qty + billDetail.BackQty;
                    billDetail.OldQty = -billDetail.OldQty + billDetail.BackQty;
                    billDetail.RetailTotal = NumberUtils.Round(-billDetail.RetailTotal, DigitUtils.TotalDigit);
                    billDetail.Total = NumberUtils.Round(-billDetail.Total, DigitUtils.TotalDigit);
                    // A zero line is already fully returned. Its negated amounts go into the bill
                    // totals, the retail-minus-actual difference goes into PreferenceMoney, and
                    // the line is dropped and flagged as an earlier partial return.
                    if (billDetail.Qty == 0)
                    {
                        bindex.TotalMoney += billDetail.RetailTotal;
                        bindex.TotalInMoney += billDetail.Total;
                        decimal totalNormalPreferentialMoney = billDetail.RetailTotal - billDetail.Total;//获取会员优惠金额 
                        bindex.PreferenceMoney += totalNormalPreferentialMoney;
                        bindex.details.Remove(billDetail);
                        this.isAlreadyPartBack = true;
                    }
                }
                // An empty list means every line was returned before.
                if (bindex.details.Count <= 0)
                {
                    RetailVar.backBillNumberID = bindex.PosBillNumberID;
                    msg = "销售单【" + billCode + "】已经完全退货！";
                    this.Close();
                }
                else
                {
                    this.backBillIndex = bindex;
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                }
            }
        }
        /// <summary>
        /// 取消操作
        /// </summary>
        private void HotKeyEsc()
        {
            msg = "取消";
            this.Close();

        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.HotKeyEnter();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.HotKeyEsc();
        }

        /// <summary>
        /// Runs the lookup as soon as the form loads, so BackListForm opens without waiting for
        /// Enter.
        /// </summary>
        private void BackBillCodeForm_Load(object sender, EventArgs e)
        {
            this.HotKeyEnter();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackBillCodeForm));
            labelPos1 = new ZalneVio.Controls.LabelPos();
            labelPos2 = new ZalneVio.Controls.LabelPos();
            txtBillCode = new ZalneVio.Controls.TextBoxPos();
            btnOK = new ZalneVio.Controls.ButtonPos();
            btnCancel = new ZalneVio.Controls.ButtonPos();
            SuspendLayout();
            // 
            // labelPos1
            // 
            labelPos1.AutoSize = true;
            labelPos1.BackColor = System.Drawing.Color.Transparent;
            labelPos1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
            labelPos1.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            labelPos1.Location = new System.Drawing.Point(86, 29);
            labelPos1.Name = "labelPos1";
            labelPos1.Size = new System.Drawing.Size(67, 14);
            labelPos1.TabIndex = 0;
            labelPos1.Text = "整单退货";
            // 
            // labelPos2
            // 
            labelPos2.AutoSize = true;
            labelPos2.BackColor = System.Drawing.Color.Transparent;
            labelPos2.Location = new System.Drawing.Point(21, 63);
            labelPos2.Name = "labelPos2";
            labelPos2.Size = new System.Drawing.Size(53, 12);
            labelPos2.TabIndex = 1;
            labelPos2.Text = "原单号：";
            // 
            // txtBillCode
            // 
            txtBillCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtBillCode.Location = new System.Drawing.Point(80, 58);
            txtBillCode.Name = "txtBillCode";
            txtBillCode.Size = new System.Drawing.Size(135, 21);
            txtBillCode.TabIndex = 2;
            txtBillCode.WaterMarkText = null;
            txtBillCode.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // btnOK
            // 
            btnOK.AutoBackGroungIamge = true;
            btnOK.BackgroundImage = (System.Drawing.Image)resources.GetObject("btnOK.BackgroundImage");
            btnOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            btnOK.FlatAppearance.BorderSize = 0;
            btnOK.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            btnOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btnOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnOK.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            btnOK.Location = new System.Drawing.Point(33, 93);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(79, 23);
            btnOK.TabIndex = 3;
            btnOK.Text = "确定<Enter>";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new System.EventHandler(btnOK_Click);
            // 
            // btnCancel
            // 
            btnCancel.AutoBackGroungIamge = true;
            btnCancel.BackgroundImage = (System.Drawing.Image)resources.GetObject("btnCancel.BackgroundImage");
            btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            btnCancel.FlatAppearance.BorderSize = 0;
            btnCancel.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnCancel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            btnCancel.Location = new System.Drawing.Point(136, 93);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(79, 23);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "取消<Esc>";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            // 
            // BackBillCodeForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(241, 132);
            ControlBox = false;
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(txtBillCode);
            Controls.Add(labelPos2);
            Controls.Add(labelPos1);
            KeyPreview = true;
            Name = "BackBillCodeForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            ShowTitle = true;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "整单退货";
            Load += new System.EventHandler(BackBillCodeForm_Load);
            ResumeLayout(false);
            PerformLayout();

        }
    }
}
