/*
 * Describes which server tables a POS client downloads. Each entry holds the remote table name, a
 * descriptive remark and the local table name the data is stored under. GetPosDataModelList is the
 * only source of entries: it builds a new, fixed list on every call, so a caller can change its
 * copy without affecting other callers. The class is marked Serializable, so instances can be
 * passed through .NET serialization.
 */
using System;
using System.Collections.Generic;

namespace Calmebex.PosDataDown
{
    /// <summary>
    /// pos端下载数据表配置信息
    /// </summary>
    [Serializable()]
    public class PosDataModel
    {
        #region model
        /// <summary>
        /// These fields are set directly by the object initializers in GetPosDataModelList;
        /// external code goes through the properties.
        /// </summary>
        private string tablename;
        private string tableremark;
        private string localtablename;
        /// <summary>
        /// 远程表名
        /// </summary>
        public string TableName
        {
            get { return tablename; }
            set { tablename = value; }
        }
        /// <summary>
        /// 表名备注
        /// </summary>
        public string TableRemark
        {
            get { return tableremark; }
            set { tableremark = value; }
        }
        /// <summary>
        /// 本地表名
        /// </summary>
        public string LocalTableName
        {
            get { return localtablename; }
            set { localtablename = value; }
        }        
        #endregion model

        /// <summary>
        /// 获取pos端需要下载的表信息
        /// </summary>
        public static IList<PosDataModel> GetPosDataModelList()
        {
            // A new list is built on each call and the entries keep the order they are added in.
            // There are 32 entries in all.
            IList<PosDataModel> list = new List<PosDataModel>();

            // Only this entry and the next use a local name that differs from the remote one:
            // LoginUser is stored as PosLoginUser and Employee as PosSaleEmployee. Every other
            // entry uses the same name on both sides.
            list.Add(new PosDataModel { tablename = "LoginUser", tableremark = "操作员信息", localtablename = "PosLoginUser" });
            list.Add(new PosDataModel { tablename = "Employee", tableremark = "业务员信息", localtablename = "PosSaleEmployee" });
            list.Add(new PosDataModel { tablename = "DigitConfiguration", tableremark = "小数点配置信息", localtablename = "DigitConfiguration" });
            list.Add(new PosDataModel { tablename = "POSPtypeShortCutConfig", tableremark = "商品快捷键信息", localtablename = "POSPtypeShortCutConfig" });
            // Currency and account-item tables come next, then the flow-number settings, unit
            // extensions, system data, products and the custom-reference tables.
            list.Add(new PosDataModel { tablename = "Ac_Currency", tableremark = "币种信息", localtablename = "Ac_Currency" });
            list.Add(new PosDataModel { tablename = "Ac_Items", tableremark = "科目信息", localtablename = "Ac_Items" }); 
            list.Add(new PosDataModel { tablename = "PosFlowNoConfig", tableremark = "POS流水号配置信息", localtablename = "PosFlowNoConfig" });
            list.Add(new PosDataModel { tablename = "PosFlowNoPrefix", tableremark = "POS流水号前缀配置信息", localtablename = "PosFlowNoPrefix" });
            list.Add(new PosDataModel { tablename = "PType_Units_Ext", tableremark = "商品单位扩展信息", localtablename = "PType_Units_Ext" });
            list.Add(new PosDataModel { tablename = "Sysdata", tableremark = "系统账套信息", localtablename = "Sysdata" });
            list.Add(new PosDataModel { tablename = "Ptype", tableremark = "商品信息",localtablename ="Ptype"});
            list.Add(new PosDataModel { tablename = "CustomReferenceValue", tableremark = "自由项组合项信息", localtablename = "CustomReferenceValue" });
            list.Add(new PosDataModel { tablename = "xw_SelfData", tableremark = "自由项数据", localtablename = "xw_SelfData" });
            list.Add(new PosDataModel { tablename = "xw_SelfDataType", tableremark = "自由项基本项类型信息", localtablename = "xw_SelfDataType" });

            // This group covers pricing: product prices, branch prices, price lists and their
            // details, and price rules with their warehouse, employee and membership-card links.
            list.Add(new PosDataModel { tablename = "Ptype_Price", tableremark = "商品物价信息",localtablename="Ptype_Price"});
            list.Add(new PosDataModel { tablename = "Ptype_STypePrice", tableremark = "分支机构物价信息" ,localtablename="Ptype_STypePrice"});
            list.Add(new PosDataModel { tablename = "PriceBillIndex", tableremark = "价格表档案" ,localtablename="PriceBillIndex"});
            list.Add(new PosDataModel { tablename = "PriceDetail", tableremark = "价格档案明细" ,localtablename="PriceDetail"});
            list.Add(new PosDataModel { tablename = "PriceRule_Detail_KConfig", tableremark = "取价规则对应仓库", localtablename = "PriceRule_Detail_KConfig" });
            list.Add(new PosDataModel { tablename = "PriceRule", tableremark = "取价规则", localtablename = "PriceRule" });
            list.Add(new PosDataModel { tablename = "PriceRule_Detail_EConfig", tableremark = "取价规则对应职员", localtablename = "PriceRule_Detail_EConfig" });
            list.Add(new PosDataModel { tablename = "PriceRule_Detail_VipConfig", tableremark = "取价规则对应会员卡类型", localtablename = "PriceRule_Detail_VipConfig" });

            // This group covers promotion rules and their links to warehouses, employees,
            // products, card types and promotion modes. It is followed by the weighing-scale
            // setting and the price-rule priority tables.
            list.Add(new PosDataModel { tablename = "PromoRule_Detail_KConfig", tableremark = "促销对应仓库", localtablename = "PromoRule_Detail_KConfig" });
            list.Add(new PosDataModel { tablename = "PromoRule", tableremark = "促销规则", localtablename = "PromoRule" });
            list.Add(new PosDataModel { tablename = "PromoRule_Detail_EConfig", tableremark = "促销对应职员", localtablename = "PromoRule_Detail_EConfig" });
            list.Add(new PosDataModel { tablename = "PromoRule_Detail_PConfig", tableremark = "促销对应商品", localtablename = "PromoRule_Detail_PConfig" });
            list.Add(new PosDataModel { tablename = "PromoRule_Detail_VipConfig", tableremark = "促销对应会员卡类型", localtablename = "PromoRule_Detail_VipConfig" });
            list.Add(new PosDataModel { tablename = "PromoRule_Detail_PromotConfig", tableremark = "促销方式配置", localtablename = "PromoRule_Detail_PromotConfig" });
            list.Add(new PosDataModel { tablename = "WeighBeamConfig", tableremark = "电子秤配置", localtablename = "WeighBeamConfig" });
            // Two priority tables are kept. The remark on _P describes a ranking shared by all
            // branches, and the one on _S describes this branch's own data.
            list.Add(new PosDataModel { tablename = "PriceRulePriority_P", tableremark = "价格规则优先级所有分支机构同一排", localtablename = "PriceRulePriority_P" });
            list.Add(new PosDataModel { tablename = "PriceRulePriority_S", tableremark = "价格规则本分支机构数据", localtablename = "PriceRulePriority_S" });

            // The barcode table is added last.
            list.Add(new PosDataModel { tablename = "PType_EntryCode", tableremark = "条码信息",localtablename="PType_EntryCode"});

            return list;
        }
    }
}
