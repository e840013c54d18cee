/*
 * Charges a scanned WeChat pay code in one synchronous request. CodePay fills a sorted parameter
 * map, MakeSign signs it, the map is sent as an XML body, and the XML reply is read into a
 * PaymentResult. WXPayURI and WXPayKey are public static fields read from settings when the class
 * initialises. MakeSign reads WXPayKey on every call, so a caller that changes it affects all
 * later payments. Network and other failures come back as flags on the result rather than as
 * exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using ComBusinessLayer.BaseBusiness;
using SeviceLayer;

namespace ComBusinessLayer.CloudPayHu
{
    /// <summary>
    /// WeChat face-pay client: charges a face-pay / pay code through the WeChat Pay "micropay"
    /// call (XML, MD5-signed with the merchant key). Merchant and app id come from the system
    /// parameters WXFaceMchid / WXFaceAppid; the gateway address and key come from the appSettings
    /// WXPayURI / WXPayKey (or are set by the caller).
    /// </summary>
    public static class WXPayBusiness
    {
        /// <summary>
        /// When the setting is absent, the public micropay gateway address is used.
        /// </summary>
        public static string WXPayURI = SettingsHelper.ReadSetting("WXPayURI") ?? "https://api.mch.weixin.qq.com/pay/micropay";

        public static string WXPayKey = SettingsHelper.ReadSetting("WXPayKey") ?? "";

        /// <summary>
        /// Pays total_amount (in fen) with the code dynamic_id under the bill number client_sn.
        /// Success only when the gateway says the charge went through.
        /// </summary>
        public static PaymentResult CodePay(string client_sn, string subject, string total_amount, string dynamic_id)
        {
            // Success starts false, so every path except the SUCCESS branch reports a failure. The
            // bill number and amount are set before the request, so they appear on the result even
            // when the request throws.
            PaymentResult result = new PaymentResult();
            result.Success = false;
            result.ClientSN = client_sn;
            result.Amount = total_amount;
            try
            {
                // Ordinal ordering puts keys in byte order, and both the signed text and the XML
                // body follow it. "sign" is added after MakeSign runs, so it is not part of the
                // text being signed.
                SortedDictionary<string, string> req = new SortedDictionary<string, string>(StringComparer.Ordinal);
                req["appid"] = CommBusiness.systemParam.WXFaceAppid;
                req["mch_id"] = CommBusiness.systemParam.WXFaceMchid;
                // A fresh 32-hex-digit nonce is generated for every request.
                req["nonce_str"] = Guid.NewGuid().ToString("N");
                req["body"] = string.IsNullOrEmpty(subject) ? "POS" : subject;
                req["out_trade_no"] = client_sn;
                req["total_fee"] = total_amount;
                req["spbill_create_ip"] = "127.0.0.1";
                req["auth_code"] = dynamic_id;
                req["sign"] = MakeSign(req);

                StringBuilder xml = new StringBuilder("<xml>");
                foreach (var kv in req)
                {
                    // Each value is wrapped in CDATA, so characters such as & or < in the subject
                    // do not break the XML.
                    xml.Append("<").Append(kv.Key).Append("><![CDATA[").Append(kv.Value).Append("]]></").Append(kv.Key).Append(">");
                }
                xml.Append("</xml>");

                string reply;
                using (WebClient client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    client.Headers[HttpRequestHeader.ContentType] = "text/xml";
                    reply = client.UploadString(WXPayURI, xml.ToString());
                }

                XmlDocument doc = new XmlDocument();
                doc.LoadXml(reply);
                // A missing element reads as "". A reply without result_code therefore fails the
                // SUCCESS test instead of throwing.
                Func<string, string> get = name =>
                {
                    XmlNode node = doc.DocumentElement.SelectSingleNode(name);
                    return node == null ? "" : node.InnerText;
                };
                result.ResultCode = get("result_code");
                result.ErrorCode = get("err_code");
                if (get("return_code") == "SUCCESS" && get("result_code") == "SUCCESS")
                {
                    result.Success = true;
                    // The gateway's transaction_id fills both OrderNo and PaymentNo.
                    result.OrderNo = get("transaction_id");
                    result.PaymentNo = get("transaction_id");
                    result.Message = "支付成功";
                }
                else
                {
                    string msg = get("err_code_des");
                    // The detailed err_code_des is preferred, and return_msg is used when it is
                    // empty.
                    result.Message = string.IsNullOrEmpty(msg) ? get("return_msg") : msg;
                }
            }
            catch (WebException ex)
            {
                // WebException covers failures of the HTTP exchange itself. Other exceptions, such
                // as a reply that LoadXml cannot parse, go to the second handler and set
                // IsException instead.
                result.IsWebException = true;
                result.Message = ex.Message;
                Log4NetService.NotesToFile("微信刷脸支付网络异常：" + ex.Message);
            }
            catch (Exception ex)
            {
                result.IsException = true;
                result.Message = ex.Message;
                Log4NetService.NotesToFile("微信刷脸支付异常：" + ex.Message);
            }
            return result;
        }

        private static string MakeSign(SortedDictionary<string, string> req)
        {
            // Example: pairs a=1, b="" and c=3 give "a=1&c=3&key=" followed by WXPayKey. Empty
            // values are skipped, and the MD5 of the UTF-8 bytes is returned as 32 uppercase hex
            // digits.
            string text = string.Join("&", req.Where(kv => !string.IsNullOrEmpty(kv.Value)).Select(kv => kv.Key + "=" + kv.Value)) + "&key=" + WXPayKey;
            using (MD5 md5 = MD5.Create())
            {
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("X2")));
            }
        }
    }
}
