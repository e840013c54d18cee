/*
 * Holds one record of nine values behind the same store-then-notify setters: each setter writes
 * its private field and then calls the inherited RaisePropertyChanged with the property's name. No
 * field has an initialiser, so a new instance has null strings, zero numbers and default(DateTime)
 * in both time fields until a caller fills them.
 */
namespace Models.DBModels
{
    using System;
    using System.Runtime.CompilerServices;

    [Serializable]
    public class t_bi_unit_Model : NotificationObject
    {
        private DateTime m_createtime;
        /// <summary>
        /// id is a long here, unlike the int id of t_bi_type_Model, so it can hold values above
        /// int.MaxValue such as 3000000000.
        /// </summary>
        private long m_id;
        private string m_memo;
        private string m_name;
        private string m_opername;
        private string m_operid;
        private int m_spid;
        private int m_status;
        private DateTime m_updatetime;

        /// <summary>
        /// createtime and updatetime are never stamped automatically; they keep default(DateTime)
        /// until assigned, and assigning one does not touch the other.
        /// </summary>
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

        public long id
        {
            get
            {
                return this.m_id;
            }
            set
            {
                // Every assignment raises a notification, even when value equals the current id,
                // because no comparison is made first.
                this.m_id = value;
                this.RaisePropertyChanged("id");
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

        public string name
        {
            get
            {
                return this.m_name;
            }
            set
            {
                this.m_name = value;
                this.RaisePropertyChanged("name");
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

        /// <summary>
        /// status is stored as given; no range is enforced, so 0, negative or large values are all
        /// kept.
        /// </summary>
        public int status
        {
            get
            {
                return this.m_status;
            }
            set
            {
                this.m_status = value;
                this.RaisePropertyChanged("status");
            }
        }

        public DateTime updatetime
        {
            get
            {
                return this.m_updatetime;
            }
            set
            {
                this.m_updatetime = value;
                this.RaisePropertyChanged("updatetime");
            }
        }
    }
}
