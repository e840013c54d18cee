/*
 * Represents one line of a mall order with an mbillid string, a local product id and name, a mall
 * product id and name, a quantity, unit price, line amount, sell price and freetype. The fields
 * are declared together at the top, then each property setter stores its field and calls
 * RaisePropertyChanged. Three display properties, FormatQty, FormatPrice and FormatAmt, have no
 * field and are rebuilt on every read from qty, price and amt. The matching setters raise both the
 * raw and the formatted name, so anything watching the formatted name is told as well.
 */
using System;

namespace Models.DBModels
{
    [Serializable]
    public class t_mall_order_detail_Model : NotificationObject
    {
        private long m_id;
        private Int32 m_spid;
        private int m_sid;
        private String m_mbillid;
        private String m_productid;
        private String m_productname;
        private String m_mallproductid;
        private String m_mallproductname;
        private decimal m_qty;
        private decimal m_price;
        /// <summary>
        /// amt is stored, not computed from qty times price, so nothing here keeps the three values
        /// consistent.
        /// </summary>
        private decimal m_amt;
        private decimal m_sellprice;
        private int m_freetype;

        public long id
        {
            get { return m_id; }
            set
            {
                m_id = value;
                this.RaisePropertyChanged("id");
            }
        }
        public System.Int32 spid
        {
            get { return m_spid; }
            set
            {
                m_spid = value;
                this.RaisePropertyChanged("spid");
            }
        }
        public int sid
        {
            get { return m_sid; }
            set
            {
                m_sid = value;
                this.RaisePropertyChanged("sid");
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
        public System.String productname
        {
            get { return m_productname; }
            set
            {
                m_productname = value;
                this.RaisePropertyChanged("productname");
            }
        }
        public System.String mallproductid
        {
            get { return m_mallproductid; }
            set
            {
                m_mallproductid = value;
                this.RaisePropertyChanged("mallproductid");
            }
        }
        public System.String mallproductname
        {
            get { return m_mallproductname; }
            set
            {
                m_mallproductname = value;
                this.RaisePropertyChanged("mallproductname");
            }
        }
        public decimal qty
        {
            get { return m_qty; }
            set
            {
                m_qty = value;
                this.RaisePropertyChanged("qty");
                // FormatQty has no field of its own; without this second call, anything watching
                // FormatQty would keep the text for the old quantity.
                this.RaisePropertyChanged("FormatQty");
            }
        }
        public virtual string FormatQty
        {
            get
            {
                // This uses the decimal's own ToString, which keeps its stored scale and the
                // current culture's separator: 2m gives X2, while 2.50m gives X2.50.
                return "X" + m_qty.ToString();
            }
        }
        public System.Decimal price
        {
            get { return m_price; }
            set
            {
                m_price = value;
                this.RaisePropertyChanged("price");
                this.RaisePropertyChanged("FormatPrice");
            }
        }
        public virtual string FormatPrice
        {
            get
            {
                // The format gives exactly two decimals and at least one integer digit, so 12.3
                // becomes ￥12.30 and 0.5 becomes ￥0.50; the separator follows the current culture.
                return "￥" + m_price.ToString("#0.00");
            }
        }
        public System.Decimal amt
        {
            get { return m_amt; }
            set
            {
                m_amt = value;
                this.RaisePropertyChanged("amt");
                this.RaisePropertyChanged("FormatAmt");
            }
        }
        public virtual string FormatAmt
        {
            get
            {
                // This is formatted the same way as FormatPrice, so an amt of 45 reads ￥45.00.
                return "￥" + m_amt.ToString("#0.00");
            }
        }
        public System.Decimal sellprice
        {
            get { return m_sellprice; }
            set
            {
                m_sellprice = value;
                this.RaisePropertyChanged("sellprice");
            }
        }
        /// <summary>
        /// freetype and sellprice have no formatted companion, so their setters raise only their
        /// own names.
        /// </summary>
        public Int32 freetype
        {
            get { return m_freetype; }
            set
            {
                m_freetype = value;
                this.RaisePropertyChanged("freetype");
            }
        }
    }
}
