/*
 * Holds one record with a long id, spid and sid ints, product id, code and name, a sort order,
 * memo, status, create and update times, and an operator id and name. The fields are declared
 * together at the top, and every property setter stores its field and calls RaisePropertyChanged
 * with its own name. The class is pure storage, with no derived values and no checks.
 */
using System;

namespace Models.DBModels
{
    [Serializable]
    public class t_mp_pt_item_Model : NotificationObject
    {
        /// <summary>
        /// id is a long, as in the order models, so it can hold values above Int32.MaxValue.
        /// </summary>
        private long m_id;
        private Int32 m_spid;
        private int m_sid;
        /// <summary>
        /// Product strings start null here, unlike in t_mp_pt_detail_Model and t_mp_pt_free_Model,
        /// which default them to empty.
        /// </summary>
        private String m_productid;
        private String m_productcode;
        private String m_productname;
        private int m_isort;
        private String m_memo;
        /// <summary>
        /// status is a raw int with no text mapping in this class, unlike orderstatus in the order
        /// master model.
        /// </summary>
        private int m_status;
        /// <summary>
        /// Both timestamps default to DateTime.MinValue and are never set automatically; updatetime
        /// does not change when other properties are set.
        /// </summary>
        private DateTime m_createtime = default(DateTime);
        private DateTime m_updatetime = default(DateTime);
        /// <summary>
        /// operid and opername are set separately, so nothing keeps the name matching the id.
        /// </summary>
        private String m_operid;
        private String m_opername;

        public long id
        {
            get { return m_id; }
            set
            {
                m_id = value;
                this.RaisePropertyChanged("id");
            }
        }
        public System.Int32 spid
        {
            get { return m_spid; }
            set
            {
                m_spid = value;
                this.RaisePropertyChanged("spid");
            }
        }
        public int sid
        {
            get { return m_sid; }
            set
            {
                m_sid = value;
                this.RaisePropertyChanged("sid");
            }
        }
        public String productid
        {
            get { return m_productid; }
            set
            {
                m_productid = value;
                this.RaisePropertyChanged("productid");
            }
        }
        public String productcode
        {
            get { return m_productcode; }
            set
            {
                m_productcode = value;
                this.RaisePropertyChanged("productcode");
            }
        }
        public System.String productname
        {
            get { return m_productname; }
            set
            {
                m_productname = value;
                this.RaisePropertyChanged("productname");
            }
        }
        public int isort
        {
            get { return m_isort; }
            set
            {
                m_isort = value;
                this.RaisePropertyChanged("isort");
            }
        }
        public String memo
        {
            get { return m_memo; }
            set
            {
                m_memo = value;
                this.RaisePropertyChanged("memo");
            }
        }
        public int status
        {
            get { return m_status; }
            set
            {
                m_status = value;
                this.RaisePropertyChanged("status");
            }
        }
        public DateTime createtime
        {
            get { return m_createtime; }
            set
            {
                m_createtime = value;
                this.RaisePropertyChanged("createtime");
            }
        }
        public DateTime updatetime
        {
            get { return m_updatetime; }
            set
            {
                m_updatetime = value;
                this.RaisePropertyChanged("updatetime");
            }
        }
        public String operid
        {
            get { return m_operid; }
            set
            {
                m_operid = value;
                this.RaisePropertyChanged("operid");
            }
        }
        public System.String opername
        {
            get { return m_opername; }
            set
            {
                m_opername = value;
                this.RaisePropertyChanged("opername");
            }
        }
    }
}
