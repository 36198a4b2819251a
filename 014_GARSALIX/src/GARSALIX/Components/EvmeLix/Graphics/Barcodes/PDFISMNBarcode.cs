namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
	/// <summary>
	/// Represents an ISMN barcode.
	/// </summary>
	public class PDFISMNBarcode : PDFEANBarcode
	{
		/// <summary>
		/// Initializes a new instance of the PDFISMNBarcode class.
		/// </summary>
		public PDFISMNBarcode()
		{
		}

		/// <summary>
		/// Initializes a new instance of the PDFISMNBarcode class with the specified data, left and top parameters.
		/// </summary>
		/// <param name="data">The data for this barcode.</param>
		/// <param name="left">The x-coordinate of the upper-left corner of this barcode.</param>
		/// <param name="top">The y-coordinate of the upper-left corner of this barcode.</param>
		public PDFISMNBarcode(string data, double left, double top) : base(data, left, top)
		{
		}

		/// <summary>
		/// Initializes a new instance of the PDFISMNBarcode class with the specified data.
		/// </summary>
		/// <param name="data">The data for this barcode.</param>
		public PDFISMNBarcode(string data) : this(data, 0, 0)
		{
		}

		/// <inheritdoc />
		protected override void Initialize()
		{
			// Called first so the settings below replace the inherited EAN defaults.
			base.Initialize();

			separateCheckDigit = false;
			splitData = true;
			// Nine digits are entered. The prefix below makes twelve, and the EAN check digit
			// makes a thirteen-digit code.
			requiredLength = new int[] { 9 };
			groupEncodeCount = 6;
			groupDisplayCount = 6;
		}

		/// <inheritdoc />
		protected override string GetDataPrefix()
		{
			// This prefix is placed before the nine entered digits.
			return "979";
		}
	}
}
