using System.Collections.Generic;
using Calmebex.PosUI;

namespace Calmebex.PosUI.Promo
{
    public interface IRuleDataForm
    {
        void LoadData();

        Dictionary<string, object> GetRuleData();
    }
}
