/*
 * Records a top-up for a member card. On load the form fills defaults from the logged-in user and
 * the POS configuration. A card is then looked up on the server when the card reader reports a
 * value or when Enter is pressed in the card box, and the reply fills the read-only boxes: each
 * box's Tag holds an id and its Text holds the display name. Leaving an amount box recomputes the
 * other amounts, and OK validates the boxes and posts them to the charge service. The department
 * box's Tag is filled only by a lookup, so OK cannot pass validation until a lookup has succeeded.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calmebex.PosSkin;
using Calmebex.PosBLL;
using Calmebex.PosUI.UIHelper;
using Calmebex.AppUtils;
using LitJson;

namespace Calmebex.PosUI
{
    public partial class VipReChargeForm : SkinForm
    {
        /// <summary>
        /// Business date taken on load. It seeds both date pickers and stands in for the end date
        /// when the lookup reply has an empty one.
        /// </summary>
        System.DateTime StartDate;
        public VipReChargeForm()
        {
            InitializeComponent();
            // Focus starts in the card box, so a typed code followed by Enter goes straight to the
            // lookup.
            this.ActiveControl = this.txb_vipcardcode;
            // The reader starts here, before Load runs, so a read can arrive at any point while
            // the form is open.
            StartReadCard();
            this.FormClosed += VipReChargeForm_FormClosed;
        }
        /// <summary>
        /// Creates a new reader each time and subscribes this form to it. Any helper still in the
        /// field is disposed first, so only the helper in the field is disposed on close.
        /// </summary>
        private void StartReadCard()
        {
            if (helper != null)
            {
                helper.Dispose();
            }
            helper = new AutoVipHelper();
            helper.OnVipReaded += helper_OnVipReaded;
            helper.Init();
        }
        /// <summary>
        /// Set only when the form closes. The read callback and the lookup check it so that a late
        /// read or reply stops before showing a message or touching controls.
        /// </summary>
        bool formclosed = false;
        private void VipReChargeForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            formclosed = true;
            if (helper != null)
            {
                helper.Dispose();
            }
        }
        /// <summary>
        /// Keeps the read value as the card box's Tag and empties its Text, so the lookup that
        /// follows asks the server by card id only. If the box held text, clearing it raises
        /// TextChanged, which calls StartReadCard before the Dispose below runs on whatever helper
        /// the field then holds.
        /// </summary>
        void helper_OnVipReaded(string value)
        {
            try
            {
                this.txb_vipcardcode.Text = "";
                this.txb_vipcardcode.Tag = (object)value;
                // Reading stays stopped after this until StartReadCard runs again. That happens
                // when the card box is emptied, or when a reader-driven lookup fails.
                helper.Dispose();
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }
                if (formclosed)
                {
                    return;
                }

                // Runs the lookup with an empty code and the read value as the id.
                DoGetVipCardCodeInfo();

            }
            catch (Exception ex)
            {
                // Any exception from the lookup is shown here rather than escaping the reader's
                // event.
                MessageBox.Show(ex.Message);
            }
        }
        #region esc退出

        /// <summary>
        /// esc退出
        /// </summary>
        void HotKeyEsc()
        {
            // Only closes the form. DialogResult becomes OK only after a successful charge in
            // btnOk_Click.
            this.Close();
        }

        #endregion

        #region 取消按钮

        /// <summary>
        /// 取消按钮
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {

            HotKeyEsc();

        }

        #endregion

        #region 确定按钮

        /// <summary>
        /// 确定按钮
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!RetailUIUtils.CheckConnectInternet())
            {
                return;
            }
            ServiceRequestParams sp = new ServiceRequestParams();

            // Builds the address as ServiceUrl, then the server segment, then the service class
            // with ".ajax", then the method name. No separator is added before the server segment,
            // so ServiceUrl must already end with one.
            sp.Address = string.Format("{0}{1}/{2}.ajax/{3}",
                   MasterFormManager.ServiceUrl, "CarpaServer", "CarpaServer.Pos.PosVipPriceService", "DoVipCharge");
            bool haserror = false;
            // On a validation failure GetSavePraram has already shown the message, so the click
            // just stops.
            sp.MethodParams = GetSavePraram(ref haserror);
            if (haserror)
            {
                return;
            }
            // Timeout in milliseconds, so 30 seconds.
            sp.Timeout = 30000;
            var result = InvokeService.ServiceRequest<string>(sp);

            // A failed call shows a network message. An empty or "null" reply shows nothing and
            // leaves the form open.
            if (!result.Status)
            {
                MessageBox.Show("联网失败！");
            }
            else
            {
                Dictionary<string, string> dJson = new Dictionary<string, string>();
                if (!string.IsNullOrEmpty(result.Value) && result.Value.ToLower() != "null")
                {
                    dJson = JsonUtils<Dictionary<string, string>>.FromJson(result.Value);
                    // The reply is read as a flat string dictionary, and "type" is compared to
                    // "ok" without regard to case.
                    if (dJson["type"].ToLower() == "ok")
                    {
                        MessageBox.Show("充值成功！", "充值提示");
                        // Setting DialogResult on a modal form closes it and hands OK to the
                        // caller. Any other outcome keeps the form open so the cashier can correct
                        // the input.
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    }
                    else
                    {
                        MessageBox.Show(dJson["message"], "错误提示");
                    }

                }
            }
        }
        #endregion


        /// <summary>
        /// Validates first, then builds the payload. Each CheckError whose condition holds is
        /// expected to raise an exception carrying its message. The first one is shown, haserror is
        /// set, and an empty JsonData is returned without building the payload.
        /// </summary>
        private LitJson.JsonData GetSavePraram(ref bool haserror)
        {
            try
            {

                #region 数据验证
                AppUtil.CheckError(string.IsNullOrEmpty(this.txb_vipcardcode.Text.Trim()), "请填写会员卡！");
                AppUtil.CheckError(string.IsNullOrEmpty((this.txb_stypeid.Tag ?? "").ToString()), "分支机构不能为空！");
                AppUtil.CheckError(string.IsNullOrEmpty((this.txb_etypeid.Tag ?? "").ToString()), "经手人不能为空！");
                AppUtil.CheckError(string.IsNullOrEmpty((this.txb_dtypeid.Tag ?? "").ToString()), "部门不能为空！");
                AppUtil.CheckError(string.IsNullOrEmpty(this.txb_billcode.Text), "单据编号不能为空！");
                // Rejects empty text and the literal "0". Other zero spellings such as "0.00" pass
                // this line.
                AppUtil.CheckError(string.IsNullOrEmpty(this.txb_ntotalmoney.Text) || this.txb_ntotalmoney.Text.Trim() == "0", "充值金额不能为空！");
                System.DateTime billdate  =  this.dtp_billdate.Value;
                AppUtil.CheckError((1==2), "录单日期不能为空！");

                // Fails only when the end date is strictly earlier than the bill date. On a fresh
                // form both hold StartDate.Date, so this passes.
                AppUtil.CheckError(this.dtp_enddate.Value < this.dtp_billdate.Value, "该会员卡已过有效期！");

                // The account needs both an id and visible text. Load sets only the id (the
                // configured cash account), and the text is set only by picking in the account
                // dialog, so the cashier must press Enter in that box and choose an account.
                AppUtil.CheckError(string.IsNullOrEmpty((this.txb_nid.Tag ?? "").ToString()) || string.IsNullOrEmpty(this.txb_nid.Text.Trim()), "请选择收款账户！");
                // Parses the received amount, and any value at or below zero fails. Example:
                // amount 100 with discount 100 gives received 0 and is rejected. Text that does
                // not parse makes Convert throw, and the same catch reports it.
                AppUtil.CheckError(string.IsNullOrEmpty(this.txb_ntotalmoney.Text) || Convert.ToDecimal(this.txb_ntotalinmoney.Text.Trim()) <= 0, "充值金额错误！");



                #endregion
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                haserror = true;
                return new LitJson.JsonData();
            }

            // The form fields are serialized into one JSON string under "paramjson". The database
            // and eid go beside it as separate fields.
            LitJson.JsonData Params = new LitJson.JsonData();
            Dictionary<string, Object> data = new Dictionary<string, Object>();
            data.Add("vipcardno", this.txb_vipcardcode.Text.Trim());
            // The deal unit and the settlement unit both take the same Tag, and their names both
            // take the same text.
            data.Add("dealbtypeid", this.txb_btypeid.Tag);
            data.Add("billnumberid", -1);
            data.Add("dealbname", this.txb_btypeid.Text.Trim());
            data.Add("btypeid", this.txb_btypeid.Tag);
            data.Add("bfullname", this.txb_btypeid.Text.Trim());
            data.Add("etypeid", this.txb_etypeid.Tag);
            data.Add("efullname", this.txb_etypeid.Text.Trim());
            // makebill carries the handler's display name and checke carries the handler's id.
            // After a lookup the Tag holds the reply's etypeid, while the Text still holds the
            // logged-in user's name.
            data.Add("makebill", this.txb_etypeid.Text.Trim());
            data.Add("checke", this.txb_etypeid.Tag);
            data.Add("billtype", "181");
            data.Add("cid", this.txb_cid.Tag);
            // txb_rate's Text is filled by the lookup from the reply's "sysrow" and its Tag from
            // the reply's "rate". So this key and "sysrow" below each return the other reply key's
            // value.
            data.Add("rate", this.txb_rate.Text.Trim());
            data.Add("billcode", this.txb_billcode.Text.Trim());
            data.Add("stypeid", this.txb_stypeid.Tag);
            data.Add("dtypeid", this.txb_dtypeid.Tag);
            // The card id comes from the reader or from the lookup reply. Pressing Enter in the
            // card box clears it.
            data.Add("vipcardid", this.txb_vipcardcode.Tag);
            data.Add("ifyearbill", "");
            data.Add("vipcardcode", this.txb_vipcardcode.Text.Trim());
            data.Add("state", this.txb_state.Text);
            data.Add("bname", this.txb_bname.Text);
            data.Add("atypeid1", this.txb_atypeid1name.Tag ?? "");
            data.Add("vipczmoney", this.txb_vipczmoney.Text);
            data.Add("vipczhmoney", this.txb_vipczhmoney.Text);
            data.Add("ntotalmoney", this.txb_ntotalmoney.Text);
            // Both discount keys carry the same text.
            data.Add("npreferencemoney", this.txb_npreference.Text);
            data.Add("npreference", this.txb_npreference.Text);
            data.Add("ntotalinmoney", this.txb_ntotalinmoney.Text);
            data.Add("nid", this.txb_nid.Tag);
            data.Add("explain", this.txb_explain.Text);
            data.Add("comment", this.txb_comment.Text);
            // Dates are sent as yyyy-MM-dd, the same pattern the pickers display.
            data.Add("enddate", this.dtp_enddate.Value.ToString("yyyy-MM-dd"));
            data.Add("details", null);
            data.Add("basistype", this.txb_state.Tag);
            data.Add("billdate", this.dtp_billdate.Value.ToString("yyyy-MM-dd"));
            data.Add("sysrow", this.txb_rate.Tag);
            // Sent as "1" or "0" depending on the LIMIT_POS_VIPRECHARGE setting.
            data.Add("flag", UIHelper.Limit.LIMIT_POS_VIPRECHARGE ? "1" : "0");
            Params["paramjson"] = JsonUtils<Dictionary<string, object>>.ToJson(data);
            Params["database"] = MasterFormManager.DataBase;
            Params["eid"] = UserInfo.EID;
            return Params;
        }

        private void VipReChargeForm_Load(object sender, EventArgs e)
        {
            // Runs after the constructor, so the card reader is already active when these defaults
            // are written.
            InitialControl(); 
        }

        #region " 初始化界面控件 "


        /// <summary>
        /// 初始化界面控件
        /// </summary>
        private void InitialControl()
        {
            InitialControlData();
        }



        #endregion

        #region 初始化数据
        private void InitialControlData()
        {

            bool f;
            // The out flag from the business-date call is not read.
            StartDate = PosMonthEndConfigManager.GetBuisnessDate(System.DateTime.Now, out f);
            dtp_billdate.Value = StartDate.Date;
            dtp_enddate.Value = StartDate.Date;
            lbl_inputname.Text = string.Format("制单人：{0}", UserInfo.FullName);
            // The handler defaults to the logged-in user, with the user's EID as a string in Tag.
            this.txb_etypeid.Text = UserInfo.FullName;
            this.txb_etypeid.Tag = UserInfo.EID.ToString();
            this.txb_btypeid.Tag = PosConfigInfo.BID;
            this.txb_btypeid.Text = PosConfigInfo.bfullname;
            this.txb_stypeid.Text = PosConfigInfo.SFullName;
            this.txb_stypeid.Tag = PosConfigInfo.SID;
            // The amount boxes start at "0", so the recalculations on leaving a box begin from
            // zero. The department, currency, rate and account-subject boxes stay empty until a
            // lookup fills them.
            this.txb_npreference.Text = "0";
            this.txb_ntotalmoney.Text = "0";
            this.txb_vipczmoney.Text = "0";
            this.txb_vipczhmoney.Text = "0";
            this.txb_npreference.Text = "0";

            this.txb_nid.Tag = PosConfigInfo.CashID;

        }


        #endregion

        private void txb_ntotalmoney_TextChanged(object sender, EventArgs e)
        {

        }

        private void txb_ntotalinmoney_TextChanged(object sender, EventArgs e)
        {

        }

        private void txb_npreference_TextChanged(object sender, EventArgs e)
        {

        }
        #region 会员卡输入
        /// <summary>
        /// 会员号修改
        /// </summary>
        private void DoGetVipCardCodeInfo()
        {

            // Asks the GetVipCardInfo service for the card and, on success, copies the reply into
            // the boxes, restoring the reader on failure when the lookup came from a read.
            if (!RetailUIUtils.CheckConnectInternet())
            {
                return;
            }
            ServiceRequestParams sp = new ServiceRequestParams();

            sp.Address = string.Format("{0}{1}/{2}.ajax/{3}",
                   MasterFormManager.ServiceUrl, "CarpaServer", "CarpaServer.Pos.PosVipPriceService", "GetVipCardInfo");


            JsonData para = new JsonData();
            // Taken before the request. A non-empty value marks a reader-driven lookup, because a
            // typed lookup clears the Tag first (see txb_vipcardcode_KeyDown).
            string vipid = (this.txb_vipcardcode.Tag ?? "").ToString();

            para["database"] = MasterFormManager.DataBase;
            para["eid"] = UserInfo.EID;

            para["posid"] = PosConfigInfo.ID;
            para["vipcardcode"] = this.txb_vipcardcode.Text.Trim();
            para["vipcardid"] = vipid;

            para["billdate"] = this.dtp_billdate.Value.ToString("yyyy-MM-dd");


            sp.MethodParams = para;
            sp.Timeout = 30000;
            var result = InvokeService.ServiceRequest<string>(sp);

            if (!result.Status)
            {
                MessageBox.Show("联网失败！");
            }
            else
            {
                Dictionary<string, string> dJson = new Dictionary<string, string>();
                if (!string.IsNullOrEmpty(result.Value) && result.Value.ToLower() != "null")
                {
                    try
                    {
                        // 服务器按会员管理的格式回复（type、message、details）：取 details 中的第一张卡
                        Newtonsoft.Json.Linq.JObject reply = Newtonsoft.Json.Linq.JObject.Parse(result.Value);
                        Newtonsoft.Json.Linq.JToken details = reply["details"];
                        // With details missing or empty, the reply itself without details becomes
                        // the dictionary, so error replies still expose type and message. Example:
                        // {"type":"error","message":"x","details":[]} gives {type: error, message:
                        // x}.
                        reply.Remove("details");
                        dJson = (details != null && details.HasValues ? details[0] : reply).ToObject<Dictionary<string, string>>();
                        if (formclosed)
                        {
                            return;
                        }
                        // Matches "error" with case sensitivity, unlike the case-insensitive "ok"
                        // test in btnOk_Click.
                        if (dJson.ContainsKey("type") && dJson["type"] == "error")
                        {
                            MessageBox.Show(dJson["message"]);
                            // Only a reader-driven lookup disposed the reader in its callback, so
                            // only that path starts a new one.
                            if (!string.IsNullOrEmpty(vipid))
                            {
                                StartReadCard();
                            }
                           
                            return;
                        }
                        // The presence of "bname" is the test for a found card.
                        if (!dJson.ContainsKey("bname"))
                        {
                            MessageBox.Show("会员卡号不存在");
                            if (!string.IsNullOrEmpty(vipid))
                            {
                                StartReadCard();
                            }  
                            return;
                        }

                        RetailUIUtils.CheckError(!dJson.ContainsKey("bname"), "会员卡号不存在,请重新输入！");


                        // Each assignment goes through Control.Invoke so it runs on the thread
                        // that owns the control. Each dJson[...] read needs its key, and a missing
                        // key raises an exception that the catch below shows, leaving the boxes
                        // already filled as they are.
                        this.txb_billcode.Invoke(new Action<string>(setvalue =>
                        {
                            // Shows the bill code with a "POS" prefix; a reply code "0001"
                            // displays as "POS0001".
                            this.txb_billcode.Text = this.txb_billcode.Text = setvalue;
                        }), "POS" + dJson["billcode"]);

                        this.txb_bname.Invoke(new Action<string>(setvalue =>
                        {
                            this.txb_bname.Text = setvalue;
                        }), dJson["bname"]);

                        this.txb_state.Invoke(new Action<string>(setvalue =>
                        {
                            this.txb_state.Text = setvalue;
                        }), dJson["state"]);


                        // The reply's id replaces the read or empty Tag, and the code then fills
                        // the Text. A non-empty Text does not restart the reader, since
                        // TextChanged acts only on empty text.
                        this.txb_vipcardcode.Invoke(new Action<string>(setvalue =>
                        {
                            this.txb_vipcardcode.Tag = setvalue;
                        }), dJson["vipcardid"]);


                        this.txb_vipcardcode.Invoke(new Action<string>(setvalue =>
                        {
                            this.txb_vipcardcode.Text = setvalue;
                        }), dJson["vipcardcode"]);




                        this.txb_vipczmoney.Invoke(new Action<string>(setvalue =>
                        {
                            this.txb_vipczmoney.Text = setvalue;
                        }), dJson["vipczmoney"]);


                        this.txb_vipczhmoney.Invoke(new Action<string>(setvalue =>
                        {
                            this.txb_vipczhmoney.Text = setvalue;
                        }), dJson["vipczhmoney"]);

                        this.txb_atypeid1name.Invoke(new Action<string>(setvalue =>
                        {
                            this.txb_atypeid1name.Text = setvalue;
                        }), dJson["atypeid1name"]);

                        this.txb_atypeid1name.Invoke(new Action<string>(setvalue =>
                        {
                            this.txb_atypeid1name.Tag = setvalue;
                        }), dJson["atypeid1"]);




                        // Only the handler's id is taken from the reply. The handler's name on
                        // screen stays the logged-in user.
                        this.txb_etypeid.Invoke(new Action<string>(setvalue =>
                        {
                            this.txb_etypeid.Tag = setvalue;
                        }), dJson["etypeid"]);


                        this.txb_btypeid.Invoke(new Action<string>(setvalue =>
                        {
                            this.txb_btypeid.Tag = setvalue;
                        }), dJson["btypeid"]);




                        this.txb_btypeid.Invoke(new Action<string>(setvalue =>
                        {
                            this.txb_btypeid.Text = setvalue;
                        }), dJson["bfullname"]);





                        this.txb_stypeid.Invoke(new Action<string>(setvalue =>
                        {
                            this.txb_stypeid.Tag = setvalue;
                        }), dJson["stypeid"]);


                        this.txb_dtypeid.Invoke(new Action<string>(setvalue =>
                        {
                            this.txb_dtypeid.Tag = setvalue;
                        }), dJson["dtypeid"]);


                        this.txb_dtypeid.Invoke(new Action<string>(setvalue =>
                        {
                            this.txb_dtypeid.Text = setvalue;
                        }), dJson["dfullname"]);


                        this.txb_cid.Invoke(new Action<string>(setvalue =>
                        {
                            this.txb_cid.Tag = setvalue;
                        }), dJson["cid"]);


                        this.txb_cid.Invoke(new Action<string>(setvalue =>
                        {
                            this.txb_cid.Text = setvalue;
                        }), dJson["cfullname"]);


                        this.txb_rate.Invoke(new Action<string>(setvalue =>
                        {
                            this.txb_rate.Tag = setvalue;
                        }), dJson["rate"]);

                        this.txb_rate.Invoke(new Action<string>(setvalue =>
                        {
                            this.txb_rate.Text = setvalue;
                        }), dJson["sysrow"]);

                        this.txb_state.Invoke(new Action<string>(setvalue =>
                        {
                            this.txb_state.Tag = setvalue;
                        }), dJson["basistype"]);

                        this.txb_stypeid.Invoke(new Action<string>(setvalue =>
                        {
                            this.txb_stypeid.Tag = setvalue;
                        }), dJson["stypeid"]);

                        this.txb_stypeid.Invoke(new Action<string>(setvalue =>
                        {
                            this.txb_stypeid.Text = setvalue;
                        }), dJson["sfullname"]);




                        // An empty end date falls back to the business date. Otherwise the text is
                        // parsed with Convert.ToDateTime, and unparseable text goes to the catch.
                        this.dtp_enddate.Invoke(new Action<DateTime>(setvalue =>
                        {
                            this.dtp_enddate.Value = setvalue;
                        }), string.IsNullOrEmpty(dJson["enddate"]) ? StartDate.Date : Convert.ToDateTime(dJson["enddate"]));
                        // Convert.ToBoolean accepts only "True" or "False" in any case. It runs
                        // after every box is filled, so a bad value here shows an error over a
                        // fully filled form.
                        aloneusebsys = Convert.ToBoolean(dJson["aloneusebsys"]);
                    }
                    catch (Exception ex)
                    {
                        // Parse failures and missing keys end here with a message. Boxes set
                        // before the failure keep their new values.
                        MessageBox.Show(ex.Message, "会员卡充值错误");

                    }
                }
            }
        }
        #endregion

        private void txb_vipcardcode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
            {
                return;
            }
            // Clearing the Tag makes the server search by the typed code alone. It also leaves
            // vipid empty, so a failed typed lookup does not restart the reader.
            this.txb_vipcardcode.Tag = null;
            DoGetVipCardCodeInfo();
        }


        bool aloneusebsys = false;

        /// <summary>
        /// Enter opens the account picker, filtered by the current handler, branch, unit and
        /// currency ids.
        /// </summary>
        private void txb_nid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
            {
                return;
            }
            // Tag is null only after Enter in the card box until a lookup sets it, so a failed
            // typed lookup blocks picking an account.
            if (this.txb_vipcardcode.Tag == null)
            {
                MessageBox.Show("请输入会员卡号");
                return;
            }
            string stypeid = (this.txb_stypeid.Tag ?? "").ToString();
            string etypeid = (this.txb_etypeid.Tag ?? "").ToString();
            string btypeid = (this.txb_btypeid.Tag ?? "").ToString();
            string cid = (this.txb_cid.Tag ?? "").ToString();
            VipAccountSelectFrm frm = new VipAccountSelectFrm(etypeid,stypeid,btypeid,cid);
            if (frm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            // The chosen id and name become the Tag and Text that validation in GetSavePraram
            // requires. Cancelling the picker leaves both unchanged.
            this.txb_nid.Tag = (object)frm.selectednid;
            this.txb_nid.Text = frm.selectedafullname;
        }

        private void VipReChargeForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so Escape reaches the form first and closes it whichever control
            // has focus.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }


        /// <summary>
        /// 设置实收金额
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txb_ntotalmoney_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyChar 8 is Backspace, which is always let through so a value at the limit can
            // still be shortened.
            if (e.KeyChar == 8)
            {
                e.Handled = false;
            }
            else
            {
                string str = this.txb_ntotalmoney.Text;
                // Length is counted in bytes of the system default encoding, before the pressed
                // key is added. Fourteen ASCII digits reach the cap, and a double-byte character
                // counts as two.
                byte[] byteArray = System.Text.Encoding.Default.GetBytes(str);
                int strLength = byteArray.Length;
                if (strLength >= 14)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Normalizes the amount, turns a negative value into "0", then updates both derived boxes.
        /// Example: before-balance 50, amount 100 and discount 5 give an after-balance of 150 and a
        /// received amount of 95.
        /// </summary>
        private void txb_ntotalmoney_Leave(object sender, EventArgs e)
        {
            if (this.txb_ntotalmoney.Text == "")
            {
                return;
            }
            this.txb_ntotalmoney.Text = DoBalance.GetTotalNumberic(this.txb_ntotalmoney.Text.Trim()).ToString();
            decimal je = Convert.ToDecimal(this.txb_ntotalmoney.Text.Trim());
            if (je < 0)
            {
                this.txb_ntotalmoney.Text = "0";
                return;
            }

            if (string.IsNullOrEmpty(this.txb_vipczmoney.Text.Trim()))
            {
                return;
            }
            // After-balance is the card's balance before the top-up plus this amount. The discount
            // plays no part in it.
            this.txb_vipczhmoney.Text = (je + Convert.ToDecimal(this.txb_vipczmoney.Text.Trim())).ToString();

            if (string.IsNullOrEmpty(this.txb_npreference.Text.Trim()))
            {
                return;
            }
            this.txb_ntotalinmoney.Text = (je - Convert.ToDecimal(this.txb_npreference.Text.Trim())).ToString();


        }

        /// <summary>
        /// A negative discount is reset to DigitUtils.ToTotal(0). Otherwise received becomes amount
        /// minus discount: 100 and 10 give 90. The after-balance is left alone.
        /// </summary>
        private void txb_npreference_Leave(object sender, EventArgs e)
        {
            if (this.txb_npreference.Text == "")
            {
                return;
            }

            this.txb_npreference.Text = DoBalance.GetTotalNumberic(this.txb_npreference.Text.Trim()).ToString();
            this.txb_npreference.Text = this.txb_npreference.Text.Trim();
            decimal je = Convert.ToDecimal(this.txb_npreference.Text.Trim());
            if (je < 0)
            {
                this.txb_npreference.Text = DigitUtils.ToTotal(0).ToString();
                return;
            }

            if (string.IsNullOrEmpty(this.txb_ntotalmoney.Text))
            {
                return;
            }
            this.txb_ntotalinmoney.Text = (Convert.ToDecimal(this.txb_ntotalmoney.Text.Trim()) - je).ToString();



        }

        /// <summary>
        /// Works backwards from the received amount: discount becomes amount minus received, so 100
        /// and 92 give 8. The box is created disabled, so this runs only while it is enabled.
        /// </summary>
        private void txb_ntotalinmoney_Leave(object sender, EventArgs e)
        {
            if (this.txb_ntotalinmoney.Text == "")
            {
                return;
            }

            this.txb_ntotalinmoney.Text = DoBalance.GetTotalNumberic(this.txb_ntotalinmoney.Text).ToString();


            decimal je = Convert.ToDecimal(this.txb_ntotalinmoney.Text.Trim());
            if (je < 0)
            {
                this.txb_ntotalinmoney.Text = "0";
                return;
            }

            if (string.IsNullOrEmpty(this.txb_ntotalmoney.Text))
            {
                return;
            }
            this.txb_npreference.Text = (Convert.ToDecimal(this.txb_ntotalmoney.Text.Trim()) - je).ToString();


        }

        private void txb_vipcardcode_TextChanged(object sender, EventArgs e)
        {
            {
                // Emptying the card box creates a fresh reader, so deleting a typed code makes
                // card reading available again.
                if (string.IsNullOrEmpty(this.txb_vipcardcode.Text))
                {
                    StartReadCard();
                }
            } 
             
        }

        private void txb_nid_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The reader this form is subscribed to. StartReadCard replaces it, and it is disposed
        /// after a read, on close, or when replaced.
        /// </summary>
        AutoVipHelper helper;
    }
}
