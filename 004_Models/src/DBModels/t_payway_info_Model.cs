/*
 * Mirrors one payment method row as bindable properties: each setter stores the value in its
 * backing field and passes the property name to RaisePropertyChanged, with no validation and no
 * check for an unchanged value. The notified name is a literal string, so renaming a property, for
 * example udpatetime, means changing that string in the same edit, or bound views stop refreshing.
 * PaywayinfoModel builds on this class, and [Serializable] lets DeepClone copy both.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// Payment method record, table t_bi_payway (the column udpatetime is spelled so in the table).
    /// </summary>
    [Serializable]
    public class t_payway_info_Model : NotificationObject
    {
        private int m_id;
        public int id
        {
            get { return m_id; }
            set { m_id = value; this.RaisePropertyChanged("id"); }
        }

        private int m_spid;
        public int spid
        {
            get { return m_spid; }
            set { m_spid = value; this.RaisePropertyChanged("spid"); }
        }

        private string m_code;
        public string code
        {
            get { return m_code; }
            set { m_code = value; this.RaisePropertyChanged("code"); }
        }

        private string m_name;
        public string name
        {
            get { return m_name; }
            set { m_name = value; this.RaisePropertyChanged("name"); }
        }

        /// <summary>
        /// rate is a decimal that this class never applies; it is stored and returned unchanged,
        /// defaulting to 0.
        /// </summary>
        private decimal m_rate;
        public decimal rate
        {
            get { return m_rate; }
            set { m_rate = value; this.RaisePropertyChanged("rate"); }
        }

        /// <summary>
        /// handoverflag, stopflag and status are ints that default to 0, and nothing here restricts
        /// them to a given set of values.
        /// </summary>
        private int m_handoverflag;
        public int handoverflag
        {
            get { return m_handoverflag; }
            set { m_handoverflag = value; this.RaisePropertyChanged("handoverflag"); }
        }

        private int m_stopflag;
        public int stopflag
        {
            get { return m_stopflag; }
            set { m_stopflag = value; this.RaisePropertyChanged("stopflag"); }
        }

        private int m_status;
        public int status
        {
            get { return m_status; }
            set { m_status = value; this.RaisePropertyChanged("status"); }
        }

        /// <summary>
        /// isort is only stored; any ordering of payment methods by it has to be done by the
        /// caller, for example with OrderBy(p =&gt; p.isort).
        /// </summary>
        private int m_isort;
        public int isort
        {
            get { return m_isort; }
            set { m_isort = value; this.RaisePropertyChanged("isort"); }
        }

        private int m_paytype;
        public int paytype
        {
            get { return m_paytype; }
            set { m_paytype = value; this.RaisePropertyChanged("paytype"); }
        }

        /// <summary>
        /// createtime and udpatetime are non-nullable DateTime, so an unset value reads
        /// DateTime.MinValue, not null.
        /// </summary>
        private DateTime m_createtime;
        public DateTime createtime
        {
            get { return m_createtime; }
            set { m_createtime = value; this.RaisePropertyChanged("createtime"); }
        }

        private DateTime m_udpatetime;
        public DateTime udpatetime
        {
            get { return m_udpatetime; }
            set { m_udpatetime = value; this.RaisePropertyChanged("udpatetime"); }
        }

        /// <summary>
        /// pointflag, opendrawer, vipaddflag and changeflag are further int flags, with the same 0
        /// default and no checks.
        /// </summary>
        private int m_pointflag;
        public int pointflag
        {
            get { return m_pointflag; }
            set { m_pointflag = value; this.RaisePropertyChanged("pointflag"); }
        }

        private int m_opendrawer;
        public int opendrawer
        {
            get { return m_opendrawer; }
            set { m_opendrawer = value; this.RaisePropertyChanged("opendrawer"); }
        }

        private string m_operid;
        public string operid
        {
            get { return m_operid; }
            set { m_operid = value; this.RaisePropertyChanged("operid"); }
        }

        private string m_opername;
        public string opername
        {
            get { return m_opername; }
            set { m_opername = value; this.RaisePropertyChanged("opername"); }
        }

        /// <summary>
        /// payid is a string while id is an int; the two are separate properties, and neither is
        /// derived from the other.
        /// </summary>
        private string m_payid;
        public string payid
        {
            get { return m_payid; }
            set { m_payid = value; this.RaisePropertyChanged("payid"); }
        }

        private int m_vipaddflag;
        public int vipaddflag
        {
            get { return m_vipaddflag; }
            set { m_vipaddflag = value; this.RaisePropertyChanged("vipaddflag"); }
        }

        private int m_changeflag;
        public int changeflag
        {
            get { return m_changeflag; }
            set { m_changeflag = value; this.RaisePropertyChanged("changeflag"); }
        }

    }
}
