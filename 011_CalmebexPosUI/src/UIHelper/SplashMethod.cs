/*
 * Declares a parameterless delegate returning T and a message-callback delegate.
 */
namespace Calmebex.PosUI.UIHelper
{
    /// <summary>
    /// 带返回的无参数委托
    /// </summary>
    public delegate T SplashMethod<T>();

    public delegate void SplashReturn(string message);
}
