/*
 * Holds one entry that links a member card type (id, code and name) to a sale amount, with status,
 * operator, timestamps and a selection flag. Each setter stores the value and calls
 * RaisePropertyChanged with its own name only, and no property is derived from another. status
 * starts at 1, so a new entry is in the first state of the doc comment's 1 or 2 until set
 * otherwise.
 */
using System;

namespace Models.DBModels
{
    [Serializable]
    public class t_vip_cardnum_combo_Model : NotificationObject
    {
        #region 变量
        private int m_id;

        private int m_spid;

        private int m_sid;

        private string m_typeid;

        private string m_typecode;

        private string m_typename;

        /// <summary>
        /// A decimal with no range check, so zero or negative amounts are stored as given.
        /// </summary>
        private decimal m_salemoney;

        /// <summary>
        /// Initialized to 1, unlike the other int fields, so a new entry does not start at 0.
        /// </summary>
        private int m_status = 1;


        /// <summary>
        /// Both dates start at DateTime.MinValue, the same as default(DateTime).
        /// </summary>
        private DateTime m_createtime = DateTime.MinValue;

        private DateTime m_updatetime = DateTime.MinValue;

        private string m_operid;

        private string m_opername;

        /// <summary>
        /// Selection state for the entry. A new instance is not selected (false).
        /// </summary>
        private bool m_IsSelected;

        #endregion
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public t_vip_cardnum_combo_Model()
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
        /// typecode sits beside typeid and typename, and nothing here keeps the three consistent.
        /// </summary>
        public string typecode
        {
            get { return m_typecode; }
            set
            {
                m_typecode = value;
                RaisePropertyChanged("typecode");
            }
        }
        /// <summary>
        /// 会员卡类型名称
        /// </summary>
        public string typename
        {
            get { return m_typename; }
            set
            {
                m_typename = value;
                RaisePropertyChanged("typename");
            }
        }
        /// <summary>
        /// 销售金额
        /// </summary>
        public decimal salemoney
        {
            get { return m_salemoney; }
            set
            {
                m_salemoney = value;
                RaisePropertyChanged("salemoney");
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
        /// 操作人姓名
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
        /// Virtual, so a derived type can override how selection is read or stored.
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

        #endregion
    }
}
