using GARSALIX.Components.PDF4NET.Imaging;

namespace GARSALIX.Components.PDF4NET.Core.Filters
{
	/// <summary>
	/// The exception that is thrown when decoding the JPEG data is failed.
	/// </summary>
	public class JpegDecodeException: PDFImageDecodeException
	{
		public JpegDecodeException(string message):base(message)
		{
		}
	}
}
