namespace Calmebex.PosModel
{
    /// <summary>
    /// 电子秤条码格式（表 WeighBeamConfig）
    /// </summary>
    public class WeighBeanConfig
    {
        /// <summary>识别码位数</summary>
        public string RecogniseAmount { get; set; }
        /// <summary>识别码</summary>
        public string RecogniseCode { get; set; }
        /// <summary>商品编码位数</summary>
        public string CodingAmount { get; set; }
        /// <summary>金额位数</summary>
        public string PriceAmount { get; set; }
        /// <summary>重量位数</summary>
        public string WeightAmount { get; set; }
        /// <summary>校验位数</summary>
        public string XiaoYanAmount { get; set; }
    }
}
