/*
 * Builds a sales ticket. GetData turns a BillIndex into header values, column definitions and one
 * row per item followed by one row per payment, then serializes the result into the inherited json
 * field. PrintBill runs GetData and then PosPrint, which prints that json and opens the cash
 * drawer if asked. PrintAginFlag is read during GetData, so it must be set before printing a
 * reprint.
 */
using System.Collections.Generic;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Carpa.Web.Ajax;

namespace Calmebex.PosUI.NewPrint
{
    /// <summary>
    /// POS销售小票打印
    /// </summary>
    public class PosSmallTicketPrint : Print<BillIndex>
    {
        /// <summary>
        /// 重打标志，重打时为“重打”
        /// </summary>
        public string PrintAginFlag;

        /// <summary>
        /// The template name passed to the base class is also written into the JSON as reportName.
        /// </summary>
        public PosSmallTicketPrint()
            : base("POS小票打印配置文件")
        {
        }

        /// <summary>
        /// 打印销售小票
        /// </summary>
        public void PrintBill(BillIndex bill, bool openCashBox)
        {
            // GetData must run first, because PosPrint prints whatever json currently holds.
            GetData(bill);
            PosPrint(openCashBox);
        }

        public override void GetData(BillIndex bill)
        {
            BillData billData = new BillData();
            billData.reportName = reportName;
            billData.reportNumber = -1;
            // Every header key is empty, so fields are told apart by caption. Money values use two
            // decimals. The remaining stored value is the balance before, minus what was spent,
            // plus what was deposited; for example, 100 − 30 + 50 gives 120.00.
            billData.masterFields = new MasterField[] {
                new MasterField("重打标志", "", PrintAginFlag ?? ""),
                new MasterField("公司", "", PosConfigInfo.CompanyName),
                new MasterField("公司电话", "", PosConfigInfo.CompanyTel),
                new MasterField("店号", "", PosConfigInfo.KUserCode),
                new MasterField("机号", "", PosConfigInfo.UserCode),
                new MasterField("流水号", "", bill.BillCode),
                new MasterField("收银员", "", UserInfo.FullName),
                new MasterField("制单时间", "", bill.BillDate.ToString("yyyy-MM-dd HH:mm:ss")),
                new MasterField("商品数量合计", "", bill.TotalQty.ToString()),
                new MasterField("合计", "", bill.TotalMoney.ToString("0.00")),
                new MasterField("折扣总额", "", bill.PreferenceMoney.ToString("0.00")),
                new MasterField("抹零", "", bill.PreMoney.ToString("0.00")),
                new MasterField("应收", "", bill.TotalInMoney.ToString("0.00")),
                new MasterField("收款总额", "", bill.CashMoney.ToString("0.00")),
                new MasterField("找回", "", bill.ChangeMoney.ToString("0.00")),
                new MasterField("会员卡号", "", bill.VipCardCode),
                new MasterField("持卡人", "", bill.VipCardBname),
                new MasterField("本次积分", "", bill.CurrentCent.ToString()),
                new MasterField("存入储值卡", "", bill.SaveInCzMoney.ToString("0.00")),
                new MasterField("储值卡原金额", "", bill.VipBeforeMoney.ToString("0.00")),
                new MasterField("储值卡消费金额", "", bill.VipCurrentMoney.ToString("0.00")),
                new MasterField("储值卡剩余金额", "", (bill.VipBeforeMoney - bill.VipCurrentMoney + bill.SaveInCzMoney).ToString("0.00"))
            };
            billData.detailFields = new DetailField[] {
                new DetailField("商品编号", "usercode"),
                new DetailField("商品名称", "fullname"),
                new DetailField("商品条码", "barcode"),
                new DetailField("数量", "qty"),
                new DetailField("单位", "unitname"),
                new DetailField("单价", "price"),
                new DetailField("折扣", "discount"),
                new DetailField("金额", "total"),
                new DetailField("赠品", "gift")
            };
            DetailData detailData = new DetailData();
            detailData.itemList = new List<IDictionary<string, string>>();
            // The keys set here must match the DetailField keys above. Numbers pass through
            // DigitUtils before ToString, and a gift line gets the gift mark only when IsGift is
            // 1.
            foreach (BillDetail detail in bill.details)
            {
                IDictionary<string, string> item = new Dictionary<string, string>();
                item["usercode"] = detail.UserCode;
                item["fullname"] = detail.FullName;
                item["barcode"] = detail.BarCode;
                item["qty"] = DigitUtils.ToQty(detail.Qty).ToString();
                item["unitname"] = detail.UnitName;
                item["price"] = DigitUtils.ToPrice(detail.Price).ToString();
                item["discount"] = DigitUtils.ToDiscount(detail.Discount).ToString();
                item["total"] = DigitUtils.ToTotal(detail.Total).ToString();
                item["gift"] = detail.IsGift == 1 ? "赠" : "";
                detailData.itemList.Add(item);
            }
            // 收款方式作为明细之后的行打印
            foreach (BillAccout account in bill.accounts)
            {
                IDictionary<string, string> item = new Dictionary<string, string>();
                item["fullname"] = account.Paystyle;
                item["total"] = account.ATotal.ToString("0.00");
                detailData.itemList.Add(item);
            }
            // Counts item rows and payment rows together: 3 items and 2 payments give 5.
            detailData.itemCount = detailData.itemList.Count;
            billData.detailData = detailData;
            json = JavaScriptSerializer.CreateInstance().Serialize(billData);
        }
    }
}
