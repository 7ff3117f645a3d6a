using System.Drawing;

namespace ZalneVio.Controls
{
    /// <summary>
    /// 取商品按钮背景图片
    /// </summary>
    /// <param name="pid">商品ID</param>
    public delegate Image GetPTypeImage(object pid);
}
