/*
 * Derives from PDFImageDecodeException; its constructor passes the message to the base.
 */
namespace GARSALIX.Components.PDF4NET.Imaging.Png
{
	public class PngDecodeException: PDFImageDecodeException
	{
		#region Constructors

		public PngDecodeException(string message):base(message)
		{
		}
		#endregion
    }
}
