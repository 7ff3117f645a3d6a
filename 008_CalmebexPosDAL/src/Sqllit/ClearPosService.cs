/*
 * Reads and updates shift-handover records in the point-of-sale SQLite database and totals the
 * sales and cash movements for a shift. Each method opens its own DBHelper on
 * Settings.DbConnectionString, binds parameters and runs one statement, so no connection or state
 * is shared between calls. For an employee, the PosClearBill row with the highest ID is the
 * current shift, and four methods read that row: GetClearPosData(int), IsClearOver, GetClearID and
 * GetClearStartTime. The summing methods take an employee and a start time, such as the one
 * GetClearStartTime returns, and add up bills or cash entries from that moment on.
 * SavePosClearInfo writes the totals back into a PosClearBill row chosen by ID and marks it
 * cleared.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 日结数据服务类
    /// </summary>
    internal class ClearPosService : IClearPosService
    {
        /// <summary>
        /// 是否当天提过现金
        /// </summary>
        /// <returns></returns>
        public bool IsFinishOutMoney()
        {
            // The using block disposes the helper when the method returns, so each check opens a
            // fresh connection.
            using (var dh = new DBHelper(Settings.DbConnectionString))
            {
                // Returns true only when a cash-flow row dated today (local time) has CashTotal=0.
                string sql = @" SELECT 1 FROM PosCashFlow WHERE CashTotal=0 AND date(FlowDate)=date('now','localtime') ORDER BY FlowDate DESC LIMIT 1";
                DataTable dt = dh.ExecuteDataTable(sql);
                // A null table, an empty table or a first cell other than "1" all give false.
                return (dt == null || dt.Rows.Count == 0 || dt.Rows[0][0].ToString() != "1") ? false : true;
            }
        }

        /// <summary>
        /// 获取日结数据
        /// </summary>
        /// <param name="EID"></param>
        /// <returns></returns>
        public ClearPosEntity GetClearPosData(int EID)
        {
            using (DBHelper dh = new DBHelper(Settings.DbConnectionString))
            {
                // The latest shift is chosen by highest ID, as in IsClearOver, when the cashier
                // has several shift records.
                string sql = "SELECT a.eid,a.shift,a.starttime,a.endtime,a.inmoney,a.totalmoney,a.preferencemoney,a.totalinmoney,a.creditmoney,a.outmoney,a.differencemoney,a.isclear,b.FullName,b.usercode FROM PosClearBill a LEFT JOIN PosloginUser b ON a.EID=b.EID WHERE a.EID=@EID ORDER BY a.ID DESC LIMIT 1";
                // Parameters are added to the helper before the SQL text is passed to
                // ExecuteDataTable.
                dh.AddParameter("@EID", EID);
                DataTable dt = dh.ExecuteDataTable(sql);
                // An employee with no shift record gets null, not an empty entity, so callers must
                // check for null.
                if (dt == null || dt.Rows.Count == 0) return null;
                DataRow dr = dt.Rows[0];
                ClearPosEntity data = new ClearPosEntity();
                // Convert.ToInt32 and Convert.ToDecimal throw InvalidCastException on a DBNull
                // column, so any amount column that is NULL fails the whole read. The LEFT JOIN
                // can leave usercode and FullName as DBNull, and ToString turns those into empty
                // strings.
                data.EID = Convert.ToInt32(dr["eid"]);
                data.Usercode = dr["usercode"].ToString();
                // The lower-case name still finds the FullName column, because DataRow column
                // lookup ignores case when there is no exact match.
                data.Employee = dr["fullname"].ToString();
                data.Shift = dr["shift"].ToString();
                data.StartTime = dr["starttime"].ToString();
                data.EndTime = dr["endtime"].ToString();
                data.InMoney = Convert.ToDecimal(dr["inmoney"]);
                data.TotalMoney = Convert.ToDecimal(dr["totalmoney"]);
                data.PreferenceMoney = Convert.ToDecimal(dr["preferencemoney"]);
                data.TotalInMoney = Convert.ToDecimal(dr["totalinmoney"]);
                data.CreditMoney = Convert.ToDecimal(dr["creditmoney"]);
                data.OutMoney = Convert.ToDecimal(dr["outmoney"]);
                data.DifferenceMoney = Convert.ToDecimal(dr["differencemoney"]);
                data.IsClear = Convert.ToInt16(dr["isclear"]);
                return data;
            }
        }

        /// <summary>
        /// 获取日结数据
        /// </summary>
        /// <param name="queryParameter">查询条件字典</param>
        /// <returns></returns>
        public List<ClearPosEntity> GetClearPosData(Dictionary<string, string> queryParameter)
        {

            using (DBHelper dh = new DBHelper(Settings.DbConnectionString))
            {
                List<ClearPosEntity> list = new List<ClearPosEntity>();
                // The indexer throws KeyNotFoundException if any of the four keys is absent, so
                // callers must supply all four, even with empty values.
                string usercode = queryParameter["UserCode"];
                string employee = queryParameter["Employee"];
                string starttime = queryParameter["StartTime"];
                string endtime = queryParameter["EndTime"];

                // User code and employee name are optional filters. Each is bound only when the
                // matching condition is appended at 93 or 94, so the parameters and the SQL text
                // stay in step.
                if (!string.IsNullOrEmpty(usercode)) dh.AddParameter("@UserCode", usercode);
                if (!string.IsNullOrEmpty(employee)) dh.AddParameter("@Employee", employee);

                // Both dates are always bound. SQLite's date() turns an unparsable value into
                // NULL, and then no row matches the range.
                dh.AddParameter("@StartTime", starttime);
                dh.AddParameter("@EndTime", endtime);
                StringBuilder sb = new StringBuilder();
                sb.Append(@"SELECT a.eid,a.shift,a.starttime,a.endtime,a.inmoney,a.totalmoney,a.preferencemoney,a.totalinmoney,a.creditmoney,a.outmoney,a.differencemoney,a.isclear,b.FullName,b.usercode,
                            a.changeMoney,a.premoney,a.wxpaymoney,a.cashmoney,a.alipaymoney,a.dealbtypemoney,a.bankmoney,a.vipcardmoney,a.saveinczmoney FROM PosClearBill a LEFT JOIN PosloginUser b ON a.EID=b.EID WHERE ");
                // Every optional condition ends in AND, so the fixed clause at 96 always closes
                // the WHERE. With both filters empty, the text becomes "WHERE
                // date(a.StartTime)>=date(@StartTime) AND ...".
                if (!string.IsNullOrEmpty(usercode)) sb.Append(" b.UserCode=@UserCode AND ");
                if (!string.IsNullOrEmpty(employee)) sb.Append(" b.FullName=@Employee AND ");

                // Only cleared shifts are returned, and only those whose whole span lies within
                // the range, compared by calendar day. A shift that starts on the day before
                // StartTime is left out even if it ends inside the range.
                sb.Append(" date(a.StartTime)>=date(@StartTime) AND date(a.EndTime) <=date(@EndTime) AND IsClear=1");
                DataTable dt = dh.ExecuteDataTable(sb.ToString());

                // No match gives null rather than an empty list, so callers must handle both null
                // and rows.
                if (dt == null || dt.Rows.Count == 0) return null;
                foreach (DataRow dr in dt.Rows)
                {
                    ClearPosEntity data = new ClearPosEntity();
                    data.EID = Convert.ToInt32(dr["eid"]);
                    data.Usercode = dr["usercode"].ToString();
                    data.Employee = dr["fullname"].ToString();
                    data.Shift = dr["shift"].ToString();
                    data.StartTime = dr["starttime"].ToString();
                    data.EndTime = dr["endtime"].ToString();
                    data.InMoney = Convert.ToDecimal(dr["inmoney"]);
                    data.TotalMoney = Convert.ToDecimal(dr["totalmoney"]);
                    data.PreferenceMoney = Convert.ToDecimal(dr["preferencemoney"]);
                    data.TotalInMoney = Convert.ToDecimal(dr["totalinmoney"]);
                    data.CreditMoney = Convert.ToDecimal(dr["creditmoney"]);
                    data.OutMoney = Convert.ToDecimal(dr["outmoney"]);
                    data.DifferenceMoney = Convert.ToDecimal(dr["differencemoney"]);
                    data.IsClear = Convert.ToInt16(dr["isclear"]);
                    // The payment-breakdown columns are read only in this overload. As above, a
                    // NULL in any of them throws.
                    data.PreMoney = Convert.ToDecimal(dr["premoney"]);
                    data.ChangeMoney = Convert.ToDecimal(dr["changemoney"]);
                    data.DealBTypeMoney = Convert.ToDecimal(dr["dealbtypemoney"]);
                    data.WxpayMoney = Convert.ToDecimal(dr["wxpaymoney"]);
                    data.AlipayMoney = Convert.ToDecimal(dr["alipaymoney"]);
                    data.CashMoney = Convert.ToDecimal(dr["cashmoney"]);
                    data.BankMoney = Convert.ToDecimal(dr["bankmoney"]);                              
                    data.VipCardMoney = Convert.ToDecimal(dr["vipcardmoney"]);
                    data.saveinczmoney = Convert.ToDecimal(dr["saveinczmoney"]);

                    list.Add(data);
                }
                return list;
            }
        }

        /// <summary>
        /// 交班是否已经完成
        /// </summary>
        /// <param name="EID"></param>
        /// <returns></returns>
        public bool IsClearOver(int EID)
        {
            using (DBHelper dh = new DBHelper(Settings.DbConnectionString))
            {
                string sql = "SELECT IsClear FROM PosClearBill WHERE EID=@EID ORDER BY ID DESC LIMIT 1";
                dh.AddParameter("@EID", EID);
                DataRow dr = dh.ExecuteFirstRowSQL(sql);
                // An employee with no shift record counts as finished, the same as a latest row
                // with IsClear 1.
                if (dr == null) return true;
                // The comparison is on text, so IsClear stored as the integer 1 or as the string
                // '1' both count as cleared.
                return dr["isclear"].ToString() == "1";
            }
        }

        /// <summary>
        /// 获得交接班ID
        /// </summary>
        /// <param name="EID"></param>
        /// <returns></returns>
        public string GetClearID(int EID)
        {
            using (DBHelper dh = new DBHelper(Settings.DbConnectionString))
            {
                string sql = "SELECT id FROM PosClearBill WHERE EID=@EID ORDER BY ID DESC LIMIT 1";
                dh.AddParameter("@EID", EID);
                DataRow dr = dh.ExecuteFirstRowSQL(sql);
                // With no shift record, the result is an empty string rather than null.
                if (dr == null) return string.Empty;
                return dr["id"].ToString();
            }
        }

        /// <summary>
        /// 获得开始交班的时间
        /// </summary>
        /// <param name="EID"></param>
        /// <returns></returns>
        public string GetClearStartTime(int EID)
        {
            using (DBHelper dh = new DBHelper(Settings.DbConnectionString))
            {
                string sql = "SELECT StartTime FROM PosClearBill WHERE EID=@EID ORDER BY ID DESC LIMIT 1";
                dh.AddParameter("@EID", EID);
                DataRow dr = dh.ExecuteFirstRowSQL(sql);
                if (dr == null) return string.Empty;
                // The start time is returned as the stored text. The summing methods then parse it
                // with SQLite's datetime().
                return dr["starttime"].ToString();
            }
        }

        /// <summary>
        /// 获取交接班的总计金额和优惠总数
        /// </summary>
        /// <param name="EID">员工ID</param>
        /// <param name="starttime">开始时间</param>
        /// <returns></returns>
        public DataRow GetTotalMoney(int EID, string starttime)
        {
            using (DBHelper dh = new DBHelper(Settings.DbConnectionString))
            {
                // The CAST to REAL makes amounts stored as text sum as numbers. Bills dated
                // exactly at the start time are included and draft bills are excluded. Grouping by
                // the single EID yields one row or none.
                string sql = "SELECT SUM(CAST(Totalmoney AS REAL)) AS Totalmoney,SUM(CAST(ChangeMoney AS REAL)) AS ChangeMoney,SUM(CAST(preferencemoney AS Real)) AS preferencemoney,SUM(CAST(Totalinmoney AS REAL)) AS totalinmoney,SUM(CAST(premoney AS REAL)) AS premoney,sum(CAST(saveinczmoney as real)) as saveinczmoney  FROM PosSaleBillIndex WHERE datetime(billtime)>= datetime(@starttime) AND EID=@EID AND draft=0 GROUP BY EID";
                dh.AddParameter("@EID", EID);
                dh.AddParameter("@starttime", starttime);
                DataRow dr = dh.ExecuteFirstRowSQL(sql);
                // With no bills since the start time, no group exists and null is returned rather
                // than a row of zeros, unlike GetInMoney and GetOutMoney, which return 0.
                return dr;
            }
        }


        public List<BillAccout> GetAccountMoney(int eid, string startTime)
        {
            using (DBHelper dh = new DBHelper(Settings.DbConnectionString))
            {
                // The inner query relabels a payment as '银行卡' (bank card) when its account item
                // has IsBank=1, unless the style is '支付宝' (Alipay) or '微信' (WeChat). A payment
                // with no matching Ac_Items row keeps its own style through ifnull. For example,
                // 30 paid through an IsBank item styled "X" and 20 through '微信' on an IsBank item
                // give rows ('银行卡', 30) and ('微信', 20).
                string sql = @"SELECT B.Paystyle as PaySTyle,SUM(B.ATotal) AS ATotal FROM PosSaleBillIndex A INNER JOIN (
	                                SELECT CASE WHEN ifnull(B.IsBank,0)=1 AND IfNull(A.PayStyle,'')<>'支付宝' AND IfNull(A.PayStyle,'')<>'微信' THEN '银行卡' ELSE A.PaySTyle END AS PaySTyle,ATotal,BillNumberID FROM PosMulAccount A LEFT JOIN Ac_Items B ON A.ATypeID=B.nId 
                               ) B ON A.PosBillNumberID=B.BillNumberID  WHERE datetime(A.billtime)>= datetime(@starttime) AND A.EID=@EID AND draft=0  
                               GROUP BY A.EID,B.PaySTyle";
                dh.AddParameter("@EID", eid);
                dh.AddParameter("@starttime", startTime);
                // The result set holds one row per payment style, with PaySTyle and ATotal
                // columns, for the mapping into BillAccout.
                return ModelHelper.CreateModelCollection<BillAccout>(dh.ExecuteSQL(sql));
            }
        }

        /// <summary>
        /// 获取交接班进账
        /// </summary>
        /// <param name="EID">员工ID</param>
        /// <param name="starttime">开始时间</param>
        /// <returns></returns>
        public decimal GetInMoney(int EID, string starttime)
        {
            using (DBHelper dh = new DBHelper(Settings.DbConnectionString))
            {
                // TYPE=0 selects incoming cash entries; GetOutMoney differs only in using TYPE=1.
                // No entries since the start time means no group, so the method returns 0.
                string sql = "SELECT SUM(CAST(total AS REAL)) AS total FROM PosCashDetail WHERE datetime(DateTime)>= datetime(@starttime) and TYPE=0 and EID=@EID GROUP BY EID;";
                dh.AddParameter("@EID", EID);
                dh.AddParameter("@starttime", starttime);
                DataRow dr = dh.ExecuteFirstRowSQL(sql);
                if (dr == null) return 0;
                return Convert.ToDecimal(dr["total"]);
            }
        }

        /// <summary>
        /// 获取交接班出账
        /// </summary>
        /// <param name="EID">员工ID</param>
        /// <param name="starttime">开始时间</param>
        /// <returns></returns>
        public decimal GetOutMoney(int EID, string starttime)
        {
            using (DBHelper dh = new DBHelper(Settings.DbConnectionString))
            {
                // Same query shape as GetInMoney, with TYPE=1 selecting outgoing entries; an empty
                // period gives 0.
                string sql = "SELECT SUM(CAST(total AS REAL)) AS total FROM PosCashDetail WHERE datetime(DateTime)>= datetime(@starttime) and TYPE=1 and EID=@EID GROUP BY EID;";
                dh.AddParameter("@EID", EID);
                dh.AddParameter("@starttime", starttime);
                DataRow dr = dh.ExecuteFirstRowSQL(sql);
                if (dr == null) return 0;
                return Convert.ToDecimal(dr["total"]);
            }
        }

        /// <summary>
        /// 保存交接班明细
        /// </summary>
        /// <param name="data">日结实体</param>
        /// <param name="id">交接班ID</param>
        /// <returns></returns>
        public bool SavePosClearInfo(ClearPosEntity data, string id)
        {
            using (DBHelper dh = new DBHelper(Settings.DbConnectionString))
            {
                // This is the one statement in the class that sets IsClear=1. EID, Shift,
                // StartTime and CreditMoney are not written here and keep their stored values.
                string sql = @" UPDATE PosClearBill 
                                SET    EndTime=@EndTime,
                                       InMoney=@InMoney,
                                       TotalMoney=@TotalMoney,
                                       PreferenceMoney=@PreferenceMoney,
                                       TotalInMoney=@TotalInMoney,
                                       OutMoney=@OutMoney,
                                       DifferenceMoney=@DifferenceMoney,
                                       IsClear=1,
                                       PreMoney=@PreMoney,
                                       ChangeMoney=@ChangeMoney,
                                       DealBTypeMoney=@DealBTypeMoney,
                                       VipCardMoney=@VipCardMoney,
                                       BankMoney=@BankMoney,
                                       CashMoney=@CashMoney,
                                       AlipayMoney=@AlipayMoney,
                                       WxPayMoney=@WxPayMoney,
saveinczmoney = @saveinczmoney
                                WHERE ID=@ID
                            ";
                dh.AddParameter("@EndTime", data.EndTime);
                // Amounts are bound as decimal.ToString() text, so they carry the current
                // culture's decimal separator.
                dh.AddParameter("@InMoney", data.InMoney.ToString());
                dh.AddParameter("@TotalMoney", data.TotalMoney.ToString());
                dh.AddParameter("@PreferenceMoney", data.PreferenceMoney.ToString());
                dh.AddParameter("@TotalInMoney", data.TotalInMoney.ToString());
                dh.AddParameter("@OutMoney", data.OutMoney.ToString());
                dh.AddParameter("@DifferenceMoney", data.DifferenceMoney.ToString());
                // The ID is bound as a string. It is compared against the row ID, for example a
                // value returned by GetClearID.
                dh.AddParameter("@ID", id);
                dh.AddParameter("@PreMoney", data.PreMoney.ToString());
                dh.AddParameter("@ChangeMoney", data.ChangeMoney.ToString());
                dh.AddParameter("@DealBTypeMoney", data.DealBTypeMoney.ToString());
                dh.AddParameter("@VipCardMoney", data.VipCardMoney.ToString());
                dh.AddParameter("@BankMoney", data.BankMoney.ToString());
                dh.AddParameter("@CashMoney", data.CashMoney.ToString());
                dh.AddParameter("@AlipayMoney", data.AlipayMoney.ToString());
                dh.AddParameter("@WxPayMoney", data.WxpayMoney.ToString());
                dh.AddParameter("@saveinczmoney", data.saveinczmoney.ToString());
                int result = dh.ExecuteNonQuerySQL(sql);
                // The result is true only if some row had the given ID. An unknown ID returns
                // false without raising an error.
                return result > 0;
            }
        }
    }
}
