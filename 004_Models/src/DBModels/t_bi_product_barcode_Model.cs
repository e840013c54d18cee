/*
 * Holds one product barcode row as a bindable object linking a barcode string to a product id
 * string. Each setter stores its m_ field and then raises RaisePropertyChanged under the
 * property's name. The ints start at 0, the strings at null and the timestamps at
 * DateTime.MinValue. No property validates or derives a value.
 */
using System;
namespace Models.DBModels {
    /// <summary>
    /// 实体类t_bi_product_barcode 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable()]
    public class t_bi_product_barcode_Model : NotificationObject {
        #region Model
        /// <summary>
        /// id is an int here, while several sibling models use long for id.
        /// </summary>
        private int m_id;
        private int m_sid;
        private int m_spid;
        /// <summary>
        /// code and productid are independent strings; nothing here checks that the product exists
        /// or that the code is unique.
        /// </summary>
        private string m_code;
        private string m_productid;
        /// <summary>
        /// memo is free text and starts as null.
        /// </summary>
        private string m_memo;
        private int m_status;
        /// <summary>
        /// default(DateTime) is DateTime.MinValue, so an unset time is not the creation time.
        /// </summary>
        private DateTime m_createtime = default(DateTime);
        private DateTime m_updatetime = default(DateTime);
        private string m_operid;
        private string m_opername;
        public int id {
            set {
                // The setter stores the value first and then raises the notification, so a handler
                // reading id sees the new value; it also raises when the value is unchanged.
                m_id = value;
                this.RaisePropertyChanged("id");
            }
            get {
                return m_id;
            }
        }
        public int sid {
            set {
                m_sid = value;
                this.RaisePropertyChanged("sid");
            }
            get {
                return m_sid;
            }
        }
        public int spid {
            set {
                m_spid = value;
                this.RaisePropertyChanged("spid");
            }
            get {
                return m_spid;
            }
        }
        public string code {
            set {
                m_code = value;
                this.RaisePropertyChanged("code");
            }
            get {
                return m_code;
            }
        }
        public string productid {
            set {
                m_productid = value;
                this.RaisePropertyChanged("productid");
            }
            get {
                return m_productid;
            }
        }
        public string memo {
            set {
                m_memo = value;
                this.RaisePropertyChanged("memo");
            }
            get {
                return m_memo;
            }
        }
        public int status {
            set {
                m_status = value;
                this.RaisePropertyChanged("status");
            }
            get {
                return m_status;
            }
        }
        public DateTime createtime {
            set {
                m_createtime = value;
                this.RaisePropertyChanged("createtime");
            }
            get {
                return m_createtime;
            }
        }
        public DateTime updatetime {
            set {
                m_updatetime = value;
                this.RaisePropertyChanged("updatetime");
            }
            get {
                return m_updatetime;
            }
        }
        public string operid {
            set {
                m_operid = value;
                this.RaisePropertyChanged("operid");
            }
            get {
                return m_operid;
            }
        }
        public string opername {
            set {
                m_opername = value;
                this.RaisePropertyChanged("opername");
            }
            get {
                return m_opername;
            }
        }
        #endregion Model

    }
}
