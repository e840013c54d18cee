namespace  ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 付款平台
    /// </summary>
    public enum EnumPaymentPlatForm
    {
        /// <summary>
        /// Nothing is the default (zero) value, so an unset platform field reads as no online pay
        /// platform.
        /// </summary>
        Nothing,
        ShouQianBa,
        LeShua,
        PaymentPlatFormNone = Nothing,
        PaymentPlatFormCunXin = ShouQianBa,
        PaymentPlatFormLeShua = LeShua
    }

    /// <summary>
    /// 乐刷订单支付状态
    /// </summary>
    public enum EnumLeShuaOrderStatus
    {
        /// <summary>
        /// The numeric values are fixed codes and must match the status numbers the pay platform
        /// reports; reordering or renumbering members would misread every order status.
        /// </summary>
        Paying = 0,//支付中
        /// <summary>
        /// The gaps between values are intentional; only these codes are mapped, so any other code
        /// converts to an unnamed enum value rather than failing.
        /// </summary>
        PayOK = 2,//支付成功
        PayFail = 8,//支付关闭
        Refunding = 10,//退款中
        RefundOK = 11,//退款成功
        RefundFail = 12,//退款失败
        Undefined = Paying,
        Success = PayOK,
        BankError = PayFail
    }

    /// <summary>
    /// 系统参数配置类型
    /// </summary>
    public enum EnumServerParam
    {
        /// <summary>
        /// Members carry no explicit values, so their numbers follow declaration order; inserting a
        /// member in the middle shifts every later value, so add new keys at the end.
        /// </summary>
        AmountHandleType,//全单折扣类型
        AmountHandle,//全单折扣参数
        TurnWorkMoney,//找零基数
        RetLessHundred,//小票尾数
        PayAllMoney,//记账消费付全款
        CardPayAllMoney,//会员卡消费付全款
        MemberDisByDiscount,//会员活动价冲突
        SystemAutoAccumCount,//系统自动扣除的积分额度
        MustInputSalerName,//营业员录入强控
        VipPrivateProtect,//会员信息私密保护
        /// <summary>
        /// Names such as ForbitMinForm are used as they stand; renaming a member also renames it
        /// wherever the name is stored as a string.
        /// </summary>
        ForbitMinForm,//禁止小窗口
        EnableRapidArchiving,//允许快速建档
        HandOverReLogin,//交班重新登录
        OpenDutyFunc, //开启岗亭功能
        VipNotInputNo, //会员不允许输入编号
        UseHotSaleProduct,//启用热销商品提示
        /// <summary>
        /// The four digital scale entries work together: the selection type chooses how a scale
        /// barcode is read and the two precision keys set the decimal places for amount and weight.
        /// </summary>
        DigitalScaleBarSelType,//电子秤商品选择方式
        DigitalScaleBarCodeId,//电子秤商品选择码
        DigitalScaleAmountPrecision,//电子秤商品售价金额小数位数
        DigitalScaleWeightPrecision,//电子秤商品重量小数位数
    }

    /// <summary>
    /// 操作权限类型 
    /// </summary>
    public enum EnumPermission
    {
        /// <summary>
        /// 改单价
        /// </summary>
        PriceChange = 1,

        /// <summary>
        /// 整单折扣
        /// </summary>
        BillDiscount = 2,

        /// <summary>
        /// 增加数量
        /// </summary>
        AddNums = 3,

        /// <summary>
        /// 减少数量 
        /// </summary>
        DecNums = 4,

        /// <summary>
        /// 抹零
        /// </summary>
        HandleAmount = 5,

        /// <summary>
        /// 赠送
        /// </summary>
        Present = 6,

        /// <summary>
        /// 整单退货
        /// </summary>
        BillReturn = 7,

        /// <summary>
        /// 商品退货
        /// </summary>
        ProductReturn = 8,

        /// <summary>
        /// 打开钱箱
        /// </summary>
        OpenDrawer = 9,

        /// <summary>
        /// 演练销售
        /// </summary>
        PracticeSale = 10,

        /// <summary>
        /// 交班
        /// </summary>
        HandOver = 11,

        /// <summary>
        /// 商品查询
        /// </summary>
        ProductSearch = 12,

        /// <summary>
        /// 查询其它门店库存 
        /// </summary>
        SearchBranchStock = 13,

        /// <summary>
        /// 销售查询
        /// </summary>
        SaleSearch = 14,

        /// <summary>
        /// 重打小票
        /// </summary>
        ReprintReceipt = 15,

        /// <summary>
        /// 中间取款
        /// </summary>
        MidGetMoney = 16,

        /// <summary>
        /// 快捷键设置 
        /// </summary>
        Setting = 17,

        /// <summary>
        /// 删除扫描商品
        /// </summary>
        DeleteScanProduct = 18,

        /// <summary>
        /// 会员充值
        /// </summary>
        MemberAddMoney = 19,

        /// <summary>
        /// 会员余额退款
        /// </summary>
        MemberRefund = 20,

        /// <summary>
        /// 会员积分充值
        /// </summary>
        MemberPointAdd = 21,

        /// <summary>
        /// 会员积分兑换 
        /// </summary>
        MemberPointDec = 22,

        /// <summary>
        /// 会员补卡
        /// </summary>
        MemberIssue = 23,

        /// <summary>
        /// 会员退卡
        /// </summary>
        MemberReturnCard = 24,

        /// <summary>
        /// 会员资料编辑
        /// </summary>
        MemberEdit = 25,

        /// <summary>
        /// 基本信息设置
        /// </summary>
        BaseInfoEdit = 26,

        /// <summary>
        /// 日结报告
        /// </summary>
        ReportCenter = 27,

        /// <summary>
        /// 记账单
        /// </summary>
        BussinessBill = 28,

        /// <summary>
        /// 商品电子价签
        /// </summary>
        BarCodeElec = 29,

        /// <summary>
        /// 打印标价笺
        /// </summary>
        LabelPrint = 30,

        /// <summary>
        /// 变价审核单修改单价
        /// </summary>
        PriceChgUpdatePrice = 31,

        /// <summary>
        /// 会员系统_初始化密码(会员密码重置为电话后4位)
        /// </summary>
        VipInitPsw = 32,

        /// <summary>
        /// 会员卡操作_次卡账套操作
        /// </summary>
        VipCardOper = 33,

        /// <summary>
        /// 预打印小票
        /// </summary>
        PrePrintReceipt = 34,

        /// <summary>
        /// 删除调拨单
        /// </summary>
        DeleteApply = 35,

        /// <summary>
        /// 删除库存预览
        /// </summary>
        DeleteKCPreCheck = 36,

        /// <summary>
        /// 删除库存调整单 
        /// </summary>
        DeleteKCModify = 37,

        /// <summary>
        /// 会员挂失
        /// </summary>
        MemberLoss = 38,

        /// <summary>
        /// 会员启用
        /// </summary>
        MemberEnabled = 39,

        /// <summary>
        /// 会员作废
        /// </summary>
        MemberVoid = 40,

        /// <summary>
        /// 团队批量充值
        /// </summary>
        MemberBatchRecharge = 41,
    }

    /// <summary>
    /// Shortcut keys are kept apart per screen, so the same key can be bound differently on the
    /// main screen and the pay screen.
    /// </summary>
    public enum ShortCutKeyType
    {
        /// <summary>
        /// 主界面快捷键
        /// </summary>
        ZMmain,

        /// <summary>
        /// 付款界面快捷键
        /// </summary>
        Pay,

        UserShopManage = ZMmain,
    }
    /// <summary>
    /// SmallChangeSave only saves the receipt; SmallChangePay applies the small change as a
    /// payment.
    /// </summary>
    public enum SmallChangeType
    {
        /// <summary>
        /// 仅保存小票
        /// </summary>
        SmallChangeSave,

        /// <summary>
        /// 折扣付款
        /// </summary>
        SmallChangePay,
    }

    /// <summary>
    /// 电子秤商品选择方式
    /// </summary>
    public enum WeightBarCodeType
    {
        /// <summary>
        /// 重量
        /// </summary>
        WeightCode,

        /// <summary>
        /// 金额
        /// </summary>
        MoneyCode,

        /// <summary>
        /// 金额和重量
        /// </summary>
        WeightAndMoney
    }
}
