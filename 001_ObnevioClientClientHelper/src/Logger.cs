using System;
using System.IO;
using System.Threading;

namespace Obnevio.Client.ClientHelper
{
    class Logger
    {
        static int g_logLevel = -1;
        static int g_consoleLevel = -1;
        static int g_rollOverBytes;
        static string g_logFileName;
        static object g_lock = new object();

        /// <summary>
        /// A message is written to the file in logDir when its level is at most logLevel, and to
        /// the console when it is at most consoleLevel; -1 turns an output off.
        /// </summary>
        static public void InitLogger(int logLevel, int consoleLevel, string logDir, int rollOverBytes)
        {
            g_logLevel = logLevel;
            g_consoleLevel = consoleLevel;
            g_rollOverBytes = rollOverBytes;
            g_logFileName = string.IsNullOrEmpty(logDir) ? null : Path.Combine(logDir, "ClientHelper.log");
        }

        /// <summary>
        /// Appends one timestamped line per call to the log file; a file over the rollover size
        /// is moved to ClientHelper.log.old first.
        /// Any failure to open or write is swallowed so logging can never throw into the caller.
        /// </summary>
        static public void Log(object o, LogLevel level)
        {         
            DateTime n = DateTime.Now;
            string formated = n.ToLongDateString() + " " + n.ToLongTimeString() + " " + level + " *** " + o;
            if ((int)level <= g_consoleLevel)
            {
                Console.WriteLine(formated);
            }
            if ((int)level > g_logLevel || g_logFileName == null)
            {
                return;
            }
            StreamWriter wr = null;
            try
            {
                Monitor.Enter(g_lock);
                if (g_rollOverBytes > 0 && File.Exists(g_logFileName) && new FileInfo(g_logFileName).Length > g_rollOverBytes)
                {
                    File.Delete(g_logFileName + ".old");
                    File.Move(g_logFileName, g_logFileName + ".old");
                }
                wr = new StreamWriter(g_logFileName, true);
                wr.WriteLine(formated);
                wr.Flush();
                wr.Close();
            }
            catch (Exception)
            {
            }
            finally
            {
                if (wr != null)
                {
                    wr.Dispose();
                }
                if (Monitor.IsEntered(g_lock))
                {
                    Monitor.Exit(g_lock);
                }
            }
        }

        public enum LogLevel
        {
            Critical,
            Important,
            Informational,
            Debug
        }
    }
}
