/*
 * Collects sales bills that are waiting to be uploaded. Bill headers are read from the first table
 * of a `DataSet` and mapped to `BillIndex`, and their quantity and money fields are rounded. For
 * each bill, its goods rows and account rows are then loaded, rounded and attached to that bill.
 * The remaining methods pass straight through to the service, to mark uploaded bills and to count
 * the bills still pending.
 */
using System.Collections.Generic;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;
using System.Data;
using Calmebex.PosModel;
using Calmebex.AppUtils;

namespace Calmebex.PosBLL
{
    /// <summary>
    /// 上传单据
    /// </summary>
    public class PosBillUpLoadManager
    {
        /// <summary>
        /// A static service instance from the factory, shared by all four methods.
        /// </summary>
        private static IPosBillUpLoadService UpLoaddService = AbstractDALFactory<IPosBillUpLoadService>.ChooseFactory();
        /// <summary>
        /// 获取上传单据表头信息
        /// </summary>
        /// <param name="count">获取数量</param> 
        /// <returns>返回List<BillIndex></returns>
        public static List<BillIndex> GetPosBill(int count)
        {
            // The empty list is replaced at once by the mapped result below; it does not survive
            // as a default.
            List<BillIndex> billList = new List<BillIndex>();
            DataSet pBillSet = UpLoaddService.GetPosBill(count);
            // Only the first table of the returned set is read.
            DataTable posBillTable = pBillSet.Tables[0];
            billList = StringHelper.DataTableToModel<BillIndex>(posBillTable);
            
            // A null mapping result is returned as is; bills are only enriched when a list exists.
            if (billList == null)
                return billList;
            foreach (BillIndex item in billList)
            {
                // `BeforeCent` is always reset to 0 on each bill before upload, whatever value was
                // stored.
                item.BeforeCent = 0;
                item.TotalQty = DigitUtils.ToQty(item.TotalQty);
                item.TotalMoney = DigitUtils.ToTotal(item.TotalMoney);
                item.TotalInMoney = DigitUtils.ToTotal(item.TotalInMoney);
                item.VipBeforeMoney = DigitUtils.ToTotal(item.VipBeforeMoney);
                item.CashMoney = DigitUtils.ToTotal(item.CashMoney);
                item.ChangeMoney = DigitUtils.ToTotal(item.ChangeMoney);
                item.PreferenceMoney = DigitUtils.ToTotal(item.PreferenceMoney);
                item.PreMoney = DigitUtils.ToTotal(item.PreMoney);
                item.VipCurrentMoney = DigitUtils.ToTotal(item.VipCurrentMoney);

                // Goods and account rows are queried once per bill, so N bills cost 2N + 1 service
                // calls.
                DataTable posBillDetailTable = UpLoaddService.GetPosBillDetail(item.PosBillNumberID);//获取商品流水
                DataTable posBillMultAccount = UpLoaddService.GetPosBillMultAccount(item.PosBillNumberID);//获取账户流水
                List<BillDetail> posBillDetailList = StringHelper.DataTableToModel<BillDetail>(posBillDetailTable);
                List<BillAccout> billAccoutList = StringHelper.DataTableToModel<BillAccout>(posBillMultAccount);

                foreach (BillDetail detailItem in posBillDetailList)
                {
                   
                        // Only rows whose `BillNumberId` matches the current bill are rounded and
                        // attached; any other row is skipped.
                        if (detailItem.BillNumberId == item.PosBillNumberID)
                        {
                            detailItem.BackQty = DigitUtils.ToQty(detailItem.BackQty);
                            detailItem.Qty = DigitUtils.ToQty(detailItem.Qty);
                            detailItem.Discount = DigitUtils.ToDiscount(detailItem.Discount);
                            detailItem.Price = DigitUtils.ToPrice(detailItem.Price);
                            detailItem.RetailPrice = DigitUtils.ToPrice(detailItem.RetailPrice);
                            detailItem.RetailTotal = DigitUtils.ToTotal(detailItem.RetailTotal);
                            detailItem.Tax = DigitUtils.ToTax(detailItem.Tax);
                            detailItem.Total = DigitUtils.ToTotal(detailItem.Total);
                            item.details.Add(detailItem);
                        }
                }
                foreach (BillAccout billAccoutItem in billAccoutList)
                {
                   
                        // Account totals are rounded before they are added, so the uploaded
                        // `ATotal` uses the same precision as the header money fields.
                        if (billAccoutItem.BillNumberId == item.PosBillNumberID)
                        {
                            billAccoutItem.ATotal = DigitUtils.ToTotal(billAccoutItem.ATotal);
                            item.accounts.Add(billAccoutItem);
                        }
                }
            }
            return billList;
        }
        /// <summary>
        /// 更新billindex,billdetail,billaccount单据状态
        /// </summary>
        /// <param name="billnumberids">需要更新的单据id</param> 
        public static void UpdateBillState(string billnumberids)
        {
            // All ids go to the service as one string, and the separator format is whatever that
            // service expects.
            UpLoaddService.UpdateBillState(billnumberids);
        }
        /// <summary>
        /// 获取需要更新的单据数量
        /// </summary>
        public static int GetNeedUpdateCount()
        {
            return UpLoaddService.GetNeedUpdateCount();
        }
        /// <summary>
        /// 获取发券机需要更新退货单数量
        /// </summary>
        /// <returns></returns>
        public static int GetReleaseMacNeedUpdateCount()
        {
            return UpLoaddService.GetReleaseMacNeedUpdateCount();
        }
    }
}
