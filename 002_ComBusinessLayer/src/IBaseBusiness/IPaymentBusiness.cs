/*
 * Contract for a third-party payment gateway. The pay, precreate, query, refund and cancel calls
 * each return a PaymentResult, are identified by sn and client_sn, and pass amounts as strings.
 */
using System;
using ComBusinessLayer.BaseBusiness;

namespace ComBusinessLayer.IBaseBusiness
{
    public interface IPaymentBusiness
    {
        PaymentResult Pay(string client_sn, string total_amount, string dynamic_id, string subject, string payway);
        PaymentResult Query(string sn, string client_sn);

        /// <summary>
        /// The VHK variants add an integer CheckType ahead of the usual arguments.
        /// </summary>
        PaymentResult VHKPay(int CheckType, string client_sn, string total_amount, string dynamic_id, string subject, string payway);
        PaymentResult VHKQuery(int CheckType, string sn, string client_sn);
        PaymentResult VHKCancel(int CheckType, string sn, string client_sn);
        PaymentResult Precreate(string client_sn, string total_amount, string subject,string payway);
        PaymentResult Refund(string sn, string client_sn, string refund_amount);
        PaymentResult RefundQuery(string sn, string client_sn);
        PaymentResult Cancel(string sn, string client_sn);

        /// <summary>
        /// Reports which EnumPaymentPlatForm the implementation targets.
        /// </summary>
        EnumPaymentPlatForm GetEnumPaymentPlatForm();

        /// <summary>
        /// 检查支付方式代码是否符合收钱吧的条件
        /// </summary>
        /// <param name="PayNum"></param>
        /// <returns></returns>
        string CheckPayWay(String PayNum);

        /// <summary>
        /// 将微信和支付宝的支付方式转为对应收钱吧的类型
        /// </summary>
        /// <param name="payway"></param>
        /// <returns></returns>
        string ConvertPayWay(String payway);

        /// <summary>
        /// Like Precreate, but takes a PayCode in place of a payway name.
        /// </summary>
        PaymentResult PrecreateByCode(string client_sn, string total_amount, string subject, string PayCode);
    }
}
