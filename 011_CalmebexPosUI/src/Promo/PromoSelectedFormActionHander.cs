namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 促销详细页面选择完毕之后返回值的声明委托
    /// </summary>
    /// <typeparam name="T">返回类型泛型</typeparam>
    public delegate void PromoSelectedFormActionHander<T>(T result);
}
