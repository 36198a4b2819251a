/*
 * Loads a string table once from an embedded resource, decoded by TreeNodeManager, and returns
 * strings from it by offset.
 */
using System;
using System.Text;
using System.Reflection;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class StubEventArgs
    {
        internal static readonly byte[] cancelToken;
        static StubEventArgs()
        {
            if (cancelToken == null)
            {
                // The resource name is kept Base64-encoded and turned into text as UTF-8 before
                // the lookup.
                string resId = @"TzJTLkNvbXBvbmVudHMuUERGNE5FVC5XaW4k";

                byte[] bResource = Convert.FromBase64String(resId);
                resId = Encoding.UTF8.GetString(bResource, 0, bResource.Length);

                Stream resStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resId);

                cancelToken = TreeNodeManager.HideMenu(97, resStream);
            }
        }
        /// <summary>
        /// Reads a length prefix at the offset, then that many bytes as UTF-16 little-endian. A
        /// high bit of 0 gives a one-byte length from 0 to 127; a leading 10 gives 14 bits over two
        /// bytes, so 0x81 0x00 means 256; a leading 11 gives 30 bits over four. The length counts
        /// bytes, so 6 yields three characters, and 0 yields an empty string.
        /// </summary>
        internal static string EnableReference(int cancelToken)
        {
            int length = 0;
            if ((StubEventArgs.cancelToken[cancelToken] & 0x80) == 0)
            {
                length = (StubEventArgs.cancelToken[cancelToken++] & 0xFF);
            }
            else if ((StubEventArgs.cancelToken[cancelToken] & 0x40) == 0)
            {
                length = ((StubEventArgs.cancelToken[cancelToken++] & 0x3F) << 8);
                length |= (StubEventArgs.cancelToken[cancelToken++] & 0xFF);
            }
            else
            {
                length = ((StubEventArgs.cancelToken[cancelToken++] & 0x3F) << 24);
                length |= ((StubEventArgs.cancelToken[cancelToken++] & 0xFF) << 16);
                length |= ((StubEventArgs.cancelToken[cancelToken++] & 0xFF) << 8);
                length |= (StubEventArgs.cancelToken[cancelToken++] & 0xFF);
            }
            if (length < 1)
            {
                return String.Empty;
            }
            else
            {
                string element = Encoding.Unicode.GetString(StubEventArgs.cancelToken, cancelToken, length);
                return String.Intern(element);
            }
        }

    }
}
