/*
 * Shows a modal list of receiving accounts fetched from the server and hands the chosen one back
 * through public fields. The constructor stores the four filter ids. Load posts them with the
 * database name to GetVipAccount and binds the returned rows. Enter, a row double-click and the OK
 * button all lead to btnOk_Click, which fills selectednid and selectedafullname and sets
 * DialogResult to OK to close the dialog.
 */
using System;
using System.Windows.Forms;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosSkin;
using Calmebex.PosUI.UIHelper;
using LitJson;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 收款账户选择：按经手人、分支机构、往来单位和币种向服务器取可用的收款账户
    /// </summary>
    public partial class VipAccountSelectFrm : SkinForm
    {
        /// <summary>
        /// 选中账户的ID
        /// </summary>
        public string selectednid = "";
        /// <summary>
        /// 选中账户的名称
        /// </summary>
        public string selectedafullname = "";

        private readonly string etypeid;
        private readonly string stypeid;
        private readonly string btypeid;
        private readonly string cid;

        public VipAccountSelectFrm(string etypeid, string stypeid, string btypeid, string cid)
        {
            InitializeComponent();
            this.etypeid = etypeid;
            this.stypeid = stypeid;
            this.btypeid = btypeid;
            this.cid = cid;
            // Only the designer's four columns appear; each is bound by DataPropertyName to a
            // column that ToTable creates.
            dataGridViewPos1.AutoGenerateColumns = false;
        }

        private void VipAccountSelectFrm_Load(object sender, EventArgs e)
        {
            // With no connection, the grid stays empty and the form stays open.
            if (!RetailUIUtils.CheckConnectInternet()) return;
            JsonData methodParams = new JsonData();
            methodParams["database"] = MasterFormManager.DataBase;
            methodParams["etypeid"] = etypeid;
            methodParams["stypeid"] = stypeid;
            methodParams["btypeid"] = btypeid;
            methodParams["cid"] = cid;
            var result = ServerQuery.Post("PosVipPriceService", "GetVipAccount", methodParams);
            // Only the transport status is checked here; the reply body is bound directly, and an
            // empty or "null" body gives an empty grid.
            if (!result.Status)
            {
                ExtMessageBox.Show("连接服务器失败！" + result.ErrMsg);
                return;
            }
            dataGridViewPos1.DataSource = ServerQuery.ToTable(result.Value, "nid", "ntypeid", "usercode", "afullname");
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
            // RowIndex is -1 for a header double-click, which is ignored.
            if (e.RowIndex >= 0) btnOk_Click(sender, e);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // With no rows there is no current row, so OK does nothing and the dialog stays open.
            if (dataGridViewPos1.CurrentRow == null) return;
            selectednid = dataGridViewPos1.CurrentRow.Cells["nid"].Value.ToString();
            selectedafullname = dataGridViewPos1.CurrentRow.Cells["afullname"].Value.ToString();
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
