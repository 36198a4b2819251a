using GARSALIX.Components.PDFEngine.PDFObjects;

namespace AnnotationAppearance
{
	/// <summary>
	/// Image XObject helpers of the annotation appearances (image XObjects themselves are made by
	/// the engine's BitmapImageFactory).
	/// </summary>
	internal static class BitmapHelper
	{
		/// <summary>
		/// Gives an image stamp the opacity (0 to 1): a soft mask of that constant alpha, or none
		/// when fully opaque.
		/// </summary>
		internal static void CheckImageStampTransparency(PDFCosObject imageStampObject, double opacity)
		{
			if (opacity >= 1.0)
			{
				imageStampObject.Dictionary["/SMask"] = null;
				return;
			}
			int width = imageStampObject.Dictionary.GetInt("/Width", 1);
			int height = imageStampObject.Dictionary.GetInt("/Height", 1);
			byte[] alpha = new byte[width * height];
			byte value = (byte)(System.Math.Max(0.0, opacity) * 255.0 + 0.5);
			for (int i = 0; i < alpha.Length; i++)
			{
				alpha[i] = value;
			}
			PDFCosObject mask = new PDFCosObject();
			mask.Dictionary.SetNameValue("/Type", "/XObject");
			mask.Dictionary.SetNameValue("/Subtype", "/Image");
			mask.Dictionary.SetInt("/Width", width);
			mask.Dictionary.SetInt("/Height", height);
			mask.Dictionary.SetNameValue("/ColorSpace", "/DeviceGray");
			mask.Dictionary.SetInt("/BitsPerComponent", 8);
			mask.Stream = alpha;
			imageStampObject.Dictionary.SetCosObject("/SMask", mask);
		}
	}
}
