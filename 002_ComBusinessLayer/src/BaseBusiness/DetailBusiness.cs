/*
 * Builds, adjusts, stores and reads sale detail rows in the local SQLite table t_sale_detail.
 * ProductModelChangeDetail turns a product record into a detail row, and NewDetail and
 * BagToSaleDetail reuse it. DetailCalc and CalcPoint change amounts and member points on those row
 * objects in place before they are written. Writes go through DbHelper, either as single
 * statements or, for the list inserts, inside one transaction on the connection from
 * DbHelper.getConnection, so a failing row rolls back the batch. GetServerDetailBySaleID sends its
 * query to the server through ClientSynBusiness instead of reading the local database.
 */
using Models.DBModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer;
using SeviceLayer.DbService;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SQLite;
using System.Linq;
using ComBusinessLayer.IBaseBusiness;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// Implements IDetailBusiness and holds no fields, so each call depends only on its arguments
    /// and on the static state reached through CommBusiness, DbHelper and the other business
    /// classes it calls.
    /// </summary>
    public class DetailBusiness : IDetailBusiness
    {
        /// <summary>
        /// 将商品信息转换为销售明细
        /// </summary>
        public t_sale_detail_Model ProductModelChangeDetail(t_bi_product_Model model)
        {
            // Each call returns a new detail object. qty starts at 1 and rrprice starts equal to
            // sellprice; NewDetail overwrites both afterwards with order values.
            var detail = new t_sale_detail_Model();
            // Field names differ between the two models: barcode goes to productcode, code to
            // productno, size to spec, and vendorid/vendorname to supid/supname.
            detail.productid = model.productid;
            detail.productcode = model.barcode;
            detail.productname = model.name;
            detail.typeid = model.typeid;
            detail.unit = model.unit;
            detail.sellprice = model.sellprice;
            detail.rrprice = model.sellprice;
            // createtime comes from CommBusiness.GetDateTimeNow and is later stored as given,
            // while every insert and update writes updatetime from System.DateTime.Now at the
            // moment of the call.
            detail.createtime = CommBusiness.GetDateTimeNow();
            detail.qty = 1;
            // A pricetype of 0 is stored as 1; any other value is copied unchanged, so 2 stays 2.
            detail.pricetype = model.pricetype == 0 ? 1 : model.pricetype;
            detail.itemtype = model.itemtype;
            detail.productno = model.code;
            detail.name = model.typename;        // 传递函数，使用typename即类别名称
            detail.typename = model.typename;          // 真正的类别名称
            detail.brand = model.brandname;            // 品牌
            detail.supid = model.vendorid;             // 供应商代码
            detail.supname = model.vendorname;         // 供应商名称
            detail.spec = model.size;
            detail.colorsizeflag = model.colorsizeflag;
            // A null promotionflag on the product becomes 1; a set value, including 0, is copied
            // as is.
            detail.promotionflag = model.promotionflag == null ? 1 : model.promotionflag.Value;
            // spid and sid come from CommBusiness rather than from the product; ReplaceDetail and
            // several reads key on these values, so they must match what later queries pass.
            detail.spid = CommBusiness.GetSPID();
            detail.sid = CommBusiness.GetSID();
            detail.imageurl = model.imageurl;
            detail.specid = model.specid;

            // Color and size are copied only when GetColorSizeFlag returns exactly "1", and each
            // pair only when its code is not blank; otherwise the color and size fields keep the
            // values a new model starts with.
            if (CommBusiness.GetColorSizeFlag() == "1")
            {
                if (!string.IsNullOrWhiteSpace(model.colorcode))
                {
                    detail.colorid = model.colorcode;
                    detail.colorname = model.colorname;
                }
                if (!string.IsNullOrWhiteSpace(model.sizecode))
                {
                    detail.sizeid = model.sizecode;
                    detail.sizename = model.sizename;
                }
            }

            detail.ProductInfo = new t_bi_product_Model();
            // ProductInfo carries the product with the row; CalcPoint reads it and queries the
            // product table only when it is null.
            detail.ProductInfo = model.DeepClone();
            return detail;
        }
        /// <summary>
        /// 销售明细计算
        /// 抹零
        /// </summary>
        /// <returns></returns>
        public t_sale_detail_Model DetailCalc(t_sale_detail_Model Model)
        {
            // With any AmountHandleType other than "1" this method changes nothing and returns the
            // same object.
            if (CommBusiness.systemParam.AmountHandleType == "1")  // 明细汇总时抹零
            {
                decimal tmpRoundamt = AmountHandleBusiness.AmountHandle(Model.rramt);  // 获取需要抹的零头
                // Example: if AmountHandle returns 0.07 for an rramt of 12.37, rramt becomes 12.30
                // and roundamt 0.07. A result of 0 leaves both fields untouched, so a roundamt set
                // earlier survives.
                if (tmpRoundamt != 0)
                {
                    decimal rramt = Model.rramt - tmpRoundamt;
                    Model.rramt = rramt;
                    Model.roundamt = tmpRoundamt;
                }
            }
            // The argument is modified in place and the same reference is returned.
            return Model;
        }

        /// <summary>
        /// 单条记录插入
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool InsertDetail(t_sale_detail_Model model)
        {
            // The column list and the @name list must stay in the same order and count. The same
            // column set appears in the two batch inserts and in ReplaceDetail, so a new column
            // has to be added in all four statements and parameter arrays.
            string sql =
    @"insert into t_sale_detail (
 spid,sid,saleid,productid,productcode,productname,typeid,unit,spec,colorid,colorname,sizeid,sizename,qty,costprice,sellprice,discount,
rrprice,rramt,batchno,birthdate,vialddate,presentflag,presentid,presentname,salesid,salesname,saleductamt,operid,opername,addpoint,specid,
specpriceflag,bxxpxxflag,productfalg,saleno,createtime,productno,name,brand,supid,supname,itemtype,typename,roundamt,promotionflag,updatetime
) values (
 @spid,@sid,@saleid,@productid,@productcode,@productname,@typeid,@unit,@spec,@colorid,@colorname,@sizeid,@sizename,@qty,@costprice,
 @sellprice,@discount,@rrprice,@rramt,@batchno,@birthdate,@vialddate,@presentflag,@presentid,@presentname,@salesid,@salesname,@saleductamt,
 @operid,@opername,@addpoint,@specid,@specpriceflag,@bxxpxxflag,@productfalg,@saleno,@createtime,@productno,@name,@brand,@supid,@supname,@itemtype,@typename,@roundamt,@promotionflag,@updatetime
);select last_insert_rowid() from t_sale_detail;";

            // Parameters are bound by name, so their order in the array does not matter, but each
            // @name in the SQL needs an entry here.
            SQLiteParameter[] parameters =
            {          
    new SQLiteParameter("@spid",model.spid),
         new SQLiteParameter("@sid",model.sid),
         new SQLiteParameter("@saleid",model.saleid),
         new SQLiteParameter("@productid",model.productid),
         new SQLiteParameter("@productcode",model.productcode),
         new SQLiteParameter("@productname",model.productname),
         new SQLiteParameter("@typeid",model.typeid),
         new SQLiteParameter("@unit",model.unit),
         new SQLiteParameter("@spec",model.spec),
         new SQLiteParameter("@colorid",model.colorid),
         new SQLiteParameter("@colorname",model.colorname),
         new SQLiteParameter("@sizeid",model.sizeid),
         new SQLiteParameter("@sizename",model.sizename),
         new SQLiteParameter("@qty",model.qty),
         new SQLiteParameter("@costprice",model.costprice),
         new SQLiteParameter("@sellprice",model.sellprice),
         new SQLiteParameter("@discount",model.discount),
         new SQLiteParameter("@rrprice",model.rrprice),
         new SQLiteParameter("@rramt",model.rramt),
         new SQLiteParameter("@batchno",model.batchno),
         new SQLiteParameter("@birthdate",model.birthdate),
         new SQLiteParameter("@vialddate",model.vialddate),
         new SQLiteParameter("@presentflag",model.presentflag),
         new SQLiteParameter("@presentid",model.presentid),
         new SQLiteParameter("@presentname",model.presentname),
         new SQLiteParameter("@salesid",model.salesid),
         new SQLiteParameter("@salesname",model.salesname),
         new SQLiteParameter("@saleductamt",model.saleductamt),
         new SQLiteParameter("@operid",model.operid),
         new SQLiteParameter("@opername",model.opername),
         new SQLiteParameter("@addpoint",model.addpoint),
         new SQLiteParameter("@specid",model.specid),
         new SQLiteParameter("@specpriceflag",model.specpriceflag),
         new SQLiteParameter("@bxxpxxflag",model.bxxpxxflag),
         new SQLiteParameter("@productfalg",model.productfalg),
         new SQLiteParameter("@saleno",model.saleno),
         new SQLiteParameter("@createtime",model.createtime),
         new SQLiteParameter("@productno",model.productno),
         new SQLiteParameter("@name",model.name),
         new SQLiteParameter("@brand",model.brand),
         new SQLiteParameter("@supid",model.supid),
         new SQLiteParameter("@supname",model.supname),
         new SQLiteParameter("@itemtype",model.itemtype),
         new SQLiteParameter("@typename",model.typename),
         new SQLiteParameter("@roundamt",model.roundamt),
         new SQLiteParameter("@promotionflag",model.promotionflag),
         new SQLiteParameter("@updatetime",System.DateTime.Now)
     };
            // The method returns whatever DbHelper.ExecuteSql reports for this statement.
            return DbHelper.ExecuteSql(sql, parameters);
        }

        /// <summary>
        /// 根据销售模型，商品金额，促销计算
        /// </summary>
        /// <param name="detail"></param>
        /// <returns></returns>
        public t_sale_detail_Model Calculate(t_sale_detail_Model detail)
        {
            return detail;
        }

        public bool delt_sale_detail(t_sale_detail_Model model)
        {
            // Matches saleid, saleno and spid taken from the given row but not productid, so every
            // line of that sale with the same saleno is removed, not just this one row.
            string strsql = "delete from t_sale_detail where saleid = @saleid and saleno = @saleno and spid = @spid";
            SQLiteParameter[] parameters =
            {
                new SQLiteParameter("@saleid", model.saleid),
                new SQLiteParameter("@saleno", model.saleno),
                new SQLiteParameter("@spid", model.spid)
            };
            return DbHelper.ExecuteSql(strsql, parameters);
        }

        /// <summary>
        /// 按单号删除明细
        /// </summary>
        /// <param name="saleid"></param>
        public void deltdetails(string saleid)
        {
            // spid comes from CommBusiness.systemParam, not from a row, and sid is not part of the
            // filter, so every row for that saleid under the current spid is removed; the result
            // of ExecuteSql is discarded.
            string strsql = "delete from t_sale_detail where saleid = @saleid and spid = @spid";
            SQLiteParameter[] parameters =
            {
                new SQLiteParameter("@saleid", saleid),
                new SQLiteParameter("@spid", CommBusiness.systemParam.spid)
            };
            DbHelper.ExecuteSql(strsql, parameters);
        }

        /// <summary>
        /// 更新赊销转销单据明细
        /// </summary>
        /// <param name="NewSaleid"></param>
        /// <param name="OldSaleid"></param>
        /// <returns></returns>
        public bool DetailTurnRegister(string NewSaleid, string OldSaleid)
        {
            // Moves every detail row from OldSaleid to NewSaleid with no spid or sid condition; if
            // no row has OldSaleid, nothing changes.
            string strsql = "update t_sale_detail set saleid = @newsaleid where saleid = @oldsaleid";
            SQLiteParameter[] parameters =
            {
                new SQLiteParameter("@newsaleid", NewSaleid),
                new SQLiteParameter("@oldsaleid", OldSaleid)
            };
            return DbHelper.ExecuteSql(strsql, parameters);
        }

        /// <summary>
        /// 缓存明细信息再入库使用
        /// </summary>
        /// <param name="detailList"></param>
        /// <returns></returns>
        public bool ReplaceDetail(ObservableCollection<t_sale_detail_Model> detailList)
        {
            // Rows are matched on saleid, productid, saleno, sid and spid, all taken from the same
            // item. productid appears in both SET and WHERE, so it is written back unchanged and
            // cannot be moved to another product here. Items with no matching row update nothing
            // and are not inserted.
            string sql = "update t_sale_detail set productid=@productid,productcode=@productcode,productname=@productname,typeid=@typeid,unit=@unit,spec=@spec,colorid=@colorid,colorname=@colorname,sizeid=@sizeid,sizename=@sizename,qty=@qty,costprice=@costprice,sellprice=@sellprice,discount=@discount,rrprice=@rrprice,rramt=@rramt,batchno=@batchno,birthdate=@birthdate,vialddate=@vialddate,presentflag=@presentflag,presentid=@presentid,presentname=@presentname,salesid=@salesid,salesname=@salesname,saleductamt=@saleductamt,operid=@operid,opername=@opername,addpoint=@addpoint,specid=@specid,specpriceflag=@specpriceflag,bxxpxxflag=@bxxpxxflag,productfalg=@productfalg,saleno=@saleno,createtime=@createtime,productno=@productno,name=@name,brand=@brand,supid=@supid,supname=@supname,itemtype=@itemtype,typename=@typename,roundamt=@roundamt, promotionflag=@promotionflag, updatetime=@updatetime where saleid=@saleid and productid=@productid and saleno=@saleno and sid=@sid and spid=@spid";

            // One parameter array is built per item, and all of them are handed with the single
            // statement to the list overload of DbHelper.ExecuteSql; an empty collection passes an
            // empty list.
            List<SQLiteParameter[]> pListParam = new List<SQLiteParameter[]>();

            foreach (var detail in detailList)
            {
                SQLiteParameter[] parameters = {          
                new SQLiteParameter("@spid",detail.spid),
         new SQLiteParameter("@sid",detail.sid),
         new SQLiteParameter("@saleid",detail.saleid),
         new SQLiteParameter("@productid",detail.productid),
         new SQLiteParameter("@productcode",detail.productcode),
         new SQLiteParameter("@productname",detail.productname),
         new SQLiteParameter("@typeid",detail.typeid),
         new SQLiteParameter("@unit",detail.unit),
         new SQLiteParameter("@spec",detail.spec),
         new SQLiteParameter("@colorid",detail.colorid),
         new SQLiteParameter("@colorname",detail.colorname),
         new SQLiteParameter("@sizeid",detail.sizeid),
         new SQLiteParameter("@sizename",detail.sizename),
         new SQLiteParameter("@qty",detail.qty),
         new SQLiteParameter("@costprice",detail.costprice),
         new SQLiteParameter("@sellprice",detail.sellprice),
         new SQLiteParameter("@discount",detail.discount),
         new SQLiteParameter("@rrprice",detail.rrprice),
         new SQLiteParameter("@rramt",detail.rramt),
         new SQLiteParameter("@batchno",detail.batchno),
         new SQLiteParameter("@birthdate",detail.birthdate),
         new SQLiteParameter("@vialddate",detail.vialddate),
         new SQLiteParameter("@presentflag",detail.presentflag),
         new SQLiteParameter("@presentid",detail.presentid),
         new SQLiteParameter("@presentname",detail.presentname),
         new SQLiteParameter("@salesid",detail.salesid),
         new SQLiteParameter("@salesname",detail.salesname),
         new SQLiteParameter("@saleductamt",detail.saleductamt),
         new SQLiteParameter("@operid",detail.operid),
         new SQLiteParameter("@opername",detail.opername),
         new SQLiteParameter("@addpoint",detail.addpoint),
         new SQLiteParameter("@specid",detail.specid),
         new SQLiteParameter("@specpriceflag",detail.specpriceflag),
         new SQLiteParameter("@bxxpxxflag",detail.bxxpxxflag),
         new SQLiteParameter("@productfalg",detail.productfalg),
         new SQLiteParameter("@saleno",detail.saleno),
         new SQLiteParameter("@createtime",detail.createtime),
         new SQLiteParameter("@productno",detail.productno),
         new SQLiteParameter("@name",detail.name),
         new SQLiteParameter("@brand",detail.brand),
         new SQLiteParameter("@supid",detail.supid),
         new SQLiteParameter("@supname",detail.supname),
         new SQLiteParameter("@itemtype",detail.itemtype),
         new SQLiteParameter("@typename",detail.typename),
         new SQLiteParameter("@roundamt",detail.roundamt) ,
         new SQLiteParameter("@promotionflag",detail.promotionflag),
         new SQLiteParameter("@updatetime",System.DateTime.Now)
            };
                pListParam.Add(parameters);
            }

            return DbHelper.ExecuteSql(sql, pListParam);
        }

        /// <summary>
        /// 多条记录插入,批量新增 热敏小票
        /// </summary>
        /// <param name="detailList"></param>
        /// <returns></returns>
        public bool InsertDetail(ObservableCollection<t_sale_detail_Model> detailList)
        {
            // An empty list returns false without touching the database, and a null list throws at
            // this Count access.
            if (detailList.Count <= 0) return false;
            bool flag = false;

            // Uses the same columns as the single-row insert but without the trailing select,
            // because each row runs through its own command.
            string sql =
@"insert into t_sale_detail (
 spid,sid,saleid,productid,productcode,productname,typeid,unit,spec,colorid,colorname,sizeid,sizename,qty,costprice,sellprice,discount,
rrprice,rramt,batchno,birthdate,vialddate,presentflag,presentid,presentname,salesid,salesname,saleductamt,operid,opername,addpoint,specid,
specpriceflag,bxxpxxflag,productfalg,saleno,createtime,productno,name,brand,supid,supname,itemtype,typename,roundamt,promotionflag,updatetime
) values (
 @spid,@sid,@saleid,@productid,@productcode,@productname,@typeid,@unit,@spec,@colorid,@colorname,@sizeid,@sizename,@qty,@costprice,
 @sellprice,@discount,@rrprice,@rramt,@batchno,@birthdate,@vialddate,@presentflag,@presentid,@presentname,@salesid,@salesname,@saleductamt,
 @operid,@opername,@addpoint,@specid,@specpriceflag,@bxxpxxflag,@productfalg,@saleno,@createtime,@productno,@name,@brand,@supid,@supname,@itemtype,@typename,@roundamt,@promotionflag,@updatetime
);";

            // The connection comes from DbHelper and is not closed here; every insert in the loop
            // runs on it, so all of them fall inside the transaction begun on the next line.
            SQLiteConnection conn = DbHelper.getConnection();
            var myTrans = conn.BeginTransaction();
            try
            {
                foreach (var model in detailList)
                {
                    SQLiteParameter[] parameters =
                    {          
                new SQLiteParameter("@spid",model.spid),
         new SQLiteParameter("@sid",model.sid),
         new SQLiteParameter("@saleid",model.saleid),
         new SQLiteParameter("@productid",model.productid),
         new SQLiteParameter("@productcode",model.productcode),
         new SQLiteParameter("@productname",model.productname),
         new SQLiteParameter("@typeid",model.typeid),
         new SQLiteParameter("@unit",model.unit),
         new SQLiteParameter("@spec",model.spec),
         new SQLiteParameter("@colorid",model.colorid),
         new SQLiteParameter("@colorname",model.colorname),
         new SQLiteParameter("@sizeid",model.sizeid),
         new SQLiteParameter("@sizename",model.sizename),
         new SQLiteParameter("@qty",model.qty),
         new SQLiteParameter("@costprice",model.costprice),
         new SQLiteParameter("@sellprice",model.sellprice),
         new SQLiteParameter("@discount",model.discount),
         new SQLiteParameter("@rrprice",model.rrprice),
         new SQLiteParameter("@rramt",model.rramt),
         new SQLiteParameter("@batchno",model.batchno),
         new SQLiteParameter("@birthdate",model.birthdate),
         new SQLiteParameter("@vialddate",model.vialddate),
         new SQLiteParameter("@presentflag",model.presentflag),
         new SQLiteParameter("@presentid",model.presentid),
         new SQLiteParameter("@presentname",model.presentname),
         new SQLiteParameter("@salesid",model.salesid),
         new SQLiteParameter("@salesname",model.salesname),
         new SQLiteParameter("@saleductamt",model.saleductamt),
         new SQLiteParameter("@operid",model.operid),
         new SQLiteParameter("@opername",model.opername),
         new SQLiteParameter("@addpoint",model.addpoint),
         new SQLiteParameter("@specid",model.specid),
         new SQLiteParameter("@specpriceflag",model.specpriceflag),
         new SQLiteParameter("@bxxpxxflag",model.bxxpxxflag),
         new SQLiteParameter("@productfalg",model.productfalg),
         new SQLiteParameter("@saleno",model.saleno),
         new SQLiteParameter("@createtime",model.createtime),
         new SQLiteParameter("@productno",model.productno),
         new SQLiteParameter("@name",model.name),
         new SQLiteParameter("@brand",model.brand),
         new SQLiteParameter("@supid",model.supid),
         new SQLiteParameter("@supname",model.supname),
         new SQLiteParameter("@itemtype",model.itemtype),
         new SQLiteParameter("@typename",model.typename),
         new SQLiteParameter("@roundamt",model.roundamt),
         new SQLiteParameter("@promotionflag",model.promotionflag),
         new SQLiteParameter("@updatetime",System.DateTime.Now)
            };

                    // A new command is created per row on the shared connection; ExecuteScalar
                    // runs the insert, and its result is not used.
                    SQLiteCommand cmdOrderDtl = new SQLiteCommand(conn);
                    cmdOrderDtl.CommandText = sql;
                    cmdOrderDtl.Parameters.AddRange(parameters);

                    cmdOrderDtl.ExecuteScalar();
                }
                // The commit happens only after every row has been inserted, and flag becomes true
                // only after the commit succeeds.
                myTrans.Commit();
                flag = true;
            }
            catch (Exception ex)
            {
                // An exception from any row rolls back the rows this call already inserted and is
                // logged rather than rethrown, so callers see only false.
                myTrans.Rollback();
                flag = false;
                Log4NetService.NotesToFile("InsertDetail 组 异常:" + ex.ToString());
            }

            return flag;
        }

        /// <summary>
        /// 根据单号一，查询该单号的明细列表信息
        /// </summary>
        /// <param name="saleid"></param>
        /// <returns></returns>
        public List<T> GetdetaillistBysaleid<T>(string saleid)
        {
            // spid and sid are written into the text unquoted, and saleid is quoted after
            // EscapeSqlText. A null saleid is concatenated as an empty string, so the query
            // matches saleid = ''.
            string sql = "select * from t_sale_detail where spid = " + CommBusiness.GetSPID() + " and sid = " + CommBusiness.GetSID() + " and saleid = '" + EscapeSqlText(saleid) + "'";
            List<T> list = DbHelper.ExecuteList<T>(sql);
            return list;
        }

        /// <summary>
        /// 根据单号二，查询该单号的明细列表信息
        /// </summary>
        /// <param name="saleid"></param>
        /// <returns></returns>
        public List<T> GetPrnPreViewDetailList<T>(string saleid)
        {
            // Reads t_sale_detail_PrnPreView filtered only by saleid, with no spid or sid
            // condition.
            string sql = "select * from t_sale_detail_PrnPreView where saleid = '" + EscapeSqlText(saleid) + "'";
            List<T> list = DbHelper.ExecuteList<T>(sql);
            return list;
        }
        /// <summary>
        /// 根据单号三，查询该单号的明细列表信息
        /// </summary>
        /// <param name="billno"></param>
        /// <returns></returns>
        public List<T> GetDetailListByBillNo<T>(string billno)
        {
            // Joins detail to master on saleid and filters by the master's billno, so the caller
            // needs only the bill number. If several masters share that billno, the details of all
            // of them are returned.
            string sql = string.Format(@"select a.* from t_sale_detail a, t_sale_master b where a.saleid = b.saleid and b.billno = '{0}'", EscapeSqlText(billno));
            List<T> list = DbHelper.ExecuteList<T>(sql);
            return list;
        }

        /// <summary>
        /// 明细表积分计算
        /// </summary>
        public void CalcPoint(t_sale_master_Model master, ref ObservableCollection<t_sale_detail_Model> detailList, List<t_sale_payway_Model> salePaywayList)
        {
            // 没有会员
            if (master.status != 1) return;

            // 获取会员
            if (string.IsNullOrWhiteSpace(master.vipid)) return;

            /*统计积分交易金额，计算积分交易获取剩余
             * 1. 无须计算积分交易方式
             * 2. 剩余交易积分=交易方式合计积分交易金额/总交易金额。
             * 3. 单商品总积分=单商品总积分*剩余交易积分。
             */
            decimal salerate = 1;
            // salerate starts at 1 and is reduced only when there are payment lines and master.amt
            // is positive; that check also keeps the division below from dividing by zero.
            if (salePaywayList.Count > 0 && master.amt > 0)
            {
                // Sums rramt over payment lines whose pointflag is not 1, and salerate becomes 1
                // minus that sum over master.amt. Example: an amt of 100 with a 30 payment whose
                // pointflag is 0 gives 1 - 30/100 = 0.7.
                decimal salePointpayway = salePaywayList.Where(c => c.pointflag != 1).Sum(c => c.rramt);
                if (salePointpayway > 0)
                {
                    salerate = 1 - (salePointpayway / master.amt);
                }
            }

            /*非积分抵扣计算积分*/
            MemberBusiness memberBusiness = new MemberBusiness();
            ProductDBBusiness productDBBusiness = new ProductDBBusiness();

            Log4NetService.NotesToFile("memberBusiness.QueryVIP 开始");
            MemberInfoModel vipinfo = memberBusiness.QueryVIP<MemberInfoModel>(master.vipid);
            Log4NetService.NotesToFile("memberBusiness.QueryVIP 结束");
            // If no member record is found (null or id 0), the method returns early and every row
            // keeps its previous addpoint.
            if (vipinfo == null || vipinfo.id == 0) return;

            t_vip_type_Model viptype = memberBusiness.QueryMemberType<t_vip_type_Model>(vipinfo.typeid);
            // A member type that is null or has id 0 also ends the method before any row is
            // touched.
            if (viptype == null || viptype.id == 0) return;

            foreach (var detail in detailList)
            {
                t_bi_product_Model product = detail.ProductInfo;
                // Rows built by ProductModelChangeDetail already carry ProductInfo; other rows
                // fall back to a query by productid, and the result is passed on even if it is
                // null.
                if (product == null) product = productDBBusiness.QueryProduct(detail.productid);

                // Rows with a positive specpriceflag earn 0 points unless SpecialProPoint is
                // exactly "1".
                if (detail.specpriceflag > 0 && CommBusiness.systemParam.SpecialProPoint != "1")  // 特价商品是否可以积分
                {
                    detail.addpoint = 0;
                }
                else
                {
                    decimal pointsum = 0;
                    // If GetMemberPoint throws, pointsum stays 0 and the error is logged with the
                    // bill number and product name, so that row gets 0 points and the loop
                    // continues with the next row.
                    try
                    {
                        pointsum = memberBusiness.GetMemberPoint(vipinfo, viptype, product, detail.rramt, detail.qty);   // 积分商品金额
                        // Example: 12.345 points at a salerate of 0.7 is 8.6415, which rounds to
                        // 8.64. Math.Round with two digits uses banker's rounding on exact
                        // midpoints.
                        pointsum = Math.Round(pointsum * salerate, 2);
                    }
                    catch (Exception ex)
                    {
                        Log4NetService.NotesToFile("单据:[" + master.billno + "] 商品[" + detail.productname + "]积分计算异常:" + ex.Message);
                    }
                    // Writes into the row object itself, so the change shows through the caller's
                    // collection; the ref parameter is never reassigned.
                    detail.addpoint = pointsum;
                }
                
            }

            Log4NetService.NotesToFile("单据:[" + master.billno + "] 积分计算完成");
        }

        public List<t_sale_detail_Model> GetJKDPrintTypeData(t_sale_jkd_Model info)
        {
            // Totals per typename over detail rows of masters with status 1, with spid and sid
            // matched on both tables, billdate between logintime and logouttime inclusive, and
            // cashid equal to info.operid. The sum of rramt is returned in the saleductamt column
            // and the sum of qty*sellprice in rptsellamt, each cast to double. The dates are
            // compared as text in yyyy-MM-dd HH:mm:ss form, so the range holds only when billdate
            // is stored in that same form.
            string sql = " select b.typename as typename, cast(sum(b.qty) as double) as qty, cast(sum(b.rramt) as double) as saleductamt, cast(sum(b.qty * b.sellprice) as double) as rptsellamt " +
                                  "from t_sale_master a, t_sale_detail b " +
                                 "where a.spid = " + (info.spid) + " and a.sid = " + (info.sid) +
                                 "       and b.spid = " + (info.spid) + " and b.sid = " + (info.sid) +
                                 "       and a.saleid = b.saleid and a.status = 1 " +
                                 "       and a.billdate >= '" + info.logintime.ToString("yyyy-MM-dd HH:mm:ss") + "'" +
                                 "  and a.billdate <= '" + info.logouttime.ToString("yyyy-MM-dd HH:mm:ss") + "'" +
                                 "       and a.cashid = '" + EscapeSqlText(info.operid) + "' ";

            // Produces one result row per distinct typename, sorted by it; rows with a null
            // typename are grouped together.
            sql += " group by b.typename ";
            sql += " order by b.typename ";

            return DbHelper.ExecuteList<t_sale_detail_Model>(sql);
        }

        /// <summary>
        /// 获取服务端的单据
        /// </summary>
        /// <param name="saleid"></param>
        /// <returns></returns>
        public BusunessResult GetServerDetailBySaleID(string saleid)
        {
            // isSuccess becomes true only when the reply parses and ClientSynBusiness.isSuccess
            // accepts it. An empty reply leaves it false with an empty message.
            bool isSuccess = false;
            string message = "";

            List<t_sale_detail_Model> detailList = new List<t_sale_detail_Model>();

            // The filter uses spid and sid from CommBusiness, and rramt is also returned a second
            // time under the alias rramt_db.
            string sql = string.Format("select *, rramt as rramt_db from t_sale_detail where spid = {0} and sid = {1} and saleid = '{2}'", CommBusiness.GetSPID(), CommBusiness.GetSID(), EscapeSqlText(saleid));

            try
            {
                // The SQL text goes to ClientSynBusiness.Query instead of the local SQLite file;
                // any exception from the call or from parsing ends up in message.
                string jsonstr = ClientSynBusiness.Query(sql, 0, 0);

                if (!string.IsNullOrWhiteSpace(jsonstr))
                {
                    JObject jsonResult = (JObject)JsonConvert.DeserializeObject(jsonstr, ClientSynBusiness.JsonSeriSetting);

                    if (ClientSynBusiness.isSuccess(jsonResult))
                    {
                        isSuccess = true;

                        // A missing or blank data field keeps the empty list, so a successful
                        // reply can still yield no rows.
                        if (jsonResult["data"] != null && !string.IsNullOrWhiteSpace(jsonResult["data"].ToString()))
                        {
                            detailList = JsonConvert.DeserializeObject<List<t_sale_detail_Model>>(jsonResult["data"].ToString());
                        }
                    }
                    else
                    {
                        // On a rejected reply, the server's retmsg becomes the message. If retmsg
                        // is absent, the null access throws, and the catch stores that exception's
                        // message instead.
                        message = jsonResult["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }

            // The result wraps the flag, the message and the list; on any failure the list is the
            // empty one created at the start.
            return new BusunessResult(isSuccess, message, detailList);
        }

        public List<t_sale_detail_Model> GetJKDSaleDetailData(t_sale_jkd_Model info)
        {
            // Returns the raw detail rows behind GetJKDPrintTypeData, using the same master, spid,
            // sid, date and cashid filters but with no grouping.
            string sql = " select b.* " +
                                  "from t_sale_master a, t_sale_detail b " +
                                 "where a.spid = " + (info.spid) + " and a.sid = " + (info.sid) +
                                 "       and b.spid = " + (info.spid) + " and b.sid = " + (info.sid) +
                                 "       and a.saleid = b.saleid and a.status = 1 " +
                                 "       and a.billdate >= '" + info.logintime.ToString("yyyy-MM-dd HH:mm:ss") + "'" +
                                 "  and a.billdate <= '" + info.logouttime.ToString("yyyy-MM-dd HH:mm:ss") + "'" +
                                 "       and a.cashid = '" + EscapeSqlText(info.operid) + "' ";

            return DbHelper.ExecuteList<t_sale_detail_Model>(sql);
        }


        /// <summary>
        /// 把订单明细转销售单明细
        /// </summary>
        /// <param name="orderDetail"></param>
        /// <returns></returns>
        public t_sale_detail_Model NewDetail(t_mall_order_detail_Model orderDetail)
        {
            t_sale_detail_Model detail = new t_sale_detail_Model();

            // When productid is blank or no product is found, the row starts as an empty model
            // without the spid, sid, createtime, qty or defaults that ProductModelChangeDetail
            // fills in.
            if (!string.IsNullOrWhiteSpace(orderDetail.productid))
            {
                t_bi_product_Model model = DBBusiness.ProductBusiness.QueryProduct(orderDetail.productid);             
                if (model != null)
                    detail = ProductModelChangeDetail(model);
            }

            // These order values always overwrite the template: qty, sellprice and rramt come from
            // the order line, and rrprice takes the order's price rather than its sellprice.
            detail.productid = orderDetail.productid;
            detail.productname = orderDetail.productname;
            detail.qty = orderDetail.qty;
            detail.sellprice = orderDetail.sellprice;
            detail.rrprice = orderDetail.price;
            detail.rramt = orderDetail.amt;

            return detail;
        }

        /// <summary>
        /// 查询销售明细合计
        /// </summary>
        /// <param name="spid"></param>
        /// <param name="sid"></param>
        /// <param name="saleid"></param>
        /// <returns></returns>
        public decimal GetSaleDetailTotalRRAmt(int spid, int sid, string saleid)
        {
            decimal totalRRAmt = 0;

            // spid and sid are written unquoted from the arguments and saleid is quoted after
            // EscapeSqlText.
            string sql = string.Format("select sum(rramt) from t_sale_detail where spid = {0} and sid = {1} and saleid = '{2}'", spid, sid, EscapeSqlText(saleid));

            object result = DbHelper.ExecuteScalar(sql);

            // SUM over no matching rows yields NULL; whether DbHelper returns null or a value
            // whose text is blank, the total stays 0.
            if (result != null && !string.IsNullOrWhiteSpace(result.ToString()))
            {
                totalRRAmt = Convert.ToDecimal(result);
            }

            return totalRRAmt;
        }

        /// <summary>
        /// 销售明细保存
        /// </summary>
        /// <param name="detailList"></param>
        /// <param name="master"></param>
        /// <returns></returns>
        public bool InsertDetail(ObservableCollection<t_sale_detail_Model> detailList, t_sale_master_Model master)
        {
            bool flag = false;

            // Deletes by the master's sid and saleid, without spid, then inserts the list. Rows
            // are inserted with their own saleid and sid, so they replace the deleted lines only
            // when those match the master's. An empty list deletes every line and still commits
            // with true.
            string deleteQuery = "delete from t_sale_detail where sid = @sid and saleid = @saleid";

            string insertQuery = @"insert into t_sale_detail (
 spid,sid,saleid,productid,productcode,productname,typeid,unit,spec,colorid,colorname,sizeid,sizename,qty,costprice,sellprice,discount,
rrprice,rramt,batchno,birthdate,vialddate,presentflag,presentid,presentname,salesid,salesname,saleductamt,operid,opername,addpoint,specid,
specpriceflag,bxxpxxflag,productfalg,saleno,createtime,productno,name,brand,supid,supname,itemtype,typename,roundamt,promotionflag,updatetime
) values (
 @spid,@sid,@saleid,@productid,@productcode,@productname,@typeid,@unit,@spec,@colorid,@colorname,@sizeid,@sizename,@qty,@costprice,
 @sellprice,@discount,@rrprice,@rramt,@batchno,@birthdate,@vialddate,@presentflag,@presentid,@presentname,@salesid,@salesname,@saleductamt,
 @operid,@opername,@addpoint,@specid,@specpriceflag,@bxxpxxflag,@productfalg,@saleno,@createtime,@productno,@name,@brand,@supid,@supname,@itemtype,@typename,@roundamt,@promotionflag,@updatetime
);";


            SQLiteConnection conn = DbHelper.getConnection();

            // The delete and all inserts share one transaction, so a failure in any insert also
            // restores the deleted rows.
            var myTrans = conn.BeginTransaction();
            try
            {
                SQLiteCommand cmdDelOrder = new SQLiteCommand(conn);
                cmdDelOrder.CommandText = deleteQuery;
                cmdDelOrder.Parameters.AddWithValue("@sid", master.sid);
                cmdDelOrder.Parameters.AddWithValue("@saleid", master.saleid);
                cmdDelOrder.ExecuteNonQuery();

                Log4NetService.NotesToFile(master.billno + "预保存明细 delete完成");

                foreach (var model in detailList)
                {
                    SQLiteParameter[] parameters =
                    {          
                new SQLiteParameter("@spid",model.spid),
         new SQLiteParameter("@sid",model.sid),
         new SQLiteParameter("@saleid",model.saleid),
         new SQLiteParameter("@productid",model.productid),
         new SQLiteParameter("@productcode",model.productcode),
         new SQLiteParameter("@productname",model.productname),
         new SQLiteParameter("@typeid",model.typeid),
         new SQLiteParameter("@unit",model.unit),
         new SQLiteParameter("@spec",model.spec),
         new SQLiteParameter("@colorid",model.colorid),
         new SQLiteParameter("@colorname",model.colorname),
         new SQLiteParameter("@sizeid",model.sizeid),
         new SQLiteParameter("@sizename",model.sizename),
         new SQLiteParameter("@qty",model.qty),
         new SQLiteParameter("@costprice",model.costprice),
         new SQLiteParameter("@sellprice",model.sellprice),
         new SQLiteParameter("@discount",model.discount),
         new SQLiteParameter("@rrprice",model.rrprice),
         new SQLiteParameter("@rramt",model.rramt),
         new SQLiteParameter("@batchno",model.batchno),
         new SQLiteParameter("@birthdate",model.birthdate),
         new SQLiteParameter("@vialddate",model.vialddate),
         new SQLiteParameter("@presentflag",model.presentflag),
         new SQLiteParameter("@presentid",model.presentid),
         new SQLiteParameter("@presentname",model.presentname),
         new SQLiteParameter("@salesid",model.salesid),
         new SQLiteParameter("@salesname",model.salesname),
         new SQLiteParameter("@saleductamt",model.saleductamt),
         new SQLiteParameter("@operid",model.operid),
         new SQLiteParameter("@opername",model.opername),
         new SQLiteParameter("@addpoint",model.addpoint),
         new SQLiteParameter("@specid",model.specid),
         new SQLiteParameter("@specpriceflag",model.specpriceflag),
         new SQLiteParameter("@bxxpxxflag",model.bxxpxxflag),
         new SQLiteParameter("@productfalg",model.productfalg),
         new SQLiteParameter("@saleno",model.saleno),
         new SQLiteParameter("@createtime",model.createtime),
         new SQLiteParameter("@productno",model.productno),
         new SQLiteParameter("@name",model.name),
         new SQLiteParameter("@brand",model.brand),
         new SQLiteParameter("@supid",model.supid),
         new SQLiteParameter("@supname",model.supname),
         new SQLiteParameter("@itemtype",model.itemtype),
         new SQLiteParameter("@typename",model.typename),
         new SQLiteParameter("@roundamt",model.roundamt),
         new SQLiteParameter("@promotionflag",model.promotionflag),
         new SQLiteParameter("@updatetime",System.DateTime.Now)
            };

                    SQLiteCommand cmdOrderDtl = new SQLiteCommand(conn);
                    cmdOrderDtl.CommandText = insertQuery;
                    cmdOrderDtl.Parameters.AddRange(parameters);

                    cmdOrderDtl.ExecuteScalar();
                }

                Log4NetService.NotesToFile(master.billno + "预保存明细 insert完成");

                // The commit comes only after the delete and every insert have run; the log line
                // just above is written before the commit.
                myTrans.Commit();
                flag = true;
            }
            catch (Exception ex)
            {
                // On any exception the delete and the inserts are rolled back and false is
                // returned; the exception is logged, not rethrown.
                myTrans.Rollback();
                flag = false;
                Log4NetService.NotesToFile("InsertDetail 按saleid先删除再delete 异常:" + ex.ToString());
            }

            Log4NetService.NotesToFile(master.billno + "保存明细 成功");

            return flag;
        }
        /// <summary>
        /// 转换成销售明细模型
        /// </summary>
        /// <param name="bagproductid"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public t_sale_detail_Model BagToSaleDetail(string bagproductid,string type)
        {
            // A blank id and an unknown product both give null, so callers must check the result
            // before adding the row.
            if (string.IsNullOrWhiteSpace(bagproductid))
                return null;

            t_bi_product_Model bagmodel = DBBusiness.ProductBusiness.QueryProduct(bagproductid);
            if (bagmodel == null)
                return null;

            t_sale_detail_Model rowsaledetail = ProductModelChangeDetail(bagmodel);
            // bagtype is the only field set beyond what the product conversion fills in.
            rowsaledetail.bagtype = type;
            return rowsaledetail;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            // Doubles each single quote so the value stays a single SQL string literal; for
            // example, a'b becomes a''b. null stays null and turns into an empty string when
            // concatenated.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
