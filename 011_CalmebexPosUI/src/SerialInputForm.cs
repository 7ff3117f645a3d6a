/*
 * Dialog that collects serial numbers for the grid row that was current in the retail form when it
 * opened. The constructor loads any serials already stored in that row's serial cell. Each scanned
 * entry is checked against the list and the other rows, then validated by a service call. Confirm
 * writes the joined list, the signed quantity and both totals back to that same row. Enter adds
 * the typed serial, or confirms when the box is empty; Delete removes the selected entry; Escape
 * cancels without touching the row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosModel.Selector;
using Calmebex.PosSkin;
using LitJson;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 序列号录入：为开单界面当前行的序列号商品录入序列号（联机校验序列号属于该商品），
    /// 确定后当前行数量等于序列号个数（退货为负数）
    /// </summary>
    public partial class SerialInputForm : SkinForm
    {
        /// <summary>
        /// Separator between serials inside one grid cell; splitting and joining must both use it.
        /// </summary>
        private const char SerialSeparator = 'я';

        private string pid;

        private RetailForm retail;

        /// <summary>
        /// Captured once in the constructor, so Confirm edits this row even if the grid's current
        /// row has moved since.
        /// </summary>
        private DataGridViewRow currentRow;

        public SerialInputForm(string pid, string fullname, RetailForm retail)
        {
            InitializeComponent();
            this.pid = pid;
            this.retail = retail;
            currentRow = retail.dgvMain.CurrentRow;
            lblPtype.Text = string.Format("商品：{0}", fullname);
            // A missing row or null cell gives an empty string, and empty pieces are dropped, so
            // the list then starts empty.
            string serials = currentRow == null ? "" : (currentRow.Cells["serial"].Value ?? "").ToString();
            foreach (string serial in serials.Split(new char[] { SerialSeparator }, StringSplitOptions.RemoveEmptyEntries))
                lstSerial.Items.Add(serial);
            ShowCount();
        }

        private void ShowCount()
        {
            lblCount.Text = string.Format("已录入{0}个", lstSerial.Items.Count);
        }

        /// <summary>
        /// 序列号是否已在本单其他行或本次列表中
        /// </summary>
        private bool IsExists(string serial)
        {
            foreach (object item in lstSerial.Items)
            {
                if (string.Equals(item.ToString(), serial, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            foreach (DataGridViewRow row in retail.dgvMain.Rows)
            {
                // The current row is skipped because its serials are already in the list, where
                // some may have been removed in this dialog.
                if (row == currentRow)
                    continue;
                // Empty pieces are not removed here, but an empty serial never reaches this check
                // because AddSerial returns first.
                foreach (string s in (row.Cells["serial"].Value ?? "").ToString().Split(SerialSeparator))
                {
                    if (string.Equals(s, serial, StringComparison.OrdinalIgnoreCase))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 联机校验序列号，返回错误信息，通过返回空串
        /// </summary>
        private string CheckSerial(string serial)
        {
            JsonData jd = new JsonData();
            jd["database"] = MasterFormManager.DataBase;
            jd["serial"] = serial;
            jd["kid"] = PosConfigInfo.KID;
            jd["isbackbill"] = retail.IsSerialBuyBack() ? 1 : 0;
            jd["posid"] = PosConfigInfo.ID;
            HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(new ServiceRequestParams
            {
                Address = string.Format("{0}CarpaServer/CarpaServer.Pos.GoodsnumberDataService.ajax/GetSerialPtypeInfo", MasterFormManager.ServiceUrl),
                MethodParams = jd,
                Timeout = 30000
            });
            if (!result.Status)
                return "联网失败！";
            // An empty body, or the text "null" in any letter case, means the service found no
            // such serial.
            if (string.IsNullOrEmpty(result.Value) || result.Value.ToLower() == "null")
                return string.Format("序列号【{0}】不存在！", serial);
            SerialInfo info = JsonUtils<SerialInfo>.FromJson(result.Value);
            if (info == null)
                return string.Format("序列号【{0}】不存在！", serial);
            if (info.type == "error")
                return info.message;
            // The service's product id is compared as text with the pid given to the constructor,
            // so a serial belonging to another product is rejected.
            if (info.pid.ToString() != pid)
                return string.Format("序列号【{0}】不属于当前商品！", serial);
            return string.Empty;
        }

        private void AddSerial()
        {
            string serial = txtSerial.Text.Trim();
            // The box is cleared before any check, so a rejected serial must be scanned again.
            txtSerial.ResetText();
            if (string.IsNullOrEmpty(serial))
                return;
            // The local duplicate check runs first, so a repeated scan does not cost a service
            // call.
            if (IsExists(serial))
            {
                ExtMessageBox.Show(string.Format("该序列号【{0}】已经录入", serial), "序列号录入提示");
                return;
            }
            string error = CheckSerial(serial);
            if (!string.IsNullOrEmpty(error))
            {
                ExtMessageBox.Show(error, "序列号录入提示");
                return;
            }
            lstSerial.Items.Add(serial);
            ShowCount();
        }

        private void RemoveSerial()
        {
            if (lstSerial.SelectedIndex < 0)
                return;
            lstSerial.Items.RemoveAt(lstSerial.SelectedIndex);
            ShowCount();
        }

        private void Confirm()
        {
            // No row was current when the dialog opened, so there is nothing to write, and the
            // dialog closes as cancelled.
            if (currentRow == null)
            {
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }
            List<string> serials = new List<string>();
            foreach (object item in lstSerial.Items)
                serials.Add(item.ToString());
            decimal oldQty = Convert.ToDecimal(currentRow.Cells["qty"].Value ?? 0);
            // The sign is negative when the row already held a negative quantity or the form is in
            // serial return mode. Example: 3 serials with old qty 1 give 3; with old qty -2, or in
            // return mode, they give -3. An empty list gives 0, which is refused below.
            decimal qty = serials.Count * (oldQty < 0 || retail.IsSerialBuyBack() ? -1 : 1);
            if (qty == 0)
            {
                ExtMessageBox.Show("请至少录入一个序列号！", "序列号录入提示");
                return;
            }
            currentRow.Cells["serial"].Value = string.Join(SerialSeparator.ToString(), serials.ToArray());
            currentRow.Cells["qty"].Value = DigitUtils.ToQty(qty);
            // Both totals use the new signed quantity: with retailprice 12 and qty -3, the value
            // passed to DigitUtils.ToTotal is -36.
            currentRow.Cells["retailtotal"].Value = DigitUtils.ToTotal(Convert.ToDecimal(currentRow.Cells["retailprice"].Value ?? 0) * qty);
            currentRow.Cells["total"].Value = DigitUtils.ToTotal(Convert.ToDecimal(currentRow.Cells["price"].Value ?? 0) * qty);
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Enter:
                    if (string.IsNullOrEmpty(txtSerial.Text.Trim()))
                        Confirm();
                    else
                        AddSerial();
                    return true;
                case Keys.Delete:
                    // Delete is handled here only when the list has focus; otherwise it falls
                    // through to the base handler, so the text box can still delete characters.
                    if (lstSerial.Focused)
                    {
                        RemoveSerial();
                        return true;
                    }
                    break;
                case Keys.Escape:
                    // Escape closes as cancelled and writes nothing to the row.
                    DialogResult = DialogResult.Cancel;
                    Close();
                    return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            RemoveSerial();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Confirm();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
