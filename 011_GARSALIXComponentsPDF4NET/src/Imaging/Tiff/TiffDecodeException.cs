/*
 * Exception for TIFF decoding failures, built from a message only.
 */
namespace GARSALIX.Components.PDF4NET.Imaging.Tiff
{
    public class TiffDecodeException : PDFImageDecodeException
    {
        public TiffDecodeException(string message) : base(message) { }
    }
}
