using System;

namespace GARSALIX.Components.EvmeLix
{
    /// <summary>
    /// The exception that is thrown when an error has occured when parsing, creating, modifying the PDF file.
    /// </summary>
    public class PDFException : ApplicationException
    {
        /// <summary>
        /// Wraps a message describing a failure while parsing, creating or changing a PDF file.
        /// </summary>
        public PDFException(string message)
            : base(message)
        {
        }
        /// <summary>
        /// Keeps the underlying cause as the inner exception.
        /// </summary>
        public PDFException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
