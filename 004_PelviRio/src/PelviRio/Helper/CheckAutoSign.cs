using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;

namespace PelviRio.Helper
{
    /// <summary>
    /// Remembers, per repository and portal base URL, that the user allowed documents to be signed
    /// automatically on import. Kept as the REG_MULTI_SZ value AutoSignAllowed beside SafeURLs.
    /// </summary>
    internal sealed class CheckAutoSign
    {
        private const string WA_SIGNING_SUBKEY = @"Software\Obnevio\WebAccessSigningTool";
        private const string VALUE_NAME = "AutoSignAllowed";

        internal static readonly CheckAutoSign Instance = new CheckAutoSign();

        private CheckAutoSign() { }

        private static string Entry(string repository, string url)
        {
            return (repository ?? "") + "|" + Util.GetBaseURL(url);
        }

        private static List<string> ReadEntries(RegistryKey key)
        {
            string[] values = key.GetValue(VALUE_NAME) as string[];
            return new List<string>(values ?? new string[0]);
        }

        internal bool GetAllowAutoSign(string repository, string url)
        {
            try
            {
                RegistryKey key = Registry.CurrentUser.CreateSubKey(WA_SIGNING_SUBKEY);
                return ReadEntries(key).Contains(Entry(repository, url));
            }
            catch (Exception)
            {
                return false;
            }
        }

        internal void SetAllowAutoSign(string repository, string url)
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(WA_SIGNING_SUBKEY);
            List<string> entries = ReadEntries(key);
            if (!entries.Contains(Entry(repository, url)))
            {
                entries.Add(Entry(repository, url));
                key.SetValue(VALUE_NAME, entries.ToArray(), RegistryValueKind.MultiString);
                key.Flush();
            }
        }

        /// <summary>
        /// Asks the user; only Yes records the permission.
        /// </summary>
        internal void PromptAllowAutoSign(string repository, string url)
        {
            using (var dlg = new ConfirmAutoSigningDialog(repository, url))
            {
                if (dlg.ShowDialog() == DialogResult.Yes)
                {
                    SetAllowAutoSign(repository, url);
                }
            }
        }
    }
}
