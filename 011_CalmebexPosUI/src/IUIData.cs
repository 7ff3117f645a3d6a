/*
 * Contract for a form-bound object that returns saved data as string-keyed dictionaries, with a
 * generic overload constrained to Control types.
 */
namespace Calmebex.PosUI
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    internal interface IUIData
    {
        Form FormObject { get; set; }

        IDictionary<string, object> SaveData();

        IDictionary<string, object> SaveData<T>( ) where T : Control;
    }
}
