namespace GARSALIX.Components.PDF4NET.Destinations
{
	using System;
	using GARSALIX.Components.PDF4NET.Core.Cos;

	/// <summary>
	/// 	<para>Represents the base class for a Page Destination.</para>
	/// </summary>
	public abstract class PDFPageDestination : PDFDestination
	{
		#region Ctor

		/// <summary>
		/// 	<para>Initializes a new instance of the <see cref="PDFPageDestination" /> class.</para>
		/// </summary>
		public PDFPageDestination()
		{
		}

		#endregion



		#region Public Properties

		/// <summary>
		/// 	<para>Gets or sets a value that specify how to show the document when this Page Destination is opened.</para>
		/// </summary>
		public PDFDestinationZoomMode ZoomMode
		{
			get
			{
				PDFDestinationZoomMode result = PDFDestinationZoomMode.XYZ;

				// Element 1 of the destination array is the view mode name; a missing or unknown
				// name reads as XYZ.
				PDFCosName name = this.ResolveDisk[1] as PDFCosName;

				if (name != null)
				{
					switch (name.Value)
					{
						case "/XYZ":
							result = PDFDestinationZoomMode.XYZ;
							break;
						case "/Fit":
							result = PDFDestinationZoomMode.Fit;
							break;
						case "/FitH":
							result = PDFDestinationZoomMode.FitH;
							break;
						case "/FitV":
							result = PDFDestinationZoomMode.FitV;
							break;
						case "/FitB":
							result = PDFDestinationZoomMode.FitB;
							break;
						case "/FitR":
							result = PDFDestinationZoomMode.FitR;
							break;
						case "/FitBH":
							result = PDFDestinationZoomMode.FitBH;
							break;
						case "/FitBV":
							result = PDFDestinationZoomMode.FitBV;
							break;
					}
				}

				return result;
			}
			set
			{
				if (value != this.ZoomMode)
				{
					//
					// change the format of the destination, without change the *coordinates* this change will have no effect
					//
					this.ResolveDisk[1] = new PDFCosName("/" + value.ToString());

					// The array is resized after the mode changes, because the number of
					// parameters depends on the view mode.
					this.AddProcess();
				}
			}
		}

		/// <summary>
		/// 	<para>Gets or sets the top coordinate of a Page Destination.</para>
		/// </summary>
		public virtual double Top
		{
			get
			{
				double result = 0;

				switch (this.ZoomMode)
				{
					case PDFDestinationZoomMode.XYZ:
						// For XYZ the layout is [page, mode, left, top, zoom], so top is at index
						// 3.
						result = this.ResolveDisk.GetElementAsNumber(3);
						break;
					case PDFDestinationZoomMode.FitH:
					case PDFDestinationZoomMode.FitBH:
						// For FitH and FitBH the layout is [page, mode, top].
						result = this.ResolveDisk.GetElementAsNumber(2);
						break;
					case PDFDestinationZoomMode.FitR:
						// For FitR the layout is [page, mode, left, bottom, right, top].
						result = this.ResolveDisk.GetElementAsNumber(5);
						break;
					case PDFDestinationZoomMode.Fit:
					case PDFDestinationZoomMode.FitV:
					case PDFDestinationZoomMode.FitB:
					case PDFDestinationZoomMode.FitBV:
						break;
				}

				return result;
			}
			set
			{
				switch (this.ZoomMode)
				{
					case PDFDestinationZoomMode.XYZ:
						this.ResolveDisk[3] = new PDFCosNumber(value);
						break;
					case PDFDestinationZoomMode.FitH:
					case PDFDestinationZoomMode.FitBH:
						this.ResolveDisk[2] = new PDFCosNumber(value);
						break;
					case PDFDestinationZoomMode.FitR:
						this.ResolveDisk[5] = new PDFCosNumber(value);
						break;
					case PDFDestinationZoomMode.Fit:
					case PDFDestinationZoomMode.FitV:
					case PDFDestinationZoomMode.FitB:
					case PDFDestinationZoomMode.FitBV:
						break;
				}
			}
		}

		/// <summary>
		/// 	<para>Gets or sets the left coordinate of a Page Destination.</para>
		/// </summary>
		public double Left
		{
			get
			{
				#region Init var

				double result = 0;

				#endregion

				PDFDestinationZoomMode ZoomMode = this.ZoomMode;

				// In order to access the left coordinate suitable tag should be selected
				if (ZoomMode == PDFDestinationZoomMode.XYZ ||
					 ZoomMode == PDFDestinationZoomMode.FitV ||
					 ZoomMode == PDFDestinationZoomMode.FitR ||
					 ZoomMode == PDFDestinationZoomMode.FitBV)
				{
					result = this.ResolveDisk.GetElementAsNumber(2);
				}

				return result;
			}
			set
			{
				PDFDestinationZoomMode ZoomMode = this.ZoomMode;

				// In order to change the left coordinate suitable tag should be selected
				if (ZoomMode == PDFDestinationZoomMode.XYZ ||
					 ZoomMode == PDFDestinationZoomMode.FitV ||
					 ZoomMode == PDFDestinationZoomMode.FitR ||
					 ZoomMode == PDFDestinationZoomMode.FitBV)
				{
					this.ResolveDisk[2] = new PDFCosNumber(value);
				}
			}
		}

		/// <summary>
		/// 	<para>Gets or sets the bottom coordinate of a Page Destination.</para>
		/// </summary>
		public double Bottom
		{
			get
			{
				double result = 0;

				PDFDestinationZoomMode ZoomMode = this.ZoomMode;

				// In order to access the bottom coordinate suitable tag should be selected
				if (ZoomMode == PDFDestinationZoomMode.FitR)
				{
					result = this.ResolveDisk.GetElementAsNumber(3);
				}

				return result;
			}
			set
			{
				PDFDestinationZoomMode ZoomMode = this.ZoomMode;

				// In order to change the bottom coordinate suitable tag should be selected
				if (ZoomMode == PDFDestinationZoomMode.FitR)
				{
					this.ResolveDisk[3] = new PDFCosNumber(value);
				}
			}
		}

		/// <summary>
		/// 	<para>Gets or sets the right coordinate of a Page Destination.</para>
		/// </summary>
		public double Right
		{
			get
			{
				double result = 0;

				PDFDestinationZoomMode ZoomMode = this.ZoomMode;

				// In order to access the right coordinate suitable tag should be selected
				if (ZoomMode == PDFDestinationZoomMode.FitR)
				{
					result = this.ResolveDisk.GetElementAsNumber(4);
				}

				return result;
			}
			set
			{
				PDFDestinationZoomMode ZoomMode = this.ZoomMode;

				// In order to change the right coordinate suitable tag should be selected
				if (ZoomMode == PDFDestinationZoomMode.FitR)
				{
					this.ResolveDisk[4] = new PDFCosNumber(value);
				}
			}
		}

		/// <summary>
		/// 	<para>Gets or sets the zoom coordinate of a Page Destination.</para>
		/// </summary>
		public double Zoom
		{
			get
			{
				double result = 0;

				PDFDestinationZoomMode ZoomMode = this.ZoomMode;

				// In order to access the zoom value suitable tag should be selected
				if (ZoomMode == PDFDestinationZoomMode.XYZ)
				{
					result = this.ResolveDisk.GetElementAsNumber(4);
				}

				// The stored zoom is a factor, exposed as a percentage: a stored 1.5 reads as 150.
				return result * 100;
			}
			set
			{
				// Negative zoom is clamped to 0 before being stored.
				if (value < 0)
				{
					value = 0;
				}

				PDFDestinationZoomMode ZoomMode = this.ZoomMode;

				// In order to change the zoom value suitable tag should be selected
				if (ZoomMode == PDFDestinationZoomMode.XYZ)
				{
					// A percentage of 150 is stored as 1.5.
					this.ResolveDisk[4] = new PDFCosNumber(System.Convert.ToDouble(value) / 100);
				}
			}
		}

		#endregion



		#region Private functions

		/// <summary>
		/// 	<para>Adjusts the destination array length to the zoom mode.</para>
		/// </summary>
		private void AddProcess()
		{
			switch (this.ZoomMode)
			{
				case PDFDestinationZoomMode.XYZ:
					// XYZ needs exactly five elements; missing parameters are padded with 0.
					while (this.ResolveDisk.Length > 5)
					{
						this.ResolveDisk.RemoveAt(this.ResolveDisk.Length - 1);
					}

					while (this.ResolveDisk.Length < 5)
					{
						this.ResolveDisk.Add(new PDFCosNumber(0));
					}
					break;
				case PDFDestinationZoomMode.Fit:
				case PDFDestinationZoomMode.FitB:
					// Fit and FitB take no parameters, so only the page and the mode remain.
					while (this.ResolveDisk.Length > 2)
					{
						this.ResolveDisk.RemoveAt(this.ResolveDisk.Length - 1);
					}
					break;
				case PDFDestinationZoomMode.FitBH:
				case PDFDestinationZoomMode.FitH:
				case PDFDestinationZoomMode.FitV:
				case PDFDestinationZoomMode.FitBV:
					while (this.ResolveDisk.Length > 3)
					{
						this.ResolveDisk.RemoveAt(this.ResolveDisk.Length - 1);
					}

					while (this.ResolveDisk.Length < 3)
					{
						this.ResolveDisk.Add(new PDFCosNumber(0));
					}
					break;
				case PDFDestinationZoomMode.FitR:
					// FitR is only padded up to six elements; longer arrays are not trimmed.
					while (this.ResolveDisk.Length < 6)
					{
						this.ResolveDisk.Add(new PDFCosNumber(0));
					}
					break;
			}
		}

		#endregion
	}

	/// <summary>
	/// 	<para>Represent a page destination by specifying the page object reference.</para>
	/// </summary>
	public class PDFPageDirectDestination : PDFPageDestination
	{
		#region Fields

		//
		// the page object that are the target of this destination
		//
		private PDFPage parentUri;

		#endregion



		#region Ctor

		/// <summary>
		/// 	<para>Initializes a new instance of the <see cref="PDFPageDirectDestination" /> class.</para>
		/// </summary>
		public PDFPageDirectDestination()
		{
			this.type = PDFDestinationType.PageDestination;
		}

		/// <summary>
		/// 	<para>Initializes a new instance of the <see cref="PDFPageDirectDestination" /> class.</para>
		/// </summary>
		/// <param name="activeManager">
		/// 	<para>A PDFCosArray object. This object represent the native structure of a PDFPageDirectDestination.</para>
		/// </param>
		internal PDFPageDirectDestination(PDFCosArray activeManager)
		{
			this.ResolveDisk = activeManager;
			this.type = PDFDestinationType.PageDestination;
		}

		#endregion



		#region Public Properties

		/// <summary>
		/// 	<para>Gets or sets the target page object where the user will navigate when the destination gets opened.</para>
		/// </summary>
		public PDFPage Page
		{
			get
			{
				return this.parentUri;
			}
			set
			{
				if (this.parentUri != value)
				{
					this.parentUri = value;

					//
					// check whether the page is null
					//
					if (this.parentUri == null)
					{
						this.ResolveDisk[0] = new PDFCosNull();
					}
					else
					{
						// The page is referenced through its underlying object, so element 0
						// points to the page itself rather than to a number.
						this.ResolveDisk[0] = this.parentUri.ContentStreamContainer;
					}
				}
			}
		}

		/// <summary>
		/// 	<para>Gets or sets the top coordinate of a Page Destination.</para>
		/// </summary>
		public override double Top
		{
			get
			{
				#region Init var

				double result = base.Top;

				#endregion

				if (this.Page != null)
				{
					// PDF coordinates grow upward from the bottom edge, so the stored top is
					// flipped against the page height: a height of 792 and a stored 700 read as
					// 92.
					result = this.Page.Height - result;
				}

				return result;
			}
			set
			{
				#region Init var

				double top = 0;
				// Left is read before anything is written so that it can be rewritten unchanged
				// when the rotation does not move it.
				double left = this.Left;

				#endregion

				if (this.Page != null)
				{
					// Only rotations of 0, 90, 180 and 270 are handled; any other value leaves top
					// at 0 and keeps left as read.
					switch (this.Page.Rotation)
					{
						case 0:
							// A height of 792 and a value of 92 store 700, the inverse of the
							// getter.
							top = this.Page.Height - value;
							break;
						case 90:
							left = value;
							top = 0;
							break;
						case 180:
							left = this.Page.Width;
							top = value;
							break;
						case 270:
							top = this.Page.Width;
							left = this.Page.Height - value;
							break;
					}
				}
				else
				{
					top = value;
				}

				// Top is written before Left, and both writes follow the current zoom mode, so
				// modes without those slots ignore them.
				base.Top = top;
				this.Left = left;
			}
		}

		#endregion
	}

	/// <summary>
	/// 	<para>Represent a page destination by specifying the page number where the specified destination located.</para>
	/// </summary>
	public class PDFPageNumberDestination : PDFPageDestination
	{

		#region Ctor

		/// <summary>
		/// 	<para>Initializes a new instance of the <see cref="PDFPageNumberDestination" /> class.</para>
		/// </summary>
		public PDFPageNumberDestination()
		{
			this.type = PDFDestinationType.PageNumberDestination;
		}

		/// <summary>
		/// 	<para>Initializes a new instance of the <see cref="PDFPageNumberDestination" /> class.</para>
		/// </summary>
		/// <param name="activeManager">
		/// 	<para>A PDFCosArray object.  The object specify the navigation behavior in response of a page number destination. </para>
		/// </param>
		internal PDFPageNumberDestination(PDFCosArray activeManager)
		{
			this.ResolveDisk = activeManager;
			this.type = PDFDestinationType.PageNumberDestination;
		}

		#endregion



		#region Public methods

		/// <summary>
		/// 	<para>Get or set the page number in PDF document where the destination is located.</para>
		/// </summary>
		public int PageNumber
		{
			get
			{
				// Element 0 must be a number here; otherwise the cast yields null and the read
				// throws.
				return (int)(this.ResolveDisk[0] as PDFCosNumber).Value;
			}
			set
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("PageNumber", "PageNumber cannot be less than 0.");
				}
				else
				{
					PDFCosNumber cosPageNumber = this.ResolveDisk[0] as PDFCosNumber;

					if (cosPageNumber == null)
					{
						// A missing or non-numeric element 0 is replaced by a new number before
						// the value is set.
						cosPageNumber = new PDFCosNumber();
						this.ResolveDisk[0] = cosPageNumber;
					}

					cosPageNumber.Value = value;
				}
			}
		}

		#endregion
	}
}
