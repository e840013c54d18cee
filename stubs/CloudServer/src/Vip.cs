// Stands in for the cloud server's member service (/vip/*, /sale/queryVipPointSet.do): members
// kept in the replacement's own t_vip_info, every money change written to t_vip_money_detail
// (opertype as VipOperateType: 1 top-up, 2 stored-value deduction, 5 issue, 6 card refund,
// 11 points to money), stored-count balances in t_vip_cardnum_total, goods left in t_vip_leave_item.
// cardstatus: 1 normal, 2 lost, 3 invalid.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace CloudServer
{
    public static partial class Server
    {
        private const string MemberEmpty = "没有符合条件的会员";

        private static void AddVipRoutes(Dictionary<string, Func<Request, JObject>> r)
        {
            r["/vip/query.do"] = VipQuery;
            r["/vip/queryvipid.do"] = req => Member(req, req["vipid"]) == null ? Fail(MemberEmpty) : MemberReply(req, req["vipid"]);
            r["/vip/getvipinfo.do"] = VipGetInfo;
            r["/vip/addvip.do"] = VipAdd;
            r["/vip/modify.do"] = VipModify;
            r["/vip/add.do"] = VipTopUp;
            r["/vip/batchadd.do"] = VipBatchTopUp;
            r["/vip/queryVipRule.do"] = VipRule;
            r["/vip/pay.do"] = VipPay;
            r["/vip/unpay.do"] = VipUnPay;
            r["/vip/overmoney.do"] = VipOverMoney;
            r["/vip/smallchange.do"] = req => Money(req, req["vipid"], 1, req.Dec("amt"), 0, 0, "", "", req["billno"], "零钱转储值");
            r["/vip/refund.do"] = VipRefund;
            r["/vip/refundAmt.do"] = req => { JObject m = Member(req, req["vipid"]); return m == null ? Fail(MemberEmpty) : Ok(null, (decimal?)m["nowmoney"] ?? 0); };
            r["/vip/point.do"] = req => Points(req, req["vipid"], req.Dec("point"), 0, 0, req["memo"]);
            r["/vip/querypoint2amt.do"] = VipQueryPoint2Amt;
            r["/vip/point2amt.do"] = req => Points(req, req["vipid"], -req.Dec("point"), req.Dec("amt"), 11, req["memo"]);
            r["/vip/point2product.do"] = req => Points(req, req["vipid"],
                -JArray.Parse(req["data"] ?? "[]").Sum(g => ((decimal?)g["decpoint"] ?? 0) * ((decimal?)g["qty"] ?? 1)), 0, 0, "积分兑换商品");
            r["/vip/changepwd.do"] = VipChangePwd;
            r["/vip/reissue.do"] = VipReissue;
            r["/vip/lost.do"] = req => CardStatus(req, 2, 1);
            r["/vip/unlost.do"] = req => CardStatus(req, 1, 2);
            r["/vip/invalid.do"] = req => CardStatus(req, 3, null);
            r["/vip/updateCardnum.do"] = VipBuyCardNum;
            r["/vip/paynum.do"] = req => CardNum(req, "decnum", 1);
            r["/vip/refundnum.do"] = req => CardNum(req, "decnum", -1);
            r["/vip/refundcardnum.do"] = req => CardNum(req, "refundnum", 1);
            r["/vip/leavesave.do"] = req => Leave(req, "addnum");
            r["/vip/leaveget.do"] = req => Leave(req, "decnum");
            r["/vip/updateurl.do"] = req => store.Execute("update t_vip_info set imageurl = @u, updatetime = @t where spid = @spid and vipid = @v",
                "@u", req["url"], "@t", Now(), "@spid", req.Spid, "@v", req["vipid"]) > 0 ? Ok() : Fail(MemberEmpty);
            r["/sale/queryVipPointSet.do"] = req => Ok(store.Rows("select * from t_vip_gift_set where spid = @spid and status = 1 " +
                "and (starttime is null or starttime <= @t) and (endtime is null or endtime >= @t)", "@spid", req.Spid, "@t", Now()));
        }

        /// <summary>Members of a chain that shares them (sys_store.vipflag = 1) are kept under sid = spid.</summary>
        private static int VipSid(Request req)
        {
            object flag = store.Scalar("select vipflag from sys_store where id = @sid", "@sid", req.Sid);
            return flag != null && Convert.ToInt32(flag) == 1 ? req.Spid : req.Sid;
        }

        private const string MemberSelect = "select a.*, ifnull(b.name,'') as typename, b.salelimittype, b.salelimitset, b.isvipmoney " +
            "from t_vip_info a left join t_vip_type b on a.spid = b.spid and a.typeid = b.typeid where a.spid = @spid and a.sid = @vsid ";

        private static JObject Member(Request req, string vipid)
        {
            return store.Row(MemberSelect + "and a.vipid = @v", "@spid", req.Spid, "@vsid", VipSid(req), "@v", vipid);
        }

        private static JArray CardTotals(Request req, string vipid)
        {
            return store.Rows("select * from t_vip_cardnum_total where spid = @spid and vipid = @v and status = 1", "@spid", req.Spid, "@v", vipid);
        }

        private static JObject MemberReply(Request req, string vipid)
        {
            return Ok(Member(req, vipid), CardTotals(req, vipid));
        }

        private static JObject ListReply(Request req, JArray list)
        {
            if (list.Count == 0) return Fail(MemberEmpty);
            return Ok(list, CardTotals(req, (string)list[0]["vipid"]));
        }

        private static JObject VipQuery(Request req)
        {
            int page = req.Int("page"), size = req.Int("pagesize");
            if (size <= 0) size = 50;
            JArray list = store.Rows(MemberSelect + "and a.status = 1 and (a.vipno like @c or a.mobile like @c or a.vipname like @c or a.rfcardid like @c) " +
                "order by a.vipno limit @size offset @off", "@spid", req.Spid, "@vsid", VipSid(req), "@c", "%" + req["cond"] + "%",
                "@size", size, "@off", Math.Max(page - 1, 0) * size);
            return ListReply(req, list);
        }

        /// <summary>searchtype 1 and 2 as the client's own exact lookup (QueryVIPByCodeAccurately): the IC card id first when
        /// rfcardflag = 1, then member id or card number, then mobile, the first that finds any; 3 mobile, 4 name.</summary>
        private static JObject VipGetInfo(Request req)
        {
            string[] conds;
            switch (req["searchtype"])
            {
                case "1":
                case "2": conds = new[] { req["rfcardflag"] == "1" ? "a.rfcardid = @k" : null, "(a.vipid = @k or a.vipno = @k)", "a.mobile = @k" }; break;
                case "3": conds = new[] { "a.mobile = @k" }; break;
                default: conds = new[] { "a.vipname = @k" }; break;
            }
            JArray list = new JArray();
            foreach (string cond in conds.Where(c => c != null && list.Count == 0))
            {
                list = store.Rows(MemberSelect + "and a.status = 1 and " + cond, "@spid", req.Spid, "@vsid", VipSid(req), "@k", req["seachkey"]);
            }
            return ListReply(req, list);
        }

        private static void MoneyLog(Request req, JObject m, int opertype, decimal add, decimal give, decimal dec, string payid, string payname, string billno, string memo)
        {
            store.Insert("t_vip_money_detail", new JObject
            {
                ["spid"] = req.Spid, ["sid"] = req.Sid, ["vipid"] = m["vipid"], ["vipno"] = m["vipno"], ["vipname"] = m["vipname"],
                ["opertype"] = opertype, ["billno"] = billno, ["addmoney"] = add, ["givemoney"] = give, ["decmoney"] = dec,
                ["endmoney"] = m["nowmoney"], ["payid"] = payid, ["payname"] = payname, ["memo"] = memo, ["operid"] = req["operid"], ["createtime"] = Now()
            });
        }

        private static JObject VipAdd(Request req)
        {
            JObject m = JObject.Parse(req["data"] ?? "{}");
            if (string.IsNullOrWhiteSpace((string)m["vipno"])) return Fail("会员卡号不能为空");
            if (store.Scalar("select 1 from t_vip_info where spid = @spid and vipno = @no", "@spid", req.Spid, "@no", m["vipno"]) != null)
            {
                return Fail("会员卡号[" + m["vipno"] + "]已存在");
            }
            decimal amt = req.Dec("amt"), payamt = req.Dec("payamt");
            string vipid = NewId("V");
            m["vipid"] = vipid;
            m["spid"] = req.Spid;
            m["sid"] = VipSid(req);
            m["issuesid"] = req.Sid;
            m["status"] = 1;
            m["cardstatus"] = 1;
            m["nowmoney"] = amt;
            m["alladdmoney"] = amt;
            m["nowpoint"] = (decimal?)m["nowpoint"] ?? 0;
            m["allsalemoney"] = 0;
            m["overmoney"] = 0;
            if (!string.IsNullOrEmpty(req["rfcardid"])) m["rfcardid"] = req["rfcardid"];
            if (!string.IsNullOrEmpty(req["jscardid"])) m["jscardid"] = req["jscardid"];
            m["createtime"] = m["updatetime"] = Now();
            store.InsertNumbered("t_vip_info", m);
            MoneyLog(req, Member(req, vipid), 5, payamt, amt - payamt, 0, req["payid"], req["payname"], req["billno"], "会员发行");
            return MemberReply(req, vipid);
        }

        private static readonly string[] Protected = { "id", "spid", "sid", "vipid", "nowmoney", "nowpoint", "alladdmoney", "allsalemoney", "overmoney", "status", "cardstatus", "createtime" };

        private static JObject VipModify(Request req)
        {
            JObject m = JObject.Parse(req["data"] ?? "{}");
            string vipid = (string)m["vipid"];
            if (Member(req, vipid) == null) return Fail(MemberEmpty);
            foreach (string p in Protected) m.Remove(p);
            m["updatetime"] = Now();
            store.Update("t_vip_info", m, "spid = @spid and vipid = @v", "@spid", req.Spid, "@v", vipid);
            return MemberReply(req, vipid);
        }

        /// <summary>Adds to (or, negative, takes from) the stored value and writes the log line.</summary>
        private static JObject Money(Request req, string vipid, int opertype, decimal add, decimal give, decimal dec, string payid, string payname, string billno, string memo)
        {
            JObject m = Member(req, vipid);
            if (m == null) return Fail(MemberEmpty);
            if ((int?)m["status"] != 1 || (int?)m["cardstatus"] != 1) return Fail("会员卡状态异常，不能操作");
            decimal now = (decimal?)m["nowmoney"] ?? 0;
            if (now + add + give - dec < 0) return Fail("会员余额不足");
            store.Execute("update t_vip_info set nowmoney = ifnull(nowmoney,0) + @d, alladdmoney = ifnull(alladdmoney,0) + @a, " +
                "allsalemoney = ifnull(allsalemoney,0) + @s, lastsaledate = case when @s <> 0 then @t else lastsaledate end, updatetime = @t where spid = @spid and vipid = @v",
                "@d", add + give - dec, "@a", add + give, "@s", opertype == 2 ? dec : 0, "@t", Now(), "@spid", req.Spid, "@v", vipid);
            MoneyLog(req, Member(req, vipid), opertype, add, give, dec, payid, payname, billno, memo);
            return MemberReply(req, vipid);
        }

        private static JObject VipTopUp(Request req)
        {
            JObject reply = Money(req, req["vipid"], 1, req.Dec("payamt"), req.Dec("giveamt"), 0, req["payid"], req["payname"], req["billno"], req["memo"]);
            if ((string)reply["flag"] == "1" && req.Dec("point") != 0) return Points(req, req["vipid"], req.Dec("point"), 0, 0, req["memo"]);
            return reply;
        }

        private static JObject VipBatchTopUp(Request req)
        {
            using (var tran = store.Begin())
            {
                foreach (JObject m in JArray.Parse(req["data"] ?? "[]"))
                {
                    decimal pay = (decimal?)m["payamt"] ?? 0;
                    JObject reply = Money(req, (string)m["vipid"], 1, pay != 0 ? pay : req.Dec("payamt"), req.Dec("giveamt"), 0, req["payid"], req["payname"], req["billno"], req["memo"]);
                    if ((string)reply["flag"] != "1") return reply;
                }
                tran.Commit();
            }
            return Ok();
        }

        /// <summary>The recharge rule of the member type covering amt: rechargetype 1 gives rechargeset as money, otherwise rechargeset percent of amt.</summary>
        private static JObject VipRule(Request req)
        {
            decimal amt = req.Dec("amt");
            JObject rule = store.Row("select * from t_vip_recharge_scope where spid = @spid and typeid = @t and status = 1 and ifnull(stopflag,0) = 0 " +
                "and frommoney <= @a and (ifnull(tomoney,0) = 0 or tomoney >= @a) order by frommoney desc", "@spid", req.Spid, "@t", req["typeid"], "@a", amt);
            if (rule == null) return Ok(new JObject { ["giveamt"] = 0, ["rechargpoint"] = 0, ["id"] = "" });
            decimal set = (decimal?)rule["rechargeset"] ?? 0;
            return Ok(new JObject
            {
                ["giveamt"] = (int?)rule["rechargetype"] == 1 ? set : Math.Round(amt * set / 100, 2),
                ["rechargpoint"] = (decimal?)rule["rechargpoint"] ?? 0,
                ["id"] = rule["id"]
            });
        }

        private static JObject VipPay(Request req)
        {
            decimal payamt = req.Dec("payamt");
            if (payamt == 0) return Fail("消费金额无效");
            // a negative amount (ReturnBusiness.ReturnMoney) is money given back to the member
            return Money(req, req["vipid"], 2, 0, 0, payamt, req["payid"], req["payname"], req["billno"], payamt > 0 ? "储值消费" : "退货退还储值");
        }

        /// <summary>Gives back a stored-value payment of the bill; no more than was paid on it and not yet given back.</summary>
        private static JObject VipUnPay(Request req)
        {
            decimal payamt = req.Dec("payamt");
            object paid = store.Scalar("select sum(decmoney) from t_vip_money_detail where spid = @spid and vipid = @v and billno = @b and opertype = 2",
                "@spid", req.Spid, "@v", req["vipid"], "@b", req["billno"]);
            if (payamt <= 0 || paid == null || Convert.ToDecimal(paid) < payamt) return Fail("单据[" + req["billno"] + "]没有可撤销的储值消费");
            JObject m = Member(req, req["vipid"]);
            if (m == null) return Fail(MemberEmpty);
            store.Execute("update t_vip_info set nowmoney = ifnull(nowmoney,0) + @p, allsalemoney = ifnull(allsalemoney,0) - @p, updatetime = @t where spid = @spid and vipid = @v",
                "@p", payamt, "@t", Now(), "@spid", req.Spid, "@v", req["vipid"]);
            MoneyLog(req, Member(req, req["vipid"]), 2, 0, 0, -payamt, req["payid"], req["payname"], req["billno"], "储值消费撤销");
            return MemberReply(req, req["vipid"]);
        }

        private static JObject VipOverMoney(Request req)
        {
            JObject m = Member(req, req["vipid"]);
            if (m == null) return Fail(MemberEmpty);
            if ((int?)m["overflag"] != 1) return Fail("会员未启用[欠款消费]，不允许挂账");
            store.Execute("update t_vip_info set overmoney = ifnull(overmoney,0) + @p, allsalemoney = ifnull(allsalemoney,0) + @p, lastsaledate = @t, updatetime = @t where spid = @spid and vipid = @v",
                "@p", req.Dec("payamt"), "@t", Now(), "@spid", req.Spid, "@v", req["vipid"]);
            return MemberReply(req, req["vipid"]);
        }

        private static JObject VipRefund(Request req)
        {
            JObject reply = Money(req, req["vipid"], 6, 0, 0, req.Dec("payamt"), req["payid"], req["payname"], "", "会员退卡");
            if ((string)reply["flag"] != "1") return reply;
            store.Execute("update t_vip_info set cardstatus = 3, refunddate = @t where spid = @spid and vipid = @v", "@t", Now(), "@spid", req.Spid, "@v", req["vipid"]);
            return MemberReply(req, req["vipid"]);
        }

        /// <summary>Adds points (negative takes them, never below zero) and optionally money (points to stored value).</summary>
        private static JObject Points(Request req, string vipid, decimal point, decimal amt, int opertype, string memo)
        {
            JObject m = Member(req, vipid);
            if (m == null) return Fail(MemberEmpty);
            if (((decimal?)m["nowpoint"] ?? 0) + point < 0) return Fail("会员积分不足");
            store.Execute("update t_vip_info set nowpoint = ifnull(nowpoint,0) + @p, nowmoney = ifnull(nowmoney,0) + @a, alladdmoney = ifnull(alladdmoney,0) + @a, updatetime = @t where spid = @spid and vipid = @v",
                "@p", point, "@a", amt, "@t", Now(), "@spid", req.Spid, "@v", vipid);
            if (amt != 0) MoneyLog(req, Member(req, vipid), opertype, 0, amt, 0, "", "", req["billno"], memo);
            return MemberReply(req, vipid);
        }

        private static JObject VipQueryPoint2Amt(Request req)
        {
            JObject type = store.Row("select * from t_vip_type where spid = @spid and typeid = @t", "@spid", req.Spid, "@t", req["typeid"]);
            decimal use = type == null ? 0 : (decimal?)type["potoamtusepoint"] ?? 0;
            if (type == null || (int?)type["potoamtfalg"] != 1 || use <= 0) return Fail("该会员类型不允许积分兑换储值");
            return Ok(Math.Floor(req.Dec("point") / use) * ((decimal?)type["potoamtgetmoney"] ?? 0));
        }

        private static JObject VipChangePwd(Request req)
        {
            JObject m = Member(req, req["vipid"]);
            if (m == null) return Fail(MemberEmpty);
            if (((string)m["password"] ?? "") != (req["pwd"] ?? "")) return Fail("原密码错误");
            store.Execute("update t_vip_info set password = @p, updatetime = @t where spid = @spid and vipid = @v", "@p", req["newpwd"], "@t", Now(), "@spid", req.Spid, "@v", req["vipid"]);
            return MemberReply(req, req["vipid"]);
        }

        private static JObject VipReissue(Request req)
        {
            if (Member(req, req["vipid"]) == null) return Fail(MemberEmpty);
            if (store.Scalar("select 1 from t_vip_info where spid = @spid and vipno = @no and vipid <> @v", "@spid", req.Spid, "@no", req["newvipno"], "@v", req["vipid"]) != null)
            {
                return Fail("会员卡号[" + req["newvipno"] + "]已存在");
            }
            store.Execute("update t_vip_info set vipno = @no, rfcardid = @rf, cardstatus = 1, updatetime = @t where spid = @spid and vipid = @v",
                "@no", req["newvipno"], "@rf", req["rfcardid"], "@t", Now(), "@spid", req.Spid, "@v", req["vipid"]);
            return MemberReply(req, req["vipid"]);
        }

        private static JObject CardStatus(Request req, int to, int? from)
        {
            JObject m = Member(req, req["vipid"]);
            if (m == null) return Fail(MemberEmpty);
            if (from != null && (int?)m["cardstatus"] != from) return Fail("会员卡状态不符，不能操作");
            store.Execute("update t_vip_info set cardstatus = @c, updatetime = @t where spid = @spid and vipid = @v", "@c", to, "@t", Now(), "@spid", req.Spid, "@v", req["vipid"]);
            return MemberReply(req, req["vipid"]);
        }

        /// <summary>Buys a stored-count package: each line adds cardnum uses of a product.</summary>
        private static JObject VipBuyCardNum(Request req)
        {
            JObject m = Member(req, req["vipid"]);
            if (m == null) return Fail(MemberEmpty);
            foreach (JObject line in JArray.Parse(req["detailList"] ?? "[]"))
            {
                string productid = (string)line["productid"];
                decimal num = (decimal?)line["cardnum"] ?? 0;
                string sent = (string)line["validdate"];   // the client works it out from validflag (1 permanent, 2 days, 3 set date)
                string validdate = (int?)line["validflag"] == 1 || string.IsNullOrEmpty(sent) ? null : DateTime.Parse(sent).ToString(TimeFormatDay);
                int n = store.Execute("update t_vip_cardnum_total set addnum = ifnull(addnum,0) + @n, validdate = ifnull(@d, validdate), updatetime = @t where spid = @spid and vipid = @v and productid = @p and status = 1",
                    "@n", num, "@d", validdate, "@t", Now(), "@spid", req.Spid, "@v", req["vipid"], "@p", productid);
                if (n == 0)
                {
                    JObject product = store.Row("select code, barcode, name, sellprice from t_bi_product where spid = @spid and productid = @p", "@spid", req.Spid, "@p", productid) ?? new JObject();
                    store.InsertNumbered("t_vip_cardnum_total", new JObject
                    {
                        ["spid"] = req.Spid, ["sid"] = req.Sid, ["vipid"] = m["vipid"], ["vipno"] = m["vipno"], ["vipname"] = m["vipname"], ["productid"] = productid,
                        ["addnum"] = num, ["decnum"] = 0, ["refundnum"] = 0, ["validflag"] = line["validflag"], ["validdate"] = validdate, ["status"] = 1,
                        ["name"] = product["name"] ?? line["productname"], ["code"] = product["code"], ["barcode"] = product["barcode"], ["sellprice"] = product["sellprice"],
                        ["createtime"] = Now(), ["updatetime"] = Now()
                    });
                }
            }
            return MemberReply(req, req["vipid"]);
        }
        private const string TimeFormatDay = "yyyy-MM-dd 23:59:59";

        /// <summary>Uses (sign 1) or gives back (sign -1) stored counts: data lines {productid, qty}.</summary>
        private static JObject CardNum(Request req, string column, int sign)
        {
            if (Member(req, req["vipid"]) == null) return Fail(MemberEmpty);
            using (var tran = store.Begin())
            {
                foreach (JObject line in JArray.Parse(req["data"] ?? "[]"))
                {
                    decimal qty = Convert.ToDecimal((string)line["qty"] ?? "0", System.Globalization.CultureInfo.InvariantCulture) * sign;
                    JObject total = store.Row("select * from t_vip_cardnum_total where spid = @spid and vipid = @v and productid = @p and status = 1",
                        "@spid", req.Spid, "@v", req["vipid"], "@p", line["productid"]);
                    if (total == null) return Fail("会员没有商品[" + line["productid"] + "]的次数");
                    decimal left = ((decimal?)total["addnum"] ?? 0) - ((decimal?)total["decnum"] ?? 0) - ((decimal?)total["refundnum"] ?? 0);
                    if (qty > left || ((decimal?)total[column] ?? 0) + qty < 0) return Fail("商品[" + line["productid"] + "]次数不足");
                    store.Execute("update t_vip_cardnum_total set " + column + " = ifnull(" + column + ",0) + @q, updatetime = @t where id = @id and vipid = @v and productid = @p",
                        "@q", qty, "@t", Now(), "@id", total["id"], "@v", req["vipid"], "@p", line["productid"]);
                }
                tran.Commit();
            }
            return MemberReply(req, req["vipid"]);
        }

        /// <summary>Goods left in the store (addnum) or taken back (decnum): data lines {productid, qty}; replies the member's items.</summary>
        private static JObject Leave(Request req, string column)
        {
            JObject m = Member(req, req["vipid"]);
            if (m == null) return Fail(MemberEmpty);
            using (var tran = store.Begin())
            {
                foreach (JObject line in JArray.Parse(req["data"] ?? "[]"))
                {
                    decimal qty = Convert.ToDecimal((string)line["qty"] ?? "0", System.Globalization.CultureInfo.InvariantCulture);
                    JObject item = store.Row("select * from t_vip_leave_item where spid = @spid and sid = @sid and vipid = @v and productid = @p and status = 1",
                        "@spid", req.Spid, "@sid", req.Sid, "@v", req["vipid"], "@p", line["productid"]);
                    if (column == "decnum" && (item == null || ((decimal?)item["addnum"] ?? 0) - ((decimal?)item["decnum"] ?? 0) < qty))
                    {
                        return Fail("商品[" + line["productid"] + "]存货不足");
                    }
                    if (item == null)
                    {
                        store.Insert("t_vip_leave_item", new JObject { ["spid"] = req.Spid, ["sid"] = req.Sid, ["vipsid"] = m["sid"], ["vipid"] = req["vipid"], ["vipno"] = req["vipno"],
                            ["productid"] = line["productid"], ["addnum"] = qty, ["decnum"] = 0, ["status"] = 1, ["billno"] = req["billno"], ["updatetime"] = Now() });
                    }
                    else
                    {
                        store.Execute("update t_vip_leave_item set " + column + " = ifnull(" + column + ",0) + @q, updatetime = @t where rowid = (select rowid from t_vip_leave_item where spid = @spid and sid = @sid and vipid = @v and productid = @p and status = 1)",
                            "@q", qty, "@t", Now(), "@spid", req.Spid, "@sid", req.Sid, "@v", req["vipid"], "@p", line["productid"]);
                    }
                }
                tran.Commit();
            }
            return Ok(store.Rows("select a.*, ifnull(b.code,'') as code, ifnull(b.name,'') as name from t_vip_leave_item a left join t_bi_product b on a.spid = b.spid and a.productid = b.productid " +
                "where a.spid = @spid and a.vipid = @v and a.status = 1", "@spid", req.Spid, "@v", req["vipid"]));
        }
    }
}
