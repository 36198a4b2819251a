using ColorModels;
using PdfGrayColors;
using App.Primitives;
using PdfColor = ColorCore.ColorSpace;

namespace AnnotationAppearance
{
	/// <summary>
	/// The device colour spaces /DeviceGray (also "/G"), /DeviceRGB and /DeviceCMYK; the other
	/// members of the ColorSpace family (ColorSpaceTypes.cs) fall back to them.
	/// </summary>
	internal class DeviceColorSpace : ColorSpace
	{
		public DeviceColorSpace(string typeName) : this(typeName, null)
		{
		}

		public DeviceColorSpace(string typeName, GARSALIX.Components.PDFEngine.PDFObjects.PDFObject pdfObject) : base(typeName.Trim() == "/G" ? "/DeviceGray" : typeName.Trim(), pdfObject)
		{
		}

		/// <summary>
		/// The trailing components are used when more are given than the space needs; unknown
		/// names and too few components give black.
		/// </summary>
		public override PdfColor ConvertComponents(double[] components)
		{
			int count = components.Length;
			if (typeName == "/DeviceRGB" && count >= 3)
			{
				return new RgbColor(components[count - 3], components[count - 2], components[count - 1]);
			}
			if (typeName == "/DeviceCMYK" && count >= 4)
			{
				return new CmykColor(components[count - 4], components[count - 3], components[count - 2], components[count - 1]);
			}
			if (typeName == "/DeviceGray" && count >= 1)
			{
				return new GrayColor(components[count - 1]);
			}
			return new RgbColor(0.0, 0.0, 0.0);
		}
	}
}
