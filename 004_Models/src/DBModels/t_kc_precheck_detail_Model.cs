/*
 * Holds one line of a precheck bill: keys, mbillid, product id, stock, precheck and line
 * quantities, cost and sale prices, sort order, batch and dates, colour and size keys with names,
 * a remark, product display fields, a product type id, a selection flag, and set fields for item
 * type, package count and package id. Each property stores its field and raises a change notice by
 * name. No value is derived from another. t_kc_precheck_master_Model holds a list of these lines
 * in its DetailList.
 */
using System;


namespace Models.DBModels
{
    [Serializable]
    public class t_kc_precheck_detail_Model : NotificationObject
    {
        private long m_id;
        private int m_spid;
        private int m_sid;
        private string m_mbillid;
        private string m_productid;
        /// <summary>
        /// stockqty, precheckqty and qty are stored independently. No property compares or derives
        /// them, so any difference between counted and stock quantities must be worked out by the
        /// caller.
        /// </summary>
        private decimal m_stockqty;
        private decimal m_precheckqty;
        private decimal m_qty;
        private decimal m_costprice;
        private decimal m_saleprice;
        private int m_isort;
        private string m_batchno;
        /// <summary>
        /// Non-nullable dates starting at DateTime.MinValue; an unset date is that value, never
        /// null.
        /// </summary>
        private DateTime m_birthdate = default(DateTime);
        private DateTime m_validdate = default(DateTime);
        /// <summary>
        /// colorid and sizeid start as "00", while their names start null, matching the modify
        /// detail model's defaults.
        /// </summary>
        private string m_colorid = "00";
        private string m_colorname;
        private string m_sizeid = "00";
        private string m_sizename;

        private string m_remark;
        private string m_productcode;
        private string m_productname;
        private string m_productunit;
        private string m_productsize;
        /// <summary>
        /// producttypeid is a string with no initializer, so it reads null until set.
        /// </summary>
        private string m_producttypeid;
        private bool m_IsSelected;
        /// <summary>
        /// itemtype starts at 1, so a new line counts as a main item until set to 0. Being
        /// nullable, it can also be null, which matches neither flag value.
        /// </summary>
        private int? m_itemtype = 1;
        /// <summary>
        /// packagenum starts at 1 and may be set to null. A lifted multiplication such as qty *
        /// packagenum then gives null rather than a number.
        /// </summary>
        private decimal? m_packagenum = 1;
        /// <summary>
        /// m_packageid has no initializer and reads null until assigned.
        /// </summary>
        private string m_packageid;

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

        public decimal precheckqty
        {
            get { return m_precheckqty; }
            set
            {
                m_precheckqty = value; RaisePropertyChanged("precheckqty");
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
        public string producttypeid
        {
            get { return m_producttypeid; }
            set
            {
                m_producttypeid = value; RaisePropertyChanged("producttypeid");
            }
        }

        /// <summary>
        /// Virtual so a derived class can override it. The base setter stores and notifies like the
        /// other properties, and the flag starts false.
        /// </summary>
        public virtual bool IsSelected
        {
            get { return m_IsSelected; }
            set { m_IsSelected = value; RaisePropertyChanged("IsSelected"); }
        }
        /// <summary>
        /// The setter accepts any int or null; it does not limit the value to 0 or 1.
        /// </summary>
        public int? itemtype//子项标志,0-子项,1-主项
        {
            get { return m_itemtype; }
            set
            {
                m_itemtype = value; RaisePropertyChanged("itemtype");
            }
        }
        public decimal? packagenum//套装数量
        {
            get { return m_packagenum; }
            set
            {
                m_packagenum = value; RaisePropertyChanged("packagenum");
            }
        }

        /// <summary>
        /// packageid is stored as given and is not checked against itemtype or packagenum.
        /// </summary>
        public string packageid//套装ID
        {
            get { return m_packageid; }
            set
            {
                m_packageid = value; RaisePropertyChanged("packageid");
            }
        }
    }
}
