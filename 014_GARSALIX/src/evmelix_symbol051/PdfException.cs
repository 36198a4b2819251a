/*
 * Exception for invalid PDF data, carrying a message and optionally the underlying cause.
 */
using evmelix_symbol051;

namespace evmelix_symbol051 {
	internal class PdfException : System.ApplicationException {
		public PdfException(string message) : base(message) {
		}

		public PdfException(string message, System.Exception innerException) : base(message, innerException) {
		}
	}
}
