/*
 * Tests the business layer's server jobs against an in-process cloud server started in each test's
 * constructor, with the shared online flag switched on. Each test seeds server tables with raw SQL
 * through CloudServer.Server.ExecuteSql, runs one business call such as login, download, upload or
 * member payment, and then checks the local database, the server through ClientSynBusiness.Query,
 * or the returned BusunessResult. Some tests set static settings such as Constants.SERVER_URL and
 * Constants.DownImgURI, and the collection attribute keeps these tests from running alongside
 * others that share the local database.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using ComBusinessLayer.BaseBusiness;
using Models.DBModels;
using Newtonsoft.Json.Linq;
using SeviceLayer.DbService;
using Xunit;

namespace CheckoutTests
{
    /// <summary>
    /// The business layer's server jobs, each through its own calls, against the cloud-server
    /// replacement (stubs/CloudServer) started in-process on 127.0.0.1 with a fresh store.
    /// </summary>
    [Collection("LocalDatabase")]
    public class ServerTests : LocalDbTest
    {
        public ServerTests()
        {
            // The server is started before any business call; IsOnline is a static setting, so it
            // is set again for every test.
            StartCloudServer();
            CommBusiness.systemParam.IsOnline = true;
        }

        private static string Time(int days)
        {
            // Local time in the text form the seeded rows use. Negative days give past times, so
            // Time(-2) then Time(0) makes the later change the newer one.
            return DateTime.Now.AddDays(days).ToString("yyyy-MM-dd HH:mm:ss");
        }

        [Fact]
        public void BindingAndLoginReplyIsTakenInByOnLineLoginData()
        {
            ServerShop(30);
            // Seeded before login so the parameter is part of the login reply.
            CloudServer.Server.ExecuteSql("insert into t_bi_parameter (sid, spid, code, value, type) values (1, 1, 'OpenDutyFunc', '0', 'SysParam')");

            // The reply must report success before OnLineLoginData takes it in; retmsg is the
            // failure text shown.
            JObject reply = LoginReply();
            Assert.True(ClientSynBusiness.isSuccess(reply), (string)reply["retmsg"]);
            BusunessResult result = new LoginBusiness().OnLineLoginData(reply);

            Assert.True(result.Success, result.Message);
            Assert.Equal("shop1", ((sys_store_Model)result.Data).account);
            // ArrayData[1] holds the logged-in user.
            Assert.Equal("u1", ((sys_user_Model)result.ArrayData[1]).userid);
            Assert.Equal("shop1", DBBusiness.StoreBusiness.QueryStoreInfoByID("1").account);
            // the parameters of the reply (machine number given by the server) are written by a background thread
            t_bi_parameter_Model machNo = null;
            // Polls at most 50 × 100 ms, about 5 s, for the background write; if it never appears,
            // machNo stays null and the next line fails the test.
            for (int i = 0; i < 50 && machNo == null; i++) { Thread.Sleep(100); machNo = DBBusiness.GetParameter(1, Constants.MACH_NO); }
            Assert.Equal("01", machNo.value);

            // the shop account's validity date stays in force: an expired account is refused
            CloudServer.Server.ExecuteSql("update sys_store set validtime = @v", "@v", Time(-1));
            JObject refused = LoginReply();
            Assert.False(ClientSynBusiness.isSuccess(refused));
            Assert.Contains("有效期", (string)refused["retmsg"]);
        }

        [Fact]
        public void BaseDataDownloadFillsTheLocalTablesAndLaterChangesFollow()
        {
            CloudServer.Server.ExecuteSql("insert into t_bi_product (id, productid, spid, code, barcode, name, unit, sellprice, status, typeid, updatetime) values (1, 'P1', 1, 'P1', '6900000000011', '可乐', '瓶', 3.5, 1, 'T1', @t)", "@t", Time(-2));
            CloudServer.Server.ExecuteSql("insert into t_bi_payway (id, spid, payid, code, name, rate, status, stopflag, isort) values (1, 1, '01', '01', '现金', 1, 1, 0, 1)");

            // Full downloads of both tables into the local database; the price and payway are then
            // read back locally.
            DBBusiness.UpdateDataBusiness.UpdateData<t_bi_product_Model>("t_bi_product", false);
            DBBusiness.UpdateDataBusiness.UpdateData<t_payway_info_Model>("t_bi_payway");

            Assert.Equal(3.5m, new ProductDBBusiness().QueryProductByBarCode("6900000000011").sellprice);
            Assert.Equal("现金", new PayBusiness().GetReturnPayWayList().Single().name);

            // a price changed on the server later comes down with the incremental product update
            CloudServer.Server.ExecuteSql("update t_bi_product set sellprice = 4, updatetime = @t", "@t", Time(0));
            Assert.True(DBBusiness.UpdateDataBusiness.UpdatePrudctData().Success);
            Assert.Equal(4m, new ProductDBBusiness().QueryProductByBarCode("6900000000011").sellprice);

            // Nothing listens on a free port, so the update must report failure instead of
            // throwing.
            Constants.SERVER_URL = "http://127.0.0.1:" + FreePort() + "/YzmSvr";   // no server there
            Assert.False(DBBusiness.UpdateDataBusiness.UpdatePrudctData().Success);
        }

        [Fact]
        public void SaleUploadStoresTheBillOnTheServerAndMarksItSent()
        {
            ServerShop(30);
            SaveCashBill(1, "SALE1", "S010226121300001");

            // After upload, the local bill's upflag is 1 and its detail row is on the server.
            new PayBusiness().UploadSaleBill(false);

            Assert.Equal(1L, Convert.ToInt64(DbHelper.ExecuteScalar("select upflag from t_sale_master where saleid = 'SALE1'")));
            JObject rows = JObject.Parse(ClientSynBusiness.Query("select count(*) as n from t_sale_detail with(nolock) where saleid = 'SALE1'"));
            Assert.Equal(1, (int)rows["data"][0]["n"]);
            // the sold quantity leaves the stock that the stock list shows
            Assert.Equal(-2m, ((List<t_kc_product_storage_Model>)new StockBusiness().QueryStockList("P1").Data).Single().qty);
        }

        [Fact]
        public void AReturnLooksUpTheSaleOnTheServer()
        {
            SaveCashBill(1, "SALE2", "S010226121300002");
            new PayBusiness().UploadSaleBill(false);

            // The number given is the bill number without its last digit, so the server lookup
            // also matches a partial number.
            BusunessResult masters = DBBusiness.MasterDBBusiness.GetServerSaleMasterForRefund("S01022612130000");
            Assert.True(masters.Success, masters.Message);
            t_sale_master_Model sale = ((List<t_sale_master_Model>)masters.Data).Single();
            Assert.Equal("SALE2", sale.saleid);
            BusunessResult details = DBBusiness.DetailBusiness.GetServerDetailBySaleID(sale.saleid);
            Assert.Equal(2m, ((List<t_sale_detail_Model>)details.Data).Single().qty);
            BusunessResult pays = new PayBusiness().GetServerSalePayWayBySaleID(sale.saleid);
            // Only the payment line with a positive amount is checked.
            Assert.Equal("01", ((List<t_sale_payway_Model>)pays.Data).Single(p => p.payamt > 0).payid);
        }

        [Fact]
        public void MemberQueryAndStoredValuePaymentWithItsRollback()
        {
            CloudServer.Server.ExecuteSql("insert into t_vip_type (id, spid, sid, typeid, name, status) values (1, 1, 1, 'VT1', '金卡', 1)");
            CloudServer.Server.ExecuteSql("insert into t_vip_info (id, spid, sid, vipid, vipno, vipname, typeid, nowmoney, nowpoint, status, cardstatus) values (1, 1, 1, 'V1', '8001', '李四', 'VT1', 100, 0, 1, 1)");
            var members = new MemberBusiness();

            BusunessResult found = members.GetMemberInfoAccurately("8001", 1);
            MemberInfoModel member = ((List<MemberInfoModel>)found.Data).Single();
            Assert.Equal("金卡", member.typename);
            Assert.Equal(100m, member.nowmoney);

            // 100 − 30 leaves 70. Paying 80 from 70 is then refused with the message checked at
            // 410.
            Assert.True(members.MemberPay(member.vipid, member.vipno, "02", "储值卡", 30m, 100m, "B1").Success);
            Assert.Equal(70m, ((MemberInfoModel)members.GetMemberInfo("V1").Data).nowmoney);
            BusunessResult tooMuch = members.MemberPay(member.vipid, member.vipno, "02", "储值卡", 80m, 70m, "B2");
            Assert.False(tooMuch.Success);
            Assert.Equal("会员余额不足", tooMuch.Message);

            // the rollback gives back what the bill paid, and only once
            Assert.True(members.MemberUnPay(member.vipid, member.vipno, "02", "储值卡", 30m, 70m, "B1").Success);
            Assert.Equal(100m, ((MemberInfoModel)members.GetMemberInfo("V1").Data).nowmoney);
            Assert.False(members.MemberUnPay(member.vipid, member.vipno, "02", "储值卡", 30m, 100m, "B1").Success);
        }

        /// <summary>Member V1 (card 8001, phone 13900000009, 100 in stored value) of type VT1 on the server.</summary>
        private static void ServerMember()
        {
            // The same type and member as above, plus a mobile number for the phone lookup.
            CloudServer.Server.ExecuteSql("insert into t_vip_type (id, spid, sid, typeid, name, status) values (1, 1, 1, 'VT1', '金卡', 1)");
            CloudServer.Server.ExecuteSql("insert into t_vip_info (id, spid, sid, vipid, vipno, vipname, mobile, typeid, nowmoney, nowpoint, status, cardstatus) values (1, 1, 1, 'V1', '8001', '李四', '13900000009', 'VT1', 100, 0, 1, 1)");
        }

        // MemberLoginViewModel.GetMember: the typed card number or phone, looked up online
        [Fact]
        public void AMemberIsFoundOnlineByPhoneAndEveryMemberWithThatPhoneIsListed()
        {
            ServerMember();
            // A second member with the same phone and no type, so the lookup returns more than one
            // row.
            CloudServer.Server.ExecuteSql("insert into t_vip_info (id, spid, sid, vipid, vipno, vipname, mobile, status, cardstatus) values (2, 1, 1, 'V2', '8002', '王五', '13900000009', 1, 1)");
            BusunessResult found = new MemberBusiness().GetMemberList("13900000009", "1", "20", true, false);
            Assert.True(found.Success, found.Message);
            // Sorted before comparing, since the server's order is not checked.
            Assert.Equal(new[] { "V1", "V2" }, ((List<MemberInfoModel>)found.Data).Select(m => m.vipid).OrderBy(v => v));
        }

        [Fact]
        public void AReturnOfAStoredValueSaleGivesTheMoneyBack()
        {
            ServerMember();
            // The local payway maps payid PW02 to the stored-value card that the return gives
            // money back to.
            DbHelper.ExecuteSql("insert into t_bi_payway (spid, code, name, payid, rate, status, stopflag) values (1, '02', '储值卡', 'PW02', 1, 1, 0)");
            var paid = new ObservableCollection<t_sale_payway_Model> { new t_sale_payway_Model { payid = "PW02", payname = "储值卡", vipid = "V1", vipno = "8001", rramt = 7m } };

            object[] r = new ReturnBusiness().ReturnMoney(paid, "B1");
            Assert.True((bool)r[0], (string)r[1]);
            // The 7 paid is given back, so 100 + 7 = 107.
            Assert.Equal(107m, ((MemberInfoModel)new MemberBusiness().GetMemberInfo("V1").Data).nowmoney);
        }

        [Fact]
        public void StoredCountUsesAreCountedGivenBackAndRefunded()
        {
            ServerMember();
            var members = new MemberBusiness();
            var member = (MemberInfoModel)members.GetMemberInfo("V1").Data;
            var package = new List<t_vip_cardnum_set_Model> { new t_vip_cardnum_set_Model { productid = "P1", productname = "洗车", cardnum = 10 } };
            // Buys a package of 10 uses of P1; using 3 sets decnum to 3.
            Assert.True(members.MemberAddNum(member, null, null, "N1", 100m, 100m, "C1", package).Success);
            var use = new List<Dictionary<string, string>> { new Dictionary<string, string> { { "productid", "P1" }, { "productname", "洗车" }, { "qty", "3" } } };

            Assert.Equal(3m, ((MemberInfoModel)members.MemberPayNum(member, use, "B1").Data).CardNumList.Single().decnum);
            // Giving back bill B1's 3 uses returns decnum to 0; refunding 3 uses on a new bill
            // records them as refundnum.
            BusunessResult back = members.MemberRefundNum(member, null, null, use, 0m, "B1");
            Assert.True(back.Success, back.Message);
            Assert.Equal(0m, ((MemberInfoModel)back.Data).CardNumList.Single().decnum);
            Assert.Equal(3m, ((MemberInfoModel)members.MemberRefundCardNum(member, null, null, use, 0m, "R1").Data).CardNumList.Single().refundnum);

            // validflag: 1 permanent, 2 a number of days, 3 a set expiry date
            package = new List<t_vip_cardnum_set_Model>
            {
                new t_vip_cardnum_set_Model { productid = "P2", cardnum = 5, validflag = 1, validday = 30 },
                new t_vip_cardnum_set_Model { productid = "P3", cardnum = 5, validflag = 2, validday = 30 },
                new t_vip_cardnum_set_Model { productid = "P4", cardnum = 5, validflag = 3, validday = 30, validdate = "2027-06-30" },
            };
            var totals = ((MemberInfoModel)members.MemberAddNum(member, null, null, "N2", 0m, 0m, "C2", package).Data).CardNumList;
            // Permanent gives no date, a day count gives today + 30, and a set date is kept as
            // given.
            Assert.Null(totals.Single(t => t.productid == "P2").validdate);
            Assert.Equal(DateTime.Today.AddDays(30), totals.Single(t => t.productid == "P3").validdate.Value.Date);
            Assert.Equal(new DateTime(2027, 6, 30), totals.Single(t => t.productid == "P4").validdate.Value.Date);
        }

        [Fact]
        public void ASavedRequisitionAndATransferToReceiveAreListed()
        {
            var bills = new ShopBillBusiness();
            var lines = new List<t_shop_apply_detail_Model> { new t_shop_apply_detail_Model { productid = "P1", qty = 5, price = 2m, amt = 10m } };
            Assert.True(bills.SaveApply(new t_shop_apply_master_Model { sid = 1, applysid = 1 }, lines).Success);
            // 5 × 2 = 10 becomes the requisition's bill amount, listed for today.
            Assert.Equal(10m, ((List<t_shop_apply_master_Model>)bills.GetApplyList(DateTime.Today, DateTime.Today, 0).Data).Single().billamt);

            // A transfer from shop 2 into shop 1 with instatus 0, seeded on the server, is listed
            // by the call with its last argument true.
            CloudServer.Server.ExecuteSql("insert into t_shop_allot_master (id, spid, sid, billid, billno, outsid, insid, status, instatus, createtime) values (1, 1, 2, 'A1', 'A1', 2, 1, 1, 0, @t)", "@t", Time(0));
            Assert.Equal("A1", ((List<t_shop_allot_master_Model>)bills.GetAllotList(DateTime.Today, DateTime.Today, 0, true).Data).Single().billid);
        }

        [Fact]
        public void AMemberSalesPointsAreCreditedOnUpload()
        {
            ServerMember();
            var sync = new CompareSynBusiness();
            // The member's type and record are copied into the local tables before the bill is
            // saved, so the upload can find the member's points settings.
            sync.UpdateVIPType(new List<t_vip_type_Model> { new t_vip_type_Model { id = 1, spid = 1, sid = 1, typeid = "VT1", pointflag = 1, pointtype = 1, pointbase = 10, point = 1, status = 1 } });
            sync.UpdateVip(new List<t_vip_info_Model> { new t_vip_info_Model { id = 1, spid = 1, sid = 1, vipid = "V1", vipno = "8001", typeid = "VT1", status = 1 } });
            SaveCashBill(1, "SALE3", "S010226121300003", "V1");

            new PayBusiness().UploadSaleBill(false);
            // After upload, the member's points on the server are 2.5.
            Assert.Equal(2.5m, ((MemberInfoModel)new MemberBusiness().GetMemberInfo("V1").Data).nowpoint);
        }

        // DownImgURI (App.config) points at /img on the replacement
        [Fact]
        public void ProductImagesComeFromTheReplacementsImageFolder()
        {
            Directory.CreateDirectory(Path.Combine(Dir, "img", "p"));
            File.WriteAllBytes(Path.Combine(Dir, "img", "p", "1.jpg"), new byte[] { 1, 2, 3 });
            // The image address is the server address with its path changed, so images come from
            // the server's img folder under Dir.
            Constants.DownImgURI = Constants.SERVER_URL.Replace("/YzmSvr", "/img");
            new ImgBusiness().DownDeputyProductImage(new List<t_bi_product_Model> { new t_bi_product_Model { imageurl = "p/1.jpg" } });
            string folder = AppDomain.CurrentDomain.BaseDirectory + "DownDeputyImage";
            byte[] got = File.ReadAllBytes(folder + @"\p\1.jpg");
            // The download folder is deleted before the assertion, so a byte mismatch still cleans
            // it up.
            Directory.Delete(folder, true);
            Assert.Equal(new byte[] { 1, 2, 3 }, got);
        }
    }
}
