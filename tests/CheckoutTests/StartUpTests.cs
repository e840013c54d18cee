using System;
using System.Threading;
using ComBusinessLayer.BaseBusiness;
using Models.DBModels;
using Newtonsoft.Json.Linq;
using SeviceLayer.DbService;
using Xunit;

namespace CheckoutTests
{
    /// <summary>
    /// The front end's start-up jobs (001 MainWindow, BindAccount, LogLoading, InputOperCode,
    /// MainWindowViewModel), run through the business-layer calls they make, against the
    /// cloud-server replacement started in-process on 127.0.0.1. Shop shop1 = store 1 of chain 1,
    /// cashier 01 (u1, password 123).
    /// </summary>
    [Collection("LocalDatabase")]
    public class StartUpTests : LocalDbTest
    {
        public StartUpTests()
        {
            StartCloudServer();
            NewStart();
        }

        /// <summary>The program starting afresh: nothing of the last login is held in memory.</summary>
        private static void NewStart()
        {
            CommBusiness.systemParam = null;
            CommBusiness.LastLoginAccount = CommBusiness.LastLoginStoreId = CommBusiness.LastLoginShort = null;
            CommBusiness.LastLoginStorePwd = CommBusiness.LastLoginUserId = null;
            CommBusiness.SID = CommBusiness.SPID = 0;
            CommBusiness.PaymentPlat = EnumPaymentPlatForm.Nothing;
            CommBusiness.sysElecParam = null;
            CommBusiness.sysCashBoxScreenParam = null;
        }

        /// <summary>BindAccount: the login through the server, taken in by the business layer.</summary>
        private static BusunessResult Bind()
        {
            JObject reply = LoginReply();
            Assert.True(ClientSynBusiness.isSuccess(reply), (string)reply["retmsg"]);
            BusunessResult result = new LoginBusiness().OnLineLoginData(reply);
            Assert.True(result.Success, result.Message);
            CommBusiness.SetRegistByInfo(reply);
            new ParamBusiness().InitParameter((sys_store_Model)result.ArrayData[0], (sys_user_Model)result.ArrayData[1]);
            // LogLoading(true, 1): the cashiers come down with the base data
            DBBusiness.UpdateDataBusiness.UpdateData<sys_user_Model>("sys_user", false);
            // the last-login parameters are written by OnLineLoginData's background thread
            for (int i = 0; i < 50 && DBBusiness.GetParameter(0, Constants.LAST_LOGIN_USERPWD) == null; i++) Thread.Sleep(100);
            return result;
        }

        /// <summary>MainWindowViewModel.CheckBinding and LoadLastLoginInfo.</summary>
        private static BusunessResult LoadLastLogin()
        {
            Assert.False(string.IsNullOrWhiteSpace(CommBusiness.GetLastLoginAccount()));
            Assert.False(string.IsNullOrWhiteSpace(CommBusiness.GetLastLoginAccountID()));
            BusunessResult result = new LoginBusiness().OffLineLoginData(CommBusiness.GetLastLoginAccount(),
                CommBusiness.GetLastLoginShort() ?? "", CommBusiness.GetLastLoginUserPwd());
            if (result.Success)
            {
                var param = new ParamBusiness();
                param.InitParameter((sys_store_Model)result.ArrayData[0], (sys_user_Model)result.ArrayData[1]);
                param.InitsysElecParameter();
                param.InitsysCashBoxScreenParameter();
                CommBusiness.SetPaymentPlat();
            }
            return result;
        }

        [Fact]
        public void ABoundShopLoadsItsLastLoginAtTheNextStart()
        {
            ServerShop(30);
            Bind();
            SaveCashBill(1, "SALE1", "S0102" + DateTime.Now.ToString("yyMMdd") + "0007");

            NewStart();
            BusunessResult last = LoadLastLogin();

            Assert.True(last.Success, last.Message);
            Assert.Equal("u1", CommBusiness.systemParam.SysUserModel.userid);
            // the bill counter is raised to the day's highest stored bill number, in the background
            for (int i = 0; i < 50 && CommBusiness.GetBillNoCounter() != 7; i++) Thread.Sleep(100);
            Assert.Equal(7, CommBusiness.GetBillNoCounter());
            Assert.Equal(1, CommBusiness.GetSID());
            Assert.Equal(EnumPaymentPlatForm.LeShua, CommBusiness.PaymentPlat);
            // the scale and reader settings that scanning and member cards read are loaded too
            Assert.Equal("NONE", CommBusiness.sysElecParam.ElecName);
            Assert.Equal("NONE", CommBusiness.sysCashBoxScreenParam.ICReaderPort);
        }

        [Fact]
        public void TheLastLoginIsRefusedOnceTheShopAccountHasExpired()
        {
            ServerShop(30);
            Bind();
            // the account's validity date stays in force offline: the stored store has run out
            DbHelper.ExecuteSql("update sys_store set validtime = '2000-01-01 00:00:00'");

            NewStart();
            BusunessResult last = LoadLastLogin();

            Assert.False(last.Success);
            Assert.Equal("该商户已过有效期", last.Message);
        }

        [Fact]
        public void WithoutACardUserTheAuthorisationCardIsSetForTheCashier()
        {
            ServerShop(30);
            Bind();
            var users = new SysUserBusiness();
            Assert.Equal(0, users.RFIDUserCount());

            // InputOperCode(EnumInputType.SetAuthorCode): the card read is stored on the server and locally
            Assert.False(users.UpdateRFID("nobody", "CARD01").Success);
            BusunessResult set = users.UpdateRFID(CommBusiness.GetLoginUserId(), "CARD01");

            Assert.True(set.Success, set.Message);
            Assert.Equal(1, users.RFIDUserCount());
            Assert.Equal("u1", users.GetSysUserModelByRFID("CARD01").userid);
        }

        [Fact]
        public void TheVersionCheckOffersOnlyANewerVersion()
        {
            CloudServer.Server.ExecuteSql("insert into sys_version (app, vcode, vname, updateaddress, forceupdate, updateinfo) values ('10002', 120, 'V1.2.0', 'http://127.0.0.1/update', 0, 'a;b')");

            versioninfo newer = ClientSynBusiness.CheckVersion("110", "10002");

            Assert.Equal("V1.2.0", newer.vname);
            Assert.Equal(0, newer.forceupdate);
            Assert.False(string.IsNullOrWhiteSpace(newer.updateaddress));
            Assert.Null(ClientSynBusiness.CheckVersion("120", "10002"));
        }
    }
}
