using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Core.Filters
{
	/// <summary>
	/// Exception in decoding process
	/// </summary>
	public class JpegDecodeException : PDF4NET.Imaging.PDFImageDecodeException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="message">Message</param>
		public JpegDecodeException(string message) : base(message)
		{
		}
	}
}
