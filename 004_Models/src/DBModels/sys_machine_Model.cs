/*
 * Holds one machine record as a set of notifying properties: numeric ids, code, name, serial
 * number, the last address, user and time recorded, a stop flag, two int balance fields, a notify
 * text and a getmallorder flag. Each setter stores its value and then calls RaisePropertyChanged
 * with the matching property name; nothing is validated or computed from other fields. The class
 * is marked Serializable.
 */
using System;

namespace Models.DBModels
{
    [Serializable]
    public class sys_machine_Model : NotificationObject
    {
        private int m_id;
        public int id
        {
            get { return m_id; }
            set
            {
                m_id = value;
                this.RaisePropertyChanged("id");
            }
        }
        private int m_sid;
        public int sid
        {
            get { return m_sid; }
            set
            {
                m_sid = value;
                this.RaisePropertyChanged("sid");
            }
        }
        private int m_spid;
        public int spid
        {
            get { return m_spid; }
            set
            {
                m_spid = value;
                this.RaisePropertyChanged("spid");
            }
        }
        private string m_code;
        public string code
        {
            get { return m_code; }
            set
            {
                m_code = value;
                this.RaisePropertyChanged("code");
            }
        }
        private string m_name;
        public string name
        {
            get { return m_name; }
            set
            {
                m_name = value;
                this.RaisePropertyChanged("name");
            }
        }
        private string m_serialno;
        public string serialno
        {
            get { return m_serialno; }
            set
            {
                m_serialno = value;
                this.RaisePropertyChanged("serialno");
            }
        }
        private string m_lastip;
        public string lastip
        {
            get { return m_lastip; }
            set
            {
                m_lastip = value;
                this.RaisePropertyChanged("lastip");
            }
        }
        private string m_lastuser;
        public string lastuser
        {
            get { return m_lastuser; }
            set
            {
                m_lastuser = value;
                this.RaisePropertyChanged("lastuser");
            }
        }

        /// <summary>
        /// new DateTime() gives the default DateTime value, DateTime.MinValue, so lasttime reads as
        /// that minimum until a real time is assigned.
        /// </summary>
        private DateTime m_lasttime = new DateTime();
        public DateTime lasttime
        {
            get { return m_lasttime; }
            set
            {
                m_lasttime = value;
                this.RaisePropertyChanged("lasttime");
            }
        }
        /// <summary>
        /// An int with no range check; any value, not only 0 or 1, is stored.
        /// </summary>
        private int m_stopflag;
        public int stopflag
        {
            get { return m_stopflag; }
            set
            {
                m_stopflag = value;
                this.RaisePropertyChanged("stopflag");
            }
        }
        private int m_vipmoney;
        /// <summary>
        /// 内存余额，必须和数据库中的一致，故取消自动计算列
        /// </summary>
        public int vipmoney
        {
            // Being an int, vipmoney holds whole numbers only, so a fractional amount must be
            // scaled or rounded before it is assigned; nothing here updates it from other fields.
            get { return m_vipmoney; }
            set
            {
                m_vipmoney = value;
                this.RaisePropertyChanged("vipmoney");
            }
        }
        private int m_vipcharge;
        /// <summary>
        /// 内存余额，必须和数据库中的一致，故取消自动计算列
        /// </summary>
        public int vipcharge
        {
            // Also an int, and independent of vipmoney; assigning one never changes the other.
            get { return m_vipcharge; }
            set
            {
                m_vipcharge = value;
                this.RaisePropertyChanged("vipcharge");
            }
        }
        private string m_notify;
        public string notify
        {
            get { return m_notify; }
            set
            {
                m_notify = value;
                this.RaisePropertyChanged("notify");
            }
        }
        private int m_getmallorder;
        public int getmallorder
        {
            get { return m_getmallorder; }
            set
            {
                m_getmallorder = value;
                // An int flag with no initializer, so it starts at 0.
                this.RaisePropertyChanged("getmallorder");
            }
        }
    }
}
