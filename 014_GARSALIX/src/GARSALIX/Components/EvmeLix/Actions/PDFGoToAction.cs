/*
 * Moves a page view to a destination inside the current document. Loading reads /D either as an
 * explicit array, wrapped in a PDFPageDestination, or as a name string kept in DestinationName.
 * Executing reads /D afresh from the dictionary and resolves a name through the catalog's name
 * tree into an array. It then turns the array's page reference and view kind into a page change, a
 * scroll to a point or a zoom to a rectangle.
 */
namespace GARSALIX.Components.EvmeLix.Actions
{
	using App.Pdf;
	using GARSALIX.Components.PDFEngine.PDFObjects;
	using System;
	using System.Collections.Generic;

	public class PDFGoToAction : PDFAction
	{
		private string destinationName;
		/// <summary>
		/// The Destination setter mirrors this field into /D, and setting null removes /D;
		/// DestinationName has no such link, so changing it does not alter what ExecuteAction
		/// navigates to.
		/// </summary>
		private PDFPageDestination destination;

		/// <summary>
		///		PDFGoToAction Constructor
		/// </summary>
		public PDFGoToAction()
		{
			this.GetDictionary()["/S"] = new PDFName("/GoTo");

			this.actionType = PDFActionType.GoTo;
		}
		
		internal PDFGoToAction(PDFDictionary actionDictionary)
			: base(actionDictionary)
		{
			this.actionType = PDFActionType.GoTo;
			
			PDFArray destinationArray = actionDictionary["/D"] as PDFArray;
			if (destinationArray != null)
			{
				this.destination = new PDFPageDestination(destinationArray);
				// Returning here leaves destinationName null whenever /D is an array.
				return;
			}
			PDFString nameString = actionDictionary["/D"] as PDFString;
			if (nameString != null)
			{
				this.destinationName = nameString.Value;
			}
		}

		/// <summary>
		///		Name of the destination.
		/// </summary>
		public string DestinationName
		{
			get { return this.destinationName; }
			internal set { this.destinationName = value; }
		}

		/// <summary>
		///		Destination within the PDF document.
		/// </summary>
		public PDFPageDestination Destination
		{
			get { return this.destination; }
			set
			{
				if (this.destination == value)
				{
					return;
				}
				this.destination = value;
				if (this.destination == null)
				{
					this.GetDictionary().RemoveEntry("/D");
					return;
				}
				this.GetDictionary()["/D"] = this.destination.DestinationArray;
			}
		}

		protected override void ExecuteAction(PDFDocument document, PDFPageView pageView)
		{
			PDFObject destinationObject = base.GetDictionary()["/D"];
			if (destinationObject != null)
			{
				this.GoToDestination(destinationObject, document, pageView);
			}
		}

		private void GoToDestination(PDFObject destinationObject, PDFDocument document, PDFPageView pageView)
		{
			PDFArray destinationArray = destinationObject as PDFArray;
			if (destinationArray != null)
			{
				this.GoToExplicitDestination(destinationArray, document, pageView);
				return;
			}
			PDFString nameString = destinationObject as PDFString;
			if (nameString != null)
			{
				this.GoToNamedDestination(nameString, document, pageView);
			}
		}

		private void GoToExplicitDestination(PDFArray destinationArray, PDFDocument document, PDFPageView pageView)
		{
			// -1 marks an unresolved page. The first array element is either an indirect page
			// object, looked up in the file's page list, or a number taken directly as the
			// zero-based page index.
			int pageIndex = -1;
			PDFCosObject pageObject = destinationArray[0] as PDFCosObject;
			if (pageObject != null)
			{
				pageIndex = document.GetPdfFile().Pages.IndexOf(pageObject);
			}
			else
			{
				PDFNumber pageNumber = destinationArray[0] as PDFNumber;
				if (pageNumber != null)
				{
					pageIndex = (int)pageNumber.Value;
				}
			}
			if (pageIndex != -1 && pageIndex < document.PageCount && pageView != null)
			{
				string text = destinationArray[1].ToString();
				// Falls back to only changing the page unless the view kind carries enough
				// operands: /XYZ needs at least 4 elements, /FitH and /FitBH at least 3, and /FitR
				// at least 6. Every other kind, such as /Fit, always takes this branch; for
				// example, [page /XYZ 72] has length 3 and only sets PageNumber.
				if (((!(text == "/XYZ") || destinationArray.Length <= 3) && ((!(text == "/FitH") && !(text == "/FitBH")) || destinationArray.Length <= 2)) && (text != "/FitR" || destinationArray.Length <= 5))
				{
					pageView.PageNumber = pageIndex;
				}
				else
				{        
					if (text == "/XYZ")
					{
						PDFNumber leftNumber = destinationArray[2] as PDFNumber;
						// A missing or non-numeric left or top operand, such as PDF null, falls
						// back to 0 and 792 respectively.
						double left = (leftNumber != null) ? ((float)leftNumber.Value) : 0f;
						PDFNumber topNumber = destinationArray[3] as PDFNumber;
						double top = (topNumber != null) ? ((float)topNumber.Value) : 792f;
						pageView.EnsurePageVisible(pageIndex, new PDFPoint(left, top));
					}
					if (text == "/FitH" || text == "/FitBH")
					{
						PDFNumber topNumber = destinationArray[2] as PDFNumber;
						double top = (topNumber != null) ? ((float)topNumber.Value) : 792f;
						pageView.EnsurePageVisible(pageIndex, new PDFPoint(0.0, top));
					}
					if (text == "/FitR")
					{
						double left = (destinationArray[2] as PDFNumber).Value;
						double bottom = (destinationArray[3] as PDFNumber).Value;
						double right = (destinationArray[4] as PDFNumber).Value;
						double top = (destinationArray[5] as PDFNumber).Value;
						Graphics.PDFRectangle rectangle = new Graphics.PDFRectangle(left, bottom, right, top);
						pageView.ZoomToPDFRectangle(pageIndex, rectangle);
					}
				}
			}
		}

		private void GoToNamedDestination(PDFString nameString, PDFDocument document, PDFPageView pageView)
		{
			string text = nameString.Value;
			// A name not found in the catalog's name tree leaves the view unchanged.
			PDFArray destinationArray = PdfNameTreeReader.FindDestinationArray(document.GetPdfFile().GetCatalog(), text);
			if (destinationArray != null)
			{
				this.GoToExplicitDestination(destinationArray, document, pageView);
			}
		}
	}
}
