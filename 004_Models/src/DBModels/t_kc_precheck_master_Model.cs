/*
 * Holds the header of a precheck bill with its lines: keys, bill id and number, creator and signer
 * details with times, a status with derived text, plan id and name, bill type, type id, brand,
 * rack number, remark, and a DetailList of t_kc_precheck_detail_Model rows. Setters store their
 * value and raise a notice named after the property. The status setter also announces statusdesc,
 * whose text comes from status. DetailList is null until assigned, and only replacing the whole
 * list raises a notice.
 */
using System;
using System.Collections.Generic;

namespace Models.DBModels
{
    [Serializable]
    public class t_kc_precheck_master_Model : NotificationObject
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
        /// createtime and signtime start at DateTime.MinValue and are not set when status changes.
        /// </summary>
        private DateTime m_createtime = default(DateTime);
        private string m_signid;
        private string m_signname;
        private DateTime m_signtime = default(DateTime);
        private int m_status;
        private string m_statusdesc;
        /// <summary>
        /// planid and planname are stored independently; setting one does not look up or change the
        /// other.
        /// </summary>
        private string m_planid;
        private string m_planname;
        private int m_billtype;
        /// <summary>
        /// typeid, brand and rackno are free strings that read null until set, and nothing here
        /// checks them against the detail lines.
        /// </summary>
        private string m_typeid;
        private string m_brand;
        private string m_rackno;
        private string m_remark;

        /// <summary>
        /// m_DetailList has no initializer, so DetailList is null on a new header and must be
        /// assigned before lines are added.
        /// </summary>
        private List<t_kc_precheck_detail_Model> m_DetailList;

        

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

        public int status
        {
            get { return m_status; }
            set
            {
                m_status = value;
                RaisePropertyChanged("status");
                // statusdesc is announced after status so views re-read the label derived from the
                // new m_status.
                RaisePropertyChanged("statusdesc");
            }
        }

        /// <summary>
        /// The text is recomputed on every read: status 1 yields "已审核", and every other value, such
        /// as 0 or 2, yields "未审核".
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
        public string planid
        {
            get { return m_planid; }
            set
            {
                m_planid = value; RaisePropertyChanged("planid");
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

        /// <summary>
        /// billtype is a plain int stored as given, with no meaning or range attached here.
        /// </summary>
        public int billtype
        {
            get { return m_billtype; }
            set
            {
                m_billtype = value; RaisePropertyChanged("billtype");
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
        public string brand
        {
            get { return m_brand; }
            set
            {
                m_brand = value; RaisePropertyChanged("brand");
            }
        }
        public string rackno
        {
            get { return m_rackno; }
            set
            {
                m_rackno = value; RaisePropertyChanged("rackno");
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
        /// Assigning a list raises the notice, but changes inside the list do not, since
        /// List&lt;T&gt; has no change events. The instance is stored as given and shared with the
        /// caller.
        /// </summary>
        public List<t_kc_precheck_detail_Model> DetailList
        {
            get { return m_DetailList; }
            set
            {
                m_DetailList = value; RaisePropertyChanged("DetailList");
            }
        }
    }
}
