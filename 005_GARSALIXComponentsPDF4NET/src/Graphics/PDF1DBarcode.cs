using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Exceptions;
using GARSALIX.Components.PDF4NET.Core.Security;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// The abstract base class of all 1D barcode types.
	/// </summary>
	public abstract class PDF1DBarcode : PDFBarcode
	{
		/// <summary>
		/// The bar width reduction
		/// </summary>
		protected double barWidthReduction;


		// Layout gaps, in modules, of the EAN/UPC and postal layouts (0 unless a barcode sets them).
		protected double quietZoneSize, supplementGap, minimalGapBeforeBars, minimalGapAfterBars;

		/// <summary>
		/// Indicates whether check-sum characters are computed and included in the encoded symbols.
		/// </summary>
		protected bool enableCheckSum;

		/// <summary>
		/// The font
		/// </summary>
		protected PDFFont font;
		/// <summary>
		/// The barcode text position
		/// </summary>
		protected PDFBarcodeTextPosition barcodeTextPosition;

		/// <summary>
		/// The show check sum
		/// </summary>
		protected bool showCheckSum;

		/// <summary>
		/// The show start stop characters
		/// </summary>
		protected bool showStartStopCharacters;

		/// <summary>
		/// The required length
		/// </summary>
		protected int[] requiredLength;

		/// <summary>
		/// The start symbol
		/// </summary>
		protected char startSymbol;

		/// <summary>
		/// The stop symbol
		/// </summary>
		protected char stopSymbol;

		/// <summary>
		/// The intercharacter gap size
		/// </summary>
		protected double intercharacterGapSize;

		/// <summary>
		/// The allowed symbols
		/// </summary>
		protected string allowedSymbols;

		/// <summary>
		/// The encoding table of the symbols.
		/// </summary>
		internal Dictionary<char, BarcodeSymbol> categoryCollection;

		/// <summary>
		/// Initializes a new instance of the PDF1DBarcode class.
		/// </summary>
		public PDF1DBarcode() : base()
		{
			this.enableCheckSum = false;
			this.xDimension = 0.8640000224113464;
			this.font = new PDFStandardFont(PDFStandardFontFace.Helvetica, 10);
			this.barcodeTextPosition = PDFBarcodeTextPosition.Bottom;
			this.showCheckSum = false;
			this.showStartStopCharacters = true;
			this.intercharacterGapSize = 1;
			// Left and right become 2 modules, while top and bottom keep the base value of 3.
			base.QuietZones.Left = base.QuietZones.Right = 2;
			this.requiredLength = null;
			this.startSymbol = '\0';
			this.stopSymbol = '\0';
			this.allowedSymbols = "";
			this.categoryCollection = new Dictionary<char, BarcodeSymbol>();
			this.barWidthReduction = 0;
			// This virtual call runs the subclass override before the subclass constructor body.
			// Overrides must only fill the tables and symbols.
			this.Initialize();
		}

		/// <summary>
		/// Initializes a new instance of the PDF1DBarcode class.
		/// </summary>
		/// <param name="data">The data.</param>
		public PDF1DBarcode(string data) : this()
		{
			// Data is set after Initialize so that validation sees the subclass's allowed symbols
			// and length rules.
			this.Data = data;
		}

		/// <summary>
		/// Gets or sets the bar width reduction (in points) of this barcode.
		/// </summary>
		/// <value>The bar width reduction.</value>
		public double BarWidthReduction
		{
			get
			{
				return this.barWidthReduction;
			}
			set
			{
				this.barWidthReduction = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [enable check sum].
		/// </summary>
		/// <value><c>true</c> if [enable check sum]; otherwise, <c>false</c>.</value>
		public bool EnableCheckSum
		{
			get
			{
				return this.enableCheckSum;
			}
			set
			{
				this.enableCheckSum = value;
			}
		}

		/// <summary>
		/// Gets or sets the font which will be used to draw the barcode's text.
		/// </summary>
		public PDFFont Font
		{
			get
			{
				return this.font;
			}
			set
			{
				this.font = value;
			}
		}

		/// <summary>
		/// Gets or sets the barcode text position of this barcode.
		/// </summary>
		/// <value>The barcode text position.</value>
		public PDFBarcodeTextPosition BarcodeTextPosition
		{
			get
			{
				return this.barcodeTextPosition;
			}
			set
			{
				this.barcodeTextPosition = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [show check sum].
		/// </summary>
		/// <value><c>true</c> if [show check sum]; otherwise, <c>false</c>.</value>
		public bool ShowCheckSum
		{
			get
			{
				return this.showCheckSum;
			}
			set
			{
				this.showCheckSum = value;
			}
		}


		// Start and stop symbols and the allowed symbols under the names Code 128 uses.
		internal char filterMap { get { return startSymbol; } }
		internal char valuesPosition { get { return stopSymbol; } }
		internal string CloneFile { get { return allowedSymbols; } }

		/// <summary>
		/// Gets or sets the length of the required.
		/// </summary>
		/// <value>The length of the required.</value>
		internal int[] RequiredLength
		{
			get
			{
				return this.requiredLength;
			}
			set
			{
				this.requiredLength = value;
			}
		}

		/// <summary>
		/// Gets or sets the start symbol.
		/// </summary>
		/// <value>The start symbol.</value>
		internal char StartSymbol
		{
			get
			{
				return this.startSymbol;
			}
			set
			{
				this.startSymbol = value;
			}
		}

		/// <summary>
		/// Gets or sets the stop symbol.
		/// </summary>
		/// <value>The stop symbol.</value>
		internal char StopSymbol
		{
			get
			{
				return this.stopSymbol;
			}
			set
			{
				this.stopSymbol = value;
			}
		}

		/// <summary>
		/// Gets or sets the intercharacter gap size.
		/// </summary>
		/// <value>The intercharacter gap size.</value>
		internal double IntercharacterGapSize
		{
			get
			{
				return this.intercharacterGapSize;
			}
			set
			{
				this.intercharacterGapSize = value;
			}
		}

		/// <summary>
		/// Gets or sets the allowed symbols.
		/// </summary>
		/// <value>The allowed symbols.</value>
		internal string AllowedSymbols
		{
			get
			{
				return this.allowedSymbols;
			}
			set
			{
				this.allowedSymbols = value;
			}
		}

		/// <summary>
		/// Gets or sets the encoding table of the symbols.
		/// </summary>
		/// <value>The symbol table.</value>
		internal Dictionary<char, BarcodeSymbol> AllocateSelection
		{
			get
			{
				return this.categoryCollection;
			}
			set
			{
				this.categoryCollection = value;
			}
		}

		/// <summary>
		/// Initializes this instance.
		/// </summary>
		protected override void Initialize()
		{
		}

		/// <summary>
		/// Gets the actual width.
		/// </summary>
		/// <returns></returns>
		protected override double GetActualWidth()
		{
			return GetBarcodeWidth() * this.xDimension;
		}

		/// <summary>
		/// Gets the actual height.
		/// </summary>
		/// <returns></returns>
		protected override double GetActualHeight()
		{
			// Quiet zones are in modules, and the caption adds one font size when it sits above or
			// below. For example, 50 + 6*0.864 + 10 = 65.184.
			double height = this.yDimension + (base.TopQuietZone + base.BottomQuietZone) * this.xDimension;
			if (this.barcodeTextPosition == PDFBarcodeTextPosition.Top || this.barcodeTextPosition == PDFBarcodeTextPosition.Bottom)
			{
				if (this.font != null)
				{
					height += this.font.Size;
				}
			}
			return height;
		}

		/// <summary>
		/// Validates the data.
		/// </summary>
		/// <param name="rawData">The raw data.</param>
		/// <returns></returns>
		protected internal override bool ValidateData(string rawData)
		{
			// Null or empty data passes validation.
			if (rawData == null || rawData.Length == 0)
			{
				return true;
			}
			foreach (char c in rawData)
			{
				if (this.allowedSymbols.IndexOf(c) == -1)
				{
					return false;
				}
			}
			// requiredLength lists the accepted lengths. Data is valid when it matches any one of
			// them.
			if (this.requiredLength != null)
			{
				for (int i = 0; i < this.requiredLength.Length; i++)
				{
					if (rawData.Length == this.requiredLength[i])
					{
						return true;
					}
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// Renders this instance.
		/// </summary>
		protected internal override void Render()
		{
			string barcodeSymbols = GetBarcodeSymbols();
			double barcodeWidth = GetBarcodeWidth() * this.xDimension;
			if (barcodeWidth == 0)
			{
				return;
			}
			double height = 0;
			double fontSize = 0;
			double totalHeight = base.Height;
			double width = base.Width;
			double barTop = this.top + base.TopQuietZone * this.xDimension;
			string barcodeText = GetBarcodeText();
			if (this.barcodeTextPosition != PDFBarcodeTextPosition.None)
			{
				height = this.font.DisposeReference(barcodeText);
				fontSize = this.font.Size;
			}
			if (this.backgroundColor != null)
			{
				// The background fills the whole area, including quiet zones and text, before any
				// bars are drawn.
				this.renderer.ResolvePartition(this.left, this.top, width, totalHeight, this.backgroundColor);
			}
			// Only the area inside the top and bottom quiet zones is left for bars and text.
			totalHeight -= (base.TopQuietZone + base.BottomQuietZone) * this.xDimension;
			double barHeight = totalHeight;
			if (this.barcodeTextPosition != PDFBarcodeTextPosition.None)
			{
				if (this.barcodeTextPosition == PDFBarcodeTextPosition.Top || this.barcodeTextPosition == PDFBarcodeTextPosition.Bottom)
				{
					// The caption takes its font size plus a 1-point gap above or below the bars.
					barHeight = totalHeight - fontSize - 1;
					if (this.barcodeTextPosition == PDFBarcodeTextPosition.Top)
					{
						barTop += fontSize + 1;
					}
				}
			}
			// This x is relative to the barcode. DrawSymbol adds this.left.
			double barX = base.LeftQuietZone * this.xDimension;
			for (int i = 0; i < barcodeSymbols.Length; i++)
			{
				double symbolWidth = DrawSymbol(barcodeSymbols[i], barX, barTop, barHeight, this.xDimension);
				barX = barX + symbolWidth + this.intercharacterGapSize * this.xDimension;
			}
			if (this.barcodeTextPosition != PDFBarcodeTextPosition.None)
			{
				PDFStringVerticalAlign verticalAlign = ((this.barcodeTextPosition == PDFBarcodeTextPosition.Top || this.barcodeTextPosition == PDFBarcodeTextPosition.TopEmbedded) ? PDFStringVerticalAlign.Top : PDFStringVerticalAlign.Bottom);
				// The caption box spans the bar area between the top and bottom quiet zones.
				this.renderer.OpenIcon(barcodeText, this.font, this.left, this.top + base.TopQuietZone * this.xDimension, barcodeWidth, totalHeight, height, verticalAlign, this.textColor, this.backgroundColor);
			}
		}

		/// <summary>
		/// Draws a single barcode symbol.
		/// </summary>
		internal override double DrawSymbol(char symbol, double x, double y, double barHeight, double moduleWidth)
		{
			// The indexer throws for a character that has no entry in the table.
			BarcodeSymbol barcodeSymbol = this.categoryCollection[symbol];
			double startX = x;
			x = left + x;
			if (barcodeSymbol != null)
			{
				for (int i = 0; i < barcodeSymbol.Bars.Length; i++)
				{
					// Even elements are bars and odd elements are spaces. Each bar is narrowed by
					// barWidthReduction, centred on its slot. A bar that would be zero or narrower
					// is skipped, but the full width is still advanced.
					if (i % 2 == 0)
					{
						if (barcodeSymbol.Bars[i] * moduleWidth - this.barWidthReduction > 0)
						{
							renderer.ResolvePartition(x + this.barWidthReduction / 2, y, barcodeSymbol.Bars[i] * moduleWidth - this.barWidthReduction, barHeight, this.barColor);
						}
					}
					x += barcodeSymbol.Bars[i] * moduleWidth;
				}
			}
			// The width is returned relative to the x that was passed in.
			return x - left - startX;
		}

		/// <summary>
		/// Gets the width of a symbol in modules.
		/// </summary>
		/// <param name="symbol">The symbol.</param>
		/// <returns></returns>
		internal virtual double GetSymbolWidth(char symbol)
		{
			double width = 0;
			if (this.categoryCollection.ContainsKey(symbol))
			{
				width = this.categoryCollection[symbol].GetWidth(1);
			}
			return width;
		}

		/// <summary>
		/// Gets the barcode width.
		/// </summary>
		/// <returns></returns>
		protected internal virtual double GetBarcodeWidth()
		{
			// The width is in modules: both quiet zones, plus every symbol, plus one gap between
			// neighbours. For Codabar "1" this is 2+10+1+9+1+10+2 = 35 modules, or 30.24 points at
			// 0.864.
			double width = base.LeftQuietZone;
			string barcodeSymbols = this.GetBarcodeSymbols();
			for (int i = 0; i < barcodeSymbols.Length; i++)
			{
				width += GetSymbolWidth(barcodeSymbols[i]);
				if (i != barcodeSymbols.Length - 1)
				{
					width += this.intercharacterGapSize;
				}
			}
			return width + base.RightQuietZone;
		}

		/// <summary>
		/// Gets a symbol by the corresponding value.
		/// </summary>
		/// <param name="checkValue">The check value.</param>
		/// <returns></returns>
		protected char GetSymbolByValue(int checkValue)
		{
			// Returns the first table entry whose value matches, or '\0' when none does.
			foreach (KeyValuePair<char, BarcodeSymbol> kvp in this.categoryCollection)
			{
				if (kvp.Value.Value == checkValue)
				{
					return kvp.Value.Symbol;
				}
			}
			return '\0';
		}

		/// <summary>
		/// Gets the check sum symbols.
		/// </summary>
		/// <returns></returns>
		protected internal virtual char[] GetCheckSumSymbols()
		{
			return null;
		}

		/// <summary>
		/// Returns the sequence of characters to display in barcode.
		/// </summary>
		/// <returns></returns>
		protected virtual string GetBarcodeSymbols()
		{
			char[] checkSumSymbols = GetCheckSumSymbols();
			string checkSumText = "";
			if (checkSumSymbols != null)
			{
				for (int i = 0; i < checkSumSymbols.Length; i++)
				{
					checkSumText += checkSumSymbols[i];
				}
			}
			// Start and stop are left out when unset ('\0') or when hidden.
			string startText = ((this.startSymbol == '\0' || !this.showStartStopCharacters) ? "" : new string(this.startSymbol, 1));
			string stopText;
			if (this.stopSymbol == '\0')
			{
				stopText = "";
			}
			else
			{
				if (this.showStartStopCharacters)
				{
					stopText = new string(this.stopSymbol, 1);
				}
				else
				{
					stopText = "";
				}
			}
			// The order is start, data, check symbols, stop, which is the order they are drawn in.
			return startText + GetDataToEncode(this.data) + checkSumText + stopText;
		}

		/// <summary>
		/// Returns the string to display under barcode.
		/// </summary>
		/// <returns></returns>
		protected virtual string GetBarcodeText()
		{
			// The caption never shows start or stop. Check symbols are appended only when
			// showCheckSum is set.
			string text = this.data;
			char[] checkSumSymbols = GetCheckSumSymbols();
			if (this.showCheckSum)
			{
				if (checkSumSymbols != null)
				{
					for (int i = 0; i < checkSumSymbols.Length; i++)
					{
						text += checkSumSymbols[i];
					}
				}
			}
			return text;
		}

		/// <summary>
		/// Gets the data to encode.
		/// </summary>
		/// <param name="originalData">The original data.</param>
		/// <returns></returns>
		protected virtual string GetDataToEncode(string originalData)
		{
			return originalData;
		}
	}
}
