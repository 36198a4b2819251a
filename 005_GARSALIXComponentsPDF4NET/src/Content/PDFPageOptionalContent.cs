/*
 * A page content type for optional content that passes its COS dictionary to the PDFPageContent
 * constructor and adds nothing else.
 */
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Content
{
	public class PDFPageOptionalContent : PDFPageContent
	{
		#region Construction

		internal PDFPageOptionalContent(PDFCosDictionary dictionary)
			: base(dictionary)
		{
		}

		#endregion
	}
}
