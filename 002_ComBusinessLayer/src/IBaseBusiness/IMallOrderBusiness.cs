using System;
using System.Collections.Generic;
using System.Data;
using Models.DBModels;
using Newtonsoft.Json.Linq;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// Online shop orders come in as JObject payloads and are kept as local bills with a status,
    /// print flag and refund records.
    /// </summary>
    public interface IMallOrderBusiness
    {
        /// <summary>
        /// 更新电商订单
        /// </summary>
        /// <param name="obj"></param>
        void Update(JObject obj);

        /// <summary>
        /// 查询线上订单列表
        /// </summary>
        /// <returns></returns>
        List<t_mall_order_master_Model> GetOrderList();

        /// <summary>
        /// Counts the local orders in one status, for example to show how many orders are still
        /// waiting.
        /// </summary>
        int GetStatusNums(int status);

        /// <summary>
        /// 保存电商订单
        /// </summary>
        /// <param name="orderMaster"></param>
        /// <returns></returns>
        int SaveBill(t_mall_order_master_Model orderMaster);

        /// <summary>
        /// 上传线上订单
        /// </summary>
        void Syn();

        /// <summary>
        /// Returns a BusunessResult rather than throwing, so callers must check the result before
        /// treating the status change as done.
        /// </summary>
        BusunessResult UpdateStatus(t_mall_order_master_Model master, int status);

        /// <summary>
        /// 查看本地去除状态的单子
        /// </summary>
        /// <param name="billno"></param>
        /// <returns></returns>
        int getLocalBillCount(string billno);

        /// <summary>
        /// 更新订单取消状态
        /// </summary>
        /// <param name="obj"></param>
        void UpdateCancel(JObject obj);

        /// <summary>
        /// Paging is by page number and page size over the date range; code narrows the match.
        /// </summary>
        BusunessResult QueryFinishOrder(DateTime startDate, DateTime endDate, int currentPage, int pageSize, string code);

        /// <summary>
        /// 更新已打印状态
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        BusunessResult UpdateIsPrint(t_mall_order_master_Model master);

        /// <summary>
        /// 获取退款单个数
        /// </summary>
        /// <param name="billno"></param>
        /// <returns></returns>
        int getReturnBillCount(string billno);

        /// <summary>
        /// 保存线上退款单
        /// </summary>
        /// <param name="orderMaster"></param>
        /// <returns></returns>
        int SaveReturnBill(t_mall_order_master_Model orderMaster);

        /// <summary>
        /// 通知退款
        /// </summary>
        /// <param name="obj"></param>
        void ReturnBill(JObject obj);

        /// <summary>
        /// Prints the order receipt; UpdateIsPrint records separately that it was printed.
        /// </summary>
        void PrintOrder(t_mall_order_master_Model orderMaster);
    }
}
