#region Using Directives

using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

#endregion

namespace GARSALIX.Components.PDF4NET
{
	/// <summary>
	/// Class defining the PDFViewerPreferences(ViewerPreferences)
	/// </summary>
	public class PDFViewerPreferences
	{
		#region Fields

		private PDFCosDictionary cosObject;

		#endregion

		#region Construction

		/// <summary>
		/// Default constructor of the PDFViewerPreferences.
		/// </summary>
		public PDFViewerPreferences() : this(new PDFCosDictionary())
		{
		}

		/// <summary>
		/// Constructor to create a viewer preferences from a specified dictionary.
		/// </summary>
		/// <param name="dictionary">An viewer object</param>
		internal PDFViewerPreferences(PDFCosDictionary dictionary)
		{
			cosObject = dictionary;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Exposes the dictionary of the viewer preferences.
		/// </summary>
		public PDFCosDictionary CosDictionary
		{
			get
			{
				return cosObject;
			}
		}

		/// <summary>
		/// Gets or sets whether the flag of the Hide Toolbar property.
		/// </summary>
		public bool HideToolbar
		{
			get
			{
                // A missing entry reads as false. The setter always writes an explicit entry, even
                // for false, so it never removes the key.
                return cosObject.GetKeyValueAsBool(PDFNames.HideToolbar, false);
			}
			set
			{
				cosObject[PDFNames.HideToolbar] = new PDFCosBoolean(value);
			}
		}

		/// <summary>
		/// Gets or sets whether the flag of the Hide Menubar property.
		/// </summary>
		public bool HideMenubar
		{
			get
			{
                return cosObject.GetKeyValueAsBool(PDFNames.HideMenubar, false);
			}
			set
			{
				cosObject[PDFNames.HideMenubar] = new PDFCosBoolean(value);
			}
		}

		/// <summary>
		/// Gets or sets whether the flag of the Hide Window UI property.
		/// </summary>
		public bool HideWindowUI
		{
			get
			{
                return cosObject.GetKeyValueAsBool(PDFNames.HideWindowUI, false);
			}
			set
			{
				cosObject[PDFNames.HideWindowUI] = new PDFCosBoolean(value);
			}
		}

		/// <summary>
		/// Gets or sets whether the flag of the Fit Window property.
		/// </summary>
		public bool FitWindow
		{
			get
			{
                return cosObject.GetKeyValueAsBool(PDFNames.FitWindow, false);
			}
			set
			{
				cosObject[PDFNames.FitWindow] = new PDFCosBoolean(value);
			}
		}

		/// <summary>
		///Gets or sets whether the flag of the Center Window property.
		/// </summary>
		public bool CenterWindow
		{
			get
			{
                return cosObject.GetKeyValueAsBool(PDFNames.CenterWindow, false);
			}
			set
			{
				cosObject[PDFNames.CenterWindow] = new PDFCosBoolean(value);
			}
		}

		/// <summary>
		/// Gets or sets whether the flag of the Display Doc Title property.
		/// </summary>
		public bool DisplayDocumentTitle
		{
			get
			{
                return cosObject.GetKeyValueAsBool(PDFNames.DisplayDocTitle, false);
			}
			set
			{
				cosObject[PDFNames.DisplayDocTitle] = new PDFCosBoolean(value);
			}
		}

		/// <summary>
		/// Gets or sets the PDF Display mode to be used when a full screen option is not specified.
		/// </summary>
		public PDFDisplayMode NonFullScreenPageMode
		{
			get
			{
				PDFDisplayMode displayMode = PDFDisplayMode.UseNone;

                // A missing entry or an unrecognised name reads as UseNone, so the dictionary's
                // contents cannot be told apart from an explicit /UseNone.
                string nfsPageMode = cosObject.GetKeyValueAsString(PDFNames.NonFullScreenPageMode, @"/UseNone");

				if (nfsPageMode == "/UseNone")
					displayMode = PDFDisplayMode.UseNone;
				else if (nfsPageMode == "/UseOutlines")
				displayMode = PDFDisplayMode.UseOutlines;
				else if (nfsPageMode == "/UseThumbs")
				displayMode = PDFDisplayMode.UseThumbs;
				else if (nfsPageMode == "/FullScreen")
				displayMode = PDFDisplayMode.FullScreen;
				else if (nfsPageMode == "/UseOC")
				displayMode = PDFDisplayMode.UseOC;
				else if (nfsPageMode == "/UseAttachments")
				displayMode = PDFDisplayMode.UseAttachments;

				return displayMode;
			}
			set
			{
				// The write is skipped when the value already reads back equal. Setting UseNone on
				// a dictionary without the entry therefore adds nothing.
				if (NonFullScreenPageMode != value)
				{
					// The PDF name is built from the enum member's name, so each member name must
					// match its PDF name exactly.
					cosObject[PDFNames.NonFullScreenPageMode] = new PDFCosName(@"/" + value.ToString());
				}
			}
		}

		/// <summary>
		/// Gets or sets the print scaling to be requested by the viewer when it prints a given file. 
		/// </summary>
		public PDFPrintScaling PrintScaling
		{
			get
			{
				PDFPrintScaling printScaling = PDFPrintScaling.AppDefault;

                // A missing or unrecognised entry reads as AppDefault.
                string printScalingString = cosObject.GetKeyValueAsString(PDFNames.PrintScaling, @"/AppDefault");
				switch (printScalingString)
				{
					case "/AppDefault":
						printScaling = PDFPrintScaling.AppDefault;
						break;
					case "/None":
						printScaling = PDFPrintScaling.None;
						break;
				}

				return printScaling;
			}
			set
			{
				// The write is skipped when the value already reads equal. As with the page mode,
				// the name comes from the enum member's name, so AppDefault on an empty dictionary
				// writes nothing.
				if (PrintScaling != value)
				{
					cosObject[PDFNames.PrintScaling] = new PDFCosName(@"/" + value.ToString());
				}
			}
		}

		/// <summary>
		/// Gets or sets the duplex printing option to use when printing a file from the print dialog.
		/// </summary>
		public PDFDuplexPrinting DuplexPrinting
		{
			get
			{
				PDFDuplexPrinting duplex = PDFDuplexPrinting.None;

                // A missing or unrecognised entry reads as None.
                string duplexString = cosObject.GetKeyValueAsString(PDFNames.Duplex, @"/None");

				if (duplexString == "/None")
					duplex = PDFDuplexPrinting.None;
				else if (duplexString == "/Simplex")
				duplex = PDFDuplexPrinting.Simplex;
				else if (duplexString == "/DuplexFlipLongEdge")
				duplex = PDFDuplexPrinting.DuplexFlipLongEdge;
				else if (duplexString == "/DuplexFlipShortEdge")
				duplex = PDFDuplexPrinting.DuplexFlipShortEdge;
				
				return duplex;
			}
			set
			{
				if (DuplexPrinting != value)
				{
					// None is stored by clearing the entry instead of writing /None. The getter
					// maps a missing entry back to None, so the round trip holds.
					if (value == PDFDuplexPrinting.None)
					{
						cosObject[PDFNames.Duplex] = null;
					}
					else
					{
						cosObject[PDFNames.Duplex] = new PDFCosName(@"/" + value.ToString());
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the tray selection behavior according to the page size.
		/// </summary>
        public bool PickTrayByPDFSize
		{
			get
			{
                return cosObject.GetKeyValueAsBool(PDFNames.PickTrayByPDFSize, false);
			}
			set
			{
				cosObject[PDFNames.PickTrayByPDFSize] = new PDFCosBoolean(value);
			}
		}

		/// <summary>
		/// Gets or sets the page range for printing. 
		/// </summary>
		public int[] PrintPageRange
		{
			get
			{
				int[] iArray = null;

                // The value is null when the entry is missing or is not an array.
                PDFCosArray pageRange = cosObject[PDFNames.PrintPageRange] as PDFCosArray;
				if (pageRange != null)
				{
					iArray = pageRange.ExtractIcon();
				}

				return iArray;
			}
			set
			{
				// Null clears the entry, so a later read also returns null.
				if (value == null)
				{
					cosObject[PDFNames.PrintPageRange] = null;
				}
				else if (value.Length % 2 != 0)
				{
					throw new ArgumentException("PrintPageRange array must have an even number of elements.");
				}
				else
				{
					cosObject[PDFNames.PrintPageRange] = new PDFCosArray(value);
				}
			}
		}

		/// <summary>
		/// Gets or sets the number of copies to be printed when the print dialog is opened for this file.
		/// </summary>
        public int NumberOfCopies
		{
			get
			{
                // Reads 1 when /NumCopies is absent.
                return cosObject.RegisterWindow("/NumCopies", 1);
			}
			set
			{
				// Any integer is stored as given, including zero or negative counts.
				cosObject[PDFNames.NumCopies] = new PDFCosNumber(value);
			}
		}
		#endregion
	}
}
