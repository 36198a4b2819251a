using System;
using System.IO;

namespace Obnevio.Client.ClientHelper
{
    class Logger
    {
        /// <summary>
        /// Appends one timestamped line per call to Program.g_logFileName; the level is ignored.
        /// Any failure to open or write is swallowed so logging can never throw into the caller.
        /// </summary>
        static public void Log(Exception o, LogLevel level)
        {         
            StreamWriter wr = null;
            try
            {
                wr = new StreamWriter(Program.g_logFileName, true);
                DateTime n = DateTime.Now;
                string formated = n.ToLongDateString() + " " + n.ToLongTimeString() + " *** " + o;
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
            }
        }

        public enum LogLevel
        {
            Error,
            Informational,
            Warning
        }
    }
}
