/*
 * Finds the "N items at M off" promotions (bill type 5) that the current sale qualifies for, then
 * turns a chosen promotion's gift entries into gift sale lines. One instance is built from the
 * member and sale lines and runs GetPromByProduct, which filters the promotion masters and details
 * and adds matches to OKPromotionList. A separate instance built from a single PromotionInfo runs
 * GetResult to produce the gift lines. Each GetResult line uses the quantity, count and add-money
 * figures that GetPromByProduct stored on that promotion's FreeList.
 */
using System;
using System.Collections.Generic;
using Models.DBModels;
using System.Linq;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// N件M折
    /// </summary>
    public class PromX2X : PromSuper
    {
        /// <summary>
        /// Set only by the PromotionInfo constructor. Instances built from a member and detail list
        /// leave it null, so GetResult returns null for them.
        /// </summary>
        private PromotionInfo Promotion;

        public PromX2X(MemberInfoModel member, List<t_sale_detail_Model> dlist)
        {
            // Bill type 5 is the value GetPromByProduct compares each master's billtype against.
            // Member is assigned before LoadProm runs.
            PromBillType = 5;
            Member = member;
            LoadProm();
            this.DetailList = dlist.DeepClone<List<t_sale_detail_Model>>();
        }

        public PromX2X(PromotionInfo info)
        {
            Promotion = info;
        }
        public override void GetPromByProduct()
        {

            // A master qualifies only inside its date range, its daily time window and on a
            // weekday listed in effectday, and only with a matching bill type and itemtype 0. Sale
            // bound 1 applies to every customer. Sale bound 0 needs either the same VIP type or
            // viptypeid "0" with a member present.
            var PromPlans = from pmaster in PromMaster
                            where
                                (CurrentPromDate >= pmaster.startdate
                                && CurrentPromDate <= pmaster.enddate
                                 && CurrentPromTime >= pmaster.newstarttime
                                 && CurrentPromTime <= pmaster.newendtime &&
                                 pmaster.effectday.Contains(CurrentWeek)) && (pmaster.billtype == PromBillType && (pmaster.salebound == 1 || (pmaster.salebound == 0 && (pmaster.viptypeid == PromVipTypeID || (pmaster.viptypeid == "0" && HasMember == true))))) && (pmaster.itemtype == 0)
                            select pmaster;

            foreach (var master in PromPlans)
            {
                // Sale lines are first grouped by product and their quantities summed, so split
                // lines count together. For example, lines of 2 and 3 make 5, which meets a
                // beginnum of 3. Only this master's detail rows whose product reaches its beginnum
                // are kept.
                var promdetails = from p in PromDetail
                                  from d in
                                      (from t in DetailList
                                       group t by t.productid into td
                                       select new { productid = td.Key, beginnum = td.Max(c => c.productid), qty = td.Sum(c => c.qty) })
                                  where (p.productid == d.productid && d.qty >= p.beginnum &&
                                         p.mbillid == master.billid)
                                  select new { p, d };
                var PromDetails = from a in promdetails select new { presentspid = a.p.presentspid, presentspcode = a.p.presentspcode, presentspname = a.p.presentspname, presentnum = a.p.presentnum, addmoney = a.p.addmoney, qty = a.d.qty, beginnum = a.p.beginnum };
                if (PromDetails.Count() > 0)
                {
                    var promination = AutoCopy(master);
                    // Gift lines that are already in the cart are collected in
                    // Full2MoneyDetailList next to the gift entries.
                    promination.FreeList = new List<t_mp_pt_free_Model>();
                    promination.Full2MoneyDetailList = new List<t_sale_detail_Model>();
                    foreach (var detail in PromDetails)
                    {
                        // CalcQty keeps the product's total bought quantity, which GetResult later
                        // divides by beginnum.
                        promination.FreeList.Add(new t_mp_pt_free_Model { productid = detail.presentspid, productcode = detail.presentspcode, productname = detail.presentspname, presentnum = detail.presentnum, CalcQty = detail.qty, beginnum = detail.beginnum, addmoney = detail.addmoney });
                        if (DetailList.Where(c => c.productid == detail.presentspid).Count() > 0)
                        {
                            promination.Full2MoneyDetailList.AddRange(DetailList.Where(c => c.productid == detail.presentspid).ToList());
                        }
                    }
                    OKPromotionList.Add(promination);
                }
            }
        }

        public override object GetResult()
        {
            if (Promotion == null)
                return null;

            List<t_sale_detail_Model> list = new List<t_sale_detail_Model>();
            if (Promotion.FreeList != null && Promotion.FreeList.Count > 0)
            {
                DetailBusiness detailBusiness = new DetailBusiness();
                foreach (var free in Promotion.FreeList)
                {
                    // Only gift entries marked as selected become sale lines, and products that
                    // QueryProduct cannot find are skipped.
                    if (free.IsSelected)
                    {
                        var proinfo = DBBusiness.ProductBusiness.QueryProduct(free.productid);
                        if (proinfo != null)
                        {
                            var detail = detailBusiness.ProductModelChangeDetail(proinfo);
                            detail.presentflag = 1;
                            // With repeatpresent 1 the gift repeats for every full threshold
                            // reached: CalcQty 7, beginnum 3 and presentnum 1 give floor(2.33) × 1
                            // = 2 gifts. Otherwise presentnum is given once.
                            if (Promotion.repeatpresent == 1)
                                detail.qty = Math.Floor(free.CalcQty / free.beginnum) * free.presentnum;
                            else
                                detail.qty = free.presentnum;

                            if (free.addmoney != 0)
                                detail.rrprice = free.addmoney;//每件赠品只取一次加价
                            else
                                detail.rrprice = 0;

                            detail.bxxpxxflag = 1;
                            list.Add(detail);
                        }
                    }
                }
            }
            return list;
        }

    }
}
