/*
 * Declares a PDFException subclass whose single constructor forwards a message to the base class.
 */
using GARSALIX.Components.PDF4NET.Core.Exceptions;

namespace GARSALIX.Components.PDF4NET.Imaging
{
    public class PDFImageDecodeException : PDFException
    {
        public PDFImageDecodeException(string message) : base(message)
        {

        }
    }
}
