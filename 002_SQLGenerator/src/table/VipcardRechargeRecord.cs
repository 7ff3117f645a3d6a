/*
 * Appends a CREATE TABLE for VipCardRechargeRecord when sqlite_master reports no table of that
 * name. A record holds a payment style, three money amounts, the card number, the operator id and
 * the recharge time.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.DBUtility;
using System.Data;

namespace SQLGenerator.table
{
    public class VipcardRechargeRecord : IUpdateTable
    {
        #region IUpdateTable 成员

        public void GetUpdateSql(StringBuilder stringBuilder, DBHelper db)
        {
            string sqlSqlite = " select count(1) as tableexists from sqlite_master where type='table' and name='VipCardRechargeRecord'  ";
            DataTable dt = db.ExecuteSQL(sqlSqlite);
            // The count row always exists; 0 means the table still has to be created.
            if (Convert.ToInt32(dt.Rows[0]["tableexists"]) == 0)
            {
                stringBuilder.Append(" CREATE TABLE VipCardRechargeRecord  ");
                stringBuilder.Append(" ( ");
                stringBuilder.Append(" PayStyle int, ");//支付方式
                
                // 充值金额、实付金额、赠送金额都包含原会员卡的余额


                stringBuilder.Append(" ChargeMoney NUMERIC(24,10), ");//充值金额
                // SQLite does not enforce the 24,10 in NUMERIC(24,10) as a precision; it only sets
                // NUMERIC affinity.
                stringBuilder.Append(" CheckOutMoney NUMERIC(24,10), ");//实付金额
                stringBuilder.Append(" PreMoney NUMERIC(24,10), ");//赠送金额
                
                
                stringBuilder.Append(" VipCardCode varchar(50), ");//会员卡号
                stringBuilder.Append(" eid int, ");//操作员编号
                stringBuilder.Append(" ChargeTime datetime ");//充值时间
                stringBuilder.Append(" ); ");
            }


        }

        #endregion
    }
}
