namespace Calmebex.PosModel
{
    /// <summary>
    /// 小数位配置（表 DigitConfiguration）
    /// </summary>
    public class DigitConfigModel
    {
        /// <summary>配置项：qty、price、total、discount、tax、exchangerate、percentage、translaterate</summary>
        public string itemname { get; set; }
        /// <summary>小数位数</summary>
        public int decimaldigit { get; set; }
        /// <summary>0=去掉末尾的0 1=补足0</summary>
        public int numberformat { get; set; }
    }
}
