/*
 * Builds a sale bill object from the dictionary of form values. Public fields of BillIndex are
 * filled by reflection from matching keys. Each row of the DataTable stored under dgvMain becomes
 * a BillDetail the same way, and payment entries from an optional BalanceContext become BillAccout
 * rows. Before the detail rows are built, SumGoodTable can merge rows for the same goods in place,
 * summing quantities and totals and joining serial numbers with the 'я' separator. CombineSerial
 * then tidies those joined strings. Store, stock, POS and employee ids come from the current
 * configuration and user, not from the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using Calmebex.AppUtils;
using Calmebex.PosDAL;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;
using Calmebex.Enums;

namespace Calmebex.PosBLL{
    /// <summary>
    /// 票据数据打包
    /// </summary>
    public static class DataAssembly{

        /// <summary>
        /// 将需要保存的票据信息和账户列出来，打包成一个票据model
        /// </summary>
        /// <param name="BillData"></param>
        /// <returns></returns>
        public static BillIndex AssemblyBillPro(int style, IDictionary<string, object> BillData, BalanceContext context = null) {
            Type T = typeof(BillIndex);
            BillIndex t = new BillIndex();
            List<BillDetail> details = new List<BillDetail>();
            List<BillAccout> accounts = new List<BillAccout>();

            FieldInfo f_details = null;
            FieldInfo f_accounts = null;
            // Only public fields are considered. The details and accounts fields are remembered
            // rather than copied, so they can be filled with the built lists afterwards.
            FieldInfo[] Fields = T.GetFields();
            foreach (FieldInfo f in Fields) {
                // A key is copied only when it is present and its value's text is not empty;
                // DBNull prints as empty text, so such fields keep their defaults.
                // Convert.ChangeType turns the value into the field's type, and a value it can't
                // convert throws out of this method.
                if (f != null && f.Name != "details" && f.Name != "accounts" && BillData.ContainsKey(f.Name) && BillData[f.Name].ToString() !="") {
                    f.SetValue(t, Convert.ChangeType(BillData[f.Name], f.FieldType));
                }
                else if(f.Name=="details")
                {
                    f_details = f;
                }
                else if(f.Name=="accounts")
                {
                    f_accounts = f;
                }
            }

            // The dictionary must hold the grid's DataTable under dgvMain. With style 0,
            // SumGoodTable merges duplicate goods rows directly in this table, so the caller's
            // table loses the merged rows too.
            var table = BillData["dgvMain"] as DataTable;
            if (style == 0) {
                table = SumGoodTable(table);
            }
            for (int i = 0; i < table.Rows.Count; i++) {
                var detail = AssemblyDetailPro<BillDetail>(table.Rows[i]);
                details.Add(detail);
                // TotalQty grows by each detail's quantity as the rows are built.
                t.TotalQty += detail.Qty;
            }
            f_details.SetValue(t, details);

            // The key is read without a check, so it must exist; SaveBill fills it from the
            // configuration before calling here.
            t.IsMulAccountPay = Convert.ToBoolean(BillData["IsMulAccountPay"]);
            if (context != null)
            {
                // Without a context no payment rows are built, and the bill gets an empty account
                // list.
                foreach(var item in context.Result)
                {
                   var account = new BillAccout();
                    // Only cash entries are merged. A cash entry with the same account id, style
                    // name and remark adds its money to the earlier row; for example, cash 50 and
                    // cash 30 with the same remark give one row of 80. Other styles get a row of
                    // their own.
                    if (item.Style == PayStyle.Cash)
                    {
                        // 合并相同支付方式
                        var result = accounts.Find(x => x.ATypeID == item.ATypeID && x.Paystyle == item.STyleName && x.Comment == item.ReMark);
                        if (result != null)
                        {
                            result.ATotal += item.Money;
                            continue;
                        }
                    }
                    // The bill number comes from the PosBillNumberID copied out of the dictionary,
                    // so it holds the field's default when that key was absent.
                    account.BillNumberId = t.PosBillNumberID;
                    account.ATotal = item.Money;
                    account.ATypeID = item.ATypeID;
                    account.Paystyle = item.STyleName;
                    account.FullName = item.STyleName;
                    account.Comment = item.ReMark;
                    account.VipCardID = -1;
                    accounts.Add(account);
                }
            }

            f_accounts.SetValue(t, accounts);
            // These ids are set last, so they override any value the dictionary held for the same
            // field names.
            t.SID = PosConfigInfo.SID;
            t.KID = PosConfigInfo.KID;
            t.POSID = PosConfigInfo.ID;
            t.EID = UserInfo.EID;
            return t;
        }

		
		/// <summary>
		/// 根据数据源行，构建一个新的数据单元
		/// </summary>
		/// <typeparam name="U"></typeparam>
		/// <param name="dr"></param>
		/// <returns></returns>
		public static U AssemblyDetailPro<U>(DataRow dr) where U : new() {
			// Copies each column whose name equals a public field name of U, converting with
			// Convert.ChangeType. Fields with no matching column or an empty value keep the
			// defaults of new U().
			Type T = typeof(U);
			U t = new U();
            FieldInfo[] Fields = T.GetFields();
			foreach (FieldInfo f in Fields) {
				if (f != null && dr.Table.Columns.Contains(f.Name) && dr[f.Name].ToString()!="")
				{
					f.SetValue(t, Convert.ChangeType(dr[f.Name], f.FieldType));
				}
			}
			return t;
		}
        public static DataTable SumGoodTable(DataTable dt) {
            // Walks the rows in order, and each row with a pid absorbs every later row that
            // matches it. After the pass, no two rows with a pid share all the key columns. Rows
            // without a pid are left as they are.
            for (int i = 0; i < dt.Rows.Count; i++) {
                var dr = dt.Rows[i];
                if (dr["pid"] == null || string.IsNullOrEmpty(dr["pid"].ToString())) {
                }
                else {
                    // Running sums start from the base row's values rounded by DigitUtils; the
                    // values of absorbed rows are added as plain decimals.
                    decimal qty = DigitUtils.ToQty(dr["qty"]);
                    string serial = (dr["serial"] ?? "").ToString();
                    decimal retailtotal = DigitUtils.ToTotal(dr["retailtotal"]);
                    decimal total = DigitUtils.ToTotal(dr["total"]);
                    // The inner scan runs from the last row back toward i, so removing row j does
                    // not shift any row the scan has still to visit.
                    for (int j = dt.Rows.Count - 1; j > i; j--) {
                        var temp = dt.Rows[j];

                        // Rows match only when all these columns are equal as boxed values, and
                        // two DBNull values count as equal. Under the Batch cost method the cost
                        // prices must match too, after ToPrice rounding. Reading costway throws
                        // when the costing setting can't be found.
                        if (temp["pid"].Equals(dr["pid"]) &&
                            temp["retailprice"].Equals(dr["retailprice"]) &&
                            temp["unitid"].Equals(dr["unitid"]) &&
                            temp["discount"].Equals(dr["discount"]) &&
                            temp["itemname"].Equals(dr["itemname"]) &&
                            temp["IsGift"].Equals(dr["IsGift"]) &&
                            temp["saleeid"].Equals(dr["saleeid"])&&
                            temp["goodsnumber"].Equals(dr["goodsnumber"])&&
                            temp["validdate"].Equals(dr["validdate"])&&
                            temp["producedate"].Equals(dr["producedate"])&&
                            (SysDataCache.costway != CostWay.Batch || (SysDataCache.costway == CostWay.Batch && DigitUtils.ToPrice(temp["goodscostprice"]??"0") == DigitUtils.ToPrice(dr["goodscostprice"]??"0"))  )
                            ) {
                                var pid = temp["pid"].ToString();
                                // Serial numbers are joined only for goods that PtypeManager
                                // reports as serial-managed; for other goods the absorbed row's
                                // serial is dropped.
                                if (PtypeManager.IfPtypeSerial(pid))
                                {
                                    serial = serial + "я" + (temp["serial"] ?? "").ToString();
                                }
                            // Example: a base row with qty 1 and total 10 plus a matching row with
                            // qty 2 and total 20 leave one row with qty 3 and total 30.
                            qty += Convert.ToDecimal(temp["qty"]);
                            retailtotal += Convert.ToDecimal(temp["retailtotal"]);
                            total += Convert.ToDecimal(temp["total"]);
                            dt.Rows.Remove(temp);
                        }
                    }
                    // A merged quantity of zero removes the row, for example a row of 2 plus a
                    // matching row of -2. i is stepped back because the next row has moved into
                    // index i and would otherwise be skipped.
                    if (qty == 0) {//保存小票的时候，起初 行记录  条码是产品大包装条码编码，后台整理  baccode 批发价都为0 项商品都存在，去掉
                        dt.Rows.Remove(dr);
                        i--;
                    } else {
                        decimal oldPrice = Convert.ToDecimal(dr["price"]);
                        decimal retailPrice = Convert.ToDecimal(dr["retailprice"]);
                        dr["qty"] = qty;
                        dr["total"] = total;
                        dr["serial"] = serial;
                        dr["retailtotal"] = retailtotal;
                    }
                }
            }
            // CombineSerial runs on every remaining row, merged or not.
            CombineSerial(dt);
            return dt;
        }

        private static void CombineSerial(DataTable dt) {
            // Splits each serial string on 'я', drops empty pieces and rejoins the rest with a
            // single separator. For example, я456 becomes 456 and 12яя34я becomes 12я34; empty
            // serials are left alone.
            foreach (DataRow dr in dt.Rows) {
                string serial = (dr["serial"] ?? "").ToString();
                if (String.IsNullOrEmpty(serial)) {}
                else {
                    string[] serials = serial.Split('я');
                    var sb = new System.Text.StringBuilder();
                    foreach (string s in serials) {
                        if (String.IsNullOrEmpty(s)) {}
                        else sb.Append(s + "я");
                    }
                    dr["serial"] = sb.ToString().TrimEnd('я');
                }
            }
        }
    }   
}
