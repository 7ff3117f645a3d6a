namespace Calmebex.PosModel
{
    /// <summary>
    /// Mobile-payment reply; IsSuccess is set apart from _result_code, so read both when deciding
    /// the outcome.
    /// </summary>
    public class WxPayResultEntity
    {
        /// <summary>
        /// 业务结果标识
        /// </summary>
        public bool IsSuccess { get; set; }
        /// <summary>
        /// 业务结果SUCCESS、FAIL
        /// </summary>
        public string _result_code = string.Empty;
        /// <summary>
        /// 业务结果标题
        /// </summary>
        public string _result_title = string.Empty;
        /// <summary>
        /// 业务结果描述
        /// </summary>
        public string _result_description = string.Empty;
        /// <summary>
        /// 业务结果解决方案
        /// </summary>
        public string _result_solution = string.Empty;
        /// <summary>
        /// 业务结果失败代码
        /// </summary>
        public string _result_failcode = string.Empty;
    }
}
