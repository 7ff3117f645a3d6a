/*
 * Keeps the POS terminal's shared local settings and counters in SQLite: operator passwords, base
 * currency, account items, bill-number seeds, the daily cash-flow carry-over, cash-in checks,
 * database file backup and restore, account-set binding, and card reader, barcode input and scale
 * settings. Every method opens its own DBHelper in a using block, so no connection or state is
 * kept between calls. Most calls use Settings.DbConnectionString, while the account-set binding
 * methods use Settings.MasterConnectionString. Saves with several statements run in one
 * transaction, and the single-row configuration tables are rewritten by deleting all rows before
 * inserting the new one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 公共数据访问：密码、币种、单据流水号种子、现金流水、账套绑定、读卡器配置
    /// </summary>
    public class CommonUtilsService : ICommonUtilsService
    {
        /// <summary>
        /// 本地修改操作员密码（保存 MD5），成功返回空串，否则返回错误信息
        /// </summary>
        public string ModifyPassWord(string UserCode, string NewPWord)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // The new password is stored as its MD5 hash from AppUtil.GetMd5, so the plain
                // text is never written to the table.
                db.AddParameter("@PassWord", AppUtil.GetMd5(NewPWord));
                db.AddParameter("@UserCode", UserCode);
                int count = db.ExecuteNonQuerySQL("UPDATE PosLoginUser SET PassWord=@PassWord WHERE UserCode=@UserCode");
                // An update that matches no UserCode affects zero rows, and that is the only case
                // reported as an error; callers detect success by an empty string.
                return count > 0 ? string.Empty : "操作员不存在！";
            }
        }

        /// <summary>
        /// 本位币（BasisType=1 优先）；没有币种资料时为人民币、汇率 1
        /// </summary>
        public DataRow GetBaseCurrencyInfo()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // Real currencies get sortno 0 and the built-in fallback row gets sortno 1, so the
                // fallback is picked only when Ac_Currency has no row with a cid. Among real rows
                // BasisType 1 sorts first, then the lowest cid; a null rate reads as 1 and a null
                // BasisType as 0. For example, rows (cid 2, BasisType 0) and (cid 5, BasisType 1)
                // give cid 5.
                string sql = @"SELECT fullname,rate,cid,BasisType FROM (
                                 SELECT fullname,ifnull(rate,1) AS rate,cid,ifnull(BasisType,0) AS BasisType,0 AS sortno FROM Ac_Currency WHERE cid IS NOT NULL
                                 UNION ALL SELECT '人民币',1,1,1,1 ) 
                               ORDER BY sortno,BasisType DESC,cid LIMIT 1";
                return db.ExecuteFirstRowSQL(sql);
            }
        }

        /// <summary>
        /// 科目信息（Type 为空时取全部）
        /// </summary>
        public DataTable GetItemsInfo(string Type)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@Type", Type);
                // A null or empty Type makes the first condition true, so every item is returned;
                // otherwise only rows whose TypeName equals Type come back, ordered by UserCode.
                return db.ExecuteDataTable("SELECT nId,IsBank,FullName,UserCode,Name,TypeName FROM Ac_Items WHERE ifnull(@Type,'')='' OR TypeName=@Type ORDER BY UserCode");
            }
        }

        /// <summary>
        /// 当前流水号种子，与 PosSaleBillService.SetBillCodeSeed（保存后加一）对应：
        /// 默认规则按当天计数，从 1 开始；自定义规则按前缀计数，从起始值开始
        /// </summary>
        public int GetBillCodeSeed(int isDiy, PosFlowNoConfigModel flowNoModel)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                DataRow row;
                // Custom numbering keys the seed table by the configured prefix, stored in the
                // flowdate column, and by the number length, so changing either one starts a new
                // count.
                if (isDiy == 1)
                {
                    db.AddParameter("@flowdate", flowNoModel.Prefix);
                    db.AddParameter("@FlowNoLen", flowNoModel.FlowNoLen);
                    row = db.ExecuteFirstRowSQL("SELECT seed FROM BillCode_Seed WHERE flowdate=@flowdate AND isdiy=1 AND FlowNoLen=@FlowNoLen");
                    // With no saved seed the custom count begins at FlowNoStartVal; for example, a
                    // start value of 100 gives 100 for the first bill.
                    return row == null ? flowNoModel.FlowNoStartVal : Convert.ToInt32(row["seed"]);
                }
                // Default numbering keys the seed by today's date as yyyy-MM-dd, so the count
                // restarts at 1 each calendar day.
                db.AddParameter("@flowdate", DateTime.Now.ToString("yyyy-MM-dd"));
                row = db.ExecuteFirstRowSQL("SELECT seed FROM BillCode_Seed WHERE flowdate=@flowdate AND isdiy=0");
                return row == null ? 1 : Convert.ToInt32(row["seed"]);
            }
        }

        /// <summary>
        /// 经营日结转现金流水账：今天没有现金流水时，以最近一天的钱箱金额新建今天的记录
        /// </summary>
        public void CarryOverCashTotal()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@FlowDate", DateTime.Now.ToString("yyyy-MM-dd"));
                // The NOT EXISTS guard makes the insert happen at most once per day, so further
                // calls on the same day add nothing. Because today's row is still absent when the
                // insert runs, the subquery reads the latest earlier day by date(FlowDate); with
                // an empty table the opening amount is 0.
                db.ExecuteNonQuerySQL(@"INSERT INTO PosCashFlow(FlowDate,CashTotal)
                                        SELECT @FlowDate,ifnull((SELECT CashTotal FROM PosCashFlow ORDER BY date(FlowDate) DESC LIMIT 1),0)
                                        WHERE NOT EXISTS(SELECT 1 FROM PosCashFlow WHERE FlowDate=@FlowDate)");
            }
        }

        /// <summary>
        /// True once today's PosCashFlow row exists, which is the row CarryOverCashTotal creates.
        /// </summary>
        public bool IsHasCashFlow()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@FlowDate", DateTime.Now.ToString("yyyy-MM-dd"));
                return db.ExecuteFirstRowSQL("SELECT 1 FROM PosCashFlow WHERE FlowDate=@FlowDate LIMIT 1") != null;
            }
        }

        /// <summary>
        /// 强制出入款：收银员在当前班次（未交班时从班次开始，已交班后从交班时间起）还没有入款
        /// </summary>
        public bool IsNeedInMoney(int EID)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@EID", EID);
                // The shift start comes from the cashier's latest PosClearBill by ID: its EndTime
                // when IsClear is 1, otherwise its StartTime. With no record at all, 1900-01-01 is
                // used, so every Type 0 entry counts. For example, a cleared shift ending at 18:00
                // means only Type 0 entries at or after 18:00 are counted.
                string sql = @"SELECT count(1) AS cnt FROM PosCashDetail WHERE EID=@EID AND Type=0
                               AND datetime(DateTime)>=datetime(ifnull((SELECT CASE WHEN IsClear=1 THEN EndTime ELSE StartTime END
                                   FROM PosClearBill WHERE EID=@EID ORDER BY ID DESC LIMIT 1),'1900-01-01'))";
                DataRow row = db.ExecuteFirstRowSQL(sql);
                // A missing row or a count of zero means no cash-in has been entered yet, so the
                // cashier still has to make one.
                return row == null || Convert.ToInt32(row["cnt"]) == 0;
            }
        }

        /// <summary>
        /// 本地数据库列表（SQLite 只有程序目录下的 posdata.s3db）
        /// </summary>
        public DataTable GetAllDataBase()
        {
            // The list is built in memory with one column, name, and one row, without touching the
            // database.
            DataTable dt = new DataTable();
            dt.Columns.Add("name");
            dt.Rows.Add("posdata.s3db");
            return dt;
        }

        /// <summary>
        /// 副系统判断：SQLite 本地库没有独立的数据库主机
        /// </summary>
        public bool IsWebHostSep()
        {
            // Always false for this SQLite implementation.
            return false;
        }

        /// <summary>
        /// 备份：把 posdata.s3db 复制到 data["path"]（目录）下，文件名 data["name"]（缺省 posdata_yyyyMMddHHmmss.s3db）
        /// </summary>
        public bool SaveBackUpFile(Dictionary<string, string> data)
        {
            // A missing or empty name falls back to posdata_ followed by the current time to the
            // second, so successive backups do not share a name.
            string name = data.ContainsKey("name") && !string.IsNullOrEmpty(data["name"]) ? data["name"] : "posdata_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".s3db";
            // data["path"] must be present, because the dictionary indexer throws otherwise, and
            // it is used as the target directory. Overwrite is true, so an existing file with the
            // same name is replaced. Copy errors surface as exceptions, so true is the only value
            // returned.
            File.Copy(PosDataFile, Path.Combine(data["path"], name), true);
            return true;
        }

        /// <summary>
        /// 还原：用 data["path"]（备份文件）覆盖 posdata.s3db
        /// </summary>
        public bool RestoreDataBase(Dictionary<string, string> data)
        {
            // Overwrites the live database file with the chosen backup file; as with backup,
            // failures throw instead of returning false.
            File.Copy(data["path"], PosDataFile, true);
            return true;
        }

        /// <summary>
        /// SQLite 没有服务器进程，无连接可结束
        /// </summary>
        public void DelSqlProcess(string databaseName)
        {
        }

        /// <summary>
        /// Resolves the database file under the application's base directory; backup and restore
        /// both work on this path.
        /// </summary>
        private static string PosDataFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "posdata.s3db"); }
        }

        /// <summary>
        /// 保存账套绑定信息（masterForm.PosZTInfo）：同一服务器数据库的记录更新，否则新增；只有它为当前使用
        /// </summary>
        public bool SavePosZTInfo(PosZTInfoModel info)
        {
            using (DBHelper db = new DBHelper(Settings.MasterConnectionString))
            {
                // Clearing IsUseing on all rows and then saving this one with IsUseing 1 runs as
                // one transaction. After a commit the saved row is the only one marked in use, and
                // a failure leaves the previous marks as they were.
                db.BeginTransaction();
                try
                {
                    db.ExecuteNonQuerySQL("UPDATE PosZTInfo SET IsUseing=0");
                    db.AddParameter("@ServerDbName", info.ServerDbName);
                    DataRow row = db.ExecuteFirstRowSQL("SELECT 1 FROM PosZTInfo WHERE ServerDbName=@ServerDbName LIMIT 1");
                    // The existence check by ServerDbName decides between insert and update; an
                    // insert sets IsNewUpdate to 0, while an update leaves it unchanged.
                    string sql = row == null
                        ? @"INSERT INTO PosZTInfo(WebServiceUrl,ServerDbName,ServerZTName,PosDbName,BranchCode,KID,PosId,IsUseing,IsSelect,CreateTime,IsNewUpdate)
                            VALUES(@WebServiceUrl,@ServerDbName,@ServerZTName,@PosDbName,@BranchCode,@KID,@PosId,1,1,@CreateTime,0)"
                        : @"UPDATE PosZTInfo SET WebServiceUrl=@WebServiceUrl,ServerZTName=@ServerZTName,PosDbName=@PosDbName,BranchCode=@BranchCode,
                            KID=@KID,PosId=@PosId,IsUseing=1,IsSelect=1,CreateTime=@CreateTime WHERE ServerDbName=@ServerDbName";
                    // All parameters, including @ServerDbName, are added again here, so the write
                    // statement gets its full set after the earlier select.
                    db.AddParameter("@WebServiceUrl", info.WebServiceUrl);
                    db.AddParameter("@ServerDbName", info.ServerDbName);
                    db.AddParameter("@ServerZTName", info.ServerZTName);
                    db.AddParameter("@PosDbName", info.PosDbName);
                    db.AddParameter("@BranchCode", info.BranchCode);
                    db.AddParameter("@KID", info.KID);
                    db.AddParameter("@PosId", info.PosId);
                    db.AddParameter("@CreateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    bool ok = db.ExecuteNonQuerySQL(sql) > 0;
                    db.CommitTransaction();
                    return ok;
                }
                catch
                {
                    // Unlike the configuration saves below, a failure here is rolled back and
                    // rethrown instead of being turned into false.
                    db.RollbackTransaction();
                    throw;
                }
            }
        }

        /// <summary>
        /// 首次运行：还没有绑定（正在使用的）账套
        /// </summary>
        public bool CheckFisrtTime()
        {
            using (DBHelper db = new DBHelper(Settings.MasterConnectionString))
            {
                // Only a row with IsUseing 1 counts, so rows whose flag SavePosZTInfo cleared do
                // not end the first-run state.
                return db.ExecuteFirstRowSQL("SELECT 1 FROM PosZTInfo WHERE IsUseing=1 LIMIT 1") == null;
            }
        }

        /// <summary>
        /// 保存会员卡读卡器配置（单行）
        /// </summary>
        public bool SaveVipCardConfigInfo(VipCardConfigModel model)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.BeginTransaction();
                try
                {
                    // Deleting every row before the insert keeps VipCardConfig to a single row,
                    // and the transaction restores the old row if the insert fails. Any exception
                    // is rolled back and reported as false.
                    db.ExecuteNonQuerySQL("DELETE FROM VipCardConfig");
                    db.AddParameter("@ReadCardType", model.ReadCardType);
                    db.AddParameter("@Port", model.Port);
                    db.AddParameter("@Baud", model.Baud);
                    db.AddParameter("@Beep", model.Beep);
                    db.AddParameter("@CardPassWord", model.CardPassWord);
                    db.AddParameter("@CompanyMark", model.CompanyMark);
                    bool ok = db.ExecuteNonQuerySQL(@"INSERT INTO VipCardConfig(ReadCardType,Port,Baud,Beep,CardPassWord,CompanyMark)
                                                      VALUES(@ReadCardType,@Port,@Baud,@Beep,@CardPassWord,@CompanyMark)") > 0;
                    db.CommitTransaction();
                    return ok;
                }
                catch
                {
                    db.RollbackTransaction();
                    return false;
                }
            }
        }

        /// <summary>
        /// 会员卡读卡器配置，没有保存过时为 null
        /// </summary>
        public VipCardConfigModel GetVipCardConfigInfo()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                DataRow row = db.ExecuteFirstRowSQL("SELECT ReadCardType,Port,Baud,Beep,CardPassWord,CompanyMark FROM VipCardConfig LIMIT 1");
                if (row == null) return null;
                VipCardConfigModel model = new VipCardConfigModel();
                // The model's properties are filled from the row through
                // StringHelper.ConvertProperties.
                StringHelper.ConvertProperties<VipCardConfigModel>(row, model);
                return model;
            }
        }

        /// <summary>
        /// Reads today's seed for one bill type from OtherBillCode_Seed. It returns 1 when that
        /// type has no row for today, which matches the base that UpdateOtherBillCodeSeed builds on
        /// after a first use.
        /// </summary>
        public int GetOtherBillCodeSeed(string billType)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@BillType", billType);
                db.AddParameter("@FlowDate", DateTime.Now.ToString("yyyy-MM-dd"));
                DataRow row = db.ExecuteFirstRowSQL("SELECT Seed FROM OtherBillCode_Seed WHERE BillType=@BillType AND FlowDate=@FlowDate");
                return row == null ? 1 : Convert.ToInt32(row["Seed"]);
            }
        }

        /// <summary>
        /// 其他单据当天的流水号种子加 step（当天第一次时从 1+step 开始）
        /// </summary>
        public void UpdateOtherBillCodeSeed(string billType, int step)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@BillType", billType);
                db.AddParameter("@FlowDate", DateTime.Now.ToString("yyyy-MM-dd"));
                db.AddParameter("@step", step);
                // When today's row exists it is raised by step and the method returns; otherwise
                // the row is created with 1+step. For example, the first bill of a type today
                // reads seed 1, then UpdateOtherBillCodeSeed with step 1 inserts 2, which the next
                // read returns.
                if (db.ExecuteNonQuerySQL("UPDATE OtherBillCode_Seed SET Seed=Seed+@step WHERE BillType=@BillType AND FlowDate=@FlowDate") > 0) return;
                // The parameters are added again for the insert, because the update already ran
                // with its own set.
                db.AddParameter("@BillType", billType);
                db.AddParameter("@FlowDate", DateTime.Now.ToString("yyyy-MM-dd"));
                db.AddParameter("@step", step);
                db.ExecuteNonQuerySQL("INSERT INTO OtherBillCode_Seed(BillType,FlowDate,Seed) VALUES(@BillType,@FlowDate,1+@step)");
            }
        }

        public int GetBarcodeInputType()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // A null column reads as 0, and an empty PosComSysdata also gives 0 through the
                // null-row check.
                DataRow row = db.ExecuteFirstRowSQL("SELECT ifnull(BarcodeInputType,0) AS BarcodeInputType FROM PosComSysdata LIMIT 1");
                return row == null ? 0 : Convert.ToInt32(row["BarcodeInputType"]);
            }
        }

        public void SaveBarcodeInputType(int inputType)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@BarcodeInputType", inputType);
                // The update has no WHERE clause, so it writes every PosComSysdata row; with an
                // empty table nothing is saved.
                db.ExecuteNonQuerySQL("UPDATE PosComSysdata SET BarcodeInputType=@BarcodeInputType");
            }
        }

        public ElecScaleConfigModel GetElecScaleConfigInfo()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // Returns null when no scale has been configured; otherwise all three columns are
                // converted to int.
                DataRow row = db.ExecuteFirstRowSQL("SELECT ElecScaleType,ElecScalePort,ElecScaleBet FROM ElecScaleConfig LIMIT 1");
                if (row == null) return null;
                return new ElecScaleConfigModel
                {
                    ElecScaleType = Convert.ToInt32(row["ElecScaleType"]),
                    ElecScalePort = Convert.ToInt32(row["ElecScalePort"]),
                    ElecScaleBet = Convert.ToInt32(row["ElecScaleBet"])
                };
            }
        }

        /// <summary>
        /// 保存电子秤设置（单行）
        /// </summary>
        public bool SaveElecScaleConfigInfo(ElecScaleConfigModel model)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.BeginTransaction();
                try
                {
                    // Follows the same single-row delete-then-insert pattern as the card reader
                    // settings, with a rollback and false on any failure.
                    db.ExecuteNonQuerySQL("DELETE FROM ElecScaleConfig");
                    db.AddParameter("@ElecScaleType", model.ElecScaleType);
                    db.AddParameter("@ElecScalePort", model.ElecScalePort);
                    db.AddParameter("@ElecScaleBet", model.ElecScaleBet);
                    bool ok = db.ExecuteNonQuerySQL("INSERT INTO ElecScaleConfig(ElecScaleType,ElecScalePort,ElecScaleBet) VALUES(@ElecScaleType,@ElecScalePort,@ElecScaleBet)") > 0;
                    db.CommitTransaction();
                    return ok;
                }
                catch
                {
                    db.RollbackTransaction();
                    return false;
                }
            }
        }

        /// <summary>
        /// 释放绑定：删除账套绑定记录，下次启动重新做首次配置
        /// </summary>
        public bool DeletePosZTInfo()
        {
            using (DBHelper db = new DBHelper(Settings.MasterConnectionString))
            {
                // Removing every binding makes CheckFisrtTime return true afterwards; the method
                // returns true unless the delete throws.
                db.ExecuteNonQuerySQL("DELETE FROM PosZTInfo");
                return true;
            }
        }
    }
}
