using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Calmebex.PosBLL;
using LitJson;
using Calmebex.AppUtils;
using Calmebex.MessageBoxForm;

namespace Calmebex.PosUI
{
    public partial class TransferGoodsApplicationReport : Calmebex.PosSkin.SkinForm
    {
        protected HotKey hotKey = new HotKey();

        //查询单据栏位
        protected string[] indexcolumns = new string[] { "billstatename", "billdate", "billcode", "kfullname", "kfullnamein", "efullname", "explain", "comment", "billnumberid", "outkid", "inkid", "checke", "checkename", "applyetypeid" };

        //查询商品明细栏位
        protected string[] detailcolumns = new string[] { "usercode", "fullname", "itemname", "standard", "type", "pkfullname", "pkfullnamein", "baseunit", "qty", "premark", "pid", "poutkid", "pinkid", "baseunitid", "itemid", "iscombined", "ifserial" };

        public TransferGoodsApplicationReport()
        {
            InitializeComponent();

            //快捷键注册
            this.hotKey.FormObj = this;
            this.hotKey.InitializeInvoke();
            // Esc closes the form through the registered hotkey.
            this.hotKey.RegisterHotKey(Keys.Escape, () => HotKeyEsc());

            // Create and edit need the operate right. Accept and refuse need the approve right.
            this.btnAdd.Visible = UIHelper.Limit.LIMIT_POS_ALLOTAPPLY_OPERATE;
            this.btnModify.Visible = UIHelper.Limit.LIMIT_POS_ALLOTAPPLY_OPERATE;
            this.btnAccept.Visible = UIHelper.Limit.LIMIT_POS_ALLOTAPPLY_APPROVE;
            this.btnRefuse.Visible = UIHelper.Limit.LIMIT_POS_ALLOTAPPLY_APPROVE;

            // Index 0 is "全部", so the first query has no state filter.
            this.comboBoxPos1.SelectedIndex = 0;
        }

        #region
        /// <summary>
        /// 快捷键
        /// </summary>
        private void HotKeyEsc()
        {
            this.Close();
        }
        #endregion

        #region
        private void txtOutktype_DoubleClick(object sender, EventArgs e)
        {
            KtypeSelector selector = new KtypeSelector(1, true);
            var dr = selector.ShowDialog();
            if (dr != DialogResult.OK) return;

            // The selector builds ';'-separated lists with a trailing ';'. For example, "A;B;"
            // becomes "A;B". Tag holds the ids sent as outkid, while Text holds only the names.
            this.txtOutktype.Text = selector.kfullnamelist.ToString().TrimEnd(';');
            this.txtOutktype.Tag = selector.ktypeidlist.ToString().TrimEnd(';');
        }
        #endregion

        #region
        private void txtInktype_DoubleClick(object sender, EventArgs e)
        {
            KtypeSelector selector = new KtypeSelector(1, true);
            var dr = selector.ShowDialog();
            if (dr != DialogResult.OK) return;

            // Tag holds the ids sent as inkid in the query.
            this.txtInktype.Text = selector.kfullnamelist.ToString().TrimEnd(';');
            this.txtInktype.Tag = selector.ktypeidlist.ToString().TrimEnd(';');
        }
        #endregion 

        #region
        private void txtEtype_DoubleClick(object sender, EventArgs e)
        {
            EtypeSelector estr = new EtypeSelector();
            var dr = estr.ShowDialog();
            if (dr != DialogResult.OK) return;

            // Tag holds the id sent as applyeid in the query.
            this.txtEtype.Text = estr.cellCollection["Fullname"].Value.ToString().TrimEnd(';');
            this.txtEtype.Tag = estr.cellCollection["SaleEid"].Value.ToString().TrimEnd(';');
        }
        #endregion

        #region 查询
        /// <summary>
        ///  查询
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            var serverResult = doInvokeService(string.Format("{0}CarpaServer/CarpaServer.Pos.PosTransferGoodsService.ajax/GetBillList", MasterFormManager.ServiceUrl), GetQueryBillPraram());
            if (serverResult.Status == false)
            {
                ExtMessageBox.Show("联网失败！");
                return;
            }

            // Existing rows are cleared before the empty-result check. Without this, an empty
            // result would leave the previous query's bills and details on screen.
            if (this.dataGridViewPos1.Rows.Count > 0)
            {
                // The same DataTable is emptied and rebound rather than replaced, so the grid
                // keeps its binding.
                DataTable datatable = (DataTable)this.dataGridViewPos1.DataSource;
                datatable.Rows.Clear();
                this.dataGridViewPos1.DataSource = datatable;
            }
            if (this.dataGridViewPos2.Rows.Count > 0)
            {
                DataTable datatable = (DataTable)this.dataGridViewPos2.DataSource;
                datatable.Rows.Clear();
                this.dataGridViewPos2.DataSource = datatable;
            }

            // "[]" counts as no bills, so both grids stay empty.
            if (serverResult.Value == null || String.IsNullOrEmpty(serverResult.Value) || serverResult.Value == "[]")
            {
                return;
            }
            DataTable dataTable = ToDataTable(serverResult.Value, indexcolumns);
            this.dataGridViewPos1.DataSource = dataTable;
        }
        /// <summary>
        /// 将返回结果转换成DataTable
        /// </summary>
        /// <param name="json">josn数据</param>
        /// <returns>DataTable</returns>
        public DataTable ToDataTable(string json, string[] columns)
        {
            DataTable oTB = new DataTable();
            // When columns are given, the table is fixed to exactly those names. When columns is
            // null, the first row's keys define the columns.
            if (columns != null)
            {
                foreach (string item in columns)
                {
                    oTB.Columns.Add(item);
                }
            }
            try
            {
                IList<Dictionary<string, Object>> objs = JsonUtils<IList<Dictionary<string, Object>>>.FromJson(json);
                if (objs.Count > 0)
                {
                    foreach (Dictionary<string, Object> row in objs)
                    {
                        // A row with no keys ends the conversion. Rows already added are returned,
                        // and later rows are ignored.
                        if (row.Keys.Count == 0)
                        {
                            return oTB;
                        }

                        if (oTB.Columns.Count == 0)
                        {
                            foreach (string key in row.Keys)
                                oTB.Columns.Add(key);
                        }

                        DataRow dataRow = oTB.NewRow();
                        foreach (DataColumn dc in oTB.Columns)
                        {
                            // Every column must exist as a key in each row. A missing key throws,
                            // the message is shown, and the rows read so far are returned.
                            dataRow[dc.ColumnName] = row[dc.ColumnName];
                        }
                        oTB.Rows.Add(dataRow);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxForm.ExtMessageBox.Show(ex.Message);
            }
            // The method always returns a table, even after a parse failure. Callers therefore
            // bind whatever was converted.
            return oTB;
        }

        /// <summary>
        /// 查询单据传入参数
        /// </summary>
        /// <returns>jsondata</returns>
        private JsonData GetQueryBillPraram()
        {
            string billstateValue = string.Empty;
            // This maps the state shown in the combo box to the code sent as billstate. For
            // example, "拒绝" sends "3". "全部" and any unknown text fall to the default and send an
            // empty string. The case labels must match the combo box items exactly, or the filter
            // silently becomes empty.
            switch (this.comboBoxPos1.Text)
            { 
                case "原始单据":
                    billstateValue = "0";
                    break;
                case "接受":
                    billstateValue = "2";
                    break;
                case "拒绝":
                    billstateValue = "3";
                    break;
                case "作废":
                    billstateValue = "4";
                    break;
                case "已引用未完成":
                    billstateValue = "6";
                    break;
                case "已完成":
                    billstateValue = "7";
                    break;
                default:
                    billstateValue = "";
                    break;
            }
            JsonData QueryInfo = new JsonData();
            Dictionary<string, object> czParams = new Dictionary<string, object>();
            // ToShortDateString follows the current culture, so the date format sent depends on
            // the machine's regional settings.
            czParams.Add("startdate",this.dateTimePicker1.Value.Date.ToShortDateString());
            czParams.Add("enddate", this.dateTimePicker2.Value.Date.ToShortDateString());
            czParams.Add("applyeid", this.txtEtype.Tag ?? "");
            czParams.Add("outkid", this.txtOutktype.Tag ?? "");
            czParams.Add("inkid", this.txtInktype.Tag ?? "");
            czParams.Add("billstate", billstateValue);
            czParams.Add("sid", PosConfigInfo.SID);
            // Bill type 22 is also sent by GetQueryBillDetailsPraram. Both values must stay the
            // same for the list and its details to refer to the same kind of bill.
            czParams.Add("billtype", 22);
            // The filter set travels as a JSON string nested inside the outer request object, not
            // as child fields. The database and eid values sit beside it at the top level.
            QueryInfo["queryparamjson"] = JsonUtils<Dictionary<string, object>>.ToJson(czParams);
            QueryInfo["database"] = MasterFormManager.DataBase;
            QueryInfo["eid"] = UserInfo.EID;
            return QueryInfo;
        }
        #endregion 

        #region 接受
        /// <summary>
        /// 接受
        /// </summary>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            if (this.dataGridViewPos1.SelectedRows.Count == 0)
            {
                MessageBoxForm.ExtMessageBox.Show("请选择单据后再操作！");
                return;
            }
            string billstatename = (this.dataGridViewPos1.SelectedRows[0].Cells["billstatename"].Value ?? "").ToString();
            // The state is checked against the display name in the grid, not a code. So this text
            // must match what the service returns in billstatename.
            if (billstatename != "原始单据")
            {
                MessageBoxForm.ExtMessageBox.Show("只能操作状态为【原始单据】的调货单。");
                return;
            }
            // Only bills whose source warehouse is this POS's configured warehouse may be
            // accepted. Both sides are compared as strings.
            if (this.dataGridViewPos1.SelectedRows[0].Cells["outkid"].Value.ToString() != PosConfigInfo.KID.ToString())
            {
                MessageBoxForm.ExtMessageBox.Show("只能操作调出仓库为本POS机配置仓库的调货单。");
                return;
            }
            // "2" is the code that GetQueryBillPraram also uses for "接受".
            var serverResult = doInvokeService(string.Format("{0}CarpaServer/CarpaServer.Pos.PosTransferGoodsService.ajax/ChageState", MasterFormManager.ServiceUrl), GetChageStatePraram("2"));
            if (serverResult.Status == false)
            {
                MessageBoxForm.ExtMessageBox.Show("联网失败！");
                return;
            }

            if (serverResult.Value == null || String.IsNullOrEmpty(serverResult.Value) || serverResult.Value == "[]")
            {
                return;
            }
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic = JsonUtils<Dictionary<string, string>>.FromJson(serverResult.Value);
            MessageBoxForm.ExtMessageBox.Show(dic["message"], "操作提示");

            //刷新单据列表
            this.btnQuery_Click(null, null);
        }
        #endregion 

        #region 拒绝
        /// <summary>
        /// 拒绝
        /// </summary>
        private void btnRefuse_Click(object sender, EventArgs e)
        {
            if (this.dataGridViewPos1.SelectedRows.Count == 0)
            {
                MessageBoxForm.ExtMessageBox.Show("请选择单据后再操作！");
                return;
            }
            string billstatename = (this.dataGridViewPos1.SelectedRows[0].Cells["billstatename"].Value ?? "").ToString();
            if (billstatename != "原始单据")
            {
                MessageBoxForm.ExtMessageBox.Show("只能操作状态为【原始单据】的调货单。");
                return;
            }
            if (this.dataGridViewPos1.SelectedRows[0].Cells["outkid"].Value.ToString() != PosConfigInfo.KID.ToString())
            {
                MessageBoxForm.ExtMessageBox.Show("只能操作调出仓库为本POS机配置仓库的调货单。");
                return;
            }
            // "3" is the code that GetQueryBillPraram also uses for "拒绝".
            var serverResult = doInvokeService(string.Format("{0}CarpaServer/CarpaServer.Pos.PosTransferGoodsService.ajax/ChageState", MasterFormManager.ServiceUrl), GetChageStatePraram("3"));
            if (serverResult.Status == false)
            {
                MessageBoxForm.ExtMessageBox.Show("联网失败！");
                return;
            }

            if (serverResult.Value == null || String.IsNullOrEmpty(serverResult.Value) || serverResult.Value == "[]")
            {
                return;
            }
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic = JsonUtils<Dictionary<string, string>>.FromJson(serverResult.Value);
            MessageBoxForm.ExtMessageBox.Show(dic["message"], "操作提示");

            //刷新单据列表
            this.btnQuery_Click(null, null);
        }
        #endregion 

        #region 改变单据状态公共方法
        /// <summary>
        /// 改变单据状态传入参数
        /// </summary>
        /// <returns></returns>
        private JsonData GetChageStatePraram(string billstate)
        {
            // This reads the first selected row. Callers check that a row is selected before
            // calling.
            string billnumberid = (this.dataGridViewPos1.SelectedRows[0].Cells["billnumberid"].Value ?? "").ToString();
            JsonData QueryInfo = new JsonData();
            QueryInfo["billnumberid"] = billnumberid;
            QueryInfo["billstate"] = billstate;
            QueryInfo["database"] = MasterFormManager.DataBase;
            QueryInfo["eid"] = UserInfo.EID;
            QueryInfo["kid"] = PosConfigInfo.KID.ToString();
            return QueryInfo;
        }

        #endregion 

        #region 申请
        /// <summary>
        /// 申请
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            TransferGoodsApplication ap = new TransferGoodsApplication();
            ap.ShowDialog();
        }
        #endregion 

        #region 修改
        /// <summary>
        /// 修改
        /// </summary>
        private void btnModify_Click(object sender, EventArgs e)
        {
            if (this.dataGridViewPos1.SelectedRows.Count == 0)
            {
                MessageBoxForm.ExtMessageBox.Show("请选择单据后再操作！");
                return;
            }
            DataGridViewRow dataGridViewRow = this.dataGridViewPos1.SelectedRows[0];
            string billstatename = (dataGridViewRow.Cells["billstatename"].Value ?? "").ToString();
            // Unlike accept and refuse, editing is also allowed for refused bills.
            if (billstatename != "原始单据" && billstatename != "已拒绝")
            {
                MessageBoxForm.ExtMessageBox.Show("只能修改状态为【原始单据】和【已拒绝】的调货单");
                return;
            }
            // Only the bill's maker, matched on checke against the logged-in user's etype id, may
            // edit it.
            if (this.dataGridViewPos1.SelectedRows[0].Cells["checke"].Value.ToString() != UserInfo.EtypeID)
            {
                MessageBoxForm.ExtMessageBox.Show("只能修改自己制作的调货单。");
                return;
            }
            Dictionary<string, string> pramDic = new Dictionary<string, string>();
            pramDic["billnumberid"] = (dataGridViewRow.Cells["billnumberid"].Value ?? "").ToString();
            pramDic["efullname"] = (dataGridViewRow.Cells["efullname"].Value ?? "").ToString();
            pramDic["applyetypeid"] = (dataGridViewRow.Cells["applyetypeid"].Value ?? "").ToString();
            pramDic["kfullnamein"] = (dataGridViewRow.Cells["kfullnamein"].Value ?? "").ToString();
            pramDic["inkid"] = (dataGridViewRow.Cells["inkid"].Value ?? "").ToString();
            pramDic["kfullname"] = (dataGridViewRow.Cells["kfullname"].Value ?? "").ToString();
            pramDic["outkid"] = (dataGridViewRow.Cells["outkid"].Value ?? "").ToString();
            pramDic["explain"] = (dataGridViewRow.Cells["explain"].Value ?? "").ToString();
            pramDic["comment"] = (dataGridViewRow.Cells["comment"].Value ?? "").ToString();
            pramDic["billcode"] = (dataGridViewRow.Cells["billcode"].Value ?? "").ToString();
            pramDic["billdate"] = (dataGridViewRow.Cells["billdate"].Value ?? "").ToString();
            pramDic["checke"] = (dataGridViewRow.Cells["checke"].Value ?? "").ToString();
            pramDic["checkename"] = (dataGridViewRow.Cells["checkename"].Value ?? "").ToString();

            // This passes whatever the detail grid currently holds. That grid is filled by the
            // last CellClick on the bill list.
            DataTable dt = (DataTable)this.dataGridViewPos2.DataSource;

            TransferGoodsApplication ap = new TransferGoodsApplication(pramDic,dt);
            ap.ShowDialog();
        }
        #endregion 

        #region 删除
        /// <summary>
        /// 删除
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        { 
        }
        #endregion 

        #region 作废
        /// <summary>
        /// 作废
        /// </summary>
        private void btnObsolete_Click(object sender, EventArgs e)
        { 
        
        }
        #endregion 

        #region 取消
        /// <summary>
        /// 取消
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Cancel closes the form the same way as the Esc hotkey.
            HotKeyEsc();
        }
        #endregion 

        #region 
        private void dataGridViewPos1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this.dataGridViewPos1.SelectedRows.Count == 0) return;
            // Each click on the bill list re-fetches the selected bill's item lines from the
            // service.
            var serverResult = doInvokeService(string.Format("{0}CarpaServer/CarpaServer.Pos.PosTransferGoodsService.ajax/GetBillDetailList", MasterFormManager.ServiceUrl), GetQueryBillDetailsPraram());
            if (serverResult.Status == false)
            {
                MessageBoxForm.ExtMessageBox.Show("联网失败！");
                return;
            }

            if (this.dataGridViewPos2.Rows.Count > 0)
            {
                DataTable datatable = (DataTable)this.dataGridViewPos2.DataSource;
                datatable.Rows.Clear();
                this.dataGridViewPos2.DataSource = datatable;
            }

            // Unlike the bill query, "[]" is not treated specially here. It goes to ToDataTable,
            // which yields an empty table with the detail columns.
            if (serverResult.Value == null || String.IsNullOrEmpty(serverResult.Value))
            {
                return;
            }
            DataTable dataTable = ToDataTable(serverResult.Value, detailcolumns);
            this.dataGridViewPos2.DataSource = dataTable;
        }

        /// <summary>
        /// 传入参数
        /// </summary>
        /// <returns>jsondata</returns>
        private JsonData GetQueryBillDetailsPraram()
        {
            string billnumberid = (this.dataGridViewPos1.SelectedRows[0].Cells["billnumberid"].Value ?? "").ToString();
            JsonData QueryInfo = new JsonData();
            QueryInfo["billnumberid"] = billnumberid;
            QueryInfo["database"] = MasterFormManager.DataBase;
            QueryInfo["eid"] = UserInfo.EID;
            QueryInfo["billtype"] = 22;
            return QueryInfo;
        }
        /// <summary>
        /// 调用服务接口
        /// </summary>
        /// <param name="Address">调用服务链接</param>
        /// <param name="MethodParams">调用服务参数</param>
        /// <returns>服务返回结果</returns>
        private HttpRequestResult<string, string> doInvokeService(string Address, JsonData MethodParams)
        {

            var serverResult = new Calmebex.AppUtils.HttpRequestResult<string, string>();
            serverResult.Value = null;
            // When the connectivity check fails, no request is sent and Value stays null.
            if (!RetailUIUtils.CheckConnectInternet()) return serverResult;

            serverResult = Calmebex.AppUtils.InvokeService.ServiceRequest<string>(new ServiceRequestParams
            {
                Address = Address,
                MethodParams = MethodParams,
                Timeout = 30000
            });
            return serverResult;
        }

        #endregion 

        #region 
        private void txtOutktype_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter opens the same selector as a double-click.
            if (e.KeyChar == '\r')
            {
                this.txtOutktype_DoubleClick(sender, e);
            }
            else if (e.KeyChar != '\b')
            {
                // All other typing is blocked, so the text can only come from the selector.
                // Backspace is still allowed to clear it.
                e.Handled = true;
            }
        }

        private void txtInktype_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.txtInktype_DoubleClick(sender, e);
            }
            else if (e.KeyChar != '\b')
            {
                e.Handled = true;
            }
        }

        private void txtEtype_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.txtEtype_DoubleClick(sender, e);
            }
            else if (e.KeyChar != '\b')
            {
                e.Handled = true;
            }
        }
        #endregion 

        #region 
        /// <summary>
        /// 窗口加载
        /// </summary>
        private void TransferGoodsApplicationReport_Load(object sender, EventArgs e)
        {
            // The initial load queries with the default picker dates and no warehouse or applicant
            // filter.
            this.btnQuery_Click(null, null);
        }
        #endregion 

        #region 
        private void txtOutktype_TextChanged(object sender, EventArgs e)
        {
            // Clearing the text also clears the ids, so an emptied box no longer filters the
            // query.
            if(this.txtOutktype.Text == "")
                this.txtOutktype.Tag = "";
        }

        private void txtInktype_TextChanged(object sender, EventArgs e)
        {
            if (this.txtInktype.Text == "")
                this.txtInktype.Tag = "";
        }

        private void txtEtype_TextChanged(object sender, EventArgs e)
        {
            if (this.txtEtype.Text == "")
                this.txtEtype.Tag = "";
        }
        #endregion

        private void dataGridViewPos2_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            decimal real;
            switch (this.dataGridViewPos2.Columns[e.ColumnIndex].DataPropertyName)
            {
                case "qty":
                    // A value that cannot be parsed leaves real at zero, so it shows as a zero
                    // quantity.
                    decimal.TryParse(e.Value.ToString(), out real);
                    e.Value = DigitUtils.ToQtyText(real);
                    break;
            }
        }
    }
}
