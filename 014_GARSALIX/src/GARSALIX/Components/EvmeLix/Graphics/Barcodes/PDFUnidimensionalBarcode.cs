using System;
using System.Collections;
using Annotations.Handles;
using GARSALIX.Components.EvmeLix.Graphics.Fonts;
using global::Rendering.Encoding;

namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
	/// <summary>
	/// Base of the linear barcodes: the symbol table each type fills in Initialize, the start/stop
	/// symbols and check characters, and the left-to-right drawing of the symbol string. Written
	/// from its subclasses.
	/// </summary>
	public abstract class PDFUnidimensionalBarcode : PDFBarcode
	{
		internal Hashtable barcodeSymbols = new Hashtable();

		protected char startSymbol;

		protected char stopSymbol;

		protected string allowedSymbols;

		protected bool enableCheckSum = true;

		protected bool displayCheckSum = true;

		protected bool displayStartStopSymbols = true;

		protected double barWidthReduction;

		/// <summary>
		/// One narrow module between symbols unless a type sets 0 (its symbols end in a space).
		/// </summary>
		protected double intercharacterGapSize = 1;

		protected BarcodeTextLocation dataDisplayLocation;

		/// <summary>
		/// The lengths the data may have; null when any length is allowed.
		/// </summary>
		protected int[] requiredLength;

		/// <summary>
		/// The font of the human-readable text.
		/// </summary>
		protected PDFFontBase font = new PDFFont(PDFFontFace.Helvetica, 9);

		protected PDFUnidimensionalBarcode()
		{
			this.Initialize();
		}

		protected PDFUnidimensionalBarcode(string data, double left, double top)
			: this()
		{
			this.data = data;
			this.left = left;
			this.top = top;
		}

		/// <summary>
		/// The drawing target of the bars (the renderer PDFBarcode holds).
		/// </summary>
		internal AnnotationDrawer graphics
		{
			get { return this.barcodeRenderer; }
		}

		internal Hashtable GetSymbols()
		{
			return this.barcodeSymbols;
		}

		public PDFFontBase Font
		{
			get { return this.font; }
			set { this.font = value; }
		}

		internal string GetAllowedSymbols()
		{
			return this.allowedSymbols;
		}

		/// <summary>
		/// The character whose symbol has the given check value, or '\0'.
		/// </summary>
		internal char GetSymbolByValue(int value)
		{
			foreach (BarcodeSymbol symbol in this.barcodeSymbols.Values)
			{
				if (symbol.GetValue() == value)
				{
					return symbol.GetSymbol();
				}
			}
			return '\0';
		}

		/// <summary>
		/// Width of the bars alone, without the quiet zones.
		/// </summary>
		protected double GetBarcodeWidth()
		{
			return this.GetActualWidth() - (this.leftQuietZone + this.rightQuietZone) * this.xDimension;
		}

		internal char GetStartSymbol()
		{
			return this.startSymbol;
		}

		internal char GetStopSymbol()
		{
			return this.stopSymbol;
		}

		/// <summary>
		/// The check characters appended after the data, or null when there are none.
		/// </summary>
		protected internal virtual char[] GetCheckSumSymbols()
		{
			return null;
		}

		protected virtual string GetDataToEncode(string originalData)
		{
			return originalData;
		}

		/// <summary>
		/// Start symbol, encoded data, check characters and stop symbol, in drawing order.
		/// </summary>
		protected virtual string GetBarcodeSymbols()
		{
			string symbols = this.GetDataToEncode(this.data);
			char[] checkSum = this.GetCheckSumSymbols();
			if (checkSum != null)
			{
				symbols += new string(checkSum);
			}
			if (this.startSymbol != '\0')
			{
				symbols = this.startSymbol + symbols;
			}
			if (this.stopSymbol != '\0')
			{
				symbols += this.stopSymbol;
			}
			return symbols;
		}

		/// <summary>
		/// The human-readable text under the bars.
		/// </summary>
		protected virtual string GetBarcodeText()
		{
			string text = this.data;
			char[] checkSum = this.GetCheckSumSymbols();
			if (this.displayCheckSum && checkSum != null)
			{
				text += new string(checkSum);
			}
			return text;
		}

		/// <summary>
		/// Width of one symbol in modules: the sum of its bar and space widths.
		/// </summary>
		internal virtual double GetCharacterWidth(char charac)
		{
			BarcodeSymbol symbol = this.barcodeSymbols[charac] as BarcodeSymbol;
			RM4SCCSymbol heightModulated = this.barcodeSymbols[charac] as RM4SCCSymbol;
			if (heightModulated != null)
			{
				// One-module bars with a one-module space between them, as
				// PDFHeightModulatedBarcode.DrawSymbol draws them.
				return 2 * heightModulated.GetBars().Length - 1;
			}
			if (symbol == null)
			{
				return 0;
			}
			double width = 0;
			foreach (byte w in symbol.GetSymbols())
			{
				width += w;
			}
			return width;
		}

		/// <summary>
		/// Draws one symbol at graphX (relative to Left) and returns the width it used.
		/// </summary>
		internal virtual double DrawSymbol(char charac, double graphX, double graphY, double graphHeight, double barNarrowWidth)
		{
			BarcodeSymbol symbol = this.barcodeSymbols[charac] as BarcodeSymbol;
			if (symbol == null)
			{
				return 0;
			}
			return this.RenderBars(symbol.GetSymbols(), this.left + graphX, graphY, barNarrowWidth, graphHeight, true);
		}

		protected override double GetActualWidth()
		{
			string symbols = this.GetBarcodeSymbols();
			double width = 0;
			for (int i = 0; i < symbols.Length; i++)
			{
				width += this.GetCharacterWidth(symbols[i]) * this.xDimension;
			}
			if (symbols.Length > 1)
			{
				width += (symbols.Length - 1) * this.intercharacterGapSize * this.xDimension;
			}
			return (this.leftQuietZone + this.rightQuietZone) * this.xDimension + width;
		}

		protected override double GetActualHeight()
		{
			return this.yDimension + (this.topQuietZone + this.bottomQuietZone) * this.xDimension;
		}

		protected internal override void Render()
		{
			string symbols = this.GetBarcodeSymbols();
			double x = this.leftQuietZone * this.xDimension;
			for (int i = 0; i < symbols.Length; i++)
			{
				x += this.DrawSymbol(symbols[i], x, this.top + this.topQuietZone * this.xDimension, this.yDimension, this.xDimension);
				x += this.intercharacterGapSize * this.xDimension;
			}
		}
	}
}
