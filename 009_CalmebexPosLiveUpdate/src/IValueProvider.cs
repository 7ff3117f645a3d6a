/*
 * Looks up a value by member name; implementations return null for none.
 */
namespace Calmebex.PosLiveUpdate
{
    interface IValueProvider
    {
        object GetValue(string key);
    }
}
