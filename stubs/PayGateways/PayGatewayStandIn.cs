// Stand-in for the payment gateways the checkout calls (LeShua, ShouQianBa, CloudQuickPay/plutuspay,
// WeChat Pay micropay for face pay):
// one HttpListener on 127.0.0.1 that routes each path to its gateway and keeps the orders it was sent.
// It never pays by itself: an order stays waiting until a test calls SetPaid (a method, not an HTTP path).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace PayGateways
{
    public enum OrderState { Waiting, Paid, Closed, Refunded, Reversed }

    public class GatewayOrder
    {
        public string Gateway;
        public string ClientOrderNo;   // third_order_id / client_sn / outTradeId
        public string GatewayOrderNo;  // leshua_order_id / sn
        public string Amount;          // as sent (fen)
        public string PayWay;
        public string AuthCode;
        public OrderState State;
        public string TradeNo = "";    // channel trade number, given when paid
        public string RefundNo;
    }

    public static class PayGatewayStandIn
    {
        public const string DefaultPrefix = "http://127.0.0.1:18081/";

        static readonly object sync = new object();
        static readonly List<GatewayOrder> orders = new List<GatewayOrder>();
        static HttpListener listener;
        static Thread loop;
        static int seq;

        /// <summary>Starts listening on prefix, which must be on 127.0.0.1 (e.g. http://127.0.0.1:18081/); a second call while running does nothing.</summary>
        public static void Start(string prefix = DefaultPrefix)
        {
            if (new Uri(prefix).Host != "127.0.0.1")
                throw new ArgumentException("the payment gateway stand-in listens on 127.0.0.1 only");
            lock (sync)
            {
                if (listener != null) return;
                listener = new HttpListener();
                listener.Prefixes.Add(prefix);
                listener.Start();
                var l = listener;
                loop = new Thread(() => Serve(l)) { IsBackground = true, Name = "PayGatewayStandIn" };
                loop.Start();
            }
        }

        public static void Stop()
        {
            HttpListener l;
            lock (sync) { l = listener; listener = null; }
            if (l != null) { try { l.Stop(); l.Close(); } catch { } }
        }

        /// <summary>Marks a waiting order as paid, found by the client's or the gateway's order number. The test's own call.</summary>
        public static bool SetPaid(string orderNo)
        {
            lock (sync)
            {
                var o = orders.FirstOrDefault(x => x.ClientOrderNo == orderNo || x.GatewayOrderNo == orderNo);
                if (o == null || o.State != OrderState.Waiting) return false;
                o.State = OrderState.Paid;
                o.TradeNo = NewNo("4200");
                return true;
            }
        }

        /// <summary>A copy of the orders held, for a test to look at.</summary>
        public static List<GatewayOrder> Orders()
        {
            lock (sync) return orders.Select(Copy).ToList();
        }

        static GatewayOrder Copy(GatewayOrder o)
        {
            return new GatewayOrder { Gateway = o.Gateway, ClientOrderNo = o.ClientOrderNo, GatewayOrderNo = o.GatewayOrderNo, Amount = o.Amount, PayWay = o.PayWay, AuthCode = o.AuthCode, State = o.State, TradeNo = o.TradeNo, RefundNo = o.RefundNo };
        }

        // ---- store helpers used by the gateways (all under the lock) ----
        internal static T Locked<T>(Func<T> f) { lock (sync) return f(); }

        internal static GatewayOrder Find(string gateway, string clientOrderNo, string gatewayOrderNo)
        {
            return orders.FirstOrDefault(o => o.Gateway == gateway
                && (string.IsNullOrEmpty(gatewayOrderNo) || o.GatewayOrderNo == gatewayOrderNo)
                && (string.IsNullOrEmpty(clientOrderNo) || o.ClientOrderNo == clientOrderNo)
                && !(string.IsNullOrEmpty(gatewayOrderNo) && string.IsNullOrEmpty(clientOrderNo)));
        }

        internal static void Add(GatewayOrder o) { orders.Add(o); }

        internal static string NewNo(string head)
        {
            return head + DateTime.Now.ToString("yyMMddHHmmss") + Interlocked.Increment(ref seq).ToString("D4");
        }

        // ---- HTTP ----
        static void Serve(HttpListener l)
        {
            while (l.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = l.GetContext(); }
                catch { break; }
                try { Handle(ctx); }
                catch (Exception ex)
                {
                    try { Reply(ctx, 500, "text/plain", ex.Message); } catch { }
                }
            }
        }

        static void Handle(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath;
            string body;
            using (var r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = r.ReadToEnd();

            if (path.EndsWith("/cgi-bin/lepos_pay_gateway.cgi"))
                Reply(ctx, 200, "text/xml; charset=utf-8", LeShuaGateway.Handle(ParseForm(body + "&" + ctx.Request.Url.Query.TrimStart('?'))));
            else if (path.StartsWith("/upay/v2/"))
                Reply(ctx, 200, "application/json; charset=utf-8", ShouQianBaGateway.Handle(path.Substring("/upay/v2/".Length), body, ctx.Request.Headers["Authorization"]));
            else if (path.EndsWith("/pay/micropay"))
                Reply(ctx, 200, "text/xml; charset=utf-8", WeChatPayGateway.Handle(body));
            else if (path.StartsWith("/open/v2/"))
                Reply(ctx, 200, "application/json; charset=utf-8", CloudQuickPayGateway.Handle(path.Substring("/open/v2/".Length), body));
            else
                Reply(ctx, 404, "text/plain", "not found");
        }

        static Dictionary<string, string> ParseForm(string text)
        {
            var d = new Dictionary<string, string>();
            foreach (var part in text.Split('&'))
            {
                if (part.Length == 0) continue;
                int i = part.IndexOf('=');
                string k = WebUtility.UrlDecode(i < 0 ? part : part.Substring(0, i));
                string v = i < 0 ? "" : WebUtility.UrlDecode(part.Substring(i + 1));
                d[k] = v;
            }
            return d;
        }

        static void Reply(HttpListenerContext ctx, int status, string type, string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = type;
            ctx.Response.ContentLength64 = data.Length;
            ctx.Response.OutputStream.Write(data, 0, data.Length);
            ctx.Response.OutputStream.Close();
        }

        internal static string Get(IDictionary<string, string> f, string k)
        {
            string v;
            return f.TryGetValue(k, out v) ? v : "";
        }

        /// <summary>A flat XML reply: &lt;root&gt;&lt;k&gt;v&lt;/k&gt;...&lt;/root&gt;, no declaration.</summary>
        internal static string Xml(string root, params string[] kv)
        {
            var sb = new StringBuilder("<" + root + ">");
            for (int i = 0; i + 1 < kv.Length; i += 2)
                sb.Append("<" + kv[i] + ">" + System.Security.SecurityElement.Escape(kv[i + 1] ?? "") + "</" + kv[i] + ">");
            return sb.Append("</" + root + ">").ToString();
        }

        internal static string Md5Hex(string text)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
        }
    }
}
