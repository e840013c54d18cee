/*
 * Holds one size entry of code and name, plus status and audit fields, as bindable properties
 * whose setters store the value and then call the inherited RaisePropertyChanged with the
 * property's name. Numbers start at 0, strings at null and both timestamps at DateTime.MinValue,
 * and no setter validates its input.
 */
using System;

namespace Models.DBModels
{
    [Serializable]
    public class t_bi_size_Model : NotificationObject
    {

        private long m_id;

        /// <summary>
        /// id is a long here, while t_bi_product_Model uses int for its id, so assigning this id to
        /// an int needs an explicit cast, which loses values outside the int range in an unchecked
        /// context.
        /// </summary>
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
        private string m_code;

        /// <summary>
        /// code and name are independent; setting one does not change or notify the other, and
        /// nothing here checks code for duplicates.
        /// </summary>
        public string code
        {
            get { return m_code; }
            set
            {
                this.m_code = value;
                RaisePropertyChanged("code");
            }
        }
        private string m_name;

        public string name
        {
            get { return m_name; }
            set
            {
                this.m_name = value;
                RaisePropertyChanged("name");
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
        /// createtime and updatetime are non-nullable, so an unset time is DateTime.MinValue rather
        /// than null.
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
    }
}
