namespace ZalneVio.Controls
{
    /// <summary>
    /// 圆角样式：哪些角是圆角
    /// </summary>
    public enum RoundStyle
    {
        /// <summary>
        /// 四个角都不是圆角
        /// </summary>
        None = 0,
        /// <summary>
        /// 四个角都是圆角
        /// </summary>
        All = 1,
        /// <summary>
        /// 左边两个角
        /// </summary>
        Left = 2,
        /// <summary>
        /// 右边两个角
        /// </summary>
        Right = 3,
        /// <summary>
        /// 上边两个角
        /// </summary>
        Top = 4,
        /// <summary>
        /// 下边两个角
        /// </summary>
        Bottom = 5
    }
}
