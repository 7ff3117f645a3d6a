/*
 * Lets the operator add or deduct points on one member card. Load fills the labels from the
 * VipCZParam passed in. btnOk_Click, reached by the button or by Enter, first checks the input
 * locally and then posts the adjustment to DoVipAdjustCent. Any failure is shown in lblMessage and
 * the dialog stays open for correction; it closes with OK only after the server reports success.
 */
using System;
using System.Windows.Forms;
using Calmebex.AppUtils.Logging;
using Calmebex.PosBLL;
using Calmebex.PosSkin;
using Calmebex.PosUI.UIHelper;
using LitJson;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 会员积分调整：增加或扣减会员卡积分
    /// </summary>
    public partial class VipAdjustForm : SkinForm
    {
        private readonly VipCZParam param;

        public VipAdjustForm(VipCZParam param)
        {
            InitializeComponent();
            this.param = param;
        }

        private void VipAdjustForm_Load(object sender, EventArgs e)
        {
            lblCardCode.Text = "会员卡号：" + param.vipcardcode;
            lblBname.Text = "持 卡 人：" + param.bname;
            lblCent.Text = "当前积分：" + (string.IsNullOrEmpty(param.endcent) ? "0" : param.endcent);
            txtAdjustCent.Focus();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            int adjust;
            // Non-integers, decimals such as 1.5, and zero are rejected; a positive value adds
            // points and a negative one deducts them.
            if (!int.TryParse(txtAdjustCent.Text.Trim(), out adjust) || adjust == 0)
            {
                lblMessage.Text = "请输入不为0的整数积分！";
                txtAdjustCent.Focus();
                return;
            }
            decimal current;
            // An empty or unparsable endcent leaves current at 0. For example, endcent 120 with
            // input -150 gives -30, so the deduction is refused.
            decimal.TryParse(param.endcent, out current);
            if (current + adjust < 0)
            {
                lblMessage.Text = "扣减后积分不能小于0！";
                return;
            }
            if (txtComment.Text.Trim() == "")
            {
                lblMessage.Text = "请输入调整原因！";
                txtComment.Focus();
                return;
            }
            // All local checks run before the connection check and the server call, so invalid
            // input is never posted.
            if (!RetailUIUtils.CheckConnectInternet()) return;
            JsonData methodParams = new JsonData();
            methodParams["database"] = MasterFormManager.DataBase;
            methodParams["eid"] = UserInfo.EID;
            methodParams["vipcardid"] = param.vipcardid;
            methodParams["adjustcent"] = adjust.ToString();
            methodParams["comment"] = txtComment.Text.Trim();
            // GetError returns null only when the reply's type is ok or success; otherwise its
            // message is shown and the form stays open.
            string error = ServerQuery.GetError(ServerQuery.Post("PosVipPriceService", "DoVipAdjustCent", methodParams));
            if (error != null)
            {
                lblMessage.Text = error;
                return;
            }
            Log.InfoFormat("操作员【{0}】调整会员卡【{1}】积分【{2}】", UserInfo.FullName, param.vipcardcode, adjust);
            MessageBoxForm.ExtMessageBox.Show("积分调整成功！");
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 回车确定
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter submits from any field, including the reason box.
            if (keyData == Keys.Return)
            {
                btnOk_Click(this, EventArgs.Empty);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
