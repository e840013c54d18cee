/*
 * Reads and writes settings rows in t_bi_parameter, keyed by the store values held in
 * CommBusiness.systemParam (sid, and for some settings spid), plus a code and a type. Each Refresh
 * method first counts matching rows. It then inserts or replaces a row when none match, and
 * updates the existing rows otherwise. Each Get method reads the value column back and falls back
 * to a default when the result is missing or blank. LoadPromotion fills CommBusiness's promotion
 * and product type lists from local SQLite tables, and the two Delete methods remove sales or
 * member rows up to a cut-off time and reset counters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SeviceLayer.DbService;
using System.Data.SQLite;
using Models.DBModels;
using System.Windows;
using SeviceLayer;
using Newtonsoft.Json;
using ComBusinessLayer.BaseBusiness;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 数据库支持类
    /// </summary>
    public static class DBBusiness
    {
        #region 数据库操作
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubling each single quote lets the value sit inside a '...' SQL literal; for
            // example, O'Neil becomes O''Neil. A null input returns null, and string concatenation
            // then turns it into an empty literal such as type=''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Matches on sid and code only, so unlike the Get methods below it ignores spid and type.
        /// </summary>
        public static Models.DBModels.t_bi_parameter_Model GetParameter(int sid, string code)
        {
            // Only the code is user text and needs escaping, because sid is an int and is
            // formatted as digits.
            string sql = string.Format("select * From t_bi_parameter where sid={0} and code='{1}'", sid, EscapeSql(code));
            return DbHelper.ExecuteObject<Models.DBModels.t_bi_parameter_Model>(sql);
        }
        /// <summary>
        /// 修改NGBar参数
        /// </summary>
        /// <param name="NGBar">NGBar的值</param>
        public static void RefreshNGBarParameter(int NGBar,string Paramtype)
        {
            // The existence check filters on sid, spid and type, the same as the update below. A row
            // of this sid and type kept under another spid is replaced by the insert.
            string sql = "select count(*) from t_bi_parameter where sid= " + CommBusiness.systemParam.sid + " and spid=" + CommBusiness.systemParam.spid + " and code='NGBarParame' and type='" + EscapeSql(Paramtype) + "'";
            object obj = DbHelper.ExecuteScalar(sql);
            // A null, blank or zero count all mean no row exists and lead to the insert branch.
            // Any count of 1 or more leads to the update branch, which rewrites every matching row
            // at once.
            if (obj == null || (obj != null && string.IsNullOrWhiteSpace(obj.ToString()) || (obj != null && Convert.ToInt32(obj) == 0)))
            {
                // The insert binds all values as parameters, so Paramtype needs no escaping here.
                // NGBar is stored as its decimal text, so 5 is stored as "5".
                SQLiteParameter[] paras =
                {
                    new SQLiteParameter("@sid",CommBusiness.systemParam.sid),
                    new SQLiteParameter("@spid",CommBusiness.systemParam.spid),
                    new SQLiteParameter("@code","NGBarParame"),
                    new SQLiteParameter("@value",NGBar.ToString()),
                    new SQLiteParameter("@type",Paramtype)
                };
                sql = "replace into t_bi_parameter (sid,spid,code,value,type)values(@sid,@spid,@code,@value,@type)";
                DbHelper.ExecuteSql(sql, paras);
            }
            else
            {
                // NGBar is an int, so it is concatenated directly, while the string type is
                // escaped. The WHERE clause uses the same four keys as the count above, so the
                // update reaches exactly the rows that were counted.
                sql = "update t_bi_parameter set value='" + NGBar.ToString() + "' where code='NGBarParame' and type='" + EscapeSql(Paramtype) + "' and sid=" + CommBusiness.systemParam.sid + " and spid=" + CommBusiness.systemParam.spid;
                DbHelper.ExecuteSql(sql);
            }
        }
        /// <summary>
        /// 修改模糊查多条重量是否弹出的参数
        /// </summary>
        public static void RefreshFuzzyQueryParameter(bool FuzzyQuery, string Paramtype)
        {
            // Follows the same count-then-write pattern as the NGBar setting, but under the code
            // FuzzyQueryParame.
            string sql = "select count(*) from t_bi_parameter where sid= " + CommBusiness.systemParam.sid + " and spid=" + CommBusiness.systemParam.spid + " and code='FuzzyQueryParame' and type='" + EscapeSql(Paramtype) + "'";
            object obj = DbHelper.ExecuteScalar(sql);
            if (obj == null || (obj != null && string.IsNullOrWhiteSpace(obj.ToString()) || (obj != null && Convert.ToInt32(obj) == 0)))
            {
                // bool.ToString() yields "True" or "False", which are the exact strings
                // GetFuzzyQueryParameter compares against.
                SQLiteParameter[] paras =
                {
                    new SQLiteParameter("@sid",CommBusiness.systemParam.sid),
                    new SQLiteParameter("@spid",CommBusiness.systemParam.spid),
                    new SQLiteParameter("@code","FuzzyQueryParame"),
                    new SQLiteParameter("@value",FuzzyQuery.ToString()),
                    new SQLiteParameter("@type",Paramtype)
                };
                sql = "replace into t_bi_parameter (sid,spid,code,value,type)values(@sid,@spid,@code,@value,@type)";
                DbHelper.ExecuteSql(sql, paras);
            }
            else
            {
                sql = "update t_bi_parameter set value='" + FuzzyQuery.ToString() + "' where code='FuzzyQueryParame' and type='" + EscapeSql(Paramtype) + "' and sid=" + CommBusiness.systemParam.sid + " and spid=" + CommBusiness.systemParam.spid;
                DbHelper.ExecuteSql(sql);
            }
        }
        /// <summary>
        /// 读取模糊查多条重量是否弹出的参数
        /// </summary>
        public static bool GetFuzzyQueryParameter(string Paramtype)
        {

            string sql = "select value from t_bi_parameter where code='FuzzyQueryParame' and type='" + EscapeSql(Paramtype) + "' and sid=" + CommBusiness.systemParam.sid + " and spid=" + CommBusiness.systemParam.spid;
            object obj = DbHelper.ExecuteScalar(sql);
            // A missing or blank value returns false at the end. "True" gives true and "False"
            // gives false. Because Equals is case-sensitive, any other text such as "true" or "1"
            // falls through to true.
            if (!(obj == null || (obj != null && string.IsNullOrWhiteSpace(obj.ToString()))))
            {
                if (obj.ToString().Equals("True"))
                {
                    return true;
                }
                else if (obj.ToString().Equals("False"))
                {
                    return false;
                }
                else
                {
                    return true;
                }

            }
            return false;
        }
        /// <summary>
        /// 读取NGBar参数
        /// </summary>
        public static int GetNGBarParameter(string Paramtype)
        {

            string sql = "select value from t_bi_parameter where code='NGBarParame' and type='"+EscapeSql(Paramtype)+"' and sid="+CommBusiness.systemParam.sid+ " and spid=" + CommBusiness.systemParam.spid;
            object obj = DbHelper.ExecuteScalar(sql);
            // int.TryParse leaves Bar at 0 on failure, and a stored 0 is treated the same way, so
            // both return -1. For example, "7" gives 7, "-3" gives -3, and "abc" or "0" gives -1.
            if (!(obj == null || (obj != null && string.IsNullOrWhiteSpace(obj.ToString()))))
            {
                int Bar = 0;
                int.TryParse(obj.ToString(), out Bar);
                if (Bar != 0)
                {
                    return Bar;
                }
            }
            return -1;
        }

        /// <summary>
        /// 加载保存默认收银方式
        /// </summary>
        public static string GetmemoryParameter()
        {
            // The MemoryParam settings are read by sid only, not spid. A blank or missing value
            // becomes an empty string.
            string sql = "select value from t_bi_parameter where code='PayPrintflag' and type='MemoryParam' and sid=" + CommBusiness.systemParam.sid;
            object obj = DbHelper.ExecuteScalar(sql);
            if (!(obj == null || (obj != null && string.IsNullOrWhiteSpace(obj.ToString()))))
            {
                return obj.ToString();
            }
            return "";
        }
        /// <summary>
        /// 修改保存默认收银方式
        /// </summary>
        public static void RefreshNGBarParameter(string PayPrintflag)
        {
            // This overload shares its name with the int version but writes the PayPrintflag row
            // of type MemoryParam. The lookup matches on sid only, while the insert still stores
            // the current spid.
            string sql = "select count(*) from t_bi_parameter where code='PayPrintflag' and type='MemoryParam'and sid= " + CommBusiness.systemParam.sid;
            object obj = DbHelper.ExecuteScalar(sql);
            if (obj == null || (obj != null && string.IsNullOrWhiteSpace(obj.ToString()) || (obj != null && Convert.ToInt32(obj) == 0)))
            {
                SQLiteParameter[] paras =
                {
                    new SQLiteParameter("@sid",CommBusiness.systemParam.sid),
                    new SQLiteParameter("@spid",CommBusiness.systemParam.spid),
                    new SQLiteParameter("@code","PayPrintflag"),
                    new SQLiteParameter("@value",PayPrintflag),
                    new SQLiteParameter("@type","MemoryParam")
                };
                // Unlike the NGBar and fuzzy-query writers, this branch uses a plain insert rather
                // than replace.
                sql = "insert into t_bi_parameter (sid,spid,code,value,type)values(@sid,@spid,@code,@value,@type)";
                DbHelper.ExecuteSql(sql, paras);
            }
            else
            {
                // The string value is escaped because it is concatenated into the literal, and the
                // update reaches every MemoryParam PayPrintflag row of this sid.
                sql = "update t_bi_parameter set value='" + EscapeSql(PayPrintflag) + "' where code='PayPrintflag'and type='MemoryParam' and sid=" + CommBusiness.systemParam.sid;
                DbHelper.ExecuteSql(sql);
            }
        }
        /// <summary>
        /// 加载默认的促销类型
        /// </summary>
        public static string GetmemoryERAtypeidParameter()
        {
            // Mirrors GetmemoryParameter for the ERAtypeidflag code, also keyed on sid only.
            string sql = "select value from t_bi_parameter where code='ERAtypeidflag' and type='MemoryParam' and sid=" + CommBusiness.systemParam.sid;
            object obj = DbHelper.ExecuteScalar(sql);
            if (!(obj == null || (obj != null && string.IsNullOrWhiteSpace(obj.ToString()))))
            {
                return obj.ToString();
            }
            return "";
        }
        /// <summary>
        /// 修改默认的促销类型
        /// </summary>
        public static void RefreshERAtypeidParameter(string ERAtypeidflag)
        {
            // Uses the same count, then insert or escaped-update flow as the PayPrintflag writer,
            // with ERAtypeidflag as the code.
            string sql = "select count(*) from t_bi_parameter where code='ERAtypeidflag' and type='MemoryParam'and sid= " + CommBusiness.systemParam.sid;
            object obj = DbHelper.ExecuteScalar(sql);
            if (obj == null || (obj != null && string.IsNullOrWhiteSpace(obj.ToString()) || (obj != null && Convert.ToInt32(obj) == 0)))
            {
                SQLiteParameter[] paras =
                {
                    new SQLiteParameter("@sid",CommBusiness.systemParam.sid),
                    new SQLiteParameter("@spid",CommBusiness.systemParam.spid),
                    new SQLiteParameter("@code","ERAtypeidflag"),
                    new SQLiteParameter("@value",ERAtypeidflag),
                    new SQLiteParameter("@type","MemoryParam")
                };
                sql = "insert into t_bi_parameter (sid,spid,code,value,type)values(@sid,@spid,@code,@value,@type)";
                DbHelper.ExecuteSql(sql, paras);
            }
            else
            {
                sql = "update t_bi_parameter set value='" + EscapeSql(ERAtypeidflag) + "' where code='ERAtypeidflag'and type='MemoryParam' and sid=" + CommBusiness.systemParam.sid;
                DbHelper.ExecuteSql(sql);
            }
        }

        /// <summary>
        /// 加载促销活动数据与商品类型到 CommBusiness 的全局列表（登录后、下载数据后调用）
        /// </summary>
        public static void LoadPromotion()
        {
            // Bills linked to this store in t_mp_store (sid -> sbillid), in force (status 1) and
            // audited (singflag 1); dates, times, weekdays and member types are checked at sale time.
            string bills = "select billid from t_mp_pt_master where status = 1 and singflag = 1 and billid in (select sbillid from t_mp_store where sid = @sid)";
            // Each call builds its own command on DbHelper.getConnection() and binds @sid from
            // CommBusiness.GetSID(), which the bills subquery needs in every promotion query. The
            // using blocks dispose the command and adapter but not the connection.
            List<T> Query<T>(string sql)
            {
                using (SQLiteCommand cmd = new SQLiteCommand(sql, DbHelper.getConnection()))
                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd))
                {
                    cmd.Parameters.AddWithValue("@sid", CommBusiness.GetSID());
                    DataTable dt = new DataTable();
                    adapter.Fill(dt);
                    // Each row becomes one model through DbHelper.DataRowToModel, so the list
                    // keeps the row order of the query.
                    return dt.Rows.Cast<DataRow>().Select(r => DbHelper.DataRowToModel<T>(r)).ToList();
                }
            }
            // If any query throws, the exception is only logged, and the assignments after it are
            // skipped. Lists assigned before the failure hold the new data, and the later ones
            // keep their previous values.
            try
            {
                // Master, detail and free rows are all limited by the same bills subquery, so the
                // three lists describe the same set of bills. Detail and free rows are sorted by
                // isort.
                CommBusiness.promMaster = Query<t_mp_pt_master_Model>("select * from t_mp_pt_master where billid in (" + bills + ")");
                CommBusiness.promDetail = Query<t_mp_pt_detail_Model>("select * from t_mp_pt_detail where mbillid in (" + bills + ") order by isort");
                CommBusiness.promFree = Query<t_mp_pt_free_Model>("select * from t_mp_pt_free where fbillid in (" + bills + ") order by isort");
                // No local table holds the goods excluded from promotions (t_mp_pt_item is never synced).
                CommBusiness.promInvalidItem = new List<t_mp_pt_item_Model>();
                // Product types are loaded without any store filter.
                CommBusiness.productTypes = Query<t_bi_type_Model>("select * from t_bi_type");
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("DBBusiness.LoadPromotion 异常:" + ex.Message);
            }
        }

        #region 删除营业数据
        /// <summary>
        /// 删除营业数据
        /// </summary>
        public static void DeleteSalesData(bool delAll = false)
        {
            // The stored clear-all time is used only when delAll is true and that time is not
            // blank. In every other case the cut-off is the current moment.
            var time = CommBusiness.GetClearAllTime(CommBusiness.GetSID());
            if (string.IsNullOrWhiteSpace(time) || !delAll)
            {
                // The cut-off is compared with createtime as text, which follows chronological
                // order only when createtime uses this same yyyy-MM-dd HH:mm:ss pattern.
                time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            // Placeholder {0} is the sid, {1} the flag code and {2} the cut-off. t_sale_jkd_detail
            // must be deleted before t_sale_jkd, because its subquery looks up flowids in
            // t_sale_jkd. Reversed, those detail rows would no longer match. BillNoCounter is
            // reset for this sid only, but the flag row is reset for every sid.
            string deleteSql = string.Format(@"delete from t_halfdraw_flow where sid={0} and createtime <= '{2}'; delete from t_sale_master where sid={0} and createtime <= '{2}'; delete from t_sale_jkd_detail where sid={0} and flowid in (select flowid from t_sale_jkd where sid={0} and createtime <= '{2}'); delete from t_sale_jkd where sid={0} and createtime <= '{2}'; update t_bi_parameter set value = '0' where sid={0} and code = 'BillNoCounter'; update t_bi_parameter set value = '0' where code = '{1}'; ", CommBusiness.GetSID(), Constants.RabbitDelSaleDataFlag, time);
            DbHelper.ExecuteSql(deleteSql);
            // Logs the cut-off that was actually used, whether it was the stored clear-all time or
            // the current moment.
            Log4NetService.NotesToFile("前台清除营业数据" + time.ToString());
        }
        
        /// <summary>
        /// 删除会员业务数据
        /// </summary>
        public static void DeleteVipData(bool delAll = false)
        {
            // Picks the cut-off time the same way as DeleteSalesData.
            var time = CommBusiness.GetClearAllTime(CommBusiness.GetSID());
            if (string.IsNullOrWhiteSpace(time) || !delAll)
            {
                time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            //几张PC的表根据SID和时间删除
            string deleteSql = string.Format(@"delete from t_vip_money_detail_pc where sid={0} and createtime <= '{2}'; delete from t_vip_cardnum_detail where sid={0} and createtime <= '{2}'; update t_bi_parameter set value = '0' where code = '{1}'; ", CommBusiness.GetSID(), Constants.RabbitDelVIPDataFlag, time);
            // All statements are sent as one batch through DbHelper.ExecuteSql.
            DbHelper.ExecuteSql(deleteSql);
            Log4NetService.NotesToFile("前台清除会员业务数据" + time.ToString());
        }
        #endregion

        #endregion

        #region 直接使用的实例
        /// <summary>
        /// 商品类
        /// </summary>
        public static ProductDBBusiness ProductBusiness = new ProductDBBusiness();
        /// <summary>
        /// 用户类
        /// </summary>
        public static SysUserBusiness UserBusiness = new SysUserBusiness();

        /// <summary>
        /// 基本信息类
        /// </summary>
        public static MasterDBBusiness MasterDBBusiness = new MasterDBBusiness();
        /// <summary>
        /// 详细信息类
        /// </summary>
        public static DetailBusiness DetailBusiness = new DetailBusiness();
        /// <summary>
        /// 库存类
        /// </summary>
        public static StockBusiness StockBusiness = new StockBusiness();

        /// <summary>
        /// 参数类
        /// </summary>
        public static ParamBusiness ParamBusiness = new ParamBusiness();

        /// <summary>
        /// 请求数据
        /// </summary>
        public static IBaseBusiness.IUpdateDataBusiness UpdateDataBusiness = new UpdateDataBusiness();

        /// <summary>
        /// 门店数据
        /// </summary>
        public static IBaseBusiness.IStoreBusiness StoreBusiness = new StoreBusiness();
        /// <summary>
        /// 交接班数据
        /// </summary>
        public static IBaseBusiness.ITurnWorkBusiness TurnWorkBusiness = new TurnWorkBusiness();

        /// <summary>
        ///会员数据
        /// </summary>
        public static IBaseBusiness.IMemberBusiness memberBusiness = new MemberBusiness();

        #endregion
    }
}
