/*
 * Signs and posts form requests to a payment gateway and turns each XML reply into a
 * PaymentResult. It covers QR-code and scanned-code payments, payment queries, refunds, refund
 * queries and order closing. Each public request method builds a parameter dictionary, signs it
 * with GetSign using the terminal key, and posts a key-sorted copy to LeshaURI. It then checks
 * resp_code and, if that is "0", result_code, and fills either the success fields or an error
 * message. InitServeType swaps LeshaURI for one of three route URLs, each read once from the
 * parameter table with a built-in fallback. Merchant id and key are read lazily from
 * CommBusiness.systemParam.StoreInfo and kept in static fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using ComBusinessLayer.IBaseBusiness;
using SeviceLayer.InterfaceService;
using SeviceLayer;
using Models;
using Newtonsoft.Json;
using Models.DBModels;
using System.IO.Ports;
using System.Data.SqlClient;
using System.Data;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 乐刷服务器支付类
    /// </summary>
    public class LeshuaBusiness : ILeshuaBusiness
    {

        //乐刷支付服务器(阿里)
        public static string LeshaURI = "https://paygate.leshuazf.com/cgi-bin/lepos_pay_gateway.cgi";//乐刷支付服务器(阿里)
        //乐刷支付服务器(电信)
        public static string LeshaURI_CT = "https://paygate.leshuazf.com/cgi-bin/lepos_pay_gateway.cgi";//乐刷支付服务器(电信)
        //乐刷支付服务器(移动)
        public static string LeshaURI_MOB = "https://paygatemob.leshuazf.com/cgi-bin/lepos_pay_gateway.cgi";//乐刷支付服务器(移动)
        //乐刷支付服务器(联通)
        public static string LeshaURI_CNC = "https://paygatecnc.leshuazf.com/cgi-bin/lepos_pay_gateway.cgi";//乐刷支付服务器(联通)
        /// <summary>
        /// Sent as notify_url in both payment requests (PayQrcode and PayBarcode), not in queries,
        /// refunds or closing.
        /// </summary>
        public static string notify_url = "http://cloud.pos-vendor.example/LePos/common/notify.do"; //通知地址
        /// <summary>
        /// These two local pay-way codes are the only inputs GetPayWay rewrites, to "1" and "3"
        /// respectively.
        /// </summary>
        public static string WeiChat = "WXZF";
        public static string Alipay = "ZFBZF";
        /// <summary>
        /// Caches filled by GetMerchantID and GetKey on the first non-blank read; once set, later
        /// changes to StoreInfo are not picked up by signing or requests.
        /// </summary>
        private static string TerminalSN = null;
        private static string TerminalKey = null;
        /// <summary>
        /// Route URL caches filled by GetLePosPayURL1..3; a blank value makes the getter try the
        /// parameter table again.
        /// </summary>
        public static string lepospayurl1 = null;   //支付服务器URL1
        public static string lepospayurl2 = null;   //支付服务器URL2
        public static string lepospayurl3 = null;   //支付服务器URL3

        /// <summary>
        /// Returns route 1: the cached value, else the parameter-table value, else LeshaURI_CT, so
        /// the result is never blank.
        /// </summary>
        public static string GetLePosPayURL1()
        {
            if (string.IsNullOrWhiteSpace(lepospayurl1))
            {
                // Looks up the parameter with scope 0; a null row or a blank value both fall
                // through to the default below.
                var obj = DBBusiness.GetParameter(0, Constants.LePosPayURL1);
                if (obj != null)
                {
                    lepospayurl1 = obj.value;
                }
            }
            // The default is assigned to the cache, so after one fallback the table is not read
            // again unless the field is cleared.
            if (string.IsNullOrWhiteSpace(lepospayurl1))//还是为空时，设置默认值
            {
                lepospayurl1 = LeshaURI_CT;
            }
            return lepospayurl1;
        }

        /// <summary>
        /// Same lazy read as route 1, but for the LePosPayURL2 parameter with LeshaURI_MOB as the
        /// fallback.
        /// </summary>
        public static string GetLePosPayURL2()
        {
            if (string.IsNullOrWhiteSpace(lepospayurl2))
            {
                var obj = DBBusiness.GetParameter(0, Constants.LePosPayURL2);
                if (obj != null)
                {
                    lepospayurl2 = obj.value;
                }
            }
            if (string.IsNullOrWhiteSpace(lepospayurl2))//还是为空时，设置默认值
            {
                lepospayurl2 = LeshaURI_MOB;
            }
            return lepospayurl2;
        }

        /// <summary>
        /// Same lazy read as route 1, but for the LePosPayURL3 parameter with LeshaURI_CNC as the
        /// fallback.
        /// </summary>
        public static string GetLePosPayURL3()
        {
            if (string.IsNullOrWhiteSpace(lepospayurl3))
            {
                var obj = DBBusiness.GetParameter(0, Constants.LePosPayURL3);
                if (obj != null)
                {
                    lepospayurl3 = obj.value;
                }
            }
            if (string.IsNullOrWhiteSpace(lepospayurl3))//还是为空时，设置默认值
            {
                lepospayurl3 = LeshaURI_CNC;
            }
            return lepospayurl3;
        }

        /// <summary>
        /// 读取选择的选路
        /// </summary>
        public static void InitServeType()
        {
            // Only "1", "2" and "3" change LeshaURI; a blank or any other value leaves the current
            // URL in place. Requests sent before this runs use whatever LeshaURI holds at that
            // time.
            if (!string.IsNullOrWhiteSpace(CommBusiness.systemParam.LeShuaServerType))
            {
                switch (CommBusiness.systemParam.LeShuaServerType)
                {
                    case "1":
                        LeshaURI = GetLePosPayURL1();
                        break;
                    case "2":
                        LeshaURI = GetLePosPayURL2();
                        break;
                    case "3":
                        LeshaURI = GetLePosPayURL3();
                        break;
                }
            }
        }

        /// <summary>
        /// 获取商户号
        /// </summary>
        /// <returns></returns>
        private static string GetMerchantID()
        {
            //merchant_id
            if (string.IsNullOrWhiteSpace(TerminalSN))
            {
                // Read only when the cache is blank, so a blank terminalsn is re-read on every
                // call until it becomes non-blank.
                TerminalSN = CommBusiness.systemParam.StoreInfo.terminalsn;
            }
            return TerminalSN;
        }

        /// <summary>
        /// 获取秘钥
        /// </summary>
        /// <returns></returns>
        private static string GetKey()
        {
            // Same lazy caching as GetMerchantID; this key is appended to every signature source
            // string, so it must be present before any request is signed.
            if (string.IsNullOrWhiteSpace(TerminalKey))
            {
                TerminalKey = CommBusiness.systemParam.StoreInfo.terminalkey;
            }
            return TerminalKey;
        }

        /// <summary>
        /// Not cached: the t0 settlement mode is read from StoreInfo.accept on every payment
        /// request.
        /// </summary>
        private static string GetT0Mode()
        {
            //0:为T+1，2：为T+0，5：T+0/T+1自动选择 1与5的区别是 T+1失败后继续尝试T+0
            return CommBusiness.systemParam.StoreInfo.accept.ToString();
        }

        /// <summary>
        /// 根据字段的ASCII码排序
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        private static Dictionary<string, string> SortDic(Dictionary<string, string> dic)
        {
            // Returns a new dictionary built from the pairs ordered by key with the default string
            // comparer; the input is left unchanged. The request methods post this copy.
            Dictionary<string, string> dicSort = dic.OrderBy(p => p.Key)
            .ToDictionary(o => o.Key, o => o.Value);
            return dicSort;
        }

        /// <summary>
        /// 生成源字符串
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        private static string GetSourceParm(Dictionary<string, string> dic)
        {

            // Joins pairs in enumeration order as key=value separated by '&', e.g.
            // {service:"refund", sign:"AB"} gives "service=refund&sign=AB"; an empty dictionary
            // gives "".
            StringBuilder sb = new StringBuilder();
            foreach (var item in dic)
            {
                sb.Append(item.Key + "=" + item.Value + "&");
            }
            // TrimEnd drops the separator left after the last pair.
            return sb.ToString().TrimEnd('&'); ;
        }

        /// <summary>
        /// 生成 签名
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        private static string GetSign(Dictionary<string, string> dic)
        {
            //首先对输入参数进行排序，根据字段名的ASCII码。
            //然后把排序好的字段值拼接一个字符串。
            //最后再在字符串结尾拼接 “key=“ ，然后对拼接好的字符串进行md5加密得到 sign 签名值，然后将sign 加入 POST参数集合

            var dicSort = dic.OrderBy(objDic => objDic.Key);

            // Builds the source from the key-ordered pairs, each followed by '&', empty values
            // included. For example {nonce_str:"x", amount:"100"} becomes
            // "amount=100&nonce_str=x&". The dictionary must not yet hold "sign", or the signature
            // would cover itself.
            StringBuilder sb = new StringBuilder();
            foreach (var item in dicSort)
            {
                sb.Append(item.Key + "=" + item.Value + "&");
            }
            string sourceValue = sb.ToString();
            string appKey = GetKey();
            // The secret goes in as a final "key=" pair after the trailing '&', e.g.
            // "amount=100&nonce_str=x&key=K".
            sourceValue = sourceValue + "key=" + appKey;
            // The log line is built from the builder without the key and prints "***" in its
            // place, so the secret is never written to the log.
            SeviceLayer.Log4NetService.NotesToFile("调用LeshuaBusiness.GetSign待签名字符串【" + sb.ToString() + "key=***】");
            // The hex MD5 digest is upper-cased, so the sign value always uses capital hex
            // letters.
            return EncryptionUtils.Md5(sourceValue).ToUpper();
        }

        /// <summary>
        /// 转换支付方式
        /// </summary>
        /// <param name="payway"></param>
        /// <returns></returns>
        private static string GetPayWay(string payway)
        {
            // Maps the two local pay-way codes to the gateway's numeric codes. Any other string
            // passes through unchanged, so a gateway code such as "1" stays "1".
            switch (payway)
            {
                case "WXZF":
                    return "1";
                case "ZFBZF":
                    return "3";
            }
            return payway;
        }

        /// <summary>
        /// 获取支付二维码
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="payway"></param>
        /// <param name="amount"></param>
        /// <returns></returns>
        public static PaymentResult PayQrcode(string billno, string amount, string payway)
        {
            // Result starts as failure with an empty message; only the success branch sets Success
            // to true.
            PaymentResult result = new PaymentResult();
            result.Success = false;
            result.Message = "";
            try
            {
                string merchant_id = GetMerchantID();
                string nonce_str = CommBusiness.GetRandomString(32);
                //t_leshua_payment.third_order_id不能使用'-'，这里用'Z'代替【20150630】,加上时间，防止重复出现【20150114】
                billno = billno.Replace('-', 'Z');
                // Makes the third_order_id from the bill number with '-' replaced by 'Z', 'A', and
                // the time of day as hhmmss. For example "B-01" at 14:05:09 becomes "BZ01A140509".
                // Two calls for the same bill within the same second produce the same id.
                billno = billno + 'A' + System.DateTime.Now.TimeOfDay.ToString("hhmmss");
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("service", "get_tdcode");//接口名称
                // The caller's payway goes to the gateway as given; only the returned PayWay is
                // passed through GetPayWay.
                dic.Add("pay_way", payway);//3:支付宝支付，1：微信支付
                dic.Add("merchant_id", merchant_id); //商户编号
                dic.Add("user_name", ""); //用户名称
                dic.Add("third_order_id", billno); //自定义订单
                dic.Add("amount", amount); //消费金额
                dic.Add("jspay_flag", "0"); //jspay_flag传1时，返回td_code将不进行base64位编码，默认是base64位编码
                dic.Add("notify_url", notify_url); //回调地址
                dic.Add("client_ip", CommBusiness.GetIPAddress()); //终端IP 
                dic.Add("body", "二维码销售");//商品名称
                dic.Add("nonce_str", nonce_str);//随机字符串
                dic.Add("t0", GetT0Mode());//0:为T+1，2：为T+0，5：T+0/T+1自动选择 1与5的区别是 T+1失败后继续尝试T+0
                // Signed before "sign" is added so the signature excludes itself; adding "sign"
                // twice would make Dictionary.Add throw.
                string sign = GetSign(dic);
                dic.Add("sign", sign);
                // The key-sorted copy, including sign, is what gets posted; the log below prints
                // the unsorted dictionary in insertion order.
                Dictionary<string, string> dicSort = SortDic(dic);
                SeviceLayer.Log4NetService.NotesToFile("调用LeshuaBusiness.PayQrcode【LeshaURI=" + LeshaURI + GetSourceParm(dic) + "】");
                string payResult = HttpUtils.httpPost(LeshaURI, dicSort);
                SeviceLayer.Log4NetService.NotesToFile("LeshuaBusiness.PayQrcode返回【" + payResult + "】");
                // An empty or whitespace reply leaves Success false and Message "", so the caller
                // gets a failure with no text.
                if (!string.IsNullOrWhiteSpace(payResult))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(payResult);
                    // The first child node of the parsed reply is used as the root, and the field
                    // names below are read as its direct children.
                    XmlNode root = doc.FirstChild;
                    // Any node read with SelectSingleNode(...).InnerText that is absent makes the
                    // call throw; the catch below turns this into the returned message.
                    string resp_code = root.SelectSingleNode("resp_code").InnerText;//预下单响应验证码: 0 正常返回,其他代表返回出现异常
                    // Two levels of status: a non-"0" resp_code is reported through resp_msg, and
                    // a non-"0" result_code through error_msg.
                    if (resp_code.Equals("0"))
                    {
                        string result_code = root.SelectSingleNode("result_code").InnerText;//调用返回验证码: 0 正常返回,其他代表返回出现异常
                        if (result_code.Equals("0"))
                        {
                            result.Success = true;
                            result.OrderNo = root.SelectSingleNode("leshua_order_id").InnerText;   //乐刷订单号
                            result.QrCode = root.SelectSingleNode("td_code").InnerText;            //二维码内容
                            result.PaymentNo = root.SelectSingleNode("third_order_id").InnerText;   //自定义订单号
                            // Maps the requested code (for example the local code for code "1") to
                            // the gateway code for the result.
                            result.PayWay = GetPayWay(payway);
                        }
                        else
                        {
                            result.Message = root.SelectSingleNode("error_msg").InnerText;
                        }
                    }
                    else
                    {
                        result.Message = root.SelectSingleNode("resp_msg").InnerText;
                    }
                }
            }
            catch (Exception ex)
            {
                // Parse errors, missing nodes and transport failures all end here with the
                // exception text as the message; no exception leaves this method.
                result.Message = ex.Message;
                SeviceLayer.Log4NetService.NotesToFile("LeshuaBusiness.PayQrcode " + ex.ToString());
            }
            // Runs on every path, so any non-blank message carries the terminal serial.
            result.Message = ErrorMsgWithTerminalSN(result.Message);
            return result;
        }

        /// <summary>
        /// 刷卡支付
        /// </summary>
        /// <param name="billno">自定义订单号</param>
        /// <param name="payway">支付方式</param>
        /// <param name="auth_code">授权码</param>
        /// <param name="amount">支付金额</param>
        /// <returns></returns>
        public static PaymentResult PayBarcode(string billno, string amount, string auth_code, string payway)
        {
            // Same request and reply pattern as PayQrcode, plus the customer's auth_code. It also
            // separates transport failures from other exceptions and returns the id it actually
            // sent.
            PaymentResult result = new PaymentResult();
            result.Success = false;
            result.Message = "";
            try
            {
                string merchant_id = GetMerchantID();
                string nonce_str = CommBusiness.GetRandomString(32);
                //t_leshua_payment.third_order_id不能使用'-'，这里用'Z'代替【20150630】
                //添加时间，防止支付订单号重复【20150113】
                billno = billno.Replace('-', 'Z');
                // Same id rewrite as PayQrcode: '-' becomes 'Z' and 'A' plus the hhmmss time is
                // appended.
                billno = billno + 'A'+System.DateTime.Now.TimeOfDay.ToString("hhmmss");
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("service", "upload_authcode");//接口名称
                dic.Add("pay_way", payway); //3:支付宝支付，1：微信支付
                dic.Add("merchant_id", merchant_id); //商户编号
                dic.Add("user_name", "");//用户名称
                dic.Add("third_order_id", billno); //自定义订单
                dic.Add("amount", amount); //消费金额
                dic.Add("jspay_flag", "0"); //jspay_flag传1时，返回td_code将不进行base64位编码，默认是base64位编码
                dic.Add("notify_url", notify_url);//回调地址
                dic.Add("client_ip", CommBusiness.GetIPAddress());//终端IP
                dic.Add("body", "授权码销售");//商品名称
                dic.Add("auth_code", auth_code); //authcode授权码
                dic.Add("nonce_str", nonce_str);//随机字符串
                dic.Add("t0", GetT0Mode());//0:为T+1，2：为T+0，5：T+0/T+1自动选择 1与5的区别是 T+1失败后继续尝试T+0
                string sign = GetSign(dic);
                dic.Add("sign", sign);
                Dictionary<string, string> dicSort = SortDic(dic);
                SeviceLayer.Log4NetService.NotesToFile("调用LeshuaBusiness.PayBarcode【LeshaURI=" + LeshaURI + GetSourceParm(dic) + "】");
                string payResult = HttpUtils.httpPost(LeshaURI, dicSort);
                SeviceLayer.Log4NetService.NotesToFile("LeshuaBusiness.PayBarcode返回【" + payResult + "】");
                if (!string.IsNullOrWhiteSpace(payResult))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(payResult);
                    XmlNode root = doc.FirstChild;
                    //预下单响应验证码: 0 正常返回,其他代表返回出现异常
                    string resp_code = root.SelectSingleNode("resp_code").InnerText;
                    if (resp_code.Equals("0"))
                    {
                        //调用返回验证码: 0 正常返回,其他代表返回出现异常
                        string result_code = root.SelectSingleNode("result_code").InnerText;
                        if (result_code.Equals("0"))
                        {
                            result.Success = true;
                            result.OrderNo = root.SelectSingleNode("leshua_order_id").InnerText;   //乐刷订单号
                            result.PaymentNo = root.SelectSingleNode("third_order_id").InnerText;   //自定义订单号
                            result.PayWay = GetPayWay(payway);
                            // status is optional in this reply: LeShuaOrderStatus is set only when
                            // the node exists and is non-blank, and a non-numeric value makes
                            // Convert.ToInt32 throw.
                            if (root.SelectSingleNode("status") != null
                                && !string.IsNullOrWhiteSpace(root.SelectSingleNode("status").InnerText))
                            {
                                result.LeShuaOrderStatus = Convert.ToInt32(root.SelectSingleNode("status").InnerText);
                            }
                        }
                        else
                        {
                            result.Message = root.SelectSingleNode("error_msg").InnerText;
                            // On a result_code failure the reply's third_order_id is still copied,
                            // so the caller keeps an id to query later.
                            result.PaymentNo = root.SelectSingleNode("third_order_id").InnerText;   //自定义订单号
                        }
                    }
                    else
                    {
                        result.Message = root.SelectSingleNode("resp_msg").InnerText;
                    }
                }
                else
                {
                    // An empty reply gets a fixed message here, unlike PayQrcode, which leaves it
                    // blank.
                    result.Message = "接口PayQrcode返回为空！";
                }
            }
            catch (System.Net.WebException ex)
            {
                // Caught before the general handler so IsWebException marks a transport failure
                // separately from IsException for all other errors.
                result.IsWebException = true;
                result.Message = ex.Message;
                SeviceLayer.Log4NetService.NotesToFile("LeshuaBusiness.PayBarcode WebException " + ex.ToString());
            }
            catch (Exception ex)
            {
                result.IsException = true;
                result.Message = ex.Message;
                SeviceLayer.Log4NetService.NotesToFile("LeshuaBusiness.PayBarcode " + ex.ToString());
            }

            // Set after the try, so the returned result carries the rewritten id on success and
            // failure alike, provided the rewrite ran. The query, close and refund methods take
            // this form of id as third_order_id.
            result.ClientSNCheck = billno;
            result.Message = ErrorMsgWithTerminalSN(result.Message);
            return result;
        }

        /// <summary>
        /// 支付查询
        /// </summary>
        /// <param name="third_order_id"></param>
        /// <returns></returns>
        public static PaymentResult PayQuery(string third_order_id)
        {
            // Queries one payment by the third_order_id that was sent when paying, using the same
            // sign, post and parse sequence.
            PaymentResult result = new PaymentResult();
            result.Success = false;
            result.Message = "";
            try
            {
                string merchant_id = GetMerchantID();
                string nonce_str = CommBusiness.GetRandomString(32);
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("service", "query_status");//接口名称
                dic.Add("merchant_id", merchant_id);//支付平台分配的商户ID
                dic.Add("third_order_id", third_order_id); //自定义订单号
                dic.Add("nonce_str", nonce_str);//随机字符串
                string sign = GetSign(dic);
                dic.Add("sign", sign);
                Dictionary<string, string> dicSort = SortDic(dic);
                SeviceLayer.Log4NetService.NotesToFile("调用LeshuaBusiness.PayQuery【LeshaURI=" + LeshaURI + GetSourceParm(dic) + "】");
                string payResult = HttpUtils.httpPost(LeshaURI, dicSort);
                SeviceLayer.Log4NetService.NotesToFile("LeshuaBusiness.PayQuery返回【" + payResult + "】");
                if (!string.IsNullOrWhiteSpace(payResult))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(payResult);
                    XmlNode root = doc.FirstChild;
                    string resp_code = root.SelectSingleNode("resp_code").InnerText; //预下单响应验证码: 0 正常返回,其他代表返回出现异常
                    if (resp_code.Equals("0"))
                    {
                        //调用返回验证码: 0 正常返回,其他代表返回出现异常
                        string result_code = root.SelectSingleNode("result_code").InnerText;
                        if (result_code.Equals("0"))
                        {
                            result.Success = true;
                            // Here status is required: a missing node or a non-numeric value
                            // throws, and the outer catch reports it.
                            result.LeShuaOrderStatus = Convert.ToInt32(root.SelectSingleNode("status").InnerText);
                            result.OrderNo = root.SelectSingleNode("leshua_order_id").InnerText;
                            result.PaymentNo = root.SelectSingleNode("third_order_id").InnerText;
                            result.Amount = root.SelectSingleNode("amount").InnerText;
                            // The gateway's own pay_way value is normally numeric, so GetPayWay
                            // returns it unchanged.
                            result.PayWay = GetPayWay(root.SelectSingleNode("pay_way").InnerText);

                            // error_msg is optional on success; if present it fills Message, so a
                            // result can be successful and still carry text with the merchant
                            // suffix.
                            if (root.SelectSingleNode("error_msg") != null)
                            {
                                result.Message = root.SelectSingleNode("error_msg").InnerText;
                            }
                        }
                        else
                        {
                            result.Message = root.SelectSingleNode("error_msg").InnerText;
                        }
                    }
                    else
                    {
                        result.Message = root.SelectSingleNode("resp_msg").InnerText;
                    }
                }
                else
                {
                    // A blank reply is reported with a fixed message and Success stays false.
                    result.Message = "接口PayQuery返回为空！";
                }
            }
            catch (Exception ex)
            {
                result.Message = ex.Message;
                SeviceLayer.Log4NetService.NotesToFile("LeshuaBusiness.PayQuery " + ex.ToString());
            }
            result.Message = ErrorMsgWithTerminalSN(result.Message);
            return result;
        }

        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="third_order_id"></param>
        /// <param name="leshua_order_id"></param>
        /// <returns></returns>
        public static PaymentResult Refund(string third_order_id, string leshua_order_id)
        {
            // Requests a refund; third_order_id is the refund's own order id and leshua_order_id
            // the gateway id of the payment being refunded.
            PaymentResult result = new PaymentResult();
            result.Success = false;
            result.Message = "";
            try
            {
                string merchant_id = GetMerchantID();
                string nonce_str = CommBusiness.GetRandomString(32);
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("service", "refund");//接口名称
                dic.Add("merchant_id", merchant_id);//支付平台分配的商户ID
                dic.Add("third_order_id", third_order_id);//退款自定义订单号
                dic.Add("leshua_order_id", leshua_order_id);//乐刷自定义订单号
                dic.Add("nonce_str", nonce_str);//随机字符串
                string sign = GetSign(dic);
                dic.Add("sign", sign);
                Dictionary<string, string> dicSort = SortDic(dic);
                SeviceLayer.Log4NetService.NotesToFile("调用LeshuaService.Refund【LeshaURI=" + LeshaURI + GetSourceParm(dic) + "】");
                string payResult = HttpUtils.httpPost(LeshaURI, dicSort);
                SeviceLayer.Log4NetService.NotesToFile("LeshuaService.Refund返回【" + payResult + "】");
                if (!string.IsNullOrWhiteSpace(payResult))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(payResult);
                    XmlNode root = doc.FirstChild;
                    string resp_code = root.SelectSingleNode("resp_code").InnerText; //预下单响应验证码: 0 正常返回,其他代表返回出现异常

                    if (resp_code.Equals("0"))
                    {
                        //调用返回验证码: 0 正常返回,其他代表返回出现异常
                        string result_code = root.SelectSingleNode("result_code").InnerText;
                        if (result_code.Equals("0"))
                        {
                            result.Success = true;
                            // Only RefundOrderNo comes from the reply; OrderNo and PaymentNo echo
                            // the arguments.
                            result.RefundOrderNo = root.SelectSingleNode("third_order_id").InnerText;//退款的订单号
                            result.OrderNo = leshua_order_id;
                            result.PaymentNo = third_order_id;
                        }
                        else
                        {
                            result.Message = root.SelectSingleNode("error_msg").InnerText;
                        }
                    }
                    else
                    {
                        result.Message = root.SelectSingleNode("resp_msg").InnerText;
                    }
                }
                else
                {
                    result.Message = "接口Refund返回为空！";
                }
            }
            catch (Exception ex)
            {
                result.Message = ex.Message;
                SeviceLayer.Log4NetService.NotesToFile("LeshuaService.Refund返回 " + ex.ToString());
            }
            result.Message = ErrorMsgWithTerminalSN(result.Message);
            return result;
        }

        /// <summary>
        /// 退款查询
        /// </summary>
        /// <param name="third_order_id"></param>
        /// <returns></returns>
        public static PaymentResult RefundQuery(string third_order_id, string leshua_order_id)
        {
            // Queries a refund by the same two ids that Refund took, and reads status and order
            // fields from the reply.
            PaymentResult result = new PaymentResult();
            result.Success = false;
            result.Message = "";
            try
            {
                string merchant_id = GetMerchantID();
                string nonce_str = CommBusiness.GetRandomString(32);
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("service", "query_refund");//接口名称
                dic.Add("merchant_id", merchant_id);//支付平台分配的商户ID
                dic.Add("third_order_id", third_order_id);//退款自定义订单号
                dic.Add("leshua_order_id", leshua_order_id);//乐刷自定义订单号
                dic.Add("nonce_str", nonce_str);//随机字符串
                string sign = GetSign(dic);
                dic.Add("sign", sign);
                Dictionary<string, string> dicSort = SortDic(dic);
                SeviceLayer.Log4NetService.NotesToFile("调用LeshuaService.RefundQuery【LeshaURI=" + LeshaURI + GetSourceParm(dic) + "】");
                string payResult = HttpUtils.httpPost(LeshaURI, dicSort);
                SeviceLayer.Log4NetService.NotesToFile("LeshuaService.RefundQuery返回【" + payResult + "】");
                if (!string.IsNullOrWhiteSpace(payResult))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(payResult);
                    XmlNode root = doc.FirstChild;
                    string resp_code = root.SelectSingleNode("resp_code").InnerText; //预下单响应验证码: 0 正常返回,其他代表返回出现异常
                    if (resp_code.Equals("0"))
                    {
                        //调用返回验证码: 0 正常返回,其他代表返回出现异常
                        string result_code = root.SelectSingleNode("result_code").InnerText;
                        if (result_code.Equals("0"))
                        {
                            result.Success = true;
                            // status is read outside the inner try, so a missing or non-numeric
                            // value fails the whole query through the outer catch.
                            result.LeShuaOrderStatus = Convert.ToInt32(root.SelectSingleNode("status").InnerText);
                            // The remaining fields are read one by one; the first missing node
                            // stops the rest and is only logged. Fields read before it stay set
                            // and Success stays true.
                            try
                            {
                                result.RefundOrderNo = root.SelectSingleNode("refund_id").InnerText;
                                result.OrderNo = root.SelectSingleNode("leshua_order_id").InnerText;
                                result.PaymentNo = root.SelectSingleNode("third_order_id").InnerText;
                                result.Amount = root.SelectSingleNode("amount").InnerText;
                            }
                            catch (Exception ex)
                            {
                                SeviceLayer.Log4NetService.NotesToFile("退款查询成功后获取数据失败" + ex.ToString());
                            }
                        }
                        else
                        {
                            result.Message = root.SelectSingleNode("error_msg").InnerText;
                        }
                    }
                    else
                    {
                        result.Message = root.SelectSingleNode("resp_msg").InnerText;
                    }
                }
                else
                {
                    result.Message = "接口RefundQuery返回为空！";
                }
            }
            catch (Exception ex)
            {
                result.Message = ex.Message;
                SeviceLayer.Log4NetService.NotesToFile("LeshuaService.RefundQuery返回" + ex.ToString());
            }
            result.Message = ErrorMsgWithTerminalSN(result.Message);
            return result;
        }

        /// <summary>
        /// 关闭订单
        /// </summary>
        /// <param name="third_order_id"></param>
        /// <returns></returns>
        public static PaymentResult CloseOrder(string third_order_id)
        {
            // Asks the gateway to close an unpaid order by third_order_id and returns its status,
            // ids, amount and pay way.
            PaymentResult result = new PaymentResult();
            result.Success = false;
            result.Message = "";
            try
            {
                string merchant_id = GetMerchantID();
                string nonce_str = CommBusiness.GetRandomString(32);
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("service", "close_order");//接口名称
                dic.Add("merchant_id", merchant_id);//支付平台分配的商户ID
                dic.Add("third_order_id", third_order_id); //第三方订单号
                dic.Add("nonce_str", nonce_str);//随机字符串
                string sign = GetSign(dic);
                dic.Add("sign", sign);
                Dictionary<string, string> dicSort = SortDic(dic);
                SeviceLayer.Log4NetService.NotesToFile("调用LeshuaService.CloseOrder【LeshaURI=" + LeshaURI + GetSourceParm(dic) + "】");
                string payResult = HttpUtils.httpPost(LeshaURI, dicSort);
                SeviceLayer.Log4NetService.NotesToFile("LeshuaService.CloseOrder返回【" + payResult + "】");
                if (!string.IsNullOrWhiteSpace(payResult))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(payResult);
                    XmlNode root = doc.FirstChild;
                    string resp_code = root.SelectSingleNode("resp_code").InnerText; //预下单响应验证码: 0 正常返回,其他代表返回出现异常
                    if (resp_code.Equals("0"))
                    {
                        //调用返回验证码: 0 正常返回,其他代表返回出现异常
                        string result_code = root.SelectSingleNode("result_code").InnerText;
                        if (result_code.Equals("0"))
                        {
                            result.Success = true;
                            // On success the reply must include status, leshua_order_id,
                            // third_order_id, amount and pay_way, or the outer catch reports a
                            // missing node.
                            result.LeShuaOrderStatus = Convert.ToInt32(root.SelectSingleNode("status").InnerText);
                            result.OrderNo = root.SelectSingleNode("leshua_order_id").InnerText;
                            result.PaymentNo = root.SelectSingleNode("third_order_id").InnerText;
                            result.Amount = root.SelectSingleNode("amount").InnerText;
                            result.PayWay = GetPayWay(root.SelectSingleNode("pay_way").InnerText);
                        }
                        else
                        {
                            // This is the only method that copies error_code. It is read before
                            // error_msg, so if error_code is missing the message becomes the
                            // exception text.
                            result.ErrorCode = root.SelectSingleNode("error_code").InnerText;
                            result.Message = root.SelectSingleNode("error_msg").InnerText;
                        }
                    }
                    else
                    {
                        result.Message = root.SelectSingleNode("resp_msg").InnerText;
                    }
                }
                else
                {
                    result.Message = "接口CloseOrder返回为空！";
                }
            }
            catch (Exception ex)
            {
                result.Message = ex.Message;
                SeviceLayer.Log4NetService.NotesToFile("LeshuaService.CloseOrder返回" + ex.ToString());
            }
            result.Message = ErrorMsgWithTerminalSN(result.Message);
            return result;
        }

        /// <summary>
        /// Appends "(商户号:&lt;terminalsn&gt;)" to a non-blank message, e.g. "失败" becomes
        /// "失败(商户号:T01)". Null or blank is returned unchanged, so success results usually keep an
        /// empty message.
        /// </summary>
        private static string ErrorMsgWithTerminalSN(string msg)
        {
            if (!string.IsNullOrWhiteSpace(msg))
            {
                // Reads terminalsn from StoreInfo directly, not from the TerminalSN cache used for
                // merchant_id.
                return msg + "(商户号:" + CommBusiness.systemParam.StoreInfo.terminalsn + ")";
            }
            return msg;
        }
    }
}
