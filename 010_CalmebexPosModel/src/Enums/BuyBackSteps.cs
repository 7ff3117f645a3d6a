namespace Calmebex.Enums
{
    /// <summary>
    /// 退货方式 / 退货步骤（RetailVar.BuyBackType，RetailVar.Steps）
    /// </summary>
    public enum BuyBackSteps
    {
        /// <summary>
        /// 按原单整单退货
        /// </summary>
        ByOriginalBill = 0,
        /// <summary>
        /// 按原单部分退货
        /// </summary>
        ByOriginalBillPart,
        /// <summary>
        /// 无原单退货（逐个商品）
        /// </summary>
        WithoutOriginalBill,
        /// <summary>
        /// 查询原单
        /// </summary>
        SearchBill,
        /// <summary>
        /// 按序列号退货
        /// </summary>
        Serial,
        /// <summary>
        /// 选择退货商品
        /// </summary>
        SelectAGoods,
        FromVipInfo,
        OperTested,
        /// <summary>
        /// 只在本地记录退款，不调用支付接口
        /// </summary>
        Local,
        accountsreturn,
        paybackmoney,
        reset,
        查询订单
    }
}
