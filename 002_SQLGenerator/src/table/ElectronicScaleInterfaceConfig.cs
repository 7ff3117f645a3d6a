/*
 * Appends the CREATE TABLE for ElectronicScaleInterfaceConfig when sqlite_master shows no such
 * table. When the table exists, the builder is left unchanged. The check tests only for the table,
 * not for its columns.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;
using System.Data;

namespace SQLGenerator.table
{
    //新增电子称系统－接口Table
    public class ElectronicScaleInterfaceConfig : IUpdateTable
    {
        #region IUpdateTable 成员

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            //SQLite数据库（**pos.db3）
            string sqlSqlite = " select count(1) as tableexists from sqlite_master where type='table' and name='ElectronicScaleInterfaceConfig'  ";
            DataTable dt = db.ExecuteSQL(sqlSqlite);
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(" CREATE TABLE ElectronicScaleInterfaceConfig  ");
                stringBuilder.Append(" ( ");
                // Written as INTEGER PRIMARY KEY, id aliases SQLite's rowid and is filled
                // automatically. AUTOINCREMENT also keeps ids of deleted rows from being reused.
                stringBuilder.Append(" id INTEGER PRIMARY KEY AUTOINCREMENT, ");

                stringBuilder.Append(" interfacecode varchar(25), "); //接口配置编码 由本地生成
                stringBuilder.Append(" interfacename  varchar(50), "); //接口配置名称   客户端填写
                // These ids point at rows of other tables, but no foreign key is declared, so
                // SQLite does not check them.
                stringBuilder.Append(" ElectronicScaleTypeID int, ");  //秤接口类型，ElectronicScaleType中的ID
                stringBuilder.Append(" EntryCodeFormatID int, ");  //PLU格式ID，EntryCodeFormat中的ID
                stringBuilder.Append(" SendPrice  varchar(25), "); // [保留] 下发价格类型 2钱 1重量 -1为没有 
                stringBuilder.Append(" QtyDigitLenth  int, ");  //数量或重量长度
                stringBuilder.Append(" MoneyDigitLenth  int, ");  //金额长度
                stringBuilder.Append(" SendCode  int, ");  //位数：4或7位
                stringBuilder.Append(" SendName  int, ");  //下发名称 0，代表不发，1线路1，2线路2
                stringBuilder.Append(" Comment   varchar(256), "); //说明 
                stringBuilder.Append(" createdate   datetime, "); //建档时间
                stringBuilder.Append(" updateTime   datetime, "); //最后更新
                stringBuilder.Append(" ETypeID      varchar(50), "); //最后建档人编码
                // The last column has no trailing comma, so a new column must go before it or add
                // one.
                stringBuilder.Append(" UpdateE      varchar(50) "); //最后更新人编码

                stringBuilder.Append(" ); ");
            }
        }

        #endregion
    }
}
