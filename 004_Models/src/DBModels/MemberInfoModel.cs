/*
 * Extends the member row with values the row does not carry itself: a selection flag, typename,
 * salelimittype, salelimitset, isvipmoney, payamt and a list of card-count lines. Each setter
 * stores its value, then passes its own name to RaisePropertyChanged.
 */
using System;
using System.Collections.Generic;

namespace Models.DBModels
{
    /// <summary>
    /// Member as the till shows and uses it: the t_vip_info row plus its member type settings and selection state.
    /// </summary>
    [Serializable]
    public class MemberInfoModel : t_vip_info_Model
    {
        /// <summary>
        /// Notifies on every assignment, even when the value is unchanged, like every setter in
        /// this class.
        /// </summary>
        private bool m_IsSelected;
        public bool IsSelected
        {
            get { return m_IsSelected; }
            set { m_IsSelected = value; this.RaisePropertyChanged("IsSelected"); }
        }

        private string m_typename;
        public string typename
        {
            get { return m_typename; }
            set { m_typename = value; this.RaisePropertyChanged("typename"); }
        }

        /// <summary>
        /// salelimittype and salelimitset are stored apart, and the class never combines them; both
        /// read 0 until set.
        /// </summary>
        private int m_salelimittype;
        public int salelimittype
        {
            get { return m_salelimittype; }
            set { m_salelimittype = value; this.RaisePropertyChanged("salelimittype"); }
        }

        private decimal m_salelimitset;
        public decimal salelimitset
        {
            get { return m_salelimitset; }
            set { m_salelimitset = value; this.RaisePropertyChanged("salelimitset"); }
        }

        private int m_isvipmoney;
        public int isvipmoney
        {
            get { return m_isvipmoney; }
            set { m_isvipmoney = value; this.RaisePropertyChanged("isvipmoney"); }
        }

        private decimal m_payamt;
        public decimal payamt
        {
            get { return m_payamt; }
            set { m_payamt = value; this.RaisePropertyChanged("payamt"); }
        }

        /// <summary>
        /// DeepClone serializes this list too, so t_vip_cardnum_total_Model must stay
        /// [Serializable] or BinaryFormatter throws; the list is null until assigned.
        /// </summary>
        private List<t_vip_cardnum_total_Model> m_CardNumList;
        public List<t_vip_cardnum_total_Model> CardNumList
        {
            get { return m_CardNumList; }
            set { m_CardNumList = value; this.RaisePropertyChanged("CardNumList"); }
        }

    }
}
