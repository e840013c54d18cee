// Stands in for the cloud server's store documents (/db/*, /frm/*, /Preinventory/*, /purchase/stockin/*,
// /inventory/adjustment/*), stock (/sale/newquerystockcheck.do), mall orders (/mall/*) and coupons
// (/favourable/*): each document is a master row plus detail rows (detail.mbillid = master.billid) in
// the replacement's own tables; status 0 = open, 1 = audited. Audited purchase-ins and received
// transfers go into stock (t_kc_batch_total and t_kc_product_storage); uploaded sales come out of it (CloudServer.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace CloudServer
{
    public static partial class Server
    {
        private static void AddDocRoutes(Dictionary<string, Func<Request, JObject>> r)
        {
            r["/db/getApplyList.do"] = req => DocList(req, "t_shop_apply_master", "sendsid");
            r["/db/saveApply.do"] = req => DocSave(req, "t_shop_apply", "AP");
            r["/db/auditApply.do"] = req => DocAudit(req, "t_shop_apply", "id", req["id"], false);
            r["/frm/delApply.do"] = req => DocDelete(req, "t_shop_apply");
            r["/db/genApply.do"] = GenApply;
            r["/db/getAllotList.do"] = req => DocList(req, "t_shop_allot_master", "outsid", "insid");
            r["/db/receive.do"] = ReceiveAllot;
            r["/Preinventory/getPreInventoryList.do"] = req => DocList(req, "t_kc_precheck_master", null);
            r["/Preinventory/savePreInventory.do"] = req => DocSave(req, "t_kc_precheck", "PC");
            r["/Preinventory/auditPreInventory.do"] = req => DocAudit(req, "t_kc_precheck", "billid", req["billid"], false);
            r["/Preinventory/delPreInventory.do"] = req => DocDelete(req, "t_kc_precheck");
            r["/frm/getStockAdjustList.do"] = req => DocList(req, "t_kc_modify_master", null);
            r["/frm/saveStockAdjust.do"] = req => DocSave(req, "t_kc_modify", "SA");
            r["/frm/signStockAdjust.do"] = req => DocAudit(req, "t_kc_modify", "billid", req["billid"], false);
            r["/frm/delStockAdjust.do"] = req => DocDelete(req, "t_kc_modify");
            r["/inventory/adjustment/getList.do"] = req => DocList(req, "t_kc_adjust_master", null);
            r["/inventory/adjustment/add.do"] = req => DocSave(req, "t_kc_adjust", "AJ");
            r["/inventory/adjustment/sign.do"] = req => DocAudit(req, "t_kc_adjust", "billid", req["billid"], false);
            r["/inventory/adjustment/del.do"] = req => DocDelete(req, "t_kc_adjust");
            r["/purchase/stockin/findList.do"] = req => DocList(req, "t_cg_stockin_master", null);
            r["/purchase/stockin/add.do"] = req => DocSave(req, "t_cg_stockin", "CG");
            r["/purchase/stockin/adjust.do"] = req => DocAudit(req, "t_cg_stockin", "billid", req["billid"], true);
            r["/purchase/stockin/del.do"] = req => DocDelete(req, "t_cg_stockin");
            r["/sale/newquerystockcheck.do"] = StockCheck;
            r["/mall/queryUnFinishOrder.do"] = req => Ok(new JObject { ["list"] = MallOrders(req, "orderstatus = 1", new object[0]) });
            r["/mall/queryFinishOrder.do"] = MallFinished;
            r["/mall/updateStatus.do"] = MallUpdateStatus;
            r["/mall/updateIsPrint.do"] = req => store.Execute("update t_mall_order_master set isprint = 1 where sid = @sid and billid = @b", "@sid", req.Sid, "@b", req["billid"]) > 0
                ? Ok() : Fail("订单不存在");
            r["/favourable/query.do"] = CouponQuery;
            r["/favourable/verify.do"] = CouponVerify;
        }

        /// <summary>Masters of the store created between start and end; createid, status, billno and the given
        /// partner column (sendsid / outsid) narrow it when sent. storeColumn is the column holding this store.</summary>
        private static JObject DocList(Request req, string table, string partnerField, string storeColumn = "sid")
        {
            List<string> where = new List<string> { "spid = @spid", storeColumn + " = @sid" };
            if (!string.IsNullOrWhiteSpace(req["start"])) where.Add("createtime >= @start");
            if (!string.IsNullOrWhiteSpace(req["end"])) where.Add("createtime <= @end");
            if (!string.IsNullOrWhiteSpace(req["createid"])) where.Add("createid = @createid");
            if (!string.IsNullOrWhiteSpace(req["billno"])) where.Add("billno like @billno");
            if (!string.IsNullOrWhiteSpace(req["status"])) where.Add((table == "t_shop_allot_master" ? "ifnull(instatus,0)" : "ifnull(status,0)") + " = cast(@status as integer)");
            string partner = partnerField == null ? null : req[partnerField == "outsid" ? "sendsid" : partnerField];
            if (!string.IsNullOrWhiteSpace(partner) && partner != "0") where.Add(partnerField + " = @partner");
            return Ok(store.Rows("select * from " + table + " where " + string.Join(" and ", where) + " order by createtime desc",
                "@spid", req.Spid, "@sid", req.Sid, "@start", req["start"], "@end", req["end"], "@createid", req["createid"],
                "@billno", "%" + req["billno"] + "%", "@status", req["status"], "@partner", partner));
        }

        /// <summary>Saves master + details: a new bill gets its billid and billno; an open bill is replaced; an audited one is refused.</summary>
        private static JObject DocSave(Request req, string doc, string prefix)
        {
            JObject master = JObject.Parse(req["master"] ?? "{}");
            JArray detail = JArray.Parse(req["detail"] ?? "[]");
            string billid = (string)master["billid"];
            using (var tran = store.Begin())
            {
                if (!string.IsNullOrWhiteSpace(billid))
                {
                    JObject old = store.Row("select * from " + doc + "_master where spid = @spid and billid = @b", "@spid", req.Spid, "@b", billid);
                    if (old != null && ((int?)old["status"] ?? 0) != 0) return Fail("单据已审核，不能修改");
                    store.Execute("delete from " + doc + "_master where spid = @spid and billid = @b", "@spid", req.Spid, "@b", billid);
                    store.Execute("delete from " + doc + "_detail where mbillid = @b", "@b", billid);
                }
                else
                {
                    billid = NewId(prefix);
                    master["billid"] = billid;
                    master["billno"] = billid;
                }
                master["spid"] = req.Spid;
                if (((int?)master["sid"] ?? 0) == 0) master["sid"] = req.Sid;
                master["status"] = 0;
                if (((DateTime?)master["createtime"] ?? DateTime.MinValue) == DateTime.MinValue) master["createtime"] = Now();
                if (string.IsNullOrWhiteSpace((string)master["createid"])) master["createid"] = req["operid"];
                store.InsertNumbered(doc + "_master", master);
                foreach (JObject d in detail)
                {
                    d["mbillid"] = billid;
                    d["spid"] = req.Spid;
                    d["sid"] = master["sid"];
                    store.Insert(doc + "_detail", d);
                }
                tran.Commit();
            }
            return Ok(store.Row("select * from " + doc + "_master where billid = @b", "@b", billid));
        }

        private static JObject DocAudit(Request req, string doc, string keyColumn, string key, bool intoStock)
        {
            JObject master = store.Row("select * from " + doc + "_master where spid = @spid and " + keyColumn + " = @k", "@spid", req.Spid, "@k", key);
            if (master == null) return Fail("单据不存在");
            if (((int?)master["status"] ?? 0) != 0) return Fail("单据已审核");
            using (var tran = store.Begin())
            {
                store.Execute("update " + doc + "_master set status = 1, signid = @u, signtime = @t where spid = @spid and " + keyColumn + " = @k",
                    "@u", req["operid"], "@t", Now(), "@spid", req.Spid, "@k", key);
                if (intoStock)
                {
                    foreach (JObject d in store.Rows("select * from " + doc + "_detail where mbillid = @b", "@b", master["billid"]))
                    {
                        AddStock(req.Spid, (int?)master["sid"] ?? req.Sid, (string)d["productid"], (decimal?)d["qty"] ?? 0);
                    }
                }
                tran.Commit();
            }
            return Ok();
        }

        private static JObject DocDelete(Request req, string doc)
        {
            JObject master = store.Row("select * from " + doc + "_master where spid = @spid and billid = @b", "@spid", req.Spid, "@b", req["billid"]);
            if (master == null) return Fail("单据不存在");
            if (((int?)master["status"] ?? 0) != 0) return Fail("单据已审核，不能删除");
            store.Execute("delete from " + doc + "_detail where mbillid = @b", "@b", req["billid"]);
            store.Execute("delete from " + doc + "_master where billid = @b", "@b", req["billid"]);
            return Ok();
        }

        /// <summary>Receives a transfer sent to this store: the received lines replace the sent ones and go into stock.</summary>
        private static JObject ReceiveAllot(Request req)
        {
            JObject master = JObject.Parse(req["master"] ?? "{}");
            JObject old = store.Row("select * from t_shop_allot_master where spid = @spid and billid = @b and insid = @sid", "@spid", req.Spid, "@b", master["billid"], "@sid", req.Sid);
            if (old == null) return Fail("单据不存在");
            if (((int?)old["instatus"] ?? 0) == 1) return Fail("单据已收货");
            using (var tran = store.Begin())
            {
                store.Execute("delete from t_shop_allot_detail where mbillid = @b", "@b", master["billid"]);
                foreach (JObject d in JArray.Parse(req["detail"] ?? "[]"))
                {
                    d["mbillid"] = master["billid"];
                    store.Insert("t_shop_allot_detail", d);
                    AddStock(req.Spid, req.Sid, (string)d["productid"], (decimal?)d["qty"] ?? 0);
                }
                store.Execute("update t_shop_allot_master set instatus = 1, insignid = @u, insigntime = @t where billid = @b", "@u", req["operid"], "@t", Now(), "@b", master["billid"]);
                tran.Commit();
            }
            return Ok();
        }

        /// <summary>Replenishment lines: opertype 1 from max/min stock (products below minstock, up to maxstock);
        /// opertype 2 from the sales between dts and dte.</summary>
        private static JObject GenApply(Request req)
        {
            JObject p = JObject.Parse(req["data"] ?? "{}");
            int spid = (int?)p["spid"] ?? req.Spid;
            string sid = (string)p["sid"] ?? req.Sid.ToString();
            if ((string)p["opertype"] == "2")
            {
                return Ok(store.Rows("select d.productid, max(d.productcode) as productcode, max(d.productname) as productname, max(d.unit) as productunit, " +
                    "max(d.spec) as productsize, max(pr.sellprice) as price, sum(d.qty) as saleqty, ifnull((select sum(qty) from t_kc_batch_total k where k.spid = @spid and k.sid = @sid and k.productid = d.productid),0) as stockqty, " +
                    "max(pr.maxstock) as maxstockqty, max(pr.minstock) as minstockqty, round(sum(d.qty) / max(1, julianday(@dte) - julianday(@dts)), 2) as saleqtybyday, " +
                    "max(0, round(sum(d.qty) / max(1, julianday(@dte) - julianday(@dts)) * @days, 0) - ifnull((select sum(qty) from t_kc_batch_total k where k.spid = @spid and k.sid = @sid and k.productid = d.productid),0)) as qty " +
                    "from t_sale_master m join t_sale_detail d on m.spid = d.spid and m.sid = d.sid and m.saleid = d.saleid left join t_bi_product pr on pr.spid = d.spid and pr.productid = d.productid " +
                    "where m.spid = @spid and m.sid = @sid and m.status = 1 and m.billdate >= @dts and m.billdate <= @dte group by d.productid",
                    "@spid", spid, "@sid", sid, "@dts", (string)p["dts"], "@dte", (string)p["dte"], "@days", (decimal?)p["cgdays"] ?? 0));
            }
            return Ok(store.Rows("select * from (select pr.productid, pr.barcode, pr.name, pr.size, pr.unit, pr.sellprice, " +
                "pr.maxstock - ifnull((select sum(qty) from t_kc_batch_total k where k.spid = pr.spid and k.sid = @sid and k.productid = pr.productid),0) as appqty, " +
                "ifnull((select sum(qty) from t_kc_batch_total k where k.spid = pr.spid and k.sid = @sid and k.productid = pr.productid),0) as stock, pr.minstock, pr.typeid, pr.vendorid " +
                "from t_bi_product pr where pr.spid = @spid and pr.status = 1 and ifnull(pr.stockflag,0) = 1) t " +
                "where t.stock < t.minstock and t.appqty > 0 and (@typeid = '' or t.typeid = @typeid) and (@supid = '' or t.vendorid = @supid)",
                "@spid", spid, "@sid", sid, "@typeid", (string)p["typeid"] ?? "", "@supid", (string)p["supid"] ?? ""));
        }

        /// <summary>Stock of the store's products (zerostock 1 keeps products without stock), page of limit rows, with totals.</summary>
        private static JObject StockCheck(Request req)
        {
            int page = req.Int("page"), limit = req.Int("limit");
            if (limit <= 0) limit = 5000;
            string sql = "select * from (select p.productid, p.name, p.barcode, p.typeid, ifnull(t.name,'') as typename, p.size, p.unit, p.code, p.helpcode, p.inprice, p.sellprice, " +
                "ifnull((select sum(qty) from t_kc_batch_total k where k.spid = p.spid and k.sid = @sid and k.productid = p.productid),0) as dckc " +
                "from t_bi_product p left join t_bi_type t on t.spid = p.spid and t.typeid = p.typeid where p.spid = @spid and p.status = 1) s where (@zero = '1' or s.dckc <> 0)";
            JArray all = store.Rows(sql + " order by s.productid", "@spid", req.Spid, "@sid", req.Sid, "@zero", req["zerostock"]);
            JArray rows = new JArray(all.Skip(Math.Max(page - 1, 0) * limit).Take(limit));
            int no = Math.Max(page - 1, 0) * limit;
            foreach (JObject r in rows) r["rowno"] = ++no;
            Func<string, decimal> sum = col => all.Sum(r => ((decimal?)r["dckc"] ?? 0) * (col == null ? 1 : ((decimal?)r[col] ?? 0)));
            return Ok(rows, new JObject { ["sumqty"] = sum(null), ["sumamt"] = sum("inprice"), ["sumsaleqty"] = sum(null), ["sumsaleamt"] = sum("sellprice") });
        }

        private static JArray MallOrders(Request req, string where, object[] args)
        {
            JArray list = store.Rows("select * from t_mall_order_master where sid = @sid and " + where + " order by createtime desc",
                new object[] { "@sid", req.Sid }.Concat(args).ToArray());
            foreach (JObject m in list)
            {
                m["detailList"] = store.Rows("select * from t_mall_order_detail where mbillid = @b", "@b", m["billid"]);
                m["payList"] = store.Rows("select * from wx_pay_recode where mbillid = @b", "@b", m["billid"]);
            }
            return list;
        }

        private static JObject MallFinished(Request req)
        {
            int page = req.Int("page"), size = req.Int("pagesize");
            if (size <= 0) size = 20;
            object[] args = { "@s", req["startdate"], "@e", req["enddate"], "@c", "%" + req["code"] + "%" };
            string where = "orderstatus <> 1 and createtime >= @s and createtime <= @e and (billno like @c or ifnull(takecode,'') like @c or ifnull(vipno,'') like @c)";
            JArray all = MallOrders(req, where, args);
            return Ok(new JObject { ["list"] = new JArray(all.Skip(Math.Max(page - 1, 0) * size).Take(size)), ["count"] = all.Count });
        }

        /// <summary>Moves an order on: the client's orderstatus must still be current; status 1 (accept) makes it 2, any other status is taken as sent.</summary>
        private static JObject MallUpdateStatus(Request req)
        {
            JObject m = store.Row("select * from t_mall_order_master where sid = @sid and billid = @b", "@sid", req.Sid, "@b", req["billid"]);
            if (m == null) return Fail("订单不存在");
            if (((int?)m["orderstatus"] ?? 0).ToString() != req["orderstatus"]) return Fail("订单状态已变更");
            int status = req.Int("status");
            store.Execute("update t_mall_order_master set orderstatus = @o, oktime = case when @o = 2 then @t else oktime end where sid = @sid and billid = @b",
                "@o", status == 1 ? 2 : status, "@t", Now(), "@sid", req.Sid, "@b", req["billid"]);
            return Ok(MallOrders(req, "billid = @b", new object[] { "@b", req["billid"] })[0]);
        }

        private static JObject CouponQuery(Request req)
        {
            JObject c = store.Row("select fno, amt from t_favourable where spid = @spid and fno = @f and ifnull(status,0) = 0", "@spid", req.Spid, "@f", req["fno"]);
            return c == null ? Fail("此券号无效") : Ok(c);
        }

        private static JObject CouponVerify(Request req)
        {
            using (var tran = store.Begin())
            {
                foreach (JObject v in JArray.Parse(req["data"] ?? "[]"))
                {
                    int n = store.Execute("update t_favourable set status = 1, billno = @b, usetime = @t where spid = @spid and fno = @f and ifnull(status,0) = 0",
                        "@b", v["billno"], "@t", Now(), "@spid", req.Spid, "@f", v["fno"]);
                    if (n == 0) return Fail("优惠券[" + v["fno"] + "]无效或已使用");
                }
                tran.Commit();
            }
            return Ok();
        }
    }
}
