namespace Calmebex.PosModel
{
    /// <summary>
    /// Store warehouse row; the property names are lower case to match data columns.
    /// </summary>
    public class StockInfo
    {
        /// <summary>
        /// KtypeId 仓库自动编号
        /// </summary>
        public int ktypeid { get; set; }
        /// <summary>
        /// KFullName 仓库全称 
        /// </summary>
        public string kfullname { get; set; }
        /// <summary>
        /// KUserCode 仓库编码 
        /// </summary>
        public string kusercode { get; set; }
        /// <summary>
        /// 当前门店默认库存
        /// </summary>
        public int selected { get; set; } 
        /// <summary>
        /// KDeleted 是否已被删除 0 否 －1 是
        /// </summary>
        public int kdeleted { get; set; }
        /// <summary>
        /// 可排序库存门店的ID
        /// </summary>
        public int sid { get; set; }
    }
}
