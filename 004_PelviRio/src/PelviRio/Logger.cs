/*
 * Writes messages to the Windows Application event log under a fixed event source, but only when
 * the per-user registry value LogErrors turns logging on. The switch is cached for the process
 * once decided, and every failure is swallowed, from the registry read to creating the source or
 * writing the entry, so logging never throws to its caller.
 */
using System;
using System.Diagnostics;
using Microsoft.Win32;

namespace PelviRio
{
    internal class Logger
    {
        /// <summary>
        /// Null means not yet decided; once set to true or false, the registry is not read again.
        /// </summary>
        static bool? m_logErrors = null;
        public static void WriteLogEntry(String finalMessage)
        {
            try
            {
                if (LogErrors)
                {
                    EventLog eventLog = GetEventLog();
                    eventLog.WriteEntry(finalMessage);
                }
            }
            catch (Exception)
            {
            }
        }

        private static bool LogErrors
        {
            get
            {
                if (m_logErrors == null)
                {
                    try
                    {
                        string regKey = @"Software\Obnevio\WebAccessSigningTool";
                        Object val = Registry.CurrentUser.CreateSubKey(regKey).GetValue("LogErrors");
                        string strVal = (val != null) ? val.ToString() : "";
                        // A missing or empty value returns false without caching, so the registry
                        // is checked again on the next call.
                        if (String.IsNullOrEmpty(strVal))
                        {
                            return false;
                        }
                        string trimmedStrVal = strVal.Trim();
                        // After trimming, "yes" and "true" match in any case but "1" only exactly;
                        // anything else caches false.
                        if (String.Equals(trimmedStrVal, "Yes", StringComparison.InvariantCultureIgnoreCase) ||
                            String.Equals(trimmedStrVal, "True", StringComparison.InvariantCultureIgnoreCase) ||
                            String.Equals(trimmedStrVal, "1"))
                        {
                            m_logErrors = true;
                        }
                        else
                        {
                            m_logErrors = false;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                return (m_logErrors == true);
            }
        }

        private static EventLog GetEventLog()
        {
            if (!EventLog.SourceExists("Obnevio Web Access Signing Tool"))
            {
                EventLog.CreateEventSource("Obnevio Web Access Signing Tool", "Application");
            }
            EventLog eventLog = new EventLog();
            eventLog.Source = "Obnevio Web Access Signing Tool";
            return eventLog;
        }
    }
}
