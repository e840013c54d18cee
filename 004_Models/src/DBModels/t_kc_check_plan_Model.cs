/*
 * Holds one plan header as a bindable record: keys, bill id and number, plan name, a check type, a
 * type id and name, creator and signer ids, names and times, a status and a remark. Every property
 * is a plain field whose setter stores the value and then raises a change notice carrying the
 * property's name. Nothing is derived, validated or linked between properties, so, for example,
 * setting signname does not touch signtime or status.
 */
using System;

namespace Models.DBModels
{
    [Serializable]
    public class t_kc_check_plan_Model : NotificationObject
    {
        private long m_id;
        private int m_sid;
        private int m_spid;
        private int m_bsid;
        private string m_billid;
        private string m_billno;
        private string m_planname;
        /// <summary>
        /// checktype is a plain int with no meaning or range attached here. status is the same,
        /// unlike the modify and precheck masters, which map status 1 to a text label.
        /// </summary>
        private int m_checktype;
        /// <summary>
        /// typeid is a string here, whereas the product record's typeid is an int.
        /// </summary>
        private string m_typeid;
        private string m_typename;
        private string m_createid;
        private string m_createname;
        /// <summary>
        /// Until assigned, createtime and signtime hold DateTime.MinValue because the type cannot
        /// be null. Code that needs to detect an unset time must compare against that value.
        /// </summary>
        private DateTime m_createtime = default(DateTime);
        private string m_signid;
        private string m_signname;
        private DateTime m_signtime = default(DateTime);
        private int m_status;
        private string m_remark;

        public long id
        {
            get { return m_id; }
            set
            {
                m_id = value; RaisePropertyChanged("id");
            }
        }

        public int sid
        {
            get { return m_sid; }
            set
            {
                m_sid = value; RaisePropertyChanged("sid");
            }
        }

        public int spid
        {
            get { return m_spid; }
            set
            {
                m_spid = value; RaisePropertyChanged("spid");
            }
        }

        public int bsid
        {
            get { return m_bsid; }
            set
            {
                m_bsid = value; RaisePropertyChanged("bsid");
            }
        }

        public string billid
        {
            get { return m_billid; }
            set
            {
                m_billid = value; RaisePropertyChanged("billid");
            }
        }

        public string billno
        {
            get { return m_billno; }
            set
            {
                m_billno = value; RaisePropertyChanged("billno");
            }
        }

        public string planname
        {
            get { return m_planname; }
            set
            {
                m_planname = value; RaisePropertyChanged("planname");
            }
        }
        public int checktype
        {
            get { return m_checktype; }
            set
            {
                m_checktype = value; RaisePropertyChanged("checktype");
            }
        }
        public string typeid
        {
            get { return m_typeid; }
            set
            {
                m_typeid = value; RaisePropertyChanged("typeid");
            }
        }
        public string typename
        {
            get { return m_typename; }
            set
            {
                m_typename = value; RaisePropertyChanged("typename");
            }
        }
        public string createid
        {
            get { return m_createid; }
            set
            {
                m_createid = value; RaisePropertyChanged("createid");
            }
        }
        public string createname
        {
            get { return m_createname; }
            set
            {
                m_createname = value; RaisePropertyChanged("createname");
            }
        }
        public DateTime createtime
        {
            get { return m_createtime; }
            set
            {
                m_createtime = value; RaisePropertyChanged("createtime");
            }
        }
        public string signid
        {
            get { return m_signid; }
            set
            {
                m_signid = value; RaisePropertyChanged("signid");
            }
        }
        public string signname
        {
            get { return m_signname; }
            set
            {
                m_signname = value; RaisePropertyChanged("signname");
            }
        }
        public DateTime signtime
        {
            get { return m_signtime; }
            set
            {
                m_signtime = value; RaisePropertyChanged("signtime");
            }
        }

        /// <summary>
        /// Unlike the master models, no second notice follows, because this class has no text
        /// derived from status.
        /// </summary>
        public int status
        {
            get { return m_status; }
            set
            {
                m_status = value; RaisePropertyChanged("status");
            }
        }
        /// <summary>
        /// remark, like every string field in this class, has no initializer and reads null until
        /// set.
        /// </summary>
        public string remark
        {
            get { return m_remark; }
            set
            {
                m_remark = value; RaisePropertyChanged("remark");
            }
        }
    }
}
