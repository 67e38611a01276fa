using System.Data.SqlClient;

namespace SelsaRen.Common.Db
{
    /// <summary>A database of a project: its connection settings and, while connected, its connection.</summary>
    public class Database
    {
        private SqlConnection m_connection;

        public Database()
        {
            DatabaseInfo = new CurrentSession();
        }

        public CurrentSession DatabaseInfo { get; set; }

        public SqlConnection Connection
        {
            get { return m_connection; }
        }

        /// <summary>The server version reported by the open connection.</summary>
        public string DBVersion
        {
            get { return m_connection == null ? null : m_connection.ServerVersion; }
        }

        /// <summary>Opens a connection with the settings of DatabaseInfo; throws when it fails.</summary>
        public void Connect()
        {
            CloseConnection();
            SqlConnection connection = new SqlConnection(DatabaseInfo.ConnectionString);
            connection.Open();
            m_connection = connection;
        }

        public void CloseConnection()
        {
            if (m_connection != null)
            {
                m_connection.Dispose();
                m_connection = null;
            }
        }
    }
}
