/*
 * Defines a count-card rule for one member card type and product: how many uses it grants, how
 * long it stays valid, its order and status, plus audit fields, the product name and the original
 * count. Most setters store the value and raise their own name. validflag and validday also raise
 * validdate, because the validdate getter rebuilds its text from those two fields when validflag
 * is 2. status starts at 1, and the expiry is kept as text rather than as a DateTime.
 */
using System;

namespace Models.DBModels
{
    [Serializable]
    public class t_vip_cardnum_set_Model : NotificationObject
    {
        #region 变量
        private int m_id;

        private int m_spid;

        private int m_sid;

        private string m_typeid;

        private string m_productid;

        /// <summary>
        /// A decimal. The doc comment gives -1 as unlimited, but no code here treats -1 differently
        /// from any other number.
        /// </summary>
        private decimal m_cardnum;

        private int m_validflag;

        private int m_validday;

        private int m_isort;

        /// <summary>
        /// Initialized to 1, so a new rule starts in the first state of the doc comment's 1 or 2.
        /// </summary>
        private int m_status = 1;


        private DateTime m_createtime = DateTime.MinValue;

        private DateTime m_updatetime = DateTime.MinValue;

        private string m_operid;

        private string m_opername;

        private string m_productname;

        /// <summary>
        /// Text that stays null until it is set, or until it is read while validflag is 2.
        /// </summary>
        private string m_validdate;

        /// <summary>
        /// Kept apart from cardnum; nothing here copies one into the other.
        /// </summary>
        private decimal m_cardnumorg;


        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public t_vip_cardnum_set_Model()
        {
        }

        #endregion

        #region 属性
        /// <summary>
        /// 标识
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
        /// 会员卡类型id
        /// </summary>
        public string typeid
        {
            get { return m_typeid; }
            set
            {
                m_typeid = value;
                RaisePropertyChanged("typeid");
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
        /// 卡非赠送送次数(-1表示无限)
        /// </summary>
        public decimal cardnum
        {
            get { return m_cardnum; }
            set
            {
                m_cardnum = value;
                RaisePropertyChanged("cardnum");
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
                // validdate is raised too, since the validflag value decides whether validdate is
                // recomputed or returned as stored.
                m_validflag = value;
                RaisePropertyChanged("validflag");
                RaisePropertyChanged("validdate");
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
                // validdate is raised too, since with validflag 2 the expiry is today plus
                // validday.
                m_validday = value;
                RaisePropertyChanged("validday");
                RaisePropertyChanged("validdate");
            }
        }
        /// <summary>
        /// 序号
        /// </summary>
        public int isort
        {
            get { return m_isort; }
            set
            {
                m_isort = value;
                RaisePropertyChanged("isort");
            }
        }
        /// <summary>
        /// (1启划2禁用)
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
        public DateTime updatetime
        {
            get { return m_updatetime; }
            set
            {
                m_updatetime = value;
                RaisePropertyChanged("updatetime");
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
        /// 有效期限额
        /// </summary>
        public string validdate
        {
            get
            {
                // For a card valid for a number of days (validflag 2) the date is rebuilt on every
                // read from today: with validday 30 a read returns today plus 30 days. A permanent
                // card (1) and a card with a set expiry date (3) return the stored text unchanged.
                if (m_validflag == 2)
                {
                    // The computed text is also written back into m_validdate. If validflag later
                    // changes from 2 to 3, the last computed date stays until the setter replaces
                    // it. validday 0 gives today's date and a negative number gives a past date.
                    m_validdate = System.DateTime.Now.AddDays(m_validday).ToString("yyyy-MM-dd");
                }
                return m_validdate;
            }
            set
            {
                // A value set here is returned only while validflag is not 2; with flag 2 the next
                // read overwrites it.
                m_validdate = value;
                RaisePropertyChanged("validdate");
            }
        }

        /// <summary>
        /// 原赠送次数
        /// </summary>
        public decimal cardnumorg
        {
            get
            {
                // Returned as stored. Nothing in this class keeps it in step with cardnum.
                return m_cardnumorg;
            }
            set
            {
                m_cardnumorg = value;
                RaisePropertyChanged("cardnumorg");
            }
        }
        #endregion
    }
}
