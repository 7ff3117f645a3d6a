#region

using System;

#endregion

namespace Calmebex.PosModel
{
    /// <summary>
    /// 电子秤接口配置表
    /// </summary>
    [Serializable]
    public class ElectronicScaleInterfaceConfigModel
    {
        /// <summary>
        /// 租户ID
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// 接口编码
        /// </summary>
        public string InterfaceCode { get; set; }
        /// <summary>
        /// 接口名称
        /// </summary>
        public string InterfaceName { get; set; }
        /// <summary>
        /// 电子秤类型Id
        /// </summary>
        public int ElectronicScaleTypeId { get; set; }
        /// <summary>
        /// 条码格式
        /// </summary>
        public int EntryCodeFormatId { get; set; }
        /// <summary>
        /// 单价是否发送
        /// </summary>
        public string SendPrice { get; set; }
        /// <summary>
        /// 数量位数
        /// </summary>
        public int QtyDigitLenth { get; set; }
        /// <summary>
        /// 金额位数
        /// </summary>
        public int MoneyDigitLenth { get; set; }
        /// <summary>
        /// 商品编码发送
        /// </summary>
        public int SendCode { get; set; }
        /// <summary>
        /// 商品名称发送
        /// </summary>
        public int SendName { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Comment { get; set; }
        /// <summary>
        /// 建立日期
        /// </summary>
        public string CreateDate { get; set; }
        /// <summary>
        /// 最终更新日
        /// </summary>
        public string UpdateTime { get; set; }
        /// <summary>
        /// 建立者ID
        /// </summary>
        public string EtypeId { get; set; }
        /// <summary>
        /// 最终更新者
        /// </summary>
        public string UpdateE { get; set; }
    }
}
