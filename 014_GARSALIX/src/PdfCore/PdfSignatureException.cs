/*
 * The exception type that the object-stream code throws on malformed input.
 */
namespace PdfCore {
	internal class PdfSignatureException : System.ApplicationException {
		public PdfSignatureException(string message) : base(message) {}
	}
}
