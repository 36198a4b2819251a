/*
 * Keeps three user settings (certificate thumbprint, comment and image path) as string values
 * under the tool's per-user registry key, each fronted by a static cache. A getter reads the
 * registry only while its cache is null, and stores an empty string when the value is missing, not
 * a string or unreadable. A setter updates the cache first and then writes, ignoring write
 * failures, so within one process the cache decides what later reads return.
 */
using System;
using Microsoft.Win32;

namespace PelviRio
{
    class SavedParametersRegistryAccess
    {
        private const string WA_SIGNING_SUBKEY = @"Software\Obnevio\WebAccessSigningTool";

        /// <summary>
        /// Null means not loaded yet; an empty string means loaded but nothing usable was stored.
        /// </summary>
        private static String m_cachedCertificateThumbprint=null;
        private static String m_cachedSavedComment=null;
        private static String m_cachedImagePath=null;


        internal static String SavedCertificateThumbprint
        {
            get
            {
                try
                {
                    if (m_cachedCertificateThumbprint == null)
                    {
                        Object val = Registry.CurrentUser.CreateSubKey(WA_SIGNING_SUBKEY).GetValue("SavedCertificateThumbprint");
                        // A value of another registry kind, such as a DWORD, is treated like a
                        // missing one.
                        if (val == null || !(val is String))
                        {
                            m_cachedCertificateThumbprint = "";
                        }
                        else
                        {
                            m_cachedCertificateThumbprint = val as String;
                        }
                    }
                }
                catch (Exception)
                {
                    m_cachedCertificateThumbprint = "";
                }
                return m_cachedCertificateThumbprint;
            }
            set
            {
                // Assigning null clears the cache, and SetValue then throws on the null value,
                // which is swallowed, so the next read returns whatever the registry still holds.
                m_cachedCertificateThumbprint = value;
                try
                {
                    // If this write fails, the new value still lives in the cache and is returned
                    // for the rest of the process, while a new process reads the old one.
                    Registry.CurrentUser.CreateSubKey(WA_SIGNING_SUBKEY).SetValue("SavedCertificateThumbprint", value, RegistryValueKind.String);
                }
                catch (Exception)
                {
                }
            }
        }

        internal static String SavedComment
        {
            get
            {
                try
                {
                    if (m_cachedSavedComment == null)
                    {
                        Object val = Registry.CurrentUser.CreateSubKey(WA_SIGNING_SUBKEY).GetValue("SavedComment");
                        if (val == null || !(val is String))
                        {
                            m_cachedSavedComment = "";
                        }
                        else
                        {
                            m_cachedSavedComment = val as String;
                        }
                    }
                }
                catch (Exception)
                {
                    m_cachedSavedComment = "";
                }
                return m_cachedSavedComment;
            }
            set
            {
                // Same cache-then-write order as SavedCertificateThumbprint, with the same null
                // and failure behavior.
                m_cachedSavedComment = value;
                try
                {
                    Registry.CurrentUser.CreateSubKey(WA_SIGNING_SUBKEY).SetValue("SavedComment", value, RegistryValueKind.String);
                }
                catch (Exception)
                {
                }
            }
        }

        internal static String SavedImagePath
        {
            get
            {
                try
                {
                    if (m_cachedImagePath == null)
                    {
                        Object val = Registry.CurrentUser.CreateSubKey(WA_SIGNING_SUBKEY).GetValue("SavedImagePath");
                        if (val == null || !(val is String))
                        {
                            m_cachedImagePath = "";
                        }
                        else
                        {
                            m_cachedImagePath = val as String;
                        }
                    }
                }
                catch (Exception)
                {
                    m_cachedImagePath = "";
                }
                return m_cachedImagePath;
            }
            set
            {
                m_cachedImagePath = value;
                try
                {
                    Registry.CurrentUser.CreateSubKey(WA_SIGNING_SUBKEY).SetValue("SavedImagePath", value, RegistryValueKind.String);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
