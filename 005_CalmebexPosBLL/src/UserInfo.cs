/*
 * Keeps the currently logged-in operator as one static PosLoginUser and exposes its fields through
 * static properties. SetLoginUser replaces that object, and Clear swaps in a new empty one. The
 * static constructor ensures an empty object exists before any login, so the getters do not hit a
 * null reference. PassWord is the only writable property.
 */
using Calmebex.PosModel;
using System;

namespace Calmebex.PosBLL
{
    /// <summary>
    /// 操作员信息
    /// </summary>
    public static class UserInfo
    {
        static UserInfo()
        {
            loginUser = new PosLoginUser();
        }

        private static PosLoginUser loginUser;

        /// <summary>
        /// 设置当前登录用户
        /// </summary>
        /// <param name="user"></param>
        public static void SetLoginUser(PosLoginUser user)
        {
            // Whatever object is passed becomes the source of every property until the next set or
            // Clear.
            loginUser = user;
        }

        /// <summary>
        /// 清除登录用户
        /// </summary>
        public static void Clear()
        {
            // After this, every property returns the defaults of a new PosLoginUser.
            loginUser = new PosLoginUser();
        }

        /// <summary>
        /// 员工编码
        /// </summary>
        public static string UserCode
        {
            get { return loginUser.UserCode; }
        }

        /// <summary>
        /// 员工Eid
        /// </summary>
        public static int EID
        {
            get { return loginUser.EId; }
        }

        /// <summary>
        /// 所属员工类型ID
        /// </summary>
        public static string EtypeID
        {
            get { return loginUser.EtypeId; }
        }

        /// <summary>
        ///员工全名
        /// </summary>
        public static string FullName
        {
            get { return loginUser.FullName; }
        }

        /// <summary>
        /// 密码
        /// </summary>
        public static string PassWord
        {
            get { return loginUser.PassWord; }
            // Writes into the current user object. LoginUserManager.LoginSwitch hashes this value
            // to log the operator in to the server.
            set { loginUser.PassWord = value; }
        }

        /// <summary>
        /// 服务端帐套数据号
        /// </summary>
        public static string DataBase
        {
            get { return loginUser.DataBase; }
        }

        /// <summary>
        /// 权限字符串
        /// </summary>
        public static string Lim
        {
            get { return loginUser.Lim; }
        }

        /// <summary>
        /// 登录时间
        /// </summary>
        public static DateTime LoginTime
        {
            get { return loginUser.LoginTime; }
        }

        /// <summary>
        /// 最大预支额度
        /// </summary>
        public static double MaxPre
        {
            get { return loginUser.MaxPre; }
        }

        /// <summary>
        /// 操作员改价时允许的最小折扣（下载的收银员资料 saleminvalue），0 表示不限制
        /// </summary>
        public static decimal SaleMinValue
        {
            get { return loginUser.SaleMinValue; }
        }
    }
}
