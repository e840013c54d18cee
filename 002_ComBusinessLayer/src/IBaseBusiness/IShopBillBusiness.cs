/*
 * Declares the store bill contract: distribution applications, allot bills and their receipt,
 * stock generation from maximum and minimum stock levels, replenishment suggestions, stock
 * pre-checks, stock modifications, stock adjustments, store purchase stock-in and check plans.
 * Most bill kinds follow the same shape of a list query by date range, a save of one master with
 * its detail list, and an audit and a delete by bill id. Every method reports through
 * BusunessResult. Distribution applications are filtered by an int sendsid and audited by an int
 * id, while the other bill kinds use string ids.
 */
using System;
using System.Collections.Generic;
using Models.DBModels;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// 商铺单据业务接口
    /// </summary>
    public interface IShopBillBusiness
    {
        /// <summary>
        /// 获取商铺配货申请列表
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="sendsid"></param>
        /// <returns></returns>
        BusunessResult GetApplyList(DateTime startDate, DateTime endDate,int sendsid);

        /// <summary>
        /// 保存商铺配货申请单据
        /// </summary>
        /// <param name="master"></param>
        /// <param name="detailList"></param>
        /// <returns></returns>
        BusunessResult SaveApply(t_shop_apply_master_Model master, List<t_shop_apply_detail_Model> detailList);

        /// <summary>
        /// 审核商铺配货申请单据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        BusunessResult AuditApply(int id);

        /// <summary>
        /// 获取配货单据列表
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="sendsid"></param>
        /// <returns></returns>
        BusunessResult GetAllotList(DateTime startDate, DateTime endDate, int sendsid,bool receiveFlag);

        /// <summary>
        /// Receives an allot bill as a master plus its detail list; GetAllotList above adds a bool
        /// receiveFlag to the date and sendsid filters.
        /// </summary>
        BusunessResult ReceiveAllot(t_shop_allot_master_Model master, List<t_shop_allot_detail_Model> detailList);

        #region 库存管理

        /// <summary>
        /// 根据商铺的最大库存和最小库存自动生成商铺配货申请单
        /// </summary>
        /// <param name="sid"></param>
        /// <param name="typeid"></param>
        /// <param name="supid"></param>
        /// <returns></returns>
        BusunessResult GenApplyByMaxMinStock(string sid, string typeid, string supid, string datatype);

        /// <summary>
        /// 显示商品需进货列表
        /// </summary>
        /// <param name="sid">门店ID</param>
        /// <param name="beginTime">查询开始时间</param>
        /// <param name="endTime">查询结束时间</param>
        /// <param name="stockInDays">进货天数</param>
        /// <param name="calcType">计算类型</param>
        /// <returns></returns>
        BusunessResult GetSaleRepleProduct(string sid, DateTime beginTime, DateTime endTime, string stockInDays, string calcType, int top);
        #endregion

        /// <summary>
        /// Pre-check bills are listed by date range, creator id and an int status, the same filter
        /// shape used by the modify, stock-in and adjust lists.
        /// </summary>
        BusunessResult GetKCPreCheckList(DateTime startDate, DateTime endDate, string createid, int status);

        /// <summary>
        /// Saves one pre-check master together with its detail rows.
        /// </summary>
        BusunessResult SaveKCPreCheck(t_kc_precheck_master_Model master, List<t_kc_precheck_detail_Model> detailList);

        /// <summary>
        /// Pre-check audit and delete both take the bill id as a string.
        /// </summary>
        BusunessResult AuditKCPreCheck(string billid);
        BusunessResult DeleteKCPreCheck(string billid);

        /// <summary>
        /// Modify bills use the same list, save, audit and delete pattern as pre-checks.
        /// </summary>
        BusunessResult GetKCModifyList(DateTime startDate, DateTime endDate, string createid, int status);
        BusunessResult SaveKCModify(t_kc_modify_master_Model master, List<t_kc_modify_detail_Model> detailList);
        BusunessResult AuditKCModify(string billid);

        BusunessResult DeleteKCModify(string billid);

        /// <summary>
        /// Takes no filters and returns the check plans in a BusunessResult.
        /// </summary>
        BusunessResult GetKCCheckPlanList();

        #region add method for appclient
        /// <summary>
        /// 删除门店配货申请table
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        BusunessResult DeleteApply(string billid);

        /// <summary>
        /// Filters by a bill number as well as the date range.
        /// </summary>
        BusunessResult LabelGetStockInBillList(DateTime startDate, DateTime endDate, string billno);
        #endregion

        #region 门店采购入库
        /// <summary>
        /// Store purchase stock-in bills follow the same list, save, audit and delete pattern.
        /// </summary>
        BusunessResult GetStockInList(DateTime startDate, DateTime endDate, string createid, int status);
        BusunessResult SaveStockIn(t_cg_stockin_master_Model master, List<t_cg_stockin_detail_Model> detailList);

        BusunessResult AuditStockIn(string billid);
        BusunessResult DeleteStockIn(string billid);
        #endregion


        /// <summary>
        /// Adjust bills are listed with the same date, creator and status filters.
        /// </summary>
        BusunessResult GetKCAdjustList(DateTime startDate, DateTime endDate, string createid, int status);

        /// <summary>
        /// Adjust bills are saved with the t_kc_modify master and detail models, the same types
        /// used by SaveKCModify.
        /// </summary>
        BusunessResult SaveKCAdjust(t_kc_modify_master_Model master, List<t_kc_modify_detail_Model> detailList);
        BusunessResult AuditKCAdjust(string billid);

        /// <summary>
        /// Deletes one adjust bill by its string id.
        /// </summary>
        BusunessResult DeleteKCAdjust(string billid);
    }
}
