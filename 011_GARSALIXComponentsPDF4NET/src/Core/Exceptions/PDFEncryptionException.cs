using System;

namespace GARSALIX.Components.PDF4NET.Core.Exceptions
{
    ///<summary>
    /// Exception type that will be thrown in case an exception has occured while working and handling PDF documents encryption
    ///</summary>
    public class PDFEncryptionException: PDFException
    {
        /// <summary>
        /// Chains with a null inner exception, so InnerException stays null for encryption errors
        /// raised this way.
        /// </summary>
        internal PDFEncryptionException(string message)
            : this(message, null)
        {

        }

        internal PDFEncryptionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
        
    }
}
