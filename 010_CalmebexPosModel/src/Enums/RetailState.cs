namespace Calmebex.Enums
{
    /// <summary>
    /// 零售界面状态（RetailVar.RetailCurrState）
    /// </summary>
    public enum RetailState
    {
        /// <summary>
        /// 空闲，没有单据
        /// </summary>
        Wait = 0,
        /// <summary>
        /// 销售中
        /// </summary>
        InputDisplay,
        /// <summary>
        /// 退货中
        /// </summary>
        BuyBack,
        /// <summary>
        /// 退货中（选择退货商品）
        /// </summary>
        OutMoney,
        /// <summary>
        /// 修改数量
        /// </summary>
        ModifyGoods,
        /// <summary>
        /// 促销中
        /// </summary>
        StationPromotion,
        /// <summary>
        /// 促销价格查询
        /// </summary>
        SelectDisCount,
        /// <summary>
        /// 结账中
        /// </summary>
        Balance,
        CashPayMoney,
        CardPayMoney,
        /// <summary>
        /// 交易查询
        /// </summary>
        Query,
        /// <summary>
        /// 锁定
        /// </summary>
        Locked,
        /// <summary>
        /// 入款
        /// </summary>
        PayIn,
        /// <summary>
        /// 出款
        /// </summary>
        PayOut,
        /// <summary>
        /// 挂单
        /// </summary>
        挂单,
        /// <summary>
        /// 批发
        /// </summary>
        Wholesale,
        PriceWeigh,
        WeighGoods,
        FucusBackGoodForVipInfoReturn,
        Close,
        ReLogin,
        Exit,
        BuyCoupon,
        InPrnReceipt,
        GetGoodsStatus,
        PaySusspend,
        Receipt,
        AccountPay,
        fromBanlace
    }
}
