// Stand-in for the ShouQianBa gateway (/upay/v2/pay|query|refund|cancel|precreate) as ShowQianBaBusiness
// calls it: a JSON body, header "Authorization: <terminal_sn> <md5(body + terminal key)>", answered with
// {result_code:"200", biz_response:{result_code, error_code, error_message, data}}. A pay is answered
// PAY_IN_PROGRESS (order CREATED) until a test calls PayGatewayStandIn.SetPaid.
using Newtonsoft.Json.Linq;

namespace PayGateways
{
    public static class ShouQianBaGateway
    {
        /// <summary>The terminal key (sys_store.terminalkey) the signature is checked with.</summary>
        public static string TerminalKey = "";

        const string Name = "ShouQianBa";

        internal static string Handle(string action, string body, string authorization)
        {
            string[] auth = (authorization ?? "").Split(' ');
            JObject req;
            try { req = JObject.Parse(body); } catch { return Gateway("400", "INVALID_PARAMS", "请求格式错误"); }
            if (auth.Length != 2 || auth[0] != (string)req["terminal_sn"]
                || !auth[1].Equals(PayGatewayStandIn.Md5Hex(body + TerminalKey), System.StringComparison.OrdinalIgnoreCase))
                return Gateway("400", "ILLEGAL_SIGN", "签名错误");

            return PayGatewayStandIn.Locked(() =>
            {
                if (action == "pay" || action == "precreate") return Create(req, action == "precreate");
                var o = PayGatewayStandIn.Find(Name, (string)req["sn"] == null ? (string)req["client_sn"] : null, (string)req["sn"]);
                if (o == null) return Biz("FAIL", "UPAY_ORDER_NOT_EXISTS", "订单不存在", null);
                switch (action)
                {
                    case "query":
                        return Biz("SUCCESS", null, null, Data(o));
                    case "cancel":
                        if (o.State == OrderState.Waiting) o.State = OrderState.Closed;
                        else if (o.State == OrderState.Paid) o.State = OrderState.Reversed;
                        else return Biz("CANCEL_FAIL", "UPAY_CANCEL_INVALID_ORDER_STATE", "订单状态不能撤单", null);
                        return Biz("CANCEL_SUCCESS", null, null, Data(o));
                    case "refund":
                        if (o.State != OrderState.Paid)
                            return Biz("REFUND_FAIL", "UPAY_REFUND_INVALID_ORDER_STATE", "订单未支付,不能退款", null);
                        long want, paid;
                        if (!long.TryParse((string)req["refund_amount"], out want) || !long.TryParse(o.Amount, out paid) || want <= 0 || want > paid)
                            return Biz("REFUND_FAIL", "UPAY_REFUND_AMOUNT_INVALID", "退款金额无效", null);
                        o.State = OrderState.Refunded;
                        o.RefundNo = (string)req["refund_request_no"];
                        return Biz("REFUND_SUCCESS", null, null, Data(o));
                }
                return Gateway("404", "NOT_FOUND", "未知接口:" + action);
            });
        }

        static string Create(JObject req, bool qr)
        {
            string clientSn = (string)req["client_sn"];
            if (PayGatewayStandIn.Find(Name, clientSn, null) != null)
                return Biz(qr ? "PRECREATE_FAIL" : "PAY_FAIL", "CLIENT_SN_CONFLICT", "商户订单号重复", null);
            var o = new GatewayOrder
            {
                Gateway = Name, ClientOrderNo = clientSn, GatewayOrderNo = PayGatewayStandIn.NewNo("78"),
                Amount = (string)req["total_amount"], PayWay = (string)req["payway"], AuthCode = (string)req["dynamic_id"], State = OrderState.Waiting
            };
            PayGatewayStandIn.Add(o);
            var data = Data(o);
            if (qr)
            {
                // This qr_code is plain text made from the order number, not a payable link as the
                // real gateway returns, so scanning it pays nothing; the order stays CREATED until
                // a test calls PayGatewayStandIn.SetPaid.
                data["qr_code"] = "sqb-standin:pay:" + o.GatewayOrderNo;
                return Biz("PRECREATE_SUCCESS", null, null, data);
            }
            return Biz("PAY_IN_PROGRESS", "", "等待用户付款", data);
        }

        static JObject Data(GatewayOrder o)
        {
            string orderStatus, status;
            switch (o.State)
            {
                case OrderState.Paid: orderStatus = "PAID"; status = "SUCCESS"; break;
                case OrderState.Closed: orderStatus = "PAY_CANCELED"; status = "SUCCESS"; break;
                case OrderState.Refunded: orderStatus = "REFUNDED"; status = "SUCCESS"; break;
                case OrderState.Reversed: orderStatus = "CANCELED"; status = "SUCCESS"; break;
                default: orderStatus = "CREATED"; status = "IN_PROG"; break;
            }
            return new JObject
            {
                ["sn"] = o.GatewayOrderNo, ["client_sn"] = o.ClientOrderNo, ["trade_no"] = o.TradeNo, ["status"] = status,
                ["order_status"] = orderStatus, ["total_amount"] = o.Amount, ["payway"] = o.PayWay ?? ""
            };
        }

        static string Biz(string resultCode, string errorCode, string errorMessage, JObject data)
        {
            var biz = new JObject { ["result_code"] = resultCode };
            if (errorCode != null) { biz["error_code"] = errorCode; biz["error_message"] = errorMessage; }
            if (data != null) biz["data"] = data;
            return new JObject { ["result_code"] = "200", ["biz_response"] = biz }.ToString(Newtonsoft.Json.Formatting.None);
        }

        static string Gateway(string code, string errorCode, string message)
        {
            return new JObject { ["result_code"] = code, ["error_code"] = errorCode, ["error_message"] = message }.ToString(Newtonsoft.Json.Formatting.None);
        }
    }
}
