/*
 * Handles the payment side of a sale against a local SQLite store. It reads the enabled payways of
 * the current spid, adds typed amounts to the selected payway and the sale master, builds
 * t_sale_payway rows, keeps a rounding row in step with the bill total, and runs scanned-code
 * payments through PaymentBusiness. At the end it writes the master, detail and payway rows in
 * that order. A usual sequence is PayCalculation or an online pay call to gather rows, then
 * MasterCalc to add the rounding row, then SavePayInfo to persist everything. Most queries take
 * spid and sid from CommBusiness.systemParam or CommBusiness.GetSPID/GetSID, so those must be set
 * before any call.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ComBusinessLayer.IBaseBusiness;
using System.Linq;
using SeviceLayer;
using SeviceLayer.DbService;
using Models.DBModels;
using ThoughtWorks.QRCode.Codec;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO;
using System.Drawing;
using System.Data.SQLite;
using SeviceLayer.InterfaceService;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 付款相关的共用方法
    /// </summary>
	public class PayBusiness : IPayBusiness
    {

        /// <summary>
        /// Each PayBusiness instance creates its own helpers. SavePayInfo uses the master and
        /// detail helpers, and the online pay methods route code detection and gateway calls
        /// through paymentBusiness.
        /// </summary>
        MasterDBBusiness masterDBBusiness = new MasterDBBusiness ();
        DetailBusiness detailBusiness = new DetailBusiness ();
        PaymentBusiness paymentBusiness = new PaymentBusiness ();

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, and turns
        /// null into an empty string, so a null code queries for code=''. Example: ab'c becomes
        /// ab''c.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

		/// <summary>
		/// Returns the enabled, not-stopped payways of the current spid, with the shortcut-key
		/// order joined in as isort. Rows are sorted by the payway's own isort and then by the
		/// shortcut order, and a missing value in either sorts as 100.
		/// </summary>
		public ObservableCollection<PaywayinfoModel> GetPaywayinfolist()
		{
			ObservableCollection<PaywayinfoModel> Paywayinfolist = new ObservableCollection<PaywayinfoModel>();

			string strSql = string.Empty;

			// Counts this sid's shortcut keys of type 1 to decide which sid the join below uses.
			string strSql2 = "select Count(*) from t_shortcutkey where KeyType = 1 and sid=" + CommBusiness.systemParam.sid;

			int intCount = DbHelper.execSqlInt(strSql2);

			strSql += "select a.id, a.spid, a.code, a.name, a.rate, a.handoverflag, a.stopflag, a.status, a.paytype, a.createtime, a.udpatetime, a.pointflag, a.opendrawer, "
				  + "a.operid, a.opername, a.payid, b.paywayisort AS isort, a.vipaddflag, a.changeflag from t_bi_payway a "
				  + "LEFT JOIN t_shortcutkey b ON a.code = b.paywaycode AND b.KeyType = 1 ";

			// If this sid has its own shortcut keys they are joined; otherwise the rows stored
			// under sid 0 act as the shared default. The sid test sits in the ON clause of a LEFT
			// JOIN, so payways without a matching key still appear, with a null isort.
			if (intCount > 0)
			{
				strSql += " AND b.sid=" + CommBusiness.systemParam.sid;
			}
			else 
			{
				strSql += " AND b.sid= 0";
			}

			// ifnull(..., 100) places rows with no sort value after rows whose values are below
			// 100.
			strSql += " where  a.status = 1 AND a.stopflag <> 1  and a.spid = "+ CommBusiness.systemParam.spid + " order by ifnull (a.isort, 100), ifnull (b.paywayisort, 100)";

            Paywayinfolist = BaseSevice.ToObservableCollection(DbHelper.ExecuteList<PaywayinfoModel>(strSql));

			return Paywayinfolist;
		}

        /// <summary>
        /// 获取付款方式列表
        /// </summary>
        /// <returns>付款列表</returns>
	    public List<T> GetPayWayList<T>()
	    {
            List<T> Paywayinfolist = new List<T>();

            // Generic, so the caller picks the row model that DbHelper.ExecuteList maps columns
            // onto. There is no shortcut-key join here, so rows are ordered only by
            // t_bi_payway.isort.
            string strSql = "select * from t_bi_payway where status=1 and stopflag <> 1 and spid = "+ CommBusiness.systemParam.spid + " order by isort";

            Paywayinfolist = DbHelper.ExecuteList<T>(strSql);
            return Paywayinfolist;
	    }

        /// <summary>
        /// 获取付款方式 
        /// </summary>
        /// <returns>付款实体</returns>
        public T GetPaywayinfolistByCode<T>(string Code)
		{
			// Looks up one payway by code within the current spid. MasterCalc treats a null result
			// as no matching payway.
			string strSql = "select * from t_bi_payway where code='" + EscapeSql(Code) + "' and spid = " + CommBusiness.systemParam.spid;
            return  DbHelper.ExecuteObject<T>(strSql);
		}

        /// <summary>
        /// 根据支付方式ID 获取付款方式
        /// </summary>
        /// <param name="payid"></param>
        /// <returns></returns>
        public T GetPaywayinfolistByPayID<T>(string payid)
        {
            // Same lookup as by code, but keyed on payid. MallPayToLocalPayList treats a null
            // result as no matching payway.
            string strSql = "select * from t_bi_payway where payid='" + EscapeSql(payid) + "' and spid = " + CommBusiness.systemParam.spid;
            return DbHelper.ExecuteObject<T>(strSql);
        }

        /// <summary>
        /// 构建付款结果对象
        /// </summary>
        /// <param name="master">主表</param>
        /// <param name="bindpaywaylist">付款列表</param>
        /// <param name="PayMoneyText">点击输入框的值</param>
        /// <returns>付款结果对象</returns>
        public Object[] PayCalculation(t_sale_master_Model master, ObservableCollection<PaywayinfoModel> bindpaywaylist, string PayMoneyText, bool IsSmallChange = false)
        {
            // The array holds the same master and list references that the code below changes, so
            // the caller sees the updates through either the array or its own references.
            object[] objarr = new object[2] { master, bindpaywaylist };

            // Blank input leaves everything untouched. Text that is not a number makes
            // Convert.ToDecimal throw.
            if (!string.IsNullOrWhiteSpace(PayMoneyText))
            {
                // One payway must be selected: First throws if none is, and only the first is
                // credited if several are.
                var selectPaywayList = bindpaywaylist.Where(a => a.IsSelected == true).First();

                // master.payment grows in master terms, as the typed amount times master.rate. The
                // selected payway keeps the raw amount in payamt and the amount times its own rate
                // in rramt. Example: typing 10 with master.rate 1 and payway rate 0.9 adds 10 to
                // payment, 10 to payamt and 9 to rramt.
                master.payment += Convert.ToDecimal(PayMoneyText) * master.rate;

                selectPaywayList.payamt += Convert.ToDecimal(PayMoneyText);
                selectPaywayList.rramt += Convert.ToDecimal(PayMoneyText) * selectPaywayList.rate;

                // Change is set only when the shown payment exceeds the shown total, small-change
                // handling was not requested, and the payway has changeflag 1. It equals the typed
                // amount minus the shown amount still due, so typing 10 with 1.5 due gives 8.5.
                // The value is assigned rather than added, so a later entry replaces it.
                if (master.Showpayment > master.Showamt && !IsSmallChange && selectPaywayList.changeflag == 1)
                {
                    master.change = Convert.ToDecimal(PayMoneyText) - master.ShowDueinamt;
                }
            }

            return objarr;
        }
         
        /// <summary>
        /// 构建退货 付款结果对象
        /// </summary>
        /// <param name="master">主表</param>
        /// <param name="bindpaywaylist">付款列表</param>
        /// <param name="PayMoneyText">点击输入框的值</param>
        /// <returns>付款结果对象</returns>
        public object[] RetPayCalculation(t_sale_master_Model master, ObservableCollection<PaywayinfoModel> bindpaywaylist, string PayMoneyText)
        {
            // Uses the same accumulation as PayCalculation for returns, but never computes change,
            // so any overpayment stays in payment.
            object[] objarr = new object[2] { master, bindpaywaylist };

            if (!string.IsNullOrWhiteSpace(PayMoneyText))
            {
                var selectPaywayList = bindpaywaylist.Where(a => a.IsSelected == true).First();

                master.payment += Convert.ToDecimal(PayMoneyText) * master.rate;

                selectPaywayList.payamt += Convert.ToDecimal(PayMoneyText);
                selectPaywayList.rramt += Convert.ToDecimal(PayMoneyText) * selectPaywayList.rate;
                  
            }

            return objarr;
        }

        /// <summary>
        /// 保存付款信息
        /// </summary>
        /// <param name="master">主表对象</param>
        /// <param name="detailList">明细</param>
        /// <param name="paywaylist">付款</param>
        /// <returns>保存结果</returns>
        public bool SavePayInfo(t_sale_master_Model master, ObservableCollection<t_sale_detail_Model> detailList, ObservableCollection<t_sale_payway_Model> paywaylist)
        {
            // When CommBusiness.GlobalTestGetMoney is on, nothing is saved. The details for
            // master.saleid and the master row for master.id are deleted, and the method returns
            // true.
            if (CommBusiness.GlobalTestGetMoney)
            {
                if (master != null)
                {
                    detailBusiness.deltdetails(master.saleid);
                    masterDBBusiness.delMaster(master.id);
                }

                return true;
            }

            // A null master skips every write and still returns true.
            if (master != null)
            {
                Log4NetService.NotesToFile(master.billno + "保存开始...");
                // Marks the sale with status 1 and takes bill date and update time from the local
                // clock, while createtime comes from CommBusiness.GetNow. Cashier id, name and
                // code come from the logged-in user, and a null userid is stored as an empty
                // string.
                master.status = 1;
                master.billdate = DateTime.Now;
                master.updatetime = DateTime.Now;
                master.createtime = CommBusiness.GetNow();
                master.cashid = CommBusiness.systemParam.SysUserModel.userid == null ? "" : CommBusiness.systemParam.SysUserModel.userid.ToString();
                master.cashname = CommBusiness.systemParam.SysUserModel.name;
                master.cashcode = CommBusiness.systemParam.SysUserModel.code;
                if (paywaylist.Where(a => a.payid == "05").ToList().Count() > 0)//抹零支付方式
                {
                    // roundamt becomes the sum of rramt over all rows with payid 05. With no such
                    // row, roundamt keeps whatever value it already had, for example one set by
                    // MasterCalc.
                    master.roundamt = paywaylist.Where(a => a.payid == "05").ToList().Select(c => c.rramt).Sum();
                }

                // Writes run in the order master, details, payways. The first failure is logged
                // and returns false, and writes that already succeeded are left as they are.
                if (!masterDBBusiness.RepalceMaster(master))
                {
                    Log4NetService.NotesToFile(master.billno + "保存主表失败");
                    return false;
                }
                else
                {
                    if (detailList != null)
                    {
                        Log4NetService.NotesToFile(string.Concat(
                            master.billno,
                            " 明细共", detailList.Count(),
                            "条,明细总金额", detailList.Select(c => c.rramt).Sum()));
                        // Points are computed from the details and the payways before the insert.
                        // detailList is passed by ref, so CalcPoint may swap in the collection
                        // that InsertDetail then saves.
                        detailBusiness.CalcPoint(master, ref detailList, paywaylist.ToList());

                        if (!detailBusiness.InsertDetail(detailList, master))
                        {
                            Log4NetService.NotesToFile(master.billno + "保存明细失败");
                            return false;
                        }
                    }

                    // A null detailList skips detail saving, but payways are still written.
                    // paywaylist itself must not be null, because it is counted above and here.
                    Log4NetService.NotesToFile(string.Concat(master.billno, " 付款共", paywaylist.Count(), "条")); 
                    if (!this.Replacepaywaylist(paywaylist))
                    {
                        Log4NetService.NotesToFile(master.billno + "保存付款失败");
                        return false;
                    }
                    Log4NetService.NotesToFile(master.billno + "保存结束");
                }
            }

            return true;
        }
		/// <summary>
		/// Merges rows by payid. The first row seen for each payid takes the totals of payamt,
		/// rramt, changeamt and faceamt over all rows with that payid and is added to the result;
		/// later rows with that payid are skipped. The kept rows are the input objects themselves,
		/// so the input is changed too. Example: rows 01/10, 02/5, 01/3 give 01/13 and 02/5, in
		/// first-seen order. An empty input returns an empty list.
		/// </summary>
		ObservableCollection<t_sale_payway_Model> SumsalePaywaylist(ObservableCollection<t_sale_payway_Model> salePaywaylist)
		{
		    var returnList = new ObservableCollection<t_sale_payway_Model>();
			if (salePaywaylist.Count() > 0)
			{
				// Only marks the first row, which is always added. After that, the returnList
				// check decides.
				var isInsertList = true;

				foreach (var model in salePaywaylist)
				{
				    if (isInsertList)
				    {
				        model.payamt = salePaywaylist.Where(a => a.payid == model.payid).Sum(a => a.payamt);
				        model.rramt = salePaywaylist.Where(a => a.payid == model.payid).Sum(a => a.rramt);
				        model.changeamt = salePaywaylist.Where(a => a.payid == model.payid).Sum(a => a.changeamt);
				        model.faceamt = salePaywaylist.Where(a => a.payid == model.payid).Sum(a => a.faceamt);

				        returnList.Add(model);
				        isInsertList = false;
				    }
				    else
				    {
				        if (returnList.Count(a => a.payid == model.payid) == 0)
				        {
				            model.payamt = salePaywaylist.Where(a => a.payid == model.payid).Sum(a => a.payamt);
				            model.rramt = salePaywaylist.Where(a => a.payid == model.payid).Sum(a => a.rramt);
				            model.changeamt = salePaywaylist.Where(a => a.payid == model.payid).Sum(a => a.changeamt);
				            model.faceamt = salePaywaylist.Where(a => a.payid == model.payid).Sum(a => a.faceamt);

				            returnList.Add(model);
				        }
				    }
				}
			}

		    return returnList;
		}

        /// <summary>
        /// 替换付款表
        /// </summary>
        /// <param name="paywaylist">付款列表</param>
        /// <returns>替换结果</returns>
        public bool Replacepaywaylist(ObservableCollection<t_sale_payway_Model> paywaylist)
        {
            // Inserts every row using one shared statement and one parameter set per row, all
            // handed to DbHelper.ExecuteSql in a single call. Rows are inserted, not replaced, and
            // @id is passed as null.
            List<SQLiteParameter[]> SQLPs = new List<SQLiteParameter[]>();

            string insertSql = @"insert into t_sale_payway 
( id
	,spid
	,sid
	,saleid
	,payid
	,payname
	,payamt,rate,rramt,changeamt,vipid,vipno,vipname,voucher,faceamt,wxtrade,wxrefund,wxclientid,vipnowmoney
) values 
( @id
	,@spid
	,@sid
	,@saleid
	,@payid
	,@payname
	,@payamt,@rate,@rramt,@changeamt,@vipid,@vipno,@vipname,@voucher,@faceamt,@wxtrade,@wxrefund,@wxclientid,@vipnowmoney
)";

            foreach (t_sale_payway_Model model in paywaylist)
            {
                // An spid or sid of 0 is filled from CommBusiness.GetSPID or GetSID. Fields that
                // InsertSalePaywayList sets but that have no column here, such as opendrawer,
                // paycode, viptypeid and pointflag, are not stored.
                var sqlParams = new SQLiteParameter[] { 
                    new SQLiteParameter("@id", null),
                    new SQLiteParameter("@spid", model.spid ==0 ? CommBusiness.GetSPID() : model.spid),
                    new SQLiteParameter("@sid", model.sid ==0 ? CommBusiness.GetSID() : model.sid ),
                    new SQLiteParameter("@saleid", model.saleid),
                    new SQLiteParameter("@payid", model.payid),
                    new SQLiteParameter("@payname", model.payname),
                    new SQLiteParameter("@payamt", model.payamt),
                    new SQLiteParameter("@rate", model.rate),
                    new SQLiteParameter("@rramt", model.rramt),
                    new SQLiteParameter("@changeamt", model.changeamt),
                    new SQLiteParameter("@vipid", model.vipid),
                    new SQLiteParameter("@vipno", model.vipno),
                    new SQLiteParameter("@vipname", model.vipname),
                    new SQLiteParameter("@voucher", model.voucher),
                    new SQLiteParameter("@faceamt", model.faceamt),
                    new SQLiteParameter("@wxtrade", model.wxtrade),
                    new SQLiteParameter("@wxrefund", model.wxrefund),
                    new SQLiteParameter("@wxclientid", model.wxclientid),
                    new SQLiteParameter("@vipnowmoney", model.vipnowmoney),
                    };
                SQLPs.Add(sqlParams);
            }
            return DbHelper.ExecuteSql(insertSql, SQLPs);
        } 

        /// <summary>
        /// 插入付款表
        /// </summary>
        /// <param name="salePaywaylist">付款对象</param>
        /// <param name="model">付款列表</param>
        /// <param name="saleid">调单ID </param>
        /// <param name="Payamt">计算过的付款实际金额 (因为抹零或者零钞找零，导致Payamt 比 model.Payamt小)</param>
        /// <returns>提交过的Payway表</returns>
		public ObservableCollection<t_sale_payway_Model> InsertSalePaywayList(ObservableCollection<t_sale_payway_Model> salePaywaylist, PaywayinfoModel model, string saleid, decimal changeamt, decimal Payamt = 0)
		{
			// Builds one sale payway row from a payway definition and appends it to the given
			// list. The same list is also returned, so callers can use either reference.
			t_sale_payway_Model tmodel = new t_sale_payway_Model();

			tmodel.saleid = saleid;
			tmodel.payid = string.IsNullOrWhiteSpace(model.payid) ? "" : model.payid.ToString();
			tmodel.payname = model.name;
            tmodel.opendrawer = model.opendrawer;
			tmodel.paycode = model.code;

            // A Payamt of 0 means "use model.payamt". When Payamt is given, rramt is (Payamt -
            // changeamt) times model.rate; when it is 0, changeamt is not subtracted. Example:
            // Payamt 10, changeamt 8.5 and rate 1 give payamt 10 and rramt 1.5. Payamt 0 with
            // model.payamt 10 and changeamt 8.5 gives rramt 10.
            tmodel.payamt = Payamt == 0 ? model.payamt : Payamt;
            tmodel.rate = model.rate;
            //rramt这里存在一个，有找零的情况，支付10元收到10元，整单金额1.5元 则，支付10元，还要外加找零8.5元
            tmodel.rramt = (Payamt == 0 ? model.payamt : Payamt - changeamt) * model.rate;
            
            tmodel.changeamt = changeamt;

            tmodel.vipid = model.vipid;
			tmodel.vipno = model.vipno;
			tmodel.vipname = model.vipname;
            tmodel.vipnowmoney = model.vipnowmoney;

			tmodel.voucher = model.voucher;

            // faceamt falls back to the computed rramt when the definition carries none.
            tmodel.faceamt = model.faceamt == 0 ? tmodel.rramt : model.faceamt;

			tmodel.wxtrade = model.wxtrade;
			tmodel.wxrefund = model.wxrefund;
			tmodel.wxclientid = model.wxclientid;

			tmodel.viptypeid = model.viptypeid;
			tmodel.pointflag = model.pointflag;

			// spid and sid always come from CommBusiness, never from the model.
			tmodel.spid = CommBusiness.GetSPID();
			tmodel.sid = CommBusiness.GetSID();

			salePaywaylist.Add(tmodel);

			return salePaywaylist;
		}


        /// <summary>
        /// Returns the array {result, payway rows, master}. When the result reports success, it
        /// records one row for payway code 03 with the full Master.Dueinamt, plus the order number
        /// and client serial from the result, and adds the amount due to Master.payment. Otherwise
        /// a voice prompt plays and the array keeps the empty list and the unchanged master.
        /// </summary>
        public object[] WechatFacePay(t_sale_master_Model Master, string billno = "")
        {
            string PayWayCode = "03";
            PaymentResult rstModel = new PaymentResult();
            ObservableCollection<t_sale_payway_Model> SalePaywaylist = new ObservableCollection<t_sale_payway_Model>();

            object[] arr = new object[3] { rstModel, SalePaywaylist, Master };

            #region 设置参数
            var PayCode = PayWayCode;
            PayCode = paymentBusiness.ConvertPayWay(PayCode);
            SalePaywaylist = new ObservableCollection<t_sale_payway_Model>();

            decimal ApDueinamt = new Decimal(0);

            ApDueinamt = Master.Dueinamt;

            arr[0] = rstModel;
            #endregion

            if (rstModel.Success)
            {
                var facemodel = GetPaywayinfolistByCode<PaywayinfoModel>(PayWayCode);
                facemodel.payamt = ApDueinamt;
                facemodel.wxtrade = rstModel.OrderNo;
                facemodel.wxclientid = rstModel.ClientSN;

                SalePaywaylist = InsertSalePaywayList(SalePaywaylist, facemodel, Master.saleid, 0, 0);

                Master.payment += Master.Dueinamt;
                
                arr[2] = Master;
                arr[1] = SalePaywaylist;
            }
            else
            {
                PlayVoice.PlayWavFile(PlayVoice.WeiZhiFuBillStatus.微信支付出错);
            }

            return arr;
        }
        
        /// <summary>
        /// 在线扫描付款
        /// </summary>
        /// <param name="PayWayCode">支付方式</param>
        /// <param name="PayCode">付款码</param>
        /// <param name="Master">主表</param>
        /// <returns>付款结果</returns>
        public object[] OnlinePay(string PayWayCode, string PayCode, t_sale_master_Model Master, decimal ApDueinamt = 0, string billno = "" ) 
        {
            // Returns the array {result, payway rows, master}. With ApDueinamt 0, the whole
            // Master.Dueinamt is charged under Master.billno; otherwise ApDueinamt is charged
            // under the billno argument.
            PaymentResult rstModel = new PaymentResult();
            ObservableCollection<t_sale_payway_Model> SalePaywaylist = new ObservableCollection<t_sale_payway_Model>();

            object[] arr = new object[3] { rstModel, SalePaywaylist, Master };

            #region 设置参数
            string rentPayWayCode = paymentBusiness.CheckPayWay(PayCode);
            // The PayWayCode argument is replaced by the code that CheckPayWay detects from the
            // scanned PayCode. That detected code picks the local payway row, and its converted
            // form goes to the gateway.
            PayWayCode = rentPayWayCode;
            rentPayWayCode = paymentBusiness.ConvertPayWay(rentPayWayCode);
            SalePaywaylist = new ObservableCollection<t_sale_payway_Model>();

            decimal payAmt = new Decimal(0);
            if (ApDueinamt == new Decimal(0))
            {
                payAmt = Master.Dueinamt;
                // Amounts are sent as whole cents in text form, so 12.34 becomes "1234".
                // Convert.ToInt32 rounds half-cents to the nearest even value, so 12.345 becomes
                // "1234".
                rstModel = paymentBusiness.Pay(Master.billno, Convert.ToInt32(Master.Dueinamt * 100).ToString(), PayCode, "", rentPayWayCode);
            }
            else
            {
                payAmt = ApDueinamt;
                rstModel = paymentBusiness.Pay(billno, Convert.ToInt32(ApDueinamt * 100).ToString(), PayCode, "", rentPayWayCode);

            }
            arr[0] = rstModel;
            #endregion

            if (rstModel.Success)
            {
                    var facemodel = GetPaywayinfolistByCode<PaywayinfoModel>(PayWayCode);
                    facemodel.payamt = payAmt;
                    facemodel.wxtrade = rstModel.OrderNo;
                    facemodel.wxclientid = rstModel.ClientSN;

                    // Only a full payment adds a row and credits Master.payment. For a partial
                    // ApDueinamt, the returned list stays empty and Master is not changed here.
                    if (ApDueinamt == new Decimal(0))
                    {
                        SalePaywaylist = InsertSalePaywayList(SalePaywaylist, facemodel, Master.saleid, 0, 0);

                        Master.payment += Master.Dueinamt;
                        arr[2] = Master;
                    }
                    arr[1] = SalePaywaylist;
            }
            else
            {
                PlayVoice.PlayWavFile(PlayVoice.WeiZhiFuBillStatus.微信支付出错);
            }

            return arr;
        }

        /// <summary>
        /// Follows the same flow and return layout as OnlinePay, but charges through WXDerectPay,
        /// which does not receive the converted payway code.
        /// </summary>
        public object[] WXDerectOnlinePay(string PayWayCode, string PayCode, t_sale_master_Model Master, decimal ApDueinamt = 0, string billno = "")
        {
            PaymentResult rstModel = new PaymentResult();
            ObservableCollection<t_sale_payway_Model> SalePaywaylist = new ObservableCollection<t_sale_payway_Model>();

            object[] arr = new object[3] { rstModel, SalePaywaylist, Master };

            #region 设置参数
            string rentPayWayCode = paymentBusiness.CheckPayWay(PayCode);
            PayWayCode = rentPayWayCode;
            rentPayWayCode = paymentBusiness.ConvertPayWay(rentPayWayCode);
            SalePaywaylist = new ObservableCollection<t_sale_payway_Model>();

            decimal payAmt = new Decimal(0);
            if (ApDueinamt == new Decimal(0))
            {
                payAmt = Master.Dueinamt;
                rstModel = paymentBusiness.WXDerectPay(Master.billno, Convert.ToInt32(Master.Dueinamt * 100).ToString(), PayCode, "");
            }
            else
            {
                payAmt = ApDueinamt;
                rstModel = paymentBusiness.WXDerectPay(billno, Convert.ToInt32(ApDueinamt * 100).ToString(), PayCode, "");

            }
            arr[0] = rstModel;
            #endregion

            if (rstModel.Success)
            {
                var facemodel = GetPaywayinfolistByCode<PaywayinfoModel>(PayWayCode);
                facemodel.payamt = payAmt;
                facemodel.wxtrade = rstModel.OrderNo;
                facemodel.wxclientid = rstModel.ClientSN;

                if (ApDueinamt == new Decimal(0))
                {
                    SalePaywaylist = InsertSalePaywayList(SalePaywaylist, facemodel, Master.saleid, 0, 0);

                    Master.payment += Master.Dueinamt;
                    arr[2] = Master;
                }
                arr[1] = SalePaywaylist;
            }
            else
            {
                PlayVoice.PlayWavFile(PlayVoice.WeiZhiFuBillStatus.微信支付出错);
            }

            return arr;
        }


        /// <summary>
        /// Follows the same flow and return layout as OnlinePay, with CheckType passed to VHKPay
        /// ahead of the bill number.
        /// </summary>
        public object[] VHKOnlinePay(int CheckType,string PayWayCode, string PayCode, t_sale_master_Model Master, decimal ApDueinamt = 0, string billno = "")
        {
            PaymentResult rstModel = new PaymentResult();
            ObservableCollection<t_sale_payway_Model> SalePaywaylist = new ObservableCollection<t_sale_payway_Model>();

            object[] arr = new object[3] { rstModel, SalePaywaylist, Master };

            #region 设置参数
            string rentPayWayCode = paymentBusiness.CheckPayWay(PayCode);
            PayWayCode = rentPayWayCode;
            rentPayWayCode = paymentBusiness.ConvertPayWay(rentPayWayCode);
            SalePaywaylist = new ObservableCollection<t_sale_payway_Model>();

            decimal payAmt = new Decimal(0);
            if (ApDueinamt == new Decimal(0))
            {
                payAmt = Master.Dueinamt;
                rstModel = paymentBusiness.VHKPay(CheckType,Master.billno, Convert.ToInt32(Master.Dueinamt * 100).ToString(), PayCode, "", rentPayWayCode);
            }
            else
            {
                payAmt = ApDueinamt;
                rstModel = paymentBusiness.VHKPay(CheckType, billno, Convert.ToInt32(ApDueinamt * 100).ToString(), PayCode, "", rentPayWayCode);

            }
            arr[0] = rstModel;
            #endregion

            if (rstModel.Success)
            {
                var facemodel = GetPaywayinfolistByCode<PaywayinfoModel>(PayWayCode);
                facemodel.payamt = payAmt;
                facemodel.wxtrade = rstModel.OrderNo;
                facemodel.wxclientid = rstModel.ClientSN;

                if (ApDueinamt == new Decimal(0))
                {
                    SalePaywaylist = InsertSalePaywayList(SalePaywaylist, facemodel, Master.saleid, 0, 0);

                    Master.payment += Master.Dueinamt;
                    arr[2] = Master;
                }
                arr[1] = SalePaywaylist;
            }
            else
            {
                PlayVoice.PlayWavFile(PlayVoice.WeiZhiFuBillStatus.微信支付出错);
            }

            return arr;
        }

		/// <summary>
		/// Encodes the text as UTF-8 bytes into a QR bitmap with medium error correction. The image
		/// is saved as QRCode.png in the current working directory, and any earlier file is deleted
		/// first, so each call overwrites the last code.
		/// </summary>
		public void CreateQRCode(string QrCode)
		{
			Bitmap bp;

			QRCodeEncoder encoder = new QRCodeEncoder();
			encoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
			encoder.QRCodeVersion = 0;
			encoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.M;


			bp = encoder.Encode(QrCode, System.Text.Encoding.UTF8);

			string curDir = Directory.GetCurrentDirectory(); //当前文件路径
			if (!Directory.Exists(curDir))
			{
				Directory.CreateDirectory(curDir);
			}

			if (Directory.Exists(curDir))
			{
				string filename = curDir + "/QRCode.png";
				if (File.Exists(filename))
				{
					File.Delete(filename);
				}
				bp.Save(filename, System.Drawing.Imaging.ImageFormat.Png);
			} 
		}

        /// <summary>
        /// Reads one sale's payway rows from the local table, limited to the current spid and sid.
        /// </summary>
        public List<T> GetsalePaywaylistBysaleid<T>(string saleid)
        {
            string strSql = "select * from t_sale_payway where spid = " + CommBusiness.GetSPID() + " and sid = " + CommBusiness.GetSID() + " and saleid = '" + EscapeSql(saleid) + "'";

            return DbHelper.ExecuteList<T>(strSql);
        }
        /// <summary>
        /// Reads the print-preview payway rows filtered by saleid only, with no spid or sid test.
        /// </summary>
        public List<T> GetPrnPreviewSalePaywaylist<T>(string saleid)
        {
            string strSql = "select * from t_sale_payway_PrnPreview where saleid = '" + EscapeSql(saleid) + "'";

            return DbHelper.ExecuteList<T>(strSql);
        }

        /// <summary>
        /// 主表计算
        /// </summary>
        /// <param name="master">主表对象</param>
        /// <param name="model">付款表对一个</param> 
        /// <returns>BusunessResult</returns>
        public BusunessResult MasterCalc(t_sale_master_Model master, ObservableCollection<t_sale_payway_Model> SalePaywaylist)
        {
            // Works only when AmountHandleType is "0"; any other value returns Success false and
            // no ArrayData. Otherwise it computes the rounding amount from master.amt with
            // AmountHandleBusiness.AmountHandle and keeps the row for the code 05 payway in step
            // with it.
            BusunessResult result = new BusunessResult();
            result.Success = false; 
            if (CommBusiness.systemParam.AmountHandleType == "0")
            {
                object[] objarr = new object[2] { master, SalePaywaylist };


                //查找抹零后应该成为的支付方式 (抹零支付方式，如果有业务就可以自定义了，现在默认是05，取ao里面的方式)
                PaywayinfoModel model = this.GetPaywayinfolistByCode<PaywayinfoModel>("05");

                //计算抹零后的应付金额
                decimal AmtValTBLocal = AmountHandleBusiness.AmountHandle(master.amt);

                //找到计算抹零后的应付金额对应付款款式，如果没有就新建，如果有，就修改，否则为new decimal(0)的话就删除付款表的行
                if (model != null)
                {
                    // A nonzero amount updates the first row with that paycode, or adds one with
                    // Payamt set to the amount and no change, so rramt equals amount times rate. A
                    // zero amount removes the first such row. Only the first matching row is
                    // touched if several exist.
                    if (AmtValTBLocal != new decimal(0))
                    {
                        t_sale_payway_Model firstSalePayWay = SalePaywaylist.FirstOrDefault(c => c.paycode == model.code);
                        if (firstSalePayWay == null)
                        {
                            SalePaywaylist = InsertSalePaywayList(SalePaywaylist, model, master.saleid, 0, AmtValTBLocal);
                        }
                        else
                        {
                            firstSalePayWay.payamt = AmtValTBLocal;//非实际支付金额
                            firstSalePayWay.rramt = AmtValTBLocal * model.rate;
                        }
                    }
                    else
                    {
                        var salePaywayDel = SalePaywaylist.FirstOrDefault(c => c.paycode == model.code);

                        if (salePaywayDel != null)
                        {
                            SalePaywaylist.Remove(salePaywayDel);
                        }

                    }
                    // RemoveZero and roundamt are set even when the amount is zero, which clears
                    // any earlier value.
                    master.RemoveZero = AmtValTBLocal;
                    master.roundamt = AmtValTBLocal;

                    result.Success = true;
                    objarr[0] = master;
                    objarr[1] = SalePaywaylist;
                    result.ArrayData = objarr;
                }
                else
                {
                    // If no payway with code 05 exists for this spid, nothing changes and Success
                    // stays false.
                    Log4NetService.NotesToFile("自动抹零异常，抹零币种在本地找不到");
                }
            }
            return result;
        }

        /// <summary>
        /// 上传小票
        /// </summary>
        /// <param name="auto"></param>
        public void UploadSaleBill(bool auto)
        {
            // Passes auto straight through to ClientSynBusiness.UpLoadSaleInfo.
            ClientSynBusiness.UpLoadSaleInfo(auto);
        }
		public List<PaywayinfoModel> GetReturnPayWayList()
		{
			List<PaywayinfoModel> Paywayinfolist = new List<PaywayinfoModel>();

			// Applies the same filter as GetPayWayList but leaves out the listed codes, giving the
			// payways offered for returns.
			string strSql = "select * from t_bi_payway where status=1 and stopflag <> 1 and spid = " + CommBusiness.systemParam.spid + " and code not in ('03','04','05','07','08','09','10','11') order by isort";

            Paywayinfolist = DbHelper.ExecuteList<PaywayinfoModel>(strSql);
			return Paywayinfolist;
		}

        /// <summary>
        /// Sends the same query used locally to the server through ClientSynBusiness.Query and
        /// parses the JSON reply. Success is true only when isSuccess accepts the reply. The list
        /// comes from the data field and stays empty if data is missing or blank.
        /// </summary>
        public BusunessResult GetServerSalePayWayBySaleID(string saleid)
        {
            bool blresult = false;

            string retmsg = "";

            List<t_sale_payway_Model> modellist = new List<t_sale_payway_Model>();

            string sql = string.Format("select * from t_sale_payway where  spid = {0} and sid = {1} and saleid = '{2}'",
            CommBusiness.GetSPID(), CommBusiness.GetSID(), EscapeSql(saleid));

            try
            {
                // An empty or blank reply leaves Success false with an empty message.
                string retstr = ClientSynBusiness.Query(sql, 0, 0);
                if (!string.IsNullOrWhiteSpace(retstr))
                {
                    var semodel = (JObject)JsonConvert.DeserializeObject(retstr, ClientSynBusiness.JsonSeriSetting);
                    if (ClientSynBusiness.isSuccess(semodel))
                    {
                        blresult = true;

                        if (semodel["data"] != null && !string.IsNullOrWhiteSpace(semodel["data"].ToString()))
                        {
                            modellist = JsonConvert.DeserializeObject<List<t_sale_payway_Model>>(semodel["data"].ToString());
                        }

                    }
                    else
                    {
                        // A rejected reply supplies its own retmsg. If that field is missing, the
                        // resulting exception is caught below and its message is returned instead.
                        retmsg = semodel["retmsg"].ToString();
                    }
                }
            }
            catch(Exception ex)
            {
                retmsg = ex.Message;
            }

            return new BusunessResult(blresult, retmsg, modellist);
        }

        /// <summary>
        /// 移除指定的支付方式,计算应收和应付
        /// </summary>
        /// <param name="salePaywaylist"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public ObservableCollection<t_sale_payway_Model> RemoveSalePayway(t_sale_master_Model master, ObservableCollection<t_sale_payway_Model> salePaywaylist, PaywayinfoModel model)
        {
            // Walks the list backwards so RemoveAt does not shift indexes still to be visited.
            // Each row whose paycode matches model.code is removed, and its payamt is taken off
            // master.payment and model.payamt and added back to master.Dueinamt. Example: rows of
            // 20 and 5 for that code, with payment 25 and 0 due, end with payment 0 and 25 due.
            if (salePaywaylist.Count() > 0)
            {
                for (int i = salePaywaylist.Count() - 1; i >= 0; i--)
                {
                    if (salePaywaylist[i].paycode == model.code)
                    {
                        decimal _delamt = salePaywaylist[i].payamt;
                        salePaywaylist.RemoveAt(i);
                        master.payment -= _delamt;
                        master.Dueinamt += _delamt;
                        model.payamt -= _delamt;
                    }
                }
            }

            return salePaywaylist;

        }
        /// <summary>
        /// 获取自增支付方式列表
        /// </summary>
        /// <returns></returns>
        public List<PaywayinfoModel> GetVipAddPayWayList()
        {
            List<PaywayinfoModel> Paywayinfolist = new List<PaywayinfoModel>();
             

            // Returns the enabled payways of the current spid flagged vipaddflag = 1, ordered by
            // isort.
            string strSql = "select * from t_bi_payway where status=1 and stopflag <> 1 and spid = " + CommBusiness.systemParam.spid + " and vipaddflag = 1 order by isort";

            return DbHelper.ExecuteList<PaywayinfoModel>(strSql);
    
        }

        /// <summary>
        /// 乐刷交易转成本地格式
        /// </summary>
        /// <param name="salePaywaylist"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public ObservableCollection<t_sale_payway_Model> MallPayToLocalPayList(
            string saleid,
            wx_pay_recode_Model orderPay, ObservableCollection<t_sale_payway_Model> salePaywaylist)
        {
             
            // Maps an external order payment to a local row. The local payway with the same payid
            // supplies the rate and flags, or a blank definition is used if none is found. payid,
            // amount, order id, bill number and VIP fields come from the order, and the name is
            // overwritten only when the order carries one.
            PaywayinfoModel model = this.GetPaywayinfolistByPayID<PaywayinfoModel>(orderPay.payid);
            if (model == null)
            {
                model = new PaywayinfoModel();
            }
            model.payid = orderPay.payid;
            if (!string.IsNullOrWhiteSpace(orderPay.payname))
            {
                model.name = orderPay.payname;
            }
                

            model.payamt = orderPay.payamt;//非实际支付金额
            model.wxtrade = orderPay.leshua_order_id;
            model.wxclientid = orderPay.billno;
            
            model.vipid = orderPay.vipid;
            model.vipname = orderPay.vipname;


            // A rate of 0, as on a blank definition, is treated as 1, so rramt equals payamt
            // instead of 0.
            if (model.rate == 0) { model.rate = 1; }

            // The new row takes spid and sid from CommBusiness and is appended to the passed list,
            // which is then returned.
            salePaywaylist = InsertSalePaywayList(salePaywaylist, model, saleid, 0, 0);
             

            return salePaywaylist;
        }
 
	}
}
