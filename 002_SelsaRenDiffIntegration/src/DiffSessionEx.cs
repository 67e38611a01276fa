namespace SelsaRen.Diff.Integration
{
    using SelsaRen.Common.Db;
    using SelsaRen.Diff.Engine.Db;

    /// <summary>
    /// Diff session extension
    /// </summary>
    public class DiffSessionEx
    {
        /// <summary>
        /// Initiate session
        /// </summary>
        /// <param name="serverName">Server name</param>
        /// <param name="dbName">Database name</param>
        /// <param name="trusted">is trusted</param>
        /// <param name="userName">user name</param>
        /// <param name="password">password</param>
        /// <param name="storeEncryptedPassword">store encrypted password</param>
        /// <returns>New session</returns>
        public static CurrentSession Init(string serverName, string dbName, bool trusted, string userName, string password, bool storeEncryptedPassword)
        {
            // Wraps the login details in a new DiffSession and returns it as a CurrentSession.
            // Each call builds a separate session, and nothing is cached here.
            return new DiffSession(serverName, dbName, trusted, userName, password, storeEncryptedPassword);
        }
    }
}
