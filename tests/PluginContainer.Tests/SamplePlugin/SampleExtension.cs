// Sample plug-in for the plug-in host (003 PluginContainer): it stands in for a product's extension.
// The host finds it through Plugins/Sample.json, loads Plugins/Sample/SamplePlugin.dll (signed with
// the host's key), and calls the [Plugin] methods of the type that implements IExtension.
using System;
using System.Collections.Generic;
using System.Reflection;

[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]

namespace SamplePlugin
{
    // The host matches this interface and the attribute below by name only.
    public interface IExtension
    {
        void Initialize();
        string CurrentVersion { get; }
        string[] ExportedFunctions { get; }
        string[] Languages { get; }
        string GetLanguageVersion(string language);
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class PluginAttribute : Attribute
    {
    }

    public class SampleExtension : IExtension
    {
        private string m_greeting = null;

        public void Initialize()
        {
            m_greeting = "Hello";
        }

        public string CurrentVersion => "1.0";

        public string[] ExportedFunctions => new[] { "Greet", "Join", "Fail" };

        public string[] Languages => new[] { "en" };

        public string GetLanguageVersion(string language)
        {
            return language == "en" ? "1.0" : null;
        }

        [Plugin]
        public string Greet(string name, int count)
        {
            return m_greeting + ", " + name + new string('!', count);
        }

        [Plugin]
        public string Join(List<string> words, string separator)
        {
            return string.Join(separator, words);
        }

        [Plugin]
        public void Fail(string message)
        {
            throw new InvalidOperationException(message);
        }
    }
}
