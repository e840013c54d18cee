/*
 * Holds the header of a modify bill together with its lines: keys, bill id and number, creator and
 * signer details with times, a status, bill and out types, handler, receiver, remark, and a
 * DetailList of t_kc_modify_detail_Model rows. Setters store their value and raise a notice named
 * after the property. status drives the read-only text of statusdesc, so its setter raises a
 * notice for both names. DetailList is null until assigned and is a plain List, so adding or
 * removing lines raises no notice; only replacing the whole list does.
 */
using System;
using System.Collections.Generic;

namespace Models.DBModels
{
    [Serializable]
    public class t_kc_modify_master_Model : NotificationObject
    {

        private long m_id;
        private int m_spid;
        private int m_sid;
        private int m_bsid;
        private string m_billid;
        private string m_billno;
        private string m_createid;
        private string m_createname;
        /// <summary>
        /// createtime and signtime start at DateTime.MinValue and are never set automatically, for
        /// example when status changes.
        /// </summary>
        private DateTime m_createtime = default(DateTime);
        private string m_signid;
        private string m_signname;
        private DateTime m_signtime = default(DateTime);
        private int m_status;
        private string m_statusdesc;
        /// <summary>
        /// billtype and outtype are plain ints with no meaning or range attached in this class.
        /// </summary>
        private int m_billtype;
        private int m_outtype;
        private string m_handlerid;
        private string m_handlername;
        private string m_receiver;
        private string m_remark;

        /// <summary>
        /// m_DetailList has no initializer, so DetailList reads null on a new header. Code that
        /// iterates or adds lines must assign a list first.
        /// </summary>
        private List<t_kc_modify_detail_Model> m_DetailList;


        public long id
        {
            get { return m_id; }
            set
            {
                m_id = value; RaisePropertyChanged("id");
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

        public int sid
        {
            get { return m_sid; }
            set
            {
                m_sid = value; RaisePropertyChanged("sid");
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
        /// Only status 1 changes the text shown by statusdesc. Any other value is stored but reads
        /// back through statusdesc the same as 0.
        /// </summary>
        public int status
        {
            get { return m_status; }
            set
            {
                m_status = value;
                RaisePropertyChanged("status");
                // statusdesc is announced after status because its text is derived from m_status.
                // Without this line, bound views would keep showing the old label.
                RaisePropertyChanged("statusdesc");
            }
        }

        /// <summary>
        /// The text is recomputed from m_status on every read. Status 1 yields "已审核", and any other
        /// value, such as 0, 2 or -1, yields "未审核".
        /// </summary>
        public string statusdesc
        {
            get
            {
                switch (m_status)
                {
                    case 1:
                        return "已审核";
                    default:
                        return "未审核";
                }
            }
            set
            {
                m_statusdesc = value;
                RaisePropertyChanged("statusdesc");
            }
        }
        public int billtype
        {
            get { return m_billtype; }
            set
            {
                m_billtype = value; RaisePropertyChanged("billtype");
            }
        }

        public int outtype
        {
            get { return m_outtype; }
            set
            {
                m_outtype = value; RaisePropertyChanged("outtype");
            }
        }

        public string handlerid
        {
            get { return m_handlerid; }
            set
            {
                m_handlerid = value; RaisePropertyChanged("handlerid");
            }
        }

        public string handlername
        {
            get { return m_handlername; }
            set
            {
                m_handlername = value; RaisePropertyChanged("handlername");
            }
        }
        /// <summary>
        /// receiver is stored as free text; unlike handlerid and handlername, it has no paired id
        /// field.
        /// </summary>
        public string receiver
        {
            get { return m_receiver; }
            set
            {
                m_receiver = value; RaisePropertyChanged("receiver");
            }
        }
        public string remark
        {
            get { return m_remark; }
            set
            {
                m_remark = value; RaisePropertyChanged("remark");
            }
        }

        /// <summary>
        /// Assigning a new list raises the DetailList notice. Adding or removing items inside it
        /// does not, since List&lt;T&gt; has no change events. The list object is stored as given,
        /// so the caller and this model share the same instance.
        /// </summary>
        public List<t_kc_modify_detail_Model> DetailList
        {
            get { return m_DetailList; }
            set
            {
                m_DetailList = value; RaisePropertyChanged("DetailList");
            }
        }
    }
}
