// Stands in for the cloud server's database (SQL Server at the vendor): a SQLite file of the
// replacement's own. The tables are the ones the business layer names, with the columns of the
// models it reads them into (Models.DBModels), plus the few columns its SQL names beyond them.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Models.DBModels;
using Newtonsoft.Json.Linq;

namespace CloudServer
{
    public class Store : IDisposable
    {
        public const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

        // table, model whose columns it has, extra columns
        private static readonly object[][] Tables =
        {
            new object[] { "sys_store", typeof(sys_store_Model), "" },
            new object[] { "sys_user", typeof(sys_user_Model), "" },
            new object[] { "sys_machine", typeof(sys_machine_Model), "" },
            new object[] { "sys_version", typeof(versioninfo), "app TEXT" },
            new object[] { "t_bi_parameter", typeof(t_bi_parameter_Model), "" },
            new object[] { "t_bi_type", typeof(t_bi_type_Model), "" },
            new object[] { "t_bi_product", typeof(t_bi_product_Model), "" },
            new object[] { "t_bi_product_size", typeof(t_bi_product_size_Model), "" },
            new object[] { "t_bi_product_barcode", typeof(t_bi_product_barcode_Model), "" },
            new object[] { "t_bi_product_colorsize_list", typeof(t_bi_product_colorsize_list_Model), "" },
            new object[] { "t_bi_payway", typeof(t_payway_info_Model), "" },
            new object[] { "t_bi_brand", typeof(t_bi_brand_Model), "" },
            new object[] { "t_bi_color", typeof(t_bi_color_Model), "" },
            new object[] { "t_bi_size", typeof(t_bi_size_Model), "" },
            new object[] { "t_bi_unit", typeof(t_bi_unit_Model), "" },
            new object[] { "t_bi_colorsize_group", typeof(t_bi_colorsize_group_Model), "" },
            new object[] { "t_bi_color_group_config", typeof(t_bi_color_group_config_Model), "" },
            new object[] { "t_bi_size_group_config", typeof(t_bi_size_group_config_Model), "" },
            new object[] { "t_bi_otherdata_nocode", typeof(t_bi_otherdata_nocode_Model), "" },
            new object[] { "t_supplier_info", typeof(t_supplier_info_Model), "" },
            new object[] { "t_vip_type", typeof(t_vip_type_Model), "" },
            new object[] { "t_vip_info", typeof(t_vip_info_Model), "" },
            new object[] { "t_vip_recharge_scope", typeof(t_vip_recharge_scope_Model), "" },
            new object[] { "t_vip_cardnum_combo", typeof(t_vip_cardnum_combo_Model), "" },
            new object[] { "t_vip_cardnum_set", typeof(t_vip_cardnum_set_Model), "" },
            new object[] { "t_vip_cardnum_total", typeof(t_vip_cardnum_total_Model), "" },
            new object[] { "t_vip_gift_set", typeof(t_vip_gift_set_Model), "" },
            new object[] { "t_vip_leave_item", typeof(t_vip_leave_item_Model), "vipsid INTEGER, vipno TEXT, billno TEXT" },
            new object[] { "t_vip_money_detail", null, "id INTEGER, spid INTEGER, sid INTEGER, vipid TEXT, vipno TEXT, vipname TEXT, opertype INTEGER, billno TEXT, addmoney NUMERIC, givemoney NUMERIC, decmoney NUMERIC, endmoney NUMERIC, payid TEXT, payname TEXT, memo TEXT, operid TEXT, opername TEXT, createtime DATETIME" },
            new object[] { "t_mp_pt_master", typeof(t_mp_pt_master_Model), "" },
            new object[] { "t_mp_pt_detail", typeof(t_mp_pt_detail_Model), "" },
            new object[] { "t_mp_pt_free", typeof(t_mp_pt_free_Model), "" },
            new object[] { "t_mp_store", typeof(t_mp_store_Model), "" },
            new object[] { "t_sale_master", typeof(t_sale_master_Model), "" },
            new object[] { "t_sale_detail", typeof(t_sale_detail_Model), "" },
            new object[] { "t_sale_payway", typeof(t_sale_payway_Model), "" },
            new object[] { "t_shop_apply_master", typeof(t_shop_apply_master_Model), "" },
            new object[] { "t_shop_apply_detail", typeof(t_shop_apply_detail_Model), "" },
            new object[] { "t_shop_allot_master", typeof(t_shop_allot_master_Model), "" },
            new object[] { "t_shop_allot_detail", typeof(t_shop_allot_detail_Model), "" },
            new object[] { "t_kc_precheck_master", typeof(t_kc_precheck_master_Model), "" },
            new object[] { "t_kc_precheck_detail", typeof(t_kc_precheck_detail_Model), "" },
            new object[] { "t_kc_modify_master", typeof(t_kc_modify_master_Model), "" },
            new object[] { "t_kc_modify_detail", typeof(t_kc_modify_detail_Model), "" },
            new object[] { "t_kc_adjust_master", typeof(t_kc_modify_master_Model), "" },
            new object[] { "t_kc_adjust_detail", typeof(t_kc_modify_detail_Model), "" },
            new object[] { "t_cg_stockin_master", typeof(t_cg_stockin_master_Model), "" },
            new object[] { "t_cg_stockin_detail", typeof(t_cg_stockin_detail_Model), "" },
            new object[] { "t_kc_check_plan", typeof(t_kc_check_plan_Model), "" },
            new object[] { "t_kc_batch_total", typeof(t_kc_batch_total_Model), "" },
            new object[] { "t_kc_product_storage", typeof(t_kc_product_storage_Model), "" },
            new object[] { "t_mall_order_master", typeof(t_mall_order_master_Model), "" },
            new object[] { "t_mall_order_detail", typeof(t_mall_order_detail_Model), "" },
            new object[] { "wx_pay_recode", typeof(wx_pay_recode_Model), "" },
            new object[] { "t_favourable", null, "id INTEGER, spid INTEGER, fno TEXT, amt NUMERIC, status INTEGER, billno TEXT, usetime DATETIME" },
        };

        private readonly SQLiteConnection conn;
        private readonly Dictionary<string, HashSet<string>> columns = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);

        public Store(string path)
        {
            conn = new SQLiteConnection("Data Source=" + path + ";Version=3;");
            conn.Open();
            foreach (object[] t in Tables)
            {
                Execute("create table if not exists " + t[0] + " (" + ColumnsOf((Type)t[1], (string)t[2]) + ")");
            }
        }

        private static string ColumnsOf(Type model, string extra)
        {
            List<string> cols = new List<string>();
            HashSet<string> seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            if (model != null)
            {
                IEnumerable<MemberInfo> members = model.GetProperties(BindingFlags.Public | BindingFlags.Instance).Cast<MemberInfo>()
                    .Concat(model.GetFields(BindingFlags.Public | BindingFlags.Instance));
                foreach (MemberInfo m in members)
                {
                    Type type = m is PropertyInfo ? ((PropertyInfo)m).PropertyType : ((FieldInfo)m).FieldType;
                    type = Nullable.GetUnderlyingType(type) ?? type;
                    string sqlType = type == typeof(string) ? "TEXT"
                        : (type == typeof(int) || type == typeof(long) || type == typeof(bool) || type == typeof(short)) ? "INTEGER"
                        : (type == typeof(decimal) || type == typeof(double) || type == typeof(float)) ? "NUMERIC"
                        : type == typeof(DateTime) ? "DATETIME" : null;
                    if (sqlType != null && seen.Add(m.Name))
                    {
                        cols.Add("\"" + m.Name + "\" " + sqlType);
                    }
                }
            }
            foreach (string e in extra.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (seen.Add(e.Trim().Split(' ')[0]))
                {
                    cols.Add(e.Trim());
                }
            }
            return string.Join(", ", cols);
        }

        public HashSet<string> Columns(string table)
        {
            HashSet<string> cols;
            if (!columns.TryGetValue(table, out cols))
            {
                cols = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                foreach (JObject row in Rows("pragma table_info(" + table + ")"))
                {
                    cols.Add((string)row["name"]);
                }
                columns[table] = cols;
            }
            return cols;
        }

        private SQLiteCommand Command(string sql, object[] args)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                cmd.Parameters.Add(new SQLiteParameter((string)args[i], Value(args[i + 1])));
            }
            return cmd;
        }

        private static object Value(object v)
        {
            if (v == null) return DBNull.Value;
            if (v is JValue) v = ((JValue)v).Value;
            if (v == null) return DBNull.Value;
            // DateTime parameters become "yyyy-MM-dd HH:mm:ss" text, so SQLite compares times as
            // strings and drops fractions of a second. SQL Server keeps a datetime parameter
            // typed, with precision down to about 3 ms.
            if (v is DateTime) return ((DateTime)v).ToString(TimeFormat);
            if (v is bool) return (bool)v ? 1 : 0;
            return v;
        }

        /// <summary>Runs a statement with @name/value pairs; gives the number of rows changed.</summary>
        public int Execute(string sql, params object[] args)
        {
            using (SQLiteCommand cmd = Command(sql, args))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public object Scalar(string sql, params object[] args)
        {
            using (SQLiteCommand cmd = Command(sql, args))
            {
                object v = cmd.ExecuteScalar();
                return v == DBNull.Value ? null : v;
            }
        }

        /// <summary>Rows as JSON objects; NULL columns are left out.</summary>
        public JArray Rows(string sql, params object[] args)
        {
            JArray rows = new JArray();
            using (SQLiteCommand cmd = Command(sql, args))
            using (SQLiteDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    JObject row = new JObject();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        object v;
                        try { v = reader.GetValue(i); }
                        catch (FormatException) { v = reader.GetString(i); }
                        if (v == null || v == DBNull.Value) continue;
                        if (v is DateTime) v = ((DateTime)v).ToString(TimeFormat);
                        if (v is byte[]) continue;
                        row[reader.GetName(i)] = JToken.FromObject(v);
                    }
                    rows.Add(row);
                }
            }
            return rows;
        }

        public JObject Row(string sql, params object[] args)
        {
            JArray rows = Rows(sql, args);
            return rows.Count == 0 ? null : (JObject)rows[0];
        }

        /// <summary>Inserts the fields of row that are columns of table; gives the new rowid.</summary>
        public long Insert(string table, JObject row)
        {
            HashSet<string> cols = Columns(table);
            List<JProperty> props = row.Properties().Where(p => cols.Contains(p.Name) && p.Value is JValue)
                .GroupBy(p => p.Name.ToLowerInvariant()).Select(g => g.First()).ToList();
            List<object> args = new List<object>();
            foreach (JProperty p in props)
            {
                args.Add("@" + p.Name);
                args.Add(p.Value);
            }
            Execute(string.Format("insert into {0} ({1}) values ({2})", table,
                string.Join(",", props.Select(p => "\"" + p.Name + "\"")), string.Join(",", props.Select(p => "@" + p.Name))), args.ToArray());
            return (long)Scalar("select last_insert_rowid()");
        }

        /// <summary>Inserts a row that the server numbers itself: its id is its rowid. Gives the rowid.</summary>
        public long InsertNumbered(string table, JObject row)
        {
            long rowid = Insert(table, row);
            Execute("update " + table + " set id = rowid where rowid = @r", "@r", rowid);
            return rowid;
        }

        /// <summary>Updates the given fields of the rows matching where.</summary>
        public int Update(string table, JObject fields, string where, params object[] whereArgs)
        {
            HashSet<string> cols = Columns(table);
            List<JProperty> props = fields.Properties().Where(p => cols.Contains(p.Name) && p.Value is JValue).ToList();
            if (props.Count == 0) return 0;
            List<object> args = new List<object>(whereArgs);
            foreach (JProperty p in props)
            {
                args.Add("@f_" + p.Name);
                args.Add(p.Value);
            }
            return Execute(string.Format("update {0} set {1} where {2}", table,
                string.Join(",", props.Select(p => "\"" + p.Name + "\"=@f_" + p.Name)), where), args.ToArray());
        }

        public SQLiteTransaction Begin()
        {
            return conn.BeginTransaction();
        }

        /// <summary>
        /// Rewrites the SQL Server forms the client sends into SQLite: with(nolock), db..table,
        /// isnull, getdate(), a leading "select top N", a last "order by" of bare column names.
        /// </summary>
        public static string TranslateTSql(string sql)
        {
            string s = Regex.Replace(sql, @"\bwith\s*\(\s*nolock\s*\)", " ", RegexOptions.IgnoreCase);
            // The database name before ".." is removed, so "db..table" reads the table from this
            // one SQLite file. SQL Server reads it from the named database under the default
            // schema.
            s = Regex.Replace(s, @"\b\w+\.\.(?=\w)", "");
            s = Regex.Replace(s, @"\bisnull\s*\(", "ifnull(", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"\bgetdate\s*\(\s*\)", "datetime('now','localtime')", RegexOptions.IgnoreCase);
            // Only a "top N" that directly follows the statement's first select is rewritten. SQL
            // Server also accepts "top (N)" and a top inside a subquery, but both reach SQLite
            // unchanged, and SQLite rejects them as a syntax error.
            Match top = Regex.Match(s, @"^\s*select\s+top\s+(\d+)\s+", RegexOptions.IgnoreCase);
            if (top.Success)
            {
                s = "select " + s.Substring(top.Length);
            }
            // SQL Server sorts by a result column named bare (order by productid) even where the
            // tables have that column twice; SQLite calls it ambiguous, so sort the result outside.
            Match order = Regex.Match(s, @"\border\s+by\s+([\w\s,]+)$", RegexOptions.IgnoreCase);
            if (order.Success)
            {
                s = "select * from (" + s.Substring(0, order.Index) + ") order by " + order.Groups[1].Value;
            }
            return top.Success ? s + " limit " + top.Groups[1].Value : s;
        }

        public void Dispose()
        {
            conn.Dispose();
        }
    }
}
