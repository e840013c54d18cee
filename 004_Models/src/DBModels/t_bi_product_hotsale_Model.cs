/*
 * Holds one hot-sale product row plus display fields as a bindable object. Each setter stores its
 * field and then raises RaisePropertyChanged with the property's name. IsSelected sits before the
 * row fields, and name, prices, unit, spec and barcode come after the region. sellpricetext is
 * computed from sellprice, so the sellprice setter raises notifications for both names. Several
 * properties are virtual and can be overridden by a subclass.
 */
using System;
namespace Models.DBModels
{
    /// <summary>
    /// 实体类t_bi_product_hotsale 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable()]
    public class t_bi_product_hotsale_Model : NotificationObject
    {
        #region Model
        /// <summary>
        /// IsSelected starts false; it is set only through its setter.
        /// </summary>
        private bool m_IsSelected;
        private long m_id;
        private int m_spid;
        private int m_sid;
        private string m_productid;
        /// <summary>
        /// saleqty is a decimal, so fractional quantities are kept exactly; isort is an int and
        /// starts at 0.
        /// </summary>
        private decimal m_saleqty;
        private int m_isort;
        private string m_macno;
        private string m_memo;
        private int m_status;
        /// <summary>
        /// Unset timestamps read as DateTime.MinValue.
        /// </summary>
        private DateTime m_createtime = default(DateTime);
        private DateTime m_updatetime = default(DateTime);
        private string m_operid;
        private string m_opername;

        /// <summary>
        /// Virtual, so a subclass may change how selection is stored or notified.
        /// </summary>
        public virtual bool IsSelected
        {
            set { m_IsSelected = value; RaisePropertyChanged("IsSelected"); }
            get { return m_IsSelected; }
        }

        public long id
        {
            set { m_id = value; this.RaisePropertyChanged("id"); }
            get { return m_id; }
        }
        public int spid
        {
            set { m_spid = value; this.RaisePropertyChanged("spid"); }
            get { return m_spid; }
        }
        public int sid
        {
            set { m_sid = value; this.RaisePropertyChanged("sid"); }
            get { return m_sid; }
        }
        public string productid
        {
            set { m_productid = value; this.RaisePropertyChanged("productid"); }
            get { return m_productid; }
        }
        public decimal saleqty
        {
            set { m_saleqty = value; this.RaisePropertyChanged("saleqty"); }
            get { return m_saleqty; }
        }
        public int isort
        {
            set { m_isort = value; this.RaisePropertyChanged("isort"); }
            get { return m_isort; }
        }
        public string macno
        {
            set { m_macno = value; this.RaisePropertyChanged("macno"); }
            get { return m_macno; }
        }
        public string memo
        {
            set { m_memo = value; this.RaisePropertyChanged("memo"); }
            get { return m_memo; }
        }
        public int status
        {
            set { m_status = value; this.RaisePropertyChanged("status"); }
            get { return m_status; }
        }
        public DateTime createtime
        {
            set { m_createtime = value; this.RaisePropertyChanged("createtime"); }
            get { return m_createtime; }
        }
        public DateTime updatetime
        {
            set { m_updatetime = value; this.RaisePropertyChanged("updatetime"); }
            get { return m_updatetime; }
        }
        public string operid
        {
            set { m_operid = value; this.RaisePropertyChanged("operid"); }
            get { return m_operid; }
        }
        public string opername
        {
            set { m_opername = value; this.RaisePropertyChanged("opername"); }
            get { return m_opername; }
        }
        #endregion Model

        /// <summary>
        /// These members follow the region but use the same store-then-notify setter.
        /// </summary>
        private string m_name;
        public string name
        {
            set { m_name = value; this.RaisePropertyChanged("name"); }
            get { return m_name; }
        }

        private decimal m_sellprice;
        public decimal sellprice
        {
            // sellpricetext has no setter or field of its own, so this setter also raises its
            // name; without that second call, listeners on sellpricetext would keep the old text.
            set { m_sellprice = value; this.RaisePropertyChanged("sellprice"); this.RaisePropertyChanged("sellpricetext"); }
            get { return m_sellprice; }
        }

        public virtual string sellpricetext
        {
            // The format uses the current culture's separators; in a culture using commas and
            // dots, 1234.5 gives "￥1,234.50", 0.5 gives "￥.50" because # digits are optional, and
            // -1234.5 gives "￥-1,234.50".
            get { return "￥" + m_sellprice.ToString("#,###.00"); }
        }

        /// <summary>
        /// appupdateflag is a plain int starting at 0 and is virtual like IsSelected.
        /// </summary>
        private int m_appupdateflag;
        public virtual int appupdateflag
        {
            set { m_appupdateflag = value; RaisePropertyChanged("appupdateflag"); }
            get { return m_appupdateflag; }
        }

        /// <summary>
        /// mprice1 is a separate decimal, and changing it does not affect sellpricetext.
        /// </summary>
        private decimal m_mprice1;
        public decimal mprice1
        {
            set { m_mprice1 = value; this.RaisePropertyChanged("mprice1"); }
            get { return m_mprice1; }
        }

        /// <summary>
        /// unit and spec start as "" rather than null, unlike name and barcode.
        /// </summary>
        private System.String m_unit = "";
        public System.String unit
        {
            get
            {
                return m_unit;
            }
            set
            {
                m_unit = value;
                this.RaisePropertyChanged("unit");
            }
        }
        private System.String m_spec = "";
        public System.String spec
        {
            get
            {
                return m_spec;
            }
            set
            {
                m_spec = value;
                this.RaisePropertyChanged("spec");
            }
        }

        /// <summary>
        /// barcode starts as null and follows the same store-then-notify setter.
        /// </summary>
        private string m_barcode;

        public string barcode
        {
            get { return m_barcode; }
            set { m_barcode = value; this.RaisePropertyChanged("barcode"); }
        }
    }
}
