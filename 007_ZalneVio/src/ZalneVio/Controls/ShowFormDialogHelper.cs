/*
 * Shows a form modally above a CoverForm backdrop and hands back what it produced. ShowForm shows
 * the cover first, owned by the main form if one was given, then runs ShowDialog with the cover as
 * owner. When the form closes, its result is copied and public fields are gathered on OK. FormOk
 * is then raised and the main form reactivated. The cover stays open until Dispose.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace ZalneVio.Controls
{
    public class ShowFormDialogHelper
    {
        public delegate void FormOkHandler();

        Form ShowFrm;
        Form MainFrm;
        CoverForm frm;

        public event FormOkHandler FormOk;
        public DialogResult DialogResult = DialogResult.OK;
        public Dictionary<string, object> ResultData = new Dictionary<string, object>();

        public ShowFormDialogHelper(Form _showFrm)
        {
            // A null form is replaced by an empty Form so that ShowForm always has something to
            // show.
            if (_showFrm == null) _showFrm = new Form();

            frm = new CoverForm();
            ShowFrm = _showFrm;
            ShowFrm.FormClosed += new FormClosedEventHandler(ShowFrm_FormClosed);
            // The empty handler means FormOk always has at least one subscriber.
            FormOk += new FormOkHandler(ShowFormDialogHelper_FormOk);
        }

        void ShowFormDialogHelper_FormOk()
        {

        }

        public ShowFormDialogHelper(Form _mainFrm, Form _showFrm) : this(_showFrm)
        {
            MainFrm = _mainFrm;
        }

        /// <summary>
        /// 当单据窗口被关闭时
        /// </summary>
        /// <param name="sender">关闭的对象</param>
        /// <param name="e">事件产生的变量</param>
        void ShowFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
            DialogResult = ShowFrm.DialogResult;
            if (DialogResult == DialogResult.OK)
            {
                // DeclaredOnly limits the copy to public instance fields declared on the dialog's
                // own type, leaving out inherited Form fields and all properties; for example, a
                // public field Code lands in ResultData["Code"].
                FieldInfo[] fis = ShowFrm.GetType().GetFields(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance);
                foreach (FieldInfo fi in fis)
                {
                    ResultData[fi.Name] = fi.GetValue(ShowFrm);
                }
            }

            if (FormOk != null) FormOk();

            if (MainFrm != null)
            {
                MainFrm.Activate();
            }
        }

        /// <summary>
        /// 显示窗体
        /// </summary>
        public void ShowForm()
        {
            if (MainFrm != null)
            {
               frm.Show(MainFrm);
            }
            else
                frm.Show();

            // ShowDialog blocks until the form closes, and the FormClosed handler has run by the
            // time it returns.
            ShowFrm.ShowDialog(frm);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            frm.Dispose();
        }
    }
}
