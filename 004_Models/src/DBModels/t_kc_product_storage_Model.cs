/*
 * Holds one per-store stock row for a product as a settable object. It carries numeric ids, a
 * store name, product id, quantity, cost price, last inbound quantity and date, color and size ids
 * with their names, and an update time. Every property is a backing field plus a setter that
 * stores the value and then calls the inherited RaisePropertyChanged with the property's own name
 * as a string literal. No setter compares the new value with the old one, so assigning the same
 * value still makes the call. Nothing here computes or validates a value.
 */
using System;

namespace Models.DBModels
{
    /// <summary>
    /// The attribute lets runtime serializers copy the private m_ fields directly, without going
    /// through the setters, so restoring an object this way makes no RaisePropertyChanged calls.
    /// </summary>
    [Serializable]
    public class t_kc_product_storage_Model : NotificationObject
    {
        private long m_id;
        /// <summary>
        /// id
        /// </summary>
        public long id
        {
            get { return m_id; }
            set
            {
                m_id = value;
                // The name passed here is a literal, so renaming the property without also
                // changing this string would report a name that no longer exists.
                this.RaisePropertyChanged("id");
            }
        }
        private Int32 m_sid;
        /// <summary>
        /// sid
        /// </summary>
        public Int32 sid
        {
            get { return m_sid; }
            set
            {
                m_sid = value;
                this.RaisePropertyChanged("sid");
            }
        }
        private Int32 m_spid;
        /// <summary>
        /// spid
        /// </summary>
        public Int32 spid
        {
            get { return m_spid; }
            set
            {
                m_spid = value;
                this.RaisePropertyChanged("spid");
            }
        }
        /// <summary>
        /// String fields start as null, not empty, until they are assigned.
        /// </summary>
        private String m_storename;
        /// <summary>
        /// storename
        /// </summary>
        public String storename
        {
            get { return m_storename; }
            set
            {
                m_storename = value;
                this.RaisePropertyChanged("storename");
            }
        }

        private String m_productid;
        /// <summary>
        /// productid
        /// </summary>
        public String productid
        {
            get { return m_productid; }
            set
            {
                m_productid = value;
                this.RaisePropertyChanged("productid");
            }
        }
        /// <summary>
        /// qty, costprice and lastinqty are decimal, so values such as 0.1 keep their exact base-10
        /// form; they start at zero, and nothing here rejects negative values.
        /// </summary>
        private decimal m_qty;
        /// <summary>
        /// qty
        /// </summary>
        public decimal qty
        {
            get { return m_qty; }
            set
            {
                m_qty = value;
                this.RaisePropertyChanged("qty");
            }
        }
        private decimal m_costprice;
        /// <summary>
        /// costprice
        /// </summary>
        public decimal costprice
        {
            get { return m_costprice; }
            set
            {
                m_costprice = value;
                this.RaisePropertyChanged("costprice");
            }
        }
        private decimal m_lastinqty;
        /// <summary>
        /// lastinqty
        /// </summary>
        public decimal lastinqty
        {
            get { return m_lastinqty; }
            set
            {
                m_lastinqty = value;
                this.RaisePropertyChanged("lastinqty");
            }
        }
        /// <summary>
        /// The explicit default(DateTime) is the same as the implicit default, DateTime.MinValue,
        /// so an unset lastindate reads as MinValue rather than null and can't be told apart from a
        /// date that really is MinValue.
        /// </summary>
        private DateTime m_lastindate = default(DateTime);
        /// <summary>
        /// lastindate
        /// </summary>
        public DateTime lastindate
        {
            get { return m_lastindate; }
            set
            {
                m_lastindate = value;
                this.RaisePropertyChanged("lastindate");
            }
        }
        private String m_colorid;
        /// <summary>
        /// colorid
        /// </summary>
        public String colorid
        {
            get { return m_colorid; }
            set
            {
                m_colorid = value;
                this.RaisePropertyChanged("colorid");
            }
        }
        private String m_color;
        /// <summary>
        /// color
        /// </summary>
        public String color
        {
            get { return m_color; }
            set
            {
                m_color = value;
                this.RaisePropertyChanged("color");
            }
        }
        private String m_sizeid;
        /// <summary>
        /// sizeid
        /// </summary>
        public String sizeid
        {
            get { return m_sizeid; }
            set
            {
                m_sizeid = value;
                this.RaisePropertyChanged("sizeid");
            }
        }
        private String m_size;
        /// <summary>
        /// size
        /// </summary>
        public String size
        {
            get { return m_size; }
            set
            {
                m_size = value;
                this.RaisePropertyChanged("size");
            }
        }
        /// <summary>
        /// This has the same MinValue default as lastindate; updatetime is only stored and is never
        /// set automatically when other properties change.
        /// </summary>
        private DateTime m_updatetime = default(DateTime);
        /// <summary>
        /// updatetime
        /// </summary>
        public DateTime updatetime
        {
            get { return m_updatetime; }
            set
            {
                m_updatetime = value;
                this.RaisePropertyChanged("updatetime");
            }
        }
    }
}
