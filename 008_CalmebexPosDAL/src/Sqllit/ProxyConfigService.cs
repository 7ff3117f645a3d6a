/*
 * Stores and reads the single network proxy setting in the ProxyConfig table of the master
 * database.
 */
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 网络代理设置（masterForm.ProxyConfig，单行）
    /// </summary>
    internal class ProxyConfigService : IProxyConfigService
    {
        public void Save(ProxyModel config)
        {
            using (DBHelper helper = new DBHelper(Settings.MasterConnectionString))
            {
                helper.BeginTransaction();
                try
                {
                    // Clearing the table before inserting keeps it to one row. Both steps share
                    // the transaction, so a failure rolls back to the previous setting and the
                    // exception is rethrown.
                    helper.ExecuteNonQuerySQL("DELETE FROM ProxyConfig");
                    helper.AddParameter("@Address", config.Address);
                    helper.AddParameter("@Port", config.Port);
                    helper.AddParameter("@UserName", config.UserName);
                    helper.AddParameter("@PassWord", config.PassWord);
                    helper.AddParameter("@Domain", config.Domain);
                    helper.ExecuteNonQuerySQL("INSERT INTO ProxyConfig(Address,Port,UserName,PassWord,Domain) VALUES(@Address,@Port,@UserName,@PassWord,@Domain)");
                    helper.CommitTransaction();
                }
                catch
                {
                    helper.RollbackTransaction();
                    throw;
                }
            }
        }

        /// <summary>
        /// 代理设置；没有设置时为 null
        /// </summary>
        public ProxyModel GetProxyConfig()
        {
            using (DBHelper helper = new DBHelper(Settings.MasterConnectionString))
            {
                // LIMIT 1 reads the one row that Save leaves, and CreateModel maps its five
                // columns onto ProxyModel.
                return ModelHelper.CreateModel<ProxyModel>(helper.ExecuteFirstRowSQL("SELECT Address,Port,UserName,PassWord,Domain FROM ProxyConfig LIMIT 1"));
            }
        }
    }
}
