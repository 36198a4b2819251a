using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SigningService;
using Xunit;

namespace PelviRio.Tests
{
    /// <summary>
    /// Own HOME (registry, certificate store) from test.runsettings, the test certificates made by
    /// make-test-cert.sh, and the SigningService stand-in on a free loopback port.
    /// </summary>
    public sealed class PelviRioFixture : IDisposable
    {
        public const string Home = "/tmp/pelvirio-tests/home";
        public readonly SigningServer Server;
        public readonly string SignerThumbprint;

        public PelviRioFixture()
        {
            Assert.Equal(Home, Environment.GetEnvironmentVariable("HOME")); // set by test.runsettings
            if (Directory.Exists(Home))
                Directory.Delete(Home, true);
            Directory.CreateDirectory(Home);
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "make-test-cert.sh");
            var psi = new ProcessStartInfo("sh", "\"" + script + "\" " + Home + "/work") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (var p = Process.Start(psi))
            {
                SignerThumbprint = p.StandardOutput.ReadToEnd().Trim();
                string errors = p.StandardError.ReadToEnd();
                p.WaitForExit();
                Assert.True(p.ExitCode == 0, errors);
            }
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Server = new SigningServer(port);
        }

        /// <summary>A portal page URL under the stand-in; the folder makes its own trusted base.</summary>
        public string Url(string folder) { return Server.Prefix + folder + "/index.aspx"; }

        public void Dispose() { Server.Dispose(); }
    }

    [CollectionDefinition("PelviRio")]
    public class PelviRioCollection : ICollectionFixture<PelviRioFixture> { }

    /// <summary>
    /// Runs a job on its own UI thread and answers its dialogs as a user would: each step waits
    /// until the top open form is of its kind, then sets controls and clicks buttons.
    /// </summary>
    public static class Ui
    {
        public class Step
        {
            public Func<Form, bool> Match;
            public Action<Form> Act;
        }

        public static Step On<T>(Action<T> act) where T : Form
        {
            return new Step { Match = f => f is T, Act = f => act((T)f) };
        }

        /// <summary>Answers a message box; its text goes to the given list.</summary>
        public static Step MessageBox(DialogResult answer, List<string> texts)
        {
            return new Step
            {
                Match = f => f.GetType().Name == "MessageBoxForm",
                Act = f =>
                {
                    var field = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    texts.Add(field != null ? (string)field.GetValue(f) : f.Text);
                    f.DialogResult = answer;
                }
            };
        }

        public static T Get<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static void Click(Control parent, string name)
        {
            Get<Button>(parent, name).PerformClick();
        }

        public static void Run(Action job, params Step[] steps)
        {
            var pending = new Queue<Step>(steps);
            Exception error = null;
            var thread = new Thread(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    if (pending.Count == 0)
                        return;
                    var top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                    if (top != null && pending.Peek().Match(top))
                    {
                        var step = pending.Dequeue();
                        top.BeginInvoke(new Action(() =>
                        {
                            try { step.Act(top); }
                            catch (Exception ex) { error = error ?? ex; top.DialogResult = DialogResult.Abort; }
                        }));
                    }
                };
                timer.Start();
                try { job(); }
                catch (Exception ex) { error = error ?? ex; }
                finally { timer.Dispose(); }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "the job did not finish; steps left: " + pending.Count);
            if (error != null)
                throw new Exception("job failed", error);
            Assert.True(pending.Count == 0, "steps never reached: " + pending.Count);
        }
    }
}
