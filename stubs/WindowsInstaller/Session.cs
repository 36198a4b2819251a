// Stand-in for the Windows Installer host: a plain session that holds properties and a log,
// so that managed custom actions can run without msiexec. Only the members the actions call.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.Deployment.WindowsInstaller
{
    public enum ActionResult { Success, Failure }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CustomActionAttribute : Attribute { }

    public class Session
    {
        private readonly Dictionary<string, string> properties = new Dictionary<string, string>();

        public StringBuilder LogText { get; } = new StringBuilder();

        public string this[string property]
        {
            get { string v; return properties.TryGetValue(property, out v) ? v : string.Empty; }
            set { properties[property] = value; }
        }

        public void Log(string msg)
        {
            LogText.AppendLine(msg);
        }

        // Resolves [PropertyName] references the way a formatted installer string does.
        public string Format(string format)
        {
            return Regex.Replace(format ?? string.Empty, @"\[([A-Za-z_][\w.]*)\]", m => this[m.Groups[1].Value]);
        }
    }
}
