using System;

namespace GARSALIX.Components.PDF4NET.Core.Exceptions
{
    ///<summary>
    ///Exception type that will be thrown in case there exist invalid data in the pdf document.
    ///This type of exception will be thrown in case the content process data (i.e strings (text), adobe images, decode arrays ect..) are not
    ///according to pdf standard specifications
    ///</summary>
    public class PDFInvalidDataException : PDFException
    {
        /// <summary>
        /// Unlike most types here, these constructors are public, so code outside this assembly can
        /// also throw it.
        /// </summary>
        public PDFInvalidDataException(string message)
            : this(message, null)
        {
        }

        public PDFInvalidDataException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
