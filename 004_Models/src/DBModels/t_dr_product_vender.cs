/*
 * Holds six values, an int id and five strings, each stored by its setter and then announced by
 * name through the inherited RaisePropertyChanged. No field has an initialiser, so a new instance
 * has id 0 and null strings. Nothing checks the format of phone or address.
 */
namespace Models.DBModels
{
    using System;
    using System.Runtime.CompilerServices;

    [Serializable]
    public class t_dr_product_vender : NotificationObject
    {
        private string m_address;
        /// <summary>
        /// id is an int like the id of t_dr_member_info, not a long like the id of t_bi_unit_Model.
        /// </summary>
        private int m_id;
        private string m_linkman;
        private string m_name;
        private string m_phone;
        private string m_remark;

        public string address
        {
            get
            {
                return this.m_address;
            }
            set
            {
                this.m_address = value;
                this.RaisePropertyChanged("address");
            }
        }

        public int id
        {
            get
            {
                return this.m_id;
            }
            set
            {
                this.m_id = value;
                this.RaisePropertyChanged("id");
            }
        }

        /// <summary>
        /// linkman and name are independent; setting one never fills the other.
        /// </summary>
        public string linkman
        {
            get
            {
                return this.m_linkman;
            }
            set
            {
                this.m_linkman = value;
                this.RaisePropertyChanged("linkman");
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

        public string phone
        {
            get
            {
                return this.m_phone;
            }
            set
            {
                // phone is stored as free text; any string, empty or null, is kept and notified.
                this.m_phone = value;
                this.RaisePropertyChanged("phone");
            }
        }

        public string remark
        {
            get
            {
                return this.m_remark;
            }
            set
            {
                this.m_remark = value;
                this.RaisePropertyChanged("remark");
            }
        }
    }
}
