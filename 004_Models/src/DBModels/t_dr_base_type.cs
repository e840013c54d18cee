/*
 * Wraps one string, name, whose setter stores the value and then raises a change notification for
 * it through the inherited RaisePropertyChanged; it starts as null.
 */
namespace Models.DBModels
{
    using System;
    using System.Runtime.CompilerServices;

    [Serializable]
    public class t_dr_base_type : NotificationObject
    {
        private string m_name;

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
    }
}
