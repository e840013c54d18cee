/*
 * Holds one colour or size group record as a bindable object, and the type property tells the two
 * kinds apart. Each setter writes its m_ field and then raises RaisePropertyChanged under the
 * property's name. No property checks or derives anything.
 */
using System;
namespace Models.DBModels
{
    /// <summary>
    /// 实体类t_bi_colorsize_group 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable()]
    public class t_bi_colorsize_group_Model : NotificationObject
    {
        #region Model
        private long m_id;
        private int m_spid;
        /// <summary>
        /// groupid is a string kept alongside the long id, so the record carries two identifiers,
        /// and this class does not relate them.
        /// </summary>
        private string m_groupid;
        private string m_code;
        private string m_name;
        /// <summary>
        /// A new instance has type 0, which matches neither code in the summary, until a caller
        /// sets it.
        /// </summary>
        private int m_type;
        /// <summary>
        /// sremark is free text and starts as null.
        /// </summary>
        private string m_sremark;
        private int m_status;
        /// <summary>
        /// Unset timestamps read as DateTime.MinValue.
        /// </summary>
        private DateTime m_createtime = default(DateTime);
        private DateTime m_updatetime = default(DateTime);
        private string m_operid;
        private string m_opername;
        public long id
        {
            // As in every setter here, the notification is raised even when the value is
            // unchanged.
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
        /// <summary>
        /// 类型1颜色组2尺码组
        /// </summary>
        public int type
        {
            set { m_type = value; this.RaisePropertyChanged("type"); }
            get { return m_type; }
        }
        public string sremark
        {
            set { m_sremark = value; this.RaisePropertyChanged("sremark"); }
            get { return m_sremark; }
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
