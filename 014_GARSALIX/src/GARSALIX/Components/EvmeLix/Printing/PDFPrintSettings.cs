/*
 * Holds the options for printing a PDF document: scaling, a rows-by-columns page grid, rotation,
 * bitmap handling, page ranges, paper and printer settings. Every property is a plain get/set
 * except Rows and Columns, which reject values below 1, and PrinterSettings, which only the
 * constructor sets.
 */
namespace GARSALIX.Components.EvmeLix.Printing
{
	using System;
	using System.Drawing;
	using System.Drawing.Printing;
	using System.Runtime.CompilerServices;

	public class PDFPrintSettings
	{
		public PDFPrintSettings() : this(null)
		{
		}

		/// <summary>
		/// Defaults are fit to printer margins, a 1 by 1 grid, auto-rotate on, no bitmap
		/// transparent color, and zero for bitmap print resolution and pen adjust. printerSettings
		/// may be null, as the parameterless constructor passes; PaperSize, PaperSource,
		/// PrintRanges and DocumentName start null and DownscaleLargeImages false.
		/// </summary>
		public PDFPrintSettings(PrinterSettings printerSettings)
		{
			this.pageScaling = PageScaling.FitToPrinterMargins;
			this.rows = 1;
			this.columns = 1;
			this.autoRotate = true;
			this.printerSettings = printerSettings;
			this.bitmapTransparentColor = Color.Empty;
			this.bitmapPrintResolution = 0.0;
			this.penAdjust = 0.0;
		}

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
				// A value below 1 throws ArgumentOutOfRangeException and keeps the current count,
				// so with the default of 1 the grid always has at least one row.
				if (value < 1)
				{
					throw new ArgumentOutOfRangeException("Rows", value, "Rows cannot be less than 1");
				}
				this.rows = value;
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
				// Same lower bound as Rows; e.g. 2 rows by 3 columns is accepted, while 0 columns
				// throws.
				if (value < 1)
				{
					throw new ArgumentOutOfRangeException("Columns", value, "Columns cannot be less than 1");
				}
				this.columns = value;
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

		private double penAdjust;

		private bool downscaleLargeImages;

		private string printRanges;

		private string documentName;

		private PrinterSettings printerSettings;

		private double bitmapPrintResolution;

		private Color bitmapTransparentColor;

		private PageScaling pageScaling;

		private int rows;

		private int columns;

		private bool autoRotate;

		private PaperSize paperSize;

		private PaperSource paperSource;
	}
}
