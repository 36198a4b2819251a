/*
 * Carries BMP decoding failures; it only forwards the message to PDFImageDecodeException, so
 * handlers of that base type also catch it.
 */
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core.Filters;

using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Imaging.Bmp
{
    /// <summary>
    /// Bmp decoding exception.
    /// </summary>
    public class BmpDecodeException : PDFImageDecodeException
    {
        public BmpDecodeException(string message)
            : base(message)
        {
        }
    }   
}
