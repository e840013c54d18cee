/*
 * Holds one record of id, oem_name, prefix, content, create and edit dates and a del int; each
 * setter stores its field and calls RaisePropertyChanged with its own name, and nothing is derived
 * or validated.
 */
using System;

namespace Models.DBModels
{
    [Serializable]
    public class t_oem_Model : NotificationObject
    {
        private int m_id;
        private string m_oem_name;
        /// <summary>
        /// prefix is stored exactly as given, with no trimming or format check.
        /// </summary>
        private string m_prefix;
        /// <summary>
        /// content is an unbounded string, so any length limit has to come from outside this class.
        /// </summary>
        private string m_content;
        /// <summary>
        /// Both dates start at DateTime.MinValue, and edit_date is not updated automatically when
        /// other properties change.
        /// </summary>
        private DateTime m_create_date = default(DateTime);
        private DateTime m_edit_date = default(DateTime);
        /// <summary>
        /// del is an int flag, and a record with a nonzero del is still an ordinary object here,
        /// because no code filters or hides it.
        /// </summary>
        private int m_del;
        /// <summary>
        /// id
        /// </summary>
        public int id
        {
            get { return m_id; }
            set
            {
                m_id = value;
                this.RaisePropertyChanged("id");
            }
        }
        /// <summary>
        /// oem_name
        /// </summary>
        public string oem_name
        {
            get { return m_oem_name; }
            set
            {
                m_oem_name = value;
                this.RaisePropertyChanged("oem_name");
            }
        }
        /// <summary>
        /// prefix
        /// </summary>
        public string prefix
        {
            get { return m_prefix; }
            set
            {
                m_prefix = value;
                this.RaisePropertyChanged("prefix");
            }
        }
        /// <summary>
        /// content
        /// </summary>
        public string content
        {
            get { return m_content; }
            set
            {
                m_content = value;
                this.RaisePropertyChanged("content");
            }
        }
        /// <summary>
        /// create_date
        /// </summary>
        public DateTime create_date
        {
            get { return m_create_date; }
            set
            {
                m_create_date = value;
                this.RaisePropertyChanged("create_date");
            }
        }
        /// <summary>
        /// edit_date
        /// </summary>
        public DateTime edit_date
        {
            get { return m_edit_date; }
            set
            {
                m_edit_date = value;
                this.RaisePropertyChanged("edit_date");
            }
        }
        /// <summary>
        /// del
        /// </summary>
        public int del
        {
            get { return m_del; }
            set
            {
                m_del = value;
                this.RaisePropertyChanged("del");
            }
        }
    }
}
