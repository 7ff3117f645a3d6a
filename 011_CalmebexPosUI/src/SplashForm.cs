/*
 * Shows a borderless startup screen and runs the startup checks only after it is visible. Shown
 * starts a 100 ms timer whose first tick stops it, runs RunStartup and closes the form, recording
 * failure in AppExit. RunStartup checks for first run and tests the server connection only when
 * this is not the first run. Each step writes its message and pumps the message loop so the text
 * is painted before the blocking work starts.
 */
using System;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.AppUtils.Logging;
using Calmebex.Enums;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosUI.UIHelper;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 启动画面：显示启动进度，完成启动检查（是否首次运行、服务器连接）
    /// </summary>
    public partial class SplashForm : Form
    {
        private bool appExit = false;

        /// <summary>
        /// 启动失败，需要退出程序
        /// </summary>
        public bool AppExit
        {
            get { return appExit; }
        }

        public SplashForm()
        {
            InitializeComponent();
            lblVersion.Text = "版本：" + Application.ProductVersion;
        }

        private void SplashForm_Shown(object sender, EventArgs e)
        {
            // 先让启动画面画出来，再开始启动检查
            timerStart.Start();
        }

        private void timerStart_Tick(object sender, EventArgs e)
        {
            // The timer is stopped before anything else because ShowMessage calls DoEvents, which
            // could otherwise deliver another tick and start a second, nested startup.
            timerStart.Stop();
            appExit = !RunStartup();
            this.Close();
        }

        /// <summary>
        /// 依次执行启动步骤，任何一步失败即停止
        /// </summary>
        private bool RunStartup()
        {
            try
            {
                // CheckFirstTime always returns true, so in practice RunStartup returns false only
                // when a step throws.
                if (!RunStep("正在检查系统配置……", CheckFirstTime))
                    return false;
                if (!CommonUtils.IsFirstTime)
                {
                    // The connection result is ignored: when the server is unreachable,
                    // CheckNetWork has already set the status to Offline and startup continues.
                    RunStep("正在连接服务器……", CheckNetWork);
                }
                RunStep("启动完成", () => true);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from a step ends startup here; returning false makes AppExit true.
                Log.Error("错误日志：系统启动失败 发生在 SplashForm.cs", ex);
                ExtMessageBox.Show("系统启动失败：" + ex.Message, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// 显示步骤提示并执行
        /// </summary>
        private bool RunStep(string message, SplashMethod<bool> method)
        {
            ShowMessage(message);
            return method();
        }

        private void ShowMessage(string message)
        {
            lblMessage.Text = message;
            lblMessage.Refresh();
            // Refresh paints the label immediately, and DoEvents processes pending messages before
            // the step's work blocks the UI thread.
            Application.DoEvents();
        }

        /// <summary>
        /// 是否首次运行（未绑定服务器）
        /// </summary>
        private bool CheckFirstTime()
        {
            CommonUtils.CheckFisrtTime();
            return true;
        }

        /// <summary>
        /// 检查能否连接到绑定的服务器，连不上时以离线方式运行
        /// </summary>
        private bool CheckNetWork()
        {
            bool online = NetWork.CheckIsOnline(MasterFormManager.ServiceUrl);
            NetWork.SystemNetWorkStatus = online ? NetWorkStatus.Online : NetWorkStatus.Offline;
            // The local switch is set to the same status just detected, Online or Offline.
            NetWork.LocalStatusSwitch = NetWork.SystemNetWorkStatus;
            Log.Info("应用程序日志：服务器连接状态 " + NetWork.SystemNetWorkStatus);
            return online;
        }
    }
}
