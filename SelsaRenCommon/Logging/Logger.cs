/*
 * Appends timestamped lines to one log file, dropping those below Level, under a single lock so
 * writers in this process do not interleave. Before each write the folder is created and the file
 * is deleted once it exceeds MaxLogSize, so the log starts over rather than rotating. Trace goes
 * to System.Diagnostics.Trace, bypassing the file and Level.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;

namespace SelsaRen.Common.Logging
{
    /// <summary>
    /// Ordered by severity; Write compares the numeric values, so any new level must keep this
    /// order.
    /// </summary>
    public enum LoggingLevel
    {
        Debug = 0,
        Info = 1,
        Warning = 2,
        Error = 3
    }

    /// <summary>Writes log lines to LogFolder/LogFileName; the file is started anew once it passes MaxLogSize.</summary>
    public static class Logger
    {
        private static readonly object s_sync = new object();

        public static string LogFileName { get; set; }
        public static string LogFolder { get; set; }
        public static long MaxLogSize { get; set; }
        public static LoggingLevel Level { get; set; }

        public static string LogFilePath
        {
            // With nothing set, the default file name is used in the user's temp folder.
            get { return Path.Combine(LogFolder ?? Path.GetTempPath(), LogFileName ?? "SelsaRen.log"); }
        }

        public static void Error(string format, params object[] args)
        {
            Write(LoggingLevel.Error, Format(format, args));
        }

        public static void Warning(string message)
        {
            Write(LoggingLevel.Warning, message);
        }

        public static void Info(string message)
        {
            Write(LoggingLevel.Info, message);
        }

        public static void Trace(string format, params object[] args)
        {
            System.Diagnostics.Trace.WriteLine(Format(format, args));
        }

        private static string Format(string format, object[] args)
        {
            // Without args the format is returned as is, so braces in a plain message do not make
            // string.Format throw.
            return args == null || args.Length == 0 ? format : string.Format(CultureInfo.InvariantCulture, format, args);
        }

        private static void Write(LoggingLevel level, string message)
        {
            // Level defaults to Debug, value 0, so every line is written until Level is raised.
            if (level < Level)
                return;
            lock (s_sync)
            {
                string path = LogFilePath;
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                // A MaxLogSize of 0 or less turns the size check off.
                if (MaxLogSize > 0 && File.Exists(path) && new FileInfo(path).Length > MaxLogSize)
                    File.Delete(path);
                // The timestamp is local time, followed by the level name in brackets and the
                // message.
                File.AppendAllText(path, string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss} [{1}] {2}{3}",
                    DateTime.Now, level, message, Environment.NewLine));
            }
        }
    }
}
