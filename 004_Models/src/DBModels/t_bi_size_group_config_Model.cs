/*
 * Holds one row pairing a groupid with a sizecode, plus status, audit fields, a name and an isNew
 * flag, as bindable properties whose setters store the value and then call the inherited
 * RaisePropertyChanged with the property's name. Numbers start at 0, strings at null, isNew at
 * false and both timestamps at DateTime.MinValue.
 */
using System;

namespace Models.DBModels
{
    [Serializable]
    public class t_bi_size_group_config_Model : NotificationObject
    {
        private long m_id;

        public long id
        {
            get { return m_id; }
            set
            {
                this.m_id = value;
                RaisePropertyChanged("id");
            }
        }
        private int m_spid;

        public int spid
        {
            get { return m_spid; }
            set
            {
                this.m_spid = value;
                RaisePropertyChanged("spid");
            }
        }
        private string m_groupid;

        /// <summary>
        /// groupid and sizecode are plain strings set independently; nothing in this class checks
        /// the pair for duplicates.
        /// </summary>
        public string groupid
        {
            get { return m_groupid; }
            set
            {
                this.m_groupid = value;
                RaisePropertyChanged("groupid");
            }
        }
        private string m_sizecode;

        public string sizecode
        {
            get { return m_sizecode; }
            set
            {
                this.m_sizecode = value;
                RaisePropertyChanged("sizecode");
            }
        }
        private int m_status;

        public int status
        {
            get { return m_status; }
            set
            {
                this.m_status = value;
                RaisePropertyChanged("status");
            }
        }
        private DateTime m_createtime = new DateTime();

        /// <summary>
        /// As on the other models here, the non-nullable timestamps hold DateTime.MinValue until
        /// assigned, never null.
        /// </summary>
        public DateTime createtime
        {
            get { return m_createtime; }
            set
            {
                this.m_createtime = value;
                RaisePropertyChanged("createtime");
            }
        }
        private DateTime m_updatetime = new DateTime();

        public DateTime updatetime
        {
            get { return m_updatetime; }
            set
            {
                this.m_updatetime = value;
                RaisePropertyChanged("updatetime");
            }
        }
        private string m_operid;

        public string operid
        {
            get { return m_operid; }
            set
            {
                this.m_operid = value;
                RaisePropertyChanged("operid");
            }
        }
        private string m_opername;

        public string opername
        {
            get { return m_opername; }
            set
            {
                this.m_opername = value;
                RaisePropertyChanged("opername");
            }
        }
        private string m_name;
        /// <summary>
        /// name is stored beside sizecode and is not derived from it; setting sizecode leaves name
        /// as it was.
        /// </summary>
        public string name 
        {
            get { return m_name; }
            set 
            {
                this.m_name = value;
                RaisePropertyChanged("name");
            }
        }
        private bool m_isNew;

        /// <summary>
        /// isNew starts false, so an instance counts as not new until a caller sets it; the class
        /// itself never changes it after construction.
        /// </summary>
        public bool isNew
        {
            get { return m_isNew; }
            set
            {
                this.m_isNew = value;
                RaisePropertyChanged("isNew");
            }
        }
    }
}
