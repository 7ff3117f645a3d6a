/*
 * Maps table names to pairs of column-name dictionaries. For each table, one builder returns the
 * full set of columns, and a second builder with the WhereFields suffix returns the columns that
 * rows are matched on. Callers go through GetSyncFields and GetSyncWhereFields, which build a
 * method name by adding a suffix to the table name and then call that builder through reflection.
 * Adding a table therefore means adding two methods whose names follow this pattern exactly. The
 * builders keep no state and create a fresh dictionary on every call, so the two lookups can run
 * in any order and callers can change the results freely. Most entries pair a name with the
 * identical string, but a few pair a key with a different value, such as id with _Id.
 */
using System;
using System.Collections.Generic;

namespace Calmebex.PosUI
{
    /// <summary>
    /// Declares no fields, so an instance serves only as the target for the reflected builder
    /// calls, and any instance gives identical results.
    /// </summary>
    class DownLoadDataHelper
    {
        /// <summary>
        /// Looks for a non-public instance method named tableName followed by SyncFields. This
        /// covers both the internal builders and the private PosMonthEndConfig ones, but it would
        /// miss a public method. For example, tableName Ptype resolves to PtypeSyncFields. No
        /// IgnoreCase flag is passed, so the match is case-sensitive and ptype finds nothing.
        /// </summary>
        internal Dictionary<object, object> GetSyncFields(string tableName)
        {
            // Resolves against this class's own type rather than the runtime type, so a builder
            // must be declared here; one added only in a derived class is not found.
            Type t = typeof(DownLoadDataHelper);
            // If no method has the built name, GetMethod returns null and the Invoke call throws
            // NullReferenceException. A null tableName concatenates to just SyncFields and fails
            // the same way. Invoke gets null arguments because every builder takes none, and the
            // cast holds because each one returns Dictionary<object, object>.
            return (Dictionary<object, object>)t.GetMethod(tableName + "SyncFields", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(this, null);
        }

        /// <summary>
        /// Counterpart of GetSyncFields for the match columns. For example, Ptype resolves to
        /// PtypeSyncWhereFields, which returns only Pid.
        /// </summary>
        internal Dictionary<object, object> GetSyncWhereFields(string tableName)
        {
            Type t = typeof(DownLoadDataHelper);
            // Fails in the same ways on an unknown or null name. Every table here has both
            // builders, so a name that works with GetSyncFields also works here.
            return (Dictionary<object, object>)t.GetMethod(tableName + "SyncWhereFields", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(this, null);
        }

        internal Dictionary<object, object> GoodsStocksSyncFields()
        {
            // Lists the Ptypeid and Ktypeid columns beside Pid and Kid and avgcostprice. Only the
            // Pid and Kid pair is used for matching, so the other three columns are not part of
            // the match.
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["Ptypeid"] = "Ptypeid";
            fields["Ktypeid"] = "Ktypeid";
            fields["Pid"] = "Pid";
            fields["Kid"] = "Kid";
            fields["avgcostprice"] = "avgcostprice";

            return fields;
        }

        internal Dictionary<object, object> GoodsStocksSyncWhereFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            // A row matches only when both Pid and Kid are equal; neither column alone is the key.
            fields["Pid"] = "Pid";
            fields["Kid"] = "Kid";
            return fields;
        }
        internal Dictionary<object, object> PType_EntryCode_ExtSyncFields()
        {
            // Three columns, and the where-builder below repeats all of them.
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["Ptypeid"] = "Ptypeid";
            fields["EntryCode"] = "EntryCode";
            fields["IsDefaultEntryCode"] = "IsDefaultEntryCode";
            return fields;
        }

        internal Dictionary<object, object> PType_EntryCode_ExtSyncWhereFields()
        {
            // Identical to the field list, so a match needs equal Ptypeid, EntryCode and
            // IsDefaultEntryCode, and no column sits outside the match.
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["Ptypeid"] = "Ptypeid";
            fields["EntryCode"] = "EntryCode";
            fields["IsDefaultEntryCode"] = "IsDefaultEntryCode";

            return fields;
        }

        internal Dictionary<object, object> PType_Units_EntryCode_ExtSyncFields()
        {
            // Same shape as the PType_EntryCode_Ext list plus UnitsId.
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["Ptypeid"] = "Ptypeid";
            fields["EntryCode"] = "EntryCode";
            fields["UnitsId"] = "UnitsId";
            fields["IsDefaultEntryCode"] = "IsDefaultEntryCode";

            return fields;
        }

        internal Dictionary<object, object> PType_Units_EntryCode_ExtSyncWhereFields()
        {
            // Again every field is a match column, four in total.
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["Ptypeid"] = "Ptypeid";
            fields["EntryCode"] = "EntryCode";
            fields["UnitsId"] = "UnitsId";
            fields["IsDefaultEntryCode"] = "IsDefaultEntryCode";
            return fields;
        }
        internal Dictionary<object, object> CustomReferenceValueSyncFields()
        {
            // Rows are matched on id alone (see CustomReferenceValueSyncWhereFields), so itemsid,
            // ReferenId and Fullname are outside the match.
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["id"] = "id";
            fields["itemsid"] = "itemsid";
            fields["ReferenId"] = "ReferenId";
            fields["Fullname"] = "Fullname";
            return fields;
        }

        internal Dictionary<object, object> xw_SelfDataSyncFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            // Here the key id is paired with the value _Id rather than an identical string. The
            // where-builder repeats this exact pair, so any code that reads both keys and values
            // sees id on one side and _Id on the other.
            fields["id"] = "_Id";
            fields["UserCode"] = "UserCode";
            fields["FullName"] = "FullName";
            fields["DataTypeId"] = "DataTypeId";
            fields["PyCode"] = "PyCode";
            return fields;
        }

        internal Dictionary<object, object> PayConfigInfoSyncFields()
        {
            // Five columns matched on id alone, so appid, pid, paytype and keyword are outside the
            // match.
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["id"] = "id";
            fields["appid"] = "appid";
            fields["pid"] = "pid";
            fields["paytype"] = "paytype";
            fields["keyword"] = "keyword";
            return fields;
        }

        internal Dictionary<object, object> PayConfigInfoSyncWhereFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["id"] = "id";
            return fields;
        }


        internal Dictionary<object, object> xw_SelfDataTypeSyncFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            // The key is spelled Id here but id in xw_SelfDataTypeSyncWhereFields. String keys
            // compare case-sensitively, so the two dictionaries do not share that key, even though
            // both values are _Id.
            fields["Id"] = "_Id";
            fields["Name"] = "Name";
            return fields;
        }
        internal Dictionary<object, object> CustomReferenceValueSyncWhereFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            // Matches on id, one of the four columns listed in CustomReferenceValueSyncFields.
            fields["id"] = "id";
            return fields;
        }
        internal Dictionary<object, object> xw_SelfDataSyncWhereFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            // Same id to _Id pair as the field list, so the match uses the one entry whose two
            // sides differ.
            fields["id"] = "_Id";
            return fields;
        }

        internal Dictionary<object, object> xw_SelfDataTypeSyncWhereFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            // Lowercase id here, unlike the Id key in xw_SelfDataTypeSyncFields.
            fields["id"] = "_Id";
            return fields;
        }

        internal Dictionary<object, object> PosLoginUserSyncFields()
        {
            // Eight columns for the login-user table, matched on UserCode only (see
            // PosLoginUserSyncWhereFields).
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["fullname"] = "fullname";
            fields["UserCode"] = "UserCode";
            fields["lim"] = "lim";
            fields["password"] = "password";
            fields["etypeid"] = "etypeid";
            fields["eid"] = "eid";
            fields["maxpre"] = "maxpre";
            fields["saleminvalue"] = "saleminvalue";
            return fields;
        }

        internal Dictionary<object, object> PosSaleEmployeeSyncFields()
        {
            // A four-column subset of the login-user columns (fullname, UserCode, etypeid and
            // eid), also matched on UserCode.
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["fullname"] = "fullname";
            fields["UserCode"] = "UserCode";
            fields["etypeid"] = "etypeid";
            fields["eid"] = "eid";
            return fields;
        }
        internal Dictionary<object, object> POSPtypeShortCutConfigSyncFields()
        {
            // id is among the fields, but the where-builder below matches on pid instead.
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["id"] = "id";
            fields["pid"] = "pid";
            fields["shortcut"] = "shortcut";
            return fields;
        }
        internal Dictionary<object, object> PosSaleEmployeeSyncWhereFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["UserCode"] = "UserCode";

            return fields;
        }
        internal Dictionary<object, object> POSPtypeShortCutConfigSyncWhereFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            // Matching on pid rather than id means id and shortcut are both outside the match.
            fields["pid"] = "pid";

            return fields;
        }

        internal Dictionary<object, object> DigitConfigurationSyncFields()
        {
            // Five columns, matched on itemid alone in DigitConfigurationSyncWhereFields.
            Dictionary<object, object> fields = new Dictionary<object, object>();

            fields["itemid"] = "itemid";
            fields["itemname"] = "itemname";
            fields["displayname"] = "displayname";
            fields["decimaldigit"] = "decimaldigit";
            fields["numberformat"] = "numberformat";

            return fields;
        }

        internal Dictionary<object, object> DigitConfigurationSyncWhereFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            // Only itemid is compared, so itemname, displayname, decimaldigit and numberformat are
            // outside the match.
            fields["itemid"] = "itemid";

            return fields;
        }


        internal Dictionary<object, object> PosLoginUserSyncWhereFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            // Same match column as PosSaleEmployeeSyncWhereFields.
            fields["UserCode"] = "UserCode";

            return fields;
        }

        internal Dictionary<object, object> Ac_CurrencySyncFields()
        {
            // CId is listed as a field, but Ac_CurrencySyncWhereFields matches on UserCode
            // instead.
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["CId"] = "CId";
            fields["UserCode"] = "UserCode";
            fields["FullName"] = "FullName";
            fields["Rate"] = "Rate";
            fields["BasisType"] = "BasisType";
            return fields;
        }
        internal Dictionary<object, object> PosFlowNoPrefixSyncFields()
        {
            // The table's own ID is listed, but the match column in PosFlowNoPrefixSyncWhereFields
            // is FlowNoConfigID.
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["ID"] = "ID";
            fields["FlowNoConfigID"] = "FlowNoConfigID";
            fields["PrefixCode"] = "PrefixCode";
            fields["PrefixType"] = "PrefixType";
            fields["PrefixLen"] = "PrefixLen";
            fields["PrefixVal"] = "PrefixVal";
            fields["IsEnabled"] = "IsEnabled";
            return fields;
        }
        internal Dictionary<object, object> PosFlowNoPrefixSyncWhereFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            // Only FlowNoConfigID is compared; ID, PrefixCode, PrefixType, PrefixLen, PrefixVal
            // and IsEnabled are outside the match.
            fields["FlowNoConfigID"] = "FlowNoConfigID";
            return fields;
        }
        internal Dictionary<object, object> PosFlowNoConfigSyncFields()
        {
            // ID is listed, but PosFlowNoConfigSyncWhereFields matches on PosCode instead.
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["ID"] = "ID";
            fields["PosCode"] = "PosCode";
            fields["IsDiy"] = "IsDiy";
            fields["FlowNoLen"] = "FlowNoLen";
            fields["FlowNoStartVal"] = "FlowNoStartVal";
            fields["SplitSign"] = "SplitSign";
            return fields;
        }
        internal Dictionary<object, object> PosFlowNoConfigSyncWhereFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["PosCode"] = "PosCode";
            return fields;
        }

        internal Dictionary<object, object> Ac_ItemsSyncFields()
        {
            // Nid is listed, but Ac_ItemsSyncWhereFields matches on UserCode, as the currency
            // table does.
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["Nid"] = "Nid";
            fields["UserCode"] = "UserCode";
            fields["FullName"] = "FullName";
            fields["Name"] = "Name";
            fields["CreateBank"] = "CreateBank";
            fields["BankType"] = "BankType";
            fields["IsBank"] = "IsBank";
            fields["TypeName"] = "TypeName";
            return fields;
        }
        internal Dictionary<object, object> Ac_CurrencySyncWhereFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            // UserCode is the match column, not CId.
            fields["UserCode"] = "UserCode";
            return fields;
        }
        internal Dictionary<object, object> Ac_ItemsSyncWhereFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            // UserCode is the match column, not Nid.
            fields["UserCode"] = "UserCode";
            return fields;
        }

        internal Dictionary<object, object> PType_Units_ExtSyncFields()
        {
            // Seven columns, matched on the PID and UnitsID pair in
            // PType_Units_ExtSyncWhereFields.
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["PID"] = "PID";
            fields["UnitsID"] = "UnitsID";
            // The key UnitsName is paired with the value FullName, the only entry in this builder
            // whose two sides differ.
            fields["UnitsName"] = "FullName";
            fields["Rate"] = "Rate";
            fields["RateType"] = "RateType";
            fields["EntryCode"] = "EntryCode";
            fields["IsDefaultUnit"] = "IsDefaultUnit";
            return fields;
        }

        internal Dictionary<object, object> PType_Units_ExtSyncWhereFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            // Both PID and UnitsID must be equal for a row to match.
            fields["PID"] = "PID";
            fields["UnitsID"] = "UnitsID";
            return fields;
        }

        internal Dictionary<object, object> SysdataSyncFields()
        {
            // SubNo is listed, but SysdataSyncWhereFields matches on SubName instead.
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["SubNo"] = "SubNo";
            fields["SubName"] = "SubName";
            fields["SubValue"] = "SubValue";
            fields["SubComment"] = "SubComment";
            return fields;
        }

        internal Dictionary<object, object> SysdataSyncWhereFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["SubName"] = "SubName";
            return fields;
        }

        internal Dictionary<object, object> PtypeSyncFields()
        {
            // Lists 25 columns whose keys mix casing, such as Pid beside baseUnitId and plucode.
            // String keys compare ordinally, so a lookup must use exactly this spelling. Rows are
            // matched on Pid alone.
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["Pid"] = "Pid";
            fields["UserCode"] = "UserCode";
            fields["FullName"] = "FullName";
            fields["Name"] = "Name";
            fields["PyCode"] = "PyCode";
            fields["EntryCode"] = "EntryCode";
            fields["Standard"] = "Standard";
            fields["customitemid"] = "customitemid";
            fields["customitemfrom"] = "customitemfrom";
            fields["customitemname"] = "customitemname";
            fields["deleted"] = "deleted";
            fields["recprice"] = "recprice";
            fields["ifusegoodsnum"] = "ifusegoodsnum";
            fields["ifserial"] = "ifserial";
            fields["iscombinationproduct"] = "iscombinationproduct";
            fields["parentfullname"] = "parentfullname";
            fields["type"] = "type";
            fields["isservice"] = "isservice";
            fields["isscaleweight"] = "isscaleweight";
            fields["ScaleWeightType"] = "ScaleWeightType";
            fields["baseUnitId"] = "baseUnitId";
            fields["comment"] = "comment";
            fields["SaleUnitId"] = "SaleUnitId";
            fields["typeid"] = "typeid";
            fields["plucode"] = "plucode";
            return fields;
        }

        internal Dictionary<object, object> PtypeSyncWhereFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["Pid"] = "Pid";
            return fields;
        }


        internal Dictionary<object, object> PosConfigInfoSyncFields()
        {
            // The largest column list here: 64 assignments that leave 63 distinct entries because
            // of the repeated key below. Rows are matched on ID only.
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["ID"] = "ID";
            fields["UserCode"] = "UserCode";
            fields["FullName"] = "FullName";
            fields["KUserCode"] = "KUserCode";
            fields["KFullName"] = "KFullName";
            fields["SUserCode"] = "SUserCode";
            fields["SFullName"] = "SFullName";
            fields["StypeId"] = "StypeId";
            fields["BtypeId"] = "BtypeId";
            fields["StypePriceType"] = "StypePriceType";
            fields["CompanyName"] = "CompanyName";
            fields["CompanyTel"] = "CompanyTel";
            fields["SID"] = "SID";
            fields["BID"] = "BID";
            fields["KID"] = "KID";
            fields["BankCardID"] = "BankCardID";
            fields["CashID"] = "CashID";
            fields["VIPMoneyID"] = "VIPMoneyID";
            fields["CouponMoneyID"] = "CouponMoneyID";
            fields["PassType"] = "PassType";
            fields["PermitSaleEmployee"] = "PermitSaleEmployee";
            fields["canclezeroway"] = "canclezeroway";
            fields["canclezerotype"] = "canclezerotype";
            fields["lowlowestsaleprice"] = "lowlowestsaleprice";
            fields["lowlastbuyprice"] = "lowlastbuyprice";
            fields["highhighestsaleprice"] = "highhighestsaleprice";
            fields["lowavgcostprice"] = "lowavgcostprice";
            fields["codesearchway"] = "codesearchway";
            fields["stockqueryrange"] = "stockqueryrange";
            fields["permitmakevipcard"] = "permitmakevipcard";
            fields["permitvipcardrecharge"] = "permitvipcardrecharge";
            fields["permitshowbatchno"] = "permitshowbatchno";
            fields["permitshowbatchtime"] = "permitshowbatchtime";
            fields["permitsavenonnumber"] = "permitsavenonnumber";
            fields["bfullname"] = "bfullname";
            fields["displayptypepic"] = "displayptypepic";
            fields["displayadvpic"] = "displayadvpic";
            fields["frequencysecond"] = "frequencysecond";
            fields["rememberemployee"] = "rememberemployee";
            fields["enablemultipleaccounts"] = "enablemultipleaccounts";
            fields["autopromotions"] = "autopromotions";
            fields["posnotposting"] = "posnotposting";
            fields["alipayid"] = "alipayid";
            fields["allinpayid"] = "allinpayid";
            fields["wxpayid"] = "wxpayid";
            fields["JFPayId"] = "JFPayId";
            // Assigning an existing key through the indexer replaces its value instead of
            // throwing, as Add would, so the dictionary keeps one enablemultipleaccounts entry.
            fields["enablemultipleaccounts"] = "enablemultipleaccounts";
            fields["enablebtype"] = "enablebtype";
            fields["pycode"] = "pycode";
            fields["enablemonthend"] = "enablemonthend";
            // ToLower turns AllowTransferGoods into allowtransfergoods on both sides. The word has
            // no capital I, so culture-specific casing rules give the same result.
            fields["AllowTransferGoods".ToLower()] = "AllowTransferGoods".ToLower();
            fields["samegoodsumqty"] = "samegoodsumqty";
            fields["pricebillindexid"] = "pricebillindexid";
            fields["forefroegroundstock"] = "forefroegroundstock";
            fields["vippriceset"] = "vippriceset";
            fields["weightpriceset"] = "weightpriceset";
            fields["barcodetype"] = "barcodetype";
            fields["prepricenum"] = "prepricenum";
            fields["autozeroui"] = "autozeroui";
            fields["serialptypejs"] = "serialptypejs";
            fields["custompay1"] = "custompay1";
            fields["custompay2"] = "custompay2";
            fields["custompayname1"] = "custompayname1";
            fields["custompayname2"] = "custompayname2";
            return fields;
        }
        internal Dictionary<object, object> PosConfigInfoSyncWhereFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["ID"] = "ID";
            return fields;
        }

        internal Dictionary<object, object> Ptype_PriceSyncFields()
        {
            // Ten numbered PreSalePrice columns plus RetailPrice, TopSalePrice, LowSalePrice and
            // recamgstypebuyprice, next to Pid and UnitID.
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["Pid"] = "Pid";
            fields["UnitID"] = "UnitID";
            fields["PreSalePrice1"] = "PreSalePrice1";
            fields["PreSalePrice2"] = "PreSalePrice2";
            fields["PreSalePrice3"] = "PreSalePrice3";
            fields["PreSalePrice4"] = "PreSalePrice4";
            fields["PreSalePrice5"] = "PreSalePrice5";
            fields["PreSalePrice6"] = "PreSalePrice6";
            fields["PreSalePrice7"] = "PreSalePrice7";
            fields["PreSalePrice8"] = "PreSalePrice8";
            fields["PreSalePrice9"] = "PreSalePrice9";
            fields["PreSalePrice10"] = "PreSalePrice10";
            fields["RetailPrice"] = "RetailPrice";
            fields["TopSalePrice"] = "TopSalePrice";
            fields["LowSalePrice"] = "LowSalePrice";
            fields["recamgstypebuyprice"] = "recamgstypebuyprice";
            return fields;
        }

        internal Dictionary<object, object> Ptype_PriceSyncWhereFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            // Only Pid is compared, although UnitID is one of the fields.
            fields["Pid"] = "Pid";
            return fields;
        }


        internal Dictionary<object, object> Ptype_STypePriceSyncFields()
        {
            // The same price columns as Ptype_PriceSyncFields except the last: this list has
            // RecPrice where that one has recamgstypebuyprice.
            Dictionary<object, object> fields = new Dictionary<object, object>();

            fields["Pid"] = "Pid";
            fields["UnitID"] = "UnitID";
            fields["PreSalePrice1"] = "PreSalePrice1";
            fields["PreSalePrice2"] = "PreSalePrice2";
            fields["PreSalePrice3"] = "PreSalePrice3";
            fields["PreSalePrice4"] = "PreSalePrice4";
            fields["PreSalePrice5"] = "PreSalePrice5";
            fields["PreSalePrice6"] = "PreSalePrice6";
            fields["PreSalePrice7"] = "PreSalePrice7";
            fields["PreSalePrice8"] = "PreSalePrice8";
            fields["PreSalePrice9"] = "PreSalePrice9";
            fields["PreSalePrice10"] = "PreSalePrice10";
            fields["RetailPrice"] = "RetailPrice";
            fields["TopSalePrice"] = "TopSalePrice";
            fields["LowSalePrice"] = "LowSalePrice";
            fields["RecPrice"] = "RecPrice";

            return fields;
        }

        /// <summary>
        /// Unlike Ptype_Price, the table holds one row per unit, so rows are matched on Pid and UnitID.
        /// </summary>
        internal Dictionary<object, object> Ptype_STypePriceSyncWhereFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["Pid"] = "Pid";
            fields["UnitID"] = "UnitID";

            return fields;
        }

        internal Dictionary<object, object> PriceBillIndexSyncFields()
        {
            // Eight columns, matched on ID only (see PriceBillIndexSyncWhereFields).
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["ID"] = "ID";
            fields["UserCode"] = "UserCode";
            fields["FullName"] = "FullName";
            fields["CID"] = "CID";
            fields["IsFreePrice"] = "IsFreePrice";
            fields["IsUnitPrice"] = "IsUnitPrice";
            fields["IsDiscount"] = "IsDiscount";
            fields["IsRate"] = "IsRate";
            return fields;
        }

        internal Dictionary<object, object> PriceBillIndexSyncWhereFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["ID"] = "ID";
            return fields;
        }

        internal Dictionary<object, object> PriceDetailSyncFields()
        {
            // Rows are matched on ID alone, so PriceBillIndexID, Pid and UnitId are ordinary
            // fields here, not match columns.
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["ID"] = "ID";
            fields["PriceBillIndexID"] = "PriceBillIndexID";
            fields["Pid"] = "Pid";
            fields["FreeID"] = "FreeID";
            fields["IsCombined"] = "IsCombined";
            fields["UnitId"] = "UnitId";
            fields["PriceStyle"] = "PriceStyle";
            fields["Price"] = "Price";
            fields["Discount"] = "Discount";
            fields["DiscountPrice"] = "DiscountPrice";
            fields["BeforeRetailPrice"] = "BeforeRetailPrice";
            fields["Tax"] = "Tax";
            fields["TaxPrice"] = "TaxPrice";
            fields["IsPriceControl"] = "IsPriceControl";
            return fields;
        }

        internal Dictionary<object, object> PriceDetailSyncWhereFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["ID"] = "ID";
            return fields;
        }

        internal Dictionary<object, object> PriceRuleSyncFields()
        {
            // Fifteen columns covering dates, times and the enable flags, matched on ID only.
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["ID"] = "ID";
            fields["UserCode"] = "UserCode";
            fields["FullName"] = "FullName";
            fields["PriceBillIndexID"] = "PriceBillIndexID";
            fields["VipConfig"] = "VipConfig";
            fields["EConfig"] = "EConfig";
            fields["StartDate"] = "StartDate";
            fields["EndDate"] = "EndDate";
            fields["StartTime"] = "StartTime";
            fields["EndTime"] = "EndTime";
            fields["PriceDay"] = "PriceDay";
            fields["bid"] = "bid";
            fields["VipEnable"] = "VipEnable";
            fields["BtypeEnable"] = "BtypeEnable";
            fields["VBEnable"] = "VBEnable";
            return fields;
        }

        internal Dictionary<object, object> PriceRuleSyncWhereFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["ID"] = "ID";
            return fields;
        }

        internal Dictionary<object, object> PriceRule_Detail_VipConfigSyncFields()
        {
            // Has no ID column. Rows match on the PriceRuleID and VipTypeID pair, which leaves
            // StartCardNum and EndCardNum outside the match.
            Dictionary<object, object> fields = new Dictionary<object, object>();

            fields["PriceRuleID"] = "PriceRuleID";
            fields["VipTypeID"] = "VipTypeID";
            fields["StartCardNum"] = "StartCardNum";
            fields["EndCardNum"] = "EndCardNum";
            return fields;
        }

        internal Dictionary<object, object> PriceRule_Detail_VipConfigSyncWhereFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            // Both columns must be equal for a row to match.
            fields["PriceRuleID"] = "PriceRuleID";
            fields["VipTypeID"] = "VipTypeID";
            return fields;
        }

        internal Dictionary<object, object> PriceRule_Detail_EConfigSyncFields()
        {
            // Only two columns, and PriceRule_Detail_EConfigSyncWhereFields uses both of them for
            // matching.
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["PriceRuleID"] = "PriceRuleID";
            fields["Eid"] = "Eid";
            return fields;
        }

        internal Dictionary<object, object> PriceRule_Detail_EConfigSyncWhereFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["PriceRuleID"] = "PriceRuleID";
            fields["Eid"] = "Eid";
            return fields;
        }

        internal Dictionary<object, object> PriceRulePrioritySyncFields()
        {
            // Lists an ID, but PriceRulePrioritySyncWhereFields matches on PriceRuleID and Sid
            // instead, which leaves ID and SortID outside the match.
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["ID"] = "ID";
            fields["PriceRuleID"] = "PriceRuleID";
            fields["Sid"] = "Sid";
            fields["SortID"] = "SortID";
            return fields;
        }

        internal Dictionary<object, object> PriceRulePrioritySyncWhereFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            // The pair must match together, as in the other PriceRule detail where-builders.
            fields["PriceRuleID"] = "PriceRuleID";
            fields["Sid"] = "Sid";
            return fields;
        }

        internal Dictionary<object, object> PromoRule_Detail_EConfigSyncFields()
        {
            // Unlike the PriceRule detail tables, each PromoRule_Detail table lists an ID and
            // matches on it alone.
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["ID"] = "ID";
            fields["PromoRuleID"] = "PromoRuleID";
            fields["Eid"] = "Eid";
            return fields;
        }

        internal Dictionary<object, object> PromoRule_Detail_EConfigSyncWhereFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["ID"] = "ID";
            return fields;
        }

        internal Dictionary<object, object> PromoRule_Detail_PConfigSyncFields()
        {
            // Matched on ID alone, so PromoRuleID and Pid are outside the match.
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["ID"] = "ID";
            fields["PromoRuleID"] = "PromoRuleID";
            fields["Pid"] = "Pid";

            return fields;
        }

        internal Dictionary<object, object> PromoRule_Detail_PConfigSyncWhereFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["ID"] = "ID";
            return fields;
        }

        internal Dictionary<object, object> PromoRule_Detail_VipConfigSyncFields()
        {
            // Matched on ID alone, unlike PriceRule_Detail_VipConfig, which matches on its rule
            // and VIP type pair.
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["ID"] = "ID";
            fields["PromoRuleID"] = "PromoRuleID";
            fields["VipTypeID"] = "VipTypeID";
            return fields;
        }

        internal Dictionary<object, object> PromoRule_Detail_VipConfigSyncWhereFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["ID"] = "ID";
            return fields;
        }

        internal Dictionary<object, object> PromoRuleSyncFields()
        {
            // Twenty-two columns, matched on ID only (see PromoRuleSyncWhereFields).
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["ID"] = "ID";
            fields["BillCode"] = "BillCode";
            fields["FullName"] = "FullName";
            fields["PromoStylePtype"] = "PromoStylePtype";
            fields["PromoStyleDiscount"] = "PromoStyleDiscount";
            fields["VipConfig"] = "VipConfig";
            fields["EConfig"] = "EConfig";
            fields["PConfig"] = "PConfig";
            fields["CalculateStyle"] = "CalculateStyle";
            fields["BindType"] = "BindType";
            fields["ReachCondition"] = "ReachCondition";
            fields["AccumulatedProfits"] = "AccumulatedProfits";
            fields["DoubleDiscount"] = "DoubleDiscount";
            fields["StartDate"] = "StartDate";
            fields["EndDate"] = "EndDate";
            fields["StartTime"] = "StartTime";
            fields["EndTime"] = "EndTime";
            fields["PriceDay"] = "PriceDay";
            fields["GiftsType"] = "GiftsType";
            fields["PromoType"] = "PromoType";
            fields["PriceMonthDay"] = "PriceMonthDay";
            fields["PriceMonthWeek"] = "PriceMonthWeek";
            fields["PriceMonthWeekType"] = "PriceMonthWeekType";

            return fields;
        }

        internal Dictionary<object, object> PromoRuleSyncWhereFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["ID"] = "ID";
            return fields;
        }
        internal Dictionary<object, object> PromoRule_Detail_PromotConfigSyncFields()
        {
            // Fourteen columns, matched on ID alone like the other PromoRule_Detail tables.
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["ID"] = "ID";
            fields["PromoRuleID"] = "PromoRuleID";
            fields["PromoStylePtype"] = "PromoStylePtype";
            fields["PromoStyleDiscount"] = "PromoStyleDiscount";
            fields["BuyTotal"] = "BuyTotal";
            fields["BuyQty"] = "BuyQty";
            fields["DisCount"] = "DisCount";
            fields["Pid"] = "Pid";
            fields["Qty"] = "Qty";
            fields["OtherTotal"] = "OtherTotal";
            fields["GiftTypeID"] = "GiftTypeID";
            fields["CardTypeID"] = "CardTypeID";
            fields["Bindpid"] = "Bindpid";
            fields["InDatesNum"] = "InDatesNum";
            return fields;
        }

        internal Dictionary<object, object> PromoRule_Detail_PromotConfigSyncWhereFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["ID"] = "ID";
            return fields;
        }

        internal Dictionary<object, object> BTypeSyncFields()
        {
            // Keys are all lowercase here. Rows are matched on bid, so btypeid is outside the
            // match.
            Dictionary<object, object> fields = new Dictionary<object, object>();

            fields["bid"] = "bid";
            fields["usercode"] = "usercode";
            fields["fullname"] = "fullname";
            fields["btypeid"] = "btypeid";

            return fields;
        }

        internal Dictionary<object, object> BTypeSyncWhereFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["bid"] = "bid";

            return fields;
        }
        internal Dictionary<object, object> StockSyncFields()
        {
            // Rows are matched on kid; ktypeid, stypeid and sid are outside the match.
            Dictionary<object, object> fields = new Dictionary<object, object>();

            fields["kid"] = "kid";
            fields["usercode"] = "usercode";
            fields["fullname"] = "fullname";
            fields["ktypeid"] = "ktypeid";
            fields["stypeid"] = "stypeid";
            fields["sid"] = "sid";

            return fields;
        }

        internal Dictionary<object, object> StockSyncWhereFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["kid"] = "kid";

            return fields;
        }

        internal Dictionary<object, object> WeighBeamConfigSyncFields()
        {
            // Has no single ID column. WeighBeamConfigSyncWhereFields repeats all six columns, so
            // a match needs every one of them to be equal.
            Dictionary<object, object> fields = new Dictionary<object, object>();

            fields["RecogniseAmount"] = "RecogniseAmount";
            fields["RecogniseCode"] = "RecogniseCode";
            fields["CodingAmount"] = "CodingAmount";
            fields["PriceAmount"] = "PriceAmount";
            fields["WeightAmount"] = "WeightAmount";
            fields["XiaoYanAmount"] = "XiaoYanAmount";

            return fields;
        }

        internal Dictionary<object, object> WeighBeamConfigSyncWhereFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["RecogniseAmount"] = "RecogniseAmount";
            fields["RecogniseCode"] = "RecogniseCode";
            fields["CodingAmount"] = "CodingAmount";
            fields["PriceAmount"] = "PriceAmount";
            fields["WeightAmount"] = "WeightAmount";
            fields["XiaoYanAmount"] = "XiaoYanAmount";

            return fields;
        }

        /// <summary>
        /// Declared private rather than internal; the NonPublic flag in GetSyncFields still finds
        /// it.
        /// </summary>
        private Dictionary<object, object> PosMonthEndConfigSyncFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            // Matched on posid alone, so year, month, enddate and endtime are outside the match.
            fields["posid"] = "posid";
            fields["year"] = "year";
            fields["month"] = "month";
            fields["enddate"] = "enddate";
            fields["endtime"] = "endtime";

            return fields;
        }

        private Dictionary<object, object> PosMonthEndConfigSyncWhereFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["posid"] = "posid";

            return fields;
        }


        internal Dictionary<object, object> PType_EntryCodeSyncFields()
        {
            // Same three columns as in PType_Units_EntryCode_Ext minus IsDefaultEntryCode, but
            // with a different match, described below.
            Dictionary<object, object> fields = new Dictionary<object, object>();

            fields["Ptypeid"] = "Ptypeid";
            fields["EntryCode"] = "EntryCode";
            fields["UnitsId"] = "UnitsId";

            return fields;
        }

        internal Dictionary<object, object> PType_EntryCodeSyncWhereFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            // Matches on EntryCode alone, whereas PType_Units_EntryCode_ExtSyncWhereFields
            // compares all four of its columns.
            fields["EntryCode"] = "EntryCode";

            return fields;
        }
        internal Dictionary<object, object> ElectronicScaleInterfaceConfigSyncFields()
        {
            // Fifteen columns, matched on ID only in
            // ElectronicScaleInterfaceConfigSyncWhereFields.
            Dictionary<object, object> fields = new Dictionary<object, object>();

            fields["ID"] = "ID";
            fields["InterfaceCode"] = "InterfaceCode";
            fields["InterfaceName"] = "InterfaceName";
            fields["ElectronicScaleTypeId"] = "ElectronicScaleTypeId";
            fields["EntryCodeFormatId"] = "EntryCodeFormatId";
            fields["SendPrice"] = "SendPrice";
            fields["QtyDigitLenth"] = "QtyDigitLenth";
            fields["MoneyDigitLenth"] = "MoneyDigitLenth";
            fields["SendCode"] = "SendCode";
            fields["SendName"] = "SendName";
            fields["Comment"] = "Comment";
            fields["CreateDate"] = "CreateDate";
            fields["UpdateTime"] = "UpdateTime";
            fields["EtypeId"] = "EtypeId";
            fields["UpdateE"] = "UpdateE";

            return fields;
        }

        internal Dictionary<object, object> ElectronicScaleInterfaceConfigSyncWhereFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["ID"] = "ID";

            return fields;
        }

        internal Dictionary<object, object> PosColumnConfigSyncFields()
        {
            // etypeid and columnname are listed, but PosColumnConfigSyncWhereFields matches on
            // posid only.
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["etypeid"] = "etypeid";
            fields["posid"] = "posid";
            fields["columnname"] = "columnname";
            fields["display"] = "display";
            return fields;
        }

        internal Dictionary<object, object> PosColumnConfigSyncWhereFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();

            // Only posid is compared, so etypeid, columnname and display are all outside the
            // match.
            fields["posid"] = "posid";
            return fields;
        }


        internal Dictionary<object, object> POSPayTypeSyncFields()
        {
            // Six columns; Priority, Shortcutkey and AtypeProject are not part of the match.
            Dictionary<object, object> fields = new Dictionary<object, object>();
            fields["ID"] = "ID";
            fields["UserCode"] = "UserCode";
            fields["FullName"] = "FullName";
            fields["Priority"] = "Priority";
            fields["Shortcutkey"] = "Shortcutkey";
            fields["AtypeProject"] = "AtypeProject";
            return fields;
        }

        internal Dictionary<object, object> POSPayTypeSyncWhereFields()
        {
            Dictionary<object, object> fields = new Dictionary<object, object>();
            // Three match columns here: ID, UserCode and FullName must all be equal for a row to
            // match.
            fields["ID"] = "ID";
            fields["UserCode"] = "UserCode";
            fields["FullName"] = "FullName";
            return fields;
        }


    }
}
