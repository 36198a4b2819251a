/*
 * Derives from PDFImageDecodeException and only forwards a message to its base.
 */
namespace GARSALIX.Components.PDF4NET.Imaging.Gif
{
    public class GifDecodeException : PDFImageDecodeException
	{
		#region Constructors

		public GifDecodeException(string message):base(message)
		{
		}
        #endregion
    }
}
