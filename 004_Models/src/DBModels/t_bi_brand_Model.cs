/*
 * Holds one brand record as a bindable object; each setter writes its m_ field and then raises
 * RaisePropertyChanged with the property's name.
 */
using System;
namespace Models.DBModels
{
    /// <summary>
    /// 实体类t_bi_brand 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable()]
    public class t_bi_brand_Model : NotificationObject
    {
        #region Model
        private int m_id;
        private int m_spid;
        /// <summary>
        /// The strings have no initializer and start as null, unlike the advert material model, so
        /// callers must handle null name, operid and opername.
        /// </summary>
        private string m_name;
        private int m_status;
        /// <summary>
        /// default(DateTime) is DateTime.MinValue, so an unset timestamp reads as that minimum
        /// value rather than the current time.
        /// </summary>
        private DateTime m_createtime = default(DateTime);
        private DateTime m_updatetime = default(DateTime);
        private string m_operid;
        private string m_opername;
        public int id
        {
            // Every assignment raises the notification, even when the new value equals the old
            // one.
            set { m_id = value; this.RaisePropertyChanged("id"); }
            get { return m_id; }
        }
        public int spid
        {
            set { m_spid = value; this.RaisePropertyChanged("spid"); }
            get { return m_spid; }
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
