using System;
using System.Collections.Generic;

namespace Calmebex.PosModel
{
    #region 电子秤接口
    /// <summary>
    /// 电子秤商品索引
    /// </summary>
    public class ElectronicScaleIndexModel
    {
        /// <summary>
        /// 32位整数 电子称接口索引主键
        /// </summary>
        public int InterfaceId { get; set; }
        /// <summary>
        /// 电子称显示名称
        /// </summary>
        public string Comment { get; set; }
        /// <summary>
        /// 32位整数 0 未下载 1已下载 /2已更新
        /// </summary>
        public int IsSend { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// 上次下载时间
        /// </summary>
        public DateTime LastSendDate { get; set; }
        /// <summary>
        /// 最后更新时间
        /// </summary>
        public DateTime LastUpdate { get; set; }
        /// <summary>
        /// 电子称商品
        /// </summary>
        public IList<ElectronicScalePtypeModel> ptypeList { set; get; }
        /// <summary>
        /// 电子称
        /// </summary>
        public IList<ElectronicScaleIpAddressModel> ipAddressList { get; set; }
    }
    /// <summary>
    /// 电子秤商品
    /// </summary>
    public class ElectronicScalePtypeModel
    {
        /// <summary>
        /// 电子秤接口外键
        /// </summary>
        public int InterfaceId { get; set; }
        /// <summary>
        /// 电子秤商品PID
        /// </summary>
        public int PID { get; set; }
        /// <summary>
        /// 电子秤商品价格
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>
        /// 电子秤价格类型
        /// </summary>
        public string PriceType { get; set; }
        /// <summary>
        /// 电子称商品显示名称
        /// </summary>
        public string Comment { get; set; }
    }
    /// <summary>
    /// 电子秤
    /// </summary>
    public class ElectronicScaleIpAddressModel
    {
        /// <summary>
        /// 电子秤接口外键
        /// </summary>
        public int InterfaceId { get; set; }
        /// <summary>
        /// ip地址
        /// </summary>
        public string IpAddress { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Comment { get; set; }
    }
    #endregion
}
