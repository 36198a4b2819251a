using System;

namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
	/// <summary>
	/// Code 39: 43 characters plus the '*' start/stop symbol, each nine elements of which three
	/// are wide; an optional modulo-43 check character.
	/// </summary>
	public class PDFCode39Barcode : PDFUnidimensionalBarcode
	{
		private const string Characters = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%*";

		// One pattern per character above, bar first; 1 marks a wide element.
		private static readonly string[] Patterns = {
			"000110100", "100100001", "001100001", "101100000", "000110001", "100110000", "001110000", "000100101", "100100100", "001100100",
			"100001001", "001001001", "101001000", "000011001", "100011000", "001011000", "000001101", "100001100", "001001100", "000011100",
			"100000011", "001000011", "101000010", "000010011", "100010010", "001010010", "000000111", "100000110", "001000110", "000010110",
			"110000001", "011000001", "111000000", "010010001", "110010000", "011010000", "010000101", "110000100", "011000100", "010101000",
			"010100010", "010001010", "000101010", "010010100" };

		protected double wideToNarrowRatio;

		public PDFCode39Barcode()
		{
		}

		public PDFCode39Barcode(string data, double left, double top)
			: base(data, left, top)
		{
		}

		public double WideToNarrowRatio
		{
			get { return this.wideToNarrowRatio; }
			set { this.wideToNarrowRatio = value; }
		}

		protected override void Initialize()
		{
			this.startSymbol = '*';
			this.stopSymbol = '*';
			this.wideToNarrowRatio = 3;
			this.intercharacterGapSize = 1;
			this.enableCheckSum = false;
			this.allowedSymbols = Characters.Substring(0, 43);
			for (int i = 0; i < Characters.Length; i++)
			{
				byte[] widths = new byte[9];
				for (int j = 0; j < 9; j++)
				{
					widths[j] = (byte)(Patterns[i][j] == '1' ? 3 : 1);
				}
				this.barcodeSymbols[Characters[i]] = new BarcodeSymbol(Characters[i], i, widths);
			}
		}

		/// <summary>
		/// The modulo-43 check character, when enabled.
		/// </summary>
		protected internal override char[] GetCheckSumSymbols()
		{
			if (!this.enableCheckSum)
			{
				return null;
			}
			int sum = 0;
			foreach (char c in this.data)
			{
				BarcodeSymbol symbol = this.barcodeSymbols[c] as BarcodeSymbol;
				if (symbol != null)
				{
					sum += symbol.GetValue();
				}
			}
			return new char[] { Characters[sum % 43] };
		}

		internal override double GetCharacterWidth(char charac)
		{
			BarcodeSymbol symbol = this.barcodeSymbols[charac] as BarcodeSymbol;
			return symbol == null ? 0 : symbol.GetSymbolSpace(this.wideToNarrowRatio);
		}

		internal override double DrawSymbol(char charac, double graphX, double graphY, double graphHeight, double barNarrowWidth)
		{
			BarcodeSymbol symbol = this.barcodeSymbols[charac] as BarcodeSymbol;
			if (symbol == null)
			{
				return 0;
			}
			double x = this.left + graphX;
			byte[] widths = symbol.GetSymbols();
			for (int t = 0; t < widths.Length; t++)
			{
				double width = widths[t] > 1 ? barNarrowWidth * this.wideToNarrowRatio : barNarrowWidth;
				if (t % 2 == 0)
				{
					this.graphics.FillRectangle(x + this.barWidthReduction / 2, graphY, width - this.barWidthReduction, graphHeight, this.barColor);
				}
				x += width;
			}
			return x - this.left - graphX;
		}
	}
}
