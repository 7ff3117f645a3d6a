/*
 * Builds and prints a coupon outbound or return slip. GetData turns a CouponBillIndex into a
 * BillData of labelled header fields and one row per coupon, choosing wording and rows by
 * IsBackBill. It then serializes that data into the inherited json field, and PrintCoupon calls
 * GetData before PosPrint so the data is set before printing.
 */
using System.Collections.Generic;
using Calmebex.PosModel.Coupon;
using Carpa.Web.Ajax;
using Calmebex.PosBLL;

namespace Calmebex.PosUI.NewPrint.Print
{
    public class CouponOutBackPrint : Print<CouponBillIndex>
    {
        /// <summary>
        /// Shared report name, passed to the base constructor and also written into the serialized
        /// data.
        /// </summary>
        public static string reportName = "优惠券出库退库打印配置文件";
        public CouponOutBackPrint()
            : base(reportName)
        {

        }
        /// <summary>
        /// 打印优惠券出库退库单
        /// </summary>
        public void PrintCoupon(CouponBillIndex bill, bool isOpen)
        {
            GetData(bill);
            PosPrint(isOpen);

        }
        public override void GetData(CouponBillIndex bill)
        {
            BillData data = new BillData();
            data.reportName = reportName;
            data.reportNumber = -1;
            // Each title field switches between return and outbound wording on IsBackBill, while
            // the amounts beside it come from the same bill fields in both cases. The received or
            // refunded total is TotalInMoney minus PrefrenceMoney minus PreMoney, for example 100
            // - 10 - 0.5 gives 89.5.
            data.masterFields = new MasterField[] 
            { 
                new MasterField("POS机号","",PosConfigInfo.UserCode),
                new MasterField("出退库单号标题","",bill.IsBackBill? "退库单号：" : "出库单号："),
                new MasterField("出退库单号","",bill.BillCode),
     
                new MasterField("日期","",bill.BillDate.ToString("yyyy-MM-dd")),
                new MasterField("发退券人标题","",  bill.IsBackBill? "  退券人：" : "  发券人：" ),
                new MasterField("发退券人","",UserInfo.FullName),


                new MasterField("合计","",bill.TotalInMoney.ToString()),
                new MasterField("收退款总额标题","",  bill.IsBackBill? "退款总额：" : "收款总额：" ),
                new MasterField("收退款总额","",(bill.TotalInMoney-bill.PrefrenceMoney-bill.PreMoney).ToString()),

                new MasterField("应收退标题","", bill.IsBackBill? "应退：" : "应收："  ),
                new MasterField("应收退","",bill.TotalInMoney.ToString()),
                new MasterField("折扣总额","",bill.PrefrenceMoney.ToString()),

                new MasterField("找回","",bill.ChangeMoney.ToString()),
                new MasterField("抹零金额","",bill.PreMoney.ToString()),

            };
            // The second argument of each detail field is the key that every row dictionary below
            // must use.
            data.detailFields = new DetailField[] 
            { 
                new DetailField("券编码","CouponCode"),
                new DetailField("券名称","CouponName"),
                new DetailField("金额","CouponPrice"),
            };

            DetailData Detail = new DetailData();
            // Equals the three detail fields declared above.
            Detail.itemCount = 3;
            Detail.itemList = new List<IDictionary<string, string>>();
            // Only one list is printed: BackDetails for a return bill, OutDetails otherwise. An
            // empty list gives a slip with no rows.
            if (bill.IsBackBill)
            {
                for (int i = 0; i < bill.BackDetails.Count; i++)
                {
                    IDictionary<string, string> item = new Dictionary<string, string>();
                    item["CouponCode"] = bill.BackDetails[i].CouponCode;
                    item["CouponName"] = bill.BackDetails[i].CouponFullName;  
                    item["CouponPrice"] =bill.BackDetails[i].Price.ToString();
                    Detail.itemList.Add(item);
                }
            }
            else
            {
                for (int i = 0; i < bill.OutDetails.Count; i++)
                {
                    IDictionary<string, string> item = new Dictionary<string, string>();
                    item["CouponCode"] = bill.OutDetails[i].CouponCode;
                    item["CouponName"] = bill.OutDetails[i].CouponFullName;
                    item["CouponPrice"] = bill.OutDetails[i].Price.ToString();
                    Detail.itemList.Add(item);
                }
            }
            data.detailData = Detail;
            // Serializes the whole BillData into the inherited json field, replacing any earlier
            // value.
            json = JavaScriptSerializer.CreateInstance().Serialize(data);
        }
    }
}
