/*
 * Field-only data carriers with no logic. VipCZForm reads card, holder, account and balance fields
 * from a VipCZParam and copies many of them unchanged into its charge request, while
 * VipQueryResult wraps a list of these records together with a result type and a message.
 */
using System;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 会员卡信息（服务器 GetVipCardInfo 返回的 details 项），会员管理、充值和结算共用
    /// </summary>
    public class VipCZParam
    {
        /// <summary>
        /// Numeric card id, unlike the string card code below.
        /// </summary>
        public int vipcardid;
        public string vipcardcode;
        public string VipCardTypeId;
        public string TypeName;
        public string DiscountType;
        public string state;
        public string iscz;
        public string ifjf;
        public string bname;
        public string bsex;
        public string btel;
        public DateTime? bbirthday;
        public DateTime? createdate;
        public string pycode;
        public string comment;
        public string btypeid;
        public string bfullname;
        public string etypeid;
        public string efullname;
        public string stypeid;
        public string sfullname;
        public string dtypeid;
        public string cid;
        public string rate;
        public string basistype;
        public string billcode;
        public string billdate;
        public string enddate;
        /// <summary>
        /// A non-empty value preselects the receiving account in VipCZForm.
        /// </summary>
        public string nid;
        /// <summary>
        /// A null value is sent to the server as an empty string.
        /// </summary>
        public string atypeid1;
        public string begincent;
        public string endcent;
        public string beginmoney;
        public string vipczmoney;
        /// <summary>
        /// Parsed as the current balance by VipCZForm; a non-numeric value displays as 0.00.
        /// </summary>
        public string vipczhmoney;
        public string isapplyallpos;
        public string applicablestoreid;
        public string applicablestorestr;
        public string sysrow;
    }

    /// <summary>
    /// 会员卡查询结果
    /// </summary>
    public class VipQueryResult
    {
        /// <summary>
        /// 结果类型，“error”为失败
        /// </summary>
        public string type;
        /// <summary>
        /// 失败信息
        /// </summary>
        public string message;
        /// <summary>
        /// 查到的会员卡
        /// </summary>
        public System.Collections.Generic.List<VipCZParam> details;
    }
}
