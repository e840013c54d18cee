/*
 * Exercises the checkout business layer directly against a local SQLite database, with each test
 * seeding rows through helpers or raw SQL and then asserting what the business classes return or
 * store. The covered areas are barcode and scale-label parsing, product and type lookups,
 * promotions, payment and change, bill saving and numbering, handover totals, amount rounding,
 * member points and receipt printing. Many of these classes read static settings on CommBusiness,
 * such as sysElecParam, systemParam, promMaster and promDetail, so each test sets the values it
 * depends on before calling them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using ComBusinessLayer.BaseBusiness;
using Models.DBModels;
using Models.DeviceModels;
using Models.PrintModels;
using Models.SetModels;
using SeviceLayer.DbService;
using Xunit;

namespace CheckoutTests
{
    /// <summary>
    /// Business-layer jobs (002) against a fresh local SQLite database, no front end, no server.
    /// </summary>
    [Collection("LocalDatabase")]
    public class BusinessTests : LocalDbTest
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this resets the shared static scale-label
        /// settings before each one; tests that change the prefix or selection type therefore do
        /// not leak into later tests. The "LocalDatabase" collection keeps these tests from running
        /// in parallel with others that share that collection.
        /// </summary>
        public BusinessTests()
        {
            CommBusiness.sysElecParam = new ElectronicParam
            {
                DigitalScaleBarCodeId = "27",
                DigitalScaleBarSelType = "0",
                DigitalScaleAmountPrecision = "2",
                DigitalScaleWeightPrecision = "2",
            };
        }

        [Fact]
        public void ScanningABarcodeGivesAPricedSaleLine()
        {
            Product("P1", "6901234567892", 12.50m);
            var codes = new BarCodeBusiness();
            Assert.Equal(EnumBarcode.ProductCode, codes.GetCodeType("6901234567892"));

            // A code unknown to the database gives null rather than throwing, as the all-zero
            // lookup below shows.
            var product = new ProductDBBusiness().QueryProductByBarCode("6901234567892");
            var line = new DetailBusiness().ProductModelChangeDetail(product);
            Assert.Equal("商品P1", line.productname);
            Assert.Equal(12.50m, line.rrprice);
            Assert.Equal(1m, line.qty);
            Assert.Equal("6901234567892", line.productcode);
            Assert.Null(new ProductDBBusiness().QueryProductByBarCode("0000000000000"));

            // a size code sells at the size's price; a removed extra barcode no longer sells
            DbHelper.ExecuteSql("insert into t_bi_product_size (spid, productid, sizecode, sellprice, status) values (1, 'P1', 'P1-L', 15, 1)");
            Assert.Equal(15m, new ProductDBBusiness().QueryProductBarCodeBySizeCode("P1-L").sellprice);
            DbHelper.ExecuteSql("insert into t_bi_product_barcode (spid, productid, code, status) values (1, 'P1', '6909999999999', 0)");
            Assert.Null(new ProductDBBusiness().QueryProductBarCodeByCode("6909999999999"));
        }

        [Fact]
        public void HotSaleSearchFindsTheQuickKeysByName()
        {
            Product("P1", "6901234567892", 2.50m, "矿泉水");
            Product("P2", "6901234567893", 8m, "蛋糕");
            var products = new ProductDBBusiness();
            Assert.True(products.InsertProductHotSale(new List<t_bi_product_hotsale_Model>
            {
                new t_bi_product_hotsale_Model { spid = 1, sid = 1, productid = "P1", isort = 1, status = 1 },
                new t_bi_product_hotsale_Model { spid = 1, sid = 1, productid = "P2", isort = 2, status = 1 },
            }));
            // An empty filter returns every quick key. A filter matches on the product name, so
            // only P1 is returned.
            Assert.Equal(2, products.GetHotSaleProductData("").Rows.Count);
            var found = products.GetHotSaleProductData("水").Rows;
            Assert.Equal(1, found.Count);
            Assert.Equal("P1", found[0]["productid"]);
        }

        [Fact]
        public void NewTypeCodesFollowTheHighestAndLeafTypesAreTheShopsLiveOnes()
        {
            var products = new ProductDBBusiness();
            // Arguments map to typeid, level, typeid1, typeid2, status and spid; the typeid is
            // also reused as the code and in the name.
            Action<string, int, string, string, int, int> type = (typeid, level, typeid1, typeid2, status, spid) => DbHelper.ExecuteSql(string.Format(
                "insert into t_bi_type (typeid, spid, code, name, level, typeid1, typeid2, status) values ('{0}', {5}, '{0}', '类{0}', {1}, '{2}', '{3}', {4})", typeid, level, typeid1, typeid2, status, spid));
            type("01", 1, "01", "", 1, 1);
            type("99", 1, "99", "", 1, 1);
            // A code of "-1" asks for a new top-level code. With "01" and "99" present the next
            // one is "1A", and once "1A" exists it is "1B".
            Assert.Equal("1A", products.MakeProductTypeCode(new ProductTypeModels { code = "-1" }));
            type("1A", 1, "1A", "", 1, 1);
            Assert.Equal("1B", products.MakeProductTypeCode(new ProductTypeModels { code = "-1" }));
            type("0199", 2, "01", "0199", 1, 1);
            type("011A", 2, "01", "011A", 1, 1);
            // For a child of "01", the next code follows the highest existing child "011A", giving
            // "011B", even though "0199" also exists.
            Assert.Equal("011B", products.MakeProductTypeCode(new ProductTypeModels { code = "01", level = 1, typeid1 = "01" }));

            type("0102", 2, "01", "0102", 0, 1);   // deleted
            type("05", 1, "05", "", 1, 2);          // another shop's
            // Only leaf types of shop 1 that are still live come back, ordered by typeid. "01" has
            // children, "0102" has status 0 and "05" belongs to shop 2, so all three are left out.
            Assert.Equal(new[] { "011A", "0199", "1A", "99" }, products.QueryProductSubTypeAll().Select(t => t.typeid));
        }

        [Fact]
        public void BarcodeTypesSeparatePayCodesScaleLabelsAndProducts()
        {
            var codes = new BarCodeBusiness();
            // The same 13-digit string counts as a scale label while the prefix "27" is set, but
            // an 8-digit string with that prefix is still a product code. A blank string gives
            // None.
            Assert.Equal(EnumBarcode.PayCode, codes.GetCodeType("134567890123456789"));
            Assert.Equal(EnumBarcode.BarCode, codes.GetCodeType("2700001012349"));
            Assert.Equal(EnumBarcode.ProductCode, codes.GetCodeType("27000010"));
            Assert.Equal(EnumBarcode.None, codes.GetCodeType(" "));
            CommBusiness.sysElecParam.DigitalScaleBarCodeId = ""; // no scale-label prefix set
            Assert.Equal(EnumBarcode.PayCode, codes.GetCodeType("134567890123456789"));
            // CheckPayWay maps this pay code to the payway code "04".
            Assert.Equal("04", new PaymentBusiness().CheckPayWay("284567890123456789"));
        }

        [Fact]
        public void ScaleLabelsCarryWeightOrWeightAndAmount()
        {
            var codes = new BarCodeBusiness();
            // prefix 27, item 00001, weight 01234 (2 decimals of precision -> /1000)
            var weighed = codes.JudgeScanBarCode("2700001012349");
            Assert.Equal("00001", weighed.productcode);
            Assert.Equal(1.234m, weighed.qty);
            // An 11-digit string is too short to hold prefix, item and weight, so parsing gives
            // null.
            Assert.Null(codes.JudgeScanBarCode("27000010123"));

            CommBusiness.sysElecParam.DigitalScaleBarSelType = "2";
            // Selection type "2" reads both fields: 27 | 00001 | 01000 | 12345 | 6, which gives
            // qty 1.000 and an amount of 12.345 on rrprice.
            var both = codes.JudgeScanBarCode("270000101000123456");
            Assert.Equal(1.000m, both.qty);
            Assert.Equal(12.345m, both.rrprice);
        }

        [Fact]
        public void ASpecialPricePromotionPricesTheLine()
        {
            Product("P1", "6901234567892", 12.50m);
            var line = new DetailBusiness().ProductModelChangeDetail(new ProductDBBusiness().QueryProductByBarCode("6901234567892"));
            CommBusiness.promMaster = new List<t_mp_pt_master_Model>
            {
                new t_mp_pt_master_Model
                {
                    // The promotion window runs from yesterday to tomorrow, so today falls inside
                    // it. PromSpecPrice reads promMaster and promDetail from CommBusiness.
                    billid = "PM1", billtype = (int)GoodsPromType.SpecPrice, itemtype = 0, salebound = 1,
                    startdate = DateTime.Today.AddDays(-1), enddate = DateTime.Today.AddDays(1),
                    effectday = "0123456",
                },
            };
            CommBusiness.promDetail = new List<t_mp_pt_detail_Model>
            {
                new t_mp_pt_detail_Model { mbillid = "PM1", productid = "P1", dcprice = 9.90m, discount = 100 },
            };
            // result[0] holds the promotion result type and result[1] holds the price to charge.
            object[] result = new PromSpecPrice(null, new List<t_sale_detail_Model> { line }).GetResult(line, 0);
            Assert.Equal((int)GoodsPromResuleType.SpecPrice, (int)result[0]);
            Assert.Equal(9.90m, (decimal)result[1]);

            // Once the end date is moved to yesterday the promotion no longer applies, so the type
            // is 0 and the line keeps its list price of 12.50.
            CommBusiness.promMaster[0].enddate = DateTime.Today.AddDays(-1);
            result = new PromSpecPrice(null, new List<t_sale_detail_Model> { line }).GetResult(line, 0);
            Assert.Equal(0, (int)result[0]);
            Assert.Equal(12.50m, (decimal)result[1]);
        }

        [Fact]
        public void SavingAPaidBillStoresMasterLinesAndPayways()
        {
            SaveCashBill(1, "SALE1", "B0001");

            // SaveCashBill stores a 25.00 bill paid with 30 in cash, so the payway row records 30
            // paid, 25 applied and 5 of change.
            var master = DbHelper.ExecuteObject<t_sale_master_Model>("select * from t_sale_master where saleid = 'SALE1'");
            Assert.Equal("B0001", master.billno);
            Assert.Equal(1, master.status);
            Assert.Equal("张三", master.cashname);
            var lines = DbHelper.ExecuteList<t_sale_detail_Model>("select * from t_sale_detail where saleid = 'SALE1'");
            Assert.Single(lines);
            Assert.Equal(25m, lines[0].rramt);
            var pays = new PayBusiness().GetsalePaywaylistBysaleid<t_sale_payway_Model>("SALE1");
            Assert.Single(pays);
            Assert.Equal(30m, pays[0].payamt);
            Assert.Equal(25m, pays[0].rramt);
            Assert.Equal(5m, pays[0].changeamt);
        }

        [Fact]
        public void CashOverTheBillGivesChange()
        {
            // Seeds a single cash payway. vipaddflag 1 is what later lets GetVipAddPayWayList
            // return it.
            new CompareSynBusiness().UpdatePayway(new List<t_payway_info_Model>
            {
                new t_payway_info_Model { id = 1, spid = 1, code = "01", payid = "01", name = "现金", rate = 1, status = 1, changeflag = 1, vipaddflag = 1 },
            });
            var pay = new PayBusiness();
            var ways = pay.GetPaywayinfolist();
            var cash = ways.Single(w => w.code == "01");
            cash.IsSelected = true;
            var master = new t_sale_master_Model { saleid = "SALE1", amt = 31.50m, rate = 1 };
            Assert.Equal(31.50m, master.Dueinamt); // as the pay screen shows it

            // Tendering "50" against the 31.50 due leaves 50 - 31.50 = 18.50 of change. The stored
            // payway line then records only the 31.50 that settles the bill.
            master = (t_sale_master_Model)pay.PayCalculation(master, ways, "50")[0];
            Assert.Equal(18.50m, master.change);
            var line = Assert.Single(pay.InsertSalePaywayList(new ObservableCollection<t_sale_payway_Model>(), cash, master.saleid, master.change, 50m));
            Assert.Equal(31.50m, line.rramt);
            Assert.Equal("01", Assert.Single(pay.GetVipAddPayWayList()).code); // cash also tops up member cards
        }

        [Fact]
        public void HandOverSumsTheShiftsSales()
        {
            SaveCashBill(1, "SALE1", "B0001");
            SaveCashBill(2, "SALE2", "B0002");
            new CompareSynBusiness().UpdatePayway(new List<t_payway_info_Model>
            {
                new t_payway_info_Model { id = 1, spid = 1, code = "01", payid = "01", name = "现金", rate = 1, status = 1, handoverflag = 1 },
            });

            // The login and logout times bracket the moment the two bills were saved, so
            // SetJKDData counts both: 2 sales of 25 each make 50, all of it under cash.
            var info = HandOverBusiness.InitJKD();
            info.logintime = DateTime.Now.AddHours(-1);
            info.logouttime = DateTime.Now.AddMinutes(1);
            var flow = new ObservableCollection<t_sale_jkd_detail_Model>();
            HandOverBusiness.SetJKDData(info, flow);
            Assert.Equal(2, info.salecnt);
            Assert.Equal(50m, info.saleamt);
            Assert.Equal("现金", flow.Single().payway);
            Assert.Equal(50m, flow.Single().saleamt);
            // the day's second handover numbers on from the first
            Assert.EndsWith("0001", info.flowno);
            // Saving the handover uses up flow number 0001 for the day, so the next call to
            // GetFLowNo gives 0002.
            info.createtime = DateTime.Now;
            Assert.True(HandOverBusiness.SaveJKDInfo(info, flow).Success);
            Assert.EndsWith("0002", HandOverBusiness.GetFLowNo());
        }

        [Fact]
        public void AParameterSurvivesARoundTrip()
        {
            var param = new ParamBusiness();
            // A second UpdateParameter with the same shop and code replaces the value instead of
            // adding a row. Asking for a missing code returns the given default, "9".
            param.UpdateParameter(new t_bi_parameter_Model(1, 1, "PrnNums", "2", "PrnParam"));
            Assert.Equal("2", param.GetParameter(1, "PrnNums").value);
            param.UpdateParameter(new t_bi_parameter_Model(1, 1, "PrnNums", "3", "PrnParam"));
            Assert.Equal("3", param.GetParameter(1, "PrnNums").value);
            Assert.Equal("9", param.GetParameter(1, "NoSuchCode", "9").value);
        }

        [Fact]
        public void BillNumbersCountUpPerStoreAndMachine()
        {
            string day = DateTime.Now.ToString("yyMMdd");
            // Bill numbers are "S0102", then the date as yyMMdd, then a four-digit counter. The
            // counter goes up on each call and GetBillNoCounter reports the last one used.
            Assert.Equal("S0102" + day + "0001", CommBusiness.GetBillNo());
            Assert.Equal("S0102" + day + "0002", CommBusiness.GetBillNo());
            Assert.Equal(2, CommBusiness.GetBillNoCounter());
        }

        [Theory]
        [InlineData("0", 12.34, 0)]
        [InlineData("1", 12.34, 0.04)]
        [InlineData("2", 12.50, -0.50)]
        [InlineData("3", 12.34, 0.34)]
        [InlineData("3", -12.34, -0.34)]
        [InlineData("4", 12.39, 0.09)]
        public void AmountRoundingFollowsTheSetting(string setting, double amount, double cut)
        {
            // AmountHandle returns the amount cut from the bill. Setting 1 drops the fen (0.04), 3
            // drops jiao and fen while keeping the sign, and 4 drops 0.09 from 12.39. Setting 2
            // returns -0.50 for 12.50, meaning the amount is raised to 13.
            CommBusiness.systemParam.AmountHandle = setting;
            Assert.Equal((decimal)cut, AmountHandleBusiness.AmountHandle((decimal)amount));
        }

        [Fact]
        public void RoundingIsKeptOnTheLineWhenTheSettingSaysSo()
        {
            CommBusiness.systemParam.AmountHandle = ((int)EnumAmountHandle.MoJiao).ToString();
            // AmountHandleType "1" applies the cut to the line itself: 25.60 becomes 25 with 0.60
            // kept in roundamt.
            CommBusiness.systemParam.AmountHandleType = "1";
            var line = new DetailBusiness().DetailCalc(new t_sale_detail_Model { rramt = 25.60m });
            Assert.Equal(25m, line.rramt);
            Assert.Equal(0.60m, line.roundamt);
        }

        [Fact]
        public void MemberPointsFollowTheProductElseTheMemberTypeScaledByThePointEarningPayments()
        {
            var sync = new CompareSynBusiness();
            sync.UpdateVIPType(new List<t_vip_type_Model> { new t_vip_type_Model { id = 1, spid = 1, sid = 1, typeid = "V1", pointflag = 1, pointtype = 1, pointbase = 10, point = 1, status = 1 } });
            sync.UpdateVip(new List<t_vip_info_Model> { new t_vip_info_Model { id = 1, spid = 1, sid = 1, vipid = "M1", vipno = "8001", typeid = "V1", status = 1 } });
            // This product carries its own point rule (base 5, point 2). The next line has no rule
            // of its own, so it falls back to the member type V1 (base 10, point 1). The
            // special-price line earns no points.
            var own = new t_sale_detail_Model { productname = "A", qty = 1, rrprice = 20m, ProductInfo = new t_bi_product_Model { pointflag = 1, pointtype = 1, pointbase = 5, point = 2 } };
            var byType = new t_sale_detail_Model { productname = "B", qty = 1, rrprice = 20m, ProductInfo = new t_bi_product_Model { pointflag = 1, typeid = "T9" } };
            var special = new t_sale_detail_Model { productname = "C", qty = 1, rrprice = 20m, specpriceflag = 1, ProductInfo = own.ProductInfo };
            var lines = new ObservableCollection<t_sale_detail_Model> { own, byType, special };
            var master = new t_sale_master_Model { status = 1, vipid = "M1", amt = 40m };
            // 10 of 40 paid with a payway that earns no points: points x 0.75
            var pays = new List<t_sale_payway_Model> { new t_sale_payway_Model { rramt = 30m, pointflag = 1 }, new t_sale_payway_Model { rramt = 10m, pointflag = 0 } };

            // The point-earning payments cover 30 of 40, so every line's points are scaled by 30 /
            // 40 = 0.75.
            new DetailBusiness().CalcPoint(master, ref lines, pays);
            Assert.Equal(6m, own.addpoint);     // 20 / 5 * 2 * 0.75
            Assert.Equal(1.5m, byType.addpoint); // 20 / 10 * 1 * 0.75
            Assert.Equal(0m, special.addpoint);
        }

        [Fact]
        public void AReceiptPrintsItsLinesToTheLptPort()
        {
            SaveCashBill(1, "SALE1", "B0001");
            string port = Path.Combine(Dir, "LPT1");
            // The LPT port is stood in for by an empty file in the test directory. The printer
            // appends the receipt bytes to it, and the test reads them back with Encoding.Default.
            File.WriteAllBytes(port, new byte[0]);
            var prn = new PrinterParam { PrnPortType = "端口打印", PrnPort = port, PMHTicketTitle = "欢迎光临", PrnWordWidth = "32" };

            var master = DbHelper.ExecuteObject<t_sale_master_Model>("select * from t_sale_master where saleid = 'SALE1'");
            var lines = DbHelper.ExecuteList<t_sale_detail_Model>("select * from t_sale_detail where saleid = 'SALE1'");
            var pays = new PayBusiness().GetsalePaywaylistBysaleid<t_sale_payway_Model>("SALE1");
            // With port printing and 32-character lines, the receipt shows the title, bill number,
            // product, line amount, cash applied and change that SaveCashBill stored.
            var status = PrnModelBusiness.PrnTickInfoThread(master, lines, pays, null, prn, new PrnSendModel());

            Assert.Equal(EnumPrinterStatus.Normal, status);
            string text = Encoding.Default.GetString(File.ReadAllBytes(port));
            Assert.Contains("欢迎光临", text);
            Assert.Contains("单号：B0001", text);
            Assert.Contains("商品P1", text);
            Assert.Contains("25.00", text);
            Assert.Contains("现金：25.00", text);
            Assert.Contains("找零：5.00", text);
        }
    }
}
