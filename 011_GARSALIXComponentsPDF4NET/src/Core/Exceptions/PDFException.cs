using System;

namespace GARSALIX.Components.PDF4NET.Core.Exceptions
{
    ///<summary>
    /// Exception type that will be thrown in case an exception has occured while working and handling the PDF document
    ///</summary>
    public class PDFException : System.ApplicationException
    {
        /// <summary>
        /// Only this assembly can construct it; every other exception type here derives from it, so
        /// one catch covers all.
        /// </summary>
        internal PDFException(string message)
            : this(message, null)
        {

        }

        internal PDFException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
        
    }
}
