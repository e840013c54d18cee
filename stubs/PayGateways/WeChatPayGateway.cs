// Stand-in for the WeChat Pay "micropay" call (/pay/micropay) as WXPayBusiness.CodePay makes it for face
// pay: an XML body (<xml><field><![CDATA[..]]></field>..</xml>), MD5 signature over the non-empty fields
// sorted by name ("k=v&...&key=<merchant key>", upper-case hex), answered with an <xml> reply of
// return_code / result_code / err_code / err_code_des / transaction_id. A new charge waits for the
// customer (USERPAYING) until a test calls PayGatewayStandIn.SetPaid; the charge sent again then succeeds.
using System;
using System.Linq;
using System.Xml;
using static PayGateways.PayGatewayStandIn;

namespace PayGateways
{
    public static class WeChatPayGateway
    {
        /// <summary>The merchant key the signature is checked with.</summary>
        public static string MerchantKey = "";

        const string Name = "WeChatPay";

        internal static string Handle(string body)
        {
            var f = new System.Collections.Generic.SortedDictionary<string, string>(StringComparer.Ordinal);
            try
            {
                var doc = new XmlDocument();
                doc.LoadXml(body);
                foreach (XmlNode n in doc.DocumentElement.ChildNodes) f[n.Name] = n.InnerText;
            }
            catch (XmlException)
            {
                return Xml("return_code", "FAIL", "return_msg", "XML格式错误");
            }
            string sign;
            string text = string.Join("&", f.Where(kv => kv.Key != "sign" && kv.Value != "").Select(kv => kv.Key + "=" + kv.Value)) + "&key=" + MerchantKey;
            if (!f.TryGetValue("sign", out sign) || !sign.Equals(PayGatewayStandIn.Md5Hex(text), StringComparison.OrdinalIgnoreCase))
                return Xml("return_code", "FAIL", "return_msg", "签名错误");

            return PayGatewayStandIn.Locked(() =>
            {
                string outTradeNo = Get(f, "out_trade_no");
                var o = PayGatewayStandIn.Find(Name, outTradeNo, null);
                if (o == null)
                {
                    o = new GatewayOrder
                    {
                        Gateway = Name, ClientOrderNo = outTradeNo, GatewayOrderNo = PayGatewayStandIn.NewNo("W"),
                        Amount = Get(f, "total_fee"), AuthCode = Get(f, "auth_code"), State = OrderState.Waiting
                    };
                    PayGatewayStandIn.Add(o);
                }
                else if (o.Amount != Get(f, "total_fee"))
                {
                    return Fail("OUT_TRADE_NO_USED", "商户订单号重复");
                }
                switch (o.State)
                {
                    case OrderState.Paid:
                        return Xml("return_code", "SUCCESS", "result_code", "SUCCESS", "out_trade_no", outTradeNo,
                            "transaction_id", o.TradeNo, "total_fee", o.Amount);
                    case OrderState.Waiting:
                        return Fail("USERPAYING", "需要用户输入支付密码");
                    default:
                        return Fail("ORDERCLOSED", "订单已关闭");
                }
            });
        }

        static string Fail(string code, string message)
        {
            return Xml("return_code", "SUCCESS", "result_code", "FAIL", "err_code", code, "err_code_des", message);
        }

        static string Xml(params string[] kv) { return PayGatewayStandIn.Xml("xml", kv); }
    }
}
