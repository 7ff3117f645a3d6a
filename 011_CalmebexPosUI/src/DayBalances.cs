/*
 * Shows the takings and bill summary for a chosen day in a point-of-sale form and runs the day-end
 * close for that day. Choosing a date in the picker sets TimeValue, which rebuilds the takings
 * table and its nested bill-count table and refreshes the closed or open tip. The day-end button
 * runs its checks, asks for confirmation and then saves a day-end record through dbm. The data
 * behind the tables is kept in fields so the print button can pass it on. A hidden upload button
 * and the U key restart a separate helper program.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using ZalneVio.Controls;
using Calmebex.Enums;
using Calmebex.AppUtils;

namespace Calmebex.PosUI
{
    public partial class DayBalances :Calmebex.PosSkin.SkinForm
    {
        /// <summary>
        /// Shared by the constructor, the TimeValue setter and the day-end handler; BindData
        /// creates its own instance instead.
        /// </summary>
        private DayBanalcesManager dbm = new DayBanalcesManager();
        /// <summary>
        /// Holds the last takings rows built by CreateBillCollect; printing refuses to run while
        /// this is null or empty.
        /// </summary>
        private DataTable dtCollectData;
        /// <summary>
        /// 分类汇总数据
        /// </summary>
        private List<DataTable> listClassItems;
        /// <summary>
        /// 用于记录今天凌晨时间
        /// </summary>
        private DateTime _timeValue = DateTime.Now;
        /// <summary>
        /// 记录当前日结时间
        /// </summary>
        private DateTime CurrenttimeValue = DateTime.Now;
        #region 日结事件

        /// <summary>
        /// 构造函数
        /// </summary>
        public DayBalances()
        {
            // KeyPreview lets DayBalances_KeyDown see Enter, Esc, F2, P and U even when a child
            // control has focus.
            InitializeComponent();
            this.KeyPreview = true;

            //执行今天计算          
            DateOfDay.Value = DateTime.Now;
            // Setting DateOfDay.Value can raise ValueChanged, which also assigns TimeValue. Until
            // CreateBillCollect has run once, no control named billCollect exists, so the Find
            // lookup in BindData throws and its empty catch absorbs it. The explicit call below is
            // what builds the first table.
            endOfDay = dbm.IsEndofDay(DateOfDay.Value);
            TimeValue = dbm.GetEndOfDateTime(DateOfDay.Value);
            CreateBillCollect(TimeValue);

            // The upload button stays hidden, but the U key still reaches DataUp_Click.
            this.DataUp.Visible = false;
        }

        /// <summary>
        /// 启动数据上传程序
        /// </summary>
        private void StartUpdatadDataProc()
        {
            // The helper program is started from the application's base directory, with
            // Settings.TrayName plus ".exe" as the file name.
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.FileName = string.Format("{0}{1}.exe", AppDomain.CurrentDomain.BaseDirectory, Settings.TrayName);
            process.Start();
        }

        /// <summary>
        /// 账单汇总及分类汇总
        /// </summary>
        /// <param name="now">当前时间</param>
        private void CreateBillCollect(DateTime now)
        {
            // Builds a three-column grid. Row 0 holds the headers, then there is one row per
            // takings row, then the total row, and the last row hosts the bill-count table from
            // BillCollectList.
            TableLayoutPanelPos BillCollect = new TableLayoutPanelPos();
            int formHeight = 0;
            // The bill numbers come from the range between the value dbm.GetLastOfDateTime returns
            // and now, and those ids limit which takings GetCollectData sums.
            DateTime lastDateTime = dbm.GetLastOfDateTime(now);
            //日结票据条码：获取最小POS单号
            DataTable dt = PosSaleBillManager.GetBillNumbers(lastDateTime, now);

            //将POSBILLNUMBER集合转成list
            List<int> posbillnumberid = new List<int>();
            foreach (DataRow dr in dt.Rows)
            {
                posbillnumberid.Add(Convert.ToInt32(dr["posbillnumberid"]));
            }
            // A null result is replaced by an empty table, so the rest of the method lays out only
            // headers, a zero total and the bill list.
            DataTable dtCollect = PosMulAccountBLL.GetCollectData(now, posbillnumberid) ?? new DataTable();
            dtCollectData = dtCollect;
            // Named billCollect so BindData can find and remove it before building a new one.
            tbLayer.Controls.Add(BillCollect, 0, 1);
            BillCollect.Name = "billCollect";
            BillCollect.Dock = DockStyle.Fill;
            BillCollect.BackColor = System.Drawing.Color.FromArgb(245, 252, 255);
            BillCollect.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            BillCollect.Margin = new System.Windows.Forms.Padding(0);
            BillCollect.ColumnCount = 3;
            BillCollect.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            BillCollect.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            BillCollect.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            BillCollect.RowCount = dtCollect.Rows.Count + 3;
            #region 布局
            BillCollect.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));

            if (dtCollect.Rows.Count > 0)
            {
                for (int i = 0; i < dtCollect.Rows.Count; i++)
                {
                    BillCollect.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
                    formHeight += 30;
                }
            }

            BillCollect.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            // The last row is AutoSize so the nested bill list can take whatever height it needs.
            BillCollect.RowStyles.Add(new RowStyle(SizeType.AutoSize, 30F));

            // Adds 30 each for the header, the total row and one more row on top of the 30 per
            // takings row. With 2 takings rows formHeight is 60 + 90 = 150 before BillCollectList
            // adds its share.
            formHeight += (30 + 30 + 30);
            #endregion
            #region list赋值
            LableAdd(BillCollect, "saleType", "销售类型", 0, 0);
            LableAdd(BillCollect, "moneyType", "收款方式", 1, 0);
            LableAdd(BillCollect, "moneyTotal", "实际收款金额", 2, 0);
            decimal sumMoney = 0;//收款总金额
            string total, paystyle;
            int billtype;
            if (dtCollect.Rows.Count > 0)
            {
                for (int i = 0; i < dtCollect.Rows.Count; i++)
                {
                    // On screen, bill type 305 shows its amount as it is, and every other type is
                    // shown with a leading minus sign.
                    total = dtCollect.Rows[i]["sumtotal"].ToString();
                    paystyle = dtCollect.Rows[i]["paystyle"].ToString();
                    billtype = Convert.ToInt32(dtCollect.Rows[i]["billtype"].ToString());
                    LableAdd(BillCollect, "salebilltype", EnumDescription.GetFieldText((BillTypes)billtype), 0, i + 1);
                    LableAdd(BillCollect, "paystyle", paystyle, 1, i + 1);

                    // When the hide setting is on, only the display is masked; sumMoney below is
                    // still computed.
                    if (PosComSysdataCache.HideDayBalanceTotal)
                        LableAdd(BillCollect, "moneyTotal", "*****", 2, i + 1);
                    else
                        LableAdd(BillCollect, "moneyTotal", billtype == 305 ? total : "-" + total, 2, i + 1);

                    decimal totalPrice;
                    // Rows whose sumtotal does not parse still get labels but are left out of the
                    // total. For example, a 305 row of 100 and another type's row of 30 give
                    // sumMoney = 100 - 30 = 70.
                    if (decimal.TryParse(dtCollect.Rows[i]["sumtotal"].ToString(), out totalPrice))
                    {
                        if (billtype == 305)
                        {
                            sumMoney += totalPrice;
                        }
                        else
                        {
                            sumMoney -= totalPrice;
                        }
                    }
                }
            }
            LabelPos summary = LableAdd(BillCollect, "summary", "合计", 0, dtCollect.Rows.Count + 1);
            // The total caption spans the type and payment columns so the amount lines up under
            // the amount column.
            BillCollect.SetColumnSpan(summary, 2);
            LabelPos summaryTotal = LableAdd(BillCollect, "summaryTotal", PosComSysdataCache.HideDayBalanceTotal ? "*****" : DigitUtils.ToTotalText(sumMoney), 2, dtCollect.Rows.Count + 1);
            // The bill list goes into the row after the total, at index Rows.Count + 2, and
            // BillCollectList adds its own rows to formHeight through the ref argument.
            TableLayoutPanelPos p1 = BillCollectList(BillCollect, lastDateTime, 0, dtCollect.Rows.Count + 2, ref formHeight, now);
            BillCollect.SetColumnSpan(p1, 3);
            #endregion
            // The form height is built from formHeight plus the fixed panels and a 50-pixel
            // allowance. For 2 takings rows and 3 bill types this is 150 + 5 × 30 = 300, plus the
            // heights of plTime, picTop and plButton.
            this.tbLayer.Height = BillCollect.Height + p1.Height;
            this.Height = this.plTime.Height + formHeight + this.picTop.Height + this.plButton.Height + 50;
        }

        /// <summary>
        /// 填充账单分类汇总信息
        /// </summary>
        /// <param name="control"></param>
        /// <param name="startTime">开始时间</param>
        /// <param name="cols">合并开始列数</param>
        /// <param name="rows">合并行数</param>
        /// <param name="formHeight">窗体高度值</param>
        /// <param name="now">结束时间</param>
        /// <returns></returns>
        private TableLayoutPanelPos BillCollectList(TableLayoutPanelPos control, DateTime startTime, int cols, int rows, ref int formHeight, DateTime now)
        {
            // Index 0 of the list is read as per-type counts (billtype, ctn) and index 1 as the
            // min/max bill codes. Once the list is non-empty it must hold at least two tables.
            List<DataTable> dtBillClassItem = PosSaleBillManager.GetBillClassItems(startTime, Convert.ToDateTime(now));
            // Kept for printing along with dtCollectData.
            listClassItems = dtBillClassItem;
            DataTable billData = new DataTable();
            DataTable billStore = new DataTable();
            if (dtBillClassItem.Count > 0)
            {
                billData = dtBillClassItem[0];
                billStore = dtBillClassItem[1];
            }
            TableLayoutPanelPos billList = new TableLayoutPanelPos();
            control.Controls.Add(billList, cols, rows);
            billList.Name = "CollectList";
            billList.Dock = DockStyle.Fill;
            billList.BackColor = System.Drawing.Color.FromArgb(245, 252, 255);
            billList.Margin = new System.Windows.Forms.Padding(0);
            billList.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            billList.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            billList.ColumnCount = 4;
            billList.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            billList.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            billList.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            billList.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            // Gets a header row, one row per bill type and a total row. With 3 types RowCount is
            // 5.
            billList.RowCount = billData.Rows.Count + 2;
            #region 布局
            billList.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            if (billData.Rows.Count > 0)
            {
                for (int i = 0; i < billData.Rows.Count; i++)
                {
                    billList.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
                }
            }
            billList.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            #endregion

            #region list赋值
            //准备头部
            LableAdd(billList, "BillTypeHeader", "单据类型", 0, 0);
            LableAdd(billList, "BillNumHeader", "单据数", 1, 0);
            LableAdd(billList, "beginNumHeader", "开始单号", 2, 0);
            LableAdd(billList, "endNumHeader", "截止单号", 3, 0);
            //准备合计
            int totalNum = 0;
            int num = 0;
            if (dtBillClassItem.Count > 0)
            {
                for (int i = 0; i < billData.Rows.Count; i++)
                {
                    // When ctn does not parse, TryParse sets num to 0, so that row shows 0 and
                    // adds nothing to the total.
                    if (int.TryParse(billData.Rows[i]["ctn"].ToString(), out num))
                    {
                        totalNum += num;
                    }
                    int billTypeInt = Convert.ToInt32(billData.Rows[i]["billtype"].ToString());
                    LableAdd(billList, "billTypeSum", EnumDescription.GetFieldText((BillTypes)billTypeInt), 0, i + 1);
                    LableAdd(billList, "billNumFoot", num.ToString(), 1, i + 1);
                }

                string maxCode;
                string minCode;
                LabelPos beginNumFoot;
                LabelPos endNumFoot;
                for (int i = 0; i < billStore.Rows.Count; i++)
                {
                    maxCode = billStore.Rows[i]["maxcode"].ToString();
                    minCode = billStore.Rows[i]["mincode"].ToString();
                    // The code labels are placed in row 1 and spanned down over every bill-type
                    // row, so one start/end pair covers all types. Each billStore row writes into
                    // the same cells.
                    beginNumFoot = LableAdd(billList, "beginNumFoot", minCode, 2, 1);
                    billList.SetRowSpan(beginNumFoot, billData.Rows.Count);
                    endNumFoot = LableAdd(billList, "endNumFoot", maxCode, 3, 1);
                    billList.SetRowSpan(endNumFoot, billData.Rows.Count);
                    endNumFoot.Dock = DockStyle.Fill;
                    endNumFoot.Margin = new System.Windows.Forms.Padding(0);
                    beginNumFoot.Dock = DockStyle.Fill;
                    beginNumFoot.Margin = new System.Windows.Forms.Padding(0);
                }
            }

            // RowCount - 1 is the total row, which works whether or not any bill types were
            // returned.
            LableAdd(billList, "summary", "合计", 0, billList.RowCount - 1);
            LabelPos summaryTotal = LableAdd(billList, "summaryTotal", totalNum.ToString(), 1, billList.RowCount - 1);
            summaryTotal.TextAlign = ContentAlignment.MiddleLeft;
            summaryTotal.Padding = new Padding(10, 0, 0, 0);
            // The count total spans the count and both code columns and is left-aligned with a
            // 10-pixel indent.
            billList.SetColumnSpan(summaryTotal, 3);

            // Every row of this table is counted at 30 pixels, the total row included.
            formHeight += (30 * billList.RowCount);
            #endregion

            return billList;
        }
        #region 创建布局Lable
        /// <summary>
        /// Puts a filled, centred label into the given cell and returns it so callers can span or
        /// restyle it.
        /// </summary>
        private LabelPos LableAdd(TableLayoutPanelPos control, string name, string text, int cols, int rows)
        {
            LabelPos label = new LabelPos();
            control.Controls.Add(label, cols, rows);
            label.Name = name;
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Text = text;
            return label;
        }
        #endregion

        /// <summary>
        /// 日结账单
        /// </summary>
        private void buttonPosEx2_Click(object sender, EventArgs e)
        {
            // The close runs only while the retail state is Wait; otherwise it raises the
            // state-change notification and stops.
            if (RetailState.Wait != RetailVar.RetailCurrState)
            {
                RetailVar.OnPropertyChanged();
                return;
            }

            PosCashFlow CurPosCash = PosCashFlowManager.GetCurrentPosCash();

            // With forced cash in/out turned on, closing is refused while the current cash flow
            // for the selected day still holds a non-zero cash total. A flow from another day does
            // not block it.
            if (PosComSysdataCache.ForceInOutMoney && CurPosCash.CashTotal != 0 && Convert.ToDateTime(CurPosCash.FlowDate).Date == TimeValue.Date)
            {
                MessageBoxForm.ExtMessageBox.Show(string.Format("强制出入款流程时，钱箱金额必须等于零！"), "日结提示");
                return;
            }

            DateTime curTime = TimeValue;
            // The closed state is read again from TimeValue, so the check reflects the database at
            // the moment of the click and not the state at load time.
            endOfDay = dbm.IsEndofDay(TimeValue);

            //判断是否有挂单，有则不允许日结操作
            int resultHanBillCount = Convert.ToInt32(PosSaleBillManager.GetHangBillCount());
            if (resultHanBillCount > 0)
            {
                MessageBoxForm.ExtMessageBox.Show(string.Format("当前存在挂单信息，不能进行日结操作！"), "日结提示");
                return;
            }

            //或者已经日结就不再处理
            if (endOfDay)
            {
                MessageBoxForm.ExtMessageBox.Show(string.Format("【{0:yyyy-MM-dd}】已经日结完成，不能再进行重复操作！", curTime), "日结提示");
                return;
            }

            object retDate = null;
            // The extra continuity check is done only when this returns 0, with retDate filled in.
            int lastIsOfDayCode = dbm.GetLastDateIsOfDay(TimeValue, ref retDate);
            if (lastIsOfDayCode == 0)
            {
                DateTime stTime = Convert.ToDateTime(retDate);

                //如果上次日结日期到现在是超过1天，那么一直加一天判断是否日结为止，如果日结日期在上次日结日期到现在的任意时间都不提示当前日结日期改变
                if (dbm.IsEndofDay(stTime))
                {
                    // If retDate is already closed, the next day is the one expected. For example,
                    // with retDate day 10 closed, selecting day 11 continues, while selecting day
                    // 12 is refused with a message naming day 11.
                    stTime = stTime.AddDays(1);
                }

                //这里判断上次日结日期与现在当前日结明细是否日结如果不是上次日结日期开始连续日结根本不能判断是否日结了
                if (stTime.Date != TimeValue.Date)
                {
                    MessageBoxForm.ExtMessageBox.Show(string.Format(
                                "日结失败!原因如下：\r\n{0}",
                                string.Format("存在【{0}】的数据没有进行日结!", StringHelper.DateToString(Convert.ToDateTime(stTime)))
                                ));
                    return;
                }
            }

            DialogResult dr = MessageBoxForm.ExtMessageBox.Show(
                string.Format("请确认,你是否需要对【{0}】进行日结操作？", StringHelper.DateToString(TimeValue)), "日结提示",
                MessageBoxButtons.YesNo);

            if (dr == DialogResult.Yes)
            {
                DayBanalcesModel model = new DayBanalcesModel();

                model.BranchCode = PosConfigInfo.KUserCode;
                model.ETypeid = UserInfo.EtypeID;
                // logTime stores the raw picker value, while OfDay stores the value derived by
                // dbm.GetEndOfDateTime.
                model.logTime = CurrenttimeValue;
                model.OfDay = TimeValue;
                model.PosID = PosConfigInfo.ID;

                bool reslut = dbm.InsertEndOfDay(model);
                // The tip is set directly here, so _endOfDay keeps its earlier value until the
                // next IsEndofDay check.
                this.OfDayTip.Text = string.Format("{0}日结", reslut == true ? "已" : "未");
                MessageBoxForm.ExtMessageBox.Show(string.Format("日结{0}!", (reslut == true) ? "成功" : "失败"));

                if (reslut == true)
                {
                    // Logging happens only when the insert succeeds.
                    Calmebex.AppUtils.Logging.Log.InfoFormat("操作员【{0}】于【{1}】执行了【{2}】日结操作", UserInfo.FullName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), TimeValue);
                }
            }
        }

        private void buttonPosEx3_Click(object sender, EventArgs e)
        {
            // BtnClose is also the form's CancelButton and carries DialogResult.Cancel.
            this.Close();
        }

        #endregion

        private void buttonPosEx1_Click(object sender, EventArgs e)
        {
            // Opens DayBanalcesDetails as a modal dialog and waits until it closes.
            DayBanalcesDetails lc = new DayBanalcesDetails();
            lc.ShowDialog();
        }

        #region 打印日结账单

        /// <summary>
        /// 打印
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Printing needs the data cached by CreateBillCollect and BillCollectList, and at
            // least one takings row.
            if (dtCollectData == null || listClassItems == null || dtCollectData.Rows.Count < 1)
                return;
            // Stock rows are fetched fresh for the derived TimeValue. The date text and the closed
            // tip are passed exactly as they appear on screen.
            DataTable dt = PosSaleBillManager.GetBillStocks(TimeValue);
            /* 将datatable信息传过去 */
            PrintBill.PrintDayBalancesBill(dtCollectData, listClassItems, dt, DateOfDay.Text, OfDayTip.Text);
        }

        #endregion

        private void DayBalances_KeyDown(object sender, KeyEventArgs e)
        {
            // Each key is tested on its own, so a key press runs at most its matching action. F2
            // only moves focus to the date picker.
            if (e.KeyCode == Keys.Return) buttonPosEx2_Click(btnOfDay, new EventArgs());
            if (e.KeyCode == Keys.Escape) buttonPosEx3_Click(BtnClose, new EventArgs());
            if (e.KeyCode == Keys.F2) this.ActiveControl = DateOfDay;
            if (e.KeyCode == Keys.P) btnPrint_Click(btnPrint, new EventArgs());
            if (e.KeyCode == Keys.U) DataUp_Click(DataUp, new EventArgs());
        }

        private void DataUp_Click(object sender, EventArgs e)
        {
            KillUpDataProcess();
        }

        private void KillUpDataProcess()
        {
            // Only the first process found with the helper's name is killed.
            Process[] proc = Process.GetProcessesByName(Settings.TrayName);
            Process procces = new Process();
            if (proc.Length > 0)
            {
                procces = proc[0];
                procces.Kill();
                // Waits up to 60 seconds. The helper is restarted only if the old process has
                // really exited within that time; if none was running, it is started at once.
                procces.WaitForExit(60000);

                if (procces.HasExited) StartUpdatadDataProc();
            }
            else
            {
                StartUpdatadDataProc();
            }

            procces.Close();
            procces.Dispose();
        }
        /// <summary>
        /// 日期控件关闭下拉时触发事件
        /// </summary>
        private void DateOfDay_CloseUp(object sender, EventArgs e)
        {
            // Choosing from the dropdown can raise this and ValueChanged, and each assignment
            // rebuilds the tables.
            TimeValue = ((sender as DateTimePickerPos).Value);
        }
        /// <summary>
        /// 此属性值用于控件日期选择，主用于判断和刷新界面信息
        /// </summary>
        private DateTime TimeValue
        {
            get { return this._timeValue; }
            set
            {
                // CurrenttimeValue must be set before BindData, because BindData uses it for the
                // closed check while the tables use the derived _timeValue.
                CurrenttimeValue = value;
                _timeValue = dbm.GetEndOfDateTime(value);
                BindData(_timeValue);
            }
        }
        /// <summary>
        /// 根据日期刷新页面信息
        /// </summary>
        private void BindData(DateTime val)
        {
            try
            {
                // Updating endOfDay also rewrites the tip text through its setter.
                this.endOfDay = new DayBanalcesManager().IsEndofDay(CurrenttimeValue);
                (this.Controls.Find("billCollect", true)[0] as TableLayoutPanelPos).Controls.Clear();
                // The old table is cleared and removed first so that only one billCollect sits in
                // row 1 of tbLayer. Any failure here or in the rebuild is swallowed and the form
                // keeps what it had.
                this.tbLayer.Controls.Remove((this.Controls.Find("billCollect", true)[0] as TableLayoutPanelPos));
                CreateBillCollect(val);
            }
            catch
            {
            }
        }
        /// <summary>
        /// 日期选择改变值时触发事件
        /// </summary>
        private void DateOfDay_ValueChanged(object sender, EventArgs e)
        {
            // Every change of value, typed or picked, goes through the TimeValue setter and
            // rebuilds the display.
            TimeValue = ((sender as DateTimePickerPos).Value);
        }
        /// <summary>
        /// 判断是否日结的属性
        /// </summary>
        internal bool endOfDay
        {
            get { return this._endOfDay; }
            private set
            {
                // The setter is private and keeps OfDayTip in step with the stored flag whenever
                // the flag is assigned.
                this.OfDayTip.Text = string.Format("{0}日结", value == true ? "已" : "未");
                this._endOfDay = value;
            }
        }
        private bool _endOfDay;

    }
}
