/*
 * Holds one colour group config row as a bindable object, pairing a groupid string with a
 * colorcode string. Each setter stores its value and then raises RaisePropertyChanged with the
 * property's name. Two extra members, name and isNew, follow the row fields and use the same
 * pattern.
 */
using System;
namespace Models.DBModels
{
    /// <summary>
    /// 实体类t_bi_color_group_config 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable()]
    public class t_bi_color_group_config_Model : NotificationObject
    {
        #region Model
        private long m_id;
        private int m_spid;
        /// <summary>
        /// groupid and colorcode are free strings; this class does not check that either refers to
        /// an existing record.
        /// </summary>
        private string m_groupid;
        private string m_colorcode;
        private int m_status;
        /// <summary>
        /// Both timestamps start at DateTime.MinValue until assigned.
        /// </summary>
        private DateTime m_createtime = default(DateTime);
        private DateTime m_updatetime = default(DateTime);
        private string m_operid;
        private string m_opername;

        public long id
        {
            set { m_id = value; this.RaisePropertyChanged("id"); }
            get { return m_id; }
        }
        public int spid
        {
            set { m_spid = value; this.RaisePropertyChanged("spid"); }
            get { return m_spid; }
        }
        public string groupid
        {
            set { m_groupid = value; this.RaisePropertyChanged("groupid"); }
            get { return m_groupid; }
        }
        public string colorcode
        {
            set { m_colorcode = value; this.RaisePropertyChanged("colorcode"); }
            get { return m_colorcode; }
        }
        public int status
        {
            set { m_status = value; this.RaisePropertyChanged("status"); }
            get { return m_status; }
        }
        public DateTime createtime
        {
            set { m_createtime = value; this.RaisePropertyChanged("createtime"); }
            get { return m_createtime; }
        }
        public DateTime updatetime
        {
            set { m_updatetime = value; this.RaisePropertyChanged("updatetime"); }
            get { return m_updatetime; }
        }
        public string operid
        {
            set { m_operid = value; this.RaisePropertyChanged("operid"); }
            get { return m_operid; }
        }
        public string opername
        {
            set { m_opername = value; this.RaisePropertyChanged("opername"); }
            get { return m_opername; }
        }

        /// <summary>
        /// name is declared apart from the other fields but works the same way and starts as null.
        /// </summary>
        private string m_name;
        public string name
        {
            set { m_name = value; this.RaisePropertyChanged("name"); }
            get { return m_name; }
        }

        /// <summary>
        /// isNew starts false, and only an explicit assignment through the setter changes it and
        /// raises the notification.
        /// </summary>
        private bool m_isNew = false;
        public bool isNew
        {
            set { m_isNew = value; this.RaisePropertyChanged("isNew"); }
            get { return m_isNew; }
        }

        #endregion Model

    }
}
