/*
 * Holds one flow record of thirteen values, each in a private field whose setter stores the value
 * and then calls the inherited RaisePropertyChanged with the property name. appupdateflag starts
 * at 1 and createtime is explicitly initialised; all other fields start at null or zero. Nothing
 * is validated or derived, so amt, the ids and the flags hold exactly what callers assign.
 */
namespace Models.DBModels
{
    using System;
    using System.Runtime.CompilerServices;

    [Serializable]
    public class t_halfdraw_flow_Model : NotificationObject
    {
        /// <summary>
        /// appupdateflag starts at 1 here, whereas the appupdateflag of t_bi_type_Model starts at
        /// 0, so a new instance of each type reports a different value.
        /// </summary>
        private int m_appupdateflag = 1;
        /// <summary>
        /// amt is a decimal with no sign check; both 50 and -50 are stored and notified as given.
        /// </summary>
        private decimal m_amt;
        private string m_cashid;
        private string m_cashname;
        /// <summary>
        /// new DateTime() equals default(DateTime); createtime is not set to the current time, so
        /// it reads DateTime.MinValue until assigned.
        /// </summary>
        private DateTime m_createtime = new DateTime();
        private int m_id;
        private string m_machno;
        private string m_memo;
        private string m_opername;
        private string m_operid;
        private int m_spid;
        private int m_sid;
        private int m_upflag;

        /// <summary>
        /// The only virtual member of this class, so a subclass can override it; an override that
        /// skips the base setter raises no notification.
        /// </summary>
        public virtual int appupdateflag
        {
            get
            {
                return this.m_appupdateflag;
            }
            set
            {
                this.m_appupdateflag = value;
                this.RaisePropertyChanged("appupdateflag");
            }
        }

        public decimal amt
        {
            get
            {
                return this.m_amt;
            }
            set
            {
                this.m_amt = value;
                this.RaisePropertyChanged("amt");
            }
        }

        /// <summary>
        /// cashid and cashname are separate strings, as are operid and opername; assigning an id
        /// does not fill the name.
        /// </summary>
        public string cashid
        {
            get
            {
                return this.m_cashid;
            }
            set
            {
                this.m_cashid = value;
                this.RaisePropertyChanged("cashid");
            }
        }

        public string cashname
        {
            get
            {
                return this.m_cashname;
            }
            set
            {
                this.m_cashname = value;
                this.RaisePropertyChanged("cashname");
            }
        }

        public DateTime createtime
        {
            get
            {
                return this.m_createtime;
            }
            set
            {
                this.m_createtime = value;
                this.RaisePropertyChanged("createtime");
            }
        }

        public int id
        {
            get
            {
                return this.m_id;
            }
            set
            {
                this.m_id = value;
                this.RaisePropertyChanged("id");
            }
        }

        /// <summary>
        /// machno is free text with no format check.
        /// </summary>
        public string machno
        {
            get
            {
                return this.m_machno;
            }
            set
            {
                this.m_machno = value;
                this.RaisePropertyChanged("machno");
            }
        }

        public string memo
        {
            get
            {
                return this.m_memo;
            }
            set
            {
                this.m_memo = value;
                this.RaisePropertyChanged("memo");
            }
        }

        public string opername
        {
            get
            {
                return this.m_opername;
            }
            set
            {
                this.m_opername = value;
                this.RaisePropertyChanged("opername");
            }
        }

        public string operid
        {
            get
            {
                return this.m_operid;
            }
            set
            {
                this.m_operid = value;
                this.RaisePropertyChanged("operid");
            }
        }

        public int spid
        {
            get
            {
                return this.m_spid;
            }
            set
            {
                this.m_spid = value;
                this.RaisePropertyChanged("spid");
            }
        }

        public int sid
        {
            get
            {
                return this.m_sid;
            }
            set
            {
                this.m_sid = value;
                this.RaisePropertyChanged("sid");
            }
        }

        /// <summary>
        /// upflag starts at 0 and is independent of appupdateflag; setting one does not change or
        /// notify the other.
        /// </summary>
        public int upflag
        {
            get
            {
                return this.m_upflag;
            }
            set
            {
                this.m_upflag = value;
                this.RaisePropertyChanged("upflag");
            }
        }
    }
}
