/*
 * Reads ledger rows and proxy settings from the SQLite master database. Ledger queries fill a
 * SELECT template with the column list from ColumnJoin, which is built from PosZTInfoModel once
 * per instance and then reused. StringHelper.ConvertProperties copies each row onto a model.
 */
using System.Collections.Generic;
using System.Linq;
using Calmebex.PosLiveUpdate.IDAL;
using Calmebex.PosLiveUpdate.Model;
using System.Data;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using PosZTInfoModel = Calmebex.PosModel.PosZTInfoModel;

namespace Calmebex.PosLiveUpdate.Sqllit
{
    internal class PosZTInfo_SqlLite : IPosZTInfo
    {
        /// <summary>
        /// {0} is replaced by ColumnJoin.ColumnName before the query runs.
        /// </summary>
        private string sql = "SELECT {0} FROM posZtInfo";

        private SqlStringJoin join;


        public PosZTInfoModel GetCurrentLedger()
        {
            PosZTInfoModel model = new PosZTInfoModel();
            using (DBHelper helper = new DBHelper(Settings.MasterConnectionString))
            {
                // Picks the newest active ledger: with two IsUseing=1 rows, the one with the later
                // CreateTime wins. With no match, the method returns a default model, not null.
                string tempSql = string.Format("{0}{1}", string.Format(sql, ColumnJoin.ColumnName), " WHERE IsUseing=1 Order By CreateTime desc LIMIT 1 ");
                DataRow dr = helper.ExecuteFirstRowSQL(tempSql);
                if (dr != null)
                {
                    StringHelper.ConvertProperties<PosZTInfoModel>(dr, model);
                }
                return model;
            }
        }


        public List<PosZTInfoModel> GetAllLedger()
        {
            using (DBHelper helper = new DBHelper(Settings.MasterConnectionString))
            {
                List<PosZTInfoModel> ledgerList = new List<PosZTInfoModel>();
                DataTable dt = helper.ExecuteDataTable(string.Format(sql, ColumnJoin.ColumnName));
                // A null table yields an empty list, so callers never receive null.
                if (dt == null) return ledgerList;
                foreach (DataRow dr in dt.Rows)
                {
                    PosZTInfoModel model = new PosZTInfoModel();
                    StringHelper.ConvertProperties<PosZTInfoModel>(dr, model);
                    ledgerList.Add(model);
                }
                return ledgerList;
            }
        }



        public SqlStringJoin ColumnJoin
        {
            get
            {
                if (join == null)
                {
                    join = new SqlStringJoin();
                    join.SetModelToColumns<PosZTInfoModel>(',');

                }
                return join;
            }
        }

        public ProxyModel GetProxyConfig()
        {
            using (DBHelper helper = new DBHelper(Settings.MasterConnectionString))
            {
                // Maps the first ProxyConfig row onto ProxyModel. MasterFormManager treats a null
                // model or an empty Address as "no proxy".
                return ModelHelper.CreateModel<ProxyModel>(helper.ExecuteFirstRowSQL("select *from ProxyConfig"));
            }
        }



    }
}
