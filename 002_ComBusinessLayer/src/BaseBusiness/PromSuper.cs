/*
 * Serves as the base for promotion calculators, holding the member, the sale lines, the promotion
 * tables and shared helpers. LoadProm pulls the cached promotion masters, details, gift rows,
 * excluded items and product types from CommBusiness. It also fixes the member type, time, date
 * and weekday once, so later matching uses those values. GetPromotion runs four overridable stages
 * in order: product, category, brand and then whole store. Each stage is wrapped so that an
 * exception is logged and the next stage still runs. Derived classes override GetResult and the
 * stages, and build PromotionInfo objects with AutoCopy, SetPromDetail and SetPromFree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SeviceLayer;
using Models.DBModels;
using static ComBusinessLayer.BaseBusiness.DBBusiness;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 商品促销业务超类
    /// </summary>
    public class PromSuper
    {
        /// <summary>
        /// 会员
        /// </summary>
        public MemberInfoModel Member;

        /// <summary>
        /// 小票列表
        /// </summary>
        public List<t_sale_detail_Model> DetailList;

        /// <summary>
        /// Product category rows, filled by LoadProm from CommBusiness.productTypes.
        /// </summary>
        public List<t_bi_type_Model> TypeList;

        /// <summary>
        /// 会员种类
        /// </summary>
        public string PromVipTypeID = "";

        /// <summary>
        /// 当前星期
        /// </summary>
        public string CurrentWeek = "";

        /// <summary>
        /// 促销单类型 1为买赠 2为折扣
        /// </summary>
        public int PromBillType = 0;

        /// <summary>
        /// 当前时间
        /// </summary>
        public DateTime CurrentPromTime;

        /// <summary>
        /// 当前日期
        /// </summary>
        public DateTime CurrentPromDate;

        /// <summary>
        /// 可用的促销
        /// </summary>
        public List<PromotionInfo> OKPromotionList;

        /// <summary>
        /// 已算过指定相关的促销商品列表，用于移除dlist
        /// </summary>
        public List<string> ProdPromProductList;

        /// <summary>
        /// 是否会员模式
        /// </summary>
        public bool HasMember = false;

        /// <summary>
        /// 促销单
        /// </summary>
        public List<t_mp_pt_master_Model> PromMaster;

        /// <summary>
        /// 促销单-商品条件
        /// </summary>
        public List<t_mp_pt_detail_Model> PromDetail;

        /// <summary>
        /// 商品促销-优惠
        /// </summary>
        public List<t_mp_pt_free_Model> PromFree;

        /// <summary>
        /// 无效的商品选参数
        /// </summary>
        public List<t_mp_pt_item_Model> promInvalidItem;

        /// <summary>
        /// 加载处理促销的条件
        /// </summary>
        public void LoadProm()
        {
            // Both result lists are created fresh on each load, so a second call drops the
            // promotions and product codes gathered earlier.
            this.OKPromotionList = new List<PromotionInfo>();
            this.ProdPromProductList = new List<string>();
            this.PromMaster = CommBusiness.promMaster;
            this.PromDetail = CommBusiness.promDetail;
            this.PromFree = CommBusiness.promFree;
            this.promInvalidItem = CommBusiness.promInvalidItem;
            this.TypeList = CommBusiness.productTypes;
            // These values are read only here, so an instance kept for a long time keeps matching
            // against the clock as it was at load time.
            this.PromVipTypeID = this.GetVipTypeID();
            this.CurrentPromTime = this.GetPromTime();
            this.CurrentPromDate = this.GetPromDate();
            this.CurrentWeek = this.GetPromWeekDay();
            this.HasMember = this.Member != null;
        }

        /// <summary>
        /// 返回促销中某商品的折扣值
        /// </summary>
        public virtual object[] GetResult(t_sale_detail_Model detail)
        {
            // The base versions return null; only an overriding class gives a result.
            return null;
        }

        /// <summary>
        /// 返回促销中某商品的折扣值
        /// </summary>
        public virtual object[] GetResult(t_sale_detail_Model detail, int type)
        {
            return null;
        }

        /// <summary>
        /// 返回促销中的优惠金额
        /// </summary>
        public virtual object GetResult(decimal amount)
        {
            return null;
        }

        /// <summary>
        /// 返回买赠的赠送商品
        /// </summary>
        public virtual object GetResult()
        {
            return null;
        }

        /// <summary>
        /// 获取促销
        /// </summary>
        public virtual void GetPromotion()
        {
            // Without both promotion tables nothing is evaluated, and OKPromotionList stays empty.
            if (!this.HasProm()) return;
            try
            {
                //1
                this.GetPromByProduct();
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("PromSuper.GetPromotion [" + PromBillType + "] GetPromByProduct异常：" + ex.ToString());
            }

            // Each code listed by the product stage removes only the first sale line with that
            // productid, so stages 2 and 3 no longer see that line. Further lines with the same
            // productid remain unless the code appears again.
            if (this.ProdPromProductList.Count > 0)
            {
                foreach (String pcode in ProdPromProductList)
                {
                    t_sale_detail_Model testd = this.DetailList.FirstOrDefault(c => c.productid == pcode);
                    if (testd != null)
                    {
                        this.DetailList.Remove(testd);
                    }
                }
            }

            // Each stage has its own try/catch, so a failure is logged with PromBillType and the
            // later stages still run on whatever the earlier ones left.
            try
            {
                //2 
                this.GetPromByProductType();
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("PromSuper.GetPromotion [" + PromBillType + "] GetPromByProductType异常：" + ex.ToString());
            }

            try
            {
                //3
                this.GetPromByBrand();
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("PromSuper.GetPromotion [" + PromBillType + "] GetPromByBrand异常：" + ex.ToString());
            }
            
            //4
            if (this.OKPromotionList.Count <= 0)
            {
                try
                {
                    this.GetPromByALL();
                }
                catch (Exception ex)
                {
                    Log4NetService.NotesToFile("PromSuper.GetPromotion [" + PromBillType + "] GetPromByALL异常：" + ex.ToString());
                }
            }
        }

        #region 特殊设置方法

        /// <summary>
        /// 获取当前时间(不包括日期)
        /// </summary>
        public DateTime GetPromTime()
        {
            // The date part is fixed at 1970-01-01 and seconds are dropped, so only hour and
            // minute count; for example, 14:37:52 becomes 1970-01-01 14:37:00.
            DateTime dt = new DateTime(1970, 1, 1, DateTime.Now.Hour, DateTime.Now.Minute, 0);
            return dt;
        }

        /// <summary>
        /// 获取当前日期
        /// </summary>
        public DateTime GetPromDate()
        {
            DateTime dt = DateTime.Now;
            // Midnight of today, so comparisons with startdate and enddate ignore the time of day.
            DateTime cdate = new DateTime(dt.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
            return cdate;
        }

        /// <summary>
        /// 获取当前星期
        /// </summary>
        public string GetPromWeekDay()
        {
            // DayOfWeek runs from Sunday as 0 to Saturday as 6, giving a one-character string such
            // as "3" for Wednesday, which is then searched for in effectday.
            int currentday = Convert.ToInt16(DateTime.Now.DayOfWeek);
            return currentday.ToString();
        }

        /// <summary>
        /// 获取促销商品的VipTypeid
        /// </summary>
        public String GetVipTypeID()
        {
            // Without a member the type is empty.
            if (this.Member != null) return this.Member.typeid;
            return "";
        }

        /// <summary>
        /// 返回小票某行的类别编码
        /// </summary>
        public String GetTypeCode(String typeid)
        {
            // An unknown type id yields an empty code.
            t_bi_type_Model typed = ProductBusiness.QueryType(typeid);
            if (typed == null) return "";
            return typed.code;
        }

        #endregion

        /// <summary>
        /// 业务是否可用 无可用条件或商品不可用 返回false
        /// </summary>
        /// <returns>是否处理</returns>
        public virtual Boolean HasProm()
        {
            // Both the masters and the detail rows must hold at least one entry.
            if (this.PromMaster == null || this.PromMaster.Count <= 0) return false;
            if (this.PromDetail == null || this.PromDetail.Count <= 0) return false;
            return true;
        }

        /// <summary>
        /// 1. 处理产品促销
        /// </summary>
        public virtual void GetPromByProduct()
        {
        }

        /// <summary>
        /// 2. 处理产品类别促销
        /// </summary>
        public virtual void GetPromByProductType()
        {
        }

        /// <summary>
        /// 3. 处理品牌促销
        /// </summary>
        public virtual void GetPromByBrand()
        {
        }

        /// <summary>
        /// 4. 处理全部商品促销
        /// </summary>
        public virtual void GetPromByALL()
        {
        }

        /// <summary>
        /// 复制Master 设置促销明细
        /// </summary>
        public PromotionInfo SetPromDetail(PromotionInfo master)
        {
            // A null master is returned as null without any lookup.
            if (master != null)
            {
                // Detail rows link to the master by mbillid, and the DeepClone result of the
                // matches is attached.
                List<t_mp_pt_detail_Model> pdlist = this.PromDetail.FindAll(c => c.mbillid == master.billid);
                master.DetailList = pdlist.DeepClone();//深冻
            }
            return master;
        }

        /// <summary>
        /// 复制Master 设置促销赠送
        /// </summary>
        public PromotionInfo SetPromFree(PromotionInfo master)
        {
            if (master != null)
            {
                // Gift rows link to the master through fbillid instead.
                List<t_mp_pt_free_Model> pflist = this.PromFree.FindAll(c => c.fbillid == master.billid);
                master.FreeList = pflist.DeepClone();//深冻
            }
            return master;
        }

        /// <summary>
        /// 复制促销主体
        /// </summary>
        public PromotionInfo AutoCopy(t_mp_pt_master_Model master)
        {
            // Every public property of the master type that can be both read and written is copied
            // by reflection. The PropertyInfo objects come from t_mp_pt_master_Model, so SetValue
            // on pinfo requires PromotionInfo to be that type or derive from it. Fields are not
            // copied, and reference values are assigned as they are.
            PromotionInfo pinfo = new PromotionInfo();
            Type objectType = typeof(t_mp_pt_master_Model);
            var objectProperties = objectType.GetProperties();
            foreach (var property in objectProperties)
            {
                if (property.CanRead && property.CanWrite)
                {
                    //获取值
                    object value = property.GetValue(master, null);
                    //设置值
                    property.SetValue(pinfo, value, null);
                }
            }
            return pinfo;
        }

        /// <summary>
        /// 移除无效商品
        /// </summary>
        public List<t_sale_detail_Model> ReGetDetailList(List<t_sale_detail_Model> dlist)
        {
            // Exclusion applies only when promotionitemset is 1; with null or any other value, the
            // whole list goes through.
            int? promItemSet = CommBusiness.systemParam.promotionitemset;
            //无效商品不参加促销
            if (promItemSet == 1 && this.promInvalidItem != null && this.promInvalidItem.Count > 0)
            {
                //去除不允许商品
                var newlist = dlist.Where(c => !this.promInvalidItem.Exists(t => t.productid == c.productid));
                if (newlist != null && newlist.Count() > 0)
                {
                    return newlist.ToList().DeepClone();//深冻
                }
                // If every line is excluded, a new empty list is returned.
                return new List<t_sale_detail_Model>();
            }
            // Without exclusion, the DeepClone result of the full input is returned.
            return dlist.DeepClone();//深冻
        }

    }
}
