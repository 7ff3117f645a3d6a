/*
 * Queries stock for a product filter on the server, either in this store's warehouse (KID) or in
 * all stores, and can open a transfer request from another warehouse to this one. GetStock is the
 * only server call: it returns null when offline or for a failed, empty or "null" response, and
 * otherwise turns the JSON list into a DataTable with a decimal qty column. Query binds that table
 * to the grid, and QueryGoodsCount sums this warehouse's quantity for an exact product code.
 * btnTransfer_Click builds header and detail data for TransferGoodsApplication. A positive
 * qtyShort turns on all-store search and becomes the requested transfer quantity.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.Enums;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosSkin;
using LitJson;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 库存查询：向服务器查询商品在本门店或全部门店的库存；库存不足时可从有货的仓库发起调货申请
    /// </summary>
    public partial class StockQueryFrm : SkinForm
    {
        /// <summary>
        /// The retail form is used only as this form's owner when it loads; it may be null.
        /// </summary>
        private readonly RetailForm retail;
        /// <summary>
        /// 缺少的数量（大于 0 时为调货模式）
        /// </summary>
        private readonly decimal qtyShort;

        public StockQueryFrm(RetailForm retail)
            : this(0, "", retail)
        {
        }

        public StockQueryFrm(string filter, RetailForm retail)
            : this(0, filter, retail)
        {
        }

        public StockQueryFrm(decimal qtyShort, string filter, RetailForm retail)
        {
            InitializeComponent();
            this.retail = retail;
            this.qtyShort = qtyShort;
            txtFilter.Text = filter;
            dgvStock.AutoGenerateColumns = false;
            // In shortage mode the first query already covers every store, where the missing
            // quantity can be found.
            chkAllStore.Checked = qtyShort > 0;
            btnTransfer.Visible = PosConfigInfo.AllowTransferGoods;
            if (qtyShort > 0)
            {
                lblShort.Text = "本店缺货数量：" + qtyShort;
            }
        }

        private void StockQueryFrm_Load(object sender, EventArgs e)
        {
            if (retail != null) this.Owner = retail;
            // A filter passed in through the constructor is queried immediately; an empty one
            // waits for Enter.
            if (txtFilter.Text != "")
            {
                Query();
            }
            txtFilter.Focus();
        }

        /// <summary>
        /// 本门店仓库中该商品的库存；离线或查询失败时为 null
        /// </summary>
        public decimal? QueryGoodsCount()
        {
            // This always queries only this store's warehouse, whatever the checkbox says, and
            // uses the filter text set through the constructor.
            DataTable table = GetStock(txtFilter.Text.Trim(), PosConfigInfo.KID.ToString());
            if (table == null) return null;
            decimal qty = 0;
            foreach (DataRow row in table.Rows)
            {
                // Only rows whose pusercode equals the trimmed filter are summed. For example,
                // rows A001 with qty 3 and A0012 with qty 5 give 3 for filter A001, and a filter
                // matching no code exactly gives 0, not null.
                if (row["pusercode"].ToString() == txtFilter.Text.Trim())
                {
                    qty += Convert.ToDecimal(row["qty"]);
                }
            }
            return qty;
        }

        /// <summary>
        /// 向服务器查询库存，kid 为空串时查询全部门店
        /// </summary>
        private static DataTable GetStock(string filter, string kid)
        {
            if (NetWork.SystemNetWorkStatus != NetWorkStatus.Online) return null;
            JsonData methodParams = new JsonData();
            methodParams["database"] = MasterFormManager.DataBase;
            methodParams["filter"] = filter;
            methodParams["sid"] = PosConfigInfo.SID.ToString();
            methodParams["kid"] = kid;
            HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(new ServiceRequestParams
            {
                Address = MasterFormManager.ServiceUrl + "CarpaServer/CarpaServer.Pos.PosStockService.ajax/GetGoodsStock",
                MethodParams = methodParams,
                Timeout = 30000
            });
            // Any of these cases reaches callers as null, so offline and failed queries cannot be
            // told apart from the return value.
            if (!result.Status || string.IsNullOrEmpty(result.Value) || result.Value == "null") return null;
            List<Dictionary<string, string>> rows = JsonUtils<List<Dictionary<string, string>>>.FromJson(result.Value);
            DataTable table = new DataTable();
            // Every column but qty is a string column, which keeps the product and warehouse IDs
            // in text form.
            foreach (string name in new[] { "pid", "pusercode", "pfullname", "standard", "unitname", "kid", "kfullname" })
            {
                table.Columns.Add(name);
            }
            table.Columns.Add("qty", typeof(decimal));
            foreach (Dictionary<string, string> item in rows)
            {
                DataRow row = table.NewRow();
                foreach (DataColumn column in table.Columns)
                {
                    string value;
                    // A key missing from the server row leaves that cell DBNull.
                    if (!item.TryGetValue(column.ColumnName, out value)) continue;
                    // Only qty is converted; a value that cannot be parsed as a decimal throws out
                    // of GetStock.
                    row[column] = column.DataType == typeof(decimal) ? (object)Convert.ToDecimal(value) : value;
                }
                table.Rows.Add(row);
            }
            return table;
        }

        private void Query()
        {
            // Checked here as well as in GetStock so that the offline case gets its own message
            // instead of the generic failure.
            if (NetWork.SystemNetWorkStatus != NetWorkStatus.Online)
            {
                ExtMessageBox.Show("单机状态下不能查询库存！");
                return;
            }
            // An empty kid asks for all stores, and this store's KID restricts the query to its
            // own warehouse.
            DataTable table = GetStock(txtFilter.Text.Trim(), chkAllStore.Checked ? "" : PosConfigInfo.KID.ToString());
            if (table == null)
            {
                ExtMessageBox.Show("查询库存失败！");
                return;
            }
            dgvStock.DataSource = table;
        }

        private void txtFilter_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Suppressing the key keeps Enter from reaching the text box after the query has
                // handled it.
                e.SuppressKeyPress = true;
                Query();
            }
        }

        /// <summary>
        /// 从选中行的仓库调货到本门店
        /// </summary>
        private void btnTransfer_Click(object sender, EventArgs e)
        {
            if (dgvStock.CurrentRow == null) return;
            DataRowView row = (DataRowView)dgvStock.CurrentRow.DataBoundItem;
            // A transfer needs a source warehouse other than this store's own.
            if (row["kid"].ToString() == PosConfigInfo.KID.ToString())
            {
                ExtMessageBox.Show("请选择其它门店的仓库！");
                return;
            }
            Dictionary<string, string> header = new Dictionary<string, string>
            {
                { "outkid", row["kid"].ToString() },
                { "kfullname", row["kfullname"].ToString() },
                { "inkid", PosConfigInfo.KID.ToString() },
                { "kfullnamein", PosConfigInfo.KFullName },
                { "explain", "库存不足调货" }
            };
            DataTable details = new DataTable();
            // The detail columns use the names the transfer form takes: usercode, fullname and
            // baseunit carry the grid's pusercode, pfullname and unitname.
            foreach (string name in new[] { "pid", "usercode", "fullname", "standard", "baseunit", "qty" })
            {
                details.Columns.Add(name);
            }
            // The requested quantity is the shortage when there is one, for example 2.5, and
            // otherwise defaults to 1.
            details.Rows.Add(row["pid"], row["pusercode"], row["pfullname"], row["standard"], row["unitname"], qtyShort > 0 ? qtyShort : 1);
            // The dialog is disposed once it closes, because forms shown with ShowDialog are not
            // disposed automatically.
            using (TransferGoodsApplication form = new TransferGoodsApplication(header, details))
            {
                form.ShowDialog();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // F8 acts only while the button is visible, so the shortcut cannot start a transfer
            // when the configuration hides transfers; Esc is handled through CancelButton.
            if (keyData == Keys.F8 && btnTransfer.Visible)
            {
                btnTransfer_Click(this, EventArgs.Empty);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
