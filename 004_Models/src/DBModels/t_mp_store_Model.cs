/*
 * Holds a small record of an int id, an int sid, an sbillid string, an int setflag and a string
 * billflag, each exposed through a setter that stores the value and calls RaisePropertyChanged
 * with the property's name.
 */
using System;

namespace Models.DBModels
{
    [Serializable]
    public class t_mp_store_Model : NotificationObject
    {
        private int m_id;
        private int m_sid;
        private String m_sbillid;
        /// <summary>
        /// setflag is an int and billflag is a string; this class defines no allowed values for
        /// either and checks neither.
        /// </summary>
        private int m_setflag;
        private string m_billflag;

        public int id
        {
            get { return m_id; }
            set
            {
                m_id = value;
                this.RaisePropertyChanged("id");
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
        public String sbillid
        {
            get { return m_sbillid; }
            set
            {
                m_sbillid = value;
                this.RaisePropertyChanged("sbillid");
            }
        }
        public int setflag
        {
            get { return m_setflag; }
            set
            {
                m_setflag = value;
                this.RaisePropertyChanged("setflag");
            }
        }
        public string billflag
        {
            get { return m_billflag; }
            set
            {
                m_billflag = value;
                this.RaisePropertyChanged("billflag");
            }
        }
    }
}
