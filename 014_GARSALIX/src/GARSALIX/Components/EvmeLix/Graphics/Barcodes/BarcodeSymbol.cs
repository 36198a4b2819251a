namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
	/// <summary>
	/// One entry of a linear barcode's symbol table: the character, its check value and its
	/// alternating bar/space widths in modules.
	/// </summary>
	internal class BarcodeSymbol
	{
		private char symbol;

		private int value;

		private byte[] widths;

		internal BarcodeSymbol(char symbol, int value, byte[] widths)
		{
			this.symbol = symbol;
			this.value = value;
			this.widths = widths;
		}

		internal char GetSymbol()
		{
			return this.symbol;
		}

		internal int GetValue()
		{
			return this.value;
		}

		internal byte[] GetSymbols()
		{
			return this.widths;
		}

		/// <summary>
		/// Width in narrow modules where every element wider than one counts as a wide element.
		/// </summary>
		internal double GetSymbolSpace(double wideToNarrowRatio)
		{
			double space = 0;
			for (int i = 0; i < this.widths.Length; i++)
			{
				space += this.widths[i] > 1 ? wideToNarrowRatio : 1;
			}
			return space;
		}

		/// <summary>
		/// Width of the symbol when each element is as many modules wide as its width value (the
		/// EAN/UPC model), each module moduleWidth wide.
		/// </summary>
		internal double GetModuleWidth(double moduleWidth)
		{
			double width = 0;
			for (int i = 0; i < this.widths.Length; i++)
			{
				width += this.widths[i] * moduleWidth;
			}
			return width;
		}
	}
}
