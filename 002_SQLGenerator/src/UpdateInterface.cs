/*
 * Both interfaces share one contract: inspect the database through db, then append any needed
 * schema statements to stringBuilder.
 */
using System.Text;
using Calmebex.DBUtility;
namespace SQLGenerator
{
    /// <summary>
    /// 更改表的结构的接口类(主数据)
    /// </summary>
    public interface IUpdateMasterTable
    {
        void GetUpdateSql(StringBuilder stringBuilder, DBHelper db);
    }

    /// <summary>
    /// 更改表的结构的接口类
    /// </summary>
    public interface IUpdateTable
    {
        void GetUpdateSql(StringBuilder stringBuilder, DBHelper db);
    }
}
