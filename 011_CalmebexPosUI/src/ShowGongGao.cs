/*
 * Lists received announcements in a grid and, for the current row, shows title, sender, send time
 * and body in the text box, marking the announcement read the first time it is shown. Load binds
 * the grid and renders the first row, and each current-cell change renders again through
 * ShowContent.
 */
using System;
using System.Data;
using Calmebex.PosSkin;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 公告查看：列出收到的公告，选中时显示内容并标记为已读
    /// </summary>
    public partial class ShowGongGao : SkinForm
    {
        public ShowGongGao()
        {
            InitializeComponent();
            // Only the columns defined on the grid are shown, not one per column of the bound
            // table.
            dgvGongGao.AutoGenerateColumns = false;
        }

        private void ShowGongGao_Load(object sender, EventArgs e)
        {
            dgvGongGao.DataSource = SysGongGao.GetAll();
            ShowContent();
        }

        private void dgvGongGao_CurrentCellChanged(object sender, EventArgs e)
        {
            ShowContent();
        }

        private void ShowContent()
        {
            if (dgvGongGao.CurrentRow == null)
            {
                txtContent.Text = "";
                return;
            }
            DataRowView row = (DataRowView)dgvGongGao.CurrentRow.DataBoundItem;
            txtContent.Text = string.Format("{0}\r\n{1}  {2}\r\n\r\n{3}", row["Title"], row["FullName"], row["SendTime"], row["Content"]);
            if (Convert.ToInt32(row["IsRead"]) == 0)
            {
                SysGongGao.SetRead(Convert.ToInt64(row["ID"]));
                // Writing the flag back to the bound row means reselecting this row later in the
                // same session does not call SetRead again.
                row["IsRead"] = 1;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
