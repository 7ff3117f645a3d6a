/*
 * Drives checkout for the retail form. Balance checks the open bill's grid, then either settles a
 * return on the spot or opens BalanceForm for a sale. The checks cover payment rights, offline
 * member bills, unclosed days, form state, zero prices, batch and serial rules, and price limits.
 * Keyed payments go through DealData or DoBankBalance into SaveData, and dialog payments go
 * through DoAllBalance into SaveBalanceData. Both save paths build a BillIndex from the form's UI
 * data plus RetailVar, save it, log it, print it and drop the matching hung bill. Most methods use
 * the static Retail form, so NewDoBalance has to run before them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.AppUtils.Logging;
using Calmebex.Enums;
using Calmebex.MessageBoxForm;
using Calmebex.Peripheral;
using ZalneVio.Controls;
using Calmebex.PosBLL;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;
using Calmebex.PosModel.Selector;
using Calmebex.PosUI.Coupon;
using Calmebex.PosUI.Promo;
using LitJson;

namespace Calmebex.PosUI.UIHelper
{
	internal static class DoBalance
	{
		/// <summary>
		/// Shared form that all UI work goes through. Only NewDoBalance assigns it, and the methods
		/// that touch the form use it without a null check.
		/// </summary>
		private static RetailForm Retail;
		/// <summary>
		/// Bank-card payment dialog. SaveData and SaveBalanceData close it when it is non-null, and
		/// SaveData reads its amount while it is visible.
		/// </summary>
		private static BankBalaceForm Bank;
		private static decimal MultBankPayMoney = 0m;
		/// <summary>
		/// PromptPrice fills the placeholders: {0} item name, {1} entered price, {2} reason text,
		/// {3} limit price or the "***" mask. This message goes with the Forbid setting, and the
		/// Yes/No message below goes with Prompt.
		/// </summary>
		private static readonly string nosalepromptmsg = "您当前单据里的商品{0}的售价为{1}，{2}{3}，不允许销售，请确认后重试！";
		private static readonly string salepromptmsg = "您当前单据里的商品{0}的售价为{1}，{2}{3}，是否确认销售？";

		/// <summary>
		/// Outcome of one price-limit prompt. CheckValidPrice returns false on Rejected, and
		/// Accepted skips the rest of that row's limit checks.
		/// </summary>
		private enum PriceCheckResult
		{
			Pass,
			Accepted,
			Rejected
		}

		/// <summary>
		/// Replaces the static form binding for every later caller of this class.
		/// </summary>
		public static void NewDoBalance(RetailForm retail)
		{
			Retail = retail;
		}

		/// <summary>
		/// Accepts digits with at most one dot anywhere, so "", ".", "5." and ".5" all match. It
		/// allows no sign and sets no length limit. DealData rejects "" and "." before calling
		/// this. A null value makes Regex.IsMatch throw ArgumentNullException.
		/// </summary>
		public static bool IsNumeric(string value)
		{
			return Regex.IsMatch(value, "^\\d*[.]?\\d*$");
		}

		/// <summary>
		/// Digits only, and the empty string also matches.
		/// </summary>
		public static bool IsNum(string value)
		{
			return Regex.IsMatch(value, "^[0-9]*$");
		}

		/// <summary>
		/// Non-negative amount with at least one integer digit and up to DigitUtils.TotalDigit
		/// decimals. With TotalDigit 2, "12.5" and "12." pass, while ".5" and "12.345" fail. IsHalf
		/// also rejects multi-byte characters such as full-width digits.
		/// </summary>
		public static bool IsTotalNumeric(string value)
		{
			int digit = DigitUtils.TotalDigit;
			return Regex.IsMatch(value, "^\\d+(\\.\\d{0," + digit + "})?$") && IsHalf(value);
		}

		/// <summary>
		/// Same rule as IsTotalNumeric but allows a leading minus sign, so "-3.10" passes with
		/// TotalDigit 2.
		/// </summary>
		public static bool IsTotalNumericOrPostived(string value)
		{
			int digit = DigitUtils.TotalDigit;
			return Regex.IsMatch(value, "^-?\\d+(\\.\\d{0," + digit + "})?$") && IsHalf(value);
		}

		/// <summary>
		/// Parses only a non-negative number with up to 10 decimals, a fixed limit that ignores
		/// TotalDigit. Any other text gives ToTotal(0) instead of an error, so "abc" and "-5" both
		/// come back as zero.
		/// </summary>
		public static decimal GetTotalNumberic(string value)
		{
			if (Regex.IsMatch(value, "^\\d+(\\.\\d{0,10})?$") && IsHalf(value))
				return DigitUtils.ToTotal(value);
			return DigitUtils.ToTotal(0);
		}

		/// <summary>
		/// Integer part of 1 to lenght digits and at most 2 decimals, whatever DigitUtils says.
		/// With lenght 4, "9999.99" passes and "10000" fails.
		/// </summary>
		public static bool IsTotalNumeric(string value, int lenght)
		{
			return Regex.IsMatch(value, "^\\d{1," + lenght.ToString() + "}(\\.\\d{0,2})?$") && IsHalf(value);
		}

		/// <summary>
		/// Price form of IsTotalNumeric, with the decimal count taken from DigitUtils.PriceDigit.
		/// </summary>
		public static bool IsPriceNumeric(string value)
		{
			int digit = DigitUtils.PriceDigit;
			return Regex.IsMatch(value, "^\\d+(\\.\\d{0," + digit + "})?$") && IsHalf(value);
		}

		/// <summary>
		/// Combines the integer-digit cap from lenght with PriceDigit decimals. With lenght 3 and
		/// PriceDigit 2, "999.99" passes and "1000" fails.
		/// </summary>
		public static bool IsPriceNumeric(string value, int lenght)
		{
			int digit = DigitUtils.PriceDigit;
			return Regex.IsMatch(value, "^\\d{1," + lenght.ToString() + "}(\\.\\d{0," + digit + "})?$") && IsHalf(value);
		}

		/// <summary>
		/// Quantity of 1 to 6 integer digits plus QtyDigit decimals, unsigned. "1000000" and any
		/// negative quantity fail.
		/// </summary>
		public static bool IsQtyNumeric(string value)
		{
			int digit = DigitUtils.QtyDigit;
			return Regex.IsMatch(value, "^\\d{1,6}(\\.\\d{0," + digit + "})?$") && IsHalf(value);
		}

		/// <summary>
		/// True when each character takes one byte under the process default encoding, i.e. char
		/// count equals byte count. Full-width digits and CJK characters take more bytes, so they
		/// fail. ASCII always passes. The result for other characters depends on the machine's
		/// default encoding.
		/// </summary>
		public static bool IsHalf(string value)
		{
			return value.Length == Encoding.Default.GetByteCount(value);
		}

		/// <summary>
		/// Integer from 1 to 99 with no leading zero: "1" and "99" pass, while "0", "05" and "100"
		/// fail.
		/// </summary>
		public static bool IntlessThan100(string value)
		{
			return Regex.IsMatch(value, "^[1-9]\\d?$");
		}

		/// <summary>
		/// Runs bill-level auto promotion only when auto promotions are on, no promotion rule is
		/// applied yet, and the form is in plain input state. The grid is refreshed afterwards, and
		/// Balance reads the total fields only after this call.
		/// </summary>
		private static void TryPromoWithBalance()
		{
			if (!PosConfigInfo.autopromotions
				|| RetailVar.RetailCurrState == RetailState.StationPromotion
				|| RetailVar.PromoRuleId > 0m
				|| RetailVar.RetailCurrState != RetailState.InputDisplay)
				return;
			PromoForBillRun promo = new PromoForBillRun(Retail);
			promo.TryPromoWithBalance();
			Retail.DoChangeGrid();
		}

		private static void DealBaseQtyWhenPromo(IList<Dictionary<string, object>> details, out decimal totalbaseqty)
		{
			totalbaseqty = 0m;
			if (details == null || details.Count == 0)
				return;
			foreach (Dictionary<string, object> detail in details)
			{
				decimal qty;
				decimal unitRate;
				decimal.TryParse(detail["qty"].ToString(), out qty);
				decimal.TryParse(detail["unitrate"].ToString(), out unitRate);
				decimal baseQty = DigitUtils.ToQty(qty * unitRate);
				detail["baseqty"] = baseQty;
				totalbaseqty += baseQty;
			}
		}

		/// <summary>
		/// Handler for the settle key. The guards run in a fixed order, and each failure sets a tip
		/// and returns. Promotion and same-item summing may change the grid, so the total fields
		/// must be read after them. Returns are finished in this method with a cash account line.
		/// Sales open BalanceForm, whose FormClosed handler finishes the flow.
		/// </summary>
		internal static void Balance()
		{
			if (BalanceHelper.GetFirstHasRightPayStyle() == PayStyle.None)
			{
				Retail.lblTip.Text = "没有任何结算权限，请确认后重试！";
				return;
			}
			// A VipCardId of -1 means no card is attached, as everywhere in this class.
			// Member-card bills are refused while offline, and the tip wording follows whether the
			// form is in return state.
			if (NetWork.SystemNetWorkStatus == NetWorkStatus.Offline && RetailVar.VipCardId != -1)
			{
				Retail.lblTip.Text = string.Format("单机状态下无法对会员卡单据进行{0}处理！", RetailVar.RetailCurrState == RetailState.BuyBack ? "退货" : "结算");
				return;
			}
			// Checked only when the newest saved bill is not from today. If that bill's day has no
			// day-end balance, settlement is blocked and the tip shows that day's date.
			if (!DayBanalcesManager.MaxBillIsOfDay(DateTime.Now))
			{
				DayBanalcesManager dayBalances = new DayBanalcesManager();
				if (!dayBalances.IsEndofDay(PosSaleBillManager.GetMaxBillDate(DateTime.Now)))
				{
					Retail.lblTip.Text = string.Format("{0}没有日结，请先进行日结再操作！", PosSaleBillManager.GetMaxBillDate(DateTime.Now).ToString("yyyy-MM-dd"));
					return;
				}
			}
			// Settlement is allowed only from Balance, InputDisplay, BuyBack or StationPromotion
			// state.
			if (RetailVar.RetailCurrState != RetailState.Balance
				&& RetailVar.RetailCurrState != RetailState.InputDisplay
				&& RetailVar.RetailCurrState != RetailState.BuyBack
				&& RetailVar.RetailCurrState != RetailState.StationPromotion)
			{
				Retail.lblTip.Text = "当前状态下【结算】功能无效！";
				return;
			}
			// Clears the input box. AppendBoolean is set to true before every clear of the input
			// box in this class.
			Retail.txbInput.AppendBoolean = true;
			Retail.txbInput.Text = "";
			// Also refuses when the grid's table has no rows left after DataAssembly.SumGoodTable,
			// not only when the grid itself is empty.
			if (Retail.dgvMain.Rows.Count == 0 || IsEmptyTable(Retail.dgvMain))
			{
				Retail.lblTip.Text = "没有可结算商品";
				return;
			}
			if (!CheckZeroPrice())
				return;
			TryPromoWithBalance();
			// && binds tighter than ||. Summing therefore applies to normal sales, and to returns
			// only when there is no original bill.
			if (PosConfigInfo.samegoodsumqty
				&& (RetailVar.RetailCurrState == RetailState.InputDisplay
					|| RetailVar.RetailCurrState == RetailState.BuyBack && RetailVar.BuyBackType == BuyBackSteps.WithoutOriginalBill))
			{
				Calculator.Sum();
			}
			// Totals are read from the form text here, after promotion and summing.
			// Convert.ToDecimal throws if a field holds non-numeric text.
			decimal totalMoney = Convert.ToDecimal(Retail.TotalInMoney.Text);
			decimal preMoney = Convert.ToDecimal(Retail.PreMoney);
			decimal preferenceMoney = Convert.ToDecimal(Retail.PreferenceMoney.Text);
			// Batch, serial and expiry checks in JSCheck are skipped for every kind of return.
			if (RetailVar.RetailCurrState != RetailState.BuyBack)
			{
				string errmsg;
				if (!JSCheck(out errmsg))
				{
					Retail.lblTip.Text = errmsg;
					return;
				}
			}
			// Price limits are skipped for serial-number returns. On refusal the form goes back to
			// input state, except that a station promotion keeps its state.
			if (!Retail.IsSerialBuyBack() && !CheckValidPrice())
			{
				if (RetailVar.RetailCurrState != RetailState.StationPromotion)
					RetailVar.SetRetailCurrState(RetailState.InputDisplay);
				return;
			}
			// With serial management on and this option set to 1, each serial item needs as many
			// serials, split on 'я', as its absolute quantity. For example, qty -2 with serial
			// text "A" is refused because 1 is not 2.
			if (SysDataCache.mngserial && PosConfigInfo.serialptypejs == 1)
			{
				DataTable table = StringHelper.GetDgvToTable(Retail.dgvMain);
				foreach (DataRow row in table.Rows)
				{
					BillDetail detail = new BillDetail();
					StringHelper.ConvertFields<BillDetail>(row, detail);
					if (detail.ifserial == 1 && (string.IsNullOrEmpty(detail.serial) || Math.Abs(detail.Qty) != detail.serial.Split('я').Length))
					{
						ExtMessageBox.Show(string.Format("商品 {0} 序列号个数与销售数量不一致，不允许结算，请确认后再试！", detail.FullName), "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return;
					}
				}
			}

			// Return path. backMoney starts as -(total - preMoney): total -50 with preMoney 2
			// gives 52. For returns by original bill, preMoney is replaced by the rounding label
			// and added instead: total -50 with label 0.3 gives 49.7.
			if (RetailVar.RetailCurrState == RetailState.BuyBack)
			{
				decimal backMoney = -(totalMoney - preMoney);
				if (RetailVar.BuyBackType == BuyBackSteps.ByOriginalBill)
				{
					preMoney = Convert.ToDecimal(Retail.lbmolingshow.Text);
					backMoney = -(totalMoney + preMoney);
				}
				// The three return modes map to codes 0, 1 and 2, which are stored in the bill
				// data. Any other mode keeps -1 and goes to the confirm-and-drawer branch. Part
				// returns and returns without an original bill negate preMoney before it reaches
				// the dialog and the bill.
				int buyBackType = -1;
				if (RetailVar.BuyBackType == BuyBackSteps.ByOriginalBill)
				{
					buyBackType = 0;
				}
				else if (RetailVar.BuyBackType == BuyBackSteps.ByOriginalBillPart)
				{
					buyBackType = 1;
					preMoney = -preMoney;
				}
				else if (RetailVar.BuyBackType == BuyBackSteps.WithoutOriginalBill)
				{
					buyBackType = 2;
					preMoney = -preMoney;
				}

				// Filled either by the dialog callback or directly. In both cases a cash line is
				// added only when backMoney is non-zero.
				BalanceContext context = null;
				if (buyBackType == 0 || buyBackType == 1 || buyBackType == 2)
				{
					// The dialog gets the absolute value of the preference money. Its callback
					// keeps the dialog's context. Any result other than OK abandons the return.
					BuyBackBalanceForm buyBackForm = new BuyBackBalanceForm(preMoney, totalMoney, preferenceMoney < 0m ? -preferenceMoney : preferenceMoney, DoBuyBack.code,
						(sender, args) =>
						{
							context = args.Context;
							if (backMoney != 0m)
								context.Result.Add(CreateCashResult(backMoney));
						});
					if (buyBackForm.ShowDialog() != DialogResult.OK)
						return;
				}
				else
				{
					if (ExtMessageBox.Show("是否确认退货？", "系统提示", MessageBoxButtons.OKCancel) != DialogResult.OK)
						return;
					// Refuses when the drawer's cash total is below the payout. A drawer holding
					// 40 with backMoney 52 stops here.
					if (PosCashFlowManager.GetPosCashFlowTotal() < backMoney)
					{
						Retail.lblTip.Text = "钱箱现金不足，不能退货！";
						return;
					}
					context = new BalanceContext();
					if (backMoney != 0m)
						context.Result.Add(CreateCashResult(backMoney));
				}

				// The bill data comes from the form's UI data plus RetailVar. BID 0 falls back to
				// PosConfigInfo.BID; otherwise the value DelVipCardInfo took from the chosen card
				// is used.
				IDictionary<string, object> data = Retail.UIData.SaveData();
				data["PosBillNumberID"] = RetailVar.posBillNumberID;
				data["BackBillnumberID"] = RetailVar.backBillNumberID;
				data["BillType"] = (int)RetailVar.BillType;
				data["VipCardID"] = RetailVar.VipCardId;
				data["Draft"] = 0;
				data["BID"] = RetailVar.BID == 0 ? PosConfigInfo.BID : RetailVar.BID;
				data["PromoRuleId"] = RetailVar.PromoRuleId;
				data["PromotionMsg"] = RetailVar.PromotionMsg;
				data["BillDescription"] = RetailVar.BillDescription;
				data["BuyBackType"] = buyBackType;
				data["VipBeforeMoney"] = RetailVar.VipBeforeMoney;
				data["IsMulAccountPay"] = PosConfigInfo.enablemultipleaccounts;
				data["CouponCode"] = Retail.CouponCode ?? string.Empty;
				// The assembled bill takes PreMoney and CashMoney from the values worked out
				// above. Stored-value spend is recalculated only when the total is negative.
				BillIndex bill = DataAssembly.AssemblyBillPro(0, data, context);
				bill.PreMoney = preMoney;
				bill.CashMoney = -backMoney;
				if (totalMoney < 0m)
					CalVipCurrentMoney(bill);
				if (bill.Draft == 0 && PosConfigInfo.PassType == 1)
					PosDogValidate();
				// The forced-stock check applies here only when buyBackType stayed -1.
				if (PosConfigInfo.ForeFroegroundStock && buyBackType == -1 && !CheckForegroundStock())
					return;

				// The tip wording depends on whether the bill type is 305, and the log records the
				// payout as bill.CashMoney.
				RetailVar.SetRetailCurrState(RetailState.Wait);
				Retail.hotKey.IsNeedRefresh = true;
				Retail.lblTip.Text = (int)RetailVar.BillType == 305 ? "现金付款，金额0.00 打印完毕" : "退货成功，打印完毕";
				Log.InfoFormat("操作员【{0}】在【{1}】进行退货操作,订单号：{2},退款金额:{3}）", new object[] { UserInfo.FullName, bill.BillDate.ToString(), bill.BillCode, bill.CashMoney });
				Retail.lblUpBillCode.Text = Retail.BillCode.Text;
				Retail.lbMoling.Visible = false;
				RemoveHangBill();
				if (RetailVar.RetailCurrState != RetailState.Exit)
				{
					Retail.hotKey.IsNeedRefresh = true;
					Retail.DoBanlancedRefresh();
				}
				Retail.DoChangeGrid();
			}
			else
			{
				// Sale path. Stock is checked before entering Balance state. OnBalanceFormClosed
				// does the post-save work when the modal dialog closes. After ShowDialog returns,
				// the grid is refreshed, focus goes back to input and the change display is reset
				// to zero.
				if (PosConfigInfo.ForeFroegroundStock && !CheckForegroundStock())
					return;
				RetailVar.SetRetailCurrState(RetailState.Balance);
				Retail.lblTip.Text = "请输入付款金额......";
				BalanceForm balanceForm = new BalanceForm(preMoney, totalMoney, preferenceMoney, Retail);
				balanceForm.FormClosed += (sender, e) => OnBalanceFormClosed(balanceForm);
				balanceForm.ShowDialog();
				Retail.DoChangeGrid();
				Retail.txbInput.Focus();
				Retail.ChangeMoney = DigitUtils.ToTotalText(0m);
			}
		}

		/// <summary>
		/// Builds a cash line on the configured cash account with Money set to -backMoney, so
		/// backMoney 52 gives a line of -52.
		/// </summary>
		private static BalanceResult CreateCashResult(decimal backMoney)
		{
			return new BalanceResult
			{
				ATypeID = PosConfigInfo.CashID,
				Style = PayStyle.Cash,
				STyleName = EnumDescription.GetFieldText(PayStyle.Cash),
				Money = -backMoney
			};
		}

		/// <summary>
		/// Reads the grid back as BillDetail rows and skips service and combination items. A null
		/// stock figure passes. Otherwise stock must cover qty × unit rate: 2 packs at rate 6 need
		/// 12 base units. The first shortfall shows a message and returns false.
		/// </summary>
		private static bool CheckForegroundStock()
		{
			DataTable table = StringHelper.GetDgvToTable(Retail.dgvMain);
			foreach (DataRow row in table.Rows)
			{
				BillDetail detail = new BillDetail();
				StringHelper.ConvertFields<BillDetail>(row, detail);
				if (PtypeManager.IsService(detail.PID.ToString()) || PtypeManager.IsCombination(detail.PID.ToString()))
					continue;
				decimal? stock = PosSaleBillManager.QueryGoodsStockByDetail(detail);
				if (stock.HasValue && stock.Value < detail.Qty * detail.UnitRate)
				{
					MainFormMessager.ShowMessage(string.Format("系统启用前台强制库存管理，商品[{0}]库存不足，保存失败!", detail.FullName));
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Removes every hung bill with the current bill number. It runs backwards so RemoveAt does
		/// not shift entries that are still to be visited.
		/// </summary>
		private static void RemoveHangBill()
		{
			for (int index = RetailVar.HangBills.Count - 1; index >= 0; index--)
			{
				if (RetailVar.HangBills[index].PosBillNumberID == RetailVar.posBillNumberID)
					RetailVar.HangBills.RemoveAt(index);
			}
		}

		/// <summary>
		/// Runs when BalanceForm closes. Any result but OK restores input or station-promotion
		/// state, depending on whether a promotion rule is set, clears the steps and removes coupon
		/// codes. On OK, unless the app is exiting, the form refreshes. When showyuandan is on, the
		/// bill that SaveBalanceData stored in BalanceForm.billIndex is loaded back in Query state,
		/// keeping the coupon note typed before the refresh.
		/// </summary>
		private static void OnBalanceFormClosed(BalanceForm balanceForm)
		{
			if (balanceForm.DialogResult != DialogResult.OK)//取消或直接关闭（Mono 下 Close() 时此处仍为 None）
			{
				RetailVar.SetRetailCurrState(RetailVar.PromoRuleId == 0m ? RetailState.InputDisplay : RetailState.StationPromotion);
				RetailVar.Steps = null;
				Retail.lblTip.Text = "销售中";
				CouponUtility.RemoveCouponCode(Retail, 1);
				return;
			}
			if (RetailVar.RetailCurrState == RetailState.Exit)
				return;

			PosComSysSataMD config = PosComSysdataManager.GetNormalConfigInfo();
			if (config != null && config.showyuandan)
			{
				string couponNote = Retail.CouponNote.Text;
				Retail.hotKey.IsNeedRefresh = true;
				Retail.DoBanlancedRefresh();
				// The previous state is kept so it can be restored if loading the member data
				// failed.
				RetailState previousState = RetailVar.RetailCurrState;
				RetailVar.SetRetailCurrState(RetailState.Query);
				BillIndex bill = BalanceForm.billIndex;
				DoFormData.doMainData(bill);
				Retail.CouponNote.Text = couponNote;
				if (RetailVar.GetVipSuccess)
				{
					DoFormData.doDetailData(bill.details);
					MainFormMessager.ShowTips("交易查询数据加载完成");
				}
				else
				{
					MainFormMessager.ShowTips("会员卡信息获取失败，交易查询失败");
					RetailVar.SetRetailCurrState(previousState);
				}
			}
			else
			{
				Retail.hotKey.IsNeedRefresh = true;
				Retail.DoBanlancedRefresh();
			}

			// The config is read again. With IfAutoClear equal to 1, total, payment, price and
			// change on the customer display are all set to 0.00.
			PosComSysSataMD clearConfig = PosComSysdataManager.GetNormalConfigInfo();
			if (clearConfig != null && clearConfig.IfAutoClear == 1)
			{
				PerInterface screen = new PerInterface();
				screen.PosScreenOut(ScreenAType.Total, "0.00");
				screen.PosScreenOut(ScreenAType.Payment, "0.00");
				screen.PosScreenOut(ScreenAType.Price, "0.00");
				screen.PosScreenOut(ScreenAType.Change, "0.00");
			}
		}

		/// <summary>
		/// Used by JSCheck for batch-number items. It passes when not online, for combination and
		/// service items, or when the lookup with "0" returns no records. Otherwise the row's batch
		/// number, valid date and produce date must all equal one record returned for the row's
		/// item id, with nulls treated as empty text.
		/// </summary>
		private static bool PTypeHasGoodsNumberInGoodsStock(DataGridViewRow row)
		{
			if (NetWork.SystemNetWorkStatus != NetWorkStatus.Online)
				return true;
			string pid = row.Cells["pid"].Value.ToString();
			string fullName = row.Cells["fullname"].Value.ToString();
			string itemId = (row.Cells["itemid"].Value ?? "0").ToString();
			if (PtypeManager.IsCombination(pid) || PtypeManager.IsService(pid))
				return true;
			List<Goodsnumber> goodsNumbers = DailyOperator.GetPTypeGoodsNumberCollection(pid, fullName, "0");
			if (goodsNumbers == null || goodsNumbers.Count == 0)
				return true;
			goodsNumbers = DailyOperator.GetPTypeGoodsNumberCollection(pid, fullName, itemId);
			string goodsNumber = (row.Cells["goodsnumber"].Value ?? string.Empty).ToString();
			string validDate = (row.Cells["validdate"].Value ?? string.Empty).ToString();
			string produceDate = (row.Cells["producedate"].Value ?? string.Empty).ToString();
			foreach (Goodsnumber item in goodsNumbers)
			{
				if ((item.goodsnumber ?? string.Empty) == goodsNumber
					&& validDate == (item.validdate ?? string.Empty)
					&& (item.producedate ?? string.Empty) == produceDate)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Checks every grid row before a sale and puts the first failure in errmsg. Serial items
		/// need an integral base quantity: qty 1.5 at rate 2 gives 3 and passes, while 0.5 at rate
		/// 1 fails. When serials are entered, their count must equal that base quantity. The later
		/// rules apply only to batch-number items.
		/// </summary>
		public static bool JSCheck(out string errmsg)
		{
			errmsg = "";
			foreach (DataGridViewRow row in Retail.dgvMain.Rows)
			{
				string pid = row.Cells["pid"].Value.ToString();
				string fullName = row.Cells["fullname"].Value.ToString();
				decimal unitRate = Convert.ToDecimal(row.Cells["unitrate"].Value.ToString());
				string qty = row.Cells["qty"].Value.ToString();
				string goodsNumber = (row.Cells["goodsnumber"].Value ?? string.Empty).ToString();
				string validDate = (row.Cells["validdate"].Value ?? string.Empty).ToString();
				string produceDate = (row.Cells["producedate"].Value ?? string.Empty).ToString();
				// Writes "-1" into the grid cell itself when the cost price is missing, so later
				// readers of the grid see it. The batch-costing rule below treats "-1" as no
				// batch.
				if (row.Cells["goodscostprice"].Value == null || string.IsNullOrEmpty(row.Cells["goodscostprice"].Value.ToString()))
					row.Cells["goodscostprice"].Value = "-1";
				string costPrice = row.Cells["goodscostprice"].Value.ToString();
				bool isGoodsNumberPtype = PtypeManager.IsGoodNumberPtype(pid);
				string baseQty = (Convert.ToDecimal(qty) * unitRate).ToString();
				if (PtypeManager.IfPtypeSerial(pid) && !RetailHelper.IsInteger(baseQty))
				{
					errmsg = string.Format("商品【{0}】为序列号商品，基本单位数量为{1}不能有小数！", fullName, baseQty);
					return false;
				}
				if (PtypeManager.IfPtypeSerial(pid) && !string.IsNullOrEmpty((row.Cells["serial"].Value ?? "").ToString()))
				{
					string[] serials = row.Cells["serial"].Value.ToString().Split('я');
					if (serials.Length != Math.Abs(Convert.ToDecimal(baseQty)))
					{
						errmsg = string.Format("序列号商品【{0}】的序列号个数大于商品销售数量，不允许结算！请确认后再试！", fullName);
						return false;
					}
				}
				if (!isGoodsNumberPtype)
					continue;

				// Unless saving without a batch is allowed, three rules apply. Batch costing needs
				// a cost price. Average costing needs at least one of batch number, valid date or
				// produce date. Any costing other than batch needs the row's batch to exist in
				// stock.
				if (!PosConfigInfo.permitsavenonnumber && SysDataCache.costway == CostWay.Batch
					&& !PtypeManager.IsCombination(pid) && !PtypeManager.IsService(pid)
					&& (string.IsNullOrEmpty(costPrice) || costPrice == "-1"))
				{
					errmsg = string.Format("商品【{0}】没有批次，不允许结算！", fullName);
					return false;
				}
				bool noNumber = string.IsNullOrEmpty(goodsNumber) && string.IsNullOrEmpty(validDate) && string.IsNullOrEmpty(produceDate);
				if (!PosConfigInfo.permitsavenonnumber && SysDataCache.costway == CostWay.Average
					&& !PtypeManager.IsCombination(pid) && !PtypeManager.IsService(pid) && noNumber)
				{
					errmsg = string.Format("商品【{0}】没有批次，不允许结算！", fullName);
					return false;
				}
				if (!PosConfigInfo.permitsavenonnumber && SysDataCache.costway != CostWay.Batch && !PTypeHasGoodsNumberInGoodsStock(row))
				{
					errmsg = string.Format("商品【{0}】没有批号，不允许结算！", fullName);
					return false;
				}
				// Returns are exempt. Today's date at midnight is compared with validDate, so an
				// item counts as expired only from the day after validDate. Convert.ToDateTime
				// throws on text it cannot parse.
				if (SysDataCache.invalidgoodsforbidsale && RetailVar.RetailCurrState != RetailState.BuyBack && !string.IsNullOrEmpty(validDate))
				{
					DateTime today = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd"));
					if (today.CompareTo(Convert.ToDateTime(validDate)) > 0)
					{
						errmsg = string.Format("商品【{0}】过期，不允许结算！", fullName);
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Fails on a missing or empty grid. Any row whose quantity is 0 after DigitUtils.ToQty
		/// blocks settlement. A zero price blocks only non-gift rows, and only when posnotposting
		/// is set.
		/// </summary>
		public static bool CheckZeroPrice()
		{
			DataGridViewPos grid = Retail.dgvMain;
			if (grid == null || grid.Rows.Count == 0)
				return false;
			foreach (DataGridViewRow row in grid.Rows)
			{
				decimal price = DigitUtils.ToPrice(Convert.ToDecimal(row.Cells["price"].Value));
				decimal qty = DigitUtils.ToQty(Convert.ToDecimal(row.Cells["qty"].Value));
				string isGift = row.Cells["isgift"].Value.ToString();
				if (qty == 0m)
				{
					Retail.lblTip.Text = "当前单据里有明细商品数量为0，不能结算，请修改后再试！";
					return false;
				}
				if (isGift != "1" && PosConfigInfo.posnotposting && price == 0m)
				{
					Retail.lblTip.Text = "当前单据里有明细商品单价为0，不能结算，请修改后再试！";
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Maps the configured PricePrompt to a result. Forbid shows the no-sale message and
		/// rejects, Prompt asks Yes/No, and any other value passes without a dialog.
		/// </summary>
		private static PriceCheckResult PromptPrice(PricePrompt prompt, object fullName, decimal price, string reason, string limitPrice)
		{
			switch (prompt)
			{
				case PricePrompt.Forbid:
					MessageBox.Show(string.Format(nosalepromptmsg, fullName, price, reason, limitPrice), "售价错误提示");
					return PriceCheckResult.Rejected;
				case PricePrompt.Prompt:
					if (MessageBox.Show(string.Format(salepromptmsg, fullName, price, reason, limitPrice), "售价检测提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
						return PriceCheckResult.Accepted;
					return PriceCheckResult.Rejected;
				default:
					return PriceCheckResult.Pass;
			}
		}

		/// <summary>
		/// Tests each non-gift row against limits from PtypeManager.JudgePricePermit for this
		/// store's KID, and a null permit means no limits. Rows without a salesman get the default
		/// one first. Up to four limits run in order: last purchase price, lowest sale price,
		/// highest sale price, average cost. A limit is skipped when its flag is not "1" or its
		/// value rounds to zero.
		/// </summary>
		public static bool CheckValidPrice()
		{
			DataGridViewPos grid = Retail.dgvMain;
			if (grid == null || grid.Rows.Count == 0)
				return false;
			// Zero formatted like a rounded price. Limits are compared as text against it, so a
			// limit of 0.00 is ignored.
			string zeroPrice = DigitUtils.ToPrice("0").ToString();
			foreach (DataGridViewRow row in grid.Rows)
			{
				string saleEid = (row.Cells["saleeid"].Value ?? "").ToString();
				if (string.IsNullOrEmpty(saleEid))
					DailyOperator.SetDefaultSaleMan(row);
				decimal price = DigitUtils.ToPrice(Convert.ToDecimal(row.Cells["price"].Value));
				string pid = row.Cells["pid"].Value.ToString();
				string unitId = row.Cells["unitid"].Value.ToString();
				string isGift = row.Cells["isgift"].Value.ToString();
				string kid = PosConfigInfo.KID.ToString();
				if (isGift == "1")
					continue;
				DataRow permit = PtypeManager.JudgePricePermit(pid, kid, unitId, price);
				if (permit == null)
					continue;

				PriceCheckResult result;
				if (permit["lowlastbuyprice"] != null && permit["lowlastbuyprice"].ToString() == "1")
				{
					string limitPrice = DigitUtils.ToPrice(permit["recamgstypebuyprice"].ToString()).ToString();
					if (limitPrice != zeroPrice)
					{
						// Without the cost-price right, the limit in the prompt is shown as "***".
						if (!Limit.LIMIT_CHECKCOSTPRICE)
							limitPrice = "***";
						result = PromptPrice(PosConfigInfo.lowlastbuyprice, permit["fullname"], price, "低于最近进价", limitPrice);
						if (result == PriceCheckResult.Rejected)
							return false;
						if (result == PriceCheckResult.Accepted)
							continue;
					}
				}
				if (permit["lowlowestsaleprice"] != null && permit["lowlowestsaleprice"].ToString() == "1")
				{
					string limitPrice = DigitUtils.ToPrice(permit["lowsaleprice"].ToString()).ToString();
					if (limitPrice != zeroPrice)
					{
						result = PromptPrice(PosConfigInfo.lowlowestsaleprice, permit["fullname"], price, "低于最低售价", limitPrice);
						if (result == PriceCheckResult.Rejected)
							return false;
						if (result == PriceCheckResult.Accepted)
							continue;
					}
				}
				if (permit["highhighestsaleprice"] != null && permit["highhighestsaleprice"].ToString() == "1")
				{
					string limitPrice = DigitUtils.ToPrice(permit["topsaleprice"].ToString()).ToString();
					if (limitPrice != zeroPrice)
					{
						result = PromptPrice(PosConfigInfo.highhighestsaleprice, permit["fullname"], price, "高于最高售价", limitPrice);
						if (result == PriceCheckResult.Rejected)
							return false;
						if (result == PriceCheckResult.Accepted)
							continue;
					}
				}
				// Last check in the row, so an Accepted result needs no continue; only Rejected
				// stops the loop.
				if (permit["lowavgcostprice"] != null && permit["lowavgcostprice"].ToString() == "1")
				{
					string limitPrice = DigitUtils.ToPrice(permit["avgcostprice"].ToString()).ToString();
					if (limitPrice != zeroPrice)
					{
						if (!Limit.LIMIT_CHECKCOSTPRICE)
							limitPrice = "***";
						result = PromptPrice(PosConfigInfo.lowavgcostprice, permit["fullname"], price, "低于平均成本价", limitPrice);
						if (result == PriceCheckResult.Rejected)
							return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Converts the grid to a table and merges it through DataAssembly.SumGoodTable. It counts
		/// as empty when no rows remain.
		/// </summary>
		public static bool IsEmptyTable(DataGridView dgv)
		{
			DataTable table = StringHelper.GetDgvToTable(dgv);
			table = DataAssembly.SumGoodTable(table);
			return table.Rows.Count == 0;
		}

		/// <summary>
		/// The cash key works only in Balance state.
		/// </summary>
		internal static void CashBalance()
		{
			if (RetailVar.RetailCurrState != RetailState.Balance)
				Retail.lblTip.Text = "当前状态【现金】功能键无效！";
			else
				DealData(PayStyle.Cash);
		}

		/// <summary>
		/// Handles a keyed payment of the given style. Input must be non-empty, numeric and
		/// non-zero. A stored-value payment must fit the card balance, the branch balance when that
		/// differs, and the amount still due. The amount is added to CashMoney. Once the paid total
		/// covers the bill, the bill is saved; otherwise the partial payment is shown.
		/// </summary>
		private static void DealData(PayStyle paystyle)
		{
			string input = Retail.txbInput.Text.Trim();
			if (input == "" || input == ".")
			{
				Retail.lblTip.Text = "请输入付款金额！";
				Retail.txbInput.Focus();
				return;
			}
			if (!IsNumeric(input))
			{
				Retail.lblTip.Text = "输入的金额错误，请重新输入！";
				Retail.txbInput.AppendBoolean = true;
				Retail.txbInput.Text = "";
				return;
			}
			decimal payMoney = DigitUtils.ToTotal(Retail.txbInput.Text);
			if (payMoney == 0m)
			{
				Retail.lblTip.Text = "付款金额不能为0，请重新输入！";
				Retail.txbInput.AppendBoolean = true;
				Retail.txbInput.Text = "";
				return;
			}
			decimal totalMoney = Convert.ToDecimal(Retail.TotalInMoney.Text);
			if (paystyle == PayStyle.VipCard)
			{
				decimal vipMoney = Convert.ToDecimal(Retail.lblcZyeMoney.Text);
				if (payMoney > vipMoney)
				{
					Retail.lblTip.Text = "会员支付不能大于会员卡储值总额，请重新输入付款金额！";
					Retail.txbInput.AppendBoolean = true;
					Retail.txbInput.Text = "";
					return;
				}
				decimal stypeVipMoney = Convert.ToDecimal(Retail.lblstypecZyeMoney.Text);
				if (stypeVipMoney != vipMoney && payMoney > stypeVipMoney)
				{
					Retail.lblTip.Text = "会员储值支付不能大于会员卡在当前分支机构的储值总额，请重新输入付款金额！";
					Retail.txbInput.AppendBoolean = true;
					Retail.txbInput.Text = "";
					return;
				}
				if (payMoney > totalMoney - Convert.ToDecimal(Retail.CashMoney.Text))
				{
					Retail.lblTip.Text = "会员支付不能大于单据待收金额，请重新输入付款金额！";
					Retail.txbInput.AppendBoolean = true;
					Retail.txbInput.Text = "";
					return;
				}
			}
			// Change is already paid + this payment − total. Paid 20, total 58.5 and payment 100
			// give 61.5, which is accepted. A payment of 200 gives 161.5 and is refused for cash.
			// The check runs before CashMoney is updated.
			decimal changeMoney = Convert.ToDecimal(Retail.CashMoney.Text) + payMoney - totalMoney;
			if (paystyle == PayStyle.Cash && changeMoney > 100m)
			{
				Retail.lblTip.Text = "找零金额不得大于100.00，请重新输入付款金额！";
				return;
			}
			string payStyleName = EnumDescription.GetFieldText(paystyle);
			Retail.CashMoney.Text = (Convert.ToDecimal(Retail.CashMoney.Text) + payMoney).ToString();
			// Zero change counts as fully paid and triggers the save.
			if (changeMoney >= 0m)
			{
				SaveData(payStyleName);
				CheckOutMoney(null);
			}
			else
			{
				Retail.lblTip.Text = RetailVar.CurrencyName + payStyleName + "付款：" + payMoney.ToString();
				RetailVar.perInterface.PosScreenOut(ScreenAType.Payment, Retail.CashMoney.Text);
				Retail.txbInput.AppendBoolean = true;
				Retail.txbInput.Text = "";
			}
		}

		/// <summary>
		/// Joins each account as "style:amount" with a full-width semicolon between them, so two
		/// lines give "A:50；B:8".
		/// </summary>
		private static string DescribeAccounts(BillIndex bill)
		{
			string accounts = "";
			foreach (BillAccout account in bill.accounts)
			{
				accounts += accounts == ""
					? string.Format("{0}:{1}", account.Paystyle, account.ATotal)
					: string.Format("；{0}:{1}", account.Paystyle, account.ATotal);
			}
			return accounts;
		}

		/// <summary>
		/// Save path for keyed payments. Builds the bill without a balance context, adds points
		/// from GetVipCardCent and saves. A result without "成功" is shown as the tip and nothing
		/// else happens. On success it logs, moves to Wait and prints, and a printing error shows a
		/// message box. Closing the bank dialog and removing the hung bill run in finally, even if
		/// printing fails.
		/// </summary>
		private static void SaveData(string atypename)
		{
			IDictionary<string, object> data = Retail.UIData.SaveData();
			data["PosBillNumberID"] = RetailVar.posBillNumberID;
			data["BackBillnumberID"] = RetailVar.backBillNumberID;
			data["BillType"] = (int)RetailVar.BillType;
			data["Draft"] = 0;
			data["VipCardID"] = RetailVar.VipCardId;
			data["BID"] = RetailVar.BID == 0 ? PosConfigInfo.BID : RetailVar.BID;
			data["PromoRuleId"] = RetailVar.PromoRuleId;
			data["PromotionMsg"] = RetailVar.PromotionMsg;
			data["IsMulAccountPay"] = PosConfigInfo.enablemultipleaccounts;
			data["BillDescription"] = RetailVar.BillDescription;
			data["CouponCode"] = Retail.CouponCode ?? string.Empty;
			BillIndex bill = DataAssembly.AssemblyBillPro(0, data, (BalanceContext)null);
			GetVipCardCent(bill);
			string result = PosSaleBillManager.SaveBill(bill, false);
			if (result.IndexOf("成功") < 0)
			{
				Retail.lblTip.Text = result;
				return;
			}
			if (PosComSysdataCache.IfLogBill)
			{
				Log.InfoFormat("操作员【{0}】于【{1}】生成一张流水为{2}的小票", new object[] { UserInfo.FullName, bill.BillDate.ToString(), bill.BillCode });
			}
			if (PosComSysdataCache.IfLogCash)
			{
				string accounts = DescribeAccounts(bill);
				Log.InfoFormat("操作员【{0}】在【{1}】共收款{2}（流水号：{3}；{4}）", new object[] { UserInfo.FullName, bill.BillDate.ToString(), bill.TotalInMoney, bill.BillCode, accounts });
			}
			RetailVar.SetRetailCurrState(RetailState.Wait);
			Retail.hotKey.IsNeedRefresh = true;
			// The amount shown comes from the bank dialog while it is visible, otherwise from the
			// input box.
			string paidText = Bank != null && Bank.Visible ? Bank.BankMoney.Text : Retail.txbInput.Text;
			string payment = atypename + "付款：" + Convert.ToDecimal(paidText).ToString();
			Retail.lblTip.Text = RetailVar.CurrencyName + payment + " 打印完毕！";
			Retail.lblUpBillCode.Text = Retail.BillCode.Text;
			try
			{
				PrintBill.PrintSaleBill(bill);
			}
			catch
			{
				ExtMessageBox.Show("小票打印出现异常，请到交易查询中打印！");
			}
			finally
			{
				if (Bank != null)
					Bank.Close();
				RemoveHangBill();
			}
		}

		private static void PosDogValidate()
		{
		}

		/// <summary>
		/// Save path for the payment dialog. Copies the context's money onto the bill, negating
		/// change and pre money for bill type 307. PromoIDs, PromotionMsg and Intcent are cleared
		/// on RetailVar as they are read, before the save result is known. IsOutMoney adds the
		/// return type, card name and points. Returns the save message on failure, or "" after
		/// logging and printing.
		/// </summary>
		private static string SaveBalanceData(BalanceContext context, bool IsOutMoney = false)
		{
			IDictionary<string, object> data = Retail.UIData.SaveData();
			data["PosBillNumberID"] = RetailVar.posBillNumberID;
			data["BackBillnumberID"] = RetailVar.backBillNumberID;
			data["BillType"] = (int)RetailVar.BillType;
			data["Draft"] = 0;
			data["VipCardID"] = RetailVar.VipCardId;
			data["BID"] = RetailVar.BID == 0 ? PosConfigInfo.BID : RetailVar.BID;
			data["PromoRuleId"] = RetailVar.PromoRuleId;
			data["PromoIDs"] = RetailVar.PromoIDs;
			RetailVar.PromoIDs = "";
			data["PromotionMsg"] = RetailVar.PromotionMsg;
			RetailVar.PromotionMsg = "";
			data["BillDescription"] = RetailVar.BillDescription;
			data["VipBeforeMoney"] = RetailVar.VipBeforeMoney;
			data["IsMulAccountPay"] = PosConfigInfo.enablemultipleaccounts;
			data["CouponCode"] = Retail.CouponCode ?? string.Empty;
			BillIndex bill = DataAssembly.AssemblyBillPro(0, data, context);
			bill.TotalInMoney = context.TotalInMoney;
			bill.VipCurrentMoney = context.VipCardMoney;
			bill.CashMoney = context.CashMoney;
			bill.ChangeMoney = (int)RetailVar.BillType == 307 ? -context.ChangeMoney : context.ChangeMoney;
			bill.PreMoney = (int)RetailVar.BillType == 307 ? -context.PreMoney : context.PreMoney;
			bill.PreferenceMoney = context.PrefrenceMoney;
			bill.SaveInCzMoney = context.SaveInCzMoney;
			bill.CurrentCent = RetailVar.Intcent;
			RetailVar.Intcent = 0;
			if (bill.Draft == 0 && PosConfigInfo.PassType == 1)
				PosDogValidate();
			if (IsOutMoney)
			{
				if (RetailVar.BuyBackType == BuyBackSteps.ByOriginalBill)
					bill.BuyBackType = 0;
				else if (RetailVar.BuyBackType == BuyBackSteps.ByOriginalBillPart)
					bill.BuyBackType = 1;
				else if (RetailVar.BuyBackType == BuyBackSteps.WithoutOriginalBill)
					bill.BuyBackType = 2;
				bill.VipCardBname = RetailVar.VipCardName;
				GetVipCardCent(bill);
			}
			CalVipCurrentMoney(bill);

			// Sends one SMS per account paid from a member card, negating the amount for type 307.
			// If the current card had no such account, one more SMS with zero spend goes to it.
			// All of this runs before SaveBill.
			bool sendForCurrentCard = true;
			foreach (BillAccout account in bill.accounts)
			{
				if (account.VipCardID == -1)
					continue;
				VipSmsInfo sms = new VipSmsInfo();
				sms.VipCardID = account.VipCardID;
				sms.TotalInMoney = bill.TotalInMoney;
				sms.SaveInCzMoney = bill.SaveInCzMoney;
				sms.VipBeforeMoney = account.VipBeforeMoney;
				sms.VipCurrentMoney = bill.BillType == 307 ? -account.ATotal : account.ATotal;
				sms.BeforeCent = account.BeforeCent;
				sms.CurrentCent = bill.CurrentCent;
				PosSaleBillManager.AutoSendSMS(sms);
				if (account.VipCardID == RetailVar.VipCardId)
					sendForCurrentCard = false;
			}
			if (sendForCurrentCard && RetailVar.VipCardId != -1)
			{
				VipSmsInfo sms = new VipSmsInfo();
				sms.VipCardID = RetailVar.VipCardId;
				sms.TotalInMoney = bill.TotalInMoney;
				sms.SaveInCzMoney = bill.SaveInCzMoney;
				sms.VipBeforeMoney = bill.VipBeforeMoney;
				sms.VipCurrentMoney = 0m;
				sms.BeforeCent = bill.BeforeCent;
				sms.CurrentCent = bill.CurrentCent;
				PosSaleBillManager.AutoSendSMS(sms);
			}

			string result = PosSaleBillManager.SaveBill(bill, IsOutMoney);
			if (result.IndexOf("成功") < 0)
				return result;

			if (PosComSysdataCache.IfLogBill)
			{
				Log.InfoFormat("操作员【{0}】于【{1}】生成一张流水为{2}的小票", new object[] { UserInfo.FullName, bill.BillDate.ToString(), bill.BillCode });
			}
			if (PosComSysdataCache.IfLogCash)
			{
				string accounts = DescribeAccounts(bill);
				Log.InfoFormat("操作员【{0}】在【{1}】共收款{2}，会员卡消费:{5}（流水号：{3}；{4}）", new object[] { UserInfo.FullName, bill.BillDate.ToString(), bill.TotalInMoney, bill.BillCode, accounts, bill.VipCurrentMoney });
			}
			RetailVar.SetRetailCurrState(RetailState.Wait);
			Retail.hotKey.IsNeedRefresh = true;
			string payment = "结算付款：" + context.CashMoney;
			Retail.lblTip.Text = payment + " 打印完毕！";
			Retail.lblUpBillCode.Text = Retail.BillCode.Text;
			dealAccount(bill);
			try
			{
				// openBox stays true unless IsOpenBox is set. When it is set, the drawer opens
				// only if some account style contains "现金". Printing happens only when
				// DefaultPrint is 1.
				bool openBox = true;
				PosComSysSataMD config = PosComSysdataManager.GetNormalConfigInfo();
				if (config != null && config.IsOpenBox)
				{
					openBox = false;
					foreach (BillAccout account in bill.accounts)
					{
						if (account.Paystyle.Contains("现金"))
							openBox = true;
					}
				}
				if (config != null && config.DefaultPrint == 1)
					PrintBill.PrintSaleBill(bill, openBox);
				// Set after printing inside the try, so if printing throws, billIndex still holds
				// the previous bill.
				BalanceForm.billIndex = bill;
			}
			catch
			{
				ExtMessageBox.Show("小票打印出现异常，请到交易查询中打印！");
			}
			finally
			{
				if (Bank != null)
					Bank.Close();
				RemoveHangBill();
			}
			return "";
		}

		private static void dealAccount(BillIndex bill)
		{
		}

		/// <summary>
		/// Asks the service for points earned on the bill's details, waiting up to 30 seconds. It
		/// is skipped when there is no card, the card is not a points card, or UseScoreNotScore is
		/// 1 while IsJFPayMoney is set. Only a successful reply overwrites CurrentCent.
		/// </summary>
		private static void GetVipCardCent(BillIndex bill)
		{
			PosComSysSataMD config = PosComSysdataManager.GetNormalConfigInfo();
			if (RetailVar.VipCardId == -1 || !RetailVar.VipCardIsJf)
				return;
			if (config.UseScoreNotScore == 1 && RetailVar.IsJFPayMoney)
				return;
			JsonData request = new JsonData();
			request["VipCardID"] = RetailVar.VipCardId;
			request["database"] = MasterFormManager.DataBase;
			request["details"] = JsonMapper.ToJson(bill.details);
			HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(new ServiceRequestParams
			{
				Address = string.Format("{0}CarpaServer/CarpaServer.Pos.PosBillSaveService.ajax/GetPtypeVipCardCent", MasterFormManager.ServiceUrl),
				MethodParams = request,
				Timeout = 30000
			});
			if (result.Status)
				bill.CurrentCent = Convert.ToInt32(result.Value);
		}

		/// <summary>
		/// Sums the accounts with ATypeID 34 into VipCurrentMoney for stored-value cards, so lines
		/// of 30 and 12.5 give 42.5. Without a stored-value card the bill is left unchanged.
		/// </summary>
		private static void CalVipCurrentMoney(BillIndex bill)
		{
			if (RetailVar.VipCardId == -1 || !RetailVar.VipCardIsCz)
				return;
			decimal vipMoney = 0m;
			foreach (BillAccout account in bill.accounts)
			{
				if (account.ATypeID == 34)
					vipMoney += account.ATotal;
			}
			bill.VipCurrentMoney = vipMoney;
		}

		/// <summary>
		/// Warns once drawer cash reaches PromptMoney: with PromptMoney 1000, cash of 1000 prompts.
		/// A PromptMoney of 0 disables the warning, and IgnoreOutMoneyAlert suppresses it while
		/// set. The three custom buttons return Abort, Retry and Ignore. Abort starts a new bill,
		/// closes currForm with OK and opens cash-out. Retry does nothing. Ignore sets the flag and
		/// clears input.
		/// </summary>
		public static void CheckOutMoney(Form currForm = null)
		{
			decimal cashTotal = PosCashFlowManager.GetPosCashFlowTotal();
			if (PosComSysdataCache.PromptMoney == 0m)
				return;
			if (cashTotal < PosComSysdataCache.PromptMoney || RetailVar.IgnoreOutMoneyAlert)
				return;
			string[] buttons = new string[] { "是", "否", "不再提示" };
			DialogResult result = ExtMessageBox.Show(string.Format("您的钱箱现金已经达到设置值{0}，当前钱箱内共计{1},是否需要先出款？", PosComSysdataCache.PromptMoney, cashTotal), "提示", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Question, buttons);
			if (result == DialogResult.Abort)
			{
				Retail.NewBill();
				Retail.hotKey.IsNeedRefresh = false;
				if (currForm != null)
					currForm.DialogResult = DialogResult.OK;
				DoInOrOutMoney.OutMoney();
			}
			if (result == DialogResult.Ignore)
			{
				RetailVar.IgnoreOutMoneyAlert = true;
				Retail.txbInput.AppendBoolean = true;
				Retail.txbInput.Text = "";
			}
		}

		/// <summary>
		/// Outside Balance state this shows a tip; otherwise it only clears the input box.
		/// </summary>
		internal static void ShowBankBalance()
		{
			if (RetailVar.RetailCurrState != RetailState.Balance)
				Retail.lblTip.Text = "当前状态【银行卡】功能键无效！";
			else
				Retail.txbInput.Text = "";
		}

		/// <summary>
		/// Applies the bank dialog's amount as payment. It uses the same change rule as DealData
		/// but has no 100 cap. The account name comes from the configured bank-card account,
		/// falling back to the enum text. Full payment saves and closes the dialog with OK. Partial
		/// payment updates the display and closes the dialog.
		/// </summary>
		internal static void DoBankBalance()
		{
			decimal bankMoney = DigitUtils.ToTotal(Convert.ToDecimal(Bank.BankMoney.Text));
			decimal totalMoney = Convert.ToDecimal(Retail.TotalInMoney.Text);
			decimal changeMoney = Convert.ToDecimal(Retail.CashMoney.Text) + bankMoney - totalMoney;
			Retail.CashMoney.Text = (Convert.ToDecimal(Retail.CashMoney.Text) + bankMoney).ToString();
			IMultAccountPayService service = AbstractDALFactory<IMultAccountPayService>.ChooseFactory();
			string atypeName = service.GetAtypeName(PosConfigInfo.BankCardID);
			if (string.IsNullOrEmpty(atypeName))
				atypeName = EnumDescription.GetFieldText(PayStyle.BankCard);
			if (changeMoney >= 0m)
			{
				SaveData(atypeName);
				Bank.DialogResult = DialogResult.OK;
			}
			else
			{
				Retail.lblTip.Text = RetailVar.CurrencyName + atypeName + "付款：" + bankMoney.ToString();
				RetailVar.perInterface.PosScreenOut(ScreenAType.Payment, Retail.CashMoney.Text);
				Bank.Close();
			}
		}

		/// <summary>
		/// Compares date parts only, so a card ending on the server's current day is still valid.
		/// </summary>
		private static bool IsCardExpired(VipCardInfo card)
		{
			return Convert.ToDateTime(card.EndDate).Date < Convert.ToDateTime(card.serverDate).Date;
		}

		/// <summary>
		/// Member-card entry. It is refused offline, in promotion or query state, for returns by
		/// original bill, or once coupons exist, and it asks for confirmation when rows already
		/// exist. The card is looked up by code and phone, or by id when IsVipCardRead is set. A
		/// single card is checked directly. Several cards are filtered and offered in a chooser.
		/// Any exception becomes a tip.
		/// </summary>
		internal static void ShowVipCardInput()
		{
			Retail.lblTip.Text = "";
			try
			{
				if (NetWork.SystemNetWorkStatus != NetWorkStatus.Online)
				{
					Retail.lblTip.Text = "单机状态下不能使用会员卡";
					return;
				}
				if (RetailVar.RetailCurrState == RetailState.StationPromotion)
				{
					Retail.lblTip.Text = "促销状态不能录入会员卡";
					return;
				}
				if (RetailVar.RetailCurrState == RetailState.Query)
				{
					Retail.lblTip.Text = "交易查询状态不能录入会员卡";
					return;
				}
				if (RetailVar.RetailCurrState == RetailState.BuyBack
					&& (RetailVar.BuyBackType == BuyBackSteps.ByOriginalBillPart || RetailVar.BuyBackType == BuyBackSteps.ByOriginalBill))
				{
					Retail.lblTip.Text = "按原单退货不允许录入会员卡！";
					return;
				}
				if (Retail.CouponCodes != null && Retail.CouponCodes.Count > 0)
				{
					Retail.lblTip.Text = "会员卡必须在优惠券之前录入，已有优惠券，不能再录入会员卡！";
					return;
				}
				if (Retail.dgvMain.RowCount > 0
					&& ExtMessageBox.Show("您当前已经有录入了明细商品，录入会员卡后会重新计算价格！是否继续？", "系统提示", MessageBoxButtons.OKCancel) != DialogResult.OK)
					return;

				VipCardInput input = new VipCardInput();
				input.ShowDialog();
				if (input.DialogResult != DialogResult.OK)
					return;

				JsonData request = new JsonData();
				request["VipCardCode"] = input.IsVipCardRead ? "" : input.VipCardCode;
				request["Tel"] = input.IsVipCardRead ? "" : input.Tel;
				request["database"] = MasterFormManager.DataBase;
				request["VipCardID"] = input.IsVipCardRead ? input.VipCardID : "";
				request["billstypeid"] = PosConfigInfo.StypeId;
				request["posid"] = PosConfigInfo.ID;
				ServiceRequestParams requestParams = new ServiceRequestParams();
				requestParams.Address = string.Format("{0}CarpaServer/CarpaServer.Pos.PosLoginService.ajax/GetVipCardInfoByCode", MasterFormManager.ServiceUrl);
				requestParams.MethodParams = request;
				requestParams.Timeout = 30000;
				HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(requestParams);
				if (!result.Status)
				{
					Retail.lblTip.Text = "所查询的会员卡不存在";
					return;
				}

				List<VipCardInfo> cards = JsonMapper.ToObject<List<VipCardInfo>>(result.Value);
				if (cards.Count == 0)
				{
					Retail.lblTip.Text = "所查询的会员卡不存在！";
				}
				else if (cards.Count == 1)
				{
					VipCardInfo card = cards[0];
					if (IsCardExpired(card))
						Retail.lblTip.Text = string.Format("该会员卡已过有效期,服务器当前日期为【{0}】", card.serverDate);
					else if (card.deleted == "3")
						Retail.lblTip.Text = "该会员卡已挂失";
					else if (card.deleted == "2")
						Retail.lblTip.Text = "该会员卡已停用";
					else
						DelVipCardInfo(card);
				}
				else
				{
					// Runs backwards so Remove does not skip the next card. Cards marked "3" or
					// "2", or expired, are dropped before the chooser opens.
					for (int index = cards.Count - 1; index >= 0; index--)
					{
						VipCardInfo card = cards[index];
						if (card.deleted == "3" || card.deleted == "2" || IsCardExpired(card))
							cards.Remove(card);
					}
					VipCardFrm cardForm = new VipCardFrm(cards);
					cardForm.ShowDialog();
					if (cardForm.DialogResult == DialogResult.OK)
					{
						foreach (VipCardInfo card in cards)
						{
							if (card.VipCardID == cardForm.vipCardID)
							{
								DelVipCardInfo(card);
								break;
							}
						}
					}
				}

				// Repricing needs a positive card type, which DelVipCardInfo sets.
				if (RetailVar.VipCardTypeId <= 0)
					return;
				// Builds "pid,unitid" keys for non-gift rows without duplicates. The leading ';'
				// makes Contains match whole keys only. Rows (12,1), (12,1), (3,2) give "12,1;3,2"
				// after trimming.
				string ptypeInfo = ";";
				foreach (DataGridViewRow row in Retail.dgvMain.Rows)
				{
					if (row.Cells["isgift"].Value.ToString() == "1")
						continue;
					string key = string.Format("{0},{1};", row.Cells["pid"].Value.ToString(), row.Cells["unitid"].Value.ToString());
					if (ptypeInfo.Contains(";" + key))
						continue;
					ptypeInfo += key;
				}
				ptypeInfo = ptypeInfo.Trim(';');
				// Reuses the lookup request with extra keys. The reply is a list of [key, value]
				// pairs. Add throws on a duplicate key, and a row whose key is missing from the
				// reply throws KeyNotFoundException. Both end up as the tip in the catch.
				if (!string.IsNullOrEmpty(ptypeInfo))
				{
					request["vipcardtypeid"] = RetailVar.VipCardTypeId.ToString();
					request["ptypeinfo"] = ptypeInfo;
					request["database"] = MasterFormManager.DataBase;
					requestParams.Address = string.Format("{0}CarpaServer/CarpaServer.Pos.PosVipPriceService.ajax/GetVipDiscountOrPriceTable", MasterFormManager.ServiceUrl);
					requestParams.MethodParams = request;
					requestParams.Timeout = 30000;
					HttpRequestResult<string, string> priceResult = InvokeService.ServiceRequest<string>(requestParams);
					if (!priceResult.Status)
						throw new Exception("会员卡取价报错");
					JsonData prices = JsonMapper.ToObject(priceResult.Value);
					Dictionary<string, string> vipPrices = new Dictionary<string, string>();
					for (int index = 0; index < prices.Count; index++)
					{
						vipPrices.Add(prices[index][0].ToString(), prices[index][1].ToString());
					}
					foreach (DataGridViewRow row in Retail.dgvMain.Rows)
					{
						if (row.Cells["isgift"].Value.ToString() == "1")
							continue;
						AllPriceProcess priceProcess = new AllPriceProcess(row);
						priceProcess.ProcessVipdata(vipPrices[row.Cells["pid"].Value.ToString() + "," + row.Cells["unitid"].Value.ToString()]);
					}
				}
				Retail.DoChangeGrid();
			}
			catch (Exception ex)
			{
				Retail.lblTip.Text = string.Format("在线获取会员卡信息失败！错误信息：{0}", ex.Message);
			}
		}

		/// <summary>
		/// Asks the service whether the card may be used at this POS and branch. A reply of 1
		/// allows it, and 0, -1 and -2 set their own tips. Any other reply, or a failed request,
		/// returns false with no tip. Exceptions become a tip.
		/// </summary>
		private static bool CheckVipCardApplyStypeAndPosId(string vipcardid)
		{
			bool applicable = false;
			try
			{
				JsonData request = new JsonData();
				request["database"] = MasterFormManager.DataBase;
				request["VipCardId"] = vipcardid;
				request["billstypeid"] = PosConfigInfo.StypeId;
				request["posid"] = PosConfigInfo.ID;
				request["OperatorId"] = UserInfo.EtypeID;
				HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(new ServiceRequestParams
				{
					Address = string.Format("{0}CarpaServer/CarpaServer.Pos.PosLoginService.ajax/CheckVipCardApplyStypeAndPosId", MasterFormManager.ServiceUrl),
					MethodParams = request,
					Timeout = 30000
				});
				if (result.Status)
				{
					switch (Convert.ToInt32(result.Value))
					{
						case 1:
							applicable = true;
							break;
						case 0:
							Retail.lblTip.Text = "在线获取会员卡信息失败！错误信息：连接信息异常";
							break;
						case -1:
							Retail.lblTip.Text = "该会员卡不适用于当前机构";
							break;
						case -2:
							Retail.lblTip.Text = "该会员卡不适用于当前门店";
							break;
					}
				}
			}
			catch (Exception ex)
			{
				Retail.lblTip.Text = string.Format("在线获取会员卡信息失败！错误信息：{0}", ex.Message);
			}
			return applicable;
		}

		/// <summary>
		/// Applies a chosen card. It first runs the applicability check, then asks for the password
		/// when the card has one and InputCardPassword is 0; cancelling aborts. It then copies the
		/// card into RetailVar and the form labels. VipBeforeMoney and the branch balance come from
		/// stypeczyemoney, and the overall balance label from czYeMoney.
		/// </summary>
		private static void DelVipCardInfo(VipCardInfo vipinfo)
		{
			if (!CheckVipCardApplyStypeAndPosId(vipinfo.VipCardID.ToString()))
				return;
			if (vipinfo.pWord != "")
			{
				PosComSysSataMD config = PosComSysdataManager.GetNormalConfigInfo();
				if (config.InputCardPassword == 0)
				{
					VipPassWordInput passwordInput = new VipPassWordInput(vipinfo.pWord);
					if (passwordInput.ShowDialog() != DialogResult.OK)
					{
						Retail.lblTip.Text = "未输入会员卡密码！";
						return;
					}
				}
			}
			RetailVar.VipCardId = vipinfo.VipCardID;
			RetailVar.VipCardIsCz = vipinfo.isCz;
			RetailVar.VipCardIsJf = vipinfo.isJf;
			RetailVar.VipCardTypeId = vipinfo.VipCardTypeID;
			RetailVar.VipBeforeMoney = vipinfo.stypeczyemoney;
			RetailVar.VipCardName = vipinfo.EFullName;
			Retail.lblVipCardInfo.Text = string.Format("{0},持卡人：{1},卡余额:{2},卡积分：{3}", vipinfo.VipCardCode, vipinfo.EFullName, vipinfo.stypeczyemoney, vipinfo.totalCent);
			RetailVar.BID = vipinfo.BID;
			Retail.VipCardCode.Text = vipinfo.VipCardCode;
			Retail.VipCardBname.Text = vipinfo.EFullName;
			Retail.lblcZyeMoney.Text = vipinfo.czYeMoney.ToString();
			Retail.lblstypecZyeMoney.Text = vipinfo.stypeczyemoney.ToString();
			Retail.BeforeCent.Text = vipinfo.totalCent.ToString();
			Retail.DoChangeGrid();
		}

		/// <summary>
		/// Member stored-value key. Checks state, online status, card present and stored-value card
		/// in that order, then shares DealData.
		/// </summary>
		internal static void DoVipBalance()
		{
			if (RetailVar.RetailCurrState != RetailState.Balance)
				Retail.lblTip.Text = "当前状态【会员储值】功能键无效！";
			else if (NetWork.SystemNetWorkStatus == NetWorkStatus.Offline)
				Retail.lblTip.Text = "单机状态不能使用【会员储值功能】";
			else if (RetailVar.VipCardId == -1)
				Retail.lblTip.Text = "没有使用会员卡，不能使用【会员储值功能】";
			else if (!RetailVar.VipCardIsCz)
				Retail.lblTip.Text = "当前会员卡为非储值卡，不能使用【会员储值功能】";
			else
				DealData(PayStyle.VipCard);
		}

		/// <summary>
		/// Checks only the Balance state, and errorMsg is left unchanged when the check passes.
		/// </summary>
		private static bool CheckCashMoneyBeforeBalance(ref string errorMsg)
		{
			if (RetailVar.RetailCurrState != RetailState.Balance)
			{
				errorMsg = "当前状态无法现金结算！";
				return false;
			}
			return true;
		}

		/// <summary>
		/// A zero bank amount passes in any state. A non-zero amount needs Balance state.
		/// </summary>
		private static bool CheckBankCardMoneyBeforeBalance(ref string errorMsg, decimal bankCardMoney, decimal discountMoney, decimal PrefrenceMoney)
		{
			if (bankCardMoney == 0m)
				return true;
			if (RetailVar.RetailCurrState != RetailState.Balance)
			{
				errorMsg = "当前状态无法银行卡结算！";
				return false;
			}
			return true;
		}

		/// <summary>
		/// Dialog version of the stored-value checks in DoVipBalance and DealData, and a zero
		/// amount passes. The branch limit applies only when the branch balance differs from the
		/// total: total 500, branch 200 and amount 300 is refused.
		/// </summary>
		private static bool CheckVipMoneyBeforeBalance(ref string errorMsg, decimal vipMoney, decimal discountMoney, decimal prefrenceMoney)
		{
			if (vipMoney == 0m)
				return true;
			if (RetailVar.RetailCurrState != RetailState.Balance)
			{
				errorMsg = "当前状态无法会员储值结算！";
				return false;
			}
			if (NetWork.SystemNetWorkStatus == NetWorkStatus.Offline)
			{
				errorMsg = "单机状态不能使用会员储值结算！";
				return false;
			}
			if (RetailVar.VipCardId == -1)
			{
				errorMsg = "没有使用会员卡，不能使用会员储值结算！";
				return false;
			}
			if (!RetailVar.VipCardIsCz)
			{
				errorMsg = "当前会员卡为非储值卡，不能使用会员储值结算！";
				return false;
			}
			decimal cardMoney = Convert.ToDecimal(Retail.lblcZyeMoney.Text);
			if (vipMoney > cardMoney)
			{
				errorMsg = "会员储值支付不能大于会员卡储值总额，请重新输入会员储值金额！";
				return false;
			}
			decimal stypeCardMoney = Convert.ToDecimal(Retail.lblstypecZyeMoney.Text);
			if (stypeCardMoney != cardMoney && vipMoney > stypeCardMoney)
			{
				errorMsg = "会员储值支付不能大于会员卡在当前分支机构的储值总额，请重新输入会员储值金额！";
				return false;
			}
			return true;
		}

		/// <summary>
		/// Finishes a payment-dialog context. A non-negative CashMoney saves through
		/// SaveBalanceData, returns its message on failure, and otherwise may prompt for cash-out.
		/// A negative CashMoney shows context.ChangeMoney and clears input. Unless saving failed,
		/// the current user becomes the last selected salesman and "" is returned.
		/// </summary>
		public static string DoAllBalance(BalanceContext context, bool IsInOutMoney = false)
		{
			if (context.CashMoney >= 0m)
			{
				string result = SaveBalanceData(context, IsInOutMoney);
				if (result != "")
					return result;
				CheckOutMoney(null);
			}
			else
			{
				Retail.lblTip.Text = "结算付款：" + context.ChangeMoney.ToString();
				RetailVar.perInterface.PosScreenOut(ScreenAType.Payment, Retail.CashMoney.Text);
				Retail.txbInput.AppendBoolean = true;
				Retail.txbInput.Text = "";
			}
			Retail.LastSelectedSaleMan = new SaleMan
			{
				saleeid = UserInfo.EID.ToString(),
				usercode = UserInfo.UserCode,
				fullname = UserInfo.FullName
			};
			return "";
		}
	}
}
