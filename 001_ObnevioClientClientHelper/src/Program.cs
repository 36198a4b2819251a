/*
 * Hosts a helper process that a parent process drives over a named pipe. Launch parses
 * command-line flags, sets up logging and the worker limit, and requires a pipe name and a live
 * parent PID. Run then starts the pipe server on a background task and waits in 30-second slices
 * for one of three endings: the server signalling g_exitEvent, the parent process exiting, or five
 * idle minutes with no running workers. The server task and the monitoring loop share the static
 * fields g_exit, g_exitEvent and g_lastActivity. On shutdown, running operations are cancelled and
 * given up to 20 seconds to finish before Main ends the process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace Obnevio.Client.ClientHelper
{
    class Program
    {
        /// <summary>
        /// Set to true once shutdown begins, either by Run or by the pipe server task. Running PDF
        /// imports read it in their progress callback.
        /// </summary>
        public static bool g_exit = false;
        public static string g_pipeName = string.Empty;
        public static int g_parentPid = 0;
        /// <summary>
        /// Signalled by the pipe server task when its command loop ends. It is index 0 in
        /// WaitForExit's handle list.
        /// </summary>
        public static ManualResetEvent g_exitEvent = new ManualResetEvent(false);
        /// <summary>
        /// Waited on in 100 ms slices during shutdown. The loop also rechecks the worker count on
        /// each slice, so shutdown still proceeds if this event is never set.
        /// </summary>
        public static AutoResetEvent g_workerCompletedEvent = new AutoResetEvent(false);

        public static string g_language = "en";
        /// <summary>
        /// Time of the last received command. The pipe server writes it and the idle check in Run
        /// reads it, both under g_lastActivityLock. It starts at process start, so a helper that
        /// receives no commands exits after about five minutes.
        /// </summary>
        public static DateTime g_lastActivity = DateTime.Now;
        public static object g_lastActivityLock = new object();

        /// <summary>
        /// Any exception that escapes Launch is written to the console. The process then exits with
        /// code 0 in every case.
        /// </summary>
        static void Main(string[] args)
        {
            try
            {
                Launch(args);
            }
            catch (Exception ex)
            {
                Console.Write(ex.Message);
            }
            // Ends the process now: under Mono a return from Main joins the background pool
            // threads first, and one parked while shutdown began holds the exit up to a minute.
            Environment.Exit(0);
        }

        /// <summary>
        /// Returns early, after logging and printing the message, when argument parsing or
        /// validation fails. Run is therefore never reached without a pipe name and a running
        /// parent.
        /// </summary>
        private static void Launch(string[] args)
        {
            try
            {
                // Logging is first set up with -1 levels and no directory, so the catch below can
                // log failures that occur before the real settings are parsed.
                Logger.InitLogger(-1, -1, "", 0);

                int logLevel = 1;
                int consoleLevel = 10;
                string logDir = "";
                int maxFileSizeBytes = 1048576;
                int operationsLimit = 4;

                // The loop stops one short of the end so every flag has a following value; a flag
                // in the last position is ignored. Example: "-pipename p -parentpid 42" sets
                // g_pipeName to p and g_parentPid to 42.
                for (int i = 0; i < args.Length - 1; ++i)
                {
                    if (args[i] == "-pipename")
                    {
                        g_pipeName = args[i + 1];
                        i++;
                    }
                    if (args[i] == "-logdir")
                    {
                        logDir = args[i + 1];
                        ++i;
                    }
                    if (args[i] == "-parentpid")
                    {
                        // An unparsable PID leaves g_parentPid at 0, which fails the check below.
                        // The other numeric flags use int.Parse, which throws instead and ends
                        // Launch through the catch.
                        int.TryParse(args[i + 1], out g_parentPid);
                        ++i;
                    }
                    if (args[i] == "-loglevel")
                    {
                        logLevel = int.Parse(args[i + 1]);
                        ++i;
                    }
                    if (args[i] == "-logrolloverbytes")
                    {
                        maxFileSizeBytes = int.Parse(args[i + 1]);
                        ++i;
                    }
                    if (args[i] == "-consolelevel")
                    {
                        consoleLevel = int.Parse(args[i + 1]);
                        ++i;
                    }
                    if (args[i] == "-operationlimit")
                    {
                        operationsLimit = int.Parse(args[i + 1]);
                        ++i;
                    }
                    if (args[i] == "-lang")
                    {
                        g_language = args[i + 1];
                        ++i;
                    }
                }

                Logger.InitLogger(logLevel, consoleLevel, logDir, maxFileSizeBytes);
                WorkerOperation.Initialize(operationsLimit);

                if (string.IsNullOrEmpty(g_pipeName))
                {
                    throw new Exception("Pipe name not specified");
                }
                if(string.IsNullOrEmpty(g_pipeName) == false)
                {
                    // The helper refuses to start unless the parent PID is positive and names a
                    // running process.
                    if(g_parentPid <= 0)
                    {
                        throw new Exception("Parent PID not specified");
                    }

                    if(IsProcessRunning(g_parentPid) == false)
                    {
                        throw new Exception("Parent PID not running");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex, Logger.LogLevel.Critical);
                Console.WriteLine(ex.Message);
                return;
            }

            Logger.Log("Starting", Logger.LogLevel.Important);
            try
            {
                Run();
            }
            catch (Exception ex)
            {
                Logger.Log(ex, Logger.LogLevel.Critical);
                Console.WriteLine(ex);
            }
            Logger.Log("Exiting", Logger.LogLevel.Important);
            g_exitEvent.Close();
        }

        /// <summary>
        /// Process.GetProcessById throws ArgumentException when no process has that ID, and that
        /// case maps to false. Any other failure propagates to the caller.
        /// </summary>
        private static bool IsProcessRunning(int pid)
        {
            try
            {
                Process targetProcess = Process.GetProcessById(pid);
                using (targetProcess)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                if (ex is ArgumentException)
                {
                    return false;
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Waits up to 30 seconds. It returns 0 when g_exitEvent is signalled, 1 when the parent
        /// process handle signals that the parent exited, or WaitHandle.WaitTimeout. The parent is
        /// reopened on every call, and if it is already gone GetProcessById throws
        /// ArgumentException, which Run's loop catches.
        /// </summary>
        private static int WaitForExit()
        {
            Microsoft.Win32.SafeHandles.SafeWaitHandle safeWaitHandle = null;
            ManualResetEvent parentProcessWaitHandle = null;
            Process parentProcess = null;

            try
            {
                List<WaitHandle> waitHandles = new List<WaitHandle>();
                waitHandles.Add(g_exitEvent);

                if (g_parentPid > 0)
                {
                    parentProcess = Process.GetProcessById(g_parentPid);
                    // ownsHandle is false, so disposing this wrapper does not close the process
                    // handle; the Process object closes it in the finally.
                    safeWaitHandle = new Microsoft.Win32.SafeHandles.SafeWaitHandle(parentProcess.Handle, false);
                    parentProcessWaitHandle = new ManualResetEvent(false);
                    // Giving the event the process handle lets the parent process be waited on
                    // together with the exit event in a single WaitAny.
                    parentProcessWaitHandle.SafeWaitHandle = safeWaitHandle;

                    waitHandles.Add(parentProcessWaitHandle);
                }

                return WaitHandle.WaitAny(waitHandles.ToArray(), 30000);
            }
            finally
            {
                if (safeWaitHandle != null)
                {
                    safeWaitHandle.Dispose();
                }
                if (parentProcessWaitHandle != null)
                {
                    parentProcessWaitHandle.Dispose();
                }
                if (parentProcess != null)
                {
                    parentProcess.Dispose();
                }
            }
        }

        private static void Run()
        {
            try
            {
                StartServer();

                Logger.Log("Service started. Listening on pipe " + g_pipeName, Logger.LogLevel.Informational);
                bool parentExited = false;
                bool exitRequested = false;
                bool idle = false;
                try
                {
                    // Each pass waits one slice, and the loop ends on the first of the three exit
                    // conditions.
                    while (parentExited == false && exitRequested == false && idle == false)
                    {
                        int ret = WaitForExit();

                        if (ret == WaitHandle.WaitTimeout)
                        {
                            // Idleness is judged only when no worker is running and more than five
                            // minutes have passed since the last command. Example: the last
                            // command came at 10:00 and no workers run; the first timeout after
                            // 10:05 sets idle, so the exit comes between 10:05 and about 10:05:30.
                            if (WorkerOperation.g_runningWorkerCount == 0)
                            {
                                lock (g_lastActivityLock)
                                {
                                    if (DateTime.Now.Subtract(g_lastActivity).TotalMinutes > 5)
                                    {
                                        idle = true;
                                    }
                                }

                                if (idle)
                                {
                                    Logger.Log("Exiting because idle timeout reached", Logger.LogLevel.Informational);
                                }
                            }
                        }
                        else if (ret == 0)
                        {
                            exitRequested = true;
                            Logger.Log("Exiting because Exit() was called", Logger.LogLevel.Informational);
                        }
                        else if (ret == 1)
                        {
                            parentExited = true;
                            Logger.Log("Exiting because parent process exited", Logger.LogLevel.Informational);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // WaitForExit raises an ArgumentException when the parent process no longer
                    // exists. That case ends the loop without a critical log entry, just like a
                    // parent exit.
                    if (ex is ArgumentException == false)
                    {
                        Logger.Log(ex, Logger.LogLevel.Critical);
                    }
                }

                // Raised before cancelling, so import callbacks also request cancellation from
                // here on.
                g_exit = true;

                DateTime startTime = DateTime.Now;
                // Running workers get up to 20 seconds after cancellation. The loop wakes every
                // 100 ms, or sooner when g_workerCompletedEvent is set, and gives up with a log
                // line if workers remain; Main's Environment.Exit then ends the process.
                if (WorkerOperation.g_runningWorkerCount > 0)
                {
                    ClientHelperService.CancelOperation(null);
                    Logger.Log(WorkerOperation.g_runningWorkerCount.ToString() + " workers running, waiting for them to exit...", Logger.LogLevel.Debug);
                    while (true)
                    {
                        if (WorkerOperation.g_runningWorkerCount == 0)
                        {
                            break;
                        }
                        if (DateTime.Now.Subtract(startTime).TotalSeconds > 20)
                        {
                            Logger.Log(WorkerOperation.g_runningWorkerCount.ToString() + " workers still not exited, forcing quit.", Logger.LogLevel.Debug);
                            break;
                        }
                        g_workerCompletedEvent.WaitOne(100);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex, Logger.LogLevel.Critical);
            }
        }

        /// <summary>
        /// Filled from the executable's file version on the first GetHelperStatus command and
        /// reused after that.
        /// </summary>
        private static string productVersion = null;

        /// <summary>
        /// Serves a single client on a background task. It creates the pipe, blocks until one
        /// connection arrives, then reads requests and writes replies until Exit or any error. A
        /// request is a command string, an argument count sent as a decimal string, then that many
        /// name and value strings. A reply is an entry count followed by key and value strings, all
        /// framed by StreamString. When the loop ends for any reason, it raises g_exit and
        /// g_exitEvent, which wakes Run and shuts the process down.
        /// </summary>
        private static void StartServer()
        {
            Task.Factory.StartNew(() =>
            {
                NamedPipeServerStream ioStream = new NamedPipeServerStream(g_pipeName);
                ioStream.WaitForConnection();

                try
                {
                    StreamString streamString = new StreamString(ioStream);

                    bool exit = false;

                    while (exit == false)
                    {
                        string command = streamString.ReadString();

                        int argCount = 0;
                        if (int.TryParse(streamString.ReadString(), out argCount) == false)
                        {
                            throw new Exception("Invalid stream state");
                        }

                        Logger.Log("Command: " + command, Logger.LogLevel.Debug);

                        // Each received command counts as activity and postpones the idle exit in
                        // Run.
                        lock (g_lastActivityLock)
                        {
                            g_lastActivity = DateTime.Now;
                        }

                        Dictionary<string, string> arguments = new Dictionary<string, string>();
                        for (int i = 0; i < argCount; ++i)
                        {
                            string argName = streamString.ReadString();
                            string argValue = streamString.ReadString();
                            // If an argument name repeats, its last value wins.
                            arguments[argName] = argValue;
                            // Only the first 100 arguments are logged. Values whose names contain
                            // Password, Connection or Token, in any letter case, are masked as
                            // ***.
                            if(i < 100)
                            {
                                bool sensitive = argName != null &&
                                    (argName.IndexOf("Password", StringComparison.OrdinalIgnoreCase) >= 0 ||
                                     argName.IndexOf("Connection", StringComparison.OrdinalIgnoreCase) >= 0 ||
                                     argName.IndexOf("Token", StringComparison.OrdinalIgnoreCase) >= 0);
                                Logger.Log("\t" + argName + ": " + (sensitive ? "***" : argValue) + command, Logger.LogLevel.Debug);
                            }
                        }

                        Dictionary<string, string> retVals = new Dictionary<string, string>();
                        if (command == "GetHelperStatus")
                        {
                            retVals["Status"] = "ok";
                            if(productVersion == null)
                            {
                                productVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
                            }
                            retVals["Version"] = productVersion;
                        }
                        else if (command == "BeginOperation")
                        {
                            string operationName = "";
                            if (arguments.TryGetValue("OperationName", out operationName) == false)
                            {
                                // A missing required argument throws, which ends the whole
                                // connection and then the process, not just this request.
                                throw new Exception("No operation name specified");
                            }
                            retVals = ClientHelperService.BeginOperation(operationName, arguments);
                        }
                        else if (command == "GetStatus")
                        {
                            string operationID = "";
                            if (arguments.TryGetValue("OperationID", out operationID) == false)
                            {
                                throw new Exception("No operation ID specified");
                            }
                            retVals = ClientHelperService.GetOperationStatus(operationID);
                        }
                        else if (command == "Cancel")
                        {
                            string operationID = "";
                            if (arguments.TryGetValue("OperationID", out operationID) == false)
                            {
                                throw new Exception("No operation ID specified");
                            }
                            ClientHelperService.CancelOperation(operationID);
                        }
                        else if (command == "Exit")
                        {
                            // Exit still gets a reply with zero entries before the loop ends.
                            exit = true;
                        }
                        else
                        {
                            throw new Exception("Invalid command name '" + command + "'");
                        }
                        // Cancel and Exit leave retVals empty, so their reply is just the count 0.
                        streamString.WriteString(retVals.Count.ToString());
                        // ToArray copies the keys before writing. A null or empty value reaches
                        // the client as an empty string.
                        foreach (var key in retVals.Keys.ToArray())
                        {
                            streamString.WriteString(key);
                            streamString.WriteString(retVals[key]);
                        }
                    }

                }
                catch (Exception ex)
                {
                    Logger.Log(ex, Logger.LogLevel.Critical);
                }

                g_exit = true;
                g_exitEvent.Set();
            });
        }


    }
}
