/*
 * Enumerates configuration form modes, numbered consecutively from zero through four.
 */
namespace Calmebex.PosUI
{
    public enum ConfigForm
    {
        Normal = 0,
        SynTime = 1,
        HotKey = 2,
        DataUpload = 3,
        ReleaseMacBind = 4
    }
}
