/*
 * Brings the PosConfigInfo settings table up to date by appending one ALTER TABLE ADD for each
 * expected column the table lacks. A single LIMIT 0 query reads the column list once, and every
 * later check tests that same snapshot. Nothing is run against the database here, so the result
 * depends only on the schema at the time of the call. The checks are independent: a table missing
 * three columns yields three statements, in the order written below, and a fully current table
 * yields none.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;
using System.Data;

namespace SQLGenerator.table
{
    /// <summary>
    /// PosConfigInfo版本的更新管理表
    /// </summary>
    public class PosConfigInfo : IUpdateTable
    {

        #region IUpdateTable 成员

        /// <summary>
        /// 需要更新的庞大数量的Sql执行语句
        /// </summary>
        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {

            string sqlSqlite = " SELECT * FROM PosConfigInfo LIMIT 0";
            // LIMIT 0 fetches no rows, so only the column names come back. The table must exist
            // for this query.
            DataTable dt = db.ExecuteSQL(sqlSqlite);
            bool existis = dt.Columns.Contains("bfullname");
            if (!existis)
            {
                stringBuilder.Append(" alter table PosConfigInfo add  bfullname varchar(200) default(''); ");
            }

            existis = dt.Columns.Contains("PassType"); //是否传输类型字段
            if (!existis)
            {
                // NULL DEFAULT(0) keeps the column nullable while giving rows that exist when it
                // is added the value 0.
                stringBuilder.Append(" ALTER TABLE PosConfigInfo ADD PassType INT NULL DEFAULT(0); ");
            }

            existis = dt.Columns.Contains("PermitSaleEmployee");
            if (!existis)
            {
                // Each block repeats one pattern: test the snapshot, then append the ALTER only
                // when the name is absent.
                stringBuilder.Append(" ALTER TABLE PosConfigInfo ADD PermitSaleEmployee INT NULL DEFAULT(0); ");
            }

            existis = dt.Columns.Contains("canclezeroway");
            if (!existis)
            {
                stringBuilder.Append(" ALTER TABLE PosConfigInfo ADD canclezeroway INT NULL DEFAULT(0); ");
            }

            existis = dt.Columns.Contains("canclezerotype");
            if (!existis)
            {
                stringBuilder.Append(" ALTER TABLE PosConfigInfo ADD canclezerotype INT NULL DEFAULT(0); ");
            }

            existis = dt.Columns.Contains("lowlowestsaleprice");
            if (!existis)
            {
                stringBuilder.Append(" ALTER TABLE PosConfigInfo ADD lowlowestsaleprice INT NULL DEFAULT(0); ");
            }

            existis = dt.Columns.Contains("lowlastbuyprice");
            if (!existis)
            {
                stringBuilder.Append(" ALTER TABLE PosConfigInfo ADD lowlastbuyprice INT NULL DEFAULT(0); ");
            }

            existis = dt.Columns.Contains("highhighestsaleprice");
            if (!existis)
            {
                stringBuilder.Append(" ALTER TABLE PosConfigInfo ADD highhighestsaleprice INT NULL DEFAULT(0); ");
            }

            existis = dt.Columns.Contains("codesearchway");
            if (!existis)
            {
                stringBuilder.Append(" ALTER TABLE PosConfigInfo ADD codesearchway INT NULL DEFAULT(0); ");
            }

            existis = dt.Columns.Contains("stockqueryrange");
            if (!existis)
            {
                stringBuilder.Append(" ALTER TABLE PosConfigInfo ADD stockqueryrange INT NULL DEFAULT(0); ");
            }

            //会员加字段 2011年12月19日
            existis = dt.Columns.Contains("permitmakevipcard");
            if (!existis)
            {
                stringBuilder.Append(" ALTER TABLE PosConfigInfo ADD permitmakevipcard INT NULL DEFAULT(0); ");
            }

            existis = dt.Columns.Contains("permitvipcardrecharge");
            if (!existis)
            {
                stringBuilder.Append(" ALTER TABLE PosConfigInfo ADD permitvipcardrecharge INT NULL DEFAULT(0); ");
            }

            existis = dt.Columns.Contains("permitshowbatchno");
            if (!existis)
            {
                // These use lowercase alter and add; SQLite keywords ignore case, so the result is
                // the same.
                stringBuilder.Append(" alter table PosConfigInfo add  permitshowbatchno int default(0); ");
            }
            existis = dt.Columns.Contains("permitshowbatchtime");
            if (!existis)
            {
                stringBuilder.Append(" alter table PosConfigInfo add  permitshowbatchtime int default(0); ");
            }
            existis = dt.Columns.Contains("permitsavenonnumber");
            if (!existis)
            {
                // permitsavenonnumber ends a group of three int switches declared without NULL or
                // NOT NULL, which leaves them nullable.
                stringBuilder.Append(" alter table PosConfigInfo add  permitsavenonnumber int default(0); ");
            }

	        existis = dt.Columns.Contains("frequencysecond");
            if (!existis)
            {
                // frequencysecond is the only column here that defaults to 1. SQLite refuses to
                // add a NOT NULL column unless it has a non-null DEFAULT, so these NOT NULL
                // columns all carry one.
                stringBuilder.Append(@"  ALTER TABLE PosConfigInfo ADD frequencysecond INT NOT NULL DEFAULT(1); ");
            }

            existis = dt.Columns.Contains("displayptypepic");
            if (!existis)
            {
                // From here most statements use @ verbatim strings. They contain no backslashes or
                // quotes, so they equal plain literals.
                stringBuilder.Append(@"  ALTER TABLE PosConfigInfo ADD displayptypepic INT NOT NULL DEFAULT(0) ; ");
            }
            //displayadvpic 是否显示商品广告图
            existis = dt.Columns.Contains("displayadvpic");
            if (!existis)
            {
                stringBuilder.Append(@"  ALTER TABLE PosConfigInfo ADD displayadvpic INT NOT NULL DEFAULT(0) ; ");
            }
            //rememberemployee/'是否记住操作员'
            existis = dt.Columns.Contains("rememberemployee");
            if (!existis)
            {
                stringBuilder.Append(@"  ALTER TABLE PosConfigInfo ADD rememberemployee INT NOT NULL DEFAULT(0) ; ");
            }

            //autopromotions/'是否自动促销'
            existis = dt.Columns.Contains("autopromotions");
            if (!existis)
            {
                stringBuilder.Append(@"  ALTER TABLE PosConfigInfo ADD autopromotions INT NOT NULL DEFAULT(0) ;");
            }

            //posnotposting/'POS端是否仅作为上传POS业务数据的平台定义'
            existis = dt.Columns.Contains("posnotposting");
            if (!existis)
            {
                
                stringBuilder.Append(@"  ALTER TABLE PosConfigInfo ADD posnotposting INT NOT NULL DEFAULT(0) ;");
            }

            //enablemultipleaccounts/'是否启用多账套'
            existis = dt.Columns.Contains("enablemultipleaccounts");
            if (!existis)
            {

                stringBuilder.Append(@"  ALTER TABLE PosConfigInfo ADD enablemultipleaccounts INT NOT NULL DEFAULT(0) ;");
            }

            //enablebtype/'是否启用批发'
            existis = dt.Columns.Contains("enablebtype");
            if (!existis)
            {

                stringBuilder.Append(@"  ALTER TABLE PosConfigInfo ADD enablebtype INT NOT NULL DEFAULT(0) ;");
            }

            //支付宝账户
            existis = dt.Columns.Contains("alipayid");
            if (!existis)
            {
                // No default is given, so rows that exist when alipayid and wxpayid are added hold
                // null in them.
                stringBuilder.Append(@" ALTER TABLE PosConfigInfo ADD alipayid INT;");
            }

            //微信账户
            existis = dt.Columns.Contains("wxpayid");
            if (!existis)
            {
                stringBuilder.Append(@" ALTER TABLE PosConfigInfo ADD wxpayid INT;");
            }
           
            existis = dt.Columns.Contains("pycode");
            if (!existis)
            {
                stringBuilder.Append(@" ALTER TABLE PosConfigInfo ADD pycode VARCHAR(200); ");
            }

            existis = dt.Columns.Contains("samegoodsumqty");
            if (!existis)
            {
                // samegoodsumqty follows the NOT NULL DEFAULT(0) form, so every existing row gets
                // 0.
                stringBuilder.Append(@"  ALTER TABLE PosConfigInfo ADD samegoodsumqty INT NOT NULL DEFAULT(0) ; ");
            }

            existis = dt.Columns.Contains("pricebillindexid");
            if(!existis)
            {
                // pricebillindexid is declared numeric(18,0), unlike the INT flags around it;
                // SQLite keeps the declared type only as affinity.
                stringBuilder.Append(@"  ALTER TABLE PosConfigInfo ADD pricebillindexid numeric(18,0) NOT NULL DEFAULT(0) ; ");
            }

            existis = dt.Columns.Contains("enablemonthend");
            if(!existis)
            {
                // enablemonthend and allowtransfergoods are added without a default, so existing
                // rows read null rather than 0.
                stringBuilder.Append(@" ALTER TABLE PosConfigInfo Add enablemonthend INT;");
            }

            existis = dt.Columns.Contains("allowtransfergoods");
            if(!existis)
            {
                // A new column is added by copying another block. The snapshot check keeps a rerun
                // against an updated table from emitting it twice.
                stringBuilder.Append(@" ALTER TABLE PosConfigInfo Add allowtransfergoods INT;");
            }
        }

        #endregion
    }
}
