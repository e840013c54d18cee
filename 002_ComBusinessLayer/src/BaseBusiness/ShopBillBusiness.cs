/*
 * Store bill operations are relayed to a remote server: replenishment applications, store
 * transfers, pre-inventory checks, stock modification and adjustment bills, and purchase stock-in
 * bills. Most methods fill a string dictionary with form fields, send it with
 * ClientSynBusiness.ZMHttpRequest to Constants.SERVER_URL plus a path, parse the reply into a
 * JObject and let ClientSynBusiness.isSuccess decide the outcome. List methods deserialize the
 * reply's "data" node, and the rest report only success and message. GetKCCheckPlanList is the
 * exception: it sends SQL text through ClientSynBusiness.Query. Every method catches exceptions
 * and returns them as a BusunessResult message instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Models;
using ThoughtWorks.QRCode.Codec;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Models.DBModels;
using Models;
using System.Data;
using ComBusinessLayer.IBaseBusiness;


namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// Holds no fields, so calls share no state and can be made in any order. The only shared
    /// inputs are the server address in Constants and the store ids returned by CommBusiness.
    /// </summary>
    public class ShopBillBusiness : ComBusinessLayer.IBaseBusiness.IShopBillBusiness
    {
        /// <summary>
        /// 门店补货
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="sendsid"></param>
        /// <returns></returns>
        public BusunessResult GetApplyList(DateTime startDate, DateTime endDate, int sendsid)
        {
            // These defaults are what comes back when the server reply is null, empty or
            // whitespace: a failed result with an empty message and an empty (not null) list.
            bool isSuccess = false;
            string retmsg = "";
            List<t_shop_apply_master_Model> list = new List<t_shop_apply_master_Model>();
            try
            {

                Dictionary<string, string> dic = new Dictionary<string, string>();
                // Only the date part of each argument is used. The start is pinned to 00:00:00 and
                // the end to 23:59:59, so passing the same day for both covers that whole day.
                dic.Add("start", startDate.ToString("yyyy-MM-dd 00:00:00"));
                dic.Add("end", endDate.ToString("yyyy-MM-dd 23:59:59"));
                dic.Add("sendsid", sendsid.ToString());

                string url = Constants.SERVER_URL + "/db/getApplyList.do";
                // The dictionary keys become the request field names the server endpoint reads.
                // Renaming a key here changes what the server receives.
                string retstring = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(retstring))
                {
                    // The cast assumes the reply is a JSON object. A JSON array or non-JSON text
                    // makes this line throw, and the catch below turns that into a failed result
                    // carrying the exception message.
                    JObject retobj = (JObject)JsonConvert.DeserializeObject(retstring, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(retobj))
                    {
                        isSuccess = true;
                        // A successful reply with a missing or blank "data" node still counts as
                        // success, and the caller gets an empty list.
                        if (retobj["data"] != null && !string.IsNullOrWhiteSpace(retobj["data"].ToString()))
                        {
                            // Deserialized with default Json.NET settings, not
                            // ClientSynBusiness.JsonSeriSetting. If this throws, isSuccess has
                            // already been set to true, so the caller sees success together with
                            // an error message and an empty list.
                            list = JsonConvert.DeserializeObject<List<t_shop_apply_master_Model>>(retobj["data"].ToString());
                        }
                    }
                    else
                    {
                        // If the failure reply has no "retmsg" property, the indexer returns null
                        // and ToString throws. The catch then replaces the message with that
                        // exception's text.
                        retmsg = retobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Network, parse and conversion errors all end here, so callers must check the
                // BusunessResult rather than expect exceptions. isSuccess keeps whatever value it
                // had when the exception was raised.
                retmsg = ex.Message;
            }

            return new BusunessResult(isSuccess, retmsg, list);
        }

        /// <summary>
        /// 门店补货
        /// </summary>
        /// <param name="master"></param>
        /// <param name="detailList"></param>
        /// <returns></returns>
        public BusunessResult SaveApply(t_shop_apply_master_Model master, List<t_shop_apply_detail_Model> detailList)
        {
            // Saves one application as a master record plus its detail rows in a single request.
            // The caller gets only the success flag and message, with no data.
            bool isSuccess = false;
            string retmsg = "";

            // The bill total is recomputed from the detail rows before sending, so any billamt the
            // caller set is overwritten. For example, rows with amt 12.5 and 7.5 give billamt 20,
            // and an empty list gives 0. This runs outside the try, so a null detailList throws
            // ArgumentNullException straight to the caller.
            master.billamt = detailList.Sum(c => c.amt);
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                // Master and detail travel as two JSON strings in separate form fields rather than
                // as one combined body. They are serialized with default settings.
                dic.Add("master", JsonConvert.SerializeObject(master));
                dic.Add("detail", JsonConvert.SerializeObject(detailList));

                string url = Constants.SERVER_URL + "/db/saveApply.do";
                string retstring = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(retstring))
                {
                    JObject retobj = (JObject)JsonConvert.DeserializeObject(retstring, ClientSynBusiness.JsonSeriSetting);
                    // The reply's content beyond success or failure is ignored. Nothing from the
                    // server, such as a generated bill id, is returned to the caller.
                    if (ClientSynBusiness.isSuccess(retobj))
                    {
                        isSuccess = true;
                    }
                    else
                    {
                        retmsg = retobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }

            return new BusunessResult(isSuccess, retmsg);
        }

        /// <summary>
        /// 门店补货-审核
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public BusunessResult AuditApply(int id)
        {
            bool isSuccess = false;
            string retmsg = "";
            try
            {

                Dictionary<string, string> dic = new Dictionary<string, string>();
                // The application is identified by an integer id here, whereas the delete and
                // other audit methods take a string billid.
                dic.Add("id", id.ToString());

                string url = Constants.SERVER_URL + "/db/auditApply.do";
                string retstring = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(retstring))
                {
                    JObject retobj = (JObject)JsonConvert.DeserializeObject(retstring, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(retobj))
                    {
                        // Success here means only that isSuccess accepted the reply. No data is
                        // read back.
                        isSuccess = true;
                    }
                    else
                    {
                        retmsg = retobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a failed request, leaves isSuccess false and puts the
                // exception text in the message.
                retmsg = ex.Message;

            }

            return new BusunessResult(isSuccess, retmsg);
        }

        /// <summary>
        /// 门店调拨
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="sendsid"></param>
        /// <param name="receiveFlag"></param>
        /// <returns></returns>
        public BusunessResult GetAllotList(DateTime startDate, DateTime endDate, int sendsid, bool receiveFlag)
        {
            bool isSuccess = false;
            string retmsg = "";
            List<t_shop_allot_master_Model> list = new List<t_shop_allot_master_Model>();
            try
            {

                Dictionary<string, string> dic = new Dictionary<string, string>();
                // The same whole-day bounds as GetApplyList are applied to the date range.
                dic.Add("start", startDate.ToString("yyyy-MM-dd 00:00:00"));
                dic.Add("end", endDate.ToString("yyyy-MM-dd 23:59:59"));
                dic.Add("sendsid", sendsid.ToString());
                // The flag maps inversely to the status field: receiveFlag true sends "0", and
                // false sends "1".
                dic.Add("status", receiveFlag ? "0" : "1");


                string url = Constants.SERVER_URL + "/db/getAllotList.do";
                string retstring = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(retstring))
                {
                    JObject retobj = (JObject)JsonConvert.DeserializeObject(retstring, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(retobj))
                    {
                        isSuccess = true;
                        if (retobj["data"] != null && !string.IsNullOrWhiteSpace(retobj["data"].ToString()))
                        {
                            // Transfer masters are read from "data" exactly as applications are. A
                            // blank "data" node leaves the list empty while still reporting
                            // success.
                            list = JsonConvert.DeserializeObject<List<t_shop_allot_master_Model>>(retobj["data"].ToString());
                        }
                    }
                    else
                    {
                        retmsg = retobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }

            return new BusunessResult(isSuccess, retmsg, list);
        }

        /// <summary>
        /// 门店调拨-收货
        /// </summary>
        /// <param name="master"></param>
        /// <param name="detailList"></param>
        /// <returns></returns>
        public BusunessResult ReceiveAllot(t_shop_allot_master_Model master, List<t_shop_allot_detail_Model> detailList)
        {
            bool isSuccess = false;
            string retmsg = "";
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                // The caller's master and detail rows are sent unchanged. Unlike SaveApply, no
                // total is recomputed here.
                dic.Add("master", JsonConvert.SerializeObject(master));
                dic.Add("detail", JsonConvert.SerializeObject(detailList));

                // Receiving goes to the receive.do endpoint, with the master and detail in
                // separate JSON form fields.
                string url = Constants.SERVER_URL + "/db/receive.do";
                string retstring = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(retstring))
                {
                    JObject retobj = (JObject)JsonConvert.DeserializeObject(retstring, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(retobj))
                    {
                        isSuccess = true;
                    }
                    else
                    {
                        retmsg = retobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }

            return new BusunessResult(isSuccess, retmsg);
        }

        /// <summary>
        /// 门店补货 按最大最小库存
        /// </summary>
        /// <param name="sid">门店编码</param>
        /// <param name="typeid"></param>
        /// <param name="supid">供应商</param>
        /// <param name="datatype">0:已经补货的 ,1没有补货的</param>
        /// <returns></returns>
        public BusunessResult GenApplyByMaxMinStock(string sid, string typeid,  string supid, string datatype)
        {
            bool isSuccess = false;
            string retmsg = "";
            List<t_shop_apply_detail_Model> list = new List<t_shop_apply_detail_Model>();
            try
            {
                // The parameters are nested: they are first gathered here and then serialized into
                // a single JSON string sent as the "data" form field.
                Dictionary<string, string> subdic = new Dictionary<string, string>();
                // spid always comes from CommBusiness, while sid comes from the caller.
                subdic.Add("spid", CommBusiness.GetSPID().ToString());
                subdic.Add("sid", sid);
                // opertype "1" selects the max/min-stock mode of genApply.do. GetSaleRepleProduct
                // calls the same endpoint with "2".
                subdic.Add("opertype", "1");//0 全部,1门店最大最小库存补货,2按商超品最近销量补货
                subdic.Add("typeid", typeid);
                subdic.Add("supid", supid);
                // typeid, supid and datatype are passed through as given, and a null argument is
                // serialized as a JSON null inside "data".
                subdic.Add("datatype", datatype);

                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("data", JsonConvert.SerializeObject(subdic));


                string url = Constants.SERVER_URL + "/db/genApply.do";
                string retstring = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(retstring))
                {
                    JObject retobj = (JObject)JsonConvert.DeserializeObject(retstring, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(retobj))
                    {
                        isSuccess = true;
                        if (retobj["data"] != null && !string.IsNullOrWhiteSpace(retobj["data"].ToString()))
                        {
                            // The cast expects "data" to be a JSON array. If it is an object, the
                            // cast throws after isSuccess was set, giving a success flag with an
                            // error message.
                            JArray childnodes = (JArray)retobj["data"];
                            foreach (JToken token in childnodes)
                            {
                                // Each server row is mapped by hand. Note that the row's sid is
                                // taken from CommBusiness.GetSID rather than the sid argument, and
                                // the server fields barcode, name, sellprice and appqty feed
                                // productcode, productname, price and qty. Missing text fields
                                // become "", and a missing, null or blank price or quantity
                                // becomes 0, so "3.50" gives 3.50 and "" gives 0. A non-numeric
                                // value throws, and rows already added stay in the returned list.
                                list.Add(new t_shop_apply_detail_Model()
                                {
                                    sid = CommBusiness.GetSID(),
                                    spid = CommBusiness.GetSPID(),
                                    productid = token["productid"] == null ? "" : token["productid"].ToString(),
                                    productcode = token["barcode"] == null ? "" : token["barcode"].ToString(),
                                    productname = token["name"] == null ? "" : token["name"].ToString(),
                                    productsize = token["size"] == null ? "" : token["size"].ToString(),
                                    productunit = token["unit"] == null ? "" : token["unit"].ToString(),
                                    price = token["sellprice"] == null || string.IsNullOrWhiteSpace(token["sellprice"].ToString()) ? 0 : Convert.ToDecimal(token["sellprice"].ToString()),
                                    qty = token["appqty"] == null || string.IsNullOrWhiteSpace(token["appqty"].ToString()) ? 0 : Convert.ToDecimal(token["appqty"].ToString())
                                });
                            }
                        }
                    }
                    else
                    {
                        retmsg = retobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;

            }

            return new BusunessResult(isSuccess, retmsg, list);
        }

        /// <summary>
        /// 订货申请--智能补货
        /// </summary>
        /// <param name="sid"></param>
        /// <param name="beginTime"></param>
        /// <param name="endTime"></param>
        /// <param name="stockInDays"></param>
        /// <param name="calcType"></param>
        /// <param name="top"></param>
        /// <returns></returns>
        public BusunessResult GetSaleRepleProduct(string sid, DateTime beginTime, DateTime endTime, string stockInDays, string calcType, int top)
        {
            bool isSuccess = false;
            string retmsg = "";
            // Holds the server rows before the top filter below; only the filtered copy is
            // returned.
            List<RepleBySaleModel> retlist = new List<RepleBySaleModel>();
            try
            {
                Dictionary<string, string> subdic = new Dictionary<string, string>();
                subdic.Add("spid", CommBusiness.GetSPID().ToString());
                subdic.Add("sid", sid);
                // Same genApply.do endpoint as GenApplyByMaxMinStock, but opertype "2" selects
                // replenishment by recent sales.
                subdic.Add("opertype", "2");//0 全部,1门店最大最小库存补货,2按商超品最近销量补货
                // The sales window uses the same whole-day bounds as the list methods, under the
                // field names dts and dte.
                subdic.Add("dts", beginTime.ToString("yyyy-MM-dd 00:00:00"));
                subdic.Add("dte", endTime.ToString("yyyy-MM-dd 23:59:59"));
                // stockInDays and calcType are strings sent unchanged as cgdays and datatype2. No
                // parsing or range check is done here.
                subdic.Add("cgdays", stockInDays);
                subdic.Add("datatype2", calcType);//type1:按门店最大最小  type2:按门店最近销量补货

                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("data", JsonConvert.SerializeObject(subdic));


                string url = Constants.SERVER_URL + "/db/genApply.do";
                string retstring = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(retstring))
                {
                    JObject retobj = (JObject)JsonConvert.DeserializeObject(retstring, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(retobj))
                    {
                        isSuccess = true;
                        if (retobj["data"] != null && !string.IsNullOrWhiteSpace(retobj["data"].ToString()))
                        {
                            // Unlike the other list methods, this deserialization uses
                            // ClientSynBusiness.JsonSeriSetting, so server rows are read with
                            // those shared settings.
                            retlist = JsonConvert.DeserializeObject<List<RepleBySaleModel>>(retobj["data"].ToString(), ClientSynBusiness.JsonSeriSetting);



                        }
                    }
                    else
                    {
                        retmsg = retobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;

            }

            // This filter runs outside the try, after any failure, so on error it simply works on
            // the empty retlist.
            List<RepleBySaleModel> list = new List<RepleBySaleModel>();
            // top must be positive for any rows to be returned. With top 0 or negative, the result
            // is an empty list even when the server sent rows.
            if (top > 0 && retlist.Count() > 0)
            {
                // Keeps the top rows by sale quantity. For example, saleqty values 3, 9, 1, 7, 4
                // with top 2 return the rows with 9 and 7. OrderByDescending is stable, so rows
                // with equal saleqty keep the server's order, and a top larger than the row count
                // returns all rows.
                list = retlist.OrderByDescending(c => c.saleqty).Take(top).ToList();
            }

            return new BusunessResult(isSuccess, retmsg, list);
        }



        /// <summary>
        /// 获取库存预盘点单列表
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="createid"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public BusunessResult GetKCPreCheckList(DateTime startDate, DateTime endDate, string createid, int status)
        {
            bool isSuccess = false;
            string retmsg = "";
            // Uses the same reply handling as the other list methods, against the pre-inventory
            // endpoint.
            List<t_kc_precheck_master_Model> list = new List<t_kc_precheck_master_Model>();

            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("start", startDate.ToString("yyyy-MM-dd 00:00:00"));
                dic.Add("end", endDate.ToString("yyyy-MM-dd 23:59:59"));
                // A createid of "0" is sent as an empty string, and any other value, including
                // null, is passed through unchanged.
                dic.Add("createid", createid == "0" ? "" : createid);
                // A status of -1 sends a null value for the status field, while 0 and other values
                // are sent as their decimal text.
                dic.Add("status", status == -1 ? null : status.ToString());

                string url = Constants.SERVER_URL + "/Preinventory/getPreInventoryList.do";
                string retstring = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(retstring))
                {
                    JObject retobj = (JObject)JsonConvert.DeserializeObject(retstring, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(retobj))
                    {
                        isSuccess = true;
                        if (retobj["data"] != null && !string.IsNullOrWhiteSpace(retobj["data"].ToString()))
                        {
                            // Read with default settings into precheck master rows. Detail rows
                            // are not fetched by this call.
                            list = JsonConvert.DeserializeObject<List<t_kc_precheck_master_Model>>(retobj["data"].ToString());
                        }
                    }
                    else
                    {
                        retmsg = retobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;

            }

            return new BusunessResult(isSuccess, retmsg, list);
        }

        /// <summary>
        ///保存库存预盘点单
        /// </summary>
        /// <param name="master"></param>
        /// <param name="detailList"></param>
        /// <returns></returns>
        public BusunessResult SaveKCPreCheck(t_kc_precheck_master_Model master, List<t_kc_precheck_detail_Model> detailList)
        {
            bool isSuccess = false;
            string retmsg = "";

            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                // The pre-inventory master and detail are posted as two JSON strings, the same
                // shape SaveApply uses but without recomputing a total.
                dic.Add("master", JsonConvert.SerializeObject(master));
                dic.Add("detail", JsonConvert.SerializeObject(detailList));

                string url = Constants.SERVER_URL + "/Preinventory/savePreInventory.do";
                string retstring = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(retstring))
                {
                    JObject retobj = (JObject)JsonConvert.DeserializeObject(retstring, ClientSynBusiness.JsonSeriSetting);
                    // Success is decided only by ClientSynBusiness.isSuccess, and no saved ids are
                    // returned.
                    if (ClientSynBusiness.isSuccess(retobj))
                    {
                        isSuccess = true;
                    }
                    else
                    {
                        retmsg = retobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }

            return new BusunessResult(isSuccess, retmsg);
        }

        /// <summary>
        /// 审核库存预盘点单
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        public BusunessResult AuditKCPreCheck(string billid)
        {
            bool isSuccess = false;
            string retmsg = "";
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                // The bill id string is sent exactly as given, and no check for null or empty is
                // made before the request.
                dic.Add("billid", billid);

                string url = Constants.SERVER_URL + "/Preinventory/auditPreInventory.do";
                string retstring = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(retstring))
                {
                    JObject retobj = (JObject)JsonConvert.DeserializeObject(retstring, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(retobj))
                    {
                        // An audit call reports only whether the server accepted it.
                        isSuccess = true;
                    }
                    else
                    {
                        retmsg = retobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }

            return new BusunessResult(isSuccess, retmsg);
        }

        /// <summary>
        /// 删除库存预盘点单
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        public BusunessResult DeleteKCPreCheck(string billid)
        {
            bool isSuccess = false;
            string retmsg = "";

            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                // Deletion sends just the billid. Whatever the server does to related detail rows
                // is not visible here.
                dic.Add("billid", billid);

                string url = Constants.SERVER_URL + "/Preinventory/delPreInventory.do";
                string retstring = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(retstring))
                {
                    JObject retobj = (JObject)JsonConvert.DeserializeObject(retstring, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(retobj))
                    {
                        // Success carries no data back. A failure carries the server's retmsg or
                        // an exception text.
                        isSuccess = true;
                    }
                    else
                    {
                        retmsg = retobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }

            return new BusunessResult(isSuccess, retmsg);
        }


        /// <summary>
        /// 获取库存变更单列表（损益单，仓库调整单，串点调整单，组装拆分调整单，批次调整单，数量调整单）
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="createid"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public BusunessResult GetKCModifyList(DateTime startDate, DateTime endDate, string createid, int status)
        {
            bool isSuccess = false;
            string retmsg = "";
            List<t_kc_modify_master_Model> list = new List<t_kc_modify_master_Model>();

            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                // The date range and the createid/status handling match GetKCPreCheckList, but the
                // request goes to the stock-adjust list endpoint under /frm/.
                dic.Add("start", startDate.ToString("yyyy-MM-dd 00:00:00"));
                dic.Add("end", endDate.ToString("yyyy-MM-dd 23:59:59"));
                // As in the other list methods, "0" means no creator filter and is sent as an
                // empty string.
                dic.Add("createid", createid == "0" ? "" : createid);
                // -1 is the "any status" value and becomes a null field value.
                dic.Add("status", status == -1 ? null : status.ToString());

                string url = Constants.SERVER_URL + "/frm/getStockAdjustList.do";
                string retstring = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(retstring))
                {
                    JObject retobj = (JObject)JsonConvert.DeserializeObject(retstring, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(retobj))
                    {
                        isSuccess = true;
                        if (retobj["data"] != null && !string.IsNullOrWhiteSpace(retobj["data"].ToString()))
                        {
                            // Modification masters are read from "data" with default settings, and
                            // an absent "data" node gives an empty list with success.
                            list = JsonConvert.DeserializeObject<List<t_kc_modify_master_Model>>(retobj["data"].ToString());
                        }
                    }
                    else
                    {
                        retmsg = retobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;

            }

            return new BusunessResult(isSuccess, retmsg, list);
        }

        /// <summary>
        ///保存库存变更单
        /// </summary>
        /// <param name="master"></param>
        /// <param name="detailList"></param>
        /// <returns></returns>
        public BusunessResult SaveKCModify(t_kc_modify_master_Model master, List<t_kc_modify_detail_Model> detailList)
        {
            bool isSuccess = false;
            string retmsg = "";

            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                // This sends the same master/detail types as SaveKCAdjust, but to the /frm/ save
                // endpoint rather than /inventory/adjustment/.
                dic.Add("master", JsonConvert.SerializeObject(master));
                dic.Add("detail", JsonConvert.SerializeObject(detailList));

                string url = Constants.SERVER_URL + "/frm/saveStockAdjust.do";
                string retstring = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(retstring))
                {
                    JObject retobj = (JObject)JsonConvert.DeserializeObject(retstring, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(retobj))
                    {
                        // The server's reply content beyond the success check is discarded.
                        isSuccess = true;
                    }
                    else
                    {
                        retmsg = retobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }

            return new BusunessResult(isSuccess, retmsg);
        }

        /// <summary>
        /// 审核库存变更单
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        public BusunessResult AuditKCModify(string billid)
        {
            bool isSuccess = false;
            string retmsg = "";
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("billid", billid);

                // Auditing a modification bill goes to the signStockAdjust endpoint, and only the
                // billid is sent.
                string url = Constants.SERVER_URL + "/frm/signStockAdjust.do";
                string retstring = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(retstring))
                {
                    JObject retobj = (JObject)JsonConvert.DeserializeObject(retstring, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(retobj))
                    {
                        isSuccess = true;
                    }
                    else
                    {
                        // A server-side refusal is passed back through retmsg with isSuccess
                        // false.
                        retmsg = retobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }

            return new BusunessResult(isSuccess, retmsg);
        }

        /// <summary>
        /// 删除库存变更单
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        public BusunessResult DeleteKCModify(string billid)
        {
            bool isSuccess = false;
            string retmsg = "";

            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("billid", billid);

                // Deletion uses the /frm/ stock-adjust endpoint, matching GetKCModifyList and
                // SaveKCModify.
                string url = Constants.SERVER_URL + "/frm/delStockAdjust.do";
                string retstring = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(retstring))
                {
                    JObject retobj = (JObject)JsonConvert.DeserializeObject(retstring, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(retobj))
                    {
                        isSuccess = true;
                    }
                    else
                    {
                        // As elsewhere, a missing retmsg makes this line throw, and the catch puts
                        // the exception text in the message.
                        retmsg = retobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }

            return new BusunessResult(isSuccess, retmsg);
        }

        /// <summary>
        /// 获取可以生成库存变更单的盘点计划列表
        /// </summary>
        /// <returns></returns>
        public BusunessResult GetKCCheckPlanList()
        {
            // Unlike every other method here, the query is built as SQL text and run through
            // ClientSynBusiness.Query instead of a named endpoint. The reply is handled the same
            // way.
            bool isSuccess = false;
            string retmsg = "";
            List<t_kc_check_plan_Model> list = new List<t_kc_check_plan_Model>();

            try
            {
                // spid and bsid are formatted directly into the SQL from CommBusiness, and only
                // plans with status 0 are selected. The SQL Server with(nolock) hint reads without
                // shared locks, so rows from uncommitted transactions can appear.
                string sql = string.Format(@"select * From t_kc_check_plan with(nolock) where spid = {0} and bsid = {1} and status = 0 ",
                                                         CommBusiness.GetSPID(), CommBusiness.GetSID());
                // The two zero arguments are passed through to ClientSynBusiness.Query unchanged.
                string retstring = ClientSynBusiness.Query(sql, 0, 0);
                if (!string.IsNullOrWhiteSpace(retstring))
                {
                    JObject retobj = (JObject)JsonConvert.DeserializeObject(retstring, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(retobj))
                    {
                        isSuccess = true;
                        if (retobj["data"] != null && !string.IsNullOrWhiteSpace(retobj["data"].ToString()))
                        {
                            // Each returned row becomes one check plan model. An empty or missing
                            // "data" node gives an empty list with success.
                            list = JsonConvert.DeserializeObject<List<t_kc_check_plan_Model>>(retobj["data"].ToString());
                        }
                    }
                    else
                    {
                        retmsg = retobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;

            }

            return new BusunessResult(isSuccess, retmsg, list);
        }


        /// <summary>
        /// 删除订单
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
    public BusunessResult DeleteApply(string billid)
        {
            // Deletes an application bill by string billid through the /frm/ path, while the other
            // application calls in this class use /db/ paths.
            bool isSuccess = false;
            string retmsg = "";

            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("billid", billid);

                // Only the billid field is sent, and the server decides whether deletion is
                // allowed.
                string url = Constants.SERVER_URL + "/frm/delApply.do";
                string retstring = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(retstring))
                {
                    JObject retobj = (JObject)JsonConvert.DeserializeObject(retstring, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(retobj))
                    {
                        isSuccess = true;
                    }
                    else
                    {
                        retmsg = retobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }

            return new BusunessResult(isSuccess, retmsg);
        }

        /// <summary>
        /// 商品标签 根据关键字查询采购
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="billno"></param>
        /// <returns></returns>
        public BusunessResult LabelGetStockInBillList(DateTime startDate, DateTime endDate, string billno)
        {
            // Looks up stock-in bills by bill number and date range for label printing. It uses
            // the same findList.do endpoint as GetStockInList, but with different filter fields.
            bool isSuccess = false;
            string retmsg = "";
            List<t_cg_stockin_master_Model> list = new List<t_cg_stockin_master_Model>();

            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("start", startDate.ToString("yyyy-MM-dd 00:00:00"));
                dic.Add("end", endDate.ToString("yyyy-MM-dd 23:59:59"));
                // billno is sent in place of the createid and status fields that GetStockInList
                // sends. A null billno is passed through as-is.
                dic.Add("billno", billno);

                string url = Constants.SERVER_URL + "/purchase/stockin/findList.do";
                string retstring = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(retstring))
                {
                    JObject retobj = (JObject)JsonConvert.DeserializeObject(retstring, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(retobj))
                    {
                        isSuccess = true;
                        if (retobj["data"] != null && !string.IsNullOrWhiteSpace(retobj["data"].ToString()))
                        {
                            // Rows are returned as stock-in master models, and an empty "data"
                            // node gives an empty list with success.
                            list = JsonConvert.DeserializeObject<List<t_cg_stockin_master_Model>>(retobj["data"].ToString());
                        }
                    }
                    else
                    {
                        retmsg = retobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;

            }

            return new BusunessResult(isSuccess, retmsg, list);
        }


        /// <summary>
        /// 获取进货单列表
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="createid"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public BusunessResult GetStockInList(DateTime startDate, DateTime endDate, string createid, int status)
        {
            bool isSuccess = false;
            string retmsg = "";
            List<t_cg_stockin_master_Model> list = new List<t_cg_stockin_master_Model>();

            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("start", startDate.ToString("yyyy-MM-dd 00:00:00"));
                dic.Add("end", endDate.ToString("yyyy-MM-dd 23:59:59"));
                // A creator of "0" means no creator filter and is sent as an empty string.
                dic.Add("createid", createid == "0" ? "" : createid);
                // A status of -1 means any status and is sent as a null field value.
                dic.Add("status", status == -1 ? null : status.ToString());

                // This is the same endpoint LabelGetStockInBillList calls. Only the filter fields
                // differ.
                string url = Constants.SERVER_URL + "/purchase/stockin/findList.do";
                string retstring = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(retstring))
                {
                    JObject retobj = (JObject)JsonConvert.DeserializeObject(retstring, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(retobj))
                    {
                        isSuccess = true;
                        if (retobj["data"] != null && !string.IsNullOrWhiteSpace(retobj["data"].ToString()))
                        {
                            list = JsonConvert.DeserializeObject<List<t_cg_stockin_master_Model>>(retobj["data"].ToString());
                        }
                    }
                    else
                    {
                        retmsg = retobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;

            }

            return new BusunessResult(isSuccess, retmsg, list);
        }

        /// <summary>
        ///保存进货单
        /// </summary>
        /// <param name="master"></param>
        /// <param name="detailList"></param>
        /// <returns></returns>
        public BusunessResult SaveStockIn(t_cg_stockin_master_Model master, List<t_cg_stockin_detail_Model> detailList)
        {
            bool isSuccess = false;
            string retmsg = "";

            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                // The master and detail rows are sent as separate JSON strings. No totals are
                // recomputed on the client before the add request.
                dic.Add("master", JsonConvert.SerializeObject(master));
                dic.Add("detail", JsonConvert.SerializeObject(detailList));

                // Saving a stock-in bill posts to the add.do endpoint. The server's reply content
                // beyond the success check is not returned.
                string url = Constants.SERVER_URL + "/purchase/stockin/add.do";
                string retstring = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(retstring))
                {
                    JObject retobj = (JObject)JsonConvert.DeserializeObject(retstring, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(retobj))
                    {
                        isSuccess = true;
                    }
                    else
                    {
                        retmsg = retobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }

            return new BusunessResult(isSuccess, retmsg);
        }

        /// <summary>
        /// 审核进货单
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        public BusunessResult AuditStockIn(string billid)
        {
            bool isSuccess = false;
            string retmsg = "";
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("billid", billid);

                // Auditing a stock-in bill uses the adjust.do endpoint, with only the billid sent.
                string url = Constants.SERVER_URL + "/purchase/stockin/adjust.do";
                string retstring = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(retstring))
                {
                    JObject retobj = (JObject)JsonConvert.DeserializeObject(retstring, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(retobj))
                    {
                        isSuccess = true;
                    }
                    else
                    {
                        // A refusal from the server comes back as retmsg with isSuccess false.
                        retmsg = retobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }

            return new BusunessResult(isSuccess, retmsg);
        }

        /// <summary>
        /// 删除进货单
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        public BusunessResult DeleteStockIn(string billid)
        {
            bool isSuccess = false;
            string retmsg = "";

            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("billid", billid);

                // Deletion by billid through the stock-in del.do endpoint.
                string url = Constants.SERVER_URL + "/purchase/stockin/del.do";
                string retstring = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(retstring))
                {
                    JObject retobj = (JObject)JsonConvert.DeserializeObject(retstring, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(retobj))
                    {
                        isSuccess = true;
                    }
                    else
                    {
                        // Failure text from the server is passed back unchanged.
                        retmsg = retobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }

            return new BusunessResult(isSuccess, retmsg);
        }


        #region 库存损益
        /// <summary>
        /// 获取库存调整单列表
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="createid"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public BusunessResult GetKCAdjustList(DateTime startDate, DateTime endDate, string createid, int status)
        {
            bool isSuccess = false;
            string retmsg = "";
            // Adjustment bills reuse the modification master model, but come from the
            // /inventory/adjustment/ endpoint rather than the /frm/ one used by GetKCModifyList.
            List<t_kc_modify_master_Model> list = new List<t_kc_modify_master_Model>();

            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("start", startDate.ToString("yyyy-MM-dd 00:00:00"));
                dic.Add("end", endDate.ToString("yyyy-MM-dd 23:59:59"));
                // The filter handling matches the other list methods: "0" is sent as an empty
                // string, and -1 is sent as a null status.
                dic.Add("createid", createid == "0" ? "" : createid);
                dic.Add("status", status == -1 ? null : status.ToString());

                string url = Constants.SERVER_URL + "/inventory/adjustment/getList.do";
                string retstring = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(retstring))
                {
                    JObject retobj = (JObject)JsonConvert.DeserializeObject(retstring, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(retobj))
                    {
                        isSuccess = true;
                        if (retobj["data"] != null && !string.IsNullOrWhiteSpace(retobj["data"].ToString()))
                        {
                            // Adjustment rows are read with default settings into modification
                            // master models, and a blank "data" node leaves the list empty with
                            // success.
                            list = JsonConvert.DeserializeObject<List<t_kc_modify_master_Model>>(retobj["data"].ToString());
                        }
                    }
                    else
                    {
                        retmsg = retobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;

            }

            return new BusunessResult(isSuccess, retmsg, list);
        }

        /// <summary>
        ///保存库存调整单
        /// </summary>
        /// <param name="master"></param>
        /// <param name="detailList"></param>
        /// <returns></returns>
        public BusunessResult SaveKCAdjust(t_kc_modify_master_Model master, List<t_kc_modify_detail_Model> detailList)
        {
            bool isSuccess = false;
            string retmsg = "";

            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                // Adjustment bills are saved with the same master/detail JSON form fields as the
                // other save methods, but to /inventory/adjustment/add.do.
                dic.Add("master", JsonConvert.SerializeObject(master));
                dic.Add("detail", JsonConvert.SerializeObject(detailList));

                string url = Constants.SERVER_URL + "/inventory/adjustment/add.do";
                string retstring = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(retstring))
                {
                    JObject retobj = (JObject)JsonConvert.DeserializeObject(retstring, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(retobj))
                    {
                        // No server-generated values are read back after a successful save.
                        isSuccess = true;
                    }
                    else
                    {
                        retmsg = retobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }

            return new BusunessResult(isSuccess, retmsg);
        }

        /// <summary>
        /// 审核库存调整单
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        public BusunessResult AuditKCAdjust(string billid)
        {
            bool isSuccess = false;
            string retmsg = "";
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("billid", billid);

                // Auditing an adjustment bill posts the billid to sign.do under
                // /inventory/adjustment/.
                string url = Constants.SERVER_URL + "/inventory/adjustment/sign.do";
                string retstring = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(retstring))
                {
                    JObject retobj = (JObject)JsonConvert.DeserializeObject(retstring, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(retobj))
                    {
                        isSuccess = true;
                    }
                    else
                    {
                        // If the server refuses, its retmsg becomes the result message and
                        // isSuccess stays false.
                        retmsg = retobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }

            return new BusunessResult(isSuccess, retmsg);
        }

        /// <summary>
        /// 删除库存调整单
        /// </summary>
        /// <param name="billid"></param>
        /// <returns></returns>
        public BusunessResult DeleteKCAdjust(string billid)
        {
            bool isSuccess = false;
            string retmsg = "";

            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("billid", billid);

                // Deletes an adjustment bill through /inventory/adjustment/del.do. Only the billid
                // is sent.
                string url = Constants.SERVER_URL + "/inventory/adjustment/del.do";
                string retstring = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(retstring))
                {
                    JObject retobj = (JObject)JsonConvert.DeserializeObject(retstring, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(retobj))
                    {
                        isSuccess = true;
                    }
                    else
                    {
                        // The server's failure text is passed back, or the exception text if
                        // retmsg is missing from the reply.
                        retmsg = retobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }

            return new BusunessResult(isSuccess, retmsg);
        }
        #endregion
    }

}
