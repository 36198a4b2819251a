/*
 * PDF/A exception that carries a list of other PDF/A exceptions alongside its own error code and
 * message.
 */
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.Standards {
    public class PDFAAggregateException : PDFAException {

        private PDFAExceptionCollection innerExceptions;

        internal PDFAAggregateException(PDFAError errorCode, string message, List<PDFAException> exceptions) : base(errorCode, message) {
            
            // The collection wraps the given list rather than copying it, so the list's contents
            // show through InnerExceptions.
            this.innerExceptions = new PDFAExceptionCollection(exceptions);
        }

        public PDFAExceptionCollection InnerExceptions {

            get { return innerExceptions; }
        }
    }
}
