/*
 * Keeps one shared SQLite connection to a file database and runs SQL through it, returning success
 * flags, scalars, DataTables or mapped objects. getConnection opens the connection lazily and
 * reopens it whenever it is not Open. When it opens, it creates the folder and runs the embedded
 * schema script for a missing or zero-length file; if that script fails, the file is deleted. Each
 * method that runs a command holds SyncRoot from command creation to the end of execution, so
 * calls from different threads take turns on the single connection. Query rows go through
 * ReadValue and then ToModel, which converts the first column for simple types or fills matching
 * writable properties through a cached per-type name map and ConvertValue.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace SeviceLayer.DbService
{
    /// <summary>
    /// The program's local SQLite database (Data\bycloudzm.db under the program's folder).
    /// One connection is opened on first use and shared by every caller; callers may start
    /// transactions on it through getConnection(). A new database file gets the whole schema
    /// (embedded Data/schema.sql).
    /// </summary>
    public static class DbHelper
    {
        /// <summary>
        /// Guards both connection and dbPath. Monitor locks are reentrant, so methods already
        /// holding it can still call getConnection and CloseConnection.
        /// </summary>
        private static readonly object SyncRoot = new object();
        private static SQLiteConnection connection;
        private static string dbPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "bycloudzm.db");

        /// <summary>Full path of the database file. Setting it closes the open connection.</summary>
        public static string DbPath
        {
            get { return dbPath; }
            set
            {
                lock (SyncRoot)
                {
                    // The connection is closed before the path changes, so the next getConnection
                    // opens the new file instead of returning the open connection to the old one.
                    CloseConnection();
                    dbPath = value;
                }
            }
        }

        public static void CloseConnection()
        {
            lock (SyncRoot)
            {
                if (connection != null)
                {
                    connection.Dispose();
                    // Clearing the field makes the next getConnection build and open a fresh
                    // connection.
                    connection = null;
                }
            }
        }

        /// <summary>The shared connection, already open.</summary>
        public static SQLiteConnection getConnection()
        {
            lock (SyncRoot)
            {
                // A connection that was closed or broke is disposed below and replaced rather than
                // reused.
                if (connection != null && connection.State == ConnectionState.Open)
                {
                    return connection;
                }
                CloseConnection();
                string dir = Path.GetDirectoryName(dbPath);
                if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                // This must be decided before Open, because opening creates an empty file. A file
                // that exists but has zero length is also treated as new and gets the schema.
                bool isNew = !File.Exists(dbPath) || new FileInfo(dbPath).Length == 0;
                var conn = new SQLiteConnection("Data Source=" + dbPath + ";Version=3;");
                conn.Open();
                if (isNew)
                {
                    try
                    {
                        // The whole script is sent as one command text; SQLite runs the statements
                        // in it one after another.
                        using (var cmd = new SQLiteCommand(ReadSchema(), conn))
                        {
                            cmd.ExecuteNonQuery();
                        }
                    }
                    catch
                    {
                        conn.Dispose();
                        // Deleting the file means the next call sees it as new and tries the
                        // schema again, instead of opening a half-built database. The error is
                        // then rethrown to the caller.
                        File.Delete(dbPath);
                        throw;
                    }
                }
                // The connection is stored only after the schema has succeeded, so a failed open
                // leaves connection null.
                connection = conn;
                return connection;
            }
        }

        private static string ReadSchema()
        {
            using (Stream s = typeof(DbHelper).Assembly.GetManifestResourceStream("SeviceLayer.Data.schema.sql"))
            using (var reader = new StreamReader(s))
            {
                return reader.ReadToEnd();
            }
        }

        #region 执行
        /// <summary>Runs the text (one or more statements). False when it fails.</summary>
        public static bool ExecuteSql(string sql, params SQLiteParameter[] parameters)
        {
            lock (SyncRoot)
            {
                try
                {
                    // NewCommand calls getConnection, so a failure to open or create the database
                    // is also caught here and gives false.
                    using (var cmd = NewCommand(sql, parameters))
                    {
                        cmd.ExecuteNonQuery();
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    // Only the message and the SQL text are logged, not the parameter values.
                    Log4NetService.NotesToFile("DbHelper.ExecuteSql 异常:" + ex.Message + "\r\n" + sql);
                    return false;
                }
            }
        }

        /// <summary>Runs the statement once per parameter set, all in one transaction: a failing
        /// row rolls back every row and gives false.</summary>
        public static bool ExecuteSql(string sql, List<SQLiteParameter[]> parameterList)
        {
            lock (SyncRoot)
            {
                // The lock is held for the whole loop, so no other caller's command can run on the
                // shared connection in the middle of this transaction.
                SQLiteConnection conn = getConnection();
                // getConnection and BeginTransaction sit outside the try, so a failure there
                // throws to the caller instead of returning false.
                using (SQLiteTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // An empty list commits an empty transaction and returns true.
                        foreach (SQLiteParameter[] ps in parameterList)
                        {
                            using (var cmd = new SQLiteCommand(sql, conn, trans))
                            {
                                // A null entry runs the statement with no parameters.
                                if (ps != null) cmd.Parameters.AddRange(ps);
                                cmd.ExecuteNonQuery();
                            }
                        }
                        trans.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        Log4NetService.NotesToFile("DbHelper.ExecuteSql(批量) 异常:" + ex.Message + "\r\n" + sql);
                        return false;
                    }
                }
            }
        }

        /// <summary>First column of the first row; the properties of <paramref name="namedArgs"/>
        /// (an anonymous object) bind the @names of the same name.</summary>
        public static object ExecuteScalar(string sql, object namedArgs = null)
        {
            var ps = new List<SQLiteParameter>();
            if (namedArgs != null)
            {
                foreach (PropertyInfo p in namedArgs.GetType().GetProperties())
                {
                    // Example: new { name = "t" } binds @name to "t". A property whose value is
                    // null is bound as DBNull, i.e. SQL NULL.
                    ps.Add(new SQLiteParameter("@" + p.Name, p.GetValue(namedArgs, null) ?? DBNull.Value));
                }
            }
            lock (SyncRoot)
            {
                try
                {
                    using (var cmd = NewCommand(sql, ps.ToArray()))
                    {
                        object obj = cmd.ExecuteScalar();
                        // Both "no row" (null) and a SQL NULL (DBNull) come back as null.
                        return obj == DBNull.Value ? null : obj;
                    }
                }
                catch (Exception ex)
                {
                    Log4NetService.NotesToFile("DbHelper.ExecuteScalar 异常:" + ex.Message + "\r\n" + sql);
                    // Unlike ExecuteSql, the error is rethrown after logging.
                    throw;
                }
            }
        }

        public static int execSqlInt(string sql)
        {
            object obj = ExecuteScalar(sql);
            // A null result gives 0. For example, select max(id) on an empty table yields NULL,
            // which becomes 0. A stored value beyond the int range makes Convert.ToInt32 throw
            // OverflowException.
            return obj == null ? 0 : Convert.ToInt32(obj, CultureInfo.InvariantCulture);
        }

        public static DataTable ExecuteDataTable(string sql)
        {
            lock (SyncRoot)
            {
                try
                {
                    using (var cmd = NewCommand(sql, null))
                    using (var adapter = new SQLiteDataAdapter(cmd))
                    {
                        var dt = new DataTable();
                        adapter.Fill(dt);
                        return dt;
                    }
                }
                catch (Exception ex)
                {
                    Log4NetService.NotesToFile("DbHelper.ExecuteDataTable 异常:" + ex.Message + "\r\n" + sql);
                    throw;
                }
            }
        }

        public static bool TableExist(string table)
        {
            // The table name is bound as a parameter, so a name containing quotes cannot break the
            // statement.
            object obj = ExecuteScalar("select count(*) from sqlite_master where type = 'table' and name = @name", new { name = table });
            // count(*) always yields a row, so obj is a number here; it comes back as a 64-bit
            // integer and is converted.
            return obj != null && Convert.ToInt32(obj) > 0;
        }

        private static SQLiteCommand NewCommand(string sql, SQLiteParameter[] parameters)
        {
            // The command borrows the shared connection; disposing the command does not close the
            // connection.
            var cmd = new SQLiteCommand(sql, getConnection());
            if (parameters != null && parameters.Length > 0)
            {
                cmd.Parameters.AddRange(parameters);
            }
            return cmd;
        }
        #endregion

        #region 映射
        /// <summary>Each row as a T; columns fill the properties of the same name (case is ignored),
        /// other columns are skipped. A simple T (number, string, date) takes the first column.</summary>
        public static List<T> ExecuteList<T>(string sql)
        {
            var list = new List<T>();
            lock (SyncRoot)
            {
                try
                {
                    using (var cmd = NewCommand(sql, null))
                    using (SQLiteDataReader reader = cmd.ExecuteReader())
                    {
                        var names = new string[reader.FieldCount];
                        // Column names are read once, before the rows, and reused for every row.
                        for (int i = 0; i < names.Length; i++) names[i] = reader.GetName(i);
                        while (reader.Read())
                        {
                            var values = new object[names.Length];
                            // Values are copied into a plain array so that ToModel handles reader
                            // rows and DataRows through the same path.
                            for (int i = 0; i < names.Length; i++) values[i] = ReadValue(reader, i);
                            list.Add(ToModel<T>(names, values));
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log4NetService.NotesToFile("DbHelper.ExecuteList 异常:" + ex.Message + "\r\n" + sql);
                    // The partly built list is dropped and the error rethrown.
                    throw;
                }
            }
            return list;
        }

        /// <summary>The first row as a T (first column for a simple T); default(T) when there is none.</summary>
        public static T ExecuteObject<T>(string sql)
        {
            // Every row the query yields is read and mapped; only the first is kept.
            List<T> list = ExecuteList<T>(sql);
            return list.Count > 0 ? list[0] : default(T);
        }

        public static T DataRowToModel<T>(DataRow row)
        {
            if (row == null) return default(T);
            DataColumnCollection cols = row.Table.Columns;
            var names = new string[cols.Count];
            var values = new object[cols.Count];
            for (int i = 0; i < cols.Count; i++)
            {
                names[i] = cols[i].ColumnName;
                // A DataRow holds DBNull for SQL NULL, as the reader path does, so ToModel treats
                // both alike.
                values[i] = row[i];
            }
            return ToModel<T>(names, values);
        }

        private static object ReadValue(SQLiteDataReader reader, int i)
        {
            if (reader.IsDBNull(i)) return DBNull.Value;
            try
            {
                // GetValue converts according to the declared column type and throws when the
                // stored value does not fit; the fallback returns the raw text instead.
                return reader.GetValue(i);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException)
            {
                // A value that does not fit the declared column type (e.g. text in a DATETIME column).
                return reader.GetString(i);
            }
        }

        private static bool IsSimple(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            // Nullable<T> of a simple type counts as simple. Enums, Guid and TimeSpan do not, so
            // properties of those types are never filled.
            return t.IsPrimitive || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime);
        }

        private static T ToModel<T>(string[] names, object[] values)
        {
            Type type = typeof(T);
            if (IsSimple(type) || type == typeof(object))
            {
                object v = values.Length > 0 ? values[0] : DBNull.Value;
                // For T = object, DBNull becomes null. For a simple T, ConvertValue runs; for
                // example, count(*) comes back as a 64-bit integer and is changed to int. An empty
                // column array gives default(T).
                return type == typeof(object) ? (T)(v == DBNull.Value ? null : v) : (T)ConvertValue(v, type);
            }
            // T needs a public parameterless constructor, or Activator.CreateInstance throws.
            T model = Activator.CreateInstance<T>();
            var filled = new HashSet<PropertyInfo>();   // of two columns with one name the first counts, as in a DataTable
            for (int i = 0; i < names.Length; i++)
            {
                PropertyInfo p = FindProperty(type, names[i]);
                // filled.Add returns false when a second column maps to the same property, for
                // example "Name" and "name", since matching ignores case. That later column is
                // skipped.
                if (p == null || !filled.Add(p)) continue;
                // A NULL column leaves the property at whatever value the constructor gave it.
                if (values[i] == null || values[i] == DBNull.Value) continue;
                object v;
                try
                {
                    v = ConvertValue(values[i], p.PropertyType);
                }
                catch (Exception)
                {
                    // A value that cannot be converted leaves the property unset, with no log
                    // entry.
                    continue;
                }
                p.SetValue(model, v, null);
            }
            return model;
        }

        /// <summary>
        /// One name-to-property map per mapped type, built once under a lock on this dictionary and
        /// never cleared.
        /// </summary>
        private static readonly Dictionary<Type, Dictionary<string, PropertyInfo>> PropertyMaps = new Dictionary<Type, Dictionary<string, PropertyInfo>>();

        /// <summary>The writable simple property of that name, in any case; a property hidden by a
        /// derived class's "new" one gives way to it.</summary>
        private static PropertyInfo FindProperty(Type type, string name)
        {
            Dictionary<string, PropertyInfo> map;
            lock (PropertyMaps)
            {
                if (!PropertyMaps.TryGetValue(type, out map))
                {
                    map = new Dictionary<string, PropertyInfo>(StringComparer.OrdinalIgnoreCase);
                    // The walk goes from the most derived type to its bases, with DeclaredOnly. A
                    // derived "new" property is therefore registered first, and the ContainsKey
                    // check keeps it over the base one.
                    for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                    {
                        foreach (PropertyInfo p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                        {
                            // Read-only properties, indexers and non-simple property types are
                            // left out, so columns with those names are ignored.
                            if (p.GetSetMethod() == null || p.GetIndexParameters().Length > 0 || !IsSimple(p.PropertyType)) continue;
                            if (!map.ContainsKey(p.Name)) map[p.Name] = p;
                        }
                    }
                    PropertyMaps[type] = map;
                }
            }
            PropertyInfo found;
            // The lookup runs outside the lock; a map is never changed after it is stored.
            return map.TryGetValue(name, out found) ? found : null;
        }

        /// <summary>Converts a database value to the type of a property; null/DBNull give the type's default.</summary>
        private static object ConvertValue(object value, Type type)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            // nullable is true for reference types and for Nullable<T>, so null can be returned
            // for those; other value types get a default instance, for example 0 for int.
            bool nullable = !type.IsValueType || target != type;
            if (value == null || value == DBNull.Value)
            {
                return nullable ? null : Activator.CreateInstance(type);
            }
            // A value that is already of the target type is returned unchanged.
            if (target.IsInstanceOfType(value)) return value;
            CultureInfo inv = CultureInfo.InvariantCulture;
            if (target == typeof(string))
            {
                // DateTime becomes fixed invariant text, and a BLOB is decoded as UTF-8.
                if (value is DateTime) return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", inv);
                if (value is byte[]) return System.Text.Encoding.UTF8.GetString((byte[])value);
                return Convert.ToString(value, inv);
            }
            string s = value as string;
            if (s != null)
            {
                // Whitespace-only text counts as empty and gives null or the type's default.
                s = s.Trim();
                if (s.Length == 0)
                {
                    return nullable ? null : Activator.CreateInstance(type);
                }
            }
            if (target == typeof(bool))
            {
                if (s != null)
                {
                    bool b;
                    if (bool.TryParse(s, out b)) return b;
                    // Text such as "true" or "False" parses directly. Other text must be a number:
                    // "1" gives true and "0.0" gives false. Any other text throws FormatException.
                    return decimal.Parse(s, NumberStyles.Float, inv) != 0;
                }
                // A non-string value, for example the integer 1, is true when it is nonzero.
                return Convert.ToDecimal(value, inv) != 0;
            }
            if (target == typeof(DateTime))
            {
                if (s != null) return DateTime.Parse(s, inv);
                return Convert.ToDateTime(value, inv);
            }
            // Text goes through decimal first, so "3.0" becomes 3. A fraction is rounded by
            // Convert.ChangeType to the nearest integer, with halves going to the even one: "3.7"
            // gives 4 and "2.5" gives 2.
            if (s != null && (target == typeof(int) || target == typeof(long) || target == typeof(short) || target == typeof(byte)))
            {
                // "3.0" from a NUMERIC column into an integer property.
                return Convert.ChangeType(decimal.Parse(s, NumberStyles.Float, inv), target, inv);
            }
            // Remaining cases use Convert.ChangeType with the invariant culture, for example a
            // 64-bit integer to int, which throws when the value is out of range.
            return Convert.ChangeType(s ?? value, target, inv);
        }
        #endregion
    }
}
