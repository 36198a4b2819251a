namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
	/// <summary>
	/// Represents a Leitcode barcode.
	/// </summary>
	public class PDFLeitcodeBarcode : PDFCode25InterleavedBarcode
	{
		/// <summary>
		/// Initializes a new instance of the PDFLeitcodeBarcode class.
		/// </summary>
		public PDFLeitcodeBarcode()
		{
		}

		/// <summary>
		/// Initializes a new instance of the PDFLeitcodeBarcode class with the specified data, left and top parameters.
		/// </summary>
		/// <param name="data">The data for this barcode.</param>
		/// <param name="left">The x-coordinate of the upper-left corner of this barcode.</param>
		/// <param name="top">The y-coordinate of the upper-left corner of this barcode.</param>
		public PDFLeitcodeBarcode(string data, double left, double top) : base(data, left, top)
		{
		}

		/// <summary>
		/// Initializes a new instance of the PDFLeitcodeBarcode class with the specified data.
		/// </summary>
		/// <param name="data">The data for this barcode.</param>
		public PDFLeitcodeBarcode(string data) : this(data, 0, 0)
		{
		}

		/// <inheritdoc />
		protected override void Initialize()
		{
			// The base values are set first so the assignments below override them.
			base.Initialize();

			requiredLength = new int[] { 13 };
			displayCheckSum = true;
		}

		/// <inheritdoc />
		protected internal override char[] GetCheckSumSymbols()
		{
			char[] checkSumSymbols = new char[1];

			int sum = 0;
			int[] adder = new int[] { 4, 9 };

			for (int i = 0; i < data.Length; i++)
			{
				// Digits are weighted alternately 4 and 9 from the left, and subtracting 48 turns
				// an ASCII digit into its value. For thirteen digits, the weights run 4,9,…,4.
				sum += (data[i] - 48) * adder[i % 2];
			}

			sum %= 10;
			// A remainder of r gives a check digit of (10 − r) % 10. For example, a remainder of 0
			// gives 0 and a remainder of 3 gives 7.
			sum = (10 - sum) % 10;

			checkSumSymbols[0] = (char)(48 + sum);

			return checkSumSymbols;
		}

		/// <inheritdoc />
		protected override string GetBarcodeText()
		{
			string barcodeText = base.GetBarcodeText();

			// This assumes 14 characters: 13 data digits plus the check digit. The text is grouped
			// 5.3 3.2 1, and a shorter text makes Substring throw.
			barcodeText = barcodeText.Substring(0, 5) + "." + barcodeText.Substring(5, 3) + " " +
				barcodeText.Substring(8, 3) + "." + barcodeText.Substring(11, 2) + " " +
				barcodeText.Substring(13, 1);

			return barcodeText;
		}
	}
}
