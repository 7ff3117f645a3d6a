/*
 * Keeps ledger records and the front-desk password, and clears old data. Ledger, password and
 * last-clear lookups use Settings.MasterConnectionString, while the cleanup runs on
 * Settings.DbConnectionString. The ledger readers build their SELECT from the sql template and
 * from the column list that ColumnJoin derives once from PosZTInfoModel, then copy the rows into
 * models. DataClear deletes old finished bills, payments, cash details, closed shift records and
 * cash flow in one transaction. Only after a commit does it record the time through
 * WriteLastClearTime, which GetLastClearTime reads back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 账套绑定、总台密码、历史数据清理（masterForm）
    /// </summary>
    internal class PosZTInfo_SqlLite : IPosZTInfo
    {
        /// <summary>
        /// {0} is filled with ColumnJoin.ColumnName, and GetCurrentLedger appends its WHERE and
        /// ORDER BY after formatting.
        /// </summary>
        private string sql = "SELECT {0} FROM posZtInfo";

        private SqlStringJoin join;

        /// <summary>
        /// 当前使用的账套；没有时返回空实体
        /// </summary>
        public PosZTInfoModel GetCurrentLedger()
        {
            PosZTInfoModel model = new PosZTInfoModel();
            using (DBHelper helper = new DBHelper(Settings.MasterConnectionString))
            {
                // Picks the most recently created ledger flagged IsUseing=1; when there is none,
                // the model keeps its default values.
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

        /// <summary>
        /// 修改总台密码（保存 MD5）
        /// </summary>
        public void ModflyPassword(Operator _operator)
        {
            using (DBHelper helper = new DBHelper(Settings.MasterConnectionString))
            {
                helper.AddParameter("@PassWord", AppUtil.GetMd5(_operator.Password));
                helper.AddParameter("@FullName", _operator.FullName);
                // Rows are matched by FullName, so every PosMaster row with that name gets the new
                // hash; no match updates nothing and raises no error.
                helper.ExecuteNonQuerySQL("UPDATE PosMaster SET PassWord=@PassWord WHERE FullName=@FullName");
            }
        }

        /// <summary>
        /// 校验总台原密码；还没有设置过密码时原密码须为空
        /// </summary>
        public bool ValidatePassword(Operator _operator)
        {
            using (DBHelper helper = new DBHelper(Settings.MasterConnectionString))
            {
                helper.AddParameter("@FullName", _operator.FullName);
                DataRow dr = helper.ExecuteFirstRowSQL("SELECT ifnull(PassWord,'') AS PassWord FROM PosMaster WHERE FullName=@FullName LIMIT 1");
                if (dr == null) return false;
                string stored = dr["PassWord"].ToString();
                // An empty or null stored value means no password has been set yet, so only an
                // empty old password passes.
                if (stored == string.Empty) return string.IsNullOrEmpty(_operator.OldPassword);
                // Otherwise the MD5 of the old password, with null treated as empty, is compared
                // with the stored value, ignoring case.
                return string.Equals(stored, AppUtil.GetMd5(_operator.OldPassword ?? string.Empty), StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// 清理 BeforeDays 天以前的已完成小票、出入款、已交班记录和现金流水，并记下清理时间
        /// </summary>
        public bool DataClear(int BeforeDays)
        {
            // The cutoff is today's date minus BeforeDays, and each statement removes only rows
            // dated strictly before it. For example, BeforeDays=7 removes bills dated eight or
            // more days ago and keeps those dated exactly seven days back.
            string before = DateTime.Now.Date.AddDays(-BeforeDays).ToString("yyyy-MM-dd");
            // Order matters: PosSaleBill and PosMulAccount find their rows through
            // PosSaleBillIndex, so they must run before the index rows are deleted. The last
            // statement keeps every cash-flow row whose FlowDate equals that of the newest row,
            // even when it is older than the cutoff.
            string[] sqls =
            {
                "DELETE FROM PosSaleBill WHERE billnumberid IN (SELECT PosBillNumberID FROM PosSaleBillIndex WHERE Draft=0 AND date(billtime)<date(@before))",
                "DELETE FROM PosMulAccount WHERE billnumberid IN (SELECT PosBillNumberID FROM PosSaleBillIndex WHERE Draft=0 AND date(billtime)<date(@before))",
                "DELETE FROM PosSaleBillIndex WHERE Draft=0 AND date(billtime)<date(@before)",
                "DELETE FROM PosCashDetail WHERE date(DateTime)<date(@before)",
                "DELETE FROM PosClearBill WHERE IsClear=1 AND date(EndTime)<date(@before)",
                "DELETE FROM PosCashFlow WHERE date(FlowDate)<date(@before) AND FlowDate<>(SELECT FlowDate FROM PosCashFlow ORDER BY date(FlowDate) DESC LIMIT 1)"
            };
            using (DBHelper helper = new DBHelper(Settings.DbConnectionString))
            {
                helper.BeginTransaction();
                try
                {
                    foreach (string item in sqls)
                    {
                        helper.AddParameter("@before", before);
                        helper.ExecuteNonQuerySQL(item);
                    }
                    helper.CommitTransaction();
                }
                catch
                {
                    // Any failure undoes all the deletes, returns false and leaves the last-clear
                    // time unchanged.
                    helper.RollbackTransaction();
                    return false;
                }
            }
            WriteLastClearTime();
            return true;
        }

        public SqlStringJoin ColumnJoin
        {
            get
            {
                // The column list is built once per instance on first use and then reused for
                // every query.
                if (join == null)
                {
                    join = new SqlStringJoin();
                    join.SetModelToColumns<PosZTInfoModel>(',');
                }
                return join;
            }
        }

        /// <summary>
        /// 上次清理历史数据的时间（PosVersionData 'LastClearTime'），没有时为空串
        /// </summary>
        public string GetLastClearTime()
        {
            using (DBHelper helper = new DBHelper(Settings.MasterConnectionString))
            {
                DataRow dr = helper.ExecuteFirstRowSQL("SELECT SubValue FROM PosVersionData WHERE SubName='LastClearTime' LIMIT 1");
                return dr == null ? string.Empty : dr["SubValue"].ToString();
            }
        }

        public void WriteLastClearTime()
        {
            // Stores local time as yyyy-MM-dd HH:mm:ss under the LastClearTime key through
            // PosLiveUpdateService.
            PosLiveUpdateService.SetVersionData("LastClearTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        }
    }
}
