/*
 * Signs a cashier in and hosts the sales screen loop. On load it shows whether the machine is
 * online and hooks a time-change handler; on first run, or when there is no POS configuration, it
 * downloads base data, but only while online. DoLogin checks the user code, disables the login
 * button and passes the credentials to the server login when online or to the local login when
 * offline. Both logins report back through Logined. Logined stores the user and its rights, then
 * OpenRetail hides this form, runs the sales form modally, and afterwards either returns here for
 * a fresh login or closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.AppUtils.Logging;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosSkin;
using Calmebex.PosUI.UIHelper;
using Microsoft.Win32;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 收银员登录：联机时通过服务器验证，离线时按本地下载的收银员验证；
    /// 登录成功后打开销售界面，销售界面因系统日期变化要求重新登录时回到本窗口
    /// </summary>
    public partial class Login : SkinForm
    {
        /// <summary>
        /// 刚完成服务器绑定（首次运行），需要先下载基础资料
        /// </summary>
        private readonly bool runLogin;

        public Login(bool runLogin)
        {
            InitializeComponent();
            this.runLogin = runLogin;
        }

        private void Login_Load(object sender, EventArgs e)
        {
            ShowNetWorkStatus();
            // This form adds the handler once per load, and OpenRetail removes it and adds it
            // again, so repeated sales sessions do not stack copies of it.
            SystemEvents.TimeChanged += DailyOperator.SystemEventsLogin_TimeChanged;
            // The download runs when the constructor flag is set or PosConfigInfo.ID is 0, but
            // only while online; offline, the form goes straight to login with whatever data is
            // already local.
            if ((runLogin || PosConfigInfo.ID == 0) && NetWork.SystemNetWorkStatus == NetWorkStatus.Online)
            {
                // 首次绑定后（或本机还没有POS机配置资料时）先下载商品、价格、收银员等基础资料
                using (AcsyPosDataForm down = new AcsyPosDataForm(false, null))
                {
                    down.ShowDialog(this);
                }
            }
            txtUserCode.Focus();
        }

        private void ShowNetWorkStatus()
        {
            // Called again on return from the sales form, so the label shows the status as read at
            // that moment.
            lblStatus.Text = NetWork.SystemNetWorkStatus == NetWorkStatus.Online ? "联机登录" : "单机登录（离线）";
        }

        private void txtUserCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Suppressing the key keeps Enter from also reaching the text box as a keystroke;
                // in the code field Enter only moves focus and never logs in.
                e.SuppressKeyPress = true;
                txtPassWord.Focus();
            }
        }

        private void txtPassWord_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter in the password field submits, the same as clicking the login button.
                e.SuppressKeyPress = true;
                DoLogin();
            }
        }

        private void Login_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // KeyPreview is set in the designer, so the form sees Esc and F5 before the
                // focused control does.
                this.Close();
            }
            else if (e.KeyCode == Keys.F5)
            {
                btnConfig_Click(sender, e);
            }
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            DoLogin();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 系统设置
        /// </summary>
        private void btnConfig_Click(object sender, EventArgs e)
        {
            using (SystemConfigForm config = new SystemConfigForm())
            {
                config.ShowDialog(this);
            }
        }

        private void DoLogin()
        {
            // The user code is trimmed but the password is taken exactly as typed, so spaces in a
            // password count.
            string userCode = txtUserCode.Text.Trim();
            string passWord = txtPassWord.Text;
            if (string.IsNullOrEmpty(userCode))
            {
                lblMessage.Text = "请输入收银员编号！";
                txtUserCode.Focus();
                return;
            }
            lblMessage.Text = "正在登录……";
            // The button stays disabled until Logined runs, which blocks a second submit while a
            // login is pending.
            btnLogin.Enabled = false;
            if (NetWork.SystemNetWorkStatus == NetWorkStatus.Online)
            {
                // Online logins go to the server and offline logins (next branch) to the local
                // store; both use the same Logined callback.
                LoginUserManager.ServerLogin(this, userCode, passWord, MasterFormManager.DataBase, Logined, 0);
            }
            else
            {
                LoginUserManager.Login(this, userCode, passWord, MasterFormManager.DataBase, Logined);
            }
        }

        /// <summary>
        /// 登录结果：LoginMsg 为“登录成功！”时进入销售界面，否则显示原因
        /// </summary>
        private void Logined(Dictionary<string, string> user)
        {
            // Re-enabled first, so the button works again whether the login failed or succeeded.
            btnLogin.Enabled = true;
            string message = user["LoginMsg"];
            // Only this exact text means success; any other text is shown as the reason, and the
            // password is selected for retyping.
            if (message != "登录成功！")
            {
                lblMessage.Text = message;
                txtPassWord.SelectAll();
                txtPassWord.Focus();
                return;
            }
            double maxPre;
            // If "maxpre" does not parse, maxPre stays 0; for example, an empty string gives
            // MaxPre = 0.
            double.TryParse(user["maxpre"], out maxPre);
            // Every key read through the indexer must be present in the dictionary, and Eid goes
            // through Convert.ToInt32, so a non-numeric value throws here.
            UserInfo.SetLoginUser(new PosLoginUser
            {
                EId = Convert.ToInt32(user["Eid"]),
                EtypeId = user["Etypeid"],
                FullName = user["FullName"],
                UserCode = user["UserCode"],
                Lim = user["Lim"],
                PassWord = user["PassWord"],
                DataBase = MasterFormManager.DataBase,
                LoginTime = DateTime.Now,
                MaxPre = maxPre,
                SaleMinValue = LoginUserManager.GetSaleMinValue(user["UserCode"])
            });
            Limit.LimitString = user["Lim"];
            Log.Info("应用程序日志：收银员登录 " + user["UserCode"]);
            lblMessage.Text = "";
            // The password is cleared before the sales form opens, so a later re-login starts
            // empty, while the user code is kept and selected.
            txtPassWord.Text = "";
            OpenRetail();
        }

        /// <summary>
        /// 打开销售界面；因系统日期变化退出时重新登录，否则退出程序
        /// </summary>
        private void OpenRetail()
        {
            // ShowDialog blocks until the sales form closes, and this form stays hidden meanwhile;
            // the retail form is disposed afterwards because closing a modal form does not dispose
            // it.
            this.Hide();
            RetailForm retail = new RetailForm();
            retail.ShowDialog();
            retail.Dispose();
            // Removing both handlers and then adding the login one leaves a single login
            // time-change handler attached, whatever the sales session subscribed.
            SystemEvents.TimeChanged -= DailyOperator.SystemEvents_TimeChanged;
            SystemEvents.TimeChanged -= DailyOperator.SystemEventsLogin_TimeChanged;
            SystemEvents.TimeChanged += DailyOperator.SystemEventsLogin_TimeChanged;
            // ReLogin clears the current user and returns to this form; any other end state closes
            // it.
            if (RetailVar.RetailCurrState == RetailState.ReLogin)
            {
                UserInfo.Clear();
                ShowNetWorkStatus();
                this.Show();
                txtUserCode.SelectAll();
                txtUserCode.Focus();
            }
            else
            {
                Log.Info("应用程序日志：程序关闭 发生在 Login.cs");
                this.Close();
            }
        }
    }
}
