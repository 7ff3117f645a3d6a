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
        List<PosPayAccount> GetData();
        /// <summary>
        /// The payment rows of one bill.
        /// </summary>
        List<PosPayAccount> GetDataById(string billNumberId);
        DataTable GetCollectData(DateTime now);
        /// <summary>
        /// Same collection as the overload above, run through the DBHelper the caller passes in.
        /// </summary>
        DataTable GetCollectData(DateTime now, DBHelper db);
        /// <summary>
        /// The same collection over the given bills only.
        /// </summary>
        DataTable GetCollectData(DateTime now, List<int> posbillnumberid);
    }
}
