/*
 * Holds one member's count-card record: an added quantity and a used quantity for a product, with
 * validity, status and timestamps, plus helpers such as name, seq, code, refundnum, sellprice,
 * Opernum and barcode. Each setter stores its value and calls RaisePropertyChanged with the
 * property name. addnum and decnum also raise it for surplus, since surplus is computed from them
 * and has no field of its own. String fields and validdate start null, and the two DateTime fields
 * start at DateTime.MinValue.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;

namespace Models.DBModels
{
    /// <summary>
    /// 会员次卡流水数据实体类
    /// </summary>

    [Serializable]
    public class t_vip_cardnum_total_Model : NotificationObject
    {


        #region 属性

        #region 公有属性

        private long m_id = default(long);

        public long id
        {
            get { return m_id; }
            set { m_id = value; RaisePropertyChanged("id"); }
        }

        private int m_spid = default(int);

        public int spid
        {
            get { return m_spid; }
            set { m_spid = value; RaisePropertyChanged("spid"); }
        }

        private int m_sid = default(int);

        public int sid
        {
            get { return m_sid; }
            set { m_sid = value; RaisePropertyChanged("sid"); }
        }

        private string m_vipid = default(string);

        public string vipid
        {
            get { return m_vipid; }
            set { m_vipid = value; RaisePropertyChanged("vipid"); }
        }

        private string m_vipno = default(string);

        public string vipno
        {
            get { return m_vipno; }
            set { m_vipno = value; RaisePropertyChanged("vipno"); }
        }

        private string m_vipname = default(string);

        public string vipname
        {
            get { return m_vipname; }
            set { m_vipname = value; RaisePropertyChanged("vipname"); }
        }

        private string m_productid = default(string);

        public string productid
        {
            get { return m_productid; }
            set { m_productid = value; RaisePropertyChanged("productid"); }
        }

        private decimal m_addnum = default(decimal);

        /// <summary>
        /// Changing addnum changes surplus, so the setter raises both names. Without the second
        /// call a bound surplus display would stay stale.
        /// </summary>
        public decimal addnum
        {
            get { return m_addnum; }
            set { m_addnum = value; RaisePropertyChanged("addnum"); RaisePropertyChanged("surplus"); }
        }

        private decimal m_decnum = default(decimal);

        /// <summary>
        /// decnum feeds surplus too, so its setter also raises both names.
        /// </summary>
        public decimal decnum
        {
            get { return m_decnum; }
            set { m_decnum = value; RaisePropertyChanged("decnum"); RaisePropertyChanged("surplus"); }
        }

        private int m_validflag = default(int);

        public int validflag
        {
            get { return m_validflag; }
            set { m_validflag = value; RaisePropertyChanged("validflag"); }
        }

        /// <summary>
        /// Nullable, so no validity date is distinct from any real date. validflag is a separate
        /// int, and nothing here checks one against the other.
        /// </summary>
        private DateTime? m_validdate = default(DateTime?);

        public DateTime? validdate
        {
            get { return m_validdate; }
            set { m_validdate = value; RaisePropertyChanged("validdate"); }
        }

        private int m_status = default(int);

        public int status
        {
            get { return m_status; }
            set { m_status = value; RaisePropertyChanged("status"); }
        }

        DateTime m_createtime = default(DateTime);

        public DateTime createtime
        {
            get { return m_createtime; }
            set { m_createtime = value; RaisePropertyChanged("createtime"); }
        }

        DateTime m_updatetime = default(DateTime);

        public DateTime updatetime
        {
            get { return m_updatetime; }
            set { m_updatetime = value; RaisePropertyChanged("updatetime"); }
        }
        #endregion
        /// <summary>
        /// 余数
        /// </summary>
        public virtual decimal surplus {
            // Computed on each read from addnum and decnum. When addnum is 0 it returns 0 whatever
            // decnum is, so added 0 and used 2 gives 0, not -2. When decnum is 0 it returns
            // addnum. Otherwise added 10 and used 3 gives 7, and used above added gives a negative
            // result.
            get
            {
                if (m_addnum == new decimal(0)) return new decimal(0);
                if(m_decnum==new decimal(0)) return m_addnum;
                return m_addnum - m_decnum; 
            } 
        }
        #region 辅助属性

        private string m_name = default(string);

        public string name
        {
            get { return m_name; }
            set { m_name = value; RaisePropertyChanged("name"); }
        }

        private int m_seq = default(int);

        public int seq
        {
            get { return m_seq; }
            set { m_seq = value; RaisePropertyChanged("seq"); }
        }

        private string m_code = default(string);

        public string code
        {
            get { return m_code; }
            set { m_code = value; RaisePropertyChanged("code"); }
        }

        private bool m_IsSelected = default(bool);

        /// <summary>
        /// Virtual, like surplus, so a derived class can override it. The other properties in this
        /// class are not virtual.
        /// </summary>
        public virtual bool IsSelected
        {
            get { return m_IsSelected; }
            set { m_IsSelected = value; RaisePropertyChanged("IsSelected"); }
        }

        /// <summary>
        /// Starts at 1 rather than 0, so a fresh row already proposes a quantity of one.
        /// </summary>
        private decimal m_refundnum = 1;

        public decimal refundnum
        {
            get { return m_refundnum; }
            set { m_refundnum = value; RaisePropertyChanged("refundnum"); }
        }
        private decimal m_sellprice = default(decimal);
        public decimal sellprice
        {
            get { return m_sellprice; }
            set { m_sellprice = value; RaisePropertyChanged("sellprice"); }
        }

        /// <summary>
        /// 本次变动数量
        /// </summary>
        private decimal m_Opernum = 1;
        /// <summary>
        /// Also starts at 1, like refundnum. It is kept apart from addnum and decnum and does not
        /// affect surplus.
        /// </summary>
        public decimal Opernum
        {
            get { return m_Opernum; }
            set { m_Opernum = value; RaisePropertyChanged("Opernum"); }
        }

        #endregion
        private string m_barcode = default(string);
        public string barcode
        {
            get { return m_barcode; }
            set { m_barcode = value; RaisePropertyChanged("barcode"); }
        }
        #endregion

    }
}
