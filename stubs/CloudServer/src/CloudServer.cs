// Stands in for the shop's cloud server (Constants.SERVER_URL = ".../YzmSvr"), which cannot be had.
// A small HTTP server on 127.0.0.1 with its own SQLite store (Store.cs). Every request is a form
// POST; every reply is the envelope {flag ("1" = success, "0" = failure), retmsg, data, otherdata}
// read by ClientSynBusiness.isSuccess and the callers. The form fields spid and sid (added by
// ClientSynBusiness.ZMHttpRequest) name the store a request is for.
// Paths: the ones the business layer calls (shared/reference/server-api.md §1, §3) and the ones
// ClientSynBusiness chose for the calls whose paths the code does not show:
//   /sys/login.do (account, code, pwd, machcode), /sys/version.do (version, app),
//   /sys/resetnotify.do (machno), /sys/online.do, /sys/query.do (sql, page, pagesize),
//   /sale/upload.do (data = JSON list of UploadSaleBillModel), /syn/<table>.do (updatetime).
// Start: CloudServer.exe [prefix] [dbPath]   (default http://127.0.0.1:18080/YzmSvr/ and CloudServer.db beside the exe)
// Images (Constants.DownImgURI = http://127.0.0.1:18080/img): GET /img/<file> gives the file from the folder img beside the store.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CloudServer
{
    public static partial class Server
    {
        public const string DefaultPrefix = "http://127.0.0.1:18080/YzmSvr/";

        private static readonly object Sync = new object();
        private static HttpListener listener;
        private static Thread loop;
        private static string basePath;
        private static string imgDir;
        internal static Store store;
        private static Dictionary<string, Func<Request, JObject>> routes;

        public static void Main(string[] args)
        {
            Start(args.Length > 0 ? args[0] : DefaultPrefix, args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CloudServer.db"));
            Console.WriteLine("CloudServer listening on " + (args.Length > 0 ? args[0] : DefaultPrefix) + " (Enter stops)");
            if (Console.ReadLine() == null)
            {
                Thread.Sleep(Timeout.Infinite); // no console (started in the background): run until killed
            }
            Stop();
        }

        /// <summary>Opens (or creates) the store at dbPath and serves prefix, which must be on 127.0.0.1.</summary>
        public static void Start(string prefix, string dbPath)
        {
            lock (Sync)
            {
                Uri uri = new Uri(prefix);
                if (uri.Host != "127.0.0.1")
                {
                    throw new ArgumentException("CloudServer listens on 127.0.0.1 only");
                }
                store = new Store(dbPath);
                basePath = uri.AbsolutePath.TrimEnd('/');
                imgDir = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(dbPath)), "img");
                routes = Routes();
                listener = new HttpListener();
                listener.Prefixes.Add(prefix.EndsWith("/") ? prefix : prefix + "/");
                listener.Prefixes.Add(uri.GetLeftPart(UriPartial.Authority) + "/img/");
                listener.Start();
                HttpListener current = listener;
                loop = new Thread(() => Serve(current)) { IsBackground = true };
                loop.Start();
            }
        }

        public static void Stop()
        {
            lock (Sync)
            {
                if (listener != null)
                {
                    listener.Close();
                    listener = null;
                }
                if (store != null)
                {
                    store.Dispose();
                    store = null;
                }
            }
        }

        /// <summary>Runs SQL against the server's own store (for setting up rows by hand or from a test).</summary>
        public static int ExecuteSql(string sql, params object[] args)
        {
            lock (Sync)
            {
                return store.Execute(sql, args);
            }
        }

        private static void Serve(HttpListener l)
        {
            while (l.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = l.GetContext(); }
                catch { return; }
                if (ctx.Request.Url.AbsolutePath.StartsWith("/img/"))
                {
                    ServeImage(ctx);
                    continue;
                }
                JObject reply;
                try
                {
                    Request req = new Request(ctx.Request, basePath);
                    Func<Request, JObject> handler;
                    lock (Sync)
                    {
                        if (store == null) return;
                        if (routes.TryGetValue(req.Path, out handler) || (req.Path.StartsWith("/syn/") && routes.TryGetValue("/syn/*", out handler)))
                        {
                            reply = handler(req);
                        }
                        else
                        {
                            reply = null;
                        }
                    }
                    if (reply == null)
                    {
                        ctx.Response.StatusCode = 404;
                        reply = Fail("no such path: " + req.Path);
                    }
                }
                catch (Exception ex)
                {
                    reply = Fail(ex.Message);
                }
                try
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(reply.ToString(Formatting.None));
                    ctx.Response.ContentType = "application/json; charset=utf-8";
                    ctx.Response.ContentLength64 = bytes.Length;
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    ctx.Response.Close();
                }
                catch
                {
                }
            }
        }

        /// <summary>A file of the image folder (query string such as ?x-oss-process=... ignored); 404 when missing or outside it.</summary>
        private static void ServeImage(HttpListenerContext ctx)
        {
            try
            {
                string file = Path.GetFullPath(Path.Combine(imgDir, Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath.Substring("/img/".Length))));
                if (file.StartsWith(imgDir + Path.DirectorySeparatorChar) && File.Exists(file))
                {
                    byte[] bytes = File.ReadAllBytes(file);
                    ctx.Response.ContentLength64 = bytes.Length;
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                else
                {
                    ctx.Response.StatusCode = 404;
                }
                ctx.Response.Close();
            }
            catch
            {
            }
        }

        private static Dictionary<string, Func<Request, JObject>> Routes()
        {
            Dictionary<string, Func<Request, JObject>> r = new Dictionary<string, Func<Request, JObject>>();
            r["/sys/login.do"] = Login;
            r["/sys/version.do"] = Version;
            r["/sys/resetnotify.do"] = ResetNotify;
            r["/sys/online.do"] = req => Ok();
            r["/sys/query.do"] = Query;
            r["/sys/changepwd.do"] = ChangeUserPwd;
            r["/sys/updateRfid.do"] = UpdateRfid;
            r["/sale/upload.do"] = UploadSale;
            r["/sale/updateprice"] = UpdatePrice;
            r["/syn/*"] = Syn;
            AddVipRoutes(r);
            AddDocRoutes(r);
            return r;
        }

        #region envelope
        internal static JObject Ok(JToken data = null, JToken otherdata = null)
        {
            JObject o = new JObject { ["flag"] = "1", ["retmsg"] = "" };
            if (data != null) o["data"] = data;
            if (otherdata != null) o["otherdata"] = otherdata;
            return o;
        }

        internal static JObject Fail(string msg)
        {
            return new JObject { ["flag"] = "0", ["retmsg"] = msg };
        }

        internal static string Now()
        {
            return DateTime.Now.ToString(Store.TimeFormat);
        }

        /// <summary>A new key: prefix + time + a counter of this run.</summary>
        internal static string NewId(string prefix)
        {
            return prefix + DateTime.Now.ToString("yyMMddHHmmssfff") + (++idCounter).ToString().PadLeft(4, '0');
        }
        private static int idCounter;
        #endregion

        #region sys
        private static readonly string[] VersionNames = { "专卖版", "零售版", "服装版", "生鲜版", "母婴版" };

        private static JObject Login(Request req)
        {
            JObject shop = store.Row("select * from sys_store where account = @a", "@a", req["account"]);
            if (shop == null)
            {
                return Fail("商户[" + req["account"] + "]不存在");
            }
            DateTime validtime;
            if (shop["validtime"] == null || !DateTime.TryParse((string)shop["validtime"], out validtime))
            {
                return Fail("该商户有效期为空");
            }
            if (DateTime.Now > validtime)
            {
                return Fail("该商户已过有效期");
            }
            int sid = (int)shop["id"];
            int spid = (int)shop["spid"];
            JObject user = store.Row("select * from sys_user where sid = @sid and (code = @c or mobile = @c)", "@sid", sid, "@c", req["code"]);
            if (user == null || (string)user["pwd"] != req["pwd"])
            {
                return Fail("用户名或密码错误");
            }
            if ((int?)user["stopflag"] == 1)
            {
                return Fail("该用户已停用");
            }
            JObject mach = store.Row("select * from sys_machine where sid = @sid and serialno = @s", "@sid", sid, "@s", req["machcode"]);
            if (mach == null)
            {
                long count = (long)store.Scalar("select count(*) from sys_machine where sid = @sid", "@sid", sid);
                mach = new JObject { ["sid"] = sid, ["spid"] = spid, ["code"] = (count + 1).ToString().PadLeft(2, '0'), ["name"] = req["machcode"],
                    ["serialno"] = req["machcode"], ["stopflag"] = 0, ["vipmoney"] = 1, ["vipcharge"] = 1, ["getmallorder"] = 0 };
                long rowid = store.InsertNumbered("sys_machine", mach);
                mach = store.Row("select * from sys_machine where rowid = @r", "@r", rowid);
            }
            store.Execute("update sys_machine set lasttime = @t, lastuser = @u where sid = @sid and code = @c",
                "@t", Now(), "@u", user["userid"], "@sid", sid, "@c", mach["code"]);
            JObject pstore = store.Row("select * from sys_store where id = @spid", "@spid", spid) ?? shop;
            string prefix = (string)shop["code"] + (string)mach["code"] + DateTime.Now.ToString("yyMMdd");
            long usebillno = (long)store.Scalar("select count(*) from t_sale_master where sid = @sid and billno like @p", "@sid", sid, "@p", prefix + "%");
            int vertype;
            int.TryParse((string)shop["vertype"], out vertype);
            JObject data = new JObject
            {
                ["store"] = shop,
                ["user"] = user,
                ["mach"] = mach,
                ["pstore"] = pstore,
                ["param"] = store.Rows("select * from t_bi_parameter where sid = @sid", "@sid", sid),
                ["usebillno"] = usebillno,
                ["version"] = VersionNames[vertype >= 0 && vertype < VersionNames.Length ? vertype : 0]
            };
            JObject reply = Ok(data);
            reply["sid"] = sid;
            reply["spid"] = spid;
            reply["requesttime"] = Now();
            return reply;
        }

        private static JObject Version(Request req)
        {
            JObject v = store.Row("select * from sys_version where app = @app and vcode > @v order by vcode desc", "@app", req["app"], "@v", req.Int("version"));
            return Ok(v);
        }

        private static JObject ResetNotify(Request req)
        {
            store.Execute("update sys_machine set notify = null where sid = @sid and code = @c", "@sid", req.Sid, "@c", req["machno"]);
            return Ok();
        }

        private static JObject Query(Request req)
        {
            string sql = Store.TranslateTSql(req["sql"] ?? "");
            if (!sql.TrimStart().StartsWith("select", StringComparison.OrdinalIgnoreCase))
            {
                return Fail("只能执行查询语句");
            }
            int page = req.Int("page"), pagesize = req.Int("pagesize");
            if (pagesize > 0)
            {
                sql = string.Format("select * from ({0}) limit {1} offset {2}", sql, pagesize, Math.Max(page - 1, 0) * pagesize);
            }
            return Ok(store.Rows(sql));
        }

        private static JObject ChangeUserPwd(Request req)
        {
            int n = store.Execute("update sys_user set pwd = @n, updatetime = @t where sid = @sid and userid = @u and ifnull(pwd,'') = @o",
                "@n", req["newpwd"], "@t", Now(), "@sid", req.Sid, "@u", req["operid"], "@o", req["oldpwd"] ?? "");
            return n > 0 ? Ok() : Fail("原密码错误");
        }

        private static JObject UpdateRfid(Request req)
        {
            int n = store.Execute("update sys_user set rfid = @r, updatetime = @t where spid = @spid and userid = @u",
                "@r", req["rfid"], "@t", Now(), "@spid", req.Spid, "@u", req["userid"]);
            return n > 0 ? Ok() : Fail("用户不存在");
        }
        #endregion

        #region sale
        /// <summary>Stores uploaded bills (a bill uploaded again replaces its rows); a new bill takes its quantities out of stock
        /// and credits its lines' points (addpoint, from DetailBusiness.CalcPoint) to the bill's member.</summary>
        private static JObject UploadSale(Request req)
        {
            JArray bills = JArray.Parse(req["data"] ?? "[]");
            using (var tran = store.Begin())
            {
                foreach (JObject bill in bills)
                {
                    foreach (JObject master in (JArray)bill["t_sale_master"] ?? new JArray())
                    {
                        string saleid = (string)master["saleid"];
                        int sid = (int?)master["sid"] ?? req.Sid;
                        if (store.Scalar("select 1 from t_sale_master where sid = @sid and saleid = @s", "@sid", sid, "@s", saleid) != null)
                        {
                            foreach (string t in new[] { "t_sale_master", "t_sale_detail", "t_sale_payway" })
                            {
                                store.Execute("delete from " + t + " where sid = @sid and saleid = @s", "@sid", sid, "@s", saleid);
                            }
                        }
                        else
                        {
                            foreach (JObject d in (JArray)bill["t_sale_detail"] ?? new JArray())
                            {
                                AddStock((int?)d["spid"] ?? req.Spid, sid, (string)d["productid"], -((decimal?)d["qty"] ?? 0));
                            }
                            store.Execute("update t_vip_info set nowpoint = ifnull(nowpoint,0) + @p, updatetime = @t where spid = @spid and vipid = @v", "@t", Now(), "@spid", req.Spid,
                                "@v", (string)master["vipid"], "@p", ((JArray)bill["t_sale_detail"] ?? new JArray()).Sum(d => (decimal?)d["addpoint"] ?? 0));
                        }
                        store.Insert("t_sale_master", master);
                    }
                    foreach (JObject d in (JArray)bill["t_sale_detail"] ?? new JArray()) store.Insert("t_sale_detail", d);
                    foreach (JObject p in (JArray)bill["t_sale_payway"] ?? new JArray()) store.Insert("t_sale_payway", p);
                }
                tran.Commit();
            }
            return Ok();
        }

        /// <summary>Moves stock in both tables the client reads: t_kc_batch_total (no batch) and t_kc_product_storage (StockBusiness.QueryStockList).</summary>
        internal static void AddStock(int spid, int sid, string productid, decimal qty)
        {
            if (string.IsNullOrEmpty(productid) || qty == 0) return;
            foreach (string table in new[] { "t_kc_batch_total", "t_kc_product_storage" })
            {
                int n = store.Execute("update " + table + " set qty = ifnull(qty,0) + @q, updatetime = @t where spid = @spid and sid = @sid and productid = @p" +
                    (table == "t_kc_batch_total" ? " and ifnull(batchno,'') = ''" : ""), "@q", qty, "@t", Now(), "@spid", spid, "@sid", sid, "@p", productid);
                if (n == 0)
                {
                    store.Insert(table, new JObject { ["spid"] = spid, ["sid"] = sid, ["productid"] = productid, ["batchno"] = "", ["qty"] = qty, ["updatetime"] = Now() });
                }
            }
        }

        private static JObject UpdatePrice(Request req)
        {
            int n = store.Execute("update t_bi_product set sellprice = @p, updatetime = @t where spid = @spid and productid = @id",
                "@p", req["price"], "@t", Now(), "@spid", req.Spid, "@id", req["productid"]);
            return n > 0 ? Ok() : Fail("商品不存在");
        }
        #endregion

        #region syn
        private static readonly HashSet<string> SynTables = new HashSet<string>
        {
            "t_bi_type", "t_bi_product", "t_bi_product_size", "t_bi_product_barcode", "t_bi_product_colorsize_list", "t_bi_payway",
            "t_bi_brand", "t_bi_color", "t_bi_size", "t_bi_unit", "t_bi_colorsize_group", "t_bi_color_group_config", "t_bi_size_group_config",
            "t_bi_otherdata_nocode", "t_supplier_info", "t_vip_type", "t_vip_info", "t_vip_recharge_scope", "t_vip_cardnum_combo",
            "t_vip_cardnum_set", "t_mp_pt_master", "t_mp_pt_detail", "t_mp_pt_free", "t_mp_store", "sys_user"
        };

        /// <summary>Rows of one base-data table for the store's chain (spid), changed at or after updatetime.</summary>
        private static JObject Syn(Request req)
        {
            string table = req.Path.Substring("/syn/".Length).Replace(".do", "");
            if (!SynTables.Contains(table))
            {
                return Fail("不支持下载" + table);
            }
            HashSet<string> cols = store.Columns(table);
            List<string> where = new List<string> { "1=1" };
            if (cols.Contains("spid")) where.Add("spid = @spid");
            else if (cols.Contains("sid")) where.Add("sid = @sid");
            if (cols.Contains("updatetime") && !string.IsNullOrWhiteSpace(req["updatetime"])) where.Add("updatetime >= @u");
            return Ok(store.Rows("select * from " + table + " where " + string.Join(" and ", where),
                "@spid", req.Spid, "@sid", req.Sid, "@u", req["updatetime"]));
        }
        #endregion
    }

    /// <summary>One form POST.</summary>
    internal class Request
    {
        private readonly Dictionary<string, string> form = new Dictionary<string, string>();
        public readonly string Path;

        public Request(HttpListenerRequest r, string basePath)
        {
            Path = r.Url.AbsolutePath;
            if (Path.StartsWith(basePath, StringComparison.OrdinalIgnoreCase)) Path = Path.Substring(basePath.Length);
            string body;
            using (StreamReader reader = new StreamReader(r.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            foreach (string pair in body.Split('&').Concat((r.Url.Query ?? "").TrimStart('?').Split('&')))
            {
                if (pair.Length == 0) continue;
                int eq = pair.IndexOf('=');
                string k = Uri.UnescapeDataString((eq < 0 ? pair : pair.Substring(0, eq)).Replace('+', ' '));
                string v = eq < 0 ? "" : Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
                if (!form.ContainsKey(k)) form[k] = v;
            }
        }

        public string this[string key]
        {
            get { string v; return form.TryGetValue(key, out v) ? v : null; }
        }

        public int Sid { get { return Int("sid"); } }
        public int Spid { get { return Int("spid"); } }

        /// <summary>The field as a whole number; 0 when absent or not a number.</summary>
        public int Int(string key)
        {
            int v;
            int.TryParse(this[key], out v);
            return v;
        }

        public decimal Dec(string key)
        {
            decimal v;
            decimal.TryParse(this[key], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out v);
            return v;
        }
    }
}
