/*
 * Routes payment requests (barcode pay, QR code creation, query, refund, refund query and cancel)
 * to the provider picked by the shared static CommBusiness.PaymentPlat. CheckPayWay turns a
 * scanned code's first two digits into a pay-way code of "03" or "04". ConvertPayWay maps that
 * code to the string each provider expects, and only Precreate applies that mapping. The face-pay
 * methods skip the platform switch and call the WeChat and cloud quick-pay businesses directly. An
 * unrecognised platform gets a failed PaymentResult carrying Constants.PayFlatError instead of an
 * exception.
 */
using System;
using Models;
using System.Windows;
using ComBusinessLayer.IBaseBusiness;
using SeviceLayer;
using ComBusinessLayer.CloudPayHu;


namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// Common result shape returned by every provider path; each provider fills only the fields it
    /// has, so unset strings stay null, except ClientSNCheck, which starts as an empty string.
    /// </summary>
    public class PaymentResult
    {
        public Boolean Success;
        public string PaymentNo;
        public string OrderNo;
        public string Message;
        public string Status;
        public string OrderStatus;
        public int LeShuaOrderStatus;
        public string QrCode; 
        public string PayWay;
        public string ClientSN;
        public string ResultCode;
        public string ErrorCode;
        public string Amount;
        public string ClientSNCheck = "";
        public string RefundOrderNo;
        public bool IsException;
        public bool IsWebException;
    }

    public class PaymentBusiness : IPaymentBusiness
    {
        /// <summary>
        /// Classifies a payment code by its first two characters: prefixes 10–15 and 62 give "03",
        /// and 18 and 28 give "04". A code shorter than two characters or with any other prefix
        /// gives "". For example, "134…" takes the "13" case and returns "03". A null PayNum throws
        /// on the Length check.
        /// </summary>
        public string CheckPayWay(string PayNum)
        {
            string s = "";

            if (PayNum.Length >= 2)
            {

                switch (PayNum.Substring(0, 2))
                {
                    case "10":
                    case "11":
                    case "12":
                    case "13":
                    case "14":
                    case "15":
                    case "62":
                        s = "03";
                        break;
                    case "18":
                    case "28":
                        s = "04";
                    break;
                }
            }
            return s;
        }

        public EnumPaymentPlatForm GetEnumPaymentPlatForm()
        {
            return CommBusiness.PaymentPlat;
        }
        /// <summary>
        /// With LeShua, "04" becomes "ZFBZF" and "03" becomes "WXZF". With ShouQianBa they become
        /// "1" and "3". For both providers any other input returns the empty _payway, while on any
        /// other platform the input is returned unchanged.
        /// </summary>
        public string ConvertPayWay(string payway)
        {
          
            string _payway = "";
            switch (CommBusiness.PaymentPlat)
            {
                case EnumPaymentPlatForm.LeShua:
                    if (payway == "04")       //乐刷付款码支付
                    {
                        return "ZFBZF";
                    }
                    else if (payway == "03")   //乐刷微信付款码
                    {
                        return "WXZF";
                    }
                    else
                    {
                        return _payway;
                    }
                case EnumPaymentPlatForm.ShouQianBa:
                    if (payway == "04")
                    {
                        return "1";
                    }
                    else if (payway == "03")
                    {
                        return "3";
                    }
                    else
                    {
                        return _payway;
                    }
                default:
                    return payway;
            }
        }
          /// <summary> 通过刷脸付款码 微信付款 返回PaymentResult:含付款结果 </summary>
        public PaymentResult WXDerectPay(String client_sn, String total_amount, string dynamic_id, String subject)
        {
            // Only client_sn, total_amount and dynamic_id are used; subject is ignored and an
            // empty string goes in as CodePay's second argument.
            SeviceLayer.Log4NetService.NotesToFile("开始通过刷脸付款码 微信付款");
            return WXPayBusiness.CodePay(client_sn,"", total_amount, dynamic_id);
        }
            /// <summary> 通过刷脸付款码 华夏通付款 返回PaymentResult:含付款结果 </summary>
        public PaymentResult VHKPay(int CheckType,String client_sn, String total_amount, string dynamic_id, String subject,string payway)
        {
            // Ignores CheckType, subject and payway; the device number comes from the shared
            // system parameters, and the trailing "" and 1 are passed as fixed values.
            return CloudQuickPayBusiness.SYLARIOCloudPay(CommBusiness.systemParam.CloudPayDevNo, client_sn, total_amount,
                  dynamic_id, "",1);
        }
            /// <summary> 通过刷脸付款码 华夏通查询交易 返回PaymentResult:含付款结果 </summary>
        public PaymentResult VHKQuery(int CheckType,String sn, String client_sn)
        {
             // Looks up the trade by the configured device number and client_sn only; sn and
             // CheckType are not used.
             return CloudQuickPayBusiness.SYLARIOCloudPayQuery(CommBusiness.systemParam.CloudPayDevNo, client_sn);
        }
            /// <summary> 通过刷脸付款码 华夏通取消订单 返回PaymentResult:含付款结果 </summary>
        public PaymentResult VHKCancel(int CheckType,String sn, String client_sn)
        {
             // Unlike pay and query, cancel passes sn and client_sn and no device number.
             return CloudQuickPayBusiness.SYLARIOCloudPayCancel(sn, client_sn);
        }

        #region 基本业务
        /// <summary> 扫码支付 返回PaymentResult:含付款结果 </summary>
        public PaymentResult Pay(String client_sn, String total_amount, string dynamic_id, String subject,string payway)
        {
            // The payway is forwarded as given, without ConvertPayWay, so callers must already
            // supply the form each provider expects.
            switch (CommBusiness.PaymentPlat)
            {
                case EnumPaymentPlatForm.LeShua:
                    return LeshuaBusiness.PayBarcode(client_sn, total_amount, dynamic_id,payway);
                case EnumPaymentPlatForm.ShouQianBa:
                    return ShowQianBaBusiness.Pay(client_sn, total_amount, dynamic_id, subject,payway);
                default:
                    return new PaymentResult() { Success = false, Message = Constants.PayFlatError };

            }
        }
        /// <summary> 查询 返回PaymentResult:含付款结果</summary>
        public PaymentResult Query(String sn, String client_sn)
        {
            switch (CommBusiness.PaymentPlat)
            {
                case EnumPaymentPlatForm.LeShua:
                    // LeShua queries by the merchant-side client_sn alone, while ShouQianBa
                    // receives both sn and client_sn.
                    return LeshuaBusiness.PayQuery(client_sn);
                case EnumPaymentPlatForm.ShouQianBa:
                    return ShowQianBaBusiness.Query(sn, client_sn);
                default:
                    return new PaymentResult() { Success = false, Message = Constants.PayFlatError };

            }
        }
        /// <summary> 获取二维码 返回PaymentResult:其中获取到的二维码赋值给QrCode </summary>
        public PaymentResult Precreate(String client_sn, String total_amount, String subject,string payway)
        {
            // The conversion runs before dispatch, so any code other than "03" or "04" reaches
            // either provider as an empty string.
            payway = ConvertPayWay(payway);
            switch (CommBusiness.PaymentPlat)
            {
                case EnumPaymentPlatForm.LeShua:
                    return LeshuaBusiness.PayQrcode(client_sn, total_amount,payway);
                case EnumPaymentPlatForm.ShouQianBa:
                    return ShowQianBaBusiness.Precreate(client_sn, total_amount, subject, payway);
                default:
                    return new PaymentResult() { Success = false, Message = Constants.PayFlatError };

            }
        }
        /// <summary> 获取二维码 返回PaymentResult:其中获取到的二维码赋值给QrCode </summary>
        public PaymentResult PrecreateByCode(String client_sn, String total_amount, String subject,string PayCode)
        {
            // Passes PayCode straight into Precreate, so it goes through the same ConvertPayWay
            // mapping.
            return Precreate(client_sn, total_amount, subject,PayCode);
        }
        /// <summary> 退款 返回PaymentResult:含付款结果</summary>
        public PaymentResult Refund(String sn, String client_sn, String refund_amount)
        {
            switch (CommBusiness.PaymentPlat)
            {
                case EnumPaymentPlatForm.LeShua:
                    // LeShua takes client_sn first and then sn, and refund_amount is not passed,
                    // so this path does not send a refund amount.
                    return LeshuaBusiness.Refund(client_sn, sn);
                case EnumPaymentPlatForm.ShouQianBa:
                    // ShouQianBa needs its own refund request number, built here as 14 digits of
                    // local time from year to second.
                    var refund_request_no = DateTime.Now.ToString("yyyyMMddHHmmss");
                    return ShowQianBaBusiness.Refund(sn, refund_request_no, refund_amount);
                default:
                    return new PaymentResult() { Success = false, Message = Constants.PayFlatError };

            }
        }
        /// <summary> 退款查询  返回PaymentResult:含付款结果</summary>
        public PaymentResult RefundQuery(String sn, String client_sn)
        {
            switch (CommBusiness.PaymentPlat)
            {
                case EnumPaymentPlatForm.LeShua:
                    return LeshuaBusiness.RefundQuery(client_sn, sn);
                case EnumPaymentPlatForm.ShouQianBa:
                    // ShouQianBa gets a failed result here without any provider call.
                    return  new PaymentResult() { Success = false, Message = "平台未开放此接口" };
                default:
                    return new PaymentResult() { Success = false, Message = Constants.PayFlatError };

            }
             
        }


        /// <summary> 撤销订单 返回PaymentResult:含付款结果 </summary>
        public PaymentResult Cancel(String sn, String client_sn)
        {
            switch (CommBusiness.PaymentPlat)
            {
                case EnumPaymentPlatForm.LeShua:
                    
                    // LeShua cancels by closing the order by client_sn alone; sn is not used on
                    // this path.
                    return LeshuaBusiness.CloseOrder(client_sn);
                case EnumPaymentPlatForm.ShouQianBa:
                    return ShowQianBaBusiness.Cancel(sn, client_sn);
                default:
                    return new PaymentResult() { Success = false, Message = Constants.PayFlatError };

            }
        }

        #endregion


    }
}
