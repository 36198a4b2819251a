/*
 * Exception for PDF/A problems that pairs a PDFAError code with the message passed to the base
 * PDFException.
 */
using GARSALIX.Components.PDF4NET.Core.Exceptions;

namespace GARSALIX.Components.PDF4NET.Standards {
    public class PDFAException : PDFException {

        private PDFAError errorCode;


        public PDFAException(PDFAError errorCode, string message) : base(message) {

            this.errorCode = errorCode;
        }

        public PDFAError ErrorCode {

            get { return errorCode; }
        }
    }
}
