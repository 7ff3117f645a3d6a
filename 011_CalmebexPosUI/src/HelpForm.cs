using System;
using System.Collections.Generic;
using Calmebex.PosModel;
using Calmebex.PosSkin;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 功能键帮助：列出当前设置的各功能及其按键
    /// </summary>
    public partial class HelpForm : SkinForm
    {
        public HelpForm()
        {
            InitializeComponent();
        }

        private void HelpForm_Load(object sender, EventArgs e)
        {
            Dictionary<string, HotKeyModel> hotkeys = RetailHotKey.ArryKey;
            if (hotkeys == null) return;
            foreach (HotKeyModel model in hotkeys.Values)
            {
                dgvKeys.Rows.Add(model.FullName, model.KeysDown.DisplayKey);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
