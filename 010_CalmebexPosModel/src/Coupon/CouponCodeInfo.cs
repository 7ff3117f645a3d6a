using System;
using System.Collections.Generic;

namespace Calmebex.PosModel.Coupon
{
    /// <summary>
    /// 优惠券编码信息（由服务端按券编码查询返回）
    /// </summary>
    public class CouponCodeInfo
    {
        /// <summary>
        /// 券编码
        /// </summary>
        public string CouponCode { get; set; }

        /// <summary>
        /// 券名称
        /// </summary>
        public string CouponFullName { get; set; }

        /// <summary>
        /// 券类型：1 代金券，2 折扣券，3 兑换券
        /// </summary>
        public int CouponType { get; set; }

        /// <summary>
        /// 券面值（代金券金额）
        /// </summary>
        public decimal CouponValue { get; set; }

        /// <summary>
        /// 折扣（折扣券）
        /// </summary>
        public decimal Discount { get; set; }

        /// <summary>
        /// 券售价（出库、退库时的金额）
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 失效日期
        /// </summary>
        public DateTime InValidDate { get; set; }

        /// <summary>
        /// 失效日期类型：1 表示日期已是本地日期，其他需转换为东八区时间
        /// </summary>
        public int InValidType { get; set; }

        /// <summary>
        /// 最低消费金额
        /// </summary>
        public decimal MinMoney { get; set; }

        /// <summary>
        /// 金额判断方式：2 按抹零前金额判断
        /// </summary>
        public int MoneyType { get; set; }

        /// <summary>
        /// 券状态：1 未出库，2 已出库，3 已使用，4、5 可使用，其他不可用
        /// </summary>
        public int State { get; set; }

        /// <summary>
        /// 适用商品，PTypeID为"00000"表示全部商品
        /// </summary>
        public List<SuitePType> SuitePtypes { get; set; }

        /// <summary>
        /// 适用门店类型，为空表示全部门店类型
        /// </summary>
        public List<int> SuiteStypes { get; set; }

        /// <summary>
        /// 兑换券可兑换的商品
        /// </summary>
        public List<ExchangePType> ExchangePtypes { get; set; }
    }

    /// <summary>
    /// 优惠券适用商品
    /// </summary>
    public class SuitePType
    {
        /// <summary>
        /// 商品ID（或商品类别ID），"00000"表示全部商品
        /// </summary>
        public string PTypeID { get; set; }
    }

    /// <summary>
    /// 兑换券兑换的商品
    /// </summary>
    public class ExchangePType
    {
        public int PTypeID { get; set; }

        public int UnitID { get; set; }

        public decimal Qty { get; set; }
    }

    /// <summary>
    /// 优惠券类型
    /// </summary>
    public enum CouponType
    {
        /// <summary>
        /// 代金券
        /// </summary>
        PRICE_COUPON = 1,

        /// <summary>
        /// 折扣券
        /// </summary>
        DISCOUNT_COUPON = 2,

        /// <summary>
        /// 兑换券
        /// </summary>
        EXCHANGE_COUPON = 3
    }
}
