/*
 * Reads and writes sale master rows in the local SQLite table t_sale_master, and also queries a
 * remote sales server for bills that can be refunded. Local methods build SQL text and pass it to
 * DbHelper. Most of them limit rows to the current sid, and they quote user-entered text through
 * EscapeSqlText. A bill is created by RefreshMaster, RegisterMaster or InsertMaster, its totals
 * are recomputed from detail lines by RefreshMasterAmount, and it is overwritten with
 * RepalceMaster. Rows with status 1 and upflag 0 are collected by GetUpLoadSaleInfo and then
 * marked through UpdateSaleMasterUpFlag and UpdateSaleMasterUpLoadNums. The remote queries use
 * server-side T-SQL syntax (top, with(nolock)), go through ClientSynBusiness.Query, and come back
 * as a BusunessResult holding a list of t_sale_master_Model.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using Models.DBModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer;
using SeviceLayer.DbService;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// The class declares no fields. Every method reads shared settings from CommBusiness and goes
    /// through DbHelper, so separate instances behave identically.
    /// </summary>
    public class MasterDBBusiness : IBaseBusiness.IMasterDBBusiness
    {
        /// <summary>
        /// 检测是否有挂单
        /// </summary>
        /// <returns></returns>
        public bool IsUnsettledMaster()
        {
            return false;
        }

        /// <summary>
        /// 刷新关联帐单号
        /// </summary>
        /// <param name="billno"></param>
        /// <returns></returns>
        public t_sale_master_Model RefreshMaster(string billno = "")
        {
            // The new bill starts with zero amounts, status 0, saletype 1 and no member. Fields
            // not set here, such as vipid, tableno and updatetime, are inserted with whatever
            // defaults the model gives them.
            t_sale_master_Model model = new t_sale_master_Model();

            model.spid = CommBusiness.GetSPID();
            model.sid = CommBusiness.GetSID();
            model.saleid = CommBusiness.GetVarcharPrimaryID();
            model.billdate = CommBusiness.GetDateTimeNow();
            // A blank or whitespace billno draws a fresh number from CommBusiness. Any other value
            // is reused as given, which is how NewMaster passes in the current bill number.
            if (string.IsNullOrWhiteSpace(billno))
            {
                model.billno = CommBusiness.GetBillNo();
            }
            else
            {
                model.billno = billno;
            }
            model.createtime = CommBusiness.GetDateTimeNow();
            model.status = 0;
            model.upflag = 0;
            model.makedataflag = 0;
            model.saletype = 1;
            model.change = 0;
            model.payment = 0;
            model.amt = 0;
            model.discountamt = 0;
            model.retailamt = 0;
            model.roundamt = 0;
            model.billflag = 0;
            // An empty string, rather than null, is stored as cashid when the logged-in user has
            // no userid.
            model.cashid = CommBusiness.systemParam.SysUserModel.userid == null ? "" : CommBusiness.systemParam.SysUserModel.userid.ToString();
            model.cashname = CommBusiness.systemParam.SysUserModel.name;
            model.cashcode = CommBusiness.systemParam.SysUserModel.code;
            model.machno = CommBusiness.GetMachNo();

            // The id column is left out of the insert, so the database assigns it. The in-memory
            // model therefore has no valid id yet.
            string sqlstr = "insert into  t_sale_master (spid,sid ,saleid ,billno ,billdate ,cashid ,cashname,vipid,vipno,vipname,machno,tableno,personnum,billflow,retailamt,discountamt,amt,payment,change,mallbill,saletype,memo,makedataflag,upflag,status,createtime,updatetime,roundamt,roundamtbydetail,billflag) values (@spid,@sid ,@saleid ,@billno ,@billdate ,@cashid ,@cashname,@vipid,@vipno,@vipname,@machno,@tableno,@personnum,@billflow,@retailamt,@discountamt,@amt,@payment,@change,@mallbill,@saletype,@memo,@makedataflag,@upflag,@status,@createtime,@updatetime,@roundamt,@roundamtbydetail,@billflag)";

            SQLiteParameter[] pars = new SQLiteParameter[]{
                new SQLiteParameter("@spid",          model.spid),
                new SQLiteParameter("@sid",           model.sid),
                new SQLiteParameter("@saleid",        model.saleid),
                new SQLiteParameter("@billno",        model.billno),
                new SQLiteParameter("@billdate",      model.billdate),
                new SQLiteParameter("@cashid",        model.cashid),
                new SQLiteParameter("@cashname",      model.cashname),
                new SQLiteParameter("@vipid",         model.vipid),
                new SQLiteParameter("@vipno",         model.vipno),
                new SQLiteParameter("@vipname",       model.vipname),
                new SQLiteParameter("@machno",        model.machno),
                new SQLiteParameter("@tableno",       model.tableno),
                new SQLiteParameter("@personnum",     model.personnum),
                new SQLiteParameter("@billflow",      model.billflow),
                new SQLiteParameter("@retailamt",     model.retailamt),
                new SQLiteParameter("@discountamt",   model.discountamt),
                new SQLiteParameter("@amt",           model.amt),
                new SQLiteParameter("@payment",       model.payment),
                new SQLiteParameter("@change",        model.change),
                new SQLiteParameter("@mallbill",      model.mallbill),
                new SQLiteParameter("@saletype",      model.saletype),
                new SQLiteParameter("@memo",          model.memo),
                new SQLiteParameter("@makedataflag",  model.makedataflag),
                new SQLiteParameter("@upflag",        model.upflag),
                new SQLiteParameter("@status",        model.status),
                new SQLiteParameter("@createtime",    model.createtime),
                new SQLiteParameter("@updatetime",    model.updatetime),
                new SQLiteParameter("@roundamt",      model.roundamt),
                new SQLiteParameter("@roundamtbydetail",model.roundamtbydetail),
                new SQLiteParameter("@billflag",      model.billflag)
              };
            DbHelper.ExecuteSql(sqlstr, pars);

            // The row is read back by the generated saleid so that the returned object carries the
            // database-assigned id and any column defaults. The method returns this fresh copy,
            // not the model built above.
            string queryMaster = "select * from t_sale_master where saleid='" + model.saleid + "'";
            t_sale_master_Model newmodel = new t_sale_master_Model();
            newmodel = DbHelper.ExecuteObject<t_sale_master_Model>(queryMaster);

            return newmodel;

        }

        /// <summary>
        /// 游客订单注册销售单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public t_sale_master_Model RegisterMaster(t_sale_master_Model model)
        {
            // The caller's model is modified in place: identity, bill number, timestamps, status 2
            // and both flags are overwritten before the insert. Those changes remain even when the
            // method returns null.
            try
            {
                model.spid = CommBusiness.GetSPID();
                model.sid = CommBusiness.GetSID();
                model.saleid = CommBusiness.GetVarcharPrimaryID();
                model.billdate = CommBusiness.GetDateTimeNow();
                // The bill number comes from GetSuspendBillNo, not from GetBillNo as in
                // RefreshMaster.
                model.billno = CommBusiness.GetSuspendBillNo();
                model.createtime = CommBusiness.GetDateTimeNow();
                model.updatetime = CommBusiness.GetDateTimeNow();
                model.status = 2;
                model.upflag = 0;
                model.makedataflag = 0;

                // This column list has no billflag, unlike RefreshMaster. The row's billflag is
                // therefore left to the table default.
                string sqlstr = "insert into  t_sale_master (spid,sid ,saleid ,billno ,billdate ,cashid ,cashname,vipid,vipno,vipname,machno,tableno,personnum,billflow,retailamt,discountamt,amt,payment,change,mallbill,saletype,memo,makedataflag,upflag,status,createtime,updatetime,roundamt,roundamtbydetail) values (@spid,@sid ,@saleid ,@billno ,@billdate ,@cashid ,@cashname,@vipid,@vipno,@vipname,@machno,@tableno,@personnum,@billflow,@retailamt,@discountamt,@amt,@payment,@change,@mallbill,@saletype,@memo,@makedataflag,@upflag,@status,@createtime,@updatetime,@roundamt,@roundamtbydetail)";

                SQLiteParameter[] pars = new SQLiteParameter[]{
                  new SQLiteParameter("@spid",          model.spid),
                  new SQLiteParameter("@sid",           model.sid),
                  new SQLiteParameter("@saleid",        model.saleid),
                  new SQLiteParameter("@billno",        model.billno),
                  new SQLiteParameter("@billdate",      model.billdate),
                  new SQLiteParameter("@cashid",        model.cashid),
                  new SQLiteParameter("@cashname",      model.cashname),
                  new SQLiteParameter("@vipid",         model.vipid),
                  new SQLiteParameter("@vipno",         model.vipno),
                  new SQLiteParameter("@vipname",       model.vipname),
                  new SQLiteParameter("@machno",        model.machno),
                  new SQLiteParameter("@tableno",       model.tableno),
                  new SQLiteParameter("@personnum",     model.personnum),
                  new SQLiteParameter("@billflow",      model.billflow),
                  new SQLiteParameter("@retailamt",     model.retailamt),
                  new SQLiteParameter("@discountamt",   model.discountamt),
                  new SQLiteParameter("@amt",           model.amt),
                  new SQLiteParameter("@payment",       model.payment),
                  new SQLiteParameter("@change",        model.change),
                  new SQLiteParameter("@mallbill",      model.mallbill),
                  new SQLiteParameter("@saletype",      model.saletype),
                  new SQLiteParameter("@memo",          model.memo),
                  new SQLiteParameter("@makedataflag",  model.makedataflag),
                  new SQLiteParameter("@upflag",        model.upflag),
                  new SQLiteParameter("@status",        model.status),
                  new SQLiteParameter("@createtime",    model.createtime),
                  new SQLiteParameter("@updatetime",    model.updatetime),
                  new SQLiteParameter("@roundamt",      model.roundamt),
                  new SQLiteParameter("@roundamtbydetail",model.roundamtbydetail)
                };
                bool bl = DbHelper.ExecuteSql(sqlstr, pars);
                // On success the same model object is returned. Because the row is not read back,
                // its id is still whatever the caller supplied.
                if (bl == true)
                {
                    return model;
                }
                return null;
            }
            catch (Exception e)
            {
                // Any exception is logged with its message and turned into a null return, so
                // callers only need to check for null.
                Log4NetService.NotesToFile("MasterDBBusiness.RegisterMaster接口异常:\r\n" + e.Message);
                return null;
            }
        }

        /// <summary>
        /// 删除销售单
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns></returns>
        public bool delMaster(int id)
        {
            // Deletes by the integer primary key id, not by saleid. An id that matches no row
            // deletes nothing.
            string sqlstr = "delete from t_sale_master where id = " + id;
            return DbHelper.ExecuteSql(sqlstr);
        }

        /// <summary>
        /// 替换销售单
        /// </summary>
        /// <param name="model">t_sale_master_Model</param>
        /// <returns>替换结果</returns>
        public bool RepalceMaster(t_sale_master_Model model)
        {
            // SQLite REPLACE INTO removes any existing row that conflicts on a unique key (here
            // the id is supplied) and inserts the new values. Every listed column is rewritten
            // from the model, so a partly filled model overwrites stored values with its defaults.
            string sqlstr = "replace into t_sale_master (id,spid,sid,saleid,billno,billdate,cashid,cashname,vipid,vipno,vipname,machno,tableno,personnum,billflow,retailamt,discountamt,amt,payment,change,mallbill,saletype,memo,makedataflag,upflag,status,createtime,updatetime,roundamt,billflag,returnbillno,roundamtbydetail) values (@id,@spid,@sid,@saleid,@billno,@billdate,@cashid,@cashname,@vipid,@vipno,@vipname,@machno,@tableno,@personnum,@billflow,@retailamt,@discountamt,@amt,@payment,@change,@mallbill,@saletype,@memo,@makedataflag,@upflag,@status,@createtime,@updatetime,@roundamt,@billflag,@returnbillno,@roundamtbydetail)";
            SQLiteParameter[] pars = new SQLiteParameter[]{
                  new SQLiteParameter("@id", model.id),
                  new SQLiteParameter("@spid", model.spid),
                  new SQLiteParameter("@sid", model.sid),
                  new SQLiteParameter("@saleid", model.saleid),
                  new SQLiteParameter("@billno", model.billno),
                  new SQLiteParameter("@billdate", model.billdate),
                  new SQLiteParameter("@cashid", model.cashid),
                  new SQLiteParameter("@cashname", model.cashname),
                  new SQLiteParameter("@vipid", model.vipid),
                  new SQLiteParameter("@vipno", model.vipno),
                  new SQLiteParameter("@vipname", model.vipname),
                  new SQLiteParameter("@machno", model.machno),
                  new SQLiteParameter("@tableno", model.tableno),
                  new SQLiteParameter("@personnum", model.personnum),
                  new SQLiteParameter("@billflow", model.billflow),
                  new SQLiteParameter("@retailamt", model.retailamt),
                  new SQLiteParameter("@discountamt", model.discountamt),
                  new SQLiteParameter("@amt", model.amt),
                  new SQLiteParameter("@payment", model.payment),
                  new SQLiteParameter("@change", model.change),
                  new SQLiteParameter("@mallbill",model.mallbill),
                  new SQLiteParameter("@saletype", model.saletype),
                  new SQLiteParameter("@memo", model.memo),
                  new SQLiteParameter("@makedataflag", model.makedataflag),
                  new SQLiteParameter("@upflag", model.upflag),
                  new SQLiteParameter("@status", model.status),
                  new SQLiteParameter("@createtime", model.createtime),
                  new SQLiteParameter("@updatetime", model.updatetime),
                  new SQLiteParameter("@roundamt", model.roundamt),
                  new SQLiteParameter("@billflag", model.billflag),
                  new SQLiteParameter("@returnbillno", model.returnbillno),
                  new SQLiteParameter("@roundamtbydetail",model.roundamtbydetail)
              };
            return DbHelper.ExecuteSql(sqlstr, pars);
        }

        /// <summary>
        /// 登记挂单
        /// </summary>
        /// <param name="masterid"></param>
        /// <returns></returns>
        public bool RegisterGD(int masterid)
        {
            // Sets status to -1 and stamps updatetime with SQLite's local clock rather than the
            // application's clock.
            string sqlstr = "update t_sale_master set status=-1,updatetime=datetime(CURRENT_TIMESTAMP,'localtime') where id=" + masterid;
            return DbHelper.ExecuteSql(sqlstr);
        }

        /// <summary>
        /// 取消挂单
        /// </summary>
        /// <param name="masterid"></param>
        /// <returns></returns>
        public bool RegisterQD(int masterid)
        {
            // Puts status back to 0 and refreshes updatetime with SQLite's local clock.
            string sqlstr = "update t_sale_master set status=0,updatetime=datetime(CURRENT_TIMESTAMP,'localtime') where id=" + masterid;
            return DbHelper.ExecuteSql(sqlstr);
        }

        /// <summary>
        /// 获得可以退货的订单
        /// </summary>
        /// <returns></returns>
        public DataTable GetCanRetBillDT()
        {
            // Returns status 1 rows whose billflag is still 0 and whose billdate falls within one
            // month of the current local time, newest first. The time of day is kept in the
            // cutoff: a query at 14:30 excludes bills from before 14:30 on the same day one month
            // back.
            string sqlstr = "select * from t_sale_master where status = 1 and billflag = 0 and billdate >= datetime('now','localtime','-1 month') and sid =" + CommBusiness.systemParam.sid + " order by billdate DESC";
            return DbHelper.ExecuteDataTable(sqlstr);
        }

        /// <summary>
        /// 根据条件获得销售单
        /// </summary>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="cashid"></param>
        /// <param name="bill"></param>
        /// <returns></returns>
        public DataTable GetMasterDTByCondition(DateTime starttime, DateTime endtime, string cashid, string bill)
        {
            // Always restricted to status 1 rows of the current spid and sid. The later clauses
            // only narrow this further.
            string sqlstr = "select * from t_sale_master where status = 1 and spid = " + CommBusiness.GetSPID() + " and sid = " + CommBusiness.systemParam.sid;

            // Both bounds are inclusive and formatted as yyyy-MM-dd HH:mm:ss. An endtime at
            // midnight therefore excludes later bills on that day.
            sqlstr += " and billdate>= datetime('" + starttime.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            sqlstr += " and billdate<= datetime('" + endtime.ToString("yyyy-MM-dd HH:mm:ss") + "')";

            // A blank cashid or the value "-1" means all cashiers, so no cashid filter is added.
            if (!string.IsNullOrWhiteSpace(cashid) && cashid.Trim() != "-1")
            {
                sqlstr += " and cashid ='" + EscapeSqlText(cashid) + "'";
            }

            if (!string.IsNullOrWhiteSpace(bill))
            {
                // This is a substring match. For example, bill "0042" matches any billno
                // containing those characters anywhere.
                sqlstr += " and billno like '%" + EscapeSqlText(bill) + "%'";
            }
            sqlstr += " order by billdate desc";

            return DbHelper.ExecuteDataTable(sqlstr);
        }

        /// <summary>
        /// 更新反结算状态
        /// </summary>
        /// <param name="id"></param>
        public bool UpdateBillflagByid(int id)
        {
            // Always sets billflag to 1. UpdateBillflagByMasterID allows any flag value.
            string sqlstr = "update t_sale_master set billflag= 1 where id = " + id;
            return DbHelper.ExecuteSql(sqlstr);
        }

        /// <summary>
        /// 更新反结算状态
        /// </summary>
        /// <param name="flag">0未反结算1已反结算2反结算红冲</param>
        /// <param name="id">主表id</param>
        public bool UpdateBillflagByMasterID(int id, int flag)
        {
            // The flag is written as given, with no range check. The summary documents 0, 1 and 2
            // as the meaningful values.
            string sqlstr = string.Format("update t_sale_master set billflag= {0} where id = {1}",flag, id);
            return DbHelper.ExecuteSql(sqlstr);
        }

        /// <summary>
        /// 插入销售单表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool InsertMaster(t_sale_master_Model model)
        {
            // Inserts the caller's values unchanged, including status, flags and billno. Unlike
            // RefreshMaster, no defaults are applied here. The id is again left to the database.
            string sqlstr = "insert into  t_sale_master (spid,sid ,saleid ,billno ,billdate ,cashid ,cashname,vipid,vipno,vipname,machno,tableno,personnum,billflow,retailamt,discountamt,amt,payment,change,mallbill,saletype,memo,makedataflag,upflag,status,createtime,updatetime,billflag,returnbillno,roundamt,roundamtbydetail) values (@spid,@sid ,@saleid ,@billno ,@billdate ,@cashid ,@cashname,@vipid,@vipno,@vipname,@machno,@tableno,@personnum,@billflow,@retailamt,@discountamt,@amt,@payment,@change,@mallbill,@saletype,@memo,@makedataflag,@upflag,@status,@createtime,@updatetime,@billflag,@returnbillno,@roundamt,@roundamtbydetail)";
            SQLiteParameter[] pars = new SQLiteParameter[]{
                  new SQLiteParameter("@spid", model.spid),
                  new SQLiteParameter("@sid", model.sid),
                  new SQLiteParameter("@saleid", model.saleid),
                  new SQLiteParameter("@billno", model.billno),
                  new SQLiteParameter("@billdate", model.billdate),
                  new SQLiteParameter("@cashid", model.cashid),
                  new SQLiteParameter("@cashname", model.cashname),
                  new SQLiteParameter("@vipid", model.vipid),
                  new SQLiteParameter("@vipno", model.vipno),
                  new SQLiteParameter("@vipname", model.vipname),
                  new SQLiteParameter("@machno", model.machno),
                  new SQLiteParameter("@tableno", model.tableno),
                  new SQLiteParameter("@personnum", model.personnum),
                  new SQLiteParameter("@billflow", model.billflow),
                  new SQLiteParameter("@retailamt", model.retailamt),
                  new SQLiteParameter("@discountamt", model.discountamt),
                  new SQLiteParameter("@amt", model.amt),
                  new SQLiteParameter("@payment", model.payment),
                  new SQLiteParameter("@change", model.change),
                  new SQLiteParameter("@mallbill",model.mallbill),
                  new SQLiteParameter("@saletype", model.saletype),
                  new SQLiteParameter("@memo", model.memo),
                  new SQLiteParameter("@makedataflag", model.makedataflag),
                  new SQLiteParameter("@upflag", model.upflag),
                  new SQLiteParameter("@status", model.status),
                  new SQLiteParameter("@createtime", model.createtime),
                  new SQLiteParameter("@updatetime", model.updatetime),
                  new SQLiteParameter("@billflag", model.billflag),
                  new SQLiteParameter("@returnbillno", model.returnbillno),
                  new SQLiteParameter("@roundamt", model.roundamt),
                  new SQLiteParameter("@roundamtbydetail",model.roundamtbydetail)
              };
            return DbHelper.ExecuteSql(sqlstr, pars);
        }

        /// <summary>
        /// goods挂单数量
        /// </summary>
        /// <returns></returns>
        public int GetGDCount()
        {
            // Counts only status 2 rows for the current sid. Status 2 is the value RegisterMaster
            // writes.
            string sqlstr = "select Count(*) from t_sale_master where status=2 and sid=" + CommBusiness.systemParam.sid;
            object obj = DbHelper.ExecuteScalar(sqlstr);
            // A null scalar is reported as zero.
            if (obj != null)
            {
                return Convert.ToInt32(obj);
            }
            return 0;
        }

        /// <summary>
        /// 获取最大销售单主键ID
        /// </summary>
        /// <returns></returns>
        public int GetMaxSaleMasterID()
        {
            // Returns the next id after the highest id used by the current sid. For example,
            // max(id) 57 gives 58, and a null scalar gives 1.
            string sqlstr = "select max(id) from t_sale_master where sid="+CommBusiness.systemParam.sid;
            object obj = DbHelper.ExecuteScalar(sqlstr);
            if (obj != null)
            {
                return Convert.ToInt32(obj)+1;
            }
            return 1;
        }

        /// <summary>
        /// 根据userid获取编码
        /// </summary>
        /// <param name="tmpuserid"></param>
        /// <returns></returns>
        public string GetUserCodeByID(string tmpuserid)
        {
            // Returns the code of the first matching sys_user row, or an empty string when the
            // scalar is null.
            string sqlstr = string.Format("select code from sys_user where userid = '{0}' ", EscapeSqlText(tmpuserid));
            object obj = DbHelper.ExecuteScalar(sqlstr);
            if (obj != null)
            {
                return Convert.ToString(obj);
            }
            return "";
        }

        /// <summary>
        /// 获取最大销售明细单主键ID
        /// </summary>
        /// <returns></returns>
        public int GetMaxSaleDetailID()
        {
            // Same scheme as GetMaxSaleMasterID, applied to t_sale_detail: highest id plus one, or
            // 1 when the scalar is null.
            string sqlstr = "select max(id) from t_sale_detail where sid="+CommBusiness.systemParam.sid;
            object obj = DbHelper.ExecuteScalar(sqlstr);
            if (obj != null)
            {
                return Convert.ToInt32(obj)+1;
            }
            return 1;
        }

        /// <summary>
        /// 获取最大支付方式单主键ID
        /// </summary>
        /// <returns></returns>
        public int GetMaxSalePayWayID()
        {
            // Same scheme again for t_sale_payway.
            string sqlstr = "select max(id) from t_sale_payway where sid="+CommBusiness.systemParam.sid;
            object obj = DbHelper.ExecuteScalar(sqlstr);
            if (obj != null)
            {
                return Convert.ToInt32(obj) + 1;
            }
            return 1;
        }

        /// <summary>
        /// 根据状态获取销售单
        /// </summary>
        /// <returns></returns>
        public List<t_sale_master_Model> GetMasterlistByStatus(int Status)
        {
            // Status is an integer, so it is formatted straight into the SQL without quoting.
            string sqlstr = "select * from t_sale_master where status =" + Status.ToString()+ " and sid=" + CommBusiness.systemParam.sid;
            return DbHelper.ExecuteList<t_sale_master_Model>(sqlstr);
        }
        /// <summary>
        /// 清理垃圾单据
        /// </summary>
        /// <returns></returns>
        public t_sale_master_Model CheckMaster()
        {
            // First removes every status 0 row of the current sid whose billdate is before today's
            // local date. date('now','localtime') yields midnight of today, so bills created today
            // are kept.
            string sqlstr = "delete from t_sale_master where status=0 and billdate<date('now','localtime') and sid=" + CommBusiness.systemParam.sid;
            DbHelper.ExecuteSql(sqlstr);

            // Newest first, so the first element is the most recent open bill.
            sqlstr = "select * from t_sale_master where status =0 and sid=" + CommBusiness.systemParam.sid+" order by billdate desc";
            List<t_sale_master_Model> list = DbHelper.ExecuteList<t_sale_master_Model>(sqlstr);

            // Returns null when no status 0 bill remains.
            if (list == null || (list != null && list.Count == 0))
            {
                return null;
            }
            else if (list.Count == 1)
            {
                return list.FirstOrDefault<t_sale_master_Model>();
            }
            else
            {
                // When several status 0 bills remain, only the first (newest) one is kept and each
                // of the others is deleted by id. For example, open bills at 9:00, 10:00 and 11:00
                // leave only the 11:00 bill, which is returned.
                bool isExister = true;
                foreach (var item in list)
                {
                    if (isExister)
                    {
                        isExister = false;
                        continue;
                    }
                    delMaster(item.id);
                }
                return list.FirstOrDefault<t_sale_master_Model>();
            }
        }

        /// <summary>
        /// 准备上传的单据
        /// </summary>
        /// <returns></returns>
        public List<UploadSaleBillModel> GetUpLoadSaleInfo(bool auto)
        {
            // Selects completed bills (status 1) that have not been uploaded (upflag 0) for the
            // current sid.
            string masterstr = "select * from t_sale_master where status = 1 and upflag = 0 and sid = " + CommBusiness.GetSID();

            if (auto)
            {
                // For automatic runs, bills whose UpLoadNums counter exceeds 5 are skipped. ifnull
                // treats a never-counted bill as 0, so it is still picked.
                masterstr += " and ifnull(UpLoadNums,0) <= 5 ";
            }
            // Oldest first, at most 100 bills per call, so a backlog is drained in batches.
            masterstr += " order by createtime limit 100 ";
            List<t_sale_master_Model> mastermodellist = DbHelper.ExecuteList<t_sale_master_Model>(masterstr);


            // Returns null, not an empty list, when there are no candidate masters. A non-null but
            // empty list means every candidate was skipped below.
            if (mastermodellist == null || mastermodellist.Count <= 0)
            {
                return null;
            }

            List<UploadSaleBillModel> saleinfolist = new List<UploadSaleBillModel>();

            DetailBusiness detailbll = new DetailBusiness();
            PayBusiness paywaybll = new PayBusiness();
            foreach (t_sale_master_Model mastermodel in mastermodellist)
            {
                List<t_sale_detail_Model> detainlist = detailbll.GetdetaillistBysaleid<t_sale_detail_Model>(mastermodel.saleid);

                // A bill is only packaged when it has at least one detail line and at least one
                // payment row. Otherwise it is silently left out of this batch and stays at upflag
                // 0.
                if (detainlist == null || detainlist.Count == 0)
                {
                    continue;
                }

                List<t_sale_payway_Model> paywayList = paywaybll.GetsalePaywaylistBysaleid<t_sale_payway_Model>(mastermodel.saleid);

                if (paywayList == null || paywayList.Count == 0)
                {
                    continue;
                }

                // Each package bundles the master with its own detail and payment lists, all
                // looked up by saleid.
                UploadSaleBillModel temp = new UploadSaleBillModel(mastermodel, detainlist, paywayList);
                saleinfolist.Add(temp);
            }
            return saleinfolist;
        }

        /// <summary>
        /// 更新销售单为已上传
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool UpdateSaleMasterUpFlag(string list)
        {
            // The argument is inserted verbatim into the IN clause, so the caller must pass a
            // comma-separated list of numeric ids such as "3,7,12".
            string sqlstr = string.Format("update t_sale_master set upflag = 1 where id in ({0} )", list);
            return DbHelper.ExecuteSql(sqlstr);
        }

        /// <summary>
        /// 更新销售单上传次数
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool UpdateSaleMasterUpLoadNums(string list)
        {
            // Expects the same comma-separated id list as UpdateSaleMasterUpFlag. The counter
            // raised here is the one checked against 5 in GetUpLoadSaleInfo's automatic mode.
            string sqlstr = string.Format("update t_sale_master set UpLoadNums = UpLoadNums + 1 where id in ({0} )", list);
            return DbHelper.ExecuteSql(sqlstr);
        }

        /// <summary>
        /// 获取模糊订单
        /// </summary>
        /// <param name="billno"></param>
        /// <returns></returns>
        public List<t_sale_master_Model> GetMasterListByBillNo(string billno)
        {
            // Substring match on billno, restricted to status 1 rows of the current sid.
            string sqlstr = string.Format("select * from t_sale_master where status = 1 and billno like '%{0}%' and sid = {1}", EscapeSqlText(billno), CommBusiness.systemParam.sid);
            return DbHelper.ExecuteList<t_sale_master_Model>(sqlstr);
        }

        /// <summary>
        /// 刷新销售单金额
        /// </summary>
        /// <param name="master"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public t_sale_master_Model RefreshMasterAmount(t_sale_master_Model master, List<t_sale_detail_Model> list)
        {
            decimal totalqty = 0;
            decimal totalSellAmt = 0;
            decimal totalRRAmt = 0;
            // The totals go onto a deep clone, so the caller's master is left unchanged and only
            // the returned copy carries the new totals.
            t_sale_master_Model tmpMaster = master.DeepClone<t_sale_master_Model>();

            // The sell amounts sum into retailamt and the rramt values into amt. For example,
            // lines with sellamt 10 and 20 and rramt 9 and 18 give retailamt 30 and amt 27. An
            // empty list gives 0 for both, and every other field keeps the original's value.
            foreach (var item in list)
            {
                totalqty = totalqty + item.qty;
                totalSellAmt = totalSellAmt + item.sellamt;
                totalRRAmt = totalRRAmt + item.rramt;
            }
            //计算总价
            tmpMaster.retailamt = totalSellAmt;

            tmpMaster.amt = totalRRAmt;

            return tmpMaster;
        }

        public void RefreshHandleAmount(t_sale_master_Model Master, ObservableCollection<t_sale_payway_Model> SalePaywaylist)
        {
            // The payment calculation is skipped when there is no master or its amt is zero.
            if (Master != null && Master.amt != 0)
            {
                PayBusiness paybll = new PayBusiness();
                BusunessResult b = paybll.MasterCalc(Master, SalePaywaylist);
                if (b.Success == true)
                {
                    Master = (t_sale_master_Model)b.ArrayData[0];
                    SalePaywaylist = (ObservableCollection<t_sale_payway_Model>)b.ArrayData[1];
                }
            }
        }

        /// <summary>
        /// 获取交款单收银员销售数据
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public List<t_sale_master_Model> GetJKDSaleData(t_sale_jkd_Model info)
        {

            // Selects status 1 bills of the given sid whose cashid equals the operator id as text,
            // within the inclusive login-to-logout window. The times are compared as yyyy-MM-dd
            // HH:mm:ss strings.
            string sqlstr = "select * from t_sale_master " +
                " where status = 1 and sid = " + info.sid + " and cashid = '" + EscapeSqlText(Convert.ToString(info.operid)) + "' " +
                "       and billdate >= '" + info.logintime.ToString("yyyy-MM-dd HH:mm:ss") + "' " +
                " and billdate <= '" + info.logouttime.ToString("yyyy-MM-dd HH:mm:ss") + "'";

            List<t_sale_master_Model> list = DbHelper.ExecuteList<t_sale_master_Model>(sqlstr);
            return list;
        }

        /// <summary>
        /// Returns today's highest bill counter for the given sid, or 0 when there is none.
        /// </summary>
        public int GetMaxMasterBillNoCounter(int sid)
        {
            int masterCounter = 0;
            //最大单据编号
            string sqlCmd = string.Format("select substr(billno,-4)*1 From t_sale_master where sid = {0} and substr(billno,-10,6) = '{1}' and status!=-1 and status!=2 order by substr(billno,-4)*1 desc limit 1 ", sid, DateTime.Now.ToString("yyMMdd"));
            object obj = DbHelper.ExecuteScalar(sqlCmd);
            if (obj != null)
            {
                masterCounter = Convert.ToInt16(obj);
            }
            return masterCounter;
        }

        /// <summary>
        /// 获取最近一张交易成功数据
        /// </summary>
        /// <returns></returns>
        public t_sale_master_Model GetLastedSaleBill()
        {
            // Returns the newest status 1 bill of the current sid by billdate.
            string sqlstr = "select * from t_sale_master " +
                " where status = 1 and sid = " + CommBusiness.GetSID() + " order by billdate desc limit 1";

            t_sale_master_Model model = DbHelper.ExecuteObject<t_sale_master_Model>(sqlstr);
            return model;
        }

        /// <summary>
        /// 删除空孤立对象
        /// </summary>
        public void DeleteEmptyMaster()
        {
            // Deletes every status 0 master that has neither a detail row nor a payment row with
            // the same saleid. A master with either kind of child row is kept.
            string sqlCmd = "DELETE FROM t_sale_master where status = 0 " +
                " and not exists(select 1 from t_sale_detail where t_sale_master.saleid = t_sale_detail.saleid) " +
                " and not exists(select 1 from t_sale_payway where t_sale_master.saleid = t_sale_payway.saleid)";
            DbHelper.ExecuteSql(sqlCmd);
        }

        public bool CheckDuplicateBillNo(string billno)
        {
            // Counts rows of the current sid with exactly this billno, whatever their status, so
            // an open or suspended bill also counts as a duplicate.
            string query = string.Format("select count(1) From t_sale_master where sid = {0} and billno = '{1}' ", CommBusiness.GetSID(), EscapeSqlText(billno));
            object obj = DbHelper.ExecuteScalar(query);
            if (obj != null)
            {
                int num = Convert.ToInt16(obj);
                if (num > 0)
                {
                    return true;
                }
            }

            return false;
        }

        public int GetNeedUpLoadCount()
        {
            int num = 0;
            // Uses the same filter as GetUpLoadSaleInfo, but without the retry limit or the
            // 100-row cap. It therefore counts every pending bill.
            string query = "select count(1) from t_sale_master where status = 1 and upflag = 0 and sid = " + CommBusiness.GetSID();
            object obj = DbHelper.ExecuteScalar(query);
            if (obj != null)
            {
                num = Convert.ToInt16(obj);
            }
            return num;
        }

        public BusunessResult GetServerCanReturnBill()
        {
            bool success = false;
            string retmsg = "";
            List<t_sale_master_Model> datalist = new List<t_sale_master_Model>();
            
            // The query runs on the server, not in SQLite. The cutoff is midnight of the same
            // calendar day one month earlier: run on the 15th at 14:30, it includes bills from the
            // 15th of the previous month at 00:00:00 onward.
            string query = string.Format("select * from t_sale_master with(nolock) where  spid = {0} and sid ={1} and billdate >= '{2}' and status = 1 and billflag = 0  order by billdate DESC",
                CommBusiness.systemParam.spid,
                CommBusiness.systemParam.sid,
                DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd 00:00:00")
                );
            
            try
            {
                string resultstr = ClientSynBusiness.Query(query, 0, 0);

                if (!string.IsNullOrWhiteSpace(resultstr))
                {
                    // The reply is expected to be a JSON object. A success flag, checked by
                    // ClientSynBusiness.isSuccess, decides between reading "data" and reading
                    // "retmsg".
                    JObject jobj = (JObject)JsonConvert.DeserializeObject(resultstr, ClientSynBusiness.JsonSeriSetting);

                    if (ClientSynBusiness.isSuccess(jobj))
                    {
                        success = true;
                        // Success with a missing or blank "data" field still reports success, with
                        // an empty list.
                        if (jobj["data"] != null && !string.IsNullOrWhiteSpace(jobj["data"].ToString()))
                        {
                            datalist = JsonConvert.DeserializeObject<List<t_sale_master_Model>>(jobj["data"].ToString());
                        }
                    }
                    else
                    {
                        retmsg = jobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including unparsable JSON or a missing retmsg field, ends with
                // success false and the exception message as retmsg.
                retmsg = ex.Message;
            }
            return new BusunessResult(success, retmsg, datalist); ;
        }

        public BusunessResult GetServerSaleMasterForRefund(string billno = "")
        {
            bool success = false;
            string retmsg = "";

            List<t_sale_master_Model> datalist = new List<t_sale_master_Model>();
            string query = "";
            // With no billno, only the single newest refundable bill is requested. With a billno,
            // up to 100 bills whose billno starts with that text are requested. This is a prefix
            // match, unlike the local substring searches. Both cases exclude saletype 2, the
            // mall-order type set in NewMaster.
            if (string.IsNullOrWhiteSpace(billno))
            {
                query = string.Format("select top 1 * from t_sale_master with(nolock) where  spid = {0} and sid ={1} and status = 1 and billflag = 0 and saletype <> 2  order by billdate DESC",
                  CommBusiness.systemParam.spid,
                  CommBusiness.systemParam.sid
                  );
            }
            else
            {
                query = string.Format("select top 100 * from t_sale_master with(nolock) where  spid = {0} and sid ={1} and status = 1 and billflag = 0 and billno like '{2}%' and saletype <> 2  order by billdate DESC",
                CommBusiness.systemParam.spid,
                CommBusiness.systemParam.sid,
                EscapeSqlText(billno)
                );
            }

            try
            {
                // The reply is handled in the same way as in GetServerCanReturnBill: success fills
                // datalist from "data", failure copies "retmsg", and any exception becomes retmsg.
                string resultstr = ClientSynBusiness.Query(query, 0, 0);

                if (!string.IsNullOrWhiteSpace(resultstr))
                {
                    JObject jobj = (JObject)JsonConvert.DeserializeObject(resultstr, ClientSynBusiness.JsonSeriSetting);

                    if (ClientSynBusiness.isSuccess(jobj))
                    {
                        success = true;
                        if (jobj["data"] != null && !string.IsNullOrWhiteSpace(jobj["data"].ToString()))
                        {
                            datalist = JsonConvert.DeserializeObject<List<t_sale_master_Model>>(jobj["data"].ToString());
                        }
                    }
                    else
                    {
                        retmsg = jobj["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
            }

            return new BusunessResult(success, retmsg, datalist); ;
        }

        /// <summary>
        /// 新建销售单
        /// </summary>
        /// <param name="orderMaster"></param>
        /// <returns></returns>
        public t_sale_master_Model NewMaster(t_mall_order_master_Model orderMaster)
        {
            // RefreshMaster inserts a row with zero totals under the current bill number and
            // returns it with its id. The order values below are applied to the returned object
            // only, not written to the database here.
            var currentBillNo = CommBusiness.GetCurrentBillNo();
            //新建销售单
            t_sale_master_Model master = RefreshMaster(currentBillNo);

            string billno = CommBusiness.GetBillNo();
            master.saletype = 2;        //saletype此处为指“客”商城拉取单-(订单报价)
            // The retail total uses the order's original goods amount and the charged total uses
            // its goods amount, and the delivery fee is added to both. For example, goodsamtori
            // 100, goodsamt 90 and deliveryfee 5 give retailamt 105, amt 95 and payment 95.
            master.retailamt = orderMaster.goodsamtori + orderMaster.deliveryfee;
            master.amt = orderMaster.goodsamt + orderMaster.deliveryfee;
            master.payment = master.amt;
            master.memo = orderMaster.remark;
            // Keeps the order's own bill number in mallbill, alongside the sale's billno.
            master.mallbill = orderMaster.billno;
            
            master.vipid = orderMaster.vipid;
            master.vipno = orderMaster.vipno;
            master.vipname = orderMaster.vipname;
            return master;
        }

        public t_sale_master_Model GetSaleMasterByBillNo(string billno)
        {
            // Returns the status 1 bill with exactly this billno for the current sid.
            string sqlstr = string.Format("select * From t_sale_master where sid = {0} and billno = '{1}' and status = 1 ", CommBusiness.GetSID(), EscapeSqlText(billno));

            return DbHelper.ExecuteObject<t_sale_master_Model>(sqlstr);
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL string literal, and
        /// turns null into an empty string. For example, a'b becomes a''b.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

    }


}
