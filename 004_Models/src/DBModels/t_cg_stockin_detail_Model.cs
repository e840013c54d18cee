/*
 * Holds one detail row of product, color, size, batch, quantity and price values. Each value is
 * kept in a private field whose setter stores it and then raises a change notification by name
 * through the inherited RaisePropertyChanged. No member is derived from another: amt, the
 * quantities and the prices are all stored independently, so whoever fills the row must keep them
 * consistent. t_cg_stockin_master_Model holds a List of these rows in its DetailList, but nothing
 * here links a row back to a master instance.
 */
namespace Models.DBModels
{
    using System;
    using System.Runtime.CompilerServices;

    [Serializable]
    public class t_cg_stockin_detail_Model : NotificationObject
    {
        /// <summary>
        /// amt is not computed from qty and price: after setting qty to 5 and price to 2.5 on a new
        /// row, amt still reads 0 until the caller assigns 12.5 itself.
        /// </summary>
        private decimal m_amt;
        /// <summary>
        /// Initialised with new DateTime(), which equals default(DateTime), so birthdate and
        /// validdate start at DateTime.MinValue exactly as if there were no initialiser.
        /// </summary>
        private DateTime m_birthdate = new DateTime();
        private string m_batchno;
        private string m_colorid;
        private string m_colorname;
        private long m_id;
        private bool m_IsSelected;
        /// <summary>
        /// isort starts at 0, unlike iSortNo in t_bi_type_Model, which starts at 1.
        /// </summary>
        private int m_isort;
        private string m_mbillid;
        /// <summary>
        /// oldprice, price and sellprice are three separate values; changing price leaves oldprice
        /// as it was rather than moving the previous price into it.
        /// </summary>
        private decimal m_oldprice;
        /// <summary>
        /// orderedqty, presentqty, qty and returnedqty are decimals, so fractional quantities are
        /// kept exactly. None is checked against another, so a returnedqty larger than qty is
        /// stored as given.
        /// </summary>
        private decimal m_orderedqty;
        private decimal m_presentqty;
        private decimal m_price;
        private string m_producttypeid;
        private string m_productcode;
        private string m_productid;
        private string m_productname;
        private string m_productsize;
        private string m_productunit;
        private decimal m_qty;
        private string m_remark;
        private decimal m_returnedqty;
        private decimal m_sellprice;
        private int m_sid;
        private string m_sizeid;
        private string m_sizename;
        private int m_spid;
        private DateTime m_validdate = new DateTime();

        public decimal amt
        {
            get
            {
                return this.m_amt;
            }
            set
            {
                this.m_amt = value;
                this.RaisePropertyChanged("amt");
            }
        }

        public DateTime birthdate
        {
            get
            {
                return this.m_birthdate;
            }
            set
            {
                this.m_birthdate = value;
                this.RaisePropertyChanged("birthdate");
            }
        }

        public string batchno
        {
            get
            {
                return this.m_batchno;
            }
            set
            {
                this.m_batchno = value;
                this.RaisePropertyChanged("batchno");
            }
        }

        /// <summary>
        /// colorid and colorname are set separately: assigning colorid neither looks up nor clears
        /// colorname. The same holds for sizeid and sizename.
        /// </summary>
        public string colorid
        {
            get
            {
                return this.m_colorid;
            }
            set
            {
                this.m_colorid = value;
                this.RaisePropertyChanged("colorid");
            }
        }

        public string colorname
        {
            get
            {
                return this.m_colorname;
            }
            set
            {
                this.m_colorname = value;
                this.RaisePropertyChanged("colorname");
            }
        }

        public long id
        {
            get
            {
                return this.m_id;
            }
            set
            {
                this.m_id = value;
                this.RaisePropertyChanged("id");
            }
        }

        /// <summary>
        /// IsSelected is the only virtual member here, so it is the only one a subclass can
        /// override.
        /// </summary>
        public virtual bool IsSelected
        {
            get
            {
                return this.m_IsSelected;
            }
            set
            {
                // Field first, then notification, so anything reading IsSelected from within
                // RaisePropertyChanged sees the new value.
                this.m_IsSelected = value;
                this.RaisePropertyChanged("IsSelected");
            }
        }

        public int isort
        {
            get
            {
                return this.m_isort;
            }
            set
            {
                this.m_isort = value;
                this.RaisePropertyChanged("isort");
            }
        }

        /// <summary>
        /// mbillid is a plain string with no link to a master object: setting it does not add this
        /// row to any DetailList, and adding the row to a list does not set it.
        /// </summary>
        public string mbillid
        {
            get
            {
                return this.m_mbillid;
            }
            set
            {
                this.m_mbillid = value;
                this.RaisePropertyChanged("mbillid");
            }
        }

        public decimal oldprice
        {
            get
            {
                return this.m_oldprice;
            }
            set
            {
                this.m_oldprice = value;
                this.RaisePropertyChanged("oldprice");
            }
        }

        public decimal orderedqty
        {
            get
            {
                return this.m_orderedqty;
            }
            set
            {
                this.m_orderedqty = value;
                this.RaisePropertyChanged("orderedqty");
            }
        }

        public decimal presentqty
        {
            get
            {
                return this.m_presentqty;
            }
            set
            {
                this.m_presentqty = value;
                this.RaisePropertyChanged("presentqty");
            }
        }

        public decimal price
        {
            get
            {
                return this.m_price;
            }
            set
            {
                this.m_price = value;
                this.RaisePropertyChanged("price");
            }
        }

        /// <summary>
        /// producttypeid, productid, productcode, productname and productunit are separate strings;
        /// none is filled from another, so a row can carry a productid with no productname.
        /// </summary>
        public string producttypeid
        {
            get
            {
                return this.m_producttypeid;
            }
            set
            {
                this.m_producttypeid = value;
                this.RaisePropertyChanged("producttypeid");
            }
        }

        public string productid
        {
            get
            {
                return this.m_productid;
            }
            set
            {
                this.m_productid = value;
                this.RaisePropertyChanged("productid");
            }
        }

        public string productcode
        {
            get
            {
                return this.m_productcode;
            }
            set
            {
                this.m_productcode = value;
                this.RaisePropertyChanged("productcode");
            }
        }

        public string productname
        {
            get
            {
                return this.m_productname;
            }
            set
            {
                this.m_productname = value;
                this.RaisePropertyChanged("productname");
            }
        }

        /// <summary>
        /// productsize is a separate string from sizeid and sizename; the three are not kept in
        /// step.
        /// </summary>
        public string productsize
        {
            get
            {
                return this.m_productsize;
            }
            set
            {
                this.m_productsize = value;
                this.RaisePropertyChanged("productsize");
            }
        }

        public string productunit
        {
            get
            {
                return this.m_productunit;
            }
            set
            {
                this.m_productunit = value;
                this.RaisePropertyChanged("productunit");
            }
        }

        public decimal qty
        {
            get
            {
                return this.m_qty;
            }
            set
            {
                // No check for negative or zero values; a qty of -1 is stored and notified like
                // any other value.
                this.m_qty = value;
                this.RaisePropertyChanged("qty");
            }
        }

        public string remark
        {
            get
            {
                return this.m_remark;
            }
            set
            {
                this.m_remark = value;
                this.RaisePropertyChanged("remark");
            }
        }

        public decimal returnedqty
        {
            get
            {
                return this.m_returnedqty;
            }
            set
            {
                this.m_returnedqty = value;
                this.RaisePropertyChanged("returnedqty");
            }
        }

        public decimal sellprice
        {
            get
            {
                return this.m_sellprice;
            }
            set
            {
                this.m_sellprice = value;
                this.RaisePropertyChanged("sellprice");
            }
        }

        /// <summary>
        /// sid and spid are plain ints that start at 0; nothing in this class assigns them.
        /// </summary>
        public int sid
        {
            get
            {
                return this.m_sid;
            }
            set
            {
                this.m_sid = value;
                this.RaisePropertyChanged("sid");
            }
        }

        public string sizeid
        {
            get
            {
                return this.m_sizeid;
            }
            set
            {
                this.m_sizeid = value;
                this.RaisePropertyChanged("sizeid");
            }
        }

        public string sizename
        {
            get
            {
                return this.m_sizename;
            }
            set
            {
                this.m_sizename = value;
                this.RaisePropertyChanged("sizename");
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

        public DateTime validdate
        {
            get
            {
                return this.m_validdate;
            }
            set
            {
                // validdate is not compared with birthdate, so a validdate earlier than birthdate
                // is accepted.
                this.m_validdate = value;
                this.RaisePropertyChanged("validdate");
            }
        }
    }
}
