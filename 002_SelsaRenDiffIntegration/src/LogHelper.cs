using System;
using SelsaRen.Common.Activation;
using SelsaRen.Common.Logging;
using System.IO;
using System.Reflection;

namespace SelsaRen.Diff.Integration
{
    /// <summary>
    /// Helper for logging related operations
    /// </summary>
    public static class LogHelper
    {
        //Major version of this assembly
        private static readonly int major = Assembly.GetExecutingAssembly().GetName().Version.Major;

        #region Private methods

        /// <summary>
        /// Initialize logging parameters
        /// </summary>
        private static void InitializeLogging()
        {
            Logger.LogFileName = GetLogFileName();
            //Get log file path
            Logger.LogFolder = GetSettingsFolder();
            //50 MB
            Logger.MaxLogSize = 50 * 1024 * 1024;
            // Debug (level 0) means nothing is filtered out.
            Logger.Level = LoggingLevel.Debug;    //log everything
        }

        /// <summary>
        /// Get file name for the log file
        /// </summary>
        /// <returns></returns>
        private static string GetLogFileName()
        {
            // The assembly's major version is part of the name, so each major version writes its
            // own log. For example, version 3 gives "SelsaRenDiffIntegraion3.log".
            string log = string.Format(@"SelsaRenDiffIntegraion{0}.log", major);
            // The name is assigned to the logger here and again by the caller in
            // InitializeLogging. Both assignments store the same value.
            Logger.LogFileName = log;
            return log;
        }
        
        /// <summary>
        /// Gets settings folder path
        /// </summary>
        /// <returns>Settings folder full path</returns>
        private static string GetSettingsFolder()
        {
            // This gives a per-user folder,
            // LocalApplicationData\SelsaRen\SelsaRenDiffIntegraion{major}, so it is also separated
            // by major version.
            return Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), string.Format(@"SelsaRen\SelsaRenDiffIntegraion{0}", major));
        }

        #endregion

        #region Public static methods

        /// <summary>
        /// Gets the activation manager instance.
        /// </summary>
        /// <returns></returns>
        public static Diff2013ActivationManager GetActivationManagerInstance()
        {
            // This passes the call through to the engine, so callers of the integration layer do
            // not reference the engine directly.
            return SelsaRen.Diff.Engine.Core.GetActivationManagerInstance();
        }

        /// <summary>
        /// Used for logging purposes
        /// </summary>
        /// <param name="ex">Exception to log</param>
        public static void LogException(Exception ex)
        {
            try
            {
                // The static Logger settings are set again before every write. This sits inside
                // the try, so a failure there is swallowed like a failed write.
                InitializeLogging();

                // A null ex throws here. The outer catch then writes only a trace entry, and
                // nothing reaches the caller.
                string exceptionMessage = ex.Message;
                try
                {
                    //Remove the password if any (in case of SQL server authentication)
                    //ex: [Exception: Microsoft.SqlServer.Management.Common.ConnectionFailureException: 
                    //An error has occurred while establishing a connection to the server. 
                    //When connecting to SQL Server 2005, this failure may be caused by the fact 
                    //that under the default settings SQL Server does not allow remote connections. 
                    //---> System.Data.SqlClient.SqlException: Login failed for user 'Sa'.]
                    int fromIndex = exceptionMessage.IndexOf(@"password=", StringComparison.OrdinalIgnoreCase);
                    while (fromIndex >= 0)
                    {
                        // The search starts at fromIndex, so only a ";initial catalog" that comes
                        // after "password=" ends the span being masked.
                        int toIndex = exceptionMessage.IndexOf(@";initial catalog", fromIndex, StringComparison.OrdinalIgnoreCase);

                        // With no ";initial catalog" after the password, everything from
                        // "password=" to the end of the message is cut off and replaced by the
                        // mask. Any text after the password is lost from the log.
                        if (toIndex < 0)
                            exceptionMessage = exceptionMessage.Substring(0, fromIndex) + @"password=****";
                        else
                            exceptionMessage = exceptionMessage.Replace(exceptionMessage.Substring(fromIndex, toIndex - fromIndex), @"password=****");
                        fromIndex = exceptionMessage.IndexOf(@"password=", fromIndex + @"password=****".Length, StringComparison.OrdinalIgnoreCase);
                    }
                }
                catch { }

                // The stack trace goes on its own line after the masked message. Only ex.Message
                // is masked, not ex.StackTrace.
                Logger.Error("*DiffIntegration: Exception: {0}\r\n{1}", exceptionMessage, ex.StackTrace);
            }
            catch(Exception e)
            {   //Don't throw LogException exception by log has failed, just silent trace the exception
                // The fallback trace has its own empty catch, so even a logger that cannot write
                // never throws out of this method.
                try
                {
                    Logger.Trace("*DiffIntegration: Exception0: {0}\r\n{1}", e.Message, e.StackTrace);
                }
                catch {}
            }
        }

        /// <summary>
        /// Used for logging purposes
        /// </summary>
        /// <param name="message">Message to log</param>
        /// <param name="ex">Exception to log</param>
        public static void LogException(string message, Exception ex)
        {
            try
            {
                InitializeLogging();
                string exceptionMessage = ex.Message;
                try
                {
                    //Remove the password if any (in case of SQL server authentication)
                    //ex: [Exception: Microsoft.SqlServer.Management.Common.ConnectionFailureException: 
                    //An error has occurred while establishing a connection to the server. 
                    //When connecting to SQL Server 2005, this failure may be caused by the fact 
                    //that under the default settings SQL Server does not allow remote connections. 
                    //---> System.Data.SqlClient.SqlException: Login failed for user 'Sa'.]
                    int fromIndex = exceptionMessage.IndexOf(@"password=", StringComparison.OrdinalIgnoreCase);
                    while (fromIndex >= 0)
                    {
                        int toIndex = exceptionMessage.IndexOf(@";initial catalog", fromIndex, StringComparison.OrdinalIgnoreCase);
                        
                        // The same masking as in the other overload. With no terminator the
                        // message is cut at "password=". Otherwise the span up to ";initial
                        // catalog" is swapped using Replace, which changes every occurrence of
                        // that exact text.
                        if (toIndex < 0)
                            exceptionMessage = exceptionMessage.Substring(0, fromIndex) + @"password=****";
                        else
                            exceptionMessage = exceptionMessage.Replace(exceptionMessage.Substring(fromIndex, toIndex - fromIndex), @"password=****");
                        fromIndex = exceptionMessage.IndexOf(@"password=", fromIndex + @"password=****".Length, StringComparison.OrdinalIgnoreCase);
                    }
                }
                catch { }
                Logger.Error("*DiffIntegration: Exception: {0}: {1}\r\n{2}", message, exceptionMessage, ex.StackTrace);
            }
            catch (Exception e)
            {   //Don't throw LogException exception by log has failed, just silent trace the exception
                try
                {
                    // The caller's message is still included, so the context survives even when
                    // the error write failed.
                    Logger.Trace("*DiffIntegration: Exception1: {0}: {1}\r\n{2}", message, e.Message, e.StackTrace);
                }
                catch { }
            }
        }

        /// <summary>
        /// Used for logging purposes
        /// </summary>
        /// <param name="message">Message to log</param>
        public static void LogInformation(string message)
        {
            try
            {
                InitializeLogging();
                // Information messages are written as given, with no password masking.
                Logger.Info(string.Format("*DiffIntegration: {0}", message));
            }
            catch(Exception ex)
            {   //Don't throw LogException exception by log has failed, just silent trace the exception
                try
                {
                    Logger.Trace("*DiffIntegration: Exception2: {0}: {1}\r\n{2}", message, ex.Message, ex.StackTrace);
                }
                catch { }
            }
        }

        /// <summary>
        /// Used for logging purposes
        /// </summary>
        /// <param name="message">Message to log</param>
        public static void LogWarning(string message)
        {
            string logMsg = message;
            try
            {
                InitializeLogging();
                try
                {
                    //Remove the password if any (in case of SQL server authentication)
                    int fromIndex = logMsg.IndexOf(@"password=", StringComparison.OrdinalIgnoreCase);
                    while (fromIndex >= 0)
                    {
                        int toIndex = logMsg.IndexOf(@";initial catalog", fromIndex, StringComparison.OrdinalIgnoreCase);
                        // The same masking as the exception overloads. It works on a copy so the
                        // masked text goes to the log.
                        if (toIndex < 0)
                            logMsg = logMsg.Substring(0, fromIndex) + @"password=****";
                        else
                            logMsg = logMsg.Replace(logMsg.Substring(fromIndex, toIndex - fromIndex), @"password=****");
                        fromIndex = logMsg.IndexOf(@"password=", fromIndex + @"password=****".Length, StringComparison.OrdinalIgnoreCase);
                    }
                }
                catch { }
                Logger.Warning(string.Format("*DiffIntegration: {0}", logMsg));
            }
            catch (Exception ex)
            {   //Don't throw LogException exception by log has failed, just silent trace the exception
                try
                {
                    Logger.Trace("*DiffIntegration: Exception3: {0}: {1}\r\n{2}", logMsg, ex.Message, ex.StackTrace);
                }
                catch { }
            }
        }

        #endregion
    }
}
