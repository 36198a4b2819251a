/*
 * Declares a PDFException subtype whose only constructor passes its message straight to the base
 * class.
 */
using GARSALIX.Components.PDF4NET.Core.Exceptions;

namespace GARSALIX.Components.PDF4NET.Imaging
{
	public class PDFImageDecodeException : PDFException
	{
		public PDFImageDecodeException(string message) : base(message)
		{
		}
	}
}
