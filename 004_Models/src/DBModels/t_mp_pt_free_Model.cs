/*
 * Holds one row with an fbillid string, describing a product by id, code and name, with cost and
 * retail price, presentnum, addmoney, sort order and beginnum, plus two more members, IsSelected
 * and CalcQty, declared after the rest. The earlier properties carry Chinese summary comments and
 * the last two carry none. Like every other property, each one just stores a value and calls
 * RaisePropertyChanged with its own name. Product strings start empty rather than null.
 */
using System;

namespace Models.DBModels
{
    [Serializable]
    public class t_mp_pt_free_Model : NotificationObject
    {
        private int m_id;
        private string m_fbillid;
        /// <summary>
        /// Because of the empty-string defaults, a new row reports "" for its product fields until
        /// they are filled; fbillid has no default and starts null.
        /// </summary>
        private string m_productid = "";
        private string m_productcode = "";
        private string m_productname = "";
        private decimal m_inprice;
        private decimal m_sellprice;
        /// <summary>
        /// presentnum, addmoney and beginnum start at 0 and accept any decimal, including
        /// negatives.
        /// </summary>
        private decimal m_presentnum;
        private decimal m_addmoney;
        /// <summary>
        /// isort only orders rows if a consumer sorts by it; nothing in this class does.
        /// </summary>
        private int m_isort;
        private decimal m_beginnum;

        /// <summary>
        /// Id
        /// </summary>
        public int id
        {
            get { return m_id; }
            set
            {
                m_id = value;
                this.RaisePropertyChanged("id");
            }
        }
        /// <summary>
        /// 单据ID
        /// </summary>
        public string fbillid
        {
            get { return m_fbillid; }
            set
            {
                m_fbillid = value;
                this.RaisePropertyChanged("fbillid");
            }
        }
        /// <summary>
        /// 商品ID
        /// </summary>
        public string productid
        {
            get { return m_productid; }
            set
            {
                m_productid = value;
                this.RaisePropertyChanged("productid");
            }
        }
        /// <summary>
        /// 商品编码
        /// </summary>
        public string productcode
        {
            get { return m_productcode; }
            set
            {
                m_productcode = value;
                this.RaisePropertyChanged("productcode");
            }
        }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string productname
        {
            get { return m_productname; }
            set
            {
                m_productname = value;
                this.RaisePropertyChanged("productname");
            }
        }
        /// <summary>
        /// 成本价
        /// </summary>
        public decimal inprice
        {
            get { return m_inprice; }
            set
            {
                m_inprice = value;
                this.RaisePropertyChanged("inprice");
            }
        }
        /// <summary>
        /// 零售价
        /// </summary>
        public decimal sellprice
        {
            get { return m_sellprice; }
            set
            {
                m_sellprice = value;
                this.RaisePropertyChanged("sellprice");
            }
        }
        /// <summary>
        /// 赠送数量
        /// </summary>
        public decimal presentnum
        {
            get { return m_presentnum; }
            set
            {
                m_presentnum = value;
                this.RaisePropertyChanged("presentnum");
            }
        }
        /// <summary>
        /// 换购金额
        /// </summary>
        public decimal addmoney
        {
            get { return m_addmoney; }
            set
            {
                m_addmoney = value;
                this.RaisePropertyChanged("addmoney");
            }
        }
        /// <summary>
        /// 排序
        /// </summary>
        public int isort
        {
            get { return m_isort; }
            set
            {
                m_isort = value;
                this.RaisePropertyChanged("isort");
            }
        }
        /// <summary>
        /// 起送数量
        /// </summary>
        public decimal beginnum
        {
            get { return m_beginnum; }
            set
            {
                m_beginnum = value;
                this.RaisePropertyChanged("beginnum");
            }
        }

        /// <summary>
        /// IsSelected starts false and, unlike the IsSelected of the order master model, is not
        /// virtual here.
        /// </summary>
        private bool m_IsSelected;
        public bool IsSelected
        {
            get { return m_IsSelected; }
            set
            {
                m_IsSelected = value;
                this.RaisePropertyChanged("IsSelected");
            }
        }
        /// <summary>
        /// CalcQty is independent of presentnum and beginnum: setting either of those does not
        /// change or raise CalcQty, and setting CalcQty does not touch them.
        /// </summary>
        private decimal m_CalcQty;
        public decimal CalcQty
        {
            get { return m_CalcQty; }
            set
            {
                // Whatever computes CalcQty has to assign it here; the class holds the result but
                // never derives it.
                m_CalcQty = value;
                this.RaisePropertyChanged("CalcQty");
            }
        }
    }
}
