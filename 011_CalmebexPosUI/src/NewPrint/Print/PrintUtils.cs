using Calmebex.Peripheral;

namespace Calmebex.PosUI.NewPrint.Print
{
    /// <summary>
    /// 客显内容类型
    /// </summary>
    public enum ScreenType
    {
        /// <summary>
        /// 合计
        /// </summary>
        SumPrice,

        /// <summary>
        /// 找零
        /// </summary>
        GiveChange
    }

    /// <summary>
    /// 打印相关外设操作：开钱箱、客显输出（经PerInterface交给外设）
    /// </summary>
    public class PrintUtils
    {
        /// <summary>
        /// 打开钱箱
        /// </summary>
        public void OpenMoneyBox()
        {
            new PerInterface().OpenCashBox();
        }

        /// <summary>
        /// 客显输出：合计显示在总计灯，找零显示在找零灯
        /// </summary>
        public static void ScreenOut(ScreenType type, string text)
        {
            ScreenAType screenType = type == ScreenType.GiveChange ? ScreenAType.Change : ScreenAType.Total;
            new PerInterface().PosScreenOut(screenType, text);
        }
    }
}
