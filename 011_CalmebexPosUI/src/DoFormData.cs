/*
 * Copies a saved bill's header and lines into the retail form and loads its member card from the
 * server. NewDoFormData must be called first so that retail refers to the form; every other method
 * writes to its controls. doMainData fetches the member card before anything else and loads
 * nothing when that fetch fails, leaving RetailVar.GetVipSuccess false for the caller to check.
 * Card data goes into RetailVar fields, and is shown on the form only when showType is 1.
 */
using System.Collections.Generic;
using Calmebex.AppUtils;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using LitJson;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 把已保存的单据（挂单、交易查询、结算后原单显示）加载到零售界面
    /// </summary>
    public static class DoFormData
    {
        private static RetailForm retail;

        internal static void NewDoFormData(RetailForm form)
        {
            retail = form;
        }

        /// <summary>
        /// 加载单据主信息；会员卡信息获取失败时RetailVar.GetVipSuccess为false，其余信息不加载
        /// </summary>
        internal static void doMainData(BillIndex bill)
        {
            // The flag is reset here so a failure left over from an earlier call does not block
            // this bill.
            RetailVar.GetVipSuccess = true;
            GetVipCardInfoById(bill.VipCardID, 1);
            if (!RetailVar.GetVipSuccess)
                return;

            RetailVar.posBillNumberID = bill.PosBillNumberID;
            RetailVar.backBillNumberID = bill.BackBillnumberID;
            RetailVar.PromoRuleId = bill.PromoRuleId;
            RetailVar.PromotionMsg = bill.PromotionMsg ?? string.Empty;
            // This runs after the card lookup, which also sets RetailVar.BID from the card, so the
            // bill's BID is the one that remains.
            RetailVar.BID = bill.BID;

            retail.BillCode.Text = bill.BillCode;
            retail.TotalMoney.Text = DigitUtils.ToTotal(bill.TotalMoney).ToString("0.00");
            retail.PreferenceMoney.Text = DigitUtils.ToTotal(bill.PreferenceMoney).ToString("0.00");
            retail.TotalInMoney.Text = DigitUtils.ToTotal(bill.TotalInMoney).ToString("0.00");
            retail.lblTotalQty.Text = DigitUtils.ToQty(bill.TotalQty).ToString("0.00");
            retail.CashMoney.Text = DigitUtils.ToTotal(bill.CashMoney).ToString("0.00");
            retail.labelPosOut0.Text = bill.PreMoney.ToString();
            retail.PreMoney = DigitUtils.ToTotalText(bill.PreMoney);
            retail.ChangeMoney = DigitUtils.ToTotalText(bill.ChangeMoney);
        }

        /// <summary>
        /// 加载单据明细到表格
        /// </summary>
        internal static void doDetailData(List<BillDetail> details)
        {
            // The grid is cleared even when details is null, so a null list leaves an empty grid
            // without calling DoChangeGrid.
            retail.dgvMain.Rows.Clear();
            if (details == null)
                return;
            foreach (BillDetail detail in details)
            {
                retail.LoadBillDetail(detail);
            }
            retail.DoChangeGrid();
        }

        /// <summary>
        /// 按会员卡ID联机获取会员卡信息并显示；vipCardId小于等于0表示没有会员卡。
        /// showType为1时同时刷新界面上的会员卡信息
        /// </summary>
        internal static void GetVipCardInfoById(int vipCardId, int showType)
        {
            RetailVar.GetVipSuccess = true;
            // An ID of 0 or below means no card: VipCardId becomes -1 and the call counts as a
            // success.
            if (vipCardId <= 0)
            {
                RetailVar.VipCardId = -1;
                return;
            }
            // Offline, no request is sent and the lookup counts as a failure.
            if (NetWork.SystemNetWorkStatus != NetWorkStatus.Online)
            {
                RetailVar.GetVipSuccess = false;
                return;
            }
            JsonData request = new JsonData();
            request["VipCardCode"] = "";
            request["Tel"] = "";
            request["database"] = MasterFormManager.DataBase;
            // The card is looked up by ID alone; the code and phone fields are sent empty. The
            // request times out after 30000 ms.
            request["VipCardID"] = vipCardId.ToString();
            request["billstypeid"] = PosConfigInfo.StypeId;
            request["posid"] = PosConfigInfo.ID;
            HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(new ServiceRequestParams
            {
                Address = string.Format("{0}CarpaServer/CarpaServer.Pos.PosLoginService.ajax/GetVipCardInfoByCode", MasterFormManager.ServiceUrl),
                MethodParams = request,
                Timeout = 30000
            });
            if (!result.Status || string.IsNullOrEmpty(result.Value))
            {
                RetailVar.GetVipSuccess = false;
                return;
            }
            List<VipCardInfo> cards = JsonMapper.ToObject<List<VipCardInfo>>(result.Value);
            // The response is a list, and only an entry whose ID matches the one requested is
            // accepted; anything else counts as a failure.
            VipCardInfo card = cards == null ? null : cards.Find(c => c.VipCardID == vipCardId);
            if (card == null)
            {
                RetailVar.GetVipSuccess = false;
                return;
            }
            RetailVar.VipCardId = card.VipCardID;
            RetailVar.VipCardCode = card.VipCardCode;
            RetailVar.VipCardIsCz = card.isCz;
            RetailVar.VipCardIsJf = card.isJf;
            RetailVar.VipCardTypeId = card.VipCardTypeID;
            RetailVar.VipBeforeMoney = card.stypeczyemoney;
            RetailVar.VipCardName = card.EFullName;
            RetailVar.BID = card.BID;
            // Any showType other than 1 updates only RetailVar and leaves the form's controls as
            // they were.
            if (showType != 1)
                return;
            retail.lblVipCardInfo.Text = string.Format("{0},持卡人：{1},卡余额:{2},卡积分：{3}", card.VipCardCode, card.EFullName, card.stypeczyemoney, card.totalCent);
            retail.VipCardCode.Text = card.VipCardCode;
            retail.VipCardBname.Text = card.EFullName;
            retail.lblcZyeMoney.Text = card.czYeMoney.ToString();
            retail.lblstypecZyeMoney.Text = card.stypeczyemoney.ToString();
            retail.BeforeCent.Text = card.totalCent.ToString();
        }
    }
}
