using System;

namespace Models.DBModels
{
    /// <summary>
    /// Coupon as the server's /favourable/query.do returns it: its number and amount.
    /// </summary>
    [Serializable]
    public class favourableInfo : NotificationObject
    {
        private string m_fno;
        public string fno
        {
            get { return m_fno; }
            set { m_fno = value; this.RaisePropertyChanged("fno"); }
        }

        private decimal m_amt;
        public decimal amt
        {
            get { return m_amt; }
            set { m_amt = value; this.RaisePropertyChanged("amt"); }
        }
    }
}
