/*
 * Builds the slip for converting points to stored value. GetData reads a dictionary of bill values
 * into header fields only and serializes the result into json for the inherited PosPrint.
 */
using System.Collections.Generic;
using Carpa.Web.Ajax;

namespace Calmebex.PosUI.NewPrint.Print
{
    /// <summary>
    /// 积分转储值打印
    /// </summary>
    class VipCentToMoneyPrint : Print<Dictionary<string, object>>
    {
        public VipCentToMoneyPrint()
            : base("POS积分转储值打印配置文件")
        {
        }

        public override void GetData(Dictionary<string, object> bill)
        {
            BillData billData = new BillData();
            billData.reportName = reportName;
            billData.reportNumber = -1;
            // Each value is read by key and converted with ToString, so every listed key must be
            // present and non-null; a missing key throws KeyNotFoundException, and a null value
            // throws NullReferenceException.
            billData.masterFields = new MasterField[] {
                new MasterField("单据编号", "", bill["billcode"].ToString()),
                new MasterField("单据日期", "", bill["billdate"].ToString()),
                new MasterField("卡号", "", bill["vipcardcode"].ToString()),
                new MasterField("持卡人", "", bill["bname"].ToString()),
                new MasterField("经手人", "", bill["efullname"].ToString()),
                new MasterField("转换前积分", "", bill["beforeyecent"].ToString()),
                new MasterField("转换前储值", "", bill["beforeczmoney"].ToString()),
                new MasterField("转换积分", "", bill["changecent"].ToString()),
                new MasterField("转换金额", "", bill["changemoney"].ToString()),
                new MasterField("转换后积分", "", bill["afteryecent"].ToString()),
                new MasterField("转换后储值", "", bill["afterczmoney"].ToString()),
                new MasterField("备注", "", bill["comment"].ToString())
            };
            // There are no detail columns or rows, and itemCount 0 matches the empty list.
            billData.detailFields = new DetailField[0];
            DetailData detailData = new DetailData();
            detailData.itemCount = 0;
            detailData.itemList = new List<IDictionary<string, string>>();
            billData.detailData = detailData;
            json = JavaScriptSerializer.CreateInstance().Serialize(billData);
        }
    }
}
