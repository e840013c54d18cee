/*
 * Holds one recharge setting row: a type id, a money range from frommoney to tomoney, a recharge
 * type with its set value and a points value, a memo, a stop flag, status, timestamps and the
 * operator. Each setter stores its value and calls RaisePropertyChanged with its own name. Numbers
 * start at zero and strings at null. No member applies the setting, and nothing here compares an
 * amount against the range.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;

namespace Models.DBModels
{
    /// <summary>
    /// 会员充值设置（全场记录表）数据实体类
    /// </summary>
    [Serializable]
    public class t_vip_recharge_scope_Model : NotificationObject
    {
        #region 属性

        #region 公有属性

        private long m_id = default(long);

        public long id
        {
            get { return m_id; }
            set { m_id = value; RaisePropertyChanged("id"); }
        }

        private int m_spid = default(int);

        public int spid
        {
            get { return m_spid; }
            set { m_spid = value; RaisePropertyChanged("spid"); }
        }

        private int m_sid = default(int);

        public int sid
        {
            get { return m_sid; }
            set { m_sid = value; RaisePropertyChanged("sid"); }
        }

        /// <summary>
        /// typeid is text while id here is a long. Nothing in this class links typeid to a member
        /// type record.
        /// </summary>
        private string m_typeid = default(string);

        public string typeid
        {
            get { return m_typeid; }
            set { m_typeid = value; RaisePropertyChanged("typeid"); }
        }

        /// <summary>
        /// The lower bound of the range. Nothing here requires frommoney to be at or below tomoney,
        /// or says whether either end is inclusive.
        /// </summary>
        private decimal m_frommoney = default(decimal);

        public decimal frommoney
        {
            get { return m_frommoney; }
            set { m_frommoney = value; RaisePropertyChanged("frommoney"); }
        }

        private decimal m_tomoney = default(decimal);

        public decimal tomoney
        {
            get { return m_tomoney; }
            set { m_tomoney = value; RaisePropertyChanged("tomoney"); }
        }

        /// <summary>
        /// rechargetype and rechargeset are stored side by side, and this class does not interpret
        /// either.
        /// </summary>
        private int m_rechargetype = default(int);

        public int rechargetype
        {
            get { return m_rechargetype; }
            set { m_rechargetype = value; RaisePropertyChanged("rechargetype"); }
        }

        private decimal m_rechargeset = default(decimal);

        public decimal rechargeset
        {
            get { return m_rechargeset; }
            set { m_rechargeset = value; RaisePropertyChanged("rechargeset"); }
        }

        /// <summary>
        /// The name passed to RaisePropertyChanged is exactly rechargpoint, so any binding must use
        /// that spelling.
        /// </summary>
        private decimal m_rechargpoint = default(decimal);

        public decimal rechargpoint
        {
            get { return m_rechargpoint; }
            set { m_rechargpoint = value; RaisePropertyChanged("rechargpoint"); }
        }

        private string m_memo = default(string);

        public string memo
        {
            get { return m_memo; }
            set { m_memo = value; RaisePropertyChanged("memo"); }
        }

        /// <summary>
        /// stopflag and status are two separate ints, both starting at 0, and no code here links
        /// them.
        /// </summary>
        private int m_stopflag = default(int);

        public int stopflag
        {
            get { return m_stopflag; }
            set { m_stopflag = value; RaisePropertyChanged("stopflag"); }
        }

        private int m_status = default(int);

        public int status
        {
            get { return m_status; }
            set { m_status = value; RaisePropertyChanged("status"); }
        }

        /// <summary>
        /// Both timestamps are non-nullable and start at DateTime.MinValue until set.
        /// </summary>
        DateTime m_createtime = default(DateTime);

        public DateTime createtime
        {
            get { return m_createtime; }
            set { m_createtime = value; RaisePropertyChanged("createtime"); }
        }

        DateTime m_updatetime = default(DateTime);

        public DateTime updatetime
        {
            get { return m_updatetime; }
            set { m_updatetime = value; RaisePropertyChanged("updatetime"); }
        }

        private string m_operid = default(string);

        public string operid
        {
            get { return m_operid; }
            set { m_operid = value; RaisePropertyChanged("operid"); }
        }

        private string m_opername = default(string);

        public string opername
        {
            get { return m_opername; }
            set { m_opername = value; RaisePropertyChanged("opername"); }
        }
        #endregion

        #region 辅助属性



        #endregion
        #endregion

    }
}
