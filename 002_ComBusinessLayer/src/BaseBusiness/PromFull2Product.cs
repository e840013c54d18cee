/*
 * Decides which "spend or buy enough, get a free product" promotions a sale qualifies for, then
 * turns a chosen promotion into free-gift sale lines. One constructor takes the member and the
 * sale's detail lines, loads promotion data and builds DetailList; HasProm and the four GetPromBy
 * methods then read that shared state. Each GetPromBy method filters PromMaster by date, time,
 * weekday, bill type, member scope and its own itemtype (0 product, 1 product type, 2 brand, 3
 * whole bill). Qualifying masters are copied into OKPromotionList. The other constructor wraps one
 * PromotionInfo so that GetResult can build the gift lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Models.DBModels;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 满数量(金额)得商品促销,用超类来判定会员资格
    /// </summary>
    public class PromFull2Product : PromSuper
    {
        /// <summary>
        /// Only the PromotionInfo constructor sets this; an object built from a member and detail
        /// list keeps it null, so its GetResult returns null.
        /// </summary>
        private PromotionInfo Promotion = null;

        #region  响应接口,有哪些规则?

        /// <summary>
        /// Used for the evaluation pass; leaves Promotion null, so GetResult is not meant for an
        /// object built this way.
        /// </summary>
        public PromFull2Product(MemberInfoModel member, List<t_sale_detail_Model> dlist)
        {
            // Bill type 6 is the value every GetPromBy filter compares pmaster.billtype against,
            // so only masters of this type are considered.
            PromBillType = 6;
            Member = member;
            // LoadProm runs before ReGetDetailList, so promotion data is in place before the
            // detail list is rebuilt from dlist.
            LoadProm();
            DetailList = ReGetDetailList(dlist);
        }
        /// <summary>
        /// Used for the gift-line pass: it only stores the chosen promotion and loads nothing, so
        /// the GetPromBy methods are not meant for an object built this way.
        /// </summary>
        public PromFull2Product(PromotionInfo info)
        {
            Promotion = info;
        }


        /// <summary>
        /// Answers only whether PromMaster holds any rows; it does not check dates, member scope or
        /// thresholds, which the GetPromBy methods apply.
        /// </summary>
        public override bool HasProm()
        {
            if (PromMaster == null || PromMaster.Count <= 0)
            { return false; }
            else
            { return true; }
        }

        /// <summary>
        /// 查找商品促销信息,曾经的思路:查找小票子商品促销主题表,要减少数据库的访问,
        ///  重点不是是先取什么数据,而在于怎样按条件(主表,子表,小票子表)关联处理.
        /// 所以,我的处理是,主表中循环,关联子表得光盘码,关联小票详细表得数量,
        /// 三者(光盘码,数量,小票主表中的试用范围)一一对应了,可以用来做判断,这就可以了
        /// 计算符合的内容,最终符合的内容还要关联小票子表,用不用详见小票子表的处理.
        /// 如:查找到了C光盘可以购买3瓶赠送1瓶牙膏,三瓶,
        /// 那么取得以下信息  小票子表中商品B的数量为3  AND 小票子表中有C光盘
        /// </summary>
        public override void GetPromByProduct()
        {
            //满数量(金额)得商品促销，分两种类型，一种是同品类,一种是不分品类,但是分商品促销方式，统计指定商品和指定商品大类(指定大类中含商品品牌)的消费数量和消费金额,达到指定的规定大于等于大的数量或者金额，赠送商品
            var vmaster = PromMaster.Where(pmaster =>
                //提取有效，时间段促销数据
                CurrentPromDate >= pmaster.startdate && CurrentPromDate <= pmaster.enddate
                && CurrentPromTime >= pmaster.newstarttime
                && CurrentPromTime <= pmaster.newendtime
                && pmaster.effectday.Contains(CurrentWeek)
                && pmaster.billtype == PromBillType
                && (pmaster.salebound == 1 || (pmaster.salebound == 0 && (
                pmaster.viptypeid == PromVipTypeID //会员类型对上了
                || (pmaster.viptypeid == "0" && HasMember) //适合所有会员
                 )))
                 && pmaster.itemtype == 0); //根据条件查找(时间段和会员类型),商品类

            // Each master that passes the filter is tested on its own, and more than one may
            // qualify and be added.
            foreach (var master in vmaster)
            {
                //计算商品数量，满足本条活动的金额,同时取得一些码,用于过滤空
                decimal CalcAmount = (from p in PromDetail
                                      join detail in DetailList on p.productid equals detail.productid
                                      where p.mbillid == master.billid
                                      select new { p, detail }).Select(a => new
                                      {
                                          rramt = a.detail.rramt,
                                          productid = a.p.productid
                                      }).Sum(c => c.rramt);

                // Like the amount above, this is a join on productid with no promotionflag check,
                // so a ticket line counts once for every detail row of this master that names its
                // product.
                decimal CalcQty = (from p in PromDetail
                                   join detail in DetailList on p.productid equals detail.productid
                                   where p.mbillid == master.billid
                                   select new { p, detail }).Select(a => new
                                   {
                                       qty = a.detail.qty,
                                       productid = a.p.productid
                                   }).Sum(c => c.qty);

                //是否达条件
                bool add = false;
                //全按消费金额满足的给赠送产品
                if (master.fulltype == 1 && CalcAmount >= master.upmoney)
                {
                    // fulltype 1 compares money against upmoney, for example upmoney 100 with
                    // CalcAmount 120 qualifies and 99.5 does not; any fulltype other than 1 or 2
                    // never qualifies.
                    add = true;
                }
                else if (master.fulltype == 2 && CalcQty >= master.upmoney)
                {
                    // fulltype 2 compares the summed quantity against the same upmoney field, so
                    // upmoney 3 with three units bought qualifies.
                    add = true;
                }

                //如果达到条件
                if (add)
                {
                    //赠送商品
                    //调用封装好的方法复制对象的值,调用方法为复制主题表为促销信息模型对象
                    var info = AutoCopy(master);
                    // The totals are stored on the copy because GetResult later divides them by
                    // upmoney to work out repeated gifts.
                    info.CalcAmount = CalcAmount;
                    info.CalcQty = CalcQty;//商品数量
                    //四个实体类合并成一个,方便在页面显示
                    OKPromotionList.Add(SetPromFree(info));

                    // Re-runs the same join to collect the product ids that met this master.
                    var vPromProduct = (from p in PromDetail
                                        join detail in DetailList on p.productid equals detail.productid
                                        where p.mbillid == master.billid
                                        select new { p, detail }).Select(a => new
                                        {
                                            productid = a.p.productid
                                        }).ToList();

                    // Only the product-level branch records matched product ids here; the type,
                    // brand and whole-bill branches add none.
                    ProdPromProductList.AddRange(vPromProduct.Select(a => a.productid));
                }
            }
        }
        /// <summary>
        /// 商品大类得促销方案(条件productcode.StartWith(..))
        /// </summary>
        public override void GetPromByProductType()
        {
            //满数量(金额)得商品促销，分两种类型，一种是同品类,一种是不分品类,但是分商品促销方式，统计指定商品和指定商品大类(指定大类中含商品品牌)的消费数量和消费金额,达到指定的规定大于等于大的数量或者金额，赠送商品
            var vmaster = PromMaster.Where(pmaster =>
                //提取有效，时间段促销数据
                CurrentPromDate >= pmaster.startdate && CurrentPromDate <= pmaster.enddate
                && CurrentPromTime >= pmaster.newstarttime
                && CurrentPromTime <= pmaster.newendtime
                && pmaster.effectday.Contains(CurrentWeek)
                && pmaster.billtype == PromBillType
                && (pmaster.salebound == 1 || (pmaster.salebound == 0 && (
                pmaster.viptypeid == PromVipTypeID //会员类型对上了
                || (pmaster.viptypeid == "0" && HasMember) //适合所有会员
                 )))
                 && pmaster.itemtype == 1);

            //促销主题表-----------------------------------
            foreach (var master in vmaster)
            {
                //同行产品部分,根据条件查找(时间段和会员类型),商品类
                //product数据类型，供Linq使用
                decimal CalcAmount = (PromDetail.SelectMany(p => DetailList, (p, d) => new { p, d }).SelectMany(a =>
                              TypeList, (a, type) => new { a, type })
                              .Where(a => a.a.p.mbillid == master.billid
                                   && a.a.d.typeid == a.type.typeid
                                   && a.type.code.StartsWith(a.a.p.productcode)
                                   && a.a.d.promotionflag == 1
                                   )
                                    .Select(a => new
                                    {
                                        rramt = a.a.d.rramt,
                                        num = 0
                                    })).Sum(c => c.rramt);

                //同行产品部分
                //product数据类型，供Linq使用
                decimal CalcQty = (PromDetail.SelectMany(p => DetailList, (p, d) => new { p, d }).SelectMany(a =>
                              TypeList, (a, type) => new { a, type })
                              .Where(a => a.a.p.mbillid == master.billid
                                   && a.a.d.typeid == a.type.typeid
                                   && a.type.code.StartsWith(a.a.p.productcode)
                                   && a.a.d.promotionflag == 1
                                   )
                                    .Select(a => new
                                    {
                                        qty = a.a.d.qty,
                                        num = 0
                                    })).Sum(c => c.qty);

                //是否达条件
                bool add = false;
                //全按消费金额满足的给赠送产品
                if (master.fulltype == 1 && CalcAmount >= master.upmoney)
                {
                    // Same threshold rule as the product branch, but here CalcAmount only counts
                    // lines with promotionflag 1 whose type code begins with the detail's
                    // productcode. For example, productcode "01" takes in type codes "01" and
                    // "0102".
                    add = true;
                }
                else if (master.fulltype == 2 && CalcQty >= master.upmoney)
                {
                    // Quantity threshold, from the same prefix-matched, flag-1 lines as the
                    // amount.
                    add = true;
                }

                //如果达到条件
                if (add)
                {
                    //赠送商品
                    //调用封装好的方法复制对象的值,调用方法为复制主题表为促销信息模型对象
                    var info = AutoCopy(master);
                    // Copies of masters at type level carry their totals for GetResult's repeat
                    // calculation but add nothing to ProdPromProductList.
                    info.CalcAmount = CalcAmount;
                    // Because of the three-way cross join, a sale line is summed once for each
                    // PromDetail row of this master whose productcode prefix matches its type.
                    info.CalcQty = CalcQty;//商品数量
                    //四个实体类合并成一个,方便在页面显示
                    OKPromotionList.Add(SetPromFree(info));
                }
            }

            //促销主题表-----------------------------------
        }
        /// <summary>
        /// 品牌促销,就是商品品牌与促销明细中的名称相同
        /// </summary>
        public override void GetPromByBrand()
        {
            //满数量(金额)得商品促销，分两种类型，一种是同品类,一种是不分品类,但是分商品促销方式，统计指定商品和指定商品大类(指定大类中含商品品牌)的消费数量和消费金额,达到指定的规定大于等于大的数量或者金额，赠送商品
            var vmaster = PromMaster.Where(pmaster =>
                //提取有效，时间段促销数据
                CurrentPromDate >= pmaster.startdate && CurrentPromDate <= pmaster.enddate
                && CurrentPromTime >= pmaster.newstarttime
                && CurrentPromTime <= pmaster.newendtime
                && pmaster.effectday.Contains(CurrentWeek)
                && pmaster.billtype == PromBillType
                && (pmaster.salebound == 1 || (pmaster.salebound == 0 && (
                pmaster.viptypeid == PromVipTypeID //会员类型对上了
                || (pmaster.viptypeid == "0" && HasMember) //适合所有会员
                 )))
                 && pmaster.itemtype == 2
                 ); //根据条件查找(时间段和会员类型),品牌类
            //促销主题表-----------------------------------
            foreach (var master in vmaster)
            {
                //品牌部分
                //计算商品数量，满足本条活动的金额,同时取得一些码,用于过滤空
                decimal CalcAmount = (PromDetail.SelectMany(p => DetailList, (p, d) => new { p, d }).
                               Where(a => a.p.mbillid == master.billid
                                    && a.d.brand == a.p.productname
                                    && a.d.promotionflag == 1

                                    )
                                    .Select(a => new
                                    {
                                        rramt = a.d.rramt,
                                        num = 0
                                    })).Sum(c => c.rramt);

                //品牌部分
                decimal CalcQty = (PromDetail.SelectMany(p => DetailList, (p, d) => new { p, d }).
                               Where(a => a.p.mbillid == master.billid
                                    && a.d.brand == a.p.productname
                                    && a.d.promotionflag == 1

                                    )
                                    .Select(a => new
                                    {
                                        qty = a.d.qty,
                                        num = 0
                                    })).Sum(c => c.qty);

                //是否达条件
                bool add = false;
                //全按消费金额满足的给赠送产品
                if (master.fulltype == 1 && CalcAmount >= master.upmoney)
                {
                    // Brand match is an exact string equality between the sale line's brand and
                    // the detail row's productname, counting promotionflag 1 lines only.
                    add = true;
                }
                else if (master.fulltype == 2 && CalcQty >= master.upmoney)
                {
                    // The quantity threshold uses the same brand-matched lines; for example,
                    // upmoney 2 is met by two units of the named brand.
                    add = true;
                }

                //如果达到条件
                if (add)
                {
                    //赠送商品
                    //调用封装好的方法复制对象的值,调用方法为复制主题表为促销信息模型对象
                    var info = AutoCopy(master);
                    // These totals cover only the brand-matched lines, not the whole bill.
                    info.CalcAmount = CalcAmount;
                    // Brand matches, like type matches, are not recorded in ProdPromProductList.
                    info.CalcQty = CalcQty;//商品数量
                    //四个实体类合并成一个,方便在页面显示
                    OKPromotionList.Add(SetPromFree(info));
                }
            }

            //促销主题表-----------------------------------
        }
        /// <summary>
        /// 不分品类的整单促销
        /// </summary>
        public override void GetPromByALL()
        {
            //满数量(金额)得商品促销，分两种类型，一种是同品类,一种是不分品类,但是分商品促销方式，统计指定商品和指定商品大类(指定大类中含商品品牌)的消费数量和消费金额,达到指定的规定大于等于大的数量或者金额，赠送商品

            //计算满数量(金额)得商品促销,本单促销商品的数量和金额
            decimal saleAmt = DetailList.Where(c => c.promotionflag == 1).Sum(c => c.rramt); //参加促销商品的总共金额
            // Both bill totals are worked out once, before the filter, over lines with
            // promotionflag 1; lines with any other flag count toward no whole-bill promotion.
            decimal saleQty = DetailList.Where(c => c.promotionflag == 1).Sum(c => c.qty); //参加促销商品的总能数量



            // Unlike the other three methods, the threshold test is inside this filter, so every
            // master it returns already qualifies.
            var vmaster = PromMaster.Where(pmaster =>
                //提取有效，时间段促销数据
                CurrentPromDate >= pmaster.startdate && CurrentPromDate <= pmaster.enddate
                && CurrentPromTime >= pmaster.newstarttime
                && CurrentPromTime <= pmaster.newendtime
                && pmaster.effectday.Contains(CurrentWeek)
                && pmaster.billtype == PromBillType
                && (pmaster.salebound == 1 || (pmaster.salebound == 0 && (
                pmaster.viptypeid == PromVipTypeID //会员类型对上了
                || (pmaster.viptypeid == "0" && HasMember) //适合所有会员
                )))
                && ((pmaster.fulltype == 1 && saleAmt >= pmaster.upmoney) //符合条件
                   || (pmaster.fulltype == 2 && saleQty >= pmaster.upmoney)) //符合条件

                 && pmaster.itemtype == 3); //根据条件查找(时间段和会员类型),商品类


            // Each master qualifies on the same bill totals, so several whole-bill promotions can
            // be added for one sale.
            foreach (var m in vmaster)
            {
                //调用封装好的方法复制对象的值,调用方法为复制主题表为促销信息模型对象
                var info = AutoCopy(m);
                // Whole-bill totals are stored so that GetResult can compute repeats from the full
                // promotion-flagged amount.
                info.CalcAmount = saleAmt;
                // For example, three flagged lines of 2, 1 and 4 units give CalcQty 7.
                info.CalcQty = saleQty;//商品数量

                //四个实体类合并成一个,方便在页面显示
                OKPromotionList.Add(SetPromFree(info));
            }
            //促销主题表-----------------------------------
        }


        #endregion


        /// <summary>
        /// 返回满某金额赠送商品信息
        /// </summary>
        public override object GetResult()
        {
            // An object built for evaluation has no Promotion and gets null, not an empty list.
            if (Promotion == null)
            {
                return null;
            }

            // Stays empty when FreeList is null or empty or when no item is selected, so callers
            // get an empty list in those cases.
            List<t_sale_detail_Model> detailList = new List<t_sale_detail_Model>();

            if (Promotion.FreeList != null && Promotion.FreeList.Count > 0)
            {
                // One DetailBusiness instance converts every gift product in this loop.
                DetailBusiness biz = new DetailBusiness();

                // Only the gift items marked IsSelected become sale lines; the rest are skipped.
                foreach (var p in Promotion.FreeList)
                {
                    //赠品商品是已选定指定
                    if (p.IsSelected)
                    {
                        // A gift whose product lookup returns null is dropped without any line
                        // being added.
                        var productModel = DBBusiness.ProductBusiness.QueryProduct(p.productid);

                        // From here on the product model exists, so the converted line can be
                        // marked as a gift.
                        if (productModel != null)
                        {
                            //销售多倍数，原则上，满几元送几元商品是1倍数量的
                            decimal repeat = 1;
                            //开启重复赠送后
                            //满金额
                            if (Promotion.repeatpresent == 1)
                            {
                                //按满金额
                                if (Promotion.fulltype == 1)
                                {
                                    // Whole multiples of the amount threshold: CalcAmount 250 with
                                    // upmoney 100 gives Math.Floor(2.5) = 2, so each chosen gift
                                    // is given twice.
                                    repeat = Math.Floor(Promotion.CalcAmount / Promotion.upmoney);
                                }
                                else //按满数量
                                {
                                    // Whole multiples of the quantity threshold: CalcQty 7 with
                                    // upmoney 3 gives Math.Floor(2.33) = 2.
                                    repeat = Math.Floor(Promotion.CalcQty / Promotion.upmoney);
                                }
                            }

                            // The product is turned into a sale detail line first, and the gift
                            // fields are then set on it.
                            var sale_detail = biz.ProductModelChangeDetail(productModel); //显示页面内容，统一处理
                            //如果是赠送的商品，转换成订单的实体
                            sale_detail.presentflag = 1;
                            //赠送的数量是选择后，文本框里输入的数量，且满几件，送几件，开启重复赠送后，送多倍
                            sale_detail.qty = p.presentnum * repeat;


                            //赠送价，如果大于等于0，是赠品，等于负数是折扣

                            if (p.addmoney != 0)
                            {
                                // A nonzero addmoney becomes the line's price; per the comment
                                // above, a negative value is treated as a discount.
                                sale_detail.rrprice = p.addmoney;
                            }
                            else
                            {
                                // With addmoney 0 the gift line is priced at zero.
                                sale_detail.rrprice = 0;
                            }

                            // Set on every gift line produced here, together with presentflag 1.
                            sale_detail.bxxpxxflag = 2;
                            //不影响提成

                            detailList.Add(sale_detail);
                        }
                    }
                }
            }

            // Returned as object, so callers must cast it back to a list of t_sale_detail_Model.
            return detailList;
        }

    }
}
