/*
 * Holds one imported color space collection. It is created in the internal constructor and never
 * reassigned, so ColorSpaces is never null.
 */
using GARSALIX.Components.PDF4NET;

namespace GARSALIX.Components.PDF4NET.PDFFile.Resources
{
	public class PDFResourceManager
	{
		private PDFImportedColorSpacesCollection colorSpaces;

		internal PDFResourceManager()
		{
			colorSpaces = new PDFImportedColorSpacesCollection();
		}

		public PDFImportedColorSpacesCollection ColorSpaces
		{
			get { return colorSpaces; }
		}
	}
}
