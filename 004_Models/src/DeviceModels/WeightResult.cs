/*
 * Bundles what a weighing step works with: the chosen product record, the weight result and a sale
 * detail record, each announced on change. A WeightResult creates none of them itself, so
 * WeightRet stays null until it is assigned.
 */
using System;
using Models.DBModels;

namespace Models.DeviceModels
{
    [Serializable]//可序列化
    public class WeightResult : NotificationObject    //这个类的目的就是保存用户选择的产品内容和重量信息，用于获取重量和金额返回数据的类
    {
        private t_bi_product_Model m_SendElecPara;
        private WeightData m_WeightRet;
        private Models.DBModels.t_sale_detail_Model m_DetailMode;

        /// <summary>
        /// 用于后边显示当前选择的商品名称方便查看 条件1 告诉用户当前选择的是什么商品 条件2 如果当前选择的是不需要条码的商品 那么金额转重量 需要用名称
        /// 如果当前选择的需要条码 金额转重量用条码
        /// </summary>
        public t_bi_product_Model SendElecPara 
        { 
            get { return m_SendElecPara; }
            set 
            {
                m_SendElecPara = value;
                RaisePropertyChanged("SendElecPara");
            }
        }

        /// <summary>
        /// 获取到的重量
        /// </summary>
        public WeightData WeightRet 
        { 
            get { return m_WeightRet; }
            set 
            {
                m_WeightRet = value;
                RaisePropertyChanged("WeightRet");
            }
        }


        /// <summary>
        /// DetailMode is independent of the other two properties; setting it updates neither the
        /// product nor the weight.
        /// </summary>
        public Models.DBModels.t_sale_detail_Model DetailMode
        {
            get
            {
                return m_DetailMode;
            }
            set
            {
                m_DetailMode = value;
                RaisePropertyChanged("DetailMode");
            }
        }
        
    }
}
