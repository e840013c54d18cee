/*
 * Holds one row of a replenishment list driven by suggested sale quantities: product identity and
 * description text, price, order quantity, suggested sale quantity, current, maximum and minimum
 * stock, average daily sales, and a selection flag. Every setter stores the value and then calls
 * RaisePropertyChanged with the property's own name, so a bound view refreshes on each assignment,
 * even when the same value is assigned again. No property is computed from another, so any
 * relation between stock limits, daily sales and the ordered or suggested quantity is not kept by
 * this type.
 */
namespace Models.DBModels
{
    /// <summary>
    /// 补货按建议销售数量模型
    /// </summary>
    public class RepleBySaleModel:NotificationObject
    {
        /// <summary>
        /// 数据选中
        /// </summary>
        private bool m_IsSelected;
        public virtual bool IsSelected
        {
            // IsSelected is the only virtual property here, so a derived type can override how
            // selection is stored or reported; the other properties cannot be overridden.
            get { return m_IsSelected; }
            set
            {
                m_IsSelected = value;
                // The name passed to RaisePropertyChanged is a string literal that must match the
                // property name exactly; renaming a property without changing its string leaves
                // bindings on the new name without updates.
                this.RaisePropertyChanged("IsSelected");
            }
        }


        private string m_productid;
        public string productid
        {
            get { return m_productid; }
            set
            {
                m_productid = value;
                this.RaisePropertyChanged("productid");
            }
        }

        private string m_productcode;//商品编号
        public string productcode
        {
            get { return m_productcode; }
            set
            {
                m_productcode = value;
                this.RaisePropertyChanged("productcode");
            }
        }
        private string m_productname;//商品名称
        public string productname
        {
            get { return m_productname; }
            set
            {
                m_productname = value;
                this.RaisePropertyChanged("productname");
            }
        }
        private string m_productunit;//商品单位
        public string productunit
        {
            get { return m_productunit; }
            set
            {
                m_productunit = value;
                this.RaisePropertyChanged("productunit");
            }
        }

        private string m_productsize;//商品规格
        public string productsize
        {
            get { return m_productsize; }
            set
            {
                m_productsize = value;
                this.RaisePropertyChanged("productsize");
            }
        }
        private decimal m_price;//价格
        public decimal price
        {
            get { return m_price; }
            set
            {
                m_price = value;
                this.RaisePropertyChanged("price");
            }
        }
        private decimal m_qty;//订货量
        public decimal qty
        {
            get { return m_qty; }
            set
            {
                // qty and saleqty are independent fields: assigning the suggested quantity never
                // changes the order quantity, so a caller that wants the order to follow the
                // suggestion must copy the value across itself.
                m_qty = value;
                this.RaisePropertyChanged("qty");
            }
        }
        private decimal m_saleqty;//建议销售数量
        public decimal saleqty
        {
            get { return m_saleqty; }
            set
            {
                m_saleqty = value;
                this.RaisePropertyChanged("saleqty");
            }
        }
        private decimal m_stockqty;//库存数量
        public decimal stockqty
        {
            get { return m_stockqty; }
            set
            {
                m_stockqty = value;
                this.RaisePropertyChanged("stockqty");
            }
        }
        private decimal m_maxstockqty;//最高库存
        public decimal maxstockqty
        {
            get { return m_maxstockqty; }
            set
            {
                // Nothing ties maxstockqty to minstockqty here; a maximum below the minimum, or a
                // negative value, is stored exactly as given.
                m_maxstockqty = value;
                this.RaisePropertyChanged("maxstockqty");
            }
        }
        private decimal m_minstockqty;//最低库存
        public decimal minstockqty
        {
            get { return m_minstockqty; }
            set
            {
                m_minstockqty = value;
                this.RaisePropertyChanged("minstockqty");
            }
        }

        private decimal m_saleqtybyday;//日均销售数量
        public decimal saleqtybyday
        {
            get { return m_saleqtybyday; }
            set
            {
                // Because this is a decimal, a fractional daily average such as 2.5 units is held
                // without rounding.
                m_saleqtybyday = value;
                this.RaisePropertyChanged("saleqtybyday");
            }
        }
    }
}
