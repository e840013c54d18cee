

/*
 * Holds process-wide settings and screen text as public static fields with no logic: service
 * addresses and upload credentials, short identifier strings, two-digit payment and scale codes,
 * display sizes, a price limit, and many Chinese prompt and message texts grouped by feature. Each
 * field gets its literal when the class is first initialized. None is readonly, so an assignment
 * from other code changes the value for every later reader in the process. Because the fields are
 * static rather than const, readers fetch the current value at runtime instead of having the
 * literal compiled into their own assembly, so editing a value here takes effect without
 * rebuilding those readers.
 */
namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 基础数据定义类
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Like every address here this is a plain mutable string; reassigning it redirects later
        /// reads, while code that already copied the old string keeps it, since strings themselves
        /// never change.
        /// </summary>
        public static string SERVER_URL = "http://server.example/YzmSvr";//服务器地址
        public static string PosZMURI = "http://portal.example/index";


        /// <summary>
        /// 接口与收钱吧的数据交互接口
        /// </summary>
        public static string ShouQianBa_URI = "https://api.shouqianba.com";
        /// <summary>
        /// Held as a bare base address; no path pieces or file names are joined here, so a full
        /// download address has to be built by the code that reads it.
        /// </summary>
        public static string DownImgURI = "http://images.example";//下载服务器
        /// <summary>
        /// Unlike the addresses above, this value has host, port and path but no scheme prefix, so
        /// a scheme and a file name have to be joined onto it to form a full address.
        /// </summary>
        public static string UpLoadFtpServerURI = "upload.example:15671/YunPosDB/ZM/"; //上传服务器的地址 
        /// <summary>
        /// This credential and UpLoadPwd below form one pair for the upload address above; both are
        /// ordinary writable fields like the rest, so changing one does not change the other.
        /// </summary>
        public static string UpLoadUser = "<upload-user>";//上传服务器用户名 
        public static string UpLoadPwd = "<upload-password>";//上传服务器密码 

        /// <summary>
        /// The value equals the field name itself, DB_VERSION, whereas most later identifier fields
        /// hold a CamelCase text that differs from their upper-case field names.
        /// </summary>
        public static string DB_VERSION = "DB_VERSION";//数据库版本
        public static string SolbeTecFaceAppID = "<face-app-id>";        //外卖进件使用的参数

        public static string DeliveryProduct = "00000000000000000000";//外卖点单的特殊商品码
        /// <summary>
        /// Plain integers with no unit attached; a box sized from them is 138 by 128, ten wider
        /// than tall, and changing one leaves the other as it is.
        /// </summary>
        public static int ProdWidth = 138;//商品显示宽度
        public static int ProdHeight = 128;//商品显示高度
        /// <summary>
        /// Payment codes are two-character strings, so they compare as text: "01" matches only
        /// "01", never "1" or the number 1, and the leading zero has to be kept.
        /// </summary>
        public static string PAY_CASH = "01";
        public static string PAY_MEMBERCARD = "02";
        /// <summary>
        /// Only the codes 01, 02 and 07 get names in this class; no field here covers the values
        /// between 02 and 07.
        /// </summary>
        public static string PAY_FAVOURABLE = "07";
        /// <summary>
        /// From here the identifier fields hold short texts such as SystemStyle; string equality in
        /// .NET is ordinal and case-sensitive by default, so systemstyle would not match.
        /// </summary>
        public static string SYSTEM_STYLE = "SystemStyle";  //系统样式
        /// <summary>
        /// LAST_LOGIN_SHORT and LAST_LOGIN_ACCOUNT carry the same comment but different texts,
        /// LastLoginShort and LastLoginAccount, so they name two separate entries and cannot stand
        /// in for each other.
        /// </summary>
        public static string LAST_LOGIN_SHORT = "LastLoginShort";  //上次登录帐户的ID，存储的时候为加密账户
        public static string LAST_LOGIN_ACCOUNT = "LastLoginAccount";//上次登录帐户的ID，存储的时候为加密账户
        public static string LAST_LOGIN_STORE_ID = "LastLoginStoreId";  //上次登录帐户的组织机构ID
        public static string LAST_LOGIN_PARENT_STORE_ID = "LastLoginParentStoreId";  //上次登录帐户的 总部ID
        public static string LAST_LOGIN_INPUTCODE = "LastLoginInputCode";   //组织号
        public static string LAST_LOGIN_USERID = "LastLoginUserID";  //帐户编号
        public static string LAST_LOGIN_USERPWD = "LastLoginUserPwd";  //上次登录帐户的密码 加密密码

        /// <summary>
        /// Identifier for a time value, not the time itself; every field in this block is a string
        /// name, so none of them holds data beyond its own text.
        /// </summary>
        public static string LAST_REQUEST_TIME = "LastRequestTime";   //云平台上次请求以及执行命令的最后时间
        public static string WOSAI_TERMINAL_SN = "WOSAITerminalSN";   //沃钱包(微收)终端编号
        public static string WOSAI_TERMINAL_KEY = "WOSAITerminalKey";   //沃钱包(微收)终端秘钥
        public static string T0_MODE = "T0Mode";//T0模式（应收／实收）

        public static string SYS_PARAMETER = "SysParam";//系统基础参数
        /// <summary>
        /// Only the counter's identifier is held here; the count itself is not a field of this
        /// class.
        /// </summary>
        public static string BillNoCounter = "BillNoCounter"; //单据计数器(用于给单据生成唯一编号)
        public static string MACH_NO = "MachNo";//机器号
        /// <summary>
        /// The trailing Y in the comment is the only hint of the flag's expected value; the field
        /// itself holds just the identifier text MachStopFlag.
        /// </summary>
        public static string MACH_STOP_FLAG = "MachStopFlag";//机器禁用标识  Y
        public static string CloudVersionName = "CloudVersionName"; //收银端软件版本号
        public static string MACH_VIP_Money = "MachVipMoney";               //储卡消费
        public static string MACH_VIP_Charge = "MachVipCharge";               //储卡充值
        public static string MACH_GET_MALL_ORDER = "MachGetMallOrder";              //自动接收自提订单
        /// <summary>
        /// Despite the name, the value is the identifier text RabbitMQServerIP, not an IP address,
        /// so it cannot be used directly as a host.
        /// </summary>
        public static string RabbitMQServerIP = "RabbitMQServerIP";
        public static string OpenDutyFunc = "OpenDutyFunc";   //开启交接班管理

        public static string SingleSalesClerk = "SingleSalesClerk";   //开启单营业员使用
        public static string HandOverTypePrintFlag = "HandOverTypePrintFlag"; //交班小票分类型打印
        public static string HandOverPrintFlag = "HandOverPrintFlag"; //交班支付方式打印
        public static string HandOverCardNumPrintFlag = "HandOverCardNumPrintFlag"; //交班会员统计打印        
        public static string MemberRechargePrintFlag = "MemberRechargePrintFlag"; //会员充值打印
        public static string MemberRechargePrintTimes = "MemberRechargePrintTimes"; //会员充值打印次数
        public static string MemberIssuePrintFlag = "MemberIssuePrintFlag"; //会员发行打印
        public static string MemberPointPrintFlag = "MemberPointPrintFlag"; //会员积分换礼打印
        public static string MemberPoint2MoneyPrintFlag = "MemberPoint2MoneyPrintFlag"; //会员积分兑换储值打印
        public static string MemberRefundPrintFlag = "MemberRefundPrintFlag"; //会员退卡打印
        public static string MemberCardNumAddPrintFlag = "MemberCardNumAddPrintFlag"; //会员次卡销售打印
        public static string MemberCardRefundPrintFlag = "MemberCardRefundPrintFlag"; //会员次卡退货打印
        public static string MemberPointExchgPrintFlag = "MemberPointExchgPrintFlag"; //会员积分兑换礼品打印
        public static string MemberLeaveAddPrintFlag = "MemberLeaveAddPrintFlag"; //会员存货打印
        public static string MemberLeaveDecPrintFlag = "MemberLeaveDecPrintFlag"; //会员取货打印
        public static string MemberSelectStatusFlag = "MemberSelectStatusFlag"; //普通模式下，会员卡退货弹窗显示已失
        public static string MallOrderAutoGetFlag = "MallOrderAutoGetFlag"; //美食商城自动接单

        public static string MemberCardNumPayCloseFlag = "MemberCardNumPayCloseFlag"; //关闭[次卡消费]功能
        public static string SelfOperCode = "SelfOperCode";//帐户编号
        public static string SelfDelProductAuthor = "SelfDelProductAuthor"; //删除商品授权      
        public static string InventoryAllProductFlag = "InventoryAllProductFlag"; //全盘是否包含全部商品

        /// <summary>
        /// These five Rabbit identifiers differ by one segment each; for example, RabbitDelDataFlag
        /// and RabbitDelALLDataFlag differ only by ALL, so a slip between them silently names
        /// another entry rather than failing.
        /// </summary>
        public static string RabbitDelDataFlag = "RabbitDelDataFlag";
        public static string RabbitDelALLDataFlag = "RabbitDelALLDataFlag";
        public static string RabbitDelVIPDataFlag = "RabbitDelVIPDataFlag";
        public static string RabbitDelSaleDataFlag = "RabbitDelSaleDataFlag";
        public static string RabbitPromotionFlag = "RabbitPromotionFlag";
        public static string ColorSizeFlag = "ColorSizeFlag"; //开启色码功能
        public static string BatchFlag = "BatchFlag"; //开启批次功能
        public static string ClearAllTime = "ClearAllTime";

        /// <summary>
        /// The text starts with a lowercase letter, hotSaleSetting, unlike the CamelCase texts
        /// above, so exact matches have to keep that first letter lowercase.
        /// </summary>
        public static string HotSaleSettingProduct = "hotSaleSetting";

        //用于存放多个乐刷串码收银模块的URL地址
        public static string LePosPayURL1 = "lepospayurl1";
        /// <summary>
        /// LePosPayURL1 to LePosPayURL3 hold the all-lowercase names lepospayurl1 to lepospayurl3,
        /// one per numbered slot; they are names, not the addresses themselves.
        /// </summary>
        public static string LePosPayURL2 = "lepospayurl2";
        public static string LePosPayURL3 = "lepospayurl3";

        //录入商品时最大金额
        public static decimal MaxPriceNumber = 99999999;
        /// <summary>
        /// A bare integer, 100; this class attaches no unit to it, so any conversion into a time
        /// span happens where it is read.
        /// </summary>
        public static int HttpTimeOut = 100;    //服务器连接超时时间
        /// <summary>
        /// Printer, scale and cash-box parameter names mix styles: PrnParam starts uppercase while
        /// sysElecParam and sysCashBoxParam start lowercase, so each spelling must be copied
        /// exactly.
        /// </summary>
        public static string SYS_PRNPARAM = "PrnParam";

        public static string SYS_sysElecParam = "sysElecParam"; //电子秤参数
        public static string SYS_sysCashBoxParam = "sysCashBoxParam"; //钱箱参数
        /// <summary>提示信息</summary>
        public static string ExportRetentionWarning = "请确认保质期是否正确！";
        /// <summary>
        /// From here on, fields hold user-facing Chinese text rather than identifiers; the ///
        /// lines between groups are plain comments that only label the feature each group belongs
        /// to.
        /// </summary>
        public static string NeedSetElecInfo = "请先设置电子秤相关信息！";
        ///电子秤类型
        public static string DigitalScaleBarCodeExportName_SiGang = "寺冈";
        public static string DigitalScaleBarCodeExportName_ShiTian = "石田";
        public static string DigitalScaleBarCodeExportName_TuoLiDuo = "托利多";
        public static string DigitalScaleBarCodeExportName_DaHua = "大华";
        /// <summary>
        /// The two model-specific names each begin with the full text of the entry just above them
        /// plus a suffix. A StartsWith or Contains test on the shorter text therefore also matches
        /// the longer one, while exact equality keeps them apart.
        /// </summary>
        public static string DigitalScaleBarCodeExportName_DaHuaTM15 = "大华TM15";
        public static string DigitalScaleBarCodeExportName_DingJian = "顶尖";
        public static string DigitalScaleBarCodeExportName_DingJianLS6 = "顶尖LS6";
        public static string DigitalScaleBarCodeExportName_TaiHang = "太航";
        public static string DigitalScaleBarCodeExportName_DiBao = "迪宝";
        public static string DigitalScaleBarCodeExportName_ShuHeng = "数衡";
        public static string DigitalScaleBarCodeExportName_YouSheng = "友声";
        public static string DigitalScaleBarCodeExportName_RongDa = "容大";
        /// <summary>
        /// Scale type codes follow the same two-digit text form as the payment codes; "07" and "7"
        /// are different strings, so the leading zero must be kept.
        /// </summary>
        public static string ELECTRONIC_SCALETYPE_CASH = "12";
        public static string ELECTRONIC_SCALETYPE_WEIGHT = "07";

        /// <summary>
        /// The status texts below are short fixed messages; because readers fetch them from this
        /// static field each time, reassigning one at runtime changes what every later reader
        /// shows.
        /// </summary>
        public static string SaveSuccessfully = "保存成功";  //保存成功
        public static string NoRecordInfo = "无数据记录";       //无数据
        public static string MemberLostSuccessfully = "挂失成功";  //挂失成功
        public static string OperSuccessfully = "操作成功";      //操作成功
        public static string UpLoadSuccessfully = "上传成功";  //上传成功
        public static string DownLoadSuccessfully = "下传成功";  //下传成功
        public static string OperFailInfo = "操作失败";          //操作失败
        public static string ImportDataFailInfo = "导入数据失败";       //导入失败
        public static string ExportDataSuccess = "导出文档已生成";      //导出文档
        public static string ExportDataError = "导出文档异常";          //导出失败                
        public static string NoSelectFilePath = "未选择导出路径以及文件名";

        public static string BuySuccessfully = "购买成功";      //购买成功
        public static string PaySuccessfully = "支付成功";      //支付成功
        public static string RefundSuccessfully = "退款成功";      //退款成功     
        public static string DeleteSuccessfully = "删除成功";      //删除成功 
        public static string SaveFail = "保存失败";          //保存失败
        public static string PayFail = "支付失败";          //支付失败
        public static string RefundFail = "退款失败";          //退款失败

        ///支付方式
        public static string PayFlatError = "未对接微支付平台";
        public static string WXFacePayFlatError = "后台还未设置微信刷脸支付参数";
        public static string AliPayRefundWarning = "金额不能使用微支付退回！";

        ///会员相关
        public static string MemberSearchFirst = "请先输入会员信息";
        public static string MemberSelectFirst = "请选择会员";
        /// <summary>
        /// MemberSearchFirst, InputMemberCardFrist and MemberInputFirst hold the same text, so
        /// swapping one for another changes nothing displayed while keeping the fields separate.
        /// </summary>
        public static string InputMemberCardFrist = "请先输入会员信息";
        /// <summary>
        /// The \r\n pair breaks the text into two lines in controls that honour it: the first line
        /// states that no member matched, and the second asks whether to add one.
        /// </summary>
        public static string MemberEmptyAddWarning = "没有符合条件的会员\r\n是否新增？";
        public static string MemberEmptyWarning = "没有符合条件的会员";
        public static string MemberStatusInvalid = "会员非正常状态，不允许操作";
        public static string MemberCardEmptyWarning = "会员卡号不能为空";
        public static string WriteCardSuccess = "写卡成功！";
        public static string HasWriteCard = "此卡已经写卡,请换一张卡！";
        public static string MemberInputFirst = "请先输入会员信息";
        public static string SearchMemberFirst = "请先找出会员";
        public static string MemberTypeSelectWarning = "请选择会员类型";
        public static string MemberTypeInvalidWarning = "会员类型无效";
        public static string MemberInvalidWarning = "会员无效";
        public static string MemberTypeHasSaleMoneyIssueFirst = "此会员类型有售卡金额，请走发卡流程";
        public static string MembetNotIssueNotRefund = "会员未发行，不需要退卡";
        public static string MembetNoSelect = "您还未选择会员";
        public static string MemberRefundAmtBiggerThanNowMoney = "实退金额应小于会员余额";
        public static string MemberCardNumRefundFirst = "会员有次卡未消费，请先退次卡";
        public static string MemberRechargeLessZeroQuestion = "充值后会员余额小于0，是否继续？";
        public static string MemberRechargeLessZeroWarning = "充值后会员余额不能小于0";
        public static string MemberValidWarning = "会员已过期";
        public static string MemberNowMoneyNotEnough = "会员余额不足本次支付";
        public static string MemberHasLosted = "会员已挂失";
        public static string MemberHasIssued = "会员已发行";
        public static string MemberHasVoided = "会员已作废";

        public static string MemberHasNotIssued = "会员未发行";
        public static string MemberHasNotCardNum = "当前会员未购买次卡项目！";
        public static string MemberCardNumNoSurplus = "会员次卡已无剩余项目";
        public static string MemberCardNumComboSelectFirst = "请选择要购买的套餐";
        public static string MemberByCardNumComboByOne = "一次只能购买一个套餐";

        public static string MemberCardNumComboNoDetailWarning = "当前套餐无明细项目，不能购买";
        public static string MemberCardNumTotalSelectFirst = "请选择需要项目及数量";
        public static string MemberSuppleNeedLostFirst = "会员非挂失状态，不能补卡或者换卡";

        ///会员消费
        public static string SelectPaywayFirst = "请选择支付方式";
        ///会员密码修改
        public static string InputNewPassword = "请输入新密码";
        public static string ConfirmNewPassword = "请输入确认密码";
        public static string NewPasswordDiffWaring = "2次密码不一致，请重新输入";
        public static string OldPasswordError = "原密码输入有误，请重新输入";
        public static string NewPasswordEqualOldPass = "新密码与旧密码相同，请重新输入新密码";
        public static string ConfirmChangePassword = "请确认是否修改密码？";
        public static string ConfirmInitPassword = "请确认是否初始化密码？";
        public static string AccountOrPswNotInput = "帐号或者密码未输入！";
        ///会员存取操作
        public static string SelectLeaveAddProductFirst = "请选择需要存货的商品";
        public static string SelectLeaveDecProductFirst = "请选择需要存货的商品";
        public static string LeaveAddProductZeroWarning = "勾选了数量为0的商品";
        public static string ConfirmLeaveAdd = "请确认是否存货？";
        public static string ConfirmLeaveDec = "请确认是否取货？";
        public static string ConfirmSaleChange = "请确认是否换货？";
        ///积分兑换
        public static string SelectMemberGiftFirst = "请选择要兑换的礼品";
        public static string CheckExchangedNumWarning = "请确认兑换数量是否正确";
        public static string ConfirmPointExchange = "请确认是否兑换礼品？";
        public static string NowPointLessThanUsePoint = "会员积分不足本次兑换";
        public static string CheckPointInputWarning = "请输入正确的积分值";
        public static string MemberPointConvertZero = "当前积分可转换金额为0元";
        ///会员补卡
        public static string InputNewCardNoFirst = "请输入新卡号";
        public static string ConfirmMemberSupple = "请确认是否补卡操作？";
        ///会员充值
        public static string InputBillNoFirst = "请输入单号";
        public static string InputAddMoneyFirst = "请输入充值金额";

        /// 销售相关
        public static string SelectSaleProductFirst = "请选择要销售的商品";
        public static string SelectSaleProduct = "请添加商品后再选择营业员";
        public static string StrbillDiscountmsg = "赠送商品不能再改价或者打折";
        public static string ProductDscflagWarning = "商品未启用折扣";
        public static string ProductPresentflagWarning = "商品未启用赠送";
        public static string ProductStopWarning = "商品已停售";
        public static string PresentProductDiscountWarning = "赠送商品不能再改价或者打折";
        public static string PresentProductChangepricWarning = "该商品不能再改价或者打折"; //附加过赠送商品不允许改价
        public static string PromProductCannotChangePrice = "促销商品不允许改价或打折";//促销商品不能改价打折
        public static string PromProductCannotChangeNums = "促销商品不允许改数量";//促销商品不能改数量
        public static string PromLimitPriceCannotChangeNums = "限量促销不允许改数量";//限量促销不能改数量
        public static string PromNPriceCannotChangeNums = "第N件促销不允许修改数量";//第N件促销不能改数量
        public static string GlobalTestGetMoneyWechatPayWarning = "练习收银模式下，不能使用微支付结算";
        /// <summary>
        /// The part after \r\n names a settings menu path, with each step separated by the 》
        /// character, so it shows on its own line.
        /// </summary>
        public static string NotCanPayCodeInfo = "系统未启用扫码自动支付功能！\r\n请在设置》参数设置》常规设置》启用扫码自动支付功能";
        public static string JudgeBarcodeFail = "无法解析此商品条码";
        public static string SelectRefundBillFirst = "请先选择销售单据";
        public static string RefundBillSelectOther = "此单已退，请选择其它销售单据";
        public static string PartRefundDoNotBillRefund = "此单已按商品退货\r\n不可再整单退货";
        /// <summary>
        /// Like other texts ending in a question, this one holds both a warning and a yes-or-no
        /// question split by \r\n; only the text is fixed here, and no dialog is defined in this
        /// class.
        /// </summary>
        public static string ExitProgramBillWarning = "购物车有商品不允许退出\r\n是否清除商品？";
        public static string ProductRefundBillWarning = "购物车有商品不允许退货";
        public static string ProductChangeBillWarning = "购物车有商品不允许换货";
        public static string ProductRefundCancelBillWarning = "购物车有商品不允许取消退货";
        public static string BillReturnALLWarning = "此单已退完";

        public static string ExitWarning = "请确认是否关闭系统？";

        public static string LoginExeceptionReLoginWarning = "登录异常，请退出重新登录";
        public static string AliPayCodeErrorWarning = "支付码输入有误，请重新输入";
        public static string AliPayCodeInputFirst = "请输入付款码";
        public static string AliPayingWarning = "正在支付请勿操作...";
        /// <summary>
        /// The three-minute limit appears only inside this message; no field in this class holds it
        /// as a number, so the figure in the text is not linked to any timeout value here.
        /// </summary>
        public static string AliPayTimeOutWarning = "支付三分钟，系统自动结束支付，请重新支付";
        public static string ProductCodeErrorWarning = "商品条码输入有误，请重新输入";//商品条码输入有误
        public static string ScanBarCodeErrorWarning = "电子秤条码位数不对";
        public static string InitSettingErrorReLoginWarning = "初始化设置失败，请重新登录后再操作"; //客户端数据加载不成功

        ///电子秤设置
        public static string SelectElecFirst = "请选择要下传的电子秤";
        public static string DeleteAllElecWarning = "请确认是否删除所有的电子秤设备？";
        public static string EleDownFinish = "条码称下传完毕！";
        public static string EleDownError = "条码称下传错误！";
        public static string GetElecDownListError = "获取下载设备列表出错！";
        ///快捷键设置 
        public static string ComboxKeyWarning = "组合键只能设置 ALT、Shift、Ctrl ";
        public static string IsComboxKey = "此为组合键";
        public static string AZSetComboxFirst = "使用字母按键请先设置组合键";
        public static string SystemHotKeyWarning = "此为系统热键，不允许设置";
        public static string F1KeySettingWarning = "F1为帮助快捷键，不允许设置";
        public static string F10KeySettingWarning = "F10为键盘模式[更多]功能，不允许设置";
        public static string ShortCutKeyIsSetted = "此快捷键已被设置";

        ///订单状态更改
        public static string BillStatusUpdateFail = "订单状态更改失败";

        ///批次信息
        public static string SelectBatchNoFirst = "请选择批次";
        public static string SelectBillFirst = "请选择单据";
        ///退款数量 还原、删除
        public static string AliRefindingWarning = "正在退款请勿操作...";
        /// <summary>
        /// As with the payment timeout text, the three-minute figure lives only in the string and
        /// is tied to no numeric field in this class.
        /// </summary>
        public static string AliPayRefundTimeOutWarning = "退款超过三分钟，系统自动结束退款，请重新退款";
        public static string RefundCannotUseAliPay = "不能使用微支付退回";
        ///启动更新程序时
        public static string StartUpdateEXEFail = "启动NorsaNorZM.Update.exe失败";
        public static string StartLabelEXEFail = "启动标签打印程序失败";
        ///自由商品 			
        public static string InputPriceFirst = "请输入单价";
        public static string InputPriceErr = "单价不能低于最低售价";
        ///交班管理
        public static string PleaseInputOKHandOverAmt = "请输入正确的交班金额";
        public static string HanvOverWarning = "请确认是否现在交班？";
        public static string HandOverAmtZeroWarning = "输入的交班金额为0，是否继续？";
        ///系统分类 保存 、修改 \删除 
        public static string SetVMProudctTreeNoselect = "请选择商品类型节点再新增";
        public static string SetVMProudctTreeNoselectLook = "请选择商品类型节点再查看";
        public static string SetVMProudctTreeZJselect = "请选择父级目录新增";
        public static string SetVMProudctTreeZAllJselect = "全部商品类别不能修改，请选择其它商品类别修改";
        public static string SetVMProudctTreeZAllJselectLook = "全部商品类别不能查看，请选择其它商品类别查看";
        public static string SetVMProudctTreeZDel = "该分类下含有子分类不能被删除";
        public static string SetVMProudctTreeZDelHaveProduct = "该分类下含有商品不能被删除";
        /// <summary>
        /// Same text as DeleteSuccessfully, but held in a separate field, so changing one leaves
        /// the other unchanged.
        /// </summary>
        public static string SetVMProudctTreeZDelOK = "删除成功";
        public static string SetVMProudctTreeAddProdcutType = "保存失败,新增商品类别编码为空,请退出重新增加";
        public static string SetVMProudctTreeAddProdcutTypeNomename = "请填写新增商品类别名称";
        ///商品导入功能
        public static string ImportDataErrInfo = "您选择的模版格式不对，请重新选择导入文件！";
        public static string PaySmallChangefaile = "请刷会员卡";
        public static string ReadICCardError = "读卡失败！";
        public static string MemberOverFlagCloseWarning = "会员未启用[欠款消费]，不允许挂账";
        public static string RefundModeWarning = "当前为退款模式，不允许此操作";
        public static string MemberHasNowMoneyCannotOver = "会员有余额，请先使用会员卡结算";
        public static string MemberOverAmtLessZeroWarning = "挂账金额小于或等于0，不允许挂账";
        public static string InputNumsWarning = "请输入数量";
        /// <summary>
        /// Pairs with InputNumsWarning: that one asks for a quantity, while this one rejects zero
        /// or negative input by requiring the number to be greater than 0.
        /// </summary>
        public static string NumsMustBeLargeThanZero = "输入的数量必须大于0";


        ///商品录入
        public static string ProductBarcodeEmptyWarning = "商品条码不能为空";
        public static string ProductNameEmptyWarning = "商品名称不能为空";
        public static string ProductTypeEmptyWarning = "商品类型不能为空";
        public static string ProductTypeEmptyErr = "请选择商品所属分类";
        public static string ProductTypeOutlineWarning = "离线状态无法操作商品类型";
        public static string SellPriceLowerInPrice = "零售价小于进价，是否允许？";
        public static string AddGoodsMissSellPrice = "请输入零售价！";
        public static string AddGoodsMissMinPrice = "请输入进价！";
        public static string ProductAddbarcodenull = "商品条码不能为空";
        public static string ProductAddnamenull = "商品名称不能为空";
        public static string ProductAddunitnull = "供应商不能为空";
        public static string ProductAddtypenamenull = "所属分类不能为空";
        public static string ProductAddProductsearchnull = "查无此普通商品";
        public static string ProductAddProductSizeList24null = "请填写拆分信息";
        public static string ProductAddProductSizeList35null = "请填写组合信息";
        public static string ProductAddProductSizeList6null = "请填写包装信息";
        public static string ProductAddProductSizeList7null = "请填写商品规格信息，商品规格与规格条码为必填";
        public static string ProductAddRefreshfalse = "商品刷新到本地失败，请手动交换数据";
        public static string ProductAddSelectNotOne = "请选择一个商品修改";
        public static string ProductAddSelectNotOneLook = "请选择一个商品查看";
        public static string ProductAddSelectNot = "请选择商品";
        public static string ProductTypeNuLL = "请先添加商品类型";

        public static string OfflineExecutionWaning = "网络中断，无法执行此操作！";
        public static string NoReprintBillWarning = "当前无单据可重打"; ///重打小票
        public static string PleaseHoldingTips = "请稍后...";
        public static string InstallingTips = "开始安装...";
        ///会员刷脸
        public static string VideoDevicesNullWarning = "请接入摄像头";
        public static string FaceIsRegistered = "人脸已登记";
        public static string FaceNotRegister = "人脸未登记";
        public static string FaceRegisterSuccessfully = "人脸登记成功";
        public static string FaceGroupIDEmptyRestart = "人脸组别ID无效，请退出重进";
        public static string FaceFuncOpenWarning = "请在后台配置人脸识别参数";
        public static string OpenSettingMemberFaceWarning = "请开启本机【会员刷脸】功能";
        public static string FaceIsInvalid = "【会员刷脸】试用已到期";
        ///优惠券支付
        public static string FavourableDoublePayWarning = "优惠券不能叠加使用\r\n更换优惠券请取消本次结算！";
        public static string InputFavourableNoFirst = "请输入优惠券号码";
        public static string InvalidFavourable = "此券号无效";
        public static string InvalidFavourableFace = "此券面额无效";
        public static string Full2XPromNotUserFavour = "单据已使用促销满减\r\n此优惠券不能使用";
        public static string DueinamtLessZeroCannotFavourable = "未付金额为负数\r\n不能使用优惠券";
        public static string OffLineFavourPayWarning = "断网不能核销优惠券";
        public static string RetreatFavourPayWarning = "退货不能使用优惠券";

        ///会员生日
        public static string MemberBirthBiggerThanToday = "会员生日不能超过当前日期";
        public static string MemberBirthWarning = "会员生日无效";
        ///mq
        public static string RabbitDeleteBaseDataWarning = "后台系统已清理数据\r\n请交接全部数据";
        /// <summary>
        /// Both data-clearing warnings are split into a statement and an instruction by \r\n; this
        /// one asks for exiting and logging in again rather than handing over data.
        /// </summary>
        public static string RabbitDeleteAllDataWarning = "后台系统已清理相关数据\r\n请退出系统重新登录";
        ///储卡消费
        public static string MachVipMoneyCloseWarning = "请启用设备【储卡消费】功能";
        public static string MachVipChargeCloseWarning = "请启用设备【储卡充值】功能";
        public static string SureToPayByMemberCard = "是否立即使用储值卡付款?";
        public static string SureToRefundByMemberCard = "是否立即使用储值卡退款\r\n(退货金额将返回到储值卡)?";
        public static string NotCanPayByMemberCard = "不足本次消费，请确认是否使用储值卡付款?";

        public static string SelectItemFirst = "请选择明细";
        public static string EndTimeLessThanStartTimeWarning = "结束时间须小于开始时间";
        public static string BillIsSigned = "单据已审核，不能修改";
        public static string BillIsSignedNotDelete = "单据已审核，不能删除";
        public static string AllotHasReceive = "单据已收货";
        public static string AllotDetailQtyInvalidWarning = "收货数量须大于0";
        public static string PaymentReOverFlowWarning = "退款金额不允许大于应退金额！";

        public static string RPsalesQueryWarning = "断网状态无法查询后台销售数据";
        public static string CardTradedetailWarning = "断网状态无法查询后台储卡交易明细数据";

        public static string UseMemberCardWarning = "不允许使用会员卡支付";
        public static string RepleStockInDaysWarning = "采购周期无效";
        public static string RepleBySaleTopWarning = "销售排名无效";
        public static string StartTimeWarning = "开始时间无效";
        public static string EndTimeWarning = "结束时间无效";
        public static string NoProductNeedReple = "当前没有需要补货的商品";

        public static string SalePaywayZeroCountWarning = "付款异常，请取消后再结算";
        public static string MemberNowMoneyNotEnoughWarning = "会员余额不足";
        public static string InputErrorNumWarning = "请输入正确的数值";
        public static string InvalidProductWarning = "此商品不存在";
        /// <summary>
        /// The line break keeps the refund-mode condition on the first line and the excluded
        /// payment methods on the second.
        /// </summary>
        public static string RefundModelWechatWarning = "按商品退货或换货退款时\r\n不能使用微信、支付宝";
        public static string SaveSaleDetailAmountWarning = "购物车商品保存异常\r\n请重新结账或清空购物车重新添加商品";
        public static string SelfBindAccoutWarning = "请绑定账号";
        public static string SelfBindUserWarning = "绑定的账号有误\r\n请重新绑定商户";

         public static string MainHasSaleDetailWarning = "购物车有商品不允许操作";

         public static string MainBackSaleWarning = "是否返回收银？";
         /// <summary>
         /// Mode-conflict texts put the current mode on the first line and the way back to checkout
         /// on the second, after \r\n.
         /// </summary>
         public static string MainStockInWarning = "当前为入库模式，不允许操作\r\n请【返回收银】再操作";

         /// <summary>
         /// Same two-line layout as the stock-in warning above, differing only in the mode it
         /// names.
         /// </summary>
         public static string MainKCModifyWarning = "当前为报损模式，不允许操作\r\n请【返回收银】再操作";

	}
}
