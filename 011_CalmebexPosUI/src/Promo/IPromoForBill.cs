using System;
using System.Collections.Generic;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// Hooks a bill uses around a promotion run: check first, build the input, save, then clear or
    /// roll back.
    /// </summary>
    public interface IPromoForBill
    {
        /// <summary>
        /// 进行单据的可执行性检查
        /// </summary>
        bool PromoCheckFilter();
        /// <summary>
        /// 促销APP输入参数的处理
        /// </summary>
        Dictionary<string, object> PromoInParams();
        /// <summary>
        /// 数据调整保存前的一些处理
        /// </summary>
        void SaveBeforePromoteData(PromoSelectedFormActionHander<Int32> onSuccess);
        /// <summary>
        /// 促销结束恢复处理
        /// </summary>
        void PromoClear();
        /// <summary>
        /// 异常回滚
        /// </summary>
        void PromoRollBack();
    }
}
