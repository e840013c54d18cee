/*
 * Works out full-amount promotions, where a set amount is taken off once a sale's qualifying total
 * reaches a threshold. The member-and-lines constructor prepares the promotion data and sale
 * lines. Each GetPromBy method then keeps the masters that apply now and to this customer, for one
 * itemtype: 0 product, 1 category, 2 brand, 3 whole bill. For each kept master, it sums the rramt
 * of the matching lines and, at or above upmoney, records a copy with the total and those lines.
 * The PromotionInfo constructor only feeds GetResult, which turns an amount into a discount.
 */
using Models.DBModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 满额促销
    /// </summary>
    public class PromFull2Money:PromSuper
    {
        /// <summary>
        /// Set only by the PromotionInfo constructor and read only by GetResult; the
        /// member-and-lines constructor leaves it null.
        /// </summary>
        public PromotionInfo Promotion;//中间变量
        /// <summary>
        /// 初始化计算金额
        /// </summary>
        /// <param name="member"></param>
        /// <param name="dlist"></param>
        public PromFull2Money(MemberInfoModel member, List<t_sale_detail_Model> dlist)
        {
            // The GetPromBy filters keep only masters whose billtype equals this value.
            this.PromBillType = 7;
            this.Member = member;
            // LoadProm runs before ReGetDetailList, so the promotion data is loaded before the
            // sale lines are rebuilt.
            this.LoadProm();
            this.DetailList = ReGetDetailList(dlist);
        }

        /// <summary>
        /// 初始化促销信息
        /// </summary>
        /// <param name="info"></param>
        public PromFull2Money(PromotionInfo info)
        {
            // Only Promotion is set here, so this instance is meant for GetResult rather than the
            // GetPromBy methods.
            this.Promotion = info;
        }

        /// <summary>
        /// 是否有促销活动
        /// </summary>
        /// <returns></returns>
        public override bool HasProm()
        {
            // True only when PromMaster exists and has at least one entry.
            if (this.PromMaster != null && this.PromMaster.Count > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 按单品计算促销
        /// </summary>
        public override void GetPromByProduct()
        {
            // A master applies when today and the current time fall in its date and time window
            // and its effectday contains the current weekday. salebound 1 covers everyone;
            // salebound 0 needs viptypeid to equal PromVipTypeID, or to be "0" with a member
            // present.
            var ms = PromMaster.Where(pmaster => (CurrentPromDate >= pmaster.startdate && CurrentPromDate <= pmaster.enddate && CurrentPromTime >= pmaster.newstarttime && CurrentPromTime <= pmaster.newendtime && pmaster.effectday.Contains(this.CurrentWeek) && pmaster.billtype == this.PromBillType) && ((pmaster.salebound == 1 || (pmaster.salebound == 0 && (pmaster.viptypeid == PromVipTypeID || ((pmaster.viptypeid == "0" && HasMember))))) && pmaster.itemtype == 0));
            foreach (var master in ms)
            {
                decimal oldAmt = 0;
                // A sale line joins once for each promotion detail row that shares its productid.
                var results = PromDetail.Join(this.DetailList, p => p.productid, detail => detail.productid, (p, detail) => new { p, detail });
                Func<dynamic, bool> resultWhere = a => a.p.mbillid == master.billid;
                // Sums rramt of the joined lines under this master's billid; for example, lines of
                // 60 and 50 give 110.
                oldAmt = results.Where(resultWhere).Select(a => new { a.p.productid, rramt = a.detail.rramt }).Sum(c => c.rramt);
                // The threshold is inclusive, so 110 against an upmoney of 100 qualifies, as would
                // exactly 100.
                if (oldAmt >= master.upmoney)
                {
                    PromotionInfo info = AutoCopy(master);
                    info.CalcAmount = oldAmt;

                    this.OKPromotionList.Add(info);
                    Func<dynamic, bool> resultWhere1= a => a.p.mbillid == master.billid;
                    // Only this per-product path records the matched product ids in
                    // ProdPromProductList.
                    this.ProdPromProductList.AddRange(PromDetail.Join(this.DetailList, p => p.productid, detail => detail.productid, (p, detail) => new { p, detail }).Where(resultWhere1).Select(a => a.p.productid).Cast<string>().ToList());
                    Func<dynamic,bool> resultWhere2= a => a.p.mbillid == master.billid;
                    info.Full2MoneyDetailList = new List<t_sale_detail_Model>();
                    // Keeps the matched sale lines on the copy, so later steps know which lines
                    // the promotion covered.
                    info.Full2MoneyDetailList.AddRange(PromDetail.Join(this.DetailList, p => p.productid, detail => detail.productid, (p, detail) => new { p, detail }).Where(resultWhere2).Select(a => a.detail).Cast<t_sale_detail_Model>().ToList());
                }
            }
        }
        /// <summary>
        /// 按商品分类计算促销
        /// </summary>
        public override void GetPromByProductType()
        {
            var ms = PromMaster.Where(pmaster => (CurrentPromDate >= pmaster.startdate && CurrentPromDate <= pmaster.enddate && CurrentPromTime >= pmaster.newstarttime && CurrentPromTime <= pmaster.newendtime && pmaster.effectday.Contains(this.CurrentWeek) && pmaster.billtype == this.PromBillType) && ((pmaster.salebound == 1 || (pmaster.salebound == 0 && (pmaster.viptypeid == PromVipTypeID || ((pmaster.viptypeid == "0" && HasMember))))) && pmaster.itemtype == 1));
            foreach (var master in ms)
            {
                decimal oldAmt = 0;
                // Builds every combination of promotion detail, sale line and category entry; the
                // filter below keeps the meaningful ones.
                var results = PromDetail.SelectMany(p => DetailList, (p, d) => new { p, d }).SelectMany(a => TypeList, (a, type) => new { ud = a, type = type });
                // A category entry must be the line's own typeid and its code must start with the
                // detail's productcode, so productcode "01" covers code "0102". The line must also
                // have promotionflag 1.
                Func<dynamic, bool> resultWhere = a => (a.ud.p.mbillid == master.billid && a.ud.d.typeid == a.type.typeid && a.type.code.StartsWith(a.ud.p.productcode) && a.ud.d.promotionflag == 1);
                oldAmt = (results.Where(resultWhere).Select(a => new { ud = a.ud.d.productid, rramt = a.ud.d.rramt }).Sum(c => c.rramt));
                if (oldAmt >= master.upmoney)
                {
                    PromotionInfo info = AutoCopy(master);
                    info.CalcAmount = oldAmt;

                    this.OKPromotionList.Add(info);
                    // Repeats the qualifying filter, named uh here, to collect the lines behind
                    // the total.
                    Func<dynamic, bool> resultWhere2  = a => (a.uh.p.mbillid == master.billid && a.uh.d.typeid == a.type.typeid && a.type.code.StartsWith(a.uh.p.productcode) && a.uh.d.promotionflag == 1);
                    info.Full2MoneyDetailList = new List<t_sale_detail_Model>();
                    info.Full2MoneyDetailList.AddRange((PromDetail.SelectMany(p => DetailList, (p, d) => new { p, d }).SelectMany(a => TypeList, (a, type) => new { uh = a, type = type })).Where(resultWhere2).Select(a => a.uh.d).Cast<t_sale_detail_Model>().ToList());
                }
            }
        }
        /// <summary>
        /// 按商品品牌计算促销
        /// </summary>
        public override void GetPromByBrand()
        {
            var ms = PromMaster.Where(pmaster => (CurrentPromDate >= pmaster.startdate && CurrentPromDate <= pmaster.enddate && CurrentPromTime >= pmaster.newstarttime && CurrentPromTime <= pmaster.newendtime && pmaster.effectday.Contains(this.CurrentWeek) && pmaster.billtype == this.PromBillType) && ((pmaster.salebound == 1 || (pmaster.salebound == 0 && (pmaster.viptypeid == PromVipTypeID || ((pmaster.viptypeid == "0" && HasMember))))) && pmaster.itemtype == 2));
            foreach (var master in ms)
            {
                // For a brand promotion the detail row's productname holds the brand, compared
                // with the sale line's brand.
                Func<dynamic, bool> resultWhere = a => a.p.mbillid == master.billid && a.d.brand == a.p.productname && a.d.promotionflag == 1;
                var results = PromDetail.SelectMany(p => DetailList, (p, d) => new { p, d });
                decimal oldAmt = results.Where(resultWhere).Select(a => new { ud = a.d.productid, rramt = a.d.rramt }).Sum(c => c.rramt);
                if (oldAmt >= master.upmoney)
                {
                    PromotionInfo info = AutoCopy(master);
                    info.CalcAmount = oldAmt;

                    this.OKPromotionList.Add(info);
                    // Collects the lines by comparing against ProductInfo.brandname, not brand as
                    // in the total above.
                    Func<dynamic, bool> resultWhere3 =  a => a.p.mbillid == master.billid && a.d.ProductInfo.brandname == a.p.productname && a.d.promotionflag == 1;
                    info.Full2MoneyDetailList = new List<t_sale_detail_Model>();
                    info.Full2MoneyDetailList.AddRange((PromDetail.SelectMany(p => DetailList, (p, d) => new { p, d })).Where(resultWhere3).Select(a => a.d).Cast<t_sale_detail_Model>().ToList());
                }
            }
        }


        /// <summary>
        /// 按整单计算促销
        /// </summary>
        public override void GetPromByALL()
        {
            // The whole-bill total counts only lines with promotionflag 1, and is computed once
            // for every master.
            decimal saleAmt = this.DetailList.Where(c => c.promotionflag == 1).Sum(c => c.rramt);

            // Here the threshold check sits inside the filter, so each master left in ms has
            // already qualified.
            var ms = this.PromMaster.Where(pmaster => (CurrentPromDate >= pmaster.startdate && CurrentPromDate <= pmaster.enddate && CurrentPromTime >= pmaster.newstarttime  && CurrentPromTime <= pmaster.newendtime && pmaster.effectday.Contains(this.CurrentWeek) && pmaster.billtype == this.PromBillType) && ((pmaster.salebound == 1 || (pmaster.salebound == 0 && (pmaster.viptypeid == PromVipTypeID || ((pmaster.viptypeid == "0" && HasMember))))) && saleAmt >= pmaster.upmoney && pmaster.itemtype == 3));
            foreach (var master in ms)
            {
                PromotionInfo info = AutoCopy(master);
                info.CalcAmount = saleAmt;

                this.OKPromotionList.Add(info);
                info.Full2MoneyDetailList = new List<t_sale_detail_Model>();
                // The lines are copied only if any line is promotable; otherwise the list stays
                // empty.
                if (DetailList.Where(c => c.promotionflag == 1).Count() > 0)
                    info.Full2MoneyDetailList.AddRange(DetailList.Where(c => c.promotionflag == 1).ToList());
            }
        }
        /// <summary>
        /// Returns the discount as a boxed decimal, or null when no Promotion was supplied.
        /// </summary>
        public override object GetResult(decimal amount)
        {
            if (this.Promotion == null)
            {
                return null;
            }
            if (amount >= this.Promotion.upmoney)
            {

                // With repeatpresent 1 the discount repeats per full threshold: an amount of 250,
                // upmoney 100 and decmoney 20 give floor(2.5) times 20, which is 40. An upmoney of
                // 0 makes this division throw DivideByZeroException.
                if (this.Promotion.repeatpresent == 1)
                {
                    return Math.Floor(amount / (this.Promotion.upmoney)) * this.Promotion.decmoney;
                }
                else
                {
                    // Without repeats the discount is a single decmoney, so the same 250 gives 20.
                    return this.Promotion.decmoney;
                }
            }
            else
            {
                // Below the threshold the discount is zero, not null.
                return new decimal(0);
            }
        }
    }
}
