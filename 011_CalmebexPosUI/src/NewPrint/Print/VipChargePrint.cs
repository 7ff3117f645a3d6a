/*
 * Turns a member-card top-up bill into a print job: GetData copies eight bill values into labelled
 * master fields, stamps the current local time as the top-up date instead of reading it from the
 * bill, leaves the detail section empty and serializes the result into the inherited json field.
 */
using System;
using System.Collections.Generic;
using Carpa.Web.Ajax;

namespace Calmebex.PosUI.NewPrint.Print
{
    /// <summary>
    /// 会员卡充值打印
    /// </summary>
    class VipChargePrint : Print<Dictionary<string, object>>
    {
        public VipChargePrint()
            : base("会员卡充值配置文件")
        {
        }

        public override void GetData(Dictionary<string, object> bill)
        {
            BillData billData = new BillData();
            billData.reportName = reportName;
            billData.reportNumber = -1;
            // Each value is read by indexer and ToString, so a missing key throws
            // KeyNotFoundException and a null value throws NullReferenceException.
            billData.masterFields = new MasterField[] {
                new MasterField("充值单号", "", bill["billcode"].ToString()),
                new MasterField("充值日期", "", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                new MasterField("卡号", "", bill["vipcardcode"].ToString()),
                new MasterField("持卡人", "", bill["efullname"].ToString()),
                new MasterField("充值前余额", "", bill["beforemoney"].ToString()),
                new MasterField("充值金额", "", bill["ntotalinmoney"].ToString()),
                new MasterField("实际支付", "", bill["ntotalmoney"].ToString()),
                new MasterField("充值后金额", "", bill["aftermoney"].ToString())
            };
            // Details stay empty but non-null, with itemCount 0.
            billData.detailFields = new DetailField[0];
            DetailData detailData = new DetailData();
            detailData.itemCount = 0;
            detailData.itemList = new List<IDictionary<string, string>>();
            billData.detailData = detailData;
            json = JavaScriptSerializer.CreateInstance().Serialize(billData);
        }
    }
}
