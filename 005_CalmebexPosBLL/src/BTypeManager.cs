/*
 * Answers key lookups by handing the key to one shared BTypeService and returning its DataTable.
 */
using System.Data;
using Calmebex.PosDAL.Sqllit;

namespace Calmebex.PosBLL
{
    public static class BTypeManager
    {
        static readonly BTypeService Service = new BTypeService();

        public static DataTable Get(string key)
        {
            return Service.Get(key);
        }
    }
}
