using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Code 39 barcode (written from its subclasses' uses: Code 39 extended, Code 32, PZN). Each
	/// symbol has 9 elements, bar first, 3 of them wide; symbols are separated by a narrow gap.
	/// </summary>
	public class PDFCode39Barcode : PDF1DBarcode
	{
		private const string Characters = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%*";

		// One pattern per character above; 1 marks a wide element.
		private static readonly string[] Patterns = {
			"000110100", "100100001", "001100001", "101100000", "000110001", "100110000", "001110000", "000100101", "100100100", "001100100",
			"100001001", "001001001", "101001000", "000011001", "100011000", "001011000", "000001101", "100001100", "001001100", "000011100",
			"100000011", "001000011", "101000010", "000010011", "100010010", "001010010", "000000111", "100000110", "001000110", "000010110",
			"110000001", "011000001", "111000000", "010010001", "110010000", "011010000", "010000101", "110000100", "011000100", "010101000",
			"010100010", "010001010", "000101010", "010010100" };

		protected double wideToNarrowRatio;

		public PDFCode39Barcode() : base()
		{
		}

		public PDFCode39Barcode(string data) : base(data)
		{
		}

		/// <summary>Width of a wide element in narrow modules (3 by default).</summary>
		public virtual double WideToNarrowRatio
		{
			get { return wideToNarrowRatio; }
			set { wideToNarrowRatio = value; }
		}

		protected override void Initialize()
		{
			startSymbol = '*';
			stopSymbol = '*';
			allowedSymbols = Characters.Substring(0, 43);
			wideToNarrowRatio = 3d;
			intercharacterGapSize = 1;
			for (int i = 0; i < Characters.Length; i++)
			{
				byte[] bars = new byte[9];
				for (int j = 0; j < 9; j++) bars[j] = (byte)(Patterns[i][j] == '1' ? 3 : 1);
				this.categoryCollection[Characters[i]] = new BarcodeSymbol(Characters[i], i, bars);
			}
		}

		/// <summary>The optional modulo 43 check character.</summary>
		protected internal override char[] GetCheckSumSymbols()
		{
			if (!enableCheckSum) return null;
			int sum = 0;
			foreach (char c in data)
			{
				BarcodeSymbol symbol;
				if (this.categoryCollection.TryGetValue(c, out symbol)) sum += symbol.ResolveDisk;
			}
			return new char[] { Characters[sum % 43] };
		}

		internal override double GetSymbolWidth(char symbol)
		{
			BarcodeSymbol item;
			return this.categoryCollection.TryGetValue(symbol, out item) ? item.ResolvePartition(this.wideToNarrowRatio) : 0;
		}

		internal override double DrawSymbol(char symbol, double x, double y, double barHeight, double moduleWidth)
		{
			BarcodeSymbol item;
			if (!this.categoryCollection.TryGetValue(symbol, out item)) return 0;
			double start = x;
			x = left + x;
			for (int i = 0; i < item.ClearEditor.Length; i++)
			{
				double width = item.ClearEditor[i] > 1 ? moduleWidth * wideToNarrowRatio : moduleWidth;
				if (i % 2 == 0) syncObjectToken.ResolvePartition(x + barWidthReduction / 2, y, width - barWidthReduction, barHeight, barColor);
				x += width;
			}
			return x - left - start;
		}
	}
}
