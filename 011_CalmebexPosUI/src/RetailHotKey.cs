/*
 * Keeps the retail screen's hot keys as a dictionary from action name to HotKeyModel. The
 * dictionary is loaded lazily from the binary file FileName; when that yields nothing, it is
 * rebuilt from DefaultKeys and written back. RegisterHotKey(name, method) looks the name up in
 * ArryKey and merges KeyCode with Modifier. Plain keys then go to the base RegisterHotKey
 * overload, and modifier combinations go to Register, which builds a KeyDownField with display
 * text and hands it to RegisterCombineHotKey. Setting ArryKey to null makes the next read load the
 * file again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.PosBLL;
using Calmebex.PosModel;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 零售界面热键：按名称注册，名称对应的按键保存在程序目录的keys文件中（HotKeySet里设置），
    /// 首次运行没有keys文件时使用默认键位并写入文件
    /// </summary>
    public class RetailHotKey : HotKey
    {
        /// <summary>
        /// 热键文件
        /// </summary>
        public static string FileName = AppDomain.CurrentDomain.BaseDirectory + "keys";

        /// <summary>
        /// Cache behind ArryKey; null means the keys have not been loaded yet.
        /// </summary>
        private static Dictionary<string, HotKeyModel> arryKey;

        /// <summary>
        /// 热键名称与按键的对应表，置null后下次读取时重新从文件加载
        /// </summary>
        public static Dictionary<string, HotKeyModel> ArryKey
        {
            get
            {
                // The first read, or the first read after ArryKey is set to null, goes to
                // LoadKeys, which may also create the file.
                if (arryKey == null)
                    arryKey = LoadKeys();
                return arryKey;
            }
            set { arryKey = value; }
        }

        public RetailHotKey(RetailForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 按热键名称注册，未设置按键的名称不注册；组合键的修饰键与热键设置页一样放在 KeyCode 中（如 Control | Q）
        /// </summary>
        public void RegisterHotKey(string hotKeyName, HotKeyMethod method)
        {
            Dictionary<string, HotKeyModel> keys = ArryKey;
            // Names with no entry are skipped silently, so a form may register actions that the
            // key file does not list.
            if (keys == null || !keys.ContainsKey(hotKeyName))
                return;
            KeyDownField field = keys[hotKeyName].KeysDown;
            // A KeyCode of None means no key is set for this name, so nothing is registered.
            if (field.KeyCode == Keys.None)
                return;
            // Saved keys carry modifiers inside KeyCode with Modifier 0, but Modifier may also
            // hold them; OR-ing both covers either form. Example: Ctrl+Q is stored as KeyCode =
            // Control | Q, and masking with Keys.Modifiers gives Control, so it goes to
            // Register(Control, Q). F1 masks to None and goes to the single-key overload.
            Keys key = field.KeyCode | (Keys)field.Modifier;
            if ((key & Keys.Modifiers) == Keys.None)
                RegisterHotKey(key, method);
            else
                Register(key & Keys.Modifiers, key & Keys.KeyCode, method);
        }

        /// <summary>
        /// 注册组合键（Ctrl/Alt/Shift + 键）
        /// </summary>
        public void Register(Keys modifier, Keys key, HotKeyMethod method)
        {
            // Register builds the field in split form: Modifier holds only the modifier bits and
            // KeyCode only the key, unlike the stored models, which merge them.
            KeyDownField field = new KeyDownField();
            field.Modifier = (int)modifier;
            field.KeyCode = key;
            field.DisplayKey = GetDisplayKey(key).Replace("Num", "").Replace("NumPad", "");
            // The full display text joins the modifier's and the key's display names with a plus
            // sign, and any "Num" text is removed.
            field.AllDisplayKeys = string.Format("{0}+{1}", GetDisplayKey(modifier), GetDisplayKey(key)).Replace("Num", "").Replace("NumPad", "");
            // The lambda drops the parameter passed by the combined-key callback and calls the
            // parameterless method.
            RegisterCombineHotKey(field, (param) => method());
        }

        /// <summary>
        /// 读取热键文件；文件不存在时生成默认键位并保存
        /// </summary>
        private static Dictionary<string, HotKeyModel> LoadKeys()
        {
            Dictionary<string, HotKeyModel> keys = null;
            // A missing file skips reading; both a missing file and a null result from reading
            // lead to the defaults.
            if (System.IO.File.Exists(FileName))
                keys = StringHelper.FromBinary<Dictionary<string, HotKeyModel>>(FileName);
            if (keys == null)
            {
                keys = DefaultKeys();
                // The defaults are written at once, so later loads read the file instead of
                // rebuilding.
                StringHelper.ToBinary<Dictionary<string, HotKeyModel>>(keys, FileName);
            }
            return keys;
        }

        /// <summary>
        /// 默认键位：与热键设置页保存的一样，修饰键并入 KeyCode，Modifier 为 0，DisplayKey 为整个键（如 Ctrl+Q）
        /// </summary>
        internal static Dictionary<string, HotKeyModel> DefaultKeys()
        {
            // Each entry maps an action name to its caption and key; AddKey stores by indexer, so
            // a repeated name would keep only its last key.
            Dictionary<string, HotKeyModel> keys = new Dictionary<string, HotKeyModel>();
            AddKey(keys, "ShowHelp", "功能键帮助", Keys.None, Keys.F1);
            AddKey(keys, "buttonQueryPtype", "商品查询", Keys.None, Keys.F2);
            AddKey(keys, "btnQty", "数量", Keys.None, Keys.F3);
            AddKey(keys, "btnChange", "删除", Keys.None, Keys.Delete);
            AddKey(keys, "UpdateP", "更正", Keys.None, Keys.F4);
            AddKey(keys, "btnSingleDiscount", "单项折扣", Keys.None, Keys.F5);
            AddKey(keys, "btnBillDiscount", "整单折扣", Keys.None, Keys.F6);
            AddKey(keys, "btnBillTotal", "整单折让", Keys.None, Keys.F7);
            AddKey(keys, "ManulDiscountCalac", "手工改价", Keys.None, Keys.F8);
            AddKey(keys, "btnHangBill", "挂单", Keys.None, Keys.F9);
            AddKey(keys, "InputVipCard", "录会员卡", Keys.None, Keys.F10);
            AddKey(keys, "btnPromotion", "促销", Keys.None, Keys.F11);
            AddKey(keys, "btnReturnGoods", "退货", Keys.None, Keys.F12);
            AddKey(keys, "Balance", "结算", Keys.None, Keys.Space);
            AddKey(keys, "Sum", "合计", Keys.None, Keys.Multiply);
            AddKey(keys, "OpenCashBox", "开钱箱", Keys.None, Keys.Divide);
            // From here on, entries use a modifier; Control and Alt combinations are stored the
            // same merged way as the plain keys above.
            AddKey(keys, "btnQueryTransaction", "交易查询", Keys.Control, Keys.Q);
            AddKey(keys, "btnPrintLastBill", "打印上一单", Keys.Control, Keys.P);
            AddKey(keys, "LockForm", "锁屏", Keys.Control, Keys.L);
            AddKey(keys, "ModifyPassWord", "修改密码", Keys.Control, Keys.M);
            AddKey(keys, "StatusSwitch", "单机/联机", Keys.Control, Keys.W);
            AddKey(keys, "IntoMoney", "入款", Keys.Control, Keys.I);
            AddKey(keys, "OutMoney", "出款", Keys.Control, Keys.O);
            AddKey(keys, "btnInOutMoneyQuery", "出入款查询", Keys.Control, Keys.J);
            AddKey(keys, "DoClearPos", "交班", Keys.Control, Keys.F12);
            AddKey(keys, "DoClearPosQuery", "交班查询", Keys.Control, Keys.F11);
            AddKey(keys, "btnDayEnd", "日结", Keys.Control, Keys.D);
            AddKey(keys, "btnDayEndDel", "日结删除", Keys.Control, Keys.E);
            AddKey(keys, "btnDayEndQuery", "日结明细", Keys.Control, Keys.R);
            AddKey(keys, "btnInputCodeExchange", "商品条码/编码录入", Keys.Control, Keys.B);
            AddKey(keys, "btnSaleManUpdate", "业务员录入", Keys.Control, Keys.Y);
            AddKey(keys, "btnstockquery", "库存查询", Keys.Control, Keys.K);
            AddKey(keys, "btnserialinput", "序列号录入", Keys.Control, Keys.S);
            AddKey(keys, "btnModifySerial", "序列号删除", Keys.Control, Keys.X);
            AddKey(keys, "btnmanagevip", "会员卡管理", Keys.Control, Keys.V);
            AddKey(keys, "btnVipCentToMoney", "积分转储值", Keys.Control, Keys.F1);
            AddKey(keys, "btnVipCentToMoneyQuery", "积分转储值查询", Keys.Control, Keys.F2);
            AddKey(keys, "TransferGoods", "调货申请", Keys.Control, Keys.T);
            AddKey(keys, "btnGetWeight", "商品取重", Keys.Control, Keys.G);
            AddKey(keys, "btnGift", "赠送商品", Keys.Control, Keys.Z);
            AddKey(keys, "datadown", "数据下载", Keys.Control, Keys.F3);
            AddKey(keys, "btnBillDescription", "整单说明", Keys.Control, Keys.F4);
            AddKey(keys, "btnDetailComment", "明细备注", Keys.Control, Keys.F5);
            AddKey(keys, "btnDeposit", "寄存", Keys.Control, Keys.F6);
            AddKey(keys, "btnDepositGet", "寄存取货", Keys.Control, Keys.F7);
            AddKey(keys, "btnDepositSearch", "寄存查询", Keys.Control, Keys.F8);
            AddKey(keys, "SwitchStock", "切换仓库", Keys.Control, Keys.F9);
            AddKey(keys, "SwitchKh", "切换客户", Keys.Control, Keys.F10);
            AddKey(keys, "btnGg", "公告查看", Keys.Control, Keys.N);
            AddKey(keys, "btnCouponInput", "优惠券", Keys.Control, Keys.U);
            AddKey(keys, "btnCouponOutStock", "优惠券出库", Keys.Alt, Keys.U);
            AddKey(keys, "btnCouponBackStock", "优惠券退库", Keys.Alt, Keys.B);
            AddKey(keys, "btnCouponReportQuery", "优惠券查询", Keys.Alt, Keys.Q);
            AddKey(keys, "btnDeliveryApplyQuery", "要货申请单", Keys.Alt, Keys.A);
            AddKey(keys, "btnDeliveryCheckQuery", "门店配送验收", Keys.Alt, Keys.C);
            AddKey(keys, "btnPtypeDeliveryStat", "商品配送统计", Keys.Alt, Keys.S);
            AddKey(keys, "btnPosPeripheral", "POS外设配置", Keys.Alt, Keys.P);
            AddKey(keys, "btnVipCardSet", "读卡器设置", Keys.Alt, Keys.V);
            AddKey(keys, "btnElecScaleConfig", "通讯秤配置", Keys.Alt, Keys.E);
            AddKey(keys, "btnElectronicScale", "电子秤传输", Keys.Alt, Keys.T);
            AddKey(keys, "miniWindow", "屏幕最小、最大化", Keys.Alt, Keys.Oemtilde);
            // Control+Delete stays distinct from the plain Delete used by btnChange, because the
            // stored KeyCode includes the Control bit.
            AddKey(keys, "btnBillCancel", "作废", Keys.Control, Keys.Delete);
            return keys;
        }

        private static void AddKey(Dictionary<string, HotKeyModel> keys, string name, string fullName, Keys modifier, Keys key)
        {
            HotKeyModel model = new HotKeyModel();
            model.FullName = fullName;
            // Modifier bits are merged into KeyCode and Modifier is left at its default;
            // RegisterHotKey splits them apart again with Keys.Modifiers.
            model.KeysDown.KeyCode = modifier | key;
            // With no modifier, the text is the key name alone (F1, Space, Multiply). Control is
            // shown as Ctrl and other modifiers by enum name: Keys.Control with Keys.Q gives
            // "Ctrl+Q", and Keys.Alt with Keys.Oemtilde gives "Alt+Oemtilde".
            model.KeysDown.AllDisplayKeys = modifier == Keys.None ? key.ToString() : string.Format("{0}+{1}", modifier == Keys.Control ? "Ctrl" : modifier.ToString(), key);
            // DisplayKey repeats the full text, so the shown key includes the modifier.
            model.KeysDown.DisplayKey = model.KeysDown.AllDisplayKeys;
            // Indexer assignment overwrites an earlier entry with the same name instead of
            // throwing.
            keys[name] = model;
        }
    }
}
