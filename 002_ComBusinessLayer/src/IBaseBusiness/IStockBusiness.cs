using System;
using System.Collections.Generic;
using Models.DBModels;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// 库存业务逻辑接口
    /// </summary>
    public interface IStockBusiness
    {
        /// <summary>
        /// 单品多批次
        /// </summary>
        /// <param name="productid"></param>
        /// <param name="batchno"></param>
        /// <returns></returns>
        BusunessResult QueryProductBatchStockList(string productid,string batchno=null);

        /// <summary>
        /// 单品单批量
        /// </summary>
        /// <param name="productid"></param>
        /// <param name="sid"></param>
        /// <returns></returns>
        BusunessResult QueryStockList(string productid, int sid = 0);

        /// <summary>
        /// 检查商品库存数量
        /// </summary>
        /// <param name="detailList"></param>
        /// <param name="sid"></param>
        /// <returns></returns>
        BusunessResult CheckProductStock(List<t_sale_detail_Model> detailList, int sid = 0);

        /// <summary>
        /// Takes the result of a stock query such as CheckProductStock and returns whether the
        /// products may be sold.
        /// </summary>
        BusunessResult CanSaleProduct(BusunessResult RetStock);

        /// <summary>
        /// 门店库存盘点
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="page"></param>
        /// <param name="type"></param>
        /// <param name="zerostock"></param>
        /// <returns></returns>
        BusunessResult QueryStockCheck(DateTime startTime, DateTime endTime, int page, int type, int zerostock);

        #region add method for data structure               

       
        /// <summary>
        /// Queries stock for one product without splitting it by batch.
        /// </summary>
        BusunessResult QueryCommStockListNoBatch(string productid);
        /// <summary>
        /// Queries all stock records for one product.
        /// </summary>
        BusunessResult QueryALLStockList(string productid); 
        #endregion

        /// <summary>
        /// Batch stock list for a product; an empty sid leaves the store unfiltered, as set by the
        /// default.
        /// </summary>
        BusunessResult QueryCommStockList(string productid);
        BusunessResult QueryBatchStockList(string productid, string sid = "");
    }
}
