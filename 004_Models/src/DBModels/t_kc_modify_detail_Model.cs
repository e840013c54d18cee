/*
 * Holds one line of a modify bill: keys, mbillid, product id, stock, line and modified quantities,
 * cost and sale prices, an amount, an out flag, a sort order, batch and dates, colour and size
 * keys with names, a remark, product display fields and a selection flag. Each property stores its
 * field and raises a change notice by name. None is computed from another, so amt is not kept in
 * step with qty or the prices here. t_kc_modify_master_Model holds a list of these lines in its
 * DetailList.
 */
using System;


namespace Models.DBModels
{
    [Serializable]
    public class t_kc_modify_detail_Model : NotificationObject
    {
        private long m_id;
        private int m_spid;
        private int m_sid;
        private string m_mbillid;
        private string m_productid;
        /// <summary>
        /// stockqty, qty and modifyqty are stored independently. No property derives one from the
        /// others, so a caller that changes one must update the rest itself.
        /// </summary>
        private decimal m_stockqty;
        private decimal m_qty;
        private decimal m_modifyqty;
        private decimal m_costprice;
        private decimal m_saleprice;
        /// <summary>
        /// amt keeps the last value assigned. Changing qty, costprice or saleprice does not
        /// recalculate it.
        /// </summary>
        private decimal m_amt;
        /// <summary>
        /// outflag and isort are plain ints, start at 0, and have no meaning or range checks here.
        /// </summary>
        private int m_outflag;
        private int m_isort;
        private string m_batchno;
        /// <summary>
        /// These dates are non-nullable and start at DateTime.MinValue, so an unknown date cannot
        /// be stored as null. Callers have to treat MinValue as "not set".
        /// </summary>
        private DateTime m_birthdate = default(DateTime);
        private DateTime m_validdate = default(DateTime);
        /// <summary>
        /// colorid and sizeid start as "00", while colorname and sizename start null. A new line
        /// therefore has a key but no display name until one is assigned.
        /// </summary>
        private string m_colorid = "00";
        private string m_colorname;
        private string m_sizeid = "00";
        private string m_sizename;

        private string m_remark;
        /// <summary>
        /// The product display fields are copies held on the line itself. Nothing here refreshes
        /// them from a product record, so they keep whatever was assigned.
        /// </summary>
        private string m_productcode;
        private string m_productname;
        private string m_productunit;
        private string m_productsize;
        /// <summary>
        /// m_IsSelected starts false and is not among the values the line carries as data fields.
        /// </summary>
        private bool m_IsSelected;

        public long id
        {
            get { return m_id; }
            set
            {
                m_id = value; RaisePropertyChanged("id");
            }
        }

        public int spid
        {
            get { return m_spid; }
            set
            {
                m_spid = value; RaisePropertyChanged("spid");
            }
        }

        public int sid
        {
            get { return m_sid; }
            set
            {
                m_sid = value; RaisePropertyChanged("sid");
            }
        }

        public string mbillid
        {
            get { return m_mbillid; }
            set
            {
                m_mbillid = value; RaisePropertyChanged("mbillid");
            }
        }

        public string productid
        {
            get { return m_productid; }
            set
            {
                m_productid = value; RaisePropertyChanged("productid");
            }
        }

        public decimal stockqty
        {
            get { return m_stockqty; }
            set
            {
                m_stockqty = value; RaisePropertyChanged("stockqty");
            }
        }

        public decimal qty
        {
            get { return m_qty; }
            set
            {
                m_qty = value; RaisePropertyChanged("qty");
            }
        }

        /// <summary>
        /// modifyqty is not checked against stockqty or qty, so any decimal, including a negative
        /// one, is accepted.
        /// </summary>
        public decimal modifyqty
        {
            get { return m_modifyqty; }
            set
            {
                m_modifyqty = value; RaisePropertyChanged("modifyqty");
            }
        }

        public decimal costprice
        {
            get { return m_costprice; }
            set
            {
                m_costprice = value; RaisePropertyChanged("costprice");
            }
        }

        public decimal saleprice
        {
            get { return m_saleprice; }
            set
            {
                m_saleprice = value; RaisePropertyChanged("saleprice");
            }
        }
        public decimal amt
        {
            get { return m_amt; }
            set
            {
                m_amt = value; RaisePropertyChanged("amt");
            }
        }
        public int outflag
        {
            get { return m_outflag; }
            set
            {
                m_outflag = value; RaisePropertyChanged("outflag");
            }
        }
        public int isort
        {
            get { return m_isort; }
            set
            {
                m_isort = value; RaisePropertyChanged("isort");
            }
        }
        public string batchno
        {
            get { return m_batchno; }
            set
            {
                m_batchno = value; RaisePropertyChanged("batchno");
            }
        }
        public DateTime birthdate
        {
            get { return m_birthdate; }
            set
            {
                m_birthdate = value; RaisePropertyChanged("birthdate");
            }
        }
        public DateTime validdate
        {
            get { return m_validdate; }
            set
            {
                m_validdate = value; RaisePropertyChanged("validdate");
            }
        }
        /// <summary>
        /// Assigning null here replaces the "00" default; the setter does not restore it.
        /// </summary>
        public string colorid
        {
            get { return m_colorid; }
            set
            {
                m_colorid = value; RaisePropertyChanged("colorid");
            }
        }
        public string colorname
        {
            get { return m_colorname; }
            set
            {
                m_colorname = value; RaisePropertyChanged("colorname");
            }
        }
        public string sizeid
        {
            get { return m_sizeid; }
            set
            {
                m_sizeid = value; RaisePropertyChanged("sizeid");

            }
        }
        public string sizename
        {
            get { return m_sizename; }
            set
            {
                m_sizename = value; RaisePropertyChanged("sizename");
            }
        }

        public string remark
        {
            get { return m_remark; }
            set
            {
                m_remark = value; RaisePropertyChanged("remark");
            }
        }
        public string productcode
        {
            get { return m_productcode; }
            set
            {
                m_productcode = value; RaisePropertyChanged("productcode");
            }
        }
        public string productname
        {
            get { return m_productname; }
            set
            {
                m_productname = value; RaisePropertyChanged("productname");
            }
        }
        public string productunit
        {
            get { return m_productunit; }
            set
            {
                m_productunit = value; RaisePropertyChanged("productunit");
            }
        }
        public string productsize
        {
            get { return m_productsize; }
            set
            {
                m_productsize = value; RaisePropertyChanged("productsize");
            }
        }

        /// <summary>
        /// Virtual so a derived class can override it. The base setter stores and notifies in the
        /// same way as the other properties.
        /// </summary>
        public virtual bool IsSelected
        {
            get { return m_IsSelected; }
            set { m_IsSelected = value; RaisePropertyChanged("IsSelected"); }
        }
    }
}
