/*
 * Fills a read-only grid with each configured hotkey's function name and key combination when the
 * form loads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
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
            // If no hotkeys are set, the grid stays empty.
            if (hotkeys == null) return;
            foreach (HotKeyModel model in hotkeys.Values)
            {
                // KeyCode and Modifier are OR-ed into a single Keys value before formatting. For
                // example, F5 with Keys.Control renders as "Ctrl+F5".
                dgvKeys.Rows.Add(model.FullName, new KeysConverter().ConvertToString(model.KeysDown.KeyCode | (Keys)model.KeysDown.Modifier));
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
