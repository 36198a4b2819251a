using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Web.Script.Serialization;
using Microsoft.CSharp;
using Obnevio.WebtoolsAgent.PluginContainer;
using Xunit;

// Mono's WCF client cannot open a net.pipe channel ("Channel type IDuplexSessionChannel is not
// supported"), so these tests call the PluginContainerService class that Program hosts, in process.
public class PluginContainerTests
{
    static readonly string ExeDir = Path.GetDirectoryName(typeof(Program).Assembly.Location);
    static readonly string PluginsDir = Path.Combine(ExeDir, "Plugins");

    static FunctionResult Launch(string product, string function, string options)
    {
        Program.g_productName = product;
        return new PluginContainerService().LaunchFunction(function, options);
    }

    static List<string> InstalledNames()
    {
        var result = new PluginContainerService().LaunchFunction("GetInfo", null);
        Assert.True(result.success);
        return new JavaScriptSerializer().Deserialize<List<Dictionary<string, object>>>(result.jsonResult)
            .Select(info => (string)info["Name"]).ToList();
    }

    // Installs Plugins/<product>.json naming the given assembly, runs the check, then removes it.
    static void WithDescriptor(string product, string assemblyName, Action check)
    {
        var json = Path.Combine(PluginsDir, product + ".json");
        File.WriteAllText(json, "{\"ExtensionName\":\"" + product + "\",\"ImplementingAssembly\":\"" + assemblyName + "\",\"ImplementingType\":\"SamplePlugin.SampleExtension\"}");
        try { check(); }
        finally { File.Delete(json); }
    }

    [Fact]
    public void Start_ReportsStatus_AndExitsOnExit()
    {
        var main = typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
        var pid = Process.GetCurrentProcess().Id.ToString();
        var host = new Thread(() => main.Invoke(null, new object[] { new[] { "-pipename", "pctest" + pid, "-parentpid", pid } }));
        host.Start();
        Assert.False(host.Join(1000));
        var service = new PluginContainerService();
        Assert.Equal("ok", service.GetHelperStatus()["Status"]);

        service.Exit();

        Assert.True(host.Join(15000));
        Assert.Equal("exiting", service.GetHelperStatus()["Status"]);
    }

    [Fact]
    public void Start_ExitsWhenParentProcessEnds()
    {
        var home = Path.Combine(Path.GetTempPath(), "pctest" + Guid.NewGuid().ToString("N"));
        var log = Path.Combine(home, "Webtools Agent", "Logs", "PluginContainer.log");
        var parent = Process.Start("sleep", "60");
        var info = new ProcessStartInfo("mono", $"\"{typeof(Program).Assembly.Location}\" -pipename pcparent{parent.Id} -parentpid {parent.Id} -debuglog") { UseShellExecute = false, RedirectStandardOutput = true };
        info.EnvironmentVariables["XDG_DATA_HOME"] = home;
        using (var host = Process.Start(info))
        {
            host.OutputDataReceived += (s, e) => { };
            host.BeginOutputReadLine();
            var deadline = DateTime.Now.AddSeconds(20);
            while (!(File.Exists(log) && File.ReadAllText(log).Contains("Service started")) && DateTime.Now < deadline)
            {
                Thread.Sleep(100);
            }
            Assert.False(host.HasExited);

            parent.Kill();

            Assert.True(host.WaitForExit(15000));
            Assert.Contains("Exiting because parent process exited", File.ReadAllText(log));
        }
        Directory.Delete(home, true);
    }

    [Fact]
    public void GetInfo_ListsInstalledPlugins()
    {
        var result = new PluginContainerService().LaunchFunction("GetInfo", null);

        Assert.True(result.success, result.errorMessage);
        var info = new JavaScriptSerializer().Deserialize<List<Dictionary<string, object>>>(result.jsonResult).Single(i => (string)i["Name"] == "Sample");
        Assert.Equal("1.0", info["ProductVersion"]);
        Assert.Equal("1.0.0.0", info["ExtensionVersion"]);
        Assert.Equal(new[] { "Greet", "Join", "Fail" }, ((ArrayList)info["ExportedFunctions"]).Cast<string>());
        Assert.Equal("1.0", ((Dictionary<string, object>)info["LanguageVersions"])["en"]);
    }

    [Fact]
    public void LaunchFunction_ReturnsResultOrError()
    {
        var result = Launch("Sample", "Greet", "{\"name\":\"Bob\",\"count\":2}");
        Assert.True(result.success, result.errorMessage);
        Assert.Equal("\"Hello, Bob!!\"", result.jsonResult);

        result = Launch("Sample", "Fail", "{\"message\":\"boom\"}");
        Assert.False(result.success);
        Assert.Contains("boom", result.errorMessage);

        result = Launch("Sample", "Missing", null);
        Assert.False(result.success);
        Assert.Contains("Function 'Sample.Missing' not found", result.errorMessage);
    }

    [Fact]
    public void LaunchFunction_MatchesJsonArgumentsByName()
    {
        Assert.Equal("\"a-b-c\"", Launch("Sample", "Join", "{\"separator\":\"-\",\"words\":[\"a\",\"b\",\"c\"]}").jsonResult);
        // A parameter missing from the JSON is passed as null.
        Assert.Equal("\"ab\"", Launch("Sample", "Join", "{\"words\":[\"a\",\"b\"]}").jsonResult);
    }

    [Fact]
    public void LoadExtension_RefusesPluginWithOtherPublicKeyToken()
    {
        // The sample plug-in's own source, built unsigned: it differs from Sample only in its key.
        var dir = Directory.CreateDirectory(Path.Combine(PluginsDir, "Unsigned")).FullName;
        var parameters = new CompilerParameters(new[] { "System.dll", "System.Core.dll" }, Path.Combine(dir, "UnsignedPlugin.dll"));
        var compiled = new CSharpCodeProvider().CompileAssemblyFromFile(parameters, Path.Combine(ExeDir, "SampleExtension.cs.txt"));
        Assert.False(compiled.Errors.HasErrors);

        WithDescriptor("Unsigned", "UnsignedPlugin.dll", () =>
        {
            Assert.DoesNotContain("Unsigned", InstalledNames());
            Assert.Contains("Product 'Unsigned' not found", Launch("Unsigned", "Greet", "{\"name\":\"Bob\",\"count\":1}").errorMessage);
        });
    }

    [Fact]
    public void LoadExtension_RefusesAssemblyNameOutsideProductFolder()
    {
        Directory.CreateDirectory(Path.Combine(PluginsDir, "Escape"));
        WithDescriptor("Escape", "../Sample/SamplePlugin.dll", () => Assert.DoesNotContain("Escape", InstalledNames()));
    }
}
