using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Operators;

namespace GARSALIX.Components.PDF4NET.Content
{
	/// <summary>
	/// The <see cref="PDFPageOptionalContent"/> class represents the 
	/// entity that is responsible for the optional content of a page in PDF.
	/// </summary>
	public class PDFPageOptionalContent : PDFPageContent
	{
		/// <summary>
		/// Wraps a page dictionary; everything comes from PDFPageContent.
		/// </summary>
		internal PDFPageOptionalContent(PDFCosDictionary lastHandler)
			: base(lastHandler)
		{
		}
	}
}
