/*
 * Windows Installer custom actions that start and stop a server executable whose path comes from
 * the WebtoolsServerTargetExe session property. Launching runs the executable with "-newserver"
 * and does not wait for it. Shutting down finds matching processes by name, posts WM_CLOSE to
 * every window of each of their threads, waits a second, and repeats until none remain or ten
 * rounds pass. Both actions return Success when the executable file does not exist.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Deployment.WindowsInstaller;
using System.Diagnostics;
using System.Threading;
using System.Linq;

namespace WebtoolsAgentCA
{
    public class CustomActions
    {
        [CustomAction]
        public static ActionResult LaunchHttpServer(Session session)
        {
            session.Log("Begin LaunchHttpServer");

            try
            {
                string targetExe = session["WebtoolsServerTargetExe"];
                // Format expands bracketed property references in the raw value, such as a folder
                // property, into a concrete path.
                targetExe = session.Format(targetExe);

                // A missing executable is not an error here; the action reports Success without
                // launching anything.
                if (!File.Exists(targetExe))
                    return ActionResult.Success;

                session.Log($"Launching Webtools server ({targetExe})");
                ProcessStartInfo psi = new ProcessStartInfo();
                psi.FileName = targetExe;
                psi.Arguments = "-newserver";
                // Start returns once the process is created, so the action finishes without
                // waiting for the server.
                Process.Start(psi);
            }
            catch (Exception ex)
            {
                session.Log("Error launching Webtools server: " + ex.ToString());
                return ActionResult.Failure;
            }
            
            return ActionResult.Success;
        }

        private static IEnumerable<IntPtr> EnumerateProcessWindowHandles(int processId)
        {
            List<IntPtr> handles = new List<IntPtr>();

            foreach (ProcessThread thread in Process.GetProcessById(processId).Threads)
            {
                // The callback returns true so enumeration continues, collecting every window
                // handle owned by each thread.
                NativeMethods.EnumThreadWindows(thread.Id,
                    (hWnd, lParam) => { handles.Add(hWnd); return true; }, IntPtr.Zero);
            }

            return handles;
        }

        private static List<Process> GetAllRunningHttpServerProcesses(Session session, string exePath)
        {
            // Matching is a case-insensitive substring test: for ...\Server.exe, any process whose
            // name contains "server" is included.
            return Process.GetProcesses().Where(proc => 
                proc.ProcessName.ToLower().Contains(Path.GetFileNameWithoutExtension(exePath).ToLower()))
                .ToList();
        }

        [CustomAction]
        public static ActionResult ShutdownHttpServer(Session session)
        {
            session.Log("Begin ShutdownHttpServer");

            try
            {
                string targetExe = session["WebtoolsServerTargetExe"];
                targetExe = session.Format(targetExe);
                session.Log($"Webtools server path: {targetExe}");
                if (!File.Exists(targetExe))
                    return ActionResult.Success;

                // At most ten rounds with a one-second sleep each, so roughly ten seconds; the
                // loop leaves early when no process matches.
                int attempts = 10;
                while (attempts-- > 0)
                {
                    try
                    {
                        List<Process> procs = GetAllRunningHttpServerProcesses(session, targetExe);
                        if (procs.Count == 0)
                            break;
                        
                        foreach (var proc in procs)
                        {
                            session.Log($"Shutting down Webtools server with PID {proc.Id}");
                            foreach (var hwnd in EnumerateProcessWindowHandles(proc.Id))
                            {
                                // PostMessage only queues the close request and does not wait,
                                // which is why the round sleeps before checking again.
                                NativeMethods.PostMessage(hwnd, NativeMethods.WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
                            }
                        }
                        Thread.Sleep(1000);
                    }
                    catch (Exception ex)
                    {
                        // An error in one round is logged and the next round still runs.
                        session.Log("Error shutting down Webtools server: " + ex.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                session.Log("Error shutting down Webtools server: " + ex.ToString());
                // Only exceptions outside the retry loop yield Failure; running out of rounds
                // still returns Success.
                return ActionResult.Failure;
            }

            return ActionResult.Success;
        }
    }
}
