/*
 * Lets the user pick a scale interface, edit its IP list and weighed products in two grids, then
 * write the scale files and save the whole set. A change of interface loads the ip and ptype
 * tables from the manager into ipTable and ptypeTable, which the add and delete buttons then edit.
 * btnSend reads the grid rows back to build the files and an ElectronicScaleIndexModel. The
 * manager does all file writing and saving, and its ErrorMessage lists the products that were left
 * out.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Calmebex.MessageBoxForm;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosSkin;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 电子秤传输：按秤接口维护秤的IP和称重商品，生成条码秤的IP文件和PLU文件（DHScale\MyPlu.txt）并保存
    /// </summary>
    public partial class ElectronicScaleSend : SkinForm
    {
        private ElectronicScaleSendManager manager = new ElectronicScaleSendManager();

        /// <summary>
        /// IP rows for the selected interface, replaced on each interface change. It is null until
        /// one loads, which the add handlers check.
        /// </summary>
        private DataTable ipTable;

        private DataTable ptypeTable;

        public ElectronicScaleSend()
        {
            InitializeComponent();
        }

        private void ElectronicScaleSend_Load(object sender, EventArgs e)
        {
            DataTable interfaces = manager.GetInterfaceType();
            if (interfaces == null || interfaces.Rows.Count == 0)
            {
                lblMsg.Text = "没有电子秤接口，请先在ERP中设置电子秤接口！";
                return;
            }
            // DisplayMember and ValueMember are set before DataSource. Any selection change raised
            // by binding then yields the first-column id rather than a DataRowView.
            cmbInterface.DisplayMember = NameColumn(interfaces);
            cmbInterface.ValueMember = interfaces.Columns[0].ColumnName;
            cmbInterface.DataSource = interfaces;
        }

        /// <summary>
        /// 接口表中显示名称的列
        /// </summary>
        private static string NameColumn(DataTable table)
        {
            // Picks the first column whose name contains "name" in any case, so columns id and
            // TypeName give TypeName. Otherwise it takes the second column, or the only one.
            foreach (DataColumn column in table.Columns)
            {
                if (column.ColumnName.ToLower().Contains("name"))
                    return column.ColumnName;
            }
            return table.Columns[table.Columns.Count > 1 ? 1 : 0].ColumnName;
        }

        private int InterfaceId
        {
            get
            {
                int id;
                // -1 means nothing is selected or the value is not an integer; the selection
                // handler then does nothing.
                return cmbInterface.SelectedValue != null && int.TryParse(cmbInterface.SelectedValue.ToString(), out id) ? id : -1;
            }
        }

        private void cmbInterface_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (InterfaceId < 0)
                return;
            // The manager's result must hold "ip" and "ptype" keys. The IpAddress column is added
            // when absent because the add and send handlers read it by name.
            Dictionary<string, DataTable> data = manager.LoadScaleInterfaceData(InterfaceId);
            ipTable = data["ip"];
            if (!ipTable.Columns.Contains("IpAddress"))
                ipTable.Columns.Add("IpAddress");
            ptypeTable = data["ptype"];
            dgvIp.DataSource = ipTable;
            dgvPtype.DataSource = ptypeTable;
        }

        private void btnAddIp_Click(object sender, EventArgs e)
        {
            string ip = txtIp.Text.Trim();
            System.Net.IPAddress address;
            // The text must parse as an IP address. An address already in the table is ignored
            // without a message.
            if (ipTable == null || !System.Net.IPAddress.TryParse(ip, out address))
            {
                ExtMessageBox.Show("请输入正确的IP地址！", Text);
                return;
            }
            if (ipTable.Select(string.Format("IpAddress='{0}'", ip)).Length > 0)
                return;
            DataRow row = ipTable.NewRow();
            row["IpAddress"] = ip;
            ipTable.Rows.Add(row);
            txtIp.ResetText();
        }

        /// <summary>
        /// 按条件查询称重商品并加入（已有的不重复加入）
        /// </summary>
        private void btnAddPtype_Click(object sender, EventArgs e)
        {
            if (ptypeTable == null)
                return;
            DataTable found = manager.GetPtypeInfo(txtPtype.Text.Trim());
            if (found == null || found.Rows.Count == 0)
            {
                ExtMessageBox.Show("没有找到称重商品！", Text);
                return;
            }
            // Columns the query returns but the table lacks are added first, so every found value
            // has a place. Rows whose pid is already listed are skipped, so repeated searches do
            // not add the same product twice.
            foreach (DataColumn column in found.Columns)
            {
                if (!ptypeTable.Columns.Contains(column.ColumnName))
                    ptypeTable.Columns.Add(column.ColumnName, column.DataType);
            }
            foreach (DataRow source in found.Rows)
            {
                if (ptypeTable.Select(string.Format("pid={0}", source["pid"])).Length > 0)
                    continue;
                DataRow row = ptypeTable.NewRow();
                foreach (DataColumn column in found.Columns)
                    row[column.ColumnName] = source[column];
                ptypeTable.Rows.Add(row);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Deletes from the IP grid only when it has focus; otherwise it deletes from the
            // product grid.
            DataGridView grid = dgvIp.Focused ? (DataGridView)dgvIp : dgvPtype;
            if (grid.CurrentRow != null)
                grid.Rows.Remove(grid.CurrentRow);
        }

        /// <summary>
        /// 生成秤文件并保存传输记录
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            int id = InterfaceId;
            // A negative result from the IP file step means there are no IP rows. The DHScale
            // folder is created before the PLU file is written into it.
            if (manager.InitScaleConfigFile(dgvIp.Rows) < 0)
            {
                ExtMessageBox.Show("请添加电子秤IP地址！", Text);
                return;
            }
            Directory.CreateDirectory(Path.Combine(Application.StartupPath, "DHScale"));
            int result = manager.CreatePluSouceFile(dgvPtype.Rows, id);
            // Negative codes from the PLU step stop before anything is saved; any other value goes
            // on.
            switch (result)
            {
                case -1:
                    ExtMessageBox.Show("请添加称重商品！", Text);
                    return;
                case -2:
                    ExtMessageBox.Show("称重商品不能超过4000个！", Text);
                    return;
                case -3:
                    ExtMessageBox.Show("请选择电子秤接口！", Text);
                    return;
            }
            ElectronicScaleIndexModel model = new ElectronicScaleIndexModel();
            model.InterfaceId = id;
            model.Comment = string.Empty;
            model.IsSend = 1;
            model.CreateDate = DateTime.Now;
            model.LastSendDate = DateTime.Now;
            model.LastUpdate = DateTime.Now;
            model.ptypeList = new List<ElectronicScalePtypeModel>();
            // Each grid row supplies pid, price and scaleweighttype. A missing price becomes 0 and
            // a missing weigh type becomes empty.
            foreach (DataGridViewRow row in dgvPtype.Rows)
            {
                model.ptypeList.Add(new ElectronicScalePtypeModel()
                {
                    InterfaceId = id,
                    PID = Convert.ToInt32(row.Cells["pid"].Value),
                    Price = Convert.ToDecimal(row.Cells["price"].Value ?? 0),
                    PriceType = (row.Cells["scaleweighttype"].Value ?? "").ToString(),
                    Comment = string.Empty
                });
            }
            model.ipAddressList = new List<ElectronicScaleIpAddressModel>();
            foreach (DataGridViewRow row in dgvIp.Rows)
            {
                model.ipAddressList.Add(new ElectronicScaleIpAddressModel()
                {
                    InterfaceId = id,
                    IpAddress = (row.Cells["IpAddress"].Value ?? "").ToString(),
                    Comment = string.Empty
                });
            }
            if (!manager.SaveElectronicScaleInfo(model))
            {
                ExtMessageBox.Show("保存电子秤资料失败！", Text);
                return;
            }
            StringBuilder message = new StringBuilder("电子秤文件已生成：DHScale\\MyPlu.txt");
            // Any ErrorMessage entries are added under a heading that lists the products not
            // transmitted.
            if (manager.ErrorMessage != null && manager.ErrorMessage.Count > 0)
            {
                message.AppendLine();
                message.Append("以下商品未传输：");
                foreach (KeyValuePair<string, string> error in manager.ErrorMessage)
                    message.AppendFormat("\r\n{0}：{1}", error.Key, error.Value);
            }
            ExtMessageBox.Show(message.ToString(), Text);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Esc closes the form, the same as the close button.
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
