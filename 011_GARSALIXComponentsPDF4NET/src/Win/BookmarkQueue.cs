/*
 * Leaves data unchanged: every encrypt and decrypt override returns the same array or stream
 * object it was given, and NavigateDomain only copies one stream into the other without any
 * transform.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    using GARSALIX.Components.PDF4NET.Core.Security;
    using System.IO;

    internal class BookmarkQueue : PDFSecurityHandler
    {
        public BookmarkQueue()
        {
        }

        internal override byte[] DisconnectCondition(byte[] objBuffer, int objNumber, int genNumber)
        {
            return objBuffer;
        }

        internal override Stream DisconnectCondition(Stream inputStream, int objNumber, int genNumber)
        {
            return inputStream;
        }

        internal override byte[] ShowTextFile(byte[] objBuffer, int objNumber, int genNumber)
        {
            return objBuffer;
        }

        internal override Stream ShowTextFile(Stream inputStream, int objNumber, int genNumber)
        {
            return inputStream;
        }

        internal override void NavigateDomain(Stream inputStream, Stream outputStream, int objNumber, int genNumber)
        {
            // Copies in 64 KB chunks until Read returns 0; an empty input writes nothing, and the
            // output stream is left open.
            byte[] buffer = new byte[0x10000];
            int count = inputStream.Read(buffer, 0, buffer.Length);
            while (count > 0)
            {
                outputStream.Write(buffer, 0, count);
                count = inputStream.Read(buffer, 0, buffer.Length);
            }
        }
    }
}
