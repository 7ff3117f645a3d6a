/*
 * Builds the flow number setup of one POS code from its PosFlowNoConfig row and PosFlowNoPrefix
 * rows on one DBHelper; a filled model comes back only when both exist.
 */
using Calmebex.Enums;
using System.Data;
using Calmebex.PosModel;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosDAL.IDAL;

namespace Calmebex.PosDAL.Sqllit
{
    public class PosFlowNoConfigService : IPosFlowNoConfigService
    {
        public PosFlowNoConfigModel GetFlowNoConfig(string posCode)
        {
            using (DBHelper sqlDBHelper = new DBHelper(Settings.DbConnectionString))
            {
                PosFlowNoConfigModel model = new PosFlowNoConfigModel();
                string sql = " SELECT ID,PosCode,IsDiy,FlowNoLen,FlowNoStartVal,SplitSign FROM PosFlowNoConfig WHERE PosCode=@PosCode ";
                sqlDBHelper.AddParameter("@PosCode", posCode);
                DataRow row = sqlDBHelper.ExecuteFirstRowSQL(sql);
                // Without a config row the caller gets a new, unfilled model rather than null.
                if (row == null)
                    return model;
                sql = string.Format(" SELECT ID,FlowNoConfigID,PrefixCode,PrefixType,PrefixLen,PrefixVal,IsEnabled FROM PosFlowNoPrefix WHERE FlowNoConfigID={0} ORDER BY PrefixCode ", row["id"].ToString());
                DataTable data = sqlDBHelper.ExecuteDataTable(sql);
                // A config row with no prefix rows also returns the unfilled model, since its own
                // fields are copied only after this check.
                if (data == null || data.Rows.Count <= 0)
                    return model;
                StringHelper.ConvertFields<PosFlowNoConfigModel>(row, model);
                // Each prefix row, already sorted by PrefixCode, becomes one PosFlowNoPrefix
                // appended in that order.
                foreach (DataRow row2 in data.Rows)
                {
                    PosFlowNoPrefix preFixModel = new PosFlowNoPrefix();
                    StringHelper.ConvertFields<PosFlowNoPrefix>(row2, preFixModel);
                    model.PosFlowNoPrefixList.Add(preFixModel);
                }
                return model;
            }
        }
    }
}
