using Calmebex.PosModel;
using System;
using System.Data;
using Calmebex.DBUtility;
using System.Collections.Generic;

namespace Calmebex.PosDAL.IDAL
{
    /// <summary>
    /// Multi-account data, read in full or collected for a given moment.
    /// </summary>
    public interface IPosMulAccount
    {
        List<PosMulAccount> GetData();
        DataTable GetCollectData(DateTime now);
        /// <summary>
        /// Same collection as the overload above, run through the DBHelper the caller passes in.
        /// </summary>
        DataTable GetCollectData(DateTime now, DBHelper db);
    }
}
