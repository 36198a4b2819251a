// Example installer run: sets WebtoolsServerTargetExe, calls one custom action, prints result and log.
// Usage: WindowsInstallerHost.exe LaunchHttpServer|ShutdownHttpServer <server exe path>
using System;
using Microsoft.Deployment.WindowsInstaller;
using WebtoolsAgentCA;

public static class Program
{
    public static int Main(string[] args)
    {
        var session = new Session();
        session["WebtoolsServerTargetExe"] = args[1];
        ActionResult result = args[0] == "ShutdownHttpServer"
            ? CustomActions.ShutdownHttpServer(session)
            : CustomActions.LaunchHttpServer(session);
        Console.Write(session.LogText);
        Console.WriteLine("Result: " + result);
        return result == ActionResult.Success ? 0 : 1;
    }
}
