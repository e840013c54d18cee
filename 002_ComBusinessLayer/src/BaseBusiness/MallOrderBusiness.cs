/*
 * Keeps an in-memory list of unfinished online mall orders and turns those orders into local sale
 * bills and return bills. Pushed JSON enters through Update, UpdateCancel and ReturnBill, which
 * read the "data" field into a t_mall_order_master_Model. Syn, UpdateStatus, QueryFinishOrder and
 * UpdateIsPrint talk to the server over HTTP through ClientSynBusiness.ZMHttpRequest. OrderList is
 * the shared state: Update inserts into it, Syn replaces it, and UpdateCancel and UpdateIsPrint
 * change entries in place. Auto-accept runs SaveBill, then UpdateStatus with status 1, then
 * PrintOrder, and the t_sale_master count queries stop an order from becoming a second sale or
 * return.
 */
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer;
using InterfaceService = SeviceLayer.InterfaceService;
using SeviceLayer.DbService;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading;

namespace ComBusinessLayer.BaseBusiness
{
    public class MallOrderBusiness : IMallOrderBusiness
    {
        private bool isReturnning;
        private object Locker = new object();
        /// <summary>
        /// Newest-first cache of mall orders. GetOrderList hands out this same instance, but Syn
        /// assigns a new list to the field, so a reference taken earlier will not see lists loaded
        /// later.
        /// </summary>
        private List<t_mall_order_master_Model> OrderList = new List<t_mall_order_master_Model>();

        


        /// <summary>
        /// 更新模式订单
        /// </summary>
        /// <param name="obj"></param>
        public void Update(JObject obj)
        {
            if (obj != null)
            {
                Log4NetService.NotesToFile("收到商城订单数据:" + obj.ToString());
            }
            string data = "";
            // A payload is used only when it has a non-blank "data" field. Otherwise the method
            // returns without playing a sound or changing the list.
            if (obj["data"] != null && !string.IsNullOrWhiteSpace(obj["data"].ToString()))
            {
                data = obj["data"].ToString();
            }

            if (string.IsNullOrWhiteSpace(data))
            {
                return;
            }

            //播放声音提示
            InterfaceService.PlayVoice.PlayWavFile(InterfaceService.PlayVoice.WeiZhiFuBillStatus.小程序订单);

            // The notification sound plays before parsing, so it also plays when the payload turns
            // out to hold no usable billid.
            t_mall_order_master_Model order = JsonConvert.DeserializeObject<t_mall_order_master_Model>(data, ClientSynBusiness.JsonSeriSetting);
            if (order != null && !string.IsNullOrWhiteSpace(order.billid))
            {
                // Orders are matched by billid. A repeated push for a bill already in the list
                // leaves the existing entry as it is, and its status is not refreshed here.
                t_mall_order_master_Model tempOrder = OrderList.FirstOrDefault(c => c.billid == order.billid);
                if (tempOrder == null)
                {
                    // A status below 待接单 or above 8 is only logged. The order is still inserted.
                    if (order.orderstatus < (int)MallOrderStatus.待接单 || order.orderstatus > 8)
                    {
                        Log4NetService.NotesToFile("商城订单[" + order.takecode + "]，状态异常orderstatus=" + order.orderstatus);
                    }
                    // Inserting at index 0 keeps the newest order at the front of the list.
                    OrderList.Insert(0, order);
                }

            }
            // Auto-accept is checked whether or not the order was new. A repeated push of an order
            // still at 待接单 calls AutoGenOrder again, and that call then stops at getLocalBillCount
            // once a local bill exists. Exceptions are logged and swallowed, so Update does not
            // throw from auto-accept.
            if (order != null && CommBusiness.GetMallOrderAutoFlag() == "1" && order.orderstatus == (int)MallOrderStatus.待接单)
            {
                try
                {
                    Log4NetService.NotesToFile("商城订单[" + order.takecode + "]， 自动接单 开始");
                    AutoGenOrder(order);
                    Log4NetService.NotesToFile("商城订单[" + order.takecode + "]， 自动接单 结束");
                }
                catch (Exception ex)
                {
                    Log4NetService.NotesToFile("商城订单[" + order.takecode + "]，自动接单 异常\r\n" + ex.ToString());
                }
            }
        }

        public List<t_mall_order_master_Model> GetOrderList()
        {
            return OrderList;
        }

        public int GetStatusNums(int status)
        {
            // Counts cached orders whose orderstatus equals the argument. For example, cached
            // statuses 0, 1, 1 with status 1 give 2.
            return OrderList.Where(c => c.orderstatus == status).Count();
        }

        /// <summary>
        /// 保存销售单据
        /// </summary>
        /// <returns></returns>
        /// 商城订单 status 转销售单据 billstatus
        public int SaveBill(t_mall_order_master_Model orderMaster)
        {
            // Builds the sale master with NewMaster, builds one sale detail per order detail with
            // NewDetail, and converts the payment records. It returns 1 when SavePayInfo reports
            // success and -1 otherwise.
            Log4NetService.NotesToFile("商城订单[" + orderMaster.billno + "]生成销售单据 开始 " + JsonConvert.SerializeObject(orderMaster));
            IMasterDBBusiness masterBusiness = new MasterDBBusiness();
            IDetailBusiness detailBusiness = new DetailBusiness();
            IPayBusiness payBusiness = new PayBusiness();

            // The saleid on this master is the key that every detail and payway row below is tied
            // to.
            t_sale_master_Model saveSaleMaster = masterBusiness.NewMaster(orderMaster);
           
            List<t_sale_detail_Model> saveSaleDetailList = new List<t_sale_detail_Model>();

            if (orderMaster.detailList != null && orderMaster.detailList.Count > 0)
            {
                foreach (t_mall_order_detail_Model saveOrderDetail in orderMaster.detailList)
                {
                    t_sale_detail_Model saveSaleDetail = detailBusiness.NewDetail(saveOrderDetail);
                    // Each converted detail is linked to the master by copying its saleid.
                    saveSaleDetail.saleid = saveSaleMaster.saleid;

                    saveSaleDetailList.Add(saveSaleDetail);
                }
                // The delivery-fee line is added only inside the branch that has product details.
                // An order with a fee but no details gets no fee line.
                if (orderMaster.deliveryfee > 0)//加配送费，所配内容不能随便改动
                {
                    // Synthetic line for the delivery fee with a fixed product code. For example,
                    // deliveryfee 5 gives qty 1 with sellprice, rrprice and rramt all 5.
                    t_sale_detail_Model sdl = new t_sale_detail_Model()
                    {
                        saleid = saveSaleMaster.saleid,
                        productid = Constants.DeliveryProduct,
                        productno = Constants.DeliveryProduct,
                        productcode = Constants.DeliveryProduct,
                        productname = "微商城配送费",
                        qty = 1,
                        sellprice = orderMaster.deliveryfee,
                        rrprice = orderMaster.deliveryfee,
                        rramt = orderMaster.deliveryfee,
                        spid = CommBusiness.GetSPID(),
                        sid = CommBusiness.GetSID(),
                        createtime = CommBusiness.GetDateTimeNow()
                    };
                    saveSaleDetailList.Add(sdl);
                }
            }
            else
            {
                // With no details the method still goes on to save the master and any payments.
                Log4NetService.NotesToFile("商城订单" + orderMaster.billno + " 没有商品明细");
            }

            ObservableCollection<t_sale_payway_Model> paywayList = new ObservableCollection<t_sale_payway_Model>();
            //mall 支付方式 转销售单据支付方式
            if (orderMaster.payList != null && orderMaster.payList.Count > 0)
            {
                foreach(wx_pay_recode_Model mp in orderMaster.payList)
                {
                    // The payway collection is passed into each call and replaced by what the call
                    // returns, so the collection grows across all payment records.
                    paywayList = payBusiness.MallPayToLocalPayList(saveSaleMaster.saleid, mp, paywayList);
                }                
            }



            // SavePayInfo takes the master, details and payways together as one save. Its boolean
            // result becomes 1 or -1.
            if (payBusiness.SavePayInfo(saveSaleMaster, saveSaleDetailList.ToObservableCollection(), paywayList.ToObservableCollection()))
            {
                return 1;
            }
            return -1;
        }

        /// <summary>
        /// 同步最新商城订单
        /// </summary>
        public void Syn()
        {
            // Any exception is logged and swallowed. The cached list then stays as it was before
            // the call.
            try
            {
                Dictionary<string, string> dictPostData = new Dictionary<string, string>();
                //处理自身业务参数
                dictPostData.Add("data", "");


                // The request posts an empty "data" parameter, so the server returns every
                // unfinished order for this client.
                String reqUrl = Constants.SERVER_URL + "/mall/queryUnFinishOrder.do";

                Log4NetService.NotesToFile("同步商城未完成订单 开始");
                String resultJson = ClientSynBusiness.ZMHttpRequest(reqUrl, dictPostData);
                Log4NetService.NotesToFile("同步商城未完成订单 结束");
                // An empty response leaves OrderList untouched.
                if (!string.IsNullOrWhiteSpace(resultJson))
                {
                    JObject jsonObj = (JObject)JsonConvert.DeserializeObject(resultJson, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jsonObj))
                    {
                        JObject data = (JObject)jsonObj["data"];

                        if (data != null)
                        {
                            // Clearing changes the old list instance, which callers holding it
                            // will see as empty. If "list" is missing or blank, the cache stays
                            // empty. Otherwise a freshly parsed list replaces it.
                            OrderList.Clear();
                            if (data["list"] != null && !string.IsNullOrWhiteSpace(data["list"].ToString()))
                            {
                                OrderList = JsonConvert.DeserializeObject<List<t_mall_order_master_Model>>(data["list"].ToString(), ClientSynBusiness.JsonSeriSetting);
                            }
                        }
                    }
                    else
                    {
                        // On a server failure only retmsg is logged, and the cache is kept.
                        Log4NetService.NotesToFile("同步商城订单Syn错误:" + jsonObj["retmsg"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("同步商城订单Syn异常:" + ex.ToString());
            }
        }

        /// <summary>
        /// 改变订单的状态
        /// </summary>
        /// <param name="master"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public BusunessResult UpdateStatus(t_mall_order_master_Model master, int status)
        {
            // Posts the order's current orderstatus together with the requested status. success
            // becomes true as soon as the server reports success, even if it returns no data.
            bool success = false;
            string msg = "";
            try
            {
                Dictionary<string, string> dictPostData = new Dictionary<string, string>();
                //处理自身业务参数
                dictPostData.Add("billid", master.billid);
                dictPostData.Add("billno", master.billno);
                dictPostData.Add("orderstatus", master.orderstatus.ToString());
                dictPostData.Add("status", status.ToString()); //5：预约接单，6预约取消，7线下核销，8确认取消


                String reqUrl = Constants.SERVER_URL + "/mall/updateStatus.do";

                String resultJson = ClientSynBusiness.ZMHttpRequest(reqUrl, dictPostData);
                if (!string.IsNullOrWhiteSpace(resultJson))
                {
                    JObject jsonObj = (JObject)JsonConvert.DeserializeObject(resultJson, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jsonObj))
                    {
                        success = true;
                        // The server's copy of the order replaces the local variable. IsSelected
                        // is carried over because it is a client-side selection flag that is not
                        // part of the server data.
                        if (jsonObj["data"] != null && !string.IsNullOrWhiteSpace(jsonObj["data"].ToString()))
                        {
                            bool isSelected = master.IsSelected;
                            master = JsonConvert.DeserializeObject<t_mall_order_master_Model>(jsonObj["data"].ToString(), ClientSynBusiness.JsonSeriSetting);
                            master.IsSelected = isSelected;
                            Log4NetService.NotesToFile("商城订单" + master.billno + ", 更新状态成功，更新后状态为【" + master.orderstatus + master.orderstatusText + "】");
                        }
                    }
                    else
                    {
                        // The server's retmsg becomes the result message for the caller.
                        msg = jsonObj["retmsg"].ToString();
                        Log4NetService.NotesToFile("商城订单" + master.billno  + ", 更新状态失败：" + msg);
                    }
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                Log4NetService.NotesToFile("商城订单" + master.billno + ", 更新状态异常：" + ex.ToString());
            }
            // Data holds the refreshed order on success with data, and the caller's original
            // object otherwise. Neither the caller's object nor OrderList is modified here.
            return new BusunessResult(success,msg, master);
        }

        /// <summary>
        /// 查看本地销售单据数量
        /// </summary>
        /// <param name="billno"></param>
        /// <returns></returns>
        public int getLocalBillCount(string billno)
        {
            // Counts this store's (sid) sale bills with saletype 2 and billflag 0 whose mallbill
            // equals billno. Single quotes are doubled, so O'1 is matched as 'O''1', and a null
            // billno is searched as an empty string.
            string sql = string.Format("select Count(*) from t_sale_master where sid={0} and saletype = 2 and mallbill = '{1}' and billflag = 0 ",
                CommBusiness.GetSID(), (billno ?? "").Replace("'", "''"));
            object retObj = DbHelper.ExecuteScalar(sql);
            if (retObj != null)
            {
                // A null scalar is treated as zero bills.
                return Convert.ToInt32(retObj);
            }
            return 0;
        }

        /// <summary>
        /// 商城准备拿赋 推送 确认取消订单
        /// </summary>
        /// <param name="obj"></param>
        public void UpdateCancel(JObject obj)
        {
            // Handles a pushed cancel confirmation in the same way as Update, but only changes the
            // status of an order that is already cached.
            if (obj != null)
            {
                Log4NetService.NotesToFile("收到商城确认取消订单数据:" + obj.ToString());
            }
            string data = "";
            if (obj["data"] != null && !string.IsNullOrWhiteSpace(obj["data"].ToString()))
            {
                data = obj["data"].ToString();
            }

            if (string.IsNullOrWhiteSpace(data))
            {
                return;
            }

            t_mall_order_master_Model order = JsonConvert.DeserializeObject<t_mall_order_master_Model>(data, ClientSynBusiness.JsonSeriSetting);
            if (order != null && !string.IsNullOrWhiteSpace(order.billid))
            {
                // For a cached order only orderstatus is overwritten in place. The other fields
                // keep their cached values.
                t_mall_order_master_Model tempOrder = OrderList.FirstOrDefault(c => c.billid == order.billid);
                if (tempOrder != null)
                {
                    tempOrder.orderstatus = order.orderstatus;
                }
                else
                {
                    // An unknown bill starts a full Syn on a background thread. The method returns
                    // before the list has been refreshed.
                    Log4NetService.NotesToFile("本地未找到待确认取消单据[" + order.billno + "]");
                    try
                    {
                        Thread thNetWork = new Thread(() =>
                        {
                            // Syn runs on the instance held in CommBusiness.mallOrderBusuness
                            // rather than on this object, so the list that gets refreshed is that
                            // instance's.
                            CommBusiness.mallOrderBusuness.Syn();
                        });
                        // The thread is set to single-threaded apartment and marked as background
                        // so it does not keep the process alive.
                        thNetWork.SetApartmentState(ApartmentState.STA);
                        thNetWork.IsBackground = true;
                        thNetWork.Start();
                    }
                    catch (Exception ex)
                    {
                        // Only failures to start the thread are caught here. Syn catches and logs
                        // its own errors.
                        Log4NetService.NotesToFile("同步商城订单异常：" + ex.Message);
                    }
                }
            }
            
        }

        /// <summary>
        /// 查询商城已完成订单
        /// </summary>
        /// <param name="code">外卖号</param>
        /// <returns></returns>
        public BusunessResult QueryFinishOrder(DateTime startDate, DateTime endDate, int currentPage, int pageSize, string code)
        {
            // Queries finished orders page by page and returns Data as object[] { total, orders }.
            // The local cache is not used or changed.
            bool success = false;
            string msg = "";

            int total = 0;
            List<t_mall_order_master_Model> orders = new List<t_mall_order_master_Model>();

            try
            {
                Dictionary<string, string> dictPostData = new Dictionary<string, string>();
                //处理自身业务参数
                dictPostData.Add("page", currentPage.ToString());
                dictPostData.Add("pagesize", pageSize.ToString());
                // The dates are widened to whole days, from midnight of startDate to 23:59:59 of
                // endDate. Their time parts are ignored.
                dictPostData.Add("startdate", startDate.ToString("yyyy-MM-dd 00:00:00"));
                dictPostData.Add("enddate", endDate.ToString("yyyy-MM-dd 23:59:59"));
                dictPostData.Add("code", code);


                String reqUrl = Constants.SERVER_URL + "/mall/queryFinishOrder.do";


                Log4NetService.NotesToFile("查找商城已完成订单 开始");
                String resultJson = ClientSynBusiness.ZMHttpRequest(reqUrl, dictPostData);
                Log4NetService.NotesToFile("查找商城已完成订单 结束");

                if (!string.IsNullOrWhiteSpace(resultJson))
                {
                    JObject jsonObj = (JObject)JsonConvert.DeserializeObject(resultJson, ClientSynBusiness.JsonSeriSetting);

                    if (ClientSynBusiness.isSuccess(jsonObj))
                    {
                        JObject data = (JObject)jsonObj["data"];
                        if (data != null)
                        {
                            // Success is set once "data" exists, even when the list or count is
                            // missing. In that case orders stays empty and total stays 0.
                            success = true;
                            if (data["list"] != null && !string.IsNullOrWhiteSpace(data["list"].ToString()))
                            {
                                orders = JsonConvert.DeserializeObject<List<t_mall_order_master_Model>>(data["list"].ToString(), ClientSynBusiness.JsonSeriSetting);
                            }
                            if (data["count"] != null && !string.IsNullOrWhiteSpace(data["count"].ToString()))
                            {
                                // count is the total number of matching orders across all pages,
                                // which is used for paging, not the size of this page.
                                total = Convert.ToInt32(data["count"].ToString());
                            }
                        }

                    }
                    else
                    {
                        // On a server failure msg carries retmsg, and success stays false with an
                        // empty list.
                        msg = jsonObj["retmsg"].ToString();                        
                    }
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
            return new BusunessResult(success, msg, new object[] { total, orders });
        }

        /// <summary>
        ///  更改配送单 打印状态
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        public BusunessResult UpdateIsPrint(t_mall_order_master_Model master)
        {
            // Tells the server that the delivery slip was printed and, on success, sets isprint to
            // 1 on the cached entry with the same billid.
            bool success = false;
            string msg = "";
            try
            {
                Dictionary<string, string> dictPostData = new Dictionary<string, string>();
                //处理自身业务参数
                dictPostData.Add("billid", master.billid);
                dictPostData.Add("billno", master.billno);

                String reqUrl = Constants.SERVER_URL + "/mall/updateIsPrint.do";

                String resultJson = ClientSynBusiness.ZMHttpRequest(reqUrl, dictPostData);
                if (!string.IsNullOrWhiteSpace(resultJson))
                {
                    JObject jsonObj = (JObject)JsonConvert.DeserializeObject(resultJson, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jsonObj))
                    {
                        success = true;

                        // Only the cached entry is changed. The passed master changes too only if
                        // it is that same object.
                        t_mall_order_master_Model tempOrder = OrderList.FirstOrDefault(c => c.billid == master.billid);
                        if (tempOrder != null && tempOrder.isprint != 1)
                        {
                            tempOrder.isprint = 1;
                        }

                    }
                    else
                    {
                        msg = jsonObj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                Log4NetService.NotesToFile("商城订单" + master.billno + ", 更新已打印异常：" + ex.ToString());
            }
            // The result carries no data, only the success flag and message.
            return new BusunessResult(success, msg);
        }

        /// <summary>
        /// 查看本地退货单据数量
        /// </summary>
        /// <param name="billno"></param>
        /// <returns></returns>
        public int getReturnBillCount(string billno)
        {
            // Same query as getLocalBillCount but with billflag 1, so it counts return bills made
            // for this mall bill.
            string sql = string.Format("select Count(*) from t_sale_master where sid={0} and saletype = 2 and mallbill = '{1}' and billflag = 1 ",
                CommBusiness.GetSID(), (billno ?? "").Replace("'", "''"));
            object retObj = DbHelper.ExecuteScalar(sql);
            if (retObj != null)
            {
                return Convert.ToInt32(retObj);
            }
            return 0;
        }

        /// <summary>
        /// 保存商城退款销售单据
        /// </summary>
        /// <returns></returns>
        /// 商城订单 orderMaster 转销售单据 billstatus
        public int SaveReturnBill(t_mall_order_master_Model orderMaster)
        {
            // Mirrors SaveBill but negates amounts and quantities so the saved bill reverses the
            // original sale. It returns 1 when SavePayInfo succeeds and -1 otherwise.
            Log4NetService.NotesToFile("商城订单[" + orderMaster.billno + "]生成退货单据 开始 " + JsonConvert.SerializeObject(orderMaster));
            IMasterDBBusiness masterBusiness = new MasterDBBusiness();
            IDetailBusiness detailBusiness = new DetailBusiness();
            IPayBusiness payBusiness = new PayBusiness();

            t_sale_master_Model saveSaleMaster = masterBusiness.NewMaster(orderMaster);
            // billflag 1 is what getReturnBillCount looks for, so after this save a repeated
            // refund push is ignored.
            saveSaleMaster.billflag = 1;//退单标识

            // Master totals are flipped in sign. For example, amt 30 becomes -30, and change and
            // RemoveZero are flipped the same way.
            saveSaleMaster.retailamt = saveSaleMaster.retailamt * -1;
            saveSaleMaster.amt = saveSaleMaster.amt * -1;
            saveSaleMaster.payment = saveSaleMaster.payment * -1;
            saveSaleMaster.change = saveSaleMaster.change * -1;
            saveSaleMaster.RemoveZero = saveSaleMaster.RemoveZero * -1;

            List<t_sale_detail_Model> saveSaleDetailList = new List<t_sale_detail_Model>();

            if (orderMaster.detailList != null && orderMaster.detailList.Count > 0)
            {
                foreach (t_mall_order_detail_Model saveOrderDetail in orderMaster.detailList)
                {
                    t_sale_detail_Model saveSaleDetail = detailBusiness.NewDetail(saveOrderDetail);
                    saveSaleDetail.saleid = saveSaleMaster.saleid;

                    // Quantity is negated while prices keep their sign. The creation time is reset
                    // to now, and presentflag 2 marks the line as a return.
                    saveSaleDetail.qty = saveSaleDetail.qty * -1;
                    saveSaleDetail.createtime = CommBusiness.GetDateTimeNow();
                    saveSaleDetail.presentflag = 2;//退单，presentflag为2

                    saveSaleDetailList.Add(saveSaleDetail);
                }
                if (orderMaster.deliveryfee > 0)//加配送费，所配内容不能随便改动
                {
                    // The fee line reverses the sale's fee line. For example, fee 5 gives qty -1,
                    // sellprice 5 and rramt -5.
                    t_sale_detail_Model sdl = new t_sale_detail_Model()
                    {
                        saleid = saveSaleMaster.saleid,
                        productid = Constants.DeliveryProduct,
                        productno = Constants.DeliveryProduct,
                        productcode = Constants.DeliveryProduct,
                        productname = "微商城配送费",
                        qty = -1,
                        sellprice = orderMaster.deliveryfee,
                        rrprice = orderMaster.deliveryfee,
                        rramt = orderMaster.deliveryfee * -1,
                        spid = CommBusiness.GetSPID(),
                        sid = CommBusiness.GetSID(),
                        createtime = CommBusiness.GetDateTimeNow()
                    };
                    saveSaleDetailList.Add(sdl);
                }
            }
            else
            {
                Log4NetService.NotesToFile("商城订单" + orderMaster.billno + " 没有商品明细");
            }

            ObservableCollection<t_sale_payway_Model> paywayList = new ObservableCollection<t_sale_payway_Model>();
            //mall 支付方式 转销售单据支付方式
            if (orderMaster.payList != null && orderMaster.payList.Count > 0)
            {
                foreach (wx_pay_recode_Model mp in orderMaster.payList)
                {
                    // payamt is negated in place on the order's own payment records, so after this
                    // call orderMaster.payList holds negative amounts.
                    mp.payamt = mp.payamt * -1;
                    paywayList = payBusiness.MallPayToLocalPayList(saveSaleMaster.saleid, mp, paywayList);
                }
            }



            // The negated master, details and payways are saved together, as in SaveBill.
            if (payBusiness.SavePayInfo(saveSaleMaster, saveSaleDetailList.ToObservableCollection(), paywayList.ToObservableCollection()))
            {
                return 1;
            }
            return -1;
        }

        public void ReturnBill(JObject obj)
        {
            if (obj != null)
            {
                Log4NetService.NotesToFile("收到商城退款成功数据:" + obj.ToString());
            }
            string data = "";
            if (obj["data"] != null && !string.IsNullOrWhiteSpace(obj["data"].ToString()))
            {
                data = obj["data"].ToString();
            }

            if (string.IsNullOrWhiteSpace(data))
            {
                return;
            }

            // Parses the pushed refund order. A null result is logged together with the raw data
            // and then dropped.
            t_mall_order_master_Model order = JsonConvert.DeserializeObject<t_mall_order_master_Model>(data, ClientSynBusiness.JsonSeriSetting);
            if (order == null)
            {
                Log4NetService.NotesToFile("商城退单:" + data + ",解析json对象为null");
                return;
            }

            //判断是否生成过本地退单
            if (getReturnBillCount(order.billno) > 0)
            {
                // Checking for an existing return first makes repeated refund pushes for the same
                // bill do nothing.
                Log4NetService.NotesToFile("商城退单:" + order.billno + ",已生成过本地退单，不再处理");
                return;
            }

            if (getLocalBillCount(order.billno) <= 0)
            {
                // Only a mall order that was turned into a local sale bill can be reversed.
                // Refunds for orders never accepted locally are skipped.
                Log4NetService.NotesToFile("商城退单:" + order.billno + ",未在本地生成销售订单，不需要生成退单");
                return;
            }

            if (SaveReturnBill(order) > 0)
            {
                Log4NetService.NotesToFile("商城退单:" + order.billno + ",生成本地退单成功");
                IPayBusiness payBusiness = new PayBusiness();
                // After a successful return the local sale bills are uploaded at once, with true
                // passed to UploadSaleBill.
                payBusiness.UploadSaleBill(true);
            }
            else
            {
                // A failed save is only logged. A later push for the same bill will try again,
                // because no return bill exists yet.
                Log4NetService.NotesToFile("商城退单:" + order.billno + ",生成本地退单失败");
            }
            
        }

        /// <summary>
        /// 自动接单
        /// </summary>
        /// <param name="orderMaster"></param>
        /// <returns></returns>
        public int AutoGenOrder(t_mall_order_master_Model orderMaster)
        {
            // Each guard returns -1: a local sale already exists, there are no details, or there
            // are no payment records.
            if (getLocalBillCount(orderMaster.billno) > 0)
            {
                Log4NetService.NotesToFile("订单[" + orderMaster.billno + "]\r\n已生成本地订单,接单失败");
                return -1;
            }
            if (orderMaster.detailList == null || orderMaster.detailList.Count <= 0)
            {
                Log4NetService.NotesToFile("订单[" + orderMaster.billno + "]\r\n明细商品无效,接单失败");
                return -1;
            }
            if (orderMaster.payList == null || orderMaster.payList.Count <= 0)
            {
                Log4NetService.NotesToFile("订单[" + orderMaster.billno + "]\r\n无付款记录,接单失败");
                return -1;
            }
            // Once the guards pass the method returns 1 whatever SaveBill returns. Status change
            // and printing happen only when the bill was saved.
            if (SaveBill(orderMaster) > 0)
            {
                // Sets the CommBusiness.UploadMallOrder flag after a new sale bill is written.
                CommBusiness.UploadMallOrder = true;
                // Status 1 is sent to the server. Only the returned orderstatus is copied back
                // onto the caller's order; other server fields are not.
                BusunessResult result = UpdateStatus(orderMaster, 1);

                if (result.Success)
                {
                    t_mall_order_master_Model tempMaster = (t_mall_order_master_Model)(result.Data);
                    orderMaster.orderstatus = tempMaster.orderstatus;
                }

                // Printing gets a deep copy, so nothing the print path does touches the order that
                // callers hold.
                PrintOrder(orderMaster.DeepClone());
            }
            return 1;
        }

        public void PrintOrder(t_mall_order_master_Model orderMaster)
        {
            // Any exception while printing is caught and only its message is logged, so a print
            // error never reaches the accept flow.
            try
            {
                t_vip_info_Model vipInfo = null;
                // Member details are looked up only when the order has a vipid. Otherwise vipInfo
                // stays null when it is passed to the printer.
                if (!string.IsNullOrWhiteSpace(orderMaster.vipid))//会员存在时，需要查找当前会员的信息
                {
                    vipInfo = DBBusiness.memberBusiness.QueryVIP<MemberInfoModel>(orderMaster.vipid);
                    if (vipInfo == null)
                    {
                        // If the member is not found locally, an empty model is used so the
                        // order's own member fields can still be printed.
                        vipInfo = new t_vip_info_Model();
                    }
                    // The order's member snapshot overwrites the looked-up values, so the printed
                    // id, number, name, points, balance and total spend come from the mall order.
                    vipInfo.vipid = orderMaster.vipid;
                    vipInfo.vipno = orderMaster.vipno;
                    vipInfo.vipname = orderMaster.vipname;
                    vipInfo.nowpoint = orderMaster.nowpoint;
                    vipInfo.nowmoney = orderMaster.nowmoney;
                    vipInfo.allsalemoney = orderMaster.allsalemoney;
                }
                // The order and the member data are handed to the print template together.
                PrnModelBusiness.PrnMallOrderInfo(orderMaster, vipInfo);
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("商城订单 打印异常:\r\n" + ex.Message);
            }
        }
    }
}
