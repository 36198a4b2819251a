/*
 * Holds the options for a print job as mutable properties. The defaults are fit-to-printer-margins
 * scaling, a one-by-one rows-and-columns grid and auto-rotation on. Rows and Columns are the only
 * validating setters. PrinterSettings is fixed at construction and has no setter.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace GARSALIX.Components.PDFRender4NET.Printing
{
	public class PDFPrintSettings
	{
		private double penAdjust;

		private bool downscaleLargeImages;

		private string printRanges;

		private string documentName;

		private PrinterSettings printerSettings;

		private double bitmapPrintResolution;

		private Color bitmapTransparentColor;

		private PageScaling pageScaling = PageScaling.FitToPrinterMargins;

		private int rows = 1;

		private int columns = 1;

		private bool autoRotate = true;

		private PaperSize paperSize;

		private PaperSource paperSource;

		public double PenAdjust
		{
			get
			{
				return this.penAdjust;
			}
			set
			{
				this.penAdjust = value;
			}
		}

		public bool DownscaleLargeImages
		{
			get
			{
				return this.downscaleLargeImages;
			}
			set
			{
				this.downscaleLargeImages = value;
			}
		}

		public string PrintRanges
		{
			get
			{
				return this.printRanges;
			}
			set
			{
				this.printRanges = value;
			}
		}

		public string DocumentName
		{
			get
			{
				return this.documentName;
			}
			set
			{
				this.documentName = value;
			}
		}

		public PrinterSettings PrinterSettings
		{
			get
			{
				return this.printerSettings;
			}
		}

		public double BitmapPrintResolution
		{
			get
			{
				return this.bitmapPrintResolution;
			}
			set
			{
				this.bitmapPrintResolution = value;
			}
		}

		public Color BitmapTransparentColor
		{
			get
			{
				return this.bitmapTransparentColor;
			}
			set
			{
				this.bitmapTransparentColor = value;
			}
		}

		public PageScaling PageScaling
		{
			get
			{
				return this.pageScaling;
			}
			set
			{
				this.pageScaling = value;
			}
		}

		public int Rows
		{
			get
			{
				return this.rows;
			}
			set
			{
				if (value >= 1)
				{
					this.rows = value;
				}
				else
				{
					// The throw comes before any assignment, so an invalid value leaves the
					// previous count in place, which is 1 by default.
					throw new ArgumentOutOfRangeException("Rows", value, "Rows cannot be less than 1");
				}
			}
		}

		public int Columns
		{
			get
			{
				return this.columns;
			}
			set
			{
				if (value >= 1)
				{
					this.columns = value;
				}
				else
				{
					throw new ArgumentOutOfRangeException("Columns", value, "Columns cannot be less than 1");
				}
			}
		}

		public bool AutoRotate
		{
			get
			{
				return this.autoRotate;
			}
			set
			{
				this.autoRotate = value;
			}
		}

		public PaperSize PaperSize
		{
			get
			{
				return this.paperSize;
			}
			set
			{
				this.paperSize = value;
			}
		}

		public PaperSource PaperSource
		{
			get
			{
				return this.paperSource;
			}
			set
			{
				this.paperSource = value;
			}
		}

		/// <summary>
		/// Passes null, so PrinterSettings is null for instances built this way.
		/// </summary>
		public PDFPrintSettings() : this(null)
		{
		}

		/// <summary>
		/// Paper size, paper source, print ranges and document name stay null. The zero and
		/// Color.Empty assignments equal the fields' default values.
		/// </summary>
		public PDFPrintSettings(PrinterSettings printerSettings)
		{
			this.printerSettings = printerSettings;
			this.bitmapTransparentColor = Color.Empty;
			this.bitmapPrintResolution = 0.0;
			this.penAdjust = 0.0;
		}
	}
}
