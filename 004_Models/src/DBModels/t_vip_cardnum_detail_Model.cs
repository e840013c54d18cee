/*
 * Records one change to a member's count card for a product: uses added and uses consumed, the
 * validity rule, when and by whom, the bill number and the kind of operation. Every setter stores
 * the value and raises its own name only. Nothing in this class works out a remaining count from
 * addnum and decnum, and none of the code values is checked.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// 会员卡次数明细表
    /// </summary>
    [Serializable]
    public class t_vip_cardnum_detail_Model : NotificationObject
    {
        #region 变量
        /// <summary>
        /// A long, unlike the int id of the card set and combo models.
        /// </summary>
        private long m_id;

        private int m_spid;

        private int m_sid;

        private string m_vipid;

        private string m_vipno;

        private string m_vipname;

        private string m_productid;

        private string m_productname;

        /// <summary>
        /// Counts are decimals, so fractional values can be stored. addnum and decnum are separate
        /// fields; a row may carry either or both, and nothing here subtracts one from the other.
        /// </summary>
        private decimal m_addnum;

        private decimal m_decnum;

        /// <summary>
        /// Takes any int. The doc comment gives 1 to 3, and a new row holds 0, which is none of
        /// them.
        /// </summary>
        private int m_validflag;

        /// <summary>
        /// Only meaningful when validflag is 2, according to the doc comment; it is stored whatever
        /// validflag holds.
        /// </summary>
        private int m_validday;

        /// <summary>
        /// Starts at DateTime.MinValue until the change is stamped.
        /// </summary>
        private DateTime m_createtime = DateTime.MinValue;

        private string m_operid;

        private string m_opername;

        private string m_billno;
        /// <summary>
        /// The doc comment gives 1, 2, 3 and 99. A new row holds 0, and the setter accepts any int.
        /// </summary>
        private int m_opertype;


        #endregion
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public t_vip_cardnum_detail_Model()
        {
        }

        #endregion



        #region 属性
        /// <summary>
        /// 标识
        /// </summary>
        public long id
        {
            get { return m_id; }
            set
            {
                m_id = value;
                RaisePropertyChanged("id");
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
        /// 会员id
        /// </summary>
        public string vipid
        {
            get { return m_vipid; }
            set
            {
                m_vipid = value;
                RaisePropertyChanged("vipid");
            }
        }
        /// <summary>
        /// 会员号
        /// </summary>
        public string vipno
        {
            get { return m_vipno; }
            set
            {
                m_vipno = value;
                RaisePropertyChanged("vipno");
            }
        }
        /// <summary>
        /// 会员姓名
        /// </summary>
        public string vipname
        {
            get { return m_vipname; }
            set
            {
                m_vipname = value;
                RaisePropertyChanged("vipname");
            }
        }
        /// <summary>
        /// 货号
        /// </summary>
        public string productid
        {
            get { return m_productid; }
            set
            {
                m_productid = value;
                RaisePropertyChanged("productid");
            }
        }
        /// <summary>
        /// 货品名称
        /// </summary>
        public string productname
        {
            get { return m_productname; }
            set
            {
                m_productname = value;
                RaisePropertyChanged("productname");
            }
        }
        /// <summary>
        /// 充值次数
        /// </summary>
        public decimal addnum
        {
            get { return m_addnum; }
            set
            {
                m_addnum = value;
                RaisePropertyChanged("addnum");
            }
        }
        /// <summary>
        /// 消费次数
        /// </summary>
        public decimal decnum
        {
            get { return m_decnum; }
            set
            {
                m_decnum = value;
                RaisePropertyChanged("decnum");
            }
        }
        /// <summary>
        /// 有效期限类型(1永久2指定天数3指定过期日)
        /// </summary>
        public int validflag
        {
            get { return m_validflag; }
            set
            {
                m_validflag = value;
                RaisePropertyChanged("validflag");
            }
        }
        /// <summary>
        /// 次卡可用天数
        /// </summary>
        public int validday
        {
            get { return m_validday; }
            set
            {
                m_validday = value;
                RaisePropertyChanged("validday");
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
        /// 操作员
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
        /// 操作员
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
        /// 单据编号
        /// </summary>
        public string billno
        {
            get { return m_billno; }
            set
            {
                m_billno = value;
                RaisePropertyChanged("billno");
            }
        }
        /// <summary>
        /// 操作类型(1赠送2刷卡3手工 99强制日结)
        /// </summary>
        public int opertype
        {
            get { return m_opertype; }
            set
            {
                m_opertype = value;
                RaisePropertyChanged("opertype");
            }
        }

        #endregion
    }
}
