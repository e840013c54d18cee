/*
 * One row of a negative-stock listing: product name, colour, size, stock on hand and quantity
 * sold. Each setter raises PropertyChanged under the property's own name, so a bound grid
 * refreshes that cell.
 */
using System;

namespace Models.ReportCTModels
{
    /// <summary>
    /// A sale line that would take stock below zero: the product, its stock and the quantity sold.
    /// </summary>
    [Serializable]
    public class NegativeStockModel : NotificationObject
    {
        private string m_ProductName;
        public string ProductName
        {
            get { return m_ProductName; }
            set { m_ProductName = value; this.RaisePropertyChanged("ProductName"); }
        }

        /// <summary>
        /// Stock and sale quantities are stored exactly as given. Nothing here compares them or
        /// checks that the sale really exceeds the stock.
        /// </summary>
        private decimal m_StoreNums;
        public decimal StoreNums
        {
            get { return m_StoreNums; }
            set { m_StoreNums = value; this.RaisePropertyChanged("StoreNums"); }
        }

        private decimal m_SaleNums;
        public decimal SaleNums
        {
            get { return m_SaleNums; }
            set { m_SaleNums = value; this.RaisePropertyChanged("SaleNums"); }
        }

        private string m_colorname;
        public string colorname
        {
            get { return m_colorname; }
            set { m_colorname = value; this.RaisePropertyChanged("colorname"); }
        }

        private string m_sizename;
        public string sizename
        {
            get { return m_sizename; }
            set { m_sizename = value; this.RaisePropertyChanged("sizename"); }
        }

    }
}
