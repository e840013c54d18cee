/*
 * Holds one product line of a store requisition, tied to its bill by mbillid. The amount amt is
 * computed on each read from qty times price rounded to two places and is never taken from what
 * was assigned. applyqty and applyamt are stored exactly as given and are never derived from
 * quantity or price. Every other setter raises a change notice only under its own name.
 */
using System;
 

namespace Models.DBModels
{
    /// <summary>
    /// One product line of a store requisition. A notice for amt is raised when qty or price changes.
    /// </summary>
    [Serializable]
    
public class t_shop_apply_detail_Model:NotificationObject    {
            #region Model
        /// <summary>
        /// id is a long, while the store IDs spid and sid are ints.
        /// </summary>
        private long m_id;
        private int m_spid;
        private int m_sid;
        private string m_mbillid  ;
        private string m_productid  ;
        private string m_productcode  ;
        private string m_productname  ;
        private string m_productunit  ;
        private string m_productsize  ;
        private decimal m_qty ;
        private decimal m_price ;
        private decimal m_amt ;
        private decimal m_applyqty ;
        private decimal m_applyamt ;
        private int m_isort ;
        private string m_colorid  ;
        private string m_colorname  ;
        private string m_sizeid  ;
        private string m_sizename  ;
        private string m_remark  ;
        private decimal m_stockqty ;
        /// <summary>
        /// 主键与UID
        /// </summary>
        public long id
        {
            set { m_id = value;
            RaisePropertyChanged("id");
            }
            get { return m_id; }
        }
        /// <summary>
        /// 商户ID
        /// </summary>
        public int spid
        {
            set { m_spid = value;
            RaisePropertyChanged("spid");
            }
            get { return m_spid; }
        }
        /// <summary>
        /// 门店ID
        /// </summary>
        public int sid
        {
            set { m_sid = value;
            RaisePropertyChanged("sid");
            }
            get { return m_sid; }
        }
        /// <summary>
        /// 调拨ID
        /// </summary>
        public string mbillid
        {
            set { m_mbillid = value;
            RaisePropertyChanged("mbillid");
            }
            get { return m_mbillid; }
        }
        /// <summary>
        /// 商品ID
        /// </summary>
        public string productid
        {
            set { m_productid = value;
            RaisePropertyChanged("productid");
            }
            get { return m_productid; }
        }
        /// <summary>
        /// 商品编码
        /// </summary>
        public string productcode
        {
            set { m_productcode = value;
            RaisePropertyChanged("productcode");
            }
            get { return m_productcode; }
        }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string productname
        {
            set { m_productname = value;
            RaisePropertyChanged("productname");
            }
            get { return m_productname; }
        }
        /// <summary>
        /// 商品计量单位
        /// </summary>
        public string productunit
        {
            set { m_productunit = value;
            RaisePropertyChanged("productunit");
            }
            get { return m_productunit; }
        }
        /// <summary>
        /// 商品规格
        /// </summary>
        public string productsize
        {
            set { m_productsize = value;
            RaisePropertyChanged("productsize");
            }
            get { return m_productsize; }
        }
        /// <summary>
        /// 出库数量
        /// </summary>
        public decimal qty
        {
            set { m_qty = value;
            // amt depends on qty, so a notice is raised for it as well.
            RaisePropertyChanged("qty");
            RaisePropertyChanged("amt");
            }
            get { return m_qty; }
        }
        /// <summary>
        /// 单价
        /// </summary>
        public decimal price
        {
            // price also feeds amt, so its notice is raised after price's own.
            set { m_price = value;
            RaisePropertyChanged("price");
            RaisePropertyChanged("amt");
            }
            get { return m_price; }
        }
        /// <summary>
        /// 出库金额
        /// </summary>
        public decimal amt
        {
            set { m_amt = value;
            RaisePropertyChanged("amt");
            }
            // amt multiplies qty by price and rounds to two places with to-even rounding, e.g. qty
            // 4 at price 2.50125 gives 10.005, read as 10.00; the value given to the setter is
            // kept in m_amt, which this getter does not read.
            get { return Math.Round(m_qty * m_price, 2); }
        }
        /// <summary>
        /// 循环领取申请数量
        /// </summary>
        public decimal applyqty
        {
            // applyqty is independent of qty: changing it raises no amt or applyamt notice, and
            // neither amount is recomputed from it.
            set { m_applyqty = value;
            RaisePropertyChanged("applyqty");
            }
            get { return m_applyqty; }
        }
        /// <summary>
        /// 申请金额
        /// </summary>
        public decimal applyamt
        {
            // applyamt is a stored figure, not applyqty times price; it changes only when
            // assigned.
            set { m_applyamt = value;
            RaisePropertyChanged("applyamt");
            }
            get { return m_applyamt; }
        }
        /// <summary>
        /// 序号
        /// </summary>
        public int isort
        {
            // isort is stored as given; nothing here keeps it unique or in order.
            set { m_isort = value;
            RaisePropertyChanged("isort");
            }
            get { return m_isort; }
        }
        /// <summary>
        /// 颜色ID
        /// </summary>
        public string colorid
        {
            set { m_colorid = value;
            RaisePropertyChanged("colorid");
            }
            get { return m_colorid; }
        }
        /// <summary>
        /// 颜色名称
        /// </summary>
        public string colorname
        {
            set { m_colorname = value;
            RaisePropertyChanged("colorname");
            }
            get { return m_colorname; }
        }
        /// <summary>
        /// 尺码ID
        /// </summary>
        public string sizeid
        {
            set { m_sizeid = value;
            RaisePropertyChanged("sizeid");
            }
            get { return m_sizeid; }
        }
        /// <summary>
        /// 尺码名称
        /// </summary>
        public string sizename
        {
            set { m_sizename = value;
            RaisePropertyChanged("sizename");
            }
            get { return m_sizename; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string remark
        {
            set { m_remark = value;
            RaisePropertyChanged("remark");
            }
            get { return m_remark; }
        }
        /// <summary>
        /// 调拨时库存数量
        /// </summary>
        public decimal stockqty
        {
            // stockqty is stored as given; nothing here compares it with qty or applyqty.
            set { m_stockqty = value;
            RaisePropertyChanged("stockqty");
            }
            get { return m_stockqty; }
        }

        private bool m_IsSelected;

        /// <summary>
        /// IsSelected is virtual, so a derived class can override it; no amount in this class
        /// depends on it.
        /// </summary>
        public virtual bool IsSelected
        {
            get { return m_IsSelected; }
            set { m_IsSelected = value;
            RaisePropertyChanged("IsSelected");
            }
        }
        #endregion Model
    }

}
