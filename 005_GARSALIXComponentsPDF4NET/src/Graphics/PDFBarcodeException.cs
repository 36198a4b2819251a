using System;
using GARSALIX.Components.PDF4NET.Core.Exceptions;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Exception that is thrown when a barcode error occurs. 
	/// </summary>
	public class PDFBarcodeException : PDFException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PDFBarcodeException"/> class.
		/// </summary>
		/// <param name="message">The message.</param>
		public PDFBarcodeException(string message)
			: base(message)
		{
		}
	}
}
