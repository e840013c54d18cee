/*
 * Reads stock figures for order checks and stock screens. Most methods build a SQL string, send it
 * through ClientSynBusiness.Query, and turn the reply's JSON "data" array into model lists. Each
 * result is wrapped in a BusunessResult whose flag follows ClientSynBusiness.isSuccess and whose
 * message is the server's retmsg or the exception text. QueryStockCheck posts form fields to a
 * server endpoint instead. Placing an order takes two steps: CheckProductStock totals the sale
 * lines against QueryBatchStockList and returns error texts plus shortage models, then
 * CanSaleProduct reads that pair and applies the OverStockPerSale setting.
 */
using Aliyun.OSS.Util;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Models.ReportCTModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ComBusinessLayer.BaseBusiness
{
    public class StockBusiness : IStockBusiness
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value can sit inside a '...' SQL literal; for
            // example O'Neil becomes O''Neil. A null input comes back as null, and string.Format
            // then renders it as empty text.
            return value == null ? null : value.Replace("'", "''");
        }

        #region 联网数据
        /// <summary>
        /// 查询单款在线库存
        /// </summary>
        /// <param name="productid"></param>
        /// <returns></returns>
        public BusunessResult QueryProductBatchStockList(string productid, string batchno = null)
        {
            // success becomes true only when the server reports success, and ResultList starts
            // empty, so callers get an empty list rather than null on any failure.
            bool success = false;
            string retmsg = "";
            List<t_kc_batch_total_Model> ResultList = new List<t_kc_batch_total_Model>();

            // The placeholders are reordered: {0} is productid, {1} is sid and {2} is spid. Only
            // rows with a non-zero qty and a non-empty batchno are returned, so rows without a
            // batch are left out.
            string sql = string.Format("select * From t_kc_batch_total with(nolock) where spid = {2} and sid = {1} and productid='{0}' and qty <> 0 and isnull(batchno,'')<>'' "
                , EscapeSql(productid), CommBusiness.systemParam.sid, CommBusiness.systemParam.spid);

            if (!string.IsNullOrWhiteSpace(batchno))
            {
                // A prefix match: batchno "A1" also matches "A10" and "A1-3".
                sql += " and isnull(batchno,'') like '" + EscapeSql(batchno) + "%'";
            }
            try
            {
                // The reply is JSON text; an empty or whitespace reply skips parsing and leaves
                // success false with an empty message.
                string retdata = ClientSynBusiness.Query(sql);

                if (!string.IsNullOrWhiteSpace(retdata))
                {
                    JObject json_result = (JObject)JsonConvert.DeserializeObject(retdata, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(json_result))
                    {
                        success = true;
                        // A successful reply whose data is missing or blank still counts as
                        // success, with an empty list.
                        if (json_result["data"] != null && !string.IsNullOrWhiteSpace(json_result["data"].ToString()))
                        {
                            ResultList = JsonConvert.DeserializeObject<List<t_kc_batch_total_Model>>(json_result["data"].ToString());
                        }
                    }
                    else
                    {

                        // On a reported failure, the server's retmsg becomes the message and the
                        // list stays empty.
                        retmsg = json_result["retmsg"].ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception from the query, the parse or the cast is caught here. If it is
                // thrown after success was set, for example while deserializing data, the result
                // carries success true together with the exception text.
                retmsg = ex.Message;
            }
            return new BusunessResult(success, retmsg, ResultList);
        }

        /// <summary>
        /// 下单时使用,返回能超出的门店的商品列表
        /// </summary>
        /// <param name="RetStock"></param>
        /// <returns></returns>
        public BusunessResult CanSaleProduct(BusunessResult RetStock)
        {
            bool Sucnot = false;
            string msg = "";
            List<NegativeStockModel> negativeStockModelList = new List<NegativeStockModel>();
            // When the system is offline no stock rule applies: the sale is allowed with an empty
            // message and a null list, not an empty one.
            if (!CommBusiness.systemParam.IsOnline)
            {
                Sucnot = true;
                msg = "";
                negativeStockModelList = null;
                return new BusunessResult(Sucnot, msg, negativeStockModelList);
            }
            List<string> errList = new List<string>();
            // RetStock is read as the pair CheckProductStock builds: ArrayData[0] holds the error
            // texts and ArrayData[1] holds the shortage models, in that order.
            if (RetStock.Success)
            {
                errList = (List<string>)RetStock.ArrayData[0];
                negativeStockModelList = (List<NegativeStockModel>)RetStock.ArrayData[1];
                if (errList.Count > 0)
                {
                    // OverStockPerSale "3" blocks the sale and "2" allows it but still returns the
                    // message, while any other value allows it silently. Each error text is
                    // followed by \r\n, so two shortages under "3" give Success false and
                    // "line1\r\nline2\r\n".
                    if (CommBusiness.systemParam.OverStockPerSale == "3")
                    {
                        Sucnot = false;
                        foreach (string err in errList)
                        {
                            msg += err.ToString() + "\r\n";
                        }
                    }
                    else if (CommBusiness.systemParam.OverStockPerSale == "2")
                    {
                        Sucnot = true;
                        foreach (string err in errList)
                        {
                            msg += err.ToString() + "\r\n";
                        }
                    }
                    else
                    {
                        Sucnot = true;
                        msg = "";
                    }
                }
                else
                {
                    Sucnot = true;
                    msg = "";
                }
            }
            else
            {
                // If the stock check itself failed, the sale is allowed with an empty message, and
                // the shortage list stays the empty list created above.
                Sucnot = true;
                msg = "";
            }
            return new BusunessResult(Sucnot, msg, negativeStockModelList);
        }

         /// <summary>
        /// 下单时使用,检查商品库存情况
        /// </summary>
        /// <param name="detailListOrg"></param>
        /// <param name="sid"></param>
        /// <returns></returns>
        public BusunessResult CheckProductStock(List<t_sale_detail_Model> detailListOrg, int sid = 0)
        {
            // success only reflects whether the batch stock query succeeded; shortages are
            // reported through the returned lists and do not change it.
            bool success = false;
            string retmsg = "";
            
            string ProductIDSQLStr = "";
            List<string> errList = new List<string>();
            List<NegativeStockModel> negativeStockModelList = new List<NegativeStockModel>();
            List<t_sale_detail_Model> DetailListNew = new List<t_sale_detail_Model>();
            t_sale_detail_Model DetailItem = new t_sale_detail_Model();
            t_bi_product_Model PackgeProduct = new t_bi_product_Model();
            List<t_sale_detail_Model> detailListForChkStock = new List<t_sale_detail_Model>();
            // The method works on a deep copy, so converting package quantities below does not
            // change the caller's lines.
            List<t_sale_detail_Model> detailListCpy = detailListOrg.DeepClone<List<t_sale_detail_Model>>();
            foreach (var item in detailListCpy)
            {
                // Only lines whose product has stockflag 1 are checked; all other lines are
                // skipped entirely.
                if (item.ProductInfo.stockflag == 1)
                {
                    //是包装
                    if (item.ProductInfo.itemtype == 6)
                    {
                        PackgeProduct = DBBusiness.ProductBusiness.QueryProduct(item.ProductInfo.packageid);
                        // Package lines are turned into base units before totalling: 2 packages
                        // with packagenum 12 become qty 24.
                        item.qty = item.qty * (decimal)item.ProductInfo.packagenum;
                    }

                    // Builds a comma-separated list of quoted ids for an SQL IN clause, such as
                    // 'A','B', with duplicates allowed. The trailing comma is trimmed once the
                    // loop ends.
                    ProductIDSQLStr += "'" + EscapeSql(item.productid) + "',";
                    // Lines with the same productid, colorid and sizeid are merged into one entry
                    // with their quantities summed. Each entry is a clone, so adding to its qty
                    // does not touch the copied lines.
                    if (detailListForChkStock.FindAll(c => c.productid == item.productid
                        && c.colorid == item.colorid && c.sizeid == item.sizeid).Count <= 0)
                    {
                        detailListForChkStock.Add(item.DeepClone<t_sale_detail_Model>());
                    }
                    else
                    {
                        detailListForChkStock.FindAll(c => c.productid == item.productid
                        && c.colorid == item.colorid && c.sizeid == item.sizeid).FirstOrDefault().qty += item.qty;
                    }

                    if (DetailListNew.FindAll(c => c.productid == item.productid
                        && c.colorid == item.colorid && c.sizeid == item.sizeid).Count <= 0)
                    {
                        DetailListNew.Add(item.DeepClone<t_sale_detail_Model>());
                    }
                    else
                    {
                        DetailListNew.FindAll(c => c.productid == item.productid
                        && c.colorid == item.colorid && c.sizeid == item.sizeid).FirstOrDefault().qty += item.qty;
                    }

                }
            }




            // If no line is stock-tracked, the string stays empty and QueryBatchStockList then
            // applies no product filter.
            if (ProductIDSQLStr.Length > 0)
            {
                ProductIDSQLStr = ProductIDSQLStr.Substring(0, ProductIDSQLStr.Length - 1);
            }
            List<t_kc_batch_total_Model> batchTototalList = new List<t_kc_batch_total_Model>();
            // Stock is read for the store returned by CommBusiness.GetSID, because no sid is
            // passed on.
            BusunessResult ret = QueryBatchStockList(ProductIDSQLStr);
            // If the query fails, batchTototalList stays empty, so every line with a positive qty
            // is reported short with stock 0, and success stays false.
            if (ret.Success)
            {
                success = true;
                batchTototalList = (List<t_kc_batch_total_Model>)ret.Data;
            }

            foreach (t_sale_detail_Model DetailItem2 in detailListForChkStock)
            {

                decimal saleQty = 0;
                decimal storeQty = 0;
                // For a package line, demand is the base product's lines plus every package line
                // sharing the same packageid, all in base units, compared with the base product's
                // stock. For example, base qty 10 plus 2 packages of 12 gives 34; against 30 in
                // stock this is a shortage.
                if (DetailItem2.ProductInfo.itemtype == 6)
                {
                    saleQty = detailListForChkStock.FindAll(c => c.productid == DetailItem2.ProductInfo.packageid
                        || (c.ProductInfo.itemtype == 6 && c.ProductInfo.packageid == DetailItem2.ProductInfo.packageid)).Sum(c => c.qty);
                    storeQty = batchTototalList.FindAll(c => c.productid == DetailItem2.ProductInfo.packageid).Sum(c => c.qty);
                }
                else
                {
                    // When colour/size mode is "1" and the product uses colour/size, demand and
                    // stock are compared per productid, colorid and sizeid; otherwise they are
                    // summed per productid.
                    if (CommBusiness.GetColorSizeFlag() == "1" && DetailItem2.ProductInfo.colorsizeflag != 0)
                    {
                        saleQty = detailListForChkStock.FindAll(c => c.productid == DetailItem2.productid
                        && c.colorid == DetailItem2.colorid && c.sizeid == DetailItem2.sizeid).Sum(c => c.qty);
                        storeQty = batchTototalList.FindAll(c => c.productid == DetailItem2.productid
                        && c.colorid == DetailItem2.colorid && c.sizeid == DetailItem2.sizeid).Sum(c => c.qty);
                    }
                    else
                    {
                        saleQty = detailListForChkStock.FindAll(c => c.productid == DetailItem2.productid).Sum(c => c.qty);
                        storeQty = batchTototalList.FindAll(c => c.productid == DetailItem2.productid).Sum(c => c.qty);
                    }

                }

                if (saleQty > storeQty)
                {
                    // Each merged entry that comes out short adds one error text and one shortage
                    // model.
                    errList.Add("品名:" + DetailItem2.productname + "  " + "库存仅剩:" + storeQty.ToString());
                    NegativeStockModel mdl = new NegativeStockModel();
                    mdl.ProductName = DetailItem2.productname;
                    
                    // For packages, the stock shown is converted back to packages and rounded to
                    // two decimals, so 30 units with packagenum 12 shows 2.5. A null or zero
                    // packagenum falls back to the unit count.
                    if (DetailItem2.ProductInfo.itemtype == 6 && DetailItem2.ProductInfo.packagenum != null && DetailItem2.ProductInfo.packagenum != 0) {
                        mdl.StoreNums = Math.Round(storeQty/DetailItem2.ProductInfo.packagenum.Value,2);
                    }
                    else
                        mdl.StoreNums = storeQty;

                    // SaleNums takes the merged qty, which for package lines is already in base
                    // units after the conversion above.
                    mdl.SaleNums = DetailItem2.qty;
                    mdl.colorname = DetailItem2.colorname;
                    mdl.sizename = DetailItem2.sizename;
                    negativeStockModelList.Add(mdl);
                }
            }


            // The order of this array is the one CanSaleProduct relies on when it reads ArrayData.
            object[] objList = new object[] { errList, negativeStockModelList };
            
            return new BusunessResult(success, retmsg, objList);
        }

        /// <summary>
        /// 查询库存
        /// </summary>
        /// <param name="productid"></param>
        /// <param name="sid"></param>
        /// <returns></returns>
        public BusunessResult QueryStockList(string productid, int sid = 0)
        {
            bool success = false;
            string retmsg = "";

            List<t_kc_product_storage_Model> storageList = new List<t_kc_product_storage_Model>();

            // Joins the store table to add the store name to each storage row, filtered by spid
            // and the escaped productid. A sid of 0 returns rows for every store.
            string sql = string.Format("select b.name as storename,a.* from t_kc_product_storage a with(nolock), Quarolia_base..sys_store b with(nolock) "
                + " where a.spid = b.spid and a.sid = b.id and a.spid={1} and a.productid='{0}' ", EscapeSql(productid),CommBusiness.systemParam.spid);

            if (sid != 0)
            {
                // sid is an int, so it is formatted straight into the SQL without quoting.
                sql += string.Format(" and a.sid = {0}", sid.ToString());
            }
            try
            {
                string retdata = ClientSynBusiness.Query(sql);

                if (!string.IsNullOrWhiteSpace(retdata))
                {
                    JObject json_result = (JObject)JsonConvert.DeserializeObject(retdata, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(json_result))
                    {
                        success = true;
                        if (json_result["data"] != null && !string.IsNullOrWhiteSpace(json_result["data"].ToString()))
                        {
                            storageList = JsonConvert.DeserializeObject<List<t_kc_product_storage_Model>>(json_result["data"].ToString());

                        }
                    }
                    else
                    {

                        retmsg = json_result["retmsg"].ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }
            // On failure the list is the empty one created at the start, never null.
            return new BusunessResult(success, retmsg, storageList);

        }

        /// <summary>
        /// 查询盘点记录
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="page"></param>
        /// <param name="type">企业总店查询的类型 1 按门店查询 2 按单据查询</param>
        /// <param name="zerostock"></param>
        /// <returns></returns>
        public BusunessResult QueryStockCheck(DateTime startTime, DateTime endTime, int page,int type,int zerostock)
        {
            bool success = false;
            string retmsg = "";

            queryStockCheckSummaryInfo summaryinfo = null;
            List<queryStockCheckInfo> StockCheckInfoList = new List<queryStockCheckInfo>();
            try
            {

                Dictionary<string, string> parameters = new Dictionary<string, string>();
                // Both times are sent in 24-hour "yyyy-MM-dd HH:mm:ss" form.
                parameters.Add("starttime", startTime.ToString("yyyy-MM-dd HH:mm:ss"));
                parameters.Add("endtime", endTime.ToString("yyyy-MM-dd HH:mm:ss"));
                parameters.Add("page", page.ToString());
                // The page size is fixed at 5000 rows per request; page selects which block the
                // server returns.
                parameters.Add("limit", "5000");
                parameters.Add("type", type.ToString());
                parameters.Add("zerostock",zerostock.ToString());

                // Unlike the other methods, this one posts form fields to a server endpoint and
                // runs no SQL from here.
                string url = Constants.SERVER_URL + "/sale/newquerystockcheck.do";

                string retdata = ClientSynBusiness.ZMHttpRequest(url, parameters);

                if (!string.IsNullOrWhiteSpace(retdata))
                {
                    JObject json_result = (JObject)JsonConvert.DeserializeObject(retdata, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(json_result))
                    {
                        success = true;
                        if (json_result["data"] != null && !string.IsNullOrWhiteSpace(json_result["data"].ToString()))
                        {
                            StockCheckInfoList = JsonConvert.DeserializeObject<List<queryStockCheckInfo>>(json_result["data"].ToString());

                        }

                        // Summary totals come from "otherdata", separate from the detail rows in
                        // "data".
                        if (json_result["otherdata"] != null && !string.IsNullOrWhiteSpace(json_result["otherdata"].ToString()))
                        {
                            summaryinfo = JsonConvert.DeserializeObject<queryStockCheckSummaryInfo>(json_result["otherdata"].ToString());

                        }
                    }
                    else
                    {
                        retmsg = json_result["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }

            // The returned summary is never null: an empty one is made when the reply lacks it or
            // the call failed. Its detailList is always set, possibly to an empty list.
            if (summaryinfo == null)
            {
                summaryinfo = new queryStockCheckSummaryInfo();
            }
            summaryinfo.detailList = StockCheckInfoList;

            return new BusunessResult(success, retmsg, summaryinfo);
        }
        #endregion 联网数据

        /// <summary>
        /// 查询当前库存（不用考虑批次，不包含颜色尺码）
        /// </summary>
        /// <param name="productid"></param>
        /// <returns></returns>
        public BusunessResult QueryCommStockListNoBatch(string productid)
        {
            bool success = false;
            string retmsg = "";
            List<t_kc_batch_total_Model> ResultList = new List<t_kc_batch_total_Model>();
            string SQLStr = "";
            // productid is placed into IN (...) as given and is not passed through EscapeSql, so
            // callers supply an already quoted list such as 'A','B'.
            if (!string.IsNullOrWhiteSpace(productid))
            {
                SQLStr = " and batch.productid  in (" + productid + ") ";
            }
                
            // Each batch row joins the product whose productid or packageid matches it, so base
            // stock also counts toward every package built on it. Package rows get floor(qty /
            // packagenum), and a packagenum of 0 gives 0: 25 base units with a package of 12 give
            // a package row of 2. Only rows with batchno '' are summed.
            string sql = string.Format(@"SELECT
	batchno,
	batch.sid,
	batch.spid,
	p.productid,
        SUM (
        		(
        			CASE
        			WHEN p.itemtype = 6
        			AND p.packagenum > 0 THEN
        				floor(
        					isnull(batch.qty, 0) / p.packagenum
        				)
        			WHEN p.itemtype = 6
        			AND p.packagenum = 0 THEN
        				0
        			ELSE
        				isnull(batch.qty, 0)
        			END
        		)
        	) AS qty
FROM
	t_kc_batch_total batch
LEFT JOIN t_bi_product p ON (
	batch.productid = p.productid
	OR batch.productid = p.packageid
)
AND batch.spid = p.spid
where p.spid={0} and batchno='' " + SQLStr+@"
group by batchno,batch.sid,batch.spid,p.productid", CommBusiness.GetSPID());
            // The reply is handled the same way as in the other query methods: the list is kept on
            // success, and retmsg or the exception text is kept on failure.
            try
            {
                string retdata = ClientSynBusiness.Query(sql);

                if (!string.IsNullOrWhiteSpace(retdata))
                {
                    JObject json_result = (JObject)JsonConvert.DeserializeObject(retdata, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(json_result))
                    {
                        success = true;
                        if (json_result["data"] != null && !string.IsNullOrWhiteSpace(json_result["data"].ToString()))
                        {
                            ResultList = JsonConvert.DeserializeObject<List<t_kc_batch_total_Model>>(json_result["data"].ToString());
                        }
                    }
                    else
                    {

                        retmsg = json_result["retmsg"].ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }
            return new BusunessResult(success, retmsg, ResultList);
        }

        /// <summary>
        /// 查询当前所有的商品当前的库存（不用考虑批次）
        /// </summary>
        /// <returns></returns>
        public BusunessResult QueryALLStockList(string productid)
        {
            // ResultList stays empty unless the server reply carries data.
            bool success = false;
            string retmsg = "";
            List<t_kc_batch_total_Model> ResultList = new List<t_kc_batch_total_Model>();
            string SQLStr = "";
            if (!string.IsNullOrWhiteSpace(productid))
            {
                SQLStr = " and a.productid  in (" + productid + ") ";
            }
            // Lists every active product of the tenant, including those with no stock row, whose
            // qty is summed as 0. Missing colour and size codes become '00', and cscode falls back
            // to the product barcode. Stock is taken from the store returned by
            // CommBusiness.GetSID and grouped per product and colour/size code.
            string sql = string.Format(@"SELECT a.productid, isnull(c.colorcode,'00') as colorid, isnull(c.sizecode,'00') as sizeid, isnull(c.cscode,a.barcode) as cscode,
SUM (isnull(isnull(b.qty, 0) /1, 0)) qty  
FROM t_bi_product a 
LEFT JOIN t_kc_batch_total b with(nolock) ON a.spid = b.spid and a.productid=b.productid AND b.sid = {0}   
left join t_bi_product_colorsize_list c with(nolock) on a.spid = c.spid  AND a.productid = c.productid  AND b.colorid = c.colorcode  AND b.sizeid = c.sizecode        
WHERE a.spid = {1}     AND a.status = 1 " + SQLStr + "      GROUP BY a.productid,c.colorcode,c.sizecode,c.cscode,a.barcode order by productid", CommBusiness.GetSID(), CommBusiness.GetSPID());
            try
            {
                string retdata = ClientSynBusiness.Query(sql);

                if (!string.IsNullOrWhiteSpace(retdata))
                {
                    JObject json_result = (JObject)JsonConvert.DeserializeObject(retdata, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(json_result))
                    {
                        success = true;
                        if (json_result["data"] != null && !string.IsNullOrWhiteSpace(json_result["data"].ToString()))
                        {
                            ResultList = JsonConvert.DeserializeObject<List<t_kc_batch_total_Model>>(json_result["data"].ToString());
                        }
                    }
                    else
                    {

                        retmsg = json_result["retmsg"].ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }
            return new BusunessResult(success, retmsg, ResultList);
        }

        /// <summary>
        /// 查询当前库存（不用考虑批次）
        /// </summary>
        /// <param name="productid"></param>
        /// <returns></returns>
        public BusunessResult QueryCommStockList(string productid)
        {
            bool success = false;
            string retmsg = "";
            List<t_kc_batch_total_Model> ResultList = new List<t_kc_batch_total_Model>();
            string SQLStr = "";
            if (!string.IsNullOrWhiteSpace(productid))
            {
                SQLStr = " and batch.productid  in (" + productid + ") ";
            }

            // Uses the same package-aware sum as QueryCommStockListNoBatch, with rows ordered by
            // productid.
            string sql = string.Format(@"SELECT
	batchno,
	batch.sid,
	batch.spid,
	p.productid,
        SUM (
        		(
        			CASE
        			WHEN p.itemtype = 6
        			AND p.packagenum > 0 THEN
        				floor(
        					isnull(batch.qty, 0) / p.packagenum
        				)
        			WHEN p.itemtype = 6
        			AND p.packagenum = 0 THEN
        				0
        			ELSE
        				isnull(batch.qty, 0)
        			END
        		)
        	) AS qty
FROM
	t_kc_batch_total batch
LEFT JOIN t_bi_product p ON (
	batch.productid = p.productid
	OR batch.productid = p.packageid
)
AND batch.spid = p.spid
where p.spid={0} and batchno='' " + SQLStr + @"
group by batchno,batch.sid,batch.spid,p.productid  order by productid ", CommBusiness.GetSPID());
            try
            {
                string retdata = ClientSynBusiness.Query(sql);

                if (!string.IsNullOrWhiteSpace(retdata))
                {
                    JObject json_result = (JObject)JsonConvert.DeserializeObject(retdata, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(json_result))
                    {
                        success = true;
                        if (json_result["data"] != null && !string.IsNullOrWhiteSpace(json_result["data"].ToString()))
                        {
                            ResultList = JsonConvert.DeserializeObject<List<t_kc_batch_total_Model>>(json_result["data"].ToString());
                        }
                    }
                    else
                    {

                        retmsg = json_result["retmsg"].ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }
            return new BusunessResult(success, retmsg, ResultList);
        }

        /// <summary>
        /// 查询当前批次库存
        /// </summary>
        /// <param name="productid"></param>
        /// <returns></returns>
        public BusunessResult QueryBatchStockList(string productid, string sid = "")
        {
            bool success = false;
            string retmsg = "";
            List<t_kc_batch_total_Model> ResultList = new List<t_kc_batch_total_Model>();

            // An empty or whitespace sid falls back to the current store, and that id is then
            // inserted into the SQL as text.
            if (string.IsNullOrWhiteSpace(sid))
                sid = CommBusiness.GetSID().ToString();
            string SQLStr = "";
            if (!string.IsNullOrWhiteSpace(productid))
            {
                SQLStr = " and a.productid in (" + productid + ") ";
            }

            // First part: one row per active colour/size entry, with the matching batch stock on
            // the same colour and size, or 0 when there is none. batchno is always '' here.
            string sql = string.Format(@"SELECT a.spid, " + sid.ToString() + @" as sid, a.productid, a.colorcode as colorid, a.sizecode as sizeid, a.cscode, '' as batchno,
          (isnull(isnull(b.qty, 0) /1, 0)) as qty
FROM t_bi_product_colorsize_list a with(nolock)
     LEFT JOIN t_kc_batch_total b with(nolock) ON a.spid = b.spid 
                                 AND b.sid = {0} 
                                 AND a.productid = b.productid 
                                 AND b.colorid = a.colorcode 
                                 AND b.sizeid = a.sizecode 
    WHERE a.spid = {1} 
    AND a.status = 1 " + SQLStr + @"
                ", sid, CommBusiness.GetSPID());

            // Second part: one row per batch stock row with blank colour, size and cscode. Stock
            // is converted to package units in the same way as the other methods, with a
            // packagenum of 0 giving 0.
            string sql2 = string.Format(@"SELECT a.spid, a.sid, p.productid, '' as colorid, '' as sizeid,  '' as cscode, a.batchno,
                		(
                			CASE
                			WHEN p.itemtype = 6
                			AND p.packagenum > 0 THEN
                				floor(
                					isnull(a.qty, 0) / p.packagenum
                				)
                			WHEN p.itemtype = 6
                			AND p.packagenum = 0 THEN
                				0
                			ELSE
                				isnull(a.qty, 0)
                			END
                		) as qty  FROM  t_kc_batch_total a  with(nolock)
                LEFT JOIN t_bi_product p  with(nolock) ON (
                	a.productid = p.productid
                	OR a.productid = p.packageid
                )
                AND a.spid = p.spid
                where p.spid={0} and a.sid = {1} " + SQLStr, CommBusiness.GetSPID(),sid);

            string sql3 = "";
            // In colour/size mode both parts are combined and summed over seven keys. The first
            // part has real colour codes and the second has blank ones, so per-colour rows and
            // per-batch rows usually come back side by side rather than merged.
            if (CommBusiness.GetColorSizeFlag() == "1")
            {
                 sql3 = string.Format(@"SELECT spid, sid, productid, colorid, sizeid, cscode, batchno, sum(qty) as qty 
 FROM ( {0} UNION ALL {1} ) t 
 GROUP BY spid, sid, productid, colorid, sizeid, cscode, batchno 
 ORDER BY spid, sid, productid, colorid, sizeid, cscode, batchno ", sql, sql2);
            }else
            {
                 // Without colour/size mode only the per-batch part is grouped and returned.
                 sql3 = string.Format(@"SELECT spid, sid, productid, colorid, sizeid, cscode, batchno, sum(qty) as qty 
 FROM ( {0} ) t 
 GROUP BY spid, sid, productid, colorid, sizeid, cscode, batchno 
 ORDER BY spid, sid, productid, colorid, sizeid, cscode, batchno ", sql2);

            }

            try
            {
                // The combined statement is sent in one call, and its reply is unpacked the same
                // way as in the other queries.
                string retdata = ClientSynBusiness.Query(sql3);

                if (!string.IsNullOrWhiteSpace(retdata))
                {
                    JObject json_result = (JObject)JsonConvert.DeserializeObject(retdata, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(json_result))
                    {
                        success = true;
                        if (json_result["data"] != null && !string.IsNullOrWhiteSpace(json_result["data"].ToString()))
                        {
                            ResultList = JsonConvert.DeserializeObject<List<t_kc_batch_total_Model>>(json_result["data"].ToString());
                        }
                    }
                    else
                    {

                        retmsg = json_result["retmsg"].ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }
            return new BusunessResult(success, retmsg, ResultList);
        }
    }
}
