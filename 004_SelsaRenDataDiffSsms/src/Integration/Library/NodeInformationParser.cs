using System;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

namespace SelsaRen.DataDiff.Integration.Library
{
    /// <summary>
    /// Reads the server, database and login of an Object Explorer node from its context
    /// (Server[@Name='...']/Database[@Name='...']) and its connection.
    /// </summary>
    public class NodeInformationParser
    {
        private readonly INodeContext node;

        public NodeInformationParser(object nodeInformation)
        {
            node = nodeInformation as INodeContext;
        }

        public string Server { get; private set; }
        public string Database { get; private set; }

        /// <summary>The SQL login; null with Windows authentication.</summary>
        public string Username { get; private set; }
        public string Password { get; private set; }
        public bool StoreEncyptedPassword { get; private set; }

        /// <summary>Fills the properties; true when the node is a database (or lies under one).</summary>
        public bool ExtractBasicNodeData()
        {
            if (node == null)
                return false;
            Server = GetUrnName(node.Context, "Server");
            Database = GetUrnName(node.Context, "Database");
            if (node.Connection != null)
            {
                SqlConnectionStringBuilder connection = new SqlConnectionStringBuilder(node.Connection.ConnectionString);
                if (!connection.IntegratedSecurity)
                {
                    Username = connection.UserID;
                    Password = connection.Password;
                }
            }
            StoreEncyptedPassword = Username != null;
            return !String.IsNullOrEmpty(Server) && !String.IsNullOrEmpty(Database);
        }

        /// <summary>The last part of a node type path: "Server/Database" gives "Database".</summary>
        public static string GetShortTypeFromNodeType(string nodeType)
        {
            return nodeType == null ? null : nodeType.Substring(nodeType.LastIndexOf('/') + 1);
        }

        private static string GetUrnName(string context, string type)
        {
            Match match = Regex.Match(context ?? String.Empty, type + @"\[@Name='((?:[^']|'')*)'\]");
            return match.Success ? match.Groups[1].Value.Replace("''", "'") : null;
        }
    }
}
