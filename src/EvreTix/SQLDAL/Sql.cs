/*
 * Runs SQL with positional parameters over the connection string named Connection String, whose
 * ProviderName picks the ADO.NET provider factory. It also maps rows to and from model classes by
 * reflection. CreateCommand builds and opens the command, and Query and Execute dispose it with
 * its connection. Sel, Insert and Update go through Query and Execute, and GetModel maps a
 * DataTable from Query. Values are bound in order as @p0, @p1 and so on, and models map by
 * matching writable property names to column names.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Reflection;

namespace EvreTix.SQLDAL
{
    public class Sql
    {
        private static DbCommand CreateCommand(string sql, object[] values)
        {
            ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["Connection String"];
            DbProviderFactory factory = DbProviderFactories.GetFactory(setting.ProviderName);
            DbConnection conn = factory.CreateConnection();
            conn.ConnectionString = setting.ConnectionString;
            DbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            // Null values are bound as DBNull so the provider sends SQL NULL.
            for (int i = 0; i < values.Length; i++)
            {
                DbParameter p = cmd.CreateParameter();
                p.ParameterName = "@p" + i;
                p.Value = values[i] ?? DBNull.Value;
                cmd.Parameters.Add(p);
            }
            // The connection is opened here and left open for the caller to dispose.
            conn.Open();
            return cmd;
        }
        /// <summary>
        /// 读取表，参数依次为 @p0、@p1 ...
        /// </summary>
        public static DataTable Query(string sql, params object[] values)
        {
            using (DbCommand cmd = CreateCommand(sql, values))
            using (cmd.Connection)
            using (DbDataReader reader = cmd.ExecuteReader())
            {
                DataTable dt = new DataTable();
                for (int i = 0; i < reader.FieldCount; i++)
                    dt.Columns.Add(reader.GetName(i), typeof(object));
                while (reader.Read())
                {
                    object[] row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    dt.Rows.Add(row);
                }
                return dt;
            }
        }
        /// <summary>
        /// 执行语句，返回第一行第一列
        /// </summary>
        public static object Execute(string sql, params object[] values)
        {
            using (DbCommand cmd = CreateCommand(sql, values))
            using (cmd.Connection)
            {
                // Returns null when the statement yields no rows.
                return cmd.ExecuteScalar();
            }
        }
        public static DataTable Sel(string table, string where, string order)
        {
            // The where and order arguments go into the SQL text as they stand; an empty or null
            // order leaves out ORDER BY.
            return Query("SELECT * FROM " + table + " WHERE " + where + (string.IsNullOrEmpty(order) ? "" : " ORDER BY " + order));
        }
        public static DataTable Sel(string table, string field, int value)
        {
            return Query("SELECT * FROM " + table + " WHERE " + field + "=@p0", value);
        }
        /// <summary>
        /// 按属性名把第一行填入模型，无行时返回空模型
        /// </summary>
        public static T GetModel<T>(DataTable dt) where T : new()
        {
            T model = new T();
            if (dt.Rows.Count == 0)
                return model;
            // Only the first row is used; any further rows are ignored.
            foreach (PropertyInfo prop in Properties(model))
            {
                // Columns with no matching property, and NULL values, leave the model's defaults
                // in place.
                if (dt.Columns.Contains(prop.Name) && dt.Rows[0][prop.Name] != DBNull.Value)
                    prop.SetValue(model, Convert.ChangeType(dt.Rows[0][prop.Name], prop.PropertyType), null);
            }
            return model;
        }
        /// <summary>
        /// 插入模型（自增列 key 除外），返回新ID
        /// </summary>
        public static int Insert(string table, object model, string key)
        {
            string fields = "", names = "";
            List<object> values = new List<object>();
            foreach (PropertyInfo prop in Properties(model))
            {
                // A null key matches no property, so every property is inserted.
                if (prop.Name == key)
                    continue;
                fields += "," + prop.Name;
                names += ",@p" + values.Count;
                values.Add(prop.GetValue(model, null));
            }
            string sql = "INSERT INTO " + table + " (" + fields.Substring(1) + ") VALUES (" + names.Substring(1) + ")";
            // The batch ends with SQLite's last_insert_rowid(), which Execute returns as the new
            // row's ID.
            return Convert.ToInt32(Execute(sql + "; SELECT last_insert_rowid()", values.ToArray()));
        }
        /// <summary>
        /// 按主键 key 更新模型
        /// </summary>
        public static void Update(string table, object model, string key)
        {
            List<string> sets = new List<string>();
            List<object> values = new List<object>();
            foreach (PropertyInfo prop in Properties(model))
            {
                sets.Add(prop.Name + "=@p" + values.Count);
                values.Add(prop.GetValue(model, null));
            }
            // The key property is also part of SET. Example: properties A, B and key give SET
            // A=@p0,B=@p1,key=@p2 WHERE key=@p3.
            values.Add(model.GetType().GetProperty(key).GetValue(model, null));
            Execute("UPDATE " + table + " SET " + string.Join(",", sets.ToArray()) + " WHERE " + key + "=@p" + (values.Count - 1), values.ToArray());
        }
        private static IEnumerable<PropertyInfo> Properties(object model)
        {
            foreach (PropertyInfo prop in model.GetType().GetProperties())
            {
                // Read-only properties are skipped, which keeps computed ones such as
                // M_UserInfo.IsNull out of the SQL.
                if (prop.CanWrite)
                    yield return prop;
            }
        }
    }
}
