/*
 * Gives the whole POS application static access to this terminal's configuration. A
 * `PosConfigInfoMD` model is held by `CacheUtils` and filled by `GetData`, which copies one row
 * from the configuration service. Nearly every property reads through `rowData` and so shares that
 * one cached model. The few setters write into it in memory, `SetPosConfig` replaces it, and
 * `InvalidateCache` hands invalidation to `CacheUtils`. A few properties return fixed values
 * instead of reading the row. `PayStyle` and `GetPosColumnConfig` query the service on every call,
 * and `BillCode` is a plain static value kept outside the cache.
 */
using System;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;
using Calmebex.AppUtils;
using Calmebex.Enums;

namespace Calmebex.PosBLL
{
	/// <summary>
	/// POS机配置信息
	/// </summary>
	public static class PosConfigInfo
	{
		/// <summary>
		/// This configuration service supplies the cached row and is also queried directly by
		/// `PayStyle` and `GetPosColumnConfig`.
		/// </summary>
		private static IPosConfigInfo loginService = AbstractDALFactory<IPosConfigInfo>.ChooseFactory();
		/// <summary>
		/// This is the single cache holder behind `rowData`; it is created in the static
		/// constructor with `GetData` as its loader.
		/// </summary>
		private static CacheUtils<PosConfigInfoMD> utils;
		private static string key;
		/// <summary>
		/// 静态构造函数
		/// </summary>
		static PosConfigInfo()
		{
			// The key is assigned before `CacheUtils` is built because it names the cache and also
			// appears in the failure log in `GetData`.
			key = "PosConfigInfo";
			utils = new CacheUtils<PosConfigInfoMD>(GetData, key);
		}
		/// <summary>
		/// 获取数据
		/// </summary>
		/// <returns></returns>
		public static PosConfigInfoMD GetData()
		{			
			// A fresh model is created first, so it is what gets returned even when loading fails.
			PosConfigInfoMD loadData = new PosConfigInfoMD();
			try
			{
				// The values in the service's row are copied onto the model's properties of
				// matching names.
				StringHelper.ConvertProperties<PosConfigInfoMD>(loginService.GetRowData(), loadData);
			}
			catch (Exception e)
			{
				// Failures are logged and swallowed, so callers get a model holding default values
				// (0, null, false) rather than an exception.
				AppUtils.Logging.Log.ErrorFormat("读取{0}缓存失败。原因如下：{1}",key, e);
			}
			return loadData;
		}
		/// <summary>
		/// 使缓存无效
		/// </summary>
		public static void InvalidateCache()
		{
			// Delegates to the shared `CacheUtils`, so every property below is affected at once.
			utils.InvalidateCache();
		}
		/// <summary>
		/// 缓存数据
		/// </summary>
		private static PosConfigInfoMD rowData
		{
			// Each property access goes through `utils.Data`, so all readers see the same cached
			// model instance.
			get { return utils.Data; }
		}
        /// <summary>
        /// 给pos机赋值信息
        /// </summary>
        public static void SetPosConfig(PosConfigInfoMD model)
        {
            // The supplied model becomes the cached data, and every property afterwards reads from
            // it.
            utils.ResetData(model);
        }

		#region 公共属性
        /// <summary>
        /// pos机标识
        /// </summary>
		public static int ID
		{
		    get { return rowData.ID; }
		}
        /// <summary>
        /// pos机货号
        /// </summary>
		public static string UserCode
		{
		    get { return rowData.UserCode; }
		}
        /// <summary>
        /// Pos机名称
        /// </summary>
		public static string FullName
		{
		    get { return rowData.FullName; }
		}
        /// <summary>
        /// 配送店货号
        /// </summary>
		public static string KUserCode
		{
		    get { return rowData.KUserCode; }
		    // Setters write only into the cached model in memory; nothing in this class saves the
		    // change to the service.
		    set { rowData.KUserCode = value; }
		}
        /// <summary>
        /// 配送店名称
        /// </summary>
		public static string KFullName
		{
		    get  { return rowData.KFullName; }
		    set { rowData.KFullName = value; }
		}
        /// <summary>
        /// 门店名称
        /// </summary>
        public static string bfullname
        {
            get { return rowData.bfullname; }
            set { rowData.bfullname = value; }
        }
        /// <summary>
        /// 公司名称
        /// </summary>
		public static string CompanyName
		{
		    get { return rowData.CompanyName; }
		}
        /// <summary>
        /// 公司电话
        /// </summary>
		public static string CompanyTel
		{
		    get { return rowData.CompanyTel; }
		}
        /// <summary>
        /// 销售员标识
        /// </summary>
		public static int SID
		{
		    get { return rowData.SID; }
		}
        /// <summary>
        /// 销售员所选价格方案
        /// </summary>
        public static int StypePriceType
        {
            get { return rowData.StypePriceType; }
        }
        /// <summary>
        /// 销售员货号
        /// </summary>
		public static string SUserCode
		{
		    get { return rowData.SUserCode; }
		}
        /// <summary>
        /// 销售员名称
        /// </summary>
		public static string SFullName
		{
		    get { return rowData.SFullName; }
		}
		public static int BID
		{
		    get { return rowData.BID; }
		    // As with the other setters, the change lasts only as long as the cached model is
		    // kept.
		    set { rowData.BID = value; }
		}
        /// <summary>
        /// 开单人标识
        /// </summary>
		public static int KID
		{
		    get { return rowData.KID; }
		    set { rowData.KID = value; }
		}
        /// <summary>
        /// 银行卡账户标识
        /// </summary>
		public static int BankCardID
		{
		    get { return rowData.BankCardID; }
		}
        /// <summary>
        ///  现金账户标识
        /// </summary>
		public static int CashID
		{
		    get { return rowData.CashID; }
		}
		public static int VIPMoneyID
		{
		    get { return rowData.VIPMoneyID; }
		}
        /// <summary>
        /// 密码验证方式
        /// </summary>
		public static int PassType
		{
		    get { return rowData.PassType; }
		}
        /// <summary>
        /// 销售员设置
        /// </summary>
		public static int PermitSaleEmployee
		{
		    get { return rowData.PermitSaleEmployee; }
		}
        /// <summary>
        /// 记住操作员
        /// </summary>
		public static bool rememberemployee
		{
		    // Flags stored as integers count as true only when equal to 1; 0, 2 or any other value
		    // reads as false.
		    get { return rowData.rememberemployee == 1; }
		}
        /// <summary>
        /// 多账户结算
        /// </summary>
		public static bool enablemultipleaccounts
		{
		    get  { return rowData.enablemultipleaccounts == 1; }
		}
        /// <summary>
        /// 往来账户结算
        /// </summary>        
		public static bool enablebtype
		{
		    get { return rowData.enablebtype == 1; }
		}
        /// <summary>
        /// 是否自动检查促销单据
        /// </summary>
		public static bool autopromotions
		{
		    get { return rowData.autopromotions == 1; }
		}
		public static bool posnotposting
		{
		    get { return rowData.posnotposting == 1; }
		}
        /// <summary>
        /// 抹零方式
        /// </summary>
		public static CancleZeroWay canclezeroway
		{
		    // A plain cast from the stored integer, so a value with no named member of the enum
		    // still passes through unchanged.
		    get  { return (CancleZeroWay)rowData.canclezeroway; }
		}
        /// <summary>
        /// 抹零类型
        /// </summary>
		public static CancleZeroType canclezerotype
		{
		    get  { return (CancleZeroType)rowData.canclezerotype; }
		}
        /// <summary>
        /// 最低零售价格提示
        /// </summary>
        public static PricePrompt lowlowestsaleprice
        {
            get { return (PricePrompt)rowData.lowlowestsaleprice; }
        }
        /// <summary>
        /// 最低进货价格提示
        /// </summary>
        public static PricePrompt lowlastbuyprice
        {
            get { return (PricePrompt)rowData.lowlastbuyprice; }
        }
        /// <summary>
        /// 最高零售价格提示
        /// </summary>
		public static PricePrompt highhighestsaleprice
		{
		    get { return (PricePrompt)rowData.highhighestsaleprice; }
		}
        /// <summary>
        /// 商品查询范围
        /// </summary>
		public static int codesearchway
		{
		    get  { return rowData.codesearchway; }
		}
        /// <summary>
        /// 库存查询范围
        /// </summary>
		public static StockQueryRange stockqueryrange
		{
		    get { return (StockQueryRange)rowData.stockqueryrange; }
		}
        /// <summary>
        /// 允许新建会员卡
        /// </summary>
		public static bool permitmakevipcard
		{
		    // Always true, whatever the configuration row contains.
		    get { return true; }
		}
        /// <summary>
        /// 允许会员卡充值
        /// </summary>
        public static bool permitvipcardrecharge
        {
            // Always true, whatever the configuration row contains.
            get { return true; }
        }
        /// <summary>
        /// 零售价查询显示批次
        /// </summary>
		public static bool permitshowbatchno
		{
		    get { return rowData.permitshowbatchno == 1; }
		}
        /// <summary>
        /// 允许保存挂单
        /// </summary>
		public static bool permitsavenonnumber
		{
		    get { return rowData.permitsavenonnumber == 1; }
		}
        /// <summary>
        /// 显示广告图片
        /// </summary>
		public static bool displayadvpic
		{
		    get { return rowData.displayadvpic == 1; }
		}
        /// <summary>
        /// 显示商品图片
        /// </summary>
		public static bool displayptypepic
		{
		    get { return rowData.displayptypepic == 1; }
		}
        /// <summary>
        /// 轮播频率
        /// </summary>
		public static int frequencysecond
		{
		    get { return rowData.frequencysecond; }
		}
        /// <summary>
        /// 支付宝账户标识
        /// </summary>
        public static int AlipayID
        {
            get { return rowData.alipayid; }
        }
        /// <summary>
        /// 微信账户标识
        /// </summary>
        public static int WxPayID
        {
            get { return rowData.wxpayid; }
        }
        /// <summary>
        /// 往来账户标识
        /// </summary>
        public static int DealBtypeAtypeid
        {
            // Always -1; no row value is read.
            get { return -1; }
        }
        /// <summary>
        /// 拼音码
        /// </summary>
        public static string pycode
        {
            get { return rowData.pycode; }
        }
        /// <summary>
        /// 月底结标志
        /// </summary>
        public static bool EnableMonthEnd
        {
            // The stored value is already a `bool` here, unlike the integer flags compared with 1
            // above.
            get { return rowData.enablemonthend; }
        }
        /// <summary>
        /// 允许自动转货
        /// </summary>
        public static bool AllowTransferGoods
        {
            get { return rowData.allowtransfergoods == 1; }
        }
        /// <summary>
        /// 校验sum数量
        /// </summary>
        public static bool samegoodsumqty
        {
            get { return rowData.samegoodsumqty == 1; }
        }
        public static int pricebillindexid
        {
            get { return rowData.pricebillindexid; }
        }

        /// <summary>
        /// 当前单据流水号（销售界面显示的单号）
        /// </summary>
        public static string BillCode { get; set; }
        /// <summary>
        /// 分支机构标识
        /// </summary>
        public static string StypeId
        {
            get { return rowData.StypeId; }
        }
        /// <summary>
        /// 往来单位标识
        /// </summary>
        public static string BtypeId
        {
            get { return rowData.BtypeId; }
        }
        /// <summary>
        /// 通联（易支付）账户标识
        /// </summary>
        public static int AllInPayID
        {
            get { return rowData.allinpayid; }
        }
        /// <summary>
        /// 积分收款账户标识
        /// </summary>
        public static int JFPayID
        {
            get { return rowData.jfpayid; }
        }
        /// <summary>
        /// 代金券账户标识
        /// </summary>
        public static int CouponMoneyID
        {
            get { return rowData.couponmoneyid; }
        }
        /// <summary>
        /// 自定义支付1账户标识
        /// </summary>
        public static int CustomPay1
        {
            get { return rowData.custompay1; }
        }
        /// <summary>
        /// 自定义支付2账户标识
        /// </summary>
        public static int CustomPay2
        {
            get { return rowData.custompay2; }
        }
        /// <summary>
        /// 自定义支付1名称
        /// </summary>
        public static string CustomPayName1
        {
            get { return rowData.custompayname1; }
        }
        /// <summary>
        /// 自定义支付2名称
        /// </summary>
        public static string CustomPayName2
        {
            get { return rowData.custompayname2; }
        }
        /// <summary>
        /// 前台库存不足时禁止销售
        /// </summary>
        public static bool ForeFroegroundStock
        {
            get { return rowData.forefroegroundstock == 1; }
        }
        /// <summary>
        /// 低于成本价格提示
        /// </summary>
        public static PricePrompt lowavgcostprice
        {
            get { return (PricePrompt)rowData.lowavgcostprice; }
        }
        /// <summary>
        /// 序列号商品结算时检查序列号
        /// </summary>
        public static int serialptypejs
        {
            get { return rowData.serialptypejs; }
        }
        /// <summary>
        /// 会员价设置（"1" 启用）
        /// </summary>
        public static string vippriceset
        {
            // A null setting reads as `"0"`, meaning not enabled.
            get { return rowData.vippriceset ?? "0"; }
        }
        /// <summary>
        /// 称重商品按条码金额计价设置（"1" 启用）
        /// </summary>
        public static string weightpriceset
        {
            // A null setting reads as `"0"`, as with `vippriceset`.
            get { return rowData.weightpriceset ?? "0"; }
        }
        /// <summary>
        /// 结算支付方式按钮：usercode、fullname、Shortcutkey
        /// </summary>
        public static System.Data.DataTable PayStyle
        {
            // Not cached: each read queries the service again and returns a new table.
            get { return loginService.GetPayStyle(); }
        }
        /// <summary>
        /// 销售表格列显示设置：ColumnName、Display
        /// </summary>
        public static System.Data.DataTable GetPosColumnConfig()
        {
            // Also queried on every call, bypassing the cached model.
            return loginService.GetPosColumnConfig();
        }
		#endregion
	}
}
