/*
 * Wraps a single SQLite connection, opened from a file path, in helpers for building and filling
 * tables. Open must run before any other member, since every command is created on the shared
 * _connection field. Schemas are built in steps: CreateTable makes a table with just an integer Id
 * key, AddTableColumn adds one typed column per call, and AddTableRow writes an object's public
 * properties as one row by reflection. VerifyTableExists instead runs a whole CREATE script taken
 * from the resources. Reads go through GetDataTable and ExecuteScalar, which return empty or null
 * results when a command throws, while the ExecuteNonQuery writes let the exception reach the
 * caller.
 */
using System.Reflection;
using System;
using System.Data;
using System.Data.SQLite;
using System.Resources;
using System.IO;
using System.Text;

namespace ZALLAFEN.WebApp.ClientManager.Data
{
    public class SQLiteBase
    {
        /// <summary>
        /// Set only by Open; every member builds its commands on it, so calling one before Open
        /// throws a NullReferenceException.
        /// </summary>
        protected SQLiteConnection _connection;
        /// <summary>
        /// Holds the SQL scripts that VerifyTableExists looks up by name.
        /// </summary>
        protected ResourceManager resources = ClientManager.Properties.Resources.ResourceManager;

        /// <summary>
        /// Creates any missing parent folders first, because SQLite can create a missing database
        /// file but not its directory. A bare file name has an empty directory part, so no folder
        /// is created.
        /// </summary>
        public virtual void Open(string filename)
        {
            string path = Path.GetDirectoryName(filename);
            if (!string.IsNullOrEmpty(path) && !Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            SQLiteConnectionStringBuilder conn = new SQLiteConnectionStringBuilder();
            conn.DataSource = filename;

            // Turn on foreign key support
            conn.ForeignKeys = true;
            _connection = new SQLiteConnection(conn.ConnectionString);
            _connection.Open();
        }

        public void Close()
        {
            _connection.Close();
        }

        public bool IsOpen()
        {
            // True only in the Open state; Closed, Broken or Connecting all give false.
            if (_connection.State == ConnectionState.Open)
                return true;
            return false;
        }

        /// <summary>
        /// The new table has only an integer Id key, which SQLite fills on insert; AddTableColumn
        /// adds the rest. With dropIfExists false, an existing table and its data are kept.
        /// </summary>
        public void CreateTable(string tableName, bool dropIfExists)
        {
            if (dropIfExists)
            {
                SQLiteCommand cmd = _connection.CreateCommand();
                cmd.CommandText = String.Format("DROP TABLE IF EXISTS {0}", tableName);
                ExecuteNonQuery(cmd);
            }

            if (!TableExists(tableName))
            {
                SQLiteCommand cmd = _connection.CreateCommand();
                cmd.CommandText = String.Format("CREATE TABLE {0} (Id INTEGER PRIMARY KEY)", tableName);
                ExecuteNonQuery(cmd);
            }
        }

        public void DropTable(string tableName)
        {
            SQLiteCommand cmd = _connection.CreateCommand();
            cmd.CommandText = String.Format("DROP TABLE IF EXISTS {0}", tableName);
            ExecuteNonQuery(cmd);
        }

        public void DropAllTables()
        {
            SQLiteCommand cmd = _connection.CreateCommand();
            cmd.CommandText = "SELECT name FROM sqlite_master WHERE type='table'";
            // Lists every user table; an empty database returns before the loop.
            DataTable taleNames = GetDataTable(cmd);
            if (taleNames.Rows.Count == 0)
                return;

            foreach (DataRow dr in taleNames.Rows)
                DropTable(dr.Field<string>("name"));
        }

        /// <summary>
        /// Safe to call again for the same column: an existing column of the same SQL type makes
        /// this return, while a different type makes ColumnExists throw InvalidCastException. Types
        /// that IsValidType rejects still map to TEXT for the check but add nothing.
        /// </summary>
        public void AddTableColumn(string tableName, string columnName, Type columnType)
        {
            bool nullable;
            string defaultValue;

            string columnType_str = GetDatabaseType(columnType, out nullable, out defaultValue);

            if (ColumnExists(tableName, columnName, columnType_str))
                return;

            SQLiteCommand cmd = _connection.CreateCommand();
            if (IsValidType(columnType))
            {
                if (nullable)
                {
                    cmd.CommandText = String.Format("ALTER TABLE {0} ADD COLUMN {1} {2}", tableName, columnName, columnType_str);
                }
                else
                {
                    // SQLite needs a non-NULL default to add a NOT NULL column to a table. For
                    // example, a plain int Age gives "ALTER TABLE T ADD COLUMN Age INTEGER NOT
                    // NULL DEFAULT '0'". A plain string gives TEXT NOT NULL DEFAULT ''.
                    cmd.CommandText = String.Format("ALTER TABLE {0} ADD COLUMN {1} {2} NOT NULL DEFAULT '{3}'", tableName, columnName, columnType_str, defaultValue);
                }
                ExecuteNonQuery(cmd);
            }

        }

        /// <summary>
        /// Unwraps Nullable&lt;T&gt; first, so int? and DateTime? pass as well as int and DateTime.
        /// </summary>
        protected bool IsValidType(Type type)
        {
            Type nonNullableType = type;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                nonNullableType = type.GetGenericArguments()[0];
            }

            if (nonNullableType == typeof(int) ||
                nonNullableType == typeof(string) ||
                nonNullableType == typeof(Guid) ||
                nonNullableType == typeof(DateTime) ||
                nonNullableType == typeof(Boolean))
                return true;

            return false;
        }

        /// <summary>
        /// Maps a CLR type to the SQL type name that ColumnExists compares exactly.
        /// Nullable&lt;T&gt; gives the same name as T, with nullable set true. Guid, string and any
        /// other type fall to TEXT with an empty default.
        /// </summary>
        protected string GetDatabaseType(Type type, out bool nullable, out string defaultValue)
        {
            Type nonNullableType = type;

            nullable = false;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                nonNullableType = type.GetGenericArguments()[0];
                nullable = true;
            }

            if (nonNullableType == typeof(int))
            {
                defaultValue = "0";
                return "INTEGER";
            }

            if (nonNullableType == typeof(Boolean))
            {
                // Non-nullable boolean columns added to a table that already has rows get true (1)
                // in those rows.
                defaultValue = "1";
                return "BOOLEAN";
            }

            if (nonNullableType == typeof(DateTime))
            {
                DateTime dateTime = DateTime.MinValue;
                // Written in the ISO form that the DATETIME column is read back in, whatever the
                // machine's date format.
                defaultValue = dateTime.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                return "DATETIME";
            }

            defaultValue = "";
            return "TEXT";
        }

        /// <summary>
        /// Builds the column list and the value list in two loops over the public properties. Both
        /// loops must pick the same properties in the same order, so each name lines up with its
        /// value.
        /// </summary>
        public void AddTableRow(string tableName, object row)
        {
            StringBuilder InsertSBuilder = new StringBuilder();
            InsertSBuilder.AppendFormat("INSERT INTO {0} (", tableName);

            // Get properties of the object
            foreach (PropertyInfo propertyInfo in row.GetType().GetProperties())
            {
                if (IsValidType(propertyInfo.PropertyType))
                {
                    // int and bool values are never null, so they are always listed. Nullable and
                    // reference values are listed only when set, and the second loop skips the
                    // same ones.
                    if (propertyInfo.GetValue(row, null) != null)
                        InsertSBuilder.AppendFormat("{0}, ", propertyInfo.Name);
                }
            }

            // Strips the trailing ", ". For example "INSERT INTO T (Id, Name, " becomes "INSERT
            // INTO T (Id, Name".
            InsertSBuilder.Remove(InsertSBuilder.Length - 2, 2);
            InsertSBuilder.Append(") VALUES (");

            SQLiteCommand cmd = _connection.CreateCommand();
            int paramIndex = 0;

            foreach (PropertyInfo propertyInfo in row.GetType().GetProperties())
            {
                if (IsValidType(propertyInfo.PropertyType))
                {
                    // Only a plain Int32 matches. An int? or bool? with a value is not Int32 or
                    // Boolean, so it takes the parameter branch below.
                    if (propertyInfo.PropertyType == typeof(Int32))
                    {
                        // An int property named Id that is still zero is written as NULL, so that
                        // SQLite assigns the next key; any other int is written as-is.
                        Int32 val = (Int32)propertyInfo.GetValue(row, null);
                        if (propertyInfo.Name == "Id" && val == 0)
                            InsertSBuilder.Append("NULL, ");
                        else
                            InsertSBuilder.AppendFormat("{0}, ", val);
                    }
                    else if (propertyInfo.PropertyType == typeof(Boolean))
                    {
                        Boolean val = (Boolean)propertyInfo.GetValue(row, null);
                        // Written as a literal 1 or 0, matching the BOOLEAN default of "1".
                        InsertSBuilder.AppendFormat("{0}, ", Convert.ToInt32(val));
                    }
                    else
                    {
                        var temp = propertyInfo.GetValue(row, null);
                        if (temp != null)
                        {
                            string paramName = "@p" + paramIndex++;
                            InsertSBuilder.AppendFormat("{0}, ", paramName);
                            // DateTime values are bound as dates, which SQLite stores in ISO form; Guid,
                            // string and other nullable values as their ToString() text. Parameter
                            // names run @p0, @p1, … in column order.
                            cmd.Parameters.AddWithValue(paramName, temp is DateTime ? temp : temp.ToString());
                        }
                    }
                }
            }

            // For { Id = 0, Name = "a", Active = true }, in that property order, the result is
            // "INSERT INTO T (Id, Name, Active) VALUES (NULL, @p0, 1)", with @p0 bound to "a".
            InsertSBuilder.Remove(InsertSBuilder.Length - 2, 2);
            InsertSBuilder.Append(")");

            cmd.CommandText = InsertSBuilder.ToString();
            ExecuteNonQuery(cmd);
        }

        #region Utilities

        protected bool TableExists(string tableName)
        {
            SQLiteCommand cmd = _connection.CreateCommand();
            cmd.CommandText = "SELECT name FROM sqlite_master WHERE type='table' AND name=@tableName";
            cmd.Parameters.AddWithValue("@tableName", tableName);

            DataTable taleNames = GetDataTable(cmd);
            if (taleNames.Rows.Count == 0)
                return false;
            return true;
        }

        protected bool ColumnExists(string tableName, string columnName, string columnType)
        {
            SQLiteCommand cmd = _connection.CreateCommand();
            cmd.CommandText = String.Format("PRAGMA table_info('{0}')", tableName);

            DataTable dataTable = GetDataTable(cmd);

            foreach (DataRow dataRow in dataTable.Rows)
            {
                if (dataRow.Field<string>("name") == columnName)
                {
                    if (dataRow.Field<string>("type") != columnType)
                    {
                        throw new InvalidCastException(string.Format("The column type in the database ({0}) doesn't match the requested column type ({1})", dataRow.Field<string>("type"), columnType));
                    }

                    return true;
                }
            }
            return false;
        }

        public void ClearTableData(string tableName)
        {
            SQLiteCommand cmd = _connection.CreateCommand();
            // Removes every row but keeps the table and its columns.
            cmd.CommandText = "DELETE FROM " + tableName;
            ExecuteNonQuery(cmd);
        }

        protected void VerifyTableExists(string tableName)
        {
            SQLiteCommand cmd = _connection.CreateCommand();
            cmd.CommandText = "SELECT name FROM sqlite_master WHERE type='table' AND name=@tableName";
            cmd.Parameters.AddWithValue("@tableName", tableName);

            DataTable taleNames = GetDataTable(cmd);
            if (taleNames.Rows.Count == 0)
            {
                // The resource name is built from the table name: "Clients" looks up
                // "SQL_CreateClientsTable".
                string strCreateTable = String.Format("SQL_Create{0}Table", tableName);
                string SqlCreateTable = resources.GetString(strCreateTable);
                // If the resource is missing or the script fails, the error reaches the caller.
                ExecuteNonQuery(SqlCreateTable);
            }
        }

        /// <summary>
        /// Any exception is caught, and the table is returned as loaded so far, often empty. A
        /// query that fails therefore looks like one with no rows, and TableExists then reports
        /// false.
        /// </summary>
        protected DataTable GetDataTable(string sql)
        {
            DataTable dt = new DataTable();
            try
            {
                SQLiteCommand mycommand = new SQLiteCommand(sql, _connection);
                SQLiteDataReader reader = mycommand.ExecuteReader();
                dt.Load(reader);
                reader.Close();
            }
            catch (Exception)
            {

            }
            return dt;
        }

        protected DataTable GetDataTable(SQLiteCommand cmd)
        {
            DataTable dt = new DataTable();
            try
            {
                SQLiteDataReader reader = cmd.ExecuteReader();
                dt.Load(reader);
                reader.Close();
            }
            catch (Exception)
            {

            }
            return dt;
        }

        /// <summary>
        /// Returns the affected row count. A failing command throws to the caller, so a write that
        /// did not happen is never taken for one that did.
        /// </summary>
        protected int ExecuteNonQuery(string sql)
        {
            SQLiteCommand mycommand = new SQLiteCommand(sql, _connection);
            return mycommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Executes the caller's command with its parameters; errors are not caught.
        /// </summary>
        protected int ExecuteNonQuery(SQLiteCommand cmd)
        {
            return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns the first column of the first row as text, or null when there is no row, the
        /// value is DBNull or the command throws.
        /// </summary>
        protected string ExecuteScalar(string sql)
        {
            string value = null;
            try
            {
                SQLiteCommand mycommand = new SQLiteCommand(sql, _connection);
                object result = mycommand.ExecuteScalar();
                if (result != null && result != DBNull.Value)
                    value = result.ToString();
            }
            catch (Exception)
            {
            }
            return value;
        }

        protected string ExecuteScalar(SQLiteCommand cmd)
        {
            string value = null;
            try
            {
                object result = cmd.ExecuteScalar();
                if (result != null && result != DBNull.Value)
                    value = result.ToString();
            }
            catch (Exception)
            {
            }
            return value;
        }

        #endregion

    }

}
