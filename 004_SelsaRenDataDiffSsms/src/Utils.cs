/*
 * Builds and shows an exception report for the add-in. It tries to read collation details through
 * the connection of the Object Explorer node held in SsmsManager.CurrentNodeInfo, puts the
 * Management Studio version in front of them, logs the exception and passes everything to
 * ErrorHandlingSupport.
 */
using System;
using SelsaRen.Common.UI;
using SelsaRen.Common.Db;
using SelsaRen.Common.Misc;
using SelsaRen.Common.Cryptography;
using SelsaRen.DataDiff.Integration;
using SelsaRen.DataDiff.Integration.Library;
using SelsaRen.DataDiff.Ssms.SsmsLibrary;
using Microsoft.SqlServer.Management.Dmf;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace SelsaRen.DataDiff.Ssms
{
    /// <summary>
    /// Utility class for SelsaRen Data Diff SSMS AddIn.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Forum default.asp link.
        /// </summary>
        private const string FORUM_LINK = "http://www.selsaren.example/forum/default.asp";

        /// <summary>
        /// Display AE exception reporter
        /// </summary>
        /// <param name="ex">Displayed exception</param>
        public static void DisplayExceptionReporter(Exception ex)
        {
            string version = string.Empty;
            string details = string.Empty;

           
           try
           {
               // If no node is selected, or the stored node info is not an INodeContext, this
               // throws; the catch then leaves details empty, so the report is still shown.
               string connectionString = ((INodeContext)SsmsManager.CurrentNodeInfo).Connection.ConnectionString;
               
               if (!string.IsNullOrEmpty(connectionString))
               {
                   details = SqlCommon.GetCollationInfo(new SqlConnection(connectionString));
               }
           }
           catch (Exception exc)
           {
               LogHelper.LogException("Error obtaining server collation information for exception reporter; ", exc);
           }
          
            // When collation text was found, it follows the version line after a blank line;
            // otherwise only the version line is sent.
            details = "Microsoft SQL Server Management Studio " +
                Application.ProductVersion +
                (String.IsNullOrEmpty(details) ? "" : Environment.NewLine + Environment.NewLine + details);

            LogHelper.LogException("Reported Exception;", ex);

            ErrorHandlingSupport.AllowTerminateApplication = false;
            // version is still empty here; the Management Studio version goes in details instead.
            ErrorHandlingSupport.DisplayException(ex, true, version, Utils.FORUM_LINK, details);
        }
    }
}
