#region


#endregion

namespace Calmebex.PosModel.Selector
{
    /// <summary>
    /// バッチ番号モデル
    /// </summary>
    public class Goodsnumber
    {
        /// <summary>
        /// 行番号
        /// </summary>
        public string lineno { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal qty { get; set; }
        /// <summary>
        /// 番号
        /// </summary>
        public string goodsnumber { get; set; }
        /// <summary>
        /// 単価
        /// </summary>
        public double? price { get; set; }
        /// <summary>
        /// 合計
        /// </summary>
        public double total { get; set; }
        /// <summary>
        /// Unlike qty this is nullable, so a missing value stays null instead of becoming zero.
        /// </summary>
        public decimal? nqty { get; set; }
        /// <summary>
        /// 生産日期
        /// </summary>
        public string producedate { get; set; }
        /// <summary>
        /// 使用期限
        /// </summary>
        public string validdate { get; set; }
    }
}
