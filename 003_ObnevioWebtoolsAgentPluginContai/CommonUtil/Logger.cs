using System;
using System.IO;

namespace Obnevio.WebtoolsAgent.CommonUtil
{
    /// <summary>
    /// Appends timestamped lines to %LOCALAPPDATA%\Webtools Agent\Logs\&lt;log name&gt;.log; debug lines
    /// only once debug logging is enabled. A failure to write is ignored so logging never breaks
    /// the caller.
    /// </summary>
    public static class Logger
    {
        private static readonly object s_lock = new object();
        private static string s_logPath = GetLogPath("WebtoolsAgent");
        private static bool s_debugEnabled = false;

        public static void Initialize(string logName)
        {
            s_logPath = GetLogPath(logName);
        }

        public static void EnableDebugLogging(bool enable)
        {
            s_debugEnabled = enable;
        }

        public static bool IsDebugEnabled()
        {
            return s_debugEnabled;
        }

        public static void LogErrorMessage(string message)
        {
            Write("ERROR", message);
        }

        public static void LogInfoMessage(string message)
        {
            Write("INFO", message);
        }

        public static void LogDebugMessage(string message)
        {
            if (s_debugEnabled)
            {
                Write("DEBUG", message);
            }
        }

        private static string GetLogPath(string logName)
        {
            var appData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            return Path.Combine(appData, "Webtools Agent", "Logs", logName + ".log");
        }

        private static void Write(string level, string message)
        {
            try
            {
                lock (s_lock)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(s_logPath));
                    File.AppendAllText(s_logPath, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} [{System.Diagnostics.Process.GetCurrentProcess().Id}] {level} {message}{Environment.NewLine}");
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
