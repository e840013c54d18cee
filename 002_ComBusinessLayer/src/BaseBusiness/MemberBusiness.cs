/*
 * Runs member (VIP) operations for a point-of-sale client, mostly by posting form fields to
 * endpoints under Constants.SERVER_URL through ClientSynBusiness.ZMHttpRequest and reading the
 * JSON reply's success flag, "data", "otherdata" and "retmsg" into a BusunessResult. After a
 * successful server write, the returned member is written to the local t_vip_info table by
 * UpdateVipInfo, and money movements are logged locally by InsertVipMoney. Local lookups build SQL
 * scoped by spid and by the GetShareVIPSql fragment. When systemParam.IsOnline is false, lookups
 * answer from local data only. GetMemberPrice and GetMemberPoint work out prices and points from
 * member type, product, birthday and member-day settings.
 */
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Models.ReportCTModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer;
using SeviceLayer.DbService;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;

namespace ComBusinessLayer.BaseBusiness
{

    /// <summary>
    /// 会员相关业务逻辑类
    /// </summary>
    public class MemberBusiness : IMemberBusiness
    {

        /// <summary>
        /// 获得列表信息
        /// </summary>
        /// <param name="code">输入字符</param>
        /// <param name="pageno">页码</param>
        /// <param name="pagesize">每页大小</param>
        /// <param name="accurately">accurately  精确查询模式，客户端进行查询，客户端没有，再通过服务器查询</param>
        /// <param name="localExists">精确查询 客户端是否已经加载会员数据</param>
        /// <returns></returns>
        public BusunessResult GetMemberList(string code, string pageno, string pagesize, bool accurately, bool localExists)
        {
            // The flags start as failure and become true only when the server reply passes
            // isSuccess. The offline and single-local-hit branches return early with their own
            // results. code must be non-null, because IndexOf is called on it first.
            bool operSuccess = false;
            string operMessage = "";
            // Before branching, code is cut at its first '&' only when '&' is past position 0. For
            // example "1001&abc" becomes "1001", but "&1001" is kept whole because IndexOf returns
            // 0.
            List<MemberInfoModel> list = new List<MemberInfoModel>();
            //exact ，精确查询时是否先从本机数据库加载数据
            if (code.IndexOf("&") > 0)
            {
                //指纹传过来有&符号要截取
                code = code.Substring(0, code.IndexOf("&"));
            }
            // In exact mode, an offline client searches only the local exact cascade. An online
            // client skips local data and asks the server's exact lookup, passing searchtype 1
            // when the caller says member data is already loaded locally and 2 otherwise.
            if (accurately)
            {
                //离线模式
                if (!CommBusiness.systemParam.IsOnline)
                {
                    // Offline, the local rfcardid/vipno/mobile/vipname cascade is the only source,
                    // and the result counts as success even when the list is empty.
                    list = QueryVIPByCodeAccurately<MemberInfoModel>(code);
                    return new BusunessResult(true, operMessage, list);
                }
                if (localExists)
                {
                    // GetMemberInfoAccurately caches a single returned member locally, so the
                    // caller gets server-fresh data.
                    return GetMemberInfoAccurately(code, 1);
                }
                else
                {
                    // Same server lookup with searchtype 2; only the number sent differs between
                    // the two branches.
                    return GetMemberInfoAccurately(code, 2);
                }
            }
            else
            {
                //如果是在线模式，加载本地会员数据，如果有，则不进行服务器查询
                list = QueryVIPByCodeAccurately<MemberInfoModel>(code);
                // Non-exact mode tries exact local matches first and falls back to a LIKE search
                // over card id, mobile, number and name only when nothing exact was found.
                if (list == null || list.Count <= 0)
                {
                    list = QueryVIPByCode<MemberInfoModel>(code);
                }
                // Offline, the local exact or fuzzy results are returned as success, even if
                // empty, and the server is never contacted.
                if (!CommBusiness.systemParam.IsOnline)
                {
                    return new BusunessResult(true, operMessage, list);
                }
                // Online with exactly one local match, the server is asked by that member's vipid
                // rather than the typed text, so the stored record is refreshed. Zero or several
                // local matches fall through to the paged server query below.
                if (list != null && list.Count() == 1)
                {
                    return GetMemberInfoAccurately(list[0].vipid, 1);
                }
            }
            // Paged server search: cond is the trimmed input, and page and pagesize are passed
            // through as strings without checking. If this block throws, list still holds the
            // local results.
            try
            {
                // Each key is added once. Dictionary.Add would throw on a duplicate key, and the
                // catch would then turn that into the message.
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("cond", code);
                dic.Add("page", pageno);
                dic.Add("pagesize", pagesize);
                string url = Constants.SERVER_URL + "/vip/query.do";
                string httpresult = ClientSynBusiness.ZMHttpRequest(url, dic);

                if (!string.IsNullOrWhiteSpace(httpresult))
                {
                    // The reply must be a JSON object. Any other shape makes the cast throw, and
                    // the catch reports the exception message with operSuccess still false.
                    JObject jo = (JObject)JsonConvert.DeserializeObject(httpresult, ClientSynBusiness.JsonSeriSetting);
                    // isSuccess alone decides success. A successful reply with an empty "data"
                    // still returns success, carrying the local list unchanged.
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        operSuccess = true;
                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            // Server rows replace the local list entirely rather than being merged
                            // with it.
                            list = JsonConvert.DeserializeObject<List<MemberInfoModel>>(jo["data"].ToString());
                            // "otherdata" holds count-card totals and is attached only to the
                            // first member. An empty JSON array "[]" or a missing or blank value
                            // leaves CardNumList untouched.
                            if (jo["otherdata"] != null && !string.IsNullOrWhiteSpace(jo["otherdata"].ToString())
                                && jo["otherdata"].ToString() != "[]" && list != null && list.Count > 0)
                            {
                                list[0].CardNumList = JsonConvert.DeserializeObject<List<t_vip_cardnum_total_Model>>(jo["otherdata"].ToString()).ToList();
                            }
                            // Only a single server match is written to the local member table.
                            // Multi-row result pages are shown to the caller but not cached.
                            if (list.Count() == 1)
                            {
                                // The MemberInfoModel is assigned to a t_vip_info_Model variable,
                                // so UpdateVipInfo stores it through its base columns.
                                t_vip_info_Model member = list[0];
                                UpdateVipInfo(member);
                            }
                        }
                    }
                    else
                    {
                        // The server's failure text becomes the message, and list keeps whatever
                        // the earlier local steps produced.
                        operMessage = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // On any exception, success stays false and list holds the local results or any
                // rows already parsed from the server.
                operMessage = ex.Message;
            }
            // Data is a List<MemberInfoModel> on every path, which PubMemberExists relies on when
            // it casts the result.
            return new BusunessResult(operSuccess, operMessage, list);
        }

        /// <summary>
        /// 获得连锁模式的会员过滤条件
        /// </summary>
        /// <param name="prefix">sql语句中的表的前缀，默认为空，仅在需要区分表的场景中使用，面下加.就是t</param>
        /// <returns></returns>
        public string GetShareVIPSql(string prefix = "")
        {
            // Builds the scoping fragment that the local queries append after "and". Without a
            // prefix it reads "sid = N"; with prefix "a" it reads "a.sid = N". The fragment has no
            // parentheses, so callers must join it with "and" only.
            string sidstr = "sid";
            if (!string.IsNullOrWhiteSpace(prefix))
            {
                sidstr = prefix + ".sid";
            }

            // When the store's vipflag is 1, sid is compared with GetSPID(), which puts members
            // across the whole spid in scope. Otherwise it is compared with the current store's
            // GetSID(). For example, with prefix "a", vipflag 0 and GetSID() returning 12, the
            // result is "a.sid = 12".
            if (CommBusiness.systemParam.StoreInfo.vipflag == 1)
            {
                return sidstr + " = " + CommBusiness.GetSPID();
            }
            else
            {
                return sidstr + " = " + CommBusiness.GetSID();
            }
        }

        /// <summary>
        /// 获得会员类别
        /// </summary>
        /// <returns></returns>
        public List<T> QueryVIPTypeList<T>()
        {
            // Lists active member types for the current spid within the share scope. spid is
            // inserted unquoted as a number, and the generic T is filled by DbHelper.ExecuteList
            // column mapping.
            string sql = string.Format("select * from t_vip_type where status = 1 and spid = {0} and {1}", CommBusiness.systemParam.spid.ToString(), this.GetShareVIPSql(""));
            return DbHelper.ExecuteList<T>(sql);
        }

        /// <summary>
        /// 通过会员id，获得会员详细信息
        /// </summary>
        /// <param name="vipid">会员ID</param>
        /// <param name="zero">零售状态  0:非零售状态下数据  1:零售状态下数据</param>
        /// <returns></returns>
        public BusunessResult GetMemberInfo(string vipid, int zero = 0)
        {
            // Offline, the local t_vip_info row is returned with success true, whether or not
            // QueryVIP found one. Online, the server record for vipid is fetched but not written
            // back locally.
            bool operSuccess = false;
            string operMessage = "";
            MemberInfoModel memberModel = new MemberInfoModel();
            //离线模式
            if (!CommBusiness.systemParam.IsOnline)
            {
                // QueryVIP needs an active row in the share scope. Its result for a missing row
                // depends on DbHelper.ExecuteObject.
                memberModel = QueryVIP<MemberInfoModel>(vipid);
                operSuccess = true;
                return new BusunessResult(operSuccess, operMessage, memberModel);
            }

            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("vipid", vipid);
                // zero is sent as "0" or "1" as given, and is not checked against those two
                // values.
                dic.Add("zero", zero.ToString());
                string url = Constants.SERVER_URL + "/vip/queryvipid.do";
                string httpresult = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(httpresult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(httpresult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        operSuccess = true;
                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            // Here "data" is a single JSON object, unlike the list form used by
                            // GetMemberList.
                            memberModel = JsonConvert.DeserializeObject<MemberInfoModel>(jo["data"].ToString());
                            if (jo["otherdata"] != null && !string.IsNullOrWhiteSpace(jo["otherdata"].ToString()))
                            {
                                // Count-card totals are attached when "otherdata" is non-blank.
                                // This path doesn't skip the "[]" case, so an empty array just
                                // yields an empty list.
                                memberModel.CardNumList = JsonConvert.DeserializeObject<List<t_vip_cardnum_total_Model>>(jo["otherdata"].ToString()).ToList();
                            }

                        }
                    }
                    else
                    {
                        operMessage = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                operMessage = ex.Message;
            }
            // When the server sends no data, Data is the empty MemberInfoModel created at the
            // start, not null.
            return new BusunessResult(operSuccess, operMessage, memberModel);
        }

        /// <summary>
        /// 通用查询会员是否存在，code 传入条件值
        /// </summary>
        /// <param name="code">查询条件</param>
        /// <param name="newMember">为true 是返回 -2，没有提示框</param>
        /// <returns>成功 且 model是 0（存在）1（不存在） -1(发生错误)</returns>
        public BusunessResult PubMemberExists(string code, bool newMember = false)
        {
            // Reports existence through Data: 1 when a member is found locally or on the server,
            // -1 when none is found or the lookup fails, and -2 when newMember is set and the
            // server message contains Constants.MemberEmptyWarning.
            bool success = false;
            string message = "";
            int returnType = -1;
            // The same '&' trimming as GetMemberList, applied here so the local exact lookup sees
            // the trimmed code. GetMemberList would trim again harmlessly.
            if (code.IndexOf("&") > 0)
            {
                //指纹传过来有&符号要截取
                code = code.Substring(0, code.IndexOf("&"));
            }
            // Local exact matches count as existing without contacting the server, even when
            // several members match.
            List<MemberInfoModel> list = QueryVIPByCodeAccurately<MemberInfoModel>(code);
            if (list != null && list.Count() > 0)
            {
                success = true;
                returnType = 1;
                return new BusunessResult(success, message, returnType);
            }
            // Server check through GetMemberList in exact mode with localExists false, so online
            // it asks the server with searchtype 2 for the first page of up to 50 rows. Offline,
            // it repeats the local exact search and returns success.
            BusunessResult getMemberRes = GetMemberList(code, "1", "50", true, false);
            if (!getMemberRes.Success)
            {
                // With newMember set, the known "no member" server message yields -2 and an empty
                // message, so the caller can continue creating the member quietly. Any other
                // failure yields -1 with the server or exception text.
                if (newMember && getMemberRes.Message.Contains(Constants.MemberEmptyWarning))
                {
                    success = false;
                    returnType = -2;
                    return new BusunessResult(success, message, returnType);
                }
                else
                {
                    success = false;
                    returnType = -1;
                    message = getMemberRes.Message;
                    return new BusunessResult(success, message, returnType);
                }
            }
            // GetMemberList always puts a List<MemberInfoModel> into Data, which makes this cast
            // match.
            List<MemberInfoModel> list2 = getMemberRes.Data as List<MemberInfoModel>;
            // A successful lookup with no rows counts as "not found": success false, returnType -1
            // and an empty message, which tells it apart from an error that carries text.
            if (list2.Count <= 0)
            {
                success = false;
                returnType = -1;
                return new BusunessResult(success, message, returnType);
            }
            success = true;
            returnType = 1;
            return new BusunessResult(success, message, returnType);
        }

        /// <summary>
        /// 会员新增
        /// </summary>
        /// <param name="model">会员信息</param>
        /// <param name="payway">支付币种信息</param>
        /// <param name="user">销售员</param>
        /// <param name="payamt">付款金额</param>
        /// <param name="amt">账户余额</param>
        /// <param name="billno">新单号</param>
        /// <param name="jscardid">卡片唯一标识</param>
        /// <returns></returns>
        public BusunessResult MemberAdd(MemberInfoModel model, t_payway_info_Model payway, sys_user_Model user, decimal payamt, decimal amt, string billno, string jscardid)
        {
            // Validation runs in order: null model, then vipno, vipname and typeid. The first
            // failure returns its message with the input model, before any network call.
            bool operSuccess = false;
            string operMessage = "";
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            if (string.IsNullOrWhiteSpace(model.vipno))
            {
                return new BusunessResult(false, "请输入会员编号!", model);
            }
            if (string.IsNullOrWhiteSpace(model.vipname))
            {
                return new BusunessResult(false, "请输入会员名称!", model);
            }
            if (string.IsNullOrWhiteSpace(model.typeid))
            {
                return new BusunessResult(false, "请选择会员分类!", model);
            }
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                // The whole member model goes to the server as one JSON field "data". Its property
                // names must match what the addvip endpoint expects.
                dic.Add("data", JsonConvert.SerializeObject(model));
                // A missing payway or sales user is sent as empty strings, so the member can still
                // be created without a payment or salesperson.
                dic.Add("payid", payway == null ? "" : payway.payid);
                dic.Add("payname", payway == null ? "" : payway.name);
                dic.Add("payamt", payamt.ToString());
                dic.Add("amt", amt.ToString());
                dic.Add("saleid", user == null ? "" : user.userid);
                dic.Add("salename", user == null ? "" : user.name);
                dic.Add("billno", billno);
                dic.Add("jscardid", jscardid);
                // rfcardid is posted as its own field only when present. It is also inside the
                // serialized "data".
                if (!string.IsNullOrWhiteSpace(model.rfcardid))
                {
                    dic.Add("rfcardid", model.rfcardid);
                }
                string url = Constants.SERVER_URL + "/vip/addvip.do";
                string httpresult = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(httpresult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(httpresult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        operSuccess = true;
                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            // The server's copy, with its assigned ids and balances, replaces the
                            // caller's model and is cached locally.
                            model = JsonConvert.DeserializeObject<MemberInfoModel>(jo["data"].ToString());
                            UpdateVipInfo(model);
                            if (payway != null)
                            {
                                // A money log row of type 2 is written only when a payway was
                                // given. InsertVipMoney skips it anyway when payamt is 0.
                                InsertVipMoney(model, payway, 2, payamt);
                            }
                        }
                    }
                    else
                    {
                        operMessage = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                operMessage = ex.Message;
            }
            // On failure, Data is the caller's model unchanged. On success, Data is the server
            // version when the server sent one, and otherwise the input model.
            return new BusunessResult(operSuccess, operMessage, model);
        }

        /// <summary>
        /// 获得性别列表
        /// </summary>
        /// <returns></returns>
        public List<ComboxItemModel> GetMemberSex()
        {
            // The combo items carry only display text for the two sex choices, so the stored value
            // is the text itself.
            return new List<ComboxItemModel>() { new ComboxItemModel("男"), new ComboxItemModel("女") };
        }

        /// <summary>
        /// 返回会员效期类型
        /// </summary>
        /// <returns></returns>
        public List<ComboxItemModel> GetMemberValidType()
        {
            // Validity type items pair display text with values "0" (long-term valid) and "1" (has
            // a validity date).
            return new List<ComboxItemModel>() { new ComboxItemModel("长期有效", "0"), new ComboxItemModel("有效期", "1") };
        }

        /// <summary>
        /// 会员加款
        /// </summary>
        /// <param name="model">会员信息</param>
        /// <param name="payway">支付币种</param>
        /// <param name="payamt">付款金额</param>
        /// <param name="giveamt">赠送金额</param>
        /// <param name="remark">备注</param>
        /// <param name="point">赠送积分</param>
        /// <param name="scopeid">充值规则编号</param>
        /// <returns></returns>
        public BusunessResult MemberAddMoney(MemberInfoModel model, t_payway_info_Model payway, sys_user_Model user, decimal payamt, decimal giveamt, string remark, string billno, decimal point = 0, string scopeid = "")
        {
            // Top-up needs a member and a chosen payment currency with a non-zero id. A payway
            // object whose id is still 0 counts as "not selected".
            bool operSuccess = false;
            string operMessage = "";
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            if (payway == null || payway.id == 0)
            {
                return new BusunessResult(false, "请选择支付币种", model);
            }
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("vipid", model.vipid);
                dic.Add("vipno", model.vipno);
                dic.Add("payid", payway.payid);
                dic.Add("payname", payway.name);
                dic.Add("payamt", payamt.ToString());
                dic.Add("giveamt", giveamt.ToString());
                dic.Add("memo", remark);
                // oldamt is the client's view of the balance before the top-up, taken from
                // model.nowmoney, so the server receives the balance the operator saw.
                dic.Add("oldamt", model.nowmoney.ToString());
                dic.Add("saleid", user == null ? "" : user.userid);
                dic.Add("salename", user == null ? "" : user.name);
                dic.Add("billno", billno);
                // point and scopeid default to 0 and "". QueryAdd supplies the matching bonus
                // points and rule id for the same typeid and amount.
                dic.Add("point", point.ToString());
                // addtype is fixed at "1" for this single-member top-up. MemberBatchAddMoney also
                // sends "1", plus its own type field.
                dic.Add("addtype", "1");
                dic.Add("scopeid", scopeid);

                string url = Constants.SERVER_URL + "/vip/add.do";
                string httpresult = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(httpresult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(httpresult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        operSuccess = true;
                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            // The server's updated member, with its new balance, replaces the
                            // model and is cached locally.
                            model = JsonConvert.DeserializeObject<MemberInfoModel>(jo["data"].ToString());
                            UpdateVipInfo(model);
                            if (payway != null)
                            {
                                // Logged as type 1 with the paid amount only. The bonus giveamt
                                // isn't part of the local money log.
                                InsertVipMoney(model, payway, 1, payamt);
                            }
                        }
                    }
                    else
                    {
                        operMessage = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                operMessage = ex.Message;
            }
            return new BusunessResult(operSuccess, operMessage, model);
        }

        /// <summary>
        /// 冲减积分
        /// </summary>
        /// <param name="model"></param>
        /// <param name="point"></param>
        /// <param name="remark"></param>
        /// <returns></returns>
        public BusunessResult MemberPoint(MemberInfoModel model, decimal point, string remark)
        {
            // Adjusts points on the server. A zero point value is rejected locally. Positive or
            // negative values are passed on unchanged, so the sign is the server's to interpret.
            // No bill number is sent.
            bool operSuccess = false;
            string operMessage = "";
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            if (point == 0)
            {
                return new BusunessResult(false, "冲减积分值无效", model);
            }
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("vipid", model.vipid);
                dic.Add("vipno", model.vipno);
                // decimal.ToString uses the current culture, so the server must accept that
                // culture's number format.
                dic.Add("point", point.ToString());
                dic.Add("memo", remark);
                dic.Add("billno", "");
                string url = Constants.SERVER_URL + "/vip/point.do";
                string httpresult = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(httpresult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(httpresult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        operSuccess = true;
                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            // The updated member from the server replaces the model and is cached
                            // locally, which keeps nowpoint in local lookups up to date.
                            model = JsonConvert.DeserializeObject<MemberInfoModel>(jo["data"].ToString());
                            UpdateVipInfo(model);
                        }
                    }
                    else
                    {
                        operMessage = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                operMessage = ex.Message;
            }
            return new BusunessResult(operSuccess, operMessage, model);
        }

        /// <summary>
        /// 会员修改密码
        /// </summary>
        /// <param name="model"></param>
        /// <param name="pwd"></param>
        /// <param name="newpwd"></param>
        /// <returns></returns>
        public BusunessResult MemberChangePwd(MemberInfoModel model, string pwd, string newpwd)
        {
            // Sends the old and new passwords as given. The old password is checked by the server
            // only, and on success the returned member, including its stored password field,
            // replaces the local row.
            bool operSuccess = false;
            string operMessage = "";
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("vipid", model.vipid);
                dic.Add("vipno", model.vipno);
                dic.Add("pwd", pwd);
                dic.Add("newpwd", newpwd);
                string url = Constants.SERVER_URL + "/vip/changepwd.do";
                string httpresult = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(httpresult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(httpresult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        operSuccess = true;
                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            model = JsonConvert.DeserializeObject<MemberInfoModel>(jo["data"].ToString());
                            UpdateVipInfo(model);
                        }

                    }
                    else
                    {
                        operMessage = jo["retmsg"].ToString();
                    }

                }
            }
            catch (Exception ex)
            {
                operMessage = ex.Message;
            }
            return new BusunessResult(operSuccess, operMessage, model);
        }

        /// <summary>
        /// 会员退款业务方法
        /// </summary>
        /// <param name="model">会员信息</param>
        /// <param name="payway">支付币种</param>
        /// <param name="payamt">退款金额</param>
        /// <returns></returns>
        public BusunessResult MemberRefund(MemberInfoModel model, t_payway_info_Model payway, decimal payamt)
        {
            // Refund needs only a member. With no payway, empty payid and payname are posted, and
            // no local money log is written.
            bool operSuccess = false;
            string operMessage = "";
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("vipid", model.vipid);
                dic.Add("vipno", model.vipno);
                dic.Add("payid", payway == null ? "" : payway.payid);
                dic.Add("payname", payway == null ? "" : payway.name);
                dic.Add("payamt", payamt.ToString());
                string url = Constants.SERVER_URL + "/vip/refund.do";
                string httpresult = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(httpresult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(httpresult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        operSuccess = true;
                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            model = JsonConvert.DeserializeObject<MemberInfoModel>(jo["data"].ToString());
                            UpdateVipInfo(model);
                            if (payway != null)
                            {
                                // Type 3 entries are stored negated by InsertVipMoney. For
                                // example, a refund of 50 is logged with rramt -50.
                                InsertVipMoney(model, payway, 3, payamt);
                            }
                        }
                    }
                    else
                    {
                        operMessage = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                operMessage = ex.Message;
            }
            return new BusunessResult(operSuccess, operMessage, model);
        }

        /// <summary>
        /// 会员补换卡功能
        /// </summary>
        /// <param name="model"></param>
        /// <param name="newvipno"></param>
        /// <returns></returns>
        public BusunessResult MemberReissue(MemberInfoModel model, string newvipno, string rfcardid)
        {
            // Reissue sends both the current vipno and newvipno plus the new card id. The member
            // returned by the server, carrying the new number, overwrites the local row.
            bool operSuccess = false;
            string operMessage = "";
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("vipid", model.vipid);
                dic.Add("vipno", model.vipno);
                dic.Add("newvipno", newvipno);
                // rfcardid is posted even when empty, unlike MemberAdd, which adds it only when
                // present.
                dic.Add("rfcardid", rfcardid);
                string url = Constants.SERVER_URL + "/vip/reissue.do";
                string httpresult = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(httpresult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(httpresult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        operSuccess = true;
                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            model = JsonConvert.DeserializeObject<MemberInfoModel>(jo["data"].ToString());
                            UpdateVipInfo(model);
                        }
                    }
                    else
                    {
                        operMessage = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                operMessage = ex.Message;
            }
            return new BusunessResult(operSuccess, operMessage, model);
        }

        /// <summary>
        /// 会员挂失
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public BusunessResult MemberLost(MemberInfoModel model)
        {
            // Marks the member's card as lost on the server and caches the returned member, so
            // later local lookups see the new card state.
            bool operSuccess = false;
            string operMessage = "";
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("vipid", model.vipid);
                dic.Add("vipno", model.vipno);
                string url = Constants.SERVER_URL + "/vip/lost.do";
                string httpresult = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(httpresult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(httpresult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        operSuccess = true;
                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            model = JsonConvert.DeserializeObject<MemberInfoModel>(jo["data"].ToString());
                            UpdateVipInfo(model);
                        }
                    }
                    else
                    {
                        operMessage = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                operMessage = ex.Message;
            }
            return new BusunessResult(operSuccess, operMessage, model);
        }

        /// <summary>
        /// 会员失效
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public BusunessResult MemberInvalid(MemberInfoModel model)
        {
            // Invalidates the member on the server and caches the returned record locally. Local
            // lookups filter on status = 1, so they only hide the member if the returned status
            // changes.
            bool operSuccess = false;
            string operMessage = "";
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("vipid", model.vipid);
                dic.Add("vipno", model.vipno);
                string url = Constants.SERVER_URL + "/vip/invalid.do";
                string httpresult = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(httpresult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(httpresult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        operSuccess = true;
                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            model = JsonConvert.DeserializeObject<MemberInfoModel>(jo["data"].ToString());
                            UpdateVipInfo(model);
                        }
                    }
                    else
                    {
                        operMessage = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                operMessage = ex.Message;
            }
            return new BusunessResult(operSuccess, operMessage, model);
        }

        /// <summary>
        /// 会员解除挂失
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public BusunessResult MemberUnLost(MemberInfoModel model)
        {
            // Reverses a loss report on the server and writes the returned member over the local
            // row.
            bool operSuccess = false;
            string operMessage = "";
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("vipid", model.vipid);
                dic.Add("vipno", model.vipno);
                string url = Constants.SERVER_URL + "/vip/unlost.do";
                string httpresult = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(httpresult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(httpresult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        operSuccess = true;
                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            model = JsonConvert.DeserializeObject<MemberInfoModel>(jo["data"].ToString());
                            UpdateVipInfo(model);
                        }
                    }
                    else
                    {
                        operMessage = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                operMessage = ex.Message;
            }
            return new BusunessResult(operSuccess, operMessage, model);
        }

        /// <summary>
        /// 积分兑换金额
        /// </summary>
        /// <param name="typeid">会员类别ID</param>
        /// <param name="point">积分金额</param>
        /// <returns></returns>
        public BusunessResult QueryPoint2Amt(string typeid, decimal point)
        {
            // Asks the server how much money a point amount is worth for a member type. Data is a
            // decimal: 0 on failure or when the server sends no value.
            bool operSuccess = false;
            string operMessage = "";
            decimal amt = 0;

            // A blank typeid fails before the request, with amt 0 in Data.
            if (string.IsNullOrWhiteSpace(typeid))
            {
                return new BusunessResult(false, "会员类别id无效", amt);
            }

            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("typeid", typeid);
                dic.Add("point", point.ToString());
                string url = Constants.SERVER_URL + "/vip/querypoint2amt.do";
                string httpresult = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(httpresult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(httpresult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        operSuccess = true;
                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            // Convert.ToDecimal parses with the current culture, so a value in
                            // another number format throws, and the catch turns that into the
                            // message.
                            amt = Convert.ToDecimal(jo["data"].ToString());
                        }
                    }
                    else
                    {
                        operMessage = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                operMessage = ex.Message;
            }
            return new BusunessResult(operSuccess, operMessage, amt);
        }

        /// <summary>
        /// 积分兑换金额(积分减少，账户金额加)
        /// </summary>
        /// <param name="model">会员信息</param>
        /// <param name="point">积分金额</param>
        /// <param name="amt">会员账户金额</param>
        /// <param name="remark">备注</param>
        /// <returns></returns>
        public BusunessResult Point2Amt(MemberInfoModel model, decimal point, decimal amt, string remark)
        {
            // Converts points to account money on the server using the point and amt values the
            // caller worked out, often from QueryPoint2Amt. No bill number is sent, and the
            // returned member is cached locally.
            bool operSuccess = false;
            string operMessage = "";
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("vipid", model.vipid);
                dic.Add("vipno", model.vipno);
                dic.Add("point", point.ToString());
                dic.Add("amt", amt.ToString());
                dic.Add("memo", remark);
                dic.Add("billno", "");
                string url = Constants.SERVER_URL + "/vip/point2amt.do";
                string httpresult = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(httpresult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(httpresult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        operSuccess = true;
                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            model = JsonConvert.DeserializeObject<MemberInfoModel>(jo["data"].ToString());
                            UpdateVipInfo(model);
                        }
                    }
                    else
                    {
                        operMessage = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                operMessage = ex.Message;
            }
            return new BusunessResult(operSuccess, operMessage, model);
        }

        /// <summary>
        /// 根据会员充值活动规则
        /// </summary>
        /// <param name="typeid"></param>
        /// <param name="amt"></param>
        /// <returns></returns>
        public BusunessResult QueryAdd(string typeid, decimal amt)
        {
            // Looks up the top-up rule matching a member type and amount. On success, Data is an
            // object array holding giveamt, bonus points and the rule id.
            bool operSuccess = false;
            string operMessage = "";

            decimal giveamt = 0;
            decimal pointamt = 0;
            string scopeid = "";

            if (string.IsNullOrWhiteSpace(typeid))
            {
                // The invalid-type return holds only giveamt and pointamt, while the normal return
                // below adds scopeid as a third element.
                return new BusunessResult(false, "会员类别id无效", new object[] { giveamt, pointamt });
            }
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("typeid", typeid);
                dic.Add("amt", amt.ToString());
                string url = Constants.SERVER_URL + "/vip/queryVipRule.do";
                string httpresult = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(httpresult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(httpresult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        operSuccess = true;
                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            // "data" is itself parsed as a JSON object. Each field stays at its
                            // default of 0 or "" when missing or blank, so a successful reply with
                            // no matching rule gives zeros.
                            JObject jodata = (JObject)JsonConvert.DeserializeObject(jo["data"].ToString(), ClientSynBusiness.JsonSeriSetting);
                            if (jodata["giveamt"] != null && !string.IsNullOrWhiteSpace(jodata["giveamt"].ToString()))
                            {
                                giveamt = Convert.ToDecimal(jodata["giveamt"].ToString());
                            }
                            // The server's bonus-point field name is "rechargpoint", spelled as
                            // the server sends it.
                            if (jodata["rechargpoint"] != null && !string.IsNullOrWhiteSpace(jodata["rechargpoint"].ToString()))
                            {
                                pointamt = Convert.ToDecimal(jodata["rechargpoint"].ToString());
                            }
                            if (jodata["id"] != null && !string.IsNullOrWhiteSpace(jodata["id"].ToString()))
                            {
                                scopeid = jodata["id"].ToString();
                            }
                        }
                    }
                    else
                    {
                        operMessage = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                operMessage = ex.Message;
            }
            // Callers read the items by position: index 0 giveamt, 1 points, 2 scopeid, which
            // MemberAddMoney takes as its scopeid.
            return new BusunessResult(operSuccess, operMessage, new object[] { giveamt, pointamt, scopeid });
        }

        /// <summary>
        /// 获得次卡设置 
        /// </summary>
        /// <returns></returns>
        public List<T> QueryVIPCardNumComboList<T>()
        {
            // Lists active count-card packages. The EXISTS subquery keeps only packages that have
            // at least one row in t_vip_cardnum_set for their typeid. spid is quoted here as text.
            string sql = string.Format("select * from t_vip_cardnum_combo where status = 1 and spid = '{0}' and {1} and exists(select 1 from t_vip_cardnum_set detail where detail.typeid = t_vip_cardnum_combo.typeid)", CommBusiness.systemParam.spid, this.GetShareVIPSql(""));
            return DbHelper.ExecuteList<T>(sql);
        }

        /// <summary>
        /// 获得次卡设置明细
        /// </summary>
        /// <returns></returns>
        public List<T> QueryVIPCardNumSetList<T>(string typeid)
        {
            // Lists the active items of one count-card package with the product name joined in.
            // Items whose product isn't active are dropped by the inner join, and the scope filter
            // uses the "a" prefix.
            string sql = string.Format("select a.*,b.name as productname from t_vip_cardnum_set a , t_bi_product b " +
                                        " where a.productid = b.productid and b.status = 1 and a.status = 1 " +
                                        " and a.spid = '{0}' and a.typeid='{1}' and {2}", CommBusiness.systemParam.spid, SqlEscape(typeid), this.GetShareVIPSql("a"));
            return DbHelper.ExecuteList<T>(sql);
        }

        /// <summary>
        /// 会员交次卡
        /// </summary>
        /// <param name="model">会员</param>
        /// <param name="payway">支付方式</param>
        /// <param name="user">销售员</param>
        /// <param name="typeid">次卡类别ID</param>
        /// <param name="payamt">付款金额</param>
        /// <param name="amt">合计金额</param>
        /// <param name="billno">新的单据号</param>
        /// <param name="list">次卡新增数据</param>
        /// <returns></returns>
        public BusunessResult MemberAddNum(MemberInfoModel model, t_payway_info_Model payway, sys_user_Model user, string typeid, decimal payamt, decimal amt, string billno, List<t_vip_cardnum_set_Model> list)
        {
            // Buys count-card credits: the chosen items go to the server as JSON in "detailList",
            // together with payment and sales data. The reply carries the updated member and the
            // card totals.
            bool operSuccess = false;
            string operMessage = "";
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("vipid", model.vipid);
                dic.Add("vipno", model.vipno);
                dic.Add("payid", payway == null ? "" : payway.payid);
                dic.Add("payname", payway == null ? "" : payway.name);
                dic.Add("amt", amt.ToString());
                dic.Add("payamt", payamt.ToString());
                // The package type id is posted under the key "numid".
                dic.Add("numid", typeid);
                dic.Add("billno", billno);
                dic.Add("saleid", user == null ? "" : user.userid);
                dic.Add("salename", user == null ? "" : user.name);
                dic.Add("detailList", JsonConvert.SerializeObject(list));
                string url = Constants.SERVER_URL + "/vip/updateCardnum.do";
                string httpresult = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(httpresult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(httpresult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        operSuccess = true;
                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            // Unlike the balance operations, this path doesn't write the returned
                            // member to t_vip_info. Only the money log is recorded locally, as
                            // type 4.
                            model = JsonConvert.DeserializeObject<MemberInfoModel>(jo["data"].ToString());
                            if (payway != null)
                            {
                                InsertVipMoney(model, payway, 4, payamt);
                            }
                        }
                        // Card totals are attached even when "data" was empty, in which case they
                        // go onto the caller's model.
                        if (jo["otherdata"] != null && !string.IsNullOrWhiteSpace(jo["otherdata"].ToString()))
                        {
                            model.CardNumList = JsonConvert.DeserializeObject<List<t_vip_cardnum_total_Model>>(jo["otherdata"].ToString());
                        }
                    }
                    else
                    {
                        operMessage = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                operMessage = ex.Message;
            }
            return new BusunessResult(operSuccess, operMessage, model);
        }

        /// <summary>
        /// 会员退次卡
        /// </summary>
        /// <param name="model">会员信息</param>
        /// <param name="payway">支付方式</param>
        /// <param name="user">销售人员</param>
        /// <param name="returnData">办卡交换返回值记录</param>
        /// <param name="payamt">交卡支付金额</param>
        /// <param name="billno">单据号</param>
        /// <returns></returns>
        public BusunessResult MemberRefundNum(MemberInfoModel model, t_payway_info_Model payway, sys_user_Model user, List<Dictionary<string, string>> returnData, decimal payamt, string billno)
        {
            // Refunds count-card credits. returnData holds the earlier purchase's exchange records
            // and is sent as JSON, or as an empty string when null. The server's member and card
            // totals are returned without a local write.
            bool operSuccess = false;
            string operMessage = "";
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            try
            {
                string otherData = "";
                if (returnData != null)
                {
                    otherData = JsonConvert.SerializeObject(returnData);
                }
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("data", otherData);
                dic.Add("vipid", model.vipid);
                dic.Add("vipno", model.vipno);
                dic.Add("payid", payway == null ? "" : payway.payid);
                dic.Add("payname", payway == null ? "" : payway.name);
                dic.Add("payamt", payamt.ToString());
                dic.Add("saleid", user == null ? "" : user.userid);
                dic.Add("salename", user == null ? "" : user.name);
                dic.Add("billno", billno);
                string url = Constants.SERVER_URL + "/vip/refundnum.do";
                string httpresult = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(httpresult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(httpresult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        operSuccess = true;
                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            model = JsonConvert.DeserializeObject<MemberInfoModel>(jo["data"].ToString());
                        }
                        // Card totals from "otherdata" replace CardNumList on whichever model is
                        // current: the server's if "data" came back, otherwise the caller's.
                        if (jo["otherdata"] != null && !string.IsNullOrWhiteSpace(jo["otherdata"].ToString()))
                        {
                            model.CardNumList = JsonConvert.DeserializeObject<List<t_vip_cardnum_total_Model>>(jo["otherdata"].ToString());
                        }
                    }
                    else
                    {
                        operMessage = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                operMessage = ex.Message;
            }
            return new BusunessResult(operSuccess, operMessage, model);
        }

        /// <summary>
        /// 获得会员类别
        /// </summary>
        /// <returns></returns>
        public T QueryMemberType<T>(string typeid)
        {
            // Loads one active member type by typeid in the share scope. GetMemberPrice uses it to
            // find the pricing mode and discounts.
            string sql = string.Format("select * From t_vip_type where status = 1 and spid ={0} and typeid = '{1}' and {2}", CommBusiness.systemParam.spid.ToString(), SqlEscape(typeid), this.GetShareVIPSql(""));
            return DbHelper.ExecuteObject<T>(sql);
        }

        /// <summary>
        /// 通过会员类别获得会员类别
        /// </summary>
        /// <param name="typeid">会员类别</param>
        /// <returns></returns>
        public T QueryVipType<T>(string typeid)
        {
            // Same query as QueryMemberType, kept as a separate entry point. A change to either
            // SQL should be made to both to keep them in step.
            string sql = string.Format("select * From t_vip_type where status = 1 and spid ={0} and typeid = '{1}' and {2}", CommBusiness.systemParam.spid.ToString(), SqlEscape(typeid), this.GetShareVIPSql(""));
            return DbHelper.ExecuteObject<T>(sql);
        }

        /// <summary>
        /// 当前系统时间是否会员生日
        /// </summary>
        /// <param name="member"></param>
        /// <returns></returns>
        public bool IsMemberBirthDay(MemberInfoModel member)
        {
            // Only month and day are compared with DateTime.Now, so the year is ignored and a 29
            // February birthday matches only in leap years. member itself must be non-null.
            if (member.birthday == null) return false;
            DateTime now = DateTime.Now;
            DateTime birthday = (DateTime)member.birthday;
            if (now.Month == birthday.Month && now.Day == birthday.Day)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        ///当前系统日期是否会员日
        /// </summary>
        /// <returns></returns>
        public bool IsMemberDay()
        {
            // Checks today against the member-day pattern in systemParam.vipdayset, a string of
            // "0"/"1" flags read by position. An unknown vipdaytype means there is no member day.
            int today = 0;
            int week;
            switch (CommBusiness.systemParam.vipdaytype)
            {
                case "1":
                    DateTime now = DateTime.Now;
                    // Weekly mode puts Sunday (DayOfWeek 0) at 7, so days run from Monday = 1 to
                    // Sunday = 7. With vipdayset "0000011", Saturday (6) checks index 5 and Sunday
                    // (7) checks index 6, and both are member days.
                    week = Convert.ToInt16(now.DayOfWeek);//0表示周日。1比周日。2比周一,加1
                    if (week == 0)
                    {
                        today = 7;
                    }
                    else
                    {
                        today = week;
                    }
                    break;
                case "2":
                    // Monthly mode uses the day of the month, 1 to 31. For example, day 15 reads
                    // character index 14 of vipdayset.
                    today = DateTime.Now.Day;
                    break;
                default:
                    return false;
            }
            // A flag string shorter than today's position returns false, so for example a
            // 7-character set never marks days 8 to 31 in monthly mode.
            if (CommBusiness.systemParam.vipdayset.Length >= today && CommBusiness.systemParam.vipdayset.Substring(today - 1, 1) == "1")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获得会员价 price 会员价  discount 折率
        /// </summary>
        /// <param name="member">会员对象</param>
        /// <param name="product">商品对象</param>
        /// <param name="detail">销售商品明细</param>
        /// <returns></returns>
        public object[] GetMemberPrice(MemberInfoModel member, t_bi_product_Model product, t_sale_detail_Model detail)
        {
            // Returns {price, discount} for a sale line, or null when no member pricing applies.
            // Discount is a percentage where 100 means no discount. The defaults start from the
            // line's current discount and rrprice.
            decimal discount = detail.discount;
            decimal price = detail.rrprice;
            bool IsBirthOrMemberDay = false;
            if (member == null || member.id == 0)
            {
                return null;
            }
            // The member's type decides the pricing mode. A missing type, or a type whose id is 0,
            // returns null.
            t_vip_type_Model vipType = QueryMemberType<t_vip_type_Model>(member.typeid);
            if (vipType == null || vipType.id == 0)
            {
                return null;
            }
            if (product == null)
            {
                return null;
            }
            // Pricing mode 1 (fixed discount rate) applies only to products with dscflag 1. Other
            // products return null, so the caller keeps its normal price.
            if (vipType.prefetype == 1)
            {
                if (product.dscflag != 1 || product.dscflag == null)
                {
                    return null;
                }
            }
            if (detail == null)
            {
                return null;
            }
            // prefetype 1 applies the type's fixed rate. Modes 2, 3 and 4 swap in the product's
            // mprice1, mprice2 or mprice3. Other values keep the line's price and discount and go
            // on to the birthday and member-day checks.
            switch (vipType.prefetype)
            {
                //会员固定折率
                case 1:
                    // In fixed-rate mode the flag is set up front, so the branch further down also
                    // recomputes the price from sellprice even when no birthday or member day
                    // applies.
                    IsBirthOrMemberDay = true;
                    price = detail.rrprice;
                    // A type discount of 0 or less leaves the line's own discount in place.
                    if (vipType.discount > 0)
                    {
                        discount = vipType.discount;
                    }
                    break;
                //会员价
                case 2:
                    // A member price is used only when it is set and non-zero and the line isn't a
                    // gift (presentflag 1). Products with pricetype 5 or 6 keep their price.
                    if (product.mprice1 != null && product.mprice1 != 0 && detail.presentflag != 1)
                    {
                        if (product.pricetype != 5 && product.pricetype != 6)
                        {
                            // The member price replaces the current price when that price is still
                            // the normal sellprice or not below the member price, or always when
                            // MemberDisByDiscount is "1". For example, sellprice 20, rrprice 20
                            // and mprice1 15 give price 15.
                            if (product.sellprice == price || (price >= product.mprice1 && product.mprice1 != null) || CommBusiness.systemParam.MemberDisByDiscount == "1")
                            {
                                price = (decimal)product.mprice1;
                                // With MemberDisByDiscount "1", the line discount is kept so it
                                // can be applied on top of the member price further down.
                                // Otherwise the discount is reset to 100, and the member price is
                                // final unless a birthday or member day lowers it.
                                if (CommBusiness.systemParam.MemberDisByDiscount == "1")
                                {
                                    discount = detail.discount;
                                }
                                else
                                {
                                    discount = 100;
                                }
                            }
                        }
                    }
                    break;
                case 3:
                    if (product.mprice2 != null && product.mprice2 != 0 && detail.presentflag != 1)
                    {
                        if (product.pricetype != 5 && product.pricetype != 6)
                        {
                            // Same rule as mode 2, using the second member price column.
                            if (product.sellprice == price || (price >= product.mprice2 && product.mprice2 != null) || CommBusiness.systemParam.MemberDisByDiscount == "1")
                            {
                                price = (decimal)product.mprice2;
                                if (CommBusiness.systemParam.MemberDisByDiscount == "1")
                                {
                                    discount = detail.discount;
                                }
                                else
                                {
                                    discount = 100;
                                }
                            }
                        }
                    }
                    break;
                case 4:
                    if (product.mprice3 != null && product.mprice3 != 0 && detail.presentflag != 1)
                    {
                        if (product.pricetype != 5 && product.pricetype != 6)
                        {
                            // Same rule as mode 2, using the third member price column.
                            if (product.sellprice == price || (price >= product.mprice3 && product.mprice3 != null) || CommBusiness.systemParam.MemberDisByDiscount == "1")
                            {
                                price = (decimal)product.mprice3;
                                if (CommBusiness.systemParam.MemberDisByDiscount == "1")
                                {
                                    discount = detail.discount;
                                }
                                else
                                {
                                    discount = 100;
                                }
                            }
                        }
                    }
                    break;
            }
            // A birthday discount replaces the current one only when it is positive and strictly
            // lower, and only for discountable products. It also marks the line for the
            // recomputation below.
            if (IsMemberBirthDay(member) && vipType.birthdiscount > 0 && vipType.birthdiscount < discount && product.dscflag == 1)
            {
                discount = vipType.birthdiscount;
                IsBirthOrMemberDay = true;
            }
            // The member-day discount is checked after the birthday one and applies only when it
            // is lower still. When both apply, the smaller percentage wins.
            if (IsMemberDay() && vipType.vipdaydiscount > 0 && vipType.vipdaydiscount < discount && product.dscflag == 1)
            {
                discount = vipType.vipdaydiscount;
                IsBirthOrMemberDay = true;
            }
            // Discount-on-top mode multiplies the chosen price by the discount and rounds to 3
            // decimals. For example, price 15 at discount 90 gives 13.500.
            if (CommBusiness.systemParam.MemberDisByDiscount == "1")
            {
                price = Math.Round(price * discount / 100, 3);
            }
            else
            {
                // Otherwise, a birthday, member day or fixed-rate line is recomputed from the list
                // price and kept only if it is cheaper. For example, price 15 from mprice1,
                // sellprice 20 and birthday discount 90 give 18.000, which isn't below 15, so 15
                // stays.
                if (IsBirthOrMemberDay)
                {
                    decimal tempprice = product.sellprice;
                    // For pricetype 5 or 6 the discount base is the line's own rrprice instead of
                    // the product's sellprice.
                    if (product.pricetype == 5 || product.pricetype == 6)
                    {
                        tempprice = detail.rrprice;
                    }
                    decimal temp = Math.Round(tempprice * discount / 100, 3);
                    if (temp < price)
                    {
                        price = temp;
                    }
                }
            }
            // Callers read the array by position: index 0 is the price and index 1 the discount
            // percentage.
            object[] res = new object[2] { price, discount };
            return res;
        }

        /// <summary>
        /// 会员消费
        /// </summary>
        /// <param name="vipid"></param>
        /// <param name="vipno"></param>
        /// <param name="payid"></param>
        /// <param name="payname"></param>
        /// <param name="payamt"></param>
        /// <param name="oldamt"></param>
        /// <returns></returns>
        public BusunessResult MemberPay(string vipid, string vipno, string payid, string payname, decimal payamt, decimal oldamt, string billno)
        {
            // Charges a member's balance on the server. If the reply is empty or the call throws,
            // MemberUnPay is called with the same values to reverse a charge that may have gone
            // through. An explicit failure reply isn't reversed.
            bool operSuccess = false;
            string operMessage = "";
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("vipid", vipid);
                dic.Add("vipno", vipno);
                dic.Add("payid", payid);
                dic.Add("payname", payname);
                dic.Add("payamt", payamt.ToString());
                // oldamt is the balance the client saw before paying, passed through for the
                // server's check.
                dic.Add("oldamt", oldamt.ToString());
                dic.Add("billno", billno);
                string url = Constants.SERVER_URL + "/vip/pay.do";
                string httpresult = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(httpresult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(httpresult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        operSuccess = true;
                    }
                    else
                    {
                        operMessage = jo["retmsg"].ToString();
                    }
                }
                else
                {
                    // An empty reply leaves operSuccess false and the message empty, so the caller
                    // sees a plain failure while the reversal is attempted and logged.
                    Log4NetService.NotesToFile("会员付款接口返回空，自动取消会员付款");
                    MemberUnPay(vipid, vipno, payid, payname, payamt, oldamt, billno);
                }
            }
            catch (Exception ex)
            {
                operMessage = ex.Message;
                // The reversal runs after the exception message is recorded. Its own result is
                // only logged, by MemberUnPay, and doesn't change this method's result.
                MemberUnPay(vipid, vipno, payid, payname, payamt, oldamt, billno);
            }
            return new BusunessResult(operSuccess, operMessage);
        }

        /// <summary>
        /// 交易支付时，获得生成的新会员的单据号
        /// </summary>
        /// <returns></returns>
        public string GetMemberBillNo()
        {
            // The bill number is "MR", then the machine number, then a 15-digit local timestamp
            // down to milliseconds (yyMMddHHmmssfff), so numbers from one machine differ only when
            // made in different milliseconds.
            return "MR" + CommBusiness.GetMachNo() + DateTime.Now.ToString("yyMMddHHmmssfff");
        }

        /// <summary>
        /// 会员修改信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public BusunessResult MemberEdit(MemberInfoModel model)
        {
            // Sends the whole edited model as JSON in "data". The server's saved version replaces
            // the model and the local row.
            bool operSuccess = false;
            string operMessage = "";
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            try
            {
                string json = JsonConvert.SerializeObject(model);
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("data", json);
                string url = Constants.SERVER_URL + "/vip/modify.do";
                string httpresult = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(httpresult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(httpresult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        operSuccess = true;
                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            model = JsonConvert.DeserializeObject<MemberInfoModel>(jo["data"].ToString());
                            UpdateVipInfo(model);
                        }
                    }
                    else
                    {
                        operMessage = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                operMessage = ex.Message;
            }
            return new BusunessResult(operSuccess, operMessage, model);
        }

        /// <summary>
        /// 会员使用次卡
        /// </summary>
        /// <param name="model"></param>
        /// <param name="payList"></param>
        /// <param name="billno"></param>
        /// <returns></returns>
        public BusunessResult MemberPayNum(MemberInfoModel model, List<Dictionary<string, string>> payList, string billno)
        {
            // Uses count-card credits. payList entries go to the server as JSON, and on success
            // each entry is also written locally as a detail row of operation type 2.
            bool operSuccess = false;
            string operMessage = "";
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            try
            {
                // Each payList dictionary must carry "productid", "productname" and "qty", because
                // InsertCardNumDetail reads those keys.
                string json = JsonConvert.SerializeObject(payList);
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("data", json);
                dic.Add("vipid", model.vipid);
                dic.Add("vipno", model.vipno);
                dic.Add("billno", billno);
                string url = Constants.SERVER_URL + "/vip/paynum.do";
                string httpresult = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(httpresult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(httpresult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        operSuccess = true;
                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            model = JsonConvert.DeserializeObject<MemberInfoModel>(jo["data"].ToString());
                        }
                        if (jo["otherdata"] != null && !string.IsNullOrWhiteSpace(jo["otherdata"].ToString()))
                        {
                            // Card totals replace CardNumList on the server's member when "data"
                            // came back, otherwise on the caller's model.
                            model.CardNumList = JsonConvert.DeserializeObject<List<t_vip_cardnum_total_Model>>(jo["otherdata"].ToString());
                        }
                        // The local detail rows are written after server success even when "data"
                        // and "otherdata" are empty. GetJKDCardNumData later sums these type-2
                        // rows for a shift.
                        InsertCardNumDetail(model, payList, billno, 2);
                    }
                    else
                    {
                        operMessage = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                operMessage = ex.Message;
            }
            return new BusunessResult(operSuccess, operMessage, model);
        }

        /// <summary>
        /// 通过会员ID获得会员
        /// </summary>
        /// <param name="vipid">会员ID</param>
        /// <returns></returns>
        public T QueryVIP<T>(string vipid)
        {
            // Loads one active member by vipid, with the type name (empty string when no active
            // type matches) and the type's sale-limit columns that GetVIPSaleLimitAmount reads.
            string sql = string.Format("select a.*,ifnull(b.name,'') as typename,b.salelimittype,b.salelimitset From t_vip_info a left join t_vip_type b on a.spid = b.spid and a.typeid = b.typeid and b.status = 1 where a.spid ={0} and a.vipid = '{1}' and a.status = 1 and {2}", CommBusiness.systemParam.spid.ToString(), SqlEscape(vipid), this.GetShareVIPSql("a"));
            return DbHelper.ExecuteObject<T>(sql);
        }

        /// <summary>
        /// 获得会员寄存列表
        /// </summary>
        /// <param name="vipid"></param>
        /// <returns></returns>
        public BusunessResult GetMemberLeaveItemList(string vipid)
        {
            // Lists the member's stored items by sending SQL text to the server through
            // ClientSynBusiness.Query, not by reading the local database. The reply is parsed like
            // the other server calls.
            bool operSuccess = false;
            string operMessage = "";
            List<t_vip_leave_item_Model> list = new List<t_vip_leave_item_Model>();
            // Scoping uses the vipsid column instead of GetShareVIPSql's sid, with the same
            // vipflag choice between GetSID() and GetSPID().
            string sidstr = " a.vipsid = " + CommBusiness.GetSID();
            if (CommBusiness.systemParam.StoreInfo.vipflag == 1)
            {
                sidstr = " a.vipsid = " + CommBusiness.GetSPID();
            }

            // The server-side SQL joins product code and name and the store name, with
            // empty-string defaults when a join finds no row. Only active stored items of the
            // current spid are included.
            string sql = string.Format("select a.*, isnull(b.code,'') as code, isnull(b.name,'') as name, isnull(c.name,'') as storename  " +
                                        "      from t_vip_leave_item a with(nolock) left join t_bi_product b with(nolock) on (a.spid = b.spid and a.productid = b.productid and b.status = 1) " +
                                        "                                           left join Quarolia_base..sys_store c with(nolock) on (a.spid = c.spid and a.sid = c.id) " +
                                        "      where a.status = 1 and a.spid={0} and a.vipid = '{1}' and {2}", CommBusiness.systemParam.spid, SqlEscape(vipid), sidstr);

            try
            {
                string httpresult = ClientSynBusiness.Query(sql);
                if (!string.IsNullOrWhiteSpace(httpresult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(httpresult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        operSuccess = true;
                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            list = JsonConvert.DeserializeObject<List<t_vip_leave_item_Model>>(jo["data"].ToString());
                        }
                    }
                    else
                    {
                        operMessage = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                operMessage = ex.Message;
            }
            return new BusunessResult(operSuccess, operMessage, list);
        }

        /// <summary>
        /// 通过会员、类别、商品、计算及赠送金额，统一计算赠送积分
        /// </summary>
        /// <param name="memberModel">会员</param>
        /// <param name="typeModel">会员类别</param>
        /// <param name="productModel">商品</param>
        /// <param name="amount">同一获得赠送金额方法中的金额</param>
        /// <param name="qty">数量</param>
        /// <returns></returns>
        public decimal GetMemberPoint(MemberInfoModel memberModel, t_vip_type_Model typeModel, t_bi_product_Model productModel, decimal amount, decimal qty)
        {
            // Works out points for one sale line. The rule comes from the product's own settings
            // if all three are set and non-zero, else from its product category, else from the
            // member type. A missing type or product returns 0.
            if (typeModel == null || productModel == null)
            {
                return 0;
            }
            // flag records whether the product or its category supplied the rule. Without one, the
            // member type's pointflag decides whether points are earned at all.
            bool flag = false; //标不是否是类别信息还是商品信息
            int pointtype = typeModel.pointtype;
            int pointbase = typeModel.pointbase;
            decimal point = typeModel.point;
            // Products that don't earn points (pointflag not 1) return 0 before any rule lookup.
            if (productModel.pointflag != 1)
            {
                return 0;
            }
            // If any of the product's three point fields is null or 0, the category's settings are
            // used, when QueryTypesMemberPoint finds any. Otherwise the type's values loaded above
            // stay in place.
            if (productModel.pointtype == null || productModel.pointbase == null || productModel.point == null || productModel.pointtype == 0 || productModel.pointbase == 0 || productModel.point == 0)
            {
                t_bi_type_Model tempModel = DBBusiness.ProductBusiness.QueryTypesMemberPoint(productModel.typeid);
                if (tempModel != null)
                {
                    flag = true;
                    pointtype = (int)tempModel.pointtype;
                    pointbase = (int)tempModel.pointbase;
                    point = (decimal)tempModel.point;
                }
            }
            else
            {
                flag = true;
                pointtype = (int)productModel.pointtype;
                pointbase = (int)productModel.pointbase;
                point = (decimal)productModel.point;
            }
            // Only when the rule comes from the member type and that type has pointflag 0 does the
            // line earn no points.
            if (!flag && typeModel.pointflag == 0)
            {
                return 0;
            }
            decimal itemAmount = amount;
            // pointtype 2 counts by quantity. Any other value counts by the amount passed in.
            if (pointtype == 2) //数量
            {
                itemAmount = qty;
            }
            // With IntegralPoint "1", the base is truncated toward zero while keeping its sign.
            // For example, 57.8 becomes 57 and -3.7 becomes -3, so returns lose points the same
            // way sales gain them.
            if (CommBusiness.systemParam.IntegralPoint == "1") //去小数
            {
                int direction = itemAmount >= 0 ? 1 : -1;
                itemAmount = Math.Floor(Math.Abs(itemAmount)) * direction;
            }
            decimal getPoint = 0;
            // Points are base / pointbase * point. For example, base 57, pointbase 10 and point 1
            // give 5.7. A pointbase of 0 or less gives 0.
            if (pointbase > 0)
            {
                getPoint = itemAmount / pointbase * point;
            }
            // Birthday and member-day ratios multiply in turn, so both can stack. For example, 5.7
            // × 2 × 1.5 = 17.1. A ratio of 0 or less is ignored.
            if (IsMemberBirthDay(memberModel))
            {
                decimal ratio = typeModel.birthpointratio;
                if (ratio > 0)
                {
                    getPoint = getPoint * ratio;
                }
            }
            if (IsMemberDay())
            {
                decimal ratio = typeModel.vipdaypointratio;
                if (ratio > 0)
                {
                    getPoint = getPoint * ratio;
                }
            }
            // The result is rounded to 2 decimals once, after all multipliers.
            return Math.Round(getPoint, 2);
        }

        /// <summary>
        /// 更新会员信息
        /// </summary>
        /// <param name="model"></param>
        public void UpdateVipInfo(t_vip_info_Model model)
        {
            // Writes a server-returned member into local t_vip_info with SQLite's REPLACE INTO,
            // which removes any row clashing on a unique key and inserts the new one. A null model
            // is ignored.
            if (model == null)
            {
                return;
            }
            // The column list must stay in step with the parameter array below. A column left out
            // here would be empty after the replace, because the row is rewritten rather than
            // updated.
            string sql = "replace into t_vip_info ( id,spid,sid,typeid,vipno,vipname,mobile,address,password,birthday,birthdaylan,sex,idcardno,rfcardid,jscardid,wxopenid,validflag,validdate,overflag,overmoney,nowpoint,nowmoney,alladdmoney,allsalemoney,pocketmoney,usedate,refunddate,lastsaledate,cardstatus,memo,status,createid,createtime,updatetime,operid,opername,vipid,imageurl,issuesid ) " +
              "values ( @id,@spid,@sid,@typeid,@vipno,@vipname,@mobile,@address,@password,@birthday,@birthdaylan,@sex,@idcardno,@rfcardid,@jscardid,@wxopenid,@validflag,@validdate,@overflag,@overmoney,@nowpoint,@nowmoney,@alladdmoney,@allsalemoney,@pocketmoney,@usedate,@refunddate,@lastsaledate,@cardstatus,@memo,@status,@createid,@createtime,@updatetime,@operid,@opername,@vipid,@imageurl,@issuesid  )";
            SQLiteParameter[] saleMasterParas = new SQLiteParameter[]
            {
            new SQLiteParameter("@id",model.id),
            new SQLiteParameter("@spid",model.spid),
            new SQLiteParameter("@sid",model.sid),
            new SQLiteParameter("@typeid",model.typeid),
            new SQLiteParameter("@vipno",model.vipno),
            new SQLiteParameter("@vipname",model.vipname),
            new SQLiteParameter("@mobile",model.mobile),
            new SQLiteParameter("@address",model.address),
            new SQLiteParameter("@password",model.password),
            new SQLiteParameter("@birthday",model.birthday),
            new SQLiteParameter("@birthdaylan",model.birthdaylan),
            new SQLiteParameter("@sex",model.sex),
            new SQLiteParameter("@idcardno",model.idcardno),
            new SQLiteParameter("@rfcardid",model.rfcardid),
            new SQLiteParameter("@jscardid",model.jscardid),
            new SQLiteParameter("@wxopenid",model.wxopenid),
            new SQLiteParameter("@validflag",model.validflag),
            new SQLiteParameter("@validdate",model.validdate),
            new SQLiteParameter("@overflag",model.overflag),
            new SQLiteParameter("@overmoney",model.overmoney),
            new SQLiteParameter("@nowpoint",model.nowpoint),
            new SQLiteParameter("@nowmoney",model.nowmoney),
            new SQLiteParameter("@alladdmoney",model.alladdmoney),
            new SQLiteParameter("@allsalemoney",model.allsalemoney),
            new SQLiteParameter("@pocketmoney",model.pocketmoney),
            new SQLiteParameter("@usedate",model.usedate),
            new SQLiteParameter("@refunddate",model.refunddate),
            new SQLiteParameter("@lastsaledate",model.lastsaledate),
            new SQLiteParameter("@cardstatus",model.cardstatus),
            new SQLiteParameter("@memo",model.memo),
            new SQLiteParameter("@status",model.status),
            new SQLiteParameter("@createid",model.createid),
            new SQLiteParameter("@createtime",model.createtime),
            new SQLiteParameter("@updatetime",model.updatetime),
            new SQLiteParameter("@operid",model.operid),
            new SQLiteParameter("@opername",model.opername),
            new SQLiteParameter("@vipid" ,model.vipid),
            new SQLiteParameter("@imageurl" ,model.imageurl),
            new SQLiteParameter("@issuesid" ,model.issuesid)
            };

            // The values go in as SQLite parameters, so quotes in names or addresses need no
            // escaping here.
            DbHelper.ExecuteSql(sql, saleMasterParas);
        }

        /// <summary>
        /// 会员寄存商品、积分兑换 商品
        /// </summary>
        /// <returns></returns>
        public BusunessResult GetMemberGiftList()
        {
            // Fetches the gift settings from the server's sale endpoint without sending any
            // fields. Data is an empty list on failure.
            bool operSuccess = false;
            string operMessage = "";
            List<t_vip_gift_set_Model> list = new List<t_vip_gift_set_Model>();
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                string url = Constants.SERVER_URL + "/sale/queryVipPointSet.do";
                string httpresult = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(httpresult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(httpresult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        operSuccess = true;
                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            list = JsonConvert.DeserializeObject<List<t_vip_gift_set_Model>>(jo["data"].ToString());
                        }
                    }
                    else
                    {
                        operMessage = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                operMessage = ex.Message;
            }
            return new BusunessResult(operSuccess, operMessage, list);
        }

        /// <summary>
        /// 会员寄存商品新增
        /// </summary>
        /// <param name="model"></param>
        /// <param name="list"></param>
        /// <param name="billno"></param>
        /// <returns></returns>
        public BusunessResult MemberLeaveAdd(MemberInfoModel model, List<Dictionary<string, string>> list, string billno)
        {
            // Saves items a member leaves at the store. The items go as JSON with the bill number,
            // and Data on success is the server's list of stored items, not the member.
            bool operSuccess = false;
            string operMessage = "";
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            List<t_vip_leave_item_Model> tempList = new List<t_vip_leave_item_Model>();
            try
            {
                string json = JsonConvert.SerializeObject(list);
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("billno", billno);
                dic.Add("data", json);
                dic.Add("vipid", model.vipid);
                dic.Add("vipno", model.vipno);
                string url = Constants.SERVER_URL + "/vip/leavesave.do";
                string httpresult = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(httpresult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(httpresult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        operSuccess = true;
                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            tempList = JsonConvert.DeserializeObject<List<t_vip_leave_item_Model>>(jo["data"].ToString());
                        }
                    }
                    else
                    {
                        operMessage = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                operMessage = ex.Message;
            }
            return new BusunessResult(operSuccess, operMessage, tempList);
        }

        /// <summary>
        /// 会员寄存商品领取
        /// </summary>
        /// <param name="model"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public BusunessResult MemberLeaveDec(MemberInfoModel model, List<Dictionary<string, string>> list)
        {
            // Hands out stored items. The chosen items go as JSON, and Data is the server's
            // returned item list. No bill number is sent and nothing is written locally.
            bool operSuccess = false;
            string operMessage = "";
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            List<t_vip_leave_item_Model> tempList = new List<t_vip_leave_item_Model>();
            try
            {
                string json = JsonConvert.SerializeObject(list);
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("data", json);
                dic.Add("vipid", model.vipid);
                dic.Add("vipno", model.vipno);
                string url = Constants.SERVER_URL + "/vip/leaveget.do";
                string httpresult = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(httpresult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(httpresult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        operSuccess = true;
                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            tempList = JsonConvert.DeserializeObject<List<t_vip_leave_item_Model>>(jo["data"].ToString());
                        }
                    }
                    else
                    {
                        operMessage = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                operMessage = ex.Message;
            }
            return new BusunessResult(operSuccess, operMessage, tempList);
        }

        /// <summary>
        /// 积分兑换商品统一处理
        /// </summary>
        /// <param name="model"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public BusunessResult MemberPoint2Product(MemberInfoModel model, List<t_vip_gift_set_Model> list)
        {
            // Exchanges points for gift products on the server. Only success and message come
            // back, so the caller must refresh the member to see the new point balance.
            bool operSuccess = false;
            string operMessage = "";
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            try
            {
                string json = JsonConvert.SerializeObject(list);
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("data", json);
                dic.Add("vipid", model.vipid);
                dic.Add("vipno", model.vipno);
                string url = Constants.SERVER_URL + "/vip/point2product.do";
                string httpresult = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(httpresult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(httpresult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        operSuccess = true;
                    }
                    else
                    {
                        operMessage = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                operMessage = ex.Message;
            }
            return new BusunessResult(operSuccess, operMessage);
        }

        /// <summary>
        /// 新增会员资金流水
        /// </summary>
        /// <param name="member"></param>
        /// <param name="payway"></param>
        /// <param name="type"></param>
        /// <param name="rramt"></param>
        public void InsertVipMoney(MemberInfoModel member, t_payway_info_Model payway, int type, decimal rramt)
        {
            // Records one local money log row. A zero amount is skipped. member and payway must be
            // non-null. The shown callers pass type 1 for top-up, 2 for new member, 3 for refund,
            // 4 for count-card purchase and 5 for card refund.
            if (rramt == 0)
            {
                return;
            }
            t_vip_money_detail_pc_Model model = new t_vip_money_detail_pc_Model();
            // Store ids and the operator come from the running session (CommBusiness and the
            // logged-in SysUserModel), not from the member or payway.
            model.spid = CommBusiness.GetSPID();
            model.sid = CommBusiness.GetSID();
            model.vipid = member.vipid;
            model.vipno = member.vipno;
            model.vipname = member.vipname;
            model.rramt = rramt;
            model.itype = type;
            model.payid = payway.payid;
            model.payname = payway.name;
            model.createtime = CommBusiness.GetNow();
            model.operid = CommBusiness.systemParam.SysUserModel.userid;
            model.opername = CommBusiness.systemParam.SysUserModel.name;
            // Types 3 and 5 are money paid back, so they are stored as negative amounts. For
            // example, rramt 80 with type 5 is saved as -80.
            if (type == 3 || type == 5)
            {
                model.rramt = model.rramt * -1;
            }
            InsertVipMoneyDetailPC(model);
        }

        /// <summary>
        /// 新增会员资金流水
        /// </summary>
        /// <param name="model"></param>
        void InsertVipMoneyDetailPC(t_vip_money_detail_pc_Model model)
        {
            // Inserts one row into t_vip_money_detail_pc with SQLite parameters. The id column
            // isn't in the insert list, so the @id parameter isn't used by this statement.
            string sql = "insert into t_vip_money_detail_pc (spid,sid,vipid,vipno,vipname,rramt,itype,payid,payname,operid,opername,createtime ) " +
                "values (@spid,@sid,@vipid,@vipno,@vipname,@rramt,@itype,@payid,@payname,@operid,@opername,@createtime )";
            SQLiteParameter[] saleMasterParas = new SQLiteParameter[]
            {
            new SQLiteParameter("@id",model.id),
            new SQLiteParameter("@spid",model.spid),
            new SQLiteParameter("@sid",model.sid),
            new SQLiteParameter("@vipid",model.vipid),
            new SQLiteParameter("@vipno",model.vipno),
            new SQLiteParameter("@vipname",model.vipname),
            new SQLiteParameter("@rramt",model.rramt),
            new SQLiteParameter("@itype",model.itype),
            new SQLiteParameter("@payid",model.payid),
            new SQLiteParameter("@payname",model.payname),
            new SQLiteParameter("@operid",model.operid),
            new SQLiteParameter("@opername",model.opername),
            new SQLiteParameter("@createtime",model.createtime),
            };
            DbHelper.ExecuteSql(sql, saleMasterParas);
        }

        /// <summary>
        /// 会员退卡
        /// </summary>
        /// <param name="model"></param>
        /// <param name="payway"></param>
        /// <param name="user"></param>
        /// <param name="returnData"></param>
        /// <param name="payamt"></param>
        /// <param name="billno"></param>
        /// <returns></returns>
        public BusunessResult MemberRefundCardNum(MemberInfoModel model, t_payway_info_Model payway, sys_user_Model user, List<Dictionary<string, string>> returnData, decimal payamt, string billno)
        {
            // Refunds a count card. It works like MemberRefundNum but posts to a different
            // endpoint and logs the payment locally as type 5, which InsertVipMoney stores as a
            // negative amount.
            bool operSuccess = false;
            string operMessage = "";
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            try
            {
                string otherData = "";
                if (returnData != null)
                {
                    otherData = JsonConvert.SerializeObject(returnData);
                }
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("data", otherData);
                dic.Add("vipid", model.vipid);
                dic.Add("vipno", model.vipno);
                dic.Add("payid", payway == null ? "" : payway.payid);
                dic.Add("payname", payway == null ? "" : payway.name);
                dic.Add("payamt", payamt.ToString());
                dic.Add("saleid", user == null ? "" : user.userid);
                dic.Add("salename", user == null ? "" : user.name);
                dic.Add("billno", billno);
                string url = Constants.SERVER_URL + "/vip/refundcardnum.do";
                string httpresult = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(httpresult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(httpresult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        operSuccess = true;
                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            model = JsonConvert.DeserializeObject<MemberInfoModel>(jo["data"].ToString());
                        }
                        if (payway != null)
                        {
                            // The log row is written whenever a payway was given, even if "data"
                            // was empty. In that case it uses the caller's model for member id,
                            // number and name.
                            InsertVipMoney(model, payway, 5, payamt);
                        }
                        if (jo["otherdata"] != null && !string.IsNullOrWhiteSpace(jo["otherdata"].ToString()))
                        {
                            model.CardNumList = JsonConvert.DeserializeObject<List<t_vip_cardnum_total_Model>>(jo["otherdata"].ToString());
                        }
                    }
                    else
                    {
                        operMessage = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                operMessage = ex.Message;
            }
            return new BusunessResult(operSuccess, operMessage, model);
        }

        /// <summary>
        /// 会员查询
        /// </summary>
        /// <param name="vipno"></param>
        /// <returns></returns>
        public T QueryVIPByVIPNo<T>(string vipno)
        {
            // Loads one active member by exact card number in the share scope. Quotes in vipno are
            // doubled by SqlEscape.
            string sql = string.Format("select * From t_vip_info where status = 1 and spid ={0} and vipno = '{1}' and {2}", CommBusiness.systemParam.spid.ToString(), SqlEscape(vipno), this.GetShareVIPSql(""));
            return DbHelper.ExecuteObject<T>(sql);
        }

        /// <summary>
        /// 会员超额付款回滚数据库
        /// </summary>
        /// <param name="vipid"></param>
        /// <param name="vipno"></param>
        /// <param name="payid"></param>
        /// <param name="payname"></param>
        /// <param name="payamt"></param>
        /// <param name="oldamt"></param>
        /// <returns></returns>
        public BusunessResult MemberOverMoney(string vipid, string vipno, string payid, string payname, decimal payamt, decimal oldamt, string billno)
        {
            // Posts an over-limit payment to the overmoney endpoint with the same fields as
            // MemberPay. Unlike MemberPay, an empty reply or an exception doesn't trigger
            // MemberUnPay.
            bool operSuccess = false;
            string operMessage = "";
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("vipid", vipid);
                dic.Add("vipno", vipno);
                dic.Add("payid", payid);
                dic.Add("payname", payname);
                dic.Add("payamt", payamt.ToString());
                dic.Add("oldamt", oldamt.ToString());
                dic.Add("billno", billno);
                string url = Constants.SERVER_URL + "/vip/overmoney.do";
                string httpresult = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(httpresult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(httpresult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        operSuccess = true;
                    }
                    else
                    {
                        operMessage = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                operMessage = ex.Message;
            }
            return new BusunessResult(operSuccess, operMessage);
        }

        /// <summary>
        /// 会员小额零钱
        /// </summary>
        /// <param name="Member">会员</param>
        /// <param name="amt">金额</param>
        /// <param name="billno">单据号</param>
        /// <returns></returns>
        public BusunessResult VipSmallChange(MemberInfoModel Member, string amt, string billno)
        {
            // Posts a small-change amount for the member. amt is a string sent as given, and
            // Member must be non-null. BRZMHttpRequest builds the BusunessResult itself, so this
            // method adds no JSON parsing of its own.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("vipid", Member.vipid);
            dic.Add("vipno", Member.vipno);
            dic.Add("amt", amt);
            dic.Add("billno", billno);
            string url = Constants.SERVER_URL + "/vip/smallchange.do";
            BusunessResult res = ClientSynBusiness.BRZMHttpRequest(url, dic);
            return res;
        }

        /// <summary>
        /// 会员业务更新url
        /// </summary>
        /// <param name="vipid"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        public void UpdateMemberImageURL(string vipid, string url)
        {
            // Updates the local image URL by vipid only, with no spid or share-scope filter, so
            // every local row with that vipid is changed.
            string sql = string.Format("update t_vip_info set imageurl= '{0}' where vipid = '{1}'", SqlEscape(url), SqlEscape(vipid));
            DbHelper.ExecuteSql(sql);
        }

        /// <summary>
        /// 上传图片，上传成功后，更新数据库
        /// </summary>
        /// <param name="vipid"></param>
        /// <param name="vipno"></param>
        /// <param name="imageurl"></param>
        /// <returns></returns>
        public BusunessResult UpdateImageURl(string vipid, string vipno, string imageurl)
        {
            // Saves the image URL on the server first. Only after the server reports success is
            // the local row updated, so a failed save leaves the local table unchanged.
            bool operSuccess = false;
            string operMessage = "";
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("vipid", vipid);
                dic.Add("vipno", vipno);
                dic.Add("url", imageurl);
                string url = Constants.SERVER_URL + "/vip/updateurl.do";
                string httpresult = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(httpresult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(httpresult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        operSuccess = true;
                        UpdateMemberImageURL(vipid, imageurl);
                    }
                    else
                    {
                        operMessage = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                operMessage = ex.Message;
            }
            return new BusunessResult(operSuccess, operMessage);
        }

        /// <summary>
        /// 通过关键字，查询会员
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public List<T> QueryVIPByCode<T>(string code)
        {
            // Fuzzy search: the code may appear anywhere in card id, mobile, card number or name.
            // Only quotes are escaped, so '%' or '_' typed in the code still act as LIKE
            // wildcards.
            string sql = string.Format("select a.*,ifnull(b.name,'') as typename,b.salelimittype,b.salelimitset,b.isvipmoney as isvipmoney From t_vip_info a left join t_vip_type b on a.spid = b.spid and a.typeid = b.typeid and b.status = 1 where a.spid ={0} and {1} and (a.rfcardid like '%{2}%' or a.mobile like '%{2}%' or a.vipno like '%{2}%' or a.vipname like '%{2}%') and a.status = 1 ", CommBusiness.systemParam.spid.ToString(), this.GetShareVIPSql("a"), SqlEscape(code));
            return DbHelper.ExecuteList<T>(sql);
        }

        /// <summary>
        /// 获得会员额度，如果当洌需要验证额度，则返回验证额度，否则返回0
        /// </summary>
        /// <param name="member"></param>
        /// <param name="billAmt"></param>
        /// <returns></returns>
        public decimal GetVIPSaleLimitAmount(MemberInfoModel member, decimal billAmt)
        {
            // Returns the sale limit for a bill. salelimittype 0 or less gives 0, type 1 uses
            // salelimitset as a fixed amount, and any higher type uses salelimitset as a
            // percentage. For example, bill 200 at 30 gives 60.00.
            decimal limitAmt = 0;
            if (member.salelimittype > 0)
            {
                if (member.salelimittype == 1)
                {
                    limitAmt = member.salelimitset;
                }
                else
                {
                    limitAmt = Math.Round(billAmt * member.salelimitset / 100, 2);
                }
            }
            return limitAmt;
        }

        /// <summary>
        /// 是否需要充值会员充值提示功能，如果为会员指定卡，则进行提示，但不充值
        /// </summary>
        /// <returns>-1 不提示   1提示</returns>
        public int CheckReChageSendFunc(MemberInfoModel member)
        {
            // Returns 1 when at least one active top-up rule with stopflag 1 exists for the
            // member's type in the current scope, and -1 otherwise, including for a null member.
            if (member != null)
            {
                string sql = string.Format("select Count(*) from t_vip_recharge_scope where status = 1 and stopflag = 1 and spid ={0} and {1} and typeid = '{2}'", CommBusiness.GetSPID(), this.GetShareVIPSql(), SqlEscape(member.typeid));
                object obj = DbHelper.ExecuteScalar(sql);
                // The COUNT result is converted with Convert.ToInt16, and a null or zero count
                // falls through to -1.
                if (obj != null && Convert.ToInt16(obj) > 0)
                {
                    return 1;
                }
            }
            return -1;
        }

        /// <summary>
        /// 会员卡消费查询
        /// </summary>
        /// <param name="member"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public BusunessResult QueryVipCardTrans(MemberInfoModel member, DateTime starttime, DateTime endtime, string inputcode)
        {
            // Lists a member's sale lines in the current store by sending server-side SQL through
            // ClientSynBusiness.Query. Only bills with status above 0 count. Lines are numbered in
            // seq by master and detail id.
            bool success = false;
            string message = "";
            List<VIPCardTransModel> list = new List<VIPCardTransModel>();
            // Start and end are widened to whole days, start 00:00:00 to end 23:59:59, so passing
            // the same day for both covers that whole day.
            string sql = string.Format("select ROW_NUMBER() OVER(ORDER BY a.id,b.id) seq,a.sid, a.spid, a.billdate, b.productcode,b.productname,b.unit,b.rrprice,b.qty,b.rramt,a.billno,b.colorname,b.sizename " +
                "      from t_sale_master a with(nolock), t_sale_detail b with(nolock)" +
                "      where a.spid = b.spid and a.sid = b.sid and a.saleid = b.saleid " +
                "            and a.spid = {3} and a.sid = {4} " +
                "            and a.status > 0 and a.vipid = '{0}' " +
                "            and a.createtime >= '{1}' and a.createtime <= '{2}'",
                SqlEscape(member.vipid), starttime.ToString("yyyy-MM-dd 00:00:00"), endtime.ToString("yyyy-MM-dd 23:59:59"), CommBusiness.GetSPID(), CommBusiness.GetSID());
            if (!string.IsNullOrWhiteSpace(inputcode))
            {
                // An optional filter matches bill number, product name or product code anywhere in
                // the text. It is appended before any grouping, which the summary query below
                // relies on.
                sql = sql + string.Format(" and (a.billno like '%{0}%' or b.productname like '%{0}%' or b.productcode like '%{0}%')", SqlEscape(inputcode));
            }
            try
            {
                string httpresult = ClientSynBusiness.Query(sql);
                if (!string.IsNullOrWhiteSpace(httpresult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(httpresult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        success = true;
                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            list = JsonConvert.DeserializeObject<List<VIPCardTransModel>>(jo["data"].ToString());
                        }
                    }
                    else
                    {
                        message = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return new BusunessResult(success, message, list);
        }

        /// <summary>
        /// 会员卡消费查询(汇总)
        /// </summary>
        /// <param name="member"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="inputcode"></param>
        /// <returns></returns>
        public BusunessResult QueryVipCardTransSummary(MemberInfoModel member, DateTime starttime, DateTime endtime, string inputcode)
        {
            // Same filters as QueryVipCardTrans, but totalled per product, unit, color and size:
            // highest unit price, summed quantity and summed amount.
            bool success = false;
            string message = "";
            List<VIPCardTransModel> list = new List<VIPCardTransModel>();
            string sql = string.Format("select ROW_NUMBER() OVER(ORDER BY b.productcode,b.productname,b.unit) seq, b.productcode,b.productname,b.unit,max(b.rrprice) as rrprice,sum(b.qty) as qty,sum(b.rramt) as rramt, b.colorname, b.sizename" +
                "      from t_sale_master a with(nolock), t_sale_detail b with(nolock)" +
                "      where a.spid = b.spid and a.sid = b.sid and a.saleid = b.saleid " +
                "            and a.spid = {3} and a.sid = {4} " +
                "            and a.status > 0 and a.vipid = '{0}'" +
                "            and a.createtime >= '{1}' and a.createtime <= '{2}'",
                SqlEscape(member.vipid), starttime.ToString("yyyy-MM-dd 00:00:00"), endtime.ToString("yyyy-MM-dd 23:59:59"), CommBusiness.GetSPID(), CommBusiness.GetSID());
            if (!string.IsNullOrWhiteSpace(inputcode))
            {
                sql = sql + string.Format(" and (a.billno like '%{0}%' or b.productname like '%{0}%' or b.productcode like '%{0}%')", SqlEscape(inputcode));
            }
            // GROUP BY and ORDER BY are appended after the optional inputcode condition, because
            // they must come after the whole WHERE clause.
            sql = sql + " group by b.productcode,b.productname,b.unit,b.colorname, b.sizename";
            sql = sql + " order by b.productcode,b.productname,b.unit,b.colorname, b.sizename";
            try
            {
                string httpresult = ClientSynBusiness.Query(sql);
                if (!string.IsNullOrWhiteSpace(httpresult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(httpresult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        success = true;
                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()))
                        {
                            list = JsonConvert.DeserializeObject<List<VIPCardTransModel>>(jo["data"].ToString());
                        }
                    }
                    else
                    {
                        message = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return new BusunessResult(success, message, list);
        }

        /// <summary>
        /// 通过关键字，按会员类别、查询会员
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public List<T> QueryVIPByCode<T>(string typeid, string code)
        {
            // Fuzzy search like QueryVIPByCode(code), with an optional member-type filter. A blank
            // typeid or "-1" means all types.
            string sql = string.Format("select a.*,ifnull(b.name,'') as typename,b.salelimittype,b.salelimitset From t_vip_info a left join t_vip_type b on a.typeid = b.typeid and b.status = 1 where a.status = 1 and a.spid ={0} and {1} and (a.rfcardid like '%{2}%' or a.mobile like '%{2}%' or a.vipno like '%{2}%' or a.vipname like '%{2}%')", CommBusiness.systemParam.spid.ToString(), this.GetShareVIPSql("a"), SqlEscape(code));
            if (!string.IsNullOrWhiteSpace(typeid) && typeid != "-1")
            {
                sql = sql + string.Format(" and a.typeid = '{0}'", SqlEscape(typeid));
            }
            return DbHelper.ExecuteList<T>(sql);
        }

        /// <summary>
        /// 批量增加会员储值
        /// </summary>
        /// <param name="vipList"></param>
        /// <param name="payway"></param>
        /// <param name="user"></param>
        /// <param name="payamt"></param>
        /// <param name="giveamt"></param>
        /// <param name="remark"></param>
        /// <param name="billno"></param>
        /// <param name="point"></param>
        /// <param name="scopeid"></param>
        /// <returns></returns>
        public BusunessResult MemberBatchAddMoney(List<MemberInfoModel> vipList, t_payway_info_Model payway, sys_user_Model user, decimal payamt, decimal giveamt, string remark, string billno, int type, decimal point = 0, string scopeid = "")
        {
            // Tops up many members in one server request. The member list goes as JSON, and on
            // success one local money log row of type 1 is written per member.
            bool operSuccess = false;
            string operMessage = "";

            // An empty or null list, or a payway that is missing or has id 0, fails before the
            // request. These early results carry no Data.
            if (vipList == null || vipList.Count <= 0)
            {
                return new BusunessResult(false, "会员信息无效");
            }
            if (payway == null || payway.id == 0)
            {
                return new BusunessResult(false, "请选择支付币种");
            }
            try
            {
                string json = JsonConvert.SerializeObject(vipList);
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("data", json);
                dic.Add("payid", payway.payid);
                dic.Add("payname", payway.name);
                dic.Add("payamt", payamt.ToString());
                dic.Add("giveamt", giveamt.ToString());
                dic.Add("memo", remark);
                dic.Add("saleid", user == null ? "" : user.userid);
                dic.Add("salename", user == null ? "" : user.name);
                dic.Add("billno", billno);
                dic.Add("point", point.ToString());
                // type is posted to the server and also controls the local log amount below.
                dic.Add("type", type.ToString());
                dic.Add("addtype", "1");
                dic.Add("scopeid", scopeid);

                string url = Constants.SERVER_URL + "/vip/batchadd.do";
                string httpresult = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(httpresult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(httpresult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        operSuccess = true;
                        if (payway != null)
                        {
                            decimal oldpayamt;
                            foreach (MemberInfoModel item in vipList)
                            {
                                // With type 2, each member's own payamt is logged. Otherwise the
                                // shared payamt is logged for every member. For example, with
                                // payamt 100 and three members, three rows of 100 are written.
                                oldpayamt = payamt;
                                if (type == 2)
                                {
                                    oldpayamt = item.payamt;
                                }
                                InsertVipMoney(item, payway, 1, oldpayamt);
                            }
                        }
                    }
                    else
                    {
                        operMessage = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                operMessage = ex.Message;
            }
            return new BusunessResult(operSuccess, operMessage);
        }

        /// <summary>
        /// 精确查询会员，如果查询到，则提示，否则，进行模糊查询
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public MemberInfoModel QueryVIPByCode(string code)
        {
            // Exact lookup on mobile or card number. When several match, the first row as returned
            // is used, and null means no match.
            string sql = string.Format("select a.*,ifnull(b.name,'') as typename,b.salelimittype,b.salelimitset From t_vip_info a left join t_vip_type b on a.typeid = b.typeid and b.status = 1 where a.status = 1 and a.spid ={0} and {1} and (a.mobile = '{2}' or a.vipno = '{2}' )", CommBusiness.systemParam.spid.ToString(), this.GetShareVIPSql("a"), SqlEscape(code));
            List<MemberInfoModel> list = DbHelper.ExecuteList<MemberInfoModel>(sql);
            if (list != null && list.Count > 0)
            {
                return list[0];
            }
            return null;
        }

        /// <summary>
        /// 精确查询会员，
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public List<T> QueryVIPByCodeAccurately<T>(string code)
        {
            // Tries exact local lookups in a fixed order and stops at the first one that returns
            // rows: card-reader id (only when a reader port is configured), then card number, then
            // mobile, then name.
            string vipsql;
            List<T> list = new List<T>();
            // spid and the scope fragment are put in now. The text is formatted again below, so it
            // must not contain '{' or '}'.
            string sql = string.Format("select a.*,ifnull(b.name,'') as typename,b.salelimittype,b.salelimitset,b.isvipmoney as isvipmoney From t_vip_info a left join t_vip_type b on a.typeid = b.typeid and b.status = 1 where a.status = 1 and a.spid ={0} and {1} ",
                 CommBusiness.systemParam.spid.ToString(), this.GetShareVIPSql("a"));
            string safeCode = SqlEscape(code);
            //优先，RFID卡号精确查询
            if (CommBusiness.sysCashBoxScreenParam.ICReaderPort.ToUpper() != "NONE")
            {
                vipsql = string.Format(sql + " and a.rfcardid = '{0}'", safeCode);
                list = DbHelper.ExecuteList<T>(vipsql);
            }
            if (list == null || list.Count() <= 0)
            {
                vipsql = string.Format(sql + " and a.vipno = '{0}'", safeCode);
                list = DbHelper.ExecuteList<T>(vipsql);
                if (list == null || list.Count() <= 0)
                {
                    vipsql = string.Format(sql + " and a.mobile = '{0}'", safeCode);
                    list = DbHelper.ExecuteList<T>(vipsql);
                    if (list == null || list.Count() <= 0)
                    {
                        vipsql = string.Format(sql + " and a.vipname = '{0}'", safeCode);
                        list = DbHelper.ExecuteList<T>(vipsql);
                    }
                }
            }

            // The list can be empty but comes back non-null unless DbHelper.ExecuteList returns
            // null for an empty result.
            return list;
        }

        /// <summary>
        /// 通过服务器查询会员信息  查询精确
        /// </summary>
        /// <param name="code">字符</param>
        /// <param name="searchType">1优先卡号精确查询 2 编号精确查询 3手机号精确查询 4 姓名精确查询</param>
        /// <returns></returns>
        public BusunessResult GetMemberInfoAccurately(string code, int searchType)
        {
            // Asks the server's exact lookup. searchtype is passed through as given, and
            // rfcardflag tells the server whether a card reader is configured (1) or not (0). Data
            // is always a list.
            bool operSuccess = false;
            string operMessage = "";
            List<MemberInfoModel> list = new List<MemberInfoModel>();
            try
            {
                int flag = CommBusiness.sysCashBoxScreenParam.ICReaderPort.ToUpper() == "NONE" ? 0 : 1;
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("searchtype", searchType.ToString());
                dic.Add("seachkey", code);
                dic.Add("rfcardflag", flag.ToString());
                string url = Constants.SERVER_URL + "/vip/getvipinfo.do";
                string httpresult = ClientSynBusiness.ZMHttpRequest(url, dic);

                if (!string.IsNullOrWhiteSpace(httpresult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(httpresult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        operSuccess = true;
                        // An empty JSON object "{}" is treated as "no member", so the list stays
                        // empty while success is true.
                        if (jo["data"] != null && !string.IsNullOrWhiteSpace(jo["data"].ToString()) && !jo["data"].ToString().Equals("{}"))
                        {
                            // A non-empty "data" must be a JSON array here. A single object would
                            // make deserialization throw, and the catch would turn that into the
                            // message.
                            list = JsonConvert.DeserializeObject<List<MemberInfoModel>>(jo["data"].ToString());
                            if (jo["otherdata"] != null && !string.IsNullOrWhiteSpace(jo["otherdata"].ToString())
                                && jo["otherdata"].ToString() != "[]" && list != null && list.Count > 0)
                            {
                                list[0].CardNumList = JsonConvert.DeserializeObject<List<t_vip_cardnum_total_Model>>(jo["otherdata"].ToString()).ToList();
                            }
                            // As in GetMemberList, only a single result is written to the local
                            // member table.
                            if (list.Count() == 1)
                            {
                                t_vip_info_Model member = list[0];
                                UpdateVipInfo(member);
                            }
                        }
                    }
                    else
                    {
                        operMessage = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                operMessage = ex.Message;
            }
            return new BusunessResult(operSuccess, operMessage, list);
        }

        /// <summary>
        /// 新增本地数据库，同不，减少会员充次明细
        /// </summary>
        /// <param name="member">会员信息</param>
        /// <param name="payList">次卡新增减少明细数据集合</param>
        private void InsertCardNumDetail(MemberInfoModel member, List<Dictionary<string, string>> payList, string billno, int opertype)
        {
            // Writes one local count-card detail row per payList entry, all in one
            // DbHelper.ExecuteSql call with a shared statement and one parameter array per row.
            // Only decnum is filled, so addnum, validflag and validday keep their model defaults.
            try
            {
                string sql = "insert into t_vip_cardnum_detail (spid,sid,vipid,vipno,vipname,productid,productname,addnum,decnum,validflag,validday," +
               "operid,opername,billno,opertype,createtime ) values (@spid,@sid,@vipid,@vipno,@vipname,@productid,@productname,@addnum,@decnum,@validflag,@validday,@operid,@opername,@billno,@opertype,@createtime )";
                List<SQLiteParameter[]> sqpara = new List<SQLiteParameter[]>();
                t_vip_cardnum_detail_Model model;
                SQLiteParameter[] saleMasterParas;
                foreach (Dictionary<string, string> item in payList)
                {
                    model = new t_vip_cardnum_detail_Model();
                    model.spid = CommBusiness.GetSPID();
                    model.sid = CommBusiness.GetSID();
                    model.vipid = member.vipid;
                    model.vipno = member.vipno;
                    model.vipname = member.vipname;
                    model.productid = item["productid"];
                    model.productname = item["productname"];
                    // qty is parsed with Convert.ToDecimal in the current culture. A missing key
                    // or a bad number jumps to the catch, and no rows are written.
                    model.decnum = Convert.ToDecimal(item["qty"]);
                    model.operid = CommBusiness.systemParam.SysUserModel.userid;
                    model.opername = CommBusiness.systemParam.SysUserModel.name;
                    model.billno = billno;
                    model.opertype = opertype;
                    // Rows get the current time from GetDateTimeNow. GetJKDCardNumData's shift
                    // window compares against this createtime.
                    model.createtime = CommBusiness.GetDateTimeNow();
                    saleMasterParas = new SQLiteParameter[]
                    {
                    new SQLiteParameter("@spid",model.spid),
                    new SQLiteParameter("@sid",model.sid),
                    new SQLiteParameter("@vipid",model.vipid),
                    new SQLiteParameter("@vipno",model.vipno),
                    new SQLiteParameter("@vipname",model.vipname),
                    new SQLiteParameter("@productid",model.productid),
                    new SQLiteParameter("@productname",model.productname),
                    new SQLiteParameter("@addnum",model.addnum),
                    new SQLiteParameter("@decnum" ,model.decnum),
                    new SQLiteParameter("@validflag",model.validflag),
                    new SQLiteParameter("@validday",model.validday),
                    new SQLiteParameter("@operid",model.operid),
                    new SQLiteParameter("@opername",model.opername),
                    new SQLiteParameter("@billno",model.billno),
                    new SQLiteParameter("@opertype",model.opertype),
                    new SQLiteParameter("@createtime",model.createtime)
                    };
                    sqpara.Add(saleMasterParas);
                }
                DbHelper.ExecuteSql(sql, sqpara);
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so MemberPayNum still reports the server's
                // success when the local write fails.
                Log4NetService.NotesToFile("InsertCardNumDetail异常：" + ex.ToString());
            }

        }

        #region 查询交班时间内的订非零订货回收数
        /// <summary>
        /// 查询交班时间内的订非零售订货回收数
        /// </summary>
        /// <param name="info"></param>
        /// <returns>订货回收数据集合</returns>
        public List<t_vip_cardnum_detail_Model> GetJKDCardNumData(t_sale_jkd_Model info)
        {
            // Totals the count-card credits one operator used during a shift window, grouped by
            // product name. Only type-2 rows count, which is the type MemberPayNum writes. Times
            // are compared as "yyyy-MM-dd HH:mm:ss" text.
            string sqlcombox = "select a.productname, cast(sum(a.decnum) as double) as decnum " +
                "from t_vip_cardnum_detail a " +
                " where a.spid = " + info.spid.ToString() + " and a.sid = " + info.sid.ToString() +
                "       and a.createtime >= '" + info.logintime.ToString("yyyy-MM-dd HH:mm:ss") + "' " +
                "       and a.createtime <= '" + info.logouttime.ToString("yyyy-MM-dd HH:mm:ss") + "' " +
                "       and a.operid = '" + SqlEscape(info.operid) + "' " +
                "       and a.opertype = 2 ";
            sqlcombox = sqlcombox + " group by a.productname ";
            sqlcombox = sqlcombox + " order by a.productname ";
            // The sum is cast to double in SQL so that it maps onto the model's decnum when the
            // list is built.
            return SeviceLayer.DbService.DbHelper.ExecuteList<t_vip_cardnum_detail_Model>(sqlcombox);
        }
        #endregion

        /// <summary>
        /// 获得会员退款金额 和充值次数
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public BusunessResult GetMemberRefundAmount(MemberInfoModel model)
        {
            // Asks the server how much can be refunded. The amount comes from "otherdata", not
            // "data", and Data is 0 on failure or when the server sends none.
            bool operSuccess = false;
            string operMessage = "";
            decimal amt = 0;
            if (model == null)
            {
                return new BusunessResult(false, "会员信息无效", model);
            }
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("vipid", model.vipid);
                dic.Add("vipno", model.vipno);
                string url = Constants.SERVER_URL + "/vip/refundAmt.do";
                string httpresult = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(httpresult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(httpresult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        operSuccess = true;
                        if (jo["otherdata"] != null && !string.IsNullOrWhiteSpace(jo["otherdata"].ToString()))
                        {
                            amt = Convert.ToDecimal(jo["otherdata"].ToString());
                        }
                    }
                    else
                    {
                        operMessage = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                operMessage = ex.Message;
            }
            return new BusunessResult(operSuccess, operMessage, amt);
        }

        /// <summary>
        /// 付款异常取消付款
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="payamt"></param>
        /// <returns></returns>
        public BusunessResult MemberUnPay(string vipid, string vipno, string payid, string payname, decimal payamt, decimal oldamt, string billno)
        {
            // Reverses a member payment with the same fields that were sent to the pay endpoint.
            // The outcome is written to the log file on both success and failure, and the result
            // goes back to the caller as well.
            bool operSuccess = false;
            string operMessage = "";

            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("vipid", vipid);
                dic.Add("vipno", vipno);
                dic.Add("payid", payid);
                dic.Add("payname", payname);
                dic.Add("payamt", payamt.ToString());
                dic.Add("oldamt", oldamt.ToString());
                dic.Add("billno", billno);
                string url = Constants.SERVER_URL + "/vip/unpay.do";
                string httpresult = ClientSynBusiness.ZMHttpRequest(url, dic);
                if (!string.IsNullOrWhiteSpace(httpresult))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(httpresult, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        operSuccess = true;
                    }
                    else
                    {
                        operMessage = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                operMessage = ex.Message;
            }

            if (operSuccess)
            {
                Log4NetService.NotesToFile(billno + "会员[" + vipno + "]取消付款 成功 ");
            }
            else
            {
                Log4NetService.NotesToFile(billno + "会员[" + vipno + "]取消付款 失败 " + operMessage);
            }

            return new BusunessResult(operSuccess, operMessage);
        }

        /// <summary>
        /// 查询生日会员名单表（大礼包日2021-05-05专用）
        /// </summary>
        /// <returns></returns>
        public List<MemberInfoModel> QueryMemberByBirth(DateTime starttime, DateTime endtime, string code)
        {
            // Lists active members with card status 1 whose birthday falls between starttime and
            // endtime, filtered by a fuzzy code on mobile, number or name. Birthdays not after the
            // fixed cutoff in the query are left out.
            string sql = string.Format("select a.*,ifnull(b.name,'') as typename " +
                "From t_vip_info a left join t_vip_type b on a.typeid = b.typeid and b.status = 1  " +
                "where a.spid ={0} and {1} and (a.mobile like '%{2}%' or a.vipno like '%{2}%' or a.vipname like '%{2}%') and a.status = 1 and a.cardstatus = 1 and a.birthday > '1901-01-01' " +
                " and (    date(birthday, (strftime('%Y', '{3}') - strftime('%Y', birthday)) || ' years') between '{3}' and '{4}' " +
                "       or date(birthday, (strftime('%Y', '{4}') - strftime('%Y', birthday)) || ' years') between '{3}' and '{4}' " +
                "     ) order by a.birthday ", CommBusiness.systemParam.spid.ToString(),
                 this.GetShareVIPSql("a"), SqlEscape(code), starttime.ToString("yyyy-MM-dd"), endtime.ToString("yyyy-MM-dd"));
            // Results are ordered by the stored birthday, including its year, so they come back in
            // birth-date order rather than calendar order within the window.
            return DbHelper.ExecuteList<MemberInfoModel>(sql);

        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlEscape(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal. For
            // example, it's becomes it''s. null passes through unchanged, and other characters are
            // not touched.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
