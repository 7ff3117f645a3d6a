/*
 * Declares the fields of the retail sale window's partial form class: its labels, panels, input
 * boxes, grid and text box columns, timers, hot keys and coupon state. It also releases the form's
 * component container on disposal and declares a Win32 call that sets a process's working set
 * limits. Most controls are private; those marked internal, such as the input box, the grid, the
 * lock panel and the total labels, can also be reached by other types in this assembly. The timer,
 * hot key and coupon fields start unset, except the coupon code list, which starts empty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calmebex.PosModel;
using ZalneVio.Controls;
using Calmebex.PosUI.Promo;
using Calmebex.PosUI.Coupon;
using System.Runtime.InteropServices;
using Calmebex.PosModel.Coupon;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 零售主窗体中的下半部分
    /// </summary>
    public partial class RetailForm : BaseRetailForm, IPromoForBill
    {
        /// <summary>
        /// Private fields are used only inside RetailForm; internal ones such as PassWord,
        /// LockFormPanel and txbInput can also be read and set by other classes in the same
        /// assembly.
        /// </summary>
        private ButtonPos buttonPos9;
        private ContextMenuStrip cmTitleBarMenu;
        private ToolStripMenuItem item1;
        private ToolStripMenuItem item2;
        private ButtonPos buttonPos4;
        private PanelPos panelPos1;
        private LabelPos labelPos2;
        private PictureBoxPos pictureBoxPos1;
        private ButtonPos btnUnLock;
        internal TextBoxPos PassWord;
        private LabelPos labelPos1;
        private PictureBoxPos pictureBoxPos2;
        internal PanelPos LockFormPanel;
        private PanelPos panelPos5;
        internal LabelPos lblStatus;
        private LabelPos labelPos16;
        internal LabelPos lblUpBillCode;
        private LabelPos labelPos7;
        internal LabelPos lblTip;
        private LabelPos labelPos3;
        private LabelPos lblInputCodeType;
        private TableLayoutPanelPos tbPannelTop;
        private TableLayoutPanelPos tableLayoutPanelPos1;
        internal LabelPos HangCount;
        internal LabelPos BillCode;
        private LabelPos labelPos13;
        private LabelPos lblPOSCode;
        private LabelPos labelPos4;
        private LabelPos lblCashier;
        private LabelPos labelPos5;
        private LabelPos labelPos14;
        private ZalneVio.Controls.TableLayoutPanelPos tableLayoutPanelPos2;
        internal ZalneVio.Controls.LabelPos lblcZyeMoney;
        internal ZalneVio.Controls.LabelPos VipCardCode;
        internal ZalneVio.Controls.LabelPos BeforeCent;
        internal ZalneVio.Controls.LabelPos lblVipCardInfo;
        private PictureBoxPos logo;
        private LabelPos labelPos12;
        internal DataGridViewPos dgvMain;
        internal TableLayoutPanelPos tbPanelMain;
        private LabelPos labelPos8;
        internal LabelPos TotalMoney;
        private LabelPos labelPos18;
        internal LabelPos lblTotalQty;
        internal LabelPos PreferenceMoney;
        private LabelPos labelPos15;
        private LabelPos labelPos17;
        internal LabelPos TotalInMoney;
        internal LabelPos CashMoney;
        private LabelPos labelPos9;
        private LabelPos lbl_text;
        private System.Windows.Forms.PictureBox pic_enter;
        internal LabelPos LbTipStatus;
        internal TextBoxPos txbInput;
        internal LabelPos labelPosOut0;
        private Timer timer1;
        public LabelPos lbMoling;
        internal LabelPos lbmolingshow;
        internal LabelPos CouponNote;
        private LabelPos labelPos6;
        internal LabelPos lblstypecZyeMoney;
        private Label LblDateTime;
        internal LabelPos VipCardBname;
        /// <summary>
        /// Every column field from here to ifserial is a DataGridViewTextBoxColumn, so cells in
        /// these columns hold and edit their values as text.
        /// </summary>
        private DataGridViewTextBoxColumn pid;
        private DataGridViewTextBoxColumn rowIndex;
        private DataGridViewTextBoxColumn baseunitid;
        private DataGridViewTextBoxColumn isservice;
        private DataGridViewTextBoxColumn tax;
        private DataGridViewTextBoxColumn oldqty;
        private DataGridViewTextBoxColumn serial;
        private DataGridViewTextBoxColumn oldserial;
        private DataGridViewTextBoxColumn showgift;
        private DataGridViewTextBoxColumn fullname;
        private DataGridViewTextBoxColumn goodsnumber;
        private DataGridViewTextBoxColumn producedate;
        private DataGridViewTextBoxColumn validdate;
        private DataGridViewTextBoxColumn standard;
        private DataGridViewTextBoxColumn type;
        private DataGridViewTextBoxColumn itemname;
        private DataGridViewTextBoxColumn unitname;
        private DataGridViewTextBoxColumn retailprice;
        private DataGridViewTextBoxColumn discount;
        private DataGridViewTextBoxColumn price;
        private DataGridViewTextBoxColumn qty;
        private DataGridViewTextBoxColumn retailtotal;
        private DataGridViewTextBoxColumn total;
        private DataGridViewTextBoxColumn unitid;
        private DataGridViewTextBoxColumn unitrate;
        private DataGridViewTextBoxColumn state;
        private DataGridViewTextBoxColumn itemid;
        private DataGridViewTextBoxColumn iscombined;
        private DataGridViewTextBoxColumn id;
        private DataGridViewTextBoxColumn barcode;
        private DataGridViewTextBoxColumn isgift;//标记是否为赠品，true=赠品，false=非赠品
        private DataGridViewTextBoxColumn iscombinationproduct;//标记是否组合商品真品，true组合商品真品
        private DataGridViewTextBoxColumn ifusegoodsnum;
        private DataGridViewTextBoxColumn billcomment;
        private DataGridViewTextBoxColumn usercode;
        private DataGridViewTextBoxColumn promotype;
        private DataGridViewTextBoxColumn showpromoname;
        private DataGridViewTextBoxColumn name;
        private DataGridViewTextBoxColumn saleeid;
        private DataGridViewTextBoxColumn saleefullname;
        private DataGridViewTextBoxColumn saleeusercode;
        private DataGridViewTextBoxColumn goodscostprice;
        private DataGridViewTextBoxColumn skippromoid;

        private DataGridViewTextBoxColumn Qty2;
        private DataGridViewTextBoxColumn couponcode;
        private DataGridViewTextBoxColumn pricesource;
        private DataGridViewTextBoxColumn ifserial;


        /// <summary>
        /// Internal, so other types in the assembly can reach the form's RetailHotKey instance; it
        /// stays null until assigned.
        /// </summary>
        internal RetailHotKey hotKey;
        /// <summary>
        /// A System.Diagnostics.Stopwatch measures elapsed time between Start and Stop; this field
        /// is null until an instance is created.
        /// </summary>
        private System.Diagnostics.Stopwatch sw;

        /// <summary>
        /// Win32 SetProcessWorkingSetSize takes a process handle and minimum and maximum working
        /// set sizes and returns nonzero on success. Passing -1 for both sizes asks Windows to trim
        /// the process's working set.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "SetProcessWorkingSetSize")]
        public static extern int SetProcessWorkingSetSize(IntPtr process, int minSize, int maxSize);

        /// <summary>
        /// Standard dispose pattern: disposing is true only on an explicit Dispose call, so the
        /// component container is released only then, not from a finalizer. The null check covers a
        /// form that never created a container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Always runs, on both the explicit and the finalizer path, so the base form releases
            // its own resources either way.
            base.Dispose(disposing);
        }

        #region 委托及事件
        /// <summary>
        /// Delegate fields of the DoGridChanged and DoCurrentCellChanged types; both stay null
        /// until a handler is assigned, so callers must check before invoking.
        /// </summary>
        private DoGridChanged gridChangedHandler;
        private DoCurrentCellChanged currentCellChangedHandler;
        #endregion

        #region 参数及变量

        /// <summary>
        /// cachedText backs PreMoney (the rounding amount text) and cachedCode backs ChangeMoney
        /// (the change text).
        /// </summary>
        private string cachedText;
        private string cachedCode;

        /// <summary>
        /// saveGoodsTimer backs MemoryCleanTimer, payCloseTimer backs CheckIsOnlineTimer and
        /// keyTimer backs ShowDatetimeTimer; all are Windows Forms timers, so their Tick handlers
        /// run on the UI thread.
        /// </summary>
        private System.Windows.Forms.Timer saveGoodsTimer;

        private System.Windows.Forms.Timer payCloseTimer;

        private System.Windows.Forms.Timer keyTimer;

        /// <summary>
        /// These three fields are static, so they are shared by every RetailForm instance. A
        /// handler stored here by one form stays reachable after that form closes, for as long as
        /// the application runs.
        /// </summary>
        private static HotKeyMethod fullScreenHotKey;//全屏
        private static HotKeyMethod fullScreenHotKeyAlt;//全屏
        private static EventHandler cachedEventHandler;
        /// <summary>
        /// Starts as an empty list when the form is constructed, so code that reads it before any
        /// coupon is entered sees zero entries rather than null.
        /// </summary>
        private List<CouponCodeInfo> couponCodeList = new List<CouponCodeInfo>();//优惠劵码的列表
        /// <summary>
        /// Backs IfDiscountCoupon: whether a discount coupon is in use on this sale.
        /// </summary>
        private bool couponCanceled;
        /// <summary>
        /// Backs CouponCode: the codes of couponCodeList joined with commas, saved with the bill.
        /// </summary>
        private string tipCouponCode;
        /// <summary>
        /// Holds the coupon handler object; it is null until one is assigned, and coupon handling
        /// cannot go through it before then.
        /// </summary>
        private ICouponHandler couponHandler;

        #endregion
    }
}
