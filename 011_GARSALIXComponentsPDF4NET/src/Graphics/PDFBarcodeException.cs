/*
 * Barcode-specific exception that hands its message unchanged to PDFException.
 */
using GARSALIX.Components.PDF4NET.Core.Exceptions;
namespace GARSALIX.Components.PDF4NET.Graphics
{
	public class PDFBarcodeException : PDFException
	{
		public PDFBarcodeException(string message) : base(message)
		{}
	}
}
