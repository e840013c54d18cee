/*
 * A flat row of the member-card sale report: bill number and date, product code, name and unit,
 * colour and size, then price, quantity and amount, plus seq, sid and spid. Each setter stores the
 * value and raises PropertyChanged under the exact property name, so a bound grid column follows
 * it. The class computes nothing; every value, including the amount, is stored just as it was set.
 */
using System;

namespace Models.ReportCTModels
{
    /// <summary>
    /// One sale line bought on a member card (member card transaction report row).
    /// </summary>
    [Serializable]
    public class VIPCardTransModel : NotificationObject
    {
        private long m_seq;
        public long seq
        {
            get { return m_seq; }
            set { m_seq = value; this.RaisePropertyChanged("seq"); }
        }

        private int m_sid;
        public int sid
        {
            get { return m_sid; }
            set { m_sid = value; this.RaisePropertyChanged("sid"); }
        }

        private int m_spid;
        public int spid
        {
            get { return m_spid; }
            set { m_spid = value; this.RaisePropertyChanged("spid"); }
        }

        /// <summary>
        /// A non-nullable DateTime, so a row whose date was never set holds DateTime.MinValue
        /// rather than null.
        /// </summary>
        private DateTime m_billdate;
        public DateTime billdate
        {
            get { return m_billdate; }
            set { m_billdate = value; this.RaisePropertyChanged("billdate"); }
        }

        private string m_productcode;
        public string productcode
        {
            get { return m_productcode; }
            set { m_productcode = value; this.RaisePropertyChanged("productcode"); }
        }

        private string m_productname;
        public string productname
        {
            get { return m_productname; }
            set { m_productname = value; this.RaisePropertyChanged("productname"); }
        }

        private string m_unit;
        public string unit
        {
            get { return m_unit; }
            set { m_unit = value; this.RaisePropertyChanged("unit"); }
        }

        /// <summary>
        /// rrprice, qty and rramt are independent fields. For example, a price of 20 and a quantity
        /// of 3 make rramt 60 only if that value is set explicitly.
        /// </summary>
        private decimal m_rrprice;
        public decimal rrprice
        {
            get { return m_rrprice; }
            set { m_rrprice = value; this.RaisePropertyChanged("rrprice"); }
        }

        private decimal m_qty;
        public decimal qty
        {
            get { return m_qty; }
            set { m_qty = value; this.RaisePropertyChanged("qty"); }
        }

        private decimal m_rramt;
        public decimal rramt
        {
            get { return m_rramt; }
            set { m_rramt = value; this.RaisePropertyChanged("rramt"); }
        }

        /// <summary>
        /// Kept as a string, so any leading zeros or letters in the bill number survive.
        /// </summary>
        private string m_billno;
        public string billno
        {
            get { return m_billno; }
            set { m_billno = value; this.RaisePropertyChanged("billno"); }
        }

        private string m_colorname;
        public string colorname
        {
            get { return m_colorname; }
            set { m_colorname = value; this.RaisePropertyChanged("colorname"); }
        }

        private string m_sizename;
        public string sizename
        {
            get { return m_sizename; }
            set { m_sizename = value; this.RaisePropertyChanged("sizename"); }
        }

    }
}
