using System;
using System.Drawing;
using GARSALIX.Components.PDFEngine.PDFObjects;

namespace App.Tiff
{
	/// <summary>
	/// Decodes an image XObject into a Bitmap through the engine's decoder (App.Forms.ImageDecoder):
	/// 32-bit BGRA, 24-bit BGR rows padded to 4 bytes, or 1-, 4- and 8-bit palette indexes.
	/// </summary>
	internal class ImageDecoder : IDisposable
	{
		private PDFCosObject imageObject;

		internal ImageDecoder(PDFCosObject imageObject)
		{
			this.imageObject = imageObject;
		}

		public void Dispose()
		{
			this.imageObject = null;
		}

		/// <summary>
		/// isMask tells a stencil mask (its set bits are painted, the others are transparent);
		/// status is 0, or the PDFPageRenderingError code when the image cannot be decoded.
		/// </summary>
		internal Bitmap DecodeBitmap(out bool isMask, bool withMask, out int status)
		{
			isMask = this.imageObject.Dictionary.GetBool("/ImageMask", false);
			status = 0;
			GARSALIX.Components.PDFRender4NET.Images.PDFVisualImage image = null;
			try
			{
				App.Resources.DecodeOptions options = new App.Resources.DecodeOptions();
				options.DecodeForNextGenEngine = true;
				options.DecodeToBgra = true;
				options.AlignStrideTo4Bytes = true;
				image = App.Forms.ImageDecoder.CreateImageWithOptions(this.imageObject, withMask, false, options);
			}
			catch (NotSupportedException)
			{
				status = (int)GARSALIX.Components.PDFRender4NET.Exceptions.PDFPageRenderingError.Jpeg2000;
				return null;
			}
			Bitmap bitmap = image != null ? Pens.ContentStreamProcessor.ToBitmap(image, Color.Black) : null;
			if (bitmap == null)
			{
				status = (int)GARSALIX.Components.PDFRender4NET.Exceptions.PDFPageRenderingError.ContentStreamError;
			}
			return bitmap;
		}
	}
}
