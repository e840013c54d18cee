/*
 * Each test picks a payment platform and pays a bill with the scanned code, then checks that the
 * first answer is unpaid. It then marks the order paid at the in-process gateway and checks that
 * query, close or refund follow the new state. The constructor points every platform's URL at one
 * port, chosen once per process, and gives the gateways the store's terminal key. It also stores
 * the WeChat and Alipay payways and starts the server. Dispose stops the server, so the server is
 * started and stopped once per test on the same Prefix.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Security.Cryptography;
using ComBusinessLayer.BaseBusiness;
using ComBusinessLayer.CloudPayHu;
using Models.DBModels;
using PayGateways;
using SeviceLayer.InterfaceService;
using Xunit;

namespace CheckoutTests
{
    /// <summary>
    /// Scanned-code payment, query, close and refund through 002's own pay code, against the gateway
    /// stand-in (stubs/PayGateways) started in-process on 127.0.0.1. The stand-in answers unpaid; only
    /// these tests mark a payment paid (PayGatewayStandIn.SetPaid).
    /// </summary>
    [Collection("LocalDatabase")]
    public class PayTests : LocalDbTest
    {
        // a free port of this run, so that test runs side by side do not meet
        private static readonly string Prefix = "http://127.0.0.1:" + FreePort() + "/";
        /// <summary>
        /// An 18-digit code beginning with 13, in the form of a WeChat payment code; the LeShua
        /// test expects its pay line to use payway 03 (微信).
        /// </summary>
        private const string WeChatCode = "134567890123456789";
        public PayTests()
        {
            var store = CommBusiness.systemParam.StoreInfo;
            store.terminalsn = "T100";
            store.terminalkey = "K100";
            // no settlement mode (accept) is set: LeShua payments go as T+1
            new CompareSynBusiness().UpdatePayway(new List<t_payway_info_Model>
            {
                new t_payway_info_Model { id = 3, spid = 1, code = "03", payid = "03", name = "微信", rate = 1, status = 1 },
                new t_payway_info_Model { id = 4, spid = 1, code = "04", payid = "04", name = "支付宝", rate = 1, status = 1 },
            });
            LeshuaBusiness.LeshaURI = Prefix + "cgi-bin/lepos_pay_gateway.cgi";
            Constants.ShouQianBa_URI = Prefix.TrimEnd('/');
            // This is the same value as store.terminalkey above, so the store and gateway sides
            // hold the same key.
            LeShuaGateway.TerminalKey = "K100";
            ShouQianBaGateway.TerminalKey = "K100";
            PayGatewayStandIn.Start(Prefix);
        }

        public override void Dispose()
        {
            // The server is stopped before the base cleanup so the port is free for the next
            // test's Start on the same Prefix.
            PayGatewayStandIn.Stop();
            base.Dispose();
        }

        private static void UsePlatform(int paytype)
        {
            // The paytype is written before SetPaymentPlat runs; these tests use 2 for LeShua and
            // 1 for ShouQianBa.
            CommBusiness.systemParam.StoreInfo.paytype = paytype;
            CommBusiness.SetPaymentPlat();
        }

        private static t_sale_master_Model Bill(string saleid, string billno)
        {
            // The tests trace this 12.5 amount: LeShua receives it as 1250 in fen, and the pay
            // lines carry 12.5.
            return new t_sale_master_Model { saleid = saleid, billno = billno, spid = 1, sid = 1, amt = 12.5m, rate = 1, machno = "02" };
        }

        [Fact]
        public void LeShuaScannedPayWaitsUntilPaid()
        {
            UsePlatform(2);
            var payBusiness = new PayBusiness();
            var payment = new PaymentBusiness();
            object[] r = payBusiness.OnlinePay("", WeChatCode, Bill("S1", "B-0001"));
            var sent = (PaymentResult)r[0];

            // the gateway took the order but the customer has not paid: status 0, nothing saved
            Assert.True(sent.Success, sent.Message);
            Assert.Equal((int)EnumLeShuaOrderStatus.Paying, sent.LeShuaOrderStatus);
            Assert.StartsWith("BZ0001A", sent.PaymentNo);
            Assert.Equal("1250", PayGatewayStandIn.Orders().Single(o => o.ClientOrderNo == sent.PaymentNo).Amount);
            Assert.Equal((int)EnumLeShuaOrderStatus.Paying, payment.Query(null, sent.PaymentNo).LeShuaOrderStatus);
            Assert.Null(new MasterDBBusiness().GetSaleMasterByBillNo("B-0001"));

            // SetPaid returns true for a waiting order, and the next query then reports PayOK.
            Assert.True(PayGatewayStandIn.SetPaid(sent.PaymentNo));
            PaymentResult paid = payment.Query(null, sent.PaymentNo);
            Assert.True(paid.Success);
            Assert.Equal((int)EnumLeShuaOrderStatus.PayOK, paid.LeShuaOrderStatus);

            // the payment line OnlinePay built, which the pay window saves the bill with once the query says paid
            var pays = (ObservableCollection<t_sale_payway_Model>)r[1];
            Assert.Equal("03", pays.Single().paycode);
            Assert.Equal(sent.OrderNo, pays.Single().wxtrade);
            Assert.Equal(12.5m, pays.Single().payamt);
        }

        [Fact]
        public void LeShuaCloseEndsAWaitingOrderButNotAPaidOne()
        {
            UsePlatform(2);
            var payment = new PaymentBusiness();
            PaymentResult first = payment.Pay("B-0002", "500", WeChatCode, "", "WXZF");
            PaymentResult closed = payment.Cancel(first.OrderNo, first.PaymentNo);
            Assert.True(closed.Success, closed.Message);
            Assert.Equal((int)EnumLeShuaOrderStatus.PayFail, closed.LeShuaOrderStatus);
            Assert.Equal((int)EnumLeShuaOrderStatus.PayFail, payment.Query(null, first.PaymentNo).LeShuaOrderStatus);
            // SetPaid returns false for the closed order, so a closed order cannot be paid
            // afterwards.
            Assert.False(PayGatewayStandIn.SetPaid(first.PaymentNo));

            PaymentResult second = payment.Pay("B-0003", "500", WeChatCode, "", "WXZF");
            PayGatewayStandIn.SetPaid(second.PaymentNo);
            PaymentResult refused = payment.Cancel(second.OrderNo, second.PaymentNo);
            Assert.False(refused.Success);
            // Once the order is paid, the close is refused with ORDER_PAID, and the message is
            // expected to carry the terminal number T100 set in the constructor.
            Assert.Equal("ORDER_PAID", refused.ErrorCode);
            Assert.Contains("(商户号:T100)", refused.Message);
        }

        [Fact]
        public void ShouQianBaPayIsRefusedUntilPaidAndOnlyAPaidOrderIsRefunded()
        {
            UsePlatform(1);
            var payment = new PaymentBusiness();
            object[] r = new PayBusiness().OnlinePay("", WeChatCode, Bill("S4", "B-0004"));
            var sent = (PaymentResult)r[0];
            // ShouQianBa's first answer is a failure, PAY_IN_PROGRESS, with no pay line, unlike
            // LeShua's success with status Paying; the order is then followed by its client serial
            // number ClientSNCheck.
            Assert.False(sent.Success);
            Assert.Equal("PAY_IN_PROGRESS", sent.ResultCode);
            Assert.Empty((ObservableCollection<t_sale_payway_Model>)r[1]);

            PaymentResult waiting = payment.Query(null, sent.ClientSNCheck);
            Assert.Equal("CREATED", waiting.OrderStatus);
            var line = new ObservableCollection<t_sale_payway_Model>
            {
                new t_sale_payway_Model { saleid = "S4", payid = "03", payname = "微信", rramt = 12.5m, wxtrade = waiting.OrderNo, wxclientid = sent.ClientSNCheck },
                new t_sale_payway_Model { saleid = "S4", payid = "01", payname = "现金", rramt = 0.5m },
            };
            // The cash payway 01 is stored now, before the refund tries the 0.5 cash line.
            new CompareSynBusiness().UpdatePayway(new List<t_payway_info_Model> { new t_payway_info_Model { id = 1, spid = 1, code = "01", payid = "01", name = "现金", rate = 1, status = 1 } });
            var returns = new ReturnBusiness();
            object[] early = returns.ReturnMoney(line, "B-0004");
            Assert.False((bool)early[0]); // a cash line after the failed refund does not hide it
            // The refund of the unpaid 12.5 WeChat line fails with
            // UPAY_REFUND_INVALID_ORDER_STATE, and early[2] carries that answer.
            Assert.Equal("UPAY_REFUND_INVALID_ORDER_STATE", ((PaymentResult)early[2]).ErrorCode);

            Assert.True(PayGatewayStandIn.SetPaid(sent.ClientSNCheck));
            Assert.Equal("PAID", payment.Query(waiting.OrderNo, null).OrderStatus);
            // The same ReturnBusiness and the same two lines are used again; only the gateway
            // state has changed.
            object[] refunded = returns.ReturnMoney(line, "B-0004");
            Assert.True((bool)refunded[0], (string)refunded[1]);
            Assert.Equal("REFUNDED", payment.Query(waiting.OrderNo, null).OrderStatus);
        }

        [Fact]
        public void CloudQuickPayQuerySaysUnpaidUntilPaid()
        {
            // both sides hold the same AES key; each signs with its own RSA key and checks the other's
            using (var client = RSA.Create())
            using (var gateway = RSA.Create())
            {
                CloudPayConfig.SecretKey = CloudQuickPayGateway.SecretKey = "0123456789abcdef";
                CloudPayConfig.IV = CloudQuickPayGateway.IV = "fedcba9876543210";
                // ToXmlString(true) exports the private parameters, and false exports only the
                // public ones. The strings stay usable after the using block disposes both RSA
                // objects.
                CloudPayConfig.PrivateKey = client.ToXmlString(true);
                CloudQuickPayGateway.ClientPublicKeyXml = client.ToXmlString(false);
                CloudQuickPayGateway.GatewayPrivateKeyXml = gateway.ToXmlString(true);
                CloudPayConfig.PlutuspayPublicKey = gateway.ToXmlString(false);
            }
            CloudQuickPayBusiness.CloudQuickPayURI = Prefix.TrimEnd('/');
            CommBusiness.systemParam.CloudPayDevNo = "D100";
            var payment = new PaymentBusiness();

            PaymentResult sent = payment.VHKPay(0, "B-0006", "800", WeChatCode, "", "");
            // The first answer carries the message 交易状态未知 instead of a failure code, and the query
            // reports unpaid until SetPaid.
            Assert.Equal("交易状态未知", sent.Message);
            Assert.False(payment.VHKQuery(0, null, sent.PaymentNo).Success);

            Assert.True(PayGatewayStandIn.SetPaid(sent.PaymentNo));
            Assert.True(payment.VHKQuery(0, null, sent.PaymentNo).Success);
            Assert.True(payment.VHKCancel(0, null, sent.PaymentNo).Success);
            // After the paid order is cancelled, the query no longer reports success.
            Assert.False(payment.VHKQuery(0, null, sent.PaymentNo).Success);
        }

        [Fact]
        public void FacePayWaitsForTheCustomerThenTheChargeGoesThrough()
        {
            WXPayBusiness.WXPayURI = Prefix + "pay/micropay";
            // The client's WXPayKey and the gateway's MerchantKey must be equal. The gateway
            // recomputes the MD5 signature with its own key and answers return_code FAIL (签名错误) on
            // a mismatch.
            WXPayBusiness.WXPayKey = WeChatPayGateway.MerchantKey = "WK100";
            CommBusiness.systemParam.WXFaceAppid = "wx100";
            CommBusiness.systemParam.WXFaceMchid = "M100";
            var payBusiness = new PayBusiness();

            // The gateway records the charge under out_trade_no and answers USERPAYING until the
            // order is marked paid.
            var first = (PaymentResult)payBusiness.WXDerectOnlinePay("", WeChatCode, Bill("S7", "B-0007"))[0];
            Assert.False(first.Success);
            Assert.Equal("USERPAYING", first.ErrorCode);

            // The order is marked paid by bill number, which the client sends as out_trade_no.
            Assert.True(PayGatewayStandIn.SetPaid("B-0007"));
            // Bill builds the same 12.5 amount again; the gateway answers OUT_TRADE_NO_USED when a
            // repeated out_trade_no comes with a different total_fee.
            object[] r = payBusiness.WXDerectOnlinePay("", WeChatCode, Bill("S7", "B-0007"));
            var paid = (PaymentResult)r[0];
            Assert.True(paid.Success, paid.Message);
            Assert.Equal(paid.OrderNo, ((ObservableCollection<t_sale_payway_Model>)r[1]).Single().wxtrade);
            // r[1] holds the pay line with the gateway's transaction id, and r[2] holds the bill
            // with payment 12.5.
            Assert.Equal(12.5m, ((t_sale_master_Model)r[2]).payment);
        }
    }
}
