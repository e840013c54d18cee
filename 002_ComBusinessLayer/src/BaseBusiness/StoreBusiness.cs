/*
 * Reads and writes store rows in the local SQLite sys_store table. The lookups build SQL text
 * directly and pass string arguments through SqlText, while the full-row save binds every column
 * as a named SQLiteParameter. The list query is limited to the current spid from CommBusiness. The
 * two single-row lookups return only rows whose status is 1.
 */
using Models.DBModels;
using SeviceLayer.DbService;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
namespace ComBusinessLayer.BaseBusiness
{
    public class StoreBusiness : ComBusinessLayer.IBaseBusiness.IStoreBusiness
    {
        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' literal; for example,
        /// O'Brien becomes O''Brien. A null input stays null, and C# string concatenation then
        /// turns it into an empty literal ''.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        public List<T> QueryStoreList<T>()
        {
            List<T> returnValue = new List<T>();
            // The spid is read from CommBusiness on each call, so the result covers only stores of
            // the current spid. Stores with any status are included, unlike the single-row lookups
            // below.
            string strSql = string.Format("select * From sys_store where spid = {0}", CommBusiness.GetSPID());
            returnValue = DbHelper.ExecuteList<T>(strSql);
            return returnValue;
        }
        public void UpdateSysStore(sys_store_Model model)
        {
            // REPLACE INTO makes this an upsert in SQLite. If the new row clashes with an existing
            // row on a primary or unique key, that row is deleted and this one is inserted. Every
            // listed column therefore takes the model's value, nulls included.
            string strSql = @"replace into sys_store ( id,spid,dbid,dbname,account,code,name,daprovince,dacity,dacounty,areaid,linkman,linkaddr,linkmobile,distprice,distpricerate,mobilepay,paytype,vendorcode,acctype,terminalsn,terminalkey,stopflag,vertype,registtime,validtime,priceflag,joinflag,vipflag,invitecode,advertid,trade,fax,email,status,createtime,updatetime,operid,opername,accept,addproductflag ) values ( @id,@spid,@dbid,@dbname,@account,@code,@name,@daprovince,@dacity,@dacounty,@areaid,@linkman,@linkaddr,@linkmobile,@distprice,@distpricerate,@mobilepay,@paytype,@vendorcode,@acctype,@terminalsn,@terminalkey,@stopflag,@vertype,@registtime,@validtime,@priceflag,@joinflag,@vipflag,@invitecode,@advertid,@trade,@fax,@email,@status,@createtime,@updatetime,@operid,@opername,@accept,@addproductflag )";
            // There is one parameter per placeholder, named exactly as in the statement. Adding a
            // column means changing the column list, the values list and this array together.
            SQLiteParameter[] parameters =
        {
    new SQLiteParameter("@id",model.id),
    new SQLiteParameter("@spid",model.spid),
    new SQLiteParameter("@dbid",model.dbid),
    new SQLiteParameter("@dbname",model.dbname),
    new SQLiteParameter("@account",model.account),
    new SQLiteParameter("@code",model.code),
    new SQLiteParameter("@name",model.name),
    new SQLiteParameter("@daprovince",model.daprovince),
    new SQLiteParameter("@dacity",model.dacity),
    new SQLiteParameter("@dacounty",model.dacounty),
    new SQLiteParameter("@areaid",model.areaid),
    new SQLiteParameter("@linkman",model.linkman),
    new SQLiteParameter("@linkaddr",model.linkaddr),
    new SQLiteParameter("@linkmobile",model.linkmobile),
    new SQLiteParameter("@distprice",model.distprice),
    new SQLiteParameter("@distpricerate",model.distpricerate),
    new SQLiteParameter("@mobilepay",model.mobilepay),
    new SQLiteParameter("@paytype",model.paytype),
    new SQLiteParameter("@vendorcode",model.vendorcode),
    new SQLiteParameter("@acctype",model.acctype),
    new SQLiteParameter("@terminalsn",model.terminalsn),
    new SQLiteParameter("@terminalkey",model.terminalkey),
    new SQLiteParameter("@stopflag",model.stopflag),
    new SQLiteParameter("@vertype",model.vertype),
    new SQLiteParameter("@registtime",model.registtime),
    new SQLiteParameter("@validtime",model.validtime),
    new SQLiteParameter("@priceflag",model.priceflag),
    new SQLiteParameter("@joinflag",model.joinflag),
    new SQLiteParameter("@vipflag",model.vipflag),
    new SQLiteParameter("@invitecode",model.invitecode),
    new SQLiteParameter("@advertid",model.advertid),
    new SQLiteParameter("@trade",model.trade),
    new SQLiteParameter("@fax",model.fax),
    new SQLiteParameter("@email",model.email),
    new SQLiteParameter("@status",model.status),
    new SQLiteParameter("@createtime",model.createtime),
    new SQLiteParameter("@updatetime",model.updatetime),
    new SQLiteParameter("@operid",model.operid),
    new SQLiteParameter("@opername",model.opername),
    new SQLiteParameter("@accept",model.accept),
    new SQLiteParameter("@addproductflag",model.addproductflag)
             };
            DbHelper.ExecuteSql(strSql, parameters);
        }
        public sys_store_Model QueryStoreInfo(string account)
        {
            // Matches on account and keeps only status 1 rows, so an account whose store row has
            // any other status gives no match.
            string strSql = "select * from sys_store where account ='" + SqlText(account) + "' and status = 1 ";
            return DbHelper.ExecuteObject<sys_store_Model>(strSql);
        }
        public sys_store_Model QueryStoreInfoByID(string storeID)
        {
            // Same filter as QueryStoreInfo, but keyed on the store id string instead of the
            // account.
            string strSql = "select * from sys_store where id ='" + SqlText(storeID) + "' and status = 1 ";
            return DbHelper.ExecuteObject<sys_store_Model>(strSql);
        }
    }
}
