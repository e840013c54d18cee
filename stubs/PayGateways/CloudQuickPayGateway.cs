// Stand-in for the CloudQuickPay / plutuspay gateway (/open/v2/pay|query|reverse) as CloudQuickPayBusiness
// calls it: a JSON envelope {devId, content: base64(AES(json)), signature: base64(RSA-SHA256(encrypted bytes))},
// answered with {code, msg, content, signature} built the same way with the gateway's own key. The decrypted
// reply carries "status": 1 paid, 2 failed/closed, 0 unknown (still waiting, until a test calls SetPaid).
// The keys are settable fields; a test sets them to match the client's CloudPayConfig.
using System;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace PayGateways
{
    public static class CloudQuickPayGateway
    {
        // Same forms as the client's CloudPayConfig: AES key and IV as UTF-8 text, mode and padding by name,
        // RSA keys as .NET XML key strings.
        public static string SecretKey = "";
        public static string IV = "";
        public static string Cipher = "CBC";
        public static string Padding = "PKCS7";
        /// <summary>Checks the client's request signatures (the client's public key).</summary>
        public static string ClientPublicKeyXml = "";
        /// <summary>Signs the replies; the client checks them with its PlutuspayPublicKey.</summary>
        public static string GatewayPrivateKeyXml = "";

        const string Name = "CloudQuickPay";

        internal static string Handle(string action, string body)
        {
            JObject req;
            byte[] content;
            try
            {
                var env = JObject.Parse(body);
                content = Convert.FromBase64String((string)env["content"]);
                byte[] signature = Convert.FromBase64String((string)env["signature"]);
                bool signed;
                using (var rsa = RSA.Create())
                {
                    rsa.FromXmlString(ClientPublicKeyXml);
                    signed = rsa.VerifyData(content, signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                }
                if (!signed)
                    return Envelope(1, "验签失败", null);
                req = JObject.Parse(Encoding.UTF8.GetString(Aes(content, false)));
            }
            catch (Exception ex)
            {
                return Envelope(1, "请求无效:" + ex.Message, null);
            }

            return PayGatewayStandIn.Locked(() =>
            {
                string outTradeId = (string)req["outTradeId"];
                if (action == "pay")
                {
                    if (PayGatewayStandIn.Find(Name, outTradeId, null) != null)
                        return Envelope(0, "success", Result(null, outTradeId, 2, "订单号重复"));
                    var o = new GatewayOrder
                    {
                        Gateway = Name, ClientOrderNo = outTradeId, GatewayOrderNo = PayGatewayStandIn.NewNo("9"),
                        Amount = (string)req["tradeAmount"], PayWay = (string)req["payTypeId"], AuthCode = (string)req["authCode"], State = OrderState.Waiting
                    };
                    PayGatewayStandIn.Add(o);
                    return Envelope(0, "success", Result(o, outTradeId, 0, "等待用户付款"));
                }
                var found = PayGatewayStandIn.Find(Name, outTradeId, null);
                if (action == "query")
                {
                    if (found == null) return Envelope(0, "success", Result(null, outTradeId, 2, "订单不存在"));
                    int status = found.State == OrderState.Paid ? 1 : found.State == OrderState.Waiting ? 0 : 2;
                    return Envelope(0, "success", Result(found, outTradeId, status, found.State.ToString()));
                }
                if (action == "reverse")
                {
                    if (found == null || (found.State != OrderState.Waiting && found.State != OrderState.Paid))
                        return Envelope(0, "success", Result(found, outTradeId, 2, found == null ? "订单不存在" : "订单状态不能撤销"));
                    found.State = found.State == OrderState.Paid ? OrderState.Reversed : OrderState.Closed;
                    return Envelope(0, "success", Result(found, outTradeId, 1, "撤销成功"));
                }
                return Envelope(1, "未知接口:" + action, null);
            });
        }

        static JObject Result(GatewayOrder o, string outTradeId, int status, string message)
        {
            var r = new JObject { ["outTradeId"] = outTradeId, ["status"] = status, ["message"] = message };
            if (o != null) { r["tradeId"] = o.GatewayOrderNo; r["tradeAmount"] = o.Amount; }
            return r;
        }

        static string Envelope(int code, string msg, JObject content)
        {
            var env = new JObject { ["code"] = code, ["msg"] = msg };
            if (content != null)
            {
                byte[] enc = Aes(Encoding.UTF8.GetBytes(content.ToString()), true);
                env["content"] = Convert.ToBase64String(enc);
                using (var rsa = RSA.Create())
                {
                    rsa.FromXmlString(GatewayPrivateKeyXml);
                    env["signature"] = Convert.ToBase64String(rsa.SignData(enc, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
                }
            }
            return env.ToString(Newtonsoft.Json.Formatting.None);
        }

        static byte[] Aes(byte[] data, bool encrypt)
        {
            using (var aes = System.Security.Cryptography.Aes.Create())
            {
                aes.Key = Encoding.UTF8.GetBytes(SecretKey);
                aes.Mode = (CipherMode)Enum.Parse(typeof(CipherMode), Cipher, true);
                aes.Padding = (PaddingMode)Enum.Parse(typeof(PaddingMode), Padding.Replace("PKCS5", "PKCS7"), true);
                if (aes.Mode != CipherMode.ECB) aes.IV = Encoding.UTF8.GetBytes(IV);
                using (var t = encrypt ? aes.CreateEncryptor() : aes.CreateDecryptor())
                    return t.TransformFinalBlock(data, 0, data.Length);
            }
        }
    }
}
