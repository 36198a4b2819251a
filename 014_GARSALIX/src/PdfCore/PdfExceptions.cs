namespace PdfCore {
	/// <summary>
	/// Raised when the file's structure (header, xref, trailer, page tree) cannot be read.
	/// </summary>
	internal class PdfParseException : System.ApplicationException {
		public PdfParseException(string message) : base(message) {}
	}

	/// <summary>
	/// Raised when neither the user nor the owner password opens an encrypted file; Parse then
	/// asks again through PasswordRequired.
	/// </summary>
	internal class PdfPasswordException : System.ApplicationException {
		public PdfPasswordException(string message) : base(message) {}
	}

	/// <summary>
	/// Raised for an encryption filter or algorithm the parser does not handle; PDFDocument.Load
	/// reports it as UnsupportedEncryptionException.
	/// </summary>
	internal class EncryptionException : System.ApplicationException {
		public EncryptionException(string message) : base(message) {}
	}
}
