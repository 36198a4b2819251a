/*
 * Implements a pattern color space. It records the name of its base space, wraps pattern bytes
 * into pattern colors, and maps every numeric component array to RGB black.
 */
namespace GARSALIX.Components.PDFRender4NET
{
	internal class pdfrender4net_symbol091 : al
	{
		private string baseColorSpaceName;
    
		public pdfrender4net_symbol091(string type): this(type, null)
		{
		}

		public pdfrender4net_symbol091(string type, pdfrender4net_symbol00.pdfrender4net_symbol051 colorSpaceObject): base(type, colorSpaceObject)
		{
			global::pdfrender4net_symbol031.pdfrender4net_symbol021 patternArray = (object) colorSpaceObject as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
			// The base space is read from element 1 only when the array has at least two elements.
			if (patternArray != null && patternArray.pdfrender4net_symbol01() > 1)
			{
				al baseColorSpace = pdfrender4net_symbol03("", patternArray.pdfrender4net_symbol01(1));
				baseColorSpaceName = baseColorSpace.pdfrender4net_symbol00();
			}
			else
			{
				// A bare pattern space, or a one-element array, reports /DeviceRGB as its base.
				baseColorSpaceName = "/DeviceRGB";
			}
		}

		public override string pdfrender4net_symbol00()
		{
			return baseColorSpaceName;
		}

		public override pdfrender4net_symbol03 pdfrender4net_symbol01(byte[] patternData)
		{
			return new pdfrender4net_symbol081(patternData);
		}

		/// <summary>
		/// The components are ignored, so every call returns a new RGB black.
		/// </summary>
		public override pdfrender4net_symbol03 pdfrender4net_symbol02(double[] components)
		{
			pdfrender4net_symbol03 color = new pdfrender4net_symbol002(0, 0, 0);
			return color;
		}
	}
}
