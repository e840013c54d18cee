/*
 * Looks up staff users and payment ways in the local database, mostly limited to the current
 * store's sid from CommBusiness.systemParam. String inputs go through SqlText before being placed
 * in quoted SQL literals. ChangePassWord and UpdateRFID first post the change to the server
 * through ClientSynBusiness, then write it to the local sys_user row only when the server reports
 * success. Every outcome, including exceptions, is returned as a BusunessResult rather than
 * thrown. The list methods wrap DbHelper results in ObservableCollections, and two of them append
 * an extra entry at the end.
 */
using Models.DBModels;
using Newtonsoft.Json.Linq;
using SeviceLayer.DbService;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ComBusinessLayer.BaseBusiness
{
    public class SysUserBusiness : ComBusinessLayer.IBaseBusiness.ISysUserBusiness
    {
        /// <summary>
        /// Doubles single quotes so a value fits inside a quoted literal; for example, a'b becomes
        /// a''b. A null input stays null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        public ObservableCollection<sys_user_Model> GetSalesClerklist()
        {
            // Unlike the cashier list, this list also includes users whose sid is 0, not only
            // those of the current store.
            string strSql = "select * from sys_user where status = 1 and saleflag = '1' and stopflag <> 1 and (sid = 0 or sid=" + CommBusiness.systemParam.sid + ")";
            return BaseSevice.ToObservableCollection<sys_user_Model>(DbHelper.ExecuteList<sys_user_Model>(strSql));
        }
        public ObservableCollection<sys_user_Model> GetCashierlistlist()
        {
            string strSql = "select * from sys_user where status = 1 and cashflag = '1' and stopflag <> 1 and sid=" + CommBusiness.systemParam.sid;
            return BaseSevice.ToObservableCollection<sys_user_Model>(DbHelper.ExecuteList<sys_user_Model>(strSql));
        }
        public ObservableCollection<t_payway_info_Model> GetPspayidlist()
        {
            // Payment ways are filtered by spid rather than sid, and their order comes from isort.
            string strSql = "select * from t_bi_payway where status =1 and spid=" + CommBusiness.systemParam.spid + " order by isort";
            return BaseSevice.ToObservableCollection<t_payway_info_Model>(DbHelper.ExecuteList<t_payway_info_Model>(strSql));
        }
        public sys_user_Model GetSysusermodelByCondition(string Condition)
        {
            // The one input is tried as code, name or mobile. The parentheses make the status and
            // sid filters apply to all three alternatives; without them, a code match would skip
            // both filters.
            string strSql = "select * from sys_user where (code ='" + SqlText(Condition) + "' or name='" + SqlText(Condition) + "' or mobile='" + SqlText(Condition) + "') and status = 1 and sid=" + CommBusiness.systemParam.sid;
            return DbHelper.ExecuteObject<sys_user_Model>(strSql);
        }
        public sys_user_Model GetSysUserModelByCode(string Code)
        {
            string strSql = "select * from sys_user where code ='" + SqlText(Code) + "' and status = 1 and sid=" + CommBusiness.systemParam.sid;
            return DbHelper.ExecuteObject<sys_user_Model>(strSql);
        }
        public sys_user_Model GetSysUserByMobile(string mobile, int sid)
        {
            // The sid comes from the caller rather than from systemParam, so any store's users can
            // be searched.
            string strSql = "select * from sys_user where mobile ='" + SqlText(mobile) + "' and status = 1 and sid = " + sid.ToString();
            return DbHelper.ExecuteObject<sys_user_Model>(strSql);
        }
        public sys_user_Model GetSysUserByCode(string code, int sid)
        {
            string strSql = "select * from sys_user where code ='" + SqlText(code) + "' and status = 1 and sid = " + sid.ToString();
            return DbHelper.ExecuteObject<sys_user_Model>(strSql);
        }
        public BusunessResult ChangePassWord(string oldpwd, string newpwd)
        {
            bool isSuccess = false;
            string retMsg = "";
            try
            {
                Dictionary<string, string> clientParam = new Dictionary<string, string>();
                clientParam.Add("oldpwd", oldpwd);
                clientParam.Add("newpwd", newpwd);
                // The old and new passwords go to the server first. The local row is changed only
                // after the server accepts them.
                string url = Constants.SERVER_URL + "/sys/changepwd.do";
                string strContent = ClientSynBusiness.ZMHttpRequest(url, clientParam);
                // An empty or whitespace response leaves isSuccess false and retMsg empty.
                if (!string.IsNullOrWhiteSpace(strContent))
                {
                    JObject returnObj = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(strContent, ClientSynBusiness.JsonSeriSetting);
                    //解析返回参数
                    if (ClientSynBusiness.isSuccess(returnObj))
                    {
                        isSuccess = true;
                        // On success, the password of the logged-in user from systemParam is
                        // written to the local row.
                        UpdatePwdByUserID(CommBusiness.systemParam.SysUserModel.userid, newpwd);
                    }
                    else
                    {
                        // On failure, the server's retmsg text becomes the result message.
                        retMsg = returnObj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, whether from the request, the JObject cast or reading retmsg,
                // ends up as the message instead of propagating.
                retMsg = ex.Message;
            }
            return new BusunessResult(isSuccess, retMsg);
        }
        public ObservableCollection<sys_user_Model> GetSalesManList(bool withempty = false)
        {
            // All active, non-stopped users of the current store are listed, with no saleflag
            // filter.
            string strSql = "select * from sys_user where stopflag = 0 and status = 1 and sid=" + CommBusiness.systemParam.sid;
            if (!withempty)
            {
                return BaseSevice.ToObservableCollection<sys_user_Model>(DbHelper.ExecuteList<sys_user_Model>(strSql));
            }
            else
            {
                ObservableCollection<sys_user_Model> listUsers = BaseSevice.ToObservableCollection<sys_user_Model>(DbHelper.ExecuteList<sys_user_Model>(strSql));
                // With withempty, a blank model is added after the query results, so the empty
                // choice is always last.
                listUsers.Add(new sys_user_Model());
                return listUsers;
            }
        }
        public sys_user_Model GetSysUserModelByCodeRFID(string Code)
        {
            // Placeholder {0} appears twice, so the same input is matched against both code and
            // rfid.
            string strSql = string.Format("select * from sys_user where (code ='{0}' or rfid = '{0}') and stopflag = 0 and status = 1 and sid={1}", SqlText(Code), CommBusiness.GetSID());
            return DbHelper.ExecuteObject<sys_user_Model>(strSql);
        }
        public void UpdatePwdByUserID(string userid, string pwd)
        {
            // Changes only the local row. ChangePassWord calls this after the server has accepted
            // the change.
            string strSql = string.Format("update sys_user set pwd= '{0}' where userid = '{1}'", SqlText(pwd), SqlText(userid));
            DbHelper.ExecuteSql(strSql);
        }
        public sys_user_Model GetSysCashUserByMobile(string mobile, int sid)
        {
            string strSql = "select * from sys_user where mobile ='" + SqlText(mobile) + "' and status = 1 and cashflag = 1 and sid = " + sid.ToString();
            return DbHelper.ExecuteObject<sys_user_Model>(strSql);
        }
        public sys_user_Model GetSysCashUserByCode(string code, int sid)
        {
            string strSql = "select * from sys_user where code ='" + SqlText(code) + "' and status = 1 and cashflag = 1 and sid = " + sid.ToString();
            return DbHelper.ExecuteObject<sys_user_Model>(strSql);
        }
        public ObservableCollection<sys_user_Model> GetUserList()
        {
            // Same filter as GetUserListWithAll, but without the extra entry.
            string strSql = "select * from sys_user where status = 1 and stopflag <> 1 and sid=" + CommBusiness.systemParam.sid;
            return BaseSevice.ToObservableCollection<sys_user_Model>(DbHelper.ExecuteList<sys_user_Model>(strSql));
        }
        public ObservableCollection<sys_user_Model> GetUserListWithAll()
        {
            ObservableCollection<sys_user_Model> listUsers = new ObservableCollection<sys_user_Model>();
            string strSql = "select * from sys_user where status = 1 and stopflag <> 1 and sid=" + CommBusiness.systemParam.sid;
            listUsers = BaseSevice.ToObservableCollection<sys_user_Model>(DbHelper.ExecuteList<sys_user_Model>(strSql));
            if (listUsers != null)
            {
                // Adds a final entry with userid "0" and the name 全部 ("all"), so callers can
                // select every user.
                listUsers.Add(new sys_user_Model() { userid = "0", name = "全部" });
            }
            return listUsers;
        }
        public sys_user_Model GetSysUserModelByID(string userid)
        {
            // Unlike most lookups here, there is no sid filter, so a userid from any store matches
            // as long as the user is active and not stopped.
            string strSql = string.Format("select * from sys_user where userid = '{0}' and stopflag = 0 and status = 1 ", SqlText(userid));
            return DbHelper.ExecuteObject<sys_user_Model>(strSql);
        }
        public sys_user_Model GetSysUserModelByRFID(string Code)
        {
            string strSql = string.Format("select * from sys_user where sid={0} and stopflag = 0 and rfid = '{1}' and status = 1 ", CommBusiness.GetSID(), SqlText(Code));
            return DbHelper.ExecuteObject<sys_user_Model>(strSql);
        }
        public int RFIDUserCount()
        {
            // Counts active, non-stopped users of the current store with a non-empty rfid. Under
            // SQL rules, a NULL rfid fails the <> '' test and is not counted.
            string strSql = string.Format("select count(1) from sys_user where sid={0} and stopflag = 0 and rfid <> '' and status = 1 ", CommBusiness.GetSID());
            object obj = DbHelper.ExecuteScalar(strSql);
            // A null scalar gives 0 instead of throwing.
            if (obj != null)
            {
                return Convert.ToInt32(obj);
            }
            return 0;
        }
        /// <summary>
        /// 更新读卡器
        /// </summary>
        public void UpdateRFIDByUserID(string userid, string rfid)
        {
            // Writes the rfid locally only. UpdateRFID calls this after the server accepts the
            // value.
            string strSql = string.Format("update sys_user set rfid= '{0}' where userid = '{1}'", SqlText(rfid), SqlText(userid));
            DbHelper.ExecuteSql(strSql);
        }
        /// <summary>
        /// 更新读卡器
        /// </summary>
        public BusunessResult UpdateRFID(string userid, string rfid)
        {
            bool isSuccess = false;
            string retMsg = "";
            try
            {
                Dictionary<string, string> clientParam = new Dictionary<string, string>();
                clientParam.Add("userid", userid);
                clientParam.Add("rfid", rfid);
                // Follows the same server-then-local order and error handling as ChangePassWord,
                // but for the given userid rather than the logged-in user.
                string url = Constants.SERVER_URL + "/sys/updateRfid.do";
                string strContent = ClientSynBusiness.ZMHttpRequest(url, clientParam);
                if (!string.IsNullOrWhiteSpace(strContent))
                {
                    JObject returnObj = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(strContent, ClientSynBusiness.JsonSeriSetting);
                    //解析返回参数
                    if (ClientSynBusiness.isSuccess(returnObj))
                    {
                        isSuccess = true;
                        UpdateRFIDByUserID(userid, rfid);
                    }
                    else
                    {
                        retMsg = returnObj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retMsg = ex.Message;
            }
            return new BusunessResult(isSuccess, retMsg);
        }
    }
}
