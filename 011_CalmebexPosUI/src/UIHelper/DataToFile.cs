/*
 * Keeps a crash-recovery copy of the sale in progress on the POS screen. SaveFileData throttles
 * calls and hands the work to the form's UI thread, where SaveDataToFile either deletes the backup
 * or gathers grid data and RetailVar state into a FileData, which is serialized, compressed and
 * written over BackUpData/BackUpData. At startup GetLastData reads that file back, drops it if it
 * is unreadable or belongs to another EID, and asks the user whether to restore. doMainData then
 * writes the bill header and RetailVar state back before the detail rows are reloaded. A volatile
 * flag, set and cleared by the Block/Allow pair, can be read from any thread and stops new saves.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Calmebex.PosModel;
using Calmebex.PosBLL;
using System.Threading;
using Calmebex.AppUtils;
using Calmebex.AppUtils.Logging;
using Calmebex.PosUI.Coupon;
using Calmebex.MessageBoxForm;

namespace Calmebex.PosUI.UIHelper
{
    //数据保存到文件
    internal static class DataToFile
    {
        /// <summary>
        /// 是否阻止保存销售数据到文件
        /// </summary>
        private static volatile bool SaveFileBlocked = false;
        /// <summary>
        /// Save上次操作时间
        /// </summary>
        private static DateTime LastSaveTime = DateTime.MinValue;
        /// <summary>
        /// 阻止保存销售记录数据到文件
        /// </summary>
        public static void BlockSaveRetailDataToFile()
        {
            // While this flag is true SaveFileData returns at once, so no new backup is written,
            // but an existing backup file is left in place.
            SaveFileBlocked = true;
        }
        /// <summary>
        /// 允许保存销售记录数据到文件
        /// </summary>
        public static void AllowSaveRetailDataToFile()
        {
            SaveFileBlocked = false;
        }

        /// <summary>
        /// 动作保存数据
        /// </summary>
        /// <param name="retail"></param>
        internal static void SaveFileData(RetailForm retail)
        {
            // Skips the save when blocked, when less than one second has passed since the last
            // accepted call, or when the form is hidden or disposed. For example, calls at 10.0 s
            // and 10.6 s queue only one save. LastSaveTime is set here on the calling thread,
            // before the queued work runs.
            if (SaveFileBlocked || (DateTime.Now - LastSaveTime).TotalSeconds < 1 || !retail.Visible || retail.IsDisposed) return;
            LastSaveTime = DateTime.Now;
            // The pool thread queues SaveDataToFile onto the form's UI thread and blocks there
            // until it finishes. This way the grid and controls are read only on their owning
            // thread, while the caller returns immediately.
            ThreadPool.QueueUserWorkItem(new WaitCallback((item) =>
            {
                IAsyncResult ar = retail.BeginInvoke(new EventHandler((sender, e) => { SaveDataToFile(retail); }));
                // WaitOne(-1) waits with no timeout, and EndInvoke then rethrows on the pool
                // thread any exception raised by SaveDataToFile.
                ar.AsyncWaitHandle.WaitOne(-1);
                retail.EndInvoke(ar);
            }));
        }

        /// <summary>
        /// 保存临时数据
        /// </summary>
        /// <param name="retail">主界面POS界面</param>
        private static void SaveDataToFile(RetailForm retail)
        {
            // An empty grid, a table that DoBalance reports as empty, or the Wait state means
            // there is no sale to protect, so any old backup is deleted instead of written.
            if (retail.dgvMain.RowCount <= 0 || DoBalance.IsEmptyTable(retail.dgvMain) || RetailVar.RetailCurrState == Enums.RetailState.Wait)
            {
                if (File.Exists("BackUpData/BackUpData"))
                    File.Delete("BackUpData/BackUpData");
            }
            else
            {
                FileData fileData = new FileData();
                // Starts from the form's own UI values, then adds extra keys to the same
                // dictionary before it is passed to AssemblyBillPro.
                IDictionary<string, object> df = retail.UIData.SaveData();
                df["Draft"] = 0;
                /*传入单据编号*/
                df["PosBillNumberID"] = RetailVar.posBillNumberID;
                df["BackBillnumberID"] = RetailVar.backBillNumberID;

                /*添加多账户标识*/
                df["IsMulAccountPay"] = PosConfigInfo.enablemultipleaccounts;
                //添加销售备注
                df["BillDescription"] = RetailVar.BillDescription;
                // A null coupon code is stored as an empty string.
                df["CouponCode"] = retail.CouponCode ?? string.Empty;

                fileData.Eid = UserInfo.EID;
                fileData.bill = DataAssembly.AssemblyBillPro(0, df);
                fileData.bill.VipCardID = RetailVar.VipCardId;
                // PreMoney comes from the labelPosOut0 entry of the UI data, and doMainData writes
                // it back into that same label.
                fileData.bill.PreMoney = Convert.ToDecimal(df["labelPosOut0"]);
                fileData.RetailCurrState = RetailVar.RetailCurrState;
                fileData.BuyBackType = RetailVar.BuyBackType;
                fileData.PromoRuleID = RetailVar.PromoRuleId;
                fileData.PromotionMsg = RetailVar.PromotionMsg;
                //销售单促销名称
                fileData.promoname = RetailVar.PromoName;
                //单据类型
                fileData.BillType = RetailVar.BillType;

                // A sale caught in the fromBanlace or selling state reopens as a sale in progress
                // (the Receipt state of this file's enum version is handled nowhere on the sale screen).
                if (RetailVar.RetailCurrState == Enums.RetailState.fromBanlace || RetailVar.RetailCurrState == Enums.RetailState.InputDisplay)
                    fileData.RetailCurrState = Enums.RetailState.InputDisplay;

                fileData.CurrencyName = RetailVar.CurrencyName;
                fileData.Rate = RetailVar.Rate;
                fileData.BasisType = RetailVar.BasisType;
                // The bytes are compressed with AppUtil.ComPress. GetLastData reverses this with
                // AppUtil.Decompress and then BinaryFormatter, so both paths must keep the same
                // format.
                byte[] bte = FileDataToByte<FileData>(fileData);
                byte[] comprss = AppUtil.ComPress(bte);
                if (!Directory.Exists("BackUpData"))
                    Directory.CreateDirectory("BackUpData");
                // FileMode.Create truncates any existing backup, so only the latest snapshot is
                // kept. The relative path resolves against the process's current directory.
                FileStream fs = new FileStream(@"BackUpData/BackUpData", FileMode.Create, FileAccess.Write);
                fs.Write(comprss, 0, comprss.Length);
                fs.Flush();
                fs.Close();
            }
        }
        /// <summary>
        /// 保存数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="fd"></param>
        /// <returns></returns>
        public static byte[] FileDataToByte<T>(T fd)
        {
            // Serializes the whole object graph of fd. ToArray copies the buffer contents, so the
            // returned array stays valid after the stream is disposed.
            BinaryFormatter br = new BinaryFormatter();
            using (MemoryStream ms = new MemoryStream())
            {
                br.Serialize(ms, fd);
                byte[] m = ms.ToArray();
                return m;
            }
        }

        /// <summary>
        /// 获得上次没有保存的销售记录数据
        /// </summary>
        /// <param name="retail"></param>
        internal static void GetLastData(RetailForm retail)
        {
            // With no backup file there is nothing to restore, and the method returns without
            // prompting.
            if (File.Exists("BackUpData/BackUpData"))
            {
                FileInfo file = new FileInfo("BackUpData/BackUpData");
                FileData fileData = null;
                try
                {
                    using (Stream stream = file.OpenRead())
                    {
                        byte[] uncompressstata = AppUtil.Decompress(stream);
                        // If decompression yields null, the restore stops but the file is not
                        // deleted.
                        if (uncompressstata == null) return;
                        MemoryStream ms2 = new MemoryStream(uncompressstata);
                        IFormatter formatter = new BinaryFormatter();
                        fileData = (FileData)formatter.Deserialize(ms2);
                    }
                }
                catch
                {
                    // Any failure while reading, decompressing or deserializing is logged, and the
                    // file is deleted so the same broken backup is not tried again.
                    Log.Error("错误日志：获取临时销售数据错误发生在DataToFile.cs 位置135行");
                    File.Delete("BackUpData/BackUpData");
                    return;
                }
                // A backup recorded under a different EID is discarded without asking the user.
                if (fileData.Eid != UserInfo.EID)
                {
                    File.Delete("BackUpData/BackUpData");
                    return;
                }
                // Declining deletes the backup. Accepting restores the header first, and restores
                // the details only if the VIP card lookup in doMainData succeeded; otherwise the
                // tip label shows the failure and the file is deleted.
                if (ExtMessageBox.Show("是否恢复上次异常退出时的销售数据？", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    doMainData(retail, fileData);
                    if (!RetailVar.GetVipSuccess)
                    {
                        retail.lblTip.Text = "会员卡信息获取失败，恢复失败";
                        File.Delete("BackUpData/BackUpData");
                    }
                    else
                        DoFormData.doDetailData(fileData.bill.details);
                }
                else
                    File.Delete("BackUpData/BackUpData");
            }
        }

        /// <summary>
        /// 恢复单据主信息
        /// </summary>
        /// <param name="mainForm"></param>
        /// <param name="fd"></param>
        internal static void doMainData(RetailForm mainForm, FileData fd)
        {
            BillIndex tempBill = fd.bill;
            // Set to true before the card lookup, so a false value seen afterwards comes from this
            // lookup and not an earlier one. If it is false, nothing else is restored.
            RetailVar.GetVipSuccess = true;
            DoFormData.GetVipCardInfoById(tempBill.VipCardID, 1);
            if (!RetailVar.GetVipSuccess) return;
            RetailVar.SetRetailCurrState(fd.RetailCurrState);
            // In the AccountPay state the buy-back step follows the saved type: accountsreturn
            // resumes at paybackmoney, and any other type resumes at reset.
            if (RetailVar.RetailCurrState == Enums.RetailState.AccountPay)
            {
                if (fd.BuyBackType != Enums.BuyBackSteps.accountsreturn)
                    RetailVar.Steps = Enums.BuyBackSteps.reset;
                else
                    RetailVar.Steps = Enums.BuyBackSteps.paybackmoney;
            }

            RetailVar.posBillNumberID = tempBill.PosBillNumberID;
            RetailVar.backBillNumberID = tempBill.BackBillnumberID;
            RetailVar.BuyBackType = fd.BuyBackType;

            RetailVar.CurrencyName = fd.CurrencyName;
            RetailVar.Rate = fd.Rate;
            RetailVar.BasisType = fd.BasisType;

            RetailVar.PromoRuleId = fd.PromoRuleID;
            RetailVar.PromotionMsg = fd.PromotionMsg;

            RetailVar.BillDescription = fd.BillDescription;

            RetailVar.BillType = fd.BillType;

            // The header totals are written back as text through ToString, which uses the current
            // culture's number format.
            mainForm.BillCode.Text = tempBill.BillCode;
            mainForm.TotalMoney.Text = tempBill.TotalMoney.ToString();
            mainForm.PreferenceMoney.Text = tempBill.PreferenceMoney.ToString();
            mainForm.TotalInMoney.Text = tempBill.TotalInMoney.ToString();
            mainForm.lblTotalQty.Text = tempBill.TotalQty.ToString();
            mainForm.CashMoney.Text = tempBill.CashMoney.ToString();

            mainForm.labelPosOut0.Text = tempBill.PreMoney.ToString();

            //恢复优惠券设置
            CouponUtility.LoadCouponCodeInfo(mainForm, tempBill);

        }
    }
}
