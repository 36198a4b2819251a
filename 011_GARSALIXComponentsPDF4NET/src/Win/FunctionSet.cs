/*
 * Builds a DriveStack whose uriHeader is a tag byte from QueueQueue.childWrapper, then the bytes
 * CloseWindow returns for the data length, then the data. For example, 3 data bytes with a 1-byte
 * length encoding give a 5-byte uriHeader, which PrintPlugin reports.
 */
using System;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class FunctionSet : DriveStack
    {
        internal FunctionSet(byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("variableHeader");
            }
            dataHeader = QueueQueue.childWrapper;
            var length = 1 + data.Length;
            var lengthBytes = CloseWindow(data.Length);
            length += lengthBytes.Length;
            uriHeader = new byte[length];
            uriHeader[0] = (byte)dataHeader;
            Array.Copy(lengthBytes, 0, uriHeader, 1, lengthBytes.Length);
            Array.Copy(data, 0, uriHeader, 1 + lengthBytes.Length, data.Length);
            this.pathDisposed = true;
        }

        internal override int PrintPlugin()
        {
            return uriHeader.Length;
        }
    }
}
