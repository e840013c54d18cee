using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SQLite;
using System.Linq;
using ComBusinessLayer.BaseBusiness;
using Models.DBModels;
using SeviceLayer.DbService;
using Xunit;

namespace CheckoutTests
{
    // The sale screen's work (PosMainViewModel, SelectBag, MemberLoginViewModel, PayViewModel)
    // as it runs in the business layer, on a fresh local database. WPF itself does not run here.
    [Collection("LocalDatabase")]
    public class SaleFlowTests : LocalDbTest
    {
        public SaleFlowTests()
        {
            CommBusiness.systemParam.IsOnline = false;
            Product("P1", "6901234567890", 2.5m, "矿泉水", "A001");
        }

        static void Exec(string sql, params object[] values) =>
            Assert.True(DbHelper.ExecuteSql(sql, values.Select((v, i) => new SQLiteParameter("@p" + i, v)).ToArray()));

        // PosMainViewModel.CalulateBarcode looks a typed or scanned code up as a product code or a barcode;
        // a code shared by several products goes to ProductSelect, and the bill total follows the lines.
        [Fact]
        public void ACodeSharedByTwoProductsIsOfferedForChoice()
        {
            Product("P2", "6900000000002", 6m, "面包", "B001");
            Product("P3", "6900000000003", 8m, "大面包", "B001");
            var products = new ProductDBBusiness();
            Assert.Equal(2, products.QueryProductByBarcode2("B001").Count);

            var line = new DetailBusiness().ProductModelChangeDetail(Assert.Single(products.QueryProductByBarcode2("6901234567890")));
            line.qty = 2;
            Assert.Equal(5m, new MasterDBBusiness().RefreshMasterAmount(new t_sale_master_Model(), new List<t_sale_detail_Model> { line }).Dueinamt);
        }

        // SelectBag: the configured bag product becomes a sale line tagged with its size.
        [Fact]
        public void BagProductBecomesABagLine()
        {
            Product("BAG-M", "", 0.3m, "中号袋", "D002");
            var bag = new DetailBusiness().BagToSaleDetail("BAG-M", "M");
            Assert.Equal("M", bag.bagtype);
            Assert.Equal("中号袋", bag.productname);
            Assert.Equal(0.3m, bag.rramt);
            Assert.Null(new DetailBusiness().BagToSaleDetail("BAG-L", "L"));
        }

        // MemberLoginViewModel.GetMember: an exact search by card number (offline: the local members).
        [Fact]
        public void MemberIsFoundByCardNumber()
        {
            Exec("insert into t_vip_type (spid, sid, typeid, name, status, isvipmoney) values (1, 1, 'T1', '金卡', 1, 1)");
            Exec("insert into t_vip_info (spid, sid, vipid, vipno, vipname, mobile, typeid, status, nowmoney) values (1, 1, 'V1', 'C1001', '张三', '13800000001', 'T1', 1, 100)");
            var members = new MemberBusiness();

            var found = members.GetMemberList("C1001", "1", "20", true, false);
            Assert.True(found.Success);
            var member = Assert.Single((List<MemberInfoModel>)found.Data);
            Assert.Equal("V1", member.vipid);
            Assert.Equal(100m, member.nowmoney);
            Assert.Equal(1, member.isvipmoney);
            Assert.Empty((List<MemberInfoModel>)members.GetMemberList("C9999", "1", "20", true, false).Data);
        }

        // PayViewModel.MemberPay → Overpay: the member's card pays the whole bill.
        [Fact]
        public void StoredValueCardPaysTheWholeBill()
        {
            Exec("insert into t_bi_payway (spid, code, name, payid, rate, status, stopflag, changeflag) values (1, '02', '储值卡', 'PW02', 1, 1, 0, 0)");
            var masters = new MasterDBBusiness();
            var details = new DetailBusiness();
            var pay = new PayBusiness();
            var master = masters.RefreshMaster();
            var line = details.ProductModelChangeDetail(new ProductDBBusiness().QueryProduct("P1"));
            line.saleid = master.saleid;
            line.saleno = 1;
            line.qty = 4;
            var lines = new ObservableCollection<t_sale_detail_Model> { line };
            master = masters.RefreshMasterAmount(master, lines.ToList());

            var ways = pay.GetPaywayinfolist();
            var card = ways.Single(w => w.code == "02");
            card.IsSelected = true;
            card.vipid = "V1";
            card.vipno = "C1001";
            card.vipnowmoney = 90m;
            master = (t_sale_master_Model)pay.PayCalculation(master, ways, "10")[0];
            Assert.Equal(0m, master.Dueinamt);
            // the payment line the bill is saved with carries the member and the whole amount
            var cardPay = Assert.Single(pay.InsertSalePaywayList(new ObservableCollection<t_sale_payway_Model>(), card, master.saleid, 0, 10m));
            Assert.Equal("V1", cardPay.vipid);
            Assert.Equal("02", cardPay.paycode);
            Assert.Equal(10m, cardPay.payamt);
        }
    }
}
