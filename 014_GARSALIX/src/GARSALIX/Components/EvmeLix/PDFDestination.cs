using GARSALIX.Components.PDFEngine.PDFObjects;

namespace GARSALIX.Components.EvmeLix
{
	/// <summary>
	/// A destination array [page zoom-mode parameters...]: index 0 names the page, index 1 the
	/// zoom mode (a name such as /XYZ or /Fit).
	/// </summary>
	public class PDFDestination
	{
		internal PDFArray DestinationArray;

		public PDFDestination()
		{
			this.DestinationArray = new PDFArray();
			this.DestinationArray.Add(new PDFNull());
			this.DestinationArray.Add(new PDFName("/Fit"));
		}

		internal PDFDestination(PDFArray destinationArray)
		{
			this.DestinationArray = destinationArray;
		}
	}

	/// <summary>
	/// A destination in this document; Page is the viewer's page the array points at.
	/// </summary>
	public class PDFPageDestination : PDFDirectDestination
	{
		private PDFPage page;

		public PDFPageDestination()
		{
		}

		internal PDFPageDestination(PDFArray destinationArray)
			: base(destinationArray)
		{
		}

		public PDFPage Page
		{
			get { return this.page; }
			set
			{
				this.page = value;
				if (value != null && value.GetPageObject() != null)
				{
					this.DestinationArray[0] = value.GetPageObject();
				}
			}
		}
	}

	/// <summary>
	/// A destination in another document: index 0 holds a zero-based page number.
	/// </summary>
	public class PDFRemotePageDestination : PDFDirectDestination
	{
		public PDFRemotePageDestination()
		{
			this.DestinationArray[0] = new PDFNumber(0);
		}

		internal PDFRemotePageDestination(PDFArray destinationArray)
			: base(destinationArray)
		{
		}

		public int PageNumber
		{
			get
			{
				PDFNumber number = this.DestinationArray[0] as PDFNumber;
				return number == null ? 0 : (int)number.Value;
			}
			set { this.DestinationArray[0] = new PDFNumber(value); }
		}
	}

	/// <summary>
	/// The zoom modes of a destination, named as in the PDF destination array.
	/// </summary>
	public enum PDFDestinationZoomMode
	{
		XYZ,
		Fit,
		FitH,
		FitV,
		FitR,
		FitB,
		FitBH,
		FitBV
	}
}
