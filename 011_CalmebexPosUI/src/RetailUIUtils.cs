/*
 * Shared guards for retail actions: one reports whether the system is online and shows a message
 * when it is not, and one throws when a condition holds.
 */
using System;
using Calmebex.AppUtils;
using Calmebex.Enums;
using Calmebex.MessageBoxForm;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 零售界面公共检查
    /// </summary>
    public static class RetailUIUtils
    {
        /// <summary>
        /// 是否联机，单机时提示并返回false
        /// </summary>
        public static bool CheckConnectInternet()
        {
            // Any status other than Online counts as offline.
            if (NetWork.SystemNetWorkStatus == NetWorkStatus.Online)
                return true;
            ExtMessageBox.Show("单机状态下不能使用该功能，请联机后再试！", "系统提示");
            return false;
        }

        /// <summary>
        /// 条件成立时以message抛出异常
        /// </summary>
        public static void CheckError(bool failed, string message)
        {
            if (failed)
                throw new Exception(message);
        }
    }
}
