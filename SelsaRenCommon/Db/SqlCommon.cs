/*
 * Builds SqlClient connection strings from IDatabaseInfo settings and runs small catalog queries
 * over a caller's connection. GetDatabases and IsDbOwner need the connection already open, while
 * GetCollationInfo opens a closed one itself and closes it again; Scalar serves the collation
 * queries.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

namespace SelsaRen.Common.Db
{
    /// <summary>Helpers for talking to SQL Server.</summary>
    public static class SqlCommon
    {
        public static string BuildConnectionString(IDatabaseInfo info)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            // A null server name is turned into empty before it reaches the builder.
            builder.DataSource = info.ServerName ?? string.Empty;
            // An empty database name leaves Initial Catalog out, so the login's default database
            // is used.
            if (!string.IsNullOrEmpty(info.DatabaseName))
                builder.InitialCatalog = info.DatabaseName;
            builder.IntegratedSecurity = info.TrustedConnection;
            // User and password are written only for SQL logins; with a trusted connection they
            // are left out even when set.
            if (!info.TrustedConnection)
            {
                builder.UserID = info.Login ?? string.Empty;
                builder.Password = info.Password ?? string.Empty;
            }
            builder.Pooling = info.Pooling;
            builder.Encrypt = info.Encrypt;
            // A Timeout of 0 keeps the builder's default connect timeout; CurrentSession starts
            // with 15.
            if (info.Timeout > 0)
                builder.ConnectTimeout = (int)info.Timeout;
            return builder.ConnectionString;
        }

        /// <summary>The databases of the server that the login may open.</summary>
        public static List<string> GetDatabases(SqlConnection connection)
        {
            List<string> names = new List<string>();
            // HAS_DBACCESS keeps only databases the login can open, and rows come back sorted by
            // name.
            using (SqlCommand command = new SqlCommand("SELECT name FROM sys.databases WHERE HAS_DBACCESS(name) = 1 ORDER BY name", connection))
            using (SqlDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                    names.Add(reader.GetString(0));
            }
            return names;
        }

        /// <summary>Whether the login of the connection owns its current database.</summary>
        public static bool IsDbOwner(SqlConnection connection)
        {
            using (SqlCommand command = new SqlCommand("SELECT IS_MEMBER('db_owner')", connection))
            {
                object result = command.ExecuteScalar();
                // Null and DBNull both count as not a member; only a value of exactly 1 returns
                // true.
                return result != null && result != System.DBNull.Value && System.Convert.ToInt32(result) == 1;
            }
        }

        /// <summary>Describes the server and database collations of a connection, opening it if needed.</summary>
        public static string GetCollationInfo(SqlConnection connection)
        {
            // Records whether this call opened the connection, so the finally block closes only
            // what it opened and leaves a caller's open connection open.
            bool opened = false;
            if (connection.State != System.Data.ConnectionState.Open)
            {
                connection.Open();
                opened = true;
            }
            try
            {
                string server = Scalar(connection, "SELECT CONVERT(nvarchar(128), SERVERPROPERTY('Collation'))");
                string database = Scalar(connection, "SELECT CONVERT(nvarchar(128), DATABASEPROPERTYEX(DB_NAME(), 'Collation'))");
                return string.Format("Server collation: {0}\r\nDatabase collation: {1}", server, database);
            }
            finally
            {
                if (opened)
                    connection.Close();
            }
        }

        /// <summary>
        /// Convert.ToString turns a null or DBNull result into an empty string.
        /// </summary>
        private static string Scalar(SqlConnection connection, string sql)
        {
            using (SqlCommand command = new SqlCommand(sql, connection))
                return System.Convert.ToString(command.ExecuteScalar());
        }
    }
}
