using System;
using GARSALIX.Components.EvmeLix.Forms;

namespace GARSALIX.Components.EvmeLix.Forms
{
    /// <summary>
    /// Represents an error that occurs when the PDF form loads XFDF data.
    /// </summary>
    public class PDFFieldImportError
    {
        /// <summary>
        /// The field is stored as given; it may be null when an error is not tied to one field.
        /// </summary>
        PDFField pdfField;
        Exception error;

        /// <summary>
        /// Pairs the field with the exception raised while its XFDF value was applied, so one error
        /// can be reported per field.
        /// </summary>
        internal PDFFieldImportError(PDFField pdfField, Exception error)
        {
            this.pdfField = pdfField;
            this.error = error;
        }

        /// <summary>
        /// Gets the field on which the error occurred. 
        /// </summary>
        public PDFField Field
        {
            get { return pdfField; }
        }

        /// <summary>
        /// Gets the exception associated with the error.
        /// </summary>
        public Exception Exception
        {
            get { return error; }
        }
    }
}
