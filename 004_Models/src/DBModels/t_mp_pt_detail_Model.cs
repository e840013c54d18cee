/*
 * Holds one detail row with an int id and an mbillid string. It describes a product by id, code
 * and name, with in, sell and dc prices, a discount, beginnum, addmoney, presentnum and limitnum,
 * a second product given by presentspid, code, name and price, and a sort order. Each setter
 * stores its field and calls RaisePropertyChanged with its own name; nothing is computed or
 * validated. Unlike the order models, the product and presentsp strings start as empty strings, so
 * reading them before assignment gives "" rather than null, while mbillid still starts null.
 */
using System;

namespace Models.DBModels
{
    [Serializable]
    public class t_mp_pt_detail_Model : NotificationObject
    {
        private int m_id;
        private String m_mbillid;
        /// <summary>
        /// Because these start empty, string operations on productid, productcode and productname
        /// can't meet a null before a value is set, unless null is assigned later.
        /// </summary>
        private String m_productid = "";
        private String m_productcode = "";
        private String m_productname = "";
        /// <summary>
        /// All decimal fields start at 0, and no rule is enforced, such as dcprice staying below
        /// sellprice or discount lying between 0 and 1.
        /// </summary>
        private decimal m_inprice;
        private decimal m_sellprice;
        private decimal m_dcprice;
        private decimal m_discount;
        private decimal m_beginnum;
        private decimal m_addmoney;
        private decimal m_presentnum;
        /// <summary>
        /// limitnum and beginnum are stored side by side but never compared, so a limit below the
        /// begin amount is accepted.
        /// </summary>
        private decimal m_limitnum;
        /// <summary>
        /// The presentsp strings also start empty, and presentspprice stays 0 until it is set.
        /// </summary>
        private String m_presentspid = "";
        private String m_presentspcode = "";
        private String m_presentspname = "";
        private decimal m_presentspprice;
        /// <summary>
        /// isort is a plain int with no uniqueness or range rule here.
        /// </summary>
        private int m_isort;

        /// <summary>
        /// id is an int here, not a long as in the item and order models, so it can't hold values
        /// above Int32.MaxValue.
        /// </summary>
        public int id
        {
            get { return m_id; }
            set
            {
                m_id = value;
                this.RaisePropertyChanged("id");
            }
        }
        public String mbillid
        {
            get { return m_mbillid; }
            set
            {
                m_mbillid = value;
                this.RaisePropertyChanged("mbillid");
            }
        }
        public String productid
        {
            get { return m_productid; }
            set
            {
                m_productid = value;
                this.RaisePropertyChanged("productid");
            }
        }
        public String productcode
        {
            get { return m_productcode; }
            set
            {
                m_productcode = value;
                this.RaisePropertyChanged("productcode");
            }
        }
        public String productname
        {
            get { return m_productname; }
            set
            {
                m_productname = value;
                this.RaisePropertyChanged("productname");
            }
        }
        public decimal inprice
        {
            get { return m_inprice; }
            set
            {
                m_inprice = value;
                this.RaisePropertyChanged("inprice");
            }
        }
        public decimal sellprice
        {
            get { return m_sellprice; }
            set
            {
                m_sellprice = value;
                this.RaisePropertyChanged("sellprice");
            }
        }
        public decimal dcprice
        {
            get { return m_dcprice; }
            set
            {
                m_dcprice = value;
                this.RaisePropertyChanged("dcprice");
            }
        }
        public decimal discount
        {
            get { return m_discount; }
            set
            {
                m_discount = value;
                this.RaisePropertyChanged("discount");
            }
        }
        public decimal beginnum
        {
            get { return m_beginnum; }
            set
            {
                m_beginnum = value;
                this.RaisePropertyChanged("beginnum");
            }
        }
        public decimal addmoney
        {
            get { return m_addmoney; }
            set
            {
                m_addmoney = value;
                this.RaisePropertyChanged("addmoney");
            }
        }
        public decimal presentnum
        {
            get { return m_presentnum; }
            set
            {
                m_presentnum = value;
                this.RaisePropertyChanged("presentnum");
            }
        }
        public decimal limitnum
        {
            get { return m_limitnum; }
            set
            {
                m_limitnum = value;
                this.RaisePropertyChanged("limitnum");
            }
        }
        public String presentspid
        {
            get { return m_presentspid; }
            set
            {
                m_presentspid = value;
                this.RaisePropertyChanged("presentspid");
            }
        }
        public String presentspcode
        {
            get { return m_presentspcode; }
            set
            {
                m_presentspcode = value;
                this.RaisePropertyChanged("presentspcode");
            }
        }
        public String presentspname
        {
            get { return m_presentspname; }
            set
            {
                m_presentspname = value;
                this.RaisePropertyChanged("presentspname");
            }
        }
        public decimal presentspprice
        {
            get { return m_presentspprice; }
            set
            {
                m_presentspprice = value;
                this.RaisePropertyChanged("presentspprice");
            }
        }
        public int isort
        {
            get { return m_isort; }
            set
            {
                m_isort = value;
                this.RaisePropertyChanged("isort");
            }
        }
    }
}
