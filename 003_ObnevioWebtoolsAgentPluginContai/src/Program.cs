/*
 * Starts the container process: it reads the pipe name, parent process id, product name and debug
 * flag from the command line, sets up logging, then hosts PluginContainerService on a named pipe.
 * Run opens the WCF host and loops on WaitForExit, which waits up to 30 seconds at a time on
 * g_exitEvent and on the parent process handle. The loop ends when a client calls Exit, which
 * signals g_exitEvent, or when the parent process goes away. The static fields here are the state
 * shared with the service.
 */
using System;
using Obnevio.WebtoolsAgent.CommonUtil;
using System.Diagnostics;
using System.Threading;
using System.ServiceModel;
using System.Collections.Generic;
using Microsoft.Win32.SafeHandles;

namespace Obnevio.WebtoolsAgent.PluginContainer
{
    public class Program
    {
        public static string AppDataFolderName = "Webtools Agent";
        /// <summary>
        /// Set by PluginContainerService.Exit and after Run's loop ends; GetHelperStatus reads it
        /// to report "exiting".
        /// </summary>
        public static bool g_exit = false;
        public static string g_pipeName = string.Empty;
        public static int g_parentPid = 0;
        /// <summary>
        /// Taken from -product; names the extension LaunchFunction loads from
        /// Plugins\&lt;name&gt;.json.
        /// </summary>
        public static string g_productName = "";
        public static bool g_bDebugLogging = false;
        
        /// <summary>
        /// A manual-reset event: once Exit sets it, it stays signaled, so any later WaitForExit
        /// returns index 0 at once.
        /// </summary>
        public static ManualResetEvent g_exitEvent = new ManualResetEvent(false);
        public static AutoResetEvent g_workerCompletedEvent = new AutoResetEvent(false);

        static void Main(string[] args)
        {
            try
            {
                Launch(args);
            }
            catch (Exception ex)
            {
                // Last-resort catch, so an unexpected exception only prints its message instead of
                // ending the process as unhandled.
                Console.Write(ex.Message);
            }
        }

        static void Launch(string[] args)
        {
            try
            {
                // Each flag that takes a value consumes the next argument and skips it. E.g.
                // -pipename P1 -parentpid 1234 -product Foo -debuglog sets all four settings.
                for (int i = 0; i < args.Length; i++)
                {
                    if (args[i] == "-pipename")
                    {
                        g_pipeName = args[i + 1];
                        i += 1;
                    }
                    else if (args[i] == "-parentpid")
                    {
                        // A non-numeric value leaves g_parentPid at 0, which the check below
                        // reports as not specified.
                        Int32.TryParse(args[i + 1], out g_parentPid);
                        i += 1;
                    }
                    else if (args[i] == "-product")
                    {
                        g_productName = args[i + 1];
                        i += 1;
                    }
                    else if (args[i] == "-debuglog")
                    {
                        g_bDebugLogging = true;
                    }
                }
                if (string.IsNullOrEmpty(g_pipeName))
                {
                    throw new Exception("Pipe name not specified");
                }
                // A parent id is required and must belong to a running process, because Run ties
                // the container's lifetime to that parent.
                if (g_parentPid <= 0)
                {
                    throw new Exception("Parent PID not specified");
                }
                if (!IsProcessRunning(g_parentPid))
                {
                    throw new Exception("Parent PID not running");
                }
            }
            catch (Exception ex)
            {
                Logger.LogErrorMessage(ex.ToString());
                Console.WriteLine(ex.Message);
                return;
            }

            // E.g. -product Foo gives the log name PluginContainer/Foo; without -product it is
            // just PluginContainer.
            var logName = "PluginContainer";
            if (!string.IsNullOrEmpty(g_productName))
            {
                logName = logName + "/" + g_productName;
            }
            Logger.Initialize(logName);
            if (g_bDebugLogging)
            {
                Logger.EnableDebugLogging(true);
            }
            Logger.LogDebugMessage("Starting");

            try
            {
                Run();
            }
            catch (Exception ex)
            {
                Logger.LogErrorMessage(ex.ToString());
                Console.WriteLine(ex);
            }

            Logger.LogDebugMessage("Exiting");

            g_exitEvent.Close();
        }

        static bool IsProcessRunning(int pid)
        {
            try
            {
                // GetProcessById throws ArgumentException when no process has that id; any other
                // error is rethrown.
                using (Process p = Process.GetProcessById(pid))
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                if (ex is System.ArgumentException)
                {
                    // "Process with an Id of XXX is not running."
                    return false;
                }
                throw;
            }
        }

        static int WaitForExit()
        {
            SafeWaitHandle safeWaitHandle = null;
            ManualResetEvent waitHandle = null;
            Process proc = null;
            try
            {
                List<WaitHandle> waitHandles = new List<WaitHandle>();
                waitHandles.Add(g_exitEvent);
                // The parent is reopened on every call. The SafeWaitHandle is created with
                // ownsHandle false, so disposing it leaves the process handle to the Process
                // object, which closes it in the finally block. If the parent is gone,
                // GetProcessById throws ArgumentException out of this method.
                if (g_parentPid > 0)
                {
                    proc = Process.GetProcessById(g_parentPid);
                    safeWaitHandle = new SafeWaitHandle(proc.Handle, false);
                    waitHandle = new ManualResetEvent(false);
                    waitHandle.SafeWaitHandle = safeWaitHandle;
                    waitHandles.Add(waitHandle);
                }
                // Returns 0 for g_exitEvent, 1 when the parent process ends, or WaitTimeout after
                // 30000 ms. The index follows the order in which the handles were added.
                return WaitHandle.WaitAny(waitHandles.ToArray(), 30000);
            }
            finally
            {
                if (safeWaitHandle != null)
                {
                    safeWaitHandle.Dispose();
                }
                if (waitHandle != null)
                {
                    waitHandle.Dispose();
                }
                if (proc != null)
                {
                    proc.Dispose();
                }
            }
        }

        static void Run()
        {
            ServiceHost serviceHost = null;
            try
            {
                serviceHost = new ServiceHost(typeof(PluginContainerService), new Uri("net.pipe://localhost/" + g_pipeName));
                var binding = new NetNamedPipeBinding();
                // 16777216 bytes is 16 MiB, raising the binding's limit on a received message so
                // large JSON options and results fit.
                binding.MaxReceivedMessageSize = 16777216;

                serviceHost.AddServiceEndpoint(typeof(IPluginContainer), binding, g_pipeName);
                // Opening waits at most 30 seconds. A failure goes to the outer catch, which logs
                // it, and the finally block disposes the host.
                serviceHost.Open(TimeSpan.FromSeconds(30));

                string uris = "Service started. Available in following endpoints:";
                foreach (var serviceEndpoint in serviceHost.Description.Endpoints)
                {
                    uris += "\r\n" + serviceEndpoint.ListenUri.AbsoluteUri;
                }
                Logger.LogDebugMessage(uris);

                bool bExit = false;
                bool bParentExit = false;
                try
                {
                    while (!bExit && !bParentExit)
                    {
                        // Wait for either the global Exit method or a parent process exit
                        int waitResult = WaitForExit();
                        // On a timeout the loop simply waits again.
                        if (waitResult == WaitHandle.WaitTimeout)
                        {
                            // Wake every 30 seconds to check on parent process
                        }
                        else if (waitResult == 0)
                        {
                            bExit = true;
                            Logger.LogInfoMessage("Exiting because Exit() was called");
                        }
                        else if (waitResult == 1)
                        {
                            bParentExit = true;
                            Logger.LogInfoMessage("Exiting because parent process exited");
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An ArgumentException here comes from WaitForExit once the parent process id
                    // no longer exists. It is treated as a normal parent exit and not logged.
                    if (!(ex is System.ArgumentException))
                    {
                        Logger.LogErrorMessage(ex.ToString());
                    }
                }

                // Set before closing, so status queries still in flight report exiting.
                g_exit = true;

                serviceHost.Close();
                // Clearing the reference makes the finally block skip Dispose after a normal
                // Close.
                serviceHost = null;

                return;
            }
            catch (Exception ex)
            {
                Logger.LogErrorMessage(ex.ToString());
            }
            finally
            {
                ((IDisposable)serviceHost)?.Dispose();
            }
        }
    }
}
