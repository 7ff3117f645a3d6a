/*
 * Lets the user trim a line's serial numbers. The constructor splits the separated string into a
 * checked list, and confirming joins the items still checked back together with the same separator
 * and counts them. Enter and Esc are caught at form level, so they confirm or cancel from any
 * control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calmebex.MessageBoxForm;
using Calmebex.PosSkin;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 序列号删除：列出当前行的序列号，取消勾选的序列号被删除
    /// </summary>
    public partial class ModifySerialForm : SkinForm
    {
        private const char SerialSeparator = 'я';

        /// <summary>
        /// 保留的序列号，以'я'分隔
        /// </summary>
        public string ResultPtypeSerial { get; private set; }

        /// <summary>
        /// 保留的序列号个数
        /// </summary>
        public decimal ResultPtypeSerialCount { get; private set; }

        public ModifySerialForm(string serials)
        {
            InitializeComponent();
            // Null is treated as empty and empty pieces are dropped, so "AяяB" lists A and B, both
            // checked.
            foreach (string serial in (serials ?? "").Split(new char[] { SerialSeparator }, StringSplitOptions.RemoveEmptyEntries))
                clbSerial.Items.Add(serial, true);
        }

        private void Confirm()
        {
            List<string> serials = new List<string>();
            foreach (object item in clbSerial.CheckedItems)
                serials.Add(item.ToString());
            // At least one serial must stay checked; with none checked the dialog stays open and
            // neither result property is set.
            if (serials.Count == 0)
            {
                ExtMessageBox.Show("至少保留一个序列号，如需删除整行请使用删除功能！", "序列号删除");
                return;
            }
            // Checked items keep their list order: A, B, C with B unchecked gives "AяC" and a
            // count of 2.
            ResultPtypeSerial = string.Join(SerialSeparator.ToString(), serials.ToArray());
            ResultPtypeSerialCount = serials.Count;
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Returning true marks the key as handled, so the focused control never sees it.
            if (keyData == Keys.Enter)
            {
                Confirm();
                return true;
            }
            if (keyData == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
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
