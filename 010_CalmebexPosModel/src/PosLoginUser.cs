/*
 * Serializable holder for the cashier logged in to the POS. It pairs identity fields (EId,
 * EtypeId, FullName, UserCode) with Lim, PassWord, DataBase, LoginTime and two discount limits.
 * Each property passes straight through to its private field without checks, so an empty password
 * or a negative MaxPre is stored exactly as given. LoginTime holds DateTime.MinValue until it is
 * set, and SaleMinValue defaults to 0, which its comment treats as no limit.
 */
using System;

namespace Calmebex.PosModel
{
    /// <summary>
    /// POS机登录用户
    /// </summary>
    [Serializable]
    public class PosLoginUser
    {
        /// <summary>
        /// The backing fields are not named after their properties: posuser backs EtypeId and
        /// posUserlim backs Lim.
        /// </summary>
        private int posUserEid;
        private string posuser;
        private string posUserName;
        private string posUserCode;
        private string posUserlim;
        private string posUserPassWord;
        private string posDataBase;
        
        /// <summary>
        /// 登录时间
        /// </summary>
        private DateTime posLoginTime;

        /// <summary>
        /// MaxPre is a double while SaleMinValue is a decimal, so comparing the two discount limits
        /// needs an explicit conversion.
        /// </summary>
        private double maxPre;

        /// <summary>
        /// 用户ID
        /// </summary>
        public int EId
        {
            get { return posUserEid; }
            set { posUserEid = value; }
        }
        /// <summary>
        /// 用户主键
        /// </summary>
        public string EtypeId
        {
            get { return posuser; }
            set { posuser = value; }
        }
        /// <summary>
        /// 用户名称
        /// </summary>
        public string FullName
        {
            get { return posUserName; }
            set { posUserName = value; }
        }
        /// <summary>
        /// 用户代码
        /// </summary>
        public string UserCode
        {
            get { return posUserCode; }
            set { posUserCode = value; }
        }

        /// <summary>
        /// 用户功能
        /// </summary>
        public string Lim
        {
            get { return posUserlim; }
            set { posUserlim = value; }
        }

        /// <summary>
        /// 用户密码
        /// </summary>
        public string PassWord
        {
            get { return posUserPassWord; }
            set { posUserPassWord = value; }
        }
        /// <summary>
        /// 数据库类型
        /// </summary>
        public string DataBase
        {
            get { return posDataBase; }
            set { posDataBase = value; }
        }
        /// <summary>
        /// 登录时间
        /// </summary>
        public DateTime LoginTime
        {
            get { return posLoginTime; }
            set { posLoginTime = value; }
        }
        /// <summary>
        /// 最大折扣
        /// </summary>
        public double MaxPre
        {
            get { return maxPre; }
            set { maxPre = value; }
        }
        /// <summary>
        /// 改价时允许的最小折扣（下载的收银员资料 saleminvalue），0 表示不限制
        /// </summary>
        public decimal SaleMinValue { get; set; }
    }
}
