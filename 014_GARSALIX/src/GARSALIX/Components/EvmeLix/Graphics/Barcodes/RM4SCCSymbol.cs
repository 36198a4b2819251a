namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
	/// <summary>
	/// A symbol of the height-modulated (4-state) barcodes: its character, its packed check value
	/// (row in the high byte, column in the low byte) and its bar codes (the bar kinds
	/// PDFHeightModulatedBarcode draws).
	/// </summary>
	internal class RM4SCCSymbol
	{
		private char symbol;

		private int value;

		private byte[] bars;

		internal RM4SCCSymbol(char symbol, int value, byte[] bars)
		{
			this.symbol = symbol;
			this.value = value;
			this.bars = bars;
		}

		internal char GetSymbol()
		{
			return this.symbol;
		}

		/// <summary>
		/// The packed check value.
		/// </summary>
		internal int GetCheckValue()
		{
			return this.value;
		}

		internal byte[] GetBars()
		{
			return this.bars;
		}
	}
}
