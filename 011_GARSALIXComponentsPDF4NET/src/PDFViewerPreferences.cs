using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET
{
    /// <summary>
    /// Provides document visualization preferences.
    /// </summary>
    /// <remarks>
    /// <para>
    /// These preferences tell a viewer application how the document should be
    /// displayed and printed. New preferences can be created and assigned
    /// to the document.
    /// </para>
    /// </remarks>
    public class PDFViewerPreferences
    {
        // COS dictionary corresponding to the current viewer preferences.
        private PDFCosDictionary cosDictionary;

        /// <summary>
        /// Creates new interactive viewer preferences.
        /// </summary>
        public PDFViewerPreferences()
            : this(new PDFCosDictionary())
        {
 
        }

        /// <summary>
        /// Creates new interactive viewer preferences taken from the
        /// existing COS document.
        /// </summary>
        /// <param name="cosDictionary">COS dictionary.</param>
        internal PDFViewerPreferences(PDFCosDictionary cosDictionary)
        {
            // The dictionary is held by reference, so every setter edits the dictionary it was
            // built from.
            this.cosDictionary = cosDictionary;
        }

        /// <summary>
        /// Gets underlyng COS dictionary corresponding to the current
        /// viewer preferences.
        /// </summary>
        /// <remarks>
        /// This dictionary is referenced from the ViewerPreferences entry in the document
        /// catalog.
        /// </remarks>
        public PDFCosDictionary CosDictionary
        {
            // Exposed publicly, so callers can also edit entries that have no property here.
            get { return this.cosDictionary; }
        }

        /// <summary>
        /// Gets/sets value indicating whether to hide the viewer application's
        /// tool bars when the document is active.
        /// </summary>
        /// <remarks>
        /// false - Do not hide the viewer application's tool bars.
        /// </remarks>
        public bool HideToolbar
        {
            get 
            {
                // A missing entry reads as false. Setting false writes an explicit false entry
                // rather than removing the key.
                return this.cosDictionary.GetKeyValueAsBool(PDFNames.HideToolbar, false); 
            }
            set 
            { 
                this.cosDictionary[PDFNames.HideToolbar] = 
                    new PDFCosBoolean(value);
            }
        }

        /// <summary>
        /// Gets/sets value indicating whether to hide the viewer application's
        /// menu bar when the document is active.
        /// </summary>
        /// <remarks>
        /// false - Do not hide the viewer application's menu bar.
        /// </remarks>
        public bool HideMenubar
        {
            get
            {
                return this.cosDictionary.GetKeyValueAsBool(PDFNames.HideMenubar, false);
            }
            set
            {
                this.cosDictionary[PDFNames.HideMenubar] =
                    new PDFCosBoolean(value);
            }
        }

        /// <summary>
        /// Gets/sets value indicating whether to hide user interface elements
        /// in the document's window (such as scroll bars and control/navigation
        /// bars), leaving only the document's contents displayed.
        /// </summary>
        /// <remarks>
        /// false - Do not hide user interface elements in the document's window
        /// </remarks>
        public bool HideWindowUI
        {
            get
            {
                return this.cosDictionary.GetKeyValueAsBool(
                    PDFNames.HideWindowUI, false);
            }
            set
            {
                this.cosDictionary[PDFNames.HideWindowUI] =
                    new PDFCosBoolean(value);
            }
        }

        /// <summary>
        /// Gets/sets value indicating whether to resize the document's
        /// window to fit the size of its first displayed page.
        /// </summary>
        /// <remarks>
        /// false - Do not resize the document's window to fit the size
        /// of its first displayed page.
        /// </remarks>
        public bool FitWindow
        {
            get
            {
                return this.cosDictionary.GetKeyValueAsBool(PDFNames.FitWindow, false);
            }
            set
            {
                this.cosDictionary[PDFNames.FitWindow] =
                    new PDFCosBoolean(value);
            }
        }

        /// <summary>
        /// Gets/sets value indicating whether to position the document's window
        /// in the center of the screen.
        /// </summary>
        /// <remarks>
        /// false - Do not position the document’s window in the center
        /// of the screen.
        /// </remarks>
        public bool CenterWindow
        {
            get
            {
                return this.cosDictionary.GetKeyValueAsBool(PDFNames.CenterWindow, false);
            }
            set
            {
                this.cosDictionary[PDFNames.CenterWindow] =
                    new PDFCosBoolean(value);
            }
        }

        /// <summary>
        /// Gets/sets value indicating whether the window's title bar should
        /// display the document title taken from the Title entry of the
        /// document information dictionary.
        /// </summary>
        public bool DisplayDocumentTitle
        {
            get
            {
                return this.cosDictionary.GetKeyValueAsBool(PDFNames.DisplayDocTitle, false);
            }
            set
            {
                this.cosDictionary[PDFNames.DisplayDocTitle] =
                    new PDFCosBoolean(value);
            }
        }

        /// <summary>
        /// Gets/sets a value indicating how to display the document on exiting
        /// full screen mode.
        /// </summary>
        public PDFDisplayMode NonFullScreenPageMode
        {
            get 
            {
                // A missing or unrecognised name falls back to UseNone.
                PDFDisplayMode pageMode = PDFDisplayMode.UseNone;
                string name = 
                    this.cosDictionary.GetKeyValueAsString(
                    PDFNames.NonFullScreenPageMode, "UseNone").TrimStart('/');
                if (name == "UseNone")
                {
                    pageMode = PDFDisplayMode.UseNone;
                }
                else if (name == "UseOutlines")
                {
                    pageMode = PDFDisplayMode.UseOutlines;
                }
                else if (name == "UseThumbs")
                {
                    pageMode = PDFDisplayMode.UseThumbs;
                }
                else if (name == "FullScreen")
                {
                    pageMode = PDFDisplayMode.FullScreen;
                }
                else if (name == "UseOC")
                {
                    pageMode = PDFDisplayMode.UseOC;
                }
                else if (name == "UseAttachments")
                {
                    pageMode = PDFDisplayMode.UseAttachments;
                }
                return pageMode;
            }
            set
            {
                // The entry is written only when it differs from the current reading. Setting
                // UseNone on a missing entry therefore leaves the dictionary untouched. The stored
                // name comes from the enum member name, so UseOutlines is written as
                // "/UseOutlines" and the member names must match the names the getter compares
                // against.
                if (NonFullScreenPageMode != value)
                {
                    this.cosDictionary[PDFNames.NonFullScreenPageMode] =
                        new PDFCosName("/" + value.ToString());
                }
            }
        }

        /// <summary>
        /// Gets/sets the page scaling option to be selected when the print
        /// dialog is displayed.
        /// </summary>
        public PDFPrintScaling PrintScaling
        {
            get
            {
                // A missing or unrecognised name reads as AppDefault.
                PDFPrintScaling printScaling = PDFPrintScaling.AppDefault;
                string name =
                    this.cosDictionary.GetKeyValueAsString(
                    PDFNames.PrintScaling, "AppDefault").TrimStart('/');
                if (name == "AppDefault")
                {
                    printScaling = PDFPrintScaling.AppDefault;
                }
                else if (name == "None")
                {
                    printScaling = PDFPrintScaling.None;
                }
                return printScaling;
            }
            set
            {
                // As with the page mode, nothing is written when the value already matches, and
                // the name comes from the enum member, for example "/None".
                if (PrintScaling != value)
                {
                    this.cosDictionary[PDFNames.PrintScaling] =
                        new PDFCosName("/" + value.ToString());
                }
            }
        }

        /// <summary>
        /// Get/sets a value indicating the paper handling option
        /// to be used when printing the file from print dialog.
        /// </summary>
        public PDFDuplexPrinting DuplexPrinting
        {
            get
            { 
                // A missing or unrecognised Duplex name reads as None.
                PDFDuplexPrinting dulPrinting = PDFDuplexPrinting.None;
                string name =
                    this.cosDictionary.GetKeyValueAsString(
                    PDFNames.Duplex, "None").TrimStart('/');
                if (name == "None")
                {
                    dulPrinting = PDFDuplexPrinting.None;
                }
                else if (name == "Simplex")
                {
                    dulPrinting = PDFDuplexPrinting.Simplex;
                }
                else if (name == "DuplexFlipLongEdge")
                {
                    dulPrinting = PDFDuplexPrinting.DuplexFlipLongEdge;
                }
                else if (name == "DuplexFlipShortEdge")
                {
                    dulPrinting = PDFDuplexPrinting.DuplexFlipShortEdge;
                }
                return dulPrinting;
            }
            set
            {
                if (DuplexPrinting != value)
                {
                    // None removes the entry by assigning null instead of writing a "/None" name;
                    // the getter reads a missing entry as None as well.
                    if (value == PDFDuplexPrinting.None)
                    {
                        this.cosDictionary[PDFNames.Duplex] = null;
                    }
                    else
                    {
                        this.cosDictionary[PDFNames.Duplex] =
                        new PDFCosName("/" + value.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Gets/sets a value indicating whether the PDF pages' media size should
        /// be used to select the input paper tray, based on matching the size of
        /// the pages with the size of the paper in each of the input trays.
        /// </summary>
        public bool PickTrayByPDFSize
        {
            get
            {
                return this.cosDictionary.GetKeyValueAsBool(
                    PDFNames.PickTrayByPDFSize, false);
            }
            set
            {
                this.cosDictionary[PDFNames.PickTrayByPDFSize] =
                    new PDFCosBoolean(value);
            }
        }

        /// <summary>
        /// Gets/sets a value indicating the page numbers that should be pre-selected
        /// when the Print dialog box opens the PDF file.
        /// </summary>
        /// <remarks>
        /// <para>
        /// The pre-selected print ranges are specified by an array of zero-based
        /// numbers(alternating between the start of a range and the end of a range).
        /// This overrides the default print range, which emulates "All".
        /// </para>
        /// </remarks>
        public int[] PrintPageRange
        {
            get 
            {
                // null means the entry is absent, not an empty range.
                int[] printPageRange = null;
                PDFCosArray cosPrintRange =
                    this.cosDictionary[PDFNames.PrintPageRange] as PDFCosArray;
                if (cosPrintRange != null)
                {
                    printPageRange = cosPrintRange.ExtractDrive();
                }
                return printPageRange;
            }
            set
            {
                if (value == null)
                {
                    // Assigning null removes the entry, which restores the viewer's default range.
                    this.cosDictionary[PDFNames.PrintPageRange] = null;
                }
                else
                {
                    // Values alternate start and end, so the length must be even. {0, 4, 7} is
                    // rejected; {0, 4, 7, 9} gives the two ranges 0–4 and 7–9. An empty array is
                    // accepted.
                    if ((value.Length % 2) == 1)
                    {
                        throw new ArgumentException("The array length is invalid");
                    }
                    this.cosDictionary[PDFNames.PrintPageRange] =
                        new PDFCosArray(value);
                }
            }
        }

        /// <summary>
        /// Gets/sets a value indicating the number of copies to be printed.
        /// </summary>
        public int NumberOfCopies
        {
            get 
            { 
                // A missing entry reads as 1 copy.
                return this.cosDictionary.PrintSolution("NumCopies", 1); 
            }
            set 
            { 
                // No range check is done, so zero or negative counts are written as given.
                this.cosDictionary[PDFNames.NumCopies] = 
                    new PDFCosNumber(value); 
            }
        }
    }
}
