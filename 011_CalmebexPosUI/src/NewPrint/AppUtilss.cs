/*
 * Builds fixed print-configuration payloads for several POS receipt layouts and returns each one
 * as a JSON string. Each method fills a new BillData with a report name and reportNumber -1. It
 * then adds an array of MasterField header entries, each made from three strings, and an array of
 * DetailField columns that pair a label with a row key. A DetailData holds the row dictionaries
 * keyed by those same column keys, and the whole object is serialized with the Carpa
 * JavaScriptSerializer. The methods share no state and can be called in any order. Only
 * GetPosClearData reads outside state: the two custom payment names in PosConfigInfo, which decide
 * which header layout it emits.
 */
using Carpa.Web.Ajax;
using System.Collections.Generic;

namespace Calmebex.PosUI.NewPrint
{
    /// <summary>
    /// Static holder for the layout builders. Every call constructs its BillData, field arrays and
    /// row dictionaries from scratch, so no object outlives a call and one caller's result can't
    /// affect another's.
    /// </summary>
    static class AppUtilss
    {
        /// <summary>
        /// Layout for cash paid in or out at a POS. It has eight header entries, three columns and
        /// two literal rows, and is serialized the same way as every other builder here.
        /// </summary>
        public static string GetDataJson()
        {
            BillData data = new BillData();
            data.reportName = "POS出入款打印配置文件";
            // Every builder in this class sets reportNumber to -1, so a new builder that follows
            // the same pattern should do the same.
            data.reportNumber = -1;
            // Header entries are serialized in array order, so their position here is their
            // position in the JSON. The second string varies between "jsr", "hj" and "" and is
            // passed through without being interpreted in this code.
            data.masterFields = new MasterField[]{
                new MasterField("序号", "jsr", "1"),
                new MasterField("职员编号", "hj", "10086"),
                new MasterField("职员名称", "hj", "王二"),
                new MasterField("状态", "hj", "出款"),
                new MasterField("时间", "hj", "2015-05-05"),
                new MasterField("POS机编号", "hj", "pos1"),
                new MasterField("POS机名称", "hj", "1号pos机"),
                new MasterField("金额", "", "1000")
            };
            // The second string of each DetailField is the key that the row dictionaries below
            // must use. For example, the "price" column is filled from name1["price"], which is
            // "31" for the first row.
            data.detailFields = new DetailField[]{
                new DetailField("商品名称","goodsname"),
                new DetailField("价格","price"),
                new DetailField("条码","barcode"),
            };
            DetailData detail = new DetailData();
            // itemCount is assigned by hand rather than taken from itemList.Count. Adding or
            // removing a row here therefore means changing this number as well.
            detail.itemCount = 2;
            detail.itemList = new List<IDictionary<string, string>>();
            // Each row is its own dictionary keyed by column key. A key missing from a dictionary
            // simply has no entry in that row's JSON object.
            IDictionary<string, string> name1 = new Dictionary<string, string>();
            name1["goodsname"] = "sp1";
            name1["price"] = "31";
            name1["barcode"] = "1212121211";
            IDictionary<string, string> name2 = new Dictionary<string, string>();
            name2["goodsname"] = "sp2";
            name2["price"] = "12";
            name2["barcode"] = "ttttttttt";
            detail.itemList.Add(name1);
            detail.itemList.Add(name2);
            data.detailData = detail;
            // The serializer instance is created per call. The JSON text it produces is the
            // method's only output; nothing is cached.
            string json = JavaScriptSerializer.CreateInstance().Serialize(data);
            return json;
        }
        /// <summary>
        /// POS优惠券出退库打印
        /// </summary>
        /// <returns></returns>
        public static string GetCouponData()
        {
            BillData data = new BillData();
            data.reportName = "优惠券出库退库打印配置文件";
            data.reportNumber = -1;
            data.masterFields = new MasterField[]{
                new MasterField("POS机号", "", "AP-001"),
                new MasterField("出退库单号标题", "", "出库单号："),
                new MasterField("出退库单号", "", "YHCK-00001"),
                new MasterField("日期", "", "2018-02-07"),
                new MasterField("发退券人标题", "", "  发券人："),
                new MasterField("发退券人", "", "张三"),
                new MasterField("合计", "", "100.00"),
                new MasterField("收退款总额标题", "", "收款总额："),
                new MasterField("收退款总额", "", "150.00"),
                new MasterField("应收退标题", "", "应收："),
                new MasterField("应收退", "", "100.00"),
                new MasterField("折扣总额", "", "0.00"),
                new MasterField("找回", "", "50.00"),
                new MasterField("抹零金额", "", "0.11")
            };
            data.detailFields = new DetailField[]{
                new DetailField("券编码","CouponCode"),
                new DetailField("券名称","CouponName"),
                new DetailField("金额","CouponPrice"),
            };
            DetailData detail = new DetailData();
            // Three rows are produced by the loop below, matching this count of 3.
            detail.itemCount = 3;
            detail.itemList = new List<IDictionary<string, string>>();
            // Generates three coupon rows from the index alone. The code is "Q00" + (i + 1),
            // giving Q001, Q002 and Q003. The name is picked by the nested conditional: i == 0
            // takes the first name, i == 1 the second, and any other index the third.
            for (int i = 0; i < 3; i++)
            {
                // A fresh dictionary is created on every iteration because the list stores
                // references. Reusing one dictionary would leave all three rows showing the last
                // iteration's values.
                IDictionary<string, string> name1 = new Dictionary<string, string>();
                name1["CouponCode"] = "Q00" + (i + 1);
                name1["CouponName"] = i == 0 ? "双十一促销券" : (i == 1 ? "周年庆" : "五一促销券");
                // Appending "" turns the int into a string, because every row value must be a
                // string. For i = 2 this gives (2 + 1) * 10 = 30, stored as "30", so the three
                // rows carry "10", "20" and "30".
                name1["CouponPrice"] = (i + 1) * 10 + "";
                detail.itemList.Add(name1);
            }
            data.detailData = detail;
            string json = JavaScriptSerializer.CreateInstance().Serialize(data);
            return json;
        }
        /// <summary>
        /// 日结小票打印
        /// </summary>
        /// <returns></returns>
        public static string GetDayj()
        {
            BillData data = new BillData();
            data.reportName = "POS日结打印配置文件";
            data.reportNumber = -1;
            // Twelve header entries for the day-end slip. As in the coupon layout, the 零售单 and
            // 零售退货 entries each have a matching 标题 entry that holds the caption text.
            data.masterFields = new MasterField[]{
                new MasterField("合计", "", "100"),
                new MasterField("零售单标题", "", "零售单"),
                new MasterField("零售单", "", "1"),
                new MasterField("零售退货标题", "", "零售退货"),
                new MasterField("零售退货", "", "2"),
                new MasterField("开始单号", "", "10086"),
                new MasterField("结束单号", "", "10087"),
                new MasterField("日结时间", "", "2017-01-01"),
                new MasterField("打印时间", "", "2017-01-01"),
                new MasterField("门店名称", "", "测试门店"),
                new MasterField("单据数合计", "", "2"),
                new MasterField("日结状态", "", "未日结")
            };
            // The column keys are ShopType, inMoney and barcode, and the loop below fills exactly
            // these three keys in each row.
            data.detailFields = new DetailField[]{
                new DetailField("销售类型","ShopType"),
                new DetailField("收款方式","inMoney"),
                new DetailField("实际收款金额","barcode"),
            };
            DetailData detail = new DetailData();
            detail.itemCount = 2;
            detail.itemList = new List<IDictionary<string, string>>();
            // Adds two identical rows, matching itemCount = 2. Every pass stores the same three
            // literal values in a new dictionary.
            for (int i = 0; i < 2; i++)
            {
                IDictionary<string, string> name1 = new Dictionary<string, string>();
                name1["ShopType"] = "零售单";
                name1["inMoney"] = "现金";
                name1["barcode"] = "50";
                detail.itemList.Add(name1);
            }
            data.detailData = detail;
            string json = JavaScriptSerializer.CreateInstance().Serialize(data);
            return json;
        }

        /// <summary>
        /// Membership card top-up layout with sixteen header entries and six columns. It adds no
        /// rows.
        /// </summary>
        public static string GetVipData()
        {
            BillData data = new BillData();
            data.reportName = "会员卡充值配置文件";
            data.reportNumber = -1;
            // Only the first entry has a non-empty second string ("jsr"); the other fifteen pass
            // "". The 多账户 value embeds its own label text followed by the amount.
            data.masterFields = new MasterField[]{
                new MasterField("充值单号", "jsr", "10086"),
                new MasterField("充值日期", "", "2017-03-09"),
                new MasterField("卡号", "", "45646"),
                new MasterField("持卡人", "", "小王"),
                new MasterField("充值前余额", "", "100"),
                new MasterField("实际支付", "", "50"),
                new MasterField("充值金额", "", "200"),
                new MasterField("充值后金额", "", "300"),
                new MasterField("优惠", "", "10"),
                new MasterField("抹零", "", "150"),
                new MasterField("支付宝", "", "10"),
                new MasterField("微信", "", "10"),
                new MasterField("现金", "", "10"),
                new MasterField("银行卡", "", "10"),
                new MasterField("多账户", "", "多账户:10"),
                new MasterField("找零", "", "0"),

            };
            data.detailFields = new DetailField[]{
                new DetailField("商品名称","goodsname"),
                new DetailField("商品原价","price"),
                new DetailField("商品编号","barcode"),
                new DetailField("数量单位","number"),
                new DetailField("单价","singlePrice"),
                new DetailField("金额","money")
            };
            DetailData detail = new DetailData();
            detail.itemCount = 1;
            // No dictionaries are added, so the serialized detailData has an empty itemList. Only
            // the column definitions and the itemCount reach the JSON.
            detail.itemList = new List<IDictionary<string, string>>();//数据集合
            data.detailData = detail;
            string json = JavaScriptSerializer.CreateInstance().Serialize(data);
            return json;
        }


        /// <summary>
        /// Shift handover layout whose header depends on PosConfigInfo.CustomPayName1 and
        /// CustomPayName2, which are read each time the method runs. Each configured name becomes
        /// an extra header entry labelled with that name. It sits after 优惠券金额 and before 现金入款, so
        /// the header has 26, 27 or 28 entries. The columns and the empty row list are the same in
        /// every case.
        /// </summary>
        public static string GetPosClearData()
        {
            BillData data = new BillData();
            data.reportName = "POS交班单打印配置文件";
            data.reportNumber = -1;

            // First branch: CustomPayName1 is set and CustomPayName2 is null or empty. For
            // example, a configured first name and an empty second name land here and give 27
            // entries, with the first name's entry holding "998". IsNullOrEmpty treats null and ""
            // alike, so a name made only of spaces still counts as set.
            if (!string.IsNullOrEmpty(Calmebex.PosBLL.PosConfigInfo.CustomPayName1) && string.IsNullOrEmpty(Calmebex.PosBLL.PosConfigInfo.CustomPayName2))
            {
                data.masterFields = new MasterField[]{
                new MasterField("职员编号", "jsr", "123456"),
                new MasterField("职员名称", "", "王二小"),
                new MasterField("起始时间", "", "2008-1-1"),
                new MasterField("终止时间", "", "2009-1-1"),
                new MasterField("POS机编号", "", "10086"),
                new MasterField("POS机名称", "", "Pos1"),
                new MasterField("销售总额", "", "100"),
                new MasterField("抹零金额", "", "1"),
                new MasterField("优惠金额", "", "55"),
                new MasterField("发券金额", "", "5"),
                new MasterField("实收金额", "", "70"),
                new MasterField("银联金额", "", "35"),
                new MasterField("储值金额", "", "66"),
                new MasterField("微信金额", "", "35"),
                new MasterField("现金金额", "", "52"),
                new MasterField("积分收款", "", "53"),
                new MasterField("挂往来金额", "", "33"),
                new MasterField("支付宝金额", "", "45"),
                new MasterField("易支付金额", "", "45"),
                new MasterField("优惠券金额", "", "45"),
                new MasterField(Calmebex.PosBLL.PosConfigInfo.CustomPayName1, "", "998"),
                new MasterField("现金入款", "", "54"),
                new MasterField("现金收款", "", "55"),
                new MasterField("现金出款", "", "25"),
                new MasterField("现金差异", "", "55"),
                new MasterField("现金找零", "", "55"),
                new MasterField("充值金额", "", "35"),
            };
            }
            else if (!string.IsNullOrEmpty(Calmebex.PosBLL.PosConfigInfo.CustomPayName2) && string.IsNullOrEmpty(Calmebex.PosBLL.PosConfigInfo.CustomPayName1))
            {
                // Second branch: only CustomPayName2 is set. The header is the same 27 entries as
                // the first branch, except that the extra entry is labelled with the second name
                // and holds "999".
                data.masterFields = new MasterField[]{
                new MasterField("职员编号", "jsr", "123456"),
                new MasterField("职员名称", "", "王二小"),
                new MasterField("起始时间", "", "2008-1-1"),
                new MasterField("终止时间", "", "2009-1-1"),
                new MasterField("POS机编号", "", "10086"),
                new MasterField("POS机名称", "", "Pos1"),
                new MasterField("销售总额", "", "100"),
                new MasterField("抹零金额", "", "1"),
                new MasterField("优惠金额", "", "55"),
                new MasterField("发券金额", "", "5"),
                new MasterField("实收金额", "", "70"),
                new MasterField("银联金额", "", "35"),
                new MasterField("储值金额", "", "66"),
                new MasterField("微信金额", "", "35"),
                new MasterField("现金金额", "", "52"),
                new MasterField("积分收款", "", "53"),
                new MasterField("挂往来金额", "", "33"),
                new MasterField("支付宝金额", "", "45"),
                new MasterField("易支付金额", "", "45"),
                new MasterField("优惠券金额", "", "45"),
                new MasterField(Calmebex.PosBLL.PosConfigInfo.CustomPayName2, "", "999"),
                new MasterField("现金入款", "", "54"),
                new MasterField("现金收款", "", "55"),
                new MasterField("现金出款", "", "25"),
                new MasterField("现金差异", "", "55"),
                new MasterField("现金找零", "", "55"),
                new MasterField("充值金额", "", "35"),
            };
            }
            else if (!string.IsNullOrEmpty(Calmebex.PosBLL.PosConfigInfo.CustomPayName1) && !string.IsNullOrEmpty(Calmebex.PosBLL.PosConfigInfo.CustomPayName2))
            {
                // Third branch: both names are set, giving 28 entries. The first name's entry
                // ("998") comes before the second name's ("999"), so swapping them changes the
                // printed order.
                data.masterFields = new MasterField[]{
                new MasterField("职员编号", "jsr", "123456"),
                new MasterField("职员名称", "", "王二小"),
                new MasterField("起始时间", "", "2008-1-1"),
                new MasterField("终止时间", "", "2009-1-1"),
                new MasterField("POS机编号", "", "10086"),
                new MasterField("POS机名称", "", "Pos1"),
                new MasterField("销售总额", "", "100"),
                new MasterField("抹零金额", "", "1"),
                new MasterField("优惠金额", "", "55"),
                new MasterField("发券金额", "", "5"),
                new MasterField("实收金额", "", "70"),
                new MasterField("银联金额", "", "35"),
                new MasterField("储值金额", "", "66"),
                new MasterField("微信金额", "", "35"),
                new MasterField("现金金额", "", "52"),
                new MasterField("积分收款", "", "53"),
                new MasterField("挂往来金额", "", "33"),
                new MasterField("支付宝金额", "", "45"),
                new MasterField("易支付金额", "", "45"),
                new MasterField("优惠券金额", "", "45"),
                new MasterField(Calmebex.PosBLL.PosConfigInfo.CustomPayName1, "", "998"),
                new MasterField(Calmebex.PosBLL.PosConfigInfo.CustomPayName2, "", "999"),
                new MasterField("现金入款", "", "54"),
                new MasterField("现金收款", "", "55"),
                new MasterField("现金出款", "", "25"),
                new MasterField("现金差异", "", "55"),
                new MasterField("现金找零", "", "55"),
                new MasterField("充值金额", "", "35"),
            };
            }
            else
            {
                // Reached when neither name is set, since the three earlier conditions cover every
                // other combination. The header is the 26 fixed entries with no custom payment
                // line.
                data.masterFields = new MasterField[]{
                new MasterField("职员编号", "jsr", "123456"),
                new MasterField("职员名称", "", "王二小"),
                new MasterField("起始时间", "", "2008-1-1"),
                new MasterField("终止时间", "", "2009-1-1"),
                new MasterField("POS机编号", "", "10086"),
                new MasterField("POS机名称", "", "Pos1"),
                new MasterField("销售总额", "", "100"),
                new MasterField("抹零金额", "", "1"),
                new MasterField("优惠金额", "", "55"),
                new MasterField("发券金额", "", "5"),
                new MasterField("实收金额", "", "70"),
                new MasterField("银联金额", "", "35"),
                new MasterField("储值金额", "", "66"),
                new MasterField("微信金额", "", "35"),
                new MasterField("现金金额", "", "52"),
                new MasterField("积分收款", "", "53"),
                new MasterField("挂往来金额", "", "33"),
                new MasterField("支付宝金额", "", "45"),
                new MasterField("易支付金额", "", "45"),
                new MasterField("优惠券金额", "", "45"),
                new MasterField("现金入款", "", "54"),
                new MasterField("现金收款", "", "55"),
                new MasterField("现金出款", "", "25"),
                new MasterField("现金差异", "", "55"),
                new MasterField("现金找零", "", "55"),
                new MasterField("充值金额", "", "35"),
            };
            }
            // The six columns and the empty row list below are built the same way in all four
            // branches. Only masterFields depends on the custom payment names.
            data.detailFields = new DetailField[]{
                new DetailField("商品名称","goodsname"),
                new DetailField("商品原价","price"),
                new DetailField("商品编号","barcode"),
                new DetailField("数量单位","number"),
                new DetailField("单价","singlePrice"),
                new DetailField("金额","money")
            };
            DetailData detail = new DetailData();
            detail.itemCount = 1;
            // No rows are added. As in GetVipData, the JSON carries column definitions, an
            // itemCount of 1 and an empty itemList.
            detail.itemList = new List<IDictionary<string, string>>();//数据集合
            data.detailData = detail;
            string json = JavaScriptSerializer.CreateInstance().Serialize(data);
            return json;
        }


        /// <summary>
        /// Sales receipt layout, the largest here, with 28 header entries and 18 columns. Two
        /// identical rows are added.
        /// </summary>
        public static string GetBlanceData()
        {
            BillData data = new BillData();
            data.reportName = "POS小票打印配置文件";
            data.reportNumber = -1;
            data.masterFields = new MasterField[]{
                new MasterField("重打标识", "printAginFlag", ""),
                new MasterField("公司", "jsr", "ABC"),
                new MasterField("机号", "jsr", "10号机"),
                new MasterField("合计", "hj", "1135.26"),
                new MasterField("流水号", "lsh", "123456789"),
                new MasterField("收银员", "syy", "张三"),
                new MasterField("录单日期", "ldrq", "2014-01-01"),
                new MasterField("支付方式", "", "支付宝：50 现金：1000 微信：900 挂往来：6000 银行卡：6000"),
                new MasterField("收款总额", "", "1200.00"),
                new MasterField("应收", "", "1135.26"),
                new MasterField("折扣总额", "", "1000.00"),
                new MasterField("找回", "", "64.74"),
                new MasterField("抹零", "", "0.00"),
                new MasterField("会员卡号", "", "11223344"),
                new MasterField("持卡人", "", "李会员"),
                new MasterField("本次积分", "", "15"),
                new MasterField("上日积分", "", "156"),
                new MasterField("存入储值卡", "", ""),
                new MasterField("储值卡原金额", "", "2000.00"),
                new MasterField("储值卡消费金额", "", "0.00"),
                new MasterField("储值卡剩余金额", "", "2000.00"),
                new MasterField("分隔符", "", "======"),
                new MasterField("打印时间", "", "2017-03-09"),
                new MasterField("公司电话", "", "1008611"),
                new MasterField("整单说明", "", "说明"),
                new MasterField("优惠券标题", "", "优惠券："),
                new MasterField("优惠券", "", "折扣券（zk1-00）、代金券（dj1-00）"),
                new MasterField("制单时间", "zdsj", "2014-01-01 10:59:59"),
            };
            // Each row dictionary below sets 16 of these 18 keys. The rowNumber and couponcode
            // keys are absent from the rows, so those two columns have no value entries in the
            // JSON.
            data.detailFields = new DetailField[]{
                new DetailField("行号","rowNumber"),
                new DetailField("商品名称","goodsname"),
                new DetailField("商品原价","price"),
                new DetailField("商品编号","barcode"),
                new DetailField("数量单位","number"),
                new DetailField("单价","singlePrice"),
                new DetailField("金额","money"),
                new DetailField("条码","tiaoma"),
                new DetailField("规格","guige"),
                new DetailField("自由项","zyx"),
                new DetailField("折扣","zk"),
                new DetailField("数量","sl"),
                new DetailField("单位","dw"),
                new DetailField("明细备注","des"),
                new DetailField("赠品","zp"),
                new DetailField("折前金额","zqje"),
                new DetailField("优惠券编码","couponcode"),
                new DetailField("业务员名称","saleefullname"),
            };
            DetailData detail = new DetailData();
            detail.itemCount = 2;
            detail.itemList = new List<IDictionary<string, string>>();
            // Two passes, each building a new dictionary with the same 16 literal values. This
            // matches itemCount = 2.
            for (int i = 0; i < 2; i++)
            {
                IDictionary<string, string> name = new Dictionary<string, string>();
                name["goodsname"] = "商品001";
                name["price"] = "250.0000";
                name["barcode"] = "sp-01";
                // The number value combines quantity and unit in one string. Separate sl and dw
                // keys also exist, holding the quantity and the unit on their own.
                name["number"] = "8pcs(个)";
                name["singlePrice"] = "125.0000";
                name["money"] = "1000.00";
                name["tiaoma"] = "123456";
                name["guige"] = "aaaa";
                name["zyx"] = "xxx";
                name["zk"] = "0.8";
                name["sl"] = "1";
                name["dw"] = "个";
                name["des"] = "备注.....";
                name["zp"] = "赠";
                name["zqje"] = "2000.00";
                name["saleefullname"] = "张三";
                detail.itemList.Add(name);
            }
            data.detailData = detail;
            string json = JavaScriptSerializer.CreateInstance().Serialize(data);
            return json;
        }

        /// <summary>
        /// Stock-count layout with two header entries and three columns, whose row keys are
        /// goodsname, price and barcode.
        /// </summary>
        public static string Getkc()
        {
            BillData data = new BillData();
            data.reportName = "POS库存盘点配置文件";
            data.reportNumber = -1;
            data.masterFields = new MasterField[]{
                new MasterField("POS机名称", "jsr", "Pos机1"),
                new MasterField("仓库名称", "jsr", "测试仓库"),
            };
            data.detailFields = new DetailField[]{
                new DetailField("商品编码","goodsname"),
                new DetailField("商品名称","price"),
                new DetailField("数量","barcode"),
            };
            DetailData detail = new DetailData();
            // This count is set independently of the loop below, which always adds two rows. The
            // serialized itemCount and the length of itemList are therefore separate values.
            detail.itemCount = 5;
            detail.itemList = new List<IDictionary<string, string>>();
            // Adds two identical rows, each a new dictionary filling all three column keys with
            // the same literal strings.
            for (int i = 0; i < 2; i++)
            {
                IDictionary<string, string> name = new Dictionary<string, string>();
                name["goodsname"] = "sp1";
                name["price"] = "sp1";
                name["barcode"] = "50";
                detail.itemList.Add(name);
            }
            data.detailData = detail;
            string json = JavaScriptSerializer.CreateInstance().Serialize(data);
            return json;
        }

        /// <summary>
        /// 寄存单小票打印
        /// </summary>
        /// <returns></returns>
        public static string GetPosjc()
        {
            BillData data = new BillData();

            data.reportName = "POS寄存打印配置文件";
            data.reportNumber = -1;
            // The header values from 小票流水ID onward are fixed identifier-like strings. The method
            // puts them into the JSON exactly as written and does not look anything up.
            data.masterFields = new MasterField[]{
                new MasterField("日期", "jsr", "2017年9月18日"),
                new MasterField("小票编号", "", "王二小"),
                new MasterField("小票流水ID", "", "PosBillNumberID"),
                new MasterField("单据编号", "", "BillCode"),
                new MasterField("销售时间", "", "SaleTime"),
                new MasterField("寄存时间", "", "DepositBillTime"),
                new MasterField("取货时间", "", "PickUpBillTime"),
                new MasterField("寄存人员", "", "DepositPerson"),
                new MasterField("取货人员", "", "PickUpPerson")
            };

            data.detailFields = new DetailField[]{
                new DetailField("商品名称","goodsname"),
                new DetailField("商品原价","price"),
                new DetailField("商品编号","barcode"),
                new DetailField("数量单位","number"),
                new DetailField("单价","singlePrice"),
                new DetailField("金额","money")
            };
            DetailData detail = new DetailData();
            detail.itemCount = 1;
            // No rows are added, so the JSON's itemList is empty while itemCount is 1, the same
            // shape GetVipData and GetPosClearData produce.
            detail.itemList = new List<IDictionary<string, string>>();

            data.detailData = detail;

            // Serialization is the final step for this builder, as for the others. The returned
            // string is its whole result.
            string json = JavaScriptSerializer.CreateInstance().Serialize(data);
            return json;
        }
    }
}
