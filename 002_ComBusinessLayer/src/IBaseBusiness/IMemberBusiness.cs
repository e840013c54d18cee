using System;
using System.Collections.Generic;
using Models.DBModels;
using Newtonsoft.Json.Linq;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// Member operations: cards, stored value, points, count cards and gifts; the money and point
    /// changes return a BusunessResult that callers must check.
    /// </summary>
    public interface IMemberBusiness
    {
        /// <summary>
        /// Page number and page size are passed as strings; accurately asks for an exact code
        /// match, localExists limits the result to members stored locally.
        /// </summary>
        BusunessResult GetMemberList(String code, string pageno, string pagesize, bool accurately, bool localExists);
        /// <summary>
        /// Returns SQL text; prefix is put before the column names so the fragment fits an aliased
        /// table.
        /// </summary>
        string GetShareVIPSql(string prefix = "");
        List<T> QueryVIPTypeList<T>();

        /// <summary>
        /// 根据会员卡号查询会员是否存在，可同步
        /// </summary>
        BusunessResult GetMemberInfo(String vipid,int zero=0);

        /// <summary>
        /// 会员办卡
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        BusunessResult MemberAdd(MemberInfoModel model, t_payway_info_Model payway, sys_user_Model user, decimal payamt, decimal amt, string billno, string jscardid);

        /// <summary>
        /// Items for the gender combo box.
        /// </summary>
        List<ComboxItemModel> GetMemberSex();

        /// <summary>
        /// 会员充值
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        BusunessResult MemberAddMoney(MemberInfoModel model, t_payway_info_Model payway, sys_user_Model user, decimal payamt, decimal giveamt,string remark, string billno,decimal point=0,string scopeid="");

        /// <summary>
        /// A positive point value adds points and a negative one takes them away, depending on the
        /// caller.
        /// </summary>
        BusunessResult MemberPoint(MemberInfoModel model, decimal point,string remark);
        /// <summary>
        /// The old password is passed so it can be checked before the change is made.
        /// </summary>
        BusunessResult MemberChangePwd(MemberInfoModel model, string pwd,string newpwd);

        /// <summary>
        /// 余额退款
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        BusunessResult MemberRefund(MemberInfoModel model,t_payway_info_Model payway,decimal payamt);

        /// <summary>
        /// 会员补卡
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        BusunessResult MemberReissue(MemberInfoModel model,string newvipno, string rfcardid);

        /// <summary>
        /// 会员挂失
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        BusunessResult MemberLost(MemberInfoModel model);

        /// <summary>
        /// 会员作废
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        BusunessResult MemberInvalid(MemberInfoModel model);

        /// <summary>
        /// 会员启用
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        BusunessResult MemberUnLost(MemberInfoModel model);

        /// <summary>
        /// Works out how much money a number of points is worth under the member type rules, before
        /// Point2Amt spends them.
        /// </summary>
        BusunessResult QueryPoint2Amt(string typeid, decimal point);

        /// <summary>
        /// 会员积分转出
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        BusunessResult Point2Amt(MemberInfoModel model, decimal point,decimal amt,string remark);

        /// <summary>
        /// Looks up the bonus for topping up amt under the member type.
        /// </summary>
        BusunessResult QueryAdd(string typeid, decimal amt);

        /// <summary>
        /// Lists the count card packages.
        /// </summary>
        List<T> QueryVIPCardNumComboList<T>();

        /// <summary>
        /// Count card settings for one member type.
        /// </summary>
        List<T> QueryVIPCardNumSetList<T>(string typeid);

        /// <summary>
        /// Opens a count card, with one entry in list for each service and its number of uses.
        /// </summary>
        BusunessResult MemberAddNum(MemberInfoModel model, t_payway_info_Model payway, sys_user_Model user, string typeid, decimal payamt, decimal amt, string billno, List<t_vip_cardnum_set_Model> list);

        /// <summary>
        /// 次卡卡号退款
        /// </summary>
        /// <param name="model"></param>
        /// <param name="payway"></param>
        /// <param name="payamt"></param>
        /// <returns></returns>
        BusunessResult MemberRefundNum(MemberInfoModel model, t_payway_info_Model payway, sys_user_Model user, List<Dictionary<string, string>> returnData, decimal payamt, string billno);

        /// <summary>
        /// Returns an object array, so callers must know the order and type of each element.
        /// </summary>
        object[] GetMemberPrice(MemberInfoModel member, t_bi_product_Model product, t_sale_detail_Model detail);
        /// <summary>
        /// nowamt is the balance before the payment, so the new balance can be checked against it.
        /// </summary>
        BusunessResult MemberPay(string vipid, string vipno, string payid, string payname, decimal payamt,decimal nowamt, string billno);
        /// <summary>
        /// Makes a new bill number for member transactions.
        /// </summary>
        string GetMemberBillNo();

        /// <summary>
        /// Saves edited member details.
        /// </summary>
        BusunessResult MemberEdit(MemberInfoModel model);

        /// <summary>
        /// Reads one member type, mapped onto T.
        /// </summary>
        T QueryVipType<T>(string typeid);

        /// <summary>
        /// 支付次卡
        /// </summary>
        /// <param name="model"></param>
        /// <param name="payList"></param>
        /// <returns></returns>
        BusunessResult MemberPayNum(MemberInfoModel model, List<Dictionary<string, string>> payList, string billno);

        /// <summary>
        /// QueryVIP looks up by member id, QueryVIPByVIPNo by card number; the two are not the same
        /// value.
        /// </summary>
        T QueryVIP<T>(string vipid);

        /// <summary>
        /// 查询礼品积分商品类型详情
        /// </summary>
        /// <param name="vipid"></param>
        /// <returns></returns>
        BusunessResult GetMemberLeaveItemList(String vipid);

        /// <summary>
        /// Writes the member row to the local store only.
        /// </summary>
        void UpdateVipInfo(t_vip_info_Model model);

        /// <summary>
        /// 查询会员礼品
        /// </summary>
        /// <returns></returns>
        BusunessResult GetMemberGiftList();

        /// <summary>
        /// 礼品商品积分充值
        /// </summary>
        /// <param name="model"></param>
        /// <param name="list"></param>
        /// <param name="billno"></param>
        /// <returns></returns>
        BusunessResult MemberLeaveAdd(MemberInfoModel model, List<Dictionary<string, string>> list, string billno);


        /// <summary>
        /// 礼品商品积分兑换
        /// </summary>
        /// <param name="model"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        BusunessResult MemberLeaveDec(MemberInfoModel model, List<Dictionary<string, string>> list);

        /// <summary>
        /// 积分换礼品
        /// </summary>
        /// <param name="model"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        BusunessResult MemberPoint2Product(MemberInfoModel model, List<t_vip_gift_set_Model> list);


        /// <summary>
        /// type sets the kind of money movement being recorded for rramt.
        /// </summary>
        void InsertVipMoney(MemberInfoModel member, t_payway_info_Model payway,int type, decimal rramt);
        /// <summary>
        /// 次卡号退款
        /// </summary>
        /// <param name="model"></param>
        /// <param name="payway"></param>
        /// <param name="user"></param>
        /// <param name="returnData"></param>
        /// <param name="payamt"></param>
        /// <param name="billno"></param>
        /// <returns></returns>
        BusunessResult MemberRefundCardNum(MemberInfoModel model, t_payway_info_Model payway, sys_user_Model user, List<Dictionary<string, string>> returnData, decimal payamt, string billno);

        /// <summary>
        /// Looks up by card number.
        /// </summary>
        T QueryVIPByVIPNo<T>(string vipno);

        /// <summary>
        /// 会员欠款
        /// </summary>
        /// <param name="vipid"></param>
        /// <param name="vipno"></param>
        /// <param name="payamt"></param>
        /// <returns></returns>
        BusunessResult MemberOverMoney(String vipid, String vipno, string payid, string payname, decimal payamt, decimal oldamt, string billno);

        /// <summary>
        /// 会员储蓄零钱付款
        /// </summary>
        /// <returns></returns>
        BusunessResult VipSmallChange(MemberInfoModel Member, String amt, String billno);

        /// <summary>
        /// Stores the image URL locally; UpdateImageURl sends it to the server.
        /// </summary>
        void UpdateMemberImageURL(string vipid, string url);

        /// <summary>
        /// 上传会员头像URL
        /// </summary>
        /// <param name="vipid"></param>
        /// <param name="vipno"></param>
        /// <param name="imageurl"></param>
        /// <returns></returns>
        BusunessResult UpdateImageURl(String vipid,string vipno, string imageurl);

        /// <summary>
        /// Items for the validity type combo box.
        /// </summary>
        List<ComboxItemModel> GetMemberValidType();

        /// <summary>
        /// Returns how much of billAmt the member may pay by card.
        /// </summary>
        decimal GetVIPSaleLimitAmount(MemberInfoModel member, decimal billAmt);

        /// <summary>
        /// Returns an int code for whether a top-up bonus applies to this member.
        /// </summary>
        int CheckReChageSendFunc(MemberInfoModel member);

        /// <summary>
        /// newMember switches the check to the case of a card number that is about to be created.
        /// </summary>
        BusunessResult PubMemberExists(string code, bool newMember = false);
        /// <summary>
        /// 交易明细报表查询
        /// </summary>
        /// <param name="member"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="inputcode"></param>
        /// <returns></returns>
        BusunessResult QueryVipCardTrans(MemberInfoModel member, DateTime starttime, DateTime endtime, string inputcode);
        /// <summary>
        /// 交易明细汇总报表
        /// </summary>
        /// <param name="member"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="inputcode"></param>
        /// <returns></returns>
        BusunessResult QueryVipCardTransSummary(MemberInfoModel member, DateTime starttime, DateTime endtime, string inputcode);
        /// <summary>
        /// Code search within one member type; the Accurately version needs an exact match.
        /// </summary>
        List<T> QueryVIPByCode<T>(String typeid,string code);
        /// <summary>
        /// The same top-up applies to every member in vipList; type sets the kind of batch
        /// operation.
        /// </summary>
        BusunessResult MemberBatchAddMoney(List<MemberInfoModel> vipList, t_payway_info_Model payway, sys_user_Model user, decimal payamt, decimal giveamt, string remark, string billno, int type, decimal point = 0, string scopeid = "");
        /// <summary>
        /// Returns a single member.
        /// </summary>
        MemberInfoModel QueryVIPByCode(string code);
        /// <summary>
        /// Exact code match only.
        /// </summary>
        List<T> QueryVIPByCodeAccurately<T>(string code);
        /// <summary>
        /// Count card usage for the hand over summary.
        /// </summary>
        List<t_vip_cardnum_detail_Model> GetJKDCardNumData(t_sale_jkd_Model info);
        /// <summary>
        /// Works out how much can be refunded from this member's balance.
        /// </summary>
        BusunessResult GetMemberRefundAmount(MemberInfoModel model);
        /// <summary>
        /// Members whose birthdays fall in the range, filtered by code.
        /// </summary>
        List<MemberInfoModel> QueryMemberByBirth(DateTime starttime, DateTime endtime, string code);
    }
}
