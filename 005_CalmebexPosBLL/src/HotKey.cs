/*
 * Routes keyboard shortcuts on a WinForms form to registered delegates. InitializeInvoke turns on
 * KeyPreview and hooks the form's KeyDown and KeyPress events, so FormObj must be set first. Keys
 * can be registered before or after that call. Plain keys map to HotKeyMethod entries, and keys
 * pressed with modifiers map to HotKeyParmMethod entries, which receive the combined key text.
 * When KeyDown runs a handler or blocks Tab, it sets NoKeyPress, and the next KeyPress then marks
 * the typed character handled.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Calmebex.PosModel;
using Calmebex.AppUtils.Logging;
using Calmebex.Enums;

namespace Calmebex.PosBLL
{
    /// <summary>
    /// 快捷键的类
    /// </summary>
    public partial class HotKey
    {
        private Form formObj;

        public HotKey() { }

        public HotKey(Form form) 
        {
            this.formObj = form;
        }

        /// <summary>
        /// 当前所在的窗体
        /// </summary>
        public Form FormObj
        {
            get 
            {
                return formObj;
            }
            set 
            {
                formObj = value;
            }
        }

        /// <summary>
        /// Created on the first plain-key registration, so MethodList is null until then.
        /// </summary>
        private Dictionary<KeyDownField, HotKeyMethod> methodList;

        /// <summary>
        /// 快捷键事件类型
        /// </summary>
        public Dictionary<KeyDownField, HotKeyMethod> MethodList
        {
            get
            {
                return methodList;
            }
        }

        /// <summary>
        /// Created on the first combined-key registration, so ParamMethodList is null until then.
        /// </summary>
        private Dictionary<KeyDownField, HotKeyParmMethod> paramMethodList;

        public Dictionary<KeyDownField, HotKeyParmMethod> ParamMethodList
        {
            get
            {
                return paramMethodList;
            }
        }

        // <summary>
        /// 排除寄存的热键
        /// </summary>
        private List<KeyDownField> excludeKeyList = new List<KeyDownField>();

        /// <summary>
        /// 排除寄存的热键
        /// </summary>
        public List<KeyDownField> ExcludeKeyList
        {
            // Checked only at registration time, so keys must be excluded before they are
            // registered.
            get 
            {
                return excludeKeyList;
            }
            set 
            {
                excludeKeyList = value;
            }
        }

        //记录键盘键值
        private KeyDownField keyDownField;

        //快捷键方式的键盘是否不能使用
        private bool NoKeyPress = false;

        /// <summary>
        /// 事件参数
        /// </summary>
        public KeyEventArgs EventArgs { get; private set; }

        //是否刷新form
        private bool isNeedRefresh = false;

        /// <summary>
        /// 是否刷新form
        /// </summary>
        public bool IsNeedRefresh
        {
            get
            {
                return this.isNeedRefresh;
            }

            set
            {
                this.isNeedRefresh = value;
            }
        }

        private HotKeyMethod refreshForm;

        /// <summary>
        /// Called at the start of the next KeyDown whenever IsNeedRefresh is true, so it must be
        /// set before that flag is raised.
        /// </summary>
        public HotKeyMethod RefreshForm
        {
            get
            {
                return this.refreshForm;
            }

            set
            {
                this.refreshForm = value;
            }
        }

        /// <summary>
        /// 启用快捷键状态
        /// </summary>
        private bool enabled;

        /// <summary>
        /// 启用/禁用快捷键方式
        /// </summary>
        public bool IsEnabled
        {
            // When true, KeyDown and KeyPress return before any shortcut is dispatched; Alt+F4
            // handling still runs.
            get
            {
                return enabled;
            }

            set
            {
                enabled = value;
            }
        }

        #region
        /// <summary>
        /// 初始化快捷方式
        /// </summary>
        public virtual void InitializeInvoke()
        {
            //设置窗体的Tabstop == false
            this.ControlTabStop(formObj);
            //设置可通过窗体接受键盘事件，一般用于捕获键盘事件
            formObj.KeyPreview = true;
            //捕获键盘按下事件
            formObj.KeyDown -= new KeyEventHandler(KeyDown);
            // Removing the handler before adding it keeps repeated InitializeInvoke calls from
            // subscribing twice.
            formObj.KeyDown += new KeyEventHandler(KeyDown);
            //捕获键盘输入事件
            formObj.KeyPress -= new KeyPressEventHandler(KeyPress);
            formObj.KeyPress += new KeyPressEventHandler(KeyPress);
        }

        /// <summary>
        /// 赋单个键值
        /// </summary>
        /// <param name="key">键值</param>
        /// <param name="method">处理事件的方法</param>
        public void RegisterHotKey(Keys key, HotKeyMethod method)
        {
            // Plain keys are stored with Modifier 0 and the same display key that OnCall builds,
            // so lookups match.
            KeyDownField obj = new KeyDownField();
            obj.Modifier = 0;
            obj.KeyCode = key;
            obj.DisplayKey = GetDisplayKey(key);
            RegisterHotKey(obj, method);
        }

        /// <summary>
        /// 为每个键注册同一个事件
        /// </summary>
        /// <param name="keyList">多个键值</param>
        /// <param name="method">处理事件的方法</param>
        public void RegisterHotKey(Keys[] keyList,HotKeyMethod method) 
        {
            // A null or empty key list registers nothing.
            if (keyList == null) return;
            if (keyList.Length <= 0) return;
            foreach (Keys key in keyList)
            {
                RegisterHotKey(key, method);
            }
        }

        /// <summary>
        /// 赋组合键值
        /// </summary>
        /// <param name="obj">键值</param>
        /// <param name="method">处理事件的方法</param>
        public void RegisterCombineHotKey(KeyDownField obj, HotKeyParmMethod method)
        {
            //检查当前Key是否被禁止注册快捷键
            if (Array.IndexOf(excludeKeyList.ToArray(), obj) >= 0)
            {
                // The log text names the modifier through KeyModifiers plus the key code, for
                // example a modifier name, " + " and then the key.
                StringBuilder modifierKey = new StringBuilder();
                if (obj.Modifier != 0)
                {
                    modifierKey.Append(System.Enum.GetName(typeof(KeyModifiers), obj.Modifier));
                    modifierKey.Append(" + ");
                }
                modifierKey.Append(obj.KeyCode.ToString());
                Log.Debug(string.Format("注册失败：当前的{0}热键被禁止注册!", modifierKey.ToString()));
                return;
            }
            if (paramMethodList == null) paramMethodList = new Dictionary<KeyDownField, HotKeyParmMethod>();
            if (paramMethodList.ContainsKey(obj))
            {
                paramMethodList.Remove(obj);
            }            
            // A repeated key replaces the earlier delegate, so the last registration wins.
            paramMethodList.Add(obj, method);
        }

        /// <summary>
        /// 赋组合键值
        /// </summary>
        /// <param name="obj">键值</param>
        /// <param name="method">处理事件的方法</param>
        public void RegisterHotKey(KeyDownField obj, HotKeyMethod method)
        {
            //检查当前Key是否被禁止注册快捷键
            if (Array.IndexOf(excludeKeyList.ToArray(), obj) >= 0)
            {
                StringBuilder modifierKey = new StringBuilder();
                if (obj.Modifier != 0)
                {
                    modifierKey.Append(System.Enum.GetName(typeof(KeyModifiers), obj.Modifier));
                    modifierKey.Append(" + ");
                }
                modifierKey.Append(obj.KeyCode.ToString());
                Log.Debug(string.Format("注册失败：当前的{0}热键被禁止注册!",modifierKey.ToString()));
                return ;
            }
            // A repeated key replaces the earlier delegate, so the last registration wins.
            if (methodList == null) methodList = new Dictionary<KeyDownField, HotKeyMethod>();
            if (methodList.ContainsKey(obj))
            {
                methodList.Remove(obj);
            }            
            methodList.Add(obj, method);
        }
        #endregion

        #region 键盘事件

        /// <summary>
        /// 键盘按下事件
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
        public virtual void KeyDown(object sender, KeyEventArgs e)
        {
            // Each key press starts from a fresh key record.
            keyDownField = new KeyDownField();

            // The refresh runs once and the flag is cleared, so later presses skip it until it is
            // raised again.
            if (IsNeedRefresh)
            {
                this.RefreshForm();
                IsNeedRefresh = false;
            }

            // Runs before the IsEnabled check, so Alt+F4 is blocked even while shortcuts are
            // switched off.
            this.AltF4Cancel(sender, e);

            if (IsEnabled)
                return;

            
            OnCall(sender, e);
        }

        /// <summary>
        /// 键盘输入事件
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
        public virtual void KeyPress(object sender, KeyPressEventArgs e)
        {
            if (IsEnabled)
                return;

            // NoKeyPress was set by the preceding KeyDown; swallowing the character keeps a
            // shortcut or blocked Tab from also typing into the focused control, and the flag is
            // cleared for the next key.
            if (NoKeyPress)
            {
                keyDownField = new KeyDownField();
                NoKeyPress = false;
                e.Handled = true;
            }
        }

        private void OnCall(object sender, KeyEventArgs e)
        {
            keyDownField.KeyCode = e.KeyCode;
            keyDownField.Modifier = (int)e.Modifiers;
            keyDownField.DisplayKey = GetDisplayKey(e.KeyCode);
            // With no modifier, the key is looked up directly in MethodList; otherwise the
            // combined text, such as "Ctrl+S", is matched against ParamMethodList.
            if (keyDownField.Modifier == 0)
            {
                HotKeyMethod method = null;
                // NoKeyPress is true only when a plain-key handler is registered for this key.
                NoKeyPress = methodList != null && methodList.TryGetValue(keyDownField, out method);
                //取消TAB键的有效性
                this.TabCancel(sender, e);
                if (!NoKeyPress)
                    return;
                if (method == null) return;
                //记录key down的事件参数
                this.EventArgs = e;
                method();               
            }
            else
            {
                //记录Ctrl组合键所按下键值显示名称
                keyDownField.AllDisplayKeys = string.Format("{0}+{1}", GetDisplayKey(e.Modifiers), keyDownField.DisplayKey);
                // Without any combined-key registrations, the method returns before TabCancel.
                if (this.ParamMethodList == null) return;

                HotKeyParmMethod parammethod;
                NoKeyPress = GetParamMethod(keyDownField, out parammethod);
                //取消TAB键的有效性
                this.TabCancel(sender, e);
                if (!NoKeyPress)
                    return;
                if (parammethod == null) return;
                //记录key down的事件参数
                this.EventArgs = e;
                // The handler receives the combined display text with "Num" removed.
                parammethod(keyDownField.AllDisplayKeys.Replace("Num", "").Replace("NumPad", ""));
            }
        }

        private bool GetParamMethod(KeyDownField keyDownField, out HotKeyParmMethod parammethod)
        {
            parammethod = null;
            // Linear search; the first entry in dictionary order whose combined text, modifier and
            // display key match wins.
            foreach (KeyValuePair<KeyDownField, HotKeyParmMethod> pair in this.ParamMethodList)
            {
                if (pair.Key.AllDisplayKeys == keyDownField.AllDisplayKeys.Replace("Num", "").Replace("NumPad", "") &&
                    pair.Key.Modifier == keyDownField.Modifier && pair.Key.DisplayKey == keyDownField.DisplayKey.Replace("Num", "").Replace("NumPad", "")
                    )
                {
                    parammethod = pair.Value;
                    return true;
                }
            }
            return false;
        }

        //获取组合键的key
        private string GetControlName(string control)
        {
            // Any casing of "control" or "ctrl" becomes "Ctrl"; other names pass through
            // unchanged.
            if (control.ToLower() == "control" || control.ToLower() == "ctrl")
                return "Ctrl";

            return control;
        }
        #endregion

        #region 公用的事件

        /// <summary>
        /// 是否让当前窗体失效
        /// </summary>
        public bool IsTabInvalid { get; set; }

        /// <summary>
        /// 让控件的Tab键失效
        /// </summary>
        /// <param name="control">控件的有效性Tab为False</param>
        protected void ControlTabStop(Control control)
        {
            // Applies only when IsTabInvalid is already set before InitializeInvoke, and only to
            // controls that exist at that moment; it recurses through every nested control.
            if (IsTabInvalid)
            {
                if (control.Controls.Count > 0)
                {
                    foreach (Control con in control.Controls)
                    {
                        con.TabStop = false;
                        ControlTabStop(con);
                    }
                }
            }
        }

        private void TabCancel(object sender, KeyEventArgs e)
        {
            if (!NoKeyPress)
            {
                // Only sets the flag, never clears it, so a matched shortcut keeps NoKeyPress
                // true; Tab is blocked only when IsTabInvalid is set.
                NoKeyPress = this.IsTabInvalid && e.KeyCode == Keys.Tab;
            }
        }

        /// <summary>
        /// 是否Alt+F4禁用
        /// </summary>
        public bool IsCancelAltF4 { get; set; }
        
        /// <summary>
        /// Alt+F4禁用处理
        /// </summary>
        private void AltF4Cancel(object sender, KeyEventArgs e)
        {
            if (!IsCancelAltF4)
                return;
            // Marks KeyDown handled only for exactly Alt+F4; other Alt combinations pass through.
            if (e.KeyCode == Keys.F4 && e.Modifiers == Keys.Alt)
                e.Handled = true;
        }
        #endregion
    }
}
