/*
 * Holds one operator login record: store and master-record IDs, operator ID, code and name, login
 * time, a login flag and an amount. Each setter stores its value and calls the inherited
 * RaisePropertyChanged with its own name. No property is computed from another.
 */
using System;

namespace Models.DBModels
{
    [Serializable]
    public  class t_sale_login_Model : NotificationObject
    {
        private int m_id;
        /// <summary>
        /// ID
        /// 
        /// </summary>
        public int id
        {
            get { return m_id; }
            set { m_id = value; RaisePropertyChanged("id"); }
        }
        private int m_sid;
        /// <summary>
        /// 导购信息主表ID
        /// 
        /// </summary>
        public int sid
        {
            get { return m_sid; }
            set { m_sid = value; RaisePropertyChanged("sid"); }
        }
        private int m_spid;
        /// <summary>
        /// 门店ID
        /// 
        /// </summary>
        public int spid
        {
            get { return m_spid; }
            set { m_spid = value; RaisePropertyChanged("spid"); }
        }
        private string m_operid;
        /// <summary>
        /// 收银员ID
        /// 
        /// </summary>
        public string operid
        {
            get { return m_operid; }
            set { m_operid = value; RaisePropertyChanged("operid"); }
        }
        private string m_opername;
        /// <summary>
        /// 收银员
        /// 
        /// </summary>
        public string opername
        {
            get { return m_opername; }
            set { m_opername = value; RaisePropertyChanged("opername"); }
        }
        /// <summary>
        /// new DateTime() is DateTime.MinValue, so an unset login time reads as the minimum date
        /// rather than null.
        /// </summary>
        private DateTime m_logintime = new DateTime();
        /// <summary>
        /// 登陆时间
        /// 
        /// </summary>
        public DateTime logintime
        {
            get { return m_logintime; }
            set { m_logintime = value; RaisePropertyChanged("logintime"); }
        }
        /// <summary>
        /// Plain int starting at 0; this class gives no meaning to particular values.
        /// </summary>
        private int m_dutyflag;
        /// <summary>
        /// 登陆标志
        /// 
        /// </summary>
        public int dutyflag
        {
            get { return m_dutyflag; }
            set { m_dutyflag = value; RaisePropertyChanged("dutyflag"); }
        }

        private string m_opercode;
        /// <summary>
        /// 操作员工号
        /// 
        /// </summary>
        public string opercode
        {
            get { return m_opercode; }
            set { m_opercode = value; RaisePropertyChanged("opercode"); }
        }

        /// <summary>
        /// Starts at 0; this class neither computes nor checks it.
        /// </summary>
        private decimal m_dutyamt;
        public decimal dutyamt
        {
            get { return this.m_dutyamt; }
            set { this.m_dutyamt = value; RaisePropertyChanged("dutyamt"); }
        }
    }
}
