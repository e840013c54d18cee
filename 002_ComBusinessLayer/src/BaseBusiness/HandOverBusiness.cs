/*
 * Builds, totals, prints and saves a cashier's shift handover record in a local SQLite database.
 * InitJKD fills the header from the stored login row and the current user and machine. It also
 * resets the static column widths that every print builder reads. SetJKDData then fills
 * payment-flow rows and totals by querying sales, member money records and mid-shift withdrawals
 * between login and logout time. GetPrintInfo joins the header, flow, category and count-card
 * sections into padded lines, and SaveJKDInfo inserts the header, then the flow rows, then deletes
 * the operator's login row.
 */
using Models.DBModels;
using SeviceLayer.DbService;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SQLite;
using System.Linq;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// All members are static and share the three width fields below, so InitJKD should run before
    /// the print builders for the columns to match the configured printer width.
    /// </summary>
    public static class HandOverBusiness
    {
        /// <summary>
        /// Default name-column width, used until InitJKD sets it to the printer width minus 20;
        /// with a width of 48 it becomes 28, and a flow row of 28 + 10 + 10 characters then fills
        /// the whole line.
        /// </summary>
        static int namelength = 20;
        static int qtylength = 10;
        static int amtlength = 10;

        /// <summary>
        /// 装入交班单基本信息
        /// </summary>
        /// <returns></returns>
        public static t_sale_jkd_Model InitJKD()
        {
            // The header is built entirely from the current session; totals are added later by
            // SetJKDData.
            t_sale_jkd_Model info = new t_sale_jkd_Model();
            t_sale_login_Model login = GetSaleLogin();
            // With no login row an empty model is used, so logintime and dutyamt keep that model's
            // default values.
            if (login == null)
            {
                login = new t_sale_login_Model();
            }
            info.sid = CommBusiness.GetSID();
            info.spid = CommBusiness.GetSPID();
            info.flowid = CommBusiness.GetVarcharPrimaryID();
            info.flowno = GetFLowNo();
            info.operid = CommBusiness.GetLoginUserId();
            info.opername = CommBusiness.systemParam.SysUserModel.name;
            info.opercode = CommBusiness.systemParam.SysUserModel.code;
            info.logintime = login.logintime;
            info.logouttime = CommBusiness.GetNow();
            info.machno = CommBusiness.GetMachNo();
            info.dutyamt = login.dutyamt;
            // Widths are reset on every call; for example PrnWordWidth "48" gives namelength 28. A
            // non-numeric width makes int.Parse throw.
            qtylength = 10;
            amtlength = 10;
            namelength = int.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 20;
            return info;
        }
        /// <summary>
        /// 获取当前用户最后一次登录时间
        /// </summary>
        /// <returns></returns>
        public static DateTime GetLoginTime()
        {
            // Numeric sid and spid are placed into the SQL directly, and the user id is
            // quote-escaped because it sits inside a '...' literal.
            string sql = string.Format("select logintime from t_sale_login where sid = {0} and spid = {1} and operid = '{2}' limit 1", CommBusiness.GetSID(), CommBusiness.GetSPID(), EscapeSql(CommBusiness.systemParam.SysUserModel.userid));
            object ret = DbHelper.ExecuteScalar(sql);
            // When no row matches, DateTime.MinValue is returned.
            if (ret != null)
            {
                return Convert.ToDateTime(DbHelper.ExecuteScalar(sql));
            }
            else
            {
                return DateTime.MinValue;
            }
        }
        /// <summary>
        /// 获取交班单流水号
        /// </summary>
        /// <returns></returns>
        public static string GetFLowNo()
        {
            int rowNo = 0;
            // Reads the last four characters of the newest handover number created today for this
            // store; for example a last number ending "0007" yields 7.
            string temp = "select substr(flowno,-4) from t_sale_jkd where sid = {0} and date(createtime) = '{1}' order by createtime desc limit 1";
            string sqlStat = string.Format(temp, CommBusiness.GetSID(), DateTime.Now.ToString("yyyy-MM-dd"));
            object obj = DbHelper.ExecuteScalar(sqlStat);
            // With no handover today the counter stays 0, so the first number of the day ends in
            // "0001".
            if (obj != null)
            {
                rowNo = Convert.ToInt32(obj);
            }
            rowNo++;
            // The result is "CC" + trimmed store code + machine number + yyMMdd of the local date
            // + the counter padded to four digits; the day comes from DateTime.Now, like the date
            // used in the query above.
            return "CC" + CommBusiness.systemParam.StoreInfo.code.Trim() + CommBusiness.GetMachNo() + DateTime.Now.ToString("yyMMdd") + rowNo.ToString().PadLeft(4, '0');
        }
        /// <summary>
        /// 装入交班单数据
        /// </summary>
        /// <param name="info"></param>
        public static void SetJKDData(t_sale_jkd_Model info, ObservableCollection<t_sale_jkd_detail_Model> JKDFlowList)
        {
            // The withdrawal total must be known first because payableamt below subtracts it.
            info.halfdraw = GetHalfDrawAmout(info);
            // Each flow row is stamped with the header's flowid, flowno, sid and spid so it can be
            // saved under the same handover. The rows are appended to the caller's collection,
            // which is not cleared here.
            List<t_sale_jkd_detail_Model> flowlist = GetJKDFlowData(info);
            foreach (t_sale_jkd_detail_Model item in flowlist)
            {
                item.flowid = info.flowid;
                item.flowno = info.flowno;
                item.sid = info.sid;
                item.spid = info.spid;
                JKDFlowList.Add(item);
            }
            List<t_sale_master_Model> masterlist = DBBusiness.MasterDBBusiness.GetJKDSaleData(info);
            // A billflag of 1 marks a return, and every other value counts as a sale.
            info.salecnt = masterlist.FindAll(c => c.billflag != 1).Count();
            info.returncnt = masterlist.FindAll(c => c.billflag == 1).Count();
            // Math.Abs makes the return total non-negative whatever sign the stored amounts carry.
            info.returnamt = Math.Abs(masterlist.FindAll(c => c.billflag == 1).Sum(c => c.amt));
            info.saleamt = flowlist.Sum(c => c.saleamt);
            // Worked example: row payable amounts summing to 500, halfdraw 100 and dutyamt 200
            // give payableamt 500 - 100 + 200 = 600.
            info.payableamt = flowlist.Sum(c => c.payableamt) - info.halfdraw + info.dutyamt;
            info.discountamt = masterlist.Sum(c => c.discountamt);

            List<t_sale_detail_Model> detaillist = DBBusiness.DetailBusiness.GetJKDSaleDetailData(info);
            // Counts distinct sales that contain a gift line, not the lines themselves; three gift
            // lines spread over two sales give 2.
            info.presentqty = detaillist.Where(c => c.presentflag == 1).GroupBy(c => c.saleid).Count();
            // The gift amount is rounded to two decimals.
            info.presentamt = Math.Round(detaillist.Where(c => c.presentflag == 1).Sum(c => c.sellamt), 2);
        }
        /// <summary>
        /// 获取交班单的商品类别统计
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public static List<t_sale_detail_Model> GetJKDTypeData(t_sale_jkd_Model info)
        {
            return DBBusiness.DetailBusiness.GetJKDPrintTypeData(info);
        }
        /// <summary>
        /// 获取交班单的次卡统计
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public static List<t_vip_cardnum_detail_Model> GetJKDCardNumData(t_sale_jkd_Model info)
        {
            return DBBusiness.memberBusiness.GetJKDCardNumData(info);
        }
        /// <summary>
        /// Builds the header block shared by the printed slip and the on-screen view. Each line
        /// ends in CRLF, and centred or ruled lines use the printer width minus 2.
        /// </summary>
        public static List<string> GetMasterPrintInfo(t_sale_jkd_Model info)
        {
            List<string> list = new List<string>();
            // An id of 0, as on a record freshly built by InitJKD, prints the current-handover
            // title. Any other id prints the history title.
            if (info.id == 0)
            {
                list.Add("交班单".SubStringByCharCenter(int.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2) + "\r\n");
            }
            else
            {
                list.Add("历史交班单".SubStringByCharCenter(int.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2) + "\r\n");
            }
            list.Add("-".SubStringByCharRight(int.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2) + "\r\n");

            list.Add("交班流水：" + info.flowno + "\r\n");
            list.Add("收银员：" + info.formatopername + "\r\n");
            list.Add("收银机号：" + info.machno + "\r\n");
            list.Add("登录时间：" + info.logintime.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n");
            list.Add("交班时间：" + info.logouttime.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n");
            // The on-duty amount line is printed only when OpenDutyFunc is "1".
            if (CommBusiness.systemParam.OpenDutyFunc == "1")
            {
                list.Add("当班金额：" + info.dutyamt.ToString("#0.00") + "\r\n");
            }
            list.Add("交易笔数：" + info.salecnt.ToString() + "\r\n");
            list.Add("退货笔数：" + info.returncnt.ToString() + "\r\n");
            list.Add("退货金额：" + info.returnamt.ToString("#0.00") + "\r\n");
            list.Add("中途提款：" + info.halfdraw.ToString("#0.00") + "\r\n");
            list.Add("优惠金额：" + info.discountamt.ToString("#0.00") + "\r\n");
            list.Add("赠送笔数：" + info.presentqty.ToString() + "\r\n");
            list.Add("赠送金额：" + info.presentamt.ToString("#0.00") + "\r\n");
            return list;
        }
        /// <summary>
        /// Sorts rows by itype and then by payway id, and writes a heading line each time itype
        /// changes. Rows with itype 1, 1, 2 give the first heading, two rows, a blank line, the
        /// second heading and one row. An empty list returns no lines at all, not even the column
        /// header.
        /// </summary>
        public static List<string> GetFlowPrintInfo(List<t_sale_jkd_detail_Model> list)
        {
            List<string> rList = new List<string>();
            List<t_sale_jkd_detail_Model> listAll = list.OrderBy(c => c.itype).ThenBy(c => c.paywayid).ToList();
            if (list.Count > 0)
            {
                t_sale_jkd_detail_Model tempModel = null;
                // Both numeric headings use amtlength, which equals the value widths because
                // InitJKD sets qtylength and amtlength to the same 10.
                rList.Add("款项".SubStringByCharRight(namelength, " ") + "收款金额".SubStringByCharLeft(amtlength, " ") + "应交金额".SubStringByCharLeft(amtlength, " ") + "\r\n");
                rList.Add("-".SubStringByCharRight(int.Parse(CommBusiness.sysPrnParam.PrnWordWidth)-2) + "\r\n");
                foreach (var item in listAll)
                {
                    if (tempModel == null || tempModel.itype != item.itype)
                    {
                        if (tempModel != null)
                        {
                            rList.Add("\r\n");
                        }
                        rList.Add(item.itypedesc + ":\r\n");
                    }
                    rList.Add(item.payway.SubStringByCharRight(namelength, " ") + item.saleamt.ToString("#0.00").SubStringByCharLeft(amtlength, " ") + item.payableamt.ToString("#0.00").SubStringByCharLeft(amtlength, " ") + "\r\n");
                    tempModel = item;
                }
            }
            return rList;
        }
        public static List<string> GetTypePrintInfo(List<t_sale_detail_Model> list)
        {
            List<string> rList = new List<string>();
            // The category table has one more numeric column than the flow table, so the name
            // column gives up one amount width; namelength 28 gives 18, and 18 + 10 + 10 + 10 =
            // 48.
            int namelength1 = namelength - amtlength;
            if (list.Count > 0)
            {
                int i = 0;
                rList.Add("\r\n");
                rList.Add("类别".SubStringByCharRight(namelength1, " ") + "数量".SubStringByCharLeft(amtlength, " ") + "金额".SubStringByCharLeft(amtlength, " ") + "原价合计".SubStringByCharLeft(amtlength, " ") + "\r\n");
                rList.Add("-".SubStringByCharRight(int.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2) + "\r\n");
                foreach (var item in list)
                {
                    i++;
                    // PrnPageWidthType "0" prints the category name on its own line and the
                    // numbers on the next line under a blank name column. Other values keep
                    // everything on one line.
                    if (CommBusiness.sysPrnParam.PrnPageWidthType == "0")
                    {
                        rList.Add(item.typename + "\r\n");
                        rList.Add(string.Empty.SubStringByCharRight(namelength1, " ") + item.qty.ToString("").SubStringByCharLeft(qtylength, " ") + item.saleductamt.ToString("#0.00").SubStringByCharLeft(amtlength, " ") + item.rptsellamt.ToString("#0.00").SubStringByCharLeft(amtlength, " ") + "\r\n");
                    }
                    else
                    {
                        rList.Add(item.typename.SubStringByCharRight(namelength1, " ") + item.qty.ToString("").SubStringByCharLeft(qtylength, " ") + item.saleductamt.ToString("#0.00").SubStringByCharLeft(amtlength, " ") + item.rptsellamt.ToString("#0.00").SubStringByCharLeft(amtlength, " ") + "\r\n");
                    }
                    // The totals block is written inside the loop when the last item is reached,
                    // so it appears only for a non-empty list.
                    if (i == list.Count)
                    {
                        rList.Add("-".SubStringByCharRight(int.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2) + "\r\n");
                        if (CommBusiness.sysPrnParam.PrnPageWidthType == "0")
                        {
                            rList.Add("合计：\r\n");
                            rList.Add(string.Empty.SubStringByCharRight(namelength1, " ") + list.Sum(c => c.qty).ToString().SubStringByCharLeft(qtylength, " ") + list.Sum(c => c.saleductamt).ToString("#0.00").SubStringByCharLeft(amtlength, " ") + list.Sum(c => c.rptsellamt).ToString("#0.00").SubStringByCharLeft(amtlength, " ") + "\r\n");
                        }
                        else
                        {
                            rList.Add("合计：".SubStringByCharRight(namelength1, " ") + list.Sum(c => c.qty).ToString().SubStringByCharLeft(qtylength, " ") + list.Sum(c => c.saleductamt).ToString("#0.00").SubStringByCharLeft(amtlength, " ") + list.Sum(c => c.rptsellamt).ToString("#0.00").SubStringByCharLeft(amtlength, " ") + "\r\n");
                        }
                    }
                }
            }
            return rList;
        }
        /// <summary>
        /// Section order is store name, header, then either the payment breakdown or the single
        /// handover amount, then the optional category and count-card sections, then a closing rule
        /// and end marker.
        /// </summary>
        public static List<string> GetPrintInfo(t_sale_jkd_Model info, List<t_sale_jkd_detail_Model> list, List<t_sale_detail_Model> typelist = null, List<t_vip_cardnum_detail_Model> cardNumList = null)
        {
            List<string> rList = new List<string>();
            string pmhname = "";
            // A blank PMHStoreName falls back to the store's own name.
            if (string.IsNullOrWhiteSpace(CommBusiness.sysPrnParam.PMHStoreName))
            {
                pmhname = CommBusiness.systemParam.StoreInfo.name;
            }
            else
            {
                pmhname = CommBusiness.sysPrnParam.PMHStoreName;
            }
            rList.Add(pmhname.SubStringByCharCenter(int.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2) + "\r\n");
            List<string> list1 = GetMasterPrintInfo(info);
            rList.AddRange(list1);

            // TurnWorkMoney "1" replaces the per-payment breakdown and its two totals with the
            // single payamt line. Otherwise payableamt.Value requires payableamt to be set, as
            // SetJKDData does.
            if (CommBusiness.systemParam.TurnWorkMoney != "1")
            {
                List<string> list2 = GetFlowPrintInfo(list);
                rList.AddRange(list2);
                rList.Add("\r\n");
                rList.Add("收款合计：" + info.saleamt.ToString("#0.00") + "\r\n");
                rList.Add("应交合计：" + info.payableamt.Value.ToString("#0.00") + "\r\n");
            }
            if (CommBusiness.systemParam.TurnWorkMoney == "1")
            {
                rList.Add("交班金额：" + info.payamt.ToString("#0.00") + "\r\n");
            }
            // The optional sections are skipped when their list is null or empty.
            if (typelist != null && typelist.Count > 0)
            {
                List<string> list3 = GetTypePrintInfo(typelist);
                rList.AddRange(list3);
            }
            if (cardNumList != null && cardNumList.Count > 0){
                List<string> list4 = GetCardNumPrintInfo(cardNumList);
                rList.AddRange(list4);
            }

            rList.Add("-".SubStringByCharRight(int.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2) + "\r\n");
            rList.Add("结束".SubStringByCharCenter(int.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2) + "\r\n");
            return rList;
        }
        /// <summary>
        /// The screen version reuses the header block, but its rule spans the full printer width
        /// rather than width minus 2, and it ends with a tab before the end marker.
        /// </summary>
        public static string GetHandOver2ShowInfo(t_sale_jkd_Model info)
        {
            List<string> list = GetMasterPrintInfo(info);
            string str = string.Join("", list);
            str += "-".SubStringByCharRight(int.Parse(CommBusiness.sysPrnParam.PrnWordWidth)) + "\r\n";
            str += "\t结束";
            return str;
        }
        /// <summary>
        /// 获取交班款项流水明细
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private static List<t_sale_jkd_detail_Model> GetJKDFlowData(t_sale_jkd_Model info)
        {
            // Combines sale payments and member money records with union all, then sums the
            // amounts per itype and payment method. The same method therefore gives separate rows
            // for sales (itype 1) and for member records (itype 2 to 5).
            List<t_sale_jkd_detail_Model> list = new List<t_sale_jkd_detail_Model>();
            string salesql = GetJKDFlowSaleSQL(info);
            string vipsql = GetJKDFlowVIPSQL(info);
            string sqlStat = string.Format("select t.itype, t.paywayid, t.payway, t.handoverflag, cast(sum(t.saleamt) as double) as saleamt from ({0} union all {1}) t", salesql, vipsql);
            sqlStat += " group by t.itype, t.paywayid, t.payway, t.handoverflag ";
            sqlStat += " order by t.itype, t.paywayid, t.payway, t.handoverflag ";
            list = DbHelper.ExecuteList<t_sale_jkd_detail_Model>(sqlStat);
            return list;
        }
        /// <summary>
        /// 获取交班款项汇总流水
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public static List<t_sale_jkd_detail_Model> GetJKDFlowSummaryData(t_sale_jkd_Model info)
        {
            // Drops itype from the grouping, so one payment method used in both sales and member
            // records collapses into a single summed row.
            List<t_sale_jkd_detail_Model> list = new List<t_sale_jkd_detail_Model>();
            string salesql = GetJKDFlowSaleSQL(info);
            string vipsql = GetJKDFlowVIPSQL(info);
            string sqlStat = string.Format("select t.paywayid, t.payway, t.handoverflag, cast(sum(t.saleamt) as double) as saleamt from ({0} union all {1}) t", salesql, vipsql);
            sqlStat += " group by t.paywayid, t.payway, t.handoverflag ";
            sqlStat += " order by t.paywayid, t.payway, t.handoverflag ";
            list = DbHelper.ExecuteList<t_sale_jkd_detail_Model>(sqlStat);
            return list;
        }
        private static string GetJKDFlowSaleSQL(t_sale_jkd_Model info)
        {
            // Counts only sales with status 1 paid through payment methods with status 1, for this
            // store and cashier, with billdate inclusive between login and logout. Each amount is
            // rramt divided by the method's rate and rounded to two places, so rramt 100 at rate 2
            // gives 50.00. The bounds are text in yyyy-MM-dd HH:mm:ss form, so SQLite compares
            // them as text against billdate.
            string sql = "select 1 as itype, " +
                         "b.payid as paywayid, c.name as payway, c.handoverflag, round(b.rramt/c.rate , 2) as saleamt " +
                         "from t_sale_master a, t_sale_payway b, t_bi_payway c " +
                         "where a.saleid = b.saleid and a.status = 1 and b.payid = c.payid and c.status = 1 " +
                         "and a.sid = " + info.sid.ToString() + " and a.cashid = '" + EscapeSql(info.operid) + "' " +
                         "and a.billdate >= '" + info.logintime.ToString("yyyy-MM-dd HH:mm:ss") + "'  and a.billdate <= '" + info.logouttime.ToString("yyyy-MM-dd HH:mm:ss") + "'";
            return sql;
        }
        private static string GetJKDFlowVIPSQL(t_sale_jkd_Model info)
        {
            // Maps member record types to flow types as 1→2, 2→3, 3→4, 4→5 and 5→4. Any other type
            // yields a NULL itype, and it is then grouped as its own row.
            string vipsql = "select (case a.itype when '1' then '2' when '2' then '3' when '3' then '4' when '4' then '5' when '5' then '4' " +
                " end) as itype, " +
                "a.payid as paywayid, b.name as payway, b.handoverflag, round(a.rramt/b.rate , 2) as saleamt " +
                "from t_vip_money_detail_pc a, t_bi_payway b " +
                "where a.payid = b.payid " +
                "and a.sid = " + info.sid.ToString() + " and a.operid = '" + EscapeSql(info.operid) + "' " +
                "and a.createtime >= '" + info.logintime.ToString("yyyy-MM-dd HH:mm:ss") + "'  and a.createtime <= '" + info.logouttime.ToString("yyyy-MM-dd HH:mm:ss") + "'";
            return vipsql;
        }
        private static decimal GetHalfDrawAmout(t_sale_jkd_Model info)
        {
            // Returns 0 when the scalar result is null; otherwise it converts the summed
            // withdrawal amount for the same cashier and time window.
            decimal halfdrawAmount = 0;
            string sqlStat = "select sum(amt) from t_halfdraw_flow a where a.sid = " + info.sid + " and a.cashid = '" + EscapeSql(info.operid) + "' " +
                       "and a.createtime >= '" + info.logintime.ToString("yyyy-MM-dd HH:mm:ss") + "'  and a.createtime <= '" + info.logouttime.ToString("yyyy-MM-dd HH:mm:ss") + "'";
            object obj = DbHelper.ExecuteScalar(sqlStat);
            if (obj != null)
            {
                halfdrawAmount = Convert.ToDecimal(obj);
            }
            return halfdrawAmount;
        }
        /// <summary>
        /// 查询操作员交班记录
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public static List<t_sale_jkd_Model> QueryJKDListByUser(string userid)
        {
            // Returns at most the 100 newest handovers. The store filter here reads
            // systemParam.sid directly rather than calling GetSID.
            string sqlStat = string.Format("select * from t_sale_jkd where sid = {0} and operid = '{1}' order by createtime desc limit 100", CommBusiness.systemParam.sid, EscapeSql(userid));
            return DbHelper.ExecuteList<t_sale_jkd_Model>(sqlStat);
        }

        public static List<t_sale_jkd_detail_Model> QueryJKDDetailList(string flowid)
        {
            string sqlStat = string.Format("select * From t_sale_jkd_detail where flowid = '{0}'", EscapeSql(flowid));
            return DbHelper.ExecuteList<t_sale_jkd_detail_Model>(sqlStat);
        }

        /// <summary>
        /// 保存交班单数据
        /// </summary>
        /// <param name="info"></param>
        /// <param name="flowList"></param>
        /// <returns></returns>
        public static BusunessResult SaveJKDInfo(t_sale_jkd_Model info, ObservableCollection<t_sale_jkd_detail_Model> flowList)
        {
            // The header is inserted first and then the flow rows. If the flow insert fails, this
            // method returns a failure but does not remove the header already inserted, and it
            // skips deleting the login row.
            if (!SaveJKDMasterInfo(info))
            {
                return new BusunessResult(false, "交班单保存失败");
            }
            else
            {
                if (!SaveJKDFlowInfo(flowList))
                {
                    return new BusunessResult(false, "交班款项失败");
                }
            }
            // Removing the login row closes the shift. Until a new row is written, GetSaleLogin
            // finds nothing, and InitJKD falls back to an empty login.
            DeleteAfterJKDData();
            return new BusunessResult(true, "");
        }
        /// <summary>
        /// 保存交班单信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private static bool SaveJKDMasterInfo(t_sale_jkd_Model model)
        {
            if (model == null)
            {
                return false;
            }
            // createtime, upflag and remark come from the model as given; this method does not
            // fill them in.
            string sql = "insert into t_sale_jkd (" +
                     "sid,spid,flowid,flowno,operid,opername,logintime,logouttime,machno,salecnt,returncnt,returnamt,halfdraw,saleamt,payableamt,payamt,createtime,upflag,remark,opercode,dutyamt,discountamt,presentqty,presentamt " +
                     ") values ( " +
                     "@sid,@spid,@flowid,@flowno,@operid,@opername,@logintime,@logouttime,@machno,@salecnt,@returncnt,@returnamt,@halfdraw,@saleamt,@payableamt,@payamt,@createtime,@upflag,@remark,@opercode,@dutyamt,@discountamt,@presentqty,@presentamt )";
            SQLiteParameter[] parms =
           {
				new SQLiteParameter("@id",model.id),
				new SQLiteParameter("@sid", model.sid),
                new SQLiteParameter("@spid", model.spid),
                new SQLiteParameter("@flowid", model.flowid),
				new SQLiteParameter("@flowno",model.flowno),
				new SQLiteParameter("@operid",model.operid),
				new SQLiteParameter("@opername",model.opername),
                new SQLiteParameter("@logintime", model.logintime),
				new SQLiteParameter("@logouttime",model.logouttime),
				new SQLiteParameter("@machno", model.machno),
				new SQLiteParameter("@salecnt",model.salecnt),
				new SQLiteParameter("@returncnt",model.returncnt),
				new SQLiteParameter("@returnamt",model.returnamt),
				new SQLiteParameter("@halfdraw",model.halfdraw),
				new SQLiteParameter("@saleamt",model.saleamt),
				new SQLiteParameter("@payableamt",model.payableamt),
				new SQLiteParameter("@payamt",model.payamt),
                new SQLiteParameter("@createtime",model.createtime),
				new SQLiteParameter("@upflag",model.upflag),
				new SQLiteParameter("@remark",model.remark),
				new SQLiteParameter("@opercode",model.opercode),
				new SQLiteParameter("@dutyamt",model.dutyamt),
                new SQLiteParameter("@discountamt",model.discountamt),
                new SQLiteParameter("@presentqty",model.presentqty),
                new SQLiteParameter("@presentamt",model.presentamt)
			};
            return DbHelper.ExecuteSql(sql, parms);
        }
        /// <summary>
        /// 保存交班单款项流水信息
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private static bool SaveJKDFlowInfo(ObservableCollection<t_sale_jkd_detail_Model> list)
        {
            // An empty list counts as success and nothing is inserted.
            if (list.Count <= 0)
            {
                return true;
            }
            string sql = "insert into t_sale_jkd_detail (" +
                "sid,spid,flowid,flowno,paywayid,payway,saleamt,payableamt,payamt,itype,remark,handoverflag " +
                ") values (" +
                "@sid,@spid,@flowid,@flowno,@paywayid,@payway,@saleamt,@payableamt,@payamt,@itype,@remark,@handoverflag )";
            // One parameter array is built per row, and the whole list is handed to DbHelper in a
            // single call.
            List<SQLiteParameter[]> parms = new List<SQLiteParameter[]>();
            foreach (var item in list)
            {
                SQLiteParameter[] parm ={
				new SQLiteParameter("@id", item.id),
				new SQLiteParameter("@sid", item.sid),
                new SQLiteParameter("@spid", item.spid),
				new SQLiteParameter("@flowid",item.flowid),
				new SQLiteParameter("@flowno",item.flowno),
				new SQLiteParameter("@paywayid",item.paywayid),
				new SQLiteParameter("@payway",item.payway),
				new SQLiteParameter("@saleamt",item.saleamt),
				new SQLiteParameter("@payableamt",item.payableamt),
				new SQLiteParameter("@payamt",item.payamt),
				new SQLiteParameter("@itype",item.itype),
				new SQLiteParameter("@remark",item.remark),
				new SQLiteParameter("@handoverflag",item.handoverflag)
			};
                parms.Add(parm);
            }
            return DbHelper.ExecuteSql(sql, parms);
        }
        private static void DeleteAfterJKDData()
        {
            // Deletes every login row of the current operator in this store. Unlike GetSaleLogin,
            // the filter here does not include spid.
            string sqlStat = string.Format("delete from t_sale_login where sid = {0} and operid = '{1}'", CommBusiness.GetSID(), EscapeSql(CommBusiness.GetLoginUserId()));
            DbHelper.ExecuteSql(sqlStat);
        }
        public static List<T> GetUploadHandOver<T>()
        {
            List<T> list = new List<T>();
            // An upflag of 0 marks handovers not yet sent. Rows are mapped onto whatever type T
            // the caller asks for.
            string sqlStat = string.Format("select * from t_sale_jkd where sid = {0} and upflag = 0", CommBusiness.GetSID());
            list = DbHelper.ExecuteList<T>(sqlStat);
            return list;
        }
        public static List<T> GetUploadHandOverFlow<T>(string flowidList)
        {
            List<T> list = new List<T>();
            // flowidList is placed into the IN clause as given, so the caller must pass a
            // comma-separated list with each id already quoted, such as 'a','b'.
            string sqlStat = string.Format("select * from t_sale_jkd_detail where flowid in ({0})", flowidList);
            list = DbHelper.ExecuteList<T>(sqlStat);
            return list;
        }
        public static void UpdateHandOverUpflag(string list)
        {
            // Expects a comma-separated list of numeric ids. Setting upflag to 1 stops
            // GetUploadHandOver from returning these rows again.
            string sqlStat = string.Format("update t_sale_jkd set upflag = 1 where id in ({0}) ", list);
            DbHelper.ExecuteSql(sqlStat);
        }
        public static List<string> GetQueryStockPrintInfo(List<queryStockCheckInfo> list, queryStockCheckSummaryInfo summary)
        {
            List<string> rList = new List<string>();
            // Two running totals use the counted stock dckc: inamt at cost price and saleamt at
            // retail price. An item with inprice 2, sellprice 3 and dckc 5 adds 10 to inamt and 15
            // to saleamt.
            decimal inamt = 0;
            decimal saleamt = 0;
            string pmhname = "";
            if (string.IsNullOrWhiteSpace(CommBusiness.sysPrnParam.PMHStoreName))
            {
                pmhname = CommBusiness.systemParam.StoreInfo.name;
            }
            else
            {
                pmhname = CommBusiness.sysPrnParam.PMHStoreName;
            }

            rList.Add(pmhname.SubStringByCharCenter(int.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2) + "\r\n");
            rList.Add("交班库存盘点单".SubStringByCharCenter(int.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2) + "\r\n");
            rList.Add("-".SubStringByCharRight(int.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2) + "\r\n");
            rList.Add(("营业门店：" + CommBusiness.systemParam.StoreInfo.code).SubStringByCharCenter(int.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2) + "\r\n");
            rList.Add("收银工号：" + CommBusiness.systemParam.SysUserModel.code + "    终端号:" + CommBusiness.GetMachNo() + "\r\n");
            rList.Add("当前时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "\r\n");
            // The name column is the printer width minus 18, so with a width of 48 it is 30 wide,
            // and 4 + 30 + 6 + 8 fills the 48 characters.
            rList.Add("序号".SubStringByCharRight(4, " ") +
                    "名称/条码".SubStringByCharRight(int.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 4 - 2 - 2 - 10, " ") +
                    "单位".SubStringByCharLeft(6, " ") +
                     "库存".SubStringByCharLeft(8, " ") +
                    "\r\n");
            rList.Add("-".SubStringByCharRight(int.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2) + "\r\n");
            foreach (queryStockCheckInfo item in list)
            {
                inamt = inamt + item.inprice * item.dckc;
                saleamt = saleamt + item.sellprice * item.dckc;
                rList.Add((item.rowno).ToString().SubStringByCharRight(4, " ") +
                    item.name.SubStringByCharRight(int.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 4 - 2 - 2 - 10, " ") +
                    item.unit.SubStringByCharLeft(6, " ") +
                    item.dckc.ToString("").SubStringByCharLeft(8, " ") +
                    "\r\n");
                // Each item takes a second line with the barcode indented under the name column.
                rList.Add(("").ToString().SubStringByCharRight(4, " ") +
                    item.barcode.SubStringByCharRight(int.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 4, " ") + "\r\n");
            }
            rList.Add("-".SubStringByCharRight(int.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2) + "\r\n");
            rList.Add("零售金额：" + saleamt.ToString("#0.00") + "\r\n");
            // For the spid and account value listed here, the six totals from the summary argument
            // are printed. For everyone else, only the cost-price total accumulated above is
            // printed as the stock amount.
            if (CommBusiness.GetSPID() == 8084 || CommBusiness.GetLastLoginAccount() == "00003453")
            {
                rList.Add("入库数量：" + summary.sumqty.ToString("#0.00") + "\r\n");
                rList.Add("入库金额：" + summary.sumamt.ToString("#0.00") + "\r\n");
                rList.Add("销售数量：" + summary.sumsaleqty.ToString("#0.00") + "\r\n");
                rList.Add("销售金额：" + summary.sumsaleamt.ToString("#0.00") + "\r\n");
                rList.Add("库存数量：" + summary.sumbatchqty.ToString("#0.00") + "\r\n");
                rList.Add("库存金额：" + summary.sumbatchamt.ToString("#0.00") + "\r\n");
            }
            else
            {
                rList.Add("库存金额：" + inamt.ToString("#0.00") + "\r\n");
            }
            rList.Add("-".SubStringByCharRight(int.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2) + "\r\n");
            return rList;
        }

        public static t_sale_login_Model GetSaleLogin()
        {
            // Picks one login row for the current store, spid and user. The caller has to handle a
            // missing row, as InitJKD does.
            string sql = string.Format("select * from t_sale_login where sid = {0} and spid = {1} and operid = '{2}' limit 1",
                CommBusiness.GetSID(), CommBusiness.GetSPID(), EscapeSql(CommBusiness.systemParam.SysUserModel.userid));
            return DbHelper.ExecuteObject<t_sale_login_Model>(sql);
        }
		//打印次卡统计
		public static List<string> GetCardNumPrintInfo(List<t_vip_cardnum_detail_Model> list)
        {
            // The project name gets the combined name and quantity widths, and the count is
            // right-aligned in amtlength with two decimals. An empty list returns no lines.
            List<string> rList = new List<string>();
            if (list.Count > 0)
            {
                int i = 0;
                rList.Add("\r\n");
                rList.Add("项目名称".SubStringByCharRight(namelength + qtylength, " ") + "消费次数".SubStringByCharLeft(amtlength, " ") + "\r\n");
                rList.Add("-".SubStringByCharRight(int.Parse(CommBusiness.sysPrnParam.PrnWordWidth) - 2) + "\r\n");
                foreach (var item in list)
                {
                    i++;
                    rList.Add(item.productname.SubStringByCharRight(namelength + qtylength, " ") + item.decnum.ToString("#0.00").SubStringByCharLeft(amtlength, " ") + "\r\n");
                }
            }
            return rList;
        }
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(object value)
        {
            // Doubles each single quote so the value stays inside a '...' SQL literal, so ab'c
            // becomes ab''c. A null value returns null, and string.Format and concatenation then
            // treat it as an empty string.
            return value == null ? null : value.ToString().Replace("'", "''");
        }
    }
}
