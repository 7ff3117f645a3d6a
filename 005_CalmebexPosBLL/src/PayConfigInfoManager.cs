/*
 * Loads payment-method settings from the pay-config service as PayConfigInfo objects, with Alipay
 * and WeChat Pay shortcuts that call the generic lookup.
 */
using Calmebex.Enums;
using Calmebex.PosModel;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosDAL;
using Calmebex.PosDAL.DALFactory;
using Calmebex.AppUtils;
using System.Data;

namespace Calmebex.PosBLL
{
    public class PayConfigInfoManager
    {
        private static readonly IPayConfigInfoService Service
                                    = AbstractDALFactory<IPayConfigInfoService>.ChooseFactory();

        /// <summary>
        /// 获取付款类型的配置信息
        /// </summary>
        /// <param name="paytype"></param>
        /// <returns></returns>
        public static PayConfigInfo GetPayConfigInfo(PayType paytype)
        {
            DataRow dr = Service.GetPayConfigInfo(paytype);
            // A missing row returns null rather than an empty object, so callers must check for
            // null.
            if (dr == null) return null;
            PayConfigInfo parm = new PayConfigInfo();
            // Row values are copied onto a fresh PayConfigInfo through ConvertProperties.
            StringHelper.ConvertProperties(dr, parm);
            return parm;
        }

        /// <summary>
        /// 获取支付宝配置信息
        /// </summary>
        /// <returns></returns>
        public static PayConfigInfo GetAliPayConfigInfo()
        {
            return GetPayConfigInfo(PayType.AliPay);
        }

        /// <summary>
        /// 获取微信支付信息
        /// </summary>
        /// <returns></returns>
        public static PayConfigInfo GetWxPayConfigInfo()
        {
            return GetPayConfigInfo(PayType.WxPay);
        }
    }
}
