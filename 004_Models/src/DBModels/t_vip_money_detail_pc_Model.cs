/*
 * Holds one member recharge record: the member's id, number and name, an amount, a type code, the
 * payment method's id and name, the operator and a creation time. Each setter stores its value and
 * calls RaisePropertyChanged with the property's name. There are no derived properties, and the
 * helper region is empty.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;

namespace Models.DBModels
{
    /// <summary>
    /// 会员充值记录V1数据实体类
    /// </summary>
    [Serializable]
    public class t_vip_money_detail_pc_Model : NotificationObject
    {
        #region 属性

        #region 公有属性

        /// <summary>
        /// The key is an int here, while the count-card and recharge-scope models use long for id.
        /// </summary>
        private int m_id = default(int);

        public int id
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

        private string m_vipid = default(string);

        public string vipid
        {
            get { return m_vipid; }
            set { m_vipid = value; RaisePropertyChanged("vipid"); }
        }

        private string m_vipno = default(string);

        public string vipno
        {
            get { return m_vipno; }
            set { m_vipno = value; RaisePropertyChanged("vipno"); }
        }

        private string m_vipname = default(string);

        public string vipname
        {
            get { return m_vipname; }
            set { m_vipname = value; RaisePropertyChanged("vipname"); }
        }

        /// <summary>
        /// A plain decimal with no sign or range check in this class.
        /// </summary>
        private decimal m_rramt = default(decimal);

        public decimal rramt
        {
            get { return m_rramt; }
            set { m_rramt = value; RaisePropertyChanged("rramt"); }
        }

        /// <summary>
        /// An int code with no constants or validation here. Its meaning is set by the code that
        /// reads and writes it.
        /// </summary>
        private int m_itype = default(int);

        public int itype
        {
            get { return m_itype; }
            set { m_itype = value; RaisePropertyChanged("itype"); }
        }

        /// <summary>
        /// The payment method is kept as both an id and a name, and the two setters are
        /// independent, so nothing keeps them matched.
        /// </summary>
        private string m_payid = default(string);

        public string payid
        {
            get { return m_payid; }
            set { m_payid = value; RaisePropertyChanged("payid"); }
        }

        private string m_payname = default(string);

        public string payname
        {
            get { return m_payname; }
            set { m_payname = value; RaisePropertyChanged("payname"); }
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

        /// <summary>
        /// Not nullable, so an unset value reads as DateTime.MinValue rather than null.
        /// </summary>
        DateTime m_createtime = default(DateTime);

        public DateTime createtime
        {
            get { return m_createtime; }
            set { m_createtime = value; RaisePropertyChanged("createtime"); }
        } 
        #endregion

        #region 辅助属性



        #endregion
        #endregion

    }
}
