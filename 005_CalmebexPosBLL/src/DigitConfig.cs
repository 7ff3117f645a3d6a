/*
 * Rounds and pads decimal values according to per-type digit settings that are loaded once and
 * shared by the whole process. FormattingData asks GetRountDigit for the number of decimal places
 * and GetShowType for the padding style. Both look up the lower-cased DigitType name in
 * digitConfig, which fills itself from the service on first read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Calmebex.PosModel;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosDAL.Sqllit;
using Calmebex.AppUtils;

namespace Calmebex.PosBLL
{
    class DigitConfig
    {
        private static IDigitConfigService service = new DigitConfigService();

        private static Dictionary<string , DigitConfigModel> _digitConfig;
        public static Dictionary<string, DigitConfigModel> digitConfig
        {
            get
            {
                // An empty cache counts as not loaded, so a table with no rows is queried again on
                // every read; assigning null through the setter forces a reload.
                if (_digitConfig == null || _digitConfig.Count == 0)
                {
                    _digitConfig = new Dictionary<string, DigitConfigModel>();

                    DataTable table = service.GetDigitConfig();
                    List<DigitConfigModel> list = ModelTableUtils.ToList<DigitConfigModel>(table);
                    foreach (DigitConfigModel model in list)
                    {
                        // Keys are lower-cased so that lookups by the DigitType name ignore case;
                        // two rows whose names differ only in case make Add throw.
                        _digitConfig.Add(model.itemname.ToLower(), model);
                    }
                }
                return _digitConfig;
            }
            set
            {
                _digitConfig = value;
            }
        }

        /// <summary>
        /// 数字格式化
        /// </summary>
        /// <param name="data">数字</param>
        /// <param name="digitType">数字类型</param>
        /// <returns>decemial</returns>
        public static decimal FormattingData(decimal data , DigitType digitType)
        {
            int decimaldigit = GetRountDigit(digitType);
            switch (GetShowType(digitType))
            {
                //不补零
                case DigitShowType.NoZero:
                    return Convert.ToDecimal(Math.Round(data, decimaldigit).ToString("G0"));
                case DigitShowType.SuppleZero:
                    // The "n" format rounds to decimaldigit places and adds group separators:
                    // 1234.5 with 2 places gives "1,234.50", which Convert.ToDecimal parses back
                    // under the current culture.
                    return Convert.ToDecimal(data.ToString("n" + decimaldigit));
                default:
                    // A show-type value that matches neither known case returns the input
                    // unchanged.
                    return data;
            }
        }

        /// <summary>
        /// 获取数字位数
        /// </summary>
        /// <param name="digitType"></param>
        /// <returns></returns>
        public static int GetRountDigit(DigitType digitType)
        {
            // Two places is the fallback when no row exists for this digit type.
            int decimaldigit = 2;
            DigitConfigModel model = new DigitConfigModel();
            bool flag = digitConfig.TryGetValue(digitType.ToString().ToLower() , out model);
            if (flag)
            {
                decimaldigit = model.decimaldigit;
            }
            return decimaldigit;
        }

        /// <summary>
        /// 获取补零类型
        /// </summary>
        /// <param name="digitType"></param>
        /// <returns></returns>
        public static DigitShowType GetShowType(DigitType digitType)
        {
            int numberFormat = 0;
            DigitConfigModel model = new DigitConfigModel();
            bool flag = digitConfig.TryGetValue(digitType.ToString().ToLower(), out model);
            if (flag)
            {
                numberFormat = model.numberformat;
            }
            // Enum.Parse accepts the stored number even when no DigitShowType member has that
            // value; a missing row parses 0.
            return (DigitShowType)Enum.Parse(typeof(DigitShowType), numberFormat.ToString());            
        }

    }
}
