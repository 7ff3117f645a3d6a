/*
 * Edits a transfer-goods application bill in a dialog. The parameterless constructor binds an
 * empty detail table and defaults the inbound warehouse and handler to the POS configuration and
 * the logged-in user. The header/details constructor then overwrites those defaults through
 * LoadBill. Selector dialogs fill each text box with the display name in Text and the ID in Tag,
 * and the save step reads those Tags back. Save validates the header and every quantity,
 * serializes the bill to JSON, posts it to the SaveBill service and closes with OK only when the
 * server answers "ok". BillType and BillName are virtual; a derived form can override them, and
 * both feed the title and the request.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosSkin;
using LitJson;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 调货申请单的新增和修改：选择调出、调入仓库和经手人，录入商品和数量，保存到服务器
    /// </summary>
    public partial class TransferGoodsApplication : SkinForm
    {
        /// <summary>
        /// 修改时的单据ID，新增为 -1
        /// </summary>
        protected string billnumberid = "-1";

        /// <summary>
        /// 单据类型：22 调货申请
        /// </summary>
        protected virtual string BillType
        {
            get { return "22"; }
        }

        /// <summary>
        /// 单据名称
        /// </summary>
        protected virtual string BillName
        {
            get { return "调货申请单"; }
        }

        public TransferGoodsApplication()
        {
            InitializeComponent();
            // With auto-generation off, the grid shows only its designer columns, so hidden ID
            // columns such as pid live in the table without appearing as extra grid columns.
            dgvDetail.AutoGenerateColumns = false;
            dgvDetail.DataSource = NewDetailTable();
            lblBillDate.Text = "单据日期：" + DateTime.Now.ToString("yyyy-MM-dd");
            // The inbound warehouse and handler start with defaults, while the outbound warehouse
            // Tag stays null until chosen. Save rejects a null Tag.
            txtInKtype.Text = PosConfigInfo.KFullName;
            txtInKtype.Tag = PosConfigInfo.KID.ToString();
            txtEtype.Text = UserInfo.FullName;
            txtEtype.Tag = UserInfo.EtypeID;
        }

        /// <summary>
        /// 修改已有单据
        /// </summary>
        /// <param name="header">单据表头：billnumberid、billcode、billdate、kfullname/outkid、kfullnamein/inkid、efullname/applyetypeid、explain、comment</param>
        /// <param name="details">单据明细（GetBillDetailList 的列）</param>
        public TransferGoodsApplication(Dictionary<string, string> header, DataTable details)
            : this()
        {
            // Runs after this(), so header values replace the defaults, and any key that is absent
            // leaves its default in place.
            LoadBill(header, details);
        }

        /// <summary>
        /// 把表头和明细放到界面上
        /// </summary>
        protected void LoadBill(Dictionary<string, string> header, DataTable details)
        {
            string value;
            // A missing or empty ID falls back to "-1", and the bill is then treated as new.
            billnumberid = header.TryGetValue("billnumberid", out value) && value != "" ? value : "-1";
            lblBillCode.Text = "单据编号：" + (header.TryGetValue("billcode", out value) ? value : "");
            if (header.TryGetValue("billdate", out value)) lblBillDate.Text = "单据日期：" + value;
            if (header.TryGetValue("outkid", out value))
            {
                txtOutKtype.Tag = value;
                // The name is read with the indexer, so a header that carries outkid must also
                // carry kfullname. The same pairing holds for inkid/kfullnamein and
                // applyetypeid/efullname.
                txtOutKtype.Text = header["kfullname"];
            }
            if (header.TryGetValue("inkid", out value))
            {
                txtInKtype.Tag = value;
                txtInKtype.Text = header["kfullnamein"];
            }
            if (header.TryGetValue("applyetypeid", out value))
            {
                txtEtype.Tag = value;
                txtEtype.Text = header["efullname"];
            }
            if (header.TryGetValue("explain", out value)) txtExplain.Text = value;
            if (header.TryGetValue("comment", out value)) txtComment.Text = value;
            // Details are copied into a fresh table with the fixed schema. Only columns that exist
            // in both tables are copied, and the rest stay DBNull. Deleted rows are skipped
            // because their current values cannot be read.
            DataTable table = NewDetailTable();
            if (details != null)
            {
                foreach (DataRow row in details.Rows)
                {
                    if (row.RowState == DataRowState.Deleted) continue;
                    DataRow newRow = table.NewRow();
                    foreach (DataColumn column in table.Columns)
                    {
                        if (details.Columns.Contains(column.ColumnName)) newRow[column.ColumnName] = row[column.ColumnName];
                    }
                    table.Rows.Add(newRow);
                }
            }
            dgvDetail.DataSource = table;
        }

        /// <summary>
        /// Columns.Add(name) creates string columns, so qty is stored as text and the save step has
        /// to parse it back to a decimal.
        /// </summary>
        private static DataTable NewDetailTable()
        {
            DataTable table = new DataTable();
            foreach (string name in new[] { "usercode", "fullname", "standard", "type", "baseunit", "qty", "premark", "pid", "baseunitid", "itemid", "iscombined" })
            {
                table.Columns.Add(name);
            }
            return table;
        }

        private void TransferGoodsApplication_Load(object sender, EventArgs e)
        {
            // The title depends on billnumberid, which LoadBill has already set by the time the
            // form loads.
            this.Text = billnumberid == "-1" ? "新增" + BillName : "修改" + BillName;
        }

        #region 选择仓库和经手人
        private void SelectKtype(TextBox box)
        {
            using (KtypeSelector selector = new KtypeSelector(1, false))
            {
                if (selector.ShowDialog() != DialogResult.OK) return;
                // The selector returns semicolon-terminated lists, and trimming the trailing ';'
                // turns e.g. "12;" into "12" for the Tag.
                box.Text = selector.kfullnamelist.ToString().TrimEnd(';');
                box.Tag = selector.ktypeidlist.ToString().TrimEnd(';');
            }
        }

        private void txtOutKtype_DoubleClick(object sender, EventArgs e)
        {
            SelectKtype(txtOutKtype);
        }

        private void txtOutKtype_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) SelectKtype(txtOutKtype);
        }

        private void txtInKtype_DoubleClick(object sender, EventArgs e)
        {
            SelectKtype(txtInKtype);
        }

        private void txtInKtype_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) SelectKtype(txtInKtype);
        }

        private void SelectEtype()
        {
            using (EtypeSelector selector = new EtypeSelector())
            {
                if (selector.ShowDialog() != DialogResult.OK) return;
                // The handler ID comes from the selector's "saleeid" cell and is kept in Tag for
                // the save request.
                txtEtype.Text = selector.cellCollection["fullname"].Value.ToString();
                txtEtype.Tag = selector.cellCollection["saleeid"].Value.ToString();
            }
        }

        private void txtEtype_DoubleClick(object sender, EventArgs e)
        {
            SelectEtype();
        }

        private void txtEtype_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) SelectEtype();
        }
        #endregion

        #region 明细
        /// <summary>
        /// 选择商品加入明细，数量默认为 1
        /// </summary>
        private void btnAddPtype_Click(object sender, EventArgs e)
        {
            using (PtypeSelector selector = new PtypeSelector())
            {
                selector.NewGrid();
                // On cancel, or when nothing was picked, no row is added.
                if (selector.ShowDialog() != DialogResult.OK || selector.cellCollection == null) return;
                AddDetail(selector.cellCollection, 1);
            }
        }

        /// <summary>
        /// 加入一行明细
        /// </summary>
        protected void AddDetail(DataGridViewCellCollection cells, decimal qty)
        {
            // The grid is always bound to a table built by NewDetailTable, so the cast holds.
            DataTable table = (DataTable)dgvDetail.DataSource;
            DataRow row = table.NewRow();
            row["usercode"] = cells["usercode"].Value;
            row["fullname"] = cells["fullname"].Value;
            row["standard"] = cells["standard"].Value;
            row["type"] = cells["type"].Value;
            row["baseunit"] = cells["UnitName"].Value;
            row["baseunitid"] = cells["UnitsID"].Value;
            row["pid"] = cells["pid"].Value;
            // Manually added products get itemid and iscombined of 0 and an empty remark, so every
            // column the save step reads has a value.
            row["itemid"] = 0;
            row["iscombined"] = 0;
            row["qty"] = qty;
            row["premark"] = "";
            table.Rows.Add(row);
        }

        private void btnDeleteRow_Click(object sender, EventArgs e)
        {
            if (dgvDetail.CurrentRow == null) return;
            // Removing the grid row also removes the bound DataRow, so save no longer sends it.
            dgvDetail.Rows.RemoveAt(dgvDetail.CurrentRow.Index);
        }
        #endregion

        #region 保存
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Commits a cell that is still being edited, so a quantity just typed reaches the
            // table before it is validated.
            dgvDetail.EndEdit();
            if (!RetailUIUtils.CheckConnectInternet()) return;
            if (txtOutKtype.Tag == null || txtInKtype.Tag == null)
            {
                ExtMessageBox.Show("请选择调出仓库和调入仓库！");
                return;
            }
            // The two warehouses are compared by their ID strings. Equal IDs would make a transfer
            // into the same warehouse.
            if (txtOutKtype.Tag.ToString() == txtInKtype.Tag.ToString())
            {
                ExtMessageBox.Show("调出仓库和调入仓库不能相同！");
                return;
            }
            DataTable table = (DataTable)dgvDetail.DataSource;
            if (table.Rows.Count == 0)
            {
                ExtMessageBox.Show("请录入商品！");
                return;
            }
            List<Dictionary<string, object>> details = new List<Dictionary<string, object>>();
            foreach (DataRow row in table.Rows)
            {
                decimal qty;
                // Any unparsable or non-positive quantity, e.g. "0" or "abc", aborts the whole
                // save with the product name shown, and nothing is sent.
                if (!decimal.TryParse(row["qty"].ToString(), out qty) || qty <= 0)
                {
                    ExtMessageBox.Show("商品【" + row["fullname"] + "】的数量必须大于0！");
                    return;
                }
                details.Add(new Dictionary<string, object>
                {
                    { "pid", row["pid"].ToString() },
                    { "baseunitid", row["baseunitid"].ToString() },
                    { "qty", qty },
                    { "itemid", row["itemid"].ToString() },
                    { "iscombined", row["iscombined"].ToString() },
                    { "premark", row["premark"].ToString() }
                });
            }
            // The handler goes out as an empty string when no handler Tag is set. The details list
            // is serialized inside this dictionary.
            Dictionary<string, object> bill = new Dictionary<string, object>
            {
                { "billnumberid", billnumberid },
                { "billdate", DateTime.Now.ToString("yyyy-MM-dd") },
                { "outkid", txtOutKtype.Tag.ToString() },
                { "inkid", txtInKtype.Tag.ToString() },
                { "applyeid", (txtEtype.Tag ?? "").ToString() },
                { "explain", txtExplain.Text },
                { "comment", txtComment.Text },
                { "details", details }
            };
            // The service takes the database, the operator's eid, the bill type, and the whole
            // bill as one JSON string in paramjson.
            JsonData methodParams = new JsonData();
            methodParams["database"] = MasterFormManager.DataBase;
            methodParams["eid"] = UserInfo.EID;
            methodParams["billtype"] = BillType;
            methodParams["paramjson"] = JsonUtils<Dictionary<string, object>>.ToJson(bill);
            // The request is synchronous with a 30000 ms timeout, so the form waits until the
            // server replies or the request fails.
            HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(new ServiceRequestParams
            {
                Address = MasterFormManager.ServiceUrl + "CarpaServer/CarpaServer.Pos.PosTransferGoodsService.ajax/SaveBill",
                MethodParams = methodParams,
                Timeout = 30000
            });
            // Status false means the request itself failed. ErrMsg is appended to the message, and
            // the form stays open.
            if (!result.Status)
            {
                ExtMessageBox.Show("连接服务器失败！" + result.ErrMsg);
                return;
            }
            Dictionary<string, string> reply = JsonUtils<Dictionary<string, string>>.FromJson(result.Value);
            // Any reply type other than "ok" shows the server's message and keeps the form open
            // for correction.
            if (reply["type"] != "ok")
            {
                ExtMessageBox.Show(reply["message"]);
                return;
            }
            ExtMessageBox.Show(BillName + "保存成功！");
            // Setting DialogResult closes the modal form and reports success to the caller.
            this.DialogResult = DialogResult.OK;
        }
        #endregion

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// F2 adds a product and F8 saves. Delete removes the current row only when no cell is
        /// being edited, so Delete still works inside a cell's text.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.F2:
                    btnAddPtype_Click(this, EventArgs.Empty);
                    return true;
                case Keys.F8:
                    btnSave_Click(this, EventArgs.Empty);
                    return true;
                case Keys.Delete:
                    if (!dgvDetail.IsCurrentCellInEditMode)
                    {
                        btnDeleteRow_Click(this, EventArgs.Empty);
                        return true;
                    }
                    break;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
