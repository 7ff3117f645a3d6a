/*
 * Lists member card types from the server in a grid. When the user confirms a row, it copies that
 * row's type, discount, points and validity rules into the public select fields for the caller.
 * Load fetches the data through ServerQuery. Enter, a double-click and the OK button all go
 * through btnOk_Click, which sets DialogResult to OK. On cancel or a failed load the fields keep
 * their defaults.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosSkin;
using Calmebex.PosUI.UIHelper;
using LitJson;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 会员卡类型选择：向服务器取会员卡类型，返回折扣、积分、赠送积分和有效期规则
    /// </summary>
    public partial class VipCardTypeSelector : SkinForm
    {
        /// <summary>
        /// Raw cell value of the chosen row, kept as an object without conversion; it stays null
        /// until a row is confirmed.
        /// </summary>
        public object selectedvipcardtypeid = null;
        public string selectedvipcardtypename = "";
        /// <summary>
        /// 折扣方式（0、1，对应会员管理的折扣方式下拉框）
        /// </summary>
        public int selecteddiscounttype = 0;
        public string selectedcardtypediscount = "1";
        /// <summary>
        /// 是否积分，"1" 积分
        /// </summary>
        public string selectedifjf = "0";
        public string selectgivecent = "0";
        /// <summary>
        /// 有效期类型："0" 年、"1" 月、"2" 日
        /// </summary>
        public string selectedvalidtype = "0";
        /// <summary>
        /// 有效期（数量或固定日期）
        /// </summary>
        public string selectvalidate = "";

        public VipCardTypeSelector()
        {
            InitializeComponent();
            dataGridViewPos1.AutoGenerateColumns = false;
        }

        private void VipCardTypeSelector_Load(object sender, EventArgs e)
        {
            // With no connection or a failed call the grid stays unbound, so OK finds no current
            // row and does nothing.
            if (!RetailUIUtils.CheckConnectInternet()) return;
            JsonData methodParams = new JsonData();
            methodParams["database"] = MasterFormManager.DataBase;
            var result = ServerQuery.Post("PosVipPriceService", "GetVipCardType", methodParams);
            if (!result.Status)
            {
                ExtMessageBox.Show("连接服务器失败！" + result.ErrMsg);
                return;
            }
            // The table includes discounttype and validtype although the grid has no columns for
            // them, because btnOk_Click reads both from the bound row.
            dataGridViewPos1.DataSource = ServerQuery.ToTable(result.Value, "vipcardtypeid", "typename", "discounttype", "discount", "ifjf", "givecent", "validtype", "validate");
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                btnOk_Click(this, EventArgs.Empty);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void dataGridViewPos1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0) btnOk_Click(sender, e);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (dataGridViewPos1.CurrentRow == null) return;
            DataRowView row = (DataRowView)dataGridViewPos1.CurrentRow.DataBoundItem;
            selectedvipcardtypeid = row["vipcardtypeid"];
            selectedvipcardtypename = row["typename"].ToString();
            int discountType;
            // An unparsable discount type leaves discountType at 0, so "" or "x" gives 0 and "1"
            // gives 1.
            int.TryParse(row["discounttype"].ToString(), out discountType);
            selecteddiscounttype = discountType;
            selectedcardtypediscount = row["discount"].ToString();
            selectedifjf = row["ifjf"].ToString();
            // An empty gift value becomes "0": "" gives "0" and "5" stays "5". A database null
            // also prints as "" and so also becomes "0".
            selectgivecent = row["givecent"].ToString() == "" ? "0" : row["givecent"].ToString();
            selectedvalidtype = row["validtype"].ToString();
            selectvalidate = row["validate"].ToString();
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
