namespace Calmebex.PosModel
{
    /// <summary>
    /// 按部门显示商品库存
    /// </summary>
    public class GoodsStockInfo
    {
        /// <summary>
        /// 商品全称
        /// </summary>
        public string pfullname { get; set; }
        /// <summary>
        /// 编码
        /// </summary>
        public string pusercode { get; set; }
        /// <summary>
        /// 款号
        /// </summary>
        public string pcode { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public string standard { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string unitname { get; set; }
        /// <summary>
        /// 库房
        /// </summary>
        public string kfullname { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal qty { get; set; }
        /// <summary>
        /// 基本单位
        /// </summary>
        public int baseunitid { get; set; }
        /// <summary>
        /// 是否组合商品
        /// </summary>
        public int? iscombined { get; set; }
        /// <summary>
        /// 色号
        /// </summary>
        public string customitemid { get; set; }
        /// <summary>
        /// 等级
        /// </summary>
        public string customitemfrom { get; set; }
        /// <summary>
        /// 主键
        /// </summary>
        public int pid { get; set; }
        /// <summary>
        /// 是否串码
        /// </summary>
        public string ifserial { get; set; }
        /// <summary>
        /// 类别
        /// </summary>
        public string ptypeid { get; set; }
    }
}
