/*
 * Holds one payment line of a bill: the payment style and its display name, the amount and the
 * payment-method id. It also carries fields filled after a member-machine or member-card charge,
 * such as vendor text, a cancel flag, card ids, balance and points before paying, and the card
 * total. Every member is a plain get/set with no validation. Until assigned, ID is Guid.Empty,
 * numbers are 0, flags are false and strings are null.
 */
using Calmebex.Enums;
using System;

namespace Calmebex.PosModel
{
    /// <summary>
    /// 支付参数&支付方式:用于记录单据信息中的支付方式和金额
    /// 返回消息
    /// </summary>
    public class BalanceResult
    {
        /// <summary>
        /// ID
        /// </summary>
        private Guid id;
        /// <summary>
        /// Nothing here generates a value; a new instance keeps Guid.Empty until a caller sets one.
        /// </summary>
        public Guid ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        /// <summary>
        /// 样式:现金、刷卡...
        /// </summary>
        private PayStyle style;
        public PayStyle Style
        {
            get
            {
                return style;
            }
            set
            {
                style = value;
            }
        }

        /// <summary>
        /// 样式名称:现金、刷卡...
        /// </summary>
        private string styleName;
        /// <summary>
        /// STyleName is stored apart from Style, so setting Style does not update the name; callers
        /// set both to keep them in step.
        /// </summary>
        public string STyleName
        {
            get
            {
                return styleName;
            }
            set
            {
                styleName = value;
            }
        }

        /// <summary>
        /// 支付金额
        /// </summary>
        private decimal money;
        /// <summary>
        /// Decimal, so currency amounts keep exact cents; nothing restricts the sign or the scale.
        /// </summary>
        public decimal Money
        {
            get
            {
                return money;
            }
            set
            {
                money = value;
            }
        }

        /// <summary>
        /// 支付方式ID
        /// </summary>
        private int aTypeID;
        /// <summary>
        /// Stays 0 until set, so 0 cannot be told apart from an unassigned method.
        /// </summary>
        public int ATypeID
        {
            get
            {
                return aTypeID;
            }
            set
            {
                aTypeID = value;
            }
        }

        #region 会员机
        /// <summary>
        /// 备注--厂家返回信息 会员卡扣款返回
        /// </summary>
        private string remark;
        /// <summary>
        /// Stores the vendor text exactly as given; null until a member-machine charge fills it.
        /// </summary>
        public string ReMark
        {
            get
            {
                return remark;
            }
            set
            {
                remark = value;
            }
        }
        /// <summary>
        /// 是否可取消
        /// </summary>
        private bool canReplace;
        /// <summary>
        /// Defaults to false, so a payment counts as not cancellable unless a caller sets it.
        /// </summary>
        public bool CanReplace
        {
            get
            {
                return canReplace;
            }
            set
            {
                canReplace = value;
            }
        }
        #endregion

        #region 会员卡
        /// <summary>
        /// 会员卡ID
        /// </summary>
        public int VipCardId { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string VipCardCode { get; set; }
        /// <summary>
        /// 积分兑换比例（多少积分抵 1 元）
        /// </summary>
        public int CentToMoney { get; set; }
        /// <summary>
        /// 是否积分卡
        /// </summary>
        public bool VipCardIsJf { get; set; }
        /// <summary>
        /// 会员卡类型ID
        /// </summary>
        public int VipCardTypeId { get; set; }
        /// <summary>
        /// 付款前的储值余额
        /// </summary>
        public decimal VipBeforeMoney { get; set; }
        /// <summary>
        /// 付款前的积分
        /// </summary>
        public long BeforeCent { get; set; }
        /// <summary>
        /// 会员卡消费合计
        /// </summary>
        public decimal VipTotal { get; set; }
        #endregion
    }
}
