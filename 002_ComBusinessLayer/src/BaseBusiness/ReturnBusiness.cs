/*
 * Reverses finished sales in three ways: it refunds each original payment, writes a negated copy
 * of a whole bill, or writes a return bill for chosen quantities of some items. ReturnMoney walks
 * the payment rows and picks a refund path from the code that GetCodeByPayid looks up in
 * t_bi_payway. Returninfo and SavePartReturnBill both insert the detail rows through
 * DetailBusiness first and then save the master and payment rows with PayBusiness.SavePayInfo.
 * Results come back either as untyped object arrays whose slot order each method fixes, or as a
 * BusunessResult.
 */
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using SeviceLayer.DbService;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using SeviceLayer;

namespace ComBusinessLayer.BaseBusiness
{
    public class ReturnBusiness : IReturnBusiness
    {
        /// <summary>
        /// Paybusiness (PaymentBusiness) is used only for Refund, while payBusiness (PayBusiness)
        /// saves bills; the two names differ only in letter case.
        /// </summary>
        PaymentBusiness Paybusiness = new PaymentBusiness();
        MasterDBBusiness masterDBBusiness = new MasterDBBusiness();
        DetailBusiness detailBusiness = new DetailBusiness();
        PayBusiness payBusiness = new PayBusiness();
        #region ReturnMoney 退司积分 退卡金额 退拨 退款金额


        /// <summary>
        /// Returns [success, message, last PaymentResult, whether a code 03/04 refund was
        /// attempted, last trade id]. An unknown pay code or a zero 03/04 amount returns at once.
        /// In that case only slot 1 is updated and the other slots keep their starting values, so
        /// any rows already refunded are not reported.
        /// </summary>
        public object[] ReturnMoney(ObservableCollection<t_sale_payway_Model> salePaywaylist, string billno)
        {
            bool result = false;
            string errorStr = string.Empty;
            PaymentResult paymentResult = new PaymentResult();

            // This instance serves as the fallback member lookup and posts the member movements,
            // while the first lookup goes through DBBusiness.memberBusiness.
            MemberBusiness membershipBusiness = new MemberBusiness();

            bool IsPaymentResult = false;
            bool anyFailed = false;
            string str_wxTrade = string.Empty;
            object[] returnResult = new object[] { result, errorStr, paymentResult, IsPaymentResult, str_wxTrade };
            // Rows with a refund path that fails do not stop the loop, so later rows are still
            // processed and errorStr keeps the message of the last failure.
            foreach (var item in salePaywaylist)
            {
                //退款
                string paycode = GetCodeByPayid(item.payid);
                if (string.IsNullOrWhiteSpace(paycode))
                {
                    result = false;
                    errorStr = "无法识别" + item.payname + "支付方式,请设置 " + item.payname + " 支付方式";
                    returnResult[1] = errorStr;
                    return returnResult;
                }
                // Refunds through the payment service using the trade and client id stored on the
                // original row.
                if (paycode == "03" || paycode == "04")
                {
                    IsPaymentResult = true;
                    if (item.rramt == 0)
                    {
                        result = false;
                        errorStr = item.payname + " 退款金额为零";
                        returnResult[1] = errorStr;
                        return returnResult;
                    }
                    str_wxTrade = item.wxtrade;
                    // The amount is sent in hundredths as an integer string, for example rramt
                    // 12.34 becomes "1234"; Convert.ToInt32 rounds any remaining fraction to the
                    // nearest value, with ties going to the even one.
                    paymentResult = Paybusiness.Refund(item.wxtrade, item.wxclientid, Convert.ToInt32(item.rramt * 100).ToString());
                    if (paymentResult.Success)
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                        errorStr = paymentResult.Message;
                    }
                }
                else if (paycode == "02")//退还积分
                {

                    #region 替换为GetMemberInfo
                    decimal lastMoney = 0;
                    MemberInfoModel q_vip = null;
                    // If GetMemberInfo fails or yields null, QueryVIP is tried, and lastMoney
                    // stays 0 when both find nothing.
                    BusunessResult memberInfoResult = DBBusiness.memberBusiness.GetMemberInfo(item.vipid, 0);
                    if (memberInfoResult.Success)
                        q_vip = (MemberInfoModel)memberInfoResult.Data;
                    if (q_vip == null) q_vip = membershipBusiness.QueryVIP<MemberInfoModel>(item.vipid);
                    if (q_vip != null) lastMoney = q_vip.nowmoney;
                    #endregion
                    // Posts the negated amount against the member with the bill number prefixed by
                    // "R", passing the balance read above.
                    BusunessResult memberResult = membershipBusiness.MemberPay(item.vipid, item.vipno, item.payid, item.payname, item.rramt * -1, lastMoney, "R" + billno);
                    if (!memberResult.Success)
                    {
                        result = false;
                        errorStr = memberResult.Message;

                    }
                    else
                    {
                        result = true;
                    }
                }
                else if (paycode == "10") //退卡金额
                {

                    #region 替换为GetMemberInfo
                    decimal lastMoney = 0;
                    MemberInfoModel q_vip = null;
                    BusunessResult memberInfoResult = DBBusiness.memberBusiness.GetMemberInfo(item.vipid, 0);
                    if (memberInfoResult.Success)
                        q_vip = (MemberInfoModel)memberInfoResult.Data;
                    if (q_vip == null) q_vip = membershipBusiness.QueryVIP<MemberInfoModel>(item.vipid);
                    if (q_vip != null) lastMoney = q_vip.nowmoney;
                    #endregion

                    // The new balance is the current one plus the negated amount, for example 50 +
                    // 20 * -1 = 30, and it is passed on as the resulting balance.
                    decimal leftMoney = lastMoney + item.rramt * -1;
                    BusunessResult memberResult = membershipBusiness.MemberOverMoney(item.vipid, item.vipno, item.payid, item.payname, item.rramt * -1, leftMoney, "R" + billno);
                    if (!memberResult.Success)
                    {
                        result = false;
                        errorStr = memberResult.Message;
                    }
                    else
                    {
                        result = true;
                    }
                }
                else
                {
                    // Pay codes with no branch need no external reversal and count as success.
                    result = true;
                }
                if (!result) anyFailed = true;
            }
            // Success requires that no row failed; with an empty list the loop never runs and slot
            // 0 stays false.
            returnResult[0] = result && !anyFailed;
            returnResult[1] = errorStr;
            returnResult[2] = paymentResult;
            returnResult[3] = IsPaymentResult;
            returnResult[4] = str_wxTrade;
            return returnResult;
        }
        #endregion
        #region ProductReturninfo 按商品退货
        /// <summary>
        /// Returns [success, master, details, payways, message]. The original bill's flag is
        /// updated before anything is saved, and if that update fails nothing else is written.
        /// </summary>
        public object[] ProductReturninfo(t_sale_master_Model currentModel, ObservableCollection<t_sale_detail_Model> detailList, ObservableCollection<t_sale_payway_Model> salePaywaylist)
        {
            bool result = false;
            string errorStr = string.Empty;
            object[] returnResult = new object[] { result, currentModel, detailList, salePaywaylist, errorStr };
            ////1.修改原始单据标识 
            if (!masterDBBusiness.UpdateBillflagByid(currentModel.id))
            {
                result = false;
                errorStr = "修改主表退款单据标识失败";
                returnResult[4] = errorStr;
                return returnResult;
            }

            currentModel.billdate = CommBusiness.GetDateTimeNow();
            currentModel.createtime = CommBusiness.GetDateTimeNow();
            /////将单据标识此状态
            currentModel.billflag = 1;
            // Each detail is tied to the master's saleid so that SavePayInfo writes it under this
            // bill.
            foreach (var item in detailList)
            {
                item.saleid = currentModel.saleid;
                item.createtime = CommBusiness.GetDateTimeNow();
            }
            ////写入DB
            if (payBusiness.SavePayInfo(currentModel, detailList, salePaywaylist))
            {
                result = true;
                returnResult[0] = result;
                returnResult[4] = errorStr;
                return returnResult;

            }
            else
            {
                result = false;
                returnResult[0] = result;
                errorStr = "保存单据失败";
                returnResult[4] = errorStr;
                return returnResult;
            }
        }
        #endregion  
        #region Returninfo 单据退货
        /// <summary>
        /// Turns a loaded original bill into its negated return bill and returns [success, master,
        /// details, payways, message]. When ZJMMaster is given, its id, saleid and billno are
        /// reused instead of new ones being generated.
        /// </summary>
        public object[] Returninfo(t_sale_master_Model currentModel, ObservableCollection<t_sale_detail_Model> detailList, ObservableCollection<t_sale_payway_Model> salePaywaylist, string wxrefund,t_sale_master_Model ZJMMaster=null)
        {
            bool result = false;
            string errorStr = string.Empty;
            object[] returnResult = new object[] { result, currentModel, detailList, salePaywaylist, errorStr };
            // Must run before billno is overwritten below, so that the return bill keeps a
            // reference to the original number.
            currentModel.returnbillno = currentModel.billno;
            if (ZJMMaster == null)
            {
                currentModel.id = masterDBBusiness.GetMaxSaleMasterID(); currentModel.saleid = CommBusiness.GetVarcharPrimaryID();
                currentModel.billno = CommBusiness.GetBillNo();
            }
            else
            {
                currentModel.id = ZJMMaster.id; currentModel.saleid = ZJMMaster.saleid;
                currentModel.billno = ZJMMaster.billno;
            }
            ////2.生成新主表数据 
            currentModel.billdate = CommBusiness.GetDateTimeNow();
            /////将单据标识此状态
            currentModel.billflag = 1;
            // Every money total is flipped in sign, so a sale of 100 is recorded as -100 on the
            // return bill.
            currentModel.retailamt = currentModel.retailamt * -1;
            currentModel.amt = currentModel.amt * -1;
            currentModel.payment = currentModel.payment * -1;
            currentModel.change = currentModel.change * -1;
            currentModel.RemoveZero = currentModel.RemoveZero * -1;
            currentModel.createtime = CommBusiness.GetDateTimeNow();
            currentModel.cashid = CommBusiness.systemParam.SysUserModel.userid;
            currentModel.cashname = CommBusiness.systemParam.SysUserModel.name;
            currentModel.cashcode = CommBusiness.systemParam.SysUserModel.code;
            currentModel.upflag = 0;
            currentModel.status = 1;
            currentModel.machno = CommBusiness.GetMachNo();
            currentModel.makedataflag = 0;
            ////3.生成新的明细数据 

            decimal decTemp;
            foreach (var item in detailList)
            {
                // The detail amount is rebuilt from rramt_db rather than from the current rramt,
                // then negated.
                decTemp = item.rramt_db;
                item.saleid = currentModel.saleid;
                item.qty = item.qty * -1;
                item.rramt = decTemp * -1;
                item.roundamt = item.roundamt * -1;
                item.createtime = CommBusiness.GetDateTimeNow();
                item.presentflag = 2;// 设置为退款单
            }
            ////4.生成新支付方式数据  
            foreach (var item in salePaywaylist)
            {
                item.saleid = currentModel.saleid;
                // Each payment row receives its own id from a separate GetMaxSalePayWayID call.
                item.id = masterDBBusiness.GetMaxSalePayWayID();
                item.saleid = currentModel.saleid;
                item.rramt = item.rramt * -1;
                item.payamt = item.payamt * -1;
                item.changeamt = item.changeamt * -1;
                item.faceamt = item.faceamt * -1;
                string paycode = GetCodeByPayid(item.payid);
                if (!string.IsNullOrWhiteSpace(paycode))
                {
                    if (paycode == "03" || paycode == "04")
                    {
                        // Only code 03/04 rows carry the refund reference that the caller passes
                        // in.
                        item.wxrefund = wxrefund;
                    }
                }
                // Stores the member's current balance on the row when the lookup succeeds;
                // otherwise vipnowmoney is left as it was.
                BusunessResult memberInfoResult = DBBusiness.memberBusiness.GetMemberInfo(item.vipid, 0);
                if (memberInfoResult.Success)
                {
                    MemberInfoModel q_vip = (MemberInfoModel)memberInfoResult.Data;
                    if (q_vip != null) item.vipnowmoney = q_vip.nowmoney;
                }
            }
            // Points are calculated after the details and payments have been negated, and
            // CalcPoint receives the detail list by ref.
            detailBusiness.CalcPoint(currentModel, ref detailList, salePaywaylist.ToList<t_sale_payway_Model>());
            ////5.写入DB
            if (!detailBusiness.InsertDetail(detailList))
            {
                result = false;
                errorStr = "保存退款明细表单据失败";
                returnResult[4] = errorStr;
                SeviceLayer.Log4NetService.NotesToFile("保存退款明细表单据失败 detailList.count=" + detailList.Count().ToString());
                return returnResult;
            }
            if (payBusiness.SavePayInfo(currentModel, null, salePaywaylist))
            {
                result = true;
                returnResult[0] = result;
                returnResult[4] = errorStr;
                return returnResult;

            }
            else
            {
                result = false;
                returnResult[0] = result;
                errorStr = "保存单据失败";
                returnResult[4] = errorStr;
                return returnResult;
            }
        }
        #endregion
        /// <summary>
        /// 根据payid获取code
        /// </summary>
        /// <param name="Payid"></param>
        /// <returns></returns>
        public string GetCodeByPayid(string Payid)
        {
            // Returns an empty string for a blank Payid or when no row matches; Convert.ToString
            // turns a null or DBNull scalar into an empty string.
            String paycode = string.Empty;
            if (!string.IsNullOrWhiteSpace(Payid))
            {
                // Single quotes in Payid are doubled, and the lookup is limited to the current
                // spid.
                String sql = @"select code from t_bi_payway where payid = '" + Payid.Replace("'", "''") + "' and  spid = " + CommBusiness.systemParam.spid;
                paycode = Convert.ToString(DbHelper.ExecuteScalar(sql));
            }
            return paycode;
        }
        #region 部分商品退货


        /// <summary>
        /// Builds the master of a partial return with amt and payment set to the negated returnAmt,
        /// for example 30 becomes -30, and change and RemoveZero set to zero. id, saleid and billno
        /// are not set here, yet SavePartReturnBill stamps returnMaster.saleid onto every detail
        /// and payment row.
        /// </summary>
        public t_sale_master_Model NewPartReturnMaster(t_sale_master_Model oldMaster, decimal returnAmt)
        {
            t_sale_master_Model returnMaster = new t_sale_master_Model()
            {
                spid = oldMaster.spid,
                sid = oldMaster.sid,
                returnbillno = oldMaster.billno,
                saletype = 1,
                billflag = 1,
                amt = returnAmt * -1,
                payment = returnAmt * -1,
                change = 0,
                RemoveZero = 0,
                createtime = CommBusiness.GetDateTimeNow(),
                cashid = CommBusiness.systemParam.SysUserModel.userid,
                cashname = CommBusiness.systemParam.SysUserModel.name,
                cashcode = CommBusiness.systemParam.SysUserModel.code,
                machno = CommBusiness.GetMachNo(),
                vipid = oldMaster.vipid,
                vipno = oldMaster.vipno,
                vipname = oldMaster.vipname,
                upflag = 0,
                status = 1
            };
            return returnMaster;
        }



        /// <summary>
        /// 按商品退货
        /// </summary>
        /// <param name="returnMaster">退款单的主表</param>
        /// <param name="detailList">原始单据的明细列表 currentrtnqty 是此次退 的数量</param>
        /// <param name="salePayList">原始单据的支付方式</param>
        /// <returns></returns>
        public BusunessResult SavePartReturnBill(t_sale_master_Model returnMaster, List<t_sale_detail_Model> detailList, List<t_sale_payway_Model> salePayList)
        {
            //生成对应明细
            Log4NetService.NotesToFile("按商品退货[" + returnMaster.billno + "] 组装数据");
            ObservableCollection<t_sale_detail_Model> returnDetailList = new ObservableCollection<t_sale_detail_Model>();
            foreach (var item in detailList)
            {
                // Works on a DeepClone of each original row instead of the row passed in, and uses
                // currentrtnqty as the quantity being returned.
                t_sale_detail_Model detail = item.DeepClone();
                detail.saleid = returnMaster.saleid;
                detail.qty = item.currentrtnqty * -1;
                // For example, currentrtnqty 3 at rrprice 4.555 gives -13.665, which Math.Round
                // rounds to even as -13.66.
                detail.rramt = Math.Round(item.currentrtnqty * -1 * item.rrprice, 2);
                detail.sellamt = Math.Round(item.currentrtnqty * -1 * item.sellprice, 2);
                detail.createtime = CommBusiness.GetDateTimeNow();
                detail.presentflag = 2;
                // DetailCalc returns the row that is actually added, so its result replaces the
                // clone.
                detail = detailBusiness.DetailCalc(detail);
                returnDetailList.Add(detail);
            }
            // The retail total is the sum of the already negated sellamt values, so it comes out
            // negative.
            returnMaster.retailamt = returnDetailList.Sum(c => c.sellamt);
            returnMaster.payment = returnMaster.Showamt;
            foreach (var item in salePayList)
            {
                item.saleid = returnMaster.saleid;
                // Rows with code 05 keep their original signs, and every other row has rramt and
                // payamt negated in place on the caller's list.
                if (item.paycode != "05")
                {
                    item.rramt = item.rramt * -1;
                    item.payamt = item.payamt * -1;
                }
            }
            detailBusiness.CalcPoint(returnMaster, ref returnDetailList, salePayList);
            //保存明细
            if (!detailBusiness.InsertDetail(returnDetailList))
            {
                // Details are written before the master, so the master and payments are saved only
                // after the insert succeeds.
                return new BusunessResult(false, "保存退款明细表单据失败");
            }
            //保存主表，及支付明细
            if (!payBusiness.SavePayInfo(returnMaster, null, salePayList.ToObservableCollection<t_sale_payway_Model>()))
            {
                return new BusunessResult(false, "保存单据失败");
            }
            // On success, Data holds [return details, payment rows as an ObservableCollection].
            return new BusunessResult(true, "成功", new object[] { returnDetailList, salePayList.ToObservableCollection<t_sale_payway_Model>() });
        }
        #endregion
    }
}
