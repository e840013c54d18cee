using System;

namespace Models.PrintModels
{
    /// <summary>
    /// Member card named by a member payment line, printed on the receipt.
    /// </summary>
    [Serializable]
    public class PrnVipInfo : NotificationObject
    {
        private string m_VipCardNo;
        public string VipCardNo
        {
            get { return m_VipCardNo; }
            set { m_VipCardNo = value; this.RaisePropertyChanged("VipCardNo"); }
        }

    }
}
