/*
 * Runs a promotion on the current bill. Applicable schemes are found in two steps: a list filtered
 * by the bill's parameters, then narrowed to those the bill meets. The manual path lets the
 * cashier choose when several match, while the settlement path takes the first. Execute is passed
 * as the callback of SaveBeforePromoteData. It builds the scheme's pager and either shows its
 * detail form or executes directly, rolling the bill back on cancel or error.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Calmebex.Enums;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 对当前单据执行促销：取适用的促销方案，选择一个方案后显示其明细，确认后改写单据明细；
    /// 取消或出错时恢复到促销前
    /// </summary>
    public class PromoForBillRun
    {
        private RetailForm retail;

        public PromoForBillRun(RetailForm retail)
        {
            this.retail = retail;
        }

        /// <summary>
        /// 手工执行促销（促销键）
        /// </summary>
        public void PromoRun()
        {
            DataTable matched = GetMatchedRules(true);
            if (matched == null)
                return;
            DataRow rule = matched.Rows[0];
            // A selector appears only when more than one scheme matches; cancelling it returns
            // before anything is saved or changed.
            if (matched.Rows.Count > 1)
            {
                using (PromoSelectForm selectForm = new PromoSelectForm(matched))
                {
                    if (selectForm.ShowDialog(retail) != DialogResult.OK || selectForm.SelectedRow == null)
                        return;
                    rule = selectForm.SelectedRow;
                }
            }
            retail.SaveBeforePromoteData(result => Execute(rule, true));
        }

        /// <summary>
        /// 结算时自动执行第一个适用的促销方案，不显示方案明细
        /// </summary>
        public void TryPromoWithBalance()
        {
            DataTable matched = GetMatchedRules(false);
            if (matched == null)
                return;
            DataRow rule = matched.Rows[0];
            retail.SaveBeforePromoteData(result => Execute(rule, false));
        }

        /// <summary>
        /// 适用于当前单据的促销方案，没有时返回null
        /// </summary>
        private DataTable GetMatchedRules(bool showTip)
        {
            // A failed PromoCheckFilter returns silently, with no tip even on the manual path.
            if (!retail.PromoCheckFilter())
                return null;
            System.Collections.Generic.Dictionary<string, object> filter = retail.PromoInParams();
            DataTable rules = PromoManager.GetPromoList(filter);
            if (rules == null || rules.Rows.Count == 0)
            {
                if (showTip)
                    retail.lblTip.Text = "没有可执行的促销方案！";
                return null;
            }
            DataTable matched = PromoHelper.GetMatchedPromoList(filter, rules, retail, retail);
            if (matched.Rows.Count == 0)
            {
                if (showTip)
                    retail.lblTip.Text = "当前单据不满足任何促销方案！";
                return null;
            }
            return matched;
        }

        private void Execute(DataRow rule, bool showForm)
        {
            PromoContext context = PromoHelper.GetPromoContextFromTableRow(rule, retail, retail);
            PromoTypeExecuteBasePager pager = PromoHelper.PromoDetailsPageAction(context, PromoHelper.GetPromoPageParams(retail));
            try
            {
                // Initlieze must come first: it creates TargetForm and hooks the closing handler
                // that applies the promotion when the form is confirmed.
                pager.Initlieze();
                bool confirmed = true;
                if (showForm)
                    confirmed = context.TargetForm.ShowDialog(context.TagetParentForm) == DialogResult.OK;
                else
                    pager.Execute();
                // Either a non-OK close or a pager that set cancelPromo, such as a near-expiry
                // scheme that changed no row, undoes the bill changes.
                if (!confirmed || pager.cancelPromo)
                {
                    retail.PromoRollBack();
                    retail.lblTip.Text = "促销已取消";
                    return;
                }
                // The display name comes from fullname when that column exists; otherwise it is
                // derived from the two type codes.
                string promoName = rule.Table.Columns.Contains("fullname") ? rule["fullname"].ToString() : PromoHelper.GetPromoName(
                    Convert.ToInt32(rule["promostyleptype"]), Convert.ToInt32(rule["promostylediscount"]));
                RetailVar.PromoRuleId = context.PromoIndexID;
                RetailVar.PromoIDs = context.PromoIndexID.ToString();
                RetailVar.PromoName = promoName;
                RetailVar.PromotionMsg = pager.promoDesc;
                RetailVar.SetRetailCurrState(RetailState.StationPromotion);
                retail.lblTip.Text = string.Format("已执行促销方案：{0}", promoName);
                retail.DoChangeGrid();
            }
            catch (Exception ex)
            {
                // Any exception from building, showing or executing also rolls the bill back
                // before the message appears.
                retail.PromoRollBack();
                ExtMessageBox.Show("执行促销失败：" + ex.Message, "促销提示");
            }
            finally
            {
                // TargetForm is null if Initlieze failed before assigning it; otherwise the detail
                // form is disposed on every path.
                if (context.TargetForm != null)
                    context.TargetForm.Dispose();
            }
        }
    }
}
