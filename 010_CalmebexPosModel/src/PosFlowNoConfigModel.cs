#region

using System.Collections.Generic;

#endregion

namespace Calmebex.PosModel
{
    /// <summary>
    /// 流水号生成配置模型
    /// </summary>
    public class PosFlowNoConfigModel
    {
        /// <summary>
        /// 租户ID
        /// </summary>
        public int ID = 0;
        /// <summary>
        /// POS机编号
        /// </summary>
        public string PosCode = string.Empty;
        /// <summary>
        /// 是否DIY
        /// </summary>
        public int IsDiy = 0;
        /// <summary>
        /// 流水号位数
        /// </summary>
        public int FlowNoLen = 0;
        /// <summary>
        /// 流水号起始值
        /// </summary>
        public int FlowNoStartVal = 0;
        /// <summary>
        /// 分割符
        /// </summary>
        public string SplitSign = string.Empty;
        /// <summary>
        /// 流水前缀具体的项目
        /// </summary>
        public List<PosFlowNoPrefix> PosFlowNoPrefixList = new List<PosFlowNoPrefix>();

        /// <summary>
        /// 流水前缀具体的项目
        /// </summary>
        public string Prefix = string.Empty;


    }

    /// <summary>
    /// 流水前缀模型
    /// </summary>
    public class PosFlowNoPrefix
    {
        /// <summary>
        /// 主键
        /// </summary>
        public int ID = 0;
        /// <summary>
        /// 流水号生成ID
        /// </summary>
        public int FlowNoConfigID = 0;
        /// <summary>
        /// 前缀编号
        /// </summary>
        public int PrefixCode = 0;
        /// <summary>
        /// 单据类型
        /// </summary>
        public int PrefixType = 0;
        /// <summary>
        /// 数据库位数
        /// </summary>
        public int PrefixLen = 0;
        /// <summary>
        /// 数据库前缀
        /// </summary>
        public string PrefixVal = string.Empty;
        /// <summary>
        /// 是否启用
        /// </summary>
        public int IsEnabled = 0;
    }
}
