using System.Windows.Forms;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 执行一个促销方案时的上下文
    /// </summary>
    public class PromoContext
    {
        /// <summary>
        /// 促销方案ID
        /// </summary>
        public int PromoIndexID { get; set; }

        public PromoType PromoType { get; set; }

        /// <summary>
        /// 达到条件：0 不累计，1 累计
        /// </summary>
        public int ReachCondition { get; set; }

        /// <summary>
        /// 计算方式：0 全单计算，1 按商品
        /// </summary>
        public int CalculateStyle { get; set; }

        /// <summary>
        /// 促销明细窗体的父窗体
        /// </summary>
        public Form TagetParentForm { get; set; }

        /// <summary>
        /// 开单窗体（RetailForm）
        /// </summary>
        public Form OwningForm { get; set; }

        /// <summary>
        /// 促销明细窗体
        /// </summary>
        public Form TargetForm { get; set; }

        /// <summary>
        /// 复制上下文（不含明细窗体）
        /// </summary>
        public PromoContext Clone()
        {
            return new PromoContext()
            {
                PromoIndexID = PromoIndexID,
                PromoType = PromoType,
                ReachCondition = ReachCondition,
                CalculateStyle = CalculateStyle,
                TagetParentForm = TagetParentForm,
                OwningForm = OwningForm
            };
        }
    }
}
