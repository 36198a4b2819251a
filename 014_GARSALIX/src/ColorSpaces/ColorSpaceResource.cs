/*
 * Wraps a PDF object as a color space resource, giving each instance its own resource name and a
 * quality that starts at Low and has no public setter.
 */
using System;

namespace ColorSpaces
{
	class ColorSpaceResource
	{
		private GARSALIX.Components.PDFEngine.PDFObjects.PDFObject pdfObject;

		protected string colorSpaceName;

		protected Quality quality;

		internal ColorSpaceResource(GARSALIX.Components.PDFEngine.PDFObjects.PDFObject pdfObject)
		{
			this.pdfObject = pdfObject;
			this.quality = Quality.Low;
			// The name is "/CS_" followed by the new GUID's 32 hex digits in upper case, so
			// instances practically never share a name; the Name setter can overwrite it.
			this.colorSpaceName = "/CS_" + Guid.NewGuid().ToString("N").ToUpper();
		}

		internal GARSALIX.Components.PDFEngine.PDFObjects.PDFObject GetPdfObject()
		{
			return this.pdfObject;
		}

		internal void SetPdfObject(GARSALIX.Components.PDFEngine.PDFObjects.PDFObject pdfObject)
		{
			this.pdfObject = pdfObject;
		}

		internal virtual string Name
		{
			get
			{
				return this.colorSpaceName;
			}
			set
			{
				this.colorSpaceName = value;
			}
		}

		public Quality Type
		{
			get
			{
				return this.quality;
			}
		}
	}
}
