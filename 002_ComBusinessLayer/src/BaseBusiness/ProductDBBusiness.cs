/*
 * Reads and writes the local SQLite product catalogue for the current store, meaning products,
 * categories, sizes, extra barcodes, colour/size combinations, units, suppliers, brands and the
 * quick-sale list, and most queries are scoped by systemParam.spid. Most methods build one SQL
 * statement, pass it to DbHelper and return its rows as models or a DataTable; free-text values go
 * through EscapeSqlText, and many writes use SQLiteParameter arrays. Server data arrives through
 * ClientSynBusiness, and RefreshProductManage hands it to UpdateProductManage, which writes each
 * table that has rows. Locally created products and quick-sale rows carry appupdateflag > 0 until
 * an upload, and the Query…Local… and Update…UpFlag methods find those rows and then clear them.
 * MakeProductTypeCode derives the next category code from the highest code already stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using static ComBusinessLayer.BaseBusiness.CommBusiness;
using ComBusinessLayer.IBaseBusiness;
using SeviceLayer.DbService;
using SeviceLayer;
using Models.DBModels;
using Models.SetModels;
using System.Data.SQLite;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 獲取商品信息數據庫業務層
    /// </summary>
    public class ProductDBBusiness : IProductDBBusiness
    {
        /// <summary>
        /// 获取本地数据表共有多少数据
        /// </summary>
        /// <param name="FormName"></param>
        /// <param name="WhereCondition"></param>
        /// <returns></returns>
        public double FYGetCount(string FormName, string WhereCondition = null)
        {
            // Starts at 0 and is only replaced when the query succeeds, so a failed query and an
            // empty table both give 0 to the caller.
            double icount = 0;
            // The spid filter is joined with "and", so WhereCondition must supply the WHERE
            // keyword and at least one condition, for example "where status>0". FormName and
            // WhereCondition go into the text unchanged.
            string sql = "select count(*) from " + FormName + " " + WhereCondition + " and  spid = " + systemParam.spid;
            try
            {
                // The single count(*) cell is read back as a double, which matches this method's
                // return type.
                icount = DbHelper.ExecuteObject<double>(sql);
            }
            catch (Exception ex)
            {
                // Only the exception message is logged and the exception is swallowed, so the
                // caller still receives the zero set above.
                Log4NetService.NotesToFile("BaseHttpClient.GetCount接口异常:\r\n" + ex.Message);
            }
            return icount;
        }
        /// <summary>
        /// 分页地方进行查询
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="Count"></param>
        /// <param name="CurrentPage"></param>
        /// <param name="FormName"></param>
        /// <param name="AndCondition"></param>
        /// <param name="Groupby"></param>
        /// <returns></returns>
        public List<T> FYGetBigtypeData<T>(int Count, int CurrentPage, string FormName, string AndCondition = null, string Groupby = null)
        {
            List<T> list = new List<T>();
            // Keyset paging rather than OFFSET. The inner query takes the first
            // (Count-1)*CurrentPage ids of this store (Count*1 when Count is 1), and the outer
            // query returns up to Count rows with a larger id. For Count=10 and CurrentPage=2, the
            // inner limit is 18. With CurrentPage 0 the inner limit is 0, max(id) is NULL, and "id
            // > NULL" matches nothing, so the list is empty. AndCondition must start with "and".
            // Groupby is appended after "order by id", so it has to be text that is valid there.
            string sql = "select * from " + FormName + " where id>(select max(id) from (select id from " + FormName + " where  spid = " + systemParam.spid + " order by id limit " + (Count == 1 ? 1 : Count - 1) * CurrentPage + ")a) and status>0 " + AndCondition + " order by id " + Groupby + " limit " + Count;
            // The list allocated above is replaced by whatever DbHelper returns.
            list = DbHelper.ExecuteList<T>(sql);
            return list;
        }

        /// <summary>
        /// 获取本地数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="FormName">表名称</param>
        /// <param name="AndCondition">WHERE 后面执行语句</param>
        /// <param name="Groupby">Order mode排序</param>
        /// <returns></returns>
        public List<T> GetData<T>(string FormName, string AndCondition = null, string Groupby = null)
        {
            List<T> list = new List<T>();
            // The WHERE clause always opens with status>0, so AndCondition must begin with "and
            // …", and Groupby carries the trailing clause, for example "order by productid". Both
            // strings and FormName are inserted without escaping.
            string sql = "select * from " + FormName + " where status>0 " + AndCondition + " and  spid = " + systemParam.spid + " " + Groupby;
            list = DbHelper.ExecuteList<T>(sql);
            return list;
        }

        /// <summary>
        /// 获取本地数据
        /// </summary>
        /// <param name="FormName">表名称</param>
        /// <param name="AndCondition">WHERE 后面执行语句</param>
        /// <param name="Groupby">Order mode排序</param>
        /// <returns></returns>

        public DataTable GetData(string FormName, string AndCondition = null, string Groupby = null)
        {
            DataTable dt = new DataTable();
            // Builds the same SQL as the generic GetData overload but returns the raw DataTable,
            // for callers that bind rows directly instead of mapping them to a model.
            string sql = "select * from " + FormName + " where status>0 " + AndCondition + " and  spid = " + systemParam.spid + " " + Groupby;
            dt = DbHelper.ExecuteDataTable(sql);
            return dt;
        }
        /// <summary>
        /// 获取产品信息
        /// </summary>
        /// <param name="AndCondition">WHERE 后面执行语句</param>
        /// <param name="Groupby">Order mode排序</param>
        /// <returns></returns>

        public DataTable GetProductData(string AndCondition = null, string Groupby = null)
        {
            DataTable dt = new DataTable();
            String sql = "";
            // When the setting is "1", every sellable product is listed. Any other value limits
            // the list to products whose top-level category is switched on in t_bi_type_show.
            if (CommBusiness.systemParam.ShowProductAllType == "1")
            {
                // The join is written as a LEFT JOIN, but "b.status > 0" in the WHERE clause
                // rejects NULL type columns, so products without an active category row drop out.
                // Both branches also require sellflag = 1, and they exclude itemstatus 2, with
                // NULL treated as 0 by ifnull.
                sql = "select a.*,b.level,b.typeid1,b.typeid2,b.typeid3 from t_bi_product a " +
                       "left join t_bi_type b on a.typeid=b.typeid " +
                       "where a.status>0 and b.status > 0 and a.sellflag = 1 and ifnull(a.itemstatus,0) !=2 " +
                       AndCondition + " and  a.spid = " + systemParam.spid + " " + Groupby;
            }
            else
            {
                // b.typeid1 is the product category's level-1 ancestor. A level-1 category with no
                // t_bi_type_show row, or with isshow NULL or 0, hides all of its products here.
                sql = "select a.*,b.level,b.typeid1,b.typeid2,b.typeid3 from t_bi_product a " +
                       "left join t_bi_type b on a.typeid=b.typeid " +
                       " where (b.typeid1 in (Select typeid from t_bi_type_show where ifnull(isshow,0) = 1)) " +
                       " and a.status > 0 and b.status > 0 and a.sellflag = 1 and ifnull(a.itemstatus,0) != 2 " +
                       AndCondition + " and  a.spid = " + systemParam.spid + " " + Groupby;
            }
            dt = DbHelper.ExecuteDataTable(sql);
            return dt;
        }
        /// <summary>
        /// 获取商品大类显示数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="AndCondition">条件</param>
        /// <returns></returns>
        public List<T> GetShowTypeSetData<T>(string AndCondition = null)
        {
            List<T> list = new List<T>();
            // Lists level-1 categories with isSelected taken from t_bi_type_show. A category with
            // no settings row reads as 1, so it counts as shown and passes the "= 1" filter.
            // AndCondition is appended directly after the spid number with no separator, so it
            // must start with a space.
            string sql = " Select a.*,ifnull(b.isshow, 1) as isSelected from t_bi_type a " +
                        "left join t_bi_type_show b " +
                        " on a.spid = b.spid and a.typeid = b.typeid " +
                        " where a.level = 1 and ifnull(b.isshow, 1) = 1 and a.spid = " + CommBusiness.systemParam.spid +
                        AndCondition;
            list = DbHelper.ExecuteList<T>(sql);
            return list;
        }
        /// <summary>
        /// 获取所有商品大类显示数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="AndCondition">条件</param>
        /// <returns></returns>
        public List<T> GetShowAllTypeSetData<T>(string AndCondition = null)
        {
            List<T> list = new List<T>();
            // Same join as GetShowTypeSetData but without the isshow filter, so hidden level-1
            // categories also appear, with isSelected 0. This lets a settings screen show every
            // category with its current state.
            string sql = " Select a.*,ifnull(b.isshow, 1) as isSelected from t_bi_type a " +
                        "left join t_bi_type_show b " +
                        " on a.spid = b.spid and a.typeid = b.typeid " +
                        " where a.level = 1 and a.spid = " + CommBusiness.systemParam.spid +
                        AndCondition;
            list = DbHelper.ExecuteList<T>(sql);
            return list;
        }
        /// <summary>
        /// 获取强制显示商品大类显示数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="AndCondition">条件</param>
        /// <returns></returns>
        public List<T> GetMustShowTypeSetData<T>(string AndCondition = null)
        {
            List<T> list = new List<T>();
            // Unlike the two queries above, there is no ifnull default here: "b.isshow = 1" needs
            // an explicit settings row, so categories with no row in t_bi_type_show are left out.
            string sql = " Select a.* from t_bi_type a " +
                        "left join t_bi_type_show b " +
                        " on a.spid = b.spid and a.typeid = b.typeid " +
                        " where a.level = 1 and b.isshow = 1 and a.spid = " + CommBusiness.systemParam.spid +
                        AndCondition;
            list = DbHelper.ExecuteList<T>(sql);
            return list;
        }

        /// <summary>
        /// 清空所有商品大类显示数据
        /// </summary>
        /// <returns></returns>
        public bool DelAllShowType()
        {
            // Removes every display setting for this store. Because GetShowTypeSetData treats a
            // missing row as shown, all level-1 categories become visible until settings are saved
            // again.
            string sql = "delete from  t_bi_type_show  where spid=" + CommBusiness.systemParam.spid;
            return DbHelper.ExecuteSql(sql);
        }
        /// <summary>
        /// 保存所有商品大类显示数据
        /// </summary>
        /// <param name="list"></param>
        public void SaveAllShowTypeSet(List<t_bi_type_Model> list)
        {
            // An empty list writes nothing and raises no error.
            if (list.Count > 0)
            {
                //增加操作

                string insersql = "replace into t_bi_type_show " +
                                "( " +
                                "id,spid,typeid,isshow" +
                                " ) " +
                                "values " +
                                "( " +
                                "@id,@spid,@typeid,@isshow" +
                                ")";
                List<SQLiteParameter[]> sqllist = new List<SQLiteParameter[]>();
                foreach (var Model in list)
                {
                    // The model's IsSelected value is stored in the isshow column, the same column
                    // the show/hide filters in this class read.
                    SQLiteParameter[] insertsp = new SQLiteParameter[]{
                            new SQLiteParameter("@id", Model.id),
                            new SQLiteParameter("@spid", Model.spid),
                            new SQLiteParameter("@typeid", Model.typeid),
                            new SQLiteParameter("@isshow", Model.IsSelected),
                    }; sqllist.Add(insertsp);
                }
                // One statement text is run once per parameter array. DbHelper's boolean result is
                // not passed on, so callers of this void method cannot tell whether the save
                // succeeded.
                DbHelper.ExecuteSql(insersql, sqllist);
            }
        }
        /// <summary>
        /// 获取二级商品类展示数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="AndCondition"></param>
        /// <param name="Groupby"></param>
        /// <returns></returns>
        public List<T> GetShowLevel2TypeData<T>(string AndCondition = null, string Groupby = null)
        {
            List<T> list = new List<T>();
            string sql = "";
            // Both branches return "leaf" categories below level 1. level2Count is the number of
            // active level-3 rows whose typeid2 equals the row's typeid, and a row is kept when
            // its typeid3 equals its own typeid or when level2Count is 0. For example, a level-2
            // row with two level-3 children has level2Count 2 and is dropped unless its typeid3
            // matches its typeid. The Groupby parameter is not used.
            if (CommBusiness.systemParam.ShowProductAllType == "1")
            {
                sql = " SELECT * FROM ( Select " +
                        "(select count(*) from t_bi_type a where a.typeid2 = " +
                        "b.typeid and a.level = 3 and a.status > 0 and a.spid = " + CommBusiness.systemParam.spid +
                        ") as level2Count, * From t_bi_type b) t WHERE t.status > 0 and t.level > 1 and " +
                        "(t.typeid3 = t.typeid or t.level2Count = 0) " + AndCondition;
            }
            else
            {
                // The inner WHERE restricts the candidate rows to categories under a level-1
                // category marked isshow = 1 before the leaf test runs.
                sql = " SELECT * FROM ( Select " +
                        "(select count(*) from t_bi_type a where a.typeid2 = " +
                        "b.typeid and a.level = 3 and a.status > 0 and a.spid = " + CommBusiness.systemParam.spid +
                        ") as level2Count, * From t_bi_type b " + "where b.typeid1 in " +
                        "(Select typeid from t_bi_type_show where ifnull(isshow,0) = 1))" +
                        " t  " +
                        "WHERE t.status > 0 and t.level > 1 and (t.typeid3 = t.typeid or t.level2Count = 0) " +
                        AndCondition;
            }
            list = DbHelper.ExecuteList<T>(sql);
            return list;
        }
        /// <summary>
        /// 获取线上函数二级商品类下传数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="AndCondition"></param>
        /// <param name="Groupby"></param>
        /// <returns></returns>
        public List<T> GetDownLevel2TypeData<T>(string AndCondition = null, string Groupby = null)
        {
            List<T> list = new List<T>();
            string sql = "";
            // Same leaf-category query as the "show all" branch of GetShowLevel2TypeData, with no
            // dependence on ShowProductAllType or on t_bi_type_show.
            sql = " SELECT * FROM ( Select " +
                    "(select count(*) from t_bi_type a where a.typeid2 = " +
                    "b.typeid and a.level = 3 and a.status > 0 and a.spid = " + CommBusiness.systemParam.spid +
                    ") as level2Count, * From t_bi_type b) t WHERE t.status > 0 and t.level > 1 and " +
                    "(t.typeid3 = t.typeid or t.level2Count = 0) " + AndCondition;
            list = DbHelper.ExecuteList<T>(sql);
            return list;
        }
        /// <summary>
        /// 把DateRow转化为直接Model对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="DataRow"></param>
        /// <returns></returns>
        public T DataRowToModel<T>(DataRow DataRow)
        {
            // Uses the same row-to-model mapping as the list queries, so column names must match
            // the model's property names.
            return DbHelper.DataRowToModel<T>(DataRow);
        }
        /// <summary>
        /// 获取单品信息
        /// </summary>
        /// <param name="productid"></param>
        /// <returns></returns>
        public t_bi_product_Model QueryProduct(string productid)
        {
            // Only rows with status exactly 1 count. The product id is placed inside a quoted
            // literal after its single quotes are doubled.
            string sql = string.Format("select * From t_bi_product where status = 1 and spid ={0} and productid = '{1}'", systemParam.spid.ToString(), EscapeSqlText(productid));
            t_bi_product_Model product = DbHelper.ExecuteObject<t_bi_product_Model>(sql);
            return product;
        }

        /// <summary>
        /// 获取类别信息
        /// </summary>
        /// <param name="typeid"></param>
        /// <returns></returns>
        public t_bi_type_Model QueryType(string typeid)
        {
            // Category lookup with the same rules as QueryProduct: status 1, current spid, and the
            // id escaped by doubling its quotes.
            string sql = string.Format("select * From t_bi_type where status = 1 and spid ={0} and typeid = '{1}'", systemParam.spid.ToString(), EscapeSqlText(typeid));
            t_bi_type_Model type = DbHelper.ExecuteObject<t_bi_type_Model>(sql);
            return type;
        }

        /// <summary>
        /// 修改单品零售价
        /// </summary>
        /// <param name="productid">单品ID</param>
        /// <param name="price">价格</param>
        /// <returns></returns>
        public string Changesellprice(string productid, string price)
        {
            string result = "";
            try
            {

                // The server receives productid and price as plain string fields, and the price is
                // sent without any parsing or range check here.
                Dictionary<string, string> pargrim = new Dictionary<string, string>();
                pargrim.Add("productid", productid);
                pargrim.Add("price", price);
                string methodName = Constants.SERVER_URL + "/sale/updateprice";
                // The response text from the server's price endpoint becomes the return value and
                // is not parsed here. The local table is not touched, which is what
                // ChangeDBsellprice is for.
                var soapResult = ClientSynBusiness.ZMHttpRequest(methodName, pargrim);
                // A blank or whitespace-only response leaves result as "", so an empty string
                // means either no reply or a failed request.
                if (!string.IsNullOrWhiteSpace(soapResult))
                {
                    result = soapResult;
                }

            }
            catch (Exception ex)
            {
                // Errors from the HTTP call are logged and swallowed, and the method still returns
                // "".
                Log4NetService.NotesToFile("请求接口Changesellprice异常:" + ex.Message);
            }
            return result;
        }
        /// <summary>
        /// 修改本地数据库商品零售价
        /// </summary>
        /// <param name="productid"></param>
        /// <param name="price"></param>
        /// <returns></returns>
        public bool ChangeDBsellprice(string productid, string price)
        {
            // Price and product id are bound as parameters. The price is passed as a string, so
            // the stored value depends on SQLite's type conversion for the sellprice column.
            string sql = "update t_bi_product set sellprice= @price where productid=@productid and spid=" + systemParam.spid;
            SQLiteParameter[] param = { new SQLiteParameter("@price", price),
                                        new SQLiteParameter("@productid", productid)
                                       };
            return DbHelper.ExecuteSql(sql, param);
        }
        /// <summary>
        /// 获取单品信息
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public t_bi_product_Model QueryProductByBarCode(string code)
        {
            // Matches only the main barcode column of t_bi_product. Extra barcodes are looked up
            // by QueryProductBarCodeByCode.
            string sql = string.Format("select * From t_bi_product where status = 1 and spid ={0} and barcode = '{1}'", systemParam.spid.ToString(), EscapeSqlText(code));
            t_bi_product_Model product = DbHelper.ExecuteObject<t_bi_product_Model>(sql);
            return product;
        }
        /// <summary>
        /// 查询类别
        /// </summary>
        /// <returns></returns>
        public List<t_bi_type_Model> QueryProductTypeAll()
        {
            // Returns active categories of every level in the table's natural order, so callers
            // that need a tree must arrange it themselves.
            string sql = string.Format("select * from t_bi_type where status=1 and spid={0}", systemParam.spid.ToString());
            List<t_bi_type_Model> list = DbHelper.ExecuteList<t_bi_type_Model>(sql);
            return list;
        }
        /// <summary>
        /// 自动生成商品分类编码
        /// </summary>
        /// <param name="Models"></param>
        public string MakeProductTypeCode(ProductTypeModels Models)
        {
            // Three cases build the next category code. code "-1" means a new level-1 category,
            // and the code is two characters. level 1 means a child of Models.typeid1, giving
            // typeid1 plus two characters. level 2 means a child of Models.typeid2, giving typeid2
            // plus two characters. The two-character suffix runs 01…99, then 1A…1M, 2A…2M and so
            // on. Any other combination returns "".
            string outputcode = string.Empty;
            //获取默认编码列表
            List<string> KeyUsedOrder = GetKeybollallKey();
            //新增
            if (Models.code == "-1")
            {
                // "glob '*[A-Z]'" is 1 for codes ending in an upper-case letter, so sorting it
                // descending puts letter-suffixed codes first. Plain text order would rank "99"
                // above "1M" and never move past the numeric range. Among letter codes, "typeid1
                // desc" picks "2A" over "1M".
                string getmaxcodeSql = "select typeid1 from t_bi_type where status=1 and spid=" + systemParam.spid + " and level=1 order by typeid1 glob '*[A-Z]' desc, typeid1 desc limit 1";
                // With no level-1 category, ExecuteScalar yields null here, which becomes "" and
                // leads to the first code "01".
                object maxcode = DbHelper.ExecuteScalar(getmaxcodeSql);
                string maxcodestr = maxcode != null ? maxcode.ToString() : "";
                // Branch for a code that already ends in a letter: the next code keeps or bumps
                // the leading digit and steps the letter.
                if (!string.IsNullOrWhiteSpace(maxcodestr) && KeyUsedOrder.Contains(maxcodestr.Substring(maxcodestr.Length - 1, 1)))
                {
                    if (maxcodestr.Substring(maxcodestr.Length - 1, 1) == "M")
                    {
                        // After "M" the digit rolls over and the letter restarts at A: "1M"
                        // becomes 2 + "A" = "2A". A non-numeric first character makes
                        // Convert.ToInt32 throw, and nothing in this method catches it.
                        outputcode = ((Convert.ToInt32(maxcodestr.Substring(0, 1)) + 1) + KeyUsedOrder[0]);
                    }
                    else
                    {
                        // The next letter in KeyUsedOrder follows the current one: "1C" becomes
                        // "1" + "D" = "1D".
                        outputcode = (maxcodestr.Substring(0, 1) + KeyUsedOrder[KeyUsedOrder.IndexOf(maxcodestr.Substring(maxcodestr.Length - 1, 1)) + 1]);
                    }
                }
                else if (!string.IsNullOrWhiteSpace(maxcodestr))
                {
                    // After the last two-digit number the sequence moves into the letter range:
                    // "99" becomes "1A".
                    if (maxcodestr == "99")
                        outputcode = "1A";
                    else
                    {
                        // Numeric codes are incremented and left-padded to two digits: "07"
                        // becomes "08", and "9" would become "10".
                        outputcode = (Convert.ToInt32(maxcodestr) + 1).ToString().PadLeft(2, '0');
                    }
                }
                else
                {
                    // No level-1 category exists yet, so numbering starts at "01".
                    outputcode = "01";
                }
            }
            else
            {
                // Adding under a level-1 category. The parent code is assumed to be two
                // characters, because the suffix is read from index 2 of the child code.
                if (Models.level == 1)
                {
                    // Only level-2 codes shorter than five characters under this parent are
                    // considered, so the highest-ranked four-character child drives the next code.
                    // The same letter-first ordering as above applies.
                    string getmaxcodeSql = string.Format("select typeid2 from t_bi_type where status=1 and spid="
                        + systemParam.spid +
                        " and level=2 and length(typeid2)<5 and typeid1='{0}' order by typeid2 glob '*[A-Z]' desc, typeid2 desc limit 1", EscapeSqlText(Models.typeid1));
                    object maxcode = DbHelper.ExecuteScalar(getmaxcodeSql);
                    string maxcodestr = maxcode != null ? maxcode.ToString() : "";
                    // The child code's last character decides between the letter branch and the
                    // numeric branch, just as at level 1.
                    if (!string.IsNullOrWhiteSpace(maxcodestr) && KeyUsedOrder.Contains(maxcodestr.Substring(maxcodestr.Length - 1, 1)))
                    {
                        if (maxcodestr.Substring(maxcodestr.Length - 1, 1) == "M")
                        {
                            // The third character is the suffix digit. For parent "03" and highest
                            // child "031M", the result is "03" + (1+1) + "A" = "032A".
                            outputcode = Models.typeid1 + (Convert.ToInt32(maxcodestr.Substring(2, 1)) + 1) + KeyUsedOrder[0];
                        }
                        else
                        {
                            // For parent "03" and highest child "031C", the result is "03" + "1" +
                            // "D" = "031D".
                            outputcode = Models.typeid1 + maxcodestr.Substring(2, 1) + KeyUsedOrder[KeyUsedOrder.IndexOf(maxcodestr.Substring(maxcodestr.Length - 1, 1)) + 1];
                        }
                    }
                    else if (!string.IsNullOrWhiteSpace(maxcodestr))//数据库里有，编码后两前数字
                    {
                        // Reads the two suffix characters after the two-character parent, so
                        // "0399" gives 99, which switches to "031A".
                        if (Convert.ToInt32(maxcodestr.Substring(2, 2)) == 99)
                            outputcode = Models.typeid1 + "1A";
                        else
                        {
                            // For parent "03" and highest child "0307", the result is "03" + "08"
                            // = "0308".
                            outputcode = Models.typeid1 + (Convert.ToInt32(maxcodestr.Substring(2, 2)) + 1).ToString().PadLeft(2, '0');
                        }
                    }
                    else
                    {
                        // The parent has no four-character level-2 children yet, so the first
                        // child is parent + "01", for example "0301".
                        outputcode = Models.typeid1 + "01";
                    }
                }
                else if (Models.level == 2)
                {
                    // Adding under a level-2 category. Level-3 codes are assumed to be six
                    // characters, with the parent's four characters first, so the suffix starts at
                    // index 4. Only codes shorter than seven characters are ranked.
                    string getmaxcodeSql = string.Format("select typeid3 from t_bi_type where status=1 and spid="
                        + systemParam.spid +
                        " and level=3 and length(typeid3)<7 and typeid2='{0}' order by typeid3 glob '*[A-Z]' desc, typeid3 desc limit 1", EscapeSqlText(Models.typeid2));
                    object maxcode = DbHelper.ExecuteScalar(getmaxcodeSql);
                    string maxcodestr = maxcode != null ? maxcode.ToString() : "";
                    if (!string.IsNullOrWhiteSpace(maxcodestr) && KeyUsedOrder.Contains(maxcodestr.Substring(maxcodestr.Length - 1, 1)))
                    {
                        if (maxcodestr.Substring(maxcodestr.Length - 1, 1) == "M")
                        {
                            // For parent "0302" and highest child "03021M", the result is "0302" +
                            // "2" + "A" = "03022A".
                            outputcode = Models.typeid2 + (Convert.ToInt32(maxcodestr.Substring(4, 1)) + 1) + KeyUsedOrder[0];
                        }
                        else
                        {
                            // For parent "0302" and highest child "03021B", the result is "0302" +
                            // "1" + "C" = "03021C".
                            outputcode = Models.typeid2 + maxcodestr.Substring(4, 1) + KeyUsedOrder[KeyUsedOrder.IndexOf(maxcodestr.Substring(maxcodestr.Length - 1, 1)) + 1];
                        }
                    }
                    else if (!string.IsNullOrWhiteSpace(maxcodestr))//数据库里有，编码后两前数字
                    {
                        // A highest child of "030299" gives 99 and moves the suffix into the
                        // letter range, producing "03021A".
                        if (Convert.ToInt32(maxcodestr.Substring(4, 2)) == 99)
                            outputcode = Models.typeid2 + "1A";
                        else
                        {
                            // For parent "0302" and highest child "030205", the result is "0302" +
                            // "06" = "030206".
                            outputcode = Models.typeid2 + (Convert.ToInt32(maxcodestr.Substring(4, 2)) + 1).ToString().PadLeft(2, '0');
                        }
                    }
                    else
                    {
                        // No level-3 child exists yet, so the first one is parent + "01", for
                        // example "030201".
                        outputcode = Models.typeid2 + "01";
                    }
                }
            }
            // Stays "" when code is not "-1" and level is neither 1 nor 2.
            return outputcode;
        }
        /// <summary>
        /// 获取默认编码列表 A - Z
        /// </summary>
        /// <returns></returns>
        public List<string> GetKeybollallKey()
        {
            // A new list on every call, in A–Z order. MakeProductTypeCode uses IndexOf on it to
            // find the letter that follows a code's last letter.
            List<string> KeyUsedOrder = new List<string>() { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
            return KeyUsedOrder;
        }
        /// <summary>
        /// 新增类别
        /// </summary>
        /// <returns></returns>
        public bool InsertProductType(ProductTypeModels model)
        {
            // A plain INSERT, so a row that clashes with an existing key fails in SQLite rather
            // than overwriting it. Use ReplaceProductType when overwriting is wanted.
            string sql = "Insert into t_bi_type " +
                            "( " +
                                "id,typeid,spid,code,name,level,typeid1,typeid2,typeid3,status,createtime,updatetime,operid,opername " +
                            " ) " +
                            "values " +
                            "( " +
                                "@id,@typeid,@spid,@code,@name,@level,@typeid1,@typeid2,@typeid3,@status,@createtime,@updatetime,@operid,@opername " +
                            ")";
            SQLiteParameter[] param = { new SQLiteParameter("@id", model.id),
                                        new SQLiteParameter("@typeid", model.typeid),
                                        new SQLiteParameter("@spid", model.spid),
                                        new SQLiteParameter("@code", model.code),
                                        new SQLiteParameter("@name", model.name),
                                        new SQLiteParameter("@level", model.level),
                                        new SQLiteParameter("@typeid1", model.typeid1),
                                        new SQLiteParameter("@typeid2", model.typeid2),
                                        new SQLiteParameter("@typeid3", model.typeid3),
                                        new SQLiteParameter("@status", model.status),
                                        new SQLiteParameter("@createtime", model.createtime),
                                        new SQLiteParameter("@updatetime", model.updatetime),
                                        new SQLiteParameter("@operid", model.operid),
                                        new SQLiteParameter("@opername", model.opername)
                                       };
            // Whether a failure is reported as false or as an exception is decided by
            // DbHelper.ExecuteSql.
            return DbHelper.ExecuteSql(sql, param);
        }
        /// <summary>
        /// 新增或者替换类别
        /// </summary>
        /// <returns></returns>
        public bool ReplaceProductType(ProductTypeModels model)
        {
            // Same column list as InsertProductType, but REPLACE INTO deletes any row that clashes
            // on a unique key before inserting, so it serves both create and update.
            string sql = "replace into t_bi_type " +
                            "( " +
                                "id,typeid,spid,code,name,level,typeid1,typeid2,typeid3,status,createtime,updatetime,operid,opername" +
                            " ) " +
                            "values " +
                            "( " +
                                "@id,@typeid,@spid,@code,@name,@level,@typeid1,@typeid2,@typeid3,@status,@createtime,@updatetime,@operid,@opername" +
                            ")";
            SQLiteParameter[] param = { new SQLiteParameter("@id", model.id),
                                        new SQLiteParameter("@typeid", model.typeid),
                                        new SQLiteParameter("@spid", model.spid),
                                        new SQLiteParameter("@code", model.code),
                                        new SQLiteParameter("@name", model.name),
                                        new SQLiteParameter("@level", model.level),
                                        new SQLiteParameter("@typeid1", model.typeid1),
                                        new SQLiteParameter("@typeid2", model.typeid2),
                                        new SQLiteParameter("@typeid3", model.typeid3),
                                        new SQLiteParameter("@status", model.status),
                                        new SQLiteParameter("@createtime", model.createtime),
                                        new SQLiteParameter("@updatetime", model.updatetime),
                                        new SQLiteParameter("@operid", model.operid),
                                        new SQLiteParameter("@opername", model.opername)

                                       };
            return DbHelper.ExecuteSql(sql, param);
        }
        /// <summary>
        /// 查询商品
        /// </summary>
        /// <param name="Tmodel"></param>
        /// <param name="LmProductCodeText"></param>
        /// <returns></returns>
        public DataTable SearchProduct(ProductTypeModels Tmodel, string LmProductCodeText, string orderbysql = "")
        {
            // Only status-1 rows of the current store are searched. The optional filters below are
            // each added with "and".
            string sql = "select * from t_bi_product where status=1 and spid = " + systemParam.spid;
            // A null model, or the "-1" code that MakeProductTypeCode treats as "no parent", means
            // all categories, so no typeid filter is added.
            if (Tmodel != null && Tmodel.code != "-1")
            {
                sql += " and typeid='" + EscapeSqlText(Tmodel.typeid) + "'";
            }
            if (!string.IsNullOrWhiteSpace(LmProductCodeText))
            {
                string searchText = EscapeSqlText(LmProductCodeText);
                // The escaped text is matched as a substring of barcode, name or helpcode. Any %
                // or _ it contains still act as LIKE wildcards.
                sql += " and ( barcode like '%" + searchText + "%' or name like '%" + searchText + "%' or helpcode like '%" + searchText + "%' )";
            }
            // With no caller ordering, results are sorted by productid. A caller's orderbysql must
            // contain the whole clause, including "order by", and it is appended unescaped.
            if (string.IsNullOrWhiteSpace(orderbysql))
            {
                sql += " order by productid ";
            }
            else
            {
                sql += " " + orderbysql;
            }

            return DbHelper.ExecuteDataTable(sql);
        }
        /// <summary>
        /// 查询全部商品
        /// </summary>
        /// <returns></returns>
        public DataTable SearchALLElecProduct()
        {
            // Selects active products whose pricetype is 2 or 3.
            string sql = "select * from t_bi_product where status=1 and (pricetype = 2 or pricetype = 3) and spid = " + systemParam.spid;
            return DbHelper.ExecuteDataTable(sql);
        }

        /// <summary>
        /// 新增商品
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool InsertProduct(t_bi_product_Model model)
        {
            // A null model is rejected with false before any SQL is built.
            if (model == null)
                return false;
            // The id column is not written here, while appupdateflag is. This matches
            // QueryLocalAddProduct, which finds rows with appupdateflag > 0, and
            // UpdateProductUpFlag, which later sets the id and clears the flag.
            string sql = "insert into t_bi_product " +
                            "( " +
                                "productid,spid,code,barcode,name,shortname,helpcode,size,packagenum,packageid,typeid,typename,unit,brandname,itemtype,pricetype,selltype," +
                                "joinrate,inprice,sellprice,minsellprice,mprice1,mprice2,mprice3,pfprice1,pfprice2,pfprice3,pstype,psprice,home,stockflag,maxstock," +
                                "minstock,pointtype,pointbase,point,validday,deducttype,deductvalue,sellflag,changepriceflag,colorsizeflag,dscflag,presentflag,vendorid," +
                                "vendorname,imageurl,status,createtime,updatetime,operid,opername,pointflag,appupdateflag,promotionflag,initstorage " +
                            " ) " +
                            "values " +
                            "( " +
                                "@productid,@spid,@code,@barcode,@name,@shortname,@helpcode,@size,@packagenum,@packageid,@typeid,@typename,@unit,@brandname,@itemtype,@pricetype,@selltype," +
                                "@joinrate,@inprice,@sellprice,@minsellprice,@mprice1,@mprice2,@mprice3,@pfprice1,@pfprice2,@pfprice3,@pstype,@psprice,@home,@stockflag,@maxstock," +
                                "@minstock,@pointtype,@pointbase,@point,@validday,@deducttype,@deductvalue,@sellflag,@changepriceflag,@colorsizeflag,@dscflag,@presentflag,@vendorid," +
                                "@vendorname,@imageurl,@status,@createtime,@updatetime,@operid,@opername,@pointflag,@appupdateflag,@promotionflag,@initstorage " +
                            ")";
            // One parameter for each column in the list above, bound by name, so the order of the
            // array does not need to match the column order.
            SQLiteParameter[] param = { new SQLiteParameter("@productid", model.productid),
                                        new SQLiteParameter("@spid", model.spid),
                                        new SQLiteParameter("@code", model.code),
                                        new SQLiteParameter("@barcode", model.barcode),
                                        new SQLiteParameter("@name", model.name),
                                        new SQLiteParameter("@shortname", model.shortname),
                                        new SQLiteParameter("@helpcode", model.helpcode),
                                        new SQLiteParameter("@size", model.size),
                                        new SQLiteParameter("@packagenum", model.packagenum),
                                        new SQLiteParameter("@packageid", model.packageid),
                                        new SQLiteParameter("@typeid", model.typeid),
                                        new SQLiteParameter("@typename", model.typename),
                                        new SQLiteParameter("@unit", model.unit),
                                        new SQLiteParameter("@brandname", model.brandname),
                                        new SQLiteParameter("@itemtype", model.itemtype),
                                        new SQLiteParameter("@pricetype", model.pricetype),
                                        new SQLiteParameter("@selltype", model.selltype),
                                        new SQLiteParameter("@joinrate", model.joinrate),
                                        new SQLiteParameter("@inprice", model.inprice),
                                        new SQLiteParameter("@sellprice", model.sellprice),
                                        new SQLiteParameter("@minsellprice", model.minsellprice),
                                        new SQLiteParameter("@mprice1", model.mprice1),
                                        new SQLiteParameter("@mprice2", model.mprice2),
                                        new SQLiteParameter("@mprice3", model.mprice3),
                                        new SQLiteParameter("@pfprice1", model.pfprice1),
                                        new SQLiteParameter("@pfprice2", model.pfprice2),
                                        new SQLiteParameter("@pfprice3", model.pfprice3),
                                        new SQLiteParameter("@pstype", model.pstype),
                                        new SQLiteParameter("@psprice", model.psprice),
                                        new SQLiteParameter("@home", model.home),
                                        new SQLiteParameter("@stockflag", model.stockflag),
                                        new SQLiteParameter("@maxstock", model.maxstock),
                                        new SQLiteParameter("@minstock", model.minstock),
                                        new SQLiteParameter("@pointtype", model.pointtype),
                                        new SQLiteParameter("@pointbase", model.pointbase),
                                        new SQLiteParameter("@point", model.point),
                                        new SQLiteParameter("@validday", model.validday),
                                        new SQLiteParameter("@deducttype", model.deducttype),
                                        new SQLiteParameter("@deductvalue", model.deductvalue),
                                        new SQLiteParameter("@sellflag", model.sellflag),
                                        new SQLiteParameter("@changepriceflag", model.changepriceflag),
                                        new SQLiteParameter("@colorsizeflag", model.colorsizeflag),
                                        new SQLiteParameter("@dscflag", model.dscflag),
                                        new SQLiteParameter("@presentflag", model.presentflag),
                                        new SQLiteParameter("@vendorid", model.vendorid),
                                        new SQLiteParameter("@vendorname", model.vendorname),
                                        new SQLiteParameter("@imageurl", model.imageurl),
                                        new SQLiteParameter("@status", model.status),
                                        new SQLiteParameter("@createtime", model.createtime),
                                        new SQLiteParameter("@updatetime", model.updatetime),
                                        new SQLiteParameter("@operid", model.operid),
                                        new SQLiteParameter("@opername", model.opername),
                                        new SQLiteParameter("@pointflag", model.pointflag),
                                        new SQLiteParameter("@appupdateflag", model.appupdateflag),
                                        new SQLiteParameter("@promotionflag", model.promotionflag),
                                        new SQLiteParameter("@initstorage", model.initstorage)
                                       };
            return DbHelper.ExecuteSql(sql, param);
        }
        /// <summary>
        /// 获取单位
        /// </summary>
        /// <returns></returns>
        public List<t_bi_unit_Model> QueryUnitAll()
        {
            // Returns the same rows as GetProductUnitlist: active units of the current store.
            string sql = string.Format("select * from t_bi_unit where status=1 and spid={0}",
                CommBusiness.systemParam.spid.ToString());
            List<t_bi_unit_Model> list = DbHelper.ExecuteList<t_bi_unit_Model>(sql);
            return list;
        }
        /// <summary>
        /// 查找本地待上传单品
        /// </summary>
        /// <returns></returns>
        public List<t_bi_product_Model> QueryLocalAddProduct()
        {
            // Locally added or edited products awaiting upload are those with appupdateflag > 0
            // that are still active.
            string sql = string.Format("select * from t_bi_product where status=1 and spid={0} and appupdateflag > 0 ",
                systemParam.spid.ToString());
            List<t_bi_product_Model> list = DbHelper.ExecuteList<t_bi_product_Model>(sql);
            return list;
        }
        /// <summary>
        /// 更新单品上传状态
        /// </summary>
        /// <param name="productid"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool UpdateProductUpFlag(string productid, string id)
        {
            // Runs after a product has been uploaded. It stores the id returned by the server and
            // sets appupdateflag to 0, so QueryLocalAddProduct no longer lists the row.
            string sql = "update t_bi_product set appupdateflag= 0 ,id=@id where productid=@productid and spid=" + systemParam.spid;
            SQLiteParameter[] param = { new SQLiteParameter("@id", id),
                                        new SQLiteParameter("@productid", productid)
                                       };
            return DbHelper.ExecuteSql(sql, param);
        }
        /// <summary>
        /// 获取单品子规格信息
        /// </summary>
        /// <param name="productid"></param>
        /// <returns></returns>
        public List<t_bi_product_size_Model> GetProductSizeList(string productid)
        {
            // Returns only size rows with ptype 7 for the product. GetProductSizelistByProductid
            // returns all active size rows together with the packaged product's details.
            string sql = string.Format("select * from t_bi_product_size where status=1 and spid={0} and ptype = 7 and productid = '{1}' ",
                systemParam.spid.ToString(), EscapeSqlText(productid));
            List<t_bi_product_size_Model> list = DbHelper.ExecuteList<t_bi_product_size_Model>(sql);
            return list;
        }
        /// <summary>
        /// 获取单品信息
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public t_bi_product_Model QueryProductBarCodeByCode(string code)
        {
            // Looks the code up in the extra-barcode table t_bi_product_barcode. Both the barcode
            // row and the product must have status 1.
            string sql = string.Format("select a.* From t_bi_product a, t_bi_product_barcode b where a.status = 1 and a.spid ={0} and a.productid=b.productid and b.status = 1 and b.code = '{1}'", systemParam.spid.ToString(), EscapeSqlText(code));
            t_bi_product_Model product = DbHelper.ExecuteObject<t_bi_product_Model>(sql);
            return product;
        }
        /// <summary>
        /// 获取产品单位下拉集合
        /// </summary>
        /// <returns></returns>
        public List<t_bi_unit_Model> GetProductUnitlist()
        {
            // Same query as QueryUnitAll.
            string sql = " select * from t_bi_unit where status=1 and spid=" + systemParam.spid;
            List<t_bi_unit_Model> list = DbHelper.ExecuteList<t_bi_unit_Model>(sql);
            return list;
        }
        /// <summary>
        /// 根据barCode获取称重单品
        /// </summary>
        /// <param name="barcode"></param>
        /// <returns></returns>
        public t_bi_product_Model GetPTProductDTBybarcode(string barcode)
        {
            // Exact barcode match limited to products with itemtype 1.
            string sql = "select * from t_bi_product where status=1 and itemtype= 1 and barcode ='" + EscapeSqlText(barcode) + "' and spid =" + systemParam.spid;
            t_bi_product_Model product = DbHelper.ExecuteObject<t_bi_product_Model>(sql);
            return product;
        }
        /// <summary>
        /// 获取供应商集合
        /// </summary>
        /// <returns></returns>
        public List<t_supplier_info_Model> GetvendorList()
        {
            // Lists every active supplier. GetSupplierList additionally filters by stopflag and
            // search text.
            string sql = "select * from t_supplier_info where status=1 and spid=" + systemParam.spid;
            List<t_supplier_info_Model> list = DbHelper.ExecuteList<t_supplier_info_Model>(sql);
            return list;
        }
        /// <summary>
        /// 获取品牌集合
        /// </summary>
        /// <returns></returns>
        public List<t_bi_brand_Model> GetbrandnameList()
        {
            string sql = "select * from t_bi_brand where status=1 and spid=" + systemParam.spid;
            List<t_bi_brand_Model> list = DbHelper.ExecuteList<t_bi_brand_Model>(sql);
            return list;
        }

        /// <summary>
        /// 批量更新ProductList List<t_bi_product_size_Model> ProductSlist, List<t_bi_product_barcode_Model> ProductBlist方式 同步方便其他地方调用
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool UpdateProductManage_Old(List<t_bi_product_Model> list, List<t_bi_product_size_Model> ProductSlist,
             List<t_bi_product_barcode_Model> ProductBlist, List<ProductColorSizeModel> ProductColorSizeList)
        {
            // An empty product list returns false before any connection or transaction is opened,
            // even if the other lists contain rows.
            if (list.Count <= 0)
            {
                return false;
            }
            // All four tables are written on one connection, inside the transaction opened below,
            // so that an error in any table can undo the whole batch.
            SQLiteConnection conn = DbHelper.getConnection();
            // The transaction ends through Commit after the last table or Rollback in the catch.
            IDbTransaction tran = conn.BeginTransaction();
            try
            {
                // Unlike InsertProduct, this writes the server-side id, itemstatus and the
                // colour/size group ids, and it omits appupdateflag. REPLACE INTO overwrites
                // existing products that share a key.
                string InsSql = "replace into t_bi_product " +
                                           "( " +
                                               "id,productid,spid,code,barcode,name,shortname,helpcode,size,packagenum,packageid,typeid,typename,unit,brandname,itemtype,pricetype,selltype," +
                                               "joinrate,inprice,sellprice,minsellprice,mprice1,mprice2,mprice3,pfprice1,pfprice2,pfprice3,pstype,psprice,home,stockflag,maxstock," +
                                               "minstock,pointtype,pointbase,point,validday,deducttype,deductvalue,sellflag,changepriceflag,colorsizeflag,dscflag,presentflag,vendorid," +
                                               "vendorname,imageurl,status,createtime,updatetime,operid,opername,pointflag,itemstatus,colorgroupid, sizegroupid,promotionflag,initstorage " +
                                            " ) " +
                                            "values " +
                                            "( " +
                                               "@id,@productid,@spid,@code,@barcode,@name,@shortname,@helpcode,@size,@packagenum,@packageid,@typeid,@typename,@unit,@brandname,@itemtype,@pricetype,@selltype," +
                                               "@joinrate,@inprice,@sellprice,@minsellprice,@mprice1,@mprice2,@mprice3,@pfprice1,@pfprice2,@pfprice3,@pstype,@psprice,@home,@stockflag,@maxstock," +
                                               "@minstock,@pointtype,@pointbase,@point,@validday,@deducttype,@deductvalue,@sellflag,@changepriceflag,@colorsizeflag,@dscflag,@presentflag,@vendorid," +
                                               "@vendorname,@imageurl,@status,@createtime,@updatetime,@operid,@opername,@pointflag,@itemstatus,@colorgroupid,@sizegroupid,@promotionflag,@initstorage" +
                                            ")";

                // Size rows are replaced by key, so an incoming row overwrites the stored row of
                // the same key.
                string InsSizesql = "replace into t_bi_product_size " +
                                        "( " +
                                            "id,sid,spid,productid,sizename,sellprice,minsellprice,mprice1,mprice2,mprice3,operid,opername,packageid,packagenum,packagerate,psort,ptype,packageflag,status,sizecode,createtime,updatetime" +
                                        " ) " +
                                        "values " +
                                        "( " +
                                            "@id,@sid,@spid,@productid,@sizename,@sellprice,@minsellprice,@mprice1,@mprice2,@mprice3,@operid,@opername,@packageid,@packagenum,@packagerate,@psort,@ptype,@packageflag,@status,@sizecode,@createtime,@updatetime" +
                                        ")";

                // Extra barcodes are also upserted with REPLACE INTO.
                string InsBarCodesql = "replace into t_bi_product_barcode " +
                                "( " +
                                        "id,sid,spid,code,productid,memo,status,createtime,updatetime,operid,opername" +
                                " ) " +
                                "values " +
                                "( " +
                                        "@id,@sid,@spid,@code,@productid,@memo,@status,@createtime,@updatetime,@operid,@opername" +
                                ")";
                // Colour/size combinations, upserted in the same way.
                string InssizcolorSizeSql = "replace into t_bi_product_colorsize_list " +
                                "( " +
                                     "id,spid,productid,colorcode,sizecode,cscode,cscodeother,remark,status,createtime,updatetime,operid,opername" +
                              " ) " +
                              "values " +
                              "( " +
                                 "@id,@spid,@productid,@colorcode,@sizecode,@cscode,@cscodeother,@remark,@status,@createtime,@updatetime,@operid,@opername" +
                              ")";
                //同步上传商品
                foreach (var productInfo in list)
                {

                    SQLiteParameter[] insertparm = {
                                                    new SQLiteParameter("@id", productInfo.id),
                                                    new SQLiteParameter("@productid", productInfo.productid),
                                                    new SQLiteParameter("@spid", productInfo.spid),
                                                    new SQLiteParameter("@code", productInfo.code),
                                                    new SQLiteParameter("@barcode", productInfo.barcode),
                                                    new SQLiteParameter("@name", productInfo.name),
                                                    new SQLiteParameter("@shortname", productInfo.shortname),
                                                    new SQLiteParameter("@helpcode", productInfo.helpcode),
                                                    new SQLiteParameter("@size", productInfo.size),
                                                    new SQLiteParameter("@packagenum", productInfo.packagenum),
                                                    new SQLiteParameter("@packageid", productInfo.packageid),
                                                    new SQLiteParameter("@typeid", productInfo.typeid),
                                                    new SQLiteParameter("@typename", productInfo.typename),
                                                    new SQLiteParameter("@unit", productInfo.unit),
                                                    new SQLiteParameter("@brandname", productInfo.brandname),
                                                    new SQLiteParameter("@itemtype", productInfo.itemtype),
                                                    new SQLiteParameter("@pricetype", productInfo.pricetype),
                                                    new SQLiteParameter("@selltype", productInfo.selltype),
                                                    new SQLiteParameter("@joinrate", productInfo.joinrate),
                                                    new SQLiteParameter("@inprice", productInfo.inprice),
                                                    new SQLiteParameter("@sellprice", productInfo.sellprice),
                                                    new SQLiteParameter("@minsellprice", productInfo.minsellprice),
                                                    new SQLiteParameter("@mprice1", productInfo.mprice1),
                                                    new SQLiteParameter("@mprice2", productInfo.mprice2),
                                                    new SQLiteParameter("@mprice3", productInfo.mprice3),
                                                    new SQLiteParameter("@pfprice1", productInfo.pfprice1),
                                                    new SQLiteParameter("@pfprice2", productInfo.pfprice2),
                                                    new SQLiteParameter("@pfprice3", productInfo.pfprice3),
                                                    new SQLiteParameter("@pstype", productInfo.pstype),
                                                    new SQLiteParameter("@psprice", productInfo.psprice),
                                                    new SQLiteParameter("@home", productInfo.home),
                                                    new SQLiteParameter("@stockflag", productInfo.stockflag),
                                                    new SQLiteParameter("@maxstock", productInfo.maxstock),
                                                    new SQLiteParameter("@minstock", productInfo.minstock),
                                                    new SQLiteParameter("@pointtype", productInfo.pointtype),
                                                    new SQLiteParameter("@pointbase", productInfo.pointbase),
                                                    new SQLiteParameter("@point", productInfo.point),
                                                    new SQLiteParameter("@validday", productInfo.validday),
                                                    new SQLiteParameter("@deducttype", productInfo.deducttype),
                                                    new SQLiteParameter("@deductvalue", productInfo.deductvalue),
                                                    new SQLiteParameter("@sellflag", productInfo.sellflag),
                                                    new SQLiteParameter("@changepriceflag", productInfo.changepriceflag),
                                                    new SQLiteParameter("@colorsizeflag", productInfo.colorsizeflag),
                                                    new SQLiteParameter("@dscflag", productInfo.dscflag),
                                                    new SQLiteParameter("@presentflag", productInfo.presentflag),
                                                    new SQLiteParameter("@vendorid", productInfo.vendorid),
                                                    new SQLiteParameter("@vendorname", productInfo.vendorname),
                                                    new SQLiteParameter("@imageurl", productInfo.imageurl),
                                                    new SQLiteParameter("@status", productInfo.status),
                                                    new SQLiteParameter("@createtime", productInfo.createtime),
                                                    new SQLiteParameter("@updatetime", productInfo.updatetime),
                                                    new SQLiteParameter("@operid", productInfo.operid),
                                                    new SQLiteParameter("@opername", productInfo.opername),
                                                    new SQLiteParameter("@pointflag", productInfo.pointflag),
                                                    new SQLiteParameter("@itemstatus", productInfo.itemstatus),
                                                    new SQLiteParameter("@colorgroupid", productInfo.colorgroupid),
                                                    new SQLiteParameter("@sizegroupid", productInfo.sizegroupid),
                                                    new SQLiteParameter("@promotionflag", productInfo.promotionflag),
                                                    new SQLiteParameter("@initstorage", productInfo.initstorage)
                                                };
                    // A new command for each row, each with its own parameter array.
                    SQLiteCommand insertlscmd = new SQLiteCommand(conn);
                    insertlscmd.CommandText = InsSql;
                    insertlscmd.Parameters.AddRange(insertparm);
                    insertlscmd.ExecuteNonQuery();
                }
                // A null or empty size list is skipped, so existing size rows stay unchanged.
                if (ProductSlist != null && ProductSlist.Count() > 0)
                {
                    //同步规格商品
                    foreach (var productsizeInfo in ProductSlist)
                    {
                        SQLiteParameter[] insertparm = {
                                                    new SQLiteParameter("@id", productsizeInfo.id),
                                                    new SQLiteParameter("@sid", productsizeInfo.sid),
                                                    new SQLiteParameter("@spid", productsizeInfo.spid),
                                                    new SQLiteParameter("@productid", productsizeInfo.productid),
                                                    new SQLiteParameter("@sizename", productsizeInfo.sizename),
                                                    new SQLiteParameter("@sellprice", productsizeInfo.sellprice),
                                                    new SQLiteParameter("@minsellprice", productsizeInfo.minsellprice),
                                                    new SQLiteParameter("@mprice1", productsizeInfo.mprice1),
                                                    new SQLiteParameter("@mprice2", productsizeInfo.mprice2),
                                                    new SQLiteParameter("@mprice3", productsizeInfo.mprice3),
                                                    new SQLiteParameter("@operid", productsizeInfo.operid),
                                                    new SQLiteParameter("@opername", productsizeInfo.opername),
                                                    new SQLiteParameter("@packageid", productsizeInfo.packageid),
                                                    new SQLiteParameter("@packagenum", productsizeInfo.packagenum),
                                                    new SQLiteParameter("@packagerate", productsizeInfo.packagerate),
                                                    new SQLiteParameter("@psort", productsizeInfo.psort),
                                                    new SQLiteParameter("@ptype", productsizeInfo.ptype),
                                                    new SQLiteParameter("@packageflag", productsizeInfo.packageflag),
                                                    new SQLiteParameter("@status", productsizeInfo.status),
                                                    new SQLiteParameter("@sizecode", productsizeInfo.sizecode),
                                                    new SQLiteParameter("@createtime", productsizeInfo.createtime),
                                                    new SQLiteParameter("@updatetime", productsizeInfo.updatetime)
                                                };
                        SQLiteCommand insertlscmd = new SQLiteCommand(conn);
                        insertlscmd.CommandText = InsSizesql;
                        insertlscmd.Parameters.AddRange(insertparm);
                        insertlscmd.ExecuteNonQuery();
                    }
                }

                // Barcode rows follow the same rule: null or empty means nothing is written.
                if (ProductBlist != null && ProductBlist.Count() > 0)
                {
                    //同步商品条码
                    foreach (var productBarCodeInfo in ProductBlist)
                    {
                        SQLiteParameter[] insertparm = {
                                                     new SQLiteParameter("@id", productBarCodeInfo.id),
                                                     new SQLiteParameter("@sid", productBarCodeInfo.sid),
                                                     new SQLiteParameter("@spid", productBarCodeInfo.spid),
                                                     new SQLiteParameter("@code", productBarCodeInfo.code),
                                                     new SQLiteParameter("@productid", productBarCodeInfo.productid),
                                                     new SQLiteParameter("@memo", productBarCodeInfo.memo),
                                                     new SQLiteParameter("@status", productBarCodeInfo.status),
                                                     new SQLiteParameter("@createtime", productBarCodeInfo.createtime),
                                                     new SQLiteParameter("@updatetime", productBarCodeInfo.updatetime),
                                                     new SQLiteParameter("@operid", productBarCodeInfo.operid),
                                                     new SQLiteParameter("@opername", productBarCodeInfo.opername)
                                                };
                        SQLiteCommand insertlscmd = new SQLiteCommand(conn);
                        insertlscmd.CommandText = InsBarCodesql;
                        insertlscmd.Parameters.AddRange(insertparm);
                        insertlscmd.ExecuteNonQuery();
                    }
                }
                // Colour/size rows follow the same rule.
                if (ProductColorSizeList != null && ProductColorSizeList.Count() > 0)
                {
                    //同步颜色尺码
                    foreach (var productColorsizeList in ProductColorSizeList)
                    {
                        SQLiteParameter[] insertparm = {
                                                new SQLiteParameter("@id", productColorsizeList.id),
                                                new SQLiteParameter("@spid", productColorsizeList.spid),
                                                new SQLiteParameter("@productid", productColorsizeList.productid),
                                                new SQLiteParameter("@colorcode", productColorsizeList.colorcode),
                                                new SQLiteParameter("@sizecode", productColorsizeList.sizecode),
                                                new SQLiteParameter("@cscode", productColorsizeList.cscode),
                                                new SQLiteParameter("@cscodeother", productColorsizeList.cscodeother),
                                                new SQLiteParameter("@remark", productColorsizeList.remark),
                                                new SQLiteParameter("@status", productColorsizeList.status),
                                                new SQLiteParameter("@createtime", productColorsizeList.createtime),
                                                new SQLiteParameter("@updatetime", productColorsizeList.updatetime),
                                                new SQLiteParameter("@operid", productColorsizeList.operid),
                                                new SQLiteParameter("@opername", productColorsizeList.opername)
                            };
                        SQLiteCommand insertlscmd = new SQLiteCommand(conn);
                        insertlscmd.CommandText = InssizcolorSizeSql;
                        insertlscmd.Parameters.AddRange(insertparm);
                        insertlscmd.ExecuteNonQuery();
                    }
                }
                // Reached only when every statement succeeded, so all four tables are committed
                // together.
                tran.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Any failure rolls back every write made in this call, then the full exception
                // text is logged and false is returned.
                tran.Rollback();
                Log4NetService.NotesToFile("UpdateProduct 异常:" + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 用datatable方式 同步方便其他地方调用 批量更新ProductList List<t_bi_product_size_Model> ProductSlist, List<t_bi_product_barcode_Model> ProductBlist
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool UpdateProductManage(List<t_bi_product_Model> list, List<t_bi_product_size_Model> ProductSlist,
            List<t_bi_product_barcode_Model> ProductBlist, List<ProductColorSizeModel> ProductColorSizeList)
        {
            // Products go through CompareSynBusiness.UpdateProduct, while the three child tables
            // go through the generic ReplaceData with an empty second argument.
            CompareSynBusiness csb = new CompareSynBusiness();
            // Each list is checked for null and empty on its own, so a sync carrying only products
            // leaves the size, barcode and colour/size tables untouched.
            if (list != null && list.Count() > 0)
            {
                csb.UpdateProduct(list);
            }
            if (ProductSlist != null && ProductSlist.Count() > 0)
            {
                DBBusiness.UpdateDataBusiness.ReplaceData("t_bi_product_size", "", ProductSlist);
            }
            if (ProductBlist != null && ProductBlist.Count() > 0)
            {
                DBBusiness.UpdateDataBusiness.ReplaceData("t_bi_product_barcode", "", ProductBlist);
            }
            if (ProductColorSizeList != null && ProductColorSizeList.Count() > 0)
            {
                DBBusiness.UpdateDataBusiness.ReplaceData("t_bi_product_colorsize_list", "", ProductColorSizeList);
            }
            // true is returned once the calls have run. The outcomes of UpdateProduct and
            // ReplaceData are not checked here.
            return true;
        }

        /// <summary>
        /// 同步增量商品
        /// </summary>
        /// <returns></returns>
        public bool RefreshProductManage(string updatetime)
        {
            // Stays false only when UpdateProductManage reports false.
            bool result = false;
            //获取服务端更新商品数据
            List<t_bi_product_Model> productList = ClientSynBusiness.CheckProduct(updatetime);
            // The four downloads run one after another with the same updatetime, so all lists
            // cover the same change window.
            List<t_bi_product_size_Model> productsizeList = ClientSynBusiness.CheckProductSize(updatetime);
            List<t_bi_product_barcode_Model> productbarcodeList = ClientSynBusiness.CheckProductbarcode(updatetime);
            List<ProductColorSizeModel> productColorSizeList = ClientSynBusiness.CheckProductColorSize(updatetime);
            // A list that failed to download is null: nothing is written, so the next download asks
            // again from the same time.
            if (productList == null || productsizeList == null || productbarcodeList == null || productColorSizeList == null)
            {
                return false;
            }
            //执行批量更新商品数据
            if (UpdateProductManage(productList, productsizeList, productbarcodeList, productColorSizeList))
            {
                // The method's result is whatever UpdateProductManage reports.
                result = true;
            }
            return result;
        }
        /// <summary>
        /// 同步增量商品
        /// </summary>
        /// <returns></returns>
        public bool RefreshProductManage(t_bi_product_Model productInfo)
        {
            bool result = false;
            // No product means nothing is written and the method returns false.
            if (productInfo == null)
            {
                return result;
            }
            // Wraps one product, with the child lists it carries, into the same batch path that
            // the timed download uses.
            List<t_bi_product_Model> productList = new List<t_bi_product_Model> { productInfo };
            // Child lists may be null, and UpdateProductManage skips a null list without touching
            // that table.
            List<t_bi_product_size_Model> productsizeList = productInfo.resizelist;
            List<t_bi_product_barcode_Model> productbarcodeList = productInfo.rebarcodelist;
            List<ProductColorSizeModel> productColorSizeList = productInfo.recolorsizelist;
            if (UpdateProductManage(productList, productsizeList, productbarcodeList, productColorSizeList))
            {
                result = true;
            }
            return result;
        }
        /// <summary>
        /// 根据商品编码查询规格商品信息
        /// </summary>
        /// <param name="productid"></param>
        /// <returns></returns>
        public List<ProductSizeModel> GetProductSizelistByProductid(string productid)
        {
            // Each size row is joined to the product named by its packageid, adding that product's
            // barcode, name and unit. A missing packaged product leaves those three columns NULL.
            string sql = "select b.barcode,b.name,b.unit,a.* from t_bi_product_size a" +
                         " left join t_bi_product b on a.packageid=b.productid" +
                         " where a.status =1 and a.productid = '" + EscapeSqlText(productid) +
                         "' and a.spid=" + systemParam.spid;
            List<ProductSizeModel> list = DbHelper.ExecuteList<ProductSizeModel>(sql);
            return list;
        }
        /// <summary>
        /// 根据商品编码查询多条码商品信息
        /// </summary>
        /// <param name="productid"></param>
        /// <returns></returns>
        public List<t_bi_product_barcode_Model> GetProductbarcodelistByProductid(string productid)
        {
            // Active extra barcodes of one product in the current store.
            string sql = "select * from t_bi_product_barcode" +
                         " where status =1 and productid = '" + EscapeSqlText(productid) +
                         "' and spid=" + systemParam.spid;
            List<t_bi_product_barcode_Model> list = DbHelper.ExecuteList<t_bi_product_barcode_Model>(sql);
            return list;
        }
        /// <summary>
        /// 判断改类别是否已经被商品绑定
        /// </summary>
        /// <param name="Code">类别编号</param>
        /// <returns></returns>
        public bool IshaveProductByType(string Code)
        {
            // Counts active products of the current store assigned directly to this category code.
            // Products in subcategories are not counted.
            string sql = "select Count(*) from t_bi_product where status=1 and typeid='" + EscapeSqlText(Code) + "' and spid=" + systemParam.spid;
            object result = DbHelper.ExecuteScalar(sql);
            // A null scalar also yields true, so the category is reported as in use whenever the
            // count cannot be read.
            if ((result != null && Convert.ToInt32(result) > 0) || result == null)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 获取下级类别集合
        /// </summary>
        /// <returns></returns>
        public List<t_bi_type_Model> QueryProductSubTypeAll()
        {
            // Leaf categories of any level: every level-3 row, level-2 rows with no level-3 child,
            // and level-1 rows with no level-2 child. Results are sorted by typeid, so for codes
            // of one family a parent code sorts before its children.
            string sql = string.Format("select * from t_bi_type a where a.status = 1 and a.spid = {0} and (a.level=3 " +
                " or (a.level=2 and not exists(select 1 from t_bi_type t where t.level=3 and t.typeid2 = a.typeid)) " +
                " or (a.level=1 and not exists(select 1 from t_bi_type t where t.level=2 and t.typeid1 = a.typeid))) " +
                " order by typeid", systemParam.spid.ToString());
            List<t_bi_type_Model> list = DbHelper.ExecuteList<t_bi_type_Model>(sql);
            return list;
        }
        /// <summary>
        /// 获取颜色尺码集合
        /// </summary>
        /// <returns></returns>
        public List<ProductColorSizeModel> GetProductColorSizeList(string productid)
        {
            string sql = "";
            List<ProductColorSizeModel> list = new List<ProductColorSizeModel>();
            bool IsOnline = CommBusiness.systemParam.IsOnline;
            // Grouping by product, colour code and size code leaves one row for each combination.
            // max() picks a single colour and size id, name and RGB value from the joined lookup
            // tables, and stockqty is always returned as 0. The format arguments map {1} to the
            // store id and {2} to the escaped product id.
            sql = string.Format("select a.productid,max(color.id) as colorid, a.colorcode as colorcode, max(color.name) as colorname, max(color.colorcode) as colorRGB," +
                "max(size.id) as sizeid, a.sizecode as sizecode, max(size.name) as sizename, 0 as stockqty " +
                " from t_bi_product_colorsize_list a " +
                " left join t_bi_color color on a.colorcode = color.code and color.status = 1 and color.spid = {1} " +
                " left join t_bi_size size on a.sizecode = size.code and size.status = 1 and size.spid = {1} " +
                " where a.spid={1} and a.status=1 and a.productid = '{2}' " +
                " group by a.productid,a.colorcode,a.sizecode " +
                " order by a.productid,a.colorcode,a.sizecode", CommBusiness.GetSID(), CommBusiness.GetSPID(), EscapeSqlText(productid));

            // An empty list means the product has no active colour/size rows.
            list = DbHelper.ExecuteList<ProductColorSizeModel>(sql);
            return list;
        }
        /// <summary>
        /// 根据条形码精确查找单品
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public t_bi_product_Model QueryProductByColorCode(string code)
        {
            // Matches the code against either cscode or cscodeother of an active combination. The
            // matching combination's colour and size codes and names are added to the product's
            // columns.
            string sql = string.Format("select a.*, b.colorcode as colorcode, color.name as colorname, b.sizecode as sizecode, size.name as sizename, b.cscode as cscode " +
                " From t_bi_product a, t_bi_product_colorsize_list b " +
                " left join t_bi_color color on b.colorcode = color.code and color.status = 1 and color.spid = {0}" +
                " left join t_bi_size size on b.sizecode = size.code and size.status = 1 and size.spid = {0}" +
                " where a.status = 1 and a.spid ={0} and a.productid=b.productid and b.status = 1 and (b.cscode = '{1}' or b.cscodeother = '{1}')", systemParam.spid.ToString(), EscapeSqlText(code));
            t_bi_product_Model product = DbHelper.ExecuteObject<t_bi_product_Model>(sql);
            return product;
        }
        /// <summary>
        /// 根据商品编码查询本地下载的颜色尺码
        /// </summary>
        /// <returns></returns>
        public List<ProductColorSizeModel> GetLocalProductColorSizeList(string productid)
        {
            string sql = "";
            // Unlike GetProductColorSizeList, there is no grouping, so every stored combination
            // row comes back with its own columns. A string[] passed to string.Format binds as the
            // params object[], so {0} is the store id and {1} the product id.
            sql = string.Format("select a.*,color.name as colorname, size.name as sizename from t_bi_product_colorsize_list a" +
                " left join t_bi_color color on a.colorcode = color.code and color.status = 1 and color.spid = {0} " +
                " left join t_bi_size size on a.sizecode = size.code and size.status = 1 and size.spid = {0} " +
                " where a.spid={0} and a.status=1 and a.productid = '{1}' ", new string[] { CommBusiness.GetSPID().ToString(), EscapeSqlText(productid) });
            List<ProductColorSizeModel> list = DbHelper.ExecuteList<ProductColorSizeModel>(sql);
            return list;
        }
        /// <summary>
        /// 获取颜色组信息
        /// </summary>
        /// <returns></returns>
        public List<t_bi_colorsize_group_Model> GetColorGrouplist()
        {
            // Active groups with type 1.
            string sql = " select * From t_bi_colorsize_group where status = 1 and type = 1 and spid = " + systemParam.spid;
            List<t_bi_colorsize_group_Model> list = DbHelper.ExecuteList<t_bi_colorsize_group_Model>(sql);
            return list;
        }
        /// <summary>
        /// 获取尺码组信息
        /// </summary>
        /// <returns></returns>
        public List<t_bi_colorsize_group_Model> GetSizeGrouplist()
        {
            // Active groups with type 2.
            string sql = " select * From t_bi_colorsize_group where status = 1 and type = 2 and spid = " + systemParam.spid;
            List<t_bi_colorsize_group_Model> list = DbHelper.ExecuteList<t_bi_colorsize_group_Model>(sql);
            return list;
        }
        /// <summary>
        /// 获取颜色组配置信息
        /// </summary>
        /// <returns></returns>
        public List<t_bi_color_group_config_Model> GetColorGroupConfiglist(string groupid)
        {
            // Config rows of one group, with the name looked up from t_bi_color by code. An
            // unknown code leaves name NULL.
            string sql = string.Format(" select a.*, b.name as name From t_bi_color_group_config a left join t_bi_color b on a.colorcode = b.code and b.spid={0} where a.status = 1 and a.spid = {0} and a.groupid = '{1}'", CommBusiness.GetSPID(), EscapeSqlText(groupid));
            List<t_bi_color_group_config_Model> list = DbHelper.ExecuteList<t_bi_color_group_config_Model>(sql);
            return list;
        }
        /// <summary>
        /// 获取尺码组配置信息
        /// </summary>
        /// <returns></returns>
        public List<t_bi_size_group_config_Model> GetSizeGroupConfiglist(string groupid)
        {
            // Size counterpart of GetColorGroupConfiglist, with names looked up in t_bi_size.
            string sql = string.Format(" select a.*, b.name as name From t_bi_size_group_config a left join t_bi_size b on a.sizecode = b.code and b.spid={0} where a.status = 1 and a.spid = {0} and a.groupid = '{1}'", CommBusiness.GetSPID(), EscapeSqlText(groupid));
            List<t_bi_size_group_config_Model> list = DbHelper.ExecuteList<t_bi_size_group_config_Model>(sql);
            return list;

        }
        /// <summary>
        /// 根据类别查询下级类别
        /// </summary>
        /// <returns></returns>
        public List<t_bi_type_Model> QueryProductSubType(string typeCode)
        {
            // Prefix match on the category code. "03" compares the first two characters, so it
            // returns "03" itself, "0301", "030205" and so on. An empty typeCode compares zero
            // characters and matches every active category.
            string sql = string.Format("select * from t_bi_type where status=1 and spid={0} and substr(code,1, {1}) = '{2}'",
                                        systemParam.spid.ToString(),
                                        typeCode.Length,
                                        EscapeSqlText(typeCode));
            List<t_bi_type_Model> list = DbHelper.ExecuteList<t_bi_type_Model>(sql);

            return list;
        }
        /// <summary>
        /// 查询类别积分配置
        /// </summary>
        /// <param name="typeid"></param>
        /// <returns></returns>
        public t_bi_type_Model QueryTypesMemberPoint(string typeid)
        {
            // Candidates are the category itself plus its level-1 and level-2 ancestors. Only rows
            // whose pointflag, pointtype, pointbase and point are all set are kept, and "level
            // desc" picks the deepest one. For example, if "030205" has no settings but "0302"
            // does, "0302" is returned.
            string sql = string.Format("select * From t_bi_type where " +
                "(typeid = '{0}' or typeid in (select typeid1 from t_bi_type where typeid = '{0}' " +
                "                                      union select typeid2 from t_bi_type where typeid = '{0}' )) " +
                " and pointflag = 1 and pointtype > 0 and pointbase > 0 and point > 0" +
                " and status > 0 order by level desc limit 1 ;", EscapeSqlText(typeid));
            t_bi_type_Model type = DbHelper.ExecuteObject<t_bi_type_Model>(sql);
            // An id of 0 is treated the same as no row, so callers get null when no category in
            // the chain has a points setting.
            if (type == null || type.id == 0)
            {
                return null;
            }
            else
            {
                return type;
            }
        }
        /// <summary>
        /// 获取首页快捷销售单品数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetHotSaleProductData(string inputCode)
        {
            DataTable dt = new DataTable();
            // A comma join with t_bi_product_hotsale keeps only products on the quick-sale list.
            // Here the category status is checked in the ON clause, so a product whose category is
            // missing or inactive is still listed, with NULL category columns. GetProductData
            // excludes such products.
            string sql = "select a.*,b.level,b.typeid1,b.typeid2,b.typeid3 from t_bi_product a " +
                         "left join t_bi_type b on a.typeid=b.typeid and b.status > 0, t_bi_product_hotsale hotsale " +
                         " where a.spid = " + systemParam.spid + " and a.status>0 and a.sellflag = 1 and ifnull(a.itemstatus,0) !=2 " +
                         "       and hotsale.spid = " + systemParam.spid + " and hotsale.productid = a.productid and hotsale.status > 0 ";
            // Optional search across barcode, code, name, shortname and helpcode, as a substring
            // match on the escaped input.
            if (!string.IsNullOrWhiteSpace(inputCode))
            {
                sql += string.Format("and (a.barcode like '%{0}%' or a.code like '%{0}%' or a.name like '%{0}%' or a.shortname like '%{0}%' or a. helpcode like '%{0}%')  ", EscapeSqlText(inputCode));
            }
            // List order follows isort, and barcode breaks ties.
            sql += " order by hotsale.isort , a.barcode  ";
            dt = DbHelper.ExecuteDataTable(sql);
            // A null result is replaced with an empty table, so callers can bind the result
            // without checking for null.
            if (dt == null)
            {
                dt = new DataTable();
            }
            return dt;
        }
        /// <summary>
        /// 获取首页快捷销售单品数据
        /// </summary>
        /// <returns></returns>
        public List<t_bi_product_hotsale_Model> GetProductHotSale()
        {
            // Scoped by both store (spid) and sid. Name and sell price are read from the product
            // row so the list shows current values.
            string sql = "select a.*, b.name as name, b.sellprice as sellprice from t_bi_product_hotsale a, t_bi_product b where a.spid=" + systemParam.spid + " and a.sid = " + systemParam.sid + " and a.status > 0 and b.spid=" + systemParam.spid + " and a.productid = b.productid order by a.isort ";
            List<t_bi_product_hotsale_Model> list = DbHelper.ExecuteList<t_bi_product_hotsale_Model>(sql);
            return list;
        }
        /// <summary>
        /// 新增首页快捷商品
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool InsertProductHotSale(List<t_bi_product_hotsale_Model> list)
        {
            // Nothing to insert counts as success.
            if (list.Count <= 0)
            {
                return true;
            }
            // id is not supplied. These rows are later found by QueryLocalAddHotSaleProduct
            // through appupdateflag and given their server id by UpdateHotSaleProductUpFlag.
            string insersql = "insert into t_bi_product_hotsale " +
                            "( " +
                            "spid,sid,productid,saleqty,isort,macno,memo,status,createtime,updatetime,operid,opername,appupdateflag" +
                            " ) " +
                            "values " +
                            "( " +
                            "@spid,@sid,@productid,@saleqty,@isort,@macno,@memo,@status,@createtime,@updatetime,@operid,@opername,@appupdateflag" +
                            ")";
            List<SQLiteParameter[]> sqllist = new List<SQLiteParameter[]>();
            foreach (var item in list)
            {
                SQLiteParameter[] insertsp = new SQLiteParameter[]{
                        new SQLiteParameter("@spid", item.spid),
                        new SQLiteParameter("@sid", item.sid),
                        new SQLiteParameter("@productid", item.productid),
                        new SQLiteParameter("@saleqty", item.saleqty),
                        new SQLiteParameter("@isort", item.isort),
                        new SQLiteParameter("@macno", item.macno),
                        new SQLiteParameter("@memo", item.memo),
                        new SQLiteParameter("@status", item.status),
                        new SQLiteParameter("@createtime", item.createtime),
                        new SQLiteParameter("@updatetime", item.updatetime),
                        new SQLiteParameter("@operid", item.operid),
                        new SQLiteParameter("@opername", item.opername),
                        new SQLiteParameter("@appupdateflag", item.appupdateflag),
                }; sqllist.Add(insertsp);
            }
            // The statement runs once per item's parameter set.
            return DbHelper.ExecuteSql(insersql, sqllist);
        }
        /// <summary>
        /// 更新首页快捷商品
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool UpdateProductHotSale(List<t_bi_product_hotsale_Model> list)
        {
            // An empty list counts as success, matching InsertProductHotSale.
            if (list.Count <= 0)
            {
                return true;
            }
            // Includes id, so REPLACE INTO overwrites the stored row with that id, for example to
            // change isort or status.
            string insersql = "replace into t_bi_product_hotsale " +
                            "( " +
                            "id,spid,sid,productid,saleqty,isort,macno,memo,status,createtime,updatetime,operid,opername,appupdateflag" +
                            " ) " +
                            "values " +
                            "( " +
                            "@id,@spid,@sid,@productid,@saleqty,@isort,@macno,@memo,@status,@createtime,@updatetime,@operid,@opername,@appupdateflag" +
                            ")";
            List<SQLiteParameter[]> sqllist = new List<SQLiteParameter[]>();
            foreach (var item in list)
            {
                SQLiteParameter[] insertsp = new SQLiteParameter[]{
                        new SQLiteParameter("@id", item.id),
                        new SQLiteParameter("@spid", item.spid),
                        new SQLiteParameter("@sid", item.sid),
                        new SQLiteParameter("@productid", item.productid),
                        new SQLiteParameter("@saleqty", item.saleqty),
                        new SQLiteParameter("@isort", item.isort),
                        new SQLiteParameter("@macno", item.macno),
                        new SQLiteParameter("@memo", item.memo),
                        new SQLiteParameter("@status", item.status),
                        new SQLiteParameter("@createtime", item.createtime),
                        new SQLiteParameter("@updatetime", item.updatetime),
                        new SQLiteParameter("@operid", item.operid),
                        new SQLiteParameter("@opername", item.opername),
                        new SQLiteParameter("@appupdateflag", item.appupdateflag),
                }; sqllist.Add(insertsp);
            }
            return DbHelper.ExecuteSql(insersql, sqllist);
        }
        /// <summary>
        /// 取得最小序号
        /// </summary>
        /// <returns></returns>
        public int GetHotSaleMinSort()
        {
            // Lowest isort among active quick-sale rows of this store and sid. A null scalar gives
            // 0.
            string sql = "select min(isort) from t_bi_product_hotsale where spid=" + systemParam.spid + " and sid = " + systemParam.sid + " and status > 0 ";
            object maxsort = DbHelper.ExecuteScalar(sql);
            if (maxsort != null)
                return Convert.ToInt32(maxsort);
            else
                return 0;
        }
        /// <summary>
        /// 取得当前序号
        /// </summary>
        /// <returns></returns>
        public int GetHotSaleMaxSort()
        {
            // Highest isort among active quick-sale rows of this store and sid. A null scalar
            // gives 0.
            string sql = "select max(isort) from t_bi_product_hotsale where spid=" + systemParam.spid + " and sid = " + systemParam.sid + " and status > 0 ";
            object maxsort = DbHelper.ExecuteScalar(sql);
            if (maxsort != null)
                return Convert.ToInt32(maxsort);
            else
                return 0;
        }
        /// <summary>
        /// 查询服务器销量排序商品
        /// </summary>
        /// <returns></returns>
        public BusunessResult GetServerTopSalesProduct(string starttime, string endtime, int top)
        {
            bool result = false;
            string memo = "";
            // A top of 0 means the default of 50 rows.
            if (top == 0)
                top = 50;
            List<t_bi_product_hotsale_Model> list = new List<t_bi_product_hotsale_Model>();
            // This text is in SQL Server syntax (TOP n, WITH(NOLOCK)), unlike the local SQLite
            // queries, because ClientSynBusiness.Query sends it to the server. Both time bounds
            // are exclusive, and sales are summed per product, code, name, unit, spec and price,
            // so the same product at two prices gives two rows. Only positive totals are kept,
            // largest first.
            string sqlstr = string.Format("select top {4} b.productid, b.productcode as barcode, b.productname as name,b.unit,b.spec,b.sellprice, sum(b.qty) as saleqty " +
                "from t_sale_master a with(nolock), t_sale_detail b with(nolock) " +
                "where a.spid = {0} and a.sid = {1} and a.status > 0 " +
                " and b.spid = {0} and b.sid = {1} and a.saleid = b.saleid " +
                " and a.createtime > '{2}' and a.createtime < '{3}' " +
                "group by b.productid, b.productcode , b.productname ,b.unit,b.spec,b.sellprice " +
                "having sum(b.qty) > 0 " +
                " order by sum(b.qty) desc ",
                                            new object[] { CommBusiness.GetSPID(), CommBusiness.GetSID(), EscapeSqlText(starttime), EscapeSqlText(endtime), top });
            try
            {
                Log4NetService.NotesToFile("GetServerTopSalesProduct查找销量商品 开始");
                // The server's reply is JSON text, and an empty reply leaves result false and the
                // list empty.
                string jsonProductDataList = ClientSynBusiness.Query(sqlstr, 0, 0);
                Log4NetService.NotesToFile("GetServerTopSalesProduct查找销量商品 返回");
                if (!string.IsNullOrWhiteSpace(jsonProductDataList))
                {
                    // Parsed as a JObject so the success flag and the data member can be checked
                    // before the rows are typed.
                    Newtonsoft.Json.Linq.JObject jsonResult = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(jsonProductDataList, ClientSynBusiness.JsonSeriSetting);
                    // Success is set as soon as the server reports it, even if data turns out to
                    // be empty.
                    if (ClientSynBusiness.isSuccess(jsonResult))
                    {
                        result = true;
                        // A missing or blank data member leaves the list empty while result stays
                        // true.
                        if (jsonResult["data"] != null && !string.IsNullOrWhiteSpace(jsonResult["data"].ToString()))
                        {
                            list = Newtonsoft.Json.JsonConvert.DeserializeObject<List<t_bi_product_hotsale_Model>>(jsonResult["data"].ToString());
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // The message is logged only. If the error came after the success flag was set,
                // result stays true with whatever list was built.
                Log4NetService.NotesToFile("GetServerTopSalesProduct异常:" + err.Message);

            }
            // memo is never filled in, so callers always receive "".
            return new BusunessResult(result, memo, list);
        }
        /// <summary>
        /// 查找本地待上传首页快捷商品
        /// </summary>
        /// <returns></returns>
        public List<t_bi_product_hotsale_Model> QueryLocalAddHotSaleProduct()
        {
            // Quick-sale rows of this store and sid waiting for upload, found by appupdateflag >
            // 0.
            string sql = string.Format("select * from t_bi_product_hotsale where spid={0} and sid = {1} and appupdateflag > 0 ",
                systemParam.spid.ToString(), CommBusiness.GetSID());
            List<t_bi_product_hotsale_Model> list = DbHelper.ExecuteList<t_bi_product_hotsale_Model>(sql);
            return list;
        }
        /// <summary>
        /// 更新首页快捷商品上传状态
        /// </summary>
        /// <param name="newid"></param>
        /// <param name="orgid"></param>
        /// <returns></returns>
        public bool UpdateHotSaleProductUpFlag(string newid, string orgid)
        {
            // After an upload, the row that had local id orgid takes the server's id and its flag
            // is cleared, so it leaves the pending list. This statement is not limited by spid.
            string sql = "update t_bi_product_hotsale set appupdateflag= 0 ,id=@newid where id = @orgid";
            SQLiteParameter[] param = { new SQLiteParameter("@newid", newid),
                                        new SQLiteParameter("@orgid", orgid)
                                       };
            return DbHelper.ExecuteSql(sql, param);
        }
        /// <summary>
        /// 删除热销商品
        /// </summary>
        /// <returns></returns>
        public bool DeleteHotSaleProducts(string list)
        {
            // list is a comma-separated id string inserted as written, so "3,7" becomes "in
            // (3,7)". The caller must build it from valid ids.
            string sql = "delete from t_bi_product_hotsale where id in (" + list + ")";
            return DbHelper.ExecuteSql(sql);
        }
        /// <summary>
        /// 根据编码精确查找单品
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public List<t_bi_product_Model> QueryProductByCode(string code)
        {
            // Returns a list because code does not have to be unique among products.
            string sql = string.Format("select * From t_bi_product where status = 1 and spid ={0} and code = '{1}'", systemParam.spid.ToString(), EscapeSqlText(code));
            List<t_bi_product_Model> product = DbHelper.ExecuteList<t_bi_product_Model>(sql);
            return product;
        }
        /// <summary>
        /// 查询面料
        /// </summary>
        /// <returns></returns>
        public List<t_bi_otherdata_nocode_Model> QueryFabricList()
        {
            // Active rows of t_bi_otherdata_nocode with type 1.
            string sql = string.Format("select * from t_bi_otherdata_nocode where spid={0} and type = 1 and status > 0 ",
                CommBusiness.systemParam.spid.ToString());
            List<t_bi_otherdata_nocode_Model> list = DbHelper.ExecuteList<t_bi_otherdata_nocode_Model>(sql);
            return list;
        }
        /// <summary>
        /// 查询里料
        /// </summary>
        /// <returns></returns>
        public List<t_bi_otherdata_nocode_Model> QueryLiningList()
        {
            // Active rows of t_bi_otherdata_nocode with type 2.
            string sql = string.Format("select * from t_bi_otherdata_nocode where spid={0} and type = 2 and status > 0 ",
                CommBusiness.systemParam.spid.ToString());
            List<t_bi_otherdata_nocode_Model> list = DbHelper.ExecuteList<t_bi_otherdata_nocode_Model>(sql);
            return list;
        }

        /// <summary>
        /// 查询组件
        /// </summary>
        /// <returns></returns>
        public List<t_bi_otherdata_nocode_Model> QueryComponentList()
        {
            // Active rows of t_bi_otherdata_nocode with type 3.
            string sql = string.Format("select * from t_bi_otherdata_nocode where spid={0} and type = 3 and status > 0 ",
                CommBusiness.systemParam.spid.ToString());
            List<t_bi_otherdata_nocode_Model> list = DbHelper.ExecuteList<t_bi_otherdata_nocode_Model>(sql);
            return list;
        }

        /// <summary>
        /// 根据编码或条形码精确查找单品
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public List<t_bi_product_Model> QueryProductByBarcode2(string code)
        {
            // One value is tested against both the code and the main barcode columns, so a product
            // can match on either.
            string sql = string.Format("select * From t_bi_product where status = 1 and spid ={0} and (code = '{1}' or barcode = '{1}')", systemParam.spid.ToString(), EscapeSqlText(code));
            List<t_bi_product_Model> product = DbHelper.ExecuteList<t_bi_product_Model>(sql);
            return product;
        }
        /// <summary>
        /// 获取供应商信息
        /// </summary>
        /// <returns></returns>
        public List<t_supplier_info_Model> GetSupplierList(string code)
        {
            // Suppliers with stopflag 0, matched by substring on code, name or mobile. An empty
            // code gives '%%', which matches every such supplier.
            string sql = string.Format("select * from t_supplier_info where status=1 and spid={0} and stopflag = 0 and (code like '%{1}%' or name like '%{1}%' or mobile like '%{1}%')", systemParam.spid, EscapeSqlText(code));
            List<t_supplier_info_Model> list = DbHelper.ExecuteList<t_supplier_info_Model>(sql);
            return list;
        }
        /// <summary>
        /// 根据尺码编码精确查找单品
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public t_bi_product_Model QueryProductBarCodeBySizeCode(string code)
        {
            // For each price column, the size row's price wins when it is above 0, otherwise the
            // product's price is used. For example, a size mprice1 of 0 and a product mprice1 of
            // 12.5 give 12.5. sellprice and rrprice both come from the size, and specid carries
            // the size name. "limit 1" takes a single matching row.
            string sql = string.Format(" select " +
                " (case when ifnull(b.minsellprice,0) > 0 then b.minsellprice else a.minsellprice end) as minsellprice, " +
                "(case when ifnull(b.mprice1,0) > 0 then b.mprice1 else a.mprice1 end) as mprice1, " +
                "(case when ifnull(b.mprice2,0) > 0 then b.mprice2 else a.mprice2 end) as mprice2, " +
                "(case when ifnull(b.mprice3,0) > 0 then b.mprice3 else a.mprice3 end) as mprice3, " +
                "  b.sellprice as sellprice, b.sellprice as rrprice, a.*, b.sizename as specid" +
                " From t_bi_product a, t_bi_product_size b where a.status = 1 and a.spid ={0} and a.productid=b.productid and b.sizecode = '{1}' limit 1 ", systemParam.spid.ToString(), EscapeSqlText(code));
            t_bi_product_Model product = DbHelper.ExecuteObject<t_bi_product_Model>(sql);
            return product;
        }
        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlText(string value)
        {
            // Doubles single quotes so the value stays inside a '…' literal, so "it's" becomes
            // "it''s". null becomes "", so a null id matches only rows whose column equals the
            // empty string.
            return value == null ? string.Empty : value.Replace("'", "''");
        }
    }
}
