/*
 * Contract for refreshing local tables from lists of models. There is one typed method per table
 * kind, covering product types, products, parameters, member types, payment ways, card-count data,
 * members, promotion data and users, plus a generic UpdateALL that takes the table name.
 */
using System.Collections.Generic;
using Models.DBModels;


namespace ComBusinessLayer.IBaseBusiness
{
    public interface ICompareSynBusiness
    {
        void UpdateType(List<t_bi_type_Model> list);
        /// <summary>
        /// Each typed method takes a List of one model type and returns nothing, so a caller learns
        /// of failure only through an exception.
        /// </summary>
        void UpdateProduct(List<t_bi_product_Model> list);
        void UpdateParameter(List<t_bi_parameter_Model> list);

        void UpdateVIPType(List<t_vip_type_Model> list);
        void UpdatePayway(List<t_payway_info_Model> list);
        void UpdateCardNumCombo(List<t_vip_cardnum_combo_Model> list);
        void UpdateCardNumSet(List<t_vip_cardnum_set_Model> list);
        void UpdateVip(List<t_vip_info_Model> list);
        void UpdatePTMaster(List<t_mp_pt_master_Model> list);
        void UpdatePTDetail(List<t_mp_pt_detail_Model> list);
        void UpdatePTStore(List<t_mp_store_Model> list);
        void UpdatePTFree(List<t_mp_pt_free_Model> list);
        void UpdateUser(List<sys_user_Model> list);

        /// <summary>
        /// 把数据库表数据更新到本地
        /// 
        /// 1、清空Table
        /// 
        /// 2、插入新数据
        /// </summary>
        /// <param name="table"></param>
        /// <param name="updateList"></param>
        void UpdateALL<T>(string table, List<T> updateList);       
    }
}
