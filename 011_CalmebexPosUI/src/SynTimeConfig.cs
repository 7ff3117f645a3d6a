/*
 * Settings page that loads the server-time sync options from SynSystemTimeClass into a checkbox
 * and day, hour and minute boxes. It marks its host SystemConfigForm as modified on edits and
 * validates and saves the options in SavePageData. Saving with sync enabled calls CheckUpdateTime;
 * saving with it disabled calls TimerStop. The sync-now button fetches the server time, sets the
 * local clock and records the sync, reporting each outcome in lblMessage.
 */
using System;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.AppUtils.Logging;
using Calmebex.Enums;
using Calmebex.PosUI.UIHelper;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 系统设置-时间同步页：设置是否按间隔与服务器同步本机时间（SynSystemTime.ini）
    /// </summary>
    public partial class SynTimeConfig : Form
    {
        /// <summary>
        /// The host form whose _modified flag records unsaved edits; it stays null until Load runs.
        /// </summary>
        private SystemConfigForm parentForm;

        public SynTimeConfig()
        {
            InitializeComponent();
        }

        private void SynTimeConfig_Load(object sender, EventArgs e)
        {
            // The page must be embedded in a SystemConfigForm when it loads, or this cast fails.
            parentForm = (SystemConfigForm)this.ParentForm;
            SynConfigINI config = SynSystemTimeClass.LoadConfigInfo();
            chkIsUse.Checked = config.IsUse == "1";
            txtDay.Text = config.Day;
            txtHour.Text = config.Hour;
            txtMinute.Text = config.Minute;
            // An empty year means no earlier sync is stored, so the label keeps its designer text.
            // Only the minute is padded: "5" shows as ":05".
            if (config.LastUpdateYear != "")
            {
                lblLastTime.Text = string.Format("上次同步时间：{0}-{1}-{2} {3}:{4}", config.LastUpdateYear, config.LastUpdateMonth, config.LastUpdateDay, config.LastUpdateHour, config.LastUpdateMinute.PadLeft(2, '0'));
            }
            // Filling the controls above raised Page_Changed and set the flag, so it is cleared
            // last to start unmodified.
            parentForm._modified = false;
        }

        private void Page_Changed(object sender, EventArgs e)
        {
            if (parentForm != null)
            {
                parentForm._modified = true;
            }
        }

        /// <summary>
        /// 校验并保存；启用时启动同步计时器，停用时停止
        /// </summary>
        public bool SavePageData()
        {
            // Empty hour or minute become "0", but day gets no default and is checked as typed.
            string day = txtDay.Text.Trim();
            string hour = txtHour.Text.Trim() == "" ? "0" : txtHour.Text.Trim();
            string minute = txtMinute.Text.Trim() == "" ? "0" : txtMinute.Text.Trim();
            // Validation runs only when sync is enabled; a disabled page saves whatever the boxes
            // hold.
            if (chkIsUse.Checked)
            {
                if (!SynSystemTimeClass.IsWeekDay(day))
                {
                    lblMessage.Text = "同步间隔天数必须是1到7！";
                    txtDay.Focus();
                    return false;
                }
                if (!SynSystemTimeClass.IsHour(hour) || !SynSystemTimeClass.IsMinute(minute))
                {
                    lblMessage.Text = "请输入正确的小时（0-23）和分钟（0-59）！";
                    txtHour.Focus();
                    return false;
                }
            }
            lblMessage.Text = "";
            SynSystemTimeClass.SaveConfigInfo(chkIsUse.Checked ? "1" : "0", day, hour, minute, new DateTime(), "-1");
            if (chkIsUse.Checked)
            {
                SynSystemTimeClass.CheckUpdateTime();
            }
            else
            {
                SynSystemTimeClass.TimerStop();
            }
            return true;
        }

        /// <summary>
        /// 立即取服务器时间设置本机时间
        /// </summary>
        private void btnSynNow_Click(object sender, EventArgs e)
        {
            if (NetWork.SystemNetWorkStatus != NetWorkStatus.Online)
            {
                lblMessage.Text = "当前为离线状态，不能同步时间！";
                return;
            }
            DateTime serverTime = SynSystemTimeClass.GetSystemTime();
            // GetSystemTime returning a default DateTime is treated as failing to read the server
            // time.
            if (serverTime == new DateTime())
            {
                lblMessage.Text = "获取服务器时间失败！";
                return;
            }
            SynSystemTimeClass.isSynTimeByPos = true;
            try
            {
                // 设置本机时间是 Windows 调用（kernel32 SetLocalTime），与定时同步一样失败时只记日志、不记同步时间
                SynSystemTimeClass.SetLocalTime(serverTime);
            }
            catch (Exception ex)
            {
                Log.Error("错误日志：更新时间异常发生在SynTimeConfig.cs", ex);
                lblMessage.Text = "设置本机时间失败：" + ex.Message;
                return;
            }
            // Reached only after SetLocalTime succeeded, so DateTime.Now is already the newly set
            // clock.
            SynSystemTimeClass.SaveConfigInfo("-1", "-1", "-1", "-1", DateTime.Now, "0");
            lblLastTime.Text = "上次同步时间：" + DateTime.Now.ToString("yyyy-M-d HH:mm");
            lblMessage.Text = "同步完成，服务器时间：" + serverTime.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
