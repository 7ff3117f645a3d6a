/*
 * Returns the goods shortcut configuration table exactly as the shortcut service obtained from the
 * factory supplies it.
 */
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;
using System.Data;

namespace Calmebex.PosBLL
{
    public class ShortCutManager
    {
        private static IPtypeShortCutService Service = AbstractDALFactory<IPtypeShortCutService>.ChooseFactory();

        public static DataTable GetPtypeShortCutConfig()
        {
            DataTable table = Service.GetPtypeShortCutConfig();
            return table;
        }
    }
}
