using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Deployment.WindowsInstaller;
using WebtoolsAgentCA;
using Xunit;

public class CustomActionsTests
{
    [Fact]
    public void MissingServerFileCountsAsSuccess()
    {
        var session = new Session();
        session["Dir"] = "/nonexistent";
        session["WebtoolsServerTargetExe"] = "[Dir]/Server.exe";
        Assert.Equal(ActionResult.Success, CustomActions.LaunchHttpServer(session));
        Assert.Equal(ActionResult.Success, CustomActions.ShutdownHttpServer(session));
        Assert.DoesNotContain("Launching", session.LogText.ToString());
    }

    private static Session SessionFor(string exeName, string body)
    {
        string dir = Path.Combine(Path.GetTempPath(), "ca" + Guid.NewGuid().ToString("N").Substring(0, 6));
        Directory.CreateDirectory(dir);
        string exe = Path.Combine(dir, exeName);
        if (body == null) File.Copy("/bin/sleep", exe); else File.WriteAllText(exe, body);
        Process.Start("chmod", "+x " + exe).WaitForExit();
        var session = new Session();
        session["Dir"] = dir;
        session["WebtoolsServerTargetExe"] = "[Dir]/" + exeName;
        return session;
    }

    [Fact]
    public void LaunchesServerWithNewServerFlag()
    {
        var session = SessionFor("wtlaunch", "#!/bin/sh\necho \"$1\" > \"$0.args\"\n");
        string exe = session.Format(session["WebtoolsServerTargetExe"]);
        Assert.Equal(ActionResult.Success, CustomActions.LaunchHttpServer(session));
        for (int i = 0; i < 50 && !File.Exists(exe + ".args"); i++) Thread.Sleep(100);
        Assert.Equal("-newserver", File.ReadAllText(exe + ".args").Trim());
    }

    [Fact]
    public void ShutdownFindsRunningServerAndAsksItToClose()
    {
        var session = SessionFor("wtsrvtest", null);
        var server = Process.Start(session.Format(session["WebtoolsServerTargetExe"]), "60");
        try
        {
            Assert.Equal(ActionResult.Success, CustomActions.ShutdownHttpServer(session));
            Assert.Contains("Shutting down Webtools server with PID " + server.Id, session.LogText.ToString());
        }
        finally
        {
            server.Kill();
        }
    }
}
