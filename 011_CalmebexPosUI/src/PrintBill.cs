/*
 * Turns POS data into printed slips: sales tickets, stored-value top-ups, points-to-money slips,
 * cash in/out slips, shift handover and day-end summaries. The sale methods hand a BillIndex to
 * PosSmallTicketPrint.PrintBill. The other print methods fill a print class with GetData and then
 * call PosPrint. The Config methods build a PerInterface from Chinese-named master, detail and
 * account fields and pass it to PrintStyleConfig under a named configuration. The static
 * PrintAginFlag is shared state: a caller sets it before a sale print, and PrintSaleBill(bill,
 * OpenCashBox) passes it on once and then clears it.
 */
using Calmebex.Peripheral;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosUI.NewPrint.Print;
using Calmebex.PosUI.NewPrint.Print.entity;
using Calmebex.Enums;

using System;
using System.Collections.Generic;
using System.Data;
using Calmebex.AppUtils;

namespace Calmebex.PosUI
{
    /// <summary>
    /// Holds no instance state. The only state shared between calls is the reprint flag, which is
    /// static and so is seen by every caller in the process.
    /// </summary>
    public static class PrintBill
    {
        //选项再次打印标志
        private static string printAginFlag = null;
        /// <summary>
        /// Plain accessors over the static field, with no checks. The two-argument PrintSaleBill
        /// overload reads it and then resets it to an empty string, so a value set here affects
        /// only the next sale print made through that overload.
        /// </summary>
        public static string PrintAginFlag
        {
            get { return printAginFlag; }
            set { printAginFlag = value; }
        }



        /// <summary>
        /// Collects every field a sale ticket layout can use. Bill-level values become master
        /// fields, each BillDetail becomes one detail row and each BillAccout becomes one account
        /// row, all in list order. Money values are mostly formatted with "0.00", so 12.5 prints as
        /// "12.50".
        /// </summary>
        private static PerInterface DoPrintSaleBillData(BillIndex bill)
        {
            PerInterface perInterface = new PerInterface();

            //add field
            if (bill.BillType == (int)BillTypes.BackBill)
            {
                // For refund bills the "收款总额" field takes TotalInMoney. For every other bill type
                // it takes CashMoney.
                perInterface.AddMasterField("收款总额", bill.TotalInMoney.ToString("0.00"));
            }
            else
            {
                perInterface.AddMasterField("收款总额", bill.CashMoney.ToString("0.00"));
            }
           
            perInterface.AddMasterField("公司", PosConfigInfo.CompanyName);
            perInterface.AddMasterField("店号", PosConfigInfo.KUserCode);
            perInterface.AddMasterField("机号", PosConfigInfo.UserCode);
            perInterface.AddMasterField("流水号", bill.BillCode);
            perInterface.AddMasterField("收银员", UserInfo.FullName);
            perInterface.AddMasterField("合计", bill.TotalMoney.ToString("0.00"));
            perInterface.AddMasterField("商品数量合计",  bill.TotalQty.ToString());
            perInterface.AddMasterField("应收", bill.TotalInMoney.ToString("0.00"));
            perInterface.AddMasterField("找回", bill.ChangeMoney.ToString("0.00"));
            perInterface.AddMasterField("会员卡号", bill.VipCardCode);
            perInterface.AddMasterField("持卡人", bill.VipCardBname);
            perInterface.AddMasterField("本次积分", bill.CurrentCent.ToString());
            // The points field is computed by GetLjCent, which removes points spent through points
            // payments from the sum of earlier and current points.
            perInterface.AddMasterField("上日积分", GetLjCent(bill));
            perInterface.AddMasterField("公司电话", PosConfigInfo.CompanyTel);
            perInterface.AddMasterField("录单日期", bill.BillDate.ToString("yyyy-MM-dd"));
            perInterface.AddMasterField("折扣总额", bill.PreferenceMoney.ToString("0.00"));
            perInterface.AddMasterField("抹零", bill.PreMoney.ToString("0.00"));
            perInterface.AddMasterField("存入储值卡", bill.SaveInCzMoney.ToString("0.00"));

            perInterface.AddMasterField("储值卡原金额", bill.VipBeforeMoney.ToString("0.00"));
            perInterface.AddMasterField("储值卡消费金额", bill.VipCurrentMoney.ToString("0.00"));
            // Remaining stored-value balance = balance before − amount spent + amount deposited on
            // this bill. For example, 200.00 − 50.00 + 100.00 prints "250.00".
            perInterface.AddMasterField("储值卡剩余金额", (bill.VipBeforeMoney - bill.VipCurrentMoney + bill.SaveInCzMoney).ToString("0.00"));

            // Unlike the other money fields, this uses the decimal's default ToString with no
            // "0.00" format, so the printed scale follows the summed values.
            perInterface.AddMasterField("支付宝支付金额", GetAlipayMoney(bill).ToString() );
            perInterface.AddMasterField("制单时间", bill.BillDate.ToString("yyyy-MM-dd HH:mm:ss"));
            // Tickets printed while the network status is Online get a line of '=' characters, and
            // all others get '#'. This lets online and offline tickets be told apart on paper.
            if (NetWork.SystemNetWorkStatus == NetWorkStatus.Online)
                perInterface.AddMasterField("分隔符", "==============");
            else
                perInterface.AddMasterField("分隔符", "##############");

            

            //add details row
            for (int i = 0; i < bill.details.Count; i++)
            {
                BillDetail detail = bill.details[i];
                // A new dictionary is made for each row. Every key is added once per row, so
                // Dictionary.Add never meets a duplicate key here.
                Dictionary<string, string> details = new Dictionary<string, string>();
                //add row field
                details.Add("商品名称", detail.FullName);
                details.Add("规格", detail.Standard);
                details.Add("自由项", detail.itemname);
                // Joins the raw Qty value directly with the unit name. It does not go through
                // DigitUtils.ToQty the way the "数量" field does.
                details.Add("数量单位", detail.Qty + detail.UnitName);
                details.Add("折扣",DigitUtils.ToDiscount( detail.Discount).ToString());
                details.Add("数量", DigitUtils.ToQty (detail.Qty).ToString());
                details.Add("商品条码", detail.BarCode.ToString());
                details.Add("单价", DigitUtils.ToPrice(detail.Price).ToString());
                details.Add("金额", DigitUtils.ToTotal(detail.Total ).ToString());
                
                // Filled only when RetailPrice differs from Price. The text is "(原单价:" followed by
                // the ToPrice-formatted retail price and ")". When the two prices are equal the
                // field is an empty string.
                details.Add("商品原价", detail.RetailPrice == detail.Price ? "" : "(原单价:" +
                    DigitUtils.ToPrice(detail.RetailPrice).ToString() + ")");
                details.Add("商品编号", detail.UserCode);
                details.Add("商品简名", detail.Name);
                // Only an IsGift value of exactly 1 prints the gift mark. Any other value leaves
                // the field empty.
                details.Add("赠品", detail.IsGift == 1 ? "赠" : "");
                details.Add("折前金额", DigitUtils.ToPrice(detail.RetailTotal).ToString());

                // Turns a null coupon code into an empty string, so the layout always gets a
                // string value.
                details.Add("优惠券编码",string.IsNullOrEmpty(detail.couponcode)?"":detail.couponcode);

                details.Add("业务员名称",detail.saleefullname);
                perInterface.AddDetailField(details);
            }

            //add account row
            for (int i = 0; i < bill.accounts.Count; i++)
            {
                // Each payment line gets its own dictionary with the same four keys. The currency
                // field is always the fixed text "人民币", whatever the payment style.
                BillAccout account = bill.accounts[i];
                Dictionary<string, string> accounts = new Dictionary<string, string>();
                //add row field
                accounts.Add("收款", account.Paystyle); // 收款方式
                accounts.Add("币种", "人民币");
                accounts.Add("卡号", account.VipCardID.ToString());
                accounts.Add("付款金额", account.ATotal.ToString("0.00"));

                //add row to perInterface
                perInterface.AddAccountField(accounts);
            }
            return perInterface;
        }

        /// <summary>
        /// 获取原积分
        /// </summary>
        private static string GetLjCent(BillIndex bill)
        {
            // A null bill gives "0". A bill with no payment lines gives BeforeCent + CurrentCent
            // with nothing deducted.
            if (bill == null) return "0";
            if (bill.accounts == null || bill.accounts.Count == 0) return (bill.BeforeCent + bill.CurrentCent).ToString();
           
            decimal dd= new decimal (0);
            foreach (BillAccout item in bill.accounts)
            {
                // Only lines whose Paystyle is exactly "积分收款" count, and each adds ATotal ×
                // CentToMoney to the deduction. For example, with BeforeCent 500, CurrentCent 20
                // and one such line of ATotal 10 and CentToMoney 10, the result is 520 − 100 =
                // "420".
                if (item.Paystyle == "积分收款")
                {
                    dd += item.ATotal* item.CentToMoney;
                }
            }
            // The point sum is cast to decimal so it can be combined with the decimal deduction.
            // The result is printed with decimal's default formatting.
            return ((decimal)(bill.BeforeCent + bill.CurrentCent) - dd).ToString();
         
        }

        /// <summary>
        /// Always passes false as the second PrintBill argument. It does not copy or clear
        /// PrintAginFlag, so a pending reprint flag stays in place.
        /// </summary>
        internal static void PrintSaleBill(BillIndex bill)
        {
            NewPrint.PosSmallTicketPrint pp = new NewPrint.PosSmallTicketPrint();
            pp.PrintBill(bill, false);
        }

        /// <summary>
        /// Sums ATotal over payment lines whose Paystyle is exactly "支付宝". A null bill, null
        /// accounts or an empty list gives zero.
        /// </summary>
        private static decimal GetAlipayMoney(BillIndex bill)
        {
            if (bill == null) return new decimal(0);
            if (bill.accounts == null || bill.accounts.Count == 0) return new decimal(0);

            decimal dd = new decimal(0);
            foreach (BillAccout item in bill.accounts)
            {
                if (item.Paystyle == "支付宝" )
                {
                    dd += item.ATotal  ;
                }
            }
            return dd;
        }


       

        /// <summary>
        /// The flag is copied into the printer before it is cleared. Swapping these two lines would
        /// always pass an empty flag. Clearing it here makes one setting apply to one print only.
        /// </summary>
        internal static void PrintSaleBill(BillIndex bill, bool OpenCashBox)
        {
            NewPrint.PosSmallTicketPrint pp = new NewPrint.PosSmallTicketPrint();
            pp.PrintAginFlag = PrintAginFlag;
            PrintAginFlag = string.Empty;
            pp.PrintBill(bill,OpenCashBox );
        }

        internal static void PrintVipChargeBill(Dictionary<string, object> bill)
        {
            // Passes true to PosPrint. PrintInOutMoneyBill fills that same argument from its
            // OpenCashBox parameter.
            NewPrint.Print.VipChargePrint p = new VipChargePrint();
            p.GetData(bill);
            p.PosPrint(true);
            
           
        }

        internal static void PrintVipCentToMoneyBill(Dictionary<string, object> bill)
        {
            // Passes false to PosPrint, unlike the top-up slip above.
            NewPrint.Print.VipCentToMoneyPrint p = new VipCentToMoneyPrint();
            p.GetData(bill);
            p.PosPrint(false);
            
        }

        /// <summary>
        /// Reads eight keys from the dictionary. A missing key throws KeyNotFoundException, and a
        /// null value throws when ToString is called on it. The date is the current clock time, not
        /// a value taken from the dictionary.
        /// </summary>
        private static PerInterface DoPrintVipChargeBillData(Dictionary<string, object> bill)
        {
            string vipCode = bill["vipcardcode"].ToString();
            string date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            string tbcode = bill["billcode"].ToString();
            string userName = bill["efullname"].ToString();
            string beforemoney = bill["beforemoney"].ToString();
            string aftermoney = bill["aftermoney"].ToString();
            string totalmoney = bill["ntotalmoney"].ToString();   
            string totalinmoney = bill["ntotalinmoney"].ToString();

            PerInterface perInterface = new PerInterface();
            perInterface.AddMasterField("充值单号", tbcode);
            perInterface.AddMasterField("充值日期", date);
            perInterface.AddMasterField("卡号", vipCode);
            perInterface.AddMasterField("持卡人", userName);
            perInterface.AddMasterField("充值前余额", beforemoney);
            // The top-up amount comes from "ntotalinmoney" and the amount actually paid comes from
            // "ntotalmoney". These two keys are easy to swap by mistake.
            perInterface.AddMasterField("充值金额", totalinmoney);
            perInterface.AddMasterField("实际支付", totalmoney);
            perInterface.AddMasterField("充值后金额", aftermoney);
            return perInterface;
        }

        /// <summary>
        /// 打印小票配置
        /// </summary>
        internal static void PrintSaleBillConfig(BillIndex bill)
        {
            // Uses the same field set as a real sale ticket, so any field added in
            // DoPrintSaleBillData becomes available to the "POS小票打印配置文件" layout configuration.
            PerInterface perInterface = DoPrintSaleBillData(bill);
            perInterface.PrintStyleConfig("POS小票打印配置文件");
        }

        private static PerInterface DoPrintInOutMoneyBillData(InOutMoneyEntity data)
        {
            // Copies the entity's fields into master fields. Total and SerialNo use default
            // ToString with no fixed decimal format.
            PerInterface perInterface = new PerInterface();
            perInterface.AddMasterField("序号", data.SerialNo.ToString());
            perInterface.AddMasterField("职员编号", data.UserCode);
            perInterface.AddMasterField("职员名称", data.Employee);
            perInterface.AddMasterField("状态", data.State);
            perInterface.AddMasterField("时间", data.Time);
            perInterface.AddMasterField("POS机编号", data.PosNumber);
            perInterface.AddMasterField("POS机名称", data.PosFullName);
            perInterface.AddMasterField("金额",data.Total.ToString());
            return perInterface;
           
        }

        internal static void PrintInOutMoneyBill(InOutMoneyEntity data, bool OpenCashBox)
        {
            // Passes OpenCashBox straight through to PosPrint.
            NewPrint.Print.InOutMoneyBillPrint p = new InOutMoneyBillPrint();
            p.GetData(data);
            p.PosPrint(OpenCashBox);
        }

        //打印配置
        internal static void PrintInOutMoneyBillConfig(InOutMoneyEntity data)
        {
            // Uses the same field list as the cash in/out slip, under the "POS出入款打印配置文件"
            // configuration.
            PerInterface perInterface = DoPrintInOutMoneyBillData(data);
            perInterface.PrintStyleConfig("POS出入款打印配置文件");
        }

        private static PerInterface DoPrintClearPosBillData(ClearPosEntity data)
        {
            // Builds the shift handover field set, mostly by calling ToString on each total of the
            // ClearPosEntity.
            PerInterface perInterface = new PerInterface();
            perInterface.AddMasterField("职员编号", data.Usercode.ToString());
            perInterface.AddMasterField("职员名称", data.Employee);
            perInterface.AddMasterField("起始时间", data.StartTime);
            perInterface.AddMasterField("终止时间", data.EndTime);
            perInterface.AddMasterField("POS机编号", data.PosNumber);
            perInterface.AddMasterField("POS机名称", data.PosNumber);
            perInterface.AddMasterField("销售总额", data.TotalMoney.ToString());
            perInterface.AddMasterField("抹零金额", data.PreMoney.ToString());
            perInterface.AddMasterField("优惠金额", data.PreferenceMoney.ToString());
            perInterface.AddMasterField("发券金额", data.CouponOutMoney.ToString());
            perInterface.AddMasterField("实收金额", data.TotalInMoney.ToString());
            perInterface.AddMasterField("银联金额", data.BankMoney.ToString());
            perInterface.AddMasterField("储值金额", data.VipCardMoney.ToString());
            perInterface.AddMasterField("微信金额", data.WxpayMoney.ToString());
            perInterface.AddMasterField("现金金额", data.CashMoney.ToString());
            perInterface.AddMasterField("积分收款", data.JFPayMoney.ToString());
            perInterface.AddMasterField("挂往来金额", data.DealBTypeMoney.ToString());
            perInterface.AddMasterField("支付宝金额", data.AlipayMoney.ToString());
            perInterface.AddMasterField("易支付金额", data.AllInpayMoney.ToString());

            perInterface.AddMasterField("优惠券金额", data.CouponPayMoney.ToString());
            perInterface.AddMasterField("现金入款",data.InMoney.ToString());
            // Cash received is CashMoney plus ChangeMoney. For example, 95.00 cash plus 5.00
            // change prints 100.00, while ChangeMoney also gets its own "现金找零" field.
            perInterface.AddMasterField("现金收款", (data.CashMoney+data.ChangeMoney).ToString());
            perInterface.AddMasterField("现金出款", data.OutMoney.ToString());
            perInterface.AddMasterField("现金差异", data.DifferenceMoney.ToString());
            perInterface.AddMasterField("现金找零", data.ChangeMoney.ToString());
            
            return perInterface;
        }

        internal static void PrintClearPosBill(ClearPosEntity data)
        {
            // Passes false to PosPrint.
            NewPrint.Print.PosClearPrint p = new PosClearPrint();
            p.GetData(data);
            p.PosPrint(false);
        }

        internal static void PrintClearPosBillConfig(ClearPosEntity data)
        {
            PerInterface perInterface = DoPrintClearPosBillData(data);
            // Shares its field list with DoPrintClearPosBillData, under the "POS交班单打印配置文件"
            // configuration.
            perInterface.PrintStyleConfig("POS交班单打印配置文件");
        }

        internal static void PrintDayBalancesBill(DataTable dtCollectData, List<DataTable> listClassItems, DataTable stocks, string DateOfDay = "", string OfDayTip = "")
        {
            // Reshapes the DataTables into a DayBalanceEntity first, then prints that entity. The
            // date and tip strings pass through unchanged.
            NewPrint.Print.entity.DayBalanceEntity dataEntity = DoPrintDayBalancesBillData1(dtCollectData, listClassItems, DateOfDay, OfDayTip);
            NewPrint.Print.DayBalancesBillPrint p = new DayBalancesBillPrint();
            p.GetData(dataEntity);
            p.PosPrint(false);
        }

        /// <summary>
        /// Produces a DayBalanceEntity with three parts. The first is one list row per collected
        /// payment row, with a signed running total. The second is a footer of bill counts keyed by
        /// bill-type text. The third is the second class table, stored as it is.
        /// </summary>
        private static DayBalanceEntity DoPrintDayBalancesBillData1(DataTable dtCollectData, List<DataTable> listClassItems,string DateOfDay="" ,string OfDayTip="")
        {
            DayBalanceEntity dayBalanceEntity = new DayBalanceEntity();

            dayBalanceEntity.OfDayTip = OfDayTip;
            dayBalanceEntity.DateOfDay = DateOfDay;

            List<Dictionary<string, string>> details = new List<Dictionary<string, string>>();
            DataTable listClasstotalmoney = new DataTable();
            DataTable listClassbillcount = new DataTable();
            decimal totalmoney = 0;
            int countTotal = 0;
            // When listClassItems has entries, index 0 must hold the per-type counts (columns
            // "ctn" and "billtype") and index 1 is stored as the entity's table. When the list is
            // empty, both stay as new empty tables, so the footer is empty and countTotal is 0.
            if (listClassItems.Count > 0)
            {
                listClasstotalmoney = listClassItems[0];
                listClassbillcount = listClassItems[1];
            }

            for (int i = 0; i < dtCollectData.Rows.Count; i++)
            {
                Dictionary<string, string> item = new Dictionary<string, string>();
                // Each row adds to the running total, except refund bills (BillTypes.BackBill), which
                // subtract it. For example, a 100.00 cash sale and a 30.00 refund give a total of
                // 70.00. A sumtotal that does not parse is left out of the total, but its row is
                // still listed.
                int billtype = Convert.ToInt32(dtCollectData.Rows[i]["billtype"].ToString());
                string sumtotal = dtCollectData.Rows[i]["sumtotal"].ToString();
                string paystyle = dtCollectData.Rows[i]["paystyle"].ToString();
                decimal testSum = 0;
                if (decimal.TryParse(sumtotal,out testSum))
                {
                    if (billtype == (int)BillTypes.BackBill)
                    {
                        totalmoney -= testSum;
                    }
                    else
                    {
                        totalmoney += testSum;
                    }
                }
              
               
                // The bill-type label comes from the enum's field text. A "billtype" value that is
                // not a number makes Convert.ToInt32 throw.
                item.Add("销售类型", EnumDescription.GetFieldText((BillTypes)billtype));
                item.Add("收款方式", paystyle);
                // Refund rows are shown with a "-" put in front of the original sumtotal text.
                // This matches the subtraction applied to the total above.
                item.Add("实际收款金额", billtype == (int)BillTypes.BackBill ? "-" + sumtotal : sumtotal);
                details.Add(item);
            }

            dayBalanceEntity.List = details;

            Dictionary<string, string> footitem = new Dictionary<string, string>();


            for (int i = 0; i < listClasstotalmoney.Rows.Count; i++)
            {
                int ctn = 0;
                // A "ctn" value that does not parse counts as 0, both in the footer and in
                // countTotal.
                if (int.TryParse(listClasstotalmoney.Rows[i]["ctn"].ToString(),out ctn))
                {
                    countTotal +=ctn;
                }
                
                int billtype = Convert.ToInt32(listClasstotalmoney.Rows[i]["billtype"].ToString());
                // The footer is keyed by bill-type text. Two count rows with the same bill type
                // would make Dictionary.Add throw ArgumentException.
                footitem.Add(EnumDescription.GetFieldText((BillTypes)billtype), ctn.ToString());
            }
            dayBalanceEntity.footItem = footitem;
            // The "#.##" format drops trailing zeros: 70.00 prints "70", 12.50 prints "12.5", and
            // a total of zero prints an empty string.
            dayBalanceEntity.Sum = totalmoney.ToString("#.##");
            dayBalanceEntity.countTotal = countTotal;

            dayBalanceEntity.table = listClassbillcount;

            return dayBalanceEntity;


        }


        /// <summary>
        /// Gives the same day-end data as PerInterface fields. Unlike the entity builder, it adds
        /// every parsed sumtotal whatever the bill type and lists amounts without a minus sign.
        /// Counts per type become account rows with "单据类型" and "单据数".
        /// </summary>
        private static PerInterface DoPrintDayBalancesBillData(DataTable dtCollectData, List<DataTable> listClassItems, DataTable stocks)
        {
            PerInterface perInterface = new PerInterface();

            DataTable listClasstotalmoney = new DataTable();
            DataTable listClassbillcount = new DataTable();
            decimal totalmoney = 0;
            int countTotal = 0;
            if (listClassItems.Count > 0)
            {
                listClasstotalmoney = listClassItems[0];
                listClassbillcount = listClassItems[1];
            }




            for (int i = 0; i < dtCollectData.Rows.Count; i++)
            {
                Dictionary<string, string> item = new Dictionary<string, string>();

               
                string sumtotal=dtCollectData.Rows[i]["sumtotal"].ToString();
                string paystyle=dtCollectData.Rows[i]["paystyle"].ToString();
                int billtype=Convert.ToInt32(dtCollectData.Rows[i]["billtype"].ToString());
                decimal testSum = 0;
                if (decimal.TryParse(dtCollectData.Rows[i]["sumtotal"].ToString(),out testSum))
                {
                    totalmoney += testSum;
                }              
                
                item.Add("销售类型", EnumDescription.GetFieldText((BillTypes)billtype));
                item.Add("收款方式", paystyle);
                item.Add("实际收款金额", sumtotal);
                perInterface.AddDetailField(item);
            }
            for (int i = 0; i < listClasstotalmoney.Rows.Count; i++)
            {
                int ctn = 0;
                if (int.TryParse(listClasstotalmoney.Rows[i]["ctn"].ToString(),out ctn))
                {
                    countTotal +=ctn;
                }
                int billtype = Convert.ToInt32(listClasstotalmoney.Rows[i]["billtype"].ToString());

                Dictionary<string, string> item = new Dictionary<string, string>();
                item.Add("单据类型", EnumDescription.GetFieldText((BillTypes)billtype));
                item.Add("单据数", ctn.ToString());
                
                perInterface.AddAccountField(item);
            }

            // When stocks is present, each warehouse row adds an account row. All of these rows
            // share one timestamp, captured once before the loop.
            if (stocks != null)
            {
                DateTime nowtime = DateTime.Now;
                for (int i = 0; i < stocks.Rows.Count; i++)
                {
                    Dictionary<string, string> item = new Dictionary<string, string>();
                    item.Add("日结时间", nowtime.ToString("yyyy-MM-dd HH:mm:ss"));
                    item.Add("仓库名称", stocks.Rows[i]["fullname"].ToString());
                    perInterface.AddAccountField(item);
                }
            }
           
           

            // Reads row 0 of the second class table for the first and last bill codes. That table
            // must have at least one row with "mincode" and "maxcode" columns, or this line
            // throws.
            perInterface.AddMasterField("开始单号", listClassbillcount.Rows[0]["mincode"].ToString());
            perInterface.AddMasterField("结束单号", listClassbillcount.Rows[0]["maxcode"].ToString());
            perInterface.AddMasterField("单据数合计", countTotal.ToString());
            perInterface.AddMasterField("合计", totalmoney.ToString("#.##"));
            return perInterface;
        }
    }

    /// <summary>
    /// A plain data holder for a cash in/out record. Callers fill it and DoPrintInOutMoneyBillData
    /// reads it. Fields default to empty strings and zero, so an unfilled field prints as blank or
    /// 0 and never as null.
    /// </summary>
    public class InOutMoneyEntity
    {
        public int SerialNo = 0;
        public string UserCode = string.Empty;
        public string Employee = string.Empty;
        public string State = string.Empty;
        public string Time = string.Empty;
        public string PosNumber = string.Empty;
        public string PosFullName = string.Empty;
        public decimal Total = 0;
    }
}
