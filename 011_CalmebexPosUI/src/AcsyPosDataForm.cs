/*
 * Downloads server data tables into the local store. The grid lists the tables from
 * PosDataModel.GetPosDataModelList plus the fixed store tables. StartDown fetches the server's
 * update list, builds one DownTask per ticked row and hands the list to the BackgroundWorker.
 * DoWork downloads each URL into a DataTable and passes it to SyncModelManager.SysncPosData.
 * Progress reports carry either row status text or a bar step back to the UI thread, and these
 * share progressBase with the bar. On completion the caches are cleared, any failures are shown,
 * and in automatic mode the form closes with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.AppUtils.Logging;
using Calmebex.PosBLL;
using Calmebex.PosDataDown;
using Calmebex.PosModel;
using Calmebex.PosSkin;
using LitJson;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 数据下载：从服务器取各资料表的下载包（gzip 的 DataTable），按 DownLoadDataHelper 的字段同步到本地库
    /// </summary>
    public partial class AcsyPosDataForm : SkinForm
    {
        /// <summary>
        /// true：用户在销售界面手工下载，勾选资料后按“下载”；false：首次绑定后自动下载全部资料，完成后关闭
        /// </summary>
        private readonly bool manual;
        /// <summary>
        /// Used both as the reflection target in GetFields and to return the field lists
        /// themselves.
        /// </summary>
        private readonly DownLoadDataHelper helper = new DownLoadDataHelper();

        /// <summary>
        /// 资料列表之外，每次都下载的本门店资料和条码秤接口（服务器表名 = 本地表名）
        /// </summary>
        private static readonly string[][] storeTables =
        {
            new[] { "PosConfigInfo", "POS机配置信息" },
            new[] { "Stock", "仓库信息" },
            new[] { "BType", "往来单位信息" },
            new[] { "PosComSysdata", "POS常规配置" },
            new[] { "ElectronicScaleType", "电子秤类型" },
            new[] { "ElectronicScaleInterfaceConfig", "电子秤接口" }
        };

        /// <summary>
        /// 下载任务：行号、服务器表名、本地表名、下载地址
        /// </summary>
        private class DownTask
        {
            public int RowIndex;
            public string TableName;
            public string LocalName;
            public string Url;
            /// <summary>
            /// Either the server's update time for this table, or the local time at task creation
            /// when the server list has no entry for it.
            /// </summary>
            public string UpdateTime;
        }

        /// <summary>
        /// Bar value at the start of the current task. Each task owns a 100-unit slice: with 3
        /// tasks the Maximum is 300, and the second task moves the bar between 100 and 200.
        /// </summary>
        private int progressBase = 0;

        public AcsyPosDataForm(bool manual, RetailForm retail)
        {
            InitializeComponent();
            this.manual = manual;
            if (retail != null) this.Owner = retail;
        }

        private void AcsyPosDataForm_Load(object sender, EventArgs e)
        {
            foreach (PosDataModel model in PosDataModel.GetPosDataModelList())
            {
                // The cell order matches the column order: ticked, server name, local name,
                // remark, empty state. Every row starts ticked.
                dgvTables.Rows.Add(true, model.TableName, model.LocalTableName, model.TableRemark, "");
            }
            foreach (string[] table in storeTables)
            {
                // Store tables use the same name on the server and locally.
                dgvTables.Rows.Add(true, table[0], table[0], table[1], "");
            }
        }

        private void AcsyPosDataForm_Shown(object sender, EventArgs e)
        {
            // In automatic mode the download starts as soon as the form is visible, with no user
            // action.
            if (!manual)
            {
                StartDown();
            }
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            StartDown();
        }

        private void StartDown()
        {
            // Ignores a second start, for example F5 pressed while a download is running.
            if (worker.IsBusy) return;
            // Commits a pending checkbox edit so GetTasks reads the tick the user just made rather
            // than the old value.
            dgvTables.EndEdit();
            List<DownTask> tasks;
            try
            {
                // Runs on the UI thread and calls the server synchronously. Any exception stops
                // here, before the button is disabled or the worker starts.
                tasks = GetTasks();
            }
            catch (Exception ex)
            {
                Log.Error("错误日志：获取下载资料列表失败 发生在 AcsyPosDataForm.cs", ex);
                lblMessage.Text = "获取下载资料列表失败：" + ex.Message;
                return;
            }
            if (tasks.Count == 0)
            {
                lblMessage.Text = "请选择要下载的资料！";
                return;
            }
            btnDown.Enabled = false;
            progressBar.Maximum = tasks.Count * 100;
            progressBar.Value = 0;
            progressBase = 0;
            lblMessage.Text = "正在下载……";
            // The worker gets only the task list. It reaches the grid solely through
            // ReportProgress.
            worker.RunWorkerAsync(tasks);
        }

        /// <summary>
        /// 向服务器取资料下载列表，与勾选的资料对应
        /// </summary>
        private List<DownTask> GetTasks()
        {
            JsonData methodParams = new JsonData();
            methodParams["database"] = MasterFormManager.DataBase;
            methodParams["posid"] = MasterFormManager.PosId;
            HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(new ServiceRequestParams
            {
                Address = MasterFormManager.ServiceUrl + "CarpaServer/CarpaServer.Pos.PosLoginService.ajax/GetPosDataUpdate",
                MethodParams = methodParams,
                Timeout = 60000
            });
            // The server's ErrMsg is appended to the failure text.
            AppUtil.CheckError(!result.Status, "连接服务器失败！" + result.ErrMsg);
            // A null parse becomes an empty list. Every ticked table then takes the direct URL,
            // and SaveUpdateID writes 0.
            List<PosDataUpdate> updates = JsonUtils<List<PosDataUpdate>>.FromJson(result.Value) ?? new List<PosDataUpdate>();

            List<DownTask> tasks = new List<DownTask>();
            foreach (DataGridViewRow row in dgvTables.Rows)
            {
                // Skips rows whose checkbox value is null or not a bool, as well as unticked ones.
                if (!(row.Cells["colSelected"].Value is bool) || !(bool)row.Cells["colSelected"].Value) continue;
                string tableName = row.Cells["colTableName"].Value.ToString();
                string url = null;
                string updateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // The loop has no break, so when names repeat ignoring case, the last match
                // supplies the URL and time.
                foreach (PosDataUpdate update in updates)
                {
                    if (string.Equals(update.TableName, tableName, StringComparison.OrdinalIgnoreCase))
                    {
                        url = update.HttpWebRequestUrl;
                        updateTime = update.UpdateDateTime;
                    }
                }
                if (url == null)
                {
                    // 门店资料不在列表中，直接按表名下载
                    url = string.Format("{0}Pos/PosData/{1}?posid={2}", MasterFormManager.ServiceUrl, tableName, MasterFormManager.PosId);
                }
                tasks.Add(new DownTask { RowIndex = row.Index, TableName = tableName, LocalName = row.Cells["colLocalName"].Value.ToString(), Url = url, UpdateTime = updateTime });
                row.Cells["colState"].Value = "等待下载";
            }
            // Written before the worker runs, so the stored ID does not depend on whether the
            // downloads succeed.
            SaveUpdateID(updates);
            return tasks;
        }

        /// <summary>
        /// 记录最近一次下载的服务器资料编号（data/DownData.ini）
        /// </summary>
        private static void SaveUpdateID(List<PosDataUpdate> updates)
        {
            // Starting at 0 means an empty list writes "0" and negative IDs never win.
            int maxId = 0;
            foreach (PosDataUpdate update in updates)
            {
                maxId = Math.Max(maxId, update.ID);
            }
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            Directory.CreateDirectory(folder);
            // Overwrites the file with just the number.
            File.WriteAllText(Path.Combine(folder, "DownData.ini"), maxId.ToString());
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            List<DownTask> tasks = (List<DownTask>)e.Argument;
            List<string> failed = new List<string>();
            foreach (DownTask task in tasks)
            {
                // A state array with a row index updates that row's text only, not the bar.
                worker.ReportProgress(0, new object[] { task.RowIndex, "正在下载" });
                try
                {
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(task.Url);
                    request.UserAgent = " Mozilla/4.0(POS)";
                    // GetResponse throws for error statuses. The catch below records the failure
                    // and moves on to the next table.
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    // ContentLength is -1 when the length is unknown, so Math.Max keeps the total
                    // at least 1. The worker is passed in so the download can report its own
                    // progress.
                    DataTable table = AcsyPosData.DownLoadFileToTable(response, worker, Math.Max(1, response.ContentLength));
                    // Null field lists mean the whole table is synchronised, as GetFields returns.
                    SyncModelManager.SysncPosData(new SyncModel
                    {
                        TableName = task.LocalName,
                        Dt = table,
                        UpdateTime = task.UpdateTime,
                        SyncFields = GetFields(task.LocalName, "SyncFields"),
                        SyncWhereFields = GetFields(task.LocalName, "SyncWhereFields")
                    });
                    worker.ReportProgress(0, new object[] { task.RowIndex, string.Format("完成（{0}条）", table.Rows.Count) });
                }
                catch (Exception ex)
                {
                    Log.Error("错误日志：下载资料" + task.TableName + "失败 发生在 AcsyPosDataForm.cs", ex);
                    failed.Add(task.TableName);
                    worker.ReportProgress(0, new object[] { task.RowIndex, "失败：" + ex.Message });
                }
                // Sent after success and failure alike, so the bar reaches Maximum once all tasks
                // end.
                worker.ReportProgress(0, new object[] { -1, null });
            }
            // Read in worker_RunWorkerCompleted. An empty list means every task succeeded.
            e.Result = failed;
        }

        /// <summary>
        /// 取 DownLoadDataHelper 中该表的同步字段，没有定义时为 null（整表同步）
        /// </summary>
        private Dictionary<object, object> GetFields(string localName, string suffix)
        {
            // Looks for a non-public instance method such as "StockSyncFields" on the helper. The
            // helper is queried only when one exists.
            MethodInfo method = typeof(DownLoadDataHelper).GetMethod(localName + suffix, BindingFlags.NonPublic | BindingFlags.Instance);
            if (method == null) return null;
            // Any suffix other than "SyncFields" is answered by GetSyncWhereFields.
            return suffix == "SyncFields" ? helper.GetSyncFields(localName) : helper.GetSyncWhereFields(localName);
        }

        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            object[] state = e.UserState as object[];
            // A null state is an increment from the download, clamped to the end of the current
            // slice. With base 100, value 180 and +30, the bar stops at 200 instead of spilling
            // into the next task.
            if (state == null)
            {
                // 下载包的进度（百分比增量）
                progressBar.Value = Math.Min(progressBar.Maximum, Math.Min(progressBase + 100, progressBar.Value + e.ProgressPercentage));
                return;
            }
            int rowIndex = (int)state[0];
            if (rowIndex < 0)
            {
                // A negative row index is the end-of-task marker and jumps the bar to the next
                // slice boundary.
                progressBase = Math.Min(progressBar.Maximum, progressBase + 100);
                progressBar.Value = progressBase;
                return;
            }
            dgvTables.Rows[rowIndex].Cells["colState"].Value = state[1];
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            btnDown.Enabled = true;
            // Runs after every download, including failed ones.
            CacheList.InvalidateAllCache();
            // Result is read only when Error is null, because reading Result after DoWork threw
            // raises an exception.
            List<string> failed = e.Error == null ? (List<string>)e.Result : null;
            if (failed != null && failed.Count == 0)
            {
                lblMessage.Text = "数据下载完成！";
                Log.Info("应用程序日志：数据下载完成");
                // Only automatic mode closes itself, and only after full success.
                if (!manual)
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                return;
            }
            lblMessage.Text = e.Error != null ? "数据下载失败：" + e.Error.Message : "以下资料下载失败：" + string.Join("、", failed.ToArray());
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void AcsyPosDataForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Blocks closing, including Esc through CancelButton, while downloading. IsBusy is
            // already false when the completion handler closes the form.
            if (worker.IsBusy)
            {
                lblMessage.Text = "正在下载，请等待下载完成！";
                e.Cancel = true;
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // F5 is caught at form level before any focused control gets it, and acts the same as
            // the download button.
            if (keyData == Keys.F5)
            {
                StartDown();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
