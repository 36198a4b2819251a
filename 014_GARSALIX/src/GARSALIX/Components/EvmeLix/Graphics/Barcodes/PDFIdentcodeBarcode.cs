namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
	/// <summary>
	/// Represents an Identcode barcode.
	/// </summary>
	public class PDFIdentcodeBarcode : PDFCode25InterleavedBarcode
	{
		/// <summary>
		/// Initializes a new instance of the PDFIdentcodeBarcode class.
		/// </summary>
		public PDFIdentcodeBarcode()
		{
		}

		/// <summary>
		/// Initializes a new instance of the PDFIdentcodeBarcode class with the specified data, left and top parameters.
		/// </summary>
		/// <param name="data">The data for this barcode.</param>
		/// <param name="left">The x-coordinate of the upper-left corner of this barcode.</param>
		/// <param name="top">The y-coordinate of the upper-left corner of this barcode.</param>
		public PDFIdentcodeBarcode(string data, double left, double top) : base(data, left, top)
		{
		}

		/// <summary>
		/// Initializes a new instance of the PDFIdentcodeBarcode class with the specified data.
		/// </summary>
		/// <param name="data">The data for this barcode.</param>
		public PDFIdentcodeBarcode(string data) : this(data, 0, 0)
		{
		}

		/// <inheritdoc />
		protected override void Initialize()
		{
			// The base values are set first so the assignments below override them; reversing the
			// order would restore the inherited length.
			base.Initialize();

			requiredLength = new int[] { 11 };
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
				// an ASCII digit into its value. For 12 345 678 901, the sum is
				// 4·1+9·2+4·3+9·4+4·5+9·6+4·7+9·8+4·9+9·0+4·1, which is 284.
				sum += (data[i] - 48) * adder[i % 2];
			}

			sum %= 10;
			// The outer modulo maps a remainder of 0 to check digit 0 rather than 10. In the
			// example, 284 % 10 = 4 gives a check digit of 6.
			sum = (10 - sum) % 10;

			checkSumSymbols[0] = (char)(48 + sum);

			return checkSumSymbols;
		}

		/// <inheritdoc />
		protected override string GetBarcodeText()
		{
			string barcodeText = base.GetBarcodeText();

			// This assumes 12 characters: 11 data digits plus the displayed check digit. A shorter
			// text makes Substring throw.
			barcodeText = barcodeText.Substring(0, 2) + "." + barcodeText.Substring(2, 3) + " " +
				barcodeText.Substring(5, 3) + "." + barcodeText.Substring(8, 3) + " " +
				barcodeText.Substring(11, 1);

			return barcodeText;
		}
	}
}
