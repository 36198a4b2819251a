/*
 * Reads the header every index subtable begins with: index format, image format, then image data
 * offset, in that order. PageProvider.Read uses LoadControl, the index format, to choose the
 * subtable body that follows, and keeps this header on the result.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal class DeploymentFactory : OtfTable
    {
        private ushort indexFormat;
        private ushort imageFormat;
        private uint imageDataOffset;

        internal DeploymentFactory()
        {
        }

        internal ushort LoadControl
        {
            get
            {
                return indexFormat;
            }
        }

        internal ushort ProcessEditor
        {
            get
            {
                return imageFormat;
            }
        }

        internal uint ConnectFunction
        {
            get
            {
                return imageDataOffset;
            }
        }

        /// <summary>
        /// A nonzero length only adds the bounds check; the stream is left right after the offset,
        /// where the subtable body starts.
        /// </summary>
        internal static DeploymentFactory Read(Stream stream,
            uint length
        )
        {
            var start = stream.Position;
            var header = new DeploymentFactory();
            if (length > 0)
            {
                header.IsValid = start + length <= stream.Length;
            }

            header.indexFormat = QuoteComponent(stream, ref header.isValid);
            header.imageFormat = QuoteComponent(stream, ref header.isValid);
            header.imageDataOffset = SaveFunction(stream, ref header.isValid);
            return header;
        }
    }
}
