/*
 * Builds a DriveStack whose uriHeader is a tag byte from QueueQueue.childAddress, then the
 * CloseWindow length bytes, then the ASCII text of the time as "yyyy-MM-dd HH:mm:ss" plus
 * "+00:00".
 */
using System;
using System.Text;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class TextFileTree : DriveStack
    {
        internal TextFileTree(DateTime dateTime)
        {
            dataHeader = QueueQueue.childAddress;
            // With a null provider, the current culture supplies the time separator for the
            // format's colons; the suffix is fixed text.
            var s = dateTime.ToString("yyyy-MM-dd HH:mm:ss", null) + "+00:00";
            var bytes = Encoding.ASCII.GetBytes(s);
            var length = 1 + bytes.Length;
            var lengthBytes = CloseWindow(bytes.Length);
            length += lengthBytes.Length;
            uriHeader = new byte[length];
            uriHeader[0] = (byte)dataHeader;
            Array.Copy(lengthBytes, 0, uriHeader, 1, lengthBytes.Length);
            Array.Copy(bytes, 0, uriHeader, 1 + lengthBytes.Length, bytes.Length);
            this.pathDisposed = true;
        }

        internal override int PrintPlugin()
        {
            return uriHeader.Length;
        }
    }
}
