/*
 * Base reader over a stream. It reads single bytes and byte blocks itself, and declares 16- and
 * 32-bit readers that DiskSet and EditorDesigner override with big- and little-endian versions.
 * Its own versions of those readers return -1 or 0 without reading.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class EditorSite
    {
        protected System.IO.Stream dataCache;

        internal EditorSite(System.IO.Stream stream)
        {
            dataCache = stream;
        }

        internal Stream PrintQueue
        {
            get { return dataCache; }
        }

        internal virtual int QuoteAssistant()
        {
            return dataCache.ReadByte();
        }

        internal byte[] ConnectTemplate(int count)
        {
            byte[] retval = new byte[count];
            // Only one Read call is made, so fewer than count bytes may come back even before the
            // stream ends. A count of zero, or a stream already at its end, gives null, and a
            // short read is trimmed to the bytes that arrived.
            int nbBytes = dataCache.Read(retval, 0, retval.Length);

            if (nbBytes <= 0)
            {
                return null;
            }
            else if (nbBytes != count)
            {
                byte[] adjusted = new byte[nbBytes];
                System.Buffer.BlockCopy(retval, 0, adjusted, 0, nbBytes);
                retval = adjusted;
            }
            return retval;
        }

        internal virtual short ConnectBuilder()
        {
            return -1;
        }

        internal virtual ushort FindConnection()
        {
            return 0;
        }

        internal virtual int ReduceStore()
        {
            return -1;
        }

        internal virtual uint ListBuilder()
        {
            return 0;
        }
    }
}
