// Stand-in for the LeShua payment gateway (lepos_pay_gateway.cgi) as LeshuaBusiness calls it: a form POST
// with a "service" field, signed with MD5 over the fields sorted by name ("k=v&...key=<terminal key>",
// upper-case hex), answered with an XML document whose root is the first node. Orders wait until a test
// calls PayGatewayStandIn.SetPaid; status codes are those of EnumLeShuaOrderStatus (0 paying, 2 paid, 8 closed, 11 refunded).
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static PayGateways.PayGatewayStandIn;

namespace PayGateways
{
    public static class LeShuaGateway
    {
        /// <summary>The store's terminal key (sys_store.terminalkey) the signature is checked with.</summary>
        public static string TerminalKey = "";

        const string Name = "LeShua";

        internal static string Handle(Dictionary<string, string> f)
        {
            string sign;
            if (!f.TryGetValue("sign", out sign) || !Sign(f).Equals(sign, System.StringComparison.OrdinalIgnoreCase))
                return Xml("resp_code", "1", "resp_msg", "签名错误");
            string service = Get(f, "service");
            return PayGatewayStandIn.Locked(() =>
            {
                switch (service)
                {
                    case "upload_authcode":
                    case "get_tdcode":
                        return Create(f, service == "get_tdcode");
                    case "query_status":
                        return Query(PayGatewayStandIn.Find(Name, Get(f, "third_order_id"), null));
                    case "close_order":
                        return Close(PayGatewayStandIn.Find(Name, Get(f, "third_order_id"), null));
                    case "refund":
                        return Refund(ByIds(f), Get(f, "third_order_id"));
                    case "query_refund":
                        return RefundQuery(ByIds(f));
                    default:
                        return Xml("resp_code", "1", "resp_msg", "未知接口:" + service);
                }
            });
        }

        static string Create(Dictionary<string, string> f, bool qr)
        {
            string third = Get(f, "third_order_id");
            if (PayGatewayStandIn.Find(Name, third, null) != null)
                return Fail("ORDER_EXISTS", "订单号重复", "third_order_id", third);
            var o = new GatewayOrder
            {
                Gateway = Name, ClientOrderNo = third, GatewayOrderNo = PayGatewayStandIn.NewNo("7"),
                Amount = Get(f, "amount"), PayWay = Get(f, "pay_way"), AuthCode = Get(f, "auth_code"), State = OrderState.Waiting
            };
            PayGatewayStandIn.Add(o);
            // The code handed back here is plain text made from the order number rather than a
            // payment link a wallet can open, so scanning it pays nothing, unlike the real
            // gateway's code; the order turns paid only when a test calls
            // PayGatewayStandIn.SetPaid.
            if (qr)
            {
                // td_code is base64 unless jspay_flag is 1
                string code = "leshua-standin:pay:" + o.GatewayOrderNo;
                if (Get(f, "jspay_flag") != "1") code = System.Convert.ToBase64String(Encoding.UTF8.GetBytes(code));
                return Xml("resp_code", "0", "result_code", "0", "leshua_order_id", o.GatewayOrderNo, "third_order_id", third, "td_code", code);
            }
            return Xml("resp_code", "0", "result_code", "0", "leshua_order_id", o.GatewayOrderNo, "third_order_id", third, "status", Status(o));
        }

        // refunds name the gateway's order number; the third_order_id sent with it is the refund's own
        static GatewayOrder ByIds(Dictionary<string, string> f)
        {
            string lid = Get(f, "leshua_order_id");
            return lid != "" ? PayGatewayStandIn.Find(Name, null, lid) : PayGatewayStandIn.Find(Name, Get(f, "third_order_id"), null);
        }

        static string Query(GatewayOrder o)
        {
            if (o == null) return Fail("ORDER_NOT_EXIST", "订单不存在");
            return Xml("resp_code", "0", "result_code", "0", "status", Status(o), "leshua_order_id", o.GatewayOrderNo,
                "third_order_id", o.ClientOrderNo, "amount", o.Amount, "pay_way", o.PayWay);
        }

        static string Close(GatewayOrder o)
        {
            if (o == null) return Fail("ORDER_NOT_EXIST", "订单不存在");
            if (o.State != OrderState.Waiting)
                return Fail(o.State == OrderState.Closed ? "ORDER_CLOSED" : "ORDER_PAID", o.State == OrderState.Closed ? "订单已关闭" : "订单已支付,不能关闭");
            o.State = OrderState.Closed;
            return Query(o);
        }

        static string Refund(GatewayOrder o, string third)
        {
            if (o == null) return Fail("ORDER_NOT_EXIST", "订单不存在");
            if (o.State != OrderState.Paid)
                return Fail("ORDER_NOT_PAID", o.State == OrderState.Refunded ? "订单已退款" : "订单未支付,不能退款", "third_order_id", third);
            o.State = OrderState.Refunded;
            o.RefundNo = PayGatewayStandIn.NewNo("8");
            return Xml("resp_code", "0", "result_code", "0", "third_order_id", third, "leshua_order_id", o.GatewayOrderNo,
                "refund_id", o.RefundNo, "status", Status(o));
        }

        static string RefundQuery(GatewayOrder o)
        {
            if (o == null || o.RefundNo == null) return Fail("REFUND_NOT_EXIST", "退款记录不存在");
            return Xml("resp_code", "0", "result_code", "0", "status", Status(o), "refund_id", o.RefundNo,
                "leshua_order_id", o.GatewayOrderNo, "third_order_id", o.ClientOrderNo, "amount", o.Amount);
        }

        static string Status(GatewayOrder o)
        {
            switch (o.State)
            {
                case OrderState.Paid: return "2";
                case OrderState.Closed: return "8";
                case OrderState.Refunded: return "11";
                default: return "0";
            }
        }

        /// <summary>The same signature LeshuaBusiness.GetSign computes: every field but sign, sorted by name.</summary>
        static string Sign(Dictionary<string, string> f)
        {
            var sb = new StringBuilder();
            foreach (var item in f.Where(p => p.Key != "sign").OrderBy(p => p.Key))
                sb.Append(item.Key + "=" + item.Value + "&");
            return PayGatewayStandIn.Md5Hex(sb + "key=" + TerminalKey).ToUpper();
        }

        static string Fail(string code, string msg, params string[] more)
        {
            return Xml(new[] { "resp_code", "0", "result_code", "1", "error_code", code, "error_msg", msg }.Concat(more).ToArray());
        }

        // No XML declaration: the client takes the document's first child as the root.
        static string Xml(params string[] kv) { return PayGatewayStandIn.Xml("leshua", kv); }
    }
}
