/*
 * Builds one update script by reflecting over this assembly's exported types. It asks each
 * concrete implementer of IUpdateTable (POS database) or IUpdateMasterTable (master database) to
 * append statements to one shared builder. Every implementer gets the same open DBHelper, which
 * the implementers in this document use only for reads. The script is returned as text and is not
 * run here.
 */
using System;
using System.Text;
using System.Reflection;
using Calmebex.AppUtils;
using Calmebex.DBUtility;

namespace SQLGenerator
{
    /// <summary>
    /// 生成本版本的更新SQL，定义两个常量PosVersion和PosVersionSuffix，分别代表生成SQL文件对应的POS版本
    /// </summary>
    public class UpdateSqlGenerator
    {
        /// <summary>
        /// GenerateSql compares these with exact string equality, so "1.0" and "1.00" count as
        /// different versions.
        /// </summary>
        public const string PosVersion = "1.0";//这个常量定义的是本次生成SQL文件对应的POS版本，请一定要修改成本次所要生成文件的版本，否则以后的生成会出错
        public const string PosVersionSuffix = "0.8";//这个常量定义的是本次生成SQL文件对应的POS版本再细分的版本，请一定要修改成本次所要生成文件的版本，否则以后的生成会出错。如果无细分的版本，填0.0即可。

        public StringBuilder GeneratePosSql()
        {

            StringBuilder updateSqlBuilder = new StringBuilder();
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // Statements come out in the order GetExportedTypes returns the types; this code
                // applies no sort.
                Type[] types = typeof(UpdateSqlGenerator).Assembly.GetExportedTypes();
                for (int i = 0; i < types.Length; i++)
                {
                    TypeDelegator td = new TypeDelegator(types[i]);
                    // GetInterface matches the interface by its full name, ignoring case. Abstract
                    // types and interfaces are skipped because Activator.CreateInstance cannot
                    // create them.
                    bool isImplementInterface = td.GetInterface(typeof(IUpdateTable).FullName, true) != null && !(types[i]).IsAbstract;
                    if (isImplementInterface && !types[i].IsInterface)
                    {
                        //1.获得更新者
                        IUpdateTable create = Activator.CreateInstance(types[i]) as IUpdateTable;
                        //2.生成更新脚本
                        create.GetUpdateSql(updateSqlBuilder, db);
                    }
                }
            }

            return updateSqlBuilder;
        }

        //测试语法
        private bool TestUpdateSql(string updateSql)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.BeginTransaction();
                try
                {
                    db.Command.CommandText = updateSql;
                    db.Command.ExecuteNonQuery();
                    db.CommitTransaction();
                    return true;
                }
                catch
                {
                    db.RollbackTransaction();
                    return false;
                }
            }
        }

        public StringBuilder GenerateMasterPosSql()
        {
            StringBuilder updateSqlBuilder = new StringBuilder();
            // Runs the same scan as GeneratePosSql, but over the master connection and for
            // IUpdateMasterTable implementers.
            using (DBHelper db = new DBHelper(Settings.MasterConnectionString))
            {
                Type[] types = typeof(UpdateSqlGenerator).Assembly.GetExportedTypes();
                for (int i = 0; i < types.Length; i++)
                {
                    TypeDelegator td = new TypeDelegator(types[i]);
                    bool isImplementInterface = td.GetInterface(typeof(IUpdateMasterTable).FullName, true) != null && !(types[i]).IsAbstract;
                    if (isImplementInterface && !types[i].IsInterface)
                    {
                        //1.获得更新者
                        IUpdateMasterTable create = Activator.CreateInstance(types[i]) as IUpdateMasterTable;
                        //2.生成更新脚本
                        create.GetUpdateSql(updateSqlBuilder, db);
                    }
                }
            }

            return updateSqlBuilder;
        }

    }
}
