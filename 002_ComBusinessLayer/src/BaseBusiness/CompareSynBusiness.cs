/*
 * Copies lists of model objects into local SQLite tables, one table per method, using REPLACE INTO
 * statements whose placeholders are bound from each model's properties. Most writers build one
 * SQLiteParameter array per model and pass the statement and all arrays to DbHelper.ExecuteSql in
 * a single call. UpdateProduct instead takes a connection from DbHelper and runs each row's
 * command itself inside a transaction it commits or rolls back. UpdateALL replaces a table's whole
 * contents: it stages the rows in a scratch copy, then deletes and re-inserts the target inside
 * one transaction. The class holds no state, so the methods share nothing but DbHelper and can be
 * called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Models;
using System.Data.SQLite;
using SeviceLayer;
using SeviceLayer.DbService;
using Models.DBModels;
using ComBusinessLayer.IBaseBusiness;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// Has no fields or constructor logic, so every method works only from its arguments and
    /// DbHelper. None of the writers checks that rows written to one table match rows in another;
    /// for example, a detail or store row is accepted whether or not a matching master row was
    /// written.
    /// </summary>
    public class CompareSynBusiness : ICompareSynBusiness
    {
        /// <summary>
        /// Upserts category rows into t_bi_type. It builds one parameter array per model, all
        /// sharing the same statement text, and hands the whole batch to DbHelper.ExecuteSql in one
        /// call.
        /// </summary>
        public void UpdateType(List<t_bi_type_Model> list)
        {
            // An empty list returns before any SQL is built, so DbHelper is never called. A null
            // list is not guarded, and reading Count on it throws NullReferenceException.
            if (list.Count <= 0)
            {
                return;
            }

            // REPLACE INTO is SQLite's INSERT OR REPLACE. A row that collides with an existing one
            // on its primary key or a unique constraint deletes that row and inserts this one, so
            // any column left out of this list takes its default instead of keeping its old value.
            // The column list, the VALUES placeholders and the parameter array must stay in step
            // when a column is added or removed.
            string sql = "replace into t_bi_type ( id,typeid,spid,code,name,level,typeid1,typeid2,typeid3,status,createtime,updatetime,operid,opername ) values ( @id,@typeid,@spid,@code,@name,@level,@typeid1,@typeid2,@typeid3,@status,@createtime,@updatetime,@operid,@opername )";
            // Holds one parameter array per model. A new array is created on every pass, so no
            // row's values overwrite another's before the batch runs.
            List<SQLiteParameter[]> listParm = new List<SQLiteParameter[]>();
            SQLiteParameter[] parm;
            foreach (var tmp in list)
            {
                // Each name here must match a placeholder in sql exactly, including the @ prefix.
                // The model's value is bound as a parameter, so names or codes containing quotes
                // need no escaping.
                parm = new SQLiteParameter[] {
				    new SQLiteParameter("@id", tmp.id),
                    new SQLiteParameter("@typeid", tmp.typeid),
                    new SQLiteParameter("@spid", tmp.spid),
                    new SQLiteParameter("@code", tmp.code),
                    new SQLiteParameter("@name", tmp.name),
                    new SQLiteParameter("@level", tmp.level),
                    new SQLiteParameter("@typeid1", tmp.typeid1),
                    new SQLiteParameter("@typeid2", tmp.typeid2),
                    new SQLiteParameter("@typeid3", tmp.typeid3),
                    new SQLiteParameter("@status", tmp.status),
                    new SQLiteParameter("@createtime", tmp.createtime),
                    new SQLiteParameter("@updatetime", tmp.updatetime),
                    new SQLiteParameter("@operid", tmp.operid),
                    new SQLiteParameter("@opername", tmp.opername),
                };
                // Rows are only collected here. Nothing touches the database until the single
                // ExecuteSql call below.
                listParm.Add(parm);
            }
            // Passes the one statement text with every row's parameters. How they are executed,
            // and whether in one transaction, is decided inside DbHelper.
            DbHelper.ExecuteSql(sql, listParm);
        }

        /// <summary>
        /// Writes t_bi_product through DbHelper.ExecuteSql like the other batch writers, but its
        /// column list lacks itemstatus, colorgroupid and sizegroupid. Because REPLACE rewrites
        /// whole rows, a product that replaces an existing row through this method gets those three
        /// columns set to their table defaults.
        /// </summary>
        public void UpdateProduct_Old(List<t_bi_product_Model> list)
        {
            // Empty input returns at once. A null list throws on Count.
            if (list.Count <= 0)
            {
                return;
            }

            // The placeholder order mirrors the column order, and the parameter array below
            // follows the same order, which makes a missing or extra column easier to spot when
            // comparing the three.
            string sql = "replace into t_bi_product ( id,productid,spid,code,barcode,name,shortname,helpcode,size,packagenum,packageid,typeid,typename,unit,brandname,itemtype,pricetype,selltype,joinrate,inprice,sellprice,minsellprice,mprice1,mprice2,mprice3,pfprice1,pfprice2,pfprice3,pstype,psprice,home,stockflag,maxstock,minstock,pointtype,pointbase,point,validday,deducttype,deductvalue,sellflag,changepriceflag,colorsizeflag,dscflag,presentflag,vendorid,vendorname,imageurl,status,createtime,updatetime,operid,opername,pointflag,promotionflag,initstorage,fabric,lining,component ) values ( @id,@productid,@spid,@code,@barcode,@name,@shortname,@helpcode,@size,@packagenum,@packageid,@typeid,@typename,@unit,@brandname,@itemtype,@pricetype,@selltype,@joinrate,@inprice,@sellprice,@minsellprice,@mprice1,@mprice2,@mprice3,@pfprice1,@pfprice2,@pfprice3,@pstype,@psprice,@home,@stockflag,@maxstock,@minstock,@pointtype,@pointbase,@point,@validday,@deducttype,@deductvalue,@sellflag,@changepriceflag,@colorsizeflag,@dscflag,@presentflag,@vendorid,@vendorname,@imageurl,@status,@createtime,@updatetime,@operid,@opername,@pointflag,@promotionflag,@initstorage,@fabric,@lining,@component )";
            List<SQLiteParameter[]> listParm = new List<SQLiteParameter[]>();
            SQLiteParameter[] parm;
            foreach (var tmp in list)
            {
                // One array per product. Prices, stock limits and flags are taken from the model
                // as they are, with no rounding or range checks here.
                parm = new SQLiteParameter[] {
				    new SQLiteParameter("@id", tmp.id),
                    new SQLiteParameter("@productid", tmp.productid),
                    new SQLiteParameter("@spid", tmp.spid),
                    new SQLiteParameter("@code", tmp.code),
                    new SQLiteParameter("@barcode", tmp.barcode),
                    new SQLiteParameter("@name", tmp.name),
                    new SQLiteParameter("@shortname", tmp.shortname),
                    new SQLiteParameter("@helpcode", tmp.helpcode),
                    new SQLiteParameter("@size", tmp.size),
                    new SQLiteParameter("@packagenum", tmp.packagenum),
                    new SQLiteParameter("@packageid", tmp.packageid),
                    new SQLiteParameter("@typeid", tmp.typeid),
                    new SQLiteParameter("@typename", tmp.typename),
                    new SQLiteParameter("@unit", tmp.unit),
                    new SQLiteParameter("@brandname", tmp.brandname),
                    new SQLiteParameter("@itemtype", tmp.itemtype),
                    new SQLiteParameter("@pricetype", tmp.pricetype),
                    new SQLiteParameter("@selltype", tmp.selltype),
                    new SQLiteParameter("@joinrate", tmp.joinrate),
                    new SQLiteParameter("@inprice", tmp.inprice),
                    new SQLiteParameter("@sellprice", tmp.sellprice),
                    new SQLiteParameter("@minsellprice", tmp.minsellprice),
                    new SQLiteParameter("@mprice1", tmp.mprice1),
                    new SQLiteParameter("@mprice2", tmp.mprice2),
                    new SQLiteParameter("@mprice3", tmp.mprice3),
                    new SQLiteParameter("@pfprice1", tmp.pfprice1),
                    new SQLiteParameter("@pfprice2", tmp.pfprice2),
                    new SQLiteParameter("@pfprice3", tmp.pfprice3),
                    new SQLiteParameter("@pstype", tmp.pstype),
                    new SQLiteParameter("@psprice", tmp.psprice),
                    new SQLiteParameter("@home", tmp.home),
                    new SQLiteParameter("@stockflag", tmp.stockflag),
                    new SQLiteParameter("@maxstock", tmp.maxstock),
                    new SQLiteParameter("@minstock", tmp.minstock),
                    new SQLiteParameter("@pointtype", tmp.pointtype),
                    new SQLiteParameter("@pointbase", tmp.pointbase),
                    new SQLiteParameter("@point", tmp.point),
                    new SQLiteParameter("@validday", tmp.validday),
                    new SQLiteParameter("@deducttype", tmp.deducttype),
                    new SQLiteParameter("@deductvalue", tmp.deductvalue),
                    new SQLiteParameter("@sellflag", tmp.sellflag),
                    new SQLiteParameter("@changepriceflag", tmp.changepriceflag),
                    new SQLiteParameter("@colorsizeflag", tmp.colorsizeflag),
                    new SQLiteParameter("@dscflag", tmp.dscflag),
                    new SQLiteParameter("@presentflag", tmp.presentflag),
                    new SQLiteParameter("@vendorid", tmp.vendorid),
                    new SQLiteParameter("@vendorname", tmp.vendorname),
                    new SQLiteParameter("@imageurl", tmp.imageurl),
                    new SQLiteParameter("@status", tmp.status),
                    new SQLiteParameter("@createtime", tmp.createtime),
                    new SQLiteParameter("@updatetime", tmp.updatetime),
                    new SQLiteParameter("@operid", tmp.operid),
                    new SQLiteParameter("@opername", tmp.opername),
                    new SQLiteParameter("@pointflag", tmp.pointflag),
                    new SQLiteParameter("@promotionflag", tmp.promotionflag),
                    new SQLiteParameter("@initstorage", tmp.initstorage),
                    new SQLiteParameter("@fabric", tmp.fabric),
                    new SQLiteParameter("@lining", tmp.lining),
                    new SQLiteParameter("@component", tmp.component),
                };
                // Collected only. Execution happens after the loop in one DbHelper call.
                listParm.Add(parm);
            }
            // All product rows go to DbHelper together with the single statement.
            DbHelper.ExecuteSql(sql, listParm);
        }


        //使用事务更新
        public void UpdateProduct(List<t_bi_product_Model> list)
        {
            // Returning before getConnection means an empty list never starts a transaction or
            // touches the connection. The comment above the method marks this as the transactional
            // product writer.
            if (list.Count <= 0)
            {
                return;
            }

            // Unlike UpdateProduct_Old, this statement also writes itemstatus, colorgroupid and
            // sizegroupid, placed between pointflag and promotionflag in both the column list and
            // the placeholders. A replaced product therefore keeps the incoming values for those
            // three columns.
            string sql = "replace into t_bi_product ( id,productid,spid,code,barcode,name,shortname,helpcode,size,packagenum,packageid,typeid,typename,unit,brandname,itemtype,pricetype,selltype,joinrate,inprice,sellprice,minsellprice,mprice1,mprice2,mprice3,pfprice1,pfprice2,pfprice3,pstype,psprice,home,stockflag,maxstock,minstock,pointtype,pointbase,point,validday,deducttype,deductvalue,sellflag,changepriceflag,colorsizeflag,dscflag,presentflag,vendorid,vendorname,imageurl,status,createtime,updatetime,operid,opername,pointflag,itemstatus,colorgroupid, sizegroupid,promotionflag,initstorage,fabric,lining,component ) values ( @id,@productid,@spid,@code,@barcode,@name,@shortname,@helpcode,@size,@packagenum,@packageid,@typeid,@typename,@unit,@brandname,@itemtype,@pricetype,@selltype,@joinrate,@inprice,@sellprice,@minsellprice,@mprice1,@mprice2,@mprice3,@pfprice1,@pfprice2,@pfprice3,@pstype,@psprice,@home,@stockflag,@maxstock,@minstock,@pointtype,@pointbase,@point,@validday,@deducttype,@deductvalue,@sellflag,@changepriceflag,@colorsizeflag,@dscflag,@presentflag,@vendorid,@vendorname,@imageurl,@status,@createtime,@updatetime,@operid,@opername,@pointflag,@itemstatus,@colorgroupid,@sizegroupid,@promotionflag,@initstorage,@fabric,@lining,@component )";
            List<SQLiteParameter[]> listParm = new List<SQLiteParameter[]>();

            // Uses the connection from DbHelper directly rather than going through ExecuteSql.
            // This lets the commands below run on the same connection the transaction was begun
            // on.
            var conn=SeviceLayer.DbService.DbHelper.getConnection();
            // The transaction starts before the first row. A failure on any row, or on Commit, is
            // followed by Rollback, so a partially written list is undone rather than left half
            // applied.
            var trans=conn.BeginTransaction();
            try
            {
                SQLiteParameter[] parm;
                // Rows are written in list order, so when two models share a key the later one is
                // what remains. If id is the table's key, a list with ids 7, 9 and 7 leaves two
                // rows, and row 7 holds the third model's values.
                foreach (var tmp in list)
                {
                    // The array is built per row and attached straight to that row's command, not
                    // collected for a batch call.
                    parm = new SQLiteParameter[] {
				    new SQLiteParameter("@id", tmp.id),
                    new SQLiteParameter("@productid", tmp.productid),
                    new SQLiteParameter("@spid", tmp.spid),
                    new SQLiteParameter("@code", tmp.code),
                    new SQLiteParameter("@barcode", tmp.barcode),
                    new SQLiteParameter("@name", tmp.name),
                    new SQLiteParameter("@shortname", tmp.shortname),
                    new SQLiteParameter("@helpcode", tmp.helpcode),
                    new SQLiteParameter("@size", tmp.size),
                    new SQLiteParameter("@packagenum", tmp.packagenum),
                    new SQLiteParameter("@packageid", tmp.packageid),
                    new SQLiteParameter("@typeid", tmp.typeid),
                    new SQLiteParameter("@typename", tmp.typename),
                    new SQLiteParameter("@unit", tmp.unit),
                    new SQLiteParameter("@brandname", tmp.brandname),
                    new SQLiteParameter("@itemtype", tmp.itemtype),
                    new SQLiteParameter("@pricetype", tmp.pricetype),
                    new SQLiteParameter("@selltype", tmp.selltype),
                    new SQLiteParameter("@joinrate", tmp.joinrate),
                    new SQLiteParameter("@inprice", tmp.inprice),
                    new SQLiteParameter("@sellprice", tmp.sellprice),
                    new SQLiteParameter("@minsellprice", tmp.minsellprice),
                    new SQLiteParameter("@mprice1", tmp.mprice1),
                    new SQLiteParameter("@mprice2", tmp.mprice2),
                    new SQLiteParameter("@mprice3", tmp.mprice3),
                    new SQLiteParameter("@pfprice1", tmp.pfprice1),
                    new SQLiteParameter("@pfprice2", tmp.pfprice2),
                    new SQLiteParameter("@pfprice3", tmp.pfprice3),
                    new SQLiteParameter("@pstype", tmp.pstype),
                    new SQLiteParameter("@psprice", tmp.psprice),
                    new SQLiteParameter("@home", tmp.home),
                    new SQLiteParameter("@stockflag", tmp.stockflag),
                    new SQLiteParameter("@maxstock", tmp.maxstock),
                    new SQLiteParameter("@minstock", tmp.minstock),
                    new SQLiteParameter("@pointtype", tmp.pointtype),
                    new SQLiteParameter("@pointbase", tmp.pointbase),
                    new SQLiteParameter("@point", tmp.point),
                    new SQLiteParameter("@validday", tmp.validday),
                    new SQLiteParameter("@deducttype", tmp.deducttype),
                    new SQLiteParameter("@deductvalue", tmp.deductvalue),
                    new SQLiteParameter("@sellflag", tmp.sellflag),
                    new SQLiteParameter("@changepriceflag", tmp.changepriceflag),
                    new SQLiteParameter("@colorsizeflag", tmp.colorsizeflag),
                    new SQLiteParameter("@dscflag", tmp.dscflag),
                    new SQLiteParameter("@presentflag", tmp.presentflag),
                    new SQLiteParameter("@vendorid", tmp.vendorid),
                    new SQLiteParameter("@vendorname", tmp.vendorname),
                    new SQLiteParameter("@imageurl", tmp.imageurl),
                    new SQLiteParameter("@status", tmp.status),
                    new SQLiteParameter("@createtime", tmp.createtime),
                    new SQLiteParameter("@updatetime", tmp.updatetime),
                    new SQLiteParameter("@operid", tmp.operid),
                    new SQLiteParameter("@opername", tmp.opername),
                    new SQLiteParameter("@pointflag", tmp.pointflag),
                    new SQLiteParameter("@itemstatus", tmp.itemstatus),
                    new SQLiteParameter("@colorgroupid",tmp.colorgroupid),
                    new SQLiteParameter("@sizegroupid",tmp.sizegroupid),
                    new SQLiteParameter("@promotionflag", tmp.promotionflag),
                    new SQLiteParameter("@initstorage", tmp.initstorage),
                    new SQLiteParameter("@fabric", tmp.fabric),
                    new SQLiteParameter("@lining", tmp.lining),
                    new SQLiteParameter("@component", tmp.component),
                };

                    // A fresh command is created for every row. Reusing one command and calling
                    // AddRange again would append a second set of parameters with the same names
                    // instead of replacing the first.
                    var cmd = new SQLiteCommand(conn);
                    cmd.CommandText = sql;
                    cmd.Parameters.AddRange(parm);
                    // Runs this row's REPLACE immediately. Any error, such as a constraint or type
                    // failure, throws out of the loop to the catch block before Commit is reached.
                    cmd.ExecuteNonQuery();
                }

                // Reached only after every row has executed without throwing. An exception from
                // Commit itself also lands in the catch block.
                trans.Commit();
            }
            catch (Exception ex)
            {
                // Rollback runs before logging, so the rows are undone even if writing the log
                // entry throws.
                trans.Rollback();
                // The exception is logged and then rethrown, so callers learn that the rows were
                // rolled back.
                Log4NetService.NotesToFile("UpdateProduct 异常:" + ex.ToString());
                // A bare throw keeps the original exception and stack trace for the caller,
                // instead of starting a new trace here.
                throw;
            }

        }

        /// <summary>
        /// Upserts parameter rows into t_bi_parameter. These rows carry sid instead of an id
        /// column, and every row gets the same type value rather than one read from the model.
        /// </summary>
        public void UpdateParameter(List<t_bi_parameter_Model> list)
        {
            // Empty input returns before any SQL is built. A null list throws on Count.
            if (list.Count <= 0)
            {
                return;
            }

            // Nine columns, nine placeholders, nine parameters. The type column is the only one
            // not sourced from the model.
            string sql = "replace into t_bi_parameter ( sid,spid,code,value,createtime,updatetime,operid,opername,type) values ( @sid,@spid,@code,@value,@createtime,@updatetime,@operid,@opername,@type)";
            List<SQLiteParameter[]> listParm = new List<SQLiteParameter[]>();
            SQLiteParameter[] parm;
            foreach (var tmp in list)
            {
                // Built per row, with sid, code and value copied from the model as they are.
                parm = new SQLiteParameter[] {
				    new SQLiteParameter("@sid", tmp.sid),
                    new SQLiteParameter("@spid", tmp.spid),
                    new SQLiteParameter("@code", tmp.code),
                    new SQLiteParameter("@value", tmp.value),
                    new SQLiteParameter("@createtime", tmp.createtime),
                    new SQLiteParameter("@updatetime", tmp.updatetime),
                    new SQLiteParameter("@operid", tmp.operid),
                    new SQLiteParameter("@opername", tmp.opername),
                    new SQLiteParameter("@type",Constants.SYS_PARAMETER),
                };
                // Collected for the single ExecuteSql call below.
                listParm.Add(parm);
            }
            // Sends the parameter batch to DbHelper. Because @type is the same constant on every
            // row, every row written here carries the same type.
            DbHelper.ExecuteSql(sql, listParm);
        }

        /// <summary>
        /// Upserts membership-level rows into t_vip_type, covering discounts, point ratios and
        /// automatic upgrade settings. Names such as jsgetpointfalg and potoamtfalg are spelled
        /// identically in the column list, the placeholder and the model property, so renaming any
        /// one of them alone breaks the binding.
        /// </summary>
        public void UpdateVIPType(List<t_vip_type_Model> list)
        {
            // An empty list returns at once. A null list throws on Count.
            if (list.Count <= 0)
            {
                return;
            }

            // Discount and point-ratio columns are stored exactly as the model supplies them.
            // Nothing here converts or validates them, so their units are whatever the source
            // used.
            string sql = "replace into t_vip_type ( id,spid,sid,code,name,prefetype,discount,birthdiscount,birthpointratio,vipdaydiscount,vipdaypointratio,pointflag,pointtype,pointbase,point,cardtype,salemoney,autoupdate,autouptype,beginpoint,endpoint,jsgetpointfalg,jsgetpointratio,salelimittype,salelimitset,potoamtfalg,potoamtusepoint,potoamtgetmoney,status,createtime,updatetime,operid,opername,typeid ) values ( @id,@spid,@sid,@code,@name,@prefetype,@discount,@birthdiscount,@birthpointratio,@vipdaydiscount,@vipdaypointratio,@pointflag,@pointtype,@pointbase,@point,@cardtype,@salemoney,@autoupdate,@autouptype,@beginpoint,@endpoint,@jsgetpointfalg,@jsgetpointratio,@salelimittype,@salelimitset,@potoamtfalg,@potoamtusepoint,@potoamtgetmoney,@status,@createtime,@updatetime,@operid,@opername,@typeid )";
            List<SQLiteParameter[]> listParm = new List<SQLiteParameter[]>();
            SQLiteParameter[] parm;
            foreach (var tmp in list)
            {
                // One array per membership level, in the same order as the column list.
                parm = new SQLiteParameter[] {
				    new SQLiteParameter("@id", tmp.id),
                    new SQLiteParameter("@spid", tmp.spid),
                    new SQLiteParameter("@sid", tmp.sid),
                    new SQLiteParameter("@code", tmp.code),
                    new SQLiteParameter("@name", tmp.name),
                    new SQLiteParameter("@prefetype", tmp.prefetype),
                    new SQLiteParameter("@discount", tmp.discount),
                    new SQLiteParameter("@birthdiscount", tmp.birthdiscount),
                    new SQLiteParameter("@birthpointratio", tmp.birthpointratio),
                    new SQLiteParameter("@vipdaydiscount", tmp.vipdaydiscount),
                    new SQLiteParameter("@vipdaypointratio", tmp.vipdaypointratio),
                    new SQLiteParameter("@pointflag", tmp.pointflag),
                    new SQLiteParameter("@pointtype", tmp.pointtype),
                    new SQLiteParameter("@pointbase", tmp.pointbase),
                    new SQLiteParameter("@point", tmp.point),
                    new SQLiteParameter("@cardtype", tmp.cardtype),
                    new SQLiteParameter("@salemoney", tmp.salemoney),
                    new SQLiteParameter("@autoupdate", tmp.autoupdate),
                    new SQLiteParameter("@autouptype", tmp.autouptype),
                    new SQLiteParameter("@beginpoint", tmp.beginpoint),
                    new SQLiteParameter("@endpoint", tmp.endpoint),
                    new SQLiteParameter("@jsgetpointfalg", tmp.jsgetpointfalg),
                    new SQLiteParameter("@jsgetpointratio", tmp.jsgetpointratio),
                    new SQLiteParameter("@salelimittype", tmp.salelimittype),
                    new SQLiteParameter("@salelimitset", tmp.salelimitset),
                    new SQLiteParameter("@potoamtfalg", tmp.potoamtfalg),
                    new SQLiteParameter("@potoamtusepoint", tmp.potoamtusepoint),
                    new SQLiteParameter("@potoamtgetmoney", tmp.potoamtgetmoney),
                    new SQLiteParameter("@status", tmp.status),
                    new SQLiteParameter("@createtime", tmp.createtime),
                    new SQLiteParameter("@updatetime", tmp.updatetime),
                    new SQLiteParameter("@operid", tmp.operid),
                    new SQLiteParameter("@opername", tmp.opername),
                    new SQLiteParameter("@typeid", tmp.typeid),
                };
                // Collected only. Execution happens in the DbHelper call after the loop.
                listParm.Add(parm);
            }
            // The whole set of levels is sent to DbHelper in one call.
            DbHelper.ExecuteSql(sql, listParm);
        }

        /// <summary>
        /// Writes t_payway_info_Model objects into the table t_bi_payway, so the model and table
        /// names differ. The update-time column is spelled udpatetime in the table, the placeholder
        /// and the model alike, and all three must change together.
        /// </summary>
        public void UpdatePayway(List<t_payway_info_Model> list)
        {
            // Empty input returns at once. A null list throws on Count.
            if (list.Count <= 0)
            {
                return;
            }

            // Nineteen columns, including isort and the stop, change and drawer flags. Each flag
            // is copied from the model without interpretation.
            string sql = "replace into t_bi_payway ( id,spid,code,name,rate,handoverflag,stopflag,status,isort,paytype,createtime,udpatetime,pointflag,opendrawer,operid,opername,payid,changeflag,vipaddflag ) values ( @id,@spid,@code,@name,@rate,@handoverflag,@stopflag,@status,@isort,@paytype,@createtime,@udpatetime,@pointflag,@opendrawer,@operid,@opername,@payid,@changeflag,@vipaddflag )";
            List<SQLiteParameter[]> listParm = new List<SQLiteParameter[]>();
            SQLiteParameter[] parm;
            foreach (var tmp in list)
            {
                // Per payment method, a parameter for every placeholder, including @udpatetime.
                parm = new SQLiteParameter[] {
				    new SQLiteParameter("@id", tmp.id),
                    new SQLiteParameter("@spid", tmp.spid),
                    new SQLiteParameter("@code", tmp.code),
                    new SQLiteParameter("@name", tmp.name),
                    new SQLiteParameter("@rate", tmp.rate),
                    new SQLiteParameter("@handoverflag", tmp.handoverflag),
                    new SQLiteParameter("@stopflag", tmp.stopflag),
                    new SQLiteParameter("@status", tmp.status),
                    new SQLiteParameter("@isort", tmp.isort),
                    new SQLiteParameter("@paytype", tmp.paytype),
                    new SQLiteParameter("@createtime", tmp.createtime),
                    new SQLiteParameter("@udpatetime", tmp.udpatetime),
                    new SQLiteParameter("@pointflag", tmp.pointflag),
                    new SQLiteParameter("@opendrawer", tmp.opendrawer),
                    new SQLiteParameter("@operid", tmp.operid),
                    new SQLiteParameter("@opername", tmp.opername),
                    new SQLiteParameter("@payid", tmp.payid),
                    new SQLiteParameter("@changeflag", tmp.changeflag),
                    new SQLiteParameter("@vipaddflag", tmp.vipaddflag),
                };
                // Collected for the batch call.
                listParm.Add(parm);
            }
            // Sends every payment-method row to DbHelper in one call.
            DbHelper.ExecuteSql(sql, listParm);
        }

        /// <summary>
        /// Upserts rows into t_vip_cardnum_combo, each tying a type id, code and name to a
        /// salemoney amount.
        /// </summary>
        public void UpdateCardNumCombo(List<t_vip_cardnum_combo_Model> list)
        {
            // Returns before building SQL when the list is empty. A null list throws on Count.
            if (list.Count <= 0)
            {
                return;
            }

            // Twelve columns, with typecode and typename stored next to typeid as given. Nothing
            // here checks that they agree with t_vip_type.
            string sql = "replace into t_vip_cardnum_combo ( id,spid,sid,typeid,typecode,typename,salemoney,status,createtime,updatetime,operid,opername ) values ( @id,@spid,@sid,@typeid,@typecode,@typename,@salemoney,@status,@createtime,@updatetime,@operid,@opername )";
            List<SQLiteParameter[]> listParm = new List<SQLiteParameter[]>();
            SQLiteParameter[] parm;
            foreach (var tmp in list)
            {
                // One array per combo row, in column order.
                parm = new SQLiteParameter[] {
				    new SQLiteParameter("@id", tmp.id),
                    new SQLiteParameter("@spid", tmp.spid),
                    new SQLiteParameter("@sid", tmp.sid),
                    new SQLiteParameter("@typeid", tmp.typeid),
                    new SQLiteParameter("@typecode", tmp.typecode),
                    new SQLiteParameter("@typename", tmp.typename),
                    new SQLiteParameter("@salemoney", tmp.salemoney),
                    new SQLiteParameter("@status", tmp.status),
                    new SQLiteParameter("@createtime", tmp.createtime),
                    new SQLiteParameter("@updatetime", tmp.updatetime),
                    new SQLiteParameter("@operid", tmp.operid),
                    new SQLiteParameter("@opername", tmp.opername),
                };
                // Collected only.
                listParm.Add(parm);
            }
            // One DbHelper call writes the full batch.
            DbHelper.ExecuteSql(sql, listParm);
        }

        /// <summary>
        /// Upserts rows into t_vip_cardnum_set, each pairing a typeid with a productid and a
        /// cardnum, plus validity and sort fields.
        /// </summary>
        public void UpdateCardNumSet(List<t_vip_cardnum_set_Model> list)
        {
            // Empty input returns at once. A null list throws on Count.
            if (list.Count <= 0)
            {
                return;
            }

            // validflag and validday are stored as supplied. No expiry date is derived from them
            // in this method.
            string sql = "replace into t_vip_cardnum_set ( id,spid,sid,typeid,productid,cardnum,validflag,validday,isort,status,createtime,updatetime,operid,opername ) values ( @id,@spid,@sid,@typeid,@productid,@cardnum,@validflag,@validday,@isort,@status,@createtime,@updatetime,@operid,@opername )";
            List<SQLiteParameter[]> listParm = new List<SQLiteParameter[]>();
            SQLiteParameter[] parm;
            foreach (var tmp in list)
            {
                // Per row, the parameters follow the column order of the statement.
                parm = new SQLiteParameter[] {
				    new SQLiteParameter("@id", tmp.id),
                    new SQLiteParameter("@spid", tmp.spid),
                    new SQLiteParameter("@sid", tmp.sid),
                    new SQLiteParameter("@typeid", tmp.typeid),
                    new SQLiteParameter("@productid", tmp.productid),
                    new SQLiteParameter("@cardnum", tmp.cardnum),
                    new SQLiteParameter("@validflag", tmp.validflag),
                    new SQLiteParameter("@validday", tmp.validday),
                    new SQLiteParameter("@isort", tmp.isort),
                    new SQLiteParameter("@status", tmp.status),
                    new SQLiteParameter("@createtime", tmp.createtime),
                    new SQLiteParameter("@updatetime", tmp.updatetime),
                    new SQLiteParameter("@operid", tmp.operid),
                    new SQLiteParameter("@opername", tmp.opername),
                };
                // Collected for the batch call.
                listParm.Add(parm);
            }
            // Hands the batch to DbHelper.
            DbHelper.ExecuteSql(sql, listParm);
        }

        /// <summary>
        /// Upserts member records into t_vip_info, including contact fields, card identifiers,
        /// balances and dates.
        /// </summary>
        public void UpdateVip(List<t_vip_info_Model> list)
        {
            // An empty list returns at once. A null list throws on Count.
            if (list.Count <= 0)
            {
                return;
            }

            // Because REPLACE rewrites the whole row, balances such as nowpoint, nowmoney and
            // pocketmoney take the incoming values outright rather than being added to the local
            // ones. A member replaced with a model whose nowpoint is 0 ends with 0 points locally.
            string sql = "replace into t_vip_info ( id,spid,sid,typeid,vipno,vipname,mobile,address,password,birthday,birthdaylan,sex,idcardno,rfcardid,jscardid,wxopenid,validflag,validdate,overflag,overmoney,nowpoint,nowmoney,alladdmoney,allsalemoney,pocketmoney,usedate,refunddate,lastsaledate,cardstatus,memo,status,createid,createtime,updatetime,operid,opername,vipid,imageurl,issuesid ) values ( @id,@spid,@sid,@typeid,@vipno,@vipname,@mobile,@address,@password,@birthday,@birthdaylan,@sex,@idcardno,@rfcardid,@jscardid,@wxopenid,@validflag,@validdate,@overflag,@overmoney,@nowpoint,@nowmoney,@alladdmoney,@allsalemoney,@pocketmoney,@usedate,@refunddate,@lastsaledate,@cardstatus,@memo,@status,@createid,@createtime,@updatetime,@operid,@opername,@vipid,@imageurl,@issuesid )";
            List<SQLiteParameter[]> listParm = new List<SQLiteParameter[]>();
            SQLiteParameter[] parm;
            foreach (var tmp in list)
            {
                // One array per member. Every field, including password and card ids, is bound
                // exactly as the model holds it.
                parm = new SQLiteParameter[] {
				    new SQLiteParameter("@id", tmp.id),
                    new SQLiteParameter("@spid", tmp.spid),
                    new SQLiteParameter("@sid", tmp.sid),
                    new SQLiteParameter("@typeid", tmp.typeid),
                    new SQLiteParameter("@vipno", tmp.vipno),
                    new SQLiteParameter("@vipname", tmp.vipname),
                    new SQLiteParameter("@mobile", tmp.mobile),
                    new SQLiteParameter("@address", tmp.address),
                    new SQLiteParameter("@password", tmp.password),
                    new SQLiteParameter("@birthday", tmp.birthday),
                    new SQLiteParameter("@birthdaylan", tmp.birthdaylan),
                    new SQLiteParameter("@sex", tmp.sex),
                    new SQLiteParameter("@idcardno", tmp.idcardno),
                    new SQLiteParameter("@rfcardid", tmp.rfcardid),
                    new SQLiteParameter("@jscardid", tmp.jscardid),
                    new SQLiteParameter("@wxopenid", tmp.wxopenid),
                    new SQLiteParameter("@validflag", tmp.validflag),
                    new SQLiteParameter("@validdate", tmp.validdate),
                    new SQLiteParameter("@overflag", tmp.overflag),
                    new SQLiteParameter("@overmoney", tmp.overmoney),
                    new SQLiteParameter("@nowpoint", tmp.nowpoint),
                    new SQLiteParameter("@nowmoney", tmp.nowmoney),
                    new SQLiteParameter("@alladdmoney", tmp.alladdmoney),
                    new SQLiteParameter("@allsalemoney", tmp.allsalemoney),
                    new SQLiteParameter("@pocketmoney", tmp.pocketmoney),
                    new SQLiteParameter("@usedate", tmp.usedate),
                    new SQLiteParameter("@refunddate", tmp.refunddate),
                    new SQLiteParameter("@lastsaledate", tmp.lastsaledate),
                    new SQLiteParameter("@cardstatus", tmp.cardstatus),
                    new SQLiteParameter("@memo", tmp.memo),
                    new SQLiteParameter("@status", tmp.status),
                    new SQLiteParameter("@createid", tmp.createid),
                    new SQLiteParameter("@createtime", tmp.createtime),
                    new SQLiteParameter("@updatetime", tmp.updatetime),
                    new SQLiteParameter("@operid", tmp.operid),
                    new SQLiteParameter("@opername", tmp.opername),
                    new SQLiteParameter("@vipid", tmp.vipid),
                    new SQLiteParameter("@imageurl", tmp.imageurl),
                    new SQLiteParameter("@issuesid", tmp.issuesid),
                };
                // Collected only. No row is written before the loop finishes.
                listParm.Add(parm);
            }
            // All member rows go to DbHelper in one call.
            DbHelper.ExecuteSql(sql, listParm);
        }

        /// <summary>
        /// Upserts promotion header rows into t_mp_pt_master, including the date and time window,
        /// the member type, money thresholds and sign-off fields.
        /// </summary>
        public void UpdatePTMaster(List<t_mp_pt_master_Model> list)
        {
            // An empty list returns at once. A null list throws on Count.
            if (list.Count <= 0)
            {
                return;
            }

            // startdate, enddate, starttime and endtime are stored as separate columns exactly as
            // supplied. Nothing here checks that the start comes before the end.
            string sql = "replace into t_mp_pt_master ( id,spid,sid,billid,billno,billname,createid,createname,signid,signname,mdstore,startdate,enddate,starttime,endtime,effectday,billtype,viptypeid,salebound,itemtype,upmoney,decmoney,privilege,typeid,memo,singflag,status,signtime,createtime,updatetime,fulltype,repeatpresent ) values ( @id,@spid,@sid,@billid,@billno,@billname,@createid,@createname,@signid,@signname,@mdstore,@startdate,@enddate,@starttime,@endtime,@effectday,@billtype,@viptypeid,@salebound,@itemtype,@upmoney,@decmoney,@privilege,@typeid,@memo,@singflag,@status,@signtime,@createtime,@updatetime,@fulltype,@repeatpresent )";
            List<SQLiteParameter[]> listParm = new List<SQLiteParameter[]>();
            SQLiteParameter[] parm;
            foreach (var tmp in list)
            {
                // One array per header row, in column order.
                parm = new SQLiteParameter[] {
				    new SQLiteParameter("@id", tmp.id),
                    new SQLiteParameter("@spid", tmp.spid),
                    new SQLiteParameter("@sid", tmp.sid),
                    new SQLiteParameter("@billid", tmp.billid),
                    new SQLiteParameter("@billno", tmp.billno),
                    new SQLiteParameter("@billname", tmp.billname),
                    new SQLiteParameter("@createid", tmp.createid),
                    new SQLiteParameter("@createname", tmp.createname),
                    new SQLiteParameter("@signid", tmp.signid),
                    new SQLiteParameter("@signname", tmp.signname),
                    new SQLiteParameter("@mdstore", tmp.mdstore),
                    new SQLiteParameter("@startdate", tmp.startdate),
                    new SQLiteParameter("@enddate", tmp.enddate),
                    new SQLiteParameter("@starttime", tmp.starttime),
                    new SQLiteParameter("@endtime", tmp.endtime),
                    new SQLiteParameter("@effectday", tmp.effectday),
                    new SQLiteParameter("@billtype", tmp.billtype),
                    new SQLiteParameter("@viptypeid", tmp.viptypeid),
                    new SQLiteParameter("@salebound", tmp.salebound),
                    new SQLiteParameter("@itemtype", tmp.itemtype),
                    new SQLiteParameter("@upmoney", tmp.upmoney),
                    new SQLiteParameter("@decmoney", tmp.decmoney),
                    new SQLiteParameter("@privilege", tmp.privilege),
                    new SQLiteParameter("@typeid", tmp.typeid),
                    new SQLiteParameter("@memo", tmp.memo),
                    new SQLiteParameter("@singflag", tmp.singflag),
                    new SQLiteParameter("@status", tmp.status),
                    new SQLiteParameter("@signtime", tmp.signtime),
                    new SQLiteParameter("@createtime", tmp.createtime),
                    new SQLiteParameter("@updatetime", tmp.updatetime),
                    new SQLiteParameter("@fulltype", tmp.fulltype),
                    new SQLiteParameter("@repeatpresent", tmp.repeatpresent),
                };
                // Collected for the single batch call.
                listParm.Add(parm);
            }
            // Sends every header row to DbHelper.
            DbHelper.ExecuteSql(sql, listParm);
        }

        /// <summary>
        /// Upserts promotion line rows into t_mp_pt_detail. Each row carries mbillid and a product,
        /// plus price, discount, quantity and gift-product fields.
        /// </summary>
        public void UpdatePTDetail(List<t_mp_pt_detail_Model> list)
        {
            // Empty input returns at once. A null list throws on Count.
            if (list.Count <= 0)
            {
                return;
            }

            // Product code, name and prices are stored on the line itself as given. A later change
            // in t_bi_product does not alter rows already written here.
            string sql = "replace into t_mp_pt_detail ( id,mbillid,productid,productcode,productname,inprice,sellprice,dcprice,discount,beginnum,addmoney,presentnum,limitnum,presentspid,presentspcode,presentspname,presentspprice,isort ) values ( @id,@mbillid,@productid,@productcode,@productname,@inprice,@sellprice,@dcprice,@discount,@beginnum,@addmoney,@presentnum,@limitnum,@presentspid,@presentspcode,@presentspname,@presentspprice,@isort )";
            List<SQLiteParameter[]> listParm = new List<SQLiteParameter[]>();
            SQLiteParameter[] parm;
            foreach (var tmp in list)
            {
                // One array per line row, following the eighteen-column order of the statement.
                parm = new SQLiteParameter[] {
				    new SQLiteParameter("@id", tmp.id),
                    new SQLiteParameter("@mbillid", tmp.mbillid),
                    new SQLiteParameter("@productid", tmp.productid),
                    new SQLiteParameter("@productcode", tmp.productcode),
                    new SQLiteParameter("@productname", tmp.productname),
                    new SQLiteParameter("@inprice", tmp.inprice),
                    new SQLiteParameter("@sellprice", tmp.sellprice),
                    new SQLiteParameter("@dcprice", tmp.dcprice),
                    new SQLiteParameter("@discount", tmp.discount),
                    new SQLiteParameter("@beginnum", tmp.beginnum),
                    new SQLiteParameter("@addmoney", tmp.addmoney),
                    new SQLiteParameter("@presentnum", tmp.presentnum),
                    new SQLiteParameter("@limitnum", tmp.limitnum),
                    new SQLiteParameter("@presentspid", tmp.presentspid),
                    new SQLiteParameter("@presentspcode", tmp.presentspcode),
                    new SQLiteParameter("@presentspname", tmp.presentspname),
                    new SQLiteParameter("@presentspprice", tmp.presentspprice),
                    new SQLiteParameter("@isort", tmp.isort),
                };
                // Collected only.
                listParm.Add(parm);
            }
            // The full set of line rows goes to DbHelper in one call.
            DbHelper.ExecuteSql(sql, listParm);
        }

        /// <summary>
        /// Upserts rows into t_mp_store, each pairing an sid with an sbillid plus two flags. It has
        /// the shortest column list in this class.
        /// </summary>
        public void UpdatePTStore(List<t_mp_store_Model> list)
        {
            // Empty input returns at once. A null list throws on Count.
            if (list.Count <= 0)
            {
                return;
            }

            // Only five columns, so a replaced row is rewritten entirely from these five values.
            string sql = "replace into t_mp_store ( id,sid,sbillid,setflag,billflag ) values ( @id,@sid,@sbillid,@setflag,@billflag )";
            List<SQLiteParameter[]> listParm = new List<SQLiteParameter[]>();
            SQLiteParameter[] parm;
            foreach (var tmp in list)
            {
                // One array per store row.
                parm = new SQLiteParameter[] {
				    new SQLiteParameter("@id", tmp.id),
                    new SQLiteParameter("@sid", tmp.sid),
                    new SQLiteParameter("@sbillid", tmp.sbillid),
                    new SQLiteParameter("@setflag", tmp.setflag),
                    new SQLiteParameter("@billflag", tmp.billflag),
                };
                // Collected for the batch call.
                listParm.Add(parm);
            }
            // Hands the batch to DbHelper.
            DbHelper.ExecuteSql(sql, listParm);
        }

        /// <summary>
        /// Upserts rows into t_mp_pt_free, each carrying fbillid, a product with its prices, a
        /// presentnum quantity, addmoney and a sort order.
        /// </summary>
        public void UpdatePTFree(List<t_mp_pt_free_Model> list)
        {
            // An empty list returns at once. A null list throws on Count.
            if (list.Count <= 0)
            {
                return;
            }

            // Ten columns bound one to one from the model, with isort stored as supplied.
            string sql = "replace into t_mp_pt_free ( id,fbillid,productid,productcode,productname,inprice,sellprice,presentnum,addmoney,isort ) values ( @id,@fbillid,@productid,@productcode,@productname,@inprice,@sellprice,@presentnum,@addmoney,@isort )";
            List<SQLiteParameter[]> listParm = new List<SQLiteParameter[]>();
            SQLiteParameter[] parm;
            foreach (var tmp in list)
            {
                // One array per row, in statement order.
                parm = new SQLiteParameter[] {
				    new SQLiteParameter("@id", tmp.id),
                    new SQLiteParameter("@fbillid", tmp.fbillid),
                    new SQLiteParameter("@productid", tmp.productid),
                    new SQLiteParameter("@productcode", tmp.productcode),
                    new SQLiteParameter("@productname", tmp.productname),
                    new SQLiteParameter("@inprice", tmp.inprice),
                    new SQLiteParameter("@sellprice", tmp.sellprice),
                    new SQLiteParameter("@presentnum", tmp.presentnum),
                    new SQLiteParameter("@addmoney", tmp.addmoney),
                    new SQLiteParameter("@isort", tmp.isort),
                };
                // Collected only.
                listParm.Add(parm);
            }
            // One DbHelper call writes every row.
            DbHelper.ExecuteSql(sql, listParm);
        }

        /// <summary>
        /// Upserts operator accounts into sys_user, including code, pwd, rfid and permission flags
        /// such as inpriceflag, rechargeflag, cashflag and saleflag.
        /// </summary>
        public void UpdateUser(List<sys_user_Model> list)
        {
            // Empty input returns at once. A null list throws on Count.
            if (list.Count <= 0)
            {
                return;
            }

            // Because REPLACE rewrites whole rows, an incoming user overwrites the local lastlogin
            // with the model's value as well.
            string sql = "replace into sys_user ( id,sid,spid,userid,code,name,mobile,pwd,stopflag,dsc,inpriceflag,rechargeflag,cashflag,cashprvi,rfid,lastlogin,createtime,status,updatetime,operid,opername,saleflag ) values ( @id,@sid,@spid,@userid,@code,@name,@mobile,@pwd,@stopflag,@dsc,@inpriceflag,@rechargeflag,@cashflag,@cashprvi,@rfid,@lastlogin,@createtime,@status,@updatetime,@operid,@opername,@saleflag )";
            List<SQLiteParameter[]> listParm = new List<SQLiteParameter[]>();
            SQLiteParameter[] parm;
            foreach (var tmp in list)
            {
                // One array per user. Each flag and pwd is bound exactly as the model holds it.
                parm = new SQLiteParameter[] {
				    new SQLiteParameter("@id", tmp.id),
                    new SQLiteParameter("@sid", tmp.sid),
                    new SQLiteParameter("@spid", tmp.spid),
                    new SQLiteParameter("@userid", tmp.userid),
                    new SQLiteParameter("@code", tmp.code),
                    new SQLiteParameter("@name", tmp.name),
                    new SQLiteParameter("@mobile", tmp.mobile),
                    new SQLiteParameter("@pwd", tmp.pwd),
                    new SQLiteParameter("@stopflag", tmp.stopflag),
                    new SQLiteParameter("@dsc", tmp.dsc),
                    new SQLiteParameter("@inpriceflag", tmp.inpriceflag),
                    new SQLiteParameter("@rechargeflag", tmp.rechargeflag),
                    new SQLiteParameter("@cashflag", tmp.cashflag),
                    new SQLiteParameter("@cashprvi", tmp.cashprvi),
                    new SQLiteParameter("@rfid", tmp.rfid),
                    new SQLiteParameter("@lastlogin", tmp.lastlogin),
                    new SQLiteParameter("@createtime", tmp.createtime),
                    new SQLiteParameter("@status", tmp.status),
                    new SQLiteParameter("@updatetime", tmp.updatetime),
                    new SQLiteParameter("@operid", tmp.operid),
                    new SQLiteParameter("@opername", tmp.opername),
                    new SQLiteParameter("@saleflag", tmp.saleflag),
                };
                // Collected for the single batch call.
                listParm.Add(parm);
            }
            // Sends every user row to DbHelper.
            DbHelper.ExecuteSql(sql, listParm);
        }

        /// <summary>
        /// Replaces the whole contents of table with updateList. It works for any model type, and
        /// unlike the other writers it has no empty-list check, so an empty list still runs every
        /// step below.
        /// </summary>
        public void UpdateALL<T>(string table, List<T> updateList)
        {
            // For the table name t_bi_type, the scratch table is t_bi_type_tmp. The name is placed
            // into the SQL text as it is, so table must be a bare table name.
            string table_temp = table + "_tmp";
            // A scratch table left behind by an earlier call that failed before its final DROP is
            // removed here, so the CREATE below does not hit an existing name.
            if (DbHelper.TableExist(table_temp))
            {
                // Runs outside any transaction, so the drop takes effect even if a later step
                // fails.
                DbHelper.ExecuteSql(string.Format("DROP TABLE {0} ", table_temp));
            }

            // WHERE 1=2 is never true, so only the column layout is copied and no rows. SQLite's
            // CREATE TABLE AS SELECT gives the copy no primary key or constraints, so staged rows
            // cannot conflict with each other in the scratch table.
            DbHelper.ExecuteSql(string.Format("CREATE TABLE {0} AS SELECT * FROM {1} WHERE 1=2", table_temp, table));

            //插入数据
            DBBusiness.UpdateDataBusiness.ReplaceData<T>(table_temp, "", updateList);

            // The DELETE and the INSERT below share one transaction, so a failed copy rolls back
            // and the target keeps its previous rows.
            var conn = DbHelper.getConnection();
            // Staging through ReplaceData has already finished before this point and lies outside
            // the transaction. Only the delete and copy into the real table are covered.
            var trans = conn.BeginTransaction();
            try
            {
                // One command is reused for both statements by changing CommandText, since neither
                // statement takes parameters.
                var cmd = new SQLiteCommand(conn);
                // Deleting every row first means the target ends up holding exactly the staged
                // rows. If staging added none, the target is left empty after commit.
                cmd.CommandText = string.Format("DELETE FROM {0} ", table);
                cmd.ExecuteNonQuery();
                // SELECT * maps columns by position. This works because the scratch table was
                // created from SELECT * of the target and has its columns in the same order. If
                // two staged rows share the target's primary key, this insert throws and the
                // delete is rolled back with it.
                cmd.CommandText = string.Format("INSERT INTO {0} SELECT * FROM {1} ", table, table_temp);
                cmd.ExecuteNonQuery();
                // Commits the delete and insert together. Other readers of the connection see
                // either the old rows or the new ones.
                trans.Commit();
            }
            catch
            {
                // Rollback restores the deleted rows. The scratch table is not dropped here; it
                // stays until the next call removes it at the start.
                trans.Rollback();
                // Rethrows the original exception, so the caller learns the table was not
                // replaced.
                throw;
            }
            // Reached only after a successful commit. It removes the scratch table so that only
            // the target holds the synchronized rows.
            DbHelper.ExecuteSql(string.Format("DROP TABLE {0} ", table_temp));
        }

    }
}
