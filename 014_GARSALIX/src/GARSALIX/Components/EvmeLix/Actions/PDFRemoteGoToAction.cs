/*
 * Points a go-to action at a page in another PDF file named by /F. Loading parses /D as the local
 * go-to action does, but wraps arrays in PDFRemotePageDestination. Executing reads /D afresh and
 * dispatches on its type: an array navigates directly, while a string is first resolved through a
 * name tree into an array. Navigation switches the document to FileName when that file exists,
 * then sets a clamped page number.
 */
namespace GARSALIX.Components.EvmeLix.Actions
{
	using App.Pdf;
	using GARSALIX.Components.PDFEngine.PDFObjects;
	using System;
	using System.Collections.Generic;
	using System.Text;
	using System.IO;

	public class PDFRemoteGoToAction : PDFAction
	{
		private string destinationName;
		/// <summary>
		/// When set through the Destination property, this is written to /D, and null removes /D;
		/// DestinationName is only filled from /D at load.
		/// </summary>
		private PDFRemotePageDestination destination;

		/// <summary>
		///		PDFRemoteGoToAction Constructor
		/// </summary>
		public PDFRemoteGoToAction()
		{
			this.GetDictionary()["/S"] = new PDFName("/GoToR");

			this.actionType = PDFActionType.RemoteGoTo;
		}

		internal PDFRemoteGoToAction(PDFDictionary actionDictionary)
			: base(actionDictionary)
		{
			this.actionType = PDFActionType.RemoteGoTo;

			PDFArray destinationArray = actionDictionary["/D"] as PDFArray;
			if (destinationArray != null)
			{
				this.destination = new PDFRemotePageDestination(destinationArray);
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
		public PDFRemotePageDestination Destination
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

		/// <summary>
		///		Name of the PDF file to go to.
		/// </summary>
		public string FileName
		{
			get
			{
				string str = "";
				PDFDictionary fileSpec = this.GetDictionary().GetDictionary("/F", null);
				if (fileSpec != null)
				{
					str = fileSpec.GetText("/F", "");
				}
				else
				{
					str = this.GetDictionary().GetText("/F", "");
				}
				return str;
			}
			set
			{
				// Unlike the launch action's setter, this writes only the /Filespec dictionary
				// under /F, creating it when absent, and touches no /Win entry.
				PDFDictionary fileSpec = this.GetDictionary().GetDictionary("/F", null);
				if (fileSpec == null)
				{
					fileSpec = new PDFDictionary();
					fileSpec.SetNameEntry("/Type", "/Filespec");

					this.GetDictionary()["/F"] = fileSpec;
				}
				fileSpec.SetString("/F", value);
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
				return;
			}
			PDFName name = destinationObject as PDFName;
			if (name != null)
			{
				this.GoToNameDestination(name, document, pageView);
			}
		}

		private void GoToExplicitDestination(PDFArray destinationArray, PDFDocument document, PDFPageView pageView)
		{
			// Only a numeric first element sets the page; any other form, such as an indirect page
			// object, leaves page 0.
			int pageIndex = 0;
			PDFNumber pageNumber = destinationArray[0] as PDFNumber;
			if (pageNumber != null)
			{
				pageIndex = (int)pageNumber.Value;
			}

			// FilePath is switched only when FileName names an existing file, which is resolved
			// against the process working directory when the path is relative. The clamp below
			// reads PageCount after any switch.
			if (File.Exists(this.FileName))
			{
				document.FilePath = this.FileName;
			}

			if (pageIndex < 0)
			{
				pageIndex = 0;
			}
			// Clamps into range: with 10 pages, [15 /Fit] gives 9 and [-3 /Fit] gives 0. A
			// document with 0 pages leaves -1.
			if (pageIndex >= document.PageCount)
			{
				pageIndex = document.PageCount - 1;
			}

			// Only the page changes; the view kind and any coordinates in the array are ignored.
			pageView.PageNumber = pageIndex;
		}

		private void GoToNamedDestination(PDFString nameString, PDFDocument document, PDFPageView pageView)
		{
			string text = nameString.Value;
			// The lookup runs against the file loaded now, before GoToExplicitDestination may
			// switch FilePath.
			PDFArray destinationArray = PdfNameTreeReader.FindDestinationArray(document.GetPdfFile().GetCatalog(), text);
			if (destinationArray != null)
			{
				this.GoToExplicitDestination(destinationArray, document, pageView);
			}
		}

		private void GoToNameDestination(PDFName name, PDFDocument document, PDFPageView pageView)
		{
		}
	}
}
