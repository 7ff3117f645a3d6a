namespace AliPay
{
    /// <summary>
    /// 付款失败
    /// </summary>
    class ResultCodeForPayFail
    {
        //系统错误	SYSTEM_ERROR
        public const string SYSTEM_ERROR = "ACQ.SYSTEM_ERROR";

        //参数无效	INVALID_PARAMETER	检查请求参数，修改后重新发起请求
        public const string INVALID_PARAMETER = "ACQ.INVALID_PARAMETER";

        //无权限使用接口	ACCESS_FORBIDDEN	订单出现该错误需要商家修改收款账号，否则即使重试也会持续失败
        public const string ACCESS_FORBIDDEN = "ACQ.ACCESS_FORBIDDEN";

        //订单中包含违禁信息	EXIST_FORBIDDEN_WORD	请调整下单参数后，生成新订单支付
        public const string EXIST_FORBIDDEN_WORD = "ACQ.EXIST_FORBIDDEN_WORD";

        //渠道信息错误	PARTNER_ERROR	检查请求参数，修改后重新发起请求
        public const string PARTNER_ERROR = "ACQ.PARTNER_ERROR";

        //订单总金额超限	TOTAL_FEE_EXCEED	请调整订单金额
        public const string TOTAL_FEE_EXCEED = "ACQ.TOTAL_FEE_EXCEED";

        //用户付款码无效	PAYMENT_AUTH_CODE_INVALID	请线下询问用户刷新付款码条码后重新发起请求。
        public const string PAYMENT_AUTH_CODE_INVALID = "ACQ.PAYMENT_AUTH_CODE_INVALID";

        //上下文信息不一致	CONTEXT_INCONSISTENT	调用前查询确认订单状态
        public const string CONTEXT_INCONSISTENT = "ACQ.CONTEXT_INCONSISTENT";

        //交易已被支付	TRADE_HAS_SUCCESS	调用前查询确认订单状态
        public const string TRADE_HAS_SUCCESS = "ACQ.TRADE_HAS_SUCCESS";

        //交易已被关闭	TRADE_HAS_CLOSE	订单释放后，请商户重新下单发起支付或放弃
        public const string TRADE_HAS_CLOSE = "ACQ.TRADE_HAS_CLOSE";

        //用户余额不足	BUYER_BALANCE_NOT_ENOUGH	买家通过其他支付方式继续付款，或告知买家付款失败
        public const string BUYER_BALANCE_NOT_ENOUGH = "ACQ.BUYER_BALANCE_NOT_ENOUGH";

        //用户银行卡余额不足	BUYER_BANKCARD_BALANCE_NOT_ENOUGH	买家通过其他支付方式继续付款，或告知买家付款失败
        public const string BUYER_BANKCARD_BALANCE_NOT_ENOUGH = "ACQ.BUYER_BANKCARD_BALANCE_NOT_ENOUGH";

        //余额付款功能关闭	ERROR_BALANCE_PAYMENT_DISABLE
        public const string ERROR_BALANCE_PAYMENT_DISABLE = "ACQ.ERROR_BALANCE_PAYMENT_DISABLE";

        //买卖家相同，不能创建交易	BUYER_SELLER_EQUAL	订单释放后，请商户确认买家账户是否异常后再重新下单发起支付或放弃
        public const string BUYER_SELLER_EQUAL = "ACQ.BUYER_SELLER_EQUAL";

        //交易买家不匹配	TRADE_BUYER_NOT_MATCH	订单释放后，请商户重新下单发起支付或放弃
        public const string TRADE_BUYER_NOT_MATCH = "ACQ.TRADE_BUYER_NOT_MATCH";

        //买家账号被冻结	BUYER_ENABLE_STATUS_FORBID	订单释放后，请商户确认买家账户是否异常后再下单支付或放弃
        public const string BUYER_ENABLE_STATUS_FORBID = "ACQ.BUYER_ENABLE_STATUS_FORBID";

        //无法收银，请商家检查收银台环境	PULL_MOBILE_CASHIER_FAIL	建议请买家重新发起交易，或商家放弃
        public const string PULL_MOBILE_CASHIER_FAIL = "ACQ.PULL_MOBILE_CASHIER_FAIL";

        //手机支付功能关闭	MOBILE_PAYMENT_SWITCH_OFF	订单释放后，请商户重新下单发起支付或放弃
        public const string MOBILE_PAYMENT_SWITCH_OFF = "ACQ.MOBILE_PAYMENT_SWITCH_OFF";

        //支付失败	PAYMENT_FAIL
        public const string PAYMENT_FAIL = "ACQ.PAYMENT_FAIL";

        //买家当日付款累计金额超限	BUYER_PAYMENT_AMOUNT_DAY_LIMIT_ERROR	需买家更换其他方式付款
        public const string BUYER_PAYMENT_AMOUNT_DAY_LIMIT_ERROR = "ACQ.BUYER_PAYMENT_AMOUNT_DAY_LIMIT_ERROR";

        //超出支付限制	BEYOND_PAY_RESTRICTION
        public const string BEYOND_PAY_RESTRICTION = "ACQ.BEYOND_PAY_RESTRICTION";

        //超出单笔收款限制	BEYOND_PER_RECEIPT_RESTRICTION
        public const string BEYOND_PER_RECEIPT_RESTRICTION = "ACQ.BEYOND_PER_RECEIPT_RESTRICTION";

        //买家本月付款累计金额超限	BUYER_PAYMENT_AMOUNT_MONTH_LIMIT_ERROR	需买家更换其他方式付款
        public const string BUYER_PAYMENT_AMOUNT_MONTH_LIMIT_ERROR = "ACQ.BUYER_PAYMENT_AMOUNT_MONTH_LIMIT_ERROR";

        //卖家账户被止付	SELLER_BEEN_BLOCKED
        public const string SELLER_BEEN_BLOCKED = "ACQ.SELLER_BEEN_BLOCKED";

        //买家认证等级受限	ERROR_BUYER_CERTIFY_LEVEL_LIMIT	该错误需要买家升级账户
        public const string ERROR_BUYER_CERTIFY_LEVEL_LIMIT = "ACQ.ERROR_BUYER_CERTIFY_LEVEL_LIMIT";

        //支付被风控	PAYMENT_REQUEST_HAS_RISK	重新下单发起支付或放弃
        public const string PAYMENT_REQUEST_HAS_RISK = "ACQ.PAYMENT_REQUEST_HAS_RISK";

        //无可用的支付方式	NO_PAYMENT_INSTUMENTS_AVAILABLE
        public const string NO_PAYMENT_INSTUMENTS_AVAILABLE = "ACQ.NO_PAYMENT_INSTUMENTS_AVAILABLE";

        //刷脸付未开通	USER_FACE_PAYMENT_SWITCH_OFF
        public const string USER_FACE_PAYMENT_SWITCH_OFF = "USER_FACE_PAYMENT_SWITCH_OFF";
    }

    /// <summary>
    /// 查询订单状态
    /// </summary>
    class ResultCodeForQueryPayOrderStatus
    {
        #region 交易状态

        //交易支付成功	
        public const string TRADE_SUCCESS = "TRADE_SUCCESS";

        //交易结束，不可退款	
        public const string TRADE_FINISHED = "TRADE_FINISHED";

        //未付款交易超时关闭，或支付完成后全额退款	
        public const string TRADE_CLOSED = "TRADE_CLOSED";

        // 等待用户付款
        public const string WAIT_BUYER_PAY = "WAIT_BUYER_PAY";

        #endregion

        //错误码
        //系统错误	SYSTEM_ERROR
        public const string SYSTEM_ERROR = "ACQ.SYSTEM_ERROR";

        //参数无效	INVALID_PARAMETER	检查请求参数，修改后重新发起请求
        public const string INVALID_PARAMETER = "ACQ.INVALID_PARAMETER";

        //交易不存在	TRADE_NOT_EXIST	检查订单号是否和支付时的订单号一致。
        public const string TRADE_NOT_EXIST = "ACQ.TRADE_NOT_EXIST";

    }

    /// <summary>
    /// 撤销支付订单
    /// </summary>
    class ResultCodeForCancelPayOrder
    {
        #region 撤销结果

        //撤销成功	SUCCESS	商户需要再调用查询接口确认
        public const string SUCCESS = "SUCCESS";

        //撤销成功，交易已退款
        public const string SUCCESS_REFUND = "SUCCESS_REFUND";

        //撤销成功，交易已关闭
        public const string SUCCESS_CLOSE = "SUCCESS_CLOSE";
        #endregion


        //系统错误	SYSTEM_ERROR	调用查询接口，最终确认撤销是否成功
        public const string SYSTEM_ERROR = "ACQ.SYSTEM_ERROR";

        //参数无效	INVALID_PARAMETER	请检查参数是否组装符合要求，修改后重新发起请求
        public const string INVALID_PARAMETER = "ACQ.INVALID_PARAMETER";

        //商家余额不足	SELLER_BALANCE_NOT_ENOUGH
        public const string SELLER_BALANCE_NOT_ENOUGH = "ACQ.SELLER_BALANCE_NOT_ENOUGH";

        //交易被冻结	REASON_TRADE_BEEN_FREEZEN	调用查询接口，最终确认撤销是否成功
        public const string REASON_TRADE_BEEN_FREEZEN = "ACQ.REASON_TRADE_BEEN_FREEZEN";
    }
}
