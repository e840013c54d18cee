/*
 * Works out the discount rate for one sale line by comparing the line's own discount with the
 * discount promotions that apply now. The constructor stores the member and sale lines and then
 * calls LoadProm, which captures the promotion tables, clock and member state that GetResult later
 * filters against. GetResult joins promotion masters to their detail rows and keeps those of bill
 * type 2 that match today's date, time, weekday, member rules and the line's product, category,
 * brand or whole store. It returns the lower of the line discount and the best match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Models.DBModels;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 商品折扣业务类 
    /// </summary>
    public class PromDiscount : PromSuper
    {
        /// <summary>
        /// 当前折扣类使用的基本参数
        /// </summary>
        public PromDiscount(MemberInfoModel member, List<t_sale_detail_Model> list)
        {
            // Member must be set before LoadProm runs, because LoadProm derives PromVipTypeID and
            // HasMember from it.
            this.Member = member;
            this.DetailList = list;
            this.LoadProm();
        }

        /// <summary>
        /// 返回商品的最终折扣 (以小票折扣与符合条件的促销中最低折扣两者中较低者为准)
        /// </summary>
        public override object[] GetResult(t_sale_detail_Model detail)
        {
            Decimal result = detail.discount;
            // With no promotion masters or detail rows loaded, the line keeps its own discount
            // unchanged.
            if (!this.HasProm()) return new object[1] { result };

            //类型编码(减少判断次数)
            string typecode = GetTypeCode(detail.typeid);

            //取出与商品相关的Master及Detail表并集
            var newlist = from pmaster in this.PromMaster
                          join pdetail in this.PromDetail on pmaster.billid equals pdetail.mbillid
                          select new
                          {
                              pmaster = pmaster,
                              pdetail = pdetail
                          };

            //筛选出符合条件的数据        
            var alist = from a in newlist
                        where this.CurrentPromDate >= a.pmaster.startdate && this.CurrentPromDate <= a.pmaster.enddate
                            && this.CurrentPromTime >= a.pmaster.newstarttime && this.CurrentPromTime <= a.pmaster.newendtime
                            && a.pmaster.effectday.Contains(this.CurrentWeek) && a.pmaster.billtype == 2
                            && (a.pmaster.salebound == 1 || (a.pmaster.salebound == 0 && (a.pmaster.viptypeid == this.PromVipTypeID || (a.pmaster.viptypeid == "0" && this.HasMember))))
                            && ((a.pmaster.itemtype == 0 && a.pdetail.productid == detail.productid)
                                || (a.pmaster.itemtype == 1 && typecode.StartsWith(a.pdetail.productcode))
                                || (a.pmaster.itemtype == 2 && a.pdetail.productname == detail.brand)
                                || (a.pmaster.itemtype == 3))//全场折扣
                        select new
                        {
                            // The filter above works as follows. With salebound 1, any customer
                            // may use the row. With salebound 0, the member's type must equal
                            // viptypeid, or viptypeid must be "0" with a member present. itemtype
                            // 0 matches the product id, 1 matches when the line's category code
                            // starts with productcode, 2 matches the brand name, and 3 matches
                            // every line.
                            billtype = a.pmaster.billtype,//单据类型
                            salebound = a.pmaster.salebound,//特价商品是否参加促销
                            itemtype = a.pmaster.itemtype,//促销类型
                            updatetime = a.pmaster.updatetime,//更新时间
                            createtime = a.pmaster.createtime,//创建时间
                            discount = a.pdetail.discount//优惠率
                        };

            //排序
            var o = from c in alist
                    orderby c.discount, c.itemtype, c.salebound, c.updatetime descending
                    select c;

            //条件一样时，不管有多少条，只取折扣最低那条来进行处理
            decimal teDisCount = 100;
            // If no row qualifies, teDisCount stays 100 and itemType stays 0, so the check below
            // only lowers a line discount that is above 100.
            int itemType = 0;
            // The order puts the lowest discount first; ties are broken by the lower itemtype and
            // salebound and then the latest update. Only the first row this product may use is taken.
            foreach (var item in o)
            {
                if (item.itemtype != 0 && detail.ProductInfo.promotionflag != 1) continue;//非指定商品须为促销商品
                teDisCount = item.discount;
                itemType = item.itemtype;
                break;//只取折扣最低一单
            }
            if (itemType == 0 //指定商品时
                || detail.ProductInfo.promotionflag == 1)//其它条件时须为促销商品
            {
                // Example: the line discount is 95, there is a category row at 80 and a product
                // row at 90, and promotionflag is 0. The 80 row is skipped above, and the 90 row
                // is taken with itemType 0, so the result becomes 90.
                if (teDisCount < result) result = teDisCount;
            }

            return new object[1] { result };
        }

    }
}
