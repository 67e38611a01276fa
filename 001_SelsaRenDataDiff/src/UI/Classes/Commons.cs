using System;
using System.Data.SqlClient;
using System.Text;
using SelsaRen.Common.Db;
using SelsaRen.Common.UI.Controls;
using SelsaRen.Common.UI.Forms;
using SelsaRen.DataDiff.Engine;
using SelsaRen.DataDiff.Integration.UI.Controls.Compare;

namespace SelsaRen.DataDiff.UI.Classes
{
    /// <summary>Helpers of the compare window: temporary folder, connection and ownership checks.</summary>
    public static class Commons
    {
        public static string TemporaryPath
        {
            get { return IntegrationCompareControl.TemporaryPath; }
        }

        /// <summary>Takes the settings of the control into the project's database and connects to it once.</summary>
        public static bool TryConnectToDatabase(Database database, AxConnectToDB control)
        {
            database.DatabaseInfo.Clone(control);
            if (database.DatabaseInfo.SourceType == DataSourceType.Backup)
                return true;
            try
            {
                database.Connect();
                return true;
            }
            catch (Exception ex)
            {
                Messages.ShowWarning(ex.Message);
                return false;
            }
            finally
            {
                database.CloseConnection();
            }
        }

        /// <summary>
        /// The question to ask when a login does not own a database of the project, or null when
        /// every login owns its database.
        /// </summary>
        public static string CheckDboRights(ICoreProject project)
        {
            StringBuilder text = new StringBuilder();
            foreach (Database database in new[] { project.Database1, project.Database2 })
            {
                CurrentSession info = database.DatabaseInfo;
                if (info.SourceType == DataSourceType.Backup)
                    continue;
                using (SqlConnection connection = new SqlConnection(info.ConnectionString))
                {
                    connection.Open();
                    if (!SqlCommon.IsDbOwner(connection))
                        text.AppendFormat("The user {0} is not the owner of the database {1} on {2}.\r\n",
                            info.TrustedConnection ? Environment.UserName : info.Login, info.DatabaseName, info.ServerName);
                }
            }
            if (text.Length == 0)
                return null;
            return text.Append("The comparison may not see every object. Do you want to continue?").ToString();
        }
    }
}
