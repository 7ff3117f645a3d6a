/*
 * Turns a DayBalanceEntity into a BillData for the day-end print layout and serialises it to JSON.
 * GetData returns nothing; its result is left in the inherited json field. The base class is
 * constructed with the same configuration name that is written to reportName.
 */
using Carpa.Web.Ajax;
using Calmebex.PosBLL;
using Calmebex.PosUI.NewPrint.Print.entity;
using System;
using System.Collections.Generic;

namespace Calmebex.PosUI.NewPrint.Print
{
    /// <summary>
    /// POS日结打印
    /// </summary>
    class DayBalancesBillPrint : Print<DayBalanceEntity>
    {
        public override void GetData(DayBalanceEntity dayBalance)
        {
            BillData billdata = new BillData();
            billdata.reportName = "POS日结打印配置文件";
            billdata.reportNumber = -1;

            // If a footItem key is missing or its text is not a number, the count stays 0. Both
            // the title and the value for that line are then printed as empty strings, while a
            // value of "5" prints the title and 5.
            Int32 sx = 0, th = 0;
            string sx_str = "", th_str = "";
            dayBalance.footItem.TryGetValue("零售单", out sx_str);
            dayBalance.footItem.TryGetValue("零售退货", out th_str);
            Int32.TryParse(sx_str, out sx);
            Int32.TryParse(th_str, out th);
            billdata.masterFields = new MasterField[] {
                    new MasterField("合计",  "", dayBalance.Sum),
                    new MasterField("零售单标题",  "", sx > 0 ? "零售单" : ""),
                    new MasterField("零售单",  "", sx > 0 ? sx.ToString() : ""),
                    new MasterField("零售退货标题",  "", th > 0 ? "零售退货" : ""),
                    new MasterField("零售退货",  "", th > 0 ? th.ToString() : ""),
                    new MasterField("开始单号",  "", dayBalance.table.Rows[0]["mincode"].ToString()),
                    new MasterField("结束单号",  "", dayBalance.table.Rows[0]["maxcode"].ToString()),
                    new MasterField("单据数合计",  "", dayBalance.countTotal.ToString()),

                    new MasterField("门店名称",  "", PosConfigInfo.FullName),
                    new MasterField("日结时间", "", dayBalance.DateOfDay),
                    new MasterField("打印时间",  "", DateTime.Now.ToString("yyyyMMddHHmmss")),
                    new MasterField("日结状态",  "", dayBalance.OfDayTip)
                    
                };

            // Each detail field pairs a printed header with a key in itemList, and the key
            // "barcode" carries the actual received amount.
            billdata.detailFields = new DetailField[] {
                new DetailField( "销售类型","ShopType"),
                new DetailField( "收款方式","inMoney"),
                new DetailField( "实际收款金额","barcode")       
        };
            DetailData itemData = new DetailData();
            itemData.itemCount = dayBalance.List.Count;
            itemData.itemList = new List<IDictionary<string, string>>();

            // Each summary entry is relabelled from its header names to the short keys declared in
            // detailFields.
            dayBalance.List.ForEach(
               detail =>
               {
                   var itemDic = new Dictionary<string, string>();
                   itemDic["ShopType"] = detail["销售类型"];
                   itemDic["inMoney"] = detail["收款方式"];
                   itemDic["barcode"] = detail["实际收款金额"];
                   itemData.itemList.Add(itemDic);
               }
           );

            billdata.detailData = itemData;

            string json = JavaScriptSerializer.CreateInstance().Serialize(billdata);
            this.json = json;


        }

        public DayBalancesBillPrint() : base("POS日结打印配置文件") { }
    }
}
