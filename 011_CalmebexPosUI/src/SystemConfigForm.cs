/*
 * Hosts the settings pages inside one dialog: the left list picks a ConfigForm value, ShowPage
 * creates that page on first use and docks it into pnlPage, and later visits only re-show it.
 * Opened pages stay in pages until the dialog closes, so edits on hidden pages survive switching.
 * The shared _modified flag, set by the pages, decides whether closing prompts; SaveAll calls
 * SavePageData on each opened page and clears the flag only when all succeed. F8, the save button
 * and HotKeyEnter all run the same save path.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calmebex.MessageBoxForm;
using Calmebex.PosSkin;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 系统设置：左侧选择设置页（常规、时间同步、热键、数据上传、释放绑定），右侧显示该页；
    /// 保存时调用每个已打开页的 SavePageData
    /// </summary>
    public partial class SystemConfigForm : SkinForm
    {
        /// <summary>
        /// 设置页内容是否已修改（由各设置页置位）
        /// </summary>
        internal bool _modified = false;

        /// <summary>
        /// 已打开的设置页
        /// </summary>
        private readonly Dictionary<ConfigForm, Form> pages = new Dictionary<ConfigForm, Form>();

        /// <summary>
        /// The order must match the ConfigForm values, because the list index is cast straight to
        /// ConfigForm; for example, index 2 becomes (ConfigForm)2.
        /// </summary>
        private static readonly string[] pageNames = { "常规设置", "时间同步", "热键设置", "数据上传", "释放绑定" };

        public SystemConfigForm()
        {
            InitializeComponent();
            lstPages.Items.AddRange(pageNames);
        }

        private void SystemConfigForm_Load(object sender, EventArgs e)
        {
            // Setting the index raises SelectedIndexChanged, and that handler is what shows the
            // first page.
            lstPages.SelectedIndex = (int)ConfigForm.Normal;
        }

        private void lstPages_SelectedIndexChanged(object sender, EventArgs e)
        {
            // -1 means no selection; without this guard it would be cast and fall through to
            // CreatePage's default page.
            if (lstPages.SelectedIndex < 0) return;
            ShowPage((ConfigForm)lstPages.SelectedIndex);
        }

        /// <summary>
        /// 显示设置页；页第一次显示时创建（页的 Load 读取 ParentForm，所以要先放进本窗体）
        /// </summary>
        private void ShowPage(ConfigForm id)
        {
            bool modified = _modified;
            foreach (Form page in pages.Values)
            {
                page.Hide();
            }
            Form form;
            if (!pages.TryGetValue(id, out form))
            {
                form = CreatePage(id);
                // A Form must stop being top-level before it can join another control's Controls
                // collection; no border and Fill docking make it look like part of the panel.
                form.TopLevel = false;
                form.FormBorderStyle = FormBorderStyle.None;
                form.Dock = DockStyle.Fill;
                pnlPage.Controls.Add(form);
                pages[id] = form;
            }
            form.Show();
            // 页加载时会把 _modified 清零，这里保留其它页已有的修改
            _modified = _modified || modified;
        }

        private static Form CreatePage(ConfigForm id)
        {
            switch (id)
            {
                case ConfigForm.SynTime:
                    return new SynTimeConfig();
                case ConfigForm.HotKey:
                    return new HotKeySet();
                case ConfigForm.DataUpload:
                    return new DataUploadConfig();
                case ConfigForm.ReleaseMacBind:
                    return new ReleaseMacBind();
                default:
                    // Normal and any value without its own case both produce the general settings
                    // page.
                    return new NormalConfigForm();
            }
        }

        /// <summary>
        /// 保存所有已打开页，全部成功返回 true
        /// </summary>
        private bool SaveAll()
        {
            // Stops at the first page whose save fails; pages saved earlier in this loop stay
            // saved, and _modified stays set.
            foreach (KeyValuePair<ConfigForm, Form> page in pages)
            {
                bool saved = true;
                // ReleaseMacBind has no case here, so its page is never saved and always counts as
                // a success.
                switch (page.Key)
                {
                    case ConfigForm.Normal:
                        saved = ((NormalConfigForm)page.Value).SavePageData();
                        break;
                    case ConfigForm.SynTime:
                        saved = ((SynTimeConfig)page.Value).SavePageData();
                        break;
                    case ConfigForm.HotKey:
                        saved = ((HotKeySet)page.Value).SavePageData();
                        break;
                    case ConfigForm.DataUpload:
                        saved = ((DataUploadConfig)page.Value).SavePageData();
                        break;
                }
                if (!saved)
                {
                    // Changing the selection fires lstPages_SelectedIndexChanged, which brings the
                    // failing page to the front.
                    lstPages.SelectedIndex = (int)page.Key;
                    return false;
                }
            }
            _modified = false;
            return true;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (SaveAll())
            {
                ExtMessageBox.Show("保存成功！");
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 热键页中按回车：保存设置
        /// </summary>
        public void HotKeyEnter()
        {
            btnSave_Click(this, EventArgs.Empty);
        }

        private void SystemConfigForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!_modified) return;
            DialogResult result = ExtMessageBox.Show("设置已修改，是否保存？", "系统提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            // No closes without saving; Cancel, or Yes with a failed SaveAll, keeps the dialog
            // open. Short-circuit evaluation means SaveAll runs only for Yes.
            if (result == DialogResult.Cancel || (result == DialogResult.Yes && !SaveAll()))
            {
                e.Cancel = true;
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Returning true consumes F8, so the focused page control does not also handle it; Esc
            // is left to CancelButton.
            if (keyData == Keys.F8)
            {
                btnSave_Click(this, EventArgs.Empty);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
