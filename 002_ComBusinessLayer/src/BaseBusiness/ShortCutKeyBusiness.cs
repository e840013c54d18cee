/*
 * Reads and writes shortcut-key rows in the SQLite table t_shortcutkey for two kinds of keys:
 * shop-management keys (KeyType 0) and payment keys (KeyType 1), which are linked to t_bi_payway
 * through paywaycode. Rows with sid 0 hold a default set, and the current store, from
 * CommBusiness.systemParam.sid, can hold its own copy. Reads go through DbHelper.ExecuteList or
 * ExecuteScalar. Batch writes build one SQLiteParameter array per row and hand the list, with a
 * single SQL statement, to DbHelper.ExecuteSql. ReplaceShortCutKey chooses between insert and
 * update by counting the store's existing rows.
 */
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using SeviceLayer;
using SeviceLayer.DbService;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SQLite;
using System.Linq;


namespace ComBusinessLayer.BaseBusiness
{
    public class ShortCutKeyBusiness : IShortCutKeyBusiness
    {

        /// <summary>
        /// Chooses the query from KeyType and All, then maps the rows onto T, so T must match the
        /// selected columns. All only changes the shop-key query, which drops its openflag = 1
        /// filter; both Pay branches build the same SQL.
        /// </summary>
        public List<T> GetShortCutKeyList<T>(ShortCutKeyType KeyType,int sid,bool All=false)
        {
            string sql = string.Empty;
            //类型0：UserShopManage,  品类类型。        1: 支付方式
            if (All) {
                if (KeyType == ShortCutKeyType.UserShopManage)
                {
                    // Shop keys come back ordered by seq, so callers can show them in their stored
                    // order.
                    sql = string.Format("select * from t_shortcutkey where sid = {0} and KeyType={1} order by seq ", sid, (int)KeyType);
                }
                else if (KeyType == ShortCutKeyType.Pay) {
                    // Only active payways (status 1, stopflag not 1) of the current SPID are
                    // joined. A null b.sid counts as 0, so unassigned rows match a request for sid
                    // 0. The payway name, or '' when it is null, comes before the shortcut
                    // columns. This query has no ORDER BY.
                    sql = string.Format("select ifnull(a.name,'') as name,b.* from t_bi_payway a , t_shortcutkey b where a.code=b.paywaycode and ifnull(b.sid,0) = {0} and b.KeyType = 1 and a.status=1 and a.stopflag <> 1 and a.spid = {1}", sid, CommBusiness.GetSPID());
                }
            }
            else {
                if (KeyType == ShortCutKeyType.UserShopManage)
                {
                    sql = string.Format("select * from t_shortcutkey where openflag = 1 and sid = {0} and KeyType={1} order by seq ", sid, (int)KeyType);
                }
                else if (KeyType == ShortCutKeyType.Pay)
                {
                    sql = string.Format("select ifnull(a.name,'') as name,b.* from t_bi_payway a , t_shortcutkey b where a.code=b.paywaycode and ifnull(b.sid,0) = {0} and b.KeyType = 1 and a.status=1 and a.stopflag <> 1 and a.spid = {1}", sid, CommBusiness.GetSPID());
                }
            }
            List<T> list = DbHelper.ExecuteList<T>(sql);
            return list;
        }
        public void insertShortcutKeynothaveinPayway() {
            // The left join with b.paywaycode null keeps active payways of the system spid that
            // have no default (sid 0) payment shortcut yet. Payways that already have one are not
            // inserted again.
            string sqlPayway = string.Format("select a.* from t_bi_payway a left join t_shortcutkey b on a.code=b.paywaycode and ifnull(b.sid,0) = 0 where b.paywaycode is null and a.status=1 and a.stopflag <> 1 and a.spid = {0}", CommBusiness.systemParam.spid);
            List<PaywayinfoModel> list = DbHelper.ExecuteList<PaywayinfoModel>(sqlPayway);
            // When every payway already has a default row, the list is empty and the method writes
            // nothing, including store-level rows.
            if (list.Count() > 0)
            {
                List<SQLiteParameter[]> SqliteList = new List<SQLiteParameter[]>();
                string strSql = "insert into t_shortcutkey (sid,seq,name,openflag,KeyType,paywayisort,paywaycode) values (@sid,@seq,@name,@openflag,@KeyType,@paywayisort,@paywaycode)";
                foreach (PaywayinfoModel m in list)
                {
                    // Each new default row gets sid "0", seq 1, openflag 1 and KeyType 1, with no
                    // key or modifierskey. An isort of 0 is stored as 100, so isort 0 gives 100
                    // and isort 3 stays 3.
                    SQLiteParameter[] parameters = {
                                    new SQLiteParameter("@sid", "0"),
                                    new SQLiteParameter("@seq", 1),
                                  new SQLiteParameter("@name", m.name),
                                   new SQLiteParameter("@openflag", 1),
                                   new SQLiteParameter("@KeyType", 1),
                                    new SQLiteParameter("@paywayisort", m.isort==0?100:m.isort),
                                   new SQLiteParameter("@paywaycode", m.code)
                                      };
                    SqliteList.Add(parameters);
                }
                // The defaults are inserted before the store count is read. The count query below
                // only looks at the store's sid, so these sid 0 rows do not change its result
                // unless the store sid is 0.
                DbHelper.ExecuteSql(strSql, SqliteList);
            
                /*插入门店级别的*/
                    string strSqlCount = string.Format("select count(*) from t_shortcutkey where KeyType = 1 and sid={0}", CommBusiness.systemParam.sid);
                    object countobj = DbHelper.ExecuteScalar(strSqlCount);
                    // Store-level copies are added only when the store sid is nonzero and the
                    // store already has at least one payment key row. For example, store 5 with 3
                    // payment rows and 2 newly found payways gets 2 rows with sid 5. A store with
                    // no payment rows gets none here.
                    if (CommBusiness.systemParam.sid != 0 && countobj != null && !string.IsNullOrWhiteSpace(countobj.ToString()) && Convert.ToInt32(countobj) > 0)
                    {
                        SqliteList = new List<SQLiteParameter[]>();
                        string strSqlSingle = "insert into t_shortcutkey (sid,seq,name,openflag,KeyType,paywayisort,paywaycode) values (@sid,@seq,@name,@openflag,@KeyType,@paywayisort,@paywaycode)";
                        foreach (PaywayinfoModel m in list)
                        {
                            // Same values as the default rows, except that sid is the store's own.
                            SQLiteParameter[] parameters = {
                                    new SQLiteParameter("@sid",  CommBusiness.systemParam.sid),
                                    new SQLiteParameter("@seq", 1),
                                  new SQLiteParameter("@name", m.name),
                                   new SQLiteParameter("@openflag", 1),
                                   new SQLiteParameter("@KeyType", 1),
                                    new SQLiteParameter("@paywayisort", m.isort==0?100:m.isort),
                                   new SQLiteParameter("@paywaycode", m.code)
                                      };
                            SqliteList.Add(parameters);
                        }
                        DbHelper.ExecuteSql(strSqlSingle, SqliteList);
                    }
          

            }
        }
        /// <summary>
        /// Counts the rows of keyType for the current store. If there are none, every model in list
        /// is inserted as is. Otherwise every model is applied as an update, and a model that
        /// matches no row changes nothing. Returns the result of the single ExecuteSql call.
        /// </summary>
        public bool ReplaceShortCutKey(ObservableCollection<t_shortcutkey_Model> list,int keyType) {   
            string sql = string.Empty;
            List<SQLiteParameter[]> SqliteList = new List<SQLiteParameter[]>();
            // The count is scoped by systemParam.sid, while the rows written take their sid from
            // each model.
            string getcountSql = "select count(*) from t_shortcutkey where keyType=" + keyType + " and sid=" + CommBusiness.systemParam.sid;
            object getcountobj = SeviceLayer.DbService.DbHelper.ExecuteScalar(getcountSql);
            // A null scalar is treated as 0 rows, which sends the call down the insert path.
            int count = getcountobj == null ? 0 : Convert.ToInt32(getcountobj);
            if (count == 0)
            {
                 sql = "insert into t_shortcutkey (sid,seq,code,name,openflag,key,modifierskey,KeyType,paywayisort,paywaycode) values (@sid,@seq,@code,@name,@openflag,@key,@modifierskey,@KeyType,@paywayisort,@paywaycode)";
                 foreach (t_shortcutkey_Model m in list)
                 {
                     SQLiteParameter[] parameters = {
                                    new SQLiteParameter("@sid", m.sid),
                                    new SQLiteParameter("@seq", m.seq),
                                    new SQLiteParameter("@code", m.code),
                                   new SQLiteParameter("@name", m.name),
                                   new SQLiteParameter("@openflag", m.openflag),
                                    new SQLiteParameter("@key", m.key),
                                    new SQLiteParameter("@modifierskey", m.modifierskey),
                                   new SQLiteParameter("@KeyType", m.KeyType),
                                   new SQLiteParameter("@paywayisort", m.paywayisort),
                                   new SQLiteParameter("@paywaycode", m.paywaycode)
                                      };
                     SqliteList.Add(parameters);
                 }

            }
            else {
                //类型0：UserShopManage,  品类类型。        1: 支付方式
                if (keyType == 0)
                {
                    // Shop keys are matched on sid plus code, and every column, including
                    // paywaycode, is overwritten from the model.
                    sql = "update t_shortcutkey set sid=@sid,seq=@seq,code=@code,name=@name,openflag=@openflag,key=@key,modifierskey=@modifierskey,KeyType=@KeyType, paywayisort=@paywayisort,paywaycode=@paywaycode  where sid=@sid and code=@code";
                }
                else
                {
                    // Payment keys are matched on sid plus paywaycode, so sid and paywaycode keep
                    // their values while the other columns, code included, are overwritten.
                    sql = "update t_shortcutkey set seq=@seq,code=@code,name=@name,openflag=@openflag,key=@key,modifierskey=@modifierskey,KeyType=@KeyType, paywayisort=@paywayisort  where sid=@sid and paywaycode=@paywaycode";
                }
                foreach (t_shortcutkey_Model m in list)
                {
                    SQLiteParameter[] parameters = {
                                    new SQLiteParameter("@sid", m.sid),
                                    new SQLiteParameter("@seq", m.seq),
                                    new SQLiteParameter("@code", m.code),
                                   new SQLiteParameter("@name", m.name),
                                   new SQLiteParameter("@openflag", m.openflag),
                                    new SQLiteParameter("@key", m.key),
                                    new SQLiteParameter("@modifierskey", m.modifierskey),
                                   new SQLiteParameter("@KeyType", m.KeyType),
                                   new SQLiteParameter("@paywayisort", m.paywayisort),
                                   new SQLiteParameter("@paywaycode", m.paywaycode)
                                      };
                    SqliteList.Add(parameters);
                }
            }

            return DbHelper.ExecuteSql(sql, SqliteList);
        }

        public bool DelShortCutKey(ShortCutKeyType Type) {

            // Deletes rows of the given type for every sid, defaults and store copies alike.
            string sql = "delete from t_shortcutkey where KeyType=" + (int)Type ;
            return DbHelper.ExecuteSql(sql);
        }
        /// <summary>
        /// Builds default (sid 0) payment shortcut rows from the given payways and inserts them all
        /// in one batch. key and code are set from the payway code.
        /// </summary>
        public void insertPayShutkeyModel(ObservableCollection<PaywayinfoModel> paywaylist) {
            ObservableCollection<t_shortcutkey_Model> m_NewList = new ObservableCollection<t_shortcutkey_Model>();
            List<string> alllist = GetKeybollallKey();
            foreach (PaywayinfoModel m in paywaylist)
            {
                t_shortcutkey_Model model = new t_shortcutkey_Model();
                model.sid = 0;
                model.name = m.name;
                model.openflag = 1;
                // isort is copied unchanged here, so 0 stays 0, unlike the 0-to-100 rule in
                // insertShortcutKeynothaveinPayway.
                model.paywayisort = m.isort;
                model.paywaycode = m.code;
                model.KeyType = 1;
                // Payway codes "01" to "05" map to F1 to F5, and "06" to "11" map to F7 to F12, so
                // F6 is not assigned. Any other code leaves key and code at the model's defaults.
                // seq and modifierskey are never set in this loop.
                if (m.code == "01")
                {
                    model.key = "F1"; model.code = "F1";
                }
                else if (m.code == "02")
                {
                    model.key = "F2"; model.code = "F2";

                }
                else if (m.code == "03")
                {
                    model.key = "F3"; model.code = "F3";
                }
                else if (m.code == "04")
                {
                    model.key = "F4"; model.code = "F4";
                }
                else if (m.code == "05")
                {
                    model.key = "F5"; model.code = "F5";
                }
                else if (m.code == "06")
                {
                    model.key = "F7"; model.code = "F7";
                }
                else if (m.code == "07")
                {
                    model.key = "F8"; model.code = "F8";
                }
                else if (m.code == "08")
                {
                    model.key = "F9"; model.code = "F9";
                }
                else if (m.code == "09")
                {
                    model.key = "F10"; model.code = "F10";
                }
                else if (m.code == "10")
                {
                    model.key = "F11"; model.code = "F11";
                }
                else if (m.code == "11")
                {
                    model.key = "F12"; model.code = "F12";
                }
                // Every payway produces a row, whether or not a function key was assigned.
                m_NewList.Add(model);
            }

            List<SQLiteParameter[]> SqliteList = new List<SQLiteParameter[]>();
            string sql = "insert into t_shortcutkey (sid,seq,code,name,openflag,key,modifierskey,KeyType,paywayisort,paywaycode) values (@sid,@seq,@code,@name,@openflag,@key,@modifierskey,@KeyType,@paywayisort,@paywaycode)";
                foreach (t_shortcutkey_Model m in m_NewList)
                {
                    // The parameters list the same ten columns as the insert in
                    // ReplaceShortCutKey, taken from the models just built.
                    SQLiteParameter[] parameters = {
                                    new SQLiteParameter("@sid", m.sid),
                                    new SQLiteParameter("@seq", m.seq),
                                    new SQLiteParameter("@code", m.code),
                                   new SQLiteParameter("@name", m.name),
                                   new SQLiteParameter("@openflag", m.openflag),
                                    new SQLiteParameter("@key", m.key),
                                    new SQLiteParameter("@modifierskey", m.modifierskey),
                                   new SQLiteParameter("@KeyType", m.KeyType),
                                   new SQLiteParameter("@paywayisort", m.paywayisort),
                                   new SQLiteParameter("@paywaycode", m.paywaycode)
                                      };
                    SqliteList.Add(parameters);
                }

                DbHelper.ExecuteSql(sql, SqliteList);
        }
        /// <summary>
        /// Returns 25 letter keys in keyboard row order: 10 from Q to P, 9 from A to L, then 6 from
        /// Z to N. A new list is built on each call, so a caller can change it without affecting
        /// later calls.
        /// </summary>
        public List<string> GetKeybollallKey() {
            List<string> alllist = new List<string> { "Q", "W", "E", "R", "T", "Y", "U", "I", "O", "P", "A", "S", "D", "F","G","H", "J", "K", "L", "Z", "X", "C", "V", "B", "N" };
            return alllist;
        }
    }
}
