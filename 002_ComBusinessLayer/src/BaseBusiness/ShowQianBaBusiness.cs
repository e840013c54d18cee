/*
 * Drives a remote payment gateway's pay, refund, query, cancel and precreate endpoints for a POS
 * terminal and turns each JSON reply into a PaymentResult. Every public method reads the terminal
 * serial and key from the cached getters and builds a flat JSON body by hand, with each value
 * escaped by JsonConvert.ToString. It signs the body as MD5 of the body text followed by the key,
 * posts it through HttpUtils.httpPost with the serial, and logs both the request and the reply.
 * Replies are read in two levels: an outer result_code of "200" means the gateway accepted the
 * call, then biz_response carries the business result_code and a data object with the order
 * fields. Exceptions raised while posting or parsing are logged and swallowed, so the caller gets
 * back the partly filled result with Success still false.
 */
using System;
using System.Linq;
using System.Text;
using SeviceLayer;
using SeviceLayer.InterfaceService;
using Models;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ComBusinessLayer.IBaseBusiness;
namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// Holds no instance state; its members are static, and the two credential fields below are
    /// shared by every call in the process.
    /// </summary>
    public class ShowQianBaBusiness : IShowQianBaBusiness
    {
        /// <summary>
        /// Filled lazily from the store settings on first use and then kept for the life of the
        /// process, so later edits to the settings are not picked up here.
        /// </summary>
        private static string TerminalSN;
        private static string TerminalKey;

        /// <summary>
        /// Reloads from CommBusiness.systemParam.StoreInfo only while the cached value is null,
        /// empty or whitespace, so a blank setting is retried on every call until a real value
        /// appears.
        /// </summary>
        public static string GetTerminalSN()
        {
            if (string.IsNullOrWhiteSpace(TerminalSN))
            {
                TerminalSN = CommBusiness.systemParam.StoreInfo.terminalsn;
            }
            return TerminalSN;
        }
        /// <summary>
        /// Same lazy caching as GetTerminalSN; the key never leaves this class except inside the
        /// MD5 input used to sign each request body.
        /// </summary>
        public static string GetTerminalKey()
        {
            if (string.IsNullOrWhiteSpace(TerminalKey))
            {
                TerminalKey = CommBusiness.systemParam.StoreInfo.terminalkey;
            }
            return TerminalKey;
        }

        /// <summary>
        /// 支付
        /// </summary>
        /// <param name="client_sn"></param>
        /// <param name="total_amount"></param>
        /// <param name="dynamic_id"></param>
        /// <param name="subject"></param>
        /// <returns></returns>
        public static PaymentResult Pay(string client_sn, string total_amount, string dynamic_id, string subject,string payway)
        {
            // Pay sends a barcode payment; dynamic_id is the code scanned from the customer, and
            // the logged-in user's code is sent as the operator.
            string terminal_sn = GetTerminalSN();
            string terminalKey = GetTerminalKey();
            string shopCode= CommBusiness.GetLoginUserCode();

            PaymentResult payResult = new PaymentResult();
            payResult.Success = false;
            payResult.Message = "";
            // Both credentials are needed to sign and address the request, so without them the
            // method returns at once with Success false and no HTTP call.
            if (string.IsNullOrWhiteSpace(terminal_sn) || string.IsNullOrWhiteSpace(terminalKey))
            {
                payResult.Message = "终端号或终端密钥无效,请在后台激活支付接口！";
                return payResult;
            }
            // Only null or empty subjects are replaced; a whitespace-only subject is sent as
            // given.
            if (string.IsNullOrEmpty(subject))
            {
                subject = "商品POS订单";
            }
            // A dynamic_id starting with "62" has payway cleared to an empty string, which is
            // still sent as "payway":"". dynamic_id must not be null, because StartsWith here runs
            // before the try block.
            if (dynamic_id.StartsWith("62"))
            {
                payway = "";
            }

            // Appends the local time of day so repeated attempts for one order get distinct
            // merchant numbers; TimeSpan format "hhmmss" gives two-digit hours 00–23, so client_sn
            // "A100" at 14:05:09 becomes "A100_140509". Two calls within the same second still
            // produce the same value.
            client_sn = client_sn + '_' + DateTime.Now.TimeOfDay.ToString("hhmmss");

            // The field order and text built here are exactly what gets signed below, so any
            // change to the body must happen before the signature is computed, or the signature
            // will no longer match the posted bytes.
            StringBuilder builder = new StringBuilder();
            builder.Append("{");
            builder.Append("\"terminal_sn\":" + JsonConvert.ToString(terminal_sn));
            builder.Append(",\"client_sn\":" + JsonConvert.ToString(client_sn));
            builder.Append(",\"total_amount\":" + JsonConvert.ToString(total_amount));
            builder.Append(",\"dynamic_id\":" + JsonConvert.ToString(dynamic_id));
            builder.Append(",\"subject\":" + JsonConvert.ToString(subject));
            builder.Append(",\"operator\":" + JsonConvert.ToString(shopCode));
            builder.Append(",\"payway\":" + JsonConvert.ToString(payway));
            builder.Append("}");
            String url = Constants.ShouQianBa_URI + "/upay/v2/pay";
            String postData = builder.ToString();
            // The signature covers the exact postData string with terminalKey appended directly,
            // no separator; it is passed to httpPost together with terminal_sn.
            String vSign = EncryptionUtils.Md5(postData + terminalKey);//md5(request_body + terminal_key)
      
            try
            {
                Log4NetService.NotesToFile("调用ShowQianBaBusiness.Pay【URI=" + url + " " + postData + "】");
                // The rest of the exchange sits inside the try, so a network error, malformed JSON
                // or a missing field (indexing returns null and ToString then throws) all land in
                // the catch below.
                string strResuitJson = HttpUtils.httpPost(url, postData, terminal_sn, vSign);
                Log4NetService.NotesToFile("调用ShowQianBaBusiness.Pay返回：" + strResuitJson);
                if (!string.IsNullOrWhiteSpace(strResuitJson))
                {
                    // An empty or whitespace reply skips parsing entirely and leaves ResultCode
                    // null and Success false.
                    JObject responseObject = (JObject)JsonConvert.DeserializeObject(strResuitJson);
                    payResult.ResultCode = responseObject["result_code"].ToString();
                    // ResultCode is first the gateway-level code; on "200" it is overwritten with
                    // the business code, so callers see whichever level decided the outcome.
                    if ("200".Equals(payResult.ResultCode))
                    {
                        string biz_response = responseObject["biz_response"].ToString();
                        JObject PayObject = (JObject)JsonConvert.DeserializeObject(biz_response);
                        payResult.ResultCode = PayObject["result_code"].ToString();
                        // Pay needs an exact match with "PAY_SUCCESS"; any other business code,
                        // including in-progress states, falls to the error branch.
                        if ("PAY_SUCCESS".Equals(payResult.ResultCode))
                        {
                            payResult.Success = true;
                            string data = PayObject["data"].ToString();
                            JObject dataResponseObject = (JObject)JsonConvert.DeserializeObject(data);
                            payResult.Message = Constants.PaySuccessfully;
                            // PaymentNo, OrderNo and ClientSN come from the data object; ClientSN
                            // is the merchant number as echoed back by the gateway.
                            payResult.PaymentNo = dataResponseObject["trade_no"].ToString();//支付单号
                            payResult.OrderNo = dataResponseObject["sn"].ToString();//支付收钱吧或服务商平台的订单编号
                            payResult.ClientSN = dataResponseObject["client_sn"].ToString();//商户订单号
                        }
                        else
                        {
                            payResult.ErrorCode = PayObject["error_code"].ToString();
                            payResult.Message = PayObject["error_message"].ToString();
                        }
                    }
                    else//网关异常
                    {
                        // A non-"200" gateway code means biz_response is not read; error fields
                        // are taken from the outer object instead.
                        payResult.ErrorCode = responseObject["error_code"].ToString();
                        payResult.Message = responseObject["error_message"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // After logging, the fields set before the failure are kept, but Success stays
                // false because it is only set once every success field has been read.
                Log4NetService.NotesToFile("ShowQianBaBusiness.Pay " + ex.ToString());
            }
            // Set on every path that reaches here, including failures, so a caller can later query
            // or cancel by the exact suffixed client_sn that was sent.
            payResult.ClientSNCheck = client_sn;
            return payResult;
        }

        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="sn"></param>
        /// <param name="refund_request_no"></param>
        /// <param name="refund_amount"></param>
        /// <returns></returns>
        public static PaymentResult Refund(string sn,string refund_request_no , string refund_amount)
        {
            // Refund sends sn (the gateway order number) plus the caller's refund_request_no and
            // refund_amount, and fails early without credentials just as Pay does.
            string terminal_sn = GetTerminalSN();
            string terminalKey = GetTerminalKey();
            string operatorCode = CommBusiness.GetLoginUserCode();
            PaymentResult payResult = new PaymentResult();
            payResult.Success = false;
            payResult.Message = "";
            if (string.IsNullOrWhiteSpace(terminal_sn) || string.IsNullOrWhiteSpace(terminalKey))
            {
                payResult.Message = "终端号或终端密钥无效,请在后台激活支付接口！";
                return payResult;
            }
            StringBuilder builder = new StringBuilder();
            builder.Append("{");
            builder.Append("\"terminal_sn\":" + JsonConvert.ToString(terminal_sn));
            builder.Append(",\"sn\":" + JsonConvert.ToString(sn));
            builder.Append(",\"refund_request_no\":" + JsonConvert.ToString(refund_request_no));
            builder.Append(",\"refund_amount\":" + JsonConvert.ToString(refund_amount));
            builder.Append(",\"operator\":" + JsonConvert.ToString(operatorCode));
            builder.Append("}");
            // refund_amount is sent as a JSON string exactly as supplied; no conversion or range
            // check happens here.
            String postData = builder.ToString();

            // 根据请求数据生成sign
            String vSign = EncryptionUtils.Md5(postData + terminalKey);
            String url = Constants.ShouQianBa_URI + "/upay/v2/refund";

            try
            {
                Log4NetService.NotesToFile("调用ShowQianBaBusiness.Refund【URI=" + url + " " + postData + "】");
                string strResuitJson = HttpUtils.httpPost(url, postData, terminal_sn, vSign);
                Log4NetService.NotesToFile("调用ShowQianBaBusiness.Refund返回：" + strResuitJson);
                if (!string.IsNullOrWhiteSpace(strResuitJson))
                {
                    JObject responseObject = (JObject)JsonConvert.DeserializeObject(strResuitJson);
                    payResult.ResultCode = responseObject["result_code"].ToString();
                    if ("200".Equals(payResult.ResultCode))
                    {
                        string biz_response = responseObject["biz_response"].ToString();
                        JObject refundObject = (JObject)JsonConvert.DeserializeObject(biz_response);
                        payResult.ResultCode = refundObject["result_code"].ToString();
                        // Success needs an exact "REFUND_SUCCESS" business code.
                        if ("REFUND_SUCCESS".Equals(payResult.ResultCode))
                        {
                            payResult.Success = true;
                            string data = refundObject["data"].ToString();
                            JObject dataResponseObject = (JObject)JsonConvert.DeserializeObject(data);
                            payResult.Message = "退款成功";
                            payResult.PaymentNo = dataResponseObject["trade_no"].ToString();//收钱吧平台生成的唯一交易码，用于向支付渠道发起查询。
                            payResult.OrderNo = dataResponseObject["sn"].ToString();
                            payResult.PayWay = dataResponseObject["payway"].ToString();//支付渠道的编码，如支付宝是1，此字段由收钱吧平台返回，用户存档
                            // RefundOrderNo and PaymentNo both receive the same trade_no value
                            // from the refund reply.
                            payResult.RefundOrderNo = dataResponseObject["trade_no"].ToString();
                        }
                        else
                        {
                            payResult.ErrorCode = refundObject["error_code"].ToString();
                            payResult.Message = refundObject["error_message"].ToString();
                        }
                    }
                    else//网关异常
                    {
                        payResult.ErrorCode = responseObject["error_code"].ToString();
                        payResult.Message = responseObject["error_message"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("ShowQianBaBusiness.Refund " + ex.ToString());
            }
            return payResult;
        }
       
        /// <summary>
        /// 查询返回结果
        /// </summary>
        /// <param name="sn"></param>
        /// <param name="client_sn"></param>
        /// <returns></returns>
        public static PaymentResult Query(string sn, string client_sn)
        {
            string terminal_sn = GetTerminalSN();
            string terminalKey = GetTerminalKey();
            string operatorCode = CommBusiness.GetLoginUserCode();
            StringBuilder builder = new StringBuilder();
            builder.Append("{");
            builder.Append("\"terminal_sn\":" + JsonConvert.ToString(terminal_sn));
            // Query and Cancel send only one identifier: sn when it is non-blank, otherwise
            // client_sn. If both are given, client_sn is ignored; if both are blank, client_sn is
            // still sent as given.
            if (!string.IsNullOrWhiteSpace(sn))
            {
                builder.Append(",\"sn\":" + JsonConvert.ToString(sn));
            }
            else
            {
                builder.Append(",\"client_sn\":" + JsonConvert.ToString(client_sn));
            }
            builder.Append("}");
            String postData = builder.ToString();

            // 根据请求数据生成sign
            String vSign = EncryptionUtils.Md5(postData + terminalKey);

            // The JSON body and its signature are computed before the result object exists, and no
            // credential check happens before the post.
            PaymentResult payResult = new PaymentResult();
            payResult.Success = false;
            payResult.Message = "";
            //调查看支付结果
            String url = Constants.ShouQianBa_URI + "/upay/v2/query";
            try
            {
                Log4NetService.NotesToFile("调用ShowQianBaBusiness.Query【URI=" + url + " " + postData + "】");
                string strResuitJson = HttpUtils.httpPost(url, postData, terminal_sn, vSign); //返回应答信息
                Log4NetService.NotesToFile("调用ShowQianBaBusiness.Query返回：" + strResuitJson);
                if (!string.IsNullOrWhiteSpace(strResuitJson))
                {
                    JObject responseObject = (JObject)JsonConvert.DeserializeObject(strResuitJson);
                    payResult.ResultCode = responseObject["result_code"].ToString();
                    if ("200".Equals(payResult.ResultCode))
                    {
                        string biz_response = responseObject["biz_response"].ToString();
                        JObject queryObject = (JObject)JsonConvert.DeserializeObject(biz_response);
                        payResult.ResultCode = queryObject["result_code"].ToString();
                        // Query counts only the exact business code "SUCCESS" as success; that
                        // means the lookup worked, and the order state itself is read from Status
                        // and OrderStatus.
                        if ("SUCCESS".Equals(payResult.ResultCode))
                        {
                            payResult.Success = true;
                            string data = queryObject["data"].ToString();
                            var dataResponseObject = (JObject)JsonConvert.DeserializeObject(data);
                            payResult.Message = "查询成功";                           
                            payResult.OrderNo = dataResponseObject["sn"].ToString();
                            // Status and OrderStatus are copied as raw strings; interpreting them
                            // is left to the caller.
                            payResult.Status = dataResponseObject["status"].ToString();
                            payResult.OrderStatus = dataResponseObject["order_status"].ToString();
                            payResult.ClientSN = dataResponseObject["client_sn"].ToString();

                        }
                        else
                        {
                            payResult.ErrorCode = queryObject["error_code"].ToString();
                            payResult.Message = queryObject["error_message"].ToString();
                        }
                    }
                    else//网关异常
                    {
                        payResult.ErrorCode = responseObject["error_code"].ToString();
                        payResult.Message = responseObject["error_message"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("ShowQianBaBusiness.Query " + ex.ToString());
            }
            return payResult;
        }
      
        /// <summary>
        /// 撤销
        /// </summary>
        /// <param name="sn"></param>
        /// <param name="client_sn"></param>
        /// <returns></returns>
        public static PaymentResult Cancel(string sn, string client_sn)
        {
            string terminal_sn = GetTerminalSN();
            string terminalKey = GetTerminalKey();
            string operatorCode = CommBusiness.GetLoginUserCode();

            StringBuilder builder = new StringBuilder();
            builder.Append("{");
            builder.Append("\"terminal_sn\":" + JsonConvert.ToString(terminal_sn));
            // Same sn-or-client_sn choice as Query, so passing the suffixed ClientSNCheck from Pay
            // lets an order be cancelled even when no gateway sn was returned.
            if (!string.IsNullOrWhiteSpace(sn))
            {
                builder.Append(",\"sn\":" + JsonConvert.ToString(sn));
            }
            else
            {
                builder.Append(",\"client_sn\":" + JsonConvert.ToString(client_sn));
            }
            builder.Append("}");
            String postData = builder.ToString();
            // 根据请求数据生成sign
            String vSign = EncryptionUtils.Md5(postData + terminalKey);

            PaymentResult payResult = new PaymentResult();
            payResult.Success = false;
            payResult.Message = "";
            String url = Constants.ShouQianBa_URI + "/upay/v2/cancel";

            try
            {
                Log4NetService.NotesToFile("调用ShowQianBaBusiness.Cancel【URI=" + url + " " + postData + "】");
                string strResuitJson = HttpUtils.httpPost(url, postData, terminal_sn, vSign); //返回应答信息
                Log4NetService.NotesToFile("调用ShowQianBaBusiness.Cancel返回：" + strResuitJson);
                if (!string.IsNullOrWhiteSpace(strResuitJson))
                {
                    JObject responseObject = (JObject)JsonConvert.DeserializeObject(strResuitJson);
                    payResult.ResultCode = responseObject["result_code"].ToString();
                    if ("200".Equals(payResult.ResultCode))
                    {
                        string biz_response = responseObject["biz_response"].ToString();
                        JObject queryObject = (JObject)JsonConvert.DeserializeObject(biz_response);
                        payResult.ResultCode = queryObject["result_code"].ToString();
                        // Unlike Pay and Refund, success here is any business code containing the
                        // substring "SUCCESS", so more than one code can lead into this branch.
                        if (payResult.ResultCode.Contains("SUCCESS"))
                        {
                            payResult.Success = true;
                            string data = queryObject["data"].ToString();
                            var dataResponseObject = (JObject)JsonConvert.DeserializeObject(data);
                            payResult.Message = "自动撤单成功";
                            payResult.OrderNo = dataResponseObject["sn"].ToString();
                            payResult.OrderStatus = dataResponseObject["order_status"].ToString();

                        }
                        else
                        {
                            payResult.ErrorCode = queryObject["error_code"].ToString();
                            payResult.Message = queryObject["error_message"].ToString();
                        }
                    }
                    else//网关异常
                    {
                        payResult.ErrorCode = responseObject["error_code"].ToString();
                        payResult.Message = responseObject["error_message"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("ShowQianBaBusiness.Cancel " + ex.ToString());
            }
            return payResult;
        }
     
        /// <summary>
        /// 预下单
        /// </summary>
        /// <param name="client_sn"></param>
        /// <param name="total_amount"></param>
        /// <param name="subject"></param>
        /// <param name="payway"></param>
        /// <returns></returns>
        public static PaymentResult Precreate(string client_sn, string total_amount, string subject, string payway)
        {
            // 设置请求URL地址和参数
            String url = Constants.ShouQianBa_URI + "/upay/v2/precreate";
            // Precreate asks the gateway to create an order without a scanned customer code; the
            // reply carries a QR code for the customer to scan.
            string terminal_sn = GetTerminalSN();
            string terminalKey = GetTerminalKey();
            string operatorCode = CommBusiness.GetLoginUserCode();
            PaymentResult payResult = new PaymentResult();
            payResult.Success = false;
            payResult.Message = "";
            if (string.IsNullOrWhiteSpace(terminal_sn) || string.IsNullOrWhiteSpace(terminalKey))
            {
                payResult.Message = "终端号或终端密钥无效,请在后台激活支付接口！";
                return payResult;
            }
            if (string.IsNullOrEmpty(subject))
            {
                subject = "商品POS订单";
            }

            // Same time-of-day suffix as Pay, for example "B7" at 09:30:00 becomes "B7_093000";
            // unlike Pay, the suffixed value is not copied into ClientSNCheck, only the echoed
            // ClientSN on success.
            client_sn = client_sn + '_' + DateTime.Now.TimeOfDay.ToString("hhmmss");

            StringBuilder builder = new StringBuilder();
            // Same layout as Pay's body without dynamic_id; payway is sent unchanged, with no
            // prefix-based clearing.
            builder.Append("{"); 
            builder.Append("\"terminal_sn\":" + JsonConvert.ToString(terminal_sn));
            builder.Append(",\"client_sn\":" + JsonConvert.ToString(client_sn));

            builder.Append(",\"total_amount\":" + JsonConvert.ToString(total_amount));

            builder.Append(",\"subject\":" + JsonConvert.ToString(subject));
            builder.Append(",\"operator\":" + JsonConvert.ToString(operatorCode));
            builder.Append(",\"payway\":" + JsonConvert.ToString(payway));
            builder.Append("}");

            String postData = builder.ToString();

            // 根据请求数据生成sign
            String vSign = EncryptionUtils.Md5(postData + terminalKey);

            try
            {
                Log4NetService.NotesToFile("调用ShowQianBaBusiness.Precreate【URI=" + url + " " + postData + "】");
                string strResuitJson = HttpUtils.httpPost(url, postData, terminal_sn, vSign);
                Log4NetService.NotesToFile("调用ShowQianBaBusiness.Precreate返回：" + strResuitJson);
                if (!string.IsNullOrWhiteSpace(strResuitJson))
                {
                    JObject responseObject = (JObject)JsonConvert.DeserializeObject(strResuitJson);
                    payResult.ResultCode = responseObject["result_code"].ToString();
                    if ("200".Equals(payResult.ResultCode))
                    {
                        string biz_response = responseObject["biz_response"].ToString();
                        JObject prcreateObject = (JObject)JsonConvert.DeserializeObject(biz_response);
                        payResult.ResultCode = prcreateObject["result_code"].ToString();
                        // Like Cancel, any business code containing "SUCCESS" is treated as
                        // success.
                        if (payResult.ResultCode.Contains("SUCCESS"))
                        {
                            payResult.Success = true;
                            string data = prcreateObject["data"].ToString();
                            JObject dataResponseObject = (JObject)JsonConvert.DeserializeObject(data);
                            payResult.Message = "预下单成功";
                            payResult.PaymentNo = dataResponseObject["trade_no"].ToString();//收钱吧平台生成的唯一交易码，用于向支付渠道发起查询。
                            payResult.OrderNo = dataResponseObject["sn"].ToString();
                            payResult.OrderStatus = dataResponseObject["order_status"].ToString();
                            // QrCode is the string the caller must render for the customer;
                            // together with OrderNo or ClientSN it lets the order be polled later
                            // through Query.
                            payResult.QrCode = dataResponseObject["qr_code"].ToString();
                            payResult.PayWay = dataResponseObject["payway"].ToString();//支付渠道的编码，如支付宝是1，此字段由收钱吧平台返回，用户存档
                            payResult.ClientSN = dataResponseObject["client_sn"].ToString();//商户订单号
                        }
                        else
                        {
                            payResult.ErrorCode = prcreateObject["error_code"].ToString();
                            payResult.Message = prcreateObject["error_message"].ToString();
                        }
                    }
                    else//网关异常
                    {
                        payResult.ErrorCode = responseObject["error_code"].ToString();
                        payResult.Message = responseObject["error_message"].ToString();
                    }

                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("ShowQianBaBusiness.Precreate " + ex.ToString());
            }
            // Returned on every path that reaches the end; a failed call is marked only by Success
            // false, with Message and ErrorCode set where the reply supplied them.
            return payResult;
        }
      
    }
}
