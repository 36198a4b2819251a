/*
 * Security handler that changes nothing: byte arrays and streams come back as the same objects,
 * and EnableFunction copies input to output unchanged.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Security;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    class NetworkConverter : PDFSecurityHandler
    {
        public NetworkConverter()
            : base()
        {

        }

        internal override byte[] TestTextFile(byte[] buf, int objectNumber, int generationNumber)
        {
            return buf;
        }

        internal override byte[] DisposeReference(byte[] buf, int objectNumber, int generationNumber)
        {
            return buf;
        }

        internal override void EnableFunction(Stream input, Stream output, int objectNumber, int generationNumber)
        {
            // Copies in 64 KiB chunks until Read returns 0, so short reads don't end the copy
            // early.
            byte[] buf = new byte[65536];

            int count = input.Read(buf, 0, buf.Length);

            while (count > 0)
            {
                output.Write(buf, 0, count);

                count = input.Read(buf, 0, buf.Length);
            }
        }

        internal override Stream TestTextFile(System.IO.Stream input, int objectNumber, int generationNumber)
        {
            return input;
        }

        internal override Stream DisposeReference(Stream input, int objectNumber, int generationNumber)
        {
            return input;
        }
    }
}
