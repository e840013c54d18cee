/*
 * Checks that DBBusiness.LoadPromotion moves stored promotion rows into the static CommBusiness
 * lists promMaster, promDetail, promFree and productTypes, and that the pricing classes price from
 * them. Rows are written with CompareSynBusiness's Update methods, then LoadPromotion runs, and a
 * sale line or a receipt total is priced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ComBusinessLayer.BaseBusiness;
using Models.DBModels;
using Xunit;

namespace CheckoutTests
{
    /// <summary>
    /// Promotions downloaded into the local tables reach the sale screen's pricing through
    /// DBBusiness.LoadPromotion.
    /// </summary>
    [Collection("LocalDatabase")]
    public class PromotionLoadTests : LocalDbTest
    {
        /// <summary>
        /// Builds a special-price promotion that is active now: it runs from yesterday to tomorrow,
        /// effectday lists the digits 0 to 6, start and end times are empty, and status is 1.
        /// </summary>
        private static t_mp_pt_master_Model Bill(int id, string billid) => new t_mp_pt_master_Model
        {
            id = id, spid = 1, billid = billid, billtype = (int)GoodsPromType.SpecPrice, itemtype = 0, salebound = 1,
            startdate = DateTime.Today.AddDays(-1), enddate = DateTime.Today.AddDays(1), starttime = "", endtime = "",
            effectday = "0123456", viptypeid = "", status = 1, singflag = 1,
        };

        [Fact]
        public void DownloadedPromotionsOfThisStorePriceTheSaleLine()
        {
            var sync = new CompareSynBusiness();
            sync.UpdateType(new List<t_bi_type_Model> { new t_bi_type_Model { id = 1, typeid = "T1", spid = 1, code = "01", name = "食品", status = 1 } });
            sync.UpdatePTMaster(new List<t_mp_pt_master_Model> { Bill(1, "PM1"), Bill(2, "PM2") });
            sync.UpdatePTDetail(new List<t_mp_pt_detail_Model>
            {
                new t_mp_pt_detail_Model { id = 1, mbillid = "PM1", productid = "P1", dcprice = 9.90m, discount = 100 },
                new t_mp_pt_detail_Model { id = 2, mbillid = "PM2", productid = "P1", dcprice = 5.00m, discount = 100 },
            });
            sync.UpdatePTFree(new List<t_mp_pt_free_Model> { new t_mp_pt_free_Model { id = 1, fbillid = "PM2", productid = "P9" } });
            // PM1 is linked to store 1 and PM2 to store 2. The test expects only PM1 and its
            // detail to load, with PM2's free product P9 dropped.
            sync.UpdatePTStore(new List<t_mp_store_Model>
            {
                new t_mp_store_Model { id = 1, sid = 1, sbillid = "PM1" },
                new t_mp_store_Model { id = 2, sid = 2, sbillid = "PM2" },
            });

            DBBusiness.LoadPromotion();
            Assert.Equal("PM1", CommBusiness.promMaster.Single().billid);
            Assert.Equal("PM1", CommBusiness.promDetail.Single().mbillid);
            Assert.Empty(CommBusiness.promFree);
            Assert.Equal("01", CommBusiness.productTypes.Single().code);

            // P1 sells at 12.50 and belongs to type T1; PM1 prices it at 9.90, and PM2's lower
            // 5.00 is not used.
            var line = new DetailBusiness().ProductModelChangeDetail(new t_bi_product_Model { productid = "P1", typeid = "T1", sellprice = 12.50m });
            object[] result = new PromSpecPrice(null, new List<t_sale_detail_Model> { line }).GetResult(line, 0);
            Assert.Equal((int)GoodsPromResuleType.SpecPrice, (int)result[0]);
            Assert.Equal(9.90m, (decimal)result[1]);
        }

        [Fact]
        public void ARepeatingSpendThresholdTakesItsDiscountForEachThresholdReached()
        {
            // spend 50, get 5 off, repeating, on the whole receipt (bill type 7, itemtype 3)
            var full = Bill(3, "PM3");
            full.billtype = 7; full.itemtype = 3;
            full.upmoney = 50m; full.decmoney = 5m; full.repeatpresent = 1;
            var sync = new CompareSynBusiness();
            sync.UpdatePTMaster(new List<t_mp_pt_master_Model> { full });
            sync.UpdatePTStore(new List<t_mp_store_Model> { new t_mp_store_Model { id = 3, sid = 1, sbillid = "PM3" } });
            DBBusiness.LoadPromotion();

            // The line carries promotionflag 1. The test expects GetPromByALL to leave exactly one
            // promotion in OKPromotionList, and a second PromFull2Money built from that promotion
            // computes the discount.
            var prom = new PromFull2Money(null, new List<t_sale_detail_Model> { new t_sale_detail_Model { productid = "P1", rramt = 125m, promotionflag = 1 } });
            prom.GetPromByALL();
            // A receipt of 125 reaches the 50 threshold twice (125 / 50 = 2, remainder 25), and
            // with repeatpresent 1 each threshold gives 5 off: 2 × 5 = 10.
            Assert.Equal(10m, (decimal)new PromFull2Money(prom.OKPromotionList.Single()).GetResult(125m));
        }
    }
}
