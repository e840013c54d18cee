/*
 * Bundles one sale bill for upload as three lists, for the sale master, detail and payway records,
 * plus the bill's id. Unlike the other models here it has no change notification and no
 * [Serializable] attribute, and its properties are plain get and set.
 */
using System.Collections.Generic;

namespace Models.DBModels
{
    public class UploadSaleBillModel
    {
        private long m_id;
        /// <summary>
        /// 销售单据编号
        /// </summary>
        public long id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        /// <summary>
        /// 销售单信息（对应后台结构流水表：t_sale_master ）
        /// </summary>
        private List<t_sale_master_Model> m_t_sale_master;

        public System.Collections.Generic.List<t_sale_master_Model> t_sale_master
        {
            get { return m_t_sale_master; }
            set { m_t_sale_master = value; }
        }
        /// <summary>
        /// 销售单商品明细列表信息（对应后台结构流水表：t_sale_detail ）
        /// </summary>
        private List<t_sale_detail_Model> m_t_sale_detail;

        public System.Collections.Generic.List<t_sale_detail_Model> t_sale_detail
        {
            get { return m_t_sale_detail; }
            set { m_t_sale_detail = value; }
        }

        /// <summary>
        /// 销售单支付方式列表信息（对应后台结构流水表：t_sale_payway ）
        /// </summary>
        private List<t_sale_payway_Model> m_t_sale_payway;

        public System.Collections.Generic.List<t_sale_payway_Model> t_sale_payway
        {
            get { return m_t_sale_payway; }
            set { m_t_sale_payway = value; }
        }

        /// <summary>
        /// Wraps the single master record in a new one-item list and copies its id, so id and
        /// t_sale_master[0].id agree at construction. A null master fails on the master.id read.
        /// The detail and payway lists are stored as the same list objects the caller passed, not
        /// copies.
        /// </summary>
        public UploadSaleBillModel(t_sale_master_Model master, List<t_sale_detail_Model> detailList, List<t_sale_payway_Model> paywayList)
        {
            t_sale_master = new List<t_sale_master_Model>();
            t_sale_master.Add(master);
            id = master.id;
            t_sale_detail = detailList;
            t_sale_payway = paywayList;
        }

        /// <summary>
        /// Leaves id at 0 and all three lists null, for callers that fill the properties
        /// themselves.
        /// </summary>
        public UploadSaleBillModel()
        { }
    }
}
