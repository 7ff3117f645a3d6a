/*
 * Shows the saved hot-key bindings on the ButtonHot controls of two layout panels, marks the
 * hosting SystemConfigForm as modified when any binding text changes, and writes all bindings back
 * to a binary file on save. Load fills the buttons first and only then attaches the TextChanged
 * handlers, so the initial fill does not count as an edit. parentForm is set in Load, so
 * ct_TextChanged and ProcessCmdKey depend on Load having run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalneVio.Controls;
using Calmebex.PosModel;
using Calmebex.AppUtils;

namespace Calmebex.PosUI {
    /// <summary>
    /// 热键设置
    /// </summary>
    public partial class HotKeySet : Form {

        private SystemConfigForm parentForm;

        public HotKeySet() {
            InitializeComponent();
            // Lets the form receive key events before the focused control does.
            this.KeyPreview = true;

            this.AutoSize = true;
            // Replaces the designer's percentage column widths with AutoSize for every main-panel
            // column.
            foreach (System.Windows.Forms.ColumnStyle cs in this.tlpanemain.ColumnStyles) {
                cs.SizeType = System.Windows.Forms.SizeType.AutoSize;
            }
            tlpanemain.VerticalScroll.Visible = false;
        }

        /// <summary>
        /// 初始化热键控件
        /// </summary>
        private void InitButtonHotText() {
            Dictionary<string, HotKeyModel> hotkeys = RetailHotKey.ArryKey;
            // With no loaded bindings, every button keeps its designer text and a null Tag.
            if (hotkeys == null) return;
            foreach (Control cd in this.tlpanemain.Controls) {
                // A button is filled only if its control Name is a key in the dictionary, so names
                // must match the saved keys exactly.
                if (cd is ButtonHot && hotkeys.ContainsKey(cd.Name))
                {
                    cd.Text = hotkeys[cd.Name].KeysDown.DisplayKey; //显示设置的按钮名称
                    // The Tag holds the Keys value, which SavePageData turns back into a key
                    // through its string form, for example Keys.F5 to "F5" to Keys.F5.
                    cd.Tag = hotkeys[cd.Name].KeysDown.KeyCode;//传到按钮控件中 ，值为*_KeyCode
                }
            }
            foreach (Control cd in this.tableLayoutPanelPos2.Controls)
            {
                if (cd is ButtonHot && hotkeys.ContainsKey(cd.Name))
                {
                    cd.Text = hotkeys[cd.Name].KeysDown.DisplayKey; //显示设置的按钮名称
                    cd.Tag = hotkeys[cd.Name].KeysDown.KeyCode;//传到按钮控件中 ，值为*_KeyCode
                }
            }
        }

        /// <summary>
        /// 窗体初由化加处理事件
        /// </summary>
        private void HotKeySet_Load(object sender, EventArgs e) {
            InitButtonHotText();
            // The hosting form must be a SystemConfigForm, because its _modified flag and
            // HotKeyEnter are used here.
            parentForm = (SystemConfigForm)this.ParentForm;
            parentForm._modified = false;
            //初始化窗体控件事件处理
            foreach (Control it in this.tlpanemain.Controls) {
                if (it is ButtonHot) {
                    // Attached only after InitButtonHotText, so filling the buttons on load leaves
                    // _modified false.
                    it.TextChanged += new EventHandler(ct_TextChanged);
                    (it as ButtonHot).MsgLabel = this.lblMsg;
                }
            }
            foreach (Control it in this.tableLayoutPanelPos2.Controls)
            {
                if (it is ButtonHot)
                {
                    it.TextChanged += new EventHandler(ct_TextChanged);
                    (it as ButtonHot).MsgLabel = this.lblMsg;
                }
            }
        }

        /// <summary>
        /// 按键改变事件
        /// </summary>
        private void ct_TextChanged(object sender, EventArgs e) {
            (parentForm)._modified = true;
        }

        #region 重写系统按键处理

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            // Enter is passed to the parent's HotKeyEnter, and the key still goes on to normal
            // base processing.
            if (keyData == Keys.Return)
                (parentForm).HotKeyEnter();
            return base.ProcessCmdKey(ref msg, keyData);
        }
       
        #endregion

        #region 保存数据和结构

        /// <summary>
        /// 保存窗体数据
        /// </summary>
        public bool SavePageData() {
            try {
                Dictionary<string, HotKeyModel> dic = new Dictionary<string, HotKeyModel>();
                int icount = this.tlpanemain.Controls.Count;

                for (int i = 0; i < icount; i++) {
                    Control c = this.tlpanemain.Controls[i];
                    // A button with a null Tag has no binding and is left out of the saved
                    // dictionary. The Modifier is always saved as 0.
                    if (c is ButtonHot && c.Tag != null) {
                        HotKeyModel hkm = new HotKeyModel();
                        hkm.FullName = (c as ButtonHot).lblfullname;
                        KeysConverter kvt = new KeysConverter();
                        hkm.KeysDown = new KeyDownField() {
                            KeyCode = (Keys)(kvt).ConvertFromString(c.Tag.ToString()),
                            Modifier = 0,
                            DisplayKey = c.Text
                        };// 序列化KeyCode
                        // A duplicate control Name makes Add throw, and the catch then returns
                        // false before anything is written.
                        dic.Add(c.Name, hkm);
                    }
                }
                int icount1 = this.tableLayoutPanelPos2.Controls.Count;

                for (int i = 0; i < icount1; i++)
                {
                    Control c = this.tableLayoutPanelPos2.Controls[i];
                    if (c is ButtonHot && c.Tag != null)
                    {
                        if (!(this.tableLayoutPanelPos2.Controls[i] is ButtonHot))
                        {
                            continue;
                        }
                        ButtonHot buttonhot = this.tableLayoutPanelPos2.Controls[i] as ButtonHot;
                        HotKeyModel hkm = new HotKeyModel();
                        hkm.FullName = buttonhot.lblfullname;
                        KeysConverter kvt = new KeysConverter();
                        hkm.KeysDown = new KeyDownField()
                        {
                            KeyCode = (Keys)(kvt).ConvertFromString(c.Tag.ToString()),
                            Modifier = 0,
                            DisplayKey = c.Text
                        };// 序列化KeyCode
                        dic.Add(c.Name, hkm);
                    }
                }
                // The dictionary from both panels is serialized to RetailHotKey.FileName, and then
                // the cached ArryKey is cleared.
                StringHelper.ToBinary<Dictionary<string, HotKeyModel>>(dic, RetailHotKey.FileName);
                RetailHotKey.ArryKey = null;
                return true;
            } catch (Exception) {
                // Any failure in key conversion, building the dictionary or writing the file is
                // reported only as false.
                return false;
            }

        }
        #endregion

        private void HotKeySet_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// The designer attaches this empty handler to both labelPos52 and labelPos56.
        /// </summary>
        private void labelPos52_Click(object sender, EventArgs e)
        {

        }
    }
}
