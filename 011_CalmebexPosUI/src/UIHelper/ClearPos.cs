/*
 * Runs the shift handover from the retail window and reports its progress in the form's tip label.
 * NewClearPos stores the window, and it must be called before DoClearPos, which writes to that
 * stored form. DoClearPos checks that no sale is open and the shift is still valid. Where
 * configured, it also requires the cash payout first, then opens the handover dialog.
 */
using System;
using System.Windows.Forms;
using Calmebex.PosBLL;
using Calmebex.PosModel;

namespace Calmebex.PosUI.UIHelper
{
    /// <summary>
    /// 交班操作类
    /// </summary>
    internal static class ClearPos
    {
        /// <summary>
        /// 零售主窗当前实例
        /// </summary>
        private static RetailForm retailForm;
        /// <summary>
        /// 初始化交班对象
        /// </summary>
        /// <param name="form">零售主窗窗口</param>
        internal static void NewClearPos(Form form)
        {
            // The cast throws InvalidCastException if the form is not a RetailForm.
            retailForm = (RetailForm)form;
        } 
        /// <summary>
        /// 交班主操作方法
        /// </summary>
        internal static void DoClearPos()
        {
            // Handover is refused while a sale is in progress; only the Wait state may continue.
            if (RetailVar.RetailCurrState != Enums.RetailState.Wait) 
            {
                retailForm.lblTip.Text = "当前处于非空单状态，不能进行交班！";
            }
            else if (ClearPosManager.IsClearOver(UserInfo.EID))
            {
                retailForm.lblTip.Text = "当前交班状态无效";
            }
            else if (PosComSysdataCache.ForceInOutMoney) 
            {
                // When a cash payout is forced and not yet done, the payout runs first, and
                // handover continues only if OutMoneyClear returns true.
                if (!ClearPosManager.IsFinishOutMoney())
                {
                    if (DoInOrOutMoney.OutMoneyClear())
                    {                        
                        ClearPosMain();
                    }
                }
                else
                {
                    ClearPosMain();
                }
            }
            else
            {
                ClearPosMain();
            }
        }

        private static void ClearPosMain() 
        {
            retailForm.lblTip.Text = "交班中";

            string errMsg = string.Empty;

            ClearPosEntity clearEntity = ClearPosManager.GetClearData(UserInfo.EID,ref errMsg);
            // A null entity means no handover data was found; errMsg is not shown.
            if (clearEntity == null)
            {
                retailForm.lblTip.Text = "没有找到交班数据！";
            }
            else 
            {
                ClearPosForm clearForm = new ClearPosForm(clearEntity, true);
                clearForm.ShowDialog();
                // The tip text depends on how the modal dialog closed: OK marks the handover done,
                // and any other result just resets the prompt.
                if (clearForm.DialogResult == DialogResult.OK)
                {
                    retailForm.lblTip.Text = "交班已完成，请开始新的交易";
                }
                else
                {
                    retailForm.lblTip.Text = "开始新的交易......";
                }
            }
        }

        private static void clearForm_FormClosed(object sender, EventArgs e) 
        {
            retailForm.lblTip.Text = "开始新的交易......";
        }
        /// <summary>
        /// 交班查询方法（查询交班主要历史交班数据）
        /// </summary>
        internal static void QueryClearPos()
        { 
            QueryClearPosInput queryForm = new QueryClearPosInput();
            queryForm.ShowDialog();
        }
    }
}
