/*
 * A settings page that shows the server address, account set, POS id and local MAC address, and
 * releases this machine's binding on the server. Release needs three things in order: online
 * status, no pending uploads and the user's confirmation. It then posts the MAC, POS id and
 * database name to the ReleaseMac service. Only when the exact success text comes back does it
 * delete the local binding info, log the release and end the process.
 */
using System;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.AppUtils.Logging;
using Calmebex.Enums;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using LitJson;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 系统设置-释放绑定页：解除本机与服务器 POS 机的绑定（WebServiceConfig 绑定的反操作）
    /// </summary>
    public partial class ReleaseMacBind : Form
    {
        public ReleaseMacBind()
        {
            InitializeComponent();
        }

        private void ReleaseMacBind_Load(object sender, EventArgs e)
        {
            lblServiceUrl.Text = "服务器地址：" + MasterFormManager.ServiceUrl;
            lblDataBase.Text = "账套：" + MasterFormManager.DataBase;
            lblPos.Text = "POS机：" + MasterFormManager.PosId;
            lblMac.Text = "本机网卡：" + ComputerInfo.GetMacAddress();
        }

        private void btnRelease_Click(object sender, EventArgs e)
        {
            if (NetWork.SystemNetWorkStatus != NetWorkStatus.Online)
            {
                lblMessage.Text = "当前为离线状态，不能释放绑定！";
                return;
            }
            // Any record not yet uploaded blocks the release, and the count is shown to the user.
            int needUpload = PosBillUpLoadManager.GetNeedUpdateCount();
            if (needUpload > 0)
            {
                lblMessage.Text = string.Format("还有{0}条资料未上传到服务器，不能释放绑定！", needUpload);
                return;
            }
            if (ExtMessageBox.Show("释放绑定后需要重新绑定服务器才能使用，是否继续？", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            JsonData methodParams = new JsonData();
            methodParams["macAddr"] = ComputerInfo.GetMacAddress();
            methodParams["posid"] = MasterFormManager.PosId.ToString();
            methodParams["database"] = MasterFormManager.DataBase;
            // Timeout is 30000 ms, i.e. 30 seconds.
            HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(new ServiceRequestParams
            {
                Address = MasterFormManager.ServiceUrl + "CarpaServer/CarpaServer.Pos.PosLoginService.ajax/ReleaseMac",
                MethodParams = methodParams,
                Timeout = 30000
            });
            // A false Status means the request itself failed, and the error text is appended to
            // the message.
            if (!result.Status)
            {
                lblMessage.Text = "连接服务器失败！" + result.ErrMsg;
                return;
            }
            // Quotes are stripped so that a JSON-quoted string reply compares equal to the plain
            // success text. A null reply becomes empty. Any other reply is shown as it is and
            // leaves the binding in place.
            string message = (result.Value ?? "").Replace("\"", "");
            if (message != "释放成功！")
            {
                lblMessage.Text = message;
                return;
            }
            // Local binding info is removed only after the server has confirmed the release.
            CommonUtils.DeletePosZTInfo();
            Log.Info("应用程序日志：释放绑定 POS机 " + MasterFormManager.PosId);
            ExtMessageBox.Show("释放绑定成功，请重新启动POS客户端！");
            Application.Exit();
            // 在设置对话框里 Exit 只结束了对话框的消息循环，登录窗的循环还在，进程不退出并一直占着 Pos.lock（同 Program.RunStyle）
            Environment.Exit(0);
        }
    }
}
