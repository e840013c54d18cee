/*
 * Holds one supplier record: store numbers, supplier number, code and name, contact and bank
 * details, classification and salesman, opening balances, settlement terms, status, audit fields
 * and remark. It also has a selection flag and an import error text. Each setter stores the value
 * and calls RaisePropertyChanged with its own property name; no property depends on another. A new
 * instance already carries supplier number "0", the name 店内自采 (the store's own purchasing) and an
 * empty error text.
 */
using System;

namespace Models.DBModels
{
    [Serializable]
    public class t_supplier_info_Model : NotificationObject
    {
        #region 变量

        /// <summary>
        /// Selection state kept next to the record data. Its property is virtual, so a subclass can
        /// change how selection is read or stored.
        /// </summary>
        private bool m_IsSelected;
        private int m_id;
        private int m_sid;
        private int m_spid;
        /// <summary>
        /// Starts empty instead of null, so a caller can check for "no import error" with a plain
        /// empty-string test.
        /// </summary>
        private string m_ImportErrInfo = "";
        /// <summary>
        /// Defaults to "0". Together with the default name, a new instance stands for supplier "0"
        /// named 店内自采 until real data is assigned.
        /// </summary>
        private string m_supid = "0";
        private string m_code;
        /// <summary>
        /// Default name 店内自采 (bought by the store itself). Setting name does not reset supid, so
        /// the two can drift apart.
        /// </summary>
        private string m_name = "店内自采";
        private string m_mobile;
        private string m_fax;
        private string m_linkman;
        private string m_address;
        private string m_suptype;
        private string m_suptypename;
        private string m_suparea;
        private string m_salesmanid;
        private string m_salesmanname;
        private string m_bank;
        private string m_bankaccount;
        private string m_taxid;
        private string m_businesslicense;
        private string m_mnemoniccode;
        /// <summary>
        /// Kept as an int, not a bool, so any value can be stored. A new record holds 0.
        /// </summary>
        private int m_stopflag;
        /// <summary>
        /// advance, initamt and initamtflag are stored separately. Nothing here works out one from
        /// the others or checks the flag against the amounts.
        /// </summary>
        private decimal m_advance;
        private decimal m_initamt;
        private int m_initamtflag;
        /// <summary>
        /// These three fields hold the settlement terms. Their properties are spelled with a
        /// capital S, and the notification names use that capitalized spelling.
        /// </summary>
        private int m_settlementmethod;
        private int m_settlementdays;
        private int m_settlementdate;
        /// <summary>
        /// There is no initializer, so a new supplier starts at status 0 and is not 1 (enabled)
        /// until set.
        /// </summary>
        private int m_status;
        /// <summary>
        /// Both dates start at DateTime.MinValue, the same as default(DateTime).
        /// </summary>
        private DateTime m_createtime = DateTime.MinValue;
        private DateTime m_udpatetime = DateTime.MinValue;
        private string m_createid;
        private string m_createname;
        private string m_operid;
        private string m_opername;
        private string m_remark;
        /// <summary>
        /// Stored as an int flag. A new record holds 0.
        /// </summary>
        private int m_autocode;
        #endregion
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public t_supplier_info_Model()
        {
        }

        #endregion


        #region 属性
        /// <summary>
        /// Virtual, so a derived type can override how selection is stored or notified.
        /// </summary>
        public virtual bool IsSelected
        {
            get
            {
                return m_IsSelected;
            }
            set
            {
                m_IsSelected = value;
                RaisePropertyChanged("IsSelected");
            }
        }
        /// <summary>
        /// 主键
        /// </summary>
        public int id
        {
            get { return m_id; }
            set
            {
                m_id = value;
                RaisePropertyChanged("id");
            }
        }
        /// <summary>
        /// 门店编号
        /// </summary>
        public int sid
        {
            get { return m_sid; }
            set
            {
                m_sid = value;
                RaisePropertyChanged("sid");
            }
        }
        /// <summary>
        /// 总店编号
        /// </summary>
        public int spid
        {
            get { return m_spid; }
            set
            {
                m_spid = value;
                RaisePropertyChanged("spid");
            }
        }




        /// <summary>
        /// 导入错误信息
        /// </summary>
        public virtual string ImportErrInfo
        {
            // Virtual like IsSelected. The setter accepts null, which replaces the empty default.
            get
            {
                return m_ImportErrInfo;
            }
            set
            {
                m_ImportErrInfo = value;
                RaisePropertyChanged("ImportErrInfo");
            }
        }
        /// <summary>
        /// 供应商编号
        /// </summary>
        public string supid
        {
            // Kept as a string even though it holds a number. The default "0" is text, not an int.
            get { return m_supid; }
            set
            {
                m_supid = value;
                RaisePropertyChanged("supid");
            }
        }
        /// <summary>
        /// 供应商编码
        /// </summary>
        public string code
        {
            get { return m_code; }
            set
            {
                m_code = value;
                RaisePropertyChanged("code");
            }
        }
        /// <summary>
        /// 供应商名称
        /// </summary>
        public string name
        {
            // Reading name on a new instance returns 店内自采 until something assigns a different
            // value.
            get { return m_name; }
            set
            {
                m_name = value;
                RaisePropertyChanged("name");
            }
        }
        /// <summary>
        /// 联系手机
        /// </summary>
        public string mobile
        {
            get { return m_mobile; }
            set
            {
                m_mobile = value;
                RaisePropertyChanged("mobile");
            }
        }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string fax
        {
            get { return m_fax; }
            set
            {
                m_fax = value;
                RaisePropertyChanged("fax");
            }
        }
        /// <summary>
        /// 联系人
        /// </summary>
        public string linkman
        {
            get { return m_linkman; }
            set
            {
                m_linkman = value;
                RaisePropertyChanged("linkman");
            }
        }
        /// <summary>
        /// 地址
        /// </summary>
        public string address
        {
            get { return m_address; }
            set
            {
                m_address = value;
                RaisePropertyChanged("address");
            }
        }
        /// <summary>
        /// 供应商类别
        /// </summary>
        public string suptype
        {
            get { return m_suptype; }
            set
            {
                m_suptype = value;
                RaisePropertyChanged("suptype");
            }
        }
        /// <summary>
        /// 供应商类别名称
        /// </summary>
        public string suptypename
        {
            get { return m_suptypename; }
            set
            {
                m_suptypename = value;
                RaisePropertyChanged("suptypename");
            }
        }
        /// <summary>
        /// 供方区域
        /// </summary>
        public string suparea
        {
            get { return m_suparea; }
            set
            {
                m_suparea = value;
                RaisePropertyChanged("suparea");
            }
        }
        /// <summary>
        /// 专属业务员ID
        /// </summary>
        public string salesmanid
        {
            get { return m_salesmanid; }
            set
            {
                m_salesmanid = value;
                RaisePropertyChanged("salesmanid");
            }
        }
        /// <summary>
        /// 专属业务员姓名
        /// </summary>
        public string salesmanname
        {
            get { return m_salesmanname; }
            set
            {
                m_salesmanname = value;
                RaisePropertyChanged("salesmanname");
            }
        }
        /// <summary>
        /// 银行账号名称
        /// </summary>
        public string bank
        {
            get { return m_bank; }
            set
            {
                m_bank = value;
                RaisePropertyChanged("bank");
            }
        }
        /// <summary>
        /// 银行账号
        /// </summary>
        public string bankaccount
        {
            // Stored as a string, so leading zeros and separators in the account number are kept
            // as given.
            get { return m_bankaccount; }
            set
            {
                m_bankaccount = value;
                RaisePropertyChanged("bankaccount");
            }
        }
        /// <summary>
        /// 税号
        /// </summary>
        public string taxid
        {
            get { return m_taxid; }
            set
            {
                m_taxid = value;
                RaisePropertyChanged("taxid");
            }
        }
        /// <summary>
        /// 营业执照
        /// </summary>
        public string businesslicense
        {
            get { return m_businesslicense; }
            set
            {
                m_businesslicense = value;
                RaisePropertyChanged("businesslicense");
            }
        }
        /// <summary>
        /// 助记码
        /// </summary>
        public string mnemoniccode
        {
            get { return m_mnemoniccode; }
            set
            {
                m_mnemoniccode = value;
                RaisePropertyChanged("mnemoniccode");
            }
        }
        /// <summary>
        /// 是否停用
        /// </summary>
        public int stopflag
        {
            // The setter takes any int; only the doc comment says what the values mean.
            get { return m_stopflag; }
            set
            {
                m_stopflag = value;
                RaisePropertyChanged("stopflag");
            }
        }
        /// <summary>
        /// 期初预付余额
        /// </summary>
        public decimal advance
        {
            // advance, initamt and initamtflag are set one by one, and a change to one raises only
            // its own name.
            get { return m_advance; }
            set
            {
                m_advance = value;
                RaisePropertyChanged("advance");
            }
        }
        /// <summary>
        /// 期初应付余额
        /// </summary>
        public decimal initamt
        {
            get { return m_initamt; }
            set
            {
                m_initamt = value;
                RaisePropertyChanged("initamt");
            }
        }
        /// <summary>
        /// 期初余额标志
        /// </summary>
        public int initamtflag
        {
            get { return m_initamtflag; }
            set
            {
                m_initamtflag = value;
                RaisePropertyChanged("initamtflag");
            }
        }
        /// <summary>
        /// 结算方式
        /// </summary>
        public int Settlementmethod
        {
            // The notification name "Settlementmethod" matches the property's capitalized name,
            // which is what a binding must use; the field name is lowercase.
            get { return m_settlementmethod; }
            set
            {
                m_settlementmethod = value;
                RaisePropertyChanged("Settlementmethod");
            }
        }
        /// <summary>
        /// 结算天数(月结类型为1时)
        /// </summary>
        public int Settlementdays
        {
            // The doc comment ties this to settlement method 1, but the setter stores the value
            // whatever Settlementmethod holds.
            get { return m_settlementdays; }
            set
            {
                m_settlementdays = value;
                RaisePropertyChanged("Settlementdays");
            }
        }
        /// <summary>
        /// 结算日期(月结类型为2时)
        /// </summary>
        public int Settlementdate
        {
            // The doc comment ties this to settlement method 2; as with Settlementdays, nothing
            // here checks the method or the range of the value.
            get { return m_settlementdate; }
            set
            {
                m_settlementdate = value;
                RaisePropertyChanged("Settlementdate");
            }
        }
        /// <summary>
        /// 状态(1启用)
        /// </summary>
        public int status
        {
            get { return m_status; }
            set
            {
                m_status = value;
                RaisePropertyChanged("status");
            }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime createtime
        {
            get { return m_createtime; }
            set
            {
                m_createtime = value;
                RaisePropertyChanged("createtime");
            }
        }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime udpatetime
        {
            // The name is spelled udpatetime, and any binding or caller must use that spelling.
            get { return m_udpatetime; }
            set
            {
                m_udpatetime = value;
                RaisePropertyChanged("udpatetime");
            }
        }
        /// <summary>
        /// 创建人
        /// </summary>
        public string createid
        {
            get { return m_createid; }
            set
            {
                m_createid = value;
                RaisePropertyChanged("createid");
            }
        }
        /// <summary>
        /// 创建人姓名
        /// </summary>
        public string createname
        {
            get { return m_createname; }
            set
            {
                m_createname = value;
                RaisePropertyChanged("createname");
            }
        }
        /// <summary>
        /// 修改人
        /// </summary>
        public string operid
        {
            get { return m_operid; }
            set
            {
                m_operid = value;
                RaisePropertyChanged("operid");
            }
        }
        /// <summary>
        /// 修改人姓名
        /// </summary>
        public string opername
        {
            get { return m_opername; }
            set
            {
                m_opername = value;
                RaisePropertyChanged("opername");
            }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string remark
        {
            get { return m_remark; }
            set
            {
                m_remark = value;
                RaisePropertyChanged("remark");
            }
        }
        /// <summary>
        /// 是否自动分配编号
        /// </summary>
        public int autocode
        {
            // An int flag with no check. A new record holds 0.
            get { return m_autocode; }
            set
            {
                m_autocode = value;
                RaisePropertyChanged("autocode");
            }
        }


        #endregion
    }
}
