using System;
using System.Collections.Generic;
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
            StartCloudServer();
            CommBusiness.systemParam.IsOnline = true;
        }

        private static string Time(int days)
        {
            return DateTime.Now.AddDays(days).ToString("yyyy-MM-dd HH:mm:ss");
        }

        [Fact]
        public void BindingAndLoginReplyIsTakenInByOnLineLoginData()
        {
            ServerShop(30);
            CloudServer.Server.ExecuteSql("insert into t_bi_parameter (sid, spid, code, value, type) values (1, 1, 'OpenDutyFunc', '0', 'SysParam')");

            JObject reply = LoginReply();
            Assert.True(ClientSynBusiness.isSuccess(reply), (string)reply["retmsg"]);
            BusunessResult result = new LoginBusiness().OnLineLoginData(reply);

            Assert.True(result.Success, result.Message);
            Assert.Equal("shop1", ((sys_store_Model)result.Data).account);
            Assert.Equal("u1", ((sys_user_Model)result.ArrayData[1]).userid);
            Assert.Equal("shop1", DBBusiness.StoreBusiness.QueryStoreInfoByID("1").account);
            // the parameters of the reply (machine number given by the server) are written by a background thread
            t_bi_parameter_Model machNo = null;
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

            DBBusiness.UpdateDataBusiness.UpdateData<t_bi_product_Model>("t_bi_product", false);
            DBBusiness.UpdateDataBusiness.UpdateData<t_payway_info_Model>("t_bi_payway");

            Assert.Equal(3.5m, new ProductDBBusiness().QueryProductByBarCode("6900000000011").sellprice);
            Assert.Equal("现金", new PayBusiness().GetReturnPayWayList().Single().name);

            // a price changed on the server later comes down with the incremental product update
            CloudServer.Server.ExecuteSql("update t_bi_product set sellprice = 4, updatetime = @t", "@t", Time(0));
            Assert.True(DBBusiness.UpdateDataBusiness.UpdatePrudctData().Success);
            Assert.Equal(4m, new ProductDBBusiness().QueryProductByBarCode("6900000000011").sellprice);
        }

        [Fact]
        public void SaleUploadStoresTheBillOnTheServerAndMarksItSent()
        {
            SaveCashBill(1, "SALE1", "S010226121300001");

            new PayBusiness().UploadSaleBill(false);

            Assert.Equal(1L, Convert.ToInt64(DbHelper.ExecuteScalar("select upflag from t_sale_master where saleid = 'SALE1'")));
            JObject rows = JObject.Parse(ClientSynBusiness.Query("select count(*) as n from t_sale_detail with(nolock) where saleid = 'SALE1'"));
            Assert.Equal(1, (int)rows["data"][0]["n"]);
        }

        [Fact]
        public void AReturnLooksUpTheSaleOnTheServer()
        {
            SaveCashBill(1, "SALE2", "S010226121300002");
            new PayBusiness().UploadSaleBill(false);

            BusunessResult masters = DBBusiness.MasterDBBusiness.GetServerSaleMasterForRefund("S01022612130000");
            Assert.True(masters.Success, masters.Message);
            t_sale_master_Model sale = ((List<t_sale_master_Model>)masters.Data).Single();
            Assert.Equal("SALE2", sale.saleid);
            BusunessResult details = DBBusiness.DetailBusiness.GetServerDetailBySaleID(sale.saleid);
            Assert.Equal(2m, ((List<t_sale_detail_Model>)details.Data).Single().qty);
            BusunessResult pays = new PayBusiness().GetServerSalePayWayBySaleID(sale.saleid);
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
    }
}
