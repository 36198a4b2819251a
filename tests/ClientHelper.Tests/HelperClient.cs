using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using Obnevio.Client.ClientHelper;

namespace ClientHelper.Tests
{
    /// <summary>
    /// Starts ClientHelper.exe the way a parent client does and talks to it over its pipe.
    /// </summary>
    sealed class HelperClient : IDisposable
    {
        public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        public static readonly string Connection = "DataFile=" + Path.Combine(Dir, "RepositoryData.json");

        public readonly Process Process;
        private NamedPipeClientStream m_pipe;
        private StreamString m_stream;

        public HelperClient(int parentPid = -1, bool connect = true)
        {
            string pipeName = "clienthelper_test_" + Guid.NewGuid().ToString("N");
            Process = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" -pipename {1} -parentpid {2} -consolelevel -1 -operationlimit 1",
                Path.Combine(Dir, "ClientHelper.exe"), pipeName, parentPid > 0 ? parentPid : Process.GetCurrentProcess().Id))
            { UseShellExecute = false, RedirectStandardOutput = true });
            if (connect)
            {
                m_pipe = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut);
                m_pipe.Connect(20000);
                m_stream = new StreamString(m_pipe);
            }
        }

        public Dictionary<string, string> Send(string command, Dictionary<string, string> args = null)
        {
            args = args ?? new Dictionary<string, string>();
            m_stream.WriteString(command);
            m_stream.WriteString(args.Count.ToString());
            foreach (var arg in args)
            {
                m_stream.WriteString(arg.Key);
                m_stream.WriteString(arg.Value);
            }
            var reply = new Dictionary<string, string>();
            int count = int.Parse(m_stream.ReadString());
            for (int i = 0; i < count; i++)
            {
                reply[m_stream.ReadString()] = m_stream.ReadString();
            }
            return reply;
        }

        /// <summary>BeginOperation, then GetStatus until State=Done or an ErrorMessage appears.</summary>
        public Dictionary<string, string> Run(Dictionary<string, string> options)
        {
            string id = Send("BeginOperation", options)["OperationID"];
            return WaitFor(id);
        }

        public Dictionary<string, string> WaitFor(string id)
        {
            var args = new Dictionary<string, string> { { "OperationID", id } };
            for (int i = 0; i < 600; i++)
            {
                var status = Send("GetStatus", args);
                if (status.ContainsKey("ErrorMessage") || (status.ContainsKey("State") && status["State"] == "Done"))
                {
                    return status;
                }
                Thread.Sleep(50);
            }
            throw new TimeoutException("operation " + id + " did not finish");
        }

        public void Dispose()
        {
            if (m_pipe != null)
            {
                m_pipe.Dispose();
            }
            if (!Process.WaitForExit(30000))
            {
                Process.Kill();
            }
            Process.Dispose();
        }
    }
}
