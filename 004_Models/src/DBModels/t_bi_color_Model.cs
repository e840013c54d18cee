/*
 * Holds one colour record as a bindable object with plain get/set properties; each setter stores
 * its value and then raises RaisePropertyChanged under the property's name. There is no validation
 * or derived state.
 */
using System;
namespace Models.DBModels
{
    /// <summary>
    /// 实体类t_bi_color 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable()]
    public class t_bi_color_Model : NotificationObject
    {
        #region Model
        /// <summary>
        /// id is a long here, while the brand model uses int, so copying it into an int needs an
        /// explicit cast that overflows above int.MaxValue.
        /// </summary>
        private long m_id;
        private int m_spid;
        private string m_code;
        private string m_name;
        /// <summary>
        /// colorcode is a separate string from code; neither is format-checked, and both start as
        /// null.
        /// </summary>
        private string m_colorcode;
        private int m_status;
        /// <summary>
        /// Unset timestamps are DateTime.MinValue, not the current time.
        /// </summary>
        private DateTime m_createtime = default(DateTime);
        private DateTime m_updatetime = default(DateTime);
        private string m_operid;
        private string m_opername;
        public long id
        {
            // The setter raises the notification on every assignment because it has no equality
            // check.
            set { m_id = value; this.RaisePropertyChanged("id"); }
            get { return m_id; }
        }
        public int spid
        {
            set { m_spid = value; this.RaisePropertyChanged("spid"); }
            get { return m_spid; }
        }
        public string code
        {
            set { m_code = value; this.RaisePropertyChanged("code"); }
            get { return m_code; }
        }
        public string name
        {
            set { m_name = value; this.RaisePropertyChanged("name"); }
            get { return m_name; }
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
        #endregion Model

    }
}
