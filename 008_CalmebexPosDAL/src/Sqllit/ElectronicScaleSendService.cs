/*
 * Prepares data for sending goods to electronic scales: the scale interfaces, the weighed products
 * that can be sent, and, per interface, the saved product list and scale IP addresses.
 * SaveElectronicScaleInfo replaces an interface's index row, products and IPs in one transaction.
 * GetElectronicScalePtypeInfo and GetElectronicScaleIpAddressInfo read them back. Every call uses
 * Settings.DbConnectionString with a new DBHelper.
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
    /// 电子秤下发：接口配置、秤商品、秤 IP，保存下发设置
    /// </summary>
    internal class ElectronicScaleSendService : IElectronicScaleSendService
    {
        /// <summary>
        /// 电子秤接口列表（接口配置及其秤类型名称）
        /// </summary>
        public DataTable GetInterfaceType()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // The LEFT JOIN keeps interfaces whose scale type is missing and gives them an
                // empty typename.
                return db.ExecuteDataTable(@"SELECT c.id,c.interfacecode,c.interfacename,c.ElectronicScaleTypeID,ifnull(t.fullname,'') AS typename
                                             FROM ElectronicScaleInterfaceConfig c LEFT JOIN ElectronicScaleType t ON c.ElectronicScaleTypeID=t.TypeID ORDER BY c.id");
            }
        }

        public DataRow GetInterfaceConfigRowData(int id)
        {
            // Delegates to a new ElectronicScaleInterfaceConfigService instance for the row with
            // the given id.
            return new ElectronicScaleInterfaceConfigService().GetRowData(id);
        }

        /// <summary>
        /// 可下发到秤的称重商品（编号、名称或拼音码包含 filterStr，空为全部）：pid,usercode,entrycode,fullname,name,price,scaleweighttype
        /// </summary>
        public DataTable GetPtypeInfo(string filterStr)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@filter", "%" + filterStr + "%");
                // The price source depends on StypePriceType in the first posconfiginfo row: 1
                // uses the retail price in ptype_stypeprice, any other value uses the one in
                // ptype_price, and a missing price reads as 0. Only products that are not deleted
                // and are flagged isscaleweight 1 are listed, and an empty or null filter matches
                // all of them.
                return db.ExecuteDataTable(@"SELECT p.pid,p.usercode,p.entrycode,p.fullname,p.name,
                                                    CAST(CASE WHEN (SELECT StypePriceType FROM posconfiginfo LIMIT 1)=1 THEN ifnull(sp.retailprice,0) ELSE ifnull(price.retailprice,0) END AS REAL) AS price,
                                                    ifnull(p.scaleweighttype,0) AS scaleweighttype
                                             FROM ptype p LEFT JOIN ptype_price price ON p.pid=price.pid LEFT JOIN ptype_stypeprice sp ON p.pid=sp.pid
                                             WHERE ifnull(p.deleted,0)=0 AND ifnull(p.isscaleweight,0)=1
                                               AND (ifnull(p.usercode,'') LIKE @filter OR ifnull(p.fullname,'') LIKE @filter OR ifnull(p.pycode,'') LIKE @filter)
                                             ORDER BY p.usercode");
            }
        }

        /// <summary>
        /// 保存接口的下发设置：索引、商品、秤 IP（原有记录先删除）。成功返回写入的商品数，失败返回 -1
        /// </summary>
        public int SaveElectronicScaleInfo(ElectronicScaleIndexModel model)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.BeginTransaction();
                try
                {
                    // All three tables are cleared for this interface before the new rows go in,
                    // so a save fully replaces what was stored.
                    foreach (string table in new[] { "ElectronicScaleIndex", "ElectronicScalePtype", "ElectronicScaleIpAddress" })
                    {
                        db.AddParameter("@interfaceid", model.InterfaceId);
                        db.ExecuteNonQuerySQL("DELETE FROM " + table + " WHERE interfaceid=@interfaceid");
                    }
                    db.AddParameter("@interfaceid", model.InterfaceId);
                    db.AddParameter("@comment", model.Comment);
                    db.AddParameter("@issend", model.IsSend);
                    // An unset CreateDate (DateTime.MinValue) becomes the current time, an unset
                    // LastSendDate is stored as NULL, and lastupdate is always set to now.
                    db.AddParameter("@createdate", (model.CreateDate == DateTime.MinValue ? DateTime.Now : model.CreateDate).ToString("yyyy-MM-dd HH:mm:ss"));
                    db.AddParameter("@lastsenddate", model.LastSendDate == DateTime.MinValue ? null : model.LastSendDate.ToString("yyyy-MM-dd HH:mm:ss"));
                    db.AddParameter("@lastupdate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    db.ExecuteNonQuerySQL(@"INSERT INTO ElectronicScaleIndex(interfaceid,comment,issend,createdate,lastsenddate,lastupdate)
                                            VALUES(@interfaceid,@comment,@issend,@createdate,@lastsenddate,@lastupdate)");
                    // count adds up the affected rows of the product inserts only; IP rows are not
                    // counted. For example, 3 products and 2 IPs return 3, and a save with no
                    // products returns 0, which still means success.
                    int count = 0;
                    // A null product or IP list is skipped, which leaves that table empty for the
                    // interface.
                    if (model.ptypeList != null)
                    {
                        foreach (ElectronicScalePtypeModel ptype in model.ptypeList)
                        {
                            db.AddParameter("@interfaceid", model.InterfaceId);
                            db.AddParameter("@pid", ptype.PID);
                            db.AddParameter("@price", ptype.Price);
                            db.AddParameter("@PriceType", ptype.PriceType);
                            db.AddParameter("@Comment", ptype.Comment);
                            count += db.ExecuteNonQuerySQL("INSERT INTO ElectronicScalePtype(interfaceid,pid,price,PriceType,Comment) VALUES(@interfaceid,@pid,@price,@PriceType,@Comment)");
                        }
                    }
                    if (model.ipAddressList != null)
                    {
                        foreach (ElectronicScaleIpAddressModel ip in model.ipAddressList)
                        {
                            db.AddParameter("@interfaceid", model.InterfaceId);
                            db.AddParameter("@ipaddress", ip.IpAddress);
                            db.AddParameter("@Comment", ip.Comment);
                            db.ExecuteNonQuerySQL("INSERT INTO ElectronicScaleIpAddress(interfaceid,ipaddress,Comment) VALUES(@interfaceid,@ipaddress,@Comment)");
                        }
                    }
                    db.CommitTransaction();
                    return count;
                }
                catch
                {
                    // Any failure also undoes the deletes, so the earlier settings remain, and -1
                    // tells the caller nothing was saved.
                    db.RollbackTransaction();
                    return -1;
                }
            }
        }

        /// <summary>
        /// 接口已保存的下发商品：pid,usercode,entrycode,fullname,name,price,scaleweighttype
        /// </summary>
        public DataTable GetElectronicScalePtypeInfo(int interfaceTypeId)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@interfaceid", interfaceTypeId);
                // The INNER JOIN drops saved products that are no longer in ptype. The price shown
                // is the stored send price, not the current retail price.
                return db.ExecuteDataTable(@"SELECT s.pid,p.usercode,p.entrycode,p.fullname,p.name,CAST(s.price AS REAL) AS price,ifnull(p.scaleweighttype,0) AS scaleweighttype
                                             FROM ElectronicScalePtype s INNER JOIN ptype p ON s.pid=p.pid WHERE s.interfaceid=@interfaceid ORDER BY p.usercode");
            }
        }

        public DataTable GetElectronicScaleIpAddressInfo(int interfaceTypeId)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@interfaceid", interfaceTypeId);
                // The column is aliased as IpAddress for callers.
                return db.ExecuteDataTable("SELECT ipaddress AS IpAddress FROM ElectronicScaleIpAddress WHERE interfaceid=@interfaceid");
            }
        }
    }
}
