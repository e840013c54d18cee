/*
 * Sends pay, query and reverse requests for scan-code payments to a remote HTTPS payment API and
 * turns each reply into a PaymentResult. Each public method builds an inner JSON request,
 * AES-encrypts it, signs the ciphertext with RSA over SHA-256, and posts an envelope holding a
 * device id plus the Base64 ciphertext and signature. Replies are handled in a fixed order: a null
 * body means a network error, a nonzero "code" returns the server's "msg", otherwise the signature
 * is verified before the content is decrypted and its "status" is read. Key material comes from
 * CloudPayConfig. The pay call records its generated trade id in a static field that it later
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Models;
using Newtonsoft.Json.Linq;
using SeviceLayer;
using SeviceLayer.InterfaceService;
using ComBusinessLayer.IBaseBusiness;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// All working members are static, so results depend only on arguments, CloudPayConfig and the
    /// static trade-id field.
    /// </summary>
    public class CloudQuickPayBusiness : ICloudQuickPayBusiness
    {
        /// <summary>
        /// Base address; each call appends its own path: /open/v2/pay, /open/v2/query or
        /// /open/v2/reverse.
        /// </summary>
        public static string CloudQuickPayURI = "https://api.plutuspay.com";

        public static string WeiChat = "WXZF";

        public static string Alipay = "ZFBZF";

        private static string TerminalSN = null;

        private static string TerminalKey = null;

        /// <summary>
        /// Static, so one value is shared by every caller; each SYLARIOCloudPay call overwrites it
        /// and reads it back at its end.
        /// </summary>
        private static string sCloudPayBillNo = "";

        #region Function
        /// <summary>
        /// On an exception the result keeps Success false and an empty Message, and only the trade
        /// id is filled in. Status 0 also yields Success true, so Success alone does not mean the
        /// money was taken.
        /// </summary>
        public static PaymentResult SYLARIOCloudPay(string sTeminalNo, string sbillno, string mtotal, string sScanPayCode, string sPayMemo, int payTypeID)
        {
            PaymentResult PaymentResult = new PaymentResult();
            PaymentResult.Success = false;
            PaymentResult.Message = "";
            byte[] encryptData;
            byte[] signData;
            
            try
            {
                payTypeID = 1026;//暂时固定为扫码支付
                // The bill number gets "A" plus the time of day, so bill "B100" at 14:05:09
                // becomes "B100A140509". Later query or reverse calls must use this value, not the
                // bare bill number.
                sCloudPayBillNo = sbillno + 'A' + DateTime.Now.TimeOfDay.ToString("hhmmss"); //解决下单重复号问题
                                
                JObject requestJson = new JObject();
                requestJson.Add("sn", sTeminalNo);
                requestJson.Add("outTradeId", sCloudPayBillNo);
                requestJson.Add("tradeAmount", mtotal);
                requestJson.Add("authCode", sScanPayCode);
                requestJson.Add("payTypeId", payTypeID);
                requestJson.Add("remark", sPayMemo);
                
                // The signature is computed over the encrypted bytes, not the plain JSON, and the
                // server's reply is checked the same way.
                encryptData = Encrypt(requestJson);//AES加密

                signData = Sign(encryptData);
                

                //在Newtonsoft.Json下清空所有对象
                requestJson.RemoveAll();

                // The same JObject is reused as the outer envelope once it has been cleared. Only
                // this envelope travels as plain JSON.
                requestJson.Add("devId", "YOUR_DEV_ID");
                requestJson.Add("content", Convert.ToBase64String(encryptData));
                requestJson.Add("signature", Convert.ToBase64String(signData));

                // HttpPostRaw's result is only tested for null. Any non-null text goes on to
                // JObject.Parse, which throws on non-JSON.
                string sResult = HttpUtils.HttpPostRaw(CloudQuickPayURI + "/open/v2/pay", requestJson.ToString());

                if (sResult == null)
                {
                    PaymentResult.Success = false;
                    PaymentResult.Message = "网络错误!";
                    return PaymentResult;
                }

                requestJson = JObject.Parse(sResult);

                // A nonzero code is a gateway-level rejection. Its reply is neither verified nor
                // decrypted, and "msg" is passed through as the message.
                if (requestJson.Value<int>("code") != 0)
                {
                    PaymentResult.Success = false;
                    PaymentResult.Message = requestJson.Value<string>("msg");
                    return PaymentResult;
                }
                // The content field is the Base64 form of the server's AES ciphertext.
                encryptData = Convert.FromBase64String(requestJson.Value<string>("content"));
                signData = Convert.FromBase64String(requestJson.Value<string>("signature")); //签名先是Base64格式在传输，这边需要在解码一下
                
                //验签
                bool isSignVerify = VerifySign(encryptData, signData);

                // Verification happens before decryption, so content whose signature fails is
                // never decrypted or parsed.
                if (isSignVerify == false)
                {
                    PaymentResult.Success = false;
                    PaymentResult.Message = "验签失败";
                    return PaymentResult;
                }

                encryptData = Decrypt(encryptData);
                // The decrypted bytes are UTF-8 JSON that carries the trade status.
                sResult = Encoding.UTF8.GetString(encryptData);

                int ntnStatus = 0;

                requestJson = JObject.Parse(sResult);
                ntnStatus = requestJson.Value<int>("status"); //1支付成功 2支付失败 0交易未知


                // Any status other than 0, 1 or 2 matches no case and leaves Success false with an
                // empty Message.
                switch (ntnStatus)
                {
                    case 0:
                        PaymentResult.Success = true;
                        PaymentResult.Message = "交易状态未知";
                        break;
                    case 1:
                        PaymentResult.Success = true;
                        PaymentResult.Message = "支付成功";
                        // These PaymentNo values are replaced by the generated trade id at the end
                        // of the method, so only OrderNo keeps the bare bill number.
                        PaymentResult.OrderNo = sbillno;
                        PaymentResult.PaymentNo = sbillno;
                        break;
                    case 2:
                        PaymentResult.Success = false;
                        PaymentResult.Message = "支付失败";
                        break;
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged; the method still goes on to return the partly
                // filled result.
                Log4NetService.NotesToFile("云闪付出现异常：" + ex.Message);
            }

            // Runs on every path that reaches the end, including after an exception, so callers
            // always get the id used for outTradeId.
            PaymentResult.PaymentNo = sCloudPayBillNo;
            return PaymentResult;
        }

        /// <summary>
        /// This method has no try/catch, so parse, Base64 or decryption errors reach the caller. To
        /// find an order placed by SYLARIOCloudPay, sbillno must match the PaymentNo that call
        /// returned.
        /// </summary>
        public static PaymentResult SYLARIOCloudPayQuery(string sTeminalNo, string sbillno)
        {
            PaymentResult PaymentResult = new PaymentResult();
            PaymentResult.Success = false;
            PaymentResult.Message = "";

            JObject requestJson = new JObject();
            //在Newtonsoft.Json下清空所有对象
            requestJson.RemoveAll();
            requestJson.Add("sn", sTeminalNo);
            requestJson.Add("outTradeId", sbillno);

            byte[] encryptData = Encrypt(requestJson);//AES加密
            byte[] signData = Sign(encryptData);            //RSA+SHA256签名

            //在Newtonsoft.Json下清空所有对象
            requestJson.RemoveAll();

            requestJson.Add("devId", "YOUR_DEV_ID");
            requestJson.Add("content", Convert.ToBase64String(encryptData));
            requestJson.Add("signature", Convert.ToBase64String(signData));

            string sResult = HttpUtils.HttpPostRaw(CloudQuickPayURI + "/open/v2/query",
                requestJson.ToString());

            if (sResult == null)
            {
                PaymentResult.Success = false;
                PaymentResult.Message = "网络错误!";
                return PaymentResult;
            }

            requestJson = JObject.Parse(sResult);


            if (requestJson.Value<int>("code") != 0)
            {
                PaymentResult.Success = false;
                PaymentResult.Message = requestJson.Value<string>("msg");
                return PaymentResult;
            }


            encryptData = Convert.FromBase64String(requestJson.Value<string>("content"));
            signData = Convert.FromBase64String(requestJson.Value<string>("signature")); //签名先是Base64格式在传输，这边需要在解码一下

            //验签
            bool isSignVerify = VerifySign(encryptData, signData);

            if (isSignVerify == false)
            {
                PaymentResult.Success = false;
                PaymentResult.Message = "验签失败";
                return PaymentResult;
            }

            encryptData = Decrypt(encryptData);
            sResult = Encoding.UTF8.GetString(encryptData);

            int ntnStatus = 0;

            requestJson = JObject.Parse(sResult);
            ntnStatus = requestJson.Value<int>("status"); //1支付成功 2支付失败 0交易未知

            // Only status 1 counts as paid. Unknown (0) and failed (2) both map to Success false
            // with LeShuaOrderStatus 0.
            if (ntnStatus == 1)
            {
                PaymentResult.Success = true;
                PaymentResult.LeShuaOrderStatus = 1;
                PaymentResult.Message = "支付成功";
            }
            else
            {
                PaymentResult.Success = false;
                PaymentResult.LeShuaOrderStatus = 0;
                PaymentResult.Message = "支付失败";
            }
            return PaymentResult;
        }

        /// <summary>
        /// Posts to the reverse endpoint with the same envelope and reply checks as the query.
        /// Exceptions are not caught here either.
        /// </summary>
        public static PaymentResult SYLARIOCloudPayCancel(string sTeminalNo, string sbillno)
        {
            PaymentResult PaymentResult = new PaymentResult();
            PaymentResult.Success = false;
            PaymentResult.Message = "";

            sTeminalNo = "YOUR_TERMINAL_SN";

            JObject requestJson = new JObject();
            //在Newtonsoft.Json下清空所有对象
            requestJson.RemoveAll();
            requestJson.Add("sn", sTeminalNo);
            requestJson.Add("outTradeId", sbillno);


            byte[] encryptData = Encrypt(requestJson);//AES加密
            byte[] signData = Sign(encryptData);            //RSA+SHA256签名

            //在Newtonsoft.Json下清空所有对象
            requestJson.RemoveAll();

            requestJson.Add("devId", "YOUR_DEV_ID");
            requestJson.Add("content", Convert.ToBase64String(encryptData));
            requestJson.Add("signature", Convert.ToBase64String(signData));


            string sResult = HttpUtils.HttpPostRaw(CloudQuickPayURI + "/open/v2/reverse",
                requestJson.ToString());

            if (sResult == null)
            {
                PaymentResult.Success = false;
                PaymentResult.Message = "网络错误!";
                return PaymentResult;
            }

            requestJson = JObject.Parse(sResult);


            if (requestJson.Value<int>("code") != 0)
            {
                PaymentResult.Success = false;
                PaymentResult.Message = requestJson.Value<string>("msg");
                return PaymentResult;
            }


            encryptData = Convert.FromBase64String(requestJson.Value<string>("content"));
            signData = Convert.FromBase64String(requestJson.Value<string>("signature")); //签名先是Base64格式在传输，这边需要在解码一下

            //验签
            bool isSignVerify = VerifySign(encryptData, signData);

            if (isSignVerify == false)
            {
                PaymentResult.Success = false;
                PaymentResult.Message = "验签失败";
                return PaymentResult;
            }

            encryptData = Decrypt(encryptData);
            sResult = Encoding.UTF8.GetString(encryptData);

            int ntnStatus = 0;

            requestJson = JObject.Parse(sResult);
            ntnStatus = requestJson.Value<int>("status"); //1支付成功 2支付失败 0交易未知

            // Status 1 means the reverse succeeded. Every other status, including unknown, gives
            // Success false.
            if (ntnStatus == 1)
            {
                PaymentResult.Success = true;
                PaymentResult.Message = "支付成功";
            }
            else
            {
                PaymentResult.Success = false;
                PaymentResult.Message = "支付失败";
            }
            return PaymentResult;
        }
        #endregion

        #region 点定义函数
        /// <summary>
        /// Builds a new dictionary by inserting the pairs in ascending key order under the default
        /// string comparer. The input dictionary is left unchanged.
        /// </summary>
        private static Dictionary<string, string> SortDic(Dictionary<string, string> dic)
        {
            Dictionary<string, string> result = dic.OrderBy(p => p.Key).ToDictionary(p => p.Key, o => o.Value);
            return result;
        }

        /// <summary>
        /// The JSON text from ToString is encoded as UTF-8 bytes and encrypted with the configured
        /// key, IV, cipher mode and padding. Any exception is logged and null is returned instead
        /// of being thrown.
        /// </summary>
        private static byte[] Encrypt(JObject obj)
        {
            try
            {
                string jsonString = obj.ToString();
                byte[] data = Encoding.UTF8.GetBytes(jsonString);
                return CloudSecurity.AesEncrypt(data, CloudPayConfig.SecretKey, CloudPayConfig.IV, CloudPayConfig.Cipher, CloudPayConfig.Padding);
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("加密异常：" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Uses the same AES settings as Encrypt, so both sides must share them. Unlike Encrypt it
        /// has no catch, so a failure propagates to the caller.
        /// </summary>
        private static byte[] Decrypt(byte[] data)
        {
            return CloudSecurity.AesDecrypt(data, CloudPayConfig.SecretKey, CloudPayConfig.IV, CloudPayConfig.Cipher, CloudPayConfig.Padding);
        }

        /// <summary>
        /// Signs with this side's private key; the server checks the signature with the matching
        /// public key.
        /// </summary>
        private static byte[] Sign(byte[] data)
        {
            return CloudSecurity.RSA.SignData(data, CloudPayConfig.PrivateKey, "SHA256");
        }

        /// <summary>
        /// Checks the signature against the server's public key, not against this side's own key.
        /// </summary>
        private static bool VerifySign(byte[] data, byte[] signature)
        {
            return CloudSecurity.RSA.VerifySign(data, signature, CloudPayConfig.PlutuspayPublicKey, "SHA256");
        }
        #endregion

    }
}
