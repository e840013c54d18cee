/*
 * Builds the sales, payment and stored-value card reports by assembling SQL text from filter
 * arguments. Each text value put between quotes goes through EscapeSql first. The sales-detail and
 * card-trade reports run through ClientSynBusiness.Query and return its string result, or an empty
 * string after logging any exception. The two payment statistics methods run through
 * DbHelper.ExecuteDataTable and return a DataTable with no exception handling. In every method, a
 * filter argument of -1 (or blank, for strings) means "no filter".
 */
using System;
using System.Data;
using System.Linq;
using ComBusinessLayer.IBaseBusiness;
using Newtonsoft.Json;
using SeviceLayer;
using SeviceLayer.DbService;
using Models.DBModels;

namespace ComBusinessLayer.BaseBusiness
{
    public class ReportCTBusiness : IReportCTBusiness
    {
        /// <summary>
        /// Doubles each single quote so the value stays inside one SQL string literal: a'b becomes
        /// a''b. Null is returned unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        public string GetRPSalesQueryDT(DateTime starttime, DateTime endtime, string billno, string vipCondition,
            string cashid, string salesid,int presentflag,int counttype, string typeid,string prodbarcode,string prodcode,string prodname)
        {
            string result = "";
            try
            {
                string sql = "select productid,productcode,productname,billno,spec,unit,billdate,qty,rrprice,rramt,salesname,vipno,vipname,addpoint,colorname,sizename,type.name as typename";
                sql += " from t_sale_detail b with(nolock), t_sale_master a with(nolock), t_bi_type type with(nolock) where a.spid = b.spid and a.sid = b.sid and a.saleid=b.saleid ";
                sql += " and a.spid = " + CommBusiness.systemParam.spid + " and a.sid =" + CommBusiness.systemParam.sid;
                sql += " and a.spid = type.spid and b.typeid = type.typeid and type.status > 0 ";

                // Count type 0 replaces the whole detail SELECT with a per-product summary that
                // sums qty and rramt. The replacement happens before any filter is appended, so
                // both forms share the same WHERE clauses below.
                if (counttype == 0)
                {
                    sql = "select min(productid) as productid,productcode,min(productname) as productname ,min(spec) as spec,min(unit) as unit,sum(qty) as qty,min(rrprice) as rrprice,sum(rramt) as rramt,min(type.name) as typename";
                    sql += " from t_sale_detail b with(nolock), t_sale_master a with(nolock), t_bi_type type with(nolock)  where a.spid=b.spid and a.sid=b.sid and a.saleid=b.saleid ";
                    sql += "       and a.spid = " + CommBusiness.systemParam.spid + " and a.sid =" + CommBusiness.systemParam.sid;
                    sql += " and a.spid = type.spid and b.typeid = type.typeid and type.status > 0 ";
                }
                // Both date bounds are inclusive and formatted to the second.
                sql += " and billdate>= '" + starttime.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                sql += " and billdate<='" + endtime.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                if (!string.IsNullOrWhiteSpace(billno))
                {
                    sql += " and billno like '%" + EscapeSql(billno.ToString()) + "%'";
                }
                if (!string.IsNullOrWhiteSpace(vipCondition))
                {
                    sql += " and (vipno like '%" + EscapeSql(vipCondition.ToString()) + "%' or vipname like'%" + EscapeSql(vipCondition.ToString()) + "%')";
                }
                // A cashier or salesperson id of -1, even with surrounding spaces, means all of
                // them.
                if (!string.IsNullOrWhiteSpace(cashid)&&cashid.Trim()!="-1")
                {
                    sql += " and cashid ='" + EscapeSql(cashid) + "'";
                }
                if (!string.IsNullOrWhiteSpace(salesid) && salesid.Trim() != "-1")
                {
                    sql += " and salesid ='" + EscapeSql(salesid) + "'";
                }
                if (presentflag!=-1)
                {
                    // A present flag of -1 includes both gift and non-gift lines.
                    sql += " and presentflag ='" + presentflag.ToString() + "'";
                }

                if (!string.IsNullOrWhiteSpace(typeid) && typeid.Trim() != "-1")
                {
                    // The category id matches at any of the three category levels, so picking a
                    // parent category also returns products in its subcategories.
                    sql += " and (type.typeid1 = '" + EscapeSql(typeid) + "' or type.typeid2 = '" + EscapeSql(typeid) + "' or type.typeid3 = '" + EscapeSql(typeid) + "') ";
                }
                if (!string.IsNullOrWhiteSpace(prodbarcode))
                {
                    // The barcode argument is compared to b.productcode and the product code
                    // argument to b.productno, both as exact matches. The name argument is a
                    // substring match.
                    sql += " and b.productcode = '" + EscapeSql(prodbarcode) + "'";
                }
                if (!string.IsNullOrWhiteSpace(prodcode))
                {
                    sql += " and b.productno = '" + EscapeSql(prodcode) + "'";
                }
                if (!string.IsNullOrWhiteSpace(prodname))
                {
                    sql += " and b.productname like '%" + EscapeSql(prodname) + "%'";
                }

                // The status filter is appended after all other filters, so the closing GROUP BY
                // or ORDER BY always ends the statement. The summary groups by product code, and
                // the detail list shows the newest bills first.
                if (counttype == 0)
                    sql += " and a.status = 1 group by productcode ";
                else
                    sql += " and a.status = 1 order by billdate desc";
                result = ClientSynBusiness.Query(sql);
            }
            catch (System.Exception ex)
            {
                SeviceLayer.Log4NetService.NotesToFile("请求接口GetCardTradedetailjson异常:" + ex.Message);
            }
            return result;

        }

        /// <summary>
        /// Totals payment amounts per cashier and payment method within the date range for the
        /// current store. The inner query picks the payment rows, and the outer query left-joins
        /// users and groups them.
        /// </summary>
        public DataTable GetPayStatisticsDT_bak(DateTime starttime, DateTime endtime,int cashid, string payid)
        {
            string conditon = " and t_sale_master.billdate>= datetime('" + starttime.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            conditon +=" and t_sale_master.billdate<= datetime('" + endtime.ToString("yyyy-MM-dd HH:mm:ss") + "')";

            if (!String.IsNullOrWhiteSpace(payid) && payid != "-1")
            {
                conditon += " and t_sale_payway.payid='" + EscapeSql(payid) + "'";
            }
            string subsql = "select sys_user.code as code,sys_user.name as name,payname,sum(rramt) as rramt "
                + "from (select payname,rramt,cashid from t_sale_payway,t_sale_master  where t_sale_payway.saleid=t_sale_master.saleid"
                + conditon
                + " and t_sale_master.sid =" + CommBusiness.systemParam.sid
                + " order by t_sale_master.billdate desc) left join sys_user on cashid=sys_user.userid ";
            // "1=1" lets the optional cashier condition start with "and" whether or not it is
            // added.
            subsql += " where 1=1 ";
            if (cashid != -1)
            {
                // Filters on the joined user id, so only rows whose cashier exists in sys_user can
                // remain.
                subsql += " and sys_user.userid=" + cashid;
            }
            subsql += " group by sys_user.code,sys_user.name,payname ";
            subsql += " order by sys_user.code,sys_user.name,payname ";
            return DbHelper.ExecuteDataTable(subsql);
        }

        /// <summary>
        /// Combines till payments (type 0, completed sales only) with member account top-up and
        /// spending rows (type taken from itype). It then totals them per user, row type and
        /// payment method.
        /// </summary>
        public DataTable GetPayStatisticsDT(DateTime starttime, DateTime endtime, string cashid, string payid)
        {
            //正常收银
            string ssql = "select b.payid as paywayid, b.payname as payway, b.rramt as saleamt, a.cashid as userid, 0 as type from t_sale_master a, t_sale_payway b where a.saleid = b.saleid and a.status = 1 and a.sid = " + CommBusiness.GetSID();

            //充值消费
            string csql = "select a.payid as paywayid, a.payname as payway, a.rramt as saleamt, a.operid as userid, a.itype as type from t_vip_money_detail_pc a  where a.sid = " + CommBusiness.GetSID();

            ssql += " and a.billdate>= datetime('" + starttime.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            csql += " and a.createtime>= datetime('" + starttime.ToString("yyyy-MM-dd HH:mm:ss") + "')";

            ssql += " and a.billdate<= datetime('" + endtime.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            csql += " and a.createtime<= datetime('" + endtime.ToString("yyyy-MM-dd HH:mm:ss") + "')";

            // Each filter is appended to both halves with the matching column (cashid against
            // operid, payid in both), so the two sources are always limited the same way.
            if (!String.IsNullOrWhiteSpace(payid) && payid != "-1")
            {
                ssql += " and b.payid= '" + EscapeSql(payid) + "'";
                csql += " and a.payid= '"+EscapeSql(payid)+"'";
            }

            if (!string.IsNullOrWhiteSpace(cashid) && cashid.Trim() != "-1")
            {
                ssql += " and a.cashid= '" + EscapeSql(cashid) + "'";
                csql += " and a.operid= '"+EscapeSql(cashid)+"'";
            }

            // Both SELECTs list their columns in the same order for the UNION. UNION ALL keeps
            // identical rows from both sources, so repeated equal amounts are all summed.
            string subsql = string.Format("select sys_user.code as code,sys_user.name as name,t.type, t.payway as payname, cast(sum(t.saleamt) as double) as rramt from ({0} union all {1}) t left join sys_user on t.userid=sys_user.userid  ", ssql, csql);
            subsql += " group by sys_user.code,sys_user.name,t.type, t.payway";
            subsql += " order by sys_user.code,sys_user.name,t.type, t.payway";
            return DbHelper.ExecuteDataTable(subsql);
        }

        /// <summary>
        /// Lists member account movements for the current company, newest first, with each member's
        /// type name. The condition from GetShareVIPSql is applied to the member table alias b.
        /// </summary>
        public string GetCardTradedetailjson(DateTime starttime, DateTime endtime, int opertype, string CTvipCondition, int storeid)
        {
            string result = "";
            try
            {
                string condition = "SELECT a.vipno AS vipno,a.vipname AS vipname,c.name AS name,a.opertype AS opertype,a.billno AS billno,a.addmoney AS addmoney,a.givemoney AS givemoney,a.decmoney AS decmoney,a.endmoney AS endmoney,a.createtime AS createtime,a.opername AS opername,a.memo AS memo,a.sid As sid, a.payid as payid, a.payname as payname, a.vipid as vipid " +
                                    " FROM t_vip_money_detail a with(nolock),t_vip_info b with(nolock),t_vip_type c with(nolock)    WHERE a.spid = b.spid and a.vipid=b.vipid          and b.spid = c.spid and b.typeid=c.typeid and a.spid = " + CommBusiness.GetSPID() + " and b.spid = " + CommBusiness.GetSPID() + "       and " + DBBusiness.memberBusiness.GetShareVIPSql("b") + "";
                condition += " and a.createtime>= '" + starttime.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                condition += " and a.createtime<= '" + endtime.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                // An operation type of -1 returns all types. A store id of zero or less covers all
                // stores.
                if (opertype != -1)
                {
                    condition += " and a.opertype=" + opertype;
                }
                if (!string.IsNullOrWhiteSpace(CTvipCondition))
                {
                    // The search text matches member number, member name or mobile number as a
                    // substring.
                    condition += " and (a.vipno like '%" + EscapeSql(CTvipCondition.ToString()) + "%' or a.vipname like'%" + EscapeSql(CTvipCondition.ToString()) + "%' or b.mobile like'%" + EscapeSql(CTvipCondition.ToString()) + "%')";
                }
                if (storeid > 0)
                {
                    condition += " and a.sid=" + storeid.ToString();
                }
                condition += " ORDER BY a.createtime DESC";
                result = ClientSynBusiness.Query(condition);
            }
            catch (System.Exception ex)
            {
                SeviceLayer.Log4NetService.NotesToFile("请求接口GetCardTradedetailjson异常:" + ex.Message);
            }
            return result;
        }
    }
}
