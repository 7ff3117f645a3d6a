/*
 * Lets the user find delivery request bills on a server and pick lines from one of them. A query
 * built from the date range, requester, destination warehouse and state fills the header grid, and
 * clicking a header row fetches that bill's lines into the detail grid. Both server replies are
 * JSON arrays that ToDataTable turns into tables, which are also kept in the public billIndex and
 * billDetail fields. Confirming drops the unticked lines from billDetail, records the chosen
 * header row in billIndexNum and closes with DialogResult.OK. Every server call goes through
 * doInvokeService, and the form runs one query as soon as it loads.
 */
using Calmebex.AppUtils;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using LitJson;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 引入要货申请单
    /// </summary>
    public partial class LoadDeliveryApplyForm : PosSkin.SkinForm
    {
        /// <summary>
        /// 表体数据来源
        /// </summary>
        public DataTable billDetail = new DataTable();
        /// <summary>
        /// 表头数据来源
        /// </summary>
        public DataTable billIndex = new DataTable();

        /// <summary>
        /// 当前选择表头
        /// </summary>
        public int billIndexNum = 0;

        /// <summary>
        /// 热键处理对象
        /// </summary>
        protected HotKey hotKey = new HotKey();
        /// <summary>
        /// 申请单表头字段
        /// </summary>
        protected string[] indexcolumns = new[]
        {
            "billstatename","billdate","billcode",
            "kfullname","kfullnamein","efullname","explain",
            "comment",
            "billnumberid","outkid","inkid",
            "checke","checkename","applyetypeid"
        };
        /// <summary>
        /// 申请单明细表字段
        /// </summary>
        protected string[] detailcolumns = new[]
        {
            "usercode","fullname","itemname",
            "standard","type",
            "pkfullname","pkfullnamein",
            "baseunit","qty","premark",
            "pid","poutkid","pinkid","baseunitid","itemid","iscombined","ifserial",
            "price","total","id"

        };
        /// <summary>
        /// The requester and destination text boxes block typing and are filled only from selector
        /// dialogs. Each keeps its display text in Text and the matching id in Tag, and the query
        /// sends the Tag values.
        /// </summary>
        public LoadDeliveryApplyForm()
        {
            InitializeComponent();

            //构造热键HotKey对象
            hotKey.FormObj = this;
            hotKey.InitializeInvoke();

            hotKey.RegisterHotKey(Keys.Escape, () => HotKeyEsc());
            // Index 0 is "接受", so the first query, run from the Load handler, asks for billstate
            // "2".
            comboBoxPos1.SelectedIndex = 0;
            // The source warehouse comes from configuration and the designer makes this box
            // read-only, so its Tag is always sent as the outkid filter.
            txtOutktype.Text = PosConfigInfo.KFullName;
            txtOutktype.Tag = PosConfigInfo.KID;
        }
        private void HotKeyEsc()
        {
            this.btnQuery.Focus();
            // Nothing on this path sets DialogResult to OK; only btnAdd_Click does.
            this.Close();
        }
        /// <summary>
        /// 入库仓库选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtInktype_DoubleClick(object sender, EventArgs e)
        {
            KtypeSelector ktypeSelector = new KtypeSelector(1, true);
            DialogResult dr = ktypeSelector.ShowDialog();
            if (dr == DialogResult.OK)
            {
                // Both values are trimmed of a trailing ';', so when the selector returns several
                // warehouses the text and the id list each stay ';'-separated with no empty last
                // entry.
                txtInktype.Text = ktypeSelector.kfullnamelist.ToString().TrimEnd(';');
                txtInktype.Tag = ktypeSelector.ktypeidlist.ToString().TrimEnd(';');
            }
        }
        /// <summary>
        /// 申请人选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtEtype_DoubleClick(object sender, EventArgs e)
        {
            EtypeSelector etypeSelector = new EtypeSelector();
            DialogResult dr = etypeSelector.ShowDialog();
            if (dr == DialogResult.OK)
            {
                txtEtype.Text = etypeSelector.cellCollection["Fullname"].Value.ToString().TrimEnd(';');
                txtEtype.Tag = etypeSelector.cellCollection["SaleEid"].Value.ToString().TrimEnd(';');
            }
        }
        /// <summary>
        /// 查询按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            // The button stays disabled during the request and is enabled again on both exits, the
            // early return for an empty reply and the normal end.
            btnQuery.Focus();
            btnQuery.Enabled = false;
            HttpRequestResult<string, string> result = this.doInvokeService(
                 string.Format("{0}CarpaServer/CarpaServer.Pos.PosTransferGoodsService.ajax/GetBillList",
                 MasterFormManager.ServiceUrl), this.GetQueryBillPraram());

            if (!result.Status)
            {
                ExtMessageBox.Show("联网失败！");
            }
            else
            {
                DataTable dt;
                // The tables are cleared in place rather than replaced. billIndex and billDetail
                // point to these same tables, so their rows go too, and an empty reply leaves both
                // fields empty rather than stale.
                if (this.dataGridViewPos1.Rows.Count > 0)
                {
                    dt = (DataTable)this.dataGridViewPos1.DataSource;
                    dt.Rows.Clear();
                    this.dataGridViewPos1.DataSource = dt;
                }
                if (this.dataGridViewPos2.Rows.Count > 0)
                {
                    dt = (DataTable)this.dataGridViewPos2.DataSource;
                    dt.Rows.Clear();
                    this.dataGridViewPos2.DataSource = dt;
                }

                // A reply of "[]" means no bills matched, so the grids are simply left empty.
                if (result.Value == null || string.IsNullOrEmpty(result.Value) || result.Value == "[]")
                {
                    btnQuery.Enabled = true;
                    return;
                }

                DataTable dataTable = ToDataTable(result.Value, this.indexcolumns);
                this.dataGridViewPos1.DataSource = dataTable;
                this.billIndex = dataTable;
            }

            btnQuery.Enabled = true;
        }
        /// <summary>
        /// 获取指定列名的数据转Table
        /// </summary>
        /// <param name="json"></param>
        /// <param name="columns"></param>
        /// <returns></returns>
        public DataTable ToDataTable(string json,string[] columns)
        {
            DataTable table = new DataTable();
            if (columns != null)
            {
                foreach (string item in columns)
                {
                    table.Columns.Add(item);
                }
            }
            try
            {
                IList<Dictionary<string, object>> dictionaryList = JsonUtils<IList<Dictionary<string, object>>>.FromJson(json);
                if (dictionaryList.Count > 0)
                {
                    foreach (Dictionary<string, object> current in dictionaryList)
                    {
                        // An empty object ends the conversion, returning only the rows built
                        // before it.
                        if (current.Keys.Count == 0)
                        {
                            return table;
                        }
                        if (table.Columns.Count == 0)
                        {
                            foreach (string current2 in current.Keys)
                            {
                                table.Columns.Add(current2);
                            }
                        }
                        DataRow dataRow = table.NewRow();
                        foreach (DataColumn dataColumn in table.Columns)
                        {
                            // A listed column that the object lacks raises KeyNotFoundException.
                            // The catch then shows its message and returns the rows added so far.
                            // With columns ["a","c"] and the reply above, the table has no rows.
                            dataRow[dataColumn.ColumnName] = current[dataColumn.ColumnName];
                        }
                        table.Rows.Add(dataRow);
                    }
                }
            }
            catch (Exception ex)
            {
                ExtMessageBox.Show(ex.Message);
            }
            return table;
        }
        /// <summary>
        /// 组装查询参数
        /// </summary>
        private JsonData GetQueryBillPraram()
        {
            JsonData data = new JsonData();
            Dictionary<string, object> param = new Dictionary<string, object>();
            // Both dates are sent as short date strings, which follow the current culture's
            // format. With the pickers' default value both are today.
            param.Add("startdate", dateTimePicker1.Value.Date.ToShortDateString());
            param.Add("enddate", dateTimePicker2.Value.Date.ToShortDateString());
            // A null Tag, which is the state until a selection is made, is sent as "" rather than
            // left out.
            param.Add("applyeid", this.txtEtype.Tag ?? "");
            param.Add("outkid", this.txtOutktype.Tag ?? "");
            param.Add("inkid", this.txtInktype.Tag ?? "");
            // Any text other than "接受" maps to "6", so the second item, "已引用未完成", gives "6".
            string strState = comboBoxPos1.Text == "接受" ? "2" : "6";
            param.Add("billstate", strState);
            param.Add("sid", PosConfigInfo.SID);
            param.Add("billtype", 326);


            // The filters travel as a JSON string nested in the "queryparamjson" field of the
            // outer object, not as separate fields.
            data["queryparamjson"] = JsonUtils<Dictionary<string, object>>.ToJson(param);
            data["database"] = MasterFormManager.DataBase;
            data["eid"] = UserInfo.EID;
            return data;
        }
        /// <summary>
        /// 查看申请单表体数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewPos1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            dataGridViewPos1.Focus();
            // The grid selects full rows, so a click on a data cell selects that row. A click that
            // leaves nothing selected sends no request.
            if (this.dataGridViewPos1.SelectedRows.Count == 0)
                return;
            HttpRequestResult<string, string> result = this.doInvokeService(
                 string.Format("{0}CarpaServer/CarpaServer.Pos.PosTransferGoodsService.ajax/GetBillDetailList", MasterFormManager.ServiceUrl), this.GetQueryBillDetailsPraram());
            // The previous request's lines are cleared first, so a failed query leaves none of
            // them to be confirmed with the newly selected header.
            DataTable dt;
            if (this.dataGridViewPos2.Rows.Count > 0)
            {
                dt = (DataTable)this.dataGridViewPos2.DataSource;
                dt.Rows.Clear();
                this.dataGridViewPos2.DataSource = dt;
            }
            if (!result.Status)//联网失败
            {
                ExtMessageBox.Show("联网失败！");
            }
            else
            {

                // An empty reply returns after the lines were cleared, so billDetail is empty too,
                // because it shares the cleared table.
                if (result.Value == null || string.IsNullOrEmpty(result.Value))
                {
                    return;
                }

                // The result replaces billDetail, which btnAdd_Click later prunes by row index.
                DataTable dataTable = this.ToDataTable(result.Value, this.detailcolumns);
                this.dataGridViewPos2.DataSource = dataTable;
                this.billDetail = dataTable;
            }
        }
        /// <summary>
        /// 表头选择后,查看对应的表体数据 Praram
        /// </summary>
        /// <returns></returns>
        private JsonData GetQueryBillDetailsPraram()
        {
            string billnumberid = (dataGridViewPos1.SelectedRows[0].Cells["billnumberid"].Value ?? "").ToString();
            JsonData praram = new JsonData();
            praram["billnumberid"] = billnumberid;
            praram["database"] = MasterFormManager.DataBase;
            praram["eid"] = UserInfo.EID;
            praram["billtype"] = 326;
            return praram;
        }

        /// <summary>
        /// 确认添加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // If rows exist but none is selected, the first header row is selected and
            // confirmation continues. Only an empty header grid stops it with a message.
            if (dataGridViewPos1.RowCount > 0 && dataGridViewPos1.SelectedRows.Count == 0)
            {
                dataGridViewPos1.Rows[0].Selected = true;
            }
            else if (dataGridViewPos1.RowCount == 0 || this.dataGridViewPos1.SelectedRows.Count == 0)
            {
                ExtMessageBox.Show("没有选择要货申请单！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // billIndexNum is the grid index of the chosen header and matches the row's position
            // in billIndex, since the grid is bound to that table.
            this.billIndexNum = this.dataGridViewPos1.SelectedRows[0].Index;
            // The loop runs from the last row down so index i still matches billDetail's row order
            // after earlier rows are removed. The rows came from NewRow and Rows.Add, so Delete
            // removes them outright.
            for (int i = dataGridViewPos2.Rows.Count - 1; i >= 0; i--)
            {
                // A ticked check box gives the formatted value True, whose string is "True".
                // Unticked or empty cells give anything else, and those lines are deleted.
                if (dataGridViewPos2.Rows[i].Cells[0].EditedFormattedValue.ToString() != "True")
                {
                    this.billDetail.Rows[i].Delete();
                }
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 调用接口
        /// </summary>
        /// <param name="Address">接口路由</param>
        /// <param name="MethodParams">接口参数</param>
        /// <returns></returns>
        private HttpRequestResult<string, string> doInvokeService(string Address, JsonData MethodParams)
        {
            HttpRequestResult<string, string> result = default(HttpRequestResult<string, string>);
            result.Value = null;
            // When the connectivity check fails, the default result is returned with Value cleared
            // and no request is sent.
            if (!RetailUIUtils.CheckConnectInternet())//检查网络是否正常
                return result;

            result = InvokeService.ServiceRequest<string>(new ServiceRequestParams
            {
                Address = Address,
                MethodParams = MethodParams,                
                Timeout = 30000
            });
            return result;
        }
        /// <summary>
        /// 入库仓库用“回车”调出选择窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtInktype_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (13) opens the selector. Backspace (8) is let through. Every other key is
            // swallowed, so the box cannot hold typed text that has no id.
            if (e.KeyChar == 13)
            {
                txtInktype_DoubleClick(sender, e);
            }
            else if (e.KeyChar != 8)
                e.Handled = true;
        }
        /// <summary>
        /// 申请人用“回车”调出选择窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtEtype_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                txtEtype_DoubleClick(sender, e);
            }
            else if (e.KeyChar != 8)
                e.Handled = true;
        }
        /// <summary>
        /// 窗体加载后立刻执行一句查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeliveryApplyForm_Load(object sender, EventArgs e)
        {
            this.btnQuery_Click(sender, e);
        }
        /// <summary>
        /// 删除值后，将隐藏值清空
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtInktype_TextChanged(object sender, EventArgs e)
        {
            // Backspacing the text to empty also clears the id, so the next query no longer
            // filters on a warehouse that is no longer shown.
            if (txtInktype.Text == "")
                txtInktype.Tag = "";
        }
        /// <summary>
        /// 删除值后，将隐藏值清空
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtEtype_TextChanged(object sender, EventArgs e)
        {
            // This keeps the requester filter in step with the text in the same way as the
            // warehouse box.
            if (txtEtype.Text == "")
                txtEtype.Tag = "";
        }
        /// <summary>
        /// 取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            btnCancel.Focus();
            // Cancel takes the same path as the Escape hot key.
            this.HotKeyEsc();
        }
    }
}
