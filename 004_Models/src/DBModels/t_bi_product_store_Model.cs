/*
 * Holds one product record that also carries sid, as bindable properties whose setters store the
 * value and then call the inherited RaisePropertyChanged with the property's name. Every number
 * and flag is a non-nullable int or decimal without an initializer, so a new instance starts with
 * all of them at 0 and both timestamps at DateTime.MinValue; only the strings can be null. Many
 * column names match t_bi_product_Model, but there most of these are nullable and several start at
 * 1, so copying a product into this shape needs a decision for every null.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// As on the product model, serializers that honour [Serializable] write the private m_ fields,
    /// so renaming a field changes the serialized form.
    /// </summary>
    [Serializable]
    public class t_bi_product_store_Model : NotificationObject
    {
        private int m_id;

        public int id
        {
            get { return m_id; }
            set
            {
                this.m_id = value;
                RaisePropertyChanged("id");
            }
        }
        private int m_sid;

        /// <summary>
        /// sid is the one id column here that t_bi_product_Model lacks; like the rest it starts at
        /// 0, so an unset sid cannot be told apart from an explicit 0.
        /// </summary>
        public int sid
        {
            get { return m_sid; }
            set
            {
                this.m_sid = value;
                RaisePropertyChanged("sid");
            }
        }
        private int m_spid;

        public int spid
        {
            get { return m_spid; }
            set
            {
                this.m_spid = value;
                RaisePropertyChanged("spid");
            }
        }
        private string m_productid;

        /// <summary>
        /// productid is a string while id, sid and spid are ints, matching the types used on
        /// t_bi_product_Model.
        /// </summary>
        public string productid
        {
            get { return m_productid; }
            set
            {
                this.m_productid = value;
                RaisePropertyChanged("productid");
            }
        }
        private int m_selltype;

        /// <summary>
        /// selltype starts at 0 here, whereas the product model initializes its selltype to 1, so a
        /// new store record and a new product disagree until one of them is assigned.
        /// </summary>
        public int selltype
        {
            get { return m_selltype; }
            set
            {
                this.m_selltype = value;
                RaisePropertyChanged("selltype");
            }
        }
        private decimal m_joinrate;

        /// <summary>
        /// joinrate is a plain decimal here, so a null joinrate from the product model has no
        /// direct equivalent, and reading it through an explicit cast or Value throws.
        /// </summary>
        public decimal joinrate
        {
            get { return m_joinrate; }
            set
            {
                this.m_joinrate = value;
                RaisePropertyChanged("joinrate");
            }
        }
        private int m_deducttype;

        public int deducttype
        {
            get { return m_deducttype; }
            set
            {
                this.m_deducttype = value;
                RaisePropertyChanged("deducttype");
            }
        }
        private decimal m_deductvalue;

        public decimal deductvalue
        {
            get { return m_deductvalue; }
            set
            {
                this.m_deductvalue = value;
                RaisePropertyChanged("deductvalue");
            }
        }
        private decimal m_inprice;

        public decimal inprice
        {
            get { return m_inprice; }
            set
            {
                this.m_inprice = value;
                RaisePropertyChanged("inprice");
            }
        }
        private decimal m_sellprice;

        /// <summary>
        /// sellprice and the other price fields are plain decimals starting at 0; nothing here
        /// relates minsellprice to sellprice or checks any price for being negative.
        /// </summary>
        public decimal sellprice
        {
            get { return m_sellprice; }
            set
            {
                this.m_sellprice = value;
                RaisePropertyChanged("sellprice");
            }
        }
        private decimal m_minsellprice;

        public decimal minsellprice
        {
            get { return m_minsellprice; }
            set
            {
                this.m_minsellprice = value;
                RaisePropertyChanged("minsellprice");
            }
        }
        private decimal m_mprice1;

        public decimal mprice1
        {
            get { return m_mprice1; }
            set
            {
                this.m_mprice1 = value;
                RaisePropertyChanged("mprice1");
            }
        }
        private decimal m_mprice2;

        public decimal mprice2
        {
            get { return m_mprice2; }
            set
            {
                this.m_mprice2 = value;
                RaisePropertyChanged("mprice2");
            }
        }
        private decimal m_mprice3;

        public decimal mprice3
        {
            get { return m_mprice3; }
            set
            {
                this.m_mprice3 = value;
                RaisePropertyChanged("mprice3");
            }
        }
        private decimal m_pfprice1;

        public decimal pfprice1
        {
            get { return m_pfprice1; }
            set
            {
                this.m_pfprice1 = value;
                RaisePropertyChanged("pfprice1");
            }
        }
        private decimal m_pfprice2;

        public decimal pfprice2
        {
            get { return m_pfprice2; }
            set
            {
                this.m_pfprice2 = value;
                RaisePropertyChanged("pfprice2");
            }
        }
        private decimal m_pfprice3;

        public decimal pfprice3
        {
            get { return m_pfprice3; }
            set
            {
                this.m_pfprice3 = value;
                RaisePropertyChanged("pfprice3");
            }
        }
        private decimal m_psprice;

        public decimal psprice
        {
            get { return m_psprice; }
            set
            {
                this.m_psprice = value;
                RaisePropertyChanged("psprice");
            }
        }
        private int m_sellflag;

        /// <summary>
        /// sellflag, changepriceflag, dscflag, presentflag and stockflag all start at 0, while on
        /// the product model sellflag and stockflag start at 1.
        /// </summary>
        public int sellflag
        {
            get { return m_sellflag; }
            set
            {
                this.m_sellflag = value;
                RaisePropertyChanged("sellflag");
            }
        }
        private int m_changepriceflag;

        public int changepriceflag
        {
            get { return m_changepriceflag; }
            set
            {
                this.m_changepriceflag = value;
                RaisePropertyChanged("changepriceflag");
            }
        }
        private int m_dscflag;

        public int dscflag
        {
            get { return m_dscflag; }
            set
            {
                this.m_dscflag = value;
                RaisePropertyChanged("dscflag");
            }
        }
        private int m_presentflag;

        public int presentflag
        {
            get { return m_presentflag; }
            set
            {
                this.m_presentflag = value;
                RaisePropertyChanged("presentflag");
            }
        }
        private int m_stockflag;

        public int stockflag
        {
            get { return m_stockflag; }
            set
            {
                this.m_stockflag = value;
                RaisePropertyChanged("stockflag");
            }
        }
        private decimal m_maxstock;

        /// <summary>
        /// maxstock and minstock start at 0, and the setters do not compare them.
        /// </summary>
        public decimal maxstock
        {
            get { return m_maxstock; }
            set
            {
                this.m_maxstock = value;
                RaisePropertyChanged("maxstock");
            }
        }
        private decimal m_minstock;

        public decimal minstock
        {
            get { return m_minstock; }
            set
            {
                this.m_minstock = value;
                RaisePropertyChanged("minstock");
            }
        }
        private int m_status;

        /// <summary>
        /// status starts at 0 here, not at 1 as on the product model.
        /// </summary>
        public int status
        {
            get { return m_status; }
            set
            {
                this.m_status = value;
                RaisePropertyChanged("status");
            }
        }
        private DateTime m_createtime = new DateTime();

        /// <summary>
        /// The timestamps are non-nullable DateTime, so an unset time is DateTime.MinValue rather
        /// than null; the explicit new DateTime() initializer gives the same value the field would
        /// have anyway.
        /// </summary>
        public DateTime createtime
        {
            get { return m_createtime; }
            set
            {
                this.m_createtime = value;
                RaisePropertyChanged("createtime");
            }
        }
        private DateTime m_updatetime = new DateTime();

        public DateTime updatetime
        {
            get { return m_updatetime; }
            set
            {
                this.m_updatetime = value;
                RaisePropertyChanged("updatetime");
            }
        }
        private string m_operid;

        /// <summary>
        /// operid and opername start as null and are set independently of each other.
        /// </summary>
        public string operid
        {
            get { return m_operid; }
            set
            {
                this.m_operid = value;
                RaisePropertyChanged("operid");
            }
        }
        private string m_opername;

        public string opername
        {
            get { return m_opername; }
            set
            {
                this.m_opername = value;
                RaisePropertyChanged("opername");
            }
        }
    }
}
