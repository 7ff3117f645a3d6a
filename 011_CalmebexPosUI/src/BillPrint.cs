/*
 * Device test window. On load it fills the list box with every template name from a fixed table,
 * where each name is paired with a function that produces sample data, and it selects the first
 * entry. Test print sends the chosen name and newly generated sample data to ReceiptPrinter. The
 * other buttons open the cash drawer and show a fixed total on the customer display, and each test
 * writes a status line.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calmebex.Peripheral;
using Calmebex.Peripheral.Devices;
using Calmebex.PosSkin;
using Calmebex.PosUI.NewPrint;

namespace Calmebex.PosUI
{
    /// <summary>
    /// POS外设配置：列出各打印模板，用样例数据打印测试；测试钱箱和客显
    /// </summary>
    public partial class BillPrint : SkinForm
    {
        /// <summary>
        /// 打印模板及其样例数据
        /// </summary>
        private static readonly Dictionary<string, Func<string>> templates = new Dictionary<string, Func<string>>
        {
            { "POS小票打印配置文件", AppUtilss.GetBlanceData },
            { "POS出入款打印配置文件", AppUtilss.GetDataJson },
            { "POS交班单打印配置文件", AppUtilss.GetPosClearData },
            { "POS日结打印配置文件", AppUtilss.GetDayj },
            { "会员卡充值配置文件", AppUtilss.GetVipData },
            { "优惠券出库退库打印配置文件", AppUtilss.GetCouponData },
            { "POS库存盘点配置文件", AppUtilss.Getkc },
            { "POS寄存打印配置文件", AppUtilss.GetPosjc }
        };

        public BillPrint()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示外设配置窗口
        /// </summary>
        public void ShowPosCfg()
        {
            this.ShowDialog();
        }

        private void BillPrint_Load(object sender, EventArgs e)
        {
            foreach (string name in templates.Keys)
            {
                lstTemplate.Items.Add(name);
            }
            // The table is never empty, so index 0 exists and test print has a selection from the
            // start.
            lstTemplate.SelectedIndex = 0;
        }

        /// <summary>
        /// 用选中模板的样例数据打印
        /// </summary>
        private void btnTestPrint_Click(object sender, EventArgs e)
        {
            // With nothing selected, test print does nothing and the status label is left as it
            // was.
            if (lstTemplate.SelectedItem == null) return;
            string name = lstTemplate.SelectedItem.ToString();
            ReceiptPrinter.Print(name, templates[name]());
            // The status text is set once Print returns.
            lblMessage.Text = "已发送打印：" + name;
        }

        private void btnOpenBox_Click(object sender, EventArgs e)
        {
            new PerInterface().OpenCashBox();
            lblMessage.Text = "已发送开钱箱指令";
        }

        private void btnScreen_Click(object sender, EventArgs e)
        {
            PerInterface per = new PerInterface();
            // A fixed sample total, matching the status text below.
            per.PosScreenOut(ScreenAType.Total, "8888.88");
            lblMessage.Text = "客显已显示 8888.88";
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // P with no modifiers starts a test print from anywhere in the window, as the button
            // caption shows. Returning true stops the key from also reaching the focused control.
            if (keyData == Keys.P)
            {
                btnTestPrint_Click(this, EventArgs.Empty);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
