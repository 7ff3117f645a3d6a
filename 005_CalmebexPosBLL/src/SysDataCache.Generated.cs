/*
 * Provides system settings read from the data service as a key-value dictionary that CacheUtils
 * keeps under the name SysData; InvalidateCache makes it reload. Most settings are flags exposed
 * as properties that read a string value and compare it with "1". A missing key, a non-string
 * value or a load error therefore reads as false. The cost method is the exception: when the
 * cached value is empty, it reads the raw settings table again and throws if no costing entry
 * exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Calmebex.AppUtils;
using Calmebex.PosDAL;
using Calmebex.PosDAL.IDAL;
using Calmebex.Enums;

namespace Calmebex.PosBLL  {
    /// <summary>
    /// 实现系统数据的概缓存
    /// </summary>
    public static class SysDataCache {
        /// <summary>
        /// Declared before utils: static initializers run in text order, so this field is set
        /// before the cache's loader can use it.
        /// </summary>
        static ISysdataService sysdataService = PosDAL.DALFactory.AbstractDALFactory<ISysdataService>.ChooseFactory();
        public static CacheUtils<IDictionary<string, object>> utils = new CacheUtils<IDictionary<string, object>>(GetData, "SysData");
        public static IDictionary<string, object> GetData() {
            // Queries the service on every call; the properties read through Data instead, which
            // goes through the cache.
            return sysdataService.GetData().DataTableToDictionary();
        }
        static IDictionary<string, object> Data {
            get {
                return utils.Data;
            }
        }
        public static void InvalidateCache() {
            utils.InvalidateCache();
        }

        #region 系统属性
        /// <summary>
        /// 赠送不计价 是（1）否（0）
        /// </summary>
        public static bool IsFreeItem {
            // The stored value must be the string "1"; any other text, or a null from a failed
            // lookup, gives false.
            get { return GetData<string>("isfreeitem") == "1"; }
        }

        /// <summary>
        /// POS电子秤称重
        /// </summary>
        public static bool UserElectronWeigh {
            get { return GetData<string>("userelectronweigh") == "1"; }
        }
        /// <summary>
        /// 顶级管理模式启用——门店顶级权限，可预览参数范围内未来日期数据；门店数据操作受限；总部数据部分受限。
        /// </summary>
        public static bool IsTopPolicy {
            get { return GetData<string>("istoppolicy") == "1"; }
        }

        /// <summary>
        /// 向下管理模式 启用（1）禁用（0）
        /// </summary>
        public static bool IsDownPolicy {
            get { return GetData<string>("isdownpolicy") == "1"; }
        }

        /// <summary>
        /// 是否合并价格
        /// </summary>
        public static bool IsCombinePrice {
            get { return GetData<string>("iscombineprice") == "1"; }
        }

        /// <summary>
        /// 统一价格优先级（促销优先）
        /// </summary>
        public static bool IsUnifiedPriority {
            get { return GetData<string>("isunifiedpriority") == "1"; }
        }

        /// <summary>
        /// 启用BCP
        /// </summary>
        public static bool IsUseBCP {
            // The defaulted overload differs only when the key is missing, where it returns "0";
            // both forms then read false.
            get { return GetData<string>("isusebcp","0") == "1"; }
        }

        /// <summary>
        /// 序列号管理 0.不管理 1.免管理 2.严格管理
        /// </summary>
        public static bool mngserial {
            // The setting has three levels; this returns true for "1" and "2", so only level 0
            // reads as false here.
            get { string level = GetData<string>("mngserial","0"); return level=="1" || level=="2"; }
        }

        /// <summary>
        /// 序列号管理关联金额
        /// </summary>
        public static bool serialrelation {
            get { return GetData<string>("serialrelation","0") == "1"; }
        }

        /// <summary>
        /// 启用/禁止引用序列号编码
        /// </summary>
        public static bool ifusegoodsnumber {
            get { return GetData<string>("ifusegoodsnumber","0") == "1"; }
        }

        /// <summary>
        /// 启用/禁止序列号保质期
        /// </summary>
        public static bool ifusevaliddate {
            get { return GetData<string>("ifusevaliddate") == "1"; }
        }

        /// <summary>
        /// 启用/禁止序列号生产日期
        /// </summary>
        public static bool ifuseproducedate {
            get { return GetData<string>("ifuseproducedate") == "1"; }
        }

        /// <summary>
        /// 启用过期商品禁止销售
        /// </summary>
        public static bool invalidgoodsforbidsale {
            get { return GetData<string>("invalidgoodsforbidsale") == "1"; }
        }

        /// <summary>
        /// 强制接受分配 是（1）否（0）
        /// </summary>
        public static bool ForceAcceptAllot {
            get { return GetData<string>("forceacceptallot") == "1"; }
        }

        /// <summary>
        /// 成本算法 1.先进先出 2.移动成本算法 3.全月平均法 4.上月成本
        /// </summary>
        /// exception It throws Exception 成本算法失效请重新同步数据！
        public static CostWay costway {
            get {
                // An empty or missing cached value makes the getter read the settings table
                // directly, bypassing the cache. If several rows are named costing, the last one
                // wins.
                string enumcostway = GetData<string>("costing");
                if (String.IsNullOrEmpty(enumcostway))
                {
                    var data = sysdataService.GetData();
                    bool exists = false;
                    foreach (DataRow dr in data.Rows)
                    {
                        if (dr["subname"] != null && dr["subname"].ToString() == "costing")
                        {
                            enumcostway = (dr["subvalue"] ?? String.Empty).ToString();
                            exists = true;
                        }
                    }
                    if (!exists)
                    {
                        throw new Exception("成本算法失效请重新同步数据！");
                    }
                }
                // Enum.Parse accepts a member name or a number written as text; for example, "2"
                // gives the member with value 2. Empty or unknown text throws ArgumentException.
                return (CostWay)Enum.Parse(typeof(CostWay), enumcostway);
            }
        }


        #endregion

        /// <summary>
        /// 辅助单位没有价格时按基本单位价格换算
        /// </summary>
        public static bool CalcMunitPrePriceByBaseWhenNone {
            get { return GetData<string>("calcmunitprepricebybasewhennone") == "1"; }
        }

        /// <summary>
        /// 会员卡号可手工录入（不只刷卡）：会员管理、积分转储值和录入会员卡在开启时才允许输入卡号
        /// </summary>
        public static bool VipCardDoNotInput {
            get { return GetData<string>("vipcarddonotinput") == "1"; }
        }

        /// <summary>
        /// 新建会员卡必须设置密码
        /// </summary>
        public static bool newcardneedpassword {
            get { return GetData<string>("newcardneedpassword") == "1"; }
        }

        /// <summary>
        /// 启用门店调拨（前台转货）
        /// </summary>
        public static bool usepostrans {
            get { return GetData<string>("usepostrans") == "1"; }
        }

        private static T GetData<T>(string key) {
            object value=null;
            try
            {
                // Any failure is logged and default(T) is returned, including a cache load error
                // or a stored value that isn't a T (casting a boxed int to string throws
                // InvalidCastException). For string the default is null, which is unequal to "1".
                if (Data.TryGetValue(key, out value))
                {
                    return (T)value;
                }
            }
            catch (Exception ex)
            {
                AppUtils.Logging.Log.ErrorFormat("SysData系统数据异常:{0}", ex);
            }
            return default(T);
        }

        /// <summary>
        /// 使用此方法可以带上默认值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key"></param>
        /// <param name="defaultvalue"></param>
        /// <returns></returns>
        private static T GetData<T>(string key, T defaultvalue) {
            try
            {
                object value = null;
                // Same lookup as the overload above, but a missing key or a failure returns
                // defaultvalue. A key stored with a null value still returns null.
                if (Data.TryGetValue(key, out value))
                {
                    return (T)value;
                }
            }
            catch (Exception ex)
            {
                AppUtils.Logging.Log.ErrorFormat("SysData系统数据异常:{0}", ex);
            }
            return defaultvalue;
        }
    }
}
