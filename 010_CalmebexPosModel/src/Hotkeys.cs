/*
 * Declares serializable value types for a hotkey binding, a menu name plus key code, modifier and
 * display text, and two handler delegate signatures.
 */
using System;
using System.Windows.Forms;

namespace Calmebex.PosModel
{
    public delegate void HotKeyMethod();
    /// <summary>
    /// Like HotKeyMethod, but the handler receives one string.
    /// </summary>
    public delegate void HotKeyParmMethod(string param);


    [Serializable]
    public struct HotKeyModel
    {
        // 热键按键
        public KeyDownField KeysDown;
        // 快捷菜单的名称
        public string FullName;
    }

    [Serializable]
    public struct KeyDownField
    {
        // 显示时的快捷键拼接如 "Alt+Ctrl+F2"
        public string AllDisplayKeys;
        
        // 修改状态 
        public int Modifier;

        // 键盘按键 "F2"
        public Keys KeyCode;

        // 显示时的快捷键如 "F2"
        public string DisplayKey;
    }
}
