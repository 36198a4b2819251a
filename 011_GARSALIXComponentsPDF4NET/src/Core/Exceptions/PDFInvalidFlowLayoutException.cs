using System;

namespace GARSALIX.Components.PDF4NET.Core.Exceptions
{
    ///<summary>
    /// Exception type that will be thrown in case an exception has occured while trying to layout an element in the document flow.
    /// This type of exception will be thrown in case the layout operations will fail due to some layout problems
    ///</summary>
    public class PDFInvalidFlowLayoutException : PDFException
    {
        /// <summary>
        /// Passes null as the inner exception, so InnerException stays null; the two-argument form
        /// keeps the underlying layout failure.
        /// </summary>
        internal PDFInvalidFlowLayoutException(string message)
            : this(message, null)
        {

        }

        internal PDFInvalidFlowLayoutException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
        
    }
}
