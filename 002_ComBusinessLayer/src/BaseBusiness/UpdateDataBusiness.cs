// Base-data download from the cloud server into the local tables. The class was missing from the
// repository; it implements the existing IUpdateDataBusiness. Each table comes from
// ClientSynBusiness (/syn/<table>.do) and is written through CompareSynBusiness, or, for tables
// without a writer there, by ReplaceData (replace into the columns the table and the model share).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Newtonsoft.Json;
using SeviceLayer;
using SeviceLayer.DbService;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// Implements the flag, online-check, download and write members of IUpdateDataBusiness. It
    /// keeps no instance state: every call reads or writes the local database afresh through
    /// DBBusiness and DbHelper, and gets remote data through ClientSynBusiness.
    /// </summary>
    public class UpdateDataBusiness : IUpdateDataBusiness
    {
        // t_bi_parameter codes kept by the push channel (RabbitMQ) for a pending product update.
        private const string RabbitUpdateFlag = "RabbitUpdateFlag";
        private const string RabbitReceiveDate = "RabbitReceiveDate";

        #region 标识
        /// <summary>
        /// Reads a t_bi_parameter value by code, passing 0 as the first argument to
        /// DBBusiness.GetParameter. A missing row or a blank value reads as "0", so callers compare
        /// strings without a null check, and a flag that was never set looks the same as one that
        /// was reset.
        /// </summary>
        private string GetFlag(string code)
        {
            t_bi_parameter_Model param = DBBusiness.GetParameter(0, code);
            return (param == null || string.IsNullOrWhiteSpace(param.value)) ? "0" : param.value;
        }

        /// <summary>
        /// Only updates an existing row: a code with no row in t_bi_parameter gets no row inserted.
        /// Value and code go in as SQLite parameters. The bool is whatever DbHelper.ExecuteSql
        /// reports.
        /// </summary>
        private bool SetFlag(string code, string value)
        {
            return DbHelper.ExecuteSql("update t_bi_parameter set value = @value where code = @code",
                new SQLiteParameter("@value", value), new SQLiteParameter("@code", code));
        }

        public string GetRabbitUpdateFlag()
        {
            return GetFlag(RabbitUpdateFlag);
        }

        /// <summary>
        /// Puts the product-update flag back to "0". UpdatePrudctData calls this only after a
        /// successful refresh, so a failed refresh leaves the flag as it was for a later attempt.
        /// </summary>
        public bool ChangeUpdateFlag()
        {
            return SetFlag(RabbitUpdateFlag, "0");
        }

        /// <summary>
        /// Unlike GetFlag, a missing row gives "" rather than "0", and a stored value is returned
        /// as it is, even when it is blank.
        /// </summary>
        public string GetRabbitReceiveDate()
        {
            t_bi_parameter_Model param = DBBusiness.GetParameter(0, RabbitReceiveDate);
            return param == null ? "" : param.value;
        }

        public string GetRabbitDelDataUpdateFlag()
        {
            return GetFlag(Constants.RabbitDelDataFlag);
        }

        /// <summary>
        /// The bool from SetFlag is dropped here, as in the other Reset methods, so the caller
        /// cannot tell whether a row was updated.
        /// </summary>
        public void ResetRabbiDelDataUpdateFlag()
        {
            SetFlag(Constants.RabbitDelDataFlag, "0");
        }

        public string GetRabbitDelALLDataUpdateFlag()
        {
            return GetFlag(Constants.RabbitDelALLDataFlag);
        }

        public void ResetRabbiDelALLDataUpdateFlag()
        {
            SetFlag(Constants.RabbitDelALLDataFlag, "0");
        }

        public string GetRabbitDelSaleDataUpdateFlag()
        {
            return GetFlag(Constants.RabbitDelSaleDataFlag);
        }

        public string GetRabbitDelVIPDataUpdateFlag()
        {
            return GetFlag(Constants.RabbitDelVIPDataFlag);
        }

        public string GetRabbitPromotionFlag()
        {
            return GetFlag(Constants.RabbitPromotionFlag);
        }

        public void ResetRabbitPromotionFlag()
        {
            SetFlag(Constants.RabbitPromotionFlag, "0");
        }
        #endregion

        #region 在线
        /// <summary>
        /// Posts an empty form to SERVER_URL + "/sys/online.do". IsHttpOnline reduces the result to
        /// its Success flag.
        /// </summary>
        public BusunessResult CheckHttpOnline()
        {
            return ClientSynBusiness.BRZMHttpRequest(Constants.SERVER_URL + "/sys/online.do", new Dictionary<string, string>());
        }

        public bool IsHttpOnline()
        {
            return CheckHttpOnline().Success;
        }
        #endregion

        #region 下载
        /// <summary>
        /// 增量更新商品（商品、规格、条码、色码）
        /// </summary>
        public BusunessResult UpdatePrudctData()
        {
            try
            {
                // The increment point is the newest local t_bi_product.updatetime, or "" (full
                // download) when there is none. The refresh itself is done by
                // ProductBusiness.RefreshProductManage.
                bool ok = DBBusiness.ProductBusiness.RefreshProductManage(GetMaxUpdateTime("t_bi_product"));
                if (ok)
                {
                    ChangeUpdateFlag();
                }
                // On a false refresh the message is the ProductAddRefreshfalse constant and the
                // flag stays set. Exceptions are logged and returned as a failed result carrying
                // the exception message; they are never rethrown.
                return new BusunessResult(ok, ok ? "" : Constants.ProductAddRefreshfalse);
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("UpdatePrudctData 异常:" + ex.Message);
                return new BusunessResult(false, ex.Message);
            }
        }

        /// <summary>
        /// 下载一张表并写入本地；incrementUpdate时只取本地最新updatetime之后变动的行
        /// </summary>
        public void UpdateData<T>(string tablename, bool incrementUpdate = true)
        {
            // A full download sends an empty updatetime. GetMaxUpdateTime gives the same value for
            // a table without an updatetime column or without rows.
            string updatetime = incrementUpdate ? GetMaxUpdateTime(tablename) : "";
            List<T> list = ClientSynBusiness.SynTable<T>(tablename, updatetime);
            // A null or empty reply returns before any writer is called, so the local table is
            // left as it is.
            if (list == null || list.Count == 0)
            {
                return;
            }
            CompareSynBusiness csb = new CompareSynBusiness();
            // Casting through object lets the generic List<T> become the concrete model list each
            // writer takes. If T is not the model given for that table, Cast throws
            // InvalidCastException when ToList enumerates it. For example,
            // UpdateData<t_bi_type_Model>("t_bi_type") reaches UpdateType.
            IEnumerable<object> rows = list.Cast<object>();
            switch (tablename)
            {
                case "t_bi_type": csb.UpdateType(rows.Cast<t_bi_type_Model>().ToList()); break;
                case "t_bi_product": csb.UpdateProduct(rows.Cast<t_bi_product_Model>().ToList()); break;
                case "t_vip_type": csb.UpdateVIPType(rows.Cast<t_vip_type_Model>().ToList()); break;
                case "t_bi_payway": csb.UpdatePayway(rows.Cast<t_payway_info_Model>().ToList()); break;
                case "t_vip_cardnum_combo": csb.UpdateCardNumCombo(rows.Cast<t_vip_cardnum_combo_Model>().ToList()); break;
                case "t_vip_cardnum_set": csb.UpdateCardNumSet(rows.Cast<t_vip_cardnum_set_Model>().ToList()); break;
                case "t_vip_info": csb.UpdateVip(rows.Cast<t_vip_info_Model>().ToList()); break;
                case "t_mp_pt_master": csb.UpdatePTMaster(rows.Cast<t_mp_pt_master_Model>().ToList()); break;
                case "t_mp_pt_detail": csb.UpdatePTDetail(rows.Cast<t_mp_pt_detail_Model>().ToList()); break;
                case "t_mp_store": csb.UpdatePTStore(rows.Cast<t_mp_store_Model>().ToList()); break;
                case "t_mp_pt_free": csb.UpdatePTFree(rows.Cast<t_mp_pt_free_Model>().ToList()); break;
                case "sys_user": csb.UpdateUser(rows.Cast<sys_user_Model>().ToList()); break;
                // Any table name not listed here goes to ReplaceData, which writes only the
                // columns that the table and T share.
                default: ReplaceData<T>(tablename, "", list); break;
            }
        }

        /// <summary>
        /// 本地表的最新updatetime，表没有该列或没有数据时为空（即全部下载）
        /// </summary>
        private string GetMaxUpdateTime(string tablename)
        {
            if (!GetTableColumns(tablename).Contains("updatetime"))
            {
                return "";
            }
            // max() may come back as a DateTime or as text, depending on how the provider reads
            // the column. Both are normalised to "yyyy-MM-dd HH:mm:ss". Text that does not parse
            // as a date is passed on exactly as stored.
            object value = DbHelper.ExecuteScalar("select max(updatetime) from " + tablename);
            if (value == null || value == DBNull.Value)
            {
                return "";
            }
            DateTime time;
            if (value is DateTime)
            {
                return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss");
            }
            return DateTime.TryParse(value.ToString(), out time) ? time.ToString("yyyy-MM-dd HH:mm:ss") : value.ToString();
        }
        #endregion

        #region 写入
        private static HashSet<string> GetTableColumns(string tablename)
        {
            HashSet<string> cols = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            DataTable dt = DbHelper.ExecuteDataTable("pragma table_info(" + tablename + ")");
            if (dt != null)
            {
                foreach (DataRow row in dt.Rows)
                {
                    cols.Add(row["name"].ToString());
                }
            }
            return cols;
        }

        /// <summary>
        /// 把行写入表（replace into 表与模型共有的列）；listData为空时data是行的JSON
        /// </summary>
        public void ReplaceData<T>(string tablename, string data, List<T> listData = null)
        {
            // A given list takes precedence. The JSON in data is used only when listData is null,
            // and it is deserialised with the sync client's JsonSeriSetting.
            List<T> list = listData;
            if (list == null && !string.IsNullOrWhiteSpace(data))
            {
                list = JsonConvert.DeserializeObject<List<T>>(data, ClientSynBusiness.JsonSeriSetting);
            }
            if (list == null || list.Count == 0)
            {
                return;
            }
            HashSet<string> cols = GetTableColumns(tablename);
            // Only public, readable, non-indexer properties whose name matches a table column
            // (ignoring case) are written. Grouping by lowercase name keeps the first of any
            // properties that differ only in case, so no column appears twice in the statement.
            List<PropertyInfo> props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && cols.Contains(p.Name))
                .GroupBy(p => p.Name.ToLowerInvariant()).Select(g => g.First()).ToList();
            // With no shared column there is nothing to write. Returning here avoids building a
            // statement with an empty column list.
            if (props.Count == 0)
            {
                return;
            }
            // Example: table columns id and name, with model properties Id, Name and Other, give
            // "replace into t ( Id,Name ) values ( @Id,@Name )". Replace into overwrites a row
            // whose primary or unique key matches; otherwise it inserts a new row.
            string sql = string.Format("replace into {0} ( {1} ) values ( {2} )", tablename,
                string.Join(",", props.Select(p => p.Name)), string.Join(",", props.Select(p => "@" + p.Name)));
            List<SQLiteParameter[]> listParm = new List<SQLiteParameter[]>();
            foreach (T item in list)
            {
                // One parameter array is built per row, and all of them are passed to a single
                // ExecuteSql call. A null property value is sent as DBNull, so the column stores
                // NULL.
                listParm.Add(props.Select(p => new SQLiteParameter("@" + p.Name, p.GetValue(item, null) ?? DBNull.Value)).ToArray());
            }
            DbHelper.ExecuteSql(sql, listParm);
        }

        /// <summary>
        /// 自动同步时写入：异常只记日志
        /// </summary>
        public void ReplaceDataAuto<T>(string tablename, string data, List<T> listData = null)
        {
            // Does the same write, but any exception, including a JSON parse failure, is logged
            // with the table name and swallowed, so the caller sees no error.
            try
            {
                ReplaceData<T>(tablename, data, listData);
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("ReplaceDataAuto " + tablename + " 异常:" + ex.Message);
            }
        }

        /// <summary>
        /// 删除营业数据；delteAll时按后台清除时间删除
        /// </summary>
        public void DeleteSaleBySaveTime(bool delteAll = false)
        {
            // Passes the flag straight to DBBusiness.DeleteSalesData; all deletion logic lives
            // there.
            DBBusiness.DeleteSalesData(delteAll);
        }
        #endregion
    }
}
