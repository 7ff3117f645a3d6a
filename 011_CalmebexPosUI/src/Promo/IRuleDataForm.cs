/*
 * Contract for loading rule data and returning it as a dictionary.
 */
using System.Collections.Generic;

namespace Calmebex.PosUI.Promo
{
    public interface IRuleDataForm
    {
        void LoadData();

        Dictionary<string, object> GetRuleData();
    }
}
