using System;

namespace GARSALIX.Components.PDF4NET.Core.Exceptions
{
    ///<summary>
    /// Exception type that will be thrown in case a non supported operation is triggered while working and handling the PDF document
    /// This type of exception will be thrown in case the required document operation is not viable by the PDF4NET library or when trying
    /// to load documents that try to take advantage of some not supported PDF4NET specifications and/or features.
    ///</summary>
    public class PDFUnsupportedDataException : PDFException
    {
        /// <summary>
        /// Internal, so outside code cannot raise it, but can catch it directly or through
        /// PDFException or ApplicationException.
        /// </summary>
        internal PDFUnsupportedDataException(string message)
            : this(message, null)
        {

        }

        internal PDFUnsupportedDataException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
