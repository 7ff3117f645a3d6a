/*
 * Collects a server address, a server account set, a warehouse and a POS terminal, then asks the
 * server to bind this machine's network address to that terminal and saves the choices locally.
 * The lists fill in a chain: F2 on the address box loads account sets into ZTcode, and a selection
 * change there loads warehouses into kusercode, whose selection change loads terminals into
 * poscode. An empty list also clears the lists below it through the DataSourceChanged handlers.
 * Load must fill macAddr before any request sends it, and btnOk_Click checks the address against
 * WebServiceUrl so that editing it forces the account sets to be fetched again.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Calmebex.PosModel;
using Calmebex.PosSkin;
using Calmebex.PosBLL;
using System.Xml;
using Calmebex.AppUtils;
using System.Diagnostics;
using Calmebex.AppUtils.Logging;
using Calmebex.MessageBoxForm;
using LitJson;

namespace Calmebex.PosUI
{
    public partial class WebServiceConfig : SkinForm
    {
        /// <summary>
        /// Address from which the account-set list last loaded with a non-"null" reply; it stays
        /// empty until then. btnOk_Click compares it, ignoring case, with the text box to catch
        /// edits made after loading.
        /// </summary>
        private string WebServiceUrl = "";
        /// <summary>
        /// Filled once in Load and sent with the terminal-list and binding requests.
        /// </summary>
        private string macAddr = "";
        /// <summary>
        /// Records whether ZTcode was the last combo entered, so GetPosCode's callback can return
        /// focus there instead of to kusercode. ZTcode_Enter and the warehouse callback set it
        /// true; branchcode_Enter clears it once an account set is chosen.
        /// </summary>
        private bool IsZtcodeFocused = false;

        public WebServiceConfig()
        {
            InitializeComponent();
            // The designer setup leaves this button visible, so it is hidden here; registTip must
            // also run after InitializeComponent because it uses the labels created there.
            this.BtnProxy.Visible = false;
            registTip();
        }

        private void registTip()
        {
            // Zero initial and reshow delays show each hint at once, AutoPopDelay hides it after
            // 5000 ms, and ShowAlways shows hints even when the form is not active.
            ToolTip tp = new ToolTip();
            tp.AutoPopDelay = 5000;
            tp.InitialDelay = 0;
            tp.ReshowDelay = 0;
            tp.ShowAlways = true;
            tp.SetToolTip(this.labelPos4, "按[F2]光标选中服务器地址");
            tp.SetToolTip(this.labelPos5, "按[F5]光标选中仓库");
            tp.SetToolTip(this.labelPos6, "按[F6]光标选中POS机");
            tp.SetToolTip(this.labelPos7, "按[F3]光标选中账套");
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without setting DialogResult, so a caller sees this the same as pressing
            // Escape.
            this.Close();
        }


        private void btnOk_Click(object sender, EventArgs e)
        {
            // Checks run in order: address format (which may append a trailing slash), address
            // unchanged since loading, then each combo from top to bottom. Only when all pass is
            // BandingMac called, and saving and closing happen in its callback.
            if (!CheckWebServiceUrl()) return;

            // Read after CheckWebServiceUrl so that any appended slash is included, matching the
            // slashed form that GetDataSource passes to GetZTInfo and that is stored in
            // WebServiceUrl.
            string tempUrl = webservice.Text.Trim();
            if (WebServiceUrl != "" && tempUrl.ToLower() != WebServiceUrl.ToLower())
            {
                ExtMessageBox.Show("服务器地址改变，请按【F2】重新获取账套！");
                webservice.Focus();
            }
            else if (ZTcode.Text.Trim() == "")
            {
                ExtMessageBox.Show("请按【F2】选择服务器账套！");
                webservice.Focus();
            }
            else if (kusercode.Text.Trim() == "")
            {
                ExtMessageBox.Show("请选择仓库编号！");
            }
            else if (poscode.Text.Trim() == "")
            {
                ExtMessageBox.Show("请选择pos机编号！");
            }
            else
            {
                // The lists' DataTable columns are strings, so Convert.ToInt32 parses, for
                // example, "12" to 12; ZTcode's SelectedValue is its BaseName column, the database
                // name.
                BandingMac(tempUrl, Convert.ToInt32(poscode.SelectedValue), ZTcode.SelectedValue.ToString());
            }
        }

        private bool CheckWebServiceUrl()
        {
            string url = webservice.Text.Trim();
            if (url.Length < 7 || url.Substring(0, 7).ToLower() != "http://")
            {
                ExtMessageBox.Show("服务器地址格式错误，应以http://打头！");
                return false;
            }
            else if (url.ToLower() == "http://")
            {
                ExtMessageBox.Show("服务器地址不能为空！");
                return false;
            }
            if (url.Substring(url.Length - 1, 1) != "/")
            {
                url = url + "/";
                webservice.Text = url;
            }
            return true;
        }

        /// <summary>
        /// 门店机绑定
        /// </summary>
        public void BandingMac(string WebServiceUrl, int Posid, string database)
        {
            // The WebServiceUrl parameter shadows the field, so the request and the saved settings
            // use the argument. The callback reads the combo texts and selections when the reply
            // arrives, not when the request is sent.
            ServiceRequestParams serviceRequestParams = new ServiceRequestParams();

            serviceRequestParams.Address = WebServiceUrl + "CarpaServer/CarpaServer.Pos.PosLoginService.ajax/DandingMac";

            JsonData MethodParams = new JsonData();
            MethodParams["macAddr"] = macAddr;//获取网卡的物理地址
            MethodParams["posid"] = Posid.ToString();
            MethodParams["database"] = database;

            serviceRequestParams.MethodParams = MethodParams;

            serviceRequestParams.KeepAlive = true;//不关闭http连接
            serviceRequestParams.IgnoreConnectionFalied = true;

            WebServiceProxy<string, string> proxy = new WebServiceProxy<string, string>();
            proxy.OwningForm = this;
            proxy.ServiceRequest(serviceRequestParams, reslut =>
                                                    {
                                                        // Double quotes are removed so that a quoted reply
                                                        // still compares equal to the plain success text
                                                        // below. Only that exact text counts as success.
                                                        string rst = reslut.Value.Replace("\"", "");
                                                        if (reslut.Status)
                                                        {
                                                            //如果绑定成功
                                                            if (rst == "绑定成功！")
                                                            {
                                                                //保存口令信息
                                                                if (CommonUtils.SavePosZTInfo(new PosZTInfoModel
                                                                {
                                                                    WebServiceUrl = WebServiceUrl,
                                                                    ServerDbName = database,
                                                                    ServerZTName = ZTcode.Text,
                                                                    BranchCode = kusercode.Text,
                                                                    KID = Convert.ToInt32(kusercode.SelectedValue),
                                                                    PosId = Convert.ToInt32(poscode.SelectedValue)
                                                                }))
                                                                {
                                                                    ExtMessageBox.Show("保存配置成功！", "系统提示");
                                                                    // DialogResult.OK is set before Close so that the
                                                                    // caller can tell a saved configuration from a
                                                                    // cancel.
                                                                    this.DialogResult = DialogResult.OK;
                                                                    this.Close();
                                                                }
                                                                else
                                                                {
                                                                    ExtMessageBox.Show("保存配置信息失败！", "系统提示");
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // The server answered but with something other than
                                                                // the success text, and that answer is shown as the
                                                                // error.
                                                                ExtMessageBox.Show(rst, "系统提示",
                                                                                    MessageBoxButtons.OK,
                                                                                    MessageBoxIcon.Error);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // The request itself failed, so the proxy's ErrMsg
                                                            // is shown in place of a server reply.
                                                            ExtMessageBox.Show(reslut.ErrMsg, "系统提示",
                                                                                   MessageBoxButtons.OK,
                                                                                   MessageBoxIcon.Error);
                                                        }
                                                    });

        }


        /// <summary>
        /// 保存webservice配置
        /// </summary>
        /// <returns></returns>
        private bool SaveWebServiceConfig()
        {
            // Builds Application.xml in the current working directory with the address, the
            // warehouse text and the terminal id under the root element.
            XmlDocument xmlDoc = new XmlDocument(); //创建DOC文件
            XmlNode node; //创建XML节点
            node = xmlDoc.CreateNode(XmlNodeType.XmlDeclaration, "", ""); //创建XML声明节点
            xmlDoc.AppendChild(node); //在现有的XML文档上添加节点

            XmlElement element = xmlDoc.CreateElement("", "applicationConfig", ""); //创建根节点“applicationConfig”
            xmlDoc.AppendChild(element); //在XML文档上添加节点“applicationConfig”


            element = xmlDoc.CreateElement("", "InvokServiceIP", ""); //创建节点“InvokServiceIP”
            XmlText Text = xmlDoc.CreateTextNode(webservice.Text.Trim()); //节点“InvokServiceIP”添加文本
            element.AppendChild(Text);
            // Item(1) is the root because the declaration was appended first at index 0.
            xmlDoc.ChildNodes.Item(1).AppendChild(element); //在节点“applicationConfig”中添加节点“InvokServiceIP”


            element = xmlDoc.CreateElement("", "BranchCode", ""); //创建节点“BranchCode”
            Text = xmlDoc.CreateTextNode(kusercode.Text.Trim()); //节点“BranchCode”添加文本
            element.AppendChild(Text);
            xmlDoc.ChildNodes.Item(1).AppendChild(element); //在节点“applicationConfig”中添加节点“BranchCode”


            element = xmlDoc.CreateElement("", "PosID", ""); //创建节点“PosID”
            Text = xmlDoc.CreateTextNode(poscode.SelectedValue.ToString()); //节点“PosID”添加文本
            element.AppendChild(Text);
            xmlDoc.ChildNodes.Item(1).AppendChild(element); //在节点“applicationConfig”中添加节点“PosID”



            // Only the file write is guarded; any exception while saving is reported as false.
            try
            {
                xmlDoc.Save("Application.xml");
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


        private void WebServiceConfig_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so these keys arrive here before the focused control
            // handles them. Enter runs the same checks as the OK button.
            if (e.KeyCode == Keys.Return)
                btnOk_Click(new object(), new EventArgs());
            if (e.KeyCode == Keys.Escape)
                this.Close();
            // F2 works in two steps: the first press moves focus to the address box, and a second
            // press while it has focus fetches the account sets.
            if (e.KeyCode == Keys.F2)
            {
                if (!webservice.Focused)
                    webservice.Focus();
                else
                    GetDataSource("ZTInfo");
            }
            if (e.KeyCode == Keys.F3)
            {
                ZTcode.Focus();
            }
            if (e.KeyCode == Keys.F5)
                kusercode.Focus();
            if (e.KeyCode == Keys.F6)
                poscode.Focus();
        }


        private void poscode_Enter(object sender, EventArgs e)
        {
            // Only warns; focus still moves to poscode afterwards.
            if (kusercode.Text.Trim() == "")
            {
                ExtMessageBox.Show("请选择仓库！", "系统提示",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 获取各种数据
        /// </summary>
        private void GetDataSource(string type)
        {
            string url = webservice.Text.Trim();
            if (!CheckWebServiceUrl()) return;
            if (url.Substring(url.Length - 1, 1) != "/")
            {
                url = url + "/";
                webservice.Text = url;
            }

            // "ZTInfo" loads account sets, "StockCode" loads warehouses, and any other type loads
            // terminals for the current warehouse text.
            if (type == "ZTInfo")
                GetZTInfo(url);
            else
            {
                // SelectedValue is null when ZTcode has no items, so the chain stops here instead
                // of sending a request without a database.
                if (ZTcode.SelectedValue == null) return;
                string SelectedZTName = ZTcode.SelectedValue.ToString();
                if (type == "StockCode")
                    GetStockCode(url, SelectedZTName);
                else
                    GetPosCode(url, kusercode.Text.Trim(), SelectedZTName);
            }
        }

        /// <summary>
        /// 获取账套信息
        /// </summary>
        /// <param name="WebServiceUrl"></param>
        public void GetZTInfo(string WebServiceUrl)
        {
            // Sends empty parameters and KeepAlive false. A failure or a "null" reply gives ZTcode
            // an empty table, which ZTcode_DataSourceChanged then passes down as cleared warehouse
            // and terminal lists.
            ServiceRequestParams serviceRequestParams = new ServiceRequestParams();

            serviceRequestParams.Address = WebServiceUrl + "CarpaServer/CarpaServer.Pos.PosLoginService.ajax/GetZTInfo";

            JsonData MethodParams = new JsonData();

            serviceRequestParams.MethodParams = MethodParams;
            serviceRequestParams.KeepAlive = false;
            serviceRequestParams.IgnoreConnectionFalied = true;

            WebServiceProxy<string, string> proxy = new WebServiceProxy<string, string>();
            proxy.OwningForm = this;
            proxy.ServiceRequest(serviceRequestParams, reslut =>
                           {
                               // These column names must match ZTcode's DisplayMember and
                               // ValueMember set in the designer.
                               DataTable dt = new DataTable();
                               dt.Columns.Add("ZTName");
                               dt.Columns.Add("BaseName");
                               if (!reslut.Status)
                               {
                                   ExtMessageBox.Show("获取账套信息失败，请确认服务器地址！", "系统提示", MessageBoxButtons.OK,
                                                  MessageBoxIcon.Error);
                                   ZTcode.DataSource = dt;
                               }
                               else
                               {
                                   // The literal text "null" is tested before parsing; anything
                                   // else is read as an array whose elements have name and
                                   // database fields.
                                   if (reslut.Value == "null")
                                   {
                                       ZTcode.DataSource = dt;
                                   }
                                   else
                                   {
                                       JsonData data = JsonMapper.ToObject(reslut.Value);
                                       for (int i = 0; i < data.Count; i++)
                                       {
                                           DataRow row = dt.NewRow();
                                           row["ZTName"] = data[i]["name"];
                                           row["BaseName"] = data[i]["database"];
                                           dt.Rows.Add(row);
                                       }
                                       ZTcode.DataSource = dt;
                                       // Only a successful, non-empty load records the address,
                                       // and this makes btnOk_Click accept the address as current.
                                       this.WebServiceUrl = WebServiceUrl;
                                   }
                             
                               }
                           });
        }


        /// <summary>
        /// 获取仓库列表信息
        /// </summary>
        public void GetStockCode(string WebServiceUrl,string database)
        {

            // Sends the account set's database name. Each reply element supplies Kid and UserCode,
            // which are copied into the columns named after kusercode's bindings.
            ServiceRequestParams serviceRequestParams = new ServiceRequestParams();

            serviceRequestParams.Address = WebServiceUrl + "CarpaServer/CarpaServer.Pos.PosLoginService.ajax/GetStockInfo";

            JsonData MethodParams = new JsonData();

            MethodParams["database"] = database;
            serviceRequestParams.MethodParams = MethodParams;
            serviceRequestParams.KeepAlive = false;
            serviceRequestParams.IgnoreConnectionFalied = true;

            WebServiceProxy<string, string> proxy = new WebServiceProxy<string, string>();
            proxy.OwningForm = this;
            proxy.ServiceRequest(serviceRequestParams, reslut =>
                                                        {
                                                            DataTable dt = new DataTable();
                                                            dt.Columns.Add("kid");
                                                            dt.Columns.Add("kusercode");
                                                            if (!reslut.Status)
                                                            {
                                                                ExtMessageBox.Show("获取仓库信息失败，请确认服务器地址！", "系统提示",
                                                                                    MessageBoxButtons.OK,
                                                                                    MessageBoxIcon.Error);
                                                                // On failure the empty table still replaces the
                                                                // list, so the stale warehouses and the terminals
                                                                // below them are cleared.
                                                                kusercode.DataSource = dt;
                                                            }
                                                            else
                                                            {
                                                                if (reslut.Value == "null")
                                                                {
                                                                    kusercode.DataSource = dt;
                                                                    // This return skips the focus change at the end, so
                                                                    // a "null" reply leaves focus where it was, whereas
                                                                    // the failure path still moves it.
                                                                    return;
                                                                }
                                                                JsonData data = JsonMapper.ToObject(reslut.Value);
                                                                for (int i = 0; i < data.Count; i++)
                                                                {

                                                                    DataRow row = dt.NewRow();
                                                                    row["kid"] = data[i]["Kid"];
                                                                    row["kusercode"] = data[i]["UserCode"];
                                                                    dt.Rows.Add(row);


                                                                }
                                                                kusercode.DataSource = dt;
                                                            }
                                                            // Focus goes back to ZTcode and the flag is set, so
                                                            // the terminal callback that follows the new
                                                            // warehouse list also returns focus to ZTcode.
                                                            ZTcode.Focus();
                                                            IsZtcodeFocused = true;
                                                        });
        }


        /// <summary>
        /// 获取pos机列表信息
        /// </summary>
        public void GetPosCode(string WebServiceUrl, string branchcode, string database)
        {

            // Sends macAddr, the warehouse display text and the database. Each reply element
            // supplies posid and usercode for poscode's value and display columns.
            ServiceRequestParams serviceRequestParams = new ServiceRequestParams();

            serviceRequestParams.Address = WebServiceUrl + "CarpaServer/CarpaServer.Pos.PosLoginService.ajax/GetPosCode";

            JsonData MethodParams = new JsonData();

            MethodParams["macAddr"] = macAddr;//获取网卡的物理地址
            MethodParams["branchcode"] = branchcode;
            MethodParams["database"] = database;
            serviceRequestParams.MethodParams = MethodParams;
            serviceRequestParams.IgnoreConnectionFalied = true;
            serviceRequestParams.KeepAlive = false;

            WebServiceProxy<string, string> proxy = new WebServiceProxy<string, string>();
            proxy.OwningForm = this;
            proxy.ServiceRequest(serviceRequestParams, reslut =>
                                {
                                    DataTable dt = new DataTable();
                                    dt.Columns.Add("posid");
                                    dt.Columns.Add("posusercode");
                                    if (!reslut.Status)
                                    {
                                        ExtMessageBox.Show("获取门店信息失败，请确认服务器地址！", "系统提示",
                                                          MessageBoxButtons.OK,
                                                          MessageBoxIcon.Error);
                                        poscode.DataSource = dt;
                                    }
                                    else
                                    {
                                        // As in GetStockCode, a "null" reply empties the list and
                                        // returns before focus is moved.
                                        if (reslut.Value == "null")
                                        {
                                            poscode.DataSource = dt;
                                            return;
                                        }
                                        JsonData data = JsonMapper.ToObject(reslut.Value);
                                        for (int i = 0; i < data.Count; i++)
                                        {
                                            DataRow row = dt.NewRow();
                                            row["posid"] = data[i]["posid"];
                                            row["posusercode"] = data[i]["usercode"];
                                            dt.Rows.Add(row);
                                        }
                                        poscode.DataSource = dt;
                                    }
                                    // Focus returns to whichever combo the user was working in:
                                    // ZTcode after an account-set change, kusercode after a
                                    // warehouse change.
                                    if (IsZtcodeFocused)
                                        ZTcode.Focus();
                                    else
                                        kusercode.Focus();
                                });
        }

        private void branchcode_Enter(object sender, EventArgs e)
        {
            // The warning does not stop focus from entering; the flag is cleared only when an
            // account set is present.
            if (ZTcode.Text.Trim() == "")
            {
                ExtMessageBox.Show("请选择账套！", "系统提示",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
                IsZtcodeFocused = false;
        }

        private void branchcode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every warehouse selection change sends a new terminal request for the current
            // warehouse text.
            GetDataSource("PosCode");
        }

        private void ZTcode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every account-set change reloads the warehouses, and through them the terminals.
            GetDataSource("StockCode");
        }

        private void ZTcode_DataSourceChanged(object sender, EventArgs e)
        {

            // Every DataSource assigned to these combos in this form is a DataTable. An empty
            // account-set list gives kusercode an empty table with the warehouse columns, which
            // raises branchcode_DataSourceChanged in turn and clears poscode.
            if (((sender as ComboBox).DataSource as DataTable).Rows.Count < 1)
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("kid");
                dt.Columns.Add("kusercode");
                kusercode.DataSource = dt;
            }
        }

        private void branchcode_DataSourceChanged(object sender, EventArgs e)
        {

            // An empty warehouse list clears the terminal list the same way, using the terminal
            // column names.
            if (((sender as ComboBox).DataSource as DataTable).Rows.Count < 1)
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("posid");
                dt.Columns.Add("posusercode");
                poscode.DataSource = dt;
            }
        }

        private void ZTcode_Enter(object sender, EventArgs e)
        {
            // Set on entry so that a later terminal callback returns focus here.
            IsZtcodeFocused = true;
        }

        private void WebServiceConfig_Load(object sender, EventArgs e)
        {
            // A null result is taken as failure to read the network address; binding cannot work
            // without it.
            macAddr = ComputerInfo.GetMacAddress();
            //当获取网卡的物理地址失败时 退出程序
            if (macAddr == null)
            {
                ExtMessageBox.Show("获取网卡地址失败，不能进入程序！");
                Process[] pss = Process.GetProcesses();
                foreach(Process p in pss)
                {
                    // ProcessName has no file extension, so this is an exact name match; every
                    // process with that name is killed before the application exits.
                    if(p.ProcessName=="PosBackUpDataApplication")
                    {
                        // 程序关闭 没有杀死BackUpData 进程
                        p.Kill();
                    }
                }
                Log.Info("应用程序日志：程序关闭 发生在 WebServiceConfig.cs 位置 468 行");
                Application.Exit();
            }
        }

        private void OnBtnProxyClick(object sender, EventArgs e)
        {
            // Shown modeless with Show, so this form stays usable while the proxy form is open.
            var proxyFrm = new ProxyConfig();
            proxyFrm.Show();
        }
    }
}
