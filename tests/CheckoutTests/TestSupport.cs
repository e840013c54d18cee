using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Net;
using System.Net.Sockets;
using ComBusinessLayer.BaseBusiness;
using Models.DBModels;
using Models.DeviceModels;
using Models.PrintModels;
using Newtonsoft.Json.Linq;
using SeviceLayer.DbService;
using Xunit;

namespace CheckoutTests
{
    /// <summary>
    /// The classes of this collection share process-wide state (DbHelper.DbPath, CommBusiness's statics,
    /// the working folder, the in-process servers), so they never run side by side.
    /// </summary>
    [CollectionDefinition("LocalDatabase", DisableParallelization = true)]
    public class LocalDatabaseCollection { }

    /// <summary>
    /// Set-up shared by the tests: a fresh temp folder with its own local database per test, store 1 of
    /// chain 1 (S01) signed in with cashier u1 (01, 张三) at machine 02, and the seeds several files use.
    /// </summary>
    public abstract class LocalDbTest : IDisposable
    {
        protected readonly string Dir = Path.Combine(Path.GetTempPath(), "checkout-" + Guid.NewGuid().ToString("N"));

        protected LocalDbTest()
        {
            Directory.CreateDirectory(Dir);
            DbHelper.DbPath = Path.Combine(Dir, "bycloudzm.db");
            CommBusiness.systemParam = new SystemParam
            {
                spid = 1,
                sid = 1,
                StoreInfo = new sys_store_Model { id = 1, spid = 1, code = "S01", name = "测试店" },
                SysUserModel = new sys_user_Model { userid = "u1", name = "张三", code = "01" },
            };
            CommBusiness.MachNo = "02";
            CommBusiness.ColorSizeFlag = "0";
            CommBusiness.sysElecParam = new ElectronicParam();
            CommBusiness.sysPrnParam = new PrinterParam();
            CommBusiness.sysCashBoxScreenParam = new CashBoxParam();
            CommBusiness.promMaster = new List<t_mp_pt_master_Model>();
            CommBusiness.promDetail = new List<t_mp_pt_detail_Model>();
            CommBusiness.promFree = null;
            CommBusiness.promInvalidItem = null;
            CommBusiness.productTypes = null;
        }

        public virtual void Dispose()
        {
            CloudServer.Server.Stop();
            DbHelper.CloseConnection();
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }

        protected static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>The cloud-server replacement on a free 127.0.0.1 port, with its own store; stopped in Dispose.</summary>
        protected void StartCloudServer()
        {
            int port = FreePort();
            CloudServer.Server.Start("http://127.0.0.1:" + port + "/YzmSvr/", Path.Combine(Dir, "server.db"));
            Constants.SERVER_URL = "http://127.0.0.1:" + port + "/YzmSvr";
        }

        /// <summary>Shop account shop1 (store 1, LeShua payments) valid for validDays, with cashier 01 (u1, password 123), on the server.</summary>
        protected static void ServerShop(int validDays)
        {
            CloudServer.Server.ExecuteSql("insert into sys_store (id, spid, account, code, name, validtime, vipflag, paytype, status) values (1, 1, 'shop1', 'S01', '测试店', @v, 0, 2, 1)",
                "@v", DateTime.Now.AddDays(validDays).ToString("yyyy-MM-dd HH:mm:ss"));
            CloudServer.Server.ExecuteSql("insert into sys_user (id, sid, spid, userid, code, name, pwd, stopflag, status, cashflag, rfid) values (1, 1, 1, 'u1', '01', '张三', '123', 0, 1, 1, '')");
        }

        /// <summary>The server's reply to the login of BindAccount.</summary>
        protected static JObject LoginReply()
        {
            var form = new Dictionary<string, string> { { "account", "shop1" }, { "code", "01" }, { "pwd", "123" }, { "machcode", "PC-1" } };
            return JObject.Parse(ClientSynBusiness.ZMHttpRequest(Constants.SERVER_URL + "/sys/login.do", form));
        }

        protected static t_bi_product_Model Product(string id, string barcode, decimal price, string name = null, string code = null)
        {
            var p = new t_bi_product_Model { productid = id, spid = 1, code = code ?? id, barcode = barcode, name = name ?? "商品" + id, unit = "个", sellprice = price, status = 1, typeid = "T1", pointflag = 1 };
            Assert.True(new ProductDBBusiness().InsertProduct(p));
            return p;
        }

        /// <summary>A bill of one line (2 x 12.50 of product P1, barcode 6901234567892) paid 30 in cash, 5 change,
        /// saved through PayBusiness.SavePayInfo, of member vipid when given. The product is added with the first bill.</summary>
        protected static t_sale_master_Model SaveCashBill(int id, string saleid, string billno, string vipid = null)
        {
            var products = new ProductDBBusiness();
            if (products.QueryProductByBarCode("6901234567892") == null) Product("P1", "6901234567892", 12.50m);
            var line = new DetailBusiness().ProductModelChangeDetail(products.QueryProductByBarCode("6901234567892"));
            line.saleid = saleid;
            line.qty = 2;
            var master = new t_sale_master_Model { id = id, saleid = saleid, billno = billno, spid = 1, sid = 1, amt = 25m, rate = 1, machno = "02", vipid = vipid };
            var pay = new PayBusiness();
            var cash = new PaywayinfoModel { payid = "01", code = "01", name = "现金", rate = 1, payamt = 30m, changeflag = 1, pointflag = 1 };
            var pays = pay.InsertSalePaywayList(new ObservableCollection<t_sale_payway_Model>(), cash, saleid, 5m, 30m);
            Assert.True(pay.SavePayInfo(master, new ObservableCollection<t_sale_detail_Model> { line }, pays));
            return master;
        }
    }
}
