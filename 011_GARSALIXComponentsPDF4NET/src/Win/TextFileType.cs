/*
 * Returns strings stored in a byte table that the static constructor builds once. The constructor
 * opens an embedded manifest resource and passes its stream to DockingPaneLayout.TestIcon to build
 * the table. RemoveWindow treats its argument as a byte offset into that table, reads a length
 * prefix, and decodes the bytes that follow as an interned UTF-16 string.
 */
using System;
using System.Text;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
    class TextFileType
    {
        static TextFileType()
        {
            if (TextFileType.cancelCache == null)
            {
                // The resource name is kept Base64-encoded and turned into text as UTF-8 before
                // the lookup.
                string s = "TzJTLkNvbXBvbmVudHMuUERGNE5FVC5XaW4" + "k";
                byte[] bytes = Convert.FromBase64String(s);
                s = Encoding.UTF8.GetString(bytes, 0, bytes.Length);
                System.IO.Stream jsC =
                   System.Reflection.Assembly.GetExecutingAssembly().
                    GetManifestResourceStream(s);
                TextFileType.cancelCache = DockingPaneLayout.TestIcon(97L, jsC);
            }
        }

        internal static readonly byte[] cancelCache;

        internal static String RemoveWindow(int index)
        {
            int l = 0;
            // The prefix takes one, two or four bytes, chosen by the top two bits of the first
            // byte. For example, 0x05 gives l = 5, and 0x81 0x02 gives l = (0x01 << 8) | 0x02 =
            // 258.
            if ((TextFileType.cancelCache[index] & 0x80) == 0)
            {
                l = TextFileType.cancelCache[index];
                index++;
            }
            else if ((TextFileType.cancelCache[index] & 0x40) == 0)
            {
                l = (TextFileType.cancelCache[index] & ~0x80) << 8;
                l |= TextFileType.cancelCache[index + 1];
                index += 2;
            }
            else
            {
                l = (TextFileType.cancelCache[index] & ~(0x80 | 0x40)) << 24;
                l |= TextFileType.cancelCache[index + 1] << 16;
                l |= TextFileType.cancelCache[index + 2] << 8;
                l |= TextFileType.cancelCache[index + 3];
                index += 4;
            }
            if (l < 1)
                return string.Empty;
            // Here l counts bytes rather than characters, so l = 10 yields five UTF-16 characters.
            string str = Encoding.Unicode.GetString(TextFileType.cancelCache, index, l);
            return string.Intern(str);
        }
    }
}
