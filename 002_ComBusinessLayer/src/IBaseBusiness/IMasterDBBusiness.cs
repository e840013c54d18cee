/*
 * Contract for sale master records. It covers creating, refreshing, registering and deleting
 * masters, and counting held and not-yet-uploaded bills. It also finds returnable bills locally or
 * on the server and recomputes master totals from detail lines and payment rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Models.DBModels;
using System.Collections.ObjectModel;

namespace ComBusinessLayer.IBaseBusiness
{
    public interface IMasterDBBusiness
    {
        t_sale_master_Model RefreshMaster(string billno = "");
        bool delMaster(int id);
        DataTable GetCanRetBillDT();
        bool InsertMaster(t_sale_master_Model model);
        int GetGDCount();
        string GetUserCodeByID(string tmpuserid);
        /// <summary>
        /// RegisterGD and RegisterQD identify the master by its integer id, while the bill-number
        /// lookups take a string.
        /// </summary>
        bool RegisterGD(int masterid);
        bool RegisterQD(int masterid);
        List<t_sale_master_Model> GetMasterlistByStatus(int Status);
        List<t_sale_master_Model> GetMasterListByBillNo(string billno);
        DataTable GetMasterDTByCondition(DateTime starttime, DateTime endtime, string cashid, string bill);
        t_sale_master_Model CheckMaster();
        /// <summary>
        /// Returns a master model computed from the given master and its detail list.
        /// </summary>
        t_sale_master_Model RefreshMasterAmount(t_sale_master_Model master, List<t_sale_detail_Model> list);
        /// <summary>
        /// Returns nothing, so its results can only land in the passed master, the payment
        /// collection or other state.
        /// </summary>
        void RefreshHandleAmount(t_sale_master_Model Master, ObservableCollection<t_sale_payway_Model> SalePaywaylist);
        /// <summary>
        /// 获取最新的销售单
        /// </summary>
        t_sale_master_Model GetLastedSaleBill();

        /// <summary>
        /// Returns a master model, so callers read the registered record from the return value.
        /// </summary>
        t_sale_master_Model RegisterMaster(t_sale_master_Model model);

        /// <summary>
        /// 获取未上传销售单的数量
        /// </summary>
        /// <returns></returns>
        int GetNeedUpLoadCount();

        /// <summary>
        /// 获取服务器能退单
        /// </summary>
        /// <returns></returns>
        BusunessResult GetServerCanReturnBill();

        /// <summary>
        /// 直接从服务器获取
        /// </summary>
        /// <returns></returns>
        BusunessResult GetServerSaleMasterForRefund(string billno = "");

        /// <summary>
        /// 生成订单销售单
        /// </summary>
        /// <returns></returns>
        t_sale_master_Model NewMaster(t_mall_order_master_Model orderMaster);

        /// <summary>
        /// 检查销售单号是否重复
        /// </summary>
        /// <param name="billno"></param>
        /// <returns></returns>
        bool CheckDuplicateBillNo(string billno);
        /// <summary>
        /// 根据billno 获取销售单master
        /// </summary>
        /// <param name="billno"></param>
        /// <returns></returns>
        t_sale_master_Model GetSaleMasterByBillNo(string billno);
    }
}
