/*
 * Shared base for coupon handlers bound to a RetailForm. Each handler holds the form and the
 * looked-up coupon. Execute first runs CheckCodeInfo, which throws on a rejected coupon, and then
 * runs RefreshUI, which rebuilds the joined coupon codes, the note label and the grid totals.
 * Subclasses use IsSuitePType and IsSuiteSType to test goods and store types. The row overload of
 * Execute does nothing here.
 */
using System;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.PosModel.Coupon;

namespace Calmebex.PosUI.Coupon
{
    /// <summary>
    /// 优惠券处理基类：券有效性检查、适用商品和门店类型判断、刷新界面
    /// </summary>
    public abstract class CouponHandler : ICouponHandler
    {
        /// <summary>
        /// 表示全部商品的适用商品ID
        /// </summary>
        protected const string AllPType = "00000";

        protected RetailForm UI;

        protected CouponCodeInfo CodeInfo;

        protected CouponHandler(RetailForm ui, CouponCodeInfo codeInfo)
        {
            UI = ui;
            CodeInfo = codeInfo;
        }

        /// <summary>
        /// RefreshUI is reached only when every check passes, because a failed check throws an
        /// exception whose message explains the rejection.
        /// </summary>
        public virtual void Execute()
        {
            CheckCodeInfo();
            RefreshUI();
        }

        public virtual void Execute(DataGridViewRow rowData)
        {
        }

        /// <summary>
        /// 检查券的状态、有效期以及是否已在本单使用，不通过时抛出异常
        /// </summary>
        protected void CheckCodeInfo()
        {
            if (CodeInfo == null)
                throw new Exception("优惠券信息获取失败！");
            if (CodeInfo.State != 2 && CodeInfo.State != 4 && CodeInfo.State != 5)
                throw new Exception("该优惠券编码状态错误，不能使用！");
            // The check compares against today's date, so a coupon whose InValidDate falls on
            // today still passes.
            if (CodeInfo.InValidDate < DateTime.Today)
                throw new Exception("该券已过期,不能使用！");
            // A null CouponCodes list is treated as holding no coupons yet.
            if (UI.CouponCodes != null && UI.CouponCodes.Exists(c => c.CouponCode == CodeInfo.CouponCode))
                throw new Exception(string.Format("优惠券【{0}】已在本单使用！", CodeInfo.CouponCode));
        }

        /// <summary>
        /// 刷新合计、优惠券编码及提示
        /// </summary>
        protected void RefreshUI()
        {
            UI.CouponCode = CouponUtility.JoinCouponCodes(UI);
            UI.CouponNote.Text = string.IsNullOrEmpty(UI.CouponCode) ? string.Empty : "优惠券：" + UI.CouponCode;
            UI.DoChangeGrid();
        }

        /// <summary>
        /// 商品是否适用本券
        /// </summary>
        protected bool IsSuitePType(int pid)
        {
            // With no suitable-goods list, the coupon applies to every product.
            if (CodeInfo.SuitePtypes == null || CodeInfo.SuitePtypes.Count == 0)
                return true;
            foreach (SuitePType suite in CodeInfo.SuitePtypes)
            {
                // A product matches on the all-goods ID, on its own ID as text, or when
                // PtypeManager.IsApplyPtype accepts the pair. For example, pid 123 matches a suite
                // entry "123" directly.
                if (suite.PTypeID == AllPType || suite.PTypeID == pid.ToString()
                    || PtypeManager.IsApplyPtype(pid.ToString(), suite.PTypeID))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 门店类型是否适用本券
        /// </summary>
        protected bool IsSuiteSType(int sid)
        {
            // A null or empty store-type list accepts every store type.
            return CodeInfo.SuiteStypes == null || CodeInfo.SuiteStypes.Count == 0 || CodeInfo.SuiteStypes.Contains(sid);
        }
    }
}
