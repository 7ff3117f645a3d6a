/*
 * Models a coupon issue or return bill: a header with a date and totals, plus separate lists for
 * issued and returned coupons. IsBackBill tells which kind the bill is. Each detail line carries
 * one coupon's code, name and price.
 */
using System;
using System.Collections.Generic;

namespace Calmebex.PosModel.Coupon
{
    /// <summary>
    /// 优惠券出库/退库单
    /// </summary>
    public class CouponBillIndex
    {
        /// <summary>
        /// 是否退库单
        /// </summary>
        public bool IsBackBill { get; set; }

        public string BillCode { get; set; }

        public DateTime BillDate { get; set; }

        /// <summary>
        /// 券金额合计
        /// </summary>
        public decimal TotalInMoney { get; set; }

        /// <summary>
        /// 折扣总额
        /// </summary>
        public decimal PrefrenceMoney { get; set; }

        /// <summary>
        /// 抹零金额
        /// </summary>
        public decimal PreMoney { get; set; }

        /// <summary>
        /// 找零
        /// </summary>
        public decimal ChangeMoney { get; set; }

        /// <summary>
        /// 出库明细
        /// </summary>
        public List<CouponBillDetail> OutDetails { get; set; }

        /// <summary>
        /// 退库明细
        /// </summary>
        public List<CouponBillDetail> BackDetails { get; set; }

        /// <summary>
        /// BillDate defaults to the moment of construction and both detail lists start empty, so
        /// callers can add lines without null checks.
        /// </summary>
        public CouponBillIndex()
        {
            BillDate = DateTime.Now;
            OutDetails = new List<CouponBillDetail>();
            BackDetails = new List<CouponBillDetail>();
        }
    }

    /// <summary>
    /// 优惠券出库/退库明细
    /// </summary>
    public class CouponBillDetail
    {
        public string CouponCode { get; set; }

        public string CouponFullName { get; set; }

        public decimal Price { get; set; }
    }
}
