/*
 * Holds three string values as a bindable record, where each setter stores its field and raises a
 * change notice named after the property. The fields have no initializer, so each reads null until
 * assigned.
 */
using System;

namespace Models.DBModels
{
    [Serializable]
    public class t_dr_product_type : NotificationObject
    {
        private string m_dlmc;
        private string m_ejlmc;
        private string m_sjlmc;
        public string dlmc
        {
            get { return m_dlmc; }
            set
            {
                m_dlmc = value; RaisePropertyChanged("dlmc");
            }
        }
        public string ejlmc
        {
            get { return m_ejlmc; }
            set
            {
                m_ejlmc = value; RaisePropertyChanged("ejlmc");
            }
        }
        public string sjlmc
        {
            get { return m_sjlmc; }
            set
            {
                m_sjlmc = value; RaisePropertyChanged("sjlmc");
            }
        }
    }
}
