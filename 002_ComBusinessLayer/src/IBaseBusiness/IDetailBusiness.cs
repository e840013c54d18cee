/*
 * Contract for sale detail lines. It builds them from products, online order lines or bag
 * products, computes their amounts, and inserts, replaces, deletes and fetches them by sale id or
 * bill number, either locally or from the server.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Models.DBModels;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// 销售明细相关接口
    /// </summary>
    public interface IDetailBusiness
    {
        t_sale_detail_Model ProductModelChangeDetail(t_bi_product_Model model);
        bool InsertDetail(t_sale_detail_Model model);
        /// <summary>
        /// Calculate and DetailCalc each take and return a t_sale_detail_Model, so the caller reads
        /// the computed line from the return value.
        /// </summary>
        t_sale_detail_Model Calculate(t_sale_detail_Model detail);
        bool delt_sale_detail(t_sale_detail_Model model);
        void deltdetails(string saleid);
        List<T> GetdetaillistBysaleid<T>(string saleid);
        List<T> GetPrnPreViewDetailList<T>(string saleid);
        t_sale_detail_Model DetailCalc(t_sale_detail_Model Model);
        List<T> GetDetailListByBillNo<T>(string billno);
        /// <summary>
        /// InsertDetail has three overloads: a single line, a collection, or a collection together
        /// with its sale master.
        /// </summary>
        bool InsertDetail(ObservableCollection<t_sale_detail_Model> detailList);
        bool ReplaceDetail(ObservableCollection<t_sale_detail_Model> detailList);
        bool DetailTurnRegister(string NewSaleid, string OldSaleid);
        BusunessResult GetServerDetailBySaleID(string saleid);
        List<t_sale_detail_Model> GetJKDSaleDetailData(t_sale_jkd_Model info);
        t_sale_detail_Model NewDetail(t_mall_order_detail_Model orderDetail);
        decimal GetSaleDetailTotalRRAmt(int spid, int sid, string saleid);
        bool InsertDetail(ObservableCollection<t_sale_detail_Model> detailList, t_sale_master_Model master);
        t_sale_detail_Model BagToSaleDetail(string bagproductid, string type);
    }
}
