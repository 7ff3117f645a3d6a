/*
 * Stores and reads sales bills, with their lines and payment rows, in a local SQLite database and
 * builds shift and day-end summaries from them. Save wraps SaveIndex, SaveDetial and
 * SaveMultAccount in one transaction, and that order matters. SaveIndex inserts or updates the
 * header and sets PosBillNumberID, and the other two use that id to delete and rewrite the bill's
 * lines and payments. Inside the same transaction, new headers advance the bill-code seed, and
 * Draft 0 bills update the latest PosClearBill row and the day's cash-flow total. The loaders
 * rebuild BillIndex objects from these tables and undo the change-money deduction made on save.
 * Most reporting methods open their own connection and return raw DataTables.
 */
namespace Calmebex.PosDAL.Sqllit
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;
    using System.IO;
    using Calmebex.AppUtils;
    using Calmebex.DBUtility;
    using Calmebex.Enums;
    using Calmebex.PosDAL.IDAL;
    using Calmebex.PosModel;
    using Calmebex.AppUtils.Logging;

    /// <summary>
    /// Implements IPosSaleBillService on top of DBHelper and keeps no fields. Each public method
    /// opens its own connection from Settings.DbConnectionString, except SetBillCodeSeed, which
    /// works on the connection and transaction passed to it.
    /// </summary>
    internal class PosSaleBillService : IPosSaleBillService
    {
        /// <summary>
        /// Returns true only when the header, lines and payments were all written and committed.
        /// Any exception along the way is logged and rolled back, so none of the three tables is
        /// left half-written.
        /// </summary>
        public bool Save(BillIndex bill, PosFlowNoConfigModel flowNoModel)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // A bill with no lines is rejected before a transaction is opened, so nothing is
                // written. A null details list is treated the same as an empty one.
                if (bill.details == null || bill.details.Count == 0)
                {
                    Log.Error("单据明细为空！");
                    return false;
                }

                // The transaction is opened only after validation. Every write below runs inside
                // it, including the seed, clear-bill and cash-flow updates made by the helpers.
                db.BeginTransaction();
                try
                {
                    // SaveIndex must run first, because for a new bill it sets
                    // bill.PosBillNumberID. SaveDetial and SaveMultAccount key their
                    // delete-and-insert on that id.
                    this.SaveIndex(bill, flowNoModel, db);
                    this.SaveDetial(bill, db);
                    this.SaveMultAccount(bill, db);
                    // The backup file is removed inside the try and before the commit, so an
                    // exception from the delete rolls back the whole bill. File.Delete does
                    // nothing when the file is already absent.
                    File.Delete("BackUpData/BackUpData");
                    db.CommitTransaction();
                    return true;
                }
                catch (Exception ex)
                {
                    // The exception is logged here, and the caller sees only false.
                    Log.Error("保存小票失败：",ex);
                    db.RollbackTransaction();
                    return false;
                }
            }
        }

        /// <summary>
        /// 改变当前销售订单编号范围
        /// </summary>
        /// <param name="db"></param>
        /// <param name="flowNoModel"></param>
        public void SetBillCodeSeed(DBHelper db, PosFlowNoConfigModel flowNoModel)
        {
            // With IsDiy 1 the seed row is keyed by the configured Prefix, stored in the flowdate
            // column, together with FlowNoLen. Each prefix and length pair therefore keeps its own
            // counter.
            if (flowNoModel.IsDiy == 1)
            {
                string sql = string.Format("select seed from BillCode_Seed where flowdate=@flowdate AND isdiy=1 AND FlowNoLen={0}",
                    flowNoModel.FlowNoLen);
                // Parameters are added again before each statement that uses them, here and for
                // the write below, as throughout this class.
                db.AddParameter("@flowdate", flowNoModel.Prefix);
                DataTable dt = db.ExecuteDataTable(sql);

                // An existing row is incremented by one. Otherwise the row is created at
                // FlowNoStartVal + 1, so a start value of 1 stores a seed of 2 after the first
                // bill.
                if (dt.Rows.Count > 0)
                    sql = string.Format("update billcode_seed set seed=seed+1 where flowdate = @flowdate AND isdiy=1 AND FlowNoLen={0}",
                        flowNoModel.FlowNoLen);
                else
                    sql = string.Format("insert into billcode_seed(FlowDate,Seed,IsDiy,FlowNoLen) values(@flowdate,{0},1,{1})",
                        flowNoModel.FlowNoStartVal + 1, flowNoModel.FlowNoLen);

                db.AddParameter("@flowdate", flowNoModel.Prefix);
                db.ExecuteSQL(sql);
            }
            else
            {
                // Without IsDiy 1 the counter is kept per calendar day of the machine clock, not
                // of the bill time. The first bill saved on a new day therefore starts a new row.
                string nowDay = DateTime.Now.ToString("yyyy-MM-dd");
                string sql = string.Format("select seed from BillCode_Seed where flowdate='{0}'  AND isdiy=0", nowDay);
                DataTable dt = db.ExecuteDataTable(sql);

                // Same increment-or-create rule. A new day's row is inserted with seed 2, the
                // value the IsDiy branch stores for a start value of 1.
                if (dt.Rows.Count > 0)
                    sql = string.Format("update billcode_seed set seed=seed+1 where flowdate = '{0}'  AND isdiy=0", nowDay);
                else
                    sql = string.Format("insert into billcode_seed(FlowDate,Seed,IsDiy) values('{0}',2,0)", nowDay);

                db.ExecuteSQL(sql);
            }


        }

        // 保存单据索引表
        private void SaveIndex(BillIndex bill, PosFlowNoConfigModel flowNoModel, DBHelper db)
        {
            // Every header value is bound once up front and serves both the insert and the update.
            // The update only names the columns that may change on a later save, so BillType,
            // BillCode, SID, BID, KID, POSID, EID and BackBillnumberID keep their first-saved
            // values.
            db.AddParameter("BillType", bill.BillType);
            // Dates are bound as yyyy-MM-dd HH:mm:ss text, the form that the date() and datetime()
            // filters in the report queries read back.
            db.AddParameter("@BillDate", bill.BillDate.ToString("yyyy-MM-dd HH:mm:ss"));
            db.AddParameter("@BillCode", bill.BillCode);
            db.AddParameter("@SID", bill.SID);
            db.AddParameter("@BID", bill.BID);
            db.AddParameter("@KID", bill.KID);
            db.AddParameter("@EID", bill.EID);
            db.AddParameter("@POSID", bill.POSID);
            db.AddParameter("@VipCardID", bill.VipCardID);
            db.AddParameter("@VipCardCode", bill.VipCardCode);
            db.AddParameter("@TotalQty", bill.TotalQty);
            db.AddParameter("@DisCount", bill.DisCount);
            db.AddParameter("@TotalMoney", bill.TotalMoney);
            db.AddParameter("@PreferenceMoney", bill.PreferenceMoney);
            db.AddParameter("@premoney", bill.PreMoney);
            db.AddParameter("@TotalInMoney", bill.TotalInMoney);
            db.AddParameter("@CashMoney", bill.CashMoney);
            db.AddParameter("@ChangeMoney", bill.ChangeMoney);
            db.AddParameter("@SaveInCzCardMoney", bill.SaveInCzMoney);
            db.AddParameter("@BeforeCent", bill.BeforeCent);
            db.AddParameter("@CurrentCent", bill.CurrentCent);
            db.AddParameter("@Draft", bill.Draft);
            db.AddParameter("@PosBillNumberID", bill.PosBillNumberID);
            db.AddParameter("@BackBillnumberID", bill.BackBillnumberID);
            db.AddParameter("@PromoRuleId", bill.PromoRuleId);
            db.AddParameter("@PromotionMsg", bill.PromotionMsg);
            db.AddParameter("@BuyBackType", bill.BuyBackType);
            db.AddParameter("@VipBeforeMoney", bill.VipBeforeMoney);
            db.AddParameter("@VipCurrentMoney", bill.VipCurrentMoney);
            db.AddParameter("@billtime", bill.BillTime.ToString("yyyy-MM-dd HH:mm:ss"));
            string sql;

            // A PosBillNumberID of 0 marks a bill that was never stored. Any other value updates
            // the existing header in place, which is the path taken when a bill loaded through
            // GetBills is saved again.
            if (bill.PosBillNumberID == 0)
            {

                sql = "INSERT into PosSaleBillIndex(billtype,billdate,billcode,SID,BID,KID,POSID,EID,VipCardID,VipCardCode,TotalQty,Discount,TotalMoney,preferencemoney,premoney,TotalInMoney,CashMoney,ChangeMoney,BeforeCent,CurrentCent,Draft,BackBillnumberid,PromoRuleId,PromotionMsg,BuyBackType,VipBeforeMoney,VipCurrentMoney,billtime,SaveInCzMoney )";
                sql += " Values(@BillType,@BillDate,@BillCode, @SID, @BID, @KID, @POSID, @EID, @VipCardID, @VipCardCode, @TotalQty, @DisCount, @TotalMoney, @PreferenceMoney,@premoney, @TotalInMoney, @CashMoney, @ChangeMoney,@BeforeCent,@CurrentCent, @Draft,@BackBillnumberID,@PromoRuleId,@PromotionMsg,@BuyBackType,@VipBeforeMoney,@VipCurrentMoney,@billtime,@SaveInCzCardMoney);";

                // last_insert_rowid() is read in the same batch on the same connection, so it
                // returns the id generated by this insert.
                sql += " select last_insert_rowid() as billnumberid from PosSaleBillIndex LIMIT 1;";
                // The new id is written back onto the caller's bill object. SaveDetial,
                // SaveMultAccount and any later save of the same object all use it.
                bill.PosBillNumberID = int.Parse(db.ExecuteDataTable(sql).Rows[0]["billnumberid"].ToString());
                // The seed advances only for newly inserted headers, only after the insert has
                // succeeded, and inside the same transaction.
                this.SetBillCodeSeed(db,flowNoModel);
            }
            else
            {
                sql = "update PosSaleBillIndex set billdate=@BillDate,VipCardID=@VipCardID,VipCardCode=@VipCardCode,TotalQty=@TotalQty,Discount=@DisCount,TotalMoney=@TotalMoney,preferencemoney=@PreferenceMoney,premoney=@premoney,TotalInMoney=@TotalInMoney,CashMoney=@CashMoney,ChangeMoney=@ChangeMoney,Draft=@Draft,PromoRuleId=@PromoRuleId,BeforeCent=@BeforeCent,CurrentCent=@CurrentCent,PromotionMsg=@PromotionMsg,BuyBackType=@BuyBackType,VipBeforeMoney=@VipBeforeMoney,VipCurrentMoney=@VipCurrentMoney,billtime=@billtime,SaveInCzMoney=@SaveInCzCardMoney where PosBillNumberId=@PosBillNumberID";
                db.ExecuteNonQuerySQL(sql);
            }

            //更新营业开始时间
            if (bill.Draft == 0)
            {
                // For Draft 0 bills the newest PosClearBill row, by ID, is read to decide whether
                // this bill extends the current period or opens a new one.
                sql = "SELECT Eid,IsClear,EndTime FROM PosClearBill ORDER BY ID DESC limit 0,1";
                DataTable dt = db.ExecuteDataTable(sql);
                int eid = 0;
                if (dt.Rows.Count > 0)
                    eid = Convert.ToInt32(dt.Rows[0]["eid"]);
                // A new row starting and ending at this bill's time is inserted in four cases:
                // there is no row yet, the last row has another EID, it is marked IsClear 1, or
                // its EndTime is not today. Otherwise only the last row's endtime moves to this
                // bill's time. For example, if the last row is for EID 5, ends today and is not
                // cleared, a bill by EID 5 updates it and a bill by EID 7 inserts a new row. The
                // Rows.Count == 0 test comes first, so Rows[0] is never read from an empty table.
                if (dt.Rows.Count == 0 || eid != bill.EID || (eid == bill.EID && dt.Rows[0]["IsClear"].ToString() == "1") || Convert.ToDateTime(dt.Rows[0]["EndTime"]).Date != DateTime.Today)
                    sql = string.Format("insert into posclearbill(eid,starttime,endtime)values({0},'{1}','{1}') ", bill.EID, bill.BillTime.ToString("yyyy-MM-dd HH:mm:ss"));
                else
                    sql = string.Format("update posclearbill set endtime ='{1}' where Id = (select id from posclearbill order by id desc limit 0,1) ", bill.EID, bill.BillTime.ToString("yyyy-MM-dd HH:mm:ss"));

                db.ExecuteNonQuerySQL(sql);
            }
        }

        // 保存单据明细表
        private void SaveDetial(BillIndex bill, DBHelper db)
        {
            //使用整单删除后新增的方式
            string sql = "delete from PosSaleBill where billnumberid=" + bill.PosBillNumberID.ToString();
            // Deleting all stored lines for the bill first means a later save replaces the lines
            // instead of duplicating them. For a new bill the delete matches nothing.
            db.ExecuteNonQuerySQL(sql);

            foreach (BillDetail model in bill.details)
            {
                // Numeric line values are formatted into the statement text, while barcode,
                // comment, goods number, the two dates, serial and cost price are bound as
                // parameters. sql is rebuilt on each pass, so the placeholders hold the current
                // line only.
                sql = "INSERT into PosSaleBill(billnumberid,PId,Qty,retailprice,Discount,tax,price,retailtotal,total,unitID,unitrate,itemid,iscombined,barcode,isgift,billcomment,PromoType,saleeid,goodsnumber,validdate,producedate,serial,goodscostprice)";
                sql += " values({0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},@BarCode,{13},@billcomment,{14},{15},@goodsnumber,@validdate,@producedate,@serial,@goodscostprice);";

                sql = string.Format(sql, bill.PosBillNumberID, model.PID, model.Qty, model.RetailPrice, model.Discount, model.Tax,
                                                   model.Price, model.RetailTotal, model.Total, model.UnitID, model.UnitRate, model.itemid,
                                                     model.iscombined, model.IsGift, model.PromoType, model.saleeid);
                db.AddParameter("@BarCode", model.BarCode);
                db.AddParameter("@billcomment", model.BillComment);
                db.AddParameter("@goodsnumber", model.goodsnumber);
                db.AddParameter("@validdate", model.validdate);
                db.AddParameter("@producedate", model.producedate);
                db.AddParameter("@serial", model.serial);
                db.AddParameter("@goodscostprice", model.goodscostprice);
                db.ExecuteNonQuerySQL(sql);
                // For bill type 307, each line also changes backqty on the PosSaleBill row whose
                // id equals the line's ID, by the negated quantity. A line with Qty -2 adds 2, and
                // one with Qty 2 subtracts 2.
                if (bill.BillType == 307)
                {
                    sql = string.Format("update possalebill set backqty=backqty +{0} where id={1}", -model.Qty, model.ID);
                    db.ExecuteNonQuerySQL(sql);
                }
            }
        }

        // 保存单据支付明细表
        private void SaveMultAccount(BillIndex bill, DBHelper db)
        {
            string sql = string.Empty;

            //使用整单删除后新增的方式
            sql = "delete from PosMulAccount where billnumberid=" + bill.PosBillNumberID.ToString();
            // Payment rows are replaced wholesale, the same way as the lines. A null accounts list
            // makes the foreach throw, which Save turns into a rollback and false.
            db.ExecuteNonQuerySQL(sql);

            foreach (BillAccout model in bill.accounts)
            {
                // For bill type 305 with change given, the cash entry is reduced by the change
                // before it is stored: 100 tendered with 20 change is stored as 80. The entry
                // object in bill.accounts is changed in place, and LoadBillAccout adds the change
                // back on load.
                if (bill.BillType == 305 && bill.ChangeMoney > 0 && model.Paystyle == EnumDescription.GetFieldText(PayStyle.Cash))//销售找零
                    model.ATotal = model.ATotal - bill.ChangeMoney;

                // Vip card entries always take the bill's VipCardID, replacing whatever the entry
                // held.
                if (model.Paystyle == EnumDescription.GetFieldText(PayStyle.VipCard))
                    model.VipCardID = bill.VipCardID;

                // PayDate keeps only the date part of BillTime. The single-day GetBillDetails
                // compares it with date().
                sql = "INSERT into PosMulAccount(billnumberid,billtype,atypeID,Paystyle,PayDate,Rate,Atotal,vipcardID,comment) values({0},{1},{2},@Paystyle,'{3}',{4},{5},{6},@comment);";
                sql = string.Format(sql, bill.PosBillNumberID, bill.BillType, model.ATypeID, bill.BillTime.ToString("yyyy-MM-dd"),
                                               model.Rate, model.ATotal, model.VipCardID);
                db.AddParameter("@Paystyle", model.Paystyle);
                db.AddParameter("@comment", model.Comment);
                db.ExecuteNonQuerySQL(sql);

                // Only Draft 0 bills move the cash-flow total, by the cash amount after the change
                // deduction, rounded to two places. The row is chosen by today's machine date
                // rather than the bill time. When no row exists for that date, the update changes
                // nothing.
                if (bill.Draft == 0 && model.Paystyle == EnumDescription.GetFieldText(PayStyle.Cash))
                {
                    //更新现金流水记录
                    sql = string.Format("update poscashflow set cashtotal = Round(cashtotal+{0},2) where flowdate='{1}'",
                        model.ATotal, System.DateTime.Now.ToString("yyyy-MM-dd"));
                    db.ExecuteNonQuerySQL(sql);
                }


            }
        }

        // 提取当前单据明细
        public BillIndex LoadBillDetail(string billNumberID, BillIndex bill)
        {
            // Appends the stored lines of billNumberID to bill.details and returns the same
            // object. Existing entries are not cleared, so calling it twice on one bill lists
            // every line twice.
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@PosBillnumberID", billNumberID);

                //改成left join,因为盘点商品被删除后，左链接不到商品表，而只能左链接到ptype_units_ext表，导致盘点商品被丢失了。
                string sql = "SELECT a.*,b.*,c.*,ifnull(se.fullname,'') as saleefullname,ifnull(se.usercode,'') as saleeusercode,ifnull(se.eid,0) as saleeid,a.goodsnumber,a.validdate,a.producedate,a.serial,a.goodscostprice,"
                             + "CASE WHEN a.IsCombined = 0  THEN(SELECT FullName FROM xw_SelfData WHERE Id= a.ItemId)"
                             + "ELSE (SELECT REPLACE(FullName,'я','/') FROM CustomReferenceValue WHERE id= a.ItemId ) END as itemname "
                             + " FROM PosSaleBill a "
                             + " LEFT JOIN ptype b ON a.PID=b.PID "
                             + " LEFT JOIN PosSaleEmployee se ON se.Eid=a.saleeid "
                             + " LEFT JOIN ptype_units_ext c ON a.PID=c.PID and a.unitid=c.unitsid "
                             + " WHERE a.BillnumberID=@PosBillnumberID";

                // The LEFT JOINs keep lines whose product, unit or sales-employee rows are
                // missing, and the salesperson columns fall back to '' or 0 through ifnull. Item
                // names come from xw_SelfData when IsCombined is 0; otherwise they come from
                // CustomReferenceValue with one character replaced by '/'.
                DataTable dt = db.ExecuteDataTable(sql);

                foreach (DataRow row in dt.Rows)
                {
                    BillDetail model = new BillDetail();
                    model.BillNumberId = Convert.ToInt32(row["billnumberid"]);
                    model.ID = Convert.ToInt32(row["id"]);
                    model.PID = Convert.ToInt32(row["pid"]);
                    // fullname, unitsname, standard, usercode and name come from the joined ptype
                    // and ptype_units_ext rows. When those joins match nothing the values are
                    // DBNull, which ToString turns into an empty string.
                    model.FullName = row["fullname"].ToString();
                    model.Qty = Convert.ToDecimal(row["qty"]);
                    model.OldQty = Convert.ToDecimal(row["qty"]);
                    model.BackQty = Convert.ToDecimal(row["backqty"]);
                    model.RetailPrice = Convert.ToDecimal(row["retailprice"]);
                    model.Tax = Convert.ToDecimal(row["tax"]);
                    model.Discount = Convert.ToDecimal(row["discount"]);
                    model.Price = Convert.ToDecimal(row["price"]);
                    model.RetailTotal = Convert.ToDecimal(row["retailtotal"]);
                    model.Total = Convert.ToDecimal(row["total"]);
                    model.UnitID = Convert.ToInt32(row["unitid"]);
                    model.UnitRate = Convert.ToDecimal(row["unitrate"]);
                    model.UnitName = row["unitsname"].ToString();
                    model.itemid = Convert.ToInt32(row["itemid"]);
                    model.iscombined = Convert.ToInt32(row["iscombined"]);
                    model.itemname = row["itemname"].ToString();
                    model.BarCode = row["barcode"].ToString();
                    model.Standard = row["standard"].ToString();
                    model.IsGift = Convert.ToInt32(row["isgift"]);
                    model.BillComment = row["billcomment"].ToString();
                    model.UserCode = row["usercode"].ToString();
                    model.Name = row["name"].ToString();
                    model.PromoType = Convert.ToInt32(row["promotype"]);
                    model.saleeid = Convert.ToInt32(row["saleeid"]);
                    model.saleefullname = row["saleefullname"].ToString();
                    model.saleeusercode = row["saleeusercode"].ToString();
                    model.goodsnumber = row["goodsnumber"].ToString();
                    model.goodscostprice = Convert.ToDecimal(row["goodscostprice"]);
                    model.validdate = row["validdate"].ToString();
                    model.producedate = row["producedate"].ToString();
                    model.serial = row["serial"].ToString();

                    bill.details.Add(model);
                }

                return bill;
            }
        }

        // 提取当前单据支付明细
        public BillIndex LoadBillAccout(string billNumberID, BillIndex bill)
        {
            // Appends payment rows to bill.accounts without clearing existing entries, like
            // LoadBillDetail. The account full name is '' when atypeid has no ac_items row.
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@PosBillnumberID", billNumberID);
                string sql = "SELECT a.*,ifnull(b.fullname,'') as fullname FROM PosMulAccount a left join ac_items b on a.atypeid=b.nid  WHERE a.BillnumberID = @PosBillnumberID";
                DataTable dt = db.ExecuteDataTable(sql);

                foreach (DataRow row in dt.Rows)
                {
                    BillAccout model = new BillAccout();
                    model.ATypeID = Convert.ToInt32(row["atypeid"]);
                    model.Paystyle = row["paystyle"].ToString();

                    decimal atotal = Convert.ToDecimal(row["atotal"]);
                    // Reverses the deduction made in SaveMultAccount: for bill type 305, a
                    // positive stored cash amount of 80 with change of 20 loads back as 100. This
                    // relies on bill.BillType and bill.ChangeMoney already being set, as GetBills
                    // sets them before calling.
                    if (bill.BillType == 305 && bill.ChangeMoney > 0 && model.Paystyle == EnumDescription.GetFieldText(PayStyle.Cash) && atotal > 0)
                        model.ATotal = atotal + bill.ChangeMoney;
                    else
                        model.ATotal = atotal;

                    model.Rate = Convert.ToDecimal(row["rate"]);
                    model.VipCardID = Convert.ToInt32(row["vipcardid"]);
                    model.FullName = row["fullname"].ToString();
                    model.Comment = row["comment"].ToString();
                    bill.accounts.Add(model);
                }

                return bill;
            }
        }


        // 提取挂单信息
        public IList<BillIndex> GetBills(int draft)
        {
            // Builds one fully loaded BillIndex for each header with the given Draft value.
            // GetBills(1) returns the bills that GetHangBillCount counts.
            IList<BillIndex> billList = new List<BillIndex>();

            string sql = @"select * from posSaleBillIndex where Draft=@Draft";

            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@Draft", draft);

                DataTable dt = db.ExecuteDataTable(sql);

                foreach (DataRow row in dt.Rows)
                {
                    BillIndex bill = new BillIndex();
                    // Only the columns below are copied. VipCardCode, SaveInCzMoney, BeforeCent,
                    // CurrentCent, BuyBackType and the two Vip money fields keep their BillIndex
                    // defaults.
                    bill.PosBillNumberID = Convert.ToInt32(row["PosBillNumberID"]);
                    bill.BillType = Convert.ToInt32(row["BillType"]);
                    bill.BillDate = Convert.ToDateTime(row["billdate"]);
                    bill.BillCode = Convert.ToString(row["billcode"]);
                    bill.SID = Convert.ToInt32(row["SID"]);
                    bill.BID = Convert.ToInt32(row["BID"]);
                    bill.KID = Convert.ToInt32(row["KID"]);
                    bill.POSID = Convert.ToInt32(row["POSID"]);
                    bill.EID = Convert.ToInt32(row["EID"]);
                    bill.VipCardID = Convert.ToInt32(row["VipCardID"]);
                    bill.BackBillnumberID = Convert.ToInt32(row["BackBillnumberid"]);
                    bill.PromoRuleId = Convert.ToInt32(row["PromoRuleId"]);
                    bill.PromotionMsg = Convert.ToString(row["PromotionMsg"]);
                    bill.PreferenceMoney = Convert.ToDecimal(row["preferencemoney"]);
                    bill.TotalQty = Convert.ToInt32(row["TotalQty"]);
                    bill.DisCount = Convert.ToDecimal(row["DisCount"]);
                    bill.TotalMoney = Convert.ToDecimal(row["TotalMoney"]);
                    bill.TotalInMoney = Convert.ToDecimal(row["TotalInMoney"]);
                    bill.CashMoney = Convert.ToDecimal(row["CashMoney"]);
                    bill.ChangeMoney = Convert.ToDecimal(row["ChangeMoney"]);
                    bill.PreMoney = Convert.ToDecimal(row["premoney"]);
                    bill.Draft = Convert.ToInt32(row["Draft"]);
                    bill.BillTime = Convert.ToDateTime(row["billtime"]);

                    // BillType and ChangeMoney are assigned above before LoadBillAccout runs, so
                    // the cash adjustment on load sees them. Each loader opens its own connection
                    // while this one stays open.
                    this.LoadBillDetail(bill.PosBillNumberID.ToString(), bill);
                    this.LoadBillAccout(bill.PosBillNumberID.ToString(), bill);

                    billList.Add(bill);
                }
            }

            return billList;
        }

        // 挂单作废 包括销售退货单 
        public bool DeleteBill(int posBillNumberID)
        {
            // The three deletes share one parameter name and run in one transaction, so the bill
            // is removed from all three tables or from none.
            string sql1 = "delete from posSaleBillIndex where PosbillNumberID=@PosBillNumberID";
            string sql2 = "delete from PosSaleBill where BillNumberID=@PosBillNumberID";
            string sql3 = "delete from PosMulAccount where BillNumberID=@PosBillNumberID";

            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.BeginTransaction();
                db.AddParameter("@PosBillNumberID", posBillNumberID);

                // When HasBegunTransaction is false, the method returns false before deleting
                // anything.
                if (!db.HasBegunTransaction) return false;
                try
                {

                    db.ExecuteNonQuerySQL(sql1);
                    // The id is bound again before each statement, following the per-statement
                    // parameter pattern used throughout this class.
                    db.AddParameter("@PosBillNumberID", posBillNumberID);
                    db.ExecuteNonQuerySQL(sql2);
                    db.AddParameter("@PosBillNumberID", posBillNumberID);
                    db.ExecuteNonQuerySQL(sql3);
                }
                catch
                {
                    db.RollbackTransaction();
                    return false;
                }

                // The commit sits outside the try, so an exception raised by the commit itself is
                // not caught here.
                db.CommitTransaction();
                return true;
            }
        }

        /// <summary>
        /// Sets isupload to 1 on one header. The date-range GetBillDetails returns this flag for
        /// each bill.
        /// </summary>
        public void UpdateState(int posBillNumberID)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@posBillNumberID", posBillNumberID);
                string sql = @"update possalebillindex set isupload =1 where PosBillNumberid=@posBillNumberID";
                db.ExecuteNonQuerySQL(sql);
            }
        }

        #region 报班类
        /// <summary>
        /// 统计小班交易信息（暂时用作小计）
        /// </summary>
        /// <param name="db"></param>
        /// <returns></returns>
        private DataTable GetBillClassItems(DBHelper db, DateTime now)
        {
            // The query runs on its own new connection db1, outside any transaction open on the
            // caller's db. It returns the bill codes of the highest and lowest PosBillNumberID
            // among Draft 0 bills whose billtime falls on the date of now. With no such bills, max
            // and min are NULL, the joins match nothing and the table is empty.
            using (DBHelper db1 = new DBHelper(Settings.DbConnectionString))
            {
                StringBuilder sqlbuilder = new StringBuilder();
                sqlbuilder.Append("SELECT b.billcode as maxcode,c. billcode as mincode");
                sqlbuilder.Append(" FROM ");
                sqlbuilder.Append(" ( SELECT ");
                sqlbuilder.Append("    max(posbillnumberid) as maxid,");
                sqlbuilder.Append("    min(posbillnumberid) as minid");
                sqlbuilder.Append("    FROM posSalebillindex    where date(billtime)=date(@classdate) AND draft=0 ");
                sqlbuilder.Append(" ) a ");
                sqlbuilder.Append(" INNER JOIN posSalebillindex b ON a. maxid=b.posbillnumberid");
                sqlbuilder.Append(" INNER JOIN posSalebillindex c ON a. minid=c.posbillnumberid ");
                sqlbuilder.Append("  limit 1 ");
                db1.AddParameter("@classdate", now);
                return db1.ExecuteDataTable(sqlbuilder.ToString());
            }
        }

        /// <summary>
        /// Counts Draft 0 headers per billtype for the calendar date of now, on the caller's
        /// connection so it can join that transaction. Types with no bills on that date get no row.
        /// </summary>
        private DataTable BilltypeCount(DBHelper db, DateTime now)
        {
            StringBuilder sqlbuilder = new StringBuilder();
            sqlbuilder.Append(" SELECT Count(1) as ctn,billtype");
            sqlbuilder.Append(" FROM posSalebillindex ");
            sqlbuilder.Append(" where date(billtime)=date(@billtypetime) AND draft=0");
            sqlbuilder.Append(" group by billtype");
            db.AddParameter("@billtypetime", now);
            return db.ExecuteDataTable(sqlbuilder.ToString());
        }

        /// <summary>
        /// Returns [0] the per-type counts and [1] the first and last bill codes of the day. On an
        /// exception the transaction is rolled back and the list comes back with only what was
        /// added before the failure, possibly nothing. Callers should check Count before indexing.
        /// </summary>
        public List<DataTable> GetBillClassItems(DateTime now)
        {
            List<DataTable> ret = new List<DataTable>();
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                try
                {
                    db.BeginTransaction();
                    ret.Add(BilltypeCount(db, now));
                    ret.Add(this.GetBillClassItems(db, now));
                    db.CommitTransaction();
                }
                catch
                {
                    db.RollbackTransaction();
                }
            }

            return ret;
        }


        /// <summary>
        /// Runs the same per-type count on a new connection, without a transaction.
        /// </summary>
        public DataTable BilltypeCount(DateTime now)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                return this.BilltypeCount(db, now);
            }
        }

        /// <summary>
        /// 获取最后一次交班时间没有交班的数据日期
        /// </summary>
        /// <returns></returns>
        public DateTime GetMaxBillDate(DateTime excludeNow)
        {
            // Returns the latest calendar date, other than the date of excludeNow, that has a
            // sales header or a posCashDetail row; dates after excludeNow count too. With bills on
            // the 3rd and 5th and excludeNow on the 5th, the result is the 3rd. The outer MAX
            // ignores a NULL from a table with no qualifying rows.
            using (DBHelper db1 = new DBHelper(Settings.DbConnectionString))
            {
                StringBuilder sqlbuilder = new StringBuilder();
                sqlbuilder.Append(" SELECT MAx(bdate) as maxdate ");
                sqlbuilder.Append(" FROM ( ");
                sqlbuilder.Append(" SELECT Max(date(billtime)) as bdate "); //销售单时间
                sqlbuilder.Append(" FROM posSaleBillindex  ");
                sqlbuilder.Append(" where date(billtime)<>date(@billtypetime) ");
                sqlbuilder.Append(" union ALL ");
                sqlbuilder.Append(" SELECT Max(date(DateTime))  as bdate ");
                sqlbuilder.Append(" FROM posCashDetail  ");
                sqlbuilder.Append(" where date(DateTime)<>date(@billtypetime) ) ");
                db1.AddParameter("@billtypetime", excludeNow);
                // When neither table qualifies, maxdate is NULL and its text is empty. TryParse
                // then fails and DateTime.MinValue is returned, the same result as when no row
                // comes back at all.
                DataRow dr = db1.ExecuteFirstRowSQL(sqlbuilder.ToString());
                if (dr == null)
                    return DateTime.MinValue;
                DateTime now;
                if (!DateTime.TryParse(dr["maxdate"].ToString(), out now))
                    return DateTime.MinValue;
                else
                    return now;
            }
        }

        /// <summary>
        /// 获取单据执收、支付明细
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public DataTable GetBillDetails(DateTime date, int eid)
        {
            // Returns one row per Draft 0 bill that has payment rows dated on date, with one
            // column per PayStyle holding that bill's total. The INNER JOIN drops bills without
            // payments on that day.
            StringBuilder sqb = new StringBuilder();
            sqb.Append("    SELECT distinct b.billcode,b.billtype,b.eid,ifnull(l.fullname,'==不存在==') as fullname, CAST(b.totalinmoney as REAL) as totalinmoney   ,b.VipCardCode as VipCodeNo,");
            // CashMoneyTotal adds the change back to the cash column for every type except 307.
            // For 305 bills this undoes the save-time deduction, so cash stored as 80 with 20
            // change shows 100. For 307 the stored cash is shown unchanged and changemoney is
            // reported as 0.
            sqb.Append(" CASE WHEN  b.billtype=307 THEN (ifnull( CAST(pay.Cash as REAL),0.0)) ELSE ifnull( CAST(pay.Cash as REAL),0.0)+ifnull(CAST(b.changemoney as REAL),0.0)  END as   CashMoneyTotal,");
            sqb.Append(" CASE WHEN  b.billtype=307 THEN '退货' ELSE '销售' End as salebilltype,");
            sqb.Append("   (CASE WHEN  b.billtype=307 THEN 0.0 ELSE  CAST(b.changemoney as REAL) END )as changemoney, pay.*,b.SaveInCzMoney ");

            sqb.Append("    FROM possalebillindex b ");
            sqb.Append("    LEFT JOIN posloginuser l ON b.eid=l.eid ");
            sqb.Append("    INNER JOIN( ");
            sqb.Append("                    SELECT ");
            // One SUM(CASE ...) column is generated per PayStyle field: it matches Paystyle
            // against the display text and is named after the field name. Each column ends with a
            // comma, which the billnumberid column that follows closes. The outer query's pay.Cash
            // refers to the column generated for the Cash field.
            EnumDescription[] PayEnumAll = EnumDescription.GetFieldTexts(typeof(PayStyle));
            foreach (EnumDescription PayEnumItem in PayEnumAll)
            {
                sqb.AppendFormat("                    SUM(CASE Paystyle WHEN '{0}' THEN   CAST(atotal as REAL)  ELSE  CAST(0.0 as REAL)  END ) as {1}, ", PayEnumItem.EnumDisplayText, PayEnumItem.FieldName);
            }
            sqb.Append("                        billnumberid  FROM posMulaccount   WHERE date(payDate)=date(@payday)  group by billnumberid");
            sqb.Append("                ) pay ON pay.billnumberid=b.posbillnumberid");
            sqb.Append("   WHERE  b.Draft=0 ");
            // An eid of 0 or less omits both the employee filter and its @eid parameter.
            if (eid > 0)
                sqb.Append("    AND  b.eid=@eid");

            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@payday", date);
                if (eid > 0)
                    db.AddParameter("@eid", eid);
                return db.ExecuteDataTable(sqb.ToString());
            }
        }

        /// <summary>
        /// 获取单据执收、支付明细
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public DataTable GetBillDetails(DateTime startDate, DateTime endDate, int eid, int saleeid, bool byBillTime = false)
        {
            StringBuilder sqb = new StringBuilder();
            string payStyles = string.Empty;
            string paystyleTemplate = string.Empty;
            // Both fragments come from the same PayStyle list. paystyleTemplate sums payment
            // totals per style inside the subquery, and payStyles selects each resulting column,
            // giving 0.0 when a bill has no payments.
            EnumDescription[] PayEnumAll = EnumDescription.GetFieldTexts(typeof(PayStyle));
            foreach (EnumDescription PayEnumItem in PayEnumAll)
            {
                paystyleTemplate += string.Format("                    SUM(CASE Paystyle WHEN '{0}' THEN   CAST(atotal as REAL)  ELSE  CAST(0.0 as REAL)  END ) as {1}, ", PayEnumItem.EnumDisplayText, PayEnumItem.FieldName);
                payStyles += string.Format(" ,ifnull(CAST(pay.{0} AS RETAL),0.0) AS {0}   ", PayEnumItem.FieldName);
            }
            sqb.Append("    SELECT distinct datetime(b.billtime) as billtime,datetime(b.billdate) as billdate,b.billcode,b.billtype,b.eid,ifnull(l.fullname,'==不存在==') as fullname, CAST(b.totalinmoney as REAL) as totalinmoney   ,CAST(b.premoney as REAL) as preferencemoney,b.VipCardCode as VipCodeNo,");
            sqb.Append(" CASE WHEN  b.billtype=307 THEN (ifnull( CAST(pay.Cash as REAL),0.0)) ELSE ifnull( CAST(pay.Cash as REAL),0.0)+ifnull(CAST(b.changemoney as REAL),0.0)  END as   CashMoneyTotal,");
            sqb.Append(" CASE WHEN  b.billtype=307 THEN '退货' ELSE '销售' End as salebilltype,");
            sqb.Append("   (CASE WHEN  b.billtype=307 THEN 0.0 ELSE  CAST(b.changemoney as REAL) END )as changemoney,pay.billnumberid,SaveInCzMoney,b.isupload ");
            sqb.Append(payStyles);
            sqb.Append("    FROM possalebillindex b ");
            // The INNER JOIN to the lines keeps only bills with at least one line and repeats each
            // bill once per line; DISTINCT folds the repeats back because no line column is
            // selected. With saleeid above 0 the condition sits in the join, so a bill is kept
            // when any of its lines has that sales employee.
            sqb.Append("    Inner join  possalebill bill on bill.billnumberid=b.posbillnumberid  ");
            if (saleeid > 0)
                sqb.Append("    AND  bill.saleeid=@saleeid");
            sqb.Append("    LEFT JOIN posloginuser l ON b.eid=l.eid ");
            // Unlike the single-day version, this is a LEFT JOIN and is not limited by payment
            // date. Bills without payment rows still appear, with their style columns at 0.0.
            sqb.Append("    LEFT JOIN( ");
            sqb.Append("                    SELECT ");
            sqb.Append(paystyleTemplate);
            // Payments whose account has isbank = 1 are regrouped under the bank-card style,
            // unless their own style is one of the two explicitly excluded ones. All other
            // payments keep their stored style.
            sqb.Append(" billnumberid  from ( select case when A.isbank=1 AND ifnull(p.paystyle,'')<>'支付宝' AND ifnull(p.paystyle,'')<>'微信' then '银行卡' \r\n" +
                "                          else P.paystyle end AS paystyle,billnumberid,billtype,atypeid,rate,atotal,vipcardid,comment FROM posMulaccount p LEFT JOIN Ac_Items A\r\n" +
                "                          ON p.ATypeID=A.Nid\r\n" +
                "                        ) p group by billnumberid");
            sqb.Append("                ) pay ON pay.billnumberid=b.posbillnumberid");
            // byBillTime chooses whether the inclusive start and end bounds apply to billtime or
            // to billdate.
            if (byBillTime)
                sqb.Append("   WHERE  b.Draft=0 AND datetime(b.billtime)>=datetime(@startday) and datetime(b.billtime)<=datetime(@endday) ");
            else
                sqb.Append("   WHERE  b.Draft=0 AND datetime(b.billdate)>=datetime(@startday) and datetime(b.billdate)<=datetime(@endday) ");
            if (eid > 0)
                sqb.Append("    AND  b.eid=@eid");
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@startday", startDate);
                db.AddParameter("@endday", endDate);
                if (eid > 0)
                    db.AddParameter("@eid", eid);
                if (saleeid > 0)
                    db.AddParameter("@saleeid", saleeid);
                return db.ExecuteDataTable(sqb.ToString());
            }
        }

        /// <summary>
        /// 获取商品销售明细
        /// <param name="date">出单日期</param>
        /// <param name="eid">出单员工</param>
        /// </summary>
        /// <returns></returns>
        public DataTable GetPtypeSaleDetails(DateTime date, int eid)
        {
            // Totals each product's Draft 0 sales on the calendar date of date, converting
            // quantity with qty × unitrate; a line of 2 units at rate 12 counts as 24. The product
            // is shown with its default unit. The INNER JOINs drop products missing from ptype or
            // lacking a default unit.
            StringBuilder sqb = new StringBuilder();
            sqb.Append("  SELECT p.fullname,p.pid,pe.unitsID,pe.unitsName,round(bi.qty,4) as qty,p.standard,round(bi.total,2) as total     ");
            sqb.Append("  FROM ptype  p  ");
            sqb.Append("  INNER JOIN ptype_units_ext pe  ON pe.pid=p.pid AND pe.isdefaultunit=1  ");
            sqb.Append("  INNER JOIN (  ");
            sqb.Append("                SELECT sum(CAST(qty as REAL) * CAST(unitrate as REAL)) as qty,pid,sum(CAST(total as REAL)) as total");
            sqb.Append("                FROM possalebill bill  ");
            sqb.Append("                INNER JOIN POSsaleBillindex b ON bill.billnumberid=posbillnumberid ");
            sqb.Append("                WHERE  date(b.billdate)=date(@billdate)  ");
            sqb.Append("                        AND  b.Draft=0 ");
            // An eid of 0 or less omits the employee filter, so every cashier's sales are
            // totalled.
            if (eid > 0)
                sqb.Append("                       AND b.eid=@epid    ");
            sqb.Append("               Group by  bill.pid");
            sqb.Append("              ) bi ON p.pid=bi.pid  ");

            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@billdate", date);
                db.AddParameter("@epid", eid);
                DataTable dt = db.ExecuteDataTable(sqb.ToString());
                return dt;
            }
        }

        /// <summary>
        /// 获取商品销售明细
        /// <param name="date">出单日期</param>
        /// <param name="eid">出单员工</param>
        /// </summary>
        /// <returns></returns>
        public DataTable GetPtypeSaleDetails(DateTime startDate, DateTime endDate, string usercode, string fullname, int eid, int saleeid, bool byBillTime = false)
        {
            // Groups lines by product, bill, unit prices, discount, cashier and sales employee, so
            // the same product sold at two prices in one bill gives two rows. Prices are divided
            // by unitrate: a unit sold at 24 with rate 12 shows 2. The varchar casts return the
            // numbers as text.
            StringBuilder sqb = new StringBuilder();
            sqb.Append("  SELECT bi.date,bi.time,bi.billcode,p.usercode,p.fullname,p.pid,p.standard,pe.unitsID,pe.unitsName,     ");
            sqb.Append("  cast(bi.retailprice as varchar(100)) as retailprice,bi.discount as discount,cast(bi.price as varchar(100)) as price,cast(bi.qty  as varchar(100)) as qty,cast(bi.total  as varchar(100)) as ptypetotal,");
            sqb.Append("  ifnull(e.fullname,'收银员不存在') as efullname,bi.saleeid,ifnull(pse.fullname,'') as saleefullname,ifnull(pse.usercode,'') as saleeusercode ");
            sqb.Append("  FROM ptype  p  ");
            sqb.Append("  INNER JOIN ptype_units_ext pe  ON pe.pid=p.pid AND pe.isdefaultunit=1  ");
            sqb.Append("  INNER JOIN (  ");
            sqb.Append("                SELECT sum(CAST(qty as REAL) * CAST(unitrate as REAL)) as qty,sum(CAST(total as REAL)) as total,");
            sqb.Append("                pid,billcode,datetime(b.billdate) as date,datetime(b.billtime) as time,CAST(retailprice AS REAL)/CAST(unitrate as REAL) AS retailprice,CAST(price AS REAL)/CAST(unitrate as REAL) AS price,bill.discount,b.eid,bill.saleeid");
            sqb.Append("                FROM possalebill bill  ");
            sqb.Append("                INNER JOIN POSsaleBillindex b ON bill.billnumberid=posbillnumberid ");
            if (byBillTime)
                sqb.Append("                    WHERE  datetime(b.billtime)>=datetime(@billdate) AND datetime(b.billtime)<=datetime(@endbilldate) ");
            else
                sqb.Append("                    WHERE  datetime(b.billdate)>=datetime(@billdate) AND datetime(b.billdate)<=datetime(@endbilldate) ");
            sqb.Append("                        AND  b.Draft=0 ");
            if (eid > 0)
                sqb.Append("                       AND b.eid=@epid    ");
            if (saleeid > 0)
                sqb.Append("                       AND bill.saleeid=@saleeid    ");
            sqb.Append("               Group by  bill.pid,billcode,date,retailprice,price,Bill.discount,b.eid,bill.saleeid,time ");
            sqb.Append("              ) bi ON p.pid=bi.pid  ");
            sqb.Append(" LEFT JOIN PosloginUser e ON bi.eid = e.eid");
            sqb.Append(" Left join  possaleemployee pse on bi.saleeid=pse.eid  ");
            // WHERE 1=1 lets each optional LIKE filter below start with AND.
            sqb.Append(" WHERE 1=1 ");
            if(!string.IsNullOrEmpty(usercode))
            sqb.Append(" AND p.usercode LIKE @usercode ");
            if (!string.IsNullOrEmpty(fullname))
            sqb.Append(" AND p.fullname LIKE @fullname ");
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@billdate", startDate);
                db.AddParameter("@endbilldate", endDate);
                // Both LIKE patterns are always bound with % on each side, so a filter matches
                // anywhere in the code or name. When the text is empty, its clause is already left
                // out above.
                db.AddParameter("@usercode", "%"+usercode+"%");
                db.AddParameter("@fullname", "%"+fullname+"%" );
                db.AddParameter("@epid", eid);
                if (saleeid > 0)
                    db.AddParameter("@saleeid", saleeid);
                DataTable dt = db.ExecuteDataTable(sqb.ToString());
                return dt;
            }
        }
        #endregion



        /// <summary>
        /// 查询挂单数量
        /// </summary>
        /// <returns></returns>
        public string GetHangBillCount()
        {
            // Counts headers with Draft 1 and returns the number as text, or an empty string when
            // no row comes back.
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                string sql = "SELECT COUNT(1) FROM PosSaleBillIndex WHERE Draft = '1'";
                DataRow dr = db.ExecuteFirstRowSQL(sql);
                if (dr == null) return string.Empty;
                return dr[0].ToString();
            }
        }

        /// <summary>
        /// 停售
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public bool IsGoodStop(string pid)
        {
            // Returns true only when the product exists and its deleted value reads "1". An
            // unknown pid returns false, the same as an active product.
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                string sql = "SELECT deleted FROM ptype WHERE pid = @pid";
                db.AddParameter("@pid", pid);
                DataTable dt = db.ExecuteSQL(sql);
                if (dt == null || dt.Rows.Count == 0) return false;
                return dt.Rows[0][0].ToString() == "1";
            }
        }

        /// <summary>
        /// 查询指定货号商品是否存在
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public bool IsGoodsExists(string pid)
        {
            // Checks only that a ptype row with this pid exists, so a product whose deleted value
            // is set still counts as existing.
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                string sql = "SELECT 1 FROM ptype WHERE pid = @pid LIMIT 1";
                db.AddParameter("@pid", pid);
                DataTable dt = db.ExecuteSQL(sql);
                if (dt == null || dt.Rows.Count == 0) return false;

                return true;
            }
        }


        /// <summary>
        /// 日结：上次日结时间之后到本次日结时间（含）的已完成单据
        /// </summary>
        public DataTable GetBillNumbers(DateTime from, DateTime to)
        {
            // The range excludes from and includes to. If each call's from is the previous call's
            // to, consecutive calls share no bill, because a bill stamped exactly at the boundary
            // belongs only to the earlier range.
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@from", from.ToString("yyyy-MM-dd HH:mm:ss"));
                db.AddParameter("@to", to.ToString("yyyy-MM-dd HH:mm:ss"));
                return db.ExecuteDataTable("SELECT PosBillNumberID AS posbillnumberid FROM PosSaleBillIndex WHERE Draft=0 AND datetime(billtime)>datetime(@from) AND datetime(billtime)<=datetime(@to) ORDER BY PosBillNumberID");
            }
        }

        /// <summary>
        /// 当天已完成单据的仓库
        /// </summary>
        public DataTable GetBillStocks(DateTime day)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // Lists each KID that has a Draft 0 bill on that date once, with its Stock full
                // name or '' when there is no Stock row, ordered by KID.
                db.AddParameter("@day", day.ToString("yyyy-MM-dd"));
                return db.ExecuteDataTable(@"SELECT DISTINCT b.KID AS kid,ifnull(s.FullName,'') AS fullname FROM PosSaleBillIndex b LEFT JOIN Stock s ON b.KID=s.KID
                                             WHERE b.Draft=0 AND date(b.billtime)=date(@day) ORDER BY b.KID");
            }
        }

        /// <summary>
        /// 日结区间（上次日结之后到本次日结）的单据分类：[0] 各单据类型张数 ctn,billtype；[1] 首末流水号 maxcode,mincode
        /// </summary>
        public List<DataTable> GetBillClassItems(DateTime start, DateTime end)
        {
            // Both queries share this filter text, so the counts and the first and last bill codes
            // cover the same window on billtime, open at start and closed at end.
            const string range = " draft=0 AND datetime(billtime)>datetime(@start) AND datetime(billtime)<=datetime(@end) ";
            List<DataTable> ret = new List<DataTable>();
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@start", start.ToString("yyyy-MM-dd HH:mm:ss"));
                db.AddParameter("@end", end.ToString("yyyy-MM-dd HH:mm:ss"));
                ret.Add(db.ExecuteDataTable("SELECT Count(1) as ctn,billtype FROM posSalebillindex WHERE" + range + "group by billtype"));
                // The bounds are bound again for the second query, since each execution takes its
                // own parameters. Both queries run on one connection, without a transaction.
                db.AddParameter("@start", start.ToString("yyyy-MM-dd HH:mm:ss"));
                db.AddParameter("@end", end.ToString("yyyy-MM-dd HH:mm:ss"));
                // With no bills in the window, max and min are NULL, the joins match nothing and
                // the second table is empty.
                ret.Add(db.ExecuteDataTable("SELECT b.billcode as maxcode,c.billcode as mincode FROM (SELECT max(posbillnumberid) as maxid,min(posbillnumberid) as minid FROM posSalebillindex WHERE" + range
                    + ") a INNER JOIN posSalebillindex b ON a.maxid=b.posbillnumberid INNER JOIN posSalebillindex c ON a.minid=c.posbillnumberid limit 1"));
            }
            return ret;
        }
    }
}
