/*
 * Keeps the point-of-sale program's global settings in one notifying object: display layout, stock
 * and pricing rules, member, payment, scale and self-order options, plus the logged-in user, the
 * current store and an online flag. Each setting is a private field that gets its starting value
 * in its declaration, and a property whose setter stores the value and then calls
 * RaisePropertyChanged with the property's name, so bound views follow every change. Most switches
 * are strings such as "0" or "1" and are compared as text; some are ints, WholeDiscounts is a
 * decimal, ZMmainheight a double and IsOnline a bool. The only cross-property rule is in the
 * IsOnlinePayway setter, which also writes SystemAutoScanPayCode, so the order in which those two
 * are assigned decides the final scan setting.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// 系统全局参数类
    /// </summary>
    [Serializable]
    public class SystemParam : NotificationObject
    {
        #region 程序使用的参数
        /// <summary>
        /// POS系统界面风格(蓝色：1，紫色：2，深紫：3，红色：4，金色：5，橙色：6，绿色：7)
        /// "5".Equals(SystemParam.GetInstance().SystemStyle)
        /// </summary>
        public string SystemStyle
        {
            // Starts as "1" from its field initializer. The style is a string code, so callers
            // compare it with text such as "5" rather than a number, and a code outside one to
            // seven is stored without any check.
            get { return m_SystemStyle; }
            set
            {
                // As in every setter of this class, the field is written before the notification
                // is raised, so a listener that reads the property back during the notification
                // already sees the new value.
                m_SystemStyle = value;
                this.RaisePropertyChanged("SystemStyle");
            }
        }

        /// <summary>
        /// 显示商品类别方式(0：显示全部档，1：显示类别，2：显示柜组)
        /// </summary>
        public virtual string ShowProductAllType
        {
            // Starts as "1"; the property is virtual, so a derived type may override how this mode
            // is stored or reported.
            get { return m_ShowProductAllType; }
            set
            {
                m_ShowProductAllType = value;
                this.RaisePropertyChanged("ShowProductAllType");
            }
        }
        /// <summary>
        /// 商品显示行数
        /// </summary>
        public virtual int ProductRowCount
        {
            // The backing int has no initializer, so the row count reads 0 until a value is
            // assigned; no lower or upper bound is enforced.
            get { return m_ProductRowCount; }
            set
            {
                m_ProductRowCount = value;
                this.RaisePropertyChanged("ProductRowCount");
            }
        }
        /// <summary>
        /// 商品显示列数
        /// </summary>
        public virtual int ProductColumnCount
        {
            // Like the row count, the column count starts at 0 and accepts any int, including
            // negative values.
            get { return m_ProductColumnCount; }
            set
            {
                m_ProductColumnCount = value;
                this.RaisePropertyChanged("ProductColumnCount");
            }
        }
        /// <summary>
        /// 库存时否允许超出库存销售(0不允许，1允许)
        /// </summary>
        public virtual string OverStockPerSale
        {
            // Starts as "1", so selling beyond stock is allowed until a "0" is assigned.
            get { return m_OverStockPerSale; }
            set
            {
                m_OverStockPerSale = value;
                this.RaisePropertyChanged("OverStockPerSale");
            }
        }
        /// <summary>
        /// 总部ID
        /// </summary>
        public int spid
        {
            // Starts at 0 because the backing int has no initializer; a 0 here therefore also
            // means the value was never set.
            get { return m_spid; }
            set
            {
                m_spid = value;
                this.RaisePropertyChanged("spid");
            }
        }
        /// <summary>
        /// 门店ID
        /// </summary>
        public int sid
        {
            // Starts at 0 for the same reason as spid, and the two are not checked against each
            // other.
            get { return m_sid; }
            set
            {
                m_sid = value;
                this.RaisePropertyChanged("sid");
            }
        }
        /// <summary>
        /// 登录的用户信息
        /// </summary>
        public sys_user_Model SysUserModel
        {
            // The backing field is created with the parameterless sys_user_Model constructor, so
            // this getter returns an object rather than null until someone assigns null; that
            // starting object has no SalesClerkbtClickCommand and its own default field values.
            get { return m_SysUserModel; }
            set
            {
                // Only replacing the whole user object raises "SysUserModel" here; changes to
                // properties inside the user object raise notifications on that object, not on
                // this one.
                m_SysUserModel = value;
                this.RaisePropertyChanged("SysUserModel");
            }
        }
        /// <summary>
        /// 当前门店的信息
        /// </summary>
        public sys_store_Model StoreInfo
        {
            // The backing field starts as a new sys_store_Model, so the getter does not return
            // null unless null is assigned.
            get { return m_StoreInfo; }
            set
            {
                m_StoreInfo = value;
                this.RaisePropertyChanged("StoreInfo");
            }
        }
        /// <summary>
        /// 显示商品模式(0=文本,1=图片,2=二维码,3=文本+图片+二维码)
        /// </summary>
        public virtual string ShowProductMode
        {
            // Starts as "0"; the mode is one string code, so the combined mode has its own code
            // rather than being built from separate flags.
            get { return m_ShowProductMode; }
            set
            {
                m_ShowProductMode = value;
                this.RaisePropertyChanged("ShowProductMode");
            }
        }
        /// <summary>
        /// 商品显示字体大小
        /// </summary>
        public virtual string ShowProductFontSize
        {
            // The font size is kept as the string "12", not a number, so a caller must convert it
            // before using it as a size and must handle text that does not convert.
            get { return m_ShowProductFontSize; }
            set
            {
                m_ShowProductFontSize = value;
                this.RaisePropertyChanged("ShowProductFontSize");
            }
        }
        /// <summary>
        /// 是否是在线状态
        /// </summary>
        public virtual bool IsOnline
        {
            // The only bool setting; it starts as true.
            get { return m_IsOnline; }
            set
            {
                m_IsOnline = value;
                this.RaisePropertyChanged("IsOnline");
            }
        }
        /// <summary>
        /// 是否是列表模式（0：网格模式，1：列表模式）
        /// </summary>
        public virtual string IsListMode
        {
            // Starts as "0".
            get { return m_IsListMode; }
            set
            {
                m_IsListMode = value;
                this.RaisePropertyChanged("IsListMode");
            }
        }
        #endregion
        #region 参数设置-交易参数
        #region 积分参数
        /// <summary>
        /// 是否启用积分功能（0：启用  1：停用）
        /// </summary>
        public string SystemAutoAccumCount
        {
            // Starts as "1". The property's own description gives 0 as enabled and 1 as disabled,
            // the reverse of most switches in this class, so a check written as "1".Equals(...)
            // here tests the disabled state.
            get { return m_SystemAutoAccumCount; }
            set
            {
                m_SystemAutoAccumCount = value;
                this.RaisePropertyChanged("SystemAutoAccumCount");
            }
        }
        #endregion
        #region 在线支付系统启用参数（微信支付，支付宝支付，乐刷支付，银联支付）
        /// <summary>
        /// 是否使用在线支付1启用，0停用，默认停用
        /// </summary>
        public string IsOnlinePayway
        {
            // Starts as "0", and the SystemAutoScanPayCode field starts as "1", which already
            // matches the rule this setter applies; field initializers do not run the setter.
            get { return m_IsOnlinePayway; }
            set
            {
                m_IsOnlinePayway = value;
                // The IsOnlinePayway notification is raised before SystemAutoScanPayCode is
                // changed below, so a handler for this property still reads the previous scan
                // setting.
                this.RaisePropertyChanged("IsOnlinePayway");
                // Only the exact text "0" counts as off; every other value, including "1", null or
                // an empty string, takes the else branch. For example, assigning "1" leaves
                // SystemAutoScanPayCode at "0", while assigning "0" sets it to "1".
                if ("0".Equals(m_IsOnlinePayway))
                {
                    // Written through the property, not the field, so SystemAutoScanPayCode raises
                    // its own notification, and because that property is virtual a derived
                    // override receives this write.
                    this.SystemAutoScanPayCode = "1";
                }
                else
                {
                    // Any later direct assignment to SystemAutoScanPayCode overwrites this value;
                    // if settings are loaded with SystemAutoScanPayCode assigned before
                    // IsOnlinePayway, the loaded scan value is replaced here.
                    this.SystemAutoScanPayCode = "0";
                }
            }
        }
        #endregion
        #region 读卡器端口号和读卡器波特率
        /// <summary>
        /// 刷卡器端口号
        /// </summary>
        public string CardReaderPort
        {
            // Starts as "0"; the port is stored as text and is not checked against any list of
            // ports.
            get { return m_CardReaderPort; }
            set
            {
                m_CardReaderPort = value;
                this.RaisePropertyChanged("CardReaderPort");
            }
        }
        /// <summary>
        /// 读卡器波特率
        /// </summary>
        public string CardReaderBaudRate
        {
            // Starts as an empty string, so a caller converting the baud rate to a number has to
            // handle the empty case as well as any non-numeric text.
            get { return m_CardReaderBaudRate; }
            set
            {
                m_CardReaderBaudRate = value;
                this.RaisePropertyChanged("CardReaderBaudRate");
            }
        }
        #endregion
        #region 金额处理方式
        /// <summary>
        /// 金额进位方式(0四舍五入，1四舍不入，2不舍不入，3全进为1，Q4舍六入1，5舍薄取整，6舍厚取整，7各角取整，8全进为2，9不进不退，B整数“9进1进”，d1位小数“9进1进”，2位小数'9进1进'A分成'99进1进')
        /// 
        /// （"1".Equals(SystemParam.GetInstance().AmountHandleType)）
        /// </summary>
        public string AmountHandleType
        {
            // Starts as "1". Codes are single strings that include letters as well as digits, so
            // they must be compared as text and not parsed as numbers.
            get { return m_AmountHandleType; }
            set
            {
                m_AmountHandleType = value;
                this.RaisePropertyChanged("AmountHandleType");
            }
        }
        /// <summary>
        /// 金额小数位数（0-6位,6位为原始金额）  
        /// </summary>
        public virtual string AmountHandle
        {
            // Starts as "0". The documented range of zero to six places is not enforced by this
            // setter; any string is stored.
            get { return m_AmountHandle; }
            set
            {
                m_AmountHandle = value;
                this.RaisePropertyChanged("AmountHandle");
            }
        }
        #endregion
        #region 会员优惠处理
        /// <summary>
        /// 会员打折优惠 会员折上折（1启用，0停用）
        /// </summary>
        public virtual string MemberDisByDiscount
        {
            // Starts as "0".
            get { return m_MemberDisByDiscount; }
            set
            {
                m_MemberDisByDiscount = value;
                this.RaisePropertyChanged("MemberDisByDiscount");
            }
        }
        #endregion
        #region  废弃功能
        /// <summary>
        /// 消除金额尾数 - 结算向下取整位数（EE：关闭，FF：十位，T：一位，TT：十分位，
        /// TB：整角位，FB：五分位，BB：一分位，ZF：最小分位，B：特殊） 废弃功能
        /// </summary>
        public virtual string TurnWorkMoney
        {
            get { return m_TurnWorkMoney; }
            set
            {
                m_TurnWorkMoney = value;
                this.RaisePropertyChanged("TurnWorkMoney");
            }
        }

        /// <summary>
        /// 零售不做100以下金额逢5減1,1,2減2,3,4減3,6,7減3,8,9減4操作 — 废弃功能
        /// </summary>
        public virtual string RetLessHundred
        {
            get { return m_RetLessHundred; }
            set
            {
                m_RetLessHundred = value;
                this.RaisePropertyChanged("RetLessHundred");
            }
        }
        #endregion
        #region 整体优惠方式
        /// <summary>
        /// 整体优惠方式(1:整单优惠 2: 商品优惠 )
        /// </summary>
        public decimal WholeDiscounts
        {
            // The getter reads m_discountamt, whose name differs from the property, while the
            // notification uses "WholeDiscounts", the name bindings listen for. The value is a
            // decimal, so a mode code is compared numerically, for example WholeDiscounts == 1m.
            get { return m_discountamt; }
            set
            {
                m_discountamt = value;
                this.RaisePropertyChanged("WholeDiscounts");
            }
        }

        /// <summary>
        /// 实付不足是否能做交易
        /// </summary>
        /// <summary>
        /// 实付不足是否能做交易(不做实付、做实付、只做成功总额）
        /// </summary>
        public virtual string PayAllMoney
        {
            // Starts as "0", while CardPayAllMoney below starts as "1", so the cash and card cases
            // begin with different rules.
            get { return m_PayAllMoney; }
            set
            {
                m_PayAllMoney = value;
                this.RaisePropertyChanged("PayAllMoney");
            }
        }
        /// <summary>
        /// 实付不足是否能卡支付做交易
        /// </summary>
        /// <summary>
        /// 实付不足是否能卡支付做交易(不做实付、做实付、只做成功总额）
        /// </summary>
        public virtual string CardPayAllMoney
        {
            // Kept separately from PayAllMoney; assigning one never changes the other.
            get { return m_CardPayAllMoney; }
            set
            {
                m_CardPayAllMoney = value;
                this.RaisePropertyChanged("CardPayAllMoney");
            }
        }
        #endregion
        #region 销售参数
        /// <summary>
        /// 是否必须输入导购员，0不需要录入导购员(默认)、1必需录入导购员
        /// "1".Equals(SystemParam.GetInstance().MustInputSalerName)
        /// </summary>
        public virtual string MustInputSalerName
        {
            // Starts as "0".
            get { return m_MustInputSalerName; }
            set
            {
                m_MustInputSalerName = value;
                this.RaisePropertyChanged("MustInputSalerName");
            }
        }
        #endregion
        #region 会员业务参数
        /// <summary>
        /// 是否启用会员隐私保护
        ///  1启动保护，0不保护(默认)
        /// </summary>
        public virtual string VipPrivateProtect
        {
            // Starts as "0".
            get { return m_VipPrivateProtect; }
            set
            {
                m_VipPrivateProtect = value;
                this.RaisePropertyChanged("VipPrivateProtect");
            }
        }

        /// <summary>
        /// 是否禁止会员储值金额为0
        /// "1".Equals(SystemParam.GetInstance().ForbitMinForm)
        /// </summary>
        /// <summary>
        /// 禁止会员储值金额为0(0:取消,1:禁止)
        /// </summary>
        public virtual string ForbitMinForm
        {
            // Starts as "0".
            get { return m_ForbitMinForm; }
            set
            {
                m_ForbitMinForm = value;
                this.RaisePropertyChanged("ForbitMinForm");
            }
        }

        /// <summary>
        /// 会员充值交易是否自动保存
        /// "1".Equals(SystemParam.GetInstance().MemberChangeSaveValue)
        /// </summary>
        public virtual string MemberChangeSaveValue
        {
            // Starts as "1".
            get { return m_MemberChangeSaveValue; }
            set
            {
                m_MemberChangeSaveValue = value;
                this.RaisePropertyChanged("MemberChangeSaveValue");
            }
        }

        #region 会员是否启用储值优方式
        
        /// <summary>
        /// 会员储值优惠方式 0启用生日优惠1启用充值优惠 这个开关会影响会员储值优惠功能
        /// 是否启用储值优惠方式(1：生日优惠,0：储值优惠)
        /// </summary>
        public virtual string vipdaytype
        {
            // Starts as "0".
            get { return m_vipdaytype; }
            set
            {
                m_vipdaytype = value;
                this.RaisePropertyChanged("vipdaytype");
            }
        }

        /// <summary>
        /// 储值优惠方式(开关) 开或关生日优惠和充值储值优惠 
        /// </summary>
        public virtual string vipdayset
        {
            // Held as a single string rather than a single flag; the setter stores text of any
            // length or content without checking it.
            get { return m_vipdayset; }
            set
            {
                m_vipdayset = value;
                this.RaisePropertyChanged("vipdayset");
            }
        }
        #endregion
        #endregion
        #region 特殊类商品单价提成方式
        /// <summary>
        /// 特殊类商品单价提成(0∶关闭、1∶启用)
        /// </summary>
        public virtual string SpecialProPoint
        {
            // Starts as "0".
            get { return m_SpecialProPoint; }
            set
            {
                m_SpecialProPoint = value;
                this.RaisePropertyChanged("SpecialProPoint");
            }
        }
        #endregion
        #region 积分抵扣方式
        /// <summary>
        /// 积分抵扣方式(0不启用积分 1按1分抵扣1元，2按1分抵扣0.5元，3按1分抵扣0.25元，4按1分抵扣0.2元，5按1分抵扣0.1元，6按1分抵扣0.05元)
        /// </summary>
        public virtual string IntegralPoint
        {
            // Starts as "0". Only the code is kept here; this class does no conversion between
            // points and money.
            get { return m_IntegralPoint; }
            set
            {
                m_IntegralPoint = value;
                this.RaisePropertyChanged("IntegralPoint");
            }
        }
        #endregion
        #region 现金备用金
        /// <summary>
        /// 现金备用金(10：默认，  字符串类型)
        /// </summary>
        public virtual string CashBill
        {
            // The amount is the string "10", not a number, so a caller must convert it before
            // doing arithmetic with it.
            get { return m_CashBill; }
            set
            {
                m_CashBill = value;
                this.RaisePropertyChanged("CashBill");
            }
        }
        #endregion
        #region 交易相关设置
        /// <summary>
        /// 是否打开副屏0-不开启(默认)1-开启  
        /// </summary>
        public virtual int IsOpenDeputyScreen
        {
            // An int flag that starts at 0; any other int is stored as given.
            get { return m_IsOpenDeputyScreen; }
            set
            {
                m_IsOpenDeputyScreen = value;
                this.RaisePropertyChanged("IsOpenDeputyScreen");
            }
        }

        /// <summary>
        /// 现金流水自动保存时间 默认是45分钟
        /// </summary>
        public virtual int CashFlowSaveTime
        {
            // Starts at 45. There is no lower bound, so 0 or a negative number is stored as given.
            get { return m_CashFlowSaveTime; }
            set
            {
                m_CashFlowSaveTime = value;
                this.RaisePropertyChanged("CashFlowSaveTime");
            }
        }

        /// <summary>
        /// 会员面板 快速寻找会员（0-当成输入框模式或1-需要上下键选择模式，2-标准模式）
        /// </summary>
        public virtual int MemberFace
        {
            // Starts at 0; values outside zero to two are stored without a check.
            get { return m_MemberFace; }
            set
            {
                m_MemberFace = value;
                this.RaisePropertyChanged("MemberFace");
            }
        }

        public virtual double ZMmainheight
        {
            // The backing double has no initializer and so starts at 0.0.
            get { return m_ZMmainheight; }
            set
            {
                m_ZMmainheight = value;
                this.RaisePropertyChanged("ZMmainheight");
            }
        }


        /// <summary>
        /// 多价格结算方式 0-不启用 1-启用
        /// </summary>
        public virtual int MemberPriceLevel
        {
            // Starts at 0.
            get { return m_MemberPriceLevel; }
            set
            {
                m_MemberPriceLevel = value;
                this.RaisePropertyChanged("MemberPriceLevel");
            }
        }

        /// <summary>
        /// PF价格级别
        /// </summary>
        public virtual int PFPriceLevel
        {
            // Starts at 0.
            get { return m_PFPriceLevel; }
            set
            {
                m_PFPriceLevel = value;
                this.RaisePropertyChanged("PFPriceLevel");
            }
        }


        /// <summary>
        /// 收货供应商开关 0-可不录入供应商 1-必须录入供应商
        /// </summary>
        public virtual int MustInputSupFlag
        {
            // Starts at 0.
            get { return m_MustInputSupFlag; }
            set
            {
                m_MustInputSupFlag = value;
                this.RaisePropertyChanged("MustInputSupFlag");
            }
        }

        /// <summary>
        /// 是否可改变价格
        /// </summary>
        public virtual int ChangeProductPriceFlag
        {
            // Starts at 0.
            get { return m_ChangeProductPriceFlag; }
            set
            {
                m_ChangeProductPriceFlag = value;
                this.RaisePropertyChanged("ChangeProductPriceFlag");
            }
        }

        /// <summary>
        /// 促销计算 0 每单 1 每件商品
        /// </summary>
        public virtual int promotionitemset
        {
            // Starts at 0.
            get { return m_promotionitemset; }
            set
            {
                m_promotionitemset = value;
                this.RaisePropertyChanged("promotionitemset");
            }
        }

        /// <summary>
        /// 0使用升级的乐刷一点通服务器连接方式，1使用原始的旧服务器连接方式
        /// </summary>
        public virtual string LeShuaServerType
        {
            // Starts as "1".
            get { return m_LeShuaServerType; }
            set
            {
                m_LeShuaServerType = value;
                this.RaisePropertyChanged("LeShuaServerType");
            }
        }

        /// <summary>
        /// 开启自动扫枪防止收银员操作忘记记录支付码默认1开启，0关闭
        /// </summary>
        public virtual string SystemAutoScanPayCode
        {
            // Starts as "1". Besides direct assignment, this value is also written by the
            // IsOnlinePayway setter, which sets "1" when that switch is "0" and "0" otherwise.
            get { return m_SystemAutoScanPayCode; }
            set
            {
                // The link is one way: assigning this property directly does not change
                // IsOnlinePayway.
                m_SystemAutoScanPayCode = value;
                this.RaisePropertyChanged("SystemAutoScanPayCode");
            }
        }

        /// <summary>
        /// 开启快速归档模式默认为1 开启快速归档 0 普通归档
        /// </summary>
        public virtual string EnableRapidArchiving
        {
            // Starts as "1".
            get { return m_EnableRapidArchiving; }
            set
            {
                m_EnableRapidArchiving = value;
                this.RaisePropertyChanged("EnableRapidArchiving");
            }
        }

        /// <summary>
        /// 会员卡扣款方式 默认是扣储值
        /// MemberPayType                                Xml="MemberPayType"          Default_Value="1" Python_Value="0"/> MemberPayType
        /// </summary>
        /// <summary>
        ///  会员卡扣款方式(0业绩储值1主要储值)
        /// </summary>
        public virtual string MemberChangePayValue
        {
            // Starts as "1".
            get { return m_MemberChangePayValue; }
            set
            {
                m_MemberChangePayValue = value;
                this.RaisePropertyChanged("MemberChangePayValue");
            }
        }

        /// <summary>
        /// 商品子类型排行数量
        /// </summary>
        public virtual int ProductSubTypeRowCount
        {
            // Starts at 1, unlike ProductRowCount, which starts at 0.
            get { return m_ProductSubTypeRowCount; }
            set
            {
                m_ProductSubTypeRowCount = value;
                this.RaisePropertyChanged("ProductSubTypeRowCount");
            }
        }
        /// <summary>
        /// 营业员是否允许交班后重新登陆(1允许 0不允许)
        /// </summary>
        public virtual string HandOverReLogin
        {
            // Starts as "0".
            get { return m_HandOverReLogin; }
            set
            {
                m_HandOverReLogin = value;
                this.RaisePropertyChanged("HandOverReLogin");
            }
        }
        /// <summary>
        /// 交班 0正常交班，1关闭工作状态同时营业员退出登峰
        /// </summary>
        public virtual string OpenDutyFunc
        {
            // Starts as "0".
            get { return m_OpenDutyFunc; }
            set
            {
                m_OpenDutyFunc = value;
                this.RaisePropertyChanged("OpenDutyFunc");
            }
        }

        /// <summary>
        /// 会员开卡时号码不输入自动赋值1启用- 0不开启(十位号码，全0) 会员号码不输入自动赋值 1启用- 0不开启
        /// </summary>
        public virtual string VipNotInputNo
        {
            // Starts as "0".
            get { return m_VipNotInputNo; }
            set
            {
                m_VipNotInputNo = value;
                this.RaisePropertyChanged("VipNotInputNo");
            }
        }
        /// <summary>
        /// 商品相关设置
        /// 商品显示条码列显示条码内容不输入自动赋值(条码,别名1,别名2)
        /// </summary>
        public virtual string ShowBarColContent
        {
            // Starts as the barcode label text, the first of the three choices listed; the value
            // is compared as exact text.
            get { return m_ShowBarColContent; }
            set
            {
                m_ShowBarColContent = value;
                this.RaisePropertyChanged("ShowBarColContent");
            }
        }
        #region 微信刷脸支付相关参数
        /// <summary>
        /// 微信刷脸支付【刷脸支付】
        /// 开启微信刷脸支付 0关闭， 1开启
        /// </summary>
        public virtual string StartWXFacePay
        {
            // Starts as "0".
            get { return m_StartWXFacePay; }
            set
            {
                m_StartWXFacePay = value;
                this.RaisePropertyChanged("StartWXFacePay");
            }
        }
        /// <summary>
        /// 微信支付商户号
        /// </summary>
        public virtual string WXFaceMchid
        {
            // Starts as an empty string; the setter stores any text without checking its format.
            get { return m_WXFaceMchid; }
            set
            {
                m_WXFaceMchid = value;
                this.RaisePropertyChanged("WXFaceMchid");
            }
        }
        /// <summary>
        /// 微信支付应用ID
        /// </summary>
        public virtual string WXFaceAppid
        {
            // Starts as an empty string, like the merchant number.
            get { return m_WXFaceAppid; }
            set
            {
                m_WXFaceAppid = value;
                this.RaisePropertyChanged("WXFaceAppid");
            }
        }
        /// <summary>
        /// 微信支付刷脸支付设备类型 Windows微信刷脸设备、 Windows微信刷脸摄像头
        /// </summary>
        public virtual string WXFacePayDevType
        {
            // Starts as the first of the two device-type texts; because the choice is stored as
            // display text, a comparison must match it exactly, character for character.
            get { return m_WXFacePayDevType; }
            set
            {
                m_WXFacePayDevType = value;
                this.RaisePropertyChanged("WXFacePayDevType");
            }
        }
        /// <summary>
        /// 微信刷脸摄像头【IP】摄像头IP
        /// </summary>
        public virtual string WXFacePayDevIP
        {
            get { return m_WXFacePayDevIP; }
            set
            {
                m_WXFacePayDevIP = value;
                this.RaisePropertyChanged("WXFacePayDevIP");
            }
        }
        #endregion
        #region 云音响设备号
        /// <summary>
        /// 云音响设备号
        /// </summary>
        public virtual string CloudPayDevNo
        {
            // Starts as an empty string.
            get { return m_CloudPayDevNo; }
            set
            {
                m_CloudPayDevNo = value;
                this.RaisePropertyChanged("CloudPayDevNo");
            }
        }
        #endregion
        /// <summary>
        /// 热销商品
        /// Bool("1".Equals(CommonMethod.GetVal("UseHotSaleProduct"))
        /// </summary>
        public virtual string UseHotSaleProduct
        {
            // Starts as "1".
            get { return m_UseHotSaleProduct; }
            set
            {
                m_UseHotSaleProduct = value;
                this.RaisePropertyChanged("UseHotSaleProduct");
            }
        }

        /// <summary>
        /// 商品批次销售管理 1 开启 商品批次销售管理
        /// </summary>
        public virtual string BatchSalesManagement
        {
            // Starts as "1".
            get { return m_BatchSalesManagement; }
            set
            {
                m_BatchSalesManagement = value;
                this.RaisePropertyChanged("BatchSalesManagement");
            }
        }
        /// <summary>
        /// 会员面孔开关
        /// </summary>
        public virtual int MemberFaceVerify
        {
            // An int flag that starts at 0.
            get { return m_MemberFaceVerify; }
            set
            {
                m_MemberFaceVerify = value;
                this.RaisePropertyChanged("MemberFaceVerify");
            }
        }
        #region 自动隐藏启用软键盘
        /// <summary>
        /// 自动隐藏启用软键盘(0∶取消 1∶启用)
        /// </summary>
        public virtual int LongShowKeyboard
        {
            // An int that starts at 0.
            get { return m_LongShowKeyboard; }
            set
            {
                m_LongShowKeyboard = value;
                this.RaisePropertyChanged("LongShowKeyboard");
            }
        }
        #endregion
        #region 称重商品价格相关
        /// <summary>
        /// 小袋价格
        /// </summary>
        public virtual string Smallbag
        {
            // Bag prices are stored as strings that start empty, so each must be converted, with
            // the empty case handled, before it is used in arithmetic.
            get { return m_Smallbag; }
            set
            {
                m_Smallbag = value;
                this.RaisePropertyChanged("Smallbag");
            }
        }
        /// <summary>
        /// 中袋价格
        /// </summary>
        public virtual string Mediumbag
        {
            // Starts as an empty string, like the small-bag price.
            get { return m_Mediumbag; }
            set
            {
                m_Mediumbag = value;
                this.RaisePropertyChanged("Mediumbag");
            }
        }
        /// <summary>
        /// 大袋价格
        /// </summary>
        public virtual string Largebag
        {
            // Starts as an empty string, like the other two bag prices.
            get { return m_Largebag; }
            set
            {
                m_Largebag = value;
                this.RaisePropertyChanged("Largebag");
            }
        }
        #endregion

        #region 电子秤条码选中类型
        /// <summary>
        /// 电子秤条码选中类型【1：金额，2：重量】
        /// </summary>
        public string DigitalScaleBarSelType
        {
            // Starts as an empty string, which is neither of the documented codes 1 and 2, until a
            // value is assigned.
            get { return m_DigitalScaleBarSelType; }
            set
            {
                m_DigitalScaleBarSelType = value;
                this.RaisePropertyChanged("DigitalScaleBarSelType");
            }
        }

        /// <summary>
        /// 电子秤条码标识id【条码开头数字】
        /// </summary>
        public string DigitalScaleBarCodeId
        {
            // Starts as an empty string and is stored as text, so any leading zeros in the prefix
            // are kept.
            get { return m_DigitalScaleBarCodeId; }
            set
            {
                m_DigitalScaleBarCodeId = value;
                this.RaisePropertyChanged("DigitalScaleBarCodeId");
            }
        }

        #endregion

        #region 电子秤金额精度与重量精度

        /// <summary>
        /// 电子秤条码金额精度。
        /// </summary>
        public virtual string DigitalScaleAmountPrecision
        {
            // Starts as an empty string; this setter does not check the text.
            get { return m_DigitalScaleAmountPrecision; }
            set
            {
                m_DigitalScaleAmountPrecision = value;
                this.RaisePropertyChanged("DigitalScaleAmountPrecision");
            }
        }
        /// <summary>
        /// 电子秤条码重量精度。
        /// </summary>
        public virtual string DigitalScaleWeightPrecision
        {
            // Starts as an empty string, like the amount precision.
            get { return m_DigitalScaleWeightPrecision; }
            set
            {
                m_DigitalScaleWeightPrecision = value;
                this.RaisePropertyChanged("DigitalScaleWeightPrecision");
            }
        }

        #endregion

        #region 自助在线点单
        /// <summary>
        /// 主页1图片
        /// </summary>
        public virtual string SelfMainImg1
        {
            // Starts as an empty string; the setter stores any text, and the four SelfMainImg
            // properties are independent of one another.
            get { return m_SelfMainImg1; }
            set
            {
                m_SelfMainImg1 = value;
                this.RaisePropertyChanged("SelfMainImg1");
            }
        }
        /// <summary>
        /// 主页2图片
        /// </summary>
        public virtual string SelfMainImg2
        {
            // Starts as an empty string.
            get { return m_SelfMainImg2; }
            set
            {
                m_SelfMainImg2 = value;
                this.RaisePropertyChanged("SelfMainImg2");
            }
        }
        /// <summary>
        /// 主页3图片
        /// </summary>
        public virtual string SelfMainImg3
        {
            // Starts as an empty string.
            get { return m_SelfMainImg3; }
            set
            {
                m_SelfMainImg3 = value;
                this.RaisePropertyChanged("SelfMainImg3");
            }
        }
        /// <summary>
        /// 主页4图片
        /// </summary>
        public virtual string SelfMainImg4
        {
            // Starts as an empty string.
            get { return m_SelfMainImg4; }
            set
            {
                m_SelfMainImg4 = value;
                this.RaisePropertyChanged("SelfMainImg4");
            }
        }

        /// <summary>
        /// pos主页1图片
        /// </summary>
        public virtual string SelfPosMainImg1
        {
            // Kept apart from SelfMainImg1; assigning one never changes the other.
            get { return m_SelfPosMainImg1; }
            set
            {
                m_SelfPosMainImg1 = value;
                this.RaisePropertyChanged("SelfPosMainImg1");
            }
        }
        /// <summary>
        /// pos主页2图片
        /// </summary>
        public virtual string SelfPosMainImg2
        {
            // Starts as an empty string.
            get { return m_SelfPosMainImg2; }
            set
            {
                m_SelfPosMainImg2 = value;
                this.RaisePropertyChanged("SelfPosMainImg2");
            }
        }
        /// <summary>
        /// pos主页3图片
        /// </summary>
        public virtual string SelfPosMainImg3
        {
            // Starts as an empty string.
            get { return m_SelfPosMainImg3; }
            set
            {
                m_SelfPosMainImg3 = value;
                this.RaisePropertyChanged("SelfPosMainImg3");
            }
        }
        /// <summary>
        /// pos主页4图片
        /// </summary>
        public virtual string SelfPosMainImg4
        {
            // Starts as an empty string.
            get { return m_SelfPosMainImg4; }
            set
            {
                m_SelfPosMainImg4 = value;
                this.RaisePropertyChanged("SelfPosMainImg4");
            }
        }


        #endregion

        #endregion
        #endregion

        #region 变量定义
        /// <summary>
        /// 系统界面风格(蓝色：1，紫色：2，深紫：3，红色：4，金色：5，橙色：6，绿色：7)
        /// </summary>
        private string m_SystemStyle = "1";
        /// <summary>
        /// 显示商品类别方式(0：显示全部档，1：显示类别，2：显示柜组)
        /// </summary>
        private string m_ShowProductAllType = "1";
        /// <summary>
        /// 商品显示行数
        /// </summary>
        private int m_ProductRowCount;
        /// <summary>
        /// 商品显示列数
        /// </summary>
        private int m_ProductColumnCount;
        /// <summary>
        /// 库存时否允许超出库存销售(0不允许，1允许)
        /// </summary>
        private string m_OverStockPerSale = "1";
        /// <summary>
        /// 总部ID
        /// </summary>
        private int m_spid;
        /// <summary>
        /// 门店ID
        /// </summary>
        private int m_sid;
        /// <summary>
        /// 登录的用户信息
        /// </summary>
        private sys_user_Model m_SysUserModel = new sys_user_Model();
        /// <summary>
        /// 当前门店的信息
        /// </summary>
        private sys_store_Model m_StoreInfo = new sys_store_Model();
        /// <summary>
        /// 积分是否启用(0：启用  1：停用)
        /// </summary>
        private string m_SystemAutoAccumCount = "1";

        /// <summary>
        /// 是否开启第3方支付（支付宝，P2B,Wechat,RFI）
        /// </summary>
        private string m_IsOnlinePayway = "0";

        /// <summary>
        /// 刷卡器端口号
        /// </summary>
        private string m_CardReaderPort = "0";

        /// <summary>
        /// 读卡器波特率
        /// </summary>
        private string m_CardReaderBaudRate = "";
        /// <summary>
        /// 金额进位方式(0四舍五入，1四舍不入，2不舍不入，3全进为1，Q4舍六入1，5舍薄取整，6舍厚取整，7各角取整，8全进为2，9不进不退，B整数“9进1进”，d1位小数“9进1进”，2位小数'9进1进'A分成'99进1进')
        /// </summary>
        private string m_AmountHandleType = "1";

        /// <summary>
        /// 金额小数位数（0-6位,6位为原始金额）  
        /// </summary>
        private string m_AmountHandle = "0";
        /// <summary>
        /// 会员打折优惠 会员折上折（1启用，0停用）
        /// </summary>
        private string m_MemberDisByDiscount = "0";
        /// <summary>
        /// 消除金额尾数 - 结算向下取整位数（EE：关闭，FF：十位，T：一位，TT：十分位，
        /// TB：整角位，FB：五分位，BB：一分位，ZF：最小分位，B：特殊）
        /// </summary>
        private string m_TurnWorkMoney = "0";
        /// <summary>
        /// 零售不做100以下金额逢5減1,1,2減2,3,4減3,6,7減3,8,9減4操作
        /// </summary>
        private string m_RetLessHundred = "0";
        /// <summary>
        /// 整体优惠方式(1:整单优惠 2: 商品优惠 )
        /// </summary>
        private decimal m_discountamt = 0;
        /// <summary>
        /// 实付不足是否能做交易(不做实付、做实付、只做成功总额）
        /// </summary>
        private string m_PayAllMoney = "0";
        /// <summary>
        /// 实付不足是否能做交易(不做实付、做实付、只做成功总额）
        /// </summary>
        private string m_CardPayAllMoney = "1";
        /// <summary>
        /// 是否必须输入导购员，0不需要录入导购员(默认)、1必需录入导购员
        /// </summary>
        private string m_MustInputSalerName = "0";
        /// <summary>
        /// 是否启用会员隐私保护
        /// </summary>
        private string m_VipPrivateProtect = "0";
        /// <summary>
        /// 禁止会员储值金额为0(0:取消,1:禁止)
        /// </summary>
        private string m_ForbitMinForm = "0";
        /// <summary>
        /// 会员充值交易是否自动保存
        /// </summary>
        private string m_MemberChangeSaveValue = "1";
        /// <summary>
        /// 显示商品模式(0=文本,1=图片,2=二维码,3=文本+图片+二维码)
        /// </summary>
        private string m_ShowProductMode = "0";
        /// <summary>
        /// 商品显示字体大小
        /// </summary>
        private string m_ShowProductFontSize = "12";
        /// <summary>
        /// 是否是在线状态
        /// </summary>
        private bool m_IsOnline = true;
        /// <summary>
        /// 是否是列表模式（0：网格模式，1：列表模式）
        /// </summary>
        private string m_IsListMode = "0";

        #region 储值优惠
        /// <summary>
        ///  会员 是否启用储值优惠方式(1：生日优惠,0：储值优惠) 会员储值优惠方式 0启用生日优惠1启用充值优惠 这个开关会影响会员储值优惠功能
        /// </summary>
        private string m_vipdaytype = "0";

        /// <summary>
        /// 储值优惠方式(开关) 开或关生日优惠和充值储值优惠 
        /// </summary>
        private string m_vipdayset = "0000000000000000000000000000000";
        #endregion
        /// <summary>
        /// 特殊类商品单价提成(0∶关闭、1∶启用)
        /// </summary>
        private string m_SpecialProPoint = "0";

        /// <summary>
        /// 积分抵扣方式(0不启用积分 1按1分抵扣1元，2按1分抵扣0.5元，3按1分抵扣0.25元，4按1分抵扣0.2元，5按1分抵扣0.1元，6按1分抵扣0.05元)
        /// </summary>
        private string m_IntegralPoint = "0";

        /// <summary>
        /// 现金备用金(10：默认，  字符串类型)
        /// </summary>
        private string m_CashBill = "10";

        /// <summary>
        /// 是否打开副屏0-不开启(默认)1-开启   
        /// </summary>
        private int m_IsOpenDeputyScreen = 0;
        /// <summary>
        /// 现金流水自动保存时间(默认45分钟)
        /// </summary>
        private int m_CashFlowSaveTime = 45;
        /// <summary>
        /// 会员面板 快速寻找会员（0-当成输入框模式或1-需要上下键选择模式，2-标准模式）
        /// </summary>
        private int m_MemberFace = 0;
        /// <summary>
        /// Has no initializer, so ZMmainheight starts at 0.0.
        /// </summary>
        private double m_ZMmainheight;
        /// <summary>
        /// 多价格结算方式 0-不启用 1-启用
        /// </summary>
        private int m_MemberPriceLevel = 0;
        /// <summary>
        /// PF价格级别
        /// </summary>
        private int m_PFPriceLevel = 0;
        /// <summary>
        /// 收货供应商开关 0-可不录入供应商 1-必须录入供应商
        /// </summary>
        private int m_MustInputSupFlag = 0;
        /// <summary>
        /// 是否可改变价格
        /// </summary>
        private int m_ChangeProductPriceFlag = 0;
        /// <summary>
        /// 促销计算 0 每单 1 每件商品
        /// </summary>
        private int m_promotionitemset = 0;
        /// <summary>
        /// 乐刷的服务器连接方式 0使用升级的乐刷一点通服务器连接方式，1使用原始的旧服务器连接方式
        /// </summary>
        private string m_LeShuaServerType = "1";

        /// <summary>
        /// 开启自动扫枪防止收银员操作忘记记录支付码默认1开启，0关闭
        /// 系统自动启用扫枪 默认开启
        /// 以避免，收款输入记录不完整
        /// </summary>
        private string m_SystemAutoScanPayCode = "1";

        /// <summary>
        /// 开启快速归档模式默认为1 开启快速归档 0 普通归档
        /// </summary>
        private string m_EnableRapidArchiving = "1";

        /// <summary>
        /// 会员卡扣款方式 默认是扣储值
        /// MemberPayType                                Xml="MemberPayType"          Default_Value="1" Python_Value="0"/> MemberPayType
        /// </summary>
        private string m_MemberChangePayValue = "1";

        /// <summary>
        /// 商品子类型排行数量
        /// </summary>
        private int m_ProductSubTypeRowCount = 1;
        /// <summary>
        /// 营业员是否允许交班后重新登峰(1允许 0不允许)
        /// </summary>
        private string m_HandOverReLogin = "0";
        /// <summary>
        /// 交班 0正常交班，1关闭工作状态同时营业员退出登峰
        /// </summary>
        private string m_OpenDutyFunc = "0";
        /// <summary>
        /// 会员开卡时号码不输入自动赋值为1- 为0不开启(十位号码，全0)
        /// </summary>
        private string m_VipNotInputNo = "0";

        /// <summary>
        /// 商品显示条码列显示条码内容不输入自动赋值(条码,别名1,别名2)
        /// </summary>
        private string m_ShowBarColContent = "条码";
        /// <summary>
        /// 微信刷脸支付 开启微信刷脸支付 0关闭， 1开启
        /// </summary>
        private string m_StartWXFacePay = "0";
        /// <summary>
        /// 微信支付商户号
        /// </summary>
        private string m_WXFaceMchid = "";
        /// <summary>
        /// 微信支付应用ID
        /// </summary>
        private string m_WXFaceAppid = "";
        /// <summary>
        /// 微信刷脸【设备类型】刷脸支付设备类型 Windows微信刷脸设备、 Windows微信刷脸摄像头
        /// </summary>
        private string m_WXFacePayDevType = "Windows微信刷脸设备";
        /// <summary>
        /// 微信刷脸【回传IP】摄像头IP
        /// </summary>
        private string m_WXFacePayDevIP = "127.0.0.1";
        /// <summary>
        /// 支付音响设备号
        /// </summary>
        private string m_CloudPayDevNo = "";
        /// <summary>
        /// 是否显示热销商品 1 开启 0 关闭
        /// </summary>
        private string m_UseHotSaleProduct = "1";
        /// <summary>
        /// 商品批次销售管理 1 开启 0 关闭
        /// </summary>
        private string m_BatchSalesManagement = "1";
        /// <summary>
        /// 是否启用会员面孔方式
        /// </summary>
        private int m_MemberFaceVerify = 0;
        /// <summary>
        /// 键盘自动隐藏参数
        /// </summary>
        private int m_LongShowKeyboard = 0;
        #region 称重商品小中大袋价格
        /// <summary>
        /// 小袋价格
        /// </summary>
        private string m_Smallbag = "";
        /// <summary>
        /// 中袋价格
        /// </summary>
        private string m_Mediumbag = "";
        /// <summary>
        /// 大袋价格
        /// </summary>
        private string m_Largebag = "";
        #endregion
        #region 电子秤条码选中类型
        /// <summary>
        /// 电子秤条码选中类型【1：金额，2：重量】
        /// </summary>
        private string m_DigitalScaleBarSelType = "";
        /// <summary>
        /// 电子秤条码标识id【条码开头数字】
        /// </summary>
        private string m_DigitalScaleBarCodeId = "";
        #endregion

        #region 电子秤金额精度与重量精度

        /// <summary>
        /// 电子秤条码金额精度。
        /// </summary>
        private string m_DigitalScaleAmountPrecision = "";
        /// <summary>
        /// 电子秤条码重量精度。
        /// </summary>
        private string m_DigitalScaleWeightPrecision = "";

        #endregion

        #region 自助在线点单
        /// <summary>
        /// 外卖点所餐菜品页面图片1
        /// </summary>
        private string m_SelfMainImg1 = "";
        /// <summary>
        /// 外卖点所餐菜品页面图片2
        /// </summary>
        private string m_SelfMainImg2 = "";
        /// <summary>
        /// 外卖点所餐菜品页面图片3
        /// </summary>
        private string m_SelfMainImg3 = "";
        /// <summary>
        /// 外卖点所餐菜品页面图片4
        /// </summary>
        private string m_SelfMainImg4 = "";

        /// <summary>
        /// POS主菜单中点餐页面图片1
        /// </summary>
        private string m_SelfPosMainImg1 = "";
        /// <summary>
        /// POS主菜单中点餐页面图片2
        /// </summary>
        private string m_SelfPosMainImg2 = "";
        /// <summary>
        /// POS主菜单中点餐页面图片3
        /// </summary>
        private string m_SelfPosMainImg3 = "";
        /// <summary>
        /// POS主菜单中点餐页面图片4
        /// </summary>
        private string m_SelfPosMainImg4 = "";


        #endregion
        #endregion
    }
}
