/*
 * Loads a byte table from a manifest resource of the executing assembly once, in the static
 * constructor, and hands out strings read from it by offset. Callers across these files pass fixed
 * offsets to ToggleFile to get dictionary keys, values and exception messages.
 */
using System;
using System.IO;
using System.Reflection;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class AddinList
    {
        
        /// <summary>
        /// Filled only by the static constructor, which the runtime runs before any static member
        /// is used, so every ToggleFile lookup sees the loaded table.
        /// </summary>
        internal static readonly byte[] currentSession;

        static AddinList()
        {
            if (currentSession == null)
            {
		string resourceName = "TzJTLkNvbXBvbmVudHMuUERGNE5FVC5XaW4k";
                byte[] nameBytes = Convert.FromBase64String(resourceName);
                resourceName = System.Text.Encoding.UTF8.GetString(nameBytes, 0, nameBytes.Length);
                Stream resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                currentSession = ReferenceToken.NavigateProject((Int64)97, resourceStream);
            }
        }
        
        public AddinList()
        {
        }
        
        /// <summary>
        /// Reads a big-endian length prefix at offset: one byte when the top bit is clear, two
        /// bytes when the top two bits are 10, and four bytes otherwise, with the flag bits masked
        /// off. For example, 0x85 0x10 gives (0x05 &lt;&lt; 8) | 0x10 = 1296 bytes, decoded as
        /// UTF-16 little-endian text of 648 characters.
        /// </summary>
        internal static string ToggleFile(int offset)
        {
            int length = 0;
            if ((AddinList.currentSession[offset] & 0x80) == 0)
            {
                length = AddinList.currentSession[offset];
                offset++;
            }
            else if ((AddinList.currentSession[offset] & 0x40) == 0)
            {
                length = (AddinList.currentSession[offset] & ~0x80) << 8;
                length |= AddinList.currentSession[offset + 1];
                offset += 2;
            }
            else
            {
                length = (AddinList.currentSession[offset] & ~0xc0) << 24;
                length |= AddinList.currentSession[offset + 1] << 16;
                length |= AddinList.currentSession[offset + 2] << 8;
                length |= AddinList.currentSession[offset + 3];
                offset += 4;
            }
            // A zero length returns the empty string without reading past the prefix.
            if (length < 1)
            {
                return string.Empty;
            }
            string text = System.Text.Encoding.Unicode.GetString(AddinList.currentSession, offset, length);
            return string.Intern(text);
        }
    }

}
