/*
 * Carries one weighing result: weight, product name, unit price, total amount and a success flag,
 * each stored as given and announced on assignment. Nothing here computes the total from weight
 * and price; the three amounts are independent fields.
 */
using System;
using System.Xml.Serialization;

namespace Models.DeviceModels
{
    [Serializable]//可序列化
    public class WeightData : NotificationObject
    {
        /// <summary>
        /// The decimals start at 0, the name at an empty string and the flag at false, so an
        /// unfilled result reads as a failed zero-weight reading.
        /// </summary>
        private decimal m_ProductsWeight;
        private string m_ProductsName = "";
        private decimal m_ProductsPrice;
        private decimal m_ProductsTotal;
        private bool m_WeightSuccess;

        /// <summary>
        /// 商品重量
        /// </summary>
        public decimal ProductsWeight 
        {
            get { return m_ProductsWeight; }
            set 
            {
                m_ProductsWeight = value;
                this.RaisePropertyChanged("ProductsWeight");
            }
        }

        public string ProductsName 
        { 
            get { return m_ProductsName; } 
            set
            {
                m_ProductsName = value;
                RaisePropertyChanged("ProductsName");
            }
        }

        /// <summary>
        /// 商品的价格
        /// </summary>
        public decimal ProductsPrice 
        {
            get { return m_ProductsPrice; }
            set 
            {
                m_ProductsPrice = value;
                RaisePropertyChanged("ProductsPrice");
            }
        }

        /// <summary>
        /// 商品的总额
        /// </summary>
        public decimal ProductsTotal 
        { 
            get { return m_ProductsTotal; }
            set 
            {
                m_ProductsTotal = value;
                RaisePropertyChanged("ProductsTotal");
            }
        }

        /// <summary>
        /// 判断是否返回真确的数据
        /// </summary>
        public bool WeightSuccess 
        { 
            get { return m_WeightSuccess; } 
            set 
            {
                // The success flag is not tied to the other values by any check here; it must be
                // set alongside them.
                m_WeightSuccess = value;
                RaisePropertyChanged("WeightSuccess");
            }
        }
    }
}
