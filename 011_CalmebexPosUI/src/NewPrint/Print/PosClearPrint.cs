/*
 * Builds the shift handover slip. GetData copies the ClearPosEntity totals into header fields,
 * leaves the detail part empty, and serializes the result into json for the inherited PosPrint.
 */
using System.Collections.Generic;
using Calmebex.PosModel;
using Carpa.Web.Ajax;

namespace Calmebex.PosUI.NewPrint.Print
{
    /// <summary>
    /// POS交班单打印
    /// </summary>
    class PosClearPrint : Print<ClearPosEntity>
    {
        /// <summary>
        /// The template name given to the base class is written into the JSON as reportName.
        /// </summary>
        public PosClearPrint()
            : base("POS交班单打印配置文件")
        {
        }

        public override void GetData(ClearPosEntity data)
        {
            BillData billData = new BillData();
            billData.reportName = reportName;
            billData.reportNumber = -1;
            // Amounts use their default ToString, with no fixed two decimals as on the sales
            // ticket. Cash received is computed as cash plus change; for example, 95 cash and 5
            // change prints 100.
            billData.masterFields = new MasterField[] {
                new MasterField("职员编号", "", data.Usercode),
                new MasterField("职员名称", "", data.Employee),
                new MasterField("起始时间", "", data.StartTime),
                new MasterField("终止时间", "", data.EndTime),
                new MasterField("POS机编号", "", data.PosNumber),
                new MasterField("POS机名称", "", data.PosFullName),
                new MasterField("销售总额", "", data.TotalMoney.ToString()),
                new MasterField("抹零金额", "", data.PreMoney.ToString()),
                new MasterField("优惠金额", "", data.PreferenceMoney.ToString()),
                new MasterField("发券金额", "", data.CouponOutMoney.ToString()),
                new MasterField("实收金额", "", data.TotalInMoney.ToString()),
                new MasterField("银联金额", "", data.BankMoney.ToString()),
                new MasterField("储值金额", "", data.VipCardMoney.ToString()),
                new MasterField("微信金额", "", data.WxpayMoney.ToString()),
                new MasterField("现金金额", "", data.CashMoney.ToString()),
                new MasterField("积分收款", "", data.JFPayMoney.ToString()),
                new MasterField("挂往来金额", "", data.DealBTypeMoney.ToString()),
                new MasterField("支付宝金额", "", data.AlipayMoney.ToString()),
                new MasterField("易支付金额", "", data.AllInpayMoney.ToString()),
                new MasterField("优惠券金额", "", data.CouponPayMoney.ToString()),
                new MasterField("现金入款", "", data.InMoney.ToString()),
                new MasterField("现金收款", "", (data.CashMoney + data.ChangeMoney).ToString()),
                new MasterField("现金出款", "", data.OutMoney.ToString()),
                new MasterField("现金差异", "", data.DifferenceMoney.ToString()),
                new MasterField("现金找零", "", data.ChangeMoney.ToString())
            };
            // An empty column list and an empty row list with itemCount 0 produce a header-only
            // slip. The lists are still created, so the JSON carries empty arrays rather than
            // nulls.
            billData.detailFields = new DetailField[0];
            DetailData detailData = new DetailData();
            detailData.itemCount = 0;
            detailData.itemList = new List<IDictionary<string, string>>();
            billData.detailData = detailData;
            json = JavaScriptSerializer.CreateInstance().Serialize(billData);
        }
    }
}
