using System;
using System.Globalization;
using System.Threading;

namespace PelviRio.Helper
{
    /// <summary>
    /// Culture of the signing tool: the portal's language selects the UI strings, and error texts
    /// from the server are recognised when they report a lost session.
    /// </summary>
    internal static class CultureHelper
    {
        // Texts the server uses when the shared connection is gone or has timed out.
        private static readonly string[] InvalidConnectionMarkers = { "invalid connection", "connection is not valid", "session has expired", "session expired", "timed out" };

        internal static void SetCulture(CultureInfo culture)
        {
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
            Strings.Culture = culture;
        }

        internal static bool IsInvalidConnectionMsg(string message)
        {
            if (string.IsNullOrEmpty(message))
                return false;
            foreach (string marker in InvalidConnectionMarkers)
            {
                if (message.IndexOf(marker, StringComparison.OrdinalIgnoreCase) >= 0)
                    return true;
            }
            return false;
        }
    }
}
