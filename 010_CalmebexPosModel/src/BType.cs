namespace Calmebex.PosModel
{
    /// <summary>
    /// Plain record with no validation; any field may be null or zero until the caller fills it.
    /// </summary>
    public class BType
    {
        /// <summary>
        /// 分类商品类型
        /// </summary>
        public int bid { get; set; }
        /// <summary>
        /// 分类编号
        /// </summary>
        public string usercode { get; set; }
        /// <summary>
        /// 分类名称
        /// </summary>
        public string fullname { get; set; }
        /// <summary>
        /// 单位类型
        /// </summary>
        public string btypeid { get; set; }
    }
}
