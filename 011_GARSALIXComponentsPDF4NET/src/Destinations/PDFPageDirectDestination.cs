using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Destinations;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Destinations
{
	/// <summary>
	/// Defines a destination of type /PageDestination
	/// </summary>
	public class PDFPageDirectDestination:PDFPageDestination
	{
		PDFPage _page;
		/// <summary>
		/// Initialize a new instance of PDFPageDirectDestination
		/// </summary>
		public PDFPageDirectDestination()
		{
			type=PDFDestinationType.PageDestination;
		}
		internal PDFPageDirectDestination(PDFCosArray cosArray)
		{
			cosArrayHelper=cosArray;
			type=PDFDestinationType.PageDestination;
		}
		/// <summary>
		/// Gets or sets the page
		/// </summary>
		public PDFPage Page
		{
			get{return _page;}
			set
			{
				// The cast to object compares references, bypassing any overloaded ==, so
				// assigning the same page leaves array slot 0 untouched.
				if ((object)_page!=(object)value)
				{
					_page=value;
					if (_page==null)
					{
						cosArrayHelper[0]=new PDFCosNull();
					}
					else
						cosArrayHelper[0]=_page.ContentStreamContainer;
				}
			}
		}
		/// <summary>
		/// Gets or sets the top coordinate of the view applied in the page
		/// </summary>
		public override double Top
		{
			get
			{
				double tmp=base.Top;
				if (Page!=null)
				{
					// Stored Top counts up from the page bottom, and this returns distance from
					// the top. For example, height 792 and stored 700 give 92.
					tmp=Page.Height-tmp;
				}
				return tmp;
			}
			set
			{
				double topTmp=0;
				double leftTmp=Left;
				if (Page!=null)
				{
					// Any rotation other than 0, 90, 180 or 270 stores Top as 0 and keeps Left.
					switch(Page.Rotation)
					{
						case 0:
							topTmp=Page.Height-value;
							break;
						case 90:
							leftTmp=value;
							topTmp=0;
							break;
						case 180:
							leftTmp=Page.Width;
							topTmp=value;
							break;
						case 270:
							topTmp=Page.Width;
							leftTmp=Page.Height-value;
							break;
					}
				}
				else
					topTmp=value;
				base.Top=topTmp;
				Left=leftTmp;
			}
		}
	}

}
