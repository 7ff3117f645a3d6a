/*
 * Records goods that customers leave at the store after a sale and their later pick-ups. The
 * header, PosDepositBill, is keyed by the sale's PosBillNumberID, and the detail lines are keyed
 * by the sale detail line. GetSaleGoodsDetail lists a sale's lines to choose from, SaveBill writes
 * the header and lines in one transaction, and the Get methods read them back for pick-up and
 * listing. Each save resets isupload to 0; GetNotUploadedBills and GetDepositBillDetails supply
 * pending bills, and SetUploaded marks one as sent.
 */
using System;
using System.Data;
using Calmebex.AppUtils;
using Calmebex.DBUtility;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;

namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// 寄存单（PosDepositBill、PosDepositBillDetail）
    /// </summary>
    internal class DepositBillService : IDepositBillService
    {
        /// <summary>
        /// Quantity and money columns are cast to REAL so they come back as floating values
        /// whatever type SQLite stored them as; every detail read uses this same column list.
        /// </summary>
        private const string detailColumns = "PosBillNumberID,PosBillDetailID,PID,UnitID,BaseUnitId,CAST(UnitRate AS REAL) AS UnitRate,CAST(price AS REAL) AS price,CAST(total AS REAL) AS total,CAST(saleqty AS REAL) AS saleqty,CAST(depositedqty AS REAL) AS depositedqty,CAST(pickedupqty AS REAL) AS pickedupqty,CAST(pickupqty AS REAL) AS pickupqty,CAST(pickupprice AS REAL) AS pickupprice,CAST(remainqty AS REAL) AS remainqty";

        /// <summary>
        /// Finds the deposited line for one sale line by matching bill, detail line, product and
        /// unit together.
        /// </summary>
        public DataRow GetPickUpBillDetail(int posBillNumberId, int id, int pid, int unitid)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@billid", posBillNumberId);
                db.AddParameter("@id", id);
                db.AddParameter("@pid", pid);
                db.AddParameter("@unitid", unitid);
                return db.ExecuteFirstRowSQL("SELECT " + detailColumns + " FROM PosDepositBillDetail WHERE PosBillNumberID=@billid AND PosBillDetailID=@id AND PID=@pid AND UnitID=@unitid LIMIT 1");
            }
        }

        /// <summary>
        /// This match leaves out the bill id, so if several bills share the same detail id, product
        /// and unit, LIMIT 1 returns just one of them.
        /// </summary>
        public DataRow GetDepositBillDetail(int id, int pid, int unitid)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@id", id);
                db.AddParameter("@pid", pid);
                db.AddParameter("@unitid", unitid);
                return db.ExecuteFirstRowSQL("SELECT " + detailColumns + " FROM PosDepositBillDetail WHERE PosBillDetailID=@id AND PID=@pid AND UnitID=@unitid LIMIT 1");
            }
        }

        public DataTable GetSaleGoodsDetail(string posBillNumberId, string filter)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@billid", posBillNumberId);
                // The filter is wrapped in % on both sides. An empty or null filter becomes %% and
                // matches every line, because the ifnull calls turn null columns into empty text.
                db.AddParameter("@filter", "%" + filter + "%");
                // BaseUnitId is the product's unit marked IsDefaultUnit 1, and falls back to the
                // sale line's own unit when no unit is marked.
                return db.ExecuteDataTable(@"SELECT a.id,a.pid,a.unitid,ifnull(p.usercode,'') AS UserCode,ifnull(p.fullname,'') AS FullName,ifnull(a.barcode,'') AS barcode,
                                                    ifnull(p.standard,'') AS Standard,ifnull(u.UnitsName,'') AS unitsname,
                                                    ifnull((SELECT unitsid FROM PType_Units_Ext WHERE pid=a.pid AND IsDefaultUnit=1 LIMIT 1),a.unitid) AS BaseUnitId,
                                                    CAST(a.unitrate AS REAL) AS UnitRate,CAST(a.price AS REAL) AS Price,CAST(a.total AS REAL) AS Total,CAST(a.qty AS REAL) AS Qty
                                             FROM PosSaleBill a LEFT JOIN ptype p ON a.pid=p.pid LEFT JOIN PType_Units_Ext u ON a.pid=u.pid AND a.unitid=u.unitsid
                                             WHERE a.billnumberid=@billid AND (ifnull(p.usercode,'') LIKE @filter OR ifnull(p.fullname,'') LIKE @filter OR ifnull(a.barcode,'') LIKE @filter)
                                             ORDER BY a.id");
            }
        }

        /// <summary>
        /// 寄存（pickupqty=0）或取货（pickupqty&gt;0，pickedupqty 为累计取货）：单头按销售单号、明细按销售明细行新增或更新，并标为未上传
        /// </summary>
        public bool SaveBill(DepositBillIndex bill)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.BeginTransaction();
                try
                {
                    db.AddParameter("@billid", bill.PosBillNumberID);
                    // Whether the header exists decides between update and insert;
                    // AddHeaderParameters then supplies the parameters again for the write.
                    bool exists = db.ExecuteFirstRowSQL("SELECT 1 FROM PosDepositBill WHERE PosBillNumberID=@billid") != null;
                    AddHeaderParameters(db, bill);
                    // An update always refreshes the pick-up time and person and resets isupload.
                    // The deposit time and person change only when a DepositPerson is passed, so a
                    // pick-up save with a null DepositPerson keeps the original deposit details.
                    if (exists)
                        db.ExecuteNonQuerySQL(@"UPDATE PosDepositBill SET PickUpBillTime=@PickUpBillTime,PickUpPerson=@PickUpPerson,isupload=0,
                                                DepositBillTime=CASE WHEN @DepositPerson IS NULL THEN DepositBillTime ELSE @DepositBillTime END,
                                                DepositPerson=ifnull(@DepositPerson,DepositPerson) WHERE PosBillNumberID=@billid");
                    else
                        db.ExecuteNonQuerySQL(@"INSERT INTO PosDepositBill(PosBillNumberID,BillCode,BID,EID,KID,POSID,SID,SaleTime,DepositBillTime,DepositPerson,PickUpBillTime,PickUpPerson,isupload)
                                                VALUES(@billid,@BillCode,@BID,@EID,@KID,@POSID,@SID,@SaleTime,@DepositBillTime,@DepositPerson,@PickUpBillTime,@PickUpPerson,0)");
                    // Each line is matched by bill and sale detail line. A null details list
                    // throws inside the try, which rolls back the whole save and returns false.
                    foreach (DepositBillDetail detail in bill.details)
                    {
                        db.AddParameter("@billid", bill.PosBillNumberID);
                        db.AddParameter("@id", detail.PosBillDetailID);
                        bool lineExists = db.ExecuteFirstRowSQL("SELECT 1 FROM PosDepositBillDetail WHERE PosBillNumberID=@billid AND PosBillDetailID=@id") != null;
                        db.AddParameter("@billid", bill.PosBillNumberID);
                        db.AddParameter("@id", detail.PosBillDetailID);
                        db.AddParameter("@PID", detail.PID);
                        db.AddParameter("@UnitID", detail.UnitID);
                        db.AddParameter("@BaseUnitId", detail.BaseUnitId);
                        db.AddParameter("@UnitRate", detail.UnitRate);
                        db.AddParameter("@price", detail.price);
                        db.AddParameter("@total", detail.total);
                        db.AddParameter("@saleqty", detail.saleqty);
                        db.AddParameter("@depositedqty", detail.depositedqty);
                        db.AddParameter("@pickedupqty", detail.pickedupqty);
                        db.AddParameter("@pickupqty", detail.pickupqty);
                        db.AddParameter("@pickupprice", detail.pickupprice);
                        // Remaining quantity is computed here instead of taken from the model: 10
                        // deposited with 3 picked up in total stores 7.
                        db.AddParameter("@remainqty", detail.depositedqty - detail.pickedupqty);
                        db.ExecuteNonQuerySQL(lineExists
                            ? @"UPDATE PosDepositBillDetail SET PID=@PID,UnitID=@UnitID,BaseUnitId=@BaseUnitId,UnitRate=@UnitRate,price=@price,total=@total,saleqty=@saleqty,
                                depositedqty=@depositedqty,pickedupqty=@pickedupqty,pickupqty=@pickupqty,pickupprice=@pickupprice,remainqty=@remainqty
                                WHERE PosBillNumberID=@billid AND PosBillDetailID=@id"
                            : @"INSERT INTO PosDepositBillDetail(PosBillNumberID,PosBillDetailID,PID,UnitID,BaseUnitId,UnitRate,price,total,saleqty,depositedqty,pickedupqty,pickupqty,pickupprice,remainqty)
                                VALUES(@billid,@id,@PID,@UnitID,@BaseUnitId,@UnitRate,@price,@total,@saleqty,@depositedqty,@pickedupqty,@pickupqty,@pickupprice,@remainqty)");
                    }
                    db.CommitTransaction();
                    return true;
                }
                catch
                {
                    // Any failure rolls back the header and lines together, so a bill is never
                    // left half written.
                    db.RollbackTransaction();
                    return false;
                }
            }
        }

        /// <summary>
        /// Sets every header parameter that either the insert or the update statement may use.
        /// </summary>
        private static void AddHeaderParameters(DBHelper db, DepositBillIndex bill)
        {
            db.AddParameter("@billid", bill.PosBillNumberID);
            db.AddParameter("@BillCode", bill.BillCode);
            db.AddParameter("@BID", bill.BID);
            db.AddParameter("@EID", bill.EID);
            db.AddParameter("@KID", bill.KID);
            db.AddParameter("@POSID", bill.POSID);
            db.AddParameter("@SID", bill.SID);
            db.AddParameter("@SaleTime", TimeText(bill.SaleTime));
            db.AddParameter("@DepositBillTime", TimeText(bill.DepositBillTime));
            db.AddParameter("@DepositPerson", bill.DepositPerson);
            db.AddParameter("@PickUpBillTime", TimeText(bill.PickUpBillTime));
            db.AddParameter("@PickUpPerson", bill.PickUpPerson);
        }

        /// <summary>
        /// DateTime.MinValue means no time was set and becomes NULL. Other values are written as
        /// yyyy-MM-dd HH:mm:ss text, the format the datetime() comparisons read.
        /// </summary>
        private static string TimeText(DateTime time)
        {
            return time == DateTime.MinValue ? null : time.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// Both ends of the range are inclusive and are compared on DepositBillTime, so bills with
        /// no deposit time are left out. The LEFT JOIN with ifnull keeps bills that have no lines,
        /// with totals of 0, and an empty billCode matches every bill.
        /// </summary>
        public DataTable GetDepositBills(DateTime from, DateTime to, string billCode)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@from", from.ToString("yyyy-MM-dd HH:mm:ss"));
                db.AddParameter("@to", to.ToString("yyyy-MM-dd HH:mm:ss"));
                db.AddParameter("@billcode", "%" + billCode + "%");
                return db.ExecuteDataTable(@"SELECT b.PosBillNumberID AS posbillnumberid,b.BillCode AS billcode,b.SaleTime AS saletime,b.DepositBillTime AS deposittime,
                                                    b.DepositPerson AS depositperson,b.BID AS bid,b.EID AS eid,b.KID AS kid,b.POSID AS posid,b.SID AS sid,
                                                    ifnull(SUM(CAST(d.depositedqty AS REAL)),0) AS depositedqty,ifnull(SUM(CAST(d.pickedupqty AS REAL)),0) AS pickedupqty
                                             FROM PosDepositBill b LEFT JOIN PosDepositBillDetail d ON b.PosBillNumberID=d.PosBillNumberID
                                             WHERE datetime(b.DepositBillTime)>=datetime(@from) AND datetime(b.DepositBillTime)<=datetime(@to) AND ifnull(b.BillCode,'') LIKE @billcode
                                             GROUP BY b.PosBillNumberID ORDER BY b.DepositBillTime");
            }
        }

        public DataRow GetDepositBillIndex(int posBillNumberId)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@billid", posBillNumberId);
                return db.ExecuteFirstRowSQL("SELECT * FROM PosDepositBill WHERE PosBillNumberID=@billid");
            }
        }

        /// <summary>
        /// Returns bills saved or changed since their last upload, lowest PosBillNumberID first.
        /// </summary>
        public DataTable GetNotUploadedBills()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                return db.ExecuteDataTable("SELECT * FROM PosDepositBill WHERE isupload=0 ORDER BY PosBillNumberID");
            }
        }

        public DataTable GetDepositBillDetails(int posBillNumberId)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@billid", posBillNumberId);
                return db.ExecuteDataTable("SELECT " + detailColumns + " FROM PosDepositBillDetail WHERE PosBillNumberID=@billid ORDER BY PosBillDetailID");
            }
        }

        /// <summary>
        /// Marks one bill as uploaded; the next SaveBill for that bill sets the flag back to 0.
        /// </summary>
        public void SetUploaded(int posBillNumberId)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@billid", posBillNumberId);
                db.ExecuteNonQuerySQL("UPDATE PosDepositBill SET isupload=1 WHERE PosBillNumberID=@billid");
            }
        }
    }
}
