/*
 * Carries a reduced record of four values, each stored by its setter and then announced by name
 * through the inherited RaisePropertyChanged. Its IsSelected, iSortNo, typeid and spid match the
 * same-named members of t_bi_type_Model in type, virtual modifier and starting value, with iSortNo
 * also beginning at 1. Nothing here copies values between the two types.
 */
namespace Models.DBModels
{
    using System;
    using System.Runtime.CompilerServices;

    [Serializable]
    public class t_bi_type_Show_Model : NotificationObject
    {
        private bool m_IsSelected;
        private int m_iSortNo = 1;
        private string m_typeid;
        private int m_spid;

        public virtual bool IsSelected
        {
            get
            {
                return this.m_IsSelected;
            }
            set
            {
                this.m_IsSelected = value;
                this.RaisePropertyChanged("IsSelected");
            }
        }

        public virtual int iSortNo
        {
            get
            {
                return this.m_iSortNo;
            }
            set
            {
                this.m_iSortNo = value;
                this.RaisePropertyChanged("iSortNo");
            }
        }

        public string typeid
        {
            get
            {
                return this.m_typeid;
            }
            set
            {
                this.m_typeid = value;
                this.RaisePropertyChanged("typeid");
            }
        }

        public int spid
        {
            get
            {
                return this.m_spid;
            }
            set
            {
                this.m_spid = value;
                this.RaisePropertyChanged("spid");
            }
        }
    }
}
