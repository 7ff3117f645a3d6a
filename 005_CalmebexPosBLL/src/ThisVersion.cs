/*
 * Holds fixed build identification strings as static read-only fields that cannot change after
 * type initialisation.
 */
namespace Calmebex.PosBLL
{
    /// <summary>
    /// 从USB-KEY中引用，以后PosControl废弃。
    /// </summary>
    public class ThisVersion
    {
        public static readonly string BuildTime = "2013-06-01";
        public static readonly string BuildName = "Calmebex.PosControl";
        public static readonly string BuildVersion = "V1.0";
    }
}
