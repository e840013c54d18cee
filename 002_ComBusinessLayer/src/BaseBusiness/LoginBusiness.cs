/*
 * Logs a cashier into a point-of-sale client, either from a JSON login response from the server or
 * offline against the local database, and tracks which cashier is on duty in the t_sale_login
 * table. OnLineLoginData unpacks the response into a list of parameter records and updates the
 * local store row and static CommBusiness flags. It then checks the duty cashier through
 * CheckDutyUser and saves the parameters on a background thread. OffLineLoginData validates the
 * stored store, its validity time and the user's password, and raises the bill number counter when
 * needed. After a successful login, CheckAfterHandOverFirstLoginTime records the login and may put
 * the user on duty, and UpdateDutyAmount later writes that user's duty amount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Models.DBModels;
using Newtonsoft.Json.Linq;
using ComBusinessLayer.IBaseBusiness;
using Newtonsoft.Json;
using System.Threading;
using SeviceLayer.DbService;
using ComBusinessLayer.BaseBusiness;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// The class has no fields of its own; everything shared between calls goes through static
    /// members of CommBusiness and the local database.
    /// </summary>
    public class LoginBusiness : ILoginBusiness
    {
        #region 通过接口格式的json数据登录
        /// <summary>
        /// obj must carry integer "sid" and "spid", because the casts below throw if either is
        /// missing. The store row update, LoginDeleteData and the CommBusiness flag changes all
        /// happen before the store, user and duty checks. A refused login therefore still leaves
        /// those effects in place, and only the parameter save is skipped.
        /// </summary>
        public BusunessResult OnLineLoginData(JObject obj)
        {
            sys_store_Model loginStore = null;
            sys_user_Model loginUser = null;
            List<t_bi_parameter_Model> loginParam = null;
            sys_store_Model parentStore = null;

            //需要第门店应用程序重启，CRM服务端才生成门店专属配置
            bool resetMachNotify = false;

            // Collects every setting to save in one batch; global entries pass 0 for the first two
            // arguments, while machine entries pass sid and spid.
            List<t_bi_parameter_Model> paramList = new List<t_bi_parameter_Model>();
            int sid = (int)obj["sid"];
            paramList.Add(new t_bi_parameter_Model(0, 0, Constants.LAST_LOGIN_STORE_ID, sid.ToString(), ""));
            int spid = (int)obj["spid"];
            paramList.Add(new t_bi_parameter_Model(0, 0, Constants.LAST_LOGIN_PARENT_STORE_ID, spid.ToString(), ""));

            //添加请求时间
            if (obj["requesttime"] != null)
            {
                CommBusiness.GetLastRequestTime();
                paramList.Add(new t_bi_parameter_Model(0, 0, Constants.LAST_REQUEST_TIME, obj["requesttime"].ToString(), ""));
                //从登录返回结果中取系统时间
                DateTime reqtime = Convert.ToDateTime(obj["requesttime"]);
                // Sets the machine clock from the server's request time, reformatted as fourteen
                // digits with the year first and no separators, so later offline expiry checks
                // compare against server time.
                SetLocalTimeBusiness.SetLocalTimeByStr(reqtime.ToString("yyyyMMddHHmmss"));
            }

            // Without "data", loginStore and loginUser stay null and the method returns a failure
            // further down.
            JObject jsonData = (JObject)obj["data"];
            if (jsonData != null)
            {
                // The "store", "user", "mach" and "pstore" keys must be present, since ToString is
                // called on each token directly.
                loginStore = JsonConvert.DeserializeObject<sys_store_Model>(jsonData["store"].ToString());
                if (loginStore != null)
                {
                    DBBusiness.StoreBusiness.UpdateSysStore(loginStore);
                    paramList.Add(new t_bi_parameter_Model(0, 0, Constants.LAST_LOGIN_ACCOUNT, loginStore.account, ""));
                }

                loginUser = JsonConvert.DeserializeObject<sys_user_Model>(jsonData["user"].ToString());
                if (loginUser != null)
                {
                    // The short login name prefers the mobile number and falls back to the user
                    // code when mobile is blank.
                    paramList.Add(new t_bi_parameter_Model(0, 0, Constants.LAST_LOGIN_SHORT, string.IsNullOrWhiteSpace(loginUser.mobile) ? loginUser.code : loginUser.mobile, ""));
                    paramList.Add(new t_bi_parameter_Model(0, 0, Constants.LAST_LOGIN_USERID, loginUser.userid, ""));
                    paramList.Add(new t_bi_parameter_Model(0, 0, Constants.LAST_LOGIN_USERPWD, loginUser.pwd, ""));
                }

                sys_machine_Model mach = JsonConvert.DeserializeObject<sys_machine_Model>(jsonData["mach"].ToString());
                if (mach != null)
                {
                    paramList.Add(new t_bi_parameter_Model(sid, spid, Constants.MACH_NO, mach.code, ""));
                    //机具参数
                    paramList.Add(new t_bi_parameter_Model(sid, spid, Constants.MACH_STOP_FLAG, mach.stopflag.ToString(), "0"));
                    paramList.Add(new t_bi_parameter_Model(sid, spid, Constants.MACH_VIP_Money, mach.vipmoney.ToString(), "0"));//金额
                    paramList.Add(new t_bi_parameter_Model(sid, spid, Constants.MACH_VIP_Charge, mach.vipcharge.ToString(), "0"));//充值
                    paramList.Add(new t_bi_parameter_Model(sid, spid, Constants.MACH_GET_MALL_ORDER, mach.getmallorder.ToString(), "0"));//商城会员订单提成
                    // A non-empty notify string is parsed by LoginDeleteData to raise delete
                    // flags, and resetMachNotify then makes the background thread call
                    // ResetServerMachNofity after the parameters are saved.
                    if (!string.IsNullOrWhiteSpace(mach.notify))//Rabbit通知删除数据
                    {
                        LoginDeleteData(mach.notify);
                        resetMachNotify = true;
                    }                    
                }

                sys_store_Model pstore = JsonConvert.DeserializeObject<sys_store_Model>(jsonData["pstore"].ToString());
                if (pstore != null)
                {
                    // The parent store's colour-size and batch flags are cached in CommBusiness
                    // for immediate use and also queued for saving.
                    CommBusiness.ColorSizeFlag = pstore.colorsizeflag.ToString();
                    paramList.Add(new t_bi_parameter_Model(sid, sid, Constants.ColorSizeFlag, pstore.colorsizeflag.ToString(), ""));
                    CommBusiness.BatchFlag = pstore.batchflag.ToString();
                    paramList.Add(new t_bi_parameter_Model(sid, sid, Constants.BatchFlag, pstore.batchflag.ToString(), ""));
                    if (pstore.clearalltime != null && pstore.clearalltime != DateTime.MinValue)
                    {
                        // Both times are compared as yyyy-MM-dd HH:mm:ss text. The all-data delete
                        // flag is raised only when they differ, so a repeated server time does not
                        // trigger a second full delete.
                        string oldtime = CommBusiness.GetClearAllTime(sid);
                        string newtime = pstore.clearalltime.ToString("yyyy-MM-dd HH:mm:ss");
                        if (oldtime != newtime)
                        {
                            CommBusiness.RabbitDelALLDataFlag = 1;
                            CommBusiness.ClearAllTime = newtime;
                            paramList.Add(new t_bi_parameter_Model(sid, sid, Constants.ClearAllTime, newtime, ""));
                        }
                    }

                }

                if (jsonData["param"] != null && !string.IsNullOrWhiteSpace(jsonData["param"].ToString()))
                {
                    loginParam = JsonConvert.DeserializeObject<List<t_bi_parameter_Model>>(jsonData["param"].ToString());
                    string st=jsonData["param"].ToString();
                    if (loginParam != null)
                    {
                        // Server-supplied parameters are appended after the entries built above,
                        // so they follow them in the saved list.
                        paramList.AddRange(loginParam);

                    }
                    // The OpenDutyFunc value from the server is cached at once, so CheckDutyUser
                    // below already sees it.
                    t_bi_parameter_Model openDutyFunc = loginParam.FirstOrDefault(c => c.code == Constants.OpenDutyFunc);
                    if (openDutyFunc != null)
                    {
                        CommBusiness.OpenDutyFunc = openDutyFunc.value;
                    }
                }

                if (jsonData["usebillno"] != null && !string.IsNullOrWhiteSpace(jsonData["usebillno"].ToString()))
                {
                    // The saved counter is the larger of the server's last used bill number and
                    // the local maximum. For example, server 120 and local 135 saves 135, while a
                    // local maximum of 0 keeps 120.
                    int lastUseBillNo = Convert.ToInt32(jsonData["usebillno"].ToString());
                    int max = DBBusiness.MasterDBBusiness.GetMaxMasterBillNoCounter(sid);
                    if (max > 0 && max > lastUseBillNo)
                    {
                        lastUseBillNo = max;
                    }
                    paramList.Add(new t_bi_parameter_Model(sid, spid, Constants.BillNoCounter, lastUseBillNo.ToString(), "0"));
                }
                //更新服务端版本
                if (jsonData["version"] != null && !string.IsNullOrWhiteSpace(jsonData["version"].ToString()))
                {
                    string cversion = jsonData["version"].ToString();
                    paramList.Add(new t_bi_parameter_Model(0, 0, Constants.CloudVersionName, cversion, "专卖版"));
                }
                if (jsonData["rabbitmq"] != null && !string.IsNullOrWhiteSpace(jsonData["rabbitmq"].ToString()))
                {
                    paramList.Add(new t_bi_parameter_Model(0, 0, Constants.RabbitMQServerIP, jsonData["rabbitmq"].ToString(), ""));
                }
            }

            // Either object missing means the response lacked usable store or user data.
            if (loginStore == null || loginUser == null)
            {
                return new BusunessResult(false, "当前登录门店或登录人信息为空，不能登录", loginStore, loginUser);
            }
            // The duty check uses the server's store id and user id, so another cashier on duty
            // blocks this login.
            BusunessResult isSuccess = CheckDutyUser(loginStore.id, loginUser.userid);
            if (!isSuccess.Success)
            {
                return new BusunessResult(false, isSuccess.Message, loginStore, loginUser);
            }

            #region 异步同步门店/机具/用户及参数信息
            // The save runs on a background STA thread so login returns without waiting. Being a
            // background thread, it does not keep the process alive, and paramList must not be
            // changed after Start.
            Thread parthread = new Thread(delegate() {
                CompareSynBusiness csbz = new CompareSynBusiness();
                csbz.UpdateParameter(paramList);

                if (resetMachNotify)
                {
                    ClientSynBusiness.ResetServerMachNofity();
                } 
            }); 
            parthread.SetApartmentState(ApartmentState.STA);
            parthread.IsBackground = true;
            parthread.Start();
            #endregion
            return new BusunessResult(true, "", loginStore, loginUser);
        }
        #endregion

        #region 离线登录 或 离线工作超时重新登录
        /// <summary>
        /// The account argument is only checked for being non-blank and used in messages. The store
        /// itself is found through the last login account ID stored locally. The checks run in
        /// order: store exists, validity time set and not passed, user found, password equal, and
        /// no other cashier on duty.
        /// </summary>
        public BusunessResult OffLineLoginData(string account, string code, string pwd)
        {
            BusunessResult result = new BusunessResult();
            sys_user_Model model = null;
            sys_store_Model storemodel = null;
            if (string.IsNullOrWhiteSpace(account))
            {
                result.Success = false;
                result.Message = "商户号不能为空";
                return result;
            }
            string storeid = CommBusiness.GetLastLoginAccountID();
            if (string.IsNullOrWhiteSpace(storeid))
            {
                result.Success = false;
                result.Message = "本地没有当前门店信息";
                return result;
                
            }
            storemodel = DBBusiness.StoreBusiness.QueryStoreInfoByID(storeid);
            if (storemodel == null)
            {
                result.Success=false;
                result.Message="商户[ "+ account +" ]无效\r\n请重新登录";
                return result;
            }
            // DateTime.MinValue is treated as an unset validity time.
            if (storemodel.validtime == null || storemodel.validtime == DateTime.MinValue)
            {
                result.Success = false;
                result.Message = "该商户有效期为空";
                return result;               
            }
            // The comparison uses the local clock, which OnLineLoginData sets from the server's
            // time.
            if (DateTime.Now > storemodel.validtime)
            {
                result.Success = false;
                result.Message = "该商户已过有效期";
                return result;    
            }
            int sid = storemodel.id;
            int spid = storemodel.spid;
            // SID and SPID are set before the user is verified, so they stay changed even when
            // this login then fails.
            CommBusiness.SID = sid;
            CommBusiness.SPID = spid;
            // A code of exactly 11 characters is looked up as a mobile number; any other length is
            // looked up as a user code.
            if (code.Length == 11)
            {
                model = DBBusiness.UserBusiness.GetSysCashUserByMobile(code, storemodel.id);
            }
            else
            {
                model = DBBusiness.UserBusiness.GetSysCashUserByCode(code, storemodel.id);
            }
            if (model == null)
            {
                result.Success = false;
                result.Message = "用户[ " + code + " ]在本地无效";
                return result;            
            }
            if (model.pwd != pwd)
            {
                result.Success = false;
                result.Message = "用户密码不正确";
                return result;                        
            }

            BusunessResult isSuccess = CheckDutyUser(model.sid, model.userid);
            if (!isSuccess.Success)
            {
                return isSuccess;
            }
            //当当前票据号小于最大票据号时，执行参数更新
            List<t_bi_parameter_Model> paramList = new List<t_bi_parameter_Model>();
            // The counter only ever goes up. A local counter of 50 with a maximum master bill
            // number of 57 saves 57, while a maximum of 50 or less queues nothing and starts no
            // thread.
            int busno = CommBusiness.GetBillNoCounter();
            int maxbusno = DBBusiness.MasterDBBusiness.GetMaxMasterBillNoCounter(sid);
            if (maxbusno > busno)
            {
                busno = maxbusno;
                paramList.Add(new t_bi_parameter_Model(sid, spid, Constants.BillNoCounter, busno.ToString(), "0"));
            }
            if (paramList.Count > 0)
            {
                Thread parthread = new Thread(delegate()
                {
                    CompareSynBusiness csbz = new CompareSynBusiness();
                    csbz.UpdateParameter(paramList);
                });
                parthread.SetApartmentState(ApartmentState.STA);
                parthread.IsBackground = true;
                parthread.Start(); 
            }
            CommBusiness.GetBatchFlag();
            CommBusiness.GetColorSizeFlag();
            result.Success = true;
            // ArrayData holds the store at index 0 and the user at index 1.
            result.ArrayData = new object[] { storemodel, model };
            return result;
        }
        #endregion

        #region 登录后,其他操作
        /// <summary>
        /// Returns -1 when the insert or the duty update fails, otherwise 1. The first login for a
        /// sid, spid and operid inserts a row stamped with SQLite's local current time. When the
        /// store's duty function is "1" and the row is not yet on duty, the user is put on duty.
        /// </summary>
        public int CheckAfterHandOverFirstLoginTime(sys_store_Model loginStore, sys_user_Model loginUser)
        {
             //判断是否有登录记录
            string sql = string.Format("select count(1) from t_sale_login where sid = {0} and spid = {1} and operid='{2}' ", loginStore.id.ToString(),
                  loginStore.spid.ToString(), EscapeSql(loginUser.userid));
            int cnt = Convert.ToInt32(DbHelper.ExecuteScalar(sql));
            bool result;
            if (cnt <= 0)
            {
                sql = string.Format("insert into t_sale_login(sid,spid,operid,opername,logintime,opercode) values({0},{1},'{2}','{3}',datetime('now','localtime'),'{4}')", loginStore.id, loginStore.spid, EscapeSql(loginUser.userid),
                EscapeSql(loginUser.name), EscapeSql(loginUser.code));
                result = DbHelper.ExecuteSql(sql);
                if (result == false)
                {
                    return -1;
                }
            }

            //收银员上班
            if (CommBusiness.GetOpenDutyFunc(loginStore.id) == "1")
            {
                // Checks whether this user's row is already on duty, so the update and the duty
                // amount prompt flag happen only once per shift.
                sql = string.Format("select count(1) from t_sale_login where sid = {0} and spid = {1} and operid='{2}' and dutyflag == 1", loginStore.id.ToString(),
                  loginStore.spid.ToString(), EscapeSql(loginUser.userid));
                int dutyExists = Convert.ToInt32(DbHelper.ExecuteScalar(sql));
                if (dutyExists <= 0)
                {
                    // Updates every row matching sid, spid and operid, and refreshes the stored
                    // operator code at the same time.
                    sql = string.Format("update t_sale_login set dutyflag = 1, opercode='{3}' where sid = {0} and spid = {1} and operid='{2}'", loginStore.id.ToString(),
                          loginStore.spid.ToString(), EscapeSql(loginUser.userid), EscapeSql(loginUser.code));
                    result = DbHelper.ExecuteSql(sql);
                    if (result == false)
                    {
                        return -1;
                    }
                    // The flag is set only when the user newly goes on duty, not when they were
                    // already on duty.
                    CommBusiness.SetInputDutyAmountFlag(1);
                }
            }
            
            return 1;
        }
        #endregion

        #region 检查当前门店及用户是否可以可以登录系统与下一步操作
        /// <summary>
        /// Performs validation only, with no database writes; a machine stop flag of "1" blocks
        /// login even when store and user are present.
        /// </summary>
        public BusunessResult CheckloggedIn(sys_store_Model loginStore, sys_user_Model loginUser)
        {

            if (loginStore == null)
            {
                return new BusunessResult(false, "当前登录门店信息为空，不能登录");
            }
            if (loginUser == null)
            {
                return new BusunessResult(false, "当前登录人信息为空，不能登录");
            }
            if (CommBusiness.GetMachStopFlag() == "1")
            {
                return new BusunessResult(false, "当前终端已暂停收银");
            }
            return new BusunessResult(true, "");
        }
        #endregion 

        #region 删除通知
        /// <summary>
        /// A retmsg of "1" raises the all-data delete flag. A retmsg of "2" with data raises
        /// per-group flags from data.group. The flags are only set here and never cleared. The time
        /// field is not read.
        /// </summary>
        private void LoginDeleteData(string notify)
        {
            SeviceLayer.Log4NetService.NotesToFile("进入LoginDeleteData==>" + notify);
            /*
            通知内容, json格式例: {"subject":"logged","data":{table,ids}}
            1, 删除全部数据 -> delete
            {"subject":"logged","retmsg":"1","data":{}}
            2, 删除指定类型的数据到此时间前的内容 -> deleteByTime
            {"subject":"logged","retmsg":"2","data":{"time":"2015-04-22 12:02:03","group":{"101":"1","102":"1","103":"1","104":"1","105":"1","201":"1","202":"1","203":"1","204":"1","205":"1"}}}
            */
            JObject entityJson = (JObject)JsonConvert.DeserializeObject(notify);
            string retmsg = "";
            if (entityJson["retmsg"] != null && !string.IsNullOrWhiteSpace(entityJson["retmsg"].ToString()))
            {
                retmsg = entityJson["retmsg"].ToString();
            }
            if (retmsg == "1")
            {
                CommBusiness.RabbitDelALLDataFlag = 1;
                SeviceLayer.Log4NetService.NotesToFile("解析到【全部清除】标识");
            }
            if (retmsg == "2" && entityJson["data"] != null && !string.IsNullOrWhiteSpace(entityJson["data"].ToString()))
            {
                JObject dataJson = (JObject)entityJson["data"];

                // The group object is re-parsed from its text, and keys 101, 105, 202 and 204 must
                // all exist, because ToString is called on each lookup directly.
                JObject group_Json = (JObject)JsonConvert.DeserializeObject(dataJson["group"].ToString());
                if (group_Json["101"].ToString() == "1")
                {
                    CommBusiness.RabbitDelSaleDataFlag = 1;
                    SeviceLayer.Log4NetService.NotesToFile("解析到【清除零售】标识");
                }
                if (group_Json["105"].ToString() == "1")
                {
                    CommBusiness.RabbitDelVIPDataFlag = 1;
                    SeviceLayer.Log4NetService.NotesToFile("解析到【清除会员业务】标识");
                }
                // Either of the two group keys raises the same base-data flag.
                if (group_Json["202"].ToString() == "1" || group_Json["204"].ToString() == "1")
                {
                    CommBusiness.RabbitDelDataFlag = 1;
                    SeviceLayer.Log4NetService.NotesToFile("解析到【清除基础数据】标识");
                }
            }
        }
        #endregion

        #region 检查当班收银员
        /// <summary>
        /// Returns on-duty rows for every store, since the query has no sid filter.
        /// </summary>
        private List<t_sale_login_Model> GetDutyUser()
        {
            string sql = "select * from t_sale_login where dutyflag = 1 ";
            return DbHelper.ExecuteList<t_sale_login_Model>(sql);
        }
        #endregion

        #region 检查当班收银员
        /// <summary>
        /// Applies only when the store's duty function is "1". Any login is allowed when no row is
        /// on duty. Only the first on-duty row is checked, so a user who is already on duty may log
        /// in again.
        /// </summary>
        public BusunessResult CheckDutyUser(int sid, string userid)
        {
            //判断是否开启交接班功能
            if (CommBusiness.GetOpenDutyFunc(sid) == "1")
            {
                //收银员上班
                List<t_sale_login_Model> userList = GetDutyUser();
                if (userList != null && userList.Count() > 0 && userList[0].operid != userid)
                {
                    return new BusunessResult(false, userList[0].opercode + "收银员正在当班中\r\n您不能登录");
                }
            }
            return new BusunessResult(true, "");
        }
        #endregion
        #region 修改当班本金
        public void UpdateDutyAmount(decimal dutyamt)
        {
            // The row is picked by the current store and user in CommBusiness.systemParam, so
            // those must be set by a completed login before calling.
            string sql = string.Format("update t_sale_login set dutyamt = {3} where sid = {0} and spid = {1} and operid='{2}'", CommBusiness.systemParam.StoreInfo.id.ToString(),
                       CommBusiness.systemParam.StoreInfo.spid.ToString(), EscapeSql(CommBusiness.systemParam.SysUserModel.userid), dutyamt);
            DbHelper.ExecuteSql(sql);
        }
        #endregion

        /// <summary>
        /// Doubles single quotes so the value fits inside a quoted SQL literal, so a'b becomes
        /// a''b; null stays null, which string.Format renders as empty text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
