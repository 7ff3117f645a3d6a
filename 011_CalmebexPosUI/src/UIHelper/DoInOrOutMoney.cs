/*
 * Static helpers that drive the retail screen's cash pay-in and pay-out against one RetailForm.
 * NewDoInOrOutMoney stores that form and must run before any other method, because each one writes
 * to it. IntoMoney and OutMoney check day-end and permission rules and switch RetailVar to PayIn
 * or PayOut. The operator then types an amount, and ShowIntoOrOutMoney validates it against the
 * current cash box total and shows InOrOutMoneyForm with a one-row record. OutMoneyClear and
 * ShowIntoOrOutMoneyClear run the same pay-out for the full cash total without typing and report
 * whether it was confirmed.
 */
using System;
using Calmebex.Enums;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.AppUtils;
using Calmebex.AppUtils.Logging;
using System.Collections;

namespace Calmebex.PosUI.UIHelper
{
    static class DoInOrOutMoney
    {
        /// <summary>
        /// Shared by every method and null until NewDoInOrOutMoney runs.
        /// </summary>
        static RetailForm retailForm;

        //初始化变量
        public static void NewDoInOrOutMoney(RetailForm retail)
        {
            retailForm = retail;
        }

        public static void IntoMoney()
        {
            DateTime AddDateTime = DateTime.Now;
            // Only a last closing date strictly after today's date blocks a pay-in. A closing date
            // equal to today passes this check.
            if (DayBanalcesManager.GetMaxDayBanalcesDate() > AddDateTime.Date)
            {
                retailForm.lblTip.Text = string.Format("{0}已经日结，今天不能再入款！", DayBanalcesManager.GetMaxDayBanalcesDate().ToString("yyyy-MM-dd"));
                return;
            }

            // When MaxBillIsOfDay reports false for now, the date from GetMaxBillDate must pass
            // IsEndofDay. Otherwise the tip asks for a day-end first.
            if (!DayBanalcesManager.MaxBillIsOfDay(DateTime.Now))
            {
                DayBanalcesManager dbManeger = new DayBanalcesManager();
                bool isEndOfDay = dbManeger.IsEndofDay(PosSaleBillManager.GetMaxBillDate(DateTime.Now));
                if (!isEndOfDay)
                {
                    retailForm.lblTip.Text = string.Format("{0}没有日结，请先进行日结再操作！", PosSaleBillManager.GetMaxBillDate(DateTime.Now).ToString("yyyy-MM-dd"));
                    return;
                }
            }

            // Setup runs only from Wait. Calling this again while already in PayIn skips straight
            // to refocusing the input.
            if (RetailVar.RetailCurrState != RetailState.PayIn && RetailVar.RetailCurrState != RetailState.Wait)
            {
                retailForm.lblTip.Text = "当前处于非空单状态，不能进行入款！";
                return;
            }
            if (RetailVar.RetailCurrState == RetailState.Wait)
            {
                // Permission passes when the global limit flag is set. Otherwise Authority is
                // asked, and a false result returns with no tip written here.
                if (!Limit.LIMIT_NPOS_INMONEY && !retailForm.Authority(OperatorLimit.LIMIT_NPOS_INMONEY))
                    return;

                //获取系统设置，是否强制出入款
                if (PosComSysdataCache.ForceInOutMoney)
                {
                    //需检查钱箱金额
                    bool needInMoney = Calmebex.PosBLL.CommonUtils.IsNeedInMoney();
                    PosCashFlow ClPosCash = PosCashFlowManager.GetCurrentPosCash();
                    // In forced in/out mode, a pay-in is refused while IsNeedInMoney is true and
                    // the cash box still holds money.
                    if (needInMoney&&ClPosCash.CashTotal > 0)
                    {
                        retailForm.lblTip.Text = "当前钱箱还有款，请先出款。";
                        return;
                    }
                }

                // The state changes only after every check passes, so a refused attempt leaves the
                // state at Wait.
                RetailVar.SetRetailCurrState(RetailState.PayIn);

                retailForm.SetInputDisplay("入款金额：");
                retailForm.SetLblTip("请输入入款金额");
            }
            retailForm.txbInput.Focus();
        }

        public static void OutMoney()
        {
            if (RetailVar.RetailCurrState != RetailState.PayOut && RetailVar.RetailCurrState != RetailState.Wait)
            {
                retailForm.lblTip.Text = "当前处于非空单状态，不能进行出款！";
                return;
            }
            if (RetailVar.RetailCurrState == RetailState.Wait)
            {
                if (!Limit.LIMIT_NPOS_OUTMONEY && !retailForm.Authority(OperatorLimit.LIMIT_NPOS_OUTMONEY))
                    return;

                RetailVar.SetRetailCurrState(RetailState.PayOut);
            }

            // The total is read after the state may already be PayOut. A zero or negative total
            // therefore returns with the state left at PayOut and the amount shown in the tip.
            PosCashFlow ClPosCash = PosCashFlowManager.GetCurrentPosCash();
            if (ClPosCash.CashTotal <= 0)
            {
                retailForm.lblTip.Text = "钱箱当前金额为<" + ClPosCash.CashTotal + ">,不能做出款操作。";
                return;
            }

            retailForm.txbInput.AppendBoolean = true;

            // The input is prefilled with the whole cash total and then selected, so the full
            // total is the default and typing over the selection replaces it.
            retailForm.txbInput.Text = ClPosCash.CashTotal.ToString();
            retailForm.lblTip.Text = "钱箱当前金额为<" + ClPosCash.CashTotal + ">，请录入出款金额。";

            retailForm.txbInput.Focus();
            retailForm.txbInput.SelectAll();

            retailForm.SetInputDisplay("出款金额：");
            retailForm.SetLblTip("请输入出款金额");
        }

        /// <summary>
        /// 强制出入款,执行交班操作下清空钱箱
        /// </summary>
        /// <returns></returns>
        public static bool OutMoneyClear()
        {

            // Unlike OutMoney, a denied permission writes its own tip and returns false, which
            // tells the handover it cannot go ahead.
            if (!Limit.LIMIT_NPOS_OUTMONEY && !retailForm.Authority(OperatorLimit.LIMIT_NPOS_OUTMONEY))
            {
                retailForm.lblTip.Text = "强制出入款模式下，无出款权限，无法进行交班";
                return false;
            }

            PosCashFlow ClPosCash = PosCashFlowManager.GetCurrentPosCash();
            if (ClPosCash.CashTotal <= 0)
            {
                retailForm.lblTip.Text = "交班失败，钱箱当前金额为<" + ClPosCash.CashTotal + ">,不能做出款操作。";
                return false;
            }

            // PayOut is set before the dialog and is not reset here, however the dialog ends.
            RetailVar.SetRetailCurrState(RetailState.PayOut);

            retailForm.SetInputDisplay("出款金额：");
            retailForm.SetLblTip("请输入出款金额");
            // The whole cash total is passed as text, so the handover must empty the box in one
            // pay-out.
            if (ShowIntoOrOutMoneyClear(ClPosCash.CashTotal.ToString()))
            {
                retailForm.txbInput.Focus();
                return true;
            }
            else
            {
                retailForm.txbInput.Focus();
                return false;
            }
        }

        public static void ShowIntoOrOutMoney()
        {
            // If the state is neither PayIn nor PayOut, type stays empty. The checks keyed on type
            // are then skipped and the dialog title is empty.
            string type = string.Empty;
            string inputMoney = retailForm.txbInput.Text.Trim();

            if (RetailVar.RetailCurrState == RetailState.PayIn)
                type = "入款";
            else if (RetailVar.RetailCurrState == RetailState.PayOut)
                type = "出款";

            if (string.IsNullOrEmpty(inputMoney))
            {
                retailForm.lblTip.Text = "您还没有录入" + type + "金额。";
                return;
            }

            if (!DoBalance.IsNumeric(inputMoney))
            {
                retailForm.lblTip.Text = "输入的金额不正确！";
                return;
            }

            PosCashFlow ClPosCash = PosCashFlowManager.GetCurrentPosCash();
            // Amounts that round to zero at two decimal places are rejected before any cash total
            // comparison.
            decimal Money = NumberUtils.Round(Convert.ToDecimal(inputMoney), 2);
            if (Money == 0)
            {
                retailForm.lblTip.Text = type+"金额保留两位小数后不能为0！";
                return;
            }
            // A pay-out may equal the cash total but must not exceed it.
            if (ClPosCash.CashTotal < Money && type == "出款")
            {
                retailForm.lblTip.Text = "钱箱金额为<" + ClPosCash.CashTotal + ">,小于出款金额,不能做出款！";
                return;
            }
            // A pay-in is capped on the resulting total. For example, 99999990 in the box plus 10
            // is refused, while plus 9 gives 99999999 and is allowed.
            if (type == "入款" && ClPosCash.CashTotal + Money > 99999999)
            {
                retailForm.lblTip.Text = "入款后钱箱金额将超过99999999,不能做入款！";
                return;
            }

            // One grid row holds: operator code and name, type, timestamp, PosConfigInfo code and
            // name, then the rounded amount.
            ArrayList gridColumn = new ArrayList();
            gridColumn.Add(Calmebex.PosBLL.UserInfo.UserCode);
            gridColumn.Add(Calmebex.PosBLL.UserInfo.FullName);
            gridColumn.Add(type);
            gridColumn.Add(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            gridColumn.Add(Calmebex.PosBLL.PosConfigInfo.UserCode);
            gridColumn.Add(Calmebex.PosBLL.PosConfigInfo.FullName);
            gridColumn.Add(Money);
            //打印小票信息
            InOrOutMoneyForm frm = new InOrOutMoneyForm();
            frm.Text = type;
            frm.gridDataSource.Add(gridColumn);
            frm.ShowDialog();
            // The refresh and the completion tip happen whether or not the dialog was confirmed.
            // Only the log entry depends on isOk.
            retailForm.RefreshUI();
            // Placeholder {3} is type and {2} is Money, so the text reads operator, time, type,
            // amount.
            if (frm.isOk)
                Log.InfoFormat("操作员【{0}】于【{1}】{3}金额【{2}】", Calmebex.PosBLL.UserInfo.FullName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), Money, type);

            retailForm.lblTip.Text = type + "操作已完成，小票已打印，请开始新的交易。";
        }

        /// <summary>
        /// 强制出入款的交班操作下执行此方法进行清空钱箱
        /// 
        /// 参数OutMoney：需要执行出款操作操作的金额
        /// ReturnValue：如果有执行交班成功返回true。
        /// </summary>
        /// <returns></returns>
        public static Boolean ShowIntoOrOutMoneyClear(string OutMoney)
        {
            // Always a pay-out. The string argument goes through the same parsing checks as typed
            // input.
            string type = "出款";
            string inputMoney = OutMoney;

            if (string.IsNullOrEmpty(inputMoney))
            {
                retailForm.lblTip.Text = "您还没有录入" + type + "金额。";
                return false;
            }

            if (!DoBalance.IsNumeric(inputMoney))
            {
                retailForm.lblTip.Text = "输入的金额不正确！";
                return false;
            }

            PosCashFlow ClPosCash = PosCashFlowManager.GetCurrentPosCash();
            // Math.Round to two places turns 0.004 into 0, which is rejected. Its default midpoint
            // rule rounds to even, so 1.005 becomes 1.00.
            decimal Money = Math.Round(Convert.ToDecimal(inputMoney), 2);
            if (Money == 0)
            {
                retailForm.lblTip.Text = type + "金额保留两位小数后不能为0！";
                return false;
            }
            if (ClPosCash.CashTotal < Money)
            {
                retailForm.lblTip.Text = "钱箱金额为<" + ClPosCash.CashTotal + ">,小于出款金额,不能做出款！";
                return false;
            }

            ArrayList gridColumn = new ArrayList();
            gridColumn.Add(Calmebex.PosBLL.UserInfo.UserCode);
            gridColumn.Add(Calmebex.PosBLL.UserInfo.FullName);
            gridColumn.Add(type);
            gridColumn.Add(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            gridColumn.Add(Calmebex.PosBLL.PosConfigInfo.UserCode);
            gridColumn.Add(Calmebex.PosBLL.PosConfigInfo.FullName);
            gridColumn.Add(Money);
            //打印小票信息
            InOrOutMoneyForm frm = new InOrOutMoneyForm();
            frm.Text = type;
            frm.gridDataSource.Add(gridColumn);

            // Written before the modal dialog opens, so the tip is visible while the dialog is
            // shown.
            retailForm.lblTip.Text = "强制出入款模式下，交班需完全出款。钱箱当前金额为<" + ClPosCash.CashTotal + ">";

            frm.ShowDialog();
            retailForm.RefreshUI();

            if (!frm.isOk)
                retailForm.lblTip.Text = "出款取消，无法进行交班";
            // The result is exactly the dialog's isOk, read after it closes and after the UI
            // refresh.
            return frm.isOk;
        }

        public static void InOutMoneyQuery()
        {
            InOutMoneyInput frmQueryInput = new InOutMoneyInput();
            // The report opens only when the query dialog closes with OK, and it receives that
            // dialog's queryParameter.
            if (frmQueryInput.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                InOutMoneyReport frmReport = new InOutMoneyReport(frmQueryInput.queryParameter);
                frmReport.ShowDialog();
            }
        }
    }
}
