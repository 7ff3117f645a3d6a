namespace Calmebex.PosModel.Selector
{
    /// <summary>
    /// One batch allocation of an outbound item line; a single line may split across several
    /// batches.
    /// </summary>
    public class BatchNumber
    {
        /// <summary>
        /// 商品ID
        /// </summary>
        public string PTypeid { get; set; }
        /// <summary>
        /// 商品属性ID
        /// </summary>
        public string KtypeId { get; set; }
        /// <summary>
        /// 商品行号
        /// </summary>
        public string lineno { get; set; }
        /// <summary>
        /// 出库数量
        /// </summary>
        public decimal qty { get; set; }
        /// <summary>
        /// 商品批号
        /// </summary>
        public string goodsnumber { get; set; }
        /// <summary>
        /// 商品批号成本价
        /// </summary>
        public decimal goodscostprice { get; set; }
        /// <summary>
        /// 商品生产日期
        /// </summary>
        public string producedate { get; set; }
        /// <summary>
        /// 商品有效期
        /// </summary>
        public string validdate { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string itemname { get; set; }
        /// <summary>
        /// 商品规格ID
        /// </summary>
        public int itemid { get; set; }
        /// <summary>
        /// 是否是组合商品
        /// </summary>
        public int iscombined { get; set; }
    }
}
