/*
 * Holds one record of a simple named list, split by an int type code, as a bindable object. Each
 * setter stores its value and then raises RaisePropertyChanged with the property's name. There is
 * no validation, and the strings default to null.
 */
using System;
namespace Models.DBModels
{
    /// <summary>
    /// 实体类t_bi_otherdata_nocode 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable()]
    public class t_bi_otherdata_nocode_Model : NotificationObject
    {
        #region Model
        private long m_id;
        private int m_spid;
        /// <summary>
        /// type starts at 0, which is not among the codes listed in its summary, until it is
        /// assigned.
        /// </summary>
        private int m_type;
        private string m_name;
        private int m_status;
        /// <summary>
        /// An unset timestamp reads as DateTime.MinValue.
        /// </summary>
        private DateTime m_createtime = default(DateTime);
        private DateTime m_updatetime = default(DateTime);
        private string m_operid;
        private string m_opername;
        /// <summary>
        /// id is a long, so narrowing it to int needs an explicit cast.
        /// </summary>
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
        /// <summary>
        /// 类型：1折扣原因2价格变动原因
        /// </summary>
        public int type
        {
            // No range check is made, so any int is accepted and stored.
            set { m_type = value; this.RaisePropertyChanged("type"); }
            get { return m_type; }
        }
        public string name
        {
            set { m_name = value; this.RaisePropertyChanged("name"); }
            get { return m_name; }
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
        #endregion Model

    }
}
