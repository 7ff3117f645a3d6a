/*
 * Base for the per-type promotion pagers. Initlieze builds the detail form from GetTargetForm,
 * gives it the context and bill parameters, and stores it as Context.TargetForm. It also hooks
 * FormClosing so that an OK close runs PromoDetailsExecuteResult once, while Execute runs that
 * step directly without showing the form. Subclasses report through cancelPromo and promoDesc.
 * GetRuleData loads a rule through the stored form or a temporary one.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 促销方案执行基类：每种促销类型提供自己的明细窗体（GetTargetForm）和执行结果（PromoDetailsExecuteResult）。
    /// 明细窗体确认关闭时执行PromoDetailsExecuteResult
    /// </summary>
    public abstract class PromoTypeExecuteBasePager
    {
        /// <summary>
        /// 单据参数（PromoHelper.GetPromoPageParams）；没有单据明细时由GetPageParams按开单窗体取
        /// </summary>
        protected Dictionary<string, object> PageParams;

        protected PromoContext Context;

        /// <summary>
        /// 执行时是否取消了促销
        /// </summary>
        protected internal bool cancelPromo;

        /// <summary>
        /// 促销说明
        /// </summary>
        protected internal string promoDesc = string.Empty;

        protected PromoTypeExecuteBasePager(Dictionary<string, object> pageParams, PromoContext listParams)
        {
            // A null dictionary becomes empty so GetPageParams can query it.
            PageParams = pageParams ?? new Dictionary<string, object>();
            Context = listParams;
        }

        protected abstract BaseForm GetTargetForm();

        protected abstract void PromoDetailsExecuteResult(object sender, CancelEventArgs e);

        /// <summary>
        /// 创建促销明细窗体，确认关闭时执行促销
        /// </summary>
        public void Initlieze()
        {
            BaseForm form = CreateForm();
            form.FormClosing += new FormClosingEventHandler(TargetForm_FormClosing);
            Context.TargetForm = form;
        }

        private void TargetForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            BaseForm form = (BaseForm)sender;
            // Executed stops a second run, for example when Execute already applied the promotion
            // and the form later closes with OK.
            if (form.DialogResult != DialogResult.OK || form.Executed)
                return;
            form.Executed = true;
            PromoDetailsExecuteResult(sender, e);
        }

        private BaseForm CreateForm()
        {
            BaseForm form = GetTargetForm();
            form.Context = Context;
            form.PageParams = GetPageParams();
            return form;
        }

        /// <summary>
        /// 明细窗体使用的单据参数：没有单据明细（如只带查询条件）时按开单窗体取，并保留原有参数
        /// </summary>
        private Dictionary<string, object> GetPageParams()
        {
            // Parameters that already hold details, or a context whose owning form is not a
            // RetailForm, are used as they are.
            if (PageParams.ContainsKey("details") || !(Context.OwningForm is RetailForm))
                return PageParams;
            Dictionary<string, object> billParams = PromoHelper.GetPromoPageParams((RetailForm)Context.OwningForm);
            // Bill values win on a shared key and the caller's other keys are added: caller keys a
            // and b with bill key b keep the bill's b plus the caller's a.
            foreach (KeyValuePair<string, object> pair in PageParams)
            {
                if (!billParams.ContainsKey(pair.Key))
                    billParams[pair.Key] = pair.Value;
            }
            return billParams;
        }

        /// <summary>
        /// 不显示明细窗体直接执行促销（结算时自动促销）
        /// </summary>
        internal void Execute()
        {
            // Without Initlieze the form is null and is passed on as the sender.
            BaseForm form = Context.TargetForm as BaseForm;
            if (form != null)
                form.Executed = true;
            PromoDetailsExecuteResult(form, new CancelEventArgs());
        }

        /// <summary>
        /// 取促销规则数据（不需要先Initlieze），方案不适用时返回null
        /// </summary>
        public Dictionary<string, object> GetRuleData()
        {
            BaseForm form = Context.TargetForm as BaseForm;
            // A temporary form is created only when the context has none and is disposed
            // afterwards; a form stored by Initlieze is loaded but kept.
            bool created = form == null;
            if (created)
                form = CreateForm();
            try
            {
                form.LoadData();
                return form.GetRuleData();
            }
            finally
            {
                if (created)
                    form.Dispose();
            }
        }

        /// <summary>
        /// 明细行能否参加促销：赠品、兑换券商品、已参加过促销的行不能参加
        /// </summary>
        protected bool CheckDetailCanPromotion(Dictionary<string, object> row)
        {
            // Gift rows (isgift 1) are excluded, along with rows with a coupon code, rows already
            // tagged with a non-zero promotype, and rows whose skippromoid equals this scheme's
            // id. Missing keys count as allowed.
            if ((row.ContainsKey("isgift") ? (row["isgift"] ?? "").ToString() : "") == "1")
                return false;
            if (row.ContainsKey("couponcode") && !string.IsNullOrEmpty((row["couponcode"] ?? "").ToString()))
                return false;
            if (row.ContainsKey("promotype") && (row["promotype"] ?? "0").ToString() != "0" && (row["promotype"] ?? "").ToString() != "")
                return false;
            string skip = row.ContainsKey("skippromoid") ? (row["skippromoid"] ?? "").ToString() : "";
            return skip != Context.PromoIndexID.ToString();
        }
    }
}
