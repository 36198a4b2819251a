/*
 * Holds a byte table read once from an embedded resource and turns length-prefixed entries in it
 * into strings. The static constructor finds the resource by a name stored in Base64, hands its
 * stream to StoreOptions.LoadOutline, and keeps the result in keywordsID. It must finish before
 * ExtractControl runs, which the runtime ensures by running it before the first access to the
 * class. ExtractControl takes a byte offset into the table and returns the interned string stored
 * there.
 */
using System.IO;
using System.Reflection;
using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
    internal class LineManager
    {
        internal static readonly byte[] keywordsID;

        static LineManager()
        {
            if (keywordsID == null)
            {
                string manifestResourceName = "TzJTLkFwcGxpY2F0aW9ucy5QREZYcGxvcmVyJA==";
                byte[] bytes = System.Convert.FromBase64String(manifestResourceName);
                manifestResourceName = System.Text.Encoding.UTF8.GetString(bytes, 0, bytes.Length);
                // The resource name is decoded at run time, so the literal in code is not the name
                // used for the lookup.
                Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(manifestResourceName);
                keywordsID = StoreOptions.LoadOutline(97L, manifestResourceStream);
            }
        }

        /// <summary>
        /// The parameter hides the static field of the same name, so the table is always reached as
        /// LineManager.keywordsID.
        /// </summary>
        internal static string ExtractControl(int keywordsID)
        {
            int length = 0;
            // A leading bit 0 means one length byte holding 0 to 127.
            if ((LineManager.keywordsID[keywordsID] & 0x80) == 0)
            {
                length = LineManager.keywordsID[keywordsID];
                keywordsID++;
            }
            else if ((LineManager.keywordsID[keywordsID] & 0x40) == 0)
            {
                length = (LineManager.keywordsID[keywordsID] & 0x7F) << 8;
                length |= LineManager.keywordsID[keywordsID + 1];
                keywordsID += 2;
            }
            else
            {
                length = (LineManager.keywordsID[keywordsID] & 0x3F) << 24;
                length |= LineManager.keywordsID[keywordsID + 1] << 16;
                length |= LineManager.keywordsID[keywordsID + 2] << 8;
                length |= LineManager.keywordsID[keywordsID + 3];
                keywordsID += 4;
            }
            if (length >= 1)
            {
                // The length counts bytes, not characters, and the bytes are read as UTF-16LE, so
                // 258 bytes give 129 characters.
                string s = Encoding.Unicode.GetString(LineManager.keywordsID, keywordsID, length);
                return string.Intern(s);
            }
            return string.Empty;
        }
    }
}
