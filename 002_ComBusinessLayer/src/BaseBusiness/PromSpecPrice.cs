/*
 * Picks a promotional price for one sale line from special-price, tiered-discount and parity
 * rules. It uses the promotion master and detail rows, the member, and the sale's other lines, all
 * held in base-class members. The constructor stores the member and the line list and then calls
 * LoadProm; after that, GetResult can be called for each line. GetResult filters rules by the
 * current date, time, weekday and customer, reads them lowest discount first, and keeps the best
 * candidate price and its type. The private helpers add up quantities already on the sale by
 * product, category prefix or brand, split by each line's specpriceflag, to enforce quantity caps,
 * tier thresholds and the parity multiple.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Models.DBModels;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// Each GetResult call reads DetailList as it is at that moment, so the outcome depends on
    /// which lines the list holds and what flags they carry.
    /// </summary>
    public class PromSpecPrice : PromSuper
    {
        /// <summary>
        /// Member and DetailList are assigned before LoadProm runs, so both are already set when it
        /// executes; a null list makes each quantity helper return 0.
        /// </summary>
        public PromSpecPrice(MemberInfoModel member, List<t_sale_detail_Model> list)
        {
            this.Member = member;
            this.DetailList = list;
            LoadProm();
        }

        /// <summary>
        /// Returns two elements {type, price} when HasProm is false, otherwise five elements {type,
        /// price, discount, itemtype, productCode}, so callers must check the length before reading
        /// past index 1. A type of 0 together with the line's own rrprice means no rule applied. A
        /// positive checkOnlyBillType limits the search to rules of that billtype; 0 considers all
        /// three kinds.
        /// </summary>
        public override object[] GetResult(t_sale_detail_Model detail, int checkOnlyBillType = 0)
        {
            // The starting values are the line's own rrprice and discount; SpecPrice and Parity
            // rows replace the price only when theirs is strictly lower.
            int resultType = 0;
            decimal resultPrice = detail.rrprice;
            decimal resultDiscount = detail.discount;
            // When there are no promotions the query is never built or run.
            if (this.HasProm() == false)
                return new object[] { resultType, resultPrice };

            // The line's category code is matched by prefix against category rules, so a rule code
            // such as 01 covers a line whose category code is 0102.
            String typecode = GetTypeCode(detail.typeid);

            // The query is deferred: it runs when the foreach enumerates it, and again each time a
            // DiscountP product row builds sortedQuery from it. A rule qualifies when date, time
            // and weekday are in range and its billtype is one of the three kinds. It must also be
            // open to all (salebound 1), or match PromVipTypeID, or have viptypeid "0" while a
            // member is present. Itemtype 0 matches the product id, 1 a category prefix, 2 the
            // brand name, and 3 every line.
            var query =
                from pmaster in PromMaster
                join pdetail in PromDetail on pmaster.billid equals pdetail.mbillid
                where pmaster.startdate <= this.CurrentPromDate && pmaster.enddate >= CurrentPromDate &&
                    pmaster.newstarttime <= this.CurrentPromTime && pmaster.newendtime >= this.CurrentPromTime &&
                    pmaster.effectday.Contains(this.CurrentWeek) &&
                    (
                        pmaster.billtype == (int)GoodsPromType.SpecPrice ||
                        pmaster.billtype == (int)GoodsPromType.DiscountP ||
                        pmaster.billtype == (int)GoodsPromType.Parity
                    ) &&
                    (
                        pmaster.salebound == 1 ||
                        (pmaster.salebound == 0 && (pmaster.viptypeid == this.PromVipTypeID || (pmaster.viptypeid == "0" && this.HasMember)))
                    )
                    &&
                    (
                        (
                            pmaster.itemtype == 0 &&
                            pdetail.productid == detail.productid
                        )
                        ||
                        (
                            pmaster.itemtype == 1 &&
                            typecode.StartsWith(pdetail.productcode)
                        )
                        ||
                        (
                            pmaster.itemtype == 2 &&
                            pdetail.productname == detail.brand
                        )
                        ||
                        (
                            pmaster.itemtype == 3
                        )
                    )
                select new
                {
                    // Rows are ordered by discount ascending, so lower-rate rows are read first;
                    // ties fall back to itemtype and then salebound.
                    billtype = pmaster.billtype,
                    salebound = pmaster.salebound,
                    itemtype = pmaster.itemtype,
                    updatetime = pmaster.updatetime,
                    createtime = pmaster.createtime,
                    dcprice = pdetail.dcprice,
                    beginnum = pdetail.beginnum,
                    limitnum = pdetail.limitnum,
                    discount = pdetail.discount,
                    productcode = pdetail.productcode,
                    productname = pdetail.productname,
                    productid = pdetail.productid
                }
                into c
                orderby c.discount, c.itemtype, c.salebound
                select c;

           

            // These hold the current row's values. After the loop they keep the last row read, so
            // the returned itemtype and productCode may come from a row that did not set the
            // price. With no rows they stay 0 and empty.
            int billtype = 0;
            int itemtype = 0;

            decimal dcprice = 0;
            decimal beginNum = 0;
            decimal limitNum = 0;

            decimal discount = 100;
            // minDiscount tracks the lowest rate applied by DiscountP rows only. Starting at 100
            // means a tier must give a rate below 100 to apply.
            decimal minDiscount = 100;
            string productCode = "";
            string productName = "";

            foreach (var item in query)
            {
                itemtype = item.itemtype;
                billtype = item.billtype;
                dcprice = item.dcprice;
                beginNum = item.beginnum;
                limitNum = item.limitnum;
                discount = item.discount;
                productCode = item.productcode;
                productName = item.productname;

                #region 特例之灵活促销
                // A rule not keyed to a single product is skipped unless the product's
                // promotionflag is 1; product-level rules ignore the flag. This test uses the
                // special-price itemtype enum for all three billtypes.
                if (itemtype != (int)GoodsOpenPromPriceItemType.Product)
                {

                    bool allowUseFlexibleProm = false;

                    if (detail.ProductInfo.promotionflag == 1)
                    {
                        allowUseFlexibleProm = true;
                    }
                    else
                    {
                        allowUseFlexibleProm = false;
                    }

                    if (allowUseFlexibleProm == false)
                    {
                        continue;
                    }
                }
                #endregion

                // Rows of other billtypes are skipped here, but they have already overwritten
                // itemtype and productCode above, and those values can end up in the result.
                if (checkOnlyBillType > 0)
                {
                    if (billtype != checkOnlyBillType)
                    {
                        continue;
                    }
                }

                // salePrice is the sellprice at this row's percentage rate, rounded to three
                // decimals: sellprice 12.50 at discount 85 gives 10.625. Product-level rows use
                // their fixed dcprice instead.
                decimal salePrice = Math.Round(detail.sellprice * discount / (decimal)100.0, 3);

                switch (billtype)
                {
                    // A SpecPrice row wins only if its price is below the best so far. Inside the
                    // nested switch, break only leaves the switch, while continue moves on to the
                    // next row, so a row that is over its limit leaves the result untouched.
                    case (int)GoodsPromType.SpecPrice:
                        {
                            switch (itemtype)
                            {
                                case (int)GoodsOpenPromPriceItemType.Product:
                                    {
                                        // A product row sets the price but leaves resultDiscount
                                        // at its previous value.
                                        if (dcprice < resultPrice)
                                        {
                                            // A positive limitNum caps how much may sell at this
                                            // price, counting only lines already flagged
                                            // SpecPriceLimit. With a limit of 5 and 5 already
                                            // sold, the row is skipped and a later, higher-rate
                                            // row may still apply.
                                            if (limitNum > 0)
                                            {
                                                decimal limitNumSaled = GetLimitSaledNum(detail.productid);
                                                if (limitNumSaled >= limitNum)
                                                {
                                                    continue;
                                                }
                                                resultType = (int)GoodsPromResuleType.SpecPriceLimit;
                                            }
                                            else
                                            {
                                                resultType = (int)GoodsPromResuleType.SpecPrice;
                                            }
                                            resultPrice = dcprice;
                                        }
                                        break;
                                    }

                                case  (int)GoodsOpenPromPriceItemType.Type:
                                    {
                                        if (salePrice < resultPrice)
                                        {
                                            if (limitNum > 0)
                                            {
                                                // The cap counts every line in this rule's category
                                                // prefix, not just this product.
                                                decimal limitNumSaled = GetLimitSaledNumByType(productCode);
                                                if (limitNumSaled >= limitNum)
                                                {
                                                    continue;
                                                }
                                                resultType = (int)GoodsPromResuleType.SpecPriceLimit;
                                            }
                                            else
                                            {
                                                resultType = (int)GoodsPromResuleType.SpecPrice;
                                            }
                                            resultPrice = salePrice;
                                            resultDiscount = discount;
                                        }
                                        break;
                                    }

                                case  (int)GoodsOpenPromPriceItemType.Brand:
                                    {
                                        if (salePrice < resultPrice)
                                        {
                                            if (limitNum > 0)
                                            {
                                                // The cap counts every line carrying the same brand
                                                // name.
                                                decimal limitNumSaled = GetLimitSaledNumByBrand(productName);
                                                if (limitNumSaled >= limitNum)
                                                {
                                                    continue;
                                                }
                                                resultType = (int)GoodsPromResuleType.SpecPriceLimit;
                                            }
                                            else
                                            {
                                                resultType = (int)GoodsPromResuleType.SpecPrice;
                                            }
                                            resultPrice = salePrice;
                                            resultDiscount = discount;
                                        }
                                        break;
                                    }
                            }
                            break;
                        }
                    case  (int)GoodsPromType.DiscountP:
                        {
                            #region decimal saleQty,saledQty
                            decimal saleQty;
                            decimal saledQty;

                            switch (itemtype)
                            {
                                case  (int)GoodsOpenPromDiscountItemType.Product: 
                                    {
                                        // The quantity is what is already on the sale for this
                                        // product in lines flagged 0 or DiscountP. This line's qty
                                        // is added only when the line is not yet in DetailList,
                                        // since a contained line is already in the sum. For
                                        // example, 2 sold plus a new line of 1 gives 3.
                                        saledQty = GetSpec3SaledNum(detail.productid) + (DetailList.Contains(detail) ? 0 : detail.qty);
                                        // This re-runs the whole query and keeps rows for this
                                        // product whose beginnum has been reached, highest first.
                                        // With tiers at 1, 3 and 5 and a quantity of 3, the 3 tier
                                        // comes first and the loop reads only that one.
                                        var sortedQuery = from c in query where c.productid == detail.productid && c.beginnum <= saledQty orderby c.beginnum descending select c;

                                        if (sortedQuery != null)
                                        {
                                            foreach (var item_Sort in sortedQuery)
                                            {
                                                // The rate and the price applied both come from
                                                // item_Sort.dcprice; e.g. dcprice 8 on sellprice 10
                                                // rounds 0.80 to give 80.
                                                decimal temdiscount = Math.Round(item_Sort.dcprice / detail.sellprice, 2) * 100;
                                                // The tier applies only if its rate is below every
                                                // DiscountP rate applied so far; it compares rates,
                                                // not resultPrice. A sellprice of 0 makes the
                                                // division above throw DivideByZeroException.
                                                if (temdiscount < minDiscount)
                                                {
                                                    resultPrice = item_Sort.dcprice;
                                                    resultType = (int)GoodsPromResuleType.DiscountP;
                                                    minDiscount = temdiscount;
                                                }
                                                break;
                                            }
                                        }

                                        // continue moves on to the next rule row; each DiscountP
                                        // case ends the same way.
                                        continue;
                                    }

                                case  (int)GoodsOpenPromDiscountItemType.Type: 
                                    {
                                        // The sum covers lines whose category code starts with the
                                        // rule's code, so one threshold counts across the whole
                                        // category.
                                        saleQty = GetSpec3SaledNumByType(productCode);
                                        saledQty = saleQty + (DetailList.Contains(detail) ? 0 : detail.qty);

                                        // The rule qualifies once the combined quantity reaches
                                        // beginNum. With beginNum 3, 2 already sold plus a new
                                        // line of 1 gives 3 and applies; with 1 already sold it
                                        // does not.
                                        if (saledQty >= beginNum)
                                        {
                                            if (discount < minDiscount)
                                            {
                                                resultPrice = salePrice;
                                                resultDiscount = discount;
                                                minDiscount = discount;
                                                resultType = (int)GoodsPromResuleType.DiscountP;
                                            }
                                        }

                                        continue;
                                    }

                                case  (int)GoodsOpenPromDiscountItemType.Brand: 
                                    {
                                        // Same threshold test as the category case, counted over
                                        // lines of this brand.
                                        saleQty = GetSpec3SaledNumByBrand(productName);
                                        saledQty = saleQty + (DetailList.Contains(detail) ? 0 : detail.qty);

                                        if (saledQty >= beginNum)
                                        {
                                            if (discount < minDiscount)
                                            {
                                                resultPrice = salePrice;
                                                resultDiscount = discount;
                                                minDiscount = discount;
                                                resultType = (int)GoodsPromResuleType.DiscountP;
                                            }
                                        }

                                        continue;
                                    }

                                case  (int)GoodsOpenPromDiscountItemType.User: 
                                    {
                                        // This counts lines with specpriceflag 0 or 3, not their
                                        // quantities, so two lines of qty 5 give 2. This line's
                                        // qty is still added below when it is not in the list.
                                        int curSaledNum = DetailList.Where(c => c.specpriceflag == 0 || c.specpriceflag == 3).Count();
                                        saleQty = curSaledNum;
                                        saledQty = saleQty + (DetailList.Contains(detail) ? 0 : detail.qty);

                                        if (saledQty >= beginNum)
                                        {
                                            if (discount < minDiscount)
                                            {
                                                resultPrice = salePrice;
                                                resultDiscount = discount;
                                                minDiscount = discount;
                                                resultType = (int)GoodsPromResuleType.DiscountP;
                                            }
                                        }

                                        continue;
                                    }
                            }
                            // Any itemtype not handled above ends here and moves on without
                            // changing the result.
                            continue;
                            #endregion
                        }

                    // A Parity row applies when IsParity holds for the relevant running quantity
                    // and its price beats the current best.
                    case  (int)GoodsPromType.Parity:
                        {

                            switch (itemtype)
                            {
                                case  (int)GoodsOpenPromParityItemType.Product:
                                    {
                                        // Product rows pass the product id and price at dcprice;
                                        // the category and brand cases pass the rule's code or
                                        // brand name and price at salePrice.
                                        if (IsParity(beginNum, detail.productid, detail.qty, itemtype) && dcprice < resultPrice)
                                        {
                                            resultPrice = dcprice;
                                            resultType = (int)GoodsPromResuleType.Parity;
                                        }

                                        continue;
                                    }

                                case  (int)GoodsOpenPromParityItemType.Type:
                                    {
                                        if (IsParity(beginNum, productCode, detail.qty, itemtype) && salePrice < resultPrice)
                                        {
                                            resultPrice = salePrice;
                                            resultDiscount = discount;
                                            resultType = (int)GoodsPromResuleType.Parity;
                                        }

                                        continue;
                                    }

                                case  (int)GoodsOpenPromParityItemType.Brand:
                                    {
                                        if (IsParity(beginNum, productName, detail.qty, itemtype) && salePrice < resultPrice)
                                        {
                                            resultPrice = salePrice;
                                            resultDiscount = discount;
                                            resultType = (int)GoodsPromResuleType.Parity;
                                        }

                                        continue;
                                    }
                            }
                            continue;
                        }
                }
            }

            // resultDiscount changes only when a salePrice-based row wins; rows priced at dcprice
            // leave it as it was.
            return new object[] { resultType, resultPrice, resultDiscount, itemtype, productCode };
        }

        #region 限量

        /// <summary>
        /// 根据单品促销,获取销售明细中已发生该单品的且是单品限量数
        /// </summary>
        private decimal GetSpec3SaledNum(string productid)
        {
            // A null or empty list gives 0 without building the query; each quantity helper below
            // begins with this guard.
            if (DetailList == null || DetailList.Count <= 0)
            {
                return 0;
            }

            // Sums qty over this product's lines flagged 0 or DiscountP, the set that DiscountP
            // product tiers accumulate over.
            var query = from detail in DetailList where detail.productid == productid && (detail.specpriceflag == 0 || detail.specpriceflag == (int)GoodsPromResuleType.DiscountP) select new { c = detail.qty };
            var qtysum = from c in query select c.c;

            return qtysum.Sum();
        }

        /// <summary>
        /// 根据类别促销,获取销售明细中已发生该单品的且是类别限量数
        /// </summary>
        private decimal GetSpec3SaledNumByType(string typecode)
        {
            if (DetailList == null || DetailList.Count <= 0)
            {
                return 0;
            }

            // Cross-joins lines with TypeList by typeid and keeps those whose category code starts
            // with the prefix. A line whose typeid appears in several matching TypeList entries is
            // counted once per entry.
            var query = from detail in DetailList from type in TypeList where detail.typeid == type.typeid && type.code.StartsWith(typecode) && (detail.specpriceflag == 0 || detail.specpriceflag == (int)GoodsPromResuleType.DiscountP) select new { c = detail.qty };
            var qtysum = from c in query select c.c;

            return qtysum.Sum();
        }

        /// <summary>
        /// 根据品牌促销,获取销售明细中已发生该单品的且是品牌限量数
        /// </summary>
        private decimal GetSpec3SaledNumByBrand(string brandname)
        {
            if (DetailList == null || DetailList.Count <= 0)
            {
                return 0;
            }

            // Brand is matched by exact string equality, with no prefix rule.
            var query = from detail in DetailList where detail.brand == brandname && (detail.specpriceflag == 0 || detail.specpriceflag == (int)GoodsPromResuleType.DiscountP) select new { c = detail.qty };
            var qtysum = from c in query select c.c;

            return qtysum.Sum();
        }

        /// <summary>
        /// 根据单品促销,获取销售明细中已发生该单品的且是灵活单品数
        /// </summary>
        private decimal GetSpec5SaledNum(string productid)
        {
            if (DetailList == null || DetailList.Count <= 0)
            {
                return 0;
            }

            // Same sum as GetSpec3SaledNum, but over lines flagged 0 or Parity, which is the set
            // IsParity counts.
            var query = from detail in DetailList where detail.productid == productid && (detail.specpriceflag == 0 || detail.specpriceflag == (int)GoodsPromResuleType.Parity) select new { c = detail.qty };
            var qtysum = from c in query select c.c;

            return qtysum.Sum();
        }

        /// <summary>
        /// 根据类别促销,获取销售明细中已发生该单品的且是灵活类别数
        /// </summary>
        private decimal GetSpec5SaledNumByType(string typecode)
        {
            if (DetailList == null || DetailList.Count <= 0)
            {
                return 0;
            }

            // Uses the same prefix match on category code as GetSpec3SaledNumByType, with Parity
            // in place of DiscountP.
            var query = from detail in DetailList from type in TypeList where detail.typeid == type.typeid && type.code.StartsWith(typecode) && (detail.specpriceflag == 0 || detail.specpriceflag == (int)GoodsPromResuleType.Parity) select new { c = detail.qty };
            var qtysum = from c in query select c.c;

            return qtysum.Sum();
        }

        /// <summary>
        /// 根据品牌促销,获取销售明细中已发生该单品的且是灵活品牌数
        /// </summary>
        private decimal GetSpec5SaledNumByBrand(string brandname)
        {
            if (DetailList == null || DetailList.Count <= 0)
            {
                return 0;
            }

            // Exact brand match over lines flagged 0 or Parity.
            var query = from detail in DetailList where detail.brand == brandname && (detail.specpriceflag == 0 || detail.specpriceflag == (int)GoodsPromResuleType.Parity) select new { c = detail.qty };
            var qtysum = from c in query select c.c;

            return qtysum.Sum();
        }

        /// <summary>
        /// 根据单品促销,获取销售明细中已发生该单品的且是单品特价
        /// </summary>
        private decimal GetLimitSaledNum(string productid)
        {
            if (DetailList == null || DetailList.Count <= 0)
            {
                return 0;
            }

            // Only lines already flagged SpecPriceLimit count toward a special-price cap; lines
            // flagged 0 do not, unlike the DiscountP and Parity sums.
            var query = from detail in DetailList where detail.productid == productid && (detail.specpriceflag == (int)GoodsPromResuleType.SpecPriceLimit) select new { c = detail.qty };
            var qtysum = from c in query select c.c;

            return qtysum.Sum();
        }

        /// <summary>
        /// 根据类别促销,获取销售明细中已发生该类别的且是类别特价
        /// </summary>
        private decimal GetLimitSaledNumByType(string typecode)
        {
            if (DetailList == null || DetailList.Count <= 0)
            {
                return 0;
            }

            // Sums SpecPriceLimit lines across the whole category prefix, so every product in it
            // shares the cap.
            var query = from detail in DetailList from type in TypeList where detail.typeid == type.typeid && type.code.StartsWith(typecode) && (detail.specpriceflag == (int)GoodsPromResuleType.SpecPriceLimit) select new { c = detail.qty };
            var qtysum = from c in query select c.c;

            return qtysum.Sum();
        }

        /// <summary>
        /// 根据品牌促销,获取销售明细中已发生该品牌的且是品牌特价
        /// </summary>
        private decimal GetLimitSaledNumByBrand(string brandname)
        {
            if (DetailList == null || DetailList.Count <= 0)
            {
                return 0;
            }

            // Every product with this exact brand name shares this cap.
            var query = from detail in DetailList where detail.brand == brandname && (detail.specpriceflag == (int)GoodsPromResuleType.SpecPriceLimit) select new { c = detail.qty };
            var qtysum = from c in query select c.c;

            return qtysum.Sum();
        }

        #endregion

        #region 最后一单品

        /// <summary>
        /// 根据单品促销,获取销售明细中已发生该单品的数量，判断是否整除
        /// </summary>
        private bool IsParity(decimal beginNum, string productid, decimal newQty, int itemtype)
        {
            // A beginNum of 0 or less means no multiple is required, and it also avoids a modulo
            // by zero below.
            if (beginNum <= 0)
            {
                return true;
            }

            decimal currentQty = 0;
            // The productid parameter carries a product id, category code or brand name depending
            // on itemtype; any other itemtype leaves currentQty at 0.
            switch (itemtype)
            {
                case (int)GoodsOpenPromParityItemType.Product:
                    currentQty = GetSpec5SaledNum(productid);
                    break;
                case (int)GoodsOpenPromParityItemType.Type:
                    currentQty = GetSpec5SaledNumByType(productid);
                    break;
                case (int)GoodsOpenPromParityItemType.Brand:
                    currentQty = GetSpec5SaledNumByBrand(productid);
                    break;
            }

            // True when the quantity already on the sale plus newQty is an exact multiple of
            // beginNum. With beginNum 3, 2 sold plus 1 new gives 3, which is true; 3 sold plus 1
            // new gives 4, which is false. newQty is added even when the line is already in
            // DetailList.
            if ((currentQty + newQty) % beginNum == 0)
            {
                return true;
            }
            return false;
        }

        #endregion
    }
}
