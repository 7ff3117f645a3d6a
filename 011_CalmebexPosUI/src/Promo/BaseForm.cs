/*
 * Base window that shows one promotion plan against the current bill. A subclass overrides
 * LoadData to fill RuleData from the plan's header row and tier rows, using the helpers here to
 * turn DataRows into lowercase-keyed dictionaries, add default fields, pick reached tiers and
 * build gift rows. OnLoad calls LoadData only while RuleData is null, then ShowRule renders the
 * name, the message and the list. Context and PageParams must be set before the form loads,
 * because PromoId and the helpers read them. A null RuleData disables OK.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Calmebex.PosSkin;

namespace Calmebex.PosUI.Promo
{
    /// <summary>
    /// 促销方案明细窗体基类：LoadData按方案和当前单据取规则数据，窗体显示方案名称、说明和明细，
    /// Enter确认执行促销，Esc取消
    /// </summary>
    public partial class BaseForm : SkinForm, IRuleDataForm
    {
        /// <summary>
        /// 促销上下文
        /// </summary>
        public PromoContext Context { get; set; }

        /// <summary>
        /// 单据参数：details（按商品合并的明细）、totalmoney、totalqty、validdatedetails
        /// </summary>
        public Dictionary<string, object> PageParams { get; set; }

        /// <summary>
        /// 确认后促销是否已执行（避免重复执行）
        /// </summary>
        internal bool Executed { get; set; }

        /// <summary>
        /// 规则数据，方案不适用时为null
        /// </summary>
        protected Dictionary<string, object> RuleData;

        public BaseForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 读取规则数据，由各促销窗体实现
        /// </summary>
        public virtual void LoadData()
        {
            // The base version leaves RuleData null, so a form that does not override it always
            // shows the not-applicable state.
            RuleData = null;
        }

        public Dictionary<string, object> GetRuleData()
        {
            return RuleData;
        }

        #region 供子窗体使用

        protected string PromoId
        {
            // Throws NullReferenceException if Context was not set before a subclass reads it.
            get { return Context.PromoIndexID.ToString(); }
        }

        /// <summary>
        /// 单据合计金额
        /// </summary>
        protected decimal BillTotalMoney
        {
            // Falls back to 0 when PageParams is null or has no totalmoney key; otherwise
            // Convert.ToDecimal must accept the stored value or it throws.
            get { return PageParams != null && PageParams.ContainsKey("totalmoney") ? Convert.ToDecimal(PageParams["totalmoney"]) : 0; }
        }

        /// <summary>
        /// 由方案主表行生成规则数据（列名转小写），并补齐promoname、promotionmsg，ptypeinfo为单据参数
        /// </summary>
        protected Dictionary<string, object> NewRule(DataRow indexRow)
        {
            // A missing header row yields null, which each subclass LoadData treats as the plan
            // not applying.
            if (indexRow == null)
                return null;
            Dictionary<string, object> rule = ToDic(indexRow);
            // Fallback chain: a missing or empty promoname takes fullname, or the window Text when
            // there is no fullname column; an empty promotionmsg then copies promoname, so
            // ShowRule can index both keys.
            if (!rule.ContainsKey("promoname") || string.IsNullOrEmpty((rule["promoname"] ?? "").ToString()))
                rule["promoname"] = rule.ContainsKey("fullname") ? rule["fullname"] : Text;
            if (!rule.ContainsKey("promotionmsg") || string.IsNullOrEmpty((rule["promotionmsg"] ?? "").ToString()))
                rule["promotionmsg"] = rule["promoname"].ToString();
            if (!rule.ContainsKey("calculatestyle"))
                rule["calculatestyle"] = Context.CalculateStyle;
            if (!rule.ContainsKey("reachcondition"))
                rule["reachcondition"] = Context.ReachCondition;
            // Stores the PageParams reference itself, so edits through either name reach the same
            // dictionary; EnoughRule later replaces it with a filtered copy.
            rule["ptypeinfo"] = PageParams;
            return rule;
        }

        /// <summary>
        /// 数据行转字典，列名转小写，DBNull转为空串
        /// </summary>
        protected static Dictionary<string, object> ToDic(DataRow row)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            foreach (DataColumn column in row.Table.Columns)
            {
                // Lowercasing lets lookups such as "promoname" match whatever column casing the
                // query returns; DBNull becomes "" so later ToString calls get an empty string.
                dic[column.ColumnName.ToLower()] = row[column] == DBNull.Value ? "" : row[column];
            }
            return dic;
        }

        /// <summary>
        /// 数据表转字典列表
        /// </summary>
        protected static List<Dictionary<string, object>> ToList(DataTable table)
        {
            List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
            if (table == null)
                return list;
            foreach (DataRow row in table.Rows)
                list.Add(ToDic(row));
            return list;
        }

        /// <summary>
        /// 字典列表（ArrayList或List）转为List
        /// </summary>
        protected static List<Dictionary<string, object>> ToList(IList items)
        {
            List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
            if (items == null)
                return list;
            foreach (object item in items)
            {
                // Entries that are not Dictionary<string, object>, null included, are dropped
                // instead of failing a cast.
                Dictionary<string, object> dic = item as Dictionary<string, object>;
                if (dic != null)
                    list.Add(dic);
            }
            return list;
        }

        /// <summary>
        /// 规则布尔值（1/true为真）
        /// </summary>
        protected static bool ToBool(object value)
        {
            // Case and surrounding spaces are ignored: " TRUE " and 1 give true, while null, "0",
            // "yes" or "2" give false.
            string text = (value ?? "").ToString().Trim().ToLower();
            return text == "1" || text == "true";
        }

        /// <summary>
        /// 规则明细中达到条件（flag非空）的第一行的某列值，没有时为空串
        /// </summary>
        protected static object FlaggedValue(Dictionary<string, object> rule, string key)
        {
            // Returns "" when details is missing or not an IList, because ToList(null) yields
            // nothing to scan.
            if (!rule.ContainsKey("details"))
                return "";
            foreach (Dictionary<string, object> detail in ToList(rule["details"] as IList))
            {
                // Rows are scanned in stored order and the first flagged row that has the key
                // wins; a flagged row without the key is passed over.
                if (detail.ContainsKey("flag") && (detail["flag"] ?? "").ToString() != "" && detail.ContainsKey(key))
                    return detail[key];
            }
            return "";
        }

        /// <summary>
        /// 赠品/捆绑商品信息：商品资料（PromoManager.GetSelGifInfo）加上规则中的数量qty、金额ntotal（取othertotal）和促销商品cxpid，
        /// 商品不存在时返回null
        /// </summary>
        protected static Dictionary<string, object> GiftInfo(Dictionary<string, object> detail)
        {
            // pid is preferred over ptypeid; a detail whose id is empty returns null before any
            // lookup.
            string pid = (detail.ContainsKey("pid") ? detail["pid"] : detail.ContainsKey("ptypeid") ? detail["ptypeid"] : "").ToString();
            if (pid == "")
                return null;
            DataRow row = PosBLL.PromoManager.GetSelGifInfo(pid);
            if (row == null)
                return null;
            Dictionary<string, object> gift = ToDic(row);
            gift["pid"] = pid;
            // Defaults when the rule omits them: quantity 1, amount 0 and an empty cxpid; the
            // amount comes from the rule's othertotal, not from the goods data.
            gift["qty"] = detail.ContainsKey("qty") ? detail["qty"] : 1;
            gift["ntotal"] = detail.ContainsKey("othertotal") ? detail["othertotal"] : 0;
            gift["cxpid"] = detail.ContainsKey("cxpid") ? detail["cxpid"] : "";
            // Only keys the goods row lacks are filled, so database values are kept; rate defaults
            // to the int 1 and every other listed key to "".
            foreach (string key in new string[] { "tax", "fullname", "standard", "unitsname", "unitsid", "rate", "entrycode", "ifserial",
                "usercode", "customitemid", "customitemfrom", "iscombinationproduct", "isservice" })
            {
                if (!gift.ContainsKey(key))
                    gift[key] = key == "rate" ? (object)1 : "";
            }
            return gift;
        }

        /// <summary>
        /// 买够商品方案（满够减免、打折、特价）按执行时的取值改写规则：计算方式 0 为"按总计"、其他为"按指定单品"，
        /// 达标条件 0 "达标让利"、1 "超标让利"、其他"整体让利"；参与商品（ptypeinfo）只取方案指定的商品；
        /// 档次带上商品 typeid 和单据中参与商品的数量 totalqty（档次指定商品时只算该商品），只留数量达到 buyqty 的档次，
        /// 按 buyqty、buytotal 从高到低，每个商品只留最高的一档
        /// </summary>
        protected void EnoughRule(Dictionary<string, object> rule, IList details)
        {
            // Both flags are overwritten with display text, so EnoughRule must run only once per
            // rule: a second pass would read that text instead of "0" and take the other branch.
            rule["calculatestyle"] = (rule["calculatestyle"] ?? "").ToString() == "0" ? "按总计" : "按指定单品";
            string reach = (rule["reachcondition"] ?? "").ToString();
            rule["reachcondition"] = reach == "0" ? "达标让利" : reach == "1" ? "超标让利" : "整体让利";
            // When the plan returns no goods, every bill line is kept; otherwise only lines whose
            // ptypeid is a key of the result. Each line needs ptypeid and qty, or the indexers
            // throw.
            Dictionary<string, object> promoPtypes = PosBLL.PromoManager.GetPromoPtypeQty(PromoId);
            List<Dictionary<string, object>> goods = new List<Dictionary<string, object>>();
            foreach (Dictionary<string, object> item in ToList(PageParams != null && PageParams.ContainsKey("details") ? PageParams["details"] as IList : null))
            {
                if (promoPtypes.Count == 0 || promoPtypes.ContainsKey(item["ptypeid"].ToString()))
                    goods.Add(item);
            }
            // The shallow copy means replacing details here leaves the caller's PageParams
            // untouched.
            Dictionary<string, object> ptypeinfo = new Dictionary<string, object>(PageParams ?? new Dictionary<string, object>());
            ptypeinfo["details"] = goods;
            rule["ptypeinfo"] = ptypeinfo;

            List<Dictionary<string, object>> tiers = ToList(details);
            // Sorted by buyqty descending, then buytotal descending: tiers (3, 50), (5, 0), (3,
            // 80) become (5, 0), (3, 80), (3, 50), so the first qualifying tier per goods is the
            // highest.
            tiers.Sort((a, b) => Convert.ToDecimal(b["buyqty"]) != Convert.ToDecimal(a["buyqty"])
                ? Convert.ToDecimal(b["buyqty"]).CompareTo(Convert.ToDecimal(a["buyqty"]))
                : Convert.ToDecimal(b["buytotal"]).CompareTo(Convert.ToDecimal(a["buytotal"])));
            List<Dictionary<string, object>> reached = new List<Dictionary<string, object>>();
            foreach (Dictionary<string, object> tier in tiers)
            {
                string pid = (tier.ContainsKey("pid") ? tier["pid"] ?? "" : "").ToString();
                decimal qty = 0;
                foreach (Dictionary<string, object> item in goods)
                {
                    if (pid == "" || pid == "0" || item["ptypeid"].ToString() == pid)
                        qty += Convert.ToDecimal(item["qty"]);
                }
                tier["typeid"] = pid;
                tier["totalqty"] = qty;
                tier["buyqty"] = Convert.ToDecimal(tier["buyqty"]);
                tier["othertotal"] = Convert.ToDecimal(tier.ContainsKey("othertotal") ? tier["othertotal"] : 0);
                tier["discount"] = Convert.ToDecimal(tier.ContainsKey("discount") ? tier["discount"] : 1);
                // Tiers with buyqty 5 and 3 for the same pid: with 4 in the bill the 5 tier is
                // skipped and the 3 tier kept; with 6 the 5 tier is kept and the 3 tier skipped
                // because that typeid is already reached. An empty or "0" pid counts all
                // participating lines.
                if (qty <= 0 || qty < (decimal)tier["buyqty"] || reached.Exists(r => r["typeid"].ToString() == pid))
                    continue;
                tier["flag"] = ">=";
                reached.Add(tier);
            }
            // Only reached tiers remain, each flagged ">="; an empty list still leaves the rule
            // non-null in the calling forms, so OK stays enabled.
            rule["details"] = reached;
        }

        /// <summary>
        /// 近效期方案明细：单据中该商品（validdatedetails）距有效期的天数不超过days时标记flag
        /// </summary>
        protected List<Dictionary<string, object>> NearOutDateDetails(DataTable table)
        {
            List<Dictionary<string, object>> details = ToList(table);
            IList validDetails = PageParams != null && PageParams.ContainsKey("validdatedetails") ? PageParams["validdatedetails"] as IList : null;
            foreach (Dictionary<string, object> detail in details)
            {
                // Every row starts unflagged and takes days from indesnum and price from
                // othertotal, so a row that matches no bill batch ends with an empty flag.
                detail["flag"] = "";
                // 下载的方案明细中近效期天数在 InDatesNum、特价在 OtherTotal
                detail["days"] = detail.ContainsKey("indatesnum") ? detail["indatesnum"] : "";
                detail["price"] = detail.ContainsKey("othertotal") ? detail["othertotal"] : 0;
                int days;
                // An empty or unparsable days value leaves days at 0, so only goods expiring today
                // are flagged.
                int.TryParse((detail.ContainsKey("days") ? detail["days"] : "").ToString(), out days);
                foreach (Dictionary<string, object> goods in ToList(validDetails))
                {
                    DateTime validDate;
                    if ((goods["pid"] ?? "").ToString() == (detail.ContainsKey("pid") ? detail["pid"] : "").ToString()
                        && DateTime.TryParse((goods["validdate"] ?? "").ToString(), out validDate)
                        && validDate.Date >= DateTime.Today && (validDate.Date - DateTime.Today).TotalDays <= days)
                    {
                        detail["flag"] = ">=";
                        break;
                    }
                }
            }
            return details;
        }

        #endregion

        #region 显示

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // LoadData runs here only when RuleData is null, so a caller that already loaded a
            // rule is not reloaded, while a null result is tried again.
            if (RuleData == null)
                LoadData();
            ShowRule();
        }

        /// <summary>
        /// 显示方案名称、说明和明细
        /// </summary>
        private void ShowRule()
        {
            // Not applicable: the window title replaces the plan name and OK is disabled, which
            // also turns off the Enter shortcut.
            if (RuleData == null)
            {
                lblPromoName.Text = Text;
                lblPromoMsg.Text = "当前单据不满足该促销方案";
                btnOK.Enabled = false;
                return;
            }
            lblPromoName.Text = (RuleData["promoname"] ?? "").ToString();
            lblPromoMsg.Text = (RuleData["promotionmsg"] ?? "").ToString();
            string listKey = RuleData.ContainsKey("ptypelist") ? "ptypelist" : "details";
            dgvDetails.DataSource = RuleData.ContainsKey(listKey) ? ListToTable(RuleData[listKey] as IList) : null;
        }

        private static DataTable ListToTable(IList items)
        {
            // Columns are the union of keys in first-seen order; a row without a later-added
            // column keeps DBNull there, and every value is stored as a string.
            DataTable table = new DataTable();
            foreach (Dictionary<string, object> dic in ToList(items))
            {
                foreach (string key in dic.Keys)
                {
                    if (!table.Columns.Contains(key))
                        table.Columns.Add(key);
                }
                DataRow row = table.NewRow();
                foreach (KeyValuePair<string, object> pair in dic)
                    row[pair.Key] = pair.Value == null ? "" : pair.Value.ToString();
                table.Rows.Add(row);
            }
            return table;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter is consumed only while OK is enabled and otherwise falls through to base
            // handling; Escape always cancels.
            if (keyData == Keys.Enter && btnOK.Enabled)
            {
                btnOK_Click(this, EventArgs.Empty);
                return true;
            }
            if (keyData == Keys.Escape)
            {
                btnCancel_Click(this, EventArgs.Empty);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // OK and Cancel only set DialogResult and close; the form itself applies nothing.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion
    }
}
