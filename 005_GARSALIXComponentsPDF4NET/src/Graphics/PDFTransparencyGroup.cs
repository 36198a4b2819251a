using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;


namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Represents a Transparency group XObject
	/// </summary>
	public class PDFTransparencyGroup : PDFGroupXObject
	{
		/// <summary>
		/// Constructs an instance
		/// </summary>
		public PDFTransparencyGroup()
		{
			// Only the public constructor sets the group subtype. The internal one reads an
			// existing dictionary as it is.
			cosGroup[PDFNames.S] = PDFNames.Transparency;
		}

		internal PDFTransparencyGroup(PDFCosDictionary pageResourcesContainer)
			:base(pageResourcesContainer)
		{
			PDFCosObject obj = pageResourcesContainer[PDFNames.CS];
			if(obj != null)
				colorSpace = PDFColorSpace.CreateFromCosColorSpace(obj);
		}

		private PDFColorSpace colorSpace = null;
		/// <summary>
		/// Gets or sets the color space
		/// </summary>
		public PDFColorSpace ColorSpace
		{
			get
			{
				return colorSpace;
			}
			set
			{
				colorSpace = value;
				// Setting null clears the CS entry, so the stored dictionary never keeps a color
				// space that differs from this property.
				if(colorSpace != null)
					cosGroup[PDFNames.CS] = colorSpace.SplitSymbol;
				else
					cosGroup[PDFNames.CS] = null;
			}
		}

		
		/// <summary>
		/// Gets or sets the value of the isolated bit
		/// </summary>
		public bool Isolated
		{
			get
			{
				return cosGroup.GetKeyValueAsBool(PDFNames.I, false);
			}
			set
			{
				cosGroup[PDFNames.I] = new PDFCosBoolean(value);
			}
		}

		/// <summary>
		/// Gets or sets the value of the knockout bit
		/// </summary>
		public bool Knockout
		{
			get
			{
				return cosGroup.GetKeyValueAsBool(PDFNames.K, false);
			}
			set
			{
				cosGroup[PDFNames.K] = new PDFCosBoolean(value);
			}
		}
	}
}
