/*
 * Maintains a per-user list of base URLs in the multi-string registry value SafeURLs, under the
 * same key the logger reads. Adding and testing both reduce the URL with Util.GetBaseURL first, so
 * query strings, fragments, case, a trailing index.aspx and trailing slashes do not create
 * separate entries. Every method reports any exception as false rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;

namespace PelviRio
{
    class SafeURLByRegistryClass
    {
        private const string WA_SIGNING_SUBKEY = @"Software\Obnevio\WebAccessSigningTool";

        internal bool ClearSafeURLs()
        {
            try
            {
                RegistryKey waSigningToolSubKey = Registry.CurrentUser.CreateSubKey(WA_SIGNING_SUBKEY);
                waSigningToolSubKey.GetValue("SafeURLs");

                // to write our own safeurls;
                waSigningToolSubKey.SetValue("SafeURLs", new string[] { }, RegistryValueKind.MultiString);
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        internal bool AddSafeURL(string url)
        {
            try
            {
                string urlBase = Util.GetBaseURL(url);
                RegistryKey waSigningToolSubKey = Registry.CurrentUser.CreateSubKey(WA_SIGNING_SUBKEY);
                object safeURLsArr = waSigningToolSubKey.GetValue("SafeURLs");
                // A stored value that is not a string array makes the as cast yield null and the
                // List constructor throw, so the method returns false.
                List<string> safeURLs = new List<string>(safeURLsArr == null ? new string[] { } : (safeURLsArr as string[]));
                if (!safeURLs.Contains(urlBase))
                {
                    safeURLs.Add(urlBase);
                    waSigningToolSubKey.SetValue("SafeURLs", safeURLs.ToArray(), RegistryValueKind.MultiString);
                    // The write happens only for a new entry; a duplicate leaves the registry
                    // untouched and still returns true.
                    waSigningToolSubKey.Flush(); // to write immediately
                }
                return true;
            }
            catch (Exception e)
            {
                return false;
            }

        }

        internal bool TestSafeURL(string url)
        {
            try
            {
                string urlBase = Util.GetBaseURL(url);
                RegistryKey waSigningToolSubKey = Registry.CurrentUser.CreateSubKey(WA_SIGNING_SUBKEY);
                object safeURLsArr = waSigningToolSubKey.GetValue("SafeURLs");
                List<string> safeURLs = new List<string>(safeURLsArr == null ? new string[] { } : (safeURLsArr as string[]));
                return (safeURLs.Contains(urlBase));
            }
            catch (Exception e)
            {
                return false;
            }
        }

    }
}
