using System;
using SelsaRen.Common;
using SelsaRen.Log.Common;
using System.Security.Principal;

namespace SelsaRen.Log
{
    /// <summary>
    /// Encapsulates the server-side installation tasks using the .NET classes for that type of work.
    /// </summary>
    public sealed partial class ServerSideComponentsManager : IDisposable
    {
        private Database m_db;
        private readonly ServerSideManagerHandle m_serverSideManager;

        private string[] m_uncServerBinnPaths;      //The UNC server bin paths

        /// <summary>
        /// Checks whether the provided username and password can be used to logon on the server.
        /// </summary>
        /// <param name="username">Username</param>
        /// <param name="password">password</param>
        /// <returns>True if can impersonate server, False otherwise</returns>
        public bool CheckConnect(string username, string password)
        {
            // The finally disconnects even when ConnectToServer throws. Only
            // InsufficientCredentialsException becomes false; any other exception propagates after
            // the disconnect.
            try
            {
                try
                {
                    ConnectToServer(this.ServerNetworkName, username, password);
                    return (true);
                }
                catch (InsufficientCredentialsException)
                {
                    return (false);
                }
            }
            finally
            {
                DisconnectFromServer(this.ServerNetworkName);
            }
        }

        #region PUBLIC_MEMBERS

        #region INSTALLATION_METHODS

        /// <summary>
        /// Installs components on SQL Server using current Windows session credentials.
        /// </summary>
        public void InstallComponentsWithDefaultServerLogon()
        {
            //create UNC paths for server
            GenerateUncPaths();
            
            // The UNC paths are rebuilt on every call, so they always follow the current
            // ServerNetworkName.
            InstallXprocs();

            InstallActivation();

            //install the SelsaRenServerSideAuditor service
            InstallServerSideAuditor();

            InstallServerHelperExe();
        }

        public void UninstallComponentsWithDefaultServerLogon()
        {
            //create UNC paths for server
            GenerateUncPaths();

            // Removal runs in reverse of install order: helper first, then the auditor service,
            // then xprocs and activation.
            UninstallServerHelperWithDefaultServerLogon();

            //uninstall the SelsaRenServerSideAuditor
            UninstallServerSideAuditor();

            UninstallXprocsAndActivation();            
        }

        /// <summary>
        /// Instals the .NET components on the SQL Server and prepares them for logging.
        /// </summary>
        /// <param name="userName">Username</param>
        /// <param name="domainName">Domain for username</param>
        /// <param name="userPassword">Password for username</param>
        public void InstallComponentsWithServerLogon(string userName, string domainName, string userPassword)
        {
            try
            {
                // The connection is opened before the UNC paths are built and is closed in the
                // finally even if a later step throws.
                ConnectToServer(this.ServerNetworkName, userName, userPassword);

                //create UNC paths for server
                GenerateUncPaths();

                InstallXprocs();

                // Permissions are updated with the supplied credentials after the xprocs are
                // installed and before activation.
                UpdatePermissions(userName, domainName, userPassword);

                InstallActivation();
                
                //install the SelsaRenServerSideAuditor service
                InstallServerSideAuditor();            

                InstallServerHelperExe();
            }
            finally
            {
                DisconnectFromServer(this.ServerNetworkName);
            }
        }
        /// <summary>
        /// Unistalls the .NET components from the SQL Server.
        /// </summary>
        /// <param name="userName">Username</param>
        /// <param name="domainName">Domain for username</param>
        /// <param name="userPassword">Password for username</param>
        public void UninstallComponentsWithServerLogon(string userName, string domainName, string userPassword)
        {
            try
            {
                ConnectToServer(this.ServerNetworkName, userName, userPassword);

                //create UNC paths for server
                GenerateUncPaths();

                // On uninstall, permissions are updated before the helper is removed, which is the
                // same relative place they take on install.
                UpdatePermissions(userName, domainName, userPassword);

                UninstallServerHelperWithServerLogon(userName, domainName, userPassword);

                //uninstall the SelsaRenServerSideAuditor
                UninstallServerSideAuditor();

                UninstallXprocsAndActivation();            
            }
            finally
            {
                DisconnectFromServer(this.ServerNetworkName);
            }
        }

        #endregion

        #region Readonly public properties

        /// <summary>
        /// Gets the name of the server as needed for accessing network logons.
        /// </summary>
        public string ServerNetworkName
        {
            get
            {
                // Example: @"np:\\srv\pipe\sql\query" becomes "srv". Example: "tcp:srv\inst,1433"
                // becomes "srv". A null ServerInstanceName throws here.
                string serverName = m_db.ServerInstanceName;
                int firstBackslash = 0;
                int firstComma = 0;

                //Check first if it is a named pipe server
                if (serverName.IndexOf(@"np:\\") == 0)
                {
                    //".../pipe/sql/query"
                    int npLength = serverName.Length - 6;
                    // Skips the five-character "np:\\" prefix and drops the last character. The
                    // cut at the first backslash below removes the pipe path.
                    serverName = serverName.Substring(5, npLength);
                }
                else
                {
                    //Check if we have a protocol specified
                    firstBackslash = serverName.IndexOf(":");

                    // At this point the variable holds the index of the first colon. Everything up
                    // to and including it is treated as a protocol prefix.
                    if (firstBackslash >= 0)
                    {
                        int protocolLength = serverName.Length - firstBackslash - 1;
                        serverName = serverName.Substring(firstBackslash + 1, protocolLength);
                    }
                }

                firstBackslash = serverName.IndexOf(@"\");
                // The test is > 0, not >= 0, so a name that starts with a backslash is left whole
                // instead of becoming empty.
                if (firstBackslash > 0)
                {
                    //Trim away instance name, if it is there.
                    serverName = serverName.Substring(0, firstBackslash);
                }

                firstComma = serverName.IndexOf(",");
                if (firstComma > 0)
                {
                    //Trim away port number if it is at end of server name
                    serverName = serverName.Substring(0, firstComma);
                }

                // "(local)" matches in any case, but "." must match exactly. Both map to this
                // machine's name.
                if (serverName.ToLower() == "(local)" || serverName == ".")
                {
                    serverName = System.Environment.MachineName;
                }

                return (serverName);
            }
        }
        #endregion

        #endregion

        #region PRIVATE_MEMBERS
        /// <summary>
        /// Generates the UNC paths for all paths that are shared.
        /// </summary>
        private void GenerateUncPaths()
        {
            // Each shared path is prefixed to give \\server\path, e.g. "Binn" on "srv" gives
            // @"\\srv\Binn". If no share matches, the array is empty.
            string [] paths = GetMatchingSharedPaths(this.ServerNetworkName, m_db.ServerBinnPath);
            m_uncServerBinnPaths = new string[paths.Length];
            
            for (int i = 0; i < paths.Length; i++)
            {
                string path = paths[i];
                // The three inserts run in reverse order, because each one is placed at index 0.
                path = path.Insert(0, @"\");
                path = path.Insert(0, this.ServerNetworkName);
                path = path.Insert(0, @"\\");
                m_uncServerBinnPaths[i] = path;
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases the server-side manager.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_serverSideManager.Dispose();
            }
        }

        /// <summary>
        /// Performs tasks associated with freeing, releasing, or resetting
        /// unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            System.GC.SuppressFinalize(this);
        }

        #endregion
    }
}
