/*
 * Runs a point-of-sale dialog that looks up, creates, edits, recharges and adjusts member cards
 * through a remote service. A card is loaded in one of two ways: the AutoVipHelper reader event,
 * or a typed code followed by Enter or the search button. Both end in DoGetVipCardCodeInfo, which
 * stores the reply in VipParam and copies it into the controls through RefershControl. The Tag of
 * txb_vipcardcode holds the loaded card id; a null or "0" Tag means no card is loaded, and then a
 * save is sent as "Add" rather than "POSModify". btnOk_Click does nothing while txb_bname is
 * read-only, so New (buttonPos2_Click) or Modify (buttonPos1_Click) must unlock the form through
 * SetControlIsReadonly first. A newly saved card is then written to the physical card by
 * WriteCard, and if the cashier gives up on writing, the server record is removed by
 * DeleteDefeatedCard.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Calmebex.PosSkin;
using Calmebex.PosBLL;
using Calmebex.AppUtils;
using LitJson;
using Calmebex.PosUI.Vip;

namespace Calmebex.PosUI 
{
    public partial class VipManageForm : SkinForm
    {
        #region 全局变量
        /// <summary>
        /// Backing field of the pycode property. Its value is sent as the pycode of the saved card
        /// and is replaced with VipParam.pycode each time a card is loaded.
        /// </summary>
        private string fv = "";
        /// <summary>
        /// Set to the server-issued card id every time WriteCard runs, whether the write succeeds
        /// or not.
        /// </summary>
        private string existsvipcardid="";
        /// <summary>
        /// Card reader wrapper. It raises OnVipReaded with a card id, and WriteCard also uses it to
        /// put a new id onto a card.
        /// </summary>
        private AutoVipHelper helper;
        /// <summary>
        /// Set when the form closes, so a reader callback or a lookup reply that finishes
        /// afterwards stops before it touches the controls.
        /// </summary>
        private bool formclosed = false;
        /// <summary>
        /// Replaced with the chosen card type's discount whenever a type is picked in
        /// SelectedVipCardType.
        /// </summary>
        public string cardtypediscount = "1";
        #endregion
        /// <summary>
        /// Backing field of VipParam. It may hold null, which the getter replaces with a fresh
        /// instance.
        /// </summary>
        VipCZParam _param=null;
        /// <summary>
        /// Business date that InitialControl sets on load. It is stamped as billdate on a loaded
        /// card and used as the end date when the server sends none.
        /// </summary>
        private DateTime StartDate;
        public VipManageForm()
        {
            InitializeComponent();
            // Puts the caret in the lookup box, so a typed code plus Enter reaches the lookup
            // branch of VipMakeForm_KeyDown.
            this.ActiveControl = txb_inputvipcardcode;
            // The reader starts listening here in the constructor, before the Load handler runs.
            StartReadCard();
            // The close handler marks formclosed and disposes the reader.
            this.FormClosed += new FormClosedEventHandler(VipManageForm_FormClosed);
        }

        void VipManageForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The flag is set before the helper is disposed, so a callback still in progress sees
            // it.
            formclosed = true;
            if (helper != null)
            {
                helper.Dispose();
            }
        }
        private void StartReadCard()
        {
            // Detaches from any earlier helper, so a replaced reader can no longer call
            // helper_OnVipReaded.
            if (helper != null)
                helper.OnVipReaded -= helper_OnVipReaded;

            helper = new AutoVipHelper();
            helper.OnVipReaded += new ReadedValue(helper_OnVipReaded);
            // Init runs after the subscription, so the handler is already attached when reading
            // starts.
            helper.Init();
            // When SysDataCache.VipCardDoNotInput is false, the manual code box is disabled and
            // the reader becomes the only source of a lookup.
            if (!SysDataCache.VipCardDoNotInput)
                txb_inputvipcardcode.Enabled = false;

        }
        /// <summary>
        /// 获取会员信息
        /// </summary>
        /// <param name="vipcardid"></param>
        /// <returns></returns>
        private string GetVipCardInfo(string vipcardid)
        {
            // Looks a card up by id only, sending an empty code, and returns its vipcardcode. It
            // returns an empty string on a network failure, an empty or "null" reply, an error
            // reply, or a reply without "bname".
            ServiceRequestParams srp = new ServiceRequestParams();
            srp.Address = string.Format("{0}CarpaServer/CarpaServer.Pos.PosVipPriceService.ajax/GetVipCardInfo", MasterFormManager.ServiceUrl);
            JsonData res = new JsonData();
            res["database"] = MasterFormManager.DataBase;
            res["eid"] =UserInfo.EID;
            res["posid"] =PosConfigInfo.ID;
            res["vipcardcode"] = "";
            res["vipcardid"] = vipcardid;
            // The bill date here is today's calendar date, not StartDate.
            res["billdate"] = DateTime.Now.ToString("yyyy-MM-dd");
            srp.MethodParams = res;
            // A 30-second timeout, the same value every request in this form uses.
            srp.Timeout = 30000;
            HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(srp);
            if (!result.Status)
            {
                return "";
            }
            else
            {
                Dictionary<string, string> dict = new Dictionary<string, string>();
                if (!String.IsNullOrEmpty(result.Value) && result.Value.ToLower() != "null")
                {
                    // The reply is read as a flat string dictionary; only a non-empty, non-error
                    // dictionary that has "bname" yields a code.
                    dict = JsonUtils<Dictionary<string, string>>.FromJson(result.Value);
                    if (dict == null || dict.Count == 0)
                        return "";
                    else if (dict.ContainsKey("type") && dict["type"] == "error")
                    {
                        return "";
                    }
                    else if (!dict.ContainsKey("bname"))
                    {
                        return "";
                    }
                    else
                        return dict["vipcardcode"];
                }
                else
                    return "";
            }

        }
        void helper_OnVipReaded(string value)
        {
            try
            {
                // The read id goes into the Tag and the text is cleared, so DoGetVipCardCodeInfo
                // searches by id rather than by a typed code.
                txb_inputvipcardcode.Text = "";
                txb_inputvipcardcode.Tag = value;
                // The reader is disposed after a single read; only StartReadCard creates a new
                // one.
                helper.Dispose();
                if (string.IsNullOrEmpty(value))
                    return;
                // A read that arrives after the form has closed is dropped.
                if (formclosed)
                    return;
                DoGetVipCardCodeInfo();
            }
            catch (Exception er)
            {
                // Any failure during the lookup is shown in a message box instead of escaping from
                // the reader's callback.
                MessageBox.Show(er.Message);
            }

        }
        private void DoGetVipCardCodeInfo()
        {
            // Returns at once when RetailUIUtils.CheckConnectInternet reports no connection.
            if (!RetailUIUtils.CheckConnectInternet())
                return;
            ServiceRequestParams srp = new ServiceRequestParams();
            srp.Address = string.Format("{0}CarpaServer/CarpaServer.Pos.PosVipPriceService.ajax/GetVipCardInfo", MasterFormManager.ServiceUrl);
            JsonData res = new JsonData();
            // The Tag holds an id from the reader. Enter and the search button set it to null
            // first, so a typed lookup sends an empty id and the trimmed text as the code.
            string vipcardid=(txb_inputvipcardcode.Tag??"").ToString();
            // Stops when there is nothing to search for: no id and no typed code.
            if (string.IsNullOrEmpty(vipcardid) && string.IsNullOrEmpty(txb_inputvipcardcode.Text))
                return;
            res["database"] = MasterFormManager.DataBase;
            res["eid"] = UserInfo.EID;
            res["posid"] = PosConfigInfo.ID;
            res["vipcardcode"] = txb_inputvipcardcode.Text.Trim();
            res["vipcardid"] =vipcardid;
            res["billdate"] = DateTime.Now.ToString("yyyy-MM-dd");
            srp.MethodParams = res;
            srp.Timeout = 30000;
            HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(srp);
            // The lookup box is reset right after the request and before the reply is handled, so
            // early returns below still leave it empty with Tag "0".
            txb_inputvipcardcode.Text = "";
            txb_inputvipcardcode.Tag = "0";
            if (!result.Status)
            {
                MessageBox.Show("联网失败！");
            }
            else
            {
                if (!String.IsNullOrEmpty(result.Value) && result.Value.ToLower() != "null")
                {
                    VipQueryResult resultvalue;
                    try
                    {
                        // Parsed as a VipQueryResult, whose details list may hold several cards
                        // that match the code.
                        resultvalue = JsonUtils<VipQueryResult>.FromJson(result.Value);

                        if (formclosed)
                            return;
                        if (resultvalue.type == "error")
                        {
                            MessageBox.Show(resultvalue.message);
                            return;
                        }
                        if (resultvalue.details == null || resultvalue.details.Count == 0)
                        {
                            MessageBox.Show("会员卡号不存在");
                            return;
                        }
                        // One match is taken directly. Two or more matches open VipCardSelectFrm
                        // so the cashier picks one.
                        if (resultvalue.details.Count == 1)
                        {
                            VipParam = resultvalue.details[0];
                        }
                        else
                        {
                            VipCardSelectFrm frm = new VipCardSelectFrm(resultvalue.details);
                            frm.ShowDialog();
                            // If the picker returns null, the VipParam getter supplies a new empty
                            // VipCZParam the next time it is read.
                            VipParam = frm.selectedparam;
                            frm.Dispose();
                        }
                        // Without a holder name the load stops here, and the form keeps its
                        // previous contents.
                        if (string.IsNullOrEmpty(VipParam.bname))
                        {
                            return;
                        }
                        // Fills in context the server reply does not carry: the bill date is the
                        // business date StartDate, not the system clock, plus the operator, the
                        // store and the till id.
                        VipParam.billdate = StartDate.Date.ToString("yyyy-MM-dd");
                        VipParam.efullname = UserInfo.FullName;
                        VipParam.sfullname = PosConfigInfo.SFullName;
                        VipParam.nid = PosConfigInfo.CashID.ToString();
                        // An empty end date falls back to StartDate. Any other value is normalised
                        // to yyyy-MM-dd, and one that cannot be parsed throws into the catch
                        // below.
                        VipParam.enddate = (string.IsNullOrEmpty(VipParam.enddate) ? StartDate.Date : Convert.ToDateTime(VipParam.enddate)).ToString("yyyy-MM-dd");
                        RefershControl();
                        // A loaded card is shown read-only until Modify is pressed.
                        SetControlIsReadonly(true);

                    } catch(Exception er) {
                        MessageBox.Show(er.Message,"会员卡充值错误");
                    }
                  
                  
                }
            }
            // RefershControl has just copied the card code into the lookup box, so this clears it
            // again and resets the Tag to "0". A successful load therefore ends with an empty
            // lookup box.
            txb_inputvipcardcode.Invoke(new Action<string>((setvalue) =>
            {
                txb_inputvipcardcode.Text = "";
                txb_inputvipcardcode.Tag = "0";
            }), "");
        }
        /// <summary>
        /// Esc快捷键 退出 
        /// </summary>
        private void HotKeyEsc()
        {
            this.Close();
        }
        /// <summary>
        /// 获取参数实体
        /// </summary>
        /// <returns></returns>
        private JsonData GetSavePraram(ref bool haserror)
        {
            // AppUtil.CheckError is relied on to raise an exception when its condition holds. The
            // catch shows that message, sets haserror and returns an empty JsonData, which
            // btnOk_Click discards.
            try
            {

                // Stored value cannot be switched off while the balance label shows anything other
                // than empty or "0". The test is on the string, so "0.00" still counts as a
                // balance.
                AppUtil.CheckError(!rdo_czyes.Checked && !string.IsNullOrEmpty(lbl_czmoney.Text) && lbl_czmoney.Text.Trim()!="0", "有储值余额,不能取消会员储值！");
                AppUtil.CheckError( string.IsNullOrEmpty(txb_vipcardcode.Text.Trim()), "请填写会员卡！");
                AppUtil.CheckError(string.IsNullOrEmpty(txb_bname.Text.Trim()), "请填写持卡人！");
                AppUtil.CheckError(string.IsNullOrEmpty(txb_vipcardtypeid.Text.Trim()), "请填写会员卡类型！");

                AppUtil.CheckError(dtp_createdate.Value == null, "请选择发卡日期！");
                AppUtil.CheckError(dtp_enddate.Value == null, "请选择有效日期！");
                // Both dates are cut to yyyy-MM-dd before comparing, so the time of day is
                // ignored: an end date on the issue day passes, one a day earlier fails.
                AppUtil.CheckError(Convert.ToDateTime(dtp_enddate.Value.ToString("yyyy-MM-dd")) < Convert.ToDateTime(dtp_createdate.Value.ToString("yyyy-MM-dd")), "会员卡有效期不能小于发卡日期！");
                // With the "part" option chosen, at least one store must have been picked through
                // ApplicableStoreSelector.
                AppUtil.CheckError(rdoApplicableStore_Part.Checked && string.IsNullOrEmpty(txtApplicableStoreId.Text), "适用门店选择【部分】时门店信息不能为空！");
                // Passwords are required only for a new card (Tag null or "0"), and only while
                // SysDataCache.newcardneedpassword is set.
                AppUtil.CheckError((txb_vipcardcode.Tag ?? "0").ToString() == "0" && SysDataCache.newcardneedpassword && (string.IsNullOrEmpty(pwd.Text.Trim()) || string.IsNullOrEmpty(pwdconfirm.Text.Trim())), "新增必须输入密码！");
                // Length is counted after trimming; the key filters already limit both boxes to
                // digits.
                AppUtil.CheckError(pwd.Text.Trim().Length>10 || pwdconfirm.Text.Trim().Length>10 , "密码长度不能超过10位！");
                AppUtil.CheckError(pwd.Text.Trim()!=pwdconfirm.Text.Trim() , "两次输入的密码不一致！");
                // The limit is in bytes of the system default encoding, not characters. Under a
                // two-byte code page, 128 Chinese characters take 256 bytes and pass, while 129
                // fail.
                AppUtil.CheckError(System.Text.Encoding.Default.GetByteCount(txb_comment.Text) > 256, "备注不能超过256个字节（一个汉字为2个字节）！");
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
                haserror = true;
                return new JsonData();
            }
            JsonData paramdata = new JsonData();
            // A Tag of "0" (new card) sends action "Add" with the POS's own btypeid and stypeid; a
            // loaded card sends "POSModify" with the ids from VipParam. Fields with no control on
            // the form go as empty strings, and isapplyallstype is always 1. Trim removes '.' from
            // both ends of the begin money, so "12." is sent as 12. For a loaded card the password
            // boxes still hold the "*****" text from RefershControl unless they are retyped.
            Calmebex.PosModel.Vip.vipCard entity = new Calmebex.PosModel.Vip.vipCard()
            {
                vipcardid = Convert.ToInt32(txb_vipcardcode.Tag ?? "0"),
                etypeid = UserInfo.EID.ToString(),
                btypeid = (txb_vipcardcode.Tag ?? "0").ToString() == "0" ? PosConfigInfo.BtypeId.ToString() : VipParam.btypeid,
                baddr = "",
                bbirthday = dtp_bbirthday.Value.ToString("yyyy-MM-dd"),
                bname = txb_bname.Text.Trim(),
                bpostcode = "",
                bidcard ="",
                btel = txb_btel.Text.Trim(),
                bsex = rdo_male.Checked ? 1 : 0 ,
                btrade = "",
                comment = txb_comment.Text.Trim(),
                createdate = dtp_createdate.Value.ToString("yyyy-MM-dd"),
                enddate = dtp_enddate.Value.ToString("yyyy-MM-dd"),
                discounttype = Convert.ToDecimal(cmb_discounttype.SelectedValue.ToString()),
                deleted = lbl_delete.Text.Trim() == "启用" ? 0 : 1,
                pycode = pycode,
                vipcardtypeid = txb_vipcardtypeid.Tag.ToString(),
                vipcardcode = txb_vipcardcode.Text.Trim(),
                iscz = rdo_czyes.Checked,
                begincent = Convert.ToDecimal(string.IsNullOrEmpty(txbBeginCent.Text) ? "0" : txbBeginCent.Text),
                beginmoney = Convert.ToDecimal(string.IsNullOrEmpty(txbBeginMoney.Text) ? "0" : txbBeginMoney.Text.Trim(new char[] { '.' })),
                action = (txb_vipcardcode.Tag??"0").ToString() == "0" ? "Add" : "POSModify",
                jkstypeid = (txb_vipcardcode.Tag??"0").ToString()=="0"?PosConfigInfo.StypeId:VipParam.stypeid,
                isapplyallstype = 1,
                applicablestypeid = "",
                isapplyallpos = rdoApplicableStore_All.Checked ? 1 : 0,
                applicablestoreid = (txtApplicableStoreId.Tag ?? "").ToString(),
                cardpassword = pwd.Text.Trim(),


            };
            paramdata["database"] = Calmebex.PosBLL.MasterFormManager.DataBase;
            paramdata["eid"] = Calmebex.PosBLL.UserInfo.EID;
            paramdata["bid"] = Calmebex.PosBLL.PosConfigInfo.BID;
            // The card travels as a single JSON string under "paramjson", next to the database,
            // employee and branch ids.
            paramdata["paramjson"] = Calmebex.AppUtils.JsonUtils<Calmebex.PosModel.Vip.vipCard>.ToJson(entity);
           
            return paramdata;
        }
        /// <summary>
        /// 确定 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!RetailUIUtils.CheckConnectInternet())
                return;
            // Saving works only in edit mode. On open and after a load txb_bname is read-only, so
            // OK or Enter does nothing until New or Modify is pressed.
            if (txb_bname.ReadOnly)
                return;
            ServiceRequestParams srp = new ServiceRequestParams();
            srp.Address = string.Format("{0}CarpaServer/CarpaServer.Pos.PosVipPriceService.ajax/DoMakeVipCard", MasterFormManager.ServiceUrl);
            bool haserror=false;
            // Validation and packing happen in one call; a validation failure has already been
            // shown, so this method just returns.
            srp.MethodParams = GetSavePraram(ref haserror);
            if (haserror)
                return;
            srp.Timeout = 30000;
            HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(srp);
            if (!result.Status)
            {
                MessageBox.Show("联网失败！");
                return;
            }
            else
            {
                Dictionary<string, string> dict = new Dictionary<string, string>();
                if (!String.IsNullOrEmpty(result.Value) && result.Value.ToLower() != "null")
                {
                    dict = JsonUtils<Dictionary<string, string>>.FromJson(result.Value);
                    // The reply must contain "type". On success, a negative vipcardid is still
                    // treated as a failure.
                    if (dict["type"].ToLower() == "success")
                    {
                        if (Convert.ToInt32(dict["vipcardid"]) < 0)
                        {
                            MessageBox.Show("写入会员卡失败!");
                            return;
                        }
                        // A new card (no id in the Tag) must also be written to the physical card.
                        // An edited card only needs the form reset.
                        if ((txb_vipcardcode.Tag ?? "0").ToString() == "0") {
                            WriteCard(dict["vipcardid"]);
                        }
                        else
                        {
                            MessageBox.Show("会员卡保存成功！");
                            VipParam = new VipCZParam();
                            // Resets the form to a blank new-card entry.
                            buttonPos2_Click(null, null);
                        }
                    }
                    else
                    {
                        MessageBox.Show("会员卡制卡失败：" + dict["message"]);
                    }
                }
            }
        }
        /// <summary>
        /// Writes the server id onto the card through the reader helper. On failure the cashier
        /// either retries, which calls WriteCard again recursively with the same id, or gives up,
        /// which deletes the record just created on the server and resets the form.
        /// </summary>
        private void WriteCard(string vipcardid)
        {
            string message = "";
            bool isok = helper.DoWriteCard(vipcardid, out message);
            existsvipcardid = vipcardid;
            if (isok)
            {
                MessageBox.Show("会员卡保存成功！");
                VipParam = new VipCZParam();
                buttonPos2_Click(null, null);
            }
            else
            {
                // Yes repeats the write; No removes the newly created card on the server.
                DialogResult dr = MessageBox.Show("写卡失败,是否重新写卡？\r\n 选择是,继续写卡;\r\n选择否,删除新增卡", "写卡错误", MessageBoxButtons.YesNo);
                if (dr == System.Windows.Forms.DialogResult.Yes)
                {
                    WriteCard(vipcardid);
                }
                else
                {
                    DeleteDefeatedCard(vipcardid);
                    buttonPos2_Click(null, null);
                }

            }
        }
        /// <summary>
        /// 删除已新增卡信息
        /// </summary>
        private void DeleteDefeatedCard(string vipcardid)
        {
            // Sends only the database and the card id to DeleteCard. A network failure is shown to
            // the cashier, but a refusal from the server is only written to the log with its
            // message.
            ServiceRequestParams srp = new ServiceRequestParams();
            srp.Address = string.Format("{0}CarpaServer/CarpaServer.Pos.PosVipPriceService.ajax/DeleteCard", MasterFormManager.ServiceUrl);
            bool haserror = false;
            JsonData res = new JsonData();
            res["database"] = MasterFormManager.DataBase;
            res["vipcardid"] = vipcardid;
            srp.MethodParams = res;
            if (haserror)
                return;
            srp.Timeout = 30000;
            HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(srp);
            if (!result.Status)
            {
                MessageBox.Show("删除新增会员卡联网失败！");
                return;
            }
            else
            {
                Dictionary<string, string> dict = new Dictionary<string, string>();
                if (!String.IsNullOrEmpty(result.Value) && result.Value.ToLower() != "null")
                {
                    dict = JsonUtils<Dictionary<string, string>>.FromJson(result.Value);
                    if (dict["type"].ToLower() != "success")
                    {
                        Calmebex.AppUtils.Logging.Log.Error(dict["message"]);
                    }
                }
            }
        }
        /// <summary>
        /// 取消 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            HotKeyEsc();
        }
        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VipMakeForm_Load(object sender, EventArgs e)
        {
            InitialControl();
        }
        /// <summary>
        /// 控件初始化
        /// </summary>
        private void InitialControl()
        {
            // Default radio choices for a blank form; RefershControl overwrites them once a card
            // is loaded.
            this.rdo_male.Checked=true;
            this.rdo_jfno.Checked=true;
            this.rdo_czno.Checked=true;
            bool isLog;
            // StartDate is the business date for the current time as PosMonthEndConfigManager
            // reports it.
            StartDate = PosMonthEndConfigManager.GetBuisnessDate(System.DateTime.Now, out isLog);
          
            // The discount list is bound before any card is loaded, so SelectedValue and
            // SelectedIndex set later find their rows.
            this.InitialDiscountType();
            InitialOtherControl();
            // The form opens read-only: the cashier must load a card and press Modify, or press
            // New, before anything can be saved.
            SetControlIsReadonly(true);
           
        }
        /// <summary>
        /// 绑定到卡类型打折备资料
        /// </summary>
        private void InitialDiscountType()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("discounttype");
            dt.Columns.Add("discounttypename");
            // Eleven "code=name" pairs, added in code order, so each row's index equals its code.
            // For example, the pair with code 5 lands at index 5. SelectedVipCardType relies on
            // this when it sets SelectedIndex from the selector's discount type.
            string types = "0=无优惠,1=预设折扣1,2=预设折扣2,3=预设折扣3,4=预设折扣4,5=会员价1,6=会员价2,7=会员价3,8=会员价4,9=会员价5,10=卡类型折扣";
            string[] typearray = types.Split(',');
            foreach (var item in typearray)
            {
                string[] pair = item.Split('=');
                var row = dt.NewRow();
                row["discounttype"] = pair[0];
                row["discounttypename"] = pair[1];
                dt.Rows.Add(row);
            }
            // SelectedValue then yields the code as a string, which GetSavePraram converts to a
            // decimal.
            cmb_discounttype.DataSource = dt;
            cmb_discounttype.DisplayMember = "discounttypename";
            cmb_discounttype.ValueMember = "discounttype";
        }
        /// <summary>
        /// 拼音助记符
        /// </summary>
        public string pycode
        {
            get
            {
                return fv;
            }
            set
            {
                fv = value;
            }
        }
        /// <summary>
        /// 获取持卡人的拼音助记符
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txb_bname_Leave(object sender, EventArgs e)
        {
            // Derives pycode from the holder name with PyCodeUtils.GetPinyinCode.
            pycode = PyCodeUtils.GetPinyinCode(txb_bname.Text,false,0);
        }
        /// <summary>
        /// 发卡日期变化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtp_createdate_Leave(object sender, EventArgs e)
        {
            var enddate = dtp_enddate.Value;
            var createdate = dtp_createdate.Value;
            // Moves the end date up to the issue date when the issue date is set past it, so the
            // pair never reaches the order GetSavePraram rejects.
            if (dtp_createdate.Value.CompareTo(dtp_enddate.Value) > 0)
            {
                dtp_enddate.Value = dtp_createdate.Value;
            }
        }
        private void txb_vipcardtypeid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SelectedVipCardType();
            }
        }
        private void SelectedVipCardType()
        {
            // Only works in edit mode; with a loaded read-only card, double-click or Enter does
            // nothing.
            if (txb_bname.ReadOnly)
                return;
            VipCardTypeSelector frm = new VipCardTypeSelector();
            if (DialogResult.OK != frm.ShowDialog())
                return;
            // The Tag keeps the type id that is saved as vipcardtypeid; the Text only shows the
            // name.
            this.txb_vipcardtypeid.Tag = frm.selectedvipcardtypeid;
            this.txb_vipcardtypeid.Text = frm.selectedvipcardtypename;
            // Depends on each row's index matching its discount code, as built in
            // InitialDiscountType.
            this.cmb_discounttype.SelectedIndex = frm.selecteddiscounttype;
            cardtypediscount = frm.selectedcardtypediscount;
            rdo_jfyes.Checked = frm.selectedifjf == "1";
            rdo_jfno.Checked = frm.selectedifjf!="1";
            // Keeps an existing non-zero balance taken from VipParam.endcent, or "0" if that is
            // null; otherwise shows the type's gift points. A new card showing "0" picks up the
            // gift points, while a loaded card showing 120 keeps its balance.
            lbl_endcent.Text = Convert.ToDecimal(lbl_endcent.Text??"0")!=0?VipParam.endcent??"0":frm.selectgivecent;
            lbl_begincent.Text = frm.selectgivecent;
            txbBeginCent.Text = frm.selectgivecent;
          
            // The end date is first computed from the issue date and validity type. If
            // selectvalidate is non-empty it is then also parsed as a date; a value that is not a
            // date throws into the empty catch, which skips the panel_jf update as well.
            dtp_enddate .Value= ChangeValidDate(frm.selectedvalidtype,frm.selectvalidate);
            try
            {
                if (!string.IsNullOrEmpty(frm.selectvalidate))
                dtp_enddate.Value = Convert.ToDateTime(frm.selectvalidate);
                bool jfchecked = rdo_jfyes.Checked;
                // The points choice stays editable only when the chosen type takes part in points.
                panel_jf.Invoke(new Action<string>((setvalue) =>
                {
                    panel_jf.Enabled = jfchecked;
                }), "");
          
           }
            catch(Exception){}
        }
        /// <summary>
        /// 根据会有效期有效类型计算有效期
        /// </summary>
        /// <param name="ValidType">有效期类型 0年 1月 2天</param>
        /// <param name="ValidDate">一个整数</param>
        /// <returns></returns>
        private DateTime ChangeValidDate(string ValidType,string ValidDate)
        {
            string enddate="";
            DateTime createdate = dtp_createdate.Value;
            // Type "0" adds whole years minus one day, "1" adds months, "2" adds days, and any
            // other type gives today. A card issued on the 10th with type "0" and count 1 ends on
            // the 9th of the same month a year later; type "1" with count 3 ends on the 10th three
            // months later. AddMonths clamps to the month's last day, so the 31st plus one month
            // ends on the 28th, 29th or 30th. The date is turned into a short date string and
            // parsed back in the current culture, which drops the time part.
            switch (ValidType)
            {
                case "0": enddate = createdate.AddYears(Convert.ToInt32(ValidDate)).AddDays(-1).ToShortDateString();
                    break;
                case "1": enddate = createdate.AddMonths(Convert.ToInt32(ValidDate)).ToShortDateString();
                    break;
                case "2": enddate = createdate.AddDays(Convert.ToInt32(ValidDate)).ToShortDateString();
                    break;
                default:enddate = System.DateTime.Now.ToString("yyyy-MM-dd");
                    break;
            }
            return Convert.ToDateTime(enddate) ;
        }
        /// <summary>
        /// 双击卡类型快速钮 出卡类型选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txb_vipcardtypeid_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            SelectedVipCardType();
        }
        /// <summary>
        /// 快捷键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VipMakeForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so these keys arrive here before the focused control
            // handles them.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            else if (e.KeyCode == Keys.Return && txb_inputvipcardcode.Focused)
            {
                // Clears any id left by the reader, so the lookup uses only the typed code.
                txb_inputvipcardcode.Tag = null;
                DoGetVipCardCodeInfo();
            }
            else if (e.KeyCode == Keys.Return && txb_vipcardtypeid.Focused)
            {
                SelectedVipCardType();
            }
            else if (e.KeyCode == Keys.Return)
            {
                // Any other Enter saves the form; the more specific Enter branches above must stay
                // before this one, or they would save instead.
                btnOk_Click(null, null);
            }
            else if (e.Control && e.KeyCode == Keys.I)
            {
                // The Ctrl shortcuts match the button captions; the points adjustment button has
                // no shortcut.
                buttonPos3_Click(null, null);
            }
            else if (e.Control && e.KeyCode == Keys.N)
            {
                buttonPos2_Click(null, null);
            }
            else if (e.Control && e.KeyCode == Keys.R)
            {
                buttonPos1_Click(null, null);
            }
            else if (e.Control && e.KeyCode == Keys.P)
            {
                buttonPos4_Click(null, null);
            }
           
        }
        private void txb_inputvipcardcode_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txb_inputvipcardcode.Text))
            {
            }
        }


        public VipCZParam VipParam
        {
            set {
                _param = value;
            }
            get {
                // Never returns null: a missing or null value is replaced by a new VipCZParam on
                // the first read, so callers can use members directly.
                if (_param ==null)
                {
                    _param =new VipCZParam();
                }
                return _param;
            }
        }
        /// <summary>
        /// 参数赋值
        /// </summary>
        private void InitialOtherControl()
        {
            // Both dates are reset to today at midnight, since the string round trip drops the
            // time; this uses the system clock, not StartDate.
            this.dtp_createdate.Value = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd"));
            this.dtp_enddate.Value = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd"));
            // A new card belongs to the POS's own settlement unit, which is shown but cannot be
            // edited.
            this.txb_btypeid.Tag = PosConfigInfo.BID;
            this.txb_btypeid.Text = PosConfigInfo.bfullname;
            this.txb_btypeid.Enabled = false;
            // An empty store Tag and Text match the "all stores" default.
            txtApplicableStoreId.Tag = "";
            txtApplicableStoreId.Text ="";
        
        }
        private void RefershControl()
        {
            // Each control is updated through its own Invoke, which runs the update on the
            // control's owning thread and waits for it, so this method can be called from an event
            // callback as well as from the UI thread.
            this.txb_vipcardcode.Invoke(new Action<string>((setvalue) =>
            {
                this.txb_vipcardcode.Text = setvalue;
                // HasLoadVipCard and GetSavePraram test the id in this Tag against "0".
                this.txb_vipcardcode.Tag = VipParam.vipcardid;
            }), VipParam.vipcardcode);
            this.txb_bname.Invoke(new Action<string>((setvalue) =>
            {
                this.txb_bname.Text = setvalue;
            }), VipParam.bname);
            this.txb_btel.Invoke(new Action<string>((setvalue) =>
            {
                this.txb_btel.Text = setvalue;
            }), VipParam.btel);
            this.dtp_bbirthday.Invoke(new Action<string>((setvalue) =>
            {

                // A missing birthday or issue date shows the current time instead of keeping the
                // previous card's value.
                this.dtp_bbirthday.Value = VipParam.bbirthday == null ? System.DateTime.Now : VipParam.bbirthday.Value;
            }),"");
            this.dtp_createdate.Invoke(new Action<string>((setvalue) =>
            {

                this.dtp_createdate.Value = VipParam.createdate == null ? System.DateTime.Now : VipParam.createdate.Value;
            }),"");
            this.txb_comment.Invoke(new Action<string>((setvalue) =>
            {

                this.txb_comment.Text = VipParam.comment;
            }), VipParam.comment);
            this.txb_inputvipcardcode.Invoke(new Action<string>((setvalue) =>
            {
                this.txb_inputvipcardcode.Text = VipParam.vipcardcode;
                this.txb_inputvipcardcode.Tag = VipParam.vipcardid;
            }), VipParam.vipcardcode);

            this.lbl_czmoney.Invoke(new Action<string>((setvalue) =>
            {
                // An empty balance is shown as "0", which GetSavePraram's stored-value check
                // treats as no balance.
                this.lbl_czmoney.Text = !String.IsNullOrEmpty(VipParam.vipczmoney) ? VipParam.vipczmoney : "0";
            }), VipParam.vipczmoney);
            this.pycode = VipParam.pycode;
            this.rdo_czyes.Invoke(new Action<string>((setvalue) =>
            {
                // The flags arrive as strings and only "1" counts as yes, so null, "" and "0" all
                // select the "no" button.
                this.rdo_czyes.Checked = VipParam.iscz == "1";
            }),"");
            this.rdo_czno.Invoke(new Action<string>((setvalue) =>
            {
                this.rdo_czno.Checked = VipParam.iscz != "1";
            }), "");
            this.rdo_jfyes.Invoke(new Action<string>((setvalue) =>
            {
                this.rdo_jfyes.Checked = VipParam.ifjf == "1";
            }),"");
            this.rdo_jfno.Invoke(new Action<string>((setvalue) =>
            {
                this.rdo_jfno.Checked = VipParam.ifjf != "1";
            }),"");
            this.rdo_male.Invoke(new Action<string>((setvalue) =>
            {
                // A bsex of "1" selects male and anything else selects female, matching
                // GetSavePraram, which sends 1 for male and 0 otherwise.
                this.rdo_male.Checked = VipParam.bsex == "1";
            }), "");
            this.rdo_female.Invoke(new Action<string>((setvalue) =>
            {
                this.rdo_female.Checked = VipParam.bsex != "1";
            }), "");
            this.txb_btypeid.Invoke(new Action<string>((setvalue) =>
            {
                this.txb_btypeid.Text = VipParam.bfullname;
                this.txb_btypeid.Tag = VipParam.btypeid;
            }), "");
            this.txb_vipcardtypeid.Invoke(new Action<string>((setvalue) =>
            {
                this.txb_vipcardtypeid.Text = VipParam.TypeName;
                this.txb_vipcardtypeid.Tag = VipParam.VipCardTypeId;
            }), "");
            this.lbl_endcent.Invoke(new Action<string>((setvalue) =>
            {
                this.lbl_endcent.Text = String.IsNullOrEmpty(VipParam.endcent) ? "0" : VipParam.endcent;
            }),"");
            this.lbl_begincent.Invoke(new Action<string>((setvalue) =>
            {
                this.lbl_begincent.Text = String.IsNullOrEmpty(VipParam.begincent) ? "0" : VipParam.begincent;
            }), "");
            this.lbl_delete.Invoke(new Action<string>((setvalue) =>
            {
                // An empty state shows the enabled text. GetSavePraram reads this label to set
                // deleted, while the recharge, password and modify buttons compare VipParam.state
                // instead.
                this.lbl_delete.Text = String.IsNullOrEmpty(VipParam.state) ? "启用" : VipParam.state;
            }), "");
            this.dtp_enddate.Invoke(new Action<string>((setvalue) =>
            {

                this.dtp_enddate.Value = String.IsNullOrEmpty(VipParam.enddate) ? StartDate.Date : Convert.ToDateTime(VipParam.enddate);
            }), "");
            this.cmb_discounttype.Invoke(new Action<string>((setvalue) =>
            {
                // An empty discount type selects code "0", the first row.
                this.cmb_discounttype.SelectedValue = String.IsNullOrEmpty(VipParam.DiscountType) ? "0" : VipParam.DiscountType;
            }), "");
          
            this.rdoApplicableStore_All.Invoke(new Action<string>((setvalue) =>
            {
                // Empty or "1" selects all stores and "0" selects part. For example, "" leaves All
                // checked and Part unchecked.
                this.rdoApplicableStore_All.Checked = String.IsNullOrEmpty(VipParam.isapplyallpos) || VipParam.isapplyallpos=="1";
            }), VipParam.isapplyallpos);
            this.rdoApplicableStore_Part.Invoke(new Action<string>((setvalue) =>
            {
                this.rdoApplicableStore_Part.Checked = VipParam.isapplyallpos == "0";
            }), VipParam.isapplyallpos);
            this.txtApplicableStoreId.Invoke(new Action<string>((setvalue) =>
            {
                this.txtApplicableStoreId.Text =VipParam.applicablestorestr;
                this.txtApplicableStoreId.Tag = VipParam.applicablestoreid;
            }), VipParam.applicablestoreid);
            // A loaded card shows "*****" in both password boxes, and an empty VipParam clears
            // them.
            this.pwd.Invoke(new Action<string>((setvalue) =>
            {
                this.pwd.Text =setvalue;

            }), String.IsNullOrEmpty(VipParam.vipcardcode) ? "" : "*****");

            this.pwdconfirm.Invoke(new Action<string>((setvalue) =>
            {
                this.pwdconfirm.Text = setvalue;

            }), String.IsNullOrEmpty(VipParam.vipcardcode) ? "" : "*****");
            // Begin points and money are copied straight from VipParam, including null.
            this.txbBeginCent.Invoke(new Action<string>((setvalue) =>
            {
                this.txbBeginCent.Text = setvalue;

            }), VipParam.begincent);
            this.txbBeginMoney.Invoke(new Action<string>((setvalue) =>
            {
                this.txbBeginMoney.Text = setvalue;

            }), VipParam.beginmoney);
        }
        /// <summary>
        /// 会员卡充值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonPos3_Click(object sender, EventArgs e)
        {
            // Recharge requires, in this order: the recharge permission, a loaded card, a
            // stored-value card (iscz "1"), the enabled state, and, in forced cash mode, no
            // pending cash-in.
            if (!UIHelper.Limit.LIMIT_POS_VIPRECHARGE)
            {
                 MessageBox.Show( "没有权限进行会员卡充值");
                 return;
            }
            if (!HasLoadVipCard())
            {
                MessageBox.Show("请输入会员卡号");
                return;
            }
            if (VipParam.iscz != "1")
            {
                MessageBox.Show("非储值卡不能充值");
                return;
            }
            if (VipParam.state != "启用")
            {
                MessageBox.Show("会员卡在启用状态才能充值");
                return;
            }
            if (PosComSysdataCache.ForceInOutMoney && CommonUtils.IsNeedInMoney())
            {
                MessageBox.Show("强制模式下，请先入款！");
                return;
            }
            VipCZForm frm = new VipCZForm(this.VipParam);
            // After a successful recharge the form is cleared to a blank entry and
            // UIHelper.DoBalance.CheckOutMoney runs for this form.
            if (frm.ShowDialog()==DialogResult.OK)
            {
                buttonPos2_Click(null, null);
                UIHelper.DoBalance.CheckOutMoney(this);
            }

        }

        private bool HasLoadVipCard()
        {
            // A null Tag counts as "0", meaning no card is loaded.
            var vipcardid=(txb_vipcardcode.Tag??"0").ToString();
            return vipcardid!="0";
        }
        private void buttonPos5_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 搜索会员
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonPos6_Click(object sender, EventArgs e)
        {
            // Clearing the Tag makes the search use only the typed code.
            txb_inputvipcardcode.Tag =null;
            DoGetVipCardCodeInfo();
        }
        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonPos4_Click(object sender, EventArgs e)
        {
            // A password change needs a loaded card in the enabled state; on OK the form is
            // cleared.
            if (!HasLoadVipCard())
            {
                MessageBox.Show("请输入会员卡号");
                return;
            }
            if (VipParam.state != "启用")
            {
                MessageBox.Show("会员卡在启用状态才能改密码");
                return;
            }
            VipPwdUpdateForm frm = new VipPwdUpdateForm(this.VipParam);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                buttonPos2_Click(null, null);
            }

        }
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonPos2_Click(object sender, EventArgs e)
        {
           
            // Drops the loaded card, blanks the controls from an empty VipParam, restores the
            // defaults and unlocks editing.
            VipParam = new VipCZParam();
            RefershControl();
            InitialOtherControl();
            SetControlIsReadonly(false);
            // The password boxes are enabled only here, after SetControlIsReadonly(false) has
            // disabled them, so this order must be kept. Modify leaves them disabled.
            pwd.Invoke(new Action<string>((setvalue) =>
            {
                this.pwd.Enabled =true;
            }), "");
            pwdconfirm.Invoke(new Action<string>((setvalue) =>
            {
                this.pwdconfirm.Enabled = true;
            }), "");
            // Points stay locked until a card type that takes part in points is chosen in
            // SelectedVipCardType.
            panel_jf.Invoke(new Action<string>((setvalue) =>
            {
                this.panel_jf.Enabled = false;
            }), "");
            // A new card defaults to stored value on.
            rdo_czyes.Invoke(new Action<bool>((setvalue) =>
            {
                this.rdo_czyes.Checked = setvalue;
            }), true);
            rdo_czno.Invoke(new Action<bool>((setvalue) =>
            {
                this.rdo_czno.Checked = setvalue;
            }), false);
            txb_vipcardcode.Focus();
        }

        private void SetControlIsReadonly(bool isreadonly)
        {
            // Text boxes switch through ReadOnly, while panels and pickers switch through Enabled.
            var enable = !isreadonly;
            this.txb_vipcardcode.Invoke(new Action<string>((setvalue) =>
            {
                this.txb_vipcardcode.ReadOnly = isreadonly;
            }), "");
            this.txb_bname.Invoke(new Action<string>((setvalue) =>
            {
                this.txb_bname.ReadOnly = isreadonly;
            }), "");
            this.txb_btel.Invoke(new Action<string>((setvalue) =>
            {
                this.txb_btel.ReadOnly = isreadonly;
            }), "");
            this.txb_comment.Invoke(new Action<string>((setvalue) =>
            {
                this.txb_comment.ReadOnly = isreadonly;
            }), "");
            this.panel_sex.Invoke(new Action<string>((setvalue) =>
            {
                this.panel_sex.Enabled = enable;
            }), "");
            this.panel_cz.Invoke(new Action<string>((setvalue) =>
            {
                this.panel_cz.Enabled = enable;
            }), "");
            this.panel_jf.Invoke(new Action<string>((setvalue) =>
            {
                this.panel_jf.Enabled = enable;
            }), "");
            this.dtp_bbirthday.Invoke(new Action<string>((setvalue) =>
            {
                this.dtp_bbirthday.Enabled=enable;
            }), "");
            this.dtp_createdate.Invoke(new Action<string>((setvalue) =>
            {
                this.dtp_createdate.Enabled = enable;
            }), "");
            this.dtp_enddate.Invoke(new Action<string>((setvalue) =>
            {
                this.dtp_enddate.Enabled = enable;
            }), "");
            this.panelStore.Invoke(new Action<string>((setvalue) =>
            {
                this.panelStore.Enabled = enable;
            }), "");
            this.rdoApplicableStore_All.Invoke(new Action<string>((setvalue) =>
            {
                this.rdoApplicableStore_All.Enabled = enable;
            }), "");
            this.rdoApplicableStore_Part.Invoke(new Action<string>((setvalue) =>
            {
                this.rdoApplicableStore_Part.Enabled = enable;
            }), "");
            this.txtApplicableStoreId.Invoke(new Action<string>((setvalue) =>
            {
                // Within an editable form, the store box is usable only while "part" is checked.
                this.txtApplicableStoreId.Enabled =  this.rdoApplicableStore_Part.Checked;
            }), "");

            // The password boxes are disabled in both modes; only buttonPos2_Click turns them back
            // on.
            this.pwd.Invoke(new Action<string>((setvalue) =>
            {
                this.pwd.Enabled = false;
            }), "");
            this.pwdconfirm.Invoke(new Action<string>((setvalue) =>
            {
                this.pwdconfirm.Enabled = false;
            }), "");
            // The begin points and money boxes follow edit mode here; buttonPos1_Click then
            // narrows this to a permission.
            this.txbBeginCent.Invoke(new Action<bool>((setvalue) =>
            {
                this.txbBeginCent.Enabled = setvalue;
            }), enable);
            this.txbBeginMoney.Invoke(new Action<bool>((setvalue) =>
            {
                this.txbBeginMoney.Enabled = setvalue;
            }), enable);

        }
        /// <summary>
        /// 修改资料
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonPos1_Click(object sender, EventArgs e)
        {
            // Modify needs a card code and a loaded id in the Tag.
            if (string.IsNullOrEmpty(txb_vipcardcode.Text.Trim()) || (txb_vipcardcode.Tag??"0").ToString()=="0")
            {
                MessageBox.Show("请录入会员卡号");
                return;
            }
            if (VipParam.state != "启用")
            {
                MessageBox.Show("会员卡在启用状态才能修改");
                return;
            }
            // This call unlocks everything, so the locks below must come after it.
            SetControlIsReadonly(false);
            panel_cz.Enabled = false;   //修改资料时 是否储值不允许修改
            panel_jf.Enabled = false;  //修改资料时 是否参与积分不允许修改
           
            // Begin points and money can be edited only with LIMIT_POS_MODIFYBEGINCENTMONEY.
            this.txbBeginCent.Invoke(new Action<bool>((setvalue) =>
            {
                this.txbBeginCent.Enabled = setvalue;
            }), Calmebex.PosUI.UIHelper.Limit.LIMIT_POS_MODIFYBEGINCENTMONEY);
            this.txbBeginMoney.Invoke(new Action<bool>((setvalue) =>
            {
                this.txbBeginMoney.Enabled = setvalue;
            }), Calmebex.PosUI.UIHelper.Limit.LIMIT_POS_MODIFYBEGINCENTMONEY);
        }

        private void txtApplicableStoreId_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The store picker opens only with "part" chosen. The Tag receives the selected ids,
            // which are saved as applicablestoreid, and the Text receives the names.
            if (!this.rdoApplicableStore_Part.Checked)
                return;
            ApplicableStoreSelector frm = new ApplicableStoreSelector();
            if (DialogResult.OK != frm.ShowDialog())
                return;
            this.txtApplicableStoreId.Tag = frm.selectedposid;
            this.txtApplicableStoreId.Text= frm.selectedfullname;
        }

        private void rdoApplicableStore_All_Click(object sender, EventArgs e)
        {
            // Choosing all stores discards any stores picked earlier, so none are sent on save.
            txtApplicableStoreId.Enabled = false;
            txtApplicableStoreId.Invoke(new Action<string>((setvalue) =>
            {
                txtApplicableStoreId.Text = "";
                txtApplicableStoreId.Tag = "";
            }), "");
        }

        private void rdoApplicableStore_Part_Click(object sender, EventArgs e)
        {
            txtApplicableStoreId.Enabled = true;
        }

        private void pwd_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows only digits and backspace (char 8). This handler is also attached to
            // txbBeginCent, so begin points accept whole numbers only.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        private void textBoxPos1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The same digit filter, for the confirmation box.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        private void txbBeginMoney_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows digits, backspace and '.'; the next check limits the point to one.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
            {
                e.Handled = true;
            }
            string money = txbBeginMoney.Text;
            if (e.KeyChar == '.')
            {
                // A point is refused as the first character or when the text already has one: "12"
                // then "." gives "12.", and a second "." is dropped. The test looks at the whole
                // text, not at the caret position.
                if (string.IsNullOrEmpty(money) || money.Contains("."))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// 会员积分调整
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonPos5_Click_1(object sender, EventArgs e)
        {
            // Points adjustment needs its own permission and a loaded card but, unlike recharge,
            // does not check the card's state; on OK the form is cleared.
            if (!UIHelper.Limit.LIMIT_POS_MAKEVIPADJUST)
            {
                Calmebex.MessageBoxForm.ExtMessageBox.Show("没有积分调整权限");
                return;
            }
            if (!HasLoadVipCard())
            {
                MessageBox.Show("请输入会员卡号");
                return;
            }
            VipAdjustForm frm = new VipAdjustForm(VipParam);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                buttonPos2_Click(null, null);
            }
        }

    }
}
