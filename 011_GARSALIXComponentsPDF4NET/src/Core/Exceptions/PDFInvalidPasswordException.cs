using System;

namespace GARSALIX.Components.PDF4NET.Core.Exceptions
{
    ///<summary>
    /// Exception type that will be thrown in case an exception has occured while working and handling the PDF document encryption
    /// This happen in case the document is encrypted and user provide a null or invalid password
    ///</summary>
    public class PDFInvalidPasswordException : PDFException
    {
        internal PDFInvalidPasswordException(string message)
            : this(message, null)
        {

        }

        /// <summary>
        /// Keeps the underlying cause as InnerException; only code in this assembly can raise this
        /// exception.
        /// </summary>
        internal PDFInvalidPasswordException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
