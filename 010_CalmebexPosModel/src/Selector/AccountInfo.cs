namespace Calmebex.PosModel.Selector
{
    /// <summary>
    /// 客户供应商信息
    /// </summary>
    public class AccountInfo
    {
        /// <summary>
        /// 客户供应商主键
        /// </summary>
        public string nid { get; set; }
        /// <summary>
        /// 客户供应商类别
        /// </summary>
        public string ntypeid { get; set; }
        /// <summary>
        /// 客户供应商名称
        /// </summary>
        public string afullname { get; set; }
        /// <summary>
        /// 客户供应商编码
        /// </summary>
        public string usercode { get; set; }
    }
}
