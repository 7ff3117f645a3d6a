/*
 * A requisition form that reuses the transfer-application form, fixes its bill type to 326 and its
 * name, and adds a load command on a button or F3. Loading opens LoadDeliveryApplyForm as a modal
 * dialog. It then copies chosen header fields from the selected index row and passes them, with
 * the detail rows, to LoadBill.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 要货申请单：门店向配送中心要货（单据类型 326），可调入已有要货申请单的商品
    /// </summary>
    public partial class DeliveryApplyForm : TransferGoodsApplication
    {
        protected override string BillType
        {
            get { return "326"; }
        }

        protected override string BillName
        {
            get { return "要货申请单"; }
        }

        public DeliveryApplyForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 调入已有要货申请单：带出仓库、经手人、摘要和勾选的商品，作为新单保存
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            using (LoadDeliveryApplyForm form = new LoadDeliveryApplyForm())
            {
                // Cancel or an empty index table ends the load here, before billIndexNum is used
                // as a row index.
                if (form.ShowDialog() != DialogResult.OK || form.billIndex.Rows.Count == 0) return;
                DataRow index = form.billIndex.Rows[form.billIndexNum];
                Dictionary<string, string> header = new Dictionary<string, string>();
                foreach (string name in new[] { "outkid", "kfullname", "inkid", "kfullnamein", "applyetypeid", "efullname", "explain", "comment" })
                {
                    // Only columns present in the index table are copied, so a missing column
                    // leaves its key out of the header instead of throwing.
                    if (form.billIndex.Columns.Contains(name)) header[name] = index[name].ToString();
                }
                LoadBill(header, form.billDetail);
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F3)
            {
                btnLoad_Click(this, EventArgs.Empty);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
