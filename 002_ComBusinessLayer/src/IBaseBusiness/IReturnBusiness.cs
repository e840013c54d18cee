/*
 * Declares the contract for sale returns: whole-bill returns built from a sale master with its
 * detail and payment-way collections, product returns, refunds of payment ways for one bill
 * number, and partial returns. A partial return is split between a method that derives a new
 * master from an old one and a return amount, and a separate save that takes plain lists and
 * returns a BusunessResult.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Models.DBModels;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// 退货 业务逻辑接口
    /// </summary>
    public interface IReturnBusiness
    {
        /// <summary>
        /// Takes the payment-way collection and a bill number; the layout of the returned object
        /// array is left to the implementation.
        /// </summary>
        object[] ReturnMoney(System.Collections.ObjectModel.ObservableCollection<t_sale_payway_Model> salePaywaylist, string billno);
        /// <summary>
        /// 退货业务逻辑
        /// </summary>
        /// <param name="currentModel"></param>
        /// <param name="detailList"></param>
        /// <param name="salePaywaylist"></param>
        /// <returns>0：operate 1:Bool</returns>
        object[] Returninfo(t_sale_master_Model currentModel, System.Collections.ObjectModel.ObservableCollection<t_sale_detail_Model> detailList, System.Collections.ObjectModel.ObservableCollection<t_sale_payway_Model> salePaywaylist, string wxrefund, Models.DBModels.t_sale_master_Model ZJMMaster = null);
        /// <summary>
        /// Takes the same three inputs as Returninfo, without the refund string or the optional
        /// extra master.
        /// </summary>
        object[] ProductReturninfo(t_sale_master_Model currentModel, System.Collections.ObjectModel.ObservableCollection<t_sale_detail_Model> detailList, System.Collections.ObjectModel.ObservableCollection<t_sale_payway_Model> salePaywaylist);

        /// <summary>
        /// 通过Payid获取PayCode
        /// </summary>
        /// <param name="Payid">Payid</param>
        /// <returns></returns>
        string GetCodeByPayid(string Payid);

        /// <summary>
        /// Builds a t_sale_master_Model from an existing master and a decimal return amount.
        /// </summary>
        t_sale_master_Model NewPartReturnMaster(t_sale_master_Model oldMaster, decimal returnAmt);

        /// <summary>
        /// Unlike Returninfo and ProductReturninfo, this takes List rather than
        /// ObservableCollection and reports through BusunessResult instead of an object array.
        /// </summary>
        BusunessResult SavePartReturnBill(t_sale_master_Model master, List<t_sale_detail_Model> detailList, List<t_sale_payway_Model> salePayList);
    }
}
