using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Linq;
using SelsaRen.Common.Db;
using SelsaRen.Common.Logging;
using SelsaRen.Common.Misc;
using SelsaRen.Common.UI.Forms;

namespace SelsaRen.DataDiff.Integration
{
    /// <summary>
    /// Helper class for logging
    /// </summary>
    public static class LogHelper
    {
        /// <summary>
        /// The major version goes into both the log file name and the folder name, so each major
        /// release writes its own log. For example, version 5 writes
        /// SelsaRenDataDiffIntegraion5.log.
        /// </summary>
        private static readonly int major = Assembly.GetExecutingAssembly().GetName().Version.Major;
        private static void InitializeLogging()
        {
            // This runs on every log call, so the logger settings are reset each time before
            // anything is written.
            Logger.LogFileName = GetLogFileName();
            Logger.LogFolder = GetSettingsFolder();
            // 52428800 is 50 × 1024 × 1024 bytes.
            Logger.MaxLogSize = 52428800; // 50MB
            Logger.Level = LoggingLevel.Debug;
        }


        /// <summary>
        /// Gets the default log file name.
        /// </summary>
        /// <returns></returns>
        private static string GetLogFileName()
        {
            string logFileName = string.Format("SelsaRenDataDiffIntegraion{0}.log", major);
            Logger.LogFileName = logFileName;
            return logFileName;
        }

        /// <summary>
        /// Gets the path to SelsaRen's settings folder.
        /// </summary>
        private static string GetSettingsFolder()
        {
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            return Path.Combine(folder, string.Format(@"SelsaRen\SelsaRenDataDiffIntegraion{0}", major));
        }

        /// <summary>
        /// Logs the exception.
        /// </summary>
        /// <param name="ex">The ex.</param>
        public static void LogException(Exception ex)
        {
            // trace writing to file should not raise exception
            try
            {
                InitializeLogging();
                string message = ex.Message;

                try
                {
                    // Hides each password in the message. The hidden part runs from "password=", in
                    // any case, up to ";initial catalog", or to the end of the message when that
                    // text is not there.
                    int startLocation = message.IndexOf(@"password=", StringComparison.OrdinalIgnoreCase);
                    while (startLocation >= 0)
                    {
                        int endLocation = message.IndexOf(@";initial catalog", startLocation, StringComparison.OrdinalIgnoreCase);
                        if (endLocation < 0)
                        {
                            endLocation = message.Length;
                        }

                        // Replace swaps every occurrence of the matched text, not only the first
                        // one. Any error in the masking is ignored, and the message is then logged
                        // as it stands.
                        message = message.Replace(message.Substring(startLocation, endLocation - startLocation), @"password=****");
                        startLocation = message.IndexOf(@"password=", startLocation + @"password=****".Length, StringComparison.OrdinalIgnoreCase);
                    }
                }
                catch
                {
                }

                Logger.Error("*DataDiffIntegration: Exception: {0}\r\n{1}", message, ex.StackTrace);
            }
            catch (Exception loggingError)
            {
                // If logging itself fails, the failure is sent to the trace output instead. Any
                // error there is swallowed too, so logging never throws to the caller.
                try
                {
                    Logger.Trace("*DataDiffIntegration: Exception0: {0}\r\n{1}", loggingError.Message, loggingError.StackTrace);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Logs the exception.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="ex">The ex.</param>
        public static void LogException(string message, Exception ex)
        {
            // trace writing to file should not raise exception
            try
            {
                InitializeLogging();
                string ex_message = ex.Message;

                try
                {
                    int startLocation = ex_message.IndexOf(@"password=", StringComparison.OrdinalIgnoreCase);
                    while (startLocation >= 0)
                    {
                        int endLocation = ex_message.IndexOf(@";initial catalog", startLocation, StringComparison.OrdinalIgnoreCase);
                        if (endLocation < 0)
                        {
                            endLocation = ex_message.Length;
                        }

                        ex_message = ex_message.Replace(ex_message.Substring(startLocation, endLocation - startLocation), @"password=****");
                        startLocation = ex_message.IndexOf(@"password=", startLocation + @"password=****".Length, StringComparison.OrdinalIgnoreCase);
                    }
                }
                catch
                {
                }

                Logger.Error("*DataDiffIntegration: Exception: {0}: {1}\r\n{2}", message, ex_message, ex.StackTrace);
            }
            catch (Exception loggingError)
            {
                try
                {
                    // Each fallback has its own label, Exception0 to Exception3, so a trace line
                    // can be matched to the method that failed.
                    Logger.Trace("*DataDiffIntegration: Exception1: {0}: {1}\r\n{2}", message, loggingError.Message, loggingError.StackTrace);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Logs the information.
        /// </summary>
        /// <param name="message">The message.</param>
        public static void LogInformation(string message)
        {
            // trace writing to file should not raise exception
            try
            {
                InitializeLogging();
                Logger.Info(string.Format("*DataDiffIntegration: {0}", message));
            }
            catch (Exception loggingError)
            {
                try
                {
                    Logger.Trace("*DataDiffIntegration: Exception2: {0}: {1}\r\n{2}", message, loggingError.Message, loggingError.StackTrace);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Logs the warning.
        /// </summary>
        /// <param name="message">The message.</param>
        public static void LogWarning(string message)
        {
            // trace writing to file should not raise exception
            string maskedMessage = message;
            try
            {
                InitializeLogging();

                try
                {
                    // Warnings are masked the same way as exceptions, because warning text can
                    // also contain connection strings.
                    int startLocation = maskedMessage.IndexOf(@"password=", StringComparison.OrdinalIgnoreCase);
                    while (startLocation >= 0)
                    {
                        int endLocation = maskedMessage.IndexOf(@";initial catalog", startLocation, StringComparison.OrdinalIgnoreCase);
                        if (endLocation < 0)
                        {
                            endLocation = maskedMessage.Length;
                        }

                        maskedMessage = maskedMessage.Replace(maskedMessage.Substring(startLocation, endLocation - startLocation), @"password=****");
                        startLocation = maskedMessage.IndexOf(@"password=", startLocation + @"password=****".Length, StringComparison.OrdinalIgnoreCase);
                    }
                }
                catch
                {
                }
                Logger.Warning(string.Format("*DataDiffIntegration: {0}", maskedMessage));
            }
            catch (Exception loggingError)
            {
                try
                {
                    Logger.Trace("*DataDiffIntegration: Exception3: {0}: {1}\r\n{2}", maskedMessage, loggingError.Message, loggingError.StackTrace);
                }
                catch
                {
                }
            }
        }

    }
}
