using System.Windows.Forms;

namespace Calmebex.Enums
{
    /// <summary>
    /// 商品录入方式；以 int 保存到本地（CommonUtils.SaveBarcodeInputType）
    /// </summary>
    public enum InputCodeType
    {
        /// <summary>
        /// 商品编码
        /// </summary>
        InputCode = 0,
        /// <summary>
        /// 条形码
        /// </summary>
        InputBarCode = 1,
        /// <summary>
        /// 输入序列号
        /// </summary>
        InputSerial = 2,
        /// <summary>
        /// 单品折扣
        /// </summary>
        InputRightDiscount = 3,
        /// <summary>
        /// 改价
        /// </summary>
        InputRightPrice = 4,
        /// <summary>
        /// 整单折扣
        /// </summary>
        InputRightBillDiscount = 5,
        /// <summary>
        /// 整单单品折扣
        /// </summary>
        InputRightBillSingleDiscount = 6,
        铺货编码 = 7,
        零售组合编码 = 8,
        商品组合编码 = 9,
        批发组合编码 = 10
    }

    /// <summary>
    /// 录入框状态：编码录入 / 扫描条码
    /// </summary>
    public enum InputCodeState
    {
        /// <summary>
        /// 编码录入（自动条码）
        /// </summary>
        InitForEncoded = 0,
        /// <summary>
        /// 扫描条码
        /// </summary>
        扫描条码 = 1
    }

    /// <summary>
    /// 单据类型，值即 possalebillindex.billtype
    /// </summary>
    public enum BillTypes
    {
        [EnumDescription("零售单")]
        POSBILL = 305,
        [EnumDescription("零售退货")]
        BackBill = 307
    }

    /// <summary>
    /// 联网状态；0 为联机
    /// </summary>
    public enum NetWorkStatus
    {
        /// <summary>
        /// 联机
        /// </summary>
        Online = 0,
        /// <summary>
        /// 单机
        /// </summary>
        Offline = 1
    }

    /// <summary>
    /// 成本算法（sysdata costing）：1.先进先出 2.移动成本算法 3.全月平均法 4.上月成本
    /// </summary>
    public enum CostWay
    {
        /// <summary>
        /// 先进先出（按批次成本）
        /// </summary>
        Batch = 1,
        /// <summary>
        /// 移动成本算法
        /// </summary>
        Average = 2
    }

    /// <summary>
    /// 抹零方式（PosConfigInfo.canclezeroway）
    /// </summary>
    public enum CancleZeroWay
    {
        CutWithZero = 0,
        CutWithOneAfterDot = 1,
        CutWithTwoAfterDot = 2,
        OffWithOneAfterDot = 3,
        OffWithTwoAfterDot = 4
    }

    /// <summary>
    /// 抹零类型（PosConfigInfo.canclezerotype）
    /// </summary>
    public enum CancleZeroType
    {
        /// <summary>
        /// 每个商品金额抹零
        /// </summary>
        CancleAfterEveryGoodTotalAmount = 0,
        /// <summary>
        /// 合计金额抹零
        /// </summary>
        CancleEndTotalAmount = 1
    }

    /// <summary>
    /// 价格检查方式；0 为不检查
    /// </summary>
    public enum PricePrompt
    {
        /// <summary>
        /// 提示
        /// </summary>
        Prompt = 1,
        /// <summary>
        /// 禁止
        /// </summary>
        Forbid = 2
    }

    /// <summary>
    /// 库存查询范围（PosConfigInfo.stockqueryrange）
    /// </summary>
    public enum StockQueryRange
    {
    }

    /// <summary>
    /// 数据库类型（Settings.DbTypeConfig）
    /// </summary>
    public enum DataBaseType
    {
        SqlLite = 0,
        SqlCe = 1,
        Access = 2,
        SqlServer = 3
    }

    /// <summary>
    /// 扫码支付接口（PayConfigInfo.PayType）
    /// </summary>
    public enum PayType
    {
        AliPay = 1,
        WxPay = 2
    }

    /// <summary>
    /// 销售步骤（RetailVar.Steps）
    /// </summary>
    public enum SaleingStep
    {
        ScanGoods = 0,
        EditNumber = 1
    }

    /// <summary>
    /// 热键修饰键；值与 Keys.Control / Keys.Alt / Keys.Shift 相同
    /// </summary>
    public enum KeyModifiers
    {
        Ctrl = (int)Keys.Control,
        Alt = (int)Keys.Alt,
        Shift = (int)Keys.Shift
    }

    /// <summary>
    /// 商品查询方式（PosConfigInfo.codesearchway）
    /// </summary>
    public enum PosCodeSearchWayEnum
    {
        /// <summary>
        /// 通配符查询：按输入原样匹配，输入中的 % 和 _ 作通配符（默认）；其他值前后加 % 模糊查询
        /// </summary>
        WildcardQueries = 0
    }

    /// <summary>
    /// 商品查询码类型，值与 InputCodeType 相同；编码查询即按条码（EntryCode）精确查询
    /// </summary>
    public enum EnumPtypeQueryCode
    {
        编码查询 = (int)InputCodeType.InputBarCode
    }

    /// <summary>
    /// 缓存键（CacheList）
    /// </summary>
    public enum CacheKey
    {
        DayBanalces_DayBanalcesFunction,
        DayBanalces_GetMaxDayBanalcesDate,
        DayBanalces_MaxBillIsOfDay,
        ServiceSetMaxBillDate
    }

    /// <summary>
    /// 数据上传方式（PosConfigInfo.PassType）
    /// </summary>
    public enum PassType
    {
        /// <summary>
        /// 定时上传
        /// </summary>
        PosTime = 0,
        /// <summary>
        /// 即时上传
        /// </summary>
        PosImmediately = 1
    }
}
